/*
 * Message dialog that shows a recipient line, built from the client's name and the destination,
 * and lets the user type up to 160 characters. Enviar only reports that the sending service for
 * the chosen type is unavailable; the typed text is never read, and Cancelar closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Modelo.Entidades;

namespace Comun.Mensajes
{
    /// <summary>
    /// Stands in for the SMS sending service, which is not in the repository: the message is
    /// written to the client's mobile, and sending tells the user that the service is not available.
    /// </summary>
    public class frmNuevoMensaje : Controles.IxraLix.LorreVik
    {
        public enum TipoMensaje
        {
            SMS
        }

        private readonly TipoMensaje tipo;
        private Label lblDestino;
        private TextBox txtMensaje;
        private Button btnEnviar;
        private Button btnCancelar;

        public frmNuevoMensaje(string instancia, int numEmpresa, TipoMensaje tipo, string destino, clientes cliente)
        {
            this.tipo = tipo;
            InitializeComponent();
            // The enum name is used as text, giving "Nuevo SMS".
            Text = "Nuevo " + tipo;
            // A null client leaves the name blank, giving "Para:  (destino)".
            lblDestino.Text = string.Format("Para: {0} ({1})", cliente?.snombrecli, destino);
        }

        private void btnEnviar_Click(object sender, EventArgs e)
        {
            Comun.Auxiliar.MessageBoxHelper.ShowInfo(string.Format("El servicio de envío de {0} no está disponible.", tipo));
        }

        private void InitializeComponent()
        {
            lblDestino = new Label();
            txtMensaje = new TextBox();
            btnEnviar = new Button();
            btnCancelar = new Button();
            SuspendLayout();
            // 
            // lblDestino
            // 
            lblDestino.AutoSize = true;
            lblDestino.Location = new Point(12, 12);
            lblDestino.Name = "lblDestino";
            lblDestino.TabIndex = 0;
            // 
            // txtMensaje
            // 
            txtMensaje.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtMensaje.Location = new Point(12, 36);
            txtMensaje.MaxLength = 160;
            txtMensaje.Multiline = true;
            txtMensaje.Name = "txtMensaje";
            txtMensaje.Size = new Size(410, 126);
            txtMensaje.TabIndex = 1;
            // 
            // btnEnviar
            // 
            btnEnviar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnEnviar.Location = new Point(266, 172);
            btnEnviar.Name = "btnEnviar";
            btnEnviar.Size = new Size(75, 27);
            btnEnviar.TabIndex = 2;
            btnEnviar.Text = "Enviar";
            btnEnviar.Click += new EventHandler(btnEnviar_Click);
            // 
            // btnCancelar
            // 
            btnCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancelar.DialogResult = DialogResult.Cancel;
            btnCancelar.Location = new Point(347, 172);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new Size(75, 27);
            btnCancelar.TabIndex = 3;
            btnCancelar.Text = "Cancelar";
            // 
            // frmNuevoMensaje
            // 
            CancelButton = btnCancelar;
            ClientSize = new Size(434, 211);
            Controls.Add(lblDestino);
            Controls.Add(txtMensaje);
            Controls.Add(btnEnviar);
            Controls.Add(btnCancelar);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmNuevoMensaje";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
