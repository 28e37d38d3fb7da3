/*
 * Reads and maintains [AuditCampos] rows, each of which flags one table and column as audited or
 * not. The connection comes from getCadenaConexion, where a null numEmpresa selects the common
 * database, as leerAuditCamposComun uses it. Create, update and the per-table read work on
 * whichever database the caller selects. leerAuditCampos joins the common and company lists into
 * one table, with an esCampoComun column telling them apart. Creating a field writes the new
 * identity back into the entity.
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
    /// Clase 'Implementación' que contiene las funciones generadas para acceso tabla AuditCampos
    /// </summary>
    public class AuditCampoDaoSqlServer
    {
        private List<Parametro> crearParametrosAuditCampo(auditCampo campo)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", campo.id));
            parametros.Add(new Parametro(DbType.String, "nomTabla", campo.nomTabla));
            parametros.Add(new Parametro(DbType.String, "nomCampo", campo.nomCampo));
            parametros.Add(new Parametro(DbType.Boolean, "esAuditado", campo.esAuditado));
            return parametros;
        }

        private auditCampo getAuditCampoFromDataRow(DataRow fila)
        {
            auditCampo campo = new auditCampo();
            campo.id = Convert.ToInt32(fila["id"]);
            campo.nomTabla = Convert.ToString(fila["nomTabla"]);
            campo.nomCampo = Convert.ToString(fila["nomCampo"]);
            // A NULL esAuditado is read as not audited.
            campo.esAuditado = FactoriaConexionSqlServer.getNullableBool(fila["esAuditado"]) ?? false;
            return campo;
        }

        /// <summary>
        /// Only the first row matching the table and column pair is used, and null is returned when
        /// there is none.
        /// </summary>
        public auditCampo buscarCampoPorNombre(string instancia, int? numEmpresa, string nombreTabla, string nombreCampo)
        {
            string cadConexion = FactoriaDAOs.BaseDatosDaoSqlServer.getCadenaConexion(instancia, numEmpresa);
            string cadSql = "SELECT * FROM [AuditCampos] WHERE nomTabla = @nomTabla AND nomCampo = @nomCampo";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nomTabla", nombreTabla));
            parametros.Add(new Parametro(DbType.String, "nomCampo", nombreCampo));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(cadConexion, cadSql, parametros);
            if (tabla.Rows.Count > 0)
                return getAuditCampoFromDataRow(tabla.Rows[0]);
            return null;
        }

        public void crearCampo(string instancia, int? numEmpresa, auditCampo campo)
        {
            string cadConexion = FactoriaDAOs.BaseDatosDaoSqlServer.getCadenaConexion(instancia, numEmpresa);
            string cadSql = "INSERT INTO [AuditCampos] (nomTabla, nomCampo, esAuditado) VALUES (@nomTabla, @nomCampo, @esAuditado) " +
                " SET @idRetorno = SCOPE_IDENTITY() ";
            // The output parameter is passed separately from the Parametro list, and its Value is
            // read once the write has run.
            SqlParameter par = new SqlParameter();
            par.DbType = DbType.Int32;
            par.ParameterName = "@idRetorno";
            par.Value = 0;
            par.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(cadConexion, cadSql, crearParametrosAuditCampo(campo), par);
            // The identity is written back so the caller's object can be passed straight to
            // actualizarCampo.
            campo.id = Convert.ToInt32(par.Value);
        }

        public void actualizarCampo(string instancia, int? numEmpresa, auditCampo campo)
        {
            string cadConexion = FactoriaDAOs.BaseDatosDaoSqlServer.getCadenaConexion(instancia, numEmpresa);
            string cadSql = "UPDATE [AuditCampos] SET nomTabla = @nomTabla, nomCampo = @nomCampo, esAuditado = @esAuditado WHERE id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(cadConexion, cadSql, crearParametrosAuditCampo(campo));
        }

        /// <summary>
        /// {0} is replaced only by the integer literal 0 or 1 in the two methods below. It is cast
        /// to bit, so each row states whether it came from the common database.
        /// </summary>
        private const string SQL_LEER_CAMPOS = "SELECT id, CAST({0} AS bit) AS esCampoComun, nomTabla, nomCampo, esAuditado FROM [AuditCampos] ORDER BY nomTabla, nomCampo";

        public DataTable leerAuditCamposEmpresa(string instancia, int numEmpresa)
        {
            // Formatting with 0 marks these company-database rows with esCampoComun false.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(FactoriaDAOs.BaseDatosDaoSqlServer.getCadenaConexion(instancia, numEmpresa), string.Format(SQL_LEER_CAMPOS, 0));
        }

        public DataTable leerAuditCamposComun(string instancia)
        {
            // A null company number selects the common database, and formatting with 1 marks these
            // rows with esCampoComun true.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(FactoriaDAOs.BaseDatosDaoSqlServer.getCadenaConexion(instancia, null), string.Format(SQL_LEER_CAMPOS, 1));
        }

        /// <summary>
        /// Campos de la BD común seguidos de los de la empresa; esCampoComun distingue unos de otros.
        /// </summary>
        public DataTable leerAuditCampos(string instancia, int numEmpresa)
        {
            // Common rows are read first and the company rows are merged after them. Both queries
            // use the SQL_LEER_CAMPOS column list, so their schemas line up. The same id value can
            // appear in both sets, because each database numbers its own rows, and only
            // esCampoComun distinguishes them.
            DataTable tabla = leerAuditCamposComun(instancia);
            tabla.Merge(leerAuditCamposEmpresa(instancia, numEmpresa));
            return tabla;
        }

        public DataTable leerAuditCamposTabla(string instancia, int? numEmpresa, string nomTabla)
        {
            string cadConexion = FactoriaDAOs.BaseDatosDaoSqlServer.getCadenaConexion(instancia, numEmpresa);
            // SELECT * returns the table's own columns, so this result has no esCampoComun column,
            // unlike the leerAuditCampos* methods.
            string cadSql = "SELECT * FROM [AuditCampos] WHERE nomTabla = @nomTabla";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nomTabla", nomTabla));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(cadConexion, cadSql, parametros);
        }

        public void setEstadoCampo(string instancia, int? numEmpresa, int idAuditCampo, bool auditar)
        {
            string cadConexion = FactoriaDAOs.BaseDatosDaoSqlServer.getCadenaConexion(instancia, numEmpresa);
            // Only the audit flag of the row with this id changes; nomTabla and nomCampo are left
            // as they are.
            string cadSql = "UPDATE [AuditCampos] SET esAuditado = @esAuditado WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Boolean, "esAuditado", auditar));
            parametros.Add(new Parametro(DbType.Int32, "id", idAuditCampo));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(cadConexion, cadSql, parametros);
        }

        public void DesauditarCampos(string instancia, int? numEmpresa)
        {
            string cadConexion = FactoriaDAOs.BaseDatosDaoSqlServer.getCadenaConexion(instancia, numEmpresa);
            // With no WHERE clause, auditing is switched off for every row in the selected
            // database. Passing a null numEmpresa applies this to the common database.
            string cadSql = "UPDATE [AuditCampos] SET esAuditado = 0";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(cadConexion, cadSql);
        }
    }
}
