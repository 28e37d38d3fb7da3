/*
 * Reads and changes the AuditTablas list, which records for each table name whether it is audited,
 * and deletes old AuditLog entries. Each public method turns instancia and numEmpresa into a
 * connection string, builds a fixed SQL text with named parameters and runs it through
 * FactoriaConexionSqlServer, so nothing is kept between calls. A null numEmpresa is passed on
 * unchanged, and leerAuditTablas uses null to reach the common database. All methods share one row
 * reader and one parameter builder for auditTabla.
 */
namespace Modelo.DAOs.Auditoria
{
    using Modelo.DAOs.Factorias;
    using Modelo.Entidades.Auditoria;
    using Modelo.Factorias;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    /// <summary>
    /// Clase 'Implementación' que contiene las funciones generadas para acceso tabla AuditTablas
    /// </summary>
    public class AuditTablaDaoSqlServer
    {
        /// <summary>
        /// Shared by crearTabla and actualizarTabla. The insert text refers only to nomTabla and
        /// esAuditada, while the update also uses id in its WHERE.
        /// </summary>
        private List<Parametro> crearParametrosAuditTabla(auditTabla tabla)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", tabla.id));
            parametros.Add(new Parametro(DbType.String, "nomTabla", tabla.nomTabla));
            parametros.Add(new Parametro(DbType.Boolean, "esAuditada", tabla.esAuditada));
            return parametros;
        }

        /// <summary>
        /// A null from getNullableBool becomes false, so a row with no stored flag reads as not
        /// audited.
        /// </summary>
        private auditTabla getAuditTablaFromDataRow(DataRow fila)
        {
            auditTabla tabla = new auditTabla();
            tabla.id = Convert.ToInt32(fila["id"]);
            tabla.nomTabla = Convert.ToString(fila["nomTabla"]);
            tabla.esAuditada = FactoriaConexionSqlServer.getNullableBool(fila["esAuditada"]) ?? false;
            return tabla;
        }

        /// <summary>
        /// The name is matched with equality, not LIKE. If several rows share the name, only the
        /// first returned row is mapped, and null means no row matched.
        /// </summary>
        public auditTabla buscarTablaPorNombre(string instancia, int? numEmpresa, string nombreTabla)
        {
            string cadConexion = FactoriaDAOs.BaseDatosDaoSqlServer.getCadenaConexion(instancia, numEmpresa);
            string cadSql = "SELECT * FROM [AuditTablas] WHERE nomTabla = @nomTabla";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nomTabla", nombreTabla));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(cadConexion, cadSql, parametros);
            if (tabla.Rows.Count > 0)
                return getAuditTablaFromDataRow(tabla.Rows[0]);
            return null;
        }

        public void crearTabla(string instancia, int? numEmpresa, auditTabla tabla)
        {
            string cadConexion = FactoriaDAOs.BaseDatosDaoSqlServer.getCadenaConexion(instancia, numEmpresa);
            string cadSql = "INSERT INTO [AuditTablas] (nomTabla, esAuditada) VALUES (@nomTabla, @esAuditada) " +
                " SET @idRetorno = SCOPE_IDENTITY() ";
            // The output parameter is kept outside the shared list because its value has to be
            // read back after execution.
            SqlParameter par = new SqlParameter();
            par.DbType = DbType.Int32;
            par.ParameterName = "@idRetorno";
            par.Value = 0;
            par.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(cadConexion, cadSql, crearParametrosAuditTabla(tabla), par);
            tabla.id = Convert.ToInt32(par.Value);
        }

        /// <summary>
        /// tabla.id must hold a stored key, for example one set by crearTabla or
        /// buscarTablaPorNombre, or no row changes.
        /// </summary>
        public void actualizarTabla(string instancia, int? numEmpresa, auditTabla tabla)
        {
            string cadConexion = FactoriaDAOs.BaseDatosDaoSqlServer.getCadenaConexion(instancia, numEmpresa);
            string cadSql = "UPDATE [AuditTablas] SET nomTabla = @nomTabla, esAuditada = @esAuditada WHERE id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(cadConexion, cadSql, crearParametrosAuditTabla(tabla));
        }

        /// <summary>
        /// Tablas de la BD común seguidas de las de la empresa; esTablaComun distingue unas de otras.
        /// </summary>
        public DataTable leerAuditTablas(string instancia, int numEmpresa)
        {
            // {0} is filled with the literal 1 or 0, so esTablaComun is constant within each
            // query: 1 for the common database and 0 for the company one.
            string cadSql = "SELECT id, CAST({0} AS bit) AS esTablaComun, nomTabla, esAuditada FROM [AuditTablas] ORDER BY nomTabla";
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(FactoriaDAOs.BaseDatosDaoSqlServer.getCadenaConexion(instancia, null), string.Format(cadSql, 1));
            tabla.Merge(FactoriaConexionSqlServer.ejecutarConsultaLectura(FactoriaDAOs.BaseDatosDaoSqlServer.getCadenaConexion(instancia, numEmpresa), string.Format(cadSql, 0)));
            return tabla;
        }

        /// <summary>
        /// Elimina del log las entradas con más de maxDias días.
        /// </summary>
        public void limpiarTablaLog(string instancia, int? numEmpresa, int maxDias)
        {
            string cadConexion = FactoriaDAOs.BaseDatosDaoSqlServer.getCadenaConexion(instancia, numEmpresa);
            // The cutoff is the current server time minus maxDias days. With 30, rows stamped more
            // than 30 days ago go. With 0, every row older than now goes, and a negative value
            // moves the cutoff into the future.
            string cadSql = "DELETE [AuditLog] WHERE [timestamp] < DATEADD(day, -@maxDias, GETDATE())";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "maxDias", maxDias));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(cadConexion, cadSql, parametros);
        }

        /// <summary>
        /// Only the flag changes. An id with no row changes nothing.
        /// </summary>
        public void setEstadoTabla(string instancia, int? numEmpresa, int idAuditTabla, bool auditar)
        {
            string cadConexion = FactoriaDAOs.BaseDatosDaoSqlServer.getCadenaConexion(instancia, numEmpresa);
            string cadSql = "UPDATE [AuditTablas] SET esAuditada = @esAuditada WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Boolean, "esAuditada", auditar));
            parametros.Add(new Parametro(DbType.Int32, "id", idAuditTabla));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(cadConexion, cadSql, parametros);
        }

        /// <summary>
        /// Returns an empty list when no table is audited. No order is requested.
        /// </summary>
        public List<string> getListaTablasAuditadas(string instancia, int? numEmpresa)
        {
            string cadConexion = FactoriaDAOs.BaseDatosDaoSqlServer.getCadenaConexion(instancia, numEmpresa);
            string cadSql = "SELECT nomTabla FROM [AuditTablas] WHERE esAuditada = 1";
            List<string> ret = new List<string>();
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(cadConexion, cadSql);
            foreach (DataRow fila in tabla.Rows)
                ret.Add(Convert.ToString(fila["nomTabla"]));
            return ret;
        }

        public void desauditarTablas(string instancia, int? numEmpresa)
        {
            string cadConexion = FactoriaDAOs.BaseDatosDaoSqlServer.getCadenaConexion(instancia, numEmpresa);
            // There is no WHERE, so every row in the chosen database is marked as not audited.
            string cadSql = "UPDATE [AuditTablas] SET esAuditada = 0";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(cadConexion, cadSql);
        }
    }
}
