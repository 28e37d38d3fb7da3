/*
 * Moves prevcobros records through the unpaid states and keeps the linked proforma running totals
 * in step. CambiarEstadoCobroImpagado is the entry point: it checks the transition with
 * ComprobarEstadoPrevision and loads the linked invoice or proforma with CargarIFacturaAsociada.
 * For invoices it finds or creates the return record, then applies the state change inside a
 * transaction scope. When the target state is VueltoACobrar it may build one receipt with
 * GenerarRecibosVueltoACobrar, then creates a replacement record with
 * GenerarPrevisionVueltoACobrar. The remaining public methods forward to CobrosDAO, log any
 * exception and rethrow one with a fixed message.
 */
using Modelo.DAOs;
using Modelo.DAOs.CobrosDao;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Tuplas;
using static Modelo.Servicios.ServicioContabilidad.ServicioContabilidad;
using Modelo.Conversores;
using System.Transactions;

namespace Modelo.Servicios.ServicioCobros
{
    public partial class ServicioCobros
    {
        /// <summary>
        /// Builds and persists the replacement record for an amount that returns to collection. The
        /// header is cloned from the original record and the dates come from the unpaid data. The
        /// total is the unpaid amount, and idalcobro points back to the original record. The record
        /// returned carries the id produced by crearPrevisionCobro.
        /// </summary>
        public prevcobros GenerarPrevisionVueltoACobrar(string instancia, int numEmpresa, IFactura factura, prevcobros prevision,
            fracobro cobro, PrevcobrosImpagado datosimpagado, string formadepago, recibos recibo, bool generarComisiones = false)
        {
            var previsionImpagado = new prevcobros();
            bool esrecibo = Modelo.Factorias.Servicios.ServicioFacturacion.EsFormaCobroRecibo(formadepago);

            previsionImpagado = clonarCabeceraPrevision(prevision, false);
            List<lineprevcobros> lineas;
            // Invoice reference fields are copied only when the original points to an invoice or
            // proforma. A factura value of 1 carries the series; higher values carry tipoprof
            // instead, matching how CargarIFacturaAsociada tells invoices from proformas.
            if (prevision.factura > 0)
            {
                previsionImpagado.factura = prevision.factura;
                previsionImpagado.yearfact = prevision.yearfact;
                previsionImpagado.inumfactura = prevision.inumfactura;
                previsionImpagado.subusufact = prevision.subusufact;
                if (prevision.factura == 1)
                    previsionImpagado.serie = prevision.serie;
                else
                    previsionImpagado.tipoprof = prevision.tipoprof;
            }
            // Both the record date and the income date take the unpaid date, so the new record is
            // dated when the amount came back, not when it was first forecast.
            previsionImpagado.fecha = datosimpagado.fechaimpagado;
            previsionImpagado.fechaingreso = datosimpagado.fechaimpagado;
            // The total is the unpaid amount, which may be less than the original total; the
            // line-building branch below depends on this.
            previsionImpagado.total = datosimpagado.importeimpagado;
            previsionImpagado.codsubusu = prevision.codsubusu;
            //prevision impagado concepto en el caso de linea de impagado//fra fec/numero/coment
            if (string.IsNullOrWhiteSpace(recibo?.nrecibo))
                previsionImpagado.concepto = getConceptoEstadoImpagado(factura as facturas, EstadoCobro.VueltoACobrar, datosimpagado.conceptoimpagado);
            else
                previsionImpagado.concepto = PREFIJO_RECIBO + recibo?.nrecibo;
            previsionImpagado.formapago = formadepago;
            // Methods that are not receipt forms are marked collected at once, with the unpaid
            // date and the account from the unpaid data. Receipt methods stay pending until the
            // receipt is settled.
            if (!esrecibo)
            {
                previsionImpagado.fechacobro = datosimpagado.fechaimpagado;
                previsionImpagado.cobrado = 1;
                previsionImpagado.ctacobrado = datosimpagado.ctacajbanimpagado;
            }
            // The comparison is exact and case-sensitive, so only the literal "Otros" gives
            // facturar = 0.
            previsionImpagado.facturar = (short)(formadepago == "Otros" ? 0 : 1);//replicamos el comportamiento desktop

            lineas = null;
            // The amounts are compared for exact decimal equality. A full return copies the
            // original lines; any other amount becomes one synthetic line. For example, total 500
            // with 200 unpaid gives a single line of 1 Ud at 200.
            if (datosimpagado.importeimpagado == prevision.total)
                lineas = CopiarLinePrevCobros(instancia, numEmpresa, prevision, datosimpagado.fechaimpagado);
            else
            {
                lineas = new List<lineprevcobros>();
                var lincobro = new lineprevcobros
                {
                    fecha = previsionImpagado.fecha,
                    codsubusu = previsionImpagado.codsubusu,
                    concepto = previsionImpagado.concepto,
                    ctaingreso = prevision.ctaingreso,
                    inumexp = prevision.inumexp,
                    iyear = prevision.iyear,
                    origen = prevision.origen,
                    unidades = 1,
                    tipounidad = "Ud"
                };
                // Unit price, taxable base and total all equal the unpaid amount, because the line
                // is one unit with no tax split.
                lincobro.fpreciounitario = lincobro.baseimp = lincobro.total = datosimpagado.importeimpagado;
                lineas.Add(lincobro);
            }
            previsionImpagado.idalcobro = prevision.id;
            // The last argument passes on the caller's commissions flag;
            // CambiarEstadoCobroImpagado supplies configuracion.bVerComisiones.
            previsionImpagado.id = crearPrevisionCobro(instancia, numEmpresa, previsionImpagado, lineas, true, recibo, false, generarComisiones);
            return previsionImpagado;
        }

        /// <summary>
        /// Splits the unpaid amount into numRecibos receipts that fall due one month apart,
        /// starting on the unpaid date. Every receipt except the last gets the rounded share, and
        /// the last absorbs the rounding difference. The list is only built here and is not saved.
        /// </summary>
        public List<recibos> GenerarRecibosVueltoACobrar(string instancia, int numEmpresa, config configuracion, prevcobros prevision, IFactura factura, PrevcobrosImpagado datosImpagado, string ctaCobro, int numRecibos)
        {
            var recibosimp = new List<recibos>();
            DateTime vencimiento = datosImpagado.fechaimpagado;
            clientes cliente = null;

            // Example: 100 over 3 receipts gives 33.33 each. After two receipts acumimporte is
            // 66.66, so the last receipt is 100 - 66.66 = 33.34 and the sum stays exactly 100.
            decimal importeaportado = Math.Round(datosImpagado.importeimpagado / numRecibos, 2);
            decimal acumimporte = 0;

            try
            {
                for (int numRec = 1; numRec <= numRecibos; numRec++)
                {
                    bool ultimorecibo = numRec == numRecibos;

                    // The receipt number is recalculated for each receipt from the record's
                    // invoice fields. Missing values fall back to -1, 0 or today's date.
                    string numRecibo = Modelo.Factorias.Servicios.ServicioRecibos.CalcularNumRecibo(instancia, numEmpresa,
                        prevision.inumexp ?? -1, prevision.factura ?? 0, prevision.inumfactura ?? -1, prevision.yearfact ?? -1,
                        prevision.serie, prevision.fechaingreso ?? DateTime.Today, prevision.id);

                    // The customer is looked up only when inumexp is set. Otherwise cliente stays
                    // null, and every customer-derived field below ends up null.
                    if (prevision?.inumexp != null)
                        cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, Convert.ToInt32(prevision.inumexp), true);

                    var newRecibo = new recibos();
                    newRecibo.nrecibo = numRecibo;
                    // codsubusu starts from the record and is replaced by the invoice's value when
                    // an invoice was passed in.
                    newRecibo.codsubusu = Convert.ToInt32(prevision.codsubusu ?? 0);
                    if (prevision.yearfact != null)
                        newRecibo.yearfact = Convert.ToInt32(prevision.yearfact);
                    newRecibo.numfactura = prevision.inumfactura;
                    if (factura != null)
                        newRecibo.codsubusu = factura.codsubusu;
                    // The series is kept only when factura is 1; it is cleared for proformas and
                    // for records with no invoice.
                    newRecibo.serie = prevision.factura == 1 ? prevision.serie : null;
                    newRecibo.concepto = PREFIJO_RECIBO + numRecibo;
                    newRecibo.icodcli = cliente?.icodcli;
                    newRecibo.nombre = cliente?.snombrecli;
                    newRecibo.domicilio = cliente?.sdomiciliocli;
                    newRecibo.poblacion = cliente?.spoblacioncli;
                    newRecibo.codpostal = cliente?.scodpostalcli;
                    newRecibo.IBAN = cliente?.IBAN;
                    newRecibo.cuentabanco = cliente?.cuentabanco;
                    newRecibo.BicSwift = cliente?.BicSwift;
                    // The centre is copied only when the configuration enables centres
                    // (bvercentros not 0).
                    newRecibo.idcentros = configuracion.bvercentros == 0 ? null : cliente?.idcentros;
                    newRecibo.nmandato = factura?.nmandato;
                    newRecibo.fmandato = factura?.fmandato;
                    newRecibo.tipologia1 = factura?.tipologia1;
                    newRecibo.tipologia2 = factura?.tipologia2;
                    newRecibo.tipologia3 = factura?.tipologia3;
                    // Only the last receipt uses the remainder against the running total. The
                    // others use the fixed share from above.
                    newRecibo.importe = ultimorecibo ? Math.Round(datosImpagado.importeimpagado - acumimporte, 2) : importeaportado;
                    newRecibo.tadeudo = "RCUR";
                    newRecibo.remesar = configuracion.bremesar;
                    newRecibo.flibramiento = datosImpagado.fechaimpagado;
                    // The issue date is the same on every receipt; only the due date moves forward
                    // each iteration.
                    newRecibo.fvencimiento = vencimiento;

                    recibosimp.Add(newRecibo);
                    acumimporte += importeaportado;
                    // AddMonths clamps to the end of the month, and each step starts from the
                    // clamped date. Starting on Jan 31 gives Feb 28 (or 29), and then Mar 28, not
                    // Mar 31.
                    vencimiento = vencimiento.AddMonths(1);
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported as null rather than thrown.
                // CambiarEstadoCobroImpagado treats a null result as failure to generate the
                // receipt.
                LogManager.RecordError($"Excepción no contemplada: {ex.ToString()}");
                return null;
            }


            return recibosimp;
        }

        /// <summary>
        /// Checks that the target state can follow the record's current flags, and returns false
        /// with a user message when it cannot. A null record fails with an empty message. Target
        /// states not listed in the switch always pass.
        /// </summary>
        public bool ComprobarEstadoPrevision(prevcobros prevision, EstadoCobro nuevoEstado, out string mensaje)
        {
            mensaje = "";
            if (prevision == null)
                return false;

            switch (nuevoEstado)
            {
                case EstadoCobro.Impagado:
                    // Both comparisons are lifted nullable comparisons. A null factura counts as
                    // "not 0", so the record must have cobrado == 1 unless it is explicitly
                    // unlinked from any invoice (factura == 0).
                    if (prevision?.factura != 0 && prevision?.cobrado != 1)
                    {
                        mensaje = "No se puede marcar como impagado porque no tiene marca de Cobrado";
                        return false;
                    }
                    break;
                case EstadoCobro.VueltoACobrar:
                    // Returning to collection and the definitive unpaid state both require
                    // impagado == 1; a null flag fails the check.
                    if (prevision?.impagado != 1)
                    {
                        mensaje = "No se puede volver a cobrar porque no tiene marca de impagado";
                        return false;
                    }
                    break;
                case EstadoCobro.ImpagadoDefinitivo:
                    if (prevision?.impagado != 1)
                    {
                        mensaje = "No se puede marcar como impagado definitivo porque no tiene marca de impagado";
                        return false;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Builds the concept text for an unpaid or returned-to-collection record. The prefix
        /// depends on the state and on whether an invoice is present. It is followed by either the
        /// given concept or, for invoices with a blank concept, a serie/yearfact/inumfactura
        /// reference.
        /// </summary>
        public string getConceptoEstadoImpagado(facturas factura, EstadoCobro estado,
            string conceptoImpagado)
        {
            string str = "";
            // Any state other than VueltoACobrar uses the unpaid prefix. Without an invoice, that
            // prefix is the literal "Impagado".
            if (factura != null)
                str = estado == EstadoCobro.VueltoACobrar ? PREFIJO_VUELTO_A_COBRAR_FACT : PREFIJO_IMPAGADO_FACT;
            else
                str = estado == EstadoCobro.VueltoACobrar ? PREFIJO_VUELTO_A_COBRAR : "Impagado";

            if (factura != null && string.IsNullOrWhiteSpace(conceptoImpagado))
            {
                // The slash after the series appears only when there is a series. Series A,
                // yearfact 24 and inumfactura 15 give "A/24/15"; an empty series gives "24/15".
                str += $"{factura.serie}{(!string.IsNullOrWhiteSpace(factura.serie) ? "/" : "")}{factura.yearfact}/{factura.inumfactura}";
            }
            else
                str += conceptoImpagado;

            return str;
        }

        /// <summary>
        /// Returns the invoice or proforma linked to the record, or null. Lookup requires
        /// inumfactura, yearfact and subusufact to all be set. factura == 1 loads an invoice.
        /// factura &gt; 1 together with tipoprof &gt; 1 loads a proforma; a null tipoprof makes
        /// that comparison false.
        /// </summary>
        public IFactura CargarIFacturaAsociada(string instancia, int numEmpresa, prevcobros prevision)
        {
            IFactura factura = null;
            if (prevision.inumfactura != null && prevision.yearfact != null && prevision.subusufact != null)
            {
                if (prevision.factura == 1)
                {
                    factura = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerFactura(instancia, numEmpresa, prevision.yearfact.Value,
                        prevision.inumfactura.Value, prevision.subusufact.Value, prevision.serie, true);
                }
                else if (prevision.factura > 1 && prevision.tipoprof > 1)
                {
                    factura = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerProforma(instancia, numEmpresa, prevision.yearfact.Value,
                        prevision.inumfactura.Value, prevision.subusufact.Value, prevision.tipoprof.Value);
                }
            }
            return factura;
        }

        /// <summary>
        /// Metodo que comprueba la situación del prevision cobro y cambia entre los estados (Normal - Impagado - Impagado Definitivo)
        /// </summary>
        public bool CambiarEstadoCobroImpagado(string instancia, int numEmpresa, config configuracion, prevcobros prevision, PrevcobrosImpagado datosimpagado, string formadepago, out string mensaje, Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario modificarDiario = ModificarDiario.NoDiario)
        {
            mensaje = "";
            // Both states come from tipoimpago: the current one from the stored record, the target
            // one from the incoming unpaid data.
            EstadoCobro estactual = GetEstadoCobro(prevision?.tipoimpago);
            EstadoCobro estnext = GetEstadoCobro(datosimpagado?.tipoimpago);

            // Validation happens before any lookup or write, so a rejected transition touches
            // nothing.
            if (!ComprobarEstadoPrevision(prevision, estnext, out mensaje))
                return false;

            bool esfactura = false, esdevfra = false;
            bool esrecibo = Modelo.Factorias.Servicios.ServicioFacturacion.EsFormaCobroRecibo(formadepago);
            fradevol fradev = null;
            fracobro cobro = null;
            IFactura factura = null;
            prevcobros newprevision = null;
            recibos recibo = null;
            string ctaCobro = null;
            // The collection account comes from the customer when origen is "cli" and from the
            // case file otherwise. With no inumexp, it stays null.
            if (prevision.inumexp == null)
                ctaCobro = null;
            else if (prevision.origen == "cli")
                ctaCobro = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, prevision.inumexp.Value, true)?.ctacobrocli;
            else
                ctaCobro = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, prevision.inumexp.Value, prevision.iyear.Value, true)?.ctacobroexp;

            //Primero comprobamos si la previsión pertenece a una factura
            factura = CargarIFacturaAsociada(instancia, numEmpresa, prevision);
            // Only a facturas instance counts as an invoice. A proforma or no document at all sets
            // esdevfra instead.
            if (factura is facturas)
            {
                esfactura = true;
                //si ya esta asociado nos traemos el id de devfras (ya estamos dentro de el)
                if (prevision.lineaimpagado != null && prevision.fechaimpagado != null)
                    fradev = buscarFradevol(instancia, numEmpresa, prevision.yearfact.Value, prevision.inumfactura.Value, prevision.subusufact.Value,
                        prevision.fechaimpagado.Value, prevision.asientoimpagado ?? 0, prevision.lineaimpagado.Value, prevision.serie);
                if (fradev == null)
                    fradev = CrearImpagadoFactura(instancia, numEmpresa, prevision, datosimpagado?.tipoimpago);
            }
            else
                esdevfra = true;

            // Text for the messages below. Returning to collection reads "volver a cobrar"; the
            // unpaid states read "marcar como impagado" with "definitivo" appended for the
            // definitive state.
            string str = estnext == EstadoCobro.VueltoACobrar ? "volver a cobrar" : $"marcar como impagado {(estnext == EstadoCobro.ImpagadoDefinitivo ? "definitivo" : "")}";
            //Si la previsión pertenece a una factura no hay nada que hacer
            if (prevision.factura != 0 && !esfactura && !esdevfra)
            {
                mensaje = $"No se puede {str} porque no se localiza la {(prevision.factura.Value == 1 ? "factura" : "proforma")}";
                return false;
            }
            else if (esfactura && fradev == null && estnext == EstadoCobro.Impagado)
            {
                mensaje = $"No se puede {str} porque no se localiza el impagado";
                return false;
            }

            // Every write below runs inside this scope. The early returns leave it without calling
            // Complete.
            using (MNTransactionScope trans = TransactionUtils.Create(new TuplaBD(instancia, numEmpresa)))
            {
                switch (estnext)
                {
                    case EstadoCobro.Impagado:
                        //Cambiamos el estado de la previsión si no es un normal
                        if (estactual == EstadoCobro.Vacio)
                            ImpagadoPrevision(instancia, numEmpresa, configuracion, prevision, datosimpagado);
                        else
                        {
                            //Cambiamos el tipo de Impagado
                            CambiarEstadoImpagado(instancia, numEmpresa, prevision, datosimpagado, estnext);
                        }
                        break;
                    case EstadoCobro.ImpagadoDefinitivo:
                        //Cambiamos el tipo de Impagado
                        CambiarEstadoImpagado(instancia, numEmpresa, prevision, datosimpagado, estnext);
                        break;
                    case EstadoCobro.VueltoACobrar:
                        //Comprobamos que el estado del impagado es correcto, en el caso de factura
                        if ((esfactura && fradev != null && fradev.impagado != 0) ||
                            (!esfactura && (prevision?.impdef ?? 0) != 0))
                        {
                            mensaje = "No se puede volver a cobrar esta devolución porque ya ha sido marcada como impagada";
                            return false;
                        }


                        //Cambiamos el estado de la previsión
                        CambiarEstadoImpagado(instancia, numEmpresa, prevision, datosimpagado, estnext);

                        //generamos recibos en el caso de ser un pago por recibo y en el caso de ser un impagado normal o aceptado
                        if (esrecibo && (esdevfra || esfactura))
                        {
                            // Exactly one receipt is requested, and element 0 is taken. A null
                            // list, meaning the generator caught an exception, becomes a failure
                            // message.
                            recibo = GenerarRecibosVueltoACobrar(instancia, numEmpresa, configuracion, prevision, factura, datosimpagado, ctaCobro, 1)?[0];
                            if (recibo == null)
                            {
                                mensaje = "No se puede volver a cobrar porque no se ha podido generar el recibo";
                                return false;
                            }
                        }

                        //Generamos un nuevo cobrado de Volver a cobrar
                        newprevision = GenerarPrevisionVueltoACobrar(instancia, numEmpresa, factura, prevision, cobro, datosimpagado, formadepago, recibo, configuracion.bVerComisiones);
                        break;

                }
                //Actualizamos los datos de la devolución solo si ud es factura
                if (esfactura)
                    ActualizarEstadoFraDevol(instancia, numEmpresa, fradev, cobro, (facturas)factura, prevision, datosimpagado);

                // Complete is reached only on the success path, after all branches and the
                // return-record update.
                trans?.Complete();

                return true;
            }
        }

        /// <summary>
        /// Adjusts the amount paid on account (totacuenta) of a proforma when a record is added or
        /// removed. esEliminacion selects the sign. The first branch handles a record that belongs
        /// to a proforma (factura == 2); the second handles a record linked to a proforma through
        /// its *rel fields.
        /// </summary>
        public void ActualizarTotacuentaProforma(string instancia, int numEmpresa, prevcobros prevision, bool esEliminacion)
        {
            //si es proforma y no tiene el total a cuenta lo calculo
            if (prevision.factura == 2)
            {
                // The locals are named oddly: year holds inumfactura and expediente holds
                // yearfact. They are passed to auxActualizarTotacuentaProforma as (expediente,
                // year), which matches its (yearfact, inumfactura) order.
                int year = prevision.inumfactura ?? 0, expediente = prevision.yearfact ?? 0, tipoint = prevision.subusufact ?? 0;
                int proformafac = prevision.tipoprof ?? 0;
                decimal fcobro = prevision.total ?? 0, fimpagado = prevision.importeimpagado ?? 0;
                bool cobrado = prevision.cobrado == 1, impagado = prevision.impagado == 1;
                DateTime? fechacobro = null;
                decimal totacuenta = 0;
                int multiplier = esEliminacion ? 1 : -1;

                //si es un cobro no influye el tema del total a cuenta del impagado
                if (cobrado)
                {
                    // When adding, the multiplier is -1, so a collection adds fcobro; when
                    // removing, it subtracts fcobro. Only on removal is the last collection date
                    // looked up, with this record's id passed in.
                    totacuenta = multiplier * -fcobro;
                    if (esEliminacion)
                        fechacobro = obtenerFechaUltimoCobroProforma(instancia,
                            numEmpresa, prevision.inumfactura.Value, prevision.yearfact.Value, prevision.subusufact.Value,
                            prevision.tipoprof.Value, prevision.id);
                    else
                        fechacobro = prevision.fechacobro;
                }

                // The unpaid amount moves in the opposite direction. Adding a record collected at
                // 300 with 100 unpaid changes totacuenta by +200; removing it changes totacuenta
                // by -200.
                if (impagado)
                    totacuenta += multiplier * fimpagado;

                // When the record is not collected, fechacobro stays null, and the helper writes
                // that null onto the proforma.
                auxActualizarTotacuentaProforma(instancia, numEmpresa, expediente, year, tipoint, proformafac, totacuenta, fechacobro);
            }
            else
            {
                //comprobamos si esta ligado a una proforma
                if (prevision.bproformarel == 1 && prevision.yearproformarel != null &&
                       prevision.inumproformarel != null && prevision.codsubusuproformarel != null &&
                       prevision.tipoproformarel != null)
                {
                    bool esimpagado = (prevision.impagado == 1);
                    // Sign table: an ordinary addition is +total and its removal is -total. An
                    // unpaid addition is -total and its removal is +total.
                    int multiplier = (esimpagado ? 1 : -1) * (esEliminacion ? 1 : -1);
                    DateTime? fechacobro = null;
                    // A collection date is passed only for non-unpaid additions; every other case
                    // clears the proforma's date.
                    if (!esimpagado && !esEliminacion)
                        fechacobro = prevision.fechacobro;

                    auxActualizarTotacuentaProforma(instancia, numEmpresa, prevision.yearproformarel.Value,
                        prevision.inumproformarel.Value, prevision.codsubusuproformarel.Value,
                    prevision.tipoproformarel.Value, (decimal)multiplier * (prevision.total ?? decimal.Zero)
                    , fechacobro);
                }
            }
        }
        /// <summary>
        /// Forwards to the DAO, which unlinks the partial-collection lines of the given record.
        /// </summary>
        private void ActualizarCobrosParciales(string instancia, int numEmpresa, int idprevision)
        {
            cobrosDao.desvincularLinePrevCobrosParcial(instancia, numEmpresa, idprevision);
        }

        /// <summary>
        /// Adds fimporte to the proforma's totacuenta, treating null as zero and rounding the
        /// result, then writes fechacobro as given, null included. A zero amount or a missing
        /// proforma leaves everything unchanged.
        /// </summary>
        private void auxActualizarTotacuentaProforma(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, int tipoprof, decimal fimporte, DateTime? fechacobro = null)
        {
            if (fimporte != decimal.Zero)
            {
                var proformafact = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerProforma(instancia, numEmpresa, yearfact, inumfactura, codsubusu, tipoprof);
                if (proformafact != null)
                {
                    proformafact.totacuenta = Conversores.Contabilidad.redondearEuros((proformafact.totacuenta ?? decimal.Zero) + fimporte);
                    proformafact.fechacobro = fechacobro;
                    Modelo.Factorias.Servicios.ServicioFacturacion.actualizarProforma(instancia, numEmpresa, proformafact.yearfact, proformafact.inumfactura, proformafact.codsubusu, proformafact.tipoprof, proformafact);
                }
            }
        }

        /// <summary>
        /// This wrapper and the ones after it log the full exception as ERROR and throw a new
        /// Exception with only a fixed message. The original details survive only in the log.
        /// </summary>
        public bool previsionCobroPerteneceARecibo(string instancia, int numEmpresa, int id)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.CobrosDAO.previsionCobroPerteneceARecibo(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar si un cobro está asociado a un recibo");
            }
        }

        public bool previsionCobroPerteneceAReciboRemesado(string instancia, int numEmpresa, int id)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.CobrosDAO.previsionCobroPerteneceAReciboRemesado(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar si un cobro está asociado a un recibo remesado");
            }
        }

        public bool previsionCobroPerteneceAReciboSinRemesar(string instancia, int numEmpresa, int id)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.CobrosDAO.previsionCobroPerteneceAReciboSinRemesar(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar si un cobro está asociado a un recibo sin remesar");
            }
        }

        public void actualizarDatosBancariosRecibo(string instancia, int numEmpresa, int id, clientes cliente)
        {
            try
            {
                Modelo.Factorias.FactoriaDAOs.CobrosDAO.actualizarDatosBancariosRecibo(instancia, numEmpresa, id, cliente);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar los datos bancarios del recibo");
            }
        }

        public decimal obtenerTotalPrevisionesFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.CobrosDAO.obtenerTotalPrevisionesFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener el total de cobros de una factura");
            }
        }

        public decimal obtenerTotalPrevisionesFacturaConImpagadoDefinitivo(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.CobrosDAO.obtenerTotalPrevisionesFacturaConImpagadoDefinitivo(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener el total de cobros con impagado definitivo de una factura");
            }
        }

        /// <summary>
        /// The optional filter is forwarded as is; null means no extra filtering at this layer. The
        /// totals come back as a raw DataRow.
        /// </summary>
        public DataRow obtenerTotalPrevisionesCliente(string instancia, int numEmpresa, int icodcli, bool impagado, SqlFilter filtro = null)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.CobrosDAO.obtenerTotalPrevisionesCliente(instancia, numEmpresa, icodcli, impagado, filtro);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener el total de previsiones de cobro de una factura");
            }
        }

        /// <summary>
        /// The proforma is identified by tipoprof instead of the series that the invoice totals
        /// use.
        /// </summary>
        public decimal obtenerTotalPrevisionesProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.CobrosDAO.obtenerTotalPrevisionesProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener el total de previsiones de cobro de una proforma");
            }
        }
    }
}
