/*
 * Places a section image at an absolute position and classifies absolute points against it, as
 * Fuera or as the wrapped image's pixel type. Interior points are then mapped to a two-way or
 * three-way horizontal area.
 */
using System.Drawing;
using Modelo.Odontogramas.Auxiliar;

namespace Modelo.Odontogramas.Piezas
{
    public class PiezaSeccion
    {
        private int ancho;
        private int alto;

        private Imagen ImagenAsociada { get; set; }
        public Image Imagen { get { return ImagenAsociada.ImagenAsociada; } }
        public int X { get; set; }  //X-Absoluta
        public int Y { get; set; }   //Y-Absoluta
        public int Ancho
        {
            // The fields hold raw image pixels, and the public sizes pass them through
            // Globales.Dimensionar, so all bounds checks and area splits use the scaled size.
            get { return Globales.Dimensionar(ancho); }
        }

        public int Alto
        {
            get { return Globales.Dimensionar(alto); }
        }

        public PiezaSeccion(Image imagen)
        {
            if (imagen != null)
            {
                ImagenAsociada = new Imagen(imagen, Globales.ColorBorde);
                ancho = imagen.Width;
                alto = imagen.Height;
            }
        }

        public PiezaSeccion(int ancho, int alto)
        {
            var im = new Bitmap(ancho, alto);
            ImagenAsociada = new Imagen(im, Globales.ColorBorde);
            this.ancho = ancho;
            this.alto = alto;
        }

        public Color obtenerColorPixel(int x, int y)
        {
            return ImagenAsociada.obtenerColorPixel(x, y);
        }

        //x & y son posiciones absoulutas de imagen
        public TipoPixel obtenerTipoPixel(int x, int y)
        {
            // Right and bottom edges are exclusive: with X=10 and Ancho=250, x=259 is inside and
            // x=260 is Fuera. Points inside are converted to section-relative coordinates for the
            // image.
            if (!((x >= X) && (x < X + Ancho) && (y >= Y) && (y < Y + Alto)))
                return TipoPixel.Fuera;
            return ImagenAsociada.obtenerTipoPixel(x - X, y - Y);
        }

        public int obtenerAreaEntreTres(int x, int y)
        {
            // Any point that is outside the section or not an interior pixel yields -1 before the
            // width is split.
            if (obtenerTipoPixel(x, y) != TipoPixel.Interior) return -1;
            else
            {
                int posX = x - X;
                return cuadranteEntreTres(posX);
            }
        }

        /// <summary>
        /// Uses the same interior check as the three-way split but halves the scaled width.
        /// </summary>
        public int obtenerAreaEntreDos(int x, int y)
        {
            if (obtenerTipoPixel(x, y) != TipoPixel.Interior) return -1;
            else
            {
                int posX = x - X;
                if (posX < Ancho / 2) return 1;   /*va del 0 al 125px para un ancho de 250px*/
                return 2;                        /* va del 125 al 250px */
            }
        }

        private int cuadranteEntreTres(int posX)
        {
            int cuadrante = 0;
            // Uses integer division: for Ancho 250, posX 0–82 gives 1, 83–165 gives 2 and 166–249
            // gives 3.
            if (posX < Ancho / 3) cuadrante = 1;
            else if (posX >= 2 * Ancho / 3) cuadrante = 3;
            else cuadrante = 2;
            return cuadrante;
        }

        #region Imagen
        /// <summary>
        /// The color and percentage go unchanged to the wrapped image, which produces the tinted
        /// bitmap.
        /// </summary>
        public Bitmap colorearSeccion(Color color, int porciento)
        {
            return ImagenAsociada.colorearImagen(color, porciento);
        }
        #endregion

    }
}
