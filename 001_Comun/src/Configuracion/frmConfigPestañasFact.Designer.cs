namespace Comun.Configuracion
{
    partial class frmConfigPestañasFact
    {
        private System.ComponentModel.IContainer components = null;

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            this.panelTop.SuspendLayout();
            this.pnlprincipal.SuspendLayout();
            this.BasicContainer.SuspendLayout();
            this.CustomContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnIzqTodos
            // 
            this.btnIzqTodos.FlatAppearance.BorderSize = 0;
            this.btnIzqTodos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnIzqTodos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(130, 130, 130);
            // 
            // btnDerTodos
            // 
            this.btnDerTodos.FlatAppearance.BorderSize = 0;
            this.btnDerTodos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnDerTodos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(130, 130, 130);
            // 
            // btnIzq
            // 
            this.btnIzq.FlatAppearance.BorderSize = 0;
            this.btnIzq.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnIzq.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(130, 130, 130);
            // 
            // btnDer
            // 
            this.btnDer.FlatAppearance.BorderSize = 0;
            this.btnDer.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnDer.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(130, 130, 130);
            // 
            // frmConfigPestañasFact
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 541);
            this.Name = "frmConfigPestañasFact";
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.pnlprincipal.ResumeLayout(false);
            this.pnlprincipal.PerformLayout();
            this.BasicContainer.ResumeLayout(false);
            this.CustomContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
