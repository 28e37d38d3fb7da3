namespace Comun.Historial
{
    partial class pnlSegexpClientes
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
            // pnlSegexpClientes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "pnlSegexpClientes";
            this.Controls.SetChildIndex(this.pnlTopExtra, 0);
            this.Controls.SetChildIndex(this.pnlBottomExtra, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
