/*
 * Lets the user stack several copies of the pnlFiltro filter panel and merges their selections
 * into one filter expression. The pnlFiltro created in InitializeComponent is the main panel: most
 * properties forward to it, and each added panel copies its settings, filter lists and key
 * handlers. Adding, removing or clearing panels goes through mostrarBotones, which resizes the
 * control and leaves the buttons on the bottom panel only. It then goes through
 * LanzarEventoFiltroCambiado, which rebuilds FiltroSeleccionado and the aggregate lists in
 * RecalcularFiltro and raises FiltroCambiado. The panel count and combine mode are saved under
 * ClaveRegistro, and CargarFiltroRegistro adds or removes panels until the saved count is met;
 * with peticionBajoDemanda the change event waits until a panel launches the search.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Controles.IxraLix;
using static Modelo.Entidades.consulta;
using Modelo.Servicios.ServicioComun;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Configuracion;

namespace Comun
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlFiltroMultiple : MNUserControl
    {
        /// <summary>
        /// Value names written under ClaveRegistro: the number of panels shown and, when
        /// PersonalizarModoFiltro is on, the combine mode.
        /// </summary>
        private const string REGISTRO_NUMFILTROS = "NumeroFiltros";
        private const string CLAVE_MODO = "modo";
        /// <summary>
        /// Compared with upper-cased panel texts in RecalcularFiltro to widen a user filter when
        /// desdePanelConsulta is set.
        /// </summary>
        private const string TEXTO_USUARIO = "USUARIO";
        private const string TEXTO_DESPACHO = "DESPACHO";
        public bool desdePanelConsulta = false;
        /// <summary>
        /// Number of panels, main one included. Added panels are named "pnlFiltro" plus their
        /// number (2, 3, ...), and quitarFiltro finds the one to remove by that name, so this count
        /// and the names must stay in step.
        /// </summary>
        private int NumFiltros = 1;
        private bool _peticionBajoDemanda = false;
        /// <summary>
        /// Setting true pushes on-demand mode to the main panel, shows its launch button and routes
        /// its BusquedaLanzada to EjecutarConsulta; setting false only stores the value. The
        /// handler is removed before being added so repeated sets leave a single subscription.
        /// </summary>
        [DefaultValue(false)]
        public bool peticionBajoDemanda
        {
            get { return _peticionBajoDemanda; }
            set
            {
                if (_peticionBajoDemanda != value)
                    _peticionBajoDemanda = value;
                if (_peticionBajoDemanda)
                {
                    this.pnlFiltro.peticionBajoDemanda = _peticionBajoDemanda;
                    pnlFiltro.VisibilidadBotonLanzarConsulta(_peticionBajoDemanda, this.pnlFiltro);
                    this.pnlFiltro.BusquedaLanzada -= this.EjecutarConsulta;
                    this.pnlFiltro.BusquedaLanzada += this.EjecutarConsulta;
                }
            }
        }

        private int _MaxFiltros = 1;
        [DefaultValue(1)]
        public int MaxFiltros
        {
            get { return _MaxFiltros; }
            set
            {
                // More than one allowed panel shows the main panel's multiple-panel buttons;
                // otherwise none are shown.
                _MaxFiltros = value;
                this.pnlFiltro.MostrarPanelMultiple = _MaxFiltros > 1 ? pnlFiltro.EPanelMultiple.Principal : pnlFiltro.EPanelMultiple.Ninguno;
            }
        }

        private int _numFiltrosDefecto = 1;
        [DefaultValue(1)]
        public int NumFiltrosDefecto
        {
            get { return _numFiltrosDefecto; }
            set
            {
                // Clamped to MaxFiltros as it stands when set, so MaxFiltros must be assigned
                // first: with the default MaxFiltros of 1, setting 3 stores 1.
                _numFiltrosDefecto = value > MaxFiltros ? MaxFiltros : value;
            }
        }

        private string _ClaveRegistro;
        public string ClaveRegistro
        {
            get { return _ClaveRegistro; }
            set
            {
                // Secondary panels take this key plus "_FiltroN" when added, and
                // CargarFiltroRegistro re-keys them when they no longer contain the main panel's
                // key.
                _ClaveRegistro = value;
                this.pnlFiltro.ClaveRegistro = _ClaveRegistro;
            }
        }

        /// <summary>
        /// While true, LanzarEventoFiltroCambiado neither recomputes nor raises FiltroCambiado, and
        /// added panels keep their own PersonalizarModoFiltro.
        /// </summary>
        private bool _grupoCambiado = false;
        public bool GrupoCambiado
        {
            get { return _grupoCambiado; }
            set { _grupoCambiado = value; }
        }

        /// <summary>
        /// Rebuilt from Controls on every read. Each added panel is moved to index 0 by
        /// BringToFront, so the list runs newest first and ends with the main panel;
        /// RecalcularFiltro depends on that order.
        /// </summary>
        private List<pnlFiltro> Paneles
        {
            get
            {
                List<pnlFiltro> Paneles = new List<pnlFiltro>();
                foreach (Control c in this.Controls)
                {
                    if (c is pnlFiltro)
                        Paneles.Add((pnlFiltro)c);
                }
                return Paneles;
            }
        }
        public bool FiltroFechasFuturas
        {
            get { return this.pnlFiltro.FiltroFechasFuturas; }
            set { this.pnlFiltro.FiltroFechasFuturas = value; }
        }
        /// <summary>
        /// Non-empty filter of each panel in Paneles order, rebuilt by ObtenerListaFiltros.
        /// </summary>
        [DefaultValue(null)]
        public List<string> ListaFiltros { get; private set; }
        /// <summary>
        /// Combined filter of all panels, built by RecalcularFiltro; empty when no panel has a
        /// filter.
        /// </summary>
        public string FiltroSeleccionado { get; private set; }
        public List<string> CamposFiltroSeleccionado {get; private set;}
        /// <summary>
        /// Pairs of search text and filter definition gathered from every panel by
        /// RecalcularFiltro, which clears and refills this list.
        /// </summary>
        public List<Tuple<string, Comun.Auxiliar.FiltroDataTable>> FiltrosConsultaIndependienteSeleccionados { get; private set; } = new List<Tuple<string, Comun.Auxiliar.FiltroDataTable>> { };
        /// <summary>
        /// Builds a WHERE fragment from the gathered pairs, last pair first. Pairs with empty text
        /// are skipped, and the step runs once per entry in the filter's Campos, so a filter with
        /// no Campos adds nothing. Without a ConsultaIndependiente, a Cuenta filter appends the
        /// text itself with AND and any other type becomes a LIKE filter over its fields; with one,
        /// the template from generarStringModo receives the LIKE-escaped text as its {0} argument
        /// and is joined using tipoOperacionFiltro.
        /// </summary>
        public string FiltroWhereConsultaIndependiente
        {
            get
            {
                string result = string.Empty;
                for (int i = FiltrosConsultaIndependienteSeleccionados.Count - 1; i >= 0; i--)
                {
                    foreach (var timiCampos in FiltrosConsultaIndependienteSeleccionados[i].Item2.Campos)
                    {
                        if (!string.IsNullOrEmpty(FiltrosConsultaIndependienteSeleccionados[i].Item1))
                        {
                            if (string.IsNullOrEmpty(FiltrosConsultaIndependienteSeleccionados[i].Item2.ConsultaIndependiente))
                            {
                                if (FiltrosConsultaIndependienteSeleccionados[i].Item2.Tipo == ServicioComun.TipoFiltroRapido.Cuenta)
                                    result = componerFiltros(" AND ", result, FiltrosConsultaIndependienteSeleccionados[i].Item1);
                                else
                                    result = Comun.Auxiliar.FiltroDataTable.generarStringFiltro(result, ServicioComun.TipoFiltroRapido.Texto, FiltrosConsultaIndependienteSeleccionados[i].Item2.Campos,
                                    FiltrosConsultaIndependienteSeleccionados[i].Item1, Comun.Auxiliar.FiltroDataTable.eFiltro.SqlLike, FiltrosConsultaIndependienteSeleccionados[i].Item2.ModoFiltro);
                            }
                            else
                            {
                                var txt = Cadenas.corregirCadenaParaFiltroLike(FiltrosConsultaIndependienteSeleccionados[i].Item1, true);
                                string consulta = Comun.Auxiliar.FiltroDataTable.generarStringModo(FiltrosConsultaIndependienteSeleccionados[i].Item2.ConsultaIndependiente, "{0}", "%", FiltrosConsultaIndependienteSeleccionados[i].Item2.ModoFiltro.Value);
                                result = componerFiltros(FiltrosConsultaIndependienteSeleccionados[i].Item2.tipoOperacionFiltro, result, string.Format(consulta, txt));
                            }
                        }
                    }
                }
                return result.Trim();
            }
        }
        /// <summary>
        /// Joins two conditions: "OR" gives OR, "NOT" gives AND with the second condition wrapped
        /// as NOT (...), and any other word, null included, gives AND. If either side counts as
        /// empty for Cadenas.strVacio the two are concatenated without a joiner. Example: ("NOT",
        /// "A=1", "B=2") gives "A=1 AND  NOT (B=2)".
        /// </summary>
        private string componerFiltros(string nexo, string filtro1, string filtro2)
        {
            string resultado = null;
            switch (nexo)
            {
                case "OR":
                    nexo = " OR ";
                    break;
                case "NOT":
                    nexo = " AND ";
                    filtro2 = " NOT (" + filtro2 + ")";
                    break;
                default:
                    nexo = " AND ";
                    break;
            }
            if (Cadenas.strVacio(filtro1) || Cadenas.strVacio(filtro2))
            {
                resultado = filtro1 + filtro2;
            }
            else
            {
                resultado = filtro1 + nexo + filtro2;
            }
            return resultado;
        }
        /// <summary>
        /// True when any gathered pair has search text of at least three characters, e.g. "abc" but
        /// not "ab".
        /// </summary>
        public bool FiltroWhereConsultaIndependienteSuficiente
        {
            get
            {
                for (int i = FiltrosConsultaIndependienteSeleccionados.Count - 1; i >= 0; i--)
                {
                    if (!string.IsNullOrEmpty(FiltrosConsultaIndependienteSeleccionados[i].Item1) && FiltrosConsultaIndependienteSeleccionados[i].Item1.Length >= 3)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Fields gathered from every panel's CamposSinConsultaAparte by RecalcularFiltro.
        /// </summary>
        public List<string> CamposSinConsultaAparte { get; private set; } = new List<string> { };

        /// <summary>
        /// FiltroCambiado carries FiltroSeleccionado after a change; PanelModificado is raised
        /// after ReconfiguradoFiltroRapido reloads the filter lists.
        /// </summary>
        public event pnlFiltro.FiltroCambiadoHandler FiltroCambiado;
        public event EventHandler PanelModificado;

        public string EtiquetaFiltroConsultaAdicional
        {
            get { return this.pnlFiltro.EtiquetaFiltroConsultaAdicional; }
            set { this.pnlFiltro.EtiquetaFiltroConsultaAdicional = value; }
        }

        [Browsable(true)]
        [DefaultValue(null)]
        public string NombreFiltroColor
        {
            get { return this.pnlFiltro.pnlFiltroColor.NombreFiltroColor; }
            set
            {
                // A non-blank name also makes the main panel show its color filter; a blank one
                // hides it.
                this.pnlFiltro.pnlFiltroColor.NombreFiltroColor = value;
                this.pnlFiltro.MostrarFiltroColor = !String.IsNullOrWhiteSpace(value);
            }
        }

        [Browsable(false)]
        [DefaultValue(null)]
        public string FiltroColor
        {
            get { return this.pnlFiltro.pnlFiltroColor.FiltroColor; }
            set { this.pnlFiltro.pnlFiltroColor.FiltroColor = value; }
        }

        [Browsable(false)]
        [DefaultValue("backcolor")]
        public string CampoFiltroColor
        {
            get { return this.pnlFiltro.pnlFiltroColor.CampoFiltroColor; }
            set { this.pnlFiltro.pnlFiltroColor.CampoFiltroColor = value; }
        }

        /// <summary>
        /// Backing field; the setter also shows or hides the main panel's color sub-panel.
        /// </summary>
        public bool _MostrarFiltroColor = false;
        [Browsable(false)]
        [DefaultValue(false)]
        public bool MostrarFiltroColor
        {
            get { return _MostrarFiltroColor; }
            set
            {
                _MostrarFiltroColor = value;
                this.pnlFiltro.pnlFiltroColor.Visible = _MostrarFiltroColor;
            }
        }

        [Browsable(false)]
        public List<Auxiliar.FiltroConsulta> ListaFiltroConsultaAdicional
        {
            // Setting passes the current EtiquetaFiltroConsultaAdicional along with the list, so
            // the label must be set before the list.
            get { return this.pnlFiltro.ListaFiltroConsultaAdicional; }
            set
            {
                this.pnlFiltro.AñadirFiltroCombo(this.EtiquetaFiltroConsultaAdicional, value, true);
            }
        }

        /// <summary>
        /// Combine mode for the panels. RecalcularFiltro treats "NOT" specially and uses any other
        /// non-empty value as the joining word. Setting it pushes the value to every panel present
        /// now; panels added later get it only when PersonalizarModoFiltro is on.
        /// </summary>
        private string _modoFiltro = "AND";
        [DefaultValue("AND")]
        public string ModoFiltro
        {
            get { return _modoFiltro; }
            set
            {
                _modoFiltro = value;
                foreach (var panel in Paneles)
                {
                    panel.ModoFiltro = _modoFiltro;
                }

            }
        }
        /// <summary>
        /// When on, added panels let the user pick the combine mode, which is saved and restored
        /// along with the panel count.
        /// </summary>
        [DefaultValue(false)]
        public bool PersonalizarModoFiltro { get; set; } = false;

        /// <summary>
        /// Every path returns "AND": reading the DefaultValue attribute only chooses between two
        /// assignments of that value, and any exception while reading it is caught.
        /// </summary>
        private string ObtenerModoFiltroDefaultValue()
        {
            string resultado = "AND";
            try
            {
                var atributos = TypeDescriptor.GetProperties(this)[nameof(ModoFiltro)].Attributes;
                var valorDefault = (DefaultValueAttribute)atributos[typeof(DefaultValueAttribute)];
                if (!String.IsNullOrEmpty(valorDefault.Value.ToString()))
                    resultado = "AND";
            }
            catch (Exception) { 
                resultado = "AND";
            }
            return resultado;
        }

        [Browsable(true)]
        [DefaultValue(true)]
        public bool MostrarTodosFiltroFechas
        {
            get { return this.pnlFiltro.MostrarTodosFiltroFechas; }
            set { this.pnlFiltro.MostrarTodosFiltroFechas = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<string> TextoBusquedaDocumento { get; set; } = new List<string>();
        /// <summary>
        /// True when RecalcularFiltro collected at least one document body search text.
        /// </summary>
        [Browsable(false)]
        public bool FiltroCuerpoDocumento => TextoBusquedaDocumento.Count > 0;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<string> TextosBusquedaCorreo { get; set; } = new List<string>();

        /// <summary>
        /// True when RecalcularFiltro collected at least one mail body search text.
        /// </summary>
        [Browsable(false)]
        public bool FiltroCuerpoCorreo => TextosBusquedaCorreo.Count > 0;

        public bool OcultarFiltroExtra
        {
            get { return this.pnlFiltro.OcultarFiltroExtra; }
            set { this.pnlFiltro.OcultarFiltroExtra = value; }
        }

        public bool cargarDatosPerso
        {
            get { return this.pnlFiltro.cargarDatosPerso; }
            set { this.pnlFiltro.cargarDatosPerso = value; }
        }

        public string FiltrosBuscarEtiqueta
        {
            get { return this.pnlFiltro.FiltrosBuscarEtiqueta; }
            set { this.pnlFiltro.FiltrosBuscarEtiqueta = value; }
        }

        /// <summary>
        /// Getter reads the main panel. Setter gives the same list to every panel present, then
        /// reloads the saved state from the registry so stored selections apply to the new lists.
        /// </summary>
        public List<Auxiliar.FiltroDataTable> FiltrosBuscar
        {
            get { return this.pnlFiltro.FiltrosBuscar; }
            set
            {
                int i = this.Paneles.Count - 1;
                foreach (var panel in Paneles)
                {
                    panel.FiltrosBuscar = value;
                    i--;
                }
                CargarFiltroRegistro();
            }
        }
        public string FiltrosConsultaEtiqueta
        {
            get { return this.pnlFiltro.FiltrosConsultaEtiqueta; }
            set { this.pnlFiltro.FiltrosConsultaEtiqueta = value; }
        }

        public List<Auxiliar.FiltroConsulta> FiltrosConsulta
        {
            get { return this.pnlFiltro.FiltrosConsulta; }
            set { this.pnlFiltro.FiltrosConsulta = value; }
        }

        public string FiltroFechaCampo
        {
            get { return this.pnlFiltro.FiltroFechaCampo; }
            set { this.pnlFiltro.FiltroFechaCampo = value; }
        }

        [DefaultValue(false)]
        public bool OcultarComboFechasSiNoHayMasDeUno
        {
            get { return this.pnlFiltro.OcultarComboFechasSiNoHayMasDeUnFiltro; }
            set { this.pnlFiltro.OcultarComboFechasSiNoHayMasDeUnFiltro = value; }
        }

        public List<Auxiliar.FiltroDataTable> FiltrosFecha
        {
            get { return this.pnlFiltro.FiltrosFecha; }
            set { this.pnlFiltro.FiltrosFecha = value; }
        }

        [Browsable(false)]
        public DateTime FechaDesde
        {
            get { return this.pnlFiltro.FechaDesde; }
        }

        [Browsable(false)]
        public DateTime FechaHasta
        {
            get { return this.pnlFiltro.FechaHasta; }
        }

        [Browsable(false)]
        public TipoPeriodo? PeriodoFechas
        {
            get { return this.pnlFiltro.PeriodoFechas; }
        }

        [DefaultValue(pnlFiltro.EEstilo.Claro)]
        public pnlFiltro.EEstilo Estilo
        {
            get { return this.pnlFiltro.Estilo; }
            set { this.pnlFiltro.Estilo = value; }
        }

        [DefaultValue(pnlFiltro.EDiseño.Normal)]
        public pnlFiltro.EDiseño Diseño
        {
            get { return this.pnlFiltro.Diseño; }
            set { this.pnlFiltro.Diseño = value; }
        }

        /// <summary>
        /// Each set also subscribes ReconfiguradoFiltroRapido to the main panel, so a
        /// reconfiguration of its quick filters reloads them from the database.
        /// </summary>
        public bool FiltroPersonalizable
        {
            get { return this.pnlFiltro.FiltroPersonalizable; }
            set
            {
                this.pnlFiltro.FiltroPersonalizable = value;
                this.pnlFiltro.ReconfiguradoFiltroRapido += ReconfiguradoFiltroRapido;
            }
        }
        /// <summary>
        /// Handlers added here go to the main panel and are remembered in _KeyDown so añadirFiltro
        /// can attach them to every panel added later; removal detaches from the main panel and
        /// forgets them.
        /// </summary>
        public event KeyEventHandler KeyDown
        {
            add
            {
                this.pnlFiltro.KeyDown+= value;
                _KeyDown.Add(value);
            }
            remove {
                this.pnlFiltro.KeyDown-= value;
                if (_KeyDown.Contains(value))
                    _KeyDown.Remove(value);
            }
        }

        private List<KeyEventHandler> _KeyDown = new List<KeyEventHandler>();
        public string ClaveFiltro
        {
            get { return this.pnlFiltro.ClaveFiltro; }
            set { this.pnlFiltro.ClaveFiltro = value; }
        }

        public string SubClaveFiltro
        {
            get { return this.pnlFiltro.SubClaveFiltro; }
            set { this.pnlFiltro.SubClaveFiltro = value; }
        }

        public string Instancia
        {
            get { return this.pnlFiltro.Instancia; }
            set { this.pnlFiltro.Instancia = value; }
        }

        public int NumEmpresa
        {
            get { return this.pnlFiltro.NumEmpresa; }
            set { this.pnlFiltro.NumEmpresa = value; }
        }

        public Modelo.Entidades.Operador Operador
        {
            get { return this.pnlFiltro.Operador; }
            set { this.pnlFiltro.Operador = value; }
        }

        /// <summary>
        /// Reads the quick filters for the current instance, company, key, subkey and operator,
        /// converts them and splits them into date filters and all others on the main panel only;
        /// other panels get the lists when added or through FiltrosBuscar. Pass false to skip
        /// restoring the saved state from the registry.
        /// </summary>
        public void CargarFiltroBD(bool cargarValorRegistro = true)
        {
            var bankGestorFiltros = ServicioGestorConsultas.ObtenerListaFiltrosRapidos(this.Instancia, this.NumEmpresa, this.ClaveFiltro, this.Operador, false, this.SubClaveFiltro, cargarDatosPerso);

            var filtros = Auxiliar.FiltroDataTable.ListFiltroRapidoToListFiltroDataTable(Instancia, NumEmpresa, bankGestorFiltros);
            this.pnlFiltro.FiltrosBuscar = filtros.Where(x => x.Tipo != ServicioComun.TipoFiltroRapido.Fecha).ToList();
            this.pnlFiltro.FiltrosFecha = filtros.Where(x => x.Tipo == ServicioComun.TipoFiltroRapido.Fecha).ToList();
            if (cargarValorRegistro)
                CargarFiltroRegistro();
        }

        private pnlFiltro.ETamañoCombos _TamañoCombos = pnlFiltro.ETamañoCombos.Defecto;
        [DefaultValue(pnlFiltro.ETamañoCombos.Defecto)]
        public pnlFiltro.ETamañoCombos TamañoCombos
        {
            get { return this.pnlFiltro.TamañoCombos; }
            set { this.pnlFiltro.TamañoCombos = value; }
        }
        public bool OcultarPeriodosFuturos
        {
            get { return this.pnlFiltro.OcultarPeriodosFuturos; }
            set { this.pnlFiltro.OcultarPeriodosFuturos = value; }
        }

        public pnlFiltroMultiple()
        {
            InitializeComponent();
        }

        #region "add y remove"
        /// <summary>
        /// Creates the next panel, copies the main panel's style, filters, identity and size
        /// settings, wires its events and keyboard handlers, and docks it at the top. BringToFront
        /// puts it at index 0, which places it below the existing top-docked panels.
        /// GuardarEnRegistro is false when CargarFiltroRegistro is rebuilding the saved count, so
        /// loading doesn't rewrite it.
        /// </summary>
        private void añadirFiltro(bool GuardarEnRegistro, bool grupoCambiado = false)
        {
            pnlFiltro pnlNuevo = new pnlFiltro();
            // Pre-increment: with NumFiltros 1 the new panel is "pnlFiltro2" and NumFiltros
            // becomes 2.
            pnlNuevo.Name = "pnlFiltro" + ++NumFiltros;
            pnlNuevo.Dock = DockStyle.Top;
            pnlFiltro with_1 = pnlNuevo;
            with_1.Estilo = this.pnlFiltro.Estilo;
            with_1.Diseño = this.pnlFiltro.Diseño;
            with_1.FiltrosBuscarEtiqueta = "Y";
            with_1.FiltrosBuscar = this.pnlFiltro.FiltrosBuscar;
            with_1.ModificarFiltroBuscar(NumFiltros - 1);
            with_1.FiltroCambiado += pnlFiltro_FiltroCambiado;
            with_1.BotonMasMultiplePulsado += this.btnAñadir_Click;
            with_1.BotonMenosMultiplePulsado += this.btnEliminar_Click;
            with_1.BotonLimpiarMultiplePulsado += this.btnLimpiar_Click;
            with_1.ReconfiguradoFiltroRapido += ReconfiguradoFiltroRapido;
            if (!String.IsNullOrEmpty(this.ClaveRegistro))
                with_1.ClaveRegistro = this.ClaveRegistro + "_Filtro" + NumFiltros;
            // In on-demand mode this display adjustment is made by ObtenerListaFiltros after each
            // recompute instead.
            if (!peticionBajoDemanda)
                with_1.AjustarVisualizacionFiltroMultipleSecundario(this.pnlFiltro);

            with_1.FiltroPersonalizable = this.pnlFiltro.FiltroPersonalizable;
            with_1.Instancia = this.pnlFiltro.Instancia;
            with_1.NumEmpresa = this.pnlFiltro.NumEmpresa;
            with_1.Operador = this.pnlFiltro.Operador;
            with_1.ClaveFiltro = this.pnlFiltro.ClaveFiltro;
            with_1.SubClaveFiltro = this.pnlFiltro.SubClaveFiltro;
            with_1.TamañoCombos = this.pnlFiltro.TamañoCombos;
            with_1.OcultarPeriodosFuturos = this.pnlFiltro.OcultarPeriodosFuturos;
            foreach (KeyEventHandler subscriptor in _KeyDown)
                with_1.KeyDown += subscriptor;
            this.Controls.Add(pnlNuevo);
            pnlNuevo.BringToFront();
            if (peticionBajoDemanda)
                with_1.BusquedaLanzada += EjecutarConsulta;
            // The previous bottom panel loses its buttons and the new one gets them; this also
            // resizes the control for the new count.
            mostrarBotones(NumFiltros - 1, false);
            mostrarBotones(NumFiltros, true);
            if (!GrupoCambiado)
                with_1.PersonalizarModoFiltro = PersonalizarModoFiltro && NumFiltros > 1;
            // The new panel starts with the shared mode and reports a user change back through
            // pnlFiltroModoFiltroCambiado.
            if (PersonalizarModoFiltro) {
                with_1.ModoFiltro = ModoFiltro;
                with_1.ModoFiltroLanzado += pnlFiltroModoFiltroCambiado;
            }
            if (GuardarEnRegistro) GuardarFiltroRegistro();
        }

        /// <summary>
        /// Removes the highest-numbered panel by name, whichever panel's button was pressed. With
        /// NumFiltros 3, "pnlFiltro3" is removed and the count becomes 2. Returning to one panel
        /// resets the mode to "AND". The change is then saved and announced.
        /// </summary>
        private void quitarFiltro()
        {
            this.Controls.RemoveByKey("pnlFiltro" + NumFiltros--);
            if(NumFiltros == 1)
                ModoFiltro = ObtenerModoFiltroDefaultValue();
            mostrarBotones(NumFiltros, true);
            LanzarEventoFiltroCambiado(true);
        }

        /// <summary>
        /// Removes every secondary panel, highest number first, and empties the first control named
        /// "txtFiltro" found in the remaining tree, normally the main panel's search box. Passing
        /// false leaves the saved count as it was.
        /// </summary>
        private void limpiarFiltros(bool guardarEnRegistro = true){
            while (NumFiltros > 1)this.Controls.RemoveByKey("pnlFiltro" + NumFiltros--);
            Control[] controls = this.Controls.Find("txtFiltro", true);
            if (controls != null && controls.Count() > 0) controls[0].Text = "";
            mostrarBotones(NumFiltros, true);
            LanzarEventoFiltroCambiado(guardarEnRegistro);
        }
        #endregion

        /// <summary>
        /// Recomputes, optionally saves, then raises FiltroCambiado. In on-demand mode or while
        /// GrupoCambiado is set it neither recomputes nor raises; in on-demand mode
        /// EjecutarConsulta raises the event when a search is launched.
        /// </summary>
        private void LanzarEventoFiltroCambiado(bool GuardarEnRegistro)
        {
            if (!peticionBajoDemanda && !GrupoCambiado)
                RecalcularFiltro(null, false);
            if(GuardarEnRegistro)
                GuardarFiltroRegistro();
            if (peticionBajoDemanda || GrupoCambiado)
                return;
            if (this.FiltroCambiado != null)
            {
                FiltroEventArgs arg = new FiltroEventArgs(this.FiltroSeleccionado);
                this.FiltroCambiado(this, arg);
            }
        }

        /// <summary>
        /// Sizes the control to numero panel heights and sets the button strip of panel numero.
        /// Shrinking adds 2 pixels and growing does not: with a 35-pixel panel, going to 2 from
        /// height 36 gives 70, and going back to 1 from 70 gives 37. A shown secondary panel offers
        /// the add button only while NumFiltros is below MaxFiltros; a hidden one gets the empty
        /// strip.
        /// </summary>
        private void mostrarBotones(int numero, bool mostrar)
        {
            if (this.pnlFiltro.Height * numero < this.Height)
            {
                this.Height = this.pnlFiltro.Height * numero + 2;
            }
            else
            {
                this.Height = this.pnlFiltro.Height * numero;
            }
            if (numero == 1)
            {
                if (peticionBajoDemanda)
                    pnlFiltro.VisibilidadBotonLanzarConsulta(mostrar, this.pnlFiltro);
                this.pnlFiltro.MostrarPanelMultiple = mostrar ? pnlFiltro.EPanelMultiple.Principal : pnlFiltro.EPanelMultiple.Vacio;
            }
            else
            {
                var controles = this.Controls.Find("pnlFiltro" + numero, false);
                if (controles.Length == 1 && controles[0] is pnlFiltro)
                {
                    pnlFiltro p = (pnlFiltro)controles[0];
                    p.MostrarPanelMultiple = mostrar ? (NumFiltros < MaxFiltros ? pnlFiltro.EPanelMultiple.SecundarioMAS : pnlFiltro.EPanelMultiple.Secundario) : pnlFiltro.EPanelMultiple.Vacio;
                    if (peticionBajoDemanda)
                        p.VisibilidadBotonLanzarConsulta(mostrar, this.pnlFiltro);
                }
            }
        }

        /// <summary>
        /// Restores the saved state with default options.
        /// </summary>
        public void CargarFiltroRegistro()
        {
            CargarFiltroRegistro(new OpcionesGuardarRegistro());
        }

        /// <summary>
        /// Does nothing without a ClaveRegistro or options. Reads the saved panel count, falling
        /// back to NumFiltrosDefecto when nothing is stored; if the stored text is not a number
        /// TryParse sets it to 0. The count is capped at MaxFiltros, e.g. saved 3 with MaxFiltros 2
        /// gives 2, and panels are added without saving, or removed, one at a time until it
        /// matches. Then the mode is restored and each panel loads its own saved selections.
        /// </summary>
        public void CargarFiltroRegistro(OpcionesGuardarRegistro opciones)
        {
            if (String.IsNullOrEmpty(this.ClaveRegistro) || opciones == null)
                return;
            int filtros = NumFiltrosDefecto;
            string valor = Registro.leerClave(ClaveRegistro, REGISTRO_NUMFILTROS);
            if (!String.IsNullOrEmpty(valor))
                int.TryParse(valor, out filtros);
            int filtrosFinal = Math.Min(filtros, MaxFiltros);
            while (filtrosFinal != NumFiltros)
            {
                if (NumFiltros < filtrosFinal)
                {
                    if (this.GrupoCambiado)
                        añadirFiltro(false, this.GrupoCambiado);
                    else
                        añadirFiltro(false, false);
                }
                else
                    quitarFiltro();
            }

            // One panel always goes back to "AND"; with more, the saved mode is used when present.
            if (PersonalizarModoFiltro)
            {
                if (NumFiltros == 1)
                    ModoFiltro = ObtenerModoFiltroDefaultValue();
                else
                {
                    string modo = Registro.leerClave(ClaveRegistro, CLAVE_MODO);
                    if (!string.IsNullOrEmpty(modo))
                        ModoFiltro = modo;
                }
            }

            // A panel whose key no longer contains the main panel's key, such as after
            // ClaveRegistro changed, is re-keyed: "B_Filtro2" with main key "A" becomes
            // "A_Filtro2", keeping the text from the last underscore; a key without "_Filtro"
            // takes the main key as it is.
            foreach (pnlFiltro panel in Paneles)
            {
                if (!(panel.ClaveRegistro.Contains(this.pnlFiltro.ClaveRegistro)))
                {
                    if (panel.ClaveRegistro.Contains("_Filtro"))
                    {
                        string ultimaparte = panel.ClaveRegistro.Substring(panel.ClaveRegistro.LastIndexOf("_"));
                        panel.ClaveRegistro = this.pnlFiltro.ClaveRegistro + ultimaparte;
                    }
                    else
                    {
                        panel.ClaveRegistro = this.pnlFiltro.ClaveRegistro;
                    }
                }
                panel.CargarFiltroRegistro(opciones, this.GrupoCambiado);
            }
        }

        /// <summary>
        /// Saves the panel count and, when PersonalizarModoFiltro is on, the mode under
        /// ClaveRegistro; without a key nothing is saved.
        /// </summary>
        private void GuardarFiltroRegistro()
        {
            if (!String.IsNullOrEmpty(this.ClaveRegistro))
            {
                Registro.modificarClave(ClaveRegistro, REGISTRO_NUMFILTROS, NumFiltros);
                if (PersonalizarModoFiltro)
                    Registro.modificarClave(ClaveRegistro, CLAVE_MODO, ModoFiltro);
            }
        }

        /// <summary>
        /// Adds the block to the main panel and rebuilds the combined filter; panels recompute
        /// their own filters here only in on-demand mode.
        /// </summary>
        public void AñadirBloqueFiltros(bloqueFiltrosExtra bloqueFiltros)
        {
            this.pnlFiltro.AñadirBloqueFiltros(bloqueFiltros);
            this.RecalcularFiltro();
        }

        /// <summary>
        /// Clears and refills the aggregate lists from every panel, then builds FiltroSeleccionado.
        /// Panels recompute their own filters only in on-demand mode, when ignorarFechas is given
        /// or when cambiandogrupo is set; otherwise their current FiltroSeleccionado is used.
        /// </summary>
        public void RecalcularFiltro(bool? ignorarFechas = null, bool cambiandogrupo = false)
        {
            List<string> filtros = new List<string>();
            if (CamposFiltroSeleccionado == null)
                CamposFiltroSeleccionado = new List<string>();
            else
                CamposFiltroSeleccionado.Clear();
            if (FiltrosConsultaIndependienteSeleccionados == null)
                FiltrosConsultaIndependienteSeleccionados = new List<Tuple<string, Auxiliar.FiltroDataTable>> ();
            else
                FiltrosConsultaIndependienteSeleccionados.Clear();
            if (CamposSinConsultaAparte == null) 
                CamposSinConsultaAparte = new List<string>();
            else
                CamposSinConsultaAparte.Clear();
            // These two lists are replaced rather than cleared, so a list obtained before this
            // call keeps its old content.
            TextoBusquedaDocumento = new List<string>();
            TextosBusquedaCorreo = new List<string>();
            for (int i = 0; i < Paneles.Count; i++)
            {
                if(this.peticionBajoDemanda || ignorarFechas != null || cambiandogrupo)
                    Paneles[i].RecalcularFiltro(ignorarFechas ?? false);
                if (!string.IsNullOrEmpty(Paneles[i].FiltroSeleccionado))
                {
                    string filtro = Paneles[i].FiltroSeleccionado;
                    // With desdePanelConsulta, a USUARIO filter whose upper-cased text is part of
                    // "DESPACHO" (e.g. "DESP", or an empty text) is widened by inserting two
                    // TOKEN_SUBUSU conditions before its last closing parenthesis: "(cond)"
                    // becomes "(cond OR TOKEN_SUBUSU = 0 OR TOKEN_SUBUSU IS NULL) ".
                    if(desdePanelConsulta && Paneles[i].cmbFiltro.Text.ToUpper() == TEXTO_USUARIO && TEXTO_DESPACHO.Contains(Paneles[i].TextoFiltro.ToUpper()))
                    {
                        filtro = filtro.Substring(0, filtro.LastIndexOf(')')) + " OR TOKEN_SUBUSU = 0 OR TOKEN_SUBUSU IS NULL) ";
                    }
                    filtros.Add(filtro);
                }
                // Every panel except the last in Paneles, the main one, stamps its mode on its
                // first independent-query filter; FiltroWhereConsultaIndependiente joins with that
                // value.
                if (i < Paneles.Count - 1)
                {
                    if(Paneles[i].FiltrosConsultaIndependienteSeleccionados != null && Paneles[i].FiltrosConsultaIndependienteSeleccionados.Count > 0)
                        Paneles[i].FiltrosConsultaIndependienteSeleccionados[0].Item2.tipoOperacionFiltro = Paneles[i].ModoFiltro;
                }
                if(Paneles[i].CamposFiltroSeleccionado?.Count > 0)
                    CamposFiltroSeleccionado.AddRange(Paneles[i].CamposFiltroSeleccionado);
                if (Paneles[i].FiltrosConsultaIndependienteSeleccionados?.Count > 0)
                    FiltrosConsultaIndependienteSeleccionados.AddRange(Paneles[i].FiltrosConsultaIndependienteSeleccionados);
                if (Paneles[i].CamposSinConsultaAparte?.Count > 0)
                    CamposSinConsultaAparte.AddRange(Paneles[i].CamposSinConsultaAparte);
                if (Paneles[i].FiltroCuerpoDocumento)
                    TextoBusquedaDocumento.Add(Paneles[i].TextoBusquedaDocumento);
                if (Paneles[i].FiltroCuerpoCorreo)
                    TextosBusquedaCorreo.Add(Paneles[i].TextoBusquedaCorreo);
            }
            // The last filter in the list goes first; that is the main panel's filter when it has
            // one. The rest, newest panel first, are wrapped in parentheses and joined with the
            // mode, using AND for "NOT" or an empty mode, and in "NOT" mode each part is prefixed
            // by NOT. Example with mode "OR" and filters C, B, A from panels 3, 2 and main: about
            // "A OR ( (C) OR (B) )"; with "NOT": "NOT A AND ( NOT (C) AND NOT (B) )". A single
            // filter A gives " A" or "NOT A".
            FiltroSeleccionado = "";
            if (filtros.Count > 0)
            {
                String ultimo = filtros.Last();
                filtros.Remove(ultimo);
                if (filtros.Count > 0)
                {
                    FiltroSeleccionado = filtros.Count > 0 ? $"( {String.Join(String.Format(" {0} ", String.IsNullOrEmpty(this.ModoFiltro) || this.ModoFiltro == "NOT" ? "AND" : this.ModoFiltro), filtros.Select(consulta => String.Format("{0} ({1})", this.ModoFiltro == "NOT" ? this.ModoFiltro : String.Empty, consulta)).ToArray())} )" : "";

                }
                if (!String.IsNullOrEmpty(ultimo))
                {
                    FiltroSeleccionado = String.IsNullOrEmpty(FiltroSeleccionado) ? String.Format("{0} {1}", String.IsNullOrEmpty(this.ModoFiltro) || this.ModoFiltro != "NOT" ? "" : this.ModoFiltro, ultimo) : String.Format("{0} {1} {2} {3}", String.IsNullOrEmpty(ModoFiltro) || ModoFiltro != "NOT" ? "" : ModoFiltro, ultimo, String.IsNullOrEmpty(this.ModoFiltro) || this.ModoFiltro == "NOT" ? "AND" : this.ModoFiltro, FiltroSeleccionado);
                }
            }
            // Keeps ListaFiltros in step with the panels.
            this.ObtenerListaFiltros();
        }

        /// <summary>
        /// In on-demand mode this also refreshes each panel's secondary-panel display against the
        /// main panel, the main one included.
        /// </summary>
        private void ObtenerListaFiltros()
        {
            this.ListaFiltros = new List<string>();
            foreach (pnlFiltro pnl in Paneles)
            {
                if(!string.IsNullOrEmpty(pnl.FiltroSeleccionado))
                    this.ListaFiltros.Add(pnl.FiltroSeleccionado);
                if(peticionBajoDemanda)
                  pnl.AjustarVisualizacionFiltroMultipleSecundario(this.pnlFiltro);
            }
        }

        public void AnhadirCadenaTextoBuscador(String s) {
            this.pnlFiltro.AnhadirCadenaTextoBuscador(s);
        }
        /// <summary>
        /// Works out the period's dates from the main panel's current range and applies them to the
        /// main panel.
        /// </summary>
        public void SeleccionarPeriodo(Modelo.Entidades.consulta.TipoPeriodo periodo)
        {
            DateTime fechaDesde, fechaHasta;
            Modelo.Gestor.GestorContextoSinCache.ObtenerFechasPeriodicidad(periodo, this.pnlFiltro.FechaDesde, this.pnlFiltro.FechaHasta, out fechaDesde, out fechaHasta);
            this.EstablecerFechasPeriodo(fechaDesde, fechaHasta, periodo);
        }
        public void EstablecerFechasPeriodo(DateTime fechaDesde, DateTime fechaHasta, Modelo.Entidades.consulta.TipoPeriodo periodo)
        {
            this.pnlFiltro.EstablecerFechasPeriodo(fechaDesde, fechaHasta, periodo);
        }

        /// <summary>
        /// Drops the secondary panels without saving the count, then forces the selection on what
        /// remains, which is the main panel.
        /// </summary>
        public void ForzarSeleccionFiltroValoresMultiplesComboBox(string idFiltroSeleccionado, string subElementoFiltro)
        {
            limpiarFiltros(false);
            foreach (pnlFiltro panel in Paneles)
                panel.ForzarSeleccionFiltroValoresMultiplesComboBox(idFiltroSeleccionado, subElementoFiltro);
        }

        #region botones y otros eventos
        /// <summary>
        /// Shared by every panel's buttons: add appends a panel and saves the count, remove drops
        /// the highest-numbered one, and clear keeps only the main one.
        /// </summary>
        private void btnAñadir_Click(object sender, EventArgs e)
        {
            this.añadirFiltro(true);
        }
        private void btnEliminar_Click(object sender, EventArgs e)
        {
            this.quitarFiltro();
        }

        private void btnLimpiar_Click(object sender, EventArgs e)
        {
            this.limpiarFiltros();
        }

        /// <summary>
        /// A child panel's change is recomputed and announced without saving the count, which only
        /// changes on add, remove or clear.
        /// </summary>
        private void pnlFiltro_FiltroCambiado(object sender, FiltroEventArgs args)
        {
            this.LanzarEventoFiltroCambiado(false);
        }

        /// <summary>
        /// On-demand path: recomputes, with each panel rebuilding its own filter because
        /// peticionBajoDemanda is set, and raises FiltroCambiado without checking GrupoCambiado.
        /// </summary>
        private void EjecutarConsulta(object sender, EventArgs args)
        {
            RecalcularFiltro(null, false);
            if (FiltroCambiado != null)
            {
                FiltroEventArgs arg = new FiltroEventArgs(FiltroSeleccionado);
                FiltroCambiado(this, arg);
            }
        }

        /// <summary>
        /// Keeps the current list and reloads filters from the database and registry. If the reload
        /// gives an empty list it falls back to the kept one. The result goes to every panel
        /// through FiltrosBuscar, which loads the registry again, and PanelModificado is then
        /// raised.
        /// </summary>
        public void ReconfiguradoFiltroRapido(object sender, EventArgs e)
        {
            var filtros = FiltrosBuscar;
            this.CargarFiltroBD(true);
            filtros = pnlFiltro.FiltrosBuscar?.Count == 0 ? filtros : pnlFiltro.FiltrosBuscar;
            FiltrosBuscar = filtros;
            PanelModificado?.Invoke(this, e);
        }

        /// <summary>
        /// Builds ListaFiltros once the main panel has loaded.
        /// </summary>
        private void pnlFiltro_Load(object sender, EventArgs e)
        {
            ObtenerListaFiltros();
        }

        /// <summary>
        /// A mode picked on any panel becomes the shared mode for all panels and is saved at once.
        /// </summary>
        private void pnlFiltroModoFiltroCambiado(object sender, ModoFiltroEventArgs args)
        {
            ModoFiltro = args.ModoFiltro;
            GuardarFiltroRegistro();
        }
        #endregion
    }
}
