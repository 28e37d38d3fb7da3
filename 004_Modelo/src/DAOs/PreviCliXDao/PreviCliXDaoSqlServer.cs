/*
 * Reads and writes client previas stored in four tables with the same shape: previcli, previcli1,
 * previcli2 and previcli3. The table name is written into the SQL text, so every path goes through
 * validarTabla; it comes either from the entity's runtime type name or from
 * TipoPrevia.ToDescription(). Inserts, updates and row mapping use reflection: each public
 * read/write property of the entity is treated as a column with the same name. The remaining
 * methods compute the next line number, filtered lists, recobro totals, and the running balances
 * stored in clientesresumen and expedienresumen.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Management.Instrumentation;
using System.Reflection;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Servicios.ServicioFacturacion;

namespace Modelo.DAOs.PreviCliXDao
{
    /// <summary>
    /// Previas de los clientes (tablas previcli, previcli1, previcli2 y previcli3 de la empresa, de clave icodcli,
    /// dfecha y linea). Las de un expediente son las que lo tienen en inumexprelacionado/iyearrelacionado.
    /// </summary>
    public class PreviCliXDaoSqlServer
    {
        /// <summary>
        /// Totales de las previas de recobro de una oportunidad.
        /// </summary>
        public class saldosRecobrosDTO
        {
            /// <summary>
            /// Sums of fentradaseuro and fsalidaseuro over the oportunidad's previas; saldo is
            /// entradas minus salidas.
            /// </summary>
            public decimal totEntradas { get; set; }
            public decimal totSalidas { get; set; }
            public decimal saldo { get; set; }
        }

        /// <summary>
        /// The only table names that may appear in the SQL text. Each one also has to be the name
        /// of an entity type in Modelo.Entidades for tipoEntidad to find it.
        /// </summary>
        private static readonly string[] TABLAS = { "previcli", "previcli1", "previcli2", "previcli3" };

        /// <summary>
        /// Sólo se aceptan los nombres de las tablas de previas, que van en el texto SQL.
        /// </summary>
        private static string validarTabla(string tabla)
        {
            // The check is an exact, case-sensitive match against TABLAS, so for example
            // "PREVICLI" or "previcli4" throws ArgumentException before any SQL runs.
            if (!TABLAS.Contains(tabla))
                throw new ArgumentException("Tabla de previas no válida: " + tabla);
            return tabla;
        }

        private static Type tipoEntidad(string tabla)
        {
            // Looks the type up in the assembly that defines Iprevicli, by the name
            // Modelo.Entidades.<tabla>. For example, "previcli2" resolves to
            // Modelo.Entidades.previcli2.
            return typeof(Iprevicli).Assembly.GetType("Modelo.Entidades." + validarTabla(tabla));
        }

        private static bool esDeExpediente(TipoPrevia tipoPrevia)
        {
            // Every TipoPrevia whose value falls between PreviExp and PreviExp3 inclusive counts
            // as an expediente type, so this depends on how the enum's values are ordered.
            return tipoPrevia >= TipoPrevia.PreviExp && tipoPrevia <= TipoPrevia.PreviExp3;
        }

        private static List<PropertyInfo> propiedades(Type tipo)
        {
            // Only properties that can be both read and written are kept. This same list decides
            // the INSERT columns, the UPDATE SET list and which row columns are mapped, so
            // property names must match column names exactly.
            return tipo.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite).ToList();
        }

        private static List<Parametro> crearParametrosPrevicli(Iprevicli previcli, List<PropertyInfo> campos)
        {
            List<Parametro> parametros = new List<Parametro>();
            foreach (PropertyInfo campo in campos)
                parametros.Add(new Parametro(campo.Name, campo.GetValue(previcli, null) ?? DBNull.Value));
            return parametros;
        }

        private static Iprevicli parsearPrevicli(DataRow fila, Type tipo)
        {
            Iprevicli previcli = (Iprevicli)Activator.CreateInstance(tipo);
            foreach (PropertyInfo campo in propiedades(tipo))
            {
                // Columns missing from the row, and NULL values, are skipped, so those properties
                // keep whatever default the entity's constructor gives them.
                if (!fila.Table.Columns.Contains(campo.Name) || fila[campo.Name] is DBNull)
                    continue;
                // Convert.ChangeType cannot convert to Nullable<T> directly, so for an int? or
                // DateTime? property the value is converted to int or DateTime and then assigned.
                Type tipoCampo = Nullable.GetUnderlyingType(campo.PropertyType) ?? campo.PropertyType;
                campo.SetValue(previcli, Convert.ChangeType(fila[campo.Name], tipoCampo), null);
            }
            return previcli;
        }

        /// <summary>
        /// Siguiente línea libre del cliente en esa fecha, 1 si no tiene ninguna.
        /// </summary>
        public int obtenerlineaPrevicli(string instancia, int numEmpresa, int icodcli, DateTime dfecha, string tabla)
        {
            string consulta = string.Format("SELECT ISNULL(MAX(linea), 0) + 1 FROM {0} WHERE icodcli = @icodcli AND dfecha = @dfecha", validarTabla(tabla));
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha.Date));
            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros));
        }

        /// <summary>
        /// La tabla es la del tipo de la previa (previcli, previcli1...).
        /// </summary>
        public void crearPrevicli(string instancia, int numEmpresa, Iprevicli previcli)
        {
            // Every read/write property becomes an INSERT column, linea included, so the caller
            // must set the key fields, for example with a line from obtenerlineaPrevicli, before
            // calling.
            List<PropertyInfo> campos = propiedades(previcli.GetType());
            // The runtime type name is the table, so an object of type previcli1 is inserted into
            // previcli1. Any other type name is rejected by validarTabla.
            string consulta = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", validarTabla(previcli.GetType().Name),
                string.Join(", ", campos.Select(c => c.Name)), string.Join(", ", campos.Select(c => "@" + c.Name)));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosPrevicli(previcli, campos));
        }

        /// <summary>
        /// Lanza InstanceNotFoundException si la previa no existe.
        /// </summary>
        public void actualizarPrevicli(string instancia, int numEmpresa, Iprevicli previcli)
        {
            // The key columns appear only in the WHERE clause and are left out of SET. The
            // parameter list still holds every property, so @icodcli, @dfecha and @linea are
            // available to the WHERE clause.
            string[] claves = { "icodcli", "dfecha", "linea" };
            List<PropertyInfo> campos = propiedades(previcli.GetType());
            string consulta = string.Format("UPDATE {0} SET {1} WHERE icodcli = @icodcli AND dfecha = @dfecha AND linea = @linea", validarTabla(previcli.GetType().Name),
                string.Join(", ", campos.Where(c => !claves.Contains(c.Name)).Select(c => c.Name + " = @" + c.Name)));
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosPrevicli(previcli, campos));
            // The write's return value is treated as the affected row count. Zero means no previa
            // has that key, and the exception message gives icodcli, date, line and table name.
            if (resultado == 0)
                throw new InstanceNotFoundException(previcli.icodcli + " " + previcli.dfecha.ToShortDateString() + " " + previcli.linea + " " + previcli.GetType().Name);
        }

        /// <summary>
        /// Las previas de un expediente se borran sólo si siguen ligadas a él (inumexp, iyear).
        /// </summary>
        public void eliminarPrevicli(string instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea, TipoPrevia tipoPrevia, int? inumexp = null, int? iyear = null)
        {
            // The table comes from the TipoPrevia description. Unlike obtenerlineaPrevicli, dfecha
            // is passed with its time part kept.
            string consulta = string.Format("DELETE {0} WHERE icodcli = @icodcli AND dfecha = @dfecha AND linea = @linea", validarTabla(tipoPrevia.ToDescription()));
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            // The link condition is added only for expediente types when both inumexp and iyear
            // are supplied; otherwise the row is deleted by its key alone.
            if (esDeExpediente(tipoPrevia) && inumexp.HasValue && iyear.HasValue)
            {
                consulta += " AND inumexprelacionado = @inumexp AND iyearrelacionado = @iyear";
                parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp.Value));
                parametros.Add(new Parametro(DbType.Int32, "iyear", iyear.Value));
            }
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Previas del cliente codigo, del expediente codigo/iyear (tipos PreviExp) o de la oportunidad icodOpor
        /// (Recobros). El filtro deja sólo las de los tipos de previa que suman al saldo del cliente, del contrario o
        /// del expediente.
        /// </summary>
        public DataTable buscarPrevicliDatatable(string instancia, int numEmpresa, int codigo, int? icodOpor, ServicioFacturacion.FiltroTipoPrevias tipoFiltro,
            TipoPrevia tipoPrevia, int? iyear)
        {
            List<Parametro> parametros = new List<Parametro>();
            // The type description comes from the tipoPrevias table in the instance's common
            // database, with ']' doubled in the instance name as bracket quoting requires. Because
            // the join is a LEFT JOIN, previas with no matching type still appear, with a NULL
            // tipoprevia.
            string consulta = string.Format("SELECT P.*, T.descripcion AS tipoprevia FROM {0} P " +
                " LEFT JOIN [{1}advAboCom].[dbo].tipoPrevias T ON T.id = P.idTipoPrevia WHERE ",
                validarTabla(tipoPrevia.ToDescription()), (instancia ?? "").Replace("]", "]]"));
            // Choosing the WHERE clause: Recobros filters by oportunidad, expediente types by the
            // linked expediente number and year, and all other types by client, optionally
            // narrowed by oportunidad.
            if (tipoPrevia == TipoPrevia.Recobros)
            {
                consulta += "P.icodOpor = @icodOpor";
                // When icodOpor is null, codigo is used as the oportunidad. For example, icodOpor
                // null and codigo 42 filter on icodOpor = 42.
                parametros.Add(new Parametro(DbType.Int32, "icodOpor", (object)icodOpor ?? codigo));
            }
            else if (esDeExpediente(tipoPrevia))
            {
                consulta += "P.inumexprelacionado = @inumexp AND P.iyearrelacionado = @iyear";
                parametros.Add(new Parametro(DbType.Int32, "inumexp", codigo));
                parametros.Add(new Parametro(DbType.Int32, "iyear", (object)iyear ?? DBNull.Value));
            }
            else
            {
                consulta += "P.icodcli = @icodcli";
                parametros.Add(new Parametro(DbType.Int32, "icodcli", codigo));
                if (icodOpor.HasValue)
                {
                    consulta += " AND P.icodOpor = @icodOpor";
                    parametros.Add(new Parametro(DbType.Int32, "icodOpor", icodOpor.Value));
                }
            }
            switch (tipoFiltro)
            {
                // ISNULL(...,1) keeps previas whose type row is missing or whose saldoCliente flag
                // is NULL. The contrario filter below has no ISNULL, so it keeps only previas
                // explicitly flagged 1. Any other filter value adds no condition.
                case ServicioFacturacion.FiltroTipoPrevias.SALDO_CLIENTE:
                    consulta += " AND ISNULL(T.saldoCliente, 1) = 1";
                    break;
                case ServicioFacturacion.FiltroTipoPrevias.SALDO_CONTRARIO:
                    consulta += " AND T.saldoContrario = 1";
                    break;
                case ServicioFacturacion.FiltroTipoPrevias.SALDO_EXPEDIENTE:
                    consulta += " AND ISNULL(T.saldoExpediente, 1) = 1";
                    break;
            }
            consulta += " ORDER BY P.dfecha, P.linea";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// La previa, o null si no existe. Para los tipos de expediente codigo es el cliente de la previa y iyear no se usa.
        /// </summary>
        public Iprevicli buscarPrevicli(string instancia, int numEmpresa, int codigo, DateTime dfecha, int linea, TipoPrevia tipoPrevia, int? iyear = null)
        {
            // Every table is looked up by its full key, including the expediente ones, so here
            // codigo is the previa's client and iyear is not used.
            string tabla = tipoPrevia.ToDescription();
            string consulta = string.Format("SELECT * FROM {0} WHERE icodcli = @icodcli AND dfecha = @dfecha AND linea = @linea", validarTabla(tabla));
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", codigo));
            parametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if (datos.Rows.Count > 0)
                return parsearPrevicli(datos.Rows[0], tipoEntidad(tabla));
            return null;
        }

        /// <summary>
        /// Entradas, salidas y saldo de las previas de recobro (previcli) de la oportunidad.
        /// </summary>
        public saldosRecobrosDTO obtenerSaldosRecobros(string instancia, int numEmpresa, int icodOpor)
        {
            // Only previcli is summed, not previcli1 to previcli3. An aggregate without GROUP BY
            // always returns exactly one row, so reading Rows[0] below is safe to index even when
            // the oportunidad has no previas, and the totals are then 0.
            string consulta = "SELECT ISNULL(SUM(fentradaseuro), 0) AS totEntradas, ISNULL(SUM(fsalidaseuro), 0) AS totSalidas FROM previcli WHERE icodOpor = @icodOpor";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodOpor", icodOpor));
            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            saldosRecobrosDTO saldos = new saldosRecobrosDTO();
            saldos.totEntradas = Convert.ToDecimal(datos.Rows[0]["totEntradas"]);
            saldos.totSalidas = Convert.ToDecimal(datos.Rows[0]["totSalidas"]);
            // For example, entradas 150.00 and salidas 40.00 give a saldo of 110.00, and a
            // negative saldo means more has gone out than come in.
            saldos.saldo = saldos.totEntradas - saldos.totSalidas;
            return saldos;
        }

        /// <summary>
        /// Recalcula en clientesresumen el saldo de previas del cliente (entradas menos salidas de las cuatro tablas).
        /// </summary>
        public void actualizarSaldoPreviasCli(string instancia, int numEmpresa, int icodcli)
        {
            // Each of the four subqueries returns one row even when the client has no previas in
            // that table, because of ISNULL. SUM over the four rows therefore always gives a
            // number. For example, 100, -30, 0 and 5 store 75 in TOTSALDOPREVIAS.
            string consulta = @"UPDATE CR SET TOTSALDOPREVIAS = (
                    SELECT SUM(total) FROM (
                    SELECT (ISNULL(SUM(fentradaseuro), 0) - ISNULL(SUM(fsalidaseuro), 0)) AS total FROM previcli WHERE icodcli = CR.icodcli
                    UNION ALL
                    SELECT (ISNULL(SUM(fentradaseuro), 0) - ISNULL(SUM(fsalidaseuro), 0)) AS total FROM previcli1 WHERE icodcli = CR.icodcli
                    UNION ALL
                    SELECT (ISNULL(SUM(fentradaseuro), 0) - ISNULL(SUM(fsalidaseuro), 0)) AS total FROM previcli2 WHERE icodcli = CR.icodcli
                    UNION ALL
                    SELECT (ISNULL(SUM(fentradaseuro), 0) - ISNULL(SUM(fsalidaseuro), 0)) AS total FROM previcli3 WHERE icodcli = CR.icodcli
                    ) AS tabla)
                FROM clientesresumen CR WHERE CR.icodcli = @icodcli";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Recalcula en expedienresumen el saldo de las previas de clientes de la tabla ligadas al expediente: previcli
        /// va a totsalPreviasCli y previcliN a totsalPreviasCliN.
        /// </summary>
        public void actualizarSaldoPreviasDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, string tabla)
        {
            // Character 8 of the table name is the digit after "previcli", so "previcli2" maps to
            // totsalPreviasCli2 and "previcli" itself maps to totsalPreviasCli.
            string campo = tabla == "previcli" ? "totsalPreviasCli" : "totsalPreviasCli" + tabla.Substring(8, 1);
            // The expediente's row in expedienresumen is matched by inumexp and iyear, and only
            // previas linked through inumexprelacionado and iyearrelacionado are summed. An
            // expediente with no linked previas gets 0 because of the ISNULLs.
            string consulta = string.Format(@"UPDATE ER SET {0} = (SELECT ISNULL(SUM(fentradaseuro), 0) - ISNULL(SUM(fsalidaseuro), 0) FROM {1} P
                WHERE P.inumexprelacionado = ER.inumexp AND P.iyearrelacionado = ER.iyear) FROM expedienresumen ER WHERE ER.inumexp = @inumexp AND ER.iyear = @iyear",
                campo, validarTabla(tabla));
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
    }
}
