/*
 * Same members as odontpieza, with idPeriodontograma in place of idOdontograma.
 */
using System;

namespace Modelo.Entidades
{
    public class periodontpieza
    {
        public int angulo { get; set; }
        public DateTime fecha { get; set; }
        public int idPeriodontograma { get; set; }
        public int movX { get; set; }
        public int movY { get; set; }
        public int pieza { get; set; }
    }
}
