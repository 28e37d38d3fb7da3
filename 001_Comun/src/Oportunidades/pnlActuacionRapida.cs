/*
 * Implements a compact panel for recording an actuation quickly, either against a client
 * (optionally tied to an opportunity) or against a case file identified by number and year. One of
 * the two Inicializar overloads must run first. It stores the target keys and the context, then
 * loads the users, the group and alert combos, the autocompletion data, the registry setting and
 * the visibility of the TR, cost and attachment areas. Choosing a predefined actuation fills the
 * fields and stores its code in mncDescripcion.Tag. Alta then calls InsertarActuacion, which
 * either expands that predefined through the history service or builds a segcli or segexp by hand,
 * copies the panel into it with GuardarDatosEnActuacion, saves it and raises ActuacionAgregada.
 * The send methods reuse actuCreada, or create it first, then mail it or send it by WhatsApp,
 * while the time fields, the all-day check and the TR stopwatch keep start, duration and end in
 * step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.Entidades;
using Comun.Auxiliar;
using Comun.AppContext;
using Modelo.Configuracion;
using Modelo.Logs;
using System.Threading.Tasks;
using Modelo.Servicios.ServicioHistorial;
using Comun.Historial.TimeReport;
using Comun.Historial;
using Comun.Historial.Auxiliar;
using Comun.WhatsApp;
using Modelo.Plantillas;
using Modelo.Servicios.ServicioOportunidades;
using static Modelo.Servicios.ServicioUsuarios.ServicioUsuarios;
using Modelo.Servicios.ServicioPlantillas;
using static Modelo.Servicios.ServicioDocumentos.ServicioDocumentos;
using Controles;

namespace Comun.Oportunidades
{
    public partial class pnlActuacionRapida : UserControl
    {
        /// <summary>
        /// These four accessors read through contexto on every call, so they only work after
        /// AuxInicializar has assigned it; _instancia also requires the context to be a
        /// ContextoCom.
        /// </summary>
        private string _instancia { get { return ((ContextoCom)contexto).instancia; } }
        private int _numEmpresa { get { return contexto.numEmpresa; } }
        private Operador _operador { get { return contexto.operador; } }
        private config _configuracion { get { return contexto.configuracion; } }
        private ContextoUsu contexto;
        /// <summary>
        /// -1 means not set. The client overload fills _icodcli and _icodopor, the case-file
        /// overload fills _inumexp and _iyear, and the replace path in InsertarActuacion tests
        /// _inumexp against -1 to choose which table to delete from.
        /// </summary>
        private int _icodcli = -1;
        private int _inumexp = -1;
        private int _iyear = -1;
        private int _icodopor = -1;
        /// <summary>
        /// True only for a client panel whose opportunity code is above zero and whose opportunity
        /// has tipooportunidad 1; ObtenerClaveGrupoPredefinida uses it to pick the registry key for
        /// the group combo.
        /// </summary>
        private bool _esOporServicio;
        private bool _esExpediente;
        /// <summary>
        /// Refreshed by ObtenerUsuario on every save made while the users panel is visible.
        /// </summary>
        private subusu usuarioActuacion;
        /// <summary>
        /// Set as the last step of AuxInicializar; until then
        /// cbxGrupoPredefinida_SelectedIndexChanged reloads the cache but does not write the group
        /// choice to the registry.
        /// </summary>
        public bool Inicializado;

        /// <summary>
        /// Registry section for this panel; the two keys below keep separate group choices for the
        /// two opportunity kinds that ObtenerClaveGrupoPredefinida distinguishes.
        /// </summary>
        private const string CLAVE_REGISTRO = "PanelActuacionRapida";
        private const string CLAVE_COMBO_GRUPO_PREDEFINIDA_OPOR = "ComboGrupoPredefinidaOpor";
        private const string CLAVE_COMBO_GRUPO_PREDEFINIDA_TAREA = "ComboGrupoPredefinidaTarea";

        // Resultado de la llamada al cular Actus
        private Tuple<List<InformeAutomatico>, Dictionary<IActuacion, List<int>>, string> tuplaRetornoAnterior = null;

        //diccionario que contiene todos las actuaciones predefinidas
        private static Dictionary<string, actuaci> _DescripcionesAutocompletado;
        // guarda la lista de las etiquetas de las actuaciones predefinidas para el autocompletado de la descripción
        private static AutoCompleteStringCollection _TextosBusquedaDescripcion;

        /// <summary>
        /// Extra field built by the tipoAlta setter: a time field for TRTiempo, a decimal cost
        /// field for TRGasto, and null in Normal mode, which several methods test before use.
        /// </summary>
        private MNCampo CampoCustom;
        /// <summary>
        /// Created on the first start of the TR counter and kept afterwards, so later starts
        /// continue from the accumulated time.
        /// </summary>
        private StopWatchWrapper cronometro;

        public delegate void ActuacionAgregadaHandler(object sender);

        //public propietis
        public event ActuacionAgregadaHandler ActuacionAgregada;
        // Mediante la propiedad se obtiene la clave del combo de la actuación indicada.
        public string ClaveComboGrupoPredefinida { get { return ObtenerClaveGrupoPredefinida(); } }
        public IActuacion actuacionInformeAuto { get; set; } = null;
        /// <summary>
        /// HoraFinAct is HoraIniAct plus the seconds in mncTiempo, and a null Valor converts to 0;
        /// for example 10:00:00 with 5400 gives 11:30:00.
        /// </summary>
        [BrowsableAttribute(false)]
        public DateTime HoraFinAct { get { return HoraIniAct.AddSeconds(Convert.ToInt32(mncTiempo.Valor)); } }
        /// <summary>
        /// Besides storing the duration, the setter recomputes the end hour from the start hour and
        /// re-evaluates the all-day check.
        /// </summary>
        [BrowsableAttribute(false)]
        public int TiempoSegundos { set { this.mncTiempo.Valor = value; CalculaFechaFinal(mncHoraIni); MarcarCheckTodoElDia(); } }
        [BrowsableAttribute(false)]
        public bool ForzarMarcaAgenda { set { this.chkAgenda.Checked = value; } }
        /// <summary>
        /// Reads and writes the carousel selection; GuardarUsuarios writes this code to subusu, and
        /// predefined actuations may replace it.
        /// </summary>
        [BrowsableAttribute(false)]
        public int Subusu { get { return mnCarruselUsuarios.Codigo; } set { mnCarruselUsuarios.Codigo = value; } }
        /// <summary>
        /// When true, seleccionarPredefinida keeps the current user, and multiple creation passes
        /// this flag, combined with the agenda check, to the service.
        /// </summary>
        [BrowsableAttribute(false)]
        public bool RespetarSubUsuAgenda { get; set; } = false;
        [BrowsableAttribute(false)]
        public int? SubUsuAgenda { get; set; } = null;
        /// <summary>
        /// Copied to agenda actuations only when it is neither empty nor
        /// ServicioHistorial.SIN_AULA.
        /// </summary>
        [BrowsableAttribute(false)]
        public string Aula { get; set; } = null;
        public bool MultiplesPredefinidas { get; set; } = false;
        /// <summary>
        /// Date used by the manual branch of InsertarActuacion and to prefill the agenda date; the
        /// predefined branch uses the agenda date field first when it holds a value.
        /// </summary>
        [BrowsableAttribute(false)]
        public DateTime FechaActuacion { get; set; } = DateTime.Today;
        [BrowsableAttribute(false)]
        public DateTime HoraIniAct { get; set; } = DateTime.Now;

        /// <summary>
        /// Diccionario de actuaciones predefinidas para el autocompletado de la descripción
        /// </summary>
        private Dictionary<string, actuaci> DescripcionesAutocompletado
        {
            // The cache is static and therefore shared by every instance of the panel; it is built
            // on first access and rebuilt only after the group combo sets it back to null.
            get
            {
                if (_DescripcionesAutocompletado == null) CargarActuacionesPredefinidasAutocompletado();
                return _DescripcionesAutocompletado;
            }
        }
        /// <summary>
        /// Textos de búsqueda para el autocompletado de la descripción
        /// </summary>
        private AutoCompleteStringCollection TextosBusquedaDescripcion
        {
            get
            {
                if (_TextosBusquedaDescripcion == null) CargarActuacionesPredefinidasAutocompletado();
                return _TextosBusquedaDescripcion;
            }
        }
        private bool _mostrarpnlBoton = true;
        /// <summary>
        /// Shows or hides the create button panel; Alta stays callable from outside either way.
        /// </summary>
        public bool mostrarpnlBoton
        {
            get { return _mostrarpnlBoton; }
            set
            {
                _mostrarpnlBoton = value;
                pnlBoton.Visible = _mostrarpnlBoton;
            }
        }
        private bool _mostrarpnlTitulo = true;
        /// <summary>
        /// Shows or hides the title strip above the fields.
        /// </summary>
        public bool mostrarpnlTitulo
        {
            get { return _mostrarpnlTitulo; }
            set
            {
                _mostrarpnlTitulo = value;
                pnlTitulo.Visible = _mostrarpnlTitulo;
            }
        }
        private string _descripcion = string.Empty;
        /// <summary>
        /// Initial text that VaciarCampos writes into the description field whenever the panel is
        /// cleared; it is not updated from what the user types.
        /// </summary>
        public string Descripcion 
        {
            get { return _descripcion; }
            set
            {
                _descripcion = value;
            }
        }
        private TipoAlta _tipoAlta = TipoAlta.Normal;
        /// <summary>
        /// Switching mode rebuilds pnlCustom: TRTiempo adds a time field with a start/stop clock,
        /// TRGasto adds a cost field, Normal adds nothing, and each mode hides the panels whose
        /// data the custom field replaces.
        /// </summary>
        public TipoAlta tipoAlta
        {
            get { return _tipoAlta; }
            set
            {
                // The width reset and the widening below run on every assignment, even when the
                // mode does not change.
                int padding = 5;
                // Resetear ancho mncDescripcion
                if (value == TipoAlta.Normal) mncDescripcion.Width = pnlTxtActuacion.Width - padding;
                // A hidden privacy panel frees about 60 pixels, which the description field takes
                // over.
                if (!pnlPrivada.Visible) mncDescripcion.Width += 60; 

                // Everything after this point runs only when the mode actually changes.
                if (value == _tipoAlta)
                    return;
                int minWidth = 125;
                
                // Clearing pnlCustom drops the previous custom field and clock before the new ones
                // are built, so only one custom field exists at a time.
                pnlCustom.Controls.Clear();
                CampoCustom = null;
                switch (value)
                {
                    case TipoAlta.TRTiempo:
                        mncDescripcion.Width = 458;
                        CampoCustom = new MNCampo("Tiempo", Modelo.Configuracion.Visualizacion.TipoCampo.texto, false);
                        CampoCustom.MaskTime = "00:00:00";
                        CampoCustom.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Tiempo;
                        CampoCustom.Valor = 0;
                        pnlCustom.Controls.Add(CampoCustom);
                        CampoCustom.Location = new Point(0, 7);
                        CampoCustom.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        pnlCustom.Width = minWidth;

                        var pbx = new PictureBox();
                        pbx.Size = new Size(22, 22);
                        pbx.Image = Properties.Resources.reloj_of;
                        // With minWidth 125, a 22-pixel clock and padding 5, the field gets 125 -
                        // (22 + 10) = 93 pixels and the clock sits at X = 0 + 93 + 5 = 98, level
                        // with the inner time box.
                        CampoCustom.Width = minWidth - (pbx.Width + padding * 2);
                        pbx.Location = new Point(CampoCustom.Location.X + CampoCustom.Width + padding, CampoCustom.Location.Y + CampoCustom.CampoTiempo.Location.Y);
                        pbx.SizeMode = PictureBoxSizeMode.StretchImage;
                        
                        // The clock toggles the stopwatch through IniciarContador, and
                        // timerTRTiempo copies the elapsed seconds into CampoCustom.
                        pbx.Click += btnTiempo_Click;
                        pnlCustom.Controls.Add(pbx);

                        // The time and end-hour panels are hidden because GuardarDatosDeTipoAlta
                        // takes the duration from CampoCustom in this mode.
                        pnlTiempo.Visible = false;
                        pnlDatosAgendaHoraFin.Visible = false;
                        break;
                    case TipoAlta.TRGasto:
                        mncDescripcion.Width = 458;
                        CampoCustom = new MNCampo("Coste", Modelo.Configuracion.Visualizacion.TipoCampo.Decimal, false);
                        CampoCustom.Location = new Point(0, 7);
                        CampoCustom.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        pnlCustom.Width = minWidth;
                        // The cost field takes the whole custom panel minus padding: 125 - 5 = 120
                        // pixels.
                        CampoCustom.Width = minWidth - padding;
                        pnlCustom.Controls.Add(CampoCustom);

                        // The cost-per-hour selector is hidden because this mode stores a cost
                        // typed in directly; cargarVisibilidadTarifaCosteHora also leaves it
                        // hidden for TRGasto.
                        pnlCosteHora.Visible = false;
                        pnlDatosAgendaHoraFin.Visible = false;
                        break;
                    default:
                        mncDescripcion.Width = pnlTxtActuacion.Width;
                        break;
                }
                // The custom panel is shown only when one of the TR modes built a field.
                pnlCustom.Visible = CampoCustom != null;
                pnlTR.Visible = !esAltaTR;
                _tipoAlta = value;
            }
        }

        /// <summary>
        /// True for both TR modes; it controls TR check visibility here and in CargarVisibilidadTR.
        /// </summary>
        private bool esAltaTR { get { return tipoAlta == TipoAlta.TRTiempo || tipoAlta == TipoAlta.TRGasto; } }

        public string TipoActuacion { get; set; }

        /// <summary>
        /// Predefined actuations (group combo, autocompletion, selection button behaviour) load
        /// unless the configuration disables autocompletion.
        /// </summary>
        private bool CargarPredefinidas
        {
            get { return !_configuracion.bNoCargarAutocompletados; }
        }

        [BrowsableAttribute(false)]
        public bool mostrarCheckPrivada
        {
            // The tipoAlta setter widens the description field by 60 pixels whenever this panel is
            // hidden.
            set
            {
                this.pnlPrivada.Visible = value;
            }
        }

        /// <summary>
        /// Replaced on every InsertarActuacion and on multiple creation; it maps each created
        /// actuation to its list of ids.
        /// </summary>
        public Dictionary<IActuacion, List<int>> actuacionesCreadas = new Dictionary<IActuacion, List<int>>();
        
        public enum TipoAlta { Normal, TRGasto, TRTiempo }
        /// <summary>
        /// Only read by MostrarOcultarAdjuntos during initialisation, so it must be set before
        /// Inicializar for the attachment button to appear.
        /// </summary>
        public bool esTR = false;

        /// <summary>
        /// Última actuación creada
        /// </summary>
        public IActuacion actuCreada = null;
        /// <summary>
        /// Builds only the designer controls; contexto stays null until an Inicializar overload
        /// runs, so no other member can be used before that.
        /// </summary>
        public pnlActuacionRapida()
        {
            InitializeComponent();
        }

        #region Public Methods

		/// <summary>
		/// Inicializar para cliente
		/// </summary>
        public void Inicializar(int icodcli, int icodopor, ContextoUsu contexto)
        {
            // The client overload leaves _esExpediente untouched, so it relies on the field still
            // being false.
            _icodcli = icodcli;
            _icodopor = icodopor;
            AuxInicializar(contexto);
        }
        /// <summary>
        /// Inicialziar para expediente
        /// </summary>
        public void Inicializar(ContextoUsu contexto, int inumexp, int iyear)
        {
            // _esExpediente is set before AuxInicializar because several loaders read it, for
            // example CargarVisibilidadTR and the autocompletion filter.
            _inumexp = inumexp;
            _iyear = iyear;
            _esExpediente = true;
            AuxInicializar(contexto);
        }
        private void AuxInicializar(ContextoUsu contexto)
        {
            // Assigned first, because every later step reads instance, company or configuration
            // through it.
            this.contexto = contexto;
            // The && chain skips the opportunity lookup for case files and for clients without an
            // opportunity; the result must exist before CargarClavesRegistro builds its key.
            _esOporServicio = !_esExpediente && _icodopor > 0 && ObtenerTipoOportunidad();
            // VaciarCampos resizes this.Parent, so the panel must already be placed in a container
            // when Inicializar is called.
            VaciarCampos();
            CargarUsuarios();
            // Combos load before InizalizarCampoDescripcion, which uses the group panel width when
            // predefined actuations are disabled.
            CargarCombos();
            InizalizarCampoDescripcion();
            // Runs after the group combo has been filled from the stored value, so a registry
            // value for this opportunity kind overrides it.
            CargarClavesRegistro();
            CargarVisibilidadTR();
            cargarVisibilidadTarifaCosteHora();
            EstablecerEventosTiempo();
            // Runs after the time events are attached, so a change to the check here goes through
            // chkTodoElDia_CheckedChanged.
            MarcarCheckTodoElDia();
            MostrarPanelAviso();
            MostrarOcultarAdjuntos();
            frmEditarActuacion.CargarComboColor(((ContextoCom)contexto).instancia, cmbColor, true, false);
            // Set last so the group-combo changes made while loading are not written back to the
            // registry.
            Inicializado = true;
        }

        #region Tiempo
        private void EstablecerEventosTiempo()
        {
            // These handlers keep start, end and duration in step whenever the user leaves one of
            // the three time fields or toggles the all-day check.
            this.chkTodoElDia.CampoCheck.CheckedChanged += chkTodoElDia_CheckedChanged;
            this.mncHoraIni.Leave += txtHora_Leave;
            this.mncHoraFin.Leave += txtHora_Leave;
            this.mncTiempo.Leave += txtHora_Leave;
        }
        private void MarcarCheckTodoElDia()
        {
            // The check is on only when both start and end hours are 00:00:00; a time such as
            // 09:00 to 09:00 leaves it off.
            this.chkTodoElDia.CampoCheck.Checked = 
                    mncHoraIni.CampoTiempo.TotalSeconds == 0 && 
                    mncHoraFin.CampoTiempo.TotalSeconds == 0;
        }
        #endregion
        private void VaciarCampos()
        {
            // Description restarts from the Descripcion property instead of being emptied.
            mncDescripcion.Text = _descripcion;
            // A disabled agenda check keeps its state, so a host that locks the agenda keeps its
            // value across clears.
            if (chkAgenda.Enabled) chkAgenda.Checked = false;
            txtNotas.Text = string.Empty;
            // New actuations default to done; checking the agenda clears this again in
            // chkAgenda_CheckedChanged.
            chkRealizada.Checked = true;
            // Collapses the container to its minimum height; this needs a non-null Parent with a
            // meaningful MinimumSize.
            this.Parent.Height = this.Parent.MinimumSize.Height;
            // Only the TR modes have a custom field to reset.
            if (CampoCustom != null) CampoCustom.Valor = 0;
            if (txtNotas != null) txtNotas.TextoRtf = string.Empty;
        }
        private void CargarUsuarios()
        {
            // Users are loaded for the current company and the logged-in user is preselected.
            mnCarruselUsuarios.CargarUsuarios(_instancia, _numEmpresa);
            mnCarruselUsuarios.Codigo = AppContext.AppContext.Codusu;
            // With cost rates enabled, the rate combo is filled for the preselected user.
            if (_configuracion.bmostrartarifacoste) CargarTarifaUsuario_SelectionChanged();
        }
        private void CargarCombos()
        {
            // Without predefined actuations the group selector is hidden and
            // InizalizarCampoDescripcion gives its width to the description.
            if (CargarPredefinidas) CargarGrupoPredefinida();
            else pnlCbGrupoActuacion.Visible = false;

            // The alert combo stays empty until chkAviso is first checked.
            mncEmergente.CampoCombo.SetAsDropDownListWithWhiteBackGround(8);
        }
        private void InizalizarCampoDescripcion()
        {
            // 255 characters is the limit applied to the description text.
            mncDescripcion.MaxLength = 255;
            ((Button)mncDescripcion.CampoBoton).Click -= btnPredefinidas_Click;
            ((Button)mncDescripcion.CampoBoton).Click += btnPredefinidas_Click;

            // With predefined actuations the field shows its dropdown and label, and its data
            // source is bound lazily in txtDescripcion_Enter.
            if (CargarPredefinidas)
            {
                mncDescripcion.CampoAutoCompletado.MostrarDesplegable = true;
                mncDescripcion.CampoAutoCompletado.MostrarEtiqueta = true;
                // Each subscription is preceded by -= so repeated initialisation does not attach
                // the handler twice.
                mncDescripcion.CampoAutoCompletado.Enter -= txtDescripcion_Enter;
                mncDescripcion.CampoAutoCompletado.Enter += txtDescripcion_Enter;
            }
            else
            {
                // For example, 640 + 173 = 813 pixels, or 843 in OFFICEZEN mode, which adds 30
                // more.
                int width = mncDescripcion.Width + pnlCbGrupoActuacion.Width + (ObtenerConfiguracion.modalidadPrograma == ObtenerConfiguracion.modalidad.OFFICEZEN ? 30 : 0);
                mncDescripcion.Size = new Size(width, mncDescripcion.Height);
            }
        }
        private void CargarGrupoPredefinida()
        {
            // The handler is detached while the items are replaced, so filling the combo does not
            // rebuild the autocompletion cache.
            mncGrupoPredefinida.CampoCombo.SelectedIndexChanged -= cbxGrupoPredefinida_SelectedIndexChanged;
            // Group names are sorted in natural order, so "Grupo 2" comes before "Grupo 10".
            Dictionary<int, string> dic = Modelo.Factorias.Servicios.ServicioHistorial.ObtenerDicGruposActuacionPredefinida(_instancia, _numEmpresa)
                                        .OrderBy(x => x.Value, new Comun.Auxiliar.WinApi.Shlwapi.NaturalStringComparer())
                                        .ToDictionary(t => t.Key, t => t.Value);
            mncGrupoPredefinida.CampoCombo.AsignarValoresDiccionario(dic);

            mncGrupoPredefinida.CampoCombo.SelectedItem = null;
            mncGrupoPredefinida.CampoCombo.SelectedIndexChanged += cbxGrupoPredefinida_SelectedIndexChanged;
            
            // se carga la descripción predefinida guardada en el combo.
            Modelo.Entidades.gestorvalores gestor = Modelo.Factorias.Servicios.ServicioGestorConsultas.buscarValor(_instancia, "config", AppContext.AppContext.Codusu.ToString(), "GrupoPredefinidaActuRapida");
            mncGrupoPredefinida.CampoCombo.Text = gestor != null ? gestor.valor : "Todas" ;

            mncGrupoPredefinida.CampoCombo.SetAsDropDownListWithWhiteBackGround(8);
        }
        private void CargarClavesRegistro()
        {
            if (CargarPredefinidas)
            {
                // An empty or missing registry value keeps the group chosen by
                // CargarGrupoPredefinida.
                string valor = Registro.leerClave(CLAVE_REGISTRO, ClaveComboGrupoPredefinida);
                if (!string.IsNullOrEmpty(valor)) mncGrupoPredefinida.Text = valor;
            }
        }
        private void CargarVisibilidadTR()
        {
            // The TR check exists only for case files with time report enabled, and stays hidden
            // in the TR modes.
            pnlTR.Visible = _esExpediente && _configuracion.bVerTimeReport && !esAltaTR;
            // The default check state comes from configuration, and only applies to case files
            // with time report enabled.
            chkTR.Checked = _esExpediente && _configuracion.bVerTimeReport && _configuracion.bTimeReportPorDefecto;
        }
        /// <summary>
        /// Creates or replaces the actuation, returning the first saved actuation or null. When a
        /// predefined is chosen (code in mncDescripcion.Tag), the history service creates one or
        /// more actuations and their automatic reports; otherwise a segcli or segexp is built from
        /// the panel fields. With insertar false and a linea, the existing row at that date and
        /// line is replaced.
        /// </summary>
        private async Task<IActuacion> InsertarActuacion(bool guardarDatos = true, bool esPeriodica = false, bool autoguardado = false, bool insertar = true, int linea = 0, bool textoAutoguardado = true)
        {
            IActuacion actuacionCreada = null;
            // Convert.ToInt32 turns a null Tag into 0, so the lookup uses code 0 when nothing was
            // selected; a null result sends control to the manual branch.
            actuaci actuPredef = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionPredefinida(_instancia, _numEmpresa, Convert.ToInt32(mncDescripcion.Tag));
            List<InformeAutomatico> informes = new List<InformeAutomatico>();
            actuacionesCreadas = new Dictionary<IActuacion, List<int>>();
            List<IActuacion> actuacionesEliminadas = new List<IActuacion>();
            string errorAdjuntos = string.Empty;
            // An opportunity code of zero or below is passed to the services as null.
            int? icodopor = null;
            if (_icodopor > 0) icodopor = _icodopor;
            if (actuPredef != null)
            {
                bool realizada = chkRealizada.Checked;
                // A filled agenda date wins; otherwise the panel's FechaActuacion is used.
                DateTime fechaActuacion = mncFechaActuacion.CampoFecha.NullableDateTime ?? FechaActuacion;
                DateTime fecha = fechaActuacion;
                // With no earlier result cached, replacing means deleting the old row and its
                // attachments at that date and line and inserting again; otherwise the cached
                // tuple is reused below so no duplicate is created.
                if (!insertar && tuplaRetornoAnterior == null) // En caso de crear una actuación con informe implicado y ese informe no tiene campos es posible que se inserte varias veces si no se añade
                {
                    if (_inumexp != -1)
                    {
                        Modelo.Factorias.Servicios.ServicioAdjuntos.borrarTodosAdjuntosHistorialExpediente(_instancia, _numEmpresa, _inumexp, _iyear, fecha, linea);
                        Modelo.Factorias.Servicios.ServicioHistorial.borrarActuacionExpediente(_instancia, _numEmpresa, _inumexp, _iyear, fecha, linea, borrarEnTablaTemporal: false, borrarInformesAutomaticosAsociados: false);
                    }
                    else if (_icodcli != -1)
                    {
                        Modelo.Factorias.Servicios.ServicioAdjuntos.borrarTodosAdjuntosHistorialCliente(_instancia, _numEmpresa, _icodcli, fecha, linea);
                        Modelo.Factorias.Servicios.ServicioHistorial.borrarActuacionCliente(_instancia, _numEmpresa, _icodcli, fecha, linea, borrarEnTablaTemporal: false, borrarInformesAutomaticosAsociados: false);
                    }
                    // From here the replace request is handled as a normal insert.
                    insertar = true;
                }
                Tuple<List<InformeAutomatico>, Dictionary<IActuacion, List<int>>, string> tuplaRetorno; // Se guarda el retorno de esta llamada para no generar un duplicado al no pasar ninguna actuación y crear una nueva.
                if (insertar)
                {
                    tuplaRetorno = await Modelo.Factorias.Servicios.ServicioHistorial.CrearActuacionesDesdePredefinidas
                    (actuacionesCreadas, _instancia, _numEmpresa, _configuracion, _esExpediente ? _inumexp : _icodcli, _esExpediente ? _iyear : -1, fecha, new List<actuaci> { actuPredef }, mnCarruselUsuarios.Codigo, icodopor, realizada, _esExpediente, null, null, AppContext.AppContext.Codusu, false, null, null);
                    // Cached so that a later call with insertar false reuses these results instead
                    // of inserting the same predefined again.
                    tuplaRetornoAnterior = tuplaRetorno;
                }
                else
                {
                    // Reuses the earlier reports, created actuations and attachment error without
                    // touching the database.
                    tuplaRetorno = tuplaRetornoAnterior;
                    informes.Clear();
                }
                informes.AddRange(tuplaRetorno.Item1);
                actuacionesCreadas = tuplaRetorno.Item2;
                errorAdjuntos = tuplaRetorno.Item3;

                Comun.Historial.Pestañas.pnlInformesAutomaticos infAuto = new Comun.Historial.Pestañas.pnlInformesAutomaticos();
                infAuto.Inicializar(_instancia, _numEmpresa, _configuracion, _operador);
                infAuto.CargarDatos(actuPredef);
                // Every actuation created from the predefined takes the panel data and the
                // predefined's automatic-report data before being validated and updated.
                foreach (var actuacion in actuacionesCreadas.Keys)
                {
                    // noModificarColor is true so the colour coming from the predefined is kept.
                    GuardarDatosEnActuacion(actuacion, true);
                    infAuto.GuardarDatos(actuacion, true);
                    // The Contains test keeps repeated autosaves from appending the marker twice.
                    if (autoguardado & textoAutoguardado && !actuacion.sactuacion.Contains("(Autoguardada)")) actuacion.sactuacion += " (Autoguardada)"; // Para que no se duplique la descripción.
                    // Actuations rejected by PermitirCrearActuacion are deleted right away, but
                    // only collected here, because removing keys from the dictionary while
                    // enumerating it would throw.
                    if (!autoguardado && !Comun.Historial.Auxiliar.ActuacionAuxiliar.PermitirCrearActuacion(actuacion, true))
                    {
                        actuacionesEliminadas.Add(actuacion);
                        if (_esExpediente)
                            Modelo.Factorias.Servicios.ServicioHistorial.borrarActuacionExpediente(_instancia, _numEmpresa, _inumexp, _iyear, actuacion.dfechaact, actuacion.linea, borrarEnTablaTemporal: false, borrarInformesAutomaticosAsociados: false);
                        else
                            Modelo.Factorias.Servicios.ServicioHistorial.borrarActuacionCliente(_instancia, _numEmpresa, _icodcli, actuacion.dfechaact, actuacion.linea, borrarEnTablaTemporal: false, borrarInformesAutomaticosAsociados: false);
                    }
                    else
                    {
                        if (_esExpediente) Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionExpediente(_instancia, _numEmpresa, (segexp)actuacion, actuacion.dfechaact, false, false, null, AppContext.AppContext.ContextoUsu);
                        else Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionCliente(_instancia, _numEmpresa, (segcli)actuacion, null, false, false, null, AppContext.AppContext.ContextoUsu);
                    }
                }
                // Rejected actuations are removed after the loop, so the rest of the method sees
                // only saved ones.
                foreach (var actu in actuacionesEliminadas)
                {
                    actuacionesCreadas.Remove(actu);
                }
                // Autosaves skip the automatic operations; the last argument is true when more
                // than one actuation was created.
                if (!autoguardado)
                    ActuacionAuxiliar.RealizarOperacionesAutomaticas(informes, actuacionesCreadas, errorAdjuntos, actuacionesCreadas.Keys.Count > 1);
                // Dictionary order decides which actuation is returned and stored as actuCreada.
                if (actuacionesCreadas.Count > 0) actuacionCreada = actuacionesCreadas.First().Key; // Meter algo que se haya creado bien
                // A periodic actuation with guardarDatos false is deleted from the database again,
                // while the in-memory objects are still returned.
                if (!guardarDatos & esPeriodica)
                {
                    foreach (var actuacion in actuacionesCreadas.Keys)
                    {
                        if (_esExpediente)
                            Modelo.Factorias.Servicios.ServicioHistorial.borrarActuacionExpediente(_instancia, _numEmpresa, _inumexp, _iyear, actuacion.dfechaact, actuacion.linea, borrarEnTablaTemporal: false, borrarInformesAutomaticosAsociados: false);
                        else
                            Modelo.Factorias.Servicios.ServicioHistorial.borrarActuacionCliente(_instancia, _numEmpresa, _icodcli, actuacion.dfechaact, actuacion.linea, borrarEnTablaTemporal: false, borrarInformesAutomaticosAsociados: false);
                    }
                }
            }
            else
            {
                // Manual branch: clients get a segcli carrying opportunity and privacy flag; case
                // files get a segexp carrying number and year.
                IActuacion actuacion;
                if (!_esExpediente)
                {
                    actuacion = new segcli();
                    segcli segcli = (segcli)actuacion;
                    segcli.icodcli = _icodcli;
                    segcli.icodopor = icodopor;
                    segcli.privada = mncPrivada.CampoCheck.Checked;
                }
                else
                {
                    actuacion = new segexp();
                    segexp segexp = (segexp)actuacion;
                    segexp.inumexp = _inumexp;
                    segexp.iyear = _iyear;
                    Modelo.Entidades.expjuzga juzgado = Modelo.Factorias.Servicios.ServicioExpedientes.buscarJuzgadoPrincipalExpediente(_instancia, _numEmpresa, _inumexp, _iyear);
                    // The main court of the case file is used when there is one; otherwise the
                    // first row of the case file's courts, if any.
                    if (juzgado != null)
                    {
                        segexp.codjuzga = juzgado.codjuzga;
                        segexp.lineajuzga = juzgado.linea;
                    }
                    else
                    {
                        DataTable dtJuzgados = Modelo.Factorias.Servicios.ServicioJuzgados.obtenerJuzgadosExpediente(_instancia, _numEmpresa, _inumexp, _iyear, false);
                        if (dtJuzgados.Rows.Count > 0)
                        {
                            segexp.codjuzga = dtJuzgados.Rows[0].Field<int>("codjuzga");
                            segexp.lineajuzga = dtJuzgados.Rows[0].Field<int>("linea");
                        }
                    }
                }
                
                // Billable is set only on insert, so a replacement keeps the value of the
                // actuation it replaces.
                if (insertar) actuacion.facturable = AppContext.AppContext.configuracion.FacturarSEG;
                // Dates and hours come from the panel properties here; GuardarDatosEnActuacion
                // overrides them from the agenda fields when the agenda is checked.
                actuacion.dfechaact = FechaActuacion;
                actuacion.horainiact = Fechas.obtenerHoraEnDateTime(HoraIniAct);
                actuacion.horafinact = Fechas.obtenerHoraEnDateTime(HoraFinAct);
                actuacion.sactuacion = this.mncDescripcion.Text;
                // Defaults to "Actuación" when TipoActuacion is empty; TRGasto later changes it to
                // "Gastos".
                actuacion.tipo = !string.IsNullOrEmpty(TipoActuacion) ? TipoActuacion : "Actuación";
                GuardarDatosEnActuacion(actuacion);
                if (autoguardado & textoAutoguardado && !actuacion.sactuacion.Contains("(Autoguardada)")) actuacion.sactuacion += " (Autoguardada)"; // Para que no se duplique la descripción.
                // A rejected manual actuation returns null before anything is saved, and
                // ActuacionAgregada is not raised.
                if (!autoguardado && !Comun.Historial.Auxiliar.ActuacionAuxiliar.PermitirCrearActuacion(actuacion, true)) return null;
                
                if (guardarDatos)
                {
                    // Publication is flagged when the Public_Web setting is "1".
                    if (AppContext.AppContext.EtiquetasIni.Public_Web == "1")
                    {
                        actuacion.publicar = 1;
                    }
                    // An insert receives its line from the service; a replacement passes the given
                    // line and stores the line the update returns.
                    if (insertar) actuacion.linea = Modelo.Factorias.Servicios.ServicioHistorial.crearActuacion(_instancia, _numEmpresa, actuacion, AppContext.AppContext.ContextoUsu);
                    else if (_esExpediente)
                    {
                        actuacion.linea = linea;
                        actuacion.linea = Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionExpediente(_instancia, _numEmpresa, (segexp)actuacion, actuacion.dfechaact);
                    }
                    else
                    {
                        actuacion.linea = linea;
                        actuacion.linea = Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionCliente(_instancia, _numEmpresa, (segcli)actuacion);
                    }
                }
                // The single manual actuation is registered with its id, the same shape the
                // predefined branch produces.
                actuacionesCreadas[actuacion] = new List<int>();
                actuacionesCreadas[actuacion].Add(actuacion.id);

                actuacionCreada = actuacion;
            }
            // Listeners are not notified of autosaves; actuCreada is updated in both cases, which
            // makes the send methods reuse it.
            if (!autoguardado) ActuacionAgregada?.Invoke(this);
            actuCreada = actuacionCreada;
            return actuacionCreada;
        }
        /// <summary>
        /// Copies the panel state into an actuation. The order matters: user fields and calculated
        /// costs first, then agenda values that override date, hours and duration, then description
        /// and users, and finally the TR-mode values, which override duration and type last.
        /// </summary>
        private void GuardarDatosEnActuacion(IActuacion actuacion, bool noModificarColor = false)
        {
            actuacion.dfechanotificacion = DateTime.Today;
            actuacion.notas = this.txtNotas.TextoRtf;
            actuacion.agenda = chkAgenda.Checked ? (short)1 : (short)0;
            actuacion.acturealizada = (short?)(chkRealizada.Checked ? 1 : 0);
            // The colour combo is written unless the caller keeps the colour from a predefined.
            if (!noModificarColor) actuacion.backcolor = Colores.ColorToDelphiIntColor(cmbColor.SelectedValue);
            if (chkRealizada.Checked) actuacion.fecharealizacion = DateTime.Today;
            // The TR flag counts only while the TR check is visible.
            if (pnlTR.Visible && chkTR.Checked) actuacion.tipohistotr = 1;
            // Duration, cost rate and end hour are set before the two calculated-operation calls,
            // which run with the flag false and then true for the same user and rate (-1 when
            // none).
            if (pnlUsuario.Visible)
            {
                usuarioActuacion = ObtenerUsuario();
                actuacion.tiempo = (int)(mncTiempo.Valor ?? 0);
                if (CampoCustom != null && tipoAlta == TipoAlta.TRTiempo) actuacion.tiempo = (int)(CampoCustom.Valor??0);
                if (_configuracion.bmostrartarifacoste) actuacion.idCosteTrabajador = ObtenerCosteTrabajador();
                // The end hour is start plus duration; for example, 10:00 with 3600 seconds gives
                // 11:00.
                if (actuacion.horainiact != null) actuacion.horafinact = actuacion.horainiact.Value.AddSeconds(actuacion.tiempo);
                Modelo.Factorias.Servicios.ServicioHistorial.RealizarOperacionesActuCalculadas(_instancia, _numEmpresa, _configuracion, actuacion, mnCarruselUsuarios.Codigo, false, actuacion.idCosteTrabajador ?? -1);
                Modelo.Factorias.Servicios.ServicioHistorial.RealizarOperacionesActuCalculadas(_instancia, _numEmpresa, _configuracion, actuacion, mnCarruselUsuarios.Codigo, true, actuacion.idCosteTrabajador ?? -1);
               
            }
            // Agenda actuations take date, start, duration and alert from the agenda controls;
            // casting Valor to DateTime needs a date there, which chkAgenda_CheckedChanged fills.
            if (actuacion.agenda == 1)
            {
                actuacion.dfechaact = (DateTime) mncFechaActuacion.Valor;
                actuacion.horainiact = Fechas.ObtenerHoraEnDateTime((int?)(mncHoraIni.Valor ?? 0));
                actuacion.tiempo = (int)(mncTiempo.Valor ?? 0);
                if (CampoCustom != null && tipoAlta == TipoAlta.TRTiempo) actuacion.tiempo = (int)(CampoCustom.Valor ?? 0);
                if (actuacion.horainiact != null) actuacion.horafinact = actuacion.horainiact.Value.AddSeconds(actuacion.tiempo);
                actuacion.alarmaven = (short?)(chkAviso.Checked ? 1 : 0);
                // The alert kind is the selected index of the alert combo, stored only when the
                // alert is on.
                if (actuacion.alarmaven == 1) actuacion.indexalven = chkAviso.Checked ? mncEmergente.CampoCombo.SelectedIndex : -1;
                if (!string.IsNullOrEmpty(Aula) && Aula != ServicioHistorial.SIN_AULA) actuacion.aula = Aula;
            }
            // The description is written again last, so the text in the field wins over any
            // earlier value.
            actuacion.sactuacion = this.mncDescripcion.Text;
            GuardarUsuarios(actuacion);
            // Runs last so the TR values replace whatever duration and type were set above.
            GuardarDatosDeTipoAlta(actuacion);
        }
        /// <summary>
        /// Only the TR modes have a custom field; in Normal mode nothing changes.
        /// </summary>
        private void GuardarDatosDeTipoAlta(IActuacion actuacion)
        {
            if (CampoCustom == null) return;
            switch (tipoAlta)
            {
                case TipoAlta.TRTiempo:
                    actuacion.tiempo = (int)(CampoCustom.Valor ?? 0);
                    actuacion.tipohistotr = 1;
                    actuacion.tipohisto = "tiempo tr";
                    break;
                case TipoAlta.TRGasto:
                    decimal coste = decimal.MinusOne;
                    // The value is turned into text and parsed; null or unparsable input stores a
                    // cost of 0.
                    actuacion.preciocoste = decimal.TryParse(CampoCustom.Valor+"", out coste) ?coste:0;
                    actuacion.tipohistotr = 2;
                    actuacion.tipohisto = "gasto tr";
                    actuacion.tipo = "Gastos";
                    break;
            }
        }
        private void GuardarUsuarios(IActuacion actuacion)
        {
            // The creator is the user linked to the logged-in operator; the assigned user is the
            // carousel selection.
            actuacion.subusucre = Modelo.Factorias.Servicios.ServicioOperador.GetCodSubusuOperador(_instancia, ((OperadorLogin)_operador).CodOpe, _numEmpresa);
            actuacion.subusu = mnCarruselUsuarios.Codigo;
        }
        private subusu ObtenerUsuario()
        {
            usuarioActuacion = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerUsuario(_instancia, _numEmpresa, mnCarruselUsuarios.Codigo);
            return usuarioActuacion;
        }
        private string ObtenerClaveGrupoPredefinida()
        {
            // _esOporServicio picks the task key; every other case uses the opportunity key.
            return _esOporServicio ? CLAVE_COMBO_GRUPO_PREDEFINIDA_TAREA : CLAVE_COMBO_GRUPO_PREDEFINIDA_OPOR;
        }
        private bool ObtenerTipoOportunidad()
        {
            bool esOportunidad = false;
            oporcli oporcli = Modelo.Factorias.Servicios.ServicioOportunidades.buscarOportunidad(_instancia, _numEmpresa, _icodopor, true);
            // A missing opportunity counts as not type 1.
            if (oporcli != null) esOportunidad = oporcli.tipooportunidad == 1;
            return esOportunidad;
        }
        private void CargarComboAvisos()
        {
            // Fills the alert combo from the TipoAvisoActuacion enum.
            mncEmergente.CampoCombo.AsignarEnumDataSource<TipoAvisoActuacion>();
        }
        #endregion Public Methods

        #region Public Methods
        /// <summary>
        /// Crear actuación
        /// </summary>
        public async Task<IActuacion> Alta(bool vaciarCamposAlCrear = true, bool guardarDatos = true, bool esPeriodica = false, bool autoguardado = false, bool insertar = true, int linea = 0)
        {
            // Autosaves skip the empty-description check, so they can save a blank actuation.
            if (!autoguardado && Cadenas.strVacio(this.mncDescripcion.Text))
            {
                MessageBox.Show("Debes indicar la actuación.", "Faltan campos", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }
            // Returns null when validation fails or the actuation is rejected.
            IActuacion actuacionCreada = await InsertarActuacion(guardarDatos, esPeriodica, autoguardado, insertar, linea);
            // Fields are cleared only for user saves that ask for it; the send methods pass false
            // so the sent actuation's data stays on screen.
            if (!autoguardado & vaciarCamposAlCrear) VaciarCampos();
            return actuacionCreada;
        }
        /// <summary>
        /// Moves focus to the description and selects its text so typing replaces it.
        /// </summary>
        public void PosicionarEnCampoDescripcion()
        {
            this.ActiveControl = mncDescripcion;
            if (mncDescripcion.CampoAutoCompletado != null) mncDescripcion.CampoAutoCompletado.SelectAll();
        }

        /// <summary>
        /// Realiza la operación de Crear y enviar por email
        /// </summary>
        public async Task<bool> EnviarActuacion(bool conPlantilla, string nodoPlantilla = "Historial")
        {
            // Reuses the last created actuation, or creates one now without clearing the fields;
            // if that fails nothing is sent.
            IActuacion actuacionCreada = actuCreada ?? await Alta(false, guardarDatos: true, esPeriodica: false, false, insertar: true);
            if (actuacionCreada == null) return false;

            string correo = "";
            int idplantilla = 0;
            if (conPlantilla)
            {
                idplantilla = Comun.PlantillasCorreo.Auxiliar.AuxPlantillasCorreo.SeleccionarIdPlantilla(_instancia, _numEmpresa, _operador, nodoPlantilla, _configuracion);
                // A negative id means no template was chosen; the actuation created above stays
                // saved.
                if (idplantilla < 0)
                {
                    MessageBoxHelper.ShowInfo("Debes seleccionar una plantilla");
                    return false;
                }
            }

            int codopor = -1;
            int codigo;
            if (_esExpediente)
            {
                codigo = _inumexp;
                expedien exp = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(_instancia, _numEmpresa, codigo, _iyear, true);
                // A case file without a main client looks up client 0; when the client is not
                // found the address stays empty.
                int codcli = exp.codcliente ?? 0;
                Modelo.Entidades.clientes cli = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(_instancia, _numEmpresa, codcli, true);
                if (cli != null)
                    correo = cli.email;
            }
            else
            {
                codigo = _icodcli;
                Modelo.Entidades.clientes cli = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(_instancia, _numEmpresa, _icodcli, true);
                if (cli != null)
                    correo = cli.email;
                if (actuacionCreada != null && actuacionCreada is segcli) codopor = ((segcli)actuacionCreada).icodopor ?? -1;
            }
            // With a template, the actuation's parameters fill it; without one, the plain mail is
            // addressed by target code, year, date and line.
            if (conPlantilla)
            {
                Dictionary<string, object> parametos = Comun.Historial.Auxiliar.ActuacionAuxiliar.ObtenerParametrosEmail(actuacionCreada);
                Comun.Auxiliar.EnviarDatos
                    .EnviarCorreoConPlantilla(_numEmpresa, ((OperadorLogin)_operador).CodOpe, correo, idplantilla, parametos, Comun.Auxiliar.EnviarDatos.TipoEnvioPlantillaCorreo.Actuacion);
            }
            else
            {
                System.DateTime fechaActu = actuacionCreada.dfechaact;
                int linea = actuacionCreada.linea;
                Comun.Auxiliar.EnviarDatos.EnviarCorreo(_numEmpresa, _operador, codigo, _iyear, -1, correo, "", "", _icodopor, fechaActu, linea, -1, -1);
            }
            return true;
        }
        public async Task EnviarActuacion()
        {
            IActuacion actuacionCreada = actuCreada ?? await Alta(false, guardarDatos: true, esPeriodica: false, false, insertar: true);
            if (actuacionCreada == null) return;
            string correo = "";
            int codigo;
            if (_esExpediente)
            {
                codigo = _inumexp;
                expedien exp = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(_instancia, _numEmpresa, codigo, _iyear, true);
                int codcli = exp.codcliente ?? 0;
                Modelo.Entidades.clientes cli = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(_instancia, _numEmpresa, codcli, true);
                if (cli != null)
                    correo = cli.email;
            }
            else
            {
                codigo = _icodcli;
                Modelo.Entidades.clientes cli = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(_instancia, _numEmpresa, _icodcli, true);
                if (cli != null)
                    correo = cli.email;
            }

            // Unlike the overload above, the template comes from configuration, the client
            // template or the case-file template, and 0 means none is configured.
            int idPlantilla = ObtenerIdPlantilla(_numEmpresa, !_esExpediente);
            if (idPlantilla > 0)
            {
                Dictionary<string, object> parametros = Comun.Historial.Auxiliar.ActuacionAuxiliar.ObtenerParametrosEmail(actuacionCreada);
                Comun.Auxiliar.EnviarDatos.EnviarCorreoConPlantilla
                    (_numEmpresa, ((OperadorLogin)_operador).CodOpe, correo, idPlantilla, parametros, Comun.Auxiliar.EnviarDatos.TipoEnvioPlantillaCorreo.Actuacion);
            }
            else
            {
                // Without a configured template a plain mail is sent with the description as
                // subject text.
                Comun.Auxiliar.EnviarDatos.EnviarCorreo(_numEmpresa, _operador, codigo, _iyear, -1, correo, actuacionCreada.sactuacion, null, -1, actuacionCreada.dfechaact, actuacionCreada.linea, -1, 1);
            }
        }
        private int ObtenerIdPlantilla(int numEmpresa, bool esCliente)
        {
            Modelo.Entidades.Plantillas.configplantillas configPlantillaPredef = esCliente ? Modelo.Factorias.Servicios.ServicioPlantillas.buscarConfigplantillas(_instancia, numEmpresa, ServicioPlantillas.plantillaDef.pObservacionesCorreo.ToString()) : Modelo.Factorias.Servicios.ServicioPlantillas.buscarConfigplantillas(_instancia, numEmpresa, ServicioPlantillas.plantillaDef.pObservacionesCorreoExp.ToString());
            // Returns 0 when the setting is missing or has no value.
            return configPlantillaPredef?.valor ?? 0;
        }
        public async Task<bool> EnviarActuacionWhatsApp()
        {
            IActuacion actuacionCreada = actuCreada ?? await Alta(false, guardarDatos: true, esPeriodica: false, false, insertar: true);
            if (actuacionCreada == null) return false;
            if (_esExpediente)
            {
                expedien expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(_instancia, _numEmpresa, _inumexp, _iyear, false);
                // A case file needs a main client to send to; otherwise the user is told and
                // nothing is sent.
                if (expediente.codcliente == null)
                {
                    MessageBoxHelper.ShowInfo("El Expediente no tiene cliente principal");
                    return false;
                }
                WhatsApp.WhatsApp.EnviarWhatsApp(_instancia, _numEmpresa, expediente.codcliente.Value, actuacionCreada.linea, actuacionCreada.dfechaact);
            }
            else WhatsApp.WhatsApp.EnviarWhatsApp(_instancia, _numEmpresa, _icodcli, actuacionCreada.linea, actuacionCreada.dfechaact);
            return true;
        }
        public void MetodoNoImplementado() => MessageBoxHelper.ShowInfo("Método no implementado");
        #endregion Public Methods
        #region Private Methods
        #region Control Aviso
        private void MostrarPanelAviso()
        {
            // Alert fields show for agenda or TR, while date and hours show only for agenda.
            pnlAviso.Visible = chkAgenda.Checked || chkTR.Checked;
            pnlDatosAgenda.Visible = chkAgenda.Checked;
         }
        #endregion Control Aviso

        #region Adjuntos
        private void MostrarOcultarAdjuntos()
        {
            // Evaluated only during initialisation, from esTR.
            pnlAdjuntos.Visible = esTR;
        }
        #endregion
        private void CalculaFechaFinal(MNCampo tiempoBox)
        {
            // Start or duration changed: the end becomes start plus duration, for example 09:15:00
            // plus 1800 seconds gives 09:45:00. The start field must hold a time, since its value
            // is read without a check.
            if (tiempoBox == this.mncTiempo || tiempoBox == this.mncHoraIni)
            {
                this.mncHoraFin.CampoTiempo.Text = this.mncHoraIni.CampoTiempo.Value.Value.AddSeconds(this.mncTiempo.CampoTiempo.TotalSeconds ?? 0).ToString("HH:mm:ss");
            }
            else if (tiempoBox == this.mncHoraIni || tiempoBox == this.mncHoraFin)
            {
                // Since the first test already takes mncHoraIni, only mncHoraFin reaches here, and
                // the duration becomes end minus start: 11:00:00 minus 32400 seconds gives
                // 02:00:00.
                this.mncTiempo.CampoTiempo.Text = this.mncHoraFin.CampoTiempo.Value.Value.AddSeconds((-1) * this.mncHoraIni.CampoTiempo.TotalSeconds ?? 0).ToString("HH:mm:ss");
            }
        }
        #endregion Private Methods
        #region Events Management

        private async void btnAlta_Click(object sender, EventArgs e)
        {
            // The handler is async void, so exceptions are caught and logged here instead of
            // escaping to the message loop.
            try
            {
                await Alta();
            }
            catch (Exception exc)
            {
                MessageBoxHelper.ShowError("Se ha producido un error al guardar la actuación: " + exc.Message);
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.Information, _instancia);
            }
        }
        private void chkAgenda_CheckedChanged(object sender, EventArgs e)
        {
            MostrarPanelAviso();
            // An agenda entry is treated as pending, so checking it clears the done flag.
            if (chkAgenda.Checked) chkRealizada.Checked = false;
            // While alert fields are visible, the agenda date, start hour and zero duration are
            // reset from the panel properties, then the all-day check is re-evaluated.
            if (pnlAviso.Visible)
            {
                this.mncFechaActuacion.Valor = FechaActuacion;
                this.mncHoraIni.Valor = Fechas.timeToInt(HoraIniAct.TimeOfDay.ToString(), true);
                this.mncTiempo.Valor = 0;
                MarcarCheckTodoElDia();
            }
        }
        private async void btnAdjuntos_Click(object sender, EventArgs e)
        {
            Comun.DocManager.frmMostrarAdjuntos form = new Comun.DocManager.frmMostrarAdjuntos(modoEditar: false);
            // Attachments need a saved actuation, so one is autosaved without the "(Autoguardada)"
            // marker when none exists yet; the dialog then opens on actuCreada's date and line.
            if (actuCreada == null) await InsertarActuacion(guardarDatos: true,esPeriodica: false,autoguardado: true, insertar: true, 0, false);
            if (_esExpediente)
                form.CargarDatosActuacionExpediente(AppContext.AppContext.ContextoUsu, _inumexp, _iyear, actuCreada.dfechaact, actuCreada.linea);
            else                
                form.CargarDatosActuacionCliente(AppContext.AppContext.ContextoUsu, _icodcli, actuCreada.dfechaact, actuCreada.linea);
            form.ShowDialog();
        }

        private void chkAviso_CheckedChanged(object sender, EventArgs e)
        {
            // The alert kind is editable only while the alert is on, and its items load the first
            // time it is enabled.
            this.mncEmergente.SoloLectura = !chkAviso.Checked;
            if (!mncEmergente.SoloLectura && this.mncEmergente.CampoCombo.Items.Count == 0) CargarComboAvisos();
        }

        private async void btnPredefinidas_Click(object sender, EventArgs e)
        {
            try
            {
                frmActuacionesPredefinidas frm = new frmActuacionesPredefinidas(contexto, usarTipoActuacion: true, permitirSeleccionMultiple: true);
                // Clients restricted to mutual predefined actuations get the unavailable tabs
                // hidden in the selector.
                if (!_esExpediente && Comun.Auxiliar.AuxActuaciones.MostrarSoloPredefinidasMutua(_icodcli)) 
                    frm.listaPestañasNoDisponibles = Comun.Auxiliar.AuxActuaciones.restringirPredefinidasMutuas(_icodcli);
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    List<actuaci> listActuSelec = frm.obtenerActuacionesSeleccionadas();
                    // Selecting more than one predefined creates them all at once and closes the
                    // host form; a single selection only fills the panel.
                    if (frm.seleccionMultiple && listActuSelec != null && listActuSelec.Count > 1)
                    {
                        List<InformeAutomatico> informes = new List<InformeAutomatico>();
                        Dictionary<int, string[]> ficherosActuaciones = new Dictionary<int, string[]>();
                        string errorAdjuntos = string.Empty;
                        actuacionesCreadas = new Dictionary<IActuacion, List<int>>();
                        MultiplesPredefinidas = false;
                        Tuple<List<InformeAutomatico>, Dictionary<IActuacion, List<int>>, string> tuplaRetorno;
                        // Both calls pass the agenda date, start hour and duration, so every
                        // created actuation shares that schedule.
                        if (_esExpediente)
                            tuplaRetorno = await Modelo.Factorias.Servicios.ServicioHistorial.CrearActuacionesDesdePredefinidas
                            (actuacionesCreadas, _instancia, _numEmpresa, _configuracion, _inumexp, _iyear, mncFechaActuacion.CampoFecha.DateTime.Date,
                            listActuSelec, Subusu, _icodopor, false, _esExpediente, null, null, 0, chkAgenda.Checked && RespetarSubUsuAgenda, mncHoraIni.CampoTiempo.Value, mncTiempo.CampoTiempo.TotalSeconds);
                        else
                            tuplaRetorno = await Modelo.Factorias.Servicios.ServicioHistorial.CrearActuacionesDesdePredefinidas
                            (actuacionesCreadas, _instancia, _numEmpresa, _configuracion, _icodcli, -1, mncFechaActuacion.CampoFecha.DateTime.Date,
                            listActuSelec, Subusu, _icodopor, false, false, null, null, 0, chkAgenda.Checked && RespetarSubUsuAgenda, mncHoraIni.CampoTiempo.Value, mncTiempo.CampoTiempo.TotalSeconds);
                        informes.AddRange(tuplaRetorno.Item1);
                        actuacionesCreadas = tuplaRetorno.Item2;
                        errorAdjuntos = tuplaRetorno.Item3;
                        ActuacionAuxiliar.RealizarOperacionesAutomaticas(informes, actuacionesCreadas, errorAdjuntos, true);
                        System.Windows.Forms.Form frmPadre = this.FindForm();
                        if (frmPadre != null)
                        {
                            // A frmActuacionRapida host receives the created actuations and is
                            // told not to continue with a new entry.
                            if (frmPadre is frmActuacionRapida)
                            {
                                ((frmActuacionRapida)frmPadre).grabarYSeguir = false;
                                ((frmActuacionRapida)frmPadre).ActuacionesCreadas = actuacionesCreadas.Keys.ToList();
                            }
                            // Closing with OK ends the dialog; the panel's own fields are not
                            // saved in this path.
                            frmPadre.DialogResult = DialogResult.OK;
                            frmPadre.Close();
                        }
                    }
                    else
                    {
                        // A single selection goes through the same filling as autocompletion,
                        // including storing its code in the Tag.
                        seleccionarPredefinida(frm.EntidadActuacionSeleccionada);
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBoxHelper.ShowError("Se ha producido un error: " + exc.Message);
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.Information, _instancia);
            }
        }
        private void txtDescripcion_ElementoSeleccionado(Object sender, string texto)
        {
            string descripcion = texto;
            // Empty text and entries missing from the cache are ignored.
            if (string.IsNullOrEmpty(descripcion)) return;
            // Keys have the form "description (group)", so the chosen entry maps back to its
            // predefined actuation.
            if (DescripcionesAutocompletado.ContainsKey(descripcion))
            {
                seleccionarPredefinida(DescripcionesAutocompletado[descripcion]);
                // After the text becomes the plain description, the caret moves to its end.
                if (!string.IsNullOrEmpty(mncDescripcion.Text)) mncDescripcion.CampoAutoCompletado.SelectionStart = mncDescripcion.Text.Length;
                this.ActiveControl = this.mncDescripcion;
            }
        }
        
        private void seleccionarPredefinida(actuaci actuPredef)
        {
            if (actuPredef != null)
            {
                this.mncDescripcion.Text = actuPredef.descripcion;
                // The predefined can switch the agenda on but never off, and only when the check
                // is enabled.
                if (chkAgenda.Enabled && !chkAgenda.Checked) chkAgenda.Checked = (int?)actuPredef.agenda == 1;
                // Unlike the agenda, the alert is set both ways from the predefined.
                chkAviso.Checked = (int?)actuPredef.alarma == 1;
                // Predefined notes replace the editor only when their RTF has content.
                if (!RtfToText.esRtfVacio(actuPredef.notas)) cargarNotasPredefinida(actuPredef.notas);
                // The predefined user replaces the selection only when it is a positive code and
                // the agenda user is not being kept.
                if (actuPredef.codsubusu != null && actuPredef.codsubusu > 0 && !RespetarSubUsuAgenda) Subusu = (int)actuPredef.codsubusu;
                mncTiempo.Valor = actuPredef.tiempo;
                // This code is what InsertarActuacion reads to decide between the predefined and
                // the manual path.
                mncDescripcion.Tag = actuPredef.codigo;
                cmbColor.SelectedValue = Colores.DelphiIntColorToColor((int?)actuPredef.backcolor);
            }
        }
        private void cargarNotasPredefinida(string notas)
        {
            ManualBindings.asignarNota(txtNotas, notas);
        }
        private async void mnuCrear_Click(object sender, EventArgs e)
        {
            try
            {
                await Alta();
            }
            catch (Exception exc)
            {
                MessageBoxHelper.ShowError("Se ha producido un error al dar de alta la actuación: " + exc.Message);
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.Information, _instancia);
            }
        }
        private async void mnuCrearEnviar_Click(object sender, EventArgs e)
        {
            try
            {
                // Creates the actuation if needed and mails it with a template the user chooses.
                await EnviarActuacion(true);
            }
            catch (Exception exc)
            {
                MessageBoxHelper.ShowError("Se ha producido un error al dar de alta la actuación: " + exc.Message);
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.Information, _instancia);
            }
        }

        private void chkTR_CheckStateChanged(object sender, EventArgs e)
        {
            MostrarPanelAviso();
        }
        private void metodoNoImplementadoClick(object sender, EventArgs e) { }
        private void txtHora_Leave(object sender, EventArgs e)
        {
            // The field that lost focus decides which value is recomputed, then the all-day check
            // follows the new hours.
            this.CalculaFechaFinal((MNCampo)sender);
            MarcarCheckTodoElDia();
        }
        private void chkTodoElDia_CheckedChanged(object sender, EventArgs e)
        {
            // All-day sets hours and duration to zero and moves the start to midnight today.
            if (chkTodoElDia.CampoCheck.Checked) 
            {
                mncTiempo.CampoTiempo.TotalSeconds = 0;
                mncHoraIni.CampoTiempo.TotalSeconds = 0;
                mncHoraFin.CampoTiempo.TotalSeconds = 0;
                HoraIniAct = DateTime.Today;
            }
            else 
            {
                // Leaving all-day restores the current time when the start is still midnight today
                // or the start field is zero.
                if (HoraIniAct == DateTime.Today || mncHoraIni.CampoTiempo.TotalSeconds == 0) HoraIniAct = DateTime.Now;
                mncTiempo.CampoTiempo.TotalSeconds = 0;
                mncHoraIni.CampoTiempo.Text = HoraIniAct.ToString("HH:mm:ss");
                mncHoraFin.CampoTiempo.Text = HoraFinAct.ToString("HH:mm:ss");
                int iopera = 0;
                // Without a selected user, operator 1's agenda settings are used; otherwise the
                // operator linked to that user.
                if (Subusu == 0) iopera = 1;
                else iopera = Modelo.Factorias.Servicios.ServicioComun.obtenerOperadorUsuario(Comun.AppContext.AppContext.instancia, Comun.AppContext.AppContext.numEmpresa, Subusu);
                confagenda config = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionAgenda(Comun.AppContext.AppContext.instancia, iopera, ObtenerConfiguracion.versionPrograma);
                // Default duration comes from the instance's actuation time; 00:30:00 gives 0*3600
                // + 30*60 + 0 = 1800 seconds.
                int tiempo = GestJuri.Get(_instancia).timeActu.Hour * 3600 + GestJuri.Get(_instancia).timeActu.Minute * 60 + GestJuri.Get(_instancia).timeActu.Second;
                // A positive agenda duration for that operator replaces the default when per-user
                // agenda settings are enabled.
                if (config != null && config.tiempoactuacion != null && config.tiempoactuacion > 0 && Comun.AppContext.AppContext.configuracion.bconfigusuariosagen) tiempo = (int)(config.tiempoactuacion);
                // A positive duration already in the field takes priority over both.
                if (Convert.ToInt32(mncTiempo.Valor) > 0) tiempo = Convert.ToInt32(mncTiempo.Valor);
                // Through TiempoSegundos the duration is stored, the end hour is recomputed and
                // the all-day check is re-evaluated.
                TiempoSegundos = tiempo;
                CalculaFechaFinal(mncHoraIni);
            }                       
        }
        private void btnHerramientas_Click(object sender, EventArgs e)
        {
            txtNotas.MostrarOcultarHerramientas();
        }
        
        /// <summary>
        /// Método para cargar el diccionario y la lista de strings para el autocompletado de las
        /// actuaciones predefinidas.
        /// </summary>
        private void CargarActuacionesPredefinidasAutocompletado()
        {
            // Builds the cache only when it is null; cbxGrupoPredefinida_SelectedIndexChanged
            // clears it to force a rebuild for the new group.
            if (_DescripcionesAutocompletado == null)
            {
                // Mutual restriction applies only to clients; it lists the group ids whose
                // predefined actuations are skipped below.
                bool restringirPredefinidasMutua = !_esExpediente && Comun.Auxiliar.AuxActuaciones.MostrarSoloPredefinidasMutua(_icodcli);

                List<int> listaPestañasNoDisponibles = null;
                if (restringirPredefinidasMutua)
                    listaPestañasNoDisponibles = Comun.Auxiliar.AuxActuaciones.restringirPredefinidasMutuas(_icodcli);

                //inicializar diccionario de la caché de los campos autocompletables
                _DescripcionesAutocompletado = new Dictionary<string, actuaci>();
                _TextosBusquedaDescripcion = new AutoCompleteStringCollection();
                // Without predefined actuations both collections stay empty and the description
                // becomes a plain text field.
                if (CargarPredefinidas)
                {
                    int tipoActu = -1;
                    int indice = -1;
                    int itabClase = -1;
                    // With no group items or a group code of -1, the three filters stay -1;
                    // otherwise they come from the first row the service returns for the group.
                    if (mncGrupoPredefinida.CampoCombo.Items.Count != 0)
                    {
                        int codGrupo = Convert.ToInt32(mncGrupoPredefinida.CampoCombo.SelectedValue);
                        if (codGrupo != -1)
                        {
                            System.Data.DataTable dtLink = Modelo.Factorias.Servicios.ServicioHistorial.obtenerClaveDeActuaciEnGruposActuacionPredefinida(_instancia, _numEmpresa, codGrupo);
                            if (dtLink != null && dtLink.Rows.Count > 0)
                            {
                                tipoActu = Convert.ToInt32(dtLink.Rows[0]["ibtabclase"]);
                                indice = Convert.ToInt32(dtLink.Rows[0]["indice"]);
                                itabClase = Convert.ToInt32(dtLink.Rows[0]["tipoactu"]);
                            }
                        }
                    }
                    List<actuaci> listActuPredef = Modelo.Factorias.Servicios.ServicioHistorial.obtenerActuacionesPredefinidasList(_instancia, _numEmpresa, "", indice, tipoActu, itabClase);
                    var actuacionesPestañas = Modelo.Factorias.Servicios.ServicioHistorial.obtenerListaTiposActuacionPredefinida(_instancia, _numEmpresa, -1);

                    foreach (actuaci actuPredef in listActuPredef)
                    {
                        // Predefined actuations from unavailable groups are skipped for restricted
                        // clients.
                        if (restringirPredefinidasMutua && 
                            listaPestañasNoDisponibles != null && 
                            listaPestañasNoDisponibles.Contains(Modelo.Factorias.Servicios.ServicioHistorial.obtenerIdGrupoPredefinida(_instancia, _numEmpresa,
                                                                                actuacionesPestañas, actuPredef.indice,
                                                                                actuPredef.tipoactu ?? 0, actuPredef.itabClase ?? 0)))
                            continue;                          
                        string nombreGrupo = Modelo.Factorias.Servicios.ServicioHistorial.obtenerNombreGrupoPredefinida(_instancia, _numEmpresa, actuacionesPestañas, actuPredef.indice, actuPredef.tipoactu ?? 0, actuPredef.itabClase ?? 0);
                        // For example, "Llamada" in group "General" becomes "Llamada (General)",
                        // which is both the suggestion text and the dictionary key.
                        string busquedaPredef = string.Format("{0} ({1})", actuPredef.descripcion, nombreGrupo);

                        // Duplicate keys keep the first predefined actuation found.
                        if (!_DescripcionesAutocompletado.ContainsKey(busquedaPredef))
                        {
                            _TextosBusquedaDescripcion.Add(busquedaPredef);
                            _DescripcionesAutocompletado.Add(busquedaPredef, actuPredef);
                        }
                    }
                }
                else mncDescripcion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.texto;
            }
        }
        private void txtDescripcion_Enter(object sender, EventArgs e)
        {
            // se carga el dataSource para el campo autocompletado.
            if (mncDescripcion.CampoAutoCompletado.AutoCompleteCustomSource != TextosBusquedaDescripcion)
            {
                // The source is rebound only when the cached collection changed, and the selection
                // handler is reattached with -= first to avoid duplicate calls.
                mncDescripcion.CampoAutoCompletado.AutoCompleteCustomSource = TextosBusquedaDescripcion;
                mncDescripcion.CampoAutoCompletado.ElementoSeleccionado -= new Controles.IxraLix.MNAutoCompleteTextbox.ElementoSeleccionadoHandler(txtDescripcion_ElementoSeleccionado);
                mncDescripcion.CampoAutoCompletado.ElementoSeleccionado += new Controles.IxraLix.MNAutoCompleteTextbox.ElementoSeleccionadoHandler(txtDescripcion_ElementoSeleccionado);
            }
        }
        private void cbxGrupoPredefinida_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the cache forces the rebuild for the new group; the new collection makes
            // txtDescripcion_Enter rebind on next focus.
            _DescripcionesAutocompletado = null;
            CargarActuacionesPredefinidasAutocompletado();
            // The choice is persisted only after initialisation, under the key for this
            // opportunity kind.
            if (Inicializado) Registro.modificarClave(CLAVE_REGISTRO, ClaveComboGrupoPredefinida, mncGrupoPredefinida.Text);
        }
        private void btnTiempo_Click(object sender, EventArgs e)
        {
            IniciarContador((PictureBox)sender);
        }
        private void timerTRTiempo_Tick(object sender, EventArgs e)
        {
            // Each tick copies the elapsed whole seconds into the custom time field.
            if (cronometro.IsRunning && CampoCustom != null)
                CampoCustom.Valor = (int)cronometro.ElapsedTimeSpan.TotalSeconds;
        }
        private void IniciarContador(PictureBox boton)
        {
            // The clock toggles: a running stopwatch is stopped with the timer and the icon
            // switches to off.
            if (cronometro != null && cronometro.IsRunning)
            {
                boton.Image = Properties.Resources.reloj_of;
                timerTRTiempo.Stop();
                cronometro.Stop();
                toolTip.SetToolTip(boton, "Iniciar contador");
            }
            else
            {
                // The first start seeds the stopwatch from the time typed in the field, or zero
                // when it cannot be parsed; later starts continue from the existing stopwatch.
                if (cronometro == null) cronometro = new StopWatchWrapper(Fechas.getHoraEnTimeSpan(CampoCustom.Text)??new TimeSpan());
                boton.Image = Properties.Resources.reloj_on;
                timerTRTiempo.Start();
                cronometro.Start();
                toolTip.SetToolTip(boton, "Parar contador");
            }
        }
        #region Tarifa Coste/Hora
        private void CargarTarifaCosteTrabajador(int icodcliTrabajador)
        {
            // Clears the text, then loads the worker's active rates with id as value and
            // sdescripcion as text.
            this.mnCbxTipoCosteTrabajador.CampoCombo.Text = "";
            this.mnCbxTipoCosteTrabajador.CampoCombo.AsignarDataSource(Modelo.Factorias.Servicios.ServicioClientes.ObtenerTarifasCosteTrabajadorActivas(_instancia, _numEmpresa, icodcliTrabajador), "id", "sdescripcion");
        }
        private void CargarTarifaUsuario_SelectionChanged()
        {
            // Only positive user codes load rates; a user with no linked worker loads the rates
            // for -1.
            if (mnCarruselUsuarios.Codigo > 0)
            {
                int? icodCliTrabajador = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerIcodCliDeTrabajadorDelUsuario(_instancia, _numEmpresa, mnCarruselUsuarios.Codigo);
                CargarTarifaCosteTrabajador(icodCliTrabajador ?? -1);
            }
        }
        private void cargarVisibilidadTarifaCosteHora()
        {
            // The selector shows only when rates are enabled, the users panel is visible and the
            // mode is not TRGasto.
            pnlCosteHora.Visible = _configuracion.bmostrartarifacoste && pnlUsuario.Visible && !(tipoAlta == TipoAlta.TRGasto);
        }
        private int? ObtenerCosteTrabajador()
        {
            // Empty text means no rate.
            if (!string.IsNullOrEmpty(mnCbxTipoCosteTrabajador.CampoCombo.Text))
            {
                // A value of -1 or below also means no rate, so 0 is returned as a rate id while
                // -1 becomes null.
                if (Convert.ToInt32(mnCbxTipoCosteTrabajador.CampoCombo.SelectedValue) > -1)
                {
                    return Convert.ToInt32(mnCbxTipoCosteTrabajador.CampoCombo.SelectedValue);
                }
            }
            return null;
        }
        #endregion
        #endregion Events Management
    }
}
