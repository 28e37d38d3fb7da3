/*
 * Runs the mail service layer on top of CorreoDao and EmailerDao. It manages accounts, a local
 * folder tree addressed by dotted paths, messages and their attachment files, links between
 * messages and case files or clients, mail rules, favourites, templates and template groups, IMAP
 * folder and header caches, and conversation threads. Most public methods forward to a DAO inside
 * a try block that logs the exception and throws a new Exception with a Spanish message, usually
 * turning InstanceNotFoundException into a "not found" text. Folder paths such as "0.4.2" are
 * split into a tree digit, a child index and a sub-child string, and child 3 of tree 0 is stored
 * as -1. Creating a message inserts the row first, then copies attachments through ServicioEmailer
 * and saves the row again. Linking a message builds a history entry through ServicioHistorial and
 * then stores the link through CorreoDao.asociarMensaje, while the IMAP methods compare server
 * UIDs with the cached header table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Net.Mail;
using System.Management.Instrumentation;
using Modelo.DAOs.EmailerDao;
using Modelo.DAOs.CorreoDao;
using Modelo.DAOs.Factorias;
using Modelo.Servicios.ServicioComun;
using Modelo.Entidades;
using Modelo.Entidades.Generic.Comun;
using Modelo.Servicios.ServicioEmailer;
using System.Data;
using MySql.Data.MySqlClient;
using System.IO;
using Modelo.Correo;
using Modelo.Conversores;
using Modelo.Logs;
using LumiSoft.Net.IMAP;
using Modelo.Configuracion;
using Modelo.Factorias;
using Modelo.Auxiliar.Extensiones;
using Modelo.MicrosoftGraph.Context;
namespace Modelo.Servicios.ServicioCorreo
{
    /// <summary>
    /// The only per-instance state is the three DAO and service references taken from the
    /// factories. The bounce-subject list is static and shared by every instance. Methods do not
    /// coordinate with each other through fields, so each call stands on its own apart from the
    /// database and files it touches.
    /// </summary>
    public class ServicioCorreo
    {
        /// <summary>
        /// These numbers are stored as the origen of an association. Code below also compares
        /// origen with the plain literals 1 and 5 (copiarAdjuntosAActuacion,
        /// ejecutarReglaAsociacionAutomatica), so the values must stay as they are.
        /// </summary>
        public enum OrigenAsociacion
        {
            Expediente = 1,
            Cliente = 5
        }

        /// <summary>
        /// Named dotted folder paths. The first digit picks the tree: 0 is the sending side, 1 is
        /// received, and 2 is the space the deleted-message counters use. The second number is the
        /// child index.
        /// </summary>
        public struct RutaNodo
        {
            public const string Salida = "0.3";
            public const string Enviados = "0.4";
            public const string Borradores = "0.5";
            public const string Papelera = "0.6";
            public const string EnviadosAdj = "1.3";
            public const string PapeleraAdj = "1.5";
            public const string PapeleraInt = "2.5";
        }

        /// <summary>
        /// Follow-up flag codes stored in the marca column. IMAP header sync counts only MarcaRoja
        /// (2) as flagged and compares it with the server's flagged UID list.
        /// </summary>
        public enum TipoMarcaSeguimiento
        {
            Todos = -1,
            SinMarca = 0,
            MarcaCompletado = 1,
            MarcaRoja = 2,
            MarcaAzul = 3,
            MarcaAmarilla = 4,
            MarcaVerde = 5,
            MarcaNaranja = 6,
            MarcaVioleta = 7,
            MarcaLlamada = 8,
            MarcaAviso = 9
        }

        public enum destinatarioCorreo
        {
            Ninguno = 0,
            Cliente = 1,
            AbogadoPropio = 2,
            ProcuradorPropio = 3
        }

        /// <summary>
        /// asociarMensaje checks the mode twice: the two copy modes run copiarAdjuntosAActuacion,
        /// and the two linking modes call CorreoDao.asociarMensaje and return its result.
        /// </summary>
        public enum modoAsociacion
        {
            enlazarActuacion = 0,               /// < Único modo en el que se guarda la asociación en la tabla de correos
            enlazarActuacionYCopiarAdjuntos,    /// < Sólo se enlaza pero se hace copia del correo a la actuación enviada 
            copiarDatosAActuacion               /// < Sólo se hace copia del correo a la actuación enviada, no se enlaza la actuación con el correo
        }
        /// <summary>
        /// Chooses the addresses ejecutarReglaAsociacionAutomatica tries. Enviado reads To, Cc and
        /// Bcc, and any other value reads the bounced recipient or the sender.
        /// </summary>
        public enum tipoMensaje
        {
            Recibido = 0,
            Enviado
        }
        /// <summary>
        /// Prefix of the configuration section read by obtenerCorreosIgnorados. The account address
        /// is appended to it, so each address has its own section.
        /// </summary>
        private const string SECCION_MAIL_IGNORADOS = "IMAPIgnorados-";
        public const int ORIGEN_MENSAJE_INTERNO = 100;
        /// <summary>
        /// Largest number of UIDs that borrarUidsEnBloque sends in one delete call. Larger sets are
        /// split with Partir, so 25,000 UIDs become calls of 10,000, 10,000 and 5,000.
        /// </summary>
        private const int SQL_MAXIMO_VALORES_WHERE_IN = 10000;

        /// <summary>
        /// The DAOs and the emailer service are taken from the factories when the service object is
        /// built. Every method uses these references, except the IMAP and conversation methods,
        /// which call FactoriaDAOs.CorreoDAO directly.
        /// </summary>
        private readonly CorreoDaoSqlServer CorreoDao =  FactoriaDAOs.CorreoDAO;
        private readonly EmailerDaoSqlServer EmailerDao = FactoriaDAOs.EmailerDAO;
        private readonly Modelo.Servicios.ServicioEmailer.ServicioEmailer servicioEmailer = Modelo.Factorias.Servicios.ServicioEmailer;

        /// <summary>
        /// Result type of getNodeAsociado. It holds the node stored with an association, plus the
        /// actuación type and title prefix taken from configuration for that node.
        /// </summary>
        public struct datosAsociacion
        {
            public int Node { get; set; }

            public string tipo { get; set; }
            public string prefijo { get; set; }
        }

        /// <summary>
        /// Subjects that mark a delivery-failure notice. ejecutarReglaAsociacionAutomatica matches
        /// them as case-insensitive substrings under the current culture, so a subject such as
        /// "Undelivered Mail Returned to Sender" matches "Undelivered".
        /// </summary>
        private static string[] asuntosUndelivered = new string[]
        {
            "Delivery Status Notification",
            "Undelivered",
            "delivery failed",
            "Undeliverable",
            "Rejected",
            "DELIVERY FAILURE",
            "failure notice",
            "Mensaje no enviado"
        };
        #region Cuentas de correo
        /// <summary>
        /// Creates the account row and then an enabled rule whose condition is the new account line
        /// and whose action is AsociarExpediente. borrarReglasAsociadasCuenta finds these rules
        /// later by that line. Any failure, including one in the rule step, is logged and replaced
        /// by a generic "Fallo al crear una cuenta" exception without the inner exception.
        /// </summary>
        public int crearCuentaCorreo(string instancia, cuencorreo cuenta)
        {
            try
            {
                int linea = CorreoDao.crearCuentaCorreo(instancia, cuenta);

                // CREAR REGLA ASOCIACIÓN AUTOMÁTICA
                reglasmail regla = new reglasmail();
                regla.idoperador = cuenta.iCodOpe;
                regla.idcondicion = (int?)reglasmail.enumCondicionesReglas.DireccionDestinatario;
                regla.condicion = linea.ToString();
                regla.idaccion = (int?)reglasmail.enumAccionesReglas.AsociarExpediente;
                regla.nombreRegla = "Asociación automática";
                regla.habilitada = true;
                regla.opcionAccion = 0;
                regla.opcion2Accion = 0;
                regla.opcionTrabajadorAccion = 0;
                // No condition list is passed, so crearRegla writes only the rule row and skips
                // the condition loop.
                crearRegla(instancia, regla, null);
                return linea;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Fallo al crear una cuenta");

            }
        }
        /// <summary>
        /// Saves the account through the DAO. A missing account (InstanceNotFoundException) becomes
        /// "Cuenta de correo no encontrada", and any other error becomes a generic update error.
        /// Both are logged with the instance first.
        /// </summary>
        public void actualizarCuentaCorreo(string instancia, cuencorreo cuenta)
        {
            try
            {
                CorreoDao.actualizarCuentaCorreo(instancia, cuenta);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Cuenta de correo no encontrada");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al actualizar una cuenta de correo");
            }
        }
        /// <summary>
        /// Updates only the IMAP association date of the account through the DAO. Unlike the
        /// neighbouring wrappers it logs through RecordError, without the instance name.
        /// </summary>
        public void ActualizarFechaAsocImapCuencorreo(string instancia, cuencorreo cuenta)
        {
            try
            {
                CorreoDao.ActualizarFechaAsocImapCuenorreo(instancia, cuenta);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception("No encontrada la cuenta de correo");
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception("Error al actualizar cuenta de correo");
            }
        }

        /// <summary>
        /// Rules that point at the account are deleted before the account row. If a rule deletion
        /// throws, the account is not deleted and the generic error is raised.
        /// </summary>
        public void borrarCuentaCorreo(string instancia, int codOperador, int linea)
        {
            try
            {
                borrarReglasAsociadasCuenta(instancia, codOperador, linea);
                CorreoDao.borrarCuentaCorreo(instancia, codOperador, linea);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Cuenta de correo no encontrada");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al borrar una cuenta de correo");

            }
        }
        private void borrarReglasAsociadasCuenta(string instancia, int codOperador, int linea)
        {
            DataTable tabla = obtenerReglas(instancia, codOperador);

            // DataTable.Select filter expression. The line is an int, so the quoted value is
            // always a plain number and needs no escaping.
            DataRow[] filasEncontradas = tabla.Select("idcondicion = 1 AND condicion = '" + linea + "'");
            foreach (DataRow fila in filasEncontradas)
            {
                borrarRegla(instancia, Convert.ToInt32(fila["id"]));
            }
        }
        /// <summary>
        /// Returns whatever the DAO finds for the operator and line. Any exception is logged and
        /// replaced by a generic search error, so callers cannot tell "missing" from other failures
        /// here.
        /// </summary>
        public cuencorreo buscarCuentaCorreo(string instancia, int codOperador, int linea)
        {
            try
            {
                return CorreoDao.buscarCuentaCorreo(instancia, codOperador, linea);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al buscar una cuenta de correo");

            }
        }
        /// <summary>
        /// Raw DataTable of the operator's accounts. obtenerCuentasCorreo below returns the same
        /// data as a list of cuencorreo objects built by the DAO.
        /// </summary>
        public DataTable ObtenerTablaCuentasCorreo(string instancia, int codOperador)
        {
            try
            {
                return CorreoDao.ObtenerTablaCuentasCorreo(instancia, codOperador);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Fallo al obtener las cuentas de correo de un operador " + codOperador);
            }
        }
        public List<cuencorreo> obtenerCuentasCorreo(string instancia, int codOperador)
        {
            try
            {
                return CorreoDao.obtenerCuentasCorreo(instancia, codOperador);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Fallo al obtener las cuentas de correo de un operador " + codOperador);
            }
        }
        /// <summary>
        /// Reads every operator's accounts with the DAO flag set to true and parses each row
        /// through CorreoDao.parsearCuentaCorreo. An empty table gives an empty list.
        /// </summary>
        public List<cuencorreo> obtenerCuenCorreoTodosOperadores(string instancia)
        {
            try
            {
                List<cuencorreo> cuentas = new List<cuencorreo>();
                DataTable tabla = CorreoDao.obtenerCuentasCorreoTodosOperadores(instancia, true);
                foreach (DataRow fila in tabla.Rows)
                    cuentas.Add( CorreoDao.parsearCuentaCorreo(fila) );
                return cuentas;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Fallo al obtener las cuentas de correo de todos los operadores");
            }
        }
        /// <summary>
        /// Same DAO query with the flag set to false, returned as the raw table. The meaning of the
        /// flag is decided inside the DAO.
        /// </summary>
        public DataTable obtenerCuentasCorreoTodosOperadores(string instancia)
        {
            try
            {
                return CorreoDao.obtenerCuentasCorreoTodosOperadores(instancia, false);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Fallo al obtener las cuentas de correo de todos los operador");
            }
        }
        /// <summary>
        /// Makes one account line the operator's default in the DAO. A missing account is reported
        /// as not found.
        /// </summary>
        public void hacerCuentaCorreoPredeterminada(string instancia, int codOperador, int linea)
        {
            try
            {
                CorreoDao.hacerCuentaCorreoPredeterminada(instancia, codOperador, linea);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Cuenta de correo no encontrada");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Fallo al establecer una cuenta de correo como predeterminada");
            }
        }
        /// <summary>
        /// Resets the account's ignored-messages setting in the DAO. A missing account is reported
        /// as not found, and other errors as a configuration failure.
        /// </summary>
        public void dejarDeIgnorarMensajesCuenta(string instancia, int codOperador, int linea)
        {
            try
            {
                CorreoDao.dejarDeIgnorarMensajesCuenta(instancia, codOperador, linea);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Cuenta de correo no encontrada");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Fallo al cambiar la configuración de la cuenta");

            }
        }
        #endregion
        #region Carpetas
        /// <summary>
        /// Returns the operator's folder tree rows as treeview objects, as the DAO builds them.
        /// </summary>
        public List<treeview> obtenerCarpetasCorreo(string instancia, int codOperador)
        {
            try
            {
                return CorreoDao.obtenerCarpetasCorreo(instancia, codOperador);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Fallo al obtener las carpetas del árbol de correo del operador " + codOperador);
            }
        }
        /// <summary>
        /// Parses a dotted path and asks the DAO for the next free position below it. For '0.3.2'
        /// the node is 0, child 3 becomes -1 because sending-side child 3 is stored as negative,
        /// and the sub-child is '2'. For the root '0' the child index is -2 and the sub-child is
        /// null.
        /// </summary>
        public int obtenerSiguienteCarpeta(string instancia, string rutaCarpeta, int codOperador)
        {
            try
            {
                // Only the first character is read as the node here, so the tree number is taken
                // as a single digit.
                int node = Convert.ToInt32(rutaCarpeta.Substring(0, 1));
                string[] childs = rutaCarpeta.Split('.');
                int childIndex;
                if (rutaCarpeta.Length > 1)
                {
                    childIndex = Convert.ToInt32(childs[1]);
                    if (node == 0 && childIndex == 3)//Las carpetas de salida (hermanas de "Enviados") son negativos
                    {
                        childIndex = -1;
                    }
                }
                else
                {
                    // -2 marks a path with no child segment, that is, a tree root such as '1'.
                    childIndex = -2;
                }

                string subChild = null;

                if (childs.Length > 2)
                    subChild = rutaCarpeta.Substring(childs[0].Length + childs[1].Length + 2);

                return CorreoDao.obtenerSiguienteCarpeta(instancia, node, childIndex, subChild, codOperador);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Fallo al obtener la siguiente carpeta del árbol de correo del operador " + codOperador);

            }
        }
        /// <summary>
        /// Stores the folder exactly as given. Unlike crearSubcarpeta, it computes no position and
        /// does no duplicate check.
        /// </summary>
        public int crearCarpeta(string instancia, treeview carpeta)
        {
            try
            {
                return CorreoDao.crearCarpeta(instancia, carpeta);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Fallo al crear una carpeta");

            }
        }

        /// <summary>
        /// Opens a CorreosImap connection for the account and lets it read the predefined folders,
        /// with the flag set to true. This method keeps the original exception as the inner
        /// exception of the one it throws.
        /// </summary>
        public void ObtenerCarpetasPredefinidas(string instancia, cuencorreo cuenta)
        {
            try
            {
                CorreosImap imap = new CorreosImap(instancia, cuenta);
                imap.ObtenerCarpetasPredefinidas(cuenta, true);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener las carpetas predefinidas de su cuenta", e);
            }
        }

        /// <summary>
        /// Returns the tree number as the whole first segment, unlike the inline parsers that read
        /// only the first character.
        /// </summary>
        int getNode(string ruta)
        {
            return Convert.ToInt32(ruta.Split('.')[0]);
        }

        /// <summary>
        /// Returns the second segment as is. Callers apply the 3 to -1 mapping for the sending side
        /// themselves.
        /// </summary>
        int getChildIndex(string ruta)
        {
            return Convert.ToInt32(ruta.Split('.')[1]);
        }

        string getSubChild(string ruta)
        {
            int indice = IndexOfOccurence(ruta, ".", 2);
            if (indice >= 0)
            {
                return ruta.Substring(indice + 1);
            }
            else
                return "";
        }

        /// <summary>
        /// Returns the index of the nth occurrence of match, or -1. Each search starts one
        /// character past the previous hit, so for 'a.b.c' and 2 the searches find 1 and then 3. If
        /// a search fails, the next one starts from 0 and also fails, so -1 is kept.
        /// </summary>
        int IndexOfOccurence(string s, string match, int occurence)
        {
            int i = -1;
            while (occurence > 0)
            {
                i = s.IndexOf(match, i + 1);
                occurence--;
            }
            return i;
        }

        /// <summary>
        /// Returns the path of a subfolder with the same caption if one already exists directly
        /// under ruta. Otherwise it builds a new folder one level below ruta, stores it, and
        /// returns the new path. Caption comparison is exact and case-sensitive.
        /// </summary>
        public string crearSubcarpeta(string instancia, string ruta, int codOperador, treeview carpeta)
        {
            try
            {
                // Lists the direct children of ruta so that an existing caption is reused instead
                // of creating a second folder with the same name.
                treeview[] carpetaCols = obtenerSubcarpetas(instancia, ruta, codOperador);
                treeview carpetaCol = carpetaCols.Where(folder => folder.Caption == carpeta.Caption).FirstOrDefault();
                if (carpetaCol == null)
                {
                    // The next free position is read before the new folder's coordinates are
                    // filled in, and it becomes the last segment of its sub-child.
                    int siguientePosicion = obtenerSiguienteCarpeta(instancia, ruta, codOperador);

                    carpeta.Node = getNode(ruta);
                    carpeta.ChildIndex = getChildIndex(ruta);
                    if (carpeta.Node == 0 && carpeta.ChildIndex == 3)//Las carpetas de salida (hermanas de "Enviados") son negativos
                        carpeta.ChildIndex = -1;
                    string subchild = getSubChild(ruta);
                    // The new sub-child is the parent's sub-child plus the new position. Parent
                    // '1.2.4' with position 3 gives '4.3', and parent '1.2' with position 3 gives
                    // '3'.
                    carpeta.SubChild = string.IsNullOrEmpty(subchild) ? siguientePosicion.ToString() : subchild + "." + siguientePosicion;
                    carpeta.iCodOpe = codOperador;
                    // Captions longer than 50 characters are cut to 50 before saving. The
                    // duplicate check above compared the uncut caption.
                    if (carpeta.Caption.Length > 50)
                        carpeta.Caption = carpeta.Caption.Substring(0, 50);
                    CorreoDao.crearCarpeta(instancia, carpeta);
                    // The returned path uses the stored ChildIndex, so a folder under the outgoing
                    // tree comes back as "0.-1...", as in the existing-folder branch.
                    return obtenerRutaCarpeta(carpeta);
                }
                else
                    return obtenerRutaCarpeta(carpetaCol);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Fallo al crear una carpeta");

            }
        }
        /// <summary>
        /// Reads one folder by its row id. A missing folder becomes "Carpeta no encontrada".
        /// </summary>
        public treeview buscarCarpeta(string instancia, int id)
        {
            try
            {
                return CorreoDao.buscarCarpeta(instancia, id);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Carpeta no encontrada");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al buscar una carpeta");
            }
        }
        /// <summary>
        /// Uses the same path parsing as obtenerSiguienteCarpeta to find one folder by node, child
        /// index, sub-child and operator. The path and operator are included in the error message.
        /// </summary>
        public treeview buscarCarpeta(string instancia, string ruta, int codOperador)
        {
            try
            {
                int node = Convert.ToInt32(ruta.Substring(0, 1));
                string[] childs = ruta.Split('.');
                int childIndex;
                if (ruta.Length > 1)
                {
                    childIndex = Convert.ToInt32(childs[1]);
                    if (node == 0 && childIndex == 3)//Las carpetas de salida (hermanas de "Enviados") son negativos
                    {
                        childIndex = -1;
                    }
                }
                else
                {
                    childIndex = -2;
                }

                string subChild = null;
                if (childs.Length > 2)
                    subChild = ruta.Substring(childs[0].Length + childs[1].Length + 2);

                return CorreoDao.buscarCarpeta(instancia, node, childIndex, subChild, codOperador);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al buscar una carpeta " + ruta + "-" + codOperador);
            }
        }

        /// <summary>
        /// Rebuilds the folder's path as Node.ChildIndex.SubChild and hands it to the path
        /// overload. With an empty sub-child the path ends in a dot, such as '0.4.', which the
        /// parser turns into an empty sub-child string. A stored child -1 stays -1.
        /// </summary>
        public treeview[] obtenerSubcarpetas(string instancia, int id, int codOperador)
        {
            try
            {
                treeview carpeta = buscarCarpeta(instancia, id);
                return obtenerSubcarpetas(instancia, carpeta.Node + "." + carpeta.ChildIndex + "." + carpeta.SubChild, codOperador);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al buscar una carpeta (" + id + ")");
            }
        }
        /// <summary>
        /// Parses the path the same way as buscarCarpeta and converts each row the DAO returns with
        /// parsearFilaCarpeta. An empty result gives an empty array.
        /// </summary>
        public treeview[] obtenerSubcarpetas(string instancia, string ruta, int codOperador)
        {
            try
            {
                int node = Convert.ToInt32(ruta.Substring(0, 1));
                string[] childs = ruta.Split('.');
                int childIndex;
                if (ruta.Length > 1)
                {
                    childIndex = Convert.ToInt32(childs[1]);
                    if (node == 0 && childIndex == 3)//Las carpetas de salida (hermanas de "Enviados") son negativos
                    {
                        childIndex = -1;
                    }
                }
                else
                {
                    childIndex = -2;
                }

                string subChild = null;
                if (childs.Length > 2)
                    subChild = ruta.Substring(childs[0].Length + childs[1].Length + 2);

                DataTable tablaDatos = CorreoDao.buscarCarpetas(instancia, node, childIndex, subChild, codOperador);
                List<treeview> carpetas = new List<treeview>();
                foreach (DataRow row in tablaDatos.Rows)
                    carpetas.Add(CorreoDao.parsearFilaCarpeta(row));

                return carpetas.ToArray();
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al buscar una carpeta " + ruta + " - " + codOperador);
            }
        }

        /// <summary>
        /// Builds the dotted path of every folder of the operator. There is no try block, so DAO
        /// errors reach the caller unchanged. Outgoing folders keep their stored child index, for
        /// example '0.-1.2'.
        /// </summary>
        public string[] obtenerRutas(string instancia, int codOpe)
        {
            List<treeview> carpetas = CorreoDao.obtenerCarpetasCorreo(instancia, codOpe);

            return carpetas.Select(carpeta => carpeta.Node + "." + carpeta.ChildIndex +
                (string.IsNullOrEmpty(carpeta.SubChild) ? "" : "." + carpeta.SubChild)).ToArray();
        }
        /// <summary>
        /// Renames a folder by id. A missing folder becomes "Carpeta no encontrada".
        /// </summary>
        public void renombrarCarpeta(string instancia, int id, string nombre)
        {
            try
            {
                CorreoDao.renombrarCarpeta(instancia, id, nombre);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Carpeta no encontrada");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al renombrar una carpeta");
            }
        }
        /// <summary>
        /// Reads the folder first to get its tree coordinates and owner, then deletes it together
        /// with its descendants. iCodOpe.Value throws when the stored folder has no operator, which
        /// ends in the generic delete error.
        /// </summary>
        public void eliminarCarpeta(string instancia, int id)
        {
            try
            {
                treeview carpeta = CorreoDao.buscarCarpeta(instancia, id);
                CorreoDao.borrarCarpetaMasHijos(instancia, carpeta.Node, carpeta.ChildIndex, carpeta.SubChild, carpeta.iCodOpe.Value);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Carpeta no encontrada");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al eliminar una carpeta");

            }
        }
        /// <summary>
        /// Requires a path of at least three characters that contains a dot. It only tells tree 1
        /// (received) apart from everything else, and child 3 outside tree 1 becomes -1 before the
        /// DAO checks for any message.
        /// </summary>
        public bool carpetaContieneAlgunMensaje(string instancia, string rutaCarpeta, int codOperador)
        {
            try
            {
                if (string.IsNullOrEmpty(rutaCarpeta) || rutaCarpeta.Length < 3 || !rutaCarpeta.Contains('.'))
                    throw new Exception("Ruta incorrecta");

                bool recibidos = rutaCarpeta[0] == '1';
                string[] childs = rutaCarpeta.Split('.');

                int childIndex = Convert.ToInt32(childs[1]);

                if (!recibidos && childIndex == 3)
                    childIndex = -1;

                string subChild = null;
                if (childs.Length > 2)
                    subChild = rutaCarpeta.Substring(childs[0].Length + childs[1].Length + 2);

                return CorreoDao.carpetaContieneAlgunMensaje(instancia, childIndex, recibidos, subChild, codOperador);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al comprobar si una carpeta tiene mensajes");
            }
        }
  
        #endregion

        /// <param name="instancia"></param>
        /// <param name="rutaCarpeta"></param>
        /// <param name="codOperador"></param>
        /// <param name="verTodos"></param>
        /// <param name="ignorarEliminados">Indica si quiere realizar la búsqueda independientemente de los mensajes eliminados</param>
        /// <param name="codigo"></param>
        /// <param name="iyear"></param>
        /// <param name="esInterno"></param>
        /// <param name="idMaximo"></param>
        /// <param name="icodopor"></param>
        /// <param name="numEmpresa"></param>
        /// <returns></returns>
        #region Mensajes
        public DataTable obtenerMensajes(string instancia, string rutaCarpeta, int codOperador, bool verTodos = false, bool ignorarEliminados = false,
                                int codigo = -1, int iyear = -1, bool esInterno = false, int? idMaximo = null, int icodopor = -1, int numEmpresa = -1, bool soloNoLeidos = false)
        {
            // Lists messages of one folder, or of all folders when verTodos is true. With verTodos
            // the child index stays -1 and no sub-child is passed. The DAO also receives the raw
            // path and the optional filters: code and year, internal flag, highest id, operator,
            // company and unread only.
            try
            {
                // Without verTodos the path must have at least three characters and a dot, so
                // roots such as '1' are rejected here.
                if (!verTodos && (string.IsNullOrEmpty(rutaCarpeta) || rutaCarpeta.Length < 3 || !rutaCarpeta.Contains('.')))
                    throw new Exception("Ruta incorrecta");

                // Tree 1 means received. Any other first character is treated as the sending side,
                // which is where the 3 to -1 mapping applies.
                bool recibidos = rutaCarpeta[0] == '1';
                string[] childs = verTodos ? null : rutaCarpeta.Split('.');
                int childIndex = -1;
                if (!verTodos)
                    childIndex = Convert.ToInt32(childs[1]);

                if (!recibidos && childIndex == 3)
                    childIndex = -1;

                string subChild = null;

                // childs is null when verTodos is set, so a sub-child is only taken from a parsed
                // path.
                if (childs != null ? childs.Length > 2 : false)
                    subChild = rutaCarpeta.Substring(childs[0].Length + childs[1].Length + 2);

                return CorreoDao.obtenerMensajes(instancia, childIndex, recibidos, subChild, codOperador, rutaCarpeta, verTodos, ignorarEliminados, codigo, iyear, esInterno, idMaximo, icodopor, numEmpresa, soloNoLeidos);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al obtener los mensajes de correo");
            }
        }
        /// <summary>
        /// Searches messages with the given filters and limits the search to a folder when a path
        /// is given. An empty path searches everywhere, a path starting with 'I' names an IMAP
        /// folder and is passed whole as the sub-child, '0' or '1' limits the search to one tree,
        /// and a dotted path is parsed as in the other methods.
        /// </summary>
        public DataTable buscarMensajes(string instancia, string remitente, string para, string CC, string asunto, string cuerpo, Nullable<bool> leidos, Nullable<bool> adjuntos,
                                Nullable<DateTime> fechaInicio, Nullable<DateTime> fechaFin, string rutaCarpeta, int codOperador, string prioridad, Nullable<Int16> marca, bool incluirIMAP = false)
        {
            try
            {
                bool? recibidos;
                int? childIndex;
                string subChild;

                // The null-conditional keeps a null path from throwing here. The next branch then
                // handles it as "no folder".
                bool imap = rutaCarpeta?.StartsWith("I") ?? false;

                if (string.IsNullOrEmpty(rutaCarpeta))
                {
                    recibidos = null;
                    childIndex = null;
                    subChild = null;
                } else if (imap)
                {
                    recibidos = null;
                    childIndex = null;
                    subChild = rutaCarpeta;
                }
                else
                {
                    if (string.IsNullOrEmpty(rutaCarpeta))
                    {
                        recibidos = null;
                        childIndex = null;
                        subChild = null;
                    }
                    else if (rutaCarpeta == "0" || rutaCarpeta == "1") // Primer nodo
                    {
                        recibidos = rutaCarpeta == "1";
                        childIndex = null;
                        subChild = null;
                    }
                    else
                    {
                        recibidos = rutaCarpeta[0] == '1';
                        string[] childs = rutaCarpeta.Split('.');

                        childIndex = Convert.ToInt32(childs[1]);

                        if (!recibidos.Value && childIndex == 3)
                            childIndex = -1;

                        subChild = null;

                        if (childs.Length > 2)
                            subChild = rutaCarpeta.Substring(childs[0].Length + childs[1].Length + 2);
                    }
                }
                return CorreoDao.buscarMensajes(instancia, remitente, para, CC, asunto, cuerpo, leidos,
                    adjuntos, fechaInicio, fechaFin, childIndex, recibidos, subChild, codOperador, prioridad, marca, incluirIMAP);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al buscar mensajes de correo");
            }
        }

        /// <summary>
        /// Relative attachment directory of a message: the operator (0 when null), a backslash, and
        /// the message date formatted yyyy-MM-dd, using the current time when the message has no
        /// date. Operator 7 gives '7\' followed by that date.
        /// </summary>
        public string getDirectorioAdjuntosMail(mail mensaje)
        {
            return (mensaje.operador ?? 0).ToString() + "\\" +

                        (mensaje.fecha ?? DateTime.Now).ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Crea en el sistema y BBDD los adjuntos del correo
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="mensaje"></param>
        /// <param name="adjuntos"></param>
        /// <param name="adjuntosAntiguos"></param>
        /// <returns></returns>
        private async Task crearAdjuntosCorreo(string instancia, mail mensaje, List<adjuntoCorreo> adjuntos,
                                        DataTable adjuntosAntiguos, MNGraphContext graphContext = null)
        {
            // All attachments of one message go into the same directory, which is computed once
            // before the loop.
            string subdirectorio = getDirectorioAdjuntosMail(mensaje);

            foreach (adjuntoCorreo adj in adjuntos)
            {
                // adjuntosAntiguos is only passed when a message is updated. An attachment whose
                // name already points inside the mail directory and matches an existing row's
                // Archivo is kept without copying. Its rows are removed from that table, and the
                // caller treats the rows that remain as the ones to delete.
                if (adjuntosAntiguos != null)
                {
                    string dirMail = ObtenerConfiguracion.directorioMail(instancia);
                    if (adj.nombre.StartsWith(dirMail))
                    {
                        string rutaTemporal = adj.nombre.Replace(dirMail, "");
                        // Single quotes are doubled for the DataTable filter syntax, so
                        // O'Brien.pdf is searched as O''Brien.pdf.
                        DataRow[] filas = adjuntosAntiguos.Select("Archivo = '" + rutaTemporal.Replace("'", "''") + "'");
                        if(filas.Length > 0)
                        {
                            foreach (DataRow fila in filas)
                            {
                                adjuntosAntiguos.Rows.Remove(fila);
                            }
                            continue;
                        }
                            
                    }
                }


                string resul;
                // Without in-memory content the file is copied from the path in nombre and
                // recorded under its file name. With content, the bytes are written and nombre is
                // recorded as given. resul is the stored name, which can differ from the original
                // when the copy is renamed.
                if (adj.contenido == null)
                {
                    resul = await servicioEmailer.copiarAdjuntoACarpetaMail(instancia, adj.nombre, null, subdirectorio, graphContext);
                    EmailerDao.crearAdjuntoCorreoEnviado(instancia, mensaje.id,
                        Path.GetFileName(adj.nombre), resul, adj.ContentID,
                        adj.oculto, false);
                }
                else
                {
                    resul = await servicioEmailer.copiarAdjuntoACarpetaMail(instancia, adj.nombre, adj.contenido, subdirectorio, graphContext);
                    EmailerDao.crearAdjuntoCorreoEnviado(instancia, mensaje.id,
                        adj.nombre, resul, adj.ContentID,
                        adj.oculto, false);
                }

                // For a hidden (inline) attachment whose stored name changed, HTML references of
                // the form ="name" are rewritten to ="cid:ContentID" so the body still points at
                // the image. When rutamail is set, the reference replaced is the path relative to
                // that folder.
                if (!string.IsNullOrEmpty(mensaje.texto))
                {
                    string nomb = Path.GetFileName(adj.nombre);
                    if (nomb != resul)
                    {
                        if (adj.oculto)
                        {
                            if (string.IsNullOrEmpty(mensaje.rutamail))
                                mensaje.texto = mensaje.texto.Replace("=\"" + nomb + "\"", "=\"cid:" + adj.ContentID + "\"");
                            else
                                mensaje.texto = mensaje.texto.Replace("=\"" + adj.nombre.Replace(mensaje.rutamail + "\\", "") + "\"",
                                    "=\"cid:" + adj.ContentID + "\"");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Inserts the message first so that a real id exists for the attachment rows. It then
        /// copies the attachments, links the message to a thread when it is a reply, and saves the
        /// row again so the attachment flag, the rewritten body and the conversation id are stored.
        /// Returns the new id.
        /// </summary>
        public async Task<int> crearMensaje(string instancia, mail mensaje, List<adjuntoCorreo> adjuntos, MNGraphContext graphContext = null)
        {
            try
            {
                mensaje.id = CorreoDao.crearMensaje(instancia, mensaje);
                if (adjuntos != null)
                {
                    // The flag counts only visible attachments, so a message whose only
                    // attachments are inline images gets 0.
                    mensaje.adjuntos = adjuntos.Any(x => !x.oculto) ? 1 : 0;
                    try
                    {
                        await crearAdjuntosCorreo(instancia, mensaje, adjuntos, null, graphContext);
                    }
                    catch
                    {
                        // Si ha petado, borra mail y adjuntos
                        marcarMensajeComoEliminado(instancia, mensaje.id);
                        // If copying fails, marcarMensajeComoEliminado first removes the files and
                        // attachment rows already written, and then the row itself is deleted. The
                        // rethrown error reaches the outer catch, which logs it and throws a
                        // generic error naming the subject.
                        CorreoDao.borrarMensaje(instancia, mensaje.id);
                        throw;
                    }
                }

                // Only replies without a thread are linked. EnlazarMensajeAConversacion sets
                // IdConversacion on this object in memory, and the next update stores it.
                if (mensaje.IdConversacion == null && !string.IsNullOrEmpty(mensaje.IdinReplyTo))
                    await EnlazarMensajeAConversacion(instancia, mensaje);

                CorreoDao.actualizarMensaje(instancia, mensaje);

                return mensaje.id;
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al crear el mensaje: '" + mensaje.asunto + "'");
            }
        }

        /// <summary>
        /// crea y registra un correo con el aviso de error de envio
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="correo"></param> Correo que se intentó enviar
        /// <param name="error"></param> Error de tipo SmtpFailedRecipientException que devuelve el correo si no encuentra la direccion
        /// <returns></returns>
        public async Task<mail> MailSmtpFailedRecipientsException(string instancia, mail correo, SmtpFailedRecipientException error)
        {
            // Builds a local notice for an SMTP recipient failure and stores it through
            // crearMensaje with no attachments. SmtpFailedRecipientsException derives from
            // SmtpFailedRecipientException, so the type test picks the multi-recipient case first.
            mail mailerror = new mail();
            mailerror.asunto = "Mensaje sin entregar";
            mailerror.remitente = "Administrador";
            mailerror.destinatario = "Usuario";
            mailerror.texto = "Asunto: " + correo.asunto + Environment.NewLine +
                    "Fecha envío: " + (correo.fecha ?? DateTime.Now).ToString("dd/MM/yyyy HH:mm:ss") + Environment.NewLine + Environment.NewLine + Environment.NewLine +
                    "Los siguientes destinatarios no recibieron el mensaje:";
            if (error is SmtpFailedRecipientsException)
            {
                // Crear echo con el fallo
                SmtpFailedRecipientsException temp = error as SmtpFailedRecipientsException;

                // Each inner failure adds its address and message to the body, separated by blank
                // lines, so three failed recipients give three blocks.
                foreach (SmtpFailedRecipientException failedRecipient in temp.InnerExceptions)
                {
                    mailerror.texto += Environment.NewLine + Environment.NewLine + failedRecipient.FailedRecipient +
                        Environment.NewLine + failedRecipient.Message;
                }
            }
            else
            {
                mailerror.texto += Environment.NewLine + Environment.NewLine + error.FailedRecipient +
                           Environment.NewLine + error.Message;
            }
            // The notice is unread, plain text, owned by the sending message's iCodOpe, and stored
            // with origen 0 and Node 2. Both dates are set to the time it is created.
            mailerror.fecha = DateTime.Now;
            mailerror.fechadescarga = mailerror.fecha;
            mailerror.leido = (short)0;
            mailerror.operador = correo.iCodOpe;
            mailerror.html = (short)0;
            mailerror.origen = 0;
            mailerror.Node = 2;
            // crearMensaje returns the new id. It is also set on the returned object so callers
            // can open the notice.
            mailerror.id = await crearMensaje(instancia, mailerror, null);
            return mailerror;
        }

        /// <summary>
        /// A missing message is reported as "Mensaje no encontrado", and other errors as a generic
        /// search error.
        /// </summary>
        public mail buscarMensaje(string instancia, int id)
        {
            try
            {
                return CorreoDao.buscarMensaje(instancia, id);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Mensaje no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al buscar un mensaje");
            }
        }

        /// <summary>
        /// Looks a message up by its server UID within one account, given by operator and line.
        /// </summary>
        public mail buscarMensajePorUID(string instancia, string msgUidl, int iCodOpe, int iLinea)
        {
            try
            {
                return CorreoDao.buscarMensajePorUID(instancia, msgUidl, iCodOpe, iLinea);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al buscar un mensaje por msgUidl");
            }
        }

        /// <summary>
        /// Looks a message up within one account by an attachment GUID through the DAO.
        /// </summary>
        public mail buscarMensajePorGUIDAdj(string instancia, int iCodOpe, int iLinea, string guid)
        {
            try
            {
                return CorreoDao.buscarMensajePorGUIDAdj(instancia, iCodOpe, iLinea, guid);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al buscar un mensaje por msgUidl");
            }
        }
        /// <summary>
        /// Rebuilds a message's folder path from its stored fields. It returns null when the
        /// message belongs to another operator or has a negative origen, such as the -2 of deleted
        /// messages. Origen 3, Node 2 and SubChild '1' give '1.2.1', and origen 0 with Node -1
        /// gives '0.3'.
        /// </summary>
        public string obtenerRutaMensaje(string instancia, int idMensaje, int codOperador)
        {
            mail mensaje = buscarMensaje(instancia, idMensaje);
            string resultado;
            if (mensaje.operador != codOperador)
                return null;//No hay permisos

            if (mensaje.origen == 0)//Enviados
                resultado = "0";
            else if (mensaje.origen >= 1)//Recibidos
                resultado = "1";
            else
                return null;//No hay permitido

            if (mensaje.Node == -1)//Bandeja de salida
                resultado += ".3";
            else
                resultado += "." + mensaje.Node;

            if (!string.IsNullOrEmpty(mensaje.SubChild))
                resultado += "." + mensaje.SubChild;

            return resultado;
        }

        /// <summary>
        /// True for the outbox, the sent folder and the received-side 1.3 (the RutaNodo values
        /// Salida, Enviados and EnviadosAdj), and for any subfolder of these. The trailing dot in
        /// the prefix checks keeps '0.30' from matching.
        /// </summary>
        public bool esEnviado(string rutaNodos)
        {
            return rutaNodos == "0.3" || rutaNodos.StartsWith("0.3.") || rutaNodos == "0.4" ||
                rutaNodos.StartsWith("0.4.") || rutaNodos == "1.3" || rutaNodos.StartsWith("1.3.");
        }
        #region Archivos adjuntos

        /// <summary>
        /// Reads the attachment row, deletes its file through ServicioEmailer, and then deletes the
        /// row. If the file deletion throws, the row is kept.
        /// </summary>
        public void eliminarAdjuntoMensaje(string instancia, int id, int linea)
        {
            try
            {
                adjuntos aux = CorreoDao.buscarAdjuntoMensaje(instancia, id, linea);
                servicioEmailer.borrarAdjuntoDeCarpetaMail(instancia, aux.Archivo);
                CorreoDao.borrarAdjuntoMensaje(instancia, id, linea);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Adjunto no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al eliminar el adjunto de un mensaje");
            }
        }
        /// <summary>
        /// For each attachment row, removes the file and its properties, keyed by origin Email and
        /// the row's Id. Then it deletes all attachment rows of the message in one DAO call.
        /// </summary>
        private void eliminarTodosAdjuntosMensaje(string instancia, int id)
        {
            DataTable tabla = obtenerAdjuntosMensaje(instancia, id);
            foreach (DataRow fila in tabla.Rows)
            {
                servicioEmailer.borrarAdjuntoDeCarpetaMail(instancia, fila["Archivo"].ToString());
                Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.eliminarPropiedadesadjunPorOrigen(instancia, 0, fila.Field<int>("Id"), (short)propiedadesAdjun.ETipoOrigen.Email);
            }

            CorreoDao.borrarAdjuntosMensaje( instancia, id);
        }
        /// <summary>
        /// Attachments are always removed. A message with neither UID nor Message-Id is deleted
        /// outright. Otherwise the row is overwritten with a stub that has origen -2 and keeps only
        /// its identifiers, owner and account, so lookups by those keys still find it, and
        /// EnlazarMensajeAConversacion stops when it meets one.
        /// </summary>
        public void marcarMensajeComoEliminado(string instancia, int id)
        {
            try
            {
                // Busca mensaje y guarda datos necesarios
                mail datos = CorreoDao.buscarMensaje(instancia, id);
                // Elimina adjuntos
                eliminarTodosAdjuntosMensaje(instancia, id);
                if (string.IsNullOrEmpty(datos.msgUidl) && string.IsNullOrEmpty(datos.mensajeid))
                {
                    // Es un mensaje local o saliente que no consigue enviar, lo eliminamos por completo
                    CorreoDao.borrarMensaje(instancia, datos.id);
                }
                else
                {
                    // Lo marca de forma que ya no interesa
                    mail mensaje = new mail();
                    mensaje.id = id;
                    mensaje.asunto = "Mensaje eliminado";
                    mensaje.operador = datos.operador;
                    mensaje.origen = -2;
                    mensaje.mensajeid = datos.mensajeid;
                    mensaje.msgUidl = datos.msgUidl;
                    mensaje.iCodOpe = datos.iCodOpe;
                    mensaje.iLinea = datos.iLinea;
                    // A previous expiry date is carried into the stub only while it is still in
                    // the future.
                    if (datos.caducidad != null && datos.caducidad > DateTime.Now)
                    {
                        mensaje.caducidad = datos.caducidad;
                    }
                    // The history association is removed before the stub replaces the row, with
                    // the emailer flag set to false.
                    desvincularMensajeDeHistorial(instancia, id, false);
                    CorreoDao.actualizarMensaje(instancia, mensaje);
                }
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Mensaje no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al eliminar un mensaje");
            }
        }
        #endregion
        /// <summary>
        /// Saves a message and, when adjuntos is given, replaces its attachment set. Current rows
        /// are read first, crearAdjuntosCorreo copies new files and removes from that table the
        /// ones still present, and the rows left are deleted afterwards. With null adjuntos, the
        /// attachments and the flag are left as they are.
        /// </summary>
        public async Task actualizarMensaje(string instancia, mail mensaje, List<adjuntoCorreo> adjuntos, MNGraphContext graphContext = null)
        {
            try
            {
                DataTable tabla = obtenerAdjuntosMensaje(instancia, mensaje.id);
                // Guarda adjuntos nuevos
                if (adjuntos != null)
                {
                    // graphContext is passed on so attachment copies in an update use the same
                    // Graph context as the caller.
                    await crearAdjuntosCorreo(instancia, mensaje, adjuntos, tabla, graphContext);
                    // The flag is recomputed from the new list, counting only visible attachments.
                    mensaje.adjuntos = adjuntos.Any(x => !x.oculto) ? 1 : 0;
                    // Elimina adjuntos antiguos.
                    foreach (DataRow fila in tabla.Rows)
                    {
                        // Each leftover attachment is deleted on its own. Failures are ignored, so
                        // one missing file does not stop the update.
                        try
                        {
                            eliminarAdjuntoMensaje(instancia, mensaje.id, Convert.ToInt32(fila["Linea"]));
                        }
                        catch { }
                    }
                }
                // The message row is saved last, after the attachment work. Its body may have had
                // inline references rewritten to cid: by crearAdjuntosCorreo.
                CorreoDao.actualizarMensaje(instancia, mensaje);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Mensaje no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al actualizar un mensaje");
            }
        }
        /// <summary>
        /// Saves the message without touching attachments and without a Graph context.
        /// EnlazarMensajeAConversacion uses it for the answered message.
        /// </summary>
        public async Task actualizarMensaje(string instancia, mail mensaje)
        {
            await actualizarMensaje(instancia, mensaje, null, null);
        }
        /// <summary>
        /// Actualiza el asunto del mensaje
        /// </summary>
        /// <param name="instancia"></param>
        public void modificarAsuntoMensaje(string instancia, int idMensaje, string asunto)
        {
            // Updates only the subject through the DAO. A missing message becomes "Mensaje no
            // encontrado".
            try
            {
                CorreoDao.modificarAsuntoMensaje(instancia, idMensaje, asunto);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Mensaje no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al cambiar el asunto de un mensaje");

            }
        }
        /// <summary>
        /// Establece la maca de un mensaje de correo
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idMensaje"></param>
        /// <param name="marca"></param>
        public void ponerMarcaMensaje(string instancia, int idMensaje, Int16 marca)
        {
            // Stores a follow-up code, such as a TipoMarcaSeguimiento value, in the message's
            // marca field through the DAO.
            try
            {
                CorreoDao.ponerMarcaMensaje(instancia, idMensaje, marca);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Mensaje no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al cambiar la marca de seguimiento de un mensaje");
            }
        }
        /// <summary>
        /// Elimina la asociación entre un correo de correos y uno de la lista de correos de emailer
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="id"></param>
        /// <param name="emailer"></param>
        public void desvincularMensajeDeHistorial(string instancia, int id, bool emailer)
        {
            // emailer chooses which association the DAO removes. marcarMensajeComoEliminado passes
            // false before it replaces a message with a stub.
            try
            {
                CorreoDao.desvincularMensajeDeHistorial(instancia, id, emailer);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Mensaje no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al desvincular un mensaje del historial");
            }
        }
        /// <summary>
        /// Marca como leídos todos los mensajes de una bandeja. Si es -1 marca todos los correos de la cuenta
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="rutaCarpeta"></param>
        /// <param name="codOperador"></param>
        public void marcarTodosMensajesComoLeidos(string instancia, string rutaCarpeta, int codOperador)
        {
            // The path '-1' marks every message of the operator as read. Any other path must have
            // at least three characters and a dot, and is parsed into tree, child and sub-child.
            try
            {
                bool todos = rutaCarpeta == "-1";
                if (!todos && (string.IsNullOrEmpty(rutaCarpeta) || rutaCarpeta.Length < 3 || !rutaCarpeta.Contains('.')))
                    throw new Exception("Ruta incorrecta");

                bool recibidos = rutaCarpeta[0] == '1';
                // Tree 2 updates the deleted or internal space instead of the normal trees.
                bool actualizarEliminados = rutaCarpeta[0] == '2'; // Es un correo eliminado (espacio interno)
                int childIndex = -1;
                string subChild = null;

                if (!todos)
                {
                    string[] childs = rutaCarpeta.Split('.');
                    childIndex = Convert.ToInt32(childs[1]);
                    if (!recibidos && childIndex == 3)
                        childIndex = -1;
                    if (childs.Length > 2)
                        subChild = rutaCarpeta.Substring(childs[0].Length + childs[1].Length + 2);
                }

                CorreoDao.marcarTodosMensajesComoLeidos(instancia, childIndex, recibidos, subChild, codOperador, todos, actualizarEliminados);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al marcar todos los mensajes como leidos");
            }
        }
        /// <summary>
        /// Marca un mensaje como leído o no leído
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idMensaje"></param>
        /// <param name="leido"></param>
        public void marcarMensajeComoLeido(string instancia, int idMensaje, bool leido)
        {
            try
            {
                // Sets or clears the read state of one message by id through the DAO.
                CorreoDao.marcarMensajeComoLeido(instancia, idMensaje, leido);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Mensaje no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al marcar un mensaje como leído");
            }
        }

        /// <summary>
        /// Cambia el tipo (Mensaje recibido, Mensaje interno, mensaje descartado)
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idMensaje"></param>
        /// <param name="tipo"></param>
        public void cambiarTipoMensaje(string instancia, int idMensaje, int tipo)
        {
            try
            {
                // tipo is passed straight to the DAO. A missing message becomes "Mensaje no
                // encontrado".
                CorreoDao.cambiarTipoMensaje(instancia, idMensaje, tipo);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Mensaje no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al cambiar el tipo de un mensaje");
            }
        }

        /// <summary>
        /// Marca un mensaje como leído
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="mensaje"></param>
        public void marcarMensajeComoLeido(string instancia, mail mensaje)
        {
            try
            {
                // -1 is the read value, the same one SincronizarCabeceras treats as read. The
                // whole object is saved, so any other changed fields on it are stored too.
                mensaje.leido = -1;
                CorreoDao.actualizarMensaje(instancia, mensaje);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Mensaje no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al marcar un mensaje como leído");
            }
        }

        /// <summary>
        /// Copia los adjuntos visibles de un mensaje a una actuación de un expediente o cliente.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="idMensaje"></param>
        /// <param name="origen"></param>
        /// <param name="dcto"></param>
        /// <param name="ano"></param>
        /// <param name="dfechaact"></param>
        /// <param name="lineaseg"></param>
        /// <returns></returns>
        public async Task copiarAdjuntosAActuacion(string instancia, int numEmpresa, int idMensaje, int origen, int dcto,
                                    int ano, System.DateTime dfechaact, int lineaseg, MNGraphContext graphContext, bool publicarweb = false)
        {
            // Copies every visible attachment of the message into the history attachments of a
            // case file (origen 1) or client (origen 5), recorded against the given actuación date
            // and line. Hidden attachments are skipped, and files that cannot be found locally or
            // in OneDrive are skipped silently.
            DataTable tabla = obtenerAdjuntosMensaje(instancia, idMensaje);
            string carpetaMail = ObtenerConfiguracion.directorioMail(instancia);

            // The target is the company's history attachments directory for the default path type,
            // plus a case-file or client subdirectory. For any other origen the subdirectory stays
            // null and the loop writes nothing.
            propiedadesAdjun.ETipoRuta tipoRutaDefecto = ObtenerConfiguracion.TipoRutaDefecto(instancia);
            string carpetaGuardar = ObtenerConfiguracion.directorio(instancia, numEmpresa,
                                    ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial, tipoRutaDefecto);
            string subdirectorio = null;
            if (origen == (int)OrigenAsociacion.Expediente)
            {
                subdirectorio = Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerSubdirectorioExpediente(instancia, numEmpresa, dcto, ano);
            }
            else if (origen == (int)OrigenAsociacion.Cliente)
            {
                subdirectorio = Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerSubdirectorioCliente(instancia, numEmpresa, dcto);
            }

            foreach (DataRow fila in tabla.Rows)
            {
                // A null oculto counts as visible, so older rows without the flag are copied.
                if (fila["oculto"] == DBNull.Value || !Convert.ToBoolean(fila["oculto"]))
                {
                    string fichero = Path.Combine(carpetaMail, fila["Archivo"].ToString());
                    byte[] contenido = null;
                    bool existe = false;
                    // With OneDrive the path is recalculated for OneDrive and the content
                    // downloaded, and an empty or null download counts as missing. Otherwise only
                    // the local file is checked and contenido stays null, so the copy reads it
                    // from disk.
                    if (ObtenerConfiguracion.ApiOneDrive)
                    {
                        // Solo aq fichero hay q limpiar el path de invalidchar y añadir el guid si procede
                        fichero = MicrosoftGraph.Drive.OneDrive.CalcularRutaOneDrive(graphContext, instancia, fichero);
                        contenido = await MicrosoftGraph.Drive.OneDrive.ObtenerFichero(graphContext, fichero, true);
                        if (contenido != null && contenido.Length > 0)
                            existe = true;
                    }
                    else if (File.Exists(fichero))
                        existe = true;

                    if (existe)
                    {
                        if (origen == 1)
                        {
                            Entidades.expimage adj = new expimage();
                            adj.inumexp = dcto;
                            adj.iyear = ano;
                            adj.dfechaactuacion = dfechaact;
                            adj.lineaactu = lineaseg;
                            adj.descripcion = fila["Descripcion"].ToString();
                            adj.fechaFTP = DateTime.Now;
                            adj.fecha = dfechaact;
                            adj.publicarweb = publicarweb;

                            // The stored name returned by the copy becomes the entry's imagen. The
                            // entry is then created under the company through ServicioAdjuntos.
                            string resul = await Conversores.Ficheros.copiarAdjuntoACarpeta(instancia, fichero, contenido, carpetaGuardar, subdirectorio, true, graphContext);
                            adj.imagen = resul;

                            Modelo.Factorias.Servicios.ServicioAdjuntos.crearAdjuntoHistorialExpedientes(instancia, numEmpresa, adj);
                        }
                        else if (origen == 5)
                        {
                            Entidades.cliimage adj = new cliimage();
                            adj.icodcli = dcto;
                            adj.dfechaactuacion = dfechaact;
                            adj.lineaactu = lineaseg;
                            adj.descripcion = fila["Descripcion"].ToString();
                            adj.fechaFTP = DateTime.Now;
                            adj.fecha = dfechaact;
                            adj.publicarweb = publicarweb;

                            // Client entries carry no year. Otherwise they are filled the same way
                            // as case-file entries, including the publicarweb flag.
                            string resul = await Conversores.Ficheros.copiarAdjuntoACarpeta(instancia, fichero, contenido, carpetaGuardar, subdirectorio, true, graphContext);
                            adj.imagen = resul;

                            Modelo.Factorias.Servicios.ServicioAdjuntos.crearAdjuntoHistorialClientes(instancia, numEmpresa, adj);
                        }
                    }
                    // Drops the reference to the downloaded bytes before the next row.
                    contenido = null;
                }
            }
        }

        /// <summary>
        /// Creates an actuación in a case file's or client's history for a message and, depending
        /// on modo, copies its visible attachments to it and/or stores the link on the message.
        /// Returns the value of CorreoDao.asociarMensaje in the linking modes, and null in
        /// copiarDatosAActuacion.
        /// </summary>
        public async Task<string> asociarMensaje(string instancia, int numEmpresa, int idMensaje, int origen, int dcto,
                                    int ano, int usuario, short notificada, string notas, bool realizada, bool agenda,
                                    System.DateTime fecha, int Node, string titulo, string tiempo, string horaInicio, string horaFin,
                                    string tipo, int? codigoActuPredef, modoAsociacion modo, config configuracion, int? icodopor,int usucrea, MNGraphContext graphContext)
        {
            try
            {
                // The actuación title is cut to 255 characters.
                string nombreActuacion = Cadenas.truncar(titulo, 255);

                // The actuación date is the date part of fecha. The time part becomes the default
                // start and end hour below.
                System.DateTime dfechaact = fecha.Date;
                // Stays -1 when origen is neither Expediente nor Cliente. The later copy and link
                // steps receive that value as given.
                int lineaseg = -1;

                // En caso de copiar los datos la actuación, hay que buscar más información del correo
                if (modo == modoAsociacion.copiarDatosAActuacion)
                {
                    // In copy mode the message body replaces the notes passed in, with HTML
                    // stripped when the html flag is 1.
                    mail correo = buscarMensaje(instancia, idMensaje);
                    if ((correo.html ?? 0) == 1)
                        notas = RtfToText.StripHTML(correo.texto);
                    else
                        notas = correo.texto;
                }

                if (origen == (int)OrigenAsociacion.Expediente)
                {
                    segexp actuacion = new segexp();

                    actuacion.inumexp = dcto;
                    actuacion.iyear = ano;
                    actuacion.linea = -1;
                    actuacion.dfechaact = dfechaact;
                    actuacion.dfechanotificacion = dfechaact;
                    // Start and end default to the time of fecha. horaInicio and horaFin override
                    // them when they are not empty strings.
                    actuacion.horainiact = Conversores.Fechas.obtenerHoraEnDateTime(fecha.ToString("HH:mm:ss"));
                    actuacion.horafinact = actuacion.horainiact;
                    actuacion.agenda = (short)(agenda ? 1 : 0);
                    actuacion.acturealizada = (short)(realizada ? 1 : 0);
                    actuacion.fecharealizacion = (realizada) ? actuacion.dfechaact : (DateTime?)null;
                    actuacion.publicar = 0;
                    actuacion.sactuacion = nombreActuacion;
                    actuacion.alertas = 0;
                    actuacion.alarmaven = 0;
                    actuacion.subusu = usuario;
                    actuacion.subusucre = usucrea;
                    actuacion.tipoactu = "Actuación";
                    actuacion.tipo= tipo;
                    actuacion.notificada = notificada;
                    actuacion.notas = notas;
                    // facturable follows configuracion.FacturarSEG: 1 gives 1 and any other value
                    // gives 0.
                    actuacion.facturable = (short)(configuracion.FacturarSEG == 1 ? 1 : 0);
                    actuacion.diashabiles = configuracion.diashabiles;
                    // When time reports are on by default, tipohistotr is 2 if the type is an
                    // expense description and 1 otherwise.
                    if (configuracion.bTimeReportPorDefecto) actuacion.tipohistotr = (Int16)(Entidades.IActuacion.EsDescripcionGastoTR(actuacion.tipo) ? 2 : 1);

                    // EL CÓDIGO SIGUIENTE SE MODIFICA SI HORAINI NO ESTÁ EN BLANCO
                    if (horaInicio != "")
                    {
                        actuacion.horainiact = Conversores.Fechas.obtenerHoraEnDateTime(horaInicio);
                    }

                    // EL CÓDIGO SIGUIENTE SE MODIFICA SI HORAFIN NO ESTÁ EN BLANCO
                    if (horaFin != "")
                    {
                        actuacion.horafinact = Conversores.Fechas.obtenerHoraEnDateTime(horaFin);
                    }

                    // TIEMPO EN SEGUNDOS
                    if (tiempo != "")
                        if (tiempo.Length == 6)
                            actuacion.tiempo = Conversores.Fechas.timeToInt(tiempo.Substring(0, 2) + ":" + tiempo.Substring(2, 2) + ":" + tiempo.Substring(4, 2), true);
                        else if (tiempo.Length == 8)
                            actuacion.tiempo = Conversores.Fechas.timeToInt(tiempo, true);

                    // The predefined actuación code is stored as given, and when it resolves to a
                    // record its campo1 to campo3 are copied. Before this, tiempo was parsed from
                    // 'hhmmss' ('013000' read as 01:30:00) or 'hh:mm:ss'. Other lengths and an
                    // empty string leave it unset.
                    actuacion.icodigoactupredef = codigoActuPredef;

                    if (codigoActuPredef != null)
                    {
                        Entidades.actuaci actuacionPredef = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionPredefinida(instancia, numEmpresa, codigoActuPredef.Value);
                        if (actuacionPredef != null)
                        {
                            actuacion.campo1 = actuacionPredef.campo1;
                            actuacion.campo2 = actuacionPredef.campo2;
                            actuacion.campo3 = actuacionPredef.campo3;
                        }
                    }

                    #region Operaciones Actuaciones Calculadas

                    // Calculated-actuación operations run on the filled object before it is saved,
                    // so any fields they change are stored with it.
                    Modelo.Factorias.Servicios.ServicioHistorial.RealizarOperacionesActuCalculadas(instancia, numEmpresa, configuracion, actuacion, actuacion.subusu, true, -1);

                    #endregion

                    // lineaseg is the new actuación's line. It is needed to copy attachments and
                    // to link the message.
                    lineaseg = Modelo.Factorias.Servicios.ServicioHistorial.crearActuacionExpediente(instancia, numEmpresa, actuacion);
                }
                else if (origen == (int)OrigenAsociacion.Cliente)
                {
                    // For clients, a predefined actuación is only applied in the two linking
                    // modes. When found, its alerts, plazo type, type and notes 1 to 5 replace the
                    // defaults, and AsignarCamposOtrosDatos fills the remaining fields.
                    bool predefinida = false;
                    Entidades.actuaci actuPredef = null;
                    if (codigoActuPredef != null && (modo == modoAsociacion.enlazarActuacion || modo == modoAsociacion.enlazarActuacionYCopiarAdjuntos))
                    {
                        actuPredef = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionPredefinida(instancia, numEmpresa, codigoActuPredef.Value);
                        predefinida = actuPredef != null;
                    }

                    segcli actuacion = new segcli();

                    actuacion.icodcli = dcto;
                    actuacion.linea = -1;
                    actuacion.dfechaact = dfechaact;
                    actuacion.dfechanotificacion = dfechaact;
                    actuacion.horainiact = Conversores.Fechas.obtenerHoraEnDateTime(fecha.ToString("HH:mm:ss"));
                    actuacion.horafinact = actuacion.horainiact;
                    actuacion.agenda = (short)(agenda ? 1 : 0);
                    actuacion.acturealizada = (short)(realizada ? 1 : 0);
                    actuacion.fecharealizacion = (realizada) ? actuacion.dfechaact : (DateTime?)null;
                    actuacion.publicar = 0;
                    actuacion.sactuacion = nombreActuacion;
                    actuacion.alertas = predefinida ? actuPredef.alertas : 0;
                    actuacion.alarmaven = 0;
                    actuacion.subusu = usuario;
                    actuacion.subusucre = usucrea;
                    actuacion.tipoactu = predefinida ? actuPredef.tipoplazoseg : "Actuación";
                    actuacion.tipo = predefinida ? actuPredef.tipo : tipo;
                    actuacion.notificada = notificada;
                    // In copy mode predefinida is false, so the message body read above is kept as
                    // the notes.
                    actuacion.notas = predefinida ? actuPredef.notas : notas;
                    actuacion.notas2 = predefinida ? actuPredef.notas2 : "";
                    actuacion.notas3 = predefinida ? actuPredef.notas3 : "";
                    actuacion.notas4 = predefinida ? actuPredef.notas4 : "";
                    actuacion.notas5 = predefinida ? actuPredef.notas5 : "";
                    if (predefinida) Modelo.Factorias.Servicios.ServicioHistorial.AsignarCamposOtrosDatos(actuacion, actuPredef);
                    actuacion.facturable = (short)(configuracion.FacturarSEG == 1 ? 1 : 0);

                    // EL CÓDIGO SIGUIENTE SE MODIFICA SI HORAINI NO ESTÁ EN BLANCO
                    if (horaInicio != "")
                    {
                        actuacion.horainiact = Conversores.Fechas.obtenerHoraEnDateTime(horaInicio);
                    }

                    // EL CÓDIGO SIGUIENTE SE MODIFICA SI HORAFIN NO ESTÁ EN BLANCO
                    if (horaFin != "")
                    {
                        actuacion.horafinact = Conversores.Fechas.obtenerHoraEnDateTime(horaFin);
                    }

                    // TIEMPO EN SEGUNDOS
                    if (tiempo != "")
                        if (tiempo.Length == 6)
                            actuacion.tiempo = Conversores.Fechas.timeToInt(tiempo.Substring(0, 2) + ":" + tiempo.Substring(2, 2) + ":" + tiempo.Substring(4, 2), true);
                        else if (tiempo.Length == 8)
                            actuacion.tiempo = Conversores.Fechas.timeToInt(tiempo, true);

                    actuacion.icodigoactupredef = codigoActuPredef;
                    // Only client entries receive icodopor. The case-file branch does not set it.
                    actuacion.icodopor = icodopor;

                    #region Operaciones Actuaciones Calculadas
                    
                    Modelo.Factorias.Servicios.ServicioHistorial.RealizarOperacionesActuCalculadas(instancia, numEmpresa, configuracion, actuacion, actuacion.subusu, true, -1);

                    #endregion

                    lineaseg = Modelo.Factorias.Servicios.ServicioHistorial.crearActuacionCliente(instancia, numEmpresa, actuacion);
                }

                // Attachments are copied after the actuación exists because they need its line.
                // publicarweb follows configuracion.altaDocWeb.
                if (modo == modoAsociacion.copiarDatosAActuacion || modo == modoAsociacion.enlazarActuacionYCopiarAdjuntos)
                {
                    await copiarAdjuntosAActuacion(instancia, numEmpresa, idMensaje, origen, dcto, ano, dfechaact, lineaseg, graphContext, configuracion.altaDocWeb);
                }

                // Only the linking modes store the association on the message, using the node the
                // caller computed.
                if (modo == modoAsociacion.enlazarActuacion || modo == modoAsociacion.enlazarActuacionYCopiarAdjuntos)
                {
                    return CorreoDao.asociarMensaje(instancia, numEmpresa, idMensaje, origen, dcto, ano, Node, dfechaact, lineaseg);
                }
                // Si ha llegado hasta aqui...
                return null;
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Mensaje no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al asociar un mensaje");
            }
        }


        /// <summary>
        /// Chooses the node stored with an association. destino is 3 when yaAsociado is true and 4
        /// otherwise. A message already at that node gets Node 3 with the sent type and prefix, and
        /// any other node, including null, gets Node 2 with the received ones.
        /// </summary>
        public datosAsociacion getNodeAsociado(bool yaAsociado, int? NodeAntesDeAsociar, string prefijorecibidos, string prefijoenviados, string tiporecibidos, string tipoenviados)
        {
            // Callers pass origen > 0 as yaAsociado. So a received message at node 3 gives 3, a
            // sent message at node 4 gives 3, and a sent message at -1 gives 2.
            int destino = (yaAsociado ? 3 : 4);

            datosAsociacion retorno = new datosAsociacion();

            // Guarda los datos previos a la asociación... Lo que estaba enviado o emailer, continuará igual y los otros cambiarán
            if (NodeAntesDeAsociar == destino)
            {
                retorno.Node = 3;
                retorno.tipo = tipoenviados;
                retorno.prefijo = prefijoenviados;
            }
            else
            {
                retorno.Node = 2;
                retorno.tipo = tiporecibidos;
                retorno.prefijo = prefijorecibidos;
            }
            return retorno;
        }

        /// <summary>
        /// Values for the Respondido marker. EnlazarMensajeAConversacion stores 16 on the message
        /// being answered.
        /// </summary>
        public enum MarcasMail
        {
            MascarasAntiguas = 15,
            Respondido = 16,
        }
        /// <summary>
        /// Asocia un correo con actuaciones de un expediente o cliente. Un correo diferente por actuación
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="usuario"></param>
        /// <param name="idMensaje"></param>
        /// <param name="origen"></param>
        /// <param name="dcto"></param>
        /// <param name="ano"></param>
        /// <param name="notificada"></param>
        /// <param name="notas"></param>
        /// <param name="realizada"></param>
        /// <param name="agenda"></param>
        /// <returns></returns> 
        private async Task<string> asociarMensaje(string instancia, int numEmpresa, int idMensaje, int origen, int dcto,
                                    int ano, int usuario, short notificada, string notas, bool realizada, bool agenda,
                                    int? codigoActuPredef, config configuracion, modoAsociacion modo, int? icodopor, int usucrea, MNGraphContext graphContext)
        {
            try
            {
                // Reads the message to derive the node, type and title prefix from configuration.
                // The title is the prefix followed by the subject, cut to 255 characters.
                mail mensaje = CorreoDao.buscarMensaje(instancia, idMensaje);

                int Node;
                string tipo, prefijo;

                datosAsociacion da = getNodeAsociado(mensaje.origen > 0, mensaje.Node, configuracion.prefijorecibidos, configuracion.prefijoenviados, configuracion.tiporecibidos, configuracion.tipoenviados);
                Node = da.Node;
                tipo = da.tipo;
                prefijo = da.prefijo;

                string nombreActuacion = Cadenas.truncar(prefijo + mensaje.asunto, 255);
                // The download date becomes the actuación date, or DateTime.MinValue when missing.
                // The public overload keeps its date part and uses its time as the default hour,
                // since start, end and time are passed as empty strings.
                System.DateTime dfechaact = mensaje.fechadescarga ?? DateTime.MinValue;

                return await asociarMensaje(instancia, numEmpresa, idMensaje, origen, dcto, ano, usuario, notificada, notas, realizada, agenda,
                            dfechaact, Node, nombreActuacion, "", "", "", tipo, codigoActuPredef, modo, configuracion, icodopor, usucrea, graphContext);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Mensaje no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al asociar un mensaje");
            }
        }
        /// <summary>
        /// Overload with notes. notificada is 0, realizada and agenda come from configuration, and
        /// icodopor is -1.
        /// </summary>
        public async Task<string> asociarMensaje(string instancia, int numEmpresa, int idMensaje, int origen, int dcto,
                                    int ano, int usuario, string notas, int? codigoActuPredef, config configuracion, modoAsociacion modo, int usucrea, MNGraphContext graphContext)
        {
            return await asociarMensaje(instancia, numEmpresa, idMensaje, origen, dcto, ano, usuario, 0, notas, configuracion.actumailrealizada, configuracion.actumailagenda, codigoActuPredef, configuracion, modo, -1, usucrea, graphContext);
        }
        /// <summary>
        /// Overload with notificada and no notes. realizada and agenda come from configuration, and
        /// icodopor is -1.
        /// </summary>
        public async Task<string> asociarMensaje(string instancia, int numEmpresa, int idMensaje, int origen, int dcto,
                                    int ano, int usuario, short notificada, int? codigoActuPredef, config configuracion, modoAsociacion modo, int usucrea, MNGraphContext graphContext)
        {
            return await asociarMensaje(instancia, numEmpresa, idMensaje, origen, dcto, ano, usuario, notificada, null, configuracion.actumailrealizada, configuracion.actumailagenda, codigoActuPredef, configuracion, modo, -1, usucrea , graphContext);
        }
        /// <summary>
        /// Overload with icodopor and neither notes nor notificada, which becomes 0.
        /// </summary>
        public async Task<string> asociarMensaje(string instancia, int numEmpresa, int idMensaje, int origen, int dcto,
                                    int ano, int usuario, int? codigoActuPredef, config configuracion, modoAsociacion modo,int? icodopor, int usucrea, MNGraphContext graphContext)
        {
            return await asociarMensaje(instancia, numEmpresa, idMensaje, origen, dcto, ano, usuario, 0, null, configuracion.actumailrealizada, configuracion.actumailagenda, codigoActuPredef, configuracion, modo, icodopor, usucrea , graphContext);
        }

        /// <summary>
        /// Asocia un correo con una actuación de un expediente ya existente (para multiples mails)
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idMensaje"></param>
        /// <param name="origen"></param>
        /// <param name="dcto"></param>
        /// <param name="ano"></param>
        /// <param name="dfechaact"></param>
        /// <param name="lineaseg"></param>
        /// <returns></returns>
        public string asociarMensajeAActuacion(string instancia, int numEmpresa, int idMensaje, int origen, int dcto,
                                    int ano, System.DateTime dfechaact, int lineaseg)
        {
            try
            {
                // Links a message to an existing actuación without creating one. The node comes
                // from getNodeAsociado with empty type and prefix, because only Node is used.
                mail mensaje = CorreoDao.buscarMensaje(instancia, idMensaje);

                int Node;
                datosAsociacion da = getNodeAsociado(mensaje.origen > 0, mensaje.Node, "", "", "", "");
                Node = da.Node;

                return CorreoDao.asociarMensaje(instancia, numEmpresa, idMensaje, origen, dcto, ano, Node, dfechaact, lineaseg);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al modificar los datos de asociación de un mensaje");
            }
        }
        /// <summary>
        /// Actualiza los datos de asociacion de un mensaje a un expediente o cliente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="idMensaje"></param>
        /// <param name="origen"></param>
        /// <param name="dcto"></param>
        /// <param name="ano"></param>
        /// <param name="Node"></param>
        /// <param name="dfechaact"></param>
        /// <param name="lineaseg"></param>
        public void ponerDatosAsociacionMensaje(string instancia, int numEmpresa, int idMensaje, int origen, int dcto,
                                    int ano, int Node, System.DateTime dfechaact, int lineaseg)
        {
            try
            {
                // Writes the given association data straight through CorreoDao.asociarMensaje,
                // without recomputing the node.
                CorreoDao.asociarMensaje(instancia, numEmpresa, idMensaje, origen, dcto, ano, Node, dfechaact, lineaseg);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al modificar los datos de asociación de un mensaje");
            }
        }

        /// <summary>
        /// Retorna las fichas (Expedientes o clientes) con las que está asociado este correo
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idMensaje"></param>
        /// <returns></returns>
        public DataTable obtenerFichasMensajeAsociado(string instancia, int idMensaje)
        {
            try
            {
                // Unlike most wrappers here, the original exception is rethrown unchanged after
                // logging.
                return CorreoDao.obtenerFichasMensajeAsociado(instancia, idMensaje);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR,
                 instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Client associations pass -1 as the year, and case-file lookups below pass the real year.
        /// </summary>
        public DataTable ObtenerCorreosAsociadosACliente(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return CorreoDao.ObtenerMensajesAsociados(instancia, numEmpresa, (int)OrigenAsociacion.Cliente, icodcli, -1);
            }
            catch(Exception ex)
            {
                LogManager.RecordError("Error al obtener correos cliente: " + ex.ToString());
                throw;
            }
        }

        public DataTable ObtenerCorreosAsociadosExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return CorreoDao.ObtenerMensajesAsociados(instancia, numEmpresa, (int)OrigenAsociacion.Expediente, inumexp, iyear);
            }
            catch (Exception ex)
            {
                LogManager.RecordError("Error al obtener correos expediente: " + ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Retorna las fichas desde las que se qiere obtener un correo
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="usuario"></param>
        /// <param name="origen"></param>
        /// <param name="dcto"></param>
        /// <param name="ano"></param>
        /// <param name="fechaseg"></param>
        /// <param name="lineaseg"></param>
        /// <returns></returns>
        public DataTable obtenerFichasMensajeAsociado(string instancia, int usuario, int origen, int dcto, int? ano,
                                                DateTime fechaseg, int lineaseg)
        {
            try
            {
                // Looks up associations by the given user, origen, code, optional year, history
                // date and line. The original exception is rethrown after logging.
                return CorreoDao.obtenerFichasMensajeAsociado(instancia, usuario, origen, dcto, ano, fechaseg, lineaseg);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Retorna las fichas con las que está asociado el correo de un adjunto
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idAdjun"></param>
        /// <returns></returns>
        public DataTable obtenerFichasMensajeAsociadoAdjunto(string instancia, int idAdjun)
        {
            try
            {
                // Finds the associations of the message that owns the attachment with this id. The
                // original exception is rethrown.
                return CorreoDao.obtenerFichasMensajeAsociadoAdjunto(instancia, idAdjun);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Mueve un mensaje a otra bandeja
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idMensaje"></param>
        /// <param name="ruta"></param>
        public void moverMensaje(string instancia, int idMensaje, string ruta)
        {
            try
            {
                // Moves a message by rewriting its Node and SubChild from a dotted path. This
                // method does not change origen, so the tree digit of the target path is not
                // stored.
                mail mensaje = CorreoDao.buscarMensaje(instancia, idMensaje);
                string[] nodoChild = ruta.Split('.');
                mensaje.Node = Convert.ToInt32(nodoChild[1]);

                // For '0.3.2', Node 3 on tree 0 becomes -1 (the outbox) and the sub-child becomes
                // '2', since IndexOf('.', 2) finds the dot at position 3.
                if (nodoChild[0] == "0" && mensaje.Node == 3)//Bandeja de salida, todos los origenes 0 es bandeja de salida, los 1 de entrada
                    mensaje.Node = -1;

                // For '1.12.4', IndexOf('.', 2) finds the dot at position 4, so SubChild is '4'.
                // Paths with two segments clear SubChild.
                if (nodoChild.Length > 2)
                    mensaje.SubChild = ruta.Substring(ruta.IndexOf(".", 2) + 1);
                else
                    mensaje.SubChild = null;

                CorreoDao.moverMensaje(instancia, mensaje);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Mensaje no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al mover un mensaje");

            }
        }
        /// <summary>
        /// Actualiza dos propiedades del mensaje: la fecha de descarga del correo y la fecha en que se envió
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="id"></param>
        public void marcarMensajeComoEnviado(string instancia, int id)
        {
            try
            {
                // A missing message becomes "Mensaje no encontrado", and other errors a generic
                // error.
                CorreoDao.marcarMensajeComoEnviado(instancia, id);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Mensaje no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al marcar como leido un mensaje");
            }
        }
        /// <summary>
        /// Actualiza el campo messageid de un mensaje
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="id"></param>
        /// <param name="mensajeid"></param>
        public void ActualizarMensajeIdDeUnCorreo(string instancia, int id, string mensajeid)
        {
            try
            {
                // Replaces the stored Message-Id of one message through the DAO.
                CorreoDao.ActualizarMensajeIDMail(instancia, id, mensajeid);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Mensaje no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(string.Format("Error al encontrar el menssageid de un correo: {0}",ex), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al actualizar el menssageid de un correo");
            }
        }

        /// <summary>
        /// Obtiene todos los mensajes pendientes de envíos
        /// Antiguo
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="codOperador"></param>
        /// <returns></returns>
        public List<mail> obtenerPendientesDeEnvio(string instancia, int codOperador, string CuentaMail)
        {
            try
            {
                // Returns the operator's messages that are waiting to be sent for the given
                // account address, as mail objects built by the DAO.
                return CorreoDao.obtenerPendientesDeEnvio(instancia, codOperador, CuentaMail);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al obtener los mensajes pendientes de envío");

            }
        }

        /// <summary>
        /// Obtiene todos los mensajes pendientes de envíos del servicio de envíos automáticos
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <returns></returns>
        public List<mail> obtenerPendientesServicio(string instancia, int numEmpresa)
        {
            try
            {
                // Returns the company's messages queued for the automatic sending service.
                return CorreoDao.obtenerPendientesEnvioServicio(instancia, numEmpresa);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al obtener los mensajes pendientes de envío del servicio de envíos automáticos");

            }
        }
        /// <summary>
        /// Obtiene los hashset de los UIDs que han sido descargado de la cuenta m
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="codOperador"></param>
        /// <param name="iLinea"></param>
        /// <returns></returns>
        public HashSet<string> obtenerUIDsDescargados(string instancia, int codOperador, int iLinea)
        {
            try
            {
                HashSet<string> retorno;
                // The DAO returns a HashSet, so callers can check whether a server UID was already
                // downloaded in constant time.
                retorno = CorreoDao.obtenerUIDsDescargados(instancia, codOperador, iLinea);
                return retorno;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al obtener los UIDs de los mensajes descargados");

            }
        }
        /// <summary>
        /// Obtiene los hashset de los UIDs que han sido caducado de la cuenta m
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="codOperador"></param>
        /// <param name="iLinea"></param>
        /// <returns></returns>
        public HashSet<string> obtenerUIDsCaducados(string instancia, int codOperador, int iLinea)
        {
            try
            {
                HashSet<string> retorno;
                // Same shape as obtenerUIDsDescargados, for UIDs the DAO reports as expired for
                // the account.
                retorno = CorreoDao.obtenerUIDsCaducados(instancia, codOperador, iLinea);
                return retorno;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al obtener los UIDs de los mensajes caducados");

            }
        }
        /// <summary>
        /// Asks the DAO whether a stored message with this Message-Id already has an association.
        /// </summary>
        public bool existeMailConMismoMensajeIdYaAsociado(string instancia, string mensajeid)
        {
            try
            {
                bool retorno;
                retorno = CorreoDao.existeMailConMismoMensajeIdYaAsociado(instancia, mensajeid);
                return retorno;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al obtener los mensajes con UID determinado");

            }
        }

        /// <summary>
        /// Message-Ids already stored for the operator, as a set for quick membership checks.
        /// </summary>
        public HashSet<string> obtenerMensajeIdsDescargados(string instancia, int codOperador)
        {
            try
            {
                return CorreoDao.obtenerMensajeIdsDescargados(instancia, codOperador);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al obtener los Message-Id de los mensajes descargados");

            }
        }
        /// <summary>
        /// Obtiene el número de mensajes no leídos en cada bandeja
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="codOperador"></param>
        /// <returns></returns>
        public Dictionary<string, int> obtenerNoLeidos(string instancia, int codOperador)
        {
            try
            {
                // Builds unread counts keyed by folder path from three DAO queries: the sending
                // side with prefix '0.', received with '1.', and the deleted or internal space
                // with '2.'. Each row holds the count in column 0 and the child key in column 1,
                // and counts that map to the same key are added together.
                Dictionary<string, int> retorno = new Dictionary<string, int>();
                DataTable temp = CorreoDao.obtenerNoLeidos(instancia, false, codOperador, false);
                string prefijoPath = "0.";
                foreach (DataRow row in temp.Rows)//Carpetas de salida
                {
                    // Outbox rows come back with child -1 and are mapped to 3. A row ('-1', 5
                    // unread) and a row ('3', 2 unread) both land on '0.3' with 7.
                    string childPath = prefijoPath + row[1].ToString().Replace("-1", "3");
                    if (retorno.ContainsKey(childPath))
                        retorno[childPath] += Convert.ToInt32(row[0]);
                    else
                        retorno.Add(childPath, Convert.ToInt32(row[0]));
                }

                temp = CorreoDao.obtenerNoLeidos(instancia, true, codOperador, false);
                prefijoPath = "1.";
                foreach (DataRow row in temp.Rows)
                {
                    string childPath = prefijoPath + row[1];
                    if (retorno.ContainsKey(childPath))
                        retorno[childPath] += Convert.ToInt32(row[0]);
                    else
                        retorno.Add(childPath, Convert.ToInt32(row[0]));
                }

                prefijoPath = "2.";
                temp = CorreoDao.obtenerNoLeidos(instancia, false, codOperador, true);
                foreach (DataRow row in temp.Rows) // Carpetas eliminadas
                {
                    string childPath = prefijoPath + row[1];
                    if (retorno.ContainsKey(childPath))
                        retorno[childPath] += Convert.ToInt32(row[0]);
                    else
                        retorno.Add(childPath, Convert.ToInt32(row[0]));
                }

                return retorno;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al obtener el número de mensajes no leídos");

            }
        }

        #endregion

        #region Adjuntos de correos

        public DataTable obtenerAdjuntosMensaje(string instancia, int id, bool getPropiedadesAdjunto = false)
        {
            try
            {
                // Reads attachment rows through EmailerDao with its flag argument set to false.
                // getPropiedadesAdjunto is passed on, and obtenerAdjuntosCorreo sets it to true.
                return EmailerDao.obtenerAdjuntosMensaje(instancia, id, false, getPropiedadesAdjunto);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al obtener los adjuntos de un mensaje de correo");

            }
        }

        public adjuntos buscarAdjuntoMensaje(string instancia, int id, int linea, bool propiedadesAdjun = false)
        {
            try
            {
                // Reads one attachment row of a message by line, with the same fixed false flag as
                // obtenerAdjuntosCorreo.
                return EmailerDao.buscarAdjuntoMensaje(instancia, id, false, linea, propiedadesAdjun);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al obtener un adjunto de un mensaje de correo");

            }
        }
        public adjuntos BuscarAdjuntoMensajePorIdAdjunto(string instancia, int idAdjun)
        {
            try
            {
                // Reads an attachment by its own id, regardless of which message owns it.
                return EmailerDao.BuscarAdjuntoMensajePorIdAdjunto(instancia, idAdjun);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al obtener los adjuntos de un mensaje de correo");
            }
        }
        public string obtenerRutaAdjuntoMensaje(string instancia, int id, int linea, bool emailer)
        {
            try
            {
                // Returns the stored path of one attachment. emailer chooses which store the DAO
                // reads.
                return EmailerDao.obtenerRutaAdjuntoMensaje(instancia, id, linea, emailer);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al obtener la ruta de un adjunto de un mensaje");

            }
        }
        public string obtenerRutaImagenFirma(string instancia, int icodope, int linea, int lineaimagen, bool emailer)
        {
            try
            {
                // Returns the stored path of one signature image, given by operator, signature
                // line and image line.
                return EmailerDao.obtenerRutaImagenFirma(instancia, icodope, linea, lineaimagen, emailer);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al obtener la ruta de un adjunto de un mensaje");

            }
        }

        public bool correoTieneAdjuntosVisibles(string instancia, int idMensaje)
        {
            try
            {
                // True when the DAO finds at least one visible attachment on the message.
                return EmailerDao.correoTieneAdjuntosVisibles(instancia, idMensaje);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al obtener el número de adjuntos de un mensaje");
            }
        }
        #endregion

        /// <summary>
        /// Busca un mensaje por su mensajeid
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="mensajeid"></param>
        /// <returns></returns>
        public mail buscarMensajePorMensajeId(string instancia, int icodope, string mensajeid, bool msgUidlNull, bool ignorarCorreosEnEnviados = false, int? iLineaCuenta = null)
        {
            try
            {
                // The rule code passes -1 as icodope and EnlazarMensajeAConversacion passes the
                // message's operator. The DAO applies the other filters.
                return CorreoDao.buscarMensajePorMensajeId(instancia, icodope, mensajeid, msgUidlNull, ignorarCorreosEnEnviados,iLineaCuenta);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al obtener un mensaje por su mensajeid");
            }
        }
        #region Reglas de correo
        public int crearRegla(string instancia, reglasmail regla, List<condicionesreglasmail> listaCondiciones)
        {
            try
            {
                // Creates the rule first, because its new id must be set on each condition before
                // the condition is stored. With a null list only the rule is written.
                int retorno = CorreoDao.crearRegla(instancia, regla);
                if (listaCondiciones != null)
                {
                    for (int i = 0; i < listaCondiciones.Count; i++)
                    {
                        listaCondiciones[i].idregla = retorno;
                        CorreoDao.crearCondicionRegla(instancia, listaCondiciones[i]);
                    }
                }

                return retorno;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al crear una regla");
            }
        }
        public void actualizarRegla(string instancia, reglasmail regla, List<condicionesreglasmail> listaCondiciones)
        {
            try
            {
                // With a non-null list the rule's conditions are replaced: all are deleted and the
                // list is inserted again. A null list leaves them unchanged, which is how
                // intercambiarPosicionReglas updates only the order.
                CorreoDao.actualizarRegla(instancia, regla);
                if (listaCondiciones != null)
                {
                    CorreoDao.borrarCondicionesRegla(instancia, regla.id);
                    for (int i = 0; i < listaCondiciones.Count; i++)
                    {
                        listaCondiciones[i].idregla = regla.id;
                        CorreoDao.crearCondicionRegla(instancia, listaCondiciones[i]);
                    }
                }
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Regla no encontrada");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al actualizar una regla");

            }
        }
        public reglasmail buscarRegla(string instancia, int id)
        {
            try
            {
                // Reads one rule by id. A missing rule becomes "Regla no encontrada".
                return CorreoDao.buscarRegla(instancia, id);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Regla no encontrada");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al buscar una regla");
            }
        }
        public void borrarRegla(string instancia, int id)
        {
            try
            {
                // Deletes one rule by id. A missing rule becomes "Regla no encontrada".
                CorreoDao.borrarRegla(instancia, id);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Regla no encontrada");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al borrar una regla");
            }
        }
        public DataTable obtenerReglas(string instancia, int codOperador)
        {
            try
            {
                // Returns the operator's rules as a raw table. borrarReglasAsociadasCuenta and
                // obtenerListaReglasActivadas read it.
                return CorreoDao.obtenerReglas(instancia, codOperador);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al obtener las reglas de un operador");

            }
        }
        public void habilitarRegla(string instancia, int idRegla, bool habilitar)
        {
            try
            {
                // Turns a rule on or off through the DAO.
                CorreoDao.habilitarRegla(instancia, idRegla, habilitar);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Regla no encontrada");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al habilitar una regla");

            }
        }
        public List<condicionesreglasmail> obtenerCondicionesRegla(string instancia, int idregla)
        {
            try
            {
                // Maps each condition row to an object. A null condicion becomes an empty string
                // through the + "" concatenation.
                List<condicionesreglasmail> retorno = new List<condicionesreglasmail>();
                DataTable tabla = CorreoDao.obtenerCondicionesRegla(instancia, idregla);
                foreach (DataRow fila in tabla.Rows)
                {
                    condicionesreglasmail temp = new condicionesreglasmail();
                    temp.id = Convert.ToInt32(fila["id"]);
                    temp.idregla = idregla;
                    temp.idcondicion = Convert.ToInt32(fila["idcondicion"]);
                    temp.condicion = fila["condicion"] + "";
                    retorno.Add(temp);
                }
                return retorno;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al obtener las condiciones de una regla");
            }
        }
        public List<reglasmail> obtenerListaReglasActivadas(string instancia, int codOpe)
        {
            // Returns the operator's enabled rules that pass validation. A rule is dropped when
            // its condition or action code is unknown or when the account, folder or case file it
            // names does not resolve. There is no try block, so other errors reach the caller.
            List<reglasmail> retorno = new List<reglasmail>();
            DataTable reglas = obtenerReglas(instancia, codOpe);

            foreach (DataRow fila in reglas.Rows)
            {
                bool correcto = true;
                // Rows with a null or false habilitada are skipped before any field is parsed.
                if (!(fila["habilitada"] is DBNull) && Convert.ToBoolean(fila["habilitada"]))
                {
                    reglasmail regla = new reglasmail();
                    regla.id = Convert.ToInt32(fila["id"]);

                    regla.aplicarA = (reglasmail.enumAplicarA)Convert.ToInt16(fila["aplicarA"]);

                    switch (fila["idcondicion"].ToString())
                    {
                        // Condition 0 needs no value.
                        case "0":
                            regla.idcondicion = 0;
                            break;
                        // Condition 1 holds an account line. The rule survives only if that
                        // account exists for this operator.
                        case "1":
                            regla.idcondicion = 1;
                            if (!(fila["condicion"] is DBNull) && obtenerCuentaRegla(instancia, fila["condicion"].ToString(), codOpe) != null)
                                regla.condicion = fila["condicion"].ToString();
                            else
                                correcto = false;
                            break;
                        // Conditions 2 to 5 need a value that is not blank, which is stored
                        // trimmed.
                        case "2":
                        case "3":
                        case "4":
                        case "5":
                            regla.idcondicion = Convert.ToInt32(fila["idcondicion"]);
                            if (!(fila["condicion"] is DBNull) && !string.IsNullOrEmpty(fila["condicion"].ToString().Trim())) //Comprobar que el origen y el origen trabajador
                                regla.condicion = fila["condicion"].ToString().Trim();
                            else
                                correcto = false;
                            break;
                        default:
                            correcto = false;
                            break;
                    }

                    switch (fila["idaccion"].ToString())
                    {
                        // Action 0 reads its three option columns. idFolder is normalised to '1'
                        // or '0', where '1' means delete the message, as the inline note says.
                        case "0":
                            regla.idaccion = 0;
                            regla.opcionAccion = Convert.ToInt16(fila["opcionAccion"]);
                            regla.opcion2Accion = Convert.ToInt16(fila["opcion2Accion"]);
                            regla.opcionTrabajadorAccion = Convert.ToInt16(fila["opcionTrabajadorAccion"]);
                            if (fila["idFolder"].ToString() == "1")
                            {
                                regla.idFolder = "1"; //"borrar correo"
                            }
                            else
                            {
                                regla.idFolder = "0";
                            }
                            break;
                        // Action 1 needs an idFolder path that obtenerCarpetaRegla can resolve. A
                        // null or unknown path drops the rule.
                        case "1": //marcar leído
                            regla.idaccion = 1;
                            if (!(fila["idFolder"] is DBNull))
                            {
                                if (obtenerCarpetaRegla(instancia, fila["idFolder"].ToString(), codOpe) == null)
                                    correcto = false;
                                else
                                    regla.idFolder = fila["idFolder"].ToString();
                            }
                            else
                            {
                                correcto = false;
                            }
                            break;
                        // Action 2 needs idFolder in the form 'number/number' and an emails value
                        // that is not empty. The rule is kept only if buscarExpediente succeeds
                        // for those numbers.
                        case "2":
                            regla.idaccion = 2;
                            regla.opcionAccion = Convert.ToInt16(fila["opcionAccion"]);
                            string idCarpeta = null;
                            string idOperador = null;
                            if (!(fila["idFolder"] is DBNull) && ((idCarpeta = fila["idFolder"].ToString()).Contains("/")) &&  /*"0/0"*/
                                    !(fila["emails"] is DBNull) && !string.IsNullOrEmpty(idOperador = fila["emails"].ToString()))
                            {

                                string[] partes = idCarpeta.Split('/');
                                try
                                {
                                    // The two parts of idFolder and the emails value are converted
                                    // to ints. Non-numeric text throws here and is caught below,
                                    // dropping the rule.
                                    expedien expTemp = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, Convert.ToInt32(idOperador),
                                        Convert.ToInt32(partes[0]), Convert.ToInt32(partes[1]), true);
                                    regla.idFolder = fila["idFolder"].ToString();
                                    regla.emails = fila["emails"].ToString();
                                    //Solo lo añadimos si existe y tiene permisos
                                }
                                catch
                                {
                                    correcto = false;
                                }
                            }
                            else
                                correcto = false;
                            break;
                        // Actions 3 to 5 only copy the emails column, without validation.
                        case "3": // No leido, abrir y no leer
                            regla.idaccion = 3;
                            regla.emails = fila["emails"].ToString();
                            break;
                        case "4": // Destacar
                            regla.idaccion = 4;
                            regla.emails = fila["emails"].ToString();
                            break;
                        case "5": // No leido, abrir
                            regla.idaccion = 5;
                            regla.emails = fila["emails"].ToString();
                            break;
                        default:
                            correcto = false;
                            break;
                    }
                    // A rule is added only when both switches left correcto true.
                    if (correcto)
                        retorno.Add(regla);
                }
            }
            return retorno;
        }
        /// <summary>
        /// Turns a condition string into an account. Non-numeric text gives null, and otherwise
        /// buscarCuentaCorreo is used for that line.
        /// </summary>
        public cuencorreo obtenerCuentaRegla(string instancia, string condicion, int codOpe)
        {
            int linea;
            if (!int.TryParse(condicion, out linea))
                return null;

            cuencorreo cuenta = buscarCuentaCorreo(instancia, codOpe, linea);

            return cuenta;
        }
        /// <summary>
        /// Resolves an action folder path. Four fixed paths return a treeview with only a caption
        /// and no database lookup. Any other path is looked up, and a failed lookup gives null
        /// instead of an exception.
        /// </summary>
        public treeview obtenerCarpetaRegla(string instancia, string ruta, int codOpe)
        {
            if (string.IsNullOrEmpty(ruta)) return null;

            treeview retorno = new treeview();
            switch (ruta)
            {
                case "0.2": //bandeja de entrada
                    retorno.Caption = "Bandeja de Entrada";
                    return retorno;
                case "0.4": //enviados
                    retorno.Caption = "Elementos enviados";
                    return retorno;
                case "0.5": //borradores
                    retorno.Caption = "Borradores";
                    return retorno;
                case "0.6": //eliminados
                    retorno.Caption = "Elementos eliminados";
                    return retorno;
                default:
                    try
                    {
                        retorno = buscarCarpeta(instancia, ruta, codOpe);
                        return retorno;
                    }
                    catch
                    {
                        return null;
                    }
            }
        }

        /// <summary>
        /// Overload without an IMAP folder, worker matching or Graph context. It forwards with
        /// asociarATrabajador false.
        /// </summary>
        public async Task<Tuple<bool, mail>> ejecutarReglaAsociacionAutomatica(string instancia, mail correo, int numEmpresa, int subusu,
                                                            config configuracion, tipoMensaje aplicarA, bool asociarASusExpedientes, bool asociarAVariosClientes, bool copiarCuerpoANotas)
        {
            // Usado desde los gestores de correo POP

            var tuplaRetorno = await ejecutarReglaAsociacionAutomatica(instancia, correo, numEmpresa, subusu, configuracion, aplicarA, asociarASusExpedientes, asociarAVariosClientes, copiarCuerpoANotas, false, null);

            return new Tuple<bool, mail>(tuplaRetorno.Item1, tuplaRetorno.Item2);
        }

        /// <summary>
        /// Ejecuta la regla de asociación automática de correos con fichas de los clientes del destinatario.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="correo"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="subusu"></param>
        /// <param name="configuracion"></param>
        /// <param name="aplicarA"></param>
        /// <param name="asociarASusExpedientes"></param>
        /// <param name="asociarAVariosClientes"></param>
        /// <param name="copiarCuerpoANotas"></param>
        /// <returns></returns>
        public async Task<Tuple<bool, mail>> ejecutarReglaAsociacionAutomatica(string instancia, mail correo, int numEmpresa, int subusu,
                                                            config configuracion, tipoMensaje aplicarA, bool asociarASusExpedientes, bool asociarAVariosClientes, bool copiarCuerpoANotas, bool asociarATrabajador, MNGraphContext graphContext, treeviewImap carpetaImap = null)
        {
            // Tries to link a message to clients found by e-mail address. Sent mail uses To, Cc
            // and Bcc. Received mail uses the bounced recipient when the subject looks like a
            // delivery failure, and the sender otherwise. Returns whether any client matched,
            // together with the message, which the IMAP branch replaces with the server copy.
            bool retorno = false;
            // A non-null IMAP folder means correo.id holds the IMAP UID, not a local id.
            bool esIMAP = carpetaImap != null;
            List<email> direcciones = null;
            switch (aplicarA)
            {
                case tipoMensaje.Enviado:
                    {

                        // Extrae direcciones del mensaje
                        direcciones = EnvioCorreos.extraerDirecciones(correo.destinatario);
                        direcciones.AddRange(EnvioCorreos.extraerDirecciones(correo.cc));
                        direcciones.AddRange(EnvioCorreos.extraerDirecciones(correo.cco));
                        break;
                    }
                default:
                    {
                        // A received message counts as a bounce when its subject contains any
                        // entry of asuntosUndelivered.
                        bool undelivered = false;
                        if (!string.IsNullOrEmpty(correo.asunto))
                        {
                            foreach (string texto in asuntosUndelivered)
                            {
                                if(System.Globalization.CultureInfo.CurrentCulture.CompareInfo.IndexOf(correo.asunto, texto, System.Globalization.CompareOptions.IgnoreCase) >= 0)
                                {
                                    undelivered = true;
                                    break;
                                }
                            }
                        }
                        if (undelivered)
                        {
                            // 1- Buscar el adjunto que corresponde a la notificación (Solo si estaba capado con el anterior)
                            DataTable tabla = obtenerAdjuntosMensaje(instancia, correo.id);
                            // For bounces, the addresses first come from an attachment described
                            // as 'mensaje.mnmsg', which is read back into a mail. Each such
                            // attachment overwrites the list built from the one before.
                            foreach (DataRow fila in tabla.Rows)
                            {
                                if (fila["Descripcion"].ToString() == "mensaje.mnmsg")
                                {
                                    string ruta = Path.Combine(ObtenerConfiguracion.directorioMail(instancia), fila["Archivo"].ToString());
                                    // With OneDrive the file is read without a local existence
                                    // check.
                                    if (ObtenerConfiguracion.ApiOneDrive || (!ObtenerConfiguracion.ApiOneDrive && File.Exists(ruta)))
                                    {
                                        mail correoAdjunto = await Modelo.Correo.RecepcionCorreosPop3.obtenerMensajeDeFichero(instancia, ruta, graphContext);

                                        // Extrae direcciones del mensaje adjunto
                                        direcciones = EnvioCorreos.extraerDirecciones(correoAdjunto.destinatario);
                                        direcciones.AddRange(EnvioCorreos.extraerDirecciones(correoAdjunto.cc));
                                        direcciones.AddRange(EnvioCorreos.extraerDirecciones(correoAdjunto.cco));
                                    }
                                }
                            }

                            // Si el cuerpo no es HTML, buscamos la dirección del destinatario en el texto del email
                            if (direcciones == null && !string.IsNullOrEmpty(correo.texto) && (correo.html ?? 0) == 0)
                            {
                                // Outlook 365
                                string dir = Cadenas.buscarCadena(correo.texto, "The following recipient(s) could not be reached:" + Environment.NewLine + Environment.NewLine, Environment.NewLine, 0);
                                // Plain-text bounces: the text between the "could not be reached"
                                // header and the next line break is taken, trying CRLF line
                                // endings first and then LF.
                                if (string.IsNullOrEmpty(dir))
                                    dir = Cadenas.buscarCadena(correo.texto, "The following recipient(s) could not be reached:\n\n", "\n", 0);
                                if (!string.IsNullOrEmpty(dir))
                                {
                                    dir = dir.Trim();
                                    direcciones = new List<email>();
                                    direcciones.Add(new email(dir, ""));
                                }
                                else
                                {
                                    // dar soporte a "Your message wasn't delivered to ... because the address couldn't be found. Check for typos or unnecessary spaces and try again:"
                                    // También a "Your message wasn't delivered to ... because the address couldn't be found or is unable to receive mail."
                                    int indice = correo.texto.IndexOf("copy of the message");
                                    // Otherwise, the text after the next 'To: ' line that follows
                                    // the 'copy of the message' marker is taken as the address.
                                    if (indice >= 0)
                                    {
                                        // Buscamos de nuevo la dirección del destinatario que ha fallado
                                        dir = Conversores.Cadenas.buscarCadena(correo.texto, Environment.NewLine + "To: ", Environment.NewLine, indice);
                                        direcciones = new List<email>();
                                        direcciones.Add(new email(dir, ""));
                                    }
                                }
                                
                            }

                            // With the WelleToCRM setting, a single address that is not blank is
                            // marked as rejected in the client records.
                            if (Modelo.Configuracion.ObtenerConfiguracion.WelleToCRM && direcciones?.Count == 1 && !string.IsNullOrWhiteSpace(direcciones[0].direccion))
                            {
                                Modelo.Factorias.Servicios.ServicioClientes.actualizarEstadoDireccionCorreo(instancia, numEmpresa, direcciones[0].direccion, "rechazado", "");
                            }
                        }

                        // Si es oculto o no hemos encontrado las direcciones del destinatario que no ha recibido, continuamos buscando el remitente

                        if (direcciones == null)
                            direcciones = EnvioCorreos.extraerDirecciones(correo.remitente);
                        break;
                    }
            }

            // Probar la asociación con los remitentes y se asocia
            foreach (email direccion in direcciones)
            {
                // Each address can match several clients, or workers when asociarATrabajador is
                // set.
                string direccionAsociar = direccion.direccion;
                DataTable tabla = Modelo.Factorias.Servicios.ServicioClientes.buscarIcodclisPorEmail(instancia, numEmpresa, direccionAsociar, asociarATrabajador);
                foreach (DataRow fila in tabla.Rows)
                {
                    bool asociarNormal = false;
                    // Only before the first match, for a Message-Id starting with '<' and without
                    // WelleToCRM, another stored copy of the same message is looked up across
                    // operators. If that copy has complete association data, the data is copied
                    // onto this message and no new actuación is created.
                    if (!retorno && !string.IsNullOrEmpty(correo.mensajeid) && correo.mensajeid.StartsWith("<")
                        && !Modelo.Configuracion.ObtenerConfiguracion.WelleToCRM)//Comprobar que el mensajeid es correcto, que comienza por "<"
                    {
                        mail yaAsociado = buscarMensajePorMensajeId(instancia, -1, correo.mensajeid, false);
                        if (yaAsociado != null && yaAsociado.origen > 0 && yaAsociado.usuario != null
                            && yaAsociado.fechaseg != null && yaAsociado.lineaseg != null && yaAsociado.dcto != null
                            && yaAsociado.Node != null)//Ya está asociado a un cliente/expediente, leemos y actualizamos los datos
                        {
                            ponerDatosAsociacionMensaje(instancia, yaAsociado.usuario.Value, correo.id, yaAsociado.origen.Value, yaAsociado.dcto.Value,
                                yaAsociado.ano ?? -1, yaAsociado.Node.Value, yaAsociado.fechaseg.Value, yaAsociado.lineaseg.Value);
                            correo.origen = yaAsociado.origen.Value;
                            correo.usuario = subusu;
                            correo.dcto = yaAsociado.dcto.Value;

                            asociarNormal = false;
                        }
                        else
                        {
                            asociarNormal = true;
                        }
                    }
                    else
                    {
                        asociarNormal = true;
                    }
                    // Any matching row counts as success, whether it was linked anew or copied
                    // from an existing association.
                    retorno = true;
                    if (asociarNormal)
                    {
                        int icodcli = Convert.ToInt32(fila["icodcli"]);
                        int origen = 5; // Cliente
                        int id = correo.id;
                        string notas = null;
                        // With copiarCuerpoANotas the body becomes the actuación notes, with HTML
                        // stripped when the html flag is 1.
                        if (copiarCuerpoANotas)
                        {
                            if ((correo.html ?? 0) == 1)
                            {
                                notas = Conversores.RtfToText.StripHTML(correo.texto);
                            }
                            else
                            {
                                notas = correo.texto;
                            }
                        }

                        int usuario = subusu;
                        // For IMAP, the full message is fetched from the server folder and stored
                        // locally with its attachments. The association uses the new local id, and
                        // correo.id is set back to the UID for the caller.
                        if (esIMAP && correo.iCodOpe != null && correo.iLinea != null)
                        {
                            CorreosImap imap = new CorreosImap(instancia, buscarCuentaCorreo(instancia,
                                correo.iCodOpe.Value, correo.iLinea.Value));
                            List<adjuntoCorreo> adjuntos = new List<adjuntoCorreo>();
                            int idIMAP = correo.id;                            
                            correo = imap.obtenerMensaje(carpetaImap.nombre, correo.id + "", adjuntos, null, true);
                            id = await crearMensaje(instancia, correo, adjuntos, null);
                            correo.id = idIMAP;
                        }

                        // The client link uses origen 5, year -1 and the enlazarActuacion mode.
                        await asociarMensaje(instancia, numEmpresa, id, origen, icodcli, -1, usuario, notas, null, configuracion, modoAsociacion.enlazarActuacion, subusu, graphContext);
                        correo.origen = origen;
                        correo.usuario = usuario;
                        correo.dcto = icodcli;

                        // Buscar los expedientes de este cliente donde es interesado (Esto es para dar funcionalidad extra, únicamente podránasociarse a
                        // Expedientes de el mismo cliente
                        if (asociarASusExpedientes)
                        {
                            // Also links the same local message to every case file of the client,
                            // using origen 1, the case file's year and the same notes.
                            System.Data.DataTable expedientesCliente = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerExpedientesCliente(instancia, numEmpresa, icodcli);

                            foreach (System.Data.DataRow filaExp in expedientesCliente.Rows)
                            {
                                int inumexp = Convert.ToInt32(filaExp["inumexp"]);
                                int iyear = Convert.ToInt32(filaExp["iyear"]);
                                await asociarMensaje(instancia, numEmpresa, id, 1, inumexp, iyear, usuario, notas, null, configuracion, modoAsociacion.enlazarActuacion, subusu ,graphContext);

                                // No insertamos duplicados, ya que la fila del expediente es calculada
                            }
                        }

                        notas = null; // Si no, anexión de textos
                    }
                    
                    // Without asociarAVariosClientes only the first client row of the first
                    // address is processed. The outer break also stops after the first address
                    // even when that address matched nobody.
                    if (!asociarAVariosClientes) // No sigas con el resto de direcciones
                        break;
                }
                if (!asociarAVariosClientes) // No sigas con el resto de direcciones
                    break;

            }
            return new Tuple<bool, mail> (retorno, correo);
        }
        /// <summary>
        /// Swaps the orden values of two rules and saves both, passing null conditions so that
        /// these stay as they are.
        /// </summary>
        public void intercambiarPosicionReglas(string instancia, int idRegla, int idRegla2)
        {
            reglasmail regla = buscarRegla(instancia, idRegla);
            reglasmail regla2 = buscarRegla(instancia, idRegla2);
            int temp = regla.orden;
            regla.orden = regla2.orden;
            regla2.orden = temp;
            actualizarRegla(instancia, regla, null);
            actualizarRegla(instancia, regla2, null);
        }
        /// <summary>
        /// Private wrapper for the DAO step that moves a rule up. A missing rule becomes "Regla no
        /// encontrada".
        /// </summary>
        void subirRegla(string instancia, int idRegla)
        {
            try
            {
                CorreoDao.subirRegla(instancia, idRegla);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Regla no encontrada");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al subir una regla");
            }
        }
        /// <summary>
        /// Private wrapper for the DAO step that moves a rule down, with the same error mapping as
        /// subirRegla.
        /// </summary>
        void bajarRegla(string instancia, int idRegla)
        {
            try
            {
                CorreoDao.bajarRegla(instancia, idRegla);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Regla no encontrada");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al bajar una regla");
            }
        }
        #endregion
        #region Favoritos
        public DataTable obtenerFavoritos(string instancia, int codOpe, bool nodeseado = false, bool obtenerGruposContactos = false)
        {
            try
            {
                // nodeseado selects which kind of favourite the DAO returns.
                DataTable favAddresses = CorreoDao.obtenerFavoritos(instancia, codOpe, nodeseado);

                if (obtenerGruposContactos)
                {
                    if (favAddresses != null)
                    {
                        // Contact-group addresses are merged in and the result is sorted by the
                        // correo column. If there are no rows after the merge, the table is
                        // returned unsorted.
                        favAddresses.Merge(Modelo.Factorias.Servicios.ServicioGruposContactos.ObtenerListaCorreos(instancia, 0, codOpe, true));
                        if (favAddresses.Rows.Count > 0)
                        {
                            return favAddresses.AsEnumerable().OrderBy(mail => mail.Field<string>("correo")).CopyToDataTable();
                        }
                    }
                }
                return favAddresses;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al obtener los favoritos de un operador");
            }
        }
        /// <summary>
        /// Overload that stores a normal favourite (nodeseado false).
        /// </summary>
        public int crearFavorito(string instancia, int codOpe, string correo)
        {
            return crearFavorito(instancia, codOpe, correo, false);
        }

        public int crearFavorito(string instancia, int codOpe, string correo, bool nodeseado)
        {
            try
            {
                // Stores an address as a favourite, or as unwanted when nodeseado is true, and
                // returns the DAO's result.
                return CorreoDao.crearFavorito(instancia, codOpe, correo, nodeseado);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al crear un favorito");

            }
        }
        /// <summary>
        /// The cast selects the bool? overload, so only the normal favourite with this address is
        /// deleted.
        /// </summary>
        public void eliminarFavorito(string instancia, int codOpe, string correo)
        {
            eliminarFavorito(instancia, codOpe, correo, (bool?)false);
        }
        public void eliminarFavorito(string instancia, int codOpe, string correo, bool? nodeseado)
        {
            try
            {
                // nodeseado is passed to the DAO as is, including null.
                CorreoDao.eliminarFavorito(instancia, codOpe, correo, nodeseado);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al eliminar un favorito");
            }
        }
        /// <summary>
        /// Deletes a favourite by its row id.
        /// </summary>
        public void eliminarFavorito(string instancia, int id)
        {
            try
            {
                CorreoDao.eliminarFavorito(instancia, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al eliminar un favorito");
            }
        }


        #endregion

        #region Plantillas

        public DataTable obtenerPlantillas(string instancia, int operador, string grupo, bool emailer)
        {
            try
            {
                // Returns templates for an operator and group. emailer chooses which template set
                // the DAO reads.
                return CorreoDao.obtenerPlantillas(instancia, operador, grupo, emailer);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al obtener las plantillas de correo");

            }
        }
        public DataTable obtenerPlantillasRecientes(string instancia, int operador, List<int> plantillasRecientes, bool emailer)
        {
            try
            {
                // Returns the templates whose ids are in plantillasRecientes.
                return CorreoDao.obtenerPlantillasRecientes(instancia, operador, plantillasRecientes, emailer);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al obtener las plantillas recientes de correo");
            }
        }

        /// <summary>
        /// Copies a template file into the templates folder, which is the mail directory with
        /// 'Adjuntos' replaced by 'Plantillas', and returns its name relative to that folder. For
        /// HTML files the sibling 'name_archivos' folder is copied as well.
        /// </summary>
        private string copiarAdjuntoACarpetaMailPlantillas(string instancia, string ruta)
        {

            int posicion = 1;
            string carpetaGuardar = ObtenerConfiguracion.directorioMail(instancia).Replace("Adjuntos", "Plantillas");
            String nombreFichero = Path.GetFileName(ruta);
            string nombreFicheroAux = Path.GetFileName(nombreFichero);
            // Adds a trailing backslash, because the folder and the file name are joined by
            // concatenation.
            if (!(carpetaGuardar[carpetaGuardar.Length - 1] == '\\'))
                carpetaGuardar += "\\";
            if (!Directory.Exists(carpetaGuardar))
                Directory.CreateDirectory(carpetaGuardar);

            // Si existe el fichero se cambia la ruta para que haya posibilidad de convivencia
            while (File.Exists(carpetaGuardar + nombreFicheroAux))
            {
                // While the name is taken, a random-number folder is put in front of it, so
                // 'a.htm' becomes something like '12345\a.htm'. Each retry adds another level in
                // front of the previous one.
                posicion++;
                nombreFicheroAux = new Random().Next() + @"\" + nombreFicheroAux;
            }
            carpetaGuardar += nombreFicheroAux;

            // Creates the directory of the final path, which covers any random folders added
            // above.
            string carpetaAsunto = Path.GetDirectoryName(carpetaGuardar);
            if (!Directory.Exists(carpetaAsunto))
            {
                Directory.CreateDirectory(carpetaAsunto);
            }
            File.Copy(ruta, carpetaGuardar);
            
            // Si es un archivo html hay que mover la carpeta de archivos adjuntos
            string carpetaArchivos = Path.GetDirectoryName(ruta) + "\\" + Path.GetFileNameWithoutExtension(ruta) + "_archivos";
            // Companion files go to '<name>_archivos' next to the copied file. They are read with
            // Conversores.Ficheros.ReadAllBytes and written over any files already there.
            string destino = carpetaAsunto +"\\"+ Path.GetFileNameWithoutExtension(nombreFicheroAux) + "_archivos\\";
            if (Directory.Exists(carpetaArchivos))
            {
                string[] archivos = Directory.GetFiles(carpetaArchivos);

                if (!Directory.Exists(destino))
                    Directory.CreateDirectory(destino);

                foreach (string nombArchivo in archivos)
                {
                    string nombArchivoAux = Path.GetFileName(nombArchivo);
                    string rutaGuardado = destino + nombArchivoAux;
                    File.WriteAllBytes(rutaGuardado, Conversores.Ficheros.ReadAllBytes(nombArchivo));
                }
            }
            
            // The relative name, including any random folders, is what crearPlantilla_old stores
            // as ubicacion.
            return nombreFicheroAux;
        }

        /// <summary>
        /// Deletes a template file given relative to the templates folder, after first deleting its
        /// '_archivos' folder. Nothing is deleted when the file itself is missing.
        /// </summary>
        private void borrarAdjuntoDeCarpetaMailPlantillas(string instancia, string ruta)
        {
            string carpetaGuardar = ObtenerConfiguracion.directorioMail(instancia).Replace("Adjuntos", "Plantillas");
            string carpetaInicial = carpetaGuardar + ruta;
            string carpetaArchivos = Path.GetDirectoryName(carpetaInicial) + "\\" + Path.GetFileNameWithoutExtension(ruta) + "_archivos\\";
            if (File.Exists(carpetaInicial))
            {
                if (Directory.Exists(carpetaArchivos))
                {
                    Directory.Delete(carpetaArchivos, true);
                }
                File.Delete(carpetaInicial);
            }
        }

        public async Task<mailplantillas> crearPlantilla(string instancia, mailplantillas plantilla, bool emailer, List<string> imagenes)
        {
            try
            {
                // Inserts the template to get its id. Each image is then copied to the mail
                // folder, recorded as a template attachment, and, if the copy got another name,
                // renamed in the text. The template is saved again only when images were given.
                plantilla.id = CorreoDao.crearPlantilla(instancia, plantilla, emailer);
                if (imagenes != null)
                {
                    foreach (string imagen in imagenes)
                    {
                        string temp = await servicioEmailer.copiarAdjuntoACarpetaMail(instancia, imagen, null);
                        string nomb = Path.GetFileName(imagen);
                        if (nomb != temp)
                            plantilla.texto = plantilla.texto.Replace(Path.GetFileName(imagen), temp);
                        CorreoDao.crearAdjuntoPlantilla(instancia, plantilla.id, temp, emailer);
                    }
                    // Actualiza la plantilla
                    CorreoDao.actualizarPlantilla(instancia, plantilla, emailer);
                }
                return plantilla;
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al crear una plantilla");

            }
        }

        public async Task<mailplantillas> crearPlantilla(string instancia, string nombre, int operador, string texto, string grupo,
                                string asunto, List<string> imagenes, bool emailer)
        {
            // Builds the template object from the separate values and forwards it to the object
            // overload.
            mailplantillas retorno = new mailplantillas();
            retorno.nombre = nombre;
            retorno.texto = texto;
            retorno.asunto = asunto;
            retorno.grupo = grupo;
            retorno.operador = operador;
            return await crearPlantilla(instancia, retorno, emailer, imagenes);
        }
        public mailplantillas crearPlantilla_old(string instancia, string nombre, string rutaFichero, int operador,
            string grupo, string asunto, bool emailer)
        {
            // File-based variant. It copies the file into the templates folder and stores its
            // relative name as ubicacion. A missing file raises an exception before anything is
            // written.
            if (File.Exists(rutaFichero))
            {
                try
                {
                    mailplantillas plantilla = new mailplantillas();
                    plantilla.nombre = nombre;
                    plantilla.ubicacion = copiarAdjuntoACarpetaMailPlantillas(instancia, rutaFichero);
                    plantilla.operador = operador;
                    plantilla.asunto = asunto;
                    plantilla.grupo = grupo;
                    plantilla.id = CorreoDao.crearPlantilla(instancia, plantilla, emailer);
                    return plantilla;
                }
                catch (Exception e)
                {
                    LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                    throw new Exception("Error al crear una plantilla");

                }
            }
            else
                throw new Exception("No se ha encontrado el fichero '" + rutaFichero + "'");
        }
        public void eliminarPlantilla(string instancia, int id, bool emailer)
        {
            // Deletes the attachment files first, then the attachment rows, then the template row.
            try
            {
                DataTable tabla = CorreoDao.obtenerAdjuntosPlantilla(instancia, id, emailer);
                foreach (DataRow fila in tabla.Rows)
                {
                    servicioEmailer.borrarAdjuntoDeCarpetaMail(instancia, fila["ruta"].ToString());
                }
                CorreoDao.borrarAdjuntosPlantilla(instancia, id, emailer);
                CorreoDao.eliminarPlantilla(instancia, id, emailer);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Plantilla no encontrada");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al eliminar una plantilla");

            }
        }
        /// <summary>
        /// Overload for mail templates (emailer false) that returns null instead of throwing when
        /// nothing is found.
        /// </summary>
        public mailplantillas obtenerPlantilla(string instancia, int idPlantilla)
        {
            return obtenerPlantilla(instancia, idPlantilla, false, false);
        }

        public mailplantillas obtenerPlantilla(string instancia, int idPlantilla, bool emailer, bool throwIfNotExists = true)
        {
            mailplantillas plantilla;
            try
            {
                plantilla = CorreoDao.obtenerPlantilla(instancia, idPlantilla, emailer);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al obtener una plantilla");
            }

            // & evaluates both sides, and the result equals &&. A null template throws only when
            // throwIfNotExists is true.
            if (plantilla == null & throwIfNotExists)
                throw new Exception("Plantilla no encontrada");

            return plantilla;
        }
        public mailplantillas buscarPlantilla(string instancia, string nombrePlantilla, bool emailer, bool throwIfNotExists = true)
        {
            mailplantillas retorno;
            try
            {
                // Finds a template by name. A null result is handled the same way as in
                // obtenerPlantilla.
                retorno = CorreoDao.buscarPlantilla(instancia, nombrePlantilla, emailer);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al obtener una plantilla");

            }
            if (retorno == null & throwIfNotExists)
                throw new Exception("Plantilla no encontrada");

            return retorno;
        }
        public async Task actualizarPlantilla(string instancia, mailplantillas plantilla, List<string> imagenes, bool emailer)
        {
            // With images given, the attachment set is rebuilt: old rows are read and deleted, new
            // images are copied and recorded, and only then are the old files removed. Without
            // images only the template row is updated.
            try
            {
                if (imagenes != null)
                {
                    // Elimina los adjuntos antiguos
                    DataTable tablaFirmasBorrar = CorreoDao.obtenerAdjuntosPlantilla(instancia, plantilla.id, emailer);
                    CorreoDao.borrarAdjuntosPlantilla(instancia, plantilla.id, emailer);

                    // Guarda las imagenes
                    foreach (string imagen in imagenes)
                    {
                        string temp = await servicioEmailer.copiarAdjuntoACarpetaMail(instancia, imagen, null);
                        string nomb = Path.GetFileName(imagen);
                        // When the copy got a different name, every occurrence of the original
                        // file name in the text is replaced.
                        if (temp != nomb)
                            plantilla.texto = plantilla.texto.Replace(nomb, temp);
                        CorreoDao.crearAdjuntoPlantilla(instancia, plantilla.id, temp, emailer);
                    }
                    // Elimina todas las imagenes que hubiera antes de modificar
                    if (tablaFirmasBorrar != null)
                    {
                        foreach (DataRow fila in tablaFirmasBorrar.Rows)
                        {
                            servicioEmailer.borrarAdjuntoDeCarpetaMail(instancia, fila["ruta"].ToString());
                        }
                    }
                }
                CorreoDao.actualizarPlantilla(instancia, plantilla, emailer);
            }
            catch (InstanceNotFoundException exc)
            {
                LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Plantilla no encontrada");
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al actualizar una plantilla");
            }
        }

        #endregion

        #region Grupos de plantillas

        public List<mailarbolplantillas> obtenerGruposPlantillasCorreo(string instancia, bool emailer, string rutaCarpetaEmailer = "")
        {
            try
            {
                // Returns the template group tree. rutaCarpetaEmailer is passed to the DAO as
                // given.
                return CorreoDao.obtenerGruposPlantillasCorreo(instancia, emailer, rutaCarpetaEmailer);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Fallo al obtener el árbol de plantillas");
            }
        }

        public mailarbolplantillas obtenerGrupoPlantillasCorreoPorRuta(string instancia, string ruta, bool emailer)
        {
            try
            {
                // Reads one template group by path.
                return CorreoDao.obtenerGrupoPlantillasCorreoPorRuta(instancia, ruta, emailer);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Fallo al obtener el árbol de plantillas");
            }
        }

        public void migrarPlantillasMailAccept(string instancia, string rutaGrupoOrigen, string rutaGrupoDestino)
        {
            try
            {
                // Moves the templates of one group path to another through the DAO.
                CorreoDao.migrarPlantillasGrupo(instancia, rutaGrupoOrigen, rutaGrupoDestino);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Fallo al migrar las plantillas de MN Accept");
            }
        }

        public int obtenerSiguienteGrupoPlantillas(string instancia, string rutaGrupoPlantillas, bool emailer)
        {
            try
            {
                // Returns the next free position below a template group path.
                return CorreoDao.obtenerSiguienteGrupoPlantillas(instancia, rutaGrupoPlantillas, emailer);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Fallo al obtener el siguiente nodo del árbol de plantillas");
            }
        }

        public int crearGrupoPlantillas(string instancia, mailarbolplantillas GrupoPlantillas, bool emailer)
        {
            try
            {
                // Stores a template group object and returns the DAO's result.
                return CorreoDao.crearGrupoPlantillas(instancia, GrupoPlantillas, emailer);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Fallo al crear un nodo del árbol de plantillas");

            }
        }

        public mailarbolplantillas crearGrupoPlantillas(string instancia, string nombre, bool checkDuplicado = true)
        {
            try
            {
                // When checkDuplicado is true, an existing group with the same name is reused.
                // Otherwise, or when none exists, a new group is created.
                mailarbolplantillas retorno = null;
                if (checkDuplicado)
                    retorno = CorreoDao.buscarGrupoPlantilla(instancia, nombre);

                if (retorno == null)
                    retorno = CorreoDao.crearGrupoPlantillas(instancia, nombre);

                return retorno;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Fallo al crear un nodo del árbol de plantillas");

            }
        }


        public mailarbolplantillas buscarGrupoPlantillas(string instancia, int id, bool emailer)
        {
            try
            {
                // Reads a template group by id. A missing group is reported as not found.
                return CorreoDao.buscarGrupoPlantillas(instancia, id, emailer);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Nodo del árbol de plantillas no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al buscar un nodo del árbol de plantillas");
            }
        }

        public mailarbolplantillas buscarGrupoPlantillas(string instancia, string ruta, bool emailer)
        {
            try
            {
                // Reads a template group by path. Errors are all reported as a generic search
                // error.
                return CorreoDao.buscarGrupoPlantillas(instancia, ruta, emailer);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al buscar un nodo del árbol de plantillas");
            }
        }

        public void renombrarGrupoPlantillas(string instancia, int id, string nombre, bool emailer)
        {
            try
            {
                // Renames a template group by id.
                CorreoDao.renombrarGrupoPlantillas(instancia, id, nombre, emailer);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Nodo del árbol de plantillas no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al renombrar un nodo del árbol de plantillas");
            }
        }

        public void eliminarGrupoPlantillas(string instancia, int id, bool emailer)
        {
            try
            {
                // Deletes the group found by id together with every group below its path.
                mailarbolplantillas iGrupoPlantillas = CorreoDao.buscarGrupoPlantillas(instancia, id, emailer);
                CorreoDao.borrarGrupoPlantillasMasHijos(instancia, iGrupoPlantillas.ruta, emailer);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Nodo del árbol de plantillas no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al eliminar un nNodo del árbol de plantillas");

            }
        }
        public bool GrupoPlantillasContieneAlgunMensaje(string instancia, string rutaGrupoPlantillas, bool emailer)
        {
            try
            {
                // True when the group path holds at least one template, per the DAO.
                return CorreoDao.grupoPlantillasContieneAlgunMensaje(instancia, rutaGrupoPlantillas, emailer);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al comprobar si un grupo contiene plantillas");
            }
        }
        #endregion

        public string obtenerRutaCarpeta(treeview carpeta)
        {
            return carpeta.Node + "." + carpeta.ChildIndex + (string.IsNullOrEmpty(carpeta.SubChild) ? "" : "." + carpeta.SubChild);
        }
        #region Adjuntos de plantillas
        public DataTable obtenerAdjuntosPlantillas(string instancia, int idMailplantilla, bool emailer)
        {
            try
            {
                // Returns the attachment rows of one template.
                return CorreoDao.obtenerAdjuntosPlantillas(instancia, idMailplantilla, emailer);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al obtener los adjuntos de la plantilla de correo");
            }
        }

        public void eliminarAdjuntosPlantillas(string instancia, int id, string archivo, bool emailer)
        {
            try
            {
                // Deletes the template attachment file first, then the rows.
                borrarAdjuntoPlantilla(instancia, archivo);
                CorreoDao.eliminarAdjuntosPlantillas(instancia, id, emailer);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Adjunto no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al eliminar los adjuntos de la plantilla de correo");

            }
        }

        public int crearAdjuntosPlantilla(string instancia, int idPlantilla, string archivo, bool emailer)
        {
            try
            {
                // Records a template attachment file and returns the DAO's result.
                return CorreoDao.crearAdjuntosPlantilla(instancia, idPlantilla, archivo, emailer);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al crear los adjuntos de la plantilla de correo");

            }
        }

        public void borrarAdjuntoPlantilla(string instancia, string ruta)
        {
            // The path is the templates folder plus ruta by plain concatenation. A missing file is
            // ignored.
            string carpetaGuardar = ObtenerConfiguracion.directorioMailPlantillas(instancia);
            string carpetaInicial = carpetaGuardar + ruta;
            if (File.Exists(carpetaInicial))
                File.Delete(carpetaInicial);
        }

        public string copiarAdjuntoPlantilla(string instancia, string adjunto)
        {
            try
            {
                // Copies a file into the templates folder under a free name and returns its full
                // path. If 'a.pdf' exists it tries 'a(1).pdf', then 'a(2).pdf', and so on.
                string nombreArchivoOriginal = Path.GetFileName(adjunto);

                // Miramos si ya existe el archivo y copiamos el nombre a uno libre que normalmente tendrá un número entre paréntesis.
                string carpetaGuardar = ObtenerConfiguracion.directorioMailPlantillas(instancia);

                if (!Directory.Exists(carpetaGuardar))
                    Directory.CreateDirectory(carpetaGuardar);

                if (File.Exists(Path.Combine(carpetaGuardar, nombreArchivoOriginal)))
                {
                    int posicion = 1;
                    while (File.Exists(Path.Combine(carpetaGuardar, nombreArchivoOriginal)))
                    {
                        nombreArchivoOriginal = Path.GetFileNameWithoutExtension(adjunto);
                        nombreArchivoOriginal = nombreArchivoOriginal + "(" + Convert.ToString(posicion) + ")" + Path.GetExtension(adjunto);
                        posicion++;
                    }
                }
                nombreArchivoOriginal = Path.Combine(carpetaGuardar, nombreArchivoOriginal);
                string nomFichGuar = Path.GetFileName(nombreArchivoOriginal);
                File.Copy(adjunto, nombreArchivoOriginal);
                return nombreArchivoOriginal;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al copiar el adjunto a la plantilla de correo");

            }
        }
        #endregion

        #region Sincronizador IMAP

        public int crearTreeviewimap(string instancia, treeviewImap treeviewImap)
        {
            try
            {
                // The IMAP methods below call FactoriaDAOs.CorreoDAO directly and log without the
                // instance name.
                return FactoriaDAOs.CorreoDAO.crearTreeviewimap(instancia, treeviewImap);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear treeviewImap");
            }
        }

        public void actualizarTreeviewimap(string instancia, treeviewImap treeviewImap)
        {
            try
            {
                FactoriaDAOs.CorreoDAO.actualizarTreeviewimap(instancia, treeviewImap);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar treeviewImap");
            }
        }

        public void eliminarTreeviewimap(string instancia, int id)
        {
            try
            {
                FactoriaDAOs.CorreoDAO.eliminarTreeviewimap(instancia, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar treeviewImap");
            }
        }

        public treeviewImap buscarTreeviewimap(string instancia, int id)
        {
            try
            {
                return FactoriaDAOs.CorreoDAO.buscarTreeviewimap(instancia, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar treeviewImap");
            }
        }

        public treeviewImap buscarTreeviewimap(string instancia, int iCodOpe, int iLinea, string nombre)
        {
            try
            {
                // Finds an account's IMAP folder by its server name.
                return FactoriaDAOs.CorreoDAO.buscarTreeviewimap(instancia, iCodOpe, iLinea, nombre);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar treeviewImap");
            }
        }

        /// <summary>
        /// Returns the cached IMAP folder list of an account and refreshes it from the server when
        /// the cache is empty or forzarRecarga is set. A refresh creates rows for new server
        /// folders, deletes rows whose folder the server no longer lists, and reads the table
        /// again.
        /// </summary>
        public List<treeviewImap> obtenerCarpetasImap(string instancia, int iCodOpe, int iLinea, bool forzarRecarga, CorreosImap imap)
        {
            DataTable tabla = FactoriaDAOs.CorreoDAO.obtenerCarpetasImap(instancia, iCodOpe, iLinea);
            // datosABorrar starts empty with the same columns. Rows matched during the refresh are
            // moved into it.
            DataTable datosABorrar = tabla.Clone();
            List<treeviewImap> retorno = new List<treeviewImap>();
            if (tabla.Rows.Count == 0 | forzarRecarga)
            {
                // A connection is opened only when the caller passes none.
                if (imap == null)
                    imap = new CorreosImap(instancia, buscarCuentaCorreo(instancia, iCodOpe, iLinea));
                IMAP_r_u_List[] carpetas = imap.obtenerCarpetas();
                foreach (IMAP_r_u_List carpeta in carpetas)
                {
                    // Single quotes are doubled for the Select filter, so Bob's becomes Bob''s. A
                    // null folder name is used unchanged.
                    string nombreParaFiltrar = carpeta.FolderName?.Contains("'") ?? false ? carpeta.FolderName.Replace("'", "''") : carpeta.FolderName;
                    DataRow[] filas = tabla.Select("nombre = '" + nombreParaFiltrar + "'");
                    if (filas.Length == 0) {

                        // A name matched earlier in this pass already sits in datosABorrar, so a
                        // server name that appears twice is not created twice.
                        DataRow[] datosaborrar = datosABorrar.Select("nombre = '" + nombreParaFiltrar + "'");

                        if (datosaborrar.Length == 0)
                        {
                            // Es nueva, la creamos
                            treeviewImap tvi = new treeviewImap();
                            tvi.nombre = carpeta.FolderName;
                            tvi.contenedora = CorreosImap.esCarpetaContenedoraMensajes(carpeta);
                            tvi.iCodOpe = iCodOpe;
                            tvi.iLinea = iLinea;
                            tvi.id = FactoriaDAOs.CorreoDAO.crearTreeviewimap(instancia, tvi);
                        }
                    }
                    else
                    {
                        // The first matching row is taken when cached names repeat.
                        int donde = 0;

                        // Es la misma y no hay que borrarla
                        datosABorrar.ImportRow(filas[donde]);
                        tabla.Rows.Remove(filas[donde]);
                    }
                }
                // Las que quedan en la tabla antigua son las que habían en bbdd y no hay en el servidor, por tanto se borran
                foreach (DataRow fila in tabla.Rows)
                {
                    // Rows left in tabla are folders that were cached but that the server no
                    // longer lists.
                    FactoriaDAOs.CorreoDAO.eliminarTreeviewimap(instancia, (int)fila["id"]);
                }

                // Las de ddatosABorrar no las borro en reserva de que sean necesarias en el SincronizarCabeceras
                tabla = FactoriaDAOs.CorreoDAO.obtenerCarpetasImap(instancia, iCodOpe, iLinea);
            }
            // Montamos el arbol
            foreach (DataRow fila in tabla.Rows)
            {
                // Each row of the final table becomes a treeviewImap through the DAO.
                retorno.Add(FactoriaDAOs.CorreoDAO.getTreeviewimapFromDataRow(fila));
            }
            return retorno;
        }

        public Dictionary<int, int> obtenerNoLeidosCarpetasImap(string instancia, int iCodOpe)
        {
            try
            {
                // Maps IMAP folder id to unread count. A repeated id would make Add throw.
                DataTable datos = FactoriaDAOs.CorreoDAO.obtenerNoLeidosCarpetasImap(instancia, iCodOpe);
                Dictionary<int, int> retorno = new Dictionary<int, int>();
                foreach (DataRow row in datos.Rows)
                {
                    retorno.Add((int)row["id"], (int)row["noLeidos"]);
                }
                return retorno;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los mensajes no leídos en las carpetas Imap");
            }
        }

        public int obtenerNoLeidosCarpetaImap(string instancia, int id)
        {
            try
            {
                // Unread count of one IMAP folder by id.
                return FactoriaDAOs.CorreoDAO.obtenerNoLeidosCarpetaImap(instancia, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los mensajes no leídos en una carpeta Imap");
            }
        }

        public int buscarIdCarpetaImap(string instancia, string nombre, int codope, int linea)
        {
            try
            {
                // Returns the folder id for a server folder name within the account.
                return FactoriaDAOs.CorreoDAO.buscarIdCarpetaImap(instancia, nombre, codope, linea);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los mensajes no leídos en una carpeta Imap");
            }
        }

        /// <summary>
        /// Both paths get a trailing separator before they are passed on, so 'INBOX' and 'Archive'
        /// with '/' become 'INBOX/' and 'Archive/'.
        /// </summary>
        public void actualizarRutasHijosCarpetaImap(string instancia, int icodope, int linea, string ruta, string nuevaRuta, char separador)
        {
            if (!ruta.EndsWith(separador.ToString()))
                ruta += separador;
            if (!nuevaRuta.EndsWith(separador.ToString()))
                nuevaRuta += separador;
            FactoriaDAOs.CorreoDAO.actualizarRutasHijosCarpetaImap(instancia, icodope, linea, ruta, nuevaRuta);
        }

        public void crearCabecerasimap(string instancia, cabecerasImap cabecerasImap)
        {
            try
            {
                FactoriaDAOs.CorreoDAO.crearCabecerasimap(instancia, cabecerasImap);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear cabecerasImap");
            }
        }

        public void actualizarCabecerasimap(string instancia, cabecerasImap cabecerasImap, int? nuevoID = null)
        {
            try
            {
                // nuevoID is passed through to the DAO, and stays null unless the caller gives
                // one.
                FactoriaDAOs.CorreoDAO.actualizarCabecerasimap(instancia, cabecerasImap, nuevoID);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar cabecerasImap");
            }
        }

        public void eliminarCabecerasimap(string instancia, int id, int idTreeviewImap)
        {
            try
            {
                FactoriaDAOs.CorreoDAO.eliminarCabecerasimap(instancia, id, idTreeviewImap);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar cabecerasImap");
            }
        }

        public cabecerasImap buscarCabecerasimap(string instancia, int id, int idTreeviewImap)
        {
            try
            {
                return FactoriaDAOs.CorreoDAO.buscarCabecerasimap(instancia, id, idTreeviewImap);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar cabecerasImap");
            }
        }

        public DataTable obtenerCabecerasImap(string instancia, List<treeviewImap> carpetasImap)
        {
            try
            {
                return FactoriaDAOs.CorreoDAO.obtenerCabecerasImap(instancia, carpetasImap);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception("Error al obtener las cabeceras IMAP de la cuenta", e);
            }
        }

        public DataTable SincronizarCabeceras(string instancia, treeviewImap carpetaImap, CorreosImap imap, DataTable tabla = null, bool enBloque = false, Func<string, treeviewImap, DataRow, int> funcMensaje = null)
        {
            // Syncs one IMAP folder's cached headers with the server. In bulk mode the cache is
            // always reloaded from the database, even when a table is passed, because rows are
            // removed from it below.
            if (tabla == null | enBloque)
                tabla = FactoriaDAOs.CorreoDAO.obtenerCabecerasImap(instancia, carpetaImap.id, false, null); // Obtener caché en UID

            // Groups the cached rows by UID, held in the id column.
            Dictionary<int, List<DataRow>> cacheCabeceras = obtenerCacheCabecerasAgrupadas(tabla);

            // Reads the server's UIDs. Unread and flagged UID lists are fetched only in bulk mode.
            int[] uidsServidor = imap.obtenerListaUids(carpetaImap, imap.cuenta, enBloque, true);
            int[] uidsNoLeidos = enBloque ? imap.obtenerIdsNoLeidos(carpetaImap.nombre, true) : null;
            int[] uidsMarcaSeguimiento = enBloque ? imap.obtenerIdsMarcaSeguimiento(carpetaImap.nombre, true) : null;
            List<int> nuevos = new List<int>();
            DataRow[] vacio = new DataRow[0];

            if (uidsServidor?.Length > 0)
                foreach (int uid in uidsServidor)
                {
                    DataRow[] cabeceras = cacheCabeceras.ContainsKey(uid) ? cacheCabeceras[uid].ToArray() : vacio;
                    // UIDs without a cached row are collected and fetched together below.
                    if (cabeceras.Length == 0)
                    {
                        // Tiene que guardarlo en el sistema
                        nuevos.Add(uid);
                    }
                    else
                    {
                        // Modifica las marcas de leído y de seguimiento que pueda tener
                        if (enBloque)
                        {
                            // A local leido of -1 means read. When it disagrees with the server's
                            // unread list it is updated. Only the first cached row of a UID is
                            // compared.
                            bool nuevoLeido = !uidsNoLeidos.Contains(uid);
                            if (nuevoLeido != ((FactoriaConexionSqlServer.getNullableShort(cabeceras[0]["leido"]) ?? 0) == -1))
                                marcarLeidoCabeceraImap(instancia, uid, carpetaImap.id, nuevoLeido);

                            bool nuevoMarcaSeguimiento = uidsMarcaSeguimiento.Contains(uid);
                            // A UID on the server's flagged list should have marca equal to
                            // MarcaRoja (2) locally. Any mismatch updates the flag.
                            if (nuevoMarcaSeguimiento != ((FactoriaConexionSqlServer.getNullableShort(cabeceras[0]["marca"]) ?? 0) == (int)TipoMarcaSeguimiento.MarcaRoja))
                                marcarSeguimientoCabeceraImap(instancia, uid, carpetaImap.id, nuevoMarcaSeguimiento);

                            // La tabla original de lo que había en el sistema, solo tiene el rastro de lo que se ha borrado.
                            tabla.Rows.Remove(cabeceras[0]);
                        }
                    }
                }

            // In bulk mode each row left in tabla is a cached header whose UID the server no
            // longer has, so it is deleted.
            if (enBloque)
            {
                // Se han quedado los datos que había en local y no están ya en el servidor, habría que borrarlos
                foreach (DataRow fila in tabla.Rows)
                    FactoriaDAOs.CorreoDAO.eliminarCabecerasimap(instancia, (int)fila["id"], carpetaImap.id);
            }

            // Nuevos son los uids que no existen el sistema, hay que montar los objetos en tablas y guardarlos
            List<int> idsNuevos = null;
            if (nuevos.Count > 0)
            {
                // Headers of all new UIDs are fetched in one call, and funcMensaje is passed
                // through.
                DataTable dtNuevos = imap.auxObtenerListaMensajes(imap.cuenta.CuentaMail, carpetaImap, nuevos.ToArray(), true, funcMensaje);//Obtener UID y NO ID, los mensajes se identifican por el uid, no por el id
                // Only bulk mode stores the new headers here. The subject is cut to 400 characters
                // and the sender to 255.
                if (enBloque)
                {
                    idsNuevos = new List<int>();
                    foreach (DataRow dr in dtNuevos.Rows)
                    {
                        cabecerasImap cabImap = new cabecerasImap();
                        cabImap.id = Convert.ToInt32(dr["id"]);
                        cabImap.idTreeviewImap = carpetaImap.id;
                        cabImap.remitente = Cadenas.truncar(FactoriaConexionSqlServer.getNullableString(dr["remitente"]), 255);
                        cabImap.destinatario = FactoriaConexionSqlServer.getNullableString(dr["destinatario"]);
                        cabImap.cc = FactoriaConexionSqlServer.getNullableString(dr["cc"]);
                        cabImap.asunto = Cadenas.truncar(FactoriaConexionSqlServer.getNullableString(dr["asunto"]), 400);
                        cabImap.fecha = FactoriaConexionSqlServer.getNullableDateTime(dr["fecha"]);
                        cabImap.leido = FactoriaConexionSqlServer.getNullableShort(dr["leido"]);
                        cabImap.prioridad = FactoriaConexionSqlServer.getNullableString(dr["prioridad"]);
                        cabImap.adjuntos = (int)dr["adjuntos"];
                        cabImap.marca = System.Convert.ToInt32(dr["marca"]);

                        CorreoDao.crearCabecerasimap(instancia, cabImap);
                        idsNuevos.Add(cabImap.id);
                    }
                }
            }
            // Returns the folder's headers by id. idsNuevos lists the headers just created in bulk
            // mode and is null otherwise.
            return FactoriaDAOs.CorreoDAO.obtenerCabecerasImap(instancia, carpetaImap.id, true, idsNuevos);//Lo devuelve por ID no por UID
        }

        public DataTable obtenerCabecerasImap(string instancia, treeviewImap carpetaImap, CorreosImap imap, Func<string, treeviewImap, DataRow, int> funcMensaje = null)
        {
            DataTable retorno;
            // Without a connection, the cached headers are returned. With one, the folder is
            // synced first in non-bulk mode.
            if (imap == null)
            {
                retorno = FactoriaDAOs.CorreoDAO.obtenerCabecerasImap(instancia, carpetaImap.id, true, null);
            }
            else
            {
                retorno = SincronizarCabeceras(instancia, carpetaImap, imap, funcMensaje: funcMensaje);
            }

            // Adds a 'ruta' column defaulting to 'IMAP' when missing, so each row has a path
            // starting with 'I', the prefix buscarMensajes treats as IMAP.
            if (retorno.Columns["ruta"] == null)
            {
                retorno.Columns.Add(new DataColumn() { ColumnName = "ruta", DataType = typeof(string), DefaultValue = "IMAP" });
            }
            return retorno;
        }

        /// <summary>
        /// Builds a UID-to-rows map, so repeated UIDs in the cache sit together instead of causing
        /// an error.
        /// </summary>
        private Dictionary<int, List<DataRow>> obtenerCacheCabecerasAgrupadas(DataTable tabla)
        {
            Dictionary<int, List<DataRow>> retorno = new Dictionary<int, List<DataRow>>();
            foreach (DataRow fila in tabla.Rows)
            {
                int id = fila.Field<int>("id");
                if (retorno.ContainsKey(id))
                    retorno[id].Add(fila);
                else
                    retorno.Add(id, new List<DataRow>() { fila });
            }
            return retorno;
        }

        /// <summary>
        /// Keys every row by 'folder#uid', so folder 12 and UID 345 give '12#345'. A repeated key
        /// makes Add throw.
        /// </summary>
        private Dictionary<string, DataRow> obtenerCacheCabeceras(DataTable tabla)
        {
            Dictionary<string, DataRow> cacheCabeceras = new Dictionary<string, DataRow>();
            foreach (DataRow fila in tabla.Rows)
            {
                long id = (int)fila["id"];
                long idTI = (int)fila["idTreeviewImap"];

                //Clave única para el diccionario
                string clave = obtenerClaveImap(idTI, id);
                cacheCabeceras.Add(clave, fila);
            }
            return cacheCabeceras;
        }

        private string obtenerClaveImap(long idTreeviewImap, long id)
        {
            return System.Convert.ToString(idTreeviewImap) + "#" + System.Convert.ToString(id);
        }

        /// <summary>
        /// Runs synchronously despite its name. With a connection it does a bulk sync of the
        /// folder; without one it copies that folder's rows from the given table. Either way it
        /// returns a new table sorted by date, newest first.
        /// </summary>
        public DataTable obtenerCabecerasImapAsync(string instancia, treeviewImap carpetaImap, CorreosImap imap, DataTable tablaCabeceras, bool asocAuto = false)
        {       
            DataTable tabla;
            if (imap != null)
            {
                Dictionary<string, DataRow> cacheCabeceras = obtenerCacheCabeceras(tablaCabeceras);
                long desde = carpetaImap?.nextUID ?? -1;
                
                tabla = SincronizarCabeceras(instancia, carpetaImap, imap, tablaCabeceras, true);
            }
            else
            {
                tabla = tablaCabeceras.Clone();

                foreach (DataRow fila in tablaCabeceras.Select("idTreeviewImap = " + carpetaImap.id))
                    tabla.ImportRow(fila);
            }

            // Ordenamos
            DataView dv = tabla.DefaultView;

            dv.Sort = "fecha DESC";

            return dv.ToTable();
        }

        /// <summary>
        /// Returns the ids of the rows in tablaCabeceras that belong to the given folder, in table
        /// order.
        /// </summary>
        private int[] selectIdsTabla(DataTable tablaCabeceras, int idTreeviewImap)
        {
            int mx = tablaCabeceras.Rows.Count;
            List<int> retorno = new List<int>();
                for (int i = 0; i < mx; i++)
                if ((int)tablaCabeceras.Rows[i]["idTreeviewImap"] == idTreeviewImap)
                    retorno.Add((int)tablaCabeceras.Rows[i]["id"]);
            return retorno.ToArray();
        }

        private void borrarUidsEnBloque(string instancia, IEnumerable<int> uidsBorrar, int idTreeviewImap)
        {
            try
            {
                // Deletes UIDs in chunks of SQL_MAXIMO_VALORES_WHERE_IN through Partir, one DAO
                // call per chunk. The inner exception is kept on the rethrown error.
                foreach (IEnumerable<int> parte in uidsBorrar.Partir(SQL_MAXIMO_VALORES_WHERE_IN))
                    FactoriaDAOs.CorreoDAO.eliminarCabecerasimap(instancia, parte, idTreeviewImap);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al borrar las cabeceras de los mensajes en bloque", e);
            }
        }

        public void marcarLeidoCabeceraImap(string instancia, int id, int idTreeviewImap, bool leido)
        {
            try
            {
                // Updates the read flag of one cached header, identified by UID and folder.
                FactoriaDAOs.CorreoDAO.marcarLeidoCabeceraImap(instancia, id, idTreeviewImap, leido);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al cambiar la marca de leído en cabecerasImap");
            }
        }

        public void marcarSeguimientoCabeceraImap(string instancia, int id, int idTreeviewImap, bool leido)
        {
            try
            {
                // The bool argument turns the follow-up flag of one cached header on or off.
                FactoriaDAOs.CorreoDAO.marcarSeguimientoCabeceraImap(instancia, id, idTreeviewImap, leido);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al cambiar la marca de seguimiento en cabecerasImap");
            }
        }

        public void moverMensajeImap(string instancia, int idCabeceraImap, string carpetaAntigua, string carpetaNueva, int codope, int linea)
        {
            try
            {
                // Turns both folder names into ids for the account, then moves the cached header
                // between them.
                int? antiguo = buscarIdCarpetaImap(instancia, carpetaAntigua, codope, linea);
                int? nuevo = buscarIdCarpetaImap(instancia, carpetaNueva, codope, linea);
                if (antiguo != null && nuevo != null)
                    FactoriaDAOs.CorreoDAO.moverMensajeImap(instancia, idCabeceraImap, antiguo.Value, nuevo.Value);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Mensaje no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al mover un mensaje");
            }
        }

        public void moverMensajeImap(string instancia, int idCabeceraImap, int idTreeviewImapOld, int idTreeviewImapNew)
        {
            try
            {
                // Moves a cached header between two folder ids that are already known.
                FactoriaDAOs.CorreoDAO.moverMensajeImap(instancia, idCabeceraImap, idTreeviewImapOld, idTreeviewImapNew);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Mensaje no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al mover un mensaje");
            }
        }

        public void marcarTodosMensajesComoLeidosImap(string instancia, treeviewImap treeview, bool leido)
        {
            try
            {
                // Marks every cached header of one IMAP folder as read or unread.
                FactoriaDAOs.CorreoDAO.marcarLeidoTreeviewImap(instancia, treeview.id, leido);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al marcar todos los mensajes como leidos");
            }
        }

        public Dictionary<string, string> obtenerCorreosIgnorados(string instancia, string email)
        {
            // Reads the configuration section 'IMAPIgnorados-' followed by the address. Values
            // with the same identidad are joined with commas, and no entries give an empty
            // dictionary.
            List<configuracion> temp = FactoriaDAOs.ComunDAO.obtenerConfiguracion(instancia, SECCION_MAIL_IGNORADOS + email);
            Dictionary<string, string> retorno = new Dictionary<string, string>();
            if ((temp?.Count ?? 0) == 0)
                return retorno;
            else
            {
                foreach (configuracion conf in temp)
                {
                    if (retorno.ContainsKey(conf.identidad))
                        retorno[conf.identidad] += "," + conf.valor;
                    else
                        retorno.Add(conf.identidad, conf.valor);
                }
                return retorno;
            }
        }


        #endregion

        public mail buscarMensajePorIdAdjun(string instancia, int idAdjun)
        {
            try
            {
                // Finds the message that owns the attachment with this id.
                return CorreoDao.buscarMensajePorIdAdjun(instancia, idAdjun);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Mensaje no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al buscar un mensaje");
            }
        }

        /// <summary>
        /// Devuelve en un data table todos los textos de los mensajes que encuentre de un expediente o cliente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="codigo"></param>
        /// <param name="iyear"></param>
        /// <returns></returns>
        public DataTable ObtenerSoloTextoMensajes(string instancia, int numEmpresa, int codigo, int iyear = -1)
        {
            try
            {
                // Returns the message texts the DAO finds for a code and an optional year, -1 by
                // default. Errors are logged through RecordError.
                return CorreoDao.ObtenerTextoMensajes(instancia, numEmpresa, codigo, iyear);
            }
            catch (Exception ex)
            {
                LogManager.RecordError("Error al obtener texto de mensajes: " + ex.ToString());
                throw new Exception("Error al buscar en los mensajes.");
            }
        }

        /// <summary>
        /// Obtiene los datos adjuntos de un mensaje que se quiere enviar
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public List<adjuntoCorreo> obtenerAdjuntosCorreo(string instancia, int id)
        {
            // Rebuilds the attachment list of a stored message. The full path is the mail
            // directory plus Archivo by concatenation, a null oculto counts as visible, and
            // estadoFirma is read from the rows requested with the property flag set to true.
            List<adjuntoCorreo> retorno = new List<adjuntoCorreo>();
            foreach (DataRow fila in obtenerAdjuntosMensaje(instancia, id, true).Rows)
            {
                adjuntoCorreo adjunto = new adjuntoCorreo();
                adjunto.oculto = !(fila["oculto"] is DBNull) && Convert.ToBoolean(fila["oculto"]);
                adjunto.ContentID = fila["ContentID"].ToString();
                adjunto.nombre = ObtenerConfiguracion.directorioMail(instancia) + fila["Archivo"].ToString();
                adjunto.estado = fila["estadoFirma"].ToString();
                retorno.Add(adjunto);
            }
            return retorno;
        }

        #region mailconversacion
        public int CrearMailconversacion(string instancia, MailConversacion mailConversacion)
        {
            try
            {
                // Creates a conversation row and returns its id. CrearNuevaConversacion relies on
                // this id.
                return FactoriaDAOs.CorreoDAO.CrearMailconversacion(instancia, mailConversacion);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear mailConversacion");
            }
        }

        public void ActualizarMailconversacion(string instancia, MailConversacion mailConversacion)
        {
            try
            {
                FactoriaDAOs.CorreoDAO.ActualizarMailconversacion(instancia, mailConversacion);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar mailConversacion");
            }
        }

        public void EliminarMailconversacion(string instancia, int id)
        {
            try
            {
                FactoriaDAOs.CorreoDAO.EliminarMailconversacion(instancia, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar mailConversacion");
            }
        }

        public MailConversacion BuscarMailconversacion(string instancia, int id)
        {
            try
            {
                return FactoriaDAOs.CorreoDAO.BuscarMailconversacion(instancia, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar mailConversacion");
            }
        }

        public DataTable BuscarMensajesDeConversacion(string instancia, int idConversacion, out int numeroMensajes, out int masRecientes, DateTime? fechamensaje = null, bool cargaSoloNumMensajes = false)
        {
            try
            {
                // Returns the thread's messages. numeroMensajes is the row count, and masRecientes
                // counts rows dated after fechamensaje, or is 0 when no date is given.
                int respuestas = 0;

                DataTable tabla = CorreoDao.BuscarMensajesDeConversacion(instancia, idConversacion, cargaSoloNumMensajes);
                if (fechamensaje != null)
                    respuestas = tabla.AsEnumerable().Count(fecha => Convert.ToDateTime(fecha["fecha"]) > (fechamensaje ?? DateTime.MinValue));

                numeroMensajes = tabla.Rows.Count;
                masRecientes = respuestas;

                return tabla;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,
                    instancia, "");
                throw new Exception("Error al obtener los mensajes de la conversacion");
            }
        }

        public void CrearNuevaConversacion(string instancia, mail mensaje)
        {
            // Creates a thread named after the subject, cut to 255 characters, and sets its id on
            // the message in memory only. The caller saves the message.
            MailConversacion mailConversacion = new MailConversacion();
            mailConversacion.Nombre = Cadenas.truncar(mensaje.asunto, 255);
            int idmailconversacion = CrearMailconversacion(instancia, mailConversacion);
            mensaje.IdConversacion = idmailconversacion;
        }

        public async Task EnlazarMensajeAConversacion(string instancia, mail mensaje, mail mailOriginal = null)
        {
            // Finds the message being answered by In-Reply-To under the message's operator (0 when
            // null), unless the caller passes it.
            if (mailOriginal == null && !string.IsNullOrEmpty(mensaje.IdinReplyTo))
                mailOriginal = buscarMensajePorMensajeId(instancia, mensaje.operador ?? 0, mensaje.IdinReplyTo, false);

            if (mailOriginal != null)
            {
                // A deleted stub (origen -2) ends the linking, and the new message stays without a
                // thread.
                if ((mailOriginal.origen ?? 0) == -2)
                    return; // No se debe traer el hilo entero
                // A thread is created for the original when it has none. The original is then
                // marked answered with 16, MarcasMail.Respondido, and saved.
                if (mailOriginal.IdConversacion == null)
                {
                    CrearNuevaConversacion(instancia, mailOriginal);
                }
                mailOriginal.Respondido = 16;

                await actualizarMensaje(instancia, mailOriginal);

                // Only the in-memory reply receives the thread id and parent. crearMensaje saves
                // it afterwards.
                mensaje.IdConversacion = mailOriginal.IdConversacion;
                mensaje.MensajePadre = mailOriginal;
            }
        }

        #endregion

        public void CrearMaildestinatarios(string instancia, MailDestinatarios mailDestinatarios)
        {
            try
            {
                // Stores a recipient row for a message through the DAO.
                FactoriaDAOs.CorreoDAO.CrearMailDestinatarios(instancia, mailDestinatarios);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear mailDestinatarios");
            }
        }

        public void ActualizarMaildestinatarios(string instancia, MailDestinatarios mailDestinatarios)
        {
            try
            {
                FactoriaDAOs.CorreoDAO.ActualizarMailDestinatarios(instancia, mailDestinatarios);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar mailDestinatarios");
            }
        }

        public void EliminarMaildestinatarios(string instancia, int id)
        {
            try
            {
                FactoriaDAOs.CorreoDAO.EliminarMailDestinatarios(instancia, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar mailDestinatarios");
            }
        }

        public MailDestinatarios BuscarMaildestinatarios(string instancia, int id)
        {
            try
            {
                return FactoriaDAOs.CorreoDAO.BuscarMailDestinatarios(instancia, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar mailDestinatarios");
            }
        }

        public bool EsMensajeInterno(string instancia, int idmail)
        {
            try
            {
                // Logs through RecordError and rethrows the same exception object.
                return FactoriaDAOs.CorreoDAO.EsMensajeInterno(instancia, idmail);
            }
            catch (Exception e)
            {
                LogManager.RecordError("EsMensajeInterno", e);
                throw e;
            }
        }
    }
}
