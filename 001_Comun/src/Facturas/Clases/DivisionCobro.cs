/*
 * Splits one payment forecast (prevcobros) into a collected part and a new pending forecast for
 * the remainder. The forecast may be tied to an invoice, a proforma or neither. DividirCobro first
 * runs EsPrevcobroDividible, then picks a branch from prevcobro.factura, proposes a bank account
 * and asks for the split data through frmDividirCobro; a cancelled dialog ends the split without
 * saving. Each Generar* method works inside one transaction scope: it creates the remainder
 * forecast through CrearCobrosParciales while prevcobro.total still holds the original amount,
 * then marks prevcobro as collected for the entered amount and saves it against the snapshot taken
 * in the constructor. The invoice branch also records a fracobro, updates the invoice and posts
 * account movements, and a payment document can be produced after the scope closes.
 */
using Comun.Auxiliar;
using Comun.PlantillasWord.Auxiliar;
using Modelo;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ObtenerConfiguracion = Modelo.Configuracion.ObtenerConfiguracion;

namespace Comun.Facturas.Clases
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Works on the single prevcobro passed to the constructor and changes it in place.
    /// prevcobro_old is set only in the constructor, so a second DividirCobro call on the same
    /// instance would still compare against the first snapshot.
    /// </summary>
    public class DivisionCobro
    {
        /// <summary>
        /// Database instance and company number, passed unchanged to every service call.
        /// </summary>
        string instancia;
        int numEmpresa;
        /// <summary>
        /// Company configuration: its flags choose the account fallbacks, the accounting checks,
        /// whether the user is copied and whether a payment document is generated.
        /// </summary>
        Modelo.Entidades.config configuracion;
        /// <summary>
        /// Logged-in operator; its CodOpe is used to find the worker's client record when the
        /// payment form is Contado.
        /// </summary>
        Modelo.Entidades.Operador operador;
        /// <summary>
        /// Forecast being split; it is modified in place and saved as the collected part.
        /// </summary>
        Modelo.Entidades.prevcobros prevcobro;
        /// <summary>
        /// Snapshot of prevcobro, given as the previous state to actualizarPrevisionCobro and to
        /// WordHelper.ImprimirCobro.
        /// </summary>
        Modelo.Entidades.prevcobros prevcobro_old;
        /// <summary>
        /// Set only in the catch blocks of the Generar* methods, so DividirCobro can tell an
        /// exception from a cancelled dialog or a failed check, which have already shown their own
        /// message.
        /// </summary>
        bool huboErrores;

        public DivisionCobro(string instancia, int numEmpresa, Modelo.Entidades.config configuracion, Modelo.Entidades.Operador operador, Modelo.Entidades.prevcobros prevcobro)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.configuracion = configuracion;
            this.operador = operador;
            this.prevcobro = prevcobro;
            // Taken before any method touches prevcobro; DividirCobro may fill ctacobrado before
            // saving, and the snapshot keeps the earlier value.
            this.prevcobro_old = ObjectClone.Clone(prevcobro);
        }

        /// <summary>
        /// Checks, in order, the rules that forbid a split and shows a message for the first one
        /// broken. A null forecast returns false without any message.
        /// </summary>
        public bool EsPrevcobroDividible()
        {
            if (prevcobro == null) return false;

            // A forecast belongs to a receipt either because its payment form is Recibo (in any
            // case) or because the service finds it linked to one.
            if (EsFormaCobro(prevcobro.formapago, "Recibo") || ServicioCobros.previsionCobroPerteneceARecibo(instancia, numEmpresa, prevcobro.id))
            {
                MessageBoxHelper.ShowInfo("No se puede dividir un cobro de un recibo.");
                return false;
            }

            // Forecasts already marked collected or unpaid cannot be split; a null value in either
            // field passes this check.
            if (prevcobro.cobrado == 1 || prevcobro.impagado == 1)
            {
                MessageBoxHelper.ShowInfo("No se puede dividir una previsión con marca de cobro/impagado.");
                return false;
            }

            // A forecast with cobroOdontograma set that is not yet collected (null counts as 0) is
            // partially collected from the Odontograma and has to be handled there.
            if ((prevcobro.cobroOdontograma ?? false) && (prevcobro.cobrado ?? 0) == 0)
            {
                MessageBoxHelper.ShowInfo($"El cobro seleccionado está cobrado parcialmente desde el Odontograma.{Environment.NewLine}Debes gestionarlo desde el Odontograma.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true only when the split was saved. Each branch shows its own message for a
        /// missing invoice, proforma or account, and the closing messages cover success and the
        /// exceptions caught in the Generar* methods.
        /// </summary>
        public bool DividirCobro()
        {
            if (!EsPrevcobroDividible()) return false;

            bool dividido = false;

            // factura 1 ties the forecast to an invoice. A missing year or number is passed to the
            // lookup as -1 and a missing user as 0.
            if (prevcobro.factura == 1)
            {
                facturas factura = ServicioFacturacion.obtenerFactura(instancia, numEmpresa, prevcobro.yearfact ?? -1, prevcobro.inumfactura ?? -1, prevcobro.subusufact ?? 0, prevcobro.serie, false);

                if (factura != null)
                {
                    dividido = DividirPrevisionCobroFactura(factura);
                }
                else
                {
                    MessageBoxHelper.ShowInfo("No se ha podido encontrar la factura de la previsión de cobro.");
                }
            }
            else if (prevcobro.factura == 2) // Previsión de cobro de proforma
            {
                // factura 2 ties it to a proforma, looked up with the same keys plus the proforma
                // type (-1 when null).
                Modelo.Entidades.proforma proforma = ServicioFacturacion.obtenerProforma(instancia, numEmpresa, prevcobro.yearfact ?? -1, prevcobro.inumfactura ?? -1, prevcobro.subusufact ?? 0, prevcobro.tipoprof ?? -1);
                if (proforma != null)
                {
                    dividido = DividirPrevisionCobroProforma(proforma);
                }
                else
                {
                    MessageBoxHelper.ShowInfo("No se ha podido encontrar la proforma de la previsión de cobro.");
                }
            }
            else // Previsión de cobro sin factura ni proforma
            {
                // With automatic accounting on and no collection account, the cash account of the
                // working exercise is put into prevcobro before the check below. This change is
                // saved only if the split goes ahead.
                if (configuracion.bverContAut == 1 && string.IsNullOrEmpty(prevcobro.ctacobrado))
                {
                    prevcobro.ctacobrado = ServicioCobros.obtenerCtaCaja(instancia, numEmpresa, null, AppContext.AppContext.ejercicio);
                }

                // Payment form Otros may continue without a collection account; every other form
                // needs one.
                if (!this.EsFormaCobro(prevcobro.formapago, "Otros") && prevcobro.ctacobrado.strVacio())
                {
                    MessageBoxHelper.ShowInfo("No se puede dividir la previsión porque no tiene cuenta de Cobro.");
                }
                else
                {
                    dividido = DividirPrevisionCobroSinFactura();
                }
            }

            // A false result with huboErrores unset means a cancelled dialog or a failed check, so
            // no further message is shown.
            if (dividido)
                MessageBoxHelper.ShowInfo("Se ha generado una nueva previsión de cobro.");
            else if (huboErrores)
                MessageBoxHelper.ShowError("Se ha producido un error al dividir la previsión de cobro.");

            return dividido;
        }

        /// <summary>
        /// Compares ignoring case under the current culture; a null form is treated as empty and so
        /// matches no non-empty name.
        /// </summary>
        private bool EsFormaCobro(string formaCobro, string formaAComparar) =>
            (formaCobro ?? string.Empty).Equals(formaAComparar, StringComparison.CurrentCultureIgnoreCase);

        /// <summary>
        /// Shows the split dialog modally, seeded with prevcobro and the proposed account. Returns
        /// null unless the user accepted with OK, and every caller treats null as a cancelled
        /// split.
        /// </summary>
        private DatosDivisionCobro ObtenerDatosDivisionCobro(string ctaBanco)
        {
            DatosDivisionCobro datos = null;
            using (Forms.frmDividirCobro frm = new Forms.frmDividirCobro(prevcobro, ctaBanco))
            {
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    datos = frm.ObtenerDatosDivision();
                }
            }
            return datos;
        }

        /// <summary>
        /// Comprueba si existen líneas de previsión de cobro para el idprevcobros
        /// </summary>
        private bool EsPrevisionConLineas(int idprevcobros)
        {
            // Any row in the line table for this id sends the split through the per-line routine;
            // zero rows use the header-only routine.
            DataTable dtLineasPrevCobro = ServicioCobros.obtenerLineasPrevisionCobro(instancia, numEmpresa, idprevcobros);
            
            // Si hay líneas en la tabla lineprevcobros continuamos ;)
            return dtLineasPrevCobro.Rows.Count > 0;
        }

        /// <summary>
        /// Groups invoice lines by origin, expediente or client number and year, joined with
        /// underscores, with null numbers as 0. For example origin exp, number 15 and year 3 give
        /// exp_15_3. CrearCuenexpe and CrearCuencli split the key back on '_' and read parts 1 and
        /// 2, and the origin text decides which of them runs.
        /// </summary>
        private string ClaveLinefact(linefact linea) => string.Join("_", ((ILinefact)linea).Origen, ((ILinefact)linea).inumexpexho ?? 0, ((ILinefact)linea).iyear ?? 0);

        /// <summary>
        /// Adds valor to the running total for clave, creating the entry on first use. Calling it
        /// with 0 only makes sure the key exists.
        /// </summary>
        private void AnotarValor(Dictionary<string, decimal> dicTipoValores, string clave, decimal valor)
        {
            if (!dicTipoValores.ContainsKey(clave))
                dicTipoValores.Add(clave, valor);
            else
                dicTipoValores[clave] += valor;
        }

        /// <summary>
        /// Prints or mails the payment only when prevcobro is marked collected and one of the two
        /// document flags is on. It is called after the transaction scope has closed, so a printing
        /// error is logged and shown but does not change the result of the split.
        /// </summary>
        private void GenerarDocumentoDeCobro()
        {
            if ((prevcobro.cobrado ?? 0) == 0)
                return;

            if (configuracion.bcobrosdocauto || configuracion.bcorreosautocobros)
            {
                try
                {
                    WordHelper.ImprimirCobro(instancia, numEmpresa, configuracion, operador, WordHelper.TipoImpresionCobro.COMPROBAR_AUTO, prevcobro_old, prevcobro);
                }
                catch (Exception ex)
                {
                    LogManager.RecordError(ex.ToString());
                    MessageBoxHelper.ShowError("Se ha producido un error al imprimir el cobro.");
                }
            }
        }

        /// <summary>
        /// Chooses the account proposed in the dialog, then hands the entered data to
        /// GenerarPrevisionesConFactura. Returns false when the dialog is cancelled.
        /// </summary>
        private bool DividirPrevisionCobroFactura(facturas factura)
        {
            string ctaBanco = string.Empty;
            // Client account from the accounting configuration of the working exercise, used as a
            // fallback below.
            string ctaCliente = ServicioComun.obtenerConfiguracionCuentas(instancia, numEmpresa, AppContext.AppContext.ejercicio).contfact;

            // For cash payments with the per-worker account option, the operator's worker is
            // looked up as a client and its ctacobrocli is used, or the configured client account
            // if that is blank. Without such a client, the forecast's own account is tried, then
            // the one derived from its expediente or client record.
            if (this.EsFormaCobro(prevcobro.formapago, "Contado") && configuracion.bverctacobrotrab)
            {
                int codtrab = ServicioOperador.obtenerCodTrabajadorOperador(instancia, operador.CodOpe, numEmpresa);
                clientes cliTrabajador = ServicioClientes.buscarCliente(instancia, numEmpresa, codtrab, false);
                if (cliTrabajador != null)
                {
                    ctaBanco = cliTrabajador.ctacobrocli;
                    if (ctaBanco.strVacio())
                        ctaBanco = ctaCliente;
                }
                else
                {
                    ctaBanco = prevcobro.ctacobrado;
                    if (ctaBanco.strVacio())
                        ctaBanco = ServicioCobros.ObtenerCtaCobroDesdeFichaDelPrevcobro(instancia, numEmpresa, prevcobro.inumexp ?? -1, prevcobro.iyear ?? -1, prevcobro.origen, ctaCliente);
                }
            }
            else
            {
                // In every other case the forecast's collection account is used, then the one
                // derived from its record.
                ctaBanco = prevcobro.ctacobrado;
                if (ctaBanco.strVacio())
                    ctaBanco = ServicioCobros.ObtenerCtaCobroDesdeFichaDelPrevcobro(instancia, numEmpresa, prevcobro.inumexp ?? -1, prevcobro.iyear ?? -1, prevcobro.origen, ctaCliente);
            }

            // Last fallback, used only when every earlier source gave a blank account.
            if (ctaBanco.strVacio())
                ctaBanco = ServicioFacturacion.construirCuentaContable(configuracion, "570");

            Clases.DatosDivisionCobro datosDivisionCobro = this.ObtenerDatosDivisionCobro(ctaBanco);

            if (datosDivisionCobro == null)
                return false;

            return GenerarPrevisionesConFactura(factura, datosDivisionCobro);
        }

        /// <summary>
        /// Validates the data, then records the payment, updates the invoice, posts account
        /// movements, creates the remainder forecast and saves the forecast and the invoice, all in
        /// one transaction scope. Returns false on a failed check (a message is shown) or on an
        /// exception (logged, with huboErrores set).
        /// </summary>
        private bool GenerarPrevisionesConFactura(facturas factura, DatosDivisionCobro datos)
        {
            bool bCorrecto = true;

            // Both flags are evaluated with the non-short-circuit &. The exercise checks below
            // apply only when automatic accounting entries are generated.
            bool bGenerarAsiento = configuracion.bverContPGC == 1 & configuracion.bGenAsientosAuto == 1;
            if (bGenerarAsiento)
            {
                // An entry can only be posted when the payment date falls in the working exercise
                // and that exercise is still open.
                if (datos.fechaCobro.Year != AppContext.AppContext.ejercicio)
                {
                    MessageBoxHelper.ShowInfo($"No se puede dar de alta un asiento contable porque la fecha no pertenece al ejercicio {AppContext.AppContext.ejercicio}.");
                    bCorrecto = false;
                }
                else if (ServicioComun.esEjercicioCerrado(instancia, numEmpresa, AppContext.AppContext.ejercicio))
                {
                    MessageBoxHelper.ShowInfo($"No se pueden hacer modificaciones en la contabilidad porque el ejercicio {AppContext.AppContext.ejercicio} está cerrado.");
                    bCorrecto = false;
                }
            }

            // The counterpart account is required even when no entries are generated. It is
            // checked only if the earlier checks passed, so at most one message is shown.
            if (bCorrecto && datos.scontpar1.strVacio())
            {
                MessageBoxHelper.ShowInfo("No se puede dejar en blanco la cuenta de contrapartida.");
                bCorrecto = false;
            }

            // Nothing has been written yet when a check fails.
            if (!bCorrecto) return bCorrecto;

            bool res = false;
            // Create may return null, hence mn?.Complete(). Complete is reached only when every
            // step below runs without an exception.
            using (MNTransactionScope mn = TransactionUtils.Create(new Modelo.Tuplas.TuplaBD(instancia, numEmpresa)))
            {
                try
                {
                    #region Cobro
                    // Payment record for the invoice, filled from the dialog. nuevoCobro.linea is
                    // read after crearCobro to link the account movements and the forecast to this
                    // payment.
                    fracobro nuevoCobro = new fracobro();

                    nuevoCobro.yearfact = ((IFactura)factura).yearfact;
                    nuevoCobro.inumfactura = ((IFactura)factura).inumfactura;
                    nuevoCobro.codsubusu = ((IFactura)factura).codsubusu;
                    nuevoCobro.serie = factura.serie;
                    nuevoCobro.fecha = datos.fechaCobro;
                    nuevoCobro.importecobro = datos.importeCobro;
                    nuevoCobro.fcambio = datos.fcambio;
                    nuevoCobro.contpar1 = datos.scontpar1;
                    nuevoCobro.concepto = datos.conceptoCobro;
                    nuevoCobro.observaciones = datos.observaciones;
                    nuevoCobro.documento = datos.documento;

                    ServicioCobros.crearCobro(instancia, numEmpresa, nuevoCobro);
                    #endregion

                    #region Factura
                    // totalcobros is raised before EsFacturaCobrada runs, so the paid flag takes
                    // this payment into account; a null total counts as 0.
                    factura.totalcobros = (factura.totalcobros ?? 0) + (nuevoCobro.importecobro ?? 0);
                    ((IFactura)factura).fracobrada = (short)(ServicioFacturacion.EsFacturaCobrada(factura) ? 1 : 0);
                    ((IFactura)factura).fechacobro = datos.fechaCobro;

                    // Se actualiza el documento y la observación de la factura.
                    factura.documento = datos.documento;
                    factura.observaciones = datos.observaciones;
                    #endregion

                    #region Cuentas
                    // Per-key totals of the invoice lines. GASTO lines add to the Sup maps from
                    // their salida fields, PROVISION lines to the Prov maps from their entrada
                    // fields, and HONORARIO lines to the Dchos maps from their salida fields. Each
                    // kind is kept in its plain and its euro field.
                    Dictionary<string, decimal> TotalProvEuro = new Dictionary<string, decimal>();
                    Dictionary<string, decimal> TotalSupEuro = new Dictionary<string, decimal>();
                    Dictionary<string, decimal> TotalDchosEuro = new Dictionary<string, decimal>();
                    Dictionary<string, decimal> TotalProvInt = new Dictionary<string, decimal>();
                    Dictionary<string, decimal> TotalSupInt = new Dictionary<string, decimal>();
                    Dictionary<string, decimal> TotalDchosInt = new Dictionary<string, decimal>();

                    // Every line of the invoice, matched by year, number, user and series, feeds
                    // the maps above.
                    List<linefact> lstLineFacts = ServicioFacturacion.obtenerLineasAsociadasAFactura(instancia, numEmpresa, ((IFactura)factura).yearfact, ((IFactura)factura).inumfactura, ((IFactura)factura).codsubusu, factura.serie);
                    foreach (linefact linea in lstLineFacts)
                    {
                        string clave = this.ClaveLinefact(linea);

                        // Seeds each key with 0 in TotalProvEuro, so the lookups in CrearCuenexpe
                        // and CrearCuencli find every key even when it has no provisions.
                        AnotarValor(TotalProvEuro, clave, 0);
                        if (((ILinefact)linea).tipo == "GASTO")
                        {
                            AnotarValor(TotalSupInt, clave, ((ILinefact)linea).salida ?? 0);
                            AnotarValor(TotalSupEuro, clave, ((ILinefact)linea).salidaeuro ?? 0);
                        }
                        else if (((ILinefact)linea).tipo == "PROVISION")
                        {
                            AnotarValor(TotalProvInt, clave, ((ILinefact)linea).entrada ?? 0);
                            AnotarValor(TotalProvEuro, clave, ((ILinefact)linea).entradaeuro ?? 0);
                        }
                        else if (((ILinefact)linea).tipo == "HONORARIO")
                        {
                            decimal fconcosto = ((ILinefact)linea).salida ?? 0;
                            AnotarValor(TotalDchosInt, clave, fconcosto);

                            decimal fconcostoeuro = ((ILinefact)linea).salidaeuro ?? 0;
                            AnotarValor(TotalDchosEuro, clave, fconcostoeuro);
                        }
                    }

                    // Movements are posted only for keys that had at least one HONORARIO line, so
                    // a key with only GASTO or PROVISION lines gets none. Keys that contain
                    // neither exp nor cli are skipped.
                    foreach (string clave in TotalDchosEuro.Keys)
                    {
                        if (clave.Contains("exp"))
                        {
                            CrearCuenexpe(clave, factura, nuevoCobro, datos, TotalProvEuro, TotalSupEuro, TotalDchosEuro);
                        }
                        else if (clave.Contains("cli"))
                        {
                            CrearCuencli(clave, factura, nuevoCobro, datos, TotalProvEuro, TotalSupEuro, TotalDchosEuro);
                        }
                    }
                    #endregion

                    #region Prevcobros
                    // Must run before prevcobro.total is overwritten, because the remainder
                    // routines read the original total. Nothing is created when the entered amount
                    // covers the whole total. bFactura keeps its default of true, so the new
                    // forecast is tied to the same invoice.
                    if ((prevcobro.total ?? 0) - datos.importeCobro > 0)
                        CrearCobrosParciales(datos.importeCobro, false, datos.fAltaCobroNuevo, datos.fechaVenci, datos.conceptoCobroNuevo, datos.formapagoNuevo);

                    // The existing forecast becomes the collected part: its total is cut to the
                    // entered amount and it points to the new payment line and its counterpart
                    // account.
                    prevcobro.fechacobro = nuevoCobro.fecha;
                    prevcobro.lineacobro = nuevoCobro.linea;
                    prevcobro.total = datos.importeCobro;
                    prevcobro.ctacobrado = nuevoCobro.contpar1;
                    prevcobro.cobrado = 1;
                    prevcobro.formapago = datos.formapago;
                    prevcobro.fechaingreso = datos.fAltaCobro;
                    prevcobro.concepto = datos.conceptoCobro;
                    // The user changes only when the option is on and the dialog allowed choosing
                    // one.
                    if (configuracion.bverusucobro && datos.usuarioSeleccionable)
                        prevcobro.codsubusu = datos.codsubusu;

                    // Saved against the constructor snapshot with NoDiario and the same three
                    // flags as the other two branches.
                    ServicioCobros.actualizarPrevisionCobro(
                        instancia,
                        numEmpresa,
                        prevcobro,
                        prevcobro_old,
                        null,
                        Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.NoDiario,
                        true,
                        false,
                        true);
                    #endregion

                    #region Factura
                    // The invoice is saved last, with the total, paid flag, date, document and
                    // observations set above.
                    ServicioFacturacion.actualizarFactura(instancia, numEmpresa, ((IFactura)factura).inumfactura, ((IFactura)factura).yearfact, ((IFactura)factura).codsubusu, factura.serie, factura);
                    #endregion

                    mn?.Complete();
                    res = true;
                }
                catch (Exception ex)
                {
                    // Any exception inside the scope ends here before Complete, so the scope is
                    // disposed without being completed.
                    LogManager.RecordError("GenerarPrevisionesConFactura", ex);
                    huboErrores = true;
                    res = false;
                }
            }

            // A document is produced only after a successful save, and only if the dialog asked
            // for one.
            if (res && datos.generarDocumento) GenerarDocumentoDeCobro();
            return res;
        }

        /// <summary>
        /// Posts one COBRO movement in an expediente account. The expediente number and year come
        /// from parts 1 and 2 of the key, and the movement is linked to the invoice and to the
        /// payment line.
        /// </summary>
        private void CrearCuenexpe(string clave, facturas factura, fracobro fracobro, DatosDivisionCobro datos, Dictionary<string, decimal> TotalProvEuro,
            Dictionary<string, decimal> TotalSupEuro, Dictionary<string, decimal> TotalDchosEuro)
        {
            string[] clave_partes = clave.Split('_');
            cuenexpe nuevaCuenexpe = new cuenexpe();
            nuevaCuenexpe.inumexp = Convert.ToInt32(clave_partes[1]);
            nuevaCuenexpe.iyear = Convert.ToInt32(clave_partes[2]);
            ((ICuenta)nuevaCuenexpe).subusu = ((IFactura)factura).codsubusu;
            // With no series the separator is null and string.Format prints nothing for it. Series
            // A with number 12 gives Cobro Factura: A/12, and no series gives Cobro Factura: 12.
            string sSeparador = factura.serie.strVacio() ? null : "/";
            ((ICuenta)nuevaCuenexpe).sdescripcion = string.Format("Cobro Factura: {0}{1}{2}", factura.serie, sSeparador, ((IFactura)factura).inumfactura);
            ((ICuenta)nuevaCuenexpe).dfecha = datos.fechaCobro;
            ((ICuenta)nuevaCuenexpe).stipo = "COBRO";
            ((ICuenta)nuevaCuenexpe).fcambio = datos.fcambio;
            ((ICuenta)nuevaCuenexpe).yearfact = ((IFactura)factura).yearfact;
            ((ICuenta)nuevaCuenexpe).inumfactura = ((IFactura)factura).inumfactura;
            ((ICuenta)nuevaCuenexpe).lineacobro = fracobro.linea;
            ((ICuenta)nuevaCuenexpe).serie = factura.serie;

            decimal fconcosto = TotalProvEuro.ContainsKey(clave) ? TotalProvEuro[clave] : 0;
            decimal fapunte = TotalSupEuro.ContainsKey(clave) ? TotalSupEuro[clave] : 0;
            decimal fconhonos = TotalDchosEuro.ContainsKey(clave) ? TotalDchosEuro[clave] : 0;

            // For an invoice with a negative euro total, the entered amount is posted negated as
            // an outflow; otherwise it is posted as an inflow. The non-euro field is the amount
            // times a fixed factor, rounded by redondearEuros, and the opposite side is left null.
            if (((IFactura)factura).TotalEuro < 0)
            {
                ((ICuenta)nuevaCuenexpe).fsalidas = Modelo.Conversores.Contabilidad.redondearEuros((-datos.importeCobro) * (decimal)166.386);
                ((ICuenta)nuevaCuenexpe).fsalidaseuro = -datos.importeCobro;
                ((ICuenta)nuevaCuenexpe).fentradas = null;
                ((ICuenta)nuevaCuenexpe).fentradaseuro = null;
            }
            else
            {
                ((ICuenta)nuevaCuenexpe).fsalidas = null;
                ((ICuenta)nuevaCuenexpe).fsalidaseuro = null;
                ((ICuenta)nuevaCuenexpe).fentradas = Modelo.Conversores.Contabilidad.redondearEuros(datos.importeCobro * (decimal)166.386);
                ((ICuenta)nuevaCuenexpe).fentradaseuro = datos.importeCobro;
            }

            // Stored under the expediente number and year taken from the key.
            ServicioFacturacion.crearCuentaExpediente(instancia, numEmpresa, nuevaCuenexpe.inumexp, nuevaCuenexpe.iyear, nuevaCuenexpe);
        }

        /// <summary>
        /// Posts the same movement as CrearCuenexpe, but in the client's OFICIAL account; the
        /// client code is part 1 of the key.
        /// </summary>
        private void CrearCuencli(string clave, facturas factura, fracobro fracobro, DatosDivisionCobro datos, Dictionary<string, decimal> TotalProvEuro,
            Dictionary<string, decimal> TotalSupEuro, Dictionary<string, decimal> TotalDchosEuro)
        {
            string[] clave_partes = clave.Split('_');
            cuencli nuevaCuencli = new cuencli();
            nuevaCuencli.icodcli = Convert.ToInt32(clave_partes[1]);
            ((ICuenta)nuevaCuencli).subusu = ((IFactura)factura).codsubusu;
            string sSeparador = factura.serie.strVacio() ? null : "/";
            ((ICuenta)nuevaCuencli).sdescripcion = string.Format("Cobro Factura: {0}{1}{2}", factura.serie, sSeparador, ((IFactura)factura).inumfactura);
            ((ICuenta)nuevaCuencli).dfecha = datos.fechaCobro;
            ((ICuenta)nuevaCuencli).stipo = "COBRO";
            ((ICuenta)nuevaCuencli).fcambio = datos.fcambio;
            ((ICuenta)nuevaCuencli).yearfact = ((IFactura)factura).yearfact;
            ((ICuenta)nuevaCuencli).inumfactura = ((IFactura)factura).inumfactura;
            ((ICuenta)nuevaCuencli).lineacobro = fracobro.linea;
            ((ICuenta)nuevaCuencli).serie = factura.serie;

            decimal fconcosto = TotalProvEuro.ContainsKey(clave) ? TotalProvEuro[clave] : 0;
            decimal fapunte = TotalSupEuro.ContainsKey(clave) ? TotalSupEuro[clave] : 0;
            decimal fconhonos = TotalDchosEuro.ContainsKey(clave) ? TotalDchosEuro[clave] : 0;

            // Same sign rule as CrearCuenexpe: a negative invoice total posts the negated amount
            // as an outflow, otherwise the amount is posted as an inflow.
            if (((IFactura)factura).TotalEuro < 0)
            {
                ((ICuenta)nuevaCuencli).fsalidas = Modelo.Conversores.Contabilidad.redondearEuros((-datos.importeCobro) * (decimal)166.386);
                ((ICuenta)nuevaCuencli).fsalidaseuro = -datos.importeCobro;
                ((ICuenta)nuevaCuencli).fentradas = null;
                ((ICuenta)nuevaCuencli).fentradaseuro = null;
            }
            else
            {
                ((ICuenta)nuevaCuencli).fsalidas = null;
                ((ICuenta)nuevaCuencli).fsalidaseuro = null;
                ((ICuenta)nuevaCuencli).fentradas = Modelo.Conversores.Contabilidad.redondearEuros(datos.importeCobro * (decimal)166.386);
                ((ICuenta)nuevaCuencli).fentradaseuro = datos.importeCobro;
            }

            ServicioFacturacion.crearCuentaCliente(instancia, numEmpresa, nuevaCuencli.icodcli, Modelo.Servicios.ServicioFacturacion.ClaseCuenta.OFICIAL, nuevaCuencli);
        }

        /// <summary>
        /// Recovers the base from a total by dividing by the product of the factors, with all
        /// percentages over 100. Without a line discount the divisor is (1 - dcto)(1 + iva - irpf);
        /// with one it is (1 - dctolinea)(1 - dcto)(1 + iva - irpf). E.g. total 121 with iva 21 and
        /// no discounts or IRPF gives 121 / 1.21 = 100. A zero divisor returns the total unchanged
        /// instead of dividing.
        /// </summary>
        private decimal ObtenerBaseImpPorTotales(decimal ftotal, decimal fporiva, decimal fporirpf, decimal fpordcto, decimal fpordctolinea)
        {
            decimal fimporte;
            if (fpordctolinea == 0)
            {
                if (1 - fpordcto / 100 + fporiva / 100 - fpordcto / 100 * (fporiva / 100) - fporirpf / 100 + fpordcto / 100 * (fporirpf / 100) != 0)
                    fimporte = ftotal / (1 - fpordcto / 100 + fporiva / 100 - fpordcto / 100 * (fporiva / 100) - fporirpf / 100 + fpordcto / 100 * (fporirpf / 100));
                else
                    fimporte = ftotal;
            }
            else
            {
                if (1 - fpordctolinea / 100 - fpordcto / 100 + fpordctolinea / 100 * (fpordcto / 100) + fporiva / 100 - fpordctolinea / 100 * (fporiva / 100) - fpordcto / 100 * (fporiva / 100) + fpordctolinea / 100 * (fpordcto / 100) * (fporiva / 100) - fporirpf / 100 + fpordctolinea / 100 * (fporirpf / 100) + fpordcto / 100 * (fporirpf / 100) - fpordctolinea / 100 * (fpordcto / 100) * (fporirpf / 100) != 0)
                    fimporte = ftotal / (1 - fpordctolinea / 100 - fpordcto / 100 + fpordctolinea / 100 * (fpordcto / 100) + fporiva / 100 - fpordctolinea / 100 * (fporiva / 100) - fpordcto / 100 * (fporiva / 100) + fpordctolinea / 100 * (fpordcto / 100) * (fporiva / 100) - fporirpf / 100 + fpordctolinea / 100 * (fporirpf / 100) + fpordcto / 100 * (fporirpf / 100) - fpordctolinea / 100 * (fpordcto / 100) * (fporirpf / 100));
                else
                    fimporte = ftotal;
            }
            return fimporte;
        }

        /// <summary>
        /// Derives the base from the rounded total so that base - discount + iva - irpf equals that
        /// total exactly. E.g. total 121, iva 21 and no IRPF or discount give 121 - 21 = 100.
        /// </summary>
        private decimal AjustarBaseImpPorTotales(decimal ftotal, decimal fimporteiva, decimal fimporteirpf, decimal fimportedcto) => Modelo.Conversores.Contabilidad.redondearEuros(ftotal) - fimporteiva + fimporteirpf + fimportedcto;

        /// <summary>
        /// The account proposal for proformas is shorter: the worker's account for cash payments
        /// with the option on, otherwise the forecast's own collection account, with no further
        /// fallback.
        /// </summary>
        private bool DividirPrevisionCobroProforma(proforma proforma)
        {
            string ctaBanco = string.Empty;
            if (this.EsFormaCobro(prevcobro.formapago, "Contado") && configuracion.bverctacobrotrab)
            {
                int codtrab = ServicioOperador.obtenerCodTrabajadorOperador(instancia, operador.CodOpe, numEmpresa);
                clientes cliTrabajador = ServicioClientes.buscarCliente(instancia, numEmpresa, codtrab, false);
                if (cliTrabajador != null)
                    ctaBanco = cliTrabajador.ctacobrocli;
            }

            if (ctaBanco.strVacio())
                ctaBanco = prevcobro.ctacobrado;

            Clases.DatosDivisionCobro datosDivisionCobro = ObtenerDatosDivisionCobro(ctaBanco);

            if (datosDivisionCobro == null)
                return false;

            return GenerarPrevisionesDeProforma(proforma, datosDivisionCobro);
        }

        /// <summary>
        /// Proforma split: there is no payment record, invoice update or accounting check. Only the
        /// remainder forecast, tied to the same proforma, and the collected part are saved, in one
        /// scope.
        /// </summary>
        private bool GenerarPrevisionesDeProforma(proforma proforma, DatosDivisionCobro datos)
        {
            bool res = false;
            using (MNTransactionScope mn = TransactionUtils.Create(new Modelo.Tuplas.TuplaBD(instancia, numEmpresa)))
            {
                try
                {
                    // bProforma true and bFactura false, so the new forecast gets factura 2 and
                    // the proforma keys. This call must come before prevcobro.total is changed.
                    if ((prevcobro.total ?? 0) - datos.importeCobro > 0)
                        CrearCobrosParciales(datos.importeCobro, true, datos.fAltaCobroNuevo, datos.fechaVenci, datos.conceptoCobroNuevo, datos.formapagoNuevo, false);

                    prevcobro.fechacobro = datos.fechaCobro;
                    prevcobro.cobrado = 1;
                    // Unlike the invoice branch, the counterpart account entered in the dialog is
                    // stored directly as the collection account.
                    prevcobro.ctacobrado = datos.scontpar1;
                    prevcobro.total = datos.importeCobro;
                    prevcobro.concepto = datos.conceptoCobro;
                    prevcobro.formapago = datos.formapago;
                    prevcobro.fechaingreso = datos.fAltaCobro;
                    if (configuracion.bverusucobro && datos.usuarioSeleccionable)
                        prevcobro.codsubusu = datos.codsubusu;

                    ServicioCobros.actualizarPrevisionCobro(
                        instancia,
                        numEmpresa,
                        prevcobro,
                        prevcobro_old,
                        null,
                        Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.NoDiario,
                        true,
                        false,
                        true);

                    mn?.Complete();
                    res = true;
                }
                catch (Exception ex)
                {
                    LogManager.RecordError("GenerarPrevisionesDeProforma", ex);
                    huboErrores = true;
                    res = false;
                }
            }

            if (res && datos.generarDocumento) GenerarDocumentoDeCobro();
            return res;
        }

        /// <summary>
        /// Looks up the proforma by its keys and, if it is found, adds the amount to its on-account
        /// total. Nothing happens when it is missing.
        /// </summary>
        private void ActualizarTotAcuentaProforma(int inumfactura, int yearfact, int codsubusu, int tipoprof, decimal importe, DateTime fechaCobro)
        {
            proforma proforma = ServicioFacturacion.obtenerProforma(instancia, numEmpresa, yearfact, inumfactura, codsubusu, tipoprof);
            if (proforma != null)
                ActualizarTotAcuentaProforma(proforma, importe, fechaCobro);
        }

        private void ActualizarTotAcuentaProforma(proforma proforma, decimal fimporte, DateTime dfechacobro)
        {
            // Adds the amount to totacuenta (null counts as 0) and rounds the sum, then sets the
            // payment date and saves the proforma.
            proforma.totacuenta = Modelo.Conversores.Contabilidad.redondearEuros((proforma.totacuenta ?? 0) + fimporte);
            ((IFactura)proforma).fechacobro = dfechacobro;
            ServicioFacturacion.actualizarProforma(instancia, numEmpresa, ((IFactura)proforma).yearfact, ((IFactura)proforma).inumfactura, ((IFactura)proforma).codsubusu, proforma.tipoprof, proforma);
        }

        /// <summary>
        /// Account proposal for a forecast without a document: the worker's account for cash
        /// payments with the option on, then ctacobrado, then ctacajban.
        /// </summary>
        private bool DividirPrevisionCobroSinFactura()
        {
            string ctaBanco = string.Empty;
            if (this.EsFormaCobro(prevcobro.formapago, "Contado") && configuracion.bverctacobrotrab)
            {
                int codtrab = ServicioOperador.obtenerCodTrabajadorOperador(instancia, operador.CodOpe, numEmpresa);
                clientes cliTrabajador = ServicioClientes.buscarCliente(instancia, numEmpresa, codtrab, false);
                if (cliTrabajador != null)
                    ctaBanco = cliTrabajador.ctacobrocli;
            }

            if (ctaBanco.strVacio())
                ctaBanco = prevcobro.ctacobrado;

            if (ctaBanco.strVacio())
                ctaBanco = prevcobro.ctacajban;

            Clases.DatosDivisionCobro datosDivisionCobro = ObtenerDatosDivisionCobro(ctaBanco);

            if (datosDivisionCobro == null)
                return false;

            return GenerarPrevisionesSinFactura(datosDivisionCobro);
        }

        /// <summary>
        /// Same steps as the proforma branch, but the remainder forecast is created with factura 0
        /// and no document keys.
        /// </summary>
        private bool GenerarPrevisionesSinFactura(DatosDivisionCobro datos)
        {
            bool res = false;
            using (MNTransactionScope mn = TransactionUtils.Create(new Modelo.Tuplas.TuplaBD(instancia, numEmpresa)))
            {
                try
                {
                    // The remainder is created only when something is left; an entered amount
                    // equal to or above the total creates nothing.
                    if ((prevcobro.total ?? 0) - datos.importeCobro > 0)
                    {
                        CrearCobrosParciales(datos.importeCobro, false, datos.fAltaCobroNuevo, datos.fechaVenci, datos.conceptoCobroNuevo, datos.formapagoNuevo, false);
                    }

                    prevcobro.fechacobro = datos.fechaCobro;
                    prevcobro.cobrado = 1;
                    prevcobro.ctacobrado = datos.scontpar1;
                    prevcobro.total = datos.importeCobro;
                    prevcobro.concepto = datos.conceptoCobro;
                    prevcobro.formapago = datos.formapago;
                    prevcobro.fechaingreso = datos.fAltaCobro;
                    if (configuracion.bverusucobro && datos.usuarioSeleccionable)
                        prevcobro.codsubusu = datos.codsubusu;

                    ServicioCobros.actualizarPrevisionCobro(
                        instancia,
                        numEmpresa,
                        prevcobro,
                        prevcobro_old,
                        null,
                        Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.NoDiario,
                        true,
                        false,
                        true);

                    mn?.Complete();
                    res = true;
                }
                catch (Exception ex)
                {
                    LogManager.RecordError("GenerarPrevisionesSinFactura", ex);
                    huboErrores = true;
                    res = false;
                }
            }

            if (res && datos.generarDocumento) GenerarDocumentoDeCobro();
            return res;
        }

        /// <summary>
        /// Crea un cobro a partir de una cabecera con líneas en la bbdd
        /// </summary>
        private void CrearCobroDesdePrevisionConLineas(bool bformacion, bool bproforma, bool bfactura, string sconcepto, string sformapago, decimal ftotalcobpar, DateTime dfalta, DateTime dfvto)
        {
            // Splits each line between the kept amount ftotalcobpar, which stays in prevcobro, and
            // a new forecast holding total - ftotalcobpar. Base, VAT, IRPF, discount and unit
            // price are recomputed for both copies. Each original line is updated in place and a
            // matching line is added to the new forecast, whose header base and taxes are then the
            // sums of its lines.
            DataTable dtLineasPrevCobro = ServicioCobros.obtenerLineasPrevisionCobro(instancia, numEmpresa, prevcobro.id);
            // With no lines there is nothing to split here; CrearCobrosParciales sends that case
            // to CrearCobroDesdePrevisionSinLineas.
            if (dtLineasPrevCobro.Rows.Count==0)
                return;

            // The new header copies accounts, user and client data and takes the entered dates,
            // concept and form. Its total is the original total minus the kept amount, read before
            // the caller reduces prevcobro.total.
            prevcobros prevcobroseg = new prevcobros()
            {
                fecha = dfvto,
                codsubusu = prevcobro.codsubusu,
                fechaingreso = dfalta,
                ctaingreso = prevcobro.ctaingreso,
                ctacliente = prevcobro.ctacliente,
                ctacajban = prevcobro.ctacajban,
                ctacobrado = prevcobro.ctacobrado,
                ctaiva = prevcobro.ctaiva,
                ctairpf = prevcobro.ctairpf,
                concepto = sconcepto,
                formapago = sformapago,
                total = prevcobro.total - ftotalcobpar
            };
            // Proforma wins when both flags are set. factura 2 copies the proforma type, 1 copies
            // the series, and 0 links to no document.
            if (bproforma)
            {
                prevcobroseg.factura = 2;
                prevcobroseg.tipoprof = prevcobro.tipoprof;
                prevcobroseg.yearfact = prevcobro.yearfact;
                prevcobroseg.inumfactura = prevcobro.inumfactura;
                prevcobroseg.subusufact = prevcobro.subusufact;
            }
            else if (bfactura)
            {
                prevcobroseg.factura = 1;
                prevcobroseg.yearfact = prevcobro.yearfact;
                prevcobroseg.inumfactura = prevcobro.inumfactura;
                prevcobroseg.subusufact = prevcobro.subusufact;
                prevcobroseg.serie = prevcobro.serie;
            }
            else
            {
                prevcobroseg.factura = 0;
            }
            prevcobroseg.inumexp = prevcobro.inumexp;
            prevcobroseg.iyear = prevcobro.iyear;
            prevcobroseg.origen = prevcobro.origen;
            prevcobroseg.nombrecli = prevcobro.nombrecli;
            prevcobroseg.idBonos = prevcobro.idBonos;
            // The related expediente is copied only when both its number and year are positive,
            // and the related client only when it is positive.
            if ((prevcobro.inumexprelacionado ?? 0) > 0 && (prevcobro.iyearrelacionado ?? 0) > 0)
            {
                prevcobroseg.inumexprelacionado = prevcobro.inumexprelacionado;
                prevcobroseg.iyearrelacionado = prevcobro.iyearrelacionado;
            }
            if ((prevcobro.icodclirelacionado ?? 0) > 0)
                prevcobroseg.icodclirelacionado = prevcobro.icodclirelacionado;
            // A new collection number is drawn for the payment form of the new forecast.
            prevcobroseg.inumcobro = ServicioCobros.obtenerNumCobro(instancia, numEmpresa, configuracion, prevcobroseg.formapago);
            if (!prevcobro.refpresu.strVacio())
                prevcobroseg.refpresu = prevcobro.refpresu;
            ServicioCobros.crearPrevisionCobro(instancia, numEmpresa, prevcobroseg);

            // The id is read after crearPrevisionCobro and becomes the parent of every new line.
            int idnuevo = prevcobroseg.id;
            // In the CRMformacion version, AsociarPrevcobrosExpAlumnos is called with the original
            // and the new id.
            if (bformacion)
                ServicioCobros.AsociarPrevcobrosExpAlumnos(instancia, numEmpresa, prevcobro.id, prevcobroseg.id);

            // The fsuma values accumulate the new forecast's base and taxes. ftotalacum and
            // fcalctotalant accumulate the kept and the new line totals so that the last line can
            // take the rounding remainder.
            decimal fimportedesc = 0, fimporteirpf = 0, fimporteiva = 0, fimportetotal = 0, ftotal = 0, fcalctotal = 0, fpreciounitario = 0, fcalctotalant = 0;
            decimal ftotalacum = 0, fsumaiva = 0, fsumairpf = 0, fsumabaseimp = 0;
            for (int i = 0; i < dtLineasPrevCobro.Rows.Count; i++)
            {
                DataRow dr = dtLineasPrevCobro.Rows[i];
                // Each line is loaded as an entity by the id in its row, so it can be updated and
                // copied.
                lineprevcobros linea = ServicioCobros.obtenerLineaPrevisionCobro(instancia, numEmpresa, Convert.ToInt32(dr["id"]));
                // Ratio of the original total to the kept amount; a line's kept share is its total
                // divided by this ratio.
                if (ftotalcobpar != 0)
                    fcalctotal = (prevcobro.total ?? 0) / ftotalcobpar;
                else fcalctotal = 0;
                decimal fcalctotalactbd = linea.total ?? 0;
                //Calcular importe en función de la proporción tomada: Para saber el importe parcial facturado, en el nuevo cobro con su cuenta de cobro distinta.
                if (i == dtLineasPrevCobro.Rows.Count - 1) ftotal = ftotalcobpar - ftotalacum;
                else ftotal = Modelo.Conversores.Contabilidad.redondearEuros((linea.total ?? 0) / fcalctotal);
                ftotalacum = ftotalacum + ftotal;

                // Recomputes the kept line from its new total. The base comes from
                // ObtenerBaseImpPorTotales, with VAT plus surcharge as one rate and only the line
                // discount. Discount, VAT and IRPF are then taken on the discounted base, followed
                // by the adjusted base and the unit price over unidades (1 when null). A zero
                // total zeroes every amount.
                if (ftotal != 0)
                {
                    decimal fcalctotal2 = ftotal;
                    decimal fcalcporiva2 = linea.poriva ?? 0;
                    decimal fcalcporrecargo2 = fcalcporiva2 + (linea.porrecargo ?? 0);
                    decimal fcalcporirpf2 = linea.porirpf ?? 0;
                    decimal fcalcpordcto2 = 0;
                    decimal fcalcpordctolinea2 = linea.pordctolinea ?? 0;

                    decimal fcalcImporCalculado2 = ObtenerBaseImpPorTotales(fcalctotal2, fcalcporrecargo2, fcalcporirpf2, fcalcpordcto2, fcalcpordctolinea2);
                    decimal fcalcimporcalculopdto2 = fcalcImporCalculado2;
                    decimal fcalcimporcalculodtopor2 = fcalcpordctolinea2;
                    fimportedesc = Modelo.Conversores.Contabilidad.redondearEuros(fcalcimporcalculopdto2 * fcalcimporcalculodtopor2 / 100);
                    decimal fcalcImporCalculado22 = fcalcImporCalculado2 - fimportedesc;
                    fimporteiva = Modelo.Conversores.Contabilidad.redondearEuros(fcalcImporCalculado22 * (fcalcporrecargo2 / 100));
                    decimal fcalcimporcalculopimporiva2 = fcalcImporCalculado2 - fimportedesc;
                    fimporteirpf = Modelo.Conversores.Contabilidad.redondearEuros(fcalcimporcalculopimporiva2 * fcalcporirpf2 / 100);
                    fimportetotal = AjustarBaseImpPorTotales(ftotal, fimporteiva, fimporteirpf, fimportedesc);
                    decimal fcalcPreciounitarioImporte2 = fimportetotal;
                    fpreciounitario = Modelo.Conversores.Contabilidad.redondearEuros(fcalcPreciounitarioImporte2 / (decimal)(linea.unidades ?? 1));
                }
                else
                {
                    fpreciounitario = 0;
                    fimportedesc = 0;
                    fimporteirpf = 0;
                    fimporteiva = 0;
                    fimportetotal = 0;
                }
                // On the first split a line records itself and its original total as the
                // reference. Later splits and the new copy keep that first reference.
                if (linea.idlineCor == null)
                {
                    linea.idlineCor = linea.id;
                    linea.totlineCor = fcalctotalactbd;
                }
                linea.baseimp = fimportetotal;
                linea.iva = fimporteiva;
                linea.irpf = fimporteirpf;
                linea.total = ftotal;
                linea.fpreciounitario = fpreciounitario;
                linea.fimportedcto = fimportedesc;
                // The original line is saved with its kept amounts; the new line below is computed
                // from the total read before this update.
                ServicioCobros.actualizarLineaPrevisionCobro(instancia, numEmpresa, linea, true, true);
                // The new line takes the rest of the line, its old total minus the kept share. The
                // last line uses the header remainder minus the new lines so far, so the new lines
                // add up to total - ftotalcobpar. In the example above the new lines get 42 and
                // 100 - 30 - 42 = 28.
                if (i == dtLineasPrevCobro.Rows.Count - 1)
                    ftotal = (prevcobro.total ?? 0) - (ftotalcobpar) - fcalctotalant;
                else ftotal = fcalctotalactbd - ftotal;
                fcalctotalant = fcalctotalant + ftotal;

                //calcular los importes parciales de línea del impuesto y el IRPF para guardarlos en la línea
                //calcular la base imponible para cada línea
                if (ftotal != 0)
                {
                    decimal fcalctotal2 = ftotal;
                    decimal fcalcporrecargo2 = (linea.poriva ?? 0)+(linea.porrecargo ?? 0);
                    decimal fcalcporirpf2 = linea.porirpf ?? 0;
                    decimal fcalcpordcto2 = 0;
                    decimal fcalcpordctolinea2 = linea.pordctolinea ?? 0;

                    decimal fcalcImporCalculado2 = ObtenerBaseImpPorTotales(fcalctotal2, fcalcporrecargo2, fcalcporirpf2, fcalcpordcto2, fcalcpordctolinea2);

                    decimal fcalcimporcalculopdto2 = fcalcImporCalculado2;
                    decimal fcalcimporcalculodtopor2 = linea.pordctolinea ?? 0;
                    fimportedesc = Modelo.Conversores.Contabilidad.redondearEuros(fcalcimporcalculopdto2 * fcalcimporcalculodtopor2 / 100);
                    decimal fcalcImporCalculado22 = fcalcImporCalculado2 - fimportedesc;
                    fimporteiva = Modelo.Conversores.Contabilidad.redondearEuros(fcalcImporCalculado22 * ((linea.poriva ?? 0) + (linea.porrecargo ?? 0)) / 100);
                    decimal fcalcimporcalculopimporiva2 = fcalcImporCalculado2 - fimportedesc;
                    fimporteirpf = Modelo.Conversores.Contabilidad.redondearEuros(fcalcimporcalculopimporiva2 * (linea.porirpf ?? 0) / 100);
                    fimportetotal = AjustarBaseImpPorTotales(ftotal, fimporteiva, fimporteirpf, fimportedesc);
                    decimal fcalcPreciounitarioImporte2 = fimportetotal;
                    fpreciounitario = Modelo.Conversores.Contabilidad.redondearEuros(fcalcPreciounitarioImporte2 / (decimal)(linea.unidades ?? 1));
                }
                else
                {
                    fpreciounitario = 0;
                    fimportedesc = 0;
                    fimporteirpf = 0;
                    fimporteiva = 0;
                    fimportetotal = 0;
                }

                // Only the new lines' amounts feed the new header's totals.
                fsumaiva = fsumaiva + fimporteiva;
                fsumairpf = fsumairpf + fimporteirpf;
                fsumabaseimp = fsumabaseimp + fimportetotal;

                // The new line copies the descriptive, account, rate, article, lot and stock
                // fields of the original and takes the amounts just computed.
                lineprevcobros lineaseg = new lineprevcobros();
                lineaseg.idprevcobros = idnuevo;
                lineaseg.concepto = linea.concepto;
                lineaseg.fecha = linea.fecha;
                lineaseg.referencia = linea.referencia;
                lineaseg.codsubusu = linea.codsubusu;
                lineaseg.ctaingreso = linea.ctaingreso;
                lineaseg.baseimp = fimportetotal;
                lineaseg.iva = fimporteiva;
                lineaseg.irpf = fimporteirpf;
                lineaseg.total = ftotal;
                lineaseg.ctaiva = linea.ctaiva;
                lineaseg.ctairpf = linea.ctairpf;
                lineaseg.unidades = linea.unidades;
                lineaseg.fpreciounitario = fpreciounitario;
                lineaseg.porrecargo = linea.porrecargo;
                lineaseg.poriva = linea.poriva;
                lineaseg.porirpf = linea.porirpf;
                lineaseg.tipo = linea.tipo;
                lineaseg.inumexp = linea.inumexp;
                lineaseg.iyear = linea.iyear;
                lineaseg.origen = linea.origen;
                lineaseg.bhonoarticulo = linea.bhonoarticulo;
                lineaseg.idarticulo = linea.idarticulo;
                lineaseg.idalmacen = linea.idalmacen;
                lineaseg.bselloteauto = linea.bselloteauto;
                lineaseg.lote = linea.lote;
                lineaseg.bmovstock = linea.bmovstock;
                lineaseg.tipounidad = linea.tipounidad;
                lineaseg.pordctolinea = linea.pordctolinea;
                lineaseg.fimportedcto = fimportedesc;
                lineaseg.idlineCor = linea.idlineCor;
                lineaseg.totlineCor = linea.totlineCor;
                // The three inumexpalum, iyearexpalum and ilineaexpalum fields are copied together
                // or cleared together, based on inumexpalum.
                if (linea.inumexpalum != null)
                {
                    lineaseg.inumexpalum = linea.inumexpalum;
                    lineaseg.iyearexpalum = linea.iyearexpalum;
                    lineaseg.ilineaexpalum = linea.ilineaexpalum;
                }
                else
                {
                    lineaseg.inumexpalum = null;
                    lineaseg.iyearexpalum = null;
                    lineaseg.ilineaexpalum = null;
                }
                if (linea.icodclirelacionado != null)
                    lineaseg.icodclirelacionado = linea.icodclirelacionado;
                ServicioCobros.crearLineaPrevisionCobro(instancia, numEmpresa, lineaseg);
            }

            // Ajuste de los importes de la cabecera prevision de cobro seg
            prevcobroseg.baseimp = fsumabaseimp;
            prevcobroseg.irpf = fsumairpf;
            prevcobroseg.iva = fsumaiva;

            // Saved with itself as the previous state, after the header totals were set from the
            // new lines.
            ServicioCobros.actualizarPrevisionCobro(
                instancia,
                numEmpresa,
                prevcobroseg,
                prevcobroseg,
                null,
                Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.NoDiario,
                true,
                false,
                true);
        }

        /// <summary>
        /// Header-only split: the new forecast's total is total - ftotalcobpar, and its base, IRPF
        /// and VAT are the original ones scaled by the same share.
        /// </summary>
        private void CrearCobroDesdePrevisionSinLineas(bool bformacion, bool bproforma, bool bfactura, string sconcepto, string sformapago, decimal ftotalcobpar, DateTime dfalta, DateTime dfvto)
        {
            decimal fcalctotal = prevcobro.total ?? 0;
            // fratio is the original total over the remainder, so dividing by it gives the
            // remainder's share. E.g. total 100 with 40 kept: fratio is 100/60, and a base of
            // 82.64 becomes 49.58. When nothing remains, int.MaxValue brings the shares to about
            // 0.
            decimal fratio = fcalctotal - ftotalcobpar != 0 ? fcalctotal / (fcalctotal - ftotalcobpar) : int.MaxValue;

            prevcobros prevcobroseg = new prevcobros()
            {
                fecha = dfvto,
                codsubusu = prevcobro.codsubusu,
                fechaingreso = dfalta,
                ctaingreso = prevcobro.ctaingreso,
                ctacliente = prevcobro.ctacliente,
                ctacajban = prevcobro.ctacajban,
                ctacobrado = prevcobro.ctacobrado,
                concepto = sconcepto,
                formapago = sformapago,
                total = (prevcobro.total ?? 0) - ftotalcobpar
            };

            // Same document link rule as the per-line routine: proforma first, then invoice,
            // otherwise none.
            if (bproforma)
            {
                prevcobroseg.factura = 2;
                prevcobroseg.tipoprof = prevcobro.tipoprof;
                prevcobroseg.yearfact = prevcobro.yearfact;
                prevcobroseg.inumfactura = prevcobro.inumfactura;
                prevcobroseg.subusufact = prevcobro.subusufact;
            }
            else if (bfactura)
            {
                prevcobroseg.factura = 1;
                prevcobroseg.yearfact = prevcobro.yearfact;
                prevcobroseg.inumfactura = prevcobro.inumfactura;
                prevcobroseg.subusufact = prevcobro.subusufact;
                prevcobroseg.serie = prevcobro.serie;
            }
            else
            {
                prevcobroseg.factura = 0;
            }

            prevcobroseg.inumexp = prevcobro.inumexp;
            prevcobroseg.iyear = prevcobro.iyear;
            prevcobroseg.origen = prevcobro.origen;
            prevcobroseg.nombrecli = prevcobro.nombrecli;
            // Each amount is scaled and then rounded separately, so the three need not add up
            // exactly to the new total.
            prevcobroseg.baseimp = Modelo.Conversores.Contabilidad.redondearEuros((prevcobro.baseimp ?? 0) / fratio);
            prevcobroseg.irpf = Modelo.Conversores.Contabilidad.redondearEuros((prevcobro.irpf ?? 0) / fratio);
            prevcobroseg.iva = Modelo.Conversores.Contabilidad.redondearEuros((prevcobro.iva ?? 0) / fratio);

            // The article link is copied only when the original marks bhonoarticulo as 1.
            if (prevcobro.bhonoarticulo == 1)
            {
                prevcobroseg.bhonoarticulo = prevcobro.bhonoarticulo;
                prevcobroseg.idarticulo = prevcobro.idarticulo;
            }
            if ((prevcobro.inumexprelacionado ?? 0) > 0 && (prevcobro.iyearrelacionado ?? 0) > 0)
            {
                prevcobroseg.inumexprelacionado = prevcobro.inumexprelacionado;
                prevcobroseg.iyearrelacionado = prevcobro.iyearrelacionado;
            }
            if ((prevcobro.icodclirelacionado ?? 0) > 0)
                prevcobroseg.icodclirelacionado = prevcobro.icodclirelacionado;
            prevcobroseg.inumcobro = ServicioCobros.obtenerNumCobro(instancia, numEmpresa, configuracion, prevcobroseg.formapago);
            ServicioCobros.crearPrevisionCobro(instancia, numEmpresa, prevcobroseg);

            // In the CRMformacion version, AsociarPrevcobrosExpAlumnos is called with the original
            // and the new id.
            if (bformacion)
                ServicioCobros.AsociarPrevcobrosExpAlumnos(instancia, numEmpresa, prevcobro.id, prevcobroseg.id);
        }

        /// <summary>
        /// Crea la segunda previsión de cobro a partir de la primera
        /// </summary>
        /// <param name="ftotalcobpar">Total en el nuevo previscobro seg</param>
        /// <param name="bProforma">Indica si se cobra contra proforma</param>
        /// <param name="dfvto">Fecha vencimiento nuevo cobro</param>
        private void CrearCobrosParciales(decimal ftotalcobpar, bool bProforma, DateTime dfalta, DateTime dfvto, string sconcepto, string sformapago, bool bFactura = true)
        {
            // The program version sets the formacion flag that is passed down, and the presence of
            // lines picks the routine. Every caller passes the amount kept in prevcobro as
            // ftotalcobpar and calls this before prevcobro.total is changed.
            bool formacion = ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.CRMformacion;
            if (EsPrevisionConLineas(prevcobro.id))
            {
                CrearCobroDesdePrevisionConLineas(formacion, bProforma, bFactura, sconcepto, sformapago, ftotalcobpar, dfalta, dfvto);
            }
            else
            {
                CrearCobroDesdePrevisionSinLineas(formacion, bProforma, bFactura, sconcepto, sformapago, ftotalcobpar, dfalta, dfvto);
            }
        }
    }
}
