namespace Comun.Expedientes.Pestañas.Predefinidos
{
    partial class pnlTareasRelacionadasExp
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
            // pnlTopExtra
            // 
            this.pnlTopExtra.Size = new System.Drawing.Size(679, 0);
            // 
            // pnlBottomExtra
            // 
            this.pnlBottomExtra.Location = new System.Drawing.Point(3, 278);
            this.pnlBottomExtra.Size = new System.Drawing.Size(679, 0);
            // 
            // pnlIndicadores
            // 
            this.pnlIndicadores.Location = new System.Drawing.Point(0, 210);
            this.pnlIndicadores.Size = new System.Drawing.Size(560, 30);
            // 
            // pnlTareasRelacionadasExp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.elementoEliminar = "Modalidad Cobro";
            this.Name = "pnlModalidadesCobroExp";
            this.Size = new System.Drawing.Size(685, 281);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
