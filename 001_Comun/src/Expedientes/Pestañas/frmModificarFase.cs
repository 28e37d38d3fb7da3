/*
 * Dialog that creates or edits one phase of a case. The two constructors differ only in where the
 * segfase comes from: a new one keyed by case number and year, or an existing one read from the
 * service by id. CargarDatos copies the phase into the controls. btnAceptar_Click copies the
 * controls back and saves the phase, creating or updating it according to esAlta.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Comun.Auxiliar;
using Controles.IxraLix;
using Modelo.Contexto;
using Modelo.Entidades;

namespace Comun.Expedientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Alta y modificación de una fase del expediente
    /// </summary>
    public class frmModificarFase : LorreVik
    {
        private readonly ContextoUsu contexto;
        private readonly segfase fase;
        private readonly bool esAlta;

        private Label lblFase;
        private TextBox txtFase;
        private Label lblFechaIni;
        private DateTimePicker dtpFechaIni;
        private Label lblFechaFin;
        private DateTimePicker dtpFechaFin;
        private Label lblEstado;
        private TextBox txtEstado;
        private CheckBox chkRealizada;
        private Label lblNotas;
        private TextBox txtNotas;
        private Button btnAceptar;
        private Button btnCancelar;

        /// <summary>
        /// Alta de una fase nueva en el expediente
        /// </summary>
        public frmModificarFase(ContextoUsu contexto, int inumexp, int iyear)
        {
            InitializeComponent();
            this.contexto = contexto;
            this.esAlta = true;
            this.fase = new segfase() { inumexp = inumexp, iyear = iyear };
            CargarDatos();
        }

        /// <summary>
        /// Modificación de una fase existente
        /// </summary>
        public frmModificarFase(ContextoUsu contexto, int idFase)
        {
            InitializeComponent();
            this.contexto = contexto;
            this.esAlta = false;
            // contexto must be assigned first because the instancia property reads it.
            this.fase = ServicioFases.buscarSegfase(instancia, contexto.numEmpresa, idFase);
            CargarDatos();
        }

        /// <summary>
        /// Identificador de la fase grabada
        /// </summary>
        public int IdFase
        {
            // After a successful creation this is the id returned by crearSegfase. Before that, a
            // new phase's id keeps its default value.
            get { return fase.id; }
        }

        private string instancia { get { return ((ContextoCom)contexto).instancia; } }

        private void CargarDatos()
        {
            Text = esAlta ? "Nueva fase" : "Modificar fase";
            txtFase.Text = fase.fase;
            AsignarFecha(dtpFechaIni, fase.fechaini);
            AsignarFecha(dtpFechaFin, fase.fechafin);
            txtEstado.Text = fase.estado;
            chkRealizada.Checked = fase.realizada == 1;
            txtNotas.Text = fase.notas;
        }

        /// <summary>
        /// A null date unchecks the picker and leaves its shown value unchanged.
        /// </summary>
        private static void AsignarFecha(DateTimePicker dtp, DateTime? fecha)
        {
            dtp.Checked = fecha.HasValue;
            if (fecha.HasValue) dtp.Value = fecha.Value;
        }

        private static DateTime? ObtenerFecha(DateTimePicker dtp)
        {
            // An unchecked picker gives null. A checked one drops the time, so a pick at 15:30 is
            // stored as midnight of that day.
            return dtp.Checked ? (DateTime?)dtp.Value.Date : null;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtFase.Text))
            {
                MessageBoxHelper.ShowWarning("Debe indicar el nombre de la fase");
                return;
            }

            fase.fase = txtFase.Text;
            fase.fechaini = ObtenerFecha(dtpFechaIni);
            fase.fechafin = ObtenerFecha(dtpFechaFin);
            fase.estado = txtEstado.Text;
            fase.realizada = (short)(chkRealizada.Checked ? 1 : 0);
            fase.notas = txtNotas.Text;

            // For a new phase the id from crearSegfase is kept in fase so IdFase can return it.
            if (esAlta) fase.id = ServicioFases.crearSegfase(instancia, contexto.numEmpresa, fase);
            else ServicioFases.actualizarSegfase(instancia, contexto.numEmpresa, fase);

            // Setting DialogResult on a form shown with ShowDialog closes it, so no explicit Close
            // is needed.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblFase = new Label();
            this.txtFase = new TextBox();
            this.lblFechaIni = new Label();
            this.dtpFechaIni = new DateTimePicker();
            this.lblFechaFin = new Label();
            this.dtpFechaFin = new DateTimePicker();
            this.lblEstado = new Label();
            this.txtEstado = new TextBox();
            this.chkRealizada = new CheckBox();
            this.lblNotas = new Label();
            this.txtNotas = new TextBox();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblFase
            // 
            this.lblFase.AutoSize = true;
            this.lblFase.Location = new Point(12, 15);
            this.lblFase.Name = "lblFase";
            this.lblFase.Text = "Fase";
            // 
            // txtFase
            // 
            this.txtFase.Location = new Point(100, 12);
            this.txtFase.Name = "txtFase";
            this.txtFase.Size = new Size(272, 20);
            this.txtFase.TabIndex = 0;
            // 
            // lblFechaIni
            // 
            this.lblFechaIni.AutoSize = true;
            this.lblFechaIni.Location = new Point(12, 44);
            this.lblFechaIni.Name = "lblFechaIni";
            this.lblFechaIni.Text = "Fecha inicio";
            // 
            // dtpFechaIni
            // 
            this.dtpFechaIni.Format = DateTimePickerFormat.Short;
            this.dtpFechaIni.Location = new Point(100, 41);
            this.dtpFechaIni.Name = "dtpFechaIni";
            this.dtpFechaIni.ShowCheckBox = true;
            this.dtpFechaIni.Size = new Size(120, 20);
            this.dtpFechaIni.TabIndex = 1;
            // 
            // lblFechaFin
            // 
            this.lblFechaFin.AutoSize = true;
            this.lblFechaFin.Location = new Point(12, 73);
            this.lblFechaFin.Name = "lblFechaFin";
            this.lblFechaFin.Text = "Fecha fin";
            // 
            // dtpFechaFin
            // 
            this.dtpFechaFin.Format = DateTimePickerFormat.Short;
            this.dtpFechaFin.Location = new Point(100, 70);
            this.dtpFechaFin.Name = "dtpFechaFin";
            this.dtpFechaFin.ShowCheckBox = true;
            this.dtpFechaFin.Size = new Size(120, 20);
            this.dtpFechaFin.TabIndex = 2;
            // 
            // lblEstado
            // 
            this.lblEstado.AutoSize = true;
            this.lblEstado.Location = new Point(12, 102);
            this.lblEstado.Name = "lblEstado";
            this.lblEstado.Text = "Estado";
            // 
            // txtEstado
            // 
            this.txtEstado.Location = new Point(100, 99);
            this.txtEstado.Name = "txtEstado";
            this.txtEstado.Size = new Size(180, 20);
            this.txtEstado.TabIndex = 3;
            // 
            // chkRealizada
            // 
            this.chkRealizada.AutoSize = true;
            this.chkRealizada.Location = new Point(290, 101);
            this.chkRealizada.Name = "chkRealizada";
            this.chkRealizada.TabIndex = 4;
            this.chkRealizada.Text = "Realizada";
            // 
            // lblNotas
            // 
            this.lblNotas.AutoSize = true;
            this.lblNotas.Location = new Point(12, 131);
            this.lblNotas.Name = "lblNotas";
            this.lblNotas.Text = "Notas";
            // 
            // txtNotas
            // 
            this.txtNotas.Location = new Point(100, 128);
            this.txtNotas.Multiline = true;
            this.txtNotas.Name = "txtNotas";
            this.txtNotas.ScrollBars = ScrollBars.Vertical;
            this.txtNotas.Size = new Size(272, 80);
            this.txtNotas.TabIndex = 5;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new Point(216, 220);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 23);
            this.btnAceptar.TabIndex = 6;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(297, 220);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 23);
            this.btnCancelar.TabIndex = 7;
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmModificarFase
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(384, 255);
            this.Controls.Add(this.lblFase);
            this.Controls.Add(this.txtFase);
            this.Controls.Add(this.lblFechaIni);
            this.Controls.Add(this.dtpFechaIni);
            this.Controls.Add(this.lblFechaFin);
            this.Controls.Add(this.dtpFechaFin);
            this.Controls.Add(this.lblEstado);
            this.Controls.Add(this.txtEstado);
            this.Controls.Add(this.chkRealizada);
            this.Controls.Add(this.lblNotas);
            this.Controls.Add(this.txtNotas);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmModificarFase";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
