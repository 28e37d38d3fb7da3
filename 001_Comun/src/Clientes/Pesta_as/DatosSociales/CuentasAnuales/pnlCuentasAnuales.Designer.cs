namespace Comun.Clientes.Pestañas.DatosSociales.CuentasAnuales
{
    public partial class pnlCuentasAnuales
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
            // pnlCuentasAnuales
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "pnlCuentasAnuales";
            PKType = PrimaryKeysEnum.TieneDosPK;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
