
namespace Comun.Facturas.Paneles {
    partial class pnlConfigCuentas {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.pnlCuentas = new Controles.IxraLix.MNFlowLayoutPanel();
            this.pnlTitulo = new System.Windows.Forms.Panel();
            this.lblFactura = new System.Windows.Forms.Label();
            this.pnlIVA = new System.Windows.Forms.Panel();
            this.txtPorIVA = new Controles.MNCampo();
            this.cbCuentaIVA = new Controles.MNCampo();
            this.pnlIRPF = new System.Windows.Forms.Panel();
            this.txtPorIRPF = new Controles.MNCampo();
            this.cbCuentaIRPF = new Controles.MNCampo();
            this.ctaCliente = new MNSeleccionCuentaContable();
            this.ctaVentas = new MNSeleccionCuentaContable();
            this.ctaCobroFact = new MNSeleccionCuentaContable();
            this.ctaImpagados = new MNSeleccionCuentaContable();
            this.ctaProvGastos = new MNSeleccionCuentaContable();
            this.ctaBancoCaja = new MNSeleccionCuentaContable();
            this.pnlCuentas.SuspendLayout();
            this.pnlTitulo.SuspendLayout();
            this.pnlIVA.SuspendLayout();
            this.pnlIRPF.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCuentas
            // 
            this.pnlCuentas.AutoSize = true;
            this.pnlCuentas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlCuentas.BackColor = System.Drawing.SystemColors.Window;
            this.pnlCuentas.Controls.Add(this.pnlTitulo);
            this.pnlCuentas.Controls.Add(this.ctaCliente);
            this.pnlCuentas.Controls.Add(this.ctaVentas);
            this.pnlCuentas.Controls.Add(this.ctaCobroFact);
            this.pnlCuentas.Controls.Add(this.ctaImpagados);
            this.pnlCuentas.Controls.Add(this.ctaProvGastos);
            this.pnlCuentas.Controls.Add(this.ctaBancoCaja);
            this.pnlCuentas.Controls.Add(this.pnlIVA);
            this.pnlCuentas.Controls.Add(this.pnlIRPF);
            this.pnlCuentas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCuentas.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlCuentas.Location = new System.Drawing.Point(0, 0);
            this.pnlCuentas.Name = "pnlCuentas";
            this.pnlCuentas.Size = new System.Drawing.Size(262, 461);
            this.pnlCuentas.TabIndex = 0;
            this.pnlCuentas.SizeChanged += new System.EventHandler(this.pnlCuentas_SizeChanged);
            // 
            // pnlTitulo
            // 
            this.pnlTitulo.Controls.Add(this.lblFactura);
            this.pnlTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitulo.Location = new System.Drawing.Point(3, 3);
            this.pnlTitulo.Name = "pnlTitulo";
            this.pnlTitulo.Size = new System.Drawing.Size(256, 40);
            this.pnlTitulo.TabIndex = 8;
            this.pnlTitulo.Visible = false;
            // 
            // lblFactura
            // 
            this.lblFactura.AutoSize = true;
            this.lblFactura.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblFactura.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lblFactura.Location = new System.Drawing.Point(1, 17);
            this.lblFactura.Name = "lblFactura";
            this.lblFactura.Size = new System.Drawing.Size(143, 20);
            this.lblFactura.TabIndex = 2;
            this.lblFactura.Text = "Datos Contables";
            // 
            // pnlIVA
            // 
            this.pnlIVA.Controls.Add(this.txtPorIVA);
            this.pnlIVA.Controls.Add(this.cbCuentaIVA);
            this.pnlIVA.Location = new System.Drawing.Point(3, 361);
            this.pnlIVA.Name = "pnlIVA";
            this.pnlIVA.Size = new System.Drawing.Size(256, 46);
            this.pnlIVA.TabIndex = 6;
            // 
            // txtPorIVA
            // 
            this.txtPorIVA.AutoHideBorder = false;
            this.txtPorIVA.BackColor = System.Drawing.SystemColors.Window;
            this.txtPorIVA.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.txtPorIVA.ColumnasQueOcupa = 0;
            this.txtPorIVA.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtPorIVA.Enabled = false;
            this.txtPorIVA.Etiqueta = "%I.V.A./I.G.I.C.";
            this.txtPorIVA.FilasQueOcupa = 0;
            this.txtPorIVA.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtPorIVA.Location = new System.Drawing.Point(170, 0);
            this.txtPorIVA.MaxLength = 0;
            this.txtPorIVA.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtPorIVA.Name = "txtPorIVA";
            this.txtPorIVA.Size = new System.Drawing.Size(83, 46);
            this.txtPorIVA.SoloLectura = false;
            this.txtPorIVA.TabIndex = 1;
            this.txtPorIVA.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtPorIVA.Valor = "";
            // 
            // cbCuentaIVA
            // 
            this.cbCuentaIVA.AutoHideBorder = false;
            this.cbCuentaIVA.BackColor = System.Drawing.SystemColors.Window;
            this.cbCuentaIVA.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.cbCuentaIVA.ColumnasQueOcupa = 0;
            this.cbCuentaIVA.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbCuentaIVA.Etiqueta = "Cuenta I.V.A./I.G.I.C.";
            this.cbCuentaIVA.FilasQueOcupa = 0;
            this.cbCuentaIVA.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbCuentaIVA.Location = new System.Drawing.Point(0, 0);
            this.cbCuentaIVA.MaxLength = 0;
            this.cbCuentaIVA.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbCuentaIVA.Name = "cbCuentaIVA";
            this.cbCuentaIVA.Size = new System.Drawing.Size(170, 46);
            this.cbCuentaIVA.SoloLectura = false;
            this.cbCuentaIVA.TabIndex = 0;
            this.cbCuentaIVA.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cbCuentaIVA.Valor = "";
            // 
            // pnlIRPF
            // 
            this.pnlIRPF.Controls.Add(this.txtPorIRPF);
            this.pnlIRPF.Controls.Add(this.cbCuentaIRPF);
            this.pnlIRPF.Location = new System.Drawing.Point(3, 413);
            this.pnlIRPF.Name = "pnlIRPF";
            this.pnlIRPF.Size = new System.Drawing.Size(256, 45);
            this.pnlIRPF.TabIndex = 7;
            // 
            // txtPorIRPF
            // 
            this.txtPorIRPF.AutoHideBorder = false;
            this.txtPorIRPF.BackColor = System.Drawing.SystemColors.Window;
            this.txtPorIRPF.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.txtPorIRPF.ColumnasQueOcupa = 0;
            this.txtPorIRPF.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtPorIRPF.Enabled = false;
            this.txtPorIRPF.Etiqueta = "%I.R.P.F.";
            this.txtPorIRPF.FilasQueOcupa = 0;
            this.txtPorIRPF.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtPorIRPF.Location = new System.Drawing.Point(170, 0);
            this.txtPorIRPF.MaxLength = 0;
            this.txtPorIRPF.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtPorIRPF.Name = "txtPorIRPF";
            this.txtPorIRPF.Size = new System.Drawing.Size(83, 45);
            this.txtPorIRPF.SoloLectura = false;
            this.txtPorIRPF.TabIndex = 1;
            this.txtPorIRPF.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtPorIRPF.Valor = "";
            // 
            // cbCuentaIRPF
            // 
            this.cbCuentaIRPF.AutoHideBorder = false;
            this.cbCuentaIRPF.BackColor = System.Drawing.SystemColors.Window;
            this.cbCuentaIRPF.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.cbCuentaIRPF.ColumnasQueOcupa = 0;
            this.cbCuentaIRPF.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbCuentaIRPF.Etiqueta = "Cuenta I.R.P.F.";
            this.cbCuentaIRPF.FilasQueOcupa = 0;
            this.cbCuentaIRPF.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbCuentaIRPF.Location = new System.Drawing.Point(0, 0);
            this.cbCuentaIRPF.MaxLength = 0;
            this.cbCuentaIRPF.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbCuentaIRPF.Name = "cbCuentaIRPF";
            this.cbCuentaIRPF.Size = new System.Drawing.Size(170, 45);
            this.cbCuentaIRPF.SoloLectura = false;
            this.cbCuentaIRPF.TabIndex = 0;
            this.cbCuentaIRPF.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cbCuentaIRPF.Valor = "";
            // 
            // ctaCliente
            // 
            this.ctaCliente.BackColor = System.Drawing.SystemColors.Window;
            this.ctaCliente.Etiqueta = "Cuenta Contable Cliente";
            this.ctaCliente.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.ctaCliente.Location = new System.Drawing.Point(3, 49);
            this.ctaCliente.MostrarDescripcion = false;
            this.ctaCliente.Name = "ctaCliente";
            this.ctaCliente.Prefijo = null;
            this.ctaCliente.PrefijoMayor = null;
            this.ctaCliente.PrefijoMenor = null;
            this.ctaCliente.Size = new System.Drawing.Size(256, 46);
            this.ctaCliente.TabIndex = 0;
            // 
            // ctaVentas
            // 
            this.ctaVentas.Etiqueta = "Cuenta Contable Ventas (Honorarios)";
            this.ctaVentas.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.ctaVentas.Location = new System.Drawing.Point(3, 101);
            this.ctaVentas.MostrarDescripcion = false;
            this.ctaVentas.Name = "ctaVentas";
            this.ctaVentas.Prefijo = null;
            this.ctaVentas.PrefijoMayor = null;
            this.ctaVentas.PrefijoMenor = null;
            this.ctaVentas.Size = new System.Drawing.Size(256, 46);
            this.ctaVentas.TabIndex = 1;
            // 
            // ctaCobroFact
            // 
            this.ctaCobroFact.Etiqueta = "Cuenta Cobro Factura";
            this.ctaCobroFact.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.ctaCobroFact.Location = new System.Drawing.Point(3, 153);
            this.ctaCobroFact.MostrarDescripcion = false;
            this.ctaCobroFact.Name = "ctaCobroFact";
            this.ctaCobroFact.Prefijo = null;
            this.ctaCobroFact.PrefijoMayor = null;
            this.ctaCobroFact.PrefijoMenor = null;
            this.ctaCobroFact.Size = new System.Drawing.Size(256, 46);
            this.ctaCobroFact.TabIndex = 2;
            // 
            // ctaImpagados
            // 
            this.ctaImpagados.Etiqueta = "Cuenta Impagados";
            this.ctaImpagados.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.ctaImpagados.Location = new System.Drawing.Point(3, 205);
            this.ctaImpagados.MostrarDescripcion = false;
            this.ctaImpagados.Name = "ctaImpagados";
            this.ctaImpagados.Prefijo = null;
            this.ctaImpagados.PrefijoMayor = null;
            this.ctaImpagados.PrefijoMenor = null;
            this.ctaImpagados.Size = new System.Drawing.Size(256, 46);
            this.ctaImpagados.TabIndex = 3;
            // 
            // ctaProvGastos
            // 
            this.ctaProvGastos.Etiqueta = "Cuenta Contable Prov./Gastos";
            this.ctaProvGastos.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.ctaProvGastos.Location = new System.Drawing.Point(3, 257);
            this.ctaProvGastos.MostrarDescripcion = false;
            this.ctaProvGastos.Name = "ctaProvGastos";
            this.ctaProvGastos.Prefijo = null;
            this.ctaProvGastos.PrefijoMayor = null;
            this.ctaProvGastos.PrefijoMenor = null;
            this.ctaProvGastos.Size = new System.Drawing.Size(256, 46);
            this.ctaProvGastos.TabIndex = 4;
            // 
            // ctaBancoCaja
            // 
            this.ctaBancoCaja.Etiqueta = "Cuenta Contable Banco/Caja";
            this.ctaBancoCaja.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.ctaBancoCaja.Location = new System.Drawing.Point(3, 309);
            this.ctaBancoCaja.MostrarDescripcion = false;
            this.ctaBancoCaja.Name = "ctaBancoCaja";
            this.ctaBancoCaja.Prefijo = null;
            this.ctaBancoCaja.PrefijoMayor = null;
            this.ctaBancoCaja.PrefijoMenor = null;
            this.ctaBancoCaja.Size = new System.Drawing.Size(256, 46);
            this.ctaBancoCaja.TabIndex = 5;
            // 
            // pnlConfigCuentas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.pnlCuentas);
            this.Name = "pnlConfigCuentas";
            this.Size = new System.Drawing.Size(262, 461);
            this.pnlCuentas.ResumeLayout(false);
            this.pnlTitulo.ResumeLayout(false);
            this.pnlTitulo.PerformLayout();
            this.pnlIVA.ResumeLayout(false);
            this.pnlIRPF.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Controles.IxraLix.MNFlowLayoutPanel pnlCuentas;
        private MNSeleccionCuentaContable ctaCliente;
        private MNSeleccionCuentaContable ctaImpagados;
        private MNSeleccionCuentaContable ctaProvGastos;
        private MNSeleccionCuentaContable ctaCobroFact;
        private MNSeleccionCuentaContable ctaVentas;
        private MNSeleccionCuentaContable ctaBancoCaja;
        private System.Windows.Forms.Panel pnlIVA;
        private Controles.MNCampo cbCuentaIVA;
        private Controles.MNCampo txtPorIVA;
        private System.Windows.Forms.Panel pnlIRPF;
        private Controles.MNCampo txtPorIRPF;
        private Controles.MNCampo cbCuentaIRPF;
        private System.Windows.Forms.Panel pnlTitulo;
        private System.Windows.Forms.Label lblFactura;
    }
}
