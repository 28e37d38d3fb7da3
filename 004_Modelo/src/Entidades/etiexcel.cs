/*
 * Property-only record linking a tabla and campo to an etiqueta, with an optional bocultar flag,
 * orden and formato.
 */
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class etiexcel
    {
        public string tabla { get; set; }
        public string campo { get; set; }
        public string etiqueta { get; set; }
        public short? bocultar { get; set; }
        public int? orden { get; set; }
        public string formato { get; set; }
    }
}
