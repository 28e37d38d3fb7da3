/*
 * Draws a black banner directly below a page area of a rendered PDF and writes a fixed instruction
 * in white inside it, split over two lines to fit the banner's width.
 */
using PdfiumViewer;
using System;
using System.Drawing;

namespace Comun.Wacom
{
    public class PdfMarkerText : IPdfMarker
    {
        private const short ALTO = 45;
        private const short MARGEN = 15;
        private const string MENSAJE = "Haz clic en el punto del documento en el que deseas insertar esta firma ";
        public int Page { get; private set; }
        public RectangleF Bounds { get; private set; }
        private readonly Font FUENTE = new Font("Arial", 10);
        private readonly SolidBrush BRUSH = new SolidBrush(Color.White);

        public PdfMarkerText(int page, RectangleF bounds)
        {
            Page = page;
            Bounds = bounds;
        }

        public void Draw(PdfRenderer renderer, Graphics graphics)
        {
            if (renderer == null) throw new ArgumentNullException("renderer");
            if (graphics == null) throw new ArgumentNullException("graphics");

            Rectangle bounds = renderer.BoundsFromPdf(new PdfRectangle(Page, Bounds));
            // The banner is one pixel wider on each side than the converted area, starts at its
            // bottom edge and has a fixed height of 45.
            bounds.X = bounds.X - 1;
            bounds.Width += 2;
            bounds.Y = bounds.Y + bounds.Height;
            bounds.Height = ALTO;

            //  Mensaje
            int i = MENSAJE.Length;
            bool Ocupa = false;
            string subtexto = MENSAJE;
            // Scanning backwards, each position preceded by a space is measured as a prefix, and
            // the first one that fits the width minus the margin wins; the message ends in a
            // space, so the whole text is tried first.
            do
            {
                if (subtexto[i - 1] == ' ')
                {
                    subtexto = MENSAJE.Substring(0, i);
                    Ocupa = graphics.MeasureString(subtexto, FUENTE).Width <= (bounds.Width - MARGEN);
                }
                // The decrement also runs after a fit, so i ends one short of the prefix length
                // and indexes its trailing space.
                i--;
            } while (!Ocupa && i > 0);


            using (Brush brush = new SolidBrush(Color.Black))
            {
                graphics.FillRectangle(brush, bounds.X, bounds.Y, bounds.Width, bounds.Height);
                // i reaches 0 only when no prefix fits, and then only the empty banner is painted.
                if (i > 0)
                {
                    graphics.DrawString(subtexto, FUENTE, BRUSH, bounds.X + MARGEN, bounds.Y + 2);
                    // The remainder starts at the trailing space, which Trim removes; it is drawn
                    // without being measured.
                    graphics.DrawString(MENSAJE.Substring(i).Trim(), FUENTE, BRUSH, bounds.X + MARGEN, bounds.Y + 20);
                }
            }
        }
    }
}
