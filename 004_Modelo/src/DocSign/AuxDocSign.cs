/*
 * Connects this application with the DocSign web service and the mail that goes with it. Static
 * methods upload a document with its recipients as a URL-encoded POST, and poll the service so
 * pending signatures are marked signed. They also send the queued "signed document" e-mails from
 * the DocSign account, and match incoming mail back to the original message through a guid placed
 * between marcaInicioDatos and marcaFinDatos. An instance carries instancia, guid and idPlantilla,
 * which the template and link methods read to build the signing link for e-mail or WhatsApp text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Modelo.Correo;
using Modelo.DocSign.Servicios;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Requests;
using Modelo.Servicios.ServicioCorreo;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Configuration;
using System.Net.Mail;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Data;
using Modelo.DocSign.Entidades;
using Modelo.DocSign.Logs;
using MySql.Data.MySqlClient;
using MySql.Data.MySqlClient.Memcached;
using System.Web;

namespace Modelo.DocSign
{
    /// <summary>
    /// Static members need no state; template and link methods read the instance fields, so guid
    /// and idPlantilla must be set before calling them.
    /// </summary>
    public class AuxDocSign
    {
        #region Constantes

        private const String RUTA_WEB_SERVICES = "API/APIDocSign.asmx";
        private const String ENDPOINT_SUBIR_DOC = "subirDocumento";
        private const String ENDPOINT_CONSULTA_ESTADO = "consultarEstadoDocumentos";

        public const String MACRO_ID_DOC = "WELLETO_ID_DOCUMENTO";

        /// <summary>
        /// ACT_TIPO and ACT_MAIL_PREF are public and meant for callers; nothing in this class reads
        /// them.
        /// </summary>
        public const String ACT_TIPO = "Mail Accept";
        public const String ACT_MAIL_PREF = "Mail Accept Enviado: ";

        /// <summary>
        /// These texts are the signature states written to storage; ESTADO_FIRMA_ONLINE_FIRMADO is
        /// what sincronizarDocumentos writes for documents the service reports as signed.
        /// </summary>
        public const String ESTADO_FIRMA_ONLINE_PENDIENTE = "Enviado con Mail Accept";
        public const String ESTADO_FIRMA_ONLINE_FIRMADO = "Aceptado con Mail Accept";
        public const String ESTADO_FIRMA_WACOM = "Firmado con Wacom";
        public const String ESTADO_FIRMA_DIGITAL = "Firmado con Certificado Digital";

        public const String PLANTILLA_MACRO_FIRMA = "TextoEnlaceDocumento";
        public const String PLANTILLA_MACRO_TABLA = "AuxDocSign";

        private const int TIMEOUT = 50;
        private const string NOMBRE_PLANTILLA_DEFECTO = "Aceptación Web";
        /// <summary>
        /// Both the e-mail and WhatsApp placeholders hold the same text, so one text body serves
        /// both replacement methods.
        /// </summary>
        public const string TEXTO_ENLACE_FIRMA_SIN_GUID = "[Aceptar Documento]";
        public const string TEXTO_ENLACE_FIRMA_WHATSAPP = "[Aceptar Documento]";
        #endregion

        /// <summary> Forma de firma del documento enviado (columna tipoFirmaMN) </summary>
        public enum TipoFirmaMN
        {
            /// <summary>
            /// Description attributes give the display text for each value stored in the
            /// tipoFirmaMN column.
            /// </summary>
            [Description("Firma con huella")]
            FirmarHuella,
            [Description("Email")]
            Email,
            [Description("WhatsApp")]
            WhatsApp,
            [Description("WhatsApp y Email")]
            WhatsAppYEmail
        }

        #region atributos

        /// <summary>
        /// Guid of the document on the DocSign service; it becomes the documento query value in
        /// every generated link.
        /// </summary>
        public String guid;
        /// <summary>
        /// When set, ObtenerTextoPlantillaDocSign uses this mail template instead of the default
        /// named template.
        /// </summary>
        public int? idPlantilla;
        public String instancia;

        /// <summary>
        /// Wraps MACRO_ID_DOC in square brackets; together with marcaFinDatos it delimits the guid
        /// embedded in outgoing mail bodies.
        /// </summary>
        public static String marcaInicioDatos
        {
            get
            {
                return String.Format("[{0}]", MACRO_ID_DOC);
            }
        }

        public static String marcaFinDatos
        {
            get
            {
                return String.Format("[/{0}]", MACRO_ID_DOC);
            }
        }

        /// <summary>
        /// Recomputed on every read, so each access queries the mail templates again.
        /// </summary>
        public String TextoEnlaceDocumento
        {
            get => this.ObtenerTextoPlantillaDocSign();
        }

        /// <summary>
        /// Both services are resolved once, when the type is first used, and are shared by all
        /// calls.
        /// </summary>
        private static Modelo.Servicios.ServicioCorreo.ServicioCorreo servicioCorreo = Factorias.Servicios.ServicioCorreo;
        private static ServicioDocSign servDocSign = Servicios.Servicios.ServicioDocSign;
        #endregion
        #region Propiedades

        /// <summary>
        /// A non-empty URL_DOC_SIGN app setting overrides the built-in host; all upload, status and
        /// link URLs start from this value.
        /// </summary>
        public static String URL_RAIZ_HOST
        {
            get
            {
                if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["URL_DOC_SIGN"])) return ConfigurationManager.AppSettings["URL_DOC_SIGN"];
                else return "http://docsign.example";
            }
        }

        /// <summary>
        /// Returns a new cuencorreo with fixed values on every read, so changes made to the
        /// returned object are lost; SendEmail uses it to send, and obtenerCorreoDocSignOriginal
        /// uses its CuentaMail to recognise DocSign senders.
        /// </summary>
        public static cuencorreo _CuentaCorreoDocSign
        {
            get
            {
                cuencorreo cuenta = new cuencorreo();
                cuenta.NombreMail = "Doc Sign";
                cuenta.CuentaMail = "mailaccept@mail.example";
                cuenta.UsuarioMail = "mailaccept@mail.example";
                cuenta.ClaveMail = "<password>";
                cuenta.Pop3Mail = "mail.example";
                cuenta.PuertoPopMail = 143;
                cuenta.SmtpMail = "mail.example";
                cuenta.PuertoSmtpMail = 587;
                cuenta.SmtpConClave = 1;
                cuenta.UsuarioSmtp = "mailaccept@mail.example";
                cuenta.ClaveSmtp = "<password>";
                cuenta.ServerType = "I";
                cuenta.SmtpSSL = 0;
                cuenta.IMAPSSL = 0;

                return cuenta;
            }
        }

        #endregion

        #region Metodos
        /// <summary>
        /// Description attributes reuse the state texts, so pendiente and firmadoWeb map to the
        /// strings stored for online signatures.
        /// </summary>
        public enum EstadoFirma {
            vacio,
            [Description(ESTADO_FIRMA_ONLINE_PENDIENTE)] pendiente,
            [Description(ESTADO_FIRMA_ONLINE_FIRMADO)] firmadoWeb
        }

        public AuxDocSign(string instancia)
        {
            this.instancia = instancia;
        }
        
        /// <summary>
        /// Main upload overload; the other three pass null for the references they lack. It returns
        /// the service response unchanged, or an error text when the installation has no client id,
        /// so callers must inspect the string.
        /// </summary>
        public static String subirDocumento(String instancia, int numempresa, String remitente, 
            String guid, List<String> destinatarios, String rutaFichero,
            int? icodcli,  int?inumexp, int? iyear)
        {
            int? idClienteMN = obtenerIDClienteMN(instancia);
            if (!idClienteMN.HasValue)
                return "Error: No tiene ID Cliente MN";

            // config.caducidad is taken as hours: a value of 72 sets fechaCaducidad three days
            // after fechaAlta.
            DocSign.Entidades.configDocSign config = DocSign.Entidades.configDocSign.obtenerConfiguracionDocSign(instancia);
            int opciones = config.SerializarOpciones();

            Dictionary<String, Object> documentoAEnviar = new Dictionary<String, Object>();
            documentoAEnviar.Add("idClienteMN", idClienteMN.Value);
            documentoAEnviar.Add("icodcli",icodcli);
            documentoAEnviar.Add("inumexp",inumexp);
            documentoAEnviar.Add("iyear",iyear);
            documentoAEnviar.Add("remitente", remitente);
            director empresa = Factorias.Servicios.ServicioComun.buscarEmpresa(instancia, numempresa);
            documentoAEnviar.Add("nombreRemitente", empresa.snombreprocu);
            documentoAEnviar.Add("nombre", Path.GetFileName(rutaFichero));
            documentoAEnviar.Add("fechaAlta", DateTime.Now);
            documentoAEnviar.Add("fechaCaducidad", DateTime.Now.AddHours(config.caducidad));
            documentoAEnviar.Add("config", opciones);

            // Dates are serialised as "yyyy-MM-dd HH:mm:ss" in local time, the format the service
            // receives in documentoSerializado.
            var documentoSerializado = JsonConvert.SerializeObject(documentoAEnviar, new JsonConverter[] {
                new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" } 
            });

            // Maps each recipient address to a client name found for that address, or to an empty
            // name when none is found; an address repeated in destinatarios makes Add throw.
            Dictionary<String, String> destinatariosDetalles = new Dictionary<String, String>();
            foreach (var d in destinatarios)
            {
                List<cliexpMail> datosDestinatario = Factorias.Servicios.ServicioClientes.obtenerClientesPorMail(instancia, numempresa, new string[] { d });
                String nom = "";
                if (datosDestinatario.Count > 0)
                    nom = datosDestinatario[0].nombre;
                destinatariosDetalles.Add(d,nom);
            }
            String _destinatarios = JsonConvert.SerializeObject(destinatariosDetalles);

            // Every value is URL-encoded, and the file is sent in full as Base64 in the form body,
            // so the whole file is held in memory.
            String data = String.Format("guid={0}&documentoSerializado={1}&destinatarios={2}&contenidoFichero={3}", HttpUtility.UrlEncode(guid), HttpUtility.UrlEncode(documentoSerializado), HttpUtility.UrlEncode(_destinatarios), HttpUtility.UrlEncode(Convert.ToBase64String(Conversores.Ficheros.ReadAllBytes(rutaFichero))));
            String peticionHttpPost = URL_RAIZ_HOST + "/API/APIDocSign.asmx/subirDocumento";
            // The last argument is the timeout passed to the request handler, 50000.
            String resultado = RequestHandler.peticionHTTPPost(peticionHttpPost, "application/x-www-form-urlencoded", "application/json", data, 50000);
            return resultado;
        }

        /// <summary>
        /// Upload without a client or case reference.
        /// </summary>
        public static String subirDocumento(String instancia, int numempresa, String remitente, 
            String guid, List<String> destinatarios, String rutaFichero)
        {
            return subirDocumento(instancia, numempresa, remitente, 
                guid, destinatarios, rutaFichero,
                null, null, null);
        }

        /// <summary>
        /// Upload tied to a client code only.
        /// </summary>
        public static String subirDocumento(String instancia, int numempresa, String remitente,
            String guid, List<String> destinatarios, String rutaFichero, int icodcli)
        {
            return subirDocumento(instancia,numempresa, remitente,
                guid, destinatarios, rutaFichero, icodcli, null, null);
        }

        /// <summary>
        /// Upload tied to a case number and year only.
        /// </summary>
        public static String subirDocumento(String instancia,int numempresa, String remitente,
           String guid, List<String> destinatarios, String rutaFichero, int inumexp, int iyear)
        {
            return subirDocumento(instancia,numempresa, remitente, 
                guid, destinatarios, rutaFichero, null, inumexp, iyear);
        }
        
        /// <summary>
        /// Sends the guids of documents still pending signature and receives a JSON object that
        /// maps each guid to a boolean. Only guids mapped to true are updated; false ones stay
        /// pending. Any failure is logged and swallowed, so callers never see an exception.
        /// </summary>
        public static void sincronizarDocumentos(String instancia, int numEmpresa)
        {
            try
            {
                DataTable documentosPendientesDeFirmar = Servicios.Servicios.ServicioDocSign.obtenerDocumentosSign(instancia, numEmpresa, true);

                // Reads the guid column of every pending row; an empty table sends an empty JSON
                // array.
                List<string> listaGuid = documentosPendientesDeFirmar.Rows.OfType<DataRow>().Select(dr => dr.Field<string>("guid")).ToList();
                string _listaGuid = JsonConvert.SerializeObject(listaGuid);

                String data = String.Format("documentos={0}", HttpUtility.UrlEncode(_listaGuid));
                String url = URL_RAIZ_HOST + "/API/APIDocSign.asmx/consultarEstadoDocumentos";

                String resultado = RequestHandler.peticionHTTPPost(url, "application/x-www-form-urlencoded", "application/json", data, 50000);

                Dictionary<String, bool> documentosSync = JsonConvert.DeserializeObject<Dictionary<String, bool>>(resultado);

                foreach (KeyValuePair<String, bool> d in documentosSync)
                    if (d.Value)
                        Servicios.Servicios.ServicioDocSign.actualizarEstadoFirma(instancia, null, d.Key, ESTADO_FIRMA_ONLINE_FIRMADO);
            }
            catch (Exception e)
            {
                Modelo.Logs.LogManager.RecordMessage("Error al sincronizar el estado de los documentos: " + e.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
            }
        }

        /// <summary>
        /// The client id sent to the service is the icodcli of this installation's OneToOne record;
        /// with no record, the upload is refused.
        /// </summary>
        static int? obtenerIDClienteMN(String instancia)
        {
            OneToOne oto = FactoriaDAOs.OneToOneDaoSqlServer.buscarOneToOneInstalacion(instancia);
            if (oto == null)
                return null;
            else
                return oto.icodcli;
        }

        /// <summary>
        /// Returns a data URI of the image file's bytes in their stored format, or an empty string
        /// when the file does not exist.
        /// </summary>
        public static String obtenerImagenData(String ruta)
        {
            String imgstr = "";
            if (File.Exists(ruta))
            {
                using (Image image = Image.FromFile(ruta))
                {
                    using (MemoryStream m = new MemoryStream())
                    {
                        image.Save(m, image.RawFormat);
                        Byte[] imageBytes = m.ToArray();
                        imgstr = "data:image/png;base64," + Convert.ToBase64String(imageBytes);
                    }
                }
            }
            return imgstr;
        }

        /// <summary>
        /// Prefers the X-Forwarded-For header and falls back to REMOTE_ADDR when the header is
        /// empty, "unknown", a 192.168. address or loopback; "::1" from either source is reported
        /// as 127.0.0.1.
        /// </summary>
        public static String obtenerIp(System.Web.HttpRequest request)
        {
            string ipAddress = request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if (ipAddress == "::1")
                ipAddress = "127.0.0.1";

            if (string.IsNullOrEmpty(ipAddress) || ipAddress.ToLower() == "unknown" || ipAddress.StartsWith("192.168.")  || ipAddress == "127.0.0.1")
                ipAddress = request.ServerVariables["REMOTE_ADDR"];

            if (ipAddress == "::1")
                ipAddress = "127.0.0.1";

            return ipAddress;
        }

        /// <summary>
        /// Chooses the link text in this order: the template in idPlantilla, then the template
        /// named NOMBRE_PLANTILLA_DEFECTO, then a plain anchor when guid is set, otherwise the bare
        /// placeholder text.
        /// </summary>
        public String ObtenerTextoPlantillaDocSign()
        {
            String texto="";
            if (idPlantilla.HasValue)
            {
                mailplantillas plantilla = Factorias.Servicios.ServicioCorreo.obtenerPlantilla(instancia, idPlantilla.Value, false, false);
                // plantilla is not null-checked here, so an idPlantilla that finds no template
                // makes this throw.
                texto = ReemplazarTextoPlantilla(plantilla.texto);
            }
            else
            {
                mailplantillas _AceptacionWeb = Factorias.Servicios.ServicioCorreo.buscarPlantilla(instancia, NOMBRE_PLANTILLA_DEFECTO, false, false);
                if (_AceptacionWeb != null)
                    texto = ReemplazarTextoPlantilla(_AceptacionWeb.texto);
                else
                {
                    if (!String.IsNullOrEmpty(guid))
                        texto = String.Format("<a HREF='{0}/Paginas/Documento.aspx?documento={1}'>[Firmar Documento]</a>", URL_RAIZ_HOST, guid);
                    else
                        texto = TEXTO_ENLACE_FIRMA_SIN_GUID;
                }
            }
            return texto;
        }

        /// <summary>
        /// Replaces the template macro value of the FirmaOnline field with an anchor to the
        /// document page, or with the placeholder text when there is no guid yet, so
        /// ReemplazarEnlaceTextoEmail can later turn it into a link.
        /// </summary>
        private String ReemplazarTextoPlantilla(String textoPlantilla)
        {
            String texto = textoPlantilla;
            AuxiliarCorreo.CampoPersonalizadoPlantilla cpp = new AuxiliarCorreo.CampoPersonalizadoPlantilla(AuxiliarCorreo.EntidadPlantilla.FirmaOnline, PLANTILLA_MACRO_TABLA, PLANTILLA_MACRO_FIRMA);
            if (!String.IsNullOrEmpty(guid))
                texto = texto.Replace(cpp.Valor, String.Format("<a HREF='{0}//Paginas//Documento.aspx?documento={1}'>{2}</a>", URL_RAIZ_HOST, guid, TEXTO_ENLACE_FIRMA_SIN_GUID));
            else
                texto = texto.Replace(cpp.Valor, TEXTO_ENLACE_FIRMA_SIN_GUID);
            return texto;
        }

        /// <summary>
        /// Replaces every placeholder with an anchor whose visible text is still the placeholder,
        /// so running it again on its own output wraps the text again. The class attribute found
        /// next to the placeholder is copied onto the anchor. An empty guid gives a link ending in
        /// "documento=".
        /// </summary>
        public String ReemplazarEnlaceTextoEmail(String textoEmail, String tipo="RTF")
        {
            String textoCorreoMacro = textoEmail;


            String style = ObtenerClaseEnlace(textoCorreoMacro, tipo);
           
            textoCorreoMacro = textoCorreoMacro.Replace(TEXTO_ENLACE_FIRMA_SIN_GUID, String.Format("<a {0} HREF='{1}//Paginas//Documento.aspx?documento={2}'>{3}</a>",style, URL_RAIZ_HOST, guid, TEXTO_ENLACE_FIRMA_SIN_GUID));
            return textoCorreoMacro;
        }

        /// <summary>
        /// Looks for a class attribute directly before the placeholder; for example, RTF text
        /// containing class="btn"&gt;[Aceptar Documento] gives class="btn". It returns an empty
        /// string when extraction throws.
        /// </summary>
        private String ObtenerClaseEnlace(String texto, String tipo)
        {
            String styleEmail = "";
            int len = tipo == "HTML" ? 16 : 18;
            try
            {
                Regex regex;
                // The HTML pattern accepts an unquoted class value; the other pattern requires
                // double quotes. Both allow exactly one non-word character before the placeholder.
                if (tipo == "HTML")
                    regex = new Regex(String.Format("class=\\w*\\W{0}", TEXTO_ENLACE_FIRMA_SIN_GUID.Replace("[","\\[")));
                else
                    regex = new Regex(String.Format("class=\"\\w*\"\\W{0}", TEXTO_ENLACE_FIRMA_SIN_GUID.Replace("[", "\\[")));

                MatchCollection matches = regex.Matches(texto);
                if (matches.Count > 0)
                {
                    // The placeholder is removed from the match and a trailing ">" is trimmed,
                    // leaving only the attribute.
                    styleEmail = matches[0].Value.Replace(TEXTO_ENLACE_FIRMA_SIN_GUID, "");
                    if (styleEmail.EndsWith(">"))
                        styleEmail = styleEmail.Substring(0, styleEmail.Length - 1);
                }
                else
                    styleEmail = texto.Substring(texto.IndexOf("class=", texto.IndexOf(TEXTO_ENLACE_FIRMA_SIN_GUID) - 23),len);
                return styleEmail;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// WhatsApp text gets the bare URL, URL-encoded, in place of the placeholder, since no
        /// anchor markup is possible there.
        /// </summary>
        public String ReemplazarEnlaceTextoWhatsapp(String texto)
        {
            texto = texto.Replace(TEXTO_ENLACE_FIRMA_WHATSAPP, HttpUtility.UrlEncode(String.Format("{0}//Paginas//Documento.aspx?documento={1}", URL_RAIZ_HOST, guid)));
            return texto;
        }
        
        /// <summary>
        /// Metodo para añadir el pie de servicio prestado en el correo.
        /// </summary>
        public String añadirServicioPrestadoPorWelleTo(String textoEmail)
        {
            // Inserts the footer before every lowercase closing body tag; only when nothing
            // changed does it try the uppercase tag, and text with neither is returned unchanged.
            String textoConWELLETO = textoEmail.Replace("</body>", String.Format("{0}</body>",cadenaServicioPrestadoPor()));
            if(textoConWELLETO == textoEmail)
                textoConWELLETO = textoEmail.Replace("</BODY>", String.Format("{0}</BODY>",cadenaServicioPrestadoPor()));
            return textoConWELLETO;
        }

        
        /// <summary>
        /// Builds the grey footer block with two links styled in the same green.
        /// </summary>
        private String cadenaServicioPrestadoPor()
        {
            String style = "style =\"color:#85CE17\"";

            String firma = "<br>" +
                    "<div style=\"padding:10px 5px; font-family:Arial, Helvetica, sans-serif; color:#666; align:center; background-color:#f1f1f1;\">";

            firma += "<p style=\"font-size:12px\">";
            firma += String.Format("Servicio proporcionado por&nbsp;<a href=\"http://www.provider.example/\" {0}>Proveedor Ejemplo</a>", style);
            firma += String.Format(" si quieres mas información pulsa&nbsp;<a href=\"http://www.provider.example/\" {0}>aquí</a>", style);
            firma += "</p>";

            firma += "</div>";
            return firma;
        }

        /// <summary>
        /// With asinc true, sending runs on a background thread and the returned task completes at
        /// once, so errors and completion are not visible to the caller, and the thread does not
        /// keep the process alive. Otherwise the caller awaits the whole send.
        /// </summary>
        public static async Task EnviarEmailsPendientes(bool asinc = false)
        {
            if (asinc)
            {
                Thread email = new Thread(async () =>
                {
                    await SendEmail();
                });
                email.IsBackground = true;
                email.Start();
            }
            else
                await SendEmail();

        }

        /// <summary>
        /// Sends every e-mail in the pending state and marks each one sent, with the time, or
        /// error. One failure does not stop the rest; a failure to load the list is only logged.
        /// </summary>
        private static async Task SendEmail()
        {
            try
            {
                List<mailSign> emails = Servicios.Servicios.ServicioDocSignWeb.obtenerListaEmails(Servicios.ServicioDocSignWeb.EstadoCorreo.pendiente);

                foreach (mailSign mail in emails)
                {
                    try
                    {
                        // A new client is built from the fixed DocSign account for each message.
                        var smtpClient = new EnvioCorreos(_CuentaCorreoDocSign);

                        Modelo.Entidades.mail objMail = new Modelo.Entidades.mail();
                        objMail.destinatario = mail.destinatarios;
                        objMail.asunto = String.Format("Documento Firmado {0}", Path.GetFileNameWithoutExtension(mail.adjunto));


                        // The hidden input holds the guid between the start and end markers.
                        // Together with html = 1, this lets obtenerGuidDeCorreo read the guid back
                        // from copies or replies of this message.
                        objMail.texto = "<html><head><style>\r\n" +
                                    "								body\r\n" +
                                    "								{\r\n" +
                                    "									font-family: Roboto, Arial;\r\n" +
                                    "								}\r\n" +
                                    "								h1\r\n" +
                                    "								{\r\n" +
                                    "									font-size: 22px; \r\n" +
                                    "									color: rgb(145,199,88); \r\n" +
                                    "									font-weight: bold\r\n" +
                                    "								}\r\n" +
                                    "								p\r\n" +
                                    "								{\r\n" +
                                    "									font-size: 14px; \r\n" +
                                    "									color:dimgrey;\r\n" +
                                    "								}\r\n" +
                                    "								strong\r\n" +
                                    "								{\r\n" +
                                    "									color: black;\r\n" +
                                    "								}\r\n" +
                                    "							</style></head><body><input id=\"hdnData\" type=\"hidden\" value=\"" + marcaInicioDatos + mail.guid + marcaFinDatos + "\" />" +
                                    "<h1>El documento \"" + Path.GetFileNameWithoutExtension(mail.adjunto) + "\" ha sido firmado el dia " + mail.fecha.ToShortDateString() + " a la hora " + mail.fecha.ToString("HH:mm") + "</h1>" +
                                    "<p>Te adjuntamos una copia firmada de <strong>\"" + Path.GetFileNameWithoutExtension(mail.adjunto) + "\"</strong></p>" +
                                    "<p>Te informamos de que hemos enviado una copia a cada interviniente.</p>" +
                                    "</body></html>";
                        objMail.html = 1;

                        List<Modelo.Servicios.ServicioComun.adjuntoCorreo> adjuntos = new List<Modelo.Servicios.ServicioComun.adjuntoCorreo>();
                        Modelo.Servicios.ServicioComun.adjuntoCorreo adjunto = new Modelo.Servicios.ServicioComun.adjuntoCorreo();
                        // The attachment is read from the path stored in the queue; a missing file
                        // throws and that e-mail is marked as error.
                        adjunto.ContentID = Path.GetFileName(mail.adjunto);
                        adjunto.nombre = Path.GetFileName(mail.adjunto);
                        adjunto.contenido = File.ReadAllBytes(mail.adjunto);
                        adjuntos.Add(adjunto);
                        // objMail.adjuntos holds only the number of attachments; the files
                        // themselves go in the list passed to enviarCorreo.
                        objMail.adjuntos = adjuntos.Count;

                        await smtpClient.enviarCorreo(objMail, adjuntos);

                        Servicios.Servicios.ServicioDocSignWeb.actualizarEmail(mail.id, Servicios.ServicioDocSignWeb.EstadoCorreo.enviado, DateTime.Now);
                    }
                    catch(Exception e)
                    {
                        Logs.LogManager.Escribir("Error al enviar correo: " + e.ToString());
                        Servicios.Servicios.ServicioDocSignWeb.actualizarEmail(mail.id, Servicios.ServicioDocSignWeb.EstadoCorreo.error);
                    }
                }
            }
            catch (Exception e)
            {
                Logs.LogManager.Escribir("Error al recuperar e-mails: " + e.ToString());
            }
        }

        /// <summary>
        /// Only mail whose sender contains the DocSign account address is considered; the guid in
        /// its body is used to find the original message, by attachment guid, in the given account.
        /// It returns null when the sender, body or guid does not match.
        /// </summary>
        public static mail obtenerCorreoDocSignOriginal(String instancia, int numEmpresa, cuencorreo cuenta, mail correo)
        {
            if (correo.remitente.Contains(_CuentaCorreoDocSign.CuentaMail))
            {
                String guid = obtenerGuidDeCorreo(correo);

                if (!String.IsNullOrWhiteSpace(guid))
                    return servicioCorreo.buscarMensajePorGUIDAdj(instancia, cuenta.iCodOpe, cuenta.iLinea, guid);
            }
            return null;
        }

        /// <summary>
        /// Returns null unless the message is HTML and contains both markers; otherwise it takes
        /// the text between the first start marker and the first end marker, so "[M]abc[/M]" gives
        /// "abc". An end marker placed before the start marker makes Substring throw.
        /// </summary>
        public static String obtenerGuidDeCorreo(mail correo)
        {
            if (correo.html != 1 || !correo.texto.Contains(marcaInicioDatos) || !correo.texto.Contains(marcaFinDatos))
                return null;

            int ini, len;
            ini = correo.texto.IndexOf(marcaInicioDatos) + marcaInicioDatos.Length;
            len = correo.texto.IndexOf(marcaFinDatos) - ini;
            return correo.texto.Substring(ini, len);
        }
        
        /// <summary>
        /// When the mail is a DocSign notification, the steps run in this order: link it to the
        /// conversation of the original message, save it, mark the original's attachment as signed,
        /// then update the signature follow-up of the original. It returns the original message, or
        /// null when nothing matched and nothing was changed.
        /// </summary>
        public static async Task<mail> asociarDocSign(string instancia, int numEmpresa, mail correo, cuencorreo cuenta)
        {
            mail mailDocSign = obtenerCorreoDocSignOriginal(instancia, numEmpresa, cuenta, correo);
            if (mailDocSign != null)
            {
                var guid = obtenerGuidDeCorreo(correo);
                await Factorias.Servicios.ServicioCorreo.EnlazarMensajeAConversacion(instancia, correo, mailDocSign);
                await Factorias.Servicios.ServicioCorreo.actualizarMensaje(instancia, correo);
                servDocSign.actualizarAdjuntoAFirmado(instancia, guid, mailDocSign, correo);
                servDocSign.actualizarEstadoFirmaSegFromMail(instancia, numEmpresa, mailDocSign.id);
            }
            return mailDocSign;
        }
        #endregion
    }
}
