/*
 * Edits the repeat schedule of an automatic report in a modal dialog: start and end dates, a send
 * time, and one of four frequencies (daily, weekly, monthly, yearly), each with its own settings
 * panel. The constructor pushes a periodicidad into the controls through the private property's
 * setter. The caller reads the public Periodicidad, whose getter builds a new object from the
 * current controls. The four panels overlap, and choosing a frequency radio brings its panel to
 * the front and resets that panel's fields. Accepting checks the dates and keeps the dialog open
 * when they are invalid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Comun.Properties;
using Controles;

namespace Comun.Informes_Automaticos
{
    public class frmPeriodicidad : Form
    {
        private IContainer components = null;

        private Label lblInicio;

        private MNDateEdit dtDesde;

        private GroupBox grpFecha;

        private Label lblHora;

        private MNDateEdit dtHasta;

        private Label lblFin;

        private TimeTextBox timeEnvio;

        private Marco3D marco3D1;

        private GroupBox grpFrecuencia;

        private Button btnSalir;

        private Button btnAceptar;

        private RadioButton rdAnual;

        private RadioButton rdMensual;

        private RadioButton rdSemanal;

        private RadioButton rdDiaria;

        private Panel panel1;

        private Panel pnlMensual;

        private Panel pnlAnual;

        private Label lbldiaMensual;

        private Label lblmeses;

        private PopupControl.ComboBox cmbMesAnual;

        private Label lbldeanual;

        private Label lblcadaanual;

        private Label lblcada;

        private NumericTextBox txtMesMensual;

        private NumericTextBox txtDiaMensual;

        private NumericTextBox txtrepetiranual;

        private Panel pnlSemanal;

        private Panel pnlDiario;

        private Label lblDias;

        private RadioButton rdCadaDiario;

        private RadioButton rdLaborables;

        private NumericTextBox txtRepetirCadaSemanal;

        private Label lblSemanas;

        private Label lblRepetir;

        private NumericTextBox txtRepetirCadaDiario;

        private CheckBox chkDomingo;

        private CheckBox chkSabado;

        private CheckBox chkViernes;

        private CheckBox chkJueves;

        private CheckBox chkMiercoles;

        private CheckBox chkMartes;

        private CheckBox chkLunes;

        /// <summary>
        /// The getter returns a new object on every read, not the instance passed to the
        /// constructor. frecuencia is coded 0 daily, 1 weekly, 2 monthly and 3 yearly. Only the
        /// fields of the chosen frequency are filled, so the rest keep whatever periodicidad's own
        /// constructor gives them.
        /// </summary>
        private periodicidad periodicidad
        {
            get
            {
                periodicidad periodicidad = new periodicidad();
                periodicidad.fechaini = dtDesde.DateTime;
                periodicidad.fechafin = dtHasta.DateTime;
                periodicidad.hora = Convert.ToDateTime(timeEnvio.Value);

                if (rdDiaria.Checked)
                {
                    periodicidad.frecuencia = 0;

                    // An empty box leaves repetirCada unset. When "working days" is chosen the box
                    // holds 0, set by rdLaborables_CheckedChanged, so 0 is stored, and the setter
                    // reads 0 back as "working days".
                    if (!string.IsNullOrEmpty(txtRepetirCadaDiario.Text))
                        periodicidad.repetirCada = txtRepetirCadaDiario.IntValue;

                }
                else if (rdSemanal.Checked)
                {
                    periodicidad.frecuencia = 1;
                    if (!string.IsNullOrEmpty(txtRepetirCadaSemanal.Text))
                        periodicidad.repetirCada = Convert.ToInt32(txtRepetirCadaSemanal.Text);

                    periodicidad.lunes = chkLunes.Checked;
                    periodicidad.martes = chkMartes.Checked;
                    periodicidad.miercoles = chkMiercoles.Checked;
                    periodicidad.jueves = chkJueves.Checked;
                    periodicidad.viernes = chkViernes.Checked;
                    periodicidad.sabado = chkSabado.Checked;
                    periodicidad.domingo = chkDomingo.Checked;

                }
                else if (rdMensual.Checked)
                {
                    periodicidad.frecuencia = 2;
                    // In monthly mode repetirCada is the day of the month and repetirmeses is the
                    // interval. For example, day 15 every 2 months stores repetirCada 15 and
                    // repetirmeses 2.
                    if (!string.IsNullOrEmpty(txtDiaMensual.Text))
                        periodicidad.repetirCada = txtDiaMensual.IntValue;
                    if (!string.IsNullOrEmpty(txtMesMensual.Text))
                        periodicidad.repetirmeses = txtMesMensual.IntValue;
                }
                else if (rdAnual.Checked)
                {
                    periodicidad.frecuencia = 3;
                    if (!string.IsNullOrEmpty(txtrepetiranual.Text))
                        periodicidad.repetirCada = txtrepetiranual.IntValue;

                    // This is the zero-based combo index: 0 is Enero and 11 is Diciembre.
                    periodicidad.mesrepeticion = cmbMesAnual.SelectedIndex;
                }

                return periodicidad;
            }
            set
            {

                // DateTime.MinValue counts as unset, so both dates fall back to today.
                if (value.fechaini > DateTime.MinValue)
                    dtDesde.DateTime = value.fechaini;
                else
                    dtDesde.DateTime = DateTime.Now.Date;

                if (value.fechafin > DateTime.MinValue)
                    dtHasta.DateTime = value.fechafin;
                else
                    dtHasta.DateTime = DateTime.Now.Date;

                if (value.hora > DateTime.MinValue)
                    timeEnvio.Value = value.hora;
                else
                    timeEnvio.Value = new DateTime(1899, 12, 30) + DateTime.Now.TimeOfDay;

                // Each case checks its radio before restoring the values. Checking the radio fires
                // its CheckedChanged handler, which resets the panel: weekly clears the day boxes,
                // and monthly and yearly set the day to today. The saved values then overwrite
                // those defaults. A frequency outside 0–3 checks no radio.
                switch(value.frecuencia)
                {
                    case 0:
                        rdDiaria.Checked = true;
                        if (value.repetirCada != null && value.repetirCada != 0)
                        {
                            // rdCadaDiario and rdLaborables share pnlDiario, so checking this one
                            // unchecks rdLaborables, and that handler zeroes the box. The next
                            // line must therefore come after it to keep the saved interval.
                            rdCadaDiario.Checked = true;
                            txtRepetirCadaDiario.IntValue = (int)value.repetirCada;
                        }
                        else
                            rdLaborables.Checked = true;
                        break;
                    case 1:
                        rdSemanal.Checked = true;
                        if (value.repetirCada != null)
                            txtRepetirCadaSemanal.IntValue = (int)value.repetirCada;
                        else
                            txtRepetirCadaSemanal.IntValue = 1;
                        
                        chkLunes.Checked = value.lunes;
                        chkMartes.Checked = value.martes;
                        chkMiercoles.Checked = value.miercoles;
                        chkJueves.Checked = value.jueves;
                        chkViernes.Checked = value.viernes;
                        chkSabado.Checked = value.sabado;
                        chkDomingo.Checked = value.domingo;
                        break;
                    case 2:
                        rdMensual.Checked = true;
                        if (value.repetirCada != null)
                            txtDiaMensual.IntValue = (int)value.repetirCada;
                        else
                            txtDiaMensual.IntValue = 1;

                        if (value.repetirmeses != null)
                            txtMesMensual.IntValue = (int)value.repetirmeses;
                        else
                            txtMesMensual.IntValue = 1;
                        break;
                    case 3:
                        rdAnual.Checked = true;
                        if (value.repetirCada != null)
                            txtrepetiranual.IntValue = (int)value.repetirCada;
                        else
                            txtrepetiranual.IntValue = 1;

                        if (value.mesrepeticion != null)
                            cmbMesAnual.SelectedIndex = (int)value.mesrepeticion;
                        else
                            cmbMesAnual.SelectedIndex = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Each read rebuilds the schedule from the controls, so read it after ShowDialog returns
        /// OK and before the form is disposed.
        /// </summary>
        public periodicidad Periodicidad { get { return periodicidad; } }

        /// <summary>
        /// A null argument is replaced by a fresh periodicidad, so the setter fills in its
        /// defaults: today for both dates and the current time.
        /// </summary>
        public frmPeriodicidad(periodicidad periodicidad)
        {
            InitializeComponent();
            Icon = Resources.logomn3;
            if (periodicidad != null)
                this.periodicidad = periodicidad;
            else
                this.periodicidad = new periodicidad();
        }


        /// <summary>
        /// Pulls the start date back when the end moves before it. The designer buffers this event
        /// with a 2000 ms delay. Only the end editor is hooked, so a start moved past the end is
        /// caught only in btnAceptar_Click.
        /// </summary>
        private void dtHasta_EditValueChanged(object sender, EventArgs e)
        {
            if(dtHasta.DateTime < dtDesde.DateTime)
                dtDesde.DateTime = dtHasta.DateTime;
        }

        /// <summary>
        /// All four panels share one location and size, so BringToFront decides which one is
        /// visible. None of these handlers test Checked, so they also run when their radio is being
        /// unchecked.
        /// </summary>
        private void rdDiaria_CheckedChanged(object sender, EventArgs e)
        {
            pnlDiario.BringToFront();
        }

        private void rdSemanal_CheckedChanged(object sender, EventArgs e)
        {
            pnlSemanal.BringToFront();

            // Resets the day boxes and sets the interval to 1. Because this runs on unchecking
            // too, leaving weekly mode also clears these boxes.
            chkLunes.Checked = false;
            chkMartes.Checked = false;
            chkMiercoles.Checked = false;
            chkJueves.Checked = false;
            chkViernes.Checked = false;
            chkSabado.Checked = false;
            chkDomingo.Checked = false;
            txtRepetirCadaSemanal.IntValue = 1;
        }

        private void rdMensual_CheckedChanged(object sender, EventArgs e)
        {
            pnlMensual.BringToFront();
            // Defaults the day to today's, e.g. "17" on the 17th. The month interval is left as it
            // was.
            txtDiaMensual.Text = DateTime.Now.Day.ToString();
            
        }

        private void rdAnual_CheckedChanged(object sender, EventArgs e)
        {
            pnlAnual.BringToFront();
            txtrepetiranual.Text = DateTime.Now.Day.ToString();
            // Selects the current month, e.g. March gives index 2.
            cmbMesAnual.SelectedIndex = DateTime.Now.Month - 1;
        }


        private void rdLaborables_CheckedChanged(object sender, EventArgs e)
        {
            // Daily mode uses interval 0 to mean "working days". The getter stores it and the
            // setter maps it back.
            txtRepetirCadaDiario.IntValue = 0;
        }

        /// <summary>
        /// btnAceptar carries DialogResult.OK, so the form would close on any click. Setting None
        /// when a check fails keeps it open. Dates equal to DateTime.MinValue count as empty. The
        /// send time is not checked here.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if(dtDesde.DateTime <= DateTime.MinValue ||
                dtHasta.DateTime <= DateTime.MinValue)
            {
                MessageBox.Show("No se puede dejar la fecha y hora vacías.",
                    "Atención",MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.None;
            }
            else if (dtDesde.DateTime > dtHasta.DateTime)
            {
                MessageBox.Show("La fecha de inicio no puede ser posterior a la fecha de fin.",
                    "Atención",MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.None;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and wires the CheckedChanged, EditValueChanged and Click
        /// handlers. The setter depends on starting states set here, such as rdLaborables checked,
        /// the daily interval at 0, and no frequency radio checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpFecha = new GroupBox();
            this.timeEnvio = new TimeTextBox();
            this.lblHora = new Label();
            this.dtHasta = new MNDateEdit();
            this.lblFin = new Label();
            this.dtDesde = new MNDateEdit();
            this.lblInicio = new Label();
            this.marco3D1 = new Marco3D();
            this.grpFrecuencia = new GroupBox();
            this.panel1 = new Panel();
            this.rdAnual = new RadioButton();
            this.rdMensual = new RadioButton();
            this.rdSemanal = new RadioButton();
            this.rdDiaria = new RadioButton();
            this.pnlMensual = new Panel();
            this.txtMesMensual = new NumericTextBox();
            this.txtDiaMensual = new NumericTextBox();
            this.lblmeses = new Label();
            this.lblcada = new Label();
            this.lbldiaMensual = new Label();
            this.pnlSemanal = new Panel();
            this.chkDomingo = new CheckBox();
            this.chkSabado = new CheckBox();
            this.chkViernes = new CheckBox();
            this.chkJueves = new CheckBox();
            this.chkMiercoles = new CheckBox();
            this.chkMartes = new CheckBox();
            this.chkLunes = new CheckBox();
            this.lblSemanas = new Label();
            this.txtRepetirCadaSemanal = new NumericTextBox();
            this.lblRepetir = new Label();
            this.pnlDiario = new Panel();
            this.txtRepetirCadaDiario = new NumericTextBox();
            this.rdLaborables = new RadioButton();
            this.lblDias = new Label();
            this.rdCadaDiario = new RadioButton();
            this.pnlAnual = new Panel();
            this.txtrepetiranual = new NumericTextBox();
            this.cmbMesAnual = new PopupControl.ComboBox();
            this.lbldeanual = new Label();
            this.lblcadaanual = new Label();
            this.btnSalir = new Button();
            this.btnAceptar = new Button();
            this.grpFecha.SuspendLayout();
            ((ISupportInitialize)(this.dtHasta.Properties.VistaTimeProperties)).BeginInit();
            ((ISupportInitialize)(this.dtHasta.Properties)).BeginInit();
            ((ISupportInitialize)(this.dtDesde.Properties.VistaTimeProperties)).BeginInit();
            ((ISupportInitialize)(this.dtDesde.Properties)).BeginInit();
            this.grpFrecuencia.SuspendLayout();
            this.pnlMensual.SuspendLayout();
            this.pnlSemanal.SuspendLayout();
            this.pnlDiario.SuspendLayout();
            this.pnlAnual.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpFecha
            // 
            this.grpFecha.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.grpFecha.Controls.Add(this.timeEnvio);
            this.grpFecha.Controls.Add(this.lblHora);
            this.grpFecha.Controls.Add(this.dtHasta);
            this.grpFecha.Controls.Add(this.lblFin);
            this.grpFecha.Controls.Add(this.dtDesde);
            this.grpFecha.Controls.Add(this.lblInicio);
            this.grpFecha.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.grpFecha.Location = new Point(12, 12);
            this.grpFecha.Name = "grpFecha";
            this.grpFecha.Size = new Size(527, 64);
            this.grpFecha.TabIndex = 0;
            this.grpFecha.TabStop = false;
            this.grpFecha.Text = "Fechas";
            // 
            // timeEnvio
            // 
            this.timeEnvio.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.timeEnvio.Location = new Point(418, 25);
            this.timeEnvio.Mask = "00:00";
            this.timeEnvio.Name = "timeEnvio";
            this.timeEnvio.Size = new Size(81, 20);
            this.timeEnvio.TabIndex = 3;
            this.timeEnvio.TotalSeconds = 0;
            this.timeEnvio.Value = null;
            // 
            // lblHora
            // 
            this.lblHora.AutoSize = true;
            this.lblHora.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblHora.Location = new Point(350, 28);
            this.lblHora.Name = "lblHora";
            this.lblHora.Size = new Size(62, 13);
            this.lblHora.TabIndex = 4;
            this.lblHora.Text = "Hora Envío";
            // 
            // dtHasta
            // 
            this.dtHasta.AllowNull = true;
            this.dtHasta.EditValue = null;
            this.dtHasta.Location = new Point(244, 25);
            this.dtHasta.Name = "dtHasta";
            this.dtHasta.NullableDateTime = null;
            this.dtHasta.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtHasta.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtHasta.Properties.EditValueChangedDelay = 2000;
            this.dtHasta.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtHasta.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtHasta.Properties.NullText = "  /  /    ";
            this.dtHasta.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtHasta.Size = new Size(100, 20);
            this.dtHasta.TabIndex = 2;
            this.dtHasta.EditValueChanged += new EventHandler(this.dtHasta_EditValueChanged);
            // 
            // lblFin
            // 
            this.lblFin.AutoSize = true;
            this.lblFin.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblFin.Location = new Point(185, 28);
            this.lblFin.Name = "lblFin";
            this.lblFin.Size = new Size(53, 13);
            this.lblFin.TabIndex = 2;
            this.lblFin.Text = "Fin Envío";
            // 
            // dtDesde
            // 
            this.dtDesde.AllowNull = true;
            this.dtDesde.EditValue = null;
            this.dtDesde.Location = new Point(79, 25);
            this.dtDesde.Name = "dtDesde";
            this.dtDesde.NullableDateTime = null;
            this.dtDesde.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtDesde.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtDesde.Properties.EditValueChangedDelay = 2000;
            this.dtDesde.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtDesde.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtDesde.Properties.NullText = "  /  /    ";
            this.dtDesde.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtDesde.Size = new Size(100, 20);
            this.dtDesde.TabIndex = 1;
            // 
            // lblInicio
            // 
            this.lblInicio.AutoSize = true;
            this.lblInicio.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblInicio.Location = new Point(9, 28);
            this.lblInicio.Name = "lblInicio";
            this.lblInicio.Size = new Size(64, 13);
            this.lblInicio.TabIndex = 0;
            this.lblInicio.Text = "Inicio Envío";
            // 
            // marco3D1
            // 
            this.marco3D1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.marco3D1.Location = new Point(12, 233);
            this.marco3D1.Name = "marco3D1";
            this.marco3D1.Size = new Size(527, 53);
            this.marco3D1.TabIndex = 1;
            this.marco3D1.TabStop = false;
            this.marco3D1.Text = "marco3D1";
            // 
            // grpFrecuencia
            // 
            this.grpFrecuencia.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grpFrecuencia.Controls.Add(this.panel1);
            this.grpFrecuencia.Controls.Add(this.rdAnual);
            this.grpFrecuencia.Controls.Add(this.rdMensual);
            this.grpFrecuencia.Controls.Add(this.rdSemanal);
            this.grpFrecuencia.Controls.Add(this.rdDiaria);
            this.grpFrecuencia.Controls.Add(this.pnlSemanal);
            this.grpFrecuencia.Controls.Add(this.pnlDiario);
            this.grpFrecuencia.Controls.Add(this.pnlAnual);
            this.grpFrecuencia.Controls.Add(this.pnlMensual);
            this.grpFrecuencia.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.grpFrecuencia.Location = new Point(12, 82);
            this.grpFrecuencia.Name = "grpFrecuencia";
            this.grpFrecuencia.Size = new Size(527, 145);
            this.grpFrecuencia.TabIndex = 2;
            this.grpFrecuencia.TabStop = false;
            this.grpFrecuencia.Text = "Frecuencia";
            // 
            // panel1
            // 
            this.panel1.BackColor = SystemColors.ActiveBorder;
            this.panel1.Location = new Point(107, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(2, 92);
            this.panel1.TabIndex = 4;
            // 
            // rdAnual
            // 
            this.rdAnual.AutoSize = true;
            this.rdAnual.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rdAnual.Location = new Point(26, 106);
            this.rdAnual.Name = "rdAnual";
            this.rdAnual.Size = new Size(52, 17);
            this.rdAnual.TabIndex = 7;
            this.rdAnual.Text = "Anual";
            this.rdAnual.UseVisualStyleBackColor = true;
            this.rdAnual.CheckedChanged += new EventHandler(this.rdAnual_CheckedChanged);
            // 
            // rdMensual
            // 
            this.rdMensual.AutoSize = true;
            this.rdMensual.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rdMensual.Location = new Point(26, 78);
            this.rdMensual.Name = "rdMensual";
            this.rdMensual.Size = new Size(65, 17);
            this.rdMensual.TabIndex = 6;
            this.rdMensual.Text = "Mensual";
            this.rdMensual.UseVisualStyleBackColor = true;
            this.rdMensual.CheckedChanged += new EventHandler(this.rdMensual_CheckedChanged);
            // 
            // rdSemanal
            // 
            this.rdSemanal.AutoSize = true;
            this.rdSemanal.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rdSemanal.Location = new Point(26, 50);
            this.rdSemanal.Name = "rdSemanal";
            this.rdSemanal.Size = new Size(66, 17);
            this.rdSemanal.TabIndex = 5;
            this.rdSemanal.Text = "Semanal";
            this.rdSemanal.UseVisualStyleBackColor = true;
            this.rdSemanal.CheckedChanged += new EventHandler(this.rdSemanal_CheckedChanged);
            // 
            // rdDiaria
            // 
            this.rdDiaria.AutoSize = true;
            this.rdDiaria.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rdDiaria.Location = new Point(26, 24);
            this.rdDiaria.Name = "rdDiaria";
            this.rdDiaria.Size = new Size(52, 17);
            this.rdDiaria.TabIndex = 4;
            this.rdDiaria.Text = "Diaria";
            this.rdDiaria.UseVisualStyleBackColor = true;
            this.rdDiaria.CheckedChanged += new EventHandler(this.rdDiaria_CheckedChanged);
            // 
            // pnlMensual
            // 
            this.pnlMensual.Controls.Add(this.txtMesMensual);
            this.pnlMensual.Controls.Add(this.txtDiaMensual);
            this.pnlMensual.Controls.Add(this.lblmeses);
            this.pnlMensual.Controls.Add(this.lblcada);
            this.pnlMensual.Controls.Add(this.lbldiaMensual);
            this.pnlMensual.Location = new Point(124, 15);
            this.pnlMensual.Name = "pnlMensual";
            this.pnlMensual.Size = new Size(397, 123);
            this.pnlMensual.TabIndex = 26;
            // 
            // txtMesMensual
            // 
            this.txtMesMensual.AllowNegativeNumbers = false;
            this.txtMesMensual.AllowNull = true;
            this.txtMesMensual.AllowSpace = false;
            this.txtMesMensual.DecimalValue = 1M;
            this.txtMesMensual.DecimalValueNullable = 1M;
            this.txtMesMensual.DoubleValue = 1D;
            this.txtMesMensual.DoubleValueNullable = 1;
            this.txtMesMensual.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtMesMensual.IntValue = 1;
            this.txtMesMensual.IntValueNullable = 1;
            this.txtMesMensual.Location = new Point(172, 13);
            this.txtMesMensual.MaxDigitosDecimales = 2;
            this.txtMesMensual.MaxValue = null;
            this.txtMesMensual.MinValue = 1M;
            this.txtMesMensual.Name = "txtMesMensual";
            this.txtMesMensual.Size = new Size(51, 20);
            this.txtMesMensual.TabIndex = 2;
            this.txtMesMensual.Text = "1";
            // 
            // txtDiaMensual
            // 
            this.txtDiaMensual.AllowNegativeNumbers = false;
            this.txtDiaMensual.AllowNull = true;
            this.txtDiaMensual.AllowSpace = false;
            this.txtDiaMensual.DecimalValue = 1M;
            this.txtDiaMensual.DecimalValueNullable = 1M;
            this.txtDiaMensual.DoubleValue = 1D;
            this.txtDiaMensual.DoubleValueNullable = 1;
            this.txtDiaMensual.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtDiaMensual.IntValue = 1;
            this.txtDiaMensual.IntValueNullable = 1;
            this.txtDiaMensual.Location = new Point(66, 13);
            this.txtDiaMensual.MaxDigitosDecimales = 2;
            this.txtDiaMensual.MaxValue = 31M;
            this.txtDiaMensual.MinValue = 1M;
            this.txtDiaMensual.Name = "txtDiaMensual";
            this.txtDiaMensual.Size = new Size(51, 20);
            this.txtDiaMensual.TabIndex = 1;
            this.txtDiaMensual.Text = "1";
            // 
            // lblmeses
            // 
            this.lblmeses.AutoSize = true;
            this.lblmeses.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblmeses.Location = new Point(226, 16);
            this.lblmeses.Name = "lblmeses";
            this.lblmeses.Size = new Size(37, 13);
            this.lblmeses.TabIndex = 4;
            this.lblmeses.Text = "meses";
            // 
            // lblcada
            // 
            this.lblcada.AutoSize = true;
            this.lblcada.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblcada.Location = new Point(120, 16);
            this.lblcada.Name = "lblcada";
            this.lblcada.Size = new Size(46, 13);
            this.lblcada.TabIndex = 2;
            this.lblcada.Text = "de cada";
            // 
            // lbldiaMensual
            // 
            this.lbldiaMensual.AutoSize = true;
            this.lbldiaMensual.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbldiaMensual.Location = new Point(29, 17);
            this.lbldiaMensual.Name = "lbldiaMensual";
            this.lbldiaMensual.Size = new Size(35, 13);
            this.lbldiaMensual.TabIndex = 0;
            this.lbldiaMensual.Text = "El día";
            // 
            // pnlSemanal
            // 
            this.pnlSemanal.Controls.Add(this.chkDomingo);
            this.pnlSemanal.Controls.Add(this.chkSabado);
            this.pnlSemanal.Controls.Add(this.chkViernes);
            this.pnlSemanal.Controls.Add(this.chkJueves);
            this.pnlSemanal.Controls.Add(this.chkMiercoles);
            this.pnlSemanal.Controls.Add(this.chkMartes);
            this.pnlSemanal.Controls.Add(this.chkLunes);
            this.pnlSemanal.Controls.Add(this.lblSemanas);
            this.pnlSemanal.Controls.Add(this.txtRepetirCadaSemanal);
            this.pnlSemanal.Controls.Add(this.lblRepetir);
            this.pnlSemanal.Location = new Point(124, 15);
            this.pnlSemanal.Name = "pnlSemanal";
            this.pnlSemanal.Size = new Size(397, 123);
            this.pnlSemanal.TabIndex = 15;
            // 
            // chkDomingo
            // 
            this.chkDomingo.AutoSize = true;
            this.chkDomingo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.chkDomingo.Location = new Point(179, 69);
            this.chkDomingo.Name = "chkDomingo";
            this.chkDomingo.Size = new Size(68, 17);
            this.chkDomingo.TabIndex = 24;
            this.chkDomingo.Text = "Domingo";
            this.chkDomingo.UseVisualStyleBackColor = true;
            // 
            // chkSabado
            // 
            this.chkSabado.AutoSize = true;
            this.chkSabado.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.chkSabado.Location = new Point(104, 70);
            this.chkSabado.Name = "chkSabado";
            this.chkSabado.Size = new Size(63, 17);
            this.chkSabado.TabIndex = 23;
            this.chkSabado.Text = "Sabado";
            this.chkSabado.UseVisualStyleBackColor = true;
            // 
            // chkViernes
            // 
            this.chkViernes.AutoSize = true;
            this.chkViernes.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.chkViernes.Location = new Point(32, 70);
            this.chkViernes.Name = "chkViernes";
            this.chkViernes.Size = new Size(61, 17);
            this.chkViernes.TabIndex = 22;
            this.chkViernes.Text = "Viernes";
            this.chkViernes.UseVisualStyleBackColor = true;
            // 
            // chkJueves
            // 
            this.chkJueves.AutoSize = true;
            this.chkJueves.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.chkJueves.Location = new Point(259, 43);
            this.chkJueves.Name = "chkJueves";
            this.chkJueves.Size = new Size(60, 17);
            this.chkJueves.TabIndex = 21;
            this.chkJueves.Text = "Jueves";
            this.chkJueves.UseVisualStyleBackColor = true;
            // 
            // chkMiercoles
            // 
            this.chkMiercoles.AutoSize = true;
            this.chkMiercoles.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.chkMiercoles.Location = new Point(179, 43);
            this.chkMiercoles.Name = "chkMiercoles";
            this.chkMiercoles.Size = new Size(71, 17);
            this.chkMiercoles.TabIndex = 20;
            this.chkMiercoles.Text = "Miércoles";
            this.chkMiercoles.UseVisualStyleBackColor = true;
            // 
            // chkMartes
            // 
            this.chkMartes.AutoSize = true;
            this.chkMartes.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.chkMartes.Location = new Point(104, 43);
            this.chkMartes.Name = "chkMartes";
            this.chkMartes.Size = new Size(58, 17);
            this.chkMartes.TabIndex = 19;
            this.chkMartes.Text = "Martes";
            this.chkMartes.UseVisualStyleBackColor = true;
            // 
            // chkLunes
            // 
            this.chkLunes.AutoSize = true;
            this.chkLunes.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.chkLunes.Location = new Point(32, 43);
            this.chkLunes.Name = "chkLunes";
            this.chkLunes.Size = new Size(55, 17);
            this.chkLunes.TabIndex = 18;
            this.chkLunes.Text = "Lunes";
            this.chkLunes.UseVisualStyleBackColor = true;
            // 
            // lblSemanas
            // 
            this.lblSemanas.AutoSize = true;
            this.lblSemanas.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblSemanas.Location = new Point(200, 17);
            this.lblSemanas.Name = "lblSemanas";
            this.lblSemanas.Size = new Size(63, 13);
            this.lblSemanas.TabIndex = 17;
            this.lblSemanas.Text = "semanas el:";
            // 
            // txtRepetirCadaSemanal
            // 
            this.txtRepetirCadaSemanal.AllowNegativeNumbers = false;
            this.txtRepetirCadaSemanal.AllowNull = true;
            this.txtRepetirCadaSemanal.AllowSpace = false;
            this.txtRepetirCadaSemanal.DecimalValue = 1M;
            this.txtRepetirCadaSemanal.DecimalValueNullable = 1M;
            this.txtRepetirCadaSemanal.DoubleValue = 1D;
            this.txtRepetirCadaSemanal.DoubleValueNullable = 1;
            this.txtRepetirCadaSemanal.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtRepetirCadaSemanal.IntValue = 1;
            this.txtRepetirCadaSemanal.IntValueNullable = 1;
            this.txtRepetirCadaSemanal.Location = new Point(109, 14);
            this.txtRepetirCadaSemanal.MaxDigitosDecimales = 2;
            this.txtRepetirCadaSemanal.MaxValue = null;
            this.txtRepetirCadaSemanal.MinValue = 1M;
            this.txtRepetirCadaSemanal.Name = "txtRepetirCadaSemanal";
            this.txtRepetirCadaSemanal.Size = new Size(76, 20);
            this.txtRepetirCadaSemanal.TabIndex = 1;
            this.txtRepetirCadaSemanal.Text = "1";
            // 
            // lblRepetir
            // 
            this.lblRepetir.AutoSize = true;
            this.lblRepetir.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblRepetir.Location = new Point(29, 17);
            this.lblRepetir.Name = "lblRepetir";
            this.lblRepetir.Size = new Size(68, 13);
            this.lblRepetir.TabIndex = 15;
            this.lblRepetir.Text = "Repetir cada";
            // 
            // pnlDiario
            // 
            this.pnlDiario.Controls.Add(this.txtRepetirCadaDiario);
            this.pnlDiario.Controls.Add(this.rdLaborables);
            this.pnlDiario.Controls.Add(this.lblDias);
            this.pnlDiario.Controls.Add(this.rdCadaDiario);
            this.pnlDiario.Location = new Point(124, 15);
            this.pnlDiario.Name = "pnlDiario";
            this.pnlDiario.Size = new Size(397, 123);
            this.pnlDiario.TabIndex = 25;
            // 
            // txtRepetirCadaDiario
            // 
            this.txtRepetirCadaDiario.AllowNegativeNumbers = false;
            this.txtRepetirCadaDiario.AllowNull = true;
            this.txtRepetirCadaDiario.AllowSpace = false;
            this.txtRepetirCadaDiario.DecimalValue = 0M;
            this.txtRepetirCadaDiario.DecimalValueNullable = 0M;
            this.txtRepetirCadaDiario.DoubleValue = 0D;
            this.txtRepetirCadaDiario.DoubleValueNullable = 0;
            this.txtRepetirCadaDiario.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtRepetirCadaDiario.IntValue = 0;
            this.txtRepetirCadaDiario.IntValueNullable = 0;
            this.txtRepetirCadaDiario.Location = new Point(83, 16);
            this.txtRepetirCadaDiario.MaxDigitosDecimales = 2;
            this.txtRepetirCadaDiario.MaxValue = null;
            this.txtRepetirCadaDiario.MinValue = null;
            this.txtRepetirCadaDiario.Name = "txtRepetirCadaDiario";
            this.txtRepetirCadaDiario.Size = new Size(76, 20);
            this.txtRepetirCadaDiario.TabIndex = 17;
            this.txtRepetirCadaDiario.Text = "0";
            // 
            // rdLaborables
            // 
            this.rdLaborables.AutoSize = true;
            this.rdLaborables.Checked = true;
            this.rdLaborables.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rdLaborables.Location = new Point(29, 47);
            this.rdLaborables.Name = "rdLaborables";
            this.rdLaborables.Size = new Size(146, 17);
            this.rdLaborables.TabIndex = 3;
            this.rdLaborables.TabStop = true;
            this.rdLaborables.Text = "Todos los días laborables";
            this.rdLaborables.UseVisualStyleBackColor = true;
            this.rdLaborables.CheckedChanged += new EventHandler(this.rdLaborables_CheckedChanged);
            // 
            // lblDias
            // 
            this.lblDias.AutoSize = true;
            this.lblDias.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblDias.Location = new Point(165, 17);
            this.lblDias.Name = "lblDias";
            this.lblDias.Size = new Size(28, 13);
            this.lblDias.TabIndex = 2;
            this.lblDias.Text = "días";
            // 
            // rdCadaDiario
            // 
            this.rdCadaDiario.AutoSize = true;
            this.rdCadaDiario.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rdCadaDiario.Location = new Point(29, 17);
            this.rdCadaDiario.Name = "rdCadaDiario";
            this.rdCadaDiario.Size = new Size(50, 17);
            this.rdCadaDiario.TabIndex = 0;
            this.rdCadaDiario.Text = "Cada";
            this.rdCadaDiario.UseVisualStyleBackColor = true;
            // 
            // pnlAnual
            // 
            this.pnlAnual.Controls.Add(this.txtrepetiranual);
            this.pnlAnual.Controls.Add(this.cmbMesAnual);
            this.pnlAnual.Controls.Add(this.lbldeanual);
            this.pnlAnual.Controls.Add(this.lblcadaanual);
            this.pnlAnual.Location = new Point(124, 15);
            this.pnlAnual.Name = "pnlAnual";
            this.pnlAnual.Size = new Size(397, 123);
            this.pnlAnual.TabIndex = 25;
            // 
            // txtrepetiranual
            // 
            this.txtrepetiranual.AllowNegativeNumbers = false;
            this.txtrepetiranual.AllowNull = true;
            this.txtrepetiranual.AllowSpace = false;
            this.txtrepetiranual.DecimalValue = 1M;
            this.txtrepetiranual.DecimalValueNullable = 1M;
            this.txtrepetiranual.DoubleValue = 1D;
            this.txtrepetiranual.DoubleValueNullable = 1;
            this.txtrepetiranual.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtrepetiranual.IntValue = 1;
            this.txtrepetiranual.IntValueNullable = 1;
            this.txtrepetiranual.Location = new Point(63, 13);
            this.txtrepetiranual.MaxDigitosDecimales = 2;
            this.txtrepetiranual.MaxValue = 31M;
            this.txtrepetiranual.MinValue = 1M;
            this.txtrepetiranual.Name = "txtrepetiranual";
            this.txtrepetiranual.Size = new Size(51, 20);
            this.txtrepetiranual.TabIndex = 17;
            this.txtrepetiranual.Text = "1";
            // 
            // cmbMesAnual
            // 
            this.cmbMesAnual.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmbMesAnual.FormattingEnabled = true;
            this.cmbMesAnual.Items.AddRange(new object[] {
                "Enero",
                "Febrero",
                "Marzo",
                "Abril",
                "Mayo",
                "Junio",
                "Julio",
                "Agosto",
                "Septiembre",
                "Octubre",
                "Noviembre",
                "Diciembre"});
            this.cmbMesAnual.Location = new Point(142, 13);
            this.cmbMesAnual.Name = "cmbMesAnual";
            this.cmbMesAnual.Size = new Size(121, 21);
            this.cmbMesAnual.TabIndex = 6;
            // 
            // lbldeanual
            // 
            this.lbldeanual.AutoSize = true;
            this.lbldeanual.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbldeanual.Location = new Point(117, 17);
            this.lbldeanual.Name = "lbldeanual";
            this.lbldeanual.Size = new Size(19, 13);
            this.lbldeanual.TabIndex = 5;
            this.lbldeanual.Text = "de";
            // 
            // lblcadaanual
            // 
            this.lblcadaanual.AutoSize = true;
            this.lblcadaanual.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblcadaanual.Location = new Point(29, 17);
            this.lblcadaanual.Name = "lblcadaanual";
            this.lblcadaanual.Size = new Size(32, 13);
            this.lblcadaanual.TabIndex = 3;
            this.lblcadaanual.Text = "Cada";
            // 
            // btnSalir
            // 
            this.btnSalir.Anchor = AnchorStyles.Bottom;
            this.btnSalir.DialogResult = DialogResult.Cancel;
            this.btnSalir.Image = Resources.salir_24x24;
            this.btnSalir.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnSalir.Location = new Point(275, 240);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new Size(76, 38);
            this.btnSalir.TabIndex = 4;
            this.btnSalir.Text = "       Salir";
            this.btnSalir.UseVisualStyleBackColor = true;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom;
            this.btnAceptar.DialogResult = DialogResult.OK;
            this.btnAceptar.Image = Resources.yes;
            this.btnAceptar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnAceptar.Location = new Point(193, 240);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(76, 38);
            this.btnAceptar.TabIndex = 3;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.TextAlign = ContentAlignment.MiddleRight;
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // frmPeriodicidad
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(551, 298);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.grpFrecuencia);
            this.Controls.Add(this.marco3D1);
            this.Controls.Add(this.grpFecha);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new Size(557, 326);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(557, 326);
            this.Name = "frmPeriodicidad";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Repetir Informe";
            this.grpFecha.ResumeLayout(false);
            this.grpFecha.PerformLayout();
            ((ISupportInitialize)(this.dtHasta.Properties.VistaTimeProperties)).EndInit();
            ((ISupportInitialize)(this.dtHasta.Properties)).EndInit();
            ((ISupportInitialize)(this.dtDesde.Properties.VistaTimeProperties)).EndInit();
            ((ISupportInitialize)(this.dtDesde.Properties)).EndInit();
            this.grpFrecuencia.ResumeLayout(false);
            this.grpFrecuencia.PerformLayout();
            this.pnlMensual.ResumeLayout(false);
            this.pnlMensual.PerformLayout();
            this.pnlSemanal.ResumeLayout(false);
            this.pnlSemanal.PerformLayout();
            this.pnlDiario.ResumeLayout(false);
            this.pnlDiario.PerformLayout();
            this.pnlAnual.ResumeLayout(false);
            this.pnlAnual.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
