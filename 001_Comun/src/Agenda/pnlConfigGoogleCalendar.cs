/*
 * Edits the agenda's Google Calendar sync settings, which live in the shared application context.
 * Inicializar fills the calendar, company and user combos and then applies the stored
 * configuration. GuardarConfiguracion validates the fields, writes them into that same
 * configuration object, persists it and locks the panel. Status and sync-date changes go out
 * through an ActuNotificador, and status notices coming back in reload, clear or lock the panel.
 * _inicializado decides whether a missing Google auth code opens the authentication dialog or is
 * silently ignored.
 */
using Comun.Agenda.Forms;
using Controles.IxraLix;
using Google.Apis.Calendar.v3;
using Google.Apis.Calendar.v3.Data;
using Modelo.GoogleApi;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Comun.Expedientes;
using Modelo.Configuracion;
using Modelo.Entidades;
using Controles;
using Modelo.ProgramadorTareas;

namespace Comun.Agenda
{
    using static Modelo.Factorias.Servicios;
    public class pnlConfigGoogleCalendar : UserControl, ICambioValorNotificable, IActuNotificable
    {
        #region Variables Globales

        /// <summary>
        /// Stays null until establecerNotificador is called; notificarAvisoActualizacion tolerates
        /// that through the null-conditional call.
        /// </summary>
        private ActuNotificador _notificador = null;
        /// <summary>
        /// Payload of the pending notification, stored by Notificar because the interface method
        /// notificarAvisoCambioValor takes no arguments.
        /// </summary>
        private object valor = null;
        private string tipoCambio;

        /// <summary>
        /// These read AppContext on every access, so a reload of ConfiguracionAgenda is seen at
        /// once; _conf is the very object GuardarConfiguracion mutates.
        /// </summary>
        private string _instancia => AppContext.AppContext.instancia;
        private int _numEmpresa => AppContext.AppContext.numEmpresa;
        private Operador _operador => AppContext.AppContext.operador;
        private confagenda _conf => AppContext.AppContext.ConfiguracionAgenda;
        private GoogleCalendarV3 _calSvc => AppContext.AppContext.GoogleCalendarSvc;

        /// <summary>
        /// Becomes true once a stored configuration with a password has been applied, and false
        /// when the form reports the configurado state; CargarCalendarios prompts for
        /// authentication only while it is true.
        /// </summary>
        private bool _inicializado = false;

        #endregion

        public pnlConfigGoogleCalendar()
        {
            InitializeComponent();

            // Binding a dictionary through BindingSource exposes KeyValuePair items, so Key is the
            // shown text and Value is the code stored in syncGoogleTipoSincronizacion.
            Dictionary<string, int> combo = new Dictionary<string, int>
            {
                { "Los eventos de MN a Google Calendar", 0 },
                { "Los eventos de Google Calendar a MN", 1 },
                { "Sincronizar ambos calendarios", 2 }
            };
            cmbOpcionesSync.CampoCombo.DataSource = new BindingSource(combo, null);
            cmbOpcionesSync.CampoCombo.DisplayMember = "Key";
            cmbOpcionesSync.CampoCombo.ValueMember = "Value";

            // The codes 0 to 3 are what syncGooglePrioridadConflictos stores and what
            // CargarConfiguracion selects back by value.
            combo = new Dictionary<string, int>
            {
                { "Prevalece el evento de WelleTo", 0 },
                { "Prevalece el evento de Google Calendar", 1},
                { "Prevalece el más reciente", 2 },
                { "No sincronizar el evento", 3 }
            };
            cmbConflictos.CampoCombo.DataSource = new BindingSource(combo, null);
            cmbConflictos.CampoCombo.ValueMember = "Value";
            cmbConflictos.CampoCombo.DisplayMember = "Key";

            // Every date change notifies the listener straight away with NotifSync, not only when
            // saving.
            dtFechaSync.CampoFecha.DateTimeChanged += dtFechaSync_ValueChanged;
        }

        #region Metodos Privados

        /// <summary>
        /// Each loader skips a combo that already has items unless forzarRecarga is set, so
        /// repeated calls are cheap and only CambiarEstado forces a refill.
        /// </summary>
        private void CargarCombos(bool forzarRecarga = false)
        {
            #region Calendarios

            CargarCalendarios(forzarRecarga);

            #endregion

            #region Empresas

            if (forzarRecarga || cmbEmpresa.CampoCombo.Items.Count == 0)
            {
                var empresas = ServicioComun.obtenerEmpresas(_instancia, _operador?.Operador1);

                cmbEmpresa.CampoCombo.DataSource = empresas;
                cmbEmpresa.CampoCombo.DisplayMember = "snombreprocu";
                cmbEmpresa.CampoCombo.ValueMember = "icodprocu";
            }

            #endregion

            #region Usuarios de Agenda

            CargarUsuarios(forzarRecarga);

            #endregion
        }

        /// <summary>
        /// Order matters: CargarConfiguracion selects by value and reads cmbCalendario.Items[0], so
        /// the combos must be filled first.
        /// </summary>
        public void Inicializar()
        {
            CargarCombos();
            CargarConfiguracion();
        }

        private void CargarUsuarios(bool forzarRecarga = false)
        {
            if (!forzarRecarga && cmbUsuario.CampoCombo.Items.Count > 0) return;

            // Code 0 is the reserved DESPACHO entry and is always first; it is also what a null
            // syncGoogleSubusu falls back to, and a table row with code 0 or a repeated code is
            // skipped.
            Dictionary<int, string> combo = new Dictionary<int, string>
            {
                { 0, "DESPACHO" }
            };

            // With no sub-user restriction (SubUsuAgenda null or -1) users come from the agenda
            // permission table keyed by "codigo"; otherwise from the full user list keyed by
            // "icodsubusu". This test and the one below must stay identical.
            var tabla = _operador?.SubUsuAgenda == -1 || _operador?.SubUsuAgenda == null ?
                ServicioPermisos.obtenerTablaUsuariosAgenda(_instancia, _numEmpresa, _operador?.CodOpe ?? -1, false) :
                ServicioUsuarios.obtenerListaUsuariosConEstado(_instancia, _numEmpresa, null, false);

            string columna = _operador?.SubUsuAgenda == -1 || _operador?.SubUsuAgenda == null ? "codigo" : "icodsubusu";

            foreach (DataRow row in tabla.Rows)
            {
                // A row is kept only if the user has AGENDA access and its code parses as an int.
                if (ServicioUsuarios.tieneAcceso(row[columna].ToString(), NivelAccesoModulos.AGENDA)) 
                {
                    int codUsu = -1;
                    if (int.TryParse(row[columna].ToString(), out codUsu) && !combo.ContainsKey(codUsu))
                        combo.Add(codUsu, row["nombre"].ToString());
                }

            }
            cmbUsuario.CampoCombo.DataSource = new BindingSource(combo, null);
            cmbUsuario.CampoCombo.ValueMember = "Key";
            cmbUsuario.CampoCombo.DisplayMember = "Value";
        }

        private void CargarCalendarios(bool forzarRecarga = false)
        {
            if (!forzarRecarga && cmbCalendario.CampoCombo.Items.Count > 0) return;

            try
            {
                IList<CalendarListEntry> items = _calSvc.GetCalendars();
                // DisplayMember and ValueMember are set before DataSource, so the bound
                // CalendarListEntry items show Summary and select by Id.
                cmbCalendario.CampoCombo.DisplayMember = "Summary";
                cmbCalendario.CampoCombo.ValueMember = "Id";
                cmbCalendario.CampoCombo.DataSource = _calSvc.GetCalendars();

            }
            catch (NoGoogleAuthCodeException)
            {
                // During the first load a missing auth code is ignored and the combo stays empty;
                // later it opens the auth dialog and, on OK, reports configurado and reloads the
                // agenda configuration.
                if (!_inicializado)
                    return;
                frmGoogleAuth formularioAutenticar = new frmGoogleAuth();
                if (formularioAutenticar.ShowDialog() == DialogResult.OK)
                {
                    Notificar(frmConfigGoogleCalendar.NotifEstado, frmConfigGoogleCalendar.Estado.configurado);
                    AppContext.AppContext.ConfiguracionAgenda = ServicioComun.obtenerConfiguracionAgenda(_instancia, _operador?.CodOpe ?? -1, ObtenerConfiguracion.versionPrograma);
                }
            }
        }

        private void CargarConfiguracion(bool forzarRecarga = false)
        {
            if (forzarRecarga)
                AppContext.AppContext.ConfiguracionAgenda =
                    ServicioComun.obtenerConfiguracionAgenda(_instancia, _operador?.CodOpe ?? -1, ObtenerConfiguracion.versionPrograma);

            // A configuration counts as present only when the password field is non-blank;
            // otherwise the defaults branch runs.
            if (_conf != null && !string.IsNullOrWhiteSpace(_conf.syncGoogleContrasena))
            {

                txtCuenta.Text = _conf.syncGoogleCuenta;
                // An empty stored calendar ID falls back to the first listed calendar.
                cmbCalendario.CampoCombo.SelectedValue = string.IsNullOrWhiteSpace(_conf.syncGoogleCalendarID) ? ((CalendarListEntry)cmbCalendario.CampoCombo.Items[0]).Id : _conf.syncGoogleCalendarID;
                cmbConflictos.CampoCombo.SelectedValue = (int) _conf.syncGooglePrioridadConflictos;
                cmbOpcionesSync.CampoCombo.SelectedValue = (int) _conf.syncGoogleTipoSincronizacion;
                // A null company or user selects 0, which for the user combo is DESPACHO.
                cmbEmpresa.CampoCombo.SelectedValue = _conf.syncGoogleEmpresa ?? 0;
                cmbUsuario.CampoCombo.SelectedValue = _conf.syncGoogleSubusu ?? 0;
                // On a forced reload the date is left as is, so the date the user picked survives.
                if (!forzarRecarga)
                {
                    // Starts from the value SincronizacionAutomatica.max gives for the two
                    // last-sync dates; if that is null, the date becomes today minus 7 days, e.g.
                    // the 3rd when today is the 10th.
                    var fechasync = SincronizacionAutomatica.max(_conf.syncGoogleUltimaFechaWelleTo, _conf.syncGoogleUltimaFechaGoogle);
                    var fecha = fechasync.HasValue ? fechasync.GetValueOrDefault() : DateTime.Today.AddDays(-7);
                    dtFechaSync.CampoFecha.DateTime = fecha;
                }

                _inicializado = true;
            }
            else
            {
                // Without a configuration the first entry of each combo is selected; the chained
                // assignment sets both fixed combos to index 0, and the others only when they have
                // items.
                cmbConflictos.CampoCombo.SelectedIndex = cmbOpcionesSync.CampoCombo.SelectedIndex = 0;
                if (cmbEmpresa.CampoCombo.Items.Count != 0)cmbEmpresa.CampoCombo.SelectedIndex = 0;
                if (cmbCalendario.CampoCombo.Items.Count != 0) cmbCalendario.CampoCombo.SelectedIndex = 0;
                if (cmbUsuario.CampoCombo.Items.Count != 0) cmbUsuario.CampoCombo.SelectedIndex = 0;
            }
            // The panel is locked only when a configuration exists with a password and both
            // last-sync dates set. If either date is missing, or there is no configuration at all,
            // it stays editable.
            Enabled = _conf == null || !(_conf.syncGoogleUltimaFechaGoogle.HasValue && _conf.syncGoogleUltimaFechaWelleTo.HasValue && !string.IsNullOrWhiteSpace(_conf.syncGoogleContrasena));
        }

        /// <summary>
        /// Every problem is collected as one line of error. Empty MNCampo children are reported
        /// first; then each combo value must parse, conflicts and sync mode as short, company and
        /// user as int. SelectedValue + "" turns null into "", which fails to parse.
        /// </summary>
        private bool ComprobarDatos(out string error)
        {
            string errorNoVacio = "- El campo '{0}' no puede ser vacío.";
            string errorValorValido = "- El campo '{0}' no tiene un valor válido.";
            error = "";
            short ret; int ret2;
            foreach (var control in Controls)
            {
                if (!(control is MNCampo)) continue;
                var cmp = (MNCampo)control;
                if (cmp.EsVacio) error += string.Format(errorNoVacio, cmp.Etiqueta) + Environment.NewLine;
            }
            if (!short.TryParse(cmbConflictos.CampoCombo.SelectedValue + "", out ret))
                error += string.Format(errorValorValido, cmbConflictos.Etiqueta) + Environment.NewLine;
            if (!short.TryParse(cmbOpcionesSync.CampoCombo.SelectedValue + "", out ret))
                error += string.Format(errorValorValido, cmbOpcionesSync.Etiqueta) + Environment.NewLine;
            if (!int.TryParse(cmbEmpresa.CampoCombo.SelectedValue + "", out ret2))
                error += string.Format(errorValorValido, cmbEmpresa.Etiqueta) + Environment.NewLine;
            if (!int.TryParse(cmbUsuario.CampoCombo.SelectedValue + "", out ret2))
                error += string.Format(errorValorValido, cmbUsuario.Etiqueta) + Environment.NewLine;

            return string.IsNullOrWhiteSpace(error);
        }

        /// <summary>
        /// On failed validation it returns false without touching the configuration. The Convert
        /// calls below rely on ComprobarDatos having checked that each value parses.
        /// </summary>
        public bool GuardarConfiguracion(out string error)
        {
            error = "";
            if (!ComprobarDatos(out error))
                return false;
            // Any exception is logged and replaced by a generic message, but fields already
            // assigned to the shared _conf stay changed in memory.
            try
            {
                _conf.syncGoogleCuenta = txtCuenta.Text;
                _conf.syncGoogleCalendarID = cmbCalendario.CampoCombo.SelectedValue + "";
                _conf.syncGooglePrioridadConflictos = Convert.ToInt16(cmbConflictos.CampoCombo.SelectedValue);
                _conf.syncGoogleTipoSincronizacion = Convert.ToInt16(cmbOpcionesSync.CampoCombo.SelectedValue);
                _conf.syncGoogleEmpresa = Convert.ToInt32(cmbEmpresa.CampoCombo.SelectedValue);
                _conf.syncGoogleSubusu = Convert.ToInt32(cmbUsuario.CampoCombo.SelectedValue);
                Notificar(frmConfigGoogleCalendar.NotifSync, dtFechaSync.CampoFecha.DateTime);
                ServicioComun.actualizarConfiguracionAgenda(_instancia, _conf);
                // Only after persisting, the sync date is sent and the panel disabled; failure at
                // any step skips the rest.
                ServicioComun.CrearTriggerActuacion(_instancia);
                Enabled = false;
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordError($"Excepción no contemplada: {ex.ToString()}");
                error = "Ha ocurrido un error al intentar guardar la configuración de Google Calendar";
                return false;
            }

            return true;
        }

        /// <summary>
        /// eliminado clears the calendar combo, resetting SelectedIndex before DataSource.
        /// sincronizado leaves the data as it is, and any other state reloads combos and
        /// configuration from storage. The two assignments at the end run after that reload and
        /// override the _inicializado and Enabled values CargarConfiguracion set.
        /// </summary>
        private void CambiarEstado(frmConfigGoogleCalendar.Estado estado)
        {
            if(estado == frmConfigGoogleCalendar.Estado.eliminado)
            {
                cmbCalendario.CampoCombo.SelectedIndex = -1;
                cmbCalendario.CampoCombo.DataSource = null;
            }
            else if(estado != frmConfigGoogleCalendar.Estado.sincronizado)
            {
                CargarCombos(true);
                CargarConfiguracion(true);
            }

            _inicializado = estado != frmConfigGoogleCalendar.Estado.configurado;
            Enabled = estado != frmConfigGoogleCalendar.Estado.sincronizado;
        }

        /// <summary>
        /// Forwards the picked date to the listener as a NotifSync change.
        /// </summary>
        private void dtFechaSync_ValueChanged(object sender, EventArgs e)
        {
            Notificar(frmConfigGoogleCalendar.NotifSync, dtFechaSync.CampoFecha.DateTime);
        }
        #endregion

        #region IActuNotificable y ICambioValorNotificable

        public void establecerNotificador(Comun.Expedientes.ActuNotificador notificador)
        {
            _notificador = notificador;
        }

        /// <summary>
        /// Incoming update notices are ignored; this panel reacts only through
        /// recibirAvisoCambioValor.
        /// </summary>
        public void recibirAvisoActualizacion(string tipoActualizacion)
        {
        }

        /// <summary>
        /// Always sends NotifEstado, whatever tipoCambio Notificar stored.
        /// </summary>
        public void notificarAvisoActualizacion()
        {
            _notificador?.notificarAvisoActualizacion(this, frmConfigGoogleCalendar.NotifEstado);
        }

        /// <summary>
        /// Always reports the panel as ready to take notifications.
        /// </summary>
        public bool Initialized()
        {
            return true;
        }

        /// <summary>
        /// Only NotifEstado notices are handled; the value is parsed from its string form, so an
        /// enum name or a numeric string both match, and anything else is ignored.
        /// </summary>
        public void recibirAvisoCambioValor(string tipoCambio, object nuevoValor)
        {
            frmConfigGoogleCalendar.Estado estado_;
            if (tipoCambio == frmConfigGoogleCalendar.NotifEstado && Enum.TryParse(nuevoValor + "", out estado_))
            {
                CambiarEstado(estado_);
            }
        }

        /// <summary>
        /// A blank type defaults to NotifEstado. A null value goes out as an update notice, and any
        /// other value as a value change carrying the stored type and value.
        /// </summary>
        private void Notificar(string tipoCambio = null, object valor = null)
        {
            this.valor = valor;
            if (string.IsNullOrWhiteSpace(tipoCambio))
                this.tipoCambio = frmConfigGoogleCalendar.NotifEstado;
            else
                this.tipoCambio = tipoCambio;
            if (valor == null)
                notificarAvisoActualizacion();
            else
                notificarAvisoCambioValor();
        }

        /// <summary>
        /// Sends the type and value Notificar stored just before.
        /// </summary>
        public void notificarAvisoCambioValor()
        {
            _notificador.notificarAvisoCambioValor(this, tipoCambio, valor);
        }
        #endregion

        #region Metodos Autogenerados

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes designer components first, then lets the base class release the control and its
        /// children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtCuenta = new Controles.MNCampo();
            this.cmbCalendario = new Controles.MNCampo();
            this.cmbEmpresa = new Controles.MNCampo();
            this.cmbUsuario = new Controles.MNCampo();
            this.dtFechaSync = new Controles.MNCampo();
            this.cmbOpcionesSync = new Controles.MNCampo();
            this.cmbConflictos = new Controles.MNCampo();
            this.SuspendLayout();
            // 
            // txtCuenta
            // 
            this.txtCuenta.AutoHideBorder = false;
            this.txtCuenta.BackColor = System.Drawing.SystemColors.Window;
            this.txtCuenta.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtCuenta.ColumnasQueOcupa = 0;
            this.txtCuenta.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtCuenta.Enabled = false;
            this.txtCuenta.Etiqueta = "Nombre de Cuenta";
            this.txtCuenta.FilasQueOcupa = 0;
            this.txtCuenta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtCuenta.Location = new System.Drawing.Point(3, 3);
            this.txtCuenta.MaxLength = 0;
            this.txtCuenta.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtCuenta.Name = "txtCuenta";
            this.txtCuenta.Size = new System.Drawing.Size(397, 46);
            this.txtCuenta.SoloLectura = false;
            this.txtCuenta.TabIndex = 0;
            this.txtCuenta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTO;
            this.txtCuenta.Valor = "cuenta@empresa.example";
            // 
            // cmbCalendario
            // 
            this.cmbCalendario.AutoHideBorder = false;
            this.cmbCalendario.BackColor = System.Drawing.SystemColors.Window;
            this.cmbCalendario.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cmbCalendario.ColumnasQueOcupa = 0;
            this.cmbCalendario.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbCalendario.Etiqueta = "Calendario";
            this.cmbCalendario.FilasQueOcupa = 0;
            this.cmbCalendario.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cmbCalendario.Location = new System.Drawing.Point(3, 49);
            this.cmbCalendario.MaxLength = 0;
            this.cmbCalendario.MinimumSize = new System.Drawing.Size(0, 43);
            this.cmbCalendario.Name = "cmbCalendario";
            this.cmbCalendario.Size = new System.Drawing.Size(397, 46);
            this.cmbCalendario.SoloLectura = false;
            this.cmbCalendario.TabIndex = 1;
            this.cmbCalendario.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.COMBO;
            this.cmbCalendario.Valor = "";
            // 
            // cmbEmpresa
            // 
            this.cmbEmpresa.AutoHideBorder = false;
            this.cmbEmpresa.BackColor = System.Drawing.SystemColors.Window;
            this.cmbEmpresa.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cmbEmpresa.ColumnasQueOcupa = 0;
            this.cmbEmpresa.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbEmpresa.Etiqueta = "Empresa";
            this.cmbEmpresa.FilasQueOcupa = 0;
            this.cmbEmpresa.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cmbEmpresa.Location = new System.Drawing.Point(3, 95);
            this.cmbEmpresa.MaxLength = 0;
            this.cmbEmpresa.MinimumSize = new System.Drawing.Size(0, 43);
            this.cmbEmpresa.Name = "cmbEmpresa";
            this.cmbEmpresa.Size = new System.Drawing.Size(397, 46);
            this.cmbEmpresa.SoloLectura = false;
            this.cmbEmpresa.TabIndex = 2;
            this.cmbEmpresa.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.COMBO;
            this.cmbEmpresa.Valor = "";
            // 
            // cmbUsuario
            // 
            this.cmbUsuario.AutoHideBorder = false;
            this.cmbUsuario.BackColor = System.Drawing.SystemColors.Window;
            this.cmbUsuario.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cmbUsuario.ColumnasQueOcupa = 0;
            this.cmbUsuario.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbUsuario.Etiqueta = "Usuario";
            this.cmbUsuario.FilasQueOcupa = 0;
            this.cmbUsuario.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cmbUsuario.Location = new System.Drawing.Point(3, 141);
            this.cmbUsuario.MaxLength = 0;
            this.cmbUsuario.MinimumSize = new System.Drawing.Size(0, 43);
            this.cmbUsuario.Name = "cmbUsuario";
            this.cmbUsuario.Size = new System.Drawing.Size(397, 46);
            this.cmbUsuario.SoloLectura = false;
            this.cmbUsuario.TabIndex = 3;
            this.cmbUsuario.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.COMBO;
            this.cmbUsuario.Valor = "";
            // 
            // dtFechaSync
            // 
            this.dtFechaSync.AutoHideBorder = false;
            this.dtFechaSync.BackColor = System.Drawing.SystemColors.Window;
            this.dtFechaSync.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dtFechaSync.ColumnasQueOcupa = 0;
            this.dtFechaSync.Dock = System.Windows.Forms.DockStyle.Top;
            this.dtFechaSync.Etiqueta = "Sincronizar desde";
            this.dtFechaSync.FilasQueOcupa = 0;
            this.dtFechaSync.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dtFechaSync.Location = new System.Drawing.Point(3, 187);
            this.dtFechaSync.MaxLength = 0;
            this.dtFechaSync.MinimumSize = new System.Drawing.Size(0, 43);
            this.dtFechaSync.Name = "dtFechaSync";
            this.dtFechaSync.Size = new System.Drawing.Size(397, 46);
            this.dtFechaSync.SoloLectura = false;
            this.dtFechaSync.TabIndex = 4;
            this.dtFechaSync.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.FECHA;
            this.dtFechaSync.Valor = null;
            // 
            // cmbOpcionesSync
            // 
            this.cmbOpcionesSync.AutoHideBorder = false;
            this.cmbOpcionesSync.BackColor = System.Drawing.SystemColors.Window;
            this.cmbOpcionesSync.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cmbOpcionesSync.ColumnasQueOcupa = 0;
            this.cmbOpcionesSync.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbOpcionesSync.Etiqueta = "Sincronizar";
            this.cmbOpcionesSync.FilasQueOcupa = 0;
            this.cmbOpcionesSync.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cmbOpcionesSync.Location = new System.Drawing.Point(3, 233);
            this.cmbOpcionesSync.MaxLength = 0;
            this.cmbOpcionesSync.MinimumSize = new System.Drawing.Size(0, 43);
            this.cmbOpcionesSync.Name = "cmbOpcionesSync";
            this.cmbOpcionesSync.Size = new System.Drawing.Size(397, 46);
            this.cmbOpcionesSync.SoloLectura = false;
            this.cmbOpcionesSync.TabIndex = 5;
            this.cmbOpcionesSync.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.COMBO;
            this.cmbOpcionesSync.Valor = "";
            // 
            // cmbConflictos
            // 
            this.cmbConflictos.AutoHideBorder = false;
            this.cmbConflictos.BackColor = System.Drawing.SystemColors.Window;
            this.cmbConflictos.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cmbConflictos.ColumnasQueOcupa = 0;
            this.cmbConflictos.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbConflictos.Etiqueta = "En Caso de Conflicto";
            this.cmbConflictos.FilasQueOcupa = 0;
            this.cmbConflictos.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cmbConflictos.Location = new System.Drawing.Point(3, 279);
            this.cmbConflictos.MaxLength = 0;
            this.cmbConflictos.MinimumSize = new System.Drawing.Size(0, 43);
            this.cmbConflictos.Name = "cmbConflictos";
            this.cmbConflictos.Size = new System.Drawing.Size(397, 46);
            this.cmbConflictos.SoloLectura = false;
            this.cmbConflictos.TabIndex = 7;
            this.cmbConflictos.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.COMBO;
            this.cmbConflictos.Valor = "";
            // 
            // pnlConfigGoogleCalendar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbConflictos);
            this.Controls.Add(this.cmbOpcionesSync);
            this.Controls.Add(this.dtFechaSync);
            this.Controls.Add(this.cmbUsuario);
            this.Controls.Add(this.cmbEmpresa);
            this.Controls.Add(this.cmbCalendario);
            this.Controls.Add(this.txtCuenta);
            this.Name = "pnlConfigGoogleCalendar";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(403, 327);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Each MNCampo's Tipo (TEXTO, COMBO, FECHA) decides whether CampoCombo or CampoFecha is
        /// used. ComprobarDatos finds all of them through Controls.
        /// </summary>
        private Controles.MNCampo txtCuenta;
        private Controles.MNCampo cmbCalendario;
        private Controles.MNCampo cmbEmpresa;
        private Controles.MNCampo cmbUsuario;
        private Controles.MNCampo dtFechaSync;
        private Controles.MNCampo cmbOpcionesSync;
        private Controles.MNCampo cmbConflictos;

        #endregion
    }
}
