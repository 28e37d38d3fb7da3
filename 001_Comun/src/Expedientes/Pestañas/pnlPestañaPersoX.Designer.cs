namespace Comun.Expedientes.Pestañas
{
    partial class pnlPestañaPersoX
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuContextual = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAlta = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBaja = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuModificar = new System.Windows.Forms.ToolStripMenuItem();
            this.menuContextual.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottomExtra
            // 
            this.pnlBottomExtra.Location = new System.Drawing.Point(3, 173);
            // 
            // pnlIndicadores
            // 
            this.pnlIndicadores.Location = new System.Drawing.Point(0, 105);
            // 
            // menuContextual
            // 
            this.menuContextual.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAlta,
            this.mnuBaja,
            this.mnuModificar});
            this.menuContextual.Name = "menuContextual";
            this.menuContextual.Size = new System.Drawing.Size(153, 92);
            // 
            // mnuAlta
            // 
            this.mnuAlta.Name = "mnuAlta";
            this.mnuAlta.Size = new System.Drawing.Size(152, 22);
            this.mnuAlta.Text = "Alta {0}";
            // 
            // mnuBaja
            // 
            this.mnuBaja.Name = "mnuBaja";
            this.mnuBaja.Size = new System.Drawing.Size(152, 22);
            this.mnuBaja.Text = "Baja {0}";
            // 
            // mnuModificar
            // 
            this.mnuModificar.Name = "mnuModificar";
            this.mnuModificar.Size = new System.Drawing.Size(152, 22);
            this.mnuModificar.Text = "Modificar {0}";
            // 
            // pnlPestañaPersoX
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "pnlPestañaPersoX";
            this.Size = new System.Drawing.Size(784, 176);
            this.Controls.SetChildIndex(this.pnlTopExtra, 0);
            this.Controls.SetChildIndex(this.pnlBottomExtra, 0);
            this.menuContextual.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip menuContextual;
        private System.Windows.Forms.ToolStripMenuItem mnuAlta;
        private System.Windows.Forms.ToolStripMenuItem mnuBaja;
        private System.Windows.Forms.ToolStripMenuItem mnuModificar;
    }
}
