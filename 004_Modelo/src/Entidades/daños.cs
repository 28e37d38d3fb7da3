/*
 * Flat record with an id, the text fields actividad and trabajosrealizar, and nullable numeric
 * references.
 */
using System;

namespace Modelo.Entidades
{
    public class daños
    {
        public string actividad { get; set; }
        public int? codsubusu { get; set; }
        public int id { get; set; }
        public int? inumfactura { get; set; }
        public int? tipoprof { get; set; }
        public string trabajosrealizar { get; set; }
        public int? yearfact { get; set; }
    }
}
