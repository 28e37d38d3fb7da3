/*
 * Dialog for entering or editing a cobro. Its properties read and write the controls directly, so
 * the caller sets them before ShowDialog and reads them after OK. The lists of users, payment
 * forms and accounts load in the base constructor, and the editing constructor chains to it before
 * filling in values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Comun.Odontograma.Auxiliar;
using Comun.Seleccion;

namespace Comun.Odontograma
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Alta o modificación de un cobro parcial (entrada) de un tratamiento: fecha, descripción, importe, usuario,
    /// forma de cobro y cuenta de caja o banco (vacía: la del paciente).
    /// </summary>
    public class frmAltaPago : Controles.IxraLix.LorreVik
    {
        private Label lblFecha;
        private DateTimePicker dtpFecha;
        private Label lblDescripcion;
        private TextBox txtDescripcion;
        private Label lblImporte;
        private Controles.NumericTextBox txtImporte;
        private Label lblFormaCobro;
        private ComboBox cmbFormaCobro;
        private Label lblCuenta;
        private ctrlSeleccionCuentaContable ctaCaja;
        private Comun.Facturas.Forms.MNCarruselUsuarios mnUsuario;
        private Button btnAceptar;
        private Button btnCancelar;

        public DateTime Fecha
        {
            // Only the date is returned. Any time part that was set is dropped.
            get { return dtpFecha.Value.Date; }
            set { dtpFecha.Value = value; }
        }

        public string Descripcion
        {
            get { return txtDescripcion.Text; }
            set { txtDescripcion.Text = value; }
        }

        public decimal Importe
        {
            get { return txtImporte.DecimalValue; }
            set { txtImporte.DecimalValue = value; }
        }

        public int? Codusu
        {
            get { return mnUsuario.Codigo; }
            // Null is stored as 0 in the carousel. In the editing constructor this replaces the
            // session user chosen earlier.
            set { mnUsuario.Codigo = value ?? 0; }
        }

        public string FormaCobro
        {
            // Text is used rather than the selected item, so a value typed in or missing from the
            // list is still kept.
            get { return cmbFormaCobro.Text; }
            set { cmbFormaCobro.Text = value; }
        }

        public string ctacaja
        {
            get { return ctaCaja.Cuenta; }
            set { ctaCaja.Cuenta = value; }
        }

        /// <summary>
        /// Users, payment forms and account selector load before any value is set, so later
        /// assignments of Codigo or FormaCobro can match loaded entries.
        /// </summary>
        public frmAltaPago(string instancia, int numEmpresa, SesionOdontograma sesion)
        {
            InitializeComponent();
            Text = "Nuevo Cobro";
            mnUsuario.CargarUsuarios(instancia, numEmpresa);
            cmbFormaCobro.Items.AddRange(ServicioCobros.obtenerFormasPago(instancia).ToArray());
            ctaCaja.inicializar(instancia, numEmpresa);
            Fecha = DateTime.Today;
            // sesion may be null. Then, or when codusu is 0 or less, the carousel keeps its
            // default user.
            if (sesion != null && sesion.codusu > 0)
                mnUsuario.Codigo = sesion.codusu;
        }

        /// <summary>
        /// Runs the base constructor first, so the lists are full and the session user is set, then
        /// overwrites every field with the stored cobro.
        /// </summary>
        public frmAltaPago(string instancia, int numEmpresa, SesionOdontograma sesion, string descripcion, decimal importe, DateTime fecha,
            int? codusu, string formacobro, string ctacaja)
            : this(instancia, numEmpresa, sesion)
        {
            Text = "Editar Cobro";
            Descripcion = descripcion;
            Importe = importe;
            Fecha = fecha;
            Codusu = codusu;
            FormaCobro = formacobro;
            // "this." is needed because the ctacaja parameter hides the property of the same name.
            this.ctacaja = ctacaja;
        }

        private void InitializeComponent()
        {
            this.lblFecha = new Label();
            this.dtpFecha = new DateTimePicker();
            this.lblDescripcion = new Label();
            this.txtDescripcion = new TextBox();
            this.lblImporte = new Label();
            this.txtImporte = new Controles.NumericTextBox();
            this.lblFormaCobro = new Label();
            this.cmbFormaCobro = new ComboBox();
            this.lblCuenta = new Label();
            this.ctaCaja = new ctrlSeleccionCuentaContable();
            this.mnUsuario = new Comun.Facturas.Forms.MNCarruselUsuarios();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblFecha
            // 
            this.lblFecha.AutoSize = true;
            this.lblFecha.Location = new Point(12, 12);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Text = "Fecha";
            // 
            // dtpFecha
            // 
            this.dtpFecha.Format = DateTimePickerFormat.Short;
            this.dtpFecha.Location = new Point(12, 30);
            this.dtpFecha.Name = "dtpFecha";
            this.dtpFecha.Size = new Size(110, 20);
            // 
            // lblImporte
            // 
            this.lblImporte.AutoSize = true;
            this.lblImporte.Location = new Point(136, 12);
            this.lblImporte.Name = "lblImporte";
            this.lblImporte.Text = "Importe";
            // 
            // txtImporte
            // 
            this.txtImporte.AllowNegativeNumbers = true;
            this.txtImporte.Location = new Point(136, 30);
            this.txtImporte.MaxDigitosDecimales = 2;
            this.txtImporte.Name = "txtImporte";
            this.txtImporte.Size = new Size(110, 20);
            this.txtImporte.TextAlign = HorizontalAlignment.Right;
            // 
            // mnUsuario
            // 
            this.mnUsuario.Location = new Point(260, 8);
            this.mnUsuario.Name = "mnUsuario";
            this.mnUsuario.Size = new Size(248, 46);
            // 
            // lblDescripcion
            // 
            this.lblDescripcion.AutoSize = true;
            this.lblDescripcion.Location = new Point(12, 60);
            this.lblDescripcion.Name = "lblDescripcion";
            this.lblDescripcion.Text = "Descripción";
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.Location = new Point(12, 78);
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Size = new Size(496, 20);
            // 
            // lblFormaCobro
            // 
            this.lblFormaCobro.AutoSize = true;
            this.lblFormaCobro.Location = new Point(12, 108);
            this.lblFormaCobro.Name = "lblFormaCobro";
            this.lblFormaCobro.Text = "Forma de cobro";
            // 
            // cmbFormaCobro
            // 
            this.cmbFormaCobro.Location = new Point(12, 126);
            this.cmbFormaCobro.Name = "cmbFormaCobro";
            this.cmbFormaCobro.Size = new Size(180, 21);
            // 
            // lblCuenta
            // 
            this.lblCuenta.AutoSize = true;
            this.lblCuenta.Location = new Point(12, 156);
            this.lblCuenta.Name = "lblCuenta";
            this.lblCuenta.Text = "Cuenta de caja / banco";
            // 
            // ctaCaja
            // 
            this.ctaCaja.BackColor = Color.Transparent;
            this.ctaCaja.Location = new Point(12, 174);
            this.ctaCaja.Name = "ctaCaja";
            this.ctaCaja.Size = new Size(496, 24);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new Point(352, 212);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(433, 212);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmAltaPago
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(520, 248);
            this.Controls.Add(this.lblFecha);
            this.Controls.Add(this.dtpFecha);
            this.Controls.Add(this.lblImporte);
            this.Controls.Add(this.txtImporte);
            this.Controls.Add(this.mnUsuario);
            this.Controls.Add(this.lblDescripcion);
            this.Controls.Add(this.txtDescripcion);
            this.Controls.Add(this.lblFormaCobro);
            this.Controls.Add(this.cmbFormaCobro);
            this.Controls.Add(this.lblCuenta);
            this.Controls.Add(this.ctaCaja);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAltaPago";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Nothing is checked here. The caller reads the properties after OK.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
