/*
 * Stores and reads the company's plantillasnotas rows through getConexionEmpresa(instancia,
 * numEmpresa). Each row holds a tipo, an indice and the plantilla text.
 * crearParametrosPlantillaNotas and getPlantillaNotasFromDataRow convert between the entity and
 * its parameters or row. Single lookups return an entity, while the two list methods return the
 * raw DataTable sorted by indice.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.PlantillasNotasDao
{
    /// <summary>
    /// Plantillas de notas de la empresa (tabla plantillasnotas); tipo es el tipo de cliente, -1 para expedientes.
    /// </summary>
    public class PlantillasNotasDaoSqlServer
    {
        /// <summary>
        /// tipo, indice and plantilla may be null and are then sent as DBNull.Value. id goes into
        /// every list because the UPDATE needs it in its WHERE clause.
        /// </summary>
        private List<Parametro> crearParametrosPlantillaNotas(plantillasnotas plantilla)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", plantilla.id));
            parametros.Add(new Parametro(DbType.Int32, "tipo", (object)plantilla.tipo ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "indice", (object)plantilla.indice ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "plantilla", (object)plantilla.plantilla ?? DBNull.Value));
            return parametros;
        }

        /// <summary>
        /// Only id is read as a required int. The other three columns go through the nullable
        /// readers, so NULL values come back as such.
        /// </summary>
        private plantillasnotas getPlantillaNotasFromDataRow(DataRow fila)
        {
            plantillasnotas plantilla = new plantillasnotas();
            plantilla.id = Convert.ToInt32(fila["id"]);
            plantilla.tipo = FactoriaConexionSqlServer.getNullableInt(fila["tipo"]);
            plantilla.indice = FactoriaConexionSqlServer.getNullableInt(fila["indice"]);
            plantilla.plantilla = FactoriaConexionSqlServer.getNullableString(fila["plantilla"]);
            return plantilla;
        }

        /// <summary>
        /// Devuelve el id asignado, que también queda en plantilla.
        /// </summary>
        public int crearPlantillaNotas(string instancia, int numEmpresa, plantillasnotas plantilla)
        {
            // SCOPE_IDENTITY() in the same batch fills @idRetorno with the id created by this
            // insert, and that id is then stored on plantilla.
            string sql = "INSERT INTO plantillasnotas (tipo, indice, plantilla) VALUES (@tipo, @indice, @plantilla) SET @idRetorno = SCOPE_IDENTITY() ";
            SqlParameter par = new SqlParameter();
            par.DbType = DbType.Int32;
            par.ParameterName = "@idRetorno";
            par.Value = 0;
            par.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosPlantillaNotas(plantilla), par);
            plantilla.id = Convert.ToInt32(par.Value);
            return plantilla.id;
        }

        public void borrarPlantillaNotas(string instancia, int numEmpresa, plantillasnotas plantilla)
        {
            // Only plantilla.id is used; the rest of the entity is ignored, so an entity with just
            // its id set is enough to delete the row.
            string sql = "DELETE plantillasnotas WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", plantilla.id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public void actualizarPlantillaNotas(string instancia, int numEmpresa, plantillasnotas plantilla)
        {
            // All three data columns are overwritten from the entity, so a null property clears
            // the stored value.
            string sql = "UPDATE plantillasnotas SET tipo = @tipo, indice = @indice, plantilla = @plantilla WHERE id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosPlantillaNotas(plantilla));
        }

        public plantillasnotas buscarPlantillaNotas(string instancia, int numEmpresa, int id)
        {
            string sql = "SELECT * FROM plantillasnotas WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            if (tabla.Rows.Count > 0)
                return getPlantillaNotasFromDataRow(tabla.Rows[0]);
            return null;
        }

        public DataTable obtenerPlantillasNotas(string instancia, int numEmpresa)
        {
            // The rows are grouped by tipo and then ordered by indice within each tipo. No
            // parameters are passed, hence the null.
            string sql = "SELECT * FROM plantillasnotas ORDER BY tipo, indice";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, null, new List<string> { "id" });
        }

        /// <summary>
        /// Plantillas del tipo de cliente tipo; -1 da las de expedientes.
        /// </summary>
        public DataTable obtenerPlantillasNotasDeTipoCliente(string instancia, int numEmpresa, int tipo)
        {
            // The match is exact on tipo: passing -1 returns only the rows stored with -1, and
            // rows with a NULL tipo are never returned.
            string sql = "SELECT * FROM plantillasnotas WHERE tipo = @tipo ORDER BY indice";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "tipo", tipo));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, new List<string> { "id" });
        }
    }
}
