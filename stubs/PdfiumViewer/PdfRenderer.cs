// Stand-in for PdfiumViewer's PdfRenderer control and its marker types (IPdfMarker, PdfMarker,
// PdfPoint, PdfRectangle, PdfRotation, PdfViewerZoomMode). Pages are drawn by PDFium, which this
// machine lacks, so the control shows its background only; page and PDF coordinates map one to
// one onto control coordinates.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace PdfiumViewer
{
    public enum PdfRotation
    {
        Rotate0,
        Rotate90,
        Rotate180,
        Rotate270
    }

    public enum PdfViewerZoomMode
    {
        FitWidth,
        FitHeight,
        FitBest
    }

    public struct PdfPoint
    {
        public PdfPoint(int page, PointF location)
        {
            Page = page;
            Location = location;
        }

        public int Page { get; }
        public PointF Location { get; }
        public bool IsValid { get { return Page >= 0; } }
    }

    public struct PdfRectangle
    {
        public PdfRectangle(int page, RectangleF bounds)
        {
            Page = page;
            Bounds = bounds;
        }

        public int Page { get; }
        public RectangleF Bounds { get; }
        public bool IsValid { get { return Page >= 0; } }
    }

    public interface IPdfMarker
    {
        int Page { get; }
        void Draw(PdfRenderer renderer, Graphics graphics);
    }

    public class PdfMarker : IPdfMarker
    {
        public PdfMarker(int page, RectangleF bounds, Color color, Color borderColor, int borderWidth)
        {
            Page = page;
            Bounds = bounds;
            Color = color;
            BorderColor = borderColor;
            BorderWidth = borderWidth;
        }

        public int Page { get; }
        public RectangleF Bounds { get; }
        public Color Color { get; }
        public Color BorderColor { get; }
        public int BorderWidth { get; }

        public void Draw(PdfRenderer renderer, Graphics graphics)
        {
            Rectangle bounds = renderer.BoundsFromPdf(new PdfRectangle(Page, Bounds));
            using (var brush = new SolidBrush(Color))
                graphics.FillRectangle(brush, bounds);
            if (BorderWidth > 0)
                using (var pen = new Pen(BorderColor, BorderWidth))
                    graphics.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width, bounds.Height);
        }
    }

    public class PdfMarkerCollection : Collection<IPdfMarker>
    {
    }

    public class PdfRenderer : Control
    {
        private PdfDocument _document;

        public PdfRenderer()
        {
            Markers = new PdfMarkerCollection();
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public PdfDocument Document { get { return _document; } }
        /// <summary>
        /// Page, Rotation and ZoomMode are only stored, so setting them scrolls, turns or refits
        /// nothing, unlike PdfiumViewer, where setting Page scrolls to that page and the other two
        /// re-lay out the pages.
        /// </summary>
        public int Page { get; set; }
        public PdfRotation Rotation { get; set; }
        public PdfViewerZoomMode ZoomMode { get; set; }
        public double Zoom { get; set; } = 1;
        public PdfMarkerCollection Markers { get; private set; }

        public void Load(PdfDocument document)
        {
            _document = document ?? throw new ArgumentNullException(nameof(document));
            Invalidate();
        }

        /// <summary>
        /// Only divides by Zoom and ignores page offsets, scrolling and rotation, so the result
        /// always carries the current Page; PdfiumViewer finds the page under the point instead.
        /// With Zoom 2, (100, 50) gives (50, 25).
        /// </summary>
        public PdfPoint PointToPdf(Point location)
        {
            return new PdfPoint(Page, new PointF((float)(location.X / Zoom), (float)(location.Y / Zoom)));
        }

        public Point PointFromPdf(PdfPoint point)
        {
            return new Point((int)(point.Location.X * Zoom), (int)(point.Location.Y * Zoom));
        }

        public Rectangle BoundsFromPdf(PdfRectangle bounds)
        {
            Point p = PointFromPdf(new PdfPoint(bounds.Page, bounds.Bounds.Location));
            return new Rectangle(p.X, p.Y, (int)(bounds.Bounds.Width * Zoom), (int)(bounds.Bounds.Height * Zoom));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (IPdfMarker marker in Markers)
                if (marker.Page == Page)
                    marker.Draw(this, e.Graphics);
        }
    }
}
