using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Controles.IxraLix
{
    /// <summary>
    /// Desplegable con borde de color. HideBoxBorder tapa el borde con el color de fondo.
    /// </summary>
    public class MNComboBox : ComboBox, ICustomizableBorder
    {
        private Color _borderColor = Color.Black;
        private bool _hideBoxBorder = false;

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

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == BordeControl.WM_PAINT)
                BordeControl.Dibujar(this, HideBoxBorder ? BackColor : _borderColor);
        }
    }
}
