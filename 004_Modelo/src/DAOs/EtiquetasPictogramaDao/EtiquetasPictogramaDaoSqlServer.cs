/*
 * Reads and writes rows of the etiquetasPictograma table, which pairs a label text with three
 * colour components, in the company database picked by instancia and numEmpresa. Each public
 * method builds parameterised SQL, resolves the connection string through getConexionEmpresa and
 * passes both to FactoriaConexionSqlServer. Reads come back as a DataTable that is mapped column
 * by column into entity objects. Create writes the generated key back into the entity it receives.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Modelo.DAOs.EtiquetasPictogramaDao
{
    public class EtiquetasPictogramaDaoSqlServer
    {

        /// <summary>
        /// Maps one result row to an entity, so the column names must match the SELECT lists used
        /// here. A NULL in id or in a colour column makes the Convert call throw, while a NULL
        /// label becomes an empty string.
        /// </summary>
        private Entidades.etiquetasPictograma etiquetaPictogramaFromDataRow(DataRow fila)
        {
            Entidades.etiquetasPictograma etiquetaPictogram = new Entidades.etiquetasPictograma();
            etiquetaPictogram.id = Convert.ToInt32(fila["id"]);
            etiquetaPictogram.rojo = Convert.ToInt16(fila["rojo"]);
            etiquetaPictogram.verde = Convert.ToInt16(fila["verde"]);
            etiquetaPictogram.azul = Convert.ToInt16(fila["azul"]);
            etiquetaPictogram.etiqueta = fila["etiqueta"].ToString();
            return etiquetaPictogram;
        }


        public void Create(string instancia, int numEmpresa, Modelo.Entidades.etiquetasPictograma etiqueta)
        {

                // The batch inserts the row and then stores SCOPE_IDENTITY() in @id. That is the
                // key generated by this insert in the current scope, so a trigger inserting into
                // another table does not change it.
                string sql = "INSERT INTO etiquetasPictograma(rojo, verde, azul, etiqueta) " +
                                "VALUES (@rojo, @verde, @azul, @etiqueta)" +
                                "SET @id = SCOPE_IDENTITY()";
                List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();
                parametros.Add(new Factorias.Parametro(DbType.Int16, "rojo", etiqueta.rojo));
                parametros.Add(new Factorias.Parametro(DbType.Int16, "verde", etiqueta.verde));
                parametros.Add(new Factorias.Parametro(DbType.Int16, "azul", etiqueta.azul));
                parametros.Add(new Factorias.Parametro(DbType.String, "etiqueta", etiqueta.etiqueta));

                // @id is passed on its own as an Output parameter, outside the Parametro list, so
                // its value can be read from this object once the write returns. The initial 0
                // only gives it a value before execution.
                SqlParameter param = new SqlParameter();
                param.DbType = DbType.Int32;
                param.ParameterName = "@id";
                param.Value = 0;
                param.Direction = ParameterDirection.Output;

                try
                {
                    Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, param);
                }
                catch (Exception)
                {
                    throw;
                }
                // This line runs only after a successful write, because any exception is rethrown
                // above. For example, if the new row got identity 42, etiqueta.id becomes 42.
                etiqueta.id = Convert.ToInt32(param.Value);
                
        }

        public Modelo.Entidades.etiquetasPictograma Find(string instancia, int numEmpresa, int id)
        {
            
                string sql = "SELECT id, rojo, verde, azul, etiqueta FROM etiquetasPictograma WHERE id = @id";

                List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();
                parametros.Add(new Factorias.Parametro(DbType.Int32, "id", id));

                DataTable dt = null;
                try
                {
                    dt = Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
                }
                catch (Exception)
                {
                    throw;
                }

                // Only the first row is mapped. When nothing matches, the method returns null
                // rather than throwing, so callers must check for null.
                if (dt != null && dt.Rows.Count > 0)
                    return etiquetaPictogramaFromDataRow(dt.Rows[0]);
                else
                    return null;
            
        }

        public List<Modelo.Entidades.etiquetasPictograma> obtenerEtiquetas(string instancia, int numEmpresa)
        {
            
                string sql = "SELECT id, rojo, verde, azul, etiqueta FROM etiquetasPictograma";


                DataTable dt = null;
                List<Entidades.etiquetasPictograma> etiquetas = new List<Entidades.etiquetasPictograma>();
                try
                {
                    // With no filter, an empty parameter list is passed and every row is returned.
                    // There is no ORDER BY, so the order is whatever the database delivers.
                    dt = Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, new List<Modelo.DAOs.Factorias.Parametro>());

                }
                catch (Exception)
                {
                    throw;
                }

                // Uses the same mapping as etiquetaPictogramaFromDataRow, written inline. An empty
                // table gives an empty list, not null.
                foreach (DataRow row in dt.Rows)
                {
                    Modelo.Entidades.etiquetasPictograma etiqueta = new Entidades.etiquetasPictograma();
                    etiqueta.id = Convert.ToInt32(row["id"]);
                    etiqueta.rojo = Convert.ToInt16(row["rojo"]);
                    etiqueta.verde = Convert.ToInt16(row["verde"]);
                    etiqueta.azul = Convert.ToInt16(row["azul"]);
                    etiqueta.etiqueta = Convert.ToString(row["etiqueta"]);
                    etiquetas.Add(etiqueta);
                }
                return etiquetas;
             
        }        

        public int Delete(string instancia, int numEmpresa, int id)
        {
            
                string sql = "DELETE FROM etiquetasPictograma WHERE id = @id";

                List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();
                parametros.Add(new Factorias.Parametro(DbType.Int32, "id", id));

                int queryStatus = 0;
                try
                {
                    // The write call's result is returned unchanged. The initial 0 is never
                    // returned on failure, because failures are rethrown.
                    queryStatus = Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
                }
                catch (Exception)
                {
                    throw;
                }

                return queryStatus;
            
        }
    }
}
