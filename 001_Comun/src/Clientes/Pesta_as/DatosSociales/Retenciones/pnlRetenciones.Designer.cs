namespace Comun.Clientes.Pestañas.DatosSociales.Retenciones
{
    public partial class pnlRetenciones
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
            this.SuspendLayout();
            // 
            // pnlRetenciones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "pnlRetenciones";
            PKType = PrimaryKeysEnum.TieneDosPK;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
