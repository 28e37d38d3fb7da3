/*
 * Reads and writes four tables in the common database of an instance: report summaries
 * (gestorresumen), submenu options arranged as a parent/child tree (gestoropcion), a cache record
 * per query (gestorcache) and multiple-filter settings (filtromultiple). The data methods build a
 * parameterized SQL string and resolve the connection with
 * ObtenerConfiguracion.getConexionTablaComun(instancia). They then hand both to
 * FactoriaConexionSqlServer, which either returns a DataTable or runs a write. Private
 * crearParametros* helpers turn an entity into named parameters that are shared by its insert and
 * its update. Several updates and deletes treat a zero result as "no such row" and throw
 * InstanceNotFoundException.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Management.Instrumentation;
using System.Net.Http;

namespace Modelo.DAOs.GestorConsultasDao
{
   public partial class GestorConsultasDaoSqlServer
    {
        private List<Parametro> crearParametrosResumen (gestorresumen resumen)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", resumen.id));
            parametros.Add(new Parametro(DbType.Int32, "idgrupo", resumen.idgrupo));
            parametros.Add(new Parametro(DbType.String,"nombre", resumen.nombre));
            parametros.Add(new Parametro(DbType.String, "texto", resumen.texto));
            parametros.Add(new Parametro(DbType.String,"campo", resumen.campo));
            parametros.Add(new Parametro(DbType.String,"campoVisualizacion", resumen.campoVisualizacion));
            parametros.Add(new Parametro(DbType.Int32,"tipoFormato", resumen.tipoFormato));
            parametros.Add(new Parametro(DbType.String,"filtroWhere", resumen.filtroWhere));
            parametros.Add(new Parametro(DbType.Int32,"crearFormula", resumen.crearFormula));
            parametros.Add(new Parametro(DbType.Int32,"codusu",resumen.codusu));
            parametros.Add(new Parametro(DbType.Int32,"idtipogestor",resumen.idtipogestor));
            parametros.Add(new Parametro(DbType.Int32,"calculado",resumen.calculado));
            parametros.Add(new Parametro(DbType.String,"expresion",resumen.expresion));
            parametros.Add(new Parametro(DbType.String, "expresionUnBound", resumen.expresionUnBound));
            parametros.Add(new Parametro(DbType.Int32,"visiblePanel",resumen.visiblePanel));
            parametros.Add(new Parametro(DbType.Int32,"visibleForm",resumen.visibleForm));
            parametros.Add(new Parametro(DbType.String,"controlPadre",resumen.controlPadre));
            parametros.Add(new Parametro(DbType.Int32, "ordenPanel", resumen.ordenPanel));
            parametros.Add(new Parametro(DbType.Int32, "ordenForm", resumen.ordenForm));
            parametros.Add(new Parametro(DbType.String,"caseSql",resumen.caseSql));
            parametros.Add(new Parametro(DbType.Boolean,"kpi",resumen.kpi));
            parametros.Add(new Parametro(DbType.String, "filtro2", resumen.filtro2));
            return parametros;
        }
        public int CrearResumen ( string instancia, gestorresumen resumen, Boolean usarIdResumen)
        {
            // The caller's request to keep the id only takes effect when the entity has a positive
            // id. For example, passing true with id 0 gives a plain insert, and the database
            // assigns the identity.
            usarIdResumen = usarIdResumen && resumen.id > 0;
            // These four fragments are either all empty or all filled together. The explicit id
            // column is only accepted while IDENTITY_INSERT is ON for the table, and the statement
            // switches it back OFF afterwards. SQL Server allows only one table per session to
            // have it on at a time.
            string instertIdentity = usarIdResumen ? "SET IDENTITY_INSERT gestorresumen ON" : "";
            string columnIdInsert = usarIdResumen ? "id, ": "";
            string valueIdInsert = usarIdResumen ? "@id, " : "";
            string offInsert = usarIdResumen ? "SET IDENTITY_INSERT gestorresumen OFF" : "";
            // Worked example: with usarIdResumen true and id 7, {0} becomes the IDENTITY_INSERT ON
            // statement and {1} becomes "id, ". {2} becomes "@id, " and {3} becomes the OFF
            // statement, so the whole batch inserts the row with id 7. With usarIdResumen false,
            // all four slots are empty and the column list starts at idgrupo.
            string consulta = string.Format(@"{0} insert into gestorresumen ({1}idgrupo, nombre, texto, campo, campoVisualizacion, tipoFormato, filtroWhere, crearFormula,
				codusu, idtipogestor, calculado, expresion, visiblePanel, visibleForm, controlPadre, ordenPanel, ordenForm,
				expresionUnBound, caseSql, kpi, filtro2)
				values({2}@idgrupo, @nombre, @texto, @campo, @campoVisualizacion, @tipoFormato, @filtroWhere, @crearFormula,
				@codusu, @idtipogestor, @calculado, @expresion, @visiblePanel, @visibleForm, @controlPadre, @ordenPanel,
				@ordenForm, @expresionUnBound, @caseSql, @kpi, @filtro2) {3}", instertIdentity, columnIdInsert, valueIdInsert, offInsert);
            // Returns whatever count the write helper reports. Unlike actualizarResumen, no zero
            // check is made here.
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosResumen(resumen));
        }
        public int actualizarResumen ( string instancia, gestorresumen resumen)
        {
            // Every column except id is overwritten from the entity, and id is used only as the
            // key in the where clause. Fields left null on the entity are therefore written as
            // null, not kept.
            string consulta = "update gestorresumen set idgrupo = @idgrupo, nombre = @nombre, filtroWhere = @filtroWhere, " +
                "crearFormula = @crearFormula, texto = @texto, campo = @campo, campoVisualizacion = @campoVisualizacion, " +
				"tipoFormato = @tipoFormato, codusu = @codusu, idtipogestor = @idtipogestor, calculado = @calculado, expresion = @expresion, " +
                "visiblePanel = @visiblePanel, visibleForm = @visibleForm, controlPadre = @controlPadre, ordenPanel = @ordenPanel, ordenForm = @ordenForm, expresionUnBound = @expresionUnBound, " +
                "caseSql = @caseSql, kpi = @kpi, filtro2 = @filtro2 where id = @id";
            // The same parameter list as the insert is reused. The helper is expected to report
            // the number of affected rows, which the next line compares with zero.
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosResumen(resumen));
            // A zero count means no row has this id. The message is the literal "id" joined to the
            // number, for example "id42".
            if (resultado == 0) throw new InstanceNotFoundException("id" + resumen.id.ToString());

            return resultado;
        }

      
        /// <summary>
        /// Deletes one summary by key and reports a missing row the same way actualizarResumen
        /// does, with a message such as "id42".
        /// </summary>
        public void borrarResumen (string instancia, int id)
        {
            string consulta = "delete from gestorresumen where id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);

            if (resultado == 0) throw new InstanceNotFoundException("id" + id.ToString());
        }
        /// <summary>
        /// Builds a filter over one idtipogestor in which every other argument is optional: null
        /// means "don't filter on it". Rows with ocultarIndicador other than 0 are excluded
        /// whatever the arguments are. The result is returned as a raw DataTable and is not mapped
        /// to entities.
        /// </summary>
        public DataTable obtenerResumenes ( string instancia, int idtipogestor, int? idgrupo, int? codusu,
            int? calculado, Boolean? kpi)
        {
            string consulta = "select id, idgrupo, nombre, texto, campo, campoVisualizacion, " +
				"tipoFormato, filtroWhere, crearFormula, codusu, idtipogestor, calculado, expresion, " +
                "visiblePanel, visibleForm, controlPadre, ordenPanel, ordenForm, expresionUnBound, caseSql, kpi, filtro2, ocultarIndicador from gestorresumen " +
                " where idtipogestor = @idtipogestor and ocultarIndicador = 0 ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idtipogestor", idtipogestor));
            // Each optional condition appends its SQL fragment and its parameter together, so the
            // placeholders and parameters stay in step. The fragments all begin with "and",
            // relying on the base where clause already present.
            if (calculado != null) {
                consulta += "and calculado = @calculado ";
                parametros.Add(new Parametro(DbType.Int32, "calculado", calculado));
            }
            // Rows whose codusu is null are also returned, so rows without a user are included
            // alongside the given user's own. For example, codusu 5 matches rows with codusu 5 or
            // null, but not rows with codusu 8.
            if (codusu != null) {
                consulta += "and (codusu = @codusu or codusu is null) ";
                parametros.Add(new Parametro(DbType.Int32, "codusu", codusu));
			}
            if (idgrupo != null) {
                // Like codusu, a null idgrupo in a row matches any requested group. The closing
                // parenthesis lets the next fragment follow without a separating space.
                consulta += "and (idgrupo = @idgrupo or idgrupo is null)";
                parametros.Add(new Parametro(DbType.Int32, "idgrupo", idgrupo));
            }
            // The condition is only added when kpi has a value. Its Value, true or false, is bound
            // as the parameter.
            if (kpi != null) {
                consulta += "and (kpi = @kpi)";
                parametros.Add(new Parametro(DbType.Int32, "kpi", kpi.Value));
            }
            // isnull makes rows with a null calculado sort together with those where it is 0, and
            // ordenForm orders rows within each calculado value. With no optional filters, the
            // final text is the base query followed directly by this order by.
            consulta += "order by isnull(calculado, 0), ordenForm ";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }
         /// <summary>
         /// Returns the raw DataTable, which is empty when the id doesn't exist; no exception is
         /// thrown. Unlike obtenerResumenes, it neither selects nor filters on ocultarIndicador, so
         /// hidden summaries are still found by id.
         /// </summary>
         public DataTable buscarResumen ( string instancia, int id)
        {
            string consulta = "select  id, idgrupo, nombre, texto, campo, campoVisualizacion, " +
				"tipoFormato, filtroWhere, crearFormula, codusu, idtipogestor, calculado, expresion, " +
                "visiblePanel, visibleForm, controlPadre, ordenPanel, ordenForm, expresionUnBound, caseSql, kpi, filtro2 from gestorresumen " +
                "where id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }
        //metodos y datos para el submenu
        private List<Parametro> crearParametrosOpcion (gestoropcion opcion)
        {
            // Shared by crearOpcion and actualizarOpcion, so each name here must match a
            // placeholder in those statements. The id is bound even though the insert does not use
            // it.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", opcion.id));
            parametros.Add(new Parametro(DbType.Int32, "idgrupo", opcion.idgrupo));
            parametros.Add(new Parametro(DbType.Int32, "idpadre", opcion.idpadre));
            parametros.Add(new Parametro(DbType.String, "nombre", opcion.nombre));
            parametros.Add(new Parametro(DbType.String, "texto", opcion.texto));
            parametros.Add(new Parametro(DbType.String, "campo", opcion.campo));
            parametros.Add(new Parametro(DbType.String, "control", opcion.control));
            parametros.Add(new Parametro(DbType.String, "accion", opcion.accion));
            parametros.Add(new Parametro(DbType.String, "campoVisibilidad", opcion.campoVisibilidad));
            parametros.Add(new Parametro(DbType.Int32, "orden", opcion.orden));
            parametros.Add(new Parametro(DbType.Int32, "tipo", opcion.tipo));
            return parametros;
        }
        public int crearOpcion (string instancia, gestoropcion opcion)
        {
            string consulta = "insert into gestoropcion (idgrupo, idpadre, nombre, texto, campo, control, accion, campoVisibilidad, orden, tipo) " +
                "values(@idgrupo, @idpadre, @nombre, @texto, @campo, @control, @accion, @campoVisibilidad, @orden, @tipo) ";
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosOpcion(opcion));
        }

        /// <summary>
        /// Overwrites every column, including idpadre, so one update can move an option to a
        /// different parent or to the top level. Zero affected rows raise InstanceNotFoundException
        /// with a message like "id12".
        /// </summary>
        public int actualizarOpcion (string instancia, gestoropcion opcion)
        {
            string consulta = "update gestoropcion set idgrupo = @idgrupo, nombre = @nombre, texto = @texto, campo = @campo, " +
                "idpadre = @idpadre, control = @control, accion = @accion, campoVisibilidad = @campoVisibilidad, orden = @orden, tipo = @tipo where id = @id";
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosOpcion(opcion));
            if (resultado == 0) throw new InstanceNotFoundException("id" + opcion.id.ToString());

            return resultado;
        }
        /// <summary>
        /// Deletes one option by key and reports a missing row with InstanceNotFoundException.
        /// </summary>
        public void borrarOpcion ( string instancia, int id )
        {

            string consulta = "delete from gestoropcion where id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);

            if (resultado == 0) throw new InstanceNotFoundException("id" + id.ToString());
        }
        /// <summary>
        /// Top-level options are those with a null idpadre within the group, sorted by orden.
        /// Together with obtenerOpcionesHijas, a caller can walk the menu tree: fetch these roots,
        /// then request the children of each returned id.
        /// </summary>
        public DataTable obtenerOpcionesPrincipales ( string instancia, int idgrupo )
        {
            string consulta = "select id, idgrupo, nombre, texto, campo, idpadre, control, accion, campoVisibilidad, orden, tipo from gestoropcion " +
                "where idgrupo = @idgrupo and idpadre is null order by orden ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idgrupo", idgrupo));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }
        /// <summary>
        /// Selects children by parent id only, without filtering on idgrupo, and sorts them by
        /// orden. Only direct children are returned, not deeper levels.
        /// </summary>
        public DataTable obtenerOpcionesHijas ( string instancia, int idpadre )
        {
            string consulta = "select id, idgrupo, nombre, texto, campo, idpadre, control, accion, campoVisibilidad, orden, tipo from gestoropcion " +
               "where idpadre = @idpadre order by orden ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idpadre", idpadre));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }
        /// <summary>
        /// Maps the first matching row to an entity. Unlike buscarCache and buscarFiltroMultiple,
        /// it throws InstanceNotFoundException when the row is missing instead of returning null.
        /// </summary>
        public gestoropcion buscarOpcion ( string instancia, int id )
        {
            string consulta = "select  id, idpadre, idgrupo, nombre, texto, campo, control, accion, campoVisibilidad, orden, tipo from gestoropcion where id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            if (tabla.Rows.Count > 0)
            {
                gestoropcion opcion = new gestoropcion();
                // id, idgrupo, nombre, texto and campo are cast directly, so a DBNull in any of
                // them raises InvalidCastException. The other columns go through the getNullable
                // helpers and can stay null.
                opcion.id = (int)tabla.Rows[0]["id"];
                opcion.idgrupo = (int)tabla.Rows[0]["idgrupo"];
                opcion.idpadre = FactoriaConexionSqlServer.getNullableInt(tabla.Rows[0]["idpadre"]);
                opcion.nombre = (string)tabla.Rows[0]["nombre"];
                opcion.texto = (string)tabla.Rows[0]["texto"];
                opcion.campo = (string)tabla.Rows[0]["campo"];
                opcion.control = FactoriaConexionSqlServer.getNullableString(tabla.Rows[0]["control"]);
                opcion.accion = FactoriaConexionSqlServer.getNullableString(tabla.Rows[0]["accion"]);
                opcion.campoVisibilidad = FactoriaConexionSqlServer.getNullableString(tabla.Rows[0]["campoVisibilidad"]);
                opcion.orden = FactoriaConexionSqlServer.getNullableInt(tabla.Rows[0]["orden"]);
                opcion.tipo = FactoriaConexionSqlServer.getNullableInt(tabla.Rows[0]["tipo"]);
                return opcion;
            }
            else
                throw new InstanceNotFoundException("id" + id.ToString());
        }

        /// <summary>
        /// Public, unlike the other parameter builders. It binds the id, which the insert does not
        /// reference, along with the two date ranges desde/hasta and desde2/hasta2.
        /// </summary>
        public List<Parametro> crearParametrosCache ( gestorcache cache )
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", cache.id));
            parametros.Add(new Parametro(DbType.Int32, "idconsulta", cache.idconsulta));
            parametros.Add(new Parametro(DbType.Int32, "numEmpresa", cache.numEmpresa));
            parametros.Add(new Parametro(DbType.DateTime, "fechaConsulta", cache.fechaConsulta));
            parametros.Add(new Parametro(DbType.DateTime, "desde", cache.desde));
            parametros.Add(new Parametro(DbType.DateTime, "hasta", cache.hasta));
            parametros.Add(new Parametro(DbType.DateTime, "desde2", cache.desde2));
            parametros.Add(new Parametro(DbType.DateTime, "hasta2", cache.hasta2));
            return parametros;
        }

        /// <summary>
        /// Returns the new identity instead of a row count. The batch copies SCOPE_IDENTITY() into
        /// an output parameter, which gives the identity created by this insert and not one
        /// produced by other statements or triggers.
        /// </summary>
        public int crearCache ( string instancia, gestorcache cache )
        {
            string consulta = "insert into gestorcache (idconsulta, numEmpresa, fechaConsulta, desde, hasta, desde2, hasta2) " +
               "values(@idconsulta, @numEmpresa, @fechaConsulta, @desde, @hasta, @desde2, @hasta2)" +
               "SET @idretorno = SCOPE_IDENTITY()";

            // The output parameter is built here as a SqlParameter, not a Parametro, and is passed
            // to the write helper separately. After the call returns, its Value is read back.
            SqlParameter parametroIdRetorno = new SqlParameter();
            parametroIdRetorno.DbType = DbType.Int32;
            parametroIdRetorno.ParameterName = "@idretorno";
            parametroIdRetorno.Value = 0;
            parametroIdRetorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosCache(cache), parametroIdRetorno);
            // Convert.ToInt32 turns the output value into the int id, for example 153 for the row
            // just inserted.
            return Convert.ToInt32(parametroIdRetorno.Value);
        }
        /// <summary>
        /// Removes every cache row for the query, not just one. Unlike the other deletes, the count
        /// is not checked, so clearing a cache that does not exist is not an error.
        /// </summary>
        public void borrarCache ( string instancia, int idconsulta )
        {
            string consulta = "DELETE gestorcache WHERE idconsulta = @idconsulta";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idconsulta", idconsulta));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }
        /// <summary>
        /// Looks a cache up by idconsulta, not by its own id, and uses only the first row if
        /// several match. Returns null when none exists, so callers must check for it.
        /// </summary>
        public gestorcache buscarCache ( string instancia, int idconsulta )
        {
            string consulta = "select id, idconsulta, numEmpresa, fechaConsulta, desde, hasta, desde2, hasta2 from gestorcache where idconsulta = @idconsulta";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idconsulta", idconsulta));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            if (tabla.Rows.Count > 0)
            {
                DataRow filaEncontrada = tabla.Rows[0];
                gestorcache cache = new gestorcache();
                // Convert.ToInt32 accepts any numeric column type for the two keys, while the
                // dates and numEmpresa go through the getNullable helpers and become null for
                // DBNull.
                cache.id = Convert.ToInt32(filaEncontrada["id"]);
                cache.idconsulta = Convert.ToInt32(filaEncontrada["idconsulta"]);
                cache.numEmpresa = FactoriaConexionSqlServer.getNullableInt(filaEncontrada["numEmpresa"]);
                cache.fechaConsulta = FactoriaConexionSqlServer.getNullableDateTime(filaEncontrada["fechaConsulta"]);
                cache.desde = FactoriaConexionSqlServer.getNullableDateTime(filaEncontrada["desde"]);
                cache.hasta = FactoriaConexionSqlServer.getNullableDateTime(filaEncontrada["hasta"]);
                cache.desde2 = FactoriaConexionSqlServer.getNullableDateTime(filaEncontrada["desde2"]);
                cache.hasta2 = FactoriaConexionSqlServer.getNullableDateTime(filaEncontrada["hasta2"]);
                return cache;
            }
            else
                return null;
        }

        /// <summary>
        /// filtromultiple is keyed by idfiltro and has no separate id. The same list serves both
        /// the insert and the update, where idfiltro is the where key.
        /// </summary>
        private List<Parametro> crearParametrosFiltroMultiple ( filtromultiple multiple )
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idfiltro", multiple.idfiltro));
            parametros.Add(new Parametro(DbType.String, "columnas", multiple.columnas));
            parametros.Add(new Parametro(DbType.String, "nombreBusqueda", multiple.nombreBusqueda));
            parametros.Add(new Parametro(DbType.String, "campoBusqueda", multiple.campoBusqueda));
            parametros.Add(new Parametro(DbType.String, "campoId", multiple.campoId));
            parametros.Add(new Parametro(DbType.String, "consultaSql", multiple.consultaSql));
            parametros.Add(new Parametro(DbType.Int32, "usarTablaComun", multiple.usarTablaComun));
            parametros.Add(new Parametro(DbType.Int32, "usarCodigo", multiple.usarCodigo));
            parametros.Add(new Parametro(DbType.Int32, "incluirFiltro", multiple.incluirFiltro));
            parametros.Add(new Parametro(DbType.String, "consultaTablaAparte", multiple.consultaTablaAparte));


            return parametros;
        }
        /// <summary>
        /// idfiltro is supplied by the caller rather than generated, so the row links one to one to
        /// an existing filter. The method returns the write helper's count.
        /// </summary>
        public int crearFiltroMultiple ( string instancia, filtromultiple multiple )
        {
            string consulta = "insert into filtromultiple (idfiltro, columnas, campoId, consultaSql, nombreBusqueda, campoBusqueda, usarTablaComun, usarCodigo, incluirFiltro, consultaTablaAparte ) " +
                "values(@idfiltro, @columnas, @campoId, @consultaSql, @nombreBusqueda, @campoBusqueda, @usarTablaComun, @usarCodigo, @incluirFiltro, @consultaTablaAparte )";
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosFiltroMultiple(multiple));
        }

        /// <summary>
        /// Rewrites every column except the key idfiltro. Zero affected rows raise
        /// InstanceNotFoundException, with a message such as "idfiltro9".
        /// </summary>
        public void actualizarFiltroMultiple ( string instancia, filtromultiple multiple )
        {
            string consulta = "update filtromultiple set columnas = @columnas,  campoId = @campoId, consultaSql = @consultaSql,  nombreBusqueda = @nombreBusqueda, campoBusqueda = @campoBusqueda,  usarTablaComun = @usarTablaComun, usarCodigo = @usarCodigo, incluirFiltro = @incluirFiltro, consultaTablaAparte = @consultaTablaAparte where idfiltro = @idfiltro";
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosFiltroMultiple(multiple));
            if (resultado == 0) throw new InstanceNotFoundException("idfiltro" + multiple.idfiltro.ToString());
        }

        /// <summary>
        /// Returns null when no row matches, like buscarCache. idfiltro is cast directly, while
        /// every other column goes through a getNullable helper and can come back null.
        /// </summary>
        public filtromultiple buscarFiltroMultiple ( string instancia, int idfiltro )
        {
            string consulta = "select idfiltro, columnas, campoId, consultaSql, nombreBusqueda, campoBusqueda, usarTablaComun, usarCodigo, incluirFiltro, consultaTablaAparte from filtromultiple where idfiltro = @idfiltro ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idfiltro ", idfiltro));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            if (tabla.Rows.Count > 0)
            {

                filtromultiple multiple = new filtromultiple();
                multiple.idfiltro = (int)tabla.Rows[0]["idfiltro"];
                multiple.columnas = FactoriaConexionSqlServer.getNullableString(tabla.Rows[0]["columnas"]);
                multiple.campoId = FactoriaConexionSqlServer.getNullableString(tabla.Rows[0]["campoId"]);
                multiple.nombreBusqueda = FactoriaConexionSqlServer.getNullableString(tabla.Rows[0]["nombreBusqueda"]);
                multiple.campoBusqueda = FactoriaConexionSqlServer.getNullableString(tabla.Rows[0]["campoBusqueda"]);
                multiple.consultaSql = FactoriaConexionSqlServer.getNullableString(tabla.Rows[0]["consultaSql"]);
                multiple.usarCodigo = FactoriaConexionSqlServer.getNullableInt(tabla.Rows[0]["usarCodigo"]);
                multiple.usarTablaComun = FactoriaConexionSqlServer.getNullableInt(tabla.Rows[0]["usarTablaComun"]);
                multiple.incluirFiltro = FactoriaConexionSqlServer.getNullableInt(tabla.Rows[0]["incluirFiltro"]);
                multiple.consultaTablaAparte = FactoriaConexionSqlServer.getNullableString(tabla.Rows[0]["consultaTablaAparte"]);

                return multiple;
            }
            else
                return null;

        }
    }
}
