using System;
using System.Collections.Generic;
using Modelo.Entidades;
using System.Data;
using Modelo.DAOs.Factorias;
using Modelo.Configuracion;
using System.Data.SqlClient;
    
namespace Modelo.DAOs.Clipers3SegcliDao
{
    public class Clipers3SegcliDaoSqlServer
    {
    
    	 /// <summary>
        /// Crear conjunto de parámetros para el Clipers3Segcli
        /// </summary>
        /// <param name="clipers3segcli">Una entidad Clipers3Segcli</param>
        /// <returns>Los parámetros de la entidad</returns>
        private List<Parametro> crearParametrosClipers3Segcli(clipers3segcli clipers3segcli)
        {
            List<Parametro> parametros = new List<Parametro>();
            // The insert text has no @id placeholder, so this value only takes effect in the
            // update and delete WHERE clauses; the same list serves both insert and update.
            parametros.Add(new Parametro(DbType.Int32, "id", clipers3segcli.id));
            parametros.Add(new Parametro(DbType.Int32, "icodcliseg", clipers3segcli.icodcliseg));
            // The remaining fields are read back as nullable values, so a null on the entity is
            // expected to reach the database as a null column value.
            parametros.Add(new Parametro(DbType.DateTime, "dfechaseg", clipers3segcli.dfechaseg));
            parametros.Add(new Parametro(DbType.Int32, "ilineaseg", clipers3segcli.ilineaseg));
            parametros.Add(new Parametro(DbType.Int32, "icodcliclipers", clipers3segcli.icodcliclipers));
            parametros.Add(new Parametro(DbType.Int32, "ilineaclipers", clipers3segcli.ilineaclipers));
            return parametros;
        }

        /// <summary>
        /// Crear un(a) Clipers3Segcli en la Base de Datos
        /// </summary>
        /// <param name="instancia">La instancia a la que pertenece la base de datos</param>
        /// <param name="numEmpresa">El número de empresa con el que se ejecuta el programa</param>
        /// <param name="clipers3segcli">Una entidad Clipers3Segcli con los datos a crear</param>
        /// <returns>El identificador (id) del nuevo/a Clipers3Segcli</returns>
        public int crearClipers3Segcli(string instancia, int numEmpresa, clipers3segcli clipers3segcli) {
            // The generated id is read back through an output parameter set from SCOPE_IDENTITY(),
            // which returns the identity produced by this statement's scope, so identities
            // produced by triggers on the table do not leak into the result. The id column is left
            // out of the column list because the database assigns it.
            string sql = " INSERT INTO [clipers3segcli]  (      icodcliseg,      dfechaseg,      ilineaseg,      icodcliclipers,      ilineaclipers  )  VALUES  (      @icodcliseg,      @dfechaseg,      @ilineaseg,      @icodcliclipers,      @ilineaclipers  )  SET @idRetorno = SCOPE_IDENTITY() ";
            
            SqlParameter param = new SqlParameter();
			param.DbType = DbType.Int32;
			param.ParameterName = "@idRetorno";
			param.Value = 0;
			param.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClipers3Segcli(clipers3segcli), param);
            // The value is read only after the write has run, when the output parameter holds the
            // new identity; before that it is still the initial 0.
            return Convert.ToInt32(param.Value);
        }

        /// <summary>
        /// Actualizar un(a) Clipers3Segcli en la Base de Datos
        /// </summary>
        /// <param name="instancia">La instancia a la que pertenece la base de datos</param>
        /// <param name="numEmpresa">El número de empresa con el que se ejecuta el programa</param>
        /// <param name="clipers3segcli">Una entidad Clipers3Segcli con los datos a actualizar</param>
        public void actualizarClipers3Segcli(string instancia, int numEmpresa, clipers3segcli clipers3segcli)
        {
            // Every column is overwritten from the entity, so fields the caller left null become
            // null in the row. The row to change is chosen by the entity's id alone.
            string sql = " UPDATE [clipers3segcli] SET      icodcliseg = @icodcliseg,      dfechaseg = @dfechaseg,      ilineaseg = @ilineaseg,      icodcliclipers = @icodcliclipers,      ilineaclipers = @ilineaclipers  WHERE      id = @id ";
            // If no row has that id, nothing is changed and no error is raised by this method; the
            // affected-row count is not checked.
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClipers3Segcli(clipers3segcli));
        }

        /// <summary>
        /// Eliminar un(a) Clipers3Segcli de la Base de Datos
        /// </summary>
        /// <param name="instancia">La instancia a la que pertenece la base de datos</param>
        /// <param name="numEmpresa">El número de empresa con el que se ejecuta el programa</param>
        /// <param name="id">El identificador del(a) Clipers3Segcli</param>
        public void eliminarClipers3Segcli(string instancia, int numEmpresa, int id) {
            string sql = " DELETE [clipers3segcli]  WHERE      id = @id ";
            List<Parametro> parametros = new List<Parametro>(); 
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            // Deleting an id that does not exist removes nothing and returns normally.
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }
        
        /// <summary>
        /// Devuelve una entidad con la información seleccionada
        /// </summary>
        /// <param name="fila">Un componente de tipo DataRow</param>
        /// <returns>Entidad Clipers3Segcli</returns>
        private clipers3segcli getClipers3SegcliFromDataRow(DataRow fila) {
            clipers3segcli clipers3segcli = new clipers3segcli();
            // The id is converted without a null check because it is the key the lookup matched;
            // every other column may be null.
            clipers3segcli.id = Convert.ToInt32(fila["id"]);
            clipers3segcli.icodcliseg = FactoriaConexionSqlServer.getNullableInt(fila["icodcliseg"]);
            clipers3segcli.dfechaseg = FactoriaConexionSqlServer.getNullableDateTime(fila["dfechaseg"]);
            clipers3segcli.ilineaseg = FactoriaConexionSqlServer.getNullableInt(fila["ilineaseg"]);
            clipers3segcli.icodcliclipers = FactoriaConexionSqlServer.getNullableInt(fila["icodcliclipers"]);
            clipers3segcli.ilineaclipers = FactoriaConexionSqlServer.getNullableInt(fila["ilineaclipers"]);
            return clipers3segcli;
        }

        /// <summary>
        /// Buscar un(a) Clipers3Segcli en la Base de Datos
        /// </summary>
        /// <param name="instancia">La instancia a la que pertenece la base de datos</param>
        /// <param name="numEmpresa">El número de empresa con el que se ejecuta el programa</param>
        /// <param name="id">El identificador del(a) Clipers3Segcli</param>
        /// <returns>Una entidad Clipers3Segcli</returns>
        public clipers3segcli buscarClipers3Segcli(string instancia, int numEmpresa, int id) {
        // SELECT * relies on the column names read in the row mapper; renaming a column breaks
        // that mapping at run time.
        string sql = " SELECT * FROM [clipers3segcli]  WHERE      id = @id ";
            List<Parametro> parametros = new List<Parametro>(); 
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable data = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);
            // Callers must handle a null result when no row has the requested id. If several rows
            // matched, only the first would be returned.
            if (data.Rows.Count > 0) {
                DataRow fila = data.Rows[0];
                return getClipers3SegcliFromDataRow(fila);
            } else {
                return null;
            }
            
        }
        
    }
}
