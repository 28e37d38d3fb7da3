namespace Comun.Facturas.Pestañas
{
    partial class pnlContable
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
            this.pnlFechaContable = new System.Windows.Forms.Panel();
            this.pnlccaja = new System.Windows.Forms.Panel();
            this.chkCriterioCaja = new System.Windows.Forms.CheckBox();
            this.dtFechaContable = new Controles.MNCampo();
            this.pnlCtaIVA = new System.Windows.Forms.Panel();
            this.ctaIVA = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.lblCtaIVA = new Controles.LabelMN();
            this.pblCtaCli = new System.Windows.Forms.Panel();
            this.ctaCliente = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.lblCCC = new Controles.LabelMN();
            this.pnlCtaHono = new System.Windows.Forms.Panel();
            this.ctaHono = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.lblCtaHono = new Controles.LabelMN();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlCtaIRPF = new System.Windows.Forms.Panel();
            this.ctaIRPF = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.lblCtaIRPF = new Controles.LabelMN();
            this.pnlFiscal = new System.Windows.Forms.Panel();
            this.txtMotivoRectificacion = new Controles.MNCampo();
            this.txtTipoRectificacion = new Controles.MNCampo();
            this.txtTipoFactura = new Controles.MNCampo();
            this.pnlFechaContable.SuspendLayout();
            this.pnlccaja.SuspendLayout();
            this.pnlCtaIVA.SuspendLayout();
            this.pblCtaCli.SuspendLayout();
            this.pnlCtaHono.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.pnlCtaIRPF.SuspendLayout();
            this.pnlFiscal.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFechaContable
            // 
            this.pnlFechaContable.BackColor = System.Drawing.SystemColors.Window;
            this.pnlFechaContable.Controls.Add(this.pnlccaja);
            this.pnlFechaContable.Controls.Add(this.dtFechaContable);
            this.pnlFechaContable.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFechaContable.Location = new System.Drawing.Point(0, 0);
            this.pnlFechaContable.Name = "pnlFechaContable";
            this.pnlFechaContable.Size = new System.Drawing.Size(626, 64);
            this.pnlFechaContable.TabIndex = 0;
            // 
            // pnlccaja
            // 
            this.pnlccaja.Controls.Add(this.chkCriterioCaja);
            this.pnlccaja.Location = new System.Drawing.Point(309, 14);
            this.pnlccaja.Name = "pnlccaja";
            this.pnlccaja.Size = new System.Drawing.Size(300, 43);
            this.pnlccaja.TabIndex = 5;
            // 
            // chkCriterioCaja
            // 
            this.chkCriterioCaja.AutoSize = true;
            this.chkCriterioCaja.Enabled = false;
            this.chkCriterioCaja.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.chkCriterioCaja.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.chkCriterioCaja.Location = new System.Drawing.Point(3, 18);
            this.chkCriterioCaja.Name = "chkCriterioCaja";
            this.chkCriterioCaja.Size = new System.Drawing.Size(96, 17);
            this.chkCriterioCaja.TabIndex = 4;
            this.chkCriterioCaja.Text = "Criterio de caja";
            this.chkCriterioCaja.UseVisualStyleBackColor = true;
            // 
            // dtFechaContable
            // 
            this.dtFechaContable.AutoHideBorder = false;
            this.dtFechaContable.BackColor = System.Drawing.SystemColors.Window;
            this.dtFechaContable.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dtFechaContable.ColumnasQueOcupa = 0;
            this.dtFechaContable.Etiqueta = "Fecha Contabilidad";
            this.dtFechaContable.FilasQueOcupa = 0;
            this.dtFechaContable.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dtFechaContable.Location = new System.Drawing.Point(-1, 12);
            this.dtFechaContable.MaxLength = 0;
            this.dtFechaContable.MinimumSize = new System.Drawing.Size(0, 43);
            this.dtFechaContable.Name = "dtFechaContable";
            this.dtFechaContable.Size = new System.Drawing.Size(303, 45);
            this.dtFechaContable.SoloLectura = false;
            this.dtFechaContable.TabIndex = 0;
            this.dtFechaContable.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dtFechaContable.Valor = null;
            // 
            // pnlCtaIVA
            // 
            this.pnlCtaIVA.Controls.Add(this.ctaIVA);
            this.pnlCtaIVA.Controls.Add(this.lblCtaIVA);
            this.pnlCtaIVA.Location = new System.Drawing.Point(3, 59);
            this.pnlCtaIVA.Name = "pnlCtaIVA";
            this.pnlCtaIVA.Size = new System.Drawing.Size(300, 50);
            this.pnlCtaIVA.TabIndex = 1;
            this.pnlCtaIVA.Visible = false;
            // 
            // ctaIVA
            // 
            this.ctaIVA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctaIVA.BackColor = System.Drawing.Color.Transparent;
            this.ctaIVA.Cuenta = null;
            this.ctaIVA.Location = new System.Drawing.Point(0, 23);
            this.ctaIVA.MostrarDescripcion = false;
            this.ctaIVA.Name = "ctaIVA";
            this.ctaIVA.Prefijo = null;
            this.ctaIVA.PrefijoMayor = null;
            this.ctaIVA.PrefijoMenor = null;
            this.ctaIVA.ReadOnly = false;
            this.ctaIVA.Size = new System.Drawing.Size(298, 24);
            this.ctaIVA.TabIndex = 5;
            // 
            // lblCtaIVA
            // 
            this.lblCtaIVA.AutoSize = true;
            this.lblCtaIVA.campoTipoFicherocli = null;
            this.lblCtaIVA.Estilo = Controles.LabelMN.EEstiloLabel.Secundario;
            this.lblCtaIVA.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblCtaIVA.LlaveEtiexcel = null;
            this.lblCtaIVA.LlaveIni = null;
            this.lblCtaIVA.Location = new System.Drawing.Point(3, 6);
            this.lblCtaIVA.Name = "lblCtaIVA";
            this.lblCtaIVA.SeccionIni = null;
            this.lblCtaIVA.Size = new System.Drawing.Size(61, 13);
            this.lblCtaIVA.TabIndex = 4;
            this.lblCtaIVA.TablaEtiexcel = null;
            this.lblCtaIVA.Text = "Cuenta IVA";
            // 
            // pblCtaCli
            // 
            this.pblCtaCli.BackColor = System.Drawing.SystemColors.Window;
            this.pblCtaCli.Controls.Add(this.ctaCliente);
            this.pblCtaCli.Controls.Add(this.lblCCC);
            this.pblCtaCli.Location = new System.Drawing.Point(3, 3);
            this.pblCtaCli.Name = "pblCtaCli";
            this.pblCtaCli.Size = new System.Drawing.Size(300, 50);
            this.pblCtaCli.TabIndex = 2;
            // 
            // ctaCliente
            // 
            this.ctaCliente.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctaCliente.BackColor = System.Drawing.Color.Transparent;
            this.ctaCliente.Cuenta = null;
            this.ctaCliente.Location = new System.Drawing.Point(0, 23);
            this.ctaCliente.MostrarDescripcion = false;
            this.ctaCliente.Name = "ctaCliente";
            this.ctaCliente.Prefijo = null;
            this.ctaCliente.PrefijoMayor = null;
            this.ctaCliente.PrefijoMenor = null;
            this.ctaCliente.ReadOnly = false;
            this.ctaCliente.Size = new System.Drawing.Size(298, 24);
            this.ctaCliente.TabIndex = 1;
            // 
            // lblCCC
            // 
            this.lblCCC.AutoSize = true;
            this.lblCCC.campoTipoFicherocli = null;
            this.lblCCC.Estilo = Controles.LabelMN.EEstiloLabel.Secundario;
            this.lblCCC.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblCCC.LlaveEtiexcel = null;
            this.lblCCC.LlaveIni = null;
            this.lblCCC.Location = new System.Drawing.Point(2, 4);
            this.lblCCC.Name = "lblCCC";
            this.lblCCC.SeccionIni = null;
            this.lblCCC.Size = new System.Drawing.Size(76, 13);
            this.lblCCC.TabIndex = 0;
            this.lblCCC.TablaEtiexcel = null;
            this.lblCCC.Text = "Cuenta Cliente";
            // 
            // pnlCtaHono
            // 
            this.pnlCtaHono.Controls.Add(this.ctaHono);
            this.pnlCtaHono.Controls.Add(this.lblCtaHono);
            this.pnlCtaHono.Location = new System.Drawing.Point(309, 3);
            this.pnlCtaHono.Name = "pnlCtaHono";
            this.pnlCtaHono.Size = new System.Drawing.Size(300, 50);
            this.pnlCtaHono.TabIndex = 3;
            // 
            // ctaHono
            // 
            this.ctaHono.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctaHono.BackColor = System.Drawing.Color.Transparent;
            this.ctaHono.Cuenta = null;
            this.ctaHono.Location = new System.Drawing.Point(0, 23);
            this.ctaHono.MostrarDescripcion = false;
            this.ctaHono.Name = "ctaHono";
            this.ctaHono.Prefijo = null;
            this.ctaHono.PrefijoMayor = null;
            this.ctaHono.PrefijoMenor = null;
            this.ctaHono.ReadOnly = false;
            this.ctaHono.Size = new System.Drawing.Size(298, 24);
            this.ctaHono.TabIndex = 3;
            // 
            // lblCtaHono
            // 
            this.lblCtaHono.AutoSize = true;
            this.lblCtaHono.campoTipoFicherocli = null;
            this.lblCtaHono.Estilo = Controles.LabelMN.EEstiloLabel.Secundario;
            this.lblCtaHono.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblCtaHono.LlaveEtiexcel = null;
            this.lblCtaHono.LlaveIni = null;
            this.lblCtaHono.Location = new System.Drawing.Point(3, 6);
            this.lblCtaHono.Name = "lblCtaHono";
            this.lblCtaHono.SeccionIni = null;
            this.lblCtaHono.Size = new System.Drawing.Size(139, 13);
            this.lblCtaHono.TabIndex = 2;
            this.lblCtaHono.TablaEtiexcel = null;
            this.lblCtaHono.Text = "Cuenta Honorarios / Ventas";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.SystemColors.Window;
            this.flowLayoutPanel1.Controls.Add(this.pblCtaCli);
            this.flowLayoutPanel1.Controls.Add(this.pnlCtaHono);
            this.flowLayoutPanel1.Controls.Add(this.pnlCtaIVA);
            this.flowLayoutPanel1.Controls.Add(this.pnlCtaIRPF);
            this.flowLayoutPanel1.Controls.Add(this.pnlFiscal);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 64);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(626, 247);
            this.flowLayoutPanel1.TabIndex = 4;
            // 
            // pnlCtaIRPF
            // 
            this.pnlCtaIRPF.Controls.Add(this.ctaIRPF);
            this.pnlCtaIRPF.Controls.Add(this.lblCtaIRPF);
            this.pnlCtaIRPF.Location = new System.Drawing.Point(309, 59);
            this.pnlCtaIRPF.Name = "pnlCtaIRPF";
            this.pnlCtaIRPF.Size = new System.Drawing.Size(300, 50);
            this.pnlCtaIRPF.TabIndex = 4;
            this.pnlCtaIRPF.Visible = false;
            // 
            // ctaIRPF
            // 
            this.ctaIRPF.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctaIRPF.BackColor = System.Drawing.Color.Transparent;
            this.ctaIRPF.Cuenta = null;
            this.ctaIRPF.Location = new System.Drawing.Point(0, 23);
            this.ctaIRPF.MostrarDescripcion = false;
            this.ctaIRPF.Name = "ctaIRPF";
            this.ctaIRPF.Prefijo = null;
            this.ctaIRPF.PrefijoMayor = null;
            this.ctaIRPF.PrefijoMenor = null;
            this.ctaIRPF.ReadOnly = false;
            this.ctaIRPF.Size = new System.Drawing.Size(298, 24);
            this.ctaIRPF.TabIndex = 5;
            // 
            // lblCtaIRPF
            // 
            this.lblCtaIRPF.AutoSize = true;
            this.lblCtaIRPF.campoTipoFicherocli = null;
            this.lblCtaIRPF.Estilo = Controles.LabelMN.EEstiloLabel.Secundario;
            this.lblCtaIRPF.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblCtaIRPF.LlaveEtiexcel = null;
            this.lblCtaIRPF.LlaveIni = null;
            this.lblCtaIRPF.Location = new System.Drawing.Point(3, 6);
            this.lblCtaIRPF.Name = "lblCtaIRPF";
            this.lblCtaIRPF.SeccionIni = null;
            this.lblCtaIRPF.Size = new System.Drawing.Size(68, 13);
            this.lblCtaIRPF.TabIndex = 4;
            this.lblCtaIRPF.TablaEtiexcel = null;
            this.lblCtaIRPF.Text = "Cuenta IRPF";
            // 
            // pnlFiscal
            // 
            this.pnlFiscal.Controls.Add(this.txtMotivoRectificacion);
            this.pnlFiscal.Controls.Add(this.txtTipoRectificacion);
            this.pnlFiscal.Controls.Add(this.txtTipoFactura);
            this.pnlFiscal.Location = new System.Drawing.Point(3, 115);
            this.pnlFiscal.Name = "pnlFiscal";
            this.pnlFiscal.Size = new System.Drawing.Size(606, 113);
            this.pnlFiscal.TabIndex = 5;
            // 
            // txtMotivoRectificacion
            // 
            this.txtMotivoRectificacion.AutoHideBorder = false;
            this.txtMotivoRectificacion.BackColor = System.Drawing.SystemColors.Window;
            this.txtMotivoRectificacion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtMotivoRectificacion.ColumnasQueOcupa = 0;
            this.txtMotivoRectificacion.Etiqueta = "Motivo Rectificación según LIVA";
            this.txtMotivoRectificacion.FilasQueOcupa = 0;
            this.txtMotivoRectificacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtMotivoRectificacion.Location = new System.Drawing.Point(397, 3);
            this.txtMotivoRectificacion.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.txtMotivoRectificacion.MaxLength = 0;
            this.txtMotivoRectificacion.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtMotivoRectificacion.Name = "txtMotivoRectificacion";
            this.txtMotivoRectificacion.Size = new System.Drawing.Size(202, 46);
            this.txtMotivoRectificacion.SoloLectura = false;
            this.txtMotivoRectificacion.TabIndex = 15;
            this.txtMotivoRectificacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.txtMotivoRectificacion.Valor = "";
            // 
            // txtTipoRectificacion
            // 
            this.txtTipoRectificacion.AutoHideBorder = false;
            this.txtTipoRectificacion.BackColor = System.Drawing.SystemColors.Window;
            this.txtTipoRectificacion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtTipoRectificacion.ColumnasQueOcupa = 0;
            this.txtTipoRectificacion.Etiqueta = "Tipo de Rectificación";
            this.txtTipoRectificacion.FilasQueOcupa = 0;
            this.txtTipoRectificacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtTipoRectificacion.Location = new System.Drawing.Point(197, 3);
            this.txtTipoRectificacion.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.txtTipoRectificacion.MaxLength = 0;
            this.txtTipoRectificacion.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtTipoRectificacion.Name = "txtTipoRectificacion";
            this.txtTipoRectificacion.Size = new System.Drawing.Size(200, 46);
            this.txtTipoRectificacion.SoloLectura = false;
            this.txtTipoRectificacion.TabIndex = 14;
            this.txtTipoRectificacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.txtTipoRectificacion.Valor = "";
            // 
            // txtTipoFactura
            // 
            this.txtTipoFactura.AutoHideBorder = false;
            this.txtTipoFactura.BackColor = System.Drawing.SystemColors.Window;
            this.txtTipoFactura.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtTipoFactura.ColumnasQueOcupa = 0;
            this.txtTipoFactura.Etiqueta = "Tipo de Factura";
            this.txtTipoFactura.FilasQueOcupa = 0;
            this.txtTipoFactura.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtTipoFactura.Location = new System.Drawing.Point(-3, 3);
            this.txtTipoFactura.Margin = new System.Windows.Forms.Padding(0);
            this.txtTipoFactura.MaxLength = 0;
            this.txtTipoFactura.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtTipoFactura.Name = "txtTipoFactura";
            this.txtTipoFactura.Size = new System.Drawing.Size(200, 46);
            this.txtTipoFactura.SoloLectura = false;
            this.txtTipoFactura.TabIndex = 13;
            this.txtTipoFactura.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.txtTipoFactura.Valor = "";
            // 
            // pnlContable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.pnlFechaContable);
            this.Name = "pnlContable";
            this.Size = new System.Drawing.Size(626, 320);
            this.pnlFechaContable.ResumeLayout(false);
            this.pnlccaja.ResumeLayout(false);
            this.pnlccaja.PerformLayout();
            this.pnlCtaIVA.ResumeLayout(false);
            this.pnlCtaIVA.PerformLayout();
            this.pblCtaCli.ResumeLayout(false);
            this.pblCtaCli.PerformLayout();
            this.pnlCtaHono.ResumeLayout(false);
            this.pnlCtaHono.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.pnlCtaIRPF.ResumeLayout(false);
            this.pnlCtaIRPF.PerformLayout();
            this.pnlFiscal.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlFechaContable;
        private System.Windows.Forms.Panel pnlCtaIVA;
        private System.Windows.Forms.Panel pblCtaCli;
        private Controles.MNCampo dtFechaContable;
        private System.Windows.Forms.Panel pnlCtaHono;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private Comun.Seleccion.ctrlSeleccionCuentaContable ctaCliente;
        private Controles.LabelMN lblCCC;
        private Comun.Seleccion.ctrlSeleccionCuentaContable ctaHono;
        private Controles.LabelMN lblCtaHono;
        private Comun.Seleccion.ctrlSeleccionCuentaContable ctaIVA;
        private Controles.LabelMN lblCtaIVA;
        private System.Windows.Forms.Panel pnlCtaIRPF;
        private Comun.Seleccion.ctrlSeleccionCuentaContable ctaIRPF;
        private Controles.LabelMN lblCtaIRPF;
        private System.Windows.Forms.Panel pnlFiscal;
        private Controles.MNCampo txtTipoFactura;
        private Controles.MNCampo txtTipoRectificacion;
        private Controles.MNCampo txtMotivoRectificacion;
        private System.Windows.Forms.Panel pnlccaja;
        private System.Windows.Forms.CheckBox chkCriterioCaja;
    }
}
