/*
 * Edits the description and price of a segodontconcepto. Writing Concepto loads it into the
 * controls, and Aceptar writes the controls back into that object, or into a new one when none was
 * set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Comun.Odontograma.Auxiliar;
using Modelo.Entidades;

namespace Comun.Odontograma
{
    /// <summary>
    /// Alta o modificación de un concepto de un tratamiento (descripción y precio). Con Concepto asignado se modifica
    /// ese mismo objeto al aceptar; sin él, Aceptar deja en Concepto uno nuevo.
    /// </summary>
    public class frmAltaConcepto : Controles.IxraLix.LorreVik
    {
        private segodontconcepto concepto;
        private Label lblDescripcion;
        private TextBox txtDescripcion;
        private Label lblPrecio;
        private Controles.NumericTextBox txtPrecio;
        private Button btnAceptar;
        private Button btnCancelar;

        public segodontconcepto Concepto
        {
            get { return concepto; }
            // Each assignment overwrites title, description and price. Null gives "Nuevo
            // Concepto", an empty text and 0.
            set
            {
                concepto = value;
                Text = concepto == null ? "Nuevo Concepto" : "Editar Concepto";
                txtDescripcion.Text = concepto?.descripcion ?? string.Empty;
                txtPrecio.DecimalValue = concepto?.precio ?? 0m;
            }
        }

        public frmAltaConcepto(string instancia, int numEmpresa, SesionOdontograma sesion)
        {
            InitializeComponent();
            // This must run after InitializeComponent, because the setter writes to controls that
            // do not exist before it.
            Concepto = null;
        }

        private void InitializeComponent()
        {
            this.lblDescripcion = new Label();
            this.txtDescripcion = new TextBox();
            this.lblPrecio = new Label();
            this.txtPrecio = new Controles.NumericTextBox();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblDescripcion
            // 
            this.lblDescripcion.AutoSize = true;
            this.lblDescripcion.Location = new Point(12, 12);
            this.lblDescripcion.Name = "lblDescripcion";
            this.lblDescripcion.Text = "Descripción";
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.Location = new Point(12, 30);
            this.txtDescripcion.MaxLength = 250;
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Size = new Size(376, 20);
            // 
            // lblPrecio
            // 
            this.lblPrecio.AutoSize = true;
            this.lblPrecio.Location = new Point(12, 60);
            this.lblPrecio.Name = "lblPrecio";
            this.lblPrecio.Text = "Precio";
            // 
            // txtPrecio
            // 
            this.txtPrecio.AllowNegativeNumbers = true;
            this.txtPrecio.Location = new Point(12, 78);
            this.txtPrecio.MaxDigitosDecimales = 2;
            this.txtPrecio.Name = "txtPrecio";
            this.txtPrecio.Size = new Size(120, 20);
            this.txtPrecio.TextAlign = HorizontalAlignment.Right;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new Point(232, 112);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(313, 112);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmAltaConcepto
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(400, 148);
            this.Controls.Add(this.lblDescripcion);
            this.Controls.Add(this.txtDescripcion);
            this.Controls.Add(this.lblPrecio);
            this.Controls.Add(this.txtPrecio);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAltaConcepto";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Cancelar never reaches this handler, so an object being edited keeps its values unless
        /// the user accepts. On accept it is changed in place, and the caller's own reference sees
        /// the new values.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (concepto == null)
                concepto = new segodontconcepto();
            concepto.descripcion = txtDescripcion.Text;
            concepto.precio = txtPrecio.DecimalValue;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
