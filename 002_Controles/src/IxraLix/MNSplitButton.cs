/*
 * Button that opens SplitMenuStrip below itself when the left mouse button is released in the
 * arrow zone, and otherwise raises Click as its base does. EnZonaFlecha decides the zone for both
 * OnMouseUp and OnClick, so a release that opened the menu does not also raise Click. OnPaint adds
 * the arrow only when a menu is set.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Controles.IxraLix
{
    /// <summary>
    /// Botón del estilo MNStyle con una flecha a la derecha que despliega SplitMenuStrip. Con AllButtonAsSplitRegion, todo el botón
    /// despliega el menú.
    /// </summary>
    public class MNSplitButton : DaltaVia_WinForms
    {
        private const int ANCHO_FLECHA = 18;

        public ContextMenuStrip SplitMenuStrip { get; set; }

        public bool AllButtonAsSplitRegion { get; set; } = true;

        private bool EnZonaFlecha(Point punto)
        {
            // With AllButtonAsSplitRegion (default true), any point counts; otherwise only the
            // rightmost 18 pixels do, e.g. X ≥ 82 on a 100-wide button.
            return AllButtonAsSplitRegion || punto.X >= Width - ANCHO_FLECHA;
        }

        /// <summary> Texto del botón sin el carácter de tecla de acceso </summary>
        public string GetRealText()
        {
            // Doubled ampersands are parked in a placeholder, single ones are removed, then the
            // doubles are restored as one: "&Guardar && salir" gives "Guardar & salir".
            return (Text ?? string.Empty).Replace("&&", "\u0001").Replace("&", string.Empty).Replace("\u0001", "&");
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            if (SplitMenuStrip != null && mevent.Button == MouseButtons.Left && EnZonaFlecha(mevent.Location))
            {
                SplitMenuStrip.Show(this, new Point(0, Height));
                return;
            }
            base.OnMouseUp(mevent);
        }

        protected override void OnClick(System.EventArgs e)
        {
            Point punto = PointToClient(MousePosition);
            if (SplitMenuStrip != null && ClientRectangle.Contains(punto) && EnZonaFlecha(punto)) return;
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (SplitMenuStrip == null) return;
            // Downward arrow 8 wide and 4 tall; width 100 and height 24 give the points (87,11),
            // (95,11) and (91,15).
            int x = Width - ANCHO_FLECHA / 2 - 4;
            int y = Height / 2 - 1;
            Point[] flecha = { new Point(x, y), new Point(x + 8, y), new Point(x + 4, y + 4) };
            using (SolidBrush brocha = new SolidBrush(ForeColor))
                pevent.Graphics.FillPolygon(brocha, flecha);
        }
    }
}
