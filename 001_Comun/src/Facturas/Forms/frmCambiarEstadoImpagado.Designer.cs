namespace Comun.Facturas.Forms
{
    partial class frmCambiarEstadoImpagado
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
            this.mnCmbEstImpagado = new Controles.MNCampo();
            this.pnlEstadoImpagado = new System.Windows.Forms.Panel();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlCuentaCobro = new System.Windows.Forms.Panel();
            this.labelMN2 = new Controles.LabelMN();
            this.pnlVueltoACobrar = new System.Windows.Forms.Panel();
            this.mnCmbFormaCobro = new Controles.MNCampo();
            this.txtImporte = new Controles.MNCampo();
            this.mnFecha = new Controles.MNCampo();
            this.ctrlCuentaCobro = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.pnlContenido = new Controles.IxraLix.MNFlowLayoutPanel();
            this.pnlEstadoImpagado.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.pnlCuentaCobro.SuspendLayout();
            this.pnlVueltoACobrar.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnCmbEstImpagado
            // 
            this.mnCmbEstImpagado.AutoHideBorder = false;
            this.mnCmbEstImpagado.BackColor = System.Drawing.SystemColors.Window;
            this.mnCmbEstImpagado.CambiarUbicacionEtiqueta = true;
            this.mnCmbEstImpagado.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCmbEstImpagado.ColumnasQueOcupa = 0;
            this.mnCmbEstImpagado.Etiqueta = "Estado Impagado";
            this.mnCmbEstImpagado.FilasQueOcupa = 0;
            this.mnCmbEstImpagado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCmbEstImpagado.LeftLabel = 0;
            this.mnCmbEstImpagado.Location = new System.Drawing.Point(11, 11);
            this.mnCmbEstImpagado.MaxLength = 0;
            this.mnCmbEstImpagado.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCmbEstImpagado.Name = "mnCmbEstImpagado";
            this.mnCmbEstImpagado.Size = new System.Drawing.Size(264, 46);
            this.mnCmbEstImpagado.SoloLectura = false;
            this.mnCmbEstImpagado.TabIndex = 6;
            this.mnCmbEstImpagado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCmbEstImpagado.Valor = "";
            // 
            // pnlEstadoImpagado
            // 
            this.pnlEstadoImpagado.BackColor = System.Drawing.Color.White;
            this.pnlEstadoImpagado.Controls.Add(this.mnCmbEstImpagado);
            this.pnlEstadoImpagado.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEstadoImpagado.Location = new System.Drawing.Point(3, 3);
            this.pnlEstadoImpagado.MinimumSize = new System.Drawing.Size(290, 65);
            this.pnlEstadoImpagado.Name = "pnlEstadoImpagado";
            this.pnlEstadoImpagado.Size = new System.Drawing.Size(290, 65);
            this.pnlEstadoImpagado.TabIndex = 1;
            // 
            // pnlBotones
            // 
            this.pnlBotones.BackColor = System.Drawing.SystemColors.Control;
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBotones.Location = new System.Drawing.Point(3, 264);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(290, 51);
            this.pnlBotones.TabIndex = 4;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(54, 5);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 9;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(150, 5);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 10;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // pnlCuentaCobro
            // 
            this.pnlCuentaCobro.BackColor = System.Drawing.SystemColors.Window;
            this.pnlCuentaCobro.Controls.Add(this.ctrlCuentaCobro);
            this.pnlCuentaCobro.Controls.Add(this.labelMN2);
            this.pnlCuentaCobro.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCuentaCobro.Location = new System.Drawing.Point(3, 196);
            this.pnlCuentaCobro.Name = "pnlCuentaCobro";
            this.pnlCuentaCobro.Size = new System.Drawing.Size(290, 62);
            this.pnlCuentaCobro.TabIndex = 3;
            // 
            // labelMN2
            // 
            this.labelMN2.AutoSize = true;
            this.labelMN2.campoTipoFicherocli = null;
            this.labelMN2.Estilo = Controles.LabelMN.EEstiloLabel.Subtitulo;
            this.labelMN2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.labelMN2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.labelMN2.LlaveEtiexcel = null;
            this.labelMN2.LlaveIni = null;
            this.labelMN2.Location = new System.Drawing.Point(12, 5);
            this.labelMN2.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.labelMN2.Name = "labelMN2";
            this.labelMN2.SeccionIni = null;
            this.labelMN2.Size = new System.Drawing.Size(177, 13);
            this.labelMN2.TabIndex = 28;
            this.labelMN2.TablaEtiexcel = null;
            this.labelMN2.Text = "Introduzca la cuenta de caja/banco";
            // 
            // pnlVueltoACobrar
            // 
            this.pnlVueltoACobrar.BackColor = System.Drawing.SystemColors.Window;
            this.pnlVueltoACobrar.Controls.Add(this.mnCmbFormaCobro);
            this.pnlVueltoACobrar.Controls.Add(this.txtImporte);
            this.pnlVueltoACobrar.Controls.Add(this.mnFecha);
            this.pnlVueltoACobrar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlVueltoACobrar.Location = new System.Drawing.Point(3, 74);
            this.pnlVueltoACobrar.Name = "pnlVueltoACobrar";
            this.pnlVueltoACobrar.Size = new System.Drawing.Size(290, 116);
            this.pnlVueltoACobrar.TabIndex = 2;
            // 
            // mnCmbFormaCobro
            // 
            this.mnCmbFormaCobro.AutoHideBorder = false;
            this.mnCmbFormaCobro.BackColor = System.Drawing.SystemColors.Window;
            this.mnCmbFormaCobro.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCmbFormaCobro.ColumnasQueOcupa = 0;
            this.mnCmbFormaCobro.Etiqueta = "Forma Cobro";
            this.mnCmbFormaCobro.FilasQueOcupa = 0;
            this.mnCmbFormaCobro.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCmbFormaCobro.Location = new System.Drawing.Point(9, 58);
            this.mnCmbFormaCobro.MaxLength = 0;
            this.mnCmbFormaCobro.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCmbFormaCobro.Name = "mnCmbFormaCobro";
            this.mnCmbFormaCobro.Size = new System.Drawing.Size(267, 50);
            this.mnCmbFormaCobro.SoloLectura = false;
            this.mnCmbFormaCobro.TabIndex = 33;
            this.mnCmbFormaCobro.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCmbFormaCobro.Valor = "";
            // 
            // txtImporte
            // 
            this.txtImporte.AutoHideBorder = false;
            this.txtImporte.BackColor = System.Drawing.SystemColors.Window;
            this.txtImporte.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtImporte.ColumnasQueOcupa = 0;
            this.txtImporte.Etiqueta = "Importe";
            this.txtImporte.FilasQueOcupa = 0;
            this.txtImporte.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtImporte.Location = new System.Drawing.Point(140, 6);
            this.txtImporte.MaxLength = 0;
            this.txtImporte.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtImporte.Name = "txtImporte";
            this.txtImporte.Size = new System.Drawing.Size(135, 46);
            this.txtImporte.SoloLectura = false;
            this.txtImporte.TabIndex = 8;
            this.txtImporte.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.txtImporte.Valor = "";
            // 
            // mnFecha
            // 
            this.mnFecha.AutoHideBorder = false;
            this.mnFecha.BackColor = System.Drawing.SystemColors.Window;
            this.mnFecha.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFecha.ColumnasQueOcupa = 0;
            this.mnFecha.Etiqueta = "Fecha Cobro:";
            this.mnFecha.FilasQueOcupa = 0;
            this.mnFecha.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnFecha.Location = new System.Drawing.Point(9, 6);
            this.mnFecha.MaxLength = 0;
            this.mnFecha.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFecha.Name = "mnFecha";
            this.mnFecha.Size = new System.Drawing.Size(129, 59);
            this.mnFecha.SoloLectura = false;
            this.mnFecha.TabIndex = 7;
            this.mnFecha.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFecha.Valor = null;
            // 
            // ctrlCuentaCobro
            // 
            this.ctrlCuentaCobro.BackColor = System.Drawing.Color.Transparent;
            this.ctrlCuentaCobro.Cuenta = null;
            this.ctrlCuentaCobro.Location = new System.Drawing.Point(12, 23);
            this.ctrlCuentaCobro.Name = "ctrlCuentaCobro";
            this.ctrlCuentaCobro.Prefijo = null;
            this.ctrlCuentaCobro.PrefijoMayor = null;
            this.ctrlCuentaCobro.PrefijoMenor = null;
            this.ctrlCuentaCobro.ReadOnly = false;
            this.ctrlCuentaCobro.Size = new System.Drawing.Size(267, 24);
            this.ctrlCuentaCobro.TabIndex = 29;
            // 
            // pnlContenido
            // 
            this.pnlContenido.AutoSize = true;
            this.pnlContenido.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlContenido.BackColor = System.Drawing.Color.White;
            this.pnlContenido.Controls.Add(this.pnlEstadoImpagado);
            this.pnlContenido.Controls.Add(this.pnlVueltoACobrar);
            this.pnlContenido.Controls.Add(this.pnlCuentaCobro);
            this.pnlContenido.Controls.Add(this.pnlBotones);
            this.pnlContenido.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlContenido.Location = new System.Drawing.Point(0, 0);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new System.Drawing.Size(296, 318);
            this.pnlContenido.TabIndex = 7;
            // 
            // frmCambiarEstadoImpagado
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(297, 321);
            this.Controls.Add(this.pnlContenido);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(319, 378);
            this.MinimizeBox = false;
            this.Name = "frmCambiarEstadoImpagado";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Impagado";
            this.pnlEstadoImpagado.ResumeLayout(false);
            this.pnlBotones.ResumeLayout(false);
            this.pnlCuentaCobro.ResumeLayout(false);
            this.pnlCuentaCobro.PerformLayout();
            this.pnlVueltoACobrar.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Controles.MNCampo mnCmbEstImpagado;
        private System.Windows.Forms.Panel pnlEstadoImpagado;
        private System.Windows.Forms.Panel pnlVueltoACobrar;
        private Controles.MNCampo mnFecha;
        private Controles.MNCampo txtImporte;
        private Controles.MNCampo mnCmbFormaCobro;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private System.Windows.Forms.Panel pnlBotones;
        private System.Windows.Forms.Panel pnlCuentaCobro;
        private Controles.LabelMN labelMN2;
        private Comun.Seleccion.ctrlSeleccionCuentaContable ctrlCuentaCobro;
        private Controles.IxraLix.MNFlowLayoutPanel pnlContenido;
    }
}
