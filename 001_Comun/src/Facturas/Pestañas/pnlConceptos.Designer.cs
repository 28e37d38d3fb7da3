namespace Comun.Facturas.Pestañas
{
    partial class pnlConceptos
    {
        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new Controles.IxraLix.MNPanel();
            this.panelGeneral = new Controles.IxraLix.MNPanel();
            this.pnlContenido = new System.Windows.Forms.Panel();
            this.splitGridNotas = new Controles.IxraLix.MNSplitContainer();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.grid = new Controles.IxraLix.GarraNix();
            this.pnlNotas = new Comun.pnlNotas();
            this.pnlIndicadoresPie = new Comun.Clientes.Paneles.pnlIndicadoresPie();
            this.pnlSuperior = new Controles.IxraLix.MNPanel();
            this.pnlFiltroMultiple = new Comun.pnlFiltroMultiple();
            this.pnlTipoSaldos = new Controles.IxraLix.MNPanel();
            this.cbTipoSaldo = new Controles.MNCampo();
            this.pnlConfig = new Controles.IxraLix.MNPanel();
            this.btnConfig = new System.Windows.Forms.PictureBox();
            this.btnActualizar = new System.Windows.Forms.PictureBox();
            this.btnSelMultiple = new System.Windows.Forms.PictureBox();
            this.btnSelUnica = new System.Windows.Forms.PictureBox();
            this.pnlBotonera = new System.Windows.Forms.Panel();
            this.pnlBotonesGridImagen = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAltas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnFacturar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCorreo = new Controles.IxraLix.MNSplitButton();
            this.mnuCorreo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCorreoNuevo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCorreoPlantilla = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCorreoSep = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCorreoValoracion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCorreoSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCorreoInterno = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuVideollamada = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVideoZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.btnWhatsapp = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnActuacion = new Controles.IxraLix.MNSplitButton();
            this.menuActuacion = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuActuacionRapida = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActuacionCompleta = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAdjuntos = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnImprimirPlant = new Controles.IxraLix.MNSplitButton();
            this.mnuImprimirPlant = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuImprimirPlantWord = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImprimirPlantPDF = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImprimirPlantWacom = new System.Windows.Forms.ToolStripMenuItem();
            this.btnExcel = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnImportarActu = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnOpciones = new Controles.IxraLix.MNSplitButton();
            this.mnuRejilla = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.EnviarADiarioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMarcarFacturar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImportarActuaciones = new System.Windows.Forms.ToolStripMenuItem();
            this.irAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAsientoDiario = new System.Windows.Forms.ToolStripMenuItem();
            this.btnNumeroUp = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnNumeroDown = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotonesGrid = new System.Windows.Forms.Panel();
            this.btnAltas2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotoneraInferior = new Controles.IxraLix.MNFlowLayoutPanel();
            this.pnlCapturaKeys1 = new Comun.Facturas.Paneles.pnlCapturaKeys();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlMain.SuspendLayout();
            this.panelGeneral.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitGridNotas)).BeginInit();
            this.splitGridNotas.Panel1.SuspendLayout();
            this.splitGridNotas.Panel2.SuspendLayout();
            this.splitGridNotas.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.pnlSuperior.SuspendLayout();
            this.pnlTipoSaldos.SuspendLayout();
            this.pnlConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnActualizar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelMultiple)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelUnica)).BeginInit();
            this.pnlBotonera.SuspendLayout();
            this.pnlBotonesGridImagen.SuspendLayout();
            this.mnuCorreo.SuspendLayout();
            this.menuActuacion.SuspendLayout();
            this.mnuImprimirPlant.SuspendLayout();
            this.mnuRejilla.SuspendLayout();
            this.pnlBotonesGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.panelGeneral);
            this.pnlMain.Controls.Add(this.pnlBotoneraInferior);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(800, 400);
            this.pnlMain.TabIndex = 0;
            this.pnlMain.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlMain_Paint);
            // 
            // panelGeneral
            // 
            this.panelGeneral.Controls.Add(this.pnlContenido);
            this.panelGeneral.Controls.Add(this.pnlBotonera);
            this.panelGeneral.Controls.Add(this.pnlSuperior);
            this.panelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGeneral.Location = new System.Drawing.Point(0, 0);
            this.panelGeneral.Name = "panelGeneral";
            this.panelGeneral.Size = new System.Drawing.Size(800, 360);
            this.panelGeneral.TabIndex = 0;
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.Add(this.splitGridNotas);
            this.pnlContenido.Controls.Add(this.pnlIndicadoresPie);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(0, 40);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new System.Drawing.Size(700, 320);
            this.pnlContenido.TabIndex = 0;
            // 
            // splitGridNotas
            // 
            this.splitGridNotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitGridNotas.Location = new System.Drawing.Point(0, 0);
            this.splitGridNotas.Name = "splitGridNotas";
            this.splitGridNotas.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitGridNotas.Panel1
            // 
            this.splitGridNotas.Panel1.Controls.Add(this.pnlGrid);
            // 
            // splitGridNotas.Panel2
            // 
            this.splitGridNotas.Panel2.Controls.Add(this.pnlNotas);
            this.splitGridNotas.Size = new System.Drawing.Size(700, 270);
            this.splitGridNotas.SplitterDistance = 190;
            this.splitGridNotas.TabIndex = 0;
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.grid);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 0);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(700, 190);
            this.pnlGrid.TabIndex = 0;
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.ContextMenuStrip = null;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new System.Drawing.Size(700, 190);
            this.grid.TabIndex = 0;
            this.grid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            this.grid.SelectionChanged += new System.EventHandler(this.gridConceptos_SelectionChanged);
            this.grid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.grid_MouseClick);
            // 
            // pnlNotas
            // 
            this.pnlNotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNotas.Location = new System.Drawing.Point(0, 0);
            this.pnlNotas.Name = "pnlNotas";
            this.pnlNotas.Size = new System.Drawing.Size(700, 76);
            this.pnlNotas.TabIndex = 0;
            // 
            // pnlIndicadoresPie
            // 
            this.pnlIndicadoresPie.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlIndicadoresPie.Location = new System.Drawing.Point(0, 270);
            this.pnlIndicadoresPie.Name = "pnlIndicadoresPie";
            this.pnlIndicadoresPie.Size = new System.Drawing.Size(700, 50);
            this.pnlIndicadoresPie.TabIndex = 1;
            // 
            // pnlSuperior
            // 
            this.pnlSuperior.Controls.Add(this.pnlFiltroMultiple);
            this.pnlSuperior.Controls.Add(this.pnlTipoSaldos);
            this.pnlSuperior.Controls.Add(this.pnlConfig);
            this.pnlSuperior.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSuperior.Location = new System.Drawing.Point(0, 0);
            this.pnlSuperior.Name = "pnlSuperior";
            this.pnlSuperior.Size = new System.Drawing.Size(800, 40);
            this.pnlSuperior.TabIndex = 2;
            // 
            // pnlFiltroMultiple
            // 
            this.pnlFiltroMultiple.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFiltroMultiple.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltroMultiple.Name = "pnlFiltroMultiple";
            this.pnlFiltroMultiple.Size = new System.Drawing.Size(470, 40);
            this.pnlFiltroMultiple.TabIndex = 0;
            this.pnlFiltroMultiple.FiltroCambiado += new Comun.pnlFiltro.FiltroCambiadoHandler(this.pnlFiltro_FiltroCambiado);
            // 
            // pnlTipoSaldos
            // 
            this.pnlTipoSaldos.Controls.Add(this.cbTipoSaldo);
            this.pnlTipoSaldos.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTipoSaldos.Location = new System.Drawing.Point(470, 0);
            this.pnlTipoSaldos.Name = "pnlTipoSaldos";
            this.pnlTipoSaldos.Size = new System.Drawing.Size(220, 40);
            this.pnlTipoSaldos.TabIndex = 1;
            // 
            // cbTipoSaldo
            // 
            this.cbTipoSaldo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbTipoSaldo.Etiqueta = "Tipo de Saldo";
            this.cbTipoSaldo.Location = new System.Drawing.Point(0, 0);
            this.cbTipoSaldo.Name = "cbTipoSaldo";
            this.cbTipoSaldo.Size = new System.Drawing.Size(220, 40);
            this.cbTipoSaldo.TabIndex = 0;
            this.cbTipoSaldo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.combo;
            // 
            // pnlConfig
            // 
            this.pnlConfig.Controls.Add(this.btnSelUnica);
            this.pnlConfig.Controls.Add(this.btnSelMultiple);
            this.pnlConfig.Controls.Add(this.btnActualizar);
            this.pnlConfig.Controls.Add(this.btnConfig);
            this.pnlConfig.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlConfig.Location = new System.Drawing.Point(690, 0);
            this.pnlConfig.Name = "pnlConfig";
            this.pnlConfig.Size = new System.Drawing.Size(110, 40);
            this.pnlConfig.TabIndex = 2;
            this.pnlConfig.Visible = false;
            // 
            // btnConfig
            // 
            this.btnConfig.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfig.Image = global::Comun.Properties.Resources.configuracion_16x16;
            this.btnConfig.Location = new System.Drawing.Point(82, 8);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(24, 24);
            this.btnConfig.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnConfig.TabIndex = 0;
            this.btnConfig.TabStop = false;
            this.toolTip1.SetToolTip(this.btnConfig, "Configuración");
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // btnActualizar
            // 
            this.btnActualizar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnActualizar.Location = new System.Drawing.Point(56, 8);
            this.btnActualizar.Name = "btnActualizar";
            this.btnActualizar.Size = new System.Drawing.Size(24, 24);
            this.btnActualizar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnActualizar.TabIndex = 1;
            this.btnActualizar.TabStop = false;
            this.toolTip1.SetToolTip(this.btnActualizar, "Actualizar");
            this.btnActualizar.Click += new System.EventHandler(this.btnActualizar_Click);
            // 
            // btnSelMultiple
            // 
            this.btnSelMultiple.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelMultiple.Location = new System.Drawing.Point(30, 8);
            this.btnSelMultiple.Name = "btnSelMultiple";
            this.btnSelMultiple.Size = new System.Drawing.Size(24, 24);
            this.btnSelMultiple.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnSelMultiple.TabIndex = 2;
            this.btnSelMultiple.TabStop = false;
            this.toolTip1.SetToolTip(this.btnSelMultiple, "Selección múltiple");
            // 
            // btnSelUnica
            // 
            this.btnSelUnica.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelUnica.Location = new System.Drawing.Point(4, 8);
            this.btnSelUnica.Name = "btnSelUnica";
            this.btnSelUnica.Size = new System.Drawing.Size(24, 24);
            this.btnSelUnica.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnSelUnica.TabIndex = 3;
            this.btnSelUnica.TabStop = false;
            this.toolTip1.SetToolTip(this.btnSelUnica, "Selección única");
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.Controls.Add(this.pnlBotonesGridImagen);
            this.pnlBotonera.Controls.Add(this.pnlBotonesGrid);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotonera.Location = new System.Drawing.Point(700, 40);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(100, 320);
            this.pnlBotonera.TabIndex = 1;
            // 
            // pnlBotonesGridImagen
            // 
            this.pnlBotonesGridImagen.Controls.Add(this.btnAltas);
            this.pnlBotonesGridImagen.Controls.Add(this.btnBajas);
            this.pnlBotonesGridImagen.Controls.Add(this.btnModificar);
            this.pnlBotonesGridImagen.Controls.Add(this.btnFacturar);
            this.pnlBotonesGridImagen.Controls.Add(this.btnCorreo);
            this.pnlBotonesGridImagen.Controls.Add(this.btnWhatsapp);
            this.pnlBotonesGridImagen.Controls.Add(this.btnActuacion);
            this.pnlBotonesGridImagen.Controls.Add(this.btnAdjuntos);
            this.pnlBotonesGridImagen.Controls.Add(this.btnImprimirPlant);
            this.pnlBotonesGridImagen.Controls.Add(this.btnExcel);
            this.pnlBotonesGridImagen.Controls.Add(this.btnImportarActu);
            this.pnlBotonesGridImagen.Controls.Add(this.btnOpciones);
            this.pnlBotonesGridImagen.Controls.Add(this.btnNumeroUp);
            this.pnlBotonesGridImagen.Controls.Add(this.btnNumeroDown);
            this.pnlBotonesGridImagen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBotonesGridImagen.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlBotonesGridImagen.Location = new System.Drawing.Point(0, 0);
            this.pnlBotonesGridImagen.Name = "pnlBotonesGridImagen";
            this.pnlBotonesGridImagen.Size = new System.Drawing.Size(100, 320);
            this.pnlBotonesGridImagen.TabIndex = 0;
            this.pnlBotonesGridImagen.WrapContents = false;
            // 
            // btnAltas
            // 
            this.btnAltas.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.btnAltas.Name = "btnAltas";
            this.btnAltas.Size = new System.Drawing.Size(90, 30);
            this.btnAltas.TabIndex = 0;
            this.btnAltas.Text = "&Alta";
            this.btnAltas.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // btnBajas
            // 
            this.btnBajas.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.btnBajas.Name = "btnBajas";
            this.btnBajas.Size = new System.Drawing.Size(90, 30);
            this.btnBajas.TabIndex = 1;
            this.btnBajas.Text = "&Baja";
            this.btnBajas.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(90, 30);
            this.btnModificar.TabIndex = 2;
            this.btnModificar.Text = "&Modificar";
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnFacturar
            // 
            this.btnFacturar.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.btnFacturar.Name = "btnFacturar";
            this.btnFacturar.Size = new System.Drawing.Size(90, 30);
            this.btnFacturar.TabIndex = 3;
            this.btnFacturar.Text = "&Facturar";
            this.btnFacturar.Click += new System.EventHandler(this.btnFacturar_Click);
            // 
            // btnCorreo
            // 
            this.btnCorreo.AllButtonAsSplitRegion = false;
            this.btnCorreo.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.btnCorreo.Name = "btnCorreo";
            this.btnCorreo.Size = new System.Drawing.Size(90, 30);
            this.btnCorreo.SplitMenuStrip = this.mnuCorreo;
            this.btnCorreo.TabIndex = 4;
            this.btnCorreo.Text = "&Correo";
            this.btnCorreo.Click += new System.EventHandler(this.btnCorreo_Click);
            // 
            // mnuCorreo
            // 
            this.mnuCorreo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCorreoNuevo,
            this.mnuCorreoPlantilla,
            this.mnuCorreoSep,
            this.mnuCorreoValoracion,
            this.mnuCorreoSep3,
            this.mnuCorreoInterno,
            this.toolStripSeparator1,
            this.mnuVideollamada});
            this.mnuCorreo.Name = "mnuCorreo";
            // 
            // mnuCorreoNuevo
            // 
            this.mnuCorreoNuevo.Name = "mnuCorreoNuevo";
            this.mnuCorreoNuevo.Text = "Nuevo correo";
            this.mnuCorreoNuevo.Click += new System.EventHandler(this.mnuCorreoNuevo_Click);
            // 
            // mnuCorreoPlantilla
            // 
            this.mnuCorreoPlantilla.Name = "mnuCorreoPlantilla";
            this.mnuCorreoPlantilla.Text = "Correo con plantilla";
            this.mnuCorreoPlantilla.Click += new System.EventHandler(this.mnuCorreoPlantilla_Click);
            // 
            // mnuCorreoSep
            // 
            this.mnuCorreoSep.Name = "mnuCorreoSep";
            // 
            // mnuCorreoValoracion
            // 
            this.mnuCorreoValoracion.Name = "mnuCorreoValoracion";
            this.mnuCorreoValoracion.Text = "Valoración";
            this.mnuCorreoValoracion.Click += new System.EventHandler(this.mnuCorreoValoracion_Click);
            // 
            // mnuCorreoSep3
            // 
            this.mnuCorreoSep3.Name = "mnuCorreoSep3";
            // 
            // mnuCorreoInterno
            // 
            this.mnuCorreoInterno.Name = "mnuCorreoInterno";
            this.mnuCorreoInterno.Text = "Mensaje interno";
            this.mnuCorreoInterno.Click += new System.EventHandler(this.mnuCorreoInterno_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // mnuVideollamada
            // 
            this.mnuVideollamada.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVideoZoom});
            this.mnuVideollamada.Name = "mnuVideollamada";
            this.mnuVideollamada.Text = "Videollamada";
            // 
            // mnuVideoZoom
            // 
            this.mnuVideoZoom.Name = "mnuVideoZoom";
            this.mnuVideoZoom.Text = "Zoom";
            this.mnuVideoZoom.Click += new System.EventHandler(this.mnuVideoZoom_Click);
            // 
            // btnWhatsapp
            // 
            this.btnWhatsapp.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.btnWhatsapp.Name = "btnWhatsapp";
            this.btnWhatsapp.Size = new System.Drawing.Size(90, 30);
            this.btnWhatsapp.TabIndex = 5;
            this.btnWhatsapp.Text = "&WhatsApp";
            this.btnWhatsapp.Click += new System.EventHandler(this.btnWhatsapp_Click);
            // 
            // btnActuacion
            // 
            this.btnActuacion.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.btnActuacion.Name = "btnActuacion";
            this.btnActuacion.Size = new System.Drawing.Size(90, 30);
            this.btnActuacion.SplitMenuStrip = this.menuActuacion;
            this.btnActuacion.TabIndex = 6;
            this.btnActuacion.Text = "Ac&tuación";
            // 
            // menuActuacion
            // 
            this.menuActuacion.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuActuacionRapida,
            this.menuActuacionCompleta});
            this.menuActuacion.Name = "menuActuacion";
            // 
            // menuActuacionRapida
            // 
            this.menuActuacionRapida.Name = "menuActuacionRapida";
            this.menuActuacionRapida.Text = "Rápida";
            this.menuActuacionRapida.Click += new System.EventHandler(this.menuActuacionRapida_Click);
            // 
            // menuActuacionCompleta
            // 
            this.menuActuacionCompleta.Name = "menuActuacionCompleta";
            this.menuActuacionCompleta.Text = "Completa";
            this.menuActuacionCompleta.Click += new System.EventHandler(this.menuActuacionCompleta_Click);
            // 
            // btnAdjuntos
            // 
            this.btnAdjuntos.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.btnAdjuntos.Name = "btnAdjuntos";
            this.btnAdjuntos.Size = new System.Drawing.Size(90, 30);
            this.btnAdjuntos.TabIndex = 7;
            this.btnAdjuntos.Text = "Ad&juntos";
            this.btnAdjuntos.Click += new System.EventHandler(this.btnAdjuntos_Click);
            // 
            // btnImprimirPlant
            // 
            this.btnImprimirPlant.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.btnImprimirPlant.Name = "btnImprimirPlant";
            this.btnImprimirPlant.Size = new System.Drawing.Size(90, 30);
            this.btnImprimirPlant.SplitMenuStrip = this.mnuImprimirPlant;
            this.btnImprimirPlant.TabIndex = 8;
            this.btnImprimirPlant.Text = "&Imprimir";
            // 
            // mnuImprimirPlant
            // 
            this.mnuImprimirPlant.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuImprimirPlantWord,
            this.mnuImprimirPlantPDF,
            this.mnuImprimirPlantWacom});
            this.mnuImprimirPlant.Name = "mnuImprimirPlant";
            // 
            // mnuImprimirPlantWord
            // 
            this.mnuImprimirPlantWord.Name = "mnuImprimirPlantWord";
            this.mnuImprimirPlantWord.Text = "Word";
            this.mnuImprimirPlantWord.Click += new System.EventHandler(this.mnuImprimirPlantWord_Click);
            // 
            // mnuImprimirPlantPDF
            // 
            this.mnuImprimirPlantPDF.Name = "mnuImprimirPlantPDF";
            this.mnuImprimirPlantPDF.Text = "PDF";
            this.mnuImprimirPlantPDF.Click += new System.EventHandler(this.mnuImprimirPlantPDF_Click);
            // 
            // mnuImprimirPlantWacom
            // 
            this.mnuImprimirPlantWacom.Name = "mnuImprimirPlantWacom";
            this.mnuImprimirPlantWacom.Text = "Wacom";
            this.mnuImprimirPlantWacom.Click += new System.EventHandler(this.mnuImprimirPlantWacom_Click);
            // 
            // btnExcel
            // 
            this.btnExcel.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(90, 30);
            this.btnExcel.TabIndex = 9;
            this.btnExcel.Text = "E&xcel";
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // btnImportarActu
            // 
            this.btnImportarActu.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.btnImportarActu.Name = "btnImportarActu";
            this.btnImportarActu.Size = new System.Drawing.Size(90, 30);
            this.btnImportarActu.TabIndex = 10;
            this.btnImportarActu.Text = "Importar actuaciones";
            this.btnImportarActu.Click += new System.EventHandler(this.btnImportarActu_Click);
            // 
            // btnOpciones
            // 
            this.btnOpciones.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.btnOpciones.Name = "btnOpciones";
            this.btnOpciones.Size = new System.Drawing.Size(90, 30);
            this.btnOpciones.SplitMenuStrip = this.mnuRejilla;
            this.btnOpciones.TabIndex = 11;
            this.btnOpciones.Text = "&Opciones";
            // 
            // mnuRejilla
            // 
            this.mnuRejilla.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EnviarADiarioToolStripMenuItem,
            this.mnuMarcarFacturar,
            this.mnuImportarActuaciones,
            this.irAToolStripMenuItem});
            this.mnuRejilla.Name = "mnuRejilla";
            // 
            // EnviarADiarioToolStripMenuItem
            // 
            this.EnviarADiarioToolStripMenuItem.Name = "EnviarADiarioToolStripMenuItem";
            this.EnviarADiarioToolStripMenuItem.Text = "Enviar a Diario";
            this.EnviarADiarioToolStripMenuItem.Click += new System.EventHandler(this.EnviarADiarioToolStripMenuItem_Click);
            // 
            // mnuMarcarFacturar
            // 
            this.mnuMarcarFacturar.Name = "mnuMarcarFacturar";
            this.mnuMarcarFacturar.Text = "Marcar / desmarcar para facturar";
            this.mnuMarcarFacturar.Click += new System.EventHandler(this.mnuMarcarFacturar_Click);
            // 
            // mnuImportarActuaciones
            // 
            this.mnuImportarActuaciones.Name = "mnuImportarActuaciones";
            this.mnuImportarActuaciones.Text = "Importar actuaciones";
            this.mnuImportarActuaciones.Click += new System.EventHandler(this.btnImportarActu_Click);
            // 
            // irAToolStripMenuItem
            // 
            this.irAToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAsientoDiario});
            this.irAToolStripMenuItem.Name = "irAToolStripMenuItem";
            this.irAToolStripMenuItem.Text = "Ir a";
            // 
            // mnuAsientoDiario
            // 
            this.mnuAsientoDiario.Name = "mnuAsientoDiario";
            this.mnuAsientoDiario.Text = "Asiento del Diario";
            this.mnuAsientoDiario.Click += new System.EventHandler(this.mnuAsientoDiario_Click);
            // 
            // btnNumeroUp
            // 
            this.btnNumeroUp.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.btnNumeroUp.Name = "btnNumeroUp";
            this.btnNumeroUp.Size = new System.Drawing.Size(90, 30);
            this.btnNumeroUp.TabIndex = 12;
            this.btnNumeroUp.Text = "Subir";
            this.btnNumeroUp.Click += new System.EventHandler(this.btnNumeroUp_Click);
            // 
            // btnNumeroDown
            // 
            this.btnNumeroDown.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.btnNumeroDown.Name = "btnNumeroDown";
            this.btnNumeroDown.Size = new System.Drawing.Size(90, 30);
            this.btnNumeroDown.TabIndex = 13;
            this.btnNumeroDown.Text = "Bajar";
            this.btnNumeroDown.Click += new System.EventHandler(this.btnNumeroDown_Click);
            // 
            // pnlBotonesGrid
            // 
            this.pnlBotonesGrid.Controls.Add(this.btnAltas2);
            this.pnlBotonesGrid.Controls.Add(this.btnBajas2);
            this.pnlBotonesGrid.Controls.Add(this.btnModificar2);
            this.pnlBotonesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBotonesGrid.Location = new System.Drawing.Point(0, 0);
            this.pnlBotonesGrid.Name = "pnlBotonesGrid";
            this.pnlBotonesGrid.Size = new System.Drawing.Size(100, 320);
            this.pnlBotonesGrid.TabIndex = 1;
            this.pnlBotonesGrid.Visible = false;
            // 
            // btnAltas2
            // 
            this.btnAltas2.Location = new System.Drawing.Point(3, 0);
            this.btnAltas2.Name = "btnAltas2";
            this.btnAltas2.Size = new System.Drawing.Size(90, 24);
            this.btnAltas2.TabIndex = 0;
            this.btnAltas2.Text = "Alta";
            this.btnAltas2.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // btnBajas2
            // 
            this.btnBajas2.Location = new System.Drawing.Point(3, 24);
            this.btnBajas2.Name = "btnBajas2";
            this.btnBajas2.Size = new System.Drawing.Size(90, 24);
            this.btnBajas2.TabIndex = 1;
            this.btnBajas2.Text = "Baja";
            this.btnBajas2.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // btnModificar2
            // 
            this.btnModificar2.Location = new System.Drawing.Point(3, 48);
            this.btnModificar2.Name = "btnModificar2";
            this.btnModificar2.Size = new System.Drawing.Size(90, 24);
            this.btnModificar2.TabIndex = 2;
            this.btnModificar2.Text = "Modificar";
            this.btnModificar2.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // pnlBotoneraInferior
            // 
            this.pnlBotoneraInferior.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotoneraInferior.Location = new System.Drawing.Point(0, 360);
            this.pnlBotoneraInferior.Name = "pnlBotoneraInferior";
            this.pnlBotoneraInferior.Size = new System.Drawing.Size(800, 40);
            this.pnlBotoneraInferior.TabIndex = 1;
            this.pnlBotoneraInferior.Visible = false;
            // 
            // pnlCapturaKeys1
            // 
            this.pnlCapturaKeys1.Location = new System.Drawing.Point(0, 0);
            this.pnlCapturaKeys1.Name = "pnlCapturaKeys1";
            this.pnlCapturaKeys1.Size = new System.Drawing.Size(0, 0);
            this.pnlCapturaKeys1.TabIndex = 1;
            // 
            // pnlConceptos
            // 
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlCapturaKeys1);
            this.Name = "pnlConceptos";
            this.Size = new System.Drawing.Size(800, 400);
            this.Resize += new System.EventHandler(this.pnlConceptos_Resize);
            this.pnlMain.ResumeLayout(false);
            this.panelGeneral.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.splitGridNotas.Panel1.ResumeLayout(false);
            this.splitGridNotas.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitGridNotas)).EndInit();
            this.splitGridNotas.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.pnlSuperior.ResumeLayout(false);
            this.pnlTipoSaldos.ResumeLayout(false);
            this.pnlConfig.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnActualizar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelMultiple)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelUnica)).EndInit();
            this.pnlBotonera.ResumeLayout(false);
            this.pnlBotonesGridImagen.ResumeLayout(false);
            this.mnuCorreo.ResumeLayout(false);
            this.menuActuacion.ResumeLayout(false);
            this.mnuImprimirPlant.ResumeLayout(false);
            this.mnuRejilla.ResumeLayout(false);
            this.pnlBotonesGrid.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
