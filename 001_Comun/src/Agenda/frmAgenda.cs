/*
 * Holds the state and setup of the agenda window, which is built around a DevExpress scheduler
 * panel (scpAgenda), a date navigator and a panel for picking users. The constructor builds the
 * controls and then calls Inicializar. Inicializar links the list and availability panels to the
 * scheduler, applies settings read from the registry and the shared configuration, and sets up the
 * user tree. When the user tree asks for a reload, cargarDatosUsuarios first filters the scheduler
 * by the chosen resources and then reloads the scale, data and list view, and the availability
 * data when that panel is shown. Many of the helpers read shared values from AppContext on every
 * call instead of keeping their own copy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.OpcionesRaton;
using Controles.IxraLix;
using Comun.AppContext;
using DevExpress.XtraScheduler;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;
using Modelo;
using Modelo.Servicios;
using System.Threading;
using DevExpress.XtraCharts;
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors.Controls;
using Modelo.Factorias;
using Modelo.Servicios.ServicioEstadosCita;
using DevExpress.Data.Filtering;
using DevExpress.XtraTab;
using Comun.Clientes.Pestañas;
using Comun.Expedientes.Pestañas;
using Modelo.Agenda.Auxiliar;
using QRCoder.Extensions;
using DevExpress.XtraPrinting.HtmlExport;

namespace Comun.Agenda
{
    using static Modelo.Factorias.Servicios;
    public partial class frmAgenda : MNMainForm
    {
        #region Propiedades        
        /// <summary>
        /// These properties read AppContext again on every access and store nothing, so a change
        /// made elsewhere to the shared context, instance, company, operator or configuration is
        /// seen at once.
        /// </summary>
        private Modelo.Contexto.ContextoUsu contexto { get { return Comun.AppContext.AppContext.ContextoUsu; } }
        private string Instancia { get { return AppContext.AppContext.instancia; } }
        private int NumEmpresa { get { return AppContext.AppContext.numEmpresa; } }
        private Operador Operador { get { return AppContext.AppContext.operador; } }
        private config Configuracion { get { return AppContext.AppContext.configuracion; } }
        private DataTable _datos;
        private DataTable _datosVistaLista;
        /// <summary>
        /// Availability rows for the selected resources; cargarDatosUsuarios passes this table to
        /// the date navigator's cell style provider.
        /// </summary>
        private DataTable _datosVistaDisponibilidad;
        private DataTable _datosMorosos;
        private GestorPestañas _gestorPestañasCitaActual;
        private Comun.OpcionesRaton.OpcionesRaton _opcionesRaton;
        /// <summary>
        /// Null or empty means no company list was chosen; the Empresas property then falls back to
        /// the current company alone.
        /// </summary>
        private int[] _empresas;
        private readonly Panel PNL_DUMMY_BLANCO = new Panel { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, BackColor = Color.White };
        public bool _cargada = false;
        /// <summary>
        /// Both bounds start at the moment the form is built, so before any change the range covers
        /// only the current instant.
        /// </summary>
        private DateTime? _fechaDesde = DateTime.Now;
        private DateTime? _fechaHasta = DateTime.Now;
        /// <summary>
        /// Starts in calendar view; the TipoVista property below reads and writes this field with
        /// no other logic.
        /// </summary>
        private frmAgenda.TipoVistaAgenda _TipoVista = frmAgenda.TipoVistaAgenda.Calendario;
        private frmAgenda.TipoVistaAgenda TipoVista
        {
            get { return _TipoVista; }
            set { _TipoVista = value; }
        }
        private bool _calendariosVisible = false;
        private bool _inicializando = true;
        private bool filtroCambiadoDesdeCalendario = false;
        private List<Modelo.Notas.NotaMN> _listaNotasMN = null;
        private ServicioEstadosCita.TipoTablaEstados? _ultimoTipoTablaEstadoCita = null;
        private bool _actualizando = false;
        /// <summary>
        /// Filled by CargarHorarioLaboral with the working hours of every selected resource and
        /// passed to the date navigator's cell style provider.
        /// </summary>
        private List<AuxHorario> _listaHorarios = null;
        private string _idActSeleccionadaVistaLista = null;
        private System.ComponentModel.IContainer components = null;
        private Comun.Historial.pnlListaActuaciones _pnlListaActuacionesCliente = null;
        private Comun.Historial.pnlListaActuaciones _pnlListaActuacionesExpediente = null;
        private Comun.Expedientes.Pestañas.pnlPestañaDocumentacion _pnlPestañaDocumentacion = null;
        private Comun.Clientes.Pestañas.pnlPestañaPerfil _pnlPestañaPerfil = null;
        private Comun.Pestañas.pnlPestañaNotas _pnlPestañaNotas1 = null;
        private Comun.Pestañas.pnlPestañaNotas _pnlPestañaNotas2 = null;
        private Comun.Pestañas.pnlPestañaNotas _pnlPestañaNotas3 = null;
        private Comun.Pestañas.pnlPestañaNotas _pnlPestañaNotas4 = null;
        private Comun.Pestañas.pnlPestañaNotas _pnlPestañaNotas5 = null;
        private Comun.Pestañas.pnlPestañaNotas _pnlPestañaNotas6 = null;
        private Comun.Historial.pnlListaActuaciones _pnlListaActuacionesAtrasadas = null;
        /// <summary>
        /// Built lazily on first access and reused after that. It reads the Name of several menu
        /// items and buttons, so it must not be read before those controls exist; Inicializar first
        /// reads it after InitializeComponent has run.
        /// </summary>
        private Comun.OpcionesRaton.OpcionesRaton OpcionesDisponiblesRaton
        {
            get
            {
                if (_opcionesRaton == null)
                {
                    // Names of the menu items that count as actions, such as full or quick add,
                    // delete and mark as done; the next array lists navigation and messaging
                    // entries.
                    string[] opcionesAcciones = new string[] { mnuAltaCompleta.Name, mnuAltaRapida.Name, btnBaja.Name, mnuOpcionesRealizar.Name, mnuAltaPropiaRapida.Name };
                    string[] opcionesMenu = new string[] { btnCorreo.Name, mnuOpcionesIrA.Name, btnWhatsapp.Name };
                    _opcionesRaton = new Comun.OpcionesRaton.OpcionesRaton(flpBotones, Instancia, NumEmpresa, IdPaneles.frmAgenda, opcionesMenu, opcionesAcciones);
                }
                return _opcionesRaton;
            }
        }
        /// <summary>
        /// Always returns at least one company: for example, with _empresas null or {} and
        /// NumEmpresa 4 it returns {4}, and with _empresas {2,4} it returns that array itself.
        /// </summary>
        private int[] Empresas
        {
            get
            {
                if (_empresas == null || _empresas.Length == 0) return new int[] { NumEmpresa };
                return _empresas;
            }
        }
        /// <summary>
        /// Reads the registry on every access. A missing or empty MostrarCalendarios value counts
        /// as true, so calendars are shown by default; any other value is passed to leerBool.
        /// </summary>
        private bool TieneFiltroCalendarios
        {
            get
            {
                string filtroClave = Modelo.Configuracion.Registro.leerClave(CLAVE_FILTROS, "MostrarCalendarios");
                if (string.IsNullOrEmpty(filtroClave)) return true;

                return Modelo.Configuracion.Registro.leerBool(CLAVE_FILTROS, "MostrarCalendarios");
            }
        }
        private List<DevExpress.XtraEditors.Controls.DateRange> DiasSeleccionadosCalendario { get; set; }
        #endregion
        #region Constantes
        private readonly int IDTIPO_GESTOR = 1;
        private readonly Color COLOR_MN = Color.FromArgb(145, 210, 60);
        /// <summary>
        /// Registry subkeys under the agenda settings; the verbatim strings keep the single
        /// backslash that separates the levels.
        /// </summary>
        private const string CLAVE_FILTROS = @"Agenda\Filtros";
        private const string FILTRO_EMPRESA = "Empresa";
        private const string CLAVE_SPLITTER_CALENDARIOS = @"Agenda\SplitterCalendarios";
        private const string CLAVE_SPLITTER_PESTAÑAS = @"Agenda\SplitterPestañas";
        private const string CLAVE_VISTA = @"Agenda\Vistas";
        #endregion

        /// <summary>
        /// InitializeComponent must run first, because Inicializar sets properties on controls that
        /// exist only after it.
        /// </summary>
        public frmAgenda()
        {
            InitializeComponent();
            Inicializar();
        }

        /// <summary>
        /// Order matters here: the list and availability panels get their scheduler reference and
        /// the scheduler gets its menus before the saved settings are applied, and the user tree
        /// comes last because it loads with the scheduler's current resource selection.
        /// </summary>
        private void Inicializar()
        {
            // Both list-style panels keep a reference to the same scheduler, so they work with its
            // resource selection.
            pnlListaActuaciones.scpAgenda = scpAgenda;
            pnlVistaDisponibilidad.scpAgenda = scpAgenda;
            btnActualizar.Image = Properties.Resources.refrescar;
            btnConfiguracion.Image = Properties.Resources.configuración;
            btnCalendarios.Image = Properties.Resources.btnagenda;
            scpAgenda.MenuContextual = menuOpciones;
            scpAgenda.OpcionesDisponiblesRaton = OpcionesDisponiblesRaton;
            mnSplitCalendarios.ClaveRegistro = CLAVE_SPLITTER_CALENDARIOS;
            mnSplitPestañas.ClaveRegistro = CLAVE_SPLITTER_PESTAÑAS;
            CargarListaSkins();
            CargarEscala();
            // Passes in the current global default; MarcarCheckActuacion writes that value back
            // and syncs the two menu checks to it.
            MarcarCheckActuacion(AppContext.AppContext.ActuacionCompletaPorDefecto);
            MarcarCheckIntervalo();
            MarcarOpcionPosicion();
            MarcarAccionDobleClick();
            MarcarTipoAgrupacion();
            MarcarOpcionBotonera();
            MarcarModuloEstadosCita();
            ConfigurarOpcionesPanelInformativo();
            ConfiguracionOpcionesAvanzadas();
            CargarVisibilidadBotones();
            // The comparison ignores case, so "True" or "TRUE" pins the user panel open, while any
            // other value hides it.
            cargarArbolUsuarios(Modelo.Configuracion.Registro.leerClave("SeleccionUsuarios", "AnclarPanelUsuarios").ToLower() == "true");
            Controles.AuxContextMenuStrip.DesplegarMenuItemIzquierda(menuConfiguracion.Items);
        }

        /// <summary>
        /// Hidden: the date navigator is moved into the calendars splitter's Panel2 and the user
        /// splitter is hidden. Visible: the user splitter is shown with its divider at
        /// splitterDistance (100 by default), the navigator moves into its Panel1, and the tree is
        /// started with the user context and loaded with the scheduler's selected resources.
        /// </summary>
        private void cargarArbolUsuarios(bool visible, int splitterDistance = 100)
        {
            if (!visible)
            {
                mnSplitCalendarioUsuarios.Visible = false;
                dateNavigator.Parent = mnSplitCalendarios.Panel2;
            }
            else
            {
                mnSplitCalendarioUsuarios.Visible = true;
                mnSplitCalendarioUsuarios.SplitterDistance = splitterDistance;
                dateNavigator.Parent = mnSplitCalendarioUsuarios.Panel1;
                pnlTreeListUsuarios.inicializar(AppContext.AppContext.ContextoUsu);
                // Each call with visible true adds one more subscription, and a reload then runs
                // cargarDatosUsuarios once for each subscription added.
                pnlTreeListUsuarios.RecargarDatos += cargarDatosUsuarios;
                pnlTreeListUsuarios.cargarDatos(scpAgenda.ListaRecursosSeleccionados);
            }
        }

        /// <summary>
        /// Handler for the tree's reload event. The scheduler is filtered by the chosen users
        /// first, so the calls after it (scale, data, list filter, working hours, availability) all
        /// see the new resource selection.
        /// </summary>
        private void cargarDatosUsuarios(object sender, List<int> listaCodsubUsu)
        {
            scpAgenda.FiltrarPorRecurso(pnlTreeListUsuarios.Datos, listaCodsubUsu);
            CargarEscala();
            CargarDatos(true, false);
            FiltrarDatosVistaLista(false);
            // The availability data, working hours and navigator colouring are refreshed only
            // while the availability panel is on screen.
            if (pnlVistaDisponibilidad.Visible)
            {
                CargarHorarioLaboral();
                CargarDatosDisponibilidad(false);
                FiltrarDatosVistaDisponibilidad(false);
                if (pnlVistaDisponibilidad.Visible) agregarFiltroDisponibilidad();
                // The provider is cleared and then replaced by a new one built from the refreshed
                // availability table, the total from obtenerTotalDisponibilidad and the
                // _listaHorarios just filled by CargarHorarioLaboral.
                dateNavigator.CellStyleProvider = null;
                dateNavigator.CellStyleProvider = new CustomCellStyleProvider(dateNavigator, _datosVistaDisponibilidad, obtenerTotalDisponibilidad(), _listaHorarios);
            }
        }

        /// <summary>
        /// Makes one service call for each selected resource and adds up totalcitas over all of
        /// that resource's availability rows. For example, one resource with rows of 3 and 5 and
        /// another with a single row of 4 give 12. With no resources selected the result is 0.
        /// </summary>
        private int obtenerTotalDisponibilidad()
        {
            int total = 0;
            foreach (int codsubusu in scpAgenda.ListaRecursosSeleccionados)
            {
                List<disponibilidadUsuarios> disponibilidad = Modelo.Factorias.Servicios.ServicioDisponibilidadUsuarios.obtenerListadoDisponibilidad(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, codsubusu);
                total += disponibilidad.Sum(x => x.totalcitas);
            }
            return total;
        }

        /// <summary>
        /// Replaces the list rather than adding to it, so resources that are no longer selected
        /// drop out. There is one service call per selected resource, and each passes the
        /// configuration's bverhorariolab flag.
        /// </summary>
        private void CargarHorarioLaboral()
        {
            _listaHorarios = new List<AuxHorario>();
            foreach (int codsubusu in scpAgenda.ListaRecursosSeleccionados)
            {
                List<AuxHorario> horarios = Modelo.Factorias.Servicios.ServicioTurnos.obtenerListaHorarioLaboral(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, AppContext.AppContext.configuracion.bverhorariolab, codsubusu, true);
                // A resource with no working hours adds nothing.
                if (horarios.Count > 0) _listaHorarios.AddRange(horarios);
            }
        }

        /// <summary>
        /// Stopping first means calling this again restarts the timer with the current setting. A
        /// null value or one of zero or less leaves the timer stopped.
        /// </summary>
        private void IniciarTimerActualizador()
        {
            tiempoActualizacion.Stop();
            if (AppContext.AppContext.TiempoActualizarAgenda.valor.HasValue && AppContext.AppContext.TiempoActualizarAgenda.valor > 0)
            {
                // Converts minutes to milliseconds: 5 gives 5 * 60 * 1000 = 300000. The product is
                // an int, so values above 35791 minutes overflow it.
                tiempoActualizacion.Interval = AppContext.AppContext.TiempoActualizarAgenda.valor.Value * 60 * 1000;
                tiempoActualizacion.Start();
            }
        }

        /// <summary>
        /// A configuration flag equal to 1 shows its button or menu item. The pending-payment item
        /// also needs bMostrarCobroPendienteAgenda, so it can only be visible when the pay button
        /// is.
        /// </summary>
        private void CargarVisibilidadBotones()
        {
            btnCobrar.Visible = Configuracion.bverbtncobraractu == 1;
            mnuCobroPendiente.Visible = Configuracion.bverbtncobraractu == 1 && Configuracion.bMostrarCobroPendienteAgenda;
            cobrarAAseguradoraToolStripMenuItem.Visible = Configuracion.bvermutua == 1;
            tratamientoToolStripMenuItem.Visible = Configuracion.bverodontograma == 1;
            mnuCobrarTratamientos.Visible = Configuracion.bverodontograma == 1;
            mnuAgruparAula.Visible = Configuracion.bPermitirAgruparPorAula;
            // The grouping item's caption comes from the configured label for classrooms rather
            // than fixed text.
            mnuAgruparAula.Text = Modelo.Configuracion.EtiquetasIni.EtiqAula(false);
            // The online-appointment settings item appears only when online booking is enabled and
            // its origin is Actuacion (history actions).
            Modelo.Cita_Online.ConfigCitaOnline configCitaOnline = new Modelo.Cita_Online.ConfigCitaOnline(Instancia);
            mnuConfCitaOnline.Visible = configCitaOnline.Habilitar && configCitaOnline.Origen == Modelo.Cita_Online.ConfigCitaOnline.OrigenCita.Actuacion;
        }

        /// <summary>
        /// Updates the global default first, so later actions use it, and then keeps the two menu
        /// items mutually exclusive, with exactly one of them checked.
        /// </summary>
        private void MarcarCheckActuacion(bool accion)
        {
            AppContext.AppContext.ActuacionCompletaPorDefecto = accion;
            if (accion)
            {
                mnuAccionDefectoCompleta.Checked = true;
                mnuAccionDefectoRapida.Checked = false;
            }
            else
            {
                mnuAccionDefectoRapida.Checked = true;
                mnuAccionDefectoCompleta.Checked = false;
            }
        }

        /// <summary>
        /// Keeps the current company in the saved company filter. A saved value with no comma is
        /// overwritten by the current company. A comma list that lacks it gets it appended.
        /// Examples with current company 5: "3" becomes "5", "1,3" becomes "1,3,5", and "1,5" stays
        /// as it is.
        /// </summary>
        private void numEmpresaSeleccionada()
        {
            string empresas = Modelo.Configuracion.Registro.leerClave(CLAVE_FILTROS, FILTRO_EMPRESA);
            if (!empresas.Contains(","))
                Modelo.Configuracion.Registro.modificarClave(CLAVE_FILTROS, FILTRO_EMPRESA, AppContext.AppContext.numEmpresa);
            else if (!empresas.Split(',').Contains(AppContext.AppContext.numEmpresa.ToString()))
                Modelo.Configuracion.Registro.modificarClave(CLAVE_FILTROS, FILTRO_EMPRESA, empresas + "," + AppContext.AppContext.numEmpresa);
        }

        /// <summary>
        /// The fields from here on hold the form's controls and menu items. Inicializar and the
        /// methods above read them, so they must be assigned before Inicializar runs.
        /// </summary>
        private pnlFiltroMultiple pnlFiltroMultiple;
        private MNFlowLayoutPanel flpBotones;
        private MNSplitButton btnAlta;
        private DaltaVia_WinForms btnBaja;
        private DaltaVia_WinForms btnModificar;
        private Controles.IxraLix.MNPanel pnlBotonera;
        private Controles.IxraLix.MNPanel pnlBotonSalir;
        private DaltaVia_WinForms btnSalir;
        private Controles.IxraLix.MNPanel pnlSuperior;
        private Controles.IxraLix.MNPanel pnlAgenda;
        private MNFlowLayoutPanel pnlOpciones;
        private Controles.IxraLix.MNPanel pnlFiltros;
        private System.Windows.Forms.PictureBox btnConfiguracion;
        private System.Windows.Forms.PictureBox btnActualizar;
        private System.Windows.Forms.ContextMenuStrip menuCorreo;
        private System.Windows.Forms.ToolStripMenuItem mnuCorreoNuevo;
        private System.Windows.Forms.ToolStripMenuItem mnuCorreoConPlantilla;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private MNSplitButton btnCorreo;
        private MNSplitButton btnOpciones;
        private System.Windows.Forms.ContextMenuStrip menuOpciones;
        private System.Windows.Forms.ToolStripMenuItem mnuOpcionesIrA;
        private System.Windows.Forms.ToolStripMenuItem mnuIrAFicha;
        private System.Windows.Forms.ToolStripMenuItem mnuIrAHistorial;
        private System.Windows.Forms.ToolStripMenuItem mnuIrADocManager;
        private System.Windows.Forms.ToolStripMenuItem mnuIrAEconomico;
        private System.Windows.Forms.ToolStripSeparator mnuSeparadorIrA;
        private System.Windows.Forms.ToolStripMenuItem mnuOpcionesAsignarColor;
        private System.Windows.Forms.ToolStripSeparator mnuSeparadorAsignarColor;
        private System.Windows.Forms.ToolStripMenuItem mnuCopiar;
        private System.Windows.Forms.ToolStripSeparator mnuSeparadorReservarHueco;
        private System.Windows.Forms.ToolStripMenuItem mnuReservarHueco;
        private System.Windows.Forms.ToolStripMenuItem mnuPegar;
        private System.Windows.Forms.ToolStripMenuItem mnuCortar;
        private System.Windows.Forms.ToolStripMenuItem mnuOpcionesRealizar;
        private System.Windows.Forms.ToolStripSeparator mnuSeparadorRealizar;
        private System.Windows.Forms.ToolStripSeparator mnuSeparadorPegar;
        private System.Windows.Forms.ToolStripMenuItem mnuOpcionesEnviarSMS;
        private System.Windows.Forms.ToolStripMenuItem mnuIrAOdontograma;
        private System.Windows.Forms.ContextMenuStrip menuAlta;
        private System.Windows.Forms.ToolStripMenuItem mnuAltaRapida;
        private System.Windows.Forms.ToolStripMenuItem mnuAltaCompleta;
        private System.Windows.Forms.ContextMenuStrip menuConfiguracion;
        private System.Windows.Forms.ToolStripMenuItem mnuConfigIniciales;
        private System.Windows.Forms.ToolStripMenuItem mnuSkins;
        private System.Windows.Forms.ToolStripMenuItem mnuConfigFavoritos;
        private System.Windows.Forms.ToolStripMenuItem mnuOpcionesRaton;
        private System.Windows.Forms.ToolStripMenuItem mnuConfigAvanzadas;
        private System.Windows.Forms.ToolStripMenuItem mnuConfigGenerales;
        private System.Windows.Forms.ToolStripMenuItem mnuHorario;
        private System.Windows.Forms.ToolStripMenuItem mnuHorarioGeneral;
        private System.Windows.Forms.ToolStripMenuItem mnuHorarioTrabajador;
        private System.Windows.Forms.ToolStripMenuItem mnuPanelInformativo;
        private System.Windows.Forms.ToolStripMenuItem mnuPanelPosicion;
        private System.Windows.Forms.ToolStripMenuItem mnuPosicionEmergente;
        private System.Windows.Forms.ToolStripMenuItem mnuPosicionFijo;
        private System.Windows.Forms.ToolStripMenuItem mnuFijoArriba;
        private System.Windows.Forms.ToolStripMenuItem mnuFijoAbajo;
        private System.Windows.Forms.ToolStripMenuItem mnuPersonalizarInformacion;
        private System.Windows.Forms.ToolStripMenuItem mnuSeleccionarEmpresa;
        /// <summary>
        /// The scheduler at the centre of the form. It holds the resource selection that the user
        /// tree, availability totals and working hours all read, and it uses menuOpciones as its
        /// context menu.
        /// </summary>
        private SchedulerControlPanel scpAgenda;
        private Controles.IxraLix.MNPanel pnlCalendarios;
        private System.Windows.Forms.PictureBox btnCalendarios;
        private MNSplitContainer mnSplitCalendarios;
        /// <summary>
        /// Moved by cargarArbolUsuarios between the calendars splitter and the user splitter,
        /// depending on whether the user panel is pinned.
        /// </summary>
        private DevExpress.XtraScheduler.DateNavigator dateNavigator;
        private Controles.IxraLix.MNPanel pnlFiltroUsuarios;
        private System.Windows.Forms.PictureBox btnUsuarios;
        private System.Windows.Forms.PictureBox btnVistaLista;
        private System.Windows.Forms.PictureBox btnVistaAgenda;
        private System.Windows.Forms.PictureBox btnVistaPestañas;
        private Comun.Historial.pnlListaActuaciones pnlListaActuaciones;
        private MNSplitButton btnImrimir;
        private System.Windows.Forms.ToolStripMenuItem mnuImprimirVista;
        private System.Windows.Forms.ToolStripMenuItem mnuImprimirListado;
        private System.Windows.Forms.ContextMenuStrip mnuImprimir;
        private MNSplitContainer mnSplitPestañas;
        private MNTabControl tabPestañas;
        private DevExpress.XtraTab.XtraTabPage tabAdjuntos;
        private XtraTabWithButtons.XtraTabPageDescendant tabHistorialCliente;
        private XtraTabWithButtons.XtraTabPageDescendant tabHistorialExpediente;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Parent of the two default-action items that MarcarCheckActuacion keeps mutually
        /// exclusive.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuConfigAccionDefectoActuacion;
        private System.Windows.Forms.ToolStripMenuItem mnuAccionDefectoRapida;
        private System.Windows.Forms.ToolStripMenuItem mnuAccionDefectoCompleta;
        private DaltaVia_WinForms btnAdjuntos;
        private DaltaVia_WinForms btnExcel;
        private System.Windows.Forms.ToolStripMenuItem mnuAltaPropiaRapida;
        private MNSplitButton btnCobrar;
        private System.Windows.Forms.ContextMenuStrip menuCobrar;
        private System.Windows.Forms.ToolStripMenuItem mnuCobrar;
        private System.Windows.Forms.ToolStripMenuItem mnuFacturar;
        private System.Windows.Forms.ToolStripMenuItem mnuPersonalizarExpedientes;
        private System.Windows.Forms.ToolStripMenuItem mnuPersonalizarBases;
        private pnlFiltroColor panelFiltroColor;
        private System.Windows.Forms.ToolStripMenuItem mnuIntervaloMinutos;
        private System.Windows.Forms.ToolStripMenuItem mnuIntervalo60Min;
        private System.Windows.Forms.ToolStripMenuItem mnuIntervalo30Min;
        private System.Windows.Forms.ToolStripMenuItem mnuIntervalo15Min;
        private System.Windows.Forms.ToolStripMenuItem mnuIntervalo10Min;
        private System.Windows.Forms.ToolStripMenuItem mnuIntervalo6Min;
        private System.Windows.Forms.ToolStripMenuItem mnuIntervalo5Min;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem traspasarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tratamientoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuConfigDobleClick;
        private System.Windows.Forms.ToolStripMenuItem mnuConfigDobleClickActuacion;
        private System.Windows.Forms.ToolStripMenuItem mnuConfigDobleClickActuacionPropia;
        private System.Windows.Forms.ToolStripMenuItem mnuConfigDobleClickTratamiento;
        private System.Windows.Forms.ToolStripMenuItem wordToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pDFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wacomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wordToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem pDFToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem wacomToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuConfigSync;
        private System.Windows.Forms.ToolStripMenuItem mnuConfigSyncGoogleCalendar;
        private System.Windows.Forms.ToolStripMenuItem officeOutlookToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuNivelesPrivacidad;
        private System.Windows.Forms.ToolStripMenuItem mnuConfigNiveles;
        private System.Windows.Forms.ToolStripMenuItem mnuCorreoActuacion;
        private System.Windows.Forms.ToolStripSeparator separadorMNAccept;
        private XtraTabWithButtons.XtraTabPageDescendant tabDatosGenerales;
        private XtraTabWithButtons.XtraTabPageDescendant tabPerfil;
        private System.Windows.Forms.PictureBox btnVistaListadoPestañas;
        private System.Windows.Forms.ToolStripMenuItem mnuAgruparPor;
        private System.Windows.Forms.ToolStripMenuItem mnuAgruparNinguno;
        private System.Windows.Forms.ToolStripMenuItem mnuAgruparUsuario;
        private System.Windows.Forms.ToolStripMenuItem mnuAgruparFecha;
        private System.Windows.Forms.ToolStripSeparator separadorImpTickets2;
        private System.Windows.Forms.ToolStripMenuItem mnuImprimirTicket;
        private System.Windows.Forms.ToolStripSeparator separadorImpTickets1;
        private XtraTabWithButtons.XtraTabPageDescendant tabNotas1;
        private XtraTabWithButtons.XtraTabPageDescendant tabNotas2;
        private XtraTabWithButtons.XtraTabPageDescendant tabNotas3;
        private XtraTabWithButtons.XtraTabPageDescendant tabNotas4;
        private XtraTabWithButtons.XtraTabPageDescendant tabNotas5;
        private XtraTabWithButtons.XtraTabPageDescendant tabNotas6;
        private System.Windows.Forms.ToolStripMenuItem mnuAsociarABono;
        private System.Windows.Forms.ToolStripSeparator mnuSeparadorAsociarABono;
        private Controles.IxraLix.MNPanel pnlBotoneraSuperior;
        private MNFlowLayoutPanel pnlBotones;
        private System.Windows.Forms.ToolStripMenuItem mnuPosicionBotonera;
        private System.Windows.Forms.ToolStripMenuItem mnuBotoneraArriba;
        private System.Windows.Forms.ToolStripMenuItem mnuBotoneraAbajo;
        private System.Windows.Forms.ToolStripMenuItem mnuMensajeInterno;
        private System.Windows.Forms.ToolStripMenuItem cobrarAAseguradoraToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuMoverActuaciones;
        private System.Windows.Forms.ToolStripMenuItem mnuCambiarEstado;
        private System.Windows.Forms.ToolStripSeparator separadorCambiarEstado;
        private System.Windows.Forms.ToolStripMenuItem mnuMostrarEstadosCita;
        private MNSplitButton btnWhatsapp;
        private System.Windows.Forms.ContextMenuStrip menuWhatsapp;
        private System.Windows.Forms.ToolStripMenuItem mnuAgruparAula;
        private System.Windows.Forms.PictureBox btnAulas;
        /// <summary>
        /// Started only by IniciarTimerActualizador, with its interval taken from the configured
        /// refresh time in minutes.
        /// </summary>
        private System.Windows.Forms.Timer tiempoActualizacion;
        /// <summary>
        /// Shown only when online booking is enabled with origin Actuacion; see
        /// CargarVisibilidadBotones.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuConfCitaOnline;
        private System.Windows.Forms.ToolStripMenuItem mnuCobrarConFactura;
        private System.Windows.Forms.ToolStripMenuItem mnuFacturarPorBI;
        private System.Windows.Forms.ToolStripMenuItem mnuFacturarPorTotales;
        private System.Windows.Forms.ToolStripMenuItem mnuCobroPendiente;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem mnuVideollamada;
        private System.Windows.Forms.ToolStripMenuItem mnuVideoZoom;
        private System.Windows.Forms.ToolStripMenuItem vistaActuaciónToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuCobrarTarjeta;
        private System.Windows.Forms.ToolStripMenuItem mnuCobrarTarjetaCorreo;
        private System.Windows.Forms.ToolStripMenuItem mnuCobrarTarjetaWhatsApp;
        private XtraTabWithButtons.XtraTabPageDescendant tabActuacionesAtrasadas;
        /// <summary>
        /// Hidden or shown by cargarArbolUsuarios; when shown, its Panel1 holds the date navigator.
        /// </summary>
        private MNSplitContainer mnSplitCalendarioUsuarios;
        /// <summary>
        /// Its Datos and the code list sent with its reload event are passed to
        /// scpAgenda.FiltrarPorRecurso in cargarDatosUsuarios.
        /// </summary>
        private pnlTreeListUsuarios pnlTreeListUsuarios;
        private System.Windows.Forms.ToolStripMenuItem mnuDisponibilidad;
        private System.Windows.Forms.PictureBox btnVistaDisponibilidad;
        /// <summary>
        /// Declared with the list panel type but used as the availability view. Whether it is
        /// visible decides if cargarDatosUsuarios reloads availability data.
        /// </summary>
        private Comun.Historial.pnlListaActuaciones pnlVistaDisponibilidad;
        private System.Windows.Forms.PictureBox btnVistaSelMultiple;
        private System.Windows.Forms.ToolStripMenuItem mnuListadoPersonalizado;
        private System.Windows.Forms.ToolStripMenuItem mnuListadoPersonalizadoWord;
        private System.Windows.Forms.ToolStripMenuItem mnuListadoPersonalizadoPDF;
        private System.Windows.Forms.ToolStripMenuItem mnuPeriodoPred;
        private System.Windows.Forms.ToolStripSeparator separadorCorreoAdjuntos;
        private System.Windows.Forms.ToolStripMenuItem mnuCorreoConAdjuntos;
        private System.Windows.Forms.ToolStripMenuItem mnuCorreoAdjuntos;
        private System.Windows.Forms.ToolStripMenuItem mnuCorreoConPlantillaAdjuntos;
        private System.Windows.Forms.ToolStripMenuItem mnuAccept;
        private System.Windows.Forms.ToolStripMenuItem mnuAcceptCorreo;
        private System.Windows.Forms.ToolStripMenuItem mnuAcceptAdjunto;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menuWhatsNuevo;
        private System.Windows.Forms.ToolStripMenuItem menuWhatsPlantilla;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem mnuMNAccept;
        private System.Windows.Forms.ToolStripMenuItem mnuAcceptWhatsAppAdjunto;
        private System.Windows.Forms.ToolStripMenuItem mnAcceptWhatsApp;
        private System.Windows.Forms.ToolStripMenuItem mnuPrivada;
        private System.Windows.Forms.ToolStripMenuItem mnuCobrarTratamientos;
        private System.Windows.Forms.ToolStripSeparator mnuSeparadorAtajosRpa;
        private System.Windows.Forms.ToolStripMenuItem mnuAtajosRpa;
    }
}
