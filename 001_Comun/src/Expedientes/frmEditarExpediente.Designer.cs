namespace Comun.Expedientes
{
    partial class frmEditarExpediente
    {

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.pnlDatosGeneralesExp = new Comun.Expedientes.Paneles.pnlDatosGeneralesExp();
            this.pnlDatosExpediente = new System.Windows.Forms.Panel();
            this.pnlbotones = new System.Windows.Forms.Panel();
            this.btnWord = new System.Windows.Forms.PictureBox();
            this.btnCorreo = new System.Windows.Forms.PictureBox();
            this.btnConfiguracion = new System.Windows.Forms.PictureBox();
            this.pnlDummyScroll = new System.Windows.Forms.Panel();
            this.pnlResumen = new Comun.Expedientes.Paneles.pnlResumen();
            this.pnlDatosCombinados = new Comun.Expedientes.Paneles.pnlDatosCombinados();
            this.pnlDatosPersonalizados = new Comun.Expedientes.Paneles.pnlDatosPersonalizados();
            this.pnlResumenPersonalizado = new Comun.Expedientes.Paneles.pnlResumenPersonalizado();
            this.pnlIndicadoresExp = new Comun.Expedientes.Paneles.pnlIndicadoresExp();
            this.timerBloqueo = new System.Windows.Forms.Timer(this.components);
            this.pnlPestañas = new System.Windows.Forms.Panel();
            this.tabPrincipal = new Controles.IxraLix.MNTabControl();
            this.pgNotas = new DevExpress.XtraTab.XtraTabPage();
            this.pgNotas2 = new DevExpress.XtraTab.XtraTabPage();
            this.pgNotas3 = new DevExpress.XtraTab.XtraTabPage();
            this.pgNotas4 = new DevExpress.XtraTab.XtraTabPage();
            this.pgNotas5 = new DevExpress.XtraTab.XtraTabPage();
            this.pgNotas6 = new DevExpress.XtraTab.XtraTabPage();
            this.pgOtrosDatos = new DevExpress.XtraTab.XtraTabPage();
            this.pgDocumentacion = new DevExpress.XtraTab.XtraTabPage();
            this.pgLinks = new DevExpress.XtraTab.XtraTabPage();
            this.pgClientes = new DevExpress.XtraTab.XtraTabPage();
            this.pgPotenciales = new DevExpress.XtraTab.XtraTabPage();
            this.pgTrabajadores = new DevExpress.XtraTab.XtraTabPage();
            this.pgTerceros = new DevExpress.XtraTab.XtraTabPage();
            this.pgProveedores = new DevExpress.XtraTab.XtraTabPage();
            this.pgContactos = new DevExpress.XtraTab.XtraTabPage();
            this.pgContrarios = new DevExpress.XtraTab.XtraTabPage();
            this.pgColitigantes = new DevExpress.XtraTab.XtraTabPage();
            this.pgAbogadosPropios = new DevExpress.XtraTab.XtraTabPage();
            this.pgAbogadosContrarios = new DevExpress.XtraTab.XtraTabPage();
            this.pgProcuradoresPropios = new DevExpress.XtraTab.XtraTabPage();
            this.pgProcuradoresContrarios = new DevExpress.XtraTab.XtraTabPage();
            this.pgJuzgados = new DevExpress.XtraTab.XtraTabPage();
            this.pgRecobros = new DevExpress.XtraTab.XtraTabPage();
            this.pgEmplazamiento = new DevExpress.XtraTab.XtraTabPage();
            this.pgColaboradores = new DevExpress.XtraTab.XtraTabPage();
            this.pgExpRelacionados = new DevExpress.XtraTab.XtraTabPage();
            this.pgHistorialSesionesFormativas = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pgHistorialExpediente = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pgTR = new DevExpress.XtraTab.XtraTabPage();
            this.pgFases = new DevExpress.XtraTab.XtraTabPage();
            this.pgNotarias = new DevExpress.XtraTab.XtraTabPage();
            this.pgPeritos = new DevExpress.XtraTab.XtraTabPage();
            this.pgCompañias = new DevExpress.XtraTab.XtraTabPage();
            this.pgOrganismos = new DevExpress.XtraTab.XtraTabPage();
            this.pgPestaña1 = new DevExpress.XtraTab.XtraTabPage();
            this.pgPestaña2 = new DevExpress.XtraTab.XtraTabPage();
            this.pgCompaniasSeguros = new DevExpress.XtraTab.XtraTabPage();
            this.pgPacientesRelacionados = new DevExpress.XtraTab.XtraTabPage();
            this.pgAlumnos = new DevExpress.XtraTab.XtraTabPage();
            this.pgEmbargos = new DevExpress.XtraTab.XtraTabPage();
            this.pgPerso1 = new DevExpress.XtraTab.XtraTabPage();
            this.pgBancos = new DevExpress.XtraTab.XtraTabPage();
            this.pgVoluntarios = new DevExpress.XtraTab.XtraTabPage();
            this.pgFinanciadores = new DevExpress.XtraTab.XtraTabPage();
            this.pgMascotas = new DevExpress.XtraTab.XtraTabPage();
            this.pgFicheroLibre1 = new DevExpress.XtraTab.XtraTabPage();
            this.pgFicheroLibre2 = new DevExpress.XtraTab.XtraTabPage();
            this.pgFicheroLibre3 = new DevExpress.XtraTab.XtraTabPage();
            this.pgFicheroLibre = new DevExpress.XtraTab.XtraTabPage();
            this.pgFormacionBonificada = new DevExpress.XtraTab.XtraTabPage();
            this.pgGeneralInmuebles = new DevExpress.XtraTab.XtraTabPage();
            this.pgTalleres = new DevExpress.XtraTab.XtraTabPage();
            this.pgVehiculos = new DevExpress.XtraTab.XtraTabPage();
            this.pgInmobiliarias = new DevExpress.XtraTab.XtraTabPage();
            this.pgPromotoras = new XtraTabWithButtons.XtraTabPageDescendant();
            this.tabAtencionCliente = new XtraTabWithButtons.XtraTabPageDescendant();
            this.tabCorreos = new DevExpress.XtraTab.XtraTabPage();
            this.tabOportunidades = new XtraTabWithButtons.XtraTabPageDescendant();
            this.tabResumenEconomico = new XtraTabWithButtons.XtraTabPageDescendant();
            this.tabPedidos = new XtraTabWithButtons.XtraTabPageDescendant();
            this.tabRecobrosOpor = new XtraTabWithButtons.XtraTabPageDescendant();
            this.tabOtrosIntervinientes = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlInferior = new System.Windows.Forms.Panel();
            this.pnlbtnder = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlbtnizq = new System.Windows.Forms.FlowLayoutPanel();
            this.btnGuardar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnSliptCorreo = new Controles.IxraLix.MNSplitButton();
            this.mnuOpcionesCorreo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuEnviarCorreo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEnviarCorreoPlantilla = new System.Windows.Forms.ToolStripMenuItem();
            this.separadorCorreoAdjuntos = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCorreo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCorreoConAdjuntosNuevo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCorreoConAjuntosPlantilla = new System.Windows.Forms.ToolStripMenuItem();
            this.separadorMNAcceptCorreo = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMNAcceptCorreo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMNAcceptCorreoAdjunto = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMNAcceptCorreoCorreo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparadorAtajosRpa = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAtajosRpa = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparadorValoracion = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCorreoDeValoración = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparadorMensajeInterno = new System.Windows.Forms.ToolStripSeparator();
            this.mnuNuevoMensajeInterno = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSplitWhatsApp = new Controles.IxraLix.MNSplitButton();
            this.mnuWhatsApp = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuWhatsAppNuevo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWhatsAppConPlantilla = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuWhatsAppMNAccept = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWhatsAppAceptacionAdjunto = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWhatsAppAceptacion = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSplitActuacion = new Controles.IxraLix.MNSplitButton();
            this.mnuActuacion = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuActuacionRapida = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuActuacionCompleta = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAdjuntos = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnSplitImprimir = new Controles.IxraLix.MNSplitButton();
            this.mnuImprimir = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuImprimirWord = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImprimirPDF = new System.Windows.Forms.ToolStripMenuItem();
            this.btnHistorial = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCuentas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnControlAsistencia = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCalificacion = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnDocManager = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnPeopleSoft = new Controles.IxraLix.DaltaVia_WinForms();
            this.mnuConfiguracionFicha = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuPersonalizarFicha = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfCampos = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDatosPersonalizados = new System.Windows.Forms.ToolStripMenuItem();
            this.nmuConfPestañas = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBotones = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVerHistorial = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVerEconomico = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuResumenPersonalizado = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfIndicadores = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfAlerta = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRepartoComisiones = new System.Windows.Forms.ToolStripMenuItem();
            this.configuracionesInicialesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.camposToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.camposObligatoriosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pestañasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.botonesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.historialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.económicoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.indicadoresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alertaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.datosPersonalizadosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resumenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configuracionesAvanzadasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configuraciónEconómicaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nivelDePrivacidadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.mnSplit = new Controles.IxraLix.MNSplitContainer();
            this.menuNotas = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlSeparador = new System.Windows.Forms.Panel();
            this.pnlContenido = new Controles.IxraLix.MNPanel();
            this.pnlDatosExpediente.SuspendLayout();
            this.pnlbotones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnWord)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCorreo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).BeginInit();
            this.pnlPestañas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).BeginInit();
            this.tabPrincipal.SuspendLayout();
            this.pnlInferior.SuspendLayout();
            this.pnlbtnizq.SuspendLayout();
            this.mnuOpcionesCorreo.SuspendLayout();
            this.mnuWhatsApp.SuspendLayout();
            this.mnuActuacion.SuspendLayout();
            this.mnuImprimir.SuspendLayout();
            this.mnuConfiguracionFicha.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mnSplit)).BeginInit();
            this.mnSplit.Panel1.SuspendLayout();
            this.mnSplit.Panel2.SuspendLayout();
            this.mnSplit.SuspendLayout();
            this.menuNotas.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDatosGeneralesExp
            // 
            this.pnlDatosGeneralesExp.AutoSize = true;
            this.pnlDatosGeneralesExp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatosGeneralesExp.Location = new System.Drawing.Point(0, 0);
            this.pnlDatosGeneralesExp.MinimumSize = new System.Drawing.Size(231, 0);
            this.pnlDatosGeneralesExp.Name = "pnlDatosGeneralesExp";
            this.pnlDatosGeneralesExp.Size = new System.Drawing.Size(231, 396);
            this.pnlDatosGeneralesExp.TabIndex = 49;
            // 
            // pnlDatosExpediente
            // 
            this.pnlDatosExpediente.AutoScroll = true;
            this.pnlDatosExpediente.Controls.Add(this.pnlbotones);
            this.pnlDatosExpediente.Controls.Add(this.pnlDummyScroll);
            this.pnlDatosExpediente.Controls.Add(this.pnlDatosGeneralesExp);
            this.pnlDatosExpediente.Controls.Add(this.pnlResumen);
            this.pnlDatosExpediente.Controls.Add(this.pnlDatosCombinados);
            this.pnlDatosExpediente.Controls.Add(this.pnlDatosPersonalizados);
            this.pnlDatosExpediente.Controls.Add(this.pnlResumenPersonalizado);
            this.pnlDatosExpediente.Controls.Add(this.pnlIndicadoresExp);
            this.pnlDatosExpediente.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatosExpediente.Location = new System.Drawing.Point(0, 0);
            this.pnlDatosExpediente.Name = "pnlDatosExpediente";
            this.pnlDatosExpediente.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.pnlDatosExpediente.Size = new System.Drawing.Size(962, 298);
            this.pnlDatosExpediente.TabIndex = 50;
            // 
            // pnlbotones
            // 
            this.pnlbotones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlbotones.AutoSize = true;
            this.pnlbotones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlbotones.BackColor = System.Drawing.SystemColors.Window;
            this.pnlbotones.Controls.Add(this.btnWord);
            this.pnlbotones.Controls.Add(this.btnCorreo);
            this.pnlbotones.Controls.Add(this.btnConfiguracion);
            this.pnlbotones.Location = new System.Drawing.Point(-1755, 2);
            this.pnlbotones.Name = "pnlbotones";
            this.pnlbotones.Size = new System.Drawing.Size(89, 31);
            this.pnlbotones.TabIndex = 54;
            // 
            // btnWord
            // 
            this.btnWord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWord.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnWord.Image = global::Comun.Properties.Resources.imprimir_doc;
            this.btnWord.Location = new System.Drawing.Point(4, 4);
            this.btnWord.Name = "btnWord";
            this.btnWord.Size = new System.Drawing.Size(20, 24);
            this.btnWord.TabIndex = 8;
            this.btnWord.TabStop = false;
            this.toolTip1.SetToolTip(this.btnWord, "Imprimir Plantilla");
            this.btnWord.Click += new System.EventHandler(this.btnWord_Click);
            // 
            // btnCorreo
            // 
            this.btnCorreo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCorreo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCorreo.Image = global::Comun.Properties.Resources.correo_ficha;
            this.btnCorreo.Location = new System.Drawing.Point(30, 4);
            this.btnCorreo.Name = "btnCorreo";
            this.btnCorreo.Size = new System.Drawing.Size(25, 24);
            this.btnCorreo.TabIndex = 7;
            this.btnCorreo.TabStop = false;
            this.toolTip1.SetToolTip(this.btnCorreo, "Nuevo correo");
            this.btnCorreo.Click += new System.EventHandler(this.btnCorreo_Click);
            // 
            // btnConfiguracion
            // 
            this.btnConfiguracion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfiguracion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfiguracion.Image = global::Comun.Properties.Resources.configuración;
            this.btnConfiguracion.Location = new System.Drawing.Point(61, 4);
            this.btnConfiguracion.Name = "btnConfiguracion";
            this.btnConfiguracion.Size = new System.Drawing.Size(25, 24);
            this.btnConfiguracion.TabIndex = 3;
            this.btnConfiguracion.TabStop = false;
            this.toolTip1.SetToolTip(this.btnConfiguracion, "Configuración");
            this.btnConfiguracion.Click += new System.EventHandler(this.btnConfiguracion_Click);
            // 
            // pnlDummyScroll
            // 
            this.pnlDummyScroll.Location = new System.Drawing.Point(3, 4);
            this.pnlDummyScroll.Name = "pnlDummyScroll";
            this.pnlDummyScroll.Size = new System.Drawing.Size(0, 400);
            this.pnlDummyScroll.TabIndex = 54;
            // 
            // pnlResumen
            // 
            this.pnlResumen.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlResumen.Location = new System.Drawing.Point(42, 0);
            this.pnlResumen.Name = "pnlResumen";
            this.pnlResumen.Size = new System.Drawing.Size(178, 396);
            this.pnlResumen.TabIndex = 51;
            this.pnlResumen.TabStop = false;
            this.pnlResumen.Visible = false;
            // 
            // pnlDatosCombinados
            // 
            this.pnlDatosCombinados.CreacionEnBloque = false;
            this.pnlDatosCombinados.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlDatosCombinados.Location = new System.Drawing.Point(220, 0);
            this.pnlDatosCombinados.Name = "pnlDatosCombinados";
            this.pnlDatosCombinados.Size = new System.Drawing.Size(175, 396);
            this.pnlDatosCombinados.TabIndex = 52;
            this.pnlDatosCombinados.TabStop = false;
            this.pnlDatosCombinados.Visible = false;
            // 
            // pnlDatosPersonalizados
            // 
            this.pnlDatosPersonalizados.CreacionEnBloque = false;
            this.pnlDatosPersonalizados.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlDatosPersonalizados.IdsActuacionesExpediente = null;
            this.pnlDatosPersonalizados.Location = new System.Drawing.Point(395, 0);
            this.pnlDatosPersonalizados.Name = "pnlDatosPersonalizados";
            this.pnlDatosPersonalizados.Size = new System.Drawing.Size(189, 396);
            this.pnlDatosPersonalizados.TabIndex = 53;
            this.pnlDatosPersonalizados.TabStop = false;
            this.pnlDatosPersonalizados.Visible = false;
            // 
            // pnlResumenPersonalizado
            // 
            this.pnlResumenPersonalizado.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlResumenPersonalizado.Location = new System.Drawing.Point(584, 0);
            this.pnlResumenPersonalizado.Name = "pnlResumenPersonalizado";
            this.pnlResumenPersonalizado.Size = new System.Drawing.Size(189, 396);
            this.pnlResumenPersonalizado.TabIndex = 55;
            this.pnlResumenPersonalizado.TabStop = false;
            this.pnlResumenPersonalizado.Visible = false;
            // 
            // pnlIndicadoresExp
            // 
            this.pnlIndicadoresExp.BackColor = System.Drawing.SystemColors.Window;
            this.pnlIndicadoresExp.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlIndicadoresExp.Location = new System.Drawing.Point(773, 0);
            this.pnlIndicadoresExp.MinimumSize = new System.Drawing.Size(0, 330);
            this.pnlIndicadoresExp.Name = "pnlIndicadoresExp";
            this.pnlIndicadoresExp.Padding = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.pnlIndicadoresExp.Size = new System.Drawing.Size(172, 396);
            this.pnlIndicadoresExp.TabIndex = 50;
            this.pnlIndicadoresExp.TabStop = false;
            // 
            // timerBloqueo
            // 
            this.timerBloqueo.Interval = 1000;
            this.timerBloqueo.Tick += new System.EventHandler(this.timerBloqueo_Tick);
            // 
            // pnlPestañas
            // 
            this.pnlPestañas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.pnlPestañas.Controls.Add(this.tabPrincipal);
            this.pnlPestañas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañas.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañas.Name = "pnlPestañas";
            this.pnlPestañas.Size = new System.Drawing.Size(962, 269);
            this.pnlPestañas.TabIndex = 19;
            // 
            // tabPrincipal
            // 
            this.tabPrincipal.AllowDrop = true;
            this.tabPrincipal.Appearance.BackColor = System.Drawing.Color.White;
            this.tabPrincipal.Appearance.Options.UseBackColor = true;
            this.tabPrincipal.AppearancePage.Header.BackColor = System.Drawing.Color.Transparent;
            this.tabPrincipal.AppearancePage.Header.Options.UseBackColor = true;
            this.tabPrincipal.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.Transparent;
            this.tabPrincipal.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.tabPrincipal.ClaveRegistro = "devenv\\EditarExpediente\\tabPrincipal";
            this.tabPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPrincipal.Location = new System.Drawing.Point(0, 0);
            this.tabPrincipal.LookAndFeel.SkinName = "WelleToBotones";
            this.tabPrincipal.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabPrincipal.Name = "tabPrincipal";
            this.tabPrincipal.SelectedTabPage = this.pgNotas;
            this.tabPrincipal.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.tabPrincipal.Size = new System.Drawing.Size(962, 269);
            this.tabPrincipal.TabIndex = 0;
            this.tabPrincipal.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pgNotas,
            this.pgNotas2,
            this.pgNotas3,
            this.pgNotas4,
            this.pgNotas5,
            this.pgNotas6,
            this.pgOtrosDatos,
            this.pgDocumentacion,
            this.pgLinks,
            this.pgClientes,
            this.pgPotenciales,
            this.pgTrabajadores,
            this.pgTerceros,
            this.pgProveedores,
            this.pgContactos,
            this.pgContrarios,
            this.pgColitigantes,
            this.pgAbogadosPropios,
            this.pgAbogadosContrarios,
            this.pgProcuradoresPropios,
            this.pgProcuradoresContrarios,
            this.pgJuzgados,
            this.pgRecobros,
            this.pgEmplazamiento,
            this.pgColaboradores,
            this.pgExpRelacionados,
            this.pgHistorialSesionesFormativas,
            this.pgHistorialExpediente,
            this.pgTR,
            this.pgFases,
            this.pgNotarias,
            this.pgPeritos,
            this.pgCompañias,
            this.pgOrganismos,
            this.pgPestaña1,
            this.pgPestaña2,
            this.pgCompaniasSeguros,
            this.pgPacientesRelacionados,
            this.pgAlumnos,
            this.pgEmbargos,
            this.pgPerso1,
            this.pgBancos,
            this.pgVoluntarios,
            this.pgFinanciadores,
            this.pgMascotas,
            this.pgFicheroLibre1,
            this.pgFicheroLibre2,
            this.pgFicheroLibre3,
            this.pgFicheroLibre,
            this.pgFormacionBonificada,
            this.pgGeneralInmuebles,
            this.pgTalleres,
            this.pgVehiculos,
            this.pgInmobiliarias,
            this.pgPromotoras,
            this.tabAtencionCliente,
            this.tabCorreos,
            this.tabOportunidades,
            this.tabResumenEconomico,
            this.tabPedidos,
            this.tabRecobrosOpor,
            this.tabOtrosIntervinientes});
            this.tabPrincipal.Tag = "10";
            this.tabPrincipal.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabPrincipal_SelectedPageChanged);
            this.tabPrincipal.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tabPrincipal_MouseClick);
            // 
            // pgNotas
            // 
            this.pgNotas.Name = "pgNotas";
            this.pgNotas.Size = new System.Drawing.Size(962, 239);
            this.pgNotas.Tag = "0";
            this.pgNotas.Text = "Notas";
            // 
            // pgNotas2
            // 
            this.pgNotas2.Name = "pgNotas2";
            this.pgNotas2.Size = new System.Drawing.Size(962, 239);
            this.pgNotas2.Tag = "20";
            this.pgNotas2.Text = "Notas2";
            // 
            // pgNotas3
            // 
            this.pgNotas3.Name = "pgNotas3";
            this.pgNotas3.Size = new System.Drawing.Size(962, 239);
            this.pgNotas3.Tag = "21";
            this.pgNotas3.Text = "Notas3";
            // 
            // pgNotas4
            // 
            this.pgNotas4.Name = "pgNotas4";
            this.pgNotas4.Size = new System.Drawing.Size(962, 239);
            this.pgNotas4.Tag = "22";
            this.pgNotas4.Text = "Notas4";
            // 
            // pgNotas5
            // 
            this.pgNotas5.Name = "pgNotas5";
            this.pgNotas5.Size = new System.Drawing.Size(962, 239);
            this.pgNotas5.Tag = "23";
            this.pgNotas5.Text = "Notas5";
            // 
            // pgNotas6
            // 
            this.pgNotas6.Name = "pgNotas6";
            this.pgNotas6.Size = new System.Drawing.Size(962, 239);
            this.pgNotas6.Tag = "24";
            this.pgNotas6.Text = "Notas6";
            // 
            // pgOtrosDatos
            // 
            this.pgOtrosDatos.Name = "pgOtrosDatos";
            this.pgOtrosDatos.Size = new System.Drawing.Size(962, 239);
            this.pgOtrosDatos.Tag = "1";
            this.pgOtrosDatos.Text = "Otros Datos";
            // 
            // pgDocumentacion
            // 
            this.pgDocumentacion.Name = "pgDocumentacion";
            this.pgDocumentacion.Size = new System.Drawing.Size(962, 239);
            this.pgDocumentacion.Tag = "2";
            this.pgDocumentacion.Text = "Adjuntos";
            // 
            // pgLinks
            // 
            this.pgLinks.Name = "pgLinks";
            this.pgLinks.Size = new System.Drawing.Size(962, 239);
            this.pgLinks.Tag = "3";
            this.pgLinks.Text = "Links";
            // 
            // pgClientes
            // 
            this.pgClientes.Name = "pgClientes";
            this.pgClientes.Size = new System.Drawing.Size(962, 239);
            this.pgClientes.Tag = "4";
            this.pgClientes.Text = "Clientes";
            // 
            // pgPotenciales
            // 
            this.pgPotenciales.Name = "pgPotenciales";
            this.pgPotenciales.Size = new System.Drawing.Size(962, 239);
            this.pgPotenciales.Tag = "5";
            this.pgPotenciales.Text = "Potenciales";
            // 
            // pgTrabajadores
            // 
            this.pgTrabajadores.Name = "pgTrabajadores";
            this.pgTrabajadores.Size = new System.Drawing.Size(962, 239);
            this.pgTrabajadores.Tag = "6";
            this.pgTrabajadores.Text = "Trabajadores";
            // 
            // pgTerceros
            // 
            this.pgTerceros.Name = "pgTerceros";
            this.pgTerceros.Size = new System.Drawing.Size(962, 239);
            this.pgTerceros.Tag = "7";
            this.pgTerceros.Text = "Contactos";
            // 
            // pgProveedores
            // 
            this.pgProveedores.Name = "pgProveedores";
            this.pgProveedores.Size = new System.Drawing.Size(962, 239);
            this.pgProveedores.Tag = "8";
            this.pgProveedores.Text = "Proveedores";
            // 
            // pgContactos
            // 
            this.pgContactos.Name = "pgContactos";
            this.pgContactos.Size = new System.Drawing.Size(962, 239);
            this.pgContactos.Tag = "9";
            this.pgContactos.Text = "Personas de Contacto";
            // 
            // pgContrarios
            // 
            this.pgContrarios.Name = "pgContrarios";
            this.pgContrarios.Size = new System.Drawing.Size(962, 239);
            this.pgContrarios.Tag = "10";
            this.pgContrarios.Text = "Contrarios";
            // 
            // pgColitigantes
            // 
            this.pgColitigantes.Name = "pgColitigantes";
            this.pgColitigantes.Size = new System.Drawing.Size(962, 239);
            this.pgColitigantes.Tag = "39";
            this.pgColitigantes.Text = "Colitigantes";
            // 
            // pgAbogadosPropios
            // 
            this.pgAbogadosPropios.Name = "pgAbogadosPropios";
            this.pgAbogadosPropios.Size = new System.Drawing.Size(962, 239);
            this.pgAbogadosPropios.Tag = "11";
            this.pgAbogadosPropios.Text = "Abogados Propios";
            // 
            // pgAbogadosContrarios
            // 
            this.pgAbogadosContrarios.Name = "pgAbogadosContrarios";
            this.pgAbogadosContrarios.Size = new System.Drawing.Size(962, 239);
            this.pgAbogadosContrarios.Tag = "12";
            this.pgAbogadosContrarios.Text = "Abogados Contrarios";
            // 
            // pgProcuradoresPropios
            // 
            this.pgProcuradoresPropios.Name = "pgProcuradoresPropios";
            this.pgProcuradoresPropios.Size = new System.Drawing.Size(962, 239);
            this.pgProcuradoresPropios.Tag = "13";
            this.pgProcuradoresPropios.Text = "Procuradores Propios";
            // 
            // pgProcuradoresContrarios
            // 
            this.pgProcuradoresContrarios.Name = "pgProcuradoresContrarios";
            this.pgProcuradoresContrarios.Size = new System.Drawing.Size(962, 239);
            this.pgProcuradoresContrarios.Tag = "14";
            this.pgProcuradoresContrarios.Text = "Procuradores Contrarios";
            // 
            // pgJuzgados
            // 
            this.pgJuzgados.Name = "pgJuzgados";
            this.pgJuzgados.Size = new System.Drawing.Size(962, 239);
            this.pgJuzgados.Tag = "15";
            this.pgJuzgados.Text = "Juzgados";
            // 
            // pgRecobros
            // 
            this.pgRecobros.Name = "pgRecobros";
            this.pgRecobros.Size = new System.Drawing.Size(962, 239);
            this.pgRecobros.Tag = "16";
            this.pgRecobros.Text = "Recobros";
            // 
            // pgEmplazamiento
            // 
            this.pgEmplazamiento.Name = "pgEmplazamiento";
            this.pgEmplazamiento.Size = new System.Drawing.Size(962, 239);
            this.pgEmplazamiento.Tag = "17";
            this.pgEmplazamiento.Text = "Emplazamiento/Fechas";
            // 
            // pgColaboradores
            // 
            this.pgColaboradores.Name = "pgColaboradores";
            this.pgColaboradores.Size = new System.Drawing.Size(962, 239);
            this.pgColaboradores.Tag = "18";
            this.pgColaboradores.Text = "Colaboradores";
            // 
            // pgExpRelacionados
            // 
            this.pgExpRelacionados.Name = "pgExpRelacionados";
            this.pgExpRelacionados.Size = new System.Drawing.Size(962, 239);
            this.pgExpRelacionados.Tag = "19";
            this.pgExpRelacionados.Text = "Expedientes Relacionados";
            // 
            // pgHistorialSesionesFormativas
            // 
            editorButtonImageOptions1.Image = global::Comun.Properties.Resources.opciones3;
            this.pgHistorialSesionesFormativas.CustomButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, false, editorButtonImageOptions1, serializableAppearanceObject1, "", null, null)});
            this.pgHistorialSesionesFormativas.Name = "pgHistorialSesionesFormativas";
            this.pgHistorialSesionesFormativas.Size = new System.Drawing.Size(962, 239);
            this.pgHistorialSesionesFormativas.Tag = "36";
            this.pgHistorialSesionesFormativas.Text = "Clases";
            this.pgHistorialSesionesFormativas.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pgHistorialExpediente
            // 
            editorButtonImageOptions2.Image = global::Comun.Properties.Resources.opciones3;
            this.pgHistorialExpediente.CustomButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", 8, true, false, editorButtonImageOptions2, serializableAppearanceObject2, "", null, null)});
            this.pgHistorialExpediente.Name = "pgHistorialExpediente";
            this.pgHistorialExpediente.Size = new System.Drawing.Size(962, 239);
            this.pgHistorialExpediente.Tag = "53";
            this.pgHistorialExpediente.Text = "Historial Expediente";
            this.pgHistorialExpediente.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pgTR
            // 
            this.pgTR.Name = "pgTR";
            this.pgTR.Size = new System.Drawing.Size(962, 239);
            this.pgTR.Tag = "25";
            this.pgTR.Text = "Rentabilidad";
            // 
            // pgFases
            // 
            this.pgFases.Name = "pgFases";
            this.pgFases.PageVisible = false;
            this.pgFases.Size = new System.Drawing.Size(962, 239);
            this.pgFases.Tag = "26";
            this.pgFases.Text = "Fases";
            // 
            // pgNotarias
            // 
            this.pgNotarias.Name = "pgNotarias";
            this.pgNotarias.PageVisible = false;
            this.pgNotarias.Size = new System.Drawing.Size(962, 239);
            this.pgNotarias.Tag = "27";
            this.pgNotarias.Text = "Notarías";
            // 
            // pgPeritos
            // 
            this.pgPeritos.Name = "pgPeritos";
            this.pgPeritos.PageVisible = false;
            this.pgPeritos.Size = new System.Drawing.Size(962, 239);
            this.pgPeritos.Tag = "28";
            this.pgPeritos.Text = "Peritos";
            // 
            // pgCompañias
            // 
            this.pgCompañias.Name = "pgCompañias";
            this.pgCompañias.PageVisible = false;
            this.pgCompañias.Size = new System.Drawing.Size(962, 239);
            this.pgCompañias.Tag = "29";
            this.pgCompañias.Text = "Compañías";
            // 
            // pgOrganismos
            // 
            this.pgOrganismos.Name = "pgOrganismos";
            this.pgOrganismos.PageVisible = false;
            this.pgOrganismos.Size = new System.Drawing.Size(962, 239);
            this.pgOrganismos.Tag = "30";
            this.pgOrganismos.Text = "Organismos";
            // 
            // pgPestaña1
            // 
            this.pgPestaña1.Name = "pgPestaña1";
            this.pgPestaña1.Size = new System.Drawing.Size(962, 239);
            this.pgPestaña1.Tag = "31";
            this.pgPestaña1.Text = "Pestaña 1";
            // 
            // pgPestaña2
            // 
            this.pgPestaña2.Name = "pgPestaña2";
            this.pgPestaña2.Size = new System.Drawing.Size(962, 239);
            this.pgPestaña2.Tag = "32";
            this.pgPestaña2.Text = "Pestaña 2";
            // 
            // pgCompaniasSeguros
            // 
            this.pgCompaniasSeguros.Name = "pgCompaniasSeguros";
            this.pgCompaniasSeguros.Size = new System.Drawing.Size(962, 239);
            this.pgCompaniasSeguros.Tag = "33";
            this.pgCompaniasSeguros.Text = "Compañía Seguros";
            // 
            // pgPacientesRelacionados
            // 
            this.pgPacientesRelacionados.Name = "pgPacientesRelacionados";
            this.pgPacientesRelacionados.Size = new System.Drawing.Size(962, 239);
            this.pgPacientesRelacionados.Tag = "34";
            this.pgPacientesRelacionados.Text = "Pacientes";
            // 
            // pgAlumnos
            // 
            this.pgAlumnos.Name = "pgAlumnos";
            this.pgAlumnos.Size = new System.Drawing.Size(962, 239);
            this.pgAlumnos.Tag = "35";
            this.pgAlumnos.Text = "Alumnos";
            // 
            // pgEmbargos
            // 
            this.pgEmbargos.Name = "pgEmbargos";
            this.pgEmbargos.Size = new System.Drawing.Size(962, 239);
            this.pgEmbargos.Tag = "37";
            this.pgEmbargos.Text = "Embargos";
            // 
            // pgPerso1
            // 
            this.pgPerso1.Name = "pgPerso1";
            this.pgPerso1.Size = new System.Drawing.Size(962, 239);
            this.pgPerso1.Tag = "38";
            this.pgPerso1.Text = "Bienes Inmuebles";
            // 
            // pgBancos
            // 
            this.pgBancos.Name = "pgBancos";
            this.pgBancos.Size = new System.Drawing.Size(962, 239);
            this.pgBancos.Tag = "40";
            this.pgBancos.Text = "Bancos";
            // 
            // pgVoluntarios
            // 
            this.pgVoluntarios.Name = "pgVoluntarios";
            this.pgVoluntarios.Size = new System.Drawing.Size(962, 239);
            this.pgVoluntarios.Tag = "41";
            this.pgVoluntarios.Text = "Voluntarios";
            // 
            // pgFinanciadores
            // 
            this.pgFinanciadores.Name = "pgFinanciadores";
            this.pgFinanciadores.Size = new System.Drawing.Size(962, 239);
            this.pgFinanciadores.Tag = "42";
            this.pgFinanciadores.Text = "Financiadores";
            // 
            // pgMascotas
            // 
            this.pgMascotas.Name = "pgMascotas";
            this.pgMascotas.Size = new System.Drawing.Size(962, 239);
            this.pgMascotas.Tag = "43";
            this.pgMascotas.Text = "Mascotas";
            // 
            // pgFicheroLibre1
            // 
            this.pgFicheroLibre1.Name = "pgFicheroLibre1";
            this.pgFicheroLibre1.Size = new System.Drawing.Size(962, 239);
            this.pgFicheroLibre1.Tag = "44";
            this.pgFicheroLibre1.Text = "Fichero Libre 1";
            // 
            // pgFicheroLibre2
            // 
            this.pgFicheroLibre2.Name = "pgFicheroLibre2";
            this.pgFicheroLibre2.Size = new System.Drawing.Size(962, 239);
            this.pgFicheroLibre2.Tag = "45";
            this.pgFicheroLibre2.Text = "Fichero Libre 2";
            // 
            // pgFicheroLibre3
            // 
            this.pgFicheroLibre3.Name = "pgFicheroLibre3";
            this.pgFicheroLibre3.Size = new System.Drawing.Size(962, 239);
            this.pgFicheroLibre3.Tag = "46";
            this.pgFicheroLibre3.Text = "Fichero Libre 3";
            // 
            // pgFicheroLibre
            // 
            this.pgFicheroLibre.Name = "pgFicheroLibre";
            this.pgFicheroLibre.Size = new System.Drawing.Size(962, 239);
            this.pgFicheroLibre.Tag = "47";
            this.pgFicheroLibre.Text = "Fichero Libre";
            // 
            // pgFormacionBonificada
            // 
            this.pgFormacionBonificada.Name = "pgFormacionBonificada";
            this.pgFormacionBonificada.Size = new System.Drawing.Size(962, 239);
            this.pgFormacionBonificada.Text = "Formación Bonificada";
            // 
            // pgGeneralInmuebles
            // 
            this.pgGeneralInmuebles.Name = "pgGeneralInmuebles";
            this.pgGeneralInmuebles.Size = new System.Drawing.Size(962, 239);
            this.pgGeneralInmuebles.Tag = "49";
            this.pgGeneralInmuebles.Text = "General";
            // 
            // pgTalleres
            // 
            this.pgTalleres.Name = "pgTalleres";
            this.pgTalleres.Size = new System.Drawing.Size(962, 239);
            this.pgTalleres.Tag = "50";
            this.pgTalleres.Text = "Talleres";
            // 
            // pgVehiculos
            // 
            this.pgVehiculos.Name = "pgVehiculos";
            this.pgVehiculos.Size = new System.Drawing.Size(962, 239);
            this.pgVehiculos.Tag = "51";
            this.pgVehiculos.Text = "Vehículos";
            // 
            // pgInmobiliarias
            // 
            this.pgInmobiliarias.Name = "pgInmobiliarias";
            this.pgInmobiliarias.Size = new System.Drawing.Size(962, 239);
            this.pgInmobiliarias.Tag = "52";
            this.pgInmobiliarias.Text = "Inmobiliarias";
            this.pgInmobiliarias.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pgPromotoras
            // 
            this.pgPromotoras.Name = "pgPromotoras";
            this.pgPromotoras.Size = new System.Drawing.Size(962, 239);
            this.pgPromotoras.Tag = "54";
            this.pgPromotoras.Text = "Promotoras";
            this.pgPromotoras.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabAtencionCliente
            // 
            this.tabAtencionCliente.Name = "tabAtencionCliente";
            this.tabAtencionCliente.Size = new System.Drawing.Size(962, 239);
            this.tabAtencionCliente.Tag = "56";
            this.tabAtencionCliente.Text = "Tareas";
            this.tabAtencionCliente.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabCorreos
            // 
            this.tabCorreos.Name = "tabCorreos";
            this.tabCorreos.Size = new System.Drawing.Size(962, 239);
            this.tabCorreos.Tag = "57";
            this.tabCorreos.Text = "Correos";
            // 
            // tabOportunidades
            // 
            this.tabOportunidades.Name = "tabOportunidades";
            this.tabOportunidades.Size = new System.Drawing.Size(962, 239);
            this.tabOportunidades.Tag = "55";
            this.tabOportunidades.Text = "Oportunidades";
            this.tabOportunidades.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabResumenEconomico
            // 
            this.tabResumenEconomico.Name = "tabResumenEconomico";
            this.tabResumenEconomico.Size = new System.Drawing.Size(962, 239);
            this.tabResumenEconomico.Tag = "58";
            this.tabResumenEconomico.Text = "Resumen Económico";
            this.tabResumenEconomico.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabPedidos
            // 
            this.tabPedidos.Name = "tabPedidos";
            this.tabPedidos.Size = new System.Drawing.Size(962, 239);
            this.tabPedidos.Tag = "59";
            this.tabPedidos.Text = "Compras";
            this.tabPedidos.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabRecobrosOpor
            // 
            this.tabRecobrosOpor.Name = "tabRecobrosOpor";
            this.tabRecobrosOpor.Size = new System.Drawing.Size(962, 239);
            this.tabRecobrosOpor.Tag = "60";
            this.tabRecobrosOpor.Text = "Recobros";
            this.tabRecobrosOpor.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabOtrosIntervinientes
            // 
            this.tabOtrosIntervinientes.Name = "tabOtrosIntervinientes";
            this.tabOtrosIntervinientes.Size = new System.Drawing.Size(962, 239);
            this.tabOtrosIntervinientes.Tag = "61";
            this.tabOtrosIntervinientes.Text = "Otros Intervinientes";
            this.tabOtrosIntervinientes.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlInferior
            // 
            this.pnlInferior.AutoSize = true;
            this.pnlInferior.Controls.Add(this.pnlbtnder);
            this.pnlInferior.Controls.Add(this.pnlbtnizq);
            this.pnlInferior.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlInferior.Location = new System.Drawing.Point(10, 587);
            this.pnlInferior.MinimumSize = new System.Drawing.Size(900, 40);
            this.pnlInferior.Name = "pnlInferior";
            this.pnlInferior.Size = new System.Drawing.Size(964, 40);
            this.pnlInferior.TabIndex = 3;
            // 
            // pnlbtnder
            // 
            this.pnlbtnder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlbtnder.AutoSize = true;
            this.pnlbtnder.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlbtnder.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlbtnder.Location = new System.Drawing.Point(576, 0);
            this.pnlbtnder.Name = "pnlbtnder";
            this.pnlbtnder.Size = new System.Drawing.Size(0, 0);
            this.pnlbtnder.TabIndex = 2;
            // 
            // pnlbtnizq
            // 
            this.pnlbtnizq.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlbtnizq.AutoSize = true;
            this.pnlbtnizq.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlbtnizq.Controls.Add(this.btnGuardar);
            this.pnlbtnizq.Controls.Add(this.btnCancelar);
            this.pnlbtnizq.Controls.Add(this.btnSliptCorreo);
            this.pnlbtnizq.Controls.Add(this.btnSplitWhatsApp);
            this.pnlbtnizq.Controls.Add(this.btnSplitActuacion);
            this.pnlbtnizq.Controls.Add(this.btnAdjuntos);
            this.pnlbtnizq.Controls.Add(this.btnSplitImprimir);
            this.pnlbtnizq.Controls.Add(this.btnHistorial);
            this.pnlbtnizq.Controls.Add(this.btnCuentas);
            this.pnlbtnizq.Controls.Add(this.btnControlAsistencia);
            this.pnlbtnizq.Controls.Add(this.btnCalificacion);
            this.pnlbtnizq.Controls.Add(this.btnDocManager);
            this.pnlbtnizq.Controls.Add(this.btnPeopleSoft);
            this.pnlbtnizq.Location = new System.Drawing.Point(0, 0);
            this.pnlbtnizq.MinimumSize = new System.Drawing.Size(388, 0);
            this.pnlbtnizq.Name = "pnlbtnizq";
            this.pnlbtnizq.Size = new System.Drawing.Size(1235, 40);
            this.pnlbtnizq.TabIndex = 3;
            // 
            // btnGuardar
            // 
            this.btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnGuardar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnGuardar.FlatAppearance.BorderSize = 0;
            this.btnGuardar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnGuardar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuardar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGuardar.ForeColor = System.Drawing.Color.White;
            this.btnGuardar.Location = new System.Drawing.Point(0, 0);
            this.btnGuardar.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(90, 40);
            this.btnGuardar.TabIndex = 2;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(95, 0);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnSliptCorreo
            // 
            this.btnSliptCorreo.AllButtonAsSplitRegion = false;
            this.btnSliptCorreo.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSliptCorreo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnSliptCorreo.ContextMenuStrip = this.mnuOpcionesCorreo;
            this.btnSliptCorreo.FlatAppearance.BorderSize = 0;
            this.btnSliptCorreo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSliptCorreo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnSliptCorreo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSliptCorreo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSliptCorreo.ForeColor = System.Drawing.Color.White;
            this.btnSliptCorreo.Image = null;
            this.btnSliptCorreo.Location = new System.Drawing.Point(190, 0);
            this.btnSliptCorreo.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.btnSliptCorreo.Name = "btnSliptCorreo";
            this.btnSliptCorreo.Size = new System.Drawing.Size(90, 40);
            this.btnSliptCorreo.SplitMenuStrip = this.mnuOpcionesCorreo;
            this.btnSliptCorreo.TabIndex = 8;
            this.btnSliptCorreo.Text = "Correo";
            this.btnSliptCorreo.UseVisualStyleBackColor = false;
            this.btnSliptCorreo.Click += new System.EventHandler(this.btnSliptCorreo_Click);
            // 
            // mnuOpcionesCorreo
            // 
            this.mnuOpcionesCorreo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEnviarCorreo,
            this.mnuEnviarCorreoPlantilla,
            this.separadorCorreoAdjuntos,
            this.mnuCorreo,
            this.separadorMNAcceptCorreo,
            this.mnuMNAcceptCorreo,
            this.mnuSeparadorAtajosRpa,
            this.mnuAtajosRpa,
            this.mnuSeparadorValoracion,
            this.mnuCorreoDeValoración,
            this.mnuSeparadorMensajeInterno,
            this.mnuNuevoMensajeInterno});
            this.mnuOpcionesCorreo.Name = "menuOpcionesCorreo";
            this.mnuOpcionesCorreo.Size = new System.Drawing.Size(160, 188);
            // 
            // mnuEnviarCorreo
            // 
            this.mnuEnviarCorreo.Name = "mnuEnviarCorreo";
            this.mnuEnviarCorreo.Size = new System.Drawing.Size(159, 22);
            this.mnuEnviarCorreo.Text = "Nuevo";
            this.mnuEnviarCorreo.Click += new System.EventHandler(this.mnuEnviarCorreo_Click);
            // 
            // mnuEnviarCorreoPlantilla
            // 
            this.mnuEnviarCorreoPlantilla.Name = "mnuEnviarCorreoPlantilla";
            this.mnuEnviarCorreoPlantilla.Size = new System.Drawing.Size(159, 22);
            this.mnuEnviarCorreoPlantilla.Text = "Con Plantilla";
            this.mnuEnviarCorreoPlantilla.Click += new System.EventHandler(this.mnuEnviarCorreoPlantilla_Click);
            // 
            // separadorCorreoAdjuntos
            // 
            this.separadorCorreoAdjuntos.Name = "separadorCorreoAdjuntos";
            this.separadorCorreoAdjuntos.Size = new System.Drawing.Size(156, 6);
            // 
            // mnuCorreo
            // 
            this.mnuCorreo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCorreoConAdjuntosNuevo,
            this.mnuCorreoConAjuntosPlantilla});
            this.mnuCorreo.Name = "mnuCorreo";
            this.mnuCorreo.Size = new System.Drawing.Size(159, 22);
            this.mnuCorreo.Text = "Con Adjuntos";
            // 
            // mnuCorreoConAdjuntosNuevo
            // 
            this.mnuCorreoConAdjuntosNuevo.Name = "mnuCorreoConAdjuntosNuevo";
            this.mnuCorreoConAdjuntosNuevo.Size = new System.Drawing.Size(141, 22);
            this.mnuCorreoConAdjuntosNuevo.Text = "Nuevo";
            this.mnuCorreoConAdjuntosNuevo.Click += new System.EventHandler(this.mnuCorreoConAdjuntosNuevo_Click);
            // 
            // mnuCorreoConAjuntosPlantilla
            // 
            this.mnuCorreoConAjuntosPlantilla.Name = "mnuCorreoConAjuntosPlantilla";
            this.mnuCorreoConAjuntosPlantilla.Size = new System.Drawing.Size(141, 22);
            this.mnuCorreoConAjuntosPlantilla.Text = "Con Plantilla";
            this.mnuCorreoConAjuntosPlantilla.Click += new System.EventHandler(this.mnuCorreoConAjuntosPlantilla_Click);
            // 
            // separadorMNAcceptCorreo
            // 
            this.separadorMNAcceptCorreo.Name = "separadorMNAcceptCorreo";
            this.separadorMNAcceptCorreo.Size = new System.Drawing.Size(156, 6);
            // 
            // mnuMNAcceptCorreo
            // 
            this.mnuMNAcceptCorreo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMNAcceptCorreoAdjunto,
            this.mnuMNAcceptCorreoCorreo});
            this.mnuMNAcceptCorreo.Name = "mnuMNAcceptCorreo";
            this.mnuMNAcceptCorreo.Size = new System.Drawing.Size(159, 22);
            this.mnuMNAcceptCorreo.Text = "MN Accept";
            // 
            // mnuMNAcceptCorreoAdjunto
            // 
            this.mnuMNAcceptCorreoAdjunto.Name = "mnuMNAcceptCorreoAdjunto";
            this.mnuMNAcceptCorreoAdjunto.Size = new System.Drawing.Size(233, 22);
            this.mnuMNAcceptCorreoAdjunto.Text = "Accept de Adjunto por Correo";
            this.mnuMNAcceptCorreoAdjunto.Click += new System.EventHandler(this.mnuMNAcceptCorreoAdjunto_Click);
            // 
            // mnuMNAcceptCorreoCorreo
            // 
            this.mnuMNAcceptCorreoCorreo.Name = "mnuMNAcceptCorreoCorreo";
            this.mnuMNAcceptCorreoCorreo.Size = new System.Drawing.Size(233, 22);
            this.mnuMNAcceptCorreoCorreo.Text = "Accept de Correo";
            this.mnuMNAcceptCorreoCorreo.Click += new System.EventHandler(this.mnuMNAcceptCorreoCorreo_Click);
            // 
            // mnuSeparadorAtajosRpa
            // 
            this.mnuSeparadorAtajosRpa.Name = "mnuSeparadorAtajosRpa";
            this.mnuSeparadorAtajosRpa.Size = new System.Drawing.Size(156, 6);
            // 
            // mnuAtajosRpa
            // 
            this.mnuAtajosRpa.Name = "mnuAtajosRpa";
            this.mnuAtajosRpa.Size = new System.Drawing.Size(159, 22);
            this.mnuAtajosRpa.Text = "Atajos RPA";
            // 
            // mnuSeparadorValoracion
            // 
            this.mnuSeparadorValoracion.Name = "mnuSeparadorValoracion";
            this.mnuSeparadorValoracion.Size = new System.Drawing.Size(156, 6);
            // 
            // mnuCorreoDeValoración
            // 
            this.mnuCorreoDeValoración.Name = "mnuCorreoDeValoración";
            this.mnuCorreoDeValoración.Size = new System.Drawing.Size(159, 22);
            this.mnuCorreoDeValoración.Text = "Valoración ";
            this.mnuCorreoDeValoración.Click += new System.EventHandler(this.mnuCorreoDeValoración_Click);
            // 
            // mnuSeparadorMensajeInterno
            // 
            this.mnuSeparadorMensajeInterno.Name = "mnuSeparadorMensajeInterno";
            this.mnuSeparadorMensajeInterno.Size = new System.Drawing.Size(156, 6);
            // 
            // mnuNuevoMensajeInterno
            // 
            this.mnuNuevoMensajeInterno.Name = "mnuNuevoMensajeInterno";
            this.mnuNuevoMensajeInterno.Size = new System.Drawing.Size(159, 22);
            this.mnuNuevoMensajeInterno.Text = "Mensaje Interno";
            this.mnuNuevoMensajeInterno.Click += new System.EventHandler(this.mnuNuevoMensajeInterno_Click);
            // 
            // btnSplitWhatsApp
            // 
            this.btnSplitWhatsApp.AllButtonAsSplitRegion = false;
            this.btnSplitWhatsApp.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSplitWhatsApp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnSplitWhatsApp.ContextMenuStrip = this.mnuWhatsApp;
            this.btnSplitWhatsApp.FlatAppearance.BorderSize = 0;
            this.btnSplitWhatsApp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSplitWhatsApp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnSplitWhatsApp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSplitWhatsApp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSplitWhatsApp.ForeColor = System.Drawing.Color.White;
            this.btnSplitWhatsApp.Image = null;
            this.btnSplitWhatsApp.Location = new System.Drawing.Point(285, 0);
            this.btnSplitWhatsApp.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.btnSplitWhatsApp.Name = "btnSplitWhatsApp";
            this.btnSplitWhatsApp.Size = new System.Drawing.Size(90, 40);
            this.btnSplitWhatsApp.SplitMenuStrip = this.mnuWhatsApp;
            this.btnSplitWhatsApp.TabIndex = 9;
            this.btnSplitWhatsApp.Text = "WhatsApp";
            this.btnSplitWhatsApp.UseVisualStyleBackColor = false;
            this.btnSplitWhatsApp.Click += new System.EventHandler(this.btnSplitWhatsApp_Click);
            // 
            // mnuWhatsApp
            // 
            this.mnuWhatsApp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuWhatsAppNuevo,
            this.mnuWhatsAppConPlantilla,
            this.toolStripSeparator1,
            this.mnuWhatsAppMNAccept});
            this.mnuWhatsApp.Name = "menuOpcionesCorreo";
            this.mnuWhatsApp.Size = new System.Drawing.Size(142, 76);
            // 
            // mnuWhatsAppNuevo
            // 
            this.mnuWhatsAppNuevo.Name = "mnuWhatsAppNuevo";
            this.mnuWhatsAppNuevo.Size = new System.Drawing.Size(141, 22);
            this.mnuWhatsAppNuevo.Text = "Nuevo";
            this.mnuWhatsAppNuevo.Click += new System.EventHandler(this.mnuWhatsAppNuevo_Click);
            // 
            // mnuWhatsAppConPlantilla
            // 
            this.mnuWhatsAppConPlantilla.Name = "mnuWhatsAppConPlantilla";
            this.mnuWhatsAppConPlantilla.Size = new System.Drawing.Size(141, 22);
            this.mnuWhatsAppConPlantilla.Text = "Con Plantilla";
            this.mnuWhatsAppConPlantilla.Click += new System.EventHandler(this.mnuWhatsAppConPlantilla_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(138, 6);
            // 
            // mnuWhatsAppMNAccept
            // 
            this.mnuWhatsAppMNAccept.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuWhatsAppAceptacionAdjunto,
            this.mnuWhatsAppAceptacion});
            this.mnuWhatsAppMNAccept.Name = "mnuWhatsAppMNAccept";
            this.mnuWhatsAppMNAccept.Size = new System.Drawing.Size(141, 22);
            this.mnuWhatsAppMNAccept.Text = "MN Accept";
            // 
            // mnuWhatsAppAceptacionAdjunto
            // 
            this.mnuWhatsAppAceptacionAdjunto.Name = "mnuWhatsAppAceptacionAdjunto";
            this.mnuWhatsAppAceptacionAdjunto.Size = new System.Drawing.Size(250, 22);
            this.mnuWhatsAppAceptacionAdjunto.Text = "Accept de Adjunto por Whatsapp";
            this.mnuWhatsAppAceptacionAdjunto.Click += new System.EventHandler(this.mnuWhatsAppAceptacionAdjunto_Click);
            // 
            // mnuWhatsAppAceptacion
            // 
            this.mnuWhatsAppAceptacion.Name = "mnuWhatsAppAceptacion";
            this.mnuWhatsAppAceptacion.Size = new System.Drawing.Size(250, 22);
            this.mnuWhatsAppAceptacion.Text = "Accept de Whatsapp";
            this.mnuWhatsAppAceptacion.Click += new System.EventHandler(this.mnuWhatsAppAceptacion_Click);
            // 
            // btnSplitActuacion
            // 
            this.btnSplitActuacion.AllButtonAsSplitRegion = false;
            this.btnSplitActuacion.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSplitActuacion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnSplitActuacion.ContextMenuStrip = this.mnuActuacion;
            this.btnSplitActuacion.FlatAppearance.BorderSize = 0;
            this.btnSplitActuacion.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSplitActuacion.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnSplitActuacion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSplitActuacion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSplitActuacion.ForeColor = System.Drawing.Color.White;
            this.btnSplitActuacion.Image = null;
            this.btnSplitActuacion.Location = new System.Drawing.Point(380, 0);
            this.btnSplitActuacion.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.btnSplitActuacion.Name = "btnSplitActuacion";
            this.btnSplitActuacion.Size = new System.Drawing.Size(90, 40);
            this.btnSplitActuacion.SplitMenuStrip = this.mnuActuacion;
            this.btnSplitActuacion.TabIndex = 10;
            this.btnSplitActuacion.Text = "Actuación";
            this.btnSplitActuacion.UseVisualStyleBackColor = false;
            this.btnSplitActuacion.Click += new System.EventHandler(this.btnSplitActuacion_Click);
            // 
            // mnuActuacion
            // 
            this.mnuActuacion.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuActuacionRapida,
            this.mnuActuacionCompleta});
            this.mnuActuacion.Name = "menuOpcionesCorreo";
            this.mnuActuacion.Size = new System.Drawing.Size(127, 48);
            // 
            // mnuActuacionRapida
            // 
            this.mnuActuacionRapida.Name = "mnuActuacionRapida";
            this.mnuActuacionRapida.Size = new System.Drawing.Size(126, 22);
            this.mnuActuacionRapida.Text = "Rápida";
            this.mnuActuacionRapida.Click += new System.EventHandler(this.mnuActuacionRapida_Click);
            // 
            // mnuActuacionCompleta
            // 
            this.mnuActuacionCompleta.Name = "mnuActuacionCompleta";
            this.mnuActuacionCompleta.Size = new System.Drawing.Size(126, 22);
            this.mnuActuacionCompleta.Text = "Completa";
            this.mnuActuacionCompleta.Click += new System.EventHandler(this.mnuActuacionCompleta_Click);
            // 
            // btnAdjuntos
            // 
            this.btnAdjuntos.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnAdjuntos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAdjuntos.FlatAppearance.BorderSize = 0;
            this.btnAdjuntos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAdjuntos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAdjuntos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdjuntos.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdjuntos.ForeColor = System.Drawing.Color.White;
            this.btnAdjuntos.Location = new System.Drawing.Point(475, 0);
            this.btnAdjuntos.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.btnAdjuntos.Name = "btnAdjuntos";
            this.btnAdjuntos.Size = new System.Drawing.Size(90, 40);
            this.btnAdjuntos.TabIndex = 37;
            this.btnAdjuntos.Text = "&Adjuntos";
            this.btnAdjuntos.UseVisualStyleBackColor = true;
            this.btnAdjuntos.Click += new System.EventHandler(this.btnAdjuntos_click);
            // 
            // btnSplitImprimir
            // 
            this.btnSplitImprimir.AllButtonAsSplitRegion = false;
            this.btnSplitImprimir.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSplitImprimir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnSplitImprimir.ContextMenuStrip = this.mnuImprimir;
            this.btnSplitImprimir.FlatAppearance.BorderSize = 0;
            this.btnSplitImprimir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSplitImprimir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnSplitImprimir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSplitImprimir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSplitImprimir.ForeColor = System.Drawing.Color.White;
            this.btnSplitImprimir.Image = null;
            this.btnSplitImprimir.Location = new System.Drawing.Point(570, 0);
            this.btnSplitImprimir.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.btnSplitImprimir.Name = "btnSplitImprimir";
            this.btnSplitImprimir.Size = new System.Drawing.Size(90, 40);
            this.btnSplitImprimir.SplitMenuStrip = this.mnuImprimir;
            this.btnSplitImprimir.TabIndex = 38;
            this.btnSplitImprimir.Text = "Imprimir";
            this.btnSplitImprimir.UseVisualStyleBackColor = false;
            this.btnSplitImprimir.Click += new System.EventHandler(this.btnSplitImprimir_Click);
            // 
            // mnuImprimir
            // 
            this.mnuImprimir.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuImprimirWord,
            this.mnuImprimirPDF});
            this.mnuImprimir.Name = "menuOpcionesCorreo";
            this.mnuImprimir.Size = new System.Drawing.Size(104, 48);
            // 
            // mnuImprimirWord
            // 
            this.mnuImprimirWord.Name = "mnuImprimirWord";
            this.mnuImprimirWord.Size = new System.Drawing.Size(103, 22);
            this.mnuImprimirWord.Text = "Word";
            this.mnuImprimirWord.Click += new System.EventHandler(this.mnuImprimirWord_Click);
            // 
            // mnuImprimirPDF
            // 
            this.mnuImprimirPDF.Name = "mnuImprimirPDF";
            this.mnuImprimirPDF.Size = new System.Drawing.Size(103, 22);
            this.mnuImprimirPDF.Text = "PDF";
            this.mnuImprimirPDF.Click += new System.EventHandler(this.mnuImprimirPDF_Click);
            // 
            // btnHistorial
            // 
            this.btnHistorial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHistorial.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnHistorial.FlatAppearance.BorderSize = 0;
            this.btnHistorial.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnHistorial.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnHistorial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHistorial.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHistorial.ForeColor = System.Drawing.Color.White;
            this.btnHistorial.Location = new System.Drawing.Point(665, 0);
            this.btnHistorial.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.btnHistorial.Name = "btnHistorial";
            this.btnHistorial.Size = new System.Drawing.Size(90, 40);
            this.btnHistorial.TabIndex = 39;
            this.btnHistorial.Text = "&Historial";
            this.btnHistorial.UseVisualStyleBackColor = true;
            this.btnHistorial.Click += new System.EventHandler(this.btnHistorial_Click);
            // 
            // btnCuentas
            // 
            this.btnCuentas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCuentas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCuentas.FlatAppearance.BorderSize = 0;
            this.btnCuentas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCuentas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCuentas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCuentas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCuentas.ForeColor = System.Drawing.Color.White;
            this.btnCuentas.Location = new System.Drawing.Point(760, 0);
            this.btnCuentas.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.btnCuentas.Name = "btnCuentas";
            this.btnCuentas.Size = new System.Drawing.Size(90, 40);
            this.btnCuentas.TabIndex = 40;
            this.btnCuentas.Text = "&Económico";
            this.btnCuentas.UseVisualStyleBackColor = true;
            this.btnCuentas.Click += new System.EventHandler(this.btnCuentas_Click);
            // 
            // btnControlAsistencia
            // 
            this.btnControlAsistencia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnControlAsistencia.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnControlAsistencia.FlatAppearance.BorderSize = 0;
            this.btnControlAsistencia.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnControlAsistencia.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnControlAsistencia.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnControlAsistencia.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnControlAsistencia.ForeColor = System.Drawing.Color.White;
            this.btnControlAsistencia.Location = new System.Drawing.Point(855, 0);
            this.btnControlAsistencia.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.btnControlAsistencia.Name = "btnControlAsistencia";
            this.btnControlAsistencia.Size = new System.Drawing.Size(90, 40);
            this.btnControlAsistencia.TabIndex = 41;
            this.btnControlAsistencia.Text = "Asistencia &Semanal";
            this.btnControlAsistencia.UseVisualStyleBackColor = true;
            this.btnControlAsistencia.Click += new System.EventHandler(this.btnControlAsistencia_Click);
            // 
            // btnCalificacion
            // 
            this.btnCalificacion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCalificacion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCalificacion.FlatAppearance.BorderSize = 0;
            this.btnCalificacion.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCalificacion.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCalificacion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCalificacion.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCalificacion.ForeColor = System.Drawing.Color.White;
            this.btnCalificacion.Location = new System.Drawing.Point(950, 0);
            this.btnCalificacion.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.btnCalificacion.Name = "btnCalificacion";
            this.btnCalificacion.Size = new System.Drawing.Size(90, 40);
            this.btnCalificacion.TabIndex = 42;
            this.btnCalificacion.Text = "Cali&ficaciones";
            this.btnCalificacion.UseVisualStyleBackColor = true;
            this.btnCalificacion.Visible = false;
            this.btnCalificacion.Click += new System.EventHandler(this.btnCalificacion_Click);
            // 
            // btnDocManager
            // 
            this.btnDocManager.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDocManager.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnDocManager.FlatAppearance.BorderSize = 0;
            this.btnDocManager.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnDocManager.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnDocManager.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDocManager.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDocManager.ForeColor = System.Drawing.Color.White;
            this.btnDocManager.Location = new System.Drawing.Point(1045, 0);
            this.btnDocManager.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.btnDocManager.Name = "btnDocManager";
            this.btnDocManager.Size = new System.Drawing.Size(90, 40);
            this.btnDocManager.TabIndex = 43;
            this.btnDocManager.Text = "&Doc Manager";
            this.btnDocManager.UseVisualStyleBackColor = true;
            this.btnDocManager.Visible = false;
            this.btnDocManager.Click += new System.EventHandler(this.btnDocManager_Click);
            // 
            // btnPeopleSoft
            // 
            this.btnPeopleSoft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPeopleSoft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnPeopleSoft.FlatAppearance.BorderSize = 0;
            this.btnPeopleSoft.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnPeopleSoft.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnPeopleSoft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPeopleSoft.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPeopleSoft.ForeColor = System.Drawing.Color.White;
            this.btnPeopleSoft.Location = new System.Drawing.Point(1140, 0);
            this.btnPeopleSoft.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.btnPeopleSoft.Name = "btnPeopleSoft";
            this.btnPeopleSoft.Size = new System.Drawing.Size(90, 40);
            this.btnPeopleSoft.TabIndex = 44;
            this.btnPeopleSoft.Text = "&Sincronizar";
            this.btnPeopleSoft.UseVisualStyleBackColor = true;
            this.btnPeopleSoft.Visible = false;
            this.btnPeopleSoft.Click += new System.EventHandler(this.btnPeopleSoft_Click);
            // 
            // mnuConfiguracionFicha
            // 
            this.mnuConfiguracionFicha.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPersonalizarFicha,
            this.mnuConfIndicadores,
            this.mnuConfAlerta,
            this.mnuRepartoComisiones,
            this.configuracionesInicialesToolStripMenuItem,
            this.configuracionesAvanzadasToolStripMenuItem});
            this.mnuConfiguracionFicha.Name = "mnuConfiguracionFicha";
            this.mnuConfiguracionFicha.Size = new System.Drawing.Size(247, 136);
            // 
            // mnuPersonalizarFicha
            // 
            this.mnuPersonalizarFicha.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuConfCampos,
            this.mnuDatosPersonalizados,
            this.nmuConfPestañas,
            this.mnuBotones,
            this.mnuResumenPersonalizado});
            this.mnuPersonalizarFicha.Name = "mnuPersonalizarFicha";
            this.mnuPersonalizarFicha.Size = new System.Drawing.Size(246, 22);
            this.mnuPersonalizarFicha.Text = "Personalizar ficha";
            this.mnuPersonalizarFicha.Click += new System.EventHandler(this.mnuPersonalizarFicha_Click);
            // 
            // mnuConfCampos
            // 
            this.mnuConfCampos.Name = "mnuConfCampos";
            this.mnuConfCampos.Size = new System.Drawing.Size(199, 22);
            this.mnuConfCampos.Text = "Campos";
            this.mnuConfCampos.Click += new System.EventHandler(this.confCampos_Click);
            // 
            // mnuDatosPersonalizados
            // 
            this.mnuDatosPersonalizados.Name = "mnuDatosPersonalizados";
            this.mnuDatosPersonalizados.Size = new System.Drawing.Size(199, 22);
            this.mnuDatosPersonalizados.Text = "Datos personalizados";
            this.mnuDatosPersonalizados.Click += new System.EventHandler(this.mnuDatosPersonalizados_Click);
            // 
            // nmuConfPestañas
            // 
            this.nmuConfPestañas.Name = "nmuConfPestañas";
            this.nmuConfPestañas.Size = new System.Drawing.Size(199, 22);
            this.nmuConfPestañas.Text = "Pestañas";
            this.nmuConfPestañas.Click += new System.EventHandler(this.configurarOrdenPestañasToolStripMenuItem_Click);
            // 
            // mnuBotones
            // 
            this.mnuBotones.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVerHistorial,
            this.mnuVerEconomico});
            this.mnuBotones.Name = "mnuBotones";
            this.mnuBotones.Size = new System.Drawing.Size(199, 22);
            this.mnuBotones.Text = "Botones";
            // 
            // mnuVerHistorial
            // 
            this.mnuVerHistorial.Name = "mnuVerHistorial";
            this.mnuVerHistorial.Size = new System.Drawing.Size(134, 22);
            this.mnuVerHistorial.Text = "Historial";
            this.mnuVerHistorial.Click += new System.EventHandler(this.mnuVerHistorial_Click);
            // 
            // mnuVerEconomico
            // 
            this.mnuVerEconomico.Name = "mnuVerEconomico";
            this.mnuVerEconomico.Size = new System.Drawing.Size(134, 22);
            this.mnuVerEconomico.Text = "Económico";
            this.mnuVerEconomico.Click += new System.EventHandler(this.mnuVerEconomico_Click);
            // 
            // mnuResumenPersonalizado
            // 
            this.mnuResumenPersonalizado.Name = "mnuResumenPersonalizado";
            this.mnuResumenPersonalizado.Size = new System.Drawing.Size(199, 22);
            this.mnuResumenPersonalizado.Text = "Resumen Personalizado";
            this.mnuResumenPersonalizado.Click += new System.EventHandler(this.mnuResumenPersonalizado_Click);
            // 
            // mnuConfIndicadores
            // 
            this.mnuConfIndicadores.Name = "mnuConfIndicadores";
            this.mnuConfIndicadores.Size = new System.Drawing.Size(246, 22);
            this.mnuConfIndicadores.Text = "Indicadores";
            this.mnuConfIndicadores.Click += new System.EventHandler(this.confIndicadores_Click);
            // 
            // mnuConfAlerta
            // 
            this.mnuConfAlerta.Name = "mnuConfAlerta";
            this.mnuConfAlerta.Size = new System.Drawing.Size(246, 22);
            this.mnuConfAlerta.Text = "Alerta";
            this.mnuConfAlerta.Click += new System.EventHandler(this.confAlertaFicha_Click);
            // 
            // mnuRepartoComisiones
            // 
            this.mnuRepartoComisiones.Name = "mnuRepartoComisiones";
            this.mnuRepartoComisiones.Size = new System.Drawing.Size(246, 22);
            this.mnuRepartoComisiones.Text = "Reparto Automático Comisiones";
            this.mnuRepartoComisiones.Visible = false;
            this.mnuRepartoComisiones.Click += new System.EventHandler(this.mnuRepartoComisiones_Click);
            // 
            // configuracionesInicialesToolStripMenuItem
            // 
            this.configuracionesInicialesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.camposToolStripMenuItem,
            this.camposObligatoriosToolStripMenuItem,
            this.pestañasToolStripMenuItem,
            this.botonesToolStripMenuItem,
            this.indicadoresToolStripMenuItem,
            this.alertaToolStripMenuItem,
            this.datosPersonalizadosToolStripMenuItem,
            this.resumenToolStripMenuItem});
            this.configuracionesInicialesToolStripMenuItem.Name = "configuracionesInicialesToolStripMenuItem";
            this.configuracionesInicialesToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.configuracionesInicialesToolStripMenuItem.Text = "Configuraciones Iniciales";
            // 
            // camposToolStripMenuItem
            // 
            this.camposToolStripMenuItem.Name = "camposToolStripMenuItem";
            this.camposToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.camposToolStripMenuItem.Text = "Campos";
            this.camposToolStripMenuItem.Click += new System.EventHandler(this.confCampos_Click);
            // 
            // camposObligatoriosToolStripMenuItem
            // 
            this.camposObligatoriosToolStripMenuItem.Name = "camposObligatoriosToolStripMenuItem";
            this.camposObligatoriosToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.camposObligatoriosToolStripMenuItem.Text = "Campos Obligatorios";
            this.camposObligatoriosToolStripMenuItem.Click += new System.EventHandler(this.camposObligatoriosToolStripMenuItem_Click);
            // 
            // pestañasToolStripMenuItem
            // 
            this.pestañasToolStripMenuItem.Name = "pestañasToolStripMenuItem";
            this.pestañasToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.pestañasToolStripMenuItem.Text = "Pestañas";
            this.pestañasToolStripMenuItem.Click += new System.EventHandler(this.configurarOrdenPestañasToolStripMenuItem_Click);
            // 
            // botonesToolStripMenuItem
            // 
            this.botonesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.historialToolStripMenuItem,
            this.económicoToolStripMenuItem});
            this.botonesToolStripMenuItem.Name = "botonesToolStripMenuItem";
            this.botonesToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.botonesToolStripMenuItem.Text = "Botones";
            // 
            // historialToolStripMenuItem
            // 
            this.historialToolStripMenuItem.Name = "historialToolStripMenuItem";
            this.historialToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.historialToolStripMenuItem.Text = "Historial";
            this.historialToolStripMenuItem.Click += new System.EventHandler(this.mnuVerHistorial_Click);
            // 
            // económicoToolStripMenuItem
            // 
            this.económicoToolStripMenuItem.Name = "económicoToolStripMenuItem";
            this.económicoToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.económicoToolStripMenuItem.Text = "Económico";
            this.económicoToolStripMenuItem.Click += new System.EventHandler(this.mnuVerEconomico_Click);
            // 
            // indicadoresToolStripMenuItem
            // 
            this.indicadoresToolStripMenuItem.Name = "indicadoresToolStripMenuItem";
            this.indicadoresToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.indicadoresToolStripMenuItem.Text = "Indicadores";
            this.indicadoresToolStripMenuItem.Click += new System.EventHandler(this.confIndicadores_Click);
            // 
            // alertaToolStripMenuItem
            // 
            this.alertaToolStripMenuItem.Name = "alertaToolStripMenuItem";
            this.alertaToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.alertaToolStripMenuItem.Text = "Alerta";
            this.alertaToolStripMenuItem.Click += new System.EventHandler(this.confAlertaFicha_Click);
            // 
            // datosPersonalizadosToolStripMenuItem
            // 
            this.datosPersonalizadosToolStripMenuItem.Name = "datosPersonalizadosToolStripMenuItem";
            this.datosPersonalizadosToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.datosPersonalizadosToolStripMenuItem.Text = "Datos Personalizados";
            this.datosPersonalizadosToolStripMenuItem.Click += new System.EventHandler(this.mnuDatosPersonalizados_Click);
            // 
            // resumenToolStripMenuItem
            // 
            this.resumenToolStripMenuItem.Name = "resumenToolStripMenuItem";
            this.resumenToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.resumenToolStripMenuItem.Text = "Resumen Personalizado";
            this.resumenToolStripMenuItem.Click += new System.EventHandler(this.mnuResumenPersonalizado_Click);
            // 
            // configuracionesAvanzadasToolStripMenuItem
            // 
            this.configuracionesAvanzadasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configuraciónEconómicaToolStripMenuItem,
            this.nivelDePrivacidadToolStripMenuItem});
            this.configuracionesAvanzadasToolStripMenuItem.Name = "configuracionesAvanzadasToolStripMenuItem";
            this.configuracionesAvanzadasToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.configuracionesAvanzadasToolStripMenuItem.Text = "Configuraciones Avanzadas";
            // 
            // configuraciónEconómicaToolStripMenuItem
            // 
            this.configuraciónEconómicaToolStripMenuItem.Name = "configuraciónEconómicaToolStripMenuItem";
            this.configuraciónEconómicaToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.configuraciónEconómicaToolStripMenuItem.Text = "Configuración Económica";
            this.configuraciónEconómicaToolStripMenuItem.Click += new System.EventHandler(this.configuracionEconómicaToolStripMenuItem_Click);
            // 
            // nivelDePrivacidadToolStripMenuItem
            // 
            this.nivelDePrivacidadToolStripMenuItem.Name = "nivelDePrivacidadToolStripMenuItem";
            this.nivelDePrivacidadToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.nivelDePrivacidadToolStripMenuItem.Text = "Nivel de Seguridad";
            this.nivelDePrivacidadToolStripMenuItem.Click += new System.EventHandler(this.confSegFicha_Click);
            // 
            // mnSplit
            // 
            this.mnSplit.BackColor = System.Drawing.Color.White;
            this.mnSplit.ClaveRegistro = "this.tabPrincipal.ClaveRegistro = @\"Comun\\EditarExpediente\\Splitter";
            this.mnSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.mnSplit.Location = new System.Drawing.Point(1, 1);
            this.mnSplit.Name = "mnSplit";
            this.mnSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // mnSplit.Panel1
            // 
            this.mnSplit.Panel1.BackColor = System.Drawing.Color.White;
            this.mnSplit.Panel1.Controls.Add(this.pnlDatosExpediente);
            // 
            // mnSplit.Panel2
            // 
            this.mnSplit.Panel2.Controls.Add(this.pnlPestañas);
            this.mnSplit.PosicionPanel2 = Controles.IxraLix.MNSplitContainer.EPosicionPanel2.Derecha;
            this.mnSplit.Size = new System.Drawing.Size(962, 571);
            this.mnSplit.SplitterDistance = 298;
            this.mnSplit.TabIndex = 0;
            this.mnSplit.TabStop = false;
            this.mnSplit.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.mnSplit_SplitterMoved);
            // 
            // menuNotas
            // 
            this.menuNotas.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2});
            this.menuNotas.Name = "menuNtos";
            this.menuNotas.Size = new System.Drawing.Size(166, 26);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(165, 22);
            this.toolStripMenuItem2.Text = "&Cambiar etiqueta";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.cambiarEtiquetaToolStripMenuItem_Click);
            // 
            // pnlSeparador
            // 
            this.pnlSeparador.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSeparador.Location = new System.Drawing.Point(10, 577);
            this.pnlSeparador.Name = "pnlSeparador";
            this.pnlSeparador.Size = new System.Drawing.Size(964, 10);
            this.pnlSeparador.TabIndex = 55;
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.Add(this.mnSplit);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(10, 4);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Padding = new System.Windows.Forms.Padding(1);
            this.pnlContenido.Size = new System.Drawing.Size(964, 573);
            this.pnlContenido.TabIndex = 0;
            // 
            // frmEditarExpediente
            // 
            this.AceptaCorreos = true;
            this.AceptaCorreosOutlook = true;
            this.AceptaDocumentos = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClaveRegistro = "Comun\\EditarExpediente";
            this.ClientSize = new System.Drawing.Size(984, 637);
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.pnlSeparador);
            this.Controls.Add(this.pnlInferior);
            this.Estilo = Controles.IxraLix.LorreVik.EEstilo.LimpioNoDialog;
            this.GuardarEstadoVentana = Controles.IxraLix.LorreVik.eGuardarEstado.Dimensiones;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(1000, 675);
            this.Name = "frmEditarExpediente";
            this.Padding = new System.Windows.Forms.Padding(10, 4, 10, 10);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Editar Expediente";
            this.OnAceptar += new System.EventHandler(this.btnGuardar_Click);
            this.DragAndDropDatosMn += new Controles.IxraLix.LorreVik.DragAndDropMnEventHandler(this.frmEditarExpediente_DragAndDropDatosMn);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEditarExpediente_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmEditarExpediente_FormClosed);
            this.Load += new System.EventHandler(this.frmEditarExpediente_Load);
            this.Shown += new System.EventHandler(this.frmEditarExpediente_Shown);
            this.pnlDatosExpediente.ResumeLayout(false);
            this.pnlDatosExpediente.PerformLayout();
            this.pnlbotones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnWord)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCorreo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).EndInit();
            this.pnlPestañas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).EndInit();
            this.tabPrincipal.ResumeLayout(false);
            this.pnlInferior.ResumeLayout(false);
            this.pnlInferior.PerformLayout();
            this.pnlbtnizq.ResumeLayout(false);
            this.mnuOpcionesCorreo.ResumeLayout(false);
            this.mnuWhatsApp.ResumeLayout(false);
            this.mnuActuacion.ResumeLayout(false);
            this.mnuImprimir.ResumeLayout(false);
            this.mnuConfiguracionFicha.ResumeLayout(false);
            this.mnSplit.Panel1.ResumeLayout(false);
            this.mnSplit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mnSplit)).EndInit();
            this.mnSplit.ResumeLayout(false);
            this.menuNotas.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
