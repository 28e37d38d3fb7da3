/*
 * Drives the agenda window through the real login. It checks that an appointment made on a
 * selected scheduler slot is stored with the slot's hours and can then be edited and removed. It
 * also checks that an appointment made in the full editor is stored on the client picked there.
 * Each test hands Conductor.Ejecutar a start action and a callback that receives a form on each
 * call. The callback is a chain of branches, each guarded by a boolean flag, so every step fires
 * once and only after the flags of the steps before it are set. Stored rows are read back through
 * ServicioHistorial for the operator and the slot's day, both during the run and after it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Comun.Agenda;
using Comun.Historial;
using Controles;
using DevExpress.XtraScheduler;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Tests;
using Xunit;

namespace Comun.Tests
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// An appointment in the agenda window (frmAgenda, the main window after the program's own login): the user picks the
    /// day in its calendar, selects a slot of the scheduler and presses Alta (quick entry by default); the appointment is
    /// stored with the slot's start and end for the operator's user, and the agenda shows it. Selected in the agenda, it is
    /// edited (Modificar, the action editor) and removed (Baja, frmEliminarActuacion), as the operator may.
    /// </summary>
    [Collection("SqlServer")]
    public class AgendaTests
    {
        /// <summary>
        /// Linea finds the appointment in the scheduler by these descriptions; the edited one is a
        /// longer text, so the branch waiting for it cannot match the original line.
        /// </summary>
        private const string DESCRIPCION = "Reunión con NURIA BLANCO";
        private const string CAMBIADA = "Reunión con NURIA BLANCO y su gestor";
        /// <summary>
        /// Inicio to Fin is a 45-minute slot, 10:00 to 10:45, so the stored tiempo is expected as
        /// 45 * 60 = 2700.
        /// </summary>
        private static readonly DateTime Inicio = new DateTime(2025, 3, 11, 10, 0, 0);
        private static readonly DateTime Fin = Inicio.AddMinutes(45);
        /// <summary>
        /// The operator's code serves both as the appointment's user (subusu) and as the only user
        /// Citas asks for.
        /// </summary>
        private readonly int codope;

        /// <summary>
        /// xUnit builds a new instance for each test, so the grants and the subusu row are set up
        /// again before each one. The row is inserted only when missing, so repeated runs against
        /// the same database add no duplicate.
        /// </summary>
        public AgendaTests(ServidorSqlFixture servidor)
        {
            LoginTests.Preparar(servidor);
            // Read after Preparar, because the lookup needs the operator it sets up, and before
            // the update below, which needs this code.
            codope = ServicioOperador.buscarOperador(null, LoginTests.OPERADOR, false).CodOpe;
            // The operator may modify and remove actions.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(servidor.CadenaConexion, "UPDATE operador SET siModHist = 1, siBorHist = 1 WHERE CodOpe = @codope",
                new List<Parametro> { new Parametro(DbType.Int32, "codope", codope) });
            // This is the connection of company 1, the same company every later read asks for.
            string empresa = ObtenerConfiguracion.getConexionEmpresa(null, 1);
            // With no client or case file chosen, the appointment goes to the practice's own record, client 0, for the operator's user.
            if (FactoriaConexionSqlServer.ejecutarConsultaLectura(empresa, "SELECT icodsubusu FROM subusu WHERE icodsubusu = @icodsubusu",
                    new List<Parametro> { new Parametro(DbType.Int32, "icodsubusu", codope) }, null).Rows.Count == 0)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO subusu (icodsubusu, nombre) VALUES (@icodsubusu, @nombre)",
                    new List<Parametro> { new Parametro(DbType.Int32, "icodsubusu", codope), new Parametro(DbType.String, "nombre", LoginTests.OPERADOR) });
        }

        /// <summary>
        /// The date range starts and ends on Inicio's day, so only this operator's appointments of
        /// that day are counted. The Assert.Single and Assert.Empty checks below rely on nothing
        /// else being scheduled there.
        /// </summary>
        private List<DataRow> Citas() =>
            ServicioHistorial.ObtenerActuacionesAgendadas(null, 1, new[] { codope }, Inicio.Date, Inicio.Date).Rows.Cast<DataRow>().ToList();

        /// <summary>The scheduler's line of the appointment with that description, if the agenda shows it.</summary>
        private static ListViewItem Linea(SchedulerControl agenda, string descripcion) =>
            agenda.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().SingleOrDefault(i => Equals(((Appointment)i.Tag).CustomFields["sactuacion"], descripcion));

        /// <summary>
        /// Find searches the whole control tree, and the Parent check keeps only buttons sitting
        /// directly in flpBotones. Single fails the test if there is none or more than one.
        /// </summary>
        private static void PulsarEnAgenda(Conductor conductor, frmAgenda agenda, string boton)
        {
            conductor.Pulsar((Button)agenda.Controls.Find(boton, true).Single(b => b.Parent.Name == "flpBotones"));
        }

        [Fact]
        public void UnaCitaDeUnHuecoDeLaAgendaSeGuardaConSusHorasSeModificaYSeElimina()
        {
            // Each flag marks one step as done. creadas and modificadas keep the stored rows as
            // they were just before Modificar and just before Baja.
            var conductor = new Conductor();
            bool enviado = false, alta = false, rellenada = false, modificar = false, cambiada = false, baja = false, confirmada = false;
            frmAgenda agenda = null;
            List<DataRow> creadas = null, modificadas = null;

            // The factory stores the new frmAgenda in agenda, so later calls can recognise it with
            // f == agenda.
            conductor.Ejecutar(() => AppContext.AppContext.login(() => agenda = new frmAgenda()), f =>
            {
                // True only when no other form is visible, so the agenda branches wait until the
                // quick entry, the editor or the delete dialog has gone.
                bool sola = Application.OpenForms.Cast<Form>().Count(v => v.Visible) == 1;
                // Null until the agenda exists; the scheduler lives inside the panel named
                // scpAgenda.
                SchedulerControl planificador = agenda?.Controls.Find("scpAgenda", true).OfType<SchedulerControlPanel>().Single().SchedulerControl;
                if (f is frmLoginWelleTo login && !enviado)
                {
                    enviado = true;
                    LoginTests.Entrar(conductor, login, LoginTests.OPERADOR, LoginTests.CLAVE);
                }
                else if (f == agenda && sola && !alta)
                {
                    alta = true;
                    // The navigator's day is set before the selection, so the active view shows
                    // the slot's day when the 10:00–10:45 interval is selected.
                    Conductor.Control<DateNavigator>(agenda, "dateNavigator").DateTime = Inicio.Date;
                    planificador.ActiveView.SetSelection(new TimeInterval(Inicio, Fin), null);
                    PulsarEnAgenda(conductor, agenda, "btnAlta");
                }
                else if (f.Text == "Actuación rápida" && !rellenada)
                {
                    // The quick entry form is recognised only by its caption.
                    rellenada = true;
                    Conductor.Control<MNCampo>(f, "mncDescripcion").Valor = DESCRIPCION;
                    conductor.Pulsar(f, "btnAlta");
                }
                else if (f == agenda && sola && rellenada && !modificar && Linea(planificador, DESCRIPCION) != null)
                {
                    // Reached once the new line is listed; the stored rows are read now, while the
                    // original description still stands.
                    modificar = true;
                    creadas = Citas();
                    // The line must be selected for Modificar to act on this appointment.
                    Linea(planificador, DESCRIPCION).Selected = true;
                    PulsarEnAgenda(conductor, agenda, "btnModificar");
                }
                else if (f is frmEditarActuacion editor && !cambiada)
                {
                    cambiada = true;
                    // Focus goes to the description's text field before its text changes and then
                    // moves to the type combo, as a user typing and leaving the field would,
                    // before Aceptar is pressed.
                    MNCampo descripcion = Conductor.Control<MNCampo>(editor, "mnTxtDescripcion");
                    editor.ActiveControl = descripcion.CampoTextoGrande;
                    descripcion.CampoTextoGrande.Text = CAMBIADA;
                    editor.ActiveControl = Conductor.Control<MNCampo>(editor, "mnCbxTipoActuacion").CampoCombo;
                    conductor.Pulsar(editor, "btnAceptar");
                }
                else if (f == agenda && sola && cambiada && !baja && Linea(planificador, CAMBIADA) != null)
                {
                    // Read while the edited appointment still exists, so it can be compared with
                    // the row read before the edit.
                    baja = true;
                    modificadas = Citas();
                    Linea(planificador, CAMBIADA).Selected = true;
                    PulsarEnAgenda(conductor, agenda, "btnBaja");
                }
                else if (f is frmEliminarActuacion eliminar && !confirmada)
                {
                    // Accepts the delete dialog; the last branch then waits for the edited line to
                    // leave the scheduler before closing the agenda.
                    confirmada = true;
                    conductor.Pulsar(eliminar, "btnAceptar");
                }
                else if (f == agenda && sola && confirmada && Linea(planificador, CAMBIADA) == null)
                    f.BeginInvoke(new Action(f.Close));
            });

            // These checks require no exception and no recorded message text, and Agotado must
            // stay false.
            Assert.Empty(conductor.Errores);
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);

            // The row keeps the slot: the day in dfechaact, 10:00 and 10:45 in the time columns,
            // 2700 in tiempo for 45 minutes, and the operator in subusu.
            DataRow creada = Assert.Single(creadas);
            Assert.Equal(DESCRIPCION, creada["sactuacion"]);
            Assert.Equal(Inicio.Date, Convert.ToDateTime(creada["dfechaact"]));
            Assert.Equal(Inicio.TimeOfDay, Convert.ToDateTime(creada["horainiact"]).TimeOfDay);
            Assert.Equal(Fin.TimeOfDay, Convert.ToDateTime(creada["horafinact"]).TimeOfDay);
            Assert.Equal(45 * 60, Convert.ToInt32(creada["tiempo"]));
            Assert.Equal(codope, Convert.ToInt32(creada["subusu"]));
            Assert.Equal(0, Convert.ToInt32(creada["icodcli"]));

            DataRow modificada = Assert.Single(modificadas);
            Assert.Equal(CAMBIADA, modificada["sactuacion"]);
            // The same id shows that the edit rewrote the stored row instead of adding another.
            Assert.Equal(creada["id"], modificada["id"]);
            // A description-only edit leaves the start hour unchanged.
            Assert.Equal(Inicio.TimeOfDay, Convert.ToDateTime(modificada["horainiact"]).TimeOfDay);

            // After Baja, the operator has no appointment left on that day.
            Assert.Empty(Citas());
        }

        /// <summary>
        /// Alta > Completa on a slot opens the full action editor; the user picks the client with its "..." button (the
        /// record selector), types the description and his user, and Aceptar stores the appointment for that client at the
        /// slot's day and hour; the agenda shows it.
        /// </summary>
        [Fact]
        public void UnaCitaDeAltaCompletaSeGuardaEnLaFichaElegidaYSeMuestra()
        {
            // A fixed client code, inserted only if missing, so the selector can find the client
            // by name and the stored row can be checked by code.
            const int ICODCLI = 7352;
            const string VISITA = "Visita de ANDRÉS GIL";
            // A 30-minute slot at 16:00 on a day other than the first test's, so neither test's
            // single-row checks see the other's appointment.
            DateTime hueco = new DateTime(2025, 3, 6, 16, 0, 0);
            if (ServicioClientes.buscarCliente(null, 1, ICODCLI, false) == null)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(null, 1), "INSERT INTO clientes (icodcli, snombrecli, tipobd) VALUES (@icodcli, @snombrecli, 0)",
                    new List<Parametro> { new Parametro(DbType.Int32, "icodcli", ICODCLI), new Parametro(DbType.String, "snombrecli", "ANDRÉS GIL") });
            var conductor = new Conductor();
            // planificador is taken once in the Alta branch and reused by the last branch to find
            // the saved line.
            bool enviado = false, alta = false, filtrado = false, elegida = false, aceptada = false;
            frmAgenda agenda = null;
            SchedulerControl planificador = null;

            conductor.Ejecutar(() => AppContext.AppContext.login(() => agenda = new frmAgenda()), f =>
            {
                bool sola = Application.OpenForms.Cast<Form>().Count(v => v.Visible) == 1;
                if (f is frmLoginWelleTo login && !enviado)
                {
                    enviado = true;
                    LoginTests.Entrar(conductor, login, LoginTests.OPERADOR, LoginTests.CLAVE);
                }
                else if (f == agenda && sola && !alta)
                {
                    alta = true;
                    planificador = agenda.Controls.Find("scpAgenda", true).OfType<SchedulerControlPanel>().Single().SchedulerControl;
                    Conductor.Control<DateNavigator>(agenda, "dateNavigator").DateTime = hueco.Date;
                    planificador.ActiveView.SetSelection(new TimeInterval(hueco, hueco.AddMinutes(30)), null);
                    // Completa is an item of the Alta split button's menu; Single fails if that
                    // item is missing.
                    ToolStripItem completa = Conductor.Control<Controles.IxraLix.MNSplitButton>(agenda, "btnAlta").SplitMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Completa");
                    // Queued with BeginInvoke, so the callback returns first and is called again
                    // with the editor once it appears.
                    agenda.BeginInvoke(new Action(completa.PerformClick));
                }
                // A click that the editor takes before it is ready is lost: "..." is clicked again on each tick until the selector opens.
                else if (f is frmEditarActuacion editor && f.Enabled && !filtrado)
                    conductor.Pulsar(editor, "btnSeleccionarDueño");
                else if (f is frmSeleccionarFicha seleccion && f.Enabled && !filtrado)
                {
                    filtrado = true;
                    // The record-type combo is set to the clients' label before the list is
                    // filtered by name.
                    SeleccionTests.Elegir(Conductor.Control<ComboBox>(seleccion, "cmbTipoBD"), AppContext.AppContext.EtiquetasIni.EtiqClientes(true));
                    SeleccionTests.FiltrarPorNombre(seleccion, "ANDRÉS");
                }
                else if (f is frmSeleccionarFicha elige && !elegida && SeleccionTests.SoloQueda(Conductor.Control<DataGridView>(elige, "gridClientes"), "ANDRÉS GIL"))
                {
                    // The client is chosen only once the grid holds that single client.
                    elegida = true;
                    conductor.Pulsar(elige, "btnSeleccionar");
                }
                else if (f is frmEditarActuacion elegido && f.Enabled && elegida && !aceptada)
                {
                    aceptada = true;
                    MNCampo descripcion = Conductor.Control<MNCampo>(elegido, "mnTxtDescripcion");
                    elegido.ActiveControl = descripcion.CampoTextoGrande;
                    descripcion.CampoTextoGrande.Text = VISITA;
                    // The user number is set to the operator's code, the user the final read
                    // filters by.
                    Conductor.Control<MNCampo>(elegido, "mnTxtNumUsuario").CampoNumero.Text = codope.ToString();
                    elegido.ActiveControl = Conductor.Control<MNCampo>(elegido, "mnCbxTipoActuacion").CampoCombo;
                    conductor.Pulsar(elegido, "btnAceptar");
                }
                else if (f == agenda && sola && aceptada && Linea(planificador, VISITA) != null)
                    f.BeginInvoke(new Action(f.Close));
            });

            Assert.Empty(conductor.Errores);
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            // Exactly one appointment on that day for the operator, stored on the chosen client at
            // 16:00.
            DataRow cita = Assert.Single(ServicioHistorial.ObtenerActuacionesAgendadas(null, 1, new[] { codope }, hueco.Date, hueco.Date).Rows.Cast<DataRow>());
            Assert.Equal(VISITA, cita["sactuacion"]);
            Assert.Equal(ICODCLI, Convert.ToInt32(cita["icodcli"]));
            Assert.Equal(hueco.TimeOfDay, Convert.ToDateTime(cita["horainiact"]).TimeOfDay);
        }
    }
}
