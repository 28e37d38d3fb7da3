namespace Comun.Facturas.Forms
{
    partial class frmRemesasGrid
    {
        private System.ComponentModel.IContainer components;

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlBotoneraInferior = new System.Windows.Forms.Panel();
            this.flowBotones = new Controles.IxraLix.MNFlowLayoutPanel();
            this.btnBaja = new Controles.IxraLix.DaltaVia();
            this.btnCobrar = new Controles.IxraLix.DaltaVia();
            this.btnGenerarXML = new Controles.IxraLix.DaltaVia();
            this.btnExcel = new Controles.IxraLix.DaltaVia();
            this.btnOpciones = new Controles.IxraLix.MNSplitButton();
            this.menuOpciones = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuImprimirRemesa = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuOpcionesDiario = new System.Windows.Forms.ToolStripMenuItem();
            this.mnPnlContenedor = new Controles.IxraLix.MNPanel();
            this.splitRemesaRecibos = new Controles.IxraLix.MNSplitContainer();
            this.pnlPestañaRemesas1 = new Comun.Facturas.Pestañas.pnlPestañaRemesas();
            this.tabPestanas = new Controles.IxraLix.MNTabControl();
            this.tabRecibos = new DevExpress.XtraTab.XtraTabPage();
            this.pnlRecibosRemesa = new Comun.Facturas.Paneles.pnlRecibosRemesa();
            this.pnlBotoneraSuperior = new Controles.IxraLix.MNPanel();
            this.pnlSuperiorOpciones = new Controles.IxraLix.MNPanel();
            this.pnlOpciones = new System.Windows.Forms.FlowLayoutPanel();
            this.btnRejillaPestanas = new System.Windows.Forms.PictureBox();
            this.btnSoloRejilla = new System.Windows.Forms.PictureBox();
            this.pnlIndicadores = new Controles.IxraLix.MNPanel();
            this.pnlIndicadoresPie = new Comun.Clientes.Paneles.pnlIndicadoresPie();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnRecibosRemesar = new Controles.IxraLix.DaltaVia();
            this.pnlBotoneraInferior.SuspendLayout();
            this.flowBotones.SuspendLayout();
            this.menuOpciones.SuspendLayout();
            this.mnPnlContenedor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitRemesaRecibos)).BeginInit();
            this.splitRemesaRecibos.Panel1.SuspendLayout();
            this.splitRemesaRecibos.Panel2.SuspendLayout();
            this.splitRemesaRecibos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPestanas)).BeginInit();
            this.tabPestanas.SuspendLayout();
            this.tabRecibos.SuspendLayout();
            this.pnlSuperiorOpciones.SuspendLayout();
            this.pnlOpciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRejillaPestanas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSoloRejilla)).BeginInit();
            this.pnlIndicadores.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBotoneraInferior
            // 
            this.pnlBotoneraInferior.Controls.Add(this.flowBotones);
            this.pnlBotoneraInferior.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotoneraInferior.Location = new System.Drawing.Point(0, 553);
            this.pnlBotoneraInferior.Name = "pnlBotoneraInferior";
            this.pnlBotoneraInferior.Size = new System.Drawing.Size(1184, 46);
            this.pnlBotoneraInferior.TabIndex = 1;
            // 
            // flowBotones
            // 
            this.flowBotones.BackColor = System.Drawing.Color.White;
            this.flowBotones.Controls.Add(this.btnRecibosRemesar);
            this.flowBotones.Controls.Add(this.btnBaja);
            this.flowBotones.Controls.Add(this.btnCobrar);
            this.flowBotones.Controls.Add(this.btnGenerarXML);
            this.flowBotones.Controls.Add(this.btnExcel);
            this.flowBotones.Controls.Add(this.btnOpciones);
            this.flowBotones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowBotones.Location = new System.Drawing.Point(0, 0);
            this.flowBotones.Name = "flowBotones";
            this.flowBotones.Padding = new System.Windows.Forms.Padding(5, 3, 0, 0);
            this.flowBotones.Size = new System.Drawing.Size(1184, 46);
            this.flowBotones.TabIndex = 1;
            // 
            // btnBaja
            // 
            this.btnBaja.Appearance.Options.UseTextOptions = true;
            this.btnBaja.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnBaja.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnBaja.Location = new System.Drawing.Point(149, 3);
            this.btnBaja.LookAndFeel.SkinName = "WelleToBotones";
            this.btnBaja.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnBaja.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnBaja.Name = "btnBaja";
            this.btnBaja.Size = new System.Drawing.Size(90, 40);
            this.btnBaja.TabIndex = 14;
            this.btnBaja.Text = "Baja";
            this.btnBaja.Click += new System.EventHandler(this.btnBaja_Click);
            // 
            // btnCobrar
            // 
            this.btnCobrar.Appearance.Options.UseTextOptions = true;
            this.btnCobrar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnCobrar.Location = new System.Drawing.Point(242, 3);
            this.btnCobrar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCobrar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCobrar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnCobrar.Name = "btnCobrar";
            this.btnCobrar.Size = new System.Drawing.Size(90, 40);
            this.btnCobrar.TabIndex = 15;
            this.btnCobrar.Text = "Cobrar";
            this.btnCobrar.Click += new System.EventHandler(this.btnCobrar_Click);
            // 
            // btnGenerarXML
            // 
            this.btnGenerarXML.Location = new System.Drawing.Point(335, 3);
            this.btnGenerarXML.LookAndFeel.SkinName = "WelleToBotones";
            this.btnGenerarXML.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnGenerarXML.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnGenerarXML.Name = "btnGenerarXML";
            this.btnGenerarXML.Size = new System.Drawing.Size(90, 40);
            this.btnGenerarXML.TabIndex = 16;
            this.btnGenerarXML.Text = "GenerarXML";
            this.btnGenerarXML.Click += new System.EventHandler(this.btnGenerarXML_Click);
            // 
            // btnExcel
            // 
            this.btnExcel.Appearance.Options.UseTextOptions = true;
            this.btnExcel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnExcel.Location = new System.Drawing.Point(428, 3);
            this.btnExcel.LookAndFeel.SkinName = "WelleToBotones";
            this.btnExcel.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnExcel.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(90, 40);
            this.btnExcel.TabIndex = 17;
            this.btnExcel.Text = "&Excel";
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // btnOpciones
            // 
            this.btnOpciones.AllButtonAsSplitRegion = false;
            this.btnOpciones.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnOpciones.ContextMenuStrip = this.menuOpciones;
            this.btnOpciones.FlatAppearance.BorderSize = 0;
            this.btnOpciones.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnOpciones.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnOpciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpciones.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOpciones.ForeColor = System.Drawing.Color.White;
            this.btnOpciones.Image = null;
            this.btnOpciones.Location = new System.Drawing.Point(521, 3);
            this.btnOpciones.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.btnOpciones.Name = "btnOpciones";
            this.btnOpciones.Size = new System.Drawing.Size(90, 40);
            this.btnOpciones.SplitMenuStrip = this.menuOpciones;
            this.btnOpciones.TabIndex = 18;
            this.btnOpciones.Text = "&Opciones";
            this.btnOpciones.UseVisualStyleBackColor = false;
            // 
            // menuOpciones
            // 
            this.menuOpciones.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuImprimirRemesa,
            this.toolStripSeparator1,
            this.menuOpcionesDiario});
            this.menuOpciones.Name = "menuOpciones";
            this.menuOpciones.Size = new System.Drawing.Size(165, 54);
            // 
            // menuImprimirRemesa
            // 
            this.menuImprimirRemesa.Name = "menuImprimirRemesa";
            this.menuImprimirRemesa.Size = new System.Drawing.Size(164, 22);
            this.menuImprimirRemesa.Text = "Imprimir Remesa";
            this.menuImprimirRemesa.Click += new System.EventHandler(this.menuImprimirRemesa_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(161, 6);
            // 
            // menuOpcionesDiario
            // 
            this.menuOpcionesDiario.Name = "menuOpcionesDiario";
            this.menuOpcionesDiario.Size = new System.Drawing.Size(164, 22);
            this.menuOpcionesDiario.Text = "Enviar a Diario";
            this.menuOpcionesDiario.Click += new System.EventHandler(this.menuOpcionesDiario_Click);
            // 
            // mnPnlContenedor
            // 
            this.mnPnlContenedor.BorderColor = System.Drawing.Color.Transparent;
            this.mnPnlContenedor.Controls.Add(this.splitRemesaRecibos);
            this.mnPnlContenedor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnPnlContenedor.Location = new System.Drawing.Point(0, 78);
            this.mnPnlContenedor.Name = "mnPnlContenedor";
            this.mnPnlContenedor.Padding = new System.Windows.Forms.Padding(7, 7, 7, 0);
            this.mnPnlContenedor.Size = new System.Drawing.Size(1184, 440);
            this.mnPnlContenedor.TabIndex = 3;
            // 
            // splitRemesaRecibos
            // 
            this.splitRemesaRecibos.ClaveRegistro = null;
            this.splitRemesaRecibos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitRemesaRecibos.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitRemesaRecibos.Location = new System.Drawing.Point(7, 7);
            this.splitRemesaRecibos.Name = "splitRemesaRecibos";
            this.splitRemesaRecibos.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitRemesaRecibos.Panel1
            // 
            this.splitRemesaRecibos.Panel1.Controls.Add(this.pnlPestañaRemesas1);
            this.splitRemesaRecibos.Panel1MinSize = 150;
            // 
            // splitRemesaRecibos.Panel2
            // 
            this.splitRemesaRecibos.Panel2.Controls.Add(this.tabPestanas);
            this.splitRemesaRecibos.Panel2MinSize = 150;
            this.splitRemesaRecibos.Size = new System.Drawing.Size(1170, 433);
            this.splitRemesaRecibos.SplitterDistance = 279;
            this.splitRemesaRecibos.TabIndex = 1;
            // 
            // pnlPestañaRemesas1
            // 
            this.pnlPestañaRemesas1.AutoSize = true;
            this.pnlPestañaRemesas1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaRemesas1.filtroBase = "";
            this.pnlPestañaRemesas1.filtroRapido = "";
            this.pnlPestañaRemesas1.GridRefreshing = false;
            this.pnlPestañaRemesas1.GridStandardTab = true;
            this.pnlPestañaRemesas1.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaRemesas1.MostrarFiltros = Comun.Auxiliar.MNElementList.EMostrarFiltros.Siempre;
            this.pnlPestañaRemesas1.Name = "pnlPestañaRemesas1";
            this.pnlPestañaRemesas1.Size = new System.Drawing.Size(1170, 279);
            this.pnlPestañaRemesas1.TabIndex = 0;
            // 
            // tabPestanas
            // 
            this.tabPestanas.AllowDrop = true;
            this.tabPestanas.Appearance.BackColor = System.Drawing.Color.White;
            this.tabPestanas.Appearance.Options.UseBackColor = true;
            this.tabPestanas.ClaveRegistro = "devenv\\EditarCliente\\tabPrincipal";
            this.tabPestanas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPestanas.Location = new System.Drawing.Point(0, 0);
            this.tabPestanas.LookAndFeel.SkinName = "WelleToBotones";
            this.tabPestanas.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabPestanas.Name = "tabPestanas";
            this.tabPestanas.SelectedTabPage = this.tabRecibos;
            this.tabPestanas.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.tabPestanas.Size = new System.Drawing.Size(1170, 150);
            this.tabPestanas.TabIndex = 1;
            this.tabPestanas.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabRecibos});
            this.tabPestanas.Tag = "";
            // 
            // tabRecibos
            // 
            this.tabRecibos.Controls.Add(this.pnlRecibosRemesa);
            this.tabRecibos.Name = "tabRecibos";
            this.tabRecibos.Size = new System.Drawing.Size(1170, 120);
            this.tabRecibos.Tag = "22";
            this.tabRecibos.Text = "Recibos";
            // 
            // pnlRecibosRemesa
            // 
            this.pnlRecibosRemesa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRecibosRemesa.filtroBase = "";
            this.pnlRecibosRemesa.filtroRapido = "";
            this.pnlRecibosRemesa.GridRefreshing = false;
            this.pnlRecibosRemesa.GridStandardTab = true;
            this.pnlRecibosRemesa.Location = new System.Drawing.Point(0, 0);
            this.pnlRecibosRemesa.Name = "pnlRecibosRemesa";
            this.pnlRecibosRemesa.Size = new System.Drawing.Size(1170, 120);
            this.pnlRecibosRemesa.TabIndex = 0;
            // 
            // pnlBotoneraSuperior
            // 
            this.pnlBotoneraSuperior.BackColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.pnlBotoneraSuperior.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBotoneraSuperior.Location = new System.Drawing.Point(0, 41);
            this.pnlBotoneraSuperior.Name = "pnlBotoneraSuperior";
            this.pnlBotoneraSuperior.Size = new System.Drawing.Size(1184, 37);
            this.pnlBotoneraSuperior.TabIndex = 1;
            this.pnlBotoneraSuperior.Visible = false;
            // 
            // pnlSuperiorOpciones
            // 
            this.pnlSuperiorOpciones.Controls.Add(this.pnlOpciones);
            this.pnlSuperiorOpciones.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSuperiorOpciones.Location = new System.Drawing.Point(0, 0);
            this.pnlSuperiorOpciones.Name = "pnlSuperiorOpciones";
            this.pnlSuperiorOpciones.Size = new System.Drawing.Size(1184, 41);
            this.pnlSuperiorOpciones.TabIndex = 1;
            // 
            // pnlOpciones
            // 
            this.pnlOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOpciones.AutoSize = true;
            this.pnlOpciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlOpciones.Controls.Add(this.btnRejillaPestanas);
            this.pnlOpciones.Controls.Add(this.btnSoloRejilla);
            this.pnlOpciones.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlOpciones.Location = new System.Drawing.Point(1110, 1);
            this.pnlOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.pnlOpciones.Name = "pnlOpciones";
            this.pnlOpciones.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.pnlOpciones.Size = new System.Drawing.Size(66, 37);
            this.pnlOpciones.TabIndex = 4;
            // 
            // btnRejillaPestanas
            // 
            this.btnRejillaPestanas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRejillaPestanas.Location = new System.Drawing.Point(36, 6);
            this.btnRejillaPestanas.Margin = new System.Windows.Forms.Padding(6, 6, 0, 6);
            this.btnRejillaPestanas.Name = "btnRejillaPestanas";
            this.btnRejillaPestanas.Size = new System.Drawing.Size(24, 25);
            this.btnRejillaPestanas.TabIndex = 9;
            this.btnRejillaPestanas.TabStop = false;
            this.toolTip1.SetToolTip(this.btnRejillaPestanas, "Vista Listado + Pestañas");
            this.btnRejillaPestanas.Click += new System.EventHandler(this.btnRejillaPestanas_Click);
            // 
            // btnSoloRejilla
            // 
            this.btnSoloRejilla.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSoloRejilla.Location = new System.Drawing.Point(6, 6);
            this.btnSoloRejilla.Margin = new System.Windows.Forms.Padding(6, 6, 0, 6);
            this.btnSoloRejilla.Name = "btnSoloRejilla";
            this.btnSoloRejilla.Size = new System.Drawing.Size(24, 25);
            this.btnSoloRejilla.TabIndex = 8;
            this.btnSoloRejilla.TabStop = false;
            this.toolTip1.SetToolTip(this.btnSoloRejilla, "Vista Listado");
            this.btnSoloRejilla.Click += new System.EventHandler(this.btnSoloRejilla_Click);
            // 
            // pnlIndicadores
            // 
            this.pnlIndicadores.Controls.Add(this.pnlIndicadoresPie);
            this.pnlIndicadores.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlIndicadores.Location = new System.Drawing.Point(0, 518);
            this.pnlIndicadores.Name = "pnlIndicadores";
            this.pnlIndicadores.Size = new System.Drawing.Size(1184, 35);
            this.pnlIndicadores.TabIndex = 1;
            // 
            // pnlIndicadoresPie
            // 
            this.pnlIndicadoresPie._OrientacionHorizontal = true;
            this.pnlIndicadoresPie.BackColor = System.Drawing.SystemColors.Control;
            this.pnlIndicadoresPie.CheckNombre = false;
            this.pnlIndicadoresPie.Direccion = Comun.Clientes.Paneles.pnlIndicadoresPie.EDireccion.IzquierdaADerecha;
            this.pnlIndicadoresPie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIndicadoresPie.Location = new System.Drawing.Point(0, 0);
            this.pnlIndicadoresPie.Name = "pnlIndicadoresPie";
            this.pnlIndicadoresPie.OrientacionHorizontal = true;
            this.pnlIndicadoresPie.Size = new System.Drawing.Size(1184, 35);
            this.pnlIndicadoresPie.TabIndex = 0;
            // 
            // btnRecibosRemesar
            // 
            this.btnRecibosRemesar.Appearance.Options.UseTextOptions = true;
            this.btnRecibosRemesar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnRecibosRemesar.Location = new System.Drawing.Point(5, 3);
            this.btnRecibosRemesar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnRecibosRemesar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnRecibosRemesar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnRecibosRemesar.Name = "btnRecibosRemesar";
            this.btnRecibosRemesar.Size = new System.Drawing.Size(141, 40);
            this.btnRecibosRemesar.TabIndex = 19;
            this.btnRecibosRemesar.Text = "&Recibos para Remesar";
            this.btnRecibosRemesar.Click += new System.EventHandler(this.btnRecibosRemesar_Click);
            // 
            // frmRemesasGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.BackColor = System.Drawing.Color.White;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(1184, 599);
            this.Controls.Add(this.mnPnlContenedor);
            this.Controls.Add(this.pnlIndicadores);
            this.Controls.Add(this.pnlBotoneraInferior);
            this.Controls.Add(this.pnlBotoneraSuperior);
            this.Controls.Add(this.pnlSuperiorOpciones);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(800, 500);
            this.Name = "frmRemesasGrid";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Remesas";
            this.Load += new System.EventHandler(this.frmRemesasGrid_Load);
            this.pnlBotoneraInferior.ResumeLayout(false);
            this.flowBotones.ResumeLayout(false);
            this.menuOpciones.ResumeLayout(false);
            this.mnPnlContenedor.ResumeLayout(false);
            this.splitRemesaRecibos.Panel1.ResumeLayout(false);
            this.splitRemesaRecibos.Panel1.PerformLayout();
            this.splitRemesaRecibos.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitRemesaRecibos)).EndInit();
            this.splitRemesaRecibos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPestanas)).EndInit();
            this.tabPestanas.ResumeLayout(false);
            this.tabRecibos.ResumeLayout(false);
            this.pnlSuperiorOpciones.ResumeLayout(false);
            this.pnlSuperiorOpciones.PerformLayout();
            this.pnlOpciones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnRejillaPestanas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSoloRejilla)).EndInit();
            this.pnlIndicadores.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Comun.Facturas.Pestañas.pnlPestañaRemesas pnlPestañaRemesas1;
        private System.Windows.Forms.Panel pnlBotoneraInferior;
        private Controles.IxraLix.DaltaVia btnBaja;
        private Controles.IxraLix.DaltaVia btnCobrar;
        private Controles.IxraLix.DaltaVia btnGenerarXML;
        private Controles.IxraLix.DaltaVia btnExcel;
        private Controles.IxraLix.MNPanel mnPnlContenedor;
        private Controles.IxraLix.MNSplitButton btnOpciones;
        private System.Windows.Forms.ContextMenuStrip menuOpciones;
        private System.Windows.Forms.ToolStripMenuItem menuOpcionesDiario;
        private Controles.IxraLix.MNSplitContainer splitRemesaRecibos;
        private Comun.Facturas.Paneles.pnlRecibosRemesa pnlRecibosRemesa;
        private Controles.IxraLix.MNFlowLayoutPanel flowBotones;
        private Controles.IxraLix.MNPanel pnlBotoneraSuperior;
        private Controles.IxraLix.MNPanel pnlSuperiorOpciones;
        private System.Windows.Forms.FlowLayoutPanel pnlOpciones;
        private System.Windows.Forms.PictureBox btnRejillaPestanas;
        private System.Windows.Forms.PictureBox btnSoloRejilla;
        private Controles.IxraLix.MNPanel pnlIndicadores;
        private Comun.Clientes.Paneles.pnlIndicadoresPie pnlIndicadoresPie;
        private Controles.IxraLix.MNTabControl tabPestanas;
        private DevExpress.XtraTab.XtraTabPage tabRecibos;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripMenuItem menuImprimirRemesa;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private Controles.IxraLix.DaltaVia btnRecibosRemesar;
    }
}
