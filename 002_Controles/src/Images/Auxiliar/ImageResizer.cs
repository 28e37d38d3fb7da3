/*
 * Scales an image to fit inside a square of the given side, keeping its proportions, and draws it
 * into a new bitmap with high-quality bicubic sampling; images smaller than the target are
 * enlarged.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Controles.Images.Auxiliar
{
    public static class ImageResizer
    {
        /// <summary>
        /// Miniatura cuyo lado mayor mide tamaño píxeles, con las proporciones de la imagen.
        /// </summary>
        public static Image CreateThumbnailFromImage(Image imagen, int tamaño)
        {
            // The smaller ratio makes the longer side equal the target: a 200x100 image with size
            // 64 gives 0.32, so 64x32.
            float escala = Math.Min((float)tamaño / imagen.Width, (float)tamaño / imagen.Height);
            // Math.Max keeps very thin images at least one pixel across.
            int ancho = Math.Max(1, (int)Math.Round(imagen.Width * escala));
            int alto = Math.Max(1, (int)Math.Round(imagen.Height * escala));
            Bitmap miniatura = new Bitmap(ancho, alto);
            using (Graphics g = Graphics.FromImage(miniatura))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(imagen, new Rectangle(0, 0, ancho, alto));
            }
            return miniatura;
        }
    }
}
