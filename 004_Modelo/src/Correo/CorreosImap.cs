/*
 * Wraps one authenticated IMAP session for a mail account. The constructor connects and logs in
 * straight away, so a new instance is ready to use, and a connection or login failure comes out of
 * the constructor as an exception. Every later call works on the single client connection. Each
 * call selects its folder first, because the selected folder is per-connection server state that
 * another call may have changed. Searches return message numbers or UIDs, header fetches fill a
 * DataTable, and full messages go to RecepcionCorreosPop3.obtenerMensaje as raw bytes for parsing.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using LumiSoft.Net.IMAP;
using LumiSoft.Net.IMAP.Client;
using LumiSoft.Net.Mail;
using Modelo.Entidades;
using Modelo.Servicios.ServicioComun;

namespace Modelo.Correo
{
    /// <summary>
    /// Establece la conexión con el servidor IMAP de una cuenta y obtiene sus carpetas, cabeceras y mensajes.
    /// </summary>
    public class CorreosImap
    {
        /// <summary>
        /// Passed on to the message parser and to the account-saving service; the IMAP client
        /// itself never reads it.
        /// </summary>
        private string instancia;
        /// <summary>
        /// The one connection shared by every method. Only crearCliente assigns it, so this class
        /// never opens a second session.
        /// </summary>
        private IMAP_Client cliente = null;

        /// <summary>
        /// Si las cuentas IMAP muestran la opción de ver solo las carpetas suscritas.
        /// </summary>
        public static bool MostrarSuscripcionesIMAP { get; set; }

        /// <summary>
        /// Supplies the host, port, TLS mode and credentials that crearCliente reads. It also
        /// supplies the iLinea given to the header parser and the iCodOpe and iLinea stamped on
        /// fetched messages.
        /// </summary>
        public cuencorreo cuenta { get; private set; }

        public CorreosImap(string instancia, cuencorreo cuenta)
        {
            this.instancia = instancia;
            this.cuenta = cuenta;
            crearCliente();
        }

        private void crearCliente()
        {
            cliente = new IMAP_Client();
            if (ConfigurationManager.AppSettings["PopValidarCertificado"] == "0")
                cliente.ValidateCertificateCallback = delegate (object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors policyErrors) { return true; };

            // The port is PuertoPopMail when set, otherwise 993 for IMAPSSL = 1 and 143 for
            // anything else. Only IMAPSSL = 1 asks Connect for TLS from the first byte.
            cliente.Connect(cuenta.Pop3Mail, cuenta.PuertoPopMail ?? (cuenta.IMAPSSL == 1 ? 993 : 143), cuenta.IMAPSSL == 1);
            // With IMAPSSL = 2 the session starts in plain text on the chosen port and is upgraded
            // with STARTTLS before Login sends the credentials.
            if (cuenta.IMAPSSL == 2) cliente.StartTls();

            // The password sent is the result of Claves.encriptar applied to the stored ClaveMail,
            // not the stored value as it is.
            cliente.Login(cuenta.UsuarioMail, Modelo.Conversores.Claves.encriptar(cuenta.ClaveMail));
        }

        public IMAP_r_u_List[] obtenerCarpetas()
        {
            // Each LIST response carries a folder name and its attributes, which
            // esCarpetaContenedoraMensajes and ObtenerCarpetasPredefinidas inspect.
            return cliente.GetFolders(null);
        }

        /// <summary>
        /// Una carpeta que no se puede seleccionar (\Noselect) solo contiene otras carpetas.
        /// </summary>
        public static bool esCarpetaContenedoraMensajes(IMAP_r_u_List carpeta)
        {
            // The match ignores case, so \NOSELECT counts too. A folder with no attributes at all
            // is treated as able to hold messages.
            return !carpeta.FolderAttributes.Any(x => x.Equals("\\Noselect", StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Las carpetas de enviados, eliminados y borradores que estén en detección automática toman la carpeta que el servidor marca como tal.
        /// </summary>
        public void ObtenerCarpetasPredefinidas(cuencorreo cuenta, bool guardar)
        {
            // The cuenta parameter, not the cuenta property, is what gets read, changed and saved
            // here.
            IMAP_r_u_List[] carpetas = obtenerCarpetas();
            // Returns the name of the first listed folder carrying the given special-use attribute
            // (case-insensitive), or null when no folder has it.
            Func<string, string> buscar = atributo => carpetas.FirstOrDefault(c => c.FolderAttributes.Any(x => x.Equals(atributo, StringComparison.InvariantCultureIgnoreCase)))?.FolderName;

            bool cambios = false;
            string enviados = buscar("\\Sent");
            // Only a folder still at VALOR_DEFECTO_CARPETAS is replaced, so a folder the user
            // already chose is kept. When the server marks no such folder, the default value
            // stays.
            if (cuenta.carpetaEnviadosIMAP == cuencorreo.VALOR_DEFECTO_CARPETAS && enviados != null)
            {
                cuenta.carpetaEnviadosIMAP = enviados;
                cambios = true;
            }
            string eliminados = buscar("\\Trash");
            if (cuenta.carpetaEliminadosIMAP == cuencorreo.VALOR_DEFECTO_CARPETAS && eliminados != null)
            {
                cuenta.carpetaEliminadosIMAP = eliminados;
                cambios = true;
            }
            string borradores = buscar("\\Drafts");
            if (cuenta.CarpetaBorradoresIMAP == cuencorreo.VALOR_DEFECTO_CARPETAS && borradores != null)
            {
                cuenta.CarpetaBorradoresIMAP = borradores;
                cambios = true;
            }

            // The account is written back only when asked and only when at least one of the three
            // folders actually changed.
            if (guardar && cambios)
                Factorias.Servicios.ServicioCorreo.actualizarCuentaCorreo(instancia, cuenta);
        }

        public int[] obtenerListaUids(treeviewImap carpeta, cuencorreo cuenta, bool enBloque, bool usarUid)
        {
            // Selecting first makes the search run in this folder whatever an earlier call left
            // selected.
            cliente.SelectFolder(carpeta.nombre);
            IMAP_Search_Key criterio = new IMAP_Search_Key_All();
            // Without the month filter every message matches. With filtrarImapMeses set and
            // imapLimiteMeses = 3, SINCE keeps messages whose internal date is on or after the day
            // three months before today.
            if (cuenta.filtrarImapMeses && cuenta.imapLimiteMeses.HasValue)
                criterio = new IMAP_Search_Key_Since(DateTime.Today.AddMonths(-cuenta.imapLimiteMeses.Value));
            // usarUid decides whether the numbers returned are UIDs, which stay valid across
            // sessions, or sequence numbers, which shift after an expunge.
            return cliente.Search(usarUid, null, criterio);
        }

        public int[] obtenerIdsNoLeidos(string carpeta, bool usarUid)
        {
            cliente.SelectFolder(carpeta);
            // UNSEEN matches messages that lack the \Seen flag.
            return cliente.Search(usarUid, null, new IMAP_Search_Key_Unseen());
        }

        public int[] obtenerIdsMarcaSeguimiento(string carpeta, bool usarUid)
        {
            cliente.SelectFolder(carpeta);
            // FLAGGED matches messages carrying the \Flagged flag.
            return cliente.Search(usarUid, null, new IMAP_Search_Key_Flagged());
        }

        private static DataTable crearTablaCabeceras()
        {
            // The same empty schema is returned when there are no ids, so callers always get these
            // columns even with zero rows.
            DataTable tabla = new DataTable();
            tabla.Columns.Add("id", typeof(long));
            tabla.Columns.Add("marca", typeof(int));
            tabla.Columns.Add("lineaimap", typeof(int));
            tabla.Columns.Add("ruta", typeof(string));
            tabla.Columns.Add("remitente", typeof(string));
            tabla.Columns.Add("destinatario", typeof(string));
            tabla.Columns.Add("cc", typeof(string));
            tabla.Columns.Add("asunto", typeof(string));
            tabla.Columns.Add("leido", typeof(short));
            tabla.Columns.Add("prior", typeof(string));
            tabla.Columns.Add("prioridad", typeof(string));
            tabla.Columns.Add("tipo", typeof(int));
            tabla.Columns.Add("fecha", typeof(DateTime));
            tabla.Columns.Add("tamano", typeof(string));
            tabla.Columns.Add("adjuntos", typeof(int));
            return tabla;
        }

        /// <summary>
        /// Cabeceras de los mensajes indicados de una carpeta, una fila por mensaje (las más recientes primero).
        /// </summary>
        public DataTable auxObtenerListaMensajes(string cuentaMail, treeviewImap carpeta, int[] ids, bool usarUid, Func<string, treeviewImap, DataRow, int> funcMensaje = null)
        {
            DataTable tabla = crearTablaCabeceras();
            // Null or empty ids return the empty table without selecting the folder or contacting
            // the server.
            if (ids == null || ids.Length == 0) return tabla;

            cliente.SelectFolder(carpeta.nombre);
            // The parser gets the table and cuenta.iLinea. Its handler is called for each untagged
            // FETCH response and adds rows as the data arrives.
            ParseadorFetchImap parseador = new ParseadorFetchImap(tabla, cuenta.iLinea);
            // Ids {5, 7, 9} become the set "5,7,9". Envelope, flags, internal date, size, UID and
            // raw header for all of them are asked for in one request.
            cliente.Fetch(usarUid, IMAP_t_SeqSet.Parse(string.Join(",", ids)),
                new IMAP_t_Fetch_i[] {
                    new IMAP_t_Fetch_i_Envelope(),
                    new IMAP_t_Fetch_i_Flags(),
                    new IMAP_t_Fetch_i_InternalDate(),
                    new IMAP_t_Fetch_i_Rfc822Size(),
                    new IMAP_t_Fetch_i_Uid(),
                    new IMAP_t_Fetch_i_Rfc822Header()
                },
                parseador.m_pImap_Fetch_MessageItems_UntaggedResponse);

            // The callback runs once per row, only after the whole fetch has finished; its int
            // result is ignored.
            if (funcMensaje != null)
                foreach (DataRow fila in tabla.Rows)
                    funcMensaje(cuentaMail, carpeta, fila);

            return tabla;
        }

        /// <summary>
        /// Descarga un mensaje por su UID, extrayendo sus adjuntos. Con marcarLeido se marca además como leído en el servidor.
        /// </summary>
        public mail obtenerMensaje(string carpeta, string uid, List<adjuntoCorreo> adjuntos, RecepcionCorreosPop3.filtroSpam? filtro = null, bool marcarLeido = false)
        {
            // The number is always sent as a UID here (first Fetch argument true), so a sequence
            // number would address a different message.
            cliente.SelectFolder(carpeta);
            byte[] bytes = null;
            // The callback copies the full RFC 822 source into bytes. If the server sends several
            // FETCH responses with a body, the last one wins.
            cliente.Fetch(true, IMAP_t_SeqSet.Parse(uid), new IMAP_t_Fetch_i[] { new IMAP_t_Fetch_i_Rfc822() }, (sender, e) =>
            {
                IMAP_r_u_Fetch respuesta = e.Value as IMAP_r_u_Fetch;
                if (respuesta != null && respuesta.Rfc822 != null)
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        respuesta.Rfc822.Stream.CopyTo(ms);
                        bytes = ms.ToArray();
                    }
                }
            });

            // An unknown UID, or a response without a body, leaves bytes null and ends here before
            // any flag is changed.
            if (bytes == null) throw new Exception(string.Format("No se ha encontrado el mensaje {0} en la carpeta {1}", uid, carpeta));

            // Seen is set after the message was found but before parsing, so a later parse failure
            // still leaves it marked as read on the server.
            if (marcarLeido)
                cliente.StoreMessageFlags(true, IMAP_t_SeqSet.Parse(uid), IMAP_Flags_SetType.Add, new IMAP_t_MsgFlags(IMAP_t_MsgFlags.Seen));

            // A missing filter becomes one with activado = false, so no spam check runs. The call
            // waits for the parser's result before going on.
            mail mensaje = RecepcionCorreosPop3.obtenerMensaje(instancia, bytes, adjuntos, null, cuenta,
                filtro ?? new RecepcionCorreosPop3.filtroSpam { activado = false }).Result;
            if (mensaje != null)
            {
                // The id takes the UID as an integer, so uid must be a single number here, not a
                // range or list.
                mensaje.id = Convert.ToInt32(uid);
                mensaje.iCodOpe = cuenta.iCodOpe;
                mensaje.iLinea = cuenta.iLinea;
            }
            return mensaje;
        }

        public void moverMensaje(string carpeta, List<string> uids, string carpetaDestino)
        {
            cliente.SelectFolder(carpeta);
            // Only a copy is made: the messages stay in the source folder until something like
            // borrarMensaje removes them.
            cliente.CopyMessages(true, IMAP_t_SeqSet.Parse(string.Join(",", uids)), carpetaDestino);
        }

        public void borrarMensaje(string carpeta, List<string> uids)
        {
            cliente.SelectFolder(carpeta);
            // The uids are joined into one UID set, e.g. ["4", "8"] gives "4,8".
            cliente.StoreMessageFlags(true, IMAP_t_SeqSet.Parse(string.Join(",", uids)), IMAP_Flags_SetType.Add, new IMAP_t_MsgFlags(IMAP_t_MsgFlags.Deleted));
            // EXPUNGE removes every message in the selected folder that carries \Deleted,
            // including any flagged before this call, not only these uids.
            cliente.Expunge();
        }

        /// <summary>
        /// Direcciones de un sobre IMAP como texto, separadas por comas.
        /// </summary>
        public static string parseAddresses(Mail_t_Address[] direcciones)
        {
            // An empty array also yields an empty string, since there is nothing to join.
            if (direcciones == null) return "";
            return string.Join(", ", direcciones.Select(x => x.ToString()));
        }
    }
}
