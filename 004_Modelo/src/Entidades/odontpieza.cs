/*
 * Same pieza, movX, movY, angulo and fecha members as odonthist, without id or activo.
 */
using System;

namespace Modelo.Entidades
{
    public class odontpieza
    {
        public int angulo { get; set; }
        public DateTime fecha { get; set; }
        public int idOdontograma { get; set; }
        public int movX { get; set; }
        public int movY { get; set; }
        public int pieza { get; set; }
    }
}
