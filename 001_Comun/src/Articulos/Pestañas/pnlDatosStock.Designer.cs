using System.Windows.Forms;
using Controles;

namespace Comun.Articulos.Pestañas
{
	public partial class pnlDatosStock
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

		/// <summary> 
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido de este método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
            this.pnlPrincipal = new System.Windows.Forms.Panel();
            this.pnlPedidos = new System.Windows.Forms.Panel();
            this.mnPedidosCli = new Controles.MNCampo();
            this.mnPedidosProv = new Controles.MNCampo();
            this.pnlPMP = new System.Windows.Forms.Panel();
            this.mnStockKits = new Controles.MNCampo();
            this.mnPMP = new Controles.MNCampo();
            this.pnlStockReal = new System.Windows.Forms.Panel();
            this.mnStockMax = new Controles.MNCampo();
            this.mnStockDisponible = new Controles.MNCampo();
            this.pnlStockActual = new System.Windows.Forms.Panel();
            this.mnStockActual = new Controles.MNCampo();
            this.mnStockMin = new Controles.MNCampo();
            this.pnlAlmacen = new System.Windows.Forms.Panel();
            this.cboAlmacen = new Controles.MNCampo();
            this.pnlSeparador = new System.Windows.Forms.Panel();
            this.pnlPrincipal.SuspendLayout();
            this.pnlPedidos.SuspendLayout();
            this.pnlPMP.SuspendLayout();
            this.pnlStockReal.SuspendLayout();
            this.pnlStockActual.SuspendLayout();
            this.pnlAlmacen.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.BackColor = System.Drawing.Color.White;
            this.pnlPrincipal.Controls.Add(this.pnlPedidos);
            this.pnlPrincipal.Controls.Add(this.pnlPMP);
            this.pnlPrincipal.Controls.Add(this.pnlStockReal);
            this.pnlPrincipal.Controls.Add(this.pnlStockActual);
            this.pnlPrincipal.Controls.Add(this.pnlAlmacen);
            this.pnlPrincipal.Controls.Add(this.pnlSeparador);
            this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 0);
            this.pnlPrincipal.Name = "pnlPrincipal";
            this.pnlPrincipal.Size = new System.Drawing.Size(621, 265);
            this.pnlPrincipal.TabIndex = 0;
            // 
            // pnlPedidos
            // 
            this.pnlPedidos.Controls.Add(this.mnPedidosCli);
            this.pnlPedidos.Controls.Add(this.mnPedidosProv);
            this.pnlPedidos.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPedidos.Location = new System.Drawing.Point(0, 205);
            this.pnlPedidos.Name = "pnlPedidos";
            this.pnlPedidos.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.pnlPedidos.Size = new System.Drawing.Size(621, 46);
            this.pnlPedidos.TabIndex = 5;
            this.pnlPedidos.Visible = false;
            // 
            // mnPedidosCli
            // 
            this.mnPedidosCli.AutoHideBorder = false;
            this.mnPedidosCli.BackColor = System.Drawing.SystemColors.Window;
            this.mnPedidosCli.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPedidosCli.ColumnasQueOcupa = 0;
            this.mnPedidosCli.Etiqueta = "Pedidos Clientes";
            this.mnPedidosCli.FilasQueOcupa = 0;
            this.mnPedidosCli.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPedidosCli.Location = new System.Drawing.Point(270, 0);
            this.mnPedidosCli.MaxLength = 0;
            this.mnPedidosCli.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPedidosCli.Name = "mnPedidosCli";
            this.mnPedidosCli.Size = new System.Drawing.Size(212, 46);
            this.mnPedidosCli.SoloLectura = false;
            this.mnPedidosCli.TabIndex = 1;
            this.mnPedidosCli.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnPedidosCli.Valor = "";
            // 
            // mnPedidosProv
            // 
            this.mnPedidosProv.AutoHideBorder = false;
            this.mnPedidosProv.BackColor = System.Drawing.SystemColors.Window;
            this.mnPedidosProv.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPedidosProv.ColumnasQueOcupa = 0;
            this.mnPedidosProv.Etiqueta = "Pedidos Proveedores";
            this.mnPedidosProv.FilasQueOcupa = 0;
            this.mnPedidosProv.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPedidosProv.Location = new System.Drawing.Point(20, 0);
            this.mnPedidosProv.MaxLength = 0;
            this.mnPedidosProv.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPedidosProv.Name = "mnPedidosProv";
            this.mnPedidosProv.Size = new System.Drawing.Size(212, 46);
            this.mnPedidosProv.SoloLectura = false;
            this.mnPedidosProv.TabIndex = 0;
            this.mnPedidosProv.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnPedidosProv.Valor = "";
            // 
            // pnlPMP
            // 
            this.pnlPMP.Controls.Add(this.mnStockKits);
            this.pnlPMP.Controls.Add(this.mnPMP);
            this.pnlPMP.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPMP.Location = new System.Drawing.Point(0, 159);
            this.pnlPMP.Name = "pnlPMP";
            this.pnlPMP.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.pnlPMP.Size = new System.Drawing.Size(621, 46);
            this.pnlPMP.TabIndex = 4;
            this.pnlPMP.Visible = false;
            // 
            // mnStockKits
            // 
            this.mnStockKits.AutoHideBorder = false;
            this.mnStockKits.BackColor = System.Drawing.SystemColors.Window;
            this.mnStockKits.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnStockKits.ColumnasQueOcupa = 0;
            this.mnStockKits.Etiqueta = "Stock Kits";
            this.mnStockKits.FilasQueOcupa = 0;
            this.mnStockKits.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnStockKits.Location = new System.Drawing.Point(270, 0);
            this.mnStockKits.MaxLength = 0;
            this.mnStockKits.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnStockKits.Name = "mnStockKits";
            this.mnStockKits.Size = new System.Drawing.Size(212, 46);
            this.mnStockKits.SoloLectura = false;
            this.mnStockKits.TabIndex = 1;
            this.mnStockKits.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnStockKits.Valor = "";
            // 
            // mnPMP
            // 
            this.mnPMP.AutoHideBorder = false;
            this.mnPMP.BackColor = System.Drawing.SystemColors.Window;
            this.mnPMP.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPMP.ColumnasQueOcupa = 0;
            this.mnPMP.Etiqueta = "PMP";
            this.mnPMP.FilasQueOcupa = 0;
            this.mnPMP.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPMP.Location = new System.Drawing.Point(20, 0);
            this.mnPMP.MaxLength = 0;
            this.mnPMP.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPMP.Name = "mnPMP";
            this.mnPMP.Size = new System.Drawing.Size(212, 46);
            this.mnPMP.SoloLectura = false;
            this.mnPMP.TabIndex = 0;
            this.mnPMP.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnPMP.Valor = "";
            // 
            // pnlStockReal
            // 
            this.pnlStockReal.Controls.Add(this.mnStockMax);
            this.pnlStockReal.Controls.Add(this.mnStockDisponible);
            this.pnlStockReal.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlStockReal.Location = new System.Drawing.Point(0, 113);
            this.pnlStockReal.Name = "pnlStockReal";
            this.pnlStockReal.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.pnlStockReal.Size = new System.Drawing.Size(621, 46);
            this.pnlStockReal.TabIndex = 3;
            // 
            // mnStockMax
            // 
            this.mnStockMax.AutoHideBorder = false;
            this.mnStockMax.BackColor = System.Drawing.SystemColors.Window;
            this.mnStockMax.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnStockMax.ColumnasQueOcupa = 0;
            this.mnStockMax.Etiqueta = "Stock Máximo";
            this.mnStockMax.FilasQueOcupa = 0;
            this.mnStockMax.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnStockMax.Location = new System.Drawing.Point(270, 0);
            this.mnStockMax.MaxLength = 0;
            this.mnStockMax.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnStockMax.Name = "mnStockMax";
            this.mnStockMax.Size = new System.Drawing.Size(212, 46);
            this.mnStockMax.SoloLectura = false;
            this.mnStockMax.TabIndex = 0;
            this.mnStockMax.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Decimal;
            this.mnStockMax.Valor = null;
            // 
            // mnStockDisponible
            // 
            this.mnStockDisponible.AutoHideBorder = false;
            this.mnStockDisponible.BackColor = System.Drawing.SystemColors.Window;
            this.mnStockDisponible.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnStockDisponible.ColumnasQueOcupa = 0;
            this.mnStockDisponible.Etiqueta = "Stock Disponible";
            this.mnStockDisponible.FilasQueOcupa = 0;
            this.mnStockDisponible.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnStockDisponible.Location = new System.Drawing.Point(20, 0);
            this.mnStockDisponible.MaxLength = 0;
            this.mnStockDisponible.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnStockDisponible.Name = "mnStockDisponible";
            this.mnStockDisponible.Size = new System.Drawing.Size(212, 46);
            this.mnStockDisponible.SoloLectura = true;
            this.mnStockDisponible.TabIndex = 1;
            this.mnStockDisponible.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Decimal;
            this.mnStockDisponible.Valor = null;
            // 
            // pnlStockActual
            // 
            this.pnlStockActual.Controls.Add(this.mnStockActual);
            this.pnlStockActual.Controls.Add(this.mnStockMin);
            this.pnlStockActual.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlStockActual.Location = new System.Drawing.Point(0, 67);
            this.pnlStockActual.Name = "pnlStockActual";
            this.pnlStockActual.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.pnlStockActual.Size = new System.Drawing.Size(621, 46);
            this.pnlStockActual.TabIndex = 2;
            // 
            // mnStockActual
            // 
            this.mnStockActual.AutoHideBorder = false;
            this.mnStockActual.BackColor = System.Drawing.SystemColors.Window;
            this.mnStockActual.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnStockActual.ColumnasQueOcupa = 0;
            this.mnStockActual.Etiqueta = "Stock Actual";
            this.mnStockActual.FilasQueOcupa = 0;
            this.mnStockActual.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnStockActual.Location = new System.Drawing.Point(20, 0);
            this.mnStockActual.MaxLength = 0;
            this.mnStockActual.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnStockActual.Name = "mnStockActual";
            this.mnStockActual.Size = new System.Drawing.Size(212, 46);
            this.mnStockActual.SoloLectura = true;
            this.mnStockActual.TabIndex = 0;
            this.mnStockActual.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Decimal;
            this.mnStockActual.Valor = null;
            // 
            // mnStockMin
            // 
            this.mnStockMin.AutoHideBorder = false;
            this.mnStockMin.BackColor = System.Drawing.SystemColors.Window;
            this.mnStockMin.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnStockMin.ColumnasQueOcupa = 0;
            this.mnStockMin.Etiqueta = "Stock Mínimo";
            this.mnStockMin.FilasQueOcupa = 0;
            this.mnStockMin.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnStockMin.Location = new System.Drawing.Point(270, 0);
            this.mnStockMin.MaxLength = 0;
            this.mnStockMin.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnStockMin.Name = "mnStockMin";
            this.mnStockMin.Size = new System.Drawing.Size(212, 46);
            this.mnStockMin.SoloLectura = false;
            this.mnStockMin.TabIndex = 1;
            this.mnStockMin.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Decimal;
            this.mnStockMin.Valor = null;
            // 
            // pnlAlmacen
            // 
            this.pnlAlmacen.Controls.Add(this.cboAlmacen);
            this.pnlAlmacen.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAlmacen.Location = new System.Drawing.Point(0, 21);
            this.pnlAlmacen.Name = "pnlAlmacen";
            this.pnlAlmacen.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.pnlAlmacen.Size = new System.Drawing.Size(621, 46);
            this.pnlAlmacen.TabIndex = 1;
            // 
            // cboAlmacen
            // 
            this.cboAlmacen.AutoHideBorder = false;
            this.cboAlmacen.BackColor = System.Drawing.SystemColors.Window;
            this.cboAlmacen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cboAlmacen.ColumnasQueOcupa = 0;
            this.cboAlmacen.Etiqueta = "Almacén";
            this.cboAlmacen.FilasQueOcupa = 0;
            this.cboAlmacen.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cboAlmacen.Location = new System.Drawing.Point(20, 0);
            this.cboAlmacen.MaxLength = 0;
            this.cboAlmacen.MinimumSize = new System.Drawing.Size(0, 43);
            this.cboAlmacen.Name = "cboAlmacen";
            this.cboAlmacen.Size = new System.Drawing.Size(462, 46);
            this.cboAlmacen.SoloLectura = false;
            this.cboAlmacen.TabIndex = 0;
            this.cboAlmacen.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cboAlmacen.Valor = "";
            // 
            // pnlSeparador
            // 
            this.pnlSeparador.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSeparador.Location = new System.Drawing.Point(0, 0);
            this.pnlSeparador.Name = "pnlSeparador";
            this.pnlSeparador.Size = new System.Drawing.Size(621, 21);
            this.pnlSeparador.TabIndex = 0;
            // 
            // pnlDatosStock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlPrincipal);
            this.Name = "pnlDatosStock";
            this.Size = new System.Drawing.Size(621, 265);
            this.pnlPrincipal.ResumeLayout(false);
            this.pnlPedidos.ResumeLayout(false);
            this.pnlPMP.ResumeLayout(false);
            this.pnlStockReal.ResumeLayout(false);
            this.pnlStockActual.ResumeLayout(false);
            this.pnlAlmacen.ResumeLayout(false);
            this.ResumeLayout(false);

		}

        #endregion

        private Panel pnlPrincipal;
        
        private Panel pnlStockReal;
        private MNCampo mnStockDisponible;
        private Panel pnlStockActual;
        private MNCampo mnStockMin;
        private Panel pnlAlmacen;
        private MNCampo cboAlmacen;
        private Panel pnlSeparador;
        private Panel pnlPedidos;
        private MNCampo mnPedidosCli;
        private MNCampo mnPedidosProv;
        private Panel pnlPMP;
        private MNCampo mnStockKits;
        private MNCampo mnPMP;
        private MNCampo mnStockMax;
        private MNCampo mnStockActual;
	}
}
