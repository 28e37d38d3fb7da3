/*
 * Rich text box whose border is drawn by BordeControl.Dibujar after every WM_PAINT the base
 * control handles. The BorderColor and HideBoxBorder setters call Invalidate, so a change is
 * repainted at once.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Controles.IxraLix
{
    public class MNRichTextBox : RichTextBox, ICustomizableBorder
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

        [DefaultValue(false)]
        public bool HideBoxBorder
        {
            get { return _hideBoxBorder; }
            set
            {
                _hideBoxBorder = value;
                Invalidate();
            }
        }
        private bool _hideBoxBorder;

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // Unlike MNTextArea, this draws even when BorderStyle is None. With HideBoxBorder set,
            // it paints in BackColor so the border blends into the background.
            if (m.Msg == BordeControl.WM_PAINT)
                BordeControl.Dibujar(this, HideBoxBorder ? BackColor : _borderColor);
        }
    }
}
