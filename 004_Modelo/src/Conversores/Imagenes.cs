/*
 * System.Drawing helpers: grayscale conversion with a color matrix, Base64 encoding of image files
 * (optionally as a data URI), resizing, tolerance-based color replacement pixel by pixel, and
 * drawing a round badge with text. Each method returns a new image, and the caller is responsible
 * for disposing it.
 */
using Google.Apis.Util;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace Modelo.Conversores
{
    public static class Imagenes
    {
        public static Bitmap MakeGrayscale(Bitmap original)
        {
            //create a blank bitmap the same size as original
            Bitmap newBitmap = new Bitmap(original.Width, original.Height);

            //get a graphics object from the new image
            Graphics g = Graphics.FromImage(newBitmap);

            //create the grayscale ColorMatrix
            ColorMatrix colorMatrix = new ColorMatrix(
               new float[][] 
                  {
                     new float[] {.3f, .3f, .3f, 0, 0},
                     new float[] {.59f, .59f, .59f, 0, 0},
                     new float[] {.11f, .11f, .11f, 0, 0},
                     new float[] {0, 0, 0, 1, 0},
                     new float[] {0, 0, 0, 0, 1}
                  });

            //create some image attributes
            ImageAttributes attributes = new ImageAttributes();

            //set the color matrix attribute
            attributes.SetColorMatrix(colorMatrix);

            //draw the original image on the new image
            //using the grayscale color matrix
            g.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height),
               0, 0, original.Width, original.Height, GraphicsUnit.Pixel, attributes);

            //dispose the Graphics object
            g.Dispose();
            // Each output channel is 0.3·R + 0.59·G + 0.11·B of the source pixel, and alpha is
            // copied unchanged. The original bitmap is not modified.
            return newBitmap;
        }

        public static String CargarImagenBase64(string rutaFichero, bool prefijoHtml)
        {
            // The data URI prefix always says image/png, whatever format the file has.
            String retorno = (prefijoHtml ? "data:image/png;base64," : "");
            retorno = retorno + System.Convert.ToBase64String(Ficheros.ReadAllBytes(rutaFichero));
            return retorno;
        }
        /// <summary>
        /// Returns an empty string when the file does not exist. Otherwise it loads the image and
        /// saves it again in its own raw format before encoding.
        /// </summary>
        public static String obtenerImagenBase64(string rutaFichero, bool prefijoHtml)
        {
            string str = "";
            if (File.Exists(rutaFichero))
            {
                using (Image image = Image.FromFile(rutaFichero))
                {
                    using (MemoryStream m = new MemoryStream())
                    {
                        image.Save(m, image.RawFormat);

                        byte[] imageData = m.ToArray();

                        str = (prefijoHtml ? "data:image/png;base64," : "");
                        str = str + System.Convert.ToBase64String(imageData);
                    }
                }
            }
            return str;
        }

        /// <summary>
        /// Redimensiona una imagen al tamaño especificado
        /// </summary>
        /// <param name="imgToResize"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static Image resizeImage(Image imgToResize, Size size)
        {
            // The Bitmap constructor stretches the image to exactly the given size and does not
            // keep the aspect ratio.
            return (Image)(new Bitmap(imgToResize, size));
        }

        public static Image ColorReplace(Image inputImage, int tolerance, Color oldColor, Color NewColor)
        {
            Bitmap b = new Bitmap(inputImage.Width, inputImage.Height);
            Graphics graph = Graphics.FromImage(b);
            graph.DrawImage(inputImage, 0, 0);

            for (int i = 0; i < b.Height; i++)
            {
                for (int j = 0; j < b.Width; j++)
                {
                    Color pixelColor = b.GetPixel(j, i);
                    // A pixel matches only when each channel lies strictly inside (old −
                    // tolerance, old + tolerance), so a tolerance of 0 matches nothing.
                    if (((pixelColor.R > (oldColor.R - tolerance)) && (pixelColor.R < (oldColor.R + tolerance))) && ((pixelColor.G > (oldColor.G - tolerance)) && ((pixelColor.G < (oldColor.G + tolerance)) && ((pixelColor.B > (oldColor.B - tolerance)) && (pixelColor.B < (oldColor.B + tolerance))))))
                    {
                        // The pixel's distance from oldColor is mirrored onto NewColor and clamped
                        // to 0–255. With old (100,100,100), new (200,0,0) and pixel (105,95,100),
                        // the result is (195,0,0).
                        int redOffset = oldColor.R - pixelColor.R;
                        int greenOffset = oldColor.G - pixelColor.G;
                        int blueOffset = oldColor.B - pixelColor.B;
                        if (pixelColor.R > oldColor.R) redOffset = NewColor.R + redOffset;
                        else redOffset = NewColor.R - redOffset;
                        if (redOffset > 255) redOffset = 255;
                        if (redOffset < 0) redOffset = 0;
                        if (pixelColor.G > oldColor.G) greenOffset = NewColor.G + greenOffset;
                        else greenOffset = NewColor.G - greenOffset;
                        if (greenOffset > 255) greenOffset = 255;
                        if (greenOffset < 0) greenOffset = 0;

                        if (pixelColor.B > oldColor.B) blueOffset = NewColor.B + blueOffset;
                        else blueOffset = NewColor.B - blueOffset;
                        if (blueOffset > 255) blueOffset = 255;
                        if (blueOffset < 0) blueOffset = 0;

                        // FromArgb with three components gives an opaque color, so replaced pixels
                        // lose any transparency they had.
                        b.SetPixel(j, i, Color.FromArgb(redOffset, greenOffset, blueOffset));
                    }
                }
            }
            return (Image)b;
        }

        /// <summary>
        /// creará un imagen circular con el nombre en su interior con el color de fondo y borde indicados.
        /// </summary>
        public static Image CrearImagenCirculo(Color color, bool conBorde = true, String nombre = null)
        {
            // 500×500 canvas that stays transparent outside the circles. The optional grey 500 px
            // disc shows as a 50 px ring around the 400 px colored circle.
            Bitmap NewImage = new Bitmap(500, 500);
            using (Graphics Canvas = Graphics.FromImage(NewImage))
            {
                //pintamos el borde gris
                if (conBorde)
                    using (Brush bgcolor = new SolidBrush(Color.FromArgb(132,132,132)))
                    {
                        Canvas.FillEllipse(bgcolor, 0, 0, 500, 500);
                    }

                //coloreamos el circulo
                using (Brush bgcolor = new SolidBrush(color))
                {
                    Canvas.FillEllipse(bgcolor, 50, 50, 400, 400);
                }
                //escribimos el texto en la imagen
                if (!string.IsNullOrWhiteSpace(nombre))
                {
                    using (Brush bbrush = new SolidBrush(Color.White))
                    {
                        // Text is drawn white, bold, at size 225 from the fixed point (100,80). It
                        // is not measured or centered, so longer text runs past the circle.
                        Canvas.DrawString(nombre, new Font(FontFamily.GenericSansSerif, 225, FontStyle.Bold), bbrush, 100, 80);
                    }
                }
            }

            return NewImage;
        }
    }
}
