/*
 * Records the collection of a payment forecast (prevcobros) and sets it as collected. When the
 * forecast carries complete invoice data, one transaction creates a collection row (fracobro),
 * updates the invoice totals, writes a ledger line to an expedient or client account, and may post
 * to the accounting journal and copy the entry number back. Otherwise only the forecast's own
 * fields are updated. Both paths then share follow-up steps: commissions, the client's collected
 * total, the remittance line status and the collection-number counter. ComprobarImpagado checks
 * the preconditions for marking a forecast as unpaid.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;

namespace Modelo.Servicios.ServicioCobros
{
    public partial class ServicioCobros
    {

        /// <summary>
        /// With actualizarEnBD false, the forecast changes stay in memory, but the steps after the
        /// main branch (commissions, client total, remittance line, counter) still run.
        /// comprobarRemesa false skips only the unremitted-receipt check.
        /// </summary>
        public void cobrarPrevision(string instancia, int numEmpresa, prevcobros prevision, DateTime fecha, string concepto, decimal importe, string contrapartida, string documento, string observaciones,
                                                                                                                                                                bool actualizarEnBD = true, bool comprobarRemesa = true, bool esasientounico = false, bool actualizarTotaCuenta = true, bool generarComisiones = false)
        {
            // The company configuration is read once and drives both collection-number assignment
            // and the journal-posting decision below.
            config configuracion = Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);

            int idPrevision = prevision.id;

            // The lookup runs before the flag is tested, so it executes even when comprobarRemesa
            // is false. Only the combination of an unremitted receipt and a true flag throws.
            if (this.previsionCobroPerteneceAReciboSinRemesar(instancia, numEmpresa, idPrevision) && comprobarRemesa)
                throw new Exception("No se puede cobrar el recibo porque no pertenece a una remesa.");

            linereme lineremeRecibo = null;
            bool debeActualizarNumCobro = false;
            // The remittance line found here is used twice: to copy receipt data into the
            // collection row and, after the branch, to update the line's collected status.
            if (this.previsionCobroPerteneceAReciboRemesado(instancia, numEmpresa, idPrevision))
            {
                lineremeRecibo = Factorias.Servicios.ServicioRemesas.buscarLineremeDePrevcobro(instancia, numEmpresa, idPrevision);
            }


            // All five invoice fields must be set. A forecast with factura == 1 but any of them
            // null falls into the simple else path.
            if (prevision.factura == 1 && prevision.inumfactura != null && prevision.yearfact != null && prevision.subusufact != null && prevision.serie != null)
            {
                int numFactura = (int)prevision.inumfactura;
                int year = (int)prevision.yearfact;
                int codSubusu = (int)prevision.subusufact;
                string serie = prevision.serie;

                facturas factura = Factorias.Servicios.ServicioFacturacion.obtenerFactura(instancia, numEmpresa, year, numFactura, codSubusu, serie, true);



                // Nothing in this block is committed unless Complete is reached. The client,
                // remittance and counter updates after the block run outside this scope.
                using (MNTransactionScope tran = TransactionUtils.Create(new Tuplas.TuplaBD(instancia, numEmpresa)))
                {

                    fracobro fracobro = new fracobro()
                    {
                        yearfact = year,
                        inumfactura = numFactura,
                        codsubusu = codSubusu,
                        serie = serie,
                        fecha = fecha,
                        importecobro = importe,
                        fcambio = 0,
                        concepto = concepto,
                        observaciones = observaciones,
                        documento = documento,
                        contpar1 = contrapartida,
                    };

                    // Receipt number, dates and remittance date come from the remittance line. The
                    // bank account is filled only if the remittance itself is found.
                    if (lineremeRecibo != null)
                    {
                        fracobro.nrecibo = lineremeRecibo.nrecibo;
                        fracobro.flibramiento = lineremeRecibo.fechalib;
                        fracobro.fvencimiento = lineremeRecibo.fechaven;
                        fracobro.fremesa = lineremeRecibo.fecha;

                        if (lineremeRecibo.idremesa != null)
                        {
                            remesas remesa = Factorias.Servicios.ServicioRemesas.buscarRemesa(instancia, numEmpresa, (int)lineremeRecibo.idremesa);

                            if (remesa != null) fracobro.cuentabanco = remesa.cuentacorriente;
                        }
                    }
                    // INGRESAR CONTADORES DE PROFORMA RELACIONADA
                    fracobro.bproformarel = prevision.bproformarel ?? 0;
                    // Null related-proforma fields are stored as 0 on the collection row.
                    fracobro.inumproformarel = prevision.inumproformarel ?? 0;
                    fracobro.yearproformarel = prevision.yearproformarel ?? 0;
                    fracobro.codsubusuproformarel = prevision.codsubusuproformarel ?? 0;
                    fracobro.tipoproformarel = prevision.tipoproformarel ?? 0;


                    // The lines after this call read fracobro.linea and fracobro.asiento, so the
                    // row must be created before the ledger line and the forecast are filled.
                    crearCobro(instancia, numEmpresa, fracobro);

                    Factorias.Servicios.ServicioFacturacion.actualizarTotalesCobroFactura(instancia, numEmpresa, factura, fracobro, false);

                    cuenexpe cta = null;
                    cuencli ctacli = null;
                    ICuenta cuenta;
                    // Origin "exp" builds an expedient account line. Any other origin builds a
                    // client account line whose client code is taken from the invoice's inumexp.
                    if (factura.origen == "exp")
                    {
                        cuenta = new cuenexpe();
                        cta = (cuenexpe)cuenta;
                        cta.inumexp = factura.inumexp ?? 0;
                        cta.iyear = factura.iyear ?? 0;
                    }
                    else
                    {
                        cuenta = new cuencli();
                        ctacli = (cuencli)cuenta;

                        ctacli.icodcli = factura.inumexp ?? 0;
                        ctacli.inumexprelacionado = factura.inumexprelacionado;
                        ctacli.iyearrelacionado = factura.iyearrelacionado;
                    }
                    cuenta.subusu = factura.codsubusu;
                    cuenta.codsubusu = factura.codsubusu;
                    cuenta.sdescripcion = concepto;
                    cuenta.dfecha = fracobro.fecha;
                    cuenta.fcambio = fracobro.fcambio;
                    cuenta.yearfact = year;
                    cuenta.inumfactura = numFactura;
                    cuenta.lineacobro = fracobro.linea;
                    cuenta.serie = serie;
                    cuenta.stipo = "COBRO";
                    cuenta.facturar = 1;
                    cuenta.unidades = 1;
                    // A negative invoice total records the collection as an outflow with the sign
                    // flipped. Importe 50 gives fsalidaseuro -50, while a non-negative total gives
                    // fentradaseuro 50. The second field is the amount times 166.386, rounded: 10
                    // gives 1663.86 before rounding.
                    if (factura.TotalEuro < 0)
                    {
                        cuenta.fsalidas = Conversores.Contabilidad.redondear(-(fracobro.importecobro ?? 0) * ((decimal?)166.386m));
                        cuenta.fsalidaseuro = -(fracobro.importecobro ?? 0);
                        cuenta.fentradas = null;
                        cuenta.fentradaseuro = null;
                    }
                    else
                    {
                        cuenta.fsalidas = null;
                        cuenta.fsalidaseuro = null;
                        cuenta.fentradas = Conversores.Contabilidad.redondear((fracobro.importecobro ?? 0) * ((decimal?)166.386m));
                        cuenta.fentradaseuro = fracobro.importecobro ?? 0; ;
                    }
                    // A non-null cta means the expedient branch was taken; otherwise ctacli was
                    // built.
                    if (cta != null) Factorias.FactoriaDAOs.CuentasExpedientes.Create(instancia, numEmpresa, cta);
                    else Factorias.FactoriaDAOs.CuentasClientes.Create(instancia, numEmpresa, ctacli);

                    // The forecast takes its collection date, line, amount and account from the
                    // stored collection row, not from the raw parameters.
                    prevision.fechacobro = fracobro.fecha;
                    prevision.lineacobro = fracobro.linea;
                    prevision.total = fracobro.importecobro ?? 0;
                    prevision.ctacobrado = fracobro.contpar1;
                    prevision.cobrado = 1;

                    factura.fechacobro = fecha;

                    // A number is drawn only when the configuration enables it and the forecast
                    // has none (null or 0). The counter itself is advanced at the end of the
                    // method.
                    if (configuracion.basignarnumcobrado && (prevision.inumcobro == null || prevision.inumcobro == 0))
                    {
                        prevision.inumcobro = obtenerNumCobro(instancia, numEmpresa, configuracion, prevision.formapago, configuracion.basignarnumcobrado);

                        debeActualizarNumCobro = true;
                    }

                    Factorias.Servicios.ServicioFacturacion.actualizarFactura(instancia, numEmpresa, factura.inumfactura, factura.yearfact, factura.codsubusu, factura.serie, factura);

                    // Journal posting needs bverContPGC 1 and bGenAsientosAuto 0. A single-entry
                    // call also needs basientocobroremesa 1. The error text returned by the
                    // posting is not checked.
                    if (configuracion.bverContPGC == 1 && configuracion.bGenAsientosAuto == 0 && (esasientounico == false || (esasientounico == true && configuracion.basientocobroremesa == 1)))
                    {
                        string error = "";
                        Factorias.Servicios.ServicioContabilidad.EnviarCobroADiario(instancia, numEmpresa, prevision, factura, out error);

                        // The entry is copied back only if the posting filled both asientocobro
                        // and yearcontacobro on the forecast.
                        if (prevision.asientocobro != null && prevision.yearcontacobro != null)
                        {

                            // The previous entry number is kept because actualizarFracobro
                            // receives it alongside the key fields to locate the existing row
                            // before the new number overwrites it.
                            int asientoFracobro = fracobro.asiento;

                            fracobro.asiento = (int)prevision.asientocobro;
                            fracobro.yearconta = prevision.yearcontacobro ?? 0;
                            fracobro.diario = 'S';


                            Factorias.FactoriaDAOs.CobrosDAO.actualizarFracobro(instancia, numEmpresa, fracobro.yearfact, fracobro.inumfactura, fracobro.codsubusu, fracobro.serie, fracobro.fecha, asientoFracobro, fracobro.linea, fracobro);

                            // cuenta is the same object as cta or ctacli, so these assignments are
                            // what the update below writes.
                            cuenta.asiento = fracobro.asiento;
                            cuenta.yearconta = fracobro.yearconta;
                            cuenta.diario = fracobro.diario.ToString();

                            if (cta != null) cuentasExpedientesDao.actualizarCuentaExpediente(instancia, numEmpresa, cta, (int)cta.inumexp, (int)cta.iyear, (int)cta.linea, cta.dfecha);
                            else Factorias.FactoriaDAOs.CuentasClientes.Update(instancia, numEmpresa, ctacli, ctacli.icodcli, ctacli.linea, ctacli.dfecha);

                        }
                    }


                    // With actualizarTotaCuenta passed through, the forecast is saved inside the
                    // transaction so it commits together with the collection and ledger rows.
                    if (actualizarEnBD)
                        actualizarCobroPrevisionCobro(instancia, numEmpresa, prevision, actualizarTotaCuenta);

                    tran?.Complete();

                }
            }
            else
            {
                // Without invoice data, no collection row, ledger line or journal entry is created
                // and no transaction is opened. Only the forecast itself changes.
                prevision.fechacobro = fecha;
                prevision.cobrado = 1;
                prevision.ctacobrado = contrapartida;
                prevision.total = importe;
                prevision.concepto = concepto;

                if (configuracion.basignarnumcobrado && (prevision.inumcobro == null || prevision.inumcobro == 0))
                {
                    prevision.inumcobro = obtenerNumCobro(instancia, numEmpresa, configuracion, prevision.formapago, configuracion.basignarnumcobrado);

                    debeActualizarNumCobro = true;
                }

                if (actualizarEnBD)
                {
                    cobrosDao.actualizarPrevisionCobro(instancia, numEmpresa, prevision);

                    // The proforma account totals are refreshed only when the forecast is saved.
                    ActualizarTotacuentaProforma(instancia, numEmpresa, prevision, false);
                }

            }

            // Commissions are generated only on request and only for a forecast that already has a
            // database id.
            if (generarComisiones && prevision.id > 0)
                Factorias.Servicios.ServicioComisiones.GenerarComisionesCobro(instancia, numEmpresa, prevision);

            // For client forecasts, the collected amount is added to the client's running total. A
            // null total starts from this collection's amount.
            if (prevision.origen == "cli" && prevision.inumexp > 0)
            {
                clientes cliente = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, (int)prevision.inumexp);



                if (cliente != null)
                {

                    cliente.ftotalcobro = cliente.ftotalcobro == null ? prevision.total : (cliente.ftotalcobro + prevision.total);
                    Factorias.Servicios.ServicioClientes.actualizarCliente(instancia, numEmpresa, cliente);

                }
            }

            // Only forecasts tied to a remittance line update that line's collected or unpaid
            // state.
            if (lineremeRecibo != null)
            {
                Factorias.Servicios.ServicioRemesas.actualizarEstadoCobradoImpagadoLineremeDesdePrevision(instancia, numEmpresa, prevision, lineremeRecibo);

            }


            // The counter is set to the assigned number plus one, so assigning 41 leaves the
            // counter at 42. It runs only when this call drew a new number.
            if (debeActualizarNumCobro)
            {
                if (prevision.inumcobro != null && prevision.inumcobro > 0)
                    Factorias.Servicios.ServicioConfigContadores.ActualizarContadorConfigContadores(instancia, numEmpresa, "inumcobro", (int)prevision.inumcobro + 1);
            }


        }


        /// <summary>
        /// Each failed rule throws. When all pass the method returns true, so it never returns
        /// false. A forecast already marked unpaid is rejected, and an invoice forecast must
        /// already be marked collected.
        /// </summary>
        public bool ComprobarImpagado(string instancia, int numEmpresa, prevcobros prevision)
        {
            //no puede estar impagado
            if (prevision.impagado == 1) throw new Exception("No se puede marcar como Impagado porque ya tiene marca de Impagado.");

            //si es factura debe tener la marca de cobrado
            if (prevision.factura == 1 && prevision.inumfactura != null && prevision.yearfact > 0 && prevision.cobrado != 1) throw new Exception("No se puede marcar como impagado porque no tiene marca de Cobrado.");

            // Unlike in cobrarPrevision, this remittance check cannot be switched off by a flag.
            if (this.previsionCobroPerteneceAReciboSinRemesar(instancia, numEmpresa, prevision.id))
                throw new Exception("No se puede cobrar el recibo porque no pertenece a una remesa.");

            return true;
        }

    }


}
