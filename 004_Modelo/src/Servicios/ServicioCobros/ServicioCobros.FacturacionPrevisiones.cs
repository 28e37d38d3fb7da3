using Modelo.DAOs;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using Modelo.Servicios.ServicioContabilidad;
using Modelo.Servicios.ServicioFacturacion;
using Modelo.Tuplas;
using System;
using System.Collections.Generic;

namespace Modelo.Servicios.ServicioCobros
{
    public partial class ServicioCobros
    {
        #region FACTURACION DE PREVISIONES DE COBRO

        /// <summary>
        /// funcion que generar una factura de cliente a aprtir de una prevision de cobro
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="configuracion"></param>
        /// <param name="prev"></param>
        /// <param name="numFactura"></param>
        /// <param name="serieFactura"></param>
        /// <param name="fechaFactura"></param>
        /// <param name="fechaContabilidadFactura"></param>
        /// <param name="error"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool facturarPrevision(string instancia, int numEmpresa, config configuracion, prevcobros prev, int numFactura,
            string serieFactura, DateTime fechaFactura, DateTime fechaContabilidadFactura, out string error, Dictionary<int, List<lineprevcobros>> list = null)
        {
            // A missing codsubusu is checked as 0. A duplicate number returns false with a
            // message, before anything is changed.
            if (Factorias.Servicios.ServicioFacturacion.existeNúmeroFactura(instancia, numEmpresa, fechaFactura.Year, numFactura, (prev.codsubusu.HasValue ? prev.codsubusu.Value : 0), serieFactura, configuracion.bAltaFactUsu))
            {
                error = "Ya existe una Factura con ese número.";
                return false;
            }

            prevcobros prevFactura = new prevcobros();
            cuencli cuen = new cuencli();
            List<cuencli> cuentas = new List<cuencli>();
            int year;

            year = fechaFactura.Year;
            // prevFactura now refers to the same object as prev, so every field set below also
            // changes prev. That is why prev.inumfactura can be read later as the new invoice
            // number.
            prevFactura = prev;
            prevFactura.inumfactura = numFactura;
            prevFactura.serie = serieFactura;
            prevFactura.yearfact = year;
            prevFactura.factura = Convert.ToInt16(1);
            prevFactura.subusufact = prevFactura.codsubusu;

            try
            {
                List<lineprevcobros> listaLineas = obtenerListaLineasPrevisionCobro(instancia, numEmpresa, prevFactura.id);

                // When the prevision has no lines, a header line is built in memory to produce the
                // single account. It is not saved back as a line.
                if (listaLineas.Count > 0)
                {
                    foreach (lineprevcobros linea in listaLineas)
                    {
                        // A stock movement already linked to the line is removed before invoicing,
                        // so stock is not counted twice.
                        if (configuracion.bverArticulos == 1 && linea.bhonoarticulo == 1 && linea.bmovstock == 1)
                        {
                            bool existeMov = Factorias.Servicios.ServicioMovimientosStock.existeMovimientoStrockLineCobro(instancia, numEmpresa, linea.id);

                            //si ya existe mov existente, lo borro siempre existe la referencia del linealbv
                            if (existeMov)
                                Factorias.Servicios.ServicioMovimientosStock.eliminarMovimientosStockLineCobro(instancia, numEmpresa, linea.id);
                        }

                        RellenarCamposFactura(linea, numFactura, prevFactura.subusufact, year, serieFactura, prevFactura.factura.HasValue ? prevFactura.factura.Value : (short)1);
                        actualizarLineaPrevisionCobro(instancia, numEmpresa, linea, false, true);
                        cuen = parsearCuenCli(instancia, numEmpresa, linea);
                        cuentas.Add(cuen);

                    }
                }
                else
                {
                    lineprevcobros lineaCabecera =ObtenerLineaCabecera(instancia, numEmpresa, prevFactura.id);

                    RellenarCamposFactura(lineaCabecera, numFactura, prevFactura.subusufact, year, serieFactura, prevFactura.factura.HasValue ? prevFactura.factura.Value : (short)1);
                    cuentas.Add(parsearCuenCli(instancia, numEmpresa, lineaCabecera));
                }

                // OBTENGO LOS DATOS DEL CLIENTE PARA CREAR LA FACTURA
                Entidades.clientes cliente = Factorias.FactoriaDAOs.ClientesDAO.Find(instancia, numEmpresa, prevFactura.inumexp.Value, true);

                //me creo la factura a aprtir de la prevision
                facturas factura = Factorias.Servicios.ServicioCobros.parsearFacturadesdePrevision(instancia, numEmpresa, prevFactura, numFactura, fechaContabilidadFactura, fechaFactura, serieFactura, cliente, cuentas);
                
                 //rellenar el codigo de las cuentas contables
                Factorias.Servicios.ServicioFacturacion.CubrirCtasContablesFactura(instancia, numEmpresa, factura, cliente, true);
                //rellenar el codigo de la forma de cobro
                Factorias.Servicios.ServicioFacturacion.CubrirFormaCobroFactura(factura, cliente);
                
                // The invoice is computed from its total.
                factura.bcalculoportotal = 1;

                int _year;
                // Related references that are missing or not positive are passed as -1 to
                // crearFacturaCliente.
                if (prevFactura.inumexprelacionado.HasValue && prevFactura.inumexprelacionado.Value > 0)
                    _year = prevFactura.inumexprelacionado.Value;
                else
                    _year = -1;

                int _num;
                if (prevFactura.iyearrelacionado.HasValue && prevFactura.iyearrelacionado.Value > 0)
                    _num = prevFactura.iyearrelacionado.Value;
                else
                    _num = -1;

                //se crea la nueva factura al cliente
                ServicioFacturacion.ModelResult result = Factorias.Servicios.ServicioFacturacion.crearFacturaCliente(instancia, numEmpresa, factura, cuentas, true,false,_year, _num, (int?)null, false);
                if (result != ServicioFacturacion.ModelResult.NoError)
                    throw new Exception(string.Format("Factura mal creada {0}/{1}", factura.inumfactura, factura.yearfact));
                
                //actualizo el contador de factura
                Factorias.Servicios.ServicioFacturacion.actualizarContadorFactura(instancia, numEmpresa, ClaseCuenta.OFICIAL, prev.serie, prev.inumfactura.Value + 1, EContadorSeleccionado.ContadorFacturas1);

                actualizarPrevisionCobro(instancia,numEmpresa,prevFactura,prev,null,Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.NoDiario,false,false,true);


                recibos recibo = null;
                linereme lineReme = null;
                if (Factorias.Servicios.ServicioFacturacion.EsFormaCobroRecibo(prevFactura.formapago))
                {
                    //buscar recibo
                    recibo = Factorias.Servicios.ServicioRecibos.buscarReciboDePrevision(instancia, numEmpresa, prevFactura);
                    if (recibo == null)
                        lineReme = Factorias.Servicios.ServicioRemesas.buscarLineremeDePrevcobro(instancia, numEmpresa, prevFactura.id);
                }

                //actualizar campo facturado a false de la prevision cobro y marcar el recibo/factura de esa previsión
                bool esFacturaRecibo = recibo != null;
                // The second update passes the receipt found, if any, and whether the invoice is
                // settled by that receipt.
                actualizarPrevisionCobro(instancia, numEmpresa, prevFactura, prev, recibo, Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.NoDiario, esFacturaRecibo,false,true);

                if (lineReme != null)
                {
                    // The previous invoice year identifies the existing remittance line in the
                    // update call, so it is captured before being overwritten.
                    int yearfactRemesa = lineReme.yearfact;
                    // The next free line number is computed in the new invoice year.
                    int maxLineaRemesa = Factorias.Servicios.ServicioRemesas.obtenerMaxLineaLinereme(instancia, numEmpresa, lineReme.fecha, lineReme.fechaven, lineReme.nrecibo, factura.yearfact);
                    lineReme.factura = factura.inumfactura;
                    lineReme.yearfact = factura.yearfact;
                    lineReme.codsubusu = factura.codsubusu;
                    lineReme.serie = factura.serie;
                    lineReme.linea = maxLineaRemesa;

                    Factorias.Servicios.ServicioRemesas.actualizarCamposFacturaEnLineReme(instancia, numEmpresa, lineReme, lineReme.fecha, lineReme.fechaven, lineReme.nrecibo, yearfactRemesa, true);
                }

                //si tiene el campo de cobrado a 1, es que la forma de cobro es recibo o remesa, por lo que se crea el cobro
                if (prevFactura.cobrado == 1)
                    Factorias.Servicios.ServicioCobros.cobrarPrevision(instancia, numEmpresa, prev.id, prev.fechacobro.Value, prev.concepto, prev.total.Value, prev.ctacobrado, null, null, false, false, false,true);
                else // si no se da el caso, quiere decir que se trata de una prevision con fecha de cobro, por lo que tengo que eliminar el cobro
                    if (prev.fechaalcobro.HasValue && prev.lineacobro.HasValue)
                    Factorias.Servicios.ServicioCobros.eliminarCobro(instancia, numEmpresa, prev.yearfact.Value, prev.inumfactura.Value, prev.codsubusu.Value, prev.fechaalcobro.Value, prev.asientocobro.Value, prev.lineacobro.Value,prev.serie);

                //si tiene el campo impagado a 1, creo dicho impagado en la factura
                if (prevFactura.impagado == 1)
                    CrearImpagadoFactura(instancia, numEmpresa, prevFactura.id, prevFactura.tipoimpago);

                //exporto el asiento contable si procede
                string Error = "";
                // A null bGenAsientosAuto is treated as enabled. Posting errors do not undo the
                // invoice; they are only reported through error.
                if (configuracion.bverContPGC == 1 && (!configuracion.bGenAsientosAuto.HasValue || configuracion.bGenAsientosAuto.Value != 0))
                {
                    Factorias.Servicios.ServicioContabilidad.EnviarFacturaADiario(instancia, numEmpresa, factura.yearfact, factura.inumfactura, factura.codsubusu, factura.serie, out Error);
                }

                //hago return del error en el caso que haya
                if (Error != "")
                    error = Error;
                else 
                    error = null;

                return true;
            }
            catch (Exception ex)
            {
                // The full detail goes to the log. The caller only receives a generic message, and
                // this method opens no transaction of its own.
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);

                //cancelo la operacion
                throw new Exception("Ha habido un problema al facturar el cobro seleccionado.");
            }

        }

        /// <summary>
        /// funcion que genera una factura de cliente en bloque
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="configuracion"></param>
        /// <param name="prev"></param>
        /// <param name="numFactura"></param>
        /// <param name="serieFactura"></param>
        /// <param name="fechaFactura"></param>
        /// <param name="fechaContabilidadFactura"></param>
        /// <param name="list"></param>
        /// <param name="cuentasSinFacturar">es una lista con las cuentas que se han facturado al cliente con el codigo de su previsión de la cual es su padre y se modifican en funcion de lo que queda</param>
        /// <param name="esProforma">si esta a true, quiere decir que se quiere proformar en vez de facturar</param>
        /// <returns></returns>
        public bool facturarPrevisionEnBloque(string instancia, int numEmpresa, config configuracion, int numFactura,
            string serieFactura, DateTime fechaFactura, DateTime fechaContabilidadFactura,  Dictionary<int, List<lineprevcobros>> list = null,
            Dictionary<int, List<cuencli>> cuentasSinFacturar = null, bool crearcobronuevo = true, int subusu = -1, bool esProforma = false)
        {
            bool falloALaFacturarUnaPrevision = false;

            // list must not be null, because its default value would throw here. Each key is a
            // customer number, and each customer gets its own invoice and its own transaction.
            foreach (KeyValuePair<int, List<lineprevcobros>> kvp in list)
            {
                try
                {
                    // A failure on one customer only affects its own scope. Customers already
                    // completed stay committed, and the loop moves on to the next key.
                    using (MNTransactionScope _transaction = TransactionUtils.Create(new TuplaBD(instancia, numEmpresa)))
                    {
                        prevcobros prevFinal = new prevcobros();
                        prevcobros previsionOriginal = new prevcobros();
                        cuencli cuen = new cuencli();
                        List<cuencli> cuentas = new List<cuencli>();

                        List<lineprevcobros> listaLineas = kvp.Value;

                        // OBTENGO LOS DATOS DEL CLIENTE PARA CREAR LA FACTURA
                        Entidades.clientes cliente = Factorias.FactoriaDAOs.ClientesDAO.Find(instancia, numEmpresa, kvp.Key,true);

                        //me creo un diccionario con el id de prevision y la prevision, para agregarle el cobro si procede
                        Dictionary<int, prevcobros> previsionesAAgregarCobro = new Dictionary<int, prevcobros>();

                        //obtengo el subusutario
                        int subusufact = subusu >= 0 ? subusu : 0;

                        //me creo una lista de arrays con previsiones para cambiarle las propiedades de las previsiones una vez facturadas y exportadas al diario
                        List<prevcobros[]> listaPrevisionesArray = new List<prevcobros[]>();

                        foreach (lineprevcobros linea in listaLineas)
                        {
                            //saco la prevsión original, ya que si no se actualizan los años y numeros de hte y los vencimientos de las cuentas se quedan mal
                            previsionOriginal = Factorias.Servicios.ServicioCobros.buscarPrevisionCobro(instancia, numEmpresa, linea.idprevcobros,true);

                            // The clone is kept separate from previsionOriginal so that
                            // actualizarPrevisionCobro receives both the old and the new values.
                            // The original years, numbers and due dates are needed to update the
                            // accounts correctly.
                            prevFinal = ObjectClone.Clone<prevcobros>(previsionOriginal);
                            prevFinal.inumfactura = numFactura;
                            prevFinal.yearfact = fechaFactura.Year;
                            prevFinal.subusufact = subusufact; 
                            
                            if (!esProforma)
                            {
                                prevFinal.serie = serieFactura;
                                // factura 1 marks a customer invoice. In the proforma branch it is
                                // 2, with tipoprof 1, and the serie is left unchanged.
                                prevFinal.factura = Convert.ToInt16(1);
                            }
                            else
                            {
                                prevFinal.factura = Convert.ToInt16(2);
                                prevFinal.tipoprof = 1; //es profroma
                            }

                            listaPrevisionesArray.Add(new prevcobros[] { prevFinal, previsionOriginal });


                            linea.inumfactura = numFactura;
                            linea.subusufact = subusufact;
                            linea.iyear = prevFinal.iyear;
                            linea.inumexp = prevFinal.inumexp;
                            linea.origen = prevFinal.origen;
                            linea.yearfact = fechaFactura.Year;

                            if (!esProforma)
                            {
                                linea.serie = serieFactura;
                                linea.factura = Convert.ToInt16(1);
                            }
                            else
                            {
                                linea.factura = 2;
                                linea.tipoprof = 1;
                            }

                            cuen = parsearCuenCli(instancia,numEmpresa, linea);
                            cuentas.Add(cuen);

                            //me creo la lista de previsiones para agregarles el cobro si procede
                            if (!previsionesAAgregarCobro.ContainsKey(prevFinal.id))
                                previsionesAAgregarCobro.Add(prevFinal.id, prevFinal);

                            
                            // Existing stock movements are only cleared when invoicing. Proforma
                            // lines keep their movements.
                            if (!esProforma)
                            {
                                //se actualiza el stock de las lineas parseadas si proceden
                                if (configuracion.bverArticulos == 1 && linea.bhonoarticulo == 1 && linea.bmovstock == 1)
                                {
                                    bool existeMov = Factorias.Servicios.ServicioMovimientosStock.existeMovimientoStrockLineCobro(instancia, numEmpresa, linea.id);

                                    //si ya existe mov existente, lo borro siempre existe la referencia del linealbv
                                    if (existeMov)
                                        Factorias.Servicios.ServicioMovimientosStock.eliminarMovimientosStockLineCobro(instancia, numEmpresa, linea.id);
                                }
                            }
                        }

                        bool existeCuenCliPendiente = false;
                        // Pending accounts from cuentasSinFacturar are appended to this invoice.
                        // Their presence is what later triggers the charge for the remaining
                        // amount.
                        if (cuentasSinFacturar != null && cuentasSinFacturar.ContainsKey(kvp.Key))
                        {
                            cuentas.AddRange(cuentasSinFacturar[kvp.Key]);
                            existeCuenCliPendiente = true;
                        }

                        //me creo la factura a aprtir de la prevision
                        facturas factura = null;
                        proforma prof = null;
                        if (!esProforma)
                        {
                            // prevFinal is the prevision of the last line processed. Its data
                            // heads the single invoice that covers every line of this customer.
                            factura = Factorias.Servicios.ServicioCobros.parsearFacturadesdePrevision(instancia, numEmpresa, prevFinal, numFactura, fechaContabilidadFactura, fechaFactura, serieFactura, cliente, cuentas);
                            factura.codsubusu = subusufact;
                            factura.bcalculoportotal = 1;

                            //rellenar el codigo de las cuentas contables
                            Factorias.Servicios.ServicioFacturacion.CubrirCtasContablesFactura(instancia, numEmpresa, factura, cliente, true);

                            ServicioFacturacion.ModelResult result = Factorias.Servicios.ServicioFacturacion.crearFacturaCliente(instancia, numEmpresa, factura, cuentas, true, false,-1,-1);
                            if (result != ServicioFacturacion.ModelResult.NoError)
                            {
                                LogManager.RecordError(string.Format("Factura mal creada {0}/{1}",factura.inumfactura,factura.yearfact));
                                falloALaFacturarUnaPrevision = true;
                                // Skipping to the next customer means Complete is never reached
                                // for this scope. numFactura is not incremented either, so the
                                // next customer reuses the same number.
                                continue;
                            }
                        }
                        else
                        {
                            prof = parsearProformaadesdePrevision(instancia, numEmpresa, prevFinal, numFactura, fechaFactura, cliente, cuentas);
                            prof.bcalculoportotal = 1;

                            //rellenar el codigo de las cuentas contables
                            Factorias.Servicios.ServicioFacturacion.CubrirCtasContablesFactura(instancia, numEmpresa, prof, cliente, true);

                            ServicioFacturacion.ModelResult result = Factorias.Servicios.ServicioFacturacion.crearProformaCliente(instancia, numEmpresa, prof, cuentas, ClaseCuenta.PROFORMA, false, true, -1, -1);

                        }

                        foreach (prevcobros[] prevAux in listaPrevisionesArray)
                        {
                            recibos recibo = null;
                            linereme lineReme = null;
                            if (Factorias.Servicios.ServicioFacturacion.EsFormaCobroRecibo(prevAux[0].formapago))
                            {
                                //buscar recibo
                                recibo = Factorias.Servicios.ServicioRecibos.buscarReciboDePrevision(instancia, numEmpresa, prevAux[0]);
                                if (recibo == null)
                                    lineReme = Factorias.Servicios.ServicioRemesas.buscarLineremeDePrevcobro(instancia, numEmpresa, prevAux[0].id);
                            }

                            //actualizar campo facturado a false de la prevision cobro y marcar el recibo/factura de esa previsión
                            //en esta ocasion se actualiza aqui el recibo ya ue solo se va a exportar al diario una sola vez tras todas las actualizaciones
                            bool esFacturaRecibo = recibo != null;
                            actualizarPrevisionCobro(instancia, numEmpresa, prevAux[0], prevAux[1], recibo, Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.NoDiario, esFacturaRecibo,false,false);

                            if (lineReme !=null)
                            {
                                // The old yearfact is saved because the update looks up the
                                // remittance line by its previous key before switching it to the
                                // new invoice year.
                                int yearfactRemesa = lineReme.yearfact;
                                int yearfact = 0;
                                int numFact = 0;
                                int codsubusu = 0;
                                if (!esProforma)
                                {
                                    yearfact = factura.yearfact;
                                    numFact = factura.inumfactura;
                                    codsubusu = factura.codsubusu;
                                }
                                else
                                {
                                    yearfact = prof.yearfact;
                                    numFact = prof.inumfactura;
                                    codsubusu = prof.codsubusu;
                                }

                                // The next line number is taken within the year of the new invoice
                                // or proforma, not the remittance's old year.
                                int maxLineaRemesa = Factorias.Servicios.ServicioRemesas.obtenerMaxLineaLinereme(instancia, numEmpresa, lineReme.fecha, lineReme.fechaven, lineReme.nrecibo, yearfact);
                                lineReme.factura = numFact;
                                lineReme.yearfact = yearfact;
                                lineReme.codsubusu = codsubusu;
                                // A proforma has no serie to copy, so the remittance line keeps
                                // its own. The last argument tells the update whether this is an
                                // invoice.
                                if (!esProforma)
                                    lineReme.serie = factura.serie;
                                lineReme.linea = maxLineaRemesa;

                                Factorias.Servicios.ServicioRemesas.actualizarCamposFacturaEnLineReme(instancia, numEmpresa, lineReme, lineReme.fecha, lineReme.fechaven, lineReme.nrecibo, yearfactRemesa, !esProforma);
                            }
                        }

                        //actualizo las previsiones con los datos que pueden haber cambiado: numIYear, numFactura, subusuario, yearFact
                        foreach (lineprevcobros linea in listaLineas)
                        {
                            // Lines with id 0 have no stored row, so there is nothing to update.
                            if (linea.id != 0)
                                actualizarLineaPrevisionCobro(instancia, numEmpresa, linea, false, false);
                        }

                        //si existe cuencli pendiente, tengo que crear la cuenta restante, pero solo si queda importe por facturar
                        if (existeCuenCliPendiente)
                        {
                            //mira si ha de cobrar el importe, en caso de que no, sera el mismo importe que el total, pero si no ha de cobrar, solo mira los importes cobrados
                            if (crearcobronuevo)
                            {
                                if (!esProforma)
                                    agregarCobroImportePendienteAFactura(instancia, numEmpresa, factura, obtenerImportePendiente(instancia, numEmpresa, factura));
                                else
                                    agregarCobroImportePendienteAFactura(instancia, numEmpresa, prof, obtenerImportePendienteProf(instancia, numEmpresa, prof));
                            }
                            else
                            {
                                if (!esProforma)
                                    modificarCobroImportePendienteAFactura(instancia, numEmpresa, factura, obtenerImportePendiente(instancia, numEmpresa, factura));
                                else
                                    modificarCobroImportePendienteAFactura(instancia, numEmpresa, prof, obtenerImportePendienteProf(instancia, numEmpresa, prof));
                            }
                        }

                        //exporto el asiento contable si procede
                        string Error = "";
                        // Proformas are never posted to the journal. Invoices are posted only when
                        // accounting is enabled and automatic entries are not switched off, and a
                        // null bGenAsientosAuto counts as switched on.
                        if (!esProforma && configuracion.bverContPGC == 1 && (!configuracion.bGenAsientosAuto.HasValue || configuracion.bGenAsientosAuto.Value != 0))
                        {
                            Factorias.Servicios.ServicioContabilidad.EnviarFacturaADiario(instancia, numEmpresa, factura.yearfact, factura.inumfactura, factura.codsubusu, factura.serie, out Error);
                        }

                        //1º hay que actualizar el contadorFactura, hay que actualizarlo antes de exportar el diario,
                        //ya que si no al exportar la prevision nos daria el mismo numero de factura
                        ClaseCuenta tipoProv = ClaseCuenta.OFICIAL;
                        if (esProforma)
                            tipoProv = ClaseCuenta.PROFORMA;
                        // prevFinal.inumfactura equals the current numFactura, so the counter
                        // becomes numFactura + 1. For proformas the serie is the one the original
                        // prevision already had, because serieFactura is not applied to them.
                        Factorias.Servicios.ServicioFacturacion.actualizarContadorFactura(instancia, numEmpresa, tipoProv, prevFinal.serie, prevFinal.inumfactura.Value + 1, EContadorSeleccionado.ContadorFacturas1);

                        //2º tenemos que actualizar el vencimiento
                        foreach (var v in previsionesAAgregarCobro.Values)
                        {
                            //si tiene el campo de cobrado a 1, es que la forma de cobro es recibo o remesa, por lo que se crea el cobro
                            if (v.cobrado == 1)
                                Factorias.Servicios.ServicioCobros.cobrarPrevision(instancia, numEmpresa, v.id, v.fechacobro.Value, v.concepto, v.total.Value, v.ctacobrado, null, null, false, false, false,false);
                            else // si no se da el caso, quiere decir que se trata de una prevision con fecha de cobro, por lo que tengo que eliminar el cobro
                                if (v.fechaalcobro.HasValue && v.lineacobro.HasValue)
                                Factorias.Servicios.ServicioCobros.eliminarCobro(instancia, numEmpresa, v.yearfact.Value, v.inumfactura.Value, v.codsubusu.Value, v.fechaalcobro.Value, v.asientocobro.Value, v.lineacobro.Value,v.serie);

                            //si tiene el campo impagado a 1, creo dicho impagado en la factura
                            if (v.impagado == 1 && !esProforma)
                                CrearImpagadoFactura(instancia, numEmpresa, v.id, v.tipoimpago);
                        }

                        _transaction?.Complete();
                        // The number advances only after a customer's work has completed. Five
                        // customers starting at 100 with no failures use 100 to 104.
                        numFactura++;
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and swallowed so the remaining customers are still
                    // processed. The caller only learns about it through the returned flag.
                    LogManager.RecordError("Error al facturar previsiones en bloque", ex);
                    falloALaFacturarUnaPrevision = true;
                }
            }
            // The meaning is the reverse of facturarPrevision. true here means at least one
            // customer failed, and false means every customer was invoiced.
            return falloALaFacturarUnaPrevision;
        }

        #endregion
    }
}
