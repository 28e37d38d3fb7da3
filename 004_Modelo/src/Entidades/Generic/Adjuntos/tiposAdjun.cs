/*
 * Record made of an id, a name string and a path string.
 */
namespace Modelo.Entidades.Generic.Adjuntos
{
    public class tiposAdjun : IGenericEntity
    {
        public int id { get; set; }
        public string nombre { get; set; }
        public string ruta { get; set; }
    }
}
