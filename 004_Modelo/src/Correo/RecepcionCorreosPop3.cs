/*
 * Downloads mail from one account's POP3 mailbox and turns each raw message into a mail entity
 * plus a list of attachments, which servicioCorreo then stores. The constructor connects and
 * authenticates at once. obtenerMensajesPendientes compares the server's UIDs with those already
 * stored, and descargarMensaje fetches, parses and saves one UID at a time. Messages marked for
 * deletion have their UIDs queued, and Desconectar(true) unlinks the stored rows only after the
 * session closes. The static obtenerMensaje parsing path is also used to import MIME files from
 * disk or OneDrive.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Data;
using System.Configuration;
using LumiSoft.Net.MIME;
using LumiSoft.Net.Mail;
using System.Threading.Tasks;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using Modelo.Entidades;
using Modelo.Servicios.ServicioCorreo;
using Modelo.Servicios.ServicioComun;
using Modelo.Factorias;
using Modelo.Clases;
using Modelo.Conversores;
using Modelo.Logs;


namespace Modelo.Correo
{
    /// <summary>
    /// Responsable de establecer la conexion y de descargarse los correos del servidor POP3
    /// </summary>
    public class RecepcionCorreosPop3
    {
        //Recibir correos sin certificado válido
        //http://lumisoft.ee/lsWww/NetSDK/Documentation/api/html_84518fd1-7cee-4565-86bc-cac0b3d11f4d.htm	
        private static ServicioCorreo servicioCorreo = Factorias.Servicios.ServicioCorreo;
        /// <summary>
        /// Supplies the server, port, security mode, credentials and the MailCopia settings that
        /// decide whether messages are deleted from the server or given an expiry date.
        /// </summary>
        private cuencorreo cuenta = null;
        /// <summary>
        /// Replaced by crearCliente whenever descargarMensaje reaches maximoMensajes downloads on
        /// one connection.
        /// </summary>
        private LumiSoft.Net.POP3.Client.POP3_Client cliente = null;

        /// <summary>
        /// Set by obtenerMensajesPendientes. Desconectar(true) needs it to know which instance to
        /// update, so that method must run before queued UIDs are processed.
        /// </summary>
        private string instanciaDesvincular = null;
        /// <summary>
        /// UIDs marked for deletion on the server during this session, kept in the order they were
        /// queued. Desconectar(true) drains them after the connection closes.
        /// </summary>
        private List<string> uidsADesvincular = new List<string>();

        /// <summary>
        /// Number of descargarMensaje calls on the current connection. crearCliente resets it to
        /// zero.
        /// </summary>
        private int numeroMensajes;

        /// <summary>
        /// With the post-increment check in descargarMensaje, calls 1 to 500 see 0 to 499 and do
        /// not reconnect. Call 501 sees 500, reconnects, and then downloads on the new connection.
        /// </summary>
        private const int maximoMensajes = 500;
        /// <summary>
        /// Charset forced onto a body whose charset is missing or "user-defined".
        /// </summary>
        private static string codificacionDefectoMensaje = "iso-8859-15";

        /// <summary>
        /// Prefix of the exception text thrown when the bytes are empty or still parse as an empty
        /// message. The byte count is appended in parentheses.
        /// </summary>
        private const string ERROR_MENSAJE_VACIO = "No se ha podido leer el contenido del mensaje";

        /// <summary>
        /// Settings passed unchanged to SpamAssassin.pasarFiltro. The short obtenerMensaje overload
        /// sends activado = false.
        /// </summary>
        public struct filtroSpam
        {
            public bool activado { get; set; }
            public int puntuacion { get; set; }
            public DataTable listaBlanca { get; set; }
            public DataTable listaNegra { get; set; }
        }

        /// <summary>
        ///Establece la conexión con el servidor POP3 
        ///</summary>
        /// <param name="cuenta">Cuenta de correo</param>

        public RecepcionCorreosPop3(cuencorreo cuenta)
        {
            // Assigned before crearCliente because the connection parameters are read from it. Any
            // connection or authentication failure propagates out of the constructor.
            this.cuenta = cuenta;
            crearCliente();
        }
        /// <summary>
        /// Lower bound for stored dates. Both the sent date and the download date are clamped to
        /// it.
        /// </summary>
        private static DateTime minFecha = DateTime.Parse("01/01/1900");


        private void crearCliente()
        {

            // A new client object each time, so a reconnect never reuses the old session. When the
            // PopValidarCertificado setting is "0", the callback accepts any server certificate.
            // IMAPSSL 1 means SSL on connect, 2 means STARTTLS after connecting, and the password
            // goes through Claves.encriptar before Authenticate.
            cliente = new LumiSoft.Net.POP3.Client.POP3_Client();
            if (ConfigurationManager.AppSettings["PopValidarCertificado"] == "0")
                cliente.ValidateCertificateCallback = delegate (object sender, X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, SslPolicyErrors policyErrors) { return true; };

            // Activa seguridad SSL (ten en cuenta que el puerto 995 es seguro por eso se selecciona directamente).
            cliente.Connect(cuenta.Pop3Mail, cuenta.PuertoPopMail.Value, cuenta.IMAPSSL == 1 ? true : false);

            //Activa seguridad TLS
            if (cuenta.IMAPSSL == 2) cliente.StartTLS();

            //Envia las credenciales
            cliente.Authenticate(cuenta.UsuarioMail, Modelo.Conversores.Claves.encriptar(cuenta.ClaveMail), cuenta.APOP);

            // Restarts the reconnect count in descargarMensaje.
            numeroMensajes = 0;

        }

        /// <summary>
        /// Only closes the connection. It passes false, so no database unlinking happens during
        /// finalization.
        /// </summary>
        ~RecepcionCorreosPop3()
        {
            Desconectar(false);
        }

        /// <summary>
        /// Cierra la conexión POP3.
        /// </summary>
        public async Task Desconectar()
        {
            // The public entry point always processes the queued UIDs.
            await Desconectar(true);
        }

        /// <summary>
        /// Disconnects before touching the database. Ending the POP3 session is when the server
        /// applies deletions marked with MarkForDeletion, so stored rows are unlinked only after
        /// that point.
        /// </summary>
        public async Task Desconectar(bool desvincularMensajes)
        {
            if (cliente != null)
                if (cliente.IsConnected) cliente.Disconnect();

            if (desvincularMensajes)
            {
                // Each UID is removed from the queue only after its update completes. If
                // descaducarMensaje throws, that UID and the rest stay queued.
                while (uidsADesvincular.Count > 0)
                {
                    await descaducarMensaje(instanciaDesvincular, uidsADesvincular[0]);
                    uidsADesvincular.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Looks up the stored mail with this UID for the account's iCodOpe and iLinea and does
        /// nothing if none is found. A row with origen -2 is deleted outright. Any other row keeps
        /// its content but has msgUidl cleared, so it is no longer tied to a server message.
        /// </summary>
        private async Task descaducarMensaje(string instancia, string msgUidl)
        {
            // Entrar si en el POP3 ya no existe el mensaje con la UIDL. porque el correo caducó y se borró en el POP3 (synchMail):
            mail eliminadoEnServidorPop = servicioCorreo.buscarMensajePorUID(instancia, msgUidl, cuenta.iCodOpe, cuenta.iLinea);
            if (eliminadoEnServidorPop != null)
            {
                if (eliminadoEnServidorPop.origen == -2)
                {
                    FactoriaDAOs.CorreoDAO.borrarMensaje(instancia, eliminadoEnServidorPop.id);
                }
                else
                {
                    eliminadoEnServidorPop.msgUidl = null;
                    await servicioCorreo.actualizarMensaje(instancia, eliminadoEnServidorPop);
                }
            }
        }

        /// <summary>
        /// Devuelve un listado con uid que no se han descargado en la BBDD y que no tienen marca de borrado(aun se pueden descargar).
        /// </summary>
        /// <returns></returns>
        public List<string> obtenerMensajesPendientes(string instancia)
        {
            // When the DepuracionPOP setting is "1", every UID on the server is collected and
            // logged, not just the pending ones.
            bool DepuracionPOP = ConfigurationManager.AppSettings["DepuracionPOP"] == "1";

            List<string> uidsDepuracion = new List<string>();
            List<string> uidsDescarga = new List<string>();
            // UIDs already stored. Any server UID missing from this set is returned for download.
            HashSet<string> uidsFromDb = servicioCorreo.obtenerUIDsDescargados(instancia, cuenta.iCodOpe, cuenta.iLinea);

            bool desvincularUisDejados = false;
            HashSet<string> uidsCaducados = null;
            // The same three-field MailCopia condition that descargarMensaje uses to stamp
            // caducidad. Only then are expired UIDs looked up and deleted here.
            if (cuenta.MailCopia == 1 && cuenta.MailCopiaQuitar == 1 && cuenta.MailCopiaDias != null)
            {
                uidsCaducados = servicioCorreo.obtenerUIDsCaducados(instancia, cuenta.iCodOpe, cuenta.iLinea);
                desvincularUisDejados = true;
            }

            // Remembered for Desconectar(true), which needs the instance after the connection has
            // closed.
            instanciaDesvincular = instancia;

            // Walks the server listing once. For example, with server UIDs A, B, C and B already
            // stored, the method returns A, C in server order. If B is also expired, B is marked
            // and queued.
            foreach (LumiSoft.Net.POP3.Client.POP3_ClientMessage msg in cliente.Messages)
            {
                if (!uidsFromDb.Contains(msg.UID)) uidsDescarga.Add(msg.UID);
                if (DepuracionPOP) uidsDepuracion.Add(msg.UID);

                // Entrar si el correo está caducado, hay que borrarlo en el POP3:
                if (desvincularUisDejados)
                {
                    if (uidsCaducados.Contains(msg.UID))
                    {
                        // Marking only flags the message within this session. Queuing the UID lets
                        // Desconectar(true) unlink the stored row afterwards. Calling this method
                        // twice in one session queues the same UIDs twice.
                        msg.MarkForDeletion();
                        uidsADesvincular.Add(msg.UID);
                    }
                }


            }

            // Logs "iCodOpe/iLinea: " followed by the comma-separated UIDs.
            if (DepuracionPOP)
                LogManager.RecordMessage(string.Format("{0}/{1}: {2}", cuenta.iCodOpe, cuenta.iLinea, string.Join(",", uidsDepuracion.Select(x => x.ToString()).ToArray()), LogManager.MessageType.TEST_ERROR));

            return uidsDescarga;
        }

        /// <summary>
        /// Obtiene un mensaje, extrayendo los adjuntos y los archivos embebidos
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="bytes"></param>
        /// <param name="rutas">Los nombres de los ficheros adjuntos</param>
        /// <returns></returns>
        public static async Task<mail> obtenerMensaje(string instancia, byte[] bytes, List<adjuntoCorreo> rutas, string uid, cuencorreo cuenta)
        {
            // Parses without spam filtering and without a server UID check.
            return await obtenerMensaje(instancia, bytes, rutas, uid, cuenta, new filtroSpam { activado = false });
        }

        /// <summary>
        /// Treats a parse with no date, subject, sender or recipient as empty, which is how a
        /// message the parser could not read shows up.
        /// </summary>
        private static bool esCorreoVacio(Mail_Message correo)
        {
            return correo == null || (correo.Date == DateTime.MinValue && correo.Subject == null && correo.From == null && correo.To == null);
        }

        /// <summary>
        /// Takes the time of the first Received header. It falls back to Date when that header is
        /// absent or earlier than 1900, then clamps to 1900. For example, with no Received header
        /// and a Date of 1899, the result is 1900-01-01. Duplicate detection compares against this
        /// same value, so both must come from this method.
        /// </summary>
        private static DateTime getFechaDescarga(Mail_Message correo)
        {
            DateTime? fecha = null;
            if (correo.Received != null && correo.Received.Length > 0)
                fecha = correo.Received[0].Time;
            if (fecha == null || fecha < minFecha) fecha = correo.Date;
            if (fecha < minFecha) fecha = minFecha;

            return (DateTime)fecha;
        }

        /// <summary>
        /// Obtiene un mensaje, extrayendo los adjuntos y los archivos embebidos
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="bytes"></param>
        /// <param name="rutas">Los nombres de los ficheros adjuntos</param>
        /// <param name="filtro">Para el sistema de spam</param>
        /// <param name="ExisteUidEnServidorPop">Para comprobar si el correo en el servidor POP coincide con el uid que llega por parámetros</param>
        /// <returns></returns>
        public static async Task<mail> obtenerMensaje(string instancia, byte[] bytes, List<adjuntoCorreo> rutas, string uid, cuencorreo cuenta,
            filtroSpam filtro, Func<String, Boolean> ExisteUidEnServidorPop = null)
        {
            try
            {
                // Empty input fails immediately with the message suffix "(0 Bytes)".
                if (bytes == null || bytes.Length == 0) throw new Exception(string.Format("{0} (0 Bytes)", ERROR_MENSAJE_VACIO));

                bool esMensajeFirmado = false; //Mensaje firmado con certificado digital, pero sin encriptar
                Mail_Message correo = Mail_Message.ParseFromByte(bytes);

                //Sometimes, the message was encoded by Base64
                if (esCorreoVacio(correo))
                {
                    // Matches text made entirely of 4-character base64 groups, with optional = or
                    // == padding on the last one. CR and LF are stripped first, so a wrapped
                    // base64 body still matches, is decoded and parsed again.
                    Regex base64 = new Regex("^([A-Za-z0-9+/]{4})*([A-Za-z0-9+/]{4}|[A-Za-z0-9+/]{3}=|[A-Za-z0-9+/]{2}==)$");
                    var subject = Encoding.Default.GetString(bytes).Replace("\r", "").Replace("\n", "");
                    if (base64.IsMatch(subject))
                    {
                        bytes = Convert.FromBase64String(subject);
                        correo = Mail_Message.ParseFromByte(bytes);
                    }
                    if (esCorreoVacio(correo))
                    {
                        // Second fallback: every LF is replaced with Environment.NewLine and the
                        // text is parsed again. Unless the PermitirCorreosVacios setting is "1", a
                        // message that is still empty after this throws with its byte count.
                        bytes = Encoding.Default.GetBytes(Encoding.Default.GetString(bytes).Replace("\n", Environment.NewLine));
                        correo = Mail_Message.ParseFromByte(bytes);
                    }

                    //Puede haber correos vacíos, pero para los CRM da problemas
                    if (ConfigurationManager.AppSettings["PermitirCorreosVacios"] != "1"
                        && esCorreoVacio(correo)) throw new Exception(string.Format("{0} ({1} Bytes)", ERROR_MENSAJE_VACIO, bytes.Length));
                }

                // Duplicate check, skipped when WelleToCRM is set, the Message-ID lacks a leading
                // "<", or there is no UID (file imports).
                mail ultimoMensajeDescargado = null; //Control de servidores POP3 malos
                if (!Configuracion.ObtenerConfiguracion.WelleToCRM && correo.MessageID != null && correo.MessageID.StartsWith("<") && !string.IsNullOrEmpty(uid))
                    ultimoMensajeDescargado = servicioCorreo.buscarMensajePorMensajeId(instancia, cuenta.iCodOpe, correo.MessageID, false, true, cuenta.iLinea);
                // A stored mail counts as this message when its download date is set, is not 1900,
                // equals this message's download date, and has the same subject. Its old UID must
                // also be empty or gone from the server. With no callback, the old UID is treated
                // as gone. The row is then relinked to the new UID and null is returned, so the
                // caller creates nothing.
                if ((ultimoMensajeDescargado != null)
                    && (ultimoMensajeDescargado.fechadescarga != null)
                    && (ultimoMensajeDescargado.fechadescarga != minFecha) 
                    && (ultimoMensajeDescargado.fechadescarga == getFechaDescarga(correo))
                    && (ultimoMensajeDescargado.asunto == correo.Subject)
                    && (String.IsNullOrEmpty(ultimoMensajeDescargado.msgUidl) || !(ExisteUidEnServidorPop?.Invoke(ultimoMensajeDescargado.msgUidl) ?? false)))
                {
                    ultimoMensajeDescargado.msgUidl = uid;
                    ultimoMensajeDescargado.iCodOpe = cuenta.iCodOpe;
                    ultimoMensajeDescargado.iLinea = cuenta.iLinea;
                    await servicioCorreo.actualizarMensaje(instancia, ultimoMensajeDescargado);
                    return null;
                }

                //Adjuntos
                long tamañoAdjuntos = 0;

                // Quotes are removed from address headers. Sender is truncated to 255 characters
                // and subject to 400. To uses Cadenas.truncar's default length, and Cc and Bcc are
                // not truncated.
                mail mensaje = new mail();
                mensaje.remitente = Cadenas.truncar(correo.From == null ? "" : correo.From.ToString().Replace("\"", ""), 255);
                mensaje.cc = correo.Cc == null ? "" : correo.Cc.ToString().Replace("\"", "");
                mensaje.cco = correo.Bcc == null ? "" : correo.Bcc.ToString().Replace("\"", "");
                mensaje.destinatario = Cadenas.truncar(correo.To == null ? "" : correo.To.ToString().Replace("\"", ""));
                mensaje.asunto = Cadenas.truncar(correo.Subject == null ? "" : correo.Subject.ToString(), 400);
                // Default priority is "N". Importance is compared case-insensitively: high gives
                // "A", low gives "B". Only when Importance is absent is X-Priority read: a value
                // starting "1" (for example "1 (Highest)") gives "A", one starting "5" gives "B",
                // and "3" stays "N".
                mensaje.prioridad = "N";

                if (!string.IsNullOrEmpty(correo.Importance))
                {
                    //https://msdn.microsoft.com/en-us/library/ee219609(v=exchg.80).aspx
                    if (correo.Importance.ToLower() == "high") mensaje.prioridad = "A";
                    else if (correo.Importance.ToLower() == "low") mensaje.prioridad = "B";
                }
                else if (correo.Header.Contains("X-Priority")) //http://quimby.gnus.org/circus/rfc2156.html
                {
                    var sHeader = correo.Header["X-Priority"];
                    if (sHeader.Length > 0)
                    {
                        string sPriority = sHeader.First().ValueToString();
                        if (sPriority.StartsWith("1")) mensaje.prioridad = "A";
                        else if (sPriority.StartsWith("5")) mensaje.prioridad = "B";
                    }
                }

                //No tenemos en cuenta correos mal hechos en los que vengan adjuntos como "inline".
                if (correo.Header.Contains("Content-Disposition"))
                {
                    // A top-level disposition of "inline" is removed from the header. Any other
                    // disposition is left as it is.
                    var dpHeader = correo.Header.GetFirst("Content-Disposition");
                    if (((MIME_h_ContentDisposition)dpHeader).DispositionType == "inline")
                        correo.Header.Remove(dpHeader);
                }

                //Cuando no viene ContentType
                if (correo.ContentType == null) correo.ContentType = new MIME_h_ContentType(MIME_MediaTypes.Text.plain);

                //Cuando el correo tiene par cracter incorrecto el API no tiene en cuenta ConfigurationManager.AppSettings["ObsoletoMimeHeader"]
                if (string.IsNullOrEmpty(correo.Body.Entity.ContentType.Param_Charset) || correo.Body.Entity.ContentType.Param_Charset.ToLower() == "user-defined")
                {
                    // Applied to the body entity before BodyHtmlText or BodyText are read, so the
                    // text is decoded with this charset.
                    correo.Body.Entity.ContentType.Param_Charset = codificacionDefectoMensaje;
                }
                // A signed message gets tipo 10, and its signature part is skipped in
                // obtenerAdjuntos.
                if (correo.ContentType.TypeWithSubtype == "multipart/signed") esMensajeFirmado = true;

                // HTML is preferred. html is 1 when an HTML body exists, otherwise the plain body
                // is stored with html 0.
                mensaje.texto = correo.BodyHtmlText;
                if (mensaje.texto != null)
                {
                    mensaje.html = (short)1;
                }
                else
                {
                    mensaje.texto = correo.BodyText;
                    mensaje.html = (short)0;
                }

                mensaje.fecha = correo.Date;
                if (!esMensajeFirmado) mensaje.tipo = 1;
                else mensaje.tipo = 10;

                // New downloads start unread with origen 0. Only origen -2 rows are deleted by
                // descaducarMensaje.
                mensaje.leido = 0; mensaje.origen = 0;
                mensaje.operador = cuenta.iCodOpe;

                //Las subcarpetas aún no han sido tenidas en cuenta: se ha considerado el texto en la subcarpeta como mails received.
                mensaje.Node = 2;
                // fechadescarga is taken from the headers, not from the current clock. fecha is
                // clamped on the next step, after the raw Date has been copied.
                mensaje.fechadescarga = getFechaDescarga(correo);

                if (mensaje.fecha == null || mensaje.fecha < minFecha) mensaje.fecha = minFecha;

                // msgUidl is null for file imports, so such rows are never matched by a server
                // UID.
                mensaje.mensajeid = Cadenas.truncar(correo.MessageID, 400);
                mensaje.msgUidl = uid;

                if (correo.Header.Contains("Disposition-Notification-To"))
                {
                    // A read-receipt address is kept only when the header parses to exactly one
                    // address.
                    List<email> emails = EnvioCorreos.extraerDirecciones(correo.Header["Disposition-Notification-To"].First().ValueToString());
                    if (emails.Count == 1) mensaje.confirmar = emails[0].direccion;
                }

                // Fills the caller's rutas list in place and adds each part's content size to
                // tamañoAdjuntos.
                foreach (MIME_Entity adjunto in correo.Attachments)
                {
                    obtenerAdjuntos(adjunto, rutas, esMensajeFirmado, ref tamañoAdjuntos);
                }

                mensaje.tamañoAdjuntos = tamañoAdjuntos;
                mensaje.IdinReplyTo = Cadenas.truncar(correo.InReplyTo);

                // Runs last, on the fully built entity, together with the parsed message and the
                // filter settings.
                SpamAssassin.pasarFiltro(mensaje, correo, filtro);

                return mensaje;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Recibe un MIME_Entity que puede contener adjuntos en cualquier formato. Extrae sus datos y los lleva a rutas
        /// </summary>
        /// <param name="adjunto"></param>
        /// <param name="rutas"></param>
        private static void obtenerAdjuntos(MIME_Entity adjunto, List<adjuntoCorreo> rutas, bool esMensajeFirmado, ref long tamañoAdjuntos)
        {
            // Defaults: name "adjunto", and hidden unless the part's disposition is attachment. If
            // reading the disposition throws, the part is visible.
            adjuntoCorreo aux = new adjuntoCorreo();
            aux.nombre = "adjunto";
            try
            {
                if (adjunto.ContentDisposition != null && adjunto.ContentDisposition.DispositionType == MIME_DispositionTypes.Attachment)
                    aux.oculto = false;
                else
                    aux.oculto = true;
            }
            catch
            {
                aux.oculto = false;
            }
            // Angle brackets are stripped from the Content-ID so it can be compared with bare cid
            // references.
            if (adjunto.ContentID != null && !String.IsNullOrEmpty(adjunto.ContentID.Trim()))
            {
                aux.ContentID = adjunto.ContentID.Replace("<", "").Replace(">", "");
            }
            // The Content-Type name is preferred over the Content-Disposition filename. Either is
            // cleaned with corregirNombreFichero, trimmed and truncated to 200 characters. If both
            // are blank, the name stays "adjunto".
            if (adjunto.ContentType != null && adjunto.ContentType.Param_Name != null && !string.IsNullOrEmpty(Cadenas.corregirNombreFichero(adjunto.ContentType.Param_Name).Trim()))
            {
                aux.nombre = Cadenas.truncar(Cadenas.corregirNombreFichero(adjunto.ContentType.Param_Name).Trim(), 200);
            }
            else if (adjunto.ContentDisposition != null && adjunto.ContentDisposition.Param_FileName != null && !string.IsNullOrEmpty(Cadenas.corregirNombreFichero(adjunto.ContentDisposition.Param_FileName).Trim()))
            {
                aux.nombre = Cadenas.truncar(Cadenas.corregirNombreFichero(adjunto.ContentDisposition.Param_FileName).Trim(), 200);
            }
            if (adjunto.Body is MIME_b_SinglepartBase)
            {
                // In a signed message the signature part adds nothing to rutas and nothing to the
                // size.
                if (esMensajeFirmado && adjunto.ContentType != null && adjunto.ContentType.Type == "application/x-pkcs7-signature")
                {
                }
                else
                {
                    // A TNEF container is unpacked, and each inner file is added as a visible
                    // attachment whose ContentID is its name. If decoding throws, the raw
                    // winmail.dat bytes are stored instead.
                    if (aux.nombre == "winmail.dat")
                    {
                        try
                        {
                            OpaqueMail.Net.TnefEncoding tnef = new OpaqueMail.Net.TnefEncoding(((MIME_b_SinglepartBase)adjunto.Body).Data);

                            foreach (OpaqueMail.Net.MimePart attch in tnef.MimeAttachments)
                            {
                                aux = new adjuntoCorreo();
                                aux.oculto = false;
                                aux.nombre = Cadenas.truncar(attch.Name, 200);
                                aux.ContentID = Cadenas.truncar(attch.Name, 200);

                                aux.contenido = attch.BodyBytes;
                                rutas.Add(aux);
                            }
                        }
                        catch (Exception)
                        {
                            aux.oculto = false;
                            aux.nombre = Cadenas.truncar(aux.nombre, 200);
                            aux.ContentID = Cadenas.truncar(aux.ContentID, 200);

                            aux.contenido = ((MIME_b_SinglepartBase)adjunto.Body).Data;
                            rutas.Add(aux);
                        }
                    }
                    else
                    {
                        // An inline part stays hidden only when its name could be an image. For
                        // example, inline "logo.png" stays hidden, while inline "doc.pdf" becomes
                        // visible.
                        aux.oculto = aux.oculto && Ficheros.puedeSerImagen(aux.nombre);
                        aux.nombre = Cadenas.truncar(aux.nombre, 200);
                        aux.ContentID = Cadenas.truncar(aux.ContentID, 200);

                        aux.contenido = ((MIME_b_SinglepartBase)adjunto.Body).Data;
                        rutas.Add(aux);
                    }
                }
            }
            else if (adjunto.Body is MIME_b_MessageDeliveryStatus) //inline|attachment. 
            {
                // A delivery status report is stored as text: the message fields, then each
                // recipient block after a blank line, encoded with Encoding.Default.
                aux.nombre = "detalles.txt";
                MIME_b_MessageDeliveryStatus dsn = ((MIME_b_MessageDeliveryStatus)adjunto.Body);
                string data = dsn.MessageFields.ToString();
                foreach (MIME_h_Collection recipiend in dsn.RecipientBlocks)
                {
                    data += Environment.NewLine + Environment.NewLine + recipiend.ToString();
                }
                aux.contenido = Encoding.Default.GetBytes(data);
                rutas.Add(aux);
            }
            else if (adjunto.Body is MIME_b_MessageRfc822) //inline|attachment
            {
                // An embedded message is re-serialized with Q encoded-words and stored as a
                // visible "mensaje.mnmsg".
                aux.oculto = false;
                aux.nombre = "mensaje.mnmsg";
                aux.ContentID = aux.nombre;
                aux.contenido = ((MIME_b_MessageRfc822)(adjunto.Body)).Message.ToByte(new LumiSoft.Net.MIME.MIME_Encoding_EncodedWord(LumiSoft.Net.MIME.MIME_EncodedWordEncoding.Q, Encoding.Default), Encoding.Default);
                rutas.Add(aux);
            }
            else if (adjunto.Body is MIME_b_Multipart) //Parece que el correo vuelve a tener partes dentro.
            {
                // Nested multiparts recurse, and each child adds its own size through the ref
                // parameter. Returning here skips this entity's own empty aux.
                foreach (MIME_Entity entidadHija in ((MIME_b_Multipart)adjunto.Body).BodyParts)
                {
                    obtenerAdjuntos(entidadHija, rutas, esMensajeFirmado, ref tamañoAdjuntos);
                }
                return;
            }
            else
            {
                //Da un error al hacer el cast por ser "MIME_b_MultipartAlternative" o "MIME_b_MessageRfc822".	
                object debug = ((MIME_b_SinglepartBase)adjunto.Body).Data;
            }

            // Counts the bytes of the aux this call ended on. Parts that produced no content add
            // nothing.
            if (aux.contenido != null)
                tamañoAdjuntos += aux.contenido.Length;
        }

        /// <summary>
        /// Genera un mensaje en base a su contenido en un fichero MIME
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="rutaFichero"></param>
        /// <returns></returns>
        public static async Task<mail> obtenerMensajeDeFichero(string instancia, string rutaFichero, Modelo.MicrosoftGraph.Context.MNGraphContext graphContext)
        {
            // The parsed attachments go into this local list, which is not returned. The read
            // limit is 1 MB.
            List<adjuntoCorreo> rutas = new List<adjuntoCorreo>();

            // Se ha controlado que no se pueda importar un fichero con un tamaño mayor de 1MB.
            return await obtenerMensajeDeFichero(instancia, rutaFichero, rutas, 1, graphContext);
        }

        /// <summary>
        /// Genera un mensaje en base a su contenido en un fichero MIME
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="rutaFichero"></param>
        /// <returns></returns>
        public static async Task<mail> obtenerMensajeDeFichero(string instancia, string rutaFichero, List<adjuntoCorreo> rutas, int limiteMegas, Modelo.MicrosoftGraph.Context.MNGraphContext graphContext)
        {
            byte[] bytes = null;

            // With ApiOneDrive, the physical path is mapped to its OneDrive path and downloaded.
            // If GestionarExcepcionOneDrive returns without throwing, bytes stays null and
            // obtenerMensaje throws the empty-message error.
            if (Configuracion.ObtenerConfiguracion.ApiOneDrive)
            {
                // Transformar la ruta física a la virtual para poder acceder a OneDrive

                rutaFichero = Modelo.MicrosoftGraph.Drive.OneDrive.CalcularRutaOneDrive(graphContext, instancia, rutaFichero);

                try
                {
                    bytes = await Modelo.MicrosoftGraph.Drive.OneDrive.ObtenerFichero(graphContext, rutaFichero, true);
                }
                catch (Exception ex)
                {
                    Modelo.MicrosoftGraph.Drive.OneDrive.GestionarExcepcionOneDrive(ex);
                }
            }
            else
            {
                // Se ha controlado que no se pueda importar un fichero con un tamaño mayor del límite indicado.
                bytes = Ficheros.ReadAllBytes(rutaFichero, limiteMegas * 1048576);
            }

            // A null UID skips the duplicate lookup. The blank cuencorreo supplies the operator
            // and line values stored on the result.
            return await obtenerMensaje(instancia, bytes, rutas, null, new cuencorreo());
        }

        /// <summary>
        /// Comprueba si ExisteUidEnServidorPop coincide con el uid que llega por parámetros
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        private Boolean ExisteUidEnServidorPop(String uid)
        {
            // Scans the listing of the current connection only. After a reconnect, it reflects the
            // new session's listing.
            LumiSoft.Net.POP3.Client.POP3_ClientMessage elemento = cliente.Messages.Cast<LumiSoft.Net.POP3.Client.POP3_ClientMessage>().Where(x => x.UID == uid).FirstOrDefault();
            return elemento != null;
        }

        /// <summary>
        /// Descarga un mensaje, asociado al uid que le pasamos.
        /// </summary>
        /// <param name="uid">mensaje a descargar</param>
        /// <returns></returns>
        public async Task<mail> descargarMensaje(string instancia, string uid, filtroSpam filtro, Modelo.MicrosoftGraph.Context.MNGraphContext graphContext)
        {
            // Reconnecting runs Desconectar(), so deletions marked so far are applied and their
            // rows unlinked before the new session starts.
            if (numeroMensajes++ == maximoMensajes)
            {
                await Desconectar();
                crearCliente();
            }

            // Fetches the full message by UID from the current session's listing.
            byte[] bytes = cliente.Messages[uid].MessageToByte(); //Obtiene los Bytes.

            List<adjuntoCorreo> rutas = new List<adjuntoCorreo>();
            Modelo.Entidades.mail mensaje = await obtenerMensaje(instancia, bytes, rutas, uid, cuenta, filtro, ExisteUidEnServidorPop);

            // Null means obtenerMensaje relinked an existing row. Nothing is created and the
            // server copy is not marked for deletion.
            if (mensaje != null)
            {
                // Entrar si el mensaje debe caducar en el servidor:
                if (cuenta.MailCopia == 1 && cuenta.MailCopiaQuitar == 1 && cuenta.MailCopiaDias != null)
                {
                    // The expiry is counted from the download time. For example, MailCopiaDias 7
                    // gives seven days from now.
                    mensaje.caducidad = DateTime.Now.AddDays((double)cuenta.MailCopiaDias);
                }
                mensaje.iCodOpe = cuenta.iCodOpe;
                mensaje.iLinea = cuenta.iLinea;

                await servicioCorreo.crearMensaje(instancia, mensaje, rutas, graphContext);

                // Entrar si hay que borrar el mensaje después de la extracción:
                if (cuenta.MailCopia == 0)
                {
                    // Deletion is marked only after crearMensaje has succeeded, so a failed save
                    // leaves the message on the server. The UID is queued so its stored row is
                    // unlinked after disconnect.
                    cliente.Messages[uid].MarkForDeletion();
                    uidsADesvincular.Add(uid);
                }
            }

            return mensaje;
        }
    }
}
