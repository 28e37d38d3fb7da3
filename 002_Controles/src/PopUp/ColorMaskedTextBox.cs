/*
 * Masked text box that has BordeControl.Dibujar draw a border in BorderColor after each WM_PAINT
 * its base handles, unless BorderStyle is None. Setting BorderColor invalidates the control so the
 * new colour is drawn.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Controles.PopUp
{
    public class ColorMaskedTextBox : MaskedTextBox, Controles.IxraLix.ICustomizableBorder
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

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == Controles.IxraLix.BordeControl.WM_PAINT && BorderStyle != BorderStyle.None)
                Controles.IxraLix.BordeControl.Dibujar(this, _borderColor);
        }
    }
}
