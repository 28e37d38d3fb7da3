/*
 * Shows a dialog that lists one kind of predefined item, chosen by TipoItem (articles, concepts,
 * honorarios, suplidos, products or expenses), and lets the user pick, add, edit, delete or
 * regroup them. The constructor stores its settings and calls inicializar, which builds the grid
 * columns, the search filters and the title. Load then builds the category tabs and fetches the
 * rows into _datos through the Modelo services. The grid shows _datos filtered by the selected tab
 * and the filter panel. Callers read the choice through the selection properties, which turn bound
 * DataRows into entities through GetItemByDataRow.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.Facturas.Forms;
using Comun.Facturas.Forms.Conceptos;
using Comun.Oportunidades;
using Comun.Oportunidades.Formularios;
using Controles.Grid;
using Controles.IxraLix;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Modelo;
using Modelo.Auxiliar;
using Modelo.Entidades;
using Modelo.Servicios.ServicioOportunidades;
using Modelo.Servicios.ServicioPredefinidos;
using static Modelo.Servicios.ServicioOportunidades.ServicioOportunidades;
using static Modelo.Servicios.ServicioPredefinidos.ServicioPredefinidos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun
{
    using static Modelo.Factorias.Servicios;
    public partial class frmSeleccionItemPredefinido : LorreVik
    {

        /// <summary>
        /// Column and filter captions shared by obtenerColumnasTipo and CargarFiltros. ART_NOMBRE
        /// is also the name caption for Conceptos, Honorarios, Gastos and Suplido, so changing it
        /// renames that column for every type.
        /// </summary>
        private const string ART_NOMBRE = "Nombre";
        private const string ART_CODIGO = "Código Artículo";
        private const string ART_TIPO = "Tipo Artículo";
        private const string ART_FAMILIA = "Familia";
        private const string ART_PROVEEDOR = "Proveedor";

        /// <summary>
        /// Window titles that CargarTituloVentana picks for the three types with fixed titles. The
        /// same text is also added to the end of the Alta, Baja and Modificar context-menu entries.
        /// </summary>
        private const string CONCEPT_PREDEF = "Conceptos Predefinidos";
        private const string GASTOS_PREDEF = "Gastos Predefinidos";
        private const string SUPLIDOS_PREDEF = "Suplidos Predefinidos";

        /// <summary>
        /// When true, CargarPredefinidas hides Alta, Baja, Modificar and Opciones at the end of
        /// every load. That runs after the per-type code that shows them, so it wins for every
        /// TipoItem.
        /// </summary>
        private bool soloSeleccion = false;
        /// <summary>
        /// _campoDescripcion is the column that DescripItemSeleccionado reads. CargarPredefinidas
        /// switches it to "nombre" for Productos. _puntos is the column that PuntosSeleccionados
        /// reads.
        /// </summary>
        private string _campoDescripcion = "descripcion", _puntos = "puntos";
        /// <summary>
        /// Non-zero only when TipoItem is Conceptos, because the main constructor forces 0 for
        /// every other type. It is passed to ObtenerTipoPredefinido to work out which concept tab
        /// set to load.
        /// </summary>
        private int _campoConcepto;
        private bool esModuloVentas = false;

        /// <summary>
        /// Supplies instancia, numEmpresa, operador and configuracion through the accessors below.
        /// The instancia accessor casts it to ContextoCom, so a context of any other runtime type
        /// makes that accessor throw InvalidCastException.
        /// </summary>
        private Modelo.Contexto.ContextoUsu contexto;
        private int? icodcli;
        /// <summary>
        /// Tab names for Productos and Gastos only. Conceptos, Honorarios and Articulos take their
        /// tabs from pestanasPredefinidas records and leave this list as it is.
        /// </summary>
        private List<string> _categorias = new List<string>();
        private string titulo;
        /// <summary>
        /// When true, the first tab is "Todas" and lists everything. Every positional tab
        /// calculation then subtracts one, so the real groups start at position 0 for the services.
        /// </summary>
        private readonly bool _pestañaTodos;
        /// <summary>
        /// Full table from the last service fetch. filtrarTabla filters it locally on each tab or
        /// filter change, and CargarPredefinidas(true) clears it to force a new fetch.
        /// </summary>
        private DataTable _datos = null;
        /// <summary>
        /// _modoPredefinidas is set by CargarCategorias for Conceptos, Honorarios and Articulos. In
        /// that mode each tab holds its pestanasPredefinidas id in Tag, and the index helpers
        /// return that id instead of the tab position. The capítulo flags come from configuration
        /// in inicializar.
        /// </summary>
        private bool _modoPredefinidas = false, _mostrarCapitulo = false, _mostrarSubcapitulo = false;
        /// <summary>
        /// The first three flags are stored by the constructor and applied in inicializar.
        /// confirmarSeleccion comes from the ConfirmarSelArticulos app setting.
        /// </summary>
        private bool mostrarSeleccion, mostrarEdicion, mostrarFiltro, confirmarSeleccion;
        private Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad _tipoOpor;
        /// <summary>
        /// Resolved lazily in CargarCategorias and only assigned while null, so the first value
        /// sticks across later reloads of the tabs.
        /// </summary>
        private eTipoPredefinido? _tipoPredefinido;
        /// <summary>
        /// Guards crearRejilla so that the columns are added only once per form instance.
        /// </summary>
        private bool rejillaInicializada = false;
        /// <summary>
        /// Backing store for CacheEtiexcel. It stays null until a column caption needs to be looked
        /// up.
        /// </summary>
        private DataTable _cacheetiexcel;

        /// <summary>
        /// Expression-bodied shortcuts that read through contexto on every access. They are not
        /// copies taken at construction.
        /// </summary>
        private string instancia => ((Modelo.Contexto.ContextoCom)contexto).instancia;
        private int numEmpresa => contexto.numEmpresa;
        private Operador operador => contexto.operador;
        private config configuracion => contexto.configuracion;

        /// <summary>
        /// Set once in the constructor. Almost every switch in the form branches on it.
        /// </summary>
        public TipoPredefinido TipoItem { get; private set; }

        /// <summary>
        /// Returns an empty string unless exactly one row is selected. It then reads the column
        /// named by _campoDescripcion from that row's bound DataRowView, which is "descripcion" by
        /// default and "nombre" once Productos have loaded.
        /// </summary>
        public string DescripItemSeleccionado
        {
            get
            {
                string descripcion = "";
                if (dgvPredefinidas.SelectedRows.Count == 1) descripcion = ((DataRowView)dgvPredefinidas.SelectedRows[0].DataBoundItem)[_campoDescripcion].ToString();
                return descripcion;
            }
        }

        /// <summary>
        /// Same rule as DescripItemSeleccionado: an empty string unless exactly one row is
        /// selected, otherwise the "puntos" value of that row as text.
        /// </summary>
        public string PuntosSeleccionados
        {
            get
            {
                string puntos = "";
                if (dgvPredefinidas.SelectedRows.Count == 1) puntos = ((DataRowView)dgvPredefinidas.SelectedRows[0].DataBoundItem)[_puntos].ToString();
                return puntos;
            }
        }

        /// <summary>
        /// In a non-Simple selection mode it returns the grid's selected rows. In Simple mode it
        /// returns the _datos rows whose mnsel equals 1. DataTable.Select evaluates the whole table
        /// and ignores any view filter, so in that case rows hidden by the current filter are
        /// included too.
        /// </summary>
        public List<DataRow> RowItemsSeleccionados
        {
            get
            {
                List<DataRow> filas = new List<DataRow>();

                if (dgvPredefinidas.TipoSeleccion != GarraNix.ETipoSeleccion.Simple)
                {
                    foreach (DataGridViewRow row in dgvPredefinidas.SelectedRows)
                    {
                        filas.Add(((DataRowView)row.DataBoundItem).Row);
                    }
                }
                else filas.AddRange(_datos.Select("mnsel = 1"));

                return filas;
            }
        }

        /// <summary>
        /// Always reads the mnsel marks from the full _datos table, whatever the grid's selection
        /// mode.
        /// </summary>
        public List<DataRow> RowItemsSeleccionadosMultiSelec
        {
            get
            {
                return _datos.Select("mnsel = 1").ToList();
            }
        }

        /// <summary>
        /// Null unless exactly one row is selected, otherwise the entity built by GetItemByDataRow.
        /// btnBaja_Click and btnModificar_Click rely on that null to show NoElementoSeleccionado.
        /// </summary>
        public object ItemSeleccionado
        {
            get
            {
                object item = null;
                if (dgvPredefinidas.SelectedRows.Count == 1)
                {
                    DataRow row = ((DataRowView)dgvPredefinidas.SelectedRows[0].DataBoundItem).Row;
                    item = GetItemByDataRow(row);
                }
                return item;
            }
        }

        /// <summary>
        /// One entry per selected grid row, in SelectedRows order. An entry is null when the lookup
        /// finds nothing or when TipoItem has no case in GetItemByDataRow.
        /// </summary>
        public List<object> ItemsSeleccionados
        {
            get
            {
                List<object> items = new List<object>();
                foreach (DataGridViewRow row in dgvPredefinidas.SelectedRows)
                {
                    items.Add(GetItemByDataRow(((DataRowView)row.DataBoundItem).Row));
                }
                return items;
            }
        }

        /// <summary>
        /// Turns a grid row into the entity for TipoItem. Each key column is read only if the table
        /// has it; otherwise the key falls back to -1 or an empty string before the lookup.
        /// Conceptos are built in memory from the row, and every other type is fetched through its
        /// service. For example, a Honorarios row with Indice 2, Orden 5 and Descripcion "Visita"
        /// becomes buscarDerecho(instancia, numEmpresa, 2, 5, "Visita"). A DBNull in a column that
        /// does exist makes Convert.ToInt32 throw InvalidCastException.
        /// </summary>
        private object GetItemByDataRow(DataRow row)
        {
            object item = null;

            switch (TipoItem)
            {
                case TipoPredefinido.Articulos:
                    int idArticulo = row.Table.Columns.Contains("id") ? Convert.ToInt32(row["id"]) : -1;
                    item = Modelo.Factorias.Servicios.ServicioArticulos.buscarArticulo(instancia, numEmpresa, idArticulo);
                    break;
                case TipoPredefinido.Conceptos:
                    // Concepts are not fetched. The actuopor is filled straight from the row, so
                    // Indice, Orden, Campo and Descripcion together form the key that
                    // btnBaja_Click later passes to eliminarConceptosPredefinidos.
                    actuopor concepto = new actuopor();
                    concepto.Indice = row.Table.Columns.Contains("Indice") ? Convert.ToInt32(row["Indice"]) : -1;
                    concepto.Orden = row.Table.Columns.Contains("Orden") ? Convert.ToInt32(row["Orden"]) : -1;
                    concepto.Campo = row.Table.Columns.Contains("Campo") ? Convert.ToInt32(row["Campo"]) : -1;
                    concepto.Descripcion = row.Table.Columns.Contains("Descripcion") ? Convert.ToString(row["Descripcion"]) : string.Empty;
                    item = concepto;
                    break;
                case TipoPredefinido.Honorarios:
                    int indiceTmp = row.Table.Columns.Contains("Indice") ? Convert.ToInt32(row["Indice"]) : -1;
                    int ordenTmp = row.Table.Columns.Contains("Orden") ? Convert.ToInt32(row["Orden"]) : -1;
                    string descripcionTmp = row.Table.Columns.Contains("Descripcion") ? Convert.ToString(row["Descripcion"]) : string.Empty;
                    // Honorarios are identified by the combination of Indice, Orden and
                    // Descripcion, not by a single id. TraspasarRegistro and
                    // mnuActualizarImportes_Click use the same three columns.
                    item = Modelo.Factorias.Servicios.ServicioDerechos.buscarDerecho(instancia, numEmpresa, indiceTmp, ordenTmp, descripcionTmp);
                    break;
                case TipoPredefinido.Suplido:
                    string descripcionSuplido = row.Table.Columns.Contains("Descripcion") ? Convert.ToString(row["Descripcion"]) : string.Empty;
                    // Suplidos are looked up by their description alone, which matches
                    // eliminarSuplido deleting by description.
                    item = Modelo.Factorias.Servicios.ServicioSuplidos.buscarSuplido(instancia, numEmpresa, descripcionSuplido, true);
                    break;
                case TipoPredefinido.Productos:
                    // Products are keyed on icodproducto, the same value btnBaja_Click passes to
                    // eliminarOportunidad.
                    int icodproducto = row.Table.Columns.Contains("icodproducto") ? Convert.ToInt32(row["icodproducto"]) : -1;
                    item = Modelo.Factorias.Servicios.ServicioProductos.buscarProducto(instancia, numEmpresa, icodproducto, true);
                    break;
                case TipoPredefinido.Gastos:
                    int idGasto = row.Table.Columns.Contains("id") ? Convert.ToInt32(row["id"]) : -1;
                    item = Modelo.Factorias.Servicios.ServicioFacturacionRecibida.buscarGastospred(instancia, numEmpresa, idGasto);
                    break;
            }

            return item;
        }

        public string FiltroInicial { get; set; }

        /// <summary>
        /// Returns null whenever the first tab is selected, so no tab filter applies to it. In
        /// positional mode it returns the tab position, minus one when "Todas" exists; for example,
        /// tab 3 with "Todas" gives 2. In _modoPredefinidas it returns the tab's Tag id instead.
        /// The "Todas" tab has no Tag, and this guard keeps it from being cast.
        /// </summary>
        private int? IndicePestana
        {
            get
            {
                int? indice = null;

                if (tabCategorias.SelectedTabPageIndex > 0)
                {
                    if (!_modoPredefinidas) indice = _pestañaTodos ? tabCategorias.SelectedTabPageIndex - 1 : tabCategorias.SelectedTabPageIndex;
                    else
                    {
                        if (!_pestañaTodos || (_pestañaTodos && tabCategorias.SelectedTabPageIndex > 0)) indice = (int)tabCategorias.SelectedTabPage.Tag;
                    }
                }
                return indice;
            }
        }

        /// <summary>
        /// Builds the tab half of the row filter. Predefined Honorarios and Articulos filter on
        /// idPestana, and every other type filters on indice, including predefined Conceptos, whose
        /// value is then the Tag id. For example, a Honorarios tab with Tag 17 gives " idPestana =
        /// 17", and Productos on tab 3 with "Todas" give " indice = 2". It returns an empty string
        /// when IndicePestana is null.
        /// </summary>
        private string FiltroPestaña
        {
            get
            {
                string filtro = string.Empty;
                int? indice = IndicePestana;

                if (indice.HasValue)
                {
                    bool porPestana = _modoPredefinidas && (TipoItem == TipoPredefinido.Honorarios || TipoItem == TipoPredefinido.Articulos);
                    filtro += (porPestana ? " idPestana = " : " indice = ") + indice.Value;
                }
                return filtro;
            }
        }

        /// <summary>
        /// Joins the filter panel's expression and the tab expression, and puts " AND " between
        /// them only when both are non-blank. If only one is present, it is returned alone.
        /// </summary>
        private string FiltroSeleccionado
        {
            get
            {
                string separador = "";
                string filtroPestana = FiltroPestaña;
                string filtroPanel = this.pnlFiltro.FiltroSeleccionado;

                if (!string.IsNullOrWhiteSpace(filtroPestana) && !string.IsNullOrWhiteSpace(filtroPanel)) separador = " AND ";

                return filtroPanel + separador + filtroPestana;
            }
        }

        /// <summary>
        /// When true, a double-click or Seleccionar first opens the edit form through
        /// btnModificar_Click and only then accepts the row, so the caller receives the item after
        /// it has been edited.
        /// </summary>
        public bool modificarAlSeleccionar { get; set; }

        /// <summary>
        /// Loaded from the "oporcuentas" field labels on first use and kept for the life of the
        /// form. BuscarEtiqueta is its only reader here.
        /// </summary>
        public DataTable CacheEtiexcel
        {
            get
            {
                if (_cacheetiexcel == null) _cacheetiexcel = Modelo.Factorias.Servicios.ServicioComun.obtenerCamposEtiquetaExcel(instancia, "oporcuentas");
                return _cacheetiexcel;
            }
        }

        /// <summary>
        /// Passed to both product queries. Data is first fetched in Load, so a value set after the
        /// form is shown takes effect only on the next reload.
        /// </summary>
        public string FiltroProductos { get; set; } = null;

        /// <summary>
        /// Every public constructor chains into the private one below, which holds the real set-up.
        /// This one leaves out client, concept field and sales-module flag and lets the caller
        /// choose the tab and visibility options.
        /// </summary>
        public frmSeleccionItemPredefinido(Modelo.Contexto.ContextoUsu contexto, TipoPredefinido tipo, bool pestanaTodos, bool mostrarSeleccion, bool mostrarEdicion, bool mostrarFiltro) : this(contexto, null, tipo, pestanaTodos, null, false,  mostrarSeleccion,  mostrarEdicion,  mostrarFiltro) { }
        public frmSeleccionItemPredefinido(Modelo.Contexto.ContextoUsu contexto, int icodcli, TipoPredefinido tipo, bool pestanaTodos, bool mostrarSeleccion, bool mostrarEdicion, bool mostrarFiltro) : this(contexto, icodcli, tipo, pestanaTodos, null, false, mostrarSeleccion, mostrarEdicion, mostrarFiltro) { }
        /// <summary>
        /// Shortcut used for plain selection: "Todas" tab on, editing flag off, filter panel shown,
        /// and only the selection button optional.
        /// </summary>
        public frmSeleccionItemPredefinido(Modelo.Contexto.ContextoUsu contexto, TipoPredefinido tipo, bool mostrarSel = true) : this(contexto, null, tipo, true, null, false, mostrarSel, false, true) { }
        /// <summary>
        /// Opens product predefineds for the given opportunity type. With soloSeleccion set, all
        /// editing buttons are later hidden.
        /// </summary>
        public frmSeleccionItemPredefinido(Modelo.Contexto.ContextoUsu contexto, bool esModuloVentas, Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad tipoOportunidad = Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Oportunidades, bool soloSeleccion = false) : this(contexto, null, TipoPredefinido.Productos, true, null, esModuloVentas, true, false, true, tipoOportunidad, "", soloSeleccion) { }

        /// <summary>
        /// Constructor básico, no permite abrir resto de predefinidos
        /// </summary>
        /// <param name="contexto"></param>
        public frmSeleccionItemPredefinido(Modelo.Contexto.ContextoUsu contexto) : this(contexto, null, TipoPredefinido.Productos, true, null, false, true, false, true) 
        {
            // Runs after the chained constructor, so it overrides the btnAceptar.Visible value
            // that inicializar already set from mostrarSeleccion.
            btnAceptar.Visible = false;
            btnCancelar.Visible = false;
        }

        /// <summary>
        /// Concept picker: campoConcepto selects the concept set through ObtenerTipoPredefinido,
        /// and a non-empty titulo replaces the computed window title.
        /// </summary>
        public frmSeleccionItemPredefinido(Modelo.Contexto.ContextoUsu contexto, int campoConcepto, bool esModuloVentas, string titulo = "") : this(contexto, null, TipoPredefinido.Conceptos, true, campoConcepto, esModuloVentas, true, false, true, Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Oportunidades, titulo, false) { }

        /// <summary>
        /// Main constructor. InitializeComponent must come first so that inicializar finds the
        /// designer controls, and inicializar must come last because it reads TipoItem, contexto
        /// and the mostrar flags stored here.
        /// </summary>
        private frmSeleccionItemPredefinido(Modelo.Contexto.ContextoUsu contexto, int? icodcli, TipoPredefinido tipo, bool pestanaTodos, int? campoConcepto, bool esModuloVentas,
                                            bool mostrarSeleccion, bool mostrarEdicion, bool mostrarFiltro, Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad tipoOportunidad = Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Oportunidades, string titulo = "", bool soloSeleccion = false)
        {
            InitializeComponent();
            this.contexto = contexto;
            this.icodcli = icodcli;
            this.titulo = titulo;

            TipoItem = tipo;
            _pestañaTodos = pestanaTodos;
            _tipoOpor = tipoOportunidad;
            this.soloSeleccion = soloSeleccion;

            // For example, Conceptos with campoConcepto 3 keeps 3, Conceptos with null gives 0,
            // and any other type gives 0 whatever was passed.
            _campoConcepto = tipo == TipoPredefinido.Conceptos ? campoConcepto ?? 0 : 0;
            this.esModuloVentas = esModuloVentas;
            this.mostrarSeleccion = mostrarSeleccion;
            this.mostrarEdicion = mostrarEdicion;
            this.mostrarFiltro = mostrarFiltro;
            // Only the exact string "1" turns confirmation on. A missing key gives null and leaves
            // it off.
            confirmarSeleccion = System.Configuration.ConfigurationManager.AppSettings["ConfirmarSelArticulos"] == "1";
            inicializar();
        }

        /// <summary>
        /// Runs after construction. It fixes grid and menu state for the type, builds the tabs,
        /// then loads the data. CargarCategorias must come before CargarPredefinidas, because
        /// loading reads SelectedTabPageIndex, tab Tags, _tipoPredefinido and _modoPredefinidas,
        /// all of which the tab step sets.
        /// </summary>
        private void frmSeleccionItemPredefinido_Load(object sender, EventArgs e)
        {
            tabCategorias.AllowDrop = false;
            dgvPredefinidas.AutoGenerateColumns = false;
            // Depends on column order: index 1 is the second column that obtenerColumnasTipo adds,
            // which for Productos is the description bound to "nombre".
            if (TipoItem == TipoPredefinido.Productos) dgvPredefinidas.Columns[1].DataPropertyName = "nombre";
            mnuTraspasarRegistro.Visible = TipoItem == TipoPredefinido.Honorarios;
            // && binds tighter than ||, so Excel is offered for Honorarios, Suplido and Gastos in
            // every case, and for Productos only when the opportunity type is Solicitudes.
            mnuExcel.Visible = TipoItem == TipoPredefinido.Honorarios || TipoItem == TipoPredefinido.Suplido || TipoItem == TipoPredefinido.Gastos || TipoItem == TipoPredefinido.Productos && _tipoOpor == TipoOportunidad.Solicitudes;
            mnuDepuracion.Visible = mnuActualizarImportes.Visible = TipoItem == TipoPredefinido.Honorarios;

            // Suplidos have no tabs, so the grid grows by the hidden tab strip's height to fill
            // its space, and CargarCategorias is skipped.
            if (TipoItem == TipoPredefinido.Suplido) dgvPredefinidas.Height = dgvPredefinidas.Height + tabCategorias.Height;
            else CargarCategorias();

            CargarPredefinidas(false);

            // Optional global layout that moves these six buttons into a bar above pnlDatos.
            if (AppContext.AppContext.BotoneraArriba)
            {
                Control[] ctrs = { btnAlta, btnBaja, btnModificar, btnAceptar, btnCancelar, btnOpciones };
                AuxMNStyle.CrearBotoneraSuperior(pnlDatos, ctrs, null, false, this, panel1);
            }
        }

        /// <summary>
        /// Re-filters the cached table for the new tab. Without a "Todas" tab, the data is fetched
        /// per tab, so it is reloaded from the service, which filters again at its end.
        /// </summary>
        private void tabCategorias_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            filtrarTabla();
            if (!_pestañaTodos) CargarPredefinidas(true);
        }

        /// <summary>
        /// With modificarAlSeleccionar the edit form opens first. The dialog then closes with OK
        /// unless the article confirmation is declined.
        /// </summary>
        private void dgvPredefinidas_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (modificarAlSeleccionar) btnModificar_Click(sender, e);
            if (ConfirmarSeleccion()) DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// KeyPreview is on, so the form sees keys before the focused control. Escape cancels at
        /// once, and Return accepts only after ConfirmarSeleccion agrees.
        /// </summary>
        private void frmSeleccionItemPredefinido_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) DialogResult = DialogResult.Cancel;
            if (e.KeyCode == Keys.Return && ConfirmarSeleccion()) DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// SuppressKeyPress stops the grid's own Enter handling from moving the current cell down a
        /// row before the dialog closes.
        /// </summary>
        private void dgvPredefinidas_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && ConfirmarSeleccion())
            {
                e.SuppressKeyPress = true;
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Integer tab index passed to the editor forms. In positional mode, or with forzarIndice,
        /// it returns 0 for the first tab and otherwise the position, minus one when "Todas"
        /// exists. In _modoPredefinidas without forcing it returns the Tag id, or 0 on "Todas". For
        /// example, Honorarios with "Todas" on tab 2 whose Tag is 17 gives 1 when forced and 17
        /// when not.
        /// </summary>
        private int IndicePestanaSeleccionada(bool forzarIndice = false)
        {
            int idTipo = 0;

            if (!_modoPredefinidas || forzarIndice) idTipo = tabCategorias.SelectedTabPageIndex == 0 ? 0 : _pestañaTodos ? tabCategorias.SelectedTabPageIndex - 1 : tabCategorias.SelectedTabPageIndex;
            else
            {
                if (!_pestañaTodos || (_pestañaTodos && tabCategorias.SelectedTabPageIndex > 0)) idTipo = (int)tabCategorias.SelectedTabPage.Tag;
            }
            return idTipo;
        }



        #region "Inicialización"

        /// <summary>
        /// Called from the constructor, before Load. Two configuration values decide whether
        /// Honorarios get capítulo and subcapítulo columns. A missing setting makes vercap?.valor
        /// null, and the comparison with 0 is then false. These flags must be set before
        /// crearRejilla, which reads them.
        /// </summary>
        private void inicializar()
        {
            var vercap = ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, "VerCapituloEnEditarConceptoActu");
            var versubcap = ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, "VerSubCapituloEnEditarConceptoActu");

            _mostrarCapitulo = vercap?.valor > 0;
            _mostrarSubcapitulo = versubcap?.valor > 0;

            crearRejilla();
            CargarFiltros();

            btnAceptar.Visible = mostrarSeleccion;
            // With confirmation on, the Seleccionar button no longer closes the form through its
            // designer DialogResult. btnAceptar_Click sets OK only after the user confirms.
            if (confirmarSeleccion) btnAceptar.DialogResult = DialogResult.None;
            pnlFiltroBuscar.Visible = mostrarFiltro;

            // A caller-supplied title wins. In that case CargarTituloVentana does not run, and the
            // context-menu entries keep their bare designer texts.
            if (string.IsNullOrEmpty(titulo)) CargarTituloVentana();
            else Text = titulo;

        }

        /// <summary>
        /// Adds a read-only text column bound to campo with the given header, name and width.
        /// </summary>
        private void agregarColumna(string cabecera, string nombre, string campo, int width, bool visible = true)
        {
            DataGridViewColumn col = new DataGridViewTextBoxColumn();
            col.Name = nombre;
            col.HeaderText = cabecera;
            col.ReadOnly = true;
            col.DataPropertyName = campo;
            col.Width = width;
            dgvPredefinidas.Columns.Add(col);
        }

        /// <summary>
        /// Builds the columns once. The registry key includes TipoItem, so each type keeps its own
        /// saved widths and order. MultiSelect is turned on here, overriding the designer's false.
        /// </summary>
        private void crearRejilla()
        {
            dgvPredefinidas.AutoGenerateColumns = false;

            if (rejillaInicializada) return;

            // The same key is given to pnlFiltro in CargarFiltros, so grid layout and filter
            // settings are stored under one entry per type.
            dgvPredefinidas.ClaveRegistro = $"Comun\\Selecionar{TipoItem}Predefinido\\grid";
            dgvPredefinidas.ColumnasPersonalizables = GarraNix.ePersonalizacionColumnas.TamaniosYOrden;
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();

            columnas = obtenerColumnasTipo();

            dgvPredefinidas.MultiSelect = true;
            dgvPredefinidas.añadirColumnas(columnas);

            //un poco de re-trabajo para que siempre queden los importes visibles al tener muchas columnas
            dgvPredefinidas.AutoAdjustColumnsWidthToGridWidth = true;

            rejillaInicializada = true;

        }

        /// <summary>
        /// Column set per TipoItem. Conceptos, Honorarios and Gastos share Orden, Nombre and
        /// Importe, and account columns are added only when bverContPGC equals 1. For example,
        /// Honorarios with bverContPGC 1, bverareaconcepto on and capítulo on get Orden, Nombre,
        /// Importe, three accounts, Área and Capítulo. Types without a case get no columns.
        /// </summary>
        private List<IColumnaGrid> obtenerColumnasTipo()
        {
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();

            switch (TipoItem)
            {
                case TipoPredefinido.Articulos:
                    columnas.Add(new ColumnaGridTexto("Orden", "orden", 80));
                    columnas.Add(new ColumnaGridTexto(ART_NOMBRE, "descripcion", 400));
                    columnas.Add(new ColumnaGridTexto(ART_CODIGO, "codigo", 100, false));
                    columnas.Add(new ColumnaGridMoneda("Importe", "preciovenI", 100, true));
                    columnas.Add(new ColumnaGridTexto(ART_TIPO, "tipo", 100, false));
                    columnas.Add(new ColumnaGridTexto(ART_FAMILIA, "nombrefamilia", 100, false));
                    columnas.Add(new ColumnaGridTexto(ART_PROVEEDOR, "nombreprove", 100, false));
                    columnas.Add(new ColumnaGridTexto("Margen", "margen", 40, false));
                    columnas.Add(new ColumnaGridTexto("Margen %", "pormargen", 40, false));
                    columnas.Add(new ColumnaGridTexto("Tipo Unidad", "tipounidad", 40, false));
                    columnas.Add(new ColumnaGridMoneda("Coste", "preciocoste", 40, false));
                    columnas.Add(new ColumnaGridMoneda("Stock Real", "stockr", 40, false));
                    break;

                case TipoPredefinido.Conceptos:
                case TipoPredefinido.Honorarios:
                case TipoPredefinido.Gastos:
                    columnas.Add(new ColumnaGridTexto("Orden", "orden", 80));
                    columnas.Add(new ColumnaGridTexto(ART_NOMBRE, "descripcion", 400));
                    columnas.Add(new ColumnaGridMoneda("Importe", "importe", 100, true));

                    if (configuracion.bverContPGC == 1)
                    {
                        if (TipoItem == TipoPredefinido.Honorarios)
                        {
                            columnas.Add(new ColumnaGridTexto("Cta. Ingreso", "ctapreser", 100));
                            columnas.Add(new ColumnaGridTexto("Cta. IVA/IGIC", "ctaiva", 100));
                            columnas.Add(new ColumnaGridTexto("Cta. IRPF", "ctairpf", 100));
                        }
                        else if (TipoItem == TipoPredefinido.Gastos)
                        {
                            columnas.Add(new ColumnaGridTexto("Cta. Gasto", "ctagasto", 100));
                            columnas.Add(new ColumnaGridTexto("Cta. IVA/IGIC", "ctaiva", 100));
                            columnas.Add(new ColumnaGridTexto("Cta. IRPF", "ctairpf", 100));

                            if (configuracion.bmostrarareafactu) columnas.Add(new ColumnaGridTexto("Área", "area", 80));
                            if (configuracion.bMostrarRefServSupGast) columnas.Add(new ColumnaGridTexto("Referencia", "referencia", 80));

                        }
                    }

                    if (TipoItem == TipoPredefinido.Honorarios && configuracion.bverareaconcepto) columnas.Add(new ColumnaGridTexto("Área", "area", 80));

                    // Capítulo and subcapítulo captions come from the field-label table through
                    // BuscarEtiqueta, falling back to the literal given here.
                    if (TipoItem == TipoPredefinido.Honorarios && _mostrarCapitulo) columnas.Add(new ColumnaGridTexto(BuscarEtiqueta("capituloconcepto", "Capítulo"), "capituloconcepto", 80));
                    if (TipoItem == TipoPredefinido.Honorarios && _mostrarSubcapitulo) columnas.Add(new ColumnaGridTexto(BuscarEtiqueta("subcapitulo", "Subcapítulo"), "subcapitulo", 80));

                    break;

                case TipoPredefinido.Productos:

                    // Products bind the description to "nombre", which is why Load and
                    // CargarPredefinidas also point Columns[1] and _campoDescripcion at that
                    // field.
                    columnas.Add(new ColumnaGridTexto("Orden", "orden", 80));
                    columnas.Add(new ColumnaGridTexto("Descripción", "nombre", 250));
                    columnas.Add(new ColumnaGridTexto("Referencia", "referencia", 80));
                    columnas.Add(new ColumnaGridTexto("Tipo", "tipo", 100));
                    columnas.Add(new ColumnaGridTexto("Fuente", "fuente", 150));
                    columnas.Add(new ColumnaGridTexto("Usuario", "nombreusu", 150));
                    columnas.Add(new ColumnaGridTexto("Importe", "precio", 100));
                    columnas.Add(new ColumnaGridTexto("Puntos", "puntos", 100));

                    break;

                case TipoPredefinido.Suplido:
                    columnas.Add(new ColumnaGridTexto(ART_NOMBRE, "descripcion", 400));
                    columnas.Add(new ColumnaGridTexto("Cuenta", "cuenta", 80));
                    if (configuracion.bmostrarareafactu) columnas.Add(new ColumnaGridTexto("Área", "area", 80));
                    if (configuracion.bMostrarRefServSupGast) columnas.Add(new ColumnaGridTexto("Referencia", "referencia", 80));
                    break;
            }

            return columnas;
        }

        /// <summary>
        /// Search fields per type, given as caption and column. Products add a numeric quick filter
        /// on orden. Types without a case get an empty list. The panel is stored under the same
        /// registry key as the grid, and its saved options keep date checks and selection type but
        /// not the typed search text.
        /// </summary>
        private void CargarFiltros()
        {
            List<Comun.Auxiliar.FiltroDataTable> filtros = new List<Comun.Auxiliar.FiltroDataTable>();

            switch (TipoItem)
            {
                case TipoPredefinido.Conceptos:
                    filtros.Add(new FiltroDataTable(ART_NOMBRE, "descripcion"));
                    break;
                case TipoPredefinido.Honorarios:
                case TipoPredefinido.Gastos:
                    filtros.Add(new FiltroDataTable(ART_NOMBRE, "descripcion"));
                    if (configuracion.bMostrarRefServSupGast) filtros.Add(new FiltroDataTable("Referencia", "referencia"));
                    if (TipoItem == TipoPredefinido.Honorarios && configuracion.bverareaconcepto) filtros.Add(new FiltroDataTable("Área", "area"));
                    if (TipoItem == TipoPredefinido.Gastos && configuracion.bmostrarareafactu) filtros.Add(new FiltroDataTable("Área", "area"));
                    break;
                case TipoPredefinido.Suplido:
                    filtros.Add(new FiltroDataTable(ART_NOMBRE, "descripcion"));
                    filtros.Add(new FiltroDataTable("Cuenta", "ctasuplido"));
                    if (configuracion.bMostrarRefServSupGast) filtros.Add(new FiltroDataTable("Referencia", "referencia"));
                    if (configuracion.bmostrarareafactu) filtros.Add(new FiltroDataTable("Área", "area"));
                    break;
                case TipoPredefinido.Productos:
                    filtros.Add(new FiltroDataTable("Orden", "orden", Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido.Numero));
                    filtros.Add(new FiltroDataTable("Referencia", "referencia"));
                    filtros.Add(new FiltroDataTable("Descripción", "nombre"));
                    filtros.Add(new FiltroDataTable("Tipo", "tipo"));
                    filtros.Add(new FiltroDataTable("Fuente", "fuente"));
                    filtros.Add(new FiltroDataTable("Usuario", "nombreusu"));
                    break;
                case TipoPredefinido.Articulos:
                    filtros.Add(new FiltroDataTable(ART_NOMBRE, "descripcion"));
                    filtros.Add(new FiltroDataTable(ART_CODIGO, "codigo"));
                    filtros.Add(new FiltroDataTable("Ref. Artículo", "referencia"));
                    filtros.Add(new FiltroDataTable("Código de Barras", "codigobarras"));
                    filtros.Add(new FiltroDataTable(ART_TIPO, "tipo"));
                    filtros.Add(new FiltroDataTable(ART_FAMILIA, "nombrefamilia"));
                    filtros.Add(new FiltroDataTable(ART_PROVEEDOR, "nombreprove"));
                    break;
            }

            this.pnlFiltro.FiltroPersonalizable = false;
            this.pnlFiltro.FiltrosBuscar = filtros;
            pnlFiltro.Visible = true;

            this.pnlFiltro.ClaveRegistro = $"Comun\\Selecionar{TipoItem}Predefinido\\grid";
            this.pnlFiltro.FiltrosBuscarEtiqueta = $"Buscar en {TipoItem}";

            // Attached before CargarFiltroRegistro, so the grid follows every selection-type
            // change the panel reports from this point on.
            this.pnlFiltro.TipoSeleccionCambiada += pnlFiltro_TipoSelCambiada;
            this.pnlFiltro.CargarFiltroRegistro(new OpcionesGuardarRegistro() { GuardarTextoBusqueda = false, GuardarCheckFechas = true, GuardarTipoSeleccion = true }, false);
        }

        /// <summary>
        /// Picks the window title from TipoItem and, for products, from _tipoOpor. Any type without
        /// a case keeps "Elementos Predefinidos". For Honorarios with persohono "servicio", the
        /// result is the value passed through primeraMayúscula followed by "s Predefinidos". The
        /// title is also appended to the three row-menu texts, whose designer texts end in a space,
        /// for example "Alta " plus the title.
        /// </summary>
        private void CargarTituloVentana()
        {
            string titulo = "Elementos Predefinidos";
            switch (TipoItem)
            {
                case TipoPredefinido.Conceptos:
                    titulo = CONCEPT_PREDEF;
                    break;
                case TipoPredefinido.Productos:
                    switch (_tipoOpor)
                    {
                        case TipoOportunidad.Oportunidades:
                            titulo = esModuloVentas ? "Ventas Predefinidas" : "Oportunidades Predefinidas";
                            break;
                        case TipoOportunidad.Solicitudes:
                            // For Solicitudes outside the sales module the title comes from the
                            // app-wide module name, and nombreModuloFem chooses the feminine or
                            // masculine ending.
                            titulo = esModuloVentas ? "Ventas Predefinidas" : AppContext.AppContext.nombreModuloPlural + (AppContext.AppContext.nombreModuloFem ? " Predefinidas" : " Predefinidos");
                            break;
                        case TipoOportunidad.Ventas:
                            titulo = "Compras Predefinidas";
                            break;
                        case TipoOportunidad.Recobros:
                            titulo = "Recobros Predefinidos";
                            break;
                    }
                    break;
                case TipoPredefinido.Honorarios:
                    titulo = (configuracion.persohono != null) ? Modelo.Conversores.Cadenas.primeraMayúscula(configuracion.persohono) + "s Predefinidos" : "Servicios Predefinidos";
                    break;
                case TipoPredefinido.Articulos:
                    titulo = (configuracion.persoArt != null) ? Modelo.Conversores.Cadenas.primeraMayúscula(configuracion.persoArt) + "s Predefinidos" : "Artículos Predefinidos";
                    break;
                case TipoPredefinido.Gastos:
                    titulo = GASTOS_PREDEF;
                    break;
                case TipoPredefinido.Suplido:
                    titulo = SUPLIDOS_PREDEF;
                    break;
            }

            Text = titulo;
            mnuAlta.Text += titulo;
            mnuBaja.Text += titulo;
            mnuModificacion.Text += titulo;
        }
        #endregion

        #region "Categorias"
        /// <summary>
        /// Rebuilds every tab from scratch. Conceptos return right after their helper, which skips
        /// the shared "Todas" and _categorias block below. Honorarios and Articulos fall through to
        /// that block with an untouched _categorias, which stays empty for them, so it only
        /// re-evaluates visibility. Productos and Gastos fill _categorias from their services and
        /// get their tabs only from the shared block.
        /// </summary>
        private void CargarCategorias(bool forzarRecarga = false)
        {
            tabCategorias.TabPages.Clear();

            switch (TipoItem)
            {
                case TipoPredefinido.Conceptos:
                    // ObtenerTipoPredefinido may yield null, and the helper then returns without
                    // tabs. The ConceptosOpor1 fallback two lines down is applied only after that,
                    // so the fallback type is used for loading but not for building the tabs in
                    // that call.
                    if (_tipoPredefinido == null) _tipoPredefinido = Modelo.Factorias.Servicios.ServicioOportunidades.ObtenerTipoPredefinido(_campoConcepto);
                    CargarTabConceptosOportunidades();
                    if (_tipoPredefinido == null) _tipoPredefinido = eTipoPredefinido.ConceptosOpor1;
                    _modoPredefinidas = true;
                    return;
                case TipoPredefinido.Productos:
                    // forzarRecarga is true after a group is created, deleted or renamed, so the
                    // list is re-read after the file changes.
                    _categorias = Modelo.Factorias.Servicios.ServicioProductos.obtenerListaTiposProductos(instancia, forzarRecarga, _tipoOpor);
                    break;
                case TipoPredefinido.Honorarios:
                    if (_tipoPredefinido == null) _tipoPredefinido = Modelo.Factorias.Servicios.ServicioOportunidades.ObtenerTipoPredefinido(_campoConcepto);
                    CargarTabConceptosHonorarios();
                    _modoPredefinidas = true;
                    break;
                case TipoPredefinido.Articulos:
                    if (_tipoPredefinido == null) _tipoPredefinido = eTipoPredefinido.Artículos;
                    CargarTabConceptosArticulos();
                    _modoPredefinidas = true;
                    break;
                case TipoPredefinido.Gastos:
                    _categorias = Modelo.Factorias.Servicios.ServicioFacturacionRecibida.obtenerListaGruposGastospred(instancia);
                    break;
            }

            if (_pestañaTodos && _categorias.Count > 0)
            {
                tabCategorias.TabPages.Add("Todas");
            }

            foreach (string cat in _categorias)
            {
                tabCategorias.TabPages.Add(cat);
            }

            // Assignment inside the condition: the strip is shown only when at least one tab
            // exists, and the page-change handler is attached only in that case.
            if (tabCategorias.Visible = tabCategorias.TabPages.Count() > 0)
            {
                tabCategorias.SelectedPageChanged += tabCategorias_SelectedPageChanged;
            }
        }

        /// <summary>
        /// Tabs for concept predefineds. Each record becomes a tab whose Tag is the record id. The
        /// "Todas" tab gets no Tag, so code that casts Tag either skips position 0 when "Todas"
        /// exists or checks the tab text first.
        /// </summary>
        private void CargarTabConceptosOportunidades()
        {
            if (_tipoPredefinido == null) return;

            List<Modelo.Entidades.pestanasPredefinidas> pestañas = Modelo.Factorias.Servicios.ServicioPredefinidos.obtenerListaPestanasPredefinidas(instancia, numEmpresa, (eTipoPredefinido)_tipoPredefinido);

            if (_pestañaTodos && pestañas.Count > 0)
            {
                tabCategorias.TabPages.Add("Todas");
            }

            foreach (Modelo.Entidades.pestanasPredefinidas pest in pestañas)
            {
                tabCategorias.TabPages.Add(pest.nombre);
                tabCategorias.TabPages[tabCategorias.TabPages.Count - 1].Tag = pest.id;
            }

            if (tabCategorias.Visible = tabCategorias.TabPages.Count() > 0)
            {
                tabCategorias.SelectedPageChanged += tabCategorias_SelectedPageChanged;
            }
        }

        /// <summary>
        /// Same tab-building steps as for concepts, applied to the Honorarios predefined type. Each
        /// tab's Tag holds the record id used by obtenerDerechosPorPestaña and the group menu.
        /// </summary>
        private void CargarTabConceptosHonorarios()
        {
            if (_tipoPredefinido == null) return;

            List<Modelo.Entidades.pestanasPredefinidas> pestañas = Modelo.Factorias.Servicios.ServicioPredefinidos.obtenerListaPestanasPredefinidas(instancia, numEmpresa, (eTipoPredefinido)_tipoPredefinido);

            if (_pestañaTodos && pestañas.Count > 0)
            {
                tabCategorias.TabPages.Add("Todas");
            }

            foreach (Modelo.Entidades.pestanasPredefinidas pest in pestañas)
            {
                tabCategorias.TabPages.Add(pest.nombre);
                tabCategorias.TabPages[tabCategorias.TabPages.Count - 1].Tag = pest.id;
            }

            if (tabCategorias.Visible = tabCategorias.TabPages.Count() > 0)
            {
                tabCategorias.SelectedPageChanged += tabCategorias_SelectedPageChanged;
            }
        }

        /// <summary>
        /// Same tab-building steps for articles. The Tag id is what obtenerArticulosPorPestaña
        /// receives when there is no "Todas" tab.
        /// </summary>
        private void CargarTabConceptosArticulos()
        {
            if (_tipoPredefinido == null) return;

            List<Modelo.Entidades.pestanasPredefinidas> pestañas = Modelo.Factorias.Servicios.ServicioPredefinidos.obtenerListaPestanasPredefinidas(instancia, numEmpresa, (eTipoPredefinido)_tipoPredefinido);

            if (_pestañaTodos && pestañas.Count > 0)
            {
                tabCategorias.TabPages.Add("Todas");
            }

            foreach (Modelo.Entidades.pestanasPredefinidas pest in pestañas)
            {
                tabCategorias.TabPages.Add(pest.nombre);
                tabCategorias.TabPages[tabCategorias.TabPages.Count - 1].Tag = pest.id;
            }

            if (tabCategorias.Visible = tabCategorias.TabPages.Count() > 0)
            {
                tabCategorias.SelectedPageChanged += tabCategorias_SelectedPageChanged;
            }
        }
        #endregion

        #region "Predefinidos"

        /// <summary>
        /// Fetches _datos when asked to reload or when nothing is cached, then always filters.
        /// Button visibility is set inside the fetch branch only, so a cached call leaves it as it
        /// was. Data is fetched only while SelectedTabPageIndex is at least 0; otherwise _datos
        /// stays null and filtrarTabla does nothing. Without a "Todas" tab, only the selected tab
        /// is fetched: by position for Conceptos and Productos, by Tag id for Honorarios and
        /// Articulos.
        /// </summary>
        private void CargarPredefinidas(bool recargar)
        {
            if (recargar) _datos = null;

            if (_datos == null)
            {
                switch (TipoItem)
                {
                    case TipoPredefinido.Conceptos:
                        // Conceptos get Alta and Baja but no Modificar, and btnModificar_Click has
                        // no Conceptos case either.
                        btnAlta.Visible = btnBaja.Visible = true;
                        btnOpciones.Visible = false;

                        if (tabCategorias.SelectedTabPageIndex >= 0 && _tipoPredefinido != null)
                        {
                            // With "Todas", all concepts of the type are fetched once, and tab
                            // changes only filter locally on indice.
                            if (_pestañaTodos) _datos = Modelo.Factorias.Servicios.ServicioOportunidades.obtenerTodosLosConceptosPredefinidos(instancia, numEmpresa, (int)_tipoPredefinido);
                            else _datos = Modelo.Factorias.Servicios.ServicioOportunidades.obtenerConceptosPredefinidos(instancia, numEmpresa, tabCategorias.SelectedTabPageIndex, (int)_tipoPredefinido);
                        }
                        break;
                    case TipoPredefinido.Productos:

                        // Must run before the grid is read, so that DescripItemSeleccionado
                        // returns the product's name column.
                        _campoDescripcion = "nombre";

                        btnBaja.Visible = btnAlta.Visible = true;
                        // Mirrors btnBaja, which was just set to true, so products show all three
                        // editing buttons.
                        btnModificar.Visible = btnBaja.Visible;

                        btnOpciones.Visible = (_tipoOpor == TipoOportunidad.Solicitudes);
                        if (tabCategorias.SelectedTabPageIndex >= 0)
                        {
                            if (_pestañaTodos) _datos = Modelo.Factorias.Servicios.ServicioProductos.obtenerTodosLosProductos(instancia, numEmpresa, (int)_tipoOpor, FiltroProductos);
                            else _datos = Modelo.Factorias.Servicios.ServicioProductos.obtenerProductos(instancia, numEmpresa, tabCategorias.SelectedTabPageIndex, (int)_tipoOpor, FiltroProductos);
                        }
                        break;
                    case TipoPredefinido.Honorarios:
                        btnAlta.Visible = btnBaja.Visible = btnModificar.Visible = true;
                        btnOpciones.Visible = true;

                        if (tabCategorias.SelectedTabPageIndex >= 0)
                        {
                            if (_pestañaTodos) _datos = Modelo.Factorias.Servicios.ServicioDerechos.obtenerTodosLosDerechos(instancia, numEmpresa);
                            else
                            {
                                // Without "Todas", the tab's Tag holds the pestanasPredefinidas
                                // id, which is what the per-tab query expects.
                                int idTipoCat = Convert.ToInt32(tabCategorias.TabPages[tabCategorias.SelectedTabPageIndex].Tag);
                                _datos = Modelo.Factorias.Servicios.ServicioDerechos.obtenerDerechosPorPestaña(instancia, numEmpresa, idTipoCat);
                            }
                        }
                        break;
                    case TipoPredefinido.Articulos:
                        btnOpciones.Visible = false;
                        if (tabCategorias.SelectedTabPageIndex >= 0)
                        {
                            if (_pestañaTodos) _datos = Modelo.Factorias.Servicios.ServicioArticulos.obtenerTodosLosArticulos(instancia, numEmpresa);
                            else
                            {
                                int idTipoCat = Convert.ToInt32(tabCategorias.TabPages[tabCategorias.SelectedTabPageIndex].Tag);
                                _datos = Modelo.Factorias.Servicios.ServicioArticulos.obtenerArticulosPorPestaña(instancia, numEmpresa, idTipoCat, true);
                            }
                        }
                        break;
                    case TipoPredefinido.Gastos:
                        btnAlta.Visible = btnBaja.Visible = btnModificar.Visible = true;
                        btnOpciones.Visible = true;
                        // Expenses ignore the tabs when fetching. Their group tabs only narrow the
                        // cached table through FiltroPestaña.
                        _datos = Modelo.Factorias.Servicios.ServicioFacturacionRecibida.obtenerTodosGastospred(instancia, numEmpresa);
                        break;
                    case TipoPredefinido.Suplido:
                        btnAlta.Visible = btnBaja.Visible = btnModificar.Visible = true;
                        btnOpciones.Visible = true;
                        _datos = Modelo.Factorias.Servicios.ServicioSuplidos.obtenerSuplidos(instancia, numEmpresa);
                        break;
                    default:
                        _datos = null;
                        break;
                }

            }

            // Applied after the per-type code on every call, so a selection-only dialog never ends
            // a load with editing buttons shown.
            if (soloSeleccion)
            {
                btnAlta.Visible = btnBaja.Visible = btnModificar.Visible = btnOpciones.Visible = false;
            }

            filtrarTabla();
        }

        /// <summary>
        /// Rebinds the grid to _datos filtered by FiltroSeleccionado. The third argument is true
        /// whenever the grid's selection type differs from the enum's default value.
        /// </summary>
        private void filtrarTabla()
        {
            if (_datos == null) return;

            dgvPredefinidas.FiltrarYAsignarDataSource(_datos, FiltroSeleccionado, dgvPredefinidas.TipoSeleccion != default(GarraNix.ETipoSeleccion));
        }

        /// <summary>
        /// CargarPredefinidas(true) already ends with filtrarTabla, so the filter is applied a
        /// second time here. Every editor callback uses this to show the changed data.
        /// </summary>
        private void refrescarTabla()
        {
            CargarPredefinidas(true);
            filtrarTabla();
        }

        /// <summary>
        /// Keeps the grid's selection mode in step with the filter panel's selector, which changes
        /// how RowItemsSeleccionados and mnuActualizarImportes_Click choose rows.
        /// </summary>
        private void pnlFiltro_TipoSelCambiada(object sender, TipoSeleccionCambiadaEventArgs args)
        {
            dgvPredefinidas.TipoSeleccion = args.TipoSeleccion;
        }
        #endregion

        #region "Creación de Pestañas"

        /// <summary>
        /// Saves a new tab record of the given predefined type. The caller reloads the tabs
        /// afterwards.
        /// </summary>
        private void CrearPestañaPredefinida(string nombre, Modelo.Servicios.ServicioPredefinidos.ServicioPredefinidos.eTipoPredefinido tipo)
        {
            Modelo.Entidades.pestanasPredefinidas entPestPred = new Modelo.Entidades.pestanasPredefinidas();
            entPestPred.nombre = nombre;
            entPestPred.tipo = tipo;

            Modelo.Factorias.Servicios.ServicioPredefinidos.crearPestanaspredefinidas(instancia, numEmpresa, entPestPred);
        }

        private void NoElementoSeleccionado()
        {
            MessageBoxHelper.ShowInfo("No hay ningún elemento seleccionado");
        }

        /// <summary>
        /// Moves the selected honorarios to a tab the user picks. For each row, the record is
        /// fetched by its old Indice, Orden and Descripcion, given the new tab and index and the
        /// next order there, and written back under the old key so that the stored row is found. It
        /// does nothing with no selection or for other types.
        /// </summary>
        private void TraspasarRegistro()
        {
            if (dgvPredefinidas.SelectedRows.Count == 0) return;

            if (TipoItem == TipoPredefinido.Honorarios)
            {
                frmSeleccionarPestana frm = new frmSeleccionarPestana(instancia, numEmpresa);
                if (frm.ShowDialog() != DialogResult.OK) return;

                foreach (DataGridViewRow row in dgvPredefinidas.SelectedRows)
                {
                    DataRow r = ((DataRowView)row.DataBoundItem).Row;

                    int indiceTmp = r.Table.Columns.Contains("Indice") ? Convert.ToInt32(r["Indice"]) : -1;
                    int ordenTmp = r.Table.Columns.Contains("Orden") ? Convert.ToInt32(r["Orden"]) : -1;
                    string descripcioTmp = r.Table.Columns.Contains("Descripcion") ? Convert.ToString(r["Descripcion"]) : string.Empty;

                    derechos derecho = ServicioDerechos.buscarDerecho(instancia, numEmpresa, indiceTmp, ordenTmp, descripcioTmp);

                    derecho.idPestana = frm.IdPestanaSeleccionada;
                    derecho.indice = frm.IdIndiceSeleccionada;
                    // Asked inside the loop after the previous row was written, so each moved
                    // row's order is computed against the state left by the rows before it.
                    derecho.orden = ServicioDerechos.siguienteOrden(instancia, numEmpresa, derecho.indice);

                    ServicioDerechos.actualizarDerecho(instancia, numEmpresa, indiceTmp, ordenTmp, descripcioTmp, derecho);
                }
                refrescarTabla();
            }
        }

        /// <summary>
        /// Asks for confirmation only for Articulos when the ConfirmarSelArticulos setting is on.
        /// Every other case returns true straight away.
        /// </summary>
        private bool ConfirmarSeleccion()
        {
            if (confirmarSeleccion && TipoItem == TipoPredefinido.Articulos)
                return MessageBoxHelper.Confirm("¿Seleccionar el artículo?");

            return true;
        }

        #endregion

        /// <summary>
        /// Optionally edits first, then closes with OK once confirmed. When the user declines,
        /// nothing is set and the dialog stays open, because inicializar cleared the button's
        /// DialogResult in that mode.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (modificarAlSeleccionar) btnModificar_Click(sender, e);
            if (ConfirmarSeleccion())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Sets Cancel explicitly, so the result is Cancel even when the button was reached through
        /// the CancelButton key.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #region "Opciones"

        #region "Opción Alta"

        /// <summary>
        /// Opens the add form for the current type. The forced positional index preselects the
        /// group. Honorarios also get the Tag-based id, or null on "Todas". After OK, the grid is
        /// reloaded and, for Honorarios and Gastos, the new row is reselected by its key values.
        /// Articulos have no case, so nothing happens for them.
        /// </summary>
        private void btnAlta_Click(object sender, EventArgs e)
        {
            int idPestanaSel = IndicePestanaSeleccionada(true);

            switch (TipoItem)
            {
                case TipoPredefinido.Honorarios:
                    #region derechos

                    int? indPestana = IndicePestanaSeleccionada(false);
                    // For example, with "Todas" selected the unforced index is 0, which becomes
                    // null so that the add form starts without a fixed group.
                    if (_pestañaTodos && indPestana == 0) indPestana = null;

                    using (frmAltaHonorarioPredefinido frm = new frmAltaHonorarioPredefinido(instancia, numEmpresa, null, true, idPestanaSel, indPestana))
                    {
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            // Indice, orden and descripcion together identify a honorario, so all
                            // three are needed for SeleccionarFila to find the new row after the
                            // reload.
                            Dictionary<string, object> filaSel = new Dictionary<string, object>();
                            var derecho = frm.Derecho;

                            refrescarTabla();

                            filaSel.Add("indice", derecho.indice);
                            filaSel.Add("orden", derecho.orden);
                            filaSel.Add("descripcion", derecho.descripcion);
                            dgvPredefinidas.SeleccionarFila(filaSel);
                        }
                    }
                    #endregion
                    break;
                case TipoPredefinido.Suplido:
                    #region suplidos
                    frmSuplidosPredefinidos frmSuplidosPred = new frmSuplidosPredefinidos(instancia, numEmpresa, null, true);

                    if (frmSuplidosPred.ShowDialog() == DialogResult.OK)
                    {
                        refrescarTabla();
                    }

                    #endregion
                    break;
                case TipoPredefinido.Conceptos:
                    #region conceptosOportunidad
                    // _tipoPredefinido is non-null here once CargarCategorias has run for
                    // Conceptos, because of the ConceptosOpor1 fallback there.
                    frmAltaConceptosOportunidad frmOport = new frmAltaConceptosOportunidad(instancia, numEmpresa, idPestanaSel, (int)_tipoPredefinido, TipoItem);

                    if (frmOport.ShowDialog() == DialogResult.OK)
                    {
                        refrescarTabla();
                    }
                    #endregion
                    break;
                case TipoPredefinido.Productos:
                    #region productos
                    // Products get the positional group index, matching the indice column they are
                    // filtered on.
                    frmAltaOportunidadPredefinida frmProductos = new frmAltaOportunidadPredefinida(contexto, idPestanaSel, _tipoOpor);

                    if (frmProductos.ShowDialog() == DialogResult.OK)
                    {
                        refrescarTabla();
                    }
                    #endregion
                    break;
                case TipoPredefinido.Gastos:
                    #region gastospred

                    // Expenses reuse the honorario add form through a different constructor that
                    // takes the group index and a null expense for a new record.
                    using (frmAltaHonorarioPredefinido frm = new frmAltaHonorarioPredefinido(instancia, numEmpresa, idPestanaSel, null))
                    {
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            Dictionary<string, object> filaSel = new Dictionary<string, object>();
                            var gstpred = frm.GastoPred;

                            refrescarTabla();

                            // Expenses are reselected by orden and descripcion only.
                            filaSel.Add("orden", gstpred.orden);
                            filaSel.Add("descripcion", gstpred.descripcion);
                            dgvPredefinidas.SeleccionarFila(filaSel);
                        }
                    }
                    #endregion
                    break;
            }
        }
        #endregion

        #region "Opción Baja"
        /// <summary>
        /// The confirmation is asked before the selection is checked, so with nothing selected the
        /// user confirms and then sees NoElementoSeleccionado. Each cast matches the entity type
        /// that GetItemByDataRow builds for that TipoItem, and a null passes through the cast
        /// unchanged. Articulos have no case.
        /// </summary>
        private void btnBaja_Click(object sender, EventArgs e)
        {
            if (!MessageBoxHelper.Confirm("¿Deseas eliminar el registro seleccionado?")) return;

            switch (TipoItem)
            {
                case TipoPredefinido.Honorarios:
                    derechos der = (derechos)ItemSeleccionado;
                    if (der != null)
                    {
                        Modelo.Factorias.Servicios.ServicioDerechos.eliminarDerecho(instancia, numEmpresa, der.indice, der.orden, der.descripcion);
                        refrescarTabla();
                    }
                    else NoElementoSeleccionado();

                    break;
                case TipoPredefinido.Suplido:
                    suplidos sup = (suplidos)ItemSeleccionado;
                    if (sup != null)
                    {
                        Modelo.Factorias.Servicios.ServicioSuplidos.eliminarSuplido(instancia, numEmpresa, sup.descripcion);
                        refrescarTabla();
                    }
                    else NoElementoSeleccionado();
                    break;
                case TipoPredefinido.Conceptos:
                    actuopor acopor = (actuopor)ItemSeleccionado;
                    if (acopor != null)
                    {
                        // The full composite key from the grid row is passed, so the row is
                        // removed only when Indice, Orden, Campo and Descripcion all match.
                        Modelo.Factorias.Servicios.ServicioOportunidades.eliminarConceptosPredefinidos(instancia, numEmpresa, acopor.Indice, acopor.Orden, acopor.Campo, acopor.Descripcion);
                        refrescarTabla();
                    }
                    else NoElementoSeleccionado();
                    break;
                case TipoPredefinido.Productos:
                    productos prod = (productos)ItemSeleccionado;
                    if (prod != null)
                    {
                        Modelo.Factorias.Servicios.ServicioProductos.eliminarOportunidad(instancia, numEmpresa, prod.icodproducto);
                        refrescarTabla();
                    }
                    else NoElementoSeleccionado();
                    break;
                case TipoPredefinido.Gastos:
                    gastospred gasto = (gastospred)ItemSeleccionado;
                    if (gasto != null)
                    {
                        Modelo.Factorias.Servicios.ServicioFacturacionRecibida.eliminarGastospred(instancia, numEmpresa, gasto.id);
                        refrescarTabla();
                    }
                    else NoElementoSeleccionado();
                    break;
            }
        }
        #endregion

        #region "Opción Modificación"
        /// <summary>
        /// Opens the edit form for the selected item. Before reloading, it remembers the current
        /// row index so that SeleccionarFilaConcreta can select the same position in the refreshed
        /// grid.
        /// </summary>
        private void btnModificar_Click(object sender, EventArgs e)
        {
            int idPestanaSel = IndicePestanaSeleccionada(true);
            int filaSeleccionada = 0;

            switch (TipoItem)
            {
                case TipoPredefinido.Honorarios:
                    #region derechos
                    int? indPestana = IndicePestanaSeleccionada(false);
                    derechos derecho = (derechos)ItemSeleccionado;

                    if (derecho != null)
                    {
                        // On "Todas" the edit form receives the record's own tab, so the group
                        // list starts at the group the honorario belongs to.
                        if (_pestañaTodos && indPestana == 0) indPestana = derecho.idPestana;

                        using (frmAltaHonorarioPredefinido frm = new frmAltaHonorarioPredefinido(instancia, numEmpresa, derecho, false, idPestanaSel, indPestana))
                        {
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                // Read before refrescarTabla, because the reload rebinds the grid
                                // and resets its current cell.
                                filaSeleccionada = dgvPredefinidas.CurrentCell.RowIndex;
                                refrescarTabla();
                            }
                        }
                    }
                    else NoElementoSeleccionado();
                    break;
                #endregion
                case TipoPredefinido.Suplido:
                    #region suplidos

                    suplidos suplido = (suplidos)ItemSeleccionado;
                    if (suplido != null)
                    {
                        frmSuplidosPredefinidos frmSuplidosPred = new frmSuplidosPredefinidos(instancia, numEmpresa, suplido, false);

                        if (frmSuplidosPred.ShowDialog() == DialogResult.OK)
                        {
                            filaSeleccionada = dgvPredefinidas.CurrentCell.RowIndex;
                            refrescarTabla();
                        }
                    }
                    else NoElementoSeleccionado();
                    #endregion
                    break;
                case TipoPredefinido.Productos:
                    #region productos
                    productos producto = (productos)ItemSeleccionado;
                    if (producto != null)
                    {
                        frmAltaOportunidadPredefinida frmProductos = new frmAltaOportunidadPredefinida(contexto, producto, _tipoOpor);
                        if (frmProductos.ShowDialog() == DialogResult.OK)
                        {
                            filaSeleccionada = dgvPredefinidas.CurrentCell.RowIndex;
                            refrescarTabla();
                        }
                    }
                    else NoElementoSeleccionado();
                    #endregion
                    break;
                case TipoPredefinido.Gastos:
                    #region gastospred
                    gastospred gstpred = (gastospred)ItemSeleccionado;

                    if (gstpred != null)
                    {
                        using (frmAltaHonorarioPredefinido frm = new frmAltaHonorarioPredefinido(instancia, numEmpresa, idPestanaSel, gstpred))
                        {
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                filaSeleccionada = dgvPredefinidas.CurrentCell.RowIndex;
                                refrescarTabla();
                            }
                        }
                    }
                    else NoElementoSeleccionado();
                    break;
                    #endregion
            }

            dgvPredefinidas.SeleccionarFilaConcreta(filaSeleccionada);
        }
        #endregion

        #region Opciones Grupos
        /// <summary>
        /// Right-click on the tab strip opens the group menu. The condition reduces to TipoItem
        /// being Productos, Conceptos or Honorarios; for example, Gastos gives !(true &amp;&amp;
        /// true) || false, which is false.
        /// </summary>
        private void tabCategorias_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (!(TipoItem != TipoPredefinido.Productos && TipoItem != TipoPredefinido.Conceptos) || TipoItem == TipoPredefinido.Honorarios) menuGestionGrupos.Show(tabCategorias, e.Location);
            }
        }

        /// <summary>
        /// Asks for a name. Concept and honorario groups become pestanasPredefinidas records, and
        /// product groups are appended as a line to the file named for the opportunity type. The
        /// tabs are then rebuilt with forced reload and the last tab is selected.
        /// </summary>
        private void mnuCrearGrupo_Click(object sender, EventArgs e)
        {
            frmNombreGrupo frmTemp = new frmNombreGrupo("Crear Grupo");

            if (frmTemp.ShowDialog() == DialogResult.OK)
            {
                if (TipoItem == TipoPredefinido.Conceptos || TipoItem == TipoPredefinido.Honorarios)
                {
                    // Uses the cached predefined type when present and otherwise resolves it from
                    // _campoConcepto. .Value throws InvalidOperationException if that still gives
                    // null.
                    CrearPestañaPredefinida(frmTemp.Nombre, (_tipoPredefinido ?? Modelo.Factorias.Servicios.ServicioOportunidades.ObtenerTipoPredefinido(this._campoConcepto).Value));
                }
                else
                {
                    Modelo.Configuracion.Parametr.anhadirLineaAFichero(instancia, Modelo.Factorias.Servicios.ServicioProductos.obtenerNombreFichero(_tipoOpor), frmTemp.Nombre);
                }

                CargarCategorias(true);
                tabCategorias.SelectedTabPageIndex = tabCategorias.TabPages.Count() - 1;
            }
        }

        /// <summary>
        /// Deletes the selected group, ignoring "Todas". Record-based groups must pass
        /// sePuedeEliminarPestanaPredefinida, whose message is shown on refusal, and honorario
        /// groups must also be empty. File-based product groups are removed only when they hold no
        /// products: later indices are shifted down and the line at that position is removed. For
        /// example, with "Todas" on tab 3, index 2 is used.
        /// </summary>
        private void mnuEliminarGrupo_Click(object sender, EventArgs e)
        {
            if (tabCategorias.SelectedTabPage.Text == "Todas") return;

            int indice = 0;

            if (TipoItem == TipoPredefinido.Conceptos || TipoItem == TipoPredefinido.Honorarios)
            {
                int idPestanaPred = (int)tabCategorias.SelectedTabPage.Tag;
                string msgError = "";

                if (Modelo.Factorias.Servicios.ServicioPredefinidos.sePuedeEliminarPestanaPredefinida(instancia, numEmpresa, idPestanaPred, out msgError))
                {
                    if (TipoItem == TipoPredefinido.Honorarios)
                    {
                        DataTable derechos = Modelo.Factorias.Servicios.ServicioDerechos.obtenerDerechosPorPestaña(instancia, numEmpresa, idPestanaPred);
                        if (derechos.Rows.Count > 0)
                        {
                            MessageBoxHelper.ShowInfo("Debes eliminar todos los predefinidos antes de poder eliminar el grupo.");
                            return;
                        }
                    }

                    Modelo.Factorias.Servicios.ServicioPredefinidos.eliminarPestanaspredefinidas(instancia, numEmpresa, idPestanaPred);

                    // Taken before CargarCategorias rebuilds the tabs, so it is still the position
                    // of the group just deleted, which ActualizarDesdeIndice receives.
                    int indiceSeleccionado = IndicePestanaSeleccionada(true);

                    if (TipoItem == TipoPredefinido.Honorarios) Modelo.Factorias.Servicios.ServicioDerechos.ActualizarDesdeIndice(instancia, numEmpresa, indiceSeleccionado);
                    CargarCategorias(true);
                    CargarPredefinidas(true);
                }
                else MessageBoxHelper.ShowInfo(msgError);
            }
            else
            {
                indice = _pestañaTodos ? tabCategorias.SelectedTabPageIndex - 1 : tabCategorias.SelectedTabPageIndex;
                if (Modelo.Factorias.Servicios.ServicioProductos.obtenerProductos(instancia, numEmpresa, indice, (int)_tipoOpor).Rows.Count == 0)
                {
                    Modelo.Factorias.Servicios.ServicioProductos.ReducirIndiceProductos(instancia, numEmpresa, indice, (int)_tipoOpor);
                    Modelo.Configuracion.Parametr.EliminarLineaFichero(instancia, Modelo.Factorias.Servicios.ServicioProductos.obtenerNombreFichero(_tipoOpor), indice);
                    CargarCategorias(true);
                    CargarPredefinidas(true);
                }
                else
                {
                    MessageBox.Show("Este grupo contiene elementos. Debes eliminarlos antes de eliminar el grupo.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
        }

        private void mnuCambiarNombre_Click(object sender, EventArgs e)
        {
            if (tabCategorias.SelectedTabPage.Text == "Todas") return;

            string nombreActual = tabCategorias.SelectedTabPage.Text;
            int indice = _pestañaTodos ? tabCategorias.SelectedTabPageIndex - 1 : tabCategorias.SelectedTabPageIndex;

            frmNombreGrupo frmTemp = new frmNombreGrupo("Modificar Grupo", nombreActual);
            if (frmTemp.ShowDialog() == DialogResult.OK)
            {
                if (TipoItem == TipoPredefinido.Conceptos || TipoItem == TipoPredefinido.Honorarios)
                {
                    int idPestanaPred = (int)tabCategorias.SelectedTabPage.Tag;
                    Modelo.Entidades.pestanasPredefinidas entPestanaPredef = Modelo.Factorias.Servicios.ServicioPredefinidos.buscarPestanaspredefinidas(instancia, numEmpresa, idPestanaPred);

                    if (entPestanaPredef != null)
                    {
                        entPestanaPredef.nombre = frmTemp.Nombre;
                        Modelo.Factorias.Servicios.ServicioPredefinidos.actualizarPestanaspredefinidas(instancia, numEmpresa, entPestanaPredef);
                    }
                }
                else
                {
                    string fichero = Modelo.Factorias.Servicios.ServicioProductos.obtenerNombreFichero(_tipoOpor);
                    List<string> lineas = Modelo.Configuracion.Parametr.obtenerContenidoFichero(instancia, fichero, false, false);
                    // The tab position is used as the line number, so the tab order and the file's
                    // line order must match for the right group to be renamed.
                    lineas[indice] = frmTemp.Nombre;
                    Modelo.Configuracion.Parametr.escribirContenidoFichero(instancia, fichero, lineas, true, true);
                }
                CargarCategorias(true);
                tabCategorias.SelectedTabPageIndex = _pestañaTodos ? ++indice : indice; ;

            }
        }



        #endregion

        /// <summary>
        /// Every change in the filter panel re-filters the cached _datos without going back to the
        /// service.
        /// </summary>
        private void pnlFiltro_FiltroCambiado(object sender, FiltroEventArgs args)
        {
            filtrarTabla();
        }

        /// <summary>
        /// Right-click on the grid opens the Alta, Baja and Modificar menu at the mouse pointer's
        /// screen position, for every type except Articulos.
        /// </summary>
        private void dgvPredefinidas_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && TipoItem != TipoPredefinido.Articulos)
                menuHonorarios.Show(Cursor.Position);
        }

        /// <summary>
        /// Selects the row at indice and scrolls it to the top. Negative indices and indices past
        /// the last row are ignored.
        /// </summary>
        private void SeleccionarFila(int indice)
        {
            if (indice >= 0)
            {
                if (dgvPredefinidas.Rows.Count > indice)
                {
                    dgvPredefinidas.Rows[indice].Selected = true;
                    dgvPredefinidas.FirstDisplayedScrollingRowIndex = indice;
                }
            }
        }

        /// <summary>
        /// Bulk price update for honorarios. In Simple mode it uses the selected rows, otherwise
        /// every grid row. After a backup warning, it asks for an amount or a percentage and
        /// proceeds only if one is above zero, which leaves nothing changed when that dialog is
        /// cancelled. Each row is re-fetched by its composite key and updated, and the number that
        /// succeeded is reported against the total, for example "3 of 5".
        /// </summary>
        private void mnuActualizarImportes_Click(object sender, EventArgs e)
        {
            int Count = dgvPredefinidas.TipoSeleccion == GarraNix.ETipoSeleccion.Simple ? dgvPredefinidas.SelectedRows.Count : dgvPredefinidas.Rows.Count;
            int contActualizados = 0;
            decimal valor = 0;
            decimal porcentaje = 0;

            // Stops before any prompt when there is nothing to update.
            if (Count == 0) return;

            if (MessageBoxHelper.ShowQuestion("REALICE UNA COPIA DE SEGURIDAD DE LA EMPRESA ANTES DE USAR ESTA OPCIÓN." + "Va a actualizar " + Count + "." + Environment.NewLine + Environment.NewLine + "¿Desea Continuar?") != DialogResult.Yes) return;

            if (!(Count < 1))
            {
                //solicitar importe o porcentaje aumento;
                frmActualizarImportesPrevisiones frmTemp = new frmActualizarImportesPrevisiones(false);

                if (frmTemp.ShowDialog() == DialogResult.OK)
                {
                    valor = frmTemp.Valor;
                    porcentaje = frmTemp.Porcentaje;
                }

                // Both values default to 0 and stay 0 when the input dialog is not accepted, so
                // this check also covers cancellation.
                if (valor > 0 || porcentaje > 0)
                {
                    if (dgvPredefinidas.TipoSeleccion != GarraNix.ETipoSeleccion.Simple)
                    {
                        foreach (DataGridViewRow row in dgvPredefinidas.Rows)
                        {
                            DataRow r = ((DataRowView)row.DataBoundItem).Row;
                            switch (TipoItem)
                            {
                                case TipoPredefinido.Honorarios:
                                    derechos derecho;
                                    int indiceTmp = r.Table.Columns.Contains("Indice") ? Convert.ToInt32(r["Indice"]) : -1;
                                    int ordenTmp = r.Table.Columns.Contains("Orden") ? Convert.ToInt32(r["Orden"]) : -1;
                                    string descripcioTmp = r.Table.Columns.Contains("Descripcion") ? Convert.ToString(r["Descripcion"]) : string.Empty;

                                    derecho = Modelo.Factorias.Servicios.ServicioDerechos.buscarDerecho(instancia, numEmpresa, indiceTmp, ordenTmp, descripcioTmp);
                                    if (ActualizarImporteServicioHonorario(derecho, valor, porcentaje))
                                    {
                                        contActualizados++;
                                    }
                                    break;
                            }
                        }
                    }
                    else
                    {
                        foreach (DataGridViewRow row in dgvPredefinidas.SelectedRows)
                        {
                            DataRow r = ((DataRowView)row.DataBoundItem).Row;
                            switch (TipoItem)
                            {
                                case TipoPredefinido.Honorarios:
                                    derechos derecho;
                                    int indiceTmp = r.Table.Columns.Contains("Indice") ? Convert.ToInt32(r["Indice"]) : -1;
                                    int ordenTmp = r.Table.Columns.Contains("Orden") ? Convert.ToInt32(r["Orden"]) : -1;
                                    string descripcioTmp = r.Table.Columns.Contains("Descripcion") ? Convert.ToString(r["Descripcion"]) : string.Empty;

                                    derecho = Modelo.Factorias.Servicios.ServicioDerechos.buscarDerecho(instancia, numEmpresa, indiceTmp, ordenTmp, descripcioTmp);
                                    if (ActualizarImporteServicioHonorario(derecho, valor, porcentaje))
                                    {
                                        contActualizados++;
                                    }
                                    break;
                            }
                        }
                    }
                    MessageBoxHelper.ShowInfo(String.Format("Se han actualizado {0} elementos de un total de {1}", contActualizados, Count));
                    // Forces a fetch so that the grid shows the new amounts written by the
                    // service.
                    CargarPredefinidas(true);
                }
            }
        }

        /// <summary>
        /// Returns false for a null honorario, so rows whose record was not found count as not
        /// updated in the summary message.
        /// </summary>
        public bool ActualizarImporteServicioHonorario(derechos derecho, decimal valor, decimal porcentaje)
        {
            if (derecho != null) return Modelo.Factorias.Servicios.ServicioDerechos.ActualizarImporteDerecho(instancia, numEmpresa, derecho, valor, porcentaje);

            return false;
        }

        private void mnuTraspasarRegistro_Click(object sender, EventArgs e)
        {
            TraspasarRegistro();
        }

        /// <summary>
        /// Exports to Excel. Honorarios, Suplidos and Gastos export their full service tables, not
        /// the grid's filtered view. Products of type Solicitudes export the grid itself, passing
        /// whether it is in Simple selection mode and the mnsel column name.
        /// </summary>
        private void mnuExcel_Click(object sender, EventArgs e)
        {
            if (TipoItem == TipoPredefinido.Honorarios && tabCategorias.SelectedTabPageIndex >= 0)
            {
                DataTable derechos = Modelo.Factorias.Servicios.ServicioDerechos.obtenerTodosLosDerechos(instancia, numEmpresa);
                Modelo.Auxiliar.ExportadorExcel.Exportar(derechos);
            }
            else if (TipoItem == TipoPredefinido.Suplido)
            {
                DataTable suplidos = Modelo.Factorias.Servicios.ServicioSuplidos.obtenerSuplidos(instancia, numEmpresa);
                Modelo.Auxiliar.ExportadorExcel.Exportar(suplidos);
            }
            else if (TipoItem == TipoPredefinido.Productos && _tipoOpor == TipoOportunidad.Solicitudes)
            {
                Modelo.Auxiliar.ExportadorExcel.Exportar(dgvPredefinidas, dgvPredefinidas.TipoSeleccion == GarraNix.ETipoSeleccion.Simple, false, "mnsel");
            }
            else if (TipoItem == TipoPredefinido.Gastos && tabCategorias.SelectedTabPageIndex >= 0)
            {
                DataTable gastospred = Modelo.Factorias.Servicios.ServicioFacturacionRecibida.obtenerTodosGastospred(instancia, numEmpresa);
                Modelo.Auxiliar.ExportadorExcel.Exportar(gastospred);
            }
        }

        /// <summary>
        /// Looks up a caption in the field-label table: the first row whose "campo" matches
        /// ignoring case under the current culture. It returns that row's "etiqueta", or
        /// valorPorDefecto when no row matches or the label is null. For example, no "subcapitulo"
        /// row gives "Subcapítulo".
        /// </summary>
        private string BuscarEtiqueta(string campo, string valorPorDefecto)
        {
            var row = CacheEtiexcel
                .AsEnumerable()
                .FirstOrDefault(x => string.Equals(x.Field<string>("campo"), campo, StringComparison.CurrentCultureIgnoreCase));

            string etiqueta = row?.Field<string>("etiqueta");

            if (etiqueta is null)
            {
                etiqueta = valorPorDefecto;
            }

            return etiqueta;
        }

        #endregion
    }
}
