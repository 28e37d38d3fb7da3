namespace Comun.Articulos.Pestañas
{
    partial class pnlCuentasArticulo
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

        private void InitializeComponent()
        {
            this.pnlContenedor = new System.Windows.Forms.Panel();
            this.ctaCompraIrpf = new MNSeleccionCuentaContable();
            this.ctaCompraIva = new MNSeleccionCuentaContable();
            this.ctaCompra = new MNSeleccionCuentaContable();
            this.ctaVentaIrpf = new MNSeleccionCuentaContable();
            this.ctaVentaIva = new MNSeleccionCuentaContable();
            this.ctaVenta = new MNSeleccionCuentaContable();
            this.pnlContenedor.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContenedor
            // 
            this.pnlContenedor.Controls.Add(this.ctaCompraIrpf);
            this.pnlContenedor.Controls.Add(this.ctaCompraIva);
            this.pnlContenedor.Controls.Add(this.ctaCompra);
            this.pnlContenedor.Controls.Add(this.ctaVentaIrpf);
            this.pnlContenedor.Controls.Add(this.ctaVentaIva);
            this.pnlContenedor.Controls.Add(this.ctaVenta);
            this.pnlContenedor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenedor.Location = new System.Drawing.Point(0, 0);
            this.pnlContenedor.Name = "pnlContenedor";
            this.pnlContenedor.Padding = new System.Windows.Forms.Padding(10);
            this.pnlContenedor.Size = new System.Drawing.Size(534, 304);
            this.pnlContenedor.TabIndex = 0;
            // 
            // ctaCompraIrpf
            // 
            this.ctaCompraIrpf.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctaCompraIrpf.Etiqueta = "Cta. Contable IRPF Compra";
            this.ctaCompraIrpf.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.ctaCompraIrpf.Location = new System.Drawing.Point(10, 240);
            this.ctaCompraIrpf.Name = "ctaCompraIrpf";
            this.ctaCompraIrpf.Prefijo = null;
            this.ctaCompraIrpf.PrefijoMayor = null;
            this.ctaCompraIrpf.PrefijoMenor = null;
            this.ctaCompraIrpf.Size = new System.Drawing.Size(514, 46);
            this.ctaCompraIrpf.TabIndex = 5;
            // 
            // ctaCompraIva
            // 
            this.ctaCompraIva.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctaCompraIva.Etiqueta = "Cta. Contable Iva/Igic Sop.";
            this.ctaCompraIva.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.ctaCompraIva.Location = new System.Drawing.Point(10, 194);
            this.ctaCompraIva.Name = "ctaCompraIva";
            this.ctaCompraIva.Prefijo = null;
            this.ctaCompraIva.PrefijoMayor = null;
            this.ctaCompraIva.PrefijoMenor = null;
            this.ctaCompraIva.Size = new System.Drawing.Size(514, 46);
            this.ctaCompraIva.TabIndex = 4;
            // 
            // ctaCompra
            // 
            this.ctaCompra.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctaCompra.Etiqueta = "Cta. Contable Compra Artículo";
            this.ctaCompra.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.ctaCompra.Location = new System.Drawing.Point(10, 148);
            this.ctaCompra.Name = "ctaCompra";
            this.ctaCompra.Prefijo = null;
            this.ctaCompra.PrefijoMayor = null;
            this.ctaCompra.PrefijoMenor = null;
            this.ctaCompra.Size = new System.Drawing.Size(514, 46);
            this.ctaCompra.TabIndex = 3;
            // 
            // ctaVentaIrpf
            // 
            this.ctaVentaIrpf.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctaVentaIrpf.Etiqueta = "Cta. Contable IRPF Venta";
            this.ctaVentaIrpf.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.ctaVentaIrpf.Location = new System.Drawing.Point(10, 102);
            this.ctaVentaIrpf.Name = "ctaVentaIrpf";
            this.ctaVentaIrpf.Prefijo = null;
            this.ctaVentaIrpf.PrefijoMayor = null;
            this.ctaVentaIrpf.PrefijoMenor = null;
            this.ctaVentaIrpf.Size = new System.Drawing.Size(514, 46);
            this.ctaVentaIrpf.TabIndex = 2;
            // 
            // ctaVentaIva
            // 
            this.ctaVentaIva.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctaVentaIva.Etiqueta = "Cta. Contable IVA";
            this.ctaVentaIva.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.ctaVentaIva.Location = new System.Drawing.Point(10, 56);
            this.ctaVentaIva.Name = "ctaVentaIva";
            this.ctaVentaIva.Prefijo = null;
            this.ctaVentaIva.PrefijoMayor = null;
            this.ctaVentaIva.PrefijoMenor = null;
            this.ctaVentaIva.Size = new System.Drawing.Size(514, 46);
            this.ctaVentaIva.TabIndex = 1;
            // 
            // ctaVenta
            // 
            this.ctaVenta.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctaVenta.Etiqueta = "Cta. Contable Venta Artículo";
            this.ctaVenta.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.ctaVenta.Location = new System.Drawing.Point(10, 10);
            this.ctaVenta.Name = "ctaVenta";
            this.ctaVenta.Prefijo = null;
            this.ctaVenta.PrefijoMayor = null;
            this.ctaVenta.PrefijoMenor = null;
            this.ctaVenta.Size = new System.Drawing.Size(514, 46);
            this.ctaVenta.TabIndex = 0;
            // 
            // pnlCuentasArticulo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlContenedor);
            this.Name = "pnlCuentasArticulo";
            this.Size = new System.Drawing.Size(534, 304);
            this.pnlContenedor.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlContenedor;
        private MNSeleccionCuentaContable ctaCompraIrpf;
        private MNSeleccionCuentaContable ctaCompraIva;
        private MNSeleccionCuentaContable ctaCompra;
        private MNSeleccionCuentaContable ctaVentaIrpf;
        private MNSeleccionCuentaContable ctaVentaIva;
        private MNSeleccionCuentaContable ctaVenta;
    }
}
