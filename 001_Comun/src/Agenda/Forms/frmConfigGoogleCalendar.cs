/*
 * Checks whether the Google Calendar account works and tells the two configuration panels its
 * state through a shared ActuNotificador, using notice names built by Notif. When the form is
 * shown, both panels are initialized and then ComprobarCuenta runs. If the account fails the
 * check, frmGoogleAuth is opened to get an access code. Saving validates the configuration panel,
 * checks the account again and, after the user confirms, sends an update notice. The notifier is
 * built in the constructor, so it exists before any notice is sent.
 */
using Comun.Auxiliar;
using Google;
using Modelo;
using Modelo.Entidades;
using System;
using System.Windows.Forms;
using Controles.IxraLix;
using System.ComponentModel;
using Comun.Expedientes;
using System.Collections.Generic;
using Comun.AppContext;
using Modelo.ProgramadorTareas;

namespace Comun.Agenda.Forms
{
    public partial class frmConfigGoogleCalendar : Form, ICambioValorNotificable, IActuNotificable
    {
        /// <summary>
        /// Sent as the value of the ESTADO change notice; ComprobarCuenta only ever sends
        /// sincronizado or configurado.
        /// </summary>
        [Browsable(false)]
        public enum Estado
        {
            eliminado = 0,
            sincronizado = 1,
            configurado = 2
        }

        public const string NOTIF_ESTADO = "ESTADO";
        public const string NOTIF_SYNC = "SYNC";

        /// <summary>
        /// Builds a notice name, e.g. Notif(NOTIF_SYNC) gives "SyncGoogleCalendar_SYNC".
        /// </summary>
        public static string Notif(string sufix)
        {
            return $"SyncGoogleCalendar_{sufix}";
        }

        private ActuNotificador _notificador;
        public static string NotifEstado { get { return Notif(NOTIF_ESTADO); } }
        public static string NotifSync { get { return Notif(NOTIF_SYNC); } }

        bool _inicializado = false;
        string _instancia = AppContext.AppContext.instancia;
        Operador _operador = AppContext.AppContext.operador;
        private string tipoCambio;
        private object Valor;
        /// <summary>
        /// Set by GuardarConfiguracion and read right after it by btnAceptar_Click, which stops
        /// there if it is false.
        /// </summary>
        private bool _configuracionValida = true;

        /// <summary>
        /// True only when the account and password are not blank, the service exists and
        /// GetCalendars does not throw GoogleApiRequestException. Every read calls the service
        /// again. Exceptions of other types are not caught here.
        /// </summary>
        bool CuentaConfigurada
        {
            get
            {
                if (string.IsNullOrWhiteSpace(AppContext.AppContext.ConfiguracionAgenda?.syncGoogleCuenta)) return false;
                if (string.IsNullOrWhiteSpace(AppContext.AppContext.ConfiguracionAgenda?.syncGoogleContrasena)) return false;
                if (AppContext.AppContext.GoogleCalendarSvc == null) return false;
                try
                {
                    AppContext.AppContext.GoogleCalendarSvc?.GetCalendars();
                }
                catch (GoogleApiRequestException)
                {
                    return false;
                }
                return true;
            }
        }



        public frmConfigGoogleCalendar()
        {
            InitializeComponent();
            // Runs after InitializeComponent because the notifier registers the panel instances
            // that InitializeComponent creates.
            CrearRelacionesActualizacion();
        }

        /// <summary>
        /// Comprueba si la cuenta está configurada y en el caso de que no sea así, muestra un cuadro de diálogo para obtener el token
        /// </summary>
        private void ComprobarCuenta()
        {
            if (!CuentaConfigurada)
            {
                MessageBoxHelper.ShowInfo("La cuenta no se ha configurado correctamente. Necesitas obtener un Código de Acceso.");
                var frmToken = new frmGoogleAuth();
                // Only OK, from the Guardar button of frmGoogleAuth, sends configurado; on cancel
                // no state is sent.
                if (frmToken.ShowDialog() == DialogResult.OK)
                {
                    Notificar(Notif(NOTIF_ESTADO), Estado.configurado);
                }
            }
            else
            {
                // Counts as synchronized if an automatic sync is running for this instance and
                // operator (-1 when there is no operator), or if either last sync date is stored.
                if (SincronizacionAutomatica.estaEnProgreso(_instancia, _operador?.CodOpe ?? -1)
                    || AppContext.AppContext.ConfiguracionAgenda.syncGoogleUltimaFechaGoogle != null || AppContext.AppContext.ConfiguracionAgenda.syncGoogleUltimaFechaWelleTo != null)
                {
                    Notificar(Notif(NOTIF_ESTADO), Estado.sincronizado);
                }
                else
                {
                    Notificar(Notif(NOTIF_ESTADO), Estado.configurado);
                }
            }
        }

        /// <summary>
        /// Comprueba si se ha pulsado F8 (admin) y reliza las acciones pertinentes
        /// </summary>
        private void frmConfigGoogleCalendar_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8)
            {
                using (var frmVerificarAdmin = new frmVerificarAdmin(false))
                {
                    if (frmVerificarAdmin.ShowDialog() == DialogResult.OK)
                    {
                        // Admin options are enabled only after the verification dialog returns OK.
                        pnlGeneralGoogleCalendar.HabilitarOpcionesAdmin();
                    }
                }
            }
        }

        private void GuardarConfiguracion(bool mostrarErrores = true)
        {
            string errores = "";

            // With mostrarErrores false, the short-circuit skips the panel's GuardarConfiguracion
            // entirely, so nothing is saved or checked and the flag is set to true.
            if (mostrarErrores && !pnlConfigGoogleCalendar.GuardarConfiguracion(out errores))
            {
                MessageBoxHelper.ShowInfo($"Se han detectado errores en la configuración de Google Calendar:{Environment.NewLine}{errores}");
                _configuracionValida = false;
                return;
            }
            _configuracionValida = true;
            ComprobarCuenta();
        }

        /// <summary>
        /// Evento asociado al botón 'Aceptar'
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Saving does nothing while an automatic sync is running.
            if (SincronizacionAutomatica.estaEnProgreso(_instancia, _operador?.CodOpe ?? -1))
            {
                return;
            }
            GuardarConfiguracion();
            if (!_configuracionValida) return;
            // The confirmation is asked only if the account works, which calls the service a
            // second time after ComprobarCuenta.
            if (CuentaConfigurada && MessageBoxHelper.Confirm("Se guardará la configuración y se iniciará la sincronización con Google Calendar. ¿Deseas continuar?"))
            {
                notificarAvisoActualizacion();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Salir closes with OK, not Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void frmConfigGoogleCalendar_Shown(object sender, EventArgs e)
        {
            // The panels are initialized before ComprobarCuenta sends them a state.
            pnlConfigGoogleCalendar.Inicializar();
            pnlGeneralGoogleCalendar.Inicializar();
            ComprobarCuenta();
        }
        #region Implementación interfaces
        void CrearRelacionesActualizacion()
        {
            _notificador = new ActuNotificador();
            // Both notice names share one list of three controls, this form included.
            var lista = new List<System.Windows.Forms.Control>() { pnlConfigGoogleCalendar, pnlGeneralGoogleCalendar, this };
            _notificador.anhadirListaControles(NotifEstado, lista);
            _notificador.anhadirListaControles(NotifSync, lista);
            _inicializado = true;
        }

        public void establecerNotificador(ActuNotificador notificador)
        {
            // Replaces the notifier built in the constructor together with its registrations.
            _notificador = notificador;
        }

        public void recibirAvisoActualizacion(string tipoActualizacion)
        {
            // Ignores updates until a password is stored; otherwise it checks the account again
            // without checking the panel.
            if (string.IsNullOrWhiteSpace(AppContext.AppContext.ConfiguracionAgenda.syncGoogleContrasena)) return;
            GuardarConfiguracion(false);
        }


        public void notificarAvisoActualizacion()
        {
            _notificador?.notificarAvisoActualizacion(this, Notif(NOTIF_ESTADO));
        }

        public bool Initialized()
        {
            return _inicializado;
        }
        #endregion
        public void recibirAvisoCambioValor(string tipoCambio, object nuevoValor)
        {

        }
        /// <summary>
        /// A blank tipoCambio is stored as the ESTADO name and goes out as an update notice with no
        /// value. Any other name goes out as a value change notice with valor. The second check
        /// reads the parameter, not the field.
        /// </summary>
        private void Notificar(string tipoCambio = null, object valor = null)
        {
            Valor = valor;
            if (string.IsNullOrWhiteSpace(tipoCambio))
            {
                this.tipoCambio = Notif(NOTIF_ESTADO);
            }
            else
            {
                this.tipoCambio = tipoCambio;
            }

            if (string.IsNullOrWhiteSpace(tipoCambio))
            {
                notificarAvisoActualizacion();
            }
            else
            {
                notificarAvisoCambioValor();
            }
        }

        public void notificarAvisoCambioValor()
        {
            // Sends the tipoCambio and Valor fields, so Notificar must set them first.
            _notificador.notificarAvisoCambioValor(this, tipoCambio, Valor);
        }
    }
}
