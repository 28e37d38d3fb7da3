namespace Comun.Bonos
{
	partial class frmRecargarBono
	{
		private System.ComponentModel.IContainer components = null;
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
			this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
			this.pnlRecarga = new System.Windows.Forms.Panel();
			this.lblRecarga = new System.Windows.Forms.Label();
			this.chkRecargaPredefinida = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// btnCancelar
			// 
			this.btnCancelar.Appearance.Options.UseTextOptions = true;
			this.btnCancelar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancelar.Location = new System.Drawing.Point(156, 79);
			this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
			this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
			this.btnCancelar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.btnCancelar.Name = "btnCancelar";
			this.btnCancelar.Size = new System.Drawing.Size(90, 40);
			this.btnCancelar.TabIndex = 3;
			this.btnCancelar.Text = "Cancelar";
			// 
			// btnAceptar
			// 
			this.btnAceptar.Appearance.Options.UseTextOptions = true;
			this.btnAceptar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnAceptar.Location = new System.Drawing.Point(53, 79);
			this.btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
			this.btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
			this.btnAceptar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.btnAceptar.Name = "btnAceptar";
			this.btnAceptar.Size = new System.Drawing.Size(90, 40);
			this.btnAceptar.TabIndex = 2;
			this.btnAceptar.Text = "Aceptar";
			// 
			// pnlRecarga
			// 
			this.pnlRecarga.Location = new System.Drawing.Point(62, 29);
			this.pnlRecarga.Name = "pnlRecarga";
			this.pnlRecarga.Size = new System.Drawing.Size(175, 27);
			this.pnlRecarga.TabIndex = 0;
			// 
			// lblRecarga
			// 
			this.lblRecarga.AutoSize = true;
			this.lblRecarga.Location = new System.Drawing.Point(59, 13);
			this.lblRecarga.Name = "lblRecarga";
			this.lblRecarga.Size = new System.Drawing.Size(48, 13);
			this.lblRecarga.TabIndex = 14;
			this.lblRecarga.Text = "Recarga";
			// 
			// chkRecargaPredefinida
			// 
			this.chkRecargaPredefinida.AutoSize = true;
			this.chkRecargaPredefinida.Location = new System.Drawing.Point(62, 56);
			this.chkRecargaPredefinida.Name = "chkRecargaPredefinida";
			this.chkRecargaPredefinida.Size = new System.Drawing.Size(123, 17);
			this.chkRecargaPredefinida.TabIndex = 1;
			this.chkRecargaPredefinida.Text = "Recarga Predefinida";
			this.chkRecargaPredefinida.UseVisualStyleBackColor = true;
			this.chkRecargaPredefinida.CheckedChanged += new System.EventHandler(this.chkRecargaPredefinida_CheckedChanged);
			// 
			// frmRecargarBono
			// 
			this.AcceptButton = this.btnAceptar;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancelar;
			this.ClientSize = new System.Drawing.Size(298, 133);
			this.Controls.Add(this.chkRecargaPredefinida);
			this.Controls.Add(this.lblRecarga);
			this.Controls.Add(this.pnlRecarga);
			this.Controls.Add(this.btnCancelar);
			this.Controls.Add(this.btnAceptar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmRecargarBono";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Recargar Bono";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		private DevExpress.XtraEditors.SimpleButton btnCancelar;
		private DevExpress.XtraEditors.SimpleButton btnAceptar;
		private System.Windows.Forms.Panel pnlRecarga;
		private System.Windows.Forms.Label lblRecarga;
		private System.Windows.Forms.CheckBox chkRecargaPredefinida;
	}
}
