namespace Comun.Configuracion
{
    public partial class frmConfigPestañasTimeReport
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.BasicContainer.SuspendLayout();
            this.pnlprincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // CustomContainer
            // 
            this.CustomContainer.BackColor = System.Drawing.SystemColors.Control;
            this.CustomContainer.Size = new System.Drawing.Size(569, 10);
            this.CustomContainer.Visible = true;
            // 
            // BasicContainer
            // 
            this.BasicContainer.Location = new System.Drawing.Point(0, 10);
            this.BasicContainer.Size = new System.Drawing.Size(569, 345);
            // 
            // lblDisponibles
            // 
            this.lblDisponibles.Size = new System.Drawing.Size(128, 13);
            this.lblDisponibles.Text = "Pestañas Disponibles";
            // 
            // btnDer
            // 
            this.btnDer.FlatAppearance.BorderSize = 0;
            this.btnDer.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnDer.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            // 
            // btnIzqTodos
            // 
            this.btnIzqTodos.FlatAppearance.BorderSize = 0;
            this.btnIzqTodos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnIzqTodos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnIzqTodos.Location = new System.Drawing.Point(262, 282);
            // 
            // lblSeleccionadas
            // 
            this.lblSeleccionadas.Size = new System.Drawing.Size(106, 13);
            this.lblSeleccionadas.Text = "Pestañas Visibles";
            // 
            // btnDerTodos
            // 
            this.btnDerTodos.FlatAppearance.BorderSize = 0;
            this.btnDerTodos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnDerTodos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnDerTodos.Location = new System.Drawing.Point(262, 222);
            // 
            // btnIzq
            // 
            this.btnIzq.FlatAppearance.BorderSize = 0;
            this.btnIzq.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnIzq.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            // 
            // pnlprincipal
            // 
            this.pnlprincipal.Size = new System.Drawing.Size(569, 355);
            // 
            // frmConfigPestañasTimeReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 429);
            this.Name = "frmConfigPestañasTimeReport";
            this.Text = "Mostrar/Ocultar Pestañas";
            this.BasicContainer.ResumeLayout(false);
            this.pnlprincipal.ResumeLayout(false);
            this.pnlprincipal.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
