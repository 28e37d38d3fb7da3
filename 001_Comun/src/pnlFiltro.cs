/*
 * Builds a filter condition string from what the user picks on this bar and reports it through
 * FiltroCambiado. The main part comes from a search combo of FiltroDataTable items; depending on
 * the item's kind, its value is typed in a text box, chosen in a key-value combo, or checked in a
 * multiple-choice list. RecalcularFiltro then adds the consultation combo, a date range set by
 * period or by custom dates, an external block, an extra combo panel and the colour panel, joining
 * them with AND, and can wrap the result in an additional condition. Text and date changes restart
 * a timer, so the event fires RetardoBusqueda milliseconds after the last change; combo changes
 * fire it at once. When ClaveRegistro is set, choices are saved to Registro after each change, and
 * CargarFiltroRegistro restores them. While Inicializando is true, timer restarts, saves and
 * events are skipped, so a restore or a new data source raises at most one event afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;
using Controles;
using Controles.IxraLix;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Gestor;
using Modelo.Servicios.ServicioComun;
using static Modelo.Entidades.consulta;
using static Modelo.Servicios.ServicioComun.ServicioComun;

namespace Comun
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlFiltro : MNUserControl
    {
        #region Constantes

        /// <summary>
        /// Names of the values stored under ClaveRegistro. CLAVE_BUSCAR is joined to each search
        /// filter's SubclaveRegistro, so every search option keeps its own "ID;value" entry. The
        /// names must stay as they are, or choices saved earlier can no longer be read back.
        /// </summary>
        private const string CLAVE_BUSCAR = "cmbFiltro";
        /// <summary>
        /// Stores the name of the search entry to restore first. It is written only for key-value
        /// filters and deleted after any other search filter is saved.
        /// </summary>
        private const string CLAVE_BUSCAR_FILTROACTIVO = "cmbFiltro-Activo";
        private const string CLAVE_CONSULTA = "cmbFiltroConsulta";
        private const string CLAVE_FECHAS = "fechas";
        private const string CLAVE_PERIODO_FECHAS = "peridodFechas";
        private const string CLAVE_TIPO_SEL = "tiposel";
        /// <summary>
        /// Default pixel width of the consultation combo. AjustarTamañoCombos widens the combo
        /// beyond this only when the widest option text is larger.
        /// </summary>
        private const int CMB_CONSULTA_WDT = 112;

        #endregion Constantes

        #region Atributos

        /// <summary>
        /// Lista de periodos que pueden llegar a afectar a las fecha de un informe. No deberian ser preseleccionados automaticamente. Se mostraran solo si se informan expecificamente a true en la propiedad FechasFuturas.
        /// </summary>
        public static readonly List<TipoPeriodo> FechasFuturas = new List<TipoPeriodo>()
        {
            TipoPeriodo.SEMANA_ANHO_SIGUIENTE,
            TipoPeriodo.MES_SIGUIENTE,
            TipoPeriodo.TRIMESTRE_ANHO_SIGUIENTE,
            TipoPeriodo.SEMESTRE_ANHO_SIGUIENTE,
            TipoPeriodo.ANHO_SIGUIENTE
        };

        /// <summary>
        /// While true, ResetTimer, LanzarEventoFiltroCambiado and GuardarFiltroRegistro return at
        /// once. It is raised around DataSource assignments and registry restores, so the selection
        /// events these cause neither save nor notify.
        /// </summary>
        private bool Inicializando = false;

        private bool _filtrarFiltroFechas;

        /// <summary>
        /// Guard for CargarPeriodos. Setters that change which periods are listed reset it to false
        /// before reloading.
        /// </summary>
        private bool _periodosCargados;

        /// <summary>
        /// Set to true only while code writes into the date pickers, inside EstablecerFechasPeriodo
        /// and the picker handlers, and set back to false right after.
        /// </summary>
        private bool _fechasAutomatico;

        /// <summary>
        /// True when the period is Personalizado. Only then are the pickers enabled, do picker
        /// edits update FechaDesde and FechaHasta, and are the dates saved to the registry.
        /// </summary>
        private bool _esPersonalizado;

        private List<FiltroDataTable> _FiltrosBuscar;
        private List<FiltroConsulta> _FiltrosConsulta;
        /// <summary>
        /// Used only when the registry holds no saved dates: if it has a value, that value decides
        /// whether date filtering starts on.
        /// </summary>
        private bool? _fFiltroFechaCampoChequeadoSiNoHayClaveRegistro;
        private string _FiltroFechaCampo;
        private List<FiltroDataTable> _FiltrosFecha;

        /// <summary>
        /// The condition and the joining word set by AñadirFiltroAdicional. Both must be non-empty
        /// for RecalcularFiltro to wrap the result with them.
        /// </summary>
        private string _FiltroAdicional;
        private string _NexoFiltroAdicional;

        /// <summary>
        /// The item currently selected in cmbFiltro, stored by its SelectedIndexChanged handler.
        /// RecalcularFiltro casts it to FiltroDataTable, and null means the search part adds
        /// nothing.
        /// </summary>
        private object _itemFiltroSeleccionado;
        /// <summary>
        /// The selected FiltroConsulta, stored by the consultation combo handler. While it is
        /// non-null, its condition is always added.
        /// </summary>
        private object itemFiltroConsulta;

        /// <summary>
        /// Remember which kind of value control the previous search option used.
        /// cmbFiltro_SelectedIndexChanged compares the new option's kind with these to decide
        /// between raising FiltroCambiado and only saving.
        /// </summary>
        private bool _fEsFiltroPrincipalPorComboBox = false;
        private bool _fEsFiltroPrincipalPorComboBoxMultiple = false;
        private bool _fEsFiltroValoresNumericos = false;

        /// <summary>
        /// Extra combo panel hosted in pnlFiltrosExtras. When its FiltroSeleccionado is non-empty,
        /// RecalcularFiltro appends it with AND.
        /// </summary>
        private pnlFiltroCombo _filtroCombo;

        /// <summary>
        /// Current selection mode. It is stored as an int under CLAVE_TIPO_SEL and drives which
        /// button icon is shown in green.
        /// </summary>
        private GarraNix.ETipoSeleccion _tipo = GarraNix.ETipoSeleccion.Simple;

        private Dictionary<combovalores, Image> ImagenesLista = new Dictionary<combovalores, Image>();

        private bool _filtroPersonalizable;
        private bool _verBotonTipoSeleccion=false;
        private bool _ocultarPeriodosFuturos;
        private bool _filtroFechasFuturas;
        private bool _ocultarFiltroExtra;

        #endregion Atributos

        #region CTORS

        /// <summary>
        /// Wires the designer controls, then loads the period list. CargarPeriodos must run after
        /// InitializeComponent, because it binds cbxPeriodo.
        /// </summary>
        public pnlFiltro()
        {
            DoubleBuffered = true;

            InitializeComponent();
            
            // eventos attaches the period handler. CargarPeriodos detaches it while binding the
            // list and attaches it again, so filling the combo does not run
            // OnSelectedIndexChanged.
            eventos();

            CargarPeriodos();
            // A change in the colour panel goes through LanzarEventoFiltroCambiado, so its
            // condition is joined into FiltroSeleccionado and the change is saved.
            pnlFiltroColor.FiltroCambiado += new pnlFiltroColor.FiltroColorCambiadoHandler(FiltroColorOnFiltroCambiado);
        }

        #endregion CTORS

        /// <summary>
        /// Passed to frmConfigFiltroRapido when the quick-filter menu opens the configuration
        /// dialog.
        /// </summary>
        public bool cargarDatosPerso { get; set; } = true;

        [DefaultValue(false)]
        public bool FiltroFechasFuturas
        {
            get { return _filtroFechasFuturas; }
            // Rebuilds the period list only when the value really changes; resetting
            // _periodosCargados lets CargarPeriodos run again.
            set
            {
                if (value == _filtroFechasFuturas) return;
                _filtroFechasFuturas = value;
                _periodosCargados = false;
                CargarPeriodos();
            }
        }
        public DateTime FechaDesde { get; set; }
        public DateTime FechaHasta { get; set; }
        public TipoPeriodo? PeriodoFechas { get => (int)cbxPeriodo.CampoCombo.SelectedValue == -1 ? (TipoPeriodo?)null : (TipoPeriodo)cbxPeriodo.CampoCombo.SelectedValue; }

        public Panel botonesTipoSeleccion { get => pnlTipoSeleccion; }

        public string TextoFiltro
        {
            get { return this.txtFiltro.Text; }
            set { this.txtFiltro.Text = value; }
        }

        public string TextoComboFiltro
        {
            // No ValueMember is set on cmbFiltro, so SelectedValue is the FiltroDataTable itself,
            // and its ID is returned.
            get { return ((FiltroDataTable)((ComboBox)cmbFiltro.CampoCombo).SelectedValue).ID; }
        }


        /// <summary>
        /// Pixel width of the widest consultation option, or -1 until FiltrosConsulta computes it
        /// with AjustarAItems sizing.
        /// </summary>
        private int LngOpcFiltroConsulta = -1;

        [DefaultValue(false)]
        public bool peticionBajoDemanda { get; set; }

        [DefaultValue(null)]
        public string FiltrosBuscarEtiqueta
        {
            get { return lblBuscar.Text; }
            set
            {
                // A null value or the current text is ignored. Otherwise the layout is refreshed
                // for the current Diseño before the label changes.
                if (value != null && value != lblBuscar.Text)
                {
                    RecolocarTxtBuscar();
                    lblBuscar.Text = value;
                }
            }
        }

        [DefaultValue(null)]
        public new event KeyEventHandler KeyDown
        {
            // Subscriptions are forwarded to the text box, so handlers receive keys pressed in
            // txtFiltro rather than on the control itself.
            add { txtFiltro.KeyDown += value; }
            remove { txtFiltro.KeyDown -= value; }
        }

        [DefaultValue(null)]
        public List<FiltroDataTable> FiltrosBuscar
        {
            get { return _FiltrosBuscar; }
            set
            {
                // DisplayMember is set before DataSource so items appear by their Texto. Binding
                // can select the first item and run cmbFiltro_SelectedIndexChanged, which updates
                // the value controls but, under Inicializando, raises nothing and saves nothing.
                _FiltrosBuscar = value;
                ((ComboBox)cmbFiltro.CampoCombo).DisplayMember = "Texto";
                // The finally block clears the flag even if binding throws; otherwise every later
                // event would stay silenced.
                try
                {
                    Inicializando = true;
                    ((ComboBox)cmbFiltro.CampoCombo).DataSource = FiltrosBuscar;
                }
                finally
                {
                    Inicializando = false;
                }
            }
        }

        /// <summary>
        /// Sizes the search combo to its longest Texto. The combo gets the measured pixel width
        /// minus 10, and the panel gets a minimum of that plus 9. For example, a 120 px text gives
        /// a 110 px combo and a 119 px panel minimum. Each call adds 2 more pixels of right
        /// padding.
        /// </summary>
        public void AjustarFiltroBuscarAItems()
        {
            if (_FiltrosBuscar == null || _FiltrosBuscar.Count == 0) return;

            // Picks the first text with the most characters, so a shorter string of wider letters
            // can still measure wider.
            var itemMasLargo = _FiltrosBuscar.FirstOrDefault(f => f.Texto.Length == _FiltrosBuscar.Max(f2 => f2.Texto.Length))?.Texto;
            var medida = TextRenderer.MeasureText(itemMasLargo, ((ComboBox)cmbFiltro.CampoCombo).Font);
            ((Control)cmbFiltro).Width = medida.Width - 10;
            pnlCmbFiltro.MinimumSize = new Size(((Control)cmbFiltro).Width + 9, pnlCmbFiltro.MinimumSize.Height);
            pnlCmbFiltro.Padding = new Padding(pnlCmbFiltro.Padding.Left, pnlCmbFiltro.Padding.Top, pnlCmbFiltro.Padding.Right+2, pnlCmbFiltro.Padding.Bottom);
        }

        [DefaultValue(null)]
        public string FiltrosConsultaEtiqueta
        {
            get { return lblFiltroConsulta.Text; }
            set
            {
                if (value != null && value != lblFiltroConsulta.Text)
                {
                    // Keeps the combo beside the label when the label text changes: the panel
                    // minimum grows or shrinks by the pixel difference between the texts. For
                    // example, going from 46 px to 80 px raises 163 to 197. The combo is then
                    // moved so its right edge sits 6 px from the panel's edge.
                    var medidaActual = TextRenderer.MeasureText(lblFiltroConsulta.Text, lblFiltroConsulta.Font);
                    var medidaNueva = TextRenderer.MeasureText(value, lblFiltroConsulta.Font);
                    var dif = medidaNueva.Width - medidaActual.Width;
                    var minSize = pnlFiltroConsulta.MinimumSize;
                    minSize.Width += dif;
                    pnlFiltroConsulta.MinimumSize = minSize;
                    var locX = pnlFiltroConsulta.Width - ((Control)cmbFiltroConsulta).Width-6;
                    ((Control)cmbFiltroConsulta).Location = new Point(locX, ((Control)cmbFiltroConsulta).Location.Y);
                    lblFiltroConsulta.Text = value;
                }
            }
        }

        [DefaultValue(null)]
        public List<FiltroConsulta> FiltrosConsulta
        {
            get { return _FiltrosConsulta; }
            set
            {
                _FiltrosConsulta = value;
                ((ComboBox)cmbFiltroConsulta.CampoCombo).DisplayMember = "Texto";
                // The panel is shown only for a list with at least one entry; null or empty hides
                // it.
                pnlFiltroConsulta.Visible = FiltrosConsulta?.Count > 0;
                try
                {
                    Inicializando = true;
                    ((ComboBox)cmbFiltroConsulta.CampoCombo).DataSource = FiltrosConsulta;

                    // Si el estilo del cmb es AjustarAItems, calcular la longitud máxima del cmb para redimensionar pnl
                    if (value != null && TamañoCombos == ETamañoCombos.AjustarAItems)
                    {
                        // The width starts at the combo's current width and rises to the widest
                        // option text measured with the combo's font. AjustarTamañoCombos then
                        // uses this width.
                        LngOpcFiltroConsulta = cmbFiltroConsulta.Width;
                        foreach (FiltroConsulta opt in value)
                        {
                            Size siz = TextRenderer.MeasureText(opt.Texto, cmbFiltroConsulta.Font);
                            if (LngOpcFiltroConsulta < siz.Width)
                                LngOpcFiltroConsulta = siz.Width;
                        }
                        AjustarTamañoCombos();
                    }
                }
                finally
                {
                    Inicializando = false;
                }
            }
        }

        [DefaultValue(false)]
        public bool? FiltroFechaCampoChequeadoSiNoHayClaveRegistro
        {
            get { return _fFiltroFechaCampoChequeadoSiNoHayClaveRegistro;}
            set { _fFiltroFechaCampoChequeadoSiNoHayClaveRegistro = value;
            }
        }
        [DefaultValue(null)]
        public string FiltroFechaCampo
        {
            get { return _FiltroFechaCampo; }
            set
            {
                // A non-empty field shows the date panel. RecalcularFiltro and the registry code
                // handle dates only while this is set.
                _FiltroFechaCampo = value;
                pnlFechas.Visible = !string.IsNullOrEmpty(_FiltroFechaCampo);
            }
        }
        [DefaultValue(false)]
        public bool OcultarComboFechasSiNoHayMasDeUnFiltro { get; set; }
        /// <summary>
        /// The date-field combo is shown for two or more date filters, or for exactly one unless
        /// OcultarComboFechasSiNoHayMasDeUnFiltro is set. For example, 1 filter with the flag set
        /// gives false.
        /// </summary>
        private bool ComboFechasVisible =>
            FiltrosFecha?.Count > 1 || (FiltrosFecha?.Count == 1 && !OcultarComboFechasSiNoHayMasDeUnFiltro);

        /// <summary>
        /// Null when nothing is selected in the date-field combo.
        /// </summary>
        private FiltroDataTable FiltroFechaSeleccionado => (FiltroDataTable) cmbFiltroFecha.CampoCombo.SelectedItem;

        [DefaultValue(null)]
        public List<FiltroDataTable> FiltrosFecha
        {
            get { return _FiltrosFecha; }
            set
            {
                _FiltrosFecha = value;
                ((ComboBox)cmbFiltroFecha.CampoCombo).DisplayMember = "Texto";
                // The date panel is shown when any date filter exists; the combo inside follows
                // ComboFechasVisible.
                bool presente = FiltrosFecha != null && FiltrosFecha.Count > 0;
                pnlFechas.Visible = presente;
                pnlFiltroFechas.Visible = cmbFiltroFecha.Visible = ComboFechasVisible;

                try
                {
                    Inicializando = true;
                    ((ComboBox)cmbFiltroFecha.CampoCombo).DataSource = FiltrosFecha;

                    // After binding, the field to filter on is the first of the selected filter's
                    // Campos. Setting it through the property also updates the date panel's
                    // visibility.
                    if (((ComboBox)cmbFiltroFecha.CampoCombo).Items.Count > 0)
                        FiltroFechaCampo = FiltroFechaSeleccionado.Campos[0];
                }
                finally
                {
                    Inicializando = false;
                }
            }
        }

        [DefaultValue(null)]
        public string FiltroSeleccionado { get; private set; }

        [DefaultValue(null)]
        public List<string> CamposFiltroSeleccionado { get; private set; }

        [DefaultValue(null)]
        public List<Tuple<string, FiltroDataTable>> FiltrosConsultaIndependienteSeleccionados { get; private set; }


        private EEstilo _Estilo = EEstilo.Claro;

        [DefaultValue(EEstilo.Claro)]
        public EEstilo Estilo
        {
            get { return _Estilo; }
            set
            {
                // Each style sets the label colour and the plus/minus button images. Oscuro leaves
                // the consultation panel's and the buttons' back colours as they were.
                _Estilo = value;
                Color color = Color.Black;

                switch (_Estilo)
                {
                    case EEstilo.Claro:
                        color = Color.Black;
                        // Only the dark grey set by Oscuro is undone, so a custom back colour
                        // chosen by a host stays.
                        if (this.BackColor == grisoscuro)
                            this.BackColor = pnlFiltroConsulta.BackColor = SystemColors.Control;
                        pnlFiltroConsulta.BackColor = this.BackColor;
                        btnMasMultiple.Image = Comun.Properties.Resources.mas_claro;
                        btnMenosMultiple.Image = Comun.Properties.Resources.menos_claro;
                        btnMasMultiple.Padding = btnMenosMultiple.Padding = new Padding(1);
                        btnMasMultiple.BackColor = btnMenosMultiple.BackColor = Color.LightGray;
                        break;
                    case EEstilo.Oscuro:
                        color = Color.White;
                        this.BackColor = grisoscuro;
                        btnMasMultiple.Image = Comun.Properties.Resources.mas;
                        btnMenosMultiple.Image = Comun.Properties.Resources.menos;
                        btnMasMultiple.Padding = btnMenosMultiple.Padding = new Padding(0);
                        break;
                    case EEstilo.White:
                        color = Color.Black;
                        this.BackColor = Color.White;
                        pnlFiltroConsulta.BackColor = this.BackColor;
                        btnMasMultiple.Image = Comun.Properties.Resources.mas_claro;
                        btnMenosMultiple.Image = Comun.Properties.Resources.menos_claro;
                        btnMasMultiple.Padding = btnMenosMultiple.Padding = new Padding(1);
                        btnMasMultiple.BackColor = btnMenosMultiple.BackColor = Color.White;
                        break;
                }

                lblBuscar.ForeColor = lblEn.ForeColor = color;
            }
        }

        /// <summary>
        /// Background of the Oscuro style, also checked by Claro to know whether to restore the
        /// default.
        /// </summary>
        private readonly Color grisoscuro = Color.FromArgb(102, 102, 102);

        private EDiseño _Diseño = EDiseño.Normal;

        [DefaultValue(EDiseño.Normal)]
        public EDiseño Diseño
        {
            get { return _Diseño; }
            set
            {
                // Re-runs RecolocarTxtBuscar only when the value changes.
                if (_Diseño == value) return;
                _Diseño = value;
                RecolocarTxtBuscar();
            }
        }

        private ETamañoCombos _TamañoCombos = ETamañoCombos.Defecto;

        [DefaultValue(ETamañoCombos.Defecto)]
        public ETamañoCombos TamañoCombos
        {
            get { return _TamañoCombos; }
            set
            {
                // Re-runs AjustarTamañoCombos on change. Defecto has no case there, so switching
                // back to it keeps the last sizes.
                if (_TamañoCombos == value) return;
                _TamañoCombos = value;
                AjustarTamañoCombos();
            }
        }

        /// <summary>
        /// Empty or null turns off both saving and loading of choices.
        /// </summary>
        public string ClaveRegistro { get; set; }

        private bloqueFiltrosExtra _bloqueFiltros { get; set; }

        public void AñadirFiltroAdicional(string condicion, string nexo)
        {
            // Recalculates FiltroSeleccionado but raises no event, so the caller reads the
            // property afterwards.
            _FiltroAdicional = condicion;
            _NexoFiltroAdicional = nexo;
            RecalcularFiltro();
        }

        public void AñadirBloqueFiltros(bloqueFiltrosExtra bloqueFiltros)
        {
            // The block receives the whole string built so far in RecalcularFiltro and returns its
            // replacement.
            _bloqueFiltros = bloqueFiltros;
            RecalcularFiltro();
        }

        public void VisibilidadBotonLanzarConsulta(bool visible = true, pnlFiltro principal = null)
        {
            // The secondary layout is adjusted only when a main panel is given and this control is
            // itself visible.
            pnlBotonera.Visible = visible;
            if (principal != null && Visible)
                AjustarVisualizacionFiltroMultipleSecundario(principal);
        }

        public void AñadirFiltroCombo(pnlFiltroCombo filtro)
        {
            // Adopts a panel built by the caller. Its registry key is this ClaveRegistro plus its
            // own label. A combo added earlier is replaced in the field but not disposed or
            // removed.
            _filtroCombo = filtro;
            _filtroCombo.FiltroCambiado += FiltroComboOnFiltroCambiado;
            _filtroCombo.ClaveRegistro = ClaveRegistro + _filtroCombo.FiltrosConsultaEtiqueta;
            pnlFiltrosExtras.Controls.Add(_filtroCombo);
            _filtroCombo.pnlFiltroConsulta.Visible = true;
            // The cast goes by numeric value, so the two EEstilo enums are matched by member
            // position.
            _filtroCombo.Estilo = (pnlFiltroCombo.EEstilo) Estilo;
        }

        public void AñadirFiltroCombo(string etiqueta, List<FiltroConsulta> filtros, bool lanzarEventoFiltroCambiado = true)
        {
            // A null or empty list leaves the current extra combo untouched.
            if (!(filtros?.Count > 0)) return;
            // Any previous extra combo is disposed before the new one is built. This overload
            // gives the new one ClaveRegistro unchanged as its key.
            _filtroCombo?.Dispose();
            _filtroCombo = new pnlFiltroCombo {FiltrosConsultaEtiqueta = etiqueta, FiltrosConsulta = filtros, TamañoCombo = TamañoCombos};
            _filtroCombo.FiltroCambiado += FiltroComboOnFiltroCambiado;
            _filtroCombo.ClaveRegistro = ClaveRegistro;
            _filtroCombo.Estilo = (pnlFiltroCombo.EEstilo)Estilo;
            pnlFiltrosExtras.Controls.Add(_filtroCombo);
            _filtroCombo.pnlFiltroConsulta.Visible = true;

            // Kept for AjustarVisualizacionFiltroMultipleSecundario, which reads them from the
            // main panel.
            ListaFiltroConsultaAdicional = filtros;
            EtiquetaFiltroConsultaAdicional = etiqueta;
            if (lanzarEventoFiltroCambiado) _filtroCombo.LanzarEventoFiltroCambiado();
        }

        public void cambiarColorFiltroCombo()
        {
            // Expects an extra combo to have been added; _filtroCombo is used without a null
            // check.
            _filtroCombo.cambiarColorFiltroCombo();
            pnlFiltrosExtras.BackColor = SystemColors.Control;
        }

        public void MostrarOcultarFiltro(bool filtro)
        {
            pnlFiltrosExtras.Visible = filtro;
        }

        private void FiltroColorOnFiltroCambiado(object sender, pnlFiltroColor.FiltroColorEventArgs args)
        {
            LanzarEventoFiltroCambiado();
        }
        private void FiltroComboOnFiltroCambiado(object sender, pnlFiltroCombo.FiltroComboEventArgs args)
        {
            LanzarEventoFiltroCambiado();
        }

        /// <summary>
        /// True attaches the context menu that opens the quick-filter configuration on the search
        /// combo; false removes it.
        /// </summary>
        [DefaultValue(false)]
        public bool FiltroPersonalizable
        {
            get { return _filtroPersonalizable; }
            set
            {
                ((ComboBox)cmbFiltro.CampoCombo).ContextMenuStrip =
                    value ? menuConfigBusquedaRapida : ((ComboBox)cmbFiltro.CampoCombo).ContextMenuStrip = null;
                _filtroPersonalizable = value;
            }
        }

        public string ClaveFiltro { get; set; }
        public string SubClaveFiltro { get; set; }
        private string _Instancia = null;

        public string Instancia
        {
            get { return _Instancia; }
            set
            {
                // Also passed to the colour panel so both work on the same instance.
                _Instancia = value;
                this.pnlFiltroColor.Instancia = value;
            }
        }
        public int NumEmpresa { get; set; }
        public Operador Operador { get; set; }

        // Aqui estarán los campos que vienen informados en el filtro pero no generan consulta aparte
        public List<string> CamposSinConsultaAparte { get; set; }

        public string EtiquetaFiltroConsultaAdicional { get; set; }

        public List<FiltroConsulta> ListaFiltroConsultaAdicional { get; set; }
        
        /// <summary>
        /// Delay in milliseconds between the last keystroke or date edit and the FiltroCambiado
        /// event; it is the timer interval itself.
        /// </summary>
        [DefaultValue(1000)]
        public int RetardoBusqueda
        {
            get { return tmrFiltrar.Interval; }
            set { tmrFiltrar.Interval = value; }
        }

        #region PersonalizarModoFiltro

        private bool _personalizarModoFiltro = false;
        /// <summary>
        /// Set while the ModoFiltro setter writes the combo text, so
        /// cmbModoFiltro_SelectedIndexChanged does not react to that write.
        /// </summary>
        private bool _recargandoModoFiltro = false;

        [DefaultValue(false)]
        public bool PersonalizarModoFiltro
        {
            get { return _personalizarModoFiltro; }
            set
            {
                _personalizarModoFiltro = value;
                // Turning the option off resets the mode to AND. Turning it on switches Diseño to
                // FiltroPersonalizo, which shows the mode combo, and selects its first entry, "Y",
                // as filled in eventos.
                if (!value)
                    ModoFiltro = "AND";
                else
                {
                    Diseño = EDiseño.FiltroPersonalizo;
                    cmbModoFiltro.CampoCombo.SelectedIndex = 0;
                }
            }
        }

        private string _modoFiltro = "AND";

        [DefaultValue("AND")]
        public string ModoFiltro
        {
            get { return _modoFiltro; }
            set
            {
                _modoFiltro = value;
                //Recarga sin lanzar evento
                _recargandoModoFiltro = true;
                // The combo shows the Spanish word for the stored operator.
                cmbModoFiltro.CampoCombo.Text = ObtenerTextoModoFiltro(value);
                _recargandoModoFiltro = false;
            }
        }

        /// <summary>
        /// Maps AND, OR and NOT to Y, O and NO; any other value shows Y. ObtenerModoFiltro maps
        /// back, and any unknown text becomes AND, so the two round-trip for the three known
        /// values.
        /// </summary>
        private string ObtenerTextoModoFiltro(string valor)
        {
            switch (valor)
            {
                case "AND":
                    return "Y";
                case "OR":
                    return "O";
                case "NOT":
                    return "NO";
                default:
                    return "Y";
            }
        }

        private string ObtenerModoFiltro(string texto)
        {
            switch (texto)
            {
                case "Y":
                    return "AND";
                case "O":
                    return "OR";
                case "NO":
                    return "NOT";
                default:
                    return "AND";
            }
        }

        #endregion PersonalizarModoFiltro

        public bool FiltroCuerpoDocumento { get; set; }
        public string TextoBusquedaDocumento { get; set; }

        [Browsable(false)]
        public bool FiltroCuerpoCorreo => !string.IsNullOrEmpty(TextoBusquedaCorreo);

        [Browsable(false)]
        [DefaultValue(null)]
        public string TextoBusquedaCorreo { get; set; }

        [DefaultValue(false)]
        public bool VerBotonTipoSeleccion
        {
            get
            {
                return _verBotonTipoSeleccion;
            }

            set
            {
                // Setting this always re-runs the layout, which also shows or hides the
                // selection-mode buttons and refreshes their icons.
                _verBotonTipoSeleccion = value;
                RecolocarTxtBuscar();
            }
        }

        [DefaultValue(false)]
        public bool OcultarPeriodosFuturos
        {
            get
            {
                return _ocultarPeriodosFuturos;
            }

            set
            {
                // Rebuilds the period list only on a real change, as FiltroFechasFuturas does.
                if (value == _ocultarPeriodosFuturos) return;
                _ocultarPeriodosFuturos = value;
                _periodosCargados = false;
                CargarPeriodos();
            }
        }

        [Browsable(true)]
        [DefaultValue(true)]
        public bool _MostrarTodosFiltroFechas = true;

        public bool MostrarTodosFiltroFechas
        {
            get
            {
                return _MostrarTodosFiltroFechas;
            }

            set
            {
                _MostrarTodosFiltroFechas = value;
                _periodosCargados = false;
                CargarPeriodos();
            }
        }

        public bool _MostrarFiltroColor = false;

        [Browsable(false)]
        [DefaultValue(false)]
        public bool MostrarFiltroColor
        {
            get
            {
                return _MostrarFiltroColor;
            }

            set
            {
                // Only shows or hides the colour panel. Its condition is used in RecalcularFiltro
                // whenever the panel has a name and a selected filter, whether or not it is
                // visible.
                _MostrarFiltroColor = value;
                this.pnlFiltroColor.Visible = _MostrarFiltroColor;
            }
        }

        [DefaultValue(false)]
        public bool OcultarFiltroExtra
        {
            get
            {
                return _ocultarFiltroExtra;
            }
            set
            {
                _ocultarFiltroExtra = value;
                // Hides the extra-filters panel, but its combo's condition is still joined in
                // RecalcularFiltro.
                pnlFiltrosExtras.Visible = !_ocultarFiltroExtra;
            }
        }

        private void RecolocarTxtBuscar()
        {
            // Normal shows both label panels and leaves the mode combo as it was. Compacto hides
            // the labels and the mode combo. FiltroPersonalizo shows the mode combo and leaves the
            // labels as they were.
            switch (Diseño)
            {
                case EDiseño.Normal:
                    pnlLblBuscar.Visible = pnlBuscarEn.Visible = true;
                    break;
                case EDiseño.Compacto:
                    pnlLblBuscar.Visible = pnlBuscarEn.Visible = pnlComboModo.Visible = false;
                    break;
                case EDiseño.FiltroPersonalizo:
                    pnlComboModo.Visible = true;
                    break;
            }
            pnlTipoSeleccion.Visible = VerBotonTipoSeleccion;
            CambiarIconoTipoSeleccion();
        }

        #region CONTROL INTERACCION

        private void ResetTimer()
        {
            // Stop and then Start restarts the countdown, so a burst of edits yields one tick. For
            // example, with 1000 ms and keys at 0, 300 and 600 ms, the tick comes at about 1600
            // ms.
            if (Inicializando) return;
            tmrFiltrar.Stop();
            tmrFiltrar.Start();
        }

        private void LanzarEventoFiltroCambiado()
        {
            // The plain overload always saves; the registry restore uses the other one with false,
            // so values just read back are not written again.
            LanzarEventoFiltroCambiado(true);
        }

        private void LanzarEventoFiltroCambiado(bool GuardarEnRegistro)
        {
            if (Inicializando) return;
            // Stopping the timer keeps a pending tick from raising the same change a second time.
            tmrFiltrar.Stop();
            // Recalculation comes first, so the event carries the new FiltroSeleccionado.
            RecalcularFiltro();
            if (GuardarEnRegistro) GuardarFiltroRegistro();
            if (FiltroCambiado != null) FiltroCambiado(this, new FiltroEventArgs(FiltroSeleccionado));
        }

        public void RecalcularFiltro(bool ignorarFechas = false)
        {
            // Parts are added in a fixed order: search value, consultation combo, dates, external
            // block, extra combo, colour filter, and then the wrap in the additional condition.
            // Each generator receives the string built so far, and the three lists are refilled
            // from empty on every call.
            string sFiltro = string.Empty;
            FiltroCuerpoDocumento = false;

            // Inicializo la lista de campos seleccionados.
            if (CamposFiltroSeleccionado == null) CamposFiltroSeleccionado = new List<string>();
            else CamposFiltroSeleccionado.Clear();

            // Inicializo la lista de filtros de consulta independiente.
            if (FiltrosConsultaIndependienteSeleccionados == null) FiltrosConsultaIndependienteSeleccionados = new List<Tuple<string, FiltroDataTable>>();
            else FiltrosConsultaIndependienteSeleccionados.Clear();

            // Incializo la lista de campos sin consulta aparte
            if (CamposSinConsultaAparte == null) CamposSinConsultaAparte = new List<string>();
            else CamposSinConsultaAparte.Clear();

            // Inicializa a null el filtro de correo
            TextoBusquedaCorreo = null;

            // Filtro del combo seleccionado.
            if (_itemFiltroSeleccionado != null)
            {
                // Obtengo el FiltroDataTable seleccionado.
                FiltroDataTable filtro = (FiltroDataTable)_itemFiltroSeleccionado;

                // Es un filtro con consulta aparte, se guarda artificialmente
                if (filtro.Tipo == TipoFiltroRapido.FILTROAPARTE)
                {
                    // A FILTROAPARTE filter adds nothing to the string. Its text and definition
                    // are listed for a separate query, and its fields are still marked as
                    // selected.
                    FiltrosConsultaIndependienteSeleccionados.Add(new Tuple<string, FiltroDataTable>(txtFiltro.Text, filtro));
                    CamposFiltroSeleccionado.AddRange(filtro.Campos);
                }
                // Si el filtro es por tipo clave-valor.
                else if (EsFiltroClaveValor(filtro))
                {
                    // This is skipped when called from a thread other than the one that owns the
                    // combo, or when no value is selected. In those cases the search part adds
                    // nothing. The selected key is compared with the fields as a number or as
                    // text (in the filter's mode); the empty key ("Todos") adds nothing.
                    if (!cmbFiltroClaveValor.InvokeRequired && ((ComboBox)cmbFiltroClaveValor.CampoCombo).SelectedIndex > -1)
                    {
                        object item = ComboFiltroValor();
                        sFiltro = FiltroDataTable.generarStringFiltro(sFiltro, item is int ? TipoFiltroRapido.Numero : TipoFiltroRapido.CadenaCaracteres,
                            filtro.Campos, item, filtro.TipoConsulta, filtro.ModoFiltro);
                        CamposFiltroSeleccionado.AddRange(filtro.Campos);
                    }
                }
                else if (EsFiltroClaveValorMultiple(filtro))
                {
                    // An entry with no values ("Todos") adds nothing.
                    KeyValuePair<bool, List<object>> item;
                    if (!cmbFiltroClaveValor.InvokeRequired && ((ComboBox)cmbFiltroClaveValor.CampoCombo).SelectedIndex > -1 && (item = ComboFiltroValorMultiple()).Value?.Count > 0)
                    {
                        // The multiple-value condition is wrapped in parentheses so that later "
                        // AND ..." parts apply to all of it: each value of the entry is matched
                        // at the end of the fields (DiccionarioMultiple).
                        sFiltro = "(" + FiltroDataTable.generarStringFiltro(sFiltro, TipoFiltroRapido.DiccionarioMultiple, filtro.Campos, item, filtro.TipoConsulta, filtro.ModoFiltro) + ")";
                        CamposFiltroSeleccionado.AddRange(filtro.Campos);
                    }
                }
                // Si el filtro es por tipo selección mútiple de valores numéricos.
                else if (filtro.Tipo == TipoFiltroRapido.VALORNUMERICOMULTIPLE)
                {
                    // Each checked item's Tag holds the key set in cmbFiltro_SelectedIndexChanged,
                    // unboxed here as int. items stays null when nothing is checked or the call
                    // comes from another thread. The generator is still called with null, and the
                    // fields are always added.
                    MNCheckedComboBoxEdit comboEdit = cmbMultipleSelect.CampoComboSeleccionMultiple;
                    CheckedListBoxItemCollection checkedItems = comboEdit.Properties.Items;
                    List<int> items = null;
                    IEnumerable<CheckedListBoxItem> selectedItems = checkedItems.Where(x => x.CheckState == CheckState.Checked);

                    if (!cmbMultipleSelect.InvokeRequired && selectedItems.Count() > 0)
                    {
                        items = selectedItems.Select(x => (int)x.Tag).ToList();
                    }

                    string s = FiltroDataTable.generarStringFiltro(sFiltro, filtro, items);
                    sFiltro = s;
                    CamposFiltroSeleccionado.AddRange(filtro.Campos);
                }
                // Si el filtro es por tipo texto de cuerpo documento.
                else if (filtro.Tipo == TipoFiltroRapido.CUERPODOC)
                {
                    // Document-body search adds nothing to the string; it only sets the flag and
                    // text read by the host. An empty text turns the flag off.
                    FiltroCuerpoDocumento = !string.IsNullOrEmpty(txtFiltro.Text);
                    TextoBusquedaDocumento = txtFiltro.Text;
                }
                else if (filtro.Tipo == TipoFiltroRapido.CUERPOCORREO)
                {
                    // An empty text here leaves FiltroCuerpoCorreo false.
                    TextoBusquedaCorreo = txtFiltro.Text;
                }
                // Si el filtro es de otro tipo.
                else if (!string.IsNullOrEmpty(txtFiltro.Text))
                {
                    // Every other kind applies only when text was typed. Its fields count both as
                    // selected and as fields without a separate query.
                    sFiltro = FiltroDataTable.generarStringFiltro(sFiltro, filtro, txtFiltro.Text);
                    CamposFiltroSeleccionado.AddRange(filtro.Campos);
                    CamposSinConsultaAparte.AddRange(filtro.Campos);
                }
            }

            // Filtro del combo dependiente.
            if (itemFiltroConsulta != null)
            {
                // Obtengo el FiltroConsulta seleccionado.
                FiltroConsulta filtro = (FiltroConsulta)itemFiltroConsulta;
                // The consultation condition is added whenever an item is selected; its fields are
                // recorded only if it lists any.
                sFiltro = FiltroConsulta.generarStringFiltro(sFiltro, filtro);

                if (filtro.CamposFiltro != null && filtro.CamposFiltro.Length != 0)
                {
                    CamposFiltroSeleccionado.AddRange(filtro.CamposFiltro);
                    CamposSinConsultaAparte.AddRange(filtro.CamposFiltro);
                }

            }

            // Filtro de fechas.
            if (!ignorarFechas)
            {
                if (!string.IsNullOrEmpty(FiltroFechaCampo))
                {
                    // Only the day part of each picker is used, so any time of day is ignored.
                    DateTime fechaDesde = this.dtpDesde.CampoFecha.DateTime.Date;
                    DateTime fechaHasta = this.dtpHasta.CampoFecha.DateTime.Date;
                    // A FECHAAPARTE date filter with filtering active builds its condition on its
                    // own (null base) and lists it as a separate query. Otherwise the date
                    // condition joins the main string.
                    if (_filtrarFiltroFechas && FiltroFechaSeleccionado?.Tipo == TipoFiltroRapido.FECHAAPARTE)
                    {
                        FiltrosConsultaIndependienteSeleccionados.Add(new Tuple<string, FiltroDataTable>(
                            FiltroFecha.generarStringFiltro(null, FiltroFechaCampo, _filtrarFiltroFechas, fechaDesde, fechaHasta), FiltroFechaSeleccionado));
                    }
                    else
                    {

                        sFiltro = FiltroFecha.generarStringFiltro(sFiltro, FiltroFechaCampo, _filtrarFiltroFechas, fechaDesde, fechaHasta);
                        CamposSinConsultaAparte.Add(FiltroFechaCampo);
                    }
                    CamposFiltroSeleccionado.Add(FiltroFechaCampo);
                }
            }

            //filtro añadido de forma externa
            if (_bloqueFiltros != null)
                sFiltro = _bloqueFiltros.generarConsultaConTodosLosFiltros(sFiltro);

            // The extra combo's condition is appended with AND, or stands alone when nothing came
            // before it.
            if (_filtroCombo != null && !string.IsNullOrEmpty(_filtroCombo.FiltroSeleccionado))
            {
                if (string.IsNullOrEmpty(sFiltro)) sFiltro = _filtroCombo.FiltroSeleccionado;
                else sFiltro += $" AND {_filtroCombo.FiltroSeleccionado}";
            }

            // Si mostramos el filtro por color y no tiene nombre es que no hay ningún filtro seleccionado
            if (!string.IsNullOrWhiteSpace(this.pnlFiltroColor.NombreFiltroColor) && !string.IsNullOrWhiteSpace(this.pnlFiltroColor.FiltroSeleccionado))
            {
                // Both a colour-filter name and a condition are needed before anything is
                // appended.
                if (string.IsNullOrEmpty(sFiltro)) sFiltro = this.pnlFiltroColor.FiltroSeleccionado;
                else sFiltro += $" AND {this.pnlFiltroColor.FiltroSeleccionado}";
            }

            // Si existe un filtro adicional, concatenarlo.
            if (string.IsNullOrEmpty(_FiltroAdicional) || string.IsNullOrEmpty(_NexoFiltroAdicional))
                FiltroSeleccionado = sFiltro;
            else
            {
                if (string.IsNullOrEmpty(sFiltro)) FiltroSeleccionado = _FiltroAdicional;
                else FiltroSeleccionado = string.Format("({0}) {1} ({2})", _FiltroAdicional, _NexoFiltroAdicional, sFiltro);
            }
        }

        /// <summary>
        /// Filters whose value is one key of their list (DiccionarioClaveValor): the key-value
        /// ones and the lists (Lista), such as the document manager's origins and folders.
        /// </summary>
        private static bool EsFiltroClaveValor(FiltroDataTable filtro)
        {
            return filtro.Tipo == TipoFiltroRapido.VALORCLAVE || filtro.Tipo == TipoFiltroRapido.VALORCLAVE_PASARID || filtro.Tipo == TipoFiltroRapido.Lista;
        }

        /// <summary>
        /// Filters whose value is one entry of their list of several values each
        /// (DiccionarioClaveValorMultiple), such as the file types (each type its extensions).
        /// </summary>
        private static bool EsFiltroClaveValorMultiple(FiltroDataTable filtro)
        {
            return filtro.Tipo == TipoFiltroRapido.VALORCLAVEMULTIPLE || filtro.Tipo == TipoFiltroRapido.ListaTipoArchivo;
        }

        private object ComboFiltroValor()
        {
            // Items of this combo are KeyValuePair<object, string>; the Key is the value compared
            // with the fields, and null means no selection.
            if (((ComboBox)cmbFiltroClaveValor.CampoCombo).SelectedIndex > -1)
            {
                var currentItem = ((ComboBox)cmbFiltroClaveValor.CampoCombo).SelectedItem;
                return ((KeyValuePair<object, string>)currentItem).Key;
            }
            else
            {
                return null;
            }
        }

        private KeyValuePair<bool, List<object>> ComboFiltroValorMultiple()
        {
            // For multiple filters, the items' Key holds a flag and a list of values. With no
            // selection, the default pair has a null list, which RecalcularFiltro's Count check
            // treats as "nothing to add".
            if (((ComboBox)cmbFiltroClaveValor.CampoCombo).SelectedIndex > -1)
            {
                var currentItem = ((ComboBox)cmbFiltroClaveValor.CampoCombo).SelectedItem;
                return ((KeyValuePair<KeyValuePair<bool, List<object>>, string>)currentItem).Key;
            }
            else
            {
                return new KeyValuePair<bool, List<object>>();
            }
        }

        private string ComboFiltroValorString()
        {
            // Turns the selected key into text for the registry and for BusquedaLanzada; no
            // selection gives an empty string.
            object val = ComboFiltroValor();

            if (val != null)
            {
                return Convert.ToString(val);
            }
            else
            {
                return "";
            }
        }

        private string GetFechaFiltro(DateEdit picker)
        {
            // Today's date is stored as "hoy", so a later load gives that later day's date; other
            // dates use dd/MM/yyyy, which CargarFiltroRegistro parses back with
            // Convert.ToDateTime.
            return picker.DateTime.Date == DateTime.Today ? "hoy" : picker.DateTime.ToString("dd/MM/yyyy");
        }


        private void GuardarFiltroRegistro()
        {
            // Necesito la clave de registro.
            if (string.IsNullOrEmpty(ClaveRegistro) || Inicializando) return;

            // Guardo los últimos filtros en el registro.
            // Combo del filtro de búsqueda.
            if (FiltrosBuscar != null)
            {
                FiltroDataTable itemFiltroRegistro = ((ComboBox)cmbFiltro.CampoCombo).SelectedItem as FiltroDataTable;
                if (itemFiltroRegistro != null)
                {
                    // Text-based and key-value-multiple filters store "ID;text from the box" and
                    // delete the active-entry marker. Single key-value filters store "ID;key" and
                    // mark their entry as the one to restore first.
                    if (!EsFiltroClaveValor(itemFiltroRegistro))
                    {
                        Registro.modificarClave(ClaveRegistro, CLAVE_BUSCAR + itemFiltroRegistro.SubclaveRegistro,
                            string.Format("{0};{1}",
                            itemFiltroRegistro.ID,
                            txtFiltro.Text));

                        Registro.eliminarClave(ClaveRegistro, CLAVE_BUSCAR_FILTROACTIVO);
                    }
                    else
                    {
                        Registro.modificarClave(ClaveRegistro, CLAVE_BUSCAR + itemFiltroRegistro.SubclaveRegistro,
                            string.Format("{0};{1}",
                            itemFiltroRegistro.ID,
                            ComboFiltroValorString()));

                        // Guardo el filtro seleccionado como el preferente a ser recuperado
                        Registro.modificarClave(ClaveRegistro, CLAVE_BUSCAR_FILTROACTIVO, CLAVE_BUSCAR + itemFiltroRegistro.SubclaveRegistro);
                    }
                }
            }

            // Combo del filtro de consulta.
            if (FiltrosConsulta != null)
            {
                FiltroConsulta itemFiltroConsulta = ((ComboBox)cmbFiltroConsulta.CampoCombo).SelectedItem as FiltroConsulta;
                if (itemFiltroConsulta != null)
                {
                    Registro.modificarClave(ClaveRegistro, CLAVE_CONSULTA, itemFiltroConsulta.ID);
                }
            }

            // Filtro de fechas.
            if (!string.IsNullOrEmpty(FiltroFechaCampo))
            {
                // The dates themselves are stored only for a custom period, as "check;from;to",
                // with the date filter's ID as a fourth field when one is selected. Other periods
                // are recomputed from their period key on load.
                if (_esPersonalizado)
                {
                    var desde = GetFechaFiltro(dtpDesde.CampoFecha);
                    var hasta = GetFechaFiltro(dtpHasta.CampoFecha);
                    var filtrTabl = FiltroFechaSeleccionado;
                    if (filtrTabl != null)

                        Registro.modificarClave(ClaveRegistro, CLAVE_FECHAS,
                            $"{_filtrarFiltroFechas};{desde};{hasta};{filtrTabl.ID}");
                    else

                        Registro.modificarClave(ClaveRegistro, CLAVE_FECHAS,
                            $"{_filtrarFiltroFechas};{desde};{hasta}");
                }

                // The period key is stored whenever a date field is set, so a load can reselect
                // it.
                Registro.modificarClave(ClaveRegistro, CLAVE_PERIODO_FECHAS,
                               cbxPeriodo.CampoCombo.SelectedValue);
            }

            // The selection mode is stored even when no other part applies.
            Registro.modificarClave(ClaveRegistro, CLAVE_TIPO_SEL, (int)_tipo);
        }

        public void AnhadirCadenaTextoBuscador(string s)
        {
            if (string.IsNullOrEmpty(s)) return;
            // Prepends the string and places the caret right after it. For example, "x:" before
            // "abc" gives "x:abc" with the caret at 2. The text change restarts the filter timer.
            this.txtFiltro.Text = s + this.txtFiltro.Text;
            this.txtFiltro.SelectionStart = s.Length;
        }

        public event FiltroCambiadoHandler FiltroCambiado;

        public delegate void FiltroCambiadoHandler(object sender, FiltroEventArgs args);

        public event BusquedaLanzadaHandler BusquedaLanzada;

        public delegate void BusquedaLanzadaHandler(object sender, BusquedaEventArgs args);

        public event TipoSeleccionCambiadaHandler TipoSeleccionCambiada;

        public event ModoFiltroHandler ModoFiltroLanzado;

        public delegate void TipoSeleccionCambiadaHandler(object sender, TipoSeleccionCambiadaEventArgs args);

        public delegate void ModoFiltroHandler(object sender, ModoFiltroEventArgs args);

        private void CambiarTipoSeleccion(GarraNix.ETipoSeleccion tipo)
        {
            // A repeat of the current mode does nothing. Otherwise listeners are told, the icons
            // swap, and the mode is saved, but FiltroCambiado is not raised.
            if (_tipo == tipo) return;
            _tipo = tipo;
            TipoSeleccionCambiada?.Invoke(this, new TipoSeleccionCambiadaEventArgs(_tipo));
            CambiarIconoTipoSeleccion();
            GuardarFiltroRegistro();
        }

        private void CambiarIconoTipoSeleccion()
        {
            if (VerBotonTipoSeleccion)
            {
                // The green icon marks the active mode; nothing changes while the buttons are
                // hidden.
                var esMultiple = (_tipo == GarraNix.ETipoSeleccion.Multiple);
                btnSelSimple.Image = esMultiple
                    ? Comun.Properties.Resources.vista_rejilla
                    : Comun.Properties.Resources.vista_rejilla_verde;
                btnSelMultiple.Image = esMultiple
                    ? Comun.Properties.Resources.vista_checks_verde
                    : Comun.Properties.Resources.vista_checks;
            }
        }

        #endregion CONTROL INTERACCION

        #region REGISTRO

        public void CargarFiltroRegistro()
        {
            CargarFiltroRegistro(new OpcionesGuardarRegistro());
        }

        public void CargarFiltroRegistro(OpcionesGuardarRegistro opciones, bool inicializarTexto = false)
        {
            // Necesito la clave de registro.
            if (string.IsNullOrEmpty(ClaveRegistro) || opciones == null) return;
            bool aplicarConsulta = false;

            try
            {
                // Everything below runs with events silenced. If anything was restored, one
                // FiltroCambiado follows at the end.
                Inicializando = true;
                if (inicializarTexto)
                    this.txtFiltro.Text = "";

                // Recupero los últimos filtros del registro.
                // Combo del filtro de búsqueda.
                if (FiltrosBuscar != null)
                {
                    string reg = "";

                    // Buscar el en registro el combo recordado.
                    // Si no está informado el activo (el que se debe usar inicialmente), recupero el subclave en función del ID.
                    var regFiltroActivo = Registro.leerClave(ClaveRegistro, CLAVE_BUSCAR_FILTROACTIVO);

                    // Buscar el en registro el filtro informado.
                    reg = Registro.leerClave(ClaveRegistro, regFiltroActivo);

                    foreach (FiltroDataTable opcFiltro in ((ComboBox)cmbFiltro.CampoCombo).Items)
                    {
                        if (string.IsNullOrEmpty(regFiltroActivo))
                        {
                            // Buscar el en registro cada combo disponible.
                            reg = Registro.leerClave(ClaveRegistro, CLAVE_BUSCAR + opcFiltro.SubclaveRegistro);
                        }

                        // Si existe opción grabada en registro, recuperarla.
                        if (!string.IsNullOrEmpty(reg))
                        {
                            string[] texReg = reg.Split(';');
                            // The stored value needs at least an ID and a value part. The parts
                            // after the ID are joined with no separator, so "7;a;b" restores ID 7
                            // with text "ab".
                            if (texReg.Length > 1)
                            {
                                if (opcFiltro.ID == texReg[0])
                                {
                                    ((ComboBox)cmbFiltro.CampoCombo).SelectedItem = opcFiltro;
                                    // Me aseguro de que el combo al que se le aplica el valor es el correcto
                                    if (opciones.GuardarTextoBusqueda && !_fEsFiltroPrincipalPorComboBox)
                                    {
                                        txtFiltro.Text = String.Join("", texReg.Skip(1).ToArray());
                                        aplicarConsulta = true;
                                    }
                                    else if (opciones.GuardarFiltroPrincipalPorComboBox && _fEsFiltroPrincipalPorComboBox)
                                    {
                                        string seleccionado = String.Join("", texReg.Skip(1).ToArray());
                                        // The stored key is matched against each entry's key
                                        // converted to a string, and the first match is selected.
                                        for (int i = 0; i < ((ComboBox)cmbFiltroClaveValor.CampoCombo).Items.Count; i++)
                                        {
                                            if (Convert.ToString(((KeyValuePair<object, string>)((ComboBox)cmbFiltroClaveValor.CampoCombo).Items[i]).Key) == seleccionado)
                                            {
                                                ((ComboBox)cmbFiltroClaveValor.CampoCombo).SelectedIndex = i;
                                                break;
                                            }
                                        }
                                        aplicarConsulta = true;
                                    }

                                    break;
                                }
                            }
                        }
                    }
                }

                // Combo del filtro de consulta.
                if (FiltrosConsulta != null)
                {
                    string reg = Registro.leerClave(ClaveRegistro, CLAVE_CONSULTA);
                    if (!string.IsNullOrEmpty(reg))
                    {
                        foreach (FiltroConsulta opcFiltro in ((ComboBox)cmbFiltroConsulta.CampoCombo).Items)
                        {
                            if (opcFiltro.ID == reg)
                            {
                                ((ComboBox)cmbFiltroConsulta.CampoCombo).SelectedItem = opcFiltro;
                                aplicarConsulta = true;
                                break;
                            }
                        }
                    }
                }

                // Filtro de fechas.
                if (!string.IsNullOrEmpty(FiltroFechaCampo))
                {
                    string reg = Registro.leerClave(ClaveRegistro, CLAVE_FECHAS);
                    // Dates default to today when nothing usable is stored.
                    FechaDesde = DateTime.Today;
                    FechaHasta = DateTime.Today;
                    if (!string.IsNullOrEmpty(reg))
                    {
                        string[] texReg = reg.Split(';');
                        if (texReg.Length == 3 || texReg.Length == 4)
                        {
                            // The saved check is kept only when the options allow it; otherwise
                            // date filtering starts off.
                            _filtrarFiltroFechas = opciones.GuardarCheckFechas && Convert.ToBoolean(texReg[0]);
                            FechaDesde = texReg[1] != "hoy" ? Convert.ToDateTime(texReg[1]) : DateTime.Today;
                            FechaHasta = texReg[2] != "hoy" ? Convert.ToDateTime(texReg[2]) : DateTime.Today;
                            if (texReg.Length > 3 && !string.IsNullOrEmpty(texReg[3]))
                            {
                                // A fourth field selects the date filter with that ID, which also
                                // switches FiltroFechaCampo through the combo's handler.
                                foreach (FiltroDataTable filtro in cmbFiltroFecha.CampoCombo.Items)
                                {
                                    if (filtro.ID == texReg[3])
                                        cmbFiltroFecha.CampoCombo.SelectedItem = filtro;
                                }
                            }
                            aplicarConsulta = true;
                        }
                    }
                    else
                    {
                        if (_fFiltroFechaCampoChequeadoSiNoHayClaveRegistro.HasValue)
                        {
                            _filtrarFiltroFechas = (bool)_fFiltroFechaCampoChequeadoSiNoHayClaveRegistro;
                        }
                    }
                    
                    int periodoReg = 0;
                    if (opciones.GuardarPeriodoFechas)
                    {
                        var regPeriod = Registro.leerClave(ClaveRegistro, CLAVE_PERIODO_FECHAS);

                        if (!string.IsNullOrEmpty(regPeriod))
                        {
                            periodoReg = int.Parse(regPeriod);
                            // Setting the value the combo already holds raises no change event, so
                            // the handler is called directly to compute dates and flags. Its own
                            // LanzarEventoFiltroCambiado returns early under Inicializando.
                            if ((int)cbxPeriodo.CampoCombo.SelectedValue == int.Parse(regPeriod))
                                OnSelectedIndexChanged(); //Se fuerza evento Selected Index
                            else
                                cbxPeriodo.CampoCombo.SelectedValue = int.Parse(regPeriod);
                            aplicarConsulta = true;
                        }
                    }

                    if (periodoReg != -1 && !((int)cbxPeriodo.CampoCombo.SelectedValue == -1)) //Si se estaba filtrando por fechas
                        EstablecerFechasPeriodo(FechaDesde, FechaHasta);
                }

                /* Tipo de selección múltiple */
                if (opciones.GuardarTipoSeleccion)
                {
                    var regTipoSel = Registro.leerClave(ClaveRegistro, CLAVE_TIPO_SEL);
                    int reg = 0;
                    // A missing or unreadable value leaves 0, which is cast as is.
                    Int32.TryParse(regTipoSel, out reg);
                    _tipo = (GarraNix.ETipoSeleccion)reg;
                    CambiarIconoTipoSeleccion();
                    // Unlike CambiarTipoSeleccion, this notifies even when the mode did not
                    // change.
                    TipoSeleccionCambiada?.Invoke(this, new TipoSeleccionCambiadaEventArgs(_tipo));
                }
            }
            finally
            {
                Inicializando = false;
            }

            // This runs after the finally block has cleared Inicializando, so the event is raised.
            // It passes false, so the restored values are not saved again.
            if (aplicarConsulta) LanzarEventoFiltroCambiado(false);
        }

        /// <summary>
        /// Selects the search filter with the given ID, which fills cmbFiltroClaveValor through its
        /// handler. It then picks the entry whose display text matches. The cast expects entries of
        /// the key-value-multiple form, and one event is raised without saving.
        /// </summary>
        public void ForzarSeleccionFiltroValoresMultiplesComboBox(string idFiltroSeleccionado, string subElementoFiltro)
        {
            if (Cadenas.strVacio(idFiltroSeleccionado) || Cadenas.strVacio(subElementoFiltro)) return;
            bool aplicarConsulta = false;

            try
            {
                Inicializando = true;

                if (FiltrosBuscar != null)
                {

                    foreach (FiltroDataTable opcFiltro in ((ComboBox)cmbFiltro.CampoCombo).Items)
                    {
                        if (opcFiltro.ID == idFiltroSeleccionado)
                        {
                            ((ComboBox)cmbFiltro.CampoCombo).SelectedItem = opcFiltro;
                            for (int i = 0; i < ((ComboBox)cmbFiltroClaveValor.CampoCombo).Items.Count; i++)
                            {
                                if (((KeyValuePair<KeyValuePair<bool, List<object>>, string>)((ComboBox)cmbFiltroClaveValor.CampoCombo).Items[i]).Value == subElementoFiltro)
                                {
                                    ((ComboBox)cmbFiltroClaveValor.CampoCombo).SelectedIndex = i;
                                    break;
                                }
                            }
                            aplicarConsulta = true;
                            break;

                        }
                    }
                }
            }
            finally
            {
                Inicializando = false;
            }

            if (aplicarConsulta) LanzarEventoFiltroCambiado(false);
        }
        #endregion REGISTRO

        #region AJUSTES

        private void AjustarTamañoCombos()
        {
            switch (TamañoCombos)
            {
                case ETamañoCombos.Pequeños:
                    // Small sizing: fixed widths of 97 px for the search panel, 138 for the
                    // consultation panel and 93 for the date-field panel, with two 100 px pickers
                    // side by side at x 0 and 100.
                    pnlCmbFiltro.Width = 204 - 107; // Se le quita el ancho de combo fecha y combo consulta
                    this.pnlFiltroConsulta.MinimumSize = new Size(138, pnlFiltroConsulta.MinimumSize.Height);
                    pnlFiltroConsulta.Width = 138;
                    pnlFiltroFechas.Width = 93;

                    dtpDesde.Size = new System.Drawing.Size(100, 43);
                    dtpHasta.Size = new System.Drawing.Size(100, 43);
                    cmbFiltro.Size = new System.Drawing.Size(90, 43);
                    pnlCmbFechas.Size = new System.Drawing.Size(205, 43);
                    dtpDesde.Location = new System.Drawing.Point(0, -14);
                    dtpHasta.Location = new System.Drawing.Point(100, -14);
                    cmbFiltro.Location = new System.Drawing.Point(0, -14);

                    this.pnlBuscar.MinimumSize = new Size(230, pnlBuscar.MinimumSize.Height);
                    break;
                case ETamañoCombos.AjustarAItems:
                    // The consultation combo's width becomes the larger of LngOpcFiltroConsulta
                    // and CMB_CONSULTA_WDT. Its panel is widened only when the combo grew. For
                    // example, a 150 px option grows the combo by 38, and the panel minimum
                    // becomes 150 plus the label width plus 20.
                    int difCmbConsWdt = cmbFiltroConsulta.Width;
                    int panelbuscarwdt = Width;
                    int opcFlCnslt = (LngOpcFiltroConsulta > 0 && CMB_CONSULTA_WDT < LngOpcFiltroConsulta) ?
                        LngOpcFiltroConsulta : CMB_CONSULTA_WDT;
                    pnlFiltroFechas.Width = 93;
                    cmbFiltroConsulta.Width = opcFlCnslt;
                    difCmbConsWdt = cmbFiltroConsulta.Width - difCmbConsWdt;

                    this.pnlBuscar.MinimumSize = new Size(115 - 15, pnlBuscar.MinimumSize.Height);
                    if (difCmbConsWdt > 0)
                    {
                        int minwdt = (cmbFiltroConsulta.Width + lblFiltroConsulta.Width) + 20;
                        this.pnlFiltroConsulta.MinimumSize = new Size(minwdt, pnlFiltroConsulta.MinimumSize.Height);
                        pnlFiltroConsulta.Width = minwdt;
                    }
                    break;
            }
        }

        private void CargarPeriodos()
        {
            if (_periodosCargados) return;
            _periodosCargados = true;
            // The handler is detached so binding the new list does not compute dates or raise
            // FiltroCambiado; it is attached again at the end.
            cbxPeriodo.CampoCombo.SelectedIndexChanged -= cbxPeriodo_SelectedIndexChanged;

            Dictionary<int, string> periodos = new Dictionary<int, string>();
            if (MostrarTodosFiltroFechas)
                periodos.Add(-1, "Todos");

            // Future periods are left out unless FiltroFechasFuturas is set, and
            // OcultarPeriodosFuturos removes the same five periods again. Either setting can hide
            // them.
            var periodosLista = FiltroFechasFuturas ? ListaPeriodoOrdenada : ListaPeriodoOrdenada.Except(FechasFuturas).ToList();

            foreach (TipoPeriodo p in periodosLista)
            {
                if (!EsPeriodoFuturo(p) || !OcultarPeriodosFuturos)
                {
                    periodos.Add((int)p, p.ToDescription());
                }
            }

            cbxPeriodo.CampoCombo.DataSource = new BindingSource(periodos, null);
            cbxPeriodo.CampoCombo.DisplayMember = "Value";
            cbxPeriodo.CampoCombo.ValueMember = "Key";
            // The pickers stay disabled until Personalizado is chosen.
            dtpDesde.Enabled = dtpHasta.Enabled = false;

            cbxPeriodo.CampoCombo.SelectedIndexChanged += cbxPeriodo_SelectedIndexChanged;
        }
        private bool EsPeriodoFuturo(TipoPeriodo periodo)
        {
            // Lists the same five periods as FechasFuturas.
            switch (periodo)
            {
                case TipoPeriodo.SEMANA_ANHO_SIGUIENTE:
                case TipoPeriodo.MES_SIGUIENTE:
                case TipoPeriodo.TRIMESTRE_ANHO_SIGUIENTE:
                case TipoPeriodo.SEMESTRE_ANHO_SIGUIENTE:
                case TipoPeriodo.ANHO_SIGUIENTE:
                    return true;
            }
            return false;
        }

        private void EstablecerFechasPeriodo(DateTime fechaDesde, DateTime fechaHasta)
        {
            // Marks the writes as coming from code. Each write still runs the picker handlers,
            // which keep the range ordered and restart the filter timer.
            _fechasAutomatico = true;

            FechaDesde = fechaDesde;
            FechaHasta = fechaHasta;

            dtpHasta.CampoFecha.DateTime = FechaHasta;
            dtpDesde.CampoFecha.DateTime = FechaDesde;

            _fechasAutomatico = false;
        }

        public void EstablecerFechasPeriodo(DateTime fechaDesde, DateTime fechaHasta, TipoPeriodo periodo)
        {
            // When the value changes, this runs OnSelectedIndexChanged, which computes the
            // period's own dates and raises FiltroCambiado. The given dates then overwrite the
            // pickers.
            cbxPeriodo.CampoCombo.SelectedValue = (int)periodo;
            EstablecerFechasPeriodo(fechaDesde, fechaHasta);
        }        

        public void MostrarPanelConsulta(bool ver)
        {
            pnlFiltroConsulta.Visible = ver;
        }

        public void SetFocus()
        {
            this.ActiveControl = this.txtFiltro;
        }

        #endregion AJUSTES

        #region EVENTOS

        private void dtpDesde_ValueChanged(object sender, EventArgs e)
        {
            // If the start date moves past the end date, the end date is moved to match. For
            // example, an end on day 10 becomes day 12 when the start is set to day 12. That write
            // runs dtpHasta_ValueChanged in turn.
            _fechasAutomatico = true;
            if (dtpHasta.CampoFecha.DateTime < dtpDesde.CampoFecha.DateTime) dtpHasta.CampoFecha.DateTime = dtpDesde.CampoFecha.DateTime;
            if (_esPersonalizado)
                FechaDesde = dtpDesde.CampoFecha.DateTime;
            _fechasAutomatico = false;
            // _fechasAutomatico is already false here, so every picker change restarts the timer
            // unless Inicializando is set.
            if (_filtrarFiltroFechas || !_fechasAutomatico)
                ResetTimer();
        }

        private void dtpHasta_ValueChanged(object sender, EventArgs e)
        {
            _fechasAutomatico = true;
            // Mirrors dtpDesde_ValueChanged: an end date before the start date pulls the start
            // date back to it.
            if (dtpHasta.CampoFecha.DateTime < dtpDesde.CampoFecha.DateTime) dtpDesde.CampoFecha.DateTime = dtpHasta.CampoFecha.DateTime;
            if (_esPersonalizado)
                FechaHasta = dtpHasta.CampoFecha.DateTime;
            _fechasAutomatico = false;
            if (_filtrarFiltroFechas || !_fechasAutomatico)
                ResetTimer();
        }

        private void txtFiltro_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke restarts the countdown; the filter event comes only when the timer
            // ticks.
            ResetTimer();
        }

        private void cmbFiltro_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Me guardo temporalmente los booleanos para no perder la inf seleccionada
            bool FiltroPrincipalPorComboBox_aux = false;
            bool FiltroPrincipalMultiplePorComboBox_aux = false;
            bool filtroValoresNumericosAux = false;
            // Inicializaciones.
            bool combo = false;
            bool txt = false;
            _itemFiltroSeleccionado = ((ComboBox)cmbFiltro.CampoCombo).SelectedItem;
            // With no selection (for example, right after an empty list is bound), the value
            // controls stay as they were.
            if (_itemFiltroSeleccionado == null) return;

            ((ComboBox)cmbFiltroClaveValor.CampoCombo).Items.Clear();
            ((CheckedComboBoxEdit)cmbMultipleSelect.CampoComboSeleccionMultiple).Properties.Items.Clear();

            // Obtengo el FiltroDataTable seleccionado.
            FiltroDataTable filtro = (FiltroDataTable)_itemFiltroSeleccionado;
            // Single key-value and list filters fill the key-value combo from
            // DiccionarioClaveValor. Selecting its first entry runs
            // cmbFiltroClaveValor_SelectedIndexChanged, which already raises FiltroCambiado with
            // the new filter, because _itemFiltroSeleccionado is set above.
            if (EsFiltroClaveValor(filtro))
            {
                // Si el filtro es por tipo clave-valor.
                FiltroPrincipalPorComboBox_aux = true;
                combo = true;

                // Genero la lista.
                ((ComboBox)cmbFiltroClaveValor.CampoCombo).DisplayMember = "Value";
                ((ComboBox)cmbFiltroClaveValor.CampoCombo).ValueMember = "Key";

                foreach (KeyValuePair<object, string> clave in filtro.DiccionarioClaveValor)
                {
                    ((ComboBox)cmbFiltroClaveValor.CampoCombo).Items.Add(clave);
                }

                // Selecciono el primer valor.
                if (((ComboBox)cmbFiltroClaveValor.CampoCombo).Items.Count > 0)
                {
                    ((ComboBox)cmbFiltroClaveValor.CampoCombo).SelectedIndex = 0;
                }
            }
            else if (EsFiltroClaveValorMultiple(filtro))
            {
                // Si el filtro es por tipo clave-valor múltiple.
                FiltroPrincipalMultiplePorComboBox_aux = true;
                combo = true;

                // Genero la lista.
                ((ComboBox)cmbFiltroClaveValor.CampoCombo).DisplayMember = "Value";
                ((ComboBox)cmbFiltroClaveValor.CampoCombo).ValueMember = "Key";

                foreach (var clave in filtro.DiccionarioClaveValorMultiple)
                {
                    ((ComboBox)cmbFiltroClaveValor.CampoCombo).Items.Add(clave);
                }

                // Selecciono el primer valor.
                if (((ComboBox)cmbFiltroClaveValor.CampoCombo).Items.Count > 0)
                {
                    ((ComboBox)cmbFiltroClaveValor.CampoCombo).SelectedIndex = 0;
                }
            }
            else if (filtro.Tipo == TipoFiltroRapido.VALORNUMERICOMULTIPLE)
            {
                // Si el filtro es por tipo selección múltiple de valores numéricos.
                filtroValoresNumericosAux = true;

                // Genero la lista.
                List<string> keys = new List<string>();
                // Entries are de-duplicated by display text, and the first key seen for each text
                // is kept. For example, {1:"A", 2:"B", 3:"A"} lists A and B with tags 1 and 2.
                // Keys are later unboxed as int, so they must be boxed ints.
                List<object> values = new List<object>();
                var diccionarioFiltro = filtro.DiccionarioClaveValor;

                if (diccionarioFiltro != null)
                {
                    foreach (var par in diccionarioFiltro)
                    {
                        if (!keys.Contains(par.Value))
                        {
                            keys.Add(par.Value);
                            values.Add(par.Key);
                        }
                    }
                }
                cmbMultipleSelect.CampoComboSeleccionMultiple.AsignarDataSource(keys);
                // Tags are assigned by position, so the checked list must hold its items in the
                // order of keys.
                for (int i = 0; i < keys.Count; i++)
                {
                    ((CheckedComboBoxEdit)cmbMultipleSelect.CampoComboSeleccionMultiple).Properties.Items[i].Tag =
                        values[i];
                }
            }
            else
            {
                // Si el filtro es de otro tipo.
                FiltroPrincipalPorComboBox_aux = false;
                FiltroPrincipalMultiplePorComboBox_aux = false;
                txt = true;
            }

            //Visualización de controles.
            txtFiltro.Visible = txt;
            cmbFiltroClaveValor.Visible = combo;
            cmbMultipleSelect.Visible = !txt && !combo;

            // FiltroCambiado is raised when the kind of value control changed, or when the new
            // option reads the text box and text is present. For example, switching between two
            // text filters raises only if the box is not empty. Otherwise only the choice of
            // option is saved.
            if (FiltroPrincipalPorComboBox_aux != _fEsFiltroPrincipalPorComboBox || 
                !EsFiltroClaveValor(filtro) && 
                !string.IsNullOrEmpty(txtFiltro.Text))
            {
                _fEsFiltroPrincipalPorComboBox = FiltroPrincipalPorComboBox_aux;
                LanzarEventoFiltroCambiado();
            }
            else if (FiltroPrincipalMultiplePorComboBox_aux != _fEsFiltroPrincipalPorComboBoxMultiple || 
                !EsFiltroClaveValorMultiple(filtro) && 
                !string.IsNullOrEmpty(txtFiltro.Text))
            {
                _fEsFiltroPrincipalPorComboBoxMultiple = FiltroPrincipalMultiplePorComboBox_aux;
                LanzarEventoFiltroCambiado();
            }
            else if (filtroValoresNumericosAux != _fEsFiltroValoresNumericos || 
                filtro.Tipo != TipoFiltroRapido.VALORNUMERICOMULTIPLE && 
                !string.IsNullOrEmpty(txtFiltro.Text))
            {
                _fEsFiltroValoresNumericos = filtroValoresNumericosAux;
                LanzarEventoFiltroCambiado();
            }
            else
            {
                GuardarFiltroRegistro();
            }
        }

        private void tmrFiltrar_Tick(object sender, EventArgs e)
        {
            // LanzarEventoFiltroCambiado stops the timer, so each countdown fires once.
            LanzarEventoFiltroCambiado();
        }

        private void cmbFiltroConsulta_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A consultation change applies at once, without the timer.
            itemFiltroConsulta = ((ComboBox)cmbFiltroConsulta.CampoCombo).SelectedItem;
            LanzarEventoFiltroCambiado();
        }
        private void cmbFiltroFecha_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switches the filtered field to the new filter's first field. The event is skipped
            // only while code is writing the pickers and date filtering is off.
            FiltroFechaCampo = FiltroFechaSeleccionado.Campos[0];
            if (_filtrarFiltroFechas || !_fechasAutomatico)
            {
                LanzarEventoFiltroCambiado();
            }
        }

        #endregion EVENTOS

        private void menuConfigBusquedaRapida_Click(object sender, EventArgs e)
        {
            var msconfFiltroRapido = new frmConfigFiltroRapido(Instancia, NumEmpresa, ClaveFiltro, Operador,
                SubClaveFiltro,null, cargarDatosPerso);
            // After the dialog is confirmed, the quick filters are read again. The new list
            // replaces FiltrosBuscar only when the current list is empty; a null list stays null.
            if (DialogResult.OK == msconfFiltroRapido.ShowDialog())
            {
                
                List<GestorFiltrosRapidos> gestorFiltrosRapidos = ServicioGestorConsultas.ObtenerListaFiltrosRapidos(Instancia,
                    NumEmpresa, ClaveFiltro, Operador, false,null, true);

                var filtroDt = Auxiliar.FiltroDataTable.ListFiltroRapidoToListFiltroDataTable(Instancia, NumEmpresa, gestorFiltrosRapidos);
                FiltrosBuscar = FiltrosBuscar?.Count == 0 ? filtroDt : FiltrosBuscar;


                ReconfiguradoFiltroRapido?.Invoke(this, e);
            }

        }

        public event EventHandler ReconfiguradoFiltroRapido;
        private void btnLanzarFiltro_Click(object sender, EventArgs e)
        {
            //Buscar evento
            FiltroDataTable filtro = (FiltroDataTable)((ComboBox)cmbFiltro.CampoCombo).SelectedValue;
            if (BusquedaLanzada != null)
            {
                if (!EsFiltroClaveValor(filtro))
                {
                    BusquedaLanzada(this, new BusquedaEventArgs(txtFiltro.Text, filtro.ID));
                }
                else
                {
                    BusquedaLanzada(this, new BusquedaEventArgs(ComboFiltroValorString(), filtro.ID));
                }
            }
        }

        public void ModificarFiltroBuscar(int index)
        {
            ((ComboBox)cmbFiltro.CampoCombo).SelectedIndex = Math.Min(((ComboBox)cmbFiltro.CampoCombo).Items.Count-1,index);
        }

        private void cmbFiltroClaveValor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also handles the checked list closing with changes, as wired in eventos.
            LanzarEventoFiltroCambiado();
        }

        private void txtFiltro_Enter(object sender, EventArgs e)
        {
            // Selecting all on entry makes typing replace the previous search.
            if (!string.IsNullOrEmpty(txtFiltro.Text))
                txtFiltro.SelectAll();
        }

        private void txtFiltro_KeyDown(object sender, KeyEventArgs e)
        {
            // Return acts as the Buscar button only when a BusquedaLanzada handler exists.
            if ((BusquedaLanzada != null) && (e.KeyCode == Keys.Return))
                btnLanzarFiltro_Click(sender, e);
        }

        private void cmbModoFiltro_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reacts only to user changes of the visible combo. Setting ModoFiltro here writes the
            // combo again under _recargandoModoFiltro, so the handler does not recurse.
            if (cmbModoFiltro.Visible && !_recargandoModoFiltro)
            {
                ModoFiltro = ObtenerModoFiltro(cmbModoFiltro.CampoCombo.Text);
                ModoFiltroLanzado?.Invoke(this, new ModoFiltroEventArgs(ModoFiltro));
                LanzarEventoFiltroCambiado();
            }
        }

        private void btnSelSimple_Click(object sender, EventArgs e)
        {
            CambiarTipoSeleccion(GarraNix.ETipoSeleccion.Simple);
        }

        private void btnSelMultiple_Click(object sender, EventArgs e)
        {
            CambiarTipoSeleccion(GarraNix.ETipoSeleccion.Multiple);
        }

        private void cbxPeriodo_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnSelectedIndexChanged();
        }

        private void OnSelectedIndexChanged()
        {
            _esPersonalizado = (TipoPeriodo)cbxPeriodo.CampoCombo.SelectedValue == TipoPeriodo.Personalizado;
            _filtrarFiltroFechas = !((int)cbxPeriodo.CampoCombo.SelectedValue == -1);
            dtpDesde.Enabled = dtpHasta.Enabled = _esPersonalizado;

            DateTime fechaDesde, fechaHasta;
            // The period's dates are worked out from the period and the current FechaDesde and
            // FechaHasta.
            GestorContextoSinCache.ObtenerFechasPeriodicidad((TipoPeriodo)cbxPeriodo.CampoCombo.SelectedValue, FechaDesde, FechaHasta, out fechaDesde, out fechaHasta);

            if (!_filtrarFiltroFechas)
            {
                // With filtering off, the pickers are emptied; the arrow buttons then do nothing,
                // because an empty picker has year 1.
                dtpDesde.CampoFecha.Text = dtpHasta.CampoFecha.Text = "";
            }
            else
            {
                EstablecerFechasPeriodo(fechaDesde, fechaHasta);
            }
            // A period change applies at once and is saved.
            LanzarEventoFiltroCambiado();
        }

        private void pbIzquierda_Click(object sender, EventArgs e)
        {
            // Year 1 means a picker is empty, so the shift has no range to work from.
            if (dtpDesde.CampoFecha.DateTime.Year == 1 || dtpHasta.CampoFecha.DateTime.Year == 1) return;
            // Shifting turns the period into a custom one, which also enables the pickers.
            if ((int)cbxPeriodo.CampoCombo.SelectedValue != (int)TipoPeriodo.Personalizado)
                cbxPeriodo.CampoCombo.SelectedValue = (int)TipoPeriodo.Personalizado;
            // The range moves back by its own length plus one day. For example, days 8 to 14 give
            // -6 and a shift of -7, which yields days 1 to 7. The start moves first, so the end
            // never falls before it; that would let the handler clamp the start before its own
            // shift is read.
            int intervaloFechas = (this.dtpDesde.CampoFecha.DateTime - this.dtpHasta.CampoFecha.DateTime).Days;
            this.dtpDesde.CampoFecha.DateTime = this.dtpDesde.CampoFecha.DateTime.AddDays(intervaloFechas - 1);
            this.dtpHasta.CampoFecha.DateTime = this.dtpHasta.CampoFecha.DateTime.AddDays(intervaloFechas - 1);
        }

        private void pbDerecha_Click(object sender, EventArgs e)
        {
            if (dtpDesde.CampoFecha.DateTime.Year == 1 || dtpHasta.CampoFecha.DateTime.Year == 1) return;
            if ((int)cbxPeriodo.CampoCombo.SelectedValue != (int)TipoPeriodo.Personalizado)
                cbxPeriodo.CampoCombo.SelectedValue = (int)TipoPeriodo.Personalizado;
            // The range moves forward by its length plus one day: days 1 to 7 become days 8 to 14.
            // The end moves first so the start never passes it during the two writes.
            int intervaloFechas = (this.dtpHasta.CampoFecha.DateTime - this.dtpDesde.CampoFecha.DateTime).Days;
            this.dtpHasta.CampoFecha.DateTime = this.dtpHasta.CampoFecha.DateTime.AddDays(intervaloFechas + 1);
            this.dtpDesde.CampoFecha.DateTime = this.dtpDesde.CampoFecha.DateTime.AddDays(intervaloFechas + 1);
        }

        #region Paneles Multiples

        private EPanelMultiple _MostrarPanelMultiple = EPanelMultiple.Ocultar;

        [DefaultValue(EPanelMultiple.Ocultar)]
        public EPanelMultiple MostrarPanelMultiple
        {
            get { return _MostrarPanelMultiple; }
            set
            {
                if (_MostrarPanelMultiple == value) return;
                _MostrarPanelMultiple = value;
                // Vacío shows the button area with no buttons. The clear button stays hidden for
                // every value.
                pnlBotonesFiltroMultiple.Visible = _MostrarPanelMultiple != EPanelMultiple.Ocultar;
                pnlBtnMasMultiple.Visible = _MostrarPanelMultiple == EPanelMultiple.BotónMás ||
                                            _MostrarPanelMultiple == EPanelMultiple.Ambos;
                pnlBtnMenosMultiple.Visible = _MostrarPanelMultiple == EPanelMultiple.BotónMenos ||
                                              _MostrarPanelMultiple == EPanelMultiple.Ambos;
                pnlBtnLimpiarMultiple.Visible = false;
            }
        }

        public event EventHandler BotonMenosMultiplePulsado;
        public event EventHandler BotonLimpiarMultiplePulsado;
        public event EventHandler BotonMasMultiplePulsado;

        private void btnMenosMultiple_Click(object sender, EventArgs e)
        {
            if (BotonMenosMultiplePulsado != null)
                BotonMenosMultiplePulsado(this, e);
        }

        private void btnLimpiarMultiple_Click_1(object sender, EventArgs e)
        {
            if (BotonLimpiarMultiplePulsado != null)
                BotonLimpiarMultiplePulsado(this, e);
        }
        private void btnMasMultiple_Click(object sender, EventArgs e)
        {
            if (BotonMasMultiplePulsado != null)
                BotonMasMultiplePulsado(this, e);
        }

        /// <summary>
        /// The second names are aliases of the first ones; for example, Principal equals BotónMás,
        /// so only the plus button is shown.
        /// </summary>
        public enum EPanelMultiple
        {
            Ocultar,
            Vacío,
            BotónMenos,
            BotónMás,
            Ambos,
            Ninguno = Ocultar,
            Vacio = Vacío,
            Principal = BotónMás,
            Secundario = BotónMenos,
            SecundarioMAS = Ambos
        }

        public enum ETamañoCombos
        {
            Defecto,
            Pequeños,
            AjustarAItems
        }

        public enum EDiseño
        {
            Normal,
            Compacto,
            FiltroPersonalizo
        }

        public enum EEstilo
        {
            Claro,
            Oscuro,
            White
        }

        public void AjustarVisualizacionFiltroMultipleSecundario(pnlFiltro principal)
        {
            // Adds at the right an empty docked panel named "dummy" that reserves as much width as
            // the main panel's shown sections.
            RecolocarTxtBuscar();
            lblBuscar.Left = txtFiltro.Left - 23;
            // A control left with the designer's default name stops after moving the label.
            if (Name == "pnlFiltro") return;
            int wdt = 0;
            // Widths come from this control's own panels for each section the main panel shows.
            // For example, a consultation list plus a date field gives 163 + 200 + 139 = 502 with
            // the designer sizes.
            if (principal.FiltrosConsulta?.Count > 0)
                wdt += pnlFiltroConsulta.Width;
            if (principal.ComboFechasVisible)
                wdt += pnlFiltroFechas.Width;
            if (!string.IsNullOrEmpty(principal.FiltroFechaCampo) || principal.ComboFechasVisible)
                wdt += pnlCmbFechas.Width + pnlPersonalizados.Width;
            if (principal.ListaFiltroConsultaAdicional?.Count > 0)
                wdt += principal.pnlFiltrosExtras.Width;
            // Checks this control's button panel, but subtracts the main panel's button width.
            if (principal.peticionBajoDemanda && pnlBotonera.Visible && wdt > 0)
                wdt -= principal.pnlBotonera.Width;
            if (!string.IsNullOrWhiteSpace(this.pnlFiltroColor.NombreFiltroColor))
                wdt += this.pnlFiltroColor.Width;
            // With nothing to match, the spacer is the width of one plus button plus 3 px.
            if (wdt == 0)
                wdt = pnlBtnMasMultiple.Width + 3;
            // Removing the previous spacer by its name keeps only one spacer after repeated calls.
            Controls.RemoveByKey("dummy");
            Panel dummy = new Panel()
            {
                Name = "dummy",
                Dock = DockStyle.Right,
                Height = pnlBuscar.Height,
                Width = wdt
            };
            Controls.Add(dummy);
        }

        #endregion Paneles Multiples

        /// <summary>
        /// Each handler is removed before it is added, so calling this again still attaches each
        /// handler once.
        /// </summary>
        private void eventos()
        {
            //Evitar que se ejecute el evento mediante scroll del raton al estar abierto el combobox
            bloqueoCombo(cmbModoFiltro);
            bloqueoCombo(cmbFiltro);
            bloqueoCombo(cmbFiltroClaveValor);
            bloqueoCombo(cmbFiltroConsulta);
            bloqueoCombo(cbxPeriodo);
            bloqueoCombo(cmbFiltroFecha);
            dtpDesde.CampoFecha.Properties.AutoHeight = dtpHasta.CampoFecha.Properties.AutoHeight = false;
            //Fuentes
            dtpHasta.Fuente = dtpDesde.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            // The order matters: PersonalizarModoFiltro selects index 0, "Y", which maps to AND.
            cmbModoFiltro.CampoCombo.Items.AddRange(new object[] { "Y", "O", "NO" });
            //ComboBox
            cmbFiltro.CampoCombo.Size = new System.Drawing.Size(106, 25);
            cmbFiltro.CampoCombo.SelectedIndexChanged -= new System.EventHandler(cmbFiltro_SelectedIndexChanged);
            cmbFiltro.CampoCombo.SelectedIndexChanged += new System.EventHandler(cmbFiltro_SelectedIndexChanged);
            cmbModoFiltro.CampoCombo.SelectedIndexChanged -= new System.EventHandler(cmbModoFiltro_SelectedIndexChanged);
            cmbModoFiltro.CampoCombo.SelectedIndexChanged += new System.EventHandler(cmbModoFiltro_SelectedIndexChanged);

            cbxPeriodo.CampoCombo.SelectedIndexChanged -= new System.EventHandler(cbxPeriodo_SelectedIndexChanged);
            cbxPeriodo.CampoCombo.SelectedIndexChanged += new System.EventHandler(cbxPeriodo_SelectedIndexChanged);
            dtpHasta.CampoFecha.DateTimeChanged -= new System.EventHandler(dtpHasta_ValueChanged);
            dtpDesde.CampoFecha.DateTimeChanged -= new System.EventHandler(dtpDesde_ValueChanged);
            dtpHasta.CampoFecha.DateTimeChanged += new System.EventHandler(dtpHasta_ValueChanged);
            dtpDesde.CampoFecha.DateTimeChanged += new System.EventHandler(dtpDesde_ValueChanged);

            cmbFiltroFecha.CampoCombo.SelectedIndexChanged -= new System.EventHandler(cmbFiltroFecha_SelectedIndexChanged);
            cmbFiltroFecha.CampoCombo.SelectedIndexChanged += new System.EventHandler(cmbFiltroFecha_SelectedIndexChanged);
            cmbFiltroConsulta.CampoCombo.SelectedIndexChanged -= new System.EventHandler(cmbFiltroConsulta_SelectedIndexChanged);
            cmbFiltroConsulta.CampoCombo.SelectedIndexChanged += new System.EventHandler(cmbFiltroConsulta_SelectedIndexChanged);
            cmbFiltroClaveValor.CampoCombo.SelectedIndexChanged -= new System.EventHandler(cmbFiltroClaveValor_SelectedIndexChanged);
            cmbFiltroClaveValor.CampoCombo.SelectedIndexChanged += new System.EventHandler(cmbFiltroClaveValor_SelectedIndexChanged);
            // Closing the checked list with new checks goes through the same handler as the
            // key-value combo, so it raises FiltroCambiado at once.
            cmbMultipleSelect.CampoComboSeleccionMultiple.ItemsCheckedOnClose -= cmbFiltroClaveValor_SelectedIndexChanged;
            cmbMultipleSelect.CampoComboSeleccionMultiple.ItemsCheckedOnClose += cmbFiltroClaveValor_SelectedIndexChanged;
        }

        private void bloqueoCombo(MNCampo mnCmb)
        {
            // Drop-down list style only allows choosing from the listed items, not typing.
            mnCmb.EstiloCombo = ComboBoxStyle.DropDownList;
            mnCmb.CampoCombo.SetAsDropDownListWithWhiteBackGround(8);
        }
    }
}
