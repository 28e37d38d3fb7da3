/*
 * Record with id and nombre, piso and telefono strings, plus optional codsubusu, tipoprof,
 * yearfact and inumfactura.
 */
using System;

namespace Modelo.Entidades
{
    public class perjudicados
    {
        public int? codsubusu { get; set; }
        public int id { get; set; }
        public int? inumfactura { get; set; }
        public string nombre { get; set; }
        public string piso { get; set; }
        public string telefono { get; set; }
        public int? tipoprof { get; set; }
        public int? yearfact { get; set; }
    }
}
