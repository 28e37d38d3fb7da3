/*
 * Wraps the visualizacion data access object with a service layer that reads, inserts, updates and
 * deletes visualizacion records, which pair a field (IdCampos) with a panel (IdPaneles) for one
 * instance and company number, with visibility and order values. Most methods forward their
 * arguments to FactoriaDAOs.VisualizacionDao. When that call fails, they log the full exception at
 * ERROR level and throw a new Exception carrying only a fixed Spanish message, so callers see just
 * that message. actualizarVisualizacionPestaña works as an upsert: it searches first, then either
 * updates or inserts. obtenerVisualizaciones turns a panel's list into a dictionary indexed by the
 * key struct.
 */
using Modelo.Configuracion;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using Modelo.Servicios.ServicioClientes;
using System;
using System.Collections.Generic;
using static Modelo.Configuracion.Visualizacion;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;

namespace Modelo.Servicios.ServicioVisualizacion
{
    public class ServicioVisualizacion
    {
        #region Operaciones por BBDD
        /// <summary>
        /// Returns whatever the DAO finds for one field in one panel. aplicarTipoEntidad is passed
        /// straight through, and its default of false is what the other callers of this method get.
        /// </summary>
        public visualizacion buscarVisualizacionPestaña(string instancia, int numEmpresa, IdCampos idCampo, IdPaneles idPanel, string tipoEntidad, tipoCliente tipobd, bool aplicarTipoEntidad = false)
        {
            try
            {
                return FactoriaDAOs.VisualizacionDao.buscarVisualizacion(instancia, numEmpresa, idCampo, idPanel, tipoEntidad, tipobd, aplicarTipoEntidad);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar la visualizacion de la pestaña");
            }
        }

        /// <summary>
        /// Upsert. It searches with aplicarTipoEntidad set to true and updates with the same
        /// tipoEntidad and tipobd filters when a record exists. Otherwise it inserts one, and only
        /// in that case is descripcion used. A failure inside the search is logged twice, once
        /// there and once here, and the caller receives this method's message.
        /// </summary>
        public void actualizarVisualizacionPestaña(string instancia, int numEmpresa, IdCampos idCampo, IdPaneles idPanel, bool visible, int orden, string descripcion, string tipoEntidad = null, tipoCliente tipobd = tipoCliente.Todos)
        {
            try
            {
                visualizacion visualizacion = buscarVisualizacionPestaña(instancia, numEmpresa, idCampo, idPanel, tipoEntidad, tipobd, true);
                if(visualizacion != null)
                    FactoriaDAOs.VisualizacionDao.actualizarVisualizacion(instancia, numEmpresa, idCampo, idPanel, visible, orden, tipoEntidad, tipobd, true);
                else
                    insertarVisualizacion(instancia, numEmpresa, idCampo, idPanel, visible, orden, descripcion, tipobd, tipoEntidad);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new System.Exception("Error al actualizar la visualizacion de la pestaña");
            }
        }

        /// <summary>
        /// Overload that takes tipoCliente before visible. It forwards to the main insert with a
        /// null tipoEntidad.
        /// </summary>
        public void insertarVisualizacion(string instancia, int numEmpresa, IdCampos idCampo, IdPaneles idPanel, tipoCliente tipo, bool visible, int orden, string descripcion)
        {
            insertarVisualizacion(instancia, numEmpresa, idCampo, idPanel, visible, orden, descripcion, tipo, null);
        }

        public void insertarVisualizacion(string instancia, int numEmpresa, IdCampos idCampo, IdPaneles idPanel, bool visible, int orden, string descripcion, tipoCliente tipobd = tipoCliente.Todos, string tipoEntidad = null)
        {
            try
            {
                FactoriaDAOs.VisualizacionDao.insertarVisualizacion(instancia, numEmpresa, idCampo, idPanel, visible, orden, descripcion, tipoEntidad, tipobd);
                // The INFO entry is written only after the DAO insert returns. It records the
                // current Environment.StackTrace under the given instancia, so the log shows which
                // code path created the row.
                LogManager.RecordMessage(string.Format("[INSERT VISUALIZACION]--> idCampo: {0}, idPanel: {1}, descripcion: {2}, visible: {3} \n{4}", idCampo, idPanel, descripcion, visible, Environment.StackTrace), LogManager.MessageType.INFO, instancia);
            }
            catch(Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al insertar visualizacion");
            }
        }

        /// <summary>
        /// Inserts a complete visualizacion object and returns the DAO's int result unchanged.
        /// </summary>
        public int insertarVisualizacion(string instancia,int numEmpresa,visualizacion v)
        {
            try
            {
                return FactoriaDAOs.VisualizacionDao.insertarVisualizacion(instancia,numEmpresa, v);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al insertar visualizacion");
            }
        }

        /// <summary>
        /// tipo defaults to an empty string, not null, and is passed in the DAO's tipoEntidad
        /// position with the final flag set to true, as in the upsert above.
        /// </summary>
        public void actualizarVisualizacion(string instancia, int numEmpresa,IdCampos idCampo, IdPaneles idPanel, tipoCliente tipobd, bool visible, int orden, string tipo = "")
        {
            try
            {
                FactoriaDAOs.VisualizacionDao.actualizarVisualizacion(instancia, numEmpresa, idCampo, idPanel, visible, orden, tipo, tipobd, true);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar visualizacion");
            }
        }

        /// <summary>
        /// Calls the DAO's shorter update overload, which is given no tipoCliente or entity type.
        /// </summary>
        public void actualizarVisualizacion(string instancia, int numEmpresa, IdCampos idCampo, IdPaneles idPanel, bool visible, int orden)
        {
            try
            {
                FactoriaDAOs.VisualizacionDao.actualizarVisualizacion(instancia, numEmpresa, idCampo, idPanel, visible, orden);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar visualizacion");
            }
        }

        /// <summary>
        /// Has no try/catch, so DAO exceptions reach the caller unchanged and are not logged here.
        /// The DAO receives a null entity type and false for the entity-type flag.
        /// </summary>
        public visualizacion buscarVisualizacion(string instancia, int numEmpresa, IdCampos idCampo, IdPaneles idPanel, tipoCliente tipo)
        {
            return FactoriaDAOs.VisualizacionDao.buscarVisualizacion(instancia, numEmpresa, idCampo, idPanel, null, tipo, false);
        }

        /// <summary>
        /// Also unwrapped. The tipoCliente enum is cast to its underlying int before it reaches the
        /// DAO.
        /// </summary>
        public List<visualizacion> buscarVisualizacion(string instancia, int numEmpresa, IdPaneles idPanel, tipoCliente tipobd,bool ordenar = false, string tipo = "")
        {
            return FactoriaDAOs.VisualizacionDao.buscarVisualizacion(instancia, numEmpresa, idPanel, (int)tipobd, ordenar,tipo);
        }
        
        /// <summary>
        /// Same lookup as the overload above but with a raw int type, and failures are logged and
        /// replaced by a generic exception.
        /// </summary>
        public List<visualizacion> buscarVisualizacion(string instancia, int numEmpresa, IdPaneles idPanel, int tipo, bool ordenar = false)
        {
            try
            {
                return FactoriaDAOs.VisualizacionDao.buscarVisualizacion(instancia, numEmpresa, idPanel, tipo, ordenar);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar visualizacion");
            }
        }

        /// <summary>
        /// Both filters are optional and forwarded as given, including null for either one.
        /// </summary>
        public List<visualizacion> buscarVisualizacion(string instancia, int numEmpresa, IdPaneles idPanel, string tipoOpor = null, tipoCliente? tipobd = null)
        {
            try
            {
                return FactoriaDAOs.VisualizacionDao.buscarVisualizacion(instancia, numEmpresa, idPanel, tipoOpor, tipobd);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar visualizacion");
            }
        }

        /// <summary>
        /// Composite dictionary key for obtenerVisualizaciones. As a struct with no Equals
        /// override, it uses the default value-type equality, which compares all three fields. Two
        /// keys with the same field, panel and tipoCliente are therefore the same key.
        /// </summary>
        public struct key
        {
            public IdCampos idCampo;
            public IdPaneles idPanel;
            public tipoCliente tipobd;
            public key(IdCampos idCampo, IdPaneles idPanel, tipoCliente tipobd)
            {
                this.idCampo = idCampo;
                this.idPanel = idPanel;
                this.tipobd = tipobd;
            }
        }

        /// <summary>
        /// For example, a list holding field A and field B of one panel and one tipoCliente becomes
        /// a dictionary with two entries. An empty list gives an empty dictionary.
        /// </summary>
        public Dictionary<key, visualizacion> obtenerVisualizaciones(string instancia, int numEmpresa, IdPaneles idPanel, tipoCliente tipobd)
        {
            try
            {
                List<visualizacion> list = FactoriaDAOs.VisualizacionDao.buscarVisualizacion(instancia, numEmpresa, idPanel, (int)tipobd);
                Dictionary<key, visualizacion> listDic = new Dictionary<key, visualizacion>();
                foreach (visualizacion item in list)
                {
                    // Dictionary.Add throws ArgumentException when two rows share the same field,
                    // panel and tipoCliente. The catch below turns that into "Error al buscar
                    // visualizacion", as it does for a null list from the DAO, where the foreach
                    // throws NullReferenceException.
                    listDic.Add(new key(item.idCampo, item.idPanel, item.tipobd), item);
                }

                return listDic;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar visualizacion");
            }
        }

        /// <summary>
        /// Deletes by instance, company and panel only, with no tipoCliente or entity-type filter.
        /// </summary>
        public void eliminarVisualizacionesPanel(string instancia, int numEmpresa, IdPaneles idPanel)
        {
            try
            {
                FactoriaDAOs.VisualizacionDao.eliminarVisualizacionesPanel(instancia, numEmpresa, idPanel);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar las visualizaciones.");
            }
        }

        /// <summary>
        /// Narrower delete that also passes tipobd and an optional entity type, which defaults to
        /// null.
        /// </summary>
        public void eliminarVisualizacionesPanel(string instancia, int numEmpresa, IdPaneles idPanel, tipoCliente tipobd, string tipoEntidad = null)
        {
            try
            {
                FactoriaDAOs.VisualizacionDao.eliminarVisualizacionesPanel(instancia, numEmpresa, idPanel, tipobd, tipoEntidad);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar las visualizaciones.");
            }
        }

        /// <summary>
        /// idCampo is a plain int here rather than IdCampos, so callers can pass any integer value.
        /// </summary>
        public void eliminarVisualizacion(string instancia, int numEmpresa, int idCampo, int? tipo = null)
        {
            try
            {
                // With tipo, only the field's rows of that type are deleted.
                FactoriaDAOs.VisualizacionDao.eliminarVisualizacion(instancia, numEmpresa, idCampo, tipo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar las visualizaciones.");
            }
        }
        #endregion
    }
}
