/*
 * Plain row with an integer id and three text fields: nombre, asunto and texto.
 */
namespace Modelo.Entidades {//no cambiar por Modelo.DAOs.Entidades!!!
    public class plantillasmailagenda {
        public int id { get; set; }
        public string nombre { get; set; }
        public string asunto { get; set; }
        public string texto { get; set; }
    }
}
