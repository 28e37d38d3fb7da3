/*
 * Dialog that asks for a label's new text. The caller reads Texto after an OK result and sets
 * MensajeVacio beforehand if blank text must be refused. The constructors chain into the
 * three-string one, which builds the controls and fills Texto and the box, so a length limit is
 * applied afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Controles
{
    /// <summary>
    /// Pide el nuevo texto de una etiqueta. Texto queda con el valor escrito si se acepta.
    /// </summary>
    public class frmCambiarLabel : Form
    {
        public string Texto { get; set; }

        public string MensajeVacio { get; set; }

        private Label lblEtiqueta;
        private TextBox txtTexto;
        private Button btnAceptar;
        private Button btnCancelar;

        public frmCambiarLabel(string texto)
            : this("Cambiar etiqueta", "Nuevo texto:", texto)
        {
        }

        public frmCambiarLabel(string texto, int maxLongitud)
            : this(texto)
        {
            txtTexto.MaxLength = maxLongitud;
        }

        /// <summary>
        /// Sin longitud máxima (null) el texto no se limita.
        /// </summary>
        public frmCambiarLabel(string texto, int? maxLongitud)
            : this(texto)
        {
            if (maxLongitud != null)
                txtTexto.MaxLength = maxLongitud.Value;
        }

        public frmCambiarLabel(string titulo, string etiqueta, string texto)
        {
            InitializeComponent();
            Text = titulo;
            lblEtiqueta.Text = etiqueta;
            // Texto starts as the given text, so a cancelled dialog leaves it unchanged.
            Texto = texto;
            txtTexto.Text = texto;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Blank text is refused only when MensajeVacio is set; otherwise an empty result is
            // accepted.
            if (txtTexto.Text.Trim() == string.Empty && !string.IsNullOrEmpty(MensajeVacio))
            {
                MessageBox.Show(MensajeVacio, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The stored text is trimmed: "  Total " becomes "Total".
            Texto = txtTexto.Text.Trim();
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
            this.lblEtiqueta = new Label();
            this.txtTexto = new TextBox();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            this.lblEtiqueta.AutoSize = true;
            this.lblEtiqueta.Location = new Point(12, 15);
            this.lblEtiqueta.Name = "lblEtiqueta";
            this.txtTexto.Location = new Point(12, 35);
            this.txtTexto.Name = "txtTexto";
            this.txtTexto.Size = new Size(360, 20);
            this.txtTexto.TabIndex = 0;
            this.btnAceptar.Location = new Point(216, 66);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.TabIndex = 1;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            this.btnCancelar.Location = new Point(297, 66);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(384, 103);
            this.Controls.Add(this.lblEtiqueta);
            this.Controls.Add(this.txtTexto);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCambiarLabel";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
