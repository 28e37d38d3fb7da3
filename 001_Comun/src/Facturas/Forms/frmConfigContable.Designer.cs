namespace Comun.Facturas.Forms
{
    partial class frmConfigContable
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
            this.pnlConfiguraciones = new System.Windows.Forms.Panel();
            this.tabPrincipal = new Controles.IxraLix.MNTabControl();
            this.tabDatosContables = new DevExpress.XtraTab.XtraTabPage();
            this.mnFlowLayoutPanel1 = new Controles.IxraLix.MNFlowLayoutPanel();
            this.pnlConfigCuentas = new Comun.Facturas.Paneles.pnlConfigCuentas();
            this.pnlConfigSerie = new Comun.Facturas.Paneles.pnlConfigSerie();
            this.separador1 = new System.Windows.Forms.Panel();
            this.tabCobros = new DevExpress.XtraTab.XtraTabPage();
            this.pnlFormaCobro = new Comun.Facturas.Pestañas.pnlFormaCobro();
            this.separador3 = new System.Windows.Forms.Panel();
            this.tabDatosFact = new DevExpress.XtraTab.XtraTabPage();
            this.pnlConfigFact = new Comun.Facturas.Paneles.pnlConfigFact();
            this.separador2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnGuardar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlConfiguraciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).BeginInit();
            this.tabPrincipal.SuspendLayout();
            this.tabDatosContables.SuspendLayout();
            this.mnFlowLayoutPanel1.SuspendLayout();
            this.tabCobros.SuspendLayout();
            this.tabDatosFact.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlConfiguraciones
            // 
            this.pnlConfiguraciones.Controls.Add(this.tabPrincipal);
            this.pnlConfiguraciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlConfiguraciones.Location = new System.Drawing.Point(0, 0);
            this.pnlConfiguraciones.Name = "pnlConfiguraciones";
            this.pnlConfiguraciones.Size = new System.Drawing.Size(554, 473);
            this.pnlConfiguraciones.TabIndex = 1;
            // 
            // tabPrincipal
            // 
            this.tabPrincipal.AllowDrop = true;
            this.tabPrincipal.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tabPrincipal.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.tabPrincipal.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.tabPrincipal.Appearance.Options.UseBackColor = true;
            this.tabPrincipal.Appearance.Options.UseBorderColor = true;
            this.tabPrincipal.AppearancePage.PageClient.Options.UseBackColor = true;
            this.tabPrincipal.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabPrincipal.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabPrincipal.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPrincipal.GestionarVisibilidad = true;
            this.tabPrincipal.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Top;
            this.tabPrincipal.HeaderOrientation = DevExpress.XtraTab.TabOrientation.Horizontal;
            this.tabPrincipal.Location = new System.Drawing.Point(0, 0);
            this.tabPrincipal.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabPrincipal.Name = "tabPrincipal";
            this.tabPrincipal.SelectedTabPage = this.tabDatosContables;
            this.tabPrincipal.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
            this.tabPrincipal.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.tabPrincipal.Size = new System.Drawing.Size(554, 473);
            this.tabPrincipal.TabIndex = 3;
            this.tabPrincipal.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabDatosContables,
            this.tabCobros,
            this.tabDatosFact});
            this.tabPrincipal.TabPageWidth = 175;
            // 
            // tabDatosContables
            // 
            this.tabDatosContables.AllowTouchScroll = true;
            this.tabDatosContables.AutoScroll = true;
            this.tabDatosContables.Controls.Add(this.mnFlowLayoutPanel1);
            this.tabDatosContables.Controls.Add(this.separador1);
            this.tabDatosContables.FireScrollEventOnMouseWheel = true;
            this.tabDatosContables.ImeMode = System.Windows.Forms.ImeMode.On;
            this.tabDatosContables.Name = "tabDatosContables";
            this.tabDatosContables.Size = new System.Drawing.Size(359, 467);
            this.tabDatosContables.Text = "Generales";
            // 
            // mnFlowLayoutPanel1
            // 
            this.mnFlowLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.mnFlowLayoutPanel1.Controls.Add(this.pnlConfigCuentas);
            this.mnFlowLayoutPanel1.Controls.Add(this.pnlConfigSerie);
            this.mnFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnFlowLayoutPanel1.Location = new System.Drawing.Point(5, 0);
            this.mnFlowLayoutPanel1.Name = "mnFlowLayoutPanel1";
            this.mnFlowLayoutPanel1.Size = new System.Drawing.Size(354, 467);
            this.mnFlowLayoutPanel1.TabIndex = 23;
            // 
            // pnlConfigCuentas
            // 
            this.pnlConfigCuentas.AutoSize = true;
            this.pnlConfigCuentas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlConfigCuentas.BackColor = System.Drawing.SystemColors.Window;
            this.pnlConfigCuentas.Location = new System.Drawing.Point(3, 3);
            this.pnlConfigCuentas.Name = "pnlConfigCuentas";
            this.pnlConfigCuentas.Size = new System.Drawing.Size(262, 415);
            this.pnlConfigCuentas.TabIndex = 0;
            // 
            // pnlConfigSerie
            // 
            this.pnlConfigSerie.Location = new System.Drawing.Point(3, 421);
            this.pnlConfigSerie.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.pnlConfigSerie.Name = "pnlConfigSerie";
            this.pnlConfigSerie.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.pnlConfigSerie.Size = new System.Drawing.Size(330, 43);
            this.pnlConfigSerie.TabIndex = 22;
            // 
            // separador1
            // 
            this.separador1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.separador1.Dock = System.Windows.Forms.DockStyle.Left;
            this.separador1.Location = new System.Drawing.Point(0, 0);
            this.separador1.Name = "separador1";
            this.separador1.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.separador1.Size = new System.Drawing.Size(5, 467);
            this.separador1.TabIndex = 21;
            // 
            // tabCobros
            // 
            this.tabCobros.AllowTouchScroll = true;
            this.tabCobros.AutoScroll = true;
            this.tabCobros.Controls.Add(this.pnlFormaCobro);
            this.tabCobros.Controls.Add(this.separador3);
            this.tabCobros.FireScrollEventOnMouseWheel = true;
            this.tabCobros.Name = "tabCobros";
            this.tabCobros.Size = new System.Drawing.Size(359, 467);
            this.tabCobros.Text = "Cobros";
            // 
            // pnlFormaCobro
            // 
            this.pnlFormaCobro.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlFormaCobro.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlFormaCobro.Location = new System.Drawing.Point(5, 0);
            this.pnlFormaCobro.mostrarchkCobrarFactura = false;
            this.pnlFormaCobro.mostrarConcepto = true;
            this.pnlFormaCobro.mostrarFechaResto = true;
            this.pnlFormaCobro.mostrarpnlSeleccionDia = false;
            this.pnlFormaCobro.mostrarpnlSeleccionPlazo = false;
            this.pnlFormaCobro.Name = "pnlFormaCobro";
            this.pnlFormaCobro.ocultarFechaPrimeraPrevision = false;
            this.pnlFormaCobro.Size = new System.Drawing.Size(281, 467);
            this.pnlFormaCobro.TabIndex = 0;
            this.pnlFormaCobro.valorchkCobrarFactura = false;
            // 
            // separador3
            // 
            this.separador3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.separador3.Dock = System.Windows.Forms.DockStyle.Left;
            this.separador3.Location = new System.Drawing.Point(0, 0);
            this.separador3.Name = "separador3";
            this.separador3.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.separador3.Size = new System.Drawing.Size(5, 467);
            this.separador3.TabIndex = 22;
            // 
            // tabDatosFact
            // 
            this.tabDatosFact.AllowTouchScroll = true;
            this.tabDatosFact.AutoScroll = true;
            this.tabDatosFact.Controls.Add(this.pnlConfigFact);
            this.tabDatosFact.Controls.Add(this.separador2);
            this.tabDatosFact.FireScrollEventOnMouseWheel = true;
            this.tabDatosFact.Name = "tabDatosFact";
            this.tabDatosFact.Size = new System.Drawing.Size(359, 467);
            this.tabDatosFact.TabPageWidth = 150;
            this.tabDatosFact.Text = "Descuentos y Tarifas";
            // 
            // pnlConfigFact
            // 
            this.pnlConfigFact.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlConfigFact.Location = new System.Drawing.Point(5, 0);
            this.pnlConfigFact.Name = "pnlConfigFact";
            this.pnlConfigFact.Size = new System.Drawing.Size(264, 467);
            this.pnlConfigFact.TabIndex = 2;
            // 
            // separador2
            // 
            this.separador2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.separador2.Dock = System.Windows.Forms.DockStyle.Left;
            this.separador2.Location = new System.Drawing.Point(0, 0);
            this.separador2.Name = "separador2";
            this.separador2.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.separador2.Size = new System.Drawing.Size(5, 467);
            this.separador2.TabIndex = 22;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancelar);
            this.panel1.Controls.Add(this.btnGuardar);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 473);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(554, 64);
            this.panel1.TabIndex = 22;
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
            this.btnCancelar.Location = new System.Drawing.Point(112, 12);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnGuardar
            // 
            this.btnGuardar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnGuardar.FlatAppearance.BorderSize = 0;
            this.btnGuardar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnGuardar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuardar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGuardar.ForeColor = System.Drawing.Color.White;
            this.btnGuardar.Location = new System.Drawing.Point(12, 12);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(90, 40);
            this.btnGuardar.TabIndex = 0;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.UseVisualStyleBackColor = false;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // frmConfigContable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(554, 537);
            this.Controls.Add(this.pnlConfiguraciones);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfigContable";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configuración Económica";
            this.pnlConfiguraciones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).EndInit();
            this.tabPrincipal.ResumeLayout(false);
            this.tabDatosContables.ResumeLayout(false);
            this.mnFlowLayoutPanel1.ResumeLayout(false);
            this.mnFlowLayoutPanel1.PerformLayout();
            this.tabCobros.ResumeLayout(false);
            this.tabDatosFact.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Comun.Facturas.Paneles.pnlConfigCuentas pnlConfigCuentas;
        private System.Windows.Forms.Panel pnlConfiguraciones;
        private Comun.Facturas.Paneles.pnlConfigFact pnlConfigFact;
        private Controles.IxraLix.MNTabControl tabPrincipal;
        private DevExpress.XtraTab.XtraTabPage tabDatosContables;
        private DevExpress.XtraTab.XtraTabPage tabDatosFact;
        private System.Windows.Forms.Panel separador1;
        private System.Windows.Forms.Panel separador2;
        private DevExpress.XtraTab.XtraTabPage tabCobros;
        private System.Windows.Forms.Panel panel1;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnGuardar;
        private Comun.Facturas.Pestañas.pnlFormaCobro pnlFormaCobro;
        private System.Windows.Forms.Panel separador3;
        private Comun.Facturas.Paneles.pnlConfigSerie pnlConfigSerie;
        private Controles.IxraLix.MNFlowLayoutPanel mnFlowLayoutPanel1;
    }
}
