using iTextSharp.text.pdf;
using System.Drawing;
using System.Windows.Forms;

namespace Modelo.Conversores
{
    public static class CodBarras
    {
        /// <summary>
        /// Convierte un código en una imagen de código de barras para la impresión
        /// </summary>
        private static Barcode128 ObtenerCodBarras(string codigo, int height)
        {
            // The checksum is generated and printed with the text; no start/stop characters are
            // shown.
            var barcode = new Barcode128
            {
                CodeType = Barcode128.CODE128,
                ChecksumText = true,
                GenerateChecksum = true,
                StartStopText = false,
                Code = codigo,
                BarHeight = height
            };
            return barcode;
        }


        /// <summary>
        /// Devuelve la imagen del código de barras del ENVIO
        /// </summary>
        /// <param name="codigo">nro de ENVIO</param>
        /// <returns>Bitmap de la imagen a imprimir</returns>
        public static Bitmap ObtenerBitmap(string codigo, int width = 128, int height = 64)
        {
            var barcode = ObtenerCodBarras(codigo, height);
            var size = new Size(width, height);
            // The image is rescaled to width x height, so the barcode is stretched or squeezed to
            // fit; the local barcode object here is not used.
            return new Bitmap(ObtenerImage(codigo, height), size);
        }


        public static Image ObtenerImage(string codigo, int height = 64, bool codigoEnTexto = false)
        {
            // Extra pixels added below the bars to hold the text.
            const int _distanciaTexto = 20;
            const int _offsetTexto = 4;
            const int fontSize = 9;

            var barcode = ObtenerCodBarras(codigo, height);
            var bitmap = barcode.CreateDrawingImage(Color.Black, Color.White);

            if (!codigoEnTexto) return bitmap;

            // The result is 20 px taller than the barcode; e.g. a 64 px high barcode gives an 84
            // px image.
            var imgResultado = new Bitmap(bitmap.Width, bitmap.Height + _distanciaTexto);
            using (Graphics gfics = Graphics.FromImage(imgResultado))
            {
                gfics.DrawImage(bitmap, new Point(0, 0));
                using (var font = new Font(new FontFamily("Arial"), fontSize))
                {
                    // como se va a escribir en blanco, hay que pintar el rectángulo primero para asegurarme de q aparece el texto
                    // Ancho relleno = Ancho código; y la distancia q añado debajo
                    var rectangulo = new Rectangle(0, bitmap.Height, bitmap.Width, _distanciaTexto);
                    // The added strip is blank in a new bitmap, so it is painted white first to
                    // keep the black text readable.
                    gfics.FillRectangle(Brushes.White, rectangulo);
                    gfics.DrawRectangle(Pens.White, rectangulo);

                    var sizeText = TextRenderer.MeasureText(codigo, font);
                    // Centres the text horizontally and sets its bottom edge 4 px above the bottom
                    // of the image.
                    gfics.DrawString(
                        codigo,
                        font, Brushes.Black,
                        new Point(bitmap.Width / 2 - sizeText.Width / 2, bitmap.Height + _distanciaTexto - (sizeText.Height + _offsetTexto)));
                }
            }
            return imgResultado;
        }
    }
}
