/*
 * Drives the article form through the real login. The first test checks that a new article keeps
 * its typed description and prices and gets stock from a stock movement and a stock minimum; the
 * second that an existing article saved untouched keeps its family and subfamily. Each test uses a
 * bare Form as the main window: once it shows, the article form is opened from a BeginInvoke on
 * it. The bare form is closed when that call returns, which ends the run. The callback given to
 * Conductor.Ejecutar is a chain of flag-guarded branches, so each step fires once and in order.
 * Results are then read straight from the articulos and movstock tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Comun.Articulos;
using Comun.Articulos.Pestañas;
using Comun.Auxiliar;
using Controles;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Tests;
using Xunit;

namespace Comun.Tests
{
    /// <summary>
    /// A new article as a user makes it behind the licence check: the operator logs in, the program's own
    /// AbrirFichasNet.CrearNuevoArticulo opens the article's form; its description and prices are typed, the advanced
    /// view's stock movements tab gets an entry, the stock tab a minimum, and Guardar stores it.
    /// </summary>
    [Collection("SqlServer")]
    public class ArticulosTests
    {
        /// <summary>
        /// Both tests log in, so Preparar runs before each one.
        /// </summary>
        public ArticulosTests(ServidorSqlFixture servidor)
        {
            LoginTests.Preparar(servidor);
        }

        /// <summary>The user types into the field and leaves it (its Leave is what takes the typed value).</summary>
        private static void Escribir(frmEditarArticulo ficha, string campo, string texto)
        {
            // Controls[1] is taken as the inner editing control. OnLeave is protected, so it is
            // reached by reflection and raised on that inner control rather than on the MNCampo.
            MNCampo control = Conductor.Control<MNCampo>(ficha, campo);
            Control editor = control.Controls[1];
            editor.Text = texto;
            typeof(Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, new object[] { EventArgs.Empty });
        }

        private static void Pestaña(frmEditarArticulo ficha, string pestaña)
        {
            // Single fails the test when no page has that name.
            var tabs = Conductor.Control<DevExpress.XtraTab.XtraTabControl>(ficha, "tabPrincipal");
            tabs.SelectedTabPage = tabs.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Name == pestaña);
        }

        [Fact]
        public void UnArticuloNuevoSeGuardaConSusPreciosYElStockDeSuMovimiento()
        {
            var conductor = new Conductor();
            var principal = new Form();
            // Each flag marks a step as done; idarticulo stays -1 until CrearNuevoArticulo hands
            // back the new id.
            bool enviado = false, abierto = false, escrito = false, alta = false, movimiento = false, stock = false, guardado = false;
            DialogResult resultado = DialogResult.None;
            int idarticulo = -1;
            string stockActual = null;

            // The bare form serves as the main window; it only starts the article form and is
            // closed when that returns.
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
                    // Queued, so the callback returns at once. resultado is set when
                    // CrearNuevoArticulo returns, and closing the main form right after ends the
                    // run.
                    f.BeginInvoke(new Action(() =>
                    {
                        resultado = AbrirFichasNet.CrearNuevoArticulo(AppContext.AppContext.ContextoUsu, out idarticulo);
                        f.Close();
                    }));
                }
                else if (f is frmEditarArticulo ficha && f.Enabled)
                {
                    // The tabs' panels are made when their tab is first shown.
                    var movimientos = ficha.Controls.Find("pnlMovimientosStock", true).OfType<pnlMovimientosStock>().SingleOrDefault();
                    // The branches below fire on successive calls with the same open form: typing
                    // first, then the movement's Alta once its panel is visible, then the stock
                    // tab once the grid lists the movement, and last the save.
                    if (!escrito)
                    {
                        // A cost of 4 € sold at 6,50 € before VAT; then the advanced view (Opciones) and its stock
                        // movements tab.
                        escrito = true;
                        // The description is set straight on the text field, while the prices go
                        // through Escribir so that their Leave runs.
                        Conductor.Control<MNCampo>(ficha, "descripcion").CampoTexto.Text = "Guantes de nitrilo";
                        Escribir(ficha, "preciocoste", "4");
                        // Typed with a decimal comma and expected back as 6.5.
                        Escribir(ficha, "preciovenSI", "6,5");
                        // LinkLabel's OnLinkClicked is protected, so the Opciones link is clicked
                        // by reflection. The tab is selected in the same queued call, after the
                        // link has opened the advanced view.
                        ficha.BeginInvoke(new Action(() =>
                        {
                            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                                .Invoke(Conductor.Control<LinkLabel>(ficha, "lnkOpciones"), new object[] { new LinkLabelLinkClickedEventArgs(null) });
                            Pestaña(ficha, "tabMovStock");
                        }));
                    }
                    else if (!alta && movimientos != null && movimientos.Visible)
                    {
                        alta = true;
                        // This is the Alta button of the movements panel; the movement dialog it
                        // opens is handled by the last branch.
                        conductor.Pulsar(movimientos.Controls.Find("btnAltas2", true).OfType<Button>().Single());
                    }
                    else if (movimiento && !stock && movimientos.Controls.Find("grid", true).OfType<DataGridView>().Single().Rows.Count == 1)
                    {
                        // The stock tab: its minimum is filled and Guardar pressed.
                        stock = true;
                        // Queued; the next branch waits until the stock tab's mnStockMin field
                        // exists.
                        ficha.BeginInvoke(new Action(() => Pestaña(ficha, "tabDatosStock")));
                    }
                    else if (stock && !guardado && ficha.Controls.Find("mnStockMin", true).Length == 1)
                    {
                        guardado = true;
                        // Read before saving; the 10 units moved in are expected to show here.
                        stockActual = Conductor.Control<MNCampo>(ficha, "mnStockActual").Controls[1].Text;
                        Conductor.Control<MNCampo>(ficha, "mnStockMin").CampoNumeroNoEntero.Text = "2";
                        conductor.Pulsar(ficha, "btnGuardar");
                    }
                }
                else if (f is frmMovimientoStock nuevo && f.Enabled && !movimiento)
                {
                    // 10 units come in.
                    movimiento = true;
                    // The first type in the list, stored as "Entrada" per the check below.
                    Conductor.Control<MNCampo>(nuevo, "mnTipo").CampoCombo.SelectedIndex = 0;
                    Conductor.Control<MNCampo>(nuevo, "mnUnidades").CampoNumeroNoEntero.Text = "10";
                    // Aceptar is found by its text among the buttons of the dialog's direct child
                    // controls; Single fails if there is none or more than one.
                    conductor.Pulsar(nuevo.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<Button>()).Single(b => b.Text == "Aceptar"));
                }
            });

            Assert.Empty(conductor.Errores);
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            Assert.Equal(DialogResult.OK, resultado);
            // Only the leading "10" is checked, so any decimal part the field shows does not
            // matter.
            Assert.StartsWith("10", stockActual);
            string empresa = ObtenerConfiguracion.getConexionEmpresa(null, 1);
            var id = new List<Parametro> { new Parametro(DbType.Int32, "id", idarticulo) };
            // idarticulo is the id the program handed back, so exactly one row must match it.
            DataRow articulo = FactoriaConexionSqlServer.ejecutarConsultaLectura(empresa, "SELECT * FROM articulos WHERE id = @id", id).Rows.Cast<DataRow>().Single();
            Assert.Equal("Guantes de nitrilo", articulo["descripcion"]);
            Assert.Equal(4m, Convert.ToDecimal(articulo["preciocoste"]));
            Assert.Equal(6.5m, Convert.ToDecimal(articulo["preciovenSI"]));
            // Both sale price columns are expected to hold the typed 6.5.
            Assert.Equal(6.5m, Convert.ToDecimal(articulo["preciovenI"]));
            // stockM holds the minimum of 2 typed on the stock tab.
            Assert.Equal(2d, Convert.ToDouble(articulo["stockM"]));
            // Exactly one movement for the article: the 10-unit entry.
            DataRow entrada = FactoriaConexionSqlServer.ejecutarConsultaLectura(empresa, "SELECT tipo, unidades FROM movstock WHERE idarticulo = @id", id).Rows.Cast<DataRow>().Single();
            Assert.Equal("Entrada", entrada["tipo"]);
            Assert.Equal(10d, Convert.ToDouble(entrada["unidades"]));
        }

        /// <summary>
        /// An existing article of the family Guantes (subfamilies Látex and Vinilo) in the subfamily Vinilo, opened by
        /// frmEditarArticulo.CrearFormularioEditarArticulo after the login and saved with Guardar untouched: the subfamily
        /// combo shows Vinilo and articulos.idsubfamilia stays Vinilo.
        /// </summary>
        [Fact]
        public void UnArticuloExistenteSeGuardaSinCambiosConSuSubfamilia()
        {
            string empresa = ObtenerConfiguracion.getConexionEmpresa(null, 1);
            var familia = new List<Parametro> { new Parametro(DbType.String, "nombre", "Guantes") };
            // The family and both subfamilies are inserted on every run. MAX(id) picks the family
            // just inserted even if earlier runs left one with the same name.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO familias (nombre) VALUES (@nombre)", familia);
            int idfamilia = Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(empresa, "SELECT MAX(id) FROM familias WHERE nombre = @nombre", familia));
            int idsubfamilia = 0;
            // After the loop, idsubfamilia holds the second subfamily, Vinilo, so a combo that
            // fell back to the first subfamily would fail the check.
            foreach (string nombre in new[] { "Látex", "Vinilo" })
            {
                var subfamilia = new List<Parametro> { new Parametro(DbType.Int32, "idfamilia", idfamilia), new Parametro(DbType.String, "nombre", nombre) };
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO subfamilias (idfamilia, nombre) VALUES (@idfamilia, @nombre)", subfamilia);
                idsubfamilia = Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(empresa, "SELECT id FROM subfamilias WHERE idfamilia = @idfamilia AND nombre = @nombre", subfamilia));
            }
            var articuloNuevo = new List<Parametro> { new Parametro(DbType.String, "descripcion", "Guantes de vinilo"),
                new Parametro(DbType.Int32, "idfamilia", idfamilia), new Parametro(DbType.Int32, "idsubfamilia", idsubfamilia) };
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO articulos (descripcion, idfamilia, idsubfamilia) VALUES (@descripcion, @idfamilia, @idsubfamilia)", articuloNuevo);
            // MAX(id) picks the newest article with that description, the one just inserted.
            int idarticulo = Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(empresa, "SELECT MAX(id) FROM articulos WHERE descripcion = @descripcion", articuloNuevo));

            var conductor = new Conductor();
            var principal = new Form();
            bool enviado = false, abierto = false, guardado = false;
            DialogResult resultado = DialogResult.None;
            object subfamiliaMostrada = null;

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
                        // The form opens through AbrirVentanaUnica; its result is kept, and the
                        // main form is closed after it returns, ending the run.
                        resultado = Clientes.Auxiliar.GestionVentanas.AbrirVentanaUnica(frmEditarArticulo.CrearFormularioEditarArticulo(AppContext.AppContext.ContextoUsu, idarticulo), true);
                        f.Close();
                    }));
                }
                else if (f is frmEditarArticulo ficha && f.Enabled && !guardado)
                {
                    guardado = true;
                    // The combo's value is read before Guardar, as the form loaded it.
                    subfamiliaMostrada = Conductor.Control<MNCampo>(ficha, "nomsubfamilia").CampoCombo.SelectedValue;
                    conductor.Pulsar(ficha, "btnGuardar");
                }
            });

            Assert.Empty(conductor.Errores);
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            Assert.Equal(DialogResult.OK, resultado);
            // SelectedValue is compared as an object, so it must be an int equal to the
            // subfamily's id.
            Assert.Equal(idsubfamilia, subfamiliaMostrada);
            DataRow articulo = FactoriaConexionSqlServer.ejecutarConsultaLectura(empresa, "SELECT idfamilia, idsubfamilia FROM articulos WHERE id = @id",
                new List<Parametro> { new Parametro(DbType.Int32, "id", idarticulo) }).Rows.Cast<DataRow>().Single();
            Assert.Equal(idfamilia, Convert.ToInt32(articulo["idfamilia"]));
            // A NULL column becomes null instead of causing a cast error, so a cleared subfamily
            // fails as a plain mismatch.
            Assert.Equal(idsubfamilia, articulo["idsubfamilia"] is DBNull ? (int?)null : Convert.ToInt32(articulo["idsubfamilia"]));
        }
    }
}
