/*
 * End-to-end tests of a case file's action history, run against a SQL Server database through the
 * real windows. The constructor gives each test its own operator settings, its own subuser and a
 * new case file. Recorrer then drives the login, opens that case file and presses its Historial
 * button. Each test passes Recorrer a step callback that reacts to the forms handed to it, using
 * boolean flags so that each action happens once. When the callback returns true, all open windows
 * are closed, and the test checks the Conductor's errors and messages and then the stored rows.
 * Tests that change shared configuration undo those changes in a finally block so the other tests
 * see the defaults.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Expedientes;
using Comun.Historial;
using Controles;
using Controles.IxraLix;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Tests;
using Xunit;

namespace Comun.Tests
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// A case file's history: after the program's own login, AbrirFichasNet.abrirFichaExpediente opens the case file and
    /// its "Historial" button the action list (frmListaActuaciones); the list's own buttons add an action (Alta, the
    /// action editor), edit it (Modificar, a file imported in its Adjuntos tab) and remove one (Bajas, frmEliminarActuacion). The practice shows the history
    /// button in its case files, and the operator has a user for his actions and may edit and remove them.
    /// </summary>
    [Collection("SqlServer")]
    public class ActuacionesTests
    {
        /// <summary>
        /// Company number used for the connection string and for the ServicioHistorial and
        /// ServicioRecordatorios lookups; Year is the year of every case file these tests create
        /// and query.
        /// </summary>
        private const int Empresa = 1;
        private const int Year = 2025;

        /// <summary>
        /// Connection to company 1's database, where the case files, actions, attachments, workers
        /// and config live. Operator rows are written through the fixture's connection or the
        /// common-table connection instead.
        /// </summary>
        private readonly string empresa = ObtenerConfiguracion.getConexionEmpresa(null, Empresa);
        /// <summary>
        /// Number of the case file this instance's constructor inserted. xUnit builds a new
        /// instance for each test, so each test works on a fresh, empty case file.
        /// </summary>
        private readonly int inumexp;
        /// <summary>
        /// The logged-in operator's code, which is also used as his subuser code
        /// (subusu.icodsubusu, segexp.subusu, clientes.CodSubUSu).
        /// </summary>
        private readonly int codope;

        /// <summary>
        /// Preparar runs before any query here, so the operator lookup and the writes below see the
        /// database it prepares.
        /// </summary>
        public ActuacionesTests(ServidorSqlFixture servidor)
        {
            LoginTests.Preparar(servidor);
            codope = ServicioOperador.buscarOperador(null, LoginTests.OPERADOR, false).CodOpe;
            // Makes the operator his own subuser and sets siModHist and siBorHist, so the history
            // list lets him modify and remove actions.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(servidor.CadenaConexion, "UPDATE operador SET subususeg = @codope, siModHist = 1, siBorHist = 1 WHERE CodOpe = @codope",
                new List<Parametro> { new Parametro(DbType.Int32, "codope", codope) });
            // Inserts the subuser only when missing, because the constructor runs once per test
            // against the same database. Its name is the operator's, which is why the list's
            // usuario column is expected to show LoginTests.OPERADOR.
            if (FactoriaConexionSqlServer.ejecutarConsultaLectura(empresa, "SELECT icodsubusu FROM subusu WHERE icodsubusu = @icodsubusu",
                    new List<Parametro> { new Parametro(DbType.Int32, "icodsubusu", codope) }, null).Rows.Count == 0)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO subusu (icodsubusu, nombre) VALUES (@icodsubusu, @nombre)",
                    new List<Parametro> { new Parametro(DbType.Int32, "icodsubusu", codope), new Parametro(DbType.String, "nombre", LoginTests.OPERADOR) });
            // The company shows the "Historial" button in its case files.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "UPDATE config SET bbtnhistoexp = 1", new List<Parametro>());
            // The next free number for the year: MAX + 1, with ISNULL making it 1 when the year
            // has no case files. For example, with 2025 case files up to 7, this test uses 8. The
            // "SqlServer" collection keeps these tests from running in parallel, so two
            // constructors cannot pick the same number.
            inumexp = Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(empresa, "SELECT ISNULL(MAX(inumexp), 0) + 1 FROM expedien WHERE iyear = @iyear",
                new List<Parametro> { new Parametro(DbType.Int32, "iyear", Year) }));
            // The visible case-file code (expediente) is the number itself, and the client is 0.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO expedien (inumexp, iyear, expediente, descripcion, codcliente) VALUES (@inumexp, @iyear, @inumexp, @descripcion, 0)",
                new List<Parametro> { new Parametro(DbType.Int32, "inumexp", inumexp), new Parametro(DbType.Int32, "iyear", Year), new Parametro(DbType.String, "descripcion", "Reclamación de cantidad") });
        }

        /// <summary>Goes through the login, the case file and its Historial button; then hands the action list and the other windows to paso.</summary>
        private Conductor Recorrer(Func<Conductor, Form, bool> paso)
        {
            // The flags make each branch act once, however often the same form comes back to the
            // callback.
            var conductor = new Conductor();
            bool enviado = false, abierta = false, historial = false, terminado = false;
            Form principal = null;

            // login gets a factory for a bare "Programa" main window. It is kept in principal so
            // the callback can tell it apart from the dialogs.
            conductor.Ejecutar(() => AppContext.AppContext.login(() => principal = new Form { Text = "Programa" }), f =>
            {
                // The login window: credentials are sent the first time it appears.
                if (f is frmLoginWelleTo login && !enviado)
                {
                    enviado = true;
                    LoginTests.Entrar(conductor, login, LoginTests.OPERADOR, LoginTests.CLAVE);
                }
                else if (f == principal && !abierta)
                {
                    // Once the main window appears, opening the case file is posted with
                    // BeginInvoke, so it runs later on that window's thread instead of inside this
                    // callback.
                    abierta = true;
                    f.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            // An exception in the posted call is recorded in Errores, which every
                            // test asserts is empty.
                            AbrirFichasNet.abrirFichaExpediente(AppContext.AppContext.ContextoUsu, inumexp, Year);
                        }
                        catch (Exception e)
                        {
                            conductor.Errores.Add(e);
                        }
                    }));
                }
                else if (f is frmEditarExpediente ficha && ficha.Initialized() && !historial)
                {
                    historial = true;
                    conductor.Pulsar(ficha, "btnHistorial");
                }
                else if (f != principal && !(f is frmEditarExpediente) && !terminado && paso(conductor, f))
                {
                    terminado = true;
                    // The open forms are copied with ToList, because closing changes
                    // Application.OpenForms. They are closed in reverse order, last opened first,
                    // each close posted to its own form's thread.
                    foreach (Form abierto in Application.OpenForms.Cast<Form>().Reverse().ToList())
                        abierto.BeginInvoke(new Action(abierto.Close));
                }
            });
            // Returned so the test can check Errores, Mensajes and Agotado.
            return conductor;
        }

        /// <summary>Clicks one of the list window's own buttons (the panel inside has buttons of the same names).</summary>
        private static void PulsarEnLista(Conductor conductor, frmListaActuaciones lista, string boton)
        {
            // The list form contains a panel with buttons of the same names. Only the one whose
            // parent is flowBotones is pressed, and Single throws if there is not exactly one.
            conductor.Pulsar((Button)lista.Controls.Find(boton, true).Single(b => b.Parent.Name == "flowBotones"));
        }

        /// <summary>
        /// Reads the ids of this case file's actions and loads each through ServicioHistorial, so
        /// the assertions see the action as the program reads it back.
        /// </summary>
        private List<segexp> Guardadas() =>
            FactoriaConexionSqlServer.ejecutarConsultaLectura(empresa, "SELECT id FROM segexp WHERE inumexp = @inumexp AND iyear = @iyear",
                new List<Parametro> { new Parametro(DbType.Int32, "inumexp", inumexp), new Parametro(DbType.Int32, "iyear", Year) }).Rows.Cast<DataRow>()
                .Select(r => ServicioHistorial.buscarActuacionExpediente(null, Empresa, Convert.ToInt32(r["id"]))).ToList();

        /// <summary>
        /// The action list's grid, which the tests read to know when the list has refreshed.
        /// </summary>
        private static DataGridView Rejilla(frmListaActuaciones lista) => Conductor.Control<DataGridView>(lista, "gridActuaciones");

        /// <summary>
        /// Finds the cell by its column's DataPropertyName and returns the text the grid displays,
        /// such as "12/06/2025" rather than the DateTime.
        /// </summary>
        private static string Celda(DataGridViewRow fila, string campo) =>
            Convert.ToString(fila.Cells.Cast<DataGridViewCell>().Single(c => c.OwningColumn.DataPropertyName == campo).FormattedValue);

        /// <summary>Types into a field as the user does: it gets the focus, takes the text and loses the focus to the next field.</summary>
        private static void Escribir(Form editor, Control campo, string texto, Control siguiente)
        {
            // Mirrors the user's focus changes: focus on the field, set the text, then move focus
            // on. Without the last step, whatever the editor does when the field is left would not
            // run.
            editor.ActiveControl = campo;
            campo.Text = texto;
            editor.ActiveControl = siguiente;
        }

        [Fact]
        public void UnaActuacionDadaDeAltaEnLaListaSeMuestraConFechaUsuarioYDuracionYSeModifica()
        {
            // Steps happen in this order: alta, rellenada (new action saved), modificar, importar,
            // elegido (file chosen), cambiada (modified action saved). Each flag gates the next
            // branch.
            bool alta = false, rellenada = false, modificar = false, importar = false, elegido = false, cambiada = false;
            List<string> mostrada = null, modificada = null;
            frmEditarActuacion nueva = null;
            // A unique temporary folder keeps the file name fixed. The attachment's description
            // ("Borrador de la demanda") and its path ending are asserted from this name.
            string fichero = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "Borrador de la demanda.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(fichero));
            File.WriteAllText(fichero, "Borrador");

            Conductor conductor = Recorrer((c, f) =>
            {
                // The list is handled only while no action editor is open, because it is handed to
                // the callback while an editor is showing too.
                if (f is frmListaActuaciones lista && !Application.OpenForms.OfType<frmEditarActuacion>().Any())
                {
                    DataGridView rejilla = Rejilla(lista);
                    if (!alta)
                    {
                        alta = true;
                        PulsarEnLista(c, lista, "btnAltas");
                    }
                    else if (rellenada && !modificar && rejilla.Rows.Count == 1)
                    {
                        modificar = true;
                        DataGridViewRow fila = rejilla.Rows[0];
                        mostrada = new List<string> { Celda(fila, "dfechaact"), Celda(fila, "sactuacion"), Celda(fila, "usuario"), Celda(fila, "tiempo"), Celda(fila, "horainiact"), Celda(fila, "horafinact") };
                        rejilla.ClearSelection();
                        fila.Selected = true;
                        PulsarEnLista(c, lista, "btnModificar");
                    }
                    else if (cambiada && rejilla.Rows.Count == 1 && Celda(rejilla.Rows[0], "sactuacion") != mostrada[1])
                    {
                        // Captured here and compared at the end, after the windows are closed.
                        modificada = new List<string> { Celda(rejilla.Rows[0], "sactuacion"), Celda(rejilla.Rows[0], "tiempo") };
                        return true;
                    }
                }
                else if (f is frmEditarActuacion editor && !rellenada)
                {
                    rellenada = true;
                    nueva = editor;
                    MNCampo descripcion = Conductor.Control<MNCampo>(editor, "mnTxtDescripcion");
                    MNCampo tipo = Conductor.Control<MNCampo>(editor, "mnCbxTipoActuacion");
                    // 12 June 2025, start 10:00:00, duration 01:30. The expected results are
                    // tiempo 5400 (90 minutes × 60 seconds) and end time 11:30 (10:00 plus 1:30).
                    Conductor.Control<MNCampo>(editor, "mnDtActuacion").Valor = new DateTime(2025, 6, 12);
                    Escribir(editor, descripcion.CampoTextoGrande, "Presentación de la demanda", tipo.CampoCombo);
                    // The type is set on the combo directly, with no focus change, after focus has
                    // already been moved onto it.
                    tipo.CampoCombo.Text = "Escrito";
                    Escribir(editor, Conductor.Control<MNCampo>(editor, "mnTxtHoraInicio").CampoTiempo, "10:00:00", tipo.CampoCombo);
                    Escribir(editor, Conductor.Control<MNCampo>(editor, "mnTxtTiempo").CampoTiempo, "01:30", tipo.CampoCombo);
                    c.Pulsar(editor, "btnAceptar");
                }
                else if (f is frmEditarActuacion abierta && abierta != nueva && !importar)
                {
                    // The action's Adjuntos tab: Importar asks for the file.
                    importar = true;
                    var pestañas = Conductor.Control<TabControl>(abierta, "tabGrupos");
                    pestañas.SelectedTab = pestañas.TabPages.Cast<TabPage>().Single(t => t.Name == "tabAdjuntos");
                    Control adjuntos = Conductor.Control<Control>(abierta, "pnlPestañaDocumentacion");
                    // The panel has btnImportar or btnImportar2; the first visible one is pressed.
                    c.Pulsar(adjuntos.Controls.Find("btnImportar", true).Concat(adjuntos.Controls.Find("btnImportar2", true)).OfType<Button>().First(b => b.Visible));
                }
                else if (f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm" && importar && !elegido)
                {
                    elegido = true;
                    // The path goes into the dialog's single editable (DropDown) combo, the
                    // file-name box. Accepting is posted, so the click runs after this callback
                    // returns.
                    f.Controls.OfType<ComboBox>().Single(b => b.DropDownStyle == ComboBoxStyle.DropDown).Text = fichero;
                    f.BeginInvoke(new Action(((Button)f.AcceptButton).PerformClick));
                }
                else if (f is frmEditarActuacion editada && editada != nueva && !cambiada && elegido
                    && ((DataGridView)Conductor.Control<Control>(editada, "pnlPestañaDocumentacion").Controls.Find("grid", true).Single()).Rows.Count == 1)
                {
                    // The imported file listed in the tab.
                    cambiada = true;
                    MNCampo descripcion = Conductor.Control<MNCampo>(editada, "mnTxtDescripcion");
                    Escribir(editada, descripcion.CampoTextoGrande, "Presentación de la demanda y de los documentos", Conductor.Control<MNCampo>(editada, "mnCbxTipoActuacion").CampoCombo);
                    c.Pulsar(editada, "btnAceptar");
                }
                // False keeps Recorrer waiting for further windows.
                return false;
            });

            Assert.Empty(conductor.Errores);
            // Mensajes would hold any message shown during the run; none is expected in this flow.
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            // The row as first listed: the date formatted as day/month/year, the operator's name
            // as user, 5400 seconds, and the 10:00 start with the computed 11:30 end.
            Assert.Equal(new[] { "12/06/2025", "Presentación de la demanda", LoginTests.OPERADOR, "5400", "10:00", "11:30" }, mostrada);
            // Modifying only the description leaves the duration at 5400.
            Assert.Equal(new[] { "Presentación de la demanda y de los documentos", "5400" }, modificada);

            // Still exactly one stored action, so Modificar updated the action instead of adding a
            // second one.
            segexp guardada = Assert.Single(Guardadas());
            Assert.Equal("Presentación de la demanda y de los documentos", guardada.sactuacion);
            Assert.Equal(new DateTime(2025, 6, 12), guardada.dfechaact);
            Assert.Equal("Escrito", guardada.tipo);
            Assert.Equal(codope, guardada.subusu);
            Assert.Equal(5400, guardada.tiempo);
            // Only the time of day is compared; the date part of the stored times is not checked.
            Assert.Equal(new TimeSpan(10, 0, 0), guardada.horainiact.Value.TimeOfDay);
            Assert.Equal(new TimeSpan(11, 30, 0), guardada.horafinact.Value.TimeOfDay);
            // The file imported in the Adjuntos tab of the action being modified is the action's attachment.
            DataRow adjunto = Assert.Single(FactoriaConexionSqlServer.ejecutarConsultaLectura(empresa, "SELECT descripcion, dfechaactuacion, lineaactu, imagen FROM expimage WHERE inumexp = @inumexp AND iyear = @iyear",
                new List<Parametro> { new Parametro(DbType.Int32, "inumexp", inumexp), new Parametro(DbType.Int32, "iyear", Year) }).Rows.Cast<DataRow>());
            // The attachment is tied to the action by date and line (dfechaactuacion, lineaactu),
            // and its description is the file name without its extension.
            Assert.Equal("Borrador de la demanda", adjunto["descripcion"]);
            Assert.Equal(guardada.dfechaact, adjunto["dfechaactuacion"]);
            Assert.Equal(guardada.linea, adjunto["lineaactu"]);
            Assert.EndsWith("Borrador de la demanda.txt", (string)adjunto["imagen"]);
        }

        [Fact]
        public void UnaActuacionSeEliminaDesdeLaLista()
        {
            foreach (var (fecha, descripcion) in new[] { (new DateTime(2025, 6, 12), "Presentación de la demanda"), (new DateTime(2025, 9, 20), "Vista oral en el juzgado 3") })
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO segexp (inumexp, iyear, dfechaact, linea, sactuacion, tipo, subusu, tiempo) VALUES (@inumexp, @iyear, @dfechaact, 1, @sactuacion, 'Escrito', @subusu, 3600)",
                    new List<Parametro>
                    {
                        new Parametro(DbType.Int32, "inumexp", inumexp), new Parametro(DbType.Int32, "iyear", Year), new Parametro(DbType.DateTime, "dfechaact", fecha),
                        new Parametro(DbType.String, "sactuacion", descripcion), new Parametro(DbType.Int32, "subusu", codope)
                    });
            bool baja = false, confirmada = false;
            List<string> quedan = null;

            Conductor conductor = Recorrer((c, f) =>
            {
                if (f is frmListaActuaciones lista && !Application.OpenForms.OfType<frmEliminarActuacion>().Any())
                {
                    DataGridView rejilla = Rejilla(lista);
                    // Waits until both seeded rows are listed, then selects only "Vista oral en el
                    // juzgado 3" and presses Bajas.
                    if (!baja && rejilla.Rows.Count == 2)
                    {
                        baja = true;
                        rejilla.ClearSelection();
                        rejilla.Rows.Cast<DataGridViewRow>().Single(r => Celda(r, "sactuacion") == "Vista oral en el juzgado 3").Selected = true;
                        PulsarEnLista(c, lista, "btnBajas");
                    }
                    else if (confirmada && rejilla.Rows.Count == 1)
                    {
                        quedan = rejilla.Rows.Cast<DataGridViewRow>().Select(r => Celda(r, "sactuacion")).ToList();
                        return true;
                    }
                }
                else if (f is frmEliminarActuacion eliminar && !confirmada)
                {
                    confirmada = true;
                    c.Pulsar(eliminar, "btnAceptar");
                }
                return false;
            });

            Assert.Empty(conductor.Errores);
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            // The list and the database both keep only the other action.
            Assert.Equal(new[] { "Presentación de la demanda" }, quedan);
            Assert.Equal("Presentación de la demanda", Assert.Single(Guardadas()).sactuacion);
        }

        [Fact]
        public void UnaActuacionAntesDelPrimerTramoDeUnHorarioPartidoAvisaDeQueEstaFueraDelHorario()
        {
            // The operator's user is a worker whose Thursdays run 12:00-14:00 and 16:00-20:00, and the practice checks
            // new actions against the working hours.
            int trabajador = Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(empresa, "SELECT ISNULL(MAX(icodcli), 0) + 1 FROM clientes"));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO clientes (icodcli, snombrecli, tipobd, CodSubUSu, bnocrearactuhorario) VALUES (@icodcli, @snombrecli, 1, @codope, 1)",
                new List<Parametro> { new Parametro(DbType.Int32, "icodcli", trabajador), new Parametro(DbType.String, "snombrecli", LoginTests.OPERADOR), new Parametro(DbType.Int32, "codope", codope) });
            // Working hours are stored as DateTimes on 30 December 1899; only the hour matters
            // here.
            DateTime hora(int h) => new DateTime(1899, 12, 30, h, 0, 0);
            // idia 4 holds two spans, 12:00–14:00 and 16:00–20:00; 12 June 2025, the date used
            // below, is a Thursday.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO TimeEmployed (icodcli, idia, horaini1, horafin1, horaini2, horafin2) VALUES (@icodcli, 4, @horaini1, @horafin1, @horaini2, @horafin2)",
                new List<Parametro>
                {
                    new Parametro(DbType.Int32, "icodcli", trabajador), new Parametro(DbType.DateTime, "horaini1", hora(12)), new Parametro(DbType.DateTime, "horafin1", hora(14)),
                    new Parametro(DbType.DateTime, "horaini2", hora(16)), new Parametro(DbType.DateTime, "horafin2", hora(20))
                });
            // Turns on the working-hours check. The finally block turns it off and removes the
            // worker and his hours, so the other tests add actions without that check.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "UPDATE config SET bverhorariolab = 1", new List<Parametro>());
            try
            {
                bool alta = false, rellenada = false;
                Conductor conductor = Recorrer((c, f) =>
                {
                    if (f is frmListaActuaciones lista && !Application.OpenForms.OfType<frmEditarActuacion>().Any())
                    {
                        if (!alta)
                        {
                            alta = true;
                            PulsarEnLista(c, lista, "btnAltas");
                        }
                        else if (rellenada && Rejilla(lista).Rows.Count == 1)
                            return true;
                    }
                    else if (f is frmEditarActuacion editor && !rellenada)
                    {
                        // Thursday 12 June 2025, 10:00 to 11:30: before the first span opens.
                        rellenada = true;
                        MNCampo tipo = Conductor.Control<MNCampo>(editor, "mnCbxTipoActuacion");
                        Conductor.Control<MNCampo>(editor, "mnDtActuacion").Valor = new DateTime(2025, 6, 12);
                        Escribir(editor, Conductor.Control<MNCampo>(editor, "mnTxtDescripcion").CampoTextoGrande, "Reunión con el cliente", tipo.CampoCombo);
                        tipo.CampoCombo.Text = "Escrito";
                        Escribir(editor, Conductor.Control<MNCampo>(editor, "mnTxtHoraInicio").CampoTiempo, "10:00:00", tipo.CampoCombo);
                        Escribir(editor, Conductor.Control<MNCampo>(editor, "mnTxtTiempo").CampoTiempo, "01:30", tipo.CampoCombo);
                        // Message boxes are answered by their text: Yes for the out-of-hours
                        // warning, OK for anything else. The action runs 10:00–11:30, which ends
                        // before the 12:00 span opens, so the warning is expected, and answering
                        // Yes still lets the action be saved.
                        c.Respuesta = texto => texto.Contains("fuera del horario laboral") ? DialogResult.Yes : DialogResult.OK;
                        c.Pulsar(editor, "btnAceptar");
                    }
                    return false;
                });

                Assert.Empty(conductor.Errores);
                Assert.False(conductor.Agotado);
                // Exactly one message is shown, and it is that warning.
                Assert.Contains("fuera del horario laboral", Assert.Single(conductor.Mensajes));
                Assert.Equal("Reunión con el cliente", Assert.Single(Guardadas()).sactuacion);
            }
            finally
            {
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "UPDATE config SET bverhorariolab = 0", new List<Parametro>());
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "DELETE FROM TimeEmployed WHERE icodcli = @icodcli", new List<Parametro> { new Parametro(DbType.Int32, "icodcli", trabajador) });
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "DELETE FROM clientes WHERE icodcli = @icodcli", new List<Parametro> { new Parametro(DbType.Int32, "icodcli", trabajador) });
            }
        }

        [Fact]
        public void AceptarLaVisualizacionAgrupadaConservaLasPestanasDeLaOtraAgrupacion()
        {
            // The operator has a history tab for the deadline kind "Vencimiento"; the grouping dialog opens on the action types.
            string comun = ObtenerConfiguracion.getConexionTablaComun(null);
            // Clears the operator's tabs first, so a leftover row cannot make the Single assertion
            // below fail.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(comun, "DELETE FROM pestanasvisibleshistorial WHERE icodope = @icodope",
                new List<Parametro> { new Parametro(DbType.Int32, "icodope", codope) });
            // A tab with tipobd -1 for the type "Vencimiento"; after the dialog is accepted it
            // must still be there unchanged.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(comun, "INSERT INTO pestanasvisibleshistorial (campo, descripcion, icodope, iorden, tipobd) VALUES ('tipo', 'Vencimiento', @icodope, 1, -1)",
                new List<Parametro> { new Parametro(DbType.Int32, "icodope", codope) });
            bool agrupar = false, aceptada = false;
            try
            {
                Conductor conductor = Recorrer((c, f) =>
                {
                    // This branch does not wait for the editor check the other tests use, because
                    // no editor is opened here.
                    if (f is frmListaActuaciones lista && !agrupar)
                    {
                        agrupar = true;
                        // The grouped-history menu item is a private field read through
                        // reflection. If it is renamed, GetField returns null and this line
                        // throws.
                        var menu = (ToolStripMenuItem)typeof(frmListaActuaciones).GetField("mnuHistorialAgrupado", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(lista);
                        // The click is posted, and any exception goes into Errores, so the dialog
                        // it opens reaches the callback on a later call.
                        lista.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                menu.PerformClick();
                            }
                            catch (Exception e)
                            {
                                c.Errores.Add(e);
                            }
                        }));
                    }
                    else if (f is frmVisualizacionHistorial visualizacion && !aceptada)
                    {
                        aceptada = true;
                        c.Pulsar(visualizacion, "btnAceptar");
                    }
                    else if (f is frmListaActuaciones && aceptada && !Application.OpenForms.OfType<frmVisualizacionHistorial>().Any())
                        return true;
                    return false;
                });

                Assert.Empty(conductor.Errores);
                Assert.Empty(conductor.Mensajes);
                Assert.False(conductor.Agotado);
                Assert.True(aceptada);
                DataRow pestana = Assert.Single(FactoriaConexionSqlServer.ejecutarConsultaLectura(comun, "SELECT campo, descripcion FROM pestanasvisibleshistorial WHERE icodope = @icodope AND tipobd = -1",
                    new List<Parametro> { new Parametro(DbType.Int32, "icodope", codope) }).Rows.Cast<DataRow>());
                Assert.Equal("tipo", pestana["campo"]);
                Assert.Equal("Vencimiento", pestana["descripcion"]);
            }
            finally
            {
                // The dialog turned the operator's grouped history on; the other tests list it ungrouped.
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(comun, "UPDATE operador SET bpestanaagrupadahist = 0 WHERE CodOpe = @codope",
                    new List<Parametro> { new Parametro(DbType.Int32, "codope", codope) });
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(comun, "DELETE FROM pestanasvisibleshistorial WHERE icodope = @icodope",
                    new List<Parametro> { new Parametro(DbType.Int32, "icodope", codope) });
            }
        }

        [Fact]
        public void QuitarLaSolicitudDeValoracionDeUnaActuacionSeGuarda()
        {
            // The practice and the operator see the valuations tab; the stored action asks the client for a valuation.
            string comun = ObtenerConfiguracion.getConexionTablaComun(null);
            // Turns on the valuations module for both the company and the operator. The seeded
            // action has emailCliRealizarActuacion = 1, its valuation request.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "UPDATE config SET bVerModuloValoracionesServicio = 1", new List<Parametro>());
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(comun, "UPDATE operador SET bMostrarModValoraciones = 1 WHERE CodOpe = @codope",
                new List<Parametro> { new Parametro(DbType.Int32, "codope", codope) });
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO segexp (inumexp, iyear, dfechaact, linea, sactuacion, tipo, subusu, tiempo, emailCliRealizarActuacion) VALUES (@inumexp, @iyear, @dfechaact, 1, 'Vista oral', 'Escrito', @subusu, 3600, 1)",
                new List<Parametro> { new Parametro(DbType.Int32, "inumexp", inumexp), new Parametro(DbType.Int32, "iyear", Year), new Parametro(DbType.DateTime, "dfechaact", new DateTime(2025, 6, 12)), new Parametro(DbType.Int32, "subusu", codope) });
            bool modificar = false, quitada = false;
            try
            {
                Conductor conductor = Recorrer((c, f) =>
                {
                    if (f is frmListaActuaciones lista && !Application.OpenForms.OfType<frmEditarActuacion>().Any())
                    {
                        DataGridView rejilla = Rejilla(lista);
                        // Opens the single seeded action with Modificar.
                        if (!modificar && rejilla.Rows.Count == 1)
                        {
                            modificar = true;
                            rejilla.ClearSelection();
                            rejilla.Rows[0].Selected = true;
                            PulsarEnLista(c, lista, "btnModificar");
                        }
                        else if (quitada)
                            return true;
                    }
                    else if (f is frmEditarActuacion editor && !quitada)
                    {
                        // Single throws if the checkbox is missing or appears twice.
                        var solicitud = (CheckBox)editor.Controls.Find("chkSolicitudValoracionesActuacionClienteRealizada", true).Single();
                        // Until the editor shows the box ticked, the stored request has not been
                        // loaded yet, so this call does nothing and waits for a later one.
                        if (!solicitud.Checked) return false;
                        quitada = true;
                        solicitud.Checked = false;
                        c.Pulsar(editor, "btnAceptar");
                    }
                    return false;
                });

                Assert.Empty(conductor.Errores);
                Assert.Empty(conductor.Mensajes);
                Assert.False(conductor.Agotado);
                Assert.True(quitada);
                // A null stored value counts as 0, so either null or 0 passes.
                Assert.Equal(0, Assert.Single(Guardadas()).emailCliRealizarActuacion ?? 0);
            }
            finally
            {
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "UPDATE config SET bVerModuloValoracionesServicio = 0", new List<Parametro>());
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(comun, "UPDATE operador SET bMostrarModValoraciones = 0 WHERE CodOpe = @codope",
                    new List<Parametro> { new Parametro(DbType.Int32, "codope", codope) });
            }
        }

        [Fact]
        public void UnRecordatorioWordAlAbogadoSoloDeActuacionesConFechaYTipoSeGuardaConEseTipo()
        {
            // One seeded action to attach the reminder to.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO segexp (inumexp, iyear, dfechaact, linea, sactuacion, tipo, subusu, tiempo) VALUES (@inumexp, @iyear, @dfechaact, 1, 'Vista oral', 'Escrito', @subusu, 3600)",
                new List<Parametro> { new Parametro(DbType.Int32, "inumexp", inumexp), new Parametro(DbType.Int32, "iyear", Year), new Parametro(DbType.DateTime, "dfechaact", new DateTime(2025, 6, 12)), new Parametro(DbType.Int32, "subusu", codope) });
            bool modificar = false, guardada = false;

            Conductor conductor = Recorrer((c, f) =>
            {
                if (f is frmListaActuaciones lista && !Application.OpenForms.OfType<frmEditarActuacion>().Any())
                {
                    DataGridView rejilla = Rejilla(lista);
                    if (!modificar && rejilla.Rows.Count == 1)
                    {
                        modificar = true;
                        rejilla.ClearSelection();
                        rejilla.Rows[0].Selected = true;
                        PulsarEnLista(c, lista, "btnModificar");
                    }
                    else if (guardada)
                        return true;
                }
                else if (f is frmEditarActuacion editor && !guardada)
                {
                    // The lawyer's Word reminder, a day before, with only the actions with a date and type (the list's second option).
                    guardada = true;
                    // Sets the reminder controls directly, with no focus changes: a Word reminder
                    // to the lawyer with template "Señalamiento.docx".
                    Conductor.Control<CheckBox>(editor, "chkRecordatorioWordAbogado").Checked = true;
                    Conductor.Control<TextBox>(editor, "txtRecordatorioWordAbo").Text = "Señalamiento.docx";
                    Conductor.Control<MNCheckedComboBoxEdit>(editor, "cbxAvisoWordAbo").EditValue = "1 día";
                    // Index 1 selects the second entry of the inclusion list, which the comment
                    // above describes as only actions with a date and type.
                    Conductor.Control<ComboBox>(editor, "cbxIncluirWordAbo").SelectedIndex = 1;
                    c.Pulsar(editor, "btnAceptar");
                }
                return false;
            });

            Assert.Empty(conductor.Errores);
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            // The reminder is looked up by the stored action's id with origin ActuacionExpediente,
            // and exactly one must exist.
            Recordatorio recordatorio = Assert.Single(ServicioRecordatorios.BuscarListaRecordatoriosDeActuacion(null, Empresa, Assert.Single(Guardadas()).id, OrigenRecordatorio.ActuacionExpediente));
            Assert.Equal(DestinatarioRecordatorio.Abogado, recordatorio.TipoDestinatario);
            Assert.Equal(TipoRecordatorios.Word, recordatorio.TipoRecordatorio);
            // The delay is stored as the position of "1 día" in AuxRecordatorios.PERIODOS, not as
            // text.
            Assert.Equal(Array.IndexOf(AuxRecordatorios.PERIODOS, "1 día"), recordatorio.PlazoEnvio);
            Assert.Equal("Señalamiento.docx", recordatorio.Plantilla);
        }
    }
}
