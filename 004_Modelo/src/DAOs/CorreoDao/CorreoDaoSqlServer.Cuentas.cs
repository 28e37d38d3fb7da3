/*
 * Stores operators' mail accounts, and the IMAP folders and message headers kept for them, in the
 * common database that getConexionTablaComun resolves for an instance. Each method makes its own
 * call through FactoriaConexionSqlServer with named parameters, so no state is shared between
 * calls and the only required order is that a row exists before it is updated. Accounts are keyed
 * by the pair (iCodOpe, iLinea), folders by an identity id plus that account pair, and headers by
 * (id, idTreeviewImap). Writes that address one account throw InstanceNotFoundException when no
 * row is affected, while the folder and header writes do not check the count.
 */
namespace Modelo.DAOs.CorreoDao
{
    using Configuracion;
    using DAOs.Factorias;
    using Entidades;
    using Entidades.Generic;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Management.Instrumentation;

    public partial class CorreoDaoSqlServer
    {
        #region Cuentas de correo

        /// <summary>
        /// Las carpetas IMAP que valen lo de por defecto (el texto de autodetección, o "Asociados MN")
        /// se guardan como null, que al leer vuelve a dar ese valor.
        /// </summary>
        private List<Parametro> crearParametrosCuentaCorreo(cuencorreo cuenta)
        {
            // Builds one parameter per stored column of cuencorreo, and each nombre must match its
            // column name exactly. crearCuentaCorreo and actualizarCuentaCorreo build their column
            // lists from these names, so a new column needs its parameter here, and a parameter
            // with no matching column breaks both statements.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "iCodOpe", cuenta.iCodOpe));
            parametros.Add(new Parametro(DbType.Int32, "iLinea", cuenta.iLinea));
            parametros.Add(new Parametro(DbType.String, "NombreMail", cuenta.NombreMail));
            parametros.Add(new Parametro(DbType.String, "CuentaMail", cuenta.CuentaMail));
            parametros.Add(new Parametro(DbType.String, "UsuarioMail", cuenta.UsuarioMail));
            parametros.Add(new Parametro(DbType.String, "ClaveMail", cuenta.ClaveMail));
            parametros.Add(new Parametro(DbType.String, "Pop3Mail", cuenta.Pop3Mail));
            parametros.Add(new Parametro(DbType.Int32, "PuertoPopMail", cuenta.PuertoPopMail));
            parametros.Add(new Parametro(DbType.Int32, "PuertoSmtpMail", cuenta.PuertoSmtpMail));
            parametros.Add(new Parametro(DbType.String, "SmtpMail", cuenta.SmtpMail));
            // Flags here use two DbTypes: Int16 for SmtpConClave, Sincronizar, Preterminada and
            // similar, and Boolean for APOP and most of those after it. A new flag should use the
            // type of the property it reads.
            parametros.Add(new Parametro(DbType.Int16, "SmtpConClave", cuenta.SmtpConClave));
            parametros.Add(new Parametro(DbType.String, "UsuarioSmtp", cuenta.UsuarioSmtp));
            parametros.Add(new Parametro(DbType.String, "ClaveSmtp", cuenta.ClaveSmtp));
            parametros.Add(new Parametro(DbType.Int16, "Sincronizar", cuenta.Sincronizar));
            parametros.Add(new Parametro(DbType.Int16, "Preterminada", cuenta.Preterminada));
            parametros.Add(new Parametro(DbType.Int16, "MailCopia", cuenta.MailCopia));
            parametros.Add(new Parametro(DbType.Int32, "MailCopiaDias", cuenta.MailCopiaDias));
            parametros.Add(new Parametro(DbType.Int16, "MailCopiaBorrar", cuenta.MailCopiaBorrar));
            parametros.Add(new Parametro(DbType.Int16, "MailCopiaQuitar", cuenta.MailCopiaQuitar));
            parametros.Add(new Parametro(DbType.String, "ServerType", cuenta.ServerType));
            parametros.Add(new Parametro(DbType.Int16, "SmtpSSL", cuenta.SmtpSSL));
            parametros.Add(new Parametro(DbType.Int16, "IMAPSSL", cuenta.IMAPSSL));
            parametros.Add(new Parametro(DbType.Int16, "usaroutlook", cuenta.usaroutlook));
            parametros.Add(new Parametro(DbType.Boolean, "APOP", cuenta.APOP));
            parametros.Add(new Parametro(DbType.String, "carpetaOutlook", cuenta.carpetaOutlook));
            parametros.Add(new Parametro(DbType.Boolean, "subcarpetasOutlook", cuenta.subcarpetasOutlook));
            parametros.Add(new Parametro(DbType.Boolean, "filtrarOutlookFecha", cuenta.filtrarOutlookFecha));
            parametros.Add(new Parametro(DbType.DateTime, "fechaFiltroOutlook", cuenta.fechaFiltroOutlook));
            parametros.Add(new Parametro(DbType.Boolean, "filtrarImapMeses", cuenta.filtrarImapMeses));
            parametros.Add(new Parametro(DbType.Int32, "imapLimiteMeses", cuenta.imapLimiteMeses));
            parametros.Add(new Parametro(DbType.Boolean, "smtpLegacy", cuenta.smtpLegacy));
            parametros.Add(new Parametro(DbType.Boolean, "ignorarAntiguos", cuenta.ignorarAntiguos));
            parametros.Add(new Parametro(DbType.Boolean, "guardarEnviadosIMAP", cuenta.guardarEnviadosIMAP));
            // carpetaSinDefecto stores the default folder text as null. For example, a
            // carpetaEnviadosIMAP equal to VALOR_DEFECTO_CARPETAS is written as NULL, and any
            // other name is written as given.
            parametros.Add(new Parametro(DbType.String, "carpetaEnviadosIMAP", carpetaSinDefecto(cuenta.carpetaEnviadosIMAP, cuencorreo.VALOR_DEFECTO_CARPETAS)));
            parametros.Add(new Parametro(DbType.Boolean, "moverEliminadosIMAP", cuenta.moverEliminadosIMAP));
            parametros.Add(new Parametro(DbType.String, "carpetaEliminadosIMAP", carpetaSinDefecto(cuenta.carpetaEliminadosIMAP, cuencorreo.VALOR_DEFECTO_CARPETAS)));
            parametros.Add(new Parametro(DbType.Boolean, "guardarBorradoresIMAP", cuenta.guardarBorradoresIMAP));
            parametros.Add(new Parametro(DbType.String, "CarpetaBorradoresIMAP", carpetaSinDefecto(cuenta.CarpetaBorradoresIMAP, cuencorreo.VALOR_DEFECTO_CARPETAS)));
            parametros.Add(new Parametro(DbType.Boolean, "moverAsociadosIMAP", cuenta.moverAsociadosIMAP));
            // The associated-messages folder has its own default, the literal "Asociados MN",
            // rather than VALOR_DEFECTO_CARPETAS.
            parametros.Add(new Parametro(DbType.String, "carpetaAsociadosIMAP", carpetaSinDefecto(cuenta.carpetaAsociadosIMAP, "Asociados MN")));
            parametros.Add(new Parametro(DbType.Int32, "iLineaFirmaNuevo", cuenta.iLineaFirmaNuevo));
            parametros.Add(new Parametro(DbType.Int32, "iLineaFirmaReRv", cuenta.iLineaFirmaReRv));
            parametros.Add(new Parametro(DbType.String, "ServerSentToImap", cuenta.ServerSentToImap));
            parametros.Add(new Parametro(DbType.Int16, "ServerSentToImapSSL", cuenta.ServerSentToImapSSL));
            parametros.Add(new Parametro(DbType.Int32, "ServerSentToImapPort", cuenta.ServerSentToImapPort));
            // ImapSeparator is a nullable char stored as a one-character string, and no value
            // becomes null. parsearCuentaCorreo reads back the first character, so '/' is written
            // as "/" and returns as '/'.
            parametros.Add(new Parametro(DbType.String, "ImapSeparator", cuenta.ImapSeparator.HasValue ? cuenta.ImapSeparator.Value.ToString() : null));
            parametros.Add(new Parametro(DbType.DateTime, "fechaAsocImap", cuenta.fechaAsocImap));
            return parametros;
        }

        private static string carpetaSinDefecto(string carpeta, string porDefecto)
        {
            // Ordinal string equality, so a folder name that differs from the default only in case
            // or spacing is kept as it is.
            return carpeta == porDefecto ? null : carpeta;
        }

        /// <summary>
        /// Crea la cuenta en la línea siguiente a la última del operador y devuelve esa línea.
        /// </summary>
        public int crearCuentaCorreo(string instancia, cuencorreo cuenta)
        {
            string conexion = ObtenerConfiguracion.getConexionTablaComun(instancia);
            List<Parametro> parametrosLinea = new List<Parametro>();
            parametrosLinea.Add(new Parametro(DbType.Int32, "iCodOpe", cuenta.iCodOpe));
            // Finds the highest line this operator already uses. The new account takes the line
            // after it.
            object maxLinea = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(conexion, "SELECT MAX(iLinea) FROM cuencorreo WHERE iCodOpe = @iCodOpe", parametrosLinea);
            cuenta.iLinea = (maxLinea == null || maxLinea is DBNull) ? 1 : Convert.ToInt32(maxLinea) + 1;

            // iLinea is set on cuenta before the parameters are built, so the INSERT writes the
            // computed line and the caller's object holds it afterwards.
            List<Parametro> parametros = crearParametrosCuentaCorreo(cuenta);
            // The column list and the value list come from the same parameter names in the same
            // order, giving "(iCodOpe, iLinea, ...) VALUES (@iCodOpe, @iLinea, ...)".
            string sql = "INSERT INTO cuencorreo (" + string.Join(", ", parametros.Select(p => p.nombre)) + ") VALUES (" +
                string.Join(", ", parametros.Select(p => "@" + p.nombre)) + ")";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(conexion, sql, parametros);
            // Returns the computed line, the same value now stored in cuenta.iLinea.
            return cuenta.iLinea;
        }

        public void actualizarCuentaCorreo(string instancia, cuencorreo cuenta)
        {
            List<Parametro> parametros = crearParametrosCuentaCorreo(cuenta);
            // The key columns are left out of SET, but their parameters stay in the list because
            // the WHERE clause uses @iCodOpe and @iLinea. As a result, this update cannot move an
            // account to another operator or line.
            string sql = "UPDATE cuencorreo SET " + string.Join(", ", parametros.Where(p => p.nombre != "iCodOpe" && p.nombre != "iLinea").Select(p => p.nombre + " = @" + p.nombre)) +
                " WHERE iCodOpe = @iCodOpe AND iLinea = @iLinea";
            int filas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
            // Zero affected rows means no account has that key. The exception message carries the
            // operator, the line and the table name.
            if (filas < 1) throw new InstanceNotFoundException(cuenta.iCodOpe + " " + cuenta.iLinea + " cuencorreo");
        }

        public void ActualizarFechaAsocImapCuenorreo(string instancia, cuencorreo cuenta)
        {
            // Writes only fechaAsocImap and leaves every other column untouched, so the caller
            // does not have to resend the whole account.
            string sql = "UPDATE cuencorreo SET fechaAsocImap = @fechaAsocImap WHERE iCodOpe = @iCodOpe AND iLinea = @iLinea";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.DateTime, "fechaAsocImap", cuenta.fechaAsocImap));
            parametros.Add(new Parametro(DbType.Int32, "iCodOpe", cuenta.iCodOpe));
            parametros.Add(new Parametro(DbType.Int32, "iLinea", cuenta.iLinea));
            int filas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
            if (filas < 1) throw new InstanceNotFoundException(cuenta.iCodOpe + " " + cuenta.iLinea + " cuencorreo");
        }

        public void borrarCuentaCorreo(string instancia, int codOperador, int linea)
        {
            // Deletes only the account row; treeviewImap rows with the same iCodOpe and iLinea are
            // not touched here.
            int filas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia),
                "DELETE cuencorreo WHERE iCodOpe = @iCodOpe AND iLinea = @iLinea", parametrosCuenta(codOperador, linea));
            if (filas < 1) throw new InstanceNotFoundException(codOperador + " " + linea + " cuencorreo");
        }

        /// <summary>
        /// La cuenta, o null si no existe.
        /// </summary>
        public cuencorreo buscarCuentaCorreo(string instancia, int codOperador, int linea)
        {
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia),
                "SELECT * FROM cuencorreo WHERE iCodOpe = @iCodOpe AND iLinea = @iLinea", parametrosCuenta(codOperador, linea));
            // Only the first row is mapped, and the filter on both key columns selects at most
            // that account.
            return tabla.Rows.Count > 0 ? parsearCuentaCorreo(tabla.Rows[0]) : null;
        }

        public DataTable ObtenerTablaCuentasCorreo(string instancia, int codOperador)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "iCodOpe", codOperador));
            // Ordered by iLinea, so obtenerCuentasCorreo also returns accounts in line order.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia),
                "SELECT * FROM cuencorreo WHERE iCodOpe = @iCodOpe ORDER BY iLinea", parametros);
        }

        public List<cuencorreo> obtenerCuentasCorreo(string instancia, int codOperador)
        {
            // Every row goes through parsearCuentaCorreo, so separators are converted the same way
            // as in buscarCuentaCorreo. An operator with no accounts gives an empty list.
            return ObtenerTablaCuentasCorreo(instancia, codOperador).Rows.Cast<DataRow>().Select(parsearCuentaCorreo).ToList();
        }

        /// <summary>
        /// Las cuentas de todos los operadores: con todosCampos todas las columnas, si no la
        /// identificación de cada cuenta.
        /// </summary>
        public DataTable obtenerCuentasCorreoTodosOperadores(string instancia, bool todosCampos)
        {
            // The short form returns only the key, the display fields, the server type and the
            // default flag. Rows from it lack the other columns, including ImapSeparator.
            string sql = todosCampos
                ? "SELECT * FROM cuencorreo ORDER BY iCodOpe, iLinea"
                : "SELECT iCodOpe, iLinea, NombreMail, CuentaMail, ServerType, Preterminada FROM cuencorreo ORDER BY iCodOpe, iLinea";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql);
        }

        public cuencorreo parsearCuentaCorreo(DataRow fila)
        {
            // After the generic mapping, ImapSeparator is set by hand from its text column: null
            // or empty gives no separator, and anything else gives its first character. The column
            // check lets rows from a select without that column be parsed as well.
            cuencorreo cuenta = GenericEntityHelper.FromDataRow<cuencorreo>(fila);
            if (fila.Table.Columns.Contains("ImapSeparator"))
            {
                string separador = FactoriaConexionSqlServer.getNullableString(fila["ImapSeparator"]);
                cuenta.ImapSeparator = string.IsNullOrEmpty(separador) ? (char?)null : separador[0];
            }
            return cuenta;
        }

        /// <summary>
        /// Deja la cuenta como predeterminada (Preterminada = 1) y las demás del operador sin marcar.
        /// </summary>
        public void hacerCuentaCorreoPredeterminada(string instancia, int codOperador, int linea)
        {
            // The CASE sets 1 on the chosen line and 0 on the operator's other accounts in one
            // statement. The EXISTS guard makes the update touch no rows when that line does not
            // exist, so the operator keeps its current default and the exception below is raised.
            // Otherwise, filas counts all of the operator's accounts.
            int filas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia),
                "UPDATE cuencorreo SET Preterminada = CASE WHEN iLinea = @iLinea THEN 1 ELSE 0 END WHERE iCodOpe = @iCodOpe AND EXISTS " +
                "(SELECT 1 FROM cuencorreo c WHERE c.iCodOpe = @iCodOpe AND c.iLinea = @iLinea)", parametrosCuenta(codOperador, linea));
            if (filas < 1) throw new InstanceNotFoundException(codOperador + " " + linea + " cuencorreo");
        }

        public void dejarDeIgnorarMensajesCuenta(string instancia, int codOperador, int linea)
        {
            // Clears only the ignorarAntiguos flag of one account.
            int filas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia),
                "UPDATE cuencorreo SET ignorarAntiguos = 0 WHERE iCodOpe = @iCodOpe AND iLinea = @iLinea", parametrosCuenta(codOperador, linea));
            if (filas < 1) throw new InstanceNotFoundException(codOperador + " " + linea + " cuencorreo");
        }

        private static List<Parametro> parametrosCuenta(int codOperador, int linea)
        {
            // Key parameters shared by every statement that filters on @iCodOpe and @iLinea.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "iCodOpe", codOperador));
            parametros.Add(new Parametro(DbType.Int32, "iLinea", linea));
            return parametros;
        }

        #endregion

        #region Carpetas IMAP

        public int crearTreeviewimap(string instancia, treeviewImap treeviewImap)
        {
            // SCOPE_IDENTITY gives the identity generated by this INSERT in the same scope, and
            // the SET hands it back through the output parameter @idRetorno.
            string sql = "INSERT INTO [treeviewImap] (nombre, contenedora, iCodOpe, iLinea, ultimoUID, nextUID, nombreReal) " +
                "VALUES (@nombre, @contenedora, @iCodOpe, @iLinea, @ultimoUID, @nextUID, @nombreReal) SET @idRetorno = SCOPE_IDENTITY() ";
            // A new output parameter is created on each call. Its Value holds the generated id
            // only after the statement has run.
            SqlParameter par = new SqlParameter();
            par.DbType = DbType.Int32;
            par.ParameterName = "@idRetorno";
            par.Value = 0;
            par.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, crearParametrosTreeviewimap(treeviewImap), par);
            // The generated id is written back into the object, so a later actualizarTreeviewimap
            // on it targets the new row.
            treeviewImap.id = Convert.ToInt32(par.Value);
            return treeviewImap.id;
        }

        public void actualizarTreeviewimap(string instancia, treeviewImap treeviewImap)
        {
            // Every column is rewritten, including iCodOpe and iLinea, so the same call can move a
            // folder to another account. The row is found by id alone.
            string sql = "UPDATE [treeviewImap] SET nombre = @nombre, contenedora = @contenedora, iCodOpe = @iCodOpe, iLinea = @iLinea, " +
                "ultimoUID = @ultimoUID, nextUID = @nextUID, nombreReal = @nombreReal WHERE id = @id";
            List<Parametro> parametros = crearParametrosTreeviewimap(treeviewImap);
            parametros.Add(new Parametro(DbType.Int32, "id", treeviewImap.id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Borra la carpeta y las cabeceras guardadas de sus mensajes.
        /// </summary>
        public void eliminarTreeviewimap(string instancia, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            string conexion = ObtenerConfiguracion.getConexionTablaComun(instancia);
            // Headers are deleted before the folder, so no cabecerasImap row keeps the id of a
            // removed folder. Both deletes share one parameter list but run as separate
            // statements.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(conexion, "DELETE [cabecerasImap] WHERE idTreeviewImap = @id", parametros);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(conexion, "DELETE [treeviewImap] WHERE id = @id", parametros);
        }

        /// <summary>
        /// La carpeta, o null si no existe.
        /// </summary>
        public treeviewImap buscarTreeviewimap(string instancia, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia),
                "SELECT * FROM [treeviewImap] WHERE id = @id", parametros);
            return tabla.Rows.Count > 0 ? getTreeviewimapFromDataRow(tabla.Rows[0]) : null;
        }

        /// <summary>
        /// La carpeta de la cuenta con ese nombre, o null si no existe.
        /// </summary>
        public treeviewImap buscarTreeviewimap(string instancia, int iCodOpe, int iLinea, string nombre)
        {
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia),
                "SELECT * FROM [treeviewImap] WHERE iCodOpe = @iCodOpe AND iLinea = @iLinea AND nombre = @nombre", parametrosCarpetaImap(iCodOpe, iLinea, nombre));
            return tabla.Rows.Count > 0 ? getTreeviewimapFromDataRow(tabla.Rows[0]) : null;
        }

        public DataTable obtenerCarpetasImap(string instancia, int iCodOpe, int iLinea)
        {
            // Passing null as nombre leaves @nombre out of the list, because this query has no
            // such placeholder.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia),
                "SELECT * FROM [treeviewImap] WHERE iCodOpe = @iCodOpe AND iLinea = @iLinea ORDER BY nombre", parametrosCarpetaImap(iCodOpe, iLinea, null));
        }

        public treeviewImap getTreeviewimapFromDataRow(DataRow fila)
        {
            // Both buscarTreeviewimap overloads map their row through this generic helper.
            return GenericEntityHelper.FromDataRow<treeviewImap>(fila);
        }

        /// <summary>
        /// id y noLeidos (cabeceras con leido 0 o null) de cada carpeta IMAP del operador.
        /// </summary>
        public DataTable obtenerNoLeidosCarpetasImap(string instancia, int iCodOpe)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "iCodOpe", iCodOpe));
            // The unread filter sits in the ON clause of the LEFT JOIN, and COUNT(c.id) counts
            // only matched headers, so a folder with no unread messages still appears with
            // noLeidos 0. Putting the filter in WHERE would drop those folders. A NULL leido
            // counts as unread.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia),
                "SELECT t.id, COUNT(c.id) AS noLeidos FROM [treeviewImap] t " +
                "LEFT JOIN [cabecerasImap] c ON c.idTreeviewImap = t.id AND ISNULL(c.leido, 0) = 0 " +
                "WHERE t.iCodOpe = @iCodOpe GROUP BY t.id", parametros);
        }

        public int obtenerNoLeidosCarpetaImap(string instancia, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            object numero = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionTablaComun(instancia),
                "SELECT COUNT(*) FROM [cabecerasImap] WHERE idTreeviewImap = @id AND ISNULL(leido, 0) = 0", parametros);
            return Convert.ToInt32(numero);
        }

        /// <summary>
        /// Id de la carpeta de la cuenta con ese nombre; InstanceNotFoundException si no existe.
        /// </summary>
        public int buscarIdCarpetaImap(string instancia, string nombre, int codope, int linea)
        {
            // The arguments here come in a different order (nombre before codope) from
            // buscarTreeviewimap.
            treeviewImap carpeta = buscarTreeviewimap(instancia, codope, linea, nombre);
            if (carpeta == null)
                throw new InstanceNotFoundException(codope + " " + linea + " " + nombre + " treeviewImap");
            return carpeta.id;
        }

        /// <summary>
        /// Cambia el principio ruta por nuevaRuta en los nombres de las carpetas de la cuenta que
        /// empiezan por ruta (las subcarpetas de una carpeta renombrada).
        /// </summary>
        public void actualizarRutasHijosCarpetaImap(string instancia, int icodope, int linea, string ruta, string nuevaRuta)
        {
            List<Parametro> parametros = parametrosCarpetaImap(icodope, linea, null);
            parametros.Add(new Parametro(DbType.String, "ruta", ruta));
            parametros.Add(new Parametro(DbType.String, "nuevaRuta", nuevaRuta));
            // DATALENGTH of an nvarchar parameter is its byte count, two bytes per character, so
            // dividing by 2 gives its length; unlike LEN, it counts trailing spaces. Example: ruta
            // "INBOX/Old" (18 bytes, 9 characters) and nuevaRuta "INBOX/New". The name
            // "INBOX/Old/Sub" has "INBOX/Old" as its first 9 characters, SUBSTRING from position
            // 10 keeps "/Sub", and the result is "INBOX/New/Sub". The folder "INBOX/Old" itself
            // also matches and becomes "INBOX/New".
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia),
                "UPDATE [treeviewImap] SET nombre = @nuevaRuta + SUBSTRING(nombre, DATALENGTH(@ruta) / 2 + 1, 4000) " +
                "WHERE iCodOpe = @iCodOpe AND iLinea = @iLinea AND LEFT(nombre, DATALENGTH(@ruta) / 2) = @ruta", parametros);
        }

        private static List<Parametro> crearParametrosTreeviewimap(treeviewImap carpeta)
        {
            // Parameters shared by the folder INSERT and UPDATE. UPDATE appends id itself, and
            // nextUID is sent as Int64 while ultimoUID is sent as Int32.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", carpeta.nombre));
            parametros.Add(new Parametro(DbType.Boolean, "contenedora", carpeta.contenedora));
            parametros.Add(new Parametro(DbType.Int32, "iCodOpe", carpeta.iCodOpe));
            parametros.Add(new Parametro(DbType.Int32, "iLinea", carpeta.iLinea));
            parametros.Add(new Parametro(DbType.Int32, "ultimoUID", carpeta.ultimoUID));
            parametros.Add(new Parametro(DbType.Int64, "nextUID", carpeta.nextUID));
            parametros.Add(new Parametro(DbType.String, "nombreReal", carpeta.nombreReal));
            return parametros;
        }

        private static List<Parametro> parametrosCarpetaImap(int iCodOpe, int iLinea, string nombre)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "iCodOpe", iCodOpe));
            parametros.Add(new Parametro(DbType.Int32, "iLinea", iLinea));
            // nombre is optional: only the queries that filter by name get the @nombre parameter.
            if (nombre != null)
                parametros.Add(new Parametro(DbType.String, "nombre", nombre));
            return parametros;
        }

        #endregion

        #region Cabeceras IMAP

        public void crearCabecerasimap(string instancia, cabecerasImap cabecerasImap)
        {
            // The header id is supplied by the caller rather than generated, and it is inserted
            // together with its folder id.
            string sql = "INSERT INTO [cabecerasImap] (id, idTreeviewImap, remitente, destinatario, cc, asunto, fecha, leido, prioridad, adjuntos, marca, tipo) " +
                "VALUES (@id, @idTreeviewImap, @remitente, @destinatario, @cc, @asunto, @fecha, @leido, @prioridad, @adjuntos, @marca, @tipo)";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, crearParametrosCabecerasimap(cabecerasImap));
        }

        /// <summary>
        /// Actualiza la cabecera (id e idTreeviewImap); con nuevoID también cambia su id.
        /// </summary>
        public void actualizarCabecerasimap(string instancia, cabecerasImap cabecerasImap, int? nuevoID)
        {
            // The row is found by its current id and idTreeviewImap. ISNULL(@nuevoID, id) keeps
            // the id when nuevoID is null and replaces it otherwise. Example: a header with id 10
            // and nuevoID 25 ends up with id 25 in the same folder. idTreeviewImap is never
            // changed here.
            string sql = "UPDATE [cabecerasImap] SET id = ISNULL(@nuevoID, id), remitente = @remitente, destinatario = @destinatario, cc = @cc, " +
                "asunto = @asunto, fecha = @fecha, leido = @leido, prioridad = @prioridad, adjuntos = @adjuntos, marca = @marca, tipo = @tipo " +
                "WHERE id = @id AND idTreeviewImap = @idTreeviewImap";
            List<Parametro> parametros = crearParametrosCabecerasimap(cabecerasImap);
            // Only this statement uses @nuevoID, so it is appended here rather than in the shared
            // list.
            parametros.Add(new Parametro(DbType.Int32, "nuevoID", nuevoID));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }

        private static List<Parametro> crearParametrosCabecerasimap(cabecerasImap cabecera)
        {
            List<Parametro> parametros = new List<Parametro>();
            // id and idTreeviewImap together identify the header in both the INSERT and the
            // UPDATE.
            parametros.Add(new Parametro(DbType.Int32, "id", cabecera.id));
            parametros.Add(new Parametro(DbType.Int32, "idTreeviewImap", cabecera.idTreeviewImap));
            parametros.Add(new Parametro(DbType.String, "remitente", cabecera.remitente));
            parametros.Add(new Parametro(DbType.String, "destinatario", cabecera.destinatario));
            parametros.Add(new Parametro(DbType.String, "cc", cabecera.cc));
            parametros.Add(new Parametro(DbType.String, "asunto", cabecera.asunto));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", cabecera.fecha));
            parametros.Add(new Parametro(DbType.Int16, "leido", cabecera.leido));
            parametros.Add(new Parametro(DbType.String, "prioridad", cabecera.prioridad));
            parametros.Add(new Parametro(DbType.Int32, "adjuntos", cabecera.adjuntos));
            parametros.Add(new Parametro(DbType.Int32, "marca", cabecera.marca));
            parametros.Add(new Parametro(DbType.Int32, "tipo", cabecera.tipo));
            return parametros;
        }

        #endregion
    }
}
