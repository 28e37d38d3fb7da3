/*
 * Maps an attachment row in FaxAdjuntos, tying a nombre and a ruta to a fax through the id_fax
 * column.
 */
namespace Modelo.Entidades.Fax
{
    [EntidadClase("FaxAdjuntos")]
    public class FaxAdjuntos : Entidad
    {
        [EntidadCampo("id_fax")]
        public int id_fax { get; set; }

        [EntidadCampo("nombre")]
        public string nombre { get; set; }

        [EntidadCampo("ruta")]
        public string ruta { get; set; }
    }
}
