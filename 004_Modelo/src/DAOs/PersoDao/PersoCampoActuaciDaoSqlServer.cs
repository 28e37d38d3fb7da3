/*
 * Reads and writes rows of the PersoCampoActuaci table, each holding a company (icodprocu), an
 * idPersoCampo and an idActuaci. Every table method opens the connection that
 * ObtenerConfiguracion.getConexionTablaComun gives for the instance.
 * crearParametrosPersocampoactuaci builds the parameters for both the insert and the update, and
 * getPersocampoactuaciFromDataRow turns the first row of each lookup into an entity.
 * ObtenerDescripcionesActu is different: it reads the actuaci table from the company's own
 * database, so there numEmpresa chooses the connection instead of filtering a column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.PersoDao
{
    /// <summary>
    /// Acceso a la tabla PersoCampoActuaci de la BD común; icodprocu es la empresa del campo.
    /// </summary>
    public class PersoCampoActuaciDaoSqlServer
    {
        private List<Parametro> crearParametrosPersocampoactuaci(PersoCampoActuaci persoCampoActuaci)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", persoCampoActuaci.id));
            parametros.Add(new Parametro(DbType.Int32, "icodprocu", persoCampoActuaci.icodprocu));
            parametros.Add(new Parametro(DbType.Int32, "idPersoCampo", persoCampoActuaci.idPersoCampo));
            parametros.Add(new Parametro(DbType.Int32, "idActuaci", persoCampoActuaci.idActuaci));
            return parametros;
        }

        /// <summary>
        /// Every column is read with Convert.ToInt32, so a NULL in any of the four columns makes
        /// the conversion throw instead of producing a default.
        /// </summary>
        private PersoCampoActuaci getPersocampoactuaciFromDataRow(DataRow fila)
        {
            PersoCampoActuaci persoCampoActuaci = new PersoCampoActuaci();
            persoCampoActuaci.id = Convert.ToInt32(fila["id"]);
            persoCampoActuaci.icodprocu = Convert.ToInt32(fila["icodprocu"]);
            persoCampoActuaci.idPersoCampo = Convert.ToInt32(fila["idPersoCampo"]);
            persoCampoActuaci.idActuaci = Convert.ToInt32(fila["idActuaci"]);
            return persoCampoActuaci;
        }

        public int crearPersocampoactuaci(string instancia, PersoCampoActuaci persoCampoActuaci)
        {
            string cadSql = "INSERT INTO [PersoCampoActuaci] (icodprocu, idPersoCampo, idActuaci) VALUES (@icodprocu, @idPersoCampo, @idActuaci) " +
                " SET @idRetorno = SCOPE_IDENTITY() ";
            SqlParameter par = new SqlParameter();
            par.DbType = DbType.Int32;
            par.ParameterName = "@idRetorno";
            par.Value = 0;
            par.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), cadSql, crearParametrosPersocampoactuaci(persoCampoActuaci), par);
            // The new id is written back onto the caller's entity as well as returned, so the same
            // object can later be passed to actualizarPersocampoactuaci.
            persoCampoActuaci.id = Convert.ToInt32(par.Value);
            return persoCampoActuaci.id;
        }

        /// <summary>
        /// The row is matched by persoCampoActuaci.id; if no row has that id, the statement changes
        /// nothing and the method raises no error.
        /// </summary>
        public void actualizarPersocampoactuaci(string instancia, PersoCampoActuaci persoCampoActuaci)
        {
            string cadSql = "UPDATE [PersoCampoActuaci] SET icodprocu = @icodprocu, idPersoCampo = @idPersoCampo, idActuaci = @idActuaci WHERE id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), cadSql, crearParametrosPersocampoactuaci(persoCampoActuaci));
        }

        public void eliminarPersocampoactuaci(string instancia, int id)
        {
            string cadSql = "DELETE [PersoCampoActuaci] WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), cadSql, parametros);
        }

        public PersoCampoActuaci buscarPersocampoactuaci(string instancia, int id)
        {
            string cadSql = "SELECT * FROM [PersoCampoActuaci] WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), cadSql, parametros);
            if (tabla.Rows.Count > 0)
                return getPersocampoactuaciFromDataRow(tabla.Rows[0]);
            return null;
        }

        /// <summary>
        /// Looks up the link by company and campo. If several rows match, only the first row
        /// returned is mapped and the rest are ignored; null means there is no match.
        /// </summary>
        public PersoCampoActuaci buscarPersocampoactuaciFromPersoCampo(string instancia, int numEmpresa, int idPersoCampo)
        {
            string cadSql = "SELECT * FROM [PersoCampoActuaci] WHERE icodprocu = @icodprocu AND idPersoCampo = @idPersoCampo";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodprocu", numEmpresa));
            parametros.Add(new Parametro(DbType.Int32, "idPersoCampo", idPersoCampo));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), cadSql, parametros);
            if (tabla.Rows.Count > 0)
                return getPersocampoactuaciFromDataRow(tabla.Rows[0]);
            return null;
        }

        /// <summary>
        /// Código y descripción de las actuaciones de tipo 0 de la empresa.
        /// </summary>
        public Dictionary<int, string> ObtenerDescripcionesActu(string instancia, int numEmpresa)
        {
            // The tipo filter is always 0, and the rows are sorted by descripcion before they
            // reach the dictionary.
            string cadSql = "SELECT codigo, descripcion FROM actuaci WHERE tipo = @tipo ORDER BY descripcion";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "tipo", 0));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), cadSql, parametros);
            Dictionary<int, string> descripciones = new Dictionary<int, string>();
            // Assigning through the indexer means a repeated codigo overwrites the earlier one, so
            // the entry that survives belongs to the row that comes last in descripcion order.
            foreach (DataRow fila in tabla.Rows)
                descripciones[Convert.ToInt32(fila["codigo"])] = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
            return descripciones;
        }
    }
}
