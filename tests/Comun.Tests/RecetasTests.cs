/*
 * Drives the prescriptions tab of a patient's file through the real forms and checks the stored
 * prescriptions. The constructor reuses LoginTests.Preparar, makes sure the patients' file type
 * exists, creates a new patient and issues two unused official prescriptions to the operator from
 * LoginTests. Alta presses the tab's new-prescription button from the file's message loop. Each
 * test gives Conductor.Ejecutar a callback that answers whichever form it receives and moves one
 * step on, tracked by counters or a paso step number. It then closes the file and the main window,
 * and the results are read back through the program's services.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Clientes;
using Comun.DocManager;
using Comun.RecetasMedicas;
using Controles;
using DevExpress.XtraTab;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Servicios.ServicioClientes;
using Modelo.Tests;
using Xunit;

namespace Comun.Tests
{
    /// <summary>
    /// Two prescriptions for a patient: the operator logs in, the main window opens, the program's own
    /// AbrirFichasNet.abrirFichaCliente opens the patient's file, and on its Recetas tab the list's Alta opens
    /// frmEditarReceta, which takes the prescriber's next official prescription (recetasXML), gets the medicine
    /// typed in and is stored by Guardar; twice, and the tab lists both, numbered 1 and 2.
    /// </summary>
    [Collection("SqlServer")]
    public class RecetasTests
    {
        private readonly int icodcli;

        public RecetasTests(ServidorSqlFixture servidor)
        {
            LoginTests.Preparar(servidor);
            // Company 1's database, which receives the file type, the patient and the official
            // prescriptions.
            string empresa = ObtenerConfiguracion.getConexionEmpresa(null, 1);
            // The patients' file type, whose settings the patient's file reads.
            if (Modelo.Factorias.Servicios.ServicioClientes.obtenerTipoFicheroCli(null, 1, (int)ServicioClientes.tipoCliente.Paciente) == null)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO tipoficherocli (icod, tipobd, tipofichero) VALUES (@icod, @tipobd, @tipofichero)",
                    new List<Parametro> { new Parametro(DbType.Int32, "icod", 4), new Parametro(DbType.Int32, "tipobd", (int)ServicioClientes.tipoCliente.Paciente), new Parametro(DbType.String, "tipofichero", "Pacientes") });
            // One above the highest client code. Preparar's client 0 makes the result at least 1,
            // and with clients 0 to 7 present the patient gets 8.
            icodcli = Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(empresa, "SELECT ISNULL(MAX(icodcli), 0) + 1 FROM clientes"));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO clientes (icodcli, snombrecli, snifcli, tipobd) VALUES (@icodcli, @snombrecli, @snifcli, @tipobd)",
                new List<Parametro> { new Parametro(DbType.Int32, "icodcli", icodcli), new Parametro(DbType.String, "snombrecli", "Elena Ruiz Campos"),
                    new Parametro(DbType.String, "snifcli", "41236587L"), new Parametro(DbType.Int32, "tipobd", (int)ServicioClientes.tipoCliente.Paciente) });
            // Two official prescriptions issued to the prescriber, not yet used: the form takes them by the user code,
            // which is the operator's code.
            int usuario = Modelo.Factorias.Servicios.ServicioOperador.buscarOperador(null, LoginTests.OPERADOR, false).CodOpe;
            // Lot, number and cve are built from the client code, so each test object's pair
            // differs from those of earlier runs. For client 8, for example, the lot is "L-8" and
            // the numbers are "8-1" and "8-2".
            for (int i = 1; i <= 2; i++)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO recetasXML (iusuario, numerolote, numero, cve, dispensada) VALUES (@iusuario, @numerolote, @numero, @cve, 0)",
                    new List<Parametro> { new Parametro(DbType.Int32, "iusuario", usuario), new Parametro(DbType.String, "numerolote", "L-" + icodcli),
                        new Parametro(DbType.String, "numero", icodcli + "-" + i), new Parametro(DbType.String, "cve", "CVE" + icodcli + "X" + i) });
        }

        private static void Alta(Conductor conductor, frmEditarCliente ficha)
        {
            // Queued with BeginInvoke, so the click runs on the file's message loop after the
            // callback has returned. Any exception there is added to Errores, where the test's
            // checks see it, instead of escaping the queued call.
            ficha.BeginInvoke(new Action(() =>
            {
                try
                {
                    Control recetas = ficha.Controls.Find("pnlPestañaRecetas", true).Single();
                    // The tab shows either btnAltas or btnAltas2; Single over the visible ones
                    // requires exactly one of them to be shown.
                    recetas.Controls.Find("btnAltas", true).Concat(recetas.Controls.Find("btnAltas2", true)).OfType<Button>().Single(b => b.Visible).PerformClick();
                }
                catch (Exception e)
                {
                    conductor.Errores.Add(e);
                }
            }));
        }

        [Fact]
        public void DosRecetasDeUnPacienteSeGuardanYSeListan()
        {
            var conductor = new Conductor();
            var medicamentos = new[] { "Ibuprofeno 600 mg", "Omeprazol 20 mg" };
            bool enviado = false, abierto = false, cerrada = false;
            // altas counts the Alta presses and guardadas the prescriptions filled and saved. A
            // prescription form is filled only while guardadas < altas, so each press fills
            // exactly one form.
            int altas = 0, guardadas = 0;
            List<string> listadas = null;

            conductor.Ejecutar(() => AppContext.AppContext.login(() => new frmPrincipal()), f =>
            {
                // Worked out before the branches: true once no prescription form is open, which
                // tells the file's branches that the last save has finished.
                bool sinReceta = !Application.OpenForms.OfType<frmEditarReceta>().Any();
                if (f is frmLoginWelleTo login && !enviado)
                {
                    enviado = true;
                    LoginTests.Entrar(conductor, login, LoginTests.OPERADOR, LoginTests.CLAVE);
                }
                else if (f is frmPrincipal && !abierto)
                {
                    abierto = true;
                    f.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            AbrirFichasNet.abrirFichaCliente(AppContext.AppContext.ContextoUsu, icodcli);
                        }
                        catch (Exception e)
                        {
                            conductor.Errores.Add(e);
                        }
                    }));
                }
                else if (f is frmEditarCliente ficha && altas == 0)
                {
                    // The first visit to the file selects the Recetas tab and asks for the first
                    // prescription.
                    altas = 1;
                    var pestañas = Conductor.Control<XtraTabControl>(ficha, "tabPrincipal");
                    pestañas.SelectedTabPage = pestañas.TabPages.Cast<XtraTabPage>().Single(p => p.Name == "tabRecetas");
                    Alta(conductor, ficha);
                }
                else if (f is frmEditarReceta receta && guardadas < altas)
                {
                    // guardadas first picks the medicine and then counts it: the first form gets
                    // index 0 and the second index 1.
                    Conductor.Control<MNCampo>(receta, "cDenominacion").Valor = medicamentos[guardadas++];
                    conductor.Pulsar(receta, "btnGuardar");
                }
                else if (f is frmEditarCliente ficha2 && sinReceta && guardadas == 1 && altas == 1)
                {
                    // After one save, with no prescription form left open, the second Alta is
                    // pressed. Setting altas to 2 lets the next prescription form through the
                    // guardadas < altas check.
                    altas = 2;
                    Alta(conductor, ficha2);
                }
                else if (f is frmEditarCliente ficha3 && sinReceta && guardadas == 2 && !cerrada)
                {
                    cerrada = true;
                    // The column is found by its DataPropertyName rather than its name, and every
                    // row is read before the file is closed.
                    var rejilla = (DataGridView)ficha3.Controls.Find("pnlPestañaRecetas", true).Single().Controls.Find("grid", true).Single();
                    listadas = rejilla.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells.Cast<DataGridViewCell>().Single(c => c.OwningColumn.DataPropertyName == "denominacion").Value)).ToList();
                    f.BeginInvoke(new Action(f.Close));
                }
                else if (f is frmPrincipal && cerrada && !Application.OpenForms.OfType<frmEditarCliente>().Any())
                    f.BeginInvoke(new Action(f.Close));
            });

            // Under Mono the capture folder's default, the Windows Pictures known folder, is asked of Shell32,
            // which Linux lacks: that one Windows-only call fails, and nothing else.
            Assert.All(conductor.Errores, e => Assert.Contains("Shell32", Assert.IsType<DllNotFoundException>(e).Message));
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            // Sorted on one side only, since the grid's order is not checked; the medicines array
            // is already in order.
            Assert.Equal(medicamentos, listadas.OrderBy(m => m));
            DataTable guardadasCliente = Modelo.Factorias.Servicios.ServicioRecetasMedicas.obtenerRecetasMedicasCliente(null, 1, icodcli);
            Assert.Equal(medicamentos, guardadasCliente.Rows.Cast<DataRow>().Select(r => (string)r["denominacion"]).OrderBy(m => m));
            // A new company numbers its prescriptions from the shipped counter on: 1, then 2.
            Assert.Equal(new int?[] { 1, 2 }, guardadasCliente.Rows.Cast<DataRow>().Select(r => r["numero"] as int?).OrderBy(n => n));
            // Each took an official prescription of its own, which is now used.
            List<int> oficiales = guardadasCliente.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["id_recetaXML"])).Distinct().ToList();
            // Two distinct ids mean the prescriptions did not share an official prescription. Each
            // id is then looked up, and its dispensada must be 1.
            Assert.Equal(2, oficiales.Count);
            Assert.All(oficiales, id => Assert.Equal((short?)1, Modelo.Factorias.FactoriaDAOs.RecetasXMLDaoSqlServer.buscarRecetasxml(null, 1, id).dispensada));
        }
            /// <summary>
        /// A new prescription is saved as soon as an attachment is added to it (so the documents have an id to hang from);
        /// the patient chosen after that, by the patient field's selector, is the one the prescription is stored for.
        /// </summary>
        [Fact]
        public void ElPacienteElegidoTrasAdjuntarQuedaEnLaReceta()
        {
            string empresa = ObtenerConfiguracion.getConexionEmpresa(null, 1);
            // Created after the constructor's patient, so its code is one higher. Its name carries
            // the code, so the selector's name filter below is left with this client alone.
            int otro = Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(empresa, "SELECT ISNULL(MAX(icodcli), 0) + 1 FROM clientes"));
            string nombreOtro = "Marta Ríos " + otro;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO clientes (icodcli, snombrecli, tipobd) VALUES (@icodcli, @snombrecli, @tipobd)",
                new List<Parametro> { new Parametro(DbType.Int32, "icodcli", otro), new Parametro(DbType.String, "snombrecli", nombreOtro), new Parametro(DbType.Int32, "tipobd", 0) });
            // The prescription counter is put back afterwards, so the other case still numbers from the shipped counter.
            object contador = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(empresa, "SELECT contReceta FROM config");
            var conductor = new Conductor();
            bool enviado = false, abierto = false, cerrada = false;
            // paso numbers the steps from 0 to 7. Each branch checks it and moves it on, so a step
            // runs only once even when the same form comes back.
            int paso = 0;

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
                    f.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            AbrirFichasNet.abrirFichaCliente(AppContext.AppContext.ContextoUsu, icodcli);
                        }
                        catch (Exception e)
                        {
                            conductor.Errores.Add(e);
                        }
                    }));
                }
                else if (f is frmEditarCliente ficha && paso == 0)
                {
                    // Step 0 to 1: the Recetas tab is selected and a new prescription is asked
                    // for.
                    paso = 1;
                    var pestañas = Conductor.Control<XtraTabControl>(ficha, "tabPrincipal");
                    pestañas.SelectedTabPage = pestañas.TabPages.Cast<XtraTabPage>().Single(p => p.Name == "tabRecetas");
                    Alta(conductor, ficha);
                }
                else if (f is frmEditarReceta receta && paso == 1)
                {
                    // The medicine is typed, then an attachment is added on the Documentos tab: that saves the prescription.
                    paso = 2;
                    Conductor.Control<MNCampo>(receta, "cDenominacion").Valor = "Amoxicilina 500 mg";
                    var pestañas = Conductor.Control<XtraTabControl>(receta, "ctlPestañas");
                    pestañas.SelectedTabPage = pestañas.TabPages.Cast<XtraTabPage>().Single(p => p.Name == "tabDocumentos");
                    Control adjuntos = Conductor.Control<Control>(receta, "pnlRecetasAdjuntos1");
                    // Like the tab, the attachments panel shows either btnAltas or btnAltas2.
                    conductor.Pulsar(adjuntos.Controls.Find("btnAltas", true).Concat(adjuntos.Controls.Find("btnAltas2", true)).OfType<Button>().Single(b => b.Visible));
                }
                else if (f.GetType().Name == "frmSelecPlantilla" && paso == 2)
                {
                    // No document is printed from a template: the attachment's template list is cancelled.
                    paso = 3;
                    // The template list is matched by type name, and Cancelar is pressed only at
                    // step 2.
                    conductor.Pulsar(f, "btnCancelar");
                }
                else if (f is frmEditarReceta receta2 && paso == 3 && Application.OpenForms.Cast<Form>().All(o => o.GetType().Name != "frmSelecPlantilla"))
                {
                    // Step 3 waits until no template list is open, then presses the patient
                    // field's button; the next branch expects frmSeleccionarFicha from it.
                    paso = 4;
                    conductor.Pulsar(Conductor.Control<MNCampo>(receta2, "cPaciente").CampoBoton);
                }
                else if (f is frmSeleccionarFicha seleccion && f.Enabled && paso >= 4 && paso < 6)
                {
                    if (paso == 4)
                    {
                        paso = 5;
                        // The second patient was created with tipobd 0 rather than as a Paciente,
                        // so the clients' entry is chosen in cmbTipoBD before filtering by name.
                        // Later visits wait until SoloQueda finds only that name in the grid.
                        SeleccionTests.Elegir(Conductor.Control<ComboBox>(seleccion, "cmbTipoBD"), AppContext.AppContext.EtiquetasIni.EtiqClientes(true));
                        SeleccionTests.FiltrarPorNombre(seleccion, nombreOtro);
                    }
                    else if (SeleccionTests.SoloQueda(Conductor.Control<DataGridView>(seleccion, "gridClientes"), nombreOtro))
                    {
                        paso = 6;
                        conductor.Pulsar(seleccion, "btnSeleccionar");
                    }
                }
                else if (f is frmEditarReceta receta3 && paso == 6 && !Application.OpenForms.OfType<frmSeleccionarFicha>().Any())
                {
                    // Saved only after the selector has closed, so the chosen patient is already
                    // in the field.
                    paso = 7;
                    conductor.Pulsar(receta3, "btnGuardar");
                }
                else if (f is frmEditarCliente && paso == 7 && !Application.OpenForms.OfType<frmEditarReceta>().Any() && !cerrada)
                {
                    // Step 7 closes the file once no prescription form is open.
                    cerrada = true;
                    f.BeginInvoke(new Action(f.Close));
                }
                else if (f is frmPrincipal && cerrada && !Application.OpenForms.OfType<frmEditarCliente>().Any())
                    f.BeginInvoke(new Action(f.Close));
            });
            // Runs right after the run and before the assertions, so a failing assertion still
            // leaves the counter as it was; a null read is written back as DBNull.Value.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "UPDATE config SET contReceta = @contReceta",
                new List<Parametro> { new Parametro(DbType.Int32, "contReceta", contador ?? DBNull.Value) });

            Assert.All(conductor.Errores, e => Assert.Contains("Shell32", Assert.IsType<DllNotFoundException>(e).Message));
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            // One prescription, stored for the patient chosen last, none left on the first one.
            DataTable delOtro = Modelo.Factorias.Servicios.ServicioRecetasMedicas.obtenerRecetasMedicasCliente(null, 1, otro);
            // The second patient holds exactly the typed medicine, and the next check finds none
            // under the patient whose file it was started from.
            Assert.Equal(new[] { "Amoxicilina 500 mg" }, delOtro.Rows.Cast<DataRow>().Select(r => (string)r["denominacion"]));
            Assert.Empty(Modelo.Factorias.Servicios.ServicioRecetasMedicas.obtenerRecetasMedicasCliente(null, 1, icodcli).Rows);
        }
    }
}
