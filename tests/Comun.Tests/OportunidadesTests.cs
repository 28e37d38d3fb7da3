/*
 * Drives the opportunities tab of a client's file through the real forms and checks what reaches
 * the database. The constructor reuses LoginTests.Preparar, adds an operator with AltaPer and
 * modifcli set, turns the opportunity settings on in config and creates a new client. Dispose
 * turns the settings off again, but the client stays. Each test hands Conductor.Ejecutar a
 * callback that inspects whichever form it receives and advances one step, guarded by flags or a
 * form's Tag because the same form can come back many times. Both tests end by closing the client
 * file and then the main window, and the rows are then read back with SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Clientes;
using Comun.DocManager;
using Comun.Historial;
using Comun.Oportunidades.Pestañas;
using Controles;
using Modelo.Auxiliar;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Tests;
using Xunit;

namespace Comun.Tests
{
    /// <summary>
    /// A new opportunity from the client's file: an operator with the rights to create and modify logs in, the
    /// client's file opens on its opportunities tab and the tab's own Alta opens the new opportunity's form
    /// (frmEditarOportunidad.CrearFormAltaOportunidad, GestionVentanas.AbrirVentanaUnica); the description is typed,
    /// two concept lines are added through the concepts' own Alta and concept editor, and Aceptar stores the
    /// opportunity with its total. The tab lists it, and its Modificar opens it again to change the description.
    /// </summary>
    [Collection("SqlServer")]
    public class OportunidadesTests : IDisposable
    {
        private const string OPERADOR = "ANA ROCA";
        /// <summary>
        /// Company 1's database, used for every query in this class; the operator rows go instead
        /// to the connection from ServidorSqlFixture.
        /// </summary>
        private readonly string empresa = ObtenerConfiguracion.getConexionEmpresa(null, 1);
        private readonly int icodcli;

        public OportunidadesTests(ServidorSqlFixture servidor)
        {
            LoginTests.Preparar(servidor);
            if (Modelo.Factorias.Servicios.ServicioOperador.buscarOperador(null, OPERADOR, false) == null)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(servidor.CadenaConexion, "INSERT INTO operador (operador, Clave, AltaPer, modifcli) VALUES (@operador, @Clave, 1, 1)",
                    new List<Parametro> { new Parametro(DbType.String, "operador", OPERADOR), new Parametro(DbType.String, "Clave", PasswordEncrypter.Crypt(LoginTests.CLAVE)) });
            // The company shows the opportunities tab in its clients' files, and the description and stage on the card.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "UPDATE config SET bveroportunidades = 1, bverdesopor = 1, bveretapaopor = 1", new List<Parametro>());
            // One above the highest client code, so each test object gets a client with no
            // opportunities yet. With clients 0 to 7 present this gives 8, and every later query
            // filtered by icodcli sees only this test's rows.
            icodcli = Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(empresa, "SELECT ISNULL(MAX(icodcli), 0) + 1 FROM clientes"));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO clientes (icodcli, snombrecli, tipobd) VALUES (@icodcli, @snombrecli, @tipobd)",
                new List<Parametro> { new Parametro(DbType.Int32, "icodcli", icodcli), new Parametro(DbType.String, "snombrecli", "PABLO ROIG"), new Parametro(DbType.Int32, "tipobd", 0) });
        }

        public void Dispose()
        {
            // Undoes the constructor's config change. The client row and any opportunities stored
            // for it are left in place.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "UPDATE config SET bveroportunidades = 0, bverdesopor = NULL, bveretapaopor = NULL", new List<Parametro>());
        }

        /// <summary>Clicks the panel's shown button of that name (Conductor.Pulsar).</summary>
        private static void Pulsar(Conductor conductor, Control panel, string boton)
        {
            // Find searches nested controls, and several buttons may share a name. First takes the
            // visible one and throws when none is shown; the cast throws if the control is not a
            // Button.
            conductor.Pulsar((Button)panel.Controls.Find(boton, true).First(b => b.Visible));
        }

        [Fact]
        public void UnaOportunidadConDosConceptosSeGuardaConSuTotalYSeModificaDesdeLaFichaDelCliente()
        {
            var conductor = new Conductor();
            // Each flag marks a step already taken, so a later callback for the same form does not
            // repeat it. altas counts the concept Alta clicks, and conceptos counts the concept
            // editors filled.
            bool enviado = false, abierto = false, alta = false, modificada = false;
            int altas = 0, conceptos = 0;
            frmEditarOportunidad nueva = null, editada = null;
            pnlPestañaOportunidades pestaña = null;
            DataGridView lista = null;
            var listadas = new List<string>();
            // Counts only visible forms, so a form still listed in OpenForms while hidden does not
            // hold the flow back.
            bool Abierto<T>() where T : Form => Application.OpenForms.OfType<T>().Any(x => x.Visible);

            conductor.Ejecutar(() => AppContext.AppContext.login(() => new frmPrincipal()), f =>
            {
                if (f is frmLoginWelleTo login && !enviado)
                {
                    enviado = true;
                    LoginTests.Entrar(conductor, login, OPERADOR, LoginTests.CLAVE);
                }
                else if (f is frmPrincipal && !abierto)
                {
                    abierto = true;
                    // Queued with BeginInvoke, so the client's file opens from the main window's
                    // message loop after this callback has returned, not inside it.
                    f.BeginInvoke(new Action(() => AbrirFichasNet.abrirFichaCliente(AppContext.AppContext.ContextoUsu, icodcli)));
                }
                else if (f is frmPrincipal && modificada && !Abierto<frmEditarCliente>())
                    f.BeginInvoke(new Action(f.Close));
                else if (f is frmEditarCliente ficha && ficha.Initialized() && f.Enabled)
                {
                    if (!alta)
                    {
                        alta = true;
                        // The first pass over the file selects the opportunities tab, keeps the
                        // tab panel and its grid for the later passes, and presses the tab's Alta.
                        var pagina = (TabPage)ficha.Controls.Find("tabOportunidades", true).Single();
                        Conductor.Control<TabControl>(ficha, "tabPrincipal").SelectedTab = pagina;
                        pestaña = pagina.Controls.OfType<pnlPestañaOportunidades>().Single();
                        lista = (DataGridView)pestaña.Controls.Find("gridOportunidades", true).Single();
                        Pulsar(conductor, pestaña, "btnAltas");
                    }
                    else if (nueva != null && nueva.IsDisposed && editada == null && listadas.Count == 0)
                    {
                        // Reached once the new opportunity's form is disposed. The grid is read
                        // before anything else changes, then its first row is selected so that
                        // Modificar opens the stored opportunity.
                        listadas.AddRange(lista.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["oportunidad"].Value));
                        lista.Rows[0].Selected = true;
                        Pulsar(conductor, pestaña, "btnModificar");
                    }
                    else if (editada != null && editada.IsDisposed && !modificada)
                    {
                        // Reached after the edit form is disposed. This second reading of the grid
                        // lets the final check compare the list before and after the change.
                        modificada = true;
                        listadas.AddRange(lista.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["oportunidad"].Value));
                        f.BeginInvoke(new Action(f.Close));
                    }
                }
                else if (f is frmEditarConceptoActu concepto && !"rellenado".Equals(concepto.Tag))
                {
                    // The Tag marks a concept editor already filled, so the same instance is never
                    // filled or accepted twice. conceptos picks the data: the first line is 2
                    // units at 150 (300), the second 1 unit at 40 (40).
                    concepto.Tag = "rellenado";
                    conceptos++;
                    ((MNCampo)Conductor.Control<Control>(concepto, "pnlDes").Controls["txtDescripcion"]).CampoAutoCompletado.Text = conceptos == 1 ? "Revisión de instalaciones" : "Desplazamiento";
                    Conductor.Control<MNCampo>(concepto, "txtUnidad").CampoNumero.Text = conceptos == 1 ? "2" : "1";
                    Conductor.Control<MNCampo>(concepto, "txtPrecioUnidad").CampoNumeroNoEntero.Text = conceptos == 1 ? "150" : "40";
                    conductor.Pulsar(concepto, "btnAceptar");
                }
                else if (f is frmEditarOportunidad op && f.Enabled && !Abierto<frmEditarConceptoActu>() && !"aceptada".Equals(op.Tag))
                {
                    // This branch runs only while the form is enabled, no concept editor is shown
                    // and Aceptar has not been pressed yet, so it acts between concept dialogs.
                    var datos = (Comun.Oportunidades.Paneles.pnlDatosGeneralesOportunidad)op.Controls.Find("pnlDatosGeneralesOportunidad", true).Single();
                    var descripcion = datos.ObtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFichaOportunidad.CamposFichaOportunidad.oportunidad).CampoAutoCompletado;
                    if (nueva == null)
                    {
                        // The first opportunity form seen is the new one, and its description is
                        // typed only that once.
                        nueva = op;
                        descripcion.Text = "Mantenimiento anual";
                    }
                    // altas == conceptos means every concept editor opened so far has been filled.
                    // Starting at 0 and 0, the first Alta is pressed (altas 1). After the first
                    // line, 1 and 1 lead to the second Alta (altas 2). After the second line, 2
                    // and 2 with altas at 2 lead to Aceptar.
                    if (nueva == op && altas == conceptos)
                    {
                        // The concepts' Alta opens the concept editor; each accepted line is stored at once.
                        if (altas < 2)
                        {
                            altas++;
                            Pulsar(conductor, op.Controls.Find("panelConceptos1", true).Single(), "btnAltas");
                        }
                        else
                        {
                            op.Tag = "aceptada";
                            conductor.Pulsar(op, "btnAceptar");
                        }
                    }
                    else if (nueva != op)
                    {
                        // Any other opportunity form is the one opened by Modificar. Its
                        // description is replaced and accepted once, with the Tag marking it.
                        editada = op;
                        op.Tag = "aceptada";
                        descripcion.Text = "Mantenimiento anual y revisión";
                        conductor.Pulsar(op, "btnAceptar");
                    }
                }
            }, 120);

            // Under Mono the capture folder's default, the Windows Pictures known folder, is asked of Shell32,
            // which Linux lacks: that one Windows-only call fails, and nothing else.
            Assert.All(conductor.Errores, e => Assert.Contains("Shell32", Assert.IsType<DllNotFoundException>(e).Message));
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            // The grid holds one row each time it is read: the new description after the Alta,
            // then the changed one after Modificar.
            Assert.Equal(new[] { "Mantenimiento anual", "Mantenimiento anual y revisión" }, listadas);
            var parametros = new List<Parametro> { new Parametro(DbType.Int32, "icodcli", icodcli) };
            // Single shows that Modificar updated the existing opportunity instead of adding a
            // second one for this client.
            DataRow oportunidad = Assert.Single(FactoriaConexionSqlServer.ejecutarConsultaLectura(empresa,
                "SELECT icodopor, oportunidad, tipooportunidad, unidades, importecierre, ftotalventa FROM oporcli WHERE icodcli = @icodcli", parametros).Rows.Cast<DataRow>());
            Assert.Equal("Mantenimiento anual y revisión", oportunidad["oportunidad"]);
            Assert.Equal(0, Convert.ToInt32(oportunidad["tipooportunidad"]));
            // Units and amounts are sums of the two lines: 2 + 1 = 3 units, and 2 × 150 + 1 × 40 =
            // 300 + 40 = 340 for both importecierre and ftotalventa.
            Assert.Equal(3m, Convert.ToDecimal(oportunidad["unidades"]));
            Assert.Equal(340m, Convert.ToDecimal(oportunidad["importecierre"]));
            Assert.Equal(340m, Convert.ToDecimal(oportunidad["ftotalventa"]));
            // Ordered by linea, so the lines come back in the order they were added. Each string
            // starts with icodopor, so the comparison also shows that both lines belong to the
            // stored opportunity.
            var lineas = FactoriaConexionSqlServer.ejecutarConsultaLectura(empresa, "SELECT icodopor, oportunidad, unidades, precio, importecierre FROM oporcuentas WHERE icodcli = @icodcli ORDER BY linea", parametros)
                .Rows.Cast<DataRow>().Select(l => $"{l["icodopor"]} {l["oportunidad"]} {Convert.ToDecimal(l["unidades"]):0} x {Convert.ToDecimal(l["precio"]):0} = {Convert.ToDecimal(l["importecierre"]):0}");
            Assert.Equal(new[] { $"{oportunidad["icodopor"]} Revisión de instalaciones 2 x 150 = 300", $"{oportunidad["icodopor"]} Desplazamiento 1 x 40 = 40" }, lineas);
        }

        /// <summary>
        /// A concept line that an invoice line points at is locked: deleting it from the opportunity's concepts only warns,
        /// and the line keeps its tooth chart history (segodont), which is deleted only with the line.
        /// </summary>
        [Fact]
        public void UnaLineaFacturadaQueNoSeBorraConservaSuHistorialDeOdontograma()
        {
            // Texts starting with "Confirma" are answered Yes, so a deletion prompt goes ahead;
            // every other message is answered OK.
            var conductor = new Conductor { Respuesta = texto => texto.StartsWith("Confirma") ? DialogResult.Yes : DialogResult.OK };
            bool enviado = false, abierto = false, modificar = false, borrar = false, cerrado = false;
            bool Abierto<T>() where T : Form => Application.OpenForms.OfType<T>().Any(x => x.Visible);
            var hoy = DateTime.Today;
            var parametros = new List<Parametro> { new Parametro(DbType.Int32, "icodcli", icodcli), new Parametro(DbType.DateTime, "hoy", hoy) };
            // Seeds a chain of rows by SQL: an opportunity, a tooth chart, a history entry in that
            // chart, a concept line pointing at both the opportunity and the history entry, and an
            // invoice line whose icodclioporcuen, dfechaoporcuen and lineaoporcuen name that
            // concept line.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO oporcli (icodcli, dfecha, linea, oferta, oportunidad, tipooportunidad) VALUES (@icodcli, @hoy, 1, 0, 'Ortodoncia', 0)", parametros);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO odontograma (idPaciente, fecha, tipo) VALUES (@icodcli, @hoy, 0)", parametros);
            // The subquery takes this client's newest chart, so the history entry hangs from the
            // chart just inserted.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO segodont (idOdontograma, fechaAlta, diente, tipoHistorial, realizado, codusu, icodcli) " +
                "SELECT (SELECT MAX(id) FROM odontograma WHERE idPaciente = @icodcli), @hoy, 11, 0, 0, 1, @icodcli", parametros);
            // MAX(icodopor) and MAX(id) pick the opportunity and the history entry just inserted
            // for this client.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO oporcuentas (icodcli, dfecha, linea, icodopor, oportunidad, unidades, precio, importecierre, idsegodont) " +
                "SELECT @icodcli, @hoy, 1, (SELECT MAX(icodopor) FROM oporcli WHERE icodcli = @icodcli), 'Brackets', 1, 100, 100, (SELECT MAX(id) FROM segodont WHERE icodcli = @icodcli)", parametros);
            // The invoice line is what locks the concept line; its dfechaoporcuen and
            // lineaoporcuen (today and 1) match the concept line's dfecha and linea.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO cuencli (dfecha, linea, icodcli, icodclioporcuen, dfechaoporcuen, lineaoporcuen) VALUES (@hoy, 1, @icodcli, @icodcli, @hoy, 1)", parametros);

            conductor.Ejecutar(() => AppContext.AppContext.login(() => new frmPrincipal()), f =>
            {
                if (f is frmLoginWelleTo login && !enviado)
                {
                    enviado = true;
                    LoginTests.Entrar(conductor, login, OPERADOR, LoginTests.CLAVE);
                }
                else if (f is frmPrincipal && !abierto)
                {
                    abierto = true;
                    f.BeginInvoke(new Action(() => AbrirFichasNet.abrirFichaCliente(AppContext.AppContext.ContextoUsu, icodcli)));
                }
                else if (f is frmPrincipal && cerrado && !Abierto<frmEditarCliente>())
                    f.BeginInvoke(new Action(f.Close));
                else if (f is frmEditarCliente ficha && ficha.Initialized() && f.Enabled)
                {
                    if (!modificar)
                    {
                        modificar = true;
                        var pagina = (TabPage)ficha.Controls.Find("tabOportunidades", true).Single();
                        Conductor.Control<TabControl>(ficha, "tabPrincipal").SelectedTab = pagina;
                        var pestaña = pagina.Controls.OfType<pnlPestañaOportunidades>().Single();
                        var lista = (DataGridView)pestaña.Controls.Find("gridOportunidades", true).Single();
                        // The first grid row is selected as the click's second argument, so
                        // Modificar acts on the seeded opportunity, the only one this client has.
                        conductor.Pulsar((Button)pestaña.Controls.Find("btnModificar", true).First(b => b.Visible), () => lista.Rows[0].Selected = true);
                    }
                    else if (borrar && !cerrado && !Abierto<frmEditarOportunidad>())
                    {
                        // The file is closed once the deletion has been tried and the opportunity
                        // form is no longer visible.
                        cerrado = true;
                        f.BeginInvoke(new Action(f.Close));
                    }
                }
                else if (f is frmEditarOportunidad op && f.Enabled)
                {
                    var conceptos = op.Controls.Find("panelConceptos1", true).Single();
                    if (!borrar)
                    {
                        borrar = true;
                        // The first pass selects the only concept line and presses the concepts'
                        // Bajas.
                        var grid = (DataGridView)conceptos.Controls.Find("dgvDatos", true).Single();
                        conductor.Pulsar((Button)conceptos.Controls.Find("btnBajas", true).First(b => b.Visible), () => grid.Rows[0].Selected = true);
                    }
                    else if (conductor.Mensajes.Count >= 2 && !"cancelada".Equals(op.Tag))
                    {
                        // Waits for at least two recorded messages before cancelling. The Tag
                        // keeps Cancelar from being pressed again when the form comes back.
                        op.Tag = "cancelada";
                        conductor.Pulsar(op, "btnCancelar");
                    }
                }
            }, 120);

            Assert.All(conductor.Errores, e => Assert.Contains("Shell32", Assert.IsType<DllNotFoundException>(e).Message));
            Assert.False(conductor.Agotado);
            // Mensajes is not expected to be empty here, because the warning is part of the
            // expected run.
            Assert.Contains(conductor.Mensajes, m => m.StartsWith("Para poder eliminarlo"));
            // Both counts stay at 1: the concept line survived the Bajas, and its history entry
            // with it.
            Assert.Equal(1, Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(empresa, "SELECT COUNT(*) FROM oporcuentas WHERE icodcli = @icodcli", parametros)));
            Assert.Equal(1, Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(empresa, "SELECT COUNT(*) FROM segodont WHERE icodcli = @icodcli", parametros)));
        }
    }
}
