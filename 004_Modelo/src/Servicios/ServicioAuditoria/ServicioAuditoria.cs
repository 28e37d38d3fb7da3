#region

using System;
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.AuditoriaDao;
using Modelo.DAOs.BaseDatosDao;
using Modelo.Entidades;
using Modelo.Entidades.Auditoria;
using Modelo.Factorias;
using static Modelo.Factorias.Servicios;
using Modelo.Logs;
using Modelo.DAOs.Auditoria;

#endregion

namespace Modelo.Servicios.ServicioAuditoria
{
    /// <summary>
    /// Audit service. Most public pairs end in Comun or Empresa and differ only in numEmpresa: null
    /// targets the common database, a value targets that company.
    /// </summary>
    public class ServicioAuditoria
    {
        //DAOs
        private readonly AuditTablaDaoSqlServer auditTablaDao = FactoriaDAOs.AuditTablaDao;
        private readonly AuditCampoDaoSqlServer auditCampoDao = FactoriaDAOs.AuditCampoDao;
        private readonly LogsDaoSqlServer logsDao = FactoriaDAOs.LogsDao;
        private readonly BaseDatosDaoSqlServer baseDatosDao = FactoriaDAOs.BaseDatosDaoSqlServer;

        /// <summary>
        /// Returns false when the display setting "bVerGestionLogs" is not stored, so a missing
        /// setting means log management is off.
        /// </summary>
        public bool GestionDeLogsActivada(string instancia, int numEmpresa)
        {
            var configVisualizacion = Modelo.Factorias.Servicios.ServicioComun.buscarConfigVisualizacionPorNombreCampo(instancia, numEmpresa, "bVerGestionLogs");

            if (configVisualizacion != null)
            {
                return configVisualizacion.valor;
            }
            else
            {
                return false;
            }
        }
        #region AuditTablasComun
        public void auditarTablaComun(string instancia, string nomTabla, bool auditar)
        {
            auditarTabla(instancia, null, nomTabla, auditar);
        }
        #endregion
        #region AuditTablasEmpresa
        public void auditarTablaEmpresa(string instancia, int numEmpresa, string nomTabla, bool auditar)
        {
            auditarTabla(instancia, numEmpresa, nomTabla, auditar);
        }
        #endregion
        /// <summary>
        /// Creates the table entry with the requested state when it is missing, and writes only
        /// when the stored state differs, so repeated calls with the same value cause no update.
        /// </summary>
        private void auditarTabla(string instancia, int? numEmpresa, string nombreTabla, bool auditar)
        {
            try
            {
                //Verifica / crea la entrada de la tabla
                var tabla = FactoriaDAOs.AuditTablaDao.buscarTablaPorNombre(instancia, numEmpresa, nombreTabla);
                if (tabla == null)
                {
                    tabla = new auditTabla { nomTabla = nombreTabla, esAuditada = auditar };
                    auditTablaDao.crearTabla(instancia, numEmpresa, tabla);
                }
                else if (tabla.esAuditada != auditar)
                {
                    //Actualiza el valor
                    tabla.esAuditada = auditar;
                    auditTablaDao.actualizarTabla(instancia, numEmpresa, tabla);
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                // The message keeps the table name and wraps the original exception, unlike the
                // backup service.
                throw new Exception(string.Format("Error al comprobar el estado de auditoría de la tabla {0}", nombreTabla), ex);
            }
        }
        /// <summary>
        /// Metodo que devuelve todas las tablas que se auditan
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <returns></returns>
        public DataTable ObtenerTodasLasAuditTablas(string instancia,int numEmpresa)
        {
            try
            {
                return FactoriaDAOs.AuditTablaDao.leerAuditTablas(instancia,numEmpresa);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                throw new Exception("Error al leer la tabla AuditTablas", ex);
            }
        }
        /// <summary>
        /// Indica si la tabla es auditada, y si no existe crea una entrada y lo devuelve como no auditado.
        /// </summary>
        public bool esTablaAuditada(string instancia, int numEmpresa, string nombreTabla)
        {
            try
            {
                var tabla = FactoriaDAOs.AuditTablaDao.buscarTablaPorNombre(instancia,numEmpresa,nombreTabla);
                if (tabla == null)
                {
                    tabla = new auditTabla {nomTabla = nombreTabla, esAuditada = false};
                    auditTablaDao.crearTabla(instancia, numEmpresa, tabla);

                    return false;
                }
                return tabla.esAuditada;
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                throw new Exception(string.Format("Error al comprobar la auditoría de la tabla {0}", nombreTabla), ex);
            }
        }

        #region LimpiarTablaLog
        /// <param name="instancia">La instancia donde se realizarán las operaciones</param>
        /// <param name="maxDias">El número de días que se deben guardar en el log. Los mayores a estos serán eliminados.</param>
        public void limpiarTablaLogComun(string instancia, int maxDias)
        {
            limpiarTablaLog(instancia,null, maxDias);
        }
        #endregion
        #region LimpiarTablaLogEmpresa
        public void limpiarTablaLogEmpresa(string instancia, int numEmpresa, int maxDias)
        {
            limpiarTablaLog(instancia, numEmpresa, maxDias);
        }
        #endregion
        /// <summary>
        /// Public although the Comun and Empresa wrappers exist; a null numEmpresa purges the
        /// common log. Rows older than maxDias days are removed by the DAO.
        /// </summary>
        public void limpiarTablaLog(string instancia, int? numEmpresa, int maxDias)
        {
            try
            {
                auditTablaDao.limpiarTablaLog(instancia, numEmpresa, maxDias);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                throw new Exception("Error al limpiar la tabla de log", ex);
            }
        }

        #region setEstadoTabla
        /// <summary>
        /// Establece el estado de la tabla.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idAuditTabla"></param>
        public void setEstadoTablaComun(string instancia, int idAuditTabla, bool auditar)
        {
            setEstadoTabla(instancia, null, idAuditTabla, auditar);
        }
        #endregion
        #region setEstadoTablaEmpresa
        /// <summary>
        /// Establece el estado de la tabla.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idAuditTabla"></param>
        public void setEstadoTablaEmpresa(string instancia, int numEmpresa, int idAuditTabla, bool auditar)
        {
            setEstadoTabla(instancia,numEmpresa, idAuditTabla,auditar);
        }
        #endregion
        /// <summary>
        /// Works by id, not by name, so no entry is created when the id does not exist.
        /// </summary>
        private void setEstadoTabla(string instancia, int? numEmpresa, int idAuditTabla, bool auditar)
        {
            try
            {
                auditTablaDao.setEstadoTabla(instancia, numEmpresa, idAuditTabla, auditar);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                throw new Exception(string.Format("Error al fijar el estado de la tabla con id {0}", idAuditTabla), ex);
            }
        }
        #region verificarTablaComun
        /// <summary>
        /// Verifica si la tabla esta ya en la tabla AuditTablas y , si no , la inserta con el valor de esAuditada a false.
        /// Devuelve la tabla que debe ser auditada (con administrador)
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="nomTabla"></param>
        /// <returns></returns>
        public auditTabla verificarTablaComun(string instancia, string nomTabla)
        {
            return verificarTabla(instancia, null, nomTabla);
        }
        #endregion
        #region verificarTablaEmpresa
        /// <summary>
        /// Verifica si la tabla esta ya en la tabla AuditTablas y , si no , la inserta con el valor de esAuditada a false.
        /// Devuelve la tabla que debe ser auditada (con administrador)
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="nomTabla"></param>
        /// <param name="numEmpresa"></param>
        /// <returns></returns>
        public auditTabla verificarTablaEmpresa(string instancia, int numEmpresa, string nomTabla)
        {
            return verificarTabla(instancia, numEmpresa, nomTabla);
        }
        #endregion
        /// <summary>
        /// Never returns null: a missing table is inserted as not audited and that new object is
        /// returned. Whether its id is filled in depends on crearTabla.
        /// </summary>
        private auditTabla verificarTabla(string instancia, int? numEmpresa, string nombreTabla)
        {
            
            try
            {
                var tabla = auditTablaDao.buscarTablaPorNombre(instancia, numEmpresa, nombreTabla);
                
                if (tabla == null)
                {
                    tabla = new auditTabla { nomTabla = nombreTabla, esAuditada = false };
                    auditTablaDao.crearTabla(instancia,numEmpresa, tabla);
                }
                return tabla;
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                throw new Exception(string.Format("Error al verificar la tabla {0}", nombreTabla), ex);
            }
        }
        #region getListaTablasComun
        /// <summary>
        /// Obtiene la lista de tablas que se está auditando.
        /// </summary>
        /// <param name="instancia">La instancia</param>
        /// <returns>Un list string con la lista de tablas</returns>
        public List<string> getListaTablasAuditadasComun(string instancia)
        {
            return getListaTablasAuditadas(instancia, null);
        }
        #endregion
        #region getListaTablasAuditadasEmpresa
        /// <summary>
        /// Obtiene la lista de tablas que se está auditando.
        /// </summary>
        /// <param name="instancia">La instancia</param>
        /// <returns>Un list string con la lista de tablas</returns>
        public List<string> getListaTablasAuditadasEmpresa(string instancia, int numEmpresa)
        {
            return getListaTablasAuditadas(instancia, numEmpresa);
        }
        #endregion
        private List<string> getListaTablasAuditadas(string instancia, int? numEmpresa)
        {
            try
            {
                return auditTablaDao.getListaTablasAuditadas(instancia, numEmpresa);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                throw new Exception("Error al obtener la lista de tablas auditadas", ex);
            }
        }
        #region DesauditarTablasComun
        /// <summary>
        /// Marca todas las tablas como no auditadas.
        /// </summary>
        /// <param name="instancia">La instancia</param>
        public void DesauditarTablasComun(string instancia)
        {
            DesauditarTablas(instancia, null);
        }
        #endregion
        #region DesauditarTablasEmpresa
        /// <summary>
        /// Marca todas las tablas como no auditadas.
        /// </summary>
        /// <param name="instancia">La instancia</param>
        public void DesauditarTablasEmpresa(string instancia,int numEmpresa)
        {
            DesauditarTablas(instancia, numEmpresa);
        }
        #endregion
        /// <summary>
        /// Sets every table in the chosen scope to not audited; entries are kept, not deleted.
        /// </summary>
        private void DesauditarTablas(string instancia, int? numEmpresa)
        {
            try
            {
                auditTablaDao.desauditarTablas(instancia, numEmpresa);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                throw new Exception("Error al marcar tablas como no auditables.", ex);
            }
        }
        #region AuditarCampoTablaComun
        public void auditarCampoTablaComun(string instancia, string nomTabla, string nomCampo, bool auditar)
        {
            auditarCampo(instancia, null, nomTabla, nomCampo, auditar);
        }
        #endregion
        #region AuditarCampoTablaEmpresa
        public void auditarCampoTablaEmpresa(string instancia, int numEmpresa, string nomTabla, string nomCampo, bool auditar)
        {
            auditarCampo(instancia, numEmpresa, nomTabla, nomCampo, auditar);
        }
        #endregion
        /// <summary>
        /// Realiza la auditoría del campo indicado.
        /// </summary>
        /// <param name="instancia">La instancia</param>
        /// <param name="nombreTabla">El nombre de la tabla</param>
        /// <param name="nombreCampo">El nombre del campo</param>
        /// <param name="auditar">True or False para realizar la auditoría o no.</param>
        private void auditarCampo(string instancia, int? numEmpresa, string nombreTabla, string nombreCampo, bool auditar)
        {
            try
            {
                //Verifica / crea la entrada de la tabla
                var tabla = FactoriaDAOs.AuditCampoDao.buscarCampoPorNombre(instancia, numEmpresa, nombreTabla, nombreCampo);
                
                if (tabla == null)
                {
                    tabla = new auditCampo { nomTabla = nombreTabla, nomCampo = nombreCampo, esAuditado = auditar };
                    FactoriaDAOs.AuditCampoDao.crearCampo(instancia, numEmpresa, tabla);
                }
                else if (tabla.esAuditado != auditar)
                {
                    //Actualiza el valor
                    tabla.esAuditado = auditar;
                    FactoriaDAOs.AuditCampoDao.actualizarCampo(instancia, numEmpresa, tabla);
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                throw new Exception(string.Format("Error al actualizar el campo {0}.{1}", nombreTabla, nombreCampo), ex);
            }
        }
        public DataTable ObtenerAuditCamposEmpresa(string instancia, int numEmpresa)
        {
            try
            {
                return FactoriaDAOs.AuditCampoDao.leerAuditCamposEmpresa(instancia,numEmpresa);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                throw new Exception("Error al leer AuditCampos", ex);
            }
        }
        public DataTable ObtenerAuditCamposComun(string instancia)
        {
            try
            {
                return FactoriaDAOs.AuditCampoDao.leerAuditCamposComun(instancia);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                throw new Exception("Error al leer AuditCampos", ex);
            }
        }
        #region ObtenerTodosLosAuditCampos
        /// <summary>
        /// Obtiene el datatable con todas las columnas a auditar, uniendo tablas comunes y empresa destino
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <returns></returns>
        public DataTable ObtenerTodosLosAuditCampos(string instancia,int numEmpresa)
        {
            try
            {
                return FactoriaDAOs.AuditCampoDao.leerAuditCampos(instancia, numEmpresa);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                throw new Exception("Error al leer la tabla AuditCampos", ex);
            }
        }
        #endregion
        /// <summary>
        /// Lee los campos a auditar de una tabla en concreto, bien sea de la BD común o de la empresa indicada
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <returns></returns>
        public DataTable leerAuditCamposTabla(string instancia, int? numEmpresa, string nomTabla)
        {
            try
            {
                return FactoriaDAOs.AuditCampoDao.leerAuditCamposTabla(instancia,numEmpresa,nomTabla);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                throw new Exception("Error al leer la tabla AuditCampos", ex);
            }
        }
        #region setEstadoCampo
        /// <summary>
        /// Establece el estado del campo.
        /// </summary>
        /// <param name="instancia">La instancia</param>
        /// <param name="idAuditCampo">El id del campo a modificar</param>
        /// <param name="auditar">True or False para activar o no la auditoría del campo</param>
        public void setEstadoCampoComun(string instancia, int idAuditCampo , bool auditar)
        {
            setEstadoCampo(instancia, null, idAuditCampo, auditar);
        }
        #endregion
        #region setEstadoCampoEmpresa
        /// <summary>
        /// Establece el estado del campo.
        /// </summary>
        /// <param name="instancia">La instancia</param>
        /// <param name="idAuditCampo">El id del campo a modificar</param>
        /// <param name="auditar">True or False para activar o no la auditoría del campo</param>
        public void setEstadoCampoEmpresa(string instancia,int? numEmpresa, int idAuditCampo, bool auditar)
        {
            setEstadoCampo(instancia, numEmpresa,idAuditCampo, auditar);
        }
        #endregion
        private void setEstadoCampo(string instancia,int? numEmpresa, int idAuditCampo , bool auditar)
        {
            try
            {
                auditCampoDao.setEstadoCampo(instancia, numEmpresa, idAuditCampo, auditar);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                throw new Exception(string.Format("Error al fijar el estado del campo con id {0}", idAuditCampo), ex);
            }
        }
        #region verificarCampoTablaComun
        /// <summary>
        /// Verifica si el campo esta ya en la tabla AuditCampos y , si no , la inserta con el valor de esAuditado a false.
        /// Devuelve el campo que debe ser auditado(con administrador)
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="nomTabla"></param>
        /// <param name="nomCampo"></param>
        /// <returns></returns>
        public auditCampo verificarCampoTablaComun(string instancia, string nomTabla, string nomCampo)
        {
            return verificarCampo(instancia, null, nomTabla, nomCampo);
        }
        #endregion
        #region verificarCampoTablaEmpresa
        /// <summary>
        /// Verifica si el campo esta ya en la tabla AuditCampos y , si no , la inserta con el valor de esAuditado a false.
        /// Devuelve el campo que debe ser auditado(con administrador)
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="nomTabla"></param>
        /// <param name="nomCampo"></param>
        /// <returns></returns>
        public auditCampo verificarCampoTablaEmpresa(string instancia,int numEmpresa, string nomTabla, string nomCampo)
        {
            return verificarCampo(instancia, numEmpresa, nomTabla, nomCampo);
        }
        #endregion
        /// <summary>
        /// Never returns null: a missing field is inserted with esAuditado false and returned.
        /// </summary>
        private auditCampo verificarCampo(string instancia, int? numEmpresa, string nombreTabla, string nombreCampo)
        {
            try
            {
                var campo = auditCampoDao.buscarCampoPorNombre(instancia, numEmpresa, nombreTabla, nombreCampo);

                if (campo == null)
                {
                    campo = new auditCampo { nomTabla = nombreTabla, nomCampo = nombreCampo, esAuditado = false };
                    auditCampoDao.crearCampo(instancia, numEmpresa, campo);
                }
                return campo;
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                throw new Exception(string.Format("Error al verificar el campo {0}.{1}", nombreTabla, nombreCampo), ex);
            }
        }
        #region DesauditarCamposComun
        /// <summary>
        /// Marca todos los campos como no auditados.
        /// </summary>
        /// <param name="instancia">La instancia</param>
        public void DesauditarCamposComun(string instancia)
        {
            DesauditarCampos(instancia, null);
        }
        #endregion
        #region DesauditarCamposEmpresa
        /// <summary>
        /// Marca todos los campos como no auditados.
        /// </summary>
        /// <param name="instancia">La instancia</param>
        public void DesauditarCamposEmpresa(string instancia,int numEmpresa)
        {
            DesauditarCampos(instancia, numEmpresa);
        }
        #endregion
        private void DesauditarCampos(string instancia, int? numEmpresa)
        {
            try
            {
                auditCampoDao.DesauditarCampos(instancia, numEmpresa);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                // The original exception is not kept as inner; only the log has the details.
                throw new Exception("Error al marcar campos como no auditables.");
            }
        }
        /// <summary>
        /// Devuelve el datatable con todas las fichas donde se ha realizado algún cambio en los datos.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <returns></returns>
        public DataTable LeerDatosLog(string instancia, int? numEmpresa = null,DateTime? fechaDesde = null)
        {
            try
            {
                return FactoriaDAOs.LogsDao.LeerDatosLog(instancia, numEmpresa, fechaDesde);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                throw new Exception("Error al obtener los datos de auditoría");
            }
        }
        #region leerPaginaLogComun
        /// <summary>
        /// Devuelve los datos paginados desde un punto en concreto.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="nomTabla"></param>
        /// <param name="condicion"></param>
        /// <param name="maxRegistros"></param>
        /// <param name="maxId"></param>
        /// <returns></returns>
        public paginaDatos leerPaginaLogComun(string instancia, string nomTabla , string condicion, int maxRegistros , int? maxId)
        {
            return leerPaginaLog(instancia, null, nomTabla, condicion, maxRegistros, maxId);
        }
        #endregion
        #region leerPaginaLogEmpresa
        /// <summary>
        /// Devuelve los datos paginados desde un punto en concreto.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="nomTabla"></param>
        /// <param name="condicion"></param>
        /// <param name="maxRegistros"></param>
        /// <param name="maxId"></param>
        /// <returns></returns>
        public paginaDatos leerPaginaLogEmpresa(string instancia, int numEmpresa, string nomTabla, string condicion, int maxRegistros, int? maxId)
        {
            return leerPaginaLog(instancia,numEmpresa, nomTabla, condicion, maxRegistros, maxId);
        }
        #endregion
        /// <summary>
        /// Keyset paging on the "id" column: maxId is the boundary from the previous page and null
        /// starts from the beginning. No try/catch here, so DAO exceptions reach the caller
        /// unchanged.
        /// </summary>
        private paginaDatos leerPaginaLog(string instancia, int? numEmpresa, string nomTabla, string condicion, int maxRegistros, int? maxId)
        {
            return baseDatosDao.leerPaginaTabla(instancia, numEmpresa, nomTabla, condicion, maxRegistros, "id", maxId);
        }

        #region Log
        /// <summary>
        /// Crea un nuevo log en la tabla correspondiente y devuelve el id creado.
        /// </summary>
        /// <param name="instancia">La instancia a la BBDD</param>
        /// <param name="numEmpresa">El número de la empresa</param>
        /// <param name="log">El log a crear</param>
        /// <returns>El id del log creado.</returns>
        public int CrearLog(string instancia, int? numEmpresa, log log)
        {
            try
            {
                return logsDao.CrearAuditlog(instancia, numEmpresa, log);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                throw new Exception("Error al crear Log");
            }
        }

        public void EliminarLog(string instancia, int numEmpresa, int id)
        {
            try
            {
                logsDao.eliminarAuditlog(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                throw new Exception("Error al eliminar Log");
            }
        }
        /// <summary>
        /// Elimina todos los logs hasta un id concreto
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="id"></param>
        public bool EliminarLogsHastaId(string instancia, int numEmpresa, int id)
        {
            try
            {
                logsDao.EliminarLogsHastaId(instancia, numEmpresa, id);
                return true;
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                return false;
            }
        }
        public void ActualizarLog(string instancia, int numEmpresa, log auditLog)
        {
            try
            {
                logsDao.actualizarAuditlog(instancia, numEmpresa, auditLog);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                throw new Exception("Error al actualizar Log");
            }
        }

        public log BuscarLog(string instancia, int numEmpresa, int id)
        {
            try
            {
                return logsDao.buscarAuditlog(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                throw new Exception("Error al buscar Log");
            }
        }
        #endregion
    }
}
