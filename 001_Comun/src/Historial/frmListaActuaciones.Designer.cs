namespace Comun.Historial
{
    partial class frmListaActuaciones
    {
        
		private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.menuOpcionesAltas = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuAltaRapida = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAltaCompleta = new System.Windows.Forms.ToolStripMenuItem();
			this.menuOpcionesCorreo = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.Nuevo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCorreoPlantilla = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuCorreoAdjuntos = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCorreoAdjuntosNuevo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCorreoAdjuntosConPlantilla = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuCorreoActuacion = new System.Windows.Forms.ToolStripMenuItem();
			this.separadorMNAccept = new System.Windows.Forms.ToolStripSeparator();
			this.mnuMNAcceptCorreo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAcceptCorreo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAcceptAdjuntos = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSeparadorAtajosRpa = new System.Windows.Forms.ToolStripSeparator();
			this.mnuAtajosRpa = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuMensajeInterno = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuVideollamada = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuVideoZoom = new System.Windows.Forms.ToolStripMenuItem();
			this.menuOpcionesImprimir = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuImprimirWord = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuImprimirPdf = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPdfWacom = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSeguimientoProcesal = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuListadoPersonalizado = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuListadoPersonalizadoWord = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuListadoPersonalizadoPDF = new System.Windows.Forms.ToolStripMenuItem();
			this.menuZalvaZa = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuNotifNuevo = new System.Windows.Forms.ToolStripMenuItem();
			this.menuNotifAdjFicha = new System.Windows.Forms.ToolStripMenuItem();
			this.menuNotifAdjActu = new System.Windows.Forms.ToolStripMenuItem();
			this.separador21 = new System.Windows.Forms.ToolStripSeparator();
			this.menuTrasAdjFicha = new System.Windows.Forms.ToolStripMenuItem();
			this.menuTrasAdjActu = new System.Windows.Forms.ToolStripMenuItem();
			this.menuLexnet = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.escritoDeTrámiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.iniciadorDeAsuntoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.iniciadorDeEjecuciónToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.recursoDeQuejaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.personaciónToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.defensaArt8002LECrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.recursoDeCasaciónAlTSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuOpciones = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuIrA = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuIrADocManager = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuIrAEconomico = new System.Windows.Forms.ToolStripMenuItem();
			this.separadorEconomico = new System.Windows.Forms.ToolStripSeparator();
			this.mnuRealizar = new System.Windows.Forms.ToolStripMenuItem();
			this.separadorRealizar = new System.Windows.Forms.ToolStripSeparator();
			this.mnuMarcarLeido = new System.Windows.Forms.ToolStripMenuItem();
			this.sepMarcarLeido = new System.Windows.Forms.ToolStripSeparator();
			this.mnuAsignaColor = new System.Windows.Forms.ToolStripMenuItem();
			this.separadorColor = new System.Windows.Forms.ToolStripSeparator();
			this.menuCopiarActuaciones = new System.Windows.Forms.ToolStripMenuItem();
			this.aOtraFechaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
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
			this.separadorEnvioMensajes = new System.Windows.Forms.ToolStripSeparator();
			this.menuEnviarMensaje = new System.Windows.Forms.ToolStripMenuItem();
			this.separadorTraspasar = new System.Windows.Forms.ToolStripSeparator();
			this.menuDepurar = new System.Windows.Forms.ToolStripMenuItem();
			this.cambiarUsuarioDeActuacionesSeleccionadasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuActualizarCampo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAsociarABono = new System.Windows.Forms.ToolStripMenuItem();
			this.añadirAlumnoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.eliminarAlumnoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMoverPeriodicas = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.btnConfiguracion = new System.Windows.Forms.PictureBox();
			this.btnActualizar = new System.Windows.Forms.PictureBox();
			this.btnVistaNotas = new System.Windows.Forms.PictureBox();
			this.btnVistaGridNotas = new System.Windows.Forms.PictureBox();
			this.btnSeleccionMultiple = new System.Windows.Forms.PictureBox();
			this.btnVistaListaNotas = new System.Windows.Forms.PictureBox();
			this.btnSeleccionSimple = new System.Windows.Forms.PictureBox();
			this.mnuConfiguracion = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.configuracionesInicialesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSeleccionarCampos = new System.Windows.Forms.ToolStripMenuItem();
			this.pestañasPorTipoDeActuaciónToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHistorialUnico = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHistorialAgrupado = new System.Windows.Forms.ToolStripMenuItem();
			this.botónActuaciónToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuConfigRapida = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuConfigCompleta = new System.Windows.Forms.ToolStripMenuItem();
			this.botónDerechoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTiposActuaciones = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuActuaciones = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPlantillas = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPlantillasWord = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPlantillasCorreo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPlantillasValoracion = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPlantillasMailAccept = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPlantillasWhatsapp = new System.Windows.Forms.ToolStripMenuItem();
			this.configuraciToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.predefinidosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.actuacionesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.actuacionesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.tiposDeActuaciónToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.plantillasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.plantillasDeWordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.plantillasCorreoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.plantillasValoraciónToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.plantillasMailAcceptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.plantillasWhatsAppToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.configuracionesDeSupervisorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.configuracionesGeneralesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAccionDefecto = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuConfigRapidaOld = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuConfigCompletaOld = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuConfigGenerales = new System.Windows.Forms.ToolStripMenuItem();
			this.favoritosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuOpcionesRaton = new System.Windows.Forms.ToolStripMenuItem();
			this.pnlOpciones = new System.Windows.Forms.FlowLayoutPanel();
			this.pnlContenido = new System.Windows.Forms.Panel();
			this.pnlListaActuaciones = new Comun.Historial.pnlListaActuaciones();
			this.pnlInferior = new System.Windows.Forms.Panel();
			this.flowPanelSalir = new System.Windows.Forms.FlowLayoutPanel();
			this.btnSalir = new Controles.IxraLix.DaltaVia();
			this.flowBotones = new System.Windows.Forms.FlowLayoutPanel();
			this.btnAltas = new Controles.IxraLix.MNSplitButton();
			this.btnAltasSimple = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnBajas = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnModificar = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnEnviarCorreo = new Controles.IxraLix.MNSplitButton();
			this.btnWhatsapp = new Controles.IxraLix.MNSplitButton();
			this.mnuWhatsApp = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuWhatsAppNuevo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuWhatsAppConPlantilla = new System.Windows.Forms.ToolStripMenuItem();
			this.separadorMNAccetpWpp = new System.Windows.Forms.ToolStripSeparator();
			this.mnuMNAcceptWhasApp = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAcceptWhatsAppAdjuntos = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAcceptWhatsApp = new System.Windows.Forms.ToolStripMenuItem();
			this.btnDocumentos = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnAdjuntos = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnLinks = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnImprimir = new Controles.IxraLix.MNSplitButton();
			this.btnExcel = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnComprobarMN = new Controles.IxraLix.MNSplitButton();
			this.btnLexnet = new Controles.IxraLix.MNSplitButton();
			this.btnOpciones = new Controles.IxraLix.MNSplitButton();
			this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
			this.pnlSeparador = new System.Windows.Forms.Panel();
			this.pnlBotoneraSuperior = new Controles.IxraLix.MNPanel();
			this.pnlBotones = new Controles.IxraLix.MNFlowLayoutPanel();
			this.mnuConfiguracionFactura = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuImportarPorBI = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuImportarPorTotal = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuNivelesSeguridad = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuConfigurarNiveles = new System.Windows.Forms.ToolStripMenuItem();
			this.menuOpcionesAltas.SuspendLayout();
			this.menuOpcionesCorreo.SuspendLayout();
			this.menuOpcionesImprimir.SuspendLayout();
			this.menuZalvaZa.SuspendLayout();
			this.menuLexnet.SuspendLayout();
			this.menuOpciones.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnActualizar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnVistaNotas)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnVistaGridNotas)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSeleccionMultiple)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnVistaListaNotas)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSeleccionSimple)).BeginInit();
			this.mnuConfiguracion.SuspendLayout();
			this.pnlOpciones.SuspendLayout();
			this.pnlContenido.SuspendLayout();
			this.pnlInferior.SuspendLayout();
			this.flowPanelSalir.SuspendLayout();
			this.flowBotones.SuspendLayout();
			this.mnuWhatsApp.SuspendLayout();
			this.pnlBotoneraSuperior.SuspendLayout();
			this.mnuConfiguracionFactura.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuOpcionesAltas
			// 
			this.menuOpcionesAltas.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAltaRapida,
            this.mnuAltaCompleta});
			this.menuOpcionesAltas.Name = "menuOpcionesAltas";
			this.menuOpcionesAltas.Size = new System.Drawing.Size(127, 48);
			// 
			// mnuAltaRapida
			// 
			this.mnuAltaRapida.Name = "mnuAltaRapida";
			this.mnuAltaRapida.Size = new System.Drawing.Size(126, 22);
			this.mnuAltaRapida.Text = "&Rápida";
			this.mnuAltaRapida.Click += new System.EventHandler(this.mnuAltaRapida_Click);
			// 
			// mnuAltaCompleta
			// 
			this.mnuAltaCompleta.Name = "mnuAltaCompleta";
			this.mnuAltaCompleta.Size = new System.Drawing.Size(126, 22);
			this.mnuAltaCompleta.Text = "&Completa";
			this.mnuAltaCompleta.Click += new System.EventHandler(this.mnuAltaCompleta_Click);
			// 
			// menuOpcionesCorreo
			// 
			this.menuOpcionesCorreo.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.menuOpcionesCorreo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Nuevo,
            this.mnuCorreoPlantilla,
            this.toolStripSeparator2,
            this.mnuCorreoAdjuntos,
            this.toolStripSeparator4,
            this.mnuCorreoActuacion,
            this.separadorMNAccept,
            this.mnuMNAcceptCorreo,
            this.mnuSeparadorAtajosRpa,
            this.mnuAtajosRpa,
            this.toolStripSeparator3,
            this.mnuMensajeInterno,
            this.toolStripSeparator1,
            this.mnuVideollamada});
			this.menuOpcionesCorreo.Name = "menuFavoritos";
			this.menuOpcionesCorreo.Size = new System.Drawing.Size(164, 216);
			// 
			// Nuevo
			// 
			this.Nuevo.Name = "Nuevo";
			this.Nuevo.Size = new System.Drawing.Size(163, 22);
			this.Nuevo.Text = "&Nuevo";
			this.Nuevo.Click += new System.EventHandler(this.mnuCorreoNuevo_Click);
			// 
			// mnuCorreoPlantilla
			// 
			this.mnuCorreoPlantilla.Name = "mnuCorreoPlantilla";
			this.mnuCorreoPlantilla.Size = new System.Drawing.Size(163, 22);
			this.mnuCorreoPlantilla.Text = "Con &Plantilla";
			this.mnuCorreoPlantilla.Click += new System.EventHandler(this.mnuCorreoPlantilla_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(160, 6);
			// 
			// mnuCorreoAdjuntos
			// 
			this.mnuCorreoAdjuntos.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCorreoAdjuntosNuevo,
            this.mnuCorreoAdjuntosConPlantilla});
			this.mnuCorreoAdjuntos.Name = "mnuCorreoAdjuntos";
			this.mnuCorreoAdjuntos.Size = new System.Drawing.Size(163, 22);
			this.mnuCorreoAdjuntos.Text = "Con Adjuntos";
			// 
			// mnuCorreoAdjuntosNuevo
			// 
			this.mnuCorreoAdjuntosNuevo.Name = "mnuCorreoAdjuntosNuevo";
			this.mnuCorreoAdjuntosNuevo.Size = new System.Drawing.Size(141, 22);
			this.mnuCorreoAdjuntosNuevo.Text = "Nuevo";
			this.mnuCorreoAdjuntosNuevo.Click += new System.EventHandler(this.mnuCorreoAdjuntosNuevo_Click);
			// 
			// mnuCorreoAdjuntosConPlantilla
			// 
			this.mnuCorreoAdjuntosConPlantilla.Name = "mnuCorreoAdjuntosConPlantilla";
			this.mnuCorreoAdjuntosConPlantilla.Size = new System.Drawing.Size(141, 22);
			this.mnuCorreoAdjuntosConPlantilla.Text = "Con Plantilla";
			this.mnuCorreoAdjuntosConPlantilla.Click += new System.EventHandler(this.mnuCorreoAdjuntosConPlantilla_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(160, 6);
			// 
			// mnuCorreoActuacion
			// 
			this.mnuCorreoActuacion.Name = "mnuCorreoActuacion";
			this.mnuCorreoActuacion.Size = new System.Drawing.Size(163, 22);
			this.mnuCorreoActuacion.Text = "Enviar Actuación";
			this.mnuCorreoActuacion.Click += new System.EventHandler(this.mnuEnviarAtuacionCorreo_Click);
			// 
			// separadorMNAccept
			// 
			this.separadorMNAccept.Name = "separadorMNAccept";
			this.separadorMNAccept.Size = new System.Drawing.Size(160, 6);
			// 
			// mnuMNAcceptCorreo
			// 
			this.mnuMNAcceptCorreo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAcceptCorreo,
            this.mnuAcceptAdjuntos});
			this.mnuMNAcceptCorreo.Name = "mnuMNAcceptCorreo";
			this.mnuMNAcceptCorreo.Size = new System.Drawing.Size(163, 22);
			this.mnuMNAcceptCorreo.Text = "MN Accept";
			// 
			// mnuAcceptCorreo
			// 
			this.mnuAcceptCorreo.Name = "mnuAcceptCorreo";
			this.mnuAcceptCorreo.Size = new System.Drawing.Size(238, 22);
			this.mnuAcceptCorreo.Text = "Accept de Correo";
			this.mnuAcceptCorreo.Click += new System.EventHandler(this.mnuAcceptCorreo_Click);
			// 
			// mnuAcceptAdjuntos
			// 
			this.mnuAcceptAdjuntos.Name = "mnuAcceptAdjuntos";
			this.mnuAcceptAdjuntos.Size = new System.Drawing.Size(238, 22);
			this.mnuAcceptAdjuntos.Text = "Accept de Adjuntos por Correo";
			this.mnuAcceptAdjuntos.Click += new System.EventHandler(this.mnuAcceptAdjuntos_Click);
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
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(160, 6);
			// 
			// mnuMensajeInterno
			// 
			this.mnuMensajeInterno.Name = "mnuMensajeInterno";
			this.mnuMensajeInterno.Size = new System.Drawing.Size(163, 22);
			this.mnuMensajeInterno.Text = "Mensaje Interno";
			this.mnuMensajeInterno.Click += new System.EventHandler(this.mnuMensajeInterno_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(160, 6);
			this.toolStripSeparator1.Visible = false;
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
			// menuOpcionesImprimir
			// 
			this.menuOpcionesImprimir.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuImprimirWord,
            this.mnuImprimirPdf,
            this.mnuPdfWacom,
            this.mnuSeguimientoProcesal,
            this.mnuListadoPersonalizado});
			this.menuOpcionesImprimir.Name = "menuOpcionesImprimir";
			this.menuOpcionesImprimir.Size = new System.Drawing.Size(189, 114);
			// 
			// mnuImprimirWord
			// 
			this.mnuImprimirWord.Name = "mnuImprimirWord";
			this.mnuImprimirWord.Size = new System.Drawing.Size(188, 22);
			this.mnuImprimirWord.Text = "Word";
			this.mnuImprimirWord.Click += new System.EventHandler(this.mnuImprimirWord_Click);
			// 
			// mnuImprimirPdf
			// 
			this.mnuImprimirPdf.Name = "mnuImprimirPdf";
			this.mnuImprimirPdf.Size = new System.Drawing.Size(188, 22);
			this.mnuImprimirPdf.Text = "PDF";
			this.mnuImprimirPdf.Click += new System.EventHandler(this.mnuImprimirPdf_Click);
			// 
			// mnuPdfWacom
			// 
			this.mnuPdfWacom.Name = "mnuPdfWacom";
			this.mnuPdfWacom.Size = new System.Drawing.Size(188, 22);
			this.mnuPdfWacom.Text = "Wacom";
			this.mnuPdfWacom.Click += new System.EventHandler(this.mnuPdfWacom_Click);
			// 
			// mnuSeguimientoProcesal
			// 
			this.mnuSeguimientoProcesal.Name = "mnuSeguimientoProcesal";
			this.mnuSeguimientoProcesal.Size = new System.Drawing.Size(188, 22);
			this.mnuSeguimientoProcesal.Text = "Seguimiento Procesal";
			this.mnuSeguimientoProcesal.Visible = false;
			this.mnuSeguimientoProcesal.Click += new System.EventHandler(this.mnuSeguimientoProcesal_Click);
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
			// menuZalvaZa
			// 
			this.menuZalvaZa.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuNotifNuevo,
            this.menuNotifAdjFicha,
            this.menuNotifAdjActu,
            this.separador21,
            this.menuTrasAdjFicha,
            this.menuTrasAdjActu});
			this.menuZalvaZa.Name = "menuZalvaZa";
			this.menuZalvaZa.Size = new System.Drawing.Size(245, 120);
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
			this.menuLexnet.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.menuLexnet.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.escritoDeTrámiteToolStripMenuItem,
            this.iniciadorDeAsuntoToolStripMenuItem,
            this.iniciadorDeEjecuciónToolStripMenuItem,
            this.recursoDeQuejaToolStripMenuItem,
            this.personaciónToolStripMenuItem,
            this.defensaArt8002LECrToolStripMenuItem,
            this.recursoDeCasaciónAlTSToolStripMenuItem});
			this.menuLexnet.Name = "menuFavoritos";
			this.menuLexnet.Size = new System.Drawing.Size(211, 158);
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
			// menuOpciones
			// 
			this.menuOpciones.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.menuOpciones.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuIrA,
            this.separadorEconomico,
            this.mnuRealizar,
            this.separadorRealizar,
            this.mnuMarcarLeido,
            this.sepMarcarLeido,
            this.mnuAsignaColor,
            this.separadorColor,
            this.menuCopiarActuaciones,
            this.menuTraspasarActuaciones,
            this.separadorEnvioMensajes,
            this.menuEnviarMensaje,
            this.separadorTraspasar,
            this.menuDepurar});
			this.menuOpciones.Name = "menuFavoritos";
			this.menuOpciones.Size = new System.Drawing.Size(178, 216);
			this.menuOpciones.Opening += new System.ComponentModel.CancelEventHandler(this.menuOpciones_Opening);
			// 
			// mnuIrA
			// 
			this.mnuIrA.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuIrADocManager,
            this.mnuIrAEconomico});
			this.mnuIrA.Name = "mnuIrA";
			this.mnuIrA.Size = new System.Drawing.Size(177, 22);
			this.mnuIrA.Text = "Ir a";
			// 
			// mnuIrADocManager
			// 
			this.mnuIrADocManager.Name = "mnuIrADocManager";
			this.mnuIrADocManager.Size = new System.Drawing.Size(145, 22);
			this.mnuIrADocManager.Text = "Doc Manager";
			this.mnuIrADocManager.Click += new System.EventHandler(this.mnuIrADocManager_Click);
			// 
			// mnuIrAEconomico
			// 
			this.mnuIrAEconomico.Name = "mnuIrAEconomico";
			this.mnuIrAEconomico.Size = new System.Drawing.Size(145, 22);
			this.mnuIrAEconomico.Text = "Económico";
			this.mnuIrAEconomico.Click += new System.EventHandler(this.mnuIrAEconomico_Click);
			// 
			// separadorEconomico
			// 
			this.separadorEconomico.Name = "separadorEconomico";
			this.separadorEconomico.Size = new System.Drawing.Size(174, 6);
			// 
			// mnuRealizar
			// 
			this.mnuRealizar.Name = "mnuRealizar";
			this.mnuRealizar.Size = new System.Drawing.Size(177, 22);
			this.mnuRealizar.Text = "Realizar";
			this.mnuRealizar.Click += new System.EventHandler(this.mnuRealizar_Click);
			// 
			// separadorRealizar
			// 
			this.separadorRealizar.Name = "separadorRealizar";
			this.separadorRealizar.Size = new System.Drawing.Size(174, 6);
			// 
			// mnuMarcarLeido
			// 
			this.mnuMarcarLeido.Name = "mnuMarcarLeido";
			this.mnuMarcarLeido.Size = new System.Drawing.Size(177, 22);
			this.mnuMarcarLeido.Text = "Marcar como Leído";
			this.mnuMarcarLeido.Click += new System.EventHandler(this.mnuMarcarLeido_Click);
			// 
			// sepMarcarLeido
			// 
			this.sepMarcarLeido.Name = "sepMarcarLeido";
			this.sepMarcarLeido.Size = new System.Drawing.Size(174, 6);
			// 
			// mnuAsignaColor
			// 
			this.mnuAsignaColor.Name = "mnuAsignaColor";
			this.mnuAsignaColor.Size = new System.Drawing.Size(177, 22);
			this.mnuAsignaColor.Text = "Asignar color";
			this.mnuAsignaColor.Click += new System.EventHandler(this.mnuAsignarColor_Click);
			// 
			// separadorColor
			// 
			this.separadorColor.Name = "separadorColor";
			this.separadorColor.Size = new System.Drawing.Size(174, 6);
			// 
			// menuCopiarActuaciones
			// 
			this.menuCopiarActuaciones.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aOtraFechaToolStripMenuItem,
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
			this.menuCopiarActuaciones.Size = new System.Drawing.Size(177, 22);
			this.menuCopiarActuaciones.Text = "Copiar";
			// 
			// aOtraFechaToolStripMenuItem
			// 
			this.aOtraFechaToolStripMenuItem.Name = "aOtraFechaToolStripMenuItem";
			this.aOtraFechaToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
			this.aOtraFechaToolStripMenuItem.Text = "a otra fecha";
			this.aOtraFechaToolStripMenuItem.Visible = false;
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
			this.menuTraspasarActuaciones.Size = new System.Drawing.Size(177, 22);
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
			// separadorEnvioMensajes
			// 
			this.separadorEnvioMensajes.Name = "separadorEnvioMensajes";
			this.separadorEnvioMensajes.Size = new System.Drawing.Size(174, 6);
			// 
			// menuEnviarMensaje
			// 
			this.menuEnviarMensaje.Name = "menuEnviarMensaje";
			this.menuEnviarMensaje.Size = new System.Drawing.Size(177, 22);
			this.menuEnviarMensaje.Text = "Enviar Sms";
			this.menuEnviarMensaje.Click += new System.EventHandler(this.menuEnviarMensaje_Click);
			// 
			// separadorTraspasar
			// 
			this.separadorTraspasar.Name = "separadorTraspasar";
			this.separadorTraspasar.Size = new System.Drawing.Size(174, 6);
			// 
			// menuDepurar
			// 
			this.menuDepurar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cambiarUsuarioDeActuacionesSeleccionadasToolStripMenuItem,
            this.mnuActualizarCampo,
            this.mnuAsociarABono,
            this.añadirAlumnoToolStripMenuItem,
            this.eliminarAlumnoToolStripMenuItem,
            this.mnuMoverPeriodicas});
			this.menuDepurar.Name = "menuDepurar";
			this.menuDepurar.Size = new System.Drawing.Size(177, 22);
			this.menuDepurar.Text = "Depurar";
			// 
			// cambiarUsuarioDeActuacionesSeleccionadasToolStripMenuItem
			// 
			this.cambiarUsuarioDeActuacionesSeleccionadasToolStripMenuItem.Name = "cambiarUsuarioDeActuacionesSeleccionadasToolStripMenuItem";
			this.cambiarUsuarioDeActuacionesSeleccionadasToolStripMenuItem.Size = new System.Drawing.Size(289, 22);
			this.cambiarUsuarioDeActuacionesSeleccionadasToolStripMenuItem.Text = "Actualizar Usuario";
			this.cambiarUsuarioDeActuacionesSeleccionadasToolStripMenuItem.Click += new System.EventHandler(this.cambiarUsuarioDeActuacionesSeleccionadasToolStripMenuItem_Click);
			// 
			// mnuActualizarCampo
			// 
			this.mnuActualizarCampo.Name = "mnuActualizarCampo";
			this.mnuActualizarCampo.Size = new System.Drawing.Size(289, 22);
			this.mnuActualizarCampo.Text = "Actualizar Campo";
			this.mnuActualizarCampo.Click += new System.EventHandler(this.mnuActualizarCampo_Click);
			// 
			// mnuAsociarABono
			// 
			this.mnuAsociarABono.Name = "mnuAsociarABono";
			this.mnuAsociarABono.Size = new System.Drawing.Size(289, 22);
			this.mnuAsociarABono.Text = "Asociar a Bono";
			this.mnuAsociarABono.Click += new System.EventHandler(this.mnuAsociarABono_Click);
			// 
			// añadirAlumnoToolStripMenuItem
			// 
			this.añadirAlumnoToolStripMenuItem.Name = "añadirAlumnoToolStripMenuItem";
			this.añadirAlumnoToolStripMenuItem.Size = new System.Drawing.Size(289, 22);
			this.añadirAlumnoToolStripMenuItem.Text = "Añadir Alumno";
			this.añadirAlumnoToolStripMenuItem.Click += new System.EventHandler(this.añadirAlumnoToolStripMenuItem_Click);
			// 
			// eliminarAlumnoToolStripMenuItem
			// 
			this.eliminarAlumnoToolStripMenuItem.Name = "eliminarAlumnoToolStripMenuItem";
			this.eliminarAlumnoToolStripMenuItem.Size = new System.Drawing.Size(289, 22);
			this.eliminarAlumnoToolStripMenuItem.Text = "Eliminar Alumno";
			this.eliminarAlumnoToolStripMenuItem.Click += new System.EventHandler(this.eliminarAlumnoToolStripMenuItem_Click);
			// 
			// mnuMoverPeriodicas
			// 
			this.mnuMoverPeriodicas.Name = "mnuMoverPeriodicas";
			this.mnuMoverPeriodicas.Size = new System.Drawing.Size(289, 22);
			this.mnuMoverPeriodicas.Text = "Mover Actuaciones Periódicas en Bloque";
			this.mnuMoverPeriodicas.Click += new System.EventHandler(this.mnuMoverPeriodicas_Click);
			// 
			// btnConfiguracion
			// 
			this.btnConfiguracion.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnConfiguracion.Location = new System.Drawing.Point(186, 0);
			this.btnConfiguracion.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
			this.btnConfiguracion.Name = "btnConfiguracion";
			this.btnConfiguracion.Size = new System.Drawing.Size(24, 25);
			this.btnConfiguracion.TabIndex = 7;
			this.btnConfiguracion.TabStop = false;
			this.ToolTip.SetToolTip(this.btnConfiguracion, "Configuración");
			this.btnConfiguracion.Click += new System.EventHandler(this.btnConfiguracion_Click);
			// 
			// btnActualizar
			// 
			this.btnActualizar.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnActualizar.Location = new System.Drawing.Point(156, 0);
			this.btnActualizar.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
			this.btnActualizar.Name = "btnActualizar";
			this.btnActualizar.Size = new System.Drawing.Size(24, 25);
			this.btnActualizar.TabIndex = 6;
			this.btnActualizar.TabStop = false;
			this.ToolTip.SetToolTip(this.btnActualizar, "Refrescar");
			this.btnActualizar.Click += new System.EventHandler(this.btnActualizar_Click);
			// 
			// btnVistaNotas
			// 
			this.btnVistaNotas.BackColor = System.Drawing.Color.White;
			this.btnVistaNotas.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnVistaNotas.Location = new System.Drawing.Point(126, 0);
			this.btnVistaNotas.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
			this.btnVistaNotas.Name = "btnVistaNotas";
			this.btnVistaNotas.Size = new System.Drawing.Size(24, 25);
			this.btnVistaNotas.TabIndex = 5;
			this.btnVistaNotas.TabStop = false;
			this.ToolTip.SetToolTip(this.btnVistaNotas, "Vista Notas");
			this.btnVistaNotas.Click += new System.EventHandler(this.btnVistaNotas_Click);
			// 
			// btnVistaGridNotas
			// 
			this.btnVistaGridNotas.BackColor = System.Drawing.Color.White;
			this.btnVistaGridNotas.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnVistaGridNotas.Location = new System.Drawing.Point(96, 0);
			this.btnVistaGridNotas.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
			this.btnVistaGridNotas.Name = "btnVistaGridNotas";
			this.btnVistaGridNotas.Size = new System.Drawing.Size(24, 25);
			this.btnVistaGridNotas.TabIndex = 9;
			this.btnVistaGridNotas.TabStop = false;
			this.ToolTip.SetToolTip(this.btnVistaGridNotas, "Vista Listado + Notas");
			this.btnVistaGridNotas.Click += new System.EventHandler(this.btnVistaGridNotas_Click);
			// 
			// btnSeleccionMultiple
			// 
			this.btnSeleccionMultiple.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSeleccionMultiple.Location = new System.Drawing.Point(66, 0);
			this.btnSeleccionMultiple.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
			this.btnSeleccionMultiple.Name = "btnSeleccionMultiple";
			this.btnSeleccionMultiple.Size = new System.Drawing.Size(24, 25);
			this.btnSeleccionMultiple.TabIndex = 3;
			this.btnSeleccionMultiple.TabStop = false;
			this.ToolTip.SetToolTip(this.btnSeleccionMultiple, "Vista Selección Múltiple");
			this.btnSeleccionMultiple.Click += new System.EventHandler(this.btnSeleccionMultiple_Click);
			// 
			// btnVistaListaNotas
			// 
			this.btnVistaListaNotas.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnVistaListaNotas.Location = new System.Drawing.Point(36, 0);
			this.btnVistaListaNotas.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
			this.btnVistaListaNotas.Name = "btnVistaListaNotas";
			this.btnVistaListaNotas.Size = new System.Drawing.Size(24, 25);
			this.btnVistaListaNotas.TabIndex = 8;
			this.btnVistaListaNotas.TabStop = false;
			this.ToolTip.SetToolTip(this.btnVistaListaNotas, "Vista Listado + Pestañas");
			this.btnVistaListaNotas.Click += new System.EventHandler(this.btnVistaListaNotas_Click);
			// 
			// btnSeleccionSimple
			// 
			this.btnSeleccionSimple.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSeleccionSimple.Location = new System.Drawing.Point(6, 0);
			this.btnSeleccionSimple.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
			this.btnSeleccionSimple.Name = "btnSeleccionSimple";
			this.btnSeleccionSimple.Size = new System.Drawing.Size(24, 25);
			this.btnSeleccionSimple.TabIndex = 4;
			this.btnSeleccionSimple.TabStop = false;
			this.ToolTip.SetToolTip(this.btnSeleccionSimple, "Vista Listado");
			this.btnSeleccionSimple.Click += new System.EventHandler(this.btnSeleccionSimple_Click);
			// 
			// mnuConfiguracion
			// 
			this.mnuConfiguracion.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configuracionesInicialesToolStripMenuItem,
            this.configuraciToolStripMenuItem,
            this.favoritosToolStripMenuItem});
			this.mnuConfiguracion.Name = "mnuConfiguracion";
			this.mnuConfiguracion.Size = new System.Drawing.Size(221, 92);
			// 
			// configuracionesInicialesToolStripMenuItem
			// 
			this.configuracionesInicialesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSeleccionarCampos,
            this.pestañasPorTipoDeActuaciónToolStripMenuItem,
            this.botónActuaciónToolStripMenuItem,
            this.botónDerechoToolStripMenuItem,
            this.mnuTiposActuaciones,
            this.mnuActuaciones,
            this.mnuPlantillas,
            this.mnuNivelesSeguridad});
			this.configuracionesInicialesToolStripMenuItem.Name = "configuracionesInicialesToolStripMenuItem";
			this.configuracionesInicialesToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.configuracionesInicialesToolStripMenuItem.Text = "Configuraciones Básicas";
			// 
			// mnuSeleccionarCampos
			// 
			this.mnuSeleccionarCampos.Name = "mnuSeleccionarCampos";
			this.mnuSeleccionarCampos.Size = new System.Drawing.Size(240, 22);
			this.mnuSeleccionarCampos.Text = "Columnas";
			this.mnuSeleccionarCampos.Click += new System.EventHandler(this.mnuSeleccionarCampos_Click);
			// 
			// pestañasPorTipoDeActuaciónToolStripMenuItem
			// 
			this.pestañasPorTipoDeActuaciónToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHistorialUnico,
            this.mnuHistorialAgrupado});
			this.pestañasPorTipoDeActuaciónToolStripMenuItem.Name = "pestañasPorTipoDeActuaciónToolStripMenuItem";
			this.pestañasPorTipoDeActuaciónToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
			this.pestañasPorTipoDeActuaciónToolStripMenuItem.Text = "Pestañas por Tipo de Actuación";
			// 
			// mnuHistorialUnico
			// 
			this.mnuHistorialUnico.Name = "mnuHistorialUnico";
			this.mnuHistorialUnico.Size = new System.Drawing.Size(292, 22);
			this.mnuHistorialUnico.Text = "Historial en una sola pestaña";
			this.mnuHistorialUnico.Click += new System.EventHandler(this.mnuVisualizacionUnica_Click);
			// 
			// mnuHistorialAgrupado
			// 
			this.mnuHistorialAgrupado.Name = "mnuHistorialAgrupado";
			this.mnuHistorialAgrupado.Size = new System.Drawing.Size(292, 22);
			this.mnuHistorialAgrupado.Text = "Historial agrupado por Tipo de Actuación";
			this.mnuHistorialAgrupado.Click += new System.EventHandler(this.mnuVisualizacionAgrupada_Click);
			// 
			// botónActuaciónToolStripMenuItem
			// 
			this.botónActuaciónToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuConfigRapida,
            this.mnuConfigCompleta});
			this.botónActuaciónToolStripMenuItem.Name = "botónActuaciónToolStripMenuItem";
			this.botónActuaciónToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
			this.botónActuaciónToolStripMenuItem.Text = "Botón Actuación";
			// 
			// mnuConfigRapida
			// 
			this.mnuConfigRapida.Name = "mnuConfigRapida";
			this.mnuConfigRapida.Size = new System.Drawing.Size(126, 22);
			this.mnuConfigRapida.Text = "Rápida";
			this.mnuConfigRapida.Click += new System.EventHandler(this.mnuConfigRapida_Click);
			// 
			// mnuConfigCompleta
			// 
			this.mnuConfigCompleta.Name = "mnuConfigCompleta";
			this.mnuConfigCompleta.Size = new System.Drawing.Size(126, 22);
			this.mnuConfigCompleta.Text = "Completa";
			this.mnuConfigCompleta.Click += new System.EventHandler(this.mnuConfigCompleta_Click);
			// 
			// botónDerechoToolStripMenuItem
			// 
			this.botónDerechoToolStripMenuItem.Name = "botónDerechoToolStripMenuItem";
			this.botónDerechoToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
			this.botónDerechoToolStripMenuItem.Text = "Botón Derecho";
			this.botónDerechoToolStripMenuItem.Click += new System.EventHandler(this.mnuOpcionesRaton_Click);
			// 
			// mnuTiposActuaciones
			// 
			this.mnuTiposActuaciones.Name = "mnuTiposActuaciones";
			this.mnuTiposActuaciones.Size = new System.Drawing.Size(240, 22);
			this.mnuTiposActuaciones.Text = "Tipos de Actuación";
			this.mnuTiposActuaciones.Visible = false;
			this.mnuTiposActuaciones.Click += new System.EventHandler(this.mnuTiposActuaciones_Click);
			// 
			// mnuActuaciones
			// 
			this.mnuActuaciones.Name = "mnuActuaciones";
			this.mnuActuaciones.Size = new System.Drawing.Size(240, 22);
			this.mnuActuaciones.Text = "Actuaciones";
			this.mnuActuaciones.Visible = false;
			this.mnuActuaciones.Click += new System.EventHandler(this.mnuActuaciones_Click);
			// 
			// mnuPlantillas
			// 
			this.mnuPlantillas.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPlantillasWord,
            this.mnuPlantillasCorreo,
            this.mnuPlantillasValoracion,
            this.mnuPlantillasMailAccept,
            this.mnuPlantillasWhatsapp});
			this.mnuPlantillas.Name = "mnuPlantillas";
			this.mnuPlantillas.Size = new System.Drawing.Size(240, 22);
			this.mnuPlantillas.Text = "Plantillas";
			this.mnuPlantillas.Visible = false;
			// 
			// mnuPlantillasWord
			// 
			this.mnuPlantillasWord.Name = "mnuPlantillasWord";
			this.mnuPlantillasWord.Size = new System.Drawing.Size(187, 22);
			this.mnuPlantillasWord.Text = "Plantillas Word";
			this.mnuPlantillasWord.Click += new System.EventHandler(this.mnuPlantillasWord_Click);
			// 
			// mnuPlantillasCorreo
			// 
			this.mnuPlantillasCorreo.Name = "mnuPlantillasCorreo";
			this.mnuPlantillasCorreo.Size = new System.Drawing.Size(187, 22);
			this.mnuPlantillasCorreo.Text = "Plantillas Correo";
			this.mnuPlantillasCorreo.Click += new System.EventHandler(this.mnuPlantillasCorreo_Click);
			// 
			// mnuPlantillasValoracion
			// 
			this.mnuPlantillasValoracion.Name = "mnuPlantillasValoracion";
			this.mnuPlantillasValoracion.Size = new System.Drawing.Size(187, 22);
			this.mnuPlantillasValoracion.Text = "Plantillas Valoración";
			this.mnuPlantillasValoracion.Click += new System.EventHandler(this.mnuPlantillasValoracion_Click);
			// 
			// mnuPlantillasMailAccept
			// 
			this.mnuPlantillasMailAccept.Name = "mnuPlantillasMailAccept";
			this.mnuPlantillasMailAccept.Size = new System.Drawing.Size(187, 22);
			this.mnuPlantillasMailAccept.Text = "Plantillas Mail Accept";
			this.mnuPlantillasMailAccept.Click += new System.EventHandler(this.mnuPlantillasMailAccept_Click);
			// 
			// mnuPlantillasWhatsapp
			// 
			this.mnuPlantillasWhatsapp.Name = "mnuPlantillasWhatsapp";
			this.mnuPlantillasWhatsapp.Size = new System.Drawing.Size(187, 22);
			this.mnuPlantillasWhatsapp.Text = "Plantillas WhatsApp";
			this.mnuPlantillasWhatsapp.Click += new System.EventHandler(this.mnuPlantillasWhatsapp_Click);
			// 
			// configuraciToolStripMenuItem
			// 
			this.configuraciToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.predefinidosToolStripMenuItem,
            this.plantillasToolStripMenuItem,
            this.configuracionesDeSupervisorToolStripMenuItem,
            this.mnuAccionDefecto,
            this.mnuConfigGenerales});
			this.configuraciToolStripMenuItem.Name = "configuraciToolStripMenuItem";
			this.configuraciToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.configuraciToolStripMenuItem.Text = "Configuraciones Avanzadas";
			// 
			// predefinidosToolStripMenuItem
			// 
			this.predefinidosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.actuacionesToolStripMenuItem});
			this.predefinidosToolStripMenuItem.Name = "predefinidosToolStripMenuItem";
			this.predefinidosToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
			this.predefinidosToolStripMenuItem.Text = "Predefinidos";
			// 
			// actuacionesToolStripMenuItem
			// 
			this.actuacionesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.actuacionesToolStripMenuItem1,
            this.tiposDeActuaciónToolStripMenuItem});
			this.actuacionesToolStripMenuItem.Name = "actuacionesToolStripMenuItem";
			this.actuacionesToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
			this.actuacionesToolStripMenuItem.Text = "Actuaciones";
			this.actuacionesToolStripMenuItem.Click += new System.EventHandler(this.mnuActuaciones_Click);
			// 
			// actuacionesToolStripMenuItem1
			// 
			this.actuacionesToolStripMenuItem1.Name = "actuacionesToolStripMenuItem1";
			this.actuacionesToolStripMenuItem1.Size = new System.Drawing.Size(175, 22);
			this.actuacionesToolStripMenuItem1.Text = "Actuaciones";
			this.actuacionesToolStripMenuItem1.Click += new System.EventHandler(this.mnuActuaciones_Click);
			// 
			// tiposDeActuaciónToolStripMenuItem
			// 
			this.tiposDeActuaciónToolStripMenuItem.Name = "tiposDeActuaciónToolStripMenuItem";
			this.tiposDeActuaciónToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
			this.tiposDeActuaciónToolStripMenuItem.Text = "Tipos de Actuación";
			this.tiposDeActuaciónToolStripMenuItem.Click += new System.EventHandler(this.mnuTiposActuaciones_Click);
			// 
			// plantillasToolStripMenuItem
			// 
			this.plantillasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.plantillasDeWordToolStripMenuItem,
            this.plantillasCorreoToolStripMenuItem,
            this.plantillasValoraciónToolStripMenuItem,
            this.plantillasMailAcceptToolStripMenuItem,
            this.plantillasWhatsAppToolStripMenuItem});
			this.plantillasToolStripMenuItem.Name = "plantillasToolStripMenuItem";
			this.plantillasToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
			this.plantillasToolStripMenuItem.Text = "Plantillas";
			// 
			// plantillasDeWordToolStripMenuItem
			// 
			this.plantillasDeWordToolStripMenuItem.Name = "plantillasDeWordToolStripMenuItem";
			this.plantillasDeWordToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
			this.plantillasDeWordToolStripMenuItem.Text = "Plantillas Word";
			this.plantillasDeWordToolStripMenuItem.Click += new System.EventHandler(this.mnuPlantillasWord_Click);
			// 
			// plantillasCorreoToolStripMenuItem
			// 
			this.plantillasCorreoToolStripMenuItem.Name = "plantillasCorreoToolStripMenuItem";
			this.plantillasCorreoToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
			this.plantillasCorreoToolStripMenuItem.Text = "Plantillas Correo";
			this.plantillasCorreoToolStripMenuItem.Click += new System.EventHandler(this.mnuPlantillasCorreo_Click);
			// 
			// plantillasValoraciónToolStripMenuItem
			// 
			this.plantillasValoraciónToolStripMenuItem.Name = "plantillasValoraciónToolStripMenuItem";
			this.plantillasValoraciónToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
			this.plantillasValoraciónToolStripMenuItem.Text = "Plantillas Valoración";
			this.plantillasValoraciónToolStripMenuItem.Click += new System.EventHandler(this.mnuPlantillasValoracion_Click);
			// 
			// plantillasMailAcceptToolStripMenuItem
			// 
			this.plantillasMailAcceptToolStripMenuItem.Name = "plantillasMailAcceptToolStripMenuItem";
			this.plantillasMailAcceptToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
			this.plantillasMailAcceptToolStripMenuItem.Text = "Plantillas Mail Accept";
			this.plantillasMailAcceptToolStripMenuItem.Click += new System.EventHandler(this.mnuPlantillasMailAccept_Click);
			// 
			// plantillasWhatsAppToolStripMenuItem
			// 
			this.plantillasWhatsAppToolStripMenuItem.Name = "plantillasWhatsAppToolStripMenuItem";
			this.plantillasWhatsAppToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
			this.plantillasWhatsAppToolStripMenuItem.Text = "Plantillas WhatsApp";
			this.plantillasWhatsAppToolStripMenuItem.Click += new System.EventHandler(this.mnuPlantillasWhatsapp_Click);
			// 
			// configuracionesDeSupervisorToolStripMenuItem
			// 
			this.configuracionesDeSupervisorToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configuracionesGeneralesToolStripMenuItem});
			this.configuracionesDeSupervisorToolStripMenuItem.Name = "configuracionesDeSupervisorToolStripMenuItem";
			this.configuracionesDeSupervisorToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
			this.configuracionesDeSupervisorToolStripMenuItem.Text = "Configuraciones de Supervisor";
			// 
			// configuracionesGeneralesToolStripMenuItem
			// 
			this.configuracionesGeneralesToolStripMenuItem.Name = "configuracionesGeneralesToolStripMenuItem";
			this.configuracionesGeneralesToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
			this.configuracionesGeneralesToolStripMenuItem.Text = "Configuraciones Generales";
			this.configuracionesGeneralesToolStripMenuItem.Click += new System.EventHandler(this.mnuConfigGenerales_Click);
			// 
			// mnuAccionDefecto
			// 
			this.mnuAccionDefecto.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuConfigRapidaOld,
            this.mnuConfigCompletaOld});
			this.mnuAccionDefecto.Name = "mnuAccionDefecto";
			this.mnuAccionDefecto.Size = new System.Drawing.Size(267, 22);
			this.mnuAccionDefecto.Text = "Acción por defecto Botón Actuación";
			this.mnuAccionDefecto.Visible = false;
			// 
			// mnuConfigRapidaOld
			// 
			this.mnuConfigRapidaOld.Name = "mnuConfigRapidaOld";
			this.mnuConfigRapidaOld.Size = new System.Drawing.Size(126, 22);
			this.mnuConfigRapidaOld.Text = "Rápida";
			this.mnuConfigRapidaOld.Click += new System.EventHandler(this.mnuConfigRapida_Click);
			// 
			// mnuConfigCompletaOld
			// 
			this.mnuConfigCompletaOld.Name = "mnuConfigCompletaOld";
			this.mnuConfigCompletaOld.Size = new System.Drawing.Size(126, 22);
			this.mnuConfigCompletaOld.Text = "Completa";
			this.mnuConfigCompletaOld.Click += new System.EventHandler(this.mnuConfigCompleta_Click);
			// 
			// mnuConfigGenerales
			// 
			this.mnuConfigGenerales.Name = "mnuConfigGenerales";
			this.mnuConfigGenerales.Size = new System.Drawing.Size(267, 22);
			this.mnuConfigGenerales.Text = "Configuraciones Generales";
			this.mnuConfigGenerales.Visible = false;
			this.mnuConfigGenerales.Click += new System.EventHandler(this.mnuConfigGenerales_Click);
			// 
			// favoritosToolStripMenuItem
			// 
			this.favoritosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpcionesRaton});
			this.favoritosToolStripMenuItem.Name = "favoritosToolStripMenuItem";
			this.favoritosToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.favoritosToolStripMenuItem.Text = "Favoritos";
			this.favoritosToolStripMenuItem.Visible = false;
			// 
			// mnuOpcionesRaton
			// 
			this.mnuOpcionesRaton.Name = "mnuOpcionesRaton";
			this.mnuOpcionesRaton.Size = new System.Drawing.Size(153, 22);
			this.mnuOpcionesRaton.Text = "Botón Derecho";
			this.mnuOpcionesRaton.Click += new System.EventHandler(this.mnuOpcionesRaton_Click);
			// 
			// pnlOpciones
			// 
			this.pnlOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlOpciones.AutoSize = true;
			this.pnlOpciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnlOpciones.BackColor = System.Drawing.Color.White;
			this.pnlOpciones.Controls.Add(this.btnConfiguracion);
			this.pnlOpciones.Controls.Add(this.btnActualizar);
			this.pnlOpciones.Controls.Add(this.btnVistaNotas);
			this.pnlOpciones.Controls.Add(this.btnVistaGridNotas);
			this.pnlOpciones.Controls.Add(this.btnSeleccionMultiple);
			this.pnlOpciones.Controls.Add(this.btnVistaListaNotas);
			this.pnlOpciones.Controls.Add(this.btnSeleccionSimple);
			this.pnlOpciones.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.pnlOpciones.Location = new System.Drawing.Point(1025, 4);
			this.pnlOpciones.Margin = new System.Windows.Forms.Padding(0);
			this.pnlOpciones.Name = "pnlOpciones";
			this.pnlOpciones.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
			this.pnlOpciones.Size = new System.Drawing.Size(216, 25);
			this.pnlOpciones.TabIndex = 11;
			// 
			// pnlContenido
			// 
			this.pnlContenido.BackColor = System.Drawing.Color.White;
			this.pnlContenido.Controls.Add(this.pnlOpciones);
			this.pnlContenido.Controls.Add(this.pnlListaActuaciones);
			this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlContenido.Location = new System.Drawing.Point(10, 41);
			this.pnlContenido.Name = "pnlContenido";
			this.pnlContenido.Padding = new System.Windows.Forms.Padding(1);
			this.pnlContenido.Size = new System.Drawing.Size(1243, 445);
			this.pnlContenido.TabIndex = 0;
			// 
			// pnlListaActuaciones
			// 
			this.pnlListaActuaciones.BackColor = System.Drawing.Color.White;
			this.pnlListaActuaciones.DesdePestañaAgenda = false;
			this.pnlListaActuaciones.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlListaActuaciones.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pnlListaActuaciones.HistorialExpedienteEnCliente = false;
			this.pnlListaActuaciones.Location = new System.Drawing.Point(1, 1);
			this.pnlListaActuaciones.MarcaActuacionesAgenda = false;
			this.pnlListaActuaciones.Margin = new System.Windows.Forms.Padding(0);
			this.pnlListaActuaciones.MenuContextualRejilla = null;
			this.pnlListaActuaciones.ModoVista = Comun.Historial.pnlListaActuaciones.EModoVista.Grid;
			this.pnlListaActuaciones.modulo = Modelo.Gestor.ModulosControl.TODOS;
			this.pnlListaActuaciones.MostrarBordes = true;
			this.pnlListaActuaciones.MostrarBotonesGrid = false;
			this.pnlListaActuaciones.MostrarBotonesVista = false;
			this.pnlListaActuaciones.MostrarBotonIrAHistorial = false;
			this.pnlListaActuaciones.Name = "pnlListaActuaciones";
			this.pnlListaActuaciones.scpAgenda = null;
			this.pnlListaActuaciones.Size = new System.Drawing.Size(1241, 443);
			this.pnlListaActuaciones.TabIndex = 8;
			this.pnlListaActuaciones.TipoVista = Comun.Historial.pnlListaActuaciones.TipoVistaHistorial.SeleccionSimple;
			// 
			// pnlInferior
			// 
			this.pnlInferior.Controls.Add(this.flowPanelSalir);
			this.pnlInferior.Controls.Add(this.flowBotones);
			this.pnlInferior.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlInferior.Location = new System.Drawing.Point(10, 496);
			this.pnlInferior.Name = "pnlInferior";
			this.pnlInferior.Padding = new System.Windows.Forms.Padding(1);
			this.pnlInferior.Size = new System.Drawing.Size(1243, 40);
			this.pnlInferior.TabIndex = 1;
			// 
			// flowPanelSalir
			// 
			this.flowPanelSalir.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.flowPanelSalir.Controls.Add(this.btnSalir);
			this.flowPanelSalir.Location = new System.Drawing.Point(1152, 0);
			this.flowPanelSalir.Name = "flowPanelSalir";
			this.flowPanelSalir.Size = new System.Drawing.Size(90, 40);
			this.flowPanelSalir.TabIndex = 14;
			// 
			// btnSalir
			// 
			this.btnSalir.Appearance.Options.UseTextOptions = true;
			this.btnSalir.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.btnSalir.Location = new System.Drawing.Point(0, 0);
			this.btnSalir.LookAndFeel.SkinName = "WelleToBotones";
			this.btnSalir.LookAndFeel.UseDefaultLookAndFeel = false;
			this.btnSalir.Margin = new System.Windows.Forms.Padding(0);
			this.btnSalir.Name = "btnSalir";
			this.btnSalir.Size = new System.Drawing.Size(90, 40);
			this.btnSalir.TabIndex = 14;
			this.btnSalir.Text = "&Salir";
			this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
			// 
			// flowBotones
			// 
			this.flowBotones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.flowBotones.Controls.Add(this.btnAltas);
			this.flowBotones.Controls.Add(this.btnAltasSimple);
			this.flowBotones.Controls.Add(this.btnBajas);
			this.flowBotones.Controls.Add(this.btnModificar);
			this.flowBotones.Controls.Add(this.btnEnviarCorreo);
			this.flowBotones.Controls.Add(this.btnWhatsapp);
			this.flowBotones.Controls.Add(this.btnDocumentos);
			this.flowBotones.Controls.Add(this.btnAdjuntos);
			this.flowBotones.Controls.Add(this.btnLinks);
			this.flowBotones.Controls.Add(this.btnImprimir);
			this.flowBotones.Controls.Add(this.btnExcel);
			this.flowBotones.Controls.Add(this.btnComprobarMN);
			this.flowBotones.Controls.Add(this.btnLexnet);
			this.flowBotones.Controls.Add(this.btnOpciones);
			this.flowBotones.Controls.Add(this.btnAceptar);
			this.flowBotones.Controls.Add(this.btnCancelar);
			this.flowBotones.Location = new System.Drawing.Point(0, 0);
			this.flowBotones.Name = "flowBotones";
			this.flowBotones.Size = new System.Drawing.Size(1145, 40);
			this.flowBotones.TabIndex = 0;
			// 
			// btnAltas
			// 
			this.btnAltas.AllButtonAsSplitRegion = false;
			this.btnAltas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnAltas.ContextMenuStrip = this.menuOpcionesAltas;
			this.btnAltas.FlatAppearance.BorderSize = 0;
			this.btnAltas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnAltas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnAltas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAltas.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.btnAltas.ForeColor = System.Drawing.Color.White;
			this.btnAltas.Image = null;
			this.btnAltas.Location = new System.Drawing.Point(0, 0);
			this.btnAltas.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
			this.btnAltas.Name = "btnAltas";
			this.btnAltas.Size = new System.Drawing.Size(88, 40);
			this.btnAltas.SplitMenuStrip = this.menuOpcionesAltas;
			this.btnAltas.TabIndex = 0;
			this.btnAltas.Text = "&Alta";
			this.btnAltas.UseVisualStyleBackColor = true;
			this.btnAltas.Click += new System.EventHandler(this.btnAltas_Click);
			// 
			// btnAltasSimple
			// 
			this.btnAltasSimple.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnAltasSimple.FlatAppearance.BorderSize = 0;
			this.btnAltasSimple.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnAltasSimple.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnAltasSimple.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAltasSimple.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.btnAltasSimple.ForeColor = System.Drawing.Color.White;
			this.btnAltasSimple.Location = new System.Drawing.Point(94, 0);
			this.btnAltasSimple.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
			this.btnAltasSimple.Name = "btnAltasSimple";
			this.btnAltasSimple.Size = new System.Drawing.Size(88, 40);
			this.btnAltasSimple.TabIndex = 1;
			this.btnAltasSimple.Text = "&Alta";
			this.btnAltasSimple.UseVisualStyleBackColor = true;
			this.btnAltasSimple.Click += new System.EventHandler(this.btnAltas_Click);
			// 
			// btnBajas
			// 
			this.btnBajas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnBajas.FlatAppearance.BorderSize = 0;
			this.btnBajas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnBajas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnBajas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBajas.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.btnBajas.ForeColor = System.Drawing.Color.White;
			this.btnBajas.Location = new System.Drawing.Point(188, 0);
			this.btnBajas.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
			this.btnBajas.Name = "btnBajas";
			this.btnBajas.Size = new System.Drawing.Size(88, 40);
			this.btnBajas.TabIndex = 2;
			this.btnBajas.Text = "&Baja";
			this.btnBajas.UseVisualStyleBackColor = true;
			this.btnBajas.Click += new System.EventHandler(this.btnBajas_Click);
			// 
			// btnModificar
			// 
			this.btnModificar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnModificar.FlatAppearance.BorderSize = 0;
			this.btnModificar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnModificar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnModificar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnModificar.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.btnModificar.ForeColor = System.Drawing.Color.White;
			this.btnModificar.Location = new System.Drawing.Point(282, 0);
			this.btnModificar.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
			this.btnModificar.Name = "btnModificar";
			this.btnModificar.Size = new System.Drawing.Size(88, 40);
			this.btnModificar.TabIndex = 3;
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
			this.btnEnviarCorreo.Location = new System.Drawing.Point(376, 0);
			this.btnEnviarCorreo.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
			this.btnEnviarCorreo.Name = "btnEnviarCorreo";
			this.btnEnviarCorreo.Size = new System.Drawing.Size(88, 40);
			this.btnEnviarCorreo.SplitMenuStrip = this.menuOpcionesCorreo;
			this.btnEnviarCorreo.TabIndex = 4;
			this.btnEnviarCorreo.Text = "&Correo";
			this.btnEnviarCorreo.UseVisualStyleBackColor = false;
			this.btnEnviarCorreo.Click += new System.EventHandler(this.btnEnviarCorreo_Click);
			// 
			// btnWhatsapp
			// 
			this.btnWhatsapp.AllButtonAsSplitRegion = false;
			this.btnWhatsapp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnWhatsapp.ContextMenuStrip = this.mnuWhatsApp;
			this.btnWhatsapp.FlatAppearance.BorderSize = 0;
			this.btnWhatsapp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnWhatsapp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnWhatsapp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnWhatsapp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnWhatsapp.ForeColor = System.Drawing.Color.White;
			this.btnWhatsapp.Image = null;
			this.btnWhatsapp.Location = new System.Drawing.Point(473, 0);
			this.btnWhatsapp.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.btnWhatsapp.Name = "btnWhatsapp";
			this.btnWhatsapp.Size = new System.Drawing.Size(90, 40);
			this.btnWhatsapp.SplitMenuStrip = this.mnuWhatsApp;
			this.btnWhatsapp.TabIndex = 16;
			this.btnWhatsapp.Text = "&Whatsapp";
			this.btnWhatsapp.UseVisualStyleBackColor = false;
			this.btnWhatsapp.Click += new System.EventHandler(this.btnWhatsapp_Click);
			// 
			// mnuWhatsApp
			// 
			this.mnuWhatsApp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuWhatsAppNuevo,
            this.mnuWhatsAppConPlantilla,
            this.separadorMNAccetpWpp,
            this.mnuMNAcceptWhasApp});
			this.mnuWhatsApp.Name = "mnuWhatsApp";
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
			// separadorMNAccetpWpp
			// 
			this.separadorMNAccetpWpp.Name = "separadorMNAccetpWpp";
			this.separadorMNAccetpWpp.Size = new System.Drawing.Size(138, 6);
			// 
			// mnuMNAcceptWhasApp
			// 
			this.mnuMNAcceptWhasApp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAcceptWhatsAppAdjuntos,
            this.mnuAcceptWhatsApp});
			this.mnuMNAcceptWhasApp.Name = "mnuMNAcceptWhasApp";
			this.mnuMNAcceptWhasApp.Size = new System.Drawing.Size(141, 22);
			this.mnuMNAcceptWhasApp.Text = "MN Accept";
			// 
			// mnuAcceptWhatsAppAdjuntos
			// 
			this.mnuAcceptWhatsAppAdjuntos.Name = "mnuAcceptWhatsAppAdjuntos";
			this.mnuAcceptWhatsAppAdjuntos.Size = new System.Drawing.Size(257, 22);
			this.mnuAcceptWhatsAppAdjuntos.Text = "Accept de Adjuntos por WhatsApp";
			this.mnuAcceptWhatsAppAdjuntos.Click += new System.EventHandler(this.mnuAcceptWhatsAppAdjuntos_Click);
			// 
			// mnuAcceptWhatsApp
			// 
			this.mnuAcceptWhatsApp.Name = "mnuAcceptWhatsApp";
			this.mnuAcceptWhatsApp.Size = new System.Drawing.Size(257, 22);
			this.mnuAcceptWhatsApp.Text = "Accept de WhatsApp";
			this.mnuAcceptWhatsApp.Click += new System.EventHandler(this.mnuAcceptWhatsApp_Click);
			// 
			// btnDocumentos
			// 
			this.btnDocumentos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnDocumentos.FlatAppearance.BorderSize = 0;
			this.btnDocumentos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnDocumentos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnDocumentos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDocumentos.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.btnDocumentos.ForeColor = System.Drawing.Color.White;
			this.btnDocumentos.Location = new System.Drawing.Point(566, 0);
			this.btnDocumentos.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
			this.btnDocumentos.Name = "btnDocumentos";
			this.btnDocumentos.Size = new System.Drawing.Size(88, 40);
			this.btnDocumentos.TabIndex = 6;
			this.btnDocumentos.Text = "&Documentos";
			this.btnDocumentos.UseVisualStyleBackColor = true;
			this.btnDocumentos.Click += new System.EventHandler(this.btnDocumentos_Click);
			// 
			// btnAdjuntos
			// 
			this.btnAdjuntos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnAdjuntos.FlatAppearance.BorderSize = 0;
			this.btnAdjuntos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnAdjuntos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnAdjuntos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAdjuntos.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.btnAdjuntos.ForeColor = System.Drawing.Color.White;
			this.btnAdjuntos.Location = new System.Drawing.Point(660, 0);
			this.btnAdjuntos.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
			this.btnAdjuntos.Name = "btnAdjuntos";
			this.btnAdjuntos.Size = new System.Drawing.Size(88, 40);
			this.btnAdjuntos.TabIndex = 7;
			this.btnAdjuntos.Text = "A&djuntos";
			this.btnAdjuntos.UseVisualStyleBackColor = true;
			this.btnAdjuntos.Click += new System.EventHandler(this.btnAdjuntos_Click);
			// 
			// btnLinks
			// 
			this.btnLinks.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnLinks.FlatAppearance.BorderSize = 0;
			this.btnLinks.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnLinks.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnLinks.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLinks.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.btnLinks.ForeColor = System.Drawing.Color.White;
			this.btnLinks.Location = new System.Drawing.Point(754, 0);
			this.btnLinks.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
			this.btnLinks.Name = "btnLinks";
			this.btnLinks.Size = new System.Drawing.Size(88, 40);
			this.btnLinks.TabIndex = 8;
			this.btnLinks.Text = "Links";
			this.btnLinks.UseVisualStyleBackColor = true;
			this.btnLinks.Click += new System.EventHandler(this.btnLinks_Click);
			// 
			// btnImprimir
			// 
			this.btnImprimir.AllButtonAsSplitRegion = false;
			this.btnImprimir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnImprimir.ContextMenuStrip = this.menuOpcionesImprimir;
			this.btnImprimir.FlatAppearance.BorderSize = 0;
			this.btnImprimir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnImprimir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnImprimir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnImprimir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnImprimir.ForeColor = System.Drawing.Color.White;
			this.btnImprimir.Image = null;
			this.btnImprimir.Location = new System.Drawing.Point(848, 0);
			this.btnImprimir.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
			this.btnImprimir.Name = "btnImprimir";
			this.btnImprimir.Size = new System.Drawing.Size(88, 40);
			this.btnImprimir.SplitMenuStrip = this.menuOpcionesImprimir;
			this.btnImprimir.TabIndex = 9;
			this.btnImprimir.Text = "  &Imprimir \n  Plantilla";
			this.btnImprimir.UseVisualStyleBackColor = false;
			this.btnImprimir.Click += new System.EventHandler(this.mnuImprimirWord_Click);
			// 
			// btnExcel
			// 
			this.btnExcel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnExcel.FlatAppearance.BorderSize = 0;
			this.btnExcel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnExcel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnExcel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnExcel.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.btnExcel.ForeColor = System.Drawing.Color.White;
			this.btnExcel.Location = new System.Drawing.Point(942, 0);
			this.btnExcel.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
			this.btnExcel.Name = "btnExcel";
			this.btnExcel.Size = new System.Drawing.Size(88, 40);
			this.btnExcel.TabIndex = 10;
			this.btnExcel.Text = "&Excel";
			this.btnExcel.UseVisualStyleBackColor = true;
			this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
			// 
			// btnComprobarMN
			// 
			this.btnComprobarMN.AllButtonAsSplitRegion = false;
			this.btnComprobarMN.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnComprobarMN.ContextMenuStrip = this.menuZalvaZa;
			this.btnComprobarMN.FlatAppearance.BorderSize = 0;
			this.btnComprobarMN.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnComprobarMN.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnComprobarMN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnComprobarMN.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnComprobarMN.ForeColor = System.Drawing.Color.White;
			this.btnComprobarMN.Image = null;
			this.btnComprobarMN.Location = new System.Drawing.Point(1039, 3);
			this.btnComprobarMN.Name = "btnComprobarMN";
			this.btnComprobarMN.Size = new System.Drawing.Size(90, 40);
			this.btnComprobarMN.SplitMenuStrip = this.menuZalvaZa;
			this.btnComprobarMN.TabIndex = 11;
			this.btnComprobarMN.Text = "Comunicar M&N";
			this.btnComprobarMN.UseVisualStyleBackColor = false;
			this.btnComprobarMN.Click += new System.EventHandler(this.menuNotifAdjActu_Click);
			// 
			// btnLexnet
			// 
			this.btnLexnet.AllButtonAsSplitRegion = false;
			this.btnLexnet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnLexnet.ContextMenuStrip = this.menuLexnet;
			this.btnLexnet.FlatAppearance.BorderSize = 0;
			this.btnLexnet.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnLexnet.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnLexnet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLexnet.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnLexnet.ForeColor = System.Drawing.Color.White;
			this.btnLexnet.Image = null;
			this.btnLexnet.Location = new System.Drawing.Point(3, 49);
			this.btnLexnet.Name = "btnLexnet";
			this.btnLexnet.Size = new System.Drawing.Size(88, 40);
			this.btnLexnet.SplitMenuStrip = this.menuLexnet;
			this.btnLexnet.TabIndex = 12;
			this.btnLexnet.Text = "Enviar &Lexnet";
			this.btnLexnet.UseVisualStyleBackColor = false;
			this.btnLexnet.Click += new System.EventHandler(this.btnLexnet_Click);
			// 
			// btnOpciones
			// 
			this.btnOpciones.AllButtonAsSplitRegion = true;
			this.btnOpciones.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnOpciones.ContextMenuStrip = this.menuOpciones;
			this.btnOpciones.FlatAppearance.BorderSize = 0;
			this.btnOpciones.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnOpciones.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnOpciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnOpciones.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnOpciones.ForeColor = System.Drawing.Color.White;
			this.btnOpciones.Image = null;
			this.btnOpciones.Location = new System.Drawing.Point(94, 46);
			this.btnOpciones.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
			this.btnOpciones.Name = "btnOpciones";
			this.btnOpciones.Size = new System.Drawing.Size(88, 40);
			this.btnOpciones.SplitMenuStrip = this.menuOpciones;
			this.btnOpciones.TabIndex = 13;
			this.btnOpciones.Text = "&Opciones";
			this.btnOpciones.UseVisualStyleBackColor = false;
			// 
			// btnAceptar
			// 
			this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnAceptar.FlatAppearance.BorderSize = 0;
			this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAceptar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAceptar.ForeColor = System.Drawing.Color.White;
			this.btnAceptar.Location = new System.Drawing.Point(191, 49);
			this.btnAceptar.Name = "btnAceptar";
			this.btnAceptar.Size = new System.Drawing.Size(90, 40);
			this.btnAceptar.TabIndex = 14;
			this.btnAceptar.Text = "&Aceptar";
			this.btnAceptar.UseVisualStyleBackColor = true;
			this.btnAceptar.Visible = false;
			this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
			// 
			// btnCancelar
			// 
			this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancelar.FlatAppearance.BorderSize = 0;
			this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancelar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCancelar.ForeColor = System.Drawing.Color.White;
			this.btnCancelar.Location = new System.Drawing.Point(287, 49);
			this.btnCancelar.Name = "btnCancelar";
			this.btnCancelar.Size = new System.Drawing.Size(90, 40);
			this.btnCancelar.TabIndex = 16;
			this.btnCancelar.Text = "&Salir";
			this.btnCancelar.UseVisualStyleBackColor = true;
			this.btnCancelar.Visible = false;
			// 
			// pnlSeparador
			// 
			this.pnlSeparador.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlSeparador.Location = new System.Drawing.Point(10, 486);
			this.pnlSeparador.Name = "pnlSeparador";
			this.pnlSeparador.Size = new System.Drawing.Size(1243, 10);
			this.pnlSeparador.TabIndex = 288;
			// 
			// pnlBotoneraSuperior
			// 
			this.pnlBotoneraSuperior.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
			this.pnlBotoneraSuperior.BorderColor = System.Drawing.Color.Empty;
			this.pnlBotoneraSuperior.Controls.Add(this.pnlBotones);
			this.pnlBotoneraSuperior.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlBotoneraSuperior.Location = new System.Drawing.Point(10, 4);
			this.pnlBotoneraSuperior.Margin = new System.Windows.Forms.Padding(0);
			this.pnlBotoneraSuperior.Name = "pnlBotoneraSuperior";
			this.pnlBotoneraSuperior.Size = new System.Drawing.Size(1243, 37);
			this.pnlBotoneraSuperior.TabIndex = 289;
			this.pnlBotoneraSuperior.Visible = false;
			// 
			// pnlBotones
			// 
			this.pnlBotones.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
			this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlBotones.Location = new System.Drawing.Point(0, 0);
			this.pnlBotones.Margin = new System.Windows.Forms.Padding(0);
			this.pnlBotones.Name = "pnlBotones";
			this.pnlBotones.Size = new System.Drawing.Size(1243, 37);
			this.pnlBotones.TabIndex = 0;
			// 
			// mnuConfiguracionFactura
			// 
			this.mnuConfiguracionFactura.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuImportarPorBI,
            this.mnuImportarPorTotal});
			this.mnuConfiguracionFactura.Name = "mnuConfiguracionFactura";
			this.mnuConfiguracionFactura.Size = new System.Drawing.Size(239, 48);
			// 
			// mnuImportarPorBI
			// 
			this.mnuImportarPorBI.Name = "mnuImportarPorBI";
			this.mnuImportarPorBI.Size = new System.Drawing.Size(238, 22);
			this.mnuImportarPorBI.Text = "Importar como Base Imponible";
			this.mnuImportarPorBI.Click += new System.EventHandler(this.mnuImportarPorBI_Click);
			// 
			// mnuImportarPorTotal
			// 
			this.mnuImportarPorTotal.Name = "mnuImportarPorTotal";
			this.mnuImportarPorTotal.Size = new System.Drawing.Size(238, 22);
			this.mnuImportarPorTotal.Text = "Importar como Total";
			this.mnuImportarPorTotal.Click += new System.EventHandler(this.mnuImportarPorBI_Click);
			// 
			// mnuNivelesSeguridad
			// 
			this.mnuNivelesSeguridad.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuConfigurarNiveles});
			this.mnuNivelesSeguridad.Name = "mnuNivelesSeguridad";
			this.mnuNivelesSeguridad.Size = new System.Drawing.Size(240, 22);
			this.mnuNivelesSeguridad.Text = "Niveles de Seguridad";
			// 
			// mnuConfigurarNiveles
			// 
			this.mnuConfigurarNiveles.Name = "mnuConfigurarNiveles";
			this.mnuConfigurarNiveles.Size = new System.Drawing.Size(152, 22);
			this.mnuConfigurarNiveles.Text = "Configurar";
			this.mnuConfigurarNiveles.Click += new System.EventHandler(this.mnuConfigurarNiveles_Click);
			// 
			// frmListaActuaciones
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.cerrarConEscape = true;
			this.ClientSize = new System.Drawing.Size(1263, 546);
			this.Controls.Add(this.pnlContenido);
			this.Controls.Add(this.pnlBotoneraSuperior);
			this.Controls.Add(this.pnlSeparador);
			this.Controls.Add(this.pnlInferior);
			this.Estilo = Controles.IxraLix.LorreVik.EEstilo.Inferior;
			this.GuardarEstadoVentana = Controles.IxraLix.LorreVik.eGuardarEstado.Posicion;
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(1000, 585);
			this.Name = "frmListaActuaciones";
			this.Padding = new System.Windows.Forms.Padding(10, 4, 10, 10);
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmListaActuaciones";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmListaActuaciones_FormClosing);
			this.Load += new System.EventHandler(this.frmListaActuaciones_Load);
			this.menuOpcionesAltas.ResumeLayout(false);
			this.menuOpcionesCorreo.ResumeLayout(false);
			this.menuOpcionesImprimir.ResumeLayout(false);
			this.menuZalvaZa.ResumeLayout(false);
			this.menuLexnet.ResumeLayout(false);
			this.menuOpciones.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnActualizar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnVistaNotas)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnVistaGridNotas)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSeleccionMultiple)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnVistaListaNotas)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSeleccionSimple)).EndInit();
			this.mnuConfiguracion.ResumeLayout(false);
			this.pnlOpciones.ResumeLayout(false);
			this.pnlContenido.ResumeLayout(false);
			this.pnlContenido.PerformLayout();
			this.pnlInferior.ResumeLayout(false);
			this.flowPanelSalir.ResumeLayout(false);
			this.flowBotones.ResumeLayout(false);
			this.mnuWhatsApp.ResumeLayout(false);
			this.pnlBotoneraSuperior.ResumeLayout(false);
			this.mnuConfiguracionFactura.ResumeLayout(false);
			this.ResumeLayout(false);
        }
    }
}
