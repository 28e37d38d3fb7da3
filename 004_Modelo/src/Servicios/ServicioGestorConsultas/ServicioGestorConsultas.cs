using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.DAOs;
using Modelo.DAOs.Factorias;
using Modelo.DAOs.GestorConsultasDao;
using Modelo.Entidades;
using Modelo.Factorias;
using static Modelo.Factorias.Servicios;
using Modelo.Gestor;
using Modelo.Logs;
using Modelo.Servicios.ServicioPerso;
using Modelo.Tuplas;
namespace Modelo.Servicios.ServicioGestorConsultas
{
    /// <summary>
    /// Implementación del servicio de gestor de consultas
    /// </summary>
    public class ServicioGestorConsultas
    {
        /// <summary>
        /// Added to the kind offset before multiplying by the manager type, so even PersoCampo,
        /// whose offset is 0, gets a nonzero block per manager type. For example, manager type 3
        /// gives (0 + 100000) * 3 = 300000, and field 7 of that type becomes 300007.
        /// </summary>
        private const int ID_BASE_PIVOT = 100000;
        /// <summary>
        /// Placeholder that the script builders look for inside parteSql, expresion and caseSql.
        /// string.Replace matches it case-sensitively and ordinally, so only this exact spelling is
        /// replaced by the computed id (or, for columns, by campos) before the text is quoted.
        /// </summary>
        private const string ID_CAMPO_PARTESQL = "ID_CAMPO_DINAMICO";

        /// <summary>
        /// Taken from the factory once, when the service object is built, and it is the only
        /// instance state. Every instance method before the GestorFiltrosRapidos region calls the
        /// DAO through this reference, while that region and GestorCuadroInformes read
        /// FactoriaDAOs.GestorConsultasDAO on each call. The static script builders never touch it.
        /// </summary>
        private readonly GestorConsultasDaoSqlServer GestorConsultasDao = FactoriaDAOs.GestorConsultasDAO;

        /// <summary>
        /// Kinds of dynamic field. Their numeric values act as offsets in GetIdBaseCampoDinamico
        /// rather than as small codes: EstadoCita for manager type 2 gives a base of (10000000 +
        /// 100000) * 2 = 20200000. Ids already written by the generated scripts depend on these
        /// values, so changing one makes later update and delete scripts miss the existing rows.
        /// </summary>
        public enum TipoCampoDinamico
        {
            PersoCampo = 0,
            EstadoCita = 10000000,
            MediaEstadoCita = 11000000,
            EtapaOportunidad = 12000000,
        }

        #region TipoGestor

        /// <summary>
        /// Needs two DAO round trips: the insert, then a lookup of the newest manager-type id. That
        /// id is written into the caller's tipo as well as returned. If either call throws,
        /// tipo.idtipogestor is left as it was and the exception is logged and rethrown.
        /// </summary>
        public int crearTipoGestor(string instancia, tipogestor tipo)
        {
            int tipoGestorId;
            try
            {
                GestorConsultasDao.crearTipoGestor(instancia, tipo);
                //buscamos la id del tipo gestor que acabamos de crear? ya que no sabemos cual ha sido
                tipo.idtipogestor = buscarUltimoGestor(instancia);
                tipoGestorId = tipo.idtipogestor;
            }
            catch (Exception ex)
            {
                // ex.ToString() carries the exception type, message, inner exceptions and stack
                // trace, so the log keeps the full detail. This prefix and the ERROR level recur
                // in most handlers below.
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                // A bare throw rethrows the same exception object with its original stack trace,
                // so callers can still catch the specific DAO exception type.
                throw;
            }
            return tipoGestorId;
        }

        /// <summary>
        /// Hands the whole entity to the DAO. Nothing here checks that the manager type exists, and
        /// no id is read back.
        /// </summary>
        public void actualizarTipoGestor(string instancia, tipogestor tipo)
        {
            try
            {
                GestorConsultasDao.actualizarTipoGestor(instancia, tipo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }


        public void borrarTipoGestor(string instancia, int id)
        {
            try
            {
                GestorConsultasDao.borrarTipoGestor(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Returns the DAO's DataTable untouched, with no mapping to tipogestor objects, so callers
        /// read its columns by name.
        /// </summary>
        public DataTable obtenerTipoGestor(string instancia)
        {
            try
            {
                return GestorConsultasDao.obtenerTipoGestor(instancia);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }


        /// <summary>
        /// The empty tipogestor created first is overwritten by whatever the DAO returns as soon as
        /// the call completes. An unknown id therefore yields the DAO's own result for that case,
        /// never this placeholder; on exception nothing is returned.
        /// </summary>
        public tipogestor buscarTipoGestor(string instancia, int id)
        {
            var tipogestor = new tipogestor();

            try
            {
                tipogestor = GestorConsultasDao.buscarTipoGestor(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
            return tipogestor;
        }


        /// <summary>
        /// Only crearTipoGestor calls it. Because it has its own handler, a failure here is written
        /// to the log twice: once here and again by crearTipoGestor's catch, which also rethrows.
        /// </summary>
        private int buscarUltimoGestor(string instancia)
        {
            try
            {
                return GestorConsultasDao.buscarUltimoGestor(instancia);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        #endregion


        #region GrupoGestor
        //--------- GRUPOGESTOR ---------------

        public int crearGrupo(string instancia, grupogestor grupo)
        {
            // Same insert-then-read sequence as crearTipoGestor, through buscarUltimoGrupo. The id
            // is stored into grupo.idgrupo before being returned, so the caller's object carries
            // it even if the return value is ignored. A lookup failure is logged here and in
            // buscarUltimoGrupo.
            try
            {
                GestorConsultasDao.crearGrupo(instancia, grupo);
                //buscamos la id del grupo que acabamos de crear? ya que no sabemos cual ha sido
                grupo.idgrupo = buscarUltimoGrupo(instancia);

                return grupo.idgrupo;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Sends the full grupogestor. To change only order and visibility without supplying the
        /// other fields, use actualizarOrdenYVisualizacionGrupo.
        /// </summary>
        public void actualizarGrupo(string instancia, grupogestor grupo)
        {
            try
            {
                GestorConsultasDao.actualizarGrupo(instancia, grupo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Only the group id, order and visibility reach the DAO, so no other group field can be
        /// changed through this call. This is the narrow update to use when reordering or hiding
        /// groups.
        /// </summary>
        public void actualizarOrdenYVisualizacionGrupo(string instancia, int idgrupo, int orden, bool visible)
        {
            try
            {
                GestorConsultasDao.actualizarOrdenYVisualizacionGrupo(instancia, idgrupo, orden, visible);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), 
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Deletes by group id only. This method makes no call to borrarAsociacionConGrupo, so
        /// removing filter links is left to the DAO or to the caller.
        /// </summary>
        public void borrarGrupo(string instancia, int id)
        {
            try
            {
                GestorConsultasDao.borrarGrupo(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <param name="instancia"></param>
        /// <param name="idgestor"></param>
        /// <returns>DataRow: (idgrupo [int], (int) nombre [varchar], consultasql [varchar], consulta2sql [varchar])</returns>
        public DataTable obtenerGrupos(string instancia, int idgestor)
        {
            try
            {
                return GestorConsultasDao.obtenerGrupos(instancia, idgestor);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }
        /// <summary>
        /// Overload without a manager-type id. The DAO call receives only the instance, so this
        /// method does not narrow the rows to one manager type.
        /// </summary>
        public DataTable obtenerGrupos(string instancia)
        {
            try
            {
                return GestorConsultasDao.obtenerGrupos(instancia);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

       
        /// <summary>
        /// Runs the same DAO query as obtenerGrupos(instancia, idgestor) and maps each row into a
        /// grupogestor, copying idgestor into idtipogestor instead of reading it from the row.
        /// idgrupo and visible are cast directly, so a NULL in either throws InvalidCastException
        /// and the whole call fails after logging; every other column accepts NULL. Each column
        /// name used here must exist in the result, or the row indexer throws ArgumentException.
        /// </summary>
        public List<grupogestor> obtenerListaGrupos(string instancia, int idgestor)
        {
            
            try
            {
                List<grupogestor> grupogestorLista = new List<grupogestor>();                
                DataTable dt = GestorConsultasDao.obtenerGrupos(instancia, idgestor);
                foreach (DataRow row in dt.Rows)
                {
                    grupogestor item = new grupogestor();                    
                    item.idtipogestor = idgestor;
                    item.idgrupo = (int) row["idgrupo"];
                    item.nombre = FactoriaConexionSqlServer.getNullableString(row["nombre"]);
                    item.consultasql = FactoriaConexionSqlServer.getNullableString(row["consultasql"]);
                    item.consulta2sql = FactoriaConexionSqlServer.getNullableString(row["consulta2sql"]);
                    item.resumenExp = FactoriaConexionSqlServer.getNullableString(row["resumenExp"]);
                    item.resumenFichero = FactoriaConexionSqlServer.getNullableString(row["resumenFichero"]);
                    item.resumenTodo = FactoriaConexionSqlServer.getNullableString(row["resumenTodo"]);
                    item.controleditar = FactoriaConexionSqlServer.getNullableString(row["controleditar"]);
                    item.controlresumen = FactoriaConexionSqlServer.getNullableString(row["controlresumen"]);
                    item.llaveExp = FactoriaConexionSqlServer.getNullableString(row["llaveExp"]);
                    item.llaveFichero = FactoriaConexionSqlServer.getNullableString(row["llaveFichero"]);
                    item.detalleExp = FactoriaConexionSqlServer.getNullableString(row["detalleExp"]);
                    item.detalleFichero = FactoriaConexionSqlServer.getNullableString(row["detalleFichero"]);
                    item.campoVisualizacion = FactoriaConexionSqlServer.getNullableString(row["campoVisualizacion"]);
                    item.campoOrdenacion = FactoriaConexionSqlServer.getNullableString(row["campoOrdenacion"]);
                    int? orden = FactoriaConexionSqlServer.getNullableInt(row["orden"]);
                    // A NULL orden is stored as 0, so callers cannot tell it apart from an
                    // explicit 0.
                    item.orden = orden.HasValue ? orden.Value : 0;
                    item.columnasDashboardPorDefecto = FactoriaConexionSqlServer.getNullableString(row["columnasDashboardPorDefecto"]);
                    item.indicadoresDashboardPorDefecto =FactoriaConexionSqlServer.getNullableString(row["indicadoresDashboardPorDefecto"]);
                    item.visible = (bool)row["visible"];
                    grupogestorLista.Add(item);
                }
                return grupogestorLista;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }


        /// <summary>
        /// Returns the DAO's entity directly; unlike obtenerListaGrupos, no row mapping happens
        /// here.
        /// </summary>
        public grupogestor buscarGrupo(string instancia, int id)
        {
            
            try
            {
                return GestorConsultasDao.buscarGrupo(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }


        private int buscarUltimoGrupo(string instancia)
        {
            
            try
            {
                return GestorConsultasDao.buscarUltimoGrupo(instancia);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Uses its own log text instead of the generic prefix but still rethrows the original
        /// exception. idTipoGestor is the only key besides the instance.
        /// </summary>
        public grupogestor BuscarGrupoDeModulo(string instancia,  int idTipoGestor)
        {            
            try
            {
                return GestorConsultasDao.BuscarGrupoDeModulo(instancia, idTipoGestor);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Error al obtener el grupo del modulo: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        #endregion

        #region Filtro

        /// <summary>
        /// Same insert-then-read sequence, except that the newest-filter lookup returns a whole
        /// filtro and only its idfiltro is kept. A null from that lookup would make the member
        /// access throw NullReferenceException, which this handler logs and rethrows.
        /// </summary>
        public int crearFiltro(string instancia, filtro filtro)
        {
            
            int idFiltro;
            try
            {
                GestorConsultasDao.crearFiltro(instancia, filtro);
                //buscamos la id del filtro que acabamos de crear? ya que no sabemos cual ha sido
                filtro.idfiltro = buscarUltimoFiltro(instancia).idfiltro;
                idFiltro = filtro.idfiltro;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
            return idFiltro;
        }

        public void actualizarFiltro(string instancia, filtro filtro)
        {
           
            try
            {
                GestorConsultasDao.actualizarFiltro(instancia, filtro);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }


        /// <summary>
        /// Deletes the filter by id. Group links and database links are handled by separate methods
        /// in the FiltroGrupo and FiltroBasedatos regions.
        /// </summary>
        public void borrarFiltro(string instancia, int id)
        {
           
            try
            {
                GestorConsultasDao.borrarFiltro(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Raw DataTable of a manager type's filters. obtenerListaFiltros below takes the same key
        /// but returns filtro objects built by the DAO, so no mapping happens in this class.
        /// </summary>
        public DataTable obtenerFiltros(string instancia, int idTipoGestor)
        {
            
            try
            {
                return GestorConsultasDao.obtenerFiltros(instancia, idTipoGestor);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public List<filtro> obtenerListaFiltros(string instancia, int idTipoGestor)
        {
            
            try
            {
                return GestorConsultasDao.obtenerListaFiltros(instancia, idTipoGestor);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }


        /// <summary>
        /// Filters linked to one group; the overload below also forwards a tipo value.
        /// </summary>
        public List<filtro> obtenerFiltrosPorGrupo(string instancia, int idgrupo)
        {
           
            try
            {
                return GestorConsultasDao.obtenerFiltrosPorGrupo(instancia, idgrupo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// tipo is passed through unchanged as an extra criterion next to the group id; its value
        /// is not validated here.
        /// </summary>
        public List<filtro> obtenerFiltrosPorGrupo(string instancia, int idgrupo, int tipo)
        {
            
            try
            {
                return GestorConsultasDao.obtenerFiltrosPorGrupo(instancia, idgrupo, tipo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Filters tied to a database identified by numeric id. The next overload identifies the
        /// database by name, and the compiler picks between them by whether the argument is an int
        /// or a string.
        /// </summary>
        public List<filtro> obtenerFiltrosPorBD(string instancia, int basedatosId)
        {          

            try
            {
                return GestorConsultasDao.obtenerFiltrosPorBD(instancia, basedatosId);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public List<filtro> obtenerFiltrosPorBD(string instancia, string basedatos)
        {           

            try
            {
                return GestorConsultasDao.obtenerFiltrosPorBD(instancia, basedatos);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Lookup by filter id. The next two methods look up within a manager type by nombre or by
        /// campo instead.
        /// </summary>
        public filtro buscarFiltro(string instancia, int id)
        {          

            try
            {
                return GestorConsultasDao.buscarFiltro(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// This overload and buscarFiltroPorCampo both take (idTipoGestor, string). They need
        /// different names because a second buscarFiltro with the same parameter types could not
        /// coexist with this one.
        /// </summary>
        public filtro buscarFiltro(string instancia, int idTipoGestor, string nombre)
        {
           
            try
            {
                return GestorConsultasDao.buscarFiltro(instancia, idTipoGestor, nombre);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }


        public filtro buscarFiltroPorCampo(string instancia, int idTipoGestor, string campo)
        {
          
            try
            {
                return GestorConsultasDao.buscarFiltroPorCampo(instancia, idTipoGestor, campo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Public, and also the step crearFiltro relies on to recover the id of the row it just
        /// inserted, so how the DAO picks the newest filter decides crearFiltro's result too.
        /// </summary>
        public filtro buscarUltimoFiltro(string instancia)
        {
           
            try
            {
                return GestorConsultasDao.buscarUltimoFiltro(instancia);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        #endregion

        #region FiltroGrupo
        /// <summary>
        /// Argument order is filter then group, while the borrar overloads below take group then
        /// filter, so positional callers must follow each signature. No duplicate check is made
        /// here.
        /// </summary>
        public void crearAsociacionConGrupo(string instancia, int idfiltro, int idgrupo)
        {
           
            try
            {
                GestorConsultasDao.crearAsociacionConGrupo(instancia, idfiltro, idgrupo);

            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }
        /// <summary>
        /// This overload is given no filter id, unlike the three-argument one, so the caller cannot
        /// limit it to a single filter.
        /// </summary>
        public void borrarAsociacionConGrupo(string instancia, int idgrupo)
        {


            try
            {
                GestorConsultasDao.borrarAsociacionConGrupo(instancia, idgrupo);

            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// idgrupo comes before idfiltro here, the reverse of crearAsociacionConGrupo. Swapping the
        /// two ints still compiles but targets a different pair.
        /// </summary>
        public void borrarAsociacionConGrupo(string instancia, int idgrupo, int idfiltro)
        {
          
            try
            {
                GestorConsultasDao.borrarAsociacionConGrupo(instancia, idgrupo, idfiltro);

            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        #endregion

        #region FiltroBasedatos

        /// <summary>
        /// The create here and the delete below both take filter then database, so one (idfiltro,
        /// idbasedatos) pair identifies the link on either side.
        /// </summary>
        public void crearAsociacionConBD(string instancia, int idfiltro, int idbasedatos)
        {
           
            try
            {
                GestorConsultasDao.crearAsociacionConBD(instancia, idfiltro, idbasedatos);

            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public void borrarAsociacionConBD(string instancia, int idfiltro, int idbasedatos)
        {
           
            try
            {
                GestorConsultasDao.borrarAsociacionConBD(instancia, idfiltro, idbasedatos);

            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        #endregion

        #region FiltroConsulta

        /// <summary>
        /// Manager type, query id, group and user id are all forwarded. No defaults are applied
        /// here, so each must be a real value.
        /// </summary>
        public List<filtro> obtenerListaFiltrosPorConsulta(string instancia, int idTipoGestor, int idConsulta, int idGrupo, int codusu)
        {
            
            try
            {
                return GestorConsultasDao.obtenerListaFiltrosPorConsulta(instancia, idTipoGestor, idConsulta, idGrupo, codusu);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Returns filtro objects for a manager type and user; this method adds nothing to the DAO
        /// result.
        /// </summary>
        public List<filtro> obtenerListaFechas(string instancia, int idtipogestor, int codusu)
        {
          
            try
            {
                return GestorConsultasDao.obtenerListaFechas(instancia, idtipogestor, codusu);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        #endregion

        #region Columna

        /// <summary>
        /// usarIdColumnaBase defaults to true and goes to the DAO unchanged. The returned id comes
        /// straight from the DAO, unlike crearGrupo and crearFiltro, which re-read the newest row.
        /// </summary>
        public int crearColumna(string instancia, gestorcolumna columna, bool usarIdColumnaBase = true)
        {
            
            try
            {
                return GestorConsultasDao.crearColumna(instancia, columna, usarIdColumnaBase);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public void actualizarColumna(string instancia, gestorcolumna columna)
        {
            
            try
            {
                GestorConsultasDao.actualizarColumna(instancia, columna);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// The flag is turned into the text the DAO receives: true sends an empty string and false
        /// sends "noVisible". Hiding columns 4 and 9 therefore passes [4, 9] with "noVisible", and
        /// showing them again passes the same ids with an empty string.
        /// </summary>
        public void VisibilidadGestorColumna(string instancia, int[] idcolumnas, bool visibilidad)
        {
            
            try
            {
                GestorConsultasDao.VisibilidadGestorColumna(instancia, idcolumnas, visibilidad? "":"noVisible");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }



        public void borrarColumna(string instancia, int id)
        {           
            try
            {
                GestorConsultasDao.borrarColumna(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Raw column rows of a group; obtenerListaColumnas maps the same query through
        /// crearInstanciaColumna.
        /// </summary>
        public DataTable obtenerColumnas(string instancia, int idgrupo)
        {
           
            try
            {
                return GestorConsultasDao.obtenerColumnas(instancia, idgrupo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// DataRow: (idcolumna [int], texto [varchar], campo [varchar], tipo [int])
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idgrupo"></param>
        /// <returns></returns>
        public List<gestorcolumna> obtenerListaColumnas(string instancia, int idgrupo)
        {          
            try
            {
                // Every row goes through crearInstanciaColumna, so the query behind
                // obtenerColumnas must return every column that mapper reads. An empty table
                // yields an empty list.
                List<gestorcolumna> listaColumnas = new List<gestorcolumna>();
                DataTable dt = GestorConsultasDao.obtenerColumnas(instancia, idgrupo);
                foreach (DataRow row in dt.Rows)
                {
                    listaColumnas.Add(crearInstanciaColumna(row));
                }
                return listaColumnas;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public gestorcolumna buscarColumnaPorCampo(string instancia, int idGrupo, string campo)
        {
           
            try
            {
                DataTable dtColumnas = GestorConsultasDao.buscarColumnaPorCampo(instancia, idGrupo, campo);
                // Zero rows give null rather than an exception. When several columns of the group
                // share the campo, only the first row returned is used.
                if (dtColumnas.Rows.Count == 0) { return null; } return crearInstanciaColumna(dtColumnas.Rows[0]);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public gestorcolumna buscarColumnaPorTexto(string instancia, int idGrupo, string texto)
        {
            
            try
            {
                DataTable dtColumnas = GestorConsultasDao.buscarColumnaPorTexto(instancia, idGrupo, texto);
                // Same first-row-or-null rule as buscarColumnaPorCampo, matching on the displayed
                // texto instead of the field name.
                if (dtColumnas.Rows.Count == 0) { return null; } return crearInstanciaColumna(dtColumnas.Rows[0]);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }


        /// <summary>
        /// The DAO builds the entity here, so crearInstanciaColumna is not involved in this lookup.
        /// </summary>
        public gestorcolumna buscarColumna(string instancia, int id)
        {
           
            try
            {
                return GestorConsultasDao.buscarColumna(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Columns read by direct cast (idgrupo, idcolumna, nombre, campo, texto, tipo,
        /// verColumnaDefecto) must be non-NULL and of exactly that CLR type, since unboxing a NULL
        /// or a bigint into int throws InvalidCastException. All other columns go through the
        /// nullable getters. ancho and visible are not set here, unlike the mapping in
        /// obtenerColumnaConfig.
        /// </summary>
        private gestorcolumna crearInstanciaColumna(DataRow row)
        {
            var item = new gestorcolumna();
            item.idgrupo = (int)row["idgrupo"];
            item.idcolumna = (int)row["idcolumna"];
            item.nombre = (string)row["nombre"];
            item.campo = (string)row["campo"];
            item.texto = (string)row["texto"];
            item.tabla = FactoriaConexionSqlServer.getNullableString(row["tabla"]);
            item.tipo = (int)row["tipo"];
            item.imagenes = FactoriaConexionSqlServer.getNullableString(row["imagenes"]);
            item.usarEtiquetasIni = FactoriaConexionSqlServer.getNullableInt(row["usarEtiquetasIni"]);
            item.desglosable = FactoriaConexionSqlServer.getNullableInt(row["desglosable"]);
            item.actualizable = FactoriaConexionSqlServer.getNullableInt(row["actualizable"]);
            item.campoVisualizacion = FactoriaConexionSqlServer.getNullableString(row["campoVisualizacion"]);
            item.anchoPropio = FactoriaConexionSqlServer.getNullableInt(row["anchoPropio"]);
            item.orden = FactoriaConexionSqlServer.getNullableInt(row["orden"]);
            item.tablaorigen = FactoriaConexionSqlServer.getNullableString(row["tablaorigen"]);
            item.parteSql = FactoriaConexionSqlServer.getNullableString(row["parteSql"]);
            item.parteSqlIdgestorbasedatos =
                FactoriaConexionSqlServer.getNullableInt(row["parteSqlIdgestorbasedatos"]);
            item.parteSqlResto = FactoriaConexionSqlServer.getNullableString(row["parteSqlResto"]);
            item.verColumnaDefecto = (int)row["verColumnaDefecto"];
            return item;
        }

        #endregion

        #region SqlColumna

        /// <summary>
        /// SQL fragments are stored per database id and campo. Create, update, delete and lookup
        /// all address a fragment by that same pair.
        /// </summary>
        public void crearSqlColumna(string instancia, int idBaseDato, string campo, string sql)
        {
          
            try
            {
                GestorConsultasDao.crearSqlColumna(instancia, idBaseDato, campo, sql);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }


        public void borrarSqlColumna(string instancia, int idBaseDato, string campo)
        {
           
            try
            {
                GestorConsultasDao.borrarSqlColumna(instancia, idBaseDato, campo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }


        public void actualizarSqlColumna(string instancia, int idBaseDato, string campo, string sql)
        {
           
            try
            {
                GestorConsultasDao.actualizarSqlColumna(instancia, idBaseDato, campo, sql);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }


        /// <summary>
        /// Returns only the stored SQL text for the pair; obtenerSqlColumna below returns every
        /// fragment of one database as a table.
        /// </summary>
        public String buscarSqlColumna(string instancia, int idBaseDato, string campo)
        {
           
            try
            {
                return GestorConsultasDao.buscarSqlColumna(instancia, idBaseDato, campo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public DataTable obtenerSqlColumna(string instancia, int idBaseDato)
        {
            
            try
            {
                return GestorConsultasDao.obtenerSqlColumna(instancia, idBaseDato);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        #endregion

        #region Detalle

        /// <summary>
        /// Returns the id the DAO reports for the new detail, without a second lookup.
        /// </summary>
        public int crearDetalle(string instancia, gestordetalle detalle)
        {
           
            try
            {
                return GestorConsultasDao.crearDetalle(instancia, detalle);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public void actualizarDetalle(string instancia, gestordetalle detalle)
        {
           
            try
            {
                GestorConsultasDao.actualizarDetalle(instancia, detalle);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public void borrarDetalle(string instancia, int id)
        {
            
            try
            {
                GestorConsultasDao.borrarDetalle(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public DataTable obtenerDetalles(string instancia, int idgrupo)
        {
            
            try
            {
                return GestorConsultasDao.obtenerDetalles(instancia, idgrupo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// DataRow: (id [int], texto [varchar], campo [varchar], campoVisualizacion [varchar])
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idgrupo"></param>
        /// <returns></returns>
        public List<gestordetalle> obtenerListaDetalles(string instancia, int idgrupo)
        {
           
            try
            {
                List<gestordetalle> detalleLista = new List<gestordetalle>();
                DataTable dt = GestorConsultasDao.obtenerDetalles(instancia, idgrupo);
                foreach (DataRow row in dt.Rows)
                {
                    var item = new gestordetalle();
                    // idgrupo is taken from the argument rather than from the row. id, nombre,
                    // campo and texto are cast directly and throw InvalidCastException on NULL,
                    // while campoVisualizacion may be NULL.
                    item.idgrupo = idgrupo;
                    item.id = (int)row["id"];
                    item.nombre = (string)row["nombre"];
                    item.campo = (string)row["campo"];
                    item.texto = (string)row["texto"];
                    item.campoVisualizacion = FactoriaConexionSqlServer.getNullableString(row["campoVisualizacion"]);
                    detalleLista.Add(item);
                }
                return detalleLista;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }


        public gestordetalle buscarDetalle(string instancia, int id)
        {
            
            try
            {
                return GestorConsultasDao.buscarDetalle(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        #endregion

        #region Resumen


        /// <summary>
        /// usarIdResumen defaults to false here, the opposite of crearColumna's usarIdColumnaBase.
        /// Failures are logged through RecordError with their own message, and the original
        /// exception is rethrown.
        /// </summary>
        public int crearResumen(string instancia, gestorresumen resumen, bool usarIdResumen = false)
        {
           
            try
            {
                return GestorConsultasDao.CrearResumen(instancia, resumen, usarIdResumen);
            }
            catch (Exception ex)
            {
                LogManager.RecordError("Error al crear gestorresumen: " + ex.ToString());
                throw;
            }
        }

        public void actualizarResumen(string instancia, gestorresumen resumen)
        {
           
            try
            {
                GestorConsultasDao.actualizarResumen(instancia, resumen);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public void borrarResumen(string instancia, int id)
        {
           
            try
            {
                GestorConsultasDao.borrarResumen(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Summaries of a manager type; each filter left null is not applied (kpi: only KPIs when
        /// true, only non-KPIs when false).
        /// </summary>
        public DataTable obtenerResumenes(string instancia, int idtipogestor, int? idgrupo = null, int? codusu = null, int? calculado = null, bool? kpi = null)
        {
            
            try
            {
                // Every optional criterion is forwarded as given, null included, to the one DAO
                // query that obtenerListaKPI and obtenerListaResumenes also use.
                return GestorConsultasDao.obtenerResumenes(instancia, idtipogestor, idgrupo, codusu, calculado, kpi);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }
        /// <summary>
        /// Calls the same DAO query with kpi fixed to true and both codusu and calculado passed as
        /// null. Unlike obtenerListaResumenes, idGrupo is a plain int and cannot be null.
        /// </summary>
        public List<gestorresumen> obtenerListaKPI(string instancia, int idtipogestor, int idGrupo)
        {
            try
            {
                var lista = new List<gestorresumen>();
                var listaDatos = GestorConsultasDao.obtenerResumenes(instancia, idtipogestor, idGrupo, null, null, 
                    true);
                foreach (DataRow row in listaDatos.Rows)
                {
                    lista.Add(crearInstanciaResumen(row));
                }
                return lista;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// kpi is passed as null here. idgrupo and codusu are nullable and forwarded as they are,
        /// and calculado defaults to null.
        /// </summary>
        public List<gestorresumen> obtenerListaResumenes(string instancia, int idtipogestor, int? idgrupo, int? codusu, int? calculado = null)
        {
            
            try
            {
                var lista = new List<gestorresumen>();
                var listaDatos = GestorConsultasDao.obtenerResumenes(instancia, idtipogestor, idgrupo, codusu, calculado, null);
                foreach (DataRow row in listaDatos.Rows)
                {
                    lista.Add(crearInstanciaResumen(row));
                }
                return lista;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }


        /// <summary>
        /// First row or null: an empty result is not an error, and only row 0 is mapped if the DAO
        /// returns more.
        /// </summary>
        public gestorresumen buscarResumen(string instancia, int id)
        {
            
            try
            {
                var listaDatos = GestorConsultasDao.buscarResumen(instancia, id);
                if (listaDatos.Rows.Count > 0)
                {
                    return crearInstanciaResumen(listaDatos.Rows[0]);
                }
                return null;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Only id, idtipogestor and kpi are cast directly and must be non-NULL; crearFormula and
        /// calculado turn NULL into 0, while the other ints stay null. Being public, it can map
        /// rows from other queries as long as each column read below exists, since a missing name
        /// makes the row indexer throw ArgumentException.
        /// </summary>
        public gestorresumen crearInstanciaResumen(DataRow row)
        {
            var item = new gestorresumen();
            item.id = (int)row["id"];
            item.nombre = FactoriaConexionSqlServer.getNullableString(row["nombre"]);
            item.texto = FactoriaConexionSqlServer.getNullableString(row["texto"]);
            item.campo = FactoriaConexionSqlServer.getNullableString(row["campo"]);
            item.tipoFormato = FactoriaConexionSqlServer.getNullableInt(row["tipoFormato"]);
            item.campoVisualizacion = FactoriaConexionSqlServer.getNullableString(row["campoVisualizacion"]);
            item.filtroWhere = FactoriaConexionSqlServer.getNullableString(row["filtroWhere"]);
            int? _result;
            // _result is reused for crearFormula and calculado because both need the same
            // NULL-to-0 fallback: a NULL becomes 0 and a stored 2 stays 2.
            _result = FactoriaConexionSqlServer.getNullableInt(row["crearFormula"]);
            item.crearFormula = _result.HasValue ? _result.Value : 0;
            item.idtipogestor = (int)row["idtipogestor"];
            _result = FactoriaConexionSqlServer.getNullableInt(row["calculado"]);
            item.calculado = _result.HasValue ? _result.Value : 0;
            item.idgrupo = FactoriaConexionSqlServer.getNullableInt(row["idgrupo"]);
            item.codusu = FactoriaConexionSqlServer.getNullableInt(row["codusu"]);
            item.expresion = FactoriaConexionSqlServer.getNullableString(row["expresion"]);
            item.visiblePanel = FactoriaConexionSqlServer.getNullableInt(row["visiblePanel"]);
            item.visibleForm = FactoriaConexionSqlServer.getNullableInt(row["visibleForm"]);
            item.controlPadre = FactoriaConexionSqlServer.getNullableString(row["controlPadre"]);
            item.ordenPanel = FactoriaConexionSqlServer.getNullableInt(row["ordenPanel"]);
            item.ordenForm = FactoriaConexionSqlServer.getNullableInt(row["ordenForm"]);
            item.expresionUnBound = FactoriaConexionSqlServer.getNullableString(row["expresionUnBound"]);
            item.caseSql = FactoriaConexionSqlServer.getNullableString(row["caseSql"]);
            item.filtro2 = FactoriaConexionSqlServer.getNullableString(row["filtro2"]);
            item.kpi = (bool)row["kpi"];
            return item;
        }

        #endregion

        #region Opcion

        public int crearOpcion(string instancia, gestoropcion opcion)
        {
            
            try
            {
                return GestorConsultasDao.crearOpcion(instancia, opcion);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public void actualizarOpcion(string instancia, gestoropcion opcion)
        {
            
            try
            {
                GestorConsultasDao.actualizarOpcion(instancia, opcion);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public void borrarOpcion(string instancia, int id)
        {
            
            try
            {
                GestorConsultasDao.borrarOpcion(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Calls the same DAO query as obtenerOpcionesPrincipales, so both methods return the same
        /// list for a group. Child options come only from obtenerOpcionesHijas.
        /// </summary>
        public List<gestoropcion> obtenerListaOpciones(string instancia, int idgrupo)
        {
            
            try
            {
                var lista = new List<gestoropcion>();
                var listaDatos = GestorConsultasDao.obtenerOpcionesPrincipales(instancia, idgrupo);
                foreach (DataRow row in listaDatos.Rows)
                {
                    lista.Add(crearInstanciaOpcion(row));
                }
                return lista;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public List<gestoropcion> obtenerOpcionesPrincipales(string instancia, int idgrupo)
        {
            
            try
            {
                var lista = new List<gestoropcion>();
                var listaDatos = GestorConsultasDao.obtenerOpcionesPrincipales(instancia, idgrupo);
                foreach (DataRow row in listaDatos.Rows)
                {
                    lista.Add(crearInstanciaOpcion(row));
                }
                return lista;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Returns one level of children for a parent option id. Nothing here recurses, so deeper
        /// levels need one call per parent.
        /// </summary>
        public List<gestoropcion> obtenerOpcionesHijas(string instancia, int idpadre)
        {
           
            try
            {
                var lista = new List<gestoropcion>();
                var listaDatos = GestorConsultasDao.obtenerOpcionesHijas(instancia, idpadre);
                foreach (DataRow row in listaDatos.Rows)
                {
                    lista.Add(crearInstanciaOpcion(row));
                }
                return lista;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public gestoropcion buscarOpcion(string instancia, int id)
        {
            
            try
            {
                return GestorConsultasDao.buscarOpcion(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// id, idgrupo, nombre, texto and campo are cast directly and must be non-NULL. idpadre,
        /// orden and tipo may be NULL and then stay null.
        /// </summary>
        private gestoropcion crearInstanciaOpcion(DataRow row)
        {
            var item = new gestoropcion();
            item.id = (int)row["id"];
            item.idgrupo = (int)row["idgrupo"];
            item.idpadre = FactoriaConexionSqlServer.getNullableInt(row["idpadre"]);
            item.nombre = (string)row["nombre"];
            item.texto = (string)row["texto"];
            item.campo = (string)row["campo"];
            item.control = FactoriaConexionSqlServer.getNullableString(row["control"]);
            item.accion = FactoriaConexionSqlServer.getNullableString(row["accion"]);
            item.campoVisibilidad = FactoriaConexionSqlServer.getNullableString(row["campoVisibilidad"]);
            item.orden = FactoriaConexionSqlServer.getNullableInt(row["orden"]);
            item.tipo = FactoriaConexionSqlServer.getNullableInt(row["tipo"]);
            return item;
        }

        #endregion

        #region Cache

        /// <summary>
        /// Cache rows are created from an entity but deleted and looked up by query id, so the two
        /// methods below address a cache entry through its idconsulta.
        /// </summary>
        public int crearCache(string instancia, gestorcache cache)
        {
           
            try
            {
                return GestorConsultasDao.crearCache(instancia, cache);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }


        public void borrarCache(string instancia, int idconsulta)
        {
           
            try
            {
                GestorConsultasDao.borrarCache(instancia, idconsulta);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }


        public gestorcache buscarCache(string instancia, int idconsulta)
        {
            
            try
            {
                return GestorConsultasDao.buscarCache(instancia, idconsulta);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        #endregion

        #region ConsultaDatos

        /// <summary>
        /// General form of the data read: datosComunes and numEmpresa are forwarded together with
        /// the consulta text unchanged. The overload below fixes datosComunes to false.
        /// </summary>
        public DataTable obtenerDatos(string instancia, bool datosComunes, int numEmpresa, string consulta)
        {
            
            try
            {
                return GestorConsultasDao.obtenerDatos(instancia, datosComunes, numEmpresa, consulta);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public DataTable obtenerDatos(string instancia, int numEmpresa, string consulta)
        {
            return obtenerDatos(instancia, false, numEmpresa, consulta);
        }

        /// <summary>
        /// No try/catch here, unlike obtenerDatos, so a DAO exception reaches the caller without
        /// being logged by this class.
        /// </summary>
        public object obtenerValorUnico(string instancia, bool datosComunes, int numEmpresa, string consulta)
        {
            return GestorConsultasDao.obtenerValorUnico(instancia, datosComunes, numEmpresa, consulta);
        }

        public object obtenerValorUnico(string instancia, int numEmpresa, string consulta)
        {
            return obtenerValorUnico(instancia,false, numEmpresa, consulta);
        }

        /// <summary>
        /// Wraps the DAO write in the object returned by TransactionUtils.Create and returns the
        /// DAO's int result unchanged.
        /// </summary>
        public int modificarDatos(string instancia, bool datosComunes, int numEmpresa, string consulta)
        {
           
            try
            {
                // The TuplaBD mirrors the target of the write: the instance alone when
                // datosComunes is true, and the instance plus the company number otherwise. With
                // the three-argument overload the company number is therefore always part of it.
                var term =
                    TransactionUtils.Create(datosComunes ? new TuplaBD(instancia) : new TuplaBD(instancia, numEmpresa));
                using (term)
                {
                    int result = GestorConsultasDao.modificarDatos(instancia, datosComunes, numEmpresa, consulta);
                    // Complete is reached only after the DAO has returned, so if the DAO throws,
                    // the using block disposes the object without completing it. Both ?. and using
                    // accept a null from Create, in which case the write runs without it.
                    term?.Complete();
                    return result;
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public int modificarDatos(string instancia, int numEmpresa, string consulta)
        {
            return modificarDatos(instancia, false, numEmpresa, consulta);
        }

        /// <summary>
        /// Like obtenerValorUnico, it has no logging wrapper, so exceptions pass straight to the
        /// caller.
        /// </summary>
        public bool ExisteTabla(string instancia, string tabla)
        {
            return GestorConsultasDao.ExisteTabla(instancia, tabla);
        }

        #endregion

        #region Consulta


        /// <summary>
        /// Returns the id from the DAO; salvarConsulta stores it into the consulta it saves.
        /// </summary>
        public int crearConsulta(string instancia, consulta consulta)
        {
           
            try
            {
                return GestorConsultasDao.crearConsulta(instancia, consulta);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }


        public void actualizarConsulta(string instancia, consulta consulta)
        {
           
            try
            {
                GestorConsultasDao.actualizarConsulta(instancia, consulta);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public void borrarConsulta(string instancia, int id)
        {

            try
            {
                GestorConsultasDao.borrarConsulta(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// codusu is nullable and forwarded as is, so a null reaches the DAO instead of being
        /// replaced by a default user.
        /// </summary>
        public int buscarUltimaConsulta(string instancia, int? codusu, int idTipoGestor)
        {
           
            try
            {
                return GestorConsultasDao.buscarUltimaConsulta(instancia, codusu, idTipoGestor);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// The lookup is by query id, with codusu forwarded as given (null by default).
        /// </summary>
        public consulta buscarConsulta(string instancia, int idConsulta, int? codusu = null)
        {
            
            try
            {
                return GestorConsultasDao.buscarConsulta(instancia, idConsulta, codusu);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// incluirGenerales is forwarded unchanged. Parameter order here is codusu before
        /// idTipoGestor, the same as obtenerConsultasActivas.
        /// </summary>
        public List<consulta> obtenerConsultasSalvadas(string instancia, int codusu, int idTipoGestor,
            bool incluirGenerales)
        {
           
            try
            {
                return GestorConsultasDao.obtenerConsultasSalvadas(instancia, codusu, idTipoGestor, incluirGenerales);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public List<consulta> ObtenerConsultasHistoAgrupado(string instancia, int codusu)
        {
           
            try
            {
                return GestorConsultasDao.obtenerConsultasHistoAgrupado(instancia, codusu);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public List<consulta> obtenerConsultasActivas(string instancia, int codusu, int idTipoGestor,
            bool incluirGenerales)
        {
    
            try
            {
                return GestorConsultasDao.obtenerConsultasActivas(instancia, codusu, idTipoGestor, incluirGenerales);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Parameter order is idTipoGestor then codusu, the reverse of obtenerConsultasSalvadas and
        /// obtenerConsultasActivas. Since both are int, swapping them compiles and silently asks
        /// for another user and type.
        /// </summary>
        public List<consulta> obtenerConsultasFavoritas(string instancia, int idTipoGestor, int codusu,
            bool generales)
        {        

            try
            {
                return GestorConsultasDao.obtenerConsultasFavoritas(instancia, idTipoGestor, codusu, generales);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Overload without a manager type; obtenerConsultas(instancia, idTipoGestor) below narrows
        /// to one type.
        /// </summary>
        public List<consulta> obtenerConsultas(string instancia)
        {

            try
            {
                return GestorConsultasDao.obtenerConsultas(instancia);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public consulta BuscarConsultaPorNombre(string instancia, string nombre, int codusu, int idTipoGestor)
        {
            try
            {
                return GestorConsultasDao.BuscarConsultaPorNombre(instancia, nombre, codusu, idTipoGestor);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public List<consulta> obtenerConsultas(string instancia, int idTipoGestor)
        {

            try
            {
                return GestorConsultasDao.obtenerConsultas(instancia, idTipoGestor);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Obtiene las consultas con algun filtro que acepte texto libre
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idTipoGestor"></param>
        /// <returns></returns>
        public List<consulta> ObtenerConsultasSugerencia(string instancia, int idTipoGestor)
        {
            try
            {
                return GestorConsultasDao.ObtenerConsultasSugerencia(instancia, idTipoGestor);
            }
            catch (Exception ex)
            {
                // Logged through RecordError with its own message before the original exception is
                // rethrown.
                LogManager.RecordError("Error al buscar sugerencias: " + ex.ToString());
                throw;
            }
        }

        #endregion

        #region ConsultaUsuario

        /// <summary>
        /// A consulta is linked to the user by both idConsulta and guidConsulta, with a tab order
        /// and an optional folder. idcarpeta defaults to null here but must be passed explicitly to
        /// actualizarConsultaUsuario.
        /// </summary>
        public void crearConsultaUsuario(string instancia, int idConsulta, string guidConsulta, int codusu, int orden, int? idcarpeta = null)
        {
            
            try
            {
                GestorConsultasDao.crearConsultaUsuario(instancia, idConsulta, guidConsulta, codusu, orden, idcarpeta);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public void actualizarConsultaUsuario(string instancia, int idConsulta, string guidConsulta, int codusu, int orden, int? idcarpeta)
        {
           
            try
            {
                GestorConsultasDao.actualizarConsultaUsuario(instancia, idConsulta, guidConsulta, codusu, orden, idcarpeta);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Looks up the user link with the same idConsulta, guidConsulta and codusu triple used
        /// when it was created.
        /// </summary>
        public consulta buscarConsultaUsuario(string instancia, int idConsulta, string guidConsulta, int codusu)
        {
           
            try
            {
                return GestorConsultasDao.buscarConsultaUsuario(instancia, idConsulta, guidConsulta, codusu);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Unlike most methods, the caught exception is replaced by a new Exception with a fixed
        /// message and no inner exception, so its type and detail survive only in the log.
        /// </summary>
        public void incrementarOrdenConsultasUsuario(string instancia, int idtipogestor, int codusu)
        {
            
            try
            {
                GestorConsultasDao.incrementarOrdenConsultasUsuario(instancia, idtipogestor, codusu);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al cambiar el orden de las pestañas");
            }
        }

        /// <summary>
        /// totalPestanas is forwarded unchanged. The replacement message differs from
        /// incrementarOrdenConsultasUsuario's, so callers can tell the two failures apart.
        /// </summary>
        public void incrementarOrdenConsultasUsuVistaAgrupada(string instancia, int codusu, int totalPestanas)
        {
            
            try
            {
                GestorConsultasDao.incrementarOrdenConsultasVistaAgrupadaUsuario(instancia, codusu, totalPestanas);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al cambiar el orden de las pestañas para la vista de historial agrupada");
            }
        }

        #endregion

        #region ConsultaLlamada
        /// <summary>
        /// Every method in this region logs only ex.ToString(), without the generic prefix, then
        /// throws a new Exception with a fixed message and no inner exception. Callers therefore
        /// catch a plain Exception whatever the DAO raised.
        /// </summary>
        public int crearConsultaLlamada(string instancia, consultaLlamada consultaLlamada)
        {
            try
            {
                return GestorConsultasDao.crearConsultaLlamada(instancia, consultaLlamada);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear consultaLlamada");
            }
        }

        public void actualizarConsultaLlamada(string instancia, consultaLlamada consultaLlamada)
        {
            try
            {
                GestorConsultasDao.actualizarConsultaLlamada(instancia, consultaLlamada);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar consultaLlamada");
            }
        }

        public void eliminarConsultaLlamada(string instancia, int id)
        {
            try
            {
                GestorConsultasDao.eliminarConsultaLlamada(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar consultaLlamada");
            }
        }

        public consultaLlamada buscarConsultallamada(string instancia, int id)
        {
            try
            {
                return GestorConsultasDao.buscarConsultaLlamada(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar consultaLlamada");
            }
        }

        /// <summary>
        /// Returns every consultaLlamada of one query; eliminarConsultaLlamadasPorIdConsulta below
        /// deletes by the same query id.
        /// </summary>
        public List<consultaLlamada> buscarConsultaLlamadasPorIdConsulta(string instancia, int idconsulta)
        {
            try
            {
                return GestorConsultasDao.buscarConsultaLlamadasPorIdConsulta(instancia, idconsulta);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar buscarConsultaLlamadasPorIdConsulta");
            }
        }

        public void eliminarConsultaLlamadasPorIdConsulta(string instancia, int idconsulta)
        {
            try
            {
                GestorConsultasDao.eliminarConsultaLlamadasPorIdConsulta(instancia, idconsulta);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar buscarConsultaLlamadasPorIdConsulta");
            }
        }

        #endregion

        #region FiltroSalvado (Salva)

        /// <summary>
        /// Returns the id the DAO assigns to the new saved filter.
        /// </summary>
        public int crearSalva(string instancia, filtrosalvado salva)
        {
            
            try
            {
                return GestorConsultasDao.crearSalva(instancia, salva);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public void actualizarSalva(string instancia, filtrosalvado salva)
        {
            
            try
            {
                GestorConsultasDao.actualizarSalva(instancia, salva);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// idgrupo defaults to null and is forwarded as is. The existe, buscar and borrar methods
        /// below use the same optional idgrupo together with idConsulta and, where given,
        /// nombrefiltro.
        /// </summary>
        public List<filtrosalvado> obtenerSalvas(string instancia, int idconsulta, int? idgrupo = null)
        {
           
            try
            {
                return GestorConsultasDao.obtenerSalvas(instancia, idconsulta, idgrupo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Failures become a fixed-message Exception rather than false, so callers must handle the
        /// exception to tell an error apart from a negative answer.
        /// </summary>
        public bool existePestanhaMN(string instancia, int idtipogestor)
        {
            
            try
            {
                return GestorConsultasDao.existePestanhaMN(instancia, idtipogestor);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar si existe pestaña MN");
            }
        }

        public bool existeSalva(string instancia, int idConsulta, string nombrefiltro, int? idgrupo = null)
        {
            
            try
            {
                return GestorConsultasDao.existeSalva(instancia, idConsulta, nombrefiltro, idgrupo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public filtrosalvado buscarSalva(string instancia, int idConsulta, string nombrefiltro, int? idgrupo = null)
        {
           
            try
            {
                return GestorConsultasDao.buscarSalva(instancia, idConsulta, nombrefiltro, idgrupo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Removes by idConsulta and optional idgrupo without naming a filter, whereas borrarSalva
        /// below also names one. Both pass the DAO's bool back unchanged.
        /// </summary>
        public bool borrarSalvas(string instancia, int idConsulta, int? idgrupo = null)
        {
           
            try
            {
                return GestorConsultasDao.borrarSalvas(instancia, idConsulta, idgrupo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public bool borrarSalva(string instancia, int idConsulta, string nombrefiltro, int? idgrupo = null)
        {
            
            try
            {
                return GestorConsultasDao.borrarSalva(instancia, idConsulta, nombrefiltro, idgrupo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Chooses update or insert by idconsulta: a positive id updates, while 0 or a negative id
        /// inserts and stores the new id back into objConsulta. Both calls go through the service
        /// instance exposed by Modelo.Factorias.Servicios rather than this one. There is no handler
        /// here, so errors arrive already logged by crearConsulta or actualizarConsulta.
        /// </summary>
        public void salvarConsulta(string instancia, consulta objConsulta)
        {
            if (objConsulta.idconsulta > 0)
            {
                Modelo.Factorias.Servicios.ServicioGestorConsultas.actualizarConsulta(instancia, objConsulta);
            }
            else
            {
                objConsulta.idconsulta = Modelo.Factorias.Servicios.ServicioGestorConsultas.crearConsulta(instancia, objConsulta);
            }
        }
        #endregion

        #region FiltroMultiple

        public int crearFiltroMultiple(string instancia, filtromultiple multiple)
        {       

            try
            {
                return GestorConsultasDao.crearFiltroMultiple(instancia, multiple);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public void actualizarFiltroMultiple(string instancia, filtromultiple multiple)
        {          

            try
            {
                GestorConsultasDao.actualizarFiltroMultiple(instancia, multiple);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public filtromultiple buscarFiltroMultiple(string instancia, int idFiltro)
        {
            
            try
            {
                return GestorConsultasDao.buscarFiltroMultiple(instancia, idFiltro);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Parses the text format written by obtenerTextoFiltroMultiple: segments are separated by
        /// ';' and the fields within a segment by '|'. For example, "Nombre|nom;Fecha|f|80|D" gives
        /// two columns, (Nombre, nom, 100) and (Fecha, f, 80) with Tipo "D". A null texto throws on
        /// Split.
        /// </summary>
        public List<DatosColumna> obtenerColumnasFiltroMultiple(string texto)
        {
            List<DatosColumna> resultado = new List<DatosColumna>();

            // Empty segments, such as the one after a trailing ';', split into a single part and
            // are skipped, as is any segment with one part or more than four.
            string[] campos = texto.Split(';');
            foreach (string campo in campos)
            {
                string[] colums = campo.Split('|');
                // Two parts mean Texto|Campo, and the width is fixed at 100.
                if (colums.Count() == 2)
                {
                    DatosColumna column = new DatosColumna();
                    column.Texto = colums.First();
                    column.Campo = colums.Last();
                    column.Ancho = 100;
                    resultado.Add(column);
                }

                // With three or four parts, the third is the width, falling back to 100 when it is
                // not an integer ("Fecha|f|ancho" gives 100), and a fourth part becomes Tipo. A
                // segment never takes both branches because the part counts differ.
                if (colums.Count() == 3 || colums.Count() == 4)
                {
                    DatosColumna column = new DatosColumna();
                    column.Texto = colums[0];
                    column.Campo = colums[1];
                    int ancho;
                    if (!int.TryParse(colums[2], out ancho)) ancho = 100;
                    column.Ancho = ancho;
                    if (colums.Count() == 4) column.Tipo = colums[3];

                    resultado.Add(column);
                }            
            }
            return resultado;
        }

        /// <summary>
        /// Writes columns in the three-part Texto|Campo|Ancho form joined by ';'. Tipo is not
        /// written, so parsing the result back yields columns without Tipo. An empty list gives an
        /// empty string.
        /// </summary>
        public string obtenerTextoFiltroMultiple(List<DatosColumna> columnas)
        {
            string texto = "";
            foreach (DatosColumna columna in columnas)
            {
                // The separator is chosen before appending, so only the first column goes without
                // one: [(A,a,100), (B,b,80)] builds "A|a|100" and then "A|a|100;B|b|80".
                texto += string.Format("{0}{1}|{2}|{3}", texto != "" ? ";" : "", columna.Texto, columna.Campo, columna.Ancho);
            }
            return texto;
        }
        #endregion

        #region ColumnaConfig

        public int crearColumnaConfig(string instancia, columnaconfig config)
        {
            
            try
            {
                return GestorConsultasDao.crearColumnaConfig(instancia, config);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Returns the DAO's int result as is, like the create above.
        /// </summary>
        public int actualizarColumnaConfig(string instancia, columnaconfig config)
        {
            
            try
            {
                return GestorConsultasDao.actualizarColumnaConfig(instancia, config);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// A column setting is identified by five keys: the query's guid and id, the group, the
        /// user and the column.
        /// </summary>
        public void borrarColumnaConfig(string instancia, string guidConsulta, int idconsulta, int idgrupo, int codusu, int idcolumna)
        {
            
            try
            {
                GestorConsultasDao.borrarColumnaConfig(instancia, guidConsulta, idconsulta, idgrupo, codusu, idcolumna);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Builds display-ready columns for one group, query and user. Each row is mapped with the
        /// settings stored for that user, the width is resolved by precedence, visibility comes
        /// from vercolumna, and orden is renumbered by position. idgrupo comes from the argument,
        /// and the directly cast columns must be non-NULL.
        /// </summary>
        public List<gestorcolumna> obtenerColumnaConfig(string instancia, int idgrupo, int idconsulta, int codusu)
        {
            
            try
            {
                List<gestorcolumna> listaColumnas = new List<gestorcolumna>();
                DataTable dt = GestorConsultasDao.obtenerColumnaConfig(instancia, idgrupo, idconsulta, codusu);
                // orden is a running counter, so each column's order is its position in the DAO
                // result (0, 1, 2, ...). A stored order only matters through how the DAO sorts the
                // rows.
                int orden = 0;
                foreach (DataRow row in dt.Rows)
                {
                    var c = new gestorcolumna();
                    c.idgrupo = idgrupo;
                    c.idcolumna = (int)row["idcolumna"];
                    c.nombre = (string)row["nombre"];
                    c.campo = (string)row["campo"];
                    c.texto = (string)row["texto"];
                    c.tipo = (int)row["tipo"];
                    c.tabla = FactoriaConexionSqlServer.getNullableString(row["tabla"]);
                    c.imagenes = FactoriaConexionSqlServer.getNullableString(row["imagenes"]);
                    c.usarEtiquetasIni = FactoriaConexionSqlServer.getNullableInt(row["usarEtiquetasIni"]);
                    c.desglosable = FactoriaConexionSqlServer.getNullableInt(row["desglosable"]);
                    c.campoVisualizacion = FactoriaConexionSqlServer.getNullableString(row["campoVisualizacion"]);
                    c.actualizable = FactoriaConexionSqlServer.getNullableInt(row["actualizable"]);
                    c.parteSql = FactoriaConexionSqlServer.getNullableString(row["parteSql"]);
                    c.parteSqlIdgestorbasedatos =
                        FactoriaConexionSqlServer.getNullableInt(row["parteSqlIdgestorbasedatos"]);
                    c.parteSqlResto = FactoriaConexionSqlServer.getNullableString(row["parteSqlResto"]);
                    c.verColumnaDefecto = (int)row["verColumnaDefecto"];
                    //Si está guardado utilizar el ancho, si no, el ancho por defecto
                    c.ancho = FactoriaConexionSqlServer.getNullableInt(row["ancho"]);
                    int? verColumna = FactoriaConexionSqlServer.getNullableInt(row["vercolumna"]);
                    // Width precedence: the saved ancho first, then anchoPropio when that holds a
                    // value, then a default by column type.
                    if (c.ancho == null && c.anchoPropio != null)
                        c.ancho = c.anchoPropio;
                    if (c.ancho == null)
                    {
                        // Defaults by Tipo are Text 100, CheckBox 40, Time 70 and Image 40; any
                        // other type keeps a null ancho.
                        switch (c.Tipo)
                        {
                            case TipoColumna.Text:
                                c.ancho = 100;
                                break;
                            case TipoColumna.CheckBox:
                                c.ancho = 40;
                                break;
                            case TipoColumna.Time:
                                c.ancho = 70;
                                break;
                            case TipoColumna.Image:
                                c.ancho = 40;
                                break;
                        }
                    }
                 
                    // Only an explicit 0 in vercolumna hides the column. NULL or any other number
                    // leaves it visible, so 1 and 2 both show.
                    c.visible= (verColumna == null || verColumna != 0);
                    c.orden = orden;
                    orden++;
                    listaColumnas.Add(c);
                }
                return listaColumnas;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Parameter order differs from borrarColumnaConfig: here it is guid, idconsulta,
        /// idcolumna, then user, and no group id is taken.
        /// </summary>
        public columnaconfig buscarColumnaConfig(string instancia, string guidConsulta, int idconsulta, int idcolumna, int Codusu)
        {
           
            try
            {
                return GestorConsultasDao.buscarColumnaConfig(instancia, guidConsulta, idconsulta, idcolumna, Codusu);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }
        /// <summary>
        /// Obtiene toda la configuración de columnas de un usuario para un gridview y consulta concreta 
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idconsulta"></param>
        /// <param name="Codusu"></param>
        /// <param name="idgrupo"></param> 
        /// <returns></returns>
        public List<columnaconfig> obtenerColumnaConfigPorGrupo(string instancia, int idconsulta, int Codusu, int idgrupo)
        {
            
            try
            {
                return GestorConsultasDao.obtenerColumnaConfigPorGrupo(instancia, idconsulta, Codusu, idgrupo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Obtiene toda la configuración de columnas de un usuario para un gridview y consulta concreta 
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idconsulta"></param>
        /// <param name="Codusu"></param>
        /// <returns></returns>
        public List<columnaconfig> obtenerColumnaConfig(string instancia, int idconsulta, int Codusu)
        {
           
            // Three methods share the name obtenerColumnaConfig and return different things. Three
            // int arguments give gestorcolumna objects for (idgrupo, idconsulta, codusu). Two ints
            // give columnaconfig rows for one query and user. One int with an optional bool gives
            // columnaconfig rows for the query as a whole.
            try
            {
                return GestorConsultasDao.obtenerColumnaConfig(instancia, idconsulta, Codusu);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Obtiene toda la configuración de columnas de un usuario para un gridview y consulta concreta 
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idconsulta"></param>
        /// <returns></returns>
        public List<columnaconfig> obtenerColumnaConfig(string instancia, int idconsulta, bool verColumnasActivas = false)
        {

            try
            {
                // verColumnasActivas defaults to false and is forwarded unchanged. A call with
                // only instancia and idconsulta resolves to this overload.
                return GestorConsultasDao.obtenerColumnaConfig(instancia, idconsulta, verColumnasActivas);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        #endregion

        #region FiltroConfig

        public void crearBotonConfig(string instancia, filtroconfig config)
        {
            
            try
            {
                // Exists-then-update-or-create: a config the DAO already reports as existing is
                // updated, and anything else is inserted, so callers can use this one method for
                // both cases. The check and the write are separate DAO calls with no transaction
                // here.
                if (GestorConsultasDao.existeBotonConfig(instancia, config))
                    GestorConsultasDao.actualizarBotonConfig(instancia, config);
                else
                    GestorConsultasDao.crearBotonConfig(instancia, config);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// visibles is forwarded as given; the overload below adds a group id between the manager
        /// type and the user.
        /// </summary>
        public List<filtro> obtenerBotonesConfig(string instancia, int idTipoGestor, int codusu, Boolean visibles)
        {
           
            try
            {
                return GestorConsultasDao.obtenerBotonesConfig(instancia, idTipoGestor, codusu, visibles);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public List<filtro> obtenerBotonesConfig(string instancia, int idTipoGestor, int idGrupo, int codusu, Boolean visibles)
        {
           
            try
            {
                return GestorConsultasDao.obtenerBotonesConfig(instancia, idTipoGestor,idGrupo, codusu, visibles);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public List<filtroconfig> obtenerFiltrosConfig(string instancia, int idFiltro)
        {

            try
            {
                return GestorConsultasDao.obtenerFiltrosConfig(instancia, idFiltro);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// All filter settings stored for one user, across all filters; obtenerFiltrosConfig above
        /// lists them per filter instead.
        /// </summary>
        public List<filtroconfig> obtenerFiltrosConfigPorUsuario(string instancia, int codusu)
        {

            try
            {
                return GestorConsultasDao.obtenerFiltrosConfigPorUsuario(instancia, codusu);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        #endregion

        #region BASEDATOS

        /// <summary>
        /// Returns the DAO's id for the new database entry.
        /// </summary>
        public int crearBasedatos(string instancia, gestorbasedatos basedatos)
        {
            
            try
            {
                return GestorConsultasDao.crearBasedatos(instancia, basedatos);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public void actualizarBasedatos(string instancia, gestorbasedatos basedatos)
        {
           
            try
            {
                GestorConsultasDao.actualizarBasedatos(instancia, basedatos);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public void borrarBasedatos(string instancia, int id)
        {
           
            try
            {
                GestorConsultasDao.borrarBasedatos(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public DataTable obtenerBasedatos(string instancia, int idgrupo)
        {
            
            try
            {
                return GestorConsultasDao.obtenerBasedatos(instancia, idgrupo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// DataRow: (id [int], nombre [varchar], consultaDatos [varchar], 
        /// consultaDetalle [varchar], llaves [varchar], campoVisualizacion [varchar], usarEtiquetasIni [int](bool))
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idgrupo"></param>
        /// <returns></returns>
        public List<gestorbasedatos> obtenerListaBasedatos(string instancia, int idgrupo)
        {
          
            try
            {
                List<gestorbasedatos> basedatosLista = new List<gestorbasedatos>();
                DataTable dt =GestorConsultasDao.obtenerBasedatos(instancia, idgrupo);
                foreach (DataRow row in dt.Rows)
                {
                    var item = new gestorbasedatos();
                    // idgrupo is taken from the argument. id, nombre and consultaDatos are cast
                    // directly and must be non-NULL.
                    item.idgrupo = idgrupo;
                    item.id = (int)row["id"];
                    item.nombre = (string)row["nombre"];
                    item.consultaDatos = (string)row["consultaDatos"];
                    // consultaDetalle becomes an empty string instead of null, so code reading it
                    // can concatenate or test its length without a null check. The other optional
                    // text columns stay null.
                    item.consultaDetalle = FactoriaConexionSqlServer.getNullableString(row["consultaDetalle"]) ?? "";
                    item.llaves = FactoriaConexionSqlServer.getNullableString(row["llaves"]);
                    item.campoVisualizacion = FactoriaConexionSqlServer.getNullableString(row["campoVisualizacion"]);
                    item.usarEtiquetasIni = FactoriaConexionSqlServer.getNullableInt(row["usarEtiquetasIni"]);
                    item.tabla = FactoriaConexionSqlServer.getNullableString(row["tabla"]);
                    item.texto = FactoriaConexionSqlServer.getNullableString(row["texto"]);
                    item.consultaCache = FactoriaConexionSqlServer.getNullableString(row["consultaCache"]);
                    item.consultaParteFrom = FactoriaConexionSqlServer.getNullableString(row["consultaParteFrom"]);
                    item.campos = FactoriaConexionSqlServer.getNullableString(row["campos"]);
                    basedatosLista.Add(item);
                }
                return basedatosLista;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }


        public gestorbasedatos buscarBasedatos(string instancia, int id)
        {
            
            try
            {
                return GestorConsultasDao.buscarBasedatos(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }
        #endregion

        #region Carpetas
        
        /// <summary>
        /// Inserts, then returns buscarUltimaCarpeta's newest id rather than an id from the insert
        /// itself. idpadre and codusu are nullable and forwarded as given, and a lookup failure is
        /// logged both there and here.
        /// </summary>
        public int crearCarpeta(string instancia, int idtipogestor, int? idpadre, int? codusu, string nombre)
        {
           
            try
            {
                GestorConsultasDao.crearCarpeta(instancia, idtipogestor, idpadre, codusu, nombre);
                return buscarUltimaCarpeta(instancia);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Only the parent id changes. obtenerSubCarpetas finds children by passing a folder's id
        /// as idpadre, so this call moves the folder, together with its descendants, under another
        /// parent; null matches what obtenerCarpetas uses for the top level.
        /// </summary>
        public void actualizarCarpeta(string instancia, int idcarpeta, int? idpadre)
        {
           
            try
            {
                GestorConsultasDao.actualizarCarpeta(instancia, idcarpeta, idpadre);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Renames the folder without touching its parent link.
        /// </summary>
        public void actualizarNombreCarpeta(string instancia, int idcarpeta, string nombre)
        {
            
            try
            {
                GestorConsultasDao.actualizarNombreCarpeta(instancia, idcarpeta, nombre);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Deletes one folder by id; its subfolders point to it through idpadre and are not visited
        /// by this method.
        /// </summary>
        public void borrarCarpeta(string instancia, int idcarpeta)
        {
            
            try
            {
                GestorConsultasDao.borrarCarpeta(instancia, idcarpeta);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Returns the whole folder tree of a manager type as one flat list in display order: a
        /// fixed Favoritos entry first, then each top-level folder followed by its descendants
        /// depth-first, with four spaces of indentation per level added to texto. It costs one DAO
        /// query for the top level plus one per folder found.
        /// </summary>
        public List<gestorcarpeta> obtenerCarpetas(string instancia, int idtipogestor, int? codusu)
        {
          
            try
            {
                // Top-level folders come from passing null as idpadre, the same call
                // obtenerSubCarpetas makes with a folder id to get that folder's children.
                var carpetas = GestorConsultasDao.obtenerCarpetas(instancia, null, idtipogestor, codusu);
                var carpetasLista = new List<gestorcarpeta>();
                // The Favoritos entry is built here with idcarpeta -1 and never comes from the
                // DAO. It is always first, and a stored folder with id -1 could not be told apart
                // from it.
                carpetasLista.Add(new gestorcarpeta {idcarpeta = -1, texto = "Favoritos"});
                foreach (var carpeta in carpetas)
                {
                    // Top-level folders start with four spaces, one level deeper than Favoritos.
                    obtenerSubCarpetas(instancia, idtipogestor, carpeta, "    ", ref carpetasLista);
                }
                return carpetasLista;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Returns one level only, with no Favoritos entry and no indentation added to texto.
        /// </summary>
        public List<gestorcarpeta> obtenerCarpetas(string instancia, int? idpadre, int idtipogestor, int? codusu)
        {
            
            try
            {
                return GestorConsultasDao.obtenerCarpetas(instancia, idpadre, idtipogestor, codusu);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Adds each folder before its children (pre-order), so the flat list reads like an
        /// outline. It mutates the folder it is given: texto is overwritten with the prefixed name,
        /// and Subcarpetas is replaced by a fresh DAO query. The recursion assumes the idpadre
        /// links form a tree.
        /// </summary>
        private void obtenerSubCarpetas(string instancia, int idtipogestor, gestorcarpeta carpeta, string prefix, ref List<gestorcarpeta> listado )
        {

           
            try
            {
                // Example: a top-level folder A with child B and grandchild C gives "    A", "
                // B" and "            C", appended in that order after Favoritos.
                carpeta.texto = prefix + carpeta.nombre;
                listado.Add(carpeta);
                // Children are fetched with this folder's own codusu rather than the codusu given
                // to obtenerCarpetas.
                carpeta.Subcarpetas = GestorConsultasDao.obtenerCarpetas(instancia, carpeta.idcarpeta, idtipogestor, carpeta.codusu);
                // prefix is a parameter local to this call, so the added level applies only to
                // this folder's descendants, and the caller's siblings keep their own indentation.
                prefix += "    ";
                foreach (var subcarpeta in carpeta.Subcarpetas)
                {
                    obtenerSubCarpetas(instancia, idtipogestor, subcarpeta, prefix, ref listado);
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Public, and the step crearCarpeta uses to report the new folder id.
        /// </summary>
        public int buscarUltimaCarpeta(string instancia)
        {
            
            try
            {
                return GestorConsultasDao.buscarUltimaCarpeta(instancia);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }
        #endregion Carpetas


        #region Plantillas

        public int crearPlantilla(string instancia, plantilla objPlantilla)
        {
            
            try
            {
                return GestorConsultasDao.crearPlantilla(instancia, objPlantilla);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public void actualizarPlantilla(string instancia, plantilla objPlantilla)
        {
            
            try
            {
                GestorConsultasDao.actualizarPlantilla(instancia, objPlantilla);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Plantillas are identified by codigo here and in the permission methods below.
        /// </summary>
        public void borrarPlantilla(string instancia, int codigo)
        {
            
            try
            {
                GestorConsultasDao.borrarPlantilla(instancia, codigo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }
        /// <summary>Parses a string of an SQL SELECT column expression and produces an array
        /// of string expressions for each column.</summary>
        /// <param name="szFields">The SQL column list string (the stuff between SELECT and FROM).</param>
        /// <returns>Returns an array of strings where each entry is a column expression, or null if the 
        /// input string was empty or parsing failed.</returns>
        private static string[] ParseSqlSelectColumns(string szFields)
        {
            int parenNesting = 0; // Stores the current depth of ( paren nesting.
            string[] output = null; // Stores the resulting string array.

            // This function can "return null", if the input is invalid.
            if (string.IsNullOrEmpty(szFields))
            {
                return null;
            }

            // Ensure the input string ends with a comma to keep this simple.
            if (!szFields.EndsWith(","))
            {
                // The added comma sends the last column through the same split branch as the
                // others: "a, f(b,c)" is scanned as "a, f(b,c),".
                szFields += ",";
            }

            // output_idx starts at -1 so the first column lands at index 0 after the increment.
            // output stays null until the first split, so input whose parentheses are still open
            // at the end never splits.
            int output_idx = -1;
            int iter_start = 0;
            for (int iter = 0; iter < szFields.Length; ++iter)
            {
                // Depth counting decides which commas separate columns: the comma inside f(b,c) is
                // at depth 1 and stays inside that column.
                if (szFields[iter] == '(')
                {
                    ++parenNesting;
                }
                else if (szFields[iter] == ')')
                {
                    --parenNesting; // Can penalize "((a,b))" in input, but whatever...
                }
                else if (szFields[iter] == ',')
                {
                    // Split here only if not inside paren nesting:
                    if (parenNesting == 0)
                    {
                        // Fragments are not trimmed, so "a, f(b,c)" yields "a" and " f(b,c)" with
                        // its leading space. An empty field between two commas yields an empty
                        // string, and "," alone yields one empty string.
                        int length = iter - iter_start;
                        var this_expr = szFields.Substring(iter_start, length); // <- This string contains one SELECT column expression
                        // The next fragment starts just after this comma.
                        iter_start = iter + 1;

                        ++output_idx;
                        // Increase the array size:
                        Array.Resize(ref output, output_idx + 1);

                        // Add the string to the string array:
                        output[output_idx] = this_expr;
                    }
                }
            }

            return output;
        }

        /// <summary>
        /// Chooses the operator-filtered or the all-operators DAO query by filtrarPorOperador. It
        /// then maps each row and splits the row's listacampos into Columnas with
        /// ParseSqlSelectColumns.
        /// </summary>
        public List<plantilla> obtenerPlantillas(string instancia, string tabla, int usuario, bool filtrarPorOperador = true)
        {
            
            try
            {
                var lista = new List<plantilla>();

                DataTable lstPlantillas = null;

                if (filtrarPorOperador)
                    lstPlantillas = GestorConsultasDao.obtenerPlantillas(instancia, tabla, usuario);
                else
                    lstPlantillas = GestorConsultasDao.obtenerPlantillasDeTodos(instancia, tabla);

                foreach (DataRow row in lstPlantillas.Rows)
                {
                    plantilla plan = crearInstanciaPlantilla(row);

                    plan.Columnas = new List<string>();

                    // columnas starts as an empty array, so a plantilla without listacampos gets
                    // an empty, non-null Columnas list.
                    string[] columnas = new string[0];

                    if (!string.IsNullOrEmpty(plan.listacampos))
                        columnas = ParseSqlSelectColumns(plan.listacampos);

                    for (int i = 0; i < columnas.Length; i++)
                    {
                        plan.Columnas.Add(columnas[i]);
                    }


                    // tabla and usuario are overwritten with the arguments, replacing what
                    // crearInstanciaPlantilla read from the modelo column. With filtrarPorOperador
                    // false, rows of every operator are still stamped with this usuario.
                    plan.tabla = tabla;
                    plan.usuario = usuario;

                    lista.Add(plan);
                }

                return lista;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Returns a plantilla only when exactly one row matches; zero rows or several rows give
        /// null. Unlike obtenerPlantillas, neither usuario nor Columnas is filled in.
        /// </summary>
        public plantilla buscarPlantilla(string instancia, string tabla, int usuario, string nombre)
        {
           
            try
            {
                plantilla plan = null;
                var dt = GestorConsultasDao.buscarPlantilla(instancia, tabla, usuario, nombre);
                if (dt.Rows.Count == 1)
                {
                    plan = crearInstanciaPlantilla(dt.Rows[0]);
                    plan.tabla = tabla;
                }

                return plan;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// codigo is cast directly and must be a non-NULL int; the text fields accept NULL.
        /// </summary>
        private plantilla crearInstanciaPlantilla(DataRow row)
        {
            var item = new plantilla();
            item.codigo = (int)row["codigo"];
            item.modelo = FactoriaConexionSqlServer.getNullableString(row["modelo"]);
            // tabla is read from the modelo column, the same column as modelo, and both callers
            // then set tabla from their argument. listacampos comes from a column named
            // listcampos.
            item.tabla = FactoriaConexionSqlServer.getNullableString(row["modelo"]);
            item.listacampos = FactoriaConexionSqlServer.getNullableString(row["listcampos"]);         
            return item;
        }

        /// <summary>
        /// No try/catch, so DAO errors reach the caller unlogged. CodOpe must be a non-NULL int,
        /// while operador may be NULL; obtenerOperadoresSinPermisos below maps its rows the same
        /// way.
        /// </summary>
        public List<Operador> obtenerOperadoresConPermisos(string instancia, int codigo)
        {
            var operadores = new List<Operador>();
            DataTable dt = GestorConsultasDao.obtenerOperadoresConPermisos(instancia, codigo);
            foreach (DataRow row in dt.Rows)
            {
                Operador ope = new Operador();
                ope.CodOpe = (int)row["CodOpe"];
                ope.Operador1 = FactoriaConexionSqlServer.getNullableString(row["operador"]);
                operadores.Add(ope);
            }
            return operadores;
        }

        public List<Operador> obtenerOperadoresSinPermisos(string instancia, int codigo)
        {
            var operadores = new List<Operador>();
            DataTable dt = GestorConsultasDao.obtenerOperadoresSinPermisos(instancia, codigo);
            foreach (DataRow row in dt.Rows)
            {
                Operador ope = new Operador();
                ope.CodOpe = (int)row["CodOpe"];
                ope.Operador1 = FactoriaConexionSqlServer.getNullableString(row["operador"]);
                operadores.Add(ope);
            }
            return operadores;
        }

        /// <summary>
        /// Takes only the plantilla codigo, so the call is not narrowed to one operator;
        /// crearPermisoOperador below adds one (codigo, usuario) pair at a time.
        /// </summary>
        public void borrarPermisosOperadores(string instancia, int codigo)
        {
            
            try
            {
                GestorConsultasDao.borrarPermisosOperadores(instancia, codigo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public void crearPermisoOperador(string instancia, int codigo, int usuario)
        {
            
            try
            {
                GestorConsultasDao.crearPermisoOperador(instancia, codigo, usuario);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        #endregion

        #region GestorDashboard

        public int crearDashboard(string instancia, gestordashboard dashboard)
        {
            
            try
            {
                return GestorConsultasDao.crearDashboard(instancia, dashboard);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }


        public void actualizarDashboard(string instancia, gestordashboard dashboard)
        {
           
            try
            {
                GestorConsultasDao.actualizarDashboard(instancia, dashboard);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// A dashboard is addressed by query id and group id together.
        /// </summary>
        public gestordashboard buscarDashboard(string instancia, int idconsulta, int idgrupo)
        {
           
            try
            {
                return GestorConsultasDao.buscarDashboard(instancia, idconsulta, idgrupo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }


        #endregion


        #region GestorValores

        /// <summary>
        /// Returns the DAO's id for the new value.
        /// </summary>
        public int crearValor(string instancia, gestorvalores valor)
        {
            
            try
            {
                return GestorConsultasDao.crearValor(instancia, valor);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Returns the DAO's int, unlike most update methods here, which return nothing.
        /// </summary>
        public int actualizarValor(string instancia, gestorvalores valor)
        {
            
            try
            {
                return GestorConsultasDao.actualizarValor(instancia, valor);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public void borrarValor(string instancia, int id)
        {
            
            try
            {
                GestorConsultasDao.borrarValor(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Deletes by tabla and dato.
        /// </summary>
        public void borrarValor(string instancia, string tabla, string dato)
        {
            
            try
            {
                GestorConsultasDao.borrarValor(instancia, tabla, dato);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }
        /// <summary>
        /// Deleting by llave needs its own name: an overload borrarValor(instancia, tabla, llave)
        /// would have the same string parameters as the (tabla, dato) one above and could not
        /// coexist with it.
        /// </summary>
        public void borrarValorPorLlave(string instancia, string tabla, string llave)
        {

            try
            {
                GestorConsultasDao.borrarValorPorLlave(instancia, tabla, llave);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// With dato and llave both given, the delete is keyed on all three strings.
        /// </summary>
        public void borrarValor(string instancia, string tabla, string dato, string llave)
        {
            
            try
            {
                GestorConsultasDao.borrarValor(instancia, tabla, dato, llave);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public List<gestorvalores> obtenerValores(string instancia, string tabla, string dato)
        {
            
            try
            {
                return GestorConsultasDao.obtenerValores(instancia, tabla, dato);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// All values of a table; the overload above narrows them by dato.
        /// </summary>
        public List<gestorvalores> obtenerValores(string instancia, string tabla)
        {
           
            try
            {
                return GestorConsultasDao.obtenerValores(instancia, tabla);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }


        /// <summary>
        /// Lookup by tabla and llave; the overload below adds dato as a third key.
        /// </summary>
        public gestorvalores buscarValor(string instancia, string tabla, string llave)
        {
            
            try
            {
                return GestorConsultasDao.buscarValor(instancia, tabla, llave);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public gestorvalores buscarValor(string instancia, string tabla, string dato, string llave)
        {
            
            try
            {
                return GestorConsultasDao.buscarValor(instancia, tabla, dato, llave);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }


    


        #endregion


        #region Seleccion

        /// <summary>
        /// Returns the DAO's id for the new selection entry.
        /// </summary>
        public int crearSeleccion(string instancia, gestorseleccion seleccion)
        {
        
            try
            {
                return GestorConsultasDao.crearSeleccion(instancia, seleccion);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Selections are addressed by query id and filtro name. The overloads below narrow the
        /// delete to one selected value, either by numeric id or by text.
        /// </summary>
        public void borrarSeleccion(string instancia, int idconsulta, string filtro)
        {
            
            try
            {
                GestorConsultasDao.borrarSeleccion(instancia, idconsulta, filtro);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Overload resolution picks this method for an int value and the next one for a string, so
        /// the argument's type decides which kind of stored value is removed.
        /// </summary>
        public void borrarSeleccion(string instancia, int idconsulta, string filtro, int valorId)
        {
           
            try
            {
                GestorConsultasDao.borrarSeleccion(instancia, idconsulta, filtro, valorId);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public void borrarSeleccion(string instancia, int idconsulta, string filtro, string valorTexto)
        {
           
            try
            {
                GestorConsultasDao.borrarSeleccion(instancia, idconsulta, filtro, valorTexto);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public int obtenerCantidadSeleccionada(string instancia, int idconsulta, string filtro)
        {
           
            try
            {
                return GestorConsultasDao.obtenerCantidadSeleccionada(instancia, idconsulta, filtro);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public List<gestorseleccion> obtenerSeleccion(string instancia, int idconsulta, string filtro)
        {
            
            try
            {
                return GestorConsultasDao.obtenerSeleccion(instancia, idconsulta, filtro);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        #endregion


        #region GestorCuadroMando

        /// <summary>
        /// Returns the DAO's id for the new dashboard entry.
        /// </summary>
        public int crearCuadroMando(string instancia, gestorcuadro objDashboard)
        {
            
            try
            {
                return GestorConsultasDao.crearCuadroMando(instancia, objDashboard);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }


        public void actualizarCuadroMando(string instancia, gestorcuadro objDashboard)
        {
           
            try
            {
                GestorConsultasDao.actualizarCuadroMando(instancia, objDashboard);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }



        public void borrarCuadroMando(string instancia, int id)
        {
            
            try
            {
                GestorConsultasDao.borrarCuadroMando(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Raw rows for one operator; obtenerListaCuadroMando maps the same query into gestorcuadro
        /// objects.
        /// </summary>
        public DataTable obtenerCuadroMando(string instancia, int codope)
        {
          

            try
            {
                return GestorConsultasDao.obtenerCuadroMando(instancia,codope);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// DataRow:
        /// </summary>
        /// <param name="instancia"></param>
        /// <returns></returns>
        public List<gestorcuadro> obtenerListaCuadroMando(string instancia, int codope)
        {
            
            try
            {
                List<gestorcuadro> cuadroMandoLista = new List<gestorcuadro>();
                
                DataTable dt = GestorConsultasDao.obtenerCuadroMando(instancia,codope);
                foreach (DataRow row in dt.Rows)
                {
                    // Mapping is done by gestorcuadro.FromDataRow, which buscarCuadroMando also
                    // uses.
                    cuadroMandoLista.Add(gestorcuadro.FromDataRow(row));
                }
                return cuadroMandoLista;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }


        public gestorcuadro buscarCuadroMando(string instancia, int id)
        {
            
            try
            {
                var dt = GestorConsultasDao.buscarCuadroMando(instancia, id);
                // First row or null, as in the other lookups built on a DataTable.
                if (dt.Rows.Count == 0) { return null; } return gestorcuadro.FromDataRow(dt.Rows[0]);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Comprueba si el cuadro de mandos está actualizado
        /// </summary>
        /// <param name="instancia"></param>
        /// <returns></returns>
        public Boolean ComprobarActualizarCuadroMandos(string instancia)
        {
            try
            {
                return GestorConsultasDao.ComprobarActualizarCuadroMandos(instancia);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Error al comprobar cuadro de mandos: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Busca las consultas del cuadro de mandos
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idCuadroMandos"></param>
        /// <returns></returns>
        public List<consulta> ObtenerConsultasCuadroMandos(string instancia, int idCuadroMandos)
        {
            try
            {
                return GestorConsultasDao.ObtenerConsultasCuadroMandos(instancia, idCuadroMandos);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Error al buscar las consultas del cuadro de mandos: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Elimina las consultas del cuadro de mandos
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idCuadroMandos"></param>
        public void EliminarConsultasCuadroMandos(string instancia, int idCuadroMandos)
        {
            try
            {
                GestorConsultasDao.EliminarConsultasCuadroMandos(instancia, idCuadroMandos);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Error al eliminar las consultas del cuadro de mandos: " + ex.ToString(), 
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Busca el orden máximo de la tabla gestorcuadro
        /// </summary>
        /// <param name="instancia"></param>
        /// <returns></returns>
        public int ObtenerOrdenMaximoCuadroMandos(string instancia, int codope)
        {
            try
            {
                var consultas = GestorConsultasDao.ObtenerOrdenMaximoCuadroMandos(instancia, codope);
                return consultas;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Error al obtener el orden del cuadro de mandos: " + ex.ToString(), LogManager.MessageType.ERROR);
                // The only handler here that neither rethrows nor wraps: a failure is logged and
                // returned as 0, which callers cannot tell apart from a real maximum of 0.
                return 0;
            }
        }

        #endregion


        #region GestorIndicador

        public int crearIndicador(string instancia, gestorindicador objIndicador)
        {
           
            try
            {
                return GestorConsultasDao.crearIndicador(instancia, objIndicador);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }


        public void actualizarIndicador(string instancia, gestorindicador objIndicador)
        {

            try
            {
                GestorConsultasDao.actualizarIndicador(instancia, objIndicador);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }



        public void borrarIndicador(string instancia, int id)
        {

            try
            {
                GestorConsultasDao.borrarIndicador(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public DataTable obtenerIndicadores(string instancia, int idCuadro)
        {

            try
            {
                return GestorConsultasDao.obtenerIndicadores(instancia, idCuadro);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public List<gestorindicador> obtenerListaIndicadores(string instancia, int idCuadro)
        {

            try
            {
                List<gestorindicador> indicadorLista = new List<gestorindicador>();
                DataTable dt = GestorConsultasDao.obtenerIndicadores(instancia, idCuadro);
                foreach (DataRow row in dt.Rows)
                {
                    // Each row goes through crearInstanciaIndicador, which buscarIndicador also
                    // uses.
                    indicadorLista.Add(crearInstanciaIndicador(row));
                }
                return indicadorLista;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Obtiene todos los indicadores
        /// </summary>
        /// <param name="instancia"></param>
        /// <returns></returns>
        public DataTable obtenerIndicadores(string instancia)
        {

            try
            {
                // Overload without a dashboard id: the DAO receives only the instance, so the rows
                // are not narrowed to one dashboard.
                return GestorConsultasDao.obtenerIndicadores(instancia);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }


        public gestorindicador buscarIndicador(string instancia, int id)
        {

            try
            {
                var dt = GestorConsultasDao.buscarIndicador(instancia, id);
                // First row or null.
                if (dt.Rows.Count == 0) { return null; } return crearInstanciaIndicador(dt.Rows[0]);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// id, idConsulta, idCuadro, idResumen and orden are cast directly and must be non-NULL.
        /// The text fields use ToString, which turns DBNull into an empty string rather than null,
        /// so only campoDato can end up null. If fecha holds a date, ToString formats it with the
        /// current culture.
        /// </summary>
        private gestorindicador crearInstanciaIndicador(DataRow row)
        {
            var item = new gestorindicador();
            item.id = (int)row["id"];
            item.idConsulta = (int)row["idConsulta"];
            item.idCuadro = (int)row["idCuadro"];
            item.idResumen = (int)row["idResumen"];
            item.nombre = row["nombre"].ToString();
            item.descripcion =  row["descripcion"].ToString();
            item.formato = row["formato"].ToString();
            item.filtro =  row["filtro"].ToString();
            item.activacion = row["activacion"].ToString();            
            item.fecha = row["fecha"].ToString();
            item.orden = (int)row["orden"];
            item.campoDato = FactoriaConexionSqlServer.getNullableString(row["campoDato"]);
            return item;
        }

        /// <summary>
        /// Changes the order of one indicator only, so reordering several takes one call each.
        /// </summary>
        public void actualizarOrdenIndicador(string instancia, int idIndicador, int orden)
        {

            try
            {
                GestorConsultasDao.actualizarOrdenIndicador(instancia, idIndicador, orden);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Obtiene la cantidad de indicadores de un cuadro de mandos
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idCuadro"></param>
        /// <returns></returns>
        public int obtenerCantidadIndicadores(string instancia, int idCuadro)
        {
           
            try
            {
                return GestorConsultasDao.obtenerCantidadIndicadores(instancia, idCuadro);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        #endregion

        #region Cacheindicador

        /// <summary>
        /// Returns the DAO's id for the new cache entry.
        /// </summary>
        public int crearCacheIndicador(string instancia, gestorcacheindicador objCache)
        {
         
            try
            {
                return GestorConsultasDao.crearCacheIndicador(instancia, objCache);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }


        public void actualizarCacheIndicador(string instancia, gestorcacheindicador objCache)
        {
            
            try
            {
                GestorConsultasDao.actualizarCacheIndicador(instancia, objCache);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }


        /// <summary>
        /// Removes the cached values of one indicator for the desde–hasta range; the overload below
        /// takes no dates.
        /// </summary>
        public void borrarCacheIndicador(string instancia, int idIndicador, DateTime desde, DateTime hasta)
        {
            
            try
            {
                GestorConsultasDao.borrarCacheIndicador(instancia, idIndicador, desde, hasta);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public void borrarCacheIndicador(string instancia, int idIndicador)
        {
           
            try
            {
                GestorConsultasDao.borrarCacheIndicador(instancia, idIndicador);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }


        /// <summary>
        /// Returns the cached value as a plain object keyed by indicator and date range; callers
        /// convert it themselves.
        /// </summary>
        public object buscarCacheIndicador(string instancia, int idIndicador, DateTime desde, DateTime hasta)
        {
            
            try
            {
                return GestorConsultasDao.buscarCacheIndicador(instancia, idIndicador, desde, hasta);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        public DataTable obtenerCacheIndicador(string instancia, int idIndicador)
        {
            
            try
            {
                return GestorConsultasDao.obtenerCacheIndicador(instancia, idIndicador);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }

        #endregion

        #region GestorFiltrosRapidos
        /// <summary>
        /// Instance methods from here on call FactoriaDAOs.GestorConsultasDAO directly instead of
        /// the field. They log only ex.ToString() and throw a new fixed-message Exception, so the
        /// DAO's exception type and message do not reach callers.
        /// </summary>
        public int crearGestorfiltrosrapidos(string instancia, GestorFiltrosRapidos GestorFiltrosRapidos)
        {
          

            try
            {
                return FactoriaDAOs.GestorConsultasDAO.crearGestorfiltrosrapidos(instancia, GestorFiltrosRapidos);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear GestorFiltrosRapidos");
            }
        }

        public void actualizarGestorfiltrosrapidos(string instancia, GestorFiltrosRapidos GestorFiltrosRapidos)
        {
            
            try
            {
                FactoriaDAOs.GestorConsultasDAO.actualizarGestorfiltrosrapidos(instancia, GestorFiltrosRapidos);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar GestorFiltrosRapidos");
            }
        }


        public void eliminarGestorfiltrosrapidos(string instancia, int id)
        {
            
            try
            {
                FactoriaDAOs.GestorConsultasDAO.eliminarGestorfiltrosrapidos(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar GestorFiltrosRapidos");
            }
        }

        public GestorFiltrosRapidos buscarGestorfiltrosrapidos(string instancia, int id)
        {
            
            try
            {
                return FactoriaDAOs.GestorConsultasDAO.buscarGestorfiltrosrapidos(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar GestorFiltrosRapidos");
            }
        }

        public List<GestorFiltrosRapidos> ObtenerListaFiltrosRapidos(string instancia, int numEmpresa, string claveFiltro, Operador operador, bool todos = false, 
            string subClaveFiltro = null, bool cargarDatosPerso = true)
        {
            // resultado holds every mapped row before filtering; the returned list is a separate
            // filtered copy.
            var resultado = new List<GestorFiltrosRapidos>();
            try
            {
                var filtrosRaw = FactoriaDAOs.GestorConsultasDAO.ObtenerGestorFiltrosRapidos(instancia, claveFiltro, subClaveFiltro);
                resultado.AddRange(filtrosRaw.Rows.Cast<DataRow>().Select(fila => FactoriaDAOs.GestorConsultasDAO.getGestorfiltrosrapidosFromDataRow(fila)));

                // Sorting treats a NULL orden as 0, and because OrderBy is stable, rows with equal
                // orden keep the order the DAO returned them in. For example, orden values 2,
                // NULL, 1 come out as NULL, 1, 2.
                var filtros = resultado
                    .Where(filtro => 
                        (todos || filtro.Visible) && (cargarDatosPerso || !int.TryParse(filtro.campo, out _)) && Auxiliar.Metadatos.obtenerVisibilidad(instancia, numEmpresa, filtro.campovisualizacion, operador))
                    .OrderBy(filtro => filtro.orden.GetValueOrDefault())
                    .ToList();

                return filtros;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener el listado GestorFiltrosRapidos");
            }
        }

        #endregion GestorFiltrosRapidos

        #region GestorCuadroInformes

        public void CrearGestorcuadroinformes(string instancia, Entidades.Generic.gestorcuadroinformes gestorcuadroinformes)
        {
            try
            {
                FactoriaDAOs.GestorConsultasDAO.CrearGestorcuadroinformes(instancia, gestorcuadroinformes);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear gestorcuadroinformes");
            }
        }

        public void ActualizarGestorcuadroinformes(string instancia, Entidades.Generic.gestorcuadroinformes gestorcuadroinformes)
        {
            try
            {
                FactoriaDAOs.GestorConsultasDAO.ActualizarGestorcuadroinformes(instancia, gestorcuadroinformes);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar gestorcuadroinformes");
            }
        }


        public void EliminarGestorcuadroinformes(string instancia, int id)
        {            
            try
            {
                FactoriaDAOs.GestorConsultasDAO.EliminarGestorcuadroinformes(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar gestorcuadroinformes");
            }
        }

        public Entidades.Generic.gestorcuadroinformes BuscarGestorcuadroinformes(string instancia, int id)
        {            
            try
            {
                return FactoriaDAOs.GestorConsultasDAO.BuscarGestorcuadroinformes(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar gestorcuadroinformes");
            }
        }

        public DataTable ObtenerGestorcuadroinformes(string instancia, int idCuadroMandos)
        {            
            try
            {
                return FactoriaDAOs.GestorConsultasDAO.ObtenerGestorcuadroinformes(instancia, idCuadroMandos);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener gestorcuadroinformes");
            }
        }

        /// <summary>
        /// idCuadroMandos is optional and is forwarded as null when omitted, alongside the company
        /// number.
        /// </summary>
        public System.Data.DataTable ObtenerInformesCuadroMandosUsuario(string instancia, int numEmpresa, int? idCuadroMandos = null)
        {
          
            try
            {
                return FactoriaDAOs.GestorConsultasDAO.ObtenerInformesCuadroMandosUsuario(instancia, numEmpresa, idCuadroMandos);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los informes del cuadro de mandos");
            }
        }


        public void CrearGestorcuadroinformesfechas(string instancia, Entidades.Generic.gestorcuadroinformesfechas gestorcuadroinformesfechas)
        {
            try
            {
                FactoriaDAOs.GestorConsultasDAO.CrearGestorcuadroinformesfechas(instancia, gestorcuadroinformesfechas);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear gestorcuadroinformesfechas");
            }
        }

        public void ActualizarGestorcuadroinformesfechas(string instancia, Entidades.Generic.gestorcuadroinformesfechas gestorcuadroinformesfechas)
        {
            try
            {
                FactoriaDAOs.GestorConsultasDAO.ActualizarGestorcuadroinformesfechas(instancia, gestorcuadroinformesfechas);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar gestorcuadroinformesfechas");
            }
        }


        public void EliminarGestorcuadroinformesfechas(string instancia, int id)
        {
            try
            {
                FactoriaDAOs.GestorConsultasDAO.EliminarGestorcuadroinformesfechas(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar gestorcuadroinformesfechas");
            }
        }

        public Entidades.Generic.gestorcuadroinformesfechas BuscarGestorcuadroinformesfechas(string instancia, int id)
        {
            try
            {
                return FactoriaDAOs.GestorConsultasDAO.BuscarGestorcuadroinformesfechas(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar gestorcuadroinformesfechas");
            }
        }

        public List<Entidades.Generic.gestorcuadroinformesfechas> ObtenerListaGestorcuadroinformesfechas(string instancia, int idgestor)
        {
            try
            {
                return FactoriaDAOs.GestorConsultasDAO.ObtenerListaGestorcuadroinformesfechas(instancia, idgestor);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar gestorcuadroinformesfechas");
            }
        }

        /// <summary>
        /// hora is forwarded unchanged; the result is a list of
        /// InformesCuadroMandos.IntervalosEnvio built by the DAO.
        /// </summary>
        public List<Modelo.Gestor.InformesCuadroMandos.IntervalosEnvio> ObtenerDatosEnvioSemana(string instancia, int numEmpresa, DateTime hora)
        {
            try
            {
                return FactoriaDAOs.GestorConsultasDAO.ObtenerDatosEnvioSemana(instancia, numEmpresa, hora);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar las horas de los envios");
            }
        }


        public void CrearGestorcuadroinformesenvios(string instancia, Entidades.Generic.gestorcuadroinformesEnvios gestorcuadroinformesEnvios)
        {
            try
            {
                FactoriaDAOs.GestorConsultasDAO.CrearGestorcuadroinformesenvios(instancia, gestorcuadroinformesEnvios);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear gestorcuadroinformesEnvios");
            }
        }

        public void ActualizarGestorcuadroinformesenvios(string instancia, Entidades.Generic.gestorcuadroinformesEnvios gestorcuadroinformesEnvios)
        {
            try
            {
                FactoriaDAOs.GestorConsultasDAO.ActualizarGestorcuadroinformesenvios(instancia, gestorcuadroinformesEnvios);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar gestorcuadroinformesEnvios");
            }
        }

        public void EliminarGestorcuadroinformesenvios(string instancia, int id)
        {
            try
            {
                FactoriaDAOs.GestorConsultasDAO.EliminarGestorcuadroinformesenvios(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar gestorcuadroinformesEnvios");
            }
        }

        public Entidades.Generic.gestorcuadroinformesEnvios BuscarGestorcuadroinformesenvios(string instancia, int id)
        {
            try
            {
                return FactoriaDAOs.GestorConsultasDAO.BuscarGestorcuadroinformesenvios(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar gestorcuadroinformesEnvios");
            }
        }

        /// <summary>
        /// Comprueba si hay datos del envio de un informe en una determinada fecha
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idInforme"></param>
        /// <param name="fecha"></param>
        /// <returns></returns>
        public bool HayEnviosEnFecha(string instancia, int idInforme, DateTime fecha)
        {
            try
            {
                // True when the DAO's list for the report and date has at least one entry; the
                // entries themselves are discarded.
                return FactoriaDAOs.GestorConsultasDAO.BuscarEnviosFecha(instancia, idInforme, fecha).Count > 0;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar si ya se envio el informe");
            }
        }

        public void CrearGestorcuadroinformesconsultas(string instancia, Entidades.Generic.gestorcuadroinformesConsultas gestorcuadroinformesConsultas)
        {
            try
            {
                FactoriaDAOs.GestorConsultasDAO.CrearGestorcuadroinformesconsultas(instancia, gestorcuadroinformesConsultas);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear gestorcuadroinformesConsultas");
            }
        }

        public void ActualizarGestorcuadroinformesconsultas(string instancia, Entidades.Generic.gestorcuadroinformesConsultas gestorcuadroinformesConsultas)
        {
            try
            {
                FactoriaDAOs.GestorConsultasDAO.ActualizarGestorcuadroinformesconsultas(instancia, gestorcuadroinformesConsultas);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar gestorcuadroinformesConsultas");
            }
        }

        public void EliminarGestorcuadroinformesconsultas(string instancia, int id)
        {
            try
            {
                FactoriaDAOs.GestorConsultasDAO.EliminarGestorcuadroinformesconsultas(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar gestorcuadroinformesConsultas");
            }
        }

        public Entidades.Generic.gestorcuadroinformesConsultas BuscarGestorcuadroinformesconsultas(string instancia, int id)
        {
            try
            {
                return FactoriaDAOs.GestorConsultasDAO.BuscarGestorcuadroinformesconsultas(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar gestorcuadroinformesConsultas");
            }
        }

        /// <summary>
        /// Busca los indicadores de un informe
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idInforme"></param>
        /// <returns></returns>
        public List<Entidades.Generic.gestorcuadroinformesConsultas> ObtenerConsultasEnvioInformes(string instancia, int idInforme)
        {
            try
            {
                return FactoriaDAOs.GestorConsultasDAO.ObtenerConsultasEnvioInformes(instancia, idInforme);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar los indicadores del informe");
            }
        }

        /// <summary>
        /// Busca los indicadores que estan asignados a un cuadro de mandos
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="CodOpe"></param>
        /// <returns></returns>
        public DataTable ObtenerIndicadoresCuadroMandos(string instancia, int CodOpe)
        {
            try
            {
                return FactoriaDAOs.GestorConsultasDAO.ObtenerIndicadoresCuadroMandos(instancia, CodOpe);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar los indicadores de cuadro de mandos");
            }
        }

        #endregion GestorCuadroInformes

        #region Scripts Campo dinamico

        /// <summary>
        /// Obtine le id base de campo dinamico a partir de un tipo de campo y un tipo de gestor
        /// </summary>
        /// <param name="tipoCampo">Personalizacionaes o campos estado de cita (PersoCampo o EstadoCita)</param>
        /// <param name="idTipoGestor">Tipo gestor</param>
        /// <returns></returns>
        public static int GetIdBaseCampoDinamico(TipoCampoDinamico tipoCampo, int idTipoGestor)
        {
            // Kind offset plus ID_BASE_PIVOT, times the manager type: PersoCampo for type 3 gives
            // 300000, and EstadoCita for type 2 gives 20200000. The product must fit in an int:
            // with EtapaOportunidad, (12000000 + 100000) * 177 = 2141700000 still fits, while 178
            // would exceed int.MaxValue. A manager type of 0 gives a base of 0 for every kind.
            return ((int)tipoCampo + ID_BASE_PIVOT) * idTipoGestor;
        }

        /// <summary>
        /// Obtine le id de campo dinamico a partir de un tipo de campo, un tipo de gestor y un id campo
        /// </summary>
        /// <param name="tipoCampo">Personalizacionaes o campos estado de cita (PersoCampo o EstadoCita)</param>
        /// <param name="idTipoGestor">Tipo gestor</param>
        /// <param name="idCampo">Id campo</param>
        /// <returns></returns>
        public static int GetIdCampoDinamico(TipoCampoDinamico tipoCampo, int idTipoGestor, int idCampo)
        {
            // Adds the field id to the block base: PersoCampo, manager type 3, field 7 gives
            // 300000 + 7 = 300007. The script builders below use this same number as idcolumna,
            // idfiltro and gestorresumen id, so one field keeps one number across all three
            // tables.
            return GetIdBaseCampoDinamico(tipoCampo, idTipoGestor) + idCampo;
        }

        /// <summary>
        /// Obtiene la query para crear la columna de un campo dinamico
        /// </summary>
        /// <param name="tipoCampo">Personalizacionaes o campos estado de cita (PersoCampo o EstadoCita)</param>
        /// <param name="idTipoGestor">Tipo gestor</param>
        /// <param name="idGrupo">Grupo gestor</param>
        /// <param name="etiqueta">Etiqueta (texto en pantalla)</param>
        /// <param name="tipo">Tipo campor de columana</param>
        /// <param name="idCampo">Id campo</param>
        /// <param name="campos">Campo de sql</param>
        /// <param name="parteSql">Parte sql</param>
        /// <param name="campoVisualizacion">Campo visualizacion de la columna</param>
        /// <returns></returns>
        public static string CrearQueryColumnaCampoDinamico(TipoCampoDinamico tipoCampo, int idTipoGestor, int idGrupo, string etiqueta, TipoColumna tipo, int idCampo, string campos, string parteSql, string campoVisualizacion = null)
        {
            string script = string.Empty;

            int idColumna = GetIdCampoDinamico(tipoCampo, idTipoGestor, idCampo);
            // With no campos supplied, the column's SQL field is the id itself as text, for
            // example "200015" for PersoCampo, manager type 2, field 15.
            campos = string.IsNullOrEmpty(campos) ? idColumna.ToString() : campos;

            // The placeholder is replaced by campos before any quote doubling, so in the example
            // above a parteSql of "t.ID_CAMPO_DINAMICO" becomes "t.200015". A null or empty
            // parteSql is left as it is.
            if (!string.IsNullOrEmpty(parteSql))
                parteSql = parteSql.Replace(ID_CAMPO_PARTESQL, campos);

            //Hay que duplicar las comillas simples, si no, nos petra al crear el sql
            if (etiqueta.Contains("'"))
                etiqueta = etiqueta.Replace("'", "''");
            // Quote doubling runs after the replacement, so quotes that come from campos are
            // doubled once. etiqueta must not be null, because Contains is called on it without a
            // check; the three values doubled here may be null and then format as empty text.
            campos = DuplicarComillas(campos);
            parteSql = DuplicarComillas(parteSql);
            campoVisualizacion = DuplicarComillas(campoVisualizacion);

            // The script can be run more than once: when no gestorcolumna row has this id it
            // inserts one with that explicit id under IDENTITY_INSERT, and otherwise it updates
            // texto and tipo. For the example, idcolumna and nombre are 200015, orden is 500 + 15
            // = 515, and anchoPropio is 100. The format arguments are positional, so they must
            // stay aligned with the numbered placeholders, with {10} and {11} feeding the UPDATE.
            script += string.Format(@"
if (select count (*) from gestorcolumna where idcolumna = {0}) = 0
	BEGIN
	SET IDENTITY_INSERT gestorcolumna ON

	insert into gestorcolumna (idcolumna, idgrupo, nombre, texto, campo, tipo, orden, imagenes, 
	usarEtiquetasIni, tabla, desglosable, actualizable, campoVisualizacion, anchoPropio, parteSql, parteSqlIdgestorbasedatos, parteSqlResto) 
	values({1}, {2}, '{3}', '{4}', '{5}', {6}, {7}, '', 0, '', 0, 0, '{8}', 100, '{9}', '', '')
				
	SET IDENTITY_INSERT gestorcolumna OFF
	END 
else
	BEGIN
		UPDATE gestorcolumna SET texto = '{10}', tipo = {11} ", idColumna, idColumna, idGrupo, idColumna, etiqueta, campos, ((int)tipo).ToString(), 500 + idCampo, campoVisualizacion, parteSql, etiqueta, (int)tipo);

            // campo and parteSql are added to the UPDATE only when both are non-empty. campos is
            // never empty here because of the default above, so in practice parteSql decides.
            if (!string.IsNullOrEmpty(campos) && !string.IsNullOrEmpty(parteSql))
                script += string.Format(", campo = '{0}', parteSql = '{1}'", campos, parteSql);

            // Closes the UPDATE with a WHERE on the same id and ends the else block.
            script += string.Format(@" WHERE idcolumna = {0}
	END ", idColumna);


            // The trailing newline lets several generated scripts be concatenated into one file
            // without running together.
            script += Environment.NewLine;
            return script;
        }


        /// <summary>
        /// Obtiene la query para crear el filtro de un campo dinamico
        /// </summary>
        /// <param name="tipoCampo">Personalizacionaes o campos estado de cita (PersoCampo o EstadoCita)</param>
        /// <param name="idTipoGestor">Tipo gestor</param>
        /// <param name="idGrupo">Grupo gestor</param>
        /// <param name="etiqueta">Etiqueta (texto en pantalla)</param>
        /// <param name="idCampo">Id campo</param>
        /// <param name="tipoFiltro">Tipo del filtro</param>
        /// <param name="tipoPest">Tipo de pestaña donde saldra el filtro</param>
        /// <returns></returns>
        public static string CrearQueryFiltroCampoDinamico(TipoCampoDinamico tipoCampo, int idTipoGestor, int idGrupo, string etiqueta, int idCampo, TipoFiltro tipoFiltro, ServicioPerso.ServicioPerso.TipoPestañaPerso tipoPest = ServicioPerso.ServicioPerso.TipoPestañaPerso.General)
        {
            string script = string.Empty;
            // The filter's idfiltro, nombre and campo all receive this one id, for example 300007
            // for PersoCampo, manager type 3, field 7.
            var idFiltro = GetIdCampoDinamico(tipoCampo, idTipoGestor, idCampo);

            // Filters for the FechasClaves and Tratamientos tab types get verFiltroDefecto 0;
            // every other tab type gets 1.
            string visibilidad =
                tipoPest == ServicioPerso.ServicioPerso.TipoPestañaPerso.FechasClaves ||
                tipoPest == ServicioPerso.ServicioPerso.TipoPestañaPerso.Tratamientos
                    ? "0"
                    : "1";

            // Only PersoCampo maps to "Perso"; every other kind, including MediaEstadoCita and
            // EtapaOportunidad, gets "EstadosCita".
            string tabla = tipoCampo == TipoCampoDinamico.PersoCampo ? "Perso" : "EstadosCita";

            //Hay que duplicar las comillas simples, si no, nos petra al crear el sql
            etiqueta = DuplicarComillas(etiqueta);

            // In the insert branch the filter is created with its explicit id and linked to
            // idGrupo in grupofiltro inside the same BEGIN block, so the group link is made only
            // when the filter is first created. A rerun takes the else branch and updates only
            // texto and tipoFiltro. The values list is positional against the column list, so
            // adding a column means adding a value at the same position.
            script += string.Format(@"
if (select count (*) from filtro where idfiltro = {0}) = 0
	BEGIN
	SET IDENTITY_INSERT filtro ON

	insert into filtro (idfiltro, idtipogestor, nombre, imagen, texto, consultaSql, tipoFiltro, campo, subTipo, tabla, grupo, descripcion, campoVisualizacion, usarEtiquetasIni, nivelFiltro, verFiltroDefecto)
	values({1}, {2}, '{3}', '', '{4}', '', {5}, '{6}', 0, 0, '{7}', '', '', 0, 0, {8})
				
	SET IDENTITY_INSERT filtro OFF
	insert into grupofiltro (idgrupo, idfiltro) values ({9}, {10})", idFiltro, idFiltro, idTipoGestor, idFiltro, etiqueta, (int)tipoFiltro, idFiltro, tabla, visibilidad, idGrupo, idFiltro);

            // Tratamientos filters also get a basedatosfiltro row with a fixed database id. The
            // clause is spliced in before the closing END of the insert branch, so it too runs
            // only on first creation.
            if (tipoPest == ServicioPerso.ServicioPerso.TipoPestañaPerso.Tratamientos)
                script += string.Format(" insert into basedatosfiltro (idFiltro,idbasedatos) values ({0},235)", idFiltro);

            script += string.Format(@"	END 
else
	BEGIN
		UPDATE filtro SET texto = '{0}', tipoFiltro = {1} WHERE idfiltro = {2}
	END ", etiqueta, (int)tipoFiltro, idFiltro);

            script += Environment.NewLine;
            return script;
        }


        /// <summary>
        /// Obtiene la query para crear el resumen de un campo dinamico
        /// </summary>
        /// <param name="tipoCampo">Personalizacionaes o campos estado de cita (PersoCampo o EstadoCita)</param>
        /// <param name="idTipoGestor">Tipo gestor</param>
        /// <param name="idGrupo">Grupo gestor</param>
        /// <param name="etiqueta">Etiqueta (texto en pantalla)</param>
        /// <param name="tipoResumen">Tipo resumen</param>
        /// <param name="idCampo">Id campo</param>
        /// <param name="expresion">Expresion sql</param>
        /// <param name="campoVisualizacion">Campo visualizacion del resumen</param>
        /// <returns></returns>
        public static string CrearQueryIndicadorCampoDinamico(TipoCampoDinamico tipoCampo, int idTipoGestor, int idGrupo, string etiqueta, TipoResumen tipoResumen, int idCampo, string expresion, string caseSql, string campoVisualizacion = null)
        {
            string script = string.Empty;

            // The summary id uses the same formula as columns and filters, so a field's summary
            // shares their number.
            int idResumen = GetIdCampoDinamico(tipoCampo, idTipoGestor, idCampo);
            // expresion and caseSql must not be null, since Replace is called on them directly.
            // The placeholder in each becomes the summary id, so "SUM(ID_CAMPO_DINAMICO)" turns
            // into "SUM(300007)".
            expresion = expresion.Replace(ID_CAMPO_PARTESQL, idResumen.ToString());
            caseSql = caseSql.Replace(ID_CAMPO_PARTESQL, idResumen.ToString());

            //Hay que duplicar las comillas simples, si no, nos petra al crear el sql
            etiqueta = DuplicarComillas(etiqueta);
            expresion = DuplicarComillas(expresion);
            caseSql = DuplicarComillas(caseSql);
            campoVisualizacion = DuplicarComillas(campoVisualizacion);

            // On the first run the summary is inserted with calculado 0, visiblePanel and
            // visibleForm 1, and the caseSql. Later runs update only nombre, texto and
            // campoVisualizacion, so a changed expresion or caseSql does not reach an existing row
            // through this script.
            script = string.Format(@"
if (select count (*) from gestorresumen where id = {0}) = 0
	BEGIN
	SET IDENTITY_INSERT gestorresumen On

	insert into gestorresumen (id, idgrupo, nombre, texto, campoVisualizacion, tipoFormato, filtroWhere, crearFormula, codusu, idtipogestor, calculado, expresion, visiblePanel, visibleForm, controlPadre, ordenPanel, ordenForm, expresionUnBound, caseSql) 
		values({1}, {2}, '{3}', '{4}', '{5}', {6}, '', 0, NULL, {7}, 0, '{8}', 1, 1, '', NULL, NULL, '', '{9}' )

	SET IDENTITY_INSERT gestorresumen Off
	
	END
else
	BEGIN
		UPDATE gestorresumen SET nombre = '{10}', texto = '{11}', campoVisualizacion = '{12}' WHERE id = {13};
	END", idResumen, idResumen, idGrupo, etiqueta, etiqueta, campoVisualizacion, (int)tipoResumen, idTipoGestor, expresion, caseSql, etiqueta, etiqueta, campoVisualizacion, idResumen);

            script += Environment.NewLine;
            return script;
        }

        /// <summary>
        /// Obtiene la query para crear el dashboard de un campo dinamico
        /// </summary>
        /// <param name="tipoCampo">Personalizacionaes o campos estado de cita (PersoCampo o EstadoCita)</param>
        /// <param name="idTipoGestor">Tipo gestor</param>
        /// <param name="idGrupo">Grupo gestor</param>
        /// <param name="etiqueta">Etiqueta (texto en pantalla)</param>
        /// <param name="tipoResumen">Tipo resumen</param>
        /// <param name="idCampo">Id campo</param>
        /// <param name="expresion">Expresion sql</param>
        /// <param name="campoVisualizacion">Campo visualizacion del resumen</param>
        /// <returns></returns>
        public static string CrearQueryIndicadorCampoDinamicoDashboard(TipoCampoDinamico tipoCampo, int idTipoGestor, int idGrupo, string etiqueta, TipoResumen tipoResumen, int idCampo, string expresion, string expressionUnBound, string campoVisualizacion = null)
        {
            string script = string.Empty;

            // This gives the same id as CrearQueryIndicadorCampoDinamico for the same kind,
            // manager type and field, so the two builders address one gestorresumen row, and
            // whichever script runs first decides the inserted values.
            int idResumen = GetIdCampoDinamico(tipoCampo, idTipoGestor, idCampo);
            // Only expresion gets the placeholder replaced; expressionUnBound is inserted as
            // given, apart from quote doubling.
            expresion = expresion.Replace(ID_CAMPO_PARTESQL, idResumen.ToString());

            //Hay que duplicar las comillas simples, si no, nos petra al crear el sql
            etiqueta = DuplicarComillas(etiqueta);
            expresion = DuplicarComillas(expresion);
            expressionUnBound = DuplicarComillas(expressionUnBound);
            campoVisualizacion = DuplicarComillas(campoVisualizacion);

            // Differs from the non-dashboard insert in calculado 1, a filled expresionUnBound and
            // an empty caseSql. The update branch is the same and touches only nombre, texto and
            // campoVisualizacion.
            script = string.Format(@"
if (select count (*) from gestorresumen where id = {0}) = 0
	BEGIN
	SET IDENTITY_INSERT gestorresumen On

	insert into gestorresumen (id, idgrupo, nombre, texto, campoVisualizacion, tipoFormato, filtroWhere, crearFormula, codusu, idtipogestor, calculado, expresion, visiblePanel, visibleForm, controlPadre, ordenPanel, ordenForm, expresionUnBound, caseSql) 
		values({1}, {2}, '{3}', '{4}', '{5}', {6}, '', 0, NULL, {7}, 1, '{8}', 1, 1, '', NULL, NULL, '{9}', '' )

	SET IDENTITY_INSERT gestorresumen Off
	
	END
else
	BEGIN
		UPDATE gestorresumen SET nombre = '{10}', texto = '{11}', campoVisualizacion = '{12}' WHERE id = {13};
	END", idResumen, idResumen, idGrupo, etiqueta, etiqueta, campoVisualizacion, (int)tipoResumen, idTipoGestor, expresion, expressionUnBound, etiqueta, etiqueta, campoVisualizacion, idResumen);

            script += Environment.NewLine;
            return script;
        }

        /// <summary>
        /// Obtiene la query para eliminar campos dinamicos
        /// </summary>
        /// <param name="tipoCampo">Personalizacionaes o campos estado de cita (PersoCampo o EstadoCita)</param>
        /// <param name="idTipoGestor">Tipo gestor</param>
        /// <param name="idsCampo">Ids campos</param>
        /// <param name="eliminarFiltros">Elimina filtros</param>
        /// <param name="eliminarFiltrosRapidos">Elimina filtros rapidos</param>
        /// <param name="eliminarIndicador">Elimina indicadores</param>
        /// <returns></returns>
        private static string DuplicarComillas(string valor)
        {
            // Doubles each single quote, which is how a literal quote is written inside a T-SQL
            // string: it's becomes it''s. Null stays null, and string.Format later renders it as
            // empty text.
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Builds DELETE statements for a list of field ids, each converted through
        /// GetIdCampoDinamico first. gestorcolumna rows are always deleted when the list is
        /// non-empty, and the other tables only when their flag is set. A null or empty list gives
        /// an empty script.
        /// </summary>
        public static string CrearQueryEliminarCampoDinamico(TipoCampoDinamico tipoCampo, int idTipoGestor,
            List<int> idsCampo, bool eliminarFiltros, bool eliminarFiltrosRapidos, bool eliminarIndicador)
        {
            string queryScript = string.Empty;

            string idsCampos = string.Empty;

            if (idsCampo != null && idsCampo.Count > 0)
            {
                // Ids are joined with "','" and wrapped in ('...'), so each appears as a quoted
                // literal: fields 3 and 4 of PersoCampo, manager type 1, give ('100003','100004').
                idsCampos = string.Join("','", idsCampo.Select(i => GetIdCampoDinamico(tipoCampo, idTipoGestor, i).ToString()).ToArray());

                queryScript += string.Format(@"DELETE FROM gestorcolumna WHERE idcolumna in ('{0}'); ", idsCampos) + Environment.NewLine;

                // GestorFiltrosRapidos is matched on campo, the text column holding the field id,
                // rather than on its own id.
                if (eliminarFiltrosRapidos)
                    queryScript += string.Format(@"DELETE FROM GestorFiltrosRapidos WHERE campo in ('{0}'); ", idsCampos) + Environment.NewLine;

                if (eliminarFiltros)
                {
                    // The filter rows are deleted before their grupofiltro links, both within the
                    // same script.
                    queryScript += string.Format(@"DELETE FROM filtro WHERE idfiltro in ('{0}'); ", idsCampos) + Environment.NewLine;
                    queryScript += string.Format(@"DELETE FROM grupofiltro WHERE idfiltro in ('{0}'); ", idsCampos) + Environment.NewLine;
                }
                if (eliminarIndicador)
                    queryScript += string.Format(@"DELETE FROM gestorresumen WHERE id in ('{0}'); ", idsCampos) + Environment.NewLine;
            }

            return queryScript;
        }

        /// <summary>
        /// Genera un fichero de update con el script de la query que recibe como parametro
        /// </summary>
        /// <param name="tipoCampo">Personalizacionaes o campos estado de cita (PersoCampo o EstadoCita)</param>
        /// <param name="idTipoGestor">Tipo gestor</param>
        /// <param name="query">Consulta a porporcionar al script</param>
        public static void CrearFicheroScript(TipoCampoDinamico tipoCampo, int idTipoGestor, string query)
        {
            // Scripts go into a Scripts folder under the root that GestorContextoSinCache reports.
            // CreateDirectory also creates any missing parent folders.
            string dir = System.IO.Path.Combine(Modelo.Gestor.GestorContextoSinCache.GetDirectorioRaizScripts(), "Scripts");

            if (!System.IO.Directory.Exists(dir))
                System.IO.Directory.CreateDirectory(dir);

            // The file name comes from the manager type and the kind, for example
            // 2.0.PersoCampo.sql for manager type 2, so there is one file per pair and a later
            // call for the same pair replaces it.
            string file = System.IO.Path.Combine(dir, string.Format("{0}.0.{1}.sql", idTipoGestor, tipoCampo.ToString()));

            // FileMode.Create truncates an existing file, so the file holds only this query.
            System.IO.FileStream f = new System.IO.FileStream(file, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            // Encoding.Default depends on the runtime: on .NET Framework it is the machine's ANSI
            // code page, and on .NET Core and later it is UTF-8, which affects how accented labels
            // in the query are written.
            System.IO.StreamWriter w = new System.IO.StreamWriter(f, System.Text.Encoding.Default);

            try
            {
                //Escribe en el fichero la query generada
                w.Write(query);
            }
            finally
            {
                // The writer is closed first so that its buffer is flushed into the stream before
                // the stream itself is closed.
                w.Close();
                f.Close();
            }
        }

        #endregion Scripts Campo dinamico
    }
}
