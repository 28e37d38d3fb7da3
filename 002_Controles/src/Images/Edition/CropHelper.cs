/*
 * Tracks a crop rectangle drawn over a viewer control, in the control's coordinates and limited to
 * ImagenBounds, and maps it back to pixels of the full-size image. MouseDown hit-tests the current
 * area to decide what the drag will do: a border or corner resizes it, the inside moves it, and
 * anywhere else on the image starts a new area. MouseMove always recomputes from the area and
 * point saved at MouseDown, so changes do not pile up from move to move, and MouseUp ends the
 * drag. SetCursor uses the same hit-test to show the matching cursor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Controles.Images.Edition
{
    /// <summary>
    /// Zona de recorte sobre el visor, en coordenadas del control y dentro de ImagenBounds. Se traza
    /// arrastrando; arrastrar dentro de una zona la mueve y arrastrar sus bordes o esquinas la
    /// redimensiona.
    /// </summary>
    public class CropHelper
    {
        /// <summary>
        /// Tolerance in pixels around each edge that still counts as grabbing it; also the amount
        /// the area is inflated for hit-testing.
        /// </summary>
        private const int MARGEN = 4;

        [Flags]
        private enum Borde { Ninguno = 0, Izquierdo = 1, Superior = 2, Derecho = 4, Inferior = 8, Dentro = 16 }

        private readonly Control _parent;
        private Rectangle _selectedArea = Rectangle.Empty;
        /// <summary>
        /// What the current drag changes; Ninguno means no drag is in progress, and MouseMove then
        /// ignores the pointer.
        /// </summary>
        private Borde _arrastre = Borde.Ninguno;
        private Point _inicio = Point.Empty;
        private Rectangle _areaInicial = Rectangle.Empty;

        public CropHelper(Control parent)
        {
            _parent = parent;
        }

        public Rectangle ImagenBounds { get; set; } = Rectangle.Empty;
        public Size OriginalImagenSize { get; set; } = Size.Empty;

        public Rectangle SelectedArea
        {
            get { return _selectedArea; }
        }

        public bool Empty
        {
            get { return _selectedArea.Width <= 0 || _selectedArea.Height <= 0; }
        }

        /// <summary>
        /// La zona seleccionada proporcional al tamaño original de la imagen.
        /// </summary>
        public Rectangle OriginalImagenSelectedArea
        {
            get
            {
                // Without a selection, drawn bounds or an original size there is no mapping, so
                // the empty rectangle is returned.
                if (Empty || ImagenBounds.Width <= 0 || ImagenBounds.Height <= 0 || OriginalImagenSize.IsEmpty) return Rectangle.Empty;
                // Worked example: bounds of 400x300 at (10,10) over a 1600x1200 image give factors
                // of 4 and 4, so an area at (110,60) sized 50x25 maps to (400,200) sized 200x100.
                double fx = (double)OriginalImagenSize.Width / ImagenBounds.Width;
                double fy = (double)OriginalImagenSize.Height / ImagenBounds.Height;
                return new Rectangle((int)Math.Round((_selectedArea.X - ImagenBounds.X) * fx), (int)Math.Round((_selectedArea.Y - ImagenBounds.Y) * fy),
                    (int)Math.Round(_selectedArea.Width * fx), (int)Math.Round(_selectedArea.Height * fy));
            }
        }

        public void clearCrop()
        {
            _selectedArea = Rectangle.Empty;
            _arrastre = Borde.Ninguno;
            _parent.Invalidate();
        }

        public void MouseDown(int x, int y)
        {
            // With no area yet there is nothing to grab, so every press goes to the new-area
            // branch.
            _arrastre = Empty ? Borde.Ninguno : ObtenerBorde(x, y);
            if (_arrastre == Borde.Ninguno)
            {
                if (!ImagenBounds.Contains(x, y)) return;
                // A new area starts with zero size at the press point and grows by its right and
                // bottom edges; dragging up or left also works because MouseMove reorders the
                // edges.
                _selectedArea = new Rectangle(x, y, 0, 0);
                _arrastre = Borde.Derecho | Borde.Inferior;
            }
            _inicio = new Point(x, y);
            _areaInicial = _selectedArea;
        }

        public void MouseMove(int x, int y)
        {
            if (_arrastre == Borde.Ninguno) return;
            // The pointer is clamped to the image, so neither moving nor resizing can take the
            // area outside ImagenBounds.
            x = Math.Max(ImagenBounds.Left, Math.Min(ImagenBounds.Right, x));
            y = Math.Max(ImagenBounds.Top, Math.Min(ImagenBounds.Bottom, y));
            int dx = x - _inicio.X, dy = y - _inicio.Y;
            Rectangle r = _areaInicial;
            if (_arrastre == Borde.Dentro)
            {
                // Moving keeps the size and clamps the corner, so the whole area stays inside the
                // bounds.
                r.X = Math.Max(ImagenBounds.Left, Math.Min(ImagenBounds.Right - r.Width, r.X + dx));
                r.Y = Math.Max(ImagenBounds.Top, Math.Min(ImagenBounds.Bottom - r.Height, r.Y + dy));
            }
            else
            {
                int izquierda = r.Left, arriba = r.Top, derecha = r.Right, abajo = r.Bottom;
                if ((_arrastre & Borde.Izquierdo) != 0) izquierda += dx;
                if ((_arrastre & Borde.Superior) != 0) arriba += dy;
                if ((_arrastre & Borde.Derecho) != 0) derecha += dx;
                if ((_arrastre & Borde.Inferior) != 0) abajo += dy;
                // Taking the min and max of each edge pair swaps edges that crossed, so dragging
                // the left edge past the right flips the area instead of giving a negative width.
                r = Rectangle.FromLTRB(Math.Min(izquierda, derecha), Math.Min(arriba, abajo), Math.Max(izquierda, derecha), Math.Max(arriba, abajo));
            }
            _selectedArea = r;
            _parent.Invalidate();
        }

        public void MouseUp(int x, int y)
        {
            // The area is kept; only the drag ends.
            _arrastre = Borde.Ninguno;
        }

        /// <summary>
        /// Cambia el cursor del visor según lo que haya bajo el ratón: esquina, borde, interior de la
        /// zona o imagen.
        /// </summary>
        public void SetCursor(int x, int y)
        {
            Borde borde = Empty ? Borde.Ninguno : ObtenerBorde(x, y);
            Cursor cursor;
            switch (borde)
            {
                // A corner is the two edges of one diagonal; the order of the flags in a case
                // label does not matter.
                case Borde.Izquierdo | Borde.Superior:
                case Borde.Derecho | Borde.Inferior:
                    cursor = Cursors.SizeNWSE;
                    break;
                case Borde.Derecho | Borde.Superior:
                case Borde.Izquierdo | Borde.Inferior:
                    cursor = Cursors.SizeNESW;
                    break;
                case Borde.Izquierdo:
                case Borde.Derecho:
                    cursor = Cursors.SizeWE;
                    break;
                case Borde.Superior:
                case Borde.Inferior:
                    cursor = Cursors.SizeNS;
                    break;
                case Borde.Dentro:
                    cursor = Cursors.SizeAll;
                    break;
                default:
                    // Outside the area, a cross over the image shows that pressing will start a
                    // new area.
                    cursor = ImagenBounds.Contains(x, y) ? Cursors.Cross : Cursors.Default;
                    break;
            }
            // The cursor is assigned only when it changes, so it is not reset on every move.
            if (_parent.Cursor != cursor) _parent.Cursor = cursor;
        }

        private Borde ObtenerBorde(int x, int y)
        {
            // The area is inflated by MARGEN, so a press just outside an edge still grabs it.
            Rectangle exterior = Rectangle.Inflate(_selectedArea, MARGEN, MARGEN);
            if (!exterior.Contains(x, y)) return Borde.Ninguno;
            Borde borde = Borde.Ninguno;
            // Left is tested before right and top before bottom, so on an area narrower than twice
            // MARGEN the left or top edge wins.
            if (Math.Abs(x - _selectedArea.Left) <= MARGEN) borde |= Borde.Izquierdo;
            else if (Math.Abs(x - _selectedArea.Right) <= MARGEN) borde |= Borde.Derecho;
            if (Math.Abs(y - _selectedArea.Top) <= MARGEN) borde |= Borde.Superior;
            else if (Math.Abs(y - _selectedArea.Bottom) <= MARGEN) borde |= Borde.Inferior;
            // A point inside the inflated area but near no edge is inside the area, which means a
            // move.
            return borde == Borde.Ninguno ? Borde.Dentro : borde;
        }
    }
}
