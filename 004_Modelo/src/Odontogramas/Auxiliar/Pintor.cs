using Modelo.Odontogramas.Piezas;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Modelo.Odontogramas.Auxiliar
{
    /// <summary>
    /// Drawing helpers for the tooth charts.
    /// </summary>
    public static class Pintor
    {
        /// <summary>
        /// Pinta 1 píxel en la ubicación indicada con el color indicado.
        /// </summary>
        /// <param name="graphic">Graphics que se usará para pintar la imagen.</param>
        /// <param name="color">Color con el que va a pintar.</param>
        /// <param name="x">Punto "x" junto a la posición en vertical.</param>
        /// <param name="y">Punto "y" junto a la posición en horizontal.</param>
        public static void pintarPixel(Graphics graphic, Color color, int x, int y)
        {
            SolidBrush brush = new SolidBrush(color);
            graphic.FillRectangle(brush, x, y, 1, 1);
            // The brush is disposed only on a normal return; if FillRectangle throws it is left
            // for the finalizer.
            brush.Dispose();
        }

        /// <summary>
        /// Pinta una Imagen en la ubicacion y con el color indicado.
        /// </summary>
        /// <param name="graphic">Graphics que se usará para pintar la imagen.</param>
        /// <param name="x">Punto "x" junto a la posición en vertical.</param>
        /// <param name="y">Punto "y" junto a la posición en horizontal.</param>
        /// <param name="image">Imagen a actualizar.</param>
        /// <param name="dimensionar">Disminui el tamaño de la Imagen automaticamente con la proporción indicada.
        /// Debe estar a true para una correcta proporción de las piezas.</param>
        public static void dibujarImagen(Graphics graphic, int x, int y, Image image, bool dimensionar)
        {
            // Every drawing exception, a null image included, is swallowed, so a failed draw
            // leaves the chart unchanged without reporting anything.
            try
            {
                if (dimensionar)
                    graphic.DrawImage(image,
                         x,
                         y,
                         Globales.Dimensionar(image.Width),
                         Globales.Dimensionar(image.Height));
                else
                    graphic.DrawImage(image, x, y, image.Width, image.Height);

            }
            catch { }
        }

        public static void dibujarPieza(Graphics graphic, PiezaGraficaGeneral pieza)
        {
            // Shifts the draw position up and to the left by the piece margins so that Ubicacion
            // marks where the tooth starts, not where the image's margin starts; the image is
            // drawn unscaled.
            dibujarImagen(graphic, pieza.Ubicacion.X - pieza.MargenLateralImagen, pieza.Ubicacion.Y - pieza.MargenVertical, pieza.Imagen, false);
        }

        /// <summary>
        /// Rota el Bitmap indicado.
        /// </summary>
        /// <param name="bmpSrc">Bitmap a rotar</param>
        /// <param name="theta">Grados de rotacion</param>
        /// <returns>Devuelve el Bitmap rotado.</returns>
        public static Bitmap RotateImage(Bitmap bmpSrc, float theta)
        {

            // Moves the image centre to the origin before rotating about it; for a 100 by 60 image
            // that is a shift of (-50, -30). Integer division drops a half pixel on odd sizes.
            Matrix mRotate = new Matrix();
            mRotate.Translate(bmpSrc.Width / -2, -(bmpSrc.Height / 2),
                              MatrixOrder.Append);
            mRotate.RotateAt(theta, new Point(0, 0), MatrixOrder.Append);
            using (GraphicsPath gp = new GraphicsPath())
            {  // transform image points by rotation matrix
                // DrawImage with three points takes them as top-left, top-right and bottom-left of
                // a parallelogram, so this order must match.
                gp.AddPolygon(new Point[]
                { new Point(0, 0), new Point(bmpSrc.Width, 0), new Point(0, bmpSrc.Height)});
                gp.Transform(mRotate);
                PointF[] pts = gp.PathPoints;

                // create destination bitmap sized to contain rotated source image
                Rectangle bbox = boundingBox(bmpSrc, mRotate);
                // The destination is the size of the rotated bounding box, e.g. about 117 by 117
                // for a 100 by 60 image turned 45 degrees.
                Bitmap bmpDest = new Bitmap(bbox.Width, bbox.Height);
                using (Graphics gDest = Graphics.FromImage(bmpDest))
                {
                    Matrix mDest = new Matrix();
                    // Moves the origin to the middle of the destination so the image, already
                    // rotated about its own centre, lands centred.
                    mDest.Translate(bmpDest.Width / 2, bmpDest.Height / 2,
                                    MatrixOrder.Append);
                    gDest.Transform = mDest;
                    gDest.DrawImage(bmpSrc, pts);
                    return bmpDest;
                }
            }
        }
        /// <summary>
        /// Determina el area que ocupa la Imagen en el Bitmap suministrado.
        /// </summary>
        /// <param name="img">Imagen para la que se busca el area.</param>
        /// <param name="matrix">Matriz de tranformadion grafica a aplicar sobre la iamgen to determinar el area.</param>
        /// <returns>Devuelve la superficie del area que ocupa la Imagen.</returns>
        static Rectangle boundingBox(Image img, Matrix matrix)
        {
            // GetBounds needs the unit by reference; for a bitmap it returns the full pixel
            // rectangle starting at 0,0.
            GraphicsUnit gu = GraphicsUnit.World;
            Rectangle rImg = Rectangle.Round(img.GetBounds(ref gu));

            // Transform the four points of the image, to get the resized bounding box.
            Point topLeft = new Point(rImg.Left, rImg.Top);
            Point topRight = new Point(rImg.Right, rImg.Top);
            Point bottomRight = new Point(rImg.Right, rImg.Bottom);
            Point bottomLeft = new Point(rImg.Left, rImg.Bottom);
            Point[] destPara = { topLeft, topRight, bottomRight, bottomLeft };
            GraphicsPath gp = new GraphicsPath(destPara, new byte[]
                { (byte)PathPointType.Start, (byte)PathPointType.Line,
                  (byte)PathPointType.Line, (byte)PathPointType.Line});
            gp.Transform(matrix);
            Rectangle r = Rectangle.Round(gp.GetBounds());
            gp.Dispose();
            return r;

        }

    }

}
