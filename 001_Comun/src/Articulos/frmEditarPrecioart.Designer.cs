namespace Comun.Articulos
{
    partial class frmEditarPrecioart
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
            this.panelFlow = new Controles.IxraLix.MNFlowLayoutPanel();
            this.pnlDescripcion = new System.Windows.Forms.Panel();
            this.mnDescripcion = new Controles.MNCampo();
            this.pnlTipoCliente = new System.Windows.Forms.Panel();
            this.mnTipoCliente = new Controles.MNCampo();
            this.pnlProveedor = new System.Windows.Forms.Panel();
            this.mnProveedor = new Controles.MNCampo();
            this.pnlPrecioCoste = new System.Windows.Forms.Panel();
            this.mnMargen = new Controles.MNCampo();
            this.mnPorMargen = new Controles.MNCampo();
            this.mnTipoMargen = new Controles.MNCampo();
            this.mnPrecioCoste = new Controles.MNCampo();
            this.pnlPrecioIva = new System.Windows.Forms.Panel();
            this.mnPrecioIva = new Controles.MNCampo();
            this.mnPrecioSI = new Controles.MNCampo();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlSuperior = new System.Windows.Forms.Panel();
            this.panelFlow.SuspendLayout();
            this.pnlDescripcion.SuspendLayout();
            this.pnlTipoCliente.SuspendLayout();
            this.pnlProveedor.SuspendLayout();
            this.pnlPrecioCoste.SuspendLayout();
            this.pnlPrecioIva.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.pnlSuperior.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelFlow
            // 
            this.panelFlow.BackColor = System.Drawing.Color.White;
            this.panelFlow.Controls.Add(this.pnlDescripcion);
            this.panelFlow.Controls.Add(this.pnlTipoCliente);
            this.panelFlow.Controls.Add(this.pnlProveedor);
            this.panelFlow.Controls.Add(this.pnlPrecioCoste);
            this.panelFlow.Controls.Add(this.pnlPrecioIva);
            this.panelFlow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFlow.Location = new System.Drawing.Point(0, 0);
            this.panelFlow.Name = "panelFlow";
            this.panelFlow.Size = new System.Drawing.Size(500, 266);
            this.panelFlow.TabIndex = 0;
            // 
            // pnlDescripcion
            // 
            this.pnlDescripcion.Controls.Add(this.mnDescripcion);
            this.pnlDescripcion.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDescripcion.Location = new System.Drawing.Point(3, 10);
            this.pnlDescripcion.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.pnlDescripcion.Name = "pnlDescripcion";
            this.pnlDescripcion.Size = new System.Drawing.Size(490, 46);
            this.pnlDescripcion.TabIndex = 0;
            // 
            // mnDescripcion
            // 
            this.mnDescripcion.AutoHideBorder = false;
            this.mnDescripcion.BackColor = System.Drawing.SystemColors.Window;
            this.mnDescripcion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDescripcion.ColumnasQueOcupa = 0;
            this.mnDescripcion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnDescripcion.Etiqueta = "Descripción";
            this.mnDescripcion.FilasQueOcupa = 0;
            this.mnDescripcion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDescripcion.Location = new System.Drawing.Point(0, 0);
            this.mnDescripcion.MaxLength = 0;
            this.mnDescripcion.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDescripcion.Name = "mnDescripcion";
            this.mnDescripcion.Size = new System.Drawing.Size(490, 46);
            this.mnDescripcion.SoloLectura = false;
            this.mnDescripcion.TabIndex = 0;
            this.mnDescripcion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnDescripcion.Valor = "";
            // 
            // pnlTipoCliente
            // 
            this.pnlTipoCliente.Controls.Add(this.mnTipoCliente);
            this.pnlTipoCliente.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTipoCliente.Location = new System.Drawing.Point(3, 62);
            this.pnlTipoCliente.Name = "pnlTipoCliente";
            this.pnlTipoCliente.Size = new System.Drawing.Size(490, 46);
            this.pnlTipoCliente.TabIndex = 1;
            // 
            // mnTipoCliente
            // 
            this.mnTipoCliente.AutoHideBorder = false;
            this.mnTipoCliente.BackColor = System.Drawing.SystemColors.Window;
            this.mnTipoCliente.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTipoCliente.ColumnasQueOcupa = 0;
            this.mnTipoCliente.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnTipoCliente.Etiqueta = "Tipo Cliente";
            this.mnTipoCliente.FilasQueOcupa = 0;
            this.mnTipoCliente.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTipoCliente.Location = new System.Drawing.Point(0, 0);
            this.mnTipoCliente.MaxLength = 0;
            this.mnTipoCliente.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTipoCliente.Name = "mnTipoCliente";
            this.mnTipoCliente.Size = new System.Drawing.Size(490, 46);
            this.mnTipoCliente.SoloLectura = false;
            this.mnTipoCliente.TabIndex = 1;
            this.mnTipoCliente.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnTipoCliente.Valor = "";
            // 
            // pnlProveedor
            // 
            this.pnlProveedor.Controls.Add(this.mnProveedor);
            this.pnlProveedor.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlProveedor.Location = new System.Drawing.Point(3, 114);
            this.pnlProveedor.Name = "pnlProveedor";
            this.pnlProveedor.Size = new System.Drawing.Size(490, 46);
            this.pnlProveedor.TabIndex = 2;
            // 
            // mnProveedor
            // 
            this.mnProveedor.AutoHideBorder = false;
            this.mnProveedor.BackColor = System.Drawing.SystemColors.Window;
            this.mnProveedor.BotonSeleccion = true;
            this.mnProveedor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnProveedor.ColumnasQueOcupa = 0;
            this.mnProveedor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnProveedor.Etiqueta = "Proveedor";
            this.mnProveedor.FilasQueOcupa = 0;
            this.mnProveedor.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnProveedor.Location = new System.Drawing.Point(0, 0);
            this.mnProveedor.MaxLength = 0;
            this.mnProveedor.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnProveedor.Name = "mnProveedor";
            this.mnProveedor.Size = new System.Drawing.Size(490, 46);
            this.mnProveedor.SoloLectura = true;
            this.mnProveedor.TabIndex = 1;
            this.mnProveedor.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnProveedor.Valor = "";
            // 
            // pnlPrecioCoste
            // 
            this.pnlPrecioCoste.Controls.Add(this.mnMargen);
            this.pnlPrecioCoste.Controls.Add(this.mnPorMargen);
            this.pnlPrecioCoste.Controls.Add(this.mnTipoMargen);
            this.pnlPrecioCoste.Controls.Add(this.mnPrecioCoste);
            this.pnlPrecioCoste.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPrecioCoste.Location = new System.Drawing.Point(3, 166);
            this.pnlPrecioCoste.Name = "pnlPrecioCoste";
            this.pnlPrecioCoste.Size = new System.Drawing.Size(490, 46);
            this.pnlPrecioCoste.TabIndex = 3;
            // 
            // mnMargen
            // 
            this.mnMargen.AutoHideBorder = false;
            this.mnMargen.BackColor = System.Drawing.SystemColors.Window;
            this.mnMargen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnMargen.ColumnasQueOcupa = 0;
            this.mnMargen.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnMargen.Etiqueta = "Margen";
            this.mnMargen.FilasQueOcupa = 0;
            this.mnMargen.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnMargen.Location = new System.Drawing.Point(367, 0);
            this.mnMargen.MaxLength = 0;
            this.mnMargen.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnMargen.Name = "mnMargen";
            this.mnMargen.Size = new System.Drawing.Size(121, 46);
            this.mnMargen.SoloLectura = false;
            this.mnMargen.TabIndex = 4;
            this.mnMargen.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.mnMargen.Valor = null;
            this.mnMargen.Leave += new System.EventHandler(this.mnMargen_Leave);
            // 
            // mnPorMargen
            // 
            this.mnPorMargen.AutoHideBorder = false;
            this.mnPorMargen.BackColor = System.Drawing.SystemColors.Window;
            this.mnPorMargen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPorMargen.ColumnasQueOcupa = 0;
            this.mnPorMargen.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnPorMargen.Etiqueta = "% Margen";
            this.mnPorMargen.FilasQueOcupa = 0;
            this.mnPorMargen.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPorMargen.Location = new System.Drawing.Point(246, 0);
            this.mnPorMargen.MaxLength = 0;
            this.mnPorMargen.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPorMargen.Name = "mnPorMargen";
            this.mnPorMargen.Size = new System.Drawing.Size(121, 46);
            this.mnPorMargen.SoloLectura = false;
            this.mnPorMargen.TabIndex = 3;
            this.mnPorMargen.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.mnPorMargen.Valor = null;
            this.mnPorMargen.Leave += new System.EventHandler(this.mnPorMargen_Leave);
            // 
            // mnTipoMargen
            // 
            this.mnTipoMargen.AutoHideBorder = false;
            this.mnTipoMargen.BackColor = System.Drawing.SystemColors.Window;
            this.mnTipoMargen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTipoMargen.ColumnasQueOcupa = 0;
            this.mnTipoMargen.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnTipoMargen.Etiqueta = "Tipo Margen";
            this.mnTipoMargen.FilasQueOcupa = 0;
            this.mnTipoMargen.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTipoMargen.Location = new System.Drawing.Point(121, 0);
            this.mnTipoMargen.MaxLength = 0;
            this.mnTipoMargen.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTipoMargen.Name = "mnTipoMargen";
            this.mnTipoMargen.Size = new System.Drawing.Size(125, 46);
            this.mnTipoMargen.SoloLectura = false;
            this.mnTipoMargen.TabIndex = 2;
            this.mnTipoMargen.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnTipoMargen.Valor = "";
            // 
            // mnPrecioCoste
            // 
            this.mnPrecioCoste.AutoHideBorder = false;
            this.mnPrecioCoste.BackColor = System.Drawing.SystemColors.Window;
            this.mnPrecioCoste.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPrecioCoste.ColumnasQueOcupa = 0;
            this.mnPrecioCoste.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnPrecioCoste.Etiqueta = "Precio Coste";
            this.mnPrecioCoste.FilasQueOcupa = 0;
            this.mnPrecioCoste.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPrecioCoste.Location = new System.Drawing.Point(0, 0);
            this.mnPrecioCoste.MaxLength = 0;
            this.mnPrecioCoste.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPrecioCoste.Name = "mnPrecioCoste";
            this.mnPrecioCoste.Size = new System.Drawing.Size(121, 46);
            this.mnPrecioCoste.SoloLectura = false;
            this.mnPrecioCoste.TabIndex = 1;
            this.mnPrecioCoste.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.mnPrecioCoste.Valor = null;
            this.mnPrecioCoste.Leave += new System.EventHandler(this.mnPrecioCoste_Leave);
            // 
            // pnlPrecioIva
            // 
            this.pnlPrecioIva.Controls.Add(this.mnPrecioIva);
            this.pnlPrecioIva.Controls.Add(this.mnPrecioSI);
            this.pnlPrecioIva.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPrecioIva.Location = new System.Drawing.Point(3, 218);
            this.pnlPrecioIva.Name = "pnlPrecioIva";
            this.pnlPrecioIva.Size = new System.Drawing.Size(490, 46);
            this.pnlPrecioIva.TabIndex = 4;
            // 
            // mnPrecioIva
            // 
            this.mnPrecioIva.AutoHideBorder = false;
            this.mnPrecioIva.BackColor = System.Drawing.SystemColors.Window;
            this.mnPrecioIva.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPrecioIva.ColumnasQueOcupa = 0;
            this.mnPrecioIva.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnPrecioIva.Etiqueta = "Precio Venta (con Iva)";
            this.mnPrecioIva.FilasQueOcupa = 0;
            this.mnPrecioIva.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPrecioIva.Location = new System.Drawing.Point(244, 0);
            this.mnPrecioIva.MaxLength = 0;
            this.mnPrecioIva.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPrecioIva.Name = "mnPrecioIva";
            this.mnPrecioIva.Size = new System.Drawing.Size(244, 46);
            this.mnPrecioIva.SoloLectura = true;
            this.mnPrecioIva.TabIndex = 2;
            this.mnPrecioIva.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.mnPrecioIva.Valor = null;
            // 
            // mnPrecioSI
            // 
            this.mnPrecioSI.AutoHideBorder = false;
            this.mnPrecioSI.BackColor = System.Drawing.SystemColors.Window;
            this.mnPrecioSI.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPrecioSI.ColumnasQueOcupa = 0;
            this.mnPrecioSI.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnPrecioSI.Etiqueta = "Precio Venta (sin Iva)";
            this.mnPrecioSI.FilasQueOcupa = 0;
            this.mnPrecioSI.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPrecioSI.Location = new System.Drawing.Point(0, 0);
            this.mnPrecioSI.MaxLength = 0;
            this.mnPrecioSI.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPrecioSI.Name = "mnPrecioSI";
            this.mnPrecioSI.Size = new System.Drawing.Size(244, 46);
            this.mnPrecioSI.SoloLectura = false;
            this.mnPrecioSI.TabIndex = 1;
            this.mnPrecioSI.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.mnPrecioSI.Valor = null;
            this.mnPrecioSI.Leave += new System.EventHandler(this.mnPrecioSI_Leave);
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 266);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(500, 55);
            this.pnlBotones.TabIndex = 1;
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(255, 6);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(155, 6);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlSuperior
            // 
            this.pnlSuperior.Controls.Add(this.panelFlow);
            this.pnlSuperior.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSuperior.Location = new System.Drawing.Point(0, 0);
            this.pnlSuperior.Name = "pnlSuperior";
            this.pnlSuperior.Size = new System.Drawing.Size(500, 266);
            this.pnlSuperior.TabIndex = 1;
            // 
            // frmEditarPrecioart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(500, 321);
            this.Controls.Add(this.pnlSuperior);
            this.Controls.Add(this.pnlBotones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "frmEditarPrecioart";
            this.Text = "Mantenimiento de Precios";
            this.Load += new System.EventHandler(this.frmEditarPrecioart_Load);
            this.panelFlow.ResumeLayout(false);
            this.pnlDescripcion.ResumeLayout(false);
            this.pnlTipoCliente.ResumeLayout(false);
            this.pnlProveedor.ResumeLayout(false);
            this.pnlPrecioCoste.ResumeLayout(false);
            this.pnlPrecioIva.ResumeLayout(false);
            this.pnlBotones.ResumeLayout(false);
            this.pnlSuperior.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private Controles.IxraLix.MNFlowLayoutPanel panelFlow;
        private System.Windows.Forms.Panel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private System.Windows.Forms.Panel pnlDescripcion;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private System.Windows.Forms.Panel pnlTipoCliente;
        private System.Windows.Forms.Panel pnlProveedor;
        private System.Windows.Forms.Panel pnlPrecioCoste;
        private System.Windows.Forms.Panel pnlPrecioIva;
        private Controles.MNCampo mnDescripcion;
        private Controles.MNCampo mnTipoCliente;
        private Controles.MNCampo mnProveedor;
        private Controles.MNCampo mnMargen;
        private Controles.MNCampo mnPorMargen;
        private Controles.MNCampo mnTipoMargen;
        private Controles.MNCampo mnPrecioCoste;
        private Controles.MNCampo mnPrecioIva;
        private Controles.MNCampo mnPrecioSI;
        private System.Windows.Forms.Panel pnlSuperior;
    }
}
