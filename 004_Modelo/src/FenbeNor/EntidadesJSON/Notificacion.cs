/*
 * Payloads that ChatConnection serializes to JSON for the hub: the base class carries sender,
 * recipient, company and session type, and each derived class adds the ids for its kind of notice.
 */
using Modelo.Conversores;
using Newtonsoft.Json;

namespace Modelo.FenbeNor.EntidadesJSON
{
    public class NotificarMensajeLeido : Notificacion
    {
        public int IdConversacion { get; set; }
        public int IdUltimoLeido { get; set; }

    }

    public class NotificarNuevoMensaje : Notificacion
    {
        public int IdMensaje { get; set; }

    }

    /// <summary>
    /// Newtonsoft serializes these property names as they are, so renaming one changes the JSON the
    /// hub receives.
    /// </summary>
    public abstract class Notificacion
    {
        public int IdUsuarioOrigen { get; set; }
        public string NombreUsuarioOrigen { get; set; }
        public int IdUsuarioDestinatario { get; set; }
        public string NombreUsuarioDestinatario { get; set; }
        public int IdEmpresa { get; set; }
        public bool SesionCloud { get; set; }
    }
}
