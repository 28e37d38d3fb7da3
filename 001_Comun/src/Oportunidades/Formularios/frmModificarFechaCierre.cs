/*
 * Two-button confirmation dialog whose only output is its DialogResult: OK when the user accepts
 * replacing the existing close date, Cancel otherwise.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Oportunidades.Formularios
{
    /// <summary>
    /// Pregunta si se sustituye la fecha de cierre que ya tiene la oportunidad por la de hoy
    /// </summary>
    public class frmModificarFechaCierre : Form
    {
        private Label lblMensaje;
        private Button btnAceptar;
        private Button btnCancelar;

        public frmModificarFechaCierre()
        {
            InitializeComponent();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close makes ShowDialog return this value to the caller.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblMensaje = new Label();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblMensaje
            // 
            this.lblMensaje.Location = new Point(12, 12);
            this.lblMensaje.Name = "lblMensaje";
            this.lblMensaje.Size = new Size(330, 40);
            this.lblMensaje.Text = "La oportunidad ya tiene fecha de cierre. ¿Desea cambiarla por la fecha actual?";
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new Point(186, 60);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 23);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(267, 60);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 23);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmModificarFechaCierre
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(354, 95);
            this.Controls.Add(this.lblMensaje);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmModificarFechaCierre";
            this.ShowIcon = false;
            this.Text = "Fecha de cierre";
            this.ResumeLayout(false);
        }
    }
}
