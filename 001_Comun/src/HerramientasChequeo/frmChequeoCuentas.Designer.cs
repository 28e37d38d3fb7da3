namespace Comun.HerramientasChequeo
{
    partial class frmChequeoCuentas
    {
        enum EPestañas { EmiSinCtaHono = 0, RecSinCtaGasto = 1, EmiSinCtaIva = 2, RecSinCtaIva = 3 }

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

        private System.Windows.Forms.FlowLayoutPanel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnExcel;
        private Controles.IxraLix.DaltaVia_WinForms btnIraFactura;
        private System.Windows.Forms.Panel pnlContenido;
        private Controles.IxraLix.MNTabControl tabPrincipal;
        private XtraTabWithButtons.XtraTabPageDescendant tabEmiSinCtaHono;
        private XtraTabWithButtons.XtraTabPageDescendant tabRecSinCtaGasto;
        private XtraTabWithButtons.XtraTabPageDescendant tabEmiSinCtaIva;
        private XtraTabWithButtons.XtraTabPageDescendant tabRecSinCtaIva;
        private paneles.pnlGridChequeos pnlGridCheqCtaHonoFE;
        private paneles.pnlGridChequeos pnlGridCheqCtaGastoFR;
        private paneles.pnlGridChequeos pnlGridCheqCtaIvaFE;
        private paneles.pnlGridChequeos pnlGridCheqCtaIvaFR;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBotones = new System.Windows.Forms.FlowLayoutPanel();
            this.btnExcel = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnIraFactura = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlContenido = new System.Windows.Forms.Panel();
            this.tabPrincipal = new Controles.IxraLix.MNTabControl();
            this.tabEmiSinCtaHono = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlGridCheqCtaHonoFE = new paneles.pnlGridChequeos();
            this.tabRecSinCtaGasto = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlGridCheqCtaGastoFR = new paneles.pnlGridChequeos();
            this.tabEmiSinCtaIva = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlGridCheqCtaIvaFE = new paneles.pnlGridChequeos();
            this.tabRecSinCtaIva = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlGridCheqCtaIvaFR = new paneles.pnlGridChequeos();
            this.pnlBotones.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).BeginInit();
            this.tabPrincipal.SuspendLayout();
            this.tabEmiSinCtaHono.SuspendLayout();
            this.tabRecSinCtaGasto.SuspendLayout();
            this.tabEmiSinCtaIva.SuspendLayout();
            this.tabRecSinCtaIva.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBotones
            // 
            this.pnlBotones.BackColor = System.Drawing.Color.White;
            this.pnlBotones.Controls.Add(this.btnExcel);
            this.pnlBotones.Controls.Add(this.btnIraFactura);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 395);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(709, 51);
            this.pnlBotones.TabIndex = 7;
            // 
            // btnExcel
            // 
            this.btnExcel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnExcel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnExcel.FlatAppearance.BorderSize = 0;
            this.btnExcel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnExcel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnExcel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExcel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExcel.ForeColor = System.Drawing.Color.White;
            this.btnExcel.Location = new System.Drawing.Point(0, 5);
            this.btnExcel.Margin = new System.Windows.Forms.Padding(0, 5, 5, 0);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(90, 40);
            this.btnExcel.TabIndex = 7;
            this.btnExcel.Text = "&Excel";
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // btnIraFactura
            // 
            this.btnIraFactura.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnIraFactura.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnIraFactura.FlatAppearance.BorderSize = 0;
            this.btnIraFactura.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnIraFactura.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnIraFactura.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIraFactura.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIraFactura.ForeColor = System.Drawing.Color.White;
            this.btnIraFactura.Location = new System.Drawing.Point(95, 5);
            this.btnIraFactura.Margin = new System.Windows.Forms.Padding(0, 5, 5, 0);
            this.btnIraFactura.Name = "btnIraFactura";
            this.btnIraFactura.Size = new System.Drawing.Size(90, 40);
            this.btnIraFactura.TabIndex = 8;
            this.btnIraFactura.Text = "&Ir a Factura";
            this.btnIraFactura.UseVisualStyleBackColor = true;
            this.btnIraFactura.Click += new System.EventHandler(this.btnIraFactura_Click);
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.Add(this.tabPrincipal);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(0, 0);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new System.Drawing.Size(709, 395);
            this.pnlContenido.TabIndex = 8;
            // 
            // tabPrincipal
            // 
            this.tabPrincipal.AllowDrop = true;
            this.tabPrincipal.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tabPrincipal.Appearance.BorderColor = System.Drawing.Color.LightGray;
            this.tabPrincipal.Appearance.Options.UseBackColor = true;
            this.tabPrincipal.Appearance.Options.UseBorderColor = true;
            this.tabPrincipal.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabPrincipal.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabPrincipal.ClaveRegistro = "Comun\\Facturas\\frmEconomico\\tabPrincipal";
            this.tabPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPrincipal.Location = new System.Drawing.Point(0, 0);
            this.tabPrincipal.LookAndFeel.SkinName = "WelleToBotones";
            this.tabPrincipal.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabPrincipal.Name = "tabPrincipal";
            this.tabPrincipal.SelectedTabPage = this.tabEmiSinCtaHono;
            this.tabPrincipal.ShowToolTips = DevExpress.Utils.DefaultBoolean.False;
            this.tabPrincipal.Size = new System.Drawing.Size(709, 395);
            this.tabPrincipal.TabIndex = 0;
            this.tabPrincipal.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabEmiSinCtaHono,
            this.tabRecSinCtaGasto,
            this.tabEmiSinCtaIva,
            this.tabRecSinCtaIva});
            // 
            // tabEmiSinCtaHono
            // 
            this.tabEmiSinCtaHono.Controls.Add(this.pnlGridCheqCtaHonoFE);
            this.tabEmiSinCtaHono.Name = "tabEmiSinCtaHono";
            this.tabEmiSinCtaHono.Size = new System.Drawing.Size(709, 365);
            this.tabEmiSinCtaHono.Tag = "0";
            this.tabEmiSinCtaHono.Text = "Facturas Emitidas Sin Cta Honorario";
            this.tabEmiSinCtaHono.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlGridCheqCtaHonoFE
            // 
            this.pnlGridCheqCtaHonoFE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGridCheqCtaHonoFE.Location = new System.Drawing.Point(0, 0);
            this.pnlGridCheqCtaHonoFE.Name = "pnlGridCheqCtaHonoFE";
            this.pnlGridCheqCtaHonoFE.Size = new System.Drawing.Size(709, 365);
            this.pnlGridCheqCtaHonoFE.TabIndex = 0;
            // 
            // tabRecSinCtaGasto
            // 
            this.tabRecSinCtaGasto.Controls.Add(this.pnlGridCheqCtaGastoFR);
            this.tabRecSinCtaGasto.Name = "tabRecSinCtaGasto";
            this.tabRecSinCtaGasto.Size = new System.Drawing.Size(709, 365);
            this.tabRecSinCtaGasto.Tag = "1";
            this.tabRecSinCtaGasto.Text = "Facturas Recibidas Sin Cta Gasto";
            this.tabRecSinCtaGasto.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlGridCheqCtaGastoFR
            // 
            this.pnlGridCheqCtaGastoFR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGridCheqCtaGastoFR.Location = new System.Drawing.Point(0, 0);
            this.pnlGridCheqCtaGastoFR.Name = "pnlGridCheqCtaGastoFR";
            this.pnlGridCheqCtaGastoFR.Size = new System.Drawing.Size(709, 365);
            this.pnlGridCheqCtaGastoFR.TabIndex = 0;
            // 
            // tabEmiSinCtaIva
            // 
            this.tabEmiSinCtaIva.Controls.Add(this.pnlGridCheqCtaIvaFE);
            this.tabEmiSinCtaIva.Name = "tabEmiSinCtaIva";
            this.tabEmiSinCtaIva.Size = new System.Drawing.Size(709, 365);
            this.tabEmiSinCtaIva.Tag = "2";
            this.tabEmiSinCtaIva.Text = "Facturas Emitidas Sin Cta Iva";
            this.tabEmiSinCtaIva.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlGridCheqCtaIvaFE
            // 
            this.pnlGridCheqCtaIvaFE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGridCheqCtaIvaFE.Location = new System.Drawing.Point(0, 0);
            this.pnlGridCheqCtaIvaFE.Name = "pnlGridCheqCtaIvaFE";
            this.pnlGridCheqCtaIvaFE.Size = new System.Drawing.Size(709, 365);
            this.pnlGridCheqCtaIvaFE.TabIndex = 0;
            // 
            // tabRecSinCtaIva
            // 
            this.tabRecSinCtaIva.Controls.Add(this.pnlGridCheqCtaIvaFR);
            this.tabRecSinCtaIva.Name = "tabRecSinCtaIva";
            this.tabRecSinCtaIva.Size = new System.Drawing.Size(709, 365);
            this.tabRecSinCtaIva.Tag = "3";
            this.tabRecSinCtaIva.Text = "Facturas Recibidas Sin Cta Iva";
            this.tabRecSinCtaIva.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlGridCheqCtaIvaFR
            // 
            this.pnlGridCheqCtaIvaFR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGridCheqCtaIvaFR.Location = new System.Drawing.Point(0, 0);
            this.pnlGridCheqCtaIvaFR.Name = "pnlGridCheqCtaIvaFR";
            this.pnlGridCheqCtaIvaFR.Size = new System.Drawing.Size(709, 365);
            this.pnlGridCheqCtaIvaFR.TabIndex = 0;
            // 
            // frmChequeoCuentas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(709, 446);
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.pnlBotones);
            this.Name = "frmChequeoCuentas";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Chequeo Cuentas";
            this.pnlBotones.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).EndInit();
            this.tabPrincipal.ResumeLayout(false);
            this.tabEmiSinCtaHono.ResumeLayout(false);
            this.tabRecSinCtaGasto.ResumeLayout(false);
            this.tabEmiSinCtaIva.ResumeLayout(false);
            this.tabRecSinCtaIva.ResumeLayout(false);
            this.ResumeLayout(false);
        }


        #endregion
    }
}
