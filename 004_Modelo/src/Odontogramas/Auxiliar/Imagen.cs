using Modelo.Odontogramas.Piezas;
using System.Drawing;

namespace Modelo.Odontogramas.Auxiliar
{
    /// <summary>
    /// Marks which pixels of a tooth image are inside it and recolours only those pixels; all
    /// lookups go through the pixel matrix built once in the constructor.
    /// </summary>
    public class Imagen
    {
        Bitmap bmp;

        /// <summary>
        /// Sized two columns and two rows larger than the image so the spare row and column can
        /// hold per-column and per-row extents; 1 means interior, -1 border, 0 outside.
        /// </summary>
        int[,] matrizPixels;

        int ancho;
        int alto;
        
        /// <summary>
        /// Imagen asociada del tipo Image.
        /// </summary>
        public Image ImagenAsociada { get; set; }

        /// <summary>
        /// Color del borde de la Imagen. Este se utilza internamente para calcular cada pixel de la Imagen.
        /// </summary>
        Color colorBorde;


        /// <summary>
        /// Objeto de utilidad pensado para calcular muy rapidamente si un punto se encuentra en el interior de una 
        /// Imagen o no. Además se pueden colorear los puntos internos de forma eficiente.
        /// </summary>
        /// <param name="image">Imagen a procesar del tipo Image</param>
        /// <param name="colorBorde">Color identificatorio del borde de la Imagen. Ejemplo: Color.FromArgb(255, 255, 0, 255) </param>
        public Imagen(Image image, Color colorBorde)
        {
            // With a null image every field stays unset, so any later call on this instance will
            // fail.
            if (image == null)
                return;

            ImagenAsociada = image;

            this.colorBorde = colorBorde;

            // Works on a copy so GetPixel reads never touch the caller's Image.
            bmp = new Bitmap(ImagenAsociada);

            ancho = bmp.Width;
            alto = bmp.Height;

            matrizPixels = new int[ancho + 2, alto + 2];

            // Only the interior pass runs here; colocarBordes is never called from the
            // constructor, so no cell is -1 and obtenerTipoPixel never returns Borde.
            rellenarInterior();
        }

        /// <summary>
        /// Ubica los limites de las piezas.
        /// </summary>
        void colocarBordes()
        {

            for (int i = 0; i < ancho; i++)
            {
                for (int j = 0; j < alto; j++)
                {
                    Color c = obtenerColorPixel(i, j);


                    // For each column the extra row alto keeps the first border row and alto + 1
                    // the last; for each row the extra columns keep the first and last border
                    // column. All are stored plus one so that 0 can mean none found.
                    if (Colores.compararColor(c, colorBorde))
                    {
                        matrizPixels[i, j] = -1;




                        if (matrizPixels[i, alto] == 0)
                            matrizPixels[i, alto] = j + 1;

                        if (matrizPixels[ancho, j] == 0)
                            matrizPixels[ancho, j] = i + 1;



                        if (matrizPixels[i, alto + 1] < j + 1)
                            matrizPixels[i, alto + 1] = j + 1;

                        if (matrizPixels[ancho + 1, j] < i + 1)
                            matrizPixels[ancho + 1, j] = i + 1;

                    }

                }
            }

            // Undoes the plus-one offset: a border first met at row 4 is stored as 5 and ends as
            // 4, while a column with no border goes from 0 to -1.
            for (int i = 0; i < ancho; i++)
            {
                matrizPixels[i, alto]--;
                matrizPixels[i, alto + 1]--;
            }


            for (int i = 0; i < alto; i++)
            {
                matrizPixels[ancho, i]--;
                matrizPixels[ancho + 1, i]--;
            }

        }

        /// <summary>
        /// Llena el interior de las piezas.
        /// </summary>
        void rellenarInterior()
        {

            for (int i = 0; i < ancho; i++)
            {
                for (int j = 0; j < alto; j++)
                {
                    Color c = obtenerColorPixel(i, j);

                    // Any pixel that is not fully transparent black counts as interior, so a
                    // border pixel in the border colour is marked 1 as well.
                    if ((c.R == 0 && c.G == 0 && c.B == 0 && c.A == 0) == false)
                        matrizPixels[i, j] = 1;


                }
            }

        }


        /// <summary>
        /// Obtiene el color de un punto de Imagen.
        /// </summary>
        /// <param name="x">Posición X del punto. El mínimo es 0</param>
        /// <param name="y">Posición Y del punto. El mínimo es 0</param>
        /// <returns>Color en formato RGB de los puntos indicados. El formato es Color.FromArgb(255, 0, 0, 0) </returns>
        public Color obtenerColorPixel(int x, int y)
        {
            // GetPixel throws for coordinates outside the bitmap, so callers must keep x below the
            // width and y below the height.
            return bmp.GetPixel(x, y);
        }

        /// <summary>
        /// Obtiene el tipo de parte al que pertenece el pixel indicado.
        /// </summary>
        /// <param name="x">Posición X del punto. El mínimo es 0</param>
        /// <param name="y">Posición Y del punto. El mínimo es 0</param>
        /// <returns>Tipo del punto: Interior, Borde o Fuera</returns>
        public TipoPixel obtenerTipoPixel(int x, int y)
        {

            // The bound check uses the enlarged matrix, so x equal to the width or y equal to the
            // height gets past it and reads the extra cells.
            if (x < 0 || x >= matrizPixels.GetLength(0) || y < 0 || y >= matrizPixels.GetLength(1))
                return TipoPixel.Fuera;

            if (matrizPixels[x, y] == -1)
                return TipoPixel.Borde;

            if (matrizPixels[x, y] == 1)
                return TipoPixel.Interior;

            return TipoPixel.Fuera;
        }

        /// <summary>
        /// Colorear todo el interior de la Imagen con un color indicado
        /// </summary>
        /// <param name="color">Color utilizado para mezclar en la Imagen</param>
        /// <param name="porciento">Porcentaje de mezcla del color indicado con el dado originalmente por la Imagen</param>
        /// <returns>El Bitmap resultado de la colorización</returns>
        public Bitmap colorearImagen(Color color, int porciento)
        {
            Rectangle rect = new Rectangle(0, 0, ancho, alto);
            return colorearImagen(color, porciento, color, porciento, false, rect);

        }

        /// <summary>
        /// Colorear una parte del interior de la Imagen con un color indicado
        /// </summary>
        /// <param name="color">Color utilizado para mezclar en la Imagen</param>
        /// <param name="porciento">Porcentaje de mezcla del color indicado con el dado originalmente por la Imagen</param>
        /// <param name="rect">Limites del área a colorear</param>
        /// <returns>El Bitmap resultado de la colorización</returns>
        public Bitmap colorearImagen(Color color, int porciento, Rectangle rect)
        {
            return colorearImagen(color, porciento, color, porciento, false, rect);

        }

        /// <summary>
        /// Colorear todo el interior de una Imagen con un color indicado
        /// </summary>
        /// <param name="color1">Color utilizado para mezclar en la imagen</param>
        /// <param name="porciento1">Porcentaje de mezcla del 1er color indicado con el dado originalmente por la Imagen</param>
        /// <param name="color2">Color utilizado para mezclar en la imagen</param>
        /// <param name="porciento2">Porcentaje de mezcla del 2do color indicado con el dado originalmente por la Imagen</param>
        /// <returns>El Bitmap resultado de la colorización</returns>
        public Bitmap colorearImagen(Color color1, int porciento1, Color color2, int porciento2)
        {
            Rectangle rect = new Rectangle(0, 0, ancho, alto);
            return colorearImagen(color1, porciento1, color2, porciento2, true, rect);

        }

        /// <summary>
        /// Builds a new transparent bitmap; only interior pixels strictly inside rect are written,
        /// so pixels on the rect edges and all non-interior pixels stay transparent.
        /// </summary>
        public Bitmap colorearImagen(Color color, int porciento, Color color2, int porciento2, bool dosColores, Rectangle rect)
        {
            Bitmap nBitmap = new Bitmap(bmp.Width, bmp.Height);

            for (int i = 0; i < ancho; i++)
            {
                for (int j = 0; j < alto; j++)
                {
                    // The comparisons are strict: with rect from 0 to the width, column 0 and row
                    // 0 are never coloured.
                    if (i > rect.Left && i < rect.Right && j > rect.Top && j < rect.Bottom)
                    {
                        if (obtenerTipoPixel(i, j) == TipoPixel.Interior)
                        {
                            Color nuevoColor = Colores.combinarColor(obtenerColorPixel(i, j), color, porciento);

                            // The second blend starts from the already blended colour, so the two
                            // percentages compound instead of adding up.
                            if (dosColores == true)
                                nuevoColor = Colores.combinarColor(nuevoColor, color2, porciento2);


                            nBitmap.SetPixel(i, j, nuevoColor);
                        }
                    }

                }
            }

            return nBitmap;
        }

    }
}
