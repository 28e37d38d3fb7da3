namespace Comun
{
    partial class frmSeleccionarPestana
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
            this.lblPestana = new System.Windows.Forms.Label();
            this.lstPestanas = new System.Windows.Forms.ListBox();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();

            this.SuspendLayout();
            // 
            // lblPestana
            // 
            this.lblPestana.AutoSize = true;
            this.lblPestana.Location = new System.Drawing.Point(12, 9);
            this.lblPestana.Name = "lblPestana";
            this.lblPestana.Size = new System.Drawing.Size(100, 13);
            this.lblPestana.TabIndex = 0;
            this.lblPestana.Text = "Pestaña de destino";
            // 
            // lstPestanas
            // 
            this.lstPestanas.Location = new System.Drawing.Point(12, 28);
            this.lstPestanas.Name = "lstPestanas";
            this.lstPestanas.Size = new System.Drawing.Size(260, 199);
            this.lstPestanas.TabIndex = 1;
            this.lstPestanas.DoubleClick += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new System.Drawing.Point(116, 236);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(75, 25);
            this.btnAceptar.TabIndex = 2;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(197, 236);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 25);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // frmSeleccionarPestana
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(284, 273);
            this.Controls.Add(this.lblPestana);
            this.Controls.Add(this.lstPestanas);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSeleccionarPestana";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Traspasar a pestaña";

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblPestana;
        private System.Windows.Forms.ListBox lstPestanas;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.Button btnCancelar;
    }
}
