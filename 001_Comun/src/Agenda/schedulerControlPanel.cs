/*
 * A WinForms user control that wraps a DevExpress scheduler to show and handle appointments for
 * workers or classrooms across one or more companies. Settings, permissions and user lists come
 * from the application-wide AppContext and from service calls, and most of them are cached in
 * private fields the first time a property reads them. The constructor wires events, maps
 * appointment fields to data columns and then loads stored preferences, office hours and quick
 * actions. Most caches built from Empresas are filled once on first read; DicUsuarios is the only
 * one that rebuilds when the number of companies changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Controles.IxraLix;
using DevExpress.XtraScheduler;
using Modelo.Contexto;
using Modelo.Entidades;
using TipoTablaEstados = Modelo.Servicios.ServicioEstadosCita.ServicioEstadosCita.TipoTablaEstados;

namespace Comun.Agenda
{
    using static Modelo.Factorias.Servicios;
    public partial class SchedulerControlPanel : UserControl
    {
        private const string CLAVE_RECURSOS = "Recursos";
        private const string CLAVE_AULAS = "Aulas";
        private const string CLAVE_ESTILOS = "Estilos";
        private const string CLAVE_PANEL = "Panel";
        private const string CLAVE_ACCION_DOUBLE_CLICK = "DoubleClick";
        private const string CLAVE_TIPO_AGRUPACION = "AgruparPor";
        private const string CLAVE_TIPO_RECURSO_AGRUPADO = "TipoRecursoAgrupado";
        private const string ESTILO_DEFECTO = "DevExpress Style";
        private const int ANCHO_PANEL_EMERGENTE = 600;
        private const int ID_DESPACHO = 0;
        private const string NOMBRE_DESPACHO = "DESPACHO";

        private DataTable _datos;
        private DataTable _recursosOrdenados;
        private DataTable _aulasOrdenadas;
        private Appointment[] _citasCopiadas;
        private Appointment[] _citasCortadas;
        private pnlDatosGeneralesAgenda _pnlInformativo;
        private DataTable _datosMorosos;
        private DevExpress.Utils.FlyoutPanel _flyoutPanel;
        private int[] _empresas;
        private Dictionary<string, object> llavesImpresion;
        private string rutaFicheroImpresion;
        private TimeInterval _LimitInterval;
        private List<trabajadorOperador> _PermisosTrabajador;
        private Dictionary<int, List<subusu>> _DicUsuarios;
        private List<subusu> _UsuariosAgendaOperador;
        private List<int?> _SubUsusAgenda;
        private List<string> _NombresSubUsuAgenda;
        private List<TuplaTrabajadorEmpresa> _trabajadoresAgenda;
        private Dictionary<string, visualizacion> DiccionarioActuCampos;

        private SchedulerControl schAgenda;
        private SchedulerDataStorage schedulerDataStorage1;
        private MNSplitContainer splitSuperior;
        private MNSplitContainer splitInferior;
        private Panel panel1;
        private DevExpress.XtraEditors.HScrollBar hScrollBar1;
        private DevExpress.XtraEditors.DataNavigator dataNavigator1;
        private ToolTip toolTip1;
        private MNPanel pnlEstadosCita;
        private pnlEstadosCita pnlEstadosCita1;

        /// <summary>
        /// Not a constant: the VistaControlClases setter switches it between "Agenda" and
        /// "AgendaVistaClases", so the class-control view reads its settings under a key of its
        /// own.
        /// </summary>
        private string CLAVE_REGISTRO = "Agenda";
        /// <summary>
        /// Null means not loaded yet; the first read of ListaRecursosSeleccionados fills it through
        /// CargarRecursosRegistro.
        /// </summary>
        private List<int> _listaRecursosSeleccionados = null;
        private int _selectedDropAppointments = 0;
        private bool _allowDrop = false;
        private List<DaltaVia_WinForms> _botonesEstado = new List<DaltaVia_WinForms>();
        private int? _codCliCitaOnline = null;
        private bool _actualizando = false;
        private Timer _doubleClickTimer = null;
        private Dictionary<int, List<Modelo.Agenda.Auxiliar.AuxHorario>> _dicHorarios = null;
        private Dictionary<int, List<Modelo.Agenda.Auxiliar.AuxHorario>> _dicHorariosNoDisponibles = null;
        public TipoTablaEstados? _ultimoTipoTablaEstadoCita = null;
        private string _skinName = "DevExpress Style";
        private EnumPosicionPanel _posicionPanelInformativo = POSICION_DEFECTO;
        private EnumAccionDobleClick _accionDoubleClick = ACCION_DEFECTO;
        private DateTime? _horainiofic = null;
        private DateTime? _horafinofic = null;
        private List<string> _listaAulasSeleccionadas = null;
        private SchedulerGroupType _tipoAgrupacion = AGRUPACION_DEFECTO;
        private Dictionary<TipoTablaEstados, DataTable> _EstadosCita = null;
        private EnumTipoRecurso _tipoRecursoAgrupado = EnumTipoRecurso.Usuario;
        private TimeSpan? _topRowTime = null;
        private bool _VistaControlClases = false;
        private IContainer components = null;

        public event EventHandler RecargarAgenda;

        private Color COLOR_CITA_ONLINE => Color.FromArgb(220, 220, 220);

        /// <summary>
        /// Created on first use. The interval is one millisecond longer than the system
        /// double-click time, so a Tick only arrives once a second click can no longer count as
        /// part of a double click.
        /// </summary>
        private Timer DoubleClickTimer
        {
            get
            {
                if (_doubleClickTimer == null)
                {
                    _doubleClickTimer = new Timer();
                    _doubleClickTimer.Interval = SystemInformation.DoubleClickTime + 1;
                    _doubleClickTimer.Tick += DoubleClickTimer_Tick;
                }
                return _doubleClickTimer;
            }
        }

        private ContextoUsu contexto => Comun.AppContext.AppContext.ContextoUsu;

        private string Instancia => Comun.AppContext.AppContext.instancia;

        private int NumEmpresa => Comun.AppContext.AppContext.numEmpresa;

        private ContextoUsu ContextoUsu => Comun.AppContext.AppContext.ContextoUsu;

        /// <summary>
        /// Returns the current company alone when no list was set or the list is empty. For
        /// example, after Empresas = new int[0] the getter returns { NumEmpresa }. Setting the
        /// value does not clear the caches that were built from it.
        /// </summary>
        public int[] Empresas
        {
            get
            {
                return _empresas != null && _empresas.Length > 0 ? _empresas : new[] { NumEmpresa };
            }
            set
            {
                _empresas = value;
            }
        }

        private config Configuracion => Comun.AppContext.AppContext.configuracion;

        private Operador Operador => Comun.AppContext.AppContext.operador;

        /// <summary>
        /// Asks the LOPD manager again on every read; nothing is cached.
        /// </summary>
        private bool LogsLOPDActivados => Modelo.LOPD.GestorLopd.GestionLogsActivada(Comun.AppContext.AppContext.instancia, Comun.AppContext.AppContext.numEmpresa);

        public Action SelectionChangedCallback { get; set; }

        public DataTable RecursosOrdenados
        {
            get
            {
                if (_recursosOrdenados == null)
                    CargarUsuariosOrdenados();
                return _recursosOrdenados;
            }
        }

        public SchedulerControl SchedulerControl
        {
            get { return schAgenda; }
        }

        public int DayCount
        {
            set { schAgenda.DayView.DayCount = value; }
        }

        public SchedulerViewType ViewType
        {
            set { schAgenda.ActiveViewType = value; }
        }

        /// <summary>
        /// The setter keeps a copy in _LimitInterval, but the getter reads the scheduler control
        /// and not that copy.
        /// </summary>
        public TimeInterval LimitInterval
        {
            get { return schAgenda.LimitInterval; }
            set
            {
                _LimitInterval = value;
                schAgenda.LimitInterval = _LimitInterval;
            }
        }

        public bool TieneCitaSeleccionada
        {
            get { return schAgenda.SelectedAppointments.Count > 0; }
        }

        public bool TieneIntervaloSeleccionado
        {
            get { return schAgenda.SelectedInterval != null; }
        }

        /// <summary>
        /// Only the first selected appointment is checked. The result is true when no privacy level
        /// lacks permission, and false when nothing is selected.
        /// </summary>
        public bool TienePermisosCita
        {
            get
            {
                bool tienePermisos = false;
                if (TieneCitaSeleccionada)
                    tienePermisos = ObtenerNivelesPrivacidadSinPermiso(CitaSeleccionada).Count == 0;
                return tienePermisos;
            }
        }

        public ContextMenuStrip MenuContextual { get; set; }

        public ToolStripMenuItem MenuConfigPanel { get; set; }

        public Comun.OpcionesRaton.OpcionesRaton OpcionesDisponiblesRaton { get; set; }

        /// <summary>
        /// Runs one permission query per company. Null results are skipped, so the list can be
        /// shorter than Empresas, and a position in the list does not match a position in Empresas.
        /// </summary>
        private List<trabajadorOperador> PermisosTrabajador
        {
            get
            {
                if (_PermisosTrabajador == null)
                {
                    _PermisosTrabajador = new List<trabajadorOperador>();
                    foreach (int empresa in Empresas)
                    {
                        trabajadorOperador permiso = ServicioOperador.obtenerPermisosOperador(Comun.AppContext.AppContext.instancia, ((OperadorLogin)Comun.AppContext.AppContext.operador).CodOpe, empresa);
                        if (permiso != null)
                            _PermisosTrabajador.Add(permiso);
                    }
                }
                return _PermisosTrabajador;
            }
        }

        /// <summary>
        /// Rebuilt when the cache is null or its key count differs from Empresas.Length. The
        /// current company is always added as well, even when Empresas does not contain it.
        /// </summary>
        private Dictionary<int, List<subusu>> DicUsuarios
        {
            get
            {
                if (_DicUsuarios == null || Empresas.Length != _DicUsuarios.Keys.Count)
                {
                    _DicUsuarios = new Dictionary<int, List<subusu>>();
                    foreach (int empresa in Empresas)
                        _DicUsuarios[empresa] = ServicioUsuarios.obtenerListaUsuarios(Instancia, empresa);
                    if (!_DicUsuarios.ContainsKey(NumEmpresa))
                        _DicUsuarios[NumEmpresa] = ServicioUsuarios.obtenerListaUsuarios(Instancia, NumEmpresa);
                }
                return _DicUsuarios;
            }
        }

        /// <summary>
        /// Gathers the agenda users for each company plus the current company, using the logged
        /// operator's code. Distinct removes duplicates according to subusu's own equality.
        /// </summary>
        private List<subusu> UsuariosAgendaOperador
        {
            get
            {
                if (_UsuariosAgendaOperador == null)
                {
                    _UsuariosAgendaOperador = new List<subusu>();
                    int codOpe = ((OperadorLogin)Comun.AppContext.AppContext.operador).CodOpe;
                    foreach (int empresa in Empresas)
                        _UsuariosAgendaOperador.AddRange(ServicioPermisos.obtenerUsuariosAgenda(Comun.AppContext.AppContext.instancia, empresa, codOpe));
                    if (!Empresas.Contains(NumEmpresa))
                        _UsuariosAgendaOperador.AddRange(ServicioPermisos.obtenerUsuariosAgenda(Comun.AppContext.AppContext.instancia, NumEmpresa, codOpe));
                    _UsuariosAgendaOperador = _UsuariosAgendaOperador.Distinct().ToList();
                }
                return _UsuariosAgendaOperador;
            }
        }

        /// <summary>
        /// Has one entry per permission found. An entry falls back to the operator's SubUsuAgenda
        /// when the permission has no subusuagenda, so entries can still be null.
        /// </summary>
        private List<int?> SubUsusAgenda
        {
            get
            {
                if (_SubUsusAgenda == null)
                {
                    _SubUsusAgenda = new List<int?>();
                    foreach (trabajadorOperador permiso in PermisosTrabajador)
                        _SubUsusAgenda.Add(permiso?.subusuagenda ?? ((OperadorLogin)Comun.AppContext.AppContext.operador).SubUsuAgenda);
                }
                return _SubUsusAgenda;
            }
        }

        /// <summary>
        /// Matches each company to its permission by iempresa and falls back to the operator's
        /// SubUsuAgenda. A company with no sub-user from either source adds no name.
        /// </summary>
        private List<string> NombresSubUsuAgenda
        {
            get
            {
                if (_NombresSubUsuAgenda == null)
                {
                    _NombresSubUsuAgenda = new List<string>();
                    foreach (int empresa in Empresas)
                    {
                        trabajadorOperador permiso = PermisosTrabajador.FirstOrDefault(p => p.iempresa == empresa);
                        int? subUsu = permiso?.subusuagenda ?? ((OperadorLogin)Comun.AppContext.AppContext.operador).SubUsuAgenda;
                        if (subUsu.HasValue)
                            _NombresSubUsuAgenda.Add(ObtenerNombreUsuario((int?)empresa, subUsu.Value));
                    }
                }
                return _NombresSubUsuAgenda;
            }
        }

        public string SkinName
        {
            get { return _skinName; }
        }

        public EnumPosicionPanel PosicionPanelInformativo
        {
            get { return _posicionPanelInformativo; }
        }

        public EnumAccionDobleClick AccionDoubleClick
        {
            get { return _accionDoubleClick; }
        }

        public bool MostrarPanelInformativo { get; set; } = true;

        /// <summary>
        /// Cached after the first read. With no config row the start of office hours is 08:00 on
        /// 1899-12-30. Otherwise the stored integer is converted by intToTime, and a row whose
        /// valor is null throws InvalidOperationException.
        /// </summary>
        public DateTime horainiofic
        {
            get
            {
                if (!_horainiofic.HasValue)
                {
                    ConfigValores valor = ServicioConfigValores.buscarConfigValores(Comun.AppContext.AppContext.instancia, Comun.AppContext.AppContext.numEmpresa, "horainiofic");
                    _horainiofic = valor == null
                        ? Convert.ToDateTime("1899-12-30 08:00:00.000")
                        : Convert.ToDateTime(Modelo.Conversores.Fechas.intToTime(valor.valor.Value));
                }
                return _horainiofic.Value;
            }
        }

        /// <summary>
        /// Defaults to 20:00 and is never earlier than horainiofic. For example, a start of 09:00
        /// and a configured end of 08:00 give an end of 09:00.
        /// </summary>
        public DateTime horafinofic
        {
            get
            {
                if (!_horafinofic.HasValue)
                {
                    ConfigValores valor = ServicioConfigValores.buscarConfigValores(Comun.AppContext.AppContext.instancia, Comun.AppContext.AppContext.numEmpresa, "horafinofic");
                    _horafinofic = valor == null
                        ? Convert.ToDateTime("1899-12-30 20:00:00.000")
                        : Convert.ToDateTime(Modelo.Conversores.Fechas.intToTime(valor.valor.Value));
                    if (_horafinofic < horainiofic)
                        _horafinofic = horainiofic;
                }
                return _horafinofic.Value;
            }
        }

        /// <summary>
        /// Applies the same scale to the day, full-week and work-week views, so switching between
        /// them keeps the row height.
        /// </summary>
        public TimeSpan TimeScale
        {
            set
            {
                schAgenda.DayView.TimeScale = value;
                schAgenda.FullWeekView.TimeScale = value;
                schAgenda.WorkWeekView.TimeScale = value;
            }
        }

        public List<int> ListaRecursosSeleccionados
        {
            get
            {
                if (_listaRecursosSeleccionados == null)
                    CargarRecursosRegistro();
                return _listaRecursosSeleccionados;
            }
        }

        /// <summary>
        /// Keeps the rows of RecursosOrdenados whose icodsubusu is in the selected list and returns
        /// their names. Distinct makes a name shared by several rows appear once. Reading either
        /// property can load its cache first.
        /// </summary>
        public string[] ListaNombreRecursosSeleccionados
        {
            get
            {
                return RecursosOrdenados.AsEnumerable()
                    .Where(r => ListaRecursosSeleccionados.Contains((int)r["icodsubusu"]))
                    .Select(r => r["nombre"].ToString())
                    .Distinct()
                    .ToArray();
            }
        }

        public List<string> ListaAulasSeleccionadas
        {
            get
            {
                if (_listaAulasSeleccionadas == null)
                    CargarAulasRegistro();
                return _listaAulasSeleccionadas;
            }
        }

        public SchedulerGroupType TipoAgrupacion
        {
            get { return _tipoAgrupacion; }
        }

        public Appointment CitaSeleccionada
        {
            get { return TieneCitaSeleccionada ? schAgenda.SelectedAppointments[0] : null; }
        }

        /// <summary>
        /// Returns null, not an empty list, when nothing is selected.
        /// </summary>
        public List<Appointment> CitasSeleccionadas
        {
            get { return TieneCitaSeleccionada ? schAgenda.SelectedAppointments.ToList() : null; }
        }

        public IActuacion ActuacionSeleccionada
        {
            get { return ObtenerActuacionSeleccionada(); }
        }

        public DataRow FilaSeleccionada
        {
            // Takes the first row of the table built from the current selection, so it matches
            // CitaSeleccionada only when that table keeps the selection order.
            get { return TieneCitaSeleccionada ? ObtenerDataTableSeleccionados().Rows[0] : null; }
        }

        /// <summary>
        /// A selected appointment counts as a client appointment when its inumexp custom field is
        /// missing, null or empty.
        /// </summary>
        public bool EsCitaCliente
        {
            get
            {
                return TieneCitaSeleccionada && string.IsNullOrEmpty(CitaSeleccionada.CustomFields["inumexp"]?.ToString());
            }
        }

        /// <summary>
        /// Returns an empty list in the designer, so no service is called there. Otherwise it
        /// builds one worker–company pair per operator permission over all companies and caches the
        /// list.
        /// </summary>
        private List<TuplaTrabajadorEmpresa> TrabajadoresAgenda
        {
            get
            {
                if (Comun.Auxiliar.Disenho.IsInDesignMode())
                    return new List<TuplaTrabajadorEmpresa>();

                if (_trabajadoresAgenda == null)
                {
                    _trabajadoresAgenda = new List<TuplaTrabajadorEmpresa>();
                    List<trabajadorOperador> permisos = ServicioOperador.ObtenerPermisosOperadorPorEmpresas(Instancia, ((OperadorLogin)Operador).CodOpe);
                    foreach (trabajadorOperador permiso in permisos)
                        _trabajadoresAgenda.Add(new TuplaTrabajadorEmpresa(permiso.icodcli, permiso.iempresa));
                }
                return _trabajadoresAgenda;
            }
        }

        private DevExpress.XtraScheduler.Services.IResourceNavigationService ResourceNavigator
        {
            get { return schAgenda.Services.ResourceNavigation; }
        }

        /// <summary>
        /// When the configured selection color has a value it is converted from its Delphi integer
        /// form; otherwise the application's default selected color is used.
        /// </summary>
        private Color ColorSeleccion
        {
            get
            {
                return !Comun.AppContext.AppContext.ConfigColorSeleccion.valor.HasValue
                    ? Comun.AppContext.AppContext.colorSeleccionado
                    : Modelo.Conversores.Colores.DelphiIntColorToColor(Comun.AppContext.AppContext.ConfigColorSeleccion.valor, false, true);
            }
        }

        /// <summary>
        /// With no selection EsCitaCliente is false, so the expediente flag decides.
        /// </summary>
        public bool VerCampoEstadoCita => EsCitaCliente ? Configuracion.bVerCampoEstadoCita : Configuracion.bVerCampoEstadoCita_Expediente;

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this reads as the client flag OR (VerExpedientes
        /// AND the expediente flag).
        /// </summary>
        public bool MostrarPanelEstados => Configuracion.bVerCampoEstadoCita || Configuracion.VerExpedientes && Configuracion.bVerCampoEstadoCita_Expediente;

        /// <summary>
        /// Rebuilt whenever it holds fewer than the two tables. Both tables are loaded for
        /// NumEmpresa only, whatever Empresas holds.
        /// </summary>
        public Dictionary<TipoTablaEstados, DataTable> EstadosCita
        {
            get
            {
                if (_EstadosCita == null || _EstadosCita.Count < 2)
                {
                    _EstadosCita = new Dictionary<TipoTablaEstados, DataTable>();
                    _EstadosCita[TipoTablaEstados.segexp] = ServicioEstadosCita.ObtenerEstadosCita(Instancia, NumEmpresa, TipoTablaEstados.segexp, true);
                    _EstadosCita[TipoTablaEstados.segcli] = ServicioEstadosCita.ObtenerEstadosCita(Instancia, NumEmpresa, TipoTablaEstados.segcli, true);
                }
                return _EstadosCita;
            }
        }

        public EnumTipoRecurso TipoRecursoAgrupado
        {
            get { return _tipoRecursoAgrupado; }
        }

        public TimeSpan? TopRowTime
        {
            get { return _topRowTime; }
            set { _topRowTime = value; }
        }

        /// <summary>
        /// Setting true hides the status panel, but setting false does not show it again. The new
        /// key only affects later reads of CLAVE_REGISTRO.
        /// </summary>
        [DefaultValue(false)]
        [Browsable(false)]
        public bool VistaControlClases
        {
            get { return _VistaControlClases; }
            set
            {
                if (value)
                    pnlEstadosCita.Visible = false;
                CLAVE_REGISTRO = value ? "AgendaVistaClases" : "Agenda";
                _VistaControlClases = value;
            }
        }

        public string TipoActuHorarioDeClases { get; set; }

        /// <summary>
        /// In the designer, the status panel visibility and the grouping preference are not loaded,
        /// so no service is queried there.
        /// </summary>
        public SchedulerControlPanel()
        {
            InitializeComponent();
            if (!Comun.Auxiliar.Disenho.IsInDesignMode())
                pnlEstadosCita.Visible = MostrarPanelEstados;
            EstablecerEventos();
            // Runs before CargarTipoAgrupacionRegistro, so ResourceId follows the initial value of
            // _tipoRecursoAgrupado (Usuario), which maps it to "nomsubusu".
            MapeoActuaciones();
            MapeoActuacionesCustom();
            if (!Comun.Auxiliar.Disenho.IsInDesignMode())
                CargarTipoAgrupacionRegistro();
            CargarEstiloRegistro();
            ConfigurarHoras();
            CargarPosicionRegistro();
            CargarAccionDobleClickRegistro();
            CargarAccionesRapidas();
            OpcionesAdicionales();
            schAgenda.DayView.Appearance.AllDayArea.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            schAgenda.DayView.Appearance.AllDayArea.TextOptions.RightToLeft = true;
            // Reading Count forces the worker cache to load while the control is being built; the
            // value itself is not used.
            int numTrabajadores = TrabajadoresAgenda.Count;
        }

        /// <summary>
        /// Does nothing in the designer or when WelleToCRM is set. When online appointments are
        /// enabled it stores the online client's code, which stays null if that config has no
        /// client.
        /// </summary>
        private void OpcionesAdicionales()
        {
            if (Comun.Auxiliar.Disenho.IsInDesignMode())
                return;
            if (Modelo.Configuracion.ObtenerConfiguracion.WelleToCRM)
                return;

            Modelo.Cita_Online.ConfigCitaOnline configCitaOnline = new Modelo.Cita_Online.ConfigCitaOnline(Instancia);
            if (configCitaOnline.Habilitar)
                _codCliCitaOnline = configCitaOnline.Cliente?.icodcli;
        }

        /// <summary>
        /// Binds the storage's appointment properties to the column names of the appointment data.
        /// </summary>
        private void MapeoActuaciones()
        {
            schedulerDataStorage1.Appointments.Mappings.AppointmentId = "idAct";
            schedulerDataStorage1.Appointments.Mappings.Start = "dfechaini";
            schedulerDataStorage1.Appointments.Mappings.End = "dfechafin";
            schedulerDataStorage1.Appointments.Mappings.Subject = "sactuacion";
            schedulerDataStorage1.Appointments.Mappings.Description = "notas";
            // Appointments are assigned to resources by user name when grouped by user, and by
            // classroom otherwise.
            schedulerDataStorage1.Appointments.Mappings.ResourceId = _tipoRecursoAgrupado == EnumTipoRecurso.Usuario ? "nomsubusu" : "aula";
            schedulerDataStorage1.Appointments.Mappings.ReminderInfo = "reminderInfo";
            schedulerDataStorage1.Appointments.Mappings.AllDay = "allDay";
        }
    }
}
