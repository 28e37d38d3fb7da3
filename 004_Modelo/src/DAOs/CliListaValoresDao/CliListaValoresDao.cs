/*
 * Reads and writes rows of the clilistavalores table, each holding a campo and valor pair tied to
 * an icodcli. Every call runs on the connection that getConexionEmpresa picks from instancia and
 * numEmpresa. Inserts and updates bind all entity properties through
 * crearParametrosClilistavalores, while deletes and lookups build small inline parameter lists,
 * and every statement runs through FactoriaConexionSqlServer. The lookup by id maps its row with
 * getClilistavaloresFromDataRow and returns null on no match. The lookup by icodcli and campo
 * returns a list, because one pair can hold several values, and deleting by that pair removes the
 * whole set in one statement.
 */
namespace Modelo.DAOs.CliListaValoresDao
{
    using Modelo.DAOs.Factorias;
    using System;
    using System.Collections.Generic;
    using System.Data;
    
    
    public class CliListaValoresDao
    {
        /// <summary>
        /// Shared by crearClilistavalores and actualizarClilistavalores, so the names must match
        /// the @ placeholders in both statements. The DbTypes match what
        /// getClilistavaloresFromDataRow reads back: Int32 for id and icodcli, String for campo and
        /// valor.
        /// </summary>
        private System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> crearParametrosClilistavalores(Modelo.Entidades.cliListaValores clilistavalores)
        {
            System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> list = new System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro>();
            list.Add(new Modelo.DAOs.Factorias.Parametro(new Nullable<System.Data.DbType>(System.Data.DbType.Int32), "id", clilistavalores.id));
            list.Add(new Modelo.DAOs.Factorias.Parametro(new Nullable<System.Data.DbType>(System.Data.DbType.Int32), "icodcli", clilistavalores.icodcli));
            list.Add(new Modelo.DAOs.Factorias.Parametro(new Nullable<System.Data.DbType>(System.Data.DbType.String), "campo", clilistavalores.campo));
            list.Add(new Modelo.DAOs.Factorias.Parametro(new Nullable<System.Data.DbType>(System.Data.DbType.String), "valor", clilistavalores.valor));
            return list;
        }
        
        public int crearClilistavalores(string instancia, int numEmpresa, Modelo.Entidades.cliListaValores clilistavalores)
        {
            string consulta = @" INSERT INTO [clilistavalores] 
 (
      icodcli,
      campo,
      valor
 ) 
 VALUES 
 (
      @icodcli,
      @campo,
      @valor
 )
 SET @idRetorno = SCOPE_IDENTITY() ";
            // The new id comes back through this Output parameter, built outside the Parametro
            // list. Its starting Value of 0 is read back after the write call has run the batch.
            System.Data.SqlClient.SqlParameter parametroOut = new System.Data.SqlClient.SqlParameter();
            parametroOut.DbType = System.Data.DbType.Int32;
            parametroOut.ParameterName = "@idRetorno";
            parametroOut.Value = 0;
            parametroOut.Direction = System.Data.ParameterDirection.Output;
            Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosClilistavalores(clilistavalores), parametroOut);
            return System.Convert.ToInt32(parametroOut.Value);
        }
        
        /// <summary>
        /// Rewrites icodcli, campo and valor in the row whose id is clilistavalores.id, so a row
        /// can be moved to another icodcli or campo. An id that matches no row updates nothing.
        /// </summary>
        public void actualizarClilistavalores(string instancia, int numEmpresa, Modelo.Entidades.cliListaValores clilistavalores)
        {
            string consulta = @" UPDATE [clilistavalores] SET 
      icodcli = @icodcli,
      campo = @campo,
      valor = @valor
 WHERE 
      id = @id ";
            int resultado = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosClilistavalores(clilistavalores));
            if ((resultado == 0))
            {
            }
        }
        
        /// <summary>
        /// Removes the single row with this primary key.
        /// </summary>
        public void eliminarClilistavalores(string instancia, int numEmpresa, int id)
        {
            string consulta = @" DELETE [clilistavalores] 
 WHERE 
      id = @id ";
            System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> parametros = new System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(new Nullable<System.Data.DbType>(System.Data.DbType.Int32), "id", id));
            int resultado = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if ((resultado == 0))
            {
            }
        }
        
        /// <summary>
        /// This overload removes every row with this icodcli and campo in one statement, however
        /// many there are. For example, codcli 5 with a campo holding three stored values deletes
        /// all three, and a pair with no rows deletes nothing.
        /// </summary>
        public void eliminarClilistavalores(string instancia, int numEmpresa, int codcli, string campo)
        {
            string consulta = @" DELETE [clilistavalores] 
 WHERE 
      icodcli = @icodcli AND 
 campo = @campo ";
            System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> parametros = new System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(new Nullable<System.Data.DbType>(System.Data.DbType.Int32), "icodcli", codcli));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(new Nullable<System.Data.DbType>(System.Data.DbType.String), "campo", campo));
            int resultado = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if ((resultado == 0))
            {
            }
        }
        
        /// <summary>
        /// Maps a row from SELECT *, so the row must carry columns named id, icodcli, campo and
        /// valor. id goes through Convert.ToInt32 and must not be DBNull, while the other three
        /// columns go through the factory's getNullable helpers.
        /// </summary>
        private Modelo.Entidades.cliListaValores getClilistavaloresFromDataRow(DataRow fila)
        {
            Modelo.Entidades.cliListaValores clilistavalores_local = new Modelo.Entidades.cliListaValores();
            clilistavalores_local.id = System.Convert.ToInt32(fila["id"]);
            clilistavalores_local.icodcli = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["icodcli"]);
            clilistavalores_local.campo = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["campo"]);
            clilistavalores_local.valor = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["valor"]);
            return clilistavalores_local;
        }
        
        /// <summary>
        /// Returns the row with this id as an entity, or null when no row matches.
        /// </summary>
        public Modelo.Entidades.cliListaValores buscarClilistavalores(string instancia, int numEmpresa, int id)
        {
            string consulta = @" SELECT * FROM [clilistavalores] 
 WHERE 
      id = @id ";
            System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> parametros = new System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(new Nullable<System.Data.DbType>(System.Data.DbType.Int32), "id", id));
            System.Data.DataTable resultado = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            if ((resultado.Rows.Count > 0))
            {
                var fila = resultado.Rows[0];
                return this.getClilistavaloresFromDataRow(fila);
            }
            else
            {
                return null;
            }
        }
        
        /// <summary>
        /// Returns all rows whose icodcli equals codcli and whose campo equals campo. The order is
        /// not guaranteed because the query has no ORDER BY, and no match gives an empty list
        /// rather than null.
        /// </summary>
        public System.Collections.Generic.List<Modelo.Entidades.cliListaValores> buscarClilistavalores(string instancia, int numEmpresa, int codcli, string campo)
        {
            string consulta = @" SELECT * FROM [clilistavalores] 
 WHERE 
      icodcli = @icodcli AND 
 campo = @campo ";
            System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> parametros = new System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(new Nullable<System.Data.DbType>(System.Data.DbType.Int32), "icodcli", codcli));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(new Nullable<System.Data.DbType>(System.Data.DbType.String), "campo", campo));
            System.Data.DataTable resultado = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            System.Collections.Generic.List<Modelo.Entidades.cliListaValores> lista = new System.Collections.Generic.List<Modelo.Entidades.cliListaValores>();
            // Each row is mapped here with DataRow.Field<T> instead of
            // getClilistavaloresFromDataRow. Field<int> expects id and icodcli to be non-NULL and
            // throws InvalidCastException on a NULL. Field<string> yields null for a NULL campo or
            // valor.
            foreach (System.Data.DataRow fila in resultado.Rows)
            {
                Modelo.Entidades.cliListaValores item = new Modelo.Entidades.cliListaValores();
                item.id = fila.Field<int>("id");
                // The int is wrapped in int? to fit the entity property, but Field<int> has
                // already demanded a value, so icodcli is never null in this list.
                item.icodcli = new System.Nullable<int>(fila.Field<int>("icodcli"));
                item.campo = fila.Field<string>("campo");
                item.valor = fila.Field<string>("valor");
                lista.Add(item);
            }
            return lista;
        }
    }
}
