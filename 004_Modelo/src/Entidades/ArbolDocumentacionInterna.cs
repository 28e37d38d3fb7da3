/*
 * Plain data holder for an id, a path and a name.
 */
namespace Modelo.Entidades
{
    public class ArbolDocumentacionInterna
    {
        public int id { get; set; }
        public string ruta { get; set; }
        public string nombre { get; set; }
    }
}
