using System;
using System.Windows.Forms;

namespace Comun.Odontograma.Auxiliar
{
    /// <summary>
    /// Clase para que el controlador del odontograma se comunique con el del programa que contiene 
    /// la aplicacion del odontograma y obtener la disponibilidad del odontólogo principal del odon
    /// logoma
    /// </summary>
    public class DisponibilidadEventArgs
    {
        private DateTime? fecha;
        private string horaInicio;
        private string horaFinal;
        private int codusu;
        public DateTime? Fecha
        {
            get
            {
                return fecha;
            }
        }

        public string HoraInicio
        {
            get
            {
                return horaInicio;
            }
        }

        public string HoraFinal
        {
            get
            {
                return horaFinal;
            }
        }

        public int Codusu
        {
            get
            {
                return codusu;
            }
        }

        /// <summary>
        /// Values are stored exactly as given and never checked: fecha may be null, and horaInicio
        /// and horaFinal stay strings with no time parsing. There are no setters, so an instance
        /// cannot change after it is built.
        /// </summary>
        public DisponibilidadEventArgs(DateTime? fecha, string horaInicio, string horaFinal, int codusu)
        {
            this.fecha = fecha;
            this.horaInicio = horaInicio;
            this.horaFinal = horaFinal;
            this.codusu = codusu;
        }
    }
}
