/*
 * Confirmation dialog with no logic of its own: both buttons close it through their DialogResult
 * values. The caller checks for OK and then reads EliminarDiario. The checkbox starts checked, so
 * by default the journal entry is deleted as well.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Controles.IxraLix;

namespace Comun.Facturas.Forms
{
    /// <summary>
    /// Confirma la baja de un cobro que está en el diario y pregunta si se elimina también su
    /// apunte contable.
    /// </summary>
    public class frmBajaDiario : MNAdjustableForm
    {
        private Label lblMensaje;
        private CheckBox chkEliminarDiario;
        private Button btnAceptar;
        private Button btnCancelar;

        /// <summary>
        /// Eliminar también el apunte del diario.
        /// </summary>
        public bool EliminarDiario
        {
            // Reads the checkbox live, so its value reflects the user's choice once the dialog has
            // closed.
            get { return chkEliminarDiario.Checked; }
        }

        public frmBajaDiario()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblMensaje = new Label();
            chkEliminarDiario = new CheckBox();
            btnAceptar = new Button();
            btnCancelar = new Button();
            SuspendLayout();

            lblMensaje.AutoSize = false;
            lblMensaje.Location = new Point(12, 12);
            lblMensaje.Size = new Size(336, 36);
            lblMensaje.Text = "El cobro está enviado al diario. ¿Desea darlo de baja?";

            chkEliminarDiario.AutoSize = true;
            chkEliminarDiario.Checked = true;
            chkEliminarDiario.Location = new Point(12, 54);
            chkEliminarDiario.Text = "Eliminar también el apunte del diario";

            btnAceptar.DialogResult = DialogResult.OK;
            btnAceptar.Location = new Point(192, 86);
            btnAceptar.Size = new Size(75, 25);
            btnAceptar.Text = "Aceptar";

            btnCancelar.DialogResult = DialogResult.Cancel;
            btnCancelar.Location = new Point(273, 86);
            btnCancelar.Size = new Size(75, 25);
            btnCancelar.Text = "Cancelar";

            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            ClientSize = new Size(360, 123);
            Controls.Add(lblMensaje);
            Controls.Add(chkEliminarDiario);
            Controls.Add(btnAceptar);
            Controls.Add(btnCancelar);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Baja de cobro";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
