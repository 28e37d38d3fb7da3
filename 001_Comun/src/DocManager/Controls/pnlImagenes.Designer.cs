namespace Comun.DocManager.Controls
{
    partial class pnlImagenes
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel BotoneraPanel;
        private System.Windows.Forms.PictureBox btnConfiguracion;
        private System.Windows.Forms.PictureBox btnImprimir;
        private DevExpress.XtraBars.Ribbon.GalleryControl ImageGallery;
        private DevExpress.XtraBars.Ribbon.GalleryControlClient galleryControlClient1;
        private DevExpress.XtraBars.Ribbon.GalleryDropDown galleryDropDown1;
        private System.Windows.Forms.Panel panelSeparador;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.BotoneraPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.btnConfiguracion = new System.Windows.Forms.PictureBox();
            this.btnImprimir = new System.Windows.Forms.PictureBox();
            this.ImageGallery = new DevExpress.XtraBars.Ribbon.GalleryControl();
            this.galleryControlClient1 = new DevExpress.XtraBars.Ribbon.GalleryControlClient();
            this.galleryDropDown1 = new DevExpress.XtraBars.Ribbon.GalleryDropDown(this.components);
            this.panelSeparador = new System.Windows.Forms.Panel();
            this.BotoneraPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnImprimir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageGallery)).BeginInit();
            this.ImageGallery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.galleryDropDown1)).BeginInit();
            this.SuspendLayout();
            // 
            // BotoneraPanel
            // 
            this.BotoneraPanel.BackColor = System.Drawing.Color.White;
            this.BotoneraPanel.Controls.Add(this.btnConfiguracion);
            this.BotoneraPanel.Controls.Add(this.btnImprimir);
            this.BotoneraPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.BotoneraPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.BotoneraPanel.Location = new System.Drawing.Point(0, 3);
            this.BotoneraPanel.Name = "BotoneraPanel";
            this.BotoneraPanel.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.BotoneraPanel.Size = new System.Drawing.Size(428, 34);
            this.BotoneraPanel.TabIndex = 1;
            // 
            // btnConfiguracion
            // 
            this.btnConfiguracion.BackColor = System.Drawing.Color.White;
            this.btnConfiguracion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfiguracion.Image = global::Comun.Properties.Resources.configuración;
            this.btnConfiguracion.Location = new System.Drawing.Point(401, 6);
            this.btnConfiguracion.Name = "btnConfiguracion";
            this.btnConfiguracion.Size = new System.Drawing.Size(24, 24);
            this.btnConfiguracion.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnConfiguracion.TabIndex = 34;
            this.btnConfiguracion.TabStop = false;
            this.btnConfiguracion.Click += new System.EventHandler(this.btnConfiguracion_Click);
            // 
            // btnImprimir
            // 
            this.btnImprimir.BackColor = System.Drawing.Color.White;
            this.btnImprimir.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImprimir.Image = global::Comun.Properties.Resources.imprimir_doc;
            this.btnImprimir.Location = new System.Drawing.Point(371, 6);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(24, 24);
            this.btnImprimir.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnImprimir.TabIndex = 35;
            this.btnImprimir.TabStop = false;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // ImageGallery
            // 
            this.ImageGallery.Controls.Add(this.galleryControlClient1);
            this.ImageGallery.DesignGalleryGroupIndex = 0;
            this.ImageGallery.DesignGalleryItemIndex = 0;
            this.ImageGallery.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // 
            // 
            this.ImageGallery.Gallery.AutoFitColumns = false;
            this.ImageGallery.Gallery.AutoSize = DevExpress.XtraBars.Ribbon.GallerySizeMode.Vertical;
            this.ImageGallery.Gallery.BackColor = System.Drawing.Color.White;
            this.ImageGallery.Gallery.ColumnCount = 3;
            this.ImageGallery.Gallery.ItemImageLayout = DevExpress.Utils.Drawing.ImageLayoutMode.ZoomInside;
            this.ImageGallery.Gallery.ShowGroupCaption = false;
            this.ImageGallery.Gallery.ShowScrollBar = DevExpress.XtraBars.Ribbon.Gallery.ShowScrollBar.Auto;
            this.ImageGallery.Location = new System.Drawing.Point(0, 37);
            this.ImageGallery.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.ImageGallery.Name = "ImageGallery";
            this.ImageGallery.Size = new System.Drawing.Size(428, 339);
            this.ImageGallery.TabIndex = 2;
            this.ImageGallery.Resize += new System.EventHandler(this.ImageGallery_Resize);
            // 
            // galleryControlClient1
            // 
            this.galleryControlClient1.GalleryControl = this.ImageGallery;
            this.galleryControlClient1.Location = new System.Drawing.Point(2, 2);
            this.galleryControlClient1.Size = new System.Drawing.Size(424, 335);
            // 
            // galleryDropDown1
            // 
            this.galleryDropDown1.Manager = null;
            this.galleryDropDown1.Name = "galleryDropDown1";
            // 
            // panelSeparador
            // 
            this.panelSeparador.BackColor = System.Drawing.Color.YellowGreen;
            this.panelSeparador.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSeparador.Location = new System.Drawing.Point(0, 0);
            this.panelSeparador.Name = "panelSeparador";
            this.panelSeparador.Size = new System.Drawing.Size(428, 3);
            this.panelSeparador.TabIndex = 36;
            // 
            // pnlImagenes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Red;
            this.Controls.Add(this.ImageGallery);
            this.Controls.Add(this.BotoneraPanel);
            this.Controls.Add(this.panelSeparador);
            this.Name = "pnlImagenes";
            this.Size = new System.Drawing.Size(428, 376);
            this.Load += new System.EventHandler(this.pnlImageGrid_Load);
            this.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.pnlImagenes_ControlRemoved);
            this.BotoneraPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnImprimir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageGallery)).EndInit();
            this.ImageGallery.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.galleryDropDown1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
