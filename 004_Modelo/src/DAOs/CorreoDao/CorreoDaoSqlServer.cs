/*
 * Stores, changes and reads rows of the mail table and its link table mailasociacion in SQL
 * Server, for the database chosen by the instancia argument. Every method follows the same path:
 * it builds a SQL string with named placeholders and a matching List<Parametro>, gets the
 * connection string from Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), and
 * passes both to FactoriaConexionSqlServer.ejecutarConsultaEscritura for writes or
 * ejecutarConsultaLectura for reads. Most writes that target one id check the returned row count
 * and throw InstanceNotFoundException when nothing matched. Linking runs through asociarMensaje,
 * which inserts into mailasociacion and then updates mail; desvincularMensajeDeHistorial undoes
 * this. Readers return a raw DataTable, a HashSet of identifiers, or a list of mail objects built
 * from consultaBuscarMensaje and parsearMensaje.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Management.Instrumentation;

namespace Modelo.DAOs.CorreoDao {
    public partial class CorreoDaoSqlServer {
        /// <summary>
        /// Deletes the mail row with this id. The affected count is kept but never checked, so an
        /// id with no row passes silently, unlike the update methods below.
        /// </summary>
        public void borrarMensaje(String instancia, int id) {
            String consulta = "DELETE mail WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }
        /// <summary>
        /// Removes every adjuntos row whose id column equals idMensaje; nothing is thrown when no
        /// row matches.
        /// </summary>
        public void borrarAdjuntosMensaje(String instancia, int idMensaje) {
            String consulta = "DELETE adjuntos WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", idMensaje));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }
        /// <summary>
        /// Overwrites every column listed in SET for the row whose id is mensaje.id, in a single
        /// statement, so any field left unset on the object is written as well.
        /// </summary>
        public void actualizarMensaje(String instancia, mail mensaje) {
            String consulta = $"UPDATE mail SET remitente = @remitente, cc = @cc, cco = @cco, destinatario = @destinatario, " +
                $"interno = @interno, asunto = @asunto, texto = @texto, fecha = @fecha, tipo = @tipo, leido = @leido, " +
                $"html = @html, bconfirm = @bconfirm, usuario = @usuario, origen = @origen, dcto = @dcto, " +
                $"ano = @ano, fechaseg = @fechaseg, lineaseg = @lineaseg, operador = @operador, Node = @Node, " +
                $"fechadescarga = @fechadescarga, prioridad = @prioridad, confirmar = @confirmar, mensajeid = @mensajeid, " +
                $"SubChild = @SubChild, msgUidl = @msgUidl, caducidad = @caducidad, iCodOpe = @iCodOpe, iLinea = @iLinea, " +
                $"marca = @marca, posponerEnvio = @posponerEnvio, sujetofirma = @sujetofirma, adjuntos = @adjuntos, " +
                   $"recordatorio = @recordatorio, rutamail = @rutamail, idConversacion = @idConversacion, " +
                   $"IdinReplyTo = @IdinReplyTo WHERE id = @id";
            // crearParametrosMensaje must yield one parameter for each @name in the statement plus
            // @id; if a column is added to SET without a matching parameter, SQL Server rejects
            // the command because the variable is undeclared.
            var parametros = crearParametrosMensaje(mensaje);
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);

            // A zero count means no row had that id; the exception text is the id followed by "
            // mail", e.g. id 42 gives "42 mail".
            if (filasAfectadas < 1)
                throw new InstanceNotFoundException(mensaje.id.ToString() + " mail");
        }
        /// <summary>
        /// Writes only Node and SubChild from the object and ignores its other fields; it throws
        /// when no row has mensaje.id.
        /// </summary>
        public void moverMensaje(String instancia, mail mensaje) {
            String consulta = "UPDATE mail SET Node = @Node, SubChild = @SubChild WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", mensaje.id));
            parametros.Add(new Parametro(DbType.String, "Node", mensaje.Node));
            parametros.Add(new Parametro(DbType.String, "SubChild", mensaje.SubChild));
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);

            if (filasAfectadas < 1)
                throw new InstanceNotFoundException(mensaje.id.ToString() + " mail");
        }
        /// <summary>
        /// Replaces only the subject of one message and throws when the id does not exist.
        /// </summary>
        public void modificarAsuntoMensaje(String instancia, int idMensaje, string asunto) {
            String consulta = $"UPDATE mail SET asunto = @asunto WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", idMensaje));
            parametros.Add(new Parametro(DbType.String, "asunto", asunto));
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);

            if (filasAfectadas < 1)
                throw new InstanceNotFoundException(idMensaje.ToString() + " mail");
        }
        /// <summary>
        /// Writes the marca value as Int16 into one message and throws when the id does not exist.
        /// </summary>
        public void ponerMarcaMensaje(String instancia, int idMensaje, short marca) {
            String consulta = $"UPDATE mail SET marca = @marca WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", idMensaje));
            parametros.Add(new Parametro(DbType.Int16, "marca", marca));
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);

            if (filasAfectadas < 1)
                throw new InstanceNotFoundException(idMensaje.ToString() + " mail");
        }
        /// <summary>
        /// Clears a message's link to its tracking record in one of two stores. With emailer true
        /// it resets the tracking columns of the mailemailer row in place. Otherwise it deletes
        /// every mailasociacion row for the message and then resets the mail row.
        /// </summary>
        public void desvincularMensajeDeHistorial(String instancia, int idMensaje, bool emailer) {
            if (emailer) {
                String consulta = $"UPDATE mailemailer SET origen = 0, dcto = null, ano = null, fechaseg = null, lineaseg = null, usuario = null " +
                    "WHERE id = @idMensaje";
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "idMensaje", idMensaje));
                int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);

                if (filasAfectadas < 1)
                    throw new InstanceNotFoundException(idMensaje.ToString() + " mailemailer");
            } else {
                // The delete runs first and its count is not checked, so a message with no
                // associations still goes on to the reset below.
                String consulta = $"DELETE mailasociacion WHERE idmail = @idMensaje";
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "idMensaje", idMensaje));
                int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);

                // Besides clearing the tracking columns and SubChild, the CASE moves the message
                // to another Node: Node 3 becomes 4, and any other value, e.g. 1 or 7, becomes 2.
                // The same parametros list is reused because only @idMensaje is needed.
                consulta = "UPDATE mail SET origen = 0, dcto = null, ano = null, fechaseg = null, lineaseg = null, SubChild = null, " +
                    "Node = CASE Node WHEN 3 THEN 4 ELSE 2 END WHERE id = @idMensaje";
                // The count checked afterwards comes from this mail update, not from the delete
                // above.
                filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);

                if (filasAfectadas < 1)
                    throw new InstanceNotFoundException(idMensaje.ToString() + " mailemailer");
            }
        }
        /// <summary>
        /// Sets leido to -1 and clears confirmar for one operator's messages. With marcarTodos true
        /// every row of that operator changes and Node, asociados, SubChild and mensajesInternos
        /// are ignored. The count is not checked, so matching zero rows is not an error.
        /// </summary>
        public void marcarTodosMensajesComoLeidos(String instancia, int Node, Boolean asociados, String SubChild, int codOperador,
            bool marcarTodos = false, bool mensajesInternos = false) {
            String consultaMarcHaTodosModificar = "UPDATE mail SET leido = -1, confirmar = null WHERE operador = @codOperador ";
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codOperador", codOperador));
            if (!marcarTodos) {
                // asociados true selects origen 1 to 99, false selects origen 0, and
                // mensajesInternos overrides both with origen 100; e.g. asociados true together
                // with mensajesInternos true yields " origen = 100 ".
                string strOrigen = asociados ? " origen >= 1 and origen <100 " : " origen = 0 ";
                if (mensajesInternos) strOrigen = " origen = 100 ";
                // Each fragment carries its own leading and trailing spaces so the keywords stay
                // apart. strOrigen is always one of the fixed literals above, and only Node and
                // SubChild arrive as parameters.
                consultaMarcHaTodosModificar = consultaMarcHaTodosModificar + "AND Node = @Node AND " + strOrigen;
                parametros.Add(new Parametro(DbType.Int32, "Node", Node));
                // A null or empty SubChild matches rows whose SubChild is NULL or empty through
                // ISNULL. Any other value goes through LIKE, so a '%' or '_' inside it acts as a
                // wildcard.
                if (String.IsNullOrEmpty(SubChild))
                    consultaMarcHaTodosModificar += " AND ISNULL(SubChild,'') = '' ";
                else {
                    consultaMarcHaTodosModificar = consultaMarcHaTodosModificar + " AND SubChild LIKE @SUbChild ";
                    parametros.Add(new Parametro(DbType.String, "SubChild", SubChild));
                }
            }
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaMarcHaTodosModificar, parametros, null);
        }
        /// <summary>
        /// Stores -1 when leido is true and 0 when it is false, and clears confirmar in both cases;
        /// it throws when the id does not exist.
        /// </summary>
        public void marcarMensajeComoLeido(String instancia, int idMensaje, Boolean leido) {
            String consultaMarcHaTodosModificar = $"UPDATE mail SET leido = @leido, confirmar = null WHERE id = @idMensaje";
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idMensaje", idMensaje));
            parametros.Add(new Parametro(DbType.Int32, "leido", (leido ? -1 : 0)));
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaMarcHaTodosModificar, parametros);

            if (filasAfectadas < 1) {
                throw new InstanceNotFoundException(idMensaje.ToString() + " mail");
            }
        }
        /// <summary>
        /// Replaces the whole tipo value. ObtenerMensajesAsociados splits this column into the low
        /// four bits and bit 16, so the value written here sets both.
        /// </summary>
        public void cambiarTipoMensaje(String instancia, int idMensaje, int tipo) {
            String consultaCambiarTipoMensaje = $"UPDATE mail SET tipo = @tipo WHERE id = @idMensaje";
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idMensaje", idMensaje));
            parametros.Add(new Parametro(DbType.Int32, "tipo", tipo));
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaCambiarTipoMensaje, parametros);

            if (filasAfectadas < 1) {
                throw new InstanceNotFoundException(idMensaje.ToString() + " mail");
            }
        }

        /// <summary>
        /// Inserts the association row unconditionally, then moves the message to Node and sets its
        /// origen only if the message is still unlinked (origen 0 or NULL). Returns "1." plus Node
        /// when that update hit a row, e.g. Node 7 gives "1.7". Returns null when the message was
        /// already linked or does not exist; the inserted association row stays in place either
        /// way.
        /// </summary>
        public string asociarMensaje(String instancia, int numEmpresa, int idMensaje, int origen, int dcto, int ano, int Node, DateTime fechaseg, int lineaseg) {
            String consultaInsertarAsociacion = "INSERT INTO mailasociacion (idmail, usuario, origen, dcto, ano, fechaseg, lineaseg) " +
                "VALUES (@idMensaje, @usuario, @origen, @dcto, @ano, @fechaseg, @lineaseg)";
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idMensaje", idMensaje));
            parametros.Add(new Parametro(DbType.Int32, "origen", origen));
            parametros.Add(new Parametro(DbType.Int32, "dcto", dcto));
            // numEmpresa goes into the usuario column, which is the column
            // ObtenerMensajesAsociados filters on with its numEmpresa argument.
            parametros.Add(new Parametro(DbType.Int32, "usuario", numEmpresa));
            parametros.Add(new Parametro(DbType.DateTime, "fechaseg", fechaseg));
            parametros.Add(new Parametro(DbType.Int32, "lineaseg", lineaseg));
            // ano is kept only when origen is 1 and stored as null otherwise, which matches
            // ObtenerMensajesAsociados filtering by year only for origen 1. The cast to object
            // lets the conditional mix an int and null.
            parametros.Add(new Parametro(DbType.Int32, "ano", origen == 1 ? (object)ano : null));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaInsertarAsociacion, parametros);

            String consultaActualizarMail = "UPDATE mail SET origen = @origen, SubChild = null, Node = @Node WHERE id = @idMensaje AND (origen = 0 OR origen IS NULL)";
            // The list is cleared so that the second statement receives only the three values it
            // declares.
            parametros.Clear();
            parametros.Add(new Parametro(DbType.Int32, "idMensaje", idMensaje));
            parametros.Add(new Parametro(DbType.Int32, "origen", origen));
            parametros.Add(new Parametro(DbType.Int32, "Node", Node));
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaActualizarMail, parametros);

            if (filasAfectadas < 1)
                return null;
            else
                return "1." + Node;
        }
        /// <summary>
        /// Returns the distinct tracking records linked to one message, without the idmail column;
        /// the table is empty when the message has no links.
        /// </summary>
        public DataTable obtenerFichasMensajeAsociado(String instancia, int idMensaje) {
            String consultaInsertarAsociacion = "SELECT DISTINCT usuario, origen, dcto, ano, fechaseg, lineaseg FROM mailasociacion WHERE idmail = @idMensaje";
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idMensaje", idMensaje));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaInsertarAsociacion, parametros, null);
            return tabla;
        }
        /// <summary>
        /// Lists the messages linked to one record, matched by dcto = icodcli, origen and usuario =
        /// numEmpresa, newest first. tipo&amp;15 keeps the low four bits and tipo&amp;16 exposes
        /// bit 16 as respondido, e.g. tipo 21 yields tipo 5 and respondido 16. interno is 1 only
        /// for origen 100.
        /// </summary>
        public DataTable ObtenerMensajesAsociados(String instancia, int numEmpresa, int origen, int icodcli, Int32 iyear = -1) {
            String consultaInsertarAsociacion = @"SELECT mail.adjuntos, mail.id, mail.remitente, tipo&15 as tipo, mail.prioridad, mail.destinatario, mail.asunto, mail.fecha,
				mail.leido, mail.marca, mail.idConversacion, mail.rutamail as ruta, tipo&16 as respondido,
				case mail.origen when 100 then 1 else 0 end as interno
				FROM mailasociacion inner join mail ON mail.id = mailasociacion.idmail 
				WHERE mailasociacion.dcto = @icodcli AND mailasociacion.origen = @origen AND mailasociacion.usuario = @usuario";
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "origen", origen));
            parametros.Add(new Parametro(DbType.Int32, "usuario", numEmpresa));

            // The year filter applies only when iyear is zero or more and origen is 1; the default
            // -1 skips it and returns every year.
            if (iyear >= 0 && origen == 1) {
                consultaInsertarAsociacion +=" AND mailasociacion.ano = @ano ";
                parametros.Add(new Parametro(DbType.Int32, "ano", iyear));
            }
            // ORDER BY is appended last because the optional AND condition has to come before it.
            consultaInsertarAsociacion += " ORDER BY mail.fecha DESC";
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaInsertarAsociacion, parametros, null);
            return tabla;
        }
        /// <summary>
        /// Finds every message linked to one exact tracking record and returns their idmail along
        /// with the record's own columns.
        /// </summary>
        public DataTable obtenerFichasMensajeAsociado(String instancia, int usuario, int origen, int dcto, Nullable<Int32> ano, DateTime fechaseg, int lineaseg) {
            String consultaInsertarAsociacion = $@"SELECT DISTINCT idmail, usuario, origen, dcto, ano, fechaseg, lineaseg 
				FROM mailasociacion WHERE usuario = @usuario AND origen = @origen AND dcto = @dcto 
				AND(ano = @ano OR(@ano IS NULL AND ano IS NULL))  AND fechaseg = @fechaseg AND lineaseg = @lineaseg ";
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "usuario", usuario));
            parametros.Add(new Parametro(DbType.Int32, "origen", origen));
            parametros.Add(new Parametro(DbType.Int32, "dcto", dcto));
            parametros.Add(new Parametro(DbType.Int32, "ano", ano));
            parametros.Add(new Parametro(DbType.DateTime, "fechaseg", fechaseg));
            parametros.Add(new Parametro(DbType.Int32, "lineaseg", lineaseg));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaInsertarAsociacion, parametros, null);
            return tabla;
        }

        /// <summary>
        /// Counts unread messages of one operator per folder key; unread means leido is anything
        /// but -1, including NULL. The second column is Node alone or Node.SubChild, e.g. Node 2
        /// with SubChild "abc" gives "2.abc". A NULL SubChild makes '.' + NULL null under SQL
        /// Server's default null concatenation, and ISNULL turns that into '', giving just "2".
        /// Neither column is named, so callers have to read them by position.
        /// </summary>
        public DataTable obtenerNoLeidos(String instancia, bool asociados, int codOperador, bool internos = false) {
            // Without asociados or internos, rows with Node 3 are excluded from the count;
            // internos overrides both filters with origen 100.
            String strOrigen = asociados ? " AND origen >= 1 AND origen <100 " : " AND origen = 0 AND Node != 3 ";
            if (internos) {
                strOrigen = " AND origen = 100 ";
            }
            String consultaNodeswNoLeidos = "SELECT COUNT(*),cast(node AS VARCHAR) + ISNULL('.' + subchild,'') FROM mail " +
                "WHERE (leido != -1 OR leido IS NULL) AND operador = @iCodOpe" + strOrigen + " GROUP BY node, subchild";
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "iCodOpe", codOperador));
            DataTable tablaNoLeidos = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaNodeswNoLeidos, parametros, null);
            return tablaNoLeidos;
        }

        /// <summary>
        /// Returns the operator's origen 0 messages at Node -1 whose sender contains the account
        /// and whose posponerEnvio is empty or already reached by the local clock at call time.
        /// </summary>
        public List<mail> obtenerPendientesDeEnvio(String instancia, int codOperador, String CuentaMail) {
            String consultaImprimirPendientes = consultaBuscarMensaje + " FROM mail " +
                " WHERE operador = @iCodOpe AND Node = -1 AND origen = 0 AND remitente LIKE @patron " +
                " AND (posponerEnvio IS NULL OR posponerEnvio <= @fecha)";
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "iCodOpe", codOperador));
            parametros.Add(new Parametro(DbType.String, "patron", "%<" + CuentaMail + ">%"));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", DateTime.Now));
            DataTable tablaPendientes = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaImprimirPendientes, parametros, null);
            List<mail> lista = new List<mail>();
            foreach (DataRow mensaje in tablaPendientes.Rows) {
                lista.Add(parsearMensaje(mensaje));
            }
            return lista;
        }
        /// <summary>
        /// Returns messages at Node -1 with operador -1 for the company given in usuario, applying
        /// the same posponerEnvio rule as above but without any sender filter.
        /// </summary>
        public List<mail> obtenerPendientesEnvioServicio(String instancia, int numEmpresa) {
            String consultaImprimirPendientes = consultaBuscarMensaje + " FROM mail " +
                " WHERE operador = -1 AND Node = -1 AND usuario = @empresa " +
                " AND (posponerEnvio IS NULL OR posponerEnvio <= @fecha)";
            var parametros = new List<Parametro> {
                new Parametro(DbType.DateTime, "fecha", DateTime.Now),
                new Parametro(DbType.Int32, "empresa", numEmpresa)
            };
            DataTable tablaPendientes = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaImprimirPendientes, parametros, null);
            List<mail> lista = new List<mail>();
            foreach (DataRow mensaje in tablaPendientes.Rows)
                lista.Add(parsearMensaje(mensaje));
            return lista;
        }
        /// <summary>
        /// Collects the non-empty msgUidl values of the operator's mail. Rows with iCodOpe NULL are
        /// included whatever their iLinea; the others must match both iCodOpe and iLinea. The
        /// HashSet drops duplicates.
        /// </summary>
        public HashSet<String> obtenerUIDsDescargados(String instancia, int codOperador, int iLinea) {
            String consulta = "SELECT msgUidl as uidDescargado FROM mail " +
                " WHERE operador = @iCodOpe AND msgUidl IS NOT NULL AND msgUidl NOT LIKE '' AND ((iCodOpe = @iCodOpe AND iLinea = @iLinea) OR iCodOpe IS NULL)";
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "iCodOpe", codOperador));
            parametros.Add(new Parametro(DbType.Int32, "iLinea", iLinea));
            DataTable tablaPendientes = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros, null);
            HashSet<String> lista = new HashSet<string>();
            foreach (DataRow mensaje in tablaPendientes.Rows) {
                lista.Add(mensaje["uidDescargado"].ToString());
            }
            return lista;
        }

        /// <summary>
        /// Collects the UIDs for one operator and line whose caducidad is earlier than now. Rows
        /// with NULL caducidad never match, because a comparison with NULL is not true in SQL.
        /// </summary>
        public HashSet<String> obtenerUIDsCaducados(String instancia, int codOperador, int iLinea) {
            String consulta = "SELECT msgUidl as uidCaducado FROM mail WHERE iCodOpe = @iCodOpe AND iLinea = @iLinea " +
                "AND msgUidl IS NOT NULL AND msgUidl NOT LIKE '' AND caducidad < @ahora";
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "iCodOpe", codOperador));
            parametros.Add(new Parametro(DbType.Int32, "iLinea", iLinea));
            parametros.Add(new Parametro(DbType.DateTime, "ahora", DateTime.Now));
            DataTable tablaPendientes = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros, null);
            HashSet<String> lista = new HashSet<string>();
            foreach (DataRow mensaje in tablaPendientes.Rows) {
                lista.Add(mensaje["uidCaducado"].ToString());
            }
            return lista;
        }
        /// <summary>
        /// Tells whether any mail with origen above zero has this mensajeid. LIKE with no added
        /// wildcards behaves as equality unless the id itself contains '%' or '_'. COUNT always
        /// returns exactly one row, so Rows[0][0] exists even when nothing matches.
        /// </summary>
        public Boolean existeMailConMismoMensajeIdYaAsociado(String instancia, String mensajeid) {
            String consultaExisteMailConMismoMessageId = "SELECT COUNT(id) FROM mail WHERE mensajeid LIKE @mensajeid " +
                "AND origen > 0";
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "mensajeid", mensajeid));
            var tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaExisteMailConMismoMessageId, parametros, null);
            int cantidad = Convert.ToInt32(tabla.Rows[0][0]);
            return cantidad > 0;
        }
        /// <summary>
        /// Returns the distinct non-null mensajeid values of one operator. The parentheses around
        /// mensajeid do not rename the result column, which is why the rows can be read by
        /// "mensajeid".
        /// </summary>
        public HashSet<String> obtenerMensajeIdsDescargados(String instancia, int codOperador) {
            String consulta = "SELECT distinct(mensajeid) FROM mail WHERE operador = @iCodOpe AND mensajeid IS NOT NULL";
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "iCodOpe", codOperador));
            DataTable tablaPendientes = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros, null);
            HashSet<String> lista = new HashSet<string>();
            foreach (DataRow mensaje in tablaPendientes.Rows) {
                lista.Add(mensaje["mensajeid"].ToString());
            }
            return lista;
        }
        /// <summary>
        /// Moves the message to Node 4 and marks it read with -1 in a single statement; it throws
        /// when the id does not exist.
        /// </summary>
        public void marcarMensajeComoEnviado(String instancia, int id) {
            String consultaMarcarComoEnviado = $"UPDATE mail SET Node = 4, leido = -1 WHERE id = @id";
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaMarcarComoEnviado, parametros);

            if (filasAfectadas < 1)
                throw new InstanceNotFoundException(id.ToString() + " mail");
        }

        /// <summary>
        /// Stores the mensajeid of one message, the column read by obtenerMensajeIdsDescargados and
        /// existeMailConMismoMensajeIdYaAsociado; it throws when the id does not exist.
        /// </summary>
        public void ActualizarMensajeIDMail(String instancia, int id, String mensajeid) {
            String consultaMarcarComoEnviado = $"UPDATE mail SET mensajeid = @mensajeid WHERE id = @id";
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            parametros.Add(new Parametro(DbType.String, "mensajeid", mensajeid));
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaMarcarComoEnviado, parametros);

            if (filasAfectadas < 1)
                throw new InstanceNotFoundException(id.ToString() + " mail");
        }
    }
}
