/*
 * Hosts a TemplatePanel as a page inside a scrollable area and keeps it sized and centered for the
 * current zoom. Most public members forward to the panel. The panel's ImageOpened, ImageAdded,
 * TextStyleChanged and TemplateModified events are raised again with this box as sender. Zoom
 * changes from the property, the mouse wheel or zoomIn/zoomOut all end in calculateDimensions,
 * which resets scrolling and recomputes the page rectangle from the screen DPI. Ctrl+Z and Ctrl+Y
 * map to the panel's undo and redo.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.XtraPrinting;

using Controles;
using Comun.Properties;
using Modelo;
using Modelo.Entidades;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using Controles.Images;
using DevExpress.XtraPrintingLinks;

namespace Comun.Templates
{
    public class OuterTemplateBox : UserControl
    {
        private TemplatePanel templatePanel;
        private System.Windows.Forms.Panel panelBottom;
        /// <summary>
        /// Fills the control and holds both templatePanel and panelBottom, so it supplies the
        /// scroll bars when the page is larger than the view.
        /// </summary>
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private System.ComponentModel.IContainer components = null;

        public delegate void OpenImageEventHandler(object source, OpenImageEventArgs e);
        public delegate void ImageAddedEventHandler(object source, OpenImageEventArgs e);
        public delegate void TextStyleChangedEventHandler(object source, TextStyleEventArgs e);

        public int numEmpresa 
        { 
            get { return templatePanel.numEmpresa; }
            set { templatePanel.numEmpresa = value; }
        }
        public string instancia
        { 
            get { return templatePanel.instancia; }
            set { templatePanel.instancia = value; }
        }

        public int Zoom 
        { 
            get { return templatePanel.Zoom; }
            // Setting Zoom lays the page out again right away, so callers need no separate refresh
            // after changing it.
            set { templatePanel.Zoom = value; calculateDimensions(); }
        }

        public bool HasChanges
        {
            get { return templatePanel.HasChanges; }            
        }

        public bool ShowImages
        {
            get { return templatePanel.ShowImages; }
            set { templatePanel.ShowImages = value; }
        }

        public int IdPlantilla
        {
            get { return templatePanel.IdPlantilla; }
            set { templatePanel.IdPlantilla = value; }
        }


        public event OpenImageEventHandler ImageOpened;
        public event ImageAddedEventHandler ImageAdded;
        public event TextStyleChangedEventHandler TextStyleChanged;
        public event EventHandler TemplateModified;


        public OuterTemplateBox()
        {
            InitializeComponent();
        }

        private void OuterTemplateBox_Resize(object sender, EventArgs e)
        {
            calculateDimensions();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            mouseWheel(e);
        }


        /// <summary>
        /// Keeps the current scroll position when a child gets focus; by default the container
        /// scrolls to bring the focused control into view, which would make the page jump when it
        /// is clicked.
        /// </summary>
        protected override System.Drawing.Point ScrollToControl(System.Windows.Forms.Control activeControl)
        {
                return this.DisplayRectangle.Location;           
        }


        /// <summary>
        /// Re-raises the panel's event with this box as sender, so subscribers only deal with the
        /// outer control; ImageAdded, TemplateModified and TextStyleChanged follow the same
        /// pattern.
        /// </summary>
        void templatePanel_ImageOpened(object source, OpenImageEventArgs e)
        {
            if (ImageOpened != null)
                ImageOpened(this, e);
        }


        /// <summary>
        /// Both checks run before the base call, so Ctrl+Z and Ctrl+Y trigger undo and redo and
        /// then still go on to the normal key handling.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.Z)
                undo();

            if (e.Control && e.KeyCode == Keys.Y)
                redo();

            base.OnKeyDown(e);
        }

        void templatePanel_ImageAdded(object sender, OpenImageEventArgs e)
        {
            if (ImageAdded != null)
                ImageAdded(this, e);
        }

        void templatePanel_TemplateModified(object sender, EventArgs e)
        {
            if (TemplateModified != null)
                TemplateModified(this, EventArgs.Empty);
        }

        private void btnPanelImagen_Click(object sender, EventArgs e)
        {
            templatePanel.addPanel("imagen");
        }

        private void btnPanelTexto_Click(object sender, EventArgs e)
        {
            templatePanel.addPanel("texto");
        }

        /// <summary>
        /// Gives the panel focus when it is clicked, so keyboard input goes to the page being
        /// edited.
        /// </summary>
        private void templatePanel_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.ActiveControl != templatePanel)
                this.ActiveControl = templatePanel;
        }

        void templatePanel_TextStyleChanged(object source, TextStyleEventArgs e)
        {
            if (TextStyleChanged != null)
                TextStyleChanged(this, e);
        }


        /// <summary>
        /// Computes an A4 page (8.27 by 11.69 inches) in pixels from the DPI and zoom, then centers
        /// it. At 96 dpi and zoom 100, W = 8.27*96 = 793.92, rounded to 794. H = 11.69*96 =
        /// 1122.24, rounded to 1122, minus 20 for the margins, giving 1102.
        /// </summary>
        private void calculateDimensions()
        {
            // Scroll positions go back to zero first so the locations set below are measured from
            // the top-left of the content and not from a scrolled view.
            xtraScrollableControl1.VerticalScroll.Value = 0;
            xtraScrollableControl1.HorizontalScroll.Value = 0;


            int margin = 10;
            int W = Convert.ToInt32(8.27f * TemplateDataManager.DpiX * Zoom / 100);
            int H = Convert.ToInt32(11.69f * TemplateDataManager.DpiY * Zoom / 100) - margin * 2;


            int x = margin;
            int y = margin;
            int H2 = Height - y;

            // Centers horizontally only when the page fits; otherwise it stays at the left margin
            // and the scroll bar covers the rest. For Width 1000 and W 794, x = 103.
            if (W < Width)
                x = (Width - W) / 2;

            // Vertical centering uses the height below the top margin; a page taller than that
            // stays 10 pixels from the top.
            if (H < H2)
                y += (H2 - H) / 2;


            VerticalScroll.Value = 0;
            HorizontalScroll.Value = 0;
            templatePanel.Location = new Point(x, y);
            templatePanel.Size = new System.Drawing.Size(W, H);
            // The bottom strip sits one margin below the page and is as wide as it, so the scroll
            // range includes a gap under the page.
            panelBottom.Size = new System.Drawing.Size(W, margin);
            panelBottom.Location = new Point(x, y + H + margin);

            Update();
            Invalidate();

            // Processes pending messages so the new layout is painted before control returns to
            // the caller.
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Each wheel event changes zoom by one percent, kept between 20 and 400; a step past
        /// either end is ignored. The Zoom setter already lays the page out, and the
        /// calculateDimensions call at the end repeats that after the base handler has run.
        /// </summary>
        private void mouseWheel(MouseEventArgs e)
        {
            if (e.Delta > 0)
            {
                if (Zoom < 400)
                {
                    Zoom += 1;
                }
            }
            else if (e.Delta < 1)
                if (Zoom > 20)
                {
                    Zoom -= 1;
                }

            base.OnMouseWheel(e);

            calculateDimensions();
        }


        public string createPdf()
        {
            return templatePanel.createPdf();
        }

        public void print()
        {
            templatePanel.print();
        }

        public Image getImage()
        {
            return templatePanel.getImage();
        }


        public void undo()
        {
            templatePanel.undo();                 
        }

        public void redo()
        {
            templatePanel.redo();
        }

        public void save()
        {
            templatePanel.save();
        }


        /// <summary>
        /// Steps of 20 percent. Once zoom is above 300 nothing happens, but 300 still goes to 320,
        /// so 320 is the highest value this method produces (100 goes to 120).
        /// </summary>
        public void zoomIn()
        {
            if (templatePanel.Zoom > 300)
                return;

            templatePanel.Zoom += 20;

            calculateDimensions();
        }

        /// <summary>
        /// Mirror of zoomIn: below 40 nothing happens, while 40 goes to 20, the lowest value this
        /// method produces.
        /// </summary>
        public void zoomOut()
        {
            if (templatePanel.Zoom < 40)
                return;

            templatePanel.Zoom -= 20;

            calculateDimensions();
        }



        public void reloadImages()
        {
            templatePanel.reloadImages();
        }

        /// <summary>
        /// The strings "texto", "imagen" and "logo" select which kind of box the panel adds; the
        /// button click handlers above pass the same strings.
        /// </summary>
        public void createTextBox()
        {
            templatePanel.addPanel("texto");
        }

        public void createImageBox()
        {
            templatePanel.addPanel("imagen");
        }

        public void createLogoBox()
        {
            templatePanel.addPanel("logo");
        }

        public void delete()
        {
            templatePanel.delete();
        }

        public void setStyle(TextStyle textStyle)
        {
            templatePanel.setStyle(textStyle);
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
            this.panelBottom = new System.Windows.Forms.Panel();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.templatePanel = new TemplatePanel();
            this.xtraScrollableControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.Location = new System.Drawing.Point(3, 1097);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(794, 25);
            this.panelBottom.TabIndex = 4;
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Controls.Add(this.panelBottom);
            this.xtraScrollableControl1.Controls.Add(this.templatePanel);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new System.Drawing.Size(800, 1130);
            this.xtraScrollableControl1.TabIndex = 5;
            // 
            // templatePanel
            // 
            this.templatePanel.AllowDrop = true;
            this.templatePanel.BackColor = System.Drawing.Color.White;
            this.templatePanel.IdPlantilla = 0;
            this.templatePanel.Location = new System.Drawing.Point(3, 3);
            this.templatePanel.Name = "templatePanel";
            this.templatePanel.ShowImages = false;
            this.templatePanel.Size = new System.Drawing.Size(794, 1093);
            this.templatePanel.TabIndex = 0;
            this.templatePanel.Zoom = 100;
            this.templatePanel.ImageOpened += new TemplatePanel.OpenImageEventHandler(this.templatePanel_ImageOpened);
            this.templatePanel.TemplateModified += new System.EventHandler(this.templatePanel_TemplateModified);
            this.templatePanel.ImageAdded += new TemplatePanel.ImageAddedEventHandler(this.templatePanel_ImageAdded);
            this.templatePanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.templatePanel_MouseDown);
            this.templatePanel.TextStyleChanged += new TemplatePanel.TextStyleChangedEventHandler(this.templatePanel_TextStyleChanged);
            // 
            // OuterTemplateBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.Controls.Add(this.xtraScrollableControl1);
            this.Name = "OuterTemplateBox";
            this.Size = new System.Drawing.Size(800, 1130);
            this.Resize += new System.EventHandler(this.OuterTemplateBox_Resize);
            this.xtraScrollableControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
