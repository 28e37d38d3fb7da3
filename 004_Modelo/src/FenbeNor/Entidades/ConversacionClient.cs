/*
 * Chat conversation shown in the client. It combines the row data (id, name, group flag), the
 * participants, the loaded messages and the last sent and last read messages.
 * ObtenerDatosConversacion refreshes the last two from the service and marks messages as read up
 * to the last read id. Derived properties format the last message and supply the image code used
 * by the shared avatar cache in ImagenOperador.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Generic;
using static Modelo.Entidades.propiedadesAdjun;
using static Modelo.Factorias.Servicios;
using Modelo.Logs;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Modelo.FenbeNor.Entidades
{
    public class ConversacionClient : ImagenOperador
    {
        public int IdConversacion { get; set; }
        public string Nombre { get; set; }
        public bool Grupo { get; set; }
        public OperadorChat OperadorOrigen { get; set; }
        public List<OperadorChat> Destinatarios { get; set; }
        public ChatMensajes UltimoMensaje { private get; set; }
        public ChatMensajes UltimoMensajeLeido { private get; set; }
        public ChatUsuariosConversacion DatosConversacionUsuario { get; set; }
        /// <summary>
        /// Counts only messages that are both unread and flagged MensajePropio. Throws if Mensajes
        /// was never assigned.
        /// </summary>
        public int NumMensajesSinLeer => Mensajes.Count(item => !item.Leido && item.MensajePropio);
        public List<Mensaje> Mensajes { get; set; }
        public int? IdUltimoMensaje => UltimoMensaje?.Id;
        public string TextoUltimoMensaje => UltimoMensaje?.Texto;
        public DateTime? FechaUltimoMensaje => UltimoMensaje?.FechaEnvio;
        public string FormatFechaUltimoMensaje {
            get
            {
                var diaUltimoEnvio = FechaUltimoMensaje?.Date;
                var hace7DiasOMenos = DateTime.Today.Date.AddDays(-7);
                // Uses the time for messages after the day seven days ago, and the date otherwise.
                // With today the 10th, a message on the 4th shows its time and one on the 3rd
                // shows its date. With no last message the else branch returns null.
                if(diaUltimoEnvio > hace7DiasOMenos)
                {
                    return FechaUltimoMensaje?.ToShortTimeString();
                }
                else
                {
                    return FechaUltimoMensaje?.ToShortDateString();
                }
            }
        }
        public int? IdUltimoMensajeLeido => UltimoMensajeLeido?.Id;
        /// <summary>
        /// True also when neither message exists, because two nulls compare equal.
        /// </summary>
        public bool EsUltimoMensajeLeido => IdUltimoMensaje == IdUltimoMensajeLeido;
        public int? IdUltimoMensajeLeidoPropio => DatosConversacionUsuario?.IdUltimoMensajeLeido;
        public List<Mensaje> MensajesOrdenados => Mensajes.OrderBy(item => item.IdMensaje).ToList();
        public override string NombreBase => Nombre;

        /// <summary>
        /// Devuelve el código de la imagen
        /// Si la conversación pertence a un grupo, será un código derivado del identificador de la conversación.
        /// En caso contrario, será el Codope del primer destinatario de la conversación
        /// </summary>
        public override int CodigoImagen
        {
            get
            {
                if (Grupo)
                {
                    // For example, conversation 3 gives 3000000. In the default unchecked context,
                    // ids above 2147 overflow and wrap around.
                    return IdConversacion * 1000000;
                }
                else
                {
                    var operadorDestinatario = Destinatarios.FirstOrDefault();
                    if(operadorDestinatario == null)
                    {
                        // A one-to-one conversation with an empty recipient list gets code 0, so
                        // all such conversations share one cached image.
                        return 0;
                    }
                    return operadorDestinatario.CodigoImagen;
                }
            }
        }

        /// <summary>
        /// Carga la información más actualizada de la conversación y el operador
        /// </summary>
        public void ObtenerDatosConversacion(string instancia)
        {
            // Obtener último mensaje y último mensaje leído
            UltimoMensaje = ServicioBrimeTia.ObtenerUltimoMensajeChat(instancia, IdConversacion);
            // Needs OperadorOrigen and Mensajes to be set first. FromDataRow sets neither, so the
            // caller must fill them in.
            UltimoMensajeLeido = ServicioBrimeTia.ObtenerUltimoMensajeLeidoConversacion(instancia, IdConversacion, OperadorOrigen.Codope);
            // Mirar en lista de mensajes si hay alguno ya leído
            Mensajes.ForEach(item => item.Leido = item.IdMensaje <= IdUltimoMensajeLeido.GetValueOrDefault(0));
        }

        /// <summary>
        /// Returns a new sorted list in the same way as MensajesOrdenados; the underlying Mensajes
        /// list is not reordered.
        /// </summary>
        public List<Mensaje> ObtenerMensajesOrdenados()
        {
            return Mensajes.OrderBy(item => item.IdMensaje).ToList();
        }

        /// <summary>
        /// Only three columns are read; the direct casts throw if IdConversacion or Grupo is
        /// DBNull.
        /// </summary>
        public static ConversacionClient FromDataRow(DataRow fila)
        {
            var conversacion = new ConversacionClient
            {
                IdConversacion = (int)fila["IdConversacion"],
                Nombre = fila["Nombre"].ToString(),
                Grupo = (bool)fila["Grupo"],
            };
            return conversacion;
        }

    }
}
