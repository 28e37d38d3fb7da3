/*
 * Service layer for collection forecasts, payment terms (plazosc and their lines) and collection
 * days (diascobro). Most methods forward to the collections DAO, reached either through the
 * cobrosDao field or through FactoriaDAOs.CobrosDAO. On failure they log the full exception text
 * and throw a new Exception with a fixed Spanish message, so callers see only that message and not
 * the original type or stack. A few methods hold real logic: building a forecast line from a
 * segcli record, choosing a cash account through a chain of fallbacks, loading receipt typology
 * values (seeding storage from a file when it is empty), and deciding whether an unpaid flag may
 * change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs;
using Modelo.DAOs.CobrosDao;
using Modelo.Entidades;
using Modelo.Factorias;
using static Modelo.Factorias.Servicios;
using Modelo.Logs;
using Modelo.Servicios.ServicioContabilidad;
using Modelo.Servicios.ServicioOdontogramas;

namespace Modelo.Servicios.ServicioCobros
{
    public partial class ServicioCobros
    {
        /// <summary>
        /// Removes the link between a collection forecast and a partial collection. The original
        /// exception is logged but not attached to the one thrown, so only the fixed message
        /// reaches the caller.
        /// </summary>
        public void quitarRelacionCobroParcial(string instancia, int numEmpresa, int idprevcobros)
        {
            try
            {
                this.cobrosDao.quitarRelacionCobroParcial(instancia, numEmpresa, idprevcobros);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al quitar relación con cobro parcial");
            }
        }

        /// <summary>
        /// Static check that needs no instance or database. It returns true only when the
        /// configured program version is CRMformacion or CRMguarderías, and it reads the
        /// configuration on every call.
        /// </summary>
        public static bool MostrarCobrosRelExpAlumno()
        {
            return ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.CRMformacion ||
                   ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.CRMguarderías;
        }

        /// <summary>
        /// Returns the DAO's DataTable of forecast lines for the given id. The error text is the
        /// same one used by the other forecast loaders below, so a logged failure is told apart
        /// only by its stack trace.
        /// </summary>
        public DataTable obtenerLineasCobrosParaTPV(string instancia, int numEmpresa, int id)
        {
            try
            {
                return this.cobrosDao.obtenerLineasCobrosParaTPV(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al cargar las previsiones");
            }
        }

        /// <summary>
        /// Loads the ticket-related forecasts for the company as a DataTable. The DAO builds the
        /// rows.
        /// </summary>
        public DataTable obtenerPrevisionesTickets(string instancia, int numEmpresa)
        {
            try
            {
                return this.cobrosDao.obtenerPrevisionesTickets(instancia, numEmpresa);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al cargar las previsiones");
            }
        }
        /// <summary>
        /// Looks up a single forecast by ticket number. The DAO decides what comes back when no
        /// forecast matches.
        /// </summary>
        public prevcobros obtenerPrevisionTicket(string instancia, int numEmpresa, int numticket)
        {
            try
            {
                return this.cobrosDao.obtenerPrevisionTicket(instancia, numEmpresa, numticket);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al cargar las previsiones");
            }
        }

        /// <summary>
        /// Builds one forecast line from a client follow-up record (segcli) and inserts it under
        /// forecast idprevcobro. VAT and withholding rates come from the client's accounts in the
        /// given fiscal year. Any failure in the chain, including a missing client, surfaces as the
        /// generic forecast-loading error.
        /// </summary>
        public void GenerarCobroDeSegCli(string instancia, int numEmpresa, segcli actu, int idprevcobro,int ejercicio)
        {
            // Kept as an int, but dividing a decimal by it still gives decimal division. So 21 /
            // 100 yields 0.21, not integer 0.
            int cienporcien = 100;
            try
            {
                tipoiva iva = null;
                tipoirpf irpf = null;
                // The client is found by actu.icodcli. If the lookup gives null, the next line
                // throws, and the catch below turns that into the generic error.
                clientes cliente = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, actu.icodcli, true);
                // Each account is resolved for the chosen ejercicio. A null account leaves its tax
                // object null, and the matching rate then falls back to 0 below.
                cuentas ctaIva = this.ServicioContabilidad.ObtenerCuentaContable(instancia, numEmpresa, cliente.ctaiva, ejercicio);
                cuentas ctaIrpf = this.ServicioContabilidad.ObtenerCuentaContable(instancia, numEmpresa, cliente.ctairpf, ejercicio);
                if (ctaIva!=null) { 
                    iva=this.ServicioContabilidad.getTipoIva(instancia, numEmpresa, ejercicio, (Int32)ctaIva.idiva);
                }
                if (ctaIrpf != null)
                {
                    irpf = this.ServicioContabilidad.getTipoIrpf(instancia, numEmpresa, ejercicio, (Int32)ctaIrpf.idirpf);
                }
                
                var lin = new lineprevcobros();
                // The line's file number is taken from the client code on the follow-up record.
                lin.inumexp = actu.icodcli;
                lin.fecha = actu.dfechaact;
                lin.idprevcobros = idprevcobro;
                lin.concepto = actu.sactuacion;
                lin.ctaiva = cliente.ctaiva;
                if (iva != null)
                {
                    lin.poriva = (decimal)iva.iva;
                }
                else {
                    lin.poriva = 0;
                }
                if (irpf != null)
                {
                    lin.porirpf = (decimal)irpf.irpf;
                }
                else {
                    lin.porirpf = 0;
                }
                
                // The income account is the client's bank/cash account, not a sales account.
                lin.ctaingreso = cliente.ctabancocaja;
                // The base is the whole follow-up price, not price times units. The unit price is
                // derived from it instead.
                lin.baseimp = actu.precio;
                // A null unit count defaults to 1. A stored 0 would make the next division throw
                // DivideByZeroException, which ends in the generic error.
                lin.unidades = actu.unidad ?? 1;
                // Example: precio 90 and unidad 3 give a unit price of 30, while baseimp stays 90.
                lin.fpreciounitario = actu.precio / (decimal)(lin.unidades);
                // Rates are held as percentages, so they are divided by 100. A
                // base of 200 at 21 gives 42 of VAT.
                lin.iva = lin.baseimp * (lin.poriva / cienporcien);
                lin.irpf = lin.baseimp * (lin.porirpf / cienporcien);
                // Withholding is subtracted and VAT added. A base of 200 at 21% VAT and 15%
                // withholding gives 200 + 42 − 30 = 212.
                lin.total = lin.baseimp + lin.iva - lin.irpf;
                
                // Runs before the insert, so any values it sets on lin are stored with the line.
                asignarDatosNuevaLineaPrevision(lin);
                
                this.cobrosDao.crearLineaPrevisionCobro(instancia, numEmpresa, lin);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al cargar las previsiones");
            }
        }


        #region plazosc
        /// <summary>
        /// Payment-term header operations go through FactoriaDAOs.CobrosDAO rather than the
        /// cobrosDao field. They log the exception text without the "Excepción no contemplada"
        /// prefix. The int returned here is whatever the DAO's create call returns.
        /// </summary>
        public int crearPlazosc(string instancia, int numEmpresa, plazosc plazosc)
        {
            try
            {
                return FactoriaDAOs.CobrosDAO.crearPlazosc(instancia, numEmpresa, plazosc);
            }
            catch (Exception exception)
            {
                LogManager.RecordMessage(exception.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear plazosc");
            }
        }

        /// <summary>
        /// Saves changes to an existing payment-term header. Failures become "Error al actualizar
        /// plazosc".
        /// </summary>
        public void actualizarPlazosc(string instancia, int numEmpresa, plazosc plazosc)
        {
            try
            {
                FactoriaDAOs.CobrosDAO.actualizarPlazosc(instancia, numEmpresa, plazosc);
            }
            catch (Exception exception)
            {
                LogManager.RecordMessage(exception.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar plazosc");
            }
        }

        /// <summary>
        /// The four association checks run outside the try, so their specific messages reach the
        /// caller unwrapped. Any exception raised by the checks themselves also propagates
        /// unchanged. When several links exist, the order decides the message: client record first,
        /// then issued invoice, received invoice and proforma. Only the delete itself is wrapped.
        /// </summary>
        public void eliminarPlazosc(string instancia, int numEmpresa, int id)
        {
            if (FactoriaDAOs.CobrosDAO.plazoAsociadoACliente(instancia, numEmpresa, id))
                throw new Exception("No se puede eliminar el registro porque está asociado a una Ficha");
            if (FactoriaDAOs.CobrosDAO.plazoAsociadoAFactura(instancia, numEmpresa, id))
                throw new Exception("No se puede eliminar el registro porque está asociado a una factura");
            if (FactoriaDAOs.CobrosDAO.plazoAsociadoAFacturaRecibida(instancia, numEmpresa, id))
                throw new Exception("No se puede eliminar el registro porque está asociado a una factura recibida");
            if (FactoriaDAOs.CobrosDAO.plazoAsociadoAProforma(instancia, numEmpresa, id))
                throw new Exception("No se puede eliminar el registro porque está asociado a una proforma");
            try
            {
                FactoriaDAOs.CobrosDAO.eliminarPlazosc(instancia, numEmpresa, id);
            }
            catch (Exception exception)
            {
                LogManager.RecordMessage(exception.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar plazosc");
            }
        }

        /// <summary>
        /// Fetches one payment-term header by id. The DAO decides what is returned when the id does
        /// not exist.
        /// </summary>
        public plazosc buscarPlazosc(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.CobrosDAO.buscarPlazosc(instancia, numEmpresa, id);
            }
            catch (Exception exception)
            {
                LogManager.RecordMessage(exception.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar plazosc");
            }
        }

        /// <summary>
        /// Returns the same payment terms as obtenerPlazosCobro, but as entity objects instead of a
        /// DataTable. Both share one error message.
        /// </summary>
        public List<plazosc> obtenerPlazosC(string instancia, int numEmpresa)
        {
            try
            {
                return FactoriaDAOs.CobrosDAO.ObtenerPlazosC(instancia, numEmpresa);
            }
            catch (Exception exception)
            {
                LogManager.RecordMessage(exception.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los plazos de cobro");
            }
        }

        /// <summary>
        /// DataTable form of the payment terms, for callers that bind rows directly.
        /// </summary>
        public DataTable obtenerPlazosCobro(string instancia, int numEmpresa)
        {
            try
            {
                return FactoriaDAOs.CobrosDAO.obtenerPlazosCobro(instancia, numEmpresa);
            }
            catch (Exception exception)
            {
                LogManager.RecordMessage(exception.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los plazos de cobro");
            }
        }

        /// <summary>
        /// Existence check by id. A DAO failure is wrapped rather than being reported as false.
        /// </summary>
        public bool ExistePlazosc(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.CobrosDAO.ExistePlazosc(instancia, numEmpresa, id);
            }
            catch (Exception exception)
            {
                LogManager.RecordMessage(exception.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar si existe plazo de cobro");
            }
        }
        #endregion

        #region lineplazosc
        /// <summary>
        /// Line operations for payment terms mirror the header ones. Unlike eliminarPlazosc,
        /// deleting a line runs no association checks first.
        /// </summary>
        public int crearLineplazosc(string instancia, int numEmpresa, lineplazosc lineplazosc)
        {
            try
            {
                return FactoriaDAOs.CobrosDAO.crearLineplazosc(instancia, numEmpresa, lineplazosc);
            }
            catch (Exception exception)
            {
                LogManager.RecordMessage(exception.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear lineplazosc");
            }
        }

        /// <summary>
        /// Updates one payment-term line. Failures are logged and rethrown with a fixed message.
        /// </summary>
        public void actualizarLineplazosc(string instancia, int numEmpresa, lineplazosc lineplazosc)
        {
            try
            {
                FactoriaDAOs.CobrosDAO.actualizarLineplazosc(instancia, numEmpresa, lineplazosc);
            }
            catch (Exception exception)
            {
                LogManager.RecordMessage(exception.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar lineplazosc");
            }
        }

        /// <summary>
        /// Deletes a payment-term line by id directly through the DAO, with no check for records
        /// that use it.
        /// </summary>
        public void eliminarLineplazosc(string instancia, int numEmpresa, int id)
        {
            try
            {
                FactoriaDAOs.CobrosDAO.eliminarLineplazosc(instancia, numEmpresa, id);
            }
            catch (Exception exception)
            {
                LogManager.RecordMessage(exception.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar lineplazosc");
            }
        }

        /// <summary>
        /// Loads one payment-term line by its own id, not by its parent header.
        /// </summary>
        public lineplazosc buscarLineplazosc(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.CobrosDAO.buscarLineplazosc(instancia, numEmpresa, id);
            }
            catch (Exception exception)
            {
                LogManager.RecordMessage(exception.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar lineplazosc");
            }
        }

        /// <summary>
        /// Returns the lines of the header idPlazosc as a DataTable.
        /// </summary>
        public DataTable obtenerLineasPlazosCobroDataTable(string instancia, int numEmpresa, int idPlazosc)
        {
            try
            {
                return FactoriaDAOs.CobrosDAO.obtenerLineasPlazosCobroDataTable(instancia, numEmpresa, idPlazosc);
            }
            catch (Exception exception)
            {
                LogManager.RecordMessage(exception.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener las lineas de plazos de cobro");
            }
        }

        /// <summary>
        /// Entity-list form of the same lines as obtenerLineasPlazosCobroDataTable. Both share one
        /// error message.
        /// </summary>
        public List<lineplazosc> obtenerLineasPlazosCobro(string instancia, int numEmpresa, int idPlazosc)
        {
            try
            {
                return FactoriaDAOs.CobrosDAO.obtenerLineasPlazosCobro(instancia, numEmpresa, idPlazosc);
            }
            catch (Exception exception)
            {
                LogManager.RecordMessage(exception.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener las lineas de plazos de cobro");
            }
        }
        #endregion

        #region diascobro
        /// <summary>
        /// Collection-day headers follow the same create/update/delete/find pattern through
        /// FactoriaDAOs.CobrosDAO.
        /// </summary>
        public int crearDiascobro(string instancia, int numEmpresa, diascobro diascobro)
        {
            try
            {
                return FactoriaDAOs.CobrosDAO.crearDiascobro(instancia, numEmpresa, diascobro);
            }
            catch (Exception exception)
            {
                LogManager.RecordMessage(exception.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear diascobro");
            }
        }

        /// <summary>
        /// Updates a collection-day header. Failures become "Error al actualizar diascobro".
        /// </summary>
        public void actualizarDiascobro(string instancia, int numEmpresa, diascobro diascobro)
        {
            try
            {
                FactoriaDAOs.CobrosDAO.actualizarDiascobro(instancia, numEmpresa, diascobro);
            }
            catch (Exception exception)
            {
                LogManager.RecordMessage(exception.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar diascobro");
            }
        }

        /// <summary>
        /// Updates a single collection-day line. It reuses the header's update error message, so
        /// the log text does not show which of the two failed.
        /// </summary>
        public void actualizarLinediascobro(string instancia, int numEmpresa, linediascobro linediascobro)
        {
            try
            {
                FactoriaDAOs.CobrosDAO.actualizarLinediascobro(instancia, numEmpresa, linediascobro);
            }
            catch (Exception exception)
            {
                LogManager.RecordMessage(exception.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar diascobro");
            }
        }

        /// <summary>
        /// Deletes a collection-day header with no association checks, unlike eliminarPlazosc.
        /// </summary>
        public void eliminarDiascobro(string instancia, int numEmpresa, int id)
        {
            try
            {
                FactoriaDAOs.CobrosDAO.eliminarDiascobro(instancia, numEmpresa, id);
            }
            catch (Exception exception)
            {
                LogManager.RecordMessage(exception.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar diascobro");
            }
        }

        /// <summary>
        /// Loads one collection-day header by id.
        /// </summary>
        public diascobro buscarDiascobro(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.CobrosDAO.buscarDiascobro(instancia, numEmpresa, id);
            }
            catch (Exception exception)
            {
                LogManager.RecordMessage(exception.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar diascobro");
            }
        }

        /// <summary>
        /// Goes through cobrosDao.obtenerMaxOrden, whose name does not mention collection days. The
        /// error text is what ties it to the collection-day order.
        /// </summary>
        public int obtenerMaxOrdenCobro(string instancia, int numEmpresa)
        {
            try
            {
                return this.cobrosDao.obtenerMaxOrden(instancia, numEmpresa);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al recuperar orden de dia de cobro");
            }
        }

        /// <summary>
        /// Returns the highest order value recorded for payment terms, as computed by the DAO.
        /// </summary>
        public int obtenerMaxOrdenPlazos(string instancia, int numEmpresa)
        {
            try
            {
                return this.cobrosDao.obtenerMaxOrdenPlazos(instancia, numEmpresa);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al recuperar orden de plazo");
            }
        }

        /// <summary>
        /// Loads the lines of collection day iddiascobro. The error message is the one used for the
        /// max-order lookup, not a line-specific one.
        /// </summary>
        public List<linediascobro> obtenerLineDiasCobro(string instancia, int numEmpresa, int iddiascobro)
        {
            try
            {
                return this.cobrosDao.obtenerLinediascobro(instancia, numEmpresa, iddiascobro);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al recuperar orden de dia de cobro");
            }
        }

        /// <summary>
        /// Existence check for a collection day. DAO errors are wrapped instead of being treated as
        /// false.
        /// </summary>
        public bool ExisteDiascobro(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.CobrosDAO.ExisteDiascobro(instancia, numEmpresa, id);
            }
            catch (Exception exception)
            {
                LogManager.RecordMessage(exception.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar si existe el día de cobro");
            }
        }
        #endregion
        /// <summary>
        /// Overwrites only the concept text of forecast line id. The rest of the line is left to
        /// the DAO's update.
        /// </summary>
        public void actualizarConceptoLinePrevisionCobro(string instancia, int numEmpresa, int id, string concepto)
        {
            try
            {
                FactoriaDAOs.CobrosDAO.actualizarConceptoLinePrevisionCobro(instancia, numEmpresa, id, concepto);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al modificar el concepto de la previsión");
            }
        }
        /// <summary>
        /// The message is built once and used for both the log entry and the thrown exception, so
        /// the two always match. It logs through RecordError instead of RecordMessage.
        /// </summary>
        public DataRow BuscarActuAsociadaALinePrevcobro(string instancia, int numEmpresa, int idlineprevcobros)
        {
            try
            {
                return FactoriaDAOs.CobrosDAO.BuscarActuAsociadaALinePrevcobro(instancia, numEmpresa, idlineprevcobros);
            }
            catch (Exception e)
            {
                string mensaje = "Error al buscar la actuación asociada al cobro.";
                LogManager.RecordError($"{mensaje} {e.ToString()}");
                throw new Exception(mensaje);
            }
        }
        /// <summary>
        /// Returns the nullable concept id the DAO finds for the line. Failures are reported with
        /// the same message in the log and the thrown exception.
        /// </summary>
        public int? BuscarConceptoActuAsociadoALinePrevcobro(string instancia, int numEmpresa, int idlineprevcobros)
        {
            try
            {
                return FactoriaDAOs.CobrosDAO.BuscarConceptoActuAsociadoALinePrevcobro(instancia, numEmpresa, idlineprevcobros);
            }
            catch (Exception e)
            {
                string mensaje = "Error al buscar concepto asociado al cobro.";
                LogManager.RecordError($"{mensaje} {e.ToString()}");
                throw new Exception(mensaje);
            }
        }
        /// <summary>
        /// Copies the listed fields one by one into a new line. The id, parent forecast
        /// (idprevcobros) and date (fecha) are not copied and stay at their defaults until the
        /// caller sets them. No try/catch is used, so a null lin throws NullReferenceException
        /// straight to the caller.
        /// </summary>
        public lineprevcobros ClonarCabeceraLinePrevCobros(lineprevcobros lin)
        {
            lineprevcobros lineaClonada = new lineprevcobros();
            lineaClonada.baseimp = lin.baseimp;
            lineaClonada.bhonoarticulo = lin.bhonoarticulo;
            lineaClonada.bmovstock = lin.bmovstock;
            lineaClonada.bselloteauto = lin.bselloteauto;
            lineaClonada.codsubusu = lin.codsubusu;
            lineaClonada.concepto = lin.concepto;
            lineaClonada.ctaingreso = lin.ctaingreso;
            lineaClonada.ctairpf = lin.ctairpf;
            lineaClonada.ctaiva = lin.ctaiva;
            lineaClonada.fimportedcto = lin.fimportedcto;
            lineaClonada.fpreciounitario = lin.fpreciounitario;
            lineaClonada.icodclirelacionado = lin.icodclirelacionado;
            lineaClonada.idalmacen = lin.idalmacen;
            lineaClonada.idarticulo = lin.idarticulo;
            lineaClonada.ilineaexpalum = lin.ilineaexpalum;
            lineaClonada.iyearexpalum = lin.iyearexpalum;
            lineaClonada.inumexpalum = lin.inumexpalum;
            lineaClonada.idlineCor = lin.idlineCor;
            lineaClonada.inumexp = lin.inumexp;
            lineaClonada.iyear = lin.iyear;
            lineaClonada.irpf = lin.irpf;
            lineaClonada.iva = lin.iva;
            lineaClonada.origen = lin.origen;
            lineaClonada.pordctolinea = lin.pordctolinea;
            lineaClonada.porirpf = lin.porirpf;
            lineaClonada.poriva = lin.poriva;
            lineaClonada.porrecargo = lin.porrecargo;
            lineaClonada.serie = lin.serie;
            lineaClonada.tipo = lin.tipo;
            lineaClonada.tipounidad = lin.tipounidad;
            lineaClonada.total = lin.total;
            lineaClonada.totlineCor = lin.totlineCor;
            lineaClonada.unidades = lin.unidades;
            lineaClonada.lote = lin.lote;
            lineaClonada.notas = lin.notas;
            return lineaClonada;
        }

        /// <summary>
        /// Returns the allowed values for a receipt typology field. Only tipo 0 to 3 is served, and
        /// any other tipo returns an empty list without touching storage. Example: tipo 2 reads
        /// field "tipologia2" of table "recibos", and if nothing is stored it loads
        /// cboTipologiaFac2.dat. tipo 0 maps to "tipologiarecibo" and cboTipologiaRecibo.dat.
        /// </summary>
        public List<string> obtenerTipologiasRecibos(string instancia, int tipo)
        {
            var campo = tipo == 0 ?"tipologiarecibo": $"tipologia{tipo}";
            var tabla = "recibos";

            List<string> valores = new List<string>();
            if (tipo >= 0 && tipo < 4)  
            {
                // Values are looked up per instance only; no company number takes part in the
                // query.
                valores = Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, tabla, campo, true);
                // An empty stored list triggers seeding from the file. Each value read is written
                // back as a combovalores row, so later calls find it in storage and skip the file.
                if (valores.Count == 0)
                {
                    if(tipo==0)
                        valores = Configuracion.Parametr.obtenerContenidoFichero(instancia, $"cboTipologiaRecibo.dat", true, true);
                    else
                        valores = Configuracion.Parametr.obtenerContenidoFichero(instancia, $"cboTipologiaFac{tipo}.dat", true, true);

                    foreach (var valor in valores)
                    {
                        var nuevoValorCombo = new combovalores();
                        nuevoValorCombo.campo = campo;
                        nuevoValorCombo.tabla = tabla;
                        nuevoValorCombo.valor = valor;
                        Factorias.Servicios.ServicioComun.crearComboValores(instancia, nuevoValorCombo);
                    }
                }
            }
            return valores;
            
        }

        /// <summary>
        /// Removes the link between an odontogram record (idsegodont) and a forecast line. Both ids
        /// are passed so the DAO targets that one pair.
        /// </summary>
        public void eliminarTratamientosCobros(string instancia, int numEmpresa, int idsegodont,int idlineprevcobro)
        {
            try
            {
                FactoriaDAOs.CobrosDAO.eliminarTratamientosCobros(instancia, numEmpresa, idsegodont,idlineprevcobro);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar tratamientoscobros");
            }
        }
        /// <summary>
        /// Two steps: the DAO returns the nullable id of the odontogram record linked to the line,
        /// then ServicioOdontogramas loads that history record. With no link the method returns
        /// null without a second lookup. A failure in either step becomes the same wrapped error.
        /// </summary>
        public segodont GetSegOdontTratamientosCobros(string instancia, int numEmpresa,int idlineprevcobros)
        {
            try
            {
                var idOdontogramaTratamiento = FactoriaDAOs.CobrosDAO.GetIdTratamientosCobrosDeLineaCobro(instancia, numEmpresa, idlineprevcobros);
                if(idOdontogramaTratamiento!=null)
                    return Factorias.Servicios.ServicioOdontogramas.buscarHistorialOdontograma(instancia, numEmpresa, idOdontogramaTratamiento.Value);
                return null;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar segodont asociado al cobro");
            }
        }
        /// <summary>
        /// Picks the cash account by priority: the centre's ctaCaja when the company uses centres;
        /// otherwise the client's ctacobrocli; otherwise contfact from the account configuration
        /// for the fiscal year; and as a last resort an account built from base "570". There is no
        /// try/catch, so lookup errors reach the caller unchanged.
        /// </summary>
        public string obtenerCtaCaja(string instancia, int numEmpresa, clientes cliente, int ejercicio,centrospredef centro=null)
        {   
            var configContab = Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
            // A null company configuration makes the null-conditional comparison false. A null
            // centre, or one with id 0, gives 0. Either way the centre step is skipped.
            if (configContab?.bvercentros == 1 && (centro?.id ?? 0) > 0)
            {
                // A centre with an empty ctaCaja does not stop the search; control falls through
                // to the client.
                if (!string.IsNullOrEmpty(centro.ctaCaja))
                    return centro.ctaCaja;
            }
              
            if (cliente != null && !string.IsNullOrEmpty(cliente.ctacobrocli))
                return cliente.ctacobrocli;

            cueconta config;
            // A non-positive year is replaced before the configuration lookup. Example: with
            // ejercicio 0, the latest available year relative to the current calendar year is
            // used.
            if (ejercicio <= 0)
                ejercicio = Factorias.Servicios.ServicioComun.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, DateTime.Now.Year);
            config = Factorias.Servicios.ServicioComun.obtenerConfiguracionCuentas(instancia, numEmpresa, ejercicio);


            // A missing configuration or an empty contfact both fall through to the built account.
            if (!string.IsNullOrEmpty(config?.contfact))
                return config.contfact;

            // configContab is passed as it was read, even when it was null.
            // construirCuentaContable decides how base "570" becomes a full account.
            return Factorias.Servicios.ServicioFacturacion.construirCuentaContable(configContab, "570");
        }
        
        /// <summary>
        /// Passes the id list and the ordering flag to the DAO, which returns the forecasts in
        /// order. With the default false, the DAO chooses the order used instead of the collection
        /// date.
        /// </summary>
        public DataTable obtenerIdCobroOrdenado(string instancia,int numEmpresa,List<int> listaId, bool ordenarporfechacobro = false)
        {
            try
            {
                return this.cobrosDao.obtenerIdCobroOrdenado(instancia, numEmpresa, listaId,ordenarporfechacobro);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener las previsiones de cobro de una factura");
            }
        }
        /// <summary>
        /// Unlike the other wrappers, this logs with the instance and uses a bare throw. The caller
        /// gets the original exception with its stack trace intact.
        /// </summary>
        public bool actualizarINumCobro(string instancia,int numEmpresa,int id,int inumcobro)
        {
            try
            {
                return this.cobrosDao.actualizarINumCobro(instancia, numEmpresa, id, inumcobro);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Asks the DAO whether record id carries the odontogram collection mark. Errors are
        /// rethrown with a fixed message.
        /// </summary>
        public bool tieneMarcaCobroOdontograma(string instancia, int numEmpresa, int id)
        {
            try
            {
                return this.cobrosDao.tieneMarcaCobroOdontograma(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error tieneMarcaCobroOdontograma");
            }
        }
        /// <summary>
        /// Returns the DAO's answer on whether forecast id is a receipt already included in a
        /// remittance.
        /// </summary>
        public bool EsPrevCobroReciboRemesado(string instancia, int numEmpresa, int id)
        {
            try
            {
                return this.cobrosDao.EsPrevCobroReciboRemesado(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error EsPrevCobroRecibo");
            }
        }
        /// <summary>
        /// Returns true only when impagado is 1 and alcobro is not 1. mensaje is set before any
        /// return, so it is empty on success and explains the refusal otherwise.
        /// </summary>
        public bool EsEstaodImpagadoModificable(prevcobros prevision, out string mensaje)
        {
            try
            {
                mensaje = "";
                // A null prevision gives a null impagado, which is not 1. It therefore gets the
                // "not marked as unpaid" refusal instead of an exception.
                int? impagado = prevision?.impagado;
                if (impagado != 1)
                {
                    mensaje = "No se puede cambiar el estado de impagado porque no está marcado como impagado.";
                    return false;
                }
                int? cobrado = prevision?.alcobro;
                // A null alcobro counts as 0. Example: impagado 1 with alcobro null gives true,
                // while impagado 1 with alcobro 1 gives false with the "collected again" message.
                if (cobrado.GetValueOrDefault() == 1)
                {
                    mensaje = "No se puede cambiar el estado de impagado porque está marcado como vuelto a cobrar.";
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar si se puede cambiar el estado del impagado");
            }
        }
    }  
}    
