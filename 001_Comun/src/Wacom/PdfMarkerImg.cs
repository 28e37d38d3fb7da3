/*
 * Paints an image set after construction onto a rendered PDF page at the page position given to
 * the constructor, framed by a black border; drawing does nothing while no image is set.
 */
using System;
using System.Drawing;
using PdfiumViewer;

namespace Comun.Wacom
{
    public class PdfMarkerImg : IPdfMarker
    {
        public int Page { get; private set; }
        public RectangleF Bounds { get; private set; }
        public Image Imagen { get; set; }

        public PdfMarkerImg(int page, RectangleF bounds)
        {
            Page = page;
            Bounds = bounds;
        }

        public void Draw(PdfRenderer renderer, Graphics graphics)
        {
            if (Imagen == null) return;
            if (renderer == null) throw new ArgumentNullException("renderer");
            if (graphics == null) throw new ArgumentNullException("graphics");

            // Only the position comes from Bounds; the image's pixel width and height are used as
            // the size in PDF units before conversion to control coordinates.
            RectangleF pdfBounds = new RectangleF(Bounds.X, Bounds.Y, Imagen.Width, Imagen.Height);
            Rectangle bounds = renderer.BoundsFromPdf(new PdfRectangle(Page, pdfBounds));

            using (Pen borderPen = new Pen(Color.Black, 2))
            {
                graphics.DrawImage(Imagen, bounds.X, bounds.Y, bounds.Width, bounds.Height);
                graphics.DrawRectangle(borderPen, bounds.X, bounds.Y, bounds.Width, bounds.Height);
            }
        }
    }
}
