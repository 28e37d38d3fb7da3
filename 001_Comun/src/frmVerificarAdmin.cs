/*
 * Modal password prompt that closes with DialogResult.OK only when the typed text equals the key
 * from Claves.MNKey for the chosen mode; Cancel or Escape closes with Cancel.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Comun.Properties;
using Controles;
using Modelo.Conversores;
using System.Drawing;
using System.Resources;

namespace Comun {
	public class frmVerificarAdmin : Form {
		/// <summary>
		/// Passed to Claves.MNKey to choose which key is compared; fixed at construction.
		/// </summary>
		private bool esLexnet;
		private IContainer components = null;
		private Button btnSalir;
		private Button btnAceptar;
		private Marco3D marco3D2;
		private Marco3D marco3D3;
		private Marco3D marco3D1;
		private Label label1;
		private TextBox txtPassword;
		public frmVerificarAdmin(bool esLexnet = false) {
			this.esLexnet = esLexnet;
			this.InitializeComponent();
		}

		private void btnAceptar_Click(object sender, System.EventArgs e) {
			string text = Claves.MNKey(esLexnet);
			// Exact, case-sensitive comparison; a mismatch leaves the dialog open for another try.
			if(this.txtPassword.Text == text)
				this.DialogResult = DialogResult.OK;
			else
				MessageBox.Show("Contraseña no válida.");
		}

		protected override void Dispose(bool disposing) {
			if(disposing && this.components != null)
				this.components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			btnSalir = new System.Windows.Forms.Button();
			btnAceptar = new System.Windows.Forms.Button();
			marco3D2 = new Controles.Marco3D();
			marco3D3 = new Controles.Marco3D();
			marco3D1 = new Controles.Marco3D();
			label1 = new System.Windows.Forms.Label();
			txtPassword = new System.Windows.Forms.TextBox();
			SuspendLayout();
			btnSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnSalir.Image = Comun.Properties.Resources.salir_24x24;
			btnSalir.Location = new System.Drawing.Point(163, 65);
			btnSalir.Name = "btnSalir";
			btnSalir.Size = new System.Drawing.Size(87, 35);
			btnSalir.TabIndex = 2;
			btnSalir.Text = "Cancelar";
			btnSalir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			btnSalir.UseVisualStyleBackColor = true;
			btnAceptar.Image = Comun.Properties.Resources.boton_aceptar_24x24;
			btnAceptar.Location = new System.Drawing.Point(67, 65);
			btnAceptar.Name = "btnAceptar";
			btnAceptar.Size = new System.Drawing.Size(87, 35);
			btnAceptar.TabIndex = 1;
			btnAceptar.Text = "Aceptar";
			btnAceptar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			btnAceptar.UseVisualStyleBackColor = true;
			btnAceptar.Click += new System.EventHandler(btnAceptar_Click);
			marco3D2.Location = new System.Drawing.Point(2, 60);
			marco3D2.Name = "marco3D2";
			marco3D2.Size = new System.Drawing.Size(313, 45);
			marco3D2.TabIndex = 33;
			marco3D2.TabStop = false;
			marco3D2.Text = "marco3D2";
			marco3D3.Location = new System.Drawing.Point(9, 11);
			marco3D3.Name = "marco3D3";
			marco3D3.Size = new System.Drawing.Size(301, 40);
			marco3D3.Style = Controles.BevelStyle.Etched;
			marco3D3.TabIndex = 32;
			marco3D3.TabStop = false;
			marco3D3.Text = "marco3D3";
			marco3D1.Location = new System.Drawing.Point(4, 6);
			marco3D1.Name = "marco3D1";
			marco3D1.Size = new System.Drawing.Size(311, 50);
			marco3D1.TabIndex = 31;
			marco3D1.TabStop = false;
			marco3D1.Text = "marco3D1";
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(25, 21);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(64, 13);
			label1.TabIndex = 34;
			label1.Text = "Contraseña:";
			txtPassword.Location = new System.Drawing.Point(95, 18);
			txtPassword.Name = "txtPassword";
			txtPassword.PasswordChar = '*';
			txtPassword.Size = new System.Drawing.Size(199, 20);
			txtPassword.TabIndex = 0;
			base.AcceptButton = btnAceptar;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.CancelButton = btnSalir;
			base.ClientSize = new System.Drawing.Size(319, 109);
			base.ControlBox = false;
			base.Controls.Add(txtPassword);
			base.Controls.Add(label1);
			base.Controls.Add(btnSalir);
			base.Controls.Add(btnAceptar);
			base.Controls.Add(marco3D2);
			base.Controls.Add(marco3D3);
			base.Controls.Add(marco3D1);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.Name = "frmVerificarAdmin";
			ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Administración";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
