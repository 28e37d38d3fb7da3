/*
 * Creates the payment forecast rows for a new invoice or proforma, offers logged wrappers for the
 * payment-day data access, and clears the collection mark from an existing forecast. Forecast
 * generation fills one prevcobros template from the document and works out the amount still
 * pending. It then builds a list of dates and optional amounts, either from the payment terms or
 * from fixed receipt dates, and inserts one row per entry. Unmarking runs inside one transaction:
 * it removes the linked invoice collection or its ledger entry, clears the forecast's collection
 * fields and resets any remittance line.
 */
using System;
using System.Collections.Generic;
using Modelo.DAOs.CobrosDao;
using Modelo.Entidades;
using Modelo.Tuplas;
using Modelo.Conversores;
using System.Data.SqlClient;
using Modelo.Servicios.ServicioContabilidad;
using Modelo.Logs;
using Modelo.DAOs.ClientesDao;
using Modelo.Servicios.ServicioClientes;

using Modelo.DAOs.DiarioDao;
using Modelo.Servicios.ServicioCentros;
using Modelo.Servicios.ServicioUsuarios;

using Modelo.Servicios.ServicioRemesas;

using Modelo.DAOs.Factorias;
using System.Data.Common;

using Modelo.Servicios.ServicioDocumentos;

namespace Modelo.Servicios.ServicioCobros
{
    public partial class ServicioCobros
    {
        #region Previsiones
        /// <summary>
        /// Genera las previsiones de cobro de una nueva factura
        /// </summary>
        /// <param name="instancia">Datos de conexión de la BB.DD.</param>
        /// <param name="numEmpresa">Código de empresa</param>
        /// <param name="factura">Datos de la Factura o proforma</param>
        /// <returns>Lista con los Id de las previsiones de cobro</returns>
        public List<int> generarPrevisionesCobroNuevaFactura(string instancia, int numEmpresa, IFactura factura, int? icodcliRelacionado = null)
        {
            // Returned empty, with nothing inserted, when a proforma has an excluded type or no
            // schedule entries come out of the steps below.
            List<int> listaIdPrevisiones = new List<int>();
            config configEmpresa = Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);

            // Generar Previsiones de Cobro
            if (factura is proforma)
            {
                proforma proforma = (proforma)factura;
                // Only proformas of type 1 or 3 get forecasts; any other type returns the empty
                // list straight away.
                if (proforma.tipoprof != 1 && proforma.tipoprof != 3)
                    return listaIdPrevisiones;
            }

            //Plazos
            prevcobros cobro = new prevcobros();
            // This single object is the template for every row inserted at the end. Only fecha,
            // total and inumcobro change between inserts, so each value set here appears on all of
            // them.
            cobro.icodclirelacionado = icodcliRelacionado;
            cobro.fechaingreso = factura.fecha ?? DateTime.Now.Date;
            cobro.concepto = obtenerConceptoPrevision(configEmpresa, factura);
            cobro.ctacliente = factura.cueconcli;
            cobro.ctaingreso = factura.ctahono;
            cobro.formapago = factura.formapago;
            cobro.codsubusu = factura.codsubusu;
            cobro.yearfact = factura.yearfact;
            cobro.inumfactura = factura.inumfactura;
            cobro.origen = factura.origen;
            cobro.subusufact = factura.codsubusu;
            cobro.nombrecli = factura.nombrecli;
            cobro.inumexprelacionado = factura.inumexprelacionado;
            cobro.iyearrelacionado = factura.iyearrelacionado;
            cobro.facturar = (short)1;

            decimal basetotal = 0;

            decimal totalFacturaSinPrevisiones = factura.totalprovisioneseuro ?? 0;
            decimal totalSuplidos = factura.totalsuplidoseuro ?? 0;
            decimal totalDerechos = 0;
            // A non-zero discount is taken off the rights amount, so it lowers both the base and
            // the IVA/IRPF shares worked out later.
            if ((factura.TotalDctoEuro ?? 0) != 0)
            {
                totalDerechos = (factura.totalderechoseuro ?? 0) - (factura.TotalDctoEuro ?? 0);
            }
            else
            {
                totalDerechos = factura.totalderechoseuro ?? 0;
            }
            
            //Pendiente de pagar
            decimal totalPendiente = 0;
            // -1 means not known. The client lookup needs inumexp > 0, so a -1 skips it.
            int inumexp = -1;
            int anyoAsientoFactura = -1;
            if (factura is facturas)
            {
                facturas factu = (facturas)factura;
                cobro.serie = factu.serie;
                cobro.inumexp = factu.inumexp;
                cobro.iyear = factu.iyear;
                cobro.icodcliOpor = ((facturas)factura).icodcliopor;
                cobro.dfechaOpor = ((facturas)factura).dfechaopor;
                cobro.lineaOpor = ((facturas)factura).lineaopor;
                // 1 marks forecasts that come from a real invoice. The unmarking code below only
                // looks for an invoice collection when factura == 1.
                cobro.factura = (short)1;
                cobro.tipoprof = null;

                inumexp = factu.inumexp ?? -1;
                anyoAsientoFactura = factu.fechaconta?.Year ?? -1;

                // Example: total 1000, collected 400, returned 100 gives 700 still pending, and
                // that amount is spread across the forecasts.
                totalPendiente = (factu.TotalEuro ?? 0) - (factu.totalcobros ?? 0) + Convert.ToDecimal(factu.totaldevolucion ?? 0);
            }
            else if (factura is proforma)
            {
                proforma proforma = (proforma)factura;
                cobro.serie = null;
                cobro.inumexp = proforma.inumexp;
                cobro.iyear = proforma.iyear;
                // 2 marks proforma forecasts, unlike the 1 used for invoices.
                cobro.factura = (short)2;   //No es factura IVAVM-203
                cobro.tipoprof = proforma.tipoprof;
                inumexp = proforma.inumexp;
                anyoAsientoFactura = proforma.yearfact;
                // For a proforma the pending amount is the total minus what was already paid on
                // account.
                totalPendiente = (proforma.TotalEuro ?? 0) - (proforma.totacuenta ?? 0);
            }
            

            clientes cliente = null;
            centrospredef centroPrevision = null;
            // A client is loaded only for origin "cli". For any other origin, cliente stays null
            // and obtenerCtaCaja is called without one.
            if(factura.origen == "cli" && inumexp > 0) cliente = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, inumexp, true);
            // The forecast's own centre is checked first, then the client's centre; if neither is
            // positive, centroPrevision stays null.
            if (cobro?.idcentros > 0) centroPrevision = Factorias.Servicios.ServicioCentros.buscarCentro(instancia, numEmpresa, cobro.idcentros.Value);
            else if (cliente?.idcentros > 0) centroPrevision = Factorias.Servicios.ServicioCentros.buscarCentro(instancia, numEmpresa, cliente.idcentros.Value);
            cobro.ctacajban = Factorias.Servicios.ServicioCobros.obtenerCtaCaja(instancia, numEmpresa, cliente, anyoAsientoFactura, centroPrevision);

            List<infoPrevisiones> listaPrevisiones = new List<infoPrevisiones>();
            // Two ways to build the schedule: from the payment terms (plazos), or, when
            // usarplazosfechafija is 1, from fixed receipt dates.
            if (factura.usarplazosfechafija != 1)
            {
                DateTime fecha = factura.fecha ?? DateTime.Now.Date;
                plazosc plazo = factura.idplazos != null ? buscarPlazosc(instancia, numEmpresa, factura.idplazos.Value) : null;
                // With no terms, or terms without an amount type, no entries are added and the
                // method returns the empty list further down.
                if (plazo?.itipoimporte != null)
                {
                    // -1 tells ObtenerFechaPrevision to leave the dates as they are. A
                    // payment-days set, if found, replaces this value with the next day it lists
                    // after the invoice's day of month.
                    int idiafechaprevision = factura.idiafechaprevcobro ?? -1;
                    if (factura.iddiascobro != null)
                    {
                        diascobro diascobro = buscarDiascobro(instancia, numEmpresa, factura.iddiascobro.Value);
                        if (diascobro != null)
                        {
                            idiafechaprevision = cobrosDao.obtenerSiguienteDiaLinediascobro(instancia, numEmpresa, diascobro.id, (factura.fecha ?? DateTime.Now.Date).Day);
                        }
                    }

                    List<lineplazosc> lineplazos = obtenerLineasPlazosCobro(instancia, numEmpresa, plazo.id);

                    switch (plazo.itipoimporte.Value)
                    {
                        case 2: //plazos recurrentes
                            // Recurrent terms need exactly one line with a positive amount. The
                            // positive check also keeps the loop below from running forever; any
                            // other setup adds no entries.
                            if (lineplazos.Count == 1 && (lineplazos[0].fimporte ?? 0) > 0)
                            {
                                decimal importePlazo = lineplazos[0].fimporte.Value;

                                decimal basePrevisiones = 0;

                                // Example: pending 250 with an amount of 100 adds three entries.
                                // The final loop then sets the last one to 250 - 200 = 50. A
                                // pending amount of zero or less adds none.
                                while (basePrevisiones < totalPendiente)
                                {
                                    // Each step adds to the previous unadjusted date, so the dates
                                    // build on each other, by 30 days when the line gives no
                                    // value.
                                    fecha = fecha.AddDays(lineplazos[0].idiasffact ?? 30);
                                    listaPrevisiones.Add(new infoPrevisiones() { fecha = ObtenerFechaPrevision(fecha, idiafechaprevision), importe = importePlazo });

                                    basePrevisiones = basePrevisiones + importePlazo;    
                                }
                            }
                            break;
                        default:
                            // Unlike the recurrent case, each line's day offset counts from the
                            // invoice date itself, not from the previous line.
                            foreach (lineplazosc lp in lineplazos)
                            {
                                // itipoimporte 1 treats fporimporte as a share of the pending
                                // total as a percentage, for example 25
                                // gives a quarter. Any other type leaves
                                // the amount null, so the even split computed later is used
                                // instead.
                                listaPrevisiones.Add(new infoPrevisiones() { fecha = ObtenerFechaPrevision(fecha.AddDays(lp.idiasffact ?? 30), idiafechaprevision), importe = (plazo.itipoimporte == 1) ? Conversores.Contabilidad.redondearEuros((lp.fporimporte ?? 0) * totalPendiente / 100) : (decimal?)null });
                            }
                            break;
                    }
                }

            }
            else
            {
                // Fixed dates: the first receipt falls on fechainirecibo. Receipts 2 to numrecibos
                // are added only when fecharestorecibo is also set.
                if (factura.numrecibos >= 1 && factura.fechainirecibo != null)
                {
                    listaPrevisiones.Add(new infoPrevisiones() { fecha = factura.fechainirecibo.Value, importe = null });

                    if (factura.numrecibos >= 2 && factura.fecharestorecibo != null)
                    {
                        DateTime fecharestorecibo = factura.fecharestorecibo.Value;

                        // Example: numrecibos 3 adds fecharestorecibo and the same day one month
                        // later, giving three entries with fechainirecibo.
                        for (int i = 2; i <= factura.numrecibos; i++)
                        {
                            listaPrevisiones.Add(new infoPrevisiones() { fecha = fecharestorecibo, importe = null });
                            fecharestorecibo = fecharestorecibo.AddMonths(1);
                        }
                    }
                }
            }
            
            // No schedule entries means nothing is inserted.
            if (listaPrevisiones.Count == 0)
                return listaIdPrevisiones;

            //La base del importe es Derechos + Suplidos - Provisiones. En caso de descuento principal, se resta tambien.
            int numberOfPrevisiones = listaPrevisiones.Count;
            // Base, IVA and IRPF are split evenly and are the same on every row; only the total
            // changes per row. Example: rights 900 with no supplies or provisions over 3 forecasts
            // gives a base of 300 each.
            decimal basePrevision = Conversores.Contabilidad.redondearEuros((totalDerechos + totalSuplidos - totalFacturaSinPrevisiones) / numberOfPrevisiones);

            decimal ivaPrevision = Conversores.Contabilidad.redondearEuros(totalDerechos * (factura.iva ?? 0) / 100 / numberOfPrevisiones);
            decimal irpfPrevision = Conversores.Contabilidad.redondearEuros(totalDerechos * (factura.irpf ?? 0) / 100 / numberOfPrevisiones);

            cobro.iva = ivaPrevision;
            cobro.irpf = irpfPrevision;
            cobro.baseimp = basePrevision;
            
            // No se pueden poner dos de 1000€ a la vez, hay que redondear ciertos decimales por arriba y otros por abajo
            decimal totalPrevision = Conversores.Contabilidad.redondearEuros(totalPendiente / numberOfPrevisiones);
            
            // Every row except the last takes its own amount when it has one (recurrent or
            // percentage terms), otherwise the rounded even share. The last row takes whatever is
            // left, so the rows add up exactly to totalPendiente. Example: 100 over 3 gives two
            // rounded thirds, and the last row gets 100 minus their sum.
            for (int i = 0; i < listaPrevisiones.Count; i++)
            {
                cobro.fecha = listaPrevisiones[i].fecha;
                if (i != listaPrevisiones.Count - 1)    //no ultima previsión
                {
                    cobro.total = listaPrevisiones[i].importe ?? totalPrevision;
                }
                else    //ultima previsión
                {
                    //el redondeo de la ultima previsión nunca se calcula a +0.01.., tiene que ser lo que queda
                    cobro.total = totalPendiente - basetotal;
                }

                // IVAVM-134: nunca insertamos el número del cobro cuando generamos una factura
                cobro.inumcobro = null;
                // The flag passed as the fifth argument is true only when the invoice has no
                // receipt concept.
                bool enviarWSParaFactura = String.IsNullOrEmpty(factura.conceptorecibo);
                // The same template is inserted on each pass, and the new ids are appended in
                // schedule order.
                listaIdPrevisiones.Add(crearPrevisionCobro(instancia, numEmpresa, cobro, false, enviarWSParaFactura, false));
                // Keeps the running sum of inserted totals that the last row's remainder is based
                // on.
                basetotal += cobro.total.Value;
            }

            return listaIdPrevisiones;
        }

        

        #endregion
            

        
        #region Días cobro
        /// <summary>
        /// Returns all payment-day sets. Like the two methods below, any failure is logged with the
        /// full exception text and then replaced by a generic exception that carries only a Spanish
        /// message.
        /// </summary>
        public List<diascobro> obtenerDiasCobro(string instancia, int numEmpresa)
        {
            try
            {
                return cobrosDao.obtenerDiasCobro(instancia, numEmpresa);
            }
            catch (Exception e)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener todos los días de cobro");
            }
        }

        /// <summary>
        /// Returns the value from the DAO insert. The same log-and-replace handling applies.
        /// </summary>
        public int crearLinediascobro(string instancia, int numEmpresa, linediascobro linediascobro)
        {
            try
            {
                return cobrosDao.crearLinediascobro(instancia, numEmpresa, linediascobro);
            }
            catch (Exception e)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al crear linea de días de cobro");
            }
        }

        /// <summary>
        /// Deletes a payment-day line by id. The same log-and-replace handling applies.
        /// </summary>
        public void eliminarLinediascobro(string instancia, int numEmpresa, int id)
        {
            try
            {
                cobrosDao.eliminarLinediascobro(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar linea de días de cobro");
            }
        }
        #endregion

        #region Utilidades
        /// <summary>
        /// Moves a date to the given day of the month, rolling on to the next month when that day
        /// has already passed. Example: the 15th with target 10 becomes the 10th of the next month.
        /// The 31st of January with target 30 becomes the last day of February, because of the
        /// clamp below.
        /// </summary>
        private DateTime ObtenerFechaPrevision(DateTime fecha, int idiafechaprevision)
        {
            // A target outside 1 to 31, or equal to the current day, leaves the date unchanged; -1
            // passed from above falls in this case.
            if (fecha.Day != idiafechaprevision && idiafechaprevision > 0 && idiafechaprevision < 32)
            {
                int anyo = fecha.Year;
                int mes = fecha.Month;
                // If the day is still ahead in the current month, the date stays in that month;
                // otherwise it moves on, with December rolling into January of the next year.
                if (fecha.Day > idiafechaprevision)
                {
                    if (fecha.Month == 12)
                    {
                        anyo++;
                        mes = 1;
                    }
                    else
                    {
                        mes++;
                    }
                }
                // Clamps short months, so target 31 in a 30-day month gives the 30th.
                if (DateTime.DaysInMonth(anyo, mes) < idiafechaprevision)
                    idiafechaprevision = DateTime.DaysInMonth(anyo, mes);
                return new DateTime(anyo, mes, idiafechaprevision);
            }
            return fecha;
        }
        #endregion
        
        

        /// <summary>
        /// Para el famoso bug de CMD8 que a veces no sabemos porque ocurre
        /// pero lo que si sabemos es que se soluciona cambiando un par de 
        /// campos en base de datos, por eso de que "por arte de magia se soluciona"
        /// pues a esconderlo, se hace esta función que internamente hace "su humilde" reseteo
        /// y al correr de los días, se quita con el Viento (con V mayúscula de magia)
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="prevision"></param>
        /// <param name="actualizarEnBD"></param>
        private void marcarPrevisionComoNoCobrada(string instancia, int numEmpresa, prevcobros prevision, bool actualizarEnBD = true)
        {
            bool impagada = false;

            // Runs before the collection fields are cleared, so it receives the forecast with its
            // collection data still set. With actualizarEnBD false, nothing is written and only
            // the object in memory changes.
            if (actualizarEnBD)
                ActualizarTotacuentaProforma(instancia, numEmpresa, prevision, true);

            if (impagada)
            {
                prevision.diarioimpagado = null;
                prevision.impagado = 0;
                prevision.fechaimpagado = null;
                prevision.lineaimpagado = null;
                prevision.asientoimpagado = null;
                prevision.yearcontaimpagado = null;
                prevision.ctaimpagado = null;
                prevision.tipoimpago = null;
                prevision.importeimpagado = 0;
                prevision.impdef = 0;
                prevision.fechaimpdef = null;
                prevision.conceptoimpdef = null;
                prevision.observacionesimpdef = null;
                prevision.importeimpdef = null;
            }
            else
            {
                // Clears every field that records the collection, so the forecast reads as pending
                // again.
                prevision.diariocobro = null;
                prevision.cobrado = 0;
                prevision.fechacobro = null;
                prevision.lineacobro = null;
                prevision.asientocobro = null;
                prevision.yearcontacobro = null;
                prevision.ctacobrado = null;

                // The collection number is set to 0 rather than null, and only when both numbering
                // options are on and a number was already set.
                config configEmpresa = ComunDao.obtenerConfiguracionEmpresa(instancia, numEmpresa, true);
                if (configEmpresa.bvernumcobro && configEmpresa.basignarnumcobrado && prevision.inumcobro != null)
                    prevision.inumcobro = 0;
            }

            // Actualizamos la previsión
            if(actualizarEnBD)
                cobrosDao.actualizarPrevisionCobro(instancia, numEmpresa, prevision);
        }

        

        #region Quitar marca
        /// <summary>
        /// Desmarca una previsión de cobro
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="prevision"></param>
        /// <param name="actualizarEnBD"></param>
        /// <param name="fechacobro_old"></param>
        /// <param name="lineacobro_old"></param>
        /// <param name="modificarDiario"></param>
        private void auxQuitarMarcaDeCobroAPrevisionDeCobro(string instancia, int numEmpresa, prevcobros prevision, bool actualizarEnBD, DateTime? fechacobro_old = null, int? lineacobro_old = null, Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario modificarDiario = Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.NoDiario)
        {
            // All deletions and updates below share this transaction. It is completed only if the
            // end of the block is reached, so an exception skips the Complete call.
            using (var transaction = TransactionUtils.Create(new TuplaBD(instancia, numEmpresa)))
            {
                // Values passed by the caller take priority over those stored on the forecast, so
                // the collection can still be found after the forecast itself has changed.
                DateTime? fechacobro = fechacobro_old ?? prevision.fechacobro;
                int? lineacobro = lineacobro_old ?? prevision.lineacobro;

                bool esRemesa = false;

                if (fechacobro != null)
                {
                    // Checked now, while the forecast still holds its collection data; the result
                    // decides later whether a remittance entry is generated again.
                    esRemesa = Factorias.Servicios.ServicioContabilidad.EsAsientoCobroRemesa(instancia, numEmpresa, prevision, fechacobro.Value.Year);
                }


                // Copied to locals because marcarPrevisionComoNoCobrada clears these fields before
                // the remittance step below uses them.
                int asientocobro = 0;
                if (prevision.asientocobro != null)
                    asientocobro = prevision.asientocobro.Value;

                int yearcontacobro = 0;
                if (prevision.yearcontacobro != null)
                    yearcontacobro = prevision.yearcontacobro.Value;

                string textoError = "";

                // Diario mode becomes DiarioValidado only when the ledger can be changed. This
                // step reads yearcontacobro and fechacobro with .Value, so both must be set when
                // Diario is requested.
                if (modificarDiario == Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.Diario && Factorias.Servicios.ServicioContabilidad.EsDiarioModificable(instancia, numEmpresa, prevision.yearcontacobro.Value, fechacobro.Value, out textoError))
                    modificarDiario = Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.DiarioValidado;


                // Eliminamos el cobro de la factura relacionado
                if (prevision.factura == 1 && prevision.inumfactura != null && prevision.yearfact != null && prevision.subusufact != null && prevision.serie != null && fechacobro != null && lineacobro != null)
                {
                    // Looks up the collection recorded on the invoice using the forecast's invoice
                    // key plus the collection date, entry and line.
                    fracobro cobro = buscarCobro(instancia, numEmpresa, prevision.yearfact.Value, prevision.inumfactura.Value, prevision.subusufact.Value, fechacobro.Value, prevision.asientocobro, lineacobro.Value, prevision.serie);

                    if (cobro != null)
                    {
                        // A return linked to this collection is unlinked first, by clearing its
                        // cobimp fields, before the collection is deleted.
                        fradevol devolucion = buscarFradevolDeFracobro(instancia, numEmpresa
                            , cobro.yearfact, cobro.inumfactura, cobro.codsubusu, cobro.serie, cobro.fecha, cobro.linea, cobro.asiento);
                        if (devolucion != null)
                        {
                            devolucion.fechacobimp = null;
                            devolucion.lineacobimp = null;
                            devolucion.asientocobimp = null;
                            actualizarFradevol(instancia, numEmpresa, devolucion);
                        }

                        //Este método automáticamente marca Impagado y actualiza Total Cobros
                        auxEliminarCobro(instancia, numEmpresa, cobro, modificarDiario);
                    }
                }
                else
                {
                    // Borramos el asiento
                    if (modificarDiario == Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.DiarioValidado && estaCobroEnDiario(prevision) && fechacobro != null && prevision.asientocobro != null && prevision.yearcontacobro != null)
                    {
                        // Without an invoice collection, the forecast's own ledger entry is
                        // deleted, but only in validated-ledger mode and when the forecast's
                        // collection is in the ledger.
                        Factorias.FactoriaDAOs.DiarioDaoSqlServer.eliminarasiento(instancia, numEmpresa, prevision.asientocobro.Value, prevision.yearcontacobro.Value, true);
                    }
                }


                // Desmarcamos la previsión de cobro
                marcarPrevisionComoNoCobrada(instancia, numEmpresa, prevision, actualizarEnBD);
                

                // Desmarcamos la línea de remesa asociada a la previsión de cobro
                linereme lineaRemesa = Factorias.Servicios.ServicioRemesas.buscarLineremeDePrevcobro(instancia, numEmpresa, prevision.id);
                // When the forecast belongs to a remittance line, that line's collected or unpaid
                // state is updated from the forecast.
                if (lineaRemesa != null)
                {
                    // Desmarco la remesa
                    Factorias.Servicios.ServicioRemesas.actualizarEstadoCobradoImpagadoLineremeDesdePrevision(instancia, numEmpresa, prevision, lineaRemesa, lineaRemesa.observaciones);

                    // Se elimina el asiento de cobro de remesa (porque a veces se hace manualmente)
                    if(!estaCobroEnDiario(prevision) && lineaRemesa.idremesa != null && asientocobro > 0 && yearcontacobro > 0)
                    {
                        // Uses the saved entry number and year, since the forecast fields are
                        // already cleared. For a remittance collection, the entry is then
                        // generated again under the same number and year.
                        Factorias.FactoriaDAOs.DiarioDaoSqlServer.eliminarasiento(instancia, numEmpresa, asientocobro, yearcontacobro, true);

                        // Se vuelve a generar el asiento porque de currar un ratón, queridos lectores
                        if (esRemesa)
                        {
                            Factorias.Servicios.ServicioContabilidad.EnviarCobroRemesaADiario(instancia, numEmpresa, lineaRemesa.idremesa.Value, asientocobro, yearcontacobro, true);
                        }
                        
                    }
                }

                // The null check allows TransactionUtils.Create to return no transaction; in that
                // case the steps above run without one.
                transaction?.Complete();
            }
        }

        /// <summary>
        /// Desmarca una previsión de cobro, buscándola por su ID
        /// </summary>
        /// <param name="instancia">Datos de conexión de la BB.DD.</param>
        /// <param name="numEmpresa">Código de empresa</param>
        /// <param name="idPrevision">ID de previsión</param>
        /// <param name="modificarDiario"></param>
        public void quitarMarcaDeCobroAPrevisionDeCobro(string instancia, int numEmpresa, int idPrevision, Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario modificarDiario = Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.NoDiario)
        {
            // Loads the forecast by id, passing true as the last argument, then hands it with
            // modificarDiario to the overload that takes the forecast object, with null as the
            // final argument.
            prevcobros prevision = buscarPrevisionCobro(instancia, numEmpresa, idPrevision, true);

            quitarMarcaDeCobroAPrevisionDeCobro(instancia, numEmpresa, prevision, modificarDiario, null);
        }
        #endregion
    }
}
