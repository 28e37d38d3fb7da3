/*
 * Plain control that only paints a 3D border around its client area. It shares
 * Panel3D.DibujarBorde for the mapping from Style to border.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Controles
{
    /// <summary>
    /// Marco con relieve: dibuja un borde 3D alrededor de su área según Style.
    /// </summary>
    public class Marco3D : Control
    {
        private BevelStyle _style = BevelStyle.Lowered;

        public Marco3D()
        {
            // ResizeRedraw repaints the whole frame on resize so the border follows the new size;
            // the second flag allows a transparent BackColor.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        [DefaultValue(BevelStyle.Lowered)]
        public BevelStyle Style
        {
            get { return _style; }
            set
            {
                _style = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Panel3D.DibujarBorde(e.Graphics, ClientRectangle, _style);
        }
    }
}
