/*
 * Holds the fields, properties and constructors of a window for choosing client and file records,
 * shown on a clientes tab and an expedientes tab. Every public constructor funnels into one
 * private constructor. That constructor builds the controls first, then stores the context,
 * selection type and module, and runs property setters that write to those controls. Callers
 * adjust the window through public fields and read the choice back from the *Seleccionado fields
 * or from the clientesSeleccionados and expedientesSeleccionados lists. In multiple selection mode
 * those lists are read from the clientes and expedientes tables instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Comun.Seleccion;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioExpedientes;

namespace Comun
{
    public partial class frmSeleccionarFicha : Controles.IxraLix.MNMainForm, Comun.Auxiliar.IRefrescable
    {
        #region Constantes

        /// <summary>
        /// Name of the check column for multiple selection.
        /// </summary>
        private const string COLUMNA_SELECCION_MULTIPLE = "sel";
        private const string COL_BASE_DATOS = "tipobd";
        private const string CODIGO_CLI = "Código";
        private const string Expedientes = "Expedientes";
        private const string FiltroPropio = "Mi ficha de trabajador";
        private static readonly List<string> DATOS_SIN_CARGA_RETARDADA = new List<string> { "expediente" };

        /// <summary>
        /// Folder paths and value names for the window's saved settings: filter text and combos,
        /// exact search, year, multiple selection, window size and state, and association options.
        /// </summary>
        private const string CarpetaRegistroCliente = "Comun\\SelecionarFicha\\Clientes";
        private const string CarpetaRegistroExpedientes = "Comun\\SelecionarFicha\\Expedientes";
        private string CarpetaRegistroGlobal = "Comun\\SelecionarFicha";
        private const string ClaveTextoFiltro = "TextoFiltro";
        private const string ClaveComboFiltro = "ComboFiltro";
        private const string ClaveBusquedaExacta = "BusquedaExacta";
        /// <summary>
        /// Not a constant because ClaveComboFiltroPerso can replace it, so a caller can keep its
        /// own saved value for the type combo.
        /// </summary>
        private string ClaveRegComboSel = "ComboTipoCliente";
        private const string ClaveComboTipoBD = "ComboTipoBD";
        private const string ClaveComboEstado = "ComboEstado";
        private const string ClaveCheckAño = "CheckAño";
        private const string ClaveTextoAño = "Año";
        private const string ClaveSeleccionMultiple = "SeleccionMultiple";
        private const string ClaveAnchuraVentana = "Anchura";
        private const string ClaveAlturaVentana = "Altura";
        private const string ClaveEstadoVentana = "EstadoVentana";
        private const string ClaveCheckActuaciones = "CheckActuaciones";
        private const string ClaveCheckAsociarExpedientes = "CheckAsociarExpedientes";
        private const string ClaveRadModo = "ModoAsociacion";

        #endregion

        #region Variables de clase

        /// <summary>
        /// Copied out of the context once, in the private constructor.
        /// </summary>
        private ContextoUsu contexto;
        private string instancia;
        private int numEmpresa;
        private config configuracion;
        private Operador operador;
        /// <summary>
        /// Field initializers run before any constructor body, so both services come from the
        /// shared factory before InitializeComponent.
        /// </summary>
        private ServicioClientes servicioClientes = Modelo.Factorias.Servicios.ServicioClientes;
        private ServicioExpedientes servicioExpedientes = Modelo.Factorias.Servicios.ServicioExpedientes;

        private tipoSeleccion tipo;
        private desdeModulo desde;
        /// <summary>
        /// Public settings the caller writes; of these, only tipoCliente is also set by the
        /// constructors.
        /// </summary>
        public ServicioClientes.tipoCliente tipoCliente = ServicioClientes.tipoCliente.Todos;
        public List<ServicioClientes.tipoCliente> tiposClienteAOcultar;
        public List<int> registrosAOcultar;
        public List<int> registrosAMostrar;
        public List<int> FiltroCentros = new List<int>();

        private DataTable clientes;
        private DataTable expedientes;

        /// <summary>
        /// Built once and never replaced: labels by number, plus the combo position for each client
        /// type alongside the reverse map from position to type.
        /// </summary>
        private readonly Dictionary<int, string> etiquetasTiposCliente = new Dictionary<int, string>();
        private readonly Dictionary<ServicioClientes.tipoCliente, int> posicionCombo = new Dictionary<ServicioClientes.tipoCliente, int>();
        private readonly Dictionary<int, ServicioClientes.tipoCliente> equivalenciasCombo = new Dictionary<int, ServicioClientes.tipoCliente>();

        /// <summary>
        /// Result fields where -1 means nothing chosen. This is how clientesSeleccionados and
        /// expedientesSeleccionados tell a client choice from a file choice in single mode.
        /// </summary>
        public int icodcliSeleccionado = -1;
        public int inumexpSeleccionado = -1;
        public int iyearSeleccionado = -1;
        public int iLineaSeleccionada;
        public int? icodoporSeleccionado;
        public DateTime dfechaactSeleccionado = DateTime.MinValue;
        public int lineaactSeleccionado = -1;
        public IActuacion actuacionCreada;
        public int subusuSeleccionado = -1;
        public panelAsociarOpcion opcionEscogida = panelAsociarOpcion.crearNueva;
        public bool seleccionRealizada;
        public string txtIniTecleado;
        public string tituloVentanaRefresco;
        public string refPropia;
        public string TipoExpediente;
        public string TextoCorreo;
        public filtroSelExp filtroSelExp;

        public OpcionesSeleccionFicha pnlOpcionesAvanzadas;
        private PopupControl.Popup pop;
        private List<int> usuarios = new List<int>();

        private bool _seleccionMultiple;
        private bool crearVentanaNuevaActuacion;
        private bool verOpciones;
        private bool verbtnOpc;
        private bool esXMLInicioCurso;
        private bool esXMLFinCurso;
        private bool esXMLAlumno;
        private bool _esOporRecobro;
        private bool seleccionarCli;
        private bool cargaRetardada;
        private bool cargaAlumnos;
        private bool aplicarFiltros;
        private int icodpac;
        public int icodclialumno;
        private int? codigoTipoClienteOrigen;
        private bool esCargaDatosExternos;
        private string condicionClientes;
        private string condicionExpedientes;

        private bool bloquearCargaInicial = true;
        private bool rejillaInicializada;
        private bool formLoadFinalizado;
        private bool primeraCargaClientes = true;
        private bool primeraCargaExpedientes = true;
        private int marca;
        private int tempMarca;
        private int numeroClientesSeleccionados;
        private int numeroExpedientesSeleccionados;
        private string filtroAnterior;
        private string cargadosExpedientesPorNombreCliente;
        private string UltimoFiltroRapidoAvanzado;
        private readonly List<string> camposAañadir = new List<string>();
        private bool cargarDatosPerso;

        public bool GestionOcupacion;
        public bool TimeReport;
        public bool MostrarBloqueNuevosFiltros;
        public bool MostrarCambioVista;
        public bool MostrarBotonMisTareas;
        public bool MostrarFiltroPropio;
        public bool NoCargarRegistro;
        public bool CargarFiltroTipoCliente;
        public bool GuardarCriterioTextoFiltrosRapidos;

        private MostrarPanelAsociar _mostrarPanelAsociar = MostrarPanelAsociar.NoMostrar;

        #endregion

        #region Eventos

        public event SeleccionFichaEventHandler FichaSeleccionada;
        /// <summary>
        /// The new modifier hides the Closing event inherited from the form, so handlers attached
        /// through a frmSeleccionarFicha reference go to this event, not to the base one.
        /// </summary>
        public new event CancelEventHandler Closing;

        #endregion

        #region Propiedades

        public bool seleccionMultiple
        {
            get { return _seleccionMultiple; }
            // Keeps the field, the menu check mark and activarSeleccionMultiple in step. It first
            // runs from the private constructor, after InitializeComponent, because it writes to
            // mnuActuacionBloque.
            set
            {
                _seleccionMultiple = value;
                mnuActuacionBloque.Checked = value;
                activarSeleccionMultiple(value);
            }
        }

        public MostrarPanelAsociar mostrarPanelAsociar
        {
            get { return _mostrarPanelAsociar; }
            // Every assignment, not only the first, reruns AjustarPanelAsociar.
            set
            {
                _mostrarPanelAsociar = value;
                AjustarPanelAsociar();
            }
        }

        public bool MostrarBotonAltas
        {
            get { return _mostrarBotonAltas; }
            // The chained assignment writes the same value to the field and to the button's
            // Visible. The getter returns the field, so it reports the last value set rather than
            // reading the control.
            set { _mostrarBotonAltas = btnAltas.Visible = value; }
        }
        private bool _mostrarBotonAltas;

        public bool MostrarBotonBajas
        {
            get { return _mostrarBotonBajas; }
            set { _mostrarBotonBajas = btnBaja.Visible = value; }
        }
        /// <summary>
        /// Bajas and Modificar start as true, while Altas starts as false until the private
        /// constructor sets it from visibleAltaCliente.
        /// </summary>
        private bool _mostrarBotonBajas = true;

        public bool MostrarBotonModificar
        {
            get { return _mostrarBotonModificar; }
            set { _mostrarBotonModificar = btnModificar.Visible = value; }
        }
        private bool _mostrarBotonModificar = true;

        /// <summary>
        /// Clave de registro propia para el tipo de ficha elegido en el combo.
        /// </summary>
        public string ClaveComboFiltroPerso
        {
            get { return ClaveRegComboSel; }
            set { ClaveRegComboSel = value; }
        }

        private string EtiquetaNif => contexto.EtiquetaNif;

        private bool esPestañaExpedientes => tabTipos.SelectedIndex == 1;

        private bool pestañaExpedientesSeleccionada => tabTipos.SelectedIndex == 1;

        /// <summary>
        /// Index 1 is the expedientes tab; any other index gives gridClientes.
        /// </summary>
        private Controles.IxraLix.GarraNix GridActivo => esPestañaExpedientes ? gridExpedientes : gridClientes;

        /// <summary>
        /// La entrada del filtro propio del combo de tipos muestra sólo la ficha de trabajador del operador.
        /// </summary>
        private bool esPropioTrabajador => cmbTipoBD.SelectedIndex >= 0 && Convert.ToString(cmbTipoBD.Items[cmbTipoBD.SelectedIndex]) == FiltroPropio;

        /// <summary>
        /// Clientes marcados en la selección múltiple, o el elegido en la simple (ninguno si se eligió un expediente).
        /// </summary>
        public List<int> clientesSeleccionados
        {
            get
            {
                // Built fresh on each read. In multiple mode it takes icodcli from every row of
                // clientes that passes esColumnaSelMarcada, so marked rows 5 and 9 give [5, 9],
                // and a null table gives an empty list. In single mode it holds
                // icodcliSeleccionado, or nothing when that is -1.
                var lista = new List<int>();
                if (seleccionMultiple)
                {
                    if (clientes != null)
                        lista.AddRange(clientes.Rows.Cast<DataRow>().Where(esColumnaSelMarcada).Select(r => Convert.ToInt32(r["icodcli"])));
                }
                else if (icodcliSeleccionado != -1)
                    lista.Add(icodcliSeleccionado);
                return lista;
            }
        }

        /// <summary>
        /// Expedientes marcados (número y año) en la selección múltiple, o el elegido en la simple (ninguno si se eligió un cliente).
        /// </summary>
        public List<int[]> expedientesSeleccionados
        {
            get
            {
                // Each entry is a pair: the file number at index 0 and the year at index 1, read
                // from inumexp and iyear. Single mode pairs inumexpSeleccionado with
                // iyearSeleccionado and stays empty when the number is -1.
                var lista = new List<int[]>();
                if (seleccionMultiple)
                {
                    if (expedientes != null)
                        lista.AddRange(expedientes.Rows.Cast<DataRow>().Where(esColumnaSelMarcada).Select(r => new[] { Convert.ToInt32(r["inumexp"]), Convert.ToInt32(r["iyear"]) }));
                }
                else if (inumexpSeleccionado != -1)
                    lista.Add(new[] { inumexpSeleccionado, iyearSeleccionado });
                return lista;
            }
        }

        #endregion

        #region Constructores

        /// <summary>
        /// Common target of every public constructor.
        /// </summary>
        private frmSeleccionarFicha(ContextoUsu contexto, tipoSeleccion tipo, desdeModulo desde, ServicioClientes.tipoCliente tipoCliente, bool visibleAltaCliente, bool seleccionMultiple)
        {
            // Must come first, because the MostrarBotonAltas and seleccionMultiple setters below
            // write to btnAltas and mnuActuacionBloque.
            InitializeComponent();
            this.contexto = contexto;
            this.instancia = contexto.instancia;
            this.numEmpresa = contexto.numEmpresa;
            this.configuracion = contexto.configuracion;
            this.operador = contexto.operador;
            this.tipo = tipo;
            this.desde = desde;
            this.tipoCliente = tipoCliente;
            this.MostrarBotonAltas = visibleAltaCliente;
            this.seleccionMultiple = seleccionMultiple;

            if (tipo == tipoSeleccion.SoloClientes) tabTipos.SelectedIndex = 0;
            else if (tipo == tipoSeleccion.SoloExpedientes) tabTipos.SelectedIndex = 1;
            // The client type panel shows only for SoloClientes and pnlTipoBD in every other case,
            // so exactly one of the two is visible.
            pnlTipoCliente.Visible = tipo == tipoSeleccion.SoloClientes;
            pnlTipoBD.Visible = tipo != tipoSeleccion.SoloClientes;
            // Receives the tab index just settled, after both panels' visibility is set.
            MoverPanelTipoBD(tabTipos.SelectedIndex);
        }

        /// <summary>
        /// La selección general de fichas (clientes y expedientes), con Altas para crear la que aún no existe.
        /// </summary>
        public frmSeleccionarFicha(ContextoUsu contexto)
            : this(contexto, tipoSeleccion.Todos, true, false)
        {
        }

        /// <summary>
        /// Uses the PlaJuSQL module, all client types, no Altas button and single selection.
        /// </summary>
        public frmSeleccionarFicha(ContextoUsu contexto, tipoSeleccion tipo)
            : this(contexto, tipo, desdeModulo.PlaJuSQL, ServicioClientes.tipoCliente.Todos, false, false)
        {
        }

        public frmSeleccionarFicha(ContextoUsu contexto, tipoSeleccion tipo, bool visibleAltaCliente, bool seleccionMultiple)
            : this(contexto, tipo, desdeModulo.PlaJuSQL, ServicioClientes.tipoCliente.Todos, visibleAltaCliente, seleccionMultiple)
        {
        }

        /// <summary>
        /// Con icodclialumno mayor que cero sólo se muestran los expedientes de esa ficha.
        /// </summary>
        public frmSeleccionarFicha(ContextoUsu contexto, tipoSeleccion tipo, bool visibleAltaCliente, bool seleccionMultiple, int icodclialumno, bool verbtnOpc, bool soloActivosEnExpedientes)
            : this(contexto, tipo, desdeModulo.PlaJuSQL, ServicioClientes.tipoCliente.Todos, visibleAltaCliente, seleccionMultiple)
        {
            // Assigned only after the private constructor returns, so these values are still at
            // their defaults while it runs.
            this.icodclialumno = icodclialumno;
            this.verbtnOpc = verbtnOpc;
        }

        /// <summary>
        /// Forces all client types and single selection; the caller chooses the module.
        /// </summary>
        public frmSeleccionarFicha(ContextoUsu contexto, tipoSeleccion tipo, desdeModulo desde, bool visibleAltaCliente, bool primeraVez)
            : this(contexto, tipo, desde, ServicioClientes.tipoCliente.Todos, visibleAltaCliente, false)
        {
        }

        /// <summary>
        /// Only constructor that sets _esOporRecobro; all others leave it false.
        /// </summary>
        public frmSeleccionarFicha(ContextoUsu contexto, tipoSeleccion tipo, desdeModulo desde, bool visibleAltaCliente, bool seleccionMultiple, ServicioClientes.tipoCliente tipoCliente, bool esOporRecobro)
            : this(contexto, tipo, desde, tipoCliente, visibleAltaCliente, seleccionMultiple)
        {
            this._esOporRecobro = esOporRecobro;
        }

        /// <summary>
        /// Opens on the clients tab only, and esAgenda switches the module from PlaJuSQL to Agenda.
        /// The (contexto, tipoCliente) calls in the next two constructors resolve here with no
        /// Altas, single selection and PlaJuSQL.
        /// </summary>
        public frmSeleccionarFicha(ContextoUsu contexto, ServicioClientes.tipoCliente tipoCliente, bool visibleAltaCliente = false, bool seleccionMultiple = false, bool esAgenda = false)
            : this(contexto, tipoSeleccion.SoloClientes, esAgenda ? desdeModulo.Agenda : desdeModulo.PlaJuSQL, tipoCliente, visibleAltaCliente, seleccionMultiple)
        {
        }

        /// <summary>
        /// Muestra sólo las fichas del tipo relacionadas con el paciente icodpac (sus aseguradoras).
        /// </summary>
        public frmSeleccionarFicha(ContextoUsu contexto, ServicioClientes.tipoCliente tipoCliente, int icodpac)
            : this(contexto, tipoCliente)
        {
            // No other constructor sets icodpac, so elsewhere it stays 0.
            this.icodpac = icodpac;
        }

        /// <summary>
        /// Con aplicarFiltros sólo se muestran los alumnos de la ficha codigoTipoClienteOrigen; cargaAlumnos los carga sin esperar al filtro.
        /// </summary>
        public frmSeleccionarFicha(ContextoUsu contexto, ServicioClientes.tipoCliente tipoCliente, int codigoTipoClienteOrigen, bool aplicarFiltros, bool cargaAlumnos = false)
            : this(contexto, tipoCliente)
        {
            // Only constructor that sets this nullable field; all others leave it null.
            this.codigoTipoClienteOrigen = codigoTipoClienteOrigen;
            this.aplicarFiltros = aplicarFiltros;
            this.cargaAlumnos = cargaAlumnos;
        }

        /// <summary>
        /// Selección con panel para asociar a una actuación (correo, adjuntos): subusu es el usuario
        /// propuesto para la actuación y descripcion su texto.
        /// </summary>
        public frmSeleccionarFicha(ContextoUsu contexto, tipoSeleccion tipo, ServicioClientes.tipoCliente tipoCliente, int subusu, bool seleccionMultiple, MostrarPanelAsociar mostrarPanelAsociar, string descripcion,
            OpcionesSeleccionFicha.desdeModulo desdeOpciones = OpcionesSeleccionFicha.desdeModulo.Correo, bool crearVentanaNuevaActuacion = false, int icodclialumno = 0)
            : this(contexto, tipo, desdeModulo.Correo, tipoCliente, false, seleccionMultiple)
        {
            // The module is fixed to Correo and Altas is hidden, whatever the caller passes.
            this.crearVentanaNuevaActuacion = crearVentanaNuevaActuacion;
            this.icodclialumno = icodclialumno;
            this.TextoCorreo = descripcion;
            // The options panel is created and filled before mostrarPanelAsociar is assigned,
            // since that setter runs AjustarPanelAsociar at once.
            pnlOpcionesAvanzadas = new OpcionesSeleccionFicha(contexto, desdeOpciones);
            // TextoCorreo keeps the full description, while the panel's text box gets it passed
            // through truncar with a limit of 255.
            pnlOpcionesAvanzadas.txtDescripcion.Text = Modelo.Conversores.Cadenas.truncar(descripcion, 255);
            // subusu goes to the panel styling together with whether the window is clients only.
            AplicarEstiloVisualPnlOpcionesAvanzadas(subusu, tipo == tipoSeleccion.SoloClientes);
            this.mostrarPanelAsociar = mostrarPanelAsociar;
        }

        /// <summary>
        /// Same as the constructor above, with all client types and its defaults: Correo options,
        /// no new actuación window and icodclialumno 0.
        /// </summary>
        public frmSeleccionarFicha(ContextoUsu contexto, tipoSeleccion tipo, int subusu, bool seleccionMultiple, MostrarPanelAsociar mostrarPanelAsociar, string descripcion)
            : this(contexto, tipo, ServicioClientes.tipoCliente.Todos, subusu, seleccionMultiple, mostrarPanelAsociar, descripcion)
        {
        }

        #endregion
    }
}
