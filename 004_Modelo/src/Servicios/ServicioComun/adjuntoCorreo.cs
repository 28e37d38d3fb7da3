/*
 * Value-type record holding a name, raw byte content, a content ID, a hidden flag and a state
 * string; it has no behaviour of its own.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Logs;

namespace Modelo.Servicios.ServicioComun
{
    public struct adjuntoCorreo
    {
        public string nombre { get; set; }
        public byte[] contenido { get; set; }
        public string ContentID { get; set; }
        public bool oculto { get; set; }
        public string estado { get; set; }
    }
}
