/*
 * Small dialog to enter a payment instalment: instalment number, days after the invoice and,
 * depending on the amount type, a percentage or an amount. Both constructors set the third field's
 * visibility and label; the second also fills the boxes. All three boxes accept only digits.
 * Aceptar raises ValorAceptado with the texts, and the form closes with OK only if nobody
 * subscribed or the handler returned true, so the subscriber does the validation and saving.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Controles.IxraLix;

namespace Comun.Facturas.Paneles
{
    /// <summary>
    /// Alta o modificación de un plazo de cobro: número de plazo, días desde la factura y, según el
    /// tipo de importe, porcentaje (1) o importe del resto (2).
    /// </summary>
    public class frmAltaPlazos : LorreVik
    {
        /// <summary>
        /// Valida y guarda los valores; devuelve true si se aceptan.
        /// </summary>
        public delegate bool ValorAceptadoHandler(object sender, string plazo, string diasfact, string porcentaje);
        /// <summary>
        /// With several subscribers, the invocation returns the result of the last handler called.
        /// </summary>
        public event ValorAceptadoHandler ValorAceptado;

        private Label lblPlazo;
        private Label lblDias;
        private Label lblPorcentaje;
        private TextBox txtPlazo;
        private TextBox txtDias;
        private TextBox txtPorcentaje;
        private Button btnAceptar;
        private Button btnCancelar;

        public frmAltaPlazos(int tipoimporte)
        {
            InitializeComponent();
            // El tipo 0 no lleva importe; el tipo 2 pide el importe del resto.
            lblPorcentaje.Visible = txtPorcentaje.Visible = tipoimporte == 1 || tipoimporte == 2;
            // For type 0 the label text changes but stays hidden.
            lblPorcentaje.Text = tipoimporte == 2 ? "Importe:" : "Porcentaje:";
        }

        public frmAltaPlazos(int? inumplazo, int? idiasffact, decimal? fporimporte, int tipoimporte) : this(tipoimporte)
        {
            txtPlazo.Text = inumplazo?.ToString();
            txtDias.Text = idiasffact?.ToString();
            // decimal.ToInt32 truncates toward zero, so 12.75 is shown as "12", in line with the
            // digits-only input.
            txtPorcentaje.Text = fporimporte.HasValue ? decimal.ToInt32(fporimporte.Value).ToString() : "";
        }

        private void SoloDigitos(object sender, KeyPressEventArgs e)
        {
            // Control keys such as Backspace still pass; any other non-digit key, including a
            // minus sign or decimal separator, is discarded.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar)) e.Handled = true;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // A hidden third box sends empty text. If the handler returns false the dialog stays
            // open for correction.
            if (ValorAceptado == null || ValorAceptado(this, txtPlazo.Text, txtDias.Text, txtPorcentaje.Visible ? txtPorcentaje.Text : ""))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Cancelar carries DialogResult.Cancel and is the CancelButton, so it closes the dialog
        /// without raising ValorAceptado. Enter triggers Aceptar through AcceptButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPlazo = new Label();
            this.lblDias = new Label();
            this.lblPorcentaje = new Label();
            this.txtPlazo = new TextBox();
            this.txtDias = new TextBox();
            this.txtPorcentaje = new TextBox();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblPlazo
            // 
            this.lblPlazo.Location = new Point(12, 15);
            this.lblPlazo.Name = "lblPlazo";
            this.lblPlazo.Size = new Size(90, 20);
            this.lblPlazo.Text = "Plazo:";
            // 
            // txtPlazo
            // 
            this.txtPlazo.Location = new Point(108, 12);
            this.txtPlazo.Name = "txtPlazo";
            this.txtPlazo.Size = new Size(100, 20);
            this.txtPlazo.KeyPress += new KeyPressEventHandler(this.SoloDigitos);
            // 
            // lblDias
            // 
            this.lblDias.Location = new Point(12, 41);
            this.lblDias.Name = "lblDias";
            this.lblDias.Size = new Size(90, 20);
            this.lblDias.Text = "Días:";
            // 
            // txtDias
            // 
            this.txtDias.Location = new Point(108, 38);
            this.txtDias.Name = "txtDias";
            this.txtDias.Size = new Size(100, 20);
            this.txtDias.KeyPress += new KeyPressEventHandler(this.SoloDigitos);
            // 
            // lblPorcentaje
            // 
            this.lblPorcentaje.Location = new Point(12, 67);
            this.lblPorcentaje.Name = "lblPorcentaje";
            this.lblPorcentaje.Size = new Size(90, 20);
            // 
            // txtPorcentaje
            // 
            this.txtPorcentaje.Location = new Point(108, 64);
            this.txtPorcentaje.Name = "txtPorcentaje";
            this.txtPorcentaje.Size = new Size(100, 20);
            this.txtPorcentaje.KeyPress += new KeyPressEventHandler(this.SoloDigitos);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new Point(52, 98);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(133, 98);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmAltaPlazos
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(222, 135);
            this.Controls.Add(this.lblPlazo);
            this.Controls.Add(this.txtPlazo);
            this.Controls.Add(this.lblDias);
            this.Controls.Add(this.txtDias);
            this.Controls.Add(this.lblPorcentaje);
            this.Controls.Add(this.txtPorcentaje);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAltaPlazos";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Plazo";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
