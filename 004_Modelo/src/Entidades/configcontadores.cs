/*
 * Plain row holding an id, a name and an integer valor.
 */
namespace Modelo.Entidades {//no cambiar por Modelo.DAOs.Entidades!!!
    public class configcontadores
    {
        public int id { get; set; }
        public string nombre { get; set; }
        public int valor { get; set; }
    }
}
