namespace Comun.Clientes.Paneles.ConfigGenerales
{
    partial class pnlConfigTrabajadores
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkMultipleDepartamento = new System.Windows.Forms.CheckBox();
            this.label27 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlMultipleDepartamento = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.pnlMultipleDepartamento.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkMultipleDepartamento
            // 
            this.chkMultipleDepartamento.AutoSize = true;
            this.chkMultipleDepartamento.Location = new System.Drawing.Point(16, 6);
            this.chkMultipleDepartamento.Name = "chkMultipleDepartamento";
            this.chkMultipleDepartamento.Size = new System.Drawing.Size(278, 17);
            this.chkMultipleDepartamento.TabIndex = 17;
            this.chkMultipleDepartamento.Text = "Mostrar selección múltiple en el campo Departamento";
            this.chkMultipleDepartamento.UseVisualStyleBackColor = true;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.Location = new System.Drawing.Point(13, 8);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(81, 13);
            this.label27.TabIndex = 14;
            this.label27.Text = "Trabajadores";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label27);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(551, 28);
            this.panel1.TabIndex = 24;
            // 
            // pnlMultipleDepartamento
            // 
            this.pnlMultipleDepartamento.Controls.Add(this.chkMultipleDepartamento);
            this.pnlMultipleDepartamento.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMultipleDepartamento.Location = new System.Drawing.Point(0, 28);
            this.pnlMultipleDepartamento.Name = "pnlMultipleDepartamento";
            this.pnlMultipleDepartamento.Size = new System.Drawing.Size(551, 25);
            this.pnlMultipleDepartamento.TabIndex = 26;
            // 
            // pnlConfigTrabajadores
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.pnlMultipleDepartamento);
            this.Controls.Add(this.panel1);
            this.Name = "pnlConfigTrabajadores";
            this.Size = new System.Drawing.Size(551, 53);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlMultipleDepartamento.ResumeLayout(false);
            this.pnlMultipleDepartamento.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox chkMultipleDepartamento;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlMultipleDepartamento;
    }
}
