/*
 * Record with id, codobligacion, an optional codsubusu and short yearsig; fecha is a string, not a
 * DateTime.
 */
using System;

namespace Modelo.Entidades
{
    public class obligacionesdetalles
    {
        public int codobligacion { get; set; }
        public int? codsubusu { get; set; }
        public string fecha { get; set; }
        public int id { get; set; }
        public string obligacion { get; set; }
        public short? yearsig { get; set; }
    }
}
