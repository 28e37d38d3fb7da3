/*
 * Handles editing and deleting payment forecasts (prevcobros) and their lines, plus query wrappers
 * over the shared cobrosDao field. actualizarPrevisionCobro is the main path: it writes the
 * forecast first, then brings dependent records into line with the change. Those records are
 * automatic actions for newly unpaid forecasts, receipts chosen by payment method, removal or
 * addition of the collected mark, journal entries, proforma on-account totals and commissions.
 * actualizarLinePrevCobros inserts or updates lines and rebuilds their stock movements through the
 * static service factories. Most query methods log the original exception and throw a generic one,
 * so callers see only the message and not the cause.
 */
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Transactions;
using System.Data;
using Modelo.Logs;
using static Modelo.Factorias.Servicios;
using Modelo.Servicios.ServicioMovimientosStock;
using Modelo.Servicios.ServicioContabilidad;
using Modelo.DAOs.CobrosDao;
using ModificarDiario = Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario;

namespace Modelo.Servicios.ServicioCobros
{
    public partial class ServicioCobros
    {
        /// <summary>
        /// Deletes forecasts linked to a student in two passes: first the forecasts tied to each of
        /// the student's expalumnos records, then those found by three relational queries.
        /// </summary>
        public void EliminarPrevisionesCobroPendientesAlumno(string instancia, int numEmpresa, int idAlumno)
        {
            List<expalumnos> expsAlum = Modelo.Factorias.Servicios.ServicioExpedientes.BuscarExpalumnosPorAlumno(instancia, numEmpresa, idAlumno);

            foreach (var expAlum in expsAlum)
            {
                // This query returns forecast ids, which go straight to eliminarPrevisionCobro,
                // while the queries below return whole prevcobros entities.
                var prevCobrosRelacionados = cobrosDao.ObtenerPrevCobrosExpAlumno(instancia, numEmpresa, expAlum.inumexp, expAlum.iyear, expAlum.linea);

                if (prevCobrosRelacionados.Count > 0)
                {
                    foreach (var id_prev in prevCobrosRelacionados)
                    {
                        eliminarPrevisionCobro(instancia, numEmpresa, id_prev);
                    }
                }
            }

            // The three result sets (by student, by header student, and by course and student) are
            // concatenated as they come, and each returned entity is deleted by its id.
            List<prevcobros> previsionAlumno = new List<prevcobros>();
            previsionAlumno.AddRange(cobrosDao.BuscarPrevisionCobroRelacionadas(instancia, numEmpresa, CobrosDaoSqlServer.ConsultaPrevCobro.CobrosAlumno, idAlumno));
            previsionAlumno.AddRange(cobrosDao.BuscarPrevisionCobroRelacionadas(instancia, numEmpresa, CobrosDaoSqlServer.ConsultaPrevCobro.CobrosCabeceraAlumno, idAlumno));
            previsionAlumno.AddRange(cobrosDao.BuscarPrevisionCobroRelacionadas(instancia, numEmpresa, CobrosDaoSqlServer.ConsultaPrevCobro.CobrosCursoYAlumno, idAlumno));

            foreach (var previsionCobroAlumno in previsionAlumno)
            {
                //Eliminamos la prevision de cobro 
                eliminarPrevisionCobro(instancia, numEmpresa, previsionCobroAlumno.id);
            }
        }

        /// <summary>
        /// Le suma a ftotaln (Total factura) la diferencia entre el IVA de productos y IVA Hasta y lo que haya que sumar por decimales
        /// en la factura de gastos en sustitucion
        /// </summary>
        /// <param name="ftotaln"></param>
        /// <param name="fimporteiva"></param>
        /// <param name="fimporteirpf"></param>
        /// <param name="fimportedctov"></param>
        /// <returns></returns>
        private decimal AjustarBaseImpPorTotales(decimal ftotaln, decimal fimporteiva, decimal fimporteirpf, int fimportedctov)
        {
            // Este cálculo lo consideramos aqui para que se vea más claro de donde se saca.
            return decimal.Round(ftotaln, 2) - fimporteiva + fimporteirpf + fimportedctov;
        }

        /// <summary>
        /// Inserts or updates each line of a forecast, setting inumexp from icodcli and
        /// idprevcobros from id_prev first; a null list does nothing.
        /// </summary>
        public void actualizarLinePrevCobros(string instancia, int numEmpresa, List<lineprevcobros> lineprev, int id_prev, int icodcli, config configuracion)
        {
            if (lineprev != null)
            {
                foreach (var linea in lineprev)
                {
                    // Starts at -1 but is always replaced: by the id returned from the insert, or
                    // by the id of the stored line.
                    int idCreado = -1;
                    // A line counts as existing only if its id is found in the database; otherwise
                    // it is created with the id the DAO returns.
                    var lineadb = cobrosDao.obtenerLineaPrevisionCobro(instancia, numEmpresa, linea.id);
                    linea.inumexp = icodcli;
                    linea.idprevcobros = id_prev;

                    if (lineadb == null)
                        idCreado = cobrosDao.crearLineaPrevisionCobro(instancia, numEmpresa, linea);
                    else
                    {
                        // Only lines that already exist are rewritten from "ARTICULO" to
                        // "HONORARIO" with bhonoarticulo set to 1 before saving; new lines keep
                        // the type they came with.
                        if (linea.tipo == "ARTICULO")
                        {
                            linea.tipo = "HONORARIO";
                            linea.bhonoarticulo = 1;
                        }
                        linea.id = lineadb.id;
                        idCreado = linea.id;
                        cobrosDao.actualizarLineaPrevisionCobro(instancia, numEmpresa, linea);
                        // Removes the stock movements of the stored line, so the movement created
                        // below replaces the old one instead of being added next to it.
                        if (Modelo.Factorias.Servicios.ServicioMovimientosStock.existeMovimientoStrockLineCobro(instancia, numEmpresa, linea.id))
                            Modelo.Factorias.Servicios.ServicioMovimientosStock.eliminarMovimientosStockLineCobro(instancia, numEmpresa, linea.id);
                    }

                    // All three flags must equal 1. When articles are disabled in the
                    // configuration, movements deleted above for an existing line are not
                    // recreated.
                    if (configuracion.bverArticulos == 1 && linea.bhonoarticulo == 1 && linea.bmovstock == 1)
                        Modelo.Factorias.Servicios.ServicioMovimientosStock.crearMovimientoStockDesdeLineCobro(instancia, numEmpresa, linea, idCreado, icodcli);
                }
            }
        }

        /// <summary>
        /// Actualiza las previsiones de cobro
        /// </summary>
        /// <param name="prevision">La previsión a actualizar</param>
        /// <param name="prev_old">Los cambios realizados que hay que guardar en la previsión original</param>
        /// <param name="modificarDiario">Modifica el asiento contable asociado</param>
        public void actualizarPrevisionCobro(string instancia, int numEmpresa, prevcobros prevision, prevcobros prev_old, recibos recibo = null,
            ServicioContabilidad.ServicioContabilidad.ModificarDiario modificarDiario = ModificarDiario.NoDiario,
            bool comprobarRemesa = true, bool generarComisiones = false, bool actuTotACuenta = true)
        {
            // Any failure inside is logged and replaced by a generic exception, except that the
            // remittance message is raised again in the catch block.
            try
            {
                // Set to false only on the branch that calls cobrarPrevision, which skips the
                // final proforma update for the new values.
                bool actualizarTotacuenta = true;

                // Checked before the write so that a forecast in a remitted receipt is not saved;
                // passing comprobarRemesa as false skips this check and the receipt step below.
                if (previsionCobroPerteneceAReciboRemesado(instancia, numEmpresa, prevision.id) && comprobarRemesa)
                    throw new Exception("La previsión pertenece a un recibo remesado. Para editarla debe eliminar la remesa.");

                cobrosDao.actualizarPrevisionCobro(instancia, numEmpresa, prevision);

                // Creates the automatic action only when the forecast changes from not unpaid
                // (null or 0) to unpaid, and only if it has an expediente. A null codsubusu is
                // sent as 0.
                if (prev_old != null && (prev_old.impagado == null || prev_old.impagado == 0) && prevision.impagado == 1 && prevision.inumexp != null)
                {
                    var actuacion = new Auxiliar.HistorialCampos.ActuaciAutomaticaAux(instancia, numEmpresa, null, !(prevision.codsubusu is null) ? (int)prevision.codsubusu : 0,
                        Auxiliar.HistorialCampos.ActuaciAutomaticaAux.TipoActuaciAuto.CobroImpagado);

                    actuacion.CrearActuacionAutomatica((int)prevision.inumexp);
                }

                //Insertamos o actualizamos / Eliminamos el recibo
                if (comprobarRemesa)
                {
                    // A receipt-type payment method inserts or updates the receipt from the
                    // forecast; any other method deletes the forecast's receipt.
                    if (Modelo.Factorias.Servicios.ServicioFacturacion.EsFormaCobroRecibo(prevision.formapago))
                    {
                        Modelo.Factorias.Servicios.ServicioRecibos.actualizarReciboDePrevision(instancia, numEmpresa, recibo, prevision, true);
                    }
                    else
                    {
                        Modelo.Factorias.Servicios.ServicioRecibos.eliminarReciboDePrevision(instancia, numEmpresa, prevision.id);
                    }
                }

                if (prev_old != null)
                {
                    // When the forecast is un-collected, the collected mark is removed using the
                    // old collection date.
                    if (prev_old.cobrado == 1 && prevision.cobrado == 0)
                        quitarMarcaDeCobroAPrevisionDeCobro(instancia, numEmpresa, prevision, modificarDiario, prev_old.fechacobro);

                    // A null old cobrado is treated as 0, so old null with new 1 goes down the
                    // cobrarPrevision branch.
                    prev_old.cobrado = prev_old.cobrado ?? 0;
                    // May put the old payment method back on prevision if the forecast is in a
                    // remittance. The database write and receipt step have already run, so the
                    // reset only affects the object used from here on; the return value is
                    // ignored.
                    ComprobarFormaPagoCobro(instancia, numEmpresa, prev_old, prevision);

                    // Branches on whether the total or the collected state changed.
                    if (prev_old.total != prevision.total || prevision.cobrado != prev_old.cobrado)
                    {
                        // The new cobrado uses ?? 0 here because only the old value was normalised
                        // above.
                        if (prev_old.cobrado == 1 && (prevision.cobrado ?? 0) == 0)
                            modificarCobroPrevisionFactura(instancia, numEmpresa, prevision, prev_old);
                        else if (prev_old.cobrado == 0 && prevision.cobrado == 1)
                        {
                            actualizarTotacuenta = false;
                            // Collects the forecast with its own collection date, or today if it
                            // has none, and its total, or 0 if null. The commission flag is passed
                            // through to cobrarPrevision.
                            cobrarPrevision(instancia, numEmpresa, prevision, prevision.fechacobro ?? DateTime.Today, prevision.concepto, prevision.total ?? 0, prevision.ctacobrado, "", "", generarComisiones: generarComisiones);
                        }
                        else
                        {
                            // When the total changed but the collected state did not, an
                            // invoice-linked forecast has its invoice collection recalculated.
                            if (prevision.factura == 1)
                                modificarCobroPrevisionFactura(instancia, numEmpresa, prevision, prev_old);
                            // The journal entry is changed only when a mode is requested, both
                            // versions are collected, diariocobro is "S" and an entry number
                            // exists.
                            if (modificarDiario != ModificarDiario.NoDiario && prev_old.cobrado == 1 && prevision.cobrado == 1 && prevision.diariocobro == "S" && prevision.asientocobro != null)
                                Modelo.Factorias.Servicios.ServicioContabilidad.ModificarDiarioCobro(instancia, numEmpresa, prevision, modificarDiario);
                        }
                    }
                    else
                    {
                        // Same reconciliation as the branch above, for when neither the total nor
                        // the collected state changed.
                        if (prevision.factura == 1)
                            modificarCobroPrevisionFactura(instancia, numEmpresa, prevision, prev_old);
                        if (modificarDiario != ModificarDiario.NoDiario && prev_old.cobrado == 1 && prevision.cobrado == 1 && prevision.diariocobro == "S" && prevision.asientocobro != null)
                            Modelo.Factorias.Servicios.ServicioContabilidad.ModificarDiarioCobro(instancia, numEmpresa, prevision, modificarDiario);
                    }

                    // Proforma on-account totals are recomputed for the old values here (flag
                    // true) and for the new values at the end (flag false).
                    ActualizarTotacuentaProforma(instancia, numEmpresa, prev_old, true);

                    // Commissions are generated here only when the collected state changed and the
                    // caller asked for them.
                    if (prev_old.cobrado != prevision.cobrado && generarComisiones)
                        Modelo.Factorias.Servicios.ServicioComisiones.GenerarComisionesCobro(instancia, numEmpresa, prevision);
                }

                if (actualizarTotacuenta && actuTotACuenta)
                    ActualizarTotacuentaProforma(instancia, numEmpresa, prevision, false);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                // Repeats the remittance check so the caller gets the specific message, including
                // when it was the exception raised at the start of the try block.
                if (previsionCobroPerteneceAReciboRemesado(instancia, numEmpresa, prevision.id) && comprobarRemesa)
                    throw new Exception("La previsión pertenece a un recibo remesado. Para editarla debe eliminar la remesa.");

                // The original exception survives only in the log.
                throw new Exception("Error al actualizar un cobro ");
            }
        }

        /// <summary>
        /// Actualiza la instancia de prevcobro que se ha actualizado a través de los Traspasos
        /// </summary>
        public void actualizarCobroPrevisionCobro(string instancia, int numEmpresa, prevcobros prevision, bool actualizarTotaCuenta = true)
        {
            // Saves a forecast changed by transfers without the remittance check, receipt handling
            // or comparison with a previous state; it only refreshes proforma totals, which is
            // optional.
            try
            {
                cobrosDao.actualizarPrevisionCobro(instancia, numEmpresa, prevision);

                if (actualizarTotaCuenta)
                    ActualizarTotacuentaProforma(instancia, numEmpresa, prevision, false);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar un cobro");
            }
        }

        /// <summary>
        /// Comprueba si hay que cambiar la formadepago a la anterior y si la previsión está en una remesa no se actualiza
        /// </summary>
        private bool ComprobarFormaPagoCobro(string instancia, int numEmpresa, prevcobros prevcobro, prevcobros prevcobro_new)
        {
            // Compares the old payment method (prevcobro) with the new one (prevcobro_new); true
            // means the change may stand, false means nothing changed or it was reverted.
            string idFormApeNewSelected = "";
            string idFormApeOldSelected = "";

            // A null new method falls back to the old one, which then compares equal and returns
            // false; if both are null or blank the method returns false at once. Example: new "
            // rec " and old "REC" both become "REC", so false.
            if (prevcobro_new.formapago != null)
                idFormApeNewSelected = prevcobro_new.formapago.Trim().ToUpper();
            else if (!string.IsNullOrWhiteSpace(prevcobro.formapago))
                idFormApeNewSelected = prevcobro.formapago.Trim().ToUpper();
            else
                return false;

            // The old method can end up null here, in which case any non-null new value counts as
            // a change.
            idFormApeOldSelected = prevcobro.formapago?.Trim().ToUpper();


            if (idFormApeNewSelected == idFormApeOldSelected)
                return false;
            else if (Modelo.Factorias.Servicios.ServicioFacturacion.EsFormaCobroRecibo(idFormApeOldSelected) && Modelo.Factorias.Servicios.ServicioRemesas.buscarLineremeDePrevcobro(instancia, numEmpresa, prevcobro.id) != null)
            {
                prevcobro_new.formapago = prevcobro.formapago;
                return false;
            }

            return true; //Se actualiza
        }

        /// <summary>
        /// obtiene las previsiones de cobro de una determina fact
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumfactura"></param>
        /// <param name="serie"></param>
        /// <param name="tipoProforma">0: Sólo facturas; 1: Sólo proformas; default: Todos</param>
        /// <returns></returns>
        public DataTable obtenerPrevisionesCobro(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie, int? tipoProforma = null)
        {
            try
            {
                // tipoProforma is passed through unchanged: 0 for invoices only, 1 for proformas
                // only, null for both.
                return cobrosDao.obtenerPrevisionesCobro(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie, tipoProforma);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener las previsiones de cobro de una factura");
            }
        }

        ///MÉTODOS DE LA PANTALLA DE COBROS///

        public DataTable obtenerPrevisionesCobroCliente(string instancia, int numEmpresa, int icodcli, bool MostrarCobrosRelAlumno = false)
        {
            try
            {
                // Passes MostrarCobrosRelAlumno to the DAO; on error it logs and throws a generic
                // exception, like the wrappers below.
                return cobrosDao.obtenerPrevisionesCobroCliente(instancia, numEmpresa, icodcli, MostrarCobrosRelAlumno);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener las previsiones de cobro de una factura");
            }

        }

        public DataTable obtenerPrevisionesCobroExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                // Returns the forecasts of the expediente identified by number and year.
                return cobrosDao.obtenerPrevisionesCobroExpediente(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener las previsiones de cobro de una factura");
            }

        }

        public DataTable obtenerPrevisionesCobroAsociadasAExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                // Uses a different DAO query from the one above, for forecasts associated with the
                // expediente; errors are handled the same way.
                return cobrosDao.obtenerPrevisionesCobroAsociadasAExpediente(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener las previsiones de cobro de una factura");
            }

        }

        /// <summary>
        /// Obtiene los clientes que tienen prevcobros pendientes de cobrar
        /// </summary>
        /// <param name="instancia">Instancia de base de Datos</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="icodclis">Lista de clientes. Si es null, no se filtra por ningún cliente</param>
        /// <returns></returns>
        public DataTable ObtenerListaClientesConCobros(string instancia, int numEmpresa, List<int> icodclis = null, bool incluirCentros = false)
        {
            try
            {
                return cobrosDao.ObtenerListaClientesConPrevcobros(instancia, numEmpresa, icodclis, incluirCentros);
            }
            catch (Exception ex)
            {
                // Unlike the other wrappers, this logs with RecordError and rethrows the same
                // exception object instead of a generic one.
                LogManager.RecordError(ex.ToString());
                throw ex;
            }

        }

        public DataTable obtenerPrevisionesCobro(string instancia, int numEmpresa, List<int> filtroCentros)
        {
            // Uses an empty filter, newest date first, the given centre filter and no id list.
            return obtenerPrevisionesCobro(instancia, numEmpresa, new prevcobrosbusc(), "fecha DESC", filtroCentros, null);
        }

        public DataTable obtenerPrevisionesCobro(string instancia, int numEmpresa, prevcobrosbusc filtros, string orderby, List<int> idsprevcobros = null)
        {
            // No centre filter is applied; the optional id list is passed on.
            return obtenerPrevisionesCobro(instancia, numEmpresa, filtros, orderby, null, idsprevcobros);
        }

        public DataTable obtenerPrevisionesCobro(string instancia, int numEmpresa, prevcobrosbusc filtros, string orderby, List<int> filtroCentros, List<int> idsprevcobros = null)
        {
            try
            {
                // Filters, ordering, centres and ids all go to the DAO unchanged.
                return cobrosDao.obtenerPrevisionesCobro(instancia, numEmpresa, filtros, orderby, filtroCentros, idsprevcobros);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener todas las previsiones de cobro");
            }
        }

        /// <summary>
        /// Obtiene el concepto por el que se va a crear la previsión de cobro
        /// </summary>
        /// <param name="configuracion"></param>
        /// <param name="factura"></param>
        /// <returns></returns>
        public string obtenerConceptoPrevision(config configuracion, IFactura factura)
        {
            // Returns null for a null invoice. It uses the invoice's own receipt concept when
            // bConceptoPredef is set and that concept is not empty. Otherwise it builds text: a
            // facturas with serie "A", number 15 and yearfact 24 gives "Cobro factura: A/15/24",
            // and another IFactura gives "Cobro: 15/24".
            if (factura != null)
            {
                if (configuracion.bConceptoPredef && !string.IsNullOrEmpty(factura.conceptorecibo))
                    return factura.conceptorecibo;
                else
                    return "Cobro" + (factura is facturas ? " factura" : "") + ": " + (factura is facturas && !string.IsNullOrEmpty(((facturas)factura).serie) ? ((facturas)factura).serie + "/" : "") + factura.inumfactura + "/" + factura.yearfact;
            }
            else
                return null;
        }
    }
}
