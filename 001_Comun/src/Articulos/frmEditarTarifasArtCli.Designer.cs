namespace Comun.Articulos
{
    partial class frmEditarTarifasartcli
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelFlow = new Controles.IxraLix.MNFlowLayoutPanel();
            this.pnlDescripcion = new System.Windows.Forms.Panel();
            this.mnCliente = new Controles.MNCampo();
            this.mnFecha = new Controles.MNCampo();
            this.pnlPrecioIva = new System.Windows.Forms.Panel();
            this.mnPrecioIva = new Controles.MNCampo();
            this.mnPrecioSI = new Controles.MNCampo();
            this.pnlCuentaVenta = new System.Windows.Forms.Panel();
            this.pnlCuentaIva = new System.Windows.Forms.Panel();
            this.pnlCuentaIrpf = new System.Windows.Forms.Panel();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlContable = new System.Windows.Forms.Panel();
            this.ctaIrpf = new MNSeleccionCuentaContable();
            this.ctaIva = new MNSeleccionCuentaContable();
            this.ctaVenta = new MNSeleccionCuentaContable();
            this.pnlSuperior = new System.Windows.Forms.Panel();
            panelFlow.SuspendLayout();
            this.pnlDescripcion.SuspendLayout();
            this.pnlPrecioIva.SuspendLayout();
            this.pnlCuentaVenta.SuspendLayout();
            this.pnlCuentaIva.SuspendLayout();
            this.pnlCuentaIrpf.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.pnlContable.SuspendLayout();
            this.pnlSuperior.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelFlow
            // 
            panelFlow.BackColor = System.Drawing.Color.White;
            panelFlow.Controls.Add(this.pnlDescripcion);
            panelFlow.Controls.Add(this.pnlPrecioIva);
            panelFlow.Controls.Add(this.pnlContable);
            panelFlow.Dock = System.Windows.Forms.DockStyle.Fill;
            panelFlow.Location = new System.Drawing.Point(0, 0);
            panelFlow.Name = "panelFlow";
            panelFlow.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            panelFlow.Size = new System.Drawing.Size(520, 266);
            panelFlow.TabIndex = 0;
            // 
            // pnlDescripcion
            // 
            this.pnlDescripcion.Controls.Add(this.mnCliente);
            this.pnlDescripcion.Controls.Add(this.mnFecha);
            this.pnlDescripcion.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDescripcion.Location = new System.Drawing.Point(13, 20);
            this.pnlDescripcion.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.pnlDescripcion.Name = "pnlDescripcion";
            this.pnlDescripcion.Size = new System.Drawing.Size(490, 46);
            this.pnlDescripcion.TabIndex = 0;
            // 
            // mnCliente
            // 
            this.mnCliente.AutoHideBorder = false;
            this.mnCliente.BackColor = System.Drawing.SystemColors.Window;
            this.mnCliente.BotonSeleccion = true;
            this.mnCliente.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCliente.ColumnasQueOcupa = 0;
            this.mnCliente.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnCliente.Etiqueta = "Cliente";
            this.mnCliente.FilasQueOcupa = 0;
            this.mnCliente.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCliente.Location = new System.Drawing.Point(121, 0);
            this.mnCliente.MaxLength = 0;
            this.mnCliente.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCliente.Name = "mnCliente";
            this.mnCliente.Size = new System.Drawing.Size(369, 46);
            this.mnCliente.SoloLectura = true;
            this.mnCliente.TabIndex = 2;
            this.mnCliente.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnCliente.Valor = "";
            // 
            // mnFecha
            // 
            this.mnFecha.AutoHideBorder = false;
            this.mnFecha.BackColor = System.Drawing.SystemColors.Window;
            this.mnFecha.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFecha.ColumnasQueOcupa = 0;
            this.mnFecha.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnFecha.Etiqueta = "Fecha";
            this.mnFecha.FilasQueOcupa = 0;
            this.mnFecha.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFecha.Location = new System.Drawing.Point(0, 0);
            this.mnFecha.MaxLength = 0;
            this.mnFecha.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFecha.Name = "mnFecha";
            this.mnFecha.Size = new System.Drawing.Size(121, 46);
            this.mnFecha.SoloLectura = false;
            this.mnFecha.TabIndex = 0;
            this.mnFecha.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFecha.Valor = null;
            // 
            // pnlPrecioIva
            // 
            this.pnlPrecioIva.Controls.Add(this.mnPrecioIva);
            this.pnlPrecioIva.Controls.Add(this.mnPrecioSI);
            this.pnlPrecioIva.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPrecioIva.Location = new System.Drawing.Point(13, 72);
            this.pnlPrecioIva.Name = "pnlPrecioIva";
            this.pnlPrecioIva.Size = new System.Drawing.Size(490, 46);
            this.pnlPrecioIva.TabIndex = 1;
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
            this.mnPrecioIva.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Decimal;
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
            this.mnPrecioSI.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Decimal;
            this.mnPrecioSI.Valor = null;
            this.mnPrecioSI.Leave += new System.EventHandler(this.mnPrecioSI_Leave);
            // 
            // pnlCuentaVenta
            // 
            this.pnlCuentaVenta.Controls.Add(this.ctaVenta);
            this.pnlCuentaVenta.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCuentaVenta.Location = new System.Drawing.Point(0, 0);
            this.pnlCuentaVenta.Name = "pnlCuentaVenta";
            this.pnlCuentaVenta.Size = new System.Drawing.Size(490, 46);
            this.pnlCuentaVenta.TabIndex = 2;
            // 
            // pnlCuentaIva
            // 
            this.pnlCuentaIva.Controls.Add(this.ctaIva);
            this.pnlCuentaIva.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCuentaIva.Location = new System.Drawing.Point(0, 46);
            this.pnlCuentaIva.Name = "pnlCuentaIva";
            this.pnlCuentaIva.Size = new System.Drawing.Size(490, 46);
            this.pnlCuentaIva.TabIndex = 3;
            // 
            // pnlCuentaIrpf
            // 
            this.pnlCuentaIrpf.Controls.Add(this.ctaIrpf);
            this.pnlCuentaIrpf.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCuentaIrpf.Location = new System.Drawing.Point(0, 92);
            this.pnlCuentaIrpf.Name = "pnlCuentaIrpf";
            this.pnlCuentaIrpf.Size = new System.Drawing.Size(490, 46);
            this.pnlCuentaIrpf.TabIndex = 4;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 266);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(520, 55);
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
            this.btnCancelar.Location = new System.Drawing.Point(265, 6);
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
            this.btnAceptar.Location = new System.Drawing.Point(160, 6);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlContable
            // 
            this.pnlContable.Controls.Add(this.pnlCuentaIrpf);
            this.pnlContable.Controls.Add(this.pnlCuentaIva);
            this.pnlContable.Controls.Add(this.pnlCuentaVenta);
            this.pnlContable.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlContable.Location = new System.Drawing.Point(13, 124);
            this.pnlContable.Name = "pnlContable";
            this.pnlContable.Size = new System.Drawing.Size(490, 146);
            this.pnlContable.TabIndex = 2;
            // 
            // ctaIrpf
            // 
            this.ctaIrpf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctaIrpf.Etiqueta = "Cuenta Contable Irpf";
            this.ctaIrpf.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.ctaIrpf.Location = new System.Drawing.Point(0, 0);
            this.ctaIrpf.Name = "ctaIrpf";
            this.ctaIrpf.Prefijo = null;
            this.ctaIrpf.PrefijoMayor = null;
            this.ctaIrpf.PrefijoMenor = null;
            this.ctaIrpf.Size = new System.Drawing.Size(490, 46);
            this.ctaIrpf.TabIndex = 1;
            // 
            // ctaIva
            // 
            this.ctaIva.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctaIva.Etiqueta = "Cuenta Contable Iva/Igic";
            this.ctaIva.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.ctaIva.Location = new System.Drawing.Point(0, 0);
            this.ctaIva.Name = "ctaIva";
            this.ctaIva.Prefijo = null;
            this.ctaIva.PrefijoMayor = null;
            this.ctaIva.PrefijoMenor = null;
            this.ctaIva.Size = new System.Drawing.Size(490, 46);
            this.ctaIva.TabIndex = 1;
            // 
            // ctaVenta
            // 
            this.ctaVenta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctaVenta.Etiqueta = "Cuenta Contable Venta";
            this.ctaVenta.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.ctaVenta.Location = new System.Drawing.Point(0, 0);
            this.ctaVenta.Name = "ctaVenta";
            this.ctaVenta.Prefijo = null;
            this.ctaVenta.PrefijoMayor = null;
            this.ctaVenta.PrefijoMenor = null;
            this.ctaVenta.Size = new System.Drawing.Size(490, 46);
            this.ctaVenta.TabIndex = 0;
            // 
            // pnlSuperior
            // 
            this.pnlSuperior.Controls.Add(panelFlow);
            this.pnlSuperior.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSuperior.Location = new System.Drawing.Point(0, 0);
            this.pnlSuperior.Name = "pnlSuperior";
            this.pnlSuperior.Size = new System.Drawing.Size(520, 266);
            this.pnlSuperior.TabIndex = 3;
            // 
            // frmEditarTarifasartcli
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(520, 321);
            this.Controls.Add(this.pnlSuperior);
            this.Controls.Add(this.pnlBotones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "frmEditarTarifasartcli";
            this.Text = "Tarifas Artículo de Cliente";
            this.Load += new System.EventHandler(this.frmEditarTarifasartcli_Load);
            panelFlow.ResumeLayout(false);
            this.pnlDescripcion.ResumeLayout(false);
            this.pnlPrecioIva.ResumeLayout(false);
            this.pnlCuentaVenta.ResumeLayout(false);
            this.pnlCuentaIva.ResumeLayout(false);
            this.pnlCuentaIrpf.ResumeLayout(false);
            this.pnlBotones.ResumeLayout(false);
            this.pnlContable.ResumeLayout(false);
            this.pnlSuperior.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Controles.IxraLix.MNFlowLayoutPanel panelFlow;
        

        
        private System.Windows.Forms.Panel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private System.Windows.Forms.Panel pnlDescripcion;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
       
        private System.Windows.Forms.Panel pnlCuentaVenta;
        private System.Windows.Forms.Panel pnlCuentaIva;
        private System.Windows.Forms.Panel pnlCuentaIrpf;
        private System.Windows.Forms.Panel pnlPrecioIva;
        private Controles.MNCampo mnFecha;
        private Controles.MNCampo mnPrecioIva;
        private Controles.MNCampo mnPrecioSI;
        private Controles.MNCampo mnCliente;
        private MNSeleccionCuentaContable ctaVenta;
        private MNSeleccionCuentaContable ctaIva;
        private MNSeleccionCuentaContable ctaIrpf;
        private System.Windows.Forms.Panel pnlContable;
        private System.Windows.Forms.Panel pnlSuperior;
    }
}
