/*
 * Property-only record holding an id, an optional orden, and descripcion, notas and referencia
 * texts.
 */
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class diascobro
    {
        public int id { get; set; }
        public int? orden { get; set; }
        public string descripcion { get; set; }
        public string notas { get; set; }
        public string referencia { get; set; }
    }
}
