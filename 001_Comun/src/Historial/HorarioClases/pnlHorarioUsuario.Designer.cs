namespace Comun.Historial.HorarioClases
{
	partial class pnlHorarioUsuario
	{
		/// <summary> 
		/// Variable del diseñador necesaria.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#region Diseñador de Windows Forms

		#region Código generado por el Diseñador de Windows Forms

		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		/// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblNombre = new System.Windows.Forms.Label();
			this.pnlCabecera = new System.Windows.Forms.Panel();
			this.pnlContenido = new System.Windows.Forms.Panel();
			this.pnlCabecera.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblNombre
			// 
			this.lblNombre.AutoSize = true;
			this.lblNombre.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblNombre.Location = new System.Drawing.Point(14, 14);
			this.lblNombre.Name = "lblNombre";
			this.lblNombre.Size = new System.Drawing.Size(64, 13);
			this.lblNombre.TabIndex = 0;
			this.lblNombre.Text = "<Nombre>";
			// 
			// pnlCabecera
			// 
			this.pnlCabecera.Controls.Add(this.lblNombre);
			this.pnlCabecera.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlCabecera.Location = new System.Drawing.Point(0, 0);
			this.pnlCabecera.Name = "pnlCabecera";
			this.pnlCabecera.Size = new System.Drawing.Size(520, 30);
			this.pnlCabecera.TabIndex = 1;
			// 
			// pnlContenido
			// 
			this.pnlContenido.AutoSize = true;
			this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlContenido.Location = new System.Drawing.Point(0, 30);
			this.pnlContenido.MinimumSize = new System.Drawing.Size(2, 40);
			this.pnlContenido.Name = "pnlContenido";
			this.pnlContenido.Size = new System.Drawing.Size(520, 40);
			this.pnlContenido.TabIndex = 2;
			// 
			// pnlHorarioUsuario
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(this.pnlContenido);
			this.Controls.Add(this.pnlCabecera);
			this.Name = "pnlHorarioUsuario";
			this.Size = new System.Drawing.Size(520, 80);
			this.pnlCabecera.ResumeLayout(false);
			this.pnlCabecera.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#endregion
		private System.Windows.Forms.Label lblNombre;
		private System.Windows.Forms.Panel pnlCabecera;
		private System.Windows.Forms.Panel pnlContenido;
	}
}
