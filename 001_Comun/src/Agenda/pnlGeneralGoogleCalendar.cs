/*
 * Shows and drives Google Calendar synchronization for the agenda configuration held in
 * AppContext. Inicializar and CargarDatos copy the stored last-sync dates and options into the
 * panel, and GuardarDatos writes the checkboxes back. A sync is started through
 * SincronizacionAutomatica with ActualizarResultado as its progress callback, which fills the
 * status panel on the UI thread. State changes are sent out through the ActuNotificador, and
 * recibirAvisoCambioValor receives them back to switch the sync button and menu items.
 * establecerNotificador should come before any value notification, because
 * notificarAvisoCambioValor uses _notificador without a null check.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using Comun.Auxiliar;
using Modelo.Configuracion;
using Modelo.Entidades;
using Comun.Agenda.Forms;
using Modelo.ProgramadorTareas;
using static Modelo.ProgramadorTareas.SincronizacionAutomatica;
using Comun.Expedientes;
using Comun.AppContext;

namespace Comun.Agenda
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlGeneralGoogleCalendar : UserControl, ICambioValorNotificable, IActuNotificable
    {
        #region Notificaciones
        /// <summary>
        /// Null until establecerNotificador is called; notificarAvisoActualizacion tolerates that
        /// but notificarAvisoCambioValor does not.
        /// </summary>
        private ActuNotificador _notificador = null;
        /// <summary>
        /// valor and tipoCambio hold the pending change, so Notificar must set both before
        /// notificarAvisoCambioValor reads them.
        /// </summary>
        private object valor = null;
        private string tipoCambio;
        #endregion

        /// <summary>
        /// These read AppContext on every access, so the configuration reloaded in
        /// IniciarSincronizacion is seen at once.
        /// </summary>
        private confagenda _conf => AppContext.AppContext.ConfiguracionAgenda;
        private Operador _operador => AppContext.AppContext.operador;
        private string _instancia => AppContext.AppContext.instancia;
        private int _numEmpresa => AppContext.AppContext.numEmpresa;
        /// <summary>
        /// Set only by HabilitarOpcionesAdmin; it makes CambiarEstado show the edit and delete
        /// items even when the app setting hides them.
        /// </summary>
        private bool ModoAdmin { get; set; } = false;

        /// <summary>
        /// Fallback start date when the configuration holds no last-sync date; set from NotifSync
        /// notifications and cleared by EliminarConfiguracion.
        /// </summary>
        public DateTime? fechaSync = null;
        private const string SYNC_CAL_MENU = "OpcSyncCal";
        /// <summary>
        /// The edit and delete items are allowed when the "OpcSyncCal" setting is missing, blank or
        /// "1"; any other value hides them unless admin mode is on.
        /// </summary>
        private static bool MostrarMenuOpciones =>
            string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings[SYNC_CAL_MENU]) ||
            ConfigurationManager.AppSettings[SYNC_CAL_MENU] == "1";

        public pnlGeneralGoogleCalendar()
        {
            InitializeComponent();
        }

        public void HabilitarOpcionesAdmin()
        {
            ModoAdmin = true;
            // Edit and delete visibility only changes on the next CambiarEstado call.
            mnuOpcSolicitarToken.Visible = true;
        }

        private void IniciarSincronizacion()
        {
            #region Sincronizar con Google
            // Reloads the configuration before each run so settings saved elsewhere are used; -1
            // stands for no operator.
            AppContext.AppContext.ConfiguracionAgenda = ServicioComun.obtenerConfiguracionAgenda(_instancia, _operador?.CodOpe ?? -1, ObtenerConfiguracion.versionPrograma);
            if (_conf != null)
            {
                // Uses the value max gives for the two stored dates; if that is null, fechaSync is
                // used, and with neither no sync starts and nothing is notified.
                var dt = (DateTime?)SincronizacionAutomatica.max(_conf.syncGoogleUltimaFechaWelleTo, _conf.syncGoogleUltimaFechaGoogle) ?? fechaSync;
                if (!dt.HasValue) return;

                // The stored integers are cast straight to the enum types.
                var syncOption = (SincronizacionAutomatica.tipoSincronizacion)_conf.syncGoogleTipoSincronizacion;
                var prioridad = (SincronizacionAutomatica.tipoConflicto)_conf.syncGooglePrioridadConflictos;

                // ActualizarResultado is passed as the progress callback; a null subuser becomes
                // 0.
                var proceso = SincronizacionAutomatica.iniciarProceso(
                    _instancia, _numEmpresa, _operador?.CodOpe ?? -1, _conf.syncGoogleSubusu ?? 0, dt.Value,
                    _conf.syncGoogleCuenta, AppContext.AppContext.GoogleCalendarSvc, syncOption, prioridad, true, _conf, AppContext.AppContext.configuracion, ActualizarResultado);

                // Sent as soon as the process is started, not when it finishes.
                Notificar(frmConfigGoogleCalendar.NotifEstado, frmConfigGoogleCalendar.Estado.sincronizado);
            }
            #endregion
        }

        private void ActualizarResultado(procesoSinc proc, tipoSincronizacion syncActual)
        {
            // Updates are dropped while the panel is hidden; Invoke runs the body on the UI thread
            // because the callback may arrive from another thread.
            if (!this.Visible) return;

            this.Invoke(new MethodInvoker(delegate ()
            {
                if (proc == null) return;
                lblResultado.Text = "";
                pnlEstado.Visible = true;
                // finalizado is tested before errorFatal, so a finished process shows its details
                // even if errorFatal is also set.
                if (proc.finalizado)
                {
                    lblEstado.Text = $"Proceso finalizado";
                    EscribirDetalles(proc);
                }
                else if (proc.errorFatal)
                {
                    lblEstado.Text = $"Error";
                    lblResultado.Text = proc.error;
                }
                else
                {
                    lblEstado.Text = $"Sincronizando...";
                    // GoogleToWelleTo is shown as Google to WelleTo, and any other value as
                    // WelleTo to Google; the counts are then appended below this header.
                    lblResultado.Text = $"Sincronizando eventos de {(syncActual == tipoSincronizacion.GoogleToWelleTo ? "Google a WelleTo" : "WelleTo a Google")}:{Environment.NewLine}";
                    EscribirDetalles(proc);
                }
                // Year 1 is the default DateTime, so an unset date leaves the label unchanged.
                if (proc.ultimaSincronizacion.Year > 1)
                    lblFecha.Text = proc.ultimaSincronizacion.ToString("dd/MM/yyyy");
            }));
        }

        /// <summary>
        /// Text is appended to lblResultado, so the caller must clear or prefix it first. An error
        /// count of 2 on WelleTo and 1 on Google is shown as 3. If no section was written, the
        /// no-changes message is appended.
        /// </summary>
        private void EscribirDetalles(procesoSinc proc)
        {
            // Set when any section is written; despite its name it also covers the created,
            // updated and deleted sections.
            var mostrarError = false;
            if (proc.eventosCreadosWelleTo > 0 || proc.eventosActualizadosWelleTo > 0 || proc.eventosEliminadosWelleTo > 0)
            {
                lblResultado.Text += $"En WelleTo:{Environment.NewLine}";
                if (proc.eventosCreadosWelleTo > 0)
                    lblResultado.Text += $"Eventos nuevos: {proc.eventosCreadosWelleTo}{Environment.NewLine}";
                if (proc.eventosActualizadosWelleTo > 0)
                    lblResultado.Text += $"Eventos actualizados: {proc.eventosActualizadosWelleTo}{Environment.NewLine}";
                if (proc.eventosEliminadosWelleTo > 0)
                    lblResultado.Text += $"Eventos eliminados: {proc.eventosEliminadosWelleTo}{Environment.NewLine}";
                mostrarError = true;
            }
            if (proc.eventosCreadosGoogle > 0 || proc.eventosActualizadosGoogle > 0 || proc.eventosEliminadosGoogle > 0)
            {
                lblResultado.Text += $"En Google Calendar:{Environment.NewLine}";
                if (proc.eventosCreadosGoogle > 0)
                    lblResultado.Text += $"Eventos nuevos: {proc.eventosCreadosGoogle}{Environment.NewLine}";
                if (proc.eventosActualizadosGoogle > 0)
                    lblResultado.Text += $"Eventos actualizados: {proc.eventosActualizadosGoogle}{Environment.NewLine}";
                if (proc.eventosEliminadosGoogle > 0)
                    lblResultado.Text += $"Eventos eliminados: {proc.eventosEliminadosGoogle}{Environment.NewLine}";
                mostrarError = true;
            }
            if (proc.erroresWelleTo > 0 || proc.erroresGoogle > 0)
            {
                // proc.error is appended whenever either side has errors.
                lblResultado.Text += $"Eventos no sincronizados por errores: {proc.erroresWelleTo + proc.erroresGoogle}{Environment.NewLine}";
                lblResultado.Text += $"Detalles:{Environment.NewLine}";
                lblResultado.Text += $"{proc.error}{Environment.NewLine}";
                mostrarError = true;
            }
            if (!mostrarError)
                lblResultado.Text += $"No se han detectado cambios en la sincronización";
        }

        /// <summary>
        /// Clears the password, both dates and the calendar ID, saves, and removes the process;
        /// eliminarServicio drops the shared Google service, which only the delete menu item
        /// requests.
        /// </summary>
        private void EliminarConfiguracion(bool eliminarServicio = false)
        {
            _conf.syncGoogleContrasena = null;
            _conf.syncGoogleUltimaFechaGoogle = null;
            _conf.syncGoogleUltimaFechaWelleTo = null;
            _conf.syncGoogleCalendarID = null;
            fechaSync = null;
            ServicioComun.actualizarConfiguracionAgenda(_instancia, _conf);
            SincronizacionAutomatica.eliminarProceso(_instancia, _operador?.CodOpe ?? -1);
            if (eliminarServicio) AppContext.AppContext.GoogleCalendarSvc = null;

            /* Lanzar evento informando de cambios en el estado la sincronización */
            Notificar(frmConfigGoogleCalendar.NotifEstado, frmConfigGoogleCalendar.Estado.eliminado);
            // Applied locally as well, so this panel changes state even if the notifier does not
            // send the change back.
            CambiarEstado(frmConfigGoogleCalendar.Estado.eliminado);
        }

        private void CambiarEstado(frmConfigGoogleCalendar.Estado estado)
        {
            // In the deleted state the sync button is disabled and only the bind item is offered.
            btnSincronizar.Enabled = estado != frmConfigGoogleCalendar.Estado.eliminado;
            mnuOpcModificarSync.Visible = mnuOpcEliminarSync.Visible = (ModoAdmin || MostrarMenuOpciones) && estado != frmConfigGoogleCalendar.Estado.eliminado;
            mnuOpcBindCalendar.Visible = estado == frmConfigGoogleCalendar.Estado.eliminado;
        }

        #region Métodos públicos
        /// <summary>
        /// Shows the last sync date and, if a sync for this operator is already running, reattaches
        /// ActualizarResultado so its progress reaches this panel.
        /// </summary>
        public void Inicializar()
        {
            DateTime? dt = null;
            // Both values go through max; when it gives null the label shows the
            // not-yet-synchronized text.
            if (_conf != null)
                dt = SincronizacionAutomatica.max(_conf?.syncGoogleUltimaFechaWelleTo, _conf?.syncGoogleUltimaFechaGoogle);
            lblFecha.Text = dt?.ToString("dd/MM/yyyy") ?? "Todavía no has sincronizado tu cuenta";
            
            if (SincronizacionAutomatica.estaEnProgreso(_instancia, _operador?.CodOpe ?? -1))
            {
                Notificar(frmConfigGoogleCalendar.NotifEstado, frmConfigGoogleCalendar.Estado.sincronizado);
                pnlEstado.Visible = true;
                var proc = SincronizacionAutomatica.consultarProgreso(_instancia, _operador?.CodOpe ?? -1);
                proc.OnUpdate = ActualizarResultado;
            }

            CargarDatos();
        }

        private void CargarDatos()
        {
            // _conf is used without a null check here, unlike above.
            chkAutoSync.Checked = _conf.syncGoogleAutomatica;
            chkBorrados.Checked = _conf.syncGoogleDelete;
        }

        public void GuardarDatos()
        {
            // Only the two checkbox fields change; the rest of _conf is saved as currently held.
            _conf.syncGoogleAutomatica = chkAutoSync.Checked;
            _conf.syncGoogleDelete = chkBorrados.Checked;
            ServicioComun.actualizarConfiguracionAgenda(_instancia, _conf);
        }
        #endregion

        #region Eventos ui
        private void btnSincronizar_Click(object sender, EventArgs e)
        {
            // Other listeners are notified before the sync starts here.
            notificarAvisoActualizacion();
            IniciarSincronizacion();
        }

        private void btnOpciones_Click(object sender, EventArgs e)
        {
            var img = (Control)sender;
            // Opens the menu just below the image, at its left edge.
            var point = new Point(0, img.Height);
            mnuOpciones.Show(img, point);
        }

        private void mnuOpcEliminarSync_Click(object sender, EventArgs e)
        {
            if (MessageBoxHelper.Confirm($"Se desvinculará la cuenta de Google Calendar con la agenda.{Environment.NewLine}¿Estás seguro de que deseas eliminar la sincronización?"))
            {
                EliminarConfiguracion(true);
                notificarAvisoActualizacion();
            }
        }

        private void mnuOpcModificarSync_Click(object sender, EventArgs e)
        {
            CargarConfigToken();
        }

        /// <summary>
        /// With eliminar false, used by the token menu item, there is no confirmation or deletion
        /// and only the auth dialog runs; with true the sync is removed before the dialog, so
        /// cancelling it leaves the account unlinked.
        /// </summary>
        private void CargarConfigToken(bool eliminar = true)
        {
            if (!eliminar || MessageBoxHelper.Confirm($"Cambiar la configuración implica eliminar la configuración actual y crear una nueva. Esto puede derivar en un duplicado de tareas.{Environment.NewLine}¿Estás seguro de que deseas eliminar la sincronización?"))
            {
                if (eliminar)
                {
                    EliminarConfiguracion();
                    Notificar(frmConfigGoogleCalendar.NotifEstado, frmConfigGoogleCalendar.Estado.eliminado);
                }
                frmGoogleAuth ventana = new frmGoogleAuth();
                if (ventana.ShowDialog() == DialogResult.OK)
                {
                    if (eliminar)
                    {
                        Notificar(frmConfigGoogleCalendar.NotifEstado, frmConfigGoogleCalendar.Estado.configurado);
                        CambiarEstado(frmConfigGoogleCalendar.Estado.configurado);
                    }
                    else
                        MessageBoxHelper.ShowInfo("Configuración de Token guardada correctamente.");
                }
            }
        }

        private void mnuBindCalendar_Click(object sender, EventArgs e)
        {
            // This item is visible only in the deleted state, set by CambiarEstado.
            frmGoogleAuth ventana = new frmGoogleAuth();
            if (ventana.ShowDialog() == DialogResult.OK)
            {
                Notificar(frmConfigGoogleCalendar.NotifEstado, frmConfigGoogleCalendar.Estado.configurado);
                CambiarEstado(frmConfigGoogleCalendar.Estado.configurado);
            }
        }

        private void btnSincronizar_MouseEnter(object sender, EventArgs e)
        {
            toolTip.SetToolTip(btnSincronizar, "Sincronizar");
        }

        private void btnOpciones_MouseEnter(object sender, EventArgs e)
        {
            toolTip.SetToolTip(btnOpciones, "Opciones");
        }

        private void mnuOpcSolicitarToken_Click(object sender, EventArgs e)
        {
            CargarConfigToken(false);
        }
        #endregion

        #region Métodos IActuNotificable
        public void establecerNotificador(ActuNotificador notificador)
        {
            _notificador = notificador;
        }
        public void recibirAvisoActualizacion(string tipoActualizacion)
        {
            // Any update notice starts a sync, whatever tipoActualizacion says.
            IniciarSincronizacion();
        }
        public void notificarAvisoActualizacion()
        {
            // Always sends NotifEstado as the update type.
            _notificador?.notificarAvisoActualizacion(this, frmConfigGoogleCalendar.NotifEstado);
        }
        public bool Initialized()
        {
            return true;
        }
        #endregion

        #region Métodos ICambioValorNotificable
        public void recibirAvisoCambioValor(string tipoCambio, object nuevoValor)
        {
            // Values are read through their string form: Estado by enum name, NotifSync as a date;
            // values that fail to parse and other change types are ignored.
            if (tipoCambio == frmConfigGoogleCalendar.NotifEstado)
            {
                if (Enum.TryParse($"{nuevoValor}", out frmConfigGoogleCalendar.Estado estado))
                    CambiarEstado(estado);
            }
            else if (tipoCambio == frmConfigGoogleCalendar.NotifSync)
            {
                if (DateTime.TryParse($"{nuevoValor}", out DateTime result))
                    fechaSync = result;
            }
        }

        /// <summary>
        /// A blank type becomes NotifEstado; a null value sends a plain update notice, for example
        /// Notificar(NotifEstado, Estado.eliminado) sends a value change while Notificar() sends an
        /// update.
        /// </summary>
        private void Notificar(string tipoCambio = null, object valor = null)
        {
            this.valor = valor;
            this.tipoCambio = string.IsNullOrWhiteSpace(tipoCambio) ? frmConfigGoogleCalendar.NotifEstado : tipoCambio;

            if (valor == null)
                notificarAvisoActualizacion();
            else
                notificarAvisoCambioValor();
        }
        public void notificarAvisoCambioValor()
        {
            _notificador.notificarAvisoCambioValor(this, tipoCambio, valor);
        }
        #endregion
    }
}
