/*
 * Builds the client-editing window: a bottom button bar with split-button menus, and a splitter
 * holding the client data panels above a tab strip.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraTab.Buttons;
using Comun.Auxiliar;
using Comun.Clientes.Auxiliar;
using Comun.Clientes.Paneles;
using Comun.Expedientes;
using Comun.Properties;
using Controles;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Clientes
{
    public partial class frmEditarCliente : MNMultipleForm, IActuNotificable, IRefrescable
    {
        #region "Intializer"
        /// <summary>
        /// Layout is suspended on every container before any property is set and resumed only at
        /// the end, so each one is laid out once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions3 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions4 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            this.pnlInferior = new System.Windows.Forms.Panel();
            this.pnlBtnIzq = new System.Windows.Forms.FlowLayoutPanel();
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
            this.btnSliptOdontograma = new Controles.IxraLix.MNSplitButton();
            this.mnuOdontograma = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuOdontologia = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPeriodontograma = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOrtodoncia = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSplitPediatria = new Controles.IxraLix.MNSplitButton();
            this.mnuPediatria = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuVacunas = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPesos = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGraficas = new System.Windows.Forms.ToolStripMenuItem();
            this.btnPoder = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnPlanIndividual = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnDocManager = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlbtnder = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlPestañas = new System.Windows.Forms.Panel();
            this.tabPrincipal = new Controles.IxraLix.MNTabControl();
            this.pgNotas = new DevExpress.XtraTab.XtraTabPage();
            this.pgPerfil = new DevExpress.XtraTab.XtraTabPage();
            this.pgDocumentacion = new DevExpress.XtraTab.XtraTabPage();
            this.pgContactos = new DevExpress.XtraTab.XtraTabPage();
            this.pgExpedientes = new DevExpress.XtraTab.XtraTabPage();
            this.pgDatosBancarios = new DevExpress.XtraTab.XtraTabPage();
            this.pgNotas2 = new DevExpress.XtraTab.XtraTabPage();
            this.pgNotas3 = new DevExpress.XtraTab.XtraTabPage();
            this.pgNotas4 = new DevExpress.XtraTab.XtraTabPage();
            this.pgNotas5 = new DevExpress.XtraTab.XtraTabPage();
            this.pgNotas6 = new DevExpress.XtraTab.XtraTabPage();
            this.pgOtrosDatos = new DevExpress.XtraTab.XtraTabPage();
            this.pgLinks = new DevExpress.XtraTab.XtraTabPage();
            this.pgTrabajadores = new DevExpress.XtraTab.XtraTabPage();
            this.pgColaboradores = new DevExpress.XtraTab.XtraTabPage();
            this.pgOtrosDatos2 = new DevExpress.XtraTab.XtraTabPage();
            this.pgOtrosDatos3 = new DevExpress.XtraTab.XtraTabPage();
            this.pgAlumnos = new DevExpress.XtraTab.XtraTabPage();
            this.pgTerceros = new DevExpress.XtraTab.XtraTabPage();
            this.pgPacientes = new DevExpress.XtraTab.XtraTabPage();
            this.pgClientes = new DevExpress.XtraTab.XtraTabPage();
            this.tabHistoriaClinica = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pgHistorial = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pgMutuas = new DevExpress.XtraTab.XtraTabPage();
            this.pgPotenciales = new DevExpress.XtraTab.XtraTabPage();
            this.pgPerso5 = new DevExpress.XtraTab.XtraTabPage();
            this.pgDirecciones = new DevExpress.XtraTab.XtraTabPage();
            this.tabHistorialRelacionado = new DevExpress.XtraTab.XtraTabPage();
            this.pgBonos = new DevExpress.XtraTab.XtraTabPage();
            this.pgObligaciones = new DevExpress.XtraTab.XtraTabPage();
            this.tabDatosSoc = new DevExpress.XtraTab.XtraTabPage();
            this.tabDatosFis = new DevExpress.XtraTab.XtraTabPage();
            this.tabVenPolizas = new DevExpress.XtraTab.XtraTabPage();
            this.tabFormacionBonificada = new DevExpress.XtraTab.XtraTabPage();
            this.tabSubClientes = new DevExpress.XtraTab.XtraTabPage();
            this.tabFinanciadores = new DevExpress.XtraTab.XtraTabPage();
            this.tabMedicacion = new DevExpress.XtraTab.XtraTabPage();
            this.tabDiagnosticos = new DevExpress.XtraTab.XtraTabPage();
            this.tabTutores = new DevExpress.XtraTab.XtraTabPage();
            this.pgCentros = new DevExpress.XtraTab.XtraTabPage();
            this.tabVoluntarios = new DevExpress.XtraTab.XtraTabPage();
            this.tabHorarioLaboral = new DevExpress.XtraTab.XtraTabPage();
            this.tabAtencionCliente = new XtraTabWithButtons.XtraTabPageDescendant();
            this.tabOportunidades = new XtraTabWithButtons.XtraTabPageDescendant();
            this.tabRecetas = new XtraTabWithButtons.XtraTabPageDescendant();
            this.tabResumenTR = new XtraTabWithButtons.XtraTabPageDescendant();
            this.tabCorreos = new DevExpress.XtraTab.XtraTabPage();
            this.tabResumenEconomico = new XtraTabWithButtons.XtraTabPageDescendant();
            this.tabPedidos = new XtraTabWithButtons.XtraTabPageDescendant();
            this.tabRecobros = new XtraTabWithButtons.XtraTabPageDescendant();
            this.tabClases = new XtraTabWithButtons.XtraTabPageDescendant();
            this.tabPadres = new XtraTabWithButtons.XtraTabPageDescendant();
            this.tabHistorialExpedienteCliente = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlDatosCliente = new System.Windows.Forms.Panel();
            this.pnlLlamando = new DevExpress.Utils.FlyoutPanel();
            this.pnlLlamandoInterno = new DevExpress.Utils.FlyoutPanelControl();
            this.lblConectando = new System.Windows.Forms.Label();
            this.marqueeProgressBarControl1 = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.btnLlamada = new System.Windows.Forms.PictureBox();
            this.pnlBotones = new System.Windows.Forms.FlowLayoutPanel();
            this.btnConfiguracion = new System.Windows.Forms.PictureBox();
            this.btnVideoconferencia = new System.Windows.Forms.PictureBox();
            this.btnCorreo = new System.Windows.Forms.PictureBox();
            this.btnWord = new System.Windows.Forms.PictureBox();
            this.btnEnlaces = new System.Windows.Forms.PictureBox();
            this.pnlDatosGenerales = new Comun.Clientes.Paneles.pnlDatosGenerales();
            this.pnlIndicadores = new Comun.Clientes.Paneles.pnlIndicadores();
            this.timerBloqueo = new System.Windows.Forms.Timer(this.components);
            this.mnuConfiguracionFicha = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuPersonalizarFichas = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfCampos = new System.Windows.Forms.ToolStripMenuItem();
            this.pestañasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBotones = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVerHistorial = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVerEconomico = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCamposObligatorios = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfIndicadores = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfAlerta = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAccesoCloud = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCredenAuto = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfAccesoCloud = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfRecordatorios = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNoRecordarSMS = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNoRecordarMail = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigurarComunicaciones = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigurarComisionistas = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuActualizarCIFNombreAEAT = new System.Windows.Forms.ToolStripMenuItem();
            this.configuracionesInicialesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.camposToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.camposObligatoriosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pestañasToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.botonesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.historialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.económicoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.indicadoresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alertasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enlacesAMáquinasClínicasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configuracionesAvanzadasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configuraciónEconómicaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.actualizarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recordatorioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noRecordarPorSMSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noRecordarPorCorreoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accesoAClientesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noCrearCredencialesAutomáticamenteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gestionarAccesoCloudToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configurarComunicacionesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nivelesDePrivacidadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEnlacesAMaquina = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnSplitter = new Controles.IxraLix.MNSplitContainer();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.menuNotas = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cambiarEtiquetaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCorreoSms = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuItemNuevoCorreo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItemNuevoSms = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItemNuevoWhatsApp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTelefonos = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pnlSeparador = new System.Windows.Forms.Panel();
            this.pnlContenido = new Controles.IxraLix.MNPanel();
            this.mnuVideoconferencia = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.zoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCorreoConAdjuntos = new System.Windows.Forms.ToolStripMenuItem();
            this.tabProductosContratados = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlInferior.SuspendLayout();
            this.pnlBtnIzq.SuspendLayout();
            this.mnuOpcionesCorreo.SuspendLayout();
            this.mnuWhatsApp.SuspendLayout();
            this.mnuActuacion.SuspendLayout();
            this.mnuImprimir.SuspendLayout();
            this.mnuOdontograma.SuspendLayout();
            this.mnuPediatria.SuspendLayout();
            this.pnlPestañas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).BeginInit();
            this.tabPrincipal.SuspendLayout();
            this.pnlDatosCliente.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLlamando)).BeginInit();
            this.pnlLlamando.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLlamandoInterno)).BeginInit();
            this.pnlLlamandoInterno.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLlamada)).BeginInit();
            this.pnlBotones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVideoconferencia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCorreo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnWord)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnlaces)).BeginInit();
            this.mnuConfiguracionFicha.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mnSplitter)).BeginInit();
            this.mnSplitter.Panel1.SuspendLayout();
            this.mnSplitter.Panel2.SuspendLayout();
            this.mnSplitter.SuspendLayout();
            this.menuNotas.SuspendLayout();
            this.mnuCorreoSms.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.mnuVideoconferencia.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInferior
            // 
            this.pnlInferior.Controls.Add(this.pnlBtnIzq);
            this.pnlInferior.Controls.Add(this.pnlbtnder);
            this.pnlInferior.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlInferior.Location = new System.Drawing.Point(10, 671);
            this.pnlInferior.Name = "pnlInferior";
            this.pnlInferior.Size = new System.Drawing.Size(975, 40);
            this.pnlInferior.TabIndex = 1;
            // 
            // pnlBtnIzq
            // 
            this.pnlBtnIzq.AutoSize = true;
            this.pnlBtnIzq.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBtnIzq.Controls.Add(this.btnGuardar);
            this.pnlBtnIzq.Controls.Add(this.btnCancelar);
            this.pnlBtnIzq.Controls.Add(this.btnSliptCorreo);
            this.pnlBtnIzq.Controls.Add(this.btnSplitWhatsApp);
            this.pnlBtnIzq.Controls.Add(this.btnSplitActuacion);
            this.pnlBtnIzq.Controls.Add(this.btnAdjuntos);
            this.pnlBtnIzq.Controls.Add(this.btnSplitImprimir);
            this.pnlBtnIzq.Controls.Add(this.btnHistorial);
            this.pnlBtnIzq.Controls.Add(this.btnCuentas);
            this.pnlBtnIzq.Controls.Add(this.btnSliptOdontograma);
            this.pnlBtnIzq.Controls.Add(this.btnSplitPediatria);
            this.pnlBtnIzq.Controls.Add(this.btnPoder);
            this.pnlBtnIzq.Controls.Add(this.btnPlanIndividual);
            this.pnlBtnIzq.Controls.Add(this.btnDocManager);
            this.pnlBtnIzq.Location = new System.Drawing.Point(0, 0);
            this.pnlBtnIzq.MinimumSize = new System.Drawing.Size(388, 0);
            this.pnlBtnIzq.Name = "pnlBtnIzq";
            this.pnlBtnIzq.Size = new System.Drawing.Size(1330, 40);
            this.pnlBtnIzq.TabIndex = 2;
            // 
            // btnGuardar
            // 
            this.btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.None;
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
            this.btnGuardar.TabIndex = 31;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.None;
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
            this.btnCancelar.TabIndex = 32;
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
            this.btnSliptCorreo.TabIndex = 33;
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
            this.btnSplitWhatsApp.TabIndex = 34;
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
            this.btnSplitActuacion.TabIndex = 35;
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
            this.btnAdjuntos.TabIndex = 36;
            this.btnAdjuntos.Text = "&Adjuntos";
            this.btnAdjuntos.UseVisualStyleBackColor = true;
            this.btnAdjuntos.Click += new System.EventHandler(this.btnAdjuntos_Click);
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
            this.btnSplitImprimir.TabIndex = 37;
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
            this.btnHistorial.Anchor = System.Windows.Forms.AnchorStyles.Right;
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
            this.btnHistorial.TabIndex = 38;
            this.btnHistorial.Text = "&Historial";
            this.btnHistorial.UseVisualStyleBackColor = true;
            this.btnHistorial.Click += new System.EventHandler(this.btnHistorial_Click);
            // 
            // btnCuentas
            // 
            this.btnCuentas.Anchor = System.Windows.Forms.AnchorStyles.Right;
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
            this.btnCuentas.TabIndex = 39;
            this.btnCuentas.Text = "&Económico";
            this.btnCuentas.UseVisualStyleBackColor = true;
            this.btnCuentas.Click += new System.EventHandler(this.btnCuentas_Click);
            // 
            // btnSliptOdontograma
            // 
            this.btnSliptOdontograma.AllButtonAsSplitRegion = false;
            this.btnSliptOdontograma.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSliptOdontograma.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnSliptOdontograma.ContextMenuStrip = this.mnuOdontograma;
            this.btnSliptOdontograma.FlatAppearance.BorderSize = 0;
            this.btnSliptOdontograma.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSliptOdontograma.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnSliptOdontograma.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSliptOdontograma.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSliptOdontograma.ForeColor = System.Drawing.Color.White;
            this.btnSliptOdontograma.Image = null;
            this.btnSliptOdontograma.Location = new System.Drawing.Point(855, 0);
            this.btnSliptOdontograma.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.btnSliptOdontograma.Name = "btnSliptOdontograma";
            this.btnSliptOdontograma.Size = new System.Drawing.Size(90, 40);
            this.btnSliptOdontograma.SplitMenuStrip = this.mnuOdontograma;
            this.btnSliptOdontograma.TabIndex = 40;
            this.btnSliptOdontograma.Text = "&Odontograma";
            this.btnSliptOdontograma.UseVisualStyleBackColor = false;
            // 
            // mnuOdontograma
            // 
            this.mnuOdontograma.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOdontologia,
            this.mnuPeriodontograma,
            this.mnuOrtodoncia});
            this.mnuOdontograma.Name = "nmuOdontograma";
            this.mnuOdontograma.Size = new System.Drawing.Size(168, 70);
            // 
            // mnuOdontologia
            // 
            this.mnuOdontologia.Name = "mnuOdontologia";
            this.mnuOdontologia.Size = new System.Drawing.Size(167, 22);
            this.mnuOdontologia.Text = "&Odontograma";
            this.mnuOdontologia.Click += new System.EventHandler(this.btnOdontograma_Click);
            // 
            // mnuPeriodontograma
            // 
            this.mnuPeriodontograma.Name = "mnuPeriodontograma";
            this.mnuPeriodontograma.Size = new System.Drawing.Size(167, 22);
            this.mnuPeriodontograma.Text = "Periodontograma";
            this.mnuPeriodontograma.Click += new System.EventHandler(this.btnPeriodontograma_Click);
            // 
            // mnuOrtodoncia
            // 
            this.mnuOrtodoncia.Name = "mnuOrtodoncia";
            this.mnuOrtodoncia.Size = new System.Drawing.Size(167, 22);
            this.mnuOrtodoncia.Text = "Ortodoncia";
            this.mnuOrtodoncia.Click += new System.EventHandler(this.btnOrtodoncia_Click);
            // 
            // btnSplitPediatria
            // 
            this.btnSplitPediatria.AllButtonAsSplitRegion = false;
            this.btnSplitPediatria.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSplitPediatria.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnSplitPediatria.ContextMenuStrip = this.mnuPediatria;
            this.btnSplitPediatria.FlatAppearance.BorderSize = 0;
            this.btnSplitPediatria.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSplitPediatria.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnSplitPediatria.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSplitPediatria.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSplitPediatria.ForeColor = System.Drawing.Color.White;
            this.btnSplitPediatria.Image = null;
            this.btnSplitPediatria.Location = new System.Drawing.Point(950, 0);
            this.btnSplitPediatria.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.btnSplitPediatria.Name = "btnSplitPediatria";
            this.btnSplitPediatria.Size = new System.Drawing.Size(90, 40);
            this.btnSplitPediatria.SplitMenuStrip = this.mnuPediatria;
            this.btnSplitPediatria.TabIndex = 41;
            this.btnSplitPediatria.Text = "&Pediatría";
            this.btnSplitPediatria.UseVisualStyleBackColor = false;
            this.btnSplitPediatria.Click += new System.EventHandler(this.btnSplitPediatria_Click);
            // 
            // mnuPediatria
            // 
            this.mnuPediatria.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVacunas,
            this.mnuPesos,
            this.mnuGraficas});
            this.mnuPediatria.Name = "nmuOdontograma";
            this.mnuPediatria.Size = new System.Drawing.Size(165, 70);
            // 
            // mnuVacunas
            // 
            this.mnuVacunas.Name = "mnuVacunas";
            this.mnuVacunas.Size = new System.Drawing.Size(164, 22);
            this.mnuVacunas.Text = "&Tabla De Vacunas";
            this.mnuVacunas.Click += new System.EventHandler(this.mnuVacunas_Click);
            // 
            // mnuPesos
            // 
            this.mnuPesos.Name = "mnuPesos";
            this.mnuPesos.Size = new System.Drawing.Size(164, 22);
            this.mnuPesos.Text = "&Pesos y estatura";
            this.mnuPesos.Click += new System.EventHandler(this.mnuPesos_Click);
            // 
            // mnuGraficas
            // 
            this.mnuGraficas.Name = "mnuGraficas";
            this.mnuGraficas.Size = new System.Drawing.Size(164, 22);
            this.mnuGraficas.Text = "&Gráficas";
            this.mnuGraficas.Click += new System.EventHandler(this.mnuGraficas_Click);
            // 
            // btnPoder
            // 
            this.btnPoder.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnPoder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnPoder.FlatAppearance.BorderSize = 0;
            this.btnPoder.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnPoder.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnPoder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPoder.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPoder.ForeColor = System.Drawing.Color.White;
            this.btnPoder.Location = new System.Drawing.Point(1045, 0);
            this.btnPoder.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.btnPoder.Name = "btnPoder";
            this.btnPoder.Size = new System.Drawing.Size(90, 40);
            this.btnPoder.TabIndex = 42;
            this.btnPoder.Text = "&Poderes";
            this.btnPoder.UseVisualStyleBackColor = true;
            this.btnPoder.Click += new System.EventHandler(this.btnPoder_Click);
            // 
            // btnPlanIndividual
            // 
            this.btnPlanIndividual.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnPlanIndividual.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnPlanIndividual.FlatAppearance.BorderSize = 0;
            this.btnPlanIndividual.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnPlanIndividual.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnPlanIndividual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPlanIndividual.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPlanIndividual.ForeColor = System.Drawing.Color.White;
            this.btnPlanIndividual.Location = new System.Drawing.Point(1140, 0);
            this.btnPlanIndividual.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.btnPlanIndividual.Name = "btnPlanIndividual";
            this.btnPlanIndividual.Size = new System.Drawing.Size(90, 40);
            this.btnPlanIndividual.TabIndex = 43;
            this.btnPlanIndividual.Text = "&Plan Individual";
            this.btnPlanIndividual.UseVisualStyleBackColor = true;
            this.btnPlanIndividual.Click += new System.EventHandler(this.btnPlanIndividual_Click);
            // 
            // btnDocManager
            // 
            this.btnDocManager.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnDocManager.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnDocManager.FlatAppearance.BorderSize = 0;
            this.btnDocManager.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnDocManager.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnDocManager.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDocManager.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDocManager.ForeColor = System.Drawing.Color.White;
            this.btnDocManager.Location = new System.Drawing.Point(1235, 0);
            this.btnDocManager.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.btnDocManager.Name = "btnDocManager";
            this.btnDocManager.Size = new System.Drawing.Size(90, 40);
            this.btnDocManager.TabIndex = 44;
            this.btnDocManager.Text = "&Doc Manager";
            this.btnDocManager.UseVisualStyleBackColor = true;
            this.btnDocManager.Visible = false;
            this.btnDocManager.Click += new System.EventHandler(this.btnDocManager_Click);
            // 
            // pnlbtnder
            // 
            this.pnlbtnder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlbtnder.AutoSize = true;
            this.pnlbtnder.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlbtnder.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlbtnder.Location = new System.Drawing.Point(584, 0);
            this.pnlbtnder.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.pnlbtnder.Name = "pnlbtnder";
            this.pnlbtnder.Size = new System.Drawing.Size(0, 0);
            this.pnlbtnder.TabIndex = 3;
            // 
            // pnlPestañas
            // 
            this.pnlPestañas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.pnlPestañas.Controls.Add(this.tabPrincipal);
            this.pnlPestañas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañas.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañas.Name = "pnlPestañas";
            this.pnlPestañas.Size = new System.Drawing.Size(973, 328);
            this.pnlPestañas.TabIndex = 0;
            // 
            // tabPrincipal
            // 
            this.tabPrincipal.AllowDrop = true;
            this.tabPrincipal.Appearance.BackColor = System.Drawing.Color.White;
            this.tabPrincipal.Appearance.Options.UseBackColor = true;
            this.tabPrincipal.ClaveRegistro = "devenv\\EditarCliente\\tabPrincipal";
            this.tabPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPrincipal.Location = new System.Drawing.Point(0, 0);
            this.tabPrincipal.LookAndFeel.SkinName = "WelleToBotones";
            this.tabPrincipal.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabPrincipal.Name = "tabPrincipal";
            this.tabPrincipal.SelectedTabPage = this.pgNotas;
            this.tabPrincipal.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.tabPrincipal.Size = new System.Drawing.Size(973, 328);
            this.tabPrincipal.TabIndex = 0;
            this.tabPrincipal.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pgPerfil,
            this.pgNotas,
            this.pgDocumentacion,
            this.pgContactos,
            this.pgExpedientes,
            this.pgDatosBancarios,
            this.pgNotas2,
            this.pgNotas3,
            this.pgNotas4,
            this.pgNotas5,
            this.pgNotas6,
            this.pgOtrosDatos,
            this.pgLinks,
            this.pgTrabajadores,
            this.pgColaboradores,
            this.pgOtrosDatos2,
            this.pgOtrosDatos3,
            this.pgAlumnos,
            this.pgTerceros,
            this.pgPacientes,
            this.pgClientes,
            this.tabHistoriaClinica,
            this.pgHistorial,
            this.pgMutuas,
            this.pgPotenciales,
            this.pgPerso5,
            this.pgDirecciones,
            this.tabHistorialRelacionado,
            this.pgBonos,
            this.pgObligaciones,
            this.tabDatosSoc,
            this.tabDatosFis,
            this.tabVenPolizas,
            this.tabFormacionBonificada,
            this.tabSubClientes,
            this.tabFinanciadores,
            this.tabMedicacion,
            this.tabDiagnosticos,
            this.tabTutores,
            this.pgCentros,
            this.tabVoluntarios,
            this.tabHorarioLaboral,
            this.tabAtencionCliente,
            this.tabOportunidades,
            this.tabRecetas,
            this.tabResumenTR,
            this.tabCorreos,
            this.tabResumenEconomico,
            this.tabPedidos,
            this.tabRecobros,
            this.tabClases,
            this.tabPadres,
            this.tabHistorialExpedienteCliente,
            this.tabProductosContratados});
            this.tabPrincipal.Tag = "";
            this.tabPrincipal.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabPrincipal_SelectedPageChanged);
            this.tabPrincipal.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tabPrincipal_MouseClick);
            // 
            // pgNotas
            // 
            this.pgNotas.Name = "pgNotas";
            this.pgNotas.Size = new System.Drawing.Size(973, 298);
            this.pgNotas.Tag = "0";
            this.pgNotas.Text = "Notas";
            // 
            // pgPerfil
            // 
            this.pgPerfil.Name = "pgPerfil";
            this.pgPerfil.Size = new System.Drawing.Size(973, 298);
            this.pgPerfil.Tag = "22";
            this.pgPerfil.Text = "Perfil (0%)";
            this.pgPerfil.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pgDocumentacion
            // 
            this.pgDocumentacion.Name = "pgDocumentacion";
            this.pgDocumentacion.Size = new System.Drawing.Size(973, 298);
            this.pgDocumentacion.Tag = "2";
            this.pgDocumentacion.Text = "Adjuntos";
            // 
            // pgContactos
            // 
            this.pgContactos.Name = "pgContactos";
            this.pgContactos.Size = new System.Drawing.Size(973, 298);
            this.pgContactos.Tag = "5";
            this.pgContactos.Text = "Personas de Contacto";
            // 
            // pgExpedientes
            // 
            this.pgExpedientes.Name = "pgExpedientes";
            this.pgExpedientes.Size = new System.Drawing.Size(973, 298);
            this.pgExpedientes.Tag = "4";
            this.pgExpedientes.Text = "Expedientes";
            // 
            // pgDatosBancarios
            // 
            this.pgDatosBancarios.Name = "pgDatosBancarios";
            this.pgDatosBancarios.Size = new System.Drawing.Size(973, 298);
            this.pgDatosBancarios.Tag = "16";
            this.pgDatosBancarios.Text = "Datos Bancarios";
            // 
            // pgNotas2
            // 
            this.pgNotas2.Name = "pgNotas2";
            this.pgNotas2.Size = new System.Drawing.Size(973, 298);
            this.pgNotas2.Text = "Notas2";
            // 
            // pgNotas3
            // 
            this.pgNotas3.Name = "pgNotas3";
            this.pgNotas3.Size = new System.Drawing.Size(973, 298);
            this.pgNotas3.Text = "Notas3";
            // 
            // pgNotas4
            // 
            this.pgNotas4.Name = "pgNotas4";
            this.pgNotas4.Size = new System.Drawing.Size(973, 298);
            this.pgNotas4.Text = "Notas4";
            // 
            // pgNotas5
            // 
            this.pgNotas5.Name = "pgNotas5";
            this.pgNotas5.Size = new System.Drawing.Size(973, 298);
            this.pgNotas5.Text = "Notas5";
            // 
            // pgNotas6
            // 
            this.pgNotas6.Name = "pgNotas6";
            this.pgNotas6.Size = new System.Drawing.Size(973, 298);
            this.pgNotas6.Text = "Notas6";
            // 
            // pgOtrosDatos
            // 
            this.pgOtrosDatos.Name = "pgOtrosDatos";
            this.pgOtrosDatos.Size = new System.Drawing.Size(973, 298);
            this.pgOtrosDatos.Tag = "1";
            this.pgOtrosDatos.Text = "Otros Datos";
            // 
            // pgLinks
            // 
            this.pgLinks.Name = "pgLinks";
            this.pgLinks.Size = new System.Drawing.Size(973, 298);
            this.pgLinks.Tag = "3";
            this.pgLinks.Text = "Links";
            // 
            // pgTrabajadores
            // 
            this.pgTrabajadores.Name = "pgTrabajadores";
            this.pgTrabajadores.Size = new System.Drawing.Size(973, 298);
            this.pgTrabajadores.Tag = "6";
            this.pgTrabajadores.Text = "Trabajadores";
            // 
            // pgColaboradores
            // 
            this.pgColaboradores.Name = "pgColaboradores";
            this.pgColaboradores.Size = new System.Drawing.Size(973, 298);
            this.pgColaboradores.Tag = "11";
            this.pgColaboradores.Text = "Colaboradores";
            // 
            // pgOtrosDatos2
            // 
            this.pgOtrosDatos2.Name = "pgOtrosDatos2";
            this.pgOtrosDatos2.Size = new System.Drawing.Size(973, 298);
            this.pgOtrosDatos2.Tag = "14";
            this.pgOtrosDatos2.Text = "Otros Datos 2";
            // 
            // pgOtrosDatos3
            // 
            this.pgOtrosDatos3.Name = "pgOtrosDatos3";
            this.pgOtrosDatos3.Size = new System.Drawing.Size(973, 298);
            this.pgOtrosDatos3.Tag = "15";
            this.pgOtrosDatos3.Text = "Otros Datos 3";
            // 
            // pgAlumnos
            // 
            this.pgAlumnos.Name = "pgAlumnos";
            this.pgAlumnos.Size = new System.Drawing.Size(973, 298);
            this.pgAlumnos.Tag = "17";
            this.pgAlumnos.Text = "Alumnos";
            // 
            // pgTerceros
            // 
            this.pgTerceros.Name = "pgTerceros";
            this.pgTerceros.Size = new System.Drawing.Size(973, 298);
            this.pgTerceros.Tag = "18";
            this.pgTerceros.Text = "Contactos";
            // 
            // pgPacientes
            // 
            this.pgPacientes.Name = "pgPacientes";
            this.pgPacientes.Size = new System.Drawing.Size(973, 298);
            this.pgPacientes.Tag = "19";
            this.pgPacientes.Text = "Pacientes";
            // 
            // pgClientes
            // 
            this.pgClientes.Name = "pgClientes";
            this.pgClientes.Size = new System.Drawing.Size(973, 298);
            this.pgClientes.Tag = "20";
            this.pgClientes.Text = "Clientes";
            // 
            // tabHistoriaClinica
            // 
            editorButtonImageOptions1.Image = global::Comun.Properties.Resources.opciones3;
            this.tabHistoriaClinica.CustomButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", 8, true, false, editorButtonImageOptions1, serializableAppearanceObject1, "", null, null)});
            this.tabHistoriaClinica.Name = "tabHistoriaClinica";
            this.tabHistoriaClinica.Size = new System.Drawing.Size(973, 298);
            this.tabHistoriaClinica.Tag = "54";
            this.tabHistoriaClinica.Text = "Historia Clínica";
            this.tabHistoriaClinica.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pgHistorial
            // 
            editorButtonImageOptions2.Image = global::Comun.Properties.Resources.opciones3;
            this.pgHistorial.CustomButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", 8, true, true, editorButtonImageOptions2, serializableAppearanceObject2, "", null, null)});
            this.pgHistorial.Name = "pgHistorial";
            this.pgHistorial.Size = new System.Drawing.Size(973, 298);
            this.pgHistorial.Tag = "23";
            this.pgHistorial.Text = "Historial";
            this.pgHistorial.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pgMutuas
            // 
            this.pgMutuas.Name = "pgMutuas";
            this.pgMutuas.Size = new System.Drawing.Size(973, 298);
            this.pgMutuas.Tag = "25";
            this.pgMutuas.Text = "Aseguradoras";
            // 
            // pgPotenciales
            // 
            this.pgPotenciales.Name = "pgPotenciales";
            this.pgPotenciales.Size = new System.Drawing.Size(973, 298);
            this.pgPotenciales.Tag = "26";
            this.pgPotenciales.Text = "Potenciales";
            // 
            // pgPerso5
            // 
            this.pgPerso5.Name = "pgPerso5";
            this.pgPerso5.Size = new System.Drawing.Size(973, 298);
            this.pgPerso5.Tag = "27";
            this.pgPerso5.Text = "Perso5";
            // 
            // pgDirecciones
            // 
            this.pgDirecciones.Name = "pgDirecciones";
            this.pgDirecciones.Size = new System.Drawing.Size(973, 298);
            this.pgDirecciones.Tag = "32";
            this.pgDirecciones.Text = "Direcciones";
            // 
            // tabHistorialRelacionado
            // 
            this.tabHistorialRelacionado.Name = "tabHistorialRelacionado";
            this.tabHistorialRelacionado.Size = new System.Drawing.Size(973, 298);
            this.tabHistorialRelacionado.Tag = "24";
            this.tabHistorialRelacionado.Text = "Historial Relacionado";
            // 
            // pgBonos
            // 
            this.pgBonos.Name = "pgBonos";
            this.pgBonos.Size = new System.Drawing.Size(973, 298);
            this.pgBonos.Tag = "28";
            this.pgBonos.Text = "Bonos";
            // 
            // pgObligaciones
            // 
            this.pgObligaciones.Name = "pgObligaciones";
            this.pgObligaciones.Size = new System.Drawing.Size(973, 298);
            this.pgObligaciones.Tag = "8";
            this.pgObligaciones.Text = "Obligaciones";
            // 
            // tabDatosSoc
            // 
            this.tabDatosSoc.Name = "tabDatosSoc";
            this.tabDatosSoc.Size = new System.Drawing.Size(973, 298);
            this.tabDatosSoc.Tag = "30";
            this.tabDatosSoc.Text = "D. Sociales";
            // 
            // tabDatosFis
            // 
            this.tabDatosFis.Name = "tabDatosFis";
            this.tabDatosFis.Size = new System.Drawing.Size(973, 298);
            this.tabDatosFis.Tag = "31";
            this.tabDatosFis.Text = "D. Fiscales";
            // 
            // tabVenPolizas
            // 
            this.tabVenPolizas.Name = "tabVenPolizas";
            this.tabVenPolizas.Size = new System.Drawing.Size(973, 298);
            this.tabVenPolizas.Tag = "33";
            this.tabVenPolizas.Text = "Vencimientos/Pólizas";
            // 
            // tabFormacionBonificada
            // 
            this.tabFormacionBonificada.Name = "tabFormacionBonificada";
            this.tabFormacionBonificada.Size = new System.Drawing.Size(973, 298);
            this.tabFormacionBonificada.Tag = "34";
            this.tabFormacionBonificada.Text = "Formación Bonificada";
            // 
            // tabSubClientes
            // 
            this.tabSubClientes.Name = "tabSubClientes";
            this.tabSubClientes.Size = new System.Drawing.Size(973, 298);
            this.tabSubClientes.Tag = "35";
            this.tabSubClientes.Text = "Subclientes";
            // 
            // tabFinanciadores
            // 
            this.tabFinanciadores.Name = "tabFinanciadores";
            this.tabFinanciadores.Size = new System.Drawing.Size(973, 298);
            this.tabFinanciadores.Tag = "36";
            this.tabFinanciadores.Text = "Financiadores";
            // 
            // tabMedicacion
            // 
            this.tabMedicacion.Name = "tabMedicacion";
            this.tabMedicacion.Size = new System.Drawing.Size(973, 298);
            this.tabMedicacion.Tag = "37";
            this.tabMedicacion.Text = "Medicación";
            // 
            // tabDiagnosticos
            // 
            this.tabDiagnosticos.Name = "tabDiagnosticos";
            this.tabDiagnosticos.Size = new System.Drawing.Size(973, 298);
            this.tabDiagnosticos.Tag = "38";
            this.tabDiagnosticos.Text = "Diagnósticos";
            // 
            // tabTutores
            // 
            this.tabTutores.Name = "tabTutores";
            this.tabTutores.Size = new System.Drawing.Size(973, 298);
            this.tabTutores.Tag = "39";
            this.tabTutores.Text = "Tutores";
            // 
            // pgCentros
            // 
            this.pgCentros.Name = "pgCentros";
            this.pgCentros.Size = new System.Drawing.Size(973, 298);
            this.pgCentros.Tag = "40";
            this.pgCentros.Text = "Centros";
            // 
            // tabVoluntarios
            // 
            this.tabVoluntarios.Name = "tabVoluntarios";
            this.tabVoluntarios.Size = new System.Drawing.Size(973, 298);
            this.tabVoluntarios.Tag = "41";
            this.tabVoluntarios.Text = "Voluntarios";
            // 
            // tabHorarioLaboral
            // 
            this.tabHorarioLaboral.Name = "tabHorarioLaboral";
            this.tabHorarioLaboral.Size = new System.Drawing.Size(973, 298);
            this.tabHorarioLaboral.Tag = "42";
            this.tabHorarioLaboral.Text = "Horario Laboral";
            // 
            // tabAtencionCliente
            // 
            editorButtonImageOptions3.Image = global::Comun.Properties.Resources.opciones3;
            this.tabAtencionCliente.CustomButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", 8, true, true, editorButtonImageOptions3, serializableAppearanceObject3, "", null, null)});
            this.tabAtencionCliente.Name = "tabAtencionCliente";
            this.tabAtencionCliente.Size = new System.Drawing.Size(973, 298);
            this.tabAtencionCliente.Tag = "43";
            this.tabAtencionCliente.Text = "Tareas";
            this.tabAtencionCliente.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabOportunidades
            // 
            editorButtonImageOptions4.Image = global::Comun.Properties.Resources.opciones3;
            this.tabOportunidades.CustomButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", 8, true, true, editorButtonImageOptions4, serializableAppearanceObject4, "", null, null)});
            this.tabOportunidades.Name = "tabOportunidades";
            this.tabOportunidades.Size = new System.Drawing.Size(973, 298);
            this.tabOportunidades.Tag = "44";
            this.tabOportunidades.Text = "Oportunidades";
            this.tabOportunidades.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabRecetas
            // 
            this.tabRecetas.Name = "tabRecetas";
            this.tabRecetas.Size = new System.Drawing.Size(973, 298);
            this.tabRecetas.Tag = "45";
            this.tabRecetas.Text = "Recetas";
            this.tabRecetas.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabResumenTR
            // 
            this.tabResumenTR.Name = "tabResumenTR";
            this.tabResumenTR.Size = new System.Drawing.Size(973, 298);
            this.tabResumenTR.Tag = "46";
            this.tabResumenTR.Text = "Rentabilidad";
            this.tabResumenTR.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabCorreos
            // 
            this.tabCorreos.Name = "tabCorreos";
            this.tabCorreos.Size = new System.Drawing.Size(973, 298);
            this.tabCorreos.Tag = "47";
            this.tabCorreos.Text = "Correos";
            this.tabCorreos.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabResumenEconomico
            // 
            this.tabResumenEconomico.Name = "tabResumenEconomico";
            this.tabResumenEconomico.Size = new System.Drawing.Size(973, 298);
            this.tabResumenEconomico.Tag = "48";
            this.tabResumenEconomico.Text = "Resumen Económico";
            this.tabResumenEconomico.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabPedidos
            // 
            this.tabPedidos.Name = "tabPedidos";
            this.tabPedidos.Size = new System.Drawing.Size(973, 298);
            this.tabPedidos.Tag = "49";
            this.tabPedidos.Text = "Compras";
            this.tabPedidos.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabRecobros
            // 
            this.tabRecobros.Name = "tabRecobros";
            this.tabRecobros.Size = new System.Drawing.Size(973, 298);
            this.tabRecobros.Tag = "50";
            this.tabRecobros.Text = "Recobros";
            this.tabRecobros.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabClases
            // 
            this.tabClases.Name = "tabClases";
            this.tabClases.Size = new System.Drawing.Size(973, 298);
            this.tabClases.Tag = "51";
            this.tabClases.Text = "Clases";
            this.tabClases.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabPadres
            // 
            this.tabPadres.Name = "tabPadres";
            this.tabPadres.Size = new System.Drawing.Size(973, 298);
            this.tabPadres.Tag = "52";
            this.tabPadres.Text = "Padres";
            this.tabPadres.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabHistorialExpedienteCliente
            // 
            this.tabHistorialExpedienteCliente.CustomButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", 8, true, false, editorButtonImageOptions2, serializableAppearanceObject5, "", null, null)});
            this.tabHistorialExpedienteCliente.Name = "tabHistorialExpedienteCliente";
            this.tabHistorialExpedienteCliente.Size = new System.Drawing.Size(973, 298);
            this.tabHistorialExpedienteCliente.Tag = "53";
            this.tabHistorialExpedienteCliente.Text = "Historial Expedientes";
            this.tabHistorialExpedienteCliente.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlDatosCliente
            // 
            this.pnlDatosCliente.AutoSize = true;
            this.pnlDatosCliente.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlDatosCliente.BackColor = System.Drawing.Color.White;
            this.pnlDatosCliente.Controls.Add(this.pnlLlamando);
            this.pnlDatosCliente.Controls.Add(this.pnlBotones);
            this.pnlDatosCliente.Controls.Add(this.pnlDatosGenerales);
            this.pnlDatosCliente.Controls.Add(this.pnlIndicadores);
            this.pnlDatosCliente.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDatosCliente.Location = new System.Drawing.Point(0, 0);
            this.pnlDatosCliente.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDatosCliente.MinimumSize = new System.Drawing.Size(0, 331);
            this.pnlDatosCliente.Name = "pnlDatosCliente";
            this.pnlDatosCliente.Size = new System.Drawing.Size(956, 331);
            this.pnlDatosCliente.TabIndex = 1;
            // 
            // pnlLlamando
            // 
            this.pnlLlamando.Appearance.BackColor = System.Drawing.Color.YellowGreen;
            this.pnlLlamando.Appearance.BorderColor = System.Drawing.Color.YellowGreen;
            this.pnlLlamando.Appearance.Options.UseBackColor = true;
            this.pnlLlamando.Appearance.Options.UseBorderColor = true;
            this.pnlLlamando.Controls.Add(this.pnlLlamandoInterno);
            this.pnlLlamando.Location = new System.Drawing.Point(446, 22);
            this.pnlLlamando.Name = "pnlLlamando";
            this.pnlLlamando.Options.AnchorType = DevExpress.Utils.Win.PopupToolWindowAnchor.Top;
            this.pnlLlamando.Options.AnimationType = DevExpress.Utils.Win.PopupToolWindowAnimation.Fade;
            this.pnlLlamando.Options.CloseOnHidingOwner = false;
            this.pnlLlamando.Options.VertIndent = 25;
            this.pnlLlamando.OptionsBeakPanel.BackColor = System.Drawing.Color.YellowGreen;
            this.pnlLlamando.OwnerControl = this.btnLlamada;
            this.pnlLlamando.Size = new System.Drawing.Size(234, 54);
            this.pnlLlamando.TabIndex = 5;
            // 
            // pnlLlamandoInterno
            // 
            this.pnlLlamandoInterno.Appearance.BackColor = System.Drawing.Color.White;
            this.pnlLlamandoInterno.Appearance.BorderColor = System.Drawing.Color.YellowGreen;
            this.pnlLlamandoInterno.Appearance.Options.UseBackColor = true;
            this.pnlLlamandoInterno.Appearance.Options.UseBorderColor = true;
            this.pnlLlamandoInterno.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlLlamandoInterno.Controls.Add(this.lblConectando);
            this.pnlLlamandoInterno.Controls.Add(this.marqueeProgressBarControl1);
            this.pnlLlamandoInterno.FlyoutPanel = this.pnlLlamando;
            this.pnlLlamandoInterno.Location = new System.Drawing.Point(2, 2);
            this.pnlLlamandoInterno.Name = "pnlLlamandoInterno";
            this.pnlLlamandoInterno.Size = new System.Drawing.Size(230, 50);
            this.pnlLlamandoInterno.TabIndex = 0;
            // 
            // lblConectando
            // 
            this.lblConectando.BackColor = System.Drawing.Color.Transparent;
            this.lblConectando.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblConectando.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lblConectando.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblConectando.Location = new System.Drawing.Point(0, 0);
            this.lblConectando.Name = "lblConectando";
            this.lblConectando.Size = new System.Drawing.Size(230, 20);
            this.lblConectando.TabIndex = 1;
            this.lblConectando.Text = "Realizando llamada...";
            this.lblConectando.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // marqueeProgressBarControl1
            // 
            this.marqueeProgressBarControl1.EditValue = 0;
            this.marqueeProgressBarControl1.Location = new System.Drawing.Point(5, 25);
            this.marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
            this.marqueeProgressBarControl1.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.marqueeProgressBarControl1.Properties.Appearance.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.marqueeProgressBarControl1.Properties.EndColor = System.Drawing.Color.YellowGreen;
            this.marqueeProgressBarControl1.Properties.LookAndFeel.SkinName = "Seven Classic";
            this.marqueeProgressBarControl1.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.marqueeProgressBarControl1.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.marqueeProgressBarControl1.Properties.MarqueeWidth = 50;
            this.marqueeProgressBarControl1.Properties.ProgressAnimationMode = DevExpress.Utils.Drawing.ProgressAnimationMode.PingPong;
            this.marqueeProgressBarControl1.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            this.marqueeProgressBarControl1.Properties.StartColor = System.Drawing.Color.YellowGreen;
            this.marqueeProgressBarControl1.Size = new System.Drawing.Size(220, 20);
            this.marqueeProgressBarControl1.TabIndex = 0;
            // 
            // btnLlamada
            // 
            this.btnLlamada.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLlamada.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLlamada.Image = global::Comun.Properties.Resources.llamar_gris;
            this.btnLlamada.Location = new System.Drawing.Point(5, 5);
            this.btnLlamada.Margin = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.btnLlamada.Name = "btnLlamada";
            this.btnLlamada.Size = new System.Drawing.Size(25, 25);
            this.btnLlamada.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnLlamada.TabIndex = 15;
            this.btnLlamada.TabStop = false;
            this.btnLlamada.Click += new System.EventHandler(this.btnLlamada_Click);
            // 
            // pnlBotones
            // 
            this.pnlBotones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBotones.AutoSize = true;
            this.pnlBotones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotones.Controls.Add(this.btnConfiguracion);
            this.pnlBotones.Controls.Add(this.btnVideoconferencia);
            this.pnlBotones.Controls.Add(this.btnCorreo);
            this.pnlBotones.Controls.Add(this.btnWord);
            this.pnlBotones.Controls.Add(this.btnEnlaces);
            this.pnlBotones.Controls.Add(this.btnLlamada);
            this.pnlBotones.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlBotones.Location = new System.Drawing.Point(775, 0);
            this.pnlBotones.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(185, 35);
            this.pnlBotones.TabIndex = 4;
            // 
            // btnConfiguracion
            // 
            this.btnConfiguracion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfiguracion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfiguracion.Image = global::Comun.Properties.Resources.configuración;
            this.btnConfiguracion.Location = new System.Drawing.Point(155, 5);
            this.btnConfiguracion.Margin = new System.Windows.Forms.Padding(5);
            this.btnConfiguracion.Name = "btnConfiguracion";
            this.btnConfiguracion.Size = new System.Drawing.Size(25, 25);
            this.btnConfiguracion.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnConfiguracion.TabIndex = 11;
            this.btnConfiguracion.TabStop = false;
            this.toolTip1.SetToolTip(this.btnConfiguracion, "Configuración");
            this.btnConfiguracion.Click += new System.EventHandler(this.btnConfiguracion_Click);
            // 
            // btnVideoconferencia
            // 
            this.btnVideoconferencia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVideoconferencia.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVideoconferencia.Image = global::Comun.Properties.Resources.video;
            this.btnVideoconferencia.Location = new System.Drawing.Point(125, 5);
            this.btnVideoconferencia.Margin = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.btnVideoconferencia.Name = "btnVideoconferencia";
            this.btnVideoconferencia.Size = new System.Drawing.Size(25, 25);
            this.btnVideoconferencia.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnVideoconferencia.TabIndex = 16;
            this.btnVideoconferencia.TabStop = false;
            this.toolTip1.SetToolTip(this.btnVideoconferencia, "Videollamada");
            this.btnVideoconferencia.Visible = false;
            this.btnVideoconferencia.Click += new System.EventHandler(this.btnVideoconferencia_Click);
            // 
            // btnCorreo
            // 
            this.btnCorreo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCorreo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCorreo.Image = global::Comun.Properties.Resources.correo_ficha;
            this.btnCorreo.Location = new System.Drawing.Point(95, 5);
            this.btnCorreo.Margin = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.btnCorreo.Name = "btnCorreo";
            this.btnCorreo.Size = new System.Drawing.Size(25, 25);
            this.btnCorreo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnCorreo.TabIndex = 13;
            this.btnCorreo.TabStop = false;
            this.toolTip1.SetToolTip(this.btnCorreo, "Nuevo correo");
            this.btnCorreo.Click += new System.EventHandler(this.btnCorreo_Click);
            // 
            // btnWord
            // 
            this.btnWord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWord.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnWord.Image = global::Comun.Properties.Resources.imprimir_doc;
            this.btnWord.Location = new System.Drawing.Point(65, 3);
            this.btnWord.Margin = new System.Windows.Forms.Padding(5, 3, 0, 5);
            this.btnWord.Name = "btnWord";
            this.btnWord.Size = new System.Drawing.Size(25, 25);
            this.btnWord.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnWord.TabIndex = 14;
            this.btnWord.TabStop = false;
            this.toolTip1.SetToolTip(this.btnWord, "Imprimir Plantilla");
            this.btnWord.Click += new System.EventHandler(this.btnWord_Click);
            // 
            // btnEnlaces
            // 
            this.btnEnlaces.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnlaces.BackColor = System.Drawing.SystemColors.Window;
            this.btnEnlaces.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEnlaces.Image = global::Comun.Properties.Resources.enlace_maquinas;
            this.btnEnlaces.Location = new System.Drawing.Point(35, 5);
            this.btnEnlaces.Margin = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.btnEnlaces.Name = "btnEnlaces";
            this.btnEnlaces.Size = new System.Drawing.Size(25, 25);
            this.btnEnlaces.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnEnlaces.TabIndex = 12;
            this.btnEnlaces.TabStop = false;
            this.btnEnlaces.Visible = false;
            this.btnEnlaces.Click += new System.EventHandler(this.btnEnlaces_Click);
            this.btnEnlaces.MouseHover += new System.EventHandler(this.btnEnlaces_MouseHover);
            // 
            // pnlDatosGenerales
            // 
            this.pnlDatosGenerales.AutoSize = true;
            this.pnlDatosGenerales.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlDatosGenerales.BackColor = System.Drawing.SystemColors.Window;
            this.pnlDatosGenerales.datosGenerales = null;
            this.pnlDatosGenerales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatosGenerales.Location = new System.Drawing.Point(0, 0);
            this.pnlDatosGenerales.MinimumSize = new System.Drawing.Size(0, 330);
            this.pnlDatosGenerales.Name = "pnlDatosGenerales";
            this.pnlDatosGenerales.Size = new System.Drawing.Size(751, 331);
            this.pnlDatosGenerales.TabIndex = 0;
            this.pnlDatosGenerales.Visible = false;
            // 
            // pnlIndicadores
            // 
            this.pnlIndicadores.BackColor = System.Drawing.SystemColors.Window;
            this.pnlIndicadores.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlIndicadores.Location = new System.Drawing.Point(751, 0);
            this.pnlIndicadores.Name = "pnlIndicadores";
            this.pnlIndicadores.Padding = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.pnlIndicadores.Size = new System.Drawing.Size(205, 331);
            this.pnlIndicadores.TabIndex = 1;
            this.pnlIndicadores.TabStop = false;
            // 
            // timerBloqueo
            // 
            this.timerBloqueo.Interval = 1000;
            this.timerBloqueo.Tick += new System.EventHandler(this.timerBloqueo_Tick);
            // 
            // mnuConfiguracionFicha
            // 
            this.mnuConfiguracionFicha.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPersonalizarFichas,
            this.mnuConfIndicadores,
            this.mnuConfAlerta,
            this.mnuAccesoCloud,
            this.mnuConfRecordatorios,
            this.mnuConfigurarComunicaciones,
            this.mnuConfigurarComisionistas,
            this.mnuActualizarCIFNombreAEAT,
            this.configuracionesInicialesToolStripMenuItem,
            this.configuracionesAvanzadasToolStripMenuItem});
            this.mnuConfiguracionFicha.Name = "mnuConfiguracionFicha";
            this.mnuConfiguracionFicha.Size = new System.Drawing.Size(249, 224);
            // 
            // mnuPersonalizarFichas
            // 
            this.mnuPersonalizarFichas.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuConfCampos,
            this.pestañasToolStripMenuItem,
            this.mnuBotones,
            this.mnuCamposObligatorios});
            this.mnuPersonalizarFichas.Name = "mnuPersonalizarFichas";
            this.mnuPersonalizarFichas.Size = new System.Drawing.Size(248, 22);
            this.mnuPersonalizarFichas.Text = "Personalizar fichas";
            // 
            // mnuConfCampos
            // 
            this.mnuConfCampos.Name = "mnuConfCampos";
            this.mnuConfCampos.Size = new System.Drawing.Size(186, 22);
            this.mnuConfCampos.Text = "Campos";
            this.mnuConfCampos.Click += new System.EventHandler(this.confCampos_Click);
            // 
            // pestañasToolStripMenuItem
            // 
            this.pestañasToolStripMenuItem.Name = "pestañasToolStripMenuItem";
            this.pestañasToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.pestañasToolStripMenuItem.Text = "Pestañas";
            this.pestañasToolStripMenuItem.Click += new System.EventHandler(this.configurarOrdenPestañasToolStripMenuItem_Click);
            // 
            // mnuBotones
            // 
            this.mnuBotones.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVerHistorial,
            this.mnuVerEconomico});
            this.mnuBotones.Name = "mnuBotones";
            this.mnuBotones.Size = new System.Drawing.Size(186, 22);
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
            // mnuCamposObligatorios
            // 
            this.mnuCamposObligatorios.Name = "mnuCamposObligatorios";
            this.mnuCamposObligatorios.Size = new System.Drawing.Size(186, 22);
            this.mnuCamposObligatorios.Text = "Campos Obligatorios";
            this.mnuCamposObligatorios.Click += new System.EventHandler(this.mnuCamposObligatorios_Click);
            // 
            // mnuConfIndicadores
            // 
            this.mnuConfIndicadores.Name = "mnuConfIndicadores";
            this.mnuConfIndicadores.Size = new System.Drawing.Size(248, 22);
            this.mnuConfIndicadores.Text = "Indicadores";
            this.mnuConfIndicadores.Click += new System.EventHandler(this.confIndicadores_Click);
            // 
            // mnuConfAlerta
            // 
            this.mnuConfAlerta.Name = "mnuConfAlerta";
            this.mnuConfAlerta.Size = new System.Drawing.Size(248, 22);
            this.mnuConfAlerta.Text = "Alerta";
            this.mnuConfAlerta.Click += new System.EventHandler(this.confAlertaFicha_Click);
            // 
            // mnuAccesoCloud
            // 
            this.mnuAccesoCloud.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCredenAuto,
            this.mnuConfAccesoCloud});
            this.mnuAccesoCloud.Name = "mnuAccesoCloud";
            this.mnuAccesoCloud.Size = new System.Drawing.Size(248, 22);
            this.mnuAccesoCloud.Text = "Acceso cliente";
            // 
            // mnuCredenAuto
            // 
            this.mnuCredenAuto.Name = "mnuCredenAuto";
            this.mnuCredenAuto.Size = new System.Drawing.Size(284, 22);
            this.mnuCredenAuto.Text = "No crear credenciales automáticamente";
            this.mnuCredenAuto.Click += new System.EventHandler(this.mnuCredenAuto_Click);
            // 
            // mnuConfAccesoCloud
            // 
            this.mnuConfAccesoCloud.Name = "mnuConfAccesoCloud";
            this.mnuConfAccesoCloud.Size = new System.Drawing.Size(284, 22);
            this.mnuConfAccesoCloud.Text = "Gestionar acceso cloud";
            this.mnuConfAccesoCloud.Click += new System.EventHandler(this.mnuConfAccesoCloud_Click);
            // 
            // mnuConfRecordatorios
            // 
            this.mnuConfRecordatorios.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNoRecordarSMS,
            this.mnuNoRecordarMail});
            this.mnuConfRecordatorios.Name = "mnuConfRecordatorios";
            this.mnuConfRecordatorios.Size = new System.Drawing.Size(248, 22);
            this.mnuConfRecordatorios.Text = "Recordatorio";
            // 
            // mnuNoRecordarSMS
            // 
            this.mnuNoRecordarSMS.Name = "mnuNoRecordarSMS";
            this.mnuNoRecordarSMS.Size = new System.Drawing.Size(197, 22);
            this.mnuNoRecordarSMS.Text = "No recordar por SMS";
            this.mnuNoRecordarSMS.Click += new System.EventHandler(this.mnuNoRecordarSMS_Click);
            // 
            // mnuNoRecordarMail
            // 
            this.mnuNoRecordarMail.Name = "mnuNoRecordarMail";
            this.mnuNoRecordarMail.Size = new System.Drawing.Size(197, 22);
            this.mnuNoRecordarMail.Text = "No recordar por Correo";
            this.mnuNoRecordarMail.Click += new System.EventHandler(this.mnuNoRecordarMail_Click);
            // 
            // mnuConfigurarComunicaciones
            // 
            this.mnuConfigurarComunicaciones.Name = "mnuConfigurarComunicaciones";
            this.mnuConfigurarComunicaciones.Size = new System.Drawing.Size(248, 22);
            this.mnuConfigurarComunicaciones.Text = "Configurar Comunicaciones";
            this.mnuConfigurarComunicaciones.Click += new System.EventHandler(this.mnuConfigurarComunicaciones_Click);
            // 
            // mnuConfigurarComisionistas
            // 
            this.mnuConfigurarComisionistas.Name = "mnuConfigurarComisionistas";
            this.mnuConfigurarComisionistas.Size = new System.Drawing.Size(248, 22);
            this.mnuConfigurarComisionistas.Text = "Reparto Automático Comisiones";
            this.mnuConfigurarComisionistas.Visible = false;
            this.mnuConfigurarComisionistas.Click += new System.EventHandler(this.mnuConfigurarComisionistas_Click);
            // 
            // mnuActualizarCIFNombreAEAT
            // 
            this.mnuActualizarCIFNombreAEAT.Name = "mnuActualizarCIFNombreAEAT";
            this.mnuActualizarCIFNombreAEAT.Size = new System.Drawing.Size(248, 22);
            this.mnuActualizarCIFNombreAEAT.Text = "Actualizar CIF y Nombre en AEAT";
            this.mnuActualizarCIFNombreAEAT.Click += new System.EventHandler(this.mnuActualizarCIFNombreAEAT_Click);
            // 
            // configuracionesInicialesToolStripMenuItem
            // 
            this.configuracionesInicialesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.camposToolStripMenuItem,
            this.camposObligatoriosToolStripMenuItem,
            this.pestañasToolStripMenuItem1,
            this.botonesToolStripMenuItem,
            this.indicadoresToolStripMenuItem,
            this.alertasToolStripMenuItem,
            this.enlacesAMáquinasClínicasToolStripMenuItem});
            this.configuracionesInicialesToolStripMenuItem.Name = "configuracionesInicialesToolStripMenuItem";
            this.configuracionesInicialesToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.configuracionesInicialesToolStripMenuItem.Text = "Configuraciones Iniciales";
            // 
            // camposToolStripMenuItem
            // 
            this.camposToolStripMenuItem.Name = "camposToolStripMenuItem";
            this.camposToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.camposToolStripMenuItem.Text = "Campos";
            this.camposToolStripMenuItem.Click += new System.EventHandler(this.confCampos_Click);
            // 
            // camposObligatoriosToolStripMenuItem
            // 
            this.camposObligatoriosToolStripMenuItem.Name = "camposObligatoriosToolStripMenuItem";
            this.camposObligatoriosToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.camposObligatoriosToolStripMenuItem.Text = "Campos Obligatorios";
            this.camposObligatoriosToolStripMenuItem.Click += new System.EventHandler(this.mnuCamposObligatorios_Click);
            // 
            // pestañasToolStripMenuItem1
            // 
            this.pestañasToolStripMenuItem1.Name = "pestañasToolStripMenuItem1";
            this.pestañasToolStripMenuItem1.Size = new System.Drawing.Size(221, 22);
            this.pestañasToolStripMenuItem1.Text = "Pestañas";
            this.pestañasToolStripMenuItem1.Click += new System.EventHandler(this.configurarOrdenPestañasToolStripMenuItem_Click);
            // 
            // botonesToolStripMenuItem
            // 
            this.botonesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.historialToolStripMenuItem,
            this.económicoToolStripMenuItem});
            this.botonesToolStripMenuItem.Name = "botonesToolStripMenuItem";
            this.botonesToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.botonesToolStripMenuItem.Text = "Botones ";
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
            this.indicadoresToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.indicadoresToolStripMenuItem.Text = "Indicadores";
            this.indicadoresToolStripMenuItem.Click += new System.EventHandler(this.confIndicadores_Click);
            // 
            // alertasToolStripMenuItem
            // 
            this.alertasToolStripMenuItem.Name = "alertasToolStripMenuItem";
            this.alertasToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.alertasToolStripMenuItem.Text = "Alerta";
            this.alertasToolStripMenuItem.Click += new System.EventHandler(this.confAlertaFicha_Click);
            // 
            // enlacesAMáquinasClínicasToolStripMenuItem
            // 
            this.enlacesAMáquinasClínicasToolStripMenuItem.Name = "enlacesAMáquinasClínicasToolStripMenuItem";
            this.enlacesAMáquinasClínicasToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.enlacesAMáquinasClínicasToolStripMenuItem.Text = "Enlaces a Máquinas Clínicas";
            this.enlacesAMáquinasClínicasToolStripMenuItem.Visible = false;
            this.enlacesAMáquinasClínicasToolStripMenuItem.Click += new System.EventHandler(this.mnuEnlaceMaquinas_click);
            // 
            // configuracionesAvanzadasToolStripMenuItem
            // 
            this.configuracionesAvanzadasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configuraciónEconómicaToolStripMenuItem,
            this.actualizarToolStripMenuItem,
            this.recordatorioToolStripMenuItem,
            this.accesoAClientesToolStripMenuItem,
            this.configurarComunicacionesToolStripMenuItem,
            this.nivelesDePrivacidadToolStripMenuItem});
            this.configuracionesAvanzadasToolStripMenuItem.Name = "configuracionesAvanzadasToolStripMenuItem";
            this.configuracionesAvanzadasToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.configuracionesAvanzadasToolStripMenuItem.Text = "Configuraciones Avanzadas";
            // 
            // configuraciónEconómicaToolStripMenuItem
            // 
            this.configuraciónEconómicaToolStripMenuItem.Name = "configuraciónEconómicaToolStripMenuItem";
            this.configuraciónEconómicaToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.configuraciónEconómicaToolStripMenuItem.Text = "Configuración Económica";
            this.configuraciónEconómicaToolStripMenuItem.Click += new System.EventHandler(this.configuracionEconómicaToolStripMenuItem_Click);
            // 
            // actualizarToolStripMenuItem
            // 
            this.actualizarToolStripMenuItem.Name = "actualizarToolStripMenuItem";
            this.actualizarToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.actualizarToolStripMenuItem.Text = "Actualizar CIF y Nombre en AEAT";
            this.actualizarToolStripMenuItem.Click += new System.EventHandler(this.mnuActualizarCIFNombreAEAT_Click);
            // 
            // recordatorioToolStripMenuItem
            // 
            this.recordatorioToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noRecordarPorSMSToolStripMenuItem,
            this.noRecordarPorCorreoToolStripMenuItem});
            this.recordatorioToolStripMenuItem.Name = "recordatorioToolStripMenuItem";
            this.recordatorioToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.recordatorioToolStripMenuItem.Text = "Recordatorio";
            // 
            // noRecordarPorSMSToolStripMenuItem
            // 
            this.noRecordarPorSMSToolStripMenuItem.Name = "noRecordarPorSMSToolStripMenuItem";
            this.noRecordarPorSMSToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.noRecordarPorSMSToolStripMenuItem.Text = "No recordar por SMS";
            this.noRecordarPorSMSToolStripMenuItem.Click += new System.EventHandler(this.mnuNoRecordarSMS_Click);
            // 
            // noRecordarPorCorreoToolStripMenuItem
            // 
            this.noRecordarPorCorreoToolStripMenuItem.Name = "noRecordarPorCorreoToolStripMenuItem";
            this.noRecordarPorCorreoToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.noRecordarPorCorreoToolStripMenuItem.Text = "No recordar por Correo";
            this.noRecordarPorCorreoToolStripMenuItem.Click += new System.EventHandler(this.mnuNoRecordarMail_Click);
            // 
            // accesoAClientesToolStripMenuItem
            // 
            this.accesoAClientesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noCrearCredencialesAutomáticamenteToolStripMenuItem,
            this.gestionarAccesoCloudToolStripMenuItem});
            this.accesoAClientesToolStripMenuItem.Name = "accesoAClientesToolStripMenuItem";
            this.accesoAClientesToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.accesoAClientesToolStripMenuItem.Text = "Acceso Cliente";
            // 
            // noCrearCredencialesAutomáticamenteToolStripMenuItem
            // 
            this.noCrearCredencialesAutomáticamenteToolStripMenuItem.Name = "noCrearCredencialesAutomáticamenteToolStripMenuItem";
            this.noCrearCredencialesAutomáticamenteToolStripMenuItem.Size = new System.Drawing.Size(284, 22);
            this.noCrearCredencialesAutomáticamenteToolStripMenuItem.Text = "No crear credenciales automáticamente";
            // 
            // gestionarAccesoCloudToolStripMenuItem
            // 
            this.gestionarAccesoCloudToolStripMenuItem.Name = "gestionarAccesoCloudToolStripMenuItem";
            this.gestionarAccesoCloudToolStripMenuItem.Size = new System.Drawing.Size(284, 22);
            this.gestionarAccesoCloudToolStripMenuItem.Text = "Gestionar acceso cloud";
            this.gestionarAccesoCloudToolStripMenuItem.Click += new System.EventHandler(this.gestionarAccesoCloudToolStripMenuItem_Click);
            // 
            // configurarComunicacionesToolStripMenuItem
            // 
            this.configurarComunicacionesToolStripMenuItem.Name = "configurarComunicacionesToolStripMenuItem";
            this.configurarComunicacionesToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.configurarComunicacionesToolStripMenuItem.Text = "Configurar Comunicaciones";
            this.configurarComunicacionesToolStripMenuItem.Click += new System.EventHandler(this.mnuConfigurarComunicaciones_Click);
            // 
            // nivelesDePrivacidadToolStripMenuItem
            // 
            this.nivelesDePrivacidadToolStripMenuItem.Name = "nivelesDePrivacidadToolStripMenuItem";
            this.nivelesDePrivacidadToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.nivelesDePrivacidadToolStripMenuItem.Text = "Nivel de Seguridad";
            this.nivelesDePrivacidadToolStripMenuItem.Click += new System.EventHandler(this.confSegFicha_Click);
            // 
            // mnuEnlacesAMaquina
            // 
            this.mnuEnlacesAMaquina.Name = "nmuEnlacesAMaquina";
            this.mnuEnlacesAMaquina.Size = new System.Drawing.Size(61, 4);
            // 
            // mnSplitter
            // 
            this.mnSplitter.BackColor = System.Drawing.Color.White;
            this.mnSplitter.ClaveRegistro = null;
            this.mnSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnSplitter.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.mnSplitter.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mnSplitter.Location = new System.Drawing.Point(1, 1);
            this.mnSplitter.Name = "mnSplitter";
            this.mnSplitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // mnSplitter.Panel1
            // 
            this.mnSplitter.Panel1.AutoScroll = true;
            this.mnSplitter.Panel1.BackColor = System.Drawing.Color.White;
            this.mnSplitter.Panel1.Controls.Add(this.pnlDatosCliente);
            // 
            // mnSplitter.Panel2
            // 
            this.mnSplitter.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.mnSplitter.Panel2.Controls.Add(this.pnlPestañas);
            this.mnSplitter.PosicionPanel2 = Controles.IxraLix.MNSplitContainer.EPosicionPanel2.Abajo;
            this.mnSplitter.Size = new System.Drawing.Size(973, 655);
            this.mnSplitter.SplitterDistance = 323;
            this.mnSplitter.TabIndex = 0;
            this.mnSplitter.TabStop = false;
            this.mnSplitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.mnSplitter_SplitterMoved);
            // 
            // menuNotas
            // 
            this.menuNotas.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cambiarEtiquetaToolStripMenuItem});
            this.menuNotas.Name = "menuNotas";
            this.menuNotas.Size = new System.Drawing.Size(166, 26);
            // 
            // cambiarEtiquetaToolStripMenuItem
            // 
            this.cambiarEtiquetaToolStripMenuItem.Name = "cambiarEtiquetaToolStripMenuItem";
            this.cambiarEtiquetaToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.cambiarEtiquetaToolStripMenuItem.Text = "&Cambiar etiqueta";
            this.cambiarEtiquetaToolStripMenuItem.Click += new System.EventHandler(this.cambiarEtiquetaToolStripMenuItem_Click);
            // 
            // mnuCorreoSms
            // 
            this.mnuCorreoSms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuItemNuevoCorreo,
            this.mnuItemNuevoSms,
            this.mnuItemNuevoWhatsApp});
            this.mnuCorreoSms.Name = "mnuCorreoSms";
            this.mnuCorreoSms.Size = new System.Drawing.Size(168, 70);
            // 
            // mnuItemNuevoCorreo
            // 
            this.mnuItemNuevoCorreo.Name = "mnuItemNuevoCorreo";
            this.mnuItemNuevoCorreo.Size = new System.Drawing.Size(167, 22);
            this.mnuItemNuevoCorreo.Text = "Nuevo Correo";
            this.mnuItemNuevoCorreo.Click += new System.EventHandler(this.mnuItemNuevoCorreo_Click);
            // 
            // mnuItemNuevoSms
            // 
            this.mnuItemNuevoSms.Name = "mnuItemNuevoSms";
            this.mnuItemNuevoSms.Size = new System.Drawing.Size(167, 22);
            this.mnuItemNuevoSms.Text = "Nuevo SMS";
            this.mnuItemNuevoSms.Click += new System.EventHandler(this.mnuItemNuevoSms_Click);
            // 
            // mnuItemNuevoWhatsApp
            // 
            this.mnuItemNuevoWhatsApp.Name = "mnuItemNuevoWhatsApp";
            this.mnuItemNuevoWhatsApp.Size = new System.Drawing.Size(167, 22);
            this.mnuItemNuevoWhatsApp.Text = "Nuevo WhatsApp";
            this.mnuItemNuevoWhatsApp.Click += new System.EventHandler(this.mnuItemNuevoWhatsApp_Click);
            // 
            // mnuTelefonos
            // 
            this.mnuTelefonos.Name = "mnuLlamadas";
            this.mnuTelefonos.Size = new System.Drawing.Size(61, 4);
            this.mnuTelefonos.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mnuTelefonos_ItemClicked);
            // 
            // pnlSeparador
            // 
            this.pnlSeparador.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSeparador.Location = new System.Drawing.Point(10, 661);
            this.pnlSeparador.Name = "pnlSeparador";
            this.pnlSeparador.Size = new System.Drawing.Size(975, 10);
            this.pnlSeparador.TabIndex = 7;
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.Add(this.mnSplitter);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(10, 4);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Padding = new System.Windows.Forms.Padding(1);
            this.pnlContenido.Size = new System.Drawing.Size(975, 657);
            this.pnlContenido.TabIndex = 0;
            // 
            // mnuVideoconferencia
            // 
            this.mnuVideoconferencia.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomToolStripMenuItem});
            this.mnuVideoconferencia.Name = "mnuVideoconferencia";
            this.mnuVideoconferencia.Size = new System.Drawing.Size(107, 26);
            // 
            // zoomToolStripMenuItem
            // 
            this.zoomToolStripMenuItem.Name = "zoomToolStripMenuItem";
            this.zoomToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.zoomToolStripMenuItem.Text = "&Zoom";
            this.zoomToolStripMenuItem.Click += new System.EventHandler(this.mnuVideoZoom_Click);
            // 
            // mnuCorreoConAdjuntos
            // 
            this.mnuCorreoConAdjuntos.Name = "mnuCorreoConAdjuntos";
            this.mnuCorreoConAdjuntos.Size = new System.Drawing.Size(159, 22);
            this.mnuCorreoConAdjuntos.Text = "Con Adjuntos";
            // 
            // tabProductosContratados
            // 
            this.tabProductosContratados.Name = "tabProductosContratados";
            this.tabProductosContratados.PageVisible = false;
            this.tabProductosContratados.Size = new System.Drawing.Size(0, 0);
            this.tabProductosContratados.Tag = "56";
            this.tabProductosContratados.Text = "Productos Contratados";
            // 
            // frmEditarCliente
            // 
            this.AceptaCorreos = true;
            this.AceptaCorreosOutlook = true;
            this.AceptaDocumentos = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClaveRegistro = "Comun\\EditarCliente";
            this.ClientSize = new System.Drawing.Size(995, 721);
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.pnlSeparador);
            this.Controls.Add(this.pnlInferior);
            this.Estilo = Controles.IxraLix.LorreVik.EEstilo.Verde;
            this.GuardarEstadoVentana = Controles.IxraLix.LorreVik.eGuardarEstado.Completo;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(870, 580);
            this.Name = "frmEditarCliente";
            this.Padding = new System.Windows.Forms.Padding(10, 4, 10, 10);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Editar Cliente";
            this.DragAndDropDatosMn += new Controles.IxraLix.LorreVik.DragAndDropMnEventHandler(this.frmEditarCliente_DragAndDropDatosMn);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEditarCliente_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmEditarCliente_FormClosed);
            this.Load += new System.EventHandler(this.frmEditarCliente_Load);
            this.Shown += new System.EventHandler(this.frmEditarCliente_Shown);
            this.pnlInferior.ResumeLayout(false);
            this.pnlInferior.PerformLayout();
            this.pnlBtnIzq.ResumeLayout(false);
            this.mnuOpcionesCorreo.ResumeLayout(false);
            this.mnuWhatsApp.ResumeLayout(false);
            this.mnuActuacion.ResumeLayout(false);
            this.mnuImprimir.ResumeLayout(false);
            this.mnuOdontograma.ResumeLayout(false);
            this.mnuPediatria.ResumeLayout(false);
            this.pnlPestañas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).EndInit();
            this.tabPrincipal.ResumeLayout(false);
            this.pnlDatosCliente.ResumeLayout(false);
            this.pnlDatosCliente.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLlamando)).EndInit();
            this.pnlLlamando.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlLlamandoInterno)).EndInit();
            this.pnlLlamandoInterno.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLlamada)).EndInit();
            this.pnlBotones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVideoconferencia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCorreo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnWord)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnlaces)).EndInit();
            this.mnuConfiguracionFicha.ResumeLayout(false);
            this.mnSplitter.Panel1.ResumeLayout(false);
            this.mnSplitter.Panel1.PerformLayout();
            this.mnSplitter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mnSplitter)).EndInit();
            this.mnSplitter.ResumeLayout(false);
            this.menuNotas.ResumeLayout(false);
            this.mnuCorreoSms.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.mnuVideoconferencia.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
