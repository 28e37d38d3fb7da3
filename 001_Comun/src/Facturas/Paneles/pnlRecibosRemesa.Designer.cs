namespace Comun.Facturas.Paneles
{
    partial class pnlRecibosRemesa
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Libera los recursos que se estén utilizando.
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
            this.mnuOpciones = new System.Windows.Forms.ContextMenuStrip();
            this.mnuIrAFicha = new System.Windows.Forms.ToolStripMenuItem();
            this.exportarRecibosAExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTopExtra
            // 
            this.pnlTopExtra.Location = new System.Drawing.Point(0, 34);
            this.pnlTopExtra.Size = new System.Drawing.Size(665, 0);
            // 
            // pnlBottomExtra
            // 
            this.pnlBottomExtra.Size = new System.Drawing.Size(665, 0);
            // 
            // mnuOpciones
            // 
            this.mnuOpciones.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuIrAFicha,
            this.exportarRecibosAExcelToolStripMenuItem});
            this.mnuOpciones.Name = "mnuOpciones";
            this.mnuOpciones.Size = new System.Drawing.Size(202, 70);
            // 
            // mnuIrAFicha
            // 
            this.mnuIrAFicha.Name = "mnuIrAFicha";
            this.mnuIrAFicha.Size = new System.Drawing.Size(201, 22);
            this.mnuIrAFicha.Text = "Ir a Ficha";
            this.mnuIrAFicha.Click += new System.EventHandler(this.mnuIrAFicha_Click);
            // 
            // exportarRecibosAExcelToolStripMenuItem
            // 
            this.exportarRecibosAExcelToolStripMenuItem.Name = "exportarRecibosAExcelToolStripMenuItem";
            this.exportarRecibosAExcelToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.exportarRecibosAExcelToolStripMenuItem.Text = "Exportar Recibos a Excel";
            this.exportarRecibosAExcelToolStripMenuItem.Click += new System.EventHandler(this.exportarTodoAExcelToolStripMenuItem_Click);
            // 
            // pnlRecibosRemesa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "pnlRecibosRemesa";
            this.Controls.SetChildIndex(this.pnlTopExtra, 0);
            this.Controls.SetChildIndex(this.pnlBottomExtra, 0);
            this.mnuOpciones.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ContextMenuStrip mnuOpciones;
        private System.Windows.Forms.ToolStripMenuItem mnuIrAFicha;
        private System.Windows.Forms.ToolStripMenuItem exportarRecibosAExcelToolStripMenuItem;
    }
}
