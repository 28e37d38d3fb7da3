/*
 * Record with an int codigo, descripcion and modelo strings, and optional codsubusu, indice,
 * periodicidad and fecha1obligacion.
 */
using System;

namespace Modelo.Entidades
{
    public class obligaciones
    {
        public int codigo { get; set; }
        public int? codsubusu { get; set; }
        public string descripcion { get; set; }
        public DateTime? fecha1obligacion { get; set; }
        public int? indice { get; set; }
        public string modelo { get; set; }
        public int? periodicidad { get; set; }
    }
}
