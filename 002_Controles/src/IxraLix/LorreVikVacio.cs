/*
 * Window that hosts one control filling its client area, with the window title exposed as Titulo.
 * Setting ControlCentral removes the previous control from the form without disposing it, then
 * docks and adds the new one; null leaves the form empty.
 */
using System.Windows.Forms;

namespace Controles.IxraLix
{
    /// <summary>
    /// Ventana vacía que muestra un único control, a tamaño completo, con el título dado.
    /// </summary>
    public class LorreVikVacio : LorreVik
    {
        private Control _controlCentral;

        public LorreVikVacio()
        {
            // Opens at 1000x600 centred on screen, with the inherited cerrarConEscape flag set.
            ClientSize = new System.Drawing.Size(1000, 600);
            StartPosition = FormStartPosition.CenterScreen;
            cerrarConEscape = true;
        }

        public string Titulo
        {
            get { return Text; }
            set { Text = value; }
        }

        public Control ControlCentral
        {
            get { return _controlCentral; }
            set
            {
                if (_controlCentral != null)
                    Controls.Remove(_controlCentral);
                _controlCentral = value;
                if (_controlCentral != null)
                {
                    _controlCentral.Dock = DockStyle.Fill;
                    Controls.Add(_controlCentral);
                }
            }
        }
    }
}
