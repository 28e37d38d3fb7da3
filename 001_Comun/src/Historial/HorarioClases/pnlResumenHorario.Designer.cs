namespace Comun.Historial.HorarioClases
{
	partial class pnlResumenHorario
	{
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
			this.lblInstrucciones = new System.Windows.Forms.Label();
			this.pnlIndicadores = new System.Windows.Forms.Panel();
			this.lblClases = new Controles.IxraLix.MNIndicadorPie();
			this.lblHoras = new Controles.IxraLix.MNIndicadorPie();
			this.pnlHorasSeleccionadas = new System.Windows.Forms.Panel();
			this.pnlIndicadores.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblInstrucciones
			// 
			this.lblInstrucciones.AutoSize = true;
			this.lblInstrucciones.ForeColor = System.Drawing.Color.Gray;
			this.lblInstrucciones.Location = new System.Drawing.Point(12, 12);
			this.lblInstrucciones.Margin = new System.Windows.Forms.Padding(3, 0, 3, 12);
			this.lblInstrucciones.Name = "lblInstrucciones";
			this.lblInstrucciones.Size = new System.Drawing.Size(441, 13);
			this.lblInstrucciones.TabIndex = 3;
			this.lblInstrucciones.Text = "Haz clic en los días y horas para seleccionar el horario en el que se crearán las " +
    "actuaciones";
			this.lblInstrucciones.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlIndicadores
			// 
			this.pnlIndicadores.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlIndicadores.Controls.Add(this.lblClases);
			this.pnlIndicadores.Controls.Add(this.lblHoras);
			this.pnlIndicadores.Location = new System.Drawing.Point(456, 4);
			this.pnlIndicadores.Name = "pnlIndicadores";
			this.pnlIndicadores.Size = new System.Drawing.Size(232, 32);
			this.pnlIndicadores.TabIndex = 4;
			// 
			// lblClases
			// 
			this.lblClases.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblClases.Etiqueta = "Clases";
			this.lblClases.Location = new System.Drawing.Point(85, 0);
			this.lblClases.Name = "lblClases";
			this.lblClases.Size = new System.Drawing.Size(75, 32);
			this.lblClases.TabIndex = 0;
			this.lblClases.Valor = "0";
			// 
			// lblHoras
			// 
			this.lblHoras.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblHoras.Etiqueta = "Horas";
			this.lblHoras.Location = new System.Drawing.Point(160, 0);
			this.lblHoras.Name = "lblHoras";
			this.lblHoras.Size = new System.Drawing.Size(72, 32);
			this.lblHoras.TabIndex = 1;
			this.lblHoras.Valor = "0";
			// 
			// pnlHorasSeleccionadas
			// 
			this.pnlHorasSeleccionadas.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlHorasSeleccionadas.AutoSize = true;
			this.pnlHorasSeleccionadas.Location = new System.Drawing.Point(12, 12);
			this.pnlHorasSeleccionadas.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
			this.pnlHorasSeleccionadas.Name = "pnlHorasSeleccionadas";
			this.pnlHorasSeleccionadas.Size = new System.Drawing.Size(441, 13);
			this.pnlHorasSeleccionadas.TabIndex = 5;
			// 
			// pnlResumenHorario
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(this.lblInstrucciones);
			this.Controls.Add(this.pnlHorasSeleccionadas);
			this.Controls.Add(this.pnlIndicadores);
			this.Name = "pnlResumenHorario";
			this.Size = new System.Drawing.Size(691, 39);
			this.pnlIndicadores.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		private Controles.IxraLix.MNIndicadorPie lblClases;
		private Controles.IxraLix.MNIndicadorPie lblHoras;
		private System.Windows.Forms.Label lblInstrucciones;
		private System.Windows.Forms.Panel pnlIndicadores;
		private System.Windows.Forms.Panel pnlHorasSeleccionadas;
	}
}
