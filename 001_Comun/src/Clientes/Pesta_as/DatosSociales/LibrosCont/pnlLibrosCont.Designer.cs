namespace Comun.Clientes.Pestañas.DatosSociales.LibrosCont
{
    public partial class pnlLibrosCont
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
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
            // pnlLibrosCont
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "pnlLibrosCont";
            PKType = PrimaryKeysEnum.TieneDosPK;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
