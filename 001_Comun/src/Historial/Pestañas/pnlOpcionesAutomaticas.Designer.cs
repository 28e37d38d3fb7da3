namespace Comun.Historial.Pestañas
{
    partial class pnlOpcionesAutomaticas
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
            this.chkAutoImporte = new System.Windows.Forms.CheckBox();
            this.lblOrigen = new System.Windows.Forms.Label();
            this.cmbOrigenImporte = new System.Windows.Forms.ComboBox();
            this.lblImporte = new System.Windows.Forms.Label();
            this.txtImporte = new System.Windows.Forms.TextBox();
            this.lblCampo = new System.Windows.Forms.Label();
            this.txtCampo = new System.Windows.Forms.TextBox();
            this.chkFechaVen = new System.Windows.Forms.CheckBox();
            this.numDiasVen = new System.Windows.Forms.NumericUpDown();
            this.lblDiasVen = new System.Windows.Forms.Label();
            this.chkFechaAvi = new System.Windows.Forms.CheckBox();
            this.numDiasAvi = new System.Windows.Forms.NumericUpDown();
            this.lblDiasAvi = new System.Windows.Forms.Label();
            this.chkCuentas = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numDiasVen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDiasAvi)).BeginInit();
            this.SuspendLayout();
            // 
            // chkAutoImporte
            // 
            this.chkAutoImporte.Location = new System.Drawing.Point(12, 12);
            this.chkAutoImporte.Name = "chkAutoImporte";
            this.chkAutoImporte.Size = new System.Drawing.Size(160, 20);
            this.chkAutoImporte.TabIndex = 0;
            this.chkAutoImporte.Text = "Importe automático";
            this.chkAutoImporte.UseVisualStyleBackColor = true;
            this.chkAutoImporte.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // lblOrigen
            // 
            this.lblOrigen.AutoSize = true;
            this.lblOrigen.Location = new System.Drawing.Point(30, 42);
            this.lblOrigen.Name = "lblOrigen";
            this.lblOrigen.Size = new System.Drawing.Size(110, 13);
            this.lblOrigen.TabIndex = 1;
            this.lblOrigen.Text = "Origen del importe";
            // 
            // cmbOrigenImporte
            // 
            this.cmbOrigenImporte.Location = new System.Drawing.Point(150, 38);
            this.cmbOrigenImporte.Name = "cmbOrigenImporte";
            this.cmbOrigenImporte.Size = new System.Drawing.Size(220, 21);
            this.cmbOrigenImporte.TabIndex = 2;
            this.cmbOrigenImporte.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrigenImporte.SelectedIndexChanged += new System.EventHandler(this.cmbOrigenImporte_SelectedIndexChanged);
            // 
            // lblImporte
            // 
            this.lblImporte.AutoSize = true;
            this.lblImporte.Location = new System.Drawing.Point(30, 70);
            this.lblImporte.Name = "lblImporte";
            this.lblImporte.Size = new System.Drawing.Size(110, 13);
            this.lblImporte.TabIndex = 3;
            this.lblImporte.Text = "Importe";
            // 
            // txtImporte
            // 
            this.txtImporte.Location = new System.Drawing.Point(150, 66);
            this.txtImporte.Name = "txtImporte";
            this.txtImporte.Size = new System.Drawing.Size(100, 20);
            this.txtImporte.TabIndex = 4;
            this.txtImporte.TextChanged += new System.EventHandler(this.txtImporte_TextChanged);
            // 
            // lblCampo
            // 
            this.lblCampo.AutoSize = true;
            this.lblCampo.Location = new System.Drawing.Point(270, 70);
            this.lblCampo.Name = "lblCampo";
            this.lblCampo.Size = new System.Drawing.Size(50, 13);
            this.lblCampo.TabIndex = 5;
            this.lblCampo.Text = "Campo";
            // 
            // txtCampo
            // 
            this.txtCampo.Location = new System.Drawing.Point(320, 66);
            this.txtCampo.Name = "txtCampo";
            this.txtCampo.Size = new System.Drawing.Size(150, 20);
            this.txtCampo.TabIndex = 6;
            // 
            // chkFechaVen
            // 
            this.chkFechaVen.Location = new System.Drawing.Point(12, 104);
            this.chkFechaVen.Name = "chkFechaVen";
            this.chkFechaVen.Size = new System.Drawing.Size(160, 20);
            this.chkFechaVen.TabIndex = 7;
            this.chkFechaVen.Text = "Fecha de vencimiento a";
            this.chkFechaVen.UseVisualStyleBackColor = true;
            this.chkFechaVen.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // numDiasVen
            // 
            this.numDiasVen.Location = new System.Drawing.Point(180, 104);
            this.numDiasVen.Name = "numDiasVen";
            this.numDiasVen.Size = new System.Drawing.Size(60, 20);
            this.numDiasVen.TabIndex = 8;
            this.numDiasVen.Maximum = new decimal(new int[] { 3650, 0, 0, 0 });
            // 
            // lblDiasVen
            // 
            this.lblDiasVen.AutoSize = true;
            this.lblDiasVen.Location = new System.Drawing.Point(246, 107);
            this.lblDiasVen.Name = "lblDiasVen";
            this.lblDiasVen.Size = new System.Drawing.Size(30, 13);
            this.lblDiasVen.TabIndex = 9;
            this.lblDiasVen.Text = "días";
            // 
            // chkFechaAvi
            // 
            this.chkFechaAvi.Location = new System.Drawing.Point(12, 134);
            this.chkFechaAvi.Name = "chkFechaAvi";
            this.chkFechaAvi.Size = new System.Drawing.Size(160, 20);
            this.chkFechaAvi.TabIndex = 10;
            this.chkFechaAvi.Text = "Fecha de aviso a";
            this.chkFechaAvi.UseVisualStyleBackColor = true;
            this.chkFechaAvi.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // numDiasAvi
            // 
            this.numDiasAvi.Location = new System.Drawing.Point(180, 134);
            this.numDiasAvi.Name = "numDiasAvi";
            this.numDiasAvi.Size = new System.Drawing.Size(60, 20);
            this.numDiasAvi.TabIndex = 11;
            this.numDiasAvi.Maximum = new decimal(new int[] { 3650, 0, 0, 0 });
            // 
            // lblDiasAvi
            // 
            this.lblDiasAvi.AutoSize = true;
            this.lblDiasAvi.Location = new System.Drawing.Point(246, 137);
            this.lblDiasAvi.Name = "lblDiasAvi";
            this.lblDiasAvi.Size = new System.Drawing.Size(30, 13);
            this.lblDiasAvi.TabIndex = 12;
            this.lblDiasAvi.Text = "días";
            // 
            // chkCuentas
            // 
            this.chkCuentas.Location = new System.Drawing.Point(12, 168);
            this.chkCuentas.Name = "chkCuentas";
            this.chkCuentas.Size = new System.Drawing.Size(220, 20);
            this.chkCuentas.TabIndex = 13;
            this.chkCuentas.Text = "Enviar el importe a cuentas";
            this.chkCuentas.UseVisualStyleBackColor = true;
            this.chkCuentas.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // pnlOpcionesAutomaticas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.chkAutoImporte);
            this.Controls.Add(this.lblOrigen);
            this.Controls.Add(this.cmbOrigenImporte);
            this.Controls.Add(this.lblImporte);
            this.Controls.Add(this.txtImporte);
            this.Controls.Add(this.lblCampo);
            this.Controls.Add(this.txtCampo);
            this.Controls.Add(this.chkFechaVen);
            this.Controls.Add(this.numDiasVen);
            this.Controls.Add(this.lblDiasVen);
            this.Controls.Add(this.chkFechaAvi);
            this.Controls.Add(this.numDiasAvi);
            this.Controls.Add(this.lblDiasAvi);
            this.Controls.Add(this.chkCuentas);
            this.Name = "pnlOpcionesAutomaticas";
            this.Size = new System.Drawing.Size(500, 200);
            ((System.ComponentModel.ISupportInitialize)(this.numDiasVen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDiasAvi)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chkAutoImporte;
        private System.Windows.Forms.Label lblOrigen;
        private System.Windows.Forms.ComboBox cmbOrigenImporte;
        private System.Windows.Forms.Label lblImporte;
        private System.Windows.Forms.TextBox txtImporte;
        private System.Windows.Forms.Label lblCampo;
        private System.Windows.Forms.TextBox txtCampo;
        private System.Windows.Forms.CheckBox chkFechaVen;
        private System.Windows.Forms.NumericUpDown numDiasVen;
        private System.Windows.Forms.Label lblDiasVen;
        private System.Windows.Forms.CheckBox chkFechaAvi;
        private System.Windows.Forms.NumericUpDown numDiasAvi;
        private System.Windows.Forms.Label lblDiasAvi;
        private System.Windows.Forms.CheckBox chkCuentas;
    }
}
