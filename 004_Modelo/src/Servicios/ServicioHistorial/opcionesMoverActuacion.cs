/*
 * Holds settable option values and has no logic of its own; each nullable property can stay null,
 * which keeps an option left unset apart from one given a value.
 */
using System;
namespace Modelo.Servicios.ServicioHistorial
{
    public class opcionesMoverActuacion
    {
        public bool MoverAMismaFicha { get; set; }

        public bool Traspasar { get; set; }
        /// <summary>
        /// These nullable properties start as null on a new instance, so a caller sets only the
        /// ones it needs.
        /// </summary>
        public System.Nullable<System.DateTime> NuevaFechaCreacion { get; set; }
        public System.Nullable<System.DateTime> NuevaFechaActuacion { get; set; }
        public System.Nullable<System.DateTime> NuevaHoraInicio { get; set; }
        public System.Nullable<System.DateTime> NuevaHoraFin { get; set; }
        public System.Nullable<int> NuevoSubUsu { get; set; }
        public bool MoverAula { get; set; }
        public string NuevaAula { get; set; }
        public System.Nullable<short> Realizada { get; set; }
    }
}
