namespace Comun.Facturas
{
    partial class frmEliminarFactura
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.chkAsiento = new System.Windows.Forms.CheckBox();
            this.chkConcepto = new System.Windows.Forms.CheckBox();
            this.chkCobro = new System.Windows.Forms.CheckBox();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlInfo = new Controles.Panel3D();
            this.chkCobroImpagado = new System.Windows.Forms.CheckBox();
            this.lbltitle = new Controles.LabelMN();
            this.labelMN1 = new Controles.LabelMN();
            this.pnlBotones = new Controles.Panel3D();
            this.pnlInfo.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkAsiento
            // 
            this.chkAsiento.AutoSize = true;
            this.chkAsiento.Location = new System.Drawing.Point(35, 50);
            this.chkAsiento.Name = "chkAsiento";
            this.chkAsiento.Size = new System.Drawing.Size(155, 17);
            this.chkAsiento.TabIndex = 1;
            this.chkAsiento.Text = "Eliminar el asiento del diario";
            this.chkAsiento.UseVisualStyleBackColor = true;
            // 
            // chkConcepto
            // 
            this.chkConcepto.AutoSize = true;
            this.chkConcepto.Location = new System.Drawing.Point(35, 68);
            this.chkConcepto.Name = "chkConcepto";
            this.chkConcepto.Size = new System.Drawing.Size(193, 17);
            this.chkConcepto.TabIndex = 2;
            this.chkConcepto.Text = "Eliminar el concepto de las cuentas";
            this.chkConcepto.UseVisualStyleBackColor = true;
            // 
            // chkCobro
            // 
            this.chkCobro.AutoSize = true;
            this.chkCobro.Location = new System.Drawing.Point(35, 86);
            this.chkCobro.Name = "chkCobro";
            this.chkCobro.Size = new System.Drawing.Size(179, 17);
            this.chkCobro.TabIndex = 3;
            this.chkCobro.Text = "Eliminar las previsiones de cobro";
            this.chkCobro.UseVisualStyleBackColor = true;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(161, 4);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 5;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(257, 4);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 6;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // pnlInfo
            // 
            this.pnlInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlInfo.BackColor = System.Drawing.Color.White;
            this.pnlInfo.Controls.Add(this.lbltitle);
            this.pnlInfo.Controls.Add(this.labelMN1);
            this.pnlInfo.Controls.Add(this.chkAsiento);
            this.pnlInfo.Controls.Add(this.chkConcepto);
            this.pnlInfo.Controls.Add(this.chkCobro);
            this.pnlInfo.Controls.Add(this.chkCobroImpagado);
            this.pnlInfo.Location = new System.Drawing.Point(13, 13);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Padding = new System.Windows.Forms.Padding(1);
            this.pnlInfo.Size = new System.Drawing.Size(508, 127);
            this.pnlInfo.Style = Controles.BevelStyle.Flat;
            this.pnlInfo.TabIndex = 7;
            // 
            // chkCobroImpagado
            // 
            this.chkCobroImpagado.AutoSize = true;
            this.chkCobroImpagado.Location = new System.Drawing.Point(35, 105);
            this.chkCobroImpagado.Name = "chkCobroImpagado";
            this.chkCobroImpagado.Size = new System.Drawing.Size(277, 17);
            this.chkCobroImpagado.TabIndex = 6;
            this.chkCobroImpagado.Text = "Eliminar Cobro/Impagado de las previsiones de cobro";
            this.chkCobroImpagado.UseVisualStyleBackColor = true;
            // 
            // lbltitle
            // 
            this.lbltitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbltitle.campoTipoFicherocli = null;
            this.lbltitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbltitle.LlaveEtiexcel = null;
            this.lbltitle.LlaveIni = null;
            this.lbltitle.Location = new System.Drawing.Point(4, 19);
            this.lbltitle.Name = "lbltitle";
            this.lbltitle.SeccionIni = null;
            this.lbltitle.Size = new System.Drawing.Size(500, 13);
            this.lbltitle.TabIndex = 4;
            this.lbltitle.TablaEtiexcel = null;
            this.lbltitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelMN1
            // 
            this.labelMN1.AutoSize = true;
            this.labelMN1.campoTipoFicherocli = null;
            this.labelMN1.LlaveEtiexcel = null;
            this.labelMN1.LlaveIni = null;
            this.labelMN1.Location = new System.Drawing.Point(35, 32);
            this.labelMN1.Name = "labelMN1";
            this.labelMN1.SeccionIni = null;
            this.labelMN1.Size = new System.Drawing.Size(362, 13);
            this.labelMN1.TabIndex = 5;
            this.labelMN1.TablaEtiexcel = null;
            this.labelMN1.Text = "Marca las casillas correspondientes para eliminar la información relacionada";
            // 
            // pnlBotones
            // 
            this.pnlBotones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Location = new System.Drawing.Point(13, 146);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Padding = new System.Windows.Forms.Padding(1);
            this.pnlBotones.Size = new System.Drawing.Size(508, 48);
            this.pnlBotones.Style = Controles.BevelStyle.Flat;
            this.pnlBotones.TabIndex = 8;
            // 
            // frmEliminarFactura
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(533, 199);
            this.Controls.Add(this.pnlInfo);
            this.Controls.Add(this.pnlBotones);
            this.Estilo = Controles.IxraLix.LorreVik.EEstilo.Dialogo;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEliminarFactura";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Eliminar Factura";
            this.OnAceptar += new System.EventHandler(this.btnAceptar_Click);
            this.Load += new System.EventHandler(this.frmEliminarFactura_Load);
            this.pnlInfo.ResumeLayout(false);
            this.pnlInfo.PerformLayout();
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox chkAsiento;
        private System.Windows.Forms.CheckBox chkConcepto;
        private System.Windows.Forms.CheckBox chkCobro;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.Panel3D pnlInfo;
        private Controles.Panel3D pnlBotones;
        private Controles.LabelMN lbltitle;
        private Controles.LabelMN labelMN1;
        private System.Windows.Forms.CheckBox chkCobroImpagado;
    }
}
