/*
 * Persists gestor configuration held in the tipogestor, gestorgrupo and filtro tables, and holds
 * SQL text for consultas and indicators. Every method goes through FactoriaConexionSqlServer,
 * using the connection that getConexionTablaComun returns for the given instancia. Values are
 * passed as named Parametro objects whose names match the @ placeholders in the SQL. Every update
 * and delete checks the count that ejecutarConsultaEscritura returns and turns zero into an
 * InstanceNotFoundException. Reads come back either as a DataTable or mapped into tipogestor and
 * grupogestor entities. Creation methods return that same count rather than a key, so
 * buscarUltimoGestor and buscarUltimoGrupo read the largest id instead.
 */
using Modelo.DAOs.Factorias;
using Modelo.DAOs.GestorConsultasDao;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Modelo.DAOs.GestorConsultasDao
{
    public partial class GestorConsultasDaoSqlServer
    {
        /// <summary>
        /// Column list shared by both obtenerGrupos overloads and buscarGrupo, which append their
        /// own where or order by clause. The trailing space keeps that concatenation valid. A
        /// column added here reaches every grupogestor read in this class.
        /// </summary>
        private const string consultaGrupo = "select idgrupo, idtipogestor, nombre, consultasql, consulta2sql, controleditar, controlresumen, resumenExp, resumenFichero, resumenTodo, llaveExp, llaveFichero, detalleExp, detalleFichero, tipoConsulta, campoVisualizacion, campoOrdenacion, orden, columnasDashboardPorDefecto, indicadoresDashboardPorDefecto, visible from gestorgrupo ";
        /// <summary>
        /// Reads consultas without any per-user data. A null orden becomes 0, and the text ends in
        /// "from consulta " so a caller can append a where or order by clause directly.
        /// </summary>
        private const string consultaSinUsuario = "select  consulta.guidConsulta, consulta.idconsulta, idtipogestor, nombre, Codusu, fechaconsulta, tipoconsulta, operacion, " +
                                                        @"campoOrdenacion, basedatos, campoFecha, desde, hasta, periodo, mantenerFecha, 
							isnull(orden, 0) as orden, idcarpeta, 
							operacionAnterior, basedatosAnterior, campoFechaAnterior, desdeAnterior, hastaAnterior, mantenerFechaAnterior, 
							columnaOrden, tipoOrden, idgrupo, desestimarAnno,desde2,hasta2, paneles, anchoH, anchoV, empresas, maximo, 
							favorito, modoConsultaLlamada, idCuadroMandos, verVistaPreviaDocs, objetivoConsulta, etiquetaIndicador1, etiquetaIndicador2, etiquetaIndicador3, etiquetaIndicador4
							from consulta ";
        private const string consultaUsuarios = @"select idtipogestor, consulta.guidConsulta, consulta.idconsulta, nombre, consulta.Codusu, fechaconsulta, tipoconsulta, operacion,
						campoOrdenacion, basedatos, campoFecha, desde, hasta, periodo, mantenerFecha, 
						isnull(consultausuario.orden, 0) as orden,  
						isnull(consultausuario.idcarpeta, consulta.idcarpeta) as idcarpeta,  
						operacionAnterior, basedatosAnterior, campoFechaAnterior, desdeAnterior, hastaAnterior, mantenerFechaAnterior, columnaOrden, tipoOrden, idgrupo, desestimarAnno,desde2,hasta2, paneles, anchoH, anchoV, empresas, maximo, 
						favorito, modoConsultaLlamada, idCuadroMandos, verVistaPreviaDocs, objetivoConsulta,
						etiquetaIndicador1, etiquetaIndicador2, etiquetaIndicador3, etiquetaIndicador4
						from consulta left outer join consultausuario on consulta.idconsulta = consultausuario.idconsulta and consultausuario.codusu = @codusu ";
        /// <summary>
        /// Indicator rows joined to their cuadro and resumen with inner joins, so an indicator
        /// whose idCuadro or idResumen has no match is not returned. The joined names are aliased
        /// nombrecuadro and resumen so they don't clash with gestorindicador.nombre. The text ends
        /// without a space, so any appended clause must start with one.
        /// </summary>
        private const string consultaIndicadores = @"select gestorindicador.id, idCuadro, idConsulta, idResumen, gestorindicador. nombre, descripcion, fecha, 
                                        filtro, formato, activacion,
                                        gestorcuadro.nombre as nombrecuadro, gestorresumen.texto as resumen,
                                        gestorindicador.orden, campoDato
                                        from gestorindicador
                                        inner join gestorcuadro on gestorindicador.idCuadro = gestorcuadro.id 
                                        inner join gestorresumen on gestorindicador.idResumen = gestorresumen.id";
        /// <summary>
        /// Reads gestorcacheindicador rows, each holding a valor for an idIndicador over a
        /// desde/hasta range. There is no filter, so a caller appends its own where clause.
        /// </summary>
        private const string consultaCacheIndicadores = @"select id, idIndicador, desde, hasta, valor
                                            from gestorcacheindicador";
        /// <summary>
        /// Inserts a tipogestor row and returns the count from ejecutarConsultaEscritura, not the
        /// new idtipogestor. tipo.idtipogestor is not sent, so the key comes from the table, and
        /// buscarUltimoGestor reads the largest one.
        /// </summary>
        public int crearTipoGestor(string instancia, tipogestor tipo)
        {
            string sSql = @"insert into tipogestor (nombre, textoResumen, controlResumen, tablaPlantillas, 
                            campoUsuario, campoOrdenar)
                            values(@nombre, @textoResumen, @controlResumen, @tablaPlantillas, @campoUsuario, @campoOrdenar)";
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "nombre", tipo.nombre));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "textoResumen", tipo.textoResumen));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "controlResumen", tipo.controlResumen));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "tablaPlantillas", tipo.tablaPlantillas));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "consultaActual", 0));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "campoUsuario", tipo.campoUsuario));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "campoOrdenar", tipo.campoOrdenar));
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sSql, parametros);
        }
        /// <summary>
        /// Overwrites every editable column of the row matching tipo.idtipogestor. consultaActual
        /// is always written as 0, whatever the entity holds, so each update resets it.
        /// </summary>
        public void actualizarTipoGestor(string instancia, tipogestor tipo)
        {
            string sSql = @"update tipogestor set nombre = @nombre, textoResumen = @textoResumen, 
                                    controlResumen = @controlResumen, tablaPlantillas = @tablaPlantillas, 
                                    consultaActual = @consultaActual, campoUsuario = @campoUsuario,
                                    campoOrdenar = @campoOrdenar
                                        where idtipogestor = @idtipogestor";
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "nombre", tipo.nombre));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "textoResumen", tipo.textoResumen));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "controlResumen", tipo.controlResumen));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idtipogestor", tipo.idtipogestor));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "tablaPlantillas", tipo.tablaPlantillas));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "consultaActual", 0));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "campoUsuario", tipo.campoUsuario));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "campoOrdenar", tipo.campoOrdenar));
            int numeroFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sSql, parametros);
            // A zero count means no row had that id, and the exception lets callers tell a missing
            // gestor from a successful update. The message is "idtipogestor" followed by the id
            // with no separator, e.g. "idtipogestor7".
            if (numeroFilas == 0)
                throw new System.Management.Instrumentation.InstanceNotFoundException("idtipogestor" + tipo.idtipogestor.ToString());
        }
        /// <summary>
        /// Deletes by key with the same zero-row check as the update. Rows in other tables that
        /// hold this id are not touched here.
        /// </summary>
        public void borrarTipoGestor(string instancia, int id)
        {
            string sSql = @"delete from tipogestor where idtipogestor = @idtipogestor";
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idtipogestor", id));
            int numeroFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sSql, parametros);
            if (numeroFilas == 0)
                throw new System.Management.Instrumentation.InstanceNotFoundException("idtipogestor" + id.ToString());
        }
        /// <summary>
        /// Returns all tipogestor rows, unordered, as a raw DataTable. Unlike buscarTipoGestor it
        /// includes tablaPlantillas but not campoOrdenar.
        /// </summary>
        public DataTable obtenerTipoGestor(string instancia)
        {
            string sSql = @"select idtipogestor, nombre, textoResumen, controlResumen, tablaPlantillas, consultaActual, campoUsuario from tipogestor";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sSql, null, null);
        }
        /// <summary>
        /// Returns null when the id is absent, whereas buscarGrupo throws. consultaActual is
        /// selected but not copied into the entity, and tablaPlantillas is not read, so both
        /// properties keep their defaults.
        /// </summary>
        public tipogestor buscarTipoGestor(string instancia, int id)
        {
            string sSql = @"select idtipogestor, nombre, textoResumen, controlResumen, consultaActual, campoUsuario, campoOrdenar from tipogestor where idtipogestor = @idtipogestor";
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idtipogestor", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sSql, parametros, null);
            if (tabla.Rows.Count > 0)
            {
                tipogestor tipo = new tipogestor();
                tipo.idtipogestor = (int)tabla.Rows[0]["idtipogestor"];
                // nombre is cast directly, so a DBNull in that column throws InvalidCastException.
                // The other text columns go through getNullableString instead.
                tipo.nombre = (string)tabla.Rows[0]["nombre"];
                tipo.textoResumen = FactoriaConexionSqlServer.getNullableString(tabla.Rows[0]["textoResumen"]);
                tipo.controlResumen = FactoriaConexionSqlServer.getNullableString(tabla.Rows[0]["controlResumen"]);
                tipo.campoUsuario = FactoriaConexionSqlServer.getNullableString(tabla.Rows[0]["campoUsuario"]);
                tipo.campoOrdenar = FactoriaConexionSqlServer.getNullableString(tabla.Rows[0]["campoOrdenar"]);
                return tipo;
            }
            else
                return null;
        }
        /// <summary>
        /// Returns the largest idtipogestor; for example, ids 1, 4 and 9 return 9. On an empty
        /// table the subquery form yields no rows at all, which reaches the
        /// InstanceNotFoundException branch.
        /// </summary>
        public int buscarUltimoGestor(string instancia)
        {
            string sSql = @"select  idtipogestor from tipogestor where idtipogestor = ( select max(idtipogestor) from tipogestor )";
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sSql, null, null);
            if (tabla.Rows.Count > 0)
            {
                return (int)tabla.Rows[0]["idtipogestor"];
            }
            else
                throw new System.Management.Instrumentation.InstanceNotFoundException();
        }
        /// <summary>
        /// Builds the parameter list shared by crearGrupo and actualizarGrupo, and each name must
        /// match an @ placeholder in those statements. idgrupo only matters to the update, because
        /// the insert has no idgrupo column. idtipogestor only matters to the insert, because the
        /// update does not set it.
        /// </summary>
        private List<Parametro> crearParametrosGrupo(Modelo.Entidades.grupogestor grupo)
        {
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idgrupo", grupo.idgrupo));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idtipogestor", grupo.idtipogestor));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "nombre", grupo.nombre));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "consultasql", grupo.consultasql));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "consulta2sql", grupo.consulta2sql));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "tipoConsulta", grupo.tipoConsulta));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "resumenExp", grupo.resumenExp));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "resumenFichero", grupo.resumenFichero));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "resumenTodo", grupo.resumenTodo));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "controleditar", grupo.controleditar));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "controlresumen", grupo.controlresumen));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "llaveExp", grupo.llaveExp));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "llaveFichero", grupo.llaveFichero));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "detalleExp", grupo.detalleExp));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "detalleFichero", grupo.detalleFichero));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "campoVisualizacion", grupo.campoVisualizacion));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "campoOrdenacion", grupo.campoOrdenacion));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "orden", grupo.orden));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "columnasDashboardPorDefecto", grupo.columnasDashboardPorDefecto));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "indicadoresDashboardPorDefecto", grupo.indicadoresDashboardPorDefecto));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Boolean, "visible", grupo.visible));
            return parametros;
        }
        /// <summary>
        /// Inserts a group and returns the count from ejecutarConsultaEscritura. The new idgrupo is
        /// obtained separately through buscarUltimoGrupo.
        /// </summary>
        public int crearGrupo(string instancia, Modelo.Entidades.grupogestor grupo)
        {
            string sSql = @"insert into gestorgrupo (idtipogestor, nombre, consultasql, consulta2sql, 
                controlresumen, controleditar, resumenExp, resumenFichero, resumenTodo, llaveExp, llaveFichero,
                detalleExp, detalleFichero, tipoConsulta, campoVisualizacion, campoOrdenacion, orden,
                columnasDashboardPorDefecto, indicadoresDashboardPorDefecto, visible) 
                    values(@idtipogestor, @nombre, @consultasql, @consulta2sql, 
                    @controlresumen, @controleditar, @resumenExp, @resumenFichero, @resumenTodo, 
                    @llaveExp, @llaveFichero, @detalleExp, @detalleFichero, @tipoConsulta, @campoVisualizacion, 
                    @campoOrdenacion, @orden, @columnasDashboardPorDefecto, @indicadoresDashboardPorDefecto, @visible) ";
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sSql, crearParametrosGrupo(grupo));
        }
        /// <summary>
        /// Rewrites every group column except idtipogestor, so a group stays under the gestor it
        /// was created with. Throws InstanceNotFoundException when no row has grupo.idgrupo.
        /// </summary>
        public void actualizarGrupo(string instancia, Modelo.Entidades.grupogestor grupo)
        {
            string sSql = @"update gestorgrupo set nombre = @nombre, consultasql = @consultasql, 
                consulta2sql = @consulta2sql, llaveExp = @llaveExp,
                llaveFichero = @llaveFichero, detalleExp = @detalleExp,
                detalleFichero = @detalleFichero, 
                controlresumen = @controlresumen, controleditar = @controleditar, resumenExp = @resumenExp, resumenFichero = @resumenFichero, resumenTodo = @resumenTodo, tipoConsulta = @tipoConsulta, campoVisualizacion = @campoVisualizacion, 
                campoOrdenacion = @campoOrdenacion, orden = @orden,
                columnasDashboardPorDefecto = @columnasDashboardPorDefecto, indicadoresDashboardPorDefecto = @indicadoresDashboardPorDefecto,
                visible = @visible 
                where idgrupo = @idgrupo";
            int numeroFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sSql, crearParametrosGrupo(grupo));
            if (numeroFilas == 0)
                throw new System.Management.Instrumentation.InstanceNotFoundException("idgrupo" + grupo.idgrupo.ToString());
        }
        /// <summary>
        /// Narrow update that changes only orden and visible and leaves the SQL, key and dashboard
        /// columns as they are. Useful for reordering or hiding groups without loading the whole
        /// entity.
        /// </summary>
        public void actualizarOrdenYVisualizacionGrupo(string instancia, int idgrupo, int orden, bool visible)
        {
            string sSql = @"update gestorgrupo set orden = @orden, visible = @visible where idgrupo = @idgrupo";
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idgrupo", idgrupo));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "orden", orden));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Boolean, "visible", visible));
            int numeroFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sSql, parametros);
            if (numeroFilas == 0)
                throw new System.Management.Instrumentation.InstanceNotFoundException("idgrupo" + idgrupo.ToString());
        }
        /// <summary>
        /// Deletes one group. A zero-row result throws, so deleting the same id twice fails on the
        /// second call.
        /// </summary>
        public void borrarGrupo(string instancia, int id)
        {
            string sSql = @"delete from gestorgrupo where idgrupo = @idgrupo";
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idgrupo", id));
            int numeroFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sSql, parametros);
            if (numeroFilas == 0)
                throw new System.Management.Instrumentation.InstanceNotFoundException("idgrupo" + id.ToString());
        }
        /// <summary>
        /// Returns the groups of one gestor in ascending orden. BuscarGrupoDeModulo relies on this
        /// order to pick the first.
        /// </summary>
        public DataTable obtenerGrupos(string instancia, int idgestor)
        {
            string sSql = consultaGrupo + " where idtipogestor = @idtipogestor order by orden ";
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idtipogestor", idgestor));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sSql, parametros, null);
        }
        /// <summary>
        /// Returns every group of every gestor, sorted by nombre rather than orden.
        /// </summary>
        public DataTable obtenerGrupos(string instancia)
        {
            string sSql = consultaGrupo + " order by nombre ";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sSql, null, null);
        }
        /// <summary>
        /// Throws InstanceNotFoundException on a missing id, while buscarTipoGestor returns null.
        /// grupogestor.FromDataRow maps the single row built from consultaGrupo's columns.
        /// </summary>
        public grupogestor buscarGrupo(string instancia, int id)
        {
            string sSql = consultaGrupo + @" where idgrupo = @idgrupo";
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idgrupo", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sSql, parametros, null);
            if (tabla.Rows.Count > 0)
            {
                return grupogestor.FromDataRow(tabla.Rows[0]);
            }
            else
                throw new System.Management.Instrumentation.InstanceNotFoundException("idgrupo" + id.ToString());
        }
        /// <summary>
        /// Uses max() directly; for example, ids 2 and 5 return 5. An aggregate always returns one
        /// row, so on an empty table Rows.Count is 1. The cast of the DBNull value then throws
        /// InvalidCastException instead of reaching the else branch, unlike buscarUltimoGestor.
        /// </summary>
        public int buscarUltimoGrupo(string instancia)
        {
            string sSql = @"select max(idgrupo) as idgrupo from gestorgrupo";
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sSql, null, null);
            if (tabla.Rows.Count > 0)
            {
                return (int)tabla.Rows[0]["idgrupo"];
            }
            else
                throw new System.Management.Instrumentation.InstanceNotFoundException();
        }
        /// <summary>
        /// Picks the group with the lowest orden for the gestor, and a gestor with no groups throws
        /// InstanceNotFoundException. When several groups share the lowest orden, the query sets no
        /// tie-break, so SQL Server decides which comes first.
        /// </summary>
        public grupogestor BuscarGrupoDeModulo(string instancia, int idTipoGestor)
        {
            DataTable tabladatosGrupo = this.obtenerGrupos(instancia, idTipoGestor);
            if (tabladatosGrupo.Rows.Count > 0)
                return grupogestor.FromDataRow(tabladatosGrupo.Rows[0]);
            else
                throw new System.Management.Instrumentation.InstanceNotFoundException();
        }
        private List<Parametro> crearParametrosFiltro(Modelo.Entidades.filtro filtro)
        {
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idfiltro", filtro.idfiltro));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idtipogestor", filtro.idtipogestor));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "nombre", filtro.nombre));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "imagen", filtro.imagen));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "texto", filtro.texto));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "consultaSql", filtro.consultaSql));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "tipoFiltro", filtro.tipoFiltro));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "subTipo", filtro.subTipo));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "campo", filtro.campo));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "winform", filtro.winform));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "orden", filtro.orden));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "grupo", filtro.grupo));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "descripcion", filtro.descripcion));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "campoVisualizacion", filtro.campoVisualizacion));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "usarEtiquetasIni", filtro.usarEtiquetasIni));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int16, "nivelFiltro", filtro.nivelFiltro));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "otroscampos", filtro.otroscampos));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "valorDefecto", filtro.valorDefecto));
            return parametros;
        }
        /// <summary>
        /// Inserts a filter under an explicitly computed id. IDENTITY_INSERT is switched on just
        /// for this insert, which is why the statement needs its explicit column list. It is
        /// switched off again afterwards so the session gets the table's generated ids again.
        /// </summary>
        public int crearFiltro(string instancia, Modelo.Entidades.filtro filtro)
        {
            // Takes the next id as one above the largest id below 100000, so ids from 100000 up
            // are never reused by this path. With ids 1, 2 and 150000 the new filter gets 3. If no
            // id below 100000 exists, the new filter gets 1.
            string sSql = @" DECLARE @idbasefiltro INT
								 SET @idbasefiltro = (select isnull(max(idfiltro),0)+1 as id from filtro where idfiltro  < 100000)
								 SET IDENTITY_INSERT filtro On
								 insert into filtro (idfiltro,idtipogestor, nombre, imagen, texto, consultaSql, tipoFiltro, subTipo,  
								 campo, winform, orden, grupo, descripcion, campoVisualizacion, usarEtiquetasIni, nivelFiltro, otroscampos,valorDefecto)  
								 values(@idbasefiltro,@idtipogestor, @nombre, @imagen, @texto, @consultaSql, @tipoFiltro, @subTipo, 
								 @campo, @winform, @orden, @grupo, @descripcion, @campoVisualizacion, @usarEtiquetasIni, @nivelFiltro, @otroscampos, @valorDefecto)
								 SET IDENTITY_INSERT filtro Off";
            // Returns the count from ejecutarConsultaEscritura, not the id chosen through
            // @idbasefiltro, so that id is not reported back to the caller.
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sSql, crearParametrosFiltro(filtro));
        }
        /// <summary>
        /// Unlike actualizarGrupo, this update also rewrites idtipogestor, so a filter can move to
        /// another gestor. It throws on zero rows, so a returned count is always at least 1.
        /// </summary>
        public int actualizarFiltro(string instancia, Modelo.Entidades.filtro filtro)
        {
            string sSql = @"update filtro set idtipogestor = @idtipogestor, nombre = @nombre, 
							descripcion = @descripcion, imagen = @imagen, texto = @texto, consultaSql = @consultaSql, 
							tipoFiltro = @tipoFiltro, subTipo = @subTipo, campo = @campo, winform = @winform, orden = @orden, 
							grupo = @grupo, campoVisualizacion = @campoVisualizacion, usarEtiquetasIni = @usarEtiquetasIni,
							nivelFiltro = @nivelFiltro, otroscampos = @otroscampos, valorDefecto = @valorDefecto
							where idfiltro = @idfiltro";
            int numeroFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sSql, crearParametrosFiltro(filtro));
            if (numeroFilas == 0)
                throw new System.Management.Instrumentation.InstanceNotFoundException("idfiltro" + filtro.idfiltro.ToString());
            return numeroFilas;
        }
    }
}
