namespace Comun.Articulos.Paneles
{
    partial class pnlDatosGenerales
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
            this.pnlCabecera = new System.Windows.Forms.Panel();
            this.lblArticulo = new System.Windows.Forms.Label();
            this.pnlContenedorImagen = new System.Windows.Forms.Panel();
            this.pnlFilasDatos = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlImagen = new pnlImagen();
            this.pnlCabecera.SuspendLayout();
            this.pnlContenedorImagen.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCabecera
            // 
            this.pnlCabecera.Controls.Add(this.lblArticulo);
            this.pnlCabecera.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCabecera.Location = new System.Drawing.Point(0, 0);
            this.pnlCabecera.Name = "pnlCabecera";
            this.pnlCabecera.Size = new System.Drawing.Size(942, 35);
            this.pnlCabecera.TabIndex = 0;
            // 
            // lblArticulo
            // 
            this.lblArticulo.AutoSize = true;
            this.lblArticulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblArticulo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblArticulo.Location = new System.Drawing.Point(16, 12);
            this.lblArticulo.Name = "lblArticulo";
            this.lblArticulo.Size = new System.Drawing.Size(70, 20);
            this.lblArticulo.TabIndex = 0;
            this.lblArticulo.Text = "Artículo";
            // 
            // pnlContenedorImagen
            // 
            this.pnlContenedorImagen.Controls.Add(this.pnlImagen);
            this.pnlContenedorImagen.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlContenedorImagen.Location = new System.Drawing.Point(0, 35);
            this.pnlContenedorImagen.Name = "pnlContenedorImagen";
            this.pnlContenedorImagen.Size = new System.Drawing.Size(133, 295);
            this.pnlContenedorImagen.TabIndex = 0;
            this.pnlContenedorImagen.Visible = false;
            // 
            // pnlFilasDatos
            // 
            this.pnlFilasDatos.AutoScroll = true;
            this.pnlFilasDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFilasDatos.Location = new System.Drawing.Point(133, 35);
            this.pnlFilasDatos.Name = "pnlFilasDatos";
            this.pnlFilasDatos.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.pnlFilasDatos.Size = new System.Drawing.Size(809, 295);
            this.pnlFilasDatos.TabIndex = 1;
            this.pnlFilasDatos.TabStop = true;
            // 
            // pnlImagen
            // 
            this.pnlImagen.BackColor = System.Drawing.SystemColors.Window;
            this.pnlImagen.Location = new System.Drawing.Point(20, 7);
            this.pnlImagen.Name = "pnlImagen";
            this.pnlImagen.Size = new System.Drawing.Size(110, 161);
            this.pnlImagen.TabIndex = 0;
            // 
            // pnlDatosGenerales
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pnlFilasDatos);
            this.Controls.Add(this.pnlContenedorImagen);
            this.Controls.Add(this.pnlCabecera);
            this.Name = "pnlDatosGenerales";
            this.Size = new System.Drawing.Size(942, 330);
            this.pnlCabecera.ResumeLayout(false);
            this.pnlCabecera.PerformLayout();
            this.pnlContenedorImagen.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private pnlImagen pnlImagen;
        private System.Windows.Forms.Panel pnlCabecera;
        private System.Windows.Forms.Panel pnlContenedorImagen;
        private System.Windows.Forms.Label lblArticulo;
        private System.Windows.Forms.FlowLayoutPanel pnlFilasDatos;
    }
}
