/*
 * Plain row with no logic; ultimoUID is int? but nextUID is long?, so copying nextUID into
 * ultimoUID needs an explicit cast.
 */
namespace Modelo.Entidades {//no cambiar por Modelo.DAOs.Entidades!!!
    public class treeviewImap
    {
        public int id { get; set; }
        public string nombre { get; set; }
        public bool contenedora { get; set; }
        public int iCodOpe { get; set; }
        public int iLinea { get; set; }
        public int? ultimoUID { get; set; }
        public long? nextUID { get; set; }
        public string nombreReal { get; set; }
    }
}
