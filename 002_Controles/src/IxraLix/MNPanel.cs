using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Controles.IxraLix
{
    /// <summary>
    /// Panel que dibuja un borde de un píxel en BorderColor; transparente o vacío no dibuja borde.
    /// </summary>
    public class MNPanel : Panel, ICustomizableBorder
    {
        private Color _borderColor = Color.Transparent;

        [Category("Appearance"), DefaultValue(typeof(Color), "Transparent")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Oculta el borde sin perder el color elegido.
        /// </summary>
        [DefaultValue(false)]
        public bool OcultarBorde
        {
            get { return _ocultarBorde; }
            set
            {
                _ocultarBorde = value;
                Invalidate();
            }
        }
        private bool _ocultarBorde;

        public MNPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_ocultarBorde || _borderColor.IsEmpty || _borderColor.A == 0) return;
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, _borderColor, ButtonBorderStyle.Solid);
        }
    }
}
