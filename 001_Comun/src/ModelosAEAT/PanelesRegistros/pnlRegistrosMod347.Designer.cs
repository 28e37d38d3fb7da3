using Controles;
using static Modelo.Configuracion.Visualizacion;

namespace Comun.ModelosAEAT.PanelesRegistros
{
	partial class pnlRegistrosMod347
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

		#region Código generado por el Diseñador de componentes

		private void InitializeComponent()
		{
			this.pnlContenedor = new System.Windows.Forms.Panel();
			this.pnlInferior = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.pnlSuperior = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.mnImporteOp = new Controles.MNCampo();
			this.mnNifDeclarante = new Controles.MNCampo();
			this.mnImporte = new Controles.MNCampo();
			this.mnEjercicio = new Controles.MNCampo();
			this.mnHoja = new Controles.MNCampo();
			this.pnlDeclarante1 = new pnlDeclarante347();
			this.pnlDeclarante2 = new pnlDeclarante347();
			this.pnlDeclarante3 = new pnlDeclarante347();
			this.pnlDeclarante4 = new pnlDeclarante347();
			this.pnlContenedor.SuspendLayout();
			this.pnlInferior.SuspendLayout();
			this.pnlSuperior.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlContenedor
			// 
			this.pnlContenedor.BackColor = System.Drawing.Color.White;
			this.pnlContenedor.Controls.Add(this.pnlInferior);
			this.pnlContenedor.Controls.Add(this.pnlDeclarante4);
			this.pnlContenedor.Controls.Add(this.pnlDeclarante3);
			this.pnlContenedor.Controls.Add(this.pnlDeclarante2);
			this.pnlContenedor.Controls.Add(this.pnlDeclarante1);
			this.pnlContenedor.Controls.Add(this.pnlSuperior);
			this.pnlContenedor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlContenedor.Location = new System.Drawing.Point(0, 0);
			this.pnlContenedor.Name = "pnlContenedor";
			this.pnlContenedor.Size = new System.Drawing.Size(930, 1670);
			this.pnlContenedor.TabIndex = 0;
			// 
			// pnlInferior
			// 
			this.pnlInferior.Controls.Add(this.label3);
			this.pnlInferior.Controls.Add(this.label2);
			this.pnlInferior.Controls.Add(this.mnImporteOp);
			this.pnlInferior.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlInferior.Location = new System.Drawing.Point(0, 1572);
			this.pnlInferior.Name = "pnlInferior";
			this.pnlInferior.Size = new System.Drawing.Size(930, 80);
			this.pnlInferior.TabIndex = 8;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(20, 46);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(407, 13);
			this.label3.TabIndex = 3;
			this.label3.Text = "Consigne en esta casilla la suma del \"Importe anual de las operaciones\" de esta hoja";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(20, 15);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Total de la hoja";
			// 
			// pnlSuperior
			// 
			this.pnlSuperior.Controls.Add(this.mnNifDeclarante);
			this.pnlSuperior.Controls.Add(this.label1);
			this.pnlSuperior.Controls.Add(this.mnImporte);
			this.pnlSuperior.Controls.Add(this.mnEjercicio);
			this.pnlSuperior.Controls.Add(this.mnHoja);
			this.pnlSuperior.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlSuperior.Location = new System.Drawing.Point(0, 0);
			this.pnlSuperior.Name = "pnlSuperior";
			this.pnlSuperior.Size = new System.Drawing.Size(930, 100);
			this.pnlSuperior.TabIndex = 4;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(20, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(197, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Datos identificativos de esta hoja";
			// 
			// mnImporteOp
			// 
			this.mnImporteOp.AutoHideBorder = false;
			this.mnImporteOp.BackColor = System.Drawing.SystemColors.Window;
			this.mnImporteOp.Color = System.Drawing.Color.FromArgb(33, 33, 33);
			this.mnImporteOp.ColumnasQueOcupa = 0;
			this.mnImporteOp.Etiqueta = "Importe de las operaciones";
			this.mnImporteOp.FilasQueOcupa = 0;
			this.mnImporteOp.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnImporteOp.Location = new System.Drawing.Point(660, 24);
			this.mnImporteOp.MaxLength = 0;
			this.mnImporteOp.MinimumSize = new System.Drawing.Size(0, 43);
			this.mnImporteOp.Name = "mnImporteOp";
			this.mnImporteOp.Size = new System.Drawing.Size(250, 46);
			this.mnImporteOp.SoloLectura = false;
			this.mnImporteOp.TabIndex = 2;
			this.mnImporteOp.TabStop = false;
			this.mnImporteOp.Tipo = TipoCampo.importe;
			this.mnImporteOp.Valor = null;
			// 
			// mnNifDeclarante
			// 
			this.mnNifDeclarante.AutoHideBorder = false;
			this.mnNifDeclarante.BackColor = System.Drawing.SystemColors.Window;
			this.mnNifDeclarante.Color = System.Drawing.Color.FromArgb(33, 33, 33);
			this.mnNifDeclarante.ColumnasQueOcupa = 0;
			this.mnNifDeclarante.Etiqueta = "NIF del declarante";
			this.mnNifDeclarante.FilasQueOcupa = 0;
			this.mnNifDeclarante.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnNifDeclarante.Location = new System.Drawing.Point(23, 48);
			this.mnNifDeclarante.MaxLength = 0;
			this.mnNifDeclarante.MinimumSize = new System.Drawing.Size(0, 43);
			this.mnNifDeclarante.Name = "mnNifDeclarante";
			this.mnNifDeclarante.Size = new System.Drawing.Size(194, 46);
			this.mnNifDeclarante.SoloLectura = false;
			this.mnNifDeclarante.TabIndex = 1;
			this.mnNifDeclarante.TabStop = false;
			this.mnNifDeclarante.Tipo = TipoCampo.texto;
			this.mnNifDeclarante.Valor = "";
			// 
			// mnImporte
			// 
			this.mnImporte.AutoHideBorder = false;
			this.mnImporte.BackColor = System.Drawing.SystemColors.Window;
			this.mnImporte.Color = System.Drawing.Color.FromArgb(33, 33, 33);
			this.mnImporte.ColumnasQueOcupa = 0;
			this.mnImporte.Etiqueta = "";
			this.mnImporte.FilasQueOcupa = 0;
			this.mnImporte.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnImporte.Location = new System.Drawing.Point(660, 48);
			this.mnImporte.MaxLength = 0;
			this.mnImporte.MinimumSize = new System.Drawing.Size(0, 43);
			this.mnImporte.Name = "mnImporte";
			this.mnImporte.Size = new System.Drawing.Size(250, 46);
			this.mnImporte.SoloLectura = false;
			this.mnImporte.TabIndex = 4;
			this.mnImporte.TabStop = false;
			this.mnImporte.Tipo = TipoCampo.importe;
			this.mnImporte.Valor = null;
			// 
			// mnEjercicio
			// 
			this.mnEjercicio.AutoHideBorder = false;
			this.mnEjercicio.BackColor = System.Drawing.SystemColors.Window;
			this.mnEjercicio.Color = System.Drawing.Color.FromArgb(33, 33, 33);
			this.mnEjercicio.ColumnasQueOcupa = 0;
			this.mnEjercicio.Etiqueta = "Ejercicio";
			this.mnEjercicio.FilasQueOcupa = 0;
			this.mnEjercicio.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnEjercicio.Location = new System.Drawing.Point(223, 48);
			this.mnEjercicio.MaxLength = 0;
			this.mnEjercicio.MinimumSize = new System.Drawing.Size(0, 43);
			this.mnEjercicio.Name = "mnEjercicio";
			this.mnEjercicio.Size = new System.Drawing.Size(88, 46);
			this.mnEjercicio.SoloLectura = false;
			this.mnEjercicio.TabIndex = 2;
			this.mnEjercicio.TabStop = false;
			this.mnEjercicio.Tipo = TipoCampo.texto;
			this.mnEjercicio.Valor = "";
			// 
			// mnHoja
			// 
			this.mnHoja.AutoHideBorder = false;
			this.mnHoja.BackColor = System.Drawing.SystemColors.Window;
			this.mnHoja.Color = System.Drawing.Color.FromArgb(33, 33, 33);
			this.mnHoja.ColumnasQueOcupa = 0;
			this.mnHoja.Etiqueta = "Hoja Nº";
			this.mnHoja.FilasQueOcupa = 0;
			this.mnHoja.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnHoja.Location = new System.Drawing.Point(317, 48);
			this.mnHoja.MaxLength = 0;
			this.mnHoja.MinimumSize = new System.Drawing.Size(0, 43);
			this.mnHoja.Name = "mnHoja";
			this.mnHoja.Size = new System.Drawing.Size(58, 46);
			this.mnHoja.SoloLectura = false;
			this.mnHoja.TabIndex = 3;
			this.mnHoja.TabStop = false;
			this.mnHoja.Tipo = TipoCampo.texto;
			this.mnHoja.Valor = "";
			// 
			// pnlDeclarante1
			// 
			this.pnlDeclarante1.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlDeclarante1.Location = new System.Drawing.Point(0, 100);
			this.pnlDeclarante1.Name = "pnlDeclarante1";
			this.pnlDeclarante1.Size = new System.Drawing.Size(930, 368);
			this.pnlDeclarante1.TabIndex = 9;
			// 
			// pnlDeclarante2
			// 
			this.pnlDeclarante2.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlDeclarante2.Location = new System.Drawing.Point(0, 468);
			this.pnlDeclarante2.Name = "pnlDeclarante2";
			this.pnlDeclarante2.Size = new System.Drawing.Size(930, 368);
			this.pnlDeclarante2.TabIndex = 10;
			// 
			// pnlDeclarante3
			// 
			this.pnlDeclarante3.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlDeclarante3.Location = new System.Drawing.Point(0, 836);
			this.pnlDeclarante3.Name = "pnlDeclarante3";
			this.pnlDeclarante3.Size = new System.Drawing.Size(930, 368);
			this.pnlDeclarante3.TabIndex = 11;
			// 
			// pnlDeclarante4
			// 
			this.pnlDeclarante4.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlDeclarante4.Location = new System.Drawing.Point(0, 1204);
			this.pnlDeclarante4.Name = "pnlDeclarante4";
			this.pnlDeclarante4.Size = new System.Drawing.Size(930, 368);
			this.pnlDeclarante4.TabIndex = 12;
			// 
			// pnlRegistrosMod347
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlContenedor);
			this.Name = "pnlRegistrosMod347";
			this.Size = new System.Drawing.Size(930, 1670);
			this.pnlContenedor.ResumeLayout(false);
			this.pnlInferior.ResumeLayout(false);
			this.pnlInferior.PerformLayout();
			this.pnlSuperior.ResumeLayout(false);
			this.pnlSuperior.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Panel pnlContenedor;
		private Controles.MNCampo mnNifDeclarante;
		private Controles.MNCampo mnHoja;
		private Controles.MNCampo mnEjercicio;
		private Controles.MNCampo mnImporte;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel pnlSuperior;
		private System.Windows.Forms.Panel pnlInferior;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private Controles.MNCampo mnImporteOp;
		private pnlDeclarante347 pnlDeclarante4;
		private pnlDeclarante347 pnlDeclarante3;
		private pnlDeclarante347 pnlDeclarante2;
		private pnlDeclarante347 pnlDeclarante1;
	}
}
