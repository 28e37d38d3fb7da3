/*
 * A menu item that stores a color and, each time the color is set, draws a new 16×16 swatch bitmap
 * and uses it as the item's image.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Auxiliar.Colores
{
    /// <summary> Opción de menú que representa un color (muestra una muestra del color) </summary>
    public class ColorMenuItem : ToolStripMenuItem
    {
        private Color _color = Color.Empty;

        public Color color
        {
            get { return _color; }
            set
            {
                _color = value;
                Bitmap muestra = new Bitmap(16, 16);
                using (Graphics g = Graphics.FromImage(muestra))
                using (SolidBrush pincel = new SolidBrush(value))
                {
                    g.FillRectangle(pincel, 0, 0, 16, 16);
                    // The border ends at 15,15 because a rectangle outline covers its width plus
                    // one pixel, and this keeps it inside the 16-pixel bitmap.
                    g.DrawRectangle(Pens.Gray, 0, 0, 15, 15);
                }
                Image = muestra;
            }
        }
    }
}
