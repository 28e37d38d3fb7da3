/*
 * Record with nullable decimal fimporte and fporimporte and nullable idplazos, inumplazo and
 * idiasffact; only id is required.
 */
using System;

namespace Modelo.Entidades
{
    public class lineplazosc
    {
        public decimal? fimporte { get; set; }
        public decimal? fporimporte { get; set; }
        public int id { get; set; }
        public int? idiasffact { get; set; }
        public int? idplazos { get; set; }
        public int? inumplazo { get; set; }
    }
}
