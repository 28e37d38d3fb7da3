/*
 * Runs SQL Server commands and queries for the data access layer and converts nullable column
 * values into .NET nullable types. Each string-based executor opens its own connection through
 * abrirConexion, builds a command from the Parametro list, runs it, logs the elapsed time through
 * LogManager.TimeLog and closes the connection in a finally block. When SqlException.Number equals
 * CONEXION_PERDIDA_CODE, an executor raises ConexionPerdida if something subscribes; otherwise it
 * retries once. The table helpers compose SELECT text from a table name, a column list and an
 * SqlFilter, then pick the common or per-company connection string before delegating to the read
 * executor or to a provider-built data adapter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.Common;
using Modelo.Configuracion;
using System.Diagnostics;
using Modelo.Logs;

namespace Modelo.DAOs.Factorias
{
    public static class FactoriaConexionSqlServer
    {
        /// <summary>
        /// Raised right after every connection opened by abrirConexion; an exception thrown by a
        /// subscriber aborts the open and propagates to the caller.
        /// </summary>
        internal delegate void ConexionAbiertaHandler();
        internal static event ConexionAbiertaHandler ConexionAbierta;

        /// <summary>
        /// Raised when a statement fails with CONEXION_PERDIDA_CODE; having any subscriber replaces
        /// the single automatic retry, and the exception is still rethrown after the event.
        /// </summary>
        internal delegate void ConexionPerdidaHandler();
        internal static event ConexionPerdidaHandler ConexionPerdida;

        /// <summary>
        /// Values compared against SqlException.Number; within this class only
        /// CONEXION_PERDIDA_CODE drives behaviour, and the rest are exposed for callers to inspect
        /// errors.
        /// </summary>
        public const int LOGIN_ERROR_CODE = 18456;
        public const int CONEXION_PERDIDA_CODE = 10054;

        public const int UNIQUE_CONSTRAINT_CODE = 2627;
        public const int FOREING_KEY_CODE = 547;
        public const int PRIMARY_KEY_CODE = 2601;
        public const int CONNECTION_TIMEOUT_ERROR_CODE = 258;

        /// <summary>
        /// Assigns valor to the first entry in parametros whose nombre matches exactly, which lets
        /// a prepared parameter list be reused with new values.
        /// </summary>
        public static void SetParametro(List<Parametro> parametros, string nombre, object valor)
        {
            Parametro p = parametros.Find(param => param.nombre == nombre);
            p.valor = valor;
        }

        /// <summary>
        /// Leaves the string unchanged when there is no current TransactionUtils context or that
        /// context already covers this database; otherwise it turns off Enlist so the connection
        /// does not join the ambient transaction.
        /// </summary>
        private static string CheckConnectionString(string connectionString)
        {
            if (TransactionUtils.Current == null || TransactionUtils.Current.DBInTransaction(connectionString))
                return connectionString;

            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
            builder.Enlist = false;
            return builder.ConnectionString;
        }

        /// <summary>
        /// Returns an open connection that the caller then owns; every executor below closes it,
        /// except ejecutarConsultaLectura when told not to.
        /// </summary>
        internal static SqlConnection abrirConexion(string connectionString)
        {
            SqlConnection conexion = new SqlConnection(CheckConnectionString(connectionString));
            conexion.Open();

            if (ConexionAbierta != null)
            {
                try
                {
                    ConexionAbierta();
                }
                catch
                {
                    // Closes the connection before rethrowing, so a failing ConexionAbierta
                    // subscriber never leaves an open connection that no caller holds.
                    cerrarConexion(conexion);
                    throw;
                }
            }

            return conexion;
        }

        /// <summary>
        /// Accepts null and already-closed connections, so it can run both after a retry that
        /// closed the connection and again in the outer finally.
        /// </summary>
        private static void cerrarConexion(SqlConnection conexion)
        {
            if (conexion != null && conexion.State != ConnectionState.Closed)
                conexion.Close();
        }

        /// <summary>
        /// The overloads differ only in defaults: a null output parameter, and a timeout of -1,
        /// which means Dbconfig.timeout is used.
        /// </summary>
        public static int ejecutarConsultaEscritura(string cadenaConexion, string consulta, List<Parametro> Parametros = null)
        {
            return ejecutarConsultaEscritura(cadenaConexion, consulta, Parametros, null);
        }

        public static int ejecutarConsultaEscritura(string cadenaConexion, string consulta, List<Parametro> Parametros, SqlParameter parOutput)
        {
            return ejecutarConsultaEscritura(cadenaConexion, consulta, Parametros, parOutput, -1);
        }

        public static int ejecutarConsultaEscritura(string connectionString, string consulta, List<Parametro> parametros, int secondsTimeout)
        {
            return ejecutarConsultaEscritura(connectionString, consulta, parametros, null, secondsTimeout);
        }

        /// <summary>
        /// The connection opened here passes to the private overload, whose finally closes it, so
        /// nothing stays open after the call.
        /// </summary>
        public static int ejecutarConsultaEscritura(string connectionString, string consulta, List<Parametro> parametros, SqlParameter retorno, int secondsTimeout)
        {
            SqlConnection conexion = abrirConexion(connectionString);

            return ejecutarConsultaEscritura(conexion, consulta, parametros, retorno, secondsTimeout);
        }

        /// <summary>
        /// With a limit of 1, numeroIntento 0 retries as 1; a second lost-connection error then
        /// fails the check 1 &lt; 1 and is rethrown.
        /// </summary>
        private const int MAX_REINTENTOS_CONEXION_PERDIDA = 1;
        /// <summary>
        /// Returns the affected-row count from ExecuteNonQuery and always closes the given
        /// connection; a retry reuses the same connection object instead of opening a new one.
        /// </summary>
        private static int ejecutarConsultaEscritura(SqlConnection conexion, string consulta, List<Parametro> parametros, SqlParameter retorno, int secondsTimeout, int numeroIntento = 0)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            try
            {
                DbCommand comando = new SqlCommand(consulta, conexion);
                // Zero is passed through and, in ADO.NET, means no time limit; only negative
                // values fall back to the configured timeout.
                if (secondsTimeout >= 0)
                    comando.CommandTimeout = secondsTimeout;
                else
                    comando.CommandTimeout = Dbconfig.timeout;

                if (parametros != null)
                {
                    DbParameter param;
                    foreach (Parametro parametro in parametros)
                    {
                        param = comando.CreateParameter();
                        // Without a tipo, the provider infers the DbType from the value; values
                        // are passed unchanged here, and only the stored-procedure path runs them
                        // through comprobarValorParametro.
                        if (parametro.tipo != null)
                            param.DbType = (DbType)parametro.tipo;
                        param.ParameterName = parametro.nombre;
                        param.Value = parametro.valor;
                        comando.Parameters.Add(param);
                    }
                }

                // retorno is added as the caller's own instance, so the caller can read its Value
                // after the call, for an output or return-value direction the caller has set.
                if (retorno != null)
                    comando.Parameters.Add(retorno);

                try
                {
                    int resultado = comando.ExecuteNonQuery();
                    LogManager.TimeLog(stopWatch, consulta, parametros);
                    return resultado;
                }
                catch (SqlException ex)
                {
                    // When both conditions fail, control falls through to the rethrow; a
                    // successful retry returns normally, so the outer catch does not log an error
                    // for it.
                    if (ex.Number == CONEXION_PERDIDA_CODE)
                    {
                        if (ConexionPerdida != null)
                            ConexionPerdida();
                        else if (numeroIntento < MAX_REINTENTOS_CONEXION_PERDIDA)
                            return ejecutarConsultaEscritura(conexion, consulta, parametros, retorno, secondsTimeout, numeroIntento + 1);
                    }
                    throw;
                }            
            }
            catch
            {
                // Every failure, including a lost connection rethrown after a failed retry, is
                // logged with an "ERROR:" prefix before it propagates.
                LogManager.TimeLog(stopWatch, "ERROR:" + consulta, parametros);
                throw;
            }
            finally
            {
                cerrarConexion(conexion);
            }
        }

        public static DataTable ejecutarConsultaLectura(string cadenaConexion, string consulta, List<Parametro> Parametros = null, List<string> columnasClavePrimaria = null)
        {
            return ejecutarConsultaLectura(cadenaConexion, consulta, Parametros, columnasClavePrimaria, -1);
        }

        public static DataTable ejecutarConsultaLectura(string connectionString, string consulta, List<Parametro> parametros, List<string> columnasClavePrimaria, int secondsTimeout)
        {
            return ejecutarConsultaLectura<DataTable>(connectionString, consulta, parametros, columnasClavePrimaria, secondsTimeout);
        }

        /// <summary>
        /// The DataTable constraint with new() lets typed tables be filled directly; this overload
        /// opens a connection and relies on the default CerrarConexionAlFinalizar of true.
        /// </summary>
        public static T ejecutarConsultaLectura<T>(string connectionString, string consulta, List<Parametro> parametros, List<string> columnasClavePrimaria, int secondsTimeout = -1) where T : DataTable, new()
        {
            SqlConnection conexion = abrirConexion(connectionString);

            return ejecutarConsultaLectura<T>(conexion, consulta, parametros, columnasClavePrimaria, secondsTimeout);
        }

        /// <summary>
        /// Intended for a connection the caller already holds: it passes false, so the connection
        /// is left open, and it uses the configured timeout with no primary key.
        /// </summary>
        public static T ejecutarConsultaLectura<T>(SqlConnection conexion, string consulta, List<Parametro> parametros) where T : DataTable, new()
        {
            return ejecutarConsultaLectura<T>(conexion, consulta, parametros, null, -1, false);
        }

        /// <summary>
        /// Fills a new T through SqlDataAdapter; with CerrarConexionAlFinalizar false, the finally
        /// leaves the caller's connection as the adapter leaves it.
        /// </summary>
        internal static T ejecutarConsultaLectura<T>(SqlConnection conexion, string consulta, List<Parametro> parametros, List<string> columnasClavePrimaria, int secondsTimeout, bool CerrarConexionAlFinalizar = true, int numeroIntento = 0) where T : DataTable, new()
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            try
            {
                SqlCommand comando = new SqlCommand(consulta, conexion);
                if (secondsTimeout >= 0)
                    comando.CommandTimeout = secondsTimeout;
                else
                    comando.CommandTimeout = Dbconfig.timeout;

                T datos = new T();

                if (parametros != null)
                {
                    DbParameter param;
                    foreach (Parametro parametro in parametros)
                    {
                        param = comando.CreateParameter();
                        if (parametro.tipo != null)
                            param.DbType = (DbType)parametro.tipo;
                        param.ParameterName = parametro.nombre;
                        param.Value = parametro.valor;
                        comando.Parameters.Add(param);
                    }
                }

                try
                {
                    SqlDataAdapter adaptador = new SqlDataAdapter(comando);
                    adaptador.Fill(datos);

                    // Setting PrimaryKey from the named result columns, for example ["Id"], makes
                    // Rows.Find usable on the returned table; a null or empty list leaves no key.
                    if (columnasClavePrimaria != null && columnasClavePrimaria.Count > 0)
                    {
                        DataColumn[] primaryKeyColumns = new DataColumn[columnasClavePrimaria.Count];
                        for (int i = 0; i < columnasClavePrimaria.Count; i++)
                        {
                            primaryKeyColumns[i] = datos.Columns[columnasClavePrimaria[i]];
                        }
                        datos.PrimaryKey = primaryKeyColumns;
                    }
                    LogManager.TimeLog(stopWatch, consulta, parametros);
                    return datos;
                }
                catch (SqlException ex)
                {
                    if (ex.Number == CONEXION_PERDIDA_CODE)
                    {
                        if (ConexionPerdida != null)
                            ConexionPerdida();
                        else if (numeroIntento < MAX_REINTENTOS_CONEXION_PERDIDA)
                            return ejecutarConsultaLectura<T>(conexion, consulta, parametros, columnasClavePrimaria, secondsTimeout, CerrarConexionAlFinalizar, numeroIntento + 1);
                    }
                    throw;
                }
            }
            catch
            {
                LogManager.TimeLog(stopWatch, "ERROR:" + consulta, parametros);
                throw;
            }
            finally
            {
                // Only connections this class opened should be closed here; connections supplied
                // by a caller reach this point with the flag false.
                if (CerrarConexionAlFinalizar)
                    cerrarConexion(conexion);
            }
        }

        /// <summary>
        /// The object form returns the raw scalar, which may be null when no row is returned or
        /// DBNull.Value for a NULL column.
        /// </summary>
        public static object ejecutarConsultaValorUnico(string cadenaConexion, string consulta, List<Parametro> Parametros = null)
        {
            return ejecutarConsultaValorUnico<object>(cadenaConexion, consulta, Parametros);
        }
        /// <summary>
        /// Devuelve valorPorDefecto cuando la consulta no da valor (sin filas o NULL).
        /// </summary>
        public static T ejecutarConsultaValorUnico<T>(string connectionString, string consulta, List<Parametro> parametros, T valorPorDefecto)
        {
            object valor = ejecutarConsultaValorUnico<object>(connectionString, consulta, parametros);
            // For example, SELECT MAX(Importe) over no rows yields DBNull, so valorPorDefecto is
            // returned; otherwise the value is unboxed, so T must match the column's CLR type
            // exactly.
            return isnull(valor) ? valorPorDefecto : (T)valor;
        }

        /// <summary>
        /// Unlike the write and read executors, the retry here calls itself with the connection
        /// string, so it opens a fresh connection, while this call's finally closes the original.
        /// </summary>
        public static T ejecutarConsultaValorUnico<T>(string connectionString, string consulta, List<Parametro> parametros, int numeroIntento = 0)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            // The stopwatch starts before the connection opens, so the logged time for scalar
            // queries includes connection opening.
            SqlConnection conexion = abrirConexion(connectionString);

            try
            {
                // CommandTimeout is not set here, so the command keeps its default rather than
                // Dbconfig.timeout.
                DbCommand comando = new SqlCommand(consulta, conexion);

                if (parametros != null)
                {
                    DbParameter param;
                    foreach (Parametro parametro in parametros)
                    {
                        param = comando.CreateParameter();
                        if (parametro.tipo != null)
                            param.DbType = (DbType)parametro.tipo;
                        param.ParameterName = parametro.nombre;
                        param.Value = parametro.valor;
                        comando.Parameters.Add(param);
                    }
                }
                try
                {
                    object valorFinal = comando.ExecuteScalar();
                    LogManager.TimeLog(stopWatch, consulta, parametros);
                    // ExecuteScalar reads the first column of the first row; any further rows or
                    // columns are ignored.
                    return (T)valorFinal;
                }
                catch (SqlException ex)
                {
                    if (ex.Number == CONEXION_PERDIDA_CODE)
                    {
                        if (ConexionPerdida != null)
                            ConexionPerdida();
                        else if (numeroIntento < MAX_REINTENTOS_CONEXION_PERDIDA)
                            return ejecutarConsultaValorUnico<T>(connectionString, consulta, parametros, numeroIntento + 1);
                    }
                    throw;
                }
            }
            catch
            {
                LogManager.TimeLog(stopWatch, "ERROR:" + consulta, parametros);
                throw;
            }
            finally
            {
                cerrarConexion(conexion);
            }
        }

        /// <summary>
        /// Runs storedProc with CommandType.StoredProcedure; output values come back only through
        /// retorno or SqlParameter instances the caller keeps, since nothing is returned.
        /// </summary>
        public static void ejecutarProcedimientoAlmacenado(string connectionString, string storedProc, List<Parametro> parametros = null, SqlParameter retorno = null, int numeroIntento = 0)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            SqlConnection conexion = abrirConexion(connectionString);
            try
            {
                DbCommand comando = new SqlCommand(storedProc, conexion);
                comando.CommandType = CommandType.StoredProcedure;
                if (parametros != null)
                {
                    DbParameter param;
                    foreach (Parametro parametro in parametros)
                    {
                        param = comando.CreateParameter();
                        if (parametro.tipo != null)
                            param.DbType = (DbType)parametro.tipo;
                        param.ParameterName = parametro.nombre;
                        // Each value is normalized first: null becomes DBNull and out-of-range
                        // dates are clamped, so the procedure receives SQL NULL or a valid
                        // datetime.
                        param.Value = comprobarValorParametro(parametro.valor);
                        comando.Parameters.Add(param);
                    }
                }

                if (retorno != null) comando.Parameters.Add(retorno);
                try
                {
                    comando.ExecuteNonQuery();
                }
                catch (SqlException ex)
                {
                    if (ex.Number == CONEXION_PERDIDA_CODE)
                    {
                        // As in the other executors, a lost connection is rethrown unless the
                        // retry runs, in which case the retry's own outcome stands.
                        if (ConexionPerdida != null)
                            ConexionPerdida();
                        else if (numeroIntento < MAX_REINTENTOS_CONEXION_PERDIDA)
                        {
                            ejecutarProcedimientoAlmacenado(connectionString, storedProc, parametros, retorno, numeroIntento + 1);
                            return;
                        }
                        throw;
                    }
                    else
                    {
                        throw;
                    }
                }
                // Timing is logged only on success at this level; a successful retry returns
                // earlier and logs within its own call.
                LogManager.TimeLog(stopWatch, storedProc, parametros);
            }
            catch
            {
                LogManager.TimeLog(stopWatch, "ERROR:" + storedProc, parametros);
                throw;
            }
            finally
            {
                cerrarConexion(conexion);
            }
        }

        /// <summary>
        /// Treats both a CLR null and DBNull.Value as missing, so every getNullable helper maps
        /// either one to null.
        /// </summary>
        private static bool isnull(object objeto)
        {
            return objeto == null || objeto is DBNull;
        }

        /// <summary>
        /// The helpers that cast directly, such as DateTime, double, long, bool and Guid, need the
        /// boxed value to be exactly that type; for example, a boxed int passed to getNullableLong
        /// throws InvalidCastException.
        /// </summary>
        public static DateTime? getNullableDateTime(this object objeto)
        {
            return (!isnull(objeto)) ? (DateTime?)((DateTime)objeto) : null;
        }

        public static int? getNullableInt(this object objeto)
        {
            // Convert.ToInt32 accepts other numeric or convertible types, so a boxed 7L or 7.0m
            // becomes 7, and a value outside the int range throws OverflowException.
            return (!isnull(objeto)) ? (int?)Convert.ToInt32(objeto) : null;

        }

        public static double? getNullableDouble(this object objeto)
        {
            return (!isnull(objeto)) ? (double?)((double)objeto) : null;

        }

        public static decimal? getNullableDecimal(object objeto)
        {
            return (!isnull(objeto)) ? (decimal?)Convert.ToDecimal(objeto) : null;

        }

        public static short? getNullableShort(this object objeto)
        {
            return (!isnull(objeto)) ? (short?)Convert.ToInt16(objeto) : null;

        }

        public static long? getNullableLong(object objeto)
        {
            return (!isnull(objeto)) ? (long?)((long)objeto) : null;

        }

        public static string getNullableString(object objeto)
        {
            return (!isnull(objeto)) ? (string)objeto : null;

        }

        internal static char? getNullableChar(object objeto)
        {
            return (!isnull(objeto)) ? (char?)Convert.ToChar(objeto) : null;

        }

        public static string getNullableElement(object objeto)
        {
            // Works for any non-null value through ToString, so numbers and dates are formatted
            // with the current culture.
            return (!isnull(objeto)) ? objeto.ToString() : null;

        }

        public static bool? getNullableBool(object objeto)
        {
            return (!isnull(objeto)) ? (bool?)((bool)objeto) : null;

        }

        public static Guid? getNullableGuid(object objeto)
        {
            return (!isnull(objeto)) ? (Guid?)((Guid)objeto) : null;
        }

        /// <summary>
        /// Opens its connection directly, without CheckConnectionString or ConexionAbierta;
        /// CloseConnection ties the connection's life to the reader, so the caller must close or
        /// dispose the reader to release it.
        /// </summary>
        public static SqlDataReader getSqlReader(string connectionString, string consulta)
        {
            SqlConnection conexion = new SqlConnection(connectionString);
            SqlCommand comando = new SqlCommand(consulta, conexion);
            conexion.Open();
            SqlDataReader reader = comando.ExecuteReader(CommandBehavior.CloseConnection);
            return reader;
        }

        /// <summary>
        /// Builds an adapter through the configured DbProviderFactory, with a connection that is
        /// not opened, and with select, insert, update and delete commands, so that DataTable
        /// changes can be written back with adapter.Update.
        /// </summary>
        internal static DbDataAdapter ObtenerDataAdapter(string connectionString, string consulta, List<Parametro> parametros)
        {
            DbProviderFactory factoria = ObtenerConfiguracion.ProviderFactory;
            DbCommand comando = factoria.CreateCommand();
            comando.Connection = factoria.CreateConnection();
            comando.Connection.ConnectionString = connectionString;
            comando.CommandText = consulta;
            if (parametros != null)
            {
                DbParameter param;
                foreach (Parametro parametro in parametros)
                {
                    param = comando.CreateParameter();
                    if (parametro.tipo != null)
                        param.DbType = (DbType)parametro.tipo;
                    param.ParameterName = parametro.nombre;
                    param.Value = parametro.valor;
                    comando.Parameters.Add(param);
                }
            }

            var adapter = factoria.CreateDataAdapter();
            adapter.SelectCommand = comando;
            // OverwriteChanges makes the generated UPDATE and DELETE match rows by key columns
            // only, so the last writer wins without comparing the original values.
            var commandBuilder = factoria.CreateCommandBuilder();
            commandBuilder.ConflictOption = ConflictOption.OverwriteChanges;
            commandBuilder.DataAdapter = adapter;
            // Requesting the commands now fixes them on the adapter; a command builder generates
            // update and delete commands only when the select covers one table and returns a
            // primary key or unique column.
            adapter.InsertCommand = commandBuilder.GetInsertCommand();
            adapter.UpdateCommand = commandBuilder.GetUpdateCommand();
            adapter.DeleteCommand = commandBuilder.GetDeleteCommand();
            return adapter;
        }

        internal static DbDataAdapter ObtenerDataAdapterTabla(string instancia, string tabla, string[] campos, SqlFilter filtro)
        {
            return ObtenerDataAdapterTabla(instancia, 0, tabla, campos, filtro);
        }

        /// <summary>
        /// numEmpresa 0 selects the common-table connection and any other number selects that
        /// company's database; the table and column names go into the SQL text as given, and only
        /// filter values become parameters.
        /// </summary>
        internal static DbDataAdapter ObtenerDataAdapterTabla(string instancia, int numEmpresa, string tabla, string[] campos, SqlFilter filtro)
        {
            // For example, campos ["Id","Nombre"] and tabla "Clientes" give SELECT Id,Nombre FROM
            // Clientes, and a null campos gives SELECT *.
            string consultaSelect = $"SELECT {(campos == null ? "*" : string.Join(",", campos))} FROM {tabla}";
            List<Parametro> parametros = null;
            if (filtro != null)
            {
                consultaSelect += $" WHERE {filtro.CreateWhere()}";
                parametros = filtro.CreateParams().ToList();
            }
            string conn = (numEmpresa == 0) ? ObtenerConfiguracion.getConexionTablaComun(instancia) : ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);

            return ObtenerDataAdapter(conn, consultaSelect, parametros);
        }

        internal static DataTable obtenerTablaFiltro(string instancia, string tabla, SqlFilter filtro)
        {
            return obtenerTablaFiltro(instancia, 0, tabla, filtro);
        }

        /// <summary>
        /// Reads all columns of tabla that match the optional filter, through the read executor,
        /// with the configured timeout and no primary key.
        /// </summary>
        internal static DataTable obtenerTablaFiltro(string instancia, int numEmpresa, string tabla, SqlFilter filtro)
        {
            string consultaSelect = $"SELECT * FROM {tabla}";

            List<Parametro> parametros = null;            
            if (filtro != null)
            {
                consultaSelect += $" WHERE {filtro.CreateWhere()}";
                parametros = filtro.CreateParams().ToList();
            }

            string conn = (numEmpresa == 0) ? ObtenerConfiguracion.getConexionTablaComun(instancia) : ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            return ejecutarConsultaLectura(conn, consultaSelect, parametros, null);
        }

        internal static DataTable obtenerCamposTabla(string connectionString, string tabla, SqlParameters claves, IEnumerable<string> campos)
        {
            // For example, claves {Id=5, Serie="A"} with campos ["Total"] gives select Total from
            // tabla where Id=@Id AND Serie=@Serie, with each key value sent as a parameter named
            // after its key.
            string whereString = string.Join(" AND ", claves.Select(x => $"{x.Key}=@{x.Key}").ToArray());
            string camposString = string.Join(",", campos.ToArray());
            string consultaSelect = $"select {camposString} from {tabla} where {whereString}";

            List<Parametro> parametros = new List<Parametro>(claves.Select(x => new Parametro() { nombre = x.Key, valor = x.Value }));
            return ejecutarConsultaLectura(connectionString, consultaSelect, parametros, null);
        }

        /// <summary>
        /// Used only for stored-procedure parameters; values that are not DateTime are returned
        /// unchanged unless they are null.
        /// </summary>
        private static object comprobarValorParametro(object valor)
        {
            if (valor is DateTime)
            {
                DateTime fecha = (DateTime)valor;
                // SQL datetime cannot hold dates earlier than SqlDateTime.MinValue, so for example
                // DateTime.MinValue is replaced with the OLE Automation base date (FromOADate(0));
                // later dates are capped at SqlDateTime.MaxValue.
                if (fecha < SqlDateTime.MinValue.Value)
                    return DateTime.FromOADate(0);
                else if (fecha > SqlDateTime.MaxValue.Value)
                    return SqlDateTime.MaxValue.Value;
            }
            // null is replaced with DBNull.Value so the parameter is sent as SQL NULL.
            return valor != null ? valor : DBNull.Value;
        }
    }
}
