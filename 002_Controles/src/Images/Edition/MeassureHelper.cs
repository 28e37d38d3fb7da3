/*
 * Draws a rubber-band measuring line over a control while the left button drags inside the image
 * bounds. Points are kept in control coordinates and turned into screen coordinates for
 * ControlPaint.DrawReversibleLine. That call inverts pixels, so drawing the same line twice erases
 * it, and MouseMove and Clear rely on this to remove the old line. Each new left press inside the
 * bounds keeps the previous line as StartPoint and EndPoint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Controles.Images.Edition
{

    /// <summary>
    /// Helper class for the measure tool in the picture box.
    /// </summary>
    public class MeassureHelper
    {
        #region Fields

        /// <summary>
        /// Fixed end of the line being dragged; _lastPoint is the end that follows the mouse.
        /// </summary>
        private Point _originalPoint = Point.Empty;
        private Point _lastPoint = Point.Empty;
        private Rectangle _imagenBounds = Rectangle.Empty;
        private bool _mouseCaptured = false;
        private bool _empty = true;
        /// <summary>
        /// Size of the image, kept by callers and swapped by OriginalImagenRotated.
        /// </summary>
        private Size _originalImagenSize = Size.Empty;
        /// <summary>
        /// Ends of the previous line, saved when a new one starts.
        /// </summary>
        private Point _startPoint = Point.Empty;
        private Point _endPoint = Point.Empty;
        private Control _parent;

        #endregion

        #region Constructor

        public MeassureHelper(Control parent)
        {
            _parent = parent;
        }

        #endregion

        #region Properties

        public bool Empty
        {
            get { return _empty; }
            set { _empty = value; }
        }
        public Size OriginalImagenSize
        {
            get { return _originalImagenSize; }
            set { _originalImagenSize = value; }
        }

        public Rectangle ImagenBounds
        {
            get { return _imagenBounds; }
            set { _imagenBounds = value; }
        }

        /// <summary>
        /// DrawReversibleLine expects screen coordinates, hence the conversion from the parent
        /// control.
        /// </summary>
        Point OriginalPoint
        {
            get { return _parent.PointToScreen(_originalPoint); }
        }

        Point LastPoint
        {
            get { return _parent.PointToScreen(_lastPoint); }
        }

        public Point StartPoint
        {
            get { return _startPoint; }
        }

        public Point EndPoint
        {
            get { return _endPoint; }
        }

        #endregion

        #region Public methods

        public void MouseDown(int x, int y, MouseButtons button)
        {
            // A press outside the image bounds is ignored, whatever the button.
            if(!_imagenBounds.Contains(x,y))
                return;

            // Any button other than the left one erases the line and resets all points.
            if (button == MouseButtons.Left)
            {
                _mouseCaptured = false;
                // Saves the previous line before its origin is overwritten.
                _startPoint = _originalPoint;
                _endPoint = _lastPoint;
                _originalPoint.X = x;
                _originalPoint.Y = y;
                _lastPoint = _originalPoint;
                _mouseCaptured = true;
            }
            else
                Clear();
        }
                
        public void MouseMove(int x, int y)
        {
            if (!_mouseCaptured)
                return;


            // Draws the old line a second time to erase it before moving its end.
            DrawReversibleLine();
            // Each axis updates only while the mouse is inside the bounds on that axis. With
            // bounds 0 to 100 wide, a move to x 150 keeps the last x while y still follows.
            if (x >= _imagenBounds.Left & x <= _imagenBounds.Right)
            {
                _lastPoint.X = x;
            }
            if (y >= _imagenBounds.Top & y <= _imagenBounds.Bottom)
            {
                _lastPoint.Y = y;
            }
            DrawReversibleLine();
        }

        public void MouseUp(int x, int y)
        {
            if (!_mouseCaptured)
            {
            }
        }

        public void OriginalImagenRotated()
        {

            // Swaps width and height to match a quarter turn of the image.
            int temp = _originalImagenSize.Width;
            _originalImagenSize.Width = _originalImagenSize.Height;
            _originalImagenSize.Height = temp;
        }
       
        public void Clear()
        {
            // Erases the line on screen before its points are reset.
            DrawReversibleLine();
            _mouseCaptured = false;
            _originalPoint = Point.Empty;
            _lastPoint= Point.Empty;
            _startPoint = Point.Empty;
            _endPoint = Point.Empty;
        }

        #endregion

        #region Private methods

        void DrawReversibleLine()
        {
            ControlPaint.DrawReversibleLine(OriginalPoint, LastPoint, SystemColors.Control);
        }

        Rectangle NormalizeArea(Rectangle area)
        {
            // Turns a rectangle dragged backwards into one with positive size. X 50 with width -20
            // has Right 30, so it becomes X 30 with width 20. Height is handled the same way.
            Rectangle newarea = area;

            if (area.Width < 0)
            {
                newarea.X = area.Right;
                newarea.Width = -area.Width;
            }
            if (area.Height < 0)
            {
                newarea.Y = area.Bottom;
                newarea.Height = -area.Height;
            }
            
            return newarea;
        }

        #endregion
    }

}
