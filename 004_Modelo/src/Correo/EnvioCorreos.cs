/*
 * Builds outgoing e-mail from a mail entity and sends it by one of three routes: System.Net.Mail
 * through an SmtpClientEx set up from the account, the System.Web.Mail/CDO sender when the OldSmtp
 * app setting is "1", or the EASendMail library, which can also write the message to a file
 * instead of sending it. An instance is built from an account, and crear configures the client and
 * keeps the account; the static core enviarCorreo takes client and account as arguments, so
 * guardarMensaje can reuse it without an instance. Address strings go through extraerDirecciones
 * and parsearDireccion, and every route skips attachments already marked as sent. Static helpers
 * store internal messages through ServicioCorreo and link them to an actuación, map extensions to
 * MIME types and check for a signing certificate.
 */
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Entidades.Constantes;
using Modelo.Factorias;
using static Modelo.Factorias.Servicios;
using Modelo.MicrosoftGraph.Context;
using Modelo.MicrosoftGraph.Drive;
using Modelo.OneDrive;
using Modelo.Operaciones;
using Modelo.Seguridad;
using Modelo.Servicios.ServicioClient;
using Modelo.Servicios.ServicioComun;
using Modelo.Servicios.ServicioMLCD;
using Modelo.Servicios.ServicioOperador;
using Modelo.Servicios.ServicioPermisoUsuario;
using Modelo.Servicios.ServicioPlantillas;
using Modelo.Servicios.ServicioProcedimiento;
using Modelo.Servicios.ServicioTecnico;
using Modelo.Servicios.ServicioTerceros;
using Modelo.Servicios.ServicioTipoActuacion;
using Modelo.Servicios.ServicioUsuario;
using Modelo.Utiles;
using MySql.Data.MySqlClient;
using NCalc;
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace Modelo.Correo {
    public class EnvioCorreos {
        /// <summary>
        /// Null until crear runs; the instance overloads of enviarCorreo send through this client,
        /// so a constructor must have run first.
        /// </summary>
        private SmtpClientEx cliente = null;
        /// <summary>
        /// Replaced on every crear call; the instance send overloads read sender fallback,
        /// Message-Id host and legacy settings from it.
        /// </summary>
        public Entidades.cuencorreo cuenta = null;

        //El cliente a sobreescribir
        public EnvioCorreos(Entidades.cuenemailer cuenta) {
            // Copies the cuenemailer fields into a cuencorreo so both account types go through the
            // same crear; the password comes from the lower-case claveSMTP property.
            Entidades.cuencorreo c = new Entidades.cuencorreo();

            c.SmtpMail = cuenta.SmtpMail;
            c.PuertoSmtpMail = cuenta.PuertoSmtpMail;
            c.SmtpSSL = cuenta.SmtpSSL;
            c.CuentaMail = cuenta.CuentaMail;
            c.NombreMail = cuenta.NombreMail;
            c.SmtpConClave = cuenta.SmtpConClave;
            c.UsuarioSmtp = cuenta.UsuarioSmtp;
            c.ClaveSmtp = cuenta.claveSMTP;
            c.smtpLegacy = cuenta.smtpLegacy;

            crear(c);
        }

        /// <summary>
        /// Takes the account object itself; crear keeps the reference rather than a copy of its
        /// fields.
        /// </summary>
        public EnvioCorreos(Entidades.cuencorreo cuenta) {
            crear(cuenta);
        }

        private static string EASendMail7_5_0_3 {
            get { return "<EASENDMAIL_LICENSE_CODE>"; }
        }
        /// <summary>
        /// Calling it again replaces both the client and the account. The port falls back to 25
        /// when PuertoSmtpMail is null, SSL is on only for SmtpSSL == 1, and credentials are
        /// attached only when SmtpConClave == 1. The stored ClaveSmtp is passed through
        /// Conversores.Claves.encriptar before being used as the password.
        /// </summary>
        public void crear(Entidades.cuencorreo cuenta) {
            cliente = new SmtpClientEx();
            this.cuenta = cuenta;

            cliente.Host = cuenta.SmtpMail;
            cliente.Port = cuenta.PuertoSmtpMail ?? 25;
            cliente.EnableSsl = cuenta.SmtpSSL == 1; // 1 = SSL, 0 = no SSL
            //si usa autenticacion
            if (cuenta.SmtpConClave == 1) {
                cliente.Credentials = new System.Net.NetworkCredential(cuenta.UsuarioSmtp, Conversores.Claves.encriptar(cuenta.ClaveSmtp));
            }
        }


        /// <summary>
        /// Passes a null client and a new empty account with a non-empty rutaDestino. Trace: the
        /// API branch needs an empty route, and so does the OldSmtp branch, so this always ends in
        /// the EASendMail branch at mensaje.SaveAs and never opens a connection.
        /// </summary>
        public static async Task guardarMensaje(Entidades.mail correo, List<Modelo.Servicios.ServicioComun.adjuntoCorreo> adjuntos, string rutaDestino, MNGraphContext graphContext)
            => await enviarCorreo(null, new Entidades.cuencorreo(), correo, adjuntos, rutaDestino, graphContext);

        /// <summary>
        /// Instance overload with a Graph context; the null route means the message is sent, not
        /// saved. The context is only read when OneDrive configuration is active and an attachment
        /// has to be fetched.
        /// </summary>
        public async Task<MailAddress> enviarCorreo(Entidades.mail correo, List<Modelo.Servicios.ServicioComun.adjuntoCorreo> adjuntos, MNGraphContext graphContext)
            => await enviarCorreo(cliente, cuenta, correo, adjuntos, null, graphContext);
        /// <summary>
        /// Same as above with a null Graph context.
        /// </summary>
        public async Task<MailAddress> enviarCorreo(Entidades.mail correo, List<Modelo.Servicios.ServicioComun.adjuntoCorreo> adjuntos)
            => await enviarCorreo(cliente, cuenta, correo, adjuntos, null, null);

        /// <summary>
        /// Chooses the route: System.Net.Mail when the account is not smtpLegacy and no save path
        /// is given; otherwise the legacy block, which picks CDO or EASendMail. Every route returns
        /// the From address used: the parsed remitente when it has an address, otherwise the
        /// account's CuentaMail and NombreMail.
        /// </summary>
        private static async Task<MailAddress> enviarCorreo(SmtpClientEx cliente, Entidades.cuencorreo cuenta, Entidades.mail correo, List<Modelo.Servicios.ServicioComun.adjuntoCorreo> adjuntos, string rutaGuardado, MNGraphContext graphContext)
        {
            string texto = correo.texto;

            if (!cuenta.smtpLegacy && string.IsNullOrEmpty(rutaGuardado))
            {
                #region API

                #region Objeto MailMessage para API
                System.Net.Mail.MailMessage mensaje = new System.Net.Mail.MailMessage();

                // The sender string may be "Nombre <u@d>" or a bare address; a blank remitente
                // falls back to the account address below.
                email remitente = parsearDireccion(correo.remitente);

                //Crearemos y setearemos el Message-Id antes de instaciar el MailMessage, si no se añade una cabecera con Message-Id, añadira una propia.
                string mensajeid = GenerarMessageIdCorreo(cuenta.CuentaMail);
                // GenerarMessageIdCorreo returns "" when the account address does not parse. In
                // that case no header is added and correo.mensajeid keeps its earlier value.
                if (!string.IsNullOrEmpty(mensajeid))
                {
                    mensaje.Headers.Add("Message-Id", mensajeid);
                    correo.mensajeid = mensajeid;
                }

                // A remitente that parses to an empty or whitespace address is treated as absent.
                if (remitente.direccion != null && !string.IsNullOrEmpty(remitente.direccion.Trim()))
                {
                    mensaje.From = new MailAddress(remitente.direccion, remitente.nombre, System.Text.Encoding.UTF8);
                }
                else
                {
                    mensaje.From = new MailAddress(cuenta.CuentaMail, cuenta.NombreMail, System.Text.Encoding.UTF8);
                }
                // An empty or null destinatario, cc or cco yields an empty list, so that field
                // simply gets no recipients.
                List<email> lista = extraerDirecciones(correo.destinatario);
                foreach (email e in lista)
                {
                    mensaje.To.Add(new MailAddress(e.direccion, e.nombre, System.Text.Encoding.UTF8));
                }
                lista = extraerDirecciones(correo.cc);
                foreach (email e in lista)
                {
                    mensaje.CC.Add(new MailAddress(e.direccion, e.nombre, System.Text.Encoding.UTF8));
                }
                lista = extraerDirecciones(correo.cco);
                foreach (email e in lista)
                {
                    mensaje.Bcc.Add(new MailAddress(e.direccion, e.nombre, System.Text.Encoding.UTF8));
                }

                if (adjuntos != null)
                {
                    foreach (adjuntoCorreo adj in adjuntos)
                    {
                        // Attachments already delivered by another channel are skipped. The same
                        // check appears on the CDO and EASendMail routes.
                        if (adj.estado == "Enviado con Mail Accept")
                            continue;

                        // Hidden attachments are inline parts that the HTML references by cid.
                        // Without in-memory content, the file at adj.nombre is read from disk;
                        // otherwise a stream over the bytes is named with the file name only.
                        if (adj.oculto)
                        {
                            string nombre = Path.GetFileName(adj.nombre);
                            Attachment inline;
                            if (adj.contenido == null)
                                inline = new Attachment(adj.nombre);
                            else
                                inline = new Attachment(new MemoryStream(adj.contenido), nombre);

                            inline.NameEncoding = System.Text.Encoding.UTF8;
                            inline.ContentId = adj.ContentID;

                            // An unknown extension gives "", and the attachment keeps the content
                            // type it was given when it was built.
                            string tipo = ObtenerTipoPorExtension(adj.nombre);
                            if (!string.IsNullOrEmpty(tipo))
                                inline.ContentType = new System.Net.Mime.ContentType(tipo);
                            inline.Name = nombre;

                            mensaje.Attachments.Add(inline);
                        }
                        else
                        {
                            // Regular attachments use adj.ContentID, not the file name, as the
                            // name for in-memory content and as the visible Name set further down.
                            Attachment att;
                            if (adj.contenido == null)
                                att = new Attachment(adj.nombre);
                            else
                                att = new Attachment(new MemoryStream(adj.contenido), adj.ContentID);

                            att.NameEncoding = System.Text.Encoding.UTF8;
                            try
                            {
                                // The "€" and "“" characters are removed before the value is used
                                // as Content-ID. If it is still rejected with a FormatException,
                                // the attachment goes without a Content-ID instead of failing the
                                // send.
                                if (adj.ContentID != null)
                                    att.ContentId = adj.ContentID.Replace("€", "").Replace("“", "");
                            }
                            catch (FormatException)
                            {
                            }

                            string tipo = ObtenerTipoPorExtension(adj.nombre);
                            if (!string.IsNullOrEmpty(tipo))
                                att.ContentType = new System.Net.Mime.ContentType(tipo);

                            att.Name = adj.ContentID;

                            // Forces the attachment disposition, so these parts are not shown
                            // inline.
                            att.ContentDisposition.DispositionType = "attachment";

                            mensaje.Attachments.Add(att);
                        }
                    }

                }

                // "A" maps to high priority and "B" to low; any other value, including null, is
                // normal.
                switch (correo.prioridad)
                {
                    case "A":
                        mensaje.Priority = MailPriority.High;
                        break;
                    case "B":
                        mensaje.Priority = MailPriority.Low;
                        break;
                    default:
                        mensaje.Priority = MailPriority.Normal;
                        break;
                }
                mensaje.Subject = correo.asunto;
                // For HTML the plain view, built by stripping tags, is added before the HTML view.
                // The Mono block below depends on that order, because it takes view 0 as the plain
                // text.
                if (correo.html == 1)
                {
                    AlternateView temp = AlternateView.CreateAlternateViewFromString(Conversores.RtfToText.StripHTML(texto), System.Text.Encoding.UTF8, "text/plain");
                    mensaje.AlternateViews.Add(temp);

                    temp = AlternateView.CreateAlternateViewFromString(texto, System.Text.Encoding.UTF8, "text/html");
                    mensaje.AlternateViews.Add(temp);
                }
                else
                {
                    AlternateView temp = AlternateView.CreateAlternateViewFromString(texto, System.Text.Encoding.UTF8, "text/plain");
                    mensaje.AlternateViews.Add(temp);
                }
                // Mono's SmtpClient, with attachments, writes the alternate views with no multipart/alternative part of their own unless the mail has a Body: there the plain view goes as the Body
                if (mensaje.Attachments.Count > 0 && Type.GetType("Mono.Runtime") != null)
                {
                    // UTF-8 without a byte order mark, so the body text does not begin with BOM
                    // bytes.
                    mensaje.BodyEncoding = new UTF8Encoding(false);
                    // Moves the first view into Body and removes it. For HTML mail the HTML view
                    // stays as the only alternate; for plain mail no alternate views remain.
                    mensaje.Body = new StreamReader(mensaje.AlternateViews[0].ContentStream).ReadToEnd();
                    mensaje.AlternateViews.RemoveAt(0);
                }
                // Adds a read-receipt request to correo.confirmar and a threading reference to the
                // replied message, each only when its value is set.
                if (!string.IsNullOrEmpty(correo.confirmar)) mensaje.Headers.Add("Disposition-Notification-To", correo.confirmar);
                if (!String.IsNullOrEmpty(correo.IdinReplyTo)) mensaje.Headers.Add("In-Reply-To", correo.IdinReplyTo);

                // bconfirm == 1 asks the server for a delivery status notice on success.
                if (correo.bconfirm == 1) mensaje.DeliveryNotificationOptions = DeliveryNotificationOptions.OnSuccess;

                // 720000 ms is twelve minutes for the whole SMTP exchange.
                cliente.Timeout = 720000;

                //para tratar temas de ssl con protocolos antiguos
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                // Synchronous send: SMTP errors go straight to the caller, and the Message-Id set
                // above has already been stored in correo.
                cliente.Send(mensaje);
                return mensaje.From;

                #endregion

                #endregion
            }
            else
            {
                #region Metodos Legacy
                // The System.Web.Mail sender is used only when the OldSmtp setting is exactly "1"
                // and the message is being sent, not saved; every other legacy case goes to
                // EASendMail.
                if (ConfigurationManager.AppSettings["OldSmtp"] == "1" && string.IsNullOrEmpty(rutaGuardado))
                {
                    System.Web.Mail.MailMessage mensajeAntiguo = new System.Web.Mail.MailMessage();
                    switch (correo.prioridad)
                    {
                        case "A":
                            mensajeAntiguo.Priority = System.Web.Mail.MailPriority.High;
                            break;
                        case "B":
                            mensajeAntiguo.Priority = System.Web.Mail.MailPriority.Low;
                            break;
                        default:
                            mensajeAntiguo.Priority = System.Web.Mail.MailPriority.Normal;
                            break;
                    }

                    // The address strings are passed unparsed, as stored in the mail entity.
                    mensajeAntiguo.From = correo.remitente;
                    mensajeAntiguo.To = correo.destinatario;
                    mensajeAntiguo.Cc = correo.cc;
                    mensajeAntiguo.Bcc = correo.cco;
                    mensajeAntiguo.Subject = correo.asunto;
                    mensajeAntiguo.Body = correo.texto;
                    mensajeAntiguo.BodyFormat = correo.html == 1 ? System.Web.Mail.MailFormat.Html : System.Web.Mail.MailFormat.Text;
                    if (!String.IsNullOrEmpty(correo.confirmar)) mensajeAntiguo.Headers.Add("Disposition-Notification-To", correo.confirmar);
                    if (!String.IsNullOrEmpty(correo.IdinReplyTo)) mensajeAntiguo.Headers.Add("In-Reply-To", correo.IdinReplyTo);

                    string smtpServer = cuenta.SmtpMail;
                    string userName = cuenta.UsuarioSmtp;     //usuario con permiso de envio                
                    string password = Conversores.Claves.encriptar(cuenta.ClaveSmtp); //contraseña e-mail

                    // Standard CDO values: 1 selects basic authentication and 2 sends through a
                    // network SMTP port.
                    int cdoBasic = 1;
                    int cdoSendUsingPort = 2;

                    // The CDO fields, including port and SSL, are set only when a user name
                    // exists; otherwise only the static SmtpServer below is configured.
                    if (!string.IsNullOrEmpty(userName))
                    {
                        mensajeAntiguo.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpserver", smtpServer);
                        mensajeAntiguo.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpserverport", cuenta.PuertoSmtpMail);
                        mensajeAntiguo.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendusing", cdoSendUsingPort);
                        mensajeAntiguo.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpauthenticate", cdoBasic);
                        mensajeAntiguo.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendusername", userName);
                        mensajeAntiguo.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendpassword", password);
                        mensajeAntiguo.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpusessl", cuenta.SmtpSSL == 1 ? true : false);
                    }
                    if (adjuntos != null)
                    {
                        foreach (adjuntoCorreo adj in adjuntos)
                        {
                            if (adj.estado == "Enviado con Mail Accept") continue;

                            if (adj.oculto)
                            {
                                System.Web.Mail.MailAttachment inline = new System.Web.Mail.MailAttachment(adj.nombre);
                                // This sender has no Content-IDs, so HTML references of the exact
                                // form ="cid:ID" are rewritten to the file name. Example:
                                // src="cid:img1" with nombre C:\t\logo.png becomes src="logo.png".
                                // Attachments here are always read from the path; adj.contenido is
                                // not used.
                                mensajeAntiguo.Body = mensajeAntiguo.Body.Replace("=\"cid:" + adj.ContentID + "\"", "=\"" + Path.GetFileName(adj.nombre) + "\"");
                                mensajeAntiguo.Attachments.Add(inline);
                            }
                            else
                            {
                                System.Web.Mail.MailAttachment att = new System.Web.Mail.MailAttachment(adj.nombre);
                                mensajeAntiguo.Attachments.Add(att);
                            }
                        }
                    }

                    // SmtpMail.SmtpServer is static, so it is shared by every sender in the
                    // process.
                    System.Web.Mail.SmtpMail.SmtpServer = smtpServer;
                    System.Web.Mail.SmtpMail.Send(mensajeAntiguo);
                }
                else
                {
                    // The EASendMail message is built with the class's license property; the same
                    // construction is used in existeCertificadoEquipo.
                    EASendMail.SmtpMail mensaje = new EASendMail.SmtpMail(EASendMail7_5_0_3);

                    email remitente = parsearDireccion(correo.remitente);
                    if (remitente.direccion != null && !string.IsNullOrEmpty(remitente.direccion.Trim()))
                    {
                        // EASendMail.MailAddress takes the display name first and the address
                        // second, the reverse of System.Net.Mail.MailAddress.
                        mensaje.From = new EASendMail.MailAddress(remitente.nombre, remitente.direccion);
                    }
                    else
                    {
                        mensaje.From = new EASendMail.MailAddress(cuenta.NombreMail, cuenta.CuentaMail);
                    }
                    List<email> lista = extraerDirecciones(correo.destinatario);
                    foreach (email e in lista)
                    {
                        mensaje.To.Add(new EASendMail.MailAddress(e.nombre, e.direccion));
                    }
                    lista = extraerDirecciones(correo.cc);
                    foreach (email e in lista)
                    {
                        mensaje.Cc.Add(new EASendMail.MailAddress(e.nombre, e.direccion));
                    }
                    lista = extraerDirecciones(correo.cco);
                    foreach (email e in lista)
                    {
                        mensaje.Bcc.Add(new EASendMail.MailAddress(e.nombre, e.direccion));
                    }
                    // A non-empty sujetofirma marks the mail as signed. This changes how inline
                    // Content-IDs are written and adds the certificate lookup before sending.
                    bool esCorreoFirmado = !string.IsNullOrEmpty(correo.sujetofirma);

                    //Adjuntos
                    if (adjuntos != null)
                    {
                        foreach (adjuntoCorreo adj in adjuntos)
                        {
                            if (adj.estado == "Enviado con Mail Accept") continue;
                            EASendMail.MimePart mimePart = new EASendMail.MimePart();

                            string nombre = Path.GetFileName(adj.nombre);

                            // .mnmsg files become embedded messages. Their raw bytes are read
                            // through Microsoft Graph when ApiOneDrive is set, or from disk
                            // otherwise. A missing local file throws with the file name only.
                            if (adj.nombre.EndsWith(".mnmsg", StringComparison.CurrentCultureIgnoreCase))
                            {
                                byte[] fileContent = null;
                                if (Configuracion.ObtenerConfiguracion.ApiOneDrive )
                                {
                                    try
                                    {
                                        // Any Graph failure is passed to
                                        // GestionarExcepcionOneDrive. If that returns, fileContent
                                        // stays null for the part below.
                                        fileContent = await MicrosoftGraph.Drive.OneDrive.ObtenerFichero(graphContext, adj.nombre, true);
                                    }
                                    catch(Exception e)
                                    {
                                        MicrosoftGraph.Drive.OneDrive.GestionarExcepcionOneDrive(e);
                                    }
                                }
                                else
                                {
                                    if (!File.Exists(adj.nombre))
                                    {
                                        throw new Exception(String.Format("No existe el adjunto: '{0}'", Path.GetFileName(adj.nombre)));
                                    }
                                    fileContent = File.ReadAllBytes(adj.nombre);
                                }

                                // Replaces the part's default headers so it is declared as an
                                // attached message/rfc822 carrying the unencoded file bytes.
                                mimePart.TransferEncoding = default(EASendMail.TransferEncodingType);
                                mimePart.UnencodeContent = fileContent;
                                mimePart.Headers.RemoveKey("Content-Type");
                                mimePart.Headers.RemoveKey("Content-Disposition");
                                mimePart.Headers.Add(new EASendMail.HeaderItem("Content-Type", "message/rfc822"));
                                mimePart.Headers.Add("Content-Disposition", "attachment");
                                mensaje.MimeParts.Add(mimePart);
                                fileContent = null;
                            }
                            else
                            {
                                EASendMail.Attachment inline = new EASendMail.Attachment();

                                // Without in-memory content the file is loaded by name. With
                                // ApiOneDrive the name is first mapped to a OneDrive path;
                                // otherwise it must exist on disk or the send throws. In-memory
                                // content is attached under the bare file name.
                                if (adj.contenido == null)
                                {
                                    if (Configuracion.ObtenerConfiguracion.ApiOneDrive && !string.IsNullOrWhiteSpace(adj.nombre))
                                    {
                                        try
                                        {
                                            // graphContext.config is cast to ConfiguracionOneDrive
                                            // to turn the stored name into a drive path, and the
                                            // download is waited on synchronously.
                                            var rutaOneDrive = ((ConfiguracionOneDrive)graphContext.config).GetRutaFichero(adj.nombre);
                                            var tarea = MicrosoftGraph.Drive.OneDrive.ObtenerFichero(graphContext, rutaOneDrive, true);
                                            tarea.Wait();
                                            var contenido = tarea.Result;
                                            inline = mensaje.AddAttachment(adj.nombre, contenido);
                                        }
                                        catch(Exception e)
                                        {
                                            MicrosoftGraph.Drive.OneDrive.GestionarExcepcionOneDrive(e);
                                        }
                                    }
                                    else if (File.Exists(adj.nombre))
                                        inline = mensaje.AddAttachment(adj.nombre);
                                    else
                                    {
                                        throw new Exception(String.Format("No existe el adjunto: '{0}'", Path.GetFileName(adj.nombre)));
                                    }
                                }
                                else
                                    inline = mensaje.AddAttachment(nombre, adj.contenido);

                                // Only hidden attachments that have a ContentID get one. For
                                // signed mail a raw bracketed Content-ID header is written, and
                                // Content-Disposition is dropped so the part stays inline.
                                if (adj.oculto && !string.IsNullOrEmpty(adj.ContentID))
                                {
                                    // 20220126 - Ticket 688186 - Si es firmado no funciona el método de asignar cid, lo metemos manualmente
                                    if (!esCorreoFirmado)
                                        inline.ContentID = adj.ContentID;
                                    else
                                    {
                                        inline.Headers.Add("Content-ID", $"<{adj.ContentID}>");
                                        inline.Headers.RemoveKey("Content-Disposition");
                                    }
                                }
                            }
                        }
                    }


                    switch (correo.prioridad)
                    {
                        case "A":
                            mensaje.Priority = EASendMail.MailPriority.High;
                            break;
                        case "B":
                            mensaje.Priority = EASendMail.MailPriority.Low;
                            break;
                        default:
                            mensaje.Priority = EASendMail.MailPriority.Normal;
                            break;
                    }
                    mensaje.Subject = correo.asunto;
                    // HTML mail carries both the HTML body and a plain copy made by stripping
                    // tags; plain mail carries only TextBody.
                    if (correo.html == 1)
                    {
                        mensaje.HtmlBody = texto;
                        mensaje.TextBody = Conversores.RtfToText.StripHTML(texto);
                    }
                    else mensaje.TextBody = texto;

                    if (!string.IsNullOrEmpty(correo.confirmar)) mensaje.Headers.Add("Disposition-Notification-To", correo.confirmar);
                    // On this route bconfirm asks for notices on failure only, and servers that
                    // reject the DSN request do not stop the send. The System.Net.Mail route asks
                    // for OnSuccess instead.
                    if (correo.bconfirm == 1)
                    {
                        mensaje.IgnoreDeliveryNotificationError = true;
                        mensaje.DeliveryNotification = EASendMail.DeliveryNotificationOptions.OnFailure;
                    }
                    if (!String.IsNullOrEmpty(correo.IdinReplyTo))
                    {
                        mensaje.Headers.Add("In-Reply-To", correo.IdinReplyTo);
                    }


                    // An empty rutaGuardado means send over SMTP; otherwise the message is only
                    // written to that path.
                    if (string.IsNullOrEmpty(rutaGuardado))
                    {
                        EASendMail.SmtpServer oServer = new EASendMail.SmtpServer(cuenta.SmtpMail);
                        // The port defaults to 25. User, password and connection type are set only
                        // when SmtpConClave == 1, so SmtpSSL has no effect on an unauthenticated
                        // account.
                        oServer.Port = cuenta.PuertoSmtpMail ?? 25;
                        if (cuenta.SmtpConClave == 1)
                        {
                            oServer.User = cuenta.UsuarioSmtp;
                            oServer.Password = Conversores.Claves.encriptar(cuenta.ClaveSmtp);
                            if (cuenta.SmtpSSL == 1) oServer.ConnectType = EASendMail.SmtpConnectType.ConnectSSLAuto;
                            else oServer.ConnectType = EASendMail.SmtpConnectType.ConnectNormal;
                        }
                        EASendMail.SmtpClient oSmtp = new EASendMail.SmtpClient();

                        // Rejected recipients do not abort the session. The handler collects each
                        // server error text, creating the list on the first error, for the check
                        // after SendMail.
                        oSmtp.RcptToErrorContinue = true;
                        List<string> erroresRcpt = null;
                        oSmtp.OnRcptToError += delegate (object sender, string error, string rcpt, ref bool sendnext, ref bool cancel) {
                            if (erroresRcpt == null) erroresRcpt = new List<string>();
                            erroresRcpt.Add(error);
                        };

                        if (esCorreoFirmado)
                        {
                            // When sujetofirma looks like an address, it must match the sender
                            // address taken from remitente, ignoring case; otherwise the send
                            // fails before any connection is made.
                            if (correo.sujetofirma.Contains("@") && !Conversores.Cadenas.extraerEmail(correo.remitente).Equals(correo.sujetofirma, StringComparison.OrdinalIgnoreCase))
                                throw new Exception("El certificado seleccionado (" + correo.sujetofirma + ") no se puede usar con la dirección " +
                                    correo.remitente + ". Seleccione un certificado válido.");
                            try
                            {
                                // Searches the current user's personal certificate store by
                                // subject. Any failure is rethrown with the sender address and the
                                // original message.
                                mensaje.From.Certificate.FindSubject(correo.sujetofirma,
                                    EASendMail.Certificate.CertificateStoreLocation.CERT_SYSTEM_STORE_CURRENT_USER, "My");
                            }
                            catch (Exception exp)
                            {
                                throw new Exception("Certificado digital no encontrado para <" + mensaje.From.Address + ">:" + exp.Message);
                            }
                        }
                        // Stores the Message-ID that EASendMail generated, so it is recorded
                        // before the send is attempted.
                        correo.mensajeid = mensaje.MessageID;

                        oSmtp.SendMail(oServer, mensaje); //Porque el method Send solo admite un parámetro y necesitamos dos

                        // After a send that reached the server, failed recipients become one
                        // SmtpFailedRecipientsException. Error texts are paired by index; for
                        // example, 2 failed recipients with 1 collected error give the second one
                        // "RCPT error". The mail has already gone to the accepted recipients.
                        if (oSmtp.RecipientsFailed.Count > 0)
                        {
                            System.Net.Mail.SmtpFailedRecipientException[] recipients = new System.Net.Mail.SmtpFailedRecipientException[oSmtp.RecipientsFailed.Count];
                            for (int i = 0; i < oSmtp.RecipientsFailed.Count; i++)
                            {
                                var address = oSmtp.RecipientsFailed[i];
                                recipients[i] = new System.Net.Mail.SmtpFailedRecipientException(
                                    erroresRcpt != null && erroresRcpt.Count > i ? erroresRcpt[i] : "RCPT error", address.ToString(), null);
                            }
                            throw new System.Net.Mail.SmtpFailedRecipientsException("RCPT error", recipients);
                        }

                    }
                    else
                    {
                        // A saved message is dated with fecha, then fechadescarga, then the
                        // current time.
                        mensaje.Date = correo.fecha ?? correo.fechadescarga ?? DateTime.Now;
                        mensaje.SaveAs(rutaGuardado, true);
                    }
                }

                // Both legacy routes return the sender chosen by the same rule as the
                // System.Net.Mail route, parsed again from remitente.
                email remitenteTemp = parsearDireccion(correo.remitente);
                if (remitenteTemp.direccion != null && !string.IsNullOrEmpty(remitenteTemp.direccion.Trim()))
                    return new System.Net.Mail.MailAddress(remitenteTemp.direccion, remitenteTemp.nombre);
                else return new System.Net.Mail.MailAddress(cuenta.CuentaMail, cuenta.NombreMail);

                #endregion
            }
        }


        /// <summary>
        /// Splits "Nombre &lt;u@d&gt;" into nombre "Nombre" and direccion "u@d", removing line
        /// breaks from the name. Without a usable bracket pair the whole trimmed string becomes the
        /// address; "&lt;&gt;" counts as unusable because posFin must be past posIni + 1. Null or
        /// blank input returns a new email with neither field set here.
        /// </summary>
        private static email parsearDireccion(string cadena)
        {
            if (cadena != null && !string.IsNullOrEmpty(cadena.Trim()))
            {
                int posIni = cadena.IndexOf('<');
                int posFin = cadena.IndexOf('>');
                email t = new email();
                if (posIni > -1 && posFin > posIni + 1)
                {
                    if (posIni > 0) t.nombre = cadena.Substring(0, posIni).Replace("\n", "").Replace("\r", "").Trim();
                    else t.nombre = "";
                    t.direccion = cadena.Substring(posIni + 1, posFin - posIni - 1).Trim();
                }
                else
                {
                    t.nombre = "";
                    t.direccion = cadena.Trim(); // para que se guarde entera
                }
                return t;
            }
            else return new email();
        }
        /// <summary>
        /// Normalises separators with Cadenas.reemplazarPuntosYComa, splits on ';' and drops blank
        /// entries. Example: "A &lt;a@d&gt;; ;b@d" gives two entries, the second with an empty
        /// name. Null or empty input gives an empty list, never null.
        /// </summary>
        public static List<email> extraerDirecciones(string cadena)
        {
            List<email> aValores = new List<email>();
            if (!string.IsNullOrEmpty(cadena))
            {
                string[] aDir = Cadenas.reemplazarPuntosYComa(cadena).Split(';');
                foreach (string s in aDir)
                {
                    if (!string.IsNullOrEmpty(s.Trim())) aValores.Add(parsearDireccion(s.Trim()));
                }
            }
            return aValores;
        }

        private const bool IgnorarAdjuntosNoExistentes = false;

        #region Estáticos

        /// <summary>
        /// Envia el mensaje configurado por Correo y permite añadir mas de un adjunto al correo.
        /// </summary>
        public static async Task<int> EnviarCorreoInterno(string instancia, int numEmpresa, Entidades.mail correo, List<Modelo.Servicios.ServicioComun.adjuntoCorreo> adjuntos, string destinatario, config configuracion, int usuario, MNGraphContext graphContext, int codigo = -1, int iyear = -1, DateTime? fecha = null, int linea = -1)
        {
            // Does not send over SMTP. It resolves the destination operator, sets destinatario and
            // operador on the mail, saves and links it through CrearYAsociarMensajeInterno, and
            // returns correo.id as it stands after saving.
            int idNuevoMensaje = -1;

            ServicioOperador servope = new ServicioOperador();
            Entidades.Operador operadorDestinatario = servope.buscarOperador(instancia, destinatario);
            correo.destinatario = destinatario;
            correo.operador = operadorDestinatario.CodOpe;
            await CrearYAsociarMensajeInterno(instancia, numEmpresa, correo, adjuntos, configuracion, usuario, graphContext, codigo, iyear, fecha, linea);
            idNuevoMensaje = correo.id;


            if (codigo > 0 && !fecha.HasValue)
            {
                DataTable asociacion = ServicioCorreo.obtenerFichasMensajeAsociado(instancia, correo.id);
                if (asociacion.Rows.Count > 0)
                {
                    fecha = FactoriaConexionSqlServer.getNullableDateTime(asociacion.Rows[0]["fechaseg"]);
                    linea = FactoriaConexionSqlServer.getNullableInt(asociacion.Rows[0]["lineaseg"]) ?? -1;
                }
            }

            return idNuevoMensaje;

        }

        private static async Task CrearYAsociarMensajeInterno(string instancia, int numEmpresa, Entidades.mail correo, List<Modelo.Servicios.ServicioComun.adjuntoCorreo> adjuntos, config configuracion, int usuario, MNGraphContext graphContext, int codigo = -1, int iyear = -1, DateTime? fecha = null, int linea = -1)
        {

            int origen = iyear != -1 ? 1 : 5; //En el caso de que la actuación sea una expedición


            // An id of -1 marks a new message, which is created; any other id updates the stored
            // message and its attachments.
            if (correo.id == -1)
            {
                await ServicioCorreo.crearMensaje(instancia, correo, adjuntos);
            }
            else
            {
                await ServicioCorreo.actualizarMensaje(instancia, correo, adjuntos, null);
            }
            // With a positive codigo and a date, the message is linked directly to the actuación
            // at that date and line. With a positive codigo and no date, asociarMensaje links it
            // in enlazarActuacion mode. With codigo ≤ 0, no link is made.
            if(codigo > 0 && fecha != null)
                ServicioCorreo.asociarMensajeAActuacion(instancia, numEmpresa, correo.id, origen, codigo, iyear, fecha.Value, linea);

            else if(codigo > 0)
                await ServicioCorreo.asociarMensaje(instancia, numEmpresa, correo.id, origen, codigo, iyear, usuario, 1, null, configuracion, Servicios.ServicioCorreo.ServicioCorreo.modoAsociacion.enlazarActuacion, usuario, graphContext);
        }

        /// <summary>
        /// Matches the lower-cased extension without its dot; for example "Informe.PDF" gives
        /// "application/pdf". A name with no extension, or an extension not listed, returns "".
        /// </summary>
        public static string ObtenerTipoPorExtension(string nombre)
        {
            string tipo = "";
            switch (Path.GetExtension(nombre).ToLower().Replace(".", ""))
            {
                case "doc":
                case "dot":
                    tipo = "application/msword";
                    break;
                case "rtf":
                    tipo = "application/rtf";
                    break;
                case "xla":
                case "xlc":
                case "xlm":
                case "xls":
                case "xlt":
                case "xlw":
                    tipo = "application/vnd.ms-excel";
                    break;
                case "pot":
                case "pps":
                case "ppt":
                    tipo = "application/vnd.ms-powerpoint";
                    break;
                case "jpe":
                case "jpeg":
                case "jpg":
                    tipo = "image/jpeg";
                    break;
                case "pdf":
                    tipo = "application/pdf";
                    break;
                case "bmp":
                    tipo = "image/bmp";
                    break;
                case "gif":
                    tipo = "image/gif";
                    break;
                case "png":
                    tipo = "image/png";
                    break;
                case "txt":
                    tipo = "text/plain";
                    break;
            }
            return tipo;
        }

        #endregion

        /// <summary>
        /// Sends with no attachments through the instance client and discards the returned sender
        /// address.
        /// </summary>
        public async Task enviarCorreo(Entidades.mail correo)
        {

            await this.enviarCorreo(correo, null);

        }

        #region otros


        /// <summary>
        /// True only when the lookup in the current user's personal store, the same one used for
        /// signing, does not throw; any exception returns false.
        /// </summary>
        public static bool existeCertificadoEquipo(string sujeto)
        {
            try
            {

                EASendMail.SmtpMail oMail = new EASendMail.SmtpMail(EASendMail7_5_0_3);
                oMail.From.Certificate.FindSubject(sujeto,
                                    EASendMail.Certificate.CertificateStoreLocation.CERT_SYSTEM_STORE_CURRENT_USER, "My");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        //Suministrada la dirección de un remitente devuelve el Message-Id, o vacío si la dirección no es válida
        private static string GenerarMessageIdCorreo(string direccionCorreo)
        {
            // Builds "<guid@host>" with a new GUID and the host part of the parsed address; for
            // example, "u@d" gives "<…@d>". Any parse failure, including a null or empty address,
            // returns "".
            string messageId = "";
            try
            {
                MailAddress from = new MailAddress(direccionCorreo);
                messageId = String.Format("<{0}@{1}>", Guid.NewGuid(), from.Host);
            }
            catch
            {
                return "";
            }
            return messageId;
        }

        #endregion
    }
}
