using System.Collections.Generic;
using System.Drawing;

namespace Controles.Images.Edition
{
    /// <summary>
    /// Una medida dibujada sobre la imagen: sus puntos en píxeles de la imagen, el color de la línea
    /// y si se muestra.
    /// </summary>
    public class MeassureInfo
    {
        public List<Point> Points { get; set; } = new List<Point>();
        public Color LineColor { get; set; } = Color.Red;
        public bool Visible { get; set; } = true;
    }
}
