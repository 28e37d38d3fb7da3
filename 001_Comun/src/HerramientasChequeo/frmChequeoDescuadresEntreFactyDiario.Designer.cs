namespace Comun.HerramientasChequeo
{
    partial class frmChequeoDescuadresEntreFactyDiario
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
            this.pnlBotones = new System.Windows.Forms.FlowLayoutPanel();
            this.btnExcel = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnIraFactura = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlContenido = new System.Windows.Forms.Panel();
            this.tabPrincipal = new Controles.IxraLix.MNTabControl();
            this.tabDescuadreEmitidaConDiario = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlGridDesEmitidas = new Comun.HerramientasChequeo.paneles.pnlGridDescuadres();
            this.tabDescuadreRecibidaConDiario = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlGridDesRecibidas = new Comun.HerramientasChequeo.paneles.pnlGridDescuadres();
            this.pnlBotones.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).BeginInit();
            this.tabPrincipal.SuspendLayout();
            this.tabDescuadreEmitidaConDiario.SuspendLayout();
            this.tabDescuadreRecibidaConDiario.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBotones
            // 
            this.pnlBotones.BackColor = System.Drawing.Color.White;
            this.pnlBotones.Controls.Add(this.btnExcel);
            this.pnlBotones.Controls.Add(this.btnIraFactura);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 305);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(693, 51);
            this.pnlBotones.TabIndex = 8;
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
            this.pnlContenido.Size = new System.Drawing.Size(693, 305);
            this.pnlContenido.TabIndex = 9;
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
            this.tabPrincipal.SelectedTabPage = this.tabDescuadreEmitidaConDiario;
            this.tabPrincipal.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.tabPrincipal.Size = new System.Drawing.Size(693, 305);
            this.tabPrincipal.TabIndex = 0;
            this.tabPrincipal.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabDescuadreEmitidaConDiario,
            this.tabDescuadreRecibidaConDiario});
            // 
            // tabDescuadreEmitidaConDiario
            // 
            this.tabDescuadreEmitidaConDiario.Controls.Add(this.pnlGridDesEmitidas);
            this.tabDescuadreEmitidaConDiario.Name = "tabDescuadreEmitidaConDiario";
            this.tabDescuadreEmitidaConDiario.Size = new System.Drawing.Size(693, 275);
            this.tabDescuadreEmitidaConDiario.Tag = "0";
            this.tabDescuadreEmitidaConDiario.Text = "Descuadre Facturas Emitidas - Diario";
            this.tabDescuadreEmitidaConDiario.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlGridDesEmitidas
            // 
            this.pnlGridDesEmitidas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGridDesEmitidas.Location = new System.Drawing.Point(0, 0);
            this.pnlGridDesEmitidas.Name = "pnlGridDesEmitidas";
            this.pnlGridDesEmitidas.Size = new System.Drawing.Size(693, 275);
            this.pnlGridDesEmitidas.TabIndex = 0;
            // 
            // tabDescuadreRecibidaConDiario
            // 
            this.tabDescuadreRecibidaConDiario.Controls.Add(this.pnlGridDesRecibidas);
            this.tabDescuadreRecibidaConDiario.Name = "tabDescuadreRecibidaConDiario";
            this.tabDescuadreRecibidaConDiario.Size = new System.Drawing.Size(693, 275);
            this.tabDescuadreRecibidaConDiario.Tag = "1";
            this.tabDescuadreRecibidaConDiario.Text = "Descuadre Facturas Recibidas - Diario";
            this.tabDescuadreRecibidaConDiario.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlGridDesRecibidas
            // 
            this.pnlGridDesRecibidas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGridDesRecibidas.Location = new System.Drawing.Point(0, 0);
            this.pnlGridDesRecibidas.Name = "pnlGridDesRecibidas";
            this.pnlGridDesRecibidas.Size = new System.Drawing.Size(693, 275);
            this.pnlGridDesRecibidas.TabIndex = 0;
            // 
            // frmChequeoDescuadresEntreFactyDiario
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(693, 356);
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.pnlBotones);
            this.Name = "frmChequeoDescuadresEntreFactyDiario";
            this.ShowIcon = false;
            this.Text = "Chequeo Descuadres";
            this.pnlBotones.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).EndInit();
            this.tabPrincipal.ResumeLayout(false);
            this.tabDescuadreEmitidaConDiario.ResumeLayout(false);
            this.tabDescuadreRecibidaConDiario.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.FlowLayoutPanel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnExcel;
        private Controles.IxraLix.DaltaVia_WinForms btnIraFactura;
        private System.Windows.Forms.Panel pnlContenido;
        private Controles.IxraLix.MNTabControl tabPrincipal;
        private XtraTabWithButtons.XtraTabPageDescendant tabDescuadreEmitidaConDiario;
        private XtraTabWithButtons.XtraTabPageDescendant tabDescuadreRecibidaConDiario;
        private Comun.HerramientasChequeo.paneles.pnlGridDescuadres pnlGridDesEmitidas;
        private Comun.HerramientasChequeo.paneles.pnlGridDescuadres pnlGridDesRecibidas;
    }
}
