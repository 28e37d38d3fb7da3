namespace Comun.Agenda
{
    partial class frmAgenda
    {
        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAgenda));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions3 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            this.flpBotones = new Controles.IxraLix.MNFlowLayoutPanel();
            this.btnAlta = new Controles.IxraLix.MNSplitButton();
            this.menuAlta = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAltaRapida = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAltaCompleta = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAltaPropiaRapida = new System.Windows.Forms.ToolStripMenuItem();
            this.tratamientoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnBaja = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCorreo = new Controles.IxraLix.MNSplitButton();
            this.menuCorreo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCorreoNuevo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCorreoConPlantilla = new System.Windows.Forms.ToolStripMenuItem();
            this.separadorCorreoAdjuntos = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCorreoConAdjuntos = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCorreoAdjuntos = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCorreoConPlantillaAdjuntos = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCorreoActuacion = new System.Windows.Forms.ToolStripMenuItem();
            this.separadorMNAccept = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAccept = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAcceptCorreo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAcceptAdjunto = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMensajeInterno = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuVideollamada = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVideoZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.btnWhatsapp = new Controles.IxraLix.MNSplitButton();
            this.menuWhatsapp = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuWhatsNuevo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuWhatsPlantilla = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMNAccept = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAcceptWhatsAppAdjunto = new System.Windows.Forms.ToolStripMenuItem();
            this.mnAcceptWhatsApp = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAdjuntos = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnImrimir = new Controles.IxraLix.MNSplitButton();
            this.mnuImprimir = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.wordToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pDFToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.wacomToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.separadorImpTickets2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuImprimirTicket = new System.Windows.Forms.ToolStripMenuItem();
            this.separadorImpTickets1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuImprimirVista = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImprimirListado = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuListadoPersonalizado = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuListadoPersonalizadoWord = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuListadoPersonalizadoPDF = new System.Windows.Forms.ToolStripMenuItem();
            this.btnExcel = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCobrar = new Controles.IxraLix.MNSplitButton();
            this.menuCobrar = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCobrar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCobroPendiente = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFacturar = new System.Windows.Forms.ToolStripMenuItem();
            this.cobrarAAseguradoraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCobrarTarjeta = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCobrarTarjetaCorreo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCobrarTarjetaWhatsApp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCobrarTratamientos = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOpciones = new Controles.IxraLix.MNSplitButton();
            this.menuOpciones = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuReservarHueco = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparadorReservarHueco = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCopiar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCortar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPegar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparadorPegar = new System.Windows.Forms.ToolStripSeparator();
            this.mnuOpcionesIrA = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIrAFicha = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIrAHistorial = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIrAOdontograma = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIrADocManager = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIrAEconomico = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparadorIrA = new System.Windows.Forms.ToolStripSeparator();
            this.mnuOpcionesRealizar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMoverActuaciones = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparadorRealizar = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCambiarEstado = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrivada = new System.Windows.Forms.ToolStripMenuItem();
            this.separadorCambiarEstado = new System.Windows.Forms.ToolStripSeparator();
            this.mnuOpcionesAsignarColor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.traspasarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparadorAsignarColor = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAsociarABono = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparadorAsociarABono = new System.Windows.Forms.ToolStripSeparator();
            this.mnuOpcionesEnviarSMS = new System.Windows.Forms.ToolStripMenuItem();
            this.wordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pDFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wacomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlBotonera = new Controles.IxraLix.MNPanel();
            this.pnlBotonSalir = new Controles.IxraLix.MNPanel();
            this.btnSalir = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlSuperior = new Controles.IxraLix.MNPanel();
            this.pnlFiltros = new Controles.IxraLix.MNPanel();
            this.btnAulas = new System.Windows.Forms.PictureBox();
            this.panelFiltroColor = new pnlFiltroColor();
            this.pnlCalendarios = new Controles.IxraLix.MNPanel();
            this.btnCalendarios = new System.Windows.Forms.PictureBox();
            this.pnlFiltroUsuarios = new Controles.IxraLix.MNPanel();
            this.btnUsuarios = new System.Windows.Forms.PictureBox();
            this.pnlFiltroMultiple = new pnlFiltroMultiple();
            this.pnlOpciones = new Controles.IxraLix.MNFlowLayoutPanel();
            this.btnVistaAgenda = new System.Windows.Forms.PictureBox();
            this.btnVistaPestañas = new System.Windows.Forms.PictureBox();
            this.btnVistaLista = new System.Windows.Forms.PictureBox();
            this.btnVistaListadoPestañas = new System.Windows.Forms.PictureBox();
            this.btnVistaDisponibilidad = new System.Windows.Forms.PictureBox();
            this.menuConfiguracion = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuConfigIniciales = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeleccionarEmpresa = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHorario = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHorarioGeneral = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHorarioTrabajador = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIntervaloMinutos = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIntervalo60Min = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIntervalo30Min = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIntervalo15Min = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIntervalo10Min = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIntervalo6Min = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIntervalo5Min = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPeriodoPred = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPanelInformativo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPersonalizarInformacion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPersonalizarExpedientes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPersonalizarBases = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPanelPosicion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPosicionEmergente = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPosicionFijo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFijoArriba = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFijoAbajo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDisponibilidad = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSkins = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPosicionBotonera = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBotoneraArriba = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBotoneraAbajo = new System.Windows.Forms.ToolStripMenuItem();
            this.vistaActuaciónToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigAvanzadas = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigGenerales = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAgruparPor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAgruparNinguno = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAgruparFecha = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAgruparUsuario = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAgruparAula = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigDobleClick = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigDobleClickActuacion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigDobleClickActuacionPropia = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigDobleClickTratamiento = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigAccionDefectoActuacion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAccionDefectoRapida = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAccionDefectoCompleta = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNivelesPrivacidad = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigNiveles = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCobrarConFactura = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFacturarPorBI = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFacturarPorTotales = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigFavoritos = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcionesRaton = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigSync = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigSyncGoogleCalendar = new System.Windows.Forms.ToolStripMenuItem();
            this.officeOutlookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMostrarEstadosCita = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfCitaOnline = new System.Windows.Forms.ToolStripMenuItem();
            this.btnVistaSelMultiple = new System.Windows.Forms.PictureBox();
            this.btnActualizar = new System.Windows.Forms.PictureBox();
            this.btnConfiguracion = new System.Windows.Forms.PictureBox();
            this.pnlAgenda = new Controles.IxraLix.MNPanel();
            this.mnSplitPestañas = new Controles.IxraLix.MNSplitContainer();
            this.mnSplitCalendarios = new Controles.IxraLix.MNSplitContainer();
            this.pnlVistaDisponibilidad = new Comun.Historial.pnlListaActuaciones();
            this.pnlListaActuaciones = new Comun.Historial.pnlListaActuaciones();
            this.scpAgenda = new SchedulerControlPanel();
            this.mnSplitCalendarioUsuarios = new Controles.IxraLix.MNSplitContainer();
            this.dateNavigator = new DevExpress.XtraScheduler.DateNavigator();
            this.pnlTreeListUsuarios = new pnlTreeListUsuarios();
            this.tabPestañas = new Controles.IxraLix.MNTabControl();
            this.tabHistorialCliente = new XtraTabWithButtons.XtraTabPageDescendant();
            this.tabDatosGenerales = new XtraTabWithButtons.XtraTabPageDescendant();
            this.tabPerfil = new XtraTabWithButtons.XtraTabPageDescendant();
            this.tabAdjuntos = new DevExpress.XtraTab.XtraTabPage();
            this.tabHistorialExpediente = new XtraTabWithButtons.XtraTabPageDescendant();
            this.tabNotas1 = new XtraTabWithButtons.XtraTabPageDescendant();
            this.tabNotas2 = new XtraTabWithButtons.XtraTabPageDescendant();
            this.tabNotas3 = new XtraTabWithButtons.XtraTabPageDescendant();
            this.tabNotas4 = new XtraTabWithButtons.XtraTabPageDescendant();
            this.tabNotas5 = new XtraTabWithButtons.XtraTabPageDescendant();
            this.tabNotas6 = new XtraTabWithButtons.XtraTabPageDescendant();
            this.tabActuacionesAtrasadas = new XtraTabWithButtons.XtraTabPageDescendant();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlBotoneraSuperior = new Controles.IxraLix.MNPanel();
            this.pnlBotones = new Controles.IxraLix.MNFlowLayoutPanel();
            this.tiempoActualizacion = new System.Windows.Forms.Timer(this.components);
            this.mnuSeparadorAtajosRpa = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAtajosRpa = new System.Windows.Forms.ToolStripMenuItem();
            this.flpBotones.SuspendLayout();
            this.menuAlta.SuspendLayout();
            this.menuCorreo.SuspendLayout();
            this.menuWhatsapp.SuspendLayout();
            this.mnuImprimir.SuspendLayout();
            this.menuCobrar.SuspendLayout();
            this.menuOpciones.SuspendLayout();
            this.pnlBotonera.SuspendLayout();
            this.pnlBotonSalir.SuspendLayout();
            this.pnlSuperior.SuspendLayout();
            this.pnlFiltros.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAulas)).BeginInit();
            this.pnlCalendarios.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCalendarios)).BeginInit();
            this.pnlFiltroUsuarios.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnUsuarios)).BeginInit();
            this.pnlOpciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaAgenda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaPestañas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaLista)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaListadoPestañas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaDisponibilidad)).BeginInit();
            this.menuConfiguracion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaSelMultiple)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnActualizar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).BeginInit();
            this.pnlAgenda.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mnSplitPestañas)).BeginInit();
            this.mnSplitPestañas.Panel1.SuspendLayout();
            this.mnSplitPestañas.Panel2.SuspendLayout();
            this.mnSplitPestañas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mnSplitCalendarios)).BeginInit();
            this.mnSplitCalendarios.Panel1.SuspendLayout();
            this.mnSplitCalendarios.Panel2.SuspendLayout();
            this.mnSplitCalendarios.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mnSplitCalendarioUsuarios)).BeginInit();
            this.mnSplitCalendarioUsuarios.Panel1.SuspendLayout();
            this.mnSplitCalendarioUsuarios.Panel2.SuspendLayout();
            this.mnSplitCalendarioUsuarios.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateNavigator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateNavigator.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPestañas)).BeginInit();
            this.tabPestañas.SuspendLayout();
            this.pnlBotoneraSuperior.SuspendLayout();
            this.SuspendLayout();
            // 
            // flpBotones
            // 
            this.flpBotones.AutoSize = true;
            this.flpBotones.BackColor = System.Drawing.Color.White;
            this.flpBotones.Controls.Add(this.btnAlta);
            this.flpBotones.Controls.Add(this.btnBaja);
            this.flpBotones.Controls.Add(this.btnModificar);
            this.flpBotones.Controls.Add(this.btnCorreo);
            this.flpBotones.Controls.Add(this.btnWhatsapp);
            this.flpBotones.Controls.Add(this.btnAdjuntos);
            this.flpBotones.Controls.Add(this.btnImrimir);
            this.flpBotones.Controls.Add(this.btnExcel);
            this.flpBotones.Controls.Add(this.btnCobrar);
            this.flpBotones.Controls.Add(this.btnOpciones);
            this.flpBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flpBotones.Location = new System.Drawing.Point(0, -36);
            this.flpBotones.Margin = new System.Windows.Forms.Padding(0);
            this.flpBotones.Name = "flpBotones";
            this.flpBotones.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.flpBotones.Size = new System.Drawing.Size(895, 92);
            this.flpBotones.TabIndex = 0;
            // 
            // btnAlta
            // 
            this.btnAlta.AllButtonAsSplitRegion = false;
            this.btnAlta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAlta.ContextMenuStrip = this.menuAlta;
            this.btnAlta.FlatAppearance.BorderSize = 0;
            this.btnAlta.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAlta.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAlta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlta.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAlta.ForeColor = System.Drawing.Color.White;
            this.btnAlta.Image = null;
            this.btnAlta.Location = new System.Drawing.Point(3, 3);
            this.btnAlta.Name = "btnAlta";
            this.btnAlta.Size = new System.Drawing.Size(90, 40);
            this.btnAlta.SplitMenuStrip = this.menuAlta;
            this.btnAlta.TabIndex = 0;
            this.btnAlta.Text = "&Alta";
            this.btnAlta.UseVisualStyleBackColor = false;
            this.btnAlta.Click += new System.EventHandler(this.btnAlta_Click);
            // 
            // menuAlta
            // 
            this.menuAlta.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAltaRapida,
            this.mnuAltaCompleta,
            this.mnuAltaPropiaRapida,
            this.tratamientoToolStripMenuItem});
            this.menuAlta.Name = "menuAlta";
            this.menuAlta.Size = new System.Drawing.Size(138, 92);
            // 
            // mnuAltaRapida
            // 
            this.mnuAltaRapida.Name = "mnuAltaRapida";
            this.mnuAltaRapida.Size = new System.Drawing.Size(137, 22);
            this.mnuAltaRapida.Text = "Rápida";
            this.mnuAltaRapida.Click += new System.EventHandler(this.mnuAltaRapida_Click);
            // 
            // mnuAltaCompleta
            // 
            this.mnuAltaCompleta.Name = "mnuAltaCompleta";
            this.mnuAltaCompleta.Size = new System.Drawing.Size(137, 22);
            this.mnuAltaCompleta.Text = "Completa";
            this.mnuAltaCompleta.Click += new System.EventHandler(this.mnuAltaCompleta_Click);
            // 
            // mnuAltaPropiaRapida
            // 
            this.mnuAltaPropiaRapida.Name = "mnuAltaPropiaRapida";
            this.mnuAltaPropiaRapida.Size = new System.Drawing.Size(137, 22);
            this.mnuAltaPropiaRapida.Text = "Propia";
            this.mnuAltaPropiaRapida.Click += new System.EventHandler(this.mnuAltaPropiaRapida_Click);
            // 
            // tratamientoToolStripMenuItem
            // 
            this.tratamientoToolStripMenuItem.Name = "tratamientoToolStripMenuItem";
            this.tratamientoToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.tratamientoToolStripMenuItem.Text = "Tratamiento";
            this.tratamientoToolStripMenuItem.Click += new System.EventHandler(this.tratamientoToolStripMenuItem_Click);
            // 
            // btnBaja
            // 
            this.btnBaja.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnBaja.FlatAppearance.BorderSize = 0;
            this.btnBaja.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnBaja.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnBaja.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBaja.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBaja.ForeColor = System.Drawing.Color.White;
            this.btnBaja.Location = new System.Drawing.Point(99, 3);
            this.btnBaja.Name = "btnBaja";
            this.btnBaja.Size = new System.Drawing.Size(90, 40);
            this.btnBaja.TabIndex = 1;
            this.btnBaja.Text = "&Baja";
            this.btnBaja.UseVisualStyleBackColor = false;
            this.btnBaja.Click += new System.EventHandler(this.btnBaja_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnModificar.FlatAppearance.BorderSize = 0;
            this.btnModificar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnModificar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnModificar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificar.ForeColor = System.Drawing.Color.White;
            this.btnModificar.Location = new System.Drawing.Point(195, 3);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(90, 40);
            this.btnModificar.TabIndex = 2;
            this.btnModificar.Text = "&Modificar";
            this.btnModificar.UseVisualStyleBackColor = false;
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnCorreo
            // 
            this.btnCorreo.AllButtonAsSplitRegion = false;
            this.btnCorreo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCorreo.ContextMenuStrip = this.menuCorreo;
            this.btnCorreo.FlatAppearance.BorderSize = 0;
            this.btnCorreo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCorreo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCorreo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCorreo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCorreo.ForeColor = System.Drawing.Color.White;
            this.btnCorreo.Image = null;
            this.btnCorreo.Location = new System.Drawing.Point(291, 3);
            this.btnCorreo.Name = "btnCorreo";
            this.btnCorreo.Size = new System.Drawing.Size(90, 40);
            this.btnCorreo.SplitMenuStrip = this.menuCorreo;
            this.btnCorreo.TabIndex = 3;
            this.btnCorreo.Text = "Correo";
            this.btnCorreo.UseVisualStyleBackColor = false;
            this.btnCorreo.Click += new System.EventHandler(this.btnCorreo_Click);
            // 
            // menuCorreo
            // 
            this.menuCorreo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCorreoNuevo,
            this.mnuCorreoConPlantilla,
            this.separadorCorreoAdjuntos,
            this.mnuCorreoConAdjuntos,
            this.toolStripSeparator1,
            this.mnuCorreoActuacion,
            this.separadorMNAccept,
            this.mnuAccept,
            this.toolStripSeparator2,
            this.mnuAtajosRpa,
            this.mnuSeparadorAtajosRpa,
            this.mnuMensajeInterno,
            this.toolStripSeparator5,
            this.mnuVideollamada});
            this.menuCorreo.Name = "menuCorreo";
            this.menuCorreo.Size = new System.Drawing.Size(164, 238);
            // 
            // mnuCorreoNuevo
            // 
            this.mnuCorreoNuevo.Name = "mnuCorreoNuevo";
            this.mnuCorreoNuevo.Size = new System.Drawing.Size(163, 22);
            this.mnuCorreoNuevo.Text = "Nuevo";
            this.mnuCorreoNuevo.Click += new System.EventHandler(this.mnuCorreoNuevo_Click);
            // 
            // mnuCorreoConPlantilla
            // 
            this.mnuCorreoConPlantilla.Name = "mnuCorreoConPlantilla";
            this.mnuCorreoConPlantilla.Size = new System.Drawing.Size(163, 22);
            this.mnuCorreoConPlantilla.Text = "Con Plantilla";
            this.mnuCorreoConPlantilla.Click += new System.EventHandler(this.mnuCorreoConPlantilla_Click);
            // 
            // separadorCorreoAdjuntos
            // 
            this.separadorCorreoAdjuntos.Name = "separadorCorreoAdjuntos";
            this.separadorCorreoAdjuntos.Size = new System.Drawing.Size(160, 6);
            // 
            // mnuCorreoConAdjuntos
            // 
            this.mnuCorreoConAdjuntos.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCorreoAdjuntos,
            this.mnuCorreoConPlantillaAdjuntos});
            this.mnuCorreoConAdjuntos.Name = "mnuCorreoConAdjuntos";
            this.mnuCorreoConAdjuntos.Size = new System.Drawing.Size(163, 22);
            this.mnuCorreoConAdjuntos.Text = "Con Adjuntos";
            // 
            // mnuCorreoAdjuntos
            // 
            this.mnuCorreoAdjuntos.Name = "mnuCorreoAdjuntos";
            this.mnuCorreoAdjuntos.Size = new System.Drawing.Size(141, 22);
            this.mnuCorreoAdjuntos.Text = "Nuevo";
            this.mnuCorreoAdjuntos.Click += new System.EventHandler(this.mnuCorreoAdjuntos_Click);
            // 
            // mnuCorreoConPlantillaAdjuntos
            // 
            this.mnuCorreoConPlantillaAdjuntos.Name = "mnuCorreoConPlantillaAdjuntos";
            this.mnuCorreoConPlantillaAdjuntos.Size = new System.Drawing.Size(141, 22);
            this.mnuCorreoConPlantillaAdjuntos.Text = "Con Plantilla";
            this.mnuCorreoConPlantillaAdjuntos.Click += new System.EventHandler(this.mnuCorreoConPlantillaAdjuntos_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(160, 6);
            // 
            // mnuCorreoActuacion
            // 
            this.mnuCorreoActuacion.Name = "mnuCorreoActuacion";
            this.mnuCorreoActuacion.Size = new System.Drawing.Size(163, 22);
            this.mnuCorreoActuacion.Text = "Enviar Actuación";
            this.mnuCorreoActuacion.Click += new System.EventHandler(this.mnuCorreoActuacion_Click);
            // 
            // separadorMNAccept
            // 
            this.separadorMNAccept.Name = "separadorMNAccept";
            this.separadorMNAccept.Size = new System.Drawing.Size(160, 6);
            // 
            // mnuAccept
            // 
            this.mnuAccept.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAcceptCorreo,
            this.mnuAcceptAdjunto});
            this.mnuAccept.Name = "mnuAccept";
            this.mnuAccept.Size = new System.Drawing.Size(163, 22);
            this.mnuAccept.Text = "MN Accept";
            // 
            // mnuAcceptCorreo
            // 
            this.mnuAcceptCorreo.Name = "mnuAcceptCorreo";
            this.mnuAcceptCorreo.Size = new System.Drawing.Size(238, 22);
            this.mnuAcceptCorreo.Text = "Accept de Correo";
            this.mnuAcceptCorreo.Click += new System.EventHandler(this.mnuAcceptCorreo_Click);
            // 
            // mnuAcceptAdjunto
            // 
            this.mnuAcceptAdjunto.Name = "mnuAcceptAdjunto";
            this.mnuAcceptAdjunto.Size = new System.Drawing.Size(238, 22);
            this.mnuAcceptAdjunto.Text = "Accept de Adjuntos por Correo";
            this.mnuAcceptAdjunto.Click += new System.EventHandler(this.mnuAcceptAdjunto_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(160, 6);
            // 
            // mnuMensajeInterno
            // 
            this.mnuMensajeInterno.Name = "mnuMensajeInterno";
            this.mnuMensajeInterno.Size = new System.Drawing.Size(163, 22);
            this.mnuMensajeInterno.Text = "Mensaje Interno";
            this.mnuMensajeInterno.Click += new System.EventHandler(this.mnuMensajeInterno_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(160, 6);
            this.toolStripSeparator5.Visible = false;
            // 
            // mnuVideollamada
            // 
            this.mnuVideollamada.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVideoZoom});
            this.mnuVideollamada.Name = "mnuVideollamada";
            this.mnuVideollamada.Size = new System.Drawing.Size(163, 22);
            this.mnuVideollamada.Text = "Videollamada";
            this.mnuVideollamada.Visible = false;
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
            this.btnWhatsapp.AllButtonAsSplitRegion = false;
            this.btnWhatsapp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnWhatsapp.ContextMenuStrip = this.menuWhatsapp;
            this.btnWhatsapp.FlatAppearance.BorderSize = 0;
            this.btnWhatsapp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnWhatsapp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnWhatsapp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWhatsapp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnWhatsapp.ForeColor = System.Drawing.Color.White;
            this.btnWhatsapp.Image = null;
            this.btnWhatsapp.Location = new System.Drawing.Point(387, 3);
            this.btnWhatsapp.Name = "btnWhatsapp";
            this.btnWhatsapp.Size = new System.Drawing.Size(90, 40);
            this.btnWhatsapp.SplitMenuStrip = this.menuWhatsapp;
            this.btnWhatsapp.TabIndex = 9;
            this.btnWhatsapp.Text = "Whatsapp";
            this.btnWhatsapp.UseVisualStyleBackColor = false;
            this.btnWhatsapp.Click += new System.EventHandler(this.btnWhatsapp_Click);
            // 
            // menuWhatsapp
            // 
            this.menuWhatsapp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuWhatsNuevo,
            this.menuWhatsPlantilla,
            this.toolStripSeparator4,
            this.mnuMNAccept});
            this.menuWhatsapp.Name = "menuWhatsapp";
            this.menuWhatsapp.Size = new System.Drawing.Size(142, 76);
            // 
            // menuWhatsNuevo
            // 
            this.menuWhatsNuevo.Name = "menuWhatsNuevo";
            this.menuWhatsNuevo.Size = new System.Drawing.Size(141, 22);
            this.menuWhatsNuevo.Text = "Nuevo";
            this.menuWhatsNuevo.Click += new System.EventHandler(this.menuWhatsNuevo_Click);
            // 
            // menuWhatsPlantilla
            // 
            this.menuWhatsPlantilla.Name = "menuWhatsPlantilla";
            this.menuWhatsPlantilla.Size = new System.Drawing.Size(141, 22);
            this.menuWhatsPlantilla.Text = "Con Plantilla";
            this.menuWhatsPlantilla.Click += new System.EventHandler(this.menuWhatsPlantilla_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(138, 6);
            // 
            // mnuMNAccept
            // 
            this.mnuMNAccept.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAcceptWhatsAppAdjunto,
            this.mnAcceptWhatsApp});
            this.mnuMNAccept.Name = "mnuMNAccept";
            this.mnuMNAccept.Size = new System.Drawing.Size(141, 22);
            this.mnuMNAccept.Text = "MN Accept";
            // 
            // mnuAcceptWhatsAppAdjunto
            // 
            this.mnuAcceptWhatsAppAdjunto.Name = "mnuAcceptWhatsAppAdjunto";
            this.mnuAcceptWhatsAppAdjunto.Size = new System.Drawing.Size(250, 22);
            this.mnuAcceptWhatsAppAdjunto.Text = "Accept de Adjunto por Whatsapp";
            this.mnuAcceptWhatsAppAdjunto.Click += new System.EventHandler(this.mnuAcceptWhatsAppAdjunto_Click);
            // 
            // mnAcceptWhatsApp
            // 
            this.mnAcceptWhatsApp.Name = "mnAcceptWhatsApp";
            this.mnAcceptWhatsApp.Size = new System.Drawing.Size(250, 22);
            this.mnAcceptWhatsApp.Text = "Accept de Whatsapp";
            this.mnAcceptWhatsApp.Click += new System.EventHandler(this.mnAcceptWhatsApp_Click);
            // 
            // btnAdjuntos
            // 
            this.btnAdjuntos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAdjuntos.FlatAppearance.BorderSize = 0;
            this.btnAdjuntos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAdjuntos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAdjuntos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdjuntos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdjuntos.ForeColor = System.Drawing.Color.White;
            this.btnAdjuntos.Location = new System.Drawing.Point(483, 3);
            this.btnAdjuntos.Name = "btnAdjuntos";
            this.btnAdjuntos.Size = new System.Drawing.Size(90, 40);
            this.btnAdjuntos.TabIndex = 4;
            this.btnAdjuntos.Text = "&Adjuntos";
            this.btnAdjuntos.UseVisualStyleBackColor = false;
            this.btnAdjuntos.Click += new System.EventHandler(this.btnAdjuntos_Click);
            // 
            // btnImrimir
            // 
            this.btnImrimir.AllButtonAsSplitRegion = false;
            this.btnImrimir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnImrimir.ContextMenuStrip = this.mnuImprimir;
            this.btnImrimir.FlatAppearance.BorderSize = 0;
            this.btnImrimir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnImrimir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnImrimir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImrimir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImrimir.ForeColor = System.Drawing.Color.White;
            this.btnImrimir.Image = null;
            this.btnImrimir.Location = new System.Drawing.Point(579, 3);
            this.btnImrimir.Name = "btnImrimir";
            this.btnImrimir.Size = new System.Drawing.Size(90, 40);
            this.btnImrimir.SplitMenuStrip = this.mnuImprimir;
            this.btnImrimir.TabIndex = 5;
            this.btnImrimir.Text = "&Imprimir";
            this.btnImrimir.UseVisualStyleBackColor = false;
            this.btnImrimir.Click += new System.EventHandler(this.btnImrimir_Click);
            // 
            // mnuImprimir
            // 
            this.mnuImprimir.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wordToolStripMenuItem1,
            this.pDFToolStripMenuItem1,
            this.wacomToolStripMenuItem1,
            this.separadorImpTickets2,
            this.mnuImprimirTicket,
            this.separadorImpTickets1,
            this.mnuImprimirVista,
            this.mnuImprimirListado,
            this.mnuListadoPersonalizado});
            this.mnuImprimir.Name = "menuCorreo";
            this.mnuImprimir.Size = new System.Drawing.Size(189, 170);
            this.mnuImprimir.Opening += new System.ComponentModel.CancelEventHandler(this.mnuImprimir_Opening);
            // 
            // wordToolStripMenuItem1
            // 
            this.wordToolStripMenuItem1.Name = "wordToolStripMenuItem1";
            this.wordToolStripMenuItem1.Size = new System.Drawing.Size(188, 22);
            this.wordToolStripMenuItem1.Text = "Word";
            this.wordToolStripMenuItem1.Click += new System.EventHandler(this.wordToolStripMenuItem1_Click);
            // 
            // pDFToolStripMenuItem1
            // 
            this.pDFToolStripMenuItem1.Name = "pDFToolStripMenuItem1";
            this.pDFToolStripMenuItem1.Size = new System.Drawing.Size(188, 22);
            this.pDFToolStripMenuItem1.Text = "PDF";
            this.pDFToolStripMenuItem1.Click += new System.EventHandler(this.pDFToolStripMenuItem1_Click);
            // 
            // wacomToolStripMenuItem1
            // 
            this.wacomToolStripMenuItem1.Name = "wacomToolStripMenuItem1";
            this.wacomToolStripMenuItem1.Size = new System.Drawing.Size(188, 22);
            this.wacomToolStripMenuItem1.Text = "Wacom";
            this.wacomToolStripMenuItem1.Click += new System.EventHandler(this.wacomToolStripMenuItem1_Click);
            // 
            // separadorImpTickets2
            // 
            this.separadorImpTickets2.Name = "separadorImpTickets2";
            this.separadorImpTickets2.Size = new System.Drawing.Size(185, 6);
            // 
            // mnuImprimirTicket
            // 
            this.mnuImprimirTicket.Name = "mnuImprimirTicket";
            this.mnuImprimirTicket.Size = new System.Drawing.Size(188, 22);
            this.mnuImprimirTicket.Text = "Ticket";
            this.mnuImprimirTicket.Click += new System.EventHandler(this.mnuImprimirTicket_Click);
            // 
            // separadorImpTickets1
            // 
            this.separadorImpTickets1.Name = "separadorImpTickets1";
            this.separadorImpTickets1.Size = new System.Drawing.Size(185, 6);
            // 
            // mnuImprimirVista
            // 
            this.mnuImprimirVista.Name = "mnuImprimirVista";
            this.mnuImprimirVista.Size = new System.Drawing.Size(188, 22);
            this.mnuImprimirVista.Text = "Vista";
            this.mnuImprimirVista.Click += new System.EventHandler(this.mnuImprimirVista_Click);
            // 
            // mnuImprimirListado
            // 
            this.mnuImprimirListado.Name = "mnuImprimirListado";
            this.mnuImprimirListado.Size = new System.Drawing.Size(188, 22);
            this.mnuImprimirListado.Text = "Listado";
            this.mnuImprimirListado.Click += new System.EventHandler(this.mnuImprimirListado_Click);
            // 
            // mnuListadoPersonalizado
            // 
            this.mnuListadoPersonalizado.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuListadoPersonalizadoWord,
            this.mnuListadoPersonalizadoPDF});
            this.mnuListadoPersonalizado.Name = "mnuListadoPersonalizado";
            this.mnuListadoPersonalizado.Size = new System.Drawing.Size(188, 22);
            this.mnuListadoPersonalizado.Text = "Listado Personalizado";
            // 
            // mnuListadoPersonalizadoWord
            // 
            this.mnuListadoPersonalizadoWord.Name = "mnuListadoPersonalizadoWord";
            this.mnuListadoPersonalizadoWord.Size = new System.Drawing.Size(103, 22);
            this.mnuListadoPersonalizadoWord.Text = "Word";
            this.mnuListadoPersonalizadoWord.Click += new System.EventHandler(this.mnuListadoPersonalizadoWord_Click);
            // 
            // mnuListadoPersonalizadoPDF
            // 
            this.mnuListadoPersonalizadoPDF.Name = "mnuListadoPersonalizadoPDF";
            this.mnuListadoPersonalizadoPDF.Size = new System.Drawing.Size(103, 22);
            this.mnuListadoPersonalizadoPDF.Text = "PDF";
            this.mnuListadoPersonalizadoPDF.Click += new System.EventHandler(this.mnuListadoPersonalizadoPDF_Click);
            // 
            // btnExcel
            // 
            this.btnExcel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnExcel.FlatAppearance.BorderSize = 0;
            this.btnExcel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnExcel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnExcel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExcel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExcel.ForeColor = System.Drawing.Color.White;
            this.btnExcel.Location = new System.Drawing.Point(675, 3);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(90, 40);
            this.btnExcel.TabIndex = 6;
            this.btnExcel.Text = "&Excel";
            this.btnExcel.UseVisualStyleBackColor = false;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // btnCobrar
            // 
            this.btnCobrar.AllButtonAsSplitRegion = false;
            this.btnCobrar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCobrar.ContextMenuStrip = this.menuCobrar;
            this.btnCobrar.FlatAppearance.BorderSize = 0;
            this.btnCobrar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCobrar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCobrar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCobrar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCobrar.ForeColor = System.Drawing.Color.White;
            this.btnCobrar.Image = null;
            this.btnCobrar.Location = new System.Drawing.Point(771, 3);
            this.btnCobrar.Name = "btnCobrar";
            this.btnCobrar.Size = new System.Drawing.Size(90, 40);
            this.btnCobrar.SplitMenuStrip = this.menuCobrar;
            this.btnCobrar.TabIndex = 7;
            this.btnCobrar.Text = "&Cobrar";
            this.btnCobrar.UseVisualStyleBackColor = false;
            this.btnCobrar.Click += new System.EventHandler(this.btnCobrar_Click);
            // 
            // menuCobrar
            // 
            this.menuCobrar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCobrar,
            this.mnuCobroPendiente,
            this.mnuFacturar,
            this.cobrarAAseguradoraToolStripMenuItem,
            this.mnuCobrarTarjeta,
            this.mnuCobrarTratamientos});
            this.menuCobrar.Name = "menuOpciones";
            this.menuCobrar.Size = new System.Drawing.Size(190, 136);
            // 
            // mnuCobrar
            // 
            this.mnuCobrar.Name = "mnuCobrar";
            this.mnuCobrar.Size = new System.Drawing.Size(189, 22);
            this.mnuCobrar.Text = "Cobrar sin Factura";
            this.mnuCobrar.Click += new System.EventHandler(this.btnCobrar_Click);
            // 
            // mnuCobroPendiente
            // 
            this.mnuCobroPendiente.Name = "mnuCobroPendiente";
            this.mnuCobroPendiente.Size = new System.Drawing.Size(189, 22);
            this.mnuCobroPendiente.Text = "Cobro Pendiente";
            this.mnuCobroPendiente.Click += new System.EventHandler(this.mnuCobroPendiente_Click);
            // 
            // mnuFacturar
            // 
            this.mnuFacturar.Name = "mnuFacturar";
            this.mnuFacturar.Size = new System.Drawing.Size(189, 22);
            this.mnuFacturar.Text = "Cobrar con Factura";
            this.mnuFacturar.Click += new System.EventHandler(this.menuCobrar_Click);
            // 
            // cobrarAAseguradoraToolStripMenuItem
            // 
            this.cobrarAAseguradoraToolStripMenuItem.Name = "cobrarAAseguradoraToolStripMenuItem";
            this.cobrarAAseguradoraToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.cobrarAAseguradoraToolStripMenuItem.Text = "Cobrar a Aseguradora";
            this.cobrarAAseguradoraToolStripMenuItem.Click += new System.EventHandler(this.cobrarAAseguradoraToolStripMenuItem_Click);
            // 
            // mnuCobrarTarjeta
            // 
            this.mnuCobrarTarjeta.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCobrarTarjetaCorreo,
            this.mnuCobrarTarjetaWhatsApp});
            this.mnuCobrarTarjeta.Name = "mnuCobrarTarjeta";
            this.mnuCobrarTarjeta.Size = new System.Drawing.Size(189, 22);
            this.mnuCobrarTarjeta.Text = "Cobrar con Tarjeta";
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
            // mnuCobrarTratamientos
            // 
            this.mnuCobrarTratamientos.Name = "mnuCobrarTratamientos";
            this.mnuCobrarTratamientos.Size = new System.Drawing.Size(189, 22);
            this.mnuCobrarTratamientos.Text = "Cobrar Tratamientos";
            this.mnuCobrarTratamientos.Click += new System.EventHandler(this.mnuCobrarTratamientos_Click);
            // 
            // btnOpciones
            // 
            this.btnOpciones.AllButtonAsSplitRegion = false;
            this.btnOpciones.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnOpciones.ContextMenuStrip = this.menuOpciones;
            this.btnOpciones.FlatAppearance.BorderSize = 0;
            this.btnOpciones.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnOpciones.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnOpciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpciones.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOpciones.ForeColor = System.Drawing.Color.White;
            this.btnOpciones.Image = null;
            this.btnOpciones.Location = new System.Drawing.Point(3, 49);
            this.btnOpciones.Name = "btnOpciones";
            this.btnOpciones.Size = new System.Drawing.Size(90, 40);
            this.btnOpciones.SplitMenuStrip = this.menuOpciones;
            this.btnOpciones.TabIndex = 0;
            this.btnOpciones.Text = "&Opciones";
            this.btnOpciones.UseVisualStyleBackColor = false;
            // 
            // menuOpciones
            // 
            this.menuOpciones.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuReservarHueco,
            this.mnuSeparadorReservarHueco,
            this.mnuCopiar,
            this.mnuCortar,
            this.mnuPegar,
            this.mnuSeparadorPegar,
            this.mnuOpcionesIrA,
            this.mnuSeparadorIrA,
            this.mnuOpcionesRealizar,
            this.mnuMoverActuaciones,
            this.mnuSeparadorRealizar,
            this.mnuCambiarEstado,
            this.mnuPrivada,
            this.separadorCambiarEstado,
            this.mnuOpcionesAsignarColor,
            this.toolStripSeparator3,
            this.traspasarToolStripMenuItem,
            this.mnuSeparadorAsignarColor,
            this.mnuAsociarABono,
            this.mnuSeparadorAsociarABono,
            this.mnuOpcionesEnviarSMS});
            this.menuOpciones.Name = "menuOpciones";
            this.menuOpciones.Size = new System.Drawing.Size(254, 338);
            this.menuOpciones.Opening += new System.ComponentModel.CancelEventHandler(this.menuOpciones_Opening);
            // 
            // mnuReservarHueco
            // 
            this.mnuReservarHueco.Name = "mnuReservarHueco";
            this.mnuReservarHueco.Size = new System.Drawing.Size(253, 22);
            this.mnuReservarHueco.Text = "Reservar Hueco";
            this.mnuReservarHueco.Visible = false;
            this.mnuReservarHueco.Click += new System.EventHandler(this.mnuReservarHueco_Click);
            // 
            // mnuSeparadorReservarHueco
            // 
            this.mnuSeparadorReservarHueco.Name = "mnuSeparadorReservarHueco";
            this.mnuSeparadorReservarHueco.Size = new System.Drawing.Size(250, 6);
            this.mnuSeparadorReservarHueco.Visible = false;
            // 
            // mnuCopiar
            // 
            this.mnuCopiar.Name = "mnuCopiar";
            this.mnuCopiar.Size = new System.Drawing.Size(253, 22);
            this.mnuCopiar.Text = "Copiar";
            this.mnuCopiar.Click += new System.EventHandler(this.mnuCopiar_Click);
            // 
            // mnuCortar
            // 
            this.mnuCortar.Name = "mnuCortar";
            this.mnuCortar.Size = new System.Drawing.Size(253, 22);
            this.mnuCortar.Text = "Cortar";
            this.mnuCortar.Click += new System.EventHandler(this.mnuCortar_Click);
            // 
            // mnuPegar
            // 
            this.mnuPegar.Name = "mnuPegar";
            this.mnuPegar.Size = new System.Drawing.Size(253, 22);
            this.mnuPegar.Text = "Pegar";
            this.mnuPegar.Click += new System.EventHandler(this.mnuPegar_Click);
            // 
            // mnuSeparadorPegar
            // 
            this.mnuSeparadorPegar.Name = "mnuSeparadorPegar";
            this.mnuSeparadorPegar.Size = new System.Drawing.Size(250, 6);
            // 
            // mnuOpcionesIrA
            // 
            this.mnuOpcionesIrA.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuIrAFicha,
            this.mnuIrAHistorial,
            this.mnuIrAOdontograma,
            this.mnuIrADocManager,
            this.mnuIrAEconomico});
            this.mnuOpcionesIrA.Name = "mnuOpcionesIrA";
            this.mnuOpcionesIrA.Size = new System.Drawing.Size(253, 22);
            this.mnuOpcionesIrA.Text = "Ir a";
            // 
            // mnuIrAFicha
            // 
            this.mnuIrAFicha.Name = "mnuIrAFicha";
            this.mnuIrAFicha.Size = new System.Drawing.Size(149, 22);
            this.mnuIrAFicha.Text = "Ficha";
            this.mnuIrAFicha.Click += new System.EventHandler(this.mnuIrAFicha_Click);
            // 
            // mnuIrAHistorial
            // 
            this.mnuIrAHistorial.Name = "mnuIrAHistorial";
            this.mnuIrAHistorial.Size = new System.Drawing.Size(149, 22);
            this.mnuIrAHistorial.Text = "Historial";
            this.mnuIrAHistorial.Click += new System.EventHandler(this.mnuIrAHistorial_Click);
            // 
            // mnuIrAOdontograma
            // 
            this.mnuIrAOdontograma.Name = "mnuIrAOdontograma";
            this.mnuIrAOdontograma.Size = new System.Drawing.Size(149, 22);
            this.mnuIrAOdontograma.Text = "Odontograma";
            this.mnuIrAOdontograma.Click += new System.EventHandler(this.mnuIrAOdontograma_Click);
            // 
            // mnuIrADocManager
            // 
            this.mnuIrADocManager.Name = "mnuIrADocManager";
            this.mnuIrADocManager.Size = new System.Drawing.Size(149, 22);
            this.mnuIrADocManager.Text = "Doc Manager";
            this.mnuIrADocManager.Click += new System.EventHandler(this.mnuIrADocManager_Click);
            // 
            // mnuIrAEconomico
            // 
            this.mnuIrAEconomico.Name = "mnuIrAEconomico";
            this.mnuIrAEconomico.Size = new System.Drawing.Size(149, 22);
            this.mnuIrAEconomico.Text = "Económico";
            this.mnuIrAEconomico.Click += new System.EventHandler(this.mnuIrAEconomico_Click);
            // 
            // mnuSeparadorIrA
            // 
            this.mnuSeparadorIrA.Name = "mnuSeparadorIrA";
            this.mnuSeparadorIrA.Size = new System.Drawing.Size(250, 6);
            // 
            // mnuOpcionesRealizar
            // 
            this.mnuOpcionesRealizar.Name = "mnuOpcionesRealizar";
            this.mnuOpcionesRealizar.Size = new System.Drawing.Size(253, 22);
            this.mnuOpcionesRealizar.Text = "Realizar";
            this.mnuOpcionesRealizar.Click += new System.EventHandler(this.mnuOpcionesRealizar_Click);
            // 
            // mnuMoverActuaciones
            // 
            this.mnuMoverActuaciones.Name = "mnuMoverActuaciones";
            this.mnuMoverActuaciones.Size = new System.Drawing.Size(253, 22);
            this.mnuMoverActuaciones.Text = "Mover Actuaciones Seleccionadas";
            this.mnuMoverActuaciones.Click += new System.EventHandler(this.mnuMoverActuaciones_Click);
            // 
            // mnuSeparadorRealizar
            // 
            this.mnuSeparadorRealizar.Name = "mnuSeparadorRealizar";
            this.mnuSeparadorRealizar.Size = new System.Drawing.Size(250, 6);
            // 
            // mnuCambiarEstado
            // 
            this.mnuCambiarEstado.Name = "mnuCambiarEstado";
            this.mnuCambiarEstado.Size = new System.Drawing.Size(253, 22);
            this.mnuCambiarEstado.Text = "Cambiar Estado";
            // 
            // mnuPrivada
            // 
            this.mnuPrivada.Name = "mnuPrivada";
            this.mnuPrivada.Size = new System.Drawing.Size(253, 22);
            this.mnuPrivada.Text = "Marcar/Desmarcar como Privada";
            this.mnuPrivada.Click += new System.EventHandler(this.mnuPrivada_Click);
            // 
            // separadorCambiarEstado
            // 
            this.separadorCambiarEstado.Name = "separadorCambiarEstado";
            this.separadorCambiarEstado.Size = new System.Drawing.Size(250, 6);
            // 
            // mnuOpcionesAsignarColor
            // 
            this.mnuOpcionesAsignarColor.Name = "mnuOpcionesAsignarColor";
            this.mnuOpcionesAsignarColor.Size = new System.Drawing.Size(253, 22);
            this.mnuOpcionesAsignarColor.Text = "Asignar Color";
            this.mnuOpcionesAsignarColor.Click += new System.EventHandler(this.mnuOpcionesAsignarColor_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(250, 6);
            // 
            // traspasarToolStripMenuItem
            // 
            this.traspasarToolStripMenuItem.Name = "traspasarToolStripMenuItem";
            this.traspasarToolStripMenuItem.Size = new System.Drawing.Size(253, 22);
            this.traspasarToolStripMenuItem.Text = "Traspasar";
            this.traspasarToolStripMenuItem.Click += new System.EventHandler(this.traspasarToolStripMenuItem_Click_1);
            // 
            // mnuSeparadorAsignarColor
            // 
            this.mnuSeparadorAsignarColor.Name = "mnuSeparadorAsignarColor";
            this.mnuSeparadorAsignarColor.Size = new System.Drawing.Size(250, 6);
            // 
            // mnuAsociarABono
            // 
            this.mnuAsociarABono.Name = "mnuAsociarABono";
            this.mnuAsociarABono.Size = new System.Drawing.Size(253, 22);
            this.mnuAsociarABono.Text = "Asociar a Bono";
            this.mnuAsociarABono.Click += new System.EventHandler(this.mnuAsociarABono_Click);
            // 
            // mnuSeparadorAsociarABono
            // 
            this.mnuSeparadorAsociarABono.Name = "mnuSeparadorAsociarABono";
            this.mnuSeparadorAsociarABono.Size = new System.Drawing.Size(250, 6);
            // 
            // mnuOpcionesEnviarSMS
            // 
            this.mnuOpcionesEnviarSMS.Name = "mnuOpcionesEnviarSMS";
            this.mnuOpcionesEnviarSMS.Size = new System.Drawing.Size(253, 22);
            this.mnuOpcionesEnviarSMS.Text = "Enviar SMS";
            this.mnuOpcionesEnviarSMS.Click += new System.EventHandler(this.mnuOpcionesEnviarSMS_Click);
            // 
            // wordToolStripMenuItem
            // 
            this.wordToolStripMenuItem.Name = "wordToolStripMenuItem";
            this.wordToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.wordToolStripMenuItem.Text = "Word";
            this.wordToolStripMenuItem.Click += new System.EventHandler(this.wordToolStripMenuItem1_Click);
            // 
            // pDFToolStripMenuItem
            // 
            this.pDFToolStripMenuItem.Name = "pDFToolStripMenuItem";
            this.pDFToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.pDFToolStripMenuItem.Text = "PDF";
            this.pDFToolStripMenuItem.Click += new System.EventHandler(this.pDFToolStripMenuItem1_Click);
            // 
            // wacomToolStripMenuItem
            // 
            this.wacomToolStripMenuItem.Name = "wacomToolStripMenuItem";
            this.wacomToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.wacomToolStripMenuItem.Text = "Wacom";
            this.wacomToolStripMenuItem.Click += new System.EventHandler(this.wacomToolStripMenuItem1_Click);
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.AutoSize = true;
            this.pnlBotonera.BorderColor = System.Drawing.Color.Empty;
            this.pnlBotonera.Controls.Add(this.flpBotones);
            this.pnlBotonera.Controls.Add(this.pnlBotonSalir);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotonera.Location = new System.Drawing.Point(10, 644);
            this.pnlBotonera.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlBotonera.Size = new System.Drawing.Size(988, 56);
            this.pnlBotonera.TabIndex = 2;
            // 
            // pnlBotonSalir
            // 
            this.pnlBotonSalir.AutoSize = true;
            this.pnlBotonSalir.BackColor = System.Drawing.Color.White;
            this.pnlBotonSalir.BorderColor = System.Drawing.Color.Empty;
            this.pnlBotonSalir.Controls.Add(this.btnSalir);
            this.pnlBotonSalir.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotonSalir.Location = new System.Drawing.Point(895, 10);
            this.pnlBotonSalir.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBotonSalir.Name = "pnlBotonSalir";
            this.pnlBotonSalir.Size = new System.Drawing.Size(93, 46);
            this.pnlBotonSalir.TabIndex = 1;
            // 
            // btnSalir
            // 
            this.btnSalir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnSalir.FlatAppearance.BorderSize = 0;
            this.btnSalir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSalir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSalir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSalir.ForeColor = System.Drawing.Color.White;
            this.btnSalir.Location = new System.Drawing.Point(0, 3);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(90, 40);
            this.btnSalir.TabIndex = 0;
            this.btnSalir.Text = "&Salir";
            this.btnSalir.UseVisualStyleBackColor = false;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // pnlSuperior
            // 
            this.pnlSuperior.AutoSize = true;
            this.pnlSuperior.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.pnlSuperior.BorderColor = System.Drawing.Color.Empty;
            this.pnlSuperior.Controls.Add(this.pnlFiltros);
            this.pnlSuperior.Controls.Add(this.pnlOpciones);
            this.pnlSuperior.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSuperior.Location = new System.Drawing.Point(10, 47);
            this.pnlSuperior.MinimumSize = new System.Drawing.Size(2, 42);
            this.pnlSuperior.Name = "pnlSuperior";
            this.pnlSuperior.Padding = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.pnlSuperior.Size = new System.Drawing.Size(988, 47);
            this.pnlSuperior.TabIndex = 0;
            // 
            // pnlFiltros
            // 
            this.pnlFiltros.AutoSize = true;
            this.pnlFiltros.BackColor = System.Drawing.Color.White;
            this.pnlFiltros.BorderColor = System.Drawing.Color.Empty;
            this.pnlFiltros.Controls.Add(this.btnAulas);
            this.pnlFiltros.Controls.Add(this.panelFiltroColor);
            this.pnlFiltros.Controls.Add(this.pnlCalendarios);
            this.pnlFiltros.Controls.Add(this.pnlFiltroUsuarios);
            this.pnlFiltros.Controls.Add(this.pnlFiltroMultiple);
            this.pnlFiltros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFiltros.Location = new System.Drawing.Point(1, 1);
            this.pnlFiltros.Name = "pnlFiltros";
            this.pnlFiltros.Size = new System.Drawing.Size(740, 46);
            this.pnlFiltros.TabIndex = 1;
            // 
            // btnAulas
            // 
            this.btnAulas.Image = global::Comun.Properties.Resources.salas_gris;
            this.btnAulas.Location = new System.Drawing.Point(42, 9);
            this.btnAulas.Margin = new System.Windows.Forms.Padding(6);
            this.btnAulas.Name = "btnAulas";
            this.btnAulas.Size = new System.Drawing.Size(21, 31);
            this.btnAulas.TabIndex = 1;
            this.btnAulas.TabStop = false;
            this.toolTip1.SetToolTip(this.btnAulas, "Recursos");
            this.btnAulas.Click += new System.EventHandler(this.btnAulas_Click);
            // 
            // panelFiltroColor
            // 
            this.panelFiltroColor.Instancia = null;
            this.panelFiltroColor.Location = new System.Drawing.Point(860, 5);
            this.panelFiltroColor.Name = "panelFiltroColor";
            this.panelFiltroColor.Size = new System.Drawing.Size(33, 35);
            this.panelFiltroColor.TabIndex = 3;
            // 
            // pnlCalendarios
            // 
            this.pnlCalendarios.BorderColor = System.Drawing.Color.Empty;
            this.pnlCalendarios.Controls.Add(this.btnCalendarios);
            this.pnlCalendarios.Location = new System.Drawing.Point(827, 0);
            this.pnlCalendarios.Name = "pnlCalendarios";
            this.pnlCalendarios.Size = new System.Drawing.Size(36, 40);
            this.pnlCalendarios.TabIndex = 1;
            // 
            // btnCalendarios
            // 
            this.btnCalendarios.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCalendarios.Image = global::Comun.Properties.Resources.calendario;
            this.btnCalendarios.Location = new System.Drawing.Point(6, 9);
            this.btnCalendarios.Margin = new System.Windows.Forms.Padding(6, 8, 0, 6);
            this.btnCalendarios.Name = "btnCalendarios";
            this.btnCalendarios.Size = new System.Drawing.Size(24, 25);
            this.btnCalendarios.TabIndex = 13;
            this.btnCalendarios.TabStop = false;
            this.toolTip1.SetToolTip(this.btnCalendarios, "Mostrar Calendario");
            this.btnCalendarios.Click += new System.EventHandler(this.btnCalendarios_Click);
            // 
            // pnlFiltroUsuarios
            // 
            this.pnlFiltroUsuarios.BorderColor = System.Drawing.Color.Empty;
            this.pnlFiltroUsuarios.Controls.Add(this.btnUsuarios);
            this.pnlFiltroUsuarios.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltroUsuarios.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFiltroUsuarios.Name = "pnlFiltroUsuarios";
            this.pnlFiltroUsuarios.Size = new System.Drawing.Size(40, 42);
            this.pnlFiltroUsuarios.TabIndex = 2;
            // 
            // btnUsuarios
            // 
            this.btnUsuarios.Image = global::Comun.Properties.Resources.usuarios_agenda;
            this.btnUsuarios.Location = new System.Drawing.Point(12, 9);
            this.btnUsuarios.Margin = new System.Windows.Forms.Padding(6);
            this.btnUsuarios.Name = "btnUsuarios";
            this.btnUsuarios.Size = new System.Drawing.Size(33, 31);
            this.btnUsuarios.TabIndex = 0;
            this.btnUsuarios.TabStop = false;
            this.toolTip1.SetToolTip(this.btnUsuarios, "Usuarios");
            this.btnUsuarios.Click += new System.EventHandler(this.btnUsuarios_Click);
            // 
            // pnlFiltroMultiple
            // 
            this.pnlFiltroMultiple.AutoSize = true;
            this.pnlFiltroMultiple.BackColor = System.Drawing.Color.White;
            this.pnlFiltroMultiple.cargarDatosPerso = true;
            this.pnlFiltroMultiple.ClaveFiltro = null;
            this.pnlFiltroMultiple.ClaveRegistro = null;
            this.pnlFiltroMultiple.Diseño = pnlFiltro.EDiseño.Compacto;
            this.pnlFiltroMultiple.EtiquetaFiltroConsultaAdicional = null;
            this.pnlFiltroMultiple.FiltroFechaCampo = null;
            this.pnlFiltroMultiple.FiltroFechasFuturas = true;
            this.pnlFiltroMultiple.FiltroPersonalizable = false;
            this.pnlFiltroMultiple.FiltrosBuscar = null;
            this.pnlFiltroMultiple.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltroMultiple.FiltrosConsulta = null;
            this.pnlFiltroMultiple.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltroMultiple.FiltrosFecha = null;
            this.pnlFiltroMultiple.GrupoCambiado = false;
            this.pnlFiltroMultiple.Instancia = null;
            this.pnlFiltroMultiple.ListaFiltroConsultaAdicional = null;
            this.pnlFiltroMultiple.Location = new System.Drawing.Point(69, 0);
            this.pnlFiltroMultiple.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFiltroMultiple.MaxFiltros = 3;
            this.pnlFiltroMultiple.MaximumSize = new System.Drawing.Size(750, 0);
            this.pnlFiltroMultiple.Name = "pnlFiltroMultiple";
            this.pnlFiltroMultiple.NumEmpresa = 0;
            this.pnlFiltroMultiple.OcultarFiltroExtra = false;
            this.pnlFiltroMultiple.OcultarPeriodosFuturos = false;
            this.pnlFiltroMultiple.Operador = null;
            this.pnlFiltroMultiple.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.pnlFiltroMultiple.Size = new System.Drawing.Size(750, 41);
            this.pnlFiltroMultiple.SubClaveFiltro = null;
            this.pnlFiltroMultiple.TabIndex = 0;
            // 
            // pnlOpciones
            // 
            this.pnlOpciones.AutoSize = true;
            this.pnlOpciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlOpciones.BackColor = System.Drawing.Color.White;
            this.pnlOpciones.Controls.Add(this.btnVistaAgenda);
            this.pnlOpciones.Controls.Add(this.btnVistaPestañas);
            this.pnlOpciones.Controls.Add(this.btnVistaLista);
            this.pnlOpciones.Controls.Add(this.btnVistaListadoPestañas);
            this.pnlOpciones.Controls.Add(this.btnVistaDisponibilidad);
            this.pnlOpciones.Controls.Add(this.btnVistaSelMultiple);
            this.pnlOpciones.Controls.Add(this.btnActualizar);
            this.pnlOpciones.Controls.Add(this.btnConfiguracion);
            this.pnlOpciones.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlOpciones.Location = new System.Drawing.Point(741, 1);
            this.pnlOpciones.MinimumSize = new System.Drawing.Size(246, 0);
            this.pnlOpciones.Name = "pnlOpciones";
            this.pnlOpciones.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.pnlOpciones.Size = new System.Drawing.Size(246, 46);
            this.pnlOpciones.TabIndex = 1;
            // 
            // btnVistaAgenda
            // 
            this.btnVistaAgenda.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVistaAgenda.Image = ((System.Drawing.Image)(resources.GetObject("btnVistaAgenda.Image")));
            this.btnVistaAgenda.Location = new System.Drawing.Point(6, 10);
            this.btnVistaAgenda.Margin = new System.Windows.Forms.Padding(6, 6, 0, 6);
            this.btnVistaAgenda.Name = "btnVistaAgenda";
            this.btnVistaAgenda.Size = new System.Drawing.Size(24, 25);
            this.btnVistaAgenda.TabIndex = 9;
            this.btnVistaAgenda.TabStop = false;
            this.toolTip1.SetToolTip(this.btnVistaAgenda, "Vista Agenda");
            this.btnVistaAgenda.Click += new System.EventHandler(this.btnVistaAgenda_Click);
            // 
            // btnVistaPestañas
            // 
            this.btnVistaPestañas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVistaPestañas.Image = global::Comun.Properties.Resources.vista_agenda_pestanas;
            this.btnVistaPestañas.Location = new System.Drawing.Point(36, 10);
            this.btnVistaPestañas.Margin = new System.Windows.Forms.Padding(6, 6, 0, 6);
            this.btnVistaPestañas.Name = "btnVistaPestañas";
            this.btnVistaPestañas.Size = new System.Drawing.Size(24, 25);
            this.btnVistaPestañas.TabIndex = 10;
            this.btnVistaPestañas.TabStop = false;
            this.toolTip1.SetToolTip(this.btnVistaPestañas, "Vista Calendario + Pestañas");
            this.btnVistaPestañas.Click += new System.EventHandler(this.btnVistaPestañas_Click);
            // 
            // btnVistaLista
            // 
            this.btnVistaLista.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVistaLista.Image = global::Comun.Properties.Resources.vista_rejilla;
            this.btnVistaLista.Location = new System.Drawing.Point(66, 10);
            this.btnVistaLista.Margin = new System.Windows.Forms.Padding(6, 6, 0, 6);
            this.btnVistaLista.Name = "btnVistaLista";
            this.btnVistaLista.Size = new System.Drawing.Size(24, 25);
            this.btnVistaLista.TabIndex = 8;
            this.btnVistaLista.TabStop = false;
            this.toolTip1.SetToolTip(this.btnVistaLista, "Vista Lista");
            this.btnVistaLista.Click += new System.EventHandler(this.btnVistaLista_Click);
            // 
            // btnVistaListadoPestañas
            // 
            this.btnVistaListadoPestañas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVistaListadoPestañas.Image = global::Comun.Properties.Resources.vista_rejilla_pestañas;
            this.btnVistaListadoPestañas.Location = new System.Drawing.Point(96, 10);
            this.btnVistaListadoPestañas.Margin = new System.Windows.Forms.Padding(6, 6, 0, 6);
            this.btnVistaListadoPestañas.Name = "btnVistaListadoPestañas";
            this.btnVistaListadoPestañas.Size = new System.Drawing.Size(24, 25);
            this.btnVistaListadoPestañas.TabIndex = 12;
            this.btnVistaListadoPestañas.TabStop = false;
            this.toolTip1.SetToolTip(this.btnVistaListadoPestañas, "Vista Listado + Pestañas");
            this.btnVistaListadoPestañas.Click += new System.EventHandler(this.btnVistaListadoPestañas_Click);
            // 
            // btnVistaDisponibilidad
            // 
            this.btnVistaDisponibilidad.ContextMenuStrip = this.menuConfiguracion;
            this.btnVistaDisponibilidad.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVistaDisponibilidad.Image = ((System.Drawing.Image)(resources.GetObject("btnVistaDisponibilidad.Image")));
            this.btnVistaDisponibilidad.Location = new System.Drawing.Point(126, 10);
            this.btnVistaDisponibilidad.Margin = new System.Windows.Forms.Padding(6, 6, 0, 6);
            this.btnVistaDisponibilidad.Name = "btnVistaDisponibilidad";
            this.btnVistaDisponibilidad.Size = new System.Drawing.Size(24, 25);
            this.btnVistaDisponibilidad.TabIndex = 13;
            this.btnVistaDisponibilidad.TabStop = false;
            this.toolTip1.SetToolTip(this.btnVistaDisponibilidad, "Disponibilidad");
            this.btnVistaDisponibilidad.Click += new System.EventHandler(this.btnVistaDisponibilidad_Click);
            // 
            // menuConfiguracion
            // 
            this.menuConfiguracion.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuConfigIniciales,
            this.mnuConfigAvanzadas,
            this.mnuConfigFavoritos,
            this.mnuConfigSync,
            this.mnuMostrarEstadosCita,
            this.mnuConfCitaOnline});
            this.menuConfiguracion.Name = "menuConfiguracion";
            this.menuConfiguracion.Size = new System.Drawing.Size(221, 136);
            // 
            // mnuConfigIniciales
            // 
            this.mnuConfigIniciales.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSeleccionarEmpresa,
            this.mnuHorario,
            this.mnuIntervaloMinutos,
            this.mnuPeriodoPred,
            this.mnuPanelInformativo,
            this.mnuDisponibilidad,
            this.mnuSkins,
            this.mnuPosicionBotonera,
            this.vistaActuaciónToolStripMenuItem});
            this.mnuConfigIniciales.Name = "mnuConfigIniciales";
            this.mnuConfigIniciales.Size = new System.Drawing.Size(220, 22);
            this.mnuConfigIniciales.Text = "Configuraciones Iniciales";
            // 
            // mnuSeleccionarEmpresa
            // 
            this.mnuSeleccionarEmpresa.Name = "mnuSeleccionarEmpresa";
            this.mnuSeleccionarEmpresa.Size = new System.Drawing.Size(203, 22);
            this.mnuSeleccionarEmpresa.Text = "Seleccionar Empresa";
            this.mnuSeleccionarEmpresa.Click += new System.EventHandler(this.mnuSeleccionarEmpresa_Click);
            // 
            // mnuHorario
            // 
            this.mnuHorario.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHorarioGeneral,
            this.mnuHorarioTrabajador});
            this.mnuHorario.Name = "mnuHorario";
            this.mnuHorario.Size = new System.Drawing.Size(203, 22);
            this.mnuHorario.Text = "Seleccionar Horario";
            // 
            // mnuHorarioGeneral
            // 
            this.mnuHorarioGeneral.Name = "mnuHorarioGeneral";
            this.mnuHorarioGeneral.Size = new System.Drawing.Size(140, 22);
            this.mnuHorarioGeneral.Text = "\tGeneral";
            this.mnuHorarioGeneral.Click += new System.EventHandler(this.mnuHorarioGeneral_Click);
            // 
            // mnuHorarioTrabajador
            // 
            this.mnuHorarioTrabajador.Name = "mnuHorarioTrabajador";
            this.mnuHorarioTrabajador.Size = new System.Drawing.Size(140, 22);
            this.mnuHorarioTrabajador.Text = "\tTrabajadores";
            this.mnuHorarioTrabajador.Click += new System.EventHandler(this.mnuHorarioTrabajador_Click);
            // 
            // mnuIntervaloMinutos
            // 
            this.mnuIntervaloMinutos.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuIntervalo60Min,
            this.mnuIntervalo30Min,
            this.mnuIntervalo15Min,
            this.mnuIntervalo10Min,
            this.mnuIntervalo6Min,
            this.mnuIntervalo5Min});
            this.mnuIntervaloMinutos.Name = "mnuIntervaloMinutos";
            this.mnuIntervaloMinutos.Size = new System.Drawing.Size(203, 22);
            this.mnuIntervaloMinutos.Text = "Intervalo de Minutos";
            // 
            // mnuIntervalo60Min
            // 
            this.mnuIntervalo60Min.Name = "mnuIntervalo60Min";
            this.mnuIntervalo60Min.Size = new System.Drawing.Size(163, 22);
            this.mnuIntervalo60Min.Text = "Cada 60 minutos";
            this.mnuIntervalo60Min.Click += new System.EventHandler(this.mnuIntervaloXMin_Click);
            // 
            // mnuIntervalo30Min
            // 
            this.mnuIntervalo30Min.Name = "mnuIntervalo30Min";
            this.mnuIntervalo30Min.Size = new System.Drawing.Size(163, 22);
            this.mnuIntervalo30Min.Text = "Cada 30 minutos";
            this.mnuIntervalo30Min.Click += new System.EventHandler(this.mnuIntervaloXMin_Click);
            // 
            // mnuIntervalo15Min
            // 
            this.mnuIntervalo15Min.Name = "mnuIntervalo15Min";
            this.mnuIntervalo15Min.Size = new System.Drawing.Size(163, 22);
            this.mnuIntervalo15Min.Text = "Cada 15 minutos";
            this.mnuIntervalo15Min.Click += new System.EventHandler(this.mnuIntervaloXMin_Click);
            // 
            // mnuIntervalo10Min
            // 
            this.mnuIntervalo10Min.Name = "mnuIntervalo10Min";
            this.mnuIntervalo10Min.Size = new System.Drawing.Size(163, 22);
            this.mnuIntervalo10Min.Text = "Cada 10 minutos";
            this.mnuIntervalo10Min.Click += new System.EventHandler(this.mnuIntervaloXMin_Click);
            // 
            // mnuIntervalo6Min
            // 
            this.mnuIntervalo6Min.Name = "mnuIntervalo6Min";
            this.mnuIntervalo6Min.Size = new System.Drawing.Size(163, 22);
            this.mnuIntervalo6Min.Text = "Cada 6 minutos";
            this.mnuIntervalo6Min.Click += new System.EventHandler(this.mnuIntervaloXMin_Click);
            // 
            // mnuIntervalo5Min
            // 
            this.mnuIntervalo5Min.Name = "mnuIntervalo5Min";
            this.mnuIntervalo5Min.Size = new System.Drawing.Size(163, 22);
            this.mnuIntervalo5Min.Text = "Cada 5 minutos";
            this.mnuIntervalo5Min.Click += new System.EventHandler(this.mnuIntervaloXMin_Click);
            // 
            // mnuPeriodoPred
            // 
            this.mnuPeriodoPred.Name = "mnuPeriodoPred";
            this.mnuPeriodoPred.Size = new System.Drawing.Size(203, 22);
            this.mnuPeriodoPred.Text = "Periodo predeterminado";
            this.mnuPeriodoPred.Click += new System.EventHandler(this.mnuPeriodoPred_Click);
            // 
            // mnuPanelInformativo
            // 
            this.mnuPanelInformativo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPersonalizarInformacion,
            this.mnuPanelPosicion});
            this.mnuPanelInformativo.Name = "mnuPanelInformativo";
            this.mnuPanelInformativo.Size = new System.Drawing.Size(203, 22);
            this.mnuPanelInformativo.Text = "Panel Informativo";
            // 
            // mnuPersonalizarInformacion
            // 
            this.mnuPersonalizarInformacion.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPersonalizarExpedientes,
            this.mnuPersonalizarBases});
            this.mnuPersonalizarInformacion.Name = "mnuPersonalizarInformacion";
            this.mnuPersonalizarInformacion.Size = new System.Drawing.Size(205, 22);
            this.mnuPersonalizarInformacion.Text = "Personalizar Información";
            // 
            // mnuPersonalizarExpedientes
            // 
            this.mnuPersonalizarExpedientes.Name = "mnuPersonalizarExpedientes";
            this.mnuPersonalizarExpedientes.Size = new System.Drawing.Size(152, 22);
            this.mnuPersonalizarExpedientes.Text = "Expedientes";
            this.mnuPersonalizarExpedientes.Click += new System.EventHandler(this.mnuPersonalizarExpedientes_Click);
            // 
            // mnuPersonalizarBases
            // 
            this.mnuPersonalizarBases.Name = "mnuPersonalizarBases";
            this.mnuPersonalizarBases.Size = new System.Drawing.Size(152, 22);
            this.mnuPersonalizarBases.Text = "Bases de Datos";
            this.mnuPersonalizarBases.Visible = false;
            this.mnuPersonalizarBases.Click += new System.EventHandler(this.mnuPersonalizarBases_Click);
            // 
            // mnuPanelPosicion
            // 
            this.mnuPanelPosicion.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPosicionEmergente,
            this.mnuPosicionFijo});
            this.mnuPanelPosicion.Name = "mnuPanelPosicion";
            this.mnuPanelPosicion.Size = new System.Drawing.Size(205, 22);
            this.mnuPanelPosicion.Text = "Posición";
            // 
            // mnuPosicionEmergente
            // 
            this.mnuPosicionEmergente.Name = "mnuPosicionEmergente";
            this.mnuPosicionEmergente.Size = new System.Drawing.Size(131, 22);
            this.mnuPosicionEmergente.Text = "Emergente";
            this.mnuPosicionEmergente.Click += new System.EventHandler(this.mnuPosicionEmergente_Click);
            // 
            // mnuPosicionFijo
            // 
            this.mnuPosicionFijo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFijoArriba,
            this.mnuFijoAbajo});
            this.mnuPosicionFijo.Name = "mnuPosicionFijo";
            this.mnuPosicionFijo.Size = new System.Drawing.Size(131, 22);
            this.mnuPosicionFijo.Text = "Fijo";
            // 
            // mnuFijoArriba
            // 
            this.mnuFijoArriba.Name = "mnuFijoArriba";
            this.mnuFijoArriba.Size = new System.Drawing.Size(106, 22);
            this.mnuFijoArriba.Text = "Arriba";
            this.mnuFijoArriba.Click += new System.EventHandler(this.mnuFijoArriba_Click);
            // 
            // mnuFijoAbajo
            // 
            this.mnuFijoAbajo.Name = "mnuFijoAbajo";
            this.mnuFijoAbajo.Size = new System.Drawing.Size(106, 22);
            this.mnuFijoAbajo.Text = "Abajo";
            this.mnuFijoAbajo.Click += new System.EventHandler(this.mnuFijoAbajo_Click);
            // 
            // mnuDisponibilidad
            // 
            this.mnuDisponibilidad.Name = "mnuDisponibilidad";
            this.mnuDisponibilidad.Size = new System.Drawing.Size(203, 22);
            this.mnuDisponibilidad.Text = "Disponibilidad";
            this.mnuDisponibilidad.Click += new System.EventHandler(this.mnuDisponibilidad_Click);
            // 
            // mnuSkins
            // 
            this.mnuSkins.Name = "mnuSkins";
            this.mnuSkins.Size = new System.Drawing.Size(203, 22);
            this.mnuSkins.Text = "Skins";
            // 
            // mnuPosicionBotonera
            // 
            this.mnuPosicionBotonera.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuBotoneraArriba,
            this.mnuBotoneraAbajo});
            this.mnuPosicionBotonera.Name = "mnuPosicionBotonera";
            this.mnuPosicionBotonera.Size = new System.Drawing.Size(203, 22);
            this.mnuPosicionBotonera.Text = "Botonera";
            // 
            // mnuBotoneraArriba
            // 
            this.mnuBotoneraArriba.Name = "mnuBotoneraArriba";
            this.mnuBotoneraArriba.Size = new System.Drawing.Size(106, 22);
            this.mnuBotoneraArriba.Text = "Arriba";
            this.mnuBotoneraArriba.Click += new System.EventHandler(this.mnuBotoneraArriba_Click);
            // 
            // mnuBotoneraAbajo
            // 
            this.mnuBotoneraAbajo.Name = "mnuBotoneraAbajo";
            this.mnuBotoneraAbajo.Size = new System.Drawing.Size(106, 22);
            this.mnuBotoneraAbajo.Text = "Abajo";
            this.mnuBotoneraAbajo.Click += new System.EventHandler(this.mnuBotoneraAbajo_Click);
            // 
            // vistaActuaciónToolStripMenuItem
            // 
            this.vistaActuaciónToolStripMenuItem.Name = "vistaActuaciónToolStripMenuItem";
            this.vistaActuaciónToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.vistaActuaciónToolStripMenuItem.Text = "Vista Actuación";
            this.vistaActuaciónToolStripMenuItem.Click += new System.EventHandler(this.vistaActuaciónToolStripMenuItem_Click);
            // 
            // mnuConfigAvanzadas
            // 
            this.mnuConfigAvanzadas.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuConfigGenerales,
            this.mnuAgruparPor,
            this.mnuConfigDobleClick,
            this.mnuConfigAccionDefectoActuacion,
            this.mnuNivelesPrivacidad,
            this.mnuCobrarConFactura});
            this.mnuConfigAvanzadas.Name = "mnuConfigAvanzadas";
            this.mnuConfigAvanzadas.Size = new System.Drawing.Size(220, 22);
            this.mnuConfigAvanzadas.Text = "Configuraciones Avanzadas";
            // 
            // mnuConfigGenerales
            // 
            this.mnuConfigGenerales.Name = "mnuConfigGenerales";
            this.mnuConfigGenerales.Size = new System.Drawing.Size(267, 22);
            this.mnuConfigGenerales.Text = "Configuraciones Generales";
            this.mnuConfigGenerales.Click += new System.EventHandler(this.mnuConfigGenerales_Click);
            // 
            // mnuAgruparPor
            // 
            this.mnuAgruparPor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAgruparNinguno,
            this.mnuAgruparFecha,
            this.mnuAgruparUsuario,
            this.mnuAgruparAula});
            this.mnuAgruparPor.Name = "mnuAgruparPor";
            this.mnuAgruparPor.Size = new System.Drawing.Size(267, 22);
            this.mnuAgruparPor.Text = "Agrupar Por";
            // 
            // mnuAgruparNinguno
            // 
            this.mnuAgruparNinguno.Name = "mnuAgruparNinguno";
            this.mnuAgruparNinguno.Size = new System.Drawing.Size(121, 22);
            this.mnuAgruparNinguno.Text = "Ninguno";
            this.mnuAgruparNinguno.Click += new System.EventHandler(this.mnuAgruparNinguno_Click);
            // 
            // mnuAgruparFecha
            // 
            this.mnuAgruparFecha.Name = "mnuAgruparFecha";
            this.mnuAgruparFecha.Size = new System.Drawing.Size(121, 22);
            this.mnuAgruparFecha.Text = "Fecha";
            this.mnuAgruparFecha.Click += new System.EventHandler(this.mnuAgruparFecha_Click);
            // 
            // mnuAgruparUsuario
            // 
            this.mnuAgruparUsuario.Name = "mnuAgruparUsuario";
            this.mnuAgruparUsuario.Size = new System.Drawing.Size(121, 22);
            this.mnuAgruparUsuario.Text = "Usuario";
            this.mnuAgruparUsuario.Click += new System.EventHandler(this.mnuAgruparUsuario_Click);
            // 
            // mnuAgruparAula
            // 
            this.mnuAgruparAula.Name = "mnuAgruparAula";
            this.mnuAgruparAula.Size = new System.Drawing.Size(121, 22);
            this.mnuAgruparAula.Text = "Aula";
            this.mnuAgruparAula.Click += new System.EventHandler(this.mnuAgruparAula_Click);
            // 
            // mnuConfigDobleClick
            // 
            this.mnuConfigDobleClick.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuConfigDobleClickActuacion,
            this.mnuConfigDobleClickActuacionPropia,
            this.mnuConfigDobleClickTratamiento});
            this.mnuConfigDobleClick.Name = "mnuConfigDobleClick";
            this.mnuConfigDobleClick.Size = new System.Drawing.Size(267, 22);
            this.mnuConfigDobleClick.Text = "Doble Clic";
            // 
            // mnuConfigDobleClickActuacion
            // 
            this.mnuConfigDobleClickActuacion.Name = "mnuConfigDobleClickActuacion";
            this.mnuConfigDobleClickActuacion.Size = new System.Drawing.Size(165, 22);
            this.mnuConfigDobleClickActuacion.Text = "Actuación";
            this.mnuConfigDobleClickActuacion.Click += new System.EventHandler(this.mnuConfigDobleClickActuacion_Click);
            // 
            // mnuConfigDobleClickActuacionPropia
            // 
            this.mnuConfigDobleClickActuacionPropia.Name = "mnuConfigDobleClickActuacionPropia";
            this.mnuConfigDobleClickActuacionPropia.Size = new System.Drawing.Size(165, 22);
            this.mnuConfigDobleClickActuacionPropia.Text = "Actuación Propia";
            this.mnuConfigDobleClickActuacionPropia.Click += new System.EventHandler(this.mnuConfigDobleClickActuacionPropia_Click);
            // 
            // mnuConfigDobleClickTratamiento
            // 
            this.mnuConfigDobleClickTratamiento.Name = "mnuConfigDobleClickTratamiento";
            this.mnuConfigDobleClickTratamiento.Size = new System.Drawing.Size(165, 22);
            this.mnuConfigDobleClickTratamiento.Text = "Tratamiento";
            this.mnuConfigDobleClickTratamiento.Click += new System.EventHandler(this.mnuConfigDobleClickTratamiento_Click);
            // 
            // mnuConfigAccionDefectoActuacion
            // 
            this.mnuConfigAccionDefectoActuacion.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAccionDefectoRapida,
            this.mnuAccionDefectoCompleta});
            this.mnuConfigAccionDefectoActuacion.Name = "mnuConfigAccionDefectoActuacion";
            this.mnuConfigAccionDefectoActuacion.Size = new System.Drawing.Size(267, 22);
            this.mnuConfigAccionDefectoActuacion.Text = "Acción por defecto Botón Actuación";
            // 
            // mnuAccionDefectoRapida
            // 
            this.mnuAccionDefectoRapida.Name = "mnuAccionDefectoRapida";
            this.mnuAccionDefectoRapida.Size = new System.Drawing.Size(126, 22);
            this.mnuAccionDefectoRapida.Text = "Rápida";
            this.mnuAccionDefectoRapida.Click += new System.EventHandler(this.mnuAccionDefectoRapida_Click);
            // 
            // mnuAccionDefectoCompleta
            // 
            this.mnuAccionDefectoCompleta.Name = "mnuAccionDefectoCompleta";
            this.mnuAccionDefectoCompleta.Size = new System.Drawing.Size(126, 22);
            this.mnuAccionDefectoCompleta.Text = "Completa";
            this.mnuAccionDefectoCompleta.Click += new System.EventHandler(this.mnuAccionDefectoCompleta_Click);
            // 
            // mnuNivelesPrivacidad
            // 
            this.mnuNivelesPrivacidad.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuConfigNiveles});
            this.mnuNivelesPrivacidad.Name = "mnuNivelesPrivacidad";
            this.mnuNivelesPrivacidad.Size = new System.Drawing.Size(267, 22);
            this.mnuNivelesPrivacidad.Text = "Niveles de Seguridad";
            this.mnuNivelesPrivacidad.Visible = false;
            // 
            // mnuConfigNiveles
            // 
            this.mnuConfigNiveles.Name = "mnuConfigNiveles";
            this.mnuConfigNiveles.Size = new System.Drawing.Size(181, 22);
            this.mnuConfigNiveles.Text = "Configuración";
            // 
            // mnuCobrarConFactura
            // 
            this.mnuCobrarConFactura.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFacturarPorBI,
            this.mnuFacturarPorTotales});
            this.mnuCobrarConFactura.Name = "mnuCobrarConFactura";
            this.mnuCobrarConFactura.Size = new System.Drawing.Size(267, 22);
            this.mnuCobrarConFactura.Text = "Cobrar y Facturar";
            // 
            // mnuFacturarPorBI
            // 
            this.mnuFacturarPorBI.Name = "mnuFacturarPorBI";
            this.mnuFacturarPorBI.Size = new System.Drawing.Size(176, 22);
            this.mnuFacturarPorBI.Text = "Por Base Imponible";
            this.mnuFacturarPorBI.Click += new System.EventHandler(this.mnuFacturarPorBI_Click);
            // 
            // mnuFacturarPorTotales
            // 
            this.mnuFacturarPorTotales.Name = "mnuFacturarPorTotales";
            this.mnuFacturarPorTotales.Size = new System.Drawing.Size(176, 22);
            this.mnuFacturarPorTotales.Text = "Por Totales ";
            this.mnuFacturarPorTotales.Click += new System.EventHandler(this.mnuFacturarPorTotales_Click);
            // 
            // mnuConfigFavoritos
            // 
            this.mnuConfigFavoritos.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpcionesRaton});
            this.mnuConfigFavoritos.Name = "mnuConfigFavoritos";
            this.mnuConfigFavoritos.Size = new System.Drawing.Size(220, 22);
            this.mnuConfigFavoritos.Text = "Favoritos";
            // 
            // mnuOpcionesRaton
            // 
            this.mnuOpcionesRaton.Name = "mnuOpcionesRaton";
            this.mnuOpcionesRaton.Size = new System.Drawing.Size(153, 22);
            this.mnuOpcionesRaton.Text = "Botón Derecho";
            this.mnuOpcionesRaton.Click += new System.EventHandler(this.mnuOpcionesRaton_Click);
            // 
            // mnuConfigSync
            // 
            this.mnuConfigSync.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuConfigSyncGoogleCalendar,
            this.officeOutlookToolStripMenuItem});
            this.mnuConfigSync.Name = "mnuConfigSync";
            this.mnuConfigSync.Size = new System.Drawing.Size(220, 22);
            this.mnuConfigSync.Text = "Sincronizar";
            // 
            // mnuConfigSyncGoogleCalendar
            // 
            this.mnuConfigSyncGoogleCalendar.Name = "mnuConfigSyncGoogleCalendar";
            this.mnuConfigSyncGoogleCalendar.Size = new System.Drawing.Size(222, 22);
            this.mnuConfigSyncGoogleCalendar.Text = "Google Calendar";
            this.mnuConfigSyncGoogleCalendar.Visible = false;
            // 
            // officeOutlookToolStripMenuItem
            // 
            this.officeOutlookToolStripMenuItem.Name = "officeOutlookToolStripMenuItem";
            this.officeOutlookToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.officeOutlookToolStripMenuItem.Text = "Office365/Outlook Calendar";
            this.officeOutlookToolStripMenuItem.Click += new System.EventHandler(this.officeOutlookToolStripMenuItem_Click);
            // 
            // mnuMostrarEstadosCita
            // 
            this.mnuMostrarEstadosCita.Name = "mnuMostrarEstadosCita";
            this.mnuMostrarEstadosCita.Size = new System.Drawing.Size(220, 22);
            this.mnuMostrarEstadosCita.Text = "Módulo Sala de Espera";
            this.mnuMostrarEstadosCita.Click += new System.EventHandler(this.mnuMostrarEstadosCita_Click);
            // 
            // mnuConfCitaOnline
            // 
            this.mnuConfCitaOnline.Name = "mnuConfCitaOnline";
            this.mnuConfCitaOnline.Size = new System.Drawing.Size(220, 22);
            this.mnuConfCitaOnline.Text = "Cita Online";
            this.mnuConfCitaOnline.Click += new System.EventHandler(this.mnuConfCitaOnline_Click);
            // 
            // btnVistaSelMultiple
            // 
            this.btnVistaSelMultiple.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVistaSelMultiple.Image = global::Comun.Properties.Resources.vista_checks;
            this.btnVistaSelMultiple.Location = new System.Drawing.Point(156, 10);
            this.btnVistaSelMultiple.Margin = new System.Windows.Forms.Padding(6, 6, 0, 6);
            this.btnVistaSelMultiple.Name = "btnVistaSelMultiple";
            this.btnVistaSelMultiple.Size = new System.Drawing.Size(24, 25);
            this.btnVistaSelMultiple.TabIndex = 14;
            this.btnVistaSelMultiple.TabStop = false;
            this.toolTip1.SetToolTip(this.btnVistaSelMultiple, "Vista Agenda");
            this.btnVistaSelMultiple.Click += new System.EventHandler(this.btnVistaSelMultiple_Click);
            // 
            // btnActualizar
            // 
            this.btnActualizar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnActualizar.Image = global::Comun.Properties.Resources.refrescar;
            this.btnActualizar.Location = new System.Drawing.Point(186, 10);
            this.btnActualizar.Margin = new System.Windows.Forms.Padding(6, 6, 0, 6);
            this.btnActualizar.Name = "btnActualizar";
            this.btnActualizar.Size = new System.Drawing.Size(24, 25);
            this.btnActualizar.TabIndex = 7;
            this.btnActualizar.TabStop = false;
            this.toolTip1.SetToolTip(this.btnActualizar, "Actualizar Datos");
            this.btnActualizar.Click += new System.EventHandler(this.btnActualizar_Click);
            // 
            // btnConfiguracion
            // 
            this.btnConfiguracion.ContextMenuStrip = this.menuConfiguracion;
            this.btnConfiguracion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfiguracion.Image = global::Comun.Properties.Resources.configuración;
            this.btnConfiguracion.Location = new System.Drawing.Point(216, 10);
            this.btnConfiguracion.Margin = new System.Windows.Forms.Padding(6);
            this.btnConfiguracion.Name = "btnConfiguracion";
            this.btnConfiguracion.Size = new System.Drawing.Size(24, 25);
            this.btnConfiguracion.TabIndex = 6;
            this.btnConfiguracion.TabStop = false;
            this.toolTip1.SetToolTip(this.btnConfiguracion, "Configuración");
            this.btnConfiguracion.Click += new System.EventHandler(this.btnConfiguracion_Click);
            // 
            // pnlAgenda
            // 
            this.pnlAgenda.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.pnlAgenda.BorderColor = System.Drawing.Color.Empty;
            this.pnlAgenda.Controls.Add(this.mnSplitPestañas);
            this.pnlAgenda.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAgenda.Location = new System.Drawing.Point(10, 94);
            this.pnlAgenda.Name = "pnlAgenda";
            this.pnlAgenda.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.pnlAgenda.Size = new System.Drawing.Size(988, 550);
            this.pnlAgenda.TabIndex = 1;
            // 
            // mnSplitPestañas
            // 
            this.mnSplitPestañas.BackColor = System.Drawing.Color.White;
            this.mnSplitPestañas.ClaveRegistro = null;
            this.mnSplitPestañas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnSplitPestañas.Location = new System.Drawing.Point(0, 2);
            this.mnSplitPestañas.Name = "mnSplitPestañas";
            this.mnSplitPestañas.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // mnSplitPestañas.Panel1
            // 
            this.mnSplitPestañas.Panel1.Controls.Add(this.mnSplitCalendarios);
            // 
            // mnSplitPestañas.Panel2
            // 
            this.mnSplitPestañas.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.mnSplitPestañas.Panel2.Controls.Add(this.tabPestañas);
            this.mnSplitPestañas.Panel2.Padding = new System.Windows.Forms.Padding(1);
            this.mnSplitPestañas.PosicionPanel2 = Controles.IxraLix.MNSplitContainer.EPosicionPanel2.Abajo;
            this.mnSplitPestañas.Size = new System.Drawing.Size(988, 548);
            this.mnSplitPestañas.SplitterDistance = 362;
            this.mnSplitPestañas.TabIndex = 0;
            // 
            // mnSplitCalendarios
            // 
            this.mnSplitCalendarios.BackColor = System.Drawing.Color.White;
            this.mnSplitCalendarios.ClaveRegistro = null;
            this.mnSplitCalendarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnSplitCalendarios.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.mnSplitCalendarios.Location = new System.Drawing.Point(0, 0);
            this.mnSplitCalendarios.Name = "mnSplitCalendarios";
            // 
            // mnSplitCalendarios.Panel1
            // 
            this.mnSplitCalendarios.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.mnSplitCalendarios.Panel1.Controls.Add(this.pnlVistaDisponibilidad);
            this.mnSplitCalendarios.Panel1.Controls.Add(this.pnlListaActuaciones);
            this.mnSplitCalendarios.Panel1.Controls.Add(this.scpAgenda);
            this.mnSplitCalendarios.Panel1.Padding = new System.Windows.Forms.Padding(1, 0, 1, 1);
            // 
            // mnSplitCalendarios.Panel2
            // 
            this.mnSplitCalendarios.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.mnSplitCalendarios.Panel2.Controls.Add(this.mnSplitCalendarioUsuarios);
            this.mnSplitCalendarios.Panel2.Padding = new System.Windows.Forms.Padding(1, 0, 1, 1);
            this.mnSplitCalendarios.Size = new System.Drawing.Size(988, 362);
            this.mnSplitCalendarios.SplitterDistance = 770;
            this.mnSplitCalendarios.SplitterIncrement = 220;
            this.mnSplitCalendarios.TabIndex = 0;
            // 
            // pnlVistaDisponibilidad
            // 
            this.pnlVistaDisponibilidad.BackColor = System.Drawing.Color.White;
            this.pnlVistaDisponibilidad.DesdePestañaAgenda = false;
            this.pnlVistaDisponibilidad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVistaDisponibilidad.HistorialExpedienteEnCliente = false;
            this.pnlVistaDisponibilidad.Location = new System.Drawing.Point(1, 0);
            this.pnlVistaDisponibilidad.Margin = new System.Windows.Forms.Padding(0);
            this.pnlVistaDisponibilidad.MenuContextualRejilla = this.menuOpciones;
            this.pnlVistaDisponibilidad.ModoVista = Comun.Historial.pnlListaActuaciones.EModoVista.Grid;
            this.pnlVistaDisponibilidad.modulo = Modelo.Gestor.ModulosControl.Local;
            this.pnlVistaDisponibilidad.MostrarBotonAdjuntos = false;
            this.pnlVistaDisponibilidad.MostrarBotonBuscar = false;
            this.pnlVistaDisponibilidad.MostrarBotonesGrid = false;
            this.pnlVistaDisponibilidad.MostrarBotonesVista = false;
            this.pnlVistaDisponibilidad.MostrarBotonIrAHistorial = false;
            this.pnlVistaDisponibilidad.MostrarBotonLinks = false;
            this.pnlVistaDisponibilidad.MostrarFiltros = Comun.Historial.pnlListaActuaciones.EMostrarFiltros.Nunca;
            this.pnlVistaDisponibilidad.MostrarIndicadores = DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
            this.pnlVistaDisponibilidad.MostrarOpcionesVistaPanel = false;
            this.pnlVistaDisponibilidad.MostrarPanelNotas = Controles.IxraLix.MNSplitContainer.EPosicionPanel2.Oculto;
            this.pnlVistaDisponibilidad.Name = "pnlVistaDisponibilidad";
            this.pnlVistaDisponibilidad.scpAgenda = null;
            this.pnlVistaDisponibilidad.Size = new System.Drawing.Size(768, 361);
            this.pnlVistaDisponibilidad.TabIndex = 2;
            this.pnlVistaDisponibilidad.TipoVista = Comun.Historial.pnlListaActuaciones.TipoVistaHistorial.SeleccionSimple;
            this.pnlVistaDisponibilidad.Visible = false;
            // 
            // pnlListaActuaciones
            // 
            this.pnlListaActuaciones.BackColor = System.Drawing.Color.White;
            this.pnlListaActuaciones.DesdePestañaAgenda = false;
            this.pnlListaActuaciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlListaActuaciones.HistorialExpedienteEnCliente = false;
            this.pnlListaActuaciones.Location = new System.Drawing.Point(1, 0);
            this.pnlListaActuaciones.Margin = new System.Windows.Forms.Padding(0);
            this.pnlListaActuaciones.MenuContextualRejilla = this.menuOpciones;
            this.pnlListaActuaciones.ModoVista = Comun.Historial.pnlListaActuaciones.EModoVista.Grid;
            this.pnlListaActuaciones.modulo = Modelo.Gestor.ModulosControl.Local;
            this.pnlListaActuaciones.MostrarBotonAdjuntos = false;
            this.pnlListaActuaciones.MostrarBotonBuscar = false;
            this.pnlListaActuaciones.MostrarBotonesGrid = false;
            this.pnlListaActuaciones.MostrarBotonesVista = false;
            this.pnlListaActuaciones.MostrarBotonIrAHistorial = false;
            this.pnlListaActuaciones.MostrarBotonLinks = false;
            this.pnlListaActuaciones.MostrarFiltros = Comun.Historial.pnlListaActuaciones.EMostrarFiltros.Nunca;
            this.pnlListaActuaciones.MostrarIndicadores = DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
            this.pnlListaActuaciones.MostrarOpcionesVistaPanel = false;
            this.pnlListaActuaciones.MostrarPanelNotas = Controles.IxraLix.MNSplitContainer.EPosicionPanel2.Oculto;
            this.pnlListaActuaciones.Name = "pnlListaActuaciones";
            this.pnlListaActuaciones.scpAgenda = null;
            this.pnlListaActuaciones.Size = new System.Drawing.Size(768, 361);
            this.pnlListaActuaciones.TabIndex = 1;
            this.pnlListaActuaciones.TipoVista = Comun.Historial.pnlListaActuaciones.TipoVistaHistorial.SeleccionSimple;
            this.pnlListaActuaciones.Visible = false;
            // 
            // scpAgenda
            // 
            this.scpAgenda.AutoSize = true;
            this.scpAgenda.BackColor = System.Drawing.Color.White;
            this.scpAgenda.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scpAgenda.Empresas = new int[] {
        0};
            this.scpAgenda.Location = new System.Drawing.Point(1, 0);
            this.scpAgenda.MenuConfigPanel = null;
            this.scpAgenda.MenuContextual = null;
            this.scpAgenda.MostrarPanelInformativo = true;
            this.scpAgenda.Name = "scpAgenda";
            this.scpAgenda.OpcionesDisponiblesRaton = null;
            this.scpAgenda.SelectionChangedCallback = null;
            this.scpAgenda.Size = new System.Drawing.Size(768, 361);
            this.scpAgenda.TabIndex = 0;
            this.scpAgenda.TopRowTime = null;
            this.scpAgenda.RecargarAgenda += new System.EventHandler(this.scpAgenda_RecargarAgenda);
            // 
            // mnSplitCalendarioUsuarios
            // 
            this.mnSplitCalendarioUsuarios.ClaveRegistro = null;
            this.mnSplitCalendarioUsuarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnSplitCalendarioUsuarios.Location = new System.Drawing.Point(1, 0);
            this.mnSplitCalendarioUsuarios.Name = "mnSplitCalendarioUsuarios";
            this.mnSplitCalendarioUsuarios.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // mnSplitCalendarioUsuarios.Panel1
            // 
            this.mnSplitCalendarioUsuarios.Panel1.Controls.Add(this.dateNavigator);
            // 
            // mnSplitCalendarioUsuarios.Panel2
            // 
            this.mnSplitCalendarioUsuarios.Panel2.Controls.Add(this.pnlTreeListUsuarios);
            this.mnSplitCalendarioUsuarios.Size = new System.Drawing.Size(212, 361);
            this.mnSplitCalendarioUsuarios.SplitterDistance = 214;
            this.mnSplitCalendarioUsuarios.TabIndex = 1;
            // 
            // dateNavigator
            // 
            this.dateNavigator.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.dateNavigator.CalendarAppearance.DayCellSpecial.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.dateNavigator.CalendarAppearance.DayCellSpecial.Options.UseFont = true;
            this.dateNavigator.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateNavigator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateNavigator.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dateNavigator.Location = new System.Drawing.Point(0, 0);
            this.dateNavigator.Name = "dateNavigator";
            this.dateNavigator.SelectionBehavior = DevExpress.XtraEditors.Controls.CalendarSelectionBehavior.Simple;
            this.dateNavigator.Size = new System.Drawing.Size(212, 214);
            this.dateNavigator.TabIndex = 0;
            // 
            // pnlTreeListUsuarios
            // 
            this.pnlTreeListUsuarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTreeListUsuarios.Location = new System.Drawing.Point(0, 0);
            this.pnlTreeListUsuarios.Name = "pnlTreeListUsuarios";
            this.pnlTreeListUsuarios.Size = new System.Drawing.Size(212, 143);
            this.pnlTreeListUsuarios.TabIndex = 0;
            // 
            // tabPestañas
            // 
            this.tabPestañas.AllowDrop = true;
            this.tabPestañas.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabPestañas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPestañas.Location = new System.Drawing.Point(1, 1);
            this.tabPestañas.LookAndFeel.SkinName = "WelleToBotones";
            this.tabPestañas.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabPestañas.Name = "tabPestañas";
            this.tabPestañas.SelectedTabPage = this.tabHistorialCliente;
            this.tabPestañas.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.tabPestañas.Size = new System.Drawing.Size(986, 180);
            this.tabPestañas.TabIndex = 0;
            this.tabPestañas.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabDatosGenerales,
            this.tabPerfil,
            this.tabAdjuntos,
            this.tabHistorialCliente,
            this.tabHistorialExpediente,
            this.tabNotas1,
            this.tabNotas2,
            this.tabNotas3,
            this.tabNotas4,
            this.tabNotas5,
            this.tabNotas6,
            this.tabActuacionesAtrasadas});
            this.tabPestañas.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabPestañas_SelectedPageChanged);
            this.tabPestañas.Resize += new System.EventHandler(this.tabPestañas_Resize);
            // 
            // tabHistorialCliente
            // 
            editorButtonImageOptions1.Image = global::Comun.Properties.Resources.opciones3;
            this.tabHistorialCliente.CustomButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", 8, true, true, editorButtonImageOptions1, serializableAppearanceObject1, "", null, null)});
            this.tabHistorialCliente.Name = "tabHistorialCliente";
            this.tabHistorialCliente.Size = new System.Drawing.Size(986, 150);
            this.tabHistorialCliente.Text = "Historial Cliente";
            this.tabHistorialCliente.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabDatosGenerales
            // 
            this.tabDatosGenerales.Name = "tabDatosGenerales";
            this.tabDatosGenerales.Size = new System.Drawing.Size(986, 150);
            this.tabDatosGenerales.Text = "Datos Generales";
            this.tabDatosGenerales.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabPerfil
            // 
            this.tabPerfil.Name = "tabPerfil";
            this.tabPerfil.Size = new System.Drawing.Size(986, 150);
            this.tabPerfil.Text = "Perfil";
            this.tabPerfil.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabAdjuntos
            // 
            this.tabAdjuntos.Name = "tabAdjuntos";
            this.tabAdjuntos.Size = new System.Drawing.Size(986, 150);
            this.tabAdjuntos.Text = "Adjuntos";
            // 
            // tabHistorialExpediente
            // 
            editorButtonImageOptions2.Image = global::Comun.Properties.Resources.opciones3;
            this.tabHistorialExpediente.CustomButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", 8, true, false, editorButtonImageOptions2, serializableAppearanceObject2, "", null, null)});
            this.tabHistorialExpediente.Name = "tabHistorialExpediente";
            this.tabHistorialExpediente.Size = new System.Drawing.Size(986, 150);
            this.tabHistorialExpediente.Text = "Historial Expediente";
            this.tabHistorialExpediente.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabNotas1
            // 
            this.tabNotas1.Name = "tabNotas1";
            this.tabNotas1.Size = new System.Drawing.Size(986, 150);
            this.tabNotas1.Text = "Notas";
            this.tabNotas1.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabNotas2
            // 
            this.tabNotas2.Name = "tabNotas2";
            this.tabNotas2.Size = new System.Drawing.Size(986, 150);
            this.tabNotas2.Text = "Notas 1";
            this.tabNotas2.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabNotas3
            // 
            this.tabNotas3.Name = "tabNotas3";
            this.tabNotas3.Size = new System.Drawing.Size(986, 150);
            this.tabNotas3.Text = "Notas 2";
            this.tabNotas3.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabNotas4
            // 
            this.tabNotas4.Name = "tabNotas4";
            this.tabNotas4.Size = new System.Drawing.Size(986, 150);
            this.tabNotas4.Text = "Notas 3";
            this.tabNotas4.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabNotas5
            // 
            this.tabNotas5.Name = "tabNotas5";
            this.tabNotas5.Size = new System.Drawing.Size(986, 150);
            this.tabNotas5.Text = "Notas 4";
            this.tabNotas5.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabNotas6
            // 
            this.tabNotas6.Name = "tabNotas6";
            this.tabNotas6.Size = new System.Drawing.Size(986, 150);
            this.tabNotas6.Text = "Notas 5";
            this.tabNotas6.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabActuacionesAtrasadas
            // 
            editorButtonImageOptions3.Image = global::Comun.Properties.Resources.opciones3;
            this.tabActuacionesAtrasadas.CustomButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, editorButtonImageOptions3, serializableAppearanceObject3, "", null, null)});
            this.tabActuacionesAtrasadas.Name = "tabActuacionesAtrasadas";
            this.tabActuacionesAtrasadas.Size = new System.Drawing.Size(986, 150);
            this.tabActuacionesAtrasadas.Text = "Actuaciones Atrasadas";
            this.tabActuacionesAtrasadas.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlBotoneraSuperior
            // 
            this.pnlBotoneraSuperior.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.pnlBotoneraSuperior.BorderColor = System.Drawing.Color.Empty;
            this.pnlBotoneraSuperior.Controls.Add(this.pnlBotones);
            this.pnlBotoneraSuperior.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBotoneraSuperior.Location = new System.Drawing.Point(10, 10);
            this.pnlBotoneraSuperior.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBotoneraSuperior.Name = "pnlBotoneraSuperior";
            this.pnlBotoneraSuperior.Size = new System.Drawing.Size(988, 37);
            this.pnlBotoneraSuperior.TabIndex = 6;
            this.pnlBotoneraSuperior.Visible = false;
            // 
            // pnlBotones
            // 
            this.pnlBotones.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBotones.Location = new System.Drawing.Point(0, 0);
            this.pnlBotones.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(988, 37);
            this.pnlBotones.TabIndex = 0;
            // 
            // tiempoActualizacion
            // 
            this.tiempoActualizacion.Tick += new System.EventHandler(this.tiempoActualizacion_Tick);
            // 
            // mnuSeparadorAtajosRpa
            // 
            this.mnuSeparadorAtajosRpa.Name = "mnuSeparadorAtajosRpa";
            this.mnuSeparadorAtajosRpa.Size = new System.Drawing.Size(160, 6);
            // 
            // mnuAtajosRpa
            // 
            this.mnuAtajosRpa.Name = "mnuAtajosRpa";
            this.mnuAtajosRpa.Size = new System.Drawing.Size(163, 22);
            this.mnuAtajosRpa.Text = "Atajos RPA";
            // 
            // frmAgenda
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1008, 710);
            this.Controls.Add(this.pnlAgenda);
            this.Controls.Add(this.pnlSuperior);
            this.Controls.Add(this.pnlBotoneraSuperior);
            this.Controls.Add(this.pnlBotonera);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1024, 726);
            this.Name = "frmAgenda";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Agenda";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAgenda_FormClosing);
            this.flpBotones.ResumeLayout(false);
            this.menuAlta.ResumeLayout(false);
            this.menuCorreo.ResumeLayout(false);
            this.menuWhatsapp.ResumeLayout(false);
            this.mnuImprimir.ResumeLayout(false);
            this.menuCobrar.ResumeLayout(false);
            this.menuOpciones.ResumeLayout(false);
            this.pnlBotonera.ResumeLayout(false);
            this.pnlBotonera.PerformLayout();
            this.pnlBotonSalir.ResumeLayout(false);
            this.pnlSuperior.ResumeLayout(false);
            this.pnlSuperior.PerformLayout();
            this.pnlFiltros.ResumeLayout(false);
            this.pnlFiltros.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAulas)).EndInit();
            this.pnlCalendarios.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCalendarios)).EndInit();
            this.pnlFiltroUsuarios.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnUsuarios)).EndInit();
            this.pnlOpciones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaAgenda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaPestañas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaLista)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaListadoPestañas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaDisponibilidad)).EndInit();
            this.menuConfiguracion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaSelMultiple)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnActualizar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).EndInit();
            this.pnlAgenda.ResumeLayout(false);
            this.mnSplitPestañas.Panel1.ResumeLayout(false);
            this.mnSplitPestañas.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mnSplitPestañas)).EndInit();
            this.mnSplitPestañas.ResumeLayout(false);
            this.mnSplitCalendarios.Panel1.ResumeLayout(false);
            this.mnSplitCalendarios.Panel1.PerformLayout();
            this.mnSplitCalendarios.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mnSplitCalendarios)).EndInit();
            this.mnSplitCalendarios.ResumeLayout(false);
            this.mnSplitCalendarioUsuarios.Panel1.ResumeLayout(false);
            this.mnSplitCalendarioUsuarios.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mnSplitCalendarioUsuarios)).EndInit();
            this.mnSplitCalendarioUsuarios.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dateNavigator.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateNavigator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPestañas)).EndInit();
            this.tabPestañas.ResumeLayout(false);
            this.pnlBotoneraSuperior.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
