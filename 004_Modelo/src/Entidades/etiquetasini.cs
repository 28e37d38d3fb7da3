/*
 * Property-only record holding an id plus seccion, etiqueta and valor strings, with no logic.
 */
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class etiquetasini
    {
        public int id { get; set; }
        public string seccion { get; set; }
        public string etiqueta { get; set; }
        public string valor { get; set; }
    }
}
