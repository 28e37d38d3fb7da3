namespace Comun
{
    partial class frmActualizarImportesPrevisiones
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
            this.rbImporte = new System.Windows.Forms.RadioButton();
            this.numImporte = new System.Windows.Forms.NumericUpDown();
            this.rbPorcentaje = new System.Windows.Forms.RadioButton();
            this.numPorcentaje = new System.Windows.Forms.NumericUpDown();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numImporte)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPorcentaje)).BeginInit();
            this.SuspendLayout();
            // 
            // rbImporte
            // 
            this.rbImporte.Location = new System.Drawing.Point(12, 12);
            this.rbImporte.Name = "rbImporte";
            this.rbImporte.Size = new System.Drawing.Size(160, 20);
            this.rbImporte.TabIndex = 0;
            this.rbImporte.Text = "Aumentar en un importe";
            this.rbImporte.Checked = true;
            this.rbImporte.UseVisualStyleBackColor = true;
            this.rbImporte.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // numImporte
            // 
            this.numImporte.Location = new System.Drawing.Point(180, 12);
            this.numImporte.Name = "numImporte";
            this.numImporte.Size = new System.Drawing.Size(100, 20);
            this.numImporte.TabIndex = 1;
            this.numImporte.DecimalPlaces = 2;
            this.numImporte.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            // 
            // rbPorcentaje
            // 
            this.rbPorcentaje.Location = new System.Drawing.Point(12, 42);
            this.rbPorcentaje.Name = "rbPorcentaje";
            this.rbPorcentaje.Size = new System.Drawing.Size(160, 20);
            this.rbPorcentaje.TabIndex = 2;
            this.rbPorcentaje.Text = "Aumentar en un porcentaje";
            this.rbPorcentaje.UseVisualStyleBackColor = true;
            this.rbPorcentaje.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // numPorcentaje
            // 
            this.numPorcentaje.Location = new System.Drawing.Point(180, 42);
            this.numPorcentaje.Name = "numPorcentaje";
            this.numPorcentaje.Size = new System.Drawing.Size(100, 20);
            this.numPorcentaje.TabIndex = 3;
            this.numPorcentaje.DecimalPlaces = 2;
            this.numPorcentaje.Enabled = false;
            this.numPorcentaje.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new System.Drawing.Point(130, 80);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(75, 25);
            this.btnAceptar.TabIndex = 4;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(211, 80);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 25);
            this.btnCancelar.TabIndex = 5;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // frmActualizarImportesPrevisiones
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(300, 117);
            this.Controls.Add(this.rbImporte);
            this.Controls.Add(this.numImporte);
            this.Controls.Add(this.rbPorcentaje);
            this.Controls.Add(this.numPorcentaje);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmActualizarImportesPrevisiones";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Actualizar importes";
            ((System.ComponentModel.ISupportInitialize)(this.numImporte)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPorcentaje)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton rbImporte;
        private System.Windows.Forms.NumericUpDown numImporte;
        private System.Windows.Forms.RadioButton rbPorcentaje;
        private System.Windows.Forms.NumericUpDown numPorcentaje;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.Button btnCancelar;
    }
}
