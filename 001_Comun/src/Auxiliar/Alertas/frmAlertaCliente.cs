/*
 * Shows a read-only alert text in a small dialog whose title and icon depend on the kind of alert.
 * The single Aceptar button is both the accept and the cancel button, so Enter and Escape both
 * close the dialog with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Auxiliar
{
    /// <summary>
    /// Muestra el texto de alerta de una ficha (cliente, expediente) o el aviso de un SMS enviado.
    /// </summary>
    public class frmAlertaCliente : Controles.IxraLix.LorreVik
    {
        public enum Tipo
        {
            Cliente,
            Expediente,
            SMSEnviado
        }

        private TextBox txtAlerta;
        private Button btnAceptar;
        private PictureBox imgAlerta;

        public frmAlertaCliente(string texto, Tipo tipo = Tipo.Cliente)
        {
            InitializeComponent();
            // A null text becomes empty, so the read-only box never receives null.
            txtAlerta.Text = texto ?? string.Empty;
            switch (tipo)
            {
                case Tipo.Expediente:
                    Text = "Alerta del expediente";
                    break;
                case Tipo.SMSEnviado:
                    Text = "SMS enviado";
                    // Only the SMS case replaces the warning icon set in InitializeComponent with
                    // an information icon.
                    imgAlerta.Image = SystemIcons.Information.ToBitmap();
                    break;
                default:
                    Text = "Alerta de la ficha";
                    break;
            }
        }

        private void InitializeComponent()
        {
            txtAlerta = new TextBox();
            btnAceptar = new Button();
            imgAlerta = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(imgAlerta)).BeginInit();
            SuspendLayout();
            // 
            // imgAlerta
            // 
            imgAlerta.Image = SystemIcons.Warning.ToBitmap();
            imgAlerta.Location = new Point(12, 12);
            imgAlerta.Name = "imgAlerta";
            imgAlerta.Size = new Size(32, 32);
            imgAlerta.SizeMode = PictureBoxSizeMode.CenterImage;
            imgAlerta.TabStop = false;
            // 
            // txtAlerta
            // 
            txtAlerta.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtAlerta.BackColor = Color.White;
            txtAlerta.Location = new Point(56, 12);
            txtAlerta.Multiline = true;
            txtAlerta.Name = "txtAlerta";
            txtAlerta.ReadOnly = true;
            txtAlerta.ScrollBars = ScrollBars.Vertical;
            txtAlerta.Size = new Size(366, 150);
            txtAlerta.TabIndex = 1;
            // 
            // btnAceptar
            // 
            btnAceptar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnAceptar.DialogResult = DialogResult.OK;
            btnAceptar.Location = new Point(347, 172);
            btnAceptar.Name = "btnAceptar";
            btnAceptar.Size = new Size(75, 27);
            btnAceptar.TabIndex = 0;
            btnAceptar.Text = "Aceptar";
            // 
            // frmAlertaCliente
            // 
            AcceptButton = btnAceptar;
            CancelButton = btnAceptar;
            ClientSize = new Size(434, 211);
            Controls.Add(imgAlerta);
            Controls.Add(txtAlerta);
            Controls.Add(btnAceptar);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAlertaCliente";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(imgAlerta)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
