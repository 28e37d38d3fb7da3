/*
 * Plain data holder with an id, name, location, operator number, group, subject and text; it has
 * no logic.
 */
namespace Modelo.Entidades
{
    public class DocumentacionInterna
    {
        public int id { get; set; }
        public string nombre { get; set; }
        public string ubicacion { get; set; }
        public int operador { get; set; }
        public string grupo { get; set; }
        public string asunto { get; set; }
        public string texto { get; set; }
    }
}
