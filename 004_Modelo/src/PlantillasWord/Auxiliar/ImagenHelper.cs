/*
 * Scales an image to a target size for placing in documents. RedimensionarConImagen fills in a
 * missing dimension from the aspect ratio and redraws the image onto a new bitmap. Redimensionar
 * wraps it to read a file, resize it and save it in a format chosen from the destination
 * extension.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace Modelo.PlantillasWord.Auxiliar
{
    /// <summary>
    /// Redimensiona imágenes para insertarlas en documentos. Un ancho o un alto 0 se calcula del otro, conservando la proporción.
    /// </summary>
    public static class ImagenHelper
    {
        public static Image RedimensionarConImagen(Image imagen, int ancho, int alto)
        {
            // With neither dimension positive, the input object itself is returned, not a new
            // bitmap.
            if (ancho <= 0 && alto <= 0) return imagen;
            // Example: an 800x600 image with ancho 400 and alto 0 gives alto = round(600*400/800)
            // = 300.
            if (alto <= 0) alto = (int)System.Math.Round((double)imagen.Height * ancho / imagen.Width);
            if (ancho <= 0) ancho = (int)System.Math.Round((double)imagen.Width * alto / imagen.Height);

            // Each side is at least 1 pixel, so a dimension that rounds to 0 still yields a valid
            // bitmap.
            Bitmap resultado = new Bitmap(System.Math.Max(1, ancho), System.Math.Max(1, alto));
            using (Graphics g = Graphics.FromImage(resultado))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(imagen, 0, 0, resultado.Width, resultado.Height);
            }
            return resultado;
        }

        public static void Redimensionar(string rutaOrigen, string rutaDestino, int ancho, int alto)
        {
            using (Image original = Image.FromFile(rutaOrigen))
            using (Image redimensionada = RedimensionarConImagen(original, ancho, alto))
            {
                redimensionada.Save(rutaDestino, formato(rutaDestino));
            }
        }

        private static ImageFormat formato(string ruta)
        {
            // The extension is lowercased before matching, and any unknown or missing extension is
            // saved as PNG.
            switch (Path.GetExtension(ruta).ToLower())
            {
                case ".jpg":
                case ".jpeg":
                    return ImageFormat.Jpeg;
                case ".gif":
                    return ImageFormat.Gif;
                case ".bmp":
                    return ImageFormat.Bmp;
                default:
                    return ImageFormat.Png;
            }
        }
    }
}
