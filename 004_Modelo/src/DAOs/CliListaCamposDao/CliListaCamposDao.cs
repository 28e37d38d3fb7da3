/*
 * Reads and writes rows of the clilistacampos table on the SQL Server connection that
 * ObtenerConfiguracion.getConexionEmpresa returns for an instancia and numEmpresa pair, so every
 * call picks its database from those two arguments. Whole-entity writes bind their values through
 * crearParametrosClilistacampos, and the delete and the lookups build small inline parameter
 * lists. Writes run through FactoriaConexionSqlServer.ejecutarConsultaEscritura and reads through
 * ejecutarConsultaLectura. Each lookup turns the first returned row into an entity with
 * getClilistacamposFromDataRow and returns null when no row comes back. The class keeps no state,
 * so its methods can be called in any order.
 */
namespace Modelo.DAOs.CliListaCamposDao
{
    using Modelo.DAOs.Factorias;
    using System;
    using System.Collections.Generic;
    using System.Data;
    
    
    public class CliListaCamposDao
    {
        /// <summary>
        /// Builds one parameter per entity property, each named after its placeholder in the SQL
        /// text and given a fixed DbType. The INSERT and the UPDATE share this list, so a new
        /// column needs an entry here and a placeholder in both statements. visible goes as Int16
        /// and tipobd as Int32, the same widths getClilistacamposFromDataRow reads back.
        /// </summary>
        private System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> crearParametrosClilistacampos(Modelo.Entidades.clilistacampos clilistacampos)
        {
            System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> list = new System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro>();
            list.Add(new Modelo.DAOs.Factorias.Parametro(new Nullable<System.Data.DbType>(System.Data.DbType.Int32), "id", clilistacampos.id));
            list.Add(new Modelo.DAOs.Factorias.Parametro(new Nullable<System.Data.DbType>(System.Data.DbType.String), "campo", clilistacampos.campo));
            list.Add(new Modelo.DAOs.Factorias.Parametro(new Nullable<System.Data.DbType>(System.Data.DbType.Int32), "tipobd", clilistacampos.tipobd));
            list.Add(new Modelo.DAOs.Factorias.Parametro(new Nullable<System.Data.DbType>(System.Data.DbType.String), "etiqueta", clilistacampos.etiqueta));
            list.Add(new Modelo.DAOs.Factorias.Parametro(new Nullable<System.Data.DbType>(System.Data.DbType.Int16), "visible", clilistacampos.visible));
            return list;
        }
        
        /// <summary>
        /// Inserts one row and returns the identity the database assigned to it. The entity's own
        /// id is not written because the column list leaves id to the database.
        /// </summary>
        public int crearClilistacampos(string instancia, int numEmpresa, Modelo.Entidades.clilistacampos clilistacampos)
        {
            // SCOPE_IDENTITY() returns the last identity produced in this batch's own scope, so
            // rows that a trigger inserts elsewhere do not change the id that comes back.
            string consulta = @" INSERT INTO [clilistacampos] 
 (
      campo,
      tipobd,
      etiqueta,
      visible
 ) 
 VALUES 
 (
      @campo,
      @tipobd,
      @etiqueta,
      @visible
 )
 SET @idRetorno = SCOPE_IDENTITY() ";
            // The new id comes back through this Output parameter, which is passed beside the
            // Parametro list. Its starting Value of 0 is read back only after
            // ejecutarConsultaEscritura has run the batch.
            System.Data.SqlClient.SqlParameter parametroOut = new System.Data.SqlClient.SqlParameter();
            parametroOut.DbType = System.Data.DbType.Int32;
            parametroOut.ParameterName = "@idRetorno";
            parametroOut.Value = 0;
            parametroOut.Direction = System.Data.ParameterDirection.Output;
            Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosClilistacampos(clilistacampos), parametroOut);
            return System.Convert.ToInt32(parametroOut.Value);
        }
        
        public void actualizarClilistacampos(string instancia, int numEmpresa, Modelo.Entidades.clilistacampos clilistacampos)
        {
            string consulta = @" UPDATE [clilistacampos] SET 
      campo = @campo,
      tipobd = @tipobd,
      etiqueta = @etiqueta,
      visible = @visible
 WHERE 
      id = @id ";
            int resultado = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosClilistacampos(clilistacampos));
            if ((resultado == 0))
            {
            }
        }
        
        /// <summary>
        /// Deletes by id alone, so only that one parameter is built here instead of the full entity
        /// list.
        /// </summary>
        public void eliminarClilistacampos(string instancia, int numEmpresa, int id)
        {
            string consulta = @" DELETE [clilistacampos] 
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
        /// Maps a row from SELECT *, so the row must carry columns named id, campo, tipobd,
        /// etiqueta and visible. id goes through Convert.ToInt32 and so must not be DBNull. The
        /// other four columns go through the factory's getNullable helpers, typed to match the
        /// parameters written in crearParametrosClilistacampos.
        /// </summary>
        private Modelo.Entidades.clilistacampos getClilistacamposFromDataRow(DataRow fila)
        {
            Modelo.Entidades.clilistacampos clilistacampos_local = new Modelo.Entidades.clilistacampos();
            clilistacampos_local.id = System.Convert.ToInt32(fila["id"]);
            clilistacampos_local.campo = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["campo"]);
            clilistacampos_local.tipobd = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["tipobd"]);
            clilistacampos_local.etiqueta = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["etiqueta"]);
            clilistacampos_local.visible = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableShort(fila["visible"]);
            return clilistacampos_local;
        }
        
        /// <summary>
        /// Returns the row with this id as an entity, or null when none matches, so callers have to
        /// check for null.
        /// </summary>
        public Modelo.Entidades.clilistacampos buscarClilistacampos(string instancia, int numEmpresa, int id)
        {
            string consulta = @" SELECT * FROM [clilistacampos] 
 WHERE 
      id = @id ";
            System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> parametros = new System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(new Nullable<System.Data.DbType>(System.Data.DbType.Int32), "id", id));
            System.Data.DataTable resultado = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            if ((resultado.Rows.Count > 0))
            {
                var fila = resultado.Rows[0];
                return this.getClilistacamposFromDataRow(fila);
            }
            else
            {
                return null;
            }
        }
        
        /// <summary>
        /// Looks up a row by the pair tipobd and campo and returns the first match, or null when
        /// there is none. The query has no ORDER BY, so if several rows share the pair, SQL Server
        /// does not guarantee which one comes first.
        /// </summary>
        public Modelo.Entidades.clilistacampos buscarClilistacampos(string instancia, int numEmpresa, int tipobd, string campo)
        {
            string consulta = @" SELECT * FROM [clilistacampos] 
 WHERE 
      tipobd = @tipobd AND 
 campo = @campo ";
            System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> parametros = new System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(new Nullable<System.Data.DbType>(System.Data.DbType.Int32), "tipobd", tipobd));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(new Nullable<System.Data.DbType>(System.Data.DbType.String), "campo", campo));
            System.Data.DataTable resultado = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            if ((resultado.Rows.Count > 0))
            {
                var fila = resultado.Rows[0];
                return this.getClilistacamposFromDataRow(fila);
            }
            else
            {
                return null;
            }
        }
    }
}
