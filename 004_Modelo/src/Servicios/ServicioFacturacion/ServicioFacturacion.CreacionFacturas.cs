/*
 * Creates client invoices and credit notes against existing invoices, and reads invoice lists and
 * single invoices. The crearFacturaCliente overloads all lead to one main method. The client-code
 * overloads first copy the client's data onto the invoice, and the short overloads pass moverStock
 * true and discard the lines dictionary. The main method inserts the header and records an
 * automatic actuation, then turns each account into an invoice line, handling advances, stock,
 * treatments, actuations and totals. CrearFacturaAbono builds a credit note through that method
 * from copied accounts, then updates the counter, accounting and payments; the remaining methods
 * forward to the invoices DAO.
 */
using Modelo.Auxiliar;
using Modelo.Auxiliar.HistorialCampos;
using Modelo.DAOs.FacturasDao;
using Modelo.Entidades;
using Modelo.Entidades.Constantes;
using Modelo.Factorias;
using Modelo.Logs;
using Modelo.Servicios.ServicioContabilidad;
using Modelo.Servicios.ServicioFases;
using Modelo.Servicios.ServicioHistorial;
using Modelo.Servicios.ServicioMovimientosStock;
using Modelo.Servicios.ServicioOportunidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using FactoriaServicios = Modelo.Factorias.Servicios;
using Tablas = Modelo.Factorias.FactoriaDAOs;

namespace Modelo.Servicios.ServicioFacturacion
{
    public partial class ServicioFacturacion
    {
        /// <summary>
        /// Creates an invoice to client icodcli, as crearProformaCliente does for pro-formas: for
        /// client invoices inumexp holds the client code and the year is 0, and the client's name,
        /// address, tax id and ledger account are copied onto the invoice. The stock of its article
        /// lines is moved.
        /// </summary>
        public ModelResult crearFacturaCliente(string instancia, int numEmpresa, int icodcli, facturas factura,
           List<cuencli> cuentas, bool recalcularFactura)
        {
            // The dictionary of created lines is filled by the callee and then dropped; stock is
            // moved because true is passed for moverStock.
            Dictionary<cuencli, linefact> lineas;
            return crearFacturaCliente(instancia, numEmpresa, icodcli, factura, cuentas, recalcularFactura, out lineas, true);
        }

        /// <summary>
        /// Same as the overload above, but the caller receives the lines created for each account
        /// and chooses whether stock is moved. The client must exist, because its fields are read
        /// without a null check.
        /// </summary>
        public ModelResult crearFacturaCliente(string instancia, int numEmpresa, int icodcli, facturas factura,
           List<cuencli> cuentas, bool recalcularFactura, out Dictionary<cuencli, linefact> lineas, bool moverStock)
        {
            factura.inumexp = icodcli;
            factura.iyear = 0;
            clientes cliente = Factorias.FactoriaDAOs.ClientesDAO.Find(instancia, numEmpresa, icodcli);
            factura.nombrecli = cliente.snombrecli;
            factura.domiciliocli = cliente.sdomiciliocli;
            factura.poblacioncli = cliente.spoblacioncli;
            factura.provinciacli = cliente.sprovinciacli;
            factura.codpostalcli = cliente.scodpostalcli;
            factura.nifcli = cliente.snifcli;
            factura.cueconcli = cliente.cuencont;

            // The client-less overload then runs the checks and steps shared with every other
            // caller, with no related file (inumexp and iyear keep their -1 defaults).
            return crearFacturaCliente(instancia, numEmpresa, factura, cuentas, recalcularFactura, out lineas, moverStock);
        }

        /// <summary>
        /// Creates the invoice moving the stock of its article lines, for callers that do not need
        /// the lines created for each account.
        /// </summary>
        public ModelResult crearFacturaCliente(string instancia, int numEmpresa, facturas factura,
           List<cuencli> cuentas, bool recalcularFactura, bool esDuplicada = false, int inumexp = -1, int iyear = -1,
           int? icodcliActuacion = null, bool generarComisiones = false)
        {
            // Forwards every optional argument unchanged, so related file, duplicate handling and
            // commissions behave as in the main overload.
            Dictionary<cuencli, linefact> lineas;
            return crearFacturaCliente(instancia, numEmpresa, factura, cuentas, recalcularFactura, out lineas, true,
                esDuplicada, inumexp, iyear, icodcliActuacion, generarComisiones);
        }

        /// <summary>
        /// Main creation path, in order: validate and complete the header, insert it and log an
        /// actuation, then process each account in list order. Processing stops at the first non-OK
        /// result, so later accounts are left untouched.
        /// </summary>
        public ModelResult crearFacturaCliente(string instancia, int numEmpresa, facturas factura,
           List<cuencli> cuentas, bool recalcularFactura, out Dictionary<cuencli, linefact> lineas, bool moverStock,
          bool esDuplicada = false, int inumexp = -1, int iyear = -1, int? icodcliActuacion = null, bool generarComisiones = false)
        {
            // Assigned before any check so the out parameter is set on every return. On failure
            // the caller sees the lines created up to that point.
            lineas = new Dictionary<cuencli, linefact>();
            // A missing or non-positive client code stops creation with an exception before
            // anything is written. This also makes the later checks on inumexp always true.
            if (((factura.inumexp ?? 0) <= 0)) throw new Exception("La factura no tiene un cliente asignado");
            factura.origen = "cli";
            // Keeps a caller's accounting date; otherwise today's date is used with the time part
            // removed.
            factura.fechaconta = factura.fechaconta ?? DateTime.Now.Date;

            // Only a non-negative inumexp links a related file. With the default -1, any relation
            // already on the invoice is kept as it is.
            if (inumexp >= 0)
            {
                factura.inumexprelacionado = inumexp;
                factura.iyearrelacionado = iyear;
            }

            // Each filler only completes what is missing, so a caller-supplied date or positive
            // invoice number is kept as given.
            CubrirCamposObligatorios(factura);
            if (!factura.fecha.HasValue) CubrirFechaFactura(instancia, numEmpresa, factura);
            if (!(factura.inumfactura > 0)) CubrirNumeroFactura(instancia, numEmpresa, factura);


            try
            {

                // A false result from the insert is reported as a duplicate key rather than a
                // general insert error.
                bool ok = facturasDao.insertarFactura(instancia, numEmpresa, factura);
                if (!ok) return ModelResult.PRIMARY_KEY_VIOLATION;
                if (factura.inumexprelacionado > 0 && factura.iyearrelacionado > 0)
                {
                    ActuaciAutomaticaAux actAuxiliar = new ActuaciAutomaticaAux(instancia, numEmpresa, null, factura.codsubusu, ActuaciAutomaticaAux.TipoActuaciAuto.Factura);
                    actAuxiliar.CrearActuacionAutomatica((int)factura.inumexprelacionado, factura.iyearrelacionado);
                }
                else if (factura.inumexp != null)
                {
                    ActuaciAutomaticaAux actAuxiliar = new ActuaciAutomaticaAux(instancia, numEmpresa, null, factura.codsubusu, ActuaciAutomaticaAux.TipoActuaciAuto.Factura);
                    actAuxiliar.CrearActuacionAutomatica((int)factura.inumexp, null, null, null);
                }
            }
            catch (Exception ex)
            {
                // An exception from the insert or from creating the actuation is logged and
                // returned as an invoice insert error. In the second case the invoice row has
                // already been inserted.
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                return ModelResult.DAO_INSERT_FACTURAS;
            }

            // With a null account list only the header is created, and commissions may still be
            // generated below.
            if (!(cuentas is null))
            {
                foreach (cuencli cuenta in cuentas)
                {

                    // Discount falls back from the account to the invoice and then to 0; e.g.
                    // account null with invoice 10 gives 10, account 5 gives 5.
                    cuenta.dcto = cuenta.dcto ?? factura.dcto ?? 0;
                    // The non-short-circuit | tests both conditions. Accounts not yet stored
                    // (linea <= 0), or all accounts when esDuplicada is true, are first created as
                    // official account rows.
                    if (cuenta.linea <= 0 | esDuplicada)
                    {
                        ModelResult result = crearCuentaCliente(instancia, numEmpresa, (int)factura.inumexp, ClaseCuenta.OFICIAL, cuenta);
                        if (result != ModelResult.OK) return result;
                        //creo en cuencliSegcliDer la linea de cuentas a cliente
                        if (cuenta.idSegCliDer != null && cuenta.idSegCliDer > 0 && cuenta.icodcli > 0)
                        {
                            FactoriaServicios.ServicioSegCliDer.crearCuencliSegclider(instancia, numEmpresa, Convert.ToInt32(cuenta.idSegCliDer), (int)cuenta.icodcli, cuenta.dfecha, (int)cuenta.linea);
                        }
                    }

                    linefact nuevaLinea;
                    try
                    {
                        // The created line is keyed by its account. If Add meets a key already
                        // present it throws, and that is reported the same way as a failed line
                        // insert.
                        nuevaLinea = facturasDao.crearLineaFacturaDesdeCuenta(instancia, numEmpresa, cuenta, factura);
                        lineas.Add(cuenta, nuevaLinea);
                    }
                    catch (Exception ex)
                    {
                        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                        return ModelResult.DAO_INSERT_LINEFACT_FROM_CUENCLI;
                    }

                    // A positive advance also gets a counter entry: a clone with the amount
                    // negated and unidades -1. For example, an amount of 100 produces -100, and a
                    // null amount stays null.
                    if (cuenta.stipo == ANTICIPO && cuenta.unidades > 0)
                    {
                        cuencli newAnt = new cuencli();
                        newAnt = (cuencli)cuenta.Clone();
                        newAnt.fsalidaseuro = decimal.Zero - cuenta.fsalidaseuro ?? (decimal?)null;
                        newAnt.unidades = -1;

                        ModelResult anticipoResult = crearCuentaCliente(instancia, numEmpresa, (int)factura.inumexp, ClaseCuenta.OFICIAL, newAnt);
                        if (anticipoResult != ModelResult.OK) return anticipoResult;

                    }

                    // These changes mark the account as invoiced and point it at this invoice's
                    // key. They are only persisted by the update further down.
                    cuenta.facturado = "S";
                    cuenta.yearfact = factura.yearfact;
                    cuenta.inumfactura = factura.inumfactura;
                    cuenta.codsubusu = factura.codsubusu;
                    cuenta.serie = factura.serie;
                    cuenta.clasecuenta = 0; //lo marco como valor oficial antes de pasar a facturado
                    cuenta.inumexprelacionado = factura.inumexprelacionado;
                    cuenta.iyearrelacionado = factura.iyearrelacionado;


                    // When the invoice comes from an opportunity line, stock is handled only here
                    // and the moverStock flag is not consulted.
                    if (factura.lineaopor != null)
                    {
                        if (cuenta.bhonoarticulo != null && cuenta.bhonoarticulo == 1)
                        {
                            // An article line moves stock only if its opportunity concept has
                            // bmovstock set to 1. An existing movement for that concept is deleted
                            // first, keeping its date, so the stock is recreated once under this
                            // invoice.
                            DateTime fechaOrigenOporcuen = factura.fecha.Value; // esta fecha valdria para las oportunidades manuales
                            //comprobamos si la oportunidad esta generando stocks
                            if (cuenta.icodclioporcuen != null && cuenta.dfechaoporcuen != null && cuenta.lineaoporcuen != null)
                            {
                                oporcuentas oporTemp = FactoriaServicios.ServicioOportunidades.buscarConceptoOportunidad(instancia, numEmpresa, (int)cuenta.icodclioporcuen, (DateTime)cuenta.dfechaoporcuen, (int)cuenta.lineaoporcuen);
                                if (oporTemp.bmovstock != null && oporTemp.bmovstock == 1)
                                {
                                    if (FactoriaServicios.ServicioMovimientosStock
                                        .existeMovimientoStockOporCuentas(instancia, numEmpresa,
                                        (int)cuenta.icodclioporcuen, (DateTime)cuenta.dfechaoporcuen, (int)cuenta.lineaoporcuen))
                                    {
                                        //Si el concepto ya genero stock, recogemos la fecha de esa linea para poner ahora esa misma a la linea de factura
                                        fechaOrigenOporcuen = FactoriaServicios.ServicioMovimientosStock
                                        .ObtenerFechaStockOporcuentas(instancia, numEmpresa, (int)cuenta.icodclioporcuen,
                                        (int)cuenta.lineaoporcuen, (DateTime)cuenta.dfechaoporcuen, (DateTime)factura.fecha);

                                        //Eliminamos los movientos de stock y volvemos a crearlos de nuevo para actualizar bien los stocks (p.ej. un movimiento del original)
                                        FactoriaServicios.ServicioMovimientosStock
                                            .EliminarMovimientoOporcuentas(instancia, numEmpresa,
                                            (int)cuenta.icodclioporcuen, (int)cuenta.lineaoporcuen, (DateTime)cuenta.dfechaoporcuen);
                                    }

                                    FactoriaServicios.ServicioMovimientosStock
                                     .crearMovimientoStockDesdeCuenta(instancia, numEmpresa, cuenta, fechaOrigenOporcuen,
                                     factura.inumfactura, factura.yearfact, factura.codsubusu, factura.serie, ClaseCuenta.OFICIAL);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Outside opportunities, stock moves only when moverStock is set. It is
                        // dated with the invoice date unless an earlier movement exists for this
                        // account line.
                        if (moverStock)
                        {
                            DateTime fechaOrigen = factura.fecha.Value;

                            int articuloId = FactoriaServicios.ServicioMovimientosStock.ExisteUnMovimientoArtSegcliDer(instancia, numEmpresa, cuenta.icodcli, cuenta.linea, cuenta.dfecha);
                            // The value -1 means no earlier movement. Otherwise that movement is
                            // deleted and its date is reused for the new one.
                            if (articuloId != -1)
                            {
                                //Eliminamos los movientos de stock y volvemos a crearlos de nuevo para actualizar bien los stocks (p.ej. un movimiento del original)
                                FactoriaServicios.ServicioMovimientosStock.eliminarMovimientosStockSegclider(instancia, numEmpresa, articuloId);
                                //sacamos la fecha de movimiento pre-facturacion.
                                fechaOrigen = FactoriaServicios.ServicioMovimientosStock.ObtenerFechaStockSegclider(instancia, numEmpresa, articuloId, factura.fecha.Value);
                            }

                            FactoriaServicios.ServicioMovimientosStock
                                 .crearMovimientoStockDesdeCuenta(instancia, numEmpresa, cuenta, fechaOrigen,
                                 factura.inumfactura, factura.yearfact, factura.codsubusu, factura.serie, ClaseCuenta.OFICIAL);
                        }
                    }

                    // An account that comes from a dental treatment record triggers charging of
                    // that treatment against this invoice.
                    if (cuenta.segodontorigen != null)
                    {
                        int idSegOdonto = cuenta.segodontorigen.id;
                        FactoriaServicios.ServicioCobrosTratamientos.cobrarTratamientoFactura(instancia, numEmpresa, idSegOdonto, cuenta.icodcli, cuenta.linea, cuenta.dfecha);
                    }

                    // The linked actuation is looked up under icodcliActuacion when given,
                    // otherwise under the account's client. If found, it receives the invoice key
                    // and account line, and if not, the step is skipped.
                    if (cuenta.FechaSeg != null && cuenta.LineaSeg != null)
                    {
                        ServicioHistorial.ServicioHistorial servHist = FactoriaServicios.ServicioHistorial;
                        segcli act = servHist.buscarActuacionCliente(instancia, numEmpresa,
                            icodcliActuacion ?? cuenta.icodcli, cuenta.FechaSeg.Value, cuenta.LineaSeg.Value, false);

                        if (act != null)
                        {
                            act.facturado = cuenta.linea;
                            act.fechacuentas = cuenta.dfecha;
                            act.numfactura = factura.inumfactura;
                            act.yearfact = factura.yearfact;
                            act.subusufact = factura.codsubusu;
                            act.serie = factura.serie;
                            act.origenfact = FacturasDaoSqlServer.ORIGEN_O;

                            servHist.actualizarActuacionCliente(instancia, numEmpresa, act, null, false);
                        }
                    }


                    // Esto debe hacerse ahora en esta dao aquí
                    try
                    {
                        // Saves every change made to the account above. A failure here returns an
                        // error after the stock, treatment and actuation steps for this account
                        // have already run.
                        Tablas.CuentasClientes.Update(instancia, numEmpresa, cuenta, (int)cuenta.icodcli, (int)cuenta.linea, cuenta.dfecha);
                    }
                    catch (Exception ex)
                    {
                        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                        return ModelResult.DAO_UPDATE_CUENCLI;
                    }


                    // Totals are recalculated line by line as each account is processed, not once
                    // at the end.
                    if (recalcularFactura) recalcularFacturaConLinefact(instancia, numEmpresa, factura, nuevaLinea, getTipoCuenta(cuenta), false, true);

                }
            }

            // Commissions are generated only after all accounts succeeded, since any earlier
            // failure returns before this point.
            if (generarComisiones)      FactoriaServicios.ServicioComisiones.GenerarComisionesFactura(instancia, numEmpresa, factura);

            return ModelResult.OK;
        }

        /// <summary>
        /// Builds a credit note for factura in facturaabono. It returns false with error text only
        /// when creating the note fails; the counter, accounting and payment steps that follow
        /// report nothing through the return value.
        /// </summary>
        public bool CrearFacturaAbono(string instancia, int numEmpresa, config configuracion,
          facturas factura, facturas facturaabono, out string error, bool eliminarCobros, bool generarCobros)
        {
            // The note starts with every total, payment figure and accounting reference cleared.
            // Its totals come from the per-line recalculation requested when it is created below.
            error = "";
            facturaabono.totalsuplidos = decimal.Zero;
            facturaabono.totalderechos = decimal.Zero;
            facturaabono.totalprovisiones = decimal.Zero;
            facturaabono.totalsuplidoseuro = decimal.Zero;
            facturaabono.totalderechoseuro = decimal.Zero;
            facturaabono.totalprovisioneseuro = decimal.Zero;

            facturaabono.totalhonoeuro = decimal.Zero;
            facturaabono.totalhonoext = decimal.Zero;
            facturaabono.totalgastoeuro = decimal.Zero;
            facturaabono.totalgastoext = decimal.Zero;
            facturaabono.totarticuloeuro = decimal.Zero;
            facturaabono.totanticipos = decimal.Zero;
            facturaabono.totarticuloext = decimal.Zero;

            facturaabono.fracobrada = (short)0;
            facturaabono.fechacobro = null;
            facturaabono.totalcobros = decimal.Zero;
            facturaabono.totaldevolucion = 0;

            facturaabono.TotalDcto = decimal.Zero;
            facturaabono.TotalDctoEuro = decimal.Zero;
            facturaabono.TotalIva = decimal.Zero;
            facturaabono.TotalIvaEuro = decimal.Zero;
            facturaabono.TotalIrpfeuro = decimal.Zero;
            facturaabono.TotalIRPF = decimal.Zero;
            facturaabono.Total = decimal.Zero;
            facturaabono.TotalEuro = decimal.Zero;

            facturaabono.asiefact = null;
            facturaabono.diario = null;
            facturaabono.yearcontafac = null;
            // The note stores the full key and date of the invoice it cancels.
            facturaabono.inumfactabonada = factura.inumfactura;
            facturaabono.yearfactabonada = factura.yearfact;
            facturaabono.codsubusuabonada = factura.codsubusu;
            facturaabono.serieabonada = factura.serie;
            facturaabono.fechaabonada = factura.fecha;

            facturaabono.dcto = factura.dcto;

            // Reference example: invoice 15 with serie "A" gives "15_A_" followed by the date
            // text. Without a serie it gives "15_" followed by the date, whose format depends on
            // the current culture.
            if (string.IsNullOrEmpty(factura.serie))
            {
                facturaabono.refabonada = factura.inumfactura + "_" + factura.fecha.ToString();
            }
            else
            {
                facturaabono.refabonada = factura.inumfactura + "_" + factura.serie + "_" + factura.fecha.ToString();
            }

            // Invoice type and rectification type are filled from fixed codes only when the caller
            // left them null.
            if (facturaabono.idtipofact == null)
                facturaabono.idtipofact = getTipoFacturaAbono(instancia, numEmpresa, "R4");
            if (facturaabono.idtiporect == null)
                facturaabono.idtiporect = getTipoRectificacionAbono(instancia, numEmpresa, "S");

            facturaabono.conceptorecibo = "";


            //Preparar Las Lineas de cuentas para la factura rectificativa
            var listaCuentas = FactoriaServicios.ServicioFacturacion
                .CopiarListaCuentas(instancia, numEmpresa, factura, true);

            // This initial dictionary is replaced by the out argument of the call.
            Dictionary<cuencli, linefact> lineas = new Dictionary<cuencli, linefact>();
            // Only cuencli items of the copied list are passed. With esDuplicada false, only
            // copies whose linea is not positive are created as new account rows; recalculation
            // and stock movement are both on.
            ModelResult result = FactoriaServicios.ServicioFacturacion
                .crearFacturaCliente(instancia, numEmpresa, facturaabono, listaCuentas.OfType<cuencli>().ToList(),
                true, out lineas, true, false
                );
            // On failure no counter, accounting or payment step runs, and the error text comes
            // from the result code.
            if (result != ModelResult.OK)
            {
                error = ModelError.GetErrorInfo(result);
                return false;
            }

            //Actualizar el contador de Factura
            FactoriaServicios.ServicioFacturacion.actualizarContadorFactura(instancia,
                numEmpresa, ClaseCuenta.OFICIAL, facturaabono.serie, facturaabono.inumfactura + 1, EContadorSeleccionado.ContadorFacturas1);

            // Once the counter has been moved past the note's number (note 42 leaves 43 as the
            // next), the note is sent to the journal only when both configuration flags equal 1.
            // The returned entry is not used.
            if (configuracion.bverContPGC == 1 && configuracion.bGenAsientosAuto == 1)
            {
                FactoriaServicios.ServicioContabilidad.EnviarFacturaADiario
                    (instancia, numEmpresa, facturaabono.yearfact, facturaabono.inumfactura,
                    facturaabono.codsubusu, facturaabono.serie, out string asiento);
            }

            // The pending payments removed here are the original invoice's, not the note's.
            if (eliminarCobros)
                BajaPrevCobroFactura(instancia, numEmpresa, factura.inumfactura, factura.yearfact, factura.codsubusu, factura.serie);

            if (generarCobros)
                CrearCobrosFacturaAbono(instancia, numEmpresa, factura, facturaabono, configuracion);

            return true;
        }

        /// <summary>
        /// Función que obtiene la lista de facturas del listado de facturas
        /// </summary>
        /// <param name="instancia">instancia</param>
        /// <param name="numEmpresa">numEmpresa</param>
        /// <param name="filtrarAno">ano</param>
        /// <param name="camposAdicionales"></param>
        /// <returns>DataTable</returns>
        public DataTable ObtenerListaFacturasCliente(string instancia, int numEmpresa, int? icodcli, int? filtrarAno, bool camposAdicionales, bool camposPrevCobros=false, bool camposOpor = false)
        {
            // Applies no user or centre filter and forwards the extra column flags.
            return ObtenerListaFacturasCliente(instancia, numEmpresa, icodcli, filtrarAno, camposAdicionales, null, null, camposPrevCobros, camposOpor);
        }

        /// <summary>
        /// This overload and the one below always leave the payment and opportunity column flags at
        /// false.
        /// </summary>
        public DataTable ObtenerListaFacturasCliente(string instancia, int numEmpresa, int? icodcli, int? filtrarAno, bool camposAdicionales, List<int> filtroCentros)
        {
            return ObtenerListaFacturasCliente(instancia, numEmpresa, icodcli, filtrarAno, camposAdicionales, null, filtroCentros);
        }
        public DataTable ObtenerListaFacturasCliente(string instancia, int numEmpresa, int? icodcli, int? filtrarAno, bool camposAdicionales, int? filtroUsuario)
        {
            return ObtenerListaFacturasCliente(instancia, numEmpresa, icodcli, filtrarAno, camposAdicionales, filtroUsuario, null);
        }

        public DataTable ObtenerListaFacturasCliente(string instancia, int numEmpresa, int? icodcli, int? filtrarAno, bool camposAdicionales, int? filtroUsuario, List<int> filtroCentros, bool camposPrevCobros = false, bool camposOpor = false)
        {
            // Only forwards to the DAO; all filtering is done there.
            return Tablas.FacturasDAO.ObtenerListaFacturasCliente(instancia, numEmpresa, icodcli, filtrarAno, camposAdicionales, filtroUsuario, filtroCentros, camposPrevCobros, camposOpor);
        }

        /// <summary>
        /// Función que obtiene la lista de facturas del listado de facturas
        /// </summary>
        /// <param name="instancia">instancia</param>
        /// <param name="numEmpresa">numEmpresa</param>
        /// <param name="inumexp">expediente</param>
        /// <param name="iyear">año del expediente</param>
        /// <param name="filtrarAno">ano</param>
        /// <param name="camposAdicionales"></param>
        /// <returns>DataTable</returns>
        public DataTable ObtenerListaFacturasClienteAsociadasAExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int? filtrarAno, bool camposAdicionales, int? filtroUsuario, bool camposPrevCobros = false, bool camposOpor = false)
        {
            // Applies no centre filter.
            return ObtenerListaFacturasClienteAsociadasAExpediente(instancia, numEmpresa, inumexp, iyear, filtrarAno, camposAdicionales, filtroUsuario, null, camposPrevCobros, camposOpor);
        }

        public DataTable ObtenerListaFacturasClienteAsociadasAExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int? filtrarAno, bool camposAdicionales, int? filtroUsuario, List<int> filtroCentros, bool camposPrevCobros = false, bool camposOpor = false)
        {
            // Only forwards to the DAO.
            return Tablas.FacturasDAO.ObtenerListaFacturasExpediente(instancia, numEmpresa, inumexp, iyear, filtrarAno, camposAdicionales, filtroUsuario, filtroCentros, camposPrevCobros, camposOpor);
        }


        /// <summary>
        /// Función que obtiene la lista de facturas en las que el expediente pase como origen
        /// </summary>
        /// <param name="instancia">instancia</param>
        /// <param name="numEmpresa">numEmpresa</param>
        /// <param name="inumexp">expediente</param>
        /// <param name="iyear">año del expediente</param>
        /// <param name="filtrarAno">ano</param>
        /// <param name="camposAdicionales"></param>
        /// <returns></returns>
        public DataTable ObtenerListaFacturasExpedienteOrigenExp(string instancia, int numEmpresa, int inumexp, int iyear, int? filtrarAno, bool camposAdicionales, int? filtroUsuario)
        {
            // Applies no centre filter.
            return ObtenerListaFacturasExpedienteOrigenExp(instancia, numEmpresa, inumexp, iyear, filtrarAno, camposAdicionales, filtroUsuario, null);
        }

        public DataTable ObtenerListaFacturasExpedienteOrigenExp(string instancia, int numEmpresa, int inumexp, int iyear, int? filtrarAno, bool camposAdicionales, int? filtroUsuario, List<int> filtroCentros)
        {
            return Tablas.FacturasDAO.ObtenerListaFacturasExpedienteOrigenExp(instancia, numEmpresa, inumexp, iyear, filtrarAno, camposAdicionales, filtroUsuario, filtroCentros);
        }


        /// <summary>
        /// Función que obtiene la factura seleccionada mediante los campos clave
        /// </summary>
        /// <param name="instancia">instancia</param>
        /// <param name="numEmpresa">numEmpresa</param>
        /// <param name="yearfact">año factura</param>
        /// <param name="inumfactura">numero factura</param>
        /// <param name="codsubusu">subusuario</param>
        /// <param name="serie">serie</param>
        /// <returns>objeto facturas</returns>
        public facturas obtenerFactura(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie, bool throwIfNotExists = true)
        {
            // Any DAO exception, including a not-found one when throwIfNotExists is true, is
            // logged in full and rethrown as a generic message, so callers cannot tell the causes
            // apart.
            try
            {
                return Tablas.FacturasDAO.buscarFactura(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie, throwIfNotExists);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener la factura");
            }
        }

        /// <summary>
        /// Función que obtiene la factura seleccionada mediante los campos clave
        /// </summary>
        /// <param name="instancia">instancia</param>
        /// <param name="numEmpresa">numEmpresa</param>
        /// <param name="yearfact">año factura</param>
        /// <param name="inumfactura">numero factura</param>
        /// <param name="codsubusu">subusuario</param>
        /// <param name="serie">serie</param>
        /// <returns>objeto facturas</returns>
        public DataTable obtenerFacturaDataTable(string instancia, int numEmpresa, int yearfact, int inumfactura, int? codsubusu, string serie)
        {
            // Unlike obtenerFactura, codsubusu may be null here and is passed to the DAO as null.
            // Errors are logged and rewrapped in the same way.
            try
            {
                return Tablas.FacturasDAO.buscarFacturaDataTable(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener la factura");
            }
        }
    }
}
