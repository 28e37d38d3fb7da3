/*
 * Manages one kind of service record, its links to other records, and a second set of CRUD calls
 * for predefined-action services, almost entirely by forwarding to a static data-access member
 * from the DAO factory's static import. Creating or updating a record can also create a stock
 * movement through a separate stock service when its bmovstock and bhonoarticulo flags both equal
 * 1; the update path first checks that no movement already exists for the record's id. Listing
 * methods return DataTables, and two of them turn the rows into entity lists. Most methods log any
 * exception at ERROR level and rethrow a new Exception with a fixed Spanish message.
 * crearSegclider and both crearServiciosActuacion overloads attach the original as inner
 * exception, and three methods have no handler of their own.
 */
namespace Modelo.Servicios.ServicioSegCliDer
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Logs;
    using Entidades;
    using static Factorias.FactoriaDAOs;
    /// <summary>
    /// No fields are kept; the stock-movement side effects are reached through the static
    /// Factorias.Servicios member on each call.
    /// </summary>
    public class ServicioSegCliDer
    {
        /// <summary>
        /// Adapta el método generado crearsegclider()
        /// </summary>
        /// <param name="segclider">La entidad segclider a crear</param>
        /// <returns>el id del segclider creado</returns>
        public int crearSegclider(string instancia, int numEmpresa, segclider segclider)
        {
            // Order matters here: the id returned by the create call is written back into the
            // entity before the stock step, so the movement is built from an entity that already
            // carries its new id.
            try
            {
                segclider.id = SegCliDerDaoSqlServer.crearSegclider(instancia, numEmpresa, segclider);

                //Variables de la entidad segcliden que genera el movimiento de stock
                if (segclider.bmovstock == 1 && segclider.bhonoarticulo == 1)
                {
                    // This runs only when both flags are exactly 1; any other value, including 0,
                    // skips it. It runs after the create call has returned, and this method does
                    // nothing to undo the created record if the movement call throws.
                    Factorias.Servicios.ServicioMovimientosStock.crearMovimientoStockDesdeSegclider(instancia,numEmpresa, segclider);
                }

                // Returns the same id that was stored on the entity, so the caller's object and
                // the return value agree.
                return segclider.id;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                // The original exception is passed as inner, so callers can inspect the cause as
                // well as read the log.
                throw new Exception("Error al crear segclider", ex);
            }
        }

        public void actualizarSegclider(string instancia, int numEmpresa, segclider segclider)
        {
            try
            {
                SegCliDerDaoSqlServer.actualizarSegclider(instancia, numEmpresa, segclider);

                // A movement is created only when both flags are 1 and none exists yet for
                // segclider.id, so saving the same record again does not add a second one through
                // this path. The existence query runs only when both flags pass, because &&
                // short-circuits, and the entity's id must already be set. Clearing either flag on
                // update leaves any existing movement untouched here.
                if (segclider.bmovstock == 1 && segclider.bhonoarticulo == 1 && !Factorias.Servicios.ServicioMovimientosStock.existeMovimientoStockSegclider(instancia, numEmpresa, segclider.id))
                {
                    Factorias.Servicios.ServicioMovimientosStock.crearMovimientoStockDesdeSegclider(instancia, numEmpresa, segclider);
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                // Unlike crearSegclider, the new exception carries no inner exception, so the
                // cause of a failed update or stock step is recorded only in the log.
                throw new Exception("Error al actualizar segclider");
            }

        }

        public void eliminarSegclider(string instancia, int numEmpresa, int id)
        {
            try
            {
                SegCliDerDaoSqlServer.eliminarSegclider(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar segclider");
            }
        }

        public segclider buscarSegclider(string instancia, int numEmpresa, int id)
        {
            try
            {
                return SegCliDerDaoSqlServer.buscarSegclider(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar segclider");
            }
        }


        /// <summary>
        /// This is the client overload: icodcli, dfechaact and linea identify the action. The
        /// overload with inumexp and iyear selects a case action instead, and C# chooses between
        /// them purely by argument count, five versus six.
        /// </summary>
        public DataTable getServiciosActuacion(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            try
            {
                return SegCliDerDaoSqlServer.getServiciosActuacion(instancia,numEmpresa,icodcli, dfechaact, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los servicios de una actuación de cliente");
            }
        }

        /// <summary>
        /// Uses the same key as the client getServiciosActuacion but calls the data layer's variant
        /// for services marked for charging.
        /// </summary>
        public DataTable getServiciosActuacionMarcaCobro(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            try
            {
                return SegCliDerDaoSqlServer.getServiciosActuacionMarcaCobro(instancia, numEmpresa, icodcli, dfechaact, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los servicios de una actuación de cliente con marca cobro");
            }
        }

        public DataTable getServiciosActuacion(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            try
            {
                return SegCliDerDaoSqlServer.getServiciosActuacion(instancia,numEmpresa,inumexp, iyear, dfechaact, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los servicios de una actuación de expediente");
            }
        }

        /// <summary>
        /// Case action overload: only the services of the action marked for charging, as the
        /// client overload above returns them.
        /// </summary>
        public DataTable getServiciosActuacionMarcaCobro(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            try
            {
                return SegCliDerDaoSqlServer.getServiciosActuacionMarcaCobro(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                // The message matches the one in the plain case overload, so only the log
                // distinguishes the two.
                throw new Exception("Error al obtener los servicios de una actuación de expediente");
            }
        }
        public DataTable getServiciosActuPredef(string instancia, int numEmpresa, int icodigoactupredef)
        {
            try
            {
                return SegCliDerDaoSqlServer.getServiciosActuPredef(instancia,numEmpresa,icodigoactupredef);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los servicios de una actuación predefinida");
            }
        }

        /// <summary>
        /// Builds entities from the rows of getServiciosActuPredef, so any data-layer failure is
        /// already logged and rethrown before this loop; an empty table yields an empty list.
        /// </summary>
        public List<Modelo.Entidades.segclider> getListaServiciosActuPredef(string instancia, int numEmpresa, int icodigoactupredef)
        {
            List<Modelo.Entidades.segclider> list = new List<segclider>();
            DataTable dtServiciosActu = getServiciosActuPredef(instancia, numEmpresa, icodigoactupredef);
            foreach (DataRow drservico in dtServiciosActu.Rows)
            {
                // A fresh entity for each row keeps the list items independent of one another.
                segclider servicioActu = new segclider();
                Entidades.IActuServicios.FillEntityWithDataRow(servicioActu, drservico);
                // This is set after the fill, so any id the fill assigned is replaced by -1 on
                // every item.
                servicioActu.id = -1;
                list.Add(servicioActu);


            }
            return list;
        }


        /// <summary>
        /// This is the client form: it hands the action key and icodigoactupredef to the data layer
        /// in one call. Nothing is returned, so callers learn of failure only through the rethrown
        /// exception, which keeps the cause as inner.
        /// </summary>
        public void crearServiciosActuacion(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea, int icodigoactupredef)
        {
            try
            {
                SegCliDerDaoSqlServer.crearServiciosActuacion(instancia, numEmpresa, icodcli, dfechaact, linea, icodigoactupredef);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR,instancia,"");
                throw new Exception("Error al crear los servicios de una actuación segcli", ex);
            }

        }

        /// <summary>
        /// This is the case form of the same call, keyed by inumexp and iyear instead of icodcli;
        /// its message ends in segexp rather than segcli, which tells the two apart in logs and for
        /// callers.
        /// </summary>
        public void crearServiciosActuacion(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea, int icodigoactupredef)
        {
            try
            {
                SegCliDerDaoSqlServer.crearServiciosActuacion(instancia, numEmpresa, inumexp,iyear, dfechaact, linea, icodigoactupredef);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al crear los servicios de una actuación segexp", ex);
            }

        }


        public DataTable buscarLinePrevSegclider(string instancia, int numEmpresa, int id)
        {
            try
            {
                return SegCliDerDaoSqlServer.buscarLinePrevSegclider(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar lineprev de segclider");
            }
        }


        /// <summary>
        /// Returns the int produced by the data layer for the new link between idsegclider and
        /// idlineprevcobros, unchanged.
        /// </summary>
        public int crearLinePrevSegclider(string instancia, int numEmpresa, int idsegclider, int idlineprevcobros)
        {
            try
            {
                return SegCliDerDaoSqlServer.crearLinePrevSegclider(instancia, numEmpresa, idsegclider, idlineprevcobros);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar lineprev de segclider");
            }
        }

        public DataTable buscarFacturaSegclider(string instancia, int numEmpresa, int id)
        {
            try
            {
                return SegCliDerDaoSqlServer.buscarFacturaSegclider(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar factura de segclider");
            }
        }

        public DataTable buscarCuencliSegclider(string instancia, int numEmpresa, int id)
        {
            try
            {
                return SegCliDerDaoSqlServer.buscarCuencliSegclider(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar cuencli de segclider");
            }
        }

        /// <summary>
        /// The linked entry is identified by icodclicuencli, dfechacuencli and lineacuencli, which
        /// are forwarded together with idsegclider; the int result comes straight from the data
        /// layer.
        /// </summary>
        public int crearCuencliSegclider(string instancia, int numEmpresa, int idsegclider, int icodclicuencli, DateTime dfechacuencli, int lineacuencli)
        {
            try
            {
                return SegCliDerDaoSqlServer.crearCuencliSegclider(instancia, numEmpresa, idsegclider, icodclicuencli, dfechacuencli, lineacuencli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar lineprev de segclider");
            }
        }

        public void ActualizarIdCobroMutuaSegclider(string instancia, int numEmpresa, int idconcepto, int idcontrolmutua)
        {
            // A zero or negative idcontrolmutua makes this a silent no-op. There is no try/catch
            // here, so data-layer exceptions reach the caller as thrown, without being logged.
            if (idcontrolmutua > 0)
                SegCliDerDaoSqlServer.ActualizarIdCobroMutuaSegclider(instancia, numEmpresa, idconcepto, idcontrolmutua);
        }

        /// <summary>
        /// Adapta el método generado crearactupredefservicios()
        /// </summary>
        /// <param name="actuPredefServicios">La entidad actupredefservicio a crear</param>
        /// <returns>el id del actupredefservicio creado</returns>
        public  int crearActupredefservicios(string instancia,int numEmpresa, actuPredefServicios actuPredefServicios)
        {
            // The CRUD methods from here on work on actuPredefServicios entities through the same
            // data-access member as the segclider methods, and none of them touches stock
            // movements.
            try
            {
                return SegCliDerDaoSqlServer.crearActupredefservicios(instancia, numEmpresa, actuPredefServicios);
            }
            catch(Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear actuPredefServicios");
            }
        }

        public  void actualizarActupredefservicios(string instancia, int numEmpresa, actuPredefServicios actuPredefServicios)
        {
            try
            {
                SegCliDerDaoSqlServer.actualizarActupredefservicios(instancia, numEmpresa, actuPredefServicios);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar actuPredefServicios");
            }

        }

        public  void eliminarActupredefservicios(string instancia, int numEmpresa, int id)
        {
            try
            {
                 SegCliDerDaoSqlServer.eliminarActupredefservicios(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar actuPredefServicios");
            }
        }

        public  actuPredefServicios buscarActupredefservicios(string instancia, int numEmpresa, int id)
        {
            try
            {
                return SegCliDerDaoSqlServer.buscarActupredefservicios(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar actuPredefServicios");
            }
        }

        /// <summary>
        /// Unlike getListaServiciosActuPredef, this maps rows with actuPredefServicios.FromDataRow
        /// and leaves ids as that mapping sets them. With no try/catch, data-layer exceptions reach
        /// the caller unlogged and unwrapped.
        /// </summary>
        public  List<actuPredefServicios> obtenerServiciosActuacionPredefinida(string instancia, int numEmpresa, int icodActu)
        {
            List<actuPredefServicios> list = new List<actuPredefServicios>();
            DataTable dt = SegCliDerDaoSqlServer.obtenerServiciosActuacionPredefinida(instancia, numEmpresa, icodActu);
            foreach (DataRow dr in dt.Rows)
                list.Add(actuPredefServicios.FromDataRow(dr));
            return list;
        }
    }
}
