/*
 * Dialog that asks for an image address, read from the public url field after it closes. Aceptar
 * stores the trimmed text with an OK result; Cancelar or Escape clears it with a Cancel result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Controles
{
    /// <summary>
    /// Pide la dirección de una imagen enlazada. url queda vacía si se cancela.
    /// </summary>
    public class frmEnlaceImagen : Form
    {
        /// <summary>
        /// Starts empty, so closing the window any other way also leaves it empty.
        /// </summary>
        public string url = string.Empty;

        private Label lblUrl;
        private TextBox txtUrl;
        private Button btnAceptar;
        private Button btnCancelar;

        public frmEnlaceImagen()
        {
            InitializeComponent();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            url = txtUrl.Text.Trim();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            url = string.Empty;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.lblUrl = new Label();
            this.txtUrl = new TextBox();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            this.lblUrl.AutoSize = true;
            this.lblUrl.Location = new Point(12, 15);
            this.lblUrl.Name = "lblUrl";
            this.lblUrl.Text = "Dirección de la imagen:";
            this.txtUrl.Location = new Point(12, 35);
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.Size = new Size(360, 20);
            this.txtUrl.TabIndex = 0;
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
            this.Controls.Add(this.lblUrl);
            this.Controls.Add(this.txtUrl);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEnlaceImagen";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Enlace a imagen";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
