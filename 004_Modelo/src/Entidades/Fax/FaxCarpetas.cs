/*
 * Maps a link row whose two columns, id_fax and id_faxarbolcarpetas, pair a fax with a
 * FaxArbolCarpetas node.
 */
using Modelo.Entidades;

namespace Modelo.Entidades.Fax
{
    [EntidadClase("FaxCarpetas")]
    public class FaxCarpetas : Entidad
    {
        [EntidadCampo("id_fax")]
        public int id_fax { get; set; }

        [EntidadCampo("id_faxarbolcarpetas")]
        public int id_faxarbolcarpetas { get; set; }
    }
}
