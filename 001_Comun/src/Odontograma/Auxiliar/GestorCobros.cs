/*
 * Records charges for dental-chart treatments (segodont) in three ways: billing the patient
 * through a collection forecast, billing the insurer through a controlmutua record linked to the
 * treatment, or opening an invoice form preloaded with account entries. It also builds forecast
 * headers and lines with VAT, surcharge and IRPF amounts, taking the rates from the tables of the
 * latest available fiscal year. The reconciliation methods tie a treatment to an existing
 * forecast: they link it, rename it, or split an amount off into a new line or a new forecast.
 * Every method is static and reads the instance and company from AppContext.AppContext. Several
 * methods open modal WinForms dialogs, so they run on the UI thread.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Modelo;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioComun;
using Modelo.Servicios.ServicioContabilidad;
using Modelo.Servicios.ServicioFacturacion;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Odontograma.Auxiliar
{
    /// <summary>
    /// Stateless holder of static helpers; nothing is cached between calls, so each lookup reads
    /// the services again.
    /// </summary>
    public class GestorCobros
    {
        /// <summary>
        /// Outcome of the realizarCobro overloads; errorcreadoparcial means a list charge stopped
        /// partway, after earlier items had already been saved.
        /// </summary>
        public enum TiposResultado { ok = 0, cancel, error, errorcreadoparcial };

        #region Funciones auxiliares
        /// <summary>
        /// Charges several treatments at once. "Mutua" bills the insurer one item at a time, while
        /// "Tratamiento" sends the items to AuxCobros.Alta as one batch with a single total. Any
        /// other tipo, including "Entrega" and "Parcial", returns error without doing anything.
        /// </summary>
        public static TiposResultado realizarCobro(List<segodont> listadoActu,
            string tipo, clientes paciente)
        {
            if (tipo == "Mutua")
            {
                // May open a picker when the patient has no insurer on file; a null result means
                // the user backed out, and nothing has been written yet.
                clientes mutual = recuperarMutua(paciente.icodcli);
                if (mutual == null) return TiposResultado.cancel;
                string fpago = paciente.formapago;
                // A patient with no payment method falls back to "Contado".
                if (string.IsNullOrEmpty(fpago)) fpago = "Contado";
                foreach (segodont item in listadoActu)
                {
                    // The price of each item is checked again here rather than taken from the
                    // caller.
                    decimal precio = Modelo.Factorias.Servicios.ServicioCobrosTratamientos.ComprobarTratamiento(
                        AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, item.icodcli.Value, item);
                    int resultado = realizarCobroMutua(fpago, DateTime.Today, precio, item, mutual, paciente);
                    // Stops at the first failure. Items charged before it stay recorded, which is
                    // why the result is errorcreadoparcial and not error.
                    if (resultado != 0) return TiposResultado.errorcreadoparcial;
                }
                return TiposResultado.ok;
            }
            else if (tipo == "Tratamiento")
            {
                Facturas.Clases.AuxCobros auxCobros = new Facturas.Clases.AuxCobros(AppContext.AppContext.ContextoUsu);
                List<segodont> lista = new List<segodont>();
                decimal total = 0;
                foreach (segodont item in listadoActu)
                {
                    decimal precio = Modelo.Factorias.Servicios.ServicioCobrosTratamientos.ComprobarTratamiento(
                        AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, item.icodcli.Value, item);
                    // Items whose checked price is 0 or 1 are left out of both the list and the
                    // total. For instance, prices 50, 0 and 30 give a total of 80 across two
                    // items.
                    if (precio != 0 && precio != 1) {
                        total += precio;
                        lista.Add(item);
                    }
                }
                // A null forecast from Alta is reported as cancel, not error.
                prevcobros prevision = auxCobros.Alta(null, null, null, false, paciente.icodcli, -1, null, lista, total, tipo == "Entrega", false, false, -1, null, false, null, true);
                if (prevision == null) return TiposResultado.cancel;
                return TiposResultado.ok;
            }
            else return TiposResultado.error;
        }

        /// <summary>
        /// Charges a single treatment at a given price. Each tipo is sent to its own path, and a
        /// confirmation box is shown only when the final result is ok.
        /// </summary>
        public static TiposResultado realizarCobro(segodont dont, string tipo, decimal precio, clientes paciente)
        {

            TiposResultado resultado = TiposResultado.ok;
            Facturas.Clases.AuxCobros auxCobros = new Facturas.Clases.AuxCobros(AppContext.AppContext.ContextoUsu);
            switch (tipo)
            {
                case ("Tratamiento"):
                case ("Entrega"):
                    // "Tratamiento" and "Entrega" share one call; the last argument tells
                    // AuxCobros which of the two it is.
                    if (auxCobros.AltaCobroTratamiento(dont, precio, tipo == "Entrega"))
                        resultado = TiposResultado.ok;
                    else resultado = TiposResultado.cancel;
                    break;
                case ("Mutua"):
                    // The insurer path asks for the payment method and date first. It then
                    // resolves the insurer, which may open a second picker.
                    Facturas.Forms.frmFormaCobro frmCobro = new Facturas.Forms.frmFormaCobro(
                        AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, paciente.icodcli, AppContext.AppContext.Codusu);
                    frmCobro.Text = "Cobrar Tratamientos a Aseguradora";
                    frmCobro.ocultarConceptoCobro();
                    // Cancelling this dialog returns straight away, so no success message appears.
                    if (frmCobro.ShowDialog() != DialogResult.OK) return TiposResultado.cancel;
                    clientes mutual = recuperarMutua(paciente.icodcli);
                    if (mutual == null) return TiposResultado.cancel;
                    // An amount typed in the dialog replaces the given price. For instance, precio
                    // 120 with 100 entered charges 100; leaving it at 0 keeps 120.
                    if (frmCobro.importeVisible > 0) precio = frmCobro.importeVisible;
                    // Any nonzero code from realizarCobroMutua becomes error. The insurer record
                    // may already exist by then.
                    if (realizarCobroMutua(frmCobro.FormaCobro, frmCobro.fechaCobro, precio, dont, mutual, paciente) != 0)
                        resultado = TiposResultado.error;
                    break;
                case ("Parcial"): //Conciliado NO total
                    // A partial charge passes precio again as a fourth argument and is never
                    // treated as an "Entrega".
                    var res = auxCobros.AltaCobroTratamiento(dont, precio, false, precio);
                    if (res)
                        resultado = TiposResultado.ok;
                    else resultado = TiposResultado.cancel;
                    break;
            }
            // cancel and error skip this message; only ok is confirmed to the user.
            if (resultado == TiposResultado.ok) MessageBox.Show("El cobro fue realizado con éxito", "Cobro realizado",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            return resultado;
        }

        /// <summary>
        /// Wraps the treatment in a one-element list so the list overload does all the work.
        /// </summary>
        public static Modelo.Servicios.ServicioFacturacion.ModelResult realizarCobroConFactura(segodont dont,
            string tipo, clientes paciente)
        {
            return realizarCobroConFactura(new List<segodont> { dont }, tipo, paciente);
        }
        /// <summary>
        /// Turns each treatment into a cuencli account entry at its checked price and opens a new
        /// invoice form preloaded with those entries. Closing the form with Cancel gives CANCEL,
        /// and any other close gives OK.
        /// </summary>
        public static Modelo.Servicios.ServicioFacturacion.ModelResult realizarCobroConFactura(List<segodont> listasegodont, string tipo, clientes paciente)
        {
            var result = Modelo.Servicios.ServicioFacturacion.ModelResult.OK;
            List<cuencli> auxlist = new List<cuencli>();
            foreach (var item in listasegodont)
            {
                decimal precio = Modelo.Factorias.Servicios.ServicioCobrosTratamientos.ComprobarTratamiento(
                        AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, item.icodcli.Value, item);
                // Entries are built in list order, so the invoice lines follow the order of
                // listasegodont.
                auxlist.Add(Modelo.Factorias.Servicios.ServicioCobrosTratamientos.getcuentafromTratamiento(AppContext.AppContext.instancia,
                        AppContext.AppContext.numEmpresa, AppContext.AppContext.configuracion, item, precio, paciente));
            }

            // An empty input list returns Empty without ever showing the form.
            if (auxlist.Any())
            {
                // The account class is set to the enum value with numeric value 0.
                Modelo.Servicios.ServicioFacturacion.ClaseCuenta claseCuenta = 0;
                var frmNew = Facturas.frmEditarFactura.CrearFormAltaFactura(
                AppContext.AppContext.ContextoUsu, AppContext.AppContext.ejercicio,
                claseCuenta, false, paciente.icodcli, null);
                // The entries are cast to ICuenta because that is the type the form accepts.
                frmNew.AñadirCuencli(auxlist.Cast<ICuenta>().ToList(), false);

                frmNew.mostrarBotonesImpresion = true;
                frmNew.CobrarTratamiento = true;
                frmNew.MostrarDcto = false;
                // Only DialogResult.Cancel counts as cancelled; the form handles saving and
                // printing by itself.
                if (frmNew.ShowDialog() == DialogResult.Cancel)
                    result = Modelo.Servicios.ServicioFacturacion.ModelResult.CANCEL;

            }
            else
                result = Modelo.Servicios.ServicioFacturacion.ModelResult.Empty;
            return result;
        }

        /// <summary>
        /// Finds the insurer client for a patient. The insurer stored on the patient is used first;
        /// otherwise the user picks one. Returns null if the picker is not confirmed with OK.
        /// </summary>
        private static clientes recuperarMutua(int idPaciente)
        {
            // The last argument of the lookup is passed as true, as in the other lookups in this
            // file.
            mutuasDeUnPac mutuaPac = Modelo.Factorias.Servicios.ServicioClientes.buscarMutuasdeunpac(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, idPaciente, true);
            int icodmutua;
            if (mutuaPac == null)
            {
                frmSeleccionarFicha frmMutua = new frmSeleccionarFicha(AppContext.AppContext.ContextoUsu, ServicioClientes.tipoCliente.Mutua);
                if (!(frmMutua.ShowDialog() == DialogResult.OK)) return null;
                icodmutua = frmMutua.icodcliSeleccionado;
            }
            else
                icodmutua = mutuaPac.icodmutua;
            // Loads the full client record for the chosen insurer id so callers can read its code
            // and name.
            clientes mutual = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, icodmutua, true);
            return mutual;
        }

        /// <summary>
        /// Records an insurer charge in two steps: it creates the controlmutua record, then links
        /// the treatment to the id that comes back. Returns 0 on success and 4 if the link was not
        /// created; callers treat any nonzero value as failure.
        /// </summary>
        private static int realizarCobroMutua(string formapago, DateTime fecha,
            decimal precio, segodont dont, clientes mutua, clientes paciente)
        {
            int idCobroMutua = cobrarMutua(dont, mutua.icodcli, paciente.snombrecli, mutua.snombrecli, precio, paciente.icodcli);
            TratamientosCobros tmutua = Modelo.Factorias.Servicios.ServicioCobrosTratamientos.
                cobrarTratamientoMutua(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa,
                dont, idCobroMutua);
            // The controlmutua record from the first step is not removed when the link fails.
            if (tmutua == null) return 4;

            return 0;
        }

        /// <summary>
        /// Builds and saves a forecast header with zero amounts, ready for crearLineaCobro to add
        /// lines. Accounts come from the patient first and fall back to the company's configured
        /// accounts.
        /// </summary>
        private static prevcobros crearPrevision(int ejercicio, string formaCobro, string concepto, int usuario, string cuenta, DateTime fecha,
            segodont dont, string notas, bool cobrar, clientes paciente)
        {
            prevcobros prev = new prevcobros();
            prev.notas = notas;
            prev.ctaingreso = paciente.ctaventas;
            // A nonempty cuenta replaces the patient's bank/cash account for both the cash account
            // and the collected account.
            prev.ctacajban = string.IsNullOrEmpty(cuenta) ? paciente.ctabancocaja : cuenta;
            prev.ctacliente = paciente.cuencont;
            prev.ctacobrado = string.IsNullOrEmpty(cuenta) ? paciente.ctabancocaja : cuenta;
            prev.ctaiva = paciente.ctaiva;
            prev.ctairpf = paciente.ctairpf;

            config con = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa);
            int eje = Modelo.Factorias.Servicios.ServicioComun.obtenerUltimoEjercicioDisponible(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa,
                DateTime.Now.Year);
            cueconta cue = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerConfiguracionCuentasContables(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, eje);
            // Fallback order for the income account is the patient's sales account, then the
            // configured derechos account, then one built from "705".
            if (string.IsNullOrEmpty(prev.ctaingreso))
            {
                if (!string.IsNullOrEmpty(cue.derechos))
                    prev.ctaingreso = cue.derechos;  // parametrizado
                else prev.ctaingreso = Modelo.Factorias.Servicios.ServicioFacturacion.construirCuentaContable(con, "705");  // no parametrizado
            }
            // Fallback order for the cash account is cuenta or the patient's account, then the
            // configured contfact account, then one built from "570".
            if (string.IsNullOrEmpty(prev.ctacajban))
            {
                if (!string.IsNullOrEmpty(cue.contfact)) prev.ctacajban = cue.contfact;
                else prev.ctacajban = Modelo.Factorias.Servicios.ServicioFacturacion.construirCuentaContable(con, "570");
            }
            if (string.IsNullOrEmpty(prev.ctacliente)) prev.ctacliente = Modelo.Factorias.Servicios.ServicioFacturacion.construirCuentaContable(con, "430");
            // The collected account is set after the cash account has been resolved, so it ends up
            // with the same fallback value.
            if (string.IsNullOrEmpty(prev.ctacobrado)) prev.ctacobrado = prev.ctacajban;
            if (string.IsNullOrEmpty(prev.ctaiva)) prev.ctaiva = cue.iva;
            prev.inumexp = paciente.icodcli;
            prev.iyear = 0;
            prev.origen = "cli";
            prev.nombrecli = paciente.snombrecli;
            // When cobrar is false, fechacobro and cobrado are left at their defaults, so the
            // forecast stays pending.
            if (cobrar)
            {
                prev.fechacobro = fecha.Date;
                prev.cobrado = 1;
            }
            prev.periodica = 0;
            prev.baseimp = 0;
            prev.fpreciounitario = 0;
            prev.facturar = 1;
            prev.bproformarel = 0;
            if (dont != null) prev.unidades = dont.unidades;
            prev.fecha = fecha.Date;
            prev.fechaingreso = fecha.Date;
            // The concept is cut to 100 characters.
            prev.concepto = Modelo.Conversores.Cadenas.truncar(concepto, 100);
            prev.formapago = formaCobro;
            prev.codsubusu = usuario;
            // The header starts at zero; ActualizarPrevisionCobro adds each line total to it
            // later.
            prev.total = 0;
            // The header is saved here, before any lines exist, so that lines can refer to
            // prevision.id.
            Modelo.Factorias.Servicios.ServicioCobros.crearPrevisionCobro(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa,
                prev);

            return prev;
        }

        /// <summary>
        /// Adds one fee line to an existing forecast. It takes VAT and surcharge rates from the
        /// patient's VAT account and the IRPF rate from the IRPF table, splits the gross price into
        /// base and taxes, saves the line, and then adds its total to the header.
        /// </summary>
        public static lineprevcobros crearLineaCobro(string instancia, int numEmpresa, int usuario, prevcobros prevision,
            clientes paciente, decimal precio, segodont dont, int idPacienteOdontograma)
        {
            int ejercicio = obtenerEjercicio(instancia, numEmpresa);
            var ivas = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTiposIva(instancia, numEmpresa, ejercicio);
            var irpfs = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTiposIrpf(instancia, numEmpresa, ejercicio, String.Empty);
            string ctaiva = paciente.ctaiva;
            decimal? porRec = 0, porIva = 0, porIrpf = 0;
            // An unknown VAT account leaves both the VAT and surcharge rates at 0, so the whole
            // price is taken as base.
            decimal[] ivasDev = buscarIva(ctaiva);
            if (ivasDev != null) { porIva = ivasDev[0]; porRec = ivasDev[1]; }
            string ctaRetencion = paciente.ctairpf;
            porIrpf = buscarIrpf(irpfs, paciente.ctairpf);

            lineprevcobros linprev = new lineprevcobros();
            linprev.idprevcobros = prevision.id;
            linprev.tipo = "HONORARIO";
            linprev.bhonoarticulo = 0;
            linprev.fecha = prevision.fecha;
            linprev.codsubusu = usuario;
            linprev.ctaingreso = paciente.ctaventas;
            // The line concept is the treatment description; with no treatment it falls back to
            // the header concept.
            linprev.concepto = dont != null ? dont.descripcion : prevision.concepto;
            if (dont != null) linprev.unidades = dont.unidades;
            // Combines the treatment's own discount and the budget's general discount; a missing
            // treatment counts as 0 for both.
            decimal descuento = Modelo.Factorias.Servicios.ServicioFacturacion.calcularDescuentoLinea((dont?.descuento ?? 0), (dont?.dctoGeneralPresupuesto ?? 0));
            linprev.iyear = 0;
            linprev.origen = "cli";
            linprev.yearfact = ejercicio;
            //Cuotas IVA y IRPF
            decimal? baseimp = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerBaseImpPorTotales(precio, porIva.Value, porIrpf.Value, descuento, 0);
            // The same base computed with zero tax rates. Its difference from precio becomes dif
            // below and is added back into the base.
            decimal difbaseimp = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerBaseImpPorTotales(precio, 0, 0, descuento, 0);
            linprev.ctaiva = ctaiva;
            linprev.ctairpf = ctaRetencion;
            linprev.porrecargo = porRec;
            linprev.porirpf = porIrpf;
            linprev.poriva = porIva;
            linprev.inumexp = idPacienteOdontograma;
            linprev.pordctolinea = descuento;
            decimal dif = difbaseimp - precio;
            // If no base is returned, the tax amounts, base and total are left unset, but the line
            // is still saved and added to the header.
            if (baseimp.HasValue)
            {
                // Taxes are worked out from the computed base and rounded. For instance, a base of
                // 100 at 21% VAT with no surcharge gives iva 21.
                linprev.iva = Modelo.Conversores.Contabilidad.redondearEuros((baseimp * (linprev.poriva + linprev.porrecargo)) / 100);
                linprev.irpf = Modelo.Conversores.Contabilidad.redondearEuros((baseimp * linprev.porirpf) / 100);
                // The base is rebuilt from the gross price. Continuing the example with precio
                // 121, IRPF 0 and dif 0, the base is 121 − 21 + 0 + 0 = 100.
                linprev.baseimp = Modelo.Conversores.Contabilidad.redondearEuros(((precio - linprev.iva) + linprev.irpf) + dif);
                linprev.fpreciounitario = linprev.baseimp;
                // The line total stays the gross price that was passed in.
                linprev.total = precio;
            }
            int c = Modelo.Factorias.Servicios.ServicioCobros.crearLineaPrevisionCobro(instancia, numEmpresa, linprev);
            // The header update runs after the line is saved, so the header only counts lines that
            // were written.
            ActualizarPrevisionCobro(prevision, linprev);
            return linprev;
        }

        /// <summary>
        /// Adds a line's gross total to the header's base, unit price and total, then saves the
        /// header. The header's VAT account is replaced by the line's.
        /// </summary>
        private static void ActualizarPrevisionCobro(prevcobros p, lineprevcobros l)
        {
            p.ctaiva = l.ctaiva;
            // The header starts at 0 in crearPrevision; after one line of 121, its base, unit
            // price and total all read 121.
            p.baseimp = Modelo.Conversores.Contabilidad.redondearEuros(p.baseimp + l.total);
            p.fpreciounitario = Modelo.Conversores.Contabilidad.redondearEuros(p.fpreciounitario + l.total);
            p.total = Modelo.Conversores.Contabilidad.redondearEuros(p.total + l.total);
            Modelo.Factorias.FactoriaDAOs.CobrosDAO.actualizarPrevisionCobro(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, p);
        }
        #endregion

        #region Funciones que devuelven tratamientos cobrados

        /// <summary>
        /// Returns the odontogram history entry for a patient at a given date and line, or null if
        /// none is found.
        /// </summary>
        public static segodont Devolvertratamiento(DateTime fecha, int icodcli, int linea)
        {
            //devuelve tratamiento
            segodont dont = Modelo.Factorias.Servicios.ServicioOdontogramas.buscarHistorialOdontograma(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, icodcli, fecha, linea);
            if (dont != null)
            {
                return dont;
            }
            else return null;
        }
        #endregion

        /// <summary>
        /// Builds and saves the insurer control record for one treatment and returns the id the
        /// service assigns to it. realizarCobroMutua uses that id to link the treatment.
        /// </summary>
        private static int cobrarMutua(segodont actuacion, int codMutua, string nombrePaciente, string nombreMutua,
            decimal precio, int idPacienteOdontograma)
        {
            config con = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa);
            Modelo.Entidades.controlmutua control = new controlmutua();
            control.dfecha = DateTime.Now.Date;
            control.icodcli = idPacienteOdontograma;
            control.snombrecli = nombrePaciente;
            control.icodmutua = codMutua;
            control.snombremutua = nombreMutua;
            control.fimporte = precio;
            control.bSaldoOdontograma = true;
            // Whether the insurer charge is marked for invoicing follows the company setting
            // bfactodontdef.
            if (con.bfactodontdef)
            {
                control.facturar = 1;
            }
            else control.facturar = 0;
            // Copies the treatment's date, line, description, user and odontogram type, which tie
            // the record back to the treatment.
            control.dfechaact = actuacion.dfechaact;
            control.lineaact = actuacion.linea;
            control.sactuacion = actuacion.descripcion;
            control.subusu = actuacion.codusu;
            control.tipoOdontograma = actuacion.tipoOdontograma;
            int resdos = Modelo.Factorias.Servicios.ServicioCobros.crearCobroMutua(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, control);
            return resdos;
        }

        #region BaseImponible, Iva e Irpf

        /// <summary>
        /// Uses the latest fiscal year available for the current calendar year.
        /// </summary>
        public static decimal[] buscarIva(string ctaiva)
        {
            int ejer = Modelo.Factorias.Servicios.ServicioComun.obtenerUltimoEjercicioDisponible(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, DateTime.Now.Year);
            return buscarIva(ejer, ctaiva);
        }

        /// <summary>
        /// Looks up a VAT account in the year's VAT table. Returns null when it is not found;
        /// otherwise returns {VAT rate, surcharge rate}, with the surcharge set to 0 unless the
        /// row's recargo flag is set.
        /// </summary>
        public static decimal[] buscarIva(int ejercicio, string ctaiva)
        {
            decimal[] retorno = null;
            var t_iva = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTiposIva(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, ejercicio);
            // Single quotes are doubled so the account can sit inside a DataTable.Select filter. A
            // null account becomes an empty literal.
            var rows = t_iva.Select("numcta = '" + ctaiva?.Replace("'", "''") + "'");
            if (rows.Length > 0)
            {
                retorno = new decimal[2];
                retorno[0] = Convert.ToDecimal(rows[0]["iva"]);
                // For instance, a row with iva 21, recargo true and recequ 5.2 gives {21, 5.2};
                // with recargo false it gives {21, 0}.
                if (Convert.ToBoolean(rows[0]["recargo"]))
                    retorno[1] = Convert.ToDecimal(rows[0]["recequ"]);
                else
                    retorno[1] = 0;
            }
            return retorno;
        }

        /// <summary>
        /// Looks up the IRPF rate for an account in the table of the latest available fiscal year.
        /// </summary>
        public static decimal buscarIrpf(string ctairpf)
        {
            int ejercicio = obtenerEjercicio();
            var tabla = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTiposIrpf(AppContext.AppContext.instancia,
                AppContext.AppContext.numEmpresa, ejercicio, String.Empty);
            return buscarIrpf(tabla, ctairpf);
        }

        /// <summary>
        /// Uses the same quote-escaped filter as buscarIva; an account not found in the table gives
        /// a rate of 0.
        /// </summary>
        public static decimal buscarIrpf(System.Data.DataTable tabla, string ctairpf)
        {
            var rows = tabla.Select("numcta = '" + ctairpf?.Replace("'", "''") + "'");
            if (rows.Length == 0) return 0;
            return Convert.ToDecimal(rows[0]["irpf"]);
        }
        #endregion

        public static int obtenerEjercicio()
        {
            return obtenerEjercicio(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa);
        }

        /// <summary>
        /// The latest fiscal year available for the current calendar year; each call asks the
        /// service again.
        /// </summary>
        public static int obtenerEjercicio(string instancia, int numEmpresa)
        {
            return Modelo.Factorias.Servicios.ServicioComun.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, DateTime.Now.Year);
        }

        #region Conciliar Cobros

        /// <summary>
        /// Links a treatment to an existing forecast line. On success the line's concept is renamed
        /// to the treatment description and 0 is returned. On failure any TratamientosCobros
        /// entries for this treatment and line are removed and 4 is returned.
        /// </summary>
        public static int conciliarLineaPrevision(segodont dont, int id)
        {
            bool rohlin = false;
            TratamientosCobros tcero = Modelo.Factorias.Servicios.ServicioCobrosTratamientos.cobrarTratamiento(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa,
                dont, id);
            if (tcero == null) rohlin = true;
            if (!rohlin)
            {
                Modelo.Factorias.Servicios.ServicioCobros.actualizarConceptoLinePrevisionCobro(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, id,
                    dont.descripcion);
                return 0;
            }
            else
            {
                // The cleanup uses both the treatment id and the line id, so the line's links to
                // other treatments are kept.
                Modelo.Factorias.Servicios.ServicioCobros.eliminarTratamientosCobros(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, dont.id, id);
                return 4;
            }
        }

        /// <summary>
        /// Reconciles a forecast that has no lines yet. It renames the header to the treatment
        /// description, creates a line from the header, and links the treatment to that line.
        /// Returns 0, or 4 if the link fails.
        /// </summary>
        public static int conciliarPrevisionSinLinea(segodont dont, int id)
        {
            prevcobros p = Modelo.Factorias.Servicios.ServicioCobros.buscarPrevisionCobro(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, id, true);
            // The update is given both the edited clone and the loaded original.
            prevcobros copia = ObjectClone.Clone<prevcobros>(p);
            copia.concepto = dont.descripcion;
            Modelo.Factorias.Servicios.ServicioCobros.actualizarPrevisionCobro(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, copia, p);
            // The new line is created from p, the header object as it was loaded.
            int idlinea = Modelo.Factorias.Servicios.ServicioCobros.crearLineaPrevisionCobro(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, p);
            TratamientosCobros t = Modelo.Factorias.Servicios.ServicioCobrosTratamientos.cobrarTratamiento(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa,
                dont, idlinea);
            if (t == null) return 4;
            return 0;
        }

        /// <summary>
        /// Splits an existing line in two. One call gets the remainder, the other gets the
        /// reconciled amount, and the treatment is linked to the line id returned by the second
        /// call. If the line is not found, it returns 0 and does nothing.
        /// </summary>
        public static int dividirLineaPrevision(segodont dont, int id, decimal totalLin, decimal importeConciliado)
        {
            lineprevcobros linea = Modelo.Factorias.Servicios.ServicioCobros.obtenerLineaPrevisionCobro(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, id);
            if (linea != null)
            {
                // For instance, totalLin 200 and importeConciliado 80 give a remainder of 120. The
                // first call gets 120 with true; the second gets 80 with false and the treatment
                // description.
                decimal Total = totalLin - importeConciliado;
                Modelo.Factorias.Servicios.ServicioCobros.actualizarLineaPrevConCalculosPorTotales(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa,
                   linea, Total, true);
                int lineadividida = Modelo.Factorias.Servicios.ServicioCobros.actualizarLineaPrevConCalculosPorTotales(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa,
                   linea, importeConciliado, false, dont.descripcion);
                TratamientosCobros t = Modelo.Factorias.Servicios.ServicioCobrosTratamientos.cobrarTratamiento(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa,
                    dont, lineadividida);
                if (t == null) return 4;
            }
            return 0;
        }

        /// <summary>
        /// Creates a line from the forecast header and then splits it with dividirLineaPrevision,
        /// passing the same amounts.
        /// </summary>
        public static int dividirPrevision(segodont dont, int id, decimal totalLin, decimal importeConciliado)
        {
            prevcobros p = Modelo.Factorias.Servicios.ServicioCobros.buscarPrevisionCobro(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, id, true);
            int idLinea = Modelo.Factorias.Servicios.ServicioCobros.crearLineaPrevisionCobro(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, p);
            return dividirLineaPrevision(dont, idLinea, totalLin, importeConciliado);
        }
        /// <summary>
        /// Moves a reconciled amount out of a forecast into a new forecast for the treatment. The
        /// original line keeps the remainder, or the original forecast is deleted when nothing
        /// remains. Returns false, after logging, if any step throws.
        /// </summary>
        public static bool ConciliarDividirCobros(segodont dont,
            int idPrevisionOrigen, int idlineaPrevisionOrigen, decimal importeConciliado)
        {
            try
            {
                prevcobros p = Modelo.Factorias.Servicios.ServicioCobros.buscarPrevisionCobro(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, idPrevisionOrigen, true);
                // A line id of 0 means the forecast has no line yet, so one is created from the
                // header first.
                if (idlineaPrevisionOrigen == 0)
                    idlineaPrevisionOrigen = Modelo.Factorias.Servicios.ServicioCobros.crearLineaPrevisionCobro(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, p);
                lineprevcobros l = Modelo.Factorias.Servicios.ServicioCobros.obtenerLineaPrevisionCobro(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, idlineaPrevisionOrigen);
                // Throws if the line has no total; the catch below turns that into false.
                decimal difTotal = l.total.Value - importeConciliado;
                // For instance, a line total of 150 reconciled for 60 leaves 90 on the original
                // line; reconciling the full 150 deletes the original forecast instead.
                if (difTotal != 0)
                    Modelo.Factorias.Servicios.ServicioCobros.actualizarLineaPrevConCalculosPorTotales(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, l, difTotal, true);
                else
                    Modelo.Factorias.Servicios.ServicioCobros.eliminarPrevisionCobro(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, p.id);
                //Conciliar nueva prevision
                p.concepto = Modelo.Conversores.Cadenas.truncar(dont.descripcion, 100);
                // The loaded header object is reused as the new forecast. Its amounts are cleared,
                // and the id returned on creation replaces the old one.
                p.baseimp = p.total = 0;
                p.iva = 0;
                p.irpf = 0;
                p.id = Modelo.Factorias.Servicios.ServicioCobros.crearPrevisionCobro(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, p);
                //Conciliar nueva linea
                l.idprevcobros = p.id; //nueva prevision
                l.concepto = dont.descripcion;
                // The moved line is detached from any invoice and attached to the new forecast
                // before it is saved with the reconciled amount.
                l.factura = null;
                int idlineaNueva = Modelo.Factorias.Servicios.ServicioCobros.actualizarLineaPrevConCalculosPorTotales(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, l,
                    importeConciliado, false);
                //Crear nuevo TratamientosCobros 
                TratamientosCobros t = Modelo.Factorias.Servicios.ServicioCobrosTratamientos.cobrarTratamiento(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa,
                    dont, idlineaNueva);
                // A missing link is raised as an exception so it goes through the same
                // log-and-false path. Earlier writes in this method are not rolled back.
                if (t == null) throw new Exception("TratamientosCobros no creado");
            }
            catch (Exception exp)
            {
                // Errors are logged rather than passed on, so callers see only false.
                Modelo.Logs.LogManager.RecordError(exp);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Sets the odontogram type on the forecast and saves it, passing the same object as both
        /// the new and the original values.
        /// </summary>
        public static void actualizarTipoOdontogram(prevcobros p, string tipo)
        {
            p.tipoOdontograma = tipo;
            Modelo.Factorias.Servicios.ServicioCobros.actualizarPrevisionCobro(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, p, p);
        }

        #endregion
    }
}
