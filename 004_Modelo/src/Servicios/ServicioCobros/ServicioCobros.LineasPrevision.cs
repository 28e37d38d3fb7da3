/*
 * Keeps payment forecasts for invoices and proformas, and their concept lines, in step with what
 * is still owed. The invoice methods compare an invoice total with the forecasts already recorded
 * for it. The pending rest is then either added to an open forecast or saved as a new one.
 * Creating, updating or deleting a concept line goes through the DAO and then through
 * recalcularTotalPrevisionConLineprevcobros, which adds or subtracts that line's amounts in the
 * header forecast and saves it. For forecasts that carry a ticket number, the line methods also
 * record stock movements and adjust stock. The remaining methods choose the collection or unpaid
 * account and the concept text for a forecast.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Entidades;
using Modelo.Conversores;
using Modelo.Servicios.ServicioMovimientosStock;
using Modelo.Factorias;
using Modelo.Properties;
using Modelo.Servicios.ServicioContabilidad;
using Modelo.Servicios.ServicioRemesas;
using DevExpress.XtraReports.UI;
using DevExpress.Pdf;
using System.Windows.Forms;
using Modelo.Logs;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioExpedientes;
using Modelo.Servicios.ServicioComun;
using Modelo.Servicios.ServicioOperador;
using Modelo.DAOs.CobrosDao;
using Modelo.Servicios.ServicioCentros;
using Modelo.Servicios.ServicioRecibos;
using Microsoft.Office.Interop.Word;
using Modelo.Servicios.ServicioFacturacion;

namespace Modelo.Servicios.ServicioCobros
{
    public partial class ServicioCobros
    {
        /// <summary>
        /// Crea cobro de la factura correspondiente con la forma de pago y la cuenta correspondiente
        /// </summary>
        /// <param name="factura">factura a la que se le quiere asignar el cobro</param>
        public void agregarCobroImportePendienteAFactura(string instancia, int numEmpresa, IFactura factura, decimal importependiente)
        {
            // A zero amount does nothing; negative amounts are not filtered, so they produce a
            // forecast with a negative total.
            if (importependiente != 0)
            {
                // The configuration is used here only to build the forecast concept.
                config configuracion = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);   // leo lacconfiguración de la empresa

                prevcobros previsionnueva = new prevcobros();
                // Both dates fall back to today when the invoice has no date.
                previsionnueva.fechaingreso =factura.fecha ?? DateTime.Now.Date;
                previsionnueva.fecha = factura.fecha ?? DateTime.Now.Date;
                previsionnueva.concepto = obtenerConceptoPrevision(configuracion, factura);
                previsionnueva.ctacliente = factura.cueconcli;
                previsionnueva.ctaingreso = factura.ctahono;
                previsionnueva.formapago = factura.formapago;
                previsionnueva.codsubusu = factura.codsubusu;
                previsionnueva.yearfact = factura.yearfact;
                previsionnueva.inumfactura = factura.inumfactura;
                previsionnueva.origen = factura.origen;
                previsionnueva.subusufact = factura.codsubusu;
                previsionnueva.nombrecli = factura.nombrecli;
                previsionnueva.inumexprelacionado = factura.inumexprelacionado;
                previsionnueva.iyearrelacionado = factura.iyearrelacionado;
                previsionnueva.facturar = (short)Correspondencia.Si;
                // The invoice must be either a facturas or a proforma; the else branch casts to
                // proforma, so any other IFactura implementation throws InvalidCastException.
                if (factura is facturas) //Si la factura es una factura (no una proforma)
                {
                    previsionnueva.serie = ((facturas)factura).serie;
                    previsionnueva.inumexp = ((facturas)factura).inumexp;
                    previsionnueva.iyear = ((facturas)factura).iyear;
                    // Invoices are keyed by series and proformas by tipoprof; the factura field
                    // records which of the two this forecast belongs to.
                    previsionnueva.factura = (short)fCobroFactura.Factura;
                }
                else // si la factura es una proforma 
                {
                    previsionnueva.tipoprof = ((proforma)factura).tipoprof;
                    previsionnueva.inumexp = ((proforma)factura).inumexp;
                    previsionnueva.iyear = ((proforma)factura).iyear;
                    previsionnueva.factura = (short)fCobroFactura.Proforma; // es proforma
                }

                previsionnueva.icodcliOpor = factura.icodcliopor;
                previsionnueva.dfechaOpor = factura.dfechaopor;
                previsionnueva.lineaOpor = factura.lineaopor;

                clientes cli = null;
                centrospredef cen = null;
                // For origin "cli" the inumexp value is used as the client code in the lookup; for
                // other origins no client is loaded and cli stays null.
                if(factura.origen=="cli" && previsionnueva.inumexp != null)
                {
                    cli = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, (int)previsionnueva.inumexp, true);
                }
                // The forecast's own centre is preferred, then the client's. When no client was
                // loaded, cli?.idcentros is null and the comparison is false, so cen stays null if
                // neither value is above zero.
                if (previsionnueva?.idcentros > 0)
                {
                    cen = Modelo.Factorias.Servicios.ServicioCentros.buscarCentro(instancia, numEmpresa, (int)previsionnueva.idcentros);
                }
                else if (cli?.idcentros > 0)
                {
                    cen = Modelo.Factorias.Servicios.ServicioCentros.buscarCentro(instancia, numEmpresa, (int)cli.idcentros);
                }
                // The cash/bank account is resolved from client, invoice year and centre;
                // calcularCtaCobroPrevision returns this stored value before trying any other
                // source.
                previsionnueva.ctacajban = Modelo.Factorias.Servicios.ServicioCobros.obtenerCtaCaja(instancia, numEmpresa, cli, factura.yearfact, cen);

                // Only the pending rest is forecast, not the invoice total. For example, an
                // invoice of 1000 with 600 already forecast gets a new forecast of 400.
                previsionnueva.total = importependiente; 

                crearPrevisionCobro(instancia, numEmpresa, previsionnueva, false);
            }
        }

        /// <summary>
        /// Se obtiene el importe de la factura menos los posibles importes asignados de previsioncobr
        /// </summary>
        public decimal obtenerImportePendiente(string instancia, int numEmpresa, facturas factura)
        {
            // Pending equals the invoice total minus the sum of its existing forecasts, with a
            // null total counted as 0. For example, 1210 − 1000 = 210; with a null total the
            // result is −1000.
            decimal importecobrado= obtenerTotalPrevisionesFactura(instancia, numEmpresa, factura.inumfactura, factura.yearfact, factura.codsubusu, factura.serie);
            return (factura.TotalEuro ?? 0) - importecobrado;
        }

        public decimal obtenerImportePendienteProf(string instancia, int numEmpresa, proforma prof)
        {
            // Same calculation for proformas, which are identified by tipoprof instead of series.
            decimal importecobrado = obtenerTotalPrevisionesProforma(instancia, numEmpresa, prof.inumfactura, prof.yearfact, prof.codsubusu, prof.tipoprof);
            return (prof.TotalEuro ?? 0) - importecobrado;
        }

        /// <summary>
        ///  Si ya existe prefision incrementa el total y se recalcula el diario
        /// </summary>
        public void modificarCobroImportePendienteAFactura(string instancia, int numEmpresa, IFactura factura, decimal importependiente)
        {
            // A zero difference leaves the forecasts untouched.
            if (importependiente!=0)
            {
                // Only the key that fits the document type is filled; the other stays "" or null
                // for the lookup.
                string serie = "";
                int? tipoprof=null;
                if (factura is facturas) serie = ((facturas)factura).serie;
                else tipoprof = ((proforma)factura).tipoprof;
                DataTable dt = Modelo.Factorias.Servicios.ServicioCobros.obtenerPrevisionesCobro(instancia, numEmpresa, factura.yearfact, factura.inumfactura, factura.codsubusu, serie, tipoprof);

                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        // Each row only supplies the id; the full forecast is reloaded before it
                        // is checked.
                        var prevcobroid = row.Field<int>("id");
                        var prevision = buscarPrevisionCobro(instancia, numEmpresa, prevcobroid, false);
                        // The first forecast that is not collected, not unpaid and not in a
                        // remitted receipt takes the whole difference. For example, 300 + 50 gives
                        // 350; the method then returns, so later rows are never touched.
                        if (prevision != null
                            && prevision.cobrado != 1 && prevision.impagado != 1
                            && !previsionCobroPerteneceAReciboRemesado(instancia, numEmpresa, prevision.id))
                        {
                            // para mantener  el diario, no borrar la prevision como hacia antes sino modificar el importe: 
                            prevision.total = (prevision.total ?? 0) + importependiente;
                            recibos recibo = null;
                            // A receipt is looked up only for receipt-type payment methods, and
                            // whether one was found is passed on as a flag.
                            if (Factorias.Servicios.ServicioFacturacion.EsFormaCobroRecibo(prevision.formapago)) recibo = Factorias.Servicios.ServicioRecibos.buscarReciboDePrevision(instancia, numEmpresa, prevision);
                            bool pertenereRemesaPendCobro = (recibo != null);
                            actualizarPrevisionCobro(instancia, numEmpresa, prevision, null, recibo, Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.NoDiario, pertenereRemesaPendCobro, false, false);
                            return;
                        }
                    }
                }
                // Reached when there are no forecasts or none is still open; the difference
                // becomes a new forecast.
                agregarCobroImportePendienteAFactura(instancia, numEmpresa, factura, importependiente);
            }
        }

        public int crearLineaPrevisionCobro(string instancia, int numEmpresa, prevcobros prevision)
        {
            try
            {
                // Any DAO exception is logged in full and replaced by a generic exception that
                // does not carry the original as inner exception.
                int id = Factorias.FactoriaDAOs.CobrosDAO.crearLineaPrevisionCobro(instancia, numEmpresa, prevision);
                return id;
                   
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear linea previsión");
            }

        }
        public int actualizarLineaPrevConCalculosPorTotales(string instancia, int numEmpresa, lineprevcobros lineaprevision, decimal total, bool bactualizar, string concepto= "")
        {
            try
            {
                // IVA and surcharge are merged into one rate, for example 21 + 5.2 = 26.2. Missing
                // percentages count as 0, and missing units count as 1.
                decimal porIva = (lineaprevision.poriva ?? 0) + (lineaprevision.porrecargo ?? 0), porIrpf = lineaprevision.porirpf ?? 0;
                decimal pordcto = lineaprevision.pordctolinea ?? 0;
                double unidades = lineaprevision.unidades ?? 1;
                // The taxable base is worked backwards from the gross total, using the merged
                // rates and the discount.
                decimal baseimp = Factorias.Servicios.ServicioFacturacion.ObtenerBaseImpPorTotales(total, porIva, porIrpf, 0, pordcto); 
                // Discount amount on the base worked out from the total. The percentages are
                // divided by 100, so 21 here stands
                // for 21%.
                decimal impDescuento = Conversores.Contabilidad.redondearEuros(baseimp * (pordcto / 100));
                // IVA and IRPF are charged on the base after discount, each rounded to euros. For
                // example, with base 100 and 10% discount the discount is 10, and 21% IVA on 90
                // gives 18.9.
                decimal iva = Conversores.Contabilidad.redondearEuros((baseimp - impDescuento) * (porIva / 100));
                decimal irpf = Conversores.Contabilidad.redondearEuros((baseimp - impDescuento) * (porIrpf / 100));
                // The stored base is recomputed from the total and the rounded taxes and discount,
                // not taken from the figure at 171.
                decimal baseImpponible = Factorias.Servicios.ServicioFacturacion.AjustarBaseImpPorTotales(total, iva, irpf, impDescuento);
                // Zero units make this a decimal division by zero. The resulting exception is
                // caught below and rethrown as the generic error.
                decimal preciounitario =Conversores.Contabilidad.redondearEuros(baseImpponible / Convert.ToDecimal(unidades));

                lineaprevision.baseimp = baseImpponible;
                lineaprevision.iva = iva;
                lineaprevision.irpf = irpf;
                lineaprevision.total = total;
                lineaprevision.fpreciounitario = preciounitario;
                lineaprevision.fimportedcto = impDescuento;
                lineaprevision.unidades = unidades;
                // An empty concept keeps the line's existing text.
                if (concepto != "") lineaprevision.concepto = concepto;
               
                // bactualizar chooses between updating, which returns the existing id, and
                // inserting, which returns the new id; both paths recalculate the header forecast.
                if (bactualizar)
                {
                    actualizarLineaPrevisionCobro(instancia, numEmpresa, lineaprevision, true, true);
                    return lineaprevision.id;
                } 
                else
                { 
                  return crearLineaPrevisionCobro(instancia, numEmpresa, lineaprevision);
               }

            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: "+e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar linea previsión con los valores obtenidos a partir del total");
            }


        }

        /// <summary>
        /// Accounts are tried in order: the worker's collection account for cash payments when the
        /// configuration enables it; on unpaid, the account where it was collected; the stored
        /// cash/bank account; for factura == 1, the client or file account and then the exercise
        /// default; last, an account built from "570".
        /// </summary>
        public string calcularCtaCobroPrevision(string instancia, int numEmpresa, config configuracion, Operador ope, prevcobros prevision, bool impagado=false)
        {
            clientes cli = null;
            if (prevision != null)
            {
                if (configuracion.bverctacobrotrab && prevision.formapago == fFormaPago.Contado.ToString())
                {
                    // A missing operator is passed as code −1, and a −1 result skips the worker
                    // lookup.
                    int trabajador = Factorias.Servicios.ServicioOperador.obtenerCodTrabajadorOperador(instancia, ope?.CodOpe ?? -1, numEmpresa);
                    if (trabajador != -1)
                    {
                        cli = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, trabajador, false);//devuelve las cuentas que  tiene asociada
                        if (cli != null && !String.IsNullOrEmpty(cli.ctacobrocli)) return cli.ctacobrocli;
                    }
                }
                // For unpaid entries, the account that actually received the money takes priority
                // over the planned cash/bank account.
                if(impagado)
                {
                    if (!String.IsNullOrEmpty(prevision.ctacobrado)) return prevision.ctacobrado;
                }
                if (!String.IsNullOrEmpty(prevision.ctacajban)) return prevision.ctacajban;

                if (prevision.factura==1)
                {
                    if (prevision.origen == "cli" && prevision.inumexp > 0)
                    {
                        cli = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, (int)prevision.inumexp, false);//devuelve las cuentas que  tiene asociada                
                        if (!String.IsNullOrEmpty(cli?.ctacobrocli)) return cli.ctacobrocli;
                    }
                    if (prevision.origen == "exp" && prevision.inumexp > 0 && prevision.iyear > 0)
                    {
                        expedien exp = Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, (int)prevision.inumexp, (int)prevision.iyear, false);//devuelve las cuentas que  tiene asociada

                        if (!String.IsNullOrEmpty(exp?.ctacobroexp)) return exp.ctacobroexp;
                    }
                }
                if (prevision.factura == 1) //  si la previsión es una factura
                {
                    // Uses the latest available exercise up to the current year to read the
                    // company's default accounts.
                    int ejercicio = Factorias.FactoriaDAOs.ComunDAO.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, DateTime.Now.Year);
                    cueconta cuentases = Factorias.FactoriaDAOs.ConfigCuentasContables.Find(instancia, numEmpresa, ejercicio);
                    if (!String.IsNullOrEmpty(cuentases.contfact)) return cuentases.contfact;
                }
            }
            // Final fallback: an account built from prefix "570" using the company configuration.
            return Modelo.Factorias.Servicios.ServicioFacturacion.construirCuentaContable(configuracion, "570");
        }
        /// <summary>
        /// The unpaid account comes from the client first, then from the exercise defaults, and
        /// finally is built from prefix "436".
        /// </summary>
        public string calcularCtacontraFradevol(string instancia, int numEmpresa, config configuracion, int icodcli)
        {
            clientes cli = Factorias.Servicios.ServicioClientes.buscarCliente( instancia, numEmpresa, icodcli,false);
            if (cli != null && !String.IsNullOrEmpty(cli.ctaimpagado))  return cli.ctaimpagado;
            else
            {
                int ejercicio = Factorias.FactoriaDAOs.ComunDAO.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, DateTime.Now.Year);
                cueconta cuentases = Factorias.FactoriaDAOs.ConfigCuentasContables.Find(instancia, numEmpresa, ejercicio);
                if (!String.IsNullOrEmpty(cuentases.Impagados))  return cuentases.Impagados;
                return Modelo.Factorias.Servicios.ServicioFacturacion.construirCuentaContable(configuracion, "436");
            }
        }

        public string ObtenerConceptoCobroImpagadoPrevision(string instancia, int numEmpresa, prevcobros prevision, bool impagado = false)
        {

            // For unpaid receipt-type forecasts the text names the remittance receipt number. If
            // no remittance line exists, the else branch is skipped and the forecast's own concept
            // is returned, not the invoice text.
            if (impagado && Factorias.Servicios.ServicioFacturacion.EsFormaCobroRecibo(prevision.formapago))
            {
                linereme linea = Factorias.Servicios.ServicioRemesas.buscarLineremeDePrevcobro(instancia, numEmpresa, prevision.id);
                if (linea != null)
                    return "Impagado Recibo: " + linea.nrecibo;
            }
            else
            {
                // For example, series "A" and number 15 give "Impagado. Fra A/15"; with no series
                // the slash is left out.
                if (impagado && prevision.factura == 1)
                {
                    string concepto = "Impagado. Fra ";
                    string serie = (!String.IsNullOrEmpty(prevision.serie)) ? prevision.serie + "/" : "";
                    return concepto + serie + prevision.inumfactura.ToString();
                }
            }
            return prevision.concepto ?? "";
        }

        /// <summary>
        /// The header is loaded before the insert so its totals can be increased afterwards. The
        /// line must be inserted first so that the stock movement can reference its new id.
        /// </summary>
        public int crearLineaPrevisionCobro(string instancia, int numEmpresa, lineprevcobros lineaprevision)
        {
            try
            {
                prevcobros prev = buscarPrevisionCobro(instancia, numEmpresa, lineaprevision.idprevcobros);
                asignarDatosNuevaLineaPrevision(lineaprevision);
                lineaprevision.id = cobrosDao.crearLineaPrevisionCobro(instancia, numEmpresa, lineaprevision);
                recalcularTotalPrevisionConLineprevcobros(instancia, numEmpresa, prev, lineaprevision, false);
                // Stock is moved only when the header forecast has a ticket number and the line
                // has an article.
                if (prev.numticket != null && lineaprevision.idarticulo!= null)
                {
                    Modelo.Entidades.movstock movimiento = new Entidades.movstock();
                    movimiento.idarticulo = Convert.ToInt32(lineaprevision.idarticulo);
                    movimiento.unidades = lineaprevision.unidades;
                    movimiento.fecha = DateTime.Now.Date;
                    movimiento.tipo = "Salida";
                    // Linking the movement to the line id lets the update and delete methods find
                    // it later.
                    movimiento.idlineprevcobros = lineaprevision.id;
                    movimiento.precioUni = lineaprevision.fpreciounitario;
                    movimiento.cliprov = lineaprevision.inumexp;
                    ServicioMovimientosStock.crearMovimientoStock(instancia, numEmpresa, movimiento);
                    ServicioMovimientosStock.reducirStock(instancia, numEmpresa, Convert.ToInt32(lineaprevision.idarticulo), (double)lineaprevision.unidades);
                }
              
                return lineaprevision.id;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear un concepto de cobro");
            }
        }

        public lineprevcobros obtenerLineaPrevisionCobro(string instancia, int numEmpresa, int id)
        {
            try
            {
                return cobrosDao.obtenerLineaPrevisionCobro(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener un concepto de cobro");
            }
        }

        public void actualizarLineaPrevisionCobro(string instancia, int numEmpresa, lineprevcobros lineaprevision, bool comprobarRemesa = true, bool actuTotACuenta=true)
        {
            try
            {
                // The stored line is read before it is overwritten, so its old amounts and units
                // can be reversed.
                lineprevcobros lineasCobro = obtenerLineaPrevisionCobro(instancia, numEmpresa, lineaprevision.id);
                double? lunidadesAntError = lineasCobro.unidades;

                prevcobros prev = buscarPrevisionCobro(instancia, numEmpresa, lineaprevision.idprevcobros);
                cobrosDao.actualizarLineaPrevisionCobro(instancia, numEmpresa, lineaprevision);
                // The old line is subtracted first and then the new one is added. For example, a
                // header at 500 with a line changed from 100 to 120 goes to 400 and then 420; each
                // call saves the header.
                recalcularTotalPrevisionConLineprevcobros(instancia, numEmpresa, prev, lineasCobro, true, comprobarRemesa, actuTotACuenta);
                recalcularTotalPrevisionConLineprevcobros(instancia, numEmpresa, prev, lineaprevision, false, comprobarRemesa, actuTotACuenta);

                // For ticket forecasts the old units are returned to stock and the new units taken
                // out. For example, going from 3 to 5 units gives +3 then −5, a net −2.
                if (prev.numticket!=null && lineaprevision.bmovstock == 1) {

                    // The movement is found by the line id stored when the line was created; if
                    // none exists, the stock is left as it is.
                    Modelo.Entidades.movstock movimiento = this.ServicioMovimientosStock.obtenerMovimientoStrockLineCobro(instancia, numEmpresa, lineasCobro.id);
                    if (movimiento != null)
                    {
                        movimiento.unidades = lineaprevision.unidades;
                        this.ServicioMovimientosStock.actualizarMovimiento(instancia, numEmpresa, movimiento);
                        ServicioMovimientosStock.aumentarStock(instancia, numEmpresa, Convert.ToInt32(lineaprevision.idarticulo), (double)lunidadesAntError);
                        ServicioMovimientosStock.reducirStock(instancia, numEmpresa, Convert.ToInt32(lineaprevision.idarticulo), (double)lineaprevision.unidades);
                    }
                }
               
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar un concepto de cobro");
            }
        }

        public void eliminarLineaPrevisionCobro(string instancia, int numEmpresa, int id)
        {
            try
            {
                lineprevcobros lineaCobro = obtenerLineaPrevisionCobro(instancia, numEmpresa, id);
                prevcobros prev = buscarPrevisionCobro(instancia, numEmpresa, lineaCobro.idprevcobros);
                // Ticket lines with stock movement return their units to stock. Honorarium lines
                // tied to an article instead have their movement records deleted, if any exist.
                if (prev.numticket!=null && lineaCobro.bmovstock == 1)
                {
                    ServicioMovimientosStock.aumentarStock(instancia, numEmpresa,Convert.ToInt32(lineaCobro.idarticulo), (double)lineaCobro.unidades);
                }
                else if (lineaCobro.tipo == "HONORARIO" && lineaCobro.bhonoarticulo == 1 && lineaCobro.bmovstock==1)
                {
                    if (Factorias.Servicios.ServicioMovimientosStock.existeMovimientoStrockLineCobro(instancia, numEmpresa, id))
                        Factorias.Servicios.ServicioMovimientosStock.eliminarMovimientosStockLineCobro(instancia, numEmpresa, id);
                }

                // After the delete, the line read beforehand supplies both the id for
                // ActualizarSegExp and the amounts subtracted from the header.
                cobrosDao.eliminarLineaPrevisionCobro(instancia, numEmpresa, id);
                cobrosDao.ActualizarSegExp(instancia, numEmpresa, (int)lineaCobro.id);
                recalcularTotalPrevisionConLineprevcobros(instancia, numEmpresa, prev, lineaCobro, true);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar un concepto de cobro");
            }
        }

        public DataTable obtenerLineasPrevisionCobro(string instancia, int numEmpresa, int idprevcobros)
        {
            try
            {
                return cobrosDao.obtenerLineasPrevisionCobro(instancia, numEmpresa, idprevcobros);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los conceptos de un cobro");
            }
        }


        /// <summary>
        /// Devuelve la linea de cabecera de la prevision
        /// </summary>
        public lineprevcobros ObtenerLineaCabecera(string instancia, int numEmpresa, int idprevcobros)
        {
            // Builds an unsaved one-unit line that mirrors the forecast's totals, so the unit
            // price equals the base; it returns null if the forecast does not exist.
            var prevision = buscarPrevisionCobro(instancia, numEmpresa, idprevcobros, false);
            if (prevision == null)
                return null;

            var linea = new lineprevcobros();
            linea.concepto = prevision.concepto;
            linea.unidades = 1;
            linea.tipounidad = "Ud";
            linea.tipo = "HONORARIO";
            linea.fecha = DateTime.Today;
            linea.codsubusu = prevision.codsubusu;
            linea.baseimp = prevision.baseimp;
            linea.iva = prevision.iva;
            linea.poriva = prevision.poriva;
            linea.ctaiva = prevision.ctaiva;
            linea.ctairpf = prevision.ctairpf;
            linea.porirpf = prevision.porirpf;
            linea.irpf = prevision.irpf;
            linea.total = prevision.total;
            linea.fpreciounitario = linea.baseimp;

            return linea;
        }

        public List<lineprevcobros> obtenerListaLineasPrevisionCobro(string instancia, int numEmpresa, int idprevcobros)
        {
            try
            {
                List<lineprevcobros> lineasPrev = new List<lineprevcobros>();
                // Each DataRow of the DAO result is turned into a typed line; an empty table gives
                // an empty list.
                var linesPrevision = obtenerLineasPrevisionCobro(instancia, numEmpresa, idprevcobros);
                foreach (DataRow linedatarow in linesPrevision.Rows)
                    lineasPrev.Add(lineprevcobros.getLineprevcobrosFromDataRow(linedatarow));
                
                return lineasPrev;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los conceptos de un cobro");
            }
        }
       
        public TipoOrigen ObtenerTipoOrigenPrevisionCobro(lineprevcobros lineprevcobro)
        {
            // A null origin is treated like any unknown value and gives Desconocido.
            switch(lineprevcobro.origen ?? "")
            {
                case "cli":
                    return TipoOrigen.Cliente;
                case "exp":
                    return TipoOrigen.Expediente;
                default:
                    return TipoOrigen.Desconocido;
            }
        }

        private void recalcularTotalPrevisionConLineprevcobros(string instancia, int numEmpresa, prevcobros prevision, lineprevcobros linea, bool esEliminacion, bool comprobarRemesa = true, bool actuTotACuenta = true)
        {
            // The same routine adds a line (factor +1) or removes one (factor −1).
            int ajuste = esEliminacion ? -1 : 1;

            // Forecasts with bproformarel equal to 1 keep their totals and are not saved. The
            // receipt lookup below still runs for them.
            if(prevision.bproformarel !=1)  // la previsión generada por conversión de  proforma cliente no debe modificarse 
            {
                prevision.iva = prevision.iva + ajuste * (linea.iva ?? 0);
                prevision.irpf = prevision.irpf + ajuste * (linea.irpf ?? 0);
                prevision.total = prevision.total + ajuste * (linea.total ?? 0);
                // The base is derived again from the new total, IVA and IRPF instead of being
                // summed from the lines.
                prevision.baseimp = Factorias.Servicios.ServicioFacturacion.AjustarBaseImpPorTotales(prevision.total ?? 0, prevision.iva ?? 0, prevision.irpf ?? 0, 0);
            }
            recibos recibo = null;
            if (Factorias.Servicios.ServicioFacturacion.EsFormaCobroRecibo(prevision.formapago)) recibo = Factorias.Servicios.ServicioRecibos.buscarReciboDePrevision(instancia, numEmpresa, prevision);
            Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario modd = Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.NoDiario;
            // The header is saved without touching the journal, passing on the remittance check
            // and the on-account flag given by the caller.
            if (prevision.bproformarel !=1) actualizarPrevisionCobro(instancia, numEmpresa, prevision, null, recibo, modd, comprobarRemesa, false, actuTotACuenta);
          
        }

        public bool esOportunidadConPrevisionesCobro(string instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea)
        {
            // Straight delegation to the DAO, with no logging or exception wrapping.
            return cobrosDao.esOportunidadConPrevisionesCobro(instancia, numEmpresa, icodcli, dfecha, linea);
        }
    }
}
