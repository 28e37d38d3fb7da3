/*
 * Flat yearly record keyed by icodprocu and Ejercici, holding cerrado, criteriocaja, fchBloqHasta
 * and iprorrata.
 */
using System;

namespace Modelo.Entidades
{
    public class ejercici
    {
        public int icodprocu { get; set; }
        public int Ejercici { get; set; }
        public bool criteriocaja { get; set; }
        public int cerrado { get; set; }
        public DateTime fchBloqHasta { get; set; }
        public int iprorrata { get; set; }
    }
}
