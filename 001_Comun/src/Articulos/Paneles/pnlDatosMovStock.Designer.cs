using static Modelo.Configuracion.Visualizacion;

namespace Comun.Articulos.Paneles
{
	partial class pnlDatosMovStock
	{
		/// <summary>
		/// Variable del diseñador necesaria.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Limpiar los recursos que se estén usando.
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

		#region Código generado por el Diseñador de componentes

		private void InitializeComponent()
		{
			this.pnlDatos2 = new Controles.IxraLix.MNPanel();
			this.mnImporte = new Controles.MNCampo();
			this.mnPrecioUni = new Controles.MNCampo();
			this.mnUnidades = new Controles.MNCampo();
			this.pnlDatos1 = new Controles.IxraLix.MNPanel();
			this.mnProveedor = new Controles.MNCampo();
			this.mnTipo = new Controles.MNCampo();
			this.mnFecha = new Controles.MNCampo();
			this.pnlArticulo = new Controles.IxraLix.MNPanel();
			this.mnArticulo = new Controles.MNCampo();
			this.pnlDatos2.SuspendLayout();
			this.pnlDatos1.SuspendLayout();
			this.pnlArticulo.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlDatos2
			// 
			this.pnlDatos2.Controls.Add(this.mnImporte);
			this.pnlDatos2.Controls.Add(this.mnPrecioUni);
			this.pnlDatos2.Controls.Add(this.mnUnidades);
			this.pnlDatos2.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlDatos2.Location = new System.Drawing.Point(0, 100);
			this.pnlDatos2.Name = "pnlDatos2";
			this.pnlDatos2.Size = new System.Drawing.Size(593, 50);
			this.pnlDatos2.TabIndex = 2;
			// 
			// mnImporte
			// 
			this.mnImporte.AutoHideBorder = false;
			this.mnImporte.BackColor = System.Drawing.SystemColors.Window;
			this.mnImporte.Color = System.Drawing.Color.FromArgb(33, 33, 33);
			this.mnImporte.ColumnasQueOcupa = 0;
			this.mnImporte.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mnImporte.Etiqueta = "Importe";
			this.mnImporte.FilasQueOcupa = 0;
			this.mnImporte.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnImporte.Location = new System.Drawing.Point(340, 0);
			this.mnImporte.MaxLength = 0;
			this.mnImporte.MinimumSize = new System.Drawing.Size(0, 43);
			this.mnImporte.Name = "mnImporte";
			this.mnImporte.Size = new System.Drawing.Size(253, 50);
			this.mnImporte.SoloLectura = true;
			this.mnImporte.TabIndex = 0;
			this.mnImporte.Tipo = TipoCampo.Moneda;
			this.mnImporte.Valor = "";
			// 
			// mnPrecioUni
			// 
			this.mnPrecioUni.AutoHideBorder = false;
			this.mnPrecioUni.BackColor = System.Drawing.SystemColors.Window;
			this.mnPrecioUni.Color = System.Drawing.Color.FromArgb(33, 33, 33);
			this.mnPrecioUni.ColumnasQueOcupa = 0;
			this.mnPrecioUni.Dock = System.Windows.Forms.DockStyle.Left;
			this.mnPrecioUni.Etiqueta = "Precio Unidad";
			this.mnPrecioUni.FilasQueOcupa = 0;
			this.mnPrecioUni.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnPrecioUni.Location = new System.Drawing.Point(170, 0);
			this.mnPrecioUni.MaxLength = 0;
			this.mnPrecioUni.MinimumSize = new System.Drawing.Size(0, 43);
			this.mnPrecioUni.Name = "mnPrecioUni";
			this.mnPrecioUni.Size = new System.Drawing.Size(170, 50);
			this.mnPrecioUni.SoloLectura = false;
			this.mnPrecioUni.TabIndex = 2;
			this.mnPrecioUni.Tipo = TipoCampo.Moneda;
			this.mnPrecioUni.Valor = "";
			this.mnPrecioUni.Leave += new System.EventHandler(this.mnPrecioUni_Leave);
			// 
			// mnUnidades
			// 
			this.mnUnidades.AutoHideBorder = false;
			this.mnUnidades.BackColor = System.Drawing.SystemColors.Window;
			this.mnUnidades.Color = System.Drawing.Color.FromArgb(33, 33, 33);
			this.mnUnidades.ColumnasQueOcupa = 0;
			this.mnUnidades.Dock = System.Windows.Forms.DockStyle.Left;
			this.mnUnidades.Etiqueta = "Unidades";
			this.mnUnidades.FilasQueOcupa = 0;
			this.mnUnidades.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnUnidades.Location = new System.Drawing.Point(0, 0);
			this.mnUnidades.MaxLength = 0;
			this.mnUnidades.MinimumSize = new System.Drawing.Size(0, 43);
			this.mnUnidades.Name = "mnUnidades";
			this.mnUnidades.Size = new System.Drawing.Size(170, 50);
			this.mnUnidades.SoloLectura = false;
			this.mnUnidades.TabIndex = 1;
			this.mnUnidades.Tipo = TipoCampo.Decimal;
			this.mnUnidades.Valor = null;
			this.mnUnidades.Leave += new System.EventHandler(this.mnUnidadesLeave);
			// 
			// pnlDatos1
			// 
			this.pnlDatos1.Controls.Add(this.mnProveedor);
			this.pnlDatos1.Controls.Add(this.mnTipo);
			this.pnlDatos1.Controls.Add(this.mnFecha);
			this.pnlDatos1.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlDatos1.Location = new System.Drawing.Point(0, 50);
			this.pnlDatos1.Name = "pnlDatos1";
			this.pnlDatos1.Size = new System.Drawing.Size(593, 50);
			this.pnlDatos1.TabIndex = 1;
			// 
			// mnProveedor
			// 
			this.mnProveedor.AutoHideBorder = false;
			this.mnProveedor.BackColor = System.Drawing.SystemColors.Window;
			this.mnProveedor.BotonSeleccion = true;
			this.mnProveedor.Color = System.Drawing.Color.FromArgb(33, 33, 33);
			this.mnProveedor.ColumnasQueOcupa = 0;
			this.mnProveedor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mnProveedor.Etiqueta = "Proveedor";
			this.mnProveedor.FilasQueOcupa = 0;
			this.mnProveedor.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnProveedor.Location = new System.Drawing.Point(340, 0);
			this.mnProveedor.MaxLength = 0;
			this.mnProveedor.MinimumSize = new System.Drawing.Size(0, 43);
			this.mnProveedor.Name = "mnProveedor";
			this.mnProveedor.Size = new System.Drawing.Size(253, 50);
			this.mnProveedor.SoloLectura = false;
			this.mnProveedor.TabIndex = 0;
			this.mnProveedor.Tipo = TipoCampo.Combo;
			this.mnProveedor.Valor = "";
			// 
			// mnTipo
			// 
			this.mnTipo.AutoHideBorder = false;
			this.mnTipo.BackColor = System.Drawing.SystemColors.Window;
			this.mnTipo.Color = System.Drawing.Color.FromArgb(33, 33, 33);
			this.mnTipo.ColumnasQueOcupa = 0;
			this.mnTipo.Dock = System.Windows.Forms.DockStyle.Left;
			this.mnTipo.Etiqueta = "Movimiento";
			this.mnTipo.FilasQueOcupa = 0;
			this.mnTipo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnTipo.Location = new System.Drawing.Point(170, 0);
			this.mnTipo.MaxLength = 0;
			this.mnTipo.MinimumSize = new System.Drawing.Size(0, 43);
			this.mnTipo.Name = "mnTipo";
			this.mnTipo.Size = new System.Drawing.Size(170, 50);
			this.mnTipo.SoloLectura = false;
			this.mnTipo.TabIndex = 2;
			this.mnTipo.Tipo = TipoCampo.Combo;
			this.mnTipo.Valor = "";
			// 
			// mnFecha
			// 
			this.mnFecha.AutoHideBorder = false;
			this.mnFecha.BackColor = System.Drawing.SystemColors.Window;
			this.mnFecha.Color = System.Drawing.Color.FromArgb(33, 33, 33);
			this.mnFecha.ColumnasQueOcupa = 0;
			this.mnFecha.Dock = System.Windows.Forms.DockStyle.Left;
			this.mnFecha.Etiqueta = "Fecha Movimiento";
			this.mnFecha.FilasQueOcupa = 0;
			this.mnFecha.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnFecha.Location = new System.Drawing.Point(0, 0);
			this.mnFecha.MaxLength = 0;
			this.mnFecha.MinimumSize = new System.Drawing.Size(0, 43);
			this.mnFecha.Name = "mnFecha";
			this.mnFecha.Size = new System.Drawing.Size(170, 50);
			this.mnFecha.SoloLectura = false;
			this.mnFecha.TabIndex = 1;
			this.mnFecha.Tipo = TipoCampo.Fecha;
			this.mnFecha.Valor = null;
			// 
			// pnlArticulo
			// 
			this.pnlArticulo.Controls.Add(this.mnArticulo);
			this.pnlArticulo.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlArticulo.Location = new System.Drawing.Point(0, 0);
			this.pnlArticulo.Name = "pnlArticulo";
			this.pnlArticulo.Size = new System.Drawing.Size(593, 50);
			this.pnlArticulo.TabIndex = 0;
			// 
			// mnArticulo
			// 
			this.mnArticulo.AutoHideBorder = false;
			this.mnArticulo.BackColor = System.Drawing.SystemColors.Window;
			this.mnArticulo.BotonSeleccion = true;
			this.mnArticulo.Color = System.Drawing.Color.FromArgb(33, 33, 33);
			this.mnArticulo.ColumnasQueOcupa = 0;
			this.mnArticulo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mnArticulo.Etiqueta = "Artículo";
			this.mnArticulo.FilasQueOcupa = 0;
			this.mnArticulo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnArticulo.Location = new System.Drawing.Point(0, 0);
			this.mnArticulo.MaxLength = 0;
			this.mnArticulo.MinimumSize = new System.Drawing.Size(0, 43);
			this.mnArticulo.Name = "mnArticulo";
			this.mnArticulo.Size = new System.Drawing.Size(593, 50);
			this.mnArticulo.SoloLectura = false;
			this.mnArticulo.TabIndex = 0;
			this.mnArticulo.Tipo = TipoCampo.TextoCorto;
			this.mnArticulo.Valor = "";
			// 
			// pnlDatosMovStock
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlDatos2);
			this.Controls.Add(this.pnlDatos1);
			this.Controls.Add(this.pnlArticulo);
			this.Name = "pnlDatosMovStock";
			this.Size = new System.Drawing.Size(593, 150);
			this.pnlDatos2.ResumeLayout(false);
			this.pnlDatos1.ResumeLayout(false);
			this.pnlArticulo.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private Controles.IxraLix.MNPanel pnlDatos2;
		private Controles.MNCampo mnImporte;
		private Controles.MNCampo mnPrecioUni;
		private Controles.MNCampo mnUnidades;
		private Controles.IxraLix.MNPanel pnlDatos1;
		private Controles.MNCampo mnProveedor;
		private Controles.MNCampo mnTipo;
		private Controles.MNCampo mnFecha;
		private Controles.IxraLix.MNPanel pnlArticulo;
		private Controles.MNCampo mnArticulo;
	}
}
