/*
 * Multiline text box with a vertical scroll bar, both set in the constructor. Its border is drawn
 * in BorderColor by BordeControl.Dibujar after each WM_PAINT, and the BorderColor setter calls
 * Invalidate so a new colour shows.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Controles.IxraLix
{
    /// <summary>
    /// Caja de texto de varias líneas con barra de desplazamiento vertical y borde de color.
    /// </summary>
    public class MNTextArea : TextBox, ICustomizableBorder
    {
        private Color _borderColor = Color.Black;

        [Category("Appearance")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                Invalidate();
            }
        }

        public MNTextArea()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // With BorderStyle None, no border is drawn at all.
            if (m.Msg == BordeControl.WM_PAINT && BorderStyle != BorderStyle.None)
                BordeControl.Dibujar(this, _borderColor);
        }
    }
}
