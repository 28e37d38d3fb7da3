/*
 * Drives the program's WinForms windows through a Conductor to check invoices, pro formas,
 * collections and the account check against a SQL Server database. xUnit builds a new instance of
 * the class for every test, so the constructor seeds a fresh client with the next free code, the
 * current year's ledger tables, the VAT accounts and a payment method before each one. Every test
 * starts the login through conductor.Ejecutar and hands it a callback that receives one form per
 * call. Boolean flags, and the paso counter inside IrAFacturas, make each user step fire once and
 * in order. Abandonar ends a run on an unexpected error or message, Cerrar closes the windows at
 * the end, and the tests then query the database to check what was saved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Clientes;
using Comun.Facturas;
using Comun.Facturas.Forms;
using Comun.Facturas.Pestañas;
using Comun.Historial;
using Controles;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Tests;
using Xunit;
using ServicioFacturacion = Modelo.Servicios.ServicioFacturacion.ServicioFacturacion;

namespace Comun.Tests
{
    /// <summary>
    /// Invoices as a user reaches them behind the licence check: the operator logs in, opens the client's file
    /// (AbrirFichasNet.abrirFichaCliente), presses its Económico button and goes to the economic window's invoices
    /// tab (pnlFacturas). From there a new invoice is made, listed and removed, and a collection is recorded.
    /// </summary>
    [Collection("SqlServer")]
    public class FacturasTests
    {
        /// <summary>
        /// Connection string of company 1; the client, invoice, pro forma and ledger queries go
        /// through it, while the payment methods go through the server fixture's own connection.
        /// </summary>
        private readonly string empresa = ObtenerConfiguracion.getConexionEmpresa(null, 1);
        /// <summary>
        /// Code of this test's client, one above the highest existing code, so each test finds its
        /// own invoices, pro formas and forecasts by inumexp without those of earlier tests.
        /// </summary>
        private readonly int icodcli;
        /// <summary>
        /// The same conductor presses the buttons and collects the Errores and Mensajes that every
        /// test asserts on at the end.
        /// </summary>
        private readonly Conductor conductor = new Conductor();
        /// <summary>
        /// Empty form the login is told to use as the program's main window; IrAFacturas, Cerrar
        /// and Abandonar recognise it by reference.
        /// </summary>
        private readonly Form principal = new Form();
        /// <summary>
        /// Step reached by IrAFacturas: 0 before login, 1 after it, 2 once the client's file is
        /// asked for, 3 once Económico is pressed, and 4 once the invoices tab is being selected.
        /// </summary>
        private int paso;

        public FacturasTests(ServidorSqlFixture servidor)
        {
            // The login fixture is prepared first; the rest of the constructor writes through the
            // company and server connections.
            LoginTests.Preparar(servidor);
            // ISNULL covers an empty clients table: with no rows the new code is 0 + 1 = 1, and
            // with a highest code of 57 it is 58.
            icodcli = Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(empresa, "SELECT ISNULL(MAX(icodcli), 0) + 1 FROM clientes"));
            // The name and tax number match those that Facturar and the pro forma tests put on
            // their invoices.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO clientes (icodcli, snombrecli, snifcli, tipobd) VALUES (@icodcli, @snombrecli, @snifcli, @tipobd)",
                new List<Parametro> { new Parametro(DbType.Int32, "icodcli", icodcli), new Parametro(DbType.String, "snombrecli", "MARTA GIL"),
                    new Parametro(DbType.String, "snifcli", "12345678Z"), new Parametro(DbType.Int32, "tipobd", 0) });

            // A company keeps one set of ledger tables per fiscal year and the schema ships 2024's; the invoice's
            // accounting date is today, so the company also gets this year's, made from 2024's.
            string año = DateTime.Today.Year.ToString();
            // Folder of the SQL schema, read from the assembly's EsquemaSql metadata; First throws
            // if that attribute is missing. The year scripts below are read from its advAboUsu
            // subfolder.
            string esquema = typeof(FacturasTests).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "EsquemaSql").Value;
            // In 2024 the shipped tables already serve, and a cueconta table carrying this year's
            // prefix means the pair was made before, so the scripts run once per database. Replace
            // turns every "2024" in the script text into this year's, so 2024cuentas is created
            // again under the new prefix.
            if (año != "2024" && FactoriaConexionSqlServer.ejecutarConsultaLectura(empresa, "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @name",
                    new List<Parametro> { new Parametro(DbType.String, "name", año + "cueconta") }).Rows.Count == 0)
                foreach (string tabla in new[] { "cueconta", "cuentas" })
                    FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, File.ReadAllText(Path.Combine(esquema, "advAboUsu", "2024" + tabla + ".sql")).Replace("2024", año));

            // The company's VAT accounts, 21 % and 10 %, which a concept line offers by their rate.
            foreach (string ejercicio in new[] { "2024", año }.Distinct())
                foreach (var (cuenta, iva) in new[] { ("47700021", 21), ("47700010", 10) })
                    if (FactoriaConexionSqlServer.ejecutarConsultaLectura(empresa, $"SELECT numcta FROM [{ejercicio}cuentas] WHERE numcta = @numcta",
                            new List<Parametro> { new Parametro(DbType.String, "numcta", cuenta) }).Rows.Count == 0)
                    {
                        // Reached only when the account is missing from that year's cuentas, so a
                        // rerun adds nothing; Distinct keeps it to one pass when the year is 2024.
                        // The rate row is inserted first because the account below points at it.
                        FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO tipoiva (iva, descripcion, recequ) VALUES (@iva, @descripcion, 0)",
                            new List<Parametro> { new Parametro(DbType.Double, "iva", (double)iva), new Parametro(DbType.String, "descripcion", "IVA " + iva) });
                        // The account takes its VAT type from MAX(idiva), which is the row
                        // inserted just above as long as idiva grows with each insert, so these
                        // two statements must stay in this order.
                        FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, $"INSERT INTO [{ejercicio}cuentas] (numcta, descripcion, idiva, recargo, igic) VALUES (@numcta, @descripcion, (SELECT MAX(idiva) FROM tipoiva), 0, 0)",
                            new List<Parametro> { new Parametro(DbType.String, "numcta", cuenta), new Parametro(DbType.String, "descripcion", "H.P. IVA repercutido " + iva + " %") });
                    }

            // The practice's payment methods (combovalores, formacobro), from which a collection forecast takes its own.
            if (FactoriaConexionSqlServer.ejecutarConsultaLectura(servidor.CadenaConexion, "SELECT id FROM combovalores WHERE tabla = 'formacobro' AND valor = @valor",
                    new List<Parametro> { new Parametro(DbType.String, "valor", "EFECTIVO") }).Rows.Count == 0)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(servidor.CadenaConexion, "INSERT INTO combovalores (tabla, campo, valor) VALUES ('formacobro', 'formacobro', @valor)",
                    new List<Parametro> { new Parametro(DbType.String, "valor", "EFECTIVO") });
        }

        /// <summary>
        /// The route of both tests, one step a call: login, the client's file, its Económico button and the economic
        /// window's invoices tab. Hands back the invoices panel once it is on screen.
        /// </summary>
        private pnlFacturas IrAFacturas(Form f, string pestañaFacturas = "tabFacturas", string panelFacturas = "pnlFacturas")
        {
            // Each branch handles one window of the route and moves paso on, so a form seen again
            // later, such as the main window, does not repeat its step.
            if (f is frmLoginWelleTo login && paso == 0)
            {
                paso = 1;
                LoginTests.Entrar(conductor, login, LoginTests.OPERADOR, LoginTests.CLAVE);
            }
            else if (f == principal && paso == 1)
            {
                paso = 2;
                // Queued with BeginInvoke so the client's file opens from the main window's
                // message loop after this callback returns, not inside it.
                f.BeginInvoke(new Action(() => AbrirFichasNet.abrirFichaCliente(AppContext.AppContext.ContextoUsu, icodcli)));
            }
            else if (f is frmEditarCliente ficha && paso == 2 && Conductor.Control<Button>(ficha, "btnCuentas").Visible)
            {
                // Until btnCuentas is visible the file is passed over, and this branch is tried
                // again on a later call.
                paso = 3;
                conductor.Pulsar(ficha, "btnCuentas");
            }
            else if (f is frmEconomico economico && f.Enabled && paso >= 3)
            {
                // The panel is looked up by tab and panel name, which the pro forma tests change
                // to tabProformas and pnlProformas; the cast needs that panel to be a pnlFacturas.
                var facturas = (pnlFacturas)Conductor.Control<Control>(economico, pestañaFacturas).Controls[panelFacturas];
                // At step 4 the tab has already been asked for, so the panel is handed back; at
                // step 3 it is not returned yet, because the tab selection is only queued below.
                if (paso > 3)
                    return facturas;
                paso = 4;
                // The panel's parent is its tab page, and the page's parent is the tab control
                // whose selection is set on the economic window's message loop.
                var pestaña = (DevExpress.XtraTab.XtraTabPage)facturas.Parent;
                economico.BeginInvoke(new Action(() => ((DevExpress.XtraTab.XtraTabControl)pestaña.Parent).SelectedTabPage = pestaña));
            }
            // null tells the caller that no invoices panel is ready on this call, so the test goes
            // on to its other window checks.
            return null;
        }

        /// <summary>The panel's own button of that name (its button bar is also copied to the top bar): the visible one, pressed with the grid's first row selected.</summary>
        private void Pulsar(Control panel, string boton, DataGridView rejilla = null)
        {
            // Controls.Find searches nested controls, and the button bar also appears copied
            // elsewhere, so only the visible button of that name is taken; Single throws if none
            // or several are visible. The action given to conductor.Pulsar selects the grid's
            // first row when a grid is passed.
            conductor.Pulsar(panel.Controls.Find(boton, true).OfType<Button>().Single(b => b.Visible), () =>
            {
                // Row 0 has to exist; every caller passes a grid only after checking that it has
                // rows.
                if (rejilla != null)
                    rejilla.Rows[0].Selected = true;
            });
        }

        /// <summary>
        /// The panel's visible grid named grid; like Pulsar's button lookup, Single throws when
        /// none or several are visible.
        /// </summary>
        private static DataGridView Rejilla(pnlFacturas facturas) => facturas.Controls.Find("grid", true).OfType<DataGridView>().Single(g => g.Visible);

        /// <summary>The user closes the economic window and the client's file, then the program.</summary>
        private void Cerrar()
        {
            // Forms other than the main window, latest first by reversing OpenForms, with the main
            // window appended last, so the program closes after its windows. ToList takes the list
            // in one pass before any close is queued.
            foreach (Form abierto in Application.OpenForms.Cast<Form>().Where(a => a != principal).Reverse().Concat(new[] { principal }).ToList())
                abierto.BeginInvoke(new Action(abierto.Close));
        }

        /// <summary>
        /// After an error or a message the user closes the windows from the top one down and the program last, so
        /// that a failed step leaves no window open for the tests that follow.
        /// </summary>
        private bool Abandonar(Form f, int mensajes = 0)
        {
            // mensajes is how many messages the test expects: a run with no error and at most that
            // many messages goes on. With mensajes = 1 the first message passes and a second one
            // ends the run.
            if (conductor.Errores.Count == 0 && conductor.Mensajes.Count <= mensajes)
                return false;
            // A disabled form is left for the window above it to close first, and the main window
            // closes only once every other open form is hidden, so the windows go from the top
            // down and the program last.
            if (f.Enabled && (f != principal || Application.OpenForms.Cast<Form>().All(a => a == principal || !a.Visible)))
                f.BeginInvoke(new Action(f.Close));
            // true tells the caller to skip its own steps for this form, whether or not it was
            // closed on this call.
            return true;
        }

        /// <summary>An invoice of the client made by the program's own service: one line of 100 € with no VAT.</summary>
        private facturas Facturar()
        {
            // No inumfactura is given here; the tests later read it from this object after the
            // service call and compare it with the stored row.
            var factura = new facturas { inumexp = icodcli, iyear = 0, yearfact = DateTime.Today.Year, codsubusu = 1, serie = "", fecha = DateTime.Today, nombrecli = "MARTA GIL", formapago = "EFECTIVO" };
            // One HONORARIO line of 1 unit at 100 €, with no VAT account given.
            var linea = new cuencli { icodcli = icodcli, dfecha = DateTime.Today, stipo = ServicioFacturacion.HONORARIO, sdescripcion = "Consulta", fsalidaseuro = 100m, fsalidas = 16638.6m, unidades = 1, fpreciounitario = 100m };
            // The service has to answer OK, or the test fails before any window opens.
            Assert.Equal(Modelo.Servicios.ServicioFacturacion.ModelResult.OK, Modelo.Factorias.Servicios.ServicioFacturacion.crearFacturaCliente(null, 1, factura, new List<cuencli> { linea }, true));
            return factura;
        }

        /// <summary>
        /// Every invoice of this test's client, read straight from the company database, so the
        /// tests check what the windows saved rather than what they show.
        /// </summary>
        private DataTable Facturas() => FactoriaConexionSqlServer.ejecutarConsultaLectura(empresa, "SELECT * FROM facturas WHERE inumexp = @inumexp",
            new List<Parametro> { new Parametro(DbType.Int32, "inumexp", icodcli) });

        /// <summary>
        /// Makes a two-line invoice from the invoices tab, reads its footer, checks that it is
        /// listed, deletes it, and then compares the footer with the stored totals and checks that
        /// no invoice is left.
        /// </summary>
        [Fact]
        public void UnaFacturaNuevaDelEconomicoDelClienteSeListaConElPieDeLoGuardadoYSeDaDeBaja()
        {
            // listadas stays -1 unless the grid is read before the deletion, so the final
            // assertion of 1 also proves that step ran. lineas counts the lines asked for and
            // conceptos the lines filled in.
            int lineas = 0, conceptos = 0, listadas = -1;
            bool alta = false, aceptada = false, baja = false, eliminada = false, cerrada = false;
            Dictionary<string, string> pie = null;
            DataRow guardada = null;

            // Each call receives one form; the flags make every step run once and only after the
            // step before it.
            conductor.Ejecutar(() => AppContext.AppContext.login(() => principal), f =>
            {
                if (Abandonar(f))
                    return;
                // Non-null only on the economic window's invoices tab, where the steps go: new
                // invoice, delete once it is listed, close once the grid is empty.
                pnlFacturas facturas = IrAFacturas(f);
                if (facturas != null)
                {
                    if (!alta)
                    {
                        alta = true;
                        Pulsar(facturas, "btnAltas");
                    }
                    else if (aceptada && !baja && Rejilla(facturas).Rows.Count > 0)
                    {
                        baja = true;
                        // The grid's count is kept for the assertion; Single on the stored rows
                        // fails if the client has any number of invoices other than one.
                        listadas = Rejilla(facturas).Rows.Count;
                        guardada = Facturas().Rows.Cast<DataRow>().Single();
                        Pulsar(facturas, "btnBajas", Rejilla(facturas));
                    }
                    else if (eliminada && !cerrada && Rejilla(facturas).Rows.Count == 0)
                    {
                        cerrada = true;
                        Cerrar();
                    }
                }
                else if (f is frmEditarFactura factura && f.Enabled)
                {
                    // A new line is asked for only after the previous one was filled and never
                    // beyond two: 0/0 asks for the first, 1/1 for the second, and 2/2 moves on to
                    // Aceptar.
                    if (lineas < 2 && conceptos == lineas)
                    {
                        // On an invoice the lines' Alta is the form's Alt+Ins (frmEditarFactura_KeyDown); under Xvfb with
                        // no window manager Mono has no active window to send keys to, so the step calls what that key calls.
                        lineas++;
                        pnlConceptos lista = Conductor.Control<pnlConceptos>(factura, "pnlConceptos");
                        // Altas runs queued on the editor's thread; the catch passes any exception
                        // to conductor.Errores so the final assertion on Errores reports it.
                        factura.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                lista.Altas(null);
                            }
                            catch (Exception e)
                            {
                                conductor.Errores.Add(e);
                            }
                        }));
                    }
                    else if (conceptos == 2 && !aceptada)
                    {
                        aceptada = true;
                        // The footer panel's controls become a map from each control's name
                        // without its first three characters to the text of its first child, so
                        // "Total" maps to "481,80". It is read before Aceptar, while the editor is
                        // still open.
                        pie = Conductor.Control<Control>(factura, "pnlValores").Controls.Cast<Control>().ToDictionary(c => c.Name.Substring(3), c => c.Controls[0].Text);
                        conductor.Pulsar(factura, "btnAceptar");
                    }
                }
                else if (f is frmEditarConceptoActu linea && conceptos == lineas - 1)
                {
                    // 2 × 150 € at 21 %, then 3 × 40 € at 10 % with a 10 % line discount.
                    conceptos++;
                    ((MNCampo)Conductor.Control<Control>(linea, "pnlDes").Controls["txtDescripcion"]).CampoAutoCompletado.Text = conceptos == 1 ? "Honorarios" : "Consulta";
                    // conceptos has already been raised, so it is 1 for the first line and 2 for
                    // the second.
                    Conductor.Control<MNCampo>(linea, "txtUnidad").CampoNumero.Text = conceptos == 1 ? "2" : "3";
                    Conductor.Control<MNCampo>(linea, "txtPrecioUnidad").CampoNumeroNoEntero.Text = conceptos == 1 ? "150" : "40";
                    // The VAT combo takes an account number as a long value, here one of the two
                    // accounts the constructor makes sure exist.
                    Conductor.Control<MNCampo>(linea, "cmbPorIva").CampoCombo.SelectedValue = conceptos == 1 ? 47700021L : 47700010L;
                    // Only the second line gets the 10 % discount: 3 × 40 = 120, less 12.
                    if (conceptos == 2)
                        Conductor.Control<MNCampo>(linea, "txtDcto").CampoNumeroNoEntero.Text = "10";
                    conductor.Pulsar(linea, "btnAceptar");
                }
                else if (f is frmEliminarFactura eliminar && baja && !eliminada)
                {
                    // Answered only after Bajas was pressed, so a deletion window cannot be
                    // confirmed before the invoice has been listed.
                    eliminada = true;
                    conductor.Pulsar(eliminar, "btnAceptar");
                }
            });

            Assert.Empty(conductor.Errores);
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            Assert.Equal(1, listadas);
            // Worked footer: base 2 × 150 + 3 × 40 = 420; discount 10 % of 120 = 12; VAT is 21 %
            // of 300 = 63 plus 10 % of 108 = 10,80, giving 73,80; total 420 − 12 + 73,80 = 481,80.
            // The base is shown before the discount.
            Assert.Equal(new Dictionary<string, string>
            {
                ["Suplidos"] = "0,00", ["Base Imponible"] = "420,00", ["Anticipos"] = "0,00", ["Descuento"] = "12,00", ["I.V.A."] = "73,80",
                ["I.R.P.F."] = "0,00", ["Provisiones"] = "0,00", ["Total"] = "481,80"
            }, pie);
            // Each footer figure must equal the stored column formatted to two decimals in the
            // current culture, so the window's figures agree with the saved ones.
            foreach (var (rotulo, columna) in new[] { ("Base Imponible", "totalderechoseuro"), ("Descuento", "TotalDctoEuro"), ("I.V.A.", "TotalIvaEuro"), ("I.R.P.F.", "TotalIrpfeuro"), ("Total", "TotalEuro") })
                Assert.Equal(Convert.ToDecimal(guardada[columna]).ToString("N2"), pie[rotulo]);
            // After the deletion the client has no invoice left.
            Assert.Empty(Facturas().Rows);
        }

        /// <summary>
        /// Collects the Facturar invoice from the economic window: a forecast is added in the
        /// collections window and then collected, and the stored collection, forecast and invoice
        /// are checked.
        /// </summary>
        [Fact]
        public void UnCobroSeRegistraContraLaFacturaDesdeElEconomico()
        {
            facturas factura = Facturar();
            // cerrada is set when the collections window is closed and cleared again once Cerrar
            // has run from the invoices tab, so Cerrar is called only once.
            bool cobrar = false, prevision = false, cobro = false, cobrada = false, cerrada = false;

            conductor.Ejecutar(() => AppContext.AppContext.login(() => principal), f =>
            {
                if (Abandonar(f))
                    return;
                pnlFacturas facturas = IrAFacturas(f);
                // Cobrar is pressed only when the Facturar invoice is the grid's only row.
                if (facturas != null && !cobrar && Rejilla(facturas).Rows.Count == 1)
                {
                    cobrar = true;
                    Pulsar(facturas, "btnCobrar", Rejilla(facturas));
                }
                else if (facturas != null && cerrada)
                {
                    // Cleared so the next call on the invoices tab does not call Cerrar again.
                    cerrada = false;
                    Cerrar();
                }
                else if (f is frmCobros cobros && f.Enabled)
                {
                    // The invoice has no payment terms, so it has no forecast yet: the user adds one, then collects it.
                    Control panel = Conductor.Control<Control>(cobros, "pnlPrevCobro");
                    // gridDatos lists the invoice's forecasts; once it holds the one added, its
                    // first row is collected.
                    DataGridView previsiones = Conductor.Control<DataGridView>(cobros, "gridDatos");
                    if (!prevision)
                    {
                        prevision = true;
                        Pulsar(panel, "btnAltas");
                    }
                    else if (!cobro && previsiones.Rows.Count == 1)
                    {
                        cobro = true;
                        Pulsar(panel, "btnCobrar", previsiones);
                    }
                    else if (cobrada && !cerrada)
                    {
                        cerrada = true;
                        // Closing the collections window brings back the invoices tab, where the
                        // branch above then calls Cerrar.
                        cobros.BeginInvoke(new Action(cobros.Close));
                    }
                }
                else if (f is frmEditarPrevCobro nueva && f.Enabled && !cobro)
                {
                    // The concept names the invoice's number. EFECTIVO is the payment method the
                    // constructor adds to the practice's combovalores, so the combo can offer it.
                    Conductor.Control<MNCampo>(nueva, "txtConcepto").Valor = "Factura " + factura.inumfactura;
                    Conductor.Control<MNCampo>(nueva, "cbxFormaCobro").CampoCombo.SelectedItem = "EFECTIVO";
                    conductor.Pulsar(nueva, "btnAceptar");
                }
                else if (f is frmCobrarPrevision cobrarPrevision && f.Enabled && !cobrada)
                {
                    cobrada = true;
                    conductor.Pulsar(cobrarPrevision, "btnAceptar");
                }
            });

            Assert.Empty(conductor.Errores);
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            // Exactly one collection row for the invoice, for the full 100 €.
            DataRow cobroGuardado = Assert.Single(FactoriaConexionSqlServer.ejecutarConsultaLectura(empresa, "SELECT importecobro FROM fracobro WHERE yearfact = @yearfact AND inumfactura = @inumfactura",
                new List<Parametro> { new Parametro(DbType.Int32, "yearfact", factura.yearfact), new Parametro(DbType.Int32, "inumfactura", factura.inumfactura) }).Rows.Cast<DataRow>());
            Assert.Equal(100m, cobroGuardado["importecobro"]);
            // One forecast for the client, marked as collected.
            DataRow previsionGuardada = Assert.Single(FactoriaConexionSqlServer.ejecutarConsultaLectura(empresa, "SELECT cobrado, total FROM prevcobros WHERE inumexp = @inumexp",
                new List<Parametro> { new Parametro(DbType.Int32, "inumexp", icodcli) }).Rows.Cast<DataRow>());
            Assert.Equal(1, Convert.ToInt32(previsionGuardada["cobrado"]));
            DataRow cobradaGuardada = Facturas().Rows.Cast<DataRow>().Single();
            // The invoice itself now carries 100 € of collections and its collected flag.
            Assert.Equal(100m, cobradaGuardada["totalcobros"]);
            Assert.Equal(1, Convert.ToInt32(cobradaGuardada["fracobrada"]));
        }

        /// <summary>
        /// With line changes allowed for the operator, the Facturar invoice's only line becomes 3 ×
        /// 100 € at 21 %, and the stored totals must follow under the same number: 300 base, 63
        /// VAT, 363 total.
        /// </summary>
        [Fact]
        public void UnaFacturaSeModificaDesdeElEconomicoYGuardaLosTotalesDeSuLineaCambiada()
        {
            // The operator may change an invoice's lines.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(null), "UPDATE operador SET siModCue = 1 WHERE operador = @operador",
                new List<Parametro> { new Parametro(DbType.String, "operador", LoginTests.OPERADOR) });
            // The permission has already been written to the common database's operador table
            // before the invoice is made and the login starts.
            facturas factura = Facturar();
            bool modificar = false, doble = false, cambiada = false, aceptada = false, cerrada = false;
            Dictionary<string, string> pie = null;
            // The invoice has no collection forecasts yet: the program asks whether to fix them now, and the user
            // answers Cancelar, to do it later.
            const string AVISO_COBROS = "El total de la factura no coincide con el total de las previsiones de cobro y recibos. Pulse Aceptar si desea modificarlo ahora, Cancelar si desea hacerlo más tarde.";
            // Respuesta answers each message by its text: Cancelar for the forecast warning,
            // Aceptar for any other.
            conductor.Respuesta = texto => texto == AVISO_COBROS ? DialogResult.Cancel : DialogResult.OK;

            conductor.Ejecutar(() => AppContext.AppContext.login(() => principal), f =>
            {
                // One message, the forecast warning, is expected; a second one ends the run.
                if (Abandonar(f, 1))
                    return;
                pnlFacturas facturas = IrAFacturas(f);
                if (facturas != null && !modificar && Rejilla(facturas).Rows.Count == 1)
                {
                    modificar = true;
                    Pulsar(facturas, "btnModificar", Rejilla(facturas));
                }
                else if (facturas != null && aceptada && !cerrada && !Application.OpenForms.OfType<frmEditarFactura>().Any())
                {
                    cerrada = true;
                    Cerrar();
                }
                else if (f is frmEditarFactura editor && f.Enabled)
                {
                    // The concept grid inside the visible pnlConceptos; with one row it holds the
                    // Facturar line.
                    var lineas = (DataGridView)editor.Controls.Find("pnlConceptos", true).Single(p => p.Visible).Controls.Find("grid", true).Single();
                    if (!doble && lineas.Rows.Count == 1)
                    {
                        // The user double-clicks the invoice's line.
                        doble = true;
                        // DataGridView's OnCellDoubleClick is protected, so it is called through
                        // reflection on column 1 of row 0, queued to run on the editor's thread
                        // after this callback.
                        editor.BeginInvoke(new Action(() => typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(lineas, new object[] { new DataGridViewCellEventArgs(1, 0) })));
                    }
                    else if (cambiada && !aceptada)
                    {
                        aceptada = true;
                        // Same footer map as in the first test; 3 × 100 = 300 plus 21 % of it, 63,
                        // gives the 363,00 checked below.
                        pie = Conductor.Control<Control>(editor, "pnlValores").Controls.Cast<Control>().ToDictionary(c => c.Name.Substring(3), c => c.Controls[0].Text);
                        conductor.Pulsar(editor, "btnAceptar");
                    }
                }
                else if (f is frmEditarConceptoActu linea && !cambiada)
                {
                    // 1 × 100 € with no VAT becomes 3 × 100 € at 21 %.
                    cambiada = true;
                    Conductor.Control<MNCampo>(linea, "txtUnidad").CampoNumero.Text = "3";
                    Conductor.Control<MNCampo>(linea, "cmbPorIva").CampoCombo.SelectedValue = 47700021L;
                    // The concept form is handled once, guarded by cambiada.
                    conductor.Pulsar(linea, "btnAceptar");
                }
            });

            Assert.Empty(conductor.Errores);
            // The forecast warning, answered Cancelar, must be the only message.
            Assert.Equal(new[] { AVISO_COBROS }, conductor.Mensajes);
            Assert.False(conductor.Agotado);
            Assert.True(cerrada);
            Assert.Equal("363,00", pie["Total"]);
            DataRow guardada = Facturas().Rows.Cast<DataRow>().Single();
            // The modification keeps the invoice's number.
            Assert.Equal(factura.inumfactura, Convert.ToInt32(guardada["inumfactura"]));
            Assert.Equal(300m, Convert.ToDecimal(guardada["totalderechoseuro"]));
            Assert.Equal(63m, Convert.ToDecimal(guardada["TotalIvaEuro"]));
            Assert.Equal(363m, Convert.ToDecimal(guardada["TotalEuro"]));
        }

        /// <summary>
        /// An invoice flagged as calculated from totals is opened with Modificar, and its footer's
        /// Anticipos must show the advance with its cents.
        /// </summary>
        [Fact]
        public void UnaFacturaCalculadaPorTotalesSeConsultaConLosCentimosDeSusAnticipos()
        {
            // An invoice of 100 € with an advance of 50,50 €, calculated from its totals, so that the editor opens it
            // read-only and takes its footer from the stored totals and its advance lines.
            var factura = new facturas { inumexp = icodcli, iyear = 0, yearfact = DateTime.Today.Year, codsubusu = 1, serie = "", fecha = DateTime.Today, nombrecli = "MARTA GIL", formapago = "EFECTIVO" };
            // An HONORARIO line of 100 € and an ANTICIPO line of 50,50 €.
            var lineas = new List<cuencli>
            {
                new cuencli { icodcli = icodcli, dfecha = DateTime.Today, stipo = ServicioFacturacion.HONORARIO, sdescripcion = "Consulta", fsalidaseuro = 100m, fsalidas = 16638.6m, unidades = 1, fpreciounitario = 100m },
                new cuencli { icodcli = icodcli, dfecha = DateTime.Today, stipo = ServicioFacturacion.ANTICIPO, sdescripcion = "Anticipo", fsalidaseuro = 50.5m, fsalidas = 8402.49m, unidades = 1, fpreciounitario = 50.5m }
            };
            Assert.Equal(Modelo.Servicios.ServicioFacturacion.ModelResult.OK, Modelo.Factorias.Servicios.ServicioFacturacion.crearFacturaCliente(null, 1, factura, lineas, true));
            // The flag is written straight into the table after the service has saved the invoice.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "UPDATE facturas SET bcalculoportotal = 1 WHERE inumexp = @inumexp",
                new List<Parametro> { new Parametro(DbType.Int32, "inumexp", icodcli) });
            bool modificar = false, cerrada = false;
            string anticipos = null;

            conductor.Ejecutar(() => AppContext.AppContext.login(() => principal), f =>
            {
                if (Abandonar(f))
                    return;
                pnlFacturas facturas = IrAFacturas(f);
                if (facturas != null && !modificar && Rejilla(facturas).Rows.Count == 1)
                {
                    modificar = true;
                    Pulsar(facturas, "btnModificar", Rejilla(facturas));
                }
                else if (f is frmEditarFactura editor && f.Enabled && !cerrada)
                {
                    cerrada = true;
                    // Only the Anticipos entry is read, by the same name rule as the footer map
                    // elsewhere; the windows are closed right after.
                    anticipos = Conductor.Control<Control>(editor, "pnlValores").Controls.Cast<Control>().Single(c => c.Name.Substring(3) == "Anticipos").Controls[0].Text;
                    Cerrar();
                }
            });

            Assert.Empty(conductor.Errores);
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            // Two decimals with a comma: the 0,50 of the advance is kept.
            Assert.Equal("50,50", anticipos);
        }

        /// <summary>
        /// A pro forma the service made for user 1 is modified from the pro formas tab, moved to
        /// user 2 in the editor's user carousel, and must be stored with codsubusu 2.
        /// </summary>
        [Fact]
        public void UnaProformaCambiadaDeUsuarioDesdeElEconomicoSeGuardaConElNuevo()
        {
            // Pro formas get their number here: one above the highest in the proforma table, or 1
            // when it is empty.
            int numero = Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(empresa, "SELECT ISNULL(MAX(inumfactura), 0) + 1 FROM proforma"));
            var proforma = new proforma(Modelo.Servicios.ServicioFacturacion.ClaseCuenta.PROFORMA) { inumexp = icodcli, iyear = 0, yearfact = DateTime.Today.Year, inumfactura = numero, codsubusu = 1, fecha = DateTime.Today, nombrecli = "MARTA GIL", formapago = "EFECTIVO" };
            var linea = new cuencli { icodcli = icodcli, dfecha = DateTime.Today, stipo = ServicioFacturacion.HONORARIO, sdescripcion = "Consulta", fsalidaseuro = 100m, fsalidas = 16638.6m, unidades = 1, fpreciounitario = 100m };
            Assert.Equal(Modelo.Servicios.ServicioFacturacion.ModelResult.OK, Modelo.Factorias.Servicios.ServicioFacturacion.crearProformaCliente(null, 1, proforma,
                new List<cuencli> { linea }, Modelo.Servicios.ServicioFacturacion.ClaseCuenta.PROFORMA, false, true));
            bool modificar = false, aceptada = false, cerrada = false;
            // As with an invoice, the program asks whether to fix the collection forecasts now; the user answers Cancelar.
            const string AVISO_COBROS = "El total de la factura no coincide con el total de las previsiones de cobro y recibos. Pulse Aceptar si desea modificarlo ahora, Cancelar si desea hacerlo más tarde.";
            conductor.Respuesta = texto => texto == AVISO_COBROS ? DialogResult.Cancel : DialogResult.OK;

            conductor.Ejecutar(() => AppContext.AppContext.login(() => principal), f =>
            {
                if (Abandonar(f, 1))
                    return;
                // Same route as for invoices, but ending at the pro formas tab and panel.
                pnlFacturas proformas = IrAFacturas(f, "tabProformas", "pnlProformas");
                if (proformas != null && !modificar && Rejilla(proformas).Rows.Count == 1)
                {
                    modificar = true;
                    Pulsar(proformas, "btnModificar", Rejilla(proformas));
                }
                else if (proformas != null && aceptada && !cerrada && !Application.OpenForms.OfType<frmEditarFactura>().Any())
                {
                    cerrada = true;
                    Cerrar();
                }
                else if (f is frmEditarFactura editor && f.Enabled && !aceptada
                    && editor.Controls.Find("pnlConceptos", true).Single(p => p.Visible).Controls.Find("grid", true).Cast<DataGridView>().Single().Rows.Count == 1)
                {
                    // Once its line is listed, the user moves the pro forma to user 2 and accepts.
                    aceptada = true;
                    // Codigo 2 moves the pro forma to user 2; this is done only once the editor's
                    // concept grid lists its single line.
                    Conductor.Control<MNCarruselUsuarios>(editor, "carruselUsuarios").Codigo = 2;
                    conductor.Pulsar(editor, "btnAceptar");
                }
            });

            Assert.Empty(conductor.Errores);
            Assert.Equal(new[] { AVISO_COBROS }, conductor.Mensajes);
            Assert.False(conductor.Agotado);
            Assert.True(cerrada);
            // Single: the client has exactly one pro forma, now stored with user 2.
            DataRow guardada = Assert.Single(FactoriaConexionSqlServer.ejecutarConsultaLectura(empresa, "SELECT codsubusu FROM proforma WHERE inumexp = @inumexp",
                new List<Parametro> { new Parametro(DbType.Int32, "inumexp", icodcli) }).Rows.Cast<DataRow>());
            Assert.Equal(2, Convert.ToInt32(guardada["codsubusu"]));
        }

        /// <summary>
        /// A pro forma with a 21 % VAT account is transferred with the transfer's VAT box ticked
        /// but no rate chosen, and the invoice made must keep account 47700021 and 21 %.
        /// </summary>
        [Fact]
        public void UnaProformaTraspasadaConElIvaMarcadoPeroSinTipoElegidoConservaSuIva()
        {
            int numero = Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(empresa, "SELECT ISNULL(MAX(inumfactura), 0) + 1 FROM proforma"));
            // The VAT account and rate are set on both the pro forma and its line.
            var proforma = new proforma(Modelo.Servicios.ServicioFacturacion.ClaseCuenta.PROFORMA) { inumexp = icodcli, iyear = 0, yearfact = DateTime.Today.Year, inumfactura = numero, codsubusu = 1, fecha = DateTime.Today, nombrecli = "MARTA GIL", nifcli = "12345678Z", formapago = "EFECTIVO", ctaiva = "47700021", poriva = 21m };
            var linea = new cuencli { icodcli = icodcli, dfecha = DateTime.Today, stipo = ServicioFacturacion.HONORARIO, sdescripcion = "Consulta", fsalidaseuro = 100m, fsalidas = 16638.6m, unidades = 1, fpreciounitario = 100m, ctaiva = "47700021", poriva = 21m };
            Assert.Equal(Modelo.Servicios.ServicioFacturacion.ModelResult.OK, Modelo.Factorias.Servicios.ServicioFacturacion.crearProformaCliente(null, 1, proforma,
                new List<cuencli> { linea }, Modelo.Servicios.ServicioFacturacion.ClaseCuenta.PROFORMA, false, true));
            // The transfer looks the new number up in the ledger's journal, which the schema does not ship.
            if (FactoriaConexionSqlServer.ejecutarConsultaLectura(empresa, "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = '2024diario'").Rows.Count == 0)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "CREATE TABLE [2024diario] (asiento int, numfactura int, serie nvarchar(10), tipofact nvarchar(1), codsubusu int)");
            // marcado guards the Idle handler so the transfer window is answered once.
            bool traspasar = false, aceptar = false, marcado = false, cerrada = false;

            conductor.Ejecutar(() => AppContext.AppContext.login(() => principal), f =>
            {
                // One message, the transfer's confirmation, is let through.
                if (Abandonar(f, 1))
                    return;
                pnlFacturas proformas = IrAFacturas(f, "tabProformas", "pnlProformas");
                if (proformas != null && !traspasar && Rejilla(proformas).Rows.Count == 1)
                {
                    traspasar = true;
                    Pulsar(proformas, "btnTraspasar", Rejilla(proformas));
                }
                else if (proformas != null && conductor.Mensajes.Count == 1 && !cerrada)
                {
                    // The single expected message means the transfer is done, so the windows are
                    // closed once.
                    cerrada = true;
                    Cerrar();
                }
                else if (f is frmEliminarFactura eliminar && f.Enabled && !aceptar)
                {
                    // Its Aceptar hides it and opens the transfer from inside its own modal loop, where the conductor's
                    // steps wait: the transfer is answered when the program goes idle. The user ticks the VAT override
                    // and leaves the rate list on its first, empty entry.
                    aceptar = true;
                    // Declared before it is assigned so the handler can remove itself from
                    // Application.Idle through its own reference.
                    EventHandler alAbrirse = null;
                    alAbrirse = (s, e) =>
                    {
                        // SingleOrDefault throws if two visible, enabled transfer windows are
                        // open; with none, the handler waits for a later idle.
                        frmTraspasarFactura traspaso = Application.OpenForms.OfType<frmTraspasarFactura>().SingleOrDefault(t => t.Visible && t.Enabled);
                        if (traspaso == null || marcado)
                            return;
                        marcado = true;
                        // Removed before the press so a later idle does not come back here.
                        Application.Idle -= alAbrirse;
                        // The action ticks chkIva before Aceptar is pressed; the rate list is left
                        // as it opened.
                        conductor.Pulsar(Conductor.Control<Button>(traspaso, "btnAceptar"), () => Conductor.Control<CheckBox>(traspaso, "chkIva").Checked = true);
                    };
                    // Subscribed before the press so it is in place when the transfer window
                    // appears.
                    Application.Idle += alAbrirse;
                    conductor.Pulsar(eliminar, "btnAceptar");
                }
            });

            Assert.Empty(conductor.Errores);
            Assert.Equal(new[] { "Factura Proforma traspasada." }, conductor.Mensajes);
            Assert.False(conductor.Agotado);
            // The one invoice made by the transfer must carry the pro forma's account and rate.
            DataRow guardada = Facturas().Rows.Cast<DataRow>().Single();
            Assert.Equal("47700021", guardada["ctaiva"]);
            Assert.Equal(21m, Convert.ToDecimal(guardada["poriva"]));
        }

        /// <summary>
        /// From the Facturar invoice a credit invoice is made through Opciones &gt; Factura de
        /// Abono, numbered in frmFacturar and opened in the editor, whose accounting tab must show
        /// R4 and Por sustitución; the stored credit invoice must point back to the first.
        /// </summary>
        [Fact]
        public void UnaFacturaDeAbonoSeHaceDesdeElEconomicoYSeAbreConSusTiposDeFacturaYDeRectificacion()
        {
            facturas factura = Facturar();
            bool abono = false, facturar = false, cerrada = false;
            string tipo = null, rectificacion = null;

            conductor.Ejecutar(() => AppContext.AppContext.login(() => principal), f =>
            {
                if (Abandonar(f))
                    return;
                pnlFacturas facturas = IrAFacturas(f);
                if (facturas != null && !abono && Rejilla(facturas).Rows.Count == 1)
                {
                    // Opciones > Factura de Abono on the selected invoice.
                    abono = true;
                    // The menu item is a private field of pnlFacturas, read through reflection, so
                    // the lookup depends on that field's name.
                    var menu = (ToolStripMenuItem)typeof(pnlFacturas).GetField("mnuOpcionesFacturaDeAbono", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(facturas);
                    // Selecting the row and clicking run in one queued action, so the click sees
                    // the selection.
                    facturas.BeginInvoke(new Action(() =>
                    {
                        Rejilla(facturas).Rows[0].Selected = true;
                        menu.PerformClick();
                    }));
                }
                else if (f is frmFacturar numero && f.Enabled && !facturar)
                {
                    facturar = true;
                    // Accepts the number frmFacturar offers.
                    conductor.Pulsar(numero, "btnAceptar");
                }
                else if (f is frmEditarFactura editor && f.Enabled && !cerrada)
                {
                    // The accounting tab (the company keeps no PGC ledger, so the editor leaves that tab out) and its
                    // invoice and rectification types.
                    cerrada = true;
                    // The editor's pnlContable field is read through reflection because its tab is
                    // not shown; the text of its combos is the type as displayed.
                    var contable = (pnlContable)typeof(frmEditarFactura).GetField("pnlContable", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor);
                    tipo = ((MNCampo)contable.Controls.Find("txtTipoFactura", true).Single()).CampoCombo.Text;
                    rectificacion = ((MNCampo)contable.Controls.Find("txtTipoRectificacion", true).Single()).CampoCombo.Text;
                    Cerrar();
                }
            });

            Assert.Empty(conductor.Errores);
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            Assert.Equal("Factura rectificativa (R4)", tipo);
            Assert.Equal("Por sustitución", rectificacion);
            // Only the credit invoice has inumfactabonada, and Single requires exactly one such
            // row among the client's invoices.
            DataRow guardada = Facturas().Rows.Cast<DataRow>().Single(r => r["inumfactabonada"] != DBNull.Value);
            Assert.Equal(factura.inumfactura, Convert.ToInt32(guardada["inumfactabonada"]));
            // The stored ids must match those of codes R4 and S in the company's type tables.
            Assert.Equal(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(empresa, "SELECT id FROM tiposfactura WHERE codigo = 'R4'"), guardada["idtipofact"]);
            Assert.Equal(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(empresa, "SELECT id FROM tiposrectificacion WHERE codigo = 'S'"), guardada["idtiporect"]);
        }

        /// <summary>
        /// The account check's received-invoice panel, listing this year's expense line that has no expense account, asked to go
        /// to the selected row's invoice: received invoices have no invoice form there, so nothing opens and nothing fails.
        /// </summary>
        [Fact]
        public void ElChequeoDeCuentasDeRecibidasNoAbreNingunaFacturaDeLaFilaElegida()
        {
            // The check runs for this year, so the expense line is dated today and given this year
            // as its ejercicio.
            int año = DateTime.Today.Year;
            // Fixed id 7401, deleted in the finally block below whether the run passes or fails.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO linecontagastos (id, fecha, numfactura, concepto, serie, ejercicio) VALUES (@id, @fecha, @numfactura, @concepto, @serie, @ejercicio)",
                new List<Parametro>
                {
                    new Parametro(DbType.Int32, "id", 7401), new Parametro(DbType.DateTime, "fecha", DateTime.Today), new Parametro(DbType.String, "numfactura", "P-7401"),
                    new Parametro(DbType.String, "concepto", "Material de oficina"), new Parametro(DbType.String, "serie", "A"), new Parametro(DbType.Int32, "ejercicio", año)
                });
            // editor starts true, so the final assertion fails unless the check ran and found no
            // invoice editor open.
            bool enviado = false, abierto = false, editor = true;
            int filas = 0;
            Exception error = null;
            try
            {
                // This run does not use IrAFacturas: after login, the main window hosts the panel
                // in a window of its own.
                conductor.Ejecutar(() => AppContext.AppContext.login(() => principal), f =>
                {
                    if (f is frmLoginWelleTo login && !enviado)
                    {
                        enviado = true;
                        LoginTests.Entrar(conductor, login, LoginTests.OPERADOR, LoginTests.CLAVE);
                    }
                    else if (f == principal && !abierto)
                    {
                        abierto = true;
                        f.BeginInvoke(new Action(() =>
                        {
                            // using disposes the window after the check, before the main window is
                            // closed.
                            using (var ventana = new Form())
                            {
                                var panel = new HerramientasChequeo.paneles.pnlGridChequeos { Dock = DockStyle.Fill };
                                ventana.Controls.Add(panel);
                                ventana.Show();
                                // RecibidaSinCtaGasto asks the panel for received invoices without
                                // an expense account in año; the line inserted above is expected
                                // as its only row.
                                panel.Inicializar(AppContext.AppContext.ContextoUsu, año, HerramientasChequeo.paneles.pnlGridChequeos.TipoChequeoCta.RecibidaSinCtaGasto);
                                DataGridView grid = panel.Controls.Find("grid", true).OfType<DataGridView>().Single();
                                // Counted before row 0 is selected, so the row count is recorded
                                // for the assertion whatever the jump does.
                                filas = grid.Rows.Count;
                                grid.Rows[0].Selected = true;
                                try
                                {
                                    // Any exception from iraFactura is kept in error instead of
                                    // leaving the queued action, and asserted null after the run.
                                    panel.iraFactura();
                                }
                                catch (Exception e)
                                {
                                    error = e;
                                }
                                // Checked right after iraFactura, while still inside the queued
                                // action.
                                editor = Application.OpenForms.OfType<frmEditarFactura>().Any();
                            }
                            // The main window is closed last, from inside the same queued action.
                            f.Close();
                        }));
                    }
                });
            }
            finally
            {
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "DELETE FROM linecontagastos WHERE id = 7401", new List<Parametro>());
            }

            Assert.Empty(conductor.Errores);
            Assert.False(conductor.Agotado);
            // Exactly one row listed: the line inserted above.
            Assert.Equal(1, filas);
            Assert.Null(error);
            Assert.False(editor);
        }
    }
}
