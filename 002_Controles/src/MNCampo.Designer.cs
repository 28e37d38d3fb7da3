namespace Controles
{
	partial class MNCampo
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.lblCampo = new System.Windows.Forms.Label();
			this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel();
			this.SuspendLayout();
			// 
			// lblCampo
			// 
			this.lblCampo.AutoSize = true;
			this.lblCampo.Font = new System.Drawing.Font("Roboto", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblCampo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
			this.lblCampo.Location = new System.Drawing.Point(3, 0);
			this.lblCampo.Margin = new System.Windows.Forms.Padding(3, 0, 3, 10);
			this.lblCampo.MinimumSize = new System.Drawing.Size(0, 15);
			this.lblCampo.Name = "lblCampo";
			this.lblCampo.Size = new System.Drawing.Size(85, 15);
			this.lblCampo.TabIndex = 0;
			this.lblCampo.Text = "Nombre Campo";
			// 
			// MNCampo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.lblCampo);
			this.MinimumSize = new System.Drawing.Size(0, 43);
			this.Name = "MNCampo";
			this.Size = new System.Drawing.Size(170, 46);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		public System.Windows.Forms.Label lblCampo;
		private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
	}
}
