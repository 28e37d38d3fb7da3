/*
 * Maps one node of the FaxArbolCarpetas tree: id_padre points to its parent node, tipo holds a
 * code and borrable a per-node flag.
 */
namespace Modelo.Entidades.Fax
{
    [EntidadClase("FaxArbolCarpetas")]
    public class FaxArbolCarpetas : Entidad
    {
        [EntidadCampo("id_padre")]
        public int id_padre { get; set; }

        [EntidadCampo("nombre")]
        public string nombre { get; set; }

        [EntidadCampo("tipo")]
        public int tipo { get; set; }

        [EntidadCampo("borrable")]
        public bool borrable { get; set; } 
    }
}
