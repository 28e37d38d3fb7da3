/*
 * Reads and writes rows of the visualizacion table, where each row says, for one field and panel
 * pair, one client type (tipobd) and an optional entity type kept in column tipoOpor, whether the
 * field is visible and in what order it appears. Each public method takes a SQL text, fills a list
 * of named Parametro objects, gets the company connection from instancia and numEmpresa through
 * ObtenerConfiguracion.getConexionEmpresa, and passes both to FactoriaConexionSqlServer for a
 * write or a read. Reads come back as DataTable rows, which getVisualizacionFromDataRow turns into
 * visualizacion entities. Several methods add WHERE conditions only when an optional filter is
 * given, so the parameters they add must match the placeholders in the final text. The class keeps
 * no state between calls.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Servicios.ServicioClientes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Modelo.DAOs.VisualizacionDao
{
    /// <summary>
    /// Data access object for the visualizacion table. It has no fields besides the SQL constants,
    /// so an instance can be shared or created per call.
    /// </summary>
    public class VisualizacionDao
    {
        /**
        * Consulta SQL para insertar Visualizacion en la base de datos
        **/

        private const string SQL_INSERT = "INSERT INTO [visualizacion] (idCampo, idPanel, tipobd, tipoOpor, visible, orden, descripcion) VALUES (@idCampo, @idPanel, @tipobd, @tipoEntidad, @visible, @orden, @descripcion)";

        /**
        * Consulta SQL para insertar Visualizacion en la base de datos
        **/

        private const string SQL_INSERT_WITH_ID = "INSERT INTO [visualizacion] (idCampo, idPanel, tipobd, tipoOpor, visible, orden, descripcion) VALUES (@idCampo, @idPanel, @tipobd, @tipoEntidad, @visible, @orden, @descripcion)" +
        "SET @id = SCOPE_IDENTITY()";

        /**
         * Consulta SQL para actualizar Visualizacion en la base de datos
         **/

        private const string SQL_UPDATE_TIPOBD = " UPDATE [visualizacion] SET " +
 " visible = @visible ," +
 " orden = @orden " +
 " WHERE idCampo = @idCampo AND idPanel = @idPanel";

        /*
            *Devuelve la tupla de sustitución (parámetro) de la sentencia SQL correspondiente
            *@param visualizacion esquema de la tabla visualizacion
            */
        private List<Parametro> crearParametrosVisualizacion(visualizacion visualizacion)
        {

            // Builds one named parameter per entity field (idCampo, idPanel, tipobd, visible,
            // orden, descripcion, id). The names carry no '@' prefix, in the same way as every
            // other Parametro in this class.
            List<Parametro> lstParametros = new List<Parametro>();

            //COLUMNA ID CAMPO
            lstParametros.Add(new Parametro(dbType: DbType.Int32,
                parameterName: "idCampo",
                value: visualizacion.idCampo));

            //COLUMNA ID PANEL
            lstParametros.Add(new Parametro(dbType: DbType.Int32,
                parameterName: "idPanel",
                value: visualizacion.idPanel));

            //COLUMNA TIPOBD
            lstParametros.Add(new Parametro(dbType: DbType.Int32,
              parameterName: "tipobd",
              value: visualizacion.tipobd));
            //COLUMNA VISIBLE
            lstParametros.Add(new Parametro(dbType: DbType.Boolean,
                parameterName: "visible",
                value: visualizacion.visible));

            //COLUMNA ORDEN
            lstParametros.Add(new Parametro(dbType: DbType.Int32,
                parameterName: "orden",
                value: visualizacion.orden));



            //COLUMNA DESCRIPCION
            lstParametros.Add(new Parametro(dbType: DbType.Boolean,
                parameterName: "descripcion",
                value: visualizacion.visible));


            //COLUMNA ID
            lstParametros.Add(new Parametro(dbType: DbType.Int32,
                parameterName: "id",
                value: visualizacion.id));

            return lstParametros;
        }

        public void insertarVisualizacion(string instancia, int numEmpresa, Configuracion.Visualizacion.IdCampos idCampo, Configuracion.Visualizacion.IdPaneles idPanel, bool visible, int orden, string descripcion, string tipoEntidad, ServicioClientes.tipoCliente tipobd)
        {
            String sqlExec = SQL_INSERT;

            List<Parametro> lstParametros = new List<Parametro>();


            // Parameters are matched to the placeholders by name, so the order in which they are
            // added does not matter.
            lstParametros.Add(new Parametro(dbType: DbType.Boolean,
                parameterName: "visible",
                value: visible));

            lstParametros.Add(new Parametro(dbType: DbType.Int32,
                parameterName: "orden",
                value: orden));

            lstParametros.Add(new Parametro(dbType: DbType.Int32,
                parameterName: "idCampo",
                value: (int)idCampo));

            lstParametros.Add(new Parametro(dbType: DbType.Int32,
                parameterName: "idPanel",
                value: (int)idPanel));

            lstParametros.Add(new Parametro(dbType: DbType.Int32,
                parameterName: "tipobd",
                value: (int)tipobd));
            lstParametros.Add(new Parametro(dbType: DbType.String,
                parameterName: "tipoEntidad",
                value: tipoEntidad));
            lstParametros.Add(new Parametro(dbType: DbType.String,
                parameterName: "descripcion",
                value: descripcion));
            // The connection is resolved on every call, so the same DAO instance can write to any
            // instance and company.
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlExec, lstParametros);


        }

        /// <summary>
        /// Inserts the entity's fields and returns the identity the database generated for the new
        /// row. The value already held in v.id is not sent.
        /// </summary>
        public int insertarVisualizacion(string instancia, int numEmpresa, visualizacion v)
        {
            String sqlExec = SQL_INSERT_WITH_ID;

            // Built as a raw SqlParameter rather than a Parametro so that its Direction can be
            // Output and its Value can be read back after the command runs. Its name therefore
            // needs the explicit '@' prefix.
            SqlParameter idInsercion = new SqlParameter();
            idInsercion.DbType = DbType.Int32;
            idInsercion.ParameterName = "@" + "id";
            idInsercion.Value = 0;
            idInsercion.Direction = ParameterDirection.Output;

            List<Parametro> lstParametros = new List<Parametro>();


            lstParametros.Add(new Parametro(dbType: DbType.Boolean,
                parameterName: "visible",
                value: v.visible));

            lstParametros.Add(new Parametro(dbType: DbType.Int32,
                parameterName: "orden",
                value: v.orden));

            lstParametros.Add(new Parametro(dbType: DbType.Int32,
                parameterName: "idCampo",
                value: (int)v.idCampo));

            lstParametros.Add(new Parametro(dbType: DbType.Int32,
                parameterName: "idPanel",
                value: (int)v.idPanel));

            lstParametros.Add(new Parametro(dbType: DbType.Int32,
                parameterName: "tipobd",
                value: (int)v.tipobd));

            // The entity keeps the entity type in tipoOpor. It is bound to the @tipoEntidad
            // placeholder shared with SQL_INSERT.
            lstParametros.Add(new Parametro(dbType: DbType.String,
                parameterName: "tipoEntidad",
                value: v.tipoOpor));

            lstParametros.Add(new Parametro(dbType: DbType.String,
                parameterName: "descripcion",
                value: v.descripcion));



            // The output parameter is passed separately from the list. SQL_INSERT_WITH_ID ends
            // with SET @id = SCOPE_IDENTITY(), which fills it.
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlExec, lstParametros, idInsercion);

            // Example: if the inserted row gets identity 57, idInsercion.Value is 57 after
            // execution and 57 is returned. The initial 0 is only a placeholder value before
            // execution.
            return Convert.ToInt32(idInsercion.Value);
        }

        /**
        * Actualiza la visualizacion 
        */

        public void actualizarVisualizacion(string instancia, int numEmpresa, Configuracion.Visualizacion.IdCampos idCampo, Configuracion.Visualizacion.IdPaneles idPanel, bool visible, int orden, String tipoEntidad, ServicioClientes.tipoCliente tipobd, bool aplicarTipoEntidad)
        {
            // Updates visible and orden for rows matching idCampo, idPanel and tipobd. When
            // aplicarTipoEntidad is false, no entity condition is added, so rows of every tipoOpor
            // with that key are changed.
            List<Parametro> lstParametros = new List<Parametro>();

            string SQL_UPDATE = " UPDATE [visualizacion] SET " +
                        " visible = @visible ," +
                        " orden = @orden " +
                        " WHERE idCampo = @idCampo AND idPanel = @idPanel AND tipobd = @tipobd";
            // Example with aplicarTipoEntidad true: tipoEntidad "A" adds AND tipoOpor = 'A'. A
            // null tipoEntidad adds the OR branch, and since comparing with NULL never matches,
            // only rows whose tipoOpor is NULL are updated. An empty string matches rows whose
            // tipoOpor is NULL or ''.
            if (aplicarTipoEntidad)
            {
                if (String.IsNullOrEmpty(tipoEntidad))
                    SQL_UPDATE += " AND (tipoOpor = @tipoEntidad OR tipoOpor is null) ";
                else
                    SQL_UPDATE += " AND tipoOpor = @tipoEntidad ";
                // Added only inside this branch because the @tipoEntidad placeholder exists only
                // when the clause above was appended.
                lstParametros.Add(new Parametro(dbType: DbType.String,
                parameterName: "tipoEntidad",
                value: tipoEntidad));
            }


            lstParametros.Add(new Parametro(dbType: DbType.Boolean,
                parameterName: "visible",
                value: visible));

            lstParametros.Add(new Parametro(dbType: DbType.Int32,
                parameterName: "orden",
                value: orden));

            lstParametros.Add(new Parametro(dbType: DbType.Int32,
                parameterName: "idCampo",
                value: (int)idCampo));

            lstParametros.Add(new Parametro(dbType: DbType.Int32,
                parameterName: "idPanel",
                value: (int)idPanel));

            lstParametros.Add(new Parametro(dbType: DbType.Int32,
                parameterName: "tipobd",
                value: (int)tipobd));


            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SQL_UPDATE, lstParametros);
        }

        /// <summary>
        /// Uses SQL_UPDATE_TIPOBD, which filters only on idCampo and idPanel. It therefore sets
        /// visible and orden on the rows of every tipobd and every tipoOpor for that field and
        /// panel.
        /// </summary>
        public void actualizarVisualizacion(string instancia, int numEmpresa, Configuracion.Visualizacion.IdCampos idCampo, Configuracion.Visualizacion.IdPaneles idPanel, bool visible, int orden)
        {
            String sqlExec = SQL_UPDATE_TIPOBD;

            List<Parametro> lstParametros = new List<Parametro>();


            lstParametros.Add(new Parametro(dbType: DbType.Boolean,
                parameterName: "visible",
                value: visible));

            lstParametros.Add(new Parametro(dbType: DbType.Int32,
                parameterName: "orden",
                value: orden));

            lstParametros.Add(new Parametro(dbType: DbType.Int32,
                parameterName: "idCampo",
                value: (int)idCampo));

            lstParametros.Add(new Parametro(dbType: DbType.Int32,
                parameterName: "idPanel",
                value: (int)idPanel));


            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlExec, lstParametros);
        }

        /// <summary>
        /// Maps one result row to an entity. Convert.ToInt32 throws on a DBNull value, so idCampo,
        /// idPanel, tipobd, orden and id must be non-null. Convert.ToString turns a NULL
        /// descripcion or tipoOpor into an empty string, so callers see "" rather than null. The
        /// integer casts to enums do no range check.
        /// </summary>
        private visualizacion getVisualizacionFromDataRow(DataRow fila)
        {
            visualizacion visualizacion = new visualizacion();
            visualizacion.idCampo = (Visualizacion.IdCampos)System.Convert.ToInt32(fila["idCampo"]);
            visualizacion.idPanel = (Visualizacion.IdPaneles)System.Convert.ToInt32(fila["idPanel"]);
            visualizacion.tipobd = (ServicioClientes.tipoCliente)System.Convert.ToInt32(fila["tipobd"]);
            visualizacion.visible = System.Convert.ToBoolean(fila["visible"]);
            visualizacion.orden = System.Convert.ToInt32(fila["orden"]);

            visualizacion.descripcion = System.Convert.ToString(fila["descripcion"]);
            visualizacion.tipoOpor = System.Convert.ToString(fila["tipoOpor"]);
            visualizacion.id = System.Convert.ToInt32(fila["id"]);
            return visualizacion;
        }

        /**
         * Busca un Visualizacion
         */

        public visualizacion buscarVisualizacion(string instancia, int numEmpresa, Configuracion.Visualizacion.IdCampos idCampo, Configuracion.Visualizacion.IdPaneles idPanel, String tipoEntidad, ServicioClientes.tipoCliente tipobd, bool aplicarTipoEntidad)
        {
            // Returns the single row for a field, panel and client type, optionally narrowed by
            // entity type with the same NULL rules as actualizarVisualizacion. It returns null
            // when nothing matches.
            string SQL_SELECT = "SELECT * FROM [visualizacion] " +
                                  "  WHERE idCampo = @idCampo AND idPanel = @idPanel AND tipobd = @tipobd";
            List<Parametro> lstParametros = new List<Parametro>();
            if (aplicarTipoEntidad)
            {
                if (String.IsNullOrEmpty(tipoEntidad))
                    SQL_SELECT += " AND (tipoOpor = @tipoEntidad OR tipoOpor is null) ";
                else
                    SQL_SELECT += " AND tipoOpor = @tipoEntidad ";
                lstParametros.Add(new Parametro(dbType: DbType.String,
                parameterName: "tipoEntidad",
                value: tipoEntidad));
            }
                

            lstParametros.Add(new Parametro(dbType: DbType.Int32,
                parameterName: "idCampo",
                value: (int)idCampo));

            lstParametros.Add(new Parametro(dbType: DbType.Int32,
                parameterName: "idPanel",
                value: (int)idPanel));

            lstParametros.Add(new Parametro(dbType: DbType.Int32,
                parameterName: "tipobd",
                value: (int)tipobd));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SQL_SELECT, lstParametros);


            // If several rows match, only the first is mapped. The query has no ORDER BY, so the
            // database decides which row comes first.
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                return getVisualizacionFromDataRow(row);
            }

            return null;
        }

        /**
       * Elimina todos los Visualizacions de un panel
       */
        public void eliminarVisualizacionesPanel(string instancia, int numEmpresa, Configuracion.Visualizacion.IdPaneles idPanel)
        {
            // Deletes every row of the panel, whatever its tipobd, tipoOpor or field.
            List<Parametro> lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(dbType: DbType.Int32,
                 parameterName: "idPanel",
                 value: (int)idPanel));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), " DELETE FROM [visualizacion] WHERE idPanel = @idPanel ", lstParametros);
        }

        /// <summary>
        /// Deletes a panel's rows for one client type. Here a null or empty tipoEntidad adds no
        /// entity condition, so rows of every tipoOpor are deleted. This is unlike the update and
        /// search methods, where an empty value selects NULL tipoOpor rows.
        /// </summary>
        public void eliminarVisualizacionesPanel(string instancia, int numEmpresa, Configuracion.Visualizacion.IdPaneles idPanel, ServicioClientes.tipoCliente tipobd, String tipoEntidad = null)
        {
            string SQL_DELETE_PANEL = " DELETE FROM [visualizacion] " +
                " WHERE  idPanel = @idPanel AND tipobd = @tipobd ";
            List<Parametro> lstParametros = new List<Parametro>();
            if (!String.IsNullOrEmpty(tipoEntidad))
            {
                SQL_DELETE_PANEL += " AND tipoOpor = @tipoEntidad ";
                lstParametros.Add(new Parametro(dbType: DbType.String,
                            parameterName: "tipoEntidad",
                            value: tipoEntidad));
            }
            

            lstParametros.Add(new Parametro(dbType: DbType.Int32,
                 parameterName: "idPanel",
                 value: (int)idPanel));

            lstParametros.Add(new Parametro(dbType: DbType.Int32,
                parameterName: "tipobd",
                value: (int)tipobd));

            int numCambios = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SQL_DELETE_PANEL, lstParametros);

        }

        /**
       * Elimina todas las visualizaciones de un campo
       */
        public void eliminarVisualizacion(string instancia, int numEmpresa, int idCampo, int? tipo = null)
        {
            // Deletes the rows of one field across all panels. idCampo arrives as a plain int
            // rather than the enum.
            string SQL_DELETEALL_FIELD = " DELETE FROM [visualizacion] " +
                " WHERE  idCampo = @idCampo";


            List<Parametro> lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(dbType: DbType.Int32,
                parameterName: "idCampo",
                value: idCampo));

            // Example: tipo = 2 gives WHERE idCampo = @idCampo AND tipobd = @tipo, so only client
            // type 2 is removed. With tipo null, rows of every client type go.
            if (tipo != null)
            {
                SQL_DELETEALL_FIELD += " AND tipobd = @tipo";
                lstParametros.Add(new Parametro(dbType: DbType.Int32,
              parameterName: "tipo",
              value: tipo));
            }

            int numCambios = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SQL_DELETEALL_FIELD, lstParametros);

        }



        /**
        * Busca un Visualizacion por panel, y tipobd
        */
        public List<visualizacion> buscarVisualizacion(string instancia, int numEmpresa, Configuracion.Visualizacion.IdPaneles idPanel, int tipo, bool ordenar = false, string tipoEntidad = null)
        {
            // Lists a panel's rows for a client type passed as a raw int. The entity condition is
            // appended only when tipoEntidad is non-empty, and ordering by orden only when ordenar
            // is true. Otherwise the order of the rows is not defined.
            string SQL_SELECT_BY_IDPANEL_TIPO = "SELECT*" +
                                    " FROM [visualizacion] " +
                                    "  WHERE idPanel = @idPanel AND tipobd = @tipobd ";
            // The base text ends with a space, so the appended AND needs no leading one.
            if (!string.IsNullOrEmpty(tipoEntidad))
                SQL_SELECT_BY_IDPANEL_TIPO += "AND tipoOpor = @tipoEntidad ";
            if (ordenar)
                SQL_SELECT_BY_IDPANEL_TIPO += " ORDER BY orden";
            List<Parametro> lstParametros = new List<Parametro>();

            lstParametros.Add(new Parametro(dbType: DbType.Int32,
                parameterName: "idPanel",
                value: (int)idPanel));


            lstParametros.Add(new Parametro(dbType: DbType.Int32,
                parameterName: "tipobd",
                value: tipo));

            lstParametros.Add(new Parametro(dbType: DbType.String,
                parameterName: "tipoEntidad",
                value: tipoEntidad));

            // An empty result gives an empty list, never null.
            List<visualizacion> lstVisualizacion = new List<visualizacion>();

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SQL_SELECT_BY_IDPANEL_TIPO, lstParametros);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dt.Rows[i];
                lstVisualizacion.Add(getVisualizacionFromDataRow(row));
            }

            return lstVisualizacion;


        }

        /**
       * Collection que devuelve todos los Visualizacion de un panel definido en el sistema
       */
        public List<visualizacion> buscarVisualizacion(string instancia, int numEmpresa, Configuracion.Visualizacion.IdPaneles idPanel, String tipo, ServicioClientes.tipoCliente? tipobd = null)
        {
            // Lists a panel's rows ordered by orden. Here tipo is the entity type: a non-empty
            // value filters tipoOpor = @tipo, and null or "" selects only rows whose tipoOpor is
            // NULL.
            string SQL_SELECT_ALLBYIDPANEL = "SELECT *" +
                                    " FROM [visualizacion] " +
                                    "  WHERE idPanel = @idPanel ";
            if (!string.IsNullOrEmpty(tipo))
                SQL_SELECT_ALLBYIDPANEL += "AND tipoOpor = @tipo ";
            else
                SQL_SELECT_ALLBYIDPANEL += " AND tipoOpor is null ";
            if (tipobd != null && tipobd != ServicioClientes.tipoCliente.Todos)
                SQL_SELECT_ALLBYIDPANEL += "AND tipobd = @tipobd ";
            SQL_SELECT_ALLBYIDPANEL += " ORDER BY orden";

            List<Parametro> lstParametros = new List<Parametro>();

            lstParametros.Add(new Parametro(dbType: DbType.Int32,
                parameterName: "idPanel",
                value: (int)idPanel));

            lstParametros.Add(new Parametro(dbType: DbType.String,
                parameterName: "tipo",
                value: tipo));

            // Must use the same condition as the one that appended the clause, so that @tipobd is
            // supplied exactly when the text references it.
            if (tipobd != null && tipobd != ServicioClientes.tipoCliente.Todos)
                lstParametros.Add(new Parametro(dbType: DbType.Int32,
                parameterName: "tipobd",
                value: (int)tipobd.Value));

            List<visualizacion> lstVisualizacion = new List<visualizacion>();

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SQL_SELECT_ALLBYIDPANEL, lstParametros);

            // Rows keep the order the query returned, which is orden because the ORDER BY is
            // always appended.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dt.Rows[i];
                lstVisualizacion.Add(getVisualizacionFromDataRow(row));
            }

            return lstVisualizacion;
        }
    }
}
