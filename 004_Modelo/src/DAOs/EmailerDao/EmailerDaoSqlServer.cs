/*
 * Reads and writes the SQL Server rows behind an email module: per-operator mail accounts, sent
 * and unsent mail records, message attachments, campaigns, signatures with their images, and one
 * configuration row per operator. Every public method gets its connection string from
 * Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia) and runs parameterised
 * statements through FactoriaConexionSqlServer, using ejecutarConsultaLectura for reads and
 * ejecutarConsultaEscritura for writes. Most child rows get their key as the current MAX in their
 * scope plus one, read just before the INSERT, while campaigns take an identity value through an
 * output parameter. Private parse and parameter-building helpers keep the SELECT, INSERT and
 * UPDATE column lists in step with the entity classes. A boolean emailer argument switches many
 * methods between two parallel sets of tables with the same columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System.Management.Instrumentation;

namespace Modelo.DAOs.EmailerDao
{
    /// <summary>
    /// Holds no instance state, so each call stands alone. The instancia string that every public
    /// method takes only selects the connection, except in obtenerMensajesCampaña, where it also
    /// becomes part of a database name.
    /// </summary>
    public class EmailerDaoSqlServer
    {
        private static int idTablaCorreo = 15;
        /// <summary>
        /// Concatenated into every propiedadesAdjun join as the idTablaOrigen filter, so only
        /// property rows tagged with this value are attached to an attachment. Changing it changes
        /// what all three attachment lookups return.
        /// </summary>
        private static int idTablaAdjunto = 0;
        /// <summary>
        /// Maps one row from the cuenemailer SELECTs in this class onto a cuenemailer entity, so
        /// the row must carry every column named here. Text columns go through ToString, so a NULL
        /// becomes an empty string. The nullable numeric columns go through the factory helpers
        /// instead of Convert.
        /// </summary>
        private cuenemailer parsearCuentaEmailer(DataRow fila)
        {
            cuenemailer cuentaEmailer = new cuenemailer();
            // The key columns use Convert directly, so both must be non-null in every row that
            // reaches this parser.
            cuentaEmailer.icodope = Convert.ToInt32(fila["icodope"]);
            cuentaEmailer.ilinea = Convert.ToInt32(fila["ilinea"]);
            cuentaEmailer.NombreMail = fila["NombreMail"].ToString();
            cuentaEmailer.CuentaMail = fila["CuentaMail"].ToString();
            cuentaEmailer.UsuarioMail = fila["UsuarioMail"].ToString();
            cuentaEmailer.ClaveMail = fila["ClaveMail"].ToString();
            cuentaEmailer.Pop3Mail = fila["Pop3Mail"].ToString();
            cuentaEmailer.PuertoPopMail = FactoriaConexionSqlServer.getNullableInt(fila["PuertoPopMail"]);
            cuentaEmailer.PuertoSmtpMail = FactoriaConexionSqlServer.getNullableInt(fila["PuertoSmtpMail"]);
            cuentaEmailer.SmtpMail = fila["SmtpMail"].ToString();
            cuentaEmailer.SmtpConClave = FactoriaConexionSqlServer.getNullableShort(fila["SmtpConClave"]);
            cuentaEmailer.UsuarioSmtp = fila["UsuarioSmtp"].ToString();
            cuentaEmailer.claveSMTP = fila["claveSMTP"].ToString();
            cuentaEmailer.Sincronizar = FactoriaConexionSqlServer.getNullableShort(fila["Sincronizar"]);
            cuentaEmailer.Predeterminada = FactoriaConexionSqlServer.getNullableShort(fila["Predeterminada"]);
            cuentaEmailer.MailCopia = FactoriaConexionSqlServer.getNullableShort(fila["MailCopia"]);
            cuentaEmailer.MailCopiaDias = FactoriaConexionSqlServer.getNullableShort(fila["MailCopiaDias"]);
            cuentaEmailer.MailCopiaBorrar = FactoriaConexionSqlServer.getNullableShort(fila["MailCopiaBorrar"]);
            cuentaEmailer.MailCopiaQuitar = FactoriaConexionSqlServer.getNullableShort(fila["MailCopiaQuitar"]);
            cuentaEmailer.SmtpSSL = FactoriaConexionSqlServer.getNullableShort(fila["SmtpSSL"]);
            cuentaEmailer.IMAPSSL = FactoriaConexionSqlServer.getNullableShort(fila["IMAPSSL"]);
            // Unlike the flag columns above, these two use Convert directly, so a NULL in either
            // column makes Convert throw instead of giving a default.
            cuentaEmailer.TpoEntreEnvio = Convert.ToInt32(fila["TpoEntreEnvio"]);
            cuentaEmailer.smtpLegacy = Convert.ToBoolean(fila["smtpLegacy"]);
            return cuentaEmailer;
        }
        /// <summary>
        /// Builds the full parameter set shared by the INSERT in crearCuentaEmailer and the UPDATE
        /// in actualizarCuentaEmailer. Each name matches a placeholder in both statements, so
        /// adding a column means changing this list, both SQL strings, the SELECT lists and
        /// parsearCuentaEmailer together.
        /// </summary>
        private List<Parametro> crearParametrosCuentaEmailer(cuenemailer cuenta)
        {
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodope", cuenta.icodope));
            listaParametros.Add(new Parametro(DbType.Int32, "ilinea", cuenta.ilinea));
            listaParametros.Add(new Parametro(DbType.String, "NombreMail", cuenta.NombreMail));
            listaParametros.Add(new Parametro(DbType.String, "CuentaMail", cuenta.CuentaMail));
            listaParametros.Add(new Parametro(DbType.String, "UsuarioMail", cuenta.UsuarioMail));
            listaParametros.Add(new Parametro(DbType.String, "ClaveMail", cuenta.ClaveMail));
            listaParametros.Add(new Parametro(DbType.String, "Pop3Mail", cuenta.Pop3Mail));
            listaParametros.Add(new Parametro(DbType.Int32, "PuertoPopMail", cuenta.PuertoPopMail));
            listaParametros.Add(new Parametro(DbType.Int32, "PuertoSmtpMail", cuenta.PuertoSmtpMail));
            listaParametros.Add(new Parametro(DbType.String, "SmtpMail", cuenta.SmtpMail));
            listaParametros.Add(new Parametro(DbType.Int16, "SmtpConClave", cuenta.SmtpConClave));
            listaParametros.Add(new Parametro(DbType.String, "UsuarioSmtp", cuenta.UsuarioSmtp));
            listaParametros.Add(new Parametro(DbType.String, "claveSMTP", cuenta.claveSMTP));
            listaParametros.Add(new Parametro(DbType.Int16, "Sincronizar", cuenta.Sincronizar));
            listaParametros.Add(new Parametro(DbType.Int16, "Predeterminada", cuenta.Predeterminada));
            listaParametros.Add(new Parametro(DbType.Int16, "MailCopia", cuenta.MailCopia));
            listaParametros.Add(new Parametro(DbType.Int16, "MailCopiaDias", cuenta.MailCopiaDias));
            listaParametros.Add(new Parametro(DbType.Int16, "MailCopiaBorrar", cuenta.MailCopiaBorrar));
            listaParametros.Add(new Parametro(DbType.Int16, "MailCopiaQuitar", cuenta.MailCopiaQuitar));
            listaParametros.Add(new Parametro(DbType.Int16, "SmtpSSL", cuenta.SmtpSSL));
            listaParametros.Add(new Parametro(DbType.Int16, "IMAPSSL", cuenta.IMAPSSL));
            listaParametros.Add(new Parametro(DbType.Int32, "TpoEntreEnvio", cuenta.TpoEntreEnvio));
            listaParametros.Add(new Parametro(DbType.Boolean, "smtpLegacy", cuenta.smtpLegacy));
            return listaParametros;
        }
        public int crearCuentaEmailer(string instancia, cuenemailer cuenta)
        {
            // MAX over no rows still returns one row holding NULL, so Rows[0] always exists below.
            string consultaSql = "SELECT MAX(ilinea) as 'maxcodigo' FROM cuenemailer WHERE icodope = @icodope ";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodope", cuenta.icodope));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, listaParametros);

            cuenta.ilinea = (Convert.IsDBNull(tabla.Rows[0]["maxcodigo"]) ? 0 : (int)tabla.Rows[0]["maxcodigo"]) + 1;

            consultaSql = "INSERT INTO cuenemailer (icodope, ilinea, NombreMail, CuentaMail, UsuarioMail, ClaveMail, Pop3Mail, PuertoPopMail, PuertoSmtpMail, SmtpMail, SmtpConClave, UsuarioSmtp, claveSMTP, Sincronizar, Predeterminada, MailCopia, MailCopiaDias, MailCopiaBorrar, MailCopiaQuitar, SmtpSSL, IMAPSSL, TpoEntreEnvio, smtpLegacy) " +
                "VALUES (@icodope, @ilinea, @NombreMail, @CuentaMail, @UsuarioMail, @ClaveMail, @Pop3Mail, @PuertoPopMail, @PuertoSmtpMail, @SmtpMail, @SmtpConClave, @UsuarioSmtp, @claveSMTP, @Sincronizar, @Predeterminada, @MailCopia, @MailCopiaDias, @MailCopiaBorrar, @MailCopiaQuitar, @SmtpSSL, @IMAPSSL, @TpoEntreEnvio, @smtpLegacy)";

            // The INSERT does not reuse this list. It gets a fresh one from
            // crearParametrosCuentaEmailer, which now carries the ilinea just computed.
            listaParametros.Clear();
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, crearParametrosCuentaEmailer(cuenta));
            // cuenta also holds this value after the call, so callers can use either.
            return cuenta.ilinea;
        }
        /// <summary>
        /// Overwrites every non-key column of the row matched by icodope and ilinea with the values
        /// in cuenta. An entity that was only partly filled therefore writes its empty or null
        /// fields too. It throws InstanceNotFoundException when no row matched.
        /// </summary>
        public void actualizarCuentaEmailer(string instancia, cuenemailer cuenta)
        {
            string consultaSql = "UPDATE cuenemailer SET NombreMail = @NombreMail, CuentaMail = @CuentaMail, UsuarioMail = @UsuarioMail, ClaveMail = @ClaveMail, Pop3Mail = @Pop3Mail, PuertoPopMail = @PuertoPopMail, PuertoSmtpMail = @PuertoSmtpMail, SmtpMail = @SmtpMail, SmtpConClave = @SmtpConClave, UsuarioSmtp = @UsuarioSmtp, claveSMTP = @claveSMTP, " +
                "Sincronizar = @Sincronizar, Predeterminada = @Predeterminada, MailCopia = @MailCopia, MailCopiaDias = @MailCopiaDias, MailCopiaBorrar = @MailCopiaBorrar, MailCopiaQuitar = @MailCopiaQuitar, SmtpSSL = @SmtpSSL, IMAPSSL = @IMAPSSL, TpoEntreEnvio = @TpoEntreEnvio, smtpLegacy = @smtpLegacy WHERE icodope = @icodope AND ilinea = @ilinea";
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, crearParametrosCuentaEmailer(cuenta));

            // The message is the operator, the line and the table name, separated by spaces, for
            // example "7 3 cuenemailer".
            if (filasAfectadas == 0)
                throw new InstanceNotFoundException(cuenta.icodope + " " + cuenta.ilinea + " cuenemailer");
        }
        /// <summary>
        /// Deletes one account by its composite key. It throws when nothing was deleted, so a
        /// second delete of the same line raises the exception.
        /// </summary>
        public void borrarCuentaEmailer(string instancia, int codOperador, int linea)
        {
            // T-SQL accepts DELETE without FROM, so this removes rows from cuenemailer.
            string consultaSql = "DELETE cuenemailer WHERE icodope = @icodope AND ilinea = @ilinea";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodope", codOperador));
            listaParametros.Add(new Parametro(DbType.Int32, "ilinea", linea));

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, listaParametros);

            if (filasAfectadas == 0)
                throw new InstanceNotFoundException(codOperador + " " + linea + " cuenemailer");
        }
        /// <summary>
        /// Loads one account by operator and line. A missing row raises InstanceNotFoundException
        /// here, while the attachment lookups further down return null instead.
        /// </summary>
        public cuenemailer buscarCuentaEmailer(string instancia, int codOperador, int linea)
        {
            string consultaSql = "select icodope, ilinea, NombreMail, CuentaMail, UsuarioMail, ClaveMail, Pop3Mail, PuertoPopMail, PuertoSmtpMail, SmtpMail, SmtpConClave, UsuarioSmtp, claveSMTP, Sincronizar, Predeterminada, MailCopia, MailCopiaDias, MailCopiaBorrar, MailCopiaQuitar, SmtpSSL, IMAPSSL, TpoEntreEnvio, smtpLegacy " +
                "from cuenemailer WHERE icodope = @icodope AND ilinea = @ilinea";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodope", codOperador));
            listaParametros.Add(new Parametro(DbType.Int32, "ilinea", linea));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, listaParametros);

            if (tabla.Rows.Count == 0)
                throw new InstanceNotFoundException(codOperador + " " + linea + " cuenemailer");

            return parsearCuentaEmailer(tabla.Rows[0]);
        }
        /// <summary>
        /// Returns every account of the operator, or an empty list when it has none. The query has
        /// no ORDER BY, so the order is whatever the server returns.
        /// </summary>
        public List<cuenemailer> obtenerCuentasEmailer(string instancia, int codOperador)
        {

            string consultaSql = "select icodope, ilinea, NombreMail, CuentaMail, UsuarioMail, ClaveMail, Pop3Mail, PuertoPopMail, PuertoSmtpMail, SmtpMail, SmtpConClave, UsuarioSmtp, claveSMTP, Sincronizar, Predeterminada, MailCopia, MailCopiaDias, MailCopiaBorrar, MailCopiaQuitar, SmtpSSL, IMAPSSL, TpoEntreEnvio, smtpLegacy " +
                "from cuenemailer WHERE icodope = @icodope";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodope", codOperador));

            List<cuenemailer> listaCuentas = new List<cuenemailer>();

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, listaParametros);
            foreach (DataRow fila in tabla.Rows)
            {
                listaCuentas.Add(parsearCuentaEmailer(fila));
            }
            return listaCuentas;
        }
        public void hacerCuentaEmailerPredeterminada(string instancia, int codOperador, int linea)
        {
            string consultaSql = "UPDATE cuenemailer SET Predeterminada = CASE ilinea WHEN @ilinea THEN 1 ELSE 0 END WHERE icodope = @icodope ";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodope", codOperador));
            listaParametros.Add(new Parametro(DbType.Int32, "ilinea", linea));

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia),
                consultaSql,
                listaParametros);

            if (filasAfectadas == 0)
                throw new InstanceNotFoundException(codOperador + " " + linea + " cuenemailer");
        }

        /// <summary>
        /// Stores a sent message and returns its new id, which is also written onto correo. The id
        /// is the highest id in the whole mailemailer table plus one. Several columns get literals
        /// instead of parameters, and Node is set to 3. This insert also stores texto, fechaseg and
        /// lineaseg, which the unsent variant leaves out.
        /// </summary>
        public int crearCorreoEnviadoEmailer(string instancia, mail correo)
        {
            // There is no WHERE clause, so the id is taken across every row in mailemailer. The
            // parameter list is null because this statement has no placeholders.
            string consultaSql = "SELECT MAX(id) as 'maxcodigo' FROM mailemailer ";
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, null);

            correo.id = (Convert.IsDBNull(tabla.Rows[0]["maxcodigo"]) ? 0 : (int)tabla.Rows[0]["maxcodigo"]) + 1;

            // interno, tipo, leido, origen and Node are literals in the VALUES list, so the
            // entity's values for those fields are never sent.
            consultaSql = "INSERT INTO mailemailer (id, remitente, cc, cco, destinatario, interno, asunto, texto, fecha, tipo, leido, html, usuario, origen, dcto, fechaseg, lineaseg, operador, Node, idCampana) " +
                "VALUES (@id, @remitente, @cc, @cco, @destinatario, 0, @asunto, @texto, @fecha, 3, -1, @html, @usuario, 5, @dcto, @fechaseg, @lineaseg, @operador, 3, @idCampana)";



            // Only the placeholders in the statement get a parameter. The literal columns need
            // none, and the fields they replace on correo are not read.
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", correo.id));
            listaParametros.Add(new Parametro(DbType.String, "destinatario", correo.destinatario));
            listaParametros.Add(new Parametro(DbType.String, "remitente", correo.remitente));
            listaParametros.Add(new Parametro(DbType.String, "cc", correo.cc));
            listaParametros.Add(new Parametro(DbType.String, "cco", correo.cco));
            listaParametros.Add(new Parametro(DbType.String, "asunto", correo.asunto));
            listaParametros.Add(new Parametro(DbType.String, "texto", correo.texto));
            listaParametros.Add(new Parametro(DbType.DateTime, "fecha", correo.fecha));
            listaParametros.Add(new Parametro(DbType.Int16, "html", correo.html));
            listaParametros.Add(new Parametro(DbType.Int32, "usuario", correo.usuario));
            listaParametros.Add(new Parametro(DbType.Int32, "dcto", correo.dcto));
            listaParametros.Add(new Parametro(DbType.DateTime, "fechaseg", correo.fechaseg));
            listaParametros.Add(new Parametro(DbType.Int32, "lineaseg", correo.lineaseg));
            listaParametros.Add(new Parametro(DbType.Int32, "operador", correo.operador));
            listaParametros.Add(new Parametro(DbType.Int32, "idCampana", correo.idCampana));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, listaParametros);

            return correo.id;
        }

        /// <summary>
        /// Stores an unsent message in the same table and with the same id scheme as
        /// crearCorreoEnviadoEmailer. It writes Node 0 and leaves out texto, fechaseg and lineaseg.
        /// It returns nothing, but correo.id holds the new id afterwards. Rows written here, with
        /// Node 0, are the ones borrarCorreosNoEnviadosCampaña removes.
        /// </summary>
        public void crearCorreoNoEnviadoEmailer(string instancia, mail correo)
        {
            string consultaSql = "SELECT MAX(id) as 'maxcodigo' FROM mailemailer ";
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, null);

            correo.id = (Convert.IsDBNull(tabla.Rows[0]["maxcodigo"]) ? 0 : (int)tabla.Rows[0]["maxcodigo"]) + 1;

            consultaSql = "INSERT INTO mailemailer (id, remitente, cc, cco, destinatario, interno, asunto, fecha, tipo, leido, html, usuario, origen, dcto, operador, Node, idCampana) " +
                "VALUES (@id, @remitente, @cc, @cco, @destinatario, 0, @asunto, @fecha, 3, -1, @html, @usuario, 5, @dcto, @operador, 0, @idCampana)";


            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", correo.id));
            listaParametros.Add(new Parametro(DbType.String, "destinatario", correo.destinatario));
            listaParametros.Add(new Parametro(DbType.String, "remitente", correo.remitente));
            listaParametros.Add(new Parametro(DbType.String, "cc", correo.cc));
            listaParametros.Add(new Parametro(DbType.String, "cco", correo.cco));
            listaParametros.Add(new Parametro(DbType.String, "asunto", correo.asunto));
            listaParametros.Add(new Parametro(DbType.DateTime, "fecha", correo.fecha));
            listaParametros.Add(new Parametro(DbType.Int16, "html", correo.html));
            listaParametros.Add(new Parametro(DbType.Int32, "usuario", correo.usuario));
            listaParametros.Add(new Parametro(DbType.Int32, "dcto", correo.dcto));
            listaParametros.Add(new Parametro(DbType.Int32, "operador", correo.operador));
            listaParametros.Add(new Parametro(DbType.Int32, "idCampana", correo.idCampana));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, listaParametros);
        }
        public void crearAdjuntoCorreoEnviado(string instancia, int id, string descripcion, string ruta, string ContentID, bool oculto, bool emailer)
        {
			// The table name comes from one of two fixed literals, so the concatenations below
			// only ever contain these two names.
			string adjuntos = emailer ? "adjuntosemailer" : "adjuntos";
            string consultaSql = "SELECT MAX(Linea) as 'maxcodigo' FROM " + adjuntos + " WHERE  Id = @Id";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "Id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, listaParametros);
            int linea = (Convert.IsDBNull(tabla.Rows[0]["maxcodigo"]) ? 0 : (int)tabla.Rows[0]["maxcodigo"]) + 1;

            consultaSql = "INSERT INTO " + adjuntos + " (Id, Linea, Descripcion, Archivo, ContentID, oculto) " +
                "VALUES (@Id, @Linea, @Descripcion, @Archivo, @ContentID, @oculto)";
            // The INSERT reuses the list that already holds @Id from the lookup and appends the
            // remaining values, so the message id is bound once and serves both statements.
            listaParametros.Add(new Parametro(DbType.Int32, "Linea", linea));
            listaParametros.Add(new Parametro(DbType.String, "Descripcion", descripcion));
            listaParametros.Add(new Parametro(DbType.String, "Archivo", ruta));
            listaParametros.Add(new Parametro(DbType.String, "ContentID", ContentID));
            listaParametros.Add(new Parametro(DbType.Boolean, "oculto", oculto));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, listaParametros);
        }

        /// <summary>
        /// Creates a campaign and returns its id. Unlike the other inserts here, the id is produced
        /// by the database. SCOPE_IDENTITY() is read in the same batch as the INSERT and passed
        /// back through an output parameter. numEmpresa is stored in the usuario column, which is
        /// what obtenerCampañas filters on.
        /// </summary>
        public int crearCampaña(string instancia, int numEmpresa, DateTime fecha, string nombre, string notas)
        {
            // SCOPE_IDENTITY() returns the identity created by this statement's own scope, so
            // identities generated by triggers in other scopes do not affect it.
            string consultaSql = "INSERT INTO campanaemailer (fecha, nombre, notas, usuario) VALUES (@fecha, @nombre, @notas, @usuario) SET @id = SCOPE_IDENTITY()";
       
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            listaParametros.Add(new Parametro(DbType.String, "nombre", nombre));
            listaParametros.Add(new Parametro(DbType.String, "notas", notas));
            listaParametros.Add(new Parametro(DbType.Int32, "usuario", numEmpresa));

            // The output parameter is a raw SqlParameter whose name includes the @, and it is
            // passed as an extra argument to the write helper. The entries in listaParametros are
            // built differently.
            SqlParameter paramOut = new SqlParameter();
            paramOut.DbType = DbType.Int32;
            paramOut.ParameterName = "@id";
            // This starting 0 is overwritten when the batch runs. The value is read only after
            // ejecutarConsultaEscritura returns, which is when SqlClient fills output parameters.
            paramOut.Value = 0;
            paramOut.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), 
                consultaSql, listaParametros, paramOut);

            return Convert.ToInt32(paramOut.Value);
        }

        /// <summary>
        /// Changes only nombre and notas, and leaves fecha and usuario as they were. The affected
        /// row count is not checked, so an unknown id returns normally, unlike borrarCampaña.
        /// </summary>
        public void actualizarCampaña(string instancia, int id, string nombre, string notas)
        {
            string consultaSql = "UPDATE campanaemailer SET nombre=@nombre, notas=@notas WHERE id = @id";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));
            listaParametros.Add(new Parametro(DbType.String, "nombre", nombre));
            listaParametros.Add(new Parametro(DbType.String, "notas", notas));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia),
                consultaSql,
                listaParametros);
        }

        /// <summary>
        /// Deletes a campaign in two steps. First every message pointing at it has idCampana set to
        /// NULL, then the campaign row is removed, so no message is left referring to the deleted
        /// id. The two statements are separate calls. The detach therefore runs even when no
        /// campaign has that id, and the exception is raised only after it.
        /// </summary>
        public void borrarCampaña(string instancia, int id)
        {
            string consultaSql = "UPDATE mailemailer SET idCampana = null where idCampana = @idCampana";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idCampana", id));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia),
                consultaSql,
                listaParametros);

            consultaSql = "DELETE FROM campanaemailer where id = @id";

            // The list is emptied and rebuilt because the DELETE uses a placeholder named @id,
            // while the UPDATE above used @idCampana.
            listaParametros.Clear();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia),
                consultaSql,
                listaParametros);

            // Only the campaign DELETE is checked. Detaching zero messages is normal for an empty
            // campaign.
            if (filasAfectadas == 0)
                throw new InstanceNotFoundException(id.ToString() + " campanaemailer");
        }

        /// <summary>
        /// Lists the campaigns whose usuario equals numEmpresa. The query has no ORDER BY, and an
        /// empty list means none were found.
        /// </summary>
        public List<campanaemailer> obtenerCampañas(string instancia, int numEmpresa)
        {
           

            string consultaSql = "SELECT id, fecha, nombre, notas FROM campanaemailer WHERE usuario = @usuario";
            

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "usuario", numEmpresa));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia),
                consultaSql,
                listaParametros);

            List<campanaemailer> listaCampañas = new List<campanaemailer>();
            foreach(DataRow fila in tabla.Rows)
            {
                campanaemailer campaña = new campanaemailer();
                campaña.id = Convert.ToInt32(fila["id"]);
                // usuario is taken from the argument instead of the row. This is the same value,
                // because the WHERE clause filters on it.
                campaña.usuario = numEmpresa;
                campaña.fecha = FactoriaConexionSqlServer.getNullableDateTime(fila["fecha"]);
                // A NULL nombre or notas becomes an empty string through ToString.
                campaña.nombre = fila["nombre"].ToString();
                campaña.notas = fila["notas"].ToString();
                listaCampañas.Add(campaña);
            }

            return listaCampañas;
        }

        /// <summary>
        /// Returns the messages of one campaign, with the client name looked up in another database
        /// on the same server. That database is named from instancia, the literal advAboUsu and
        /// numEmpresa. For instancia "X" and numEmpresa 12, the join reads
        /// [XadvAboUsu12].dbo.clientes. A null instancia gives [advAboUsu12]. The LEFT JOIN keeps
        /// messages whose dcto matches no client, and snombrecli is NULL for those.
        /// </summary>
        public DataTable obtenerMensajesCampaña(string instancia, int numEmpresa, int idCampaña)
        {

            // instancia sits inside a bracket-quoted identifier, so every ] in it is doubled to
            // keep it from closing the brackets early. numEmpresa is an int, so it adds only
            // digits and possibly a minus sign.
            string consultaSql = string.Format("SELECT id, dcto, asunto, destinatario, Node, fecha, C.snombrecli FROM mailemailer " +
                "LEFT JOIN [{0}advAboUsu" + numEmpresa + "].dbo.clientes C ON C.icodcli = mailemailer.dcto WHERE idCampana = @idCampana", (instancia ?? "").Replace("]", "]]"));

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idCampana", idCampaña));
        
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia),
                consultaSql,
                listaParametros);
        }

        /// <summary>
        /// Deletes only the campaign's messages with Node = 0, the value
        /// crearCorreoNoEnviadoEmailer writes. Rows from crearCorreoEnviadoEmailer carry Node 3 and
        /// are kept. The row count is not checked, so a campaign with no unsent messages is not an
        /// error.
        /// </summary>
        public void borrarCorreosNoEnviadosCampaña(string instancia, int idCampaña)
        {
            string consultaSql = "DELETE FROM mailemailer where idCampana = @idCampana AND Node = 0";
          

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idCampana", idCampaña));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia),
                consultaSql,
                listaParametros);
        }


        /// <summary>
        /// Maps a row from buscarMensajeEmailer onto a mail entity. It needs every column in that
        /// SELECT, including ano, fechadescarga, prioridad and mensajeid. Only id goes through
        /// Convert and must be non-null. The other numeric and date columns use the nullable
        /// helpers, and the text columns turn NULL into an empty string.
        /// </summary>
        private mail parsearMensajeEmailer(DataRow fila)
        {
            mail correo = new mail();

            correo.id = Convert.ToInt32(fila["id"]);
            correo.remitente = fila["remitente"].ToString();
            correo.cc = fila["cc"].ToString();
            correo.cco = fila["cco"].ToString();
            correo.destinatario = fila["destinatario"].ToString();
            correo.interno = FactoriaConexionSqlServer.getNullableShort(fila["interno"]);
            correo.asunto = fila["asunto"].ToString();
            correo.texto = fila["texto"].ToString();
            correo.fecha = FactoriaConexionSqlServer.getNullableDateTime(fila["fecha"]);
            correo.tipo = FactoriaConexionSqlServer.getNullableInt(fila["tipo"]);
            correo.leido = FactoriaConexionSqlServer.getNullableShort(fila["leido"]);
            correo.html = FactoriaConexionSqlServer.getNullableShort(fila["html"]);
            correo.usuario = FactoriaConexionSqlServer.getNullableInt(fila["usuario"]);
            correo.origen = FactoriaConexionSqlServer.getNullableInt(fila["origen"]);
            correo.dcto = FactoriaConexionSqlServer.getNullableInt(fila["dcto"]);
            correo.ano = FactoriaConexionSqlServer.getNullableInt(fila["ano"]);
            correo.fechaseg = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaseg"]);
            correo.lineaseg = FactoriaConexionSqlServer.getNullableInt(fila["lineaseg"]);
            correo.operador = FactoriaConexionSqlServer.getNullableInt(fila["operador"]);
            correo.Node = FactoriaConexionSqlServer.getNullableInt(fila["Node"]);
            correo.fechadescarga = FactoriaConexionSqlServer.getNullableDateTime(fila["fechadescarga"]);
            correo.prioridad = fila["prioridad"].ToString();
            correo.mensajeid = fila["mensajeid"].ToString();
            correo.idCampana = FactoriaConexionSqlServer.getNullableInt(fila["idCampana"]);

            return correo;
        }
        /// <summary>
        /// Loads one message by id. Any row count other than exactly one raises
        /// InstanceNotFoundException, so a duplicated id throws the same way as a missing one.
        /// </summary>
        public mail buscarMensajeEmailer(string instancia, int id)
        {
            string consultaSql = "SELECT id, remitente, cc, cco, destinatario, interno, asunto, texto, fecha, tipo, leido, html, usuario, origen, dcto, ano, fechaseg, lineaseg, operador, Node, fechadescarga, prioridad, mensajeid, idCampana " +
                "FROM mailemailer WHERE id = @id";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, listaParametros);

            if (tabla.Rows.Count == 1)
            {
                return parsearMensajeEmailer(tabla.Rows[0]);
            }
            else throw new InstanceNotFoundException(id.ToString() + " mail");
        }
        /// <summary>
        /// Returns the attachment rows of one message as a raw DataTable. The emailer flag picks
        /// the table, which is aliased adj so the optional join can use adj.idAdjun whichever table
        /// was picked. With propiedadesAdjunto false, the query reduces to a plain SELECT from the
        /// chosen table filtered by Id. This SELECT does not include idAdjun itself, unlike
        /// buscarAdjuntoMensaje.
        /// </summary>
        public DataTable obtenerAdjuntosMensaje(string instancia, int id, bool emailer, bool propiedadesAdjunto)
        {
            string adjuntos = emailer ? "adjuntosemailer adj" : "adjuntos adj";
			// The extra column list starts with a comma so it can follow oculto directly, and it
			// is empty when no properties are wanted. COALESCE turns seleccionado and publicarweb
			// into false when the LEFT JOIN finds no property row.
			string propiedadesAdjuntosSeleccionar = propiedadesAdjunto ? ", P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta " : "";
			string propiedadesAdjuntosJoin = propiedadesAdjunto ? string.Format("LEFT JOIN propiedadesAdjun P ON adj.idAdjun = P.idAdjunOrigen AND P.idTablaOrigen = {0}", idTablaAdjunto): "";

			// {0} is the optional extra columns, {1} is the aliased table and {2} is the optional
			// join. With both options off, the placeholders leave only harmless extra spaces.
			string consultaSql = string.Format("SELECT Id, Linea, Descripcion, Archivo, ContentID, oculto {0} FROM {1} {2} WHERE Id = @id", 
                propiedadesAdjuntosSeleccionar, 
                adjuntos, 
                propiedadesAdjuntosJoin);
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, listaParametros);
        }

        /// <summary>
        /// Loads one attachment by message id and line, and builds the entity with
        /// adjuntos.FromDataRow. The flag passed on tells that method whether the property columns
        /// are present. It returns null when there is no such row, instead of throwing.
        /// </summary>
        public Entidades.adjuntos buscarAdjuntoMensaje(string instancia, int id, bool emailer, int linea, bool propiedadesAdjunto)
        {
            string adjuntos = emailer ? "adjuntosemailer" : "adjuntos";
            string propiedadesAdjuntosSeleccionar = propiedadesAdjunto ? ", P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta " : "";
            // This FROM has no alias, so the join and the idAdjun column are qualified with the
            // full table name in adjuntos.
            string propiedadesAdjuntosJoin = propiedadesAdjunto ? string.Format("LEFT JOIN propiedadesAdjun P ON {0}.idAdjun = P.idAdjunOrigen AND P.idTablaOrigen = {1}", adjuntos, idTablaAdjunto) : "";

            string consultaSql = string.Format("SELECT Id, Linea, Descripcion, Archivo, ContentID, oculto, {1}.idAdjun {0} FROM {1} {2} WHERE Id = @id AND linea = @linea",
                propiedadesAdjuntosSeleccionar,
                adjuntos,
                propiedadesAdjuntosJoin);
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));
            listaParametros.Add(new Parametro(DbType.Int32, "linea", linea));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, listaParametros);
            if (tabla.Rows.Count > 0)
            {
				Entidades.adjuntos adjunto =  Entidades.adjuntos.FromDataRow(tabla.Rows[0], propiedadesAdjunto);
                return adjunto;
            }
            else
                return null;
        }

        /// <summary>
        /// Finds an attachment by its idAdjun. It reads only the adjuntos table, because there is
        /// no emailer switch here, and it always joins the property columns, so FromDataRow is told
        /// true. It returns null when nothing matches.
        /// </summary>
        public Entidades.adjuntos BuscarAdjuntoMensajePorIdAdjunto(string instancia, int idAdjun)
        {
            string consultaSql = "SELECT Id, Linea, Descripcion, Archivo, ContentID, oculto, adjuntos.idAdjun, " +
				"P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta " +
                "FROM adjuntos " +
                "LEFT JOIN propiedadesAdjun P ON adjuntos.idAdjun = P.idAdjunOrigen AND P.idTablaOrigen = "+ idTablaAdjunto +" WHERE adjuntos.IdAdjun = @idAdjun";

            List<Parametro> listaParametros = new List<Parametro>() { new Parametro(DbType.Int32, "idAdjun", idAdjun) };

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, listaParametros);
            if (tabla.Rows.Count > 0)
                return Entidades.adjuntos.FromDataRow(tabla.Rows[0], true);
            else
                return null;
        }

        /// <summary>
        /// Returns the stored Archivo path of one attachment. It returns null when the row is
        /// missing and an empty string when the row exists but Archivo is NULL, so callers can tell
        /// the two cases apart.
        /// </summary>
        public string obtenerRutaAdjuntoMensaje(string instancia, int id, int linea, bool emailer)
        {
            string adjuntos = emailer ? "adjuntosemailer" : "adjuntos";
            string consultaSql = "SELECT Archivo FROM " + adjuntos + " WHERE Id = @id AND linea = @linea";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));
            listaParametros.Add(new Parametro(DbType.Int32, "linea", linea));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, listaParametros);
            if (tabla.Rows.Count > 0)
            {
                return tabla.Rows[0][0].ToString();
            }
            else
                return null;
        }

        /// <summary>
        /// Returns the RutaImagenVisual of one signature image, identified by operator, signature
        /// line and image line, from the table chosen by emailer. It returns null when there is no
        /// such row.
        /// </summary>
        public string obtenerRutaImagenFirma(string instancia, int icodope, int linea, int lineaimagen, bool emailer)
        {
            string adjuntos = emailer ? "ImagenFirmasEmailer" : "ImagenFirmas";
            string consultaSql = "SELECT RutaImagenVisual FROM " + adjuntos + " WHERE icodope = @icodope AND linea = @linea AND lineaimagen = @lineaimagen";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodope", icodope));
            listaParametros.Add(new Parametro(DbType.Int32, "linea", linea));
            listaParametros.Add(new Parametro(DbType.Int32, "lineaimagen", lineaimagen));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, listaParametros);
            if (tabla.Rows.Count > 0)
            {
                return tabla.Rows[0][0].ToString();
            }
            else
                return null;
        }
        
        /// <summary>
        /// Reports whether a message has at least one attachment with oculto = 0 in the adjuntos
        /// table. COUNT always returns exactly one row, so Rows[0] needs no check.
        /// </summary>
        public bool correoTieneAdjuntosVisibles(string instancia, int idMensaje)
        {
            string consultaSql = "SELECT COUNT(id) FROM adjuntos WHERE id = @id AND oculto = 0";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", idMensaje));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, listaParametros);

            return Convert.ToInt32(tabla.Rows[0][0]) > 0;
        }
        /// <summary>
        /// Returns every signature of the operator from the table chosen by emailer. Preterminada
        /// is returned as stored.
        /// </summary>
        public DataTable obtenerFirmas(string instancia, int codOperador, bool emailer)
        {
			string firmas = emailer ? "Firmasemailer": "firmas";
            string consultaSql = "SELECT Linea, NomFirma, Preterminada, Firma, firmahtml FROM " + firmas + " WHERE iCodOpe = @codOperador";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "codOperador", codOperador));

            DataTable tablaFirmasOperador = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, listaParametros);

            return tablaFirmasOperador;
        }
        public DataTable obtenerFirmasOperador(string instancia,int codOperador)
        {
            // NOT IN against a set that contains NULL matches no rows, so ISNULL maps a NULL
            // iLineaFirmaNuevo to -1. Without it, an operator with a NULL there would get none of
            // the lines in the second branch.
            string SelectFirmasPredeterminada = " select Linea, NomFirma , 1 as Preterminada, Firma, firmahtml from firmas " +
            " where icodope = @codOperador " +
            " and Linea in (select iLineaFirmaNuevo from cuencorreo where iCodOpe = @codOperador) " +
            " union all " +
            " select Linea, NomFirma, 0 as Preterminada, Firma, firmahtml from firmas " +
            " where icodope = @codOperador " +
            " and Linea not in (select ISNULL(iLineaFirmaNuevo, -1) from cuencorreo where iCodOpe = @codOperador) " +
            " order by linea asc ";
            
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "codOperador", codOperador));

            DataTable tablaFirmasOperador;
            tablaFirmasOperador = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia),
                SelectFirmasPredeterminada, listaParametros);

            return tablaFirmasOperador;
        }
        /// <summary>
        /// Records an image for a signature. lineaimagen is the highest one for that operator and
        /// signature line plus one, so a signature with images 1 and 2 gets 3. The lookup list,
        /// which already holds icodope and linea, is extended with the remaining values for the
        /// INSERT.
        /// </summary>
        public void crearAdjuntoFirma(string instancia, int icodope, string RutaImagenVisual, string NombreImagen, int linea, bool emailer)
        {
			string adjuntos = emailer ? "ImagenFirmasEmailer" : "ImagenFirmas";
            string consultaSql = "SELECT MAX(lineaimagen) as 'maxcodigo' FROM " + adjuntos + " WHERE icodope = @icodope AND linea = @linea ";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodope", icodope));
            listaParametros.Add(new Parametro(DbType.Int32, "linea", linea));

            DataTable tablaEmpresa = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, listaParametros);
            int lineaAdjunto = (Convert.IsDBNull(tablaEmpresa.Rows[0]["maxcodigo"]) ? 0 : (int)tablaEmpresa.Rows[0]["maxcodigo"]) + 1;

            consultaSql = "INSERT INTO " + adjuntos + " (icodope, RutaImagenVisual, NombreImagen, linea, lineaimagen) " +
                "VALUES (@icodope, @RutaImagenVisual, @NombreImagen, @linea, @lineaimagen)";
			listaParametros.Add(new Parametro(DbType.String, "RutaImagenVisual", RutaImagenVisual));
			listaParametros.Add(new Parametro(DbType.String, "NombreImagen", NombreImagen));
			listaParametros.Add(new Parametro(DbType.Int32, "lineaimagen", lineaAdjunto));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, listaParametros);
        }
        /// <summary>
        /// Returns every image row of one signature from the table chosen by emailer, or an empty
        /// table when there are none.
        /// </summary>
        public DataTable obtenerAdjuntosFirma(string instancia, int codOperador, int Linea, bool emailer)
        {
			string adjuntos = emailer ? "ImagenFirmasEmailer" : "ImagenFirmas";
			string consultaSql = "SELECT icodope, RutaImagenVisual, NombreImagen, Linea, LineaImagen FROM " + adjuntos + " WHERE icodope = @codOperador AND linea = @Linea";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "codOperador", codOperador));
            listaParametros.Add(new Parametro(DbType.Int32, "Linea", Linea));

            DataTable adjuntosFirma = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, listaParametros);

            return adjuntosFirma;
        }
        /// <summary>
        /// Deletes every image row of one signature. Only database rows are removed; the paths in
        /// RutaImagenVisual are not touched. The row count is not checked, so a signature without
        /// images is not an error.
        /// </summary>
        public void borrarAdjuntosFirma(string instancia, int codOperador, int Linea, bool emailer)
        {
            string adjuntos = emailer ? "ImagenFirmasEmailer" : "ImagenFirmas";
            string consultaSql = "DELETE " + adjuntos + " WHERE icodope = @codOperador AND linea = @Linea";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "codOperador", codOperador));
            listaParametros.Add(new Parametro(DbType.Int32, "Linea", Linea));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, listaParametros);
        }


        /// <summary>
        /// Builds the parameters shared by crearFirma and actualizarFirma. The names match the
        /// placeholders in both statements, whichever table the emailer flag selects.
        /// </summary>
        private List<Parametro> crearParametrosFirma(Firmas firma)
        {
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "iCodOpe", firma.iCodOpe));
            listaParametros.Add(new Parametro(DbType.Int32, "Linea", firma.Linea));
            listaParametros.Add(new Parametro(DbType.String, "Firma", firma.Firma));
            listaParametros.Add(new Parametro(DbType.String, "NomFirma", firma.NomFirma));
            listaParametros.Add(new Parametro(DbType.Int16, "Preterminada", firma.Preterminada));
            listaParametros.Add(new Parametro(DbType.String, "firmahtml", firma.firmahtml));
            return listaParametros;
        }

        /// <summary>
        /// Adds a signature as the next line for its operator and returns that line. Linea is the
        /// highest existing line plus one, or 1 for the first signature, and is written back onto
        /// firma. Preterminada is inserted as given, so adding a signature flagged 1 does not clear
        /// the flag on the others. Only hacerFirmaPredeterminada does that.
        /// </summary>
        public int crearFirma(string instancia, Firmas firma, bool emailer)
        {
			string firmas = emailer ? "Firmasemailer" : "firmas";
            string consultaSql = "SELECT MAX(Linea) as 'maxcodigo' FROM " + firmas + " WHERE iCodOpe = @iCodOpe ";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "iCodOpe", firma.iCodOpe));

            DataTable tablaFirmaMax = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, listaParametros);
            firma.Linea = (Convert.IsDBNull(tablaFirmaMax.Rows[0]["maxcodigo"]) ? 0 : (int)tablaFirmaMax.Rows[0]["maxcodigo"]) + 1;

			consultaSql = "INSERT INTO " + firmas + " (iCodOpe, Linea, Firma, NomFirma, Preterminada, firmahtml) " +
				"VALUES (@iCodOpe, @Linea, @Firma, @NomFirma, @Preterminada, @firmahtml)";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, crearParametrosFirma(firma));
            return firma.Linea;
        }
        /// <summary>
        /// Overwrites the text, name, default flag and HTML of the signature matched by iCodOpe and
        /// Linea. It throws InstanceNotFoundException, with the table name in the message, when no
        /// row matched.
        /// </summary>
        public void actualizarFirma(string instancia, Firmas firma, bool emailer)
        {
			string firmas = emailer ? "Firmasemailer" : "firmas";
			string consultaSql = "UPDATE " + firmas + " SET Firma = @Firma, NomFirma = @NomFirma, Preterminada = @Preterminada, firmahtml = @firmahtml WHERE iCodOpe = @iCodOpe AND Linea = @Linea";

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, crearParametrosFirma(firma));

            if (filasAfectadas == 0)
				throw new InstanceNotFoundException(firma.iCodOpe + " " + firma.Linea + " " + firmas);
        }


        /// <summary>
        /// Maps a signature row. iCodOpe and Linea go through Convert and must be non-null,
        /// Preterminada may be NULL, and NULL text columns become empty strings.
        /// </summary>
        private Firmas parsearFirma(DataRow fila)
        {
            Firmas firma = new Firmas();

            firma.iCodOpe = Convert.ToInt32(fila["iCodOpe"]);
            firma.Linea = Convert.ToInt32(fila["Linea"]);
            firma.Preterminada = FactoriaConexionSqlServer.getNullableShort(fila["Preterminada"]);
            firma.Firma = fila["Firma"].ToString();
            firma.NomFirma = fila["NomFirma"].ToString();
            firma.firmahtml = fila["firmahtml"].ToString();

            return firma;
        }
        /// <summary>
        /// Loads one signature by operator and line from the table chosen by emailer, and throws
        /// InstanceNotFoundException when it is missing.
        /// </summary>
        public Firmas buscarFirma(string instancia, int iCodOpe, int Linea, bool emailer)
		{
			string firmas = emailer ? "Firmasemailer" : "firmas";
            string consultaSql = "SELECT iCodOpe, Linea, Firma, NomFirma, Preterminada, firmahtml FROM "+firmas+" WHERE iCodOpe = @iCodOpe AND Linea = @Linea";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "iCodOpe", iCodOpe));
            listaParametros.Add(new Parametro(DbType.Int32, "Linea", Linea));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, listaParametros);

            if (tabla.Rows.Count == 0)
                throw new InstanceNotFoundException(iCodOpe.ToString() + " " + Linea + " " + firmas);

            DataRow fila = tabla.Rows[0];
            Firmas firma = parsearFirma(fila);

            return firma;
        }
        /// <summary>
        /// Deletes one signature row and throws when none was deleted. Its rows in the image tables
        /// are left as they are; borrarAdjuntosFirma removes those.
        /// </summary>
        public void borrarFirma(string instancia, int codOperador, int Linea, bool emailer)
        {
			string firmas = emailer ? "Firmasemailer" : "firmas";
			string consultaSql = "DELETE FROM " + firmas + " where iCodOpe = @codOperador AND Linea = @Linea";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "codOperador", codOperador));
            listaParametros.Add(new Parametro(DbType.Int32, "Linea", Linea));

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, listaParametros);
            if (filasAfectadas == 0)
                throw new InstanceNotFoundException(codOperador.ToString() + " " + Linea.ToString() + " " + firmas);
        }
        /// <summary>
        /// Checks whether a signature has an image whose RutaImagenVisual matches nombre. The
        /// comparison uses LIKE, so % and _ in nombre act as wildcards. For example, "%logo.png"
        /// matches any path ending in logo.png, while a nombre without wildcards needs an exact
        /// match.
        /// </summary>
        public bool firmaTieneAdjunto(string instancia, int codOperador, int Linea, string nombre, bool emailer)
        {
			string adjuntos = emailer ? "ImagenFirmasEmailer" : "ImagenFirmas";
			string consultaSql = "SELECT lineaimagen FROM " + adjuntos + " WHERE icodope = @codOperador AND linea = @linea AND RutaImagenVisual LIKE @nombre ";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "codOperador", codOperador));
            listaParametros.Add(new Parametro(DbType.Int32, "linea", Linea));
            listaParametros.Add(new Parametro(DbType.String, "nombre", nombre));

            DataTable adjuntosFirma = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, listaParametros);

            return adjuntosFirma.Rows.Count > 0;
        }

		/// <summary>
		/// Works like hacerCuentaEmailerPredeterminada: a single UPDATE sets Preterminada to 1 on
		/// the chosen line and 0 on every other line of the operator. It throws only when the
		/// operator has no signatures in that table. An unknown line just clears every flag.
		/// </summary>
		public void hacerFirmaPredeterminada(string instancia, int codOperador, int linea, bool emailer)
        {
			string firmas = emailer ? "Firmasemailer" : "firmas";
			string consultaSql = "UPDATE " + firmas + " SET Preterminada = CASE Linea WHEN @Linea THEN 1 ELSE 0 END WHERE iCodOpe = @codOperador ";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "codOperador", codOperador));
            listaParametros.Add(new Parametro(DbType.Int32, "Linea", linea));

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, listaParametros);

            if (filasAfectadas == 0)
                throw new InstanceNotFoundException(codOperador + " " + linea + " " + firmas);
        }
        /// <summary>
        /// Returns the operator's signature flagged Preterminada = 1. If several are flagged, the
        /// one returned depends on the server's row order, because there is no ORDER BY. When none
        /// is flagged, it returns a new empty Firmas instead of null.
        /// </summary>
        public Firmas obtenerFirmaPredeterminada(string instancia, int codOperador, bool emailer)
        {
			string firmas = emailer ? "Firmasemailer" : "firmas";
			string consultaSql = "SELECT iCodOpe, Linea, Firma, NomFirma, Preterminada, firmahtml FROM "+firmas+" WHERE Preterminada = 1 AND iCodOpe = @codOperador";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "codOperador", codOperador));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia),
                consultaSql,
                listaParametros);

            if (tabla.Rows.Count > 0)
                return parsearFirma(tabla.Rows[0]);

            return new Firmas();
        }

        /// <summary>
        /// Builds the parameters shared by the INSERT and UPDATE of confemailer. codope is the key
        /// in both statements.
        /// </summary>
        private List<Parametro> crearParametrosConfiguracionEmailer(confemailer conf)
        {
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "codope", conf.codope));
            listaParametros.Add(new Parametro(DbType.Boolean, "enviartodasdirecciones", conf.enviartodasdirecciones));
            listaParametros.Add(new Parametro(DbType.Boolean, "evitarenvioduplicados", conf.evitarenvioduplicados));
            listaParametros.Add(new Parametro(DbType.Boolean, "confirmacionlectura", conf.confirmacionlectura));
            listaParametros.Add(new Parametro(DbType.Boolean, "unicocorreoporcliente", conf.unicocorreoporcliente));
            listaParametros.Add(new Parametro(DbType.Boolean, "crearactuacionenvio", conf.crearactuacionenvio));
            return listaParametros;
        }
        /// <summary>
        /// Inserts the configuration row for conf.codope. It does not check for an existing row
        /// first.
        /// </summary>
        public void crearConfiguracionEmailer(string instancia, confemailer conf)
        {
            string consultaSql = "INSERT INTO confemailer (codope, enviartodasdirecciones,evitarenvioduplicados,confirmacionlectura,unicocorreoporcliente,crearactuacionenvio) " +
                " VALUES (@codope, @enviartodasdirecciones,@evitarenvioduplicados,@confirmacionlectura,@unicocorreoporcliente,@crearactuacionenvio)";
            
            List<Parametro> listaParametros = crearParametrosConfiguracionEmailer(conf);

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, listaParametros);
        }
        /// <summary>
        /// Updates the configuration row for conf.codope. It reports through its return value
        /// instead of throwing: false means no row has that codope, and in that case this method
        /// does not insert one.
        /// </summary>
        public bool actualizarConfiguracionEmailer(string instancia, confemailer conf)
        {
            string consultaSql = "UPDATE confemailer " +
                " SET enviartodasdirecciones = @enviartodasdirecciones, evitarenvioduplicados = @evitarenvioduplicados, confirmacionlectura = @confirmacionlectura," +
                " unicocorreoporcliente = @unicocorreoporcliente, crearactuacionenvio = @crearactuacionenvio " +
                " WHERE codope = @codope";
            
            List<Parametro> listaParametros = crearParametrosConfiguracionEmailer(conf);

            int filasModificadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, listaParametros);
            return filasModificadas >= 1;
        }
        /// <summary>
        /// Loads the configuration of one operator, or returns null when it has none. codope is
        /// copied from the argument. The flags go through Convert.ToBoolean, so a NULL in any of
        /// those columns makes Convert throw.
        /// </summary>
        public confemailer obtenerConfiguracionEmailer(string instancia, int codope)
        {
            string consultaSql = "SELECT codope,enviartodasdirecciones,evitarenvioduplicados,confirmacionlectura, unicocorreoporcliente,crearactuacionenvio FROM confemailer WHERE codope = @codope";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "codope", codope));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql, listaParametros);
            if(tabla.Rows.Count < 1)
                return null;

            DataRow fila = tabla.Rows[0];
            confemailer conf = new confemailer();
            conf.codope = codope;
            conf.enviartodasdirecciones = Convert.ToBoolean(fila["enviartodasdirecciones"]);
            conf.evitarenvioduplicados = Convert.ToBoolean(fila["evitarenvioduplicados"]);
            conf.confirmacionlectura = Convert.ToBoolean(fila["confirmacionlectura"]);
            conf.unicocorreoporcliente = Convert.ToBoolean(fila["unicocorreoporcliente"]);
            conf.crearactuacionenvio = Convert.ToBoolean(fila["crearactuacionenvio"]);
            return conf;
        }
    }
}
