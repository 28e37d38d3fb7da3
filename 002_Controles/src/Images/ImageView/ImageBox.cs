using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Controles.Images.ImageView
{
    /// <summary>
    /// Visor de imágenes con zoom (en porcentaje) y barras de desplazamiento. La imagen se centra
    /// cuando cabe en el control. Painting se lanza después de dibujar la imagen, para pintar
    /// encima.
    /// </summary>
    public class ImageBox : ScrollableControl
    {

        private Image _image;
        private int _zoom = 100;
        private ImageBoxGridDisplayMode _gridDisplayMode = ImageBoxGridDisplayMode.None;

        public event EventHandler ZoomChanged;
        public event PaintEventHandler Painting;

        public ImageBox()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
                     ControlStyles.UserPaint | ControlStyles.Selectable, true);
            AutoScroll = true;
            BackColor = Color.White;
        }

        [DefaultValue(null)]
        public virtual Image Image
        {
            get { return _image; }
            set
            {
                _image = value;
                AjustarDesplazamiento();
                Invalidate();
            }
        }

        /// <summary>
        /// Porcentaje de ampliación; 100 muestra la imagen a su tamaño.
        /// </summary>
        [DefaultValue(100)]
        public virtual int Zoom
        {
            get { return _zoom; }
            set
            {
                int nuevo = Math.Max(1, value);
                if (nuevo == _zoom) return;
                _zoom = nuevo;
                AjustarDesplazamiento();
                Invalidate();
                ZoomChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        [DefaultValue(ImageBoxGridDisplayMode.None)]
        public ImageBoxGridDisplayMode GridDisplayMode
        {
            get { return _gridDisplayMode; }
            set
            {
                _gridDisplayMode = value;
                Invalidate();
            }
        }

        protected double ZoomFactor
        {
            get { return _zoom / 100.0; }
        }

        protected int ScaledImageWidth
        {
            get { return _image == null ? 0 : (int)(_image.Width * ZoomFactor); }
        }

        protected int ScaledImageHeight
        {
            get { return _image == null ? 0 : (int)(_image.Height * ZoomFactor); }
        }

        private void AjustarDesplazamiento()
        {
            AutoScrollMinSize = new Size(ScaledImageWidth, ScaledImageHeight);
        }

        /// <summary>
        /// Zona del control en la que se ve la imagen. La imagen más pequeña que el control queda
        /// centrada.
        /// </summary>
        public virtual Rectangle GetImageViewPort()
        {
            if (_image == null) return Rectangle.Empty;
            Rectangle interior = ClientRectangle;
            int x = ScaledImageWidth < interior.Width ? (interior.Width - ScaledImageWidth) / 2 : 0;
            int y = ScaledImageHeight < interior.Height ? (interior.Height - ScaledImageHeight) / 2 : 0;
            int ancho = Math.Min(ScaledImageWidth - Math.Abs(AutoScrollPosition.X), interior.Width);
            int alto = Math.Min(ScaledImageHeight - Math.Abs(AutoScrollPosition.Y), interior.Height);
            return new Rectangle(interior.Left + x, interior.Top + y, ancho, alto);
        }

        /// <summary>
        /// Zona de la imagen, en sus píxeles, que se ve en el control.
        /// </summary>
        public virtual RectangleF GetSourceImageRegion()
        {
            if (_image == null) return RectangleF.Empty;
            Rectangle vista = GetImageViewPort();
            float x = (float)(-AutoScrollPosition.X / ZoomFactor);
            float y = (float)(-AutoScrollPosition.Y / ZoomFactor);
            return new RectangleF(x, y, (float)(vista.Width / ZoomFactor), (float)(vista.Height / ZoomFactor));
        }

        public Point PointToImage(int x, int y)
        {
            return PointToImage(new Point(x, y));
        }

        /// <summary>
        /// Punto del control a píxeles de la imagen, limitado a los bordes de la imagen.
        /// </summary>
        public virtual Point PointToImage(Point punto)
        {
            if (_image == null) return Point.Empty;
            Rectangle vista = GetImageViewPort();
            int x = (int)((punto.X + Math.Abs(AutoScrollPosition.X) - vista.X) / ZoomFactor);
            int y = (int)((punto.Y + Math.Abs(AutoScrollPosition.Y) - vista.Y) / ZoomFactor);
            x = Math.Max(0, Math.Min(_image.Width, x));
            y = Math.Max(0, Math.Min(_image.Height, y));
            return new Point(x, y);
        }

        /// <summary>
        /// Punto de la imagen con el zoom aplicado, sin desplazamiento.
        /// </summary>
        public virtual Point GetScaledPoint(Point punto)
        {
            return new Point((int)(punto.X * ZoomFactor), (int)(punto.Y * ZoomFactor));
        }

        /// <summary>
        /// Punto de la imagen a coordenadas del control, con zoom y desplazamiento.
        /// </summary>
        public virtual Point GetOffsetPoint(Point punto)
        {
            Rectangle vista = GetImageViewPort();
            Point escalado = GetScaledPoint(punto);
            return new Point(escalado.X + vista.Left + AutoScrollPosition.X, escalado.Y + vista.Top + AutoScrollPosition.Y);
        }

        /// <summary>
        /// Desplaza la vista hasta la posición indicada de la imagen ampliada.
        /// </summary>
        public virtual void ScrollTo(int x, int y)
        {
            AutoScrollPosition = new Point(Math.Max(0, x), Math.Max(0, y));
            Invalidate();
        }

        /// <summary>
        /// Zoom con el que toda la imagen cabe en el control.
        /// </summary>
        public virtual void ZoomToFit()
        {
            if (_image == null || ClientSize.Width <= 0 || ClientSize.Height <= 0) return;
            double factor = Math.Min((double)ClientSize.Width / _image.Width, (double)ClientSize.Height / _image.Height);
            Zoom = (int)Math.Floor(factor * 100);
        }

        /// <summary>
        /// Zoom con el que la zona indicada (en píxeles de la imagen) cabe en el control, y
        /// desplazamiento para verla centrada.
        /// </summary>
        public virtual void ZoomToRegion(float x, float y, float width, float height)
        {
            if (_image == null || width <= 0 || height <= 0) return;
            double factor = Math.Min(ClientSize.Width / width, ClientSize.Height / height);
            Zoom = (int)Math.Floor(factor * 100);
            Point centro = GetScaledPoint(new Point((int)(x + width / 2), (int)(y + height / 2)));
            ScrollTo(centro.X - ClientSize.Width / 2, centro.Y - ClientSize.Height / 2);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            if (_gridDisplayMode == ImageBoxGridDisplayMode.Client) DibujarRejilla(e.Graphics, ClientRectangle);
            if (_image != null)
            {
                Rectangle vista = GetImageViewPort();
                if (_gridDisplayMode == ImageBoxGridDisplayMode.Image) DibujarRejilla(e.Graphics, vista);
                RectangleF origen = GetSourceImageRegion();
                e.Graphics.InterpolationMode = _zoom < 100 ? InterpolationMode.HighQualityBicubic : InterpolationMode.NearestNeighbor;
                e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                e.Graphics.DrawImage(_image, vista, origen.X, origen.Y, origen.Width, origen.Height, GraphicsUnit.Pixel);
            }
            Painting?.Invoke(this, e);
            base.OnPaint(e);
        }

        private static void DibujarRejilla(Graphics g, Rectangle zona)
        {
            using (HatchBrush brush = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.Gainsboro, Color.White))
                g.FillRectangle(brush, zona);
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            Invalidate();
        }
    }
}
