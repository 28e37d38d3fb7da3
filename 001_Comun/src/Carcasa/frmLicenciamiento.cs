/*
 * Shows a fixed registration notice in a small dialog that cannot be resized and has a single
 * Close button. That button returns DialogResult.Cancel and is both the accept and the cancel
 * button, so Enter, Escape and a click all close the dialog with that result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Modelo.Contexto;

namespace Comun.Carcasa
{
    /// <summary> Aviso de programa sin registrar: se muestra cuando la instalación no tiene una licencia válida </summary>
    public class frmLicenciamiento : Controles.IxraLix.LorreVik
    {
        private const string MENSAJE_REGISTRO = "Para usar este programa es necesario estar registrado. Si desea registrarlo o información acerca de las versiones disponibles, llámenos al 900 000 000";

        private readonly ContextoUsu _contexto;

        private Label lblMensaje;
        private Button btnCerrar;

        public frmLicenciamiento(ContextoUsu contexto)
        {
            _contexto = contexto;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblMensaje = new Label();
            this.btnCerrar = new Button();
            this.SuspendLayout();
            // 
            // lblMensaje
            // 
            this.lblMensaje.Location = new Point(12, 12);
            this.lblMensaje.Name = "lblMensaje";
            this.lblMensaje.Size = new Size(396, 80);
            this.lblMensaje.Text = MENSAJE_REGISTRO;
            // 
            // btnCerrar
            // 
            this.btnCerrar.DialogResult = DialogResult.Cancel;
            this.btnCerrar.Location = new Point(333, 100);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new Size(75, 25);
            this.btnCerrar.Text = "Cerrar";
            // 
            // frmLicenciamiento
            // 
            this.AcceptButton = this.btnCerrar;
            this.CancelButton = this.btnCerrar;
            this.ClientSize = new Size(420, 136);
            this.Controls.Add(this.lblMensaje);
            this.Controls.Add(this.btnCerrar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLicenciamiento";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Licencia";
            this.ResumeLayout(false);
        }
    }
}
