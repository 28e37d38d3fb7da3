namespace Comun.Historial
{
    public partial class pnlListaActuaciones : Controles.IxraLix.MNUserControl
    {
        #region Código generado por el Diseñador de componentes
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pnlListaActuaciones));
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnRejillaFiltro = new System.Windows.Forms.PictureBox();
            this.btnNotasFiltro = new System.Windows.Forms.PictureBox();
            this.btnBotones = new System.Windows.Forms.PictureBox();
            this.btnImportar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnIrAHistorial = new System.Windows.Forms.PictureBox();
            this.btnAltas2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.menuContextualVistaNotas = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAltaActuacionRapidaVN = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAltaActuacionVistaNotas = new System.Windows.Forms.ToolStripMenuItem();
            this.btnBajas2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnEnviarCorreo2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnRecomendadorHorario2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnDocumentos2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAdjuntos2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnLinks2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnFiltrar2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnImportar2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnActuacionesAgenda = new Controles.IxraLix.DaltaVia_WinForms();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.pnlSuperior = new System.Windows.Forms.Panel();
            this.tabPestaña = new Controles.IxraLix.MNTabControl();
            this.pnlOpcionesExternas = new System.Windows.Forms.Panel();
            this.pnlFiltros = new System.Windows.Forms.Panel();
            this.pnlFiltro = new Comun.pnlFiltroMultiple();
            this.flpBotones = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlContenido = new Controles.IxraLix.MNPanel();
            this.splitGridNotas = new Controles.IxraLix.MNSplitContainer();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.gridTratamientos = new Controles.IxraLix.GarraNix();
            this.gridActuaciones = new Controles.IxraLix.GarraNix();
            this.pnlNotas = new pnlNotas();
            this.pnlScroll = new System.Windows.Forms.Panel();
            this.pnlBotonesGridImagen = new System.Windows.Forms.FlowLayoutPanel();
            this.btnMaximizar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnFavoritos = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotonesGrid = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAltas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnEnviarCorreo = new Controles.IxraLix.MNSplitButton();
            this.menuOpcionesCorreo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuNuevoCorreo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCorreoPlantilla = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCorreoPlantillaAdj = new System.Windows.Forms.ToolStripMenuItem();
            this.sepCorreo = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCorreoActuacion = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCorreoValoracion = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMensajeInterno = new System.Windows.Forms.ToolStripMenuItem();
            this.btnWhatsapp = new Controles.IxraLix.DaltaVia_WinForms();
            this.flpBotonesOcultos = new Controles.IxraLix.MNFlowLayoutPanel();
            this.btnRecomendadorHorario = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnDocumentos = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAdjuntos = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnLinks = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnFiltrar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlFiltroBotones = new System.Windows.Forms.Panel();
            this.pnlEstadosCita1 = new Comun.Agenda.pnlEstadosCita();
            this.pnlBotones = new Controles.IxraLix.MNPanel();
            this.pnlIndicadores = new System.Windows.Forms.Panel();
            this.resumenPanelHisto1 = new ResumenPanelHisto();
            this.pnlBordeGris = new System.Windows.Forms.Panel();
            this.mnuFavoritosLateral = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuBajaActuacion = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMarcarRealizada = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuTraspasarActuaciones = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTraspasarActuCliente = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTraspasarActuPotencial = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTraspasarActuTrabajador = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTraspasarActuTercero = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTraspasarActuAlumno = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTraspasarActuPaciente = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTraspasarActuCompania = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTraspasarActuMutua = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTraspasarActuProveedor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTraspasarActuMascotaOTutor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTraspasarActuVoluntario = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTraspasarActuFinanciador = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTraspasarActuTerceraEdad = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTraspasarActuExpediente = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarActuaciones = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarActuCliente = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarActuPotencial = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarActuTrabajador = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarActuTercero = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarActuAlumno = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarActuPaciente = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarActuCompania = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarActuMutua = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarActuProveedor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarActuMascotaOTutor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarActuVoluntario = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarActuFinanciador = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarActuTerceraEdad = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarActuExpediente = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDepurar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuActualizarUsuario = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDepurarCampo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAsociarABono = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMoverActuacionesPeridodicas = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuBuscar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClickDerecho = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAltaActuacionRapida = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAltaActuacionCompleta = new System.Windows.Forms.ToolStripMenuItem();
            this.sepMarcarLeido = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMarcarLeido = new System.Windows.Forms.ToolStripMenuItem();
            this.menuZalvaZa = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNotifNuevo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNotifAdjFicha = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNotifAdjActu = new System.Windows.Forms.ToolStripMenuItem();
            this.separador21 = new System.Windows.Forms.ToolStripSeparator();
            this.menuTrasAdjFicha = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTrasAdjActu = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLexnet = new System.Windows.Forms.ToolStripMenuItem();
            this.escritoDeTrámiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iniciadorDeAsuntoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iniciadorDeEjecuciónToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recursoDeQuejaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.personaciónToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defensaArt8002LECrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recursoDeCasaciónAlTSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separadorLexnet = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCorreo = new System.Windows.Forms.ToolStripMenuItem();
            this.nuevoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMensajeInternoDer = new System.Windows.Forms.ToolStripMenuItem();
            this.conPlantillaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.conPlantillaYAdjuntosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuValoracion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEnviarActuacion = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBotonTab = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuVistaListado = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVistaListadoNotas = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVistaNotas = new System.Windows.Forms.ToolStripMenuItem();
            this.menuClickDerechoSesionFormativa = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAltaHorario = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBajaHorario = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlTop = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.btnRejillaFiltro)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNotasFiltro)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBotones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIrAHistorial)).BeginInit();
            this.menuContextualVistaNotas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.pnlSuperior.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPestaña)).BeginInit();
            this.pnlFiltros.SuspendLayout();
            this.flpBotones.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitGridNotas)).BeginInit();
            this.splitGridNotas.Panel1.SuspendLayout();
            this.splitGridNotas.Panel2.SuspendLayout();
            this.splitGridNotas.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTratamientos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridActuaciones)).BeginInit();
            this.pnlScroll.SuspendLayout();
            this.pnlBotonesGridImagen.SuspendLayout();
            this.pnlBotonesGrid.SuspendLayout();
            this.menuOpcionesCorreo.SuspendLayout();
            this.flpBotonesOcultos.SuspendLayout();
            this.pnlFiltroBotones.SuspendLayout();
            this.pnlIndicadores.SuspendLayout();
            this.mnuClickDerecho.SuspendLayout();
            this.menuBotonTab.SuspendLayout();
            this.menuClickDerechoSesionFormativa.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRejillaFiltro
            // 
            this.btnRejillaFiltro.BackColor = System.Drawing.Color.White;
            this.btnRejillaFiltro.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRejillaFiltro.Image = global::Comun.Properties.Resources.vista_rejilla_verde;
            this.btnRejillaFiltro.Location = new System.Drawing.Point(1, 6);
            this.btnRejillaFiltro.Margin = new System.Windows.Forms.Padding(1, 3, 0, 3);
            this.btnRejillaFiltro.Name = "btnRejillaFiltro";
            this.btnRejillaFiltro.Size = new System.Drawing.Size(24, 24);
            this.btnRejillaFiltro.TabIndex = 26;
            this.btnRejillaFiltro.TabStop = false;
            this.ToolTip.SetToolTip(this.btnRejillaFiltro, "Vista Rejilla");
            this.btnRejillaFiltro.Click += new System.EventHandler(this.btnVistaRejilla_Click);
            // 
            // btnNotasFiltro
            // 
            this.btnNotasFiltro.BackColor = System.Drawing.Color.White;
            this.btnNotasFiltro.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNotasFiltro.Image = global::Comun.Properties.Resources.vista_notas;
            this.btnNotasFiltro.Location = new System.Drawing.Point(28, 6);
            this.btnNotasFiltro.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnNotasFiltro.Name = "btnNotasFiltro";
            this.btnNotasFiltro.Size = new System.Drawing.Size(24, 24);
            this.btnNotasFiltro.TabIndex = 27;
            this.btnNotasFiltro.TabStop = false;
            this.ToolTip.SetToolTip(this.btnNotasFiltro, "Vista Notas");
            this.btnNotasFiltro.Click += new System.EventHandler(this.btnVistaNotas_Click);
            // 
            // btnBotones
            // 
            this.btnBotones.BackColor = System.Drawing.Color.White;
            this.btnBotones.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBotones.Image = global::Comun.Properties.Resources.boton_opciones;
            this.btnBotones.Location = new System.Drawing.Point(82, 6);
            this.btnBotones.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnBotones.Name = "btnBotones";
            this.btnBotones.Size = new System.Drawing.Size(24, 24);
            this.btnBotones.TabIndex = 28;
            this.btnBotones.TabStop = false;
            this.ToolTip.SetToolTip(this.btnBotones, "Vista Notas");
            this.btnBotones.Visible = false;
            this.btnBotones.Click += new System.EventHandler(this.btnBotones_Click);
            // 
            // btnImportar
            // 
            this.btnImportar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnImportar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnImportar.FlatAppearance.BorderSize = 0;
            this.btnImportar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnImportar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnImportar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImportar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportar.ForeColor = System.Drawing.Color.White;
            this.btnImportar.Location = new System.Drawing.Point(3, 233);
            this.btnImportar.Name = "btnImportar";
            this.btnImportar.Size = new System.Drawing.Size(90, 40);
            this.btnImportar.TabIndex = 8;
            this.btnImportar.Text = "&Importar";
            this.ToolTip.SetToolTip(this.btnImportar, "Importar Actuación");
            this.btnImportar.UseVisualStyleBackColor = true;
            this.btnImportar.Visible = false;
            this.btnImportar.Click += new System.EventHandler(this.btnImportar_Click);
            // 
            // btnIrAHistorial
            // 
            this.btnIrAHistorial.BackColor = System.Drawing.Color.White;
            this.btnIrAHistorial.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnIrAHistorial.Image = global::Comun.Properties.Resources.ir_historia;
            this.btnIrAHistorial.Location = new System.Drawing.Point(55, 6);
            this.btnIrAHistorial.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnIrAHistorial.Name = "btnIrAHistorial";
            this.btnIrAHistorial.Size = new System.Drawing.Size(24, 24);
            this.btnIrAHistorial.TabIndex = 29;
            this.btnIrAHistorial.TabStop = false;
            this.ToolTip.SetToolTip(this.btnIrAHistorial, "Ir a Historial");
            this.btnIrAHistorial.Click += new System.EventHandler(this.btnIrAHistorial_Click);
            // 
            // btnAltas2
            // 
            this.btnAltas2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAltas2.BackColor = System.Drawing.Color.Transparent;
            this.btnAltas2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnAltas2.ContextMenuStrip = this.menuContextualVistaNotas;
            this.btnAltas2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltas2.DibujarFoco = false;
            this.btnAltas2.FlatAppearance.BorderSize = 0;
            this.btnAltas2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAltas2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAltas2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltas2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltas2.ForeColor = System.Drawing.Color.White;
            this.btnAltas2.Image = global::Comun.Properties.Resources.btn_altas;
            this.btnAltas2.Location = new System.Drawing.Point(8, 63);
            this.btnAltas2.Name = "btnAltas2";
            this.btnAltas2.Size = new System.Drawing.Size(24, 24);
            this.btnAltas2.TabIndex = 0;
            this.ToolTip.SetToolTip(this.btnAltas2, "Alta");
            this.btnAltas2.UseVisualStyleBackColor = false;
            this.btnAltas2.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // menuContextualVistaNotas
            // 
            this.menuContextualVistaNotas.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAltaActuacionRapidaVN,
            this.mnuAltaActuacionVistaNotas});
            this.menuContextualVistaNotas.Name = "menuContextualVistaNotas";
            this.menuContextualVistaNotas.Size = new System.Drawing.Size(208, 48);
            // 
            // mnuAltaActuacionRapidaVN
            // 
            this.mnuAltaActuacionRapidaVN.Name = "mnuAltaActuacionRapidaVN";
            this.mnuAltaActuacionRapidaVN.Size = new System.Drawing.Size(207, 22);
            this.mnuAltaActuacionRapidaVN.Text = "Alta Actuación Rápida";
            this.mnuAltaActuacionRapidaVN.Click += new System.EventHandler(this.mnuAltaActuacionRapida_Click);
            // 
            // mnuAltaActuacionVistaNotas
            // 
            this.mnuAltaActuacionVistaNotas.Name = "mnuAltaActuacionVistaNotas";
            this.mnuAltaActuacionVistaNotas.Size = new System.Drawing.Size(207, 22);
            this.mnuAltaActuacionVistaNotas.Text = "Alta Actuación Completa";
            this.mnuAltaActuacionVistaNotas.Click += new System.EventHandler(this.mnuAltaActuacionVistaNotas_Click);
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
            this.btnBajas2.Location = new System.Drawing.Point(8, 93);
            this.btnBajas2.Name = "btnBajas2";
            this.btnBajas2.Size = new System.Drawing.Size(24, 24);
            this.btnBajas2.TabIndex = 1;
            this.ToolTip.SetToolTip(this.btnBajas2, "Baja");
            this.btnBajas2.UseVisualStyleBackColor = false;
            this.btnBajas2.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // btnModificar2
            // 
            this.btnModificar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModificar2.BackColor = System.Drawing.Color.Transparent;
            this.btnModificar2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnModificar2.FlatAppearance.BorderSize = 0;
            this.btnModificar2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnModificar2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnModificar2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificar2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificar2.ForeColor = System.Drawing.Color.White;
            this.btnModificar2.Image = global::Comun.Properties.Resources.btn_modificar;
            this.btnModificar2.Location = new System.Drawing.Point(8, 153);
            this.btnModificar2.Name = "btnModificar2";
            this.btnModificar2.Size = new System.Drawing.Size(24, 24);
            this.btnModificar2.TabIndex = 2;
            this.ToolTip.SetToolTip(this.btnModificar2, "Modificar");
            this.btnModificar2.UseVisualStyleBackColor = false;
            this.btnModificar2.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnEnviarCorreo2
            // 
            this.btnEnviarCorreo2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnviarCorreo2.BackColor = System.Drawing.Color.Transparent;
            this.btnEnviarCorreo2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEnviarCorreo2.DibujarFoco = false;
            this.btnEnviarCorreo2.FlatAppearance.BorderSize = 0;
            this.btnEnviarCorreo2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnEnviarCorreo2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnEnviarCorreo2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnviarCorreo2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEnviarCorreo2.ForeColor = System.Drawing.Color.White;
            this.btnEnviarCorreo2.Image = global::Comun.Properties.Resources.correo_ficha;
            this.btnEnviarCorreo2.Location = new System.Drawing.Point(8, 183);
            this.btnEnviarCorreo2.Name = "btnEnviarCorreo2";
            this.btnEnviarCorreo2.Size = new System.Drawing.Size(24, 24);
            this.btnEnviarCorreo2.TabIndex = 3;
            this.ToolTip.SetToolTip(this.btnEnviarCorreo2, "Correo");
            this.btnEnviarCorreo2.UseVisualStyleBackColor = false;
            this.btnEnviarCorreo2.Click += new System.EventHandler(this.mnuEnviarCorreo_Click);
            // 
            // btnRecomendadorHorario2
            // 
            this.btnRecomendadorHorario2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRecomendadorHorario2.BackColor = System.Drawing.Color.Transparent;
            this.btnRecomendadorHorario2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRecomendadorHorario2.FlatAppearance.BorderSize = 0;
            this.btnRecomendadorHorario2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRecomendadorHorario2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRecomendadorHorario2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecomendadorHorario2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRecomendadorHorario2.ForeColor = System.Drawing.Color.White;
            this.btnRecomendadorHorario2.Image = global::Comun.Properties.Resources.btnagenda2;
            this.btnRecomendadorHorario2.Location = new System.Drawing.Point(8, 213);
            this.btnRecomendadorHorario2.Name = "btnRecomendadorHorario2";
            this.btnRecomendadorHorario2.Size = new System.Drawing.Size(24, 24);
            this.btnRecomendadorHorario2.TabIndex = 4;
            this.ToolTip.SetToolTip(this.btnRecomendadorHorario2, "Recomendador Horario");
            this.btnRecomendadorHorario2.UseVisualStyleBackColor = false;
            this.btnRecomendadorHorario2.Visible = false;
            this.btnRecomendadorHorario2.Click += new System.EventHandler(this.btnRecomendadorHorario_Click);
            // 
            // btnDocumentos2
            // 
            this.btnDocumentos2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDocumentos2.BackColor = System.Drawing.Color.Transparent;
            this.btnDocumentos2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDocumentos2.DibujarFoco = false;
            this.btnDocumentos2.FlatAppearance.BorderSize = 0;
            this.btnDocumentos2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDocumentos2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDocumentos2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDocumentos2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDocumentos2.ForeColor = System.Drawing.Color.White;
            this.btnDocumentos2.Image = global::Comun.Properties.Resources.btn_doc;
            this.btnDocumentos2.Location = new System.Drawing.Point(8, 243);
            this.btnDocumentos2.Name = "btnDocumentos2";
            this.btnDocumentos2.Size = new System.Drawing.Size(24, 24);
            this.btnDocumentos2.TabIndex = 5;
            this.ToolTip.SetToolTip(this.btnDocumentos2, "Documentos");
            this.btnDocumentos2.UseVisualStyleBackColor = false;
            this.btnDocumentos2.Visible = false;
            this.btnDocumentos2.Click += new System.EventHandler(this.btnDocumentos_Click);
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
            this.btnAdjuntos2.Location = new System.Drawing.Point(8, 273);
            this.btnAdjuntos2.Name = "btnAdjuntos2";
            this.btnAdjuntos2.Size = new System.Drawing.Size(24, 24);
            this.btnAdjuntos2.TabIndex = 6;
            this.ToolTip.SetToolTip(this.btnAdjuntos2, "Adjuntos");
            this.btnAdjuntos2.UseVisualStyleBackColor = false;
            this.btnAdjuntos2.Visible = false;
            this.btnAdjuntos2.Click += new System.EventHandler(this.btnAdjuntos_Click);
            // 
            // btnLinks2
            // 
            this.btnLinks2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLinks2.BackColor = System.Drawing.Color.White;
            this.btnLinks2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLinks2.DibujarFoco = false;
            this.btnLinks2.FlatAppearance.BorderSize = 0;
            this.btnLinks2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLinks2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLinks2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLinks2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLinks2.ForeColor = System.Drawing.Color.White;
            this.btnLinks2.Image = global::Comun.Properties.Resources.btn_links;
            this.btnLinks2.Location = new System.Drawing.Point(8, 303);
            this.btnLinks2.Name = "btnLinks2";
            this.btnLinks2.Size = new System.Drawing.Size(24, 24);
            this.btnLinks2.TabIndex = 7;
            this.ToolTip.SetToolTip(this.btnLinks2, "Links");
            this.btnLinks2.UseVisualStyleBackColor = false;
            this.btnLinks2.Visible = false;
            this.btnLinks2.Click += new System.EventHandler(this.btnLinks_Click);
            // 
            // btnFiltrar2
            // 
            this.btnFiltrar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFiltrar2.BackColor = System.Drawing.Color.Transparent;
            this.btnFiltrar2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFiltrar2.DibujarFoco = false;
            this.btnFiltrar2.FlatAppearance.BorderSize = 0;
            this.btnFiltrar2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnFiltrar2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnFiltrar2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFiltrar2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFiltrar2.ForeColor = System.Drawing.Color.White;
            this.btnFiltrar2.Image = global::Comun.Properties.Resources.buscar;
            this.btnFiltrar2.Location = new System.Drawing.Point(8, 33);
            this.btnFiltrar2.Name = "btnFiltrar2";
            this.btnFiltrar2.Size = new System.Drawing.Size(24, 24);
            this.btnFiltrar2.TabIndex = 8;
            this.ToolTip.SetToolTip(this.btnFiltrar2, "Buscar");
            this.btnFiltrar2.UseVisualStyleBackColor = false;
            this.btnFiltrar2.Visible = false;
            this.btnFiltrar2.Click += new System.EventHandler(this.mnuBuscar_Click);
            // 
            // btnImportar2
            // 
            this.btnImportar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImportar2.BackColor = System.Drawing.Color.Transparent;
            this.btnImportar2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImportar2.DibujarFoco = false;
            this.btnImportar2.FlatAppearance.BorderSize = 0;
            this.btnImportar2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnImportar2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnImportar2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImportar2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportar2.ForeColor = System.Drawing.Color.White;
            this.btnImportar2.Image = global::Comun.Properties.Resources.importar_carpeta;
            this.btnImportar2.Location = new System.Drawing.Point(8, 333);
            this.btnImportar2.Name = "btnImportar2";
            this.btnImportar2.Size = new System.Drawing.Size(24, 24);
            this.btnImportar2.TabIndex = 9;
            this.ToolTip.SetToolTip(this.btnImportar2, "Importar Actuación");
            this.btnImportar2.UseVisualStyleBackColor = false;
            this.btnImportar2.Visible = false;
            this.btnImportar2.Click += new System.EventHandler(this.btnImportar_Click);
            // 
            // btnActuacionesAgenda
            // 
            this.btnActuacionesAgenda.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnActuacionesAgenda.BackColor = System.Drawing.Color.Transparent;
            this.btnActuacionesAgenda.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnActuacionesAgenda.DibujarFoco = false;
            this.btnActuacionesAgenda.FlatAppearance.BorderSize = 0;
            this.btnActuacionesAgenda.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnActuacionesAgenda.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnActuacionesAgenda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnActuacionesAgenda.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnActuacionesAgenda.ForeColor = System.Drawing.Color.White;
            this.btnActuacionesAgenda.Image = global::Comun.Properties.Resources.Marca_agenda;
            this.btnActuacionesAgenda.Location = new System.Drawing.Point(8, 363);
            this.btnActuacionesAgenda.Name = "btnActuacionesAgenda";
            this.btnActuacionesAgenda.Size = new System.Drawing.Size(24, 24);
            this.btnActuacionesAgenda.TabIndex = 17;
            this.ToolTip.SetToolTip(this.btnActuacionesAgenda, "En Agenda");
            this.btnActuacionesAgenda.UseVisualStyleBackColor = false;
            this.btnActuacionesAgenda.Visible = false;
            this.btnActuacionesAgenda.Click += new System.EventHandler(this.btnActuacionesAgenda_Click);
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            this.dockManager1.Load += new System.EventHandler(this.dockManager1_Load);
            this.dockManager1.Sizing += new DevExpress.XtraBars.Docking.SizingEventHandler(this.dockManager1_Sizing);
            // 
            // pnlSuperior
            // 
            this.pnlSuperior.Controls.Add(this.tabPestaña);
            this.pnlSuperior.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSuperior.Location = new System.Drawing.Point(0, 0);
            this.pnlSuperior.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSuperior.Name = "pnlSuperior";
            this.pnlSuperior.Size = new System.Drawing.Size(764, 30);
            this.pnlSuperior.TabIndex = 1;
            // 
            // tabPestaña
            // 
            this.tabPestaña.AllowDrop = true;
            this.tabPestaña.Appearance.BackColor = System.Drawing.Color.White;
            this.tabPestaña.Appearance.Options.UseBackColor = true;
            this.tabPestaña.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabPestaña.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabPestaña.ClaveRegistro = "devenv\\Form\\tabPestaña";
            this.tabPestaña.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPestaña.Location = new System.Drawing.Point(0, 0);
            this.tabPestaña.LookAndFeel.SkinName = "WelleToBotones";
            this.tabPestaña.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabPestaña.Name = "tabPestaña";
            this.tabPestaña.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.tabPestaña.Size = new System.Drawing.Size(764, 30);
            this.tabPestaña.TabIndex = 100;
            this.tabPestaña.TabStop = false;
            this.tabPestaña.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabPestaña_SelectedPageChanged);
            // 
            // pnlOpcionesExternas
            // 
            this.pnlOpcionesExternas.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlOpcionesExternas.Location = new System.Drawing.Point(764, 0);
            this.pnlOpcionesExternas.Name = "pnlOpcionesExternas";
            this.pnlOpcionesExternas.Size = new System.Drawing.Size(60, 30);
            this.pnlOpcionesExternas.TabIndex = 0;
            this.pnlOpcionesExternas.Visible = false;
            // 
            // pnlFiltros
            // 
            this.pnlFiltros.AutoSize = true;
            this.pnlFiltros.BackColor = System.Drawing.Color.White;
            this.pnlFiltros.Controls.Add(this.pnlFiltro);
            this.pnlFiltros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFiltros.Location = new System.Drawing.Point(0, 54);
            this.pnlFiltros.MinimumSize = new System.Drawing.Size(0, 35);
            this.pnlFiltros.Name = "pnlFiltros";
            this.pnlFiltros.Padding = new System.Windows.Forms.Padding(1);
            this.pnlFiltros.Size = new System.Drawing.Size(718, 39);
            this.pnlFiltros.TabIndex = 0;
            // 
            // pnlFiltro
            // 
            this.pnlFiltro.AutoSize = true;
            this.pnlFiltro.BackColor = System.Drawing.Color.White;
            this.pnlFiltro.cargarDatosPerso = true;
            this.pnlFiltro.ClaveFiltro = null;
            this.pnlFiltro.ClaveRegistro = null;
            this.pnlFiltro.Diseño = Comun.pnlFiltro.EDiseño.Compacto;
            this.pnlFiltro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFiltro.EtiquetaFiltroConsultaAdicional = null;
            this.pnlFiltro.FiltroFechaCampo = COLUMNA_DFECHAACT;
            this.pnlFiltro.FiltroFechasFuturas = false;
            this.pnlFiltro.FiltroPersonalizable = false;
            this.pnlFiltro.FiltrosBuscar = null;
            this.pnlFiltro.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltro.FiltrosConsulta = null;
            this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltro.FiltrosFecha = null;
            this.pnlFiltro.GrupoCambiado = false;
            this.pnlFiltro.Instancia = null;
            this.pnlFiltro.ListaFiltroConsultaAdicional = null;
            this.pnlFiltro.Location = new System.Drawing.Point(1, 1);
            this.pnlFiltro.MaxFiltros = 3;
            this.pnlFiltro.Name = "pnlFiltro";
            this.pnlFiltro.NumEmpresa = 0;
            this.pnlFiltro.OcultarFiltroExtra = false;
            this.pnlFiltro.OcultarPeriodosFuturos = false;
            this.pnlFiltro.Operador = null;
            this.pnlFiltro.Padding = new System.Windows.Forms.Padding(1);
            this.pnlFiltro.Size = new System.Drawing.Size(716, 37);
            this.pnlFiltro.SubClaveFiltro = null;
            this.pnlFiltro.TabIndex = 0;
            this.pnlFiltro.FiltroCambiado += new Comun.pnlFiltro.FiltroCambiadoHandler(this.pnlFiltro1_FiltroCambiado);
            this.pnlFiltro.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pnlFiltro_KeyDown);
            // 
            // flpBotones
            // 
            this.flpBotones.AutoSize = true;
            this.flpBotones.BackColor = System.Drawing.Color.White;
            this.flpBotones.Controls.Add(this.btnRejillaFiltro);
            this.flpBotones.Controls.Add(this.btnNotasFiltro);
            this.flpBotones.Controls.Add(this.btnIrAHistorial);
            this.flpBotones.Controls.Add(this.btnBotones);
            this.flpBotones.Dock = System.Windows.Forms.DockStyle.Right;
            this.flpBotones.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpBotones.Location = new System.Drawing.Point(718, 54);
            this.flpBotones.Margin = new System.Windows.Forms.Padding(3, 100, 3, 3);
            this.flpBotones.MaximumSize = new System.Drawing.Size(110, 30);
            this.flpBotones.Name = "flpBotones";
            this.flpBotones.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.flpBotones.Size = new System.Drawing.Size(106, 30);
            this.flpBotones.TabIndex = 17;
            // 
            // pnlContenido
            // 
            this.pnlContenido.BackColor = System.Drawing.Color.White;
            this.pnlContenido.Controls.Add(this.splitGridNotas);
            this.pnlContenido.Controls.Add(this.pnlScroll);
            this.pnlContenido.Controls.Add(this.pnlFiltroBotones);
            this.pnlContenido.Controls.Add(this.pnlIndicadores);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(0, 30);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.OcultarBorde = true;
            this.pnlContenido.Size = new System.Drawing.Size(824, 447);
            this.pnlContenido.TabIndex = 0;
            // 
            // splitGridNotas
            // 
            this.splitGridNotas.BackColor = System.Drawing.Color.White;
            this.splitGridNotas.ClaveRegistro = null;
            this.splitGridNotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitGridNotas.Location = new System.Drawing.Point(0, 93);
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
            this.splitGridNotas.PosicionPanel2 = Controles.IxraLix.MNSplitContainer.EPosicionPanel2.abajo;
            this.splitGridNotas.Size = new System.Drawing.Size(683, 323);
            this.splitGridNotas.SplitterDistance = 27;
            this.splitGridNotas.TabIndex = 1;
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.gridTratamientos);
            this.pnlGrid.Controls.Add(this.gridActuaciones);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 0);
            this.pnlGrid.Margin = new System.Windows.Forms.Padding(0);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(683, 27);
            this.pnlGrid.TabIndex = 3;
            // 
            // gridTratamientos
            // 
            this.gridTratamientos.AllowDrop = true;
            this.gridTratamientos.AllowUserToAddRows = false;
            this.gridTratamientos.AllowUserToDeleteRows = false;
            this.gridTratamientos.AllowUserToOrderColumns = true;
            this.gridTratamientos.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridTratamientos.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridTratamientos.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridTratamientos.BackgroundColor = System.Drawing.Color.White;
            this.gridTratamientos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridTratamientos.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridTratamientos.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridTratamientos.Columnas = null;
            this.gridTratamientos.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.persoSoloEmpresa;
            this.gridTratamientos.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridTratamientos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridTratamientos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTratamientos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTratamientos.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.gridTratamientos.Location = new System.Drawing.Point(0, 0);
            this.gridTratamientos.Margin = new System.Windows.Forms.Padding(0);
            this.gridTratamientos.MultiSelect = false;
            this.gridTratamientos.Name = "gridTratamientos";
            this.gridTratamientos.NombreColumnaPrincipal = "";
            this.gridTratamientos.ReadOnly = true;
            this.gridTratamientos.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridTratamientos.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridTratamientos.RowTemplate.Height = 30;
            this.gridTratamientos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridTratamientos.Size = new System.Drawing.Size(683, 27);
            this.gridTratamientos.StandardTab = true;
            this.gridTratamientos.TabIndex = 1;
            this.gridTratamientos.Visible = false;
            this.gridTratamientos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridActuaciones_CellDoubleClick);
            this.gridTratamientos.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridActuaciones_CellMouseEnter);
            this.gridTratamientos.SelectionChanged += new System.EventHandler(this.gridActuaciones_SelectionChanged);
            this.gridTratamientos.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridActuaciones_DragDrop);
            this.gridTratamientos.DragEnter += new System.Windows.Forms.DragEventHandler(this.gridActuaciones_DragEnter);
            this.gridTratamientos.DragOver += new System.Windows.Forms.DragEventHandler(this.gridActuaciones_DragOver);
            this.gridTratamientos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridActuaciones_KeyDown);
            this.gridTratamientos.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridActuaciones_MouseClick);
            // 
            // gridActuaciones
            // 
            this.gridActuaciones.AllowDrop = true;
            this.gridActuaciones.AllowUserToAddRows = false;
            this.gridActuaciones.AllowUserToDeleteRows = false;
            this.gridActuaciones.AllowUserToOrderColumns = true;
            this.gridActuaciones.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.gridActuaciones.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.gridActuaciones.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridActuaciones.BackgroundColor = System.Drawing.Color.White;
            this.gridActuaciones.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridActuaciones.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridActuaciones.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridActuaciones.Columnas = null;
            this.gridActuaciones.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.persoSoloEmpresa;
            this.gridActuaciones.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridActuaciones.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.gridActuaciones.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridActuaciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridActuaciones.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.gridActuaciones.Location = new System.Drawing.Point(0, 0);
            this.gridActuaciones.MultiSelect = false;
            this.gridActuaciones.Name = "gridActuaciones";
            this.gridActuaciones.NombreColumnaPrincipal = "";
            this.gridActuaciones.ReadOnly = true;
            this.gridActuaciones.RowHeadersVisible = false;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            this.gridActuaciones.RowsDefaultCellStyle = dataGridViewCellStyle6;
            this.gridActuaciones.RowTemplate.Height = 30;
            this.gridActuaciones.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridActuaciones.Size = new System.Drawing.Size(683, 27);
            this.gridActuaciones.StandardTab = true;
            this.gridActuaciones.TabIndex = 0;
            this.gridActuaciones.OnChangeVisibilidadColumnas += new System.EventHandler(this.OnChangeVisibilidadColumnas);
            this.gridActuaciones.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridActuaciones_CellDoubleClick);
            this.gridActuaciones.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridActuaciones_CellMouseEnter);
            this.gridActuaciones.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridActuaciones_DataError);
            this.gridActuaciones.SelectionChanged += new System.EventHandler(this.gridActuaciones_SelectionChanged);
            this.gridActuaciones.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridActuaciones_DragDrop);
            this.gridActuaciones.DragEnter += new System.Windows.Forms.DragEventHandler(this.gridActuaciones_DragEnter);
            this.gridActuaciones.DragOver += new System.Windows.Forms.DragEventHandler(this.gridActuaciones_DragOver);
            this.gridActuaciones.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridActuaciones_KeyDown);
            this.gridActuaciones.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridActuaciones_MouseClick);
            // 
            // pnlNotas
            // 
            this.pnlNotas.AutoSize = true;
            this.pnlNotas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlNotas.BackColor = System.Drawing.SystemColors.Window;
            this.pnlNotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNotas.GuardarComoTextoPlano = false;
            this.pnlNotas.Location = new System.Drawing.Point(0, 0);
            this.pnlNotas.Margin = new System.Windows.Forms.Padding(0);
            this.pnlNotas.ModoEscritura = false;
            this.pnlNotas.MostrarBarraHerramientas = false;
            this.pnlNotas.Name = "pnlNotas";
            this.pnlNotas.Size = new System.Drawing.Size(683, 292);
            this.pnlNotas.TabIndex = 0;
            // 
            // pnlScroll
            // 
            this.pnlScroll.AutoScroll = true;
            this.pnlScroll.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlScroll.BackColor = System.Drawing.SystemColors.Window;
            this.pnlScroll.Controls.Add(this.pnlBotonesGridImagen);
            this.pnlScroll.Controls.Add(this.pnlBotonesGrid);
            this.pnlScroll.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlScroll.Location = new System.Drawing.Point(683, 93);
            this.pnlScroll.MinimumSize = new System.Drawing.Size(40, 0);
            this.pnlScroll.Name = "pnlScroll";
            this.pnlScroll.Size = new System.Drawing.Size(141, 323);
            this.pnlScroll.TabIndex = 2;
            // 
            // pnlBotonesGridImagen
            // 
            this.pnlBotonesGridImagen.AutoSize = true;
            this.pnlBotonesGridImagen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonesGridImagen.BackColor = System.Drawing.Color.White;
            this.pnlBotonesGridImagen.Controls.Add(this.btnMaximizar);
            this.pnlBotonesGridImagen.Controls.Add(this.btnFiltrar2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnAltas2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnBajas2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnFavoritos);
            this.pnlBotonesGridImagen.Controls.Add(this.btnModificar2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnEnviarCorreo2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnRecomendadorHorario2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnDocumentos2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnAdjuntos2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnLinks2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnImportar2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnActuacionesAgenda);
            this.pnlBotonesGridImagen.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlBotonesGridImagen.Location = new System.Drawing.Point(0, 0);
            this.pnlBotonesGridImagen.MinimumSize = new System.Drawing.Size(33, 100);
            this.pnlBotonesGridImagen.Name = "pnlBotonesGridImagen";
            this.pnlBotonesGridImagen.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.pnlBotonesGridImagen.Size = new System.Drawing.Size(40, 390);
            this.pnlBotonesGridImagen.TabIndex = 14;
            // 
            // btnMaximizar
            // 
            this.btnMaximizar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMaximizar.BackColor = System.Drawing.Color.White;
            this.btnMaximizar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMaximizar.DibujarFoco = false;
            this.btnMaximizar.FlatAppearance.BorderSize = 0;
            this.btnMaximizar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnMaximizar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnMaximizar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMaximizar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMaximizar.ForeColor = System.Drawing.Color.White;
            this.btnMaximizar.Image = global::Comun.Properties.Resources.maximizar;
            this.btnMaximizar.Location = new System.Drawing.Point(8, 3);
            this.btnMaximizar.Name = "btnMaximizar";
            this.btnMaximizar.Size = new System.Drawing.Size(24, 24);
            this.btnMaximizar.TabIndex = 15;
            this.btnMaximizar.ToolTip = "Maximizar Historial";
            this.btnMaximizar.UseVisualStyleBackColor = false;
            this.btnMaximizar.Click += new System.EventHandler(this.btnIrAHistorial_Click);
            // 
            // btnFavoritos
            // 
            this.btnFavoritos.BackColor = System.Drawing.Color.White;
            this.btnFavoritos.DibujarFoco = false;
            this.btnFavoritos.FlatAppearance.BorderSize = 0;
            this.btnFavoritos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnFavoritos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnFavoritos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFavoritos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFavoritos.ForeColor = System.Drawing.Color.White;
            this.btnFavoritos.Image = ((System.Drawing.Image)(resources.GetObject("btnFavoritos.Image")));
            this.btnFavoritos.Location = new System.Drawing.Point(8, 123);
            this.btnFavoritos.Name = "btnFavoritos";
            this.btnFavoritos.Size = new System.Drawing.Size(24, 24);
            this.btnFavoritos.TabIndex = 16;
            this.btnFavoritos.Text = "daltaVia_WinForms1";
            this.btnFavoritos.UseVisualStyleBackColor = false;
            this.btnFavoritos.Click += new System.EventHandler(this.btnFavoritos_Click);
            // 
            // pnlBotonesGrid
            // 
            this.pnlBotonesGrid.AutoSize = true;
            this.pnlBotonesGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonesGrid.BackColor = System.Drawing.Color.White;
            this.pnlBotonesGrid.Controls.Add(this.btnAltas);
            this.pnlBotonesGrid.Controls.Add(this.btnBajas);
            this.pnlBotonesGrid.Controls.Add(this.btnModificar);
            this.pnlBotonesGrid.Controls.Add(this.btnEnviarCorreo);
            this.pnlBotonesGrid.Controls.Add(this.btnWhatsapp);
            this.pnlBotonesGrid.Controls.Add(this.flpBotonesOcultos);
            this.pnlBotonesGrid.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlBotonesGrid.Location = new System.Drawing.Point(43, 0);
            this.pnlBotonesGrid.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBotonesGrid.MinimumSize = new System.Drawing.Size(95, 100);
            this.pnlBotonesGrid.Name = "pnlBotonesGrid";
            this.pnlBotonesGrid.Size = new System.Drawing.Size(102, 512);
            this.pnlBotonesGrid.TabIndex = 9;
            // 
            // btnAltas
            // 
            this.btnAltas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAltas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAltas.ContextMenuStrip = this.menuContextualVistaNotas;
            this.btnAltas.FlatAppearance.BorderSize = 0;
            this.btnAltas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAltas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAltas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltas.ForeColor = System.Drawing.Color.White;
            this.btnAltas.Location = new System.Drawing.Point(3, 3);
            this.btnAltas.Name = "btnAltas";
            this.btnAltas.Size = new System.Drawing.Size(90, 40);
            this.btnAltas.TabIndex = 5;
            this.btnAltas.Text = "&Altas";
            this.btnAltas.UseVisualStyleBackColor = true;
            this.btnAltas.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // btnBajas
            // 
            this.btnBajas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBajas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnBajas.FlatAppearance.BorderSize = 0;
            this.btnBajas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnBajas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnBajas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajas.ForeColor = System.Drawing.Color.White;
            this.btnBajas.Location = new System.Drawing.Point(3, 49);
            this.btnBajas.Name = "btnBajas";
            this.btnBajas.Size = new System.Drawing.Size(90, 40);
            this.btnBajas.TabIndex = 6;
            this.btnBajas.Text = "&Bajas";
            this.btnBajas.UseVisualStyleBackColor = true;
            this.btnBajas.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnModificar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnModificar.FlatAppearance.BorderSize = 0;
            this.btnModificar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnModificar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnModificar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificar.ForeColor = System.Drawing.Color.White;
            this.btnModificar.Location = new System.Drawing.Point(3, 95);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(90, 40);
            this.btnModificar.TabIndex = 7;
            this.btnModificar.Text = "&Modificar";
            this.btnModificar.UseVisualStyleBackColor = true;
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnEnviarCorreo
            // 
            this.btnEnviarCorreo.AllButtonAsSplitRegion = false;
            this.btnEnviarCorreo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnEnviarCorreo.ContextMenuStrip = this.menuOpcionesCorreo;
            this.btnEnviarCorreo.FlatAppearance.BorderSize = 0;
            this.btnEnviarCorreo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnEnviarCorreo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnEnviarCorreo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnviarCorreo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEnviarCorreo.ForeColor = System.Drawing.Color.White;
            this.btnEnviarCorreo.Image = null;
            this.btnEnviarCorreo.Location = new System.Drawing.Point(3, 141);
            this.btnEnviarCorreo.Name = "btnEnviarCorreo";
            this.btnEnviarCorreo.Size = new System.Drawing.Size(88, 40);
            this.btnEnviarCorreo.SplitMenuStrip = this.menuOpcionesCorreo;
            this.btnEnviarCorreo.TabIndex = 8;
            this.btnEnviarCorreo.Text = "&Correo";
            this.btnEnviarCorreo.UseVisualStyleBackColor = false;
            this.btnEnviarCorreo.Click += new System.EventHandler(this.mnuEnviarCorreo_Click);
            // 
            // menuOpcionesCorreo
            // 
            this.menuOpcionesCorreo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.menuOpcionesCorreo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNuevoCorreo,
            this.mnuCorreoPlantilla,
            this.mnuCorreoPlantillaAdj,
            this.sepCorreo,
            this.mnuCorreoActuacion,
            this.toolStripSeparator6,
            this.mnuCorreoValoracion,
            this.toolStripSeparator10,
            this.mnuMensajeInterno});
            this.menuOpcionesCorreo.Name = "menuFavoritos";
            this.menuOpcionesCorreo.Size = new System.Drawing.Size(202, 154);
            // 
            // mnuNuevoCorreo
            // 
            this.mnuNuevoCorreo.Name = "mnuNuevoCorreo";
            this.mnuNuevoCorreo.Size = new System.Drawing.Size(201, 22);
            this.mnuNuevoCorreo.Text = "&Nuevo";
            this.mnuNuevoCorreo.Click += new System.EventHandler(this.mnuEnviarCorreo_Click);
            // 
            // mnuCorreoPlantilla
            // 
            this.mnuCorreoPlantilla.Name = "mnuCorreoPlantilla";
            this.mnuCorreoPlantilla.Size = new System.Drawing.Size(201, 22);
            this.mnuCorreoPlantilla.Text = "Con &Plantilla";
            this.mnuCorreoPlantilla.Click += new System.EventHandler(this.mnuEnviarCorreoPlantilla_Click);
            // 
            // mnuCorreoPlantillaAdj
            // 
            this.mnuCorreoPlantillaAdj.Name = "mnuCorreoPlantillaAdj";
            this.mnuCorreoPlantillaAdj.Size = new System.Drawing.Size(201, 22);
            this.mnuCorreoPlantillaAdj.Text = "Con Plantilla y Adjuntos";
            this.mnuCorreoPlantillaAdj.Click += new System.EventHandler(this.mnuCorreoPlantillaAdj_Click);
            // 
            // sepCorreo
            // 
            this.sepCorreo.Name = "sepCorreo";
            this.sepCorreo.Size = new System.Drawing.Size(198, 6);
            // 
            // mnuCorreoActuacion
            // 
            this.mnuCorreoActuacion.Name = "mnuCorreoActuacion";
            this.mnuCorreoActuacion.Size = new System.Drawing.Size(201, 22);
            this.mnuCorreoActuacion.Text = "Enviar Actuación";
            this.mnuCorreoActuacion.Click += new System.EventHandler(this.mnuEnviarActuacion_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(198, 6);
            // 
            // mnuCorreoValoracion
            // 
            this.mnuCorreoValoracion.Name = "mnuCorreoValoracion";
            this.mnuCorreoValoracion.Size = new System.Drawing.Size(201, 22);
            this.mnuCorreoValoracion.Text = "Valoración";
            this.mnuCorreoValoracion.Click += new System.EventHandler(this.mnuValoracion_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(198, 6);
            // 
            // mnuMensajeInterno
            // 
            this.mnuMensajeInterno.Name = "mnuMensajeInterno";
            this.mnuMensajeInterno.Size = new System.Drawing.Size(201, 22);
            this.mnuMensajeInterno.Text = "Mensaje Interno";
            this.mnuMensajeInterno.Click += new System.EventHandler(this.mnuMensajeInterno_Click);
            // 
            // btnWhatsapp
            // 
            this.btnWhatsapp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnWhatsapp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnWhatsapp.FlatAppearance.BorderSize = 0;
            this.btnWhatsapp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnWhatsapp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnWhatsapp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWhatsapp.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnWhatsapp.ForeColor = System.Drawing.Color.White;
            this.btnWhatsapp.Location = new System.Drawing.Point(3, 187);
            this.btnWhatsapp.Name = "btnWhatsapp";
            this.btnWhatsapp.Size = new System.Drawing.Size(90, 40);
            this.btnWhatsapp.TabIndex = 9;
            this.btnWhatsapp.Text = "Whatsapp";
            this.btnWhatsapp.UseVisualStyleBackColor = true;
            this.btnWhatsapp.Click += new System.EventHandler(this.btnWhatsapp_Click);
            // 
            // flpBotonesOcultos
            // 
            this.flpBotonesOcultos.AutoSize = true;
            this.flpBotonesOcultos.BackColor = System.Drawing.Color.White;
            this.flpBotonesOcultos.Controls.Add(this.btnRecomendadorHorario);
            this.flpBotonesOcultos.Controls.Add(this.btnDocumentos);
            this.flpBotonesOcultos.Controls.Add(this.btnAdjuntos);
            this.flpBotonesOcultos.Controls.Add(this.btnLinks);
            this.flpBotonesOcultos.Controls.Add(this.btnFiltrar);
            this.flpBotonesOcultos.Controls.Add(this.btnImportar);
            this.flpBotonesOcultos.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpBotonesOcultos.Location = new System.Drawing.Point(3, 233);
            this.flpBotonesOcultos.Name = "flpBotonesOcultos";
            this.flpBotonesOcultos.Size = new System.Drawing.Size(96, 276);
            this.flpBotonesOcultos.TabIndex = 1;
            this.flpBotonesOcultos.Visible = false;
            // 
            // btnRecomendadorHorario
            // 
            this.btnRecomendadorHorario.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRecomendadorHorario.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnRecomendadorHorario.FlatAppearance.BorderSize = 0;
            this.btnRecomendadorHorario.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnRecomendadorHorario.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnRecomendadorHorario.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecomendadorHorario.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRecomendadorHorario.ForeColor = System.Drawing.Color.White;
            this.btnRecomendadorHorario.Location = new System.Drawing.Point(3, 3);
            this.btnRecomendadorHorario.Name = "btnRecomendadorHorario";
            this.btnRecomendadorHorario.Size = new System.Drawing.Size(90, 40);
            this.btnRecomendadorHorario.TabIndex = 0;
            this.btnRecomendadorHorario.Text = "&Recomendador Horario";
            this.btnRecomendadorHorario.UseVisualStyleBackColor = true;
            this.btnRecomendadorHorario.Visible = false;
            this.btnRecomendadorHorario.Click += new System.EventHandler(this.btnRecomendadorHorario_Click);
            // 
            // btnDocumentos
            // 
            this.btnDocumentos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDocumentos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnDocumentos.FlatAppearance.BorderSize = 0;
            this.btnDocumentos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnDocumentos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnDocumentos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDocumentos.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDocumentos.ForeColor = System.Drawing.Color.White;
            this.btnDocumentos.Location = new System.Drawing.Point(3, 49);
            this.btnDocumentos.Name = "btnDocumentos";
            this.btnDocumentos.Size = new System.Drawing.Size(90, 40);
            this.btnDocumentos.TabIndex = 4;
            this.btnDocumentos.Text = "&Documentos";
            this.btnDocumentos.UseVisualStyleBackColor = true;
            this.btnDocumentos.Visible = false;
            this.btnDocumentos.Click += new System.EventHandler(this.btnDocumentos_Click);
            // 
            // btnAdjuntos
            // 
            this.btnAdjuntos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAdjuntos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAdjuntos.FlatAppearance.BorderSize = 0;
            this.btnAdjuntos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAdjuntos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAdjuntos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdjuntos.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdjuntos.ForeColor = System.Drawing.Color.White;
            this.btnAdjuntos.Location = new System.Drawing.Point(3, 95);
            this.btnAdjuntos.Name = "btnAdjuntos";
            this.btnAdjuntos.Size = new System.Drawing.Size(90, 40);
            this.btnAdjuntos.TabIndex = 5;
            this.btnAdjuntos.Text = "Ad&juntos";
            this.btnAdjuntos.UseVisualStyleBackColor = true;
            this.btnAdjuntos.Visible = false;
            this.btnAdjuntos.Click += new System.EventHandler(this.btnAdjuntos_Click);
            // 
            // btnLinks
            // 
            this.btnLinks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLinks.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnLinks.FlatAppearance.BorderSize = 0;
            this.btnLinks.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnLinks.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnLinks.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLinks.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLinks.ForeColor = System.Drawing.Color.White;
            this.btnLinks.Location = new System.Drawing.Point(3, 141);
            this.btnLinks.Name = "btnLinks";
            this.btnLinks.Size = new System.Drawing.Size(90, 40);
            this.btnLinks.TabIndex = 6;
            this.btnLinks.Text = "&Links";
            this.btnLinks.UseVisualStyleBackColor = true;
            this.btnLinks.Visible = false;
            this.btnLinks.Click += new System.EventHandler(this.btnLinks_Click);
            // 
            // btnFiltrar
            // 
            this.btnFiltrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFiltrar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnFiltrar.FlatAppearance.BorderSize = 0;
            this.btnFiltrar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnFiltrar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnFiltrar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFiltrar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFiltrar.ForeColor = System.Drawing.Color.White;
            this.btnFiltrar.Location = new System.Drawing.Point(3, 187);
            this.btnFiltrar.Name = "btnFiltrar";
            this.btnFiltrar.Size = new System.Drawing.Size(90, 40);
            this.btnFiltrar.TabIndex = 7;
            this.btnFiltrar.Text = "&Buscar";
            this.btnFiltrar.UseVisualStyleBackColor = true;
            this.btnFiltrar.Visible = false;
            this.btnFiltrar.Click += new System.EventHandler(this.btnFiltrar_Click);
            // 
            // pnlFiltroBotones
            // 
            this.pnlFiltroBotones.AutoSize = true;
            this.pnlFiltroBotones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlFiltroBotones.BackColor = System.Drawing.Color.White;
            this.pnlFiltroBotones.Controls.Add(this.pnlFiltros);
            this.pnlFiltroBotones.Controls.Add(this.flpBotones);
            this.pnlFiltroBotones.Controls.Add(this.pnlEstadosCita1);
            this.pnlFiltroBotones.Controls.Add(this.pnlBotones);
            this.pnlFiltroBotones.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFiltroBotones.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltroBotones.MinimumSize = new System.Drawing.Size(0, 39);
            this.pnlFiltroBotones.Name = "pnlFiltroBotones";
            this.pnlFiltroBotones.Size = new System.Drawing.Size(824, 93);
            this.pnlFiltroBotones.TabIndex = 2;
            // 
            // pnlEstadosCita1
            // 
            this.pnlEstadosCita1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEstadosCita1.Location = new System.Drawing.Point(0, 11);
            this.pnlEstadosCita1.Name = "pnlEstadosCita1";
            this.pnlEstadosCita1.Size = new System.Drawing.Size(824, 43);
            this.pnlEstadosCita1.TabIndex = 18;
            this.pnlEstadosCita1.Visible = false;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBotones.Location = new System.Drawing.Point(0, 0);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(824, 11);
            this.pnlBotones.TabIndex = 1;
            this.pnlBotones.Visible = false;
            // 
            // pnlIndicadores
            // 
            this.pnlIndicadores.Controls.Add(this.resumenPanelHisto1);
            this.pnlIndicadores.Controls.Add(this.pnlBordeGris);
            this.pnlIndicadores.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlIndicadores.Location = new System.Drawing.Point(0, 416);
            this.pnlIndicadores.Name = "pnlIndicadores";
            this.pnlIndicadores.Size = new System.Drawing.Size(824, 31);
            this.pnlIndicadores.TabIndex = 1;
            // 
            // resumenPanelHisto1
            // 
            this.resumenPanelHisto1.BackColor = System.Drawing.Color.White;
            this.resumenPanelHisto1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resumenPanelHisto1.Location = new System.Drawing.Point(0, 1);
            this.resumenPanelHisto1.Name = "resumenPanelHisto1";
            this.resumenPanelHisto1.Size = new System.Drawing.Size(824, 30);
            this.resumenPanelHisto1.TabIndex = 4;
            this.resumenPanelHisto1.TimeReport = false;
            this.resumenPanelHisto1.ToolTip = null;
            // 
            // pnlBordeGris
            // 
            this.pnlBordeGris.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.pnlBordeGris.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBordeGris.Location = new System.Drawing.Point(0, 0);
            this.pnlBordeGris.Name = "pnlBordeGris";
            this.pnlBordeGris.Size = new System.Drawing.Size(824, 1);
            this.pnlBordeGris.TabIndex = 5;
            this.pnlBordeGris.Visible = false;
            // 
            // mnuFavoritosLateral
            // 
            this.mnuFavoritosLateral.Name = "mnuFavoritosLateral";
            this.mnuFavoritosLateral.Size = new System.Drawing.Size(61, 4);
            // 
            // mnuBajaActuacion
            // 
            this.mnuBajaActuacion.Name = "mnuBajaActuacion";
            this.mnuBajaActuacion.Size = new System.Drawing.Size(207, 22);
            this.mnuBajaActuacion.Text = "Baja Actuación";
            this.mnuBajaActuacion.Click += new System.EventHandler(this.bajaActuaciónToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(204, 6);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(204, 6);
            // 
            // mnuMarcarRealizada
            // 
            this.mnuMarcarRealizada.Name = "mnuMarcarRealizada";
            this.mnuMarcarRealizada.Size = new System.Drawing.Size(207, 22);
            this.mnuMarcarRealizada.Text = "Realizar";
            this.mnuMarcarRealizada.Click += new System.EventHandler(this.mnuMarcarRealizada_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(204, 6);
            // 
            // menuTraspasarActuaciones
            // 
            this.menuTraspasarActuaciones.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTraspasarActuCliente,
            this.menuTraspasarActuPotencial,
            this.menuTraspasarActuTrabajador,
            this.menuTraspasarActuTercero,
            this.menuTraspasarActuAlumno,
            this.menuTraspasarActuPaciente,
            this.menuTraspasarActuCompania,
            this.menuTraspasarActuMutua,
            this.menuTraspasarActuProveedor,
            this.menuTraspasarActuMascotaOTutor,
            this.menuTraspasarActuVoluntario,
            this.menuTraspasarActuFinanciador,
            this.menuTraspasarActuTerceraEdad,
            this.menuTraspasarActuExpediente});
            this.menuTraspasarActuaciones.Name = "menuTraspasarActuaciones";
            this.menuTraspasarActuaciones.Size = new System.Drawing.Size(207, 22);
            this.menuTraspasarActuaciones.Text = "Traspasar";
            // 
            // menuTraspasarActuCliente
            // 
            this.menuTraspasarActuCliente.Name = "menuTraspasarActuCliente";
            this.menuTraspasarActuCliente.Size = new System.Drawing.Size(190, 22);
            this.menuTraspasarActuCliente.Text = "a un cliente";
            this.menuTraspasarActuCliente.Click += new System.EventHandler(this.menuTraspasarActuCliente_Click);
            // 
            // menuTraspasarActuPotencial
            // 
            this.menuTraspasarActuPotencial.Name = "menuTraspasarActuPotencial";
            this.menuTraspasarActuPotencial.Size = new System.Drawing.Size(190, 22);
            this.menuTraspasarActuPotencial.Text = "a un potencial";
            this.menuTraspasarActuPotencial.Click += new System.EventHandler(this.menuTraspasarActuPotencial_Click);
            // 
            // menuTraspasarActuTrabajador
            // 
            this.menuTraspasarActuTrabajador.Name = "menuTraspasarActuTrabajador";
            this.menuTraspasarActuTrabajador.Size = new System.Drawing.Size(190, 22);
            this.menuTraspasarActuTrabajador.Text = "a un trabajador";
            this.menuTraspasarActuTrabajador.Click += new System.EventHandler(this.menuTraspasarActuTrabajador_Click);
            // 
            // menuTraspasarActuTercero
            // 
            this.menuTraspasarActuTercero.Name = "menuTraspasarActuTercero";
            this.menuTraspasarActuTercero.Size = new System.Drawing.Size(190, 22);
            this.menuTraspasarActuTercero.Text = "a un tercero";
            this.menuTraspasarActuTercero.Click += new System.EventHandler(this.menuTraspasarActuTercero_Click);
            // 
            // menuTraspasarActuAlumno
            // 
            this.menuTraspasarActuAlumno.Name = "menuTraspasarActuAlumno";
            this.menuTraspasarActuAlumno.Size = new System.Drawing.Size(190, 22);
            this.menuTraspasarActuAlumno.Text = "a un alumno";
            this.menuTraspasarActuAlumno.Click += new System.EventHandler(this.menuTraspasarActuAlumno_Click);
            // 
            // menuTraspasarActuPaciente
            // 
            this.menuTraspasarActuPaciente.Name = "menuTraspasarActuPaciente";
            this.menuTraspasarActuPaciente.Size = new System.Drawing.Size(190, 22);
            this.menuTraspasarActuPaciente.Text = "a un paciente";
            this.menuTraspasarActuPaciente.Click += new System.EventHandler(this.menuTraspasarActuPaciente_Click);
            // 
            // menuTraspasarActuCompania
            // 
            this.menuTraspasarActuCompania.Name = "menuTraspasarActuCompania";
            this.menuTraspasarActuCompania.Size = new System.Drawing.Size(190, 22);
            this.menuTraspasarActuCompania.Text = "a una compañía";
            this.menuTraspasarActuCompania.Click += new System.EventHandler(this.menuTraspasarActuCompania_Click);
            // 
            // menuTraspasarActuMutua
            // 
            this.menuTraspasarActuMutua.Name = "menuTraspasarActuMutua";
            this.menuTraspasarActuMutua.Size = new System.Drawing.Size(190, 22);
            this.menuTraspasarActuMutua.Text = "a una aseguradora";
            this.menuTraspasarActuMutua.Click += new System.EventHandler(this.menuTraspasarActuMutua_Click);
            // 
            // menuTraspasarActuProveedor
            // 
            this.menuTraspasarActuProveedor.Name = "menuTraspasarActuProveedor";
            this.menuTraspasarActuProveedor.Size = new System.Drawing.Size(190, 22);
            this.menuTraspasarActuProveedor.Text = "a un proveedor";
            this.menuTraspasarActuProveedor.Click += new System.EventHandler(this.menuTraspasarActuProveedor_Click);
            // 
            // menuTraspasarActuMascotaOTutor
            // 
            this.menuTraspasarActuMascotaOTutor.Name = "menuTraspasarActuMascotaOTutor";
            this.menuTraspasarActuMascotaOTutor.Size = new System.Drawing.Size(190, 22);
            this.menuTraspasarActuMascotaOTutor.Text = "a una mascota o tutor";
            this.menuTraspasarActuMascotaOTutor.Click += new System.EventHandler(this.menuTraspasarActuMascotaOTutor_Click);
            // 
            // menuTraspasarActuVoluntario
            // 
            this.menuTraspasarActuVoluntario.Name = "menuTraspasarActuVoluntario";
            this.menuTraspasarActuVoluntario.Size = new System.Drawing.Size(190, 22);
            this.menuTraspasarActuVoluntario.Text = "a un voluntario";
            this.menuTraspasarActuVoluntario.Click += new System.EventHandler(this.menuTraspasarActuVoluntario_Click);
            // 
            // menuTraspasarActuFinanciador
            // 
            this.menuTraspasarActuFinanciador.Name = "menuTraspasarActuFinanciador";
            this.menuTraspasarActuFinanciador.Size = new System.Drawing.Size(190, 22);
            this.menuTraspasarActuFinanciador.Text = "a un financiador";
            this.menuTraspasarActuFinanciador.Click += new System.EventHandler(this.menuTraspasarActuFinanciador_Click);
            // 
            // menuTraspasarActuTerceraEdad
            // 
            this.menuTraspasarActuTerceraEdad.Name = "menuTraspasarActuTerceraEdad";
            this.menuTraspasarActuTerceraEdad.Size = new System.Drawing.Size(190, 22);
            this.menuTraspasarActuTerceraEdad.Text = "a tercera edad";
            this.menuTraspasarActuTerceraEdad.Click += new System.EventHandler(this.menuTraspasarActuTerceraEdad_Click);
            // 
            // menuTraspasarActuExpediente
            // 
            this.menuTraspasarActuExpediente.Name = "menuTraspasarActuExpediente";
            this.menuTraspasarActuExpediente.Size = new System.Drawing.Size(190, 22);
            this.menuTraspasarActuExpediente.Text = "a un expediente";
            this.menuTraspasarActuExpediente.Click += new System.EventHandler(this.menuTraspasarActuExpediente_Click);
            // 
            // menuCopiarActuaciones
            // 
            this.menuCopiarActuaciones.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCopiarActuCliente,
            this.menuCopiarActuPotencial,
            this.menuCopiarActuTrabajador,
            this.menuCopiarActuTercero,
            this.menuCopiarActuAlumno,
            this.menuCopiarActuPaciente,
            this.menuCopiarActuCompania,
            this.menuCopiarActuMutua,
            this.menuCopiarActuProveedor,
            this.menuCopiarActuMascotaOTutor,
            this.menuCopiarActuVoluntario,
            this.menuCopiarActuFinanciador,
            this.menuCopiarActuTerceraEdad,
            this.menuCopiarActuExpediente});
            this.menuCopiarActuaciones.Name = "menuCopiarActuaciones";
            this.menuCopiarActuaciones.Size = new System.Drawing.Size(207, 22);
            this.menuCopiarActuaciones.Text = "Copiar";
            // 
            // menuCopiarActuCliente
            // 
            this.menuCopiarActuCliente.Name = "menuCopiarActuCliente";
            this.menuCopiarActuCliente.Size = new System.Drawing.Size(190, 22);
            this.menuCopiarActuCliente.Text = "a un cliente";
            this.menuCopiarActuCliente.Click += new System.EventHandler(this.menuCopiarActuCliente_Click);
            // 
            // menuCopiarActuPotencial
            // 
            this.menuCopiarActuPotencial.Name = "menuCopiarActuPotencial";
            this.menuCopiarActuPotencial.Size = new System.Drawing.Size(190, 22);
            this.menuCopiarActuPotencial.Text = "a un potencial";
            this.menuCopiarActuPotencial.Click += new System.EventHandler(this.menuCopiarActuPotencial_Click);
            // 
            // menuCopiarActuTrabajador
            // 
            this.menuCopiarActuTrabajador.Name = "menuCopiarActuTrabajador";
            this.menuCopiarActuTrabajador.Size = new System.Drawing.Size(190, 22);
            this.menuCopiarActuTrabajador.Text = "a un trabajador";
            this.menuCopiarActuTrabajador.Click += new System.EventHandler(this.menuCopiarActuTrabajador_Click);
            // 
            // menuCopiarActuTercero
            // 
            this.menuCopiarActuTercero.Name = "menuCopiarActuTercero";
            this.menuCopiarActuTercero.Size = new System.Drawing.Size(190, 22);
            this.menuCopiarActuTercero.Text = "a un tercero";
            this.menuCopiarActuTercero.Click += new System.EventHandler(this.menuCopiarActuTercero_Click);
            // 
            // menuCopiarActuAlumno
            // 
            this.menuCopiarActuAlumno.Name = "menuCopiarActuAlumno";
            this.menuCopiarActuAlumno.Size = new System.Drawing.Size(190, 22);
            this.menuCopiarActuAlumno.Text = "a un alumno";
            this.menuCopiarActuAlumno.Click += new System.EventHandler(this.menuCopiarActuAlumno_Click);
            // 
            // menuCopiarActuPaciente
            // 
            this.menuCopiarActuPaciente.Name = "menuCopiarActuPaciente";
            this.menuCopiarActuPaciente.Size = new System.Drawing.Size(190, 22);
            this.menuCopiarActuPaciente.Text = "a un paciente";
            this.menuCopiarActuPaciente.Click += new System.EventHandler(this.menuCopiarActuPaciente_Click);
            // 
            // menuCopiarActuCompania
            // 
            this.menuCopiarActuCompania.Name = "menuCopiarActuCompania";
            this.menuCopiarActuCompania.Size = new System.Drawing.Size(190, 22);
            this.menuCopiarActuCompania.Text = "a una compañía";
            this.menuCopiarActuCompania.Click += new System.EventHandler(this.menuCopiarActuCompania_Click);
            // 
            // menuCopiarActuMutua
            // 
            this.menuCopiarActuMutua.Name = "menuCopiarActuMutua";
            this.menuCopiarActuMutua.Size = new System.Drawing.Size(190, 22);
            this.menuCopiarActuMutua.Text = "a una aseguradora";
            this.menuCopiarActuMutua.Click += new System.EventHandler(this.menuCopiarActuMutua_Click);
            // 
            // menuCopiarActuProveedor
            // 
            this.menuCopiarActuProveedor.Name = "menuCopiarActuProveedor";
            this.menuCopiarActuProveedor.Size = new System.Drawing.Size(190, 22);
            this.menuCopiarActuProveedor.Text = "a un proveedor";
            this.menuCopiarActuProveedor.Click += new System.EventHandler(this.menuCopiarActuProveedor_Click);
            // 
            // menuCopiarActuMascotaOTutor
            // 
            this.menuCopiarActuMascotaOTutor.Name = "menuCopiarActuMascotaOTutor";
            this.menuCopiarActuMascotaOTutor.Size = new System.Drawing.Size(190, 22);
            this.menuCopiarActuMascotaOTutor.Text = "a una mascota o tutor";
            this.menuCopiarActuMascotaOTutor.Click += new System.EventHandler(this.menuCopiarActuMascotaOTutor_Click);
            // 
            // menuCopiarActuVoluntario
            // 
            this.menuCopiarActuVoluntario.Name = "menuCopiarActuVoluntario";
            this.menuCopiarActuVoluntario.Size = new System.Drawing.Size(190, 22);
            this.menuCopiarActuVoluntario.Text = "a un voluntario";
            this.menuCopiarActuVoluntario.Click += new System.EventHandler(this.menuCopiarActuVoluntario_Click);
            // 
            // menuCopiarActuFinanciador
            // 
            this.menuCopiarActuFinanciador.Name = "menuCopiarActuFinanciador";
            this.menuCopiarActuFinanciador.Size = new System.Drawing.Size(190, 22);
            this.menuCopiarActuFinanciador.Text = "a un financiador";
            this.menuCopiarActuFinanciador.Click += new System.EventHandler(this.menuCopiarActuFinanciador_Click);
            // 
            // menuCopiarActuTerceraEdad
            // 
            this.menuCopiarActuTerceraEdad.Name = "menuCopiarActuTerceraEdad";
            this.menuCopiarActuTerceraEdad.Size = new System.Drawing.Size(190, 22);
            this.menuCopiarActuTerceraEdad.Text = "a tercera edad";
            this.menuCopiarActuTerceraEdad.Click += new System.EventHandler(this.menuCopiarActuTerceraEdad_Click);
            // 
            // menuCopiarActuExpediente
            // 
            this.menuCopiarActuExpediente.Name = "menuCopiarActuExpediente";
            this.menuCopiarActuExpediente.Size = new System.Drawing.Size(190, 22);
            this.menuCopiarActuExpediente.Text = "a un expediente";
            this.menuCopiarActuExpediente.Click += new System.EventHandler(this.menuCopiarActuExpediente_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(204, 6);
            // 
            // mnuDepurar
            // 
            this.mnuDepurar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuActualizarUsuario,
            this.mnuDepurarCampo,
            this.mnuAsociarABono,
            this.mnuMoverActuacionesPeridodicas});
            this.mnuDepurar.Name = "mnuDepurar";
            this.mnuDepurar.Size = new System.Drawing.Size(207, 22);
            this.mnuDepurar.Text = "Depurar";
            // 
            // mnuActualizarUsuario
            // 
            this.mnuActualizarUsuario.Name = "mnuActualizarUsuario";
            this.mnuActualizarUsuario.Size = new System.Drawing.Size(289, 22);
            this.mnuActualizarUsuario.Text = "Actualizar Usuario";
            this.mnuActualizarUsuario.Click += new System.EventHandler(this.mnuActualizarUsuario_Click);
            // 
            // mnuDepurarCampo
            // 
            this.mnuDepurarCampo.Name = "mnuDepurarCampo";
            this.mnuDepurarCampo.Size = new System.Drawing.Size(289, 22);
            this.mnuDepurarCampo.Text = "Actulizar Campo";
            this.mnuDepurarCampo.Click += new System.EventHandler(this.mnuDepurarCampo_Click);
            // 
            // mnuAsociarABono
            // 
            this.mnuAsociarABono.Name = "mnuAsociarABono";
            this.mnuAsociarABono.Size = new System.Drawing.Size(289, 22);
            this.mnuAsociarABono.Text = "Asociar a Bono";
            this.mnuAsociarABono.Visible = false;
            this.mnuAsociarABono.Click += new System.EventHandler(this.mnuAsociarABono_Click);
            // 
            // mnuMoverActuacionesPeridodicas
            // 
            this.mnuMoverActuacionesPeridodicas.Name = "mnuMoverActuacionesPeridodicas";
            this.mnuMoverActuacionesPeridodicas.Size = new System.Drawing.Size(289, 22);
            this.mnuMoverActuacionesPeridodicas.Text = "Mover Actuaciones Periódicas en Bloque";
            this.mnuMoverActuacionesPeridodicas.Click += new System.EventHandler(this.mnuMoverActuacionesPeriodicas_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(204, 6);
            // 
            // mnuBuscar
            // 
            this.mnuBuscar.Name = "mnuBuscar";
            this.mnuBuscar.Size = new System.Drawing.Size(207, 22);
            this.mnuBuscar.Text = "Buscar";
            this.mnuBuscar.Click += new System.EventHandler(this.mnuBuscar_Click);
            // 
            // mnuClickDerecho
            // 
            this.mnuClickDerecho.BackColor = System.Drawing.Color.White;
            this.mnuClickDerecho.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAltaActuacionRapida,
            this.mnuAltaActuacionCompleta,
            this.mnuBajaActuacion,
            this.sepMarcarLeido,
            this.mnuMarcarLeido,
            this.toolStripSeparator3,
            this.menuZalvaZa,
            this.menuLexnet,
            this.separadorLexnet,
            this.mnuCorreo,
            this.toolStripSeparator2,
            this.mnuMarcarRealizada,
            this.toolStripSeparator1,
            this.menuCopiarActuaciones,
            this.menuTraspasarActuaciones,
            this.toolStripSeparator5,
            this.mnuDepurar,
            this.toolStripSeparator7,
            this.mnuBuscar});
            this.mnuClickDerecho.Name = "mnuClickDerecho";
            this.mnuClickDerecho.Size = new System.Drawing.Size(208, 310);
            this.mnuClickDerecho.Opening += new System.ComponentModel.CancelEventHandler(this.mnuClickDerecho_Opening);
            // 
            // mnuAltaActuacionRapida
            // 
            this.mnuAltaActuacionRapida.Name = "mnuAltaActuacionRapida";
            this.mnuAltaActuacionRapida.Size = new System.Drawing.Size(207, 22);
            this.mnuAltaActuacionRapida.Text = "Alta Actuación Rápida";
            this.mnuAltaActuacionRapida.Click += new System.EventHandler(this.mnuAltaActuacionRapida_Click);
            // 
            // mnuAltaActuacionCompleta
            // 
            this.mnuAltaActuacionCompleta.Name = "mnuAltaActuacionCompleta";
            this.mnuAltaActuacionCompleta.Size = new System.Drawing.Size(207, 22);
            this.mnuAltaActuacionCompleta.Text = "Alta Actuación Completa";
            this.mnuAltaActuacionCompleta.Click += new System.EventHandler(this.mnuAltaActuacionVistaNotas_Click);
            // 
            // sepMarcarLeido
            // 
            this.sepMarcarLeido.Name = "sepMarcarLeido";
            this.sepMarcarLeido.Size = new System.Drawing.Size(204, 6);
            // 
            // mnuMarcarLeido
            // 
            this.mnuMarcarLeido.Name = "mnuMarcarLeido";
            this.mnuMarcarLeido.Size = new System.Drawing.Size(207, 22);
            this.mnuMarcarLeido.Text = "Marcar como Leído";
            this.mnuMarcarLeido.Click += new System.EventHandler(this.mnuMarcarLeido_Click);
            // 
            // menuZalvaZa
            // 
            this.menuZalvaZa.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuNotifNuevo,
            this.menuNotifAdjFicha,
            this.menuNotifAdjActu,
            this.separador21,
            this.menuTrasAdjFicha,
            this.menuTrasAdjActu});
            this.menuZalvaZa.Name = "menuZalvaZa";
            this.menuZalvaZa.Size = new System.Drawing.Size(207, 22);
            this.menuZalvaZa.Text = "ZalvaZa";
            this.menuZalvaZa.Click += new System.EventHandler(this.menuNotifAdjActu_Click);
            // 
            // menuNotifNuevo
            // 
            this.menuNotifNuevo.Name = "menuNotifNuevo";
            this.menuNotifNuevo.Size = new System.Drawing.Size(244, 22);
            this.menuNotifNuevo.Text = "Notificar &Nuevo";
            this.menuNotifNuevo.Click += new System.EventHandler(this.menuNotifNuevo_Click);
            // 
            // menuNotifAdjFicha
            // 
            this.menuNotifAdjFicha.Name = "menuNotifAdjFicha";
            this.menuNotifAdjFicha.Size = new System.Drawing.Size(244, 22);
            this.menuNotifAdjFicha.Text = "Notificar Adjuntos de &Ficha";
            this.menuNotifAdjFicha.Click += new System.EventHandler(this.menuNotifAdjFicha_Click);
            // 
            // menuNotifAdjActu
            // 
            this.menuNotifAdjActu.Name = "menuNotifAdjActu";
            this.menuNotifAdjActu.Size = new System.Drawing.Size(244, 22);
            this.menuNotifAdjActu.Text = "Notificar Adjuntos de &Actuación";
            this.menuNotifAdjActu.Click += new System.EventHandler(this.menuNotifAdjActu_Click);
            // 
            // separador21
            // 
            this.separador21.Name = "separador21";
            this.separador21.Size = new System.Drawing.Size(241, 6);
            // 
            // menuTrasAdjFicha
            // 
            this.menuTrasAdjFicha.Name = "menuTrasAdjFicha";
            this.menuTrasAdjFicha.Size = new System.Drawing.Size(244, 22);
            this.menuTrasAdjFicha.Text = "&Trasladar Adjuntos de Ficha";
            this.menuTrasAdjFicha.Click += new System.EventHandler(this.menuTrasAdjFicha_Click);
            // 
            // menuTrasAdjActu
            // 
            this.menuTrasAdjActu.Name = "menuTrasAdjActu";
            this.menuTrasAdjActu.Size = new System.Drawing.Size(244, 22);
            this.menuTrasAdjActu.Text = "T&rasladar Adjuntos de Actuación";
            this.menuTrasAdjActu.Click += new System.EventHandler(this.menuTrasAdjActu_Click);
            // 
            // menuLexnet
            // 
            this.menuLexnet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.escritoDeTrámiteToolStripMenuItem,
            this.iniciadorDeAsuntoToolStripMenuItem,
            this.iniciadorDeEjecuciónToolStripMenuItem,
            this.recursoDeQuejaToolStripMenuItem,
            this.personaciónToolStripMenuItem,
            this.defensaArt8002LECrToolStripMenuItem,
            this.recursoDeCasaciónAlTSToolStripMenuItem});
            this.menuLexnet.Name = "menuLexnet";
            this.menuLexnet.Size = new System.Drawing.Size(207, 22);
            this.menuLexnet.Text = "Enviar Lexnet";
            // 
            // escritoDeTrámiteToolStripMenuItem
            // 
            this.escritoDeTrámiteToolStripMenuItem.Name = "escritoDeTrámiteToolStripMenuItem";
            this.escritoDeTrámiteToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.escritoDeTrámiteToolStripMenuItem.Text = "&Escrito de Trámite";
            this.escritoDeTrámiteToolStripMenuItem.Click += new System.EventHandler(this.escritoDeTrámiteToolStripMenuItem_Click);
            // 
            // iniciadorDeAsuntoToolStripMenuItem
            // 
            this.iniciadorDeAsuntoToolStripMenuItem.Name = "iniciadorDeAsuntoToolStripMenuItem";
            this.iniciadorDeAsuntoToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.iniciadorDeAsuntoToolStripMenuItem.Text = "&Iniciador de Asunto";
            this.iniciadorDeAsuntoToolStripMenuItem.Click += new System.EventHandler(this.iniciadorDeAsuntoToolStripMenuItem_Click);
            // 
            // iniciadorDeEjecuciónToolStripMenuItem
            // 
            this.iniciadorDeEjecuciónToolStripMenuItem.Name = "iniciadorDeEjecuciónToolStripMenuItem";
            this.iniciadorDeEjecuciónToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.iniciadorDeEjecuciónToolStripMenuItem.Text = "I&niciador de Ejecución";
            this.iniciadorDeEjecuciónToolStripMenuItem.Click += new System.EventHandler(this.iniciadorDeEjecuciónToolStripMenuItem_Click);
            // 
            // recursoDeQuejaToolStripMenuItem
            // 
            this.recursoDeQuejaToolStripMenuItem.Name = "recursoDeQuejaToolStripMenuItem";
            this.recursoDeQuejaToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.recursoDeQuejaToolStripMenuItem.Text = "&Recurso de Queja";
            this.recursoDeQuejaToolStripMenuItem.Click += new System.EventHandler(this.recursoDeQuejaToolStripMenuItem_Click);
            // 
            // personaciónToolStripMenuItem
            // 
            this.personaciónToolStripMenuItem.Name = "personaciónToolStripMenuItem";
            this.personaciónToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.personaciónToolStripMenuItem.Text = "&Personación";
            this.personaciónToolStripMenuItem.Click += new System.EventHandler(this.personaciónToolStripMenuItem_Click);
            // 
            // defensaArt8002LECrToolStripMenuItem
            // 
            this.defensaArt8002LECrToolStripMenuItem.Name = "defensaArt8002LECrToolStripMenuItem";
            this.defensaArt8002LECrToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.defensaArt8002LECrToolStripMenuItem.Text = "&Defensa Art 800.2 LECr";
            this.defensaArt8002LECrToolStripMenuItem.Click += new System.EventHandler(this.defensaArt8002LECrToolStripMenuItem_Click);
            // 
            // recursoDeCasaciónAlTSToolStripMenuItem
            // 
            this.recursoDeCasaciónAlTSToolStripMenuItem.Name = "recursoDeCasaciónAlTSToolStripMenuItem";
            this.recursoDeCasaciónAlTSToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.recursoDeCasaciónAlTSToolStripMenuItem.Text = "Recurso de &Casación al TS";
            this.recursoDeCasaciónAlTSToolStripMenuItem.Click += new System.EventHandler(this.recursoDeCasaciónAlTSToolStripMenuItem_Click);
            // 
            // separadorLexnet
            // 
            this.separadorLexnet.Name = "separadorLexnet";
            this.separadorLexnet.Size = new System.Drawing.Size(204, 6);
            // 
            // mnuCorreo
            // 
            this.mnuCorreo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nuevoToolStripMenuItem,
            this.mnuMensajeInternoDer,
            this.conPlantillaToolStripMenuItem,
            this.conPlantillaYAdjuntosToolStripMenuItem,
            this.toolStripSeparator4,
            this.mnuValoracion,
            this.mnuEnviarActuacion});
            this.mnuCorreo.Name = "mnuCorreo";
            this.mnuCorreo.Size = new System.Drawing.Size(207, 22);
            this.mnuCorreo.Text = "Correo";
            // 
            // nuevoToolStripMenuItem
            // 
            this.nuevoToolStripMenuItem.Name = "nuevoToolStripMenuItem";
            this.nuevoToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.nuevoToolStripMenuItem.Text = "Nuevo";
            this.nuevoToolStripMenuItem.Click += new System.EventHandler(this.mnuEnviarCorreo_Click);
            // 
            // mnuMensajeInternoDer
            // 
            this.mnuMensajeInternoDer.Name = "mnuMensajeInternoDer";
            this.mnuMensajeInternoDer.Size = new System.Drawing.Size(201, 22);
            this.mnuMensajeInternoDer.Text = "Interno";
            this.mnuMensajeInternoDer.Click += new System.EventHandler(this.mnuMensajeInterno_Click);
            // 
            // conPlantillaToolStripMenuItem
            // 
            this.conPlantillaToolStripMenuItem.Name = "conPlantillaToolStripMenuItem";
            this.conPlantillaToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.conPlantillaToolStripMenuItem.Text = "Con Plantilla";
            this.conPlantillaToolStripMenuItem.Click += new System.EventHandler(this.mnuEnviarCorreoPlantilla_Click);
            // 
            // conPlantillaYAdjuntosToolStripMenuItem
            // 
            this.conPlantillaYAdjuntosToolStripMenuItem.Name = "conPlantillaYAdjuntosToolStripMenuItem";
            this.conPlantillaYAdjuntosToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.conPlantillaYAdjuntosToolStripMenuItem.Text = "Con Plantilla y Adjuntos";
            this.conPlantillaYAdjuntosToolStripMenuItem.Click += new System.EventHandler(this.mnuCorreoPlantillaAdj_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(198, 6);
            // 
            // mnuValoracion
            // 
            this.mnuValoracion.Name = "mnuValoracion";
            this.mnuValoracion.Size = new System.Drawing.Size(201, 22);
            this.mnuValoracion.Text = "Valoración";
            this.mnuValoracion.Click += new System.EventHandler(this.mnuValoracion_Click);
            // 
            // mnuEnviarActuacion
            // 
            this.mnuEnviarActuacion.Name = "mnuEnviarActuacion";
            this.mnuEnviarActuacion.Size = new System.Drawing.Size(201, 22);
            this.mnuEnviarActuacion.Text = "Enviar Actuación";
            this.mnuEnviarActuacion.Click += new System.EventHandler(this.mnuEnviarActuacion_Click);
            // 
            // menuBotonTab
            // 
            this.menuBotonTab.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVistaListado,
            this.mnuVistaListadoNotas,
            this.mnuVistaNotas});
            this.menuBotonTab.Name = "menuHistorial";
            this.menuBotonTab.Size = new System.Drawing.Size(186, 70);
            // 
            // mnuVistaListado
            // 
            this.mnuVistaListado.Name = "mnuVistaListado";
            this.mnuVistaListado.Size = new System.Drawing.Size(185, 22);
            this.mnuVistaListado.Text = "Vista Listado";
            this.mnuVistaListado.Click += new System.EventHandler(this.mnuVistaListado_Click);
            // 
            // mnuVistaListadoNotas
            // 
            this.mnuVistaListadoNotas.Name = "mnuVistaListadoNotas";
            this.mnuVistaListadoNotas.Size = new System.Drawing.Size(185, 22);
            this.mnuVistaListadoNotas.Text = "Vista Listado + Notas";
            this.mnuVistaListadoNotas.Click += new System.EventHandler(this.mnuVistaListadoNotas_Click);
            // 
            // mnuVistaNotas
            // 
            this.mnuVistaNotas.Name = "mnuVistaNotas";
            this.mnuVistaNotas.Size = new System.Drawing.Size(185, 22);
            this.mnuVistaNotas.Text = "Vista Notas";
            this.mnuVistaNotas.Click += new System.EventHandler(this.mnuVistaNotas_Click);
            // 
            // menuClickDerechoSesionFormativa
            // 
            this.menuClickDerechoSesionFormativa.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAltaHorario,
            this.mnuBajaHorario});
            this.menuClickDerechoSesionFormativa.Name = "menuClickDerechoSesionFormativa";
            this.menuClickDerechoSesionFormativa.Size = new System.Drawing.Size(128, 48);
            // 
            // mnuAltaHorario
            // 
            this.mnuAltaHorario.Name = "mnuAltaHorario";
            this.mnuAltaHorario.Size = new System.Drawing.Size(127, 22);
            this.mnuAltaHorario.Text = "Alta Clase";
            this.mnuAltaHorario.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // mnuBajaHorario
            // 
            this.mnuBajaHorario.Name = "mnuBajaHorario";
            this.mnuBajaHorario.Size = new System.Drawing.Size(127, 22);
            this.mnuBajaHorario.Text = "Baja Clase";
            this.mnuBajaHorario.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.pnlSuperior);
            this.pnlTop.Controls.Add(this.pnlOpcionesExternas);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(824, 30);
            this.pnlTop.TabIndex = 1;
            this.pnlTop.Visible = false;
            // 
            // pnlListaActuaciones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.pnlTop);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "pnlListaActuaciones";
            this.Size = new System.Drawing.Size(824, 477);
            this.Resize += new System.EventHandler(this.pnlListaActuaciones_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.btnRejillaFiltro)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNotasFiltro)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBotones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIrAHistorial)).EndInit();
            this.menuContextualVistaNotas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.pnlSuperior.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPestaña)).EndInit();
            this.pnlFiltros.ResumeLayout(false);
            this.pnlFiltros.PerformLayout();
            this.flpBotones.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.pnlContenido.PerformLayout();
            this.splitGridNotas.Panel1.ResumeLayout(false);
            this.splitGridNotas.Panel2.ResumeLayout(false);
            this.splitGridNotas.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitGridNotas)).EndInit();
            this.splitGridNotas.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTratamientos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridActuaciones)).EndInit();
            this.pnlScroll.ResumeLayout(false);
            this.pnlScroll.PerformLayout();
            this.pnlBotonesGridImagen.ResumeLayout(false);
            this.pnlBotonesGrid.ResumeLayout(false);
            this.pnlBotonesGrid.PerformLayout();
            this.menuOpcionesCorreo.ResumeLayout(false);
            this.flpBotonesOcultos.ResumeLayout(false);
            this.pnlFiltroBotones.ResumeLayout(false);
            this.pnlFiltroBotones.PerformLayout();
            this.pnlIndicadores.ResumeLayout(false);
            this.mnuClickDerecho.ResumeLayout(false);
            this.menuBotonTab.ResumeLayout(false);
            this.menuClickDerechoSesionFormativa.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
