/*
 * Drives the case-file, client, court, power-of-attorney and insurance forms end to end against
 * the SQL Server database shared through the SqlServer collection. The constructor reseeds two
 * clients and one case file before each test, so every test starts from the same stored
 * description and owner. Each form test hands Conductor.Ejecutar a login start-up and a callback
 * that receives forms. That callback dispatches on the form's type and on a paso counter or
 * boolean flags, acting once per stage and posting work with BeginInvoke so it runs after the
 * callback returns. Afterwards, assertions check what Conductor collected in Errores, Mensajes and
 * Agotado, then read the stored rows back through the model services.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.DocManager;
using Comun.Expedientes;
using Comun.Clientes;
using Comun.Expedientes.Formularios;
using Comun.Juridico;
using Comun.Poderes;
using Comun.Seleccion;
using Controles;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Tests;
using Xunit;

namespace Comun.Tests
{
    /// <summary>
    /// A case file edited and saved: the operator logs in, the main window opens, the program's own
    /// AbrirFichasNet.abrirFichaExpediente opens the seeded case file, its description is changed in the field
    /// and the form's Guardar stores it. A new case file with a second client as a party: the main window's
    /// selector makes it (Altas) for a client picked in its own selector, the case file's Clientes tab adds the
    /// second client, and each client's Expedientes tab then lists the case file. A court made from the case
    /// file's Juzgados tab (the courts' selector, its Alta; a wrong IBAN declined, then corrected) and chosen in that
    /// selector; a power of attorney made from the client's file (Poderes, its Alta).
    /// </summary>
    [Collection("SqlServer")]
    public class ExpedientesTests
    {
        /// <summary>
        /// Number and year together key the seeded case file in expedien; every delete, update and
        /// lookup of that case file in these tests uses this pair.
        /// </summary>
        private const int INUMEXP = 7301;
        private const int IYEAR = 2025;
        /// <summary>
        /// ICODCLI owns the seeded case file (codcliente) and is the client picked for the new case
        /// file; ICODCLI_PARTE is only ever added as a second party.
        /// </summary>
        private const int ICODCLI = 7301;
        private const int ICODCLI_PARTE = 7302;

        /// <summary>
        /// xUnit builds a new instance for every test, so this seeding runs before each one and no
        /// test depends on what another left in expedien.
        /// </summary>
        public ExpedientesTests(ServidorSqlFixture servidor)
        {
            // Runs before the connection lookup below, with the shared fixture.
            LoginTests.Preparar(servidor);
            // Company 1's connection; every service call in these tests also passes company 1, so
            // they read the rows written here.
            string empresa = ObtenerConfiguracion.getConexionEmpresa(null, 1);
            // A client is inserted only when the lookup finds none, so reruns keep an existing row
            // as it is and never hit a duplicate key.
            if (Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(null, 1, ICODCLI, false) == null)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO clientes (icodcli, snombrecli, tipobd) VALUES (@icodcli, @snombrecli, @tipobd)",
                    new List<Parametro> { new Parametro(DbType.Int32, "icodcli", ICODCLI), new Parametro(DbType.String, "snombrecli", "Marta Sanz"), new Parametro(DbType.Int32, "tipobd", 0) });
            if (Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(null, 1, ICODCLI_PARTE, false) == null)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO clientes (icodcli, snombrecli, tipobd) VALUES (@icodcli, @snombrecli, @tipobd)",
                    new List<Parametro> { new Parametro(DbType.Int32, "icodcli", ICODCLI_PARTE), new Parametro(DbType.String, "snombrecli", "Jorge Peña Ruiz"), new Parametro(DbType.Int32, "tipobd", 0) });
            // The case file is deleted and inserted again, so the description changed by the save
            // test and any other edits are undone before each test. Linked courts and insurance
            // rows are cleared by their own tests.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "DELETE FROM expedien WHERE inumexp = @inumexp AND iyear = @iyear",
                new List<Parametro> { new Parametro(DbType.Int32, "inumexp", INUMEXP), new Parametro(DbType.Int32, "iyear", IYEAR) });
            // The case file is owned by ICODCLI, and its description is the one the save test
            // expects to find loaded.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO expedien (inumexp, iyear, expediente, descripcion, codcliente, dfechaalta) VALUES (@inumexp, @iyear, @expediente, @descripcion, @codcliente, @dfechaalta)",
                new List<Parametro>
                {
                    new Parametro(DbType.Int32, "inumexp", INUMEXP), new Parametro(DbType.Int32, "iyear", IYEAR), new Parametro(DbType.Int32, "expediente", 12),
                    new Parametro(DbType.String, "descripcion", "Reclamación de cantidad"), new Parametro(DbType.Int32, "codcliente", ICODCLI),
                    new Parametro(DbType.DateTime, "dfechaalta", new DateTime(2025, 3, 4))
                });
        }

        /// <summary>
        /// Opens the seeded case file through the program's own entry point, edits one field and
        /// saves, then checks both the loaded and the stored value.
        /// </summary>
        [Fact]
        public void LaDescripcionCambiadaEnLaFichaSeGuarda()
        {
            // Each flag makes its branch act only the first time it matches, because the callback
            // can be handed the same form type again.
            var conductor = new Conductor();
            bool enviado = false, abierto = false, guardado = false;
            // Stays null unless the editor branch ran, which makes the loaded-value assertion fail
            // when the form never opened.
            string cargada = null;

            conductor.Ejecutar(() => AppContext.AppContext.login(() => new frmPrincipal()), f =>
            {
                // The login form gets the operator's credentials once; later passes over it are
                // ignored.
                if (f is frmLoginWelleTo login && !enviado)
                {
                    enviado = true;
                    LoginTests.Entrar(conductor, login, LoginTests.OPERADOR, LoginTests.CLAVE);
                }
                else if (f is frmPrincipal && !abierto)
                {
                    abierto = true;
                    // Posted with BeginInvoke so the editor opens after this callback returns. Any
                    // exception from the open is added to Errores rather than escaping on the UI
                    // loop.
                    f.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            AbrirFichasNet.abrirFichaExpediente(AppContext.AppContext.ContextoUsu, INUMEXP, IYEAR);
                        }
                        catch (Exception e)
                        {
                            conductor.Errores.Add(e);
                        }
                    }));
                }
                else if (f is frmEditarExpediente ficha && ficha.Initialized() && !guardado)
                {
                    guardado = true;
                    // Single throws if the panel or the field is missing or duplicated, which
                    // fails the run rather than editing the wrong control.
                    Control datos = ficha.Controls.Find("pnlDatosGeneralesExp", true).Single();
                    MNCampo descripcion = (MNCampo)datos.Controls.Find("descripcion", true).Single();
                    // Kept so the test can prove the form loaded the seeded description before it
                    // was overwritten.
                    cargada = (string)descripcion.Valor;
                    descripcion.Valor = "Reclamación de cantidad y costas";
                    conductor.Pulsar(ficha, "btnGuardar");
                }
                else if (f is frmPrincipal && guardado && !Application.OpenForms.OfType<frmEditarExpediente>().Any())
                    f.BeginInvoke(new Action(f.Close));
            });

            // Under Mono the capture folder's default, the Windows Pictures known folder, is asked of Shell32,
            // which Linux lacks: that one Windows-only call fails, and nothing else.
            Assert.All(conductor.Errores, e => Assert.Contains("Shell32", Assert.IsType<DllNotFoundException>(e).Message));
            // A save that asked anything, such as whether to leave unsaved changes, would show
            // here as a message.
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            // The value shown on load must be the one the constructor seeded.
            Assert.Equal("Reclamación de cantidad", cargada);
            expedien expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(null, 1, INUMEXP, IYEAR);
            // Reading through the service confirms the new text reached the database, not just the
            // field.
            Assert.Equal("Reclamación de cantidad y costas", expediente.descripcion);
            // Saving must leave the owner as seeded.
            Assert.Equal(ICODCLI, expediente.codcliente);
        }

        /// <summary>Clicks a field, as the user does (the case file's client field opens its selector on a click).</summary>
        private static void Clic(Conductor conductor, Control control)
        {
            control.BeginInvoke(new Action(() =>
            {
                try
                {
                    typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
                }
                catch (Exception e)
                {
                    conductor.Errores.Add(e);
                }
            }));
        }

        /// <summary>The names or case files that a grid of a form's tab page lists.</summary>
        private static List<string> Filas(Control pagina, string columna)
        {
            // Takes the first grid on the page that has the column. A page holding several grids
            // named "grid" is told apart by that column.
            DataGridView grid = pagina.Controls.Find("grid", true).OfType<DataGridView>().First(g => g.Columns.Contains(columna));
            // The new-row placeholder is skipped, and Convert.ToString turns a null or DBNull cell
            // into an empty string. Example: rows "A", "B" plus the new row give ["A", "B"].
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells[columna].Value)).ToList();
        }

        /// <summary>
        /// Selects a tab page of tabPrincipal by its Name; Single throws if the page is missing, so
        /// a renamed page fails the test at once.
        /// </summary>
        private static void Pestaña(Form ficha, string pagina)
        {
            var tab = (DevExpress.XtraTab.XtraTabControl)ficha.Controls.Find("tabPrincipal", true).Single();
            tab.SelectedTabPage = tab.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Name == pagina);
        }

        /// <summary>
        /// Makes a case file from the main window's selector, adds a second client as a party, then
        /// opens each client's file and checks that both list the new number.
        /// </summary>
        [Fact]
        public void UnExpedienteNuevoConOtroClienteComoParteSeVeEnLasFichasDeAmbos()
        {
            // The operator has no AltaExp stored (NULL, the column has no default): only an explicit 0 refuses a new case file.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(null), "UPDATE operador SET AltaExp = NULL WHERE operador = @operador",
                new List<Parametro> { new Parametro(DbType.String, "operador", LoginTests.OPERADOR) });
            // paso advances one stage at a time; general, partes, expedientesDe and numero carry
            // results between stages and into the assertions.
            var conductor = new Conductor();
            bool enviado = false, abierto = false;
            int paso = 0;
            frmSeleccionarFicha general = null;
            List<string> partes = null;
            // Filled at stages 11 and 13, keyed by the code of the client file that was open, so
            // each client's list is checked on its own.
            var expedientesDe = new Dictionary<int, List<string>>();
            // The new case file's number as its form shows it before saving, later looked for in
            // both clients' lists.
            int numero = 0;

            conductor.Ejecutar(() => AppContext.AppContext.login(() => new frmPrincipal()), f =>
            {
                if (f is frmLoginWelleTo login && !enviado)
                {
                    enviado = true;
                    LoginTests.Entrar(conductor, login, LoginTests.OPERADOR, LoginTests.CLAVE);
                    return;
                }
                if (f is frmPrincipal principal && !abierto)
                {
                    abierto = true;
                    SeleccionTests.AbrirSeleccion(conductor, principal);
                    return;
                }
                // Disabled forms are skipped, and a form is acted on once it is enabled again.
                if (!f.Enabled)
                    return;
                var seleccion = f as frmSeleccionarFicha;
                // The client grid is looked for only on a selector other than the general one, so
                // only the client selectors opened during the test reach stages 2, 3, 6 and 7.
                DataGridView clientes = seleccion != null && seleccion != general ? Conductor.Control<DataGridView>(seleccion, "gridClientes") : null;
                // Each case has a when guard; when the form at hand does not match, nothing
                // happens and paso stays put until a matching form comes by.
                switch (paso)
                {
                    // The general selector: case files in its type combo, then Altas.
                    case 0 when seleccion != null:
                        // Remembered so stage 9 can recognise this selector when it comes back,
                        // and so it is excluded from the client-grid lookup.
                        general = seleccion;
                        SeleccionTests.Elegir(Conductor.Control<ComboBox>(seleccion, "cmbTipoBD"), "Expedientes");
                        conductor.Pulsar(seleccion, "btnAltas");
                        paso++;
                        break;
                    // The new case file's client: its field opens the client selector.
                    case 1 when f is frmAltaExpediente alta:
                        // The inner text box is clicked, because the field opens the client
                        // selector from that click.
                        Clic(conductor, Conductor.Control<MNCampo>(alta, "txtCliente").CampoTexto);
                        paso++;
                        break;
                    // The filter is typed first; the next stage waits until it has narrowed the
                    // grid.
                    case 2 when clientes != null:
                        SeleccionTests.FiltrarPorNombre(seleccion, "Marta Sanz");
                        paso++;
                        break;
                    // Seleccionar is pressed only when the filtered grid holds just the wanted
                    // client, so the pick cannot land on another row.
                    case 3 when clientes != null && SeleccionTests.SoloQueda(clientes, "Marta Sanz"):
                        conductor.Pulsar(seleccion, "btnSeleccionar");
                        paso++;
                        break;
                    // Waits until the client field shows text, meaning the selection came back,
                    // before reading the number and saving.
                    case 4 when f is frmAltaExpediente alta && !string.IsNullOrEmpty(Conductor.Control<MNCampo>(alta, "txtCliente").CampoTexto.Text):
                        // Read before Guardar so it can be matched, as a string, against the
                        // clients' Expedientes grids.
                        numero = Convert.ToInt32(Conductor.Control<MNCampo>(alta, "expediente").Valor);
                        conductor.Pulsar(alta, "btnGuardar");
                        paso++;
                        break;
                    // The new case file opens: its Clientes tab adds the second client as a party.
                    case 5 when f is frmEditarExpediente ficha && ficha.Initialized():
                        Pestaña(ficha, "pgClientes");
                        Control pestaña = ficha.Controls.Find("pnlPestañaClientes", true).Single();
                        // The tab shows either btnAltas or btnAltas2; Single with Visible takes
                        // the one shown and throws if both or neither are.
                        Button altas = pestaña.Controls.Find("btnAltas", true).Concat(pestaña.Controls.Find("btnAltas2", true)).OfType<Button>().Single(b => b.Visible);
                        // PerformClick is posted so the client selector opens after this callback
                        // returns.
                        ficha.BeginInvoke(new Action(altas.PerformClick));
                        paso++;
                        break;
                    case 6 when clientes != null:
                        // A partial name is enough; stage 7 waits until only the full name
                        // remains.
                        SeleccionTests.FiltrarPorNombre(seleccion, "Peña");
                        paso++;
                        break;
                    case 7 when clientes != null && SeleccionTests.SoloQueda(clientes, "Jorge Peña Ruiz"):
                        conductor.Pulsar(seleccion, "btnSeleccionar");
                        paso++;
                        break;
                    // The parties are read from the grid before saving; stage 5 having passed,
                    // this form is already the new case file's editor.
                    case 8 when f is frmEditarExpediente ficha:
                        partes = Filas(ficha.Controls.Find("pnlPestañaClientes", true).Single(), "snombrecli");
                        conductor.Pulsar(ficha, "btnGuardar");
                        paso++;
                        break;
                    // After Guardar closes the editor, the general selector comes back and is
                    // closed.
                    case 9 when seleccion == general:
                        f.BeginInvoke(new Action(f.Close));
                        paso++;
                        break;
                    // Each client's record, on its Expedientes tab.
                    case 10 when f is frmPrincipal && !Application.OpenForms.OfType<frmSeleccionarFicha>().Any():
                    case 12 when f is frmPrincipal && !Application.OpenForms.OfType<frmEditarCliente>().Any():
                        int icodcli = paso == 10 ? ICODCLI : ICODCLI_PARTE;
                        f.BeginInvoke(new Action(() => AbrirFichasNet.abrirFichaCliente(AppContext.AppContext.ContextoUsu, icodcli)));
                        paso++;
                        break;
                    case 11 when f is frmEditarCliente cliente && cliente.Initialized():
                    // Pattern variables from two case labels are not definitely assigned in their
                    // shared body, so the body casts f again.
                    case 13 when f is frmEditarCliente cliente2 && cliente2.Initialized():
                        var ficha2 = (frmEditarCliente)f;
                        Pestaña(ficha2, "pgExpedientes");
                        // Stored under the code the open form reports, so each list lands under
                        // the client it belongs to.
                        expedientesDe[ficha2.icodcli] = Filas(ficha2.Controls.Find("pgExpedientes", true).Single(), "expediente");
                        // Cancelar closes the client file without saving, which lets stage 12 or
                        // 14 proceed.
                        conductor.Pulsar(ficha2, "btnCancelar");
                        paso++;
                        break;
                    case 14 when f is frmPrincipal && !Application.OpenForms.OfType<frmEditarCliente>().Any():
                        f.BeginInvoke(new Action(f.Close));
                        paso++;
                        break;
                }
            }, 180);

            // Under Mono the capture folder's default, the Windows Pictures known folder, is asked of Shell32,
            // which Linux lacks: that one Windows-only call fails, and nothing else.
            Assert.All(conductor.Errores, e => Assert.Contains("Shell32", Assert.IsType<DllNotFoundException>(e).Message));
            // Guardar saves and closes the new case file without asking whether to leave unsaved.
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            // The owner comes first and the added party second; the order is part of the check.
            Assert.Equal(new[] { "Marta Sanz", "Jorge Peña Ruiz" }, partes);
            // The grid cells were turned into strings, so the number is compared as its string
            // form.
            Assert.Contains(numero.ToString(), expedientesDe[ICODCLI]);
            Assert.Contains(numero.ToString(), expedientesDe[ICODCLI_PARTE]);
        }

        /// <summary>
        /// Makes a court from the case file's Juzgados tab, has its form refuse a bad code and a
        /// wrong IBAN, then stores it and checks both the tab and the database.
        /// </summary>
        [Fact]
        public void UnJuzgadoHechoEnSuFichaSeEligeEnElSelectorYSeListaEnElExpediente()
        {
            const string NOMBRE = "Juzgado de Primera Instancia nº 3 de Vigo", IBAN_ERRONEO = "ES0021000418450200051332", IBAN = "ES7620770024003102575766";
            // Clears the case file's court links, so exactly one link exists after the test and
            // the Single at the end finds it.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(null, 1), "DELETE FROM expjuzga WHERE numexp = @inumexp AND iyear = @iyear",
                new List<Parametro> { new Parametro(DbType.Int32, "inumexp", INUMEXP), new Parametro(DbType.Int32, "iyear", IYEAR) });
            // The wrong IBAN's questions (rebuild it? go on with it?) are both answered No.
            var conductor = new Conductor { Respuesta = texto => texto.Contains("IBAN") ? DialogResult.No : DialogResult.OK };
            // camposVisibles records whether the court form's name field was shown when it opened.
            bool enviado = false, abierto = false, camposVisibles = false;
            int paso = 0;
            List<string> listados = null;

            conductor.Ejecutar(() => AppContext.AppContext.login(() => new frmPrincipal()), f =>
            {
                if (f is frmLoginWelleTo login && !enviado)
                {
                    enviado = true;
                    LoginTests.Entrar(conductor, login, LoginTests.OPERADOR, LoginTests.CLAVE);
                    return;
                }
                if (f is frmPrincipal && !abierto)
                {
                    abierto = true;
                    f.BeginInvoke(new Action(() => AbrirFichasNet.abrirFichaExpediente(AppContext.AppContext.ContextoUsu, INUMEXP, IYEAR)));
                    return;
                }
                if (!f.Enabled)
                    return;
                // Null unless the current form is the court form, which stages 2 to 4 require.
                var juzgado = f as frmEditarJuridico;
                switch (paso)
                {
                    // The case file's Juzgados tab: Altas opens the courts' selector, whose Alta opens the court's form.
                    case 0 when f is frmEditarExpediente ficha && ficha.Initialized():
                        Pestaña(ficha, "pgJuzgados");
                        Control pestaña = ficha.Controls.Find("pnlPestañaJuzgados", true).Single();
                        // Same visible-button choice as on the Clientes tab, pressed through
                        // Conductor.
                        conductor.Pulsar(pestaña.Controls.Find("btnAltas", true).Concat(pestaña.Controls.Find("btnAltas2", true)).OfType<Button>().Single(b => b.Visible));
                        paso++;
                        break;
                    // The courts' selector; its Alta opens the court form at stage 2.
                    case 1 when f is frmSeleccionarFichero seleccion:
                        conductor.Pulsar(seleccion, "btnAlta");
                        paso++;
                        break;
                    // A code that is no number is refused and the form stays open; with a number, the wrong IBAN is declined
                    // and the form stays open; with the IBAN corrected the court is stored.
                    case 2 when juzgado != null:
                        camposVisibles = Conductor.Control<MNCampo>(juzgado, "mnNombre").Visible;
                        Conductor.Control<MNCampo>(juzgado, "mnNombre").Valor = NOMBRE;
                        // A value that is not a number, so the first Aceptar is refused with the
                        // code message and the form stays open.
                        Conductor.Control<MNCampo>(juzgado, "mnNIF").Valor = "12a";
                        Conductor.Control<MNCampo>(juzgado, "mnTlf1").Valor = "986817800";
                        Conductor.Control<MNCampo>(juzgado, "mnCCCuentaBancaria").Valor = IBAN_ERRONEO;
                        conductor.Pulsar(juzgado, "btnAceptar");
                        paso++;
                        break;
                    // Waits for that one message before putting a numeric code, so the second
                    // Aceptar is not pressed while the first is still pending.
                    case 3 when juzgado != null && conductor.Mensajes.Count == 1:
                        Conductor.Control<MNCampo>(juzgado, "mnNIF").Valor = "12";
                        conductor.Pulsar(juzgado, "btnAceptar");
                        paso++;
                        break;
                    // Three messages means both IBAN questions were asked and answered No. Count
                    // trace: code message 1, rebuild question 2, continue question 3. Only then is
                    // the corrected IBAN typed.
                    case 4 when juzgado != null && conductor.Mensajes.Count == 3:
                        Conductor.Control<MNCampo>(juzgado, "mnCCCuentaBancaria").Valor = IBAN;
                        conductor.Pulsar(juzgado, "btnAceptar");
                        paso++;
                        break;
                    // Back in the selector, on the new court: Seleccionar links it to the case file.
                    case 5 when f is frmSeleccionarFichero seleccion:
                        conductor.Pulsar(seleccion, "btnAceptar");
                        paso++;
                        break;
                    // Waits until the courts' selector has closed before reading the tab's grid.
                    case 6 when f is frmEditarExpediente ficha && !Application.OpenForms.OfType<frmSeleccionarFichero>().Any():
                        listados = Filas(ficha.Controls.Find("pnlPestañaJuzgados", true).Single(), "juzgado");
                        // Cancelar closes without saving the case file. The link is checked in the
                        // database afterwards, so it has to be stored already by this point.
                        conductor.Pulsar(ficha, "btnCancelar");
                        paso++;
                        break;
                    case 7 when f is frmPrincipal && !Application.OpenForms.OfType<frmEditarExpediente>().Any():
                        f.BeginInvoke(new Action(f.Close));
                        paso++;
                        break;
                }
            });

            Assert.All(conductor.Errores, e => Assert.Contains("Shell32", Assert.IsType<DllNotFoundException>(e).Message));
            // Both IBAN messages begin with this text followed by two line breaks.
            string ibanIncorrecto = "El código del IBAN no es correcto, " + Environment.NewLine + Environment.NewLine;
            // Exactly three messages, in this order; an extra prompt or a missing refusal fails
            // here.
            Assert.Equal(new[] { "El código del juzgado no tiene un número válido", ibanIncorrecto + "¿Deseas generarlo automáticamente?", ibanIncorrecto + "¿Deseas continuar?" },
                conductor.Mensajes);
            Assert.False(conductor.Agotado);
            Assert.True(camposVisibles);
            Assert.Equal(new[] { NOMBRE }, listados);
            DataTable vinculados = Modelo.Factorias.Servicios.ServicioJuzgados.obtenerJuzgadosExpediente(null, 1, INUMEXP, IYEAR);
            // The single link row gives the court's codjuzga, used to load the stored court.
            Modelo.Entidades.juzgado guardado = Modelo.Factorias.Servicios.ServicioJuzgados.buscarJuzgado(null, 1, Convert.ToInt32(vinculados.Rows.Cast<DataRow>().Single()["codjuzga"]));
            Assert.Equal(NOMBRE, guardado.juzgado1);
            // The code typed as "12" is stored as a number.
            Assert.Equal(12, guardado.codigo);
            Assert.Equal("986817800", guardado.telefono);
            Assert.Equal(IBAN, guardado.cuentabanco);
        }

        /// <summary>
        /// Makes a power of attorney from a client's file and checks it is stored and listed in the
        /// powers selector.
        /// </summary>
        [Fact]
        public void UnPoderDadoDeAltaDesdeLaFichaDelClienteSeGuardaYSeLista()
        {
            var conductor = new Conductor();
            bool enviado = false, abierto = false;
            int paso = 0;
            List<string> listados = null;

            conductor.Ejecutar(() => AppContext.AppContext.login(() => new frmPrincipal()), f =>
            {
                if (f is frmLoginWelleTo login && !enviado)
                {
                    enviado = true;
                    LoginTests.Entrar(conductor, login, LoginTests.OPERADOR, LoginTests.CLAVE);
                    return;
                }
                if (f is frmPrincipal && !abierto)
                {
                    abierto = true;
                    // Opens ICODCLI's client file, posted so it runs after this callback returns.
                    f.BeginInvoke(new Action(() => AbrirFichasNet.abrirFichaCliente(AppContext.AppContext.ContextoUsu, ICODCLI)));
                    return;
                }
                if (!f.Enabled)
                    return;
                switch (paso)
                {
                    // The client's Poderes lists the client's powers; Alta numbers a new one and opens it.
                    case 0 when f is frmEditarCliente cliente && cliente.Initialized():
                        // btnPoder opens the selector listing the client's powers.
                        conductor.Pulsar(cliente, "btnPoder");
                        paso++;
                        break;
                    case 1 when f is frmSeleccionarFichero seleccion:
                        conductor.Pulsar(seleccion, "btnAlta");
                        paso++;
                        break;
                    case 2 when f is frmAltaPoder alta:
                        // The new-power form is accepted as it comes; the power's form opens next
                        // for its details.
                        conductor.Pulsar(alta, "btnAceptar");
                        paso++;
                        break;
                    case 3 when f is frmEditarPoder poder && poder.Initialized():
                        Conductor.Control<MNCampo>(poder, "mnNotario").Valor = "Notaría Castro Ledo";
                        // The protocol is set as a number.
                        Conductor.Control<MNCampo>(poder, "mnProtocolo").Valor = 845;
                        conductor.Pulsar(poder, "btnAceptar");
                        paso++;
                        break;
                    case 4 when f is frmSeleccionarFichero seleccion:
                        // Each row is joined as code, client name and notary, separated by spaces.
                        // Unlike Filas, no new-row placeholder is skipped, so the grid must hold
                        // only data rows.
                        listados = Conductor.Control<DataGridView>(seleccion, "gridFicheros").Rows.Cast<DataGridViewRow>()
                            .Select(r => r.Cells["codigo"].Value + " " + r.Cells["cliente"].Value + " " + r.Cells["snotario"].Value).ToList();
                        // Salir leaves the selector and returns to the client file, which stage 5
                        // cancels.
                        conductor.Pulsar(seleccion, "btnSalir");
                        paso++;
                        break;
                    case 5 when f is frmEditarCliente cliente:
                        conductor.Pulsar(cliente, "btnCancelar");
                        paso++;
                        break;
                    case 6 when f is frmPrincipal && !Application.OpenForms.OfType<frmEditarCliente>().Any():
                        f.BeginInvoke(new Action(f.Close));
                        paso++;
                        break;
                }
            });

            Assert.All(conductor.Errores, e => Assert.Contains("Shell32", Assert.IsType<DllNotFoundException>(e).Message));
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            // Single requires the client to have exactly one power stored.
            DataRow poderGuardado = Modelo.Factorias.Servicios.ServicioPoderes.obtenerPoderesDeUnCliente(null, 1, ICODCLI).Rows.Cast<DataRow>().Single();
            Assert.Equal("Notaría Castro Ledo", poderGuardado["snotario"]);
            // numproto holds the protocol typed at stage 3.
            Assert.Equal(845, Convert.ToInt32(poderGuardado["numproto"]));
            // The listing must be that one row, built from the code the database gave the power.
            Assert.Equal(new[] { poderGuardado["codigo"] + " Marta Sanz Notaría Castro Ledo" }, listados);
        }

        /// <summary>
        /// A clinic (the CRM clinics version) shows the case file's custom data panel: its first date, cleared by the user,
        /// is stored empty when the field loses focus (it used to throw there, and the old date stayed).
        /// </summary>
        [Fact]
        public void LaPrimeraFechaPersonalizadaVaciadaSeGuardaVaciaAlSalirDelCampo()
        {
            // clave holds the case file's key plus the date that is written into the first custom
            // date field, so the field has something to clear.
            string empresa = ObtenerConfiguracion.getConexionEmpresa(null, 1);
            var clave = new List<Parametro> { new Parametro(DbType.Int32, "inumexp", INUMEXP), new Parametro(DbType.Int32, "iyear", IYEAR), new Parametro(DbType.DateTime, "fecha", new DateTime(2025, 5, 12)) };
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "UPDATE expedien SET campofechatipo1 = @fecha WHERE inumexp = @inumexp AND iyear = @iyear", clave);
            // These two config flags are turned on for the test and set back to NULL in the
            // finally block below.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "UPDATE config SET bvertipologiaexpe = 1, baplicatodosexp = 1", new List<Parametro>());
            // The program version is a shared static, saved here so the finally block can restore
            // it for the other tests.
            ObtenerConfiguracion.version version = ObtenerConfiguracion.versionPrograma;
            var conductor = new Conductor();
            bool enviado = false, abierto = false, vaciada = false, cerrada = false;
            // The try/finally restores the version and config flags even when the run or an
            // assertion inside it throws.
            try
            {
                conductor.Ejecutar(() => AppContext.AppContext.login(() => new frmPrincipal()), f =>
                {
                    if (f is frmLoginWelleTo login && !enviado)
                    {
                        enviado = true;
                        LoginTests.Entrar(conductor, login, LoginTests.OPERADOR, LoginTests.CLAVE);
                    }
                    else if (f is frmPrincipal && !abierto)
                    {
                        abierto = true;
                        // Switched once the main window is up, so login runs under the saved
                        // version and the case file opens as the clinics version.
                        ObtenerConfiguracion.versionPrograma = ObtenerConfiguracion.version.CRMclinicas;
                        f.BeginInvoke(new Action(() => AbrirFichasNet.abrirFichaExpediente(AppContext.AppContext.ContextoUsu, INUMEXP, IYEAR)));
                    }
                    else if (f is frmEditarExpediente ficha && ficha.Initialized() && ficha.Enabled && !vaciada)
                    {
                        // The date emptied, then the field loses focus.
                        vaciada = true;
                        // The first custom date field inside the custom data panel; Single throws
                        // if the panel or field is missing.
                        MNCampo fecha = (MNCampo)ficha.Controls.Find("pnlDatosPersonalizados", true).Single().Controls.Find("campofechatipo1", true).Single();
                        Assert.True(fecha.Visible, "La primera fecha no se ve");
                        // The value is cleared, then OnLostFocus is raised on the inner date
                        // control through reflection, as when focus leaves the field.
                        fecha.Valor = null;
                        fecha.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                typeof(Control).GetMethod("OnLostFocus", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fecha.CampoFecha, new object[] { EventArgs.Empty });
                            }
                            catch (TargetInvocationException e)
                            {
                                // The reflection wrapper is unwrapped, so the real exception is
                                // recorded and checked by the Shell32 filter at the end.
                                conductor.Errores.Add(e.InnerException);
                            }
                        }));
                    }
                    else if (f is frmEditarExpediente && vaciada && !cerrada)
                    {
                        cerrada = true;
                        conductor.Pulsar(f, "btnCancelar");
                    }
                    else if (f is frmPrincipal && cerrada && !Application.OpenForms.OfType<frmEditarExpediente>().Any())
                        f.BeginInvoke(new Action(f.Close));
                });
            }
            finally
            {
                ObtenerConfiguracion.versionPrograma = version;
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "UPDATE config SET bvertipologiaexpe = NULL, baplicatodosexp = NULL", new List<Parametro>());
            }

            Assert.All(conductor.Errores, e => Assert.Contains("Shell32", Assert.IsType<DllNotFoundException>(e).Message));
            Assert.False(conductor.Agotado);
            Assert.True(vaciada);
            // The date written at the start must now be stored as null.
            Assert.Null(Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(null, 1, INUMEXP, IYEAR).campofechatipo1);
        }

        /// <summary>
        /// The insurance form opened for a line of the case file that has no insurance stored yet: the company typed and
        /// accepted is stored for the case file (it used to be lost).
        /// </summary>
        [Fact]
        public void ElSeguroEscritoParaUnaLineaSinGuardarSeGuarda()
        {
            string empresa = ObtenerConfiguracion.getConexionEmpresa(null, 1);
            // Removes any insurance stored for the case file, so the form opens for a line that
            // has none and Assert.Single below counts only this save.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "DELETE FROM seguros WHERE inumexp = @inumexp AND iyear = @iyear",
                new List<Parametro> { new Parametro(DbType.Int32, "inumexp", INUMEXP), new Parametro(DbType.Int32, "iyear", IYEAR) });
            var conductor = new Conductor();
            // A plain form stands for the main window; login creates it, and the callback
            // recognises it by reference.
            Form principal = null;
            bool enviado = false, abierto = false, aceptado = false;

            conductor.Ejecutar(() => AppContext.AppContext.login(() => principal = new Form { Text = "Programa" }), f =>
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
                        try
                        {
                            // Shown modally from a posted action; the using block disposes the
                            // form once the dialog closes.
                            using (var seguros = new Comun.Seguros.frmEditarSeguros(null, 1, AppContext.AppContext.configuracion, AppContext.AppContext.operador, INUMEXP, IYEAR, 1))
                                seguros.ShowDialog(f);
                        }
                        catch (Exception e)
                        {
                            conductor.Errores.Add(e);
                        }
                    }));
                }
                else if (f is Comun.Seguros.frmEditarSeguros seguros && !aceptado)
                {
                    aceptado = true;
                    // The insurance company typed into the field; this value is what the database
                    // must hold afterwards.
                    Conductor.Control<MNCampo>(seguros, "mnCompaniaSeguro").Valor = "Mapfre";
                    conductor.Pulsar(seguros, "btnAceptar");
                }
                else if (f == principal && aceptado && !Application.OpenForms.OfType<Comun.Seguros.frmEditarSeguros>().Any())
                    f.BeginInvoke(new Action(f.Close));
            });

            // Unlike the other tests, no error at all is accepted here, not even the Shell32 one.
            Assert.Empty(conductor.Errores);
            Assert.False(conductor.Agotado);
            Assert.True(aceptado);
            // Exactly one insurance row must exist for the case file after accepting.
            DataRow guardado = Assert.Single(Modelo.Factorias.Servicios.ServicioSeguros.obtenerListaSeguros(null, 1, INUMEXP, IYEAR).Rows.Cast<DataRow>());
            Assert.Equal("Mapfre", guardado["ciaseguros"]);
        }

        /// <summary>A mail batch on two case files that share a number in different years keeps both of them.</summary>
        [Fact]
        public void UnEnvioConDosExpedientesDelMismoNumeroEnAnosDistintosLosGuardaAmbos()
        {
            // Built with null arguments and fed items directly; no form or database call is made.
            var envio = new Comun.Auxiliar.EnvioDatos.Emailer.EnvioDatosEmailer(null, null);
            // Two items for the same client whose case-file keys differ only in year.
            foreach (int year in new[] { 2024, 2025 })
                envio.AddItem(new Comun.Auxiliar.EnvioDatos.Emailer.EnvioDatosItemEmailer(1, ICODCLI, new Dictionary<Modelo.Correo.AuxiliarCorreo.EntidadPlantilla, Modelo.Entidades.KeyManager.Key>
                {
                    { Modelo.Correo.AuxiliarCorreo.EntidadPlantilla.FichaExpediente, new Modelo.Entidades.KeyManager.Key(new[] { "numempresa", "inumexp", "iyear" }, new object[] { 1, 12, year }) }
                }));

            // The ids come back as (number, year) pairs in insertion order; two pairs show that
            // the year keeps the second case file from being dropped.
            Assert.Equal(new[] { new KeyValuePair<int, int>(12, 2024), new KeyValuePair<int, int>(12, 2025) }, envio.ObtenerIdsExpedientes());
        }
    }
}
