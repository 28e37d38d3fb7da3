using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Controles.Images.Auxiliar
{
    /// <summary>
    /// Operaciones sobre imágenes: carga sin bloquear el fichero, giros, recortes y ajustes de color
    /// mediante matrices de color de 5x5.
    /// </summary>
    public static class ImageHelper
    {
        /// <summary>
        /// Carga la imagen desde una copia en memoria del fichero, de modo que el fichero queda libre
        /// para guardarlo después y la imagen conserva su formato. Devuelve null si no existe.
        /// </summary>
        public static Bitmap ToImage(string ruta)
        {
            if (string.IsNullOrEmpty(ruta) || !File.Exists(ruta)) return null;
            return new Bitmap(new MemoryStream(File.ReadAllBytes(ruta)));
        }

        public static void Rotate(Bitmap imagen, RotateFlipType tipo)
        {
            imagen.RotateFlip(tipo);
        }

        /// <summary>
        /// Devuelve una imagen nueva con la zona indicada, limitada a los bordes de la imagen.
        /// </summary>
        public static Bitmap Crop(Bitmap imagen, Rectangle zona)
        {
            Rectangle limitada = Rectangle.Intersect(zona, new Rectangle(Point.Empty, imagen.Size));
            if (limitada.Width <= 0 || limitada.Height <= 0) return new Bitmap(imagen);
            return imagen.Clone(limitada, imagen.PixelFormat);
        }

        /// <summary>
        /// Producto de matrices de color: aplicar el resultado equivale a aplicar a y después b.
        /// </summary>
        public static float[][] CombineMatrix(float[][] a, float[][] b)
        {
            float[][] resultado = new float[5][];
            for (int i = 0; i < 5; i++)
            {
                resultado[i] = new float[5];
                for (int j = 0; j < 5; j++)
                {
                    float suma = 0;
                    for (int k = 0; k < 5; k++) suma += a[i][k] * b[k][j];
                    resultado[i][j] = suma;
                }
            }
            return resultado;
        }

        public static float[][] GetGrayscaleMatrix()
        {
            return new float[][] {
                new float[] { 0.299f, 0.299f, 0.299f, 0, 0 },
                new float[] { 0.587f, 0.587f, 0.587f, 0, 0 },
                new float[] { 0.114f, 0.114f, 0.114f, 0, 0 },
                new float[] { 0, 0, 0, 1, 0 },
                new float[] { 0, 0, 0, 0, 1 }
            };
        }

        public static float[][] GetSepiaMatrix()
        {
            return new float[][] {
                new float[] { 0.393f, 0.349f, 0.272f, 0, 0 },
                new float[] { 0.769f, 0.686f, 0.534f, 0, 0 },
                new float[] { 0.189f, 0.168f, 0.131f, 0, 0 },
                new float[] { 0, 0, 0, 1, 0 },
                new float[] { 0, 0, 0, 0, 1 }
            };
        }

        public static float[][] GetNegativeMatrix()
        {
            return new float[][] {
                new float[] { -1, 0, 0, 0, 0 },
                new float[] { 0, -1, 0, 0, 0 },
                new float[] { 0, 0, -1, 0, 0 },
                new float[] { 0, 0, 0, 1, 0 },
                new float[] { 1, 1, 1, 0, 1 }
            };
        }

        /// <summary>
        /// Porcentaje entre -100 y 100: 0 deja el contraste igual, 100 lo duplica.
        /// </summary>
        public static float[][] GetContrastMatrix(int porcentaje)
        {
            float c = 1 + porcentaje / 100f;
            float t = (1 - c) / 2;
            return new float[][] {
                new float[] { c, 0, 0, 0, 0 },
                new float[] { 0, c, 0, 0, 0 },
                new float[] { 0, 0, c, 0, 0 },
                new float[] { 0, 0, 0, 1, 0 },
                new float[] { t, t, t, 0, 1 }
            };
        }

        /// <summary>
        /// Porcentaje entre -100 y 100 que se suma a cada canal.
        /// </summary>
        public static float[][] GetBrightnessMatrix(int porcentaje)
        {
            float b = porcentaje / 100f;
            return new float[][] {
                new float[] { 1, 0, 0, 0, 0 },
                new float[] { 0, 1, 0, 0, 0 },
                new float[] { 0, 0, 1, 0, 0 },
                new float[] { 0, 0, 0, 1, 0 },
                new float[] { b, b, b, 0, 1 }
            };
        }

        /// <summary>
        /// Porcentaje entre -100 (gris) y 100 (el doble de saturación).
        /// </summary>
        public static float[][] GetSaturationMatrix(int porcentaje)
        {
            float s = 1 + porcentaje / 100f;
            float r = (1 - s) * 0.3086f, g = (1 - s) * 0.6094f, b = (1 - s) * 0.0820f;
            return new float[][] {
                new float[] { r + s, r, r, 0, 0 },
                new float[] { g, g + s, g, 0, 0 },
                new float[] { b, b, b + s, 0, 0 },
                new float[] { 0, 0, 0, 1, 0 },
                new float[] { 0, 0, 0, 0, 1 }
            };
        }

        public static void AdjustUsingCustomMatrix(Bitmap imagen, float[][] matriz)
        {
            using (ImageAttributes atributos = new ImageAttributes())
            {
                atributos.SetColorMatrix(new ColorMatrix(matriz));
                Dibujar(imagen, atributos);
            }
        }

        /// <summary>
        /// Porcentaje entre -100 y 100: los positivos aclaran los tonos medios y los negativos los
        /// oscurecen.
        /// </summary>
        public static void AdjustGamma(Bitmap imagen, int porcentaje)
        {
            float gamma = (float)Math.Pow(2, -porcentaje / 100.0);
            using (ImageAttributes atributos = new ImageAttributes())
            {
                atributos.SetGamma(gamma);
                Dibujar(imagen, atributos);
            }
        }

        private static void Dibujar(Bitmap imagen, ImageAttributes atributos)
        {
            using (Bitmap copia = new Bitmap(imagen))
            using (Graphics g = Graphics.FromImage(imagen))
            {
                Rectangle zona = new Rectangle(0, 0, imagen.Width, imagen.Height);
                g.DrawImage(copia, zona, 0, 0, copia.Width, copia.Height, GraphicsUnit.Pixel, atributos);
            }
        }
    }
}
