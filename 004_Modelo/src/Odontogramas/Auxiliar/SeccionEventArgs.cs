/*
 * Event data carrying one section. Each constructor fills just one of the three section properties
 * and leaves the other two at their defaults, so handlers must check which one is set.
 */
using Modelo.Entidades;
using Modelo.Odontogramas.Piezas;
using System;

namespace Modelo.Odontogramas.Auxiliar
{
    public class SeccionEventArgs : EventArgs
    {
        public SeccionOdont Seccion { get; set; }
        public SeccionPeriodont SeccionPeriodont { get; set; }
        public SeccionPlaca SeccionPlaca { get; set; }
       

        public SeccionEventArgs(SeccionOdont seccion)
        {
            Seccion = seccion;
        }

        public SeccionEventArgs(SeccionPeriodont seccion)
        {
            SeccionPeriodont = seccion;
        }
        public SeccionEventArgs(SeccionPlaca seccion)
        {
            SeccionPlaca = seccion;
        }
    }
}
