namespace Comun.Facturas.Pestañas
{
    partial class pnlPrevCobro
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pnlPrevCobro));
            this.gridDatos = new Controles.IxraLix.GarraNix();
            this.btnCobrar2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAltas2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotones = new System.Windows.Forms.FlowLayoutPanel();
            this.btnSeleccionar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAltas = new Controles.IxraLix.MNSplitButton();
            this.menuAlta = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.altaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.altaPeriódicaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnBajas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCobrar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnImpagado = new Controles.IxraLix.MNSplitButton();
            this.mnuImpagados = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.marcarDesmarcarImpagadoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cambiarEstadoImpagadoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnFacturarCobros = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCorreo = new Controles.IxraLix.MNSplitButton();
            this.mnuCorreo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCorreoNuevo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCorreoPlantilla = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCorreoSep = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCorreoValoracion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCorreoSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCorreoInterno = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuVideollamada = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVideoZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.btnWhatsapp = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAdjuntos = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnImprimir = new Controles.IxraLix.MNSplitButton();
            this.menuImprimirPlant = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuImprimirPlantWord = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImprimirPlantPDF = new System.Windows.Forms.ToolStripMenuItem();
            this.wacomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BtnExcel = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnOpciones = new Controles.IxraLix.MNSplitButton();
            this.mnuOpciones = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCobrarConTarjeta = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCobrarTarjetaCorreo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCobrarTarjetaWhatsApp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActuacion = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuActuacionRapida = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActuacionCompleta = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlBotonera = new System.Windows.Forms.Panel();
            this.pnlBotonesImg = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAdjuntos2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.BtnImpagado2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnTraspasar2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnDiario2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlTotales = new System.Windows.Forms.Panel();
            this.pnlIndicadoresPie = new Comun.Clientes.Paneles.pnlIndicadoresPie();
            this.pnlBordeGris = new System.Windows.Forms.Panel();
            this.pnlBuscador = new System.Windows.Forms.Panel();
            this.pnlFiltro = new Comun.pnlFiltroMultiple();
            this.pnlOpciones = new System.Windows.Forms.FlowLayoutPanel();
            this.btnConfiguracion = new System.Windows.Forms.PictureBox();
            this.btnActualizar = new System.Windows.Forms.PictureBox();
            this.btnSeleccionMultiple = new System.Windows.Forms.PictureBox();
            this.btnRejillaPestañas = new System.Windows.Forms.PictureBox();
            this.btnSoloRejilla = new System.Windows.Forms.PictureBox();
            this.split = new Controles.IxraLix.MNSplitContainer();
            this.tabPestañas = new Controles.IxraLix.MNTabControl();
            this.tabNotas = new DevExpress.XtraTab.XtraTabPage();
            this.pnlNotas = new Comun.pnlNotas();
            this.tabConceptos = new DevExpress.XtraTab.XtraTabPage();
            this.pnlConceptos = new Comun.Facturas.Pestañas.pnlConceptos();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.menuContextual = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.irAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fichaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.historialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.docManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFacturarNoFacturarCobro = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDividirPrevCobro = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCopiarPrevisionOtroAnho = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopiarPrevisionEnBloque = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.enviarSMSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.depurarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.actualizarUsuarioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.actualizarCampoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorDiario = new System.Windows.Forms.ToolStripSeparator();
            this.mnEnviarADiario = new System.Windows.Forms.ToolStripMenuItem();
            this.mnPanelBorde = new Controles.IxraLix.MNPanel();
            this.actualizarNombreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.gridDatos)).BeginInit();
            this.pnlBotones.SuspendLayout();
            this.menuAlta.SuspendLayout();
            this.mnuImpagados.SuspendLayout();
            this.mnuCorreo.SuspendLayout();
            this.menuImprimirPlant.SuspendLayout();
            this.mnuOpciones.SuspendLayout();
            this.menuActuacion.SuspendLayout();
            this.pnlBotonera.SuspendLayout();
            this.pnlBotonesImg.SuspendLayout();
            this.pnlTotales.SuspendLayout();
            this.pnlBuscador.SuspendLayout();
            this.pnlOpciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnActualizar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSeleccionMultiple)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRejillaPestañas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSoloRejilla)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.split)).BeginInit();
            this.split.Panel1.SuspendLayout();
            this.split.Panel2.SuspendLayout();
            this.split.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPestañas)).BeginInit();
            this.tabPestañas.SuspendLayout();
            this.tabNotas.SuspendLayout();
            this.tabConceptos.SuspendLayout();
            this.menuContextual.SuspendLayout();
            this.mnPanelBorde.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridDatos
            // 
            this.gridDatos.AllowUserToAddRows = false;
            this.gridDatos.AllowUserToDeleteRows = false;
            this.gridDatos.AllowUserToOrderColumns = true;
            this.gridDatos.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridDatos.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridDatos.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridDatos.BackgroundColor = System.Drawing.Color.White;
            this.gridDatos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridDatos.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridDatos.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridDatos.Columnas = null;
            this.gridDatos.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Activa;
            this.gridDatos.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridDatos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDatos.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.gridDatos.Location = new System.Drawing.Point(0, 40);
            this.gridDatos.MultiSelect = false;
            this.gridDatos.Name = "gridDatos";
            this.gridDatos.NombreColumnaPrincipal = "mnsel";
            this.gridDatos.ReadOnly = true;
            this.gridDatos.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridDatos.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridDatos.RowTemplate.Height = 30;
            this.gridDatos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridDatos.Size = new System.Drawing.Size(1088, 165);
            this.gridDatos.StandardTab = true;
            this.gridDatos.TabIndex = 1;
            this.gridDatos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridDatos_CellDoubleClick);
            this.gridDatos.SelectionChanged += new System.EventHandler(this.grid_SelectionChanged);
            this.gridDatos.DoubleClick += new System.EventHandler(this.gridDatos_DoubleClick);
            this.gridDatos.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridDatos_MouseClick);
            // 
            // btnCobrar2
            // 
            this.btnCobrar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCobrar2.BackColor = System.Drawing.Color.Transparent;
            this.btnCobrar2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCobrar2.DibujarFoco = false;
            this.btnCobrar2.FlatAppearance.BorderSize = 0;
            this.btnCobrar2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCobrar2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCobrar2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCobrar2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCobrar2.ForeColor = System.Drawing.Color.White;
            this.btnCobrar2.Image = global::Comun.Properties.Resources.boton_cobrar;
            this.btnCobrar2.Location = new System.Drawing.Point(8, 123);
            this.btnCobrar2.Name = "btnCobrar2";
            this.btnCobrar2.Size = new System.Drawing.Size(24, 24);
            this.btnCobrar2.TabIndex = 4;
            this.btnCobrar2.ToolTip = "Cobrar";
            this.btnCobrar2.UseVisualStyleBackColor = false;
            this.btnCobrar2.Click += new System.EventHandler(this.btnCobrar_Click);
            // 
            // btnBajas2
            // 
            this.btnBajas2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBajas2.BackColor = System.Drawing.Color.Transparent;
            this.btnBajas2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBajas2.DibujarFoco = false;
            this.btnBajas2.FlatAppearance.BorderSize = 0;
            this.btnBajas2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBajas2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBajas2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajas2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajas2.ForeColor = System.Drawing.Color.White;
            this.btnBajas2.Image = global::Comun.Properties.Resources.btn_bajas;
            this.btnBajas2.Location = new System.Drawing.Point(8, 33);
            this.btnBajas2.Name = "btnBajas2";
            this.btnBajas2.Size = new System.Drawing.Size(24, 24);
            this.btnBajas2.TabIndex = 2;
            this.btnBajas2.ToolTip = "Baja";
            this.btnBajas2.UseVisualStyleBackColor = false;
            this.btnBajas2.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // btnAltas2
            // 
            this.btnAltas2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAltas2.BackColor = System.Drawing.Color.Transparent;
            this.btnAltas2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltas2.DibujarFoco = false;
            this.btnAltas2.FlatAppearance.BorderSize = 0;
            this.btnAltas2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAltas2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAltas2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltas2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltas2.ForeColor = System.Drawing.Color.White;
            this.btnAltas2.Image = global::Comun.Properties.Resources.btn_altas;
            this.btnAltas2.Location = new System.Drawing.Point(8, 3);
            this.btnAltas2.Name = "btnAltas2";
            this.btnAltas2.Size = new System.Drawing.Size(24, 24);
            this.btnAltas2.TabIndex = 1;
            this.btnAltas2.ToolTip = "Alta";
            this.btnAltas2.UseVisualStyleBackColor = false;
            this.btnAltas2.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // btnModificar2
            // 
            this.btnModificar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModificar2.BackColor = System.Drawing.Color.Transparent;
            this.btnModificar2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnModificar2.DibujarFoco = false;
            this.btnModificar2.FlatAppearance.BorderSize = 0;
            this.btnModificar2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnModificar2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnModificar2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificar2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificar2.ForeColor = System.Drawing.Color.White;
            this.btnModificar2.Image = global::Comun.Properties.Resources.btn_modificar;
            this.btnModificar2.Location = new System.Drawing.Point(8, 63);
            this.btnModificar2.Name = "btnModificar2";
            this.btnModificar2.Size = new System.Drawing.Size(24, 24);
            this.btnModificar2.TabIndex = 3;
            this.btnModificar2.ToolTip = "Modificar";
            this.btnModificar2.UseVisualStyleBackColor = false;
            this.btnModificar2.Click += new System.EventHandler(this.btnModificar2_Click);
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnSeleccionar);
            this.pnlBotones.Controls.Add(this.btnAltas);
            this.pnlBotones.Controls.Add(this.btnBajas);
            this.pnlBotones.Controls.Add(this.btnModificar);
            this.pnlBotones.Controls.Add(this.btnCobrar);
            this.pnlBotones.Controls.Add(this.btnImpagado);
            this.pnlBotones.Controls.Add(this.btnFacturarCobros);
            this.pnlBotones.Controls.Add(this.btnCorreo);
            this.pnlBotones.Controls.Add(this.btnWhatsapp);
            this.pnlBotones.Controls.Add(this.btnAdjuntos);
            this.pnlBotones.Controls.Add(this.btnImprimir);
            this.pnlBotones.Controls.Add(this.BtnExcel);
            this.pnlBotones.Controls.Add(this.btnOpciones);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotones.Location = new System.Drawing.Point(40, 0);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(100, 414);
            this.pnlBotones.TabIndex = 1;
            this.pnlBotones.Visible = false;
            // 
            // btnSeleccionar
            // 
            this.btnSeleccionar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSeleccionar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnSeleccionar.FlatAppearance.BorderSize = 0;
            this.btnSeleccionar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSeleccionar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnSeleccionar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSeleccionar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSeleccionar.ForeColor = System.Drawing.Color.White;
            this.btnSeleccionar.Location = new System.Drawing.Point(5, 5);
            this.btnSeleccionar.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.btnSeleccionar.Name = "btnSeleccionar";
            this.btnSeleccionar.Size = new System.Drawing.Size(90, 40);
            this.btnSeleccionar.TabIndex = 1;
            this.btnSeleccionar.Text = "&Seleccionar";
            this.btnSeleccionar.UseVisualStyleBackColor = true;
            this.btnSeleccionar.Visible = false;
            this.btnSeleccionar.Click += new System.EventHandler(this.btnSeleccionar_Click);
            // 
            // btnAltas
            // 
            this.btnAltas.AllButtonAsSplitRegion = false;
            this.btnAltas.AllowDrop = true;
            this.btnAltas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAltas.ContextMenuStrip = this.menuAlta;
            this.btnAltas.FlatAppearance.BorderSize = 0;
            this.btnAltas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAltas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAltas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltas.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltas.ForeColor = System.Drawing.Color.White;
            this.btnAltas.Image = null;
            this.btnAltas.Location = new System.Drawing.Point(5, 50);
            this.btnAltas.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.btnAltas.Name = "btnAltas";
            this.btnAltas.Size = new System.Drawing.Size(90, 40);
            this.btnAltas.SplitMenuStrip = this.menuAlta;
            this.btnAltas.TabIndex = 2;
            this.btnAltas.Text = "Alta";
            this.btnAltas.UseVisualStyleBackColor = false;
            this.btnAltas.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // menuAlta
            // 
            this.menuAlta.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.altaToolStripMenuItem,
            this.altaPeriódicaToolStripMenuItem});
            this.menuAlta.Name = "menuAlta";
            this.menuAlta.Size = new System.Drawing.Size(124, 48);
            // 
            // altaToolStripMenuItem
            // 
            this.altaToolStripMenuItem.Name = "altaToolStripMenuItem";
            this.altaToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.altaToolStripMenuItem.Text = "Cobro";
            this.altaToolStripMenuItem.Click += new System.EventHandler(this.altaToolStripMenuItem_Click);
            // 
            // altaPeriódicaToolStripMenuItem
            // 
            this.altaPeriódicaToolStripMenuItem.Name = "altaPeriódicaToolStripMenuItem";
            this.altaPeriódicaToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.altaPeriódicaToolStripMenuItem.Text = "Periódica";
            this.altaPeriódicaToolStripMenuItem.Click += new System.EventHandler(this.altaPeriódicaToolStripMenuItem_Click);
            // 
            // btnBajas
            // 
            this.btnBajas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBajas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnBajas.FlatAppearance.BorderSize = 0;
            this.btnBajas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnBajas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnBajas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajas.ForeColor = System.Drawing.Color.White;
            this.btnBajas.Location = new System.Drawing.Point(5, 95);
            this.btnBajas.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.btnBajas.Name = "btnBajas";
            this.btnBajas.Size = new System.Drawing.Size(90, 40);
            this.btnBajas.TabIndex = 3;
            this.btnBajas.Text = "&Baja";
            this.btnBajas.UseVisualStyleBackColor = true;
            this.btnBajas.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModificar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnModificar.FlatAppearance.BorderSize = 0;
            this.btnModificar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnModificar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnModificar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificar.ForeColor = System.Drawing.Color.White;
            this.btnModificar.Location = new System.Drawing.Point(5, 140);
            this.btnModificar.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(90, 40);
            this.btnModificar.TabIndex = 4;
            this.btnModificar.Text = "&Modificar";
            this.btnModificar.UseVisualStyleBackColor = true;
            this.btnModificar.Click += new System.EventHandler(this.btnModificar2_Click);
            // 
            // btnCobrar
            // 
            this.btnCobrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCobrar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCobrar.FlatAppearance.BorderSize = 0;
            this.btnCobrar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCobrar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCobrar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCobrar.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCobrar.ForeColor = System.Drawing.Color.White;
            this.btnCobrar.Location = new System.Drawing.Point(5, 185);
            this.btnCobrar.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.btnCobrar.Name = "btnCobrar";
            this.btnCobrar.Size = new System.Drawing.Size(95, 40);
            this.btnCobrar.TabIndex = 5;
            this.btnCobrar.Text = "Pendiente/Cobrado";
            this.btnCobrar.UseVisualStyleBackColor = true;
            this.btnCobrar.Click += new System.EventHandler(this.btnCobrar_Click);
            // 
            // btnImpagado
            // 
            this.btnImpagado.AllButtonAsSplitRegion = false;
            this.btnImpagado.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnImpagado.ContextMenuStrip = this.mnuImpagados;
            this.btnImpagado.FlatAppearance.BorderSize = 0;
            this.btnImpagado.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnImpagado.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnImpagado.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImpagado.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImpagado.ForeColor = System.Drawing.Color.White;
            this.btnImpagado.Image = null;
            this.btnImpagado.Location = new System.Drawing.Point(5, 230);
            this.btnImpagado.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.btnImpagado.Name = "btnImpagado";
            this.btnImpagado.Size = new System.Drawing.Size(90, 40);
            this.btnImpagado.SplitMenuStrip = this.mnuImpagados;
            this.btnImpagado.TabIndex = 6;
            this.btnImpagado.Text = PREVCOBROS_ESTADOIMPAGADO;
            this.btnImpagado.UseVisualStyleBackColor = false;
            this.btnImpagado.Click += new System.EventHandler(this.btnImpagado_Click_1);
            // 
            // mnuImpagados
            // 
            this.mnuImpagados.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.marcarDesmarcarImpagadoToolStripMenuItem,
            this.cambiarEstadoImpagadoToolStripMenuItem});
            this.mnuImpagados.Name = "mnuImpagados";
            this.mnuImpagados.Size = new System.Drawing.Size(230, 48);
            // 
            // marcarDesmarcarImpagadoToolStripMenuItem
            // 
            this.marcarDesmarcarImpagadoToolStripMenuItem.Name = "marcarDesmarcarImpagadoToolStripMenuItem";
            this.marcarDesmarcarImpagadoToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.marcarDesmarcarImpagadoToolStripMenuItem.Text = "Marcar/Desmarcar Impagado";
            this.marcarDesmarcarImpagadoToolStripMenuItem.Click += new System.EventHandler(this.marcarDesmarcarImpagadoToolStripMenuItem_Click);
            // 
            // cambiarEstadoImpagadoToolStripMenuItem
            // 
            this.cambiarEstadoImpagadoToolStripMenuItem.Name = "cambiarEstadoImpagadoToolStripMenuItem";
            this.cambiarEstadoImpagadoToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.cambiarEstadoImpagadoToolStripMenuItem.Text = "Cambiar Estado Impagado";
            this.cambiarEstadoImpagadoToolStripMenuItem.Click += new System.EventHandler(this.cambiarEstadoImpagadoToolStripMenuItem_Click);
            // 
            // btnFacturarCobros
            // 
            this.btnFacturarCobros.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFacturarCobros.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnFacturarCobros.FlatAppearance.BorderSize = 0;
            this.btnFacturarCobros.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnFacturarCobros.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnFacturarCobros.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFacturarCobros.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFacturarCobros.ForeColor = System.Drawing.Color.White;
            this.btnFacturarCobros.Location = new System.Drawing.Point(5, 275);
            this.btnFacturarCobros.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.btnFacturarCobros.Name = "btnFacturarCobros";
            this.btnFacturarCobros.Size = new System.Drawing.Size(90, 40);
            this.btnFacturarCobros.TabIndex = 7;
            this.btnFacturarCobros.Text = "Facturar";
            this.btnFacturarCobros.UseVisualStyleBackColor = true;
            this.btnFacturarCobros.Click += new System.EventHandler(this.btnFacturarCobros_Click);
            // 
            // btnCorreo
            // 
            this.btnCorreo.AllButtonAsSplitRegion = true;
            this.btnCorreo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCorreo.ContextMenuStrip = this.mnuCorreo;
            this.btnCorreo.FlatAppearance.BorderSize = 0;
            this.btnCorreo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCorreo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCorreo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCorreo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCorreo.ForeColor = System.Drawing.Color.White;
            this.btnCorreo.Image = null;
            this.btnCorreo.Location = new System.Drawing.Point(5, 320);
            this.btnCorreo.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.btnCorreo.Name = "btnCorreo";
            this.btnCorreo.Size = new System.Drawing.Size(90, 40);
            this.btnCorreo.SplitMenuStrip = this.mnuCorreo;
            this.btnCorreo.TabIndex = 8;
            this.btnCorreo.Text = "Correo";
            this.btnCorreo.UseVisualStyleBackColor = false;
            // 
            // mnuCorreo
            // 
            this.mnuCorreo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCorreoNuevo,
            this.mnuCorreoPlantilla,
            this.mnuCorreoSep,
            this.mnuCorreoValoracion,
            this.mnuCorreoSep2,
            this.mnuCorreoInterno,
            this.toolStripSeparator5,
            this.mnuVideollamada});
            this.mnuCorreo.Name = "mnuCorreo";
            this.mnuCorreo.Size = new System.Drawing.Size(160, 132);
            // 
            // mnuCorreoNuevo
            // 
            this.mnuCorreoNuevo.Name = "mnuCorreoNuevo";
            this.mnuCorreoNuevo.Size = new System.Drawing.Size(159, 22);
            this.mnuCorreoNuevo.Text = "Nuevo";
            this.mnuCorreoNuevo.Click += new System.EventHandler(this.menuCorreoNuevo_Click);
            // 
            // mnuCorreoPlantilla
            // 
            this.mnuCorreoPlantilla.Name = "mnuCorreoPlantilla";
            this.mnuCorreoPlantilla.Size = new System.Drawing.Size(159, 22);
            this.mnuCorreoPlantilla.Text = "Con Plantilla";
            this.mnuCorreoPlantilla.Click += new System.EventHandler(this.menuCorreoPlantilla_Click);
            // 
            // mnuCorreoSep
            // 
            this.mnuCorreoSep.Name = "mnuCorreoSep";
            this.mnuCorreoSep.Size = new System.Drawing.Size(156, 6);
            // 
            // mnuCorreoValoracion
            // 
            this.mnuCorreoValoracion.Name = "mnuCorreoValoracion";
            this.mnuCorreoValoracion.Size = new System.Drawing.Size(159, 22);
            this.mnuCorreoValoracion.Text = "Valoración";
            this.mnuCorreoValoracion.Click += new System.EventHandler(this.mnuCorreoValoracion_Click);
            // 
            // mnuCorreoSep2
            // 
            this.mnuCorreoSep2.Name = "mnuCorreoSep2";
            this.mnuCorreoSep2.Size = new System.Drawing.Size(156, 6);
            // 
            // mnuCorreoInterno
            // 
            this.mnuCorreoInterno.Name = "mnuCorreoInterno";
            this.mnuCorreoInterno.Size = new System.Drawing.Size(159, 22);
            this.mnuCorreoInterno.Text = "Mensaje Interno";
            this.mnuCorreoInterno.Click += new System.EventHandler(this.mnuCorreoInterno_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(156, 6);
            // 
            // mnuVideollamada
            // 
            this.mnuVideollamada.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVideoZoom});
            this.mnuVideollamada.Name = "mnuVideollamada";
            this.mnuVideollamada.Size = new System.Drawing.Size(159, 22);
            this.mnuVideollamada.Text = "Videollamada";
            // 
            // mnuVideoZoom
            // 
            this.mnuVideoZoom.Name = "mnuVideoZoom";
            this.mnuVideoZoom.Size = new System.Drawing.Size(106, 22);
            this.mnuVideoZoom.Text = "Zoom";
            this.mnuVideoZoom.Click += new System.EventHandler(this.mnuVideoZoom_Click);
            // 
            // btnWhatsapp
            // 
            this.btnWhatsapp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWhatsapp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnWhatsapp.FlatAppearance.BorderSize = 0;
            this.btnWhatsapp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnWhatsapp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnWhatsapp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWhatsapp.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnWhatsapp.ForeColor = System.Drawing.Color.White;
            this.btnWhatsapp.Location = new System.Drawing.Point(5, 365);
            this.btnWhatsapp.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.btnWhatsapp.Name = "btnWhatsapp";
            this.btnWhatsapp.Size = new System.Drawing.Size(90, 40);
            this.btnWhatsapp.TabIndex = 9;
            this.btnWhatsapp.Text = "Whatsapp";
            this.btnWhatsapp.UseVisualStyleBackColor = true;
            this.btnWhatsapp.Click += new System.EventHandler(this.btnWhatsapp_Click);
            // 
            // btnAdjuntos
            // 
            this.btnAdjuntos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdjuntos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAdjuntos.FlatAppearance.BorderSize = 0;
            this.btnAdjuntos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAdjuntos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAdjuntos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdjuntos.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdjuntos.ForeColor = System.Drawing.Color.White;
            this.btnAdjuntos.Location = new System.Drawing.Point(5, 410);
            this.btnAdjuntos.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.btnAdjuntos.Name = "btnAdjuntos";
            this.btnAdjuntos.Size = new System.Drawing.Size(90, 40);
            this.btnAdjuntos.TabIndex = 10;
            this.btnAdjuntos.Text = "A&djuntos";
            this.btnAdjuntos.UseVisualStyleBackColor = true;
            this.btnAdjuntos.Click += new System.EventHandler(this.btnAdjuntos_Click);
            // 
            // btnImprimir
            // 
            this.btnImprimir.AllButtonAsSplitRegion = true;
            this.btnImprimir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnImprimir.ContextMenuStrip = this.menuImprimirPlant;
            this.btnImprimir.FlatAppearance.BorderSize = 0;
            this.btnImprimir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnImprimir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnImprimir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImprimir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImprimir.ForeColor = System.Drawing.Color.White;
            this.btnImprimir.Image = null;
            this.btnImprimir.Location = new System.Drawing.Point(5, 455);
            this.btnImprimir.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(90, 40);
            this.btnImprimir.SplitMenuStrip = this.menuImprimirPlant;
            this.btnImprimir.TabIndex = 11;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = false;
            // 
            // menuImprimirPlant
            // 
            this.menuImprimirPlant.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuImprimirPlantWord,
            this.menuImprimirPlantPDF,
            this.wacomToolStripMenuItem});
            this.menuImprimirPlant.Name = "menuImprimirPlant";
            this.menuImprimirPlant.Size = new System.Drawing.Size(116, 70);
            // 
            // menuImprimirPlantWord
            // 
            this.menuImprimirPlantWord.Name = "menuImprimirPlantWord";
            this.menuImprimirPlantWord.Size = new System.Drawing.Size(115, 22);
            this.menuImprimirPlantWord.Text = "Word";
            this.menuImprimirPlantWord.Click += new System.EventHandler(this.menuImprimirPlantWord_Click);
            // 
            // menuImprimirPlantPDF
            // 
            this.menuImprimirPlantPDF.Name = "menuImprimirPlantPDF";
            this.menuImprimirPlantPDF.Size = new System.Drawing.Size(115, 22);
            this.menuImprimirPlantPDF.Text = "PDF";
            this.menuImprimirPlantPDF.Click += new System.EventHandler(this.menuImprimirPlantPDF_Click);
            // 
            // wacomToolStripMenuItem
            // 
            this.wacomToolStripMenuItem.Name = "wacomToolStripMenuItem";
            this.wacomToolStripMenuItem.Size = new System.Drawing.Size(115, 22);
            this.wacomToolStripMenuItem.Text = "Wacom";
            this.wacomToolStripMenuItem.Click += new System.EventHandler(this.wacomToolStripMenuItem_Click);
            // 
            // BtnExcel
            // 
            this.BtnExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnExcel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.BtnExcel.FlatAppearance.BorderSize = 0;
            this.BtnExcel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.BtnExcel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.BtnExcel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnExcel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnExcel.ForeColor = System.Drawing.Color.White;
            this.BtnExcel.Location = new System.Drawing.Point(5, 500);
            this.BtnExcel.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.BtnExcel.Name = "BtnExcel";
            this.BtnExcel.Size = new System.Drawing.Size(90, 40);
            this.BtnExcel.TabIndex = 12;
            this.BtnExcel.Text = "&Excel";
            this.BtnExcel.UseVisualStyleBackColor = true;
            this.BtnExcel.Click += new System.EventHandler(this.mnuExcel_Click);
            // 
            // btnOpciones
            // 
            this.btnOpciones.AllButtonAsSplitRegion = true;
            this.btnOpciones.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnOpciones.ContextMenuStrip = this.mnuOpciones;
            this.btnOpciones.FlatAppearance.BorderSize = 0;
            this.btnOpciones.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnOpciones.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnOpciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpciones.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOpciones.ForeColor = System.Drawing.Color.White;
            this.btnOpciones.Image = null;
            this.btnOpciones.Location = new System.Drawing.Point(5, 545);
            this.btnOpciones.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.btnOpciones.Name = "btnOpciones";
            this.btnOpciones.Size = new System.Drawing.Size(90, 40);
            this.btnOpciones.SplitMenuStrip = this.mnuOpciones;
            this.btnOpciones.TabIndex = 13;
            this.btnOpciones.Text = "&Opciones";
            this.btnOpciones.UseVisualStyleBackColor = false;
            this.btnOpciones.Visible = false;
            // 
            // mnuOpciones
            // 
            this.mnuOpciones.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExcel,
            this.mnuCobrarConTarjeta});
            this.mnuOpciones.Name = "mnuOpciones";
            this.mnuOpciones.Size = new System.Drawing.Size(172, 48);
            // 
            // mnuExcel
            // 
            this.mnuExcel.Name = "mnuExcel";
            this.mnuExcel.Size = new System.Drawing.Size(171, 22);
            this.mnuExcel.Text = "&Exportar a Excel";
            this.mnuExcel.Click += new System.EventHandler(this.mnuExcel_Click);
            // 
            // mnuCobrarConTarjeta
            // 
            this.mnuCobrarConTarjeta.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCobrarTarjetaCorreo,
            this.mnuCobrarTarjetaWhatsApp});
            this.mnuCobrarConTarjeta.Name = "mnuCobrarConTarjeta";
            this.mnuCobrarConTarjeta.Size = new System.Drawing.Size(171, 22);
            this.mnuCobrarConTarjeta.Text = "Cobrar con Tarjeta";
            // 
            // mnuCobrarTarjetaCorreo
            // 
            this.mnuCobrarTarjetaCorreo.Name = "mnuCobrarTarjetaCorreo";
            this.mnuCobrarTarjetaCorreo.Size = new System.Drawing.Size(129, 22);
            this.mnuCobrarTarjetaCorreo.Text = "Correo";
            this.mnuCobrarTarjetaCorreo.Click += new System.EventHandler(this.mnuCobrarTarjetaCorreo_Click);
            // 
            // mnuCobrarTarjetaWhatsApp
            // 
            this.mnuCobrarTarjetaWhatsApp.Name = "mnuCobrarTarjetaWhatsApp";
            this.mnuCobrarTarjetaWhatsApp.Size = new System.Drawing.Size(129, 22);
            this.mnuCobrarTarjetaWhatsApp.Text = "WhatsApp";
            this.mnuCobrarTarjetaWhatsApp.Click += new System.EventHandler(this.mnuCobrarTarjetaWhatsApp_Click);
            // 
            // menuActuacion
            // 
            this.menuActuacion.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuActuacionRapida,
            this.menuActuacionCompleta});
            this.menuActuacion.Name = "menuActuacion";
            this.menuActuacion.Size = new System.Drawing.Size(127, 48);
            // 
            // menuActuacionRapida
            // 
            this.menuActuacionRapida.Name = "menuActuacionRapida";
            this.menuActuacionRapida.Size = new System.Drawing.Size(126, 22);
            this.menuActuacionRapida.Text = "Rápida";
            this.menuActuacionRapida.Click += new System.EventHandler(this.menuActuacionRapida_Click);
            // 
            // menuActuacionCompleta
            // 
            this.menuActuacionCompleta.Name = "menuActuacionCompleta";
            this.menuActuacionCompleta.Size = new System.Drawing.Size(126, 22);
            this.menuActuacionCompleta.Text = "Completa";
            this.menuActuacionCompleta.Click += new System.EventHandler(this.menuActuacionCompleta_Click);
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.AutoScroll = true;
            this.pnlBotonera.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonera.Controls.Add(this.pnlBotones);
            this.pnlBotonera.Controls.Add(this.pnlBotonesImg);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotonera.Location = new System.Drawing.Point(1088, 0);
            this.pnlBotonera.MinimumSize = new System.Drawing.Size(40, 0);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(108, 431);
            this.pnlBotonera.TabIndex = 19;
            // 
            // pnlBotonesImg
            // 
            this.pnlBotonesImg.AutoSize = true;
            this.pnlBotonesImg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonesImg.Controls.Add(this.btnAltas2);
            this.pnlBotonesImg.Controls.Add(this.btnBajas2);
            this.pnlBotonesImg.Controls.Add(this.btnModificar2);
            this.pnlBotonesImg.Controls.Add(this.btnAdjuntos2);
            this.pnlBotonesImg.Controls.Add(this.btnCobrar2);
            this.pnlBotonesImg.Controls.Add(this.BtnImpagado2);
            this.pnlBotonesImg.Controls.Add(this.btnTraspasar2);
            this.pnlBotonesImg.Controls.Add(this.btnDiario2);
            this.pnlBotonesImg.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlBotonesImg.Location = new System.Drawing.Point(0, 0);
            this.pnlBotonesImg.MinimumSize = new System.Drawing.Size(33, 100);
            this.pnlBotonesImg.Name = "pnlBotonesImg";
            this.pnlBotonesImg.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.pnlBotonesImg.Size = new System.Drawing.Size(40, 240);
            this.pnlBotonesImg.TabIndex = 15;
            this.pnlBotonesImg.Visible = false;
            // 
            // btnAdjuntos2
            // 
            this.btnAdjuntos2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdjuntos2.BackColor = System.Drawing.Color.Transparent;
            this.btnAdjuntos2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAdjuntos2.DibujarFoco = false;
            this.btnAdjuntos2.FlatAppearance.BorderSize = 0;
            this.btnAdjuntos2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAdjuntos2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAdjuntos2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdjuntos2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdjuntos2.ForeColor = System.Drawing.Color.White;
            this.btnAdjuntos2.Image = global::Comun.Properties.Resources.btn_adjuntos;
            this.btnAdjuntos2.Location = new System.Drawing.Point(8, 93);
            this.btnAdjuntos2.Name = "btnAdjuntos2";
            this.btnAdjuntos2.Size = new System.Drawing.Size(24, 24);
            this.btnAdjuntos2.TabIndex = 17;
            this.btnAdjuntos2.UseVisualStyleBackColor = false;
            this.btnAdjuntos2.Click += new System.EventHandler(this.btnAdjuntos_Click);
            // 
            // BtnImpagado2
            // 
            this.BtnImpagado2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnImpagado2.BackColor = System.Drawing.Color.Transparent;
            this.BtnImpagado2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnImpagado2.DibujarFoco = false;
            this.BtnImpagado2.FlatAppearance.BorderSize = 0;
            this.BtnImpagado2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.BtnImpagado2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.BtnImpagado2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnImpagado2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnImpagado2.ForeColor = System.Drawing.Color.White;
            this.BtnImpagado2.Image = ((System.Drawing.Image)(resources.GetObject("BtnImpagado2.Image")));
            this.BtnImpagado2.Location = new System.Drawing.Point(8, 153);
            this.BtnImpagado2.Name = "BtnImpagado2";
            this.BtnImpagado2.Size = new System.Drawing.Size(24, 24);
            this.BtnImpagado2.TabIndex = 16;
            this.BtnImpagado2.ToolTip = PREVCOBROS_ESTADOIMPAGADO;
            this.BtnImpagado2.UseVisualStyleBackColor = false;
            this.BtnImpagado2.Click += new System.EventHandler(this.BtnImpagado2_Click);
            // 
            // btnTraspasar2
            // 
            this.btnTraspasar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTraspasar2.BackColor = System.Drawing.Color.Transparent;
            this.btnTraspasar2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTraspasar2.DibujarFoco = false;
            this.btnTraspasar2.FlatAppearance.BorderSize = 0;
            this.btnTraspasar2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnTraspasar2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnTraspasar2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTraspasar2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTraspasar2.ForeColor = System.Drawing.Color.White;
            this.btnTraspasar2.Image = global::Comun.Properties.Resources.Importar_Doc;
            this.btnTraspasar2.Location = new System.Drawing.Point(8, 183);
            this.btnTraspasar2.Name = "btnTraspasar2";
            this.btnTraspasar2.Size = new System.Drawing.Size(24, 24);
            this.btnTraspasar2.TabIndex = 5;
            this.btnTraspasar2.ToolTip = "Traspasar a otra factura";
            this.btnTraspasar2.UseVisualStyleBackColor = false;
            this.btnTraspasar2.Click += new System.EventHandler(this.btnTraspasar2_Click);
            // 
            // btnDiario2
            // 
            this.btnDiario2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDiario2.BackColor = System.Drawing.Color.Transparent;
            this.btnDiario2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDiario2.DibujarFoco = false;
            this.btnDiario2.FlatAppearance.BorderSize = 0;
            this.btnDiario2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDiario2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDiario2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDiario2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDiario2.ForeColor = System.Drawing.Color.White;
            this.btnDiario2.Image = ((System.Drawing.Image)(resources.GetObject("btnDiario2.Image")));
            this.btnDiario2.Location = new System.Drawing.Point(8, 213);
            this.btnDiario2.Name = "btnDiario2";
            this.btnDiario2.Size = new System.Drawing.Size(24, 24);
            this.btnDiario2.TabIndex = 16;
            this.btnDiario2.ToolTip = "Enviar a diario";
            this.btnDiario2.UseVisualStyleBackColor = false;
            this.btnDiario2.Click += new System.EventHandler(this.btnDiario2_Click);
            // 
            // pnlTotales
            // 
            this.pnlTotales.Controls.Add(this.pnlIndicadoresPie);
            this.pnlTotales.Controls.Add(this.pnlBordeGris);
            this.pnlTotales.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTotales.Location = new System.Drawing.Point(0, 396);
            this.pnlTotales.Name = "pnlTotales";
            this.pnlTotales.Size = new System.Drawing.Size(1088, 35);
            this.pnlTotales.TabIndex = 2;
            // 
            // pnlIndicadoresPie
            // 
            this.pnlIndicadoresPie._OrientacionHorizontal = true;
            this.pnlIndicadoresPie.BackColor = System.Drawing.Color.White;
            this.pnlIndicadoresPie.CheckNombre = false;
            this.pnlIndicadoresPie.Direccion = Comun.Clientes.Paneles.pnlIndicadoresPie.EDireccion.IzquierdaADerecha;
            this.pnlIndicadoresPie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIndicadoresPie.Location = new System.Drawing.Point(0, 1);
            this.pnlIndicadoresPie.MostrarBordes = false;
            this.pnlIndicadoresPie.Name = "pnlIndicadoresPie";
            this.pnlIndicadoresPie.OrientacionHorizontal = true;
            this.pnlIndicadoresPie.Size = new System.Drawing.Size(1088, 34);
            this.pnlIndicadoresPie.TabIndex = 1;
            // 
            // pnlBordeGris
            // 
            this.pnlBordeGris.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.pnlBordeGris.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBordeGris.Location = new System.Drawing.Point(0, 0);
            this.pnlBordeGris.Name = "pnlBordeGris";
            this.pnlBordeGris.Size = new System.Drawing.Size(1088, 1);
            this.pnlBordeGris.TabIndex = 7;
            // 
            // pnlBuscador
            // 
            this.pnlBuscador.AutoSize = true;
            this.pnlBuscador.Controls.Add(this.pnlFiltro);
            this.pnlBuscador.Controls.Add(this.pnlOpciones);
            this.pnlBuscador.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBuscador.Location = new System.Drawing.Point(0, 0);
            this.pnlBuscador.MinimumSize = new System.Drawing.Size(730, 35);
            this.pnlBuscador.Name = "pnlBuscador";
            this.pnlBuscador.Size = new System.Drawing.Size(1088, 40);
            this.pnlBuscador.TabIndex = 0;
            this.pnlBuscador.Visible = false;
            // 
            // pnlFiltro
            // 
            this.pnlFiltro.AutoSize = true;
            this.pnlFiltro.ClaveFiltro = null;
            this.pnlFiltro.ClaveRegistro = null;
            this.pnlFiltro.Diseño = Comun.pnlFiltro.EDiseño.Compacto;
            this.pnlFiltro.EtiquetaFiltroConsultaAdicional = null;
            this.pnlFiltro.FiltroFechaCampo = null;
            this.pnlFiltro.FiltroFechasFuturas = true;
            this.pnlFiltro.FiltroPersonalizable = true;
            this.pnlFiltro.FiltrosBuscar = null;
            this.pnlFiltro.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltro.FiltrosConsulta = null;
            this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltro.FiltrosFecha = null;
            this.pnlFiltro.GrupoCambiado = false;
            this.pnlFiltro.Instancia = null;
            this.pnlFiltro.ListaFiltroConsultaAdicional = null;
            this.pnlFiltro.Location = new System.Drawing.Point(0, 2);
            this.pnlFiltro.MaxFiltros = 3;
            this.pnlFiltro.MinimumSize = new System.Drawing.Size(732, 35);
            this.pnlFiltro.Name = "pnlFiltro";
            this.pnlFiltro.NumEmpresa = 0;
            this.pnlFiltro.OcultarPeriodosFuturos = false;
            this.pnlFiltro.Operador = null;
            this.pnlFiltro.PersonalizarModoFiltro = true;
            this.pnlFiltro.Size = new System.Drawing.Size(934, 35);
            this.pnlFiltro.SubClaveFiltro = null;
            this.pnlFiltro.TabIndex = 3;
            this.pnlFiltro.FiltroCambiado += new Comun.pnlFiltro.FiltroCambiadoHandler(this.pnlFiltro_FiltroCambiado);
            // 
            // pnlOpciones
            // 
            this.pnlOpciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlOpciones.Controls.Add(this.btnConfiguracion);
            this.pnlOpciones.Controls.Add(this.btnActualizar);
            this.pnlOpciones.Controls.Add(this.btnSeleccionMultiple);
            this.pnlOpciones.Controls.Add(this.btnRejillaPestañas);
            this.pnlOpciones.Controls.Add(this.btnSoloRejilla);
            this.pnlOpciones.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlOpciones.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlOpciones.Location = new System.Drawing.Point(938, 0);
            this.pnlOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.pnlOpciones.Name = "pnlOpciones";
            this.pnlOpciones.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.pnlOpciones.Size = new System.Drawing.Size(150, 40);
            this.pnlOpciones.TabIndex = 2;
            this.pnlOpciones.Visible = false;
            // 
            // btnConfiguracion
            // 
            this.btnConfiguracion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfiguracion.Location = new System.Drawing.Point(121, 5);
            this.btnConfiguracion.Margin = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.btnConfiguracion.Name = "btnConfiguracion";
            this.btnConfiguracion.Size = new System.Drawing.Size(24, 25);
            this.btnConfiguracion.TabIndex = 8;
            this.btnConfiguracion.TabStop = false;
            this.toolTip1.SetToolTip(this.btnConfiguracion, "Configuracion");
            this.btnConfiguracion.Visible = false;
            this.btnConfiguracion.Click += new System.EventHandler(this.btnConfiguracion_Click);
            // 
            // btnActualizar
            // 
            this.btnActualizar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnActualizar.Location = new System.Drawing.Point(92, 5);
            this.btnActualizar.Margin = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.btnActualizar.Name = "btnActualizar";
            this.btnActualizar.Size = new System.Drawing.Size(24, 25);
            this.btnActualizar.TabIndex = 9;
            this.btnActualizar.TabStop = false;
            this.toolTip1.SetToolTip(this.btnActualizar, "Refrescar");
            this.btnActualizar.Click += new System.EventHandler(this.btnActualizar_Click);
            // 
            // btnSeleccionMultiple
            // 
            this.btnSeleccionMultiple.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSeleccionMultiple.Location = new System.Drawing.Point(64, 5);
            this.btnSeleccionMultiple.Margin = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.btnSeleccionMultiple.Name = "btnSeleccionMultiple";
            this.btnSeleccionMultiple.Size = new System.Drawing.Size(23, 25);
            this.btnSeleccionMultiple.TabIndex = 7;
            this.btnSeleccionMultiple.TabStop = false;
            this.toolTip1.SetToolTip(this.btnSeleccionMultiple, "Vista Selección múltiple");
            this.btnSeleccionMultiple.Click += new System.EventHandler(this.btnSeleccionMultiple_Click);
            // 
            // btnRejillaPestañas
            // 
            this.btnRejillaPestañas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRejillaPestañas.Location = new System.Drawing.Point(36, 5);
            this.btnRejillaPestañas.Margin = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.btnRejillaPestañas.Name = "btnRejillaPestañas";
            this.btnRejillaPestañas.Size = new System.Drawing.Size(23, 25);
            this.btnRejillaPestañas.TabIndex = 3;
            this.btnRejillaPestañas.TabStop = false;
            this.toolTip1.SetToolTip(this.btnRejillaPestañas, "Vista Listado + Pestañas");
            this.btnRejillaPestañas.Click += new System.EventHandler(this.btnRejillaPestañas_Click);
            // 
            // btnSoloRejilla
            // 
            this.btnSoloRejilla.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSoloRejilla.Location = new System.Drawing.Point(8, 5);
            this.btnSoloRejilla.Margin = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.btnSoloRejilla.Name = "btnSoloRejilla";
            this.btnSoloRejilla.Size = new System.Drawing.Size(23, 25);
            this.btnSoloRejilla.TabIndex = 4;
            this.btnSoloRejilla.TabStop = false;
            this.toolTip1.SetToolTip(this.btnSoloRejilla, "Vista Listado");
            this.btnSoloRejilla.Click += new System.EventHandler(this.btnSoloRejilla_Click);
            // 
            // split
            // 
            this.split.ClaveRegistro = null;
            this.split.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split.Location = new System.Drawing.Point(0, 0);
            this.split.Name = "split";
            this.split.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // split.Panel1
            // 
            this.split.Panel1.AutoScroll = true;
            this.split.Panel1.Controls.Add(this.gridDatos);
            this.split.Panel1.Controls.Add(this.pnlBuscador);
            // 
            // split.Panel2
            // 
            this.split.Panel2.Controls.Add(this.tabPestañas);
            this.split.PosicionPanel2 = Controles.IxraLix.MNSplitContainer.EPosicionPanel2.Abajo;
            this.split.Size = new System.Drawing.Size(1088, 396);
            this.split.SplitterDistance = 205;
            this.split.TabIndex = 0;
            // 
            // tabPestañas
            // 
            this.tabPestañas.AllowDrop = true;
            this.tabPestañas.Appearance.BackColor = System.Drawing.Color.White;
            this.tabPestañas.Appearance.Options.UseBackColor = true;
            this.tabPestañas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPestañas.Location = new System.Drawing.Point(0, 0);
            this.tabPestañas.LookAndFeel.SkinName = "WelleToBotones";
            this.tabPestañas.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabPestañas.Name = "tabPestañas";
            this.tabPestañas.SelectedTabPage = this.tabNotas;
            this.tabPestañas.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.tabPestañas.Size = new System.Drawing.Size(1088, 187);
            this.tabPestañas.TabIndex = 0;
            this.tabPestañas.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabNotas,
            this.tabConceptos});
            this.tabPestañas.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabPestañas_SelectedPageChanged);
            // 
            // tabNotas
            // 
            this.tabNotas.Appearance.PageClient.BackColor = System.Drawing.Color.White;
            this.tabNotas.Appearance.PageClient.Options.UseBackColor = true;
            this.tabNotas.Controls.Add(this.pnlNotas);
            this.tabNotas.Name = "tabNotas";
            this.tabNotas.Size = new System.Drawing.Size(1088, 157);
            this.tabNotas.Text = "Notas";
            this.tabNotas.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlNotas
            // 
            this.pnlNotas.BackColor = System.Drawing.Color.White;
            this.pnlNotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNotas.GuardarComoTextoPlano = false;
            this.pnlNotas.Location = new System.Drawing.Point(0, 0);
            this.pnlNotas.ModoEscritura = false;
            this.pnlNotas.MostrarBarraHerramientas = false;
            this.pnlNotas.Name = "pnlNotas";
            this.pnlNotas.Size = new System.Drawing.Size(1088, 157);
            this.pnlNotas.TabIndex = 1;
            // 
            // tabConceptos
            // 
            this.tabConceptos.Controls.Add(this.pnlConceptos);
            this.tabConceptos.Name = "tabConceptos";
            this.tabConceptos.Size = new System.Drawing.Size(1088, 157);
            this.tabConceptos.Text = "Conceptos";
            this.tabConceptos.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlConceptos
            // 
            this.pnlConceptos.cliente = null;
            this.pnlConceptos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlConceptos.FechaAntiguaConcepto = new System.DateTime(2019, 11, 8, 0, 0, 0, 0);
            this.pnlConceptos.FechaCambiadaConcepto = false;
            this.pnlConceptos.Location = new System.Drawing.Point(0, 0);
            this.pnlConceptos.MostrarBotonesGrid = false;
            this.pnlConceptos.MostrarBuscador = true;
            this.pnlConceptos.Name = "pnlConceptos";
            this.pnlConceptos.Size = new System.Drawing.Size(1088, 157);
            this.pnlConceptos.TabIndex = 1;
            // 
            // menuContextual
            // 
            this.menuContextual.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.irAToolStripMenuItem,
            this.toolStripSeparator1,
            this.mnuFacturarNoFacturarCobro,
            this.mnuDividirPrevCobro,
            this.toolStripSeparator3,
            this.mnuCopiarPrevisionOtroAnho,
            this.mnuCopiarPrevisionEnBloque,
            this.toolStripSeparator4,
            this.enviarSMSToolStripMenuItem,
            this.toolStripSeparator2,
            this.depurarToolStripMenuItem,
            this.toolStripSeparatorDiario,
            this.mnEnviarADiario});
            this.menuContextual.Name = "menuContextual";
            this.menuContextual.Size = new System.Drawing.Size(379, 232);
            this.menuContextual.Opening += new System.ComponentModel.CancelEventHandler(this.menuContextual_Opening);
            // 
            // irAToolStripMenuItem
            // 
            this.irAToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fichaToolStripMenuItem,
            this.historialToolStripMenuItem,
            this.docManagerToolStripMenuItem});
            this.irAToolStripMenuItem.Name = "irAToolStripMenuItem";
            this.irAToolStripMenuItem.Size = new System.Drawing.Size(378, 22);
            this.irAToolStripMenuItem.Text = "Ir a";
            // 
            // fichaToolStripMenuItem
            // 
            this.fichaToolStripMenuItem.Name = "fichaToolStripMenuItem";
            this.fichaToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.fichaToolStripMenuItem.Text = "Ficha";
            this.fichaToolStripMenuItem.Click += new System.EventHandler(this.fichaToolStripMenuItem_Click);
            // 
            // historialToolStripMenuItem
            // 
            this.historialToolStripMenuItem.Name = "historialToolStripMenuItem";
            this.historialToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.historialToolStripMenuItem.Text = "Historial";
            this.historialToolStripMenuItem.Click += new System.EventHandler(this.historialToolStripMenuItem_Click);
            // 
            // docManagerToolStripMenuItem
            // 
            this.docManagerToolStripMenuItem.Name = "docManagerToolStripMenuItem";
            this.docManagerToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.docManagerToolStripMenuItem.Text = "Doc Manager";
            this.docManagerToolStripMenuItem.Click += new System.EventHandler(this.docManagerToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(375, 6);
            // 
            // mnuFacturarNoFacturarCobro
            // 
            this.mnuFacturarNoFacturarCobro.Name = "mnuFacturarNoFacturarCobro";
            this.mnuFacturarNoFacturarCobro.Size = new System.Drawing.Size(378, 22);
            this.mnuFacturarNoFacturarCobro.Text = "Facturar/No Facturar";
            this.mnuFacturarNoFacturarCobro.Click += new System.EventHandler(this.mnuFacturarNoFacturarCobro_Click);
            // 
            // mnuDividirPrevCobro
            // 
            this.mnuDividirPrevCobro.Name = "mnuDividirPrevCobro";
            this.mnuDividirPrevCobro.Size = new System.Drawing.Size(378, 22);
            this.mnuDividirPrevCobro.Text = "Dividir";
            this.mnuDividirPrevCobro.Click += new System.EventHandler(this.mnuDividirPrevCobro_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(375, 6);
            // 
            // mnuCopiarPrevisionOtroAnho
            // 
            this.mnuCopiarPrevisionOtroAnho.Name = "mnuCopiarPrevisionOtroAnho";
            this.mnuCopiarPrevisionOtroAnho.Size = new System.Drawing.Size(378, 22);
            this.mnuCopiarPrevisionOtroAnho.Text = "Copiar Previsión Seleccionada a otro año";
            this.mnuCopiarPrevisionOtroAnho.Click += new System.EventHandler(this.copiarPrevisionOtroAnho_Click);
            // 
            // mnuCopiarPrevisionEnBloque
            // 
            this.mnuCopiarPrevisionEnBloque.Name = "mnuCopiarPrevisionEnBloque";
            this.mnuCopiarPrevisionEnBloque.Size = new System.Drawing.Size(378, 22);
            this.mnuCopiarPrevisionEnBloque.Text = "Copiar Previsión Seleccionada a un período personalizado";
            this.mnuCopiarPrevisionEnBloque.Click += new System.EventHandler(this.copiarPrevisionEnBloque_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(375, 6);
            // 
            // enviarSMSToolStripMenuItem
            // 
            this.enviarSMSToolStripMenuItem.Name = "enviarSMSToolStripMenuItem";
            this.enviarSMSToolStripMenuItem.Size = new System.Drawing.Size(378, 22);
            this.enviarSMSToolStripMenuItem.Text = "Enviar SMS";
            this.enviarSMSToolStripMenuItem.Click += new System.EventHandler(this.enviarSMSToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(375, 6);
            // 
            // depurarToolStripMenuItem
            // 
            this.depurarToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.actualizarUsuarioToolStripMenuItem,
            this.actualizarCampoToolStripMenuItem,
            this.actualizarNombreToolStripMenuItem});
            this.depurarToolStripMenuItem.Name = "depurarToolStripMenuItem";
            this.depurarToolStripMenuItem.Size = new System.Drawing.Size(378, 22);
            this.depurarToolStripMenuItem.Text = "Depurar";
            // 
            // actualizarUsuarioToolStripMenuItem
            // 
            this.actualizarUsuarioToolStripMenuItem.Name = "actualizarUsuarioToolStripMenuItem";
            this.actualizarUsuarioToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.actualizarUsuarioToolStripMenuItem.Text = "Actualizar Usuario";
            this.actualizarUsuarioToolStripMenuItem.Click += new System.EventHandler(this.actualizarUsuarioToolStripMenuItem_Click);
            // 
            // actualizarCampoToolStripMenuItem
            // 
            this.actualizarCampoToolStripMenuItem.Name = "actualizarCampoToolStripMenuItem";
            this.actualizarCampoToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.actualizarCampoToolStripMenuItem.Text = "Actualizar Campo";
            this.actualizarCampoToolStripMenuItem.Click += new System.EventHandler(this.actualizarCampoToolStripMenuItem_Click);
            // 
            // toolStripSeparatorDiario
            // 
            this.toolStripSeparatorDiario.Name = "toolStripSeparatorDiario";
            this.toolStripSeparatorDiario.Size = new System.Drawing.Size(375, 6);
            // 
            // mnEnviarADiario
            // 
            this.mnEnviarADiario.Name = "mnEnviarADiario";
            this.mnEnviarADiario.Size = new System.Drawing.Size(378, 22);
            this.mnEnviarADiario.Text = "Enviar a Diario";
            this.mnEnviarADiario.Click += new System.EventHandler(this.mnEnviarADiario_Click);
            // 
            // mnPanelBorde
            // 
            this.mnPanelBorde.AutoSize = true;
            this.mnPanelBorde.BorderColor = System.Drawing.Color.LightGray;
            this.mnPanelBorde.Controls.Add(this.split);
            this.mnPanelBorde.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnPanelBorde.Location = new System.Drawing.Point(0, 0);
            this.mnPanelBorde.MinimumSize = new System.Drawing.Size(700, 100);
            this.mnPanelBorde.Name = "mnPanelBorde";
            this.mnPanelBorde.OcultarBorde = true;
            this.mnPanelBorde.Size = new System.Drawing.Size(1088, 396);
            this.mnPanelBorde.TabIndex = 4;
            // 
            // actualizarNombreToolStripMenuItem
            // 
            this.actualizarNombreToolStripMenuItem.Name = "actualizarNombreToolStripMenuItem";
            this.actualizarNombreToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.actualizarNombreToolStripMenuItem.Text = "Actualizar Nombre";
            this.actualizarNombreToolStripMenuItem.Click += new System.EventHandler(this.actualizarNombreToolStripMenuItem_Click);
            // 
            // pnlPrevCobro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.mnPanelBorde);
            this.Controls.Add(this.pnlTotales);
            this.Controls.Add(this.pnlBotonera);
            this.Name = "pnlPrevCobro";
            this.Size = new System.Drawing.Size(1196, 431);
            this.Load += new System.EventHandler(this.pnlPrevCobro_Load);
            this.Resize += new System.EventHandler(this.pnlPrevCobro_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.gridDatos)).EndInit();
            this.pnlBotones.ResumeLayout(false);
            this.menuAlta.ResumeLayout(false);
            this.mnuImpagados.ResumeLayout(false);
            this.mnuCorreo.ResumeLayout(false);
            this.menuImprimirPlant.ResumeLayout(false);
            this.mnuOpciones.ResumeLayout(false);
            this.menuActuacion.ResumeLayout(false);
            this.pnlBotonera.ResumeLayout(false);
            this.pnlBotonera.PerformLayout();
            this.pnlBotonesImg.ResumeLayout(false);
            this.pnlTotales.ResumeLayout(false);
            this.pnlBuscador.ResumeLayout(false);
            this.pnlBuscador.PerformLayout();
            this.pnlOpciones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnActualizar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSeleccionMultiple)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRejillaPestañas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSoloRejilla)).EndInit();
            this.split.Panel1.ResumeLayout(false);
            this.split.Panel1.PerformLayout();
            this.split.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.split)).EndInit();
            this.split.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPestañas)).EndInit();
            this.tabPestañas.ResumeLayout(false);
            this.tabNotas.ResumeLayout(false);
            this.tabConceptos.ResumeLayout(false);
            this.menuContextual.ResumeLayout(false);
            this.mnPanelBorde.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
