/*
 * Builds a read-only summary card for one appointment in the agenda. The constructor reads the
 * appointment's custom fields to tell whether it belongs to an expediente or to a client. For the
 * class-control view it fills a fixed set of class details. Otherwise it walks the configured
 * field list and tries a chain of loaders in turn, stopping at the first that adds a caption/value
 * label row, then fills the state-history grid. Every source record and helper panel is fetched
 * lazily through cached properties. ReajustarTamaño then sizes each label row into columns and
 * sets the card's height from whichever sections ended up with content.
 */
extern alias ModeloAsm;
using DevExpress.XtraScheduler;
using Comun.AppContext;
using Comun.Clientes.Paneles;
using Comun.Expedientes.Paneles;
using Comun.Properties;
using Controles;
using Controles.Grid;
using Controles.IxraLix;
using Modelo;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Visibilidad;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Management.Instrumentation;
using InstanceNotFoundException = ModeloAsm::System.Management.Instrumentation.InstanceNotFoundException;
using System.Reflection;
using System.Windows.Forms;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;
using static Modelo.Servicios.ServicioEstadosCita.ServicioEstadosCita;
using static Modelo.Configuracion.Visualizacion;
using static Modelo.Configuracion.Visualizacion.VisualizacionAgenda;
using static Modelo.Configuracion.Visualizacion.VisualizacionFichaExp;

namespace Comun.Agenda
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlDatosGeneralesAgenda : UserControl
    {
        const int NUM_COLUMNAS_DEFECTO = 3;
        /// <summary>
        /// Height of the states section before any extra history rows; ObtenerHeightEstados adds 30
        /// pixels per counted row on top of it.
        /// </summary>
        const int HEIGTH_ESTADOS = 71;        
        /// <summary>
        /// Caps the number of extra history rows counted for height when the card uses 3 or fewer
        /// columns; wider cards count every row.
        /// </summary>
        const int MAX_ESTADOS_MOSTRAR = 5;
        /// <summary>
        /// Column count requested by the caller; ObtenerNumColumnas uses one fewer for
        /// pnlDatosFicha while the client photo is visible.
        /// </summary>
        private int _numColumnas ;
        /// <summary>
        /// Chosen in the constructor from the appointment's empresaBD field; every lazy lookup
        /// below reads instance, company, operator and configuration from it, so it must be set
        /// before Inicializar runs.
        /// </summary>
        private ContextoUsu contexto;
        private string _instancia { get => ((ContextoCom)contexto).instancia; }
        private int _numEmpresa { get => contexto.numEmpresa; }
        private Operador _operador { get => contexto.operador; }
        private config _configuracion { get => contexto.configuracion; }
        /// <summary>
        /// User code of the appointment's owner; 0 is shown as "DESPACHO" by ObtenerUsuario.
        /// </summary>
        private int _subusu;
        private IActuacion _actuacion;
        private System.Drawing.Color _color;
        private string _descripcion;
        /// <summary>
        /// Date and line of the actuation; together with the expediente or client keys they locate
        /// the actuation record in Actuacion.
        /// </summary>
        private DateTime _dfechaact;
        private int _linea;
        private int _inumexp;
        private int _iyear;
        private int _icodcli;
        /// <summary>
        /// True only when both the expediente number and its year are positive; it picks expediente
        /// or client in every lookup, loader and state table.
        /// </summary>
        private bool _esExpediente;
        /// <summary>
        /// When set, CargarDatos shows only the class-control details and skips both the configured
        /// fields and the state history.
        /// </summary>
        private bool _vistaControlClases;
        /// <summary>
        /// Client type read from the appointment's tipobd field; it is only read for client
        /// appointments and is passed to CargarCamposHistorial.
        /// </summary>
        private int _iTipoCliente;
        /// <summary>
        /// Loads the actuation once, from the expediente history or the client history depending on
        /// _esExpediente. A null result is not cached, so the next access searches again.
        /// </summary>
        private IActuacion Actuacion
        {
            get
            {
                if (_actuacion == null)
                {
                    if (_esExpediente) _actuacion = ServicioHistorial.buscarActuacionExpediente(_instancia, _numEmpresa, _inumexp, _iyear, _dfechaact, _linea,true, false );
                    else _actuacion = ServicioHistorial.buscarActuacionCliente(_instancia, _numEmpresa, _icodcli, _dfechaact, _linea, true, false);
                }
                return _actuacion;
            }
        }
        private expedien _expediente;
        /// <summary>
        /// Loads the expediente on first use and caches it; a null result is fetched again on the
        /// next access.
        /// </summary>
        private expedien Expediente
        {
            get
            {
                if (_expediente == null) _expediente = ServicioExpedientes.buscarExpediente(_instancia, _numEmpresa, _inumexp, _iyear, true);
                return _expediente;
            }
        }
        tipoexp _tipoExpediente;
        /// <summary>
        /// Resolves the expediente type through the context only once Expediente exists and has a
        /// type code; until then it stays null.
        /// </summary>
        private tipoexp TipoExpediente
        {
            get
            {
                if (_tipoExpediente == null && Expediente != null && Expediente.itipoexp.HasValue)
                    _tipoExpediente = contexto.TipoExp(Expediente.itipoexp);
                return _tipoExpediente;
            }
        }
        private pnlDatosGeneralesExp _datosGeneralesExp;
        /// <summary>
        /// Builds a general-data expediente panel on first use and fills it with Expediente. It
        /// serves as a source of field controls that CargarPanelExpediente finds by name and copies
        /// into labels.
        /// </summary>
        public pnlDatosGeneralesExp DatosGeneralesExp
        {
            get
            {
                if (_datosGeneralesExp == null)
                {
                    _datosGeneralesExp = new pnlDatosGeneralesExp();
                    _datosGeneralesExp.Inicializar(contexto, IdPaneles.camposFichaExp, null);
                    _datosGeneralesExp.CargarDatos(Expediente);
                }
                return _datosGeneralesExp;
            }
        }
        private clientes _cliente;
        /// <summary>
        /// Loads the client on first use and caches it; a null result is fetched again on the next
        /// access.
        /// </summary>
        private clientes Cliente
        {
            get
            {
                if (_cliente == null) _cliente = ServicioClientes.buscarCliente(_instancia, _numEmpresa, _icodcli, true);
                return _cliente;
            }
        }
        private visibilidadcli _visibilidadCli;
        /// <summary>
        /// Visibility settings for the client's tipobd type; they stay null while Cliente is null.
        /// CargarPanelCliente reads verPerfil from them to decide whether profile values are tried.
        /// </summary>
        private visibilidadcli VisibilidadCli
        {
            get
            {
                if (_visibilidadCli == null && Cliente != null)
                {
                    _visibilidadCli = VisibilidadClientes.ObtenerVisibilidad(contexto, (tipoCliente)Cliente.tipobd);
                }
                return _visibilidadCli;
            }
        }
        private pnlDatosGenerales _datosGeneralesCli;
        /// <summary>
        /// Builds a general-data client panel on first use, loaded with Cliente. CargarPanelCliente
        /// searches it by control name when reflection on the client finds no matching property.
        /// </summary>
        private pnlDatosGenerales DatosGeneralesCli
        {
            get
            {
                if (_datosGeneralesCli == null)
                {
                    _datosGeneralesCli = new pnlDatosGenerales();
                    _datosGeneralesCli.Inicializar(contexto, (tipoCliente)Cliente.tipobd, false, IdPaneles.camposFichaExp);
                    _datosGeneralesCli.CargarDatos(Cliente, true);
                }
                return _datosGeneralesCli;
            }
        }
        private Dictionary<IdCampos, string> _valoresPerfil;
        /// <summary>
        /// Profile values of the current client keyed by field id, loaded once and reused by
        /// CargarDatosPerfil.
        /// </summary>
        private Dictionary<IdCampos, string> ValoresPerfil
        {
            get
            {
                if (_valoresPerfil == null) _valoresPerfil = ObtenerValoresPerfil<IdCampos>(_instancia, _numEmpresa, Cliente);
                return _valoresPerfil;
            }
        }
        Dictionary<IdCampos, string> _persoValores;
        /// <summary>
        /// Custom-field values keyed by field id. For an expediente the lookup key packs number and
        /// year as number * 10000 + year, so expediente 12 of year 5 gives 120005. Distinct pairs
        /// give distinct keys only while the year stays below 10000. For a client the key is the
        /// client code.
        /// </summary>
        private Dictionary<IdCampos, string> PersoValores
        {
            get
            {
                if (_persoValores == null) _persoValores = VisualizacionAgenda.ObtenerValoresPersoCampos(_instancia, _numEmpresa, _esExpediente ? (_inumexp * 10000)+_iyear : _icodcli);
                return _persoValores;
            }
        }
        private pnlResumen _resumenExpediente;
        /// <summary>
        /// Summary panel built and loaded from Expediente on first use; it stays null while
        /// Expediente is null. CargarDatosResumenExpediente copies field controls out of it by
        /// name.
        /// </summary>
        private pnlResumen ResumenExpediente
        {
            get
            {
                if (_resumenExpediente == null && Expediente != null)
                {
                    _resumenExpediente = new pnlResumen();
                    _resumenExpediente.inicializar(contexto, _inumexp, _iyear, Expediente);
                    _resumenExpediente.cargarDatos(Expediente);
                }
                return _resumenExpediente;
            }
        }
        private pnlIndicadoresExp _indicadoresExp;
        /// <summary>
        /// Indicator panel for the expediente, built on first use. CargarIndicadoresExp takes its
        /// controls by the field id's name.
        /// </summary>
        private pnlIndicadoresExp IndicadoresExp
        {
            get
            {
                if (_indicadoresExp == null && Expediente != null)
                {
                    _indicadoresExp = new pnlIndicadoresExp();
                    _indicadoresExp.Inicializar(contexto, Expediente, IdPaneles.camposFichaExp, "");
                    _indicadoresExp.CargarDatos(Expediente);
                }
                return _indicadoresExp;
            }
        }
        private pnlIndicadores _indicadoresCli;
        /// <summary>
        /// Indicator panel for the client, initialised with the indicadoresFicha panel id and the
        /// client's visibility; CargarIndicadoresCli copies controls from it.
        /// </summary>
        private pnlIndicadores IndicadoresCli
        {
            get
            {
                if (_indicadoresCli == null && Cliente != null)
                {
                    _indicadoresCli = new pnlIndicadores();
                    _indicadoresCli.Inicializar(_instancia, _numEmpresa, _operador, _configuracion, Cliente, IdPaneles.indicadoresFicha);
                    _indicadoresCli.CargarDatos(Cliente, VisibilidadCli);
                }
                return _indicadoresCli;
            }
        }
        Dictionary<TipoTablaEstados, DataTable> _EstadosCita = null;
        /// <summary>
        /// Both state tables, client and expediente, are loaded together on first access. The image
        /// column of the history grid reads them to find each state's colour.
        /// </summary>
        Dictionary<TipoTablaEstados, DataTable> EstadosCita
        {
            get
            {
                if (_EstadosCita == null)
                {
                    _EstadosCita = new Dictionary<TipoTablaEstados, DataTable>();
                    _EstadosCita[TipoTablaEstados.segcli] = ServicioEstadosCita.ObtenerEstadosCita(_instancia, _numEmpresa, TipoTablaEstados.segcli);
                    _EstadosCita[TipoTablaEstados.segexp] = ServicioEstadosCita.ObtenerEstadosCita(_instancia, _numEmpresa, TipoTablaEstados.segexp);
                }
                return _EstadosCita;
            }
        }
        /// <summary>
        /// The configuration keeps a separate switch for expediente appointments and for client
        /// appointments; this picks the one that matches the current appointment.
        /// </summary>
        private bool VerCampoEstadoCita
        {
            get =>  _esExpediente? _configuracion.bVerCampoEstadoCita_Expediente : _configuracion.bVerCampoEstadoCita;
        }
        public pnlDatosGeneralesAgenda()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Reads every identifying value from the appointment's custom fields, then builds the menu
        /// and loads the content. Convert.ToInt32 turns a null field into 0, so a missing key or
        /// number behaves as 0.
        /// </summary>
        public pnlDatosGeneralesAgenda(Appointment cita, int icodsubusu, int ancho, ToolStripMenuItem menuConfiguracion, int numColumnas, bool mostrarConfiguracion, bool vistaControlClases = false) : this()
        {
            Width = ancho;
            _numColumnas = numColumnas;
            // An empresaBD of 0 selects the user's own context; any other value selects that
            // company's context.
            int empresaBD = Convert.ToInt32(cita.CustomFields["empresaBD"]);
            if (empresaBD == 0) contexto = AppContext.AppContext.ContextoUsu;
            else contexto = AppContext.AppContext.GetContextoEmpresa(empresaBD);
            _subusu = icodsubusu;
            _linea = Convert.ToInt32(cita.CustomFields["linea"]);
            _dfechaact = Convert.ToDateTime(cita.CustomFields["dfechaact"]);
            _inumexp = Convert.ToInt32(cita.CustomFields["inumexp"]);
            _iyear = Convert.ToInt32(cita.CustomFields["iyear"]);          
            _icodcli = Convert.ToInt32(cita.CustomFields["icodcli"]);
            // The appointment's stored integer colour is turned into a Color here.
            _color = Colores.DelphiIntColorToColor(Convert.ToInt32(cita.CustomFields["backcolor"]), false, true);
            _esExpediente = _inumexp > 0 && _iyear > 0;
            _descripcion = cita.Subject;
            _vistaControlClases = vistaControlClases;
            // tipobd is only read for client appointments; expediente appointments leave the
            // client type at 0.
            if (!_esExpediente) _iTipoCliente = Convert.ToInt32(cita.CustomFields["tipobd"]);
            // Menu setup and loading run last because loading needs every field above, contexto
            // included.
            EstablecerMenuConfiguracion(mostrarConfiguracion, menuConfiguracion);
            Inicializar();
        }

        /// <summary>
        /// Shows the settings area only when asked. If a menu is also given, it builds a separate
        /// ContextMenuStrip from the menu's dropdown items, set to open to the left, and gives it
        /// to btnOpciones. With no menu the button has no strip, and btnOpciones_Click shows
        /// nothing.
        /// </summary>
        private void EstablecerMenuConfiguracion(bool mostrarConfiguracion, ToolStripMenuItem menuConfiguracion)
        {
            pnlConfigFicha.Visible = mostrarConfiguracion;
            if (mostrarConfiguracion && menuConfiguracion != null)
            {
                var contextMenu = new ContextMenuStrip();
                foreach (ToolStripItem menu in menuConfiguracion.DropDownItems)
                    AuxContextMenuStrip.ClonarToolStripMenuItem(menu, contextMenu.Items);
                
                AuxContextMenuStrip.DesplegarMenuItemIzquierda(contextMenu.Items);
                btnOpciones.ContextMenuStrip = contextMenu;
            }
        }

        /// <summary>
        /// Content must be loaded before sizing, because ReajustarTamaño measures the labels and
        /// grid rows that CargarDatos creates.
        /// </summary>
        private void Inicializar()
        {
            CargarDatos();
            ReajustarTamaño(Width);
        }

        /// <summary>
        /// The class-control view replaces the configured fields entirely. The other views load
        /// expediente or client fields and then the state history.
        /// </summary>
        private void CargarDatos()
        {
            if (_vistaControlClases)
            {
                CargarPanelControlClases();
            }
            else
            {
                if (_esExpediente) CargarPanelExpediente();
                else CargarPanelCliente();
                CargarPanelEstados();
            }
        }

        /// <summary>
        /// Fills the state-history grid only when the configuration shows the appointment state
        /// field. Otherwise the grid stays empty and ReajustarTamaño hides the states section.
        /// </summary>
        private void CargarPanelEstados()
        {           
            if (VerCampoEstadoCita)
            {
                var columnas = new List<IColumnaGrid>();
                // mideTiempo is a zero-width column that grvHistorial_CellFormatting reads to
                // decide whether a row's time is shown.
                columnas.Add(new ColumnaGridNumero("", "mideTiempo", 0, false));
                // Draws each row's state as a 12x12 coloured circle. A DBNull state id, or an id
                // with no matching row in the state table, leaves the cell without an image.
                columnas.Add(new ColumnaGridImagen("", "idEstado", 20, true, (fila, valorCelda, devolverValorGrid, filaSeleccionada) => 
                {
                    Image image = null;
                    if (valorCelda != DBNull.Value)
                    {
                        TipoTablaEstados tablaEstados = (_esExpediente ? TipoTablaEstados.segexp : TipoTablaEstados.segcli);
                        // Both ids are compared as Int16, so the table id and the cell value match
                        // even when the two columns hold different numeric types.
                        var row = EstadosCita[tablaEstados].AsEnumerable().FirstOrDefault(r => Convert.ToInt16(r["id"]) == Convert.ToInt16(valorCelda));
                        if (row != null)
                            image = new Bitmap(Imagenes.CrearImagenCirculo(Colores.DelphiIntColorToColor(Convert.ToInt32(row["color"]), true, true)), new Size(12, 12));
                    }
                    return image;
                }));
                columnas.Add(new ColumnaGridFechaHora("Modificado", "fInicio", true));
                columnas.Add(new ColumnaGridTexto("Usuario", "usuario", 150, true));
                columnas.Add(new ColumnaGridTexto("Estado", "descripcion", 200, true));
                columnas.Add(new ColumnaGridTiempo("Tiempo", "tiempo", true));
                grvHistorial.añadirColumnas(columnas);
                TipoTablaEstados tipoTabla = (_esExpediente ? TipoTablaEstados.segexp : TipoTablaEstados.segcli);
                // History rows belong to the actuation's id in the state table that matches the
                // appointment kind, so Actuacion must be found for this to run.
                DataTable datos = ServicioEstadosCita.ObtenerHistorialActuacion(_instancia, _numEmpresa, Actuacion.id, tipoTabla);                
                grvHistorial.FiltrarYAsignarDataSource(datos);
                // The fInicio width is set after the data source is assigned, overriding the width
                // that came with that column.
                grvHistorial.Columns["fInicio"].Width = 120;
            }
        }

        /// <summary>
        /// Shows the class details of the actuation: name, date, start and end hours when present,
        /// and user. Expediente actuations (segexp) also show class type, room and, depending on
        /// configuration, occupancy and attendance counts.
        /// </summary>
        private void CargarPanelControlClases()
        {
            AñadirLabelInformacion("Clase", Actuacion.sactuacion, pnlDatosFicha);
            if (Actuacion is segexp) AñadirLabelInformacion("Tipo Clase", ((segexp)Actuacion).tipoClase, pnlDatosFicha);
            AñadirLabelInformacion("Fecha", Actuacion.dfechaact.ToShortDateString(), pnlDatosFicha);
            if (Actuacion.horainiact.HasValue) AñadirLabelInformacion("Hora inicio", Actuacion.horainiact.Value.ToShortTimeString(), pnlDatosFicha);
            if (Actuacion.horafinact.HasValue) AñadirLabelInformacion("Hora fin", Actuacion.horafinact.Value.ToShortTimeString(), pnlDatosFicha);
            AñadirLabelInformacion("Usuario", ObtenerUsuario(), pnlDatosFicha);
            if (Actuacion is segexp)
            {
                segexp s = (segexp)Actuacion;
                // Only classes of type "Curso" show the expediente description, under the
                // expediente caption from EtiquetasIni. It is skipped when the expediente or its
                // description is null.
                if (s.tipoClase == "Curso")
                {
                    string descripcionExpediente = Expediente?.descripcion;
                    if (descripcionExpediente != null)
                        AñadirLabelInformacion(AppContext.AppContext.EtiquetasIni.EtiqExpedientes(false), descripcionExpediente, pnlDatosFicha);
                }
                if (_configuracion.bvergestionclases) 
                {
                    List<ISegexpClientes> clientes = ServicioHistorial.ObtenerAsistenciaActuacion(_instancia, _numEmpresa, s.id, tipoCliente.Alumno);
                    // Occupancy is attending students over places: 7 students for 12 places shows
                    // "7/12".
                    AñadirLabelInformacion("Ocupación", string.Format("{0}/{1}", clientes.Count, s.numPlazas), pnlDatosFicha);
                }
                AñadirLabelInformacion("Aula", s.aula, pnlDatosFicha);
                // Attendance and absence labels are added only when the general configuration flag
                // equals 1.
                if (((ContextoCom)contexto).confGeneral.bvercontrolAsistencia == 1) CargarAsitenciaAusenciaControlClases(s.id);
            }
        }

        /// <summary>
        /// Always adds both labels. A value appears only when the summary lookup returns exactly
        /// one row and that column is not null; otherwise the label stays empty.
        /// </summary>
        private void CargarAsitenciaAusenciaControlClases(int idactuacion)
        {
            string asistenciasLbl = "";
            string ausenciasLbl = "";
            List<string> campos = new List<string> { "asistencias", "ausencias" };
            DataTable tablaAsistenciaAusencia = ServicioSegresumen.buscarCamposSegresumen(contexto, idactuacion, 0, campos);
            // Zero rows or several rows are treated alike: both counts stay as empty text.
            if (tablaAsistenciaAusencia != null && tablaAsistenciaAusencia.Rows.Count == 1)
            {
                int? asistencias = FactoriaConexionSqlServer.getNullableInt(tablaAsistenciaAusencia.Rows[0]["asistencias"]);
                int? ausencias = FactoriaConexionSqlServer.getNullableInt(tablaAsistenciaAusencia.Rows[0]["ausencias"]);
                if (asistencias.HasValue) asistenciasLbl = asistencias.Value.ToString();
                if (ausencias.HasValue) ausenciasLbl = ausencias.Value.ToString();
            }
            AñadirLabelInformacion("Asistencias", asistenciasLbl, pnlDatosFicha);
            AñadirLabelInformacion("Ausencias", ausenciasLbl, pnlDatosFicha);
        }

        /// <summary>
        /// Walks the configured expediente fields in their dictionary order and, for each visible
        /// one, tries loaders in a fixed order until one adds a label. First come agenda-specific
        /// fields, then general data (reflection on the expediente, then the general-data panel),
        /// custom expediente fields, the summary panel, history fields, custom values and
        /// indicators. A field that no loader recognises adds nothing.
        /// </summary>
        private void CargarPanelExpediente()
        {
            var fichaExp = VisualizacionAgenda.CargarConfiguracionCamposExpediente(_instancia, _numEmpresa, _operador, _configuracion);
            if (fichaExp.Count > 0)
            {
                foreach (var idCampo in fichaExp.Keys)
                {
                    var campo = fichaExp[idCampo];
                    if (campo.visible)
                    {
                        CamposFichaExp idControl = (CamposFichaExp)idCampo;
                        // The agenda-specific loader goes first, so its looked-up names win over
                        // raw codes that general data would show for the same id.
                        bool cargado = CargarCamposAgendaExpediente(idCampo, campo, pnlDatosFicha);
                        // Reflection on the expediente comes before the general-data panel. The
                        // panel is only built when reflection finds no property named by the
                        // field.
                        if (!cargado && datosGenerales.ContainsKey(idControl))
                        {
                            cargado = CargarDatosFicha(Expediente, campo, pnlDatosFicha);
                            if (!cargado) cargado = CargarControl(DatosGeneralesExp.Controls.Find(idControl.ToString(), true), pnlDatosFicha);
                        }

                        // Custom expediente fields are read from the expediente by property name,
                        // the same way as general data.
                        if (!cargado && camposPersonalizadosExp.ContainsKey((CamposFichaPersoExp)idControl)) cargado = CargarDatosFicha(Expediente, campo, pnlDatosFicha);
                        if (!cargado) cargado = CargarDatosResumenExpediente(campo, pnlDatosFicha);
                        if (!cargado) cargado = CargarCamposHistorial((IdCampos)idCampo, campo, pnlDatosFicha);
                        if (!cargado) cargado = CargarPersoValores((IdCampos)idCampo, campo, pnlDatosFicha);
                        if (!cargado) cargado = CargarIndicadoresExp(campo);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the property named by the field from the record through reflection, which matches
        /// public instance properties by exact case. A found property always adds a label, even
        /// when its value is null, and then the label is empty. An unknown or null name adds
        /// nothing and returns false.
        /// </summary>
        private bool CargarDatosFicha(object ficha, CampoFicha campo, Control panelPadre)
        {
            bool cargado = false;
            if (campo.nombreCampo != null)
            {
                PropertyInfo property = ficha.GetType().GetProperty(campo.nombreCampo);
                if (property != null)
                {
                    object valor = property.GetValue(ficha, null);
                    AñadirLabelInformacion(campo.etiqueta, valor?.ToString(), panelPadre);
                    cargado = true;
                }
            }
            return cargado;
        }

        /// <summary>
        /// Accepts only ids present in the resumenPestañas map. It copies the first control in the
        /// summary panel whose name is the field's nombreCampo; with no such control nothing is
        /// added.
        /// </summary>
        private bool CargarDatosResumenExpediente(CampoFicha campo, Control panelPadre)
        {
            bool cargado = false;
            if (resumenPestañas.ContainsKey((CamposResumen)campo.idCampo))
            {
                if (campo.nombreCampo != null)
                {
                    var campos = ResumenExpediente.Controls.Find(campo.nombreCampo, true);
                    if (campos.Length > 0)
                    {
                        Control control = campos[0];
                        AñadirLabelInformacion(control, panelPadre);
                        cargado = true;
                    }
                }
            }
            return cargado;
        }

        /// <summary>
        /// Accepts only ids present in the indicadoresExp map, and only visible ones. It copies the
        /// indicator control named after the field id through CargarControl.
        /// </summary>
        private bool CargarIndicadoresExp (CampoFicha datos)
        {
            bool cargado = false;
            if (indicadoresExp.ContainsKey((IndicadoresFichaExp)datos.idCampo))
            {
                if (datos.visible)
                {
                    var campos = IndicadoresExp.Controls.Find(datos.idCampo.ToString(), true);
                    cargado = CargarControl(campos, pnlDatosFicha);
                }
            }
            return cargado;
        }

        /// <summary>
        /// Same loader chain as the expediente version, adapted to clients. Agenda-specific fields
        /// come first, then general data (reflection on the client, then the client panel), history
        /// fields with the client type, profile values when visibility allows them, custom values
        /// and indicators. Each visible field stops at the first loader that adds a label.
        /// </summary>
        private void CargarPanelCliente()
        {
            var fichaCli = VisualizacionAgenda.CargarConfiguracionCamposCliente(_instancia, _numEmpresa, contexto.operador, _configuracion);
            bool FichaCliValida = fichaCli.Count > 0;
            if (FichaCliValida)
            {
                foreach (var idCampo in fichaCli.Keys)
                {
                    var campo = fichaCli[idCampo];
                    bool valido = campo.visible;
                    if (valido)
                    {
                        var idControl = (VisualizacionFicha.CamposFicha)idCampo;
                        // The return value of each loader decides whether the next is tried, so
                        // placing a loader earlier makes it win for any id it recognises.
                        bool cargado = CargarCamposAgendaCliente(idCampo, campo, pnlDatosFicha);
                        // datos generales
                        if (!cargado && VisualizacionFicha.datosGenerales.ContainsKey(idControl))
                        {
                            cargado = CargarDatosFicha(Cliente, campo, pnlDatosFicha);
                            if (!cargado)
                            {
                                var campos = DatosGeneralesCli.Controls.Find(idControl.ToString(), true);
                                cargado = CargarControl(campos, pnlDatosFicha);
                            }
                        }
                        // campos historial
                        if (!cargado) cargado = CargarCamposHistorial(idCampo, campo, pnlDatosFicha, _iTipoCliente);
                        // campos perfil
                        if (!cargado && VisibilidadCli.verPerfil) cargado = CargarDatosPerfil(idCampo, campo, pnlDatosFicha);
                        // campos personalizados
                        if (!cargado) cargado = CargarPersoValores(idCampo, campo, pnlDatosFicha);
                        // indicadores
                        if (!cargado) cargado = CargarIndicadoresCli(idCampo, campo);
                    }
                }
            }
        }        

        /// <summary>
        /// Adds a label only when the client's profile holds a value for this id; the value itself
        /// may be null or empty.
        /// </summary>
        private bool CargarDatosPerfil(IdCampos idCampo, CampoFicha campo, Control panelPadre)
        {
            bool cargado = false;
            if (ValoresPerfil.ContainsKey(idCampo))
            {
                string valor = ValoresPerfil[idCampo];
                AñadirLabelInformacion(campo.etiqueta, valor, panelPadre);
                cargado = true;
            }
            return cargado;
        }
        /// <summary>
        /// Accepts only ids listed in the client indicator map and marked visible, then copies the
        /// indicator control whose name is the id.
        /// </summary>
        private bool CargarIndicadoresCli(IdCampos idCampo, CampoFicha datos)
        {
            bool cargado = false;
            if (VisualizacionFicha.indicadores.ContainsKey((VisualizacionFicha.IndicadoresFicha)idCampo))
            {
                if (datos.visible)
                {
                    var campos = IndicadoresCli.Controls.Find(idCampo.ToString(), true);
                    cargado = CargarControl(campos, pnlDatosFicha);
                }
            }
            return cargado;
        }

        /// <summary>
        /// Adds a label only when a custom value exists for this id, using the field's own caption.
        /// </summary>
        private bool CargarPersoValores(IdCampos idCampo, CampoFicha campo, Control panelPadre)
        {
            bool cargado = false;
            if (PersoValores.ContainsKey(idCampo))
            {
                string valor = PersoValores[idCampo];
                AñadirLabelInformacion(campo.etiqueta, valor, panelPadre);
                cargado = true;
            }
            return cargado;
        }

        /// <summary>
        /// Usuario always produces a label, empty if nothing is found. Juzgado
        /// does so only when the actuation has a court code. Any other field does so only when the
        /// actuation has a property named nombreCampo, even if its value is null.
        /// </summary>
        private bool CargarCamposHistorial(IdCampos idCampo, CampoFicha campo, Control panelPadre, int? iTipoCliente = null)
        {
            bool cargado = false;
            string valor = null;
            if (VisualizacionAgenda.DatosGeneralesHistorial.ContainsKey((CamposHistorial)idCampo))
            {
                // The user field does not come from the actuation record; it comes from _subusu
                // through ObtenerUsuario.
                if (idCampo == (IdCampos)CamposHistorial.subusu)
                {
                    valor = ObtenerUsuario();
                    AñadirLabelInformacion(campo.etiqueta, valor, panelPadre);
                    cargado = true;
                }
                else if (idCampo == (IdCampos)CamposHistorial.codjuzga)
                {
                    // The court code is read from the actuation cast to segexp, and the court's
                    // name is looked up by that code.
                    int? codJuzgado = ((segexp)Actuacion).codjuzga;
                    if (codJuzgado != null)
                    {
                        var juzgado = ServicioJuzgados.buscarJuzgado(_instancia, _numEmpresa, codJuzgado.Value, true);
                        valor = juzgado.juzgado1;
                        AñadirLabelInformacion(campo.etiqueta, valor, panelPadre);
                        cargado = true;
                    }
                }
                else if (!string.IsNullOrEmpty(campo.nombreCampo))
                {
                    // Any other history field is read by property name from the actuation. The
                    // value is formatted by the field type and shown after the field caption.
                    PropertyInfo property = Actuacion.GetType().GetProperty(campo.nombreCampo);
                    if (property != null)
                    {
                        object obj = property.GetValue(Actuacion, null);
                        if (obj != null)
                        {
                            switch (campo.tipo)
                            {
                                // Dates are always shown day/month/year, whatever the current
                                // culture.
                                case TipoCampo.fecha:
                                    valor = Convert.ToDateTime(obj).ToString("dd/MM/yyyy");
                                    break;
                                case TipoCampo.tiempo:
                                    // A DateTime keeps only its time of day in seconds, and
                                    // numbers are taken as seconds: 5400 or 01:30:00 both show
                                    // "01:30:00".
                                    int segundos = 0;
                                    if (obj is DateTime) segundos = (int)((DateTime)obj).TimeOfDay.TotalSeconds;
                                    else segundos = Convert.ToInt32(obj);
                                    TimeSpan ts = TimeSpan.FromSeconds(segundos);
                                    valor = ts.ToString();
                                    break;
                                // Money values use the object's own ToString with a trailing euro
                                // sign, so decimals follow the current culture.
                                case TipoCampo.money:
                                    valor = string.Format("{0} €", obj.ToString());
                                    break;
                                default:
                                    valor = obj.ToString();
                                    break;
                            }
                        }
                        // Reached whenever the property exists, so a null value still adds a
                        // label, with an empty value.
                        AñadirLabelInformacion(campo.etiqueta, valor, panelPadre);
                        cargado = true;
                    }
                }
            }
            return cargado;
        }

        /// <summary>
        /// Code 0 is shown as "DESPACHO" with no lookup. Any other code returns the user's name, or
        /// null when no user is found.
        /// </summary>
        private string ObtenerUsuario()
        {
            if (_subusu == 0) return "DESPACHO";
            else
            {
                var usu = ServicioUsuarios.obtenerUsuario(_instancia, _numEmpresa, _subusu);
                return usu?.nombre;
            }
        }

        /// <summary>
        /// Handles only ids listed as agenda client fields. The photo case shows the photo area
        /// instead of a label. The linked-record cases always add a label, empty when the link is
        /// missing, zero or not found, so they always return true for those ids.
        /// </summary>
        private bool CargarCamposAgendaCliente(IdCampos idCampo, CampoFicha campo, Control panelPadre)
        {
            string valor = null;
            bool cargado = false;
            if (VisualizacionAgenda.DatosGeneralesAgendaCliente.ContainsKey((CamposAgendaCliente)idCampo))
            {
                CamposAgendaCliente idCampoAgenda = (CamposAgendaCliente)idCampo;
                switch (idCampoAgenda)
                {
                    // Showing the photo container also changes layout: ObtenerWidthPanel subtracts
                    // its width, ObtenerNumColumnas drops one column and ObtenerHeightPanel keeps
                    // the panel at least as tall as the photo.
                    case CamposAgendaCliente.foto:
                        {
                            pnlContenedorImagen.Visible = true;                            
                            pnlImagen.Inicializar(contexto, Cliente.icodcli);
                            pnlImagen.CargarFotoFicha();
                            cargado = true;
                            break;
                        }
                    case CamposAgendaCliente.aseguradora:
                        {
                            // The insurer is itself a client record, found by the client's
                            // codmutua, and its name is shown.
                            if (Cliente.codmutua != null && Cliente.codmutua.Value > 0)
                            {
                                var mutua = ServicioClientes.buscarCliente(_instancia, _numEmpresa, Cliente.codmutua.Value, false);
                                valor = mutua?.snombrecli;
                            }
                            AñadirLabelInformacion(campo.etiqueta, valor, panelPadre);
                            cargado = true;
                            break;
                        }
                    case CamposAgendaCliente.contacto:
                        {
                            if (Cliente.codcontacto.HasValue && Cliente.codcontacto.Value > 0)
                            {
                                var contacto = ServicioContactos.buscarContacto(_instancia, _numEmpresa, Cliente.codcontacto.Value, false);
                                valor = contacto?.nombre;
                            }
                            AñadirLabelInformacion(campo.etiqueta, valor, panelPadre);
                            cargado = true;
                            break;
                        }
                    case CamposAgendaCliente.centro:
                        {
                            if (Cliente.idcentros != null && Cliente.idcentros.Value > 0)
                            {
                                centrospredef centro = null;
                                // A centre code with no matching centre raises
                                // InstanceNotFoundException; it is swallowed so the label still
                                // appears, with an empty value.
                                try
                                {
                                    centro = ServicioCentros.buscarCentro(_instancia, _numEmpresa, Cliente.idcentros.Value);
                                    valor = centro?.sdescripcion;
                                }
                                catch (InstanceNotFoundException) { }
                            }
                            AñadirLabelInformacion(campo.etiqueta, valor, panelPadre);
                            cargado = true;
                            break;
                        }
                }
            }
            return cargado;
        }

        /// <summary>
        /// Handles only ids listed as agenda expediente fields. Linked names and phones are looked
        /// up by the codes stored on the expediente. Reference fields are read by reflection, and
        /// court province and phone come from the expediente's court. Every handled case adds a
        /// label, empty when the code is missing or nothing is found.
        /// </summary>
        private bool CargarCamposAgendaExpediente(IdCamposExp idCampo, CampoFicha campo, Control panelPadre)
        {
            string valor = null;
            bool cargado = false;
            // The caption is taken up front; the reference-field cases use it as the label prefix.
            string prefijo = campo.etiqueta;
            if (VisualizacionAgenda.DatosGeneralesAgendaExpediente.ContainsKey((CamposAgendaExpediente)idCampo))
            {
                CamposAgendaExpediente idCampoAgenda = (CamposAgendaExpediente)idCampo;
                PropertyInfo property;
                switch (idCampoAgenda)
                {
                    case CamposAgendaExpediente.codabocon:
                        {
                            if (Expediente.codabocon != null && Expediente.codabocon.Value > 0)
                            {
                                var abogado = ServicioAbogados.buscarAbogado(_instancia, _numEmpresa, Expediente.codabocon.Value);
                                valor = abogado?.snombreabo;
                            }
                            AñadirLabelInformacion(campo.etiqueta, valor, panelPadre);
                            cargado = true;
                            break;
                        }
                    case CamposAgendaExpediente.codprocon:
                        {
                            if (Expediente.codprocon != null && Expediente.codprocon.Value > 0)
                            {
                                var procurador = ServicioProcuradores.buscarProcurador(_instancia, _numEmpresa, Expediente.codprocon.Value);
                                valor = procurador?.snombrepro;
                            }
                            AñadirLabelInformacion(campo.etiqueta, valor, panelPadre);
                            cargado = true;
                            break;
                        }
                    case CamposAgendaExpediente.ClientePrincipalMovil:
                        {
                            if (Expediente.codcliente != null && Expediente.codcliente.Value > 0)
                            {
                                var cliente = ServicioClientes.buscarCliente(_instancia, _numEmpresa, Expediente.codcliente.Value, false);
                                valor = cliente?.smovilcli;
                            }
                            AñadirLabelInformacion(campo.etiqueta, valor, panelPadre);
                            cargado = true;
                            break;
                        }
                    case CamposAgendaExpediente.ClientePrincipalTelefono:
                        {
                            if (Expediente.codcliente != null && Expediente.codcliente.Value > 0)
                            {
                                var cliente = ServicioClientes.buscarCliente(_instancia, _numEmpresa, Expediente.codcliente.Value, false);
                                valor = cliente?.stelefonocli;
                            }
                            AñadirLabelInformacion(campo.etiqueta, valor, panelPadre);
                            cargado = true;
                            break;
                        }
                    case CamposAgendaExpediente.ClienteContrario:
                        {
                            if (Expediente.codcolitiga != null && Expediente.codcolitiga.Value > 0)
                            {
                                var cliente = ServicioClientes.buscarCliente(_instancia, _numEmpresa, Expediente.codcolitiga.Value, false);
                                valor = cliente?.snombrecli;
                            }
                            AñadirLabelInformacion(campo.etiqueta, valor, panelPadre);
                            cargado = true;
                            break;
                        }
                    case CamposAgendaExpediente.ReferenciaInterna:
                    case CamposAgendaExpediente.ReferenciaCliente:
                    case CamposAgendaExpediente.Demanda:
                    case CamposAgendaExpediente.NumDocumentoJudicial:
                    case CamposAgendaExpediente.Testimonio:
                    case CamposAgendaExpediente.JDO:
                        {
                            // These cases rely on the enum member's name matching a public
                            // property of the expediente exactly; if it does not, the label is
                            // added with an empty value.
                            property = Expediente.GetType().GetProperty(idCampoAgenda.ToString());
                            if (property != null)
                            {
                                object obj = property.GetValue(Expediente, null);
                                valor = obj?.ToString();
                                cargado = true;
                            }
                            AñadirLabelInformacion(prefijo, valor, panelPadre);
                            cargado = true;
                            break;
                        }
                    case CamposAgendaExpediente.ProvOficinaCorrespondiente:
                        {
                            if (Expediente.codpropro != null && Expediente.codpropro.Value > 0)
                            {
                                // The linked record is looked up through ServicioAbogados by
                                // codpropro, and its phone number is shown.
                                var proprocorresp = ServicioAbogados.buscarAbogado(_instancia, _numEmpresa, Expediente.codpropro.Value);
                                valor = proprocorresp?.stelefonoabo;
                            }
                            AñadirLabelInformacion(campo.etiqueta, valor, panelPadre);
                            cargado = true;
                            break;
                        }
                    case CamposAgendaExpediente.Provincia:
                    case CamposAgendaExpediente.Telefono:
                        {
                            // With a null court code the lifted comparison is false, so no lookup
                            // happens and the label is empty.
                            if(Expediente.codjuzga > 0)
                            {
                                var juzgado = ServicioJuzgados.buscarJuzgado(_instancia, _numEmpresa, Expediente.codjuzga.Value, false);
                                if (idCampoAgenda == CamposAgendaExpediente.Provincia) valor = juzgado?.provincia;
                                if (idCampoAgenda == CamposAgendaExpediente.Telefono) valor = juzgado?.telefono;
                            }
                            AñadirLabelInformacion(campo.etiqueta, valor, panelPadre);
                            cargado = true;
                            break;
                        }
                }
            }
            return cargado;
        }

        /// <summary>
        /// Uses only the first control found. A Panel or MNPanel adds one label per child, any
        /// other control adds a single label. It returns true whenever something was found, even if
        /// that container has no children.
        /// </summary>
        private bool CargarControl(Control[] campos, Control panelPadre)
        {
            bool cargado = false;
            if (campos.Length > 0)
            {
                Control control = campos[0];
                if (control is Panel || control is MNPanel)
                {
                    foreach (Control c in control.Controls)
                        AñadirLabelInformacion(c, panelPadre);
                }
                else AñadirLabelInformacion(control, panelPadre);
                cargado = true;
            }
            return cargado;
        }

        /// <summary>
        /// Takes caption and value from an MNIndicador. Any other control is cast to MNCampo, so
        /// only these two kinds may reach here, or the cast throws.
        /// </summary>
        private void AñadirLabelInformacion(Control campo, Control panelPadre)
        {
            string etiqueta, valor;
            if (campo is MNIndicador)
            {
                MNIndicador indicador = (MNIndicador)campo;
                etiqueta = indicador.Etiqueta;
                valor = indicador.Valor;
            }
            else
            {
                MNCampo mnCampo = (MNCampo)campo;
                etiqueta = mnCampo.Etiqueta;
                valor = mnCampo.Text;
                // Date fields use their stored DateTime rather than the displayed text and are
                // shown day/month/year; with no value they show an empty string.
                if (mnCampo.Tipo == TipoCampo.fecha) valor = mnCampo.Valor != null ? ((DateTime)mnCampo.Valor).ToString("dd/MM/yyyy") : string.Empty;
            }
            AñadirLabelInformacion(etiqueta, valor, panelPadre);
        }
        /// <summary>
        /// Each call appends one flow panel to the parent, holding a caption label and a value
        /// label, in that order. AjustarTamañoColumnas relies on that layout. The caption gets a
        /// colon: "Aula" becomes "Aula:". The caption must not be null because it is trimmed; the
        /// value may be.
        /// </summary>
        private void AñadirLabelInformacion(string etiqueta, string valor, Control panelPadre)
        {
            LabelMN asd = new LabelMN();
            asd.Estilo = LabelMN.EEstiloLabel.Normal;
            asd.AutoSize = true;
            asd.Text = string.Format("{0}:", etiqueta.Trim());
            LabelMN lblCampo = new LabelMN();
            lblCampo.Estilo = LabelMN.EEstiloLabel.Normal;
            lblCampo.AutoSize = true;
            lblCampo.Text = valor?.Trim();
            MNFlowLayoutPanel pnlLblInformacion = new MNFlowLayoutPanel();
            pnlLblInformacion.Controls.Add(asd);
            pnlLblInformacion.Controls.Add(lblCampo);
            panelPadre.Controls.Add(pnlLblInformacion);            
        }

        /// <summary>
        /// Splits the available width evenly and removes the row's margin. With 900 pixels, 3
        /// columns and a margin of 6, each column gets 294. numColumnas must not be zero, and
        /// ObtenerNumColumnas gives zero when only one column is set and the photo is shown.
        /// </summary>
        int CalcularAnchoColumna(int anchoTotal, int anchoCampo, int anchoValor, int margenHorizontal, int numColumnas)
        {
            int ancho = anchoTotal / numColumnas - margenHorizontal;
            return CalcularAnchoPAnel(anchoCampo + anchoValor, ancho, ancho);
        }
        /// <summary>
        /// Returns the panel width when the content fits, otherwise the panel width plus one
        /// column. With a 294-pixel column, 250 pixels of content returns 294 and 400 returns 588.
        /// </summary>
        int CalcularAnchoPAnel(int anchoContenido, int anchoPanel, int anchoColumna)
        {
            if ( anchoContenido > anchoPanel)
            {
                anchoPanel = anchoPanel + anchoColumna;
                CalcularAnchoPAnel(anchoContenido, anchoColumna, anchoPanel);
            }
            return anchoPanel;
        }
     
        /// <summary>
        /// Each child must be a flow panel built by AñadirLabelInformacion, with the caption first
        /// and the value second. Its width comes from the column calculation, and its height is the
        /// value label's height plus the row's vertical margin.
        /// </summary>
        private void AjustarTamañoColumnas(Control panel)
        {
            foreach (Control c in panel.Controls)
            {
                var pnl = (MNFlowLayoutPanel)c;
                int anchoCampo = pnl.Controls[0].Width + pnl.Controls[0].Margin.Horizontal;
                int anchoValor = pnl.Controls[1].Width + pnl.Controls[1].Margin.Horizontal;
                int anchoColumna = CalcularAnchoColumna(ObtenerWidthPanel(panel), anchoCampo, anchoValor, pnl.Margin.Horizontal, ObtenerNumColumnas(panel));
                pnl.Size = new Size(anchoColumna, pnl.Controls[1].Height + pnl.Margin.Vertical);
            }
        }

        /// <summary>
        /// Starts from the card width minus its padding. For pnlDatosFicha it also removes the
        /// settings area and, while shown, the photo. For example, 900 - 10 - 30 - 120 = 740.
        /// Panels are compared by Name.
        /// </summary>
        private int ObtenerWidthPanel(Control panel)
        {
            int anchoTotal = Width - Padding.Horizontal;
            if (panel.Name == pnlDatosFicha.Name)
            {
                anchoTotal = anchoTotal - pnlConfigFicha.Width;
                if (pnlContenedorImagen.Visible)
                {
                    anchoTotal = anchoTotal - pnlContenedorImagen.Width;
                }
            }
            return anchoTotal;
        }

        /// <summary>
        /// Uses the bottom edge of the last child, which assumes the flow layout puts the last row
        /// lowest. An empty panel gives 0, and with the photo shown pnlDatosFicha is at least as
        /// tall as the photo.
        /// </summary>
        private int ObtenerHeightPanel(Control panel)
        {
            int height = 0;
            if (panel.Controls.Count > 0)
            {
                height = panel.Controls[panel.Controls.Count - 1].Location.Y + panel.Controls[panel.Controls.Count - 1].Height;
                if (panel.Name == pnlDatosFicha.Name && pnlContenedorImagen.Visible) height = Math.Max(pnlContenedorImagen.Height, height);
            }          
            return height;
        }

        /// <summary>
        /// The photo takes the place of one column in pnlDatosFicha, so 3 requested columns become
        /// 2 there; other panels keep the requested count.
        /// </summary>
        private int ObtenerNumColumnas(Control panel)
        {
            int numColumnas = _numColumnas;
            if (panel.Name == pnlDatosFicha.Name && pnlContenedorImagen.Visible) numColumnas = _numColumnas - 1;
            return numColumnas;
        }

        /// <summary>
        /// Re-runs the whole layout for a new width. It sizes the rows, shows only the sections
        /// with content, sizes the field and indicator panels and, if shown, the states section.
        /// The card's height becomes its vertical padding plus the heights of the visible sections.
        /// </summary>
        public void ReajustarTamaño(int width)
        {
            btnOpciones.Image = Resources.configuración;
            Width = width;
            // Rows are sized before the panels, because ObtenerHeightPanel reads the positions and
            // heights of the rows after sizing.
            AjustarTamañoColumnas(pnlDatosFicha);
            AjustarTamañoColumnas(pnlDatosIndicadores);
            pnlFicha.Visible = pnlDatosFicha.Controls.Count > 0;
            pnlIndicadores.Visible = pnlDatosIndicadores.Controls.Count > 0;            
            // The states section needs both the configuration switch and at least one grid row.
            pnlEstados.Visible = VerCampoEstadoCita && (grvHistorial.RowCount > 0);
            
            pnlDatosFicha.Width = ObtenerWidthPanel(pnlDatosFicha);
            pnlDatosFicha.Size = new Size(ObtenerWidthPanel(pnlDatosFicha), ObtenerHeightPanel(pnlDatosFicha));
            pnlDatosIndicadores.MinimumSize = new Size(ObtenerWidthPanel(pnlDatosIndicadores), ObtenerHeightPanel(pnlDatosIndicadores));         
            // Hidden sections add no height, so a card with no content is only as tall as its
            // padding.
            int height = Padding.Vertical;
            if (pnlFicha.Visible) height = height + pnlFicha.Height;
            if (pnlIndicadores.Visible) height = height + pnlIndicadores.Height;            
            if (pnlEstados.Visible)
            {
                pnlEstados.Width = ObtenerWidthPanel(pnlEstados);
                pnlEstados.Height = ObtenerHeightEstados();
                height = height + pnlEstados.Height;

                // The grid fills the states section below its title and top padding.
                grvHistorial.Height = pnlEstados.Height - lblEstadosCita.Height - pnlEstados.Padding.Top;
                grvHistorial.Width = pnlEstados.Width;
            }
            Size = new Size(Width, height);
        }

        /// <summary>
        /// Adds 30 pixels per grid row after the first. With 8 rows and 3 columns, min(7, 5) = 5
        /// rows gives 71 + 150 = 221. With 4 columns all 7 count, giving 281. One row or fewer
        /// keeps the base 71.
        /// </summary>
        private int ObtenerHeightEstados()
        {
            int height = HEIGTH_ESTADOS;
            if (grvHistorial.Rows.Count > 1)
            {
                int numFilas = _numColumnas > 3 ? grvHistorial.Rows.Count - 1 : Math.Min(grvHistorial.Rows.Count - 1, MAX_ESTADOS_MOSTRAR);
                height = height + (numFilas * 30);
            }
            return height;
        }

        /// <summary>
        /// Opens the menu built by EstablecerMenuConfiguracion below the button's bottom-right
        /// corner; with no menu the click does nothing.
        /// </summary>
        private void btnOpciones_Click(object sender, EventArgs e)
        {
            btnOpciones.ContextMenuStrip?.Show(btnOpciones, new Point(btnOpciones.Width, btnOpciones.Height), ToolStripDropDownDirection.BelowLeft);
        }

        /// <summary>
        /// Clearing the selection on every change keeps history rows from ever showing as selected.
        /// </summary>
        private void grvHistorial_SelectionChanged(object sender, EventArgs e)
        {
            grvHistorial.ClearSelection();
        }

        /// <summary>
        /// Blanks the time cell when the time is 0 or when the row's mideTiempo flag is false, so
        /// only rows that measure time show a duration.
        /// </summary>
        private void grvHistorial_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (grvHistorial.Columns[e.ColumnIndex].Name == "tiempo" && (Convert.ToInt32(e.Value) == 0 || !Convert.ToBoolean(grvHistorial.Rows[e.RowIndex].Cells["mideTiempo"].Value))) 
                e.Value = null;
        }
    }
}
