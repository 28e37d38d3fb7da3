/*
 * A borderless wait window that shows one centred message, "Cargando..." by default. It has no
 * border and no control box, so it offers no close control of its own, and the code that shows it
 * must also close it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Cargando
{
    /// <summary> Aviso modal de espera mientras se realiza una operación </summary>
    public class frmCargando : Form
    {
        private const string TEXTO_DEFECTO = "Cargando...";

        private readonly Label lblTexto;

        public frmCargando() : this(TEXTO_DEFECTO)
        {
        }

        public frmCargando(string texto)
        {
            lblTexto = new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Text = texto
            };
            Controls.Add(lblTexto);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ControlBox = false;
            ClientSize = new Size(260, 70);
        }
    }
}
