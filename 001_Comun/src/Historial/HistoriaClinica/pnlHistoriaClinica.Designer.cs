namespace Comun.Historial.HistoriaClinica
{
    partial class pnlHistoriaClinica
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mnuOpcionesRejilla = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAltaHistoria = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBajaHistoria = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuModificarHistoria = new System.Windows.Forms.ToolStripMenuItem();
            this.separadorBuscar = new System.Windows.Forms.ToolStripSeparator();
            this.mnuBuscar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcionesRejilla.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlNotas
            // 
            this.pnlNotas.Views.SimpleView.Padding = new System.Windows.Forms.Padding(0);
            // 
            // mnuOpcionesRejilla
            // 
            this.mnuOpcionesRejilla.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAltaHistoria,
            this.mnuBajaHistoria,
            this.mnuModificarHistoria,
            this.separadorBuscar,
            this.mnuBuscar});
            this.mnuOpcionesRejilla.Name = "mnuOpcionesRejilla";
            this.mnuOpcionesRejilla.Size = new System.Drawing.Size(209, 98);
            this.mnuOpcionesRejilla.Opening += new System.ComponentModel.CancelEventHandler(this.mnuOpcionesRejilla_Opening);
            // 
            // mnuAltaHistoria
            // 
            this.mnuAltaHistoria.Name = "mnuAltaHistoria";
            this.mnuAltaHistoria.Size = new System.Drawing.Size(208, 22);
            this.mnuAltaHistoria.Text = "Alta Historia Clínica";
            this.mnuAltaHistoria.Click += new System.EventHandler(this.mnuAltaHistoria_Click);
            // 
            // mnuBajaHistoria
            // 
            this.mnuBajaHistoria.Name = "mnuBajaHistoria";
            this.mnuBajaHistoria.Size = new System.Drawing.Size(208, 22);
            this.mnuBajaHistoria.Text = "Baja Historia Clínica";
            this.mnuBajaHistoria.Click += new System.EventHandler(this.mnuBajaHistoria_Click);
            // 
            // mnuModificarHistoria
            // 
            this.mnuModificarHistoria.Name = "mnuModificarHistoria";
            this.mnuModificarHistoria.Size = new System.Drawing.Size(208, 22);
            this.mnuModificarHistoria.Text = "Modificar Historia Clínica";
            this.mnuModificarHistoria.Click += new System.EventHandler(this.mnuModificarHistoria_Click);
            // 
            // separadorBuscar
            // 
            this.separadorBuscar.Name = "separadorBuscar";
            this.separadorBuscar.Size = new System.Drawing.Size(205, 6);
            // 
            // mnuBuscar
            // 
            this.mnuBuscar.Name = "mnuBuscar";
            this.mnuBuscar.Size = new System.Drawing.Size(208, 22);
            this.mnuBuscar.Text = "Buscar";
            this.mnuBuscar.Click += new System.EventHandler(this.mnuBuscar_Click);
            // 
            // pnlHistoriaClinica
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "pnlHistoriaClinica";
            this.Controls.SetChildIndex(this.pnlTopExtra, 0);
            this.Controls.SetChildIndex(this.pnlBottomExtra, 0);
            this.Controls.SetChildIndex(this.pnlVistaRejilla, 0);
            this.mnuOpcionesRejilla.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.ContextMenuStrip mnuOpcionesRejilla;
        private System.Windows.Forms.ToolStripMenuItem mnuAltaHistoria;
        private System.Windows.Forms.ToolStripMenuItem mnuBajaHistoria;
        private System.Windows.Forms.ToolStripMenuItem mnuModificarHistoria;
        private System.Windows.Forms.ToolStripSeparator separadorBuscar;
        private System.Windows.Forms.ToolStripMenuItem mnuBuscar;
    }
}
