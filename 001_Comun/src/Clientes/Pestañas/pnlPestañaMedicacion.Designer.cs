namespace Comun.Clientes.Pestañas
{
    partial class pnlPestañaMedicacion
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
            this.SuspendLayout();
            // 
            // pnlPestañaMedicacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "pnlPestañaMedicacion";
            this.Size = new System.Drawing.Size(784, 294);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
