/*
 * A selectable box for the logo on a template page, painted from its image field or, while that is
 * null, as the same white placeholder the image box uses. It relies on the control's mouse capture
 * instead of a separate flag. A left press captures the mouse, toggles selection and calls the
 * ResizeHelper. Moves go to the helper while captured. The release ends capture, refreshes the
 * parent and raises LocationInfoChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Comun.Properties;

using Modelo;
using Modelo.Entidades;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using Comun.Templates;



namespace Comun.Templates
{
    public class TemplateLogoBox : Control, ITemplateBox
    {
        private ResizeHelper resizeHelper;
        private bool selected;
        private Image image = null;
        private System.ComponentModel.IContainer components = null;

        public TemplateLogoBox()
        {
            InitializeComponent();
            resizeHelper = new ResizeHelper(this);
        }

        public event EventHandler LocationInfoChanged;
        public event MouseEventHandler RightMouseClick;
        public event EventHandler SelectionChanged;

        public gesimagSeccion Seccion { get; set; }

        public bool Selected
        {
            get { return selected; }
            set { selected = value; }
        }

        public Image Image
        {
            get { return image; }
        }




        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Checks the static MouseButtons, so only a left press gets past this point; right
            // presses stop here.
            if (MouseButtons != MouseButtons.Left)
                return;

            // Capturing the mouse keeps move and up messages coming to this box even when the
            // pointer leaves it during a drag; Invalidate followed by Update repaints it at once.
            Capture = true;
            Invalidate();
            Update();

            resizeHelper.MouseDown(e.X, e.Y);

            // Toggled on press; OnMouseMove forces it back to selected if the press turns into a
            // drag.
            Selected = !Selected;

            if (SelectionChanged != null)
                SelectionChanged(this, EventArgs.Empty);
            
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Capture = false;

            resizeHelper.MouseUp(e.X, e.Y);

            // Pending messages are processed and the parent repainted, so the area around the box
            // is redrawn before LocationInfoChanged subscribers run.
            System.Windows.Forms.Application.DoEvents();
            Parent.Refresh();

            if (LocationInfoChanged != null)
                LocationInfoChanged(this, EventArgs.Empty);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Capture is set by a left press and cleared on release, so it also serves as the drag
            // flag here.
            if (Capture)
            {
                resizeHelper.MouseMove(e.X, e.Y);

                if (this.Selected == false)
                {
                    Selected = true;

                    if (SelectionChanged != null)
                        SelectionChanged(this, EventArgs.Empty);
                }
            }
            else
            {
                resizeHelper.SetCursor(e.X, e.Y);
            }
        }



        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = this.ClientRectangle;
            Rectangle drawRectangle = new Rectangle(0, 0, this.Width, this.Height);

            // While no image is loaded, loadLogoImage is tried on every paint; if image is still
            // null afterwards, the placeholder is drawn.
            if (image == null) 
                loadLogoImage();

            if (image == null)
            {
                e.Graphics.FillRectangle(Brushes.White, drawRectangle);

                Rectangle r2 = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
                e.Graphics.DrawRectangle(new Pen(Color.FromArgb(225, 225, 225)), r2);
                                
                Image img = Resources.caja_imagen;
                int x = drawRectangle.X + (drawRectangle.Width - img.Width) / 2;
                int y = drawRectangle.Y + (drawRectangle.Height - img.Height) / 2;

                if (x >= 0 && y >= 0)
                    e.Graphics.DrawImage(img, new Rectangle(x, y, img.Width, img.Height));
            }
            else
                e.Graphics.DrawImage(image, drawRectangle);

            if (Selected)
            {
                ControlPaint.DrawBorder(e.Graphics, r,
                    Estilos.verde, 5, ButtonBorderStyle.Solid, // left
                    Estilos.verde, 5, ButtonBorderStyle.Solid, // top
                    Estilos.verde, 5, ButtonBorderStyle.Solid, // right
                    Estilos.verde, 5, ButtonBorderStyle.Solid);// bottom
            }

            base.OnPaint(e);
        }


        private void loadLogoImage()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
