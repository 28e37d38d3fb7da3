namespace Comun.Expedientes.Pestañas
{
    partial class pnlPestañaEmbargos
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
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
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlResumen = new System.Windows.Forms.Panel();
            this.pnlResumenEjecucion = new Comun.Expedientes.Paneles.pnlResumenEjecucion();
            this.menuContextual = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAlta = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBaja = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuModificar = new System.Windows.Forms.ToolStripMenuItem();

            this.pnlTopExtra.SuspendLayout();
            this.pnlResumen.SuspendLayout();
            this.menuContextual.SuspendLayout();
            this.SuspendLayout();

            // 
            // pnlTopExtra
            // 
            this.pnlTopExtra.Controls.Add(this.pnlResumen);
            this.pnlTopExtra.Size = new System.Drawing.Size(776, 110);

            // 
            // pnlBottomExtra
            // 
            this.pnlBottomExtra.Location = new System.Drawing.Point(3, 302);
            this.pnlBottomExtra.Size = new System.Drawing.Size(657, 0);
            this.pnlIndicadores.Size = new System.Drawing.Size(657, 30);

            // 
            // pnlResumen
            // 
            this.pnlResumen.AutoSize = true;
            this.pnlResumen.BackColor = System.Drawing.Color.White;
            this.pnlResumen.Controls.Add(this.pnlResumenEjecucion);
            this.pnlResumen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlResumen.Location = new System.Drawing.Point(0, 0);
            this.pnlResumen.Name = "pnlResumen";
            this.pnlResumen.Size = new System.Drawing.Size(776, 110);
            this.pnlResumen.TabIndex = 0;
            // 
            // pnlResumenEjecucion
            // 
            this.pnlResumenEjecucion.AutoSize = true;
            this.pnlResumenEjecucion.BackColor = System.Drawing.Color.White;
            this.pnlResumenEjecucion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlResumenEjecucion.Location = new System.Drawing.Point(0, 0);
            this.pnlResumenEjecucion.MaximumSize = new System.Drawing.Size(0, 110);
            this.pnlResumenEjecucion.MinimumSize = new System.Drawing.Size(0, 110);
            this.pnlResumenEjecucion.Name = "pnlResumenEjecucion";
            this.pnlResumenEjecucion.Size = new System.Drawing.Size(776, 110);
            this.pnlResumenEjecucion.TabIndex = 0;
            // 
            // menuContextual
            // 
            this.menuContextual.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAlta,
            this.mnuBaja,
            this.mnuModificar});
            this.menuContextual.Name = "menuContextual";
            this.menuContextual.Size = new System.Drawing.Size(177, 70);
            // 
            // mnuAlta
            // 
            this.mnuAlta.Name = "mnuAlta";
            this.mnuAlta.Size = new System.Drawing.Size(176, 22);
            this.mnuAlta.Text = "Alta Embargo";
            // 
            // mnuBaja
            // 
            this.mnuBaja.Name = "mnuBaja";
            this.mnuBaja.Size = new System.Drawing.Size(176, 22);
            this.mnuBaja.Text = "Baja Embargo";
            // 
            // mnuModificar
            // 
            this.mnuModificar.Name = "mnuModificar";
            this.mnuModificar.Size = new System.Drawing.Size(176, 22);
            this.mnuModificar.Text = "Modificar Embargo";

            // 
            // pnlPestañaEmbargos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "pnlPestañaEmbargos";
            this.Size = new System.Drawing.Size(782, 305);
            this.pnlTopExtra.ResumeLayout(false);
            this.pnlTopExtra.PerformLayout();
            this.pnlResumen.ResumeLayout(false);
            this.pnlResumen.PerformLayout();
            this.menuContextual.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlResumen;
        private Paneles.pnlResumenEjecucion pnlResumenEjecucion;
        private System.Windows.Forms.ContextMenuStrip menuContextual;
        private System.Windows.Forms.ToolStripMenuItem mnuAlta;
        private System.Windows.Forms.ToolStripMenuItem mnuBaja;
        private System.Windows.Forms.ToolStripMenuItem mnuModificar;
    }
}
