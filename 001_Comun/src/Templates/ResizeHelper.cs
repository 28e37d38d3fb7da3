/*
 * Lets the user move or resize a WinForms control with the mouse, drawing a dashed XOR frame on
 * screen while dragging and applying the final rectangle to the control's Bounds on release. The
 * host forwards mouse events: SetCursor on hover picks a DragMode from where the pointer sits,
 * MouseDown starts a capture, MouseMove erases and redraws the frame while updating selArea, and
 * MouseUp erases it and commits. With DragMode.None the drag draws a rubber band from the press
 * point, and that band becomes the new bounds. selArea, lastPoint and drewFrame are shared across
 * these calls, so MouseDown must come first.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Templates
{
    public class ResizeHelper
    {
        /// <summary>
        /// The integer values index CursorLookup, so the member order must stay in step with that
        /// array.
        /// </summary>
        private enum DragMode
        {
            None = 0,
            Move,
            TopLeft,
            Top,
            TopRight,
            Right,
            BottomRight,
            Bottom,
            BottomLeft,
            Left
        }

        /// <summary>
        /// One cursor per DragMode in enum order, e.g. TopLeft (2) and BottomRight (6) share the
        /// NW-SE cursor; a new mode without an entry here would index past the end.
        /// </summary>
        private static Cursor[] CursorLookup = new Cursor[] {
                                                           Cursors.Cross,
                                                           Cursors.SizeAll,
                                                           Cursors.SizeNWSE,
                                                           Cursors.SizeNS,
                                                           Cursors.SizeNESW,
                                                           Cursors.SizeWE,
                                                           Cursors.SizeNWSE,
                                                           Cursors.SizeNS,
                                                           Cursors.SizeNESW,
                                                           Cursors.SizeWE
                                                       };

        /// <summary>
        /// selArea is kept in the parent's client coordinates, but ControlPaint.DrawReversibleFrame
        /// takes screen coordinates, so it is converted on every draw.
        /// </summary>
        private Rectangle SelectedAreaScreen
        {
            get { return control.Parent.RectangleToScreen(selArea); }
        }

        private Control control;

        private Point originalPoint = new Point();
        /// <summary>
        /// Mouse position from the previous move; move and resize steps use the difference to it,
        /// not to the press point.
        /// </summary>
        private Point lastPoint = new Point();
        private bool mouseCaptured;
        private DragMode dragMode = DragMode.None;
        /// <summary>
        /// The frame is drawn by XOR, so drawing the same rectangle again erases it; this flag
        /// tells MouseUp and rubber-band moves whether an erase is needed.
        /// </summary>
        private bool drewFrame = false;
        /// <summary>
        /// Parent-relative working rectangle; it may hold a negative width or height during a
        /// rubber band and is normalized before being applied.
        /// </summary>
        private Rectangle selArea = new Rectangle();


        public ResizeHelper(Control control)
        {
            this.control = control;
        }


        /// <summary>
        /// x and y are checked against the parent's size at the origin; a press outside leaves
        /// mouseCaptured false, so later MouseMove and MouseUp calls change nothing.
        /// </summary>
        public void MouseDown(int x, int y)
        {
            if (control.Parent == null) return;
            Rectangle r = new Rectangle(new Point(0, 0), control.Parent.Bounds.Size);
            if (!r.Contains(x, y)) return;
            mouseCaptured = true;
            Cursor.Current = CursorLookup[Convert.ToInt32(dragMode)];

            // Every drag starts from the current bounds, so a click with no move commits them
            // unchanged.
            selArea = control.Bounds;

            if (dragMode == DragMode.None)
            {
                originalPoint.X = x;
                originalPoint.Y = y;
                drewFrame = false;
            }
            else
            {
                lastPoint.X = x;
                lastPoint.Y = y;
                DrawReversibleRectangle();

                drewFrame = true;
            }
        }

        public void MouseUp(int x, int y)
        {
            if (dragMode == DragMode.None)
            {
                if (drewFrame) // clear if already drawing
                {
                    // This call also overwrites selArea with the band from originalPoint to
                    // lastPoint, which is what gets committed below.
                    DrawReversibleRectangle(originalPoint, lastPoint);
                }
            }
            else
            {
                if (drewFrame) // clear if already drawing
                {
                    DrawReversibleRectangle();
                }
            }

            if (control.Parent == null || !mouseCaptured) return;
            mouseCaptured = false;

            // normalize selArea 
            if (selArea.Width < 0)
            {
                // Example: X=50, Width=-20 becomes Width=20, X=30, covering the same span 30..50.
                selArea.Width = selArea.Width * -1;
                selArea.X -= selArea.Width;
            }
            if (selArea.Height < 0)
            {
                selArea.Height = selArea.Height * -1;
                selArea.Y -= selArea.Height;
            }

            control.Bounds = selArea;
            Application.DoEvents();
        }

        public void MouseMove(int x, int y)
        {
            if (control.Parent == null || !mouseCaptured) return;
            Cursor.Current = CursorLookup[Convert.ToInt32(dragMode)];

            if (dragMode == DragMode.None)
            {
                if (drewFrame) // clear old one
                {
                    DrawReversibleRectangle(originalPoint, lastPoint);
                }

                // Each axis of lastPoint is only updated while the pointer is within the parent's
                // size on that axis; outside it the band keeps its last edge there.
                if (x >= 0 & x <= control.Parent.Bounds.Width)
                {
                    lastPoint.X = x;
                }
                if (y >= 0 & y <= control.Parent.Bounds.Height)
                {
                    lastPoint.Y = y;
                }

                DrawReversibleRectangle(originalPoint, lastPoint);
                drewFrame = true;
            }
            else
            {
                DrawReversibleRectangle();

                // Deltas are taken from the previous move, e.g. lastPoint (40,40) to (45,38) gives
                // dx=5, dy=-2.
                int dx = x - lastPoint.X;
                int dy = y - lastPoint.Y;
                Rectangle tmp = selArea;

                // A dragged top or left edge shifts the origin and shrinks the size by the same
                // amount, so the opposite edge stays put; dragging past it gives a negative size,
                // which NormalizeArea flips.
                switch (dragMode)
                {
                    case DragMode.Move:
                        tmp.Offset(dx, dy);
                        break;

                    case DragMode.Top:
                        tmp.Y += dy;
                        tmp.Height -= dy;
                        break;

                    case DragMode.Left:
                        tmp.X += dx;
                        tmp.Width -= dx;
                        break;

                    case DragMode.BottomRight:
                        tmp.Width += dx;
                        tmp.Height += dy;
                        break;

                    case DragMode.BottomLeft:
                        tmp.X += dx;
                        tmp.Width -= dx;
                        tmp.Height += dy;
                        break;

                    case DragMode.TopLeft:
                        tmp.Y += dy;
                        tmp.Height -= dy;
                        tmp.X += dx;
                        tmp.Width -= dx;
                        break;

                    case DragMode.TopRight:
                        tmp.Y += dy;
                        tmp.Height -= dy;
                        tmp.Width += dx;
                        break;

                    case DragMode.Right:
                        tmp.Width += dx;
                        break;

                    case DragMode.Bottom:
                        tmp.Height += dy;
                        break;
                }


                Rectangle norm = NormalizeArea(tmp);
                // Keeps the rectangle inside the parent by shifting, not shrinking: with parent
                // width 200, X=180 and Width=40 give Right=220, so X becomes 160 and Width stays
                // 40.
                if (norm.Left >= 0 && norm.Right <= control.Parent.Bounds.Width)
                {
                    selArea.X = norm.X;
                }
                else if (norm.Left < 0)
                {
                    selArea.X = 0;
                }
                else
                {
                    selArea.X = control.Parent.Bounds.Width - norm.Width;
                }
                selArea.Width = norm.Width;

                if (norm.Top >= 0 & norm.Bottom <= control.Parent.Bounds.Height)
                {
                    selArea.Y = norm.Y;
                }
                else if (norm.Top < 0)
                {
                    selArea.Y = 0;
                }
                else
                {
                    selArea.Y = control.Parent.Bounds.Height - norm.Height;
                }
                selArea.Height = norm.Height;

                lastPoint.X = x;
                lastPoint.Y = y;
                DrawReversibleRectangle();
            }
        }

        /// <summary>
        /// The hit test uses a rectangle at the origin with the control's size, so x and y here are
        /// control-relative; the resulting dragMode decides what the next drag does.
        /// </summary>
        public void SetCursor(int x, int y)
        {
            Rectangle r = new Rectangle(0, 0, control.Size.Width, control.Size.Height);
            dragMode = DragModeHitTest(r, x, y);
            Cursor.Current = CursorLookup[Convert.ToInt32(dragMode)];
        }


        /// <summary>
        /// Corners win, tested by Manhattan distance under 10 pixels, then top and bottom bands,
        /// then left and right. In a 100x50 area, (95,3) gives 5+3=8, so TopRight; (50,3) gives
        /// Top; (50,25) gives Move. Contains excludes x=Right and y=Bottom, so those give None.
        /// </summary>
        private DragMode DragModeHitTest(Rectangle area, int x, int y)
        {
            if (!area.Contains(x, y))
            {
                return DragMode.None;
            }
            else if (Math.Abs(x - area.Left) + Math.Abs(y - area.Top) < 10)
            {
                return DragMode.TopLeft;
            }
            else if (Math.Abs(x - area.Right) + Math.Abs(y - area.Top) < 10)
            {
                return DragMode.TopRight;
            }
            else if (Math.Abs(x - area.Left) + Math.Abs(y - area.Bottom) < 10)
            {
                return DragMode.BottomLeft;
            }
            else if (Math.Abs(x - area.Right) + Math.Abs(y - area.Bottom) < 10)
            {
                return DragMode.BottomRight;
            }
            else if (Math.Abs(y - area.Top) < 10)
            {
                return DragMode.Top;
            }
            else if (Math.Abs(y - area.Bottom) < 10)
            {
                return DragMode.Bottom;
            }
            else if (Math.Abs(x - area.Left) < 10)
            {
                return DragMode.Left;
            }
            else if (Math.Abs(x - area.Right) < 10)
            {
                return DragMode.Right;
            }
            else return DragMode.Move;
        }

        /// <summary>
        /// Replaces selArea with the rectangle spanned from p1 to p2, keeping a negative width or
        /// height when p2 lies left of or above p1.
        /// </summary>
        private void DrawReversibleRectangle(Point p1, Point p2)
        {
            selArea.X = p1.X;
            selArea.Y = p1.Y;
            selArea.Width = p2.X - p1.X;
            selArea.Height = p2.Y - p1.Y;
            DrawReversibleRectangle();
        }

        private void DrawReversibleRectangle()
        {
            ControlPaint.DrawReversibleFrame(SelectedAreaScreen, Color.Gray, FrameStyle.Dashed);
        }


        /// <summary>
        /// Returns a copy with non-negative size over the same span; unlike the normalization in
        /// MouseUp it leaves selArea untouched.
        /// </summary>
        private Rectangle NormalizeArea(Rectangle area)
        {
            Rectangle tmp = area;
            if (area.Width < 0)
            {
                tmp.X = area.X + tmp.Width;
                tmp.Width = -area.Width;
            }
            if (area.Height < 0)
            {
                tmp.Y = area.Y + tmp.Height;
                tmp.Height = -area.Height;
            }
            return tmp;
        }
    }
}
