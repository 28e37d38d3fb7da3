/*
 * Dialog that creates or edits one tariff row for the worker icodcli and reports the outcome
 * through DialogResult. The constructor receives the row's current values and lays the form out
 * either for a free-text description or, when porTipoExpediente is set, for a drop-down of
 * expedient types. btnAceptar_Click validates the amount and type, then calls ServicioClientes to
 * change the row identified by codigo or to create a new one. OK means a row was saved; Cancel
 * saves nothing.
 */
using Modelo.Contexto;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Clientes.Formularios
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Alta o modificación de una tarifa del trabajador: por descripción, o por tipo de expediente
    /// cuando las tarifas del trabajador van por tipo de expediente.
    /// </summary>
    public class frmMantenimientoTarifasUsuario : Form
    {
        private readonly ContextoUsu contexto;
        private readonly int icodcli;
        private readonly bool porTipoExpediente;
        private readonly bool modificar;
        /// <summary>
        /// Identifier of the row being edited; only sent when modificar is true.
        /// </summary>
        private readonly int codigo;

        private Label lblDescripcion;
        private TextBox txtDescripcion;
        private ComboBox cmbTipoExpediente;
        private Label lblTarifa;
        private TextBox txtTarifa;
        private CheckBox chkPrincipal;
        private Button btnAceptar;
        private Button btnCancelar;

        public frmMantenimientoTarifasUsuario(ContextoUsu contexto, config conf, int icodcli, bool porTipoExpediente, bool modificar,
            string descripcion, decimal tarifa, bool principal, int codigo)
        {
            // The controls must exist before the constructor sets their visibility and values
            // below.
            InitializeComponent();
            this.contexto = contexto;
            this.icodcli = icodcli;
            this.porTipoExpediente = porTipoExpediente;
            this.modificar = modificar;
            this.codigo = codigo;

            Text = modificar ? "Modificar tarifa" : "Nueva tarifa";
            txtDescripcion.Visible = !porTipoExpediente;
            // The description box and the type combo sit at the same position, so exactly one is
            // visible; the Principal check is hidden in type mode.
            cmbTipoExpediente.Visible = porTipoExpediente;
            chkPrincipal.Visible = !porTipoExpediente;
            lblDescripcion.Text = porTipoExpediente ? "Tipo de expediente:" : "Descripción:";

            if (porTipoExpediente)
            {
                List<tipoexp> tipos = ServicioExpedientes.obtenerTiposExpediente(contexto.instancia, contexto.numEmpresa);
                cmbTipoExpediente.DisplayMember = "tipoexp1";
                cmbTipoExpediente.ValueMember = "codigo";
                cmbTipoExpediente.DataSource = tipos;
                // The current row is matched to a type by its display name; with no match the
                // combo keeps whatever selection the data binding gave it.
                tipoexp actual = tipos.FirstOrDefault(t => t.tipoexp1 == descripcion);
                if (actual != null)
                    cmbTipoExpediente.SelectedItem = actual;
            }
            else
                txtDescripcion.Text = descripcion;

            // A new tariff starts with an empty amount instead of showing the value passed in.
            if (modificar)
                txtTarifa.Text = tarifa.ToString(CultureInfo.CurrentCulture);
            chkPrincipal.Checked = principal;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            decimal tarifa;
            // Parsed with the same culture used to display it, so a value shown as 12,50 under a
            // Spanish culture reads back as 12.50.
            if (!decimal.TryParse(txtTarifa.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out tarifa))
            {
                MessageBox.Show("Introduzca un importe válido para la tarifa.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            tipoexp tipo = cmbTipoExpediente.SelectedItem as tipoexp;
            if (porTipoExpediente && tipo == null)
            {
                MessageBox.Show("Seleccione el tipo de expediente.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string descripcion = porTipoExpediente ? tipo.tipoexp1 : txtDescripcion.Text.Trim();
            // Only type-mode tariffs carry a type code; description mode sends null.
            int? itipoexp = porTipoExpediente ? tipo.codigo : (int?)null;
            // Sent as 1 or 0. In type mode the hidden check keeps the value given to the
            // constructor.
            short principal = (short)(chkPrincipal.Checked ? 1 : 0);

            if (modificar)
                ServicioClientes.cambiarTarifaTrabajador(contexto.instancia, contexto.numEmpresa, codigo, icodcli, tarifa, descripcion, principal, itipoexp);
            else
                ServicioClientes.crearTarifaTrabajador(contexto.instancia, contexto.numEmpresa, icodcli, tarifa, descripcion, principal, itipoexp);

            // Setting DialogResult before Close lets the caller tell a saved row from a cancelled
            // one.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.lblDescripcion = new Label();
            this.txtDescripcion = new TextBox();
            this.cmbTipoExpediente = new ComboBox();
            this.lblTarifa = new Label();
            this.txtTarifa = new TextBox();
            this.chkPrincipal = new CheckBox();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblDescripcion
            // 
            this.lblDescripcion.AutoSize = true;
            this.lblDescripcion.Location = new Point(12, 15);
            this.lblDescripcion.Name = "lblDescripcion";
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.Location = new Point(130, 12);
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Size = new Size(260, 20);
            this.txtDescripcion.TabIndex = 0;
            // 
            // cmbTipoExpediente
            // 
            this.cmbTipoExpediente.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTipoExpediente.Location = new Point(130, 12);
            this.cmbTipoExpediente.Name = "cmbTipoExpediente";
            this.cmbTipoExpediente.Size = new Size(260, 21);
            this.cmbTipoExpediente.TabIndex = 0;
            // 
            // lblTarifa
            // 
            this.lblTarifa.AutoSize = true;
            this.lblTarifa.Location = new Point(12, 45);
            this.lblTarifa.Name = "lblTarifa";
            this.lblTarifa.Text = "Tarifa:";
            // 
            // txtTarifa
            // 
            this.txtTarifa.Location = new Point(130, 42);
            this.txtTarifa.Name = "txtTarifa";
            this.txtTarifa.Size = new Size(100, 20);
            this.txtTarifa.TabIndex = 1;
            this.txtTarifa.TextAlign = HorizontalAlignment.Right;
            // 
            // chkPrincipal
            // 
            this.chkPrincipal.AutoSize = true;
            this.chkPrincipal.Location = new Point(130, 72);
            this.chkPrincipal.Name = "chkPrincipal";
            this.chkPrincipal.TabIndex = 2;
            this.chkPrincipal.Text = "Principal";
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new Point(234, 105);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.TabIndex = 3;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(315, 105);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.TabIndex = 4;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmMantenimientoTarifasUsuario
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(404, 142);
            this.Controls.Add(this.lblDescripcion);
            this.Controls.Add(this.txtDescripcion);
            this.Controls.Add(this.cmbTipoExpediente);
            this.Controls.Add(this.lblTarifa);
            this.Controls.Add(this.txtTarifa);
            this.Controls.Add(this.chkPrincipal);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMantenimientoTarifasUsuario";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
