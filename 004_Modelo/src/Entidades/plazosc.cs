/*
 * Plain record of nine auto-properties; apart from id every number is nullable, so an unset value
 * stays null rather than 0.
 */
using System;

namespace Modelo.Entidades
{
    public class plazosc
    {
        public string descripcion { get; set; }
        public int id { get; set; }
        public int? iddiascobro { get; set; }
        public int? idiacobro { get; set; }
        public int? itipoimporte { get; set; }
        public string notas { get; set; }
        public int? orden { get; set; }
        public string referencia { get; set; }
        public string stipoplazo { get; set; }
    }
}
