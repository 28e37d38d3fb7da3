/*
 * Turns collection forecasts (prevcobros) into customer invoices. The public overloads load each
 * forecast, group the forecasts by client and call the private per-client generator once for each
 * client, with consecutive invoice numbers. For each client it builds an invoice header from the
 * client record and the accounting configuration. It then turns each forecast line, or a whole
 * forecast that has no lines, into a client account entry priced by calcularSalidasYPvpUnd, and
 * passes those entries to crearFacturaCliente. After a successful invoice it advances the series
 * counter, writes the invoice reference back to forecast lines, history actions, forecasts,
 * receipts and remittance lines, and collects forecasts already marked as collected.
 */
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Transactions;
using Modelo.Entidades;
using System;
using System.Data;
using Modelo.Conversores;
using System.Linq;
using Modelo.DAOs.Factorias;
namespace Modelo.Servicios.ServicioFacturacion
{

    public partial class ServicioFacturacion
    {

        /// <summary>
        /// Returns the euro-rounded total minus supplied amounts and IVA, plus IRPF, discount and
        /// provision. For example, a rounded total of 121 with suplidos 0, IVA 21, IRPF 15,
        /// discount 0 and provision 0 gives 121 - 0 - 21 + 15 = 115.
        /// </summary>
        private decimal AjustarTotalDerechosPorTotales(decimal total, decimal suplidos, decimal importeiva, decimal importeirpf, decimal importedcto, decimal provision)
        {
            return Conversores.Contabilidad.redondearEuros(total) - suplidos - importeiva + importeirpf + importedcto + provision;
        }
        #region cobros

        /// <summary>
        /// Wraps the single forecast id in a list, so a single forecast follows exactly the same
        /// grouping path as several.
        /// </summary>
        public int GenerarFacturaCobro(string instancia, int numEmpresa, int ejercicio, int idprevisioncobros, int inumfactura, string serie, DateTime fecha, string tipologia1, string tipologia2, string tipologia3, bool bproforma)
        {
            return GenerarFacturaCobro(instancia, numEmpresa, ejercicio, new List<int>() { idprevisioncobros }, inumfactura, serie, fecha, tipologia1, tipologia2, tipologia3, bproforma);
        }

        /// <summary>
        /// Returns the sum of the per-client results. The private generator returns 0 when a client
        /// has nothing to invoice and 1 when an invoice is created, so the sum counts the invoices
        /// created; any failure surfaces as an exception.
        /// </summary>
        public int GenerarFacturaCobro(string instancia, int numEmpresa, int ejercicio, List<int> idsPrevisionesCobros, int inumfactura, string serie, DateTime fecha, string tipologia1, string tipologia2, string tipologia3, bool bproforma)
        {
            int errorCode = 0;
            // Caches each client by code, so that client is fetched only once and every forecast
            // of that client is stored under the same clientes object used as the key of
            // prevsPorCliente.
            Dictionary<int, clientes> cachedClientes = new Dictionary<int, clientes>();
            Dictionary<clientes, List<prevcobros>> prevsPorCliente = new Dictionary<clientes, List<prevcobros>>();
            // Obtenemos los datos a partir de los id de las previsiones de cobros
            foreach (var id in idsPrevisionesCobros)
            {
                var prevcobro = Modelo.Factorias.Servicios.ServicioCobros.buscarPrevisionCobro(instancia, numEmpresa, id, true);
                // Comprobar si el cliente está cacheado
                int iCodCli = prevcobro.inumexp.Value;
                // The forecast's inumexp is used as the client code, and .Value throws if it is
                // null.
                if (cachedClientes.ContainsKey(iCodCli))
                {
                    // Looks up the list through the cached object, which is the same instance that
                    // was added as the key when the client was first seen.
                    List<prevcobros> prevs = prevsPorCliente[cachedClientes[iCodCli]];
                    prevs.Add(prevcobro);
                }
                else
                {
                    var cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, iCodCli, true);
                    var prevs = new List<prevcobros>();
                    prevs.Add(prevcobro);
                    prevsPorCliente.Add(cliente, prevs);
                    cachedClientes.Add(iCodCli, cliente);
                }
            }
            // Agrupa las previsiones por cliente y llama a GenerarFacturaCobro
            foreach (var cliente in prevsPorCliente.Keys)
            {
                // Each client gets its own invoice number. Starting from 100 with three clients,
                // the numbers passed are 100, 101 and 102, whatever each call returns.
                errorCode += GenerarFacturaCobro(instancia, numEmpresa, ejercicio, cliente, prevsPorCliente[cliente], inumfactura, serie, fecha, tipologia1, tipologia2, tipologia3, bproforma);
                inumfactura++; // Incrementa para la factura que se generará para el siguiente cliente
            }
            return errorCode;
        }

        /// <summary>
        /// Builds and registers one invoice for a single client from that client's forecasts.
        /// Returns 0 when there is nothing to invoice and 1 after a successful invoice, and throws
        /// when invoice creation fails or when bproforma is set.
        /// </summary>
        private int GenerarFacturaCobro(string instancia, int numEmpresa, int ejercicio, clientes cliente, List<prevcobros> cobros, int inumfactura, string serie, DateTime fecha, string tipologia1, string tipologia2, string tipologia3, bool bproforma)
        {
            int iCodCli = cliente.icodcli;
            // The accounting configuration and the company configuration are loaded again on every
            // per-client call.
            var cuentasContables = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerConfiguracionCuentasContables(instancia, numEmpresa, ejercicio);
            var configEmpresa = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
            IFactura factura;
            string ctaivafactura, ctairpffactura;
            List<cuencli> lstCuentas = new List<cuencli>();
            Dictionary<cuencli, lineprevcobros> lstLinesCobro = new Dictionary<cuencli, lineprevcobros>();
            List<prevcobros> lstOtrosCobros = new List<prevcobros>();
            List<cuencli> lstCuentasPrevisiones = new List<cuencli>();
            // The proforma branch only builds the header; the method still throws at its end for
            // proformas, after the per-line account entries have already been created.
            if (bproforma)
            {
                var proforma = new proforma(ClaseCuenta.PROFORMA);
                proforma.inumexp = iCodCli;
                proforma.iyear = 0;
                proforma.tipoprof = 1;
                factura = proforma;
            }
            else
            {
                // The invoice discount defaults to the client's default discount, or 0. It is
                // later copied to every line entry and passed to the pricing of every entry.
                factura = new facturas
                {
                    inumexp = iCodCli,
                    iyear = 0,
                    serie = serie,
                    tipologia1 = tipologia1,
                    tipologia2 = tipologia2,
                    tipologia3 = tipologia3,
                    fracobrada = 0,
                    totaldevolucion = 0,
                    fechaconta = fecha,
                    dcto = cliente.DctoDefecto ?? 0
                };
            }
            // The invoice year comes from the invoice date. ejercicio is only used to look up
            // accounts and tax types.
            factura.yearfact = fecha.Year;
            factura.inumfactura = inumfactura;
            factura.fecha = fecha;
            factura.origen = "cli";
            factura.totalsuplidos = 0;
            factura.totalprovisiones = 0;
            factura.totalsuplidoseuro = 0;
            factura.totalprovisioneseuro = 0;
            factura.bcalculoportotal = 1;
            // Cuenta contable I.V.A.
            if (!string.IsNullOrEmpty(cliente.ctaiva))
                ctaivafactura = cliente.ctaiva;
            else                
                ctaivafactura = cuentasContables.iva;
            
            // If both the client's IVA account and the configured default are empty, ctaiva is not
            // set and the IVA rates keep their defaults. That also turns off the per-forecast IVA
            // realignment below.
            if (!string.IsNullOrEmpty(ctaivafactura))
            {
                factura.ctaiva = ctaivafactura;
                var tipoIva = obtenerTipoIva(instancia, numEmpresa, ejercicio, ctaivafactura);
                if (tipoIva != null)
                {
                    // The type row's totiva goes into iva and its iva column goes into poriva; a
                    // null value becomes 0.
                    factura.iva = Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDouble(tipoIva["totiva"]) ?? 0);
                    factura.poriva = Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDouble(tipoIva["iva"]) ?? 0);
                    var recargo = FactoriaConexionSqlServer.getNullableBool(tipoIva["recargo"]) ?? false;
                    // The equivalence surcharge rate is only applied when the type row's recargo
                    // flag is true.
                    if(recargo)
                        factura.porrecargo = Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDouble(tipoIva["recequ"]) ?? 0);
                }                    
            }
            // Cuenta contable I.R.P.F.
            ctairpffactura = cliente.ctairpf;
            // IRPF comes only from the client's own account; unlike IVA, there is no fallback to
            // the configuration.
            if (!string.IsNullOrEmpty(ctairpffactura))
            {
                factura.ctairpf = ctairpffactura;
                var tipoIrpf = obtenerTipoIrpf(instancia, numEmpresa, ejercicio, ctairpffactura);
                if (tipoIrpf != null)
                    factura.irpf = Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDouble(tipoIrpf["irpf"]) ?? 0);
            }
            factura.codsubusu = cliente.CodSubUSu ?? 0;
            factura.ctahono = cuentasContables.derechos;
            factura.nombrecli = cliente.snombrecli;
            factura.nifcli = cliente.snifcli;
            factura.domiciliocli = cliente.sdomiciliocli;
            factura.poblacioncli = cliente.spoblacioncli;
            factura.provinciacli = cliente.sprovinciacli;
            factura.codpostalcli = cliente.scodpostalcli;
            factura.cueconcli = cliente.cuencont;
            factura.cuentabanco = cliente.cuentabanco;

            #region correlativos
            if (cobros.Count > 0)
            {
                // Counts the distinct (related file, year) pairs. The invoice takes the first
                // forecast's pair only when that count equals the number of forecasts. One
                // forecast always qualifies; two forecasts with the same pair give 1 instead of 2
                // and leave the invoice fields unset.
                int iNumLineasRelacionadas = cobros.Select(c => new { id = c.inumexprelacionado, year = c.iyearrelacionado }).Distinct().Count();
                if (iNumLineasRelacionadas == cobros.Count)
                {
                    factura.inumexprelacionado = cobros[0].inumexprelacionado;
                    factura.iyearrelacionado = cobros[0].iyearrelacionado;
                }
            }
            #endregion
            foreach (var prevcobro in cobros)
            {
                // A forecast whose IVA account differs from the invoice's is switched to the
                // invoice account, and its rates and amounts are recomputed from the normal IVA
                // types.
                if (!string.IsNullOrEmpty(factura.ctaiva) && factura.ctaiva != prevcobro.ctaiva)
                {
                    prevcobro.ctaiva = factura.ctaiva;
                    // Single quotes are doubled because the account goes into a DataTable.Select
                    // filter expression, where a bare quote would end the string literal.
                    var rowsTiposIVANormal = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTiposIva(instancia, numEmpresa, ejercicio, TiposIVA.Normal).Select("numcta = '" + factura.ctaiva.Replace("'", "''") + "'");
                    if (rowsTiposIVANormal.Length > 0)
                    {
                        var rowtipoiva = rowsTiposIVANormal[0];
                        // A type without the surcharge flag clears any surcharge rate the forecast
                        // carried.
                        if (Convert.ToBoolean(rowtipoiva["recargo"]))
                            prevcobro.porrecargo = Convert.ToDecimal(rowtipoiva["recequ"]);
                        else
                            prevcobro.porrecargo = 0;
                        prevcobro.poriva = Convert.ToDecimal(rowtipoiva["iva"]);
                        // The rate sum is divided by 100, so the stored
                        // total is treated as tax-inclusive and split here. With a base of 121, a
                        // 21 rate and no surcharge, this gives iva 25.41 and a
                        // new base of 95.59.
                        prevcobro.iva = prevcobro.baseimp * (((prevcobro.poriva ?? 0) + (prevcobro.porrecargo ?? 0)) / 100);
                        prevcobro.baseimp = prevcobro.baseimp - prevcobro.iva;
                    }
                }
                DataTable dtLineas = Modelo.Factorias.Servicios.ServicioCobros.obtenerLineasPrevisionCobro(instancia, numEmpresa, prevcobro.id);
                // The invoice payment method is taken from the first forecast whose value is
                // non-empty; later forecasts cannot change it.
                if (string.IsNullOrEmpty(factura.formapago))
                    factura.formapago = prevcobro.formapago;
                // A forecast without lines is set aside and billed as a single entry after this
                // loop.
                if (dtLineas.Rows.Count == 0)
                {
                    lstOtrosCobros.Add(prevcobro);
                }
                else
                {
                    foreach (DataRow rLineaPrevCobro in dtLineas.Rows)
                    {
                        // The line row only supplies id, fecha and tipo; the rest of the line is
                        // loaded by id.
                        var lPrivision = Modelo.Factorias.Servicios.ServicioCobros.obtenerLineaPrevisionCobro(instancia, numEmpresa, Convert.ToInt32(rLineaPrevCobro["id"]));
                        var cuenta = new cuencli();
                        cuenta.icodcli = iCodCli;
                        cuenta.dfecha = Convert.ToDateTime(rLineaPrevCobro["fecha"]);
                        cuenta.stipo = HONORARIO;
                        // An entry is flagged as an article either when the row type is ARTICULOS
                        // or when it is an honorario line marked as an article; only then are the
                        // stock, warehouse, lot and unit fields copied.
                        if (rLineaPrevCobro["tipo"].ToString() == "ARTICULOS" || (lPrivision.tipo == HONORARIO && (lPrivision.bhonoarticulo ?? 0) == 1))
                        {
                            cuenta.bhonoarticulo = 1;
                            cuenta.idartstock = lPrivision.idarticulo ?? 0;
                            cuenta.idalmacen = lPrivision.idalmacen ?? 0;
                            cuenta.bselloteauto = lPrivision.bselloteauto;
                            cuenta.lote = lPrivision.lote;
                            cuenta.tipounidad = lPrivision.tipounidad;
                        }
                        cuenta.sdescripcion = lPrivision.concepto;
                        // The IVA and IRPF steps run before pricing because calcularSalidasYPvpUnd
                        // reads cuenta.iva and cuenta.irpf.
                        calcularCtaIva(instancia, numEmpresa, ejercicio, lPrivision.ctaiva, factura, cuenta);
                        calcularCtaIrpf(instancia, numEmpresa, ejercicio, lPrivision.ctairpf, factura, cuenta);
                        cuenta.dcto = factura.dcto ?? 0;
                        // The line's unit count drives the unit price; a null count becomes 0,
                        // which gives a unit price of 0.
                        calcularSalidasYPvpUnd(lPrivision.total ?? 0, cuenta.iva ?? 0, cuenta.irpf ?? 0, factura.dcto ?? 0, lPrivision.unidades ?? 0 , cuenta);
                        cuenta.facturado = "S";
                        cuenta.facturar = 1;
                        cuenta.subusu = cliente.CodSubUSu ?? 0;
                        cuenta.cuenrealizada = 0;
                        cuenta.CtaProvSupl = cuentasContables.provsupl;
                        cuenta.fcambio = configEmpresa.ftipocambio;
                        // The line's income account is used if present, otherwise the invoice's
                        // honorarium account.
                        if (!string.IsNullOrEmpty(lPrivision.ctaingreso))
                            cuenta.CtaServArt = lPrivision.ctaingreso;
                        else cuenta.CtaServArt = factura.ctahono;

                        // clasecuenta is 1 for proformas and 0 for invoices, although the entry is
                        // created below as ClaseCuenta.OFICIAL in both cases.
                        if (bproforma)
                            cuenta.clasecuenta = 1;
                        else
                            cuenta.clasecuenta = 0;
                        cuenta.inumfactura = factura.inumfactura;
                        cuenta.yearfact = factura.yearfact;
                        cuenta.codsubusu = factura.codsubusu;
                        if (bproforma)
                            cuenta.tipoprof = 1;
                        else
                            cuenta.serie = ((facturas)factura).serie;
                        // When the line came from a client history action, its date and line are
                        // kept on the entry so the action can be marked invoiced once the invoice
                        // exists.
                        segcli actuacion = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionClienteLineaPrevisionCobro(instancia, numEmpresa, iCodCli, lPrivision.id);
                        if (actuacion != null)
                        {
                            cuenta.FechaSeg = actuacion.dfechaact;
                            cuenta.LineaSeg = actuacion.linea;
                        }
                        // Line entries are stored right away, before the invoice exists. If
                        // invoice creation fails, the loop further down deletes them.
                        Modelo.Factorias.Servicios.ServicioFacturacion.crearCuentaCliente(instancia, numEmpresa, iCodCli, ClaseCuenta.OFICIAL, cuenta);
                        lstCuentas.Add(cuenta);
                        // Keeps the link from each entry back to its forecast line, so that line
                        // can be updated with the invoice line data after creation.
                        lstLinesCobro.Add(cuenta, lPrivision);
                    }
                }
            }
            // Nothing is invoiced when there are no line entries and either billing by totals is
            // off or there are no forecasts without lines. When billing by totals is off,
            // forecasts without lines alone never produce an invoice, but they are still billed
            // whenever line entries exist.
            if (lstCuentas.Count == 0 && (!configEmpresa.bactivatotcobro
                || (configEmpresa.bactivatotcobro && lstOtrosCobros.Count == 0)))
                return 0;
            // Each forecast without lines becomes one entry priced from its whole total with a
            // unit count of 1. These entries are not stored through crearCuentaCliente here; they
            // only reach crearFacturaCliente through lstCuentas.
            foreach (var prevcobro in lstOtrosCobros)
            {
                cuencli cuenta = new cuencli();
                // Falls back to the group's client code and, for the date, to the current time
                // when the forecast has none.
                cuenta.icodcli = prevcobro.inumexp ?? iCodCli;
                cuenta.dfecha = prevcobro.fechaingreso ?? DateTime.Now;
                cuenta.stipo = HONORARIO;
                if ((prevcobro.bhonoarticulo ?? 0) == 1)
                {
                    cuenta.bhonoarticulo = 1;
                    cuenta.idartstock = prevcobro.idarticulo;
                }
                cuenta.sdescripcion = prevcobro.concepto;
                calcularCtaIva(instancia, numEmpresa, ejercicio, prevcobro.ctaiva, factura, cuenta);
                calcularCtaIrpf(instancia, numEmpresa, ejercicio, prevcobro.ctairpf, factura, cuenta);
                cuenta.dcto = 0;
                // The entry's own dcto is 0, but the invoice discount is still applied to the
                // price calculation.
                calcularSalidasYPvpUnd(prevcobro.total ?? 0, cuenta.iva ?? 0, cuenta.irpf ?? 0, factura.dcto ?? 0, 1, cuenta);
                cuenta.facturado = "S";
                cuenta.facturar = 1;
                cuenta.cuenrealizada = 0;
                cuenta.CtaProvSupl = cuentasContables.provsupl;
                cuenta.fcambio = configEmpresa.ftipocambio;
                // Replaces the non-null total set during pricing with the forecast's nullable
                // total.
                cuenta.totalportotales = prevcobro.total;
                if (!string.IsNullOrEmpty(prevcobro.ctaingreso))
                    cuenta.CtaServArt = prevcobro.ctaingreso;
                else cuenta.CtaServArt = factura.ctahono;

                if (!bproforma)
                {
                    cuenta.clasecuenta = 0;
                    cuenta.serie = ((facturas)factura).serie;
                }
                else
                {
                    cuenta.clasecuenta = 1;
                    cuenta.tipoprof = 1;
                }
                cuenta.inumfactura = factura.inumfactura;
                cuenta.yearfact = factura.yearfact;
                cuenta.codsubusu = factura.codsubusu;

                lstCuentas.Add(cuenta);
                lstCuentasPrevisiones.Add(cuenta);
            }
            if (!bproforma)
            {
                Dictionary<cuencli, linefact> dicLinefacts;
                // Creates the invoice from every collected entry and returns, through
                // dicLinefacts, the invoice line generated for each entry.
                var res = Modelo.Factorias.Servicios.ServicioFacturacion.crearFacturaCliente(instancia, numEmpresa,
                    iCodCli, (facturas)factura, lstCuentas, true, out dicLinefacts, true);
                if (res != ModelResult.SUCCESS)
                {
                    //En el caso de fallar la operación, se eliminan las cuentas ya creadas
                    foreach (var cuenta in lstCuentas)
                    {
                        // Deletes every entry in lstCuentas by client, line and date, so no line
                        // entries are left without an invoice.
                        eliminarCuentaCliente(instancia, numEmpresa, cuenta.icodcli, cuenta.linea, cuenta.dfecha);
                    }
                    // A primary key violation is reported as an invoice with the same number
                    // already existing; any other result uses its error text.
                    if (res == ModelResult.PRIMARY_KEY_VIOLATION)
                    {
                        throw new Exception("Ya existe una factura con el mismo número");
                    }

                    else
                    {
                        throw new Exception(ModelError.GetErrorInfo(res));
                    }
                }
                // The series counter is set to this invoice number plus one, so invoice 57 leaves
                // the counter at 58.
                actualizarContadorFactura(instancia, numEmpresa, ClaseCuenta.OFICIAL,
                    ((facturas)factura).serie, factura.inumfactura + 1, EContadorSeleccionado.ContadorFacturas1);

                foreach (var linea in dicLinefacts)
                {
                    var linefact = linea.Value;
                    // Only line-based entries have a forecast line to update; entries built from
                    // whole forecasts skip this step but still go through the history check.
                    if(lstLinesCobro.ContainsKey(linea.Key))
                    {
                        var lineprev = lstLinesCobro[linea.Key];
                        lineprev.inumfactura = linefact.inumfactura;
                        lineprev.yearfact = linefact.yearfact;
                        lineprev.subusufact = linefact.codsubusu;
                        lineprev.linealinefact = linefact.linea;
                        lineprev.lineacuentas = linefact.lineacuentas;
                        lineprev.factura = 1;
                        lineprev.serie = linefact.serie;
                        Modelo.Factorias.Servicios.ServicioCobros.actualizarLineaPrevisionCobro(instancia, numEmpresa, lineprev, true, true);
                    }
                    cuencli cuentacli = linea.Key;
                    // Only entries that came from a history action have both values set. The
                    // action is reloaded and marked with the invoice number, series, year,
                    // subuser, entry line and entry date.
                    if (cuentacli.FechaSeg != null && cuentacli.LineaSeg != null)
                    {
                        segcli segcli = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa,
                            iCodCli, cuentacli.FechaSeg.Value, cuentacli.LineaSeg.Value, true, false);
                        segcli.origenfact = obtenerOrigenFact(ClaseCuenta.OFICIAL);
                        segcli.numfactura = factura.inumfactura;
                        segcli.serie = ((facturas)factura).serie;
                        segcli.yearfact = factura.yearfact;
                        segcli.subusufact = factura.codsubusu;
                        segcli.facturado = cuentacli.linea;
                        segcli.fechacuentas = cuentacli.dfecha;
                        Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionCliente(instancia, numEmpresa, segcli, null, false, false, null);
                    }
                }
                // Every forecast of the group, with or without lines, is marked as invoiced and
                // saved with the invoice references.
                foreach (var cobro in cobros)
                {
                    cobro.inumfactura = factura.inumfactura;
                    cobro.yearfact = factura.yearfact;
                    cobro.subusufact = factura.codsubusu;
                    cobro.factura = 1;
                    cobro.serie = ((facturas)factura).serie;
                    Modelo.Factorias.Servicios.ServicioCobros.actualizarPrevisionCobro(instancia, numEmpresa, cobro, null, null, ServicioContabilidad.ServicioContabilidad.ModificarDiario.NoDiario, true, false, true);
                
                    // For forecasts paid by receipt, the invoice is linked to the forecast's
                    // receipt if one exists. Otherwise, if the forecast belongs to a remitted
                    // receipt, its remittance line receives the invoice number, year and subuser.
                    if (EsFormaCobroRecibo(cobro.formapago))
                    {
                        //Buscamos el recibo que se ha generado para esta prevnueva cobros y le asociamos la factura generada
                        var recibo = Modelo.Factorias.Servicios.ServicioRecibos.buscarReciboDePrevision(instancia, numEmpresa, cobro);
                        if(recibo != null)
                            Modelo.Factorias.Servicios.ServicioRecibos.asociarFacturaARecibo(instancia, numEmpresa, factura, cobro.id);
                        //Remesas: actualizamos el número de factura en la línea de remesa para las prevcobros que se van a facturar
                        else if(Modelo.Factorias.Servicios.ServicioCobros.previsionCobroPerteneceAReciboRemesado(instancia, numEmpresa, cobro.id))
                        {
                            var linereme = Modelo.Factorias.Servicios.ServicioRemesas.buscarLineremeDePrevcobro(instancia, numEmpresa, cobro.id);
                            linereme.factura = factura.inumfactura;
                            linereme.yearfact = factura.yearfact;
                            linereme.codsubusu = factura.codsubusu;
                            Modelo.Factorias.Servicios.ServicioRemesas.actualizarLineremePrevCobro(instancia, numEmpresa, linereme, cobro.id);
                        }
                    }
                    // A forecast already marked as collected with a collection date is collected
                    // again through cobrarPrevision, for its total or 0 when the total is null.
                    if (cobro.cobrado == 1 && cobro.fechacobro != null)
                    {
                        string ctacajban = cobro.ctacajban;
                        // The cash or bank account is chosen in order: the forecast's own account,
                        // the client's bank or cash account, the configured contfact account, and
                        // finally an account built from the configuration with prefix 570.
                        if (string.IsNullOrEmpty(ctacajban))
                        {
                            if (!string.IsNullOrEmpty(cliente.ctabancocaja))
                                ctacajban = cliente.ctabancocaja;
                            else
                                ctacajban = cuentasContables.contfact;
                            if (string.IsNullOrEmpty(ctacajban))
                                ctacajban = construirCuentaContable(configEmpresa, "570");
                        }
                        Modelo.Factorias.Servicios.ServicioCobros.cobrarPrevision(instancia, numEmpresa, cobro.id,
                            cobro.fechacobro.Value, cobro.concepto, cobro.total ?? 0,
                            ctacajban, "", "", true, false, false, true);
                    }
                }
            }
            else
            {
                // Proformas never reach this point without an exception, so the method only
                // returns 1 for an invoice.
                throw new Exception("Actualmente no accesible para proformas");
            }
            return 1;
        }

        /// <summary>
        /// Prices one account entry from a tax-inclusive total. It derives the base, rounds the
        /// discount, IVA and IRPF amounts, and sets the net amount, the total, the units and the
        /// unit price on the entry.
        /// </summary>
        private void calcularSalidasYPvpUnd(decimal total, decimal iva, decimal irpf, decimal dcto, double unidades, cuencli cuenta)
        {
            // The base is worked back from the total, the tax rates and the discount by
            // ObtenerBaseImpPorTotales.
            decimal baseImp = ObtenerBaseImpPorTotales(total, iva, irpf, dcto, 0);
            // The discount is taken on the base, and IVA and IRPF are taken on the discounted
            // base. With a base of 200, a 10 discount, 21 IVA and 15 IRPF, this gives 20, then
            // 37.8 on 180, and 27.
            decimal importeDcto = Conversores.Contabilidad.redondearEuros(baseImp * (dcto / 100));
            decimal importeIva = Conversores.Contabilidad.redondearEuros((baseImp - importeDcto) * (iva / 100));
            decimal importeIrpf = Conversores.Contabilidad.redondearEuros((baseImp - importeDcto) * (irpf / 100));
            // The net amount is recomputed from the total and the rounded tax and discount amounts
            // rather than from the base, so it matches the rounded figures.
            decimal salidasEuro = AjustarBaseImpPorTotales(total, importeIva, importeIrpf, importeDcto);
            // fsalidas is the net amount times the fixed factor 166.386, rounded with redondear
            // rather than redondearEuros.
            cuenta.fsalidas = Conversores.Contabilidad.redondear(salidasEuro * 166.386M);
            cuenta.fsalidaseuro = Conversores.Contabilidad.redondearEuros(salidasEuro);
            cuenta.totalportotales = total;
            cuenta.unidades = unidades;
            // Zero or negative units give a unit price of 0 instead of dividing by zero. A net
            // amount of 100 over 3 units gives 33.333..., which redondearEuros then rounds.
            if (cuenta.unidades > 0)
                cuenta.fpreciounitario = Conversores.Contabilidad.redondearEuros(salidasEuro / Convert.ToDecimal(cuenta.unidades));
            else cuenta.fpreciounitario = 0;
        }
        #endregion
    }
}
