namespace Comun.Historial.HorarioClases
{
	partial class pnlCeldaHorario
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
			this.components = new System.ComponentModel.Container();
			this.pnlContenido = new System.Windows.Forms.Panel();
			this.lblTexto = new System.Windows.Forms.Label();
			this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.pnlContenido.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlContenido
			// 
			this.pnlContenido.Controls.Add(this.lblTexto);
			this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlContenido.Location = new System.Drawing.Point(0, 0);
			this.pnlContenido.Name = "pnlContenido";
			this.pnlContenido.Size = new System.Drawing.Size(100, 25);
			this.pnlContenido.TabIndex = 0;
			// 
			// lblTexto
			// 
			this.lblTexto.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblTexto.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTexto.Location = new System.Drawing.Point(0, 0);
			this.lblTexto.Name = "lblTexto";
			this.lblTexto.Size = new System.Drawing.Size(100, 25);
			this.lblTexto.TabIndex = 0;
			this.lblTexto.Text = "<días>";
			this.lblTexto.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblTexto.Click += new System.EventHandler(this.lblTexto_Click);
			// 
			// pnlCeldaHorario
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlContenido);
			this.Name = "pnlCeldaHorario";
			this.Size = new System.Drawing.Size(100, 25);
			this.pnlContenido.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#endregion
		private System.Windows.Forms.Panel pnlContenido;
		private System.Windows.Forms.Label lblTexto;
		private System.Windows.Forms.ToolTip ToolTip;
	}
}
