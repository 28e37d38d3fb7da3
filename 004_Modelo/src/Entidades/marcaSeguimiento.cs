/*
 * Plain record holding id, idTipoMarca, codOpe and a label; no behaviour.
 */
namespace Modelo.Entidades
{
    public class marcaSeguimiento
    {
        public int id { get; set; }
        public int idTipoMarca { get; set; }
        public int codOpe { get; set; }
        public string etiqueta { get; set; }

    }
}
