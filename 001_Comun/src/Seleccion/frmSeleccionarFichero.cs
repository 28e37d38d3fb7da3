/*
 * A Windows Forms window that lists the records of one file type (TipoFichero) in a grid, for
 * browsing, editing or picking entries. The constructor only stores the context, type and mode.
 * inicializar then sets the view buttons and the title, builds the grid for that type, and calls
 * CrearFiltros to add the quick-filter panel. Each change of tipoVista runs MostrarOcultarBotones,
 * which shows or hides the action buttons; in SoloRejilla it also calls CrearBotonOpciones, which
 * fills the copy menu from company settings. Callers read the chosen records through
 * idSeleccionado, listaSeleccionados or NombreFicheroSeleccionado.
 */
using Comun;
using Comun.AppContext;
using Comun.Juridico;
using Comun.Properties;
using Controles.IxraLix;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Servicios.ServicioFicheros;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static Modelo.Servicios.ServicioFicheros.ServicioFicheros;
using Modelo;
using Modelo.Contexto;
using Modelo.Auxiliar.Extensiones;

namespace Comun.Seleccion
{
    /// <summary>
    /// Esta es la clase que muestra la rejilla de todos los ficheros (tikets, procuradores, abogados etc.)
    /// </summary>
    public partial class frmSeleccionarFichero : MNMainForm
    {
        /// <summary>
        /// Public path-like keys, one per grid type, all under the same
        /// "Comun\frmSeleccionarFichero\" prefix; each distinct type keeps its own key so its grid
        /// settings stay separate.
        /// </summary>
        public const string CLAVE_REG_COLABORADORES = @"Comun\frmSeleccionarFichero\gridColaboradores";
        public const string CLAVE_REG_CONTRARIOS = @"Comun\frmSeleccionarFichero\gridContrarios";
        public const string CLAVE_REG_COLITIGANTES = @"Comun\frmSeleccionarFichero\gridColitigantes";
        public const string CLAVE_REG_CONTACTOS = @"Comun\frmSeleccionarFichero\gridContactos";
        public const string CLAVE_REG_ABOGADOS = @"Comun\frmSeleccionarFichero\gridAbogados";
        public const string CLAVE_REG_PROCURADORES = @"Comun\frmSeleccionarFichero\gridProcuradores";
        public const string CLAVE_REG_JUZGADOS = @"Comun\frmSeleccionarFichero\gridJuzgados";
        public const string CLAVE_REG_ORGANISMOS = @"Comun\frmSeleccionarFichero\gridOrganismos";
        public const string CLAVE_REG_PERITOS = @"Comun\frmSeleccionarFichero\gridPeritos";
        public const string CLAVE_REG_NOTARIAS = @"Comun\frmSeleccionarFichero\gridNotarias";
        public const string CLAVE_REG_FICHEROLIBRE = @"Comun\frmSeleccionarFichero\gridFicheroLibre";
        public const string CLAVE_REG_PODERES = @"Comun\frmSeleccionarFichero\gridPoderes";
        public const string CLAVE_REG_ASEGURADOS = @"Comun\frmSeleccionarFichero\gridAsegurados";
        public const string CLAVE_REG_TALLERES = @"Comun\frmSeleccionarFichero\gridTalleres";
        public const string CLAVE_REG_VEHICULOS = @"Comun\frmSeleccionarFichero\gridVehiculos";
        public const string CLAVE_REG_INMUEBLES = @"Comun\frmSeleccionarFichero\gridInmuebles";
        public const string CLAVE_REG_INMOBILIARIAS = @"Comun\frmSeleccionarFichero\gridInmobiliarias";
        public const string CLAVE_REG_PROMOTORAS = @"Comun\frmSeleccionarFichero\gridPromotoras";

        private const string SIN_RESULTADOS = "Sin resultados";
        private const string COLUMNA_SELECCION_MULTIPLE = "mnsel";

        #region Contexto

        /// <summary>
        /// Set once in the constructor; the expression-bodied members below read through it on
        /// every access rather than caching, so they always reflect the current context object.
        /// </summary>
        private ContextoUsu contexto { get; } //declaramos una variable privada de tipo Contexto llamada contexto
        /// <summary>
        /// The cast requires the context passed to the constructor to be a ContextoCom at runtime;
        /// any other ContextoUsu makes every read of instancia throw InvalidCastException,
        /// including the first Config read.
        /// </summary>
        private string instancia => ((ContextoCom)contexto).instancia;
        private int numEmpresa => contexto.numEmpresa;
        private Operador operador => contexto.operador;
        private config configuracion => contexto.configuracion;
        #endregion

        private bool rejillaInicializada = false;
        private bool formLoadFinalizado = false;

        private System.Data.DataTable tabla;
        private string clave;
        private int icod;
        /// <summary>
        /// True when the form was opened as a file browser rather than for picking; set only from
        /// the constructor argument, default false.
        /// </summary>
        private bool modoFichero;

        /// <summary>
        /// Option controls added to the button panel, keyed by name; CrearBotonOpciones stores the
        /// options split button here under "btnOpciones".
        /// </summary>
        private Dictionary<string, System.Windows.Forms.Control> _dicOpciones = new Dictionary<string, System.Windows.Forms.Control>();
        private string _szTipoFicheroTituloSingular;

        private MNSplitButton _sbBotonOpciones = null;

        private Dictionary<object, string> _equivalenciasCampoClasePoder;

        public string txtIniTecleado
        {
            get;
            set;
        }

        public TipoFichero tipo;
        /// <summary>
        /// Reads true only when the type is Contrarios or Abogados and on-demand loading was
        /// requested; the setter stores the request for any type, so setting true on, say,
        /// Procuradores and reading back gives false.
        /// </summary>
        public bool FiltrarEnSQL
        {
            get { return tipo.AnyOf(TipoFichero.Contrarios, TipoFichero.Abogados) && _cargaBajoDemanda; }
            set { _cargaBajoDemanda = value; }
        }
        private bool _cargaBajoDemanda = false;
        private string FiltroSQL = null;
        /// <summary>
        /// With a null filter panel the null-conditional yields null, which IsNullOrWhiteSpace
        /// treats as empty, so a missing panel counts as "no filter".
        /// </summary>
        private bool FiltroVacio => string.IsNullOrWhiteSpace(pnlFiltroRapido?.FiltroSeleccionado);
        /// <summary>
        /// Both the selected quick filter and the independent WHERE filter must be blank for this
        /// to be true; one non-blank value is enough to make it false.
        /// </summary>
        private bool FiltrosVacios => string.IsNullOrWhiteSpace(pnlFiltroRapido?.FiltroSeleccionado)
                                        && string.IsNullOrWhiteSpace(pnlFiltroRapido?.FiltroWhereConsultaIndependiente);
        /// <summary>
        /// Nullable: null means no other file type made the request. It wraps the public field
        /// below, so code can also set that field directly.
        /// </summary>
        public TipoFichero? TipoFicheroQueHaceLaPeticion
        {
            get { return _tfTipoFicheroQueHaceLaPeticion; }
            set { _tfTipoFicheroQueHaceLaPeticion = value; }
        }

        public TipoFichero? _tfTipoFicheroQueHaceLaPeticion = null;
        /// <summary>
        /// Turned on only by the RejillaSeleccion branch of MostrarOcultarBotones, through a
        /// chained assignment; nothing shown here turns it off again.
        /// </summary>
        private bool GUARDAR_TEXTOS_FILTRO_RAPIDO = false;

        private AuxiliarJuridico.TipoVista _tipoVista = AuxiliarJuridico.TipoVista.RejillaSeleccion;
        public AuxiliarJuridico.TipoVista tipoVista
        {
            get { return _tipoVista; }
            // Buttons are refreshed only when the value actually changes. Because the field starts
            // as RejillaSeleccion, assigning RejillaSeleccion first does not run
            // MostrarOcultarBotones; the designer state is left as is.
            set
            {
                if (_tipoVista != value)
                {
                    _tipoVista = value;
                    MostrarOcultarBotones();
                }
            }
        }

        private string UltimoFiltroRapidoIndependiente = string.Empty;
        private config _config = null;
        /// <summary>
        /// Loaded lazily: the first read asks ServicioComun for the settings of this instancia and
        /// numEmpresa, and later reads return that cached object. It is separate from the context's
        /// configuracion; CrearBotonOpciones reads both.
        /// </summary>
        internal config Config
        {
            get
            {
                if (_config == null)
                    _config = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
                return _config;
            }
        }

        /// <summary>
        /// -1 is the "nothing selected yet" marker for both the last index and the last id.
        /// </summary>
        private int ultimoIndiceSeleccionado = -1;
        public int ultimoIDseleccionado = -1;
        public string ultimoNombreFichero = "";
        /// <summary>
        /// InitializeComponent runs first so the designer controls exist before Icon is set. The
        /// grid is not built here; that happens in inicializar, which reads tipo and modoFichero.
        /// icod defaults to -1 when the caller gives none.
        /// </summary>
        public frmSeleccionarFichero(ContextoUsu contexto, TipoFichero tipo, bool modoFichero = false, int icod = -1)
        {
            InitializeComponent();
            this.contexto = contexto;
            this.modoFichero = modoFichero;
            this.tipo = tipo;
            this.icod = icod;
            this.Icon = Resources.Ficheros;
        }

        /// <summary>
        /// In multiple selection this returns the stored list itself, which stays null until
        /// something fills it. In single selection each read builds a new one-element list holding
        /// idSeleccionado.
        /// </summary>
        public List<int> listaSeleccionados
        {
            get { if (seleccionMultiple) return _listaSeleccionados; else return new List<int> { idSeleccionado }; }
        }

        public int idSeleccionado { get; set; }
        private List<int> _listaSeleccionados = null;
        public bool SincronizarCheckYMultiseleccion
        {
            get { return _SincronizarCheckYMultiseleccion; }
            // The inequality check only avoids assigning the same value; the result equals a plain
            // assignment.
            set { if (_SincronizarCheckYMultiseleccion != value) _SincronizarCheckYMultiseleccion = value; }
        }
        private bool _SincronizarCheckYMultiseleccion = true;
        private bool _seleccionMultiple = false;
        public bool seleccionMultiple
        {
            get { return _seleccionMultiple; }
            // The setter never writes _seleccionMultiple itself. It hands the change to
            // activarSeleccionMultiple, and the getter returns whatever value that method leaves
            // in the field.
            set { if (_seleccionMultiple != value) activarSeleccionMultiple(value); }
        }

        public string NombreFicheroSeleccionado
        {
            get
            {
                // Only single selection on Notarías is supported, because that is the only type
                // with a name column mapped below. Any other combination throws.
                if (seleccionMultiple || tipo != TipoFichero.Notarías)
                    throw new NotSupportedException();

                // A missing grid or GetFilaSeleccionada returning -1 (no row chosen) falls through
                // to ultimoNombreFichero, which starts as an empty string.
                if (gridFicheros != null && gridFicheros.GetFilaSeleccionada() != -1)
                {
                    string szColNombreFichero = "";
                    // After the guard above only Notarías reaches this switch, so the column is
                    // always "Perso1"; the cell value is cast straight to string.
                    switch (tipo)
                    {
                        case TipoFichero.Notarías:
                            szColNombreFichero = "Perso1";
                            break;
                    }

                    return (string)this.gridFicheros.Rows[gridFicheros.GetFilaSeleccionada()].Cells[szColNombreFichero].Value;
                }
                else
                    return ultimoNombreFichero;
            }
        }

        /// <summary>
        /// Read only in inicializar, so it must be set before that runs; later changes do not show
        /// or hide the view buttons.
        /// </summary>
        public bool MostrarCambioVista = false;

        private void inicializar()
        {
            // The two view buttons and their panel share one visibility flag, so they appear and
            // disappear together.
            btnVistaMultiple.Visible = MostrarCambioVista;
            btnVistaSimple.Visible = MostrarCambioVista;
            pnlBotonesVista.Visible = MostrarCambioVista;

            // The green image marks the active mode: the checks icon when multiple selection is
            // on, the grid icon otherwise.
            if (this.seleccionMultiple)
            {
                btnVistaMultiple.Image = Comun.Properties.Resources.vista_checks_verde;
                btnVistaSimple.Image = Comun.Properties.Resources.vista_rejilla;
            }
            else
            {
                btnVistaMultiple.Image = Comun.Properties.Resources.vista_checks;
                btnVistaSimple.Image = Comun.Properties.Resources.vista_rejilla_verde;
            }

            // obtenerClaveFichero runs before the switch, so the key is ready before any grid is
            // created.
            obtenerClaveFichero();
            // Each case sets the window title, the singular name used in the copy menu, and builds
            // that type's grid. Asegurado and Colaboradores also set up their filter panel here,
            // and CrearFiltros at the end does it for them a second time. Talleres gets its panel
            // only here, because CrearFiltros has an empty case for it.
            switch (tipo)
            {
                case TipoFichero.Asegurado:
                    this.Text = "Asegurados";
                    _szTipoFicheroTituloSingular = "Asegurado";
                    CrearRejillaAsegurados();
                    InicializarPanelFiltrosAsegurados();
                    break;
                case TipoFichero.Colaboradores:
                    this.Text = "Colaboradores";
                    _szTipoFicheroTituloSingular = "Colaborador";
                    CrearRejillaColaboradores();
                    inicializarPanelFiltrosColaboradores();
                    break;
                case TipoFichero.Contrarios:
                    this.Text = "Contrarios";
                    _szTipoFicheroTituloSingular = "Contrario";
                    CrearRejillaContrarios();
                    break;
                case TipoFichero.Abogados:
                    this.Text = "Abogados";
                    _szTipoFicheroTituloSingular = "Abogado";
                    CrearRejillaAbogados();
                    break;
                case TipoFichero.Procuradores:
                    this.Text = "Procuradores";
                    _szTipoFicheroTituloSingular = "Procurador";
                    CrearRejillaProcuradores();
                    break;
                case TipoFichero.Juzgados:
                    this.Text = "Juzgados";
                    _szTipoFicheroTituloSingular = "Juzgado";
                    CrearRejillaJuzgados();
                    break;
                case TipoFichero.Peritos:
                    this.Text = "Peritos";
                    _szTipoFicheroTituloSingular = "Perito";
                    crearRejillaPeritos();
                    break;
                case TipoFichero.Poderes:
                    this.Text = "Poderes";
                    _szTipoFicheroTituloSingular = "Poder";
                    crearRejillaPoderes();
                    break;
                case TipoFichero.Organismo:
                    this.Text = "Organismos";
                    _szTipoFicheroTituloSingular = "Organismo";
                    crearRejillaOrganismos();
                    break;
                case TipoFichero.Notarías:
                    this.Text = "Notarías";
                    _szTipoFicheroTituloSingular = "Notaría";
                    crearRejillaNotarias();
                    break;
                case TipoFichero.Colitigantes:
                    this.Text = "Colitigantes";
                    _szTipoFicheroTituloSingular = "Colitigante";
                    CrearRejillaColitigantes();
                    break;
                case TipoFichero.FicheroLibre:
                case TipoFichero.FicheroLibre1:
                case TipoFichero.FicheroLibre2:
                case TipoFichero.FicheroLibre3:
                    // The four free-file types take both the title and the singular name from the
                    // configured labels, indexed by TipoToNumPerso(tipo), so both read the same
                    // text.
                    this.Text = AppContext.AppContext.EtiquetasIni.TituloFormPerX[ServicioFicheros.TipoToNumPerso(tipo)];
                    _szTipoFicheroTituloSingular = AppContext.AppContext.EtiquetasIni.TituloFormPerX[ServicioFicheros.TipoToNumPerso(tipo)];
                    crearRejillaFicheroLibre();
                    break;
                case TipoFichero.Contactos:
                    this.Text = "Contactos";
                    _szTipoFicheroTituloSingular = "Contacto";
                    CrearRejillaContactos();
                    break;
                case TipoFichero.Talleres:
                    this.Text = "Talleres";
                    _szTipoFicheroTituloSingular = "Taller";
                    CrearRejillaTalleres();
                    inicializarPanelFiltrosTalleres();
                    break;
                case TipoFichero.Vehiculos:
                    this.Text = "Vehículos";
                    _szTipoFicheroTituloSingular = "Vehículo";
                    crearRejillaVehiculos();
                    break;
                case TipoFichero.Inmuebles:
                    this.Text = "Inmuebles";
                    _szTipoFicheroTituloSingular = "Inmueble";
                    crearRejillaInmuebles();
                    break;
                case TipoFichero.Inmobiliarias:
                    this.Text = "Inmobiliarias";
                    _szTipoFicheroTituloSingular = "Inmobiliaria";
                    crearRejillaInmobiliarias();
                    break;
                case TipoFichero.Promotoras:
                    this.Text = "Promotoras";
                    _szTipoFicheroTituloSingular = "Promotoras";
                    crearRejillaPromotoras();
                    break;
                // These types build no grid and set no name here, so _szTipoFicheroTituloSingular
                // stays null and the copy menu keeps its designer text.
                case TipoFichero.NotariasPoderes:
                case TipoFichero.Talleres_FicLibre:
                case TipoFichero.Vehiculos_FicLibre:
                case TipoFichero.Inmuebles_FicLibre:
                    break;
            }
            if (!String.IsNullOrEmpty(_szTipoFicheroTituloSingular))
            {
                // The singular name is lower-cased into the menu text; for Abogados this gives
                // "Copiar abogado".
                this.menuCopiarFichero.Text = "Copiar " + _szTipoFicheroTituloSingular.ToLower();
            }

            // Runs after the grid is built, so each filter panel is created once its grid exists.
            CrearFiltros();
        }

        private void CrearFiltros()
        {
            // Only the types with a filter panel call an initializer. Contactos, NotariasPoderes,
            // Talleres and the three *_FicLibre types fall into empty cases, and any value not
            // listed matches no case, so nothing happens.
            switch (tipo)
            {
                case TipoFichero.Asegurado:
                    InicializarPanelFiltrosAsegurados();
                    break;
                case TipoFichero.Colaboradores:
                    inicializarPanelFiltrosColaboradores();
                    break;
                case TipoFichero.Contrarios:
                    inicializarPanelFiltrosContrarios();
                    break;
                case TipoFichero.Abogados:
                    inicializarPanelFiltrosAbogados();
                    break;
                case TipoFichero.Procuradores:
                    inicializarPanelFiltrosProcuradores();
                    break;
                case TipoFichero.Juzgados:
                    inicializarPanelFiltrosJuzgados();
                    break;
                case TipoFichero.Peritos:
                    inicializarPanelFiltrosPeritos();
                    break;
                case TipoFichero.Poderes:
                    inicializarPanelFiltrosPoderes();
                    break;
                case TipoFichero.Organismo:
                    inicializarPanelFiltrosOrganismos();
                    break;
                case TipoFichero.Notarías:
                    inicializarPanelFiltrosNotarias();
                    break;
                case TipoFichero.Colitigantes:
                    inicializarPanelFiltrosColitigantes();
                    break;
                case TipoFichero.FicheroLibre:
                case TipoFichero.FicheroLibre1:
                case TipoFichero.FicheroLibre2:
                case TipoFichero.FicheroLibre3:
                    inicializarPanelFiltrosFicheroLibre();
                    break;
                case TipoFichero.Vehiculos:
                    inicializarPanelFiltrosVehiculos();
                    break;
                case TipoFichero.Inmuebles:
                    inicializarPanelFiltrosInmuebles();
                    break;
                case TipoFichero.Inmobiliarias:
                    inicializarPanelFiltrosInmobiliarias();
                    break;
                case TipoFichero.Promotoras:
                    inicializarPanelFiltrosPromotoras();
                    break;
                case TipoFichero.Contactos:
                    break;
                case TipoFichero.NotariasPoderes:
                    break;
                case TipoFichero.Talleres:
                    break;
                case TipoFichero.Talleres_FicLibre:
                    break;
                case TipoFichero.Vehiculos_FicLibre:
                    break;
                case TipoFichero.Inmuebles_FicLibre:
                    break;
            }
        }

        private void MostrarOcultarBotones()
        {
            // Each view mode shows or hides buttons but restores nothing it does not name. For
            // example, RejillaSoloEdicion leaves btnExcel as the previous mode set it, and only
            // RejillaSoloSeleccion and RejillaSoloEdicion touch btnAlta.
            switch (tipoVista)
            {
                case AuxiliarJuridico.TipoVista.SoloRejilla:
                    btnExcel.Visible = true;
                    // Mail is offered for every type except Juzgados, Poderes and Vehiculos.
                    btnCorreo.Visible = tipo != TipoFichero.Juzgados && tipo != TipoFichero.Poderes && tipo != TipoFichero.Vehiculos;
                    btnAceptar.Visible = false;
                    CrearBotonOpciones();
                    // The plain-grid view has no Accept button, so multiple selection is forced
                    // off whenever this mode is entered.
                    activarSeleccionMultiple(false);
                    btnBaja.Visible = btnModificar.Visible = true;
                    break;
                case AuxiliarJuridico.TipoVista.RejillaSeleccion:
                    btnExcel.Visible = btnCorreo.Visible = false;
                    btnBaja.Visible = btnModificar.Visible = true;
                    // The chained assignment makes btnAceptar visible and also turns on saving of
                    // the quick-filter texts, but only in this selection mode.
                    GUARDAR_TEXTOS_FILTRO_RAPIDO = btnAceptar.Visible = true;
                    break;
                case AuxiliarJuridico.TipoVista.RejillaSoloSeleccion:
                    btnAlta.Visible = btnBaja.Visible = btnModificar.Visible = btnExcel.Visible = btnCorreo.Visible = false;
                    btnAceptar.Visible = true;
                    break;
                case AuxiliarJuridico.TipoVista.RejillaSoloEdicion:
                    btnAlta.Visible = btnBaja.Visible = btnCorreo.Visible = btnAceptar.Visible = false;
                    btnModificar.Visible = true;
                    break;
            }
        }

        private void HabilitarBotones()
        {
            // Exactly one selected row is required: both zero rows and a multi-row selection
            // disable delete and edit.
            bool rejillaConElementos = gridFicheros.SelectedRows.Count == 1;
            btnBaja.Enabled = btnModificar.Enabled = rejillaConElementos;
        }

        private void CrearBotonOpciones()
        {
            // Only these six types get the options button; for every other type this method does
            // nothing.
            switch (tipo)
            {
                case TipoFichero.Colaboradores:
                case TipoFichero.Contrarios:
                case TipoFichero.Abogados:
                case TipoFichero.Procuradores:
                case TipoFichero.Juzgados:
                case TipoFichero.Inmobiliarias:
                    // Clients follow the company settings loaded lazily through Config, and
                    // potential clients follow the INI labels; the rest of this block reads the
                    // context's configuracion, partly through operator-aware checks.
                    this.menuCopiarBDAClientes.Visible = Config.bVerBaseDatosClientes;
                    this.menuCopiarBDATrabajadores.Visible = (configuracion.bvertrabajador == 1);
                    this.menuCopiarBDATerceros.Visible = configuracion.VerTerceros(operador);
                    this.menuCopiarBDAProveedores.Visible = configuracion.VerProveedores(operador);
                    this.menuCopiarBDAPotenciales.Visible = AppContext.AppContext.EtiquetasIni.clipot == "1";
                    this.menuCopiarBDAAlumnos.Visible = configuracion.bveralumno == 1;
                    this.menuCopiarBDAPacientes.Visible = configuracion.bverpaciente == 1;
                    this.menuCopiarBDAAseguradoras.Visible = configuracion.bvermutua == 1;

                    // Most flags are integers where 1 means shown; bverficcolit is already a bool
                    // and is used directly. The last item uses bverficper5.
                    this.menuCopiarFicheroAContactos.Visible = configuracion.bverficconta == 1;
                    this.menuCopiarFicheroAContrarios.Visible = configuracion.bverficcont == 1;
                    this.menuCopiarFicheroAAbogados.Visible = configuracion.bverficabog == 1;
                    this.menuCopiarFicheroAProcuradores.Visible = configuracion.bverficproc == 1;
                    this.menuCopiarFicheroAJuzgados.Visible = configuracion.bverficjuzga == 1;
                    this.menuCopiarFicheroAColitigantes.Visible = configuracion.bverficcolit;
                    this.menuCopiarFicheroAColaborador.Visible = configuracion.bverficcolab == 1;
                    this.menuCopiarFicheroAInmobiliarias.Visible = configuracion.bverficper5 == 1;

                    string szClave = "btnOpciones";
                    // If ConfigBotonMenuSplit returns null, nothing is attached and the copy entry
                    // stays as the designer left it.
                    _sbBotonOpciones = ConfigBotonMenuSplit(szClave, "Opciones", false, true);
                    if (_sbBotonOpciones != null)
                    {
                        menuCopiarFichero.Visible = true;
                        _sbBotonOpciones.SplitMenuStrip = menuOpcionesRejilla;

                        // Dictionary.Add throws ArgumentException when the key already exists, so
                        // "btnOpciones" must not yet be in _dicOpciones when this line runs.
                        this._dicOpciones.Add(szClave, _sbBotonOpciones);
                        this.pnlBotones.Controls.Add(_sbBotonOpciones);
                    }
                    break;
            }
        }

        private bool guardarRegistroIni = false;
        System.Data.DataTable etiexcel;

        /// <summary>
        /// Controls owned by the form. inicializar, MostrarOcultarBotones, HabilitarBotones and
        /// CrearBotonOpciones read them directly, so they must already exist, which the constructor
        /// ensures by calling InitializeComponent first.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlGrid;
        private GarraNix gridFicheros;
        private System.Windows.Forms.Panel pnlSuperior;
        /// <summary>
        /// Source of the quick-filter state read by FiltroVacio and FiltrosVacios; those members
        /// tolerate it being null.
        /// </summary>
        private pnlFiltroMultiple pnlFiltroRapido;
        private System.Windows.Forms.FlowLayoutPanel panelBotonera;
        /// <summary>
        /// The context menu that CrearBotonOpciones attaches to the options split button; the menu
        /// items below are its copy entries, shown or hidden per company setting.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip menuOpcionesRejilla;
        private System.Windows.Forms.ToolStripMenuItem menuCopiarFichero;
        private System.Windows.Forms.ToolStripMenuItem menuCopiarFicheroAContactos;
        private System.Windows.Forms.ToolStripMenuItem menuCopiarFicheroAContrarios;
        private System.Windows.Forms.ToolStripMenuItem menuCopiarFicheroAAbogados;
        private System.Windows.Forms.ToolStripMenuItem menuCopiarFicheroAProcuradores;
        private System.Windows.Forms.ToolStripMenuItem menuCopiarFicheroAJuzgados;
        private System.Windows.Forms.ToolStripMenuItem menuCopiarBDAClientes;
        private System.Windows.Forms.ToolStripMenuItem menuCopiarBDAProveedores;
        private System.Windows.Forms.ToolStripMenuItem menuCopiarBDATerceros;
        private System.Windows.Forms.ToolStripMenuItem menuCopiarBDATrabajadores;
        private System.Windows.Forms.ToolStripMenuItem menuCopiarFicheroAColitigantes;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.FlowLayoutPanel flowPanelBtns;
        private System.Windows.Forms.FlowLayoutPanel pnlBotones;
        private DaltaVia_WinForms btnAlta;
        private DaltaVia_WinForms btnBaja;
        private DaltaVia_WinForms btnModificar;
        private DaltaVia_WinForms btnAceptar;
        private DaltaVia_WinForms btnCorreo;
        private DaltaVia_WinForms btnExcel;
        private System.Windows.Forms.FlowLayoutPanel flowPanelSalir;
        private DaltaVia btnSalir;
        private System.Windows.Forms.ToolStripMenuItem menuCopiarBDAPotenciales;
        private System.Windows.Forms.ToolStripMenuItem menuCopiarBDAAlumnos;
        private System.Windows.Forms.ToolStripMenuItem menuCopiarBDAPacientes;
        private System.Windows.Forms.ToolStripMenuItem menuCopiarBDAAseguradoras;
        private System.Windows.Forms.ToolStripMenuItem menuCopiarFicheroAColaborador;
        private System.Windows.Forms.ToolStripMenuItem menuCopiarFicheroAInmobiliarias;
        /// <summary>
        /// Holds btnVistaMultiple and btnVistaSimple; inicializar toggles all three together from
        /// MostrarCambioVista.
        /// </summary>
        private System.Windows.Forms.Panel pnlBotonesVista;
        private System.Windows.Forms.PictureBox btnVistaMultiple;
        private System.Windows.Forms.PictureBox btnVistaSimple;
    }
}
