/*
 * Panel that paints a 3D border after its normal painting, in the style chosen by Style. The
 * static DibujarBorde, which holds the mapping from Style to Border3DStyle, is also used by
 * Marco3D.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Controles
{
    /// <summary>
    /// Panel con borde en relieve según Style.
    /// </summary>
    public class Panel3D : Panel
    {
        private BevelStyle _style = BevelStyle.Lowered;

        public Panel3D()
        {
            // ResizeRedraw repaints the whole panel on resize so the border follows the new size.
            SetStyle(ControlStyles.ResizeRedraw, true);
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
            DibujarBorde(e.Graphics, ClientRectangle, _style);
        }

        /// <summary>
        /// Raised, Flat and Etched map to the Border3DStyle of the same name, and Double maps to
        /// Bump. Any other value, including the default Lowered, draws Sunken.
        /// </summary>
        internal static void DibujarBorde(Graphics g, Rectangle rect, BevelStyle style)
        {
            switch (style)
            {
                case BevelStyle.Raised:
                    ControlPaint.DrawBorder3D(g, rect, Border3DStyle.Raised);
                    break;
                case BevelStyle.Flat:
                    ControlPaint.DrawBorder3D(g, rect, Border3DStyle.Flat);
                    break;
                case BevelStyle.Etched:
                    ControlPaint.DrawBorder3D(g, rect, Border3DStyle.Etched);
                    break;
                case BevelStyle.Double:
                    ControlPaint.DrawBorder3D(g, rect, Border3DStyle.Bump);
                    break;
                default:
                    ControlPaint.DrawBorder3D(g, rect, Border3DStyle.Sunken);
                    break;
            }
        }
    }
}
