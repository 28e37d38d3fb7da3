/*
 * Windows Forms screen that lists the actuaciones (history entries) of either a client or an
 * expediente, and can also open as an invoicing view or a clinical-history view. Two static
 * factories build a window id, refuse to open a duplicate window and call a private constructor.
 * In client mode that constructor reuses inumexp for the client code and sets iyear to -1. Mode
 * flags and that number pair decide the setup: which buttons and icon appear, and whether the lazy
 * expediente or cliente property loads. Selections raised by the embedded list panel drive
 * IdsActuacionesSel and the handlers that act on the chosen rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Controles.IxraLix;
using DevExpress.XtraBars.Docking;
using Modelo.Contexto;
using Modelo.Entidades;
using static Modelo.Configuracion.Visualizacion;
using Comun.Clientes.Auxiliar;
using Comun.Facturas.Clases;

namespace Comun.Historial
{
    using static Modelo.Factorias.Servicios;
    public partial class frmListaActuaciones : MNMultipleForm
    {
        #region VARIABLES Y PROPIEDADES

        /// <summary>
        /// Contexto del módulo
        /// </summary>
        private ContextoUsu contexto;

        /// <summary>
        /// Numero de expediente
        /// </summary>
        private int inumexp;

        /// <summary>
        /// Ejercicio del expediente
        /// </summary>
        private int iyear;

        /// <summary>
        /// Variable para indicar si el modulo de Historial se creo desde el módulo Facturacion
        /// </summary>
        private bool esFactura = false;

        /// <summary>
        /// Indica si el historial se muestra como historia clínica
        /// </summary>
        private bool esHistoriaClinica = false;
        
        /// <summary>
        /// Acceso a la instancia
        /// </summary>
        private string instancia
        {
            get
            {
                // Casts the context to ContextoCom, so a context of any other runtime type throws
                // InvalidCastException here and in every service call that uses instancia.
                return ((ContextoCom)contexto).instancia;
            }
        }

        /// <summary>
        /// Acceso a la empresa
        /// </summary>
        private int numEmpresa
        {
            get
            {
                return contexto.numEmpresa;
            }
        }

        /// <summary>
        /// Acceso al operador
        /// </summary>
        private Operador operador
        {
            get
            {
                return contexto.operador;
            }
        }

        /// <summary>
        /// Acceso a las configuraciones
        /// </summary>
        private config configuracion
        {
            get { return contexto.configuracion; }
        }

        /// <summary>
        /// Dictionary con los datos de la actuacion pasados como argumentos
        /// </summary>
        private Dictionary<string, object> _datosActuacion;

        /// <summary>
        /// Objeto expediente
        /// </summary>
        public expedien expediente
        {
            get
            {
                // Loaded once, on first read, and only when esTipoCliente() is false; in client
                // mode the property stays null.
                if (_expediente == null && !esTipoCliente())
                    _expediente = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);

                return _expediente;
            }
        }
        private expedien _expediente = null;

        /// <summary>
        /// Objeto cliente
        /// </summary>
        public clientes cliente
        {
            get
            {
                // Mirror of the expediente property: queried by inumexp (the client code) only
                // when esTipoCliente() is true, otherwise it stays null.
                if (_cliente == null && esTipoCliente())
                    _cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, inumexp, true);

                return _cliente;
            }
        }
        private clientes _cliente = null;

        /// <summary>
        /// Obtiene el tipo de cliente
        /// </summary>
        public Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipoCliente
        {
            get
            {
                // Reading cliente here can trigger its lazy load; with no client, or in expediente
                // mode, the result is tipoCliente.ninguno.
                if (cliente != null)
                    return ServicioClientes.obtenerTipoCliente(cliente);
                else
                    return Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.ninguno;
            }
        }

        /// <summary>
        /// Created only in the non-invoicing constructor branch, so it stays null for invoicing
        /// windows.
        /// </summary>
        private Comun.OpcionesRaton.OpcionesRaton _opcionesDisponiblesRaton;

        /// <summary>
        /// Raised to let listeners know the documentation of the listed actuaciones changed;
        /// subscribers are outside this class.
        /// </summary>
        public event EventHandler DocumentacionCambiada;

        //Id que recuerdan algunos parámetros de la pantalla
        private const string CLAVE_TIPOVISTA = "TipoVista";

        private pnlListaActuaciones.TipoVistaHistorial tipoVista;

        private bool VerTimeReport { get; set; }

        /// <summary>
        /// Copied from the esEditable argument and also pushed to
        /// pnlListaActuaciones.HabilitarEdicion in the non-invoicing branch.
        /// </summary>
        private bool _esHistoEditable = true;

        private bool seleccionarTodasLasActuaciones;

        private bool vistaDocumentacion;

        private ToolStripMenuItem mnuOpcVisualizacion = null;

        private DataTable _datos = null;

        /// <summary>
        /// Starts true so that code running during form setup can tell it apart from later
        /// user-driven changes.
        /// </summary>
        private bool inicializando = true;

        /// <summary>
        /// Identificadores de las actuaciones seleccionadas
        /// </summary>
        public List<int> IdsActuacionesSel
        {
            get
            {
                // A new list is built on every read, so an empty selection yields an empty list
                // rather than null, and changing the list does not affect the selection.
                List<int> ids = new List<int>();

                foreach (DataRow fila in RowItemsSeleccionados)
                    ids.Add(Convert.ToInt32(fila["id"]));

                return ids;
            }
        }

        public bool InvalidarEnSeleccionCompleta { get; set; }
        #endregion
        #region BOTONES ALTAS
        private ToolStripMenuItem _mnuCorreoPlantillaAdjuntos = null;

        private ToolStripMenuItem mnuCorreoPlantillaAdjuntos
        {
            get
            {
                // Built the first time it is read and then reused, so the item is inserted into
                // menuOpcionesCorreo only once.
                if (_mnuCorreoPlantillaAdjuntos == null)
                {
                    _mnuCorreoPlantillaAdjuntos = new ToolStripMenuItem();
                    _mnuCorreoPlantillaAdjuntos.Name = "mnuCorreoPlantillaAdjuntos";
                    _mnuCorreoPlantillaAdjuntos.Size = new System.Drawing.Size(200, 22);
                    _mnuCorreoPlantillaAdjuntos.Text = "Con Plantilla y Adjuntos";

                    _mnuCorreoPlantillaAdjuntos.Click += new System.EventHandler(this.mnuCorreoPlantillaAdjuntos_Click);

                    //Obtenemos el indice de la posición del item antes de añadirlo
                    int indicePosicion = this.menuOpcionesCorreo.Items.IndexOfKey("mnuCorreoPlantilla");

                    // Inserting at the index plus one keeps the new entry directly after the plain
                    // template item, e.g. index 2 puts it at 3.
                    this.menuOpcionesCorreo.Items.Insert(indicePosicion + 1, _mnuCorreoPlantillaAdjuntos);
                }

                return _mnuCorreoPlantillaAdjuntos;
            }
        }
        #endregion
        #region CONSTRUCTORES

        /// <summary>
        /// Private like its sibling, so instances come from CrearFormularioListaSegcli. It
        /// delegates with iyear -1, which sends the expediente-or-client checks elsewhere in the
        /// class down their client path.
        /// </summary>
        private frmListaActuaciones(ContextoUsu contexto, int icodcli, bool esEditable = true, Dictionary<string, object> datosActuacion = null, bool esFactura = false, bool esHistoriaClinica = false)
            : this(contexto, icodcli, -1, esEditable, datosActuacion, esFactura, esHistoriaClinica)
        {
            // Runs after the chained constructor has finished all panel and button setup. The
            // copy/transfer menus are relabelled and shown only for a plain client history, not
            // for invoicing or clinical-history windows.
            if (!esFactura && !esHistoriaClinica)
            {
                EtiquetasMenusTraspasarCopiar();
                VisibilidadMenusTraspasarCopiar();
            }
        }

        private frmListaActuaciones(ContextoUsu contexto, int inumexp, int iyear, bool esEditable = true, Dictionary<string, object> datosActuacion = null, bool esFactura = false, bool esHistoriaClinica = false)
        {
            // Designer initialisation must come first, because every later line reads controls
            // that InitializeComponent creates.
            InitializeComponent();

            this.contexto = contexto;
            this.inumexp = inumexp;
            this.iyear = iyear;
            _esHistoEditable = esEditable;
            _datosActuacion = datosActuacion;
            this.esFactura = esFactura;
            this.esHistoriaClinica = esHistoriaClinica;

            if (esFactura)
            {
                // A positive year is kept, while -1 from the client constructor (or any
                // non-positive year) becomes -3, e.g. an invoicing view for a client stores iyear
                // = -3.
                this.iyear = iyear > 0 ? iyear : -3;

                HabilitarBotonesFactu();
                this.Icon = Comun.Properties.Resources.ico_facturacion_emitida;
            }
            else
            {
                // The mouse-option helper is offered exactly these four controls by name: the mail
                // button, the copy and transfer menus and the print button.
                string[] opcionesRaton = new string[] { btnEnviarCorreo.Name, menuCopiarActuaciones.Name, menuTraspasarActuaciones.Name, btnImprimir.Name };
                _opcionesDisponiblesRaton = new Comun.OpcionesRaton.OpcionesRaton(flowBotones, Comun.AppContext.AppContext.instancia, Comun.AppContext.AppContext.numEmpresa, IdPaneles.historial, opcionesRaton, null);

                this.Icon = Comun.Properties.Resources.ico_historial;

                // Whether time reports show depends on both the operator and the configuration, so
                // it is resolved per window at construction.
                VerTimeReport = ServicioHistorial.TimeReportVisible(operador, configuracion);

                AjustarEtiquetasCorreo();

                if (configuracion.bVerSistemaViejoCorreoPlant)
                    cambiarEtiquetasMenuCorreo();

                // Called with 0 before any selection event has arrived, then editing is disabled
                // until a selection enables it again.
                HabilitarBotones(0);
                DeshabilitarEdicion();

                this.pnlListaActuaciones.HabilitarEdicion = esEditable;
                this.pnlListaActuaciones.esModuloHistorial = true;
                // The grid inside the panel uses this form's menuOpciones as its right-click menu
                // in non-invoicing mode only.
                this.pnlListaActuaciones.MenuContextualRejilla = menuOpciones;
                this.pnlListaActuaciones.MostrarOpcionesVistaPanel = false;
            }

            // The indicators dock and the selection subscription below apply in every mode,
            // invoicing included.
            this.pnlListaActuaciones.MostrarIndicadores = DockVisibility.AutoHide;
            // Selection changes in the panel are the only route by which this form learns which
            // rows are chosen.
            this.pnlListaActuaciones.SelectionChanged += new pnlListaActuaciones.SelectionChangedHandler(pnlListaActuaciones_SelectionChanged);
        }

        /// <summary>
        /// Crea el formulario del historial de un cliente, salvo que ya esté abierto
        /// </summary>
        public static frmListaActuaciones CrearFormularioListaSegcli(ContextoUsu contexto, int icodcli, bool esEditable = true, Dictionary<string, object> datosActuacion = null, bool esFactura = false, bool esHistoriaClinica = false)
        {
            // The window id combines company, client code and a window type, so the same client
            // may have separate Historial, Facturas and HistoriaClinica windows open at once.
            string idVentana = "";

            // Invoicing takes precedence: with both esFactura and esHistoriaClinica true, the id
            // and window type are Facturas.
            if (esFactura)
                idVentana = MNMultipleForm.GetWindowIdClientes(contexto.numEmpresa, icodcli, MNMultipleForm.TipoVentana.Facturas);
            else if (esHistoriaClinica)
                idVentana = MNMultipleForm.GetWindowIdClientes(contexto.numEmpresa, icodcli, MNMultipleForm.TipoVentana.HistoriaClinica);
            else
                idVentana = MNMultipleForm.GetWindowIdClientes(contexto.numEmpresa, icodcli, MNMultipleForm.TipoVentana.Historial);

            // Returns null when a window with this id is already open, so callers must check for
            // null before showing the result.
            if (GestionVentanas.ComprobarVentanaAbierta(idVentana, false))
                return null;

            frmListaActuaciones formulario = new frmListaActuaciones(contexto, icodcli, esEditable, datosActuacion, esFactura, esHistoriaClinica);
            // The id is assigned only after construction, so constructor code cannot rely on
            // MN_WINDOW_ID.
            formulario.MN_WINDOW_ID = idVentana;

            return formulario;
        }

        /// <summary>
        /// Crea el formulario del historial de un expediente, salvo que ya esté abierto
        /// </summary>
        public static frmListaActuaciones CrearFormularioListaSegexp(ContextoUsu contexto, int inumexp, int iyear, bool editHistExpCerrado = true, Dictionary<string, object> datosActuacion = null, bool esFactura = false)
        {
            // Same pattern as the client factory, keyed by company, expediente number and year;
            // this path never opens a clinical-history view.
            string idVentana = "";

            if (esFactura)
                idVentana = MNMultipleForm.GetWindowIdExpedientes(contexto.numEmpresa, inumexp, iyear, MNMultipleForm.TipoVentana.Facturas);
            else
                idVentana = MNMultipleForm.GetWindowIdExpedientes(contexto.numEmpresa, inumexp, iyear, MNMultipleForm.TipoVentana.Historial);

            if (GestionVentanas.ComprobarVentanaAbierta(idVentana, false))
                return null;

            // editHistExpCerrado becomes the form's esEditable value, and esHistoriaClinica is
            // always false here.
            frmListaActuaciones formulario = new frmListaActuaciones(contexto, inumexp, iyear, editHistExpCerrado, datosActuacion, esFactura, false);
            formulario.MN_WINDOW_ID = idVentana;

            return formulario;
        }
        #endregion
        #region METODOS

        /// <summary>
        /// Obtiene la cuenta asociada a una actuación del historial
        /// </summary>
        private ICuenta obtenerICuentaDesdeHistorial(int id)
        {
            segexp actuacionExpediente = null;
            segcli actuacionCliente = null;
            clientes clienteActuacion = null;

            // Uses the stored number pair rather than a mode flag: both must be positive for
            // expediente mode, so client windows with iyear -1 or -3 take the else branch.
            if (inumexp > 0 && iyear > 0)
            {
                actuacionExpediente = ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, id, false);
                // The client is resolved from the expediente the actuación belongs to, not from
                // the form's own inumexp and iyear.
                clienteActuacion = ServicioClientes.buscarClientePorIdExpediente(instancia, numEmpresa, actuacionExpediente.inumexp, actuacionExpediente.iyear);
            }
            else
            {
                actuacionCliente = ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, id, true);
                // The client is looked up from the actuación's own icodcli rather than from the
                // form's stored code.
                clienteActuacion = ServicioClientes.buscarCliente(instancia, numEmpresa, actuacionCliente.icodcli, false);
            }

            // With no client found, no account is built and the caller receives null.
            if (clienteActuacion == null)
                return null;

            // Only one of actuacionCliente and actuacionExpediente is non-null, depending on the
            // branch taken above, and both go to the helper together with the client.
            return AuxFacturacion.GetCuencliFromSegcli(instancia, numEmpresa, configuracion, actuacionCliente, clienteActuacion, actuacionExpediente, false);
        }
        #endregion
        #region CONTROLES

        /// <summary>
        /// Container for designer-created components, kept so they can be disposed with the form.
        /// </summary>
        private IContainer components = null;
        private Panel pnlInferior;
        private DaltaVia_WinForms btnModificar;
        private DaltaVia_WinForms btnBajas;
        private MNSplitButton btnAltas;
        /// <summary>
        /// Host of the action buttons; it is handed to the mouse-options helper together with the
        /// four control names chosen in the constructor.
        /// </summary>
        private FlowLayoutPanel flowBotones;
        private DaltaVia_WinForms btnAdjuntos;
        private Panel pnlContenido;
        private DaltaVia_WinForms btnExcel;
        private ContextMenuStrip menuLexnet;
        private ToolStripMenuItem escritoDeTrámiteToolStripMenuItem;
        private ToolStripMenuItem iniciadorDeAsuntoToolStripMenuItem;
        private ToolStripMenuItem iniciadorDeEjecuciónToolStripMenuItem;
        private ToolStripMenuItem recursoDeQuejaToolStripMenuItem;
        private ToolStripMenuItem personaciónToolStripMenuItem;
        private ToolStripMenuItem defensaArt8002LECrToolStripMenuItem;
        private ToolStripMenuItem recursoDeCasaciónAlTSToolStripMenuItem;
        /// <summary>
        /// Drop-down of mail options; the lazily built "Con Plantilla y Adjuntos" item is inserted
        /// into it at runtime.
        /// </summary>
        private ContextMenuStrip menuOpcionesCorreo;
        private ToolStripMenuItem Nuevo;
        private ToolStripMenuItem mnuCorreoActuacion;
        /// <summary>
        /// Its name is the anchor key that decides where the template-with-attachments item is
        /// inserted.
        /// </summary>
        private ToolStripMenuItem mnuCorreoPlantilla;
        private MNSplitButton btnOpciones;
        /// <summary>
        /// Assigned as the grid's context menu of the list panel in non-invoicing windows.
        /// </summary>
        private ContextMenuStrip menuOpciones;
        /// <summary>
        /// Named as a mouse-option target; the per-type copy items below are its sub-entries.
        /// </summary>
        private ToolStripMenuItem menuCopiarActuaciones;
        private ToolStripMenuItem menuCopiarActuCliente;
        private ToolStripMenuItem menuCopiarActuPotencial;
        private ToolStripMenuItem menuCopiarActuTrabajador;
        private ToolStripMenuItem menuCopiarActuTercero;
        private ToolStripMenuItem menuCopiarActuAlumno;
        private ToolStripMenuItem menuCopiarActuPaciente;
        private ToolStripMenuItem menuCopiarActuCompania;
        private ToolStripMenuItem menuCopiarActuMutua;
        private ToolStripMenuItem menuCopiarActuProveedor;
        private ToolStripMenuItem menuCopiarActuMascotaOTutor;
        private ToolStripMenuItem menuCopiarActuVoluntario;
        private ToolStripMenuItem menuCopiarActuFinanciador;
        private ToolStripMenuItem menuCopiarActuTerceraEdad;
        private ToolStripMenuItem menuCopiarActuExpediente;
        /// <summary>
        /// Named as a mouse-option target; the per-type transfer items below are its sub-entries.
        /// </summary>
        private ToolStripMenuItem menuTraspasarActuaciones;
        private ToolStripMenuItem menuTraspasarActuCliente;
        private ToolStripMenuItem menuTraspasarActuPotencial;
        private ToolStripMenuItem menuTraspasarActuTrabajador;
        private ToolStripMenuItem menuTraspasarActuTercero;
        private ToolStripMenuItem menuTraspasarActuAlumno;
        private ToolStripMenuItem menuTraspasarActuPaciente;
        private ToolStripMenuItem menuTraspasarActuCompania;
        private ToolStripMenuItem menuTraspasarActuMutua;
        private ToolStripMenuItem menuTraspasarActuProveedor;
        private ToolStripMenuItem menuTraspasarActuMascotaOTutor;
        private ToolStripMenuItem menuTraspasarActuVoluntario;
        private ToolStripMenuItem menuTraspasarActuFinanciador;
        private ToolStripMenuItem menuTraspasarActuTerceraEdad;
        private ToolStripMenuItem menuTraspasarActuExpediente;
        private ContextMenuStrip menuZalvaZa;
        private MNSplitButton btnComprobarMN;
        private ToolStripMenuItem menuNotifNuevo;
        private ToolStripMenuItem menuNotifAdjFicha;
        private ToolStripMenuItem menuNotifAdjActu;
        private ToolStripSeparator separador21;
        private ToolStripMenuItem menuTrasAdjFicha;
        private ToolStripMenuItem menuTrasAdjActu;
        private System.Windows.Forms.ToolTip ToolTip;
        private MNSplitButton btnLexnet;
        private FlowLayoutPanel pnlOpciones;
        private PictureBox btnSeleccionMultiple;
        private PictureBox btnSeleccionSimple;
        private PictureBox btnActualizar;
        /// <summary>
        /// Embedded list of actuaciones whose SelectionChanged event the constructor subscribes to
        /// and whose edit and view flags it sets.
        /// </summary>
        private pnlListaActuaciones pnlListaActuaciones;
        private PictureBox btnVistaNotas;
        private FlowLayoutPanel flowPanelSalir;
        private DaltaVia btnSalir;
        private PictureBox btnConfiguracion;
        private ContextMenuStrip mnuConfiguracion;
        private AutoHideContainer hideContainerBottom;
        /// <summary>
        /// Named as a mouse-option target in the non-invoicing constructor branch.
        /// </summary>
        private MNSplitButton btnImprimir;
        /// <summary>
        /// Named as a mouse-option target in the non-invoicing constructor branch.
        /// </summary>
        private MNSplitButton btnEnviarCorreo;
        private ToolStripMenuItem mnuAsignaColor;
        private ToolStripSeparator separadorColor;
        private ToolStripSeparator separadorEconomico;
        private ToolStripSeparator separadorTraspasar;
        private ToolStripMenuItem menuDepurar;
        private ToolStripMenuItem cambiarUsuarioDeActuacionesSeleccionadasToolStripMenuItem;
        private ToolStripMenuItem mnuActualizarCampo;
        private ToolStripMenuItem aOtraFechaToolStripMenuItem;
        private ContextMenuStrip menuOpcionesAltas;
        private ToolStripMenuItem mnuAltaRapida;
        private ToolStripMenuItem mnuAltaCompleta;
        private ContextMenuStrip menuOpcionesImprimir;
        private ToolStripMenuItem mnuImprimirWord;
        private ToolStripMenuItem mnuImprimirPdf;
        private ToolStripMenuItem mnuPdfWacom;
        private ToolStripMenuItem mnuIrA;
        private ToolStripMenuItem mnuIrADocManager;
        private ToolStripMenuItem mnuIrAEconomico;
        private ToolStripSeparator separadorEnvioMensajes;
        private ToolStripMenuItem menuEnviarMensaje;
        private ToolStripMenuItem mnuRealizar;
        private ToolStripSeparator separadorRealizar;
        private ToolStripMenuItem mnuAsociarABono;
        private ToolStripMenuItem mnuMoverPeriodicas;
        private ToolStripSeparator toolStripSeparator2;
        private PictureBox btnVistaListaNotas;
        private PictureBox btnVistaGridNotas;
        private DaltaVia_WinForms btnDocumentos;
        private ToolStripMenuItem configuraciToolStripMenuItem;
        private ToolStripMenuItem mnuConfigGenerales;
        private ToolStripMenuItem mnuAccionDefecto;
        private ToolStripMenuItem favoritosToolStripMenuItem;
        private ToolStripMenuItem mnuOpcionesRaton;
        private ToolStripMenuItem configuracionesInicialesToolStripMenuItem;
        private ToolStripMenuItem mnuTiposActuaciones;
        private ToolStripMenuItem mnuActuaciones;
        private ToolStripMenuItem mnuPlantillas;
        private ToolStripMenuItem mnuSeleccionarCampos;
        private ToolStripMenuItem mnuConfigRapidaOld;
        private ToolStripMenuItem mnuConfigCompletaOld;
        private ToolStripMenuItem mnuPlantillasWord;
        private ToolStripMenuItem mnuPlantillasCorreo;
        private ToolStripMenuItem mnuPlantillasValoracion;
        private ToolStripMenuItem mnuPlantillasMailAccept;
        private ToolStripMenuItem mnuPlantillasWhatsapp;
        private DaltaVia_WinForms btnLinks;
        private ToolStripMenuItem mnuSeguimientoProcesal;
        private ToolStripMenuItem mnuMensajeInterno;
        private ToolStripMenuItem añadirAlumnoToolStripMenuItem;
        private ToolStripMenuItem eliminarAlumnoToolStripMenuItem;
        private Panel pnlSeparador;
        private MNPanel pnlBotoneraSuperior;
        private MNFlowLayoutPanel pnlBotones;
        private DaltaVia_WinForms btnAceptar;
        private ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// Configuration drop-down with the two import-mode items that follow.
        /// </summary>
        private ContextMenuStrip mnuConfiguracionFactura;
        private ToolStripMenuItem mnuImportarPorBI;
        private ToolStripMenuItem mnuImportarPorTotal;
        private ToolStripMenuItem mnuMarcarLeido;
        private ToolStripSeparator sepMarcarLeido;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuVideollamada;
        private ToolStripMenuItem mnuVideoZoom;
        private ToolStripMenuItem botónActuaciónToolStripMenuItem;
        private ToolStripMenuItem mnuConfigRapida;
        private ToolStripMenuItem mnuConfigCompleta;
        private ToolStripMenuItem pestañasPorTipoDeActuaciónToolStripMenuItem;
        private ToolStripMenuItem mnuHistorialUnico;
        private ToolStripMenuItem mnuHistorialAgrupado;
        private ToolStripMenuItem predefinidosToolStripMenuItem;
        private ToolStripMenuItem actuacionesToolStripMenuItem;
        private ToolStripMenuItem actuacionesToolStripMenuItem1;
        private ToolStripMenuItem tiposDeActuaciónToolStripMenuItem;
        private ToolStripMenuItem configuracionesDeSupervisorToolStripMenuItem;
        private ToolStripMenuItem configuracionesGeneralesToolStripMenuItem;
        private ToolStripMenuItem plantillasToolStripMenuItem;
        private ToolStripMenuItem plantillasDeWordToolStripMenuItem;
        private ToolStripMenuItem plantillasCorreoToolStripMenuItem;
        private ToolStripMenuItem plantillasValoraciónToolStripMenuItem;
        private ToolStripMenuItem plantillasMailAcceptToolStripMenuItem;
        private ToolStripMenuItem plantillasWhatsAppToolStripMenuItem;
        private ToolStripMenuItem botónDerechoToolStripMenuItem;
        private DaltaVia_WinForms btnAltasSimple;
        private ToolStripMenuItem mnuListadoPersonalizado;
        private ToolStripMenuItem mnuListadoPersonalizadoWord;
        private ToolStripMenuItem mnuListadoPersonalizadoPDF;
        private DaltaVia_WinForms btnCancelar;
        private ToolStripMenuItem mnuCorreoAdjuntos;
        private ToolStripMenuItem mnuCorreoAdjuntosNuevo;
        private ToolStripMenuItem mnuCorreoAdjuntosConPlantilla;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator separadorMNAccept;
        private ToolStripMenuItem mnuMNAcceptCorreo;
        private ToolStripMenuItem mnuAcceptCorreo;
        private ToolStripMenuItem mnuAcceptAdjuntos;
        private ContextMenuStrip mnuWhatsApp;
        private ToolStripMenuItem mnuWhatsAppNuevo;
        private ToolStripMenuItem mnuWhatsAppConPlantilla;
        private ToolStripSeparator separadorMNAccetpWpp;
        private ToolStripMenuItem mnuMNAcceptWhasApp;
        private ToolStripMenuItem mnuAcceptWhatsAppAdjuntos;
        private ToolStripMenuItem mnuAcceptWhatsApp;
        private MNSplitButton btnWhatsapp;
        private ToolStripSeparator mnuSeparadorAtajosRpa;
        private ToolStripMenuItem mnuAtajosRpa;
        private ToolStripMenuItem mnuNivelesSeguridad;
        /// <summary>
        /// Last designer field; every control above is created in InitializeComponent.
        /// </summary>
        private ToolStripMenuItem mnuConfigurarNiveles;
        #endregion
    }
}
