/*
 * Stores and updates client attachment data in SQL Server: it flags one principal image per client
 * in cliadjun, and it inserts, edits, deletes and looks up rows of cliprallink. Each public method
 * builds parameterized SQL and takes the company connection from Configuracion for the given
 * instancia and numEmpresa. It then passes the SQL to FactoriaConexionSqlServer to run. A
 * cliprallink row is addressed by the composite key icodcli, fechaLink and lineaLink, and
 * crearCliprallink assigns lineaLink itself. codigodocsage is written only by
 * actualizarCliprallinkSAGE and read only by buscarCliprallinkSAGE.
 */
using Modelo.DAOs.Factorias;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Modelo.DAOs.AdjuntosClientesDao
{
    public partial class AdjuntosClientesDaoSqlServer
    {
        /// <summary>
        /// Sets principal to 0 on every cliadjun row of the client. If the client has no rows, the
        /// update simply affects nothing, and the affected-row count is not used.
        /// </summary>
        public void desmarcarImagenPrincipalCliente(string instancia, int numEmpresa, int icodcli)
        {
            List<Parametro> parametros = new List<Parametro>();

            string sqlUpdate = @"UPDATE cliadjun 
							   SET principal=0 
							   WHERE icodcli=@icodcli ";

            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            int numFilasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlUpdate, parametros);
        }

        public void actualizarImagenPrincipalCliente(string instancia, int numEmpresa, int icodcli, int linea, DateTime fecha)
        {
            List<Parametro> parametros = new List<Parametro>();

            // All of the client's rows are cleared before one row is set, so at most the rows
            // matching icodcli, fecha and linea end up with principal=1. If that second update
            // matches nothing, the client is left with no principal image.
            desmarcarImagenPrincipalCliente(instancia, numEmpresa, icodcli);

            string sqlUpdate = @"UPDATE cliadjun 
							   SET principal=1 
							   WHERE icodcli=@icodcli AND fecha=@fecha AND linea=@linea ";

            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));

            int numFilasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlUpdate, parametros);

        }





        public void crearCliprallink(string instancia, int numEmpresa, Entidades.cliprallink cliprallink)
        {
            //Creo la PK previamente y evito algunos datos y triggers por tema tablas temp (asi achivos no exportados de tablas temp no pueden llegar con codigodocsage)
            string sqlSelectMax = "SELECT MAX(lineaLink) FROM cliprallink WHERE icodcli=@icodcli " +
                " AND fechaLink=@fechaLink";
            // Works out the next lineaLink within the (icodcli, fechaLink) group as the current
            // maximum plus one. For example, if existing lines are 0, 1 and 4, the new line is 5.
            List<Parametro> parametrosSelectMax = new List<Parametro>();
            parametrosSelectMax.Add(new Parametro(DbType.Int32, "icodcli", cliprallink.icodcli));
            parametrosSelectMax.Add(new Parametro(DbType.DateTime, "fechaLink", cliprallink.fechaLink));
            object objMaxId = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlSelectMax, parametrosSelectMax);
            int id;
            int? idCopia = FactoriaConexionSqlServer.getNullableInt(objMaxId);
            // When the query yields no value because the group is still empty, numbering starts at
            // 0.
            if (idCopia == null)
            {
                id = 0;
            }
            else
            {
                id = idCopia.Value + 1;
            }

            // The insert leaves codigodocsage out, so a new row has no value there until
            // actualizarCliprallinkSAGE sets it.
            string sql = " INSERT INTO [cliprallink] " +
" ( " +
"      icodcli, " +
"      fechaLink, " +
"      lineaLink, " +
"      nombreLink, " +
"      titulo, " +
"      fase, " +
"      tipodocumento " +
" ) " +
" VALUES " +
" ( " +
"      @icodcli, " +
"      @fechaLink, " +
"      @lineaLink, " +
"      @nombreLink, " +
"      @titulo, " +
"      @fase, " +
"      @tipodocumento " +
" ) ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", cliprallink.icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "fechaLink", cliprallink.fechaLink));
            // The computed id is used instead of cliprallink.lineaLink. The passed entity is not
            // updated, so the caller does not get back the line that was assigned.
            parametros.Add(new Parametro(DbType.Int32, "lineaLink", id));
            parametros.Add(new Parametro(DbType.String, "nombreLink", cliprallink.nombreLink));
            parametros.Add(new Parametro(DbType.String, "titulo", cliprallink.titulo));
            parametros.Add(new Parametro(DbType.String, "fase", cliprallink.fase));
            parametros.Add(new Parametro(DbType.String, "tipodocumento", cliprallink.tipodocumento));

            int numFilasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Rewrites the four descriptive columns of one row. The key columns appear only in the
        /// WHERE clause, so this method cannot change a row's key, and it leaves codigodocsage
        /// untouched. A key that matches no row updates nothing.
        /// </summary>
        public void actualizarCliprallink(string instancia, int numEmpresa, Entidades.cliprallink cliprallink)
        {
            string sql = " UPDATE [cliprallink] SET " +
"      nombreLink = @nombreLink, " +
"      titulo = @titulo, " +
"      fase = @fase, " +
"      tipodocumento = @tipodocumento " +
" WHERE " +
"      icodcli = @icodcli AND " +
"       fechaLink = @fechaLink AND " +
"       lineaLink = @lineaLink ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", cliprallink.icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "fechaLink", cliprallink.fechaLink));
            parametros.Add(new Parametro(DbType.Int32, "lineaLink", cliprallink.lineaLink));
            parametros.Add(new Parametro(DbType.String, "nombreLink", cliprallink.nombreLink));
            parametros.Add(new Parametro(DbType.String, "titulo", cliprallink.titulo));
            parametros.Add(new Parametro(DbType.String, "fase", cliprallink.fase));
            parametros.Add(new Parametro(DbType.String, "tipodocumento", cliprallink.tipodocumento));

            int numFilasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

        }

        /// <summary>
        /// Removes the single row with the given composite key. If no row matches, zero rows are
        /// affected and nothing signals that here.
        /// </summary>
        public void eliminarCliprallink(string instancia, int numEmpresa, int icodcli, DateTime fechaLink, int lineaLink)
        {
            string sql = " DELETE [cliprallink] " +
" WHERE " +
"      icodcli = @icodcli AND " +
"       fechaLink = @fechaLink AND " +
"       lineaLink = @lineaLink ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "fechaLink", fechaLink));
            parametros.Add(new Parametro(DbType.Int32, "lineaLink", lineaLink));

            int numFilasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

        }

        /// <summary>
        /// The key columns go through Convert directly and need non-null values. The text columns
        /// go through getNullableString so that database NULLs are handled. codigodocsage is not
        /// copied into the entity, even though both SELECT * queries return it.
        /// </summary>
        private Entidades.cliprallink getCliprallinkFromDataRow(DataRow fila)
        {
            Entidades.cliprallink objetoEntidad = new Entidades.cliprallink();

            objetoEntidad.icodcli = Convert.ToInt32(fila["icodcli"]);
            objetoEntidad.fechaLink = Convert.ToDateTime(fila["fechaLink"]);
            objetoEntidad.lineaLink = Convert.ToInt32(fila["lineaLink"]);
            objetoEntidad.nombreLink = FactoriaConexionSqlServer.getNullableString(fila["nombreLink"]);
            objetoEntidad.titulo = FactoriaConexionSqlServer.getNullableString(fila["titulo"]);
            objetoEntidad.fase = FactoriaConexionSqlServer.getNullableString(fila["fase"]);
            objetoEntidad.tipodocumento = FactoriaConexionSqlServer.getNullableString(fila["tipodocumento"]);

            return objetoEntidad;
        }

        public Entidades.cliprallink buscarCliprallink(string instancia, int numEmpresa, int icodcli, DateTime fechaLink, int lineaLink)
        {
            string sql = " SELECT * FROM [cliprallink] " +
" WHERE " +
"      icodcli = @icodcli AND " +
"       fechaLink = @fechaLink AND " +
"       lineaLink = @lineaLink ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "fechaLink", fechaLink));
            parametros.Add(new Parametro(DbType.Int32, "lineaLink", lineaLink));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);

            // Only the first row is mapped. When nothing matches, null is returned instead of an
            // empty entity, so callers must check for null.
            if (tabla.Rows.Count > 0)
            {
                DataRow fila = tabla.Rows[0];
                return getCliprallinkFromDataRow(fila);
            }
            return null;
        }



        public Entidades.cliprallink buscarCliprallinkSAGE(string instancia, int numEmpresa, int codigodocsage)
        {
            // Searches on codigodocsage alone rather than the composite key. If several rows share
            // the same value, the query has no ORDER BY, so which row is returned first is not
            // defined.
            string sql = " SELECT * FROM [cliprallink] " +
" WHERE " +
"      codigodocsage = @codigodocsage ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigodocsage", codigodocsage));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);

            // Like buscarCliprallink, this gives null when no row carries that codigodocsage.
            if (tabla.Rows.Count > 0)
            {
                DataRow fila = tabla.Rows[0];
                return getCliprallinkFromDataRow(fila);
            }
            return null;
        }


        /// <summary>
        /// Stores the codigodocsage value on the single row named by icodcli, fechaLink and
        /// lineaLink. This is the only place in these methods where that column is written after
        /// the insert.
        /// </summary>
        public void actualizarCliprallinkSAGE(string instancia, int numEmpresa, int icodcli, DateTime fechaLink, int lineaLink, int codigodocsage)
        {
            string sql = " UPDATE [cliprallink] SET " +
"      codigodocsage = @codigodocsage " +
" WHERE " +
"      icodcli = @icodcli AND " +
"       fechaLink = @fechaLink AND " +
"       lineaLink = @lineaLink ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigodocsage", codigodocsage));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "fechaLink", fechaLink));
            parametros.Add(new Parametro(DbType.Int32, "lineaLink", lineaLink));

            int numFilasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

        }

    }
}
