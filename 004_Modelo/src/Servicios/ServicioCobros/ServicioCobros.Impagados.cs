/*
 * Records an unpaid collection forecast and moves it between unpaid states, keeping related
 * records in step. ImpagadoPrevision flags the forecast and, when it is tied to an invoice,
 * creates a return record, a customer account line and new customer totals. It may also post a
 * journal entry, marks the original payment and lowers the invoice and proforma totals. Each write
 * it makes shares one transaction scope, and the forecast itself is saved near the end.
 * GetEstadoCobro maps the text kept in tipoimpago back to an EstadoCobro value; the
 * CambiarEstadoImpagado overloads and ActualizarEstadoFraDevol write the chosen state to the
 * forecast or the return record. CopiarLinePrevCobros clones the detail lines of a forecast that
 * has no invoice link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using Modelo.Clases;
using Modelo.Servicios.ServicioContabilidad;
using Modelo.DAOs.CobrosDao;
using Modelo.DAOs.Factorias;
using Modelo.Conversores;
using Modelo.Tuplas;

namespace Modelo.Servicios.ServicioCobros
{
    public partial class ServicioCobros
    {
        /// <summary>
        /// Marks one forecast as unpaid using the date, account, amount and concept in
        /// datosimpagado, then saves the forecast and updates any remittance line that points to
        /// it. If a call throws before the end, the using block disposes the scope without
        /// completing it.
        /// </summary>
        public void ImpagadoPrevision(string instancia, int numEmpresa, Entidades.config configuracion, Entidades.prevcobros prevision, PrevcobrosImpagado datosimpagado)
        {
            // The optional check runs before the transaction is opened, so whatever it does falls
            // outside the scope.
            if (datosimpagado.comprobarimpagado)
                ComprobarImpagado(instancia, numEmpresa, prevision);
            // Every write below shares this one scope, which is built from the instance and the
            // company number.
            using (MNTransactionScope scope = TransactionUtils.Create(new TuplaBD(instancia, numEmpresa)))
            {
                //primero lo ponemos como impagado
                prevision.impagado = 1;
                prevision.fechaimpagado = datosimpagado.fechaimpagado;
                prevision.ctaimpagado = datosimpagado.ctacajbanimpagado;
                prevision.importeimpagado = datosimpagado.importeimpagado;
                // The type defaults to "Impagado" and is replaced only by a non-empty caller
                // value.
                prevision.tipoimpago = "Impagado";
                if (!string.IsNullOrEmpty(datosimpagado.tipoimpago))
                    prevision.tipoimpago = datosimpagado.tipoimpago;

                //ahora hay que actualizar la cuenta de clientes y la factura y contabilizar el mismo
                if ((prevision.factura != null && prevision.factura == 1) && prevision.inumfactura != null && prevision.yearfact != null && prevision.subusufact != null && prevision.serie != null)
                {
                    //cargamos la factura
                    Entidades.facturas factura = Factorias.Servicios.ServicioFacturacion.obtenerFactura(instancia, numEmpresa, (int)prevision.yearfact, (int)prevision.inumfactura, (int)prevision.subusufact, prevision.serie, true);
                    // If the invoice lookup returns null, nothing in this branch runs. The posting
                    // at the end of the method is also skipped, because its condition excludes
                    // every forecast that reached the invoice branch.
                    if (factura != null)
                    {
                        //lo primero y fundamental es la creación del Fradevol que luego varios métodos lo usan
                        Entidades.fradevol fradevol = new Entidades.fradevol();
                        // These casts cannot fail, because the enclosing condition has already
                        // checked these four fields for null.
                        fradevol.yearfact = (int)prevision.yearfact;
                        fradevol.inumfactura = (int)prevision.inumfactura;
                        fradevol.codsubusu = (int)prevision.subusufact;
                        fradevol.serie = prevision.serie;
                        fradevol.fecha = datosimpagado.fechaimpagado;
                        fradevol.importe = Convert.ToDouble(datosimpagado.importeimpagado);
                        fradevol.ctacajban = datosimpagado.ctacajbanimpagado;
                        // The customer number decides the counter-account; -1 is passed when the
                        // forecast has no customer.
                        fradevol.ctacontra = calcularCtacontraFradevol(instancia, numEmpresa, configuracion, prevision.inumexp != null ? (int)prevision.inumexp : -1);
                        // A new return record starts with both flags at 0 and the type "Impagado",
                        // even when the forecast got a different type above.
                        fradevol.alcobro = 0;
                        fradevol.impagado = 0;
                        fradevol.concepto = datosimpagado.conceptoimpagado;
                        fradevol.lineacobro = prevision.lineacobro;
                        fradevol.fechacobro = prevision.fechacobro;
                        fradevol.tipoimpago = "Impagado";
                        crearFradevol(instancia, numEmpresa, fradevol);
                        //añadimos la cuenta del cliente con los importes del impagado, lo hacemos aqui porque asi tenemos la linea que luego lo referenciamos
                        Entidades.cuencli cuenta = new Entidades.cuencli();
                        // A missing customer number becomes 0 here, and the customer totals
                        // below are then left alone.
                        cuenta.icodcli = (prevision.inumexp ?? 0);
                        cuenta.inumexprelacionado = prevision.inumexprelacionado;
                        cuenta.iyearrelacionado = prevision.iyearrelacionado;
                        cuenta.subusu = (prevision.subusufact ?? 0);
                        cuenta.sdescripcion = datosimpagado.conceptoimpagado;
                        cuenta.dfecha = datosimpagado.fechaimpagado;
                        cuenta.lineaimpagado = fradevol.linea;
                        cuenta.inumfactura = prevision.inumfactura;
                        cuenta.yearfact = prevision.yearfact;
                        cuenta.codsubusu = (prevision.subusufact != null ? (int)prevision.subusufact : 0);
                        cuenta.serie = prevision.serie;
                        // Both branches store a non-positive figure. For an amount of 100,
                        // fentradaseuro is -100 and fentradas is redondear(-100 × 166.386). For
                        // -50, fsalidaseuro is -50 and fsalidas is redondear(-50 × 166.386).
                        if (datosimpagado.importeimpagado < 0)
                        {
                            cuenta.fsalidas = Contabilidad.redondear(datosimpagado.importeimpagado * (decimal)166.386);
                            cuenta.fsalidaseuro = datosimpagado.importeimpagado;
                            cuenta.fentradas = null;
                            cuenta.fentradaseuro = null;
                        }
                        else
                        {
                            cuenta.fsalidas = null;
                            cuenta.fsalidaseuro = null;
                            cuenta.fentradas = Contabilidad.redondear(-datosimpagado.importeimpagado * (decimal)166.386);
                            cuenta.fentradaseuro = -datosimpagado.importeimpagado;
                        }
                        
                        cuenta.stipo = "COBRO";
                        cuenta.facturar = 1;
                        cuenta.unidades = 1;
                        cuenta.fcambio = 0;
                        // The line is created before cuenta.linea is read by the update further
                        // down.
                        Factorias.FactoriaDAOs.CuentasClientes.Create(instancia, numEmpresa, cuenta);

                        //modificamos los totales del cliente
                        Entidades.clientes cliente = prevision.inumexp != null ? Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, (int)prevision.inumexp, true) : null;
                        if (cliente != null)
                        {
                            // The amount moves from collected to returned. With ftotalcobro 500,
                            // ftotaldevolucion null and an amount of 100, the totals become 400
                            // and 100.
                            cliente.ftotalcobro = (cliente.ftotalcobro ?? 0) - datosimpagado.importeimpagado;
                            cliente.ftotalcobroext = Contabilidad.redondearEuros(cliente.ftotalcobro * cuenta.fcambio);
                            cliente.ftotaldevolucion = (cliente.ftotaldevolucion ?? 0) + datosimpagado.importeimpagado;
                            cliente.ftotaldevolucionext = Contabilidad.redondearEuros(cliente.ftotaldevolucion * cuenta.fcambio);
                            Factorias.Servicios.ServicioClientes.actualizarCliente(instancia, numEmpresa, cliente);
                        }

                        //añadimos a la previsión la linea del fradevol para que si en el futuro el impagado se pierde y solo queda la previsión siempre tenemos la referencia
                        prevision.lineaimpagado = fradevol.linea;

                        //contabilizamos el mismo
                        if (configuracion.bverContPGC == 1 && configuracion.bGenAsientosAuto != 0 && prevision.cobrado == 1)
                        {
                            // The entry is posted only when bverContPGC is 1, bGenAsientosAuto is
                            // non-zero and the forecast was already collected.
                            string razonDescarte = "";
                            ServicioContabilidad.ServicioContabilidad.parametrosAsiento parametros = new ServicioContabilidad.ServicioContabilidad.parametrosAsiento { comentario = fradevol.concepto, factura = factura };

                                // The lines after this call read asientoimpagado and
                                // yearcontaimpagado from the forecast. If either is still null,
                                // neither the return record nor the account line gets an entry
                                // number.
                                Factorias.Servicios.ServicioContabilidad.EnviarImpagadoADiario(instancia, numEmpresa, prevision, parametros, out razonDescarte);
                                if (prevision.asientoimpagado != null && prevision.yearcontaimpagado != null)
                                {
                                    // The old entry number is kept before being overwritten and is
                                    // passed to actualizarFradevol next to the other identifying
                                    // fields.
                                    int antiguoasiento = fradevol.asientodev;
                                    fradevol.asientodev = (int)prevision.asientoimpagado;
                                    fradevol.diario = "S";
                                    actualizarFradevol(instancia, numEmpresa, fradevol.inumfactura, fradevol.yearfact, fradevol.codsubusu, fradevol.serie, fradevol.fecha, antiguoasiento, fradevol.linea, fradevol);
                                    cuenta.asiento = (int)prevision.asientoimpagado;
                                    cuenta.yearconta = (int)prevision.yearcontaimpagado;
                                    cuenta.diario = prevision.diarioimpagado;
                                    // The account line is updated through its customer code, line
                                    // and date, with the entry number, year and journal just
                                    // copied.
                                    Factorias.FactoriaDAOs.CuentasClientes.Update(instancia, numEmpresa, cuenta, cuenta.icodcli, cuenta.linea, cuenta.dfecha);
                                }
                        }
                        // The original payment can be found only when the forecast was collected
                        // and has both a payment date and a payment line. A missing asientocobro
                        // is looked up as 0.
                        if (prevision.cobrado == 1 && prevision.fechacobro != null && prevision.lineacobro != null)
                        {

                            //marcamos el fracobro correspondiente al impagado con estado impagado
                            Entidades.fracobro fracobro = Factorias.FactoriaDAOs.CobrosDAO.buscarFracobro(instancia, numEmpresa, (int)prevision.yearfact, (int)prevision.inumfactura, (int)prevision.subusufact, (DateTime)prevision.fechacobro, (int)(prevision.asientocobro != null ? (int)prevision.asientocobro : 0), (int)prevision.lineacobro, prevision.serie, true);
                            if (fracobro != null)
                            {
                                fracobro.impagado = 1;
                                // This may be null when no entry was posted above.
                                fracobro.asientoimpagado = prevision.asientoimpagado;
                                Factorias.FactoriaDAOs.CobrosDAO.actualizarFracobro(instancia, numEmpresa, (int)prevision.yearfact, (int)prevision.inumfactura, (int)prevision.subusufact, prevision.serie, (DateTime)prevision.fechacobro, (int)(prevision.asientocobro != null ? (int)prevision.asientocobro : 0), (int)prevision.lineacobro, fracobro, true);
                            }

                        }

                        //modificamos el total de la factura para que quede descontado el precio del impagado
                        Factorias.Servicios.ServicioFacturacion.actualizarTotalesDevolucionFactura(instancia, numEmpresa, factura, Convert.ToDouble(datosimpagado.importeimpagado), false);


                        //ahora tenemos que actualizar los totales de las cuentas de proformas
                        if (prevision.bproformarel == 1 && prevision.yearproformarel != null && prevision.inumproformarel != null && prevision.codsubusuproformarel != null && prevision.tipoproformarel != null)
                        {
                            // The amount is passed negated, so a 100 unpaid adds -100 to the
                            // related proforma's totals.
                            auxActualizarTotacuentaProforma(instancia, numEmpresa, (int)prevision.yearproformarel, (int)prevision.inumproformarel, (int)prevision.codsubusuproformarel, (int)prevision.tipoproformarel, -datosimpagado.importeimpagado, null);
                        }

                        
                    }
                }
                else if (prevision.factura != null && prevision.factura == 2 && prevision.yearfact != null && prevision.inumfactura != null && prevision.subusufact != null && prevision.tipoprof != null)
                {
                    // Forecasts with factura 2 point to a proforma through the invoice fields plus
                    // tipoprof, and only the proforma totals change here.
                    auxActualizarTotacuentaProforma(instancia, numEmpresa, (int)prevision.yearfact, (int)prevision.inumfactura, (int)prevision.subusufact, (int)prevision.tipoprof, -datosimpagado.importeimpagado, null);
                }

                // This is the exact negation of the invoice condition, so proformas and forecasts
                // with no document are posted here without an invoice.
                if (!(prevision.factura != null && prevision.factura == 1 && prevision.inumfactura != null && prevision.yearfact != null && prevision.subusufact != null && prevision.serie != null))
                {
                    if (configuracion.bverContPGC == 1 && configuracion.bGenAsientosAuto != 0 && prevision.cobrado == 1)
                    {
                        string razonDescarte = "";
                            ServicioContabilidad.ServicioContabilidad.parametrosAsiento parametros = new ServicioContabilidad.ServicioContabilidad.parametrosAsiento { comentario = datosimpagado.conceptoimpagado, factura = null };
                            Factorias.Servicios.ServicioContabilidad.EnviarImpagadoADiario(instancia, numEmpresa, prevision, parametros, out razonDescarte);
                    }
                }

                // The forecast is saved after every step above, so lineaimpagado and any entry
                // fields set during posting are written with it.
                cobrosDao.actualizarPrevisionCobro(instancia, numEmpresa, prevision);

                #region comprobar si el cobro pertecene a un recibo

                // A forecast tied to a remittance receipt has its remittance line updated from the
                // forecast's new state.
                if (previsionCobroPerteneceAReciboRemesado(instancia, numEmpresa, prevision.id))
                {
                    Entidades.linereme linereme = Factorias.Servicios.ServicioRemesas.buscarLineremeDePrevcobro(instancia, numEmpresa, prevision.id);
                    if (linereme != null) Factorias.Servicios.ServicioRemesas.actualizarEstadoCobradoImpagadoLineremeDesdePrevision(instancia, numEmpresa, prevision, linereme, null);
                }

                #endregion comprobar si el cobro pertecene a un recibo

                // Complete is reached only when nothing above threw.
                if (scope != null) scope.Complete();
            }
        }

        /// <summary>
        /// Blank or whitespace text gives Vacio. Any other text is matched exactly against each
        /// value's ToDescription; when nothing matches, FirstOrDefault returns the enum's zero
        /// value.
        /// </summary>
        public EstadoCobro GetEstadoCobro(string tipoImpago)
        {
            if (String.IsNullOrWhiteSpace(tipoImpago)) return EstadoCobro.Vacio;
            return ((EstadoCobro[])Enum.GetValues(typeof(EstadoCobro))).FirstOrDefault(x => x.ToDescription() == tipoImpago);
        }

        /// <summary>
        /// Writes a new state onto the forecast without opening a transaction scope. tipoimpago
        /// gets the state's description so that GetEstadoCobro can read it back. The fields for a
        /// final unpaid are filled only for ImpagadoDefinitivo, and the collect-again fields only
        /// for VueltoACobrar; every other state clears both groups.
        /// </summary>
        public void CambiarEstadoImpagado(string instancia, int numEmpresa, Entidades.prevcobros prevision, PrevcobrosImpagado datosImpagado, EstadoCobro estado)
        {
            bool deberiaCrearImpagadoDefinitvo = estado == EstadoCobro.ImpagadoDefinitivo;
            bool deberiaCrearVueltoCobrar = estado == EstadoCobro.Impagado;
            bool deberiaCrearImpagado = estado == EstadoCobro.VueltoACobrar;
            // The PREFIJO_VUELTO_A_COBRAR prefix is added only for VueltoACobrar, the only state
            // that sets deberiaCrearImpagado.
            string concepto = (deberiaCrearImpagado ? PREFIJO_VUELTO_A_COBRAR : "") + datosImpagado.conceptoimpagado;

            prevision.tipoimpago = estado.ToDescription();

            // Impagado definitivo
            prevision.impdef = deberiaCrearImpagadoDefinitvo ? (short)1 : (short)0;
            // For ImpagadoDefinitivo, impdef becomes 1 and date, concept and amount come from
            // datosImpagado, while the alcobro fields below are cleared to 0 and null.
            prevision.fechaimpdef = deberiaCrearImpagadoDefinitvo ? datosImpagado.fechaimpagado : default(DateTime?);
            prevision.conceptoimpdef = deberiaCrearImpagadoDefinitvo ? concepto.truncar(100) : null;
            prevision.importeimpdef = deberiaCrearImpagadoDefinitvo ? Convert.ToDouble(datosImpagado.importeimpagado) : default(double?);

            // Pdte. cobro
            prevision.alcobro = deberiaCrearImpagado ? (short)1 : (short)0;
            prevision.fechaalcobro = deberiaCrearImpagado ? datosImpagado.fechaimpagado : default(DateTime?);
            prevision.conceptoalcobro = deberiaCrearImpagado ? concepto.truncar(100) : null;
            prevision.importealcobro = deberiaCrearImpagado ? Convert.ToDouble(datosImpagado.importeimpagado) : default(double?);

            // The forecast is saved before the remittance check, which reads it again by id.
            cobrosDao.actualizarPrevisionCobro(instancia, numEmpresa, prevision);

            if (previsionCobroPerteneceAReciboRemesado(instancia, numEmpresa, prevision.id))
            {
                Entidades.linereme linereme = Factorias.Servicios.ServicioRemesas.buscarLineremeDePrevcobro(instancia, numEmpresa, prevision.id);
                if (linereme != null) Factorias.Servicios.ServicioRemesas.actualizarEstadoCobradoImpagadoLineremeDesdePrevision(instancia, numEmpresa, prevision, linereme, null);
            }
        }

        /// <summary>
        /// Passes every argument unchanged to the DAO's method of the same name, inside its own
        /// transaction scope.
        /// </summary>
        public void CambiarEstadoImpagado(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, int linea, int asientodev, DateTime fecha, string serie, string estadoImpagado, DateTime fechaCobroImpagado,
                                          string conceptoCobroImp, string observCobroImp, decimal importeCobImp, bool bEraImpagado, bool bEraAlCobro)
        {
            using (MNTransactionScope scope = TransactionUtils.Create(new TuplaBD(instancia, numEmpresa)))
            {
                cobrosDao.CambiarEstadoImpagado(instancia, numEmpresa, yearfact, inumfactura, codsubusu, linea, asientodev, fecha, serie, estadoImpagado, fechaCobroImpagado, conceptoCobroImp,
                                                observCobroImp, importeCobImp, bEraImpagado, bEraAlCobro);

                if (scope != null) scope.Complete();
            }
        }
        /// <summary>
        /// Copies the new state onto an existing return record and saves it. Both states are read
        /// before the null check, and the method returns without writing when the invoice or the
        /// return record is null.
        /// </summary>
        public void ActualizarEstadoFraDevol(string instancia, int numEmpresa, Entidades.fradevol fradevol, Entidades.fracobro fracobro, Entidades.facturas factura,
                                             Entidades.prevcobros prevision, PrevcobrosImpagado datosimpagado)
        {
            EstadoCobro estadoAnterior = GetEstadoCobro(prevision?.tipoimpago);
            EstadoCobro estadoNuevo = GetEstadoCobro(datosimpagado?.tipoimpago);
            if (factura == null || fradevol == null) return;

            // Going back to plain Impagado clears both flags and the collect-again date, entry,
            // concept and line.
            if (estadoNuevo == EstadoCobro.Impagado)
            {
                fradevol.impagado = (short)0;
                fradevol.alcobro = (short)0;
                fradevol.fechacobimp = default(DateTime?);
                fradevol.asientocobimp = default(int?);
                fradevol.conceptocobimp = null;
                fradevol.asientocobimp = default(int?);
                fradevol.lineacobimp = default(int?);
                fradevol.tipoimpago = datosimpagado.tipoimpago;
            }
            else
            {
                // Only the flag for the new state is set, and the other flag keeps its old value.
                // States other than VueltoACobrar and ImpagadoDefinitivo set neither flag, but
                // still fill the fields below.
                if (estadoNuevo == EstadoCobro.VueltoACobrar)
                    fradevol.alcobro = (short)1;
                else if (estadoNuevo == EstadoCobro.ImpagadoDefinitivo)
                    fradevol.impagado = (short)1;

                fradevol.fechacobimp = datosimpagado.fechaimpagado;
                // The concept is built from the invoice, the new state and the caller's text.
                fradevol.conceptocobimp = getConceptoEstadoImpagado(factura, estadoNuevo, datosimpagado.conceptoimpagado);
                fradevol.importecobimp = Convert.ToDouble(datosimpagado.importeimpagado);
                fradevol.ctacobrardenuevo = datosimpagado.ctacajbanimpagado;
                fradevol.tipoimpago = datosimpagado.tipoimpago;
                // The line stays null when no payment record is given.
                fradevol.lineacobimp = fracobro?.linea;
            }
            actualizarFradevol(instancia, numEmpresa, fradevol);
        }

        /// <summary>
        /// Returns null when factura is set to anything other than 0, such as 1 for an invoice or 2
        /// for a proforma. Otherwise it returns new lines that are not saved here, and the list is
        /// empty when the forecast has no lines.
        /// </summary>
        public List<Entidades.lineprevcobros> CopiarLinePrevCobros(string instancia, int numEmpresa, Entidades.prevcobros prevision, DateTime fechaImpagado)
        {
            if ((prevision.factura ?? 0) != 0) return null;
            // Recuperar información
            var result = new List<Entidades.lineprevcobros>();
            List<Entidades.lineprevcobros> linesPrevision = obtenerListaLineasPrevisionCobro(instancia, numEmpresa, prevision.id);
            if (linesPrevision.Count > 0)
            {
                foreach (Entidades.lineprevcobros linea in linesPrevision)
                {
                    // Each copy starts from the cloned header and takes the unpaid date as its new
                    // date. The document, type, origin and customer fields are copied from the
                    // source line.
                    Entidades.lineprevcobros nuevaLinea = ClonarCabeceraLinePrevCobros(linea);
                    nuevaLinea.fecha = fechaImpagado;
                    nuevaLinea.factura = linea.factura;
                    nuevaLinea.yearfact = linea.yearfact;
                    nuevaLinea.inumfactura = linea.inumfactura;
                    nuevaLinea.subusufact = linea.subusufact;
                    nuevaLinea.serie = linea.serie;
                    nuevaLinea.tipoprof = linea.tipoprof;
                    nuevaLinea.tipo = linea.tipo;
                    nuevaLinea.origen = linea.origen;
                    nuevaLinea.inumexp = linea.inumexp;
                    nuevaLinea.iyear = linea.iyear;
                    result.Add(nuevaLinea);
                }
            }
            return result;
        }
    }
}
