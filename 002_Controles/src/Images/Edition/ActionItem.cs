using System.Drawing;

namespace Controles.Images.Edition
{
    /// <summary>
    /// Una acción sobre la imagen: Bounds para Cortar (en píxeles de la imagen de trabajo) y
    /// Percentage para los ajustes de color.
    /// </summary>
    public class ActionItem
    {
        public ActionItem(ImageAction action)
        {
            Action = action;
        }

        public ActionItem(ImageAction action, Rectangle bounds)
        {
            Action = action;
            Bounds = bounds;
        }

        public ImageAction Action { get; private set; }
        public Rectangle Bounds { get; private set; } = Rectangle.Empty;
        public int Percentage { get; set; }
    }
}
