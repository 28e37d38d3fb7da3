namespace Comun.Expedientes.Pestañas
{
    partial class pnlPestañaContrarios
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

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuContextual = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAlta = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBaja = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuModificar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPrincipal = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAsocAbo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAsocProc = new System.Windows.Forms.ToolStripMenuItem();
            this.menuContextual.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTopExtra
            // 
            this.pnlTopExtra.Location = new System.Drawing.Point(3, 38);
            this.pnlTopExtra.Size = new System.Drawing.Size(659, 0);
            // 
            // pnlBottomExtra
            // 
            this.pnlBottomExtra.Location = new System.Drawing.Point(3, 302);
            this.pnlBottomExtra.Size = new System.Drawing.Size(659, 0);
            // 
            // pnlIndicadores
            // 
            this.pnlIndicadores.Location = new System.Drawing.Point(0, 234);
            // 
            // menuContextual
            // 
            this.menuContextual.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAlta,
            this.mnuBaja,
            this.mnuModificar,
            this.toolStripSeparator1,
            this.mnuPrincipal,
            this.toolStripSeparator2,
            this.mnuAsocAbo,
            this.mnuAsocProc});
            this.menuContextual.Name = "menuContextual";
            this.menuContextual.Size = new System.Drawing.Size(179, 148);
            // 
            // mnuAlta
            // 
            this.mnuAlta.Name = "mnuAlta";
            this.mnuAlta.Size = new System.Drawing.Size(178, 22);
            this.mnuAlta.Text = "Alta Contrario";
            // 
            // mnuBaja
            // 
            this.mnuBaja.Name = "mnuBaja";
            this.mnuBaja.Size = new System.Drawing.Size(178, 22);
            this.mnuBaja.Text = "Baja Contrario";
            // 
            // mnuModificar
            // 
            this.mnuModificar.Name = "mnuModificar";
            this.mnuModificar.Size = new System.Drawing.Size(178, 22);
            this.mnuModificar.Text = "Modificar Contrario";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(175, 6);
            // 
            // mnuPrincipal
            // 
            this.mnuPrincipal.Name = "mnuPrincipal";
            this.mnuPrincipal.Size = new System.Drawing.Size(178, 22);
            this.mnuPrincipal.Text = "Principal";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(175, 6);
            // 
            // mnuAsocAbo
            // 
            this.mnuAsocAbo.Name = "mnuAsocAbo";
            this.mnuAsocAbo.Size = new System.Drawing.Size(178, 22);
            this.mnuAsocAbo.Text = "Asociar Abogado";
            // 
            // mnuAsocProc
            // 
            this.mnuAsocProc.Name = "mnuAsocProc";
            this.mnuAsocProc.Size = new System.Drawing.Size(178, 22);
            this.mnuAsocProc.Text = "Asociar Procurador";
            // 
            // pnlPestañaContrarios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "pnlPestañaContrarios";
            this.Size = new System.Drawing.Size(784, 305);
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
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuPrincipal;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuAsocAbo;
        private System.Windows.Forms.ToolStripMenuItem mnuAsocProc;
    }
}
