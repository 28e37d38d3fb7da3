namespace Comun.Auxiliar.EnlaceMaquinas {
	partial class frmMigrarEnlaceKodak {

		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.lblHeader = new System.Windows.Forms.Label();
			this.lblDir1 = new System.Windows.Forms.Label();
			this.lblDir2 = new System.Windows.Forms.Label();
			this.lblSubtle = new System.Windows.Forms.Label();
			this.radRenameDir1 = new System.Windows.Forms.RadioButton();
			this.radRenameDir2 = new System.Windows.Forms.RadioButton();
			this.radIgnore = new System.Windows.Forms.RadioButton();
			this.btnMigrar = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnPosponer = new Controles.IxraLix.DaltaVia_WinForms();
			this.SuspendLayout();
			// 
			// lblHeader
			// 
			this.lblHeader.AutoSize = true;
			this.lblHeader.Location = new System.Drawing.Point(12, 9);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(650, 13);
			this.lblHeader.TabIndex = 0;
			this.lblHeader.Text = "Se ha detectado un conflicto en el directorio de destino Kodak. Hay radiografías en un directorio antiguo del cliente que deben migrarse.";
			// 
			// lblDir1
			// 
			this.lblDir1.AutoSize = true;
			this.lblDir1.Location = new System.Drawing.Point(30, 26);
			this.lblDir1.Name = "lblDir1";
			this.lblDir1.Size = new System.Drawing.Size(107, 13);
			this.lblDir1.TabIndex = 1;
			this.lblDir1.Text = "Directorio actual: {0} ";
			// 
			// lblDir2
			// 
			this.lblDir2.AutoSize = true;
			this.lblDir2.Location = new System.Drawing.Point(30, 43);
			this.lblDir2.Name = "lblDir2";
			this.lblDir2.Size = new System.Drawing.Size(118, 13);
			this.lblDir2.TabIndex = 2;
			this.lblDir2.Text = "Directorio conflicto: {0} ";
			// 
			// lblSubtle
			// 
			this.lblSubtle.AutoSize = true;
			this.lblSubtle.Location = new System.Drawing.Point(12, 67);
			this.lblSubtle.Name = "lblSubtle";
			this.lblSubtle.Size = new System.Drawing.Size(106, 13);
			this.lblSubtle.TabIndex = 3;
			this.lblSubtle.Text = "Corregir el conflicto...";
			// 
			// radRenameDir1
			// 
			this.radRenameDir1.AutoSize = true;
			this.radRenameDir1.Checked = true;
			this.radRenameDir1.Location = new System.Drawing.Point(32, 84);
			this.radRenameDir1.Name = "radRenameDir1";
			this.radRenameDir1.Size = new System.Drawing.Size(599, 17);
			this.radRenameDir1.TabIndex = 4;
			this.radRenameDir1.TabStop = true;
			this.radRenameDir1.Text = "... migrando el contenido del directorio antiguo al nuevo y renombrando los ficheros más actuales en caso de coincidencia";
			this.radRenameDir1.UseVisualStyleBackColor = true;
			// 
			// radRenameDir2
			// 
			this.radRenameDir2.AutoSize = true;
			this.radRenameDir2.Location = new System.Drawing.Point(32, 107);
			this.radRenameDir2.Name = "radRenameDir2";
			this.radRenameDir2.Size = new System.Drawing.Size(599, 17);
			this.radRenameDir2.TabIndex = 5;
			this.radRenameDir2.Text = "... migrando el contenido del directorio antiguo al nuevo y renombrando los ficheros más antiguos en caso de coincidencia";
			this.radRenameDir2.UseVisualStyleBackColor = true;
			// 
			// radIgnore
			// 
			this.radIgnore.AutoSize = true;
			this.radIgnore.Location = new System.Drawing.Point(32, 130);
			this.radIgnore.Name = "radIgnore";
			this.radIgnore.Size = new System.Drawing.Size(574, 17);
			this.radIgnore.TabIndex = 6;
			this.radIgnore.Text = "... ignorando el directorio conflicto (las radiografías antiguas no se verán en Kodak pero se mantendrán en el equipo)";
			this.radIgnore.UseVisualStyleBackColor = true;
			// 
			// btnMigrar
			// 
			this.btnMigrar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnMigrar.FlatAppearance.BorderSize = 0;
			this.btnMigrar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			this.btnMigrar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.btnMigrar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnMigrar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnMigrar.ForeColor = System.Drawing.Color.White;
			this.btnMigrar.Location = new System.Drawing.Point(248, 161);
			this.btnMigrar.Name = "btnMigrar";
			this.btnMigrar.Size = new System.Drawing.Size(90, 40);
			this.btnMigrar.TabIndex = 7;
			this.btnMigrar.Text = "&Migrar";
			this.btnMigrar.UseVisualStyleBackColor = false;
			this.btnMigrar.Click += new System.EventHandler(this.btnMigrar_Click);
			// 
			// btnPosponer
			// 
			this.btnPosponer.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnPosponer.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnPosponer.FlatAppearance.BorderSize = 0;
			this.btnPosponer.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			this.btnPosponer.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.btnPosponer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnPosponer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPosponer.ForeColor = System.Drawing.Color.White;
			this.btnPosponer.Location = new System.Drawing.Point(344, 161);
			this.btnPosponer.Name = "btnPosponer";
			this.btnPosponer.Size = new System.Drawing.Size(90, 40);
			this.btnPosponer.TabIndex = 8;
			this.btnPosponer.Text = "&Posponer";
			this.btnPosponer.UseVisualStyleBackColor = false;
			// 
			// frmMigrarEnlaceKodak
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnPosponer;
			this.ClientSize = new System.Drawing.Size(671, 213);
			this.Controls.Add(this.btnPosponer);
			this.Controls.Add(this.btnMigrar);
			this.Controls.Add(this.radIgnore);
			this.Controls.Add(this.radRenameDir2);
			this.Controls.Add(this.radRenameDir1);
			this.Controls.Add(this.lblSubtle);
			this.Controls.Add(this.lblDir2);
			this.Controls.Add(this.lblDir1);
			this.Controls.Add(this.lblHeader);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMigrarEnlaceKodak";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Migrador Kodak";
			this.Load += new System.EventHandler(this.frmMigrarEnlaceKodak_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.Label lblDir1;
		private System.Windows.Forms.Label lblDir2;
		private System.Windows.Forms.Label lblSubtle;
		private System.Windows.Forms.RadioButton radRenameDir1;
		private System.Windows.Forms.RadioButton radRenameDir2;
		private System.Windows.Forms.RadioButton radIgnore;
		private Controles.IxraLix.DaltaVia_WinForms btnMigrar;
		private Controles.IxraLix.DaltaVia_WinForms btnPosponer;
	}
}
