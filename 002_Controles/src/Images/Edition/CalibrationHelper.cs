/*
 * Lets the user drag a calibration segment over a viewer control. MouseDown starts a drag only
 * inside ImagenBounds, MouseMove redraws a reversible line as the pointer moves, and MouseUp
 * erases the line and publishes its ends as StartPoint and EndPoint. The three methods must be fed
 * in that order from the control's mouse events, and the line is drawn in screen coordinates
 * converted from the control's.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Controles.Images.Edition
{
    /// <summary>
    /// Traza sobre el visor el segmento de calibración. El segmento se dibuja como línea reversible
    /// y queda entre StartPoint y EndPoint al soltar el ratón, dentro de los límites de la imagen.
    /// </summary>
    public class CalibrationHelper
    {
        private readonly Control _parent;
        private Point _originalPoint = Point.Empty;
        private Point _lastPoint = Point.Empty;
        private bool _mouseCaptured = false;

        public CalibrationHelper(Control parent)
        {
            _parent = parent;
        }

        public Rectangle ImagenBounds { get; set; } = Rectangle.Empty;
        public Point StartPoint { get; private set; } = Point.Empty;
        public Point EndPoint { get; private set; } = Point.Empty;

        public void MouseDown(int x, int y)
        {
            if (!ImagenBounds.Contains(x, y)) return;
            _originalPoint = new Point(x, y);
            _lastPoint = _originalPoint;
            // The previous segment is cleared when a new drag starts, so StartPoint and EndPoint
            // stay empty until MouseUp.
            StartPoint = Point.Empty;
            EndPoint = Point.Empty;
            _mouseCaptured = true;
        }

        public void MouseMove(int x, int y)
        {
            if (!_mouseCaptured) return;
            // A reversible line drawn twice in the same place disappears, so the old line is
            // erased before the end point changes and drawn again afterwards.
            DrawReversibleLine();
            // Each axis updates on its own: leaving the bounds horizontally freezes X while Y
            // keeps following the pointer.
            if (x >= ImagenBounds.Left && x <= ImagenBounds.Right) _lastPoint.X = x;
            if (y >= ImagenBounds.Top && y <= ImagenBounds.Bottom) _lastPoint.Y = y;
            DrawReversibleLine();
        }

        public void MouseUp(int x, int y)
        {
            if (!_mouseCaptured) return;
            // Erases the last drawn line before the final points are stored.
            DrawReversibleLine();
            _mouseCaptured = false;
            StartPoint = _originalPoint;
            EndPoint = _lastPoint;
            _originalPoint = Point.Empty;
            _lastPoint = Point.Empty;
            _parent.Invalidate();
        }

        private void DrawReversibleLine()
        {
            ControlPaint.DrawReversibleLine(_parent.PointToScreen(_originalPoint), _parent.PointToScreen(_lastPoint), SystemColors.Control);
        }
    }
}
