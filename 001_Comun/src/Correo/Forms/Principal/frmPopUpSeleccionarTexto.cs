/*
 * Small modal dialog, built entirely in code, that asks for one text value. The caller supplies
 * the window title, the field label and the starting text, and can ask for a taller multi-line
 * box. Both buttons close the dialog through their DialogResult, and the caller reads the text
 * from texto afterwards.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Correo.Forms.Principal
{
    /// <summary>
    /// Pide un texto al usuario (un nombre, una contraseña...): título de la ventana, etiqueta del campo y valor inicial.
    /// Con Aceptar el texto queda en <see cref="texto"/>.
    /// </summary>
    public class frmPopUpSeleccionarTexto : Form
    {
        private readonly Label lblEtiqueta = new Label();
        private readonly TextBox txtTexto = new TextBox();
        private readonly Button btnAceptar = new Button();
        private readonly Button btnCancelar = new Button();

        /// <summary>
        /// Reads the box directly, so it returns whatever is typed regardless of which button
        /// closed the dialog.
        /// </summary>
        public string texto { get { return txtTexto.Text; } }

        public frmPopUpSeleccionarTexto(string valor, string titulo, string etiqueta, bool multilinea)
        {
            Text = titulo;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // 180 px tall for multi-line, 100 px otherwise; the buttons below are placed from this
            // height.
            ClientSize = new Size(360, multilinea ? 180 : 100);

            lblEtiqueta.Text = etiqueta;
            lblEtiqueta.SetBounds(8, 10, 344, 18);
            txtTexto.Text = valor;
            txtTexto.Multiline = multilinea;
            txtTexto.SetBounds(8, 30, 344, multilinea ? 100 : 20);
            btnAceptar.Text = "&Aceptar";
            btnAceptar.DialogResult = DialogResult.OK;
            // Placed 36 px above the bottom edge so both button rows follow the chosen height.
            btnAceptar.SetBounds(168, ClientSize.Height - 36, 90, 28);
            btnCancelar.Text = "&Cancelar";
            btnCancelar.DialogResult = DialogResult.Cancel;
            btnCancelar.SetBounds(262, ClientSize.Height - 36, 90, 28);
            // With no AcceptButton in multi-line mode, Enter is not taken by Aceptar.
            AcceptButton = multilinea ? null : btnAceptar;
            CancelButton = btnCancelar;
            Controls.AddRange(new Control[] { lblEtiqueta, txtTexto, btnAceptar, btnCancelar });
        }
    }
}
