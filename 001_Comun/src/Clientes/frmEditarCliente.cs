/*
 * Declares the fields of a client editing form and builds the panels for its tabs only when they
 * are needed. The form derives from MNMultipleForm and implements Expedientes.IActuNotificable and
 * Comun.Auxiliar.IRefrescable. Each property in the tab-panel region checks its backing field and
 * does work only on the first read: it creates the panel, adds it to the matching tab page's
 * Controls, docks it to fill the page and sets its starting values. Later reads return that same
 * instance. The tab page fields are shared state these getters rely on: a page must be assigned
 * before its panel property is first read, because the getter calls Controls.Add on it.
 */
using DevExpress.XtraTab;
using Modelo;
using Modelo.Auxiliar;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Servicios.ServicioClientes;
using System.Drawing;
using System.Windows.Forms;
using Comun.Clientes.Auxiliar;

namespace Comun.Clientes
{
    public partial class frmEditarCliente : MNMultipleForm, Expedientes.IActuNotificable, Comun.Auxiliar.IRefrescable
    {
        //Constantes
        private const bool soloSupervisor = true;


        /// <summary>
        /// The tab manager reference has no initializer, so it is null until something assigns it.
        /// </summary>
        private GestorPestañas gestorPestañas;
        /// <summary>
        /// This is an instance field, not a constant. Its initializer reads
        /// Horarios.CONFIGURATION_FILE each time a form is constructed, before any constructor body
        /// runs, so each form keeps the value seen at that moment and never sees a later change to
        /// the source.
        /// </summary>
        string CONFIGURATION_FILE = Horarios.CONFIGURATION_FILE;
        /// <summary>
        /// The user context for the form starts null, because the declaration gives it no
        /// initializer.
        /// </summary>
        private ContextoUsu contexto;
        /// <summary>
        /// Holds a value of the type tipoCliente nested in ServicioClientes. As a field it starts
        /// at that type's default value until it is assigned.
        /// </summary>
        private ServicioClientes.tipoCliente _tipoOrigen;
        /// <summary>
        /// Starts at the default value of tipoficherocli until it is assigned; nothing in this
        /// declaration sets it.
        /// </summary>
        private tipoficherocli _tipoficherocli;


        /// <summary>
        /// The form implements Expedientes.IActuNotificable and also keeps this ActuNotificador
        /// reference. The field starts null until assigned.
        /// </summary>
        private Comun.Expedientes.ActuNotificador notificador;
        /// <summary>
        /// None of the control fields from here to the end of the list has an initializer, so each
        /// is null until assigned. The lazy getters further down call Controls.Add on their tab
        /// page, so that page field must already be set before the getter is first read.
        /// </summary>
        private Panel pnlInferior;
        private Panel pnlPestañas;
        private Controles.IxraLix.MNTabControl tabPrincipal;
        private DevExpress.XtraTab.XtraTabPage pgNotas;
        private DevExpress.XtraTab.XtraTabPage pgOtrosDatos;
        private DevExpress.XtraTab.XtraTabPage pgDocumentacion;
        private DevExpress.XtraTab.XtraTabPage pgLinks;
        private DevExpress.XtraTab.XtraTabPage pgClientes;
        private DevExpress.XtraTab.XtraTabPage pgDatosBancarios;
        private DevExpress.XtraTab.XtraTabPage pgTrabajadores;
        private DevExpress.XtraTab.XtraTabPage pgContactos;
        private DevExpress.XtraTab.XtraTabPage pgExpedientes;
        private DevExpress.XtraTab.XtraTabPage pgColaboradores;
        private DevExpress.XtraTab.XtraTabPage pgOtrosDatos2;
        private DevExpress.XtraTab.XtraTabPage pgOtrosDatos3;
        private DevExpress.XtraTab.XtraTabPage pgTerceros;
        private DevExpress.XtraTab.XtraTabPage pgAlumnos;
        private DevExpress.XtraTab.XtraTabPage pgPacientes;
        private Panel pnlDatosCliente;
        private DevExpress.XtraTab.XtraTabPage pgPerfil;
        private Clientes.Paneles.pnlDatosGenerales pnlDatosGenerales;
        private Clientes.Paneles.pnlIndicadores pnlIndicadores;
        /// <summary>
        /// Unlike most pages, this one is declared as XtraTabWithButtons.XtraTabPageDescendant.
        /// Some of the later tab* fields use the same type, while others, such as
        /// tabHistorialRelacionado and tabDatosSoc, are plain XtraTabPage.
        /// </summary>
        private XtraTabWithButtons.XtraTabPageDescendant pgHistorial;
        private DevExpress.XtraTab.XtraTabPage pgMutuas;
        private DevExpress.XtraTab.XtraTabPage pgPotenciales;
        private System.Windows.Forms.Timer timerBloqueo;
        private DevExpress.XtraTab.XtraTabPage pgNotas2;
        private DevExpress.XtraTab.XtraTabPage pgNotas3;
        private DevExpress.XtraTab.XtraTabPage pgNotas4;
        private DevExpress.XtraTab.XtraTabPage pgNotas5;
        private DevExpress.XtraTab.XtraTabPage pgNotas6;
        private DevExpress.XtraTab.XtraTabPage pgPerso5;
        private System.Windows.Forms.ContextMenuStrip mnuConfiguracionFicha;
        private System.Windows.Forms.ToolStripMenuItem mnuConfCampos;
        private System.Windows.Forms.ToolStripMenuItem mnuConfIndicadores;
        private System.Windows.Forms.ToolStripMenuItem mnuConfAlerta;
        private System.Windows.Forms.FlowLayoutPanel pnlbtnder;
        private DevExpress.XtraTab.XtraTabPage tabHistorialRelacionado;
        private System.Windows.Forms.FlowLayoutPanel pnlBtnIzq;
        private ContextMenuStrip mnuOdontograma;
        private ToolStripMenuItem mnuOdontologia;
        private ToolStripMenuItem mnuPeriodontograma;
        private ToolStripMenuItem mnuOrtodoncia;
        private ContextMenuStrip mnuEnlacesAMaquina;
        private Controles.IxraLix.MNSplitContainer mnSplitter;
        private ToolTip toolTip1;
        private ContextMenuStrip menuNotas;
        private ToolStripMenuItem cambiarEtiquetaToolStripMenuItem;
        private ToolStripMenuItem mnuPersonalizarFichas;
        private DevExpress.XtraTab.XtraTabPage pgBonos;
        private DevExpress.XtraTab.XtraTabPage pgObligaciones;
        private DevExpress.XtraTab.XtraTabPage tabDatosSoc;
        private DevExpress.XtraTab.XtraTabPage tabDatosFis;
        private DevExpress.XtraTab.XtraTabPage pgDirecciones;
        private System.Windows.Forms.ToolStripMenuItem mnuConfRecordatorios;
        private System.Windows.Forms.ToolStripMenuItem mnuNoRecordarSMS;
        private System.Windows.Forms.ToolStripMenuItem mnuNoRecordarMail;
        private System.Windows.Forms.ToolStripMenuItem mnuBotones;
        private System.Windows.Forms.ToolStripMenuItem mnuVerHistorial;
        private System.Windows.Forms.ToolStripMenuItem mnuVerEconomico;
        private System.Windows.Forms.ToolStripMenuItem mnuAccesoCloud;
        private System.Windows.Forms.ToolStripMenuItem mnuCredenAuto;
        private System.Windows.Forms.ToolStripMenuItem mnuConfAccesoCloud;
        private System.Windows.Forms.ContextMenuStrip mnuCorreoSms;
        private System.Windows.Forms.ToolStripMenuItem mnuItemNuevoCorreo;
        private System.Windows.Forms.ToolStripMenuItem mnuItemNuevoSms;
        private System.Windows.Forms.ToolStripMenuItem mnuItemNuevoWhatsApp;
        private DevExpress.XtraTab.XtraTabPage tabVenPolizas;
        private DevExpress.XtraTab.XtraTabPage tabFormacionBonificada;
        private DevExpress.XtraTab.XtraTabPage tabSubClientes;
        private DevExpress.XtraTab.XtraTabPage tabFinanciadores;
        private DevExpress.XtraTab.XtraTabPage tabMedicacion;
        private DevExpress.XtraTab.XtraTabPage tabDiagnosticos;
        private DevExpress.XtraTab.XtraTabPage tabTutores;
        private DevExpress.XtraTab.XtraTabPage pgCentros;
        private ContextMenuStrip mnuPediatria;
        private ToolStripMenuItem mnuVacunas;
        private ToolStripMenuItem mnuPesos;
        private ToolStripMenuItem mnuGraficas;
        private DevExpress.XtraTab.XtraTabPage tabVoluntarios;
        private DevExpress.XtraTab.XtraTabPage tabHorarioLaboral;
        private System.Windows.Forms.ToolStripMenuItem pestañasToolStripMenuItem;
        private XtraTabWithButtons.XtraTabPageDescendant tabAtencionCliente;
        private XtraTabWithButtons.XtraTabPageDescendant tabOportunidades;
        private XtraTabWithButtons.XtraTabPageDescendant tabRecetas;
        private XtraTabWithButtons.XtraTabPageDescendant tabResumenTR;
        private System.Windows.Forms.FlowLayoutPanel pnlBotones;
        private System.Windows.Forms.PictureBox btnConfiguracion;
        private System.Windows.Forms.PictureBox btnCorreo;
        private System.Windows.Forms.PictureBox btnWord;
        private System.Windows.Forms.PictureBox btnEnlaces;
        private System.Windows.Forms.ContextMenuStrip mnuTelefonos;
        private System.Windows.Forms.PictureBox btnLlamada;
        private DevExpress.Utils.FlyoutPanel pnlLlamando;
        private DevExpress.Utils.FlyoutPanelControl pnlLlamandoInterno;
        private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBarControl1;
        private System.Windows.Forms.Label lblConectando;
        private DevExpress.XtraTab.XtraTabPage tabCorreos;
        private XtraTabWithButtons.XtraTabPageDescendant tabResumenEconomico;
        private Panel pnlSeparador;
        private Controles.IxraLix.MNPanel pnlContenido;
        private XtraTabWithButtons.XtraTabPageDescendant tabPedidos;
        private XtraTabWithButtons.XtraTabPageDescendant tabRecobros;
        private System.Windows.Forms.ToolStripMenuItem mnuCamposObligatorios;
        private System.Windows.Forms.ToolStripMenuItem mnuConfigurarComunicaciones;
        private System.Windows.Forms.ToolStripMenuItem mnuConfigurarComisionistas;
        private System.Windows.Forms.PictureBox btnVideoconferencia;
        private System.Windows.Forms.ContextMenuStrip mnuVideoconferencia;
        private System.Windows.Forms.ToolStripMenuItem zoomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuActualizarCIFNombreAEAT;
        private XtraTabWithButtons.XtraTabPageDescendant tabClases;
        private System.Windows.Forms.ToolStripMenuItem configuracionesInicialesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem camposToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pestañasToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem botonesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem indicadoresToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alertasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configuracionesAvanzadasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configuraciónEconómicaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem actualizarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem recordatorioToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem accesoAClientesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem historialToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem económicoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noRecordarPorSMSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noRecordarPorCorreoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noCrearCredencialesAutomáticamenteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gestionarAccesoCloudToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nivelesDePrivacidadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem camposObligatoriosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enlacesAMáquinasClínicasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configurarComunicacionesToolStripMenuItem;
        private XtraTabWithButtons.XtraTabPageDescendant tabPadres;
        private XtraTabWithButtons.XtraTabPageDescendant tabHistorialExpedienteCliente;
        private XtraTabWithButtons.XtraTabPageDescendant tabHistoriaClinica;
        private ToolStripMenuItem mnuEnviarCorreo;
        private ToolStripMenuItem mnuEnviarCorreoPlantilla;
        private ToolStripSeparator separadorCorreoAdjuntos;
        private ToolStripMenuItem mnuCorreoConAdjuntos;
        private ToolStripMenuItem mnuCorreoConAdjuntosNuevo;
        private ToolStripMenuItem mnuCorreoConAjuntosPlantilla;
        private ToolStripSeparator separadorMNAcceptCorreo;
        private ToolStripMenuItem mnuMNAcceptCorreo;
        private ToolStripMenuItem mnuMNAcceptCorreoAdjunto;
        private ToolStripMenuItem mnuMNAcceptCorreoCorreo;
        private ToolStripSeparator mnuSeparadorAtajosRpa;
        private ToolStripMenuItem mnuAtajosRpa;
        private ToolStripSeparator mnuSeparadorValoracion;
        private ToolStripMenuItem mnuCorreoDeValoración;
        private ToolStripSeparator mnuSeparadorMensajeInterno;
        private ToolStripMenuItem mnuNuevoMensajeInterno;
        private ToolStripMenuItem mnuCorreo;
        private ContextMenuStrip mnuOpcionesCorreo;
        private ContextMenuStrip mnuWhatsApp;
        private ToolStripMenuItem mnuWhatsAppNuevo;
        private ToolStripMenuItem mnuWhatsAppConPlantilla;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuWhatsAppMNAccept;
        private ToolStripMenuItem mnuWhatsAppAceptacionAdjunto;
        private ToolStripMenuItem mnuWhatsAppAceptacion;
        private ContextMenuStrip mnuActuacion;
        private ToolStripMenuItem mnuActuacionRapida;
        private ToolStripMenuItem mnuActuacionCompleta;
        private ContextMenuStrip mnuImprimir;
        private ToolStripMenuItem mnuImprimirWord;
        private ToolStripMenuItem mnuImprimirPDF;
        private Controles.IxraLix.DaltaVia_WinForms btnGuardar;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.MNSplitButton btnSliptCorreo;
        private Controles.IxraLix.MNSplitButton btnSplitWhatsApp;
        private Controles.IxraLix.MNSplitButton btnSplitActuacion;
        private Controles.IxraLix.DaltaVia_WinForms btnAdjuntos;
        private Controles.IxraLix.MNSplitButton btnSplitImprimir;
        private Controles.IxraLix.DaltaVia_WinForms btnHistorial;
        private Controles.IxraLix.DaltaVia_WinForms btnCuentas;
        private Controles.IxraLix.MNSplitButton btnSliptOdontograma;
        private Controles.IxraLix.MNSplitButton btnSplitPediatria;
        private Controles.IxraLix.DaltaVia_WinForms btnPoder;
        private Controles.IxraLix.DaltaVia_WinForms btnPlanIndividual;
        private Controles.IxraLix.DaltaVia_WinForms btnDocManager;
        private XtraTabWithButtons.XtraTabPageDescendant tabProductosContratados;


        #region Paneles de pestañas

        /// <summary>
        /// Panel for the first notes page, pgNotas. It is built and attached on the first read. Its
        /// TabIndex is 50, while the other five notes panels use 51.
        /// </summary>
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas1
        {
            get
            {
                // The null check gives each page exactly one panel. Without it, every read would
                // add another panel to pgNotas, and the form would lose its reference to the
                // earlier one.
                if (_pnlPestañaNotas1 == null)
                {
                    // The panel is built only when a caller first reads this property. If nothing
                    // ever reads it, pgNotas never receives a panel and no construction cost is
                    // paid.
                    _pnlPestañaNotas1 = new Comun.Pestañas.pnlPestañaNotas();
                    // Adding the panel to pgNotas.Controls makes the page its parent. The panel is
                    // then shown inside that page and is disposed along with it.
                    pgNotas.Controls.Add(_pnlPestañaNotas1);
                    // With DockStyle.Fill, layout resizes the panel to the page's client area. The
                    // Location and Size set after this line therefore act only as starting values.
                    _pnlPestañaNotas1.Dock = DockStyle.Fill;
                    _pnlPestañaNotas1.Location = new Point(0, 0);
                    // mostrarBtnImprimir is set to true on all six notes panels built in this
                    // region.
                    _pnlPestañaNotas1.mostrarBtnImprimir = true;
                    _pnlPestañaNotas1.Name = "pnlPestañaNotas1";
                    // The same 967 by 257 starting size is used by every panel in this region.
                    // Docking replaces it once the page lays out its children.
                    _pnlPestañaNotas1.Size = new Size(967, 257);
                    _pnlPestañaNotas1.TabIndex = 50;
                    _pnlPestañaNotas1.TituloNotasMaximizda = "";
                }
                return _pnlPestañaNotas1;
            }
        }

        /// <summary>
        /// Profile page panel. Unlike the other panels here, it also connects its
        /// PorcentajeCambiado event to this form's pnlPestañaPerfil_PorcentajeCambiado handler.
        /// </summary>
        private Comun.Clientes.Pestañas.pnlPestañaPerfil pnlPestañaPerfil
        {
            get
            {
                if (_pnlPestañaPerfil == null)
                {
                    _pnlPestañaPerfil = new Comun.Clientes.Pestañas.pnlPestañaPerfil();
                    pgPerfil.Controls.Add(_pnlPestañaPerfil);
                    _pnlPestañaPerfil.Dock = DockStyle.Fill;
                    _pnlPestañaPerfil.Location = new Point(0, 0);
                    _pnlPestañaPerfil.Name = "pnlPestañaPerfil";
                    // A padding of 3 is set only here and on the other-data panel. It insets their
                    // content from the page edges.
                    _pnlPestañaPerfil.Padding = new Padding(3);
                    _pnlPestañaPerfil.Size = new Size(967, 257);
                    _pnlPestañaPerfil.TabIndex = 0;
                    // The subscription sits inside the null branch, so the handler is attached
                    // once. If it were moved outside the branch, every read of the property would
                    // add another subscription, and the handler would run several times for a
                    // single event.
                    _pnlPestañaPerfil.PorcentajeCambiado += pnlPestañaPerfil_PorcentajeCambiado;
                }
                return _pnlPestañaPerfil;
            }
        }

        /// <summary>
        /// Documentation page panel. It is the only panel here given a white background, a filter
        /// display mode, a static filter and a reference to this form.
        /// </summary>
        private Comun.Expedientes.Pestañas.pnlPestañaDocumentacion pnlPestañaDocumentacion
        {
            get
            {
                if (_pnlPestañaDocumentacion == null)
                {
                    _pnlPestañaDocumentacion = new Comun.Expedientes.Pestañas.pnlPestañaDocumentacion();
                    pgDocumentacion.Controls.Add(_pnlPestañaDocumentacion);
                    _pnlPestañaDocumentacion.BackColor = Color.White;
                    _pnlPestañaDocumentacion.Dock = DockStyle.Fill;
                    _pnlPestañaDocumentacion.Location = new Point(0, 0);
                    // BotonFiltrar is one value of the panel's own EMostrarFiltros enum. It is
                    // combined here with FiltroEstatico being true further down.
                    _pnlPestañaDocumentacion.MostrarFiltros = Comun.Expedientes.Pestañas.pnlPestañaDocumentacion.EMostrarFiltros.BotonFiltrar;
                    _pnlPestañaDocumentacion.Name = "pnlPestañaDocumentacion";
                    // Padre = this gives the documentation panel a reference to this form from the
                    // moment it is created. No other panel in this region receives one.
                    _pnlPestañaDocumentacion.Padre = this;
                    _pnlPestañaDocumentacion.Size = new Size(967, 257);
                    _pnlPestañaDocumentacion.TabIndex = 0;
                    _pnlPestañaDocumentacion.FiltroEstatico = true;
                }
                return _pnlPestañaDocumentacion;
            }
        }

        /// <summary>
        /// Contacts page panel, attached to pgContactos.
        /// </summary>
        private Comun.Contactos.pnlPestañaContactos pnlPestañaContactos
        {
            get
            {
                if (_pnlPestañaContactos == null)
                {
                    _pnlPestañaContactos = new Comun.Contactos.pnlPestañaContactos();
                    pgContactos.Controls.Add(_pnlPestañaContactos);
                    _pnlPestañaContactos.Dock = DockStyle.Fill;
                    // icodprincipal starts at -1 on the contacts, workers and collaborators
                    // panels. Any other value has to be assigned after the getter has returned the
                    // panel.
                    _pnlPestañaContactos.icodprincipal = -1;
                    _pnlPestañaContactos.Location = new Point(0, 0);
                    _pnlPestañaContactos.Name = "pnlPestañaContactos";
                    _pnlPestañaContactos.Size = new Size(967, 257);
                    _pnlPestañaContactos.TabIndex = 1;
                }
                return _pnlPestañaContactos;
            }
        }

        /// <summary>
        /// Expedientes page panel. It starts with empty base and quick filters and scrolls when its
        /// content is larger than the page.
        /// </summary>
        private Comun.Expedientes.Pestañas.pnlPestañaExpedientes pnlPestañaExpedientes
        {
            get
            {
                if (_pnlPestañaExpedientes == null)
                {
                    _pnlPestañaExpedientes = new Comun.Expedientes.Pestañas.pnlPestañaExpedientes();
                    pgExpedientes.Controls.Add(_pnlPestañaExpedientes);
                    // AutoScroll lets the panel show scroll bars when its content exceeds the
                    // page. It is set only here, on the other-data panel and on the collaborators
                    // panel.
                    _pnlPestañaExpedientes.AutoScroll = true;
                    _pnlPestañaExpedientes.Dock = DockStyle.Fill;
                    _pnlPestañaExpedientes.filtroBase = "";
                    _pnlPestañaExpedientes.filtroRapido = "";
                    _pnlPestañaExpedientes.Location = new Point(0, 0);
                    _pnlPestañaExpedientes.Name = "pnlPestañaExpedientes";
                    _pnlPestañaExpedientes.Size = new Size(967, 257);
                    _pnlPestañaExpedientes.TabIndex = 0;
                }
                return _pnlPestañaExpedientes;
            }
        }

        /// <summary>
        /// Bank details panel, hosted on pgDatosBancarios. Unlike the pnlPestaña* names elsewhere,
        /// this property is named pnlDatosBancarios, and the same string is used for the control's
        /// Name.
        /// </summary>
        private Comun.CuentaBanco.pnlPestañaDatosBancarios pnlDatosBancarios
        {
            get
            {
                if (_pnlDatosBancarios == null)
                {
                    _pnlDatosBancarios = new Comun.CuentaBanco.pnlPestañaDatosBancarios();
                    pgDatosBancarios.Controls.Add(_pnlDatosBancarios);
                    _pnlDatosBancarios.Dock = DockStyle.Fill;
                    // esVencimiento is false for the panel created here. Callers that need the
                    // other mode must set it after the first read.
                    _pnlDatosBancarios.esVencimiento = false;
                    _pnlDatosBancarios.Location = new Point(0, 0);
                    _pnlDatosBancarios.Name = "pnlDatosBancarios";
                    _pnlDatosBancarios.NumMandato = "";
                    _pnlDatosBancarios.Size = new Size(967, 257);
                    _pnlDatosBancarios.TabIndex = 1;
                    // MsgBoxBajaConCheck is set to true here and on the links panel, and on no
                    // other panel in this region.
                    _pnlDatosBancarios.MsgBoxBajaConCheck = true;
                }
                return _pnlDatosBancarios;
            }
        }

        /// <summary>
        /// The second to sixth notes panels follow the same construction as the first and differ
        /// only in their page and Name.
        /// </summary>
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas2
        {
            get
            {
                if (_pnlPestañaNotas2 == null)
                {
                    _pnlPestañaNotas2 = new Comun.Pestañas.pnlPestañaNotas();
                    pgNotas2.Controls.Add(_pnlPestañaNotas2);
                    _pnlPestañaNotas2.Dock = DockStyle.Fill;
                    _pnlPestañaNotas2.Location = new Point(0, 0);
                    _pnlPestañaNotas2.mostrarBtnImprimir = true;
                    _pnlPestañaNotas2.Name = "pnlPestañaNotas2";
                    _pnlPestañaNotas2.Size = new Size(967, 257);
                    // All five of these panels use TabIndex 51. Each is added to a different page,
                    // so the shared value only orders it among that page's own children.
                    _pnlPestañaNotas2.TabIndex = 51;
                    _pnlPestañaNotas2.TituloNotasMaximizda = "";
                }
                return _pnlPestañaNotas2;
            }
        }

        /// <summary>
        /// Same construction as pnlPestañaNotas2, attached to pgNotas3.
        /// </summary>
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas3
        {
            get
            {
                if (_pnlPestañaNotas3 == null)
                {
                    _pnlPestañaNotas3 = new Comun.Pestañas.pnlPestañaNotas();
                    pgNotas3.Controls.Add(_pnlPestañaNotas3);
                    _pnlPestañaNotas3.Dock = DockStyle.Fill;
                    _pnlPestañaNotas3.Location = new Point(0, 0);
                    _pnlPestañaNotas3.mostrarBtnImprimir = true;
                    _pnlPestañaNotas3.Name = "pnlPestañaNotas3";
                    _pnlPestañaNotas3.Size = new Size(967, 257);
                    _pnlPestañaNotas3.TabIndex = 51;
                    _pnlPestañaNotas3.TituloNotasMaximizda = "";
                }
                return _pnlPestañaNotas3;
            }
        }

        /// <summary>
        /// Same construction as pnlPestañaNotas2, attached to pgNotas4.
        /// </summary>
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas4
        {
            get
            {
                if (_pnlPestañaNotas4 == null)
                {
                    _pnlPestañaNotas4 = new Comun.Pestañas.pnlPestañaNotas();
                    pgNotas4.Controls.Add(_pnlPestañaNotas4);
                    _pnlPestañaNotas4.Dock = DockStyle.Fill;
                    _pnlPestañaNotas4.Location = new Point(0, 0);
                    _pnlPestañaNotas4.mostrarBtnImprimir = true;
                    _pnlPestañaNotas4.Name = "pnlPestañaNotas4";
                    _pnlPestañaNotas4.Size = new Size(967, 257);
                    _pnlPestañaNotas4.TabIndex = 51;
                    _pnlPestañaNotas4.TituloNotasMaximizda = "";
                }
                return _pnlPestañaNotas4;
            }
        }

        /// <summary>
        /// Same construction as pnlPestañaNotas2, attached to pgNotas5.
        /// </summary>
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas5
        {
            get
            {
                if (_pnlPestañaNotas5 == null)
                {
                    _pnlPestañaNotas5 = new Comun.Pestañas.pnlPestañaNotas();
                    pgNotas5.Controls.Add(_pnlPestañaNotas5);
                    _pnlPestañaNotas5.Dock = DockStyle.Fill;
                    _pnlPestañaNotas5.Location = new Point(0, 0);
                    _pnlPestañaNotas5.mostrarBtnImprimir = true;
                    _pnlPestañaNotas5.Name = "pnlPestañaNotas5";
                    _pnlPestañaNotas5.Size = new Size(967, 257);
                    _pnlPestañaNotas5.TabIndex = 51;
                    _pnlPestañaNotas5.TituloNotasMaximizda = "";
                }
                return _pnlPestañaNotas5;
            }
        }

        /// <summary>
        /// Same construction as pnlPestañaNotas2, attached to pgNotas6.
        /// </summary>
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas6
        {
            get
            {
                if (_pnlPestañaNotas6 == null)
                {
                    _pnlPestañaNotas6 = new Comun.Pestañas.pnlPestañaNotas();
                    pgNotas6.Controls.Add(_pnlPestañaNotas6);
                    _pnlPestañaNotas6.Dock = DockStyle.Fill;
                    _pnlPestañaNotas6.Location = new Point(0, 0);
                    _pnlPestañaNotas6.mostrarBtnImprimir = true;
                    _pnlPestañaNotas6.Name = "pnlPestañaNotas6";
                    _pnlPestañaNotas6.Size = new Size(967, 257);
                    _pnlPestañaNotas6.TabIndex = 51;
                    _pnlPestañaNotas6.TituloNotasMaximizda = "";
                }
                return _pnlPestañaNotas6;
            }
        }

        /// <summary>
        /// Other-data panel, hosted on pgOtrosDatos with TabIndex 160. It is created with every
        /// entity reference it exposes cleared, so it starts unbound to any record.
        /// </summary>
        private Comun.Expedientes.Pestañas.pnlPestañaOtrosDatos pnlPestañaOtrosDatos
        {
            get
            {
                if (_pnlPestañaOtrosDatos == null)
                {
                    _pnlPestañaOtrosDatos = new Comun.Expedientes.Pestañas.pnlPestañaOtrosDatos();
                    pgOtrosDatos.Controls.Add(_pnlPestañaOtrosDatos);
                    // Nine properties are explicitly set to null: articulo, asegurado, cliente,
                    // configuracion, contacto, contrario, expediente, factRecibida and
                    // tipoexpediente. Whatever the panel should show must be assigned after
                    // creation.
                    _pnlPestañaOtrosDatos.articulo = null;
                    _pnlPestañaOtrosDatos.asegurado = null;
                    _pnlPestañaOtrosDatos.AutoScroll = true;
                    _pnlPestañaOtrosDatos.cliente = null;
                    _pnlPestañaOtrosDatos.configuracion = null;
                    _pnlPestañaOtrosDatos.contacto = null;
                    _pnlPestañaOtrosDatos.contrario = null;
                    _pnlPestañaOtrosDatos.Dock = DockStyle.Fill;
                    _pnlPestañaOtrosDatos.expediente = null;
                    _pnlPestañaOtrosDatos.factRecibida = null;
                    _pnlPestañaOtrosDatos.Location = new Point(0, 0);
                    _pnlPestañaOtrosDatos.Name = "pnlPestañaOtrosDatos";
                    // noMostrarNada starts false on the panel built here.
                    _pnlPestañaOtrosDatos.noMostrarNada = false;
                    _pnlPestañaOtrosDatos.Padding = new Padding(3);
                    _pnlPestañaOtrosDatos.Size = new Size(967, 257);
                    _pnlPestañaOtrosDatos.TabIndex = 160;
                    _pnlPestañaOtrosDatos.tipoexpediente = null;
                }
                return _pnlPestañaOtrosDatos;
            }
        }

        /// <summary>
        /// Links page panel. It starts with empty filters and has confirmation on removal enabled
        /// through MsgBoxBajaConCheck.
        /// </summary>
        private Comun.Expedientes.Pestañas.pnlPestañaLinks pnlPestañaLinks
        {
            get
            {
                if (_pnlPestañaLinks == null)
                {
                    _pnlPestañaLinks = new Comun.Expedientes.Pestañas.pnlPestañaLinks();
                    pgLinks.Controls.Add(_pnlPestañaLinks);
                    _pnlPestañaLinks.Dock = DockStyle.Fill;
                    _pnlPestañaLinks.filtroBase = "";
                    _pnlPestañaLinks.filtroRapido = "";
                    _pnlPestañaLinks.Location = new Point(0, 0);
                    _pnlPestañaLinks.Name = "pnlPestañaLinks";
                    _pnlPestañaLinks.Size = new Size(967, 257);
                    _pnlPestañaLinks.TabIndex = 1;
                    _pnlPestañaLinks.MsgBoxBajaConCheck = true;
                    // elementoEliminar is given the text "Link". This is the only panel in this
                    // region that sets it.
                    _pnlPestañaLinks.elementoEliminar = "Link";
                }
                return _pnlPestañaLinks;
            }
        }

        /// <summary>
        /// The workers page reuses the pnlPestañaClientes panel type, hosted on pgTrabajadores. The
        /// property name and the control Name both say Trabajadores, but the class is the clients
        /// panel.
        /// </summary>
        private Comun.Expedientes.Pestañas.pnlPestañaClientes pnlPestañaTrabajadores
        {
            get
            {
                if (_pnlPestañaTrabajadores == null)
                {
                    // A new pnlPestañaClientes instance is created for this page, so it shares no
                    // state with any client list elsewhere on the form.
                    _pnlPestañaTrabajadores = new Comun.Expedientes.Pestañas.pnlPestañaClientes();
                    pgTrabajadores.Controls.Add(_pnlPestañaTrabajadores);
                    _pnlPestañaTrabajadores.Dock = DockStyle.Fill;
                    _pnlPestañaTrabajadores.icodprincipal = -1;
                    _pnlPestañaTrabajadores.Location = new Point(0, 0);
                    _pnlPestañaTrabajadores.Name = "pnlPestañaTrabajadores";
                    _pnlPestañaTrabajadores.Size = new Size(967, 257);
                    _pnlPestañaTrabajadores.TabIndex = 1;
                }
                return _pnlPestañaTrabajadores;
            }
        }

        /// <summary>
        /// Collaborators page panel, hosted on pgColaboradores. It scrolls, starts with
        /// icodprincipal at -1 and is the only panel here given a Tag.
        /// </summary>
        private Comun.Colaboradores.pnlPestañaColaboradores pnlPestañaColaboradores
        {
            get
            {
                if (_pnlPestañaColaboradores == null)
                {
                    _pnlPestañaColaboradores = new Comun.Colaboradores.pnlPestañaColaboradores();
                    pgColaboradores.Controls.Add(_pnlPestañaColaboradores);
                    _pnlPestañaColaboradores.AutoScroll = true;
                    _pnlPestañaColaboradores.Dock = DockStyle.Fill;
                    _pnlPestañaColaboradores.icodprincipal = -1;
                    _pnlPestañaColaboradores.Location = new Point(0, 0);
                    _pnlPestañaColaboradores.Name = "pnlPestañaColaboradores";
                    _pnlPestañaColaboradores.Size = new Size(967, 257);
                    _pnlPestañaColaboradores.TabIndex = 0;
                    // The Tag is stored as a string, so any code reading it has to compare text
                    // rather than a number.
                    _pnlPestañaColaboradores.Tag = "11";
                }
                // Every later read returns this same instance along with any state changed on it
                // since it was created.
                return _pnlPestañaColaboradores;
            }
        }

        #endregion

    }
}
