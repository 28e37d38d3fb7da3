/*
 * Carries one action and its payload to event handlers. Each constructor sets only one of the
 * three action properties and leaves the other two at their default values, so a handler must know
 * which kind of action it received.
 */
using Modelo.Entidades;
using System;

namespace Modelo.Odontogramas.Auxiliar
{
    public class AccionEventArgs : EventArgs
    {
        /// <summary>
        /// Only this constructor sets Predefinida. The periodontogram and plaque constructors leave
        /// it unset.
        /// </summary>
        public AccionEventArgs(Accion accion, object datos, predodont predefinida)
        {
            this.Accion = accion;
            this.Datos = datos;
            this.Predefinida = predefinida;
        }


        public AccionEventArgs(AccionPeriodontograma accion, object datos)
        {
            this.AccionPeriodontograma = accion;
            this.Datos = datos;
        }


        public AccionEventArgs(AccionPlaca accion, object datos)
        {
            this.AccionPlaca = accion;
            this.Datos = datos;
        }

        public Accion Accion { get; set; }
        public AccionPeriodontograma AccionPeriodontograma { get; set; }
        public AccionPlaca AccionPlaca { get; set; }
        public object Datos { get; set; }

        public predodont Predefinida { get; set; }

    }

}
