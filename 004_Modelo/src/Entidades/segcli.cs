/*
 * Serializable record that implements IActuacion and carries treatment, cost, progress and link
 * fields. Its only method, EsTratamiento, reads esTratamiento back; every other member is an
 * auto-property.
 */
using System;

namespace Modelo.Entidades
{
    [Serializable]
    public class segcli : IActuacion
    {
        /// <summary>
        /// The enum names dfechaact, icodcli and linea, which take the implicit values 0, 1 and 2
        /// from declaration order.
        /// </summary>
        public enum _Fields { dfechaact, icodcli, linea }

        public bool automatica { get; set; }
        /// <summary>
        /// bcobrotratamiento and cobrotratamiento are stored separately; cobrotratamiento is a
        /// non-nullable decimal that is 0 by default.
        /// </summary>
        public bool bcobrotratamiento { get; set; }
        public decimal cobrotratamiento { get; set; }
        public int contador { get; set; }
        public string estadoactu { get; set; }
        public bool esTratamiento { get; set; }
        public DateTime? horaEntrada { get; set; }
        public int icodcli { get; set; }
        public int? icodcli_per { get; set; }
        public int? icodopor { get; set; }
        public bool privada { get; set; }
        public int? idbono { get; set; }
        public int? idcontrolmutua { get; set; }
        public int? idprevcobros { get; set; }
        public int? idproyecto { get; set; }
        public short? mensajeAlumno { get; set; }
        public string mesfinPIA { get; set; }
        public string mesiniciaPIA { get; set; }
        public int? modusu { get; set; }
        public string numvolante { get; set; }
        public string origenactu { get; set; }
        public decimal? ponderacion { get; set; }
        public decimal? porestadofin { get; set; }
        public decimal? porevolucionpia { get; set; }
        public int respusu { get; set; }
        public bool saldotratamiento { get; set; }
        public string sobjetivo { get; set; }

        /// <summary>
        /// Returns the esTratamiento property; because it is a plain bool, the == true comparison
        /// gives the same value, for example false on a new instance.
        /// </summary>
        public bool EsTratamiento()
        {
            return esTratamiento == true;
        }
        /// <summary>
        /// idTarifa and codpruebapredef are nullable and start null.
        /// </summary>
        public int? idTarifa { get; set; }
        public int? codpruebapredef { get; set; }
    }
}
