/*
 * A selectable box on a template page that shows one image, or a placeholder picture until an
 * image is dropped on it. Mouse press, move and release are passed to a ResizeHelper bound to this
 * control. The box tracks the press in its captured flag, toggles selection and raises
 * SelectionChanged, LocationInfoChanged and RightMouseClick for the container. Dropping an
 * ImageFile sets Image and ImagePath and raises ImageDropped; a double click raises
 * ImageDoubleClicked.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data;
using System.Windows.Forms;
using Comun.Properties;

using Modelo;
using Modelo.Entidades;
using DevExpress.XtraEditors;
using DevExpress.Utils;

using Comun.Templates;
using Controles.Images;
using Controles.Images.Auxiliar;

namespace Comun.Templates
{
    public class TemplateImageBox : UserControl, ITemplateBox
    {
        private ResizeHelper resizeHelper;
        private Image image;
        private string imagePath;
        private bool selected;

        public Image Image
        {
            get { return image; }
            set { image = value; }
        }
        public string ImagePath
        {
            get { return imagePath; }
            set { imagePath = value; }
        }

        public gesimagSeccion Seccion { get; set; }

        public bool Selected
        {
            get { return selected; }
            set { selected = value; }
        }

        public event EventHandler LocationInfoChanged;
        public event EventHandler ImageDropped;
        public event EventHandler ImageDoubleClicked;

        //---- para controles ITemplateBox
        public event MouseEventHandler RightMouseClick;
        public event EventHandler SelectionChanged;
        
        /// <summary>
        /// True from a left press until the release or a double click; while it is set, mouse moves
        /// go to the resize helper instead of only updating the cursor.
        /// </summary>
        private bool captured = false;
        private System.ComponentModel.IContainer components = null;

        

        public TemplateImageBox()
        {
            InitializeComponent();

            // Double buffering avoids flicker on repaint; AllowDrop is needed for OnDragOver and
            // OnDragDrop to be called at all.
            this.DoubleBuffered = true;
            resizeHelper = new ResizeHelper(this);
            this.AllowDrop = true;
        }

        //propagamos los eventos de los controles internos al contenedor
        private void pic_MouseMove(object sender, MouseEventArgs e)
        {
            // Child coordinates are shifted by the child's Location to get this box's coordinates:
            // a point (5, 5) in a child at (10, 20) becomes (15, 25). The parent is passed as
            // sender, as the box handlers would receive it directly.
            Control ctl = sender as Control;
            MouseEventArgs e2 = new MouseEventArgs(e.Button, e.Clicks, e.X + ctl.Location.X, e.Y + ctl.Location.Y, e.Delta);

            TemplateBox_MouseMove(ctl.Parent, e2);
        }
        private void pic_MouseDown(object sender, MouseEventArgs e)
        {
            Control ctl = sender as Control;
            MouseEventArgs e2 = new MouseEventArgs(e.Button, e.Clicks, e.X + ctl.Location.X, e.Y + ctl.Location.Y, e.Delta);

            TemplateBox_MouseDown(ctl.Parent, e2);
        }
        private void pic_MouseUp(object sender, MouseEventArgs e)
        {
            Control ctl = sender as Control;
            MouseEventArgs e2 = new MouseEventArgs(e.Button, e.Clicks, e.X + ctl.Location.X, e.Y + ctl.Location.Y, e.Delta);

            TemplateBox_MouseUp(ctl.Parent, e2);
        }
        private void pic_DoubleClick(object sender, EventArgs e)
        {
            Control ctl = sender as Control;

            TemplateBox_DoubleClick(ctl.Parent, e);
        }

        
        /// <summary>
        /// Reads the static MouseButtons, the buttons held right now, rather than e.Button. A right
        /// press raises RightMouseClick and then stops at the left-button check, so only a left
        /// press starts tracking.
        /// </summary>
        private void TemplateBox_MouseDown(object sender, MouseEventArgs e)
        {
            //Open context menu
            if (MouseButtons == MouseButtons.Right)
            {
                if (RightMouseClick != null)
                    RightMouseClick(this, e);
            }

            if (MouseButtons != MouseButtons.Left)
                return;

            captured = true;
            // A press toggles selection, so clicking a selected box deselects it; the move handler
            // turns it back on if the press becomes a drag.
            Selected = !Selected;

            if (SelectionChanged != null)
                SelectionChanged(this, EventArgs.Empty);

            resizeHelper.MouseDown(e.X, e.Y);
        }

        private void TemplateBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (captured)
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

        /// <summary>
        /// Runs for any button, so LocationInfoChanged is raised after every release, including
        /// after a right click that never set captured.
        /// </summary>
        private void TemplateBox_MouseUp(object sender, MouseEventArgs e)
        {
            captured = false;
            resizeHelper.MouseUp(e.X, e.Y);

            if (LocationInfoChanged != null)
                LocationInfoChanged(this, EventArgs.Empty);

            Update();
            Refresh();
            Invalidate();
        }

        private void TemplateBox_DoubleClick(object sender, EventArgs e)
        {
            // Clears the flag so moves after the double click only set the cursor instead of going
            // to the helper.
            captured = false;
            
            if (ImageDoubleClicked != null)
                ImageDoubleClicked(this, e);
        }



        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = this.ClientRectangle;
            Rectangle drawRectangle = new Rectangle(0, 0, this.Width, this.Height);

            // With no image, paints a white box with a light gray outline and the placeholder
            // picture centered; the outline uses Width-1 and Height-1 because DrawRectangle also
            // covers its right and bottom edges.
            if (Image == null)
            {
                e.Graphics.FillRectangle(Brushes.White, drawRectangle);
                Rectangle r2 = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
                e.Graphics.DrawRectangle(new Pen(Color.FromArgb(225, 225, 225)), r2);


                
                Image img = Resources.caja_imagen;
                int x = drawRectangle.X + (drawRectangle.Width - img.Width) / 2;
                int y = drawRectangle.Y + (drawRectangle.Height - img.Height) / 2;
                
                // The placeholder is drawn only when it fits. For example, a 40-pixel-wide picture
                // in a 30-pixel-wide box gives x = -5, so nothing is drawn.
                if (x >= 0 && y >= 0)
                    e.Graphics.DrawImage(img, new Rectangle(x, y, img.Width, img.Height));
            }
            else
                e.Graphics.DrawImage(Image, drawRectangle);

            // The 5-pixel selection border is drawn last so it lies on top of the image or
            // placeholder.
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




        protected override void OnDragOver(DragEventArgs drgevent)
        {
            // A drag carrying an image file is shown as a move; anything else is refused.
            drgevent.Effect = drgevent.Data.GetDataPresent(typeof(ImageFile)) ? DragDropEffects.Move : DragDropEffects.None;

            base.OnDragOver(drgevent);
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            // Only ImageFile data reaches here, because OnDragOver refuses other drags. The
            // full-size image and long file name are stored, then ImageDropped lets the container
            // react before the box repaints.
            ImageFile imageFile = (ImageFile)drgevent.Data.GetData(typeof(ImageFile));

            Image = imageFile.FullSizeImage;
            ImagePath = imageFile.LongFileName;
            
            if (ImageDropped != null)
                ImageDropped(this, EventArgs.Empty);

            base.OnDragDrop(drgevent);

            this.Invalidate();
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
            this.SuspendLayout();
            // 
            // TemplateImageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TemplateImageBox";
            this.DoubleClick += new System.EventHandler(this.TemplateBox_DoubleClick);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TemplateBox_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TemplateBox_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TemplateBox_MouseUp);
            this.ResumeLayout(false);
        }
    }
}
