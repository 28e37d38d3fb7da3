/*
 * Handles the company's plantillasnotasportipo rows, which add an idtipoexpcli to the tipo, indice
 * and plantilla text. Every call opens the connection from getConexionEmpresa(instancia,
 * numEmpresa). One helper builds the parameters for both the insert and the update, and another
 * maps a row back into an entity. The lookups return either the first row as an entity or whole
 * sorted DataTables, either for every row or for a single idtipoexpcli.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.PlantillasNotasPorTipoDao
{
    /// <summary>
    /// Plantillas de notas por tipo de expediente (tabla plantillasnotasportipo).
    /// </summary>
    public class PlantillasNotasPorTipoDaoSqlServer
    {
        /// <summary>
        /// Each nullable field becomes DBNull.Value when unset. id is always present because the
        /// UPDATE matches on it; the INSERT text leaves it unused.
        /// </summary>
        private List<Parametro> crearParametrosPlantillaNotasPorTipo(plantillasnotasportipo plantilla)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", plantilla.id));
            parametros.Add(new Parametro(DbType.Int32, "idtipoexpcli", (object)plantilla.idtipoexpcli ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "tipo", (object)plantilla.tipo ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "indice", (object)plantilla.indice ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "plantilla", (object)plantilla.plantilla ?? DBNull.Value));
            return parametros;
        }

        /// <summary>
        /// Only id is converted directly; idtipoexpcli, tipo, indice and plantilla may be NULL and
        /// stay null on the entity.
        /// </summary>
        private plantillasnotasportipo getPlantillaNotasPorTipoFromDataRow(DataRow fila)
        {
            plantillasnotasportipo plantilla = new plantillasnotasportipo();
            plantilla.id = Convert.ToInt32(fila["id"]);
            plantilla.idtipoexpcli = FactoriaConexionSqlServer.getNullableInt(fila["idtipoexpcli"]);
            plantilla.tipo = FactoriaConexionSqlServer.getNullableInt(fila["tipo"]);
            plantilla.indice = FactoriaConexionSqlServer.getNullableInt(fila["indice"]);
            plantilla.plantilla = FactoriaConexionSqlServer.getNullableString(fila["plantilla"]);
            return plantilla;
        }

        /// <summary>
        /// Devuelve el id asignado, que también queda en plantilla.
        /// </summary>
        public int crearPlantillaNotasPorTipo(string instancia, int numEmpresa, plantillasnotasportipo plantilla)
        {
            // The output parameter @idRetorno receives SCOPE_IDENTITY() from the same batch, so it
            // holds the id of this row even when other inserts happen in the same session scope
            // elsewhere.
            string sql = "INSERT INTO plantillasnotasportipo (idtipoexpcli, tipo, indice, plantilla) VALUES (@idtipoexpcli, @tipo, @indice, @plantilla) SET @idRetorno = SCOPE_IDENTITY() ";
            SqlParameter par = new SqlParameter();
            par.DbType = DbType.Int32;
            par.ParameterName = "@idRetorno";
            par.Value = 0;
            par.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosPlantillaNotasPorTipo(plantilla), par);
            // The id is written onto the passed entity and also returned.
            plantilla.id = Convert.ToInt32(par.Value);
            return plantilla.id;
        }

        /// <summary>
        /// Deletes by the entity's id alone; no other field is checked.
        /// </summary>
        public void borrarPlantillaNotasPorTipo(string instancia, int numEmpresa, plantillasnotasportipo plantilla)
        {
            string sql = "DELETE plantillasnotasportipo WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", plantilla.id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public void actualizarPlantillaNotasPorTipo(string instancia, int numEmpresa, plantillasnotasportipo plantilla)
        {
            // Every data column, idtipoexpcli included, is overwritten, so moving a template to
            // another expediente type is done through this update.
            string sql = "UPDATE plantillasnotasportipo SET idtipoexpcli = @idtipoexpcli, tipo = @tipo, indice = @indice, plantilla = @plantilla WHERE id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosPlantillaNotasPorTipo(plantilla));
        }

        public plantillasnotasportipo buscarPlantillaNotaPorTipo(string instancia, int numEmpresa, int id)
        {
            string sql = "SELECT * FROM plantillasnotasportipo WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            if (tabla.Rows.Count > 0)
                return getPlantillaNotasPorTipoFromDataRow(tabla.Rows[0]);
            return null;
        }

        public DataTable obtenerPlantillasNotasPorTipo(string instancia, int numEmpresa)
        {
            // The rows are grouped by idtipoexpcli and ordered by indice inside each group; rows
            // with a NULL idtipoexpcli sort first.
            string sql = "SELECT * FROM plantillasnotasportipo ORDER BY idtipoexpcli, indice";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, null, new List<string> { "id" });
        }

        public DataTable obtenerPlantillasNotasDeTipoDeExpediente(string instancia, int numEmpresa, int idtipoexpcli)
        {
            // The comparison is an equality on idtipoexpcli, so templates stored with a NULL type
            // are never included here.
            string sql = "SELECT * FROM plantillasnotasportipo WHERE idtipoexpcli = @idtipoexpcli ORDER BY indice";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idtipoexpcli", idtipoexpcli));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, new List<string> { "id" });
        }
    }
}
