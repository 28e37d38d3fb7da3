/*
 * Asks for a group name in a fixed, centered dialog, optionally prefilled with the current name,
 * and returns OK only when the trimmed name is not empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Comun.Auxiliar;

namespace Comun
{
    /// <summary> Pide el nombre de un grupo (alta o modificación) </summary>
    public class frmNombreGrupo : Controles.IxraLix.LorreVik
    {
        private Label lblNombre;
        private TextBox txtNombre;
        private Button btnAceptar;
        private Button btnCancelar;

        /// <summary>
        /// Trimmed on every read, so a name made only of spaces counts as empty.
        /// </summary>
        public string Nombre => txtNombre.Text.Trim();

        public frmNombreGrupo(string titulo) : this(titulo, string.Empty)
        {
        }

        public frmNombreGrupo(string titulo, string nombreActual)
        {
            InitializeComponent();
            Text = titulo;
            txtNombre.Text = nombreActual;
        }

        private void InitializeComponent()
        {
            this.lblNombre = new Label();
            this.txtNombre = new TextBox();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblNombre
            // 
            this.lblNombre.AutoSize = true;
            this.lblNombre.Location = new Point(12, 15);
            this.lblNombre.Name = "lblNombre";
            this.lblNombre.Text = "Nombre";
            // 
            // txtNombre
            // 
            this.txtNombre.Location = new Point(70, 12);
            this.txtNombre.MaxLength = 100;
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new Size(238, 20);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new Point(152, 44);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(233, 44);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmNombreGrupo
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(320, 80);
            this.Controls.Add(this.lblNombre);
            this.Controls.Add(this.txtNombre);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNombreGrupo";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Aceptar sets no DialogResult of its own, so both a click and Enter run this check. A
        /// blank name leaves the dialog open, while Cancelar closes it without checking.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Nombre))
            {
                MessageBoxHelper.ShowInfo("Indica el nombre del grupo");
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
