/*
 * An always-on-top modal prompt that holds the caller until the user presses Continuar, which
 * closes it with DialogResult.OK; Enter does the same through AcceptButton. There is no cancel
 * button, and the window's close box ends it with Cancel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Auxiliar
{
    /// <summary>
    /// Espera a que el usuario termine de editar el documento abierto con su programa; se cierra con Continuar.
    /// </summary>
    public class frmEsperarWord : Form
    {
        private readonly Label lblMensaje = new Label();
        private readonly Button btnContinuar = new Button();

        public frmEsperarWord()
        {
            Text = "Edición del documento";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            // Keeps the prompt above other windows while the document is being edited elsewhere.
            TopMost = true;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 100);

            lblMensaje.Text = "Guarde y cierre el documento y pulse Continuar.";
            lblMensaje.SetBounds(12, 12, 336, 40);
            btnContinuar.Text = "&Continuar";
            btnContinuar.DialogResult = DialogResult.OK;
            btnContinuar.SetBounds(258, 62, 90, 28);
            AcceptButton = btnContinuar;
            Controls.AddRange(new Control[] { lblMensaje, btnContinuar });
        }
    }
}
