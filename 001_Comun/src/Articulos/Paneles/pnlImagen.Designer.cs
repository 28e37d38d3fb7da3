namespace Comun.Articulos.Paneles
{
    partial class pnlImagen
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.mnuImagen = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAñadirNueva = new System.Windows.Forms.ToolStripMenuItem();
            this.menuQuitarSeleccionImagen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnImagen = new System.Windows.Forms.PictureBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.imgFicha = new System.Windows.Forms.PictureBox();
            this.mnuImagen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnImagen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgFicha)).BeginInit();
            this.SuspendLayout();
            // 
            // mnuImagen
            // 
            this.mnuImagen.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAñadirNueva,
            this.menuQuitarSeleccionImagen});
            this.mnuImagen.Name = "mnuImagen";
            this.mnuImagen.Size = new System.Drawing.Size(188, 70);
            // 
            // mnuAñadirNueva
            // 
            this.mnuAñadirNueva.Name = "mnuAñadirNueva";
            this.mnuAñadirNueva.Size = new System.Drawing.Size(187, 22);
            this.mnuAñadirNueva.Text = "Añadir nueva imagen";
            this.mnuAñadirNueva.Click += new System.EventHandler(this.mnuAñadirNueva_Click);
            // 
            // menuQuitarSeleccionImagen
            // 
            this.menuQuitarSeleccionImagen.Name = "menuQuitarSeleccionImagen";
            this.menuQuitarSeleccionImagen.Size = new System.Drawing.Size(187, 22);
            this.menuQuitarSeleccionImagen.Text = "Quitar imagen";
            this.menuQuitarSeleccionImagen.Click += new System.EventHandler(this.menuQuitarSeleccionImagen_Click);
            // 
            // btnImagen
            // 
            this.btnImagen.BackColor = System.Drawing.Color.Transparent;
            this.btnImagen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnImagen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImagen.Image = global::Comun.Properties.Resources.camaraconfondo;
            this.btnImagen.Location = new System.Drawing.Point(0, 95);
            this.btnImagen.Name = "btnImagen";
            this.btnImagen.Size = new System.Drawing.Size(24, 24);
            this.btnImagen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnImagen.TabIndex = 1;
            this.btnImagen.TabStop = false;
            this.toolTip1.SetToolTip(this.btnImagen, "Seleccionar Imagen");
            this.btnImagen.Click += new System.EventHandler(this.btnImagen_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog";
            // 
            // imgFicha
            // 
            this.imgFicha.BackColor = System.Drawing.SystemColors.Window;
            this.imgFicha.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.imgFicha.Location = new System.Drawing.Point(0, 0);
            this.imgFicha.Name = "imgFicha";
            this.imgFicha.Size = new System.Drawing.Size(110, 120);
            this.imgFicha.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgFicha.TabIndex = 0;
            this.imgFicha.TabStop = false;
            // 
            // pnlImagen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.btnImagen);
            this.Controls.Add(this.imgFicha);
            this.Name = "pnlImagen";
            this.Size = new System.Drawing.Size(110, 119);
            this.mnuImagen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnImagen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgFicha)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox imgFicha;
        private System.Windows.Forms.PictureBox btnImagen;
        private System.Windows.Forms.ContextMenuStrip mnuImagen;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripMenuItem mnuAñadirNueva;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ToolStripMenuItem menuQuitarSeleccionImagen;
    }
}
