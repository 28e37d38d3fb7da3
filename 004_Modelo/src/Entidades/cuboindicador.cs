/*
 * Property-only record holding an id, linea, idconsulta and a nombre text; it has no logic.
 */
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class cuboindicador
    {
        public int id { get; set; }
        public int linea { get; set; }
        public int idconsulta { get; set; }
        public string nombre { get; set; }
    }
}
