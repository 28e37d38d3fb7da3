/*
 * Shows a dialog that creates a scheduled email send for one campaign, or edits an existing one.
 * The constructor loads the existing send from the emailer service when an id is given, and
 * `_envioEditado` then decides between the create path and the update path. On load the form sizes
 * itself, tags the weekday boxes and fills the 1–31 day list, and only then copies the stored
 * values into the controls, because that copy relies on those tags. Accept validates the inputs
 * and builds a one-off, weekly or monthly period. It then turns the period into an entity, saves
 * it through the service and closes with OK.
 */
using Controles.IxraLix;
using Modelo;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Emailer.EnviosProgramados;
using Modelo.Entidades.Generic.Comun;
using Modelo.Factorias;
using Modelo.Logs;
using Modelo.Servicios.ServicioEmailer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.AppContext;

namespace Comun.Emailer.EnviosProgramados
{
    public class frmEnviosProgramados : Form
    {
        #region Atributos

        private Modelo.Entidades.consulta _consulta;

        /// <summary>
        /// Campaign the send belongs to. `CargarDatos` does nothing unless it is above zero, while
        /// `CrearEnvioProgramado` rejects only null or negative values.
        /// </summary>
        private int? _idCampana;

        private System.Windows.Forms.Panel pnlTiempo;
        private System.Windows.Forms.Panel pnlPeriodo;
        private System.Windows.Forms.Panel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.MNCampo tHoraEnvio;
        private System.Windows.Forms.Panel pnlContenidoPeriodo;
        private System.Windows.Forms.RadioButton radEnvioMensual;
        private System.Windows.Forms.RadioButton radEnvioSemanal;
        private System.Windows.Forms.RadioButton radEnvioUnico;
        private System.Windows.Forms.Panel pnlDetallePeriodo;
        private System.Windows.Forms.Panel pnlEnvioUnico;
        private Controles.MNCampo dtFechaEnvio;
        private Controles.IxraLix.MNFlowLayoutPanel pnlEnvioSemanal;
        private System.Windows.Forms.CheckBox chkLunes;
        private System.Windows.Forms.CheckBox chkMartes;
        private System.Windows.Forms.CheckBox chkMiercoles;
        private System.Windows.Forms.CheckBox chkJueves;
        private System.Windows.Forms.CheckBox chkViernes;
        private System.Windows.Forms.CheckBox chkSabado;
        private System.Windows.Forms.CheckBox chkDomingo;
        private System.Windows.Forms.Panel pnlEnvioMensual;
        private Controles.MNCampo cbDiasEnvio;
        private System.Windows.Forms.Panel pnlSeparador;
        private System.Windows.Forms.Panel pnlBordePeriodo;

        /// <summary>
        /// Both context values are read again from the shared `AppContext` on every access, never
        /// cached.
        /// </summary>
        private string _instancia => AppContext.AppContext.instancia;
        private int _numEmpresa => AppContext.AppContext.numEmpresa;

        /// <summary>
        /// Rebuilt on each access from the children of `pnlEnvioSemanal`, in control order, so any
        /// CheckBox placed in that panel counts as a weekday box.
        /// </summary>
        private List<CheckBox> ListaChecksDias => pnlEnvioSemanal.Controls.Cast<Control>().Where(x => x is CheckBox).Cast<CheckBox>().ToList();
        private ServicioEmailer SvcEmailer => Factorias.Servicios.ServicioEmailer;

        /// <summary>
        /// True when no existing send was loaded, including when the service lookup for a given id
        /// returned null.
        /// </summary>
        private bool _esAlta => _envioEditado == null;

        /// <summary>
        /// Set in the constructor when editing; after a save it is replaced by the entity built
        /// from the new period.
        /// </summary>
        private enviosProgramadosEmailer _envioEditado = null;

        private System.ComponentModel.IContainer components = null;

        #endregion


        #region Ctor

        /// <summary>
        /// The lookup runs before `InitializeComponent`, so the entity is ready when the Load
        /// handler fills the controls.
        /// </summary>
        public frmEnviosProgramados(int idCampana, int? idEnvio = null)
        {
            _idCampana = idCampana;
            if (idEnvio != null)
                _envioEditado = SvcEmailer.BuscarEnvioProgramado(_instancia, idEnvio.Value);

            InitializeComponent();
        }

        #endregion


        #region Metodos

        /// <summary>
        /// Shrinks `pnlPeriodo` to one detail panel's height (122), since only one detail panel is
        /// visible at a time. Without the top button bar, the top-docked panels stack as 5 + 64 + 3
        /// + 122, putting `pnlBotones` at Y 194 and ending at 246, so Height becomes 286.
        /// </summary>
        private void AjustarTamanho()
        {
            this.pnlPeriodo.Height = this.pnlEnvioUnico.Height;

            var extraAltura = 0;

            if (Comun.AppContext.AppContext.BotoneraArriba)
            {
                // The buttons are passed in reverse child order, and the form's first control is
                // then taken to be the new bar when its height is measured below.
                Controles.IxraLix.AuxMNStyle.CrearBotoneraSuperior(this, this.pnlBotones.Controls.Cast<Control>().Reverse().ToArray(), null, true, null, this.pnlBotones);

                extraAltura = this.Controls[0].Height - this.Padding.Bottom;

                this.Height = (this.pnlPeriodo.Location.Y + this.pnlPeriodo.Height) + extraAltura;
            }
            else
            {
                extraAltura = 40;

                this.Height = (this.pnlBotones.Location.Y + this.pnlBotones.Height) + extraAltura;
            }
        }

        /// <summary>
        /// The `DayOfWeek` tags are the only link between the boxes and weekdays; `CargarDatos`,
        /// `GetDiasSeleccionados` and `Comprobar`'s weekly result depend on them. The combo holds
        /// the ints 1 to 31.
        /// </summary>
        private void InicializarControles()
        {
            this.chkLunes.Tag = DayOfWeek.Monday;
            this.chkMartes.Tag = DayOfWeek.Tuesday;
            this.chkMiercoles.Tag = DayOfWeek.Wednesday;
            this.chkJueves.Tag = DayOfWeek.Thursday;
            this.chkViernes.Tag = DayOfWeek.Friday;
            this.chkSabado.Tag = DayOfWeek.Saturday;
            this.chkDomingo.Tag = DayOfWeek.Sunday;

            for (var dia = 1; dia <= 31; dia++)
            {
                this.cbDiasEnvio.CampoCombo.Items.Add(dia);
            }
        }

        private void CargarDatos()
        {
            // A null or non-positive campaign id leaves every control at its designer default.
            if (!(_idCampana > 0)) return;

            if (_esAlta)
            {
                this.dtFechaEnvio.CampoFecha.DateTime = DateTime.Today;
                // `DateTime.Today` is midnight, so a new send starts with 00:00 as its hour.
                this.tHoraEnvio.CampoTiempo.Text = DateTime.Today.ToString("HH:mm");
            }
            else //edicion
            {
                this.tHoraEnvio.CampoTiempo.Text = _envioEditado.horaEnvio.ToString("HH:mm");
                // Any stored type other than Mensual or Semanal falls to the default branch and is
                // shown as a one-off send.
                switch ((ETipoPeriodo)_envioEditado.tipoEnvio)
                {
                    case ETipoPeriodo.Mensual:

                        // Checking a radio raises `periodicidadEnvio_CheckedChanged`, which shows
                        // the matching detail panel.
                        this.radEnvioMensual.Checked = true;
                        this.cbDiasEnvio.CampoCombo.Text = _envioEditado.diasEnvio?.ToString();
                        break;

                    case ETipoPeriodo.Semanal:

                        // The stored int is decoded into weekdays by
                        // `PeriodoSemanal.GetDiasFromInt`; a null value leaves every box
                        // unchecked.
                        var diasSeleccionadosSemana = (_envioEditado.diasEnvio == null ? new List<DayOfWeek>() : PeriodoSemanal.GetDiasFromInt(_envioEditado.diasEnvio.Value));

                        this.radEnvioSemanal.Checked = true;
                        var controles = this.pnlEnvioSemanal.Controls.Cast<Control>().Where(x => x is CheckBox).Cast<CheckBox>().ToArray();

                        foreach (var control in controles)
                        {
                            // Boxes without a `DayOfWeek` tag keep their current state.
                            if (control.Tag != null && control.Tag is DayOfWeek)
                                control.Checked = diasSeleccionadosSemana.Contains((DayOfWeek)control.Tag);
                        }
                        break;

                    default:
                        this.radEnvioUnico.Checked = true;
                        // Only the date part is shown here; the hour comes from `horaEnvio`, and a
                        // null date falls back to today.
                        this.dtFechaEnvio.CampoFecha.DateTime = _envioEditado.fechaEnvio ?? DateTime.Today;
                        break;
                }
            }
        } /*CargarDatos*/

        /// <summary>
        /// Checks run in this order, so if neither of the first two radios is checked the result is
        /// Mensual.
        /// </summary>
        private ETipoPeriodo GetTipoEnvioSeleccionado()
        {
            if (this.radEnvioUnico.Checked) return ETipoPeriodo.EnvioUnico;
            else if (this.radEnvioSemanal.Checked) return ETipoPeriodo.Semanal;
            else return ETipoPeriodo.Mensual;
        } /*GetTipoEnvioSeleccionado*/

        private DayOfWeek[] GetDiasSeleccionados()
        {
            // Days come back in control order, Monday through Sunday. The cast throws if a checked
            // box carries no `DayOfWeek` tag.
            var dias = this.ListaChecksDias.Where(x => x.Checked)?.Select(x => x.Tag)?.Cast<DayOfWeek>()?.ToList();
            return dias.ToArray();
        } /*GetDiasSeleccionados*/

        /// <summary>
        /// Stops at the first failing rule, shows its message and returns false. Only the fields of
        /// the selected period type are checked.
        /// </summary>
        private bool Comprobar()
        {
            if (!this.tHoraEnvio.CampoTiempo.Value.HasValue)
            {
                MessageBoxHelper.ShowInfo("Debes indicar una hora para el inicio del envío.");
                return false;
            }

            switch (GetTipoEnvioSeleccionado())
            {
                case ETipoPeriodo.EnvioUnico:
                    // The date is compared with midnight today, so any time today passes and only
                    // earlier days fail. The hour is not compared with the current time.
                    if (this.dtFechaEnvio.CampoFecha.DateTime < DateTime.Today)
                    {
                        MessageBoxHelper.ShowInfo("Debes indicar una fecha de envío posterior a la actual.");
                        return false;
                    }
                    break;

                case ETipoPeriodo.Semanal:
                    if (!this.ListaChecksDias.Any(x => x.Checked))
                    {
                        MessageBoxHelper.ShowInfo("Debes seleccionar al menos un día de la semana para ejecutar el envío.");
                        return false;
                    }
                    break;

                case ETipoPeriodo.Mensual:
                    short diaMes = -1;
                    // Needs an item picked from the combo and text that parses as a short; for
                    // example, "15" gives 15.
                    if (this.cbDiasEnvio.CampoCombo.SelectedIndex < 0 || !Int16.TryParse(this.cbDiasEnvio.Text, out diaMes))
                    {
                        MessageBoxHelper.ShowInfo("Debes seleccionar un día del mes para ejecutar el envío.");
                        return false;
                    }
                    break;
            }

            return true;
        }

        private void CrearEnvioProgramado()
        {
            if (!Comprobar()) return;

            // `Comprobar` has already required this value, so `.Value` is read directly.
            var horaInicio = this.tHoraEnvio.CampoTiempo.Value.Value;

            PeriodoBase periodo = null;

            switch (this.GetTipoEnvioSeleccionado())
            {
                case ETipoPeriodo.EnvioUnico:
                    var fechaEnvioUnico = this.dtFechaEnvio.CampoFecha.DateTime.Date;
                    // Seconds are dropped: a date with start time 09:30:45 becomes that day at
                    // 09:30:00.
                    fechaEnvioUnico = fechaEnvioUnico.AddHours(horaInicio.Hour).AddMinutes(horaInicio.Minute);
                    periodo = new PeriodoUnico(fechaEnvioUnico);
                    break;

                case ETipoPeriodo.Semanal:
                    periodo = new PeriodoSemanal(horaInicio, this.GetDiasSeleccionados()?.ToArray());
                    break;

                case ETipoPeriodo.Mensual:
                    periodo = new PeriodoMensual(horaInicio, Convert.ToInt16(this.cbDiasEnvio.Text));
                    break;
            }

            var msgError = "Ha ocurrido un error al intentar guardar los datos del envío.";
            if (periodo == null)
            {
                MessageBoxHelper.ShowError(msgError);
                LogManager.RecordError(msgError + " El período es null.");
                return;
            }

            // A null id maps to -1 and fails here, while zero passes.
            if ((this._idCampana ?? -1) < 0)
            {
                MessageBoxHelper.ShowError(msgError);
                LogManager.RecordError(msgError + " El id de campaña no es válido.");
                return;
            }

            //existe el envío programado, ya que estamos editando.
            if (_envioEditado != null)
            {
                // `FromPeriodo` builds a fresh entity, so the old id is kept and restored so the
                // update targets the same send. No other field of the previous entity is carried
                // over.
                var itemBackup = _envioEditado.id;
                this._envioEditado = enviosProgramadosEmailer.FromPeriodo(_numEmpresa, this._idCampana.Value, periodo);
                this._envioEditado.id = itemBackup;

                // Saving an edit always leaves the send active.
                this._envioEditado.activo = true;
                this.SvcEmailer.ActualizarEnvioProgramado(_instancia, this._envioEditado);
            }
            else //no exite el envio, lo agregamos nuevo.
            {
                this.SvcEmailer.CrearEnvioProgramado(_instancia, enviosProgramadosEmailer.FromPeriodo(_numEmpresa, this._idCampana ?? -1, periodo));
            }
            MessageBoxHelper.ShowInfo("El envío se ha programado correctamente.");
            // Setting `DialogResult` closes the form when it is shown with `ShowDialog`, and the
            // caller sees OK.
            this.DialogResult = DialogResult.OK;
        }

        #endregion


        #region Eventos
        /// <summary>
        /// Sizing runs first, and `InicializarControles` must precede `CargarDatos` because loading
        /// matches boxes by their tags.
        /// </summary>
        private void frmEnviosProgramados_Load(object sender, EventArgs e)
        {
            AjustarTamanho();

            InicializarControles();
            CargarDatos();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            this.CrearEnvioProgramado();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Shared by the three radios. Switching raises it for both the radio losing its check and
        /// the one gaining it; the first call is ignored, so the panels update once, from the radio
        /// that is now checked.
        /// </summary>
        private void periodicidadEnvio_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked) return;

            var periodo = this.GetTipoEnvioSeleccionado();
            this.pnlEnvioUnico.Visible = (periodo == ETipoPeriodo.EnvioUnico);
            this.pnlEnvioSemanal.Visible = (periodo == ETipoPeriodo.Semanal);
            this.pnlEnvioMensual.Visible = (periodo == ETipoPeriodo.Mensual);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent

        /// <summary>
        /// `radEnvioUnico` starts checked, and the weekly and monthly panels start hidden. The
        /// radios are added last-to-first so that top docking lists Envío Único first.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTiempo = new System.Windows.Forms.Panel();
            this.tHoraEnvio = new Controles.MNCampo();
            this.pnlPeriodo = new System.Windows.Forms.Panel();
            this.pnlDetallePeriodo = new System.Windows.Forms.Panel();
            this.pnlEnvioMensual = new System.Windows.Forms.Panel();
            this.cbDiasEnvio = new Controles.MNCampo();
            this.pnlEnvioSemanal = new Controles.IxraLix.MNFlowLayoutPanel();
            this.chkLunes = new System.Windows.Forms.CheckBox();
            this.chkMartes = new System.Windows.Forms.CheckBox();
            this.chkMiercoles = new System.Windows.Forms.CheckBox();
            this.chkJueves = new System.Windows.Forms.CheckBox();
            this.chkViernes = new System.Windows.Forms.CheckBox();
            this.chkSabado = new System.Windows.Forms.CheckBox();
            this.chkDomingo = new System.Windows.Forms.CheckBox();
            this.pnlEnvioUnico = new System.Windows.Forms.Panel();
            this.dtFechaEnvio = new Controles.MNCampo();
            this.pnlContenidoPeriodo = new System.Windows.Forms.Panel();
            this.radEnvioMensual = new System.Windows.Forms.RadioButton();
            this.radEnvioSemanal = new System.Windows.Forms.RadioButton();
            this.radEnvioUnico = new System.Windows.Forms.RadioButton();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlSeparador = new System.Windows.Forms.Panel();
            this.pnlBordePeriodo = new System.Windows.Forms.Panel();
            this.pnlTiempo.SuspendLayout();
            this.pnlPeriodo.SuspendLayout();
            this.pnlDetallePeriodo.SuspendLayout();
            this.pnlEnvioMensual.SuspendLayout();
            this.pnlEnvioSemanal.SuspendLayout();
            this.pnlEnvioUnico.SuspendLayout();
            this.pnlContenidoPeriodo.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.pnlBordePeriodo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTiempo
            // 
            this.pnlTiempo.BackColor = System.Drawing.SystemColors.Window;
            this.pnlTiempo.Controls.Add(this.tHoraEnvio);
            this.pnlTiempo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTiempo.Location = new System.Drawing.Point(5, 5);
            this.pnlTiempo.Name = "pnlTiempo";
            this.pnlTiempo.Padding = new System.Windows.Forms.Padding(2);
            this.pnlTiempo.Size = new System.Drawing.Size(460, 64);
            this.pnlTiempo.TabIndex = 0;
            // 
            // tHoraEnvio
            // 
            this.tHoraEnvio.AutoHideBorder = false;
            this.tHoraEnvio.BackColor = System.Drawing.SystemColors.Window;
            this.tHoraEnvio.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.tHoraEnvio.ColumnasQueOcupa = 0;
            this.tHoraEnvio.Etiqueta = "Hora Inicio";
            this.tHoraEnvio.FilasQueOcupa = 0;
            this.tHoraEnvio.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.tHoraEnvio.Location = new System.Drawing.Point(10, 9);
            this.tHoraEnvio.MaxLength = 0;
            this.tHoraEnvio.MinimumSize = new System.Drawing.Size(0, 43);
            this.tHoraEnvio.Name = "tHoraEnvio";
            this.tHoraEnvio.Size = new System.Drawing.Size(121, 49);
            this.tHoraEnvio.SoloLectura = false;
            this.tHoraEnvio.TabIndex = 0;
            this.tHoraEnvio.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Tiempo;
            this.tHoraEnvio.Valor = 0;
            // 
            // pnlPeriodo
            // 
            this.pnlPeriodo.BackColor = System.Drawing.SystemColors.Window;
            this.pnlPeriodo.Controls.Add(this.pnlDetallePeriodo);
            this.pnlPeriodo.Controls.Add(this.pnlContenidoPeriodo);
            this.pnlPeriodo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPeriodo.Location = new System.Drawing.Point(5, 72);
            this.pnlPeriodo.Name = "pnlPeriodo";
            this.pnlPeriodo.Size = new System.Drawing.Size(460, 369);
            this.pnlPeriodo.TabIndex = 1;
            // 
            // pnlDetallePeriodo
            // 
            this.pnlDetallePeriodo.Controls.Add(this.pnlEnvioMensual);
            this.pnlDetallePeriodo.Controls.Add(this.pnlEnvioSemanal);
            this.pnlDetallePeriodo.Controls.Add(this.pnlEnvioUnico);
            this.pnlDetallePeriodo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetallePeriodo.Location = new System.Drawing.Point(131, 0);
            this.pnlDetallePeriodo.Name = "pnlDetallePeriodo";
            this.pnlDetallePeriodo.Size = new System.Drawing.Size(329, 369);
            this.pnlDetallePeriodo.TabIndex = 1;
            // 
            // pnlEnvioMensual
            // 
            this.pnlEnvioMensual.Controls.Add(this.cbDiasEnvio);
            this.pnlEnvioMensual.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEnvioMensual.Location = new System.Drawing.Point(0, 244);
            this.pnlEnvioMensual.Name = "pnlEnvioMensual";
            this.pnlEnvioMensual.Size = new System.Drawing.Size(329, 122);
            this.pnlEnvioMensual.TabIndex = 2;
            this.pnlEnvioMensual.Visible = false;
            // 
            // cbDiasEnvio
            // 
            this.cbDiasEnvio.AutoHideBorder = false;
            this.cbDiasEnvio.BackColor = System.Drawing.SystemColors.Window;
            this.cbDiasEnvio.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cbDiasEnvio.ColumnasQueOcupa = 0;
            this.cbDiasEnvio.Etiqueta = "Día";
            this.cbDiasEnvio.FilasQueOcupa = 0;
            this.cbDiasEnvio.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbDiasEnvio.Location = new System.Drawing.Point(13, 35);
            this.cbDiasEnvio.MaxLength = 0;
            this.cbDiasEnvio.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbDiasEnvio.Name = "cbDiasEnvio";
            this.cbDiasEnvio.Size = new System.Drawing.Size(134, 49);
            this.cbDiasEnvio.SoloLectura = false;
            this.cbDiasEnvio.TabIndex = 0;
            this.cbDiasEnvio.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cbDiasEnvio.Valor = "";
            // 
            // pnlEnvioSemanal
            // 
            this.pnlEnvioSemanal.BackColor = System.Drawing.Color.White;
            this.pnlEnvioSemanal.Controls.Add(this.chkLunes);
            this.pnlEnvioSemanal.Controls.Add(this.chkMartes);
            this.pnlEnvioSemanal.Controls.Add(this.chkMiercoles);
            this.pnlEnvioSemanal.Controls.Add(this.chkJueves);
            this.pnlEnvioSemanal.Controls.Add(this.chkViernes);
            this.pnlEnvioSemanal.Controls.Add(this.chkSabado);
            this.pnlEnvioSemanal.Controls.Add(this.chkDomingo);
            this.pnlEnvioSemanal.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEnvioSemanal.ForeColor = System.Drawing.SystemColors.GrayText;
            this.pnlEnvioSemanal.Location = new System.Drawing.Point(0, 122);
            this.pnlEnvioSemanal.Name = "pnlEnvioSemanal";
            this.pnlEnvioSemanal.Padding = new System.Windows.Forms.Padding(10, 32, 0, 0);
            this.pnlEnvioSemanal.Size = new System.Drawing.Size(329, 122);
            this.pnlEnvioSemanal.TabIndex = 1;
            this.pnlEnvioSemanal.Visible = false;
            // 
            // chkLunes
            // 
            this.chkLunes.AutoSize = true;
            this.chkLunes.Location = new System.Drawing.Point(13, 35);
            this.chkLunes.Name = "chkLunes";
            this.chkLunes.Padding = new System.Windows.Forms.Padding(2, 5, 10, 0);
            this.chkLunes.Size = new System.Drawing.Size(67, 22);
            this.chkLunes.TabIndex = 0;
            this.chkLunes.Text = "Lunes";
            this.chkLunes.UseVisualStyleBackColor = true;
            // 
            // chkMartes
            // 
            this.chkMartes.AutoSize = true;
            this.chkMartes.Location = new System.Drawing.Point(86, 35);
            this.chkMartes.Name = "chkMartes";
            this.chkMartes.Padding = new System.Windows.Forms.Padding(2, 5, 10, 0);
            this.chkMartes.Size = new System.Drawing.Size(70, 22);
            this.chkMartes.TabIndex = 1;
            this.chkMartes.Text = "Martes";
            this.chkMartes.UseVisualStyleBackColor = true;
            // 
            // chkMiercoles
            // 
            this.chkMiercoles.AutoSize = true;
            this.chkMiercoles.Location = new System.Drawing.Point(162, 35);
            this.chkMiercoles.Name = "chkMiercoles";
            this.chkMiercoles.Padding = new System.Windows.Forms.Padding(2, 5, 10, 0);
            this.chkMiercoles.Size = new System.Drawing.Size(83, 22);
            this.chkMiercoles.TabIndex = 2;
            this.chkMiercoles.Text = "Miércoles";
            this.chkMiercoles.UseVisualStyleBackColor = true;
            // 
            // chkJueves
            // 
            this.chkJueves.AutoSize = true;
            this.chkJueves.Location = new System.Drawing.Point(251, 35);
            this.chkJueves.Name = "chkJueves";
            this.chkJueves.Padding = new System.Windows.Forms.Padding(2, 5, 10, 0);
            this.chkJueves.Size = new System.Drawing.Size(72, 22);
            this.chkJueves.TabIndex = 3;
            this.chkJueves.Text = "Jueves";
            this.chkJueves.UseVisualStyleBackColor = true;
            // 
            // chkViernes
            // 
            this.chkViernes.AutoSize = true;
            this.chkViernes.Location = new System.Drawing.Point(13, 63);
            this.chkViernes.Name = "chkViernes";
            this.chkViernes.Padding = new System.Windows.Forms.Padding(2, 5, 4, 0);
            this.chkViernes.Size = new System.Drawing.Size(67, 22);
            this.chkViernes.TabIndex = 4;
            this.chkViernes.Text = "Viernes";
            this.chkViernes.UseVisualStyleBackColor = true;
            // 
            // chkSabado
            // 
            this.chkSabado.AutoSize = true;
            this.chkSabado.Location = new System.Drawing.Point(86, 63);
            this.chkSabado.Name = "chkSabado";
            this.chkSabado.Padding = new System.Windows.Forms.Padding(2, 5, 5, 0);
            this.chkSabado.Size = new System.Drawing.Size(70, 22);
            this.chkSabado.TabIndex = 5;
            this.chkSabado.Text = "Sábado";
            this.chkSabado.UseVisualStyleBackColor = true;
            // 
            // chkDomingo
            // 
            this.chkDomingo.AutoSize = true;
            this.chkDomingo.Location = new System.Drawing.Point(162, 63);
            this.chkDomingo.Name = "chkDomingo";
            this.chkDomingo.Padding = new System.Windows.Forms.Padding(2, 5, 10, 0);
            this.chkDomingo.Size = new System.Drawing.Size(80, 22);
            this.chkDomingo.TabIndex = 6;
            this.chkDomingo.Text = "Domingo";
            this.chkDomingo.UseVisualStyleBackColor = true;
            // 
            // pnlEnvioUnico
            // 
            this.pnlEnvioUnico.Controls.Add(this.dtFechaEnvio);
            this.pnlEnvioUnico.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEnvioUnico.Location = new System.Drawing.Point(0, 0);
            this.pnlEnvioUnico.Name = "pnlEnvioUnico";
            this.pnlEnvioUnico.Size = new System.Drawing.Size(329, 122);
            this.pnlEnvioUnico.TabIndex = 0;
            // 
            // dtFechaEnvio
            // 
            this.dtFechaEnvio.AutoHideBorder = false;
            this.dtFechaEnvio.BackColor = System.Drawing.SystemColors.Window;
            this.dtFechaEnvio.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dtFechaEnvio.ColumnasQueOcupa = 0;
            this.dtFechaEnvio.Etiqueta = "Fecha";
            this.dtFechaEnvio.FilasQueOcupa = 0;
            this.dtFechaEnvio.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dtFechaEnvio.Location = new System.Drawing.Point(13, 35);
            this.dtFechaEnvio.MaxLength = 0;
            this.dtFechaEnvio.MinimumSize = new System.Drawing.Size(0, 43);
            this.dtFechaEnvio.Name = "dtFechaEnvio";
            this.dtFechaEnvio.Size = new System.Drawing.Size(134, 49);
            this.dtFechaEnvio.SoloLectura = false;
            this.dtFechaEnvio.TabIndex = 0;
            this.dtFechaEnvio.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dtFechaEnvio.Valor = null;
            // 
            // pnlContenidoPeriodo
            // 
            this.pnlContenidoPeriodo.Controls.Add(this.pnlBordePeriodo);
            this.pnlContenidoPeriodo.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlContenidoPeriodo.Location = new System.Drawing.Point(0, 0);
            this.pnlContenidoPeriodo.Name = "pnlContenidoPeriodo";
            this.pnlContenidoPeriodo.Padding = new System.Windows.Forms.Padding(10);
            this.pnlContenidoPeriodo.Size = new System.Drawing.Size(131, 369);
            this.pnlContenidoPeriodo.TabIndex = 0;
            // 
            // radEnvioMensual
            // 
            this.radEnvioMensual.AutoSize = true;
            this.radEnvioMensual.BackColor = System.Drawing.Color.Transparent;
            this.radEnvioMensual.Dock = System.Windows.Forms.DockStyle.Top;
            this.radEnvioMensual.Location = new System.Drawing.Point(10, 64);
            this.radEnvioMensual.Name = "radEnvioMensual";
            this.radEnvioMensual.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.radEnvioMensual.Size = new System.Drawing.Size(89, 27);
            this.radEnvioMensual.TabIndex = 2;
            this.radEnvioMensual.TabStop = true;
            this.radEnvioMensual.Text = "Mensual";
            this.radEnvioMensual.UseVisualStyleBackColor = false;
            this.radEnvioMensual.CheckedChanged += new System.EventHandler(this.periodicidadEnvio_CheckedChanged);
            // 
            // radEnvioSemanal
            // 
            this.radEnvioSemanal.AutoSize = true;
            this.radEnvioSemanal.BackColor = System.Drawing.Color.Transparent;
            this.radEnvioSemanal.Dock = System.Windows.Forms.DockStyle.Top;
            this.radEnvioSemanal.Location = new System.Drawing.Point(10, 37);
            this.radEnvioSemanal.Name = "radEnvioSemanal";
            this.radEnvioSemanal.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.radEnvioSemanal.Size = new System.Drawing.Size(89, 27);
            this.radEnvioSemanal.TabIndex = 1;
            this.radEnvioSemanal.TabStop = true;
            this.radEnvioSemanal.Text = "Semanal";
            this.radEnvioSemanal.UseVisualStyleBackColor = false;
            this.radEnvioSemanal.CheckedChanged += new System.EventHandler(this.periodicidadEnvio_CheckedChanged);
            // 
            // radEnvioUnico
            // 
            this.radEnvioUnico.AutoSize = true;
            this.radEnvioUnico.BackColor = System.Drawing.Color.Transparent;
            this.radEnvioUnico.Checked = true;
            this.radEnvioUnico.Dock = System.Windows.Forms.DockStyle.Top;
            this.radEnvioUnico.Location = new System.Drawing.Point(10, 10);
            this.radEnvioUnico.Name = "radEnvioUnico";
            this.radEnvioUnico.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.radEnvioUnico.Size = new System.Drawing.Size(89, 27);
            this.radEnvioUnico.TabIndex = 0;
            this.radEnvioUnico.TabStop = true;
            this.radEnvioUnico.Text = "Envío Único";
            this.radEnvioUnico.UseVisualStyleBackColor = false;
            this.radEnvioUnico.CheckedChanged += new System.EventHandler(this.periodicidadEnvio_CheckedChanged);
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBotones.Location = new System.Drawing.Point(5, 441);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(460, 52);
            this.pnlBotones.TabIndex = 2;
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(235, 6);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(135, 6);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlSeparador
            // 
            this.pnlSeparador.BackColor = System.Drawing.SystemColors.Control;
            this.pnlSeparador.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSeparador.Location = new System.Drawing.Point(5, 69);
            this.pnlSeparador.Name = "pnlSeparador";
            this.pnlSeparador.Size = new System.Drawing.Size(460, 3);
            this.pnlSeparador.TabIndex = 2;
            // 
            // pnlBordePeriodo
            // 
            this.pnlBordePeriodo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBordePeriodo.Controls.Add(this.radEnvioMensual);
            this.pnlBordePeriodo.Controls.Add(this.radEnvioSemanal);
            this.pnlBordePeriodo.Controls.Add(this.radEnvioUnico);
            this.pnlBordePeriodo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBordePeriodo.ForeColor = System.Drawing.SystemColors.GrayText;
            this.pnlBordePeriodo.Location = new System.Drawing.Point(10, 10);
            this.pnlBordePeriodo.Name = "pnlBordePeriodo";
            this.pnlBordePeriodo.Padding = new System.Windows.Forms.Padding(10);
            this.pnlBordePeriodo.Size = new System.Drawing.Size(111, 100);
            this.pnlBordePeriodo.TabIndex = 3;
            // 
            // frmEnviosProgramados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(470, 496);
            this.Controls.Add(this.pnlBotones);
            this.Controls.Add(this.pnlPeriodo);
            this.Controls.Add(this.pnlSeparador);
            this.Controls.Add(this.pnlTiempo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEnviosProgramados";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Programar Envío";
            this.Load += new System.EventHandler(this.frmEnviosProgramados_Load);
            this.pnlTiempo.ResumeLayout(false);
            this.pnlPeriodo.ResumeLayout(false);
            this.pnlDetallePeriodo.ResumeLayout(false);
            this.pnlEnvioMensual.ResumeLayout(false);
            this.pnlEnvioSemanal.ResumeLayout(false);
            this.pnlEnvioSemanal.PerformLayout();
            this.pnlEnvioUnico.ResumeLayout(false);
            this.pnlContenidoPeriodo.ResumeLayout(false);
            this.pnlBotones.ResumeLayout(false);
            this.pnlBordePeriodo.ResumeLayout(false);
            this.pnlBordePeriodo.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
