/*
 * Shows a pivot grid above a chart and hands data loading, value display and chart binding to a
 * GestorDashboard built in the constructor. CargarDatos must run before almost anything else: it
 * stores the ContextoGestor that the id properties read, fills the grid and chart, and restores
 * the saved collapsed state from the registry. Moving fields, clicking values or headers to sort
 * by summary, changing the chart type and toggling point labels are each saved to a
 * gestordashboard record through ServicioGestorConsultas, which is created when none exists for
 * the current consulta and group. ImprimirDashboard exports the grid, and optionally the chart, to
 * PDF, XLS or RTF.
 */
using Comun.Gestor;
using Comun.Gestor.Auxiliar;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPivotGrid.Data;
using DevExpress.XtraPivotGrid.ViewInfo;
using Modelo.Entidades;
using Modelo.Gestor;
using Modelo.Utilidades;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Modelo.Logs;
using Modelo.Factorias;
using Modelo.Configuracion;
using System.IO;

namespace Comun.DashboardIndicadores
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlDashboardIndicadores : UserControl
    {
        /// <summary>
        /// Registry key for the collapsed state of the pivot grid; each group's state is stored
        /// under a value named after IdGrupoActual.
        /// </summary>
        private const string claveRegistro = "GestorConsultas\\EstadoDashboard";

        /// <summary>
        /// Assigned only by CargarDatos. Until then the ContextoGestor property throws, so
        /// IdGestor, IdGrupoActual, IdConsultaActual and Gestor cannot be read before the first
        /// load.
        /// </summary>
        private ContextoGestor _contextoGestor = null;
        private string tabName;
        /// <summary>
        /// Created in the constructor from the pivot grid and placed in pnlGrafico. The same
        /// instance is shared with GestorDashboard and used as the chart link when printing.
        /// </summary>
        private ChartControl chartControl;
        private readonly PrintingSystem printingSystem1;
        private readonly GestorDashboard _gestorDashboard;
        private bool _mostrarPanelesInfo = true;
        /// <summary>
        /// Caches the last auto-expand decision together with idgrupoactual, so SetAutoExpandPanel
        /// recomputes it only when the group changes; both stay null until the first call.
        /// </summary>
        private bool? colapsarPaneles = null;
        private int? idgrupoactual = null;
        /// <summary>
        /// Set true at the end of CargarDatos; the Load handler hides the split container while it
        /// is still false.
        /// </summary>
        private bool _inicializado = false;
        /// <summary>
        /// The handler gets the current table and the flag, and returns whether a configuration was
        /// applied; ConfigurarCampos uses that result to decide whether to reload the data.
        /// </summary>
        public delegate Boolean CargarCamposHandler(DataTable tabla, Boolean desdeDesgloseDash);
        public event CargarCamposHandler OnConfigurarCampos;

        ContextoGestor ContextoGestor
        {
            get
            {
                // Guards every member that needs the ids of the gestor, group or consulta.
                if (this._contextoGestor == null)
                    throw new Exception("Error al cargar datos de Dashboard/Indicadores.");
                return this._contextoGestor;
            }
        }

        private string _instancia => AppContext.AppContext.instancia;
        private int _numEmpresa => AppContext.AppContext.numEmpresa;
        public int IdGestor => this.ContextoGestor.IdGestor;
        public int IdGrupoActual => this.ContextoGestor.IdGrupoActual;
        public int IdConsultaActual => this.ContextoGestor.IdConsultaActual;
        public int CodUsu => AppContext.AppContext.Codusu;
        GestorContextoSinCache Gestor => this.ContextoGestor.Gestor;
        /// <summary>
        /// This is the table that ConfigurarCampos passes to OnConfigurarCampos subscribers and
        /// reloads from afterwards.
        /// </summary>
        private DataTable Tabla => _gestorDashboard.Tabla;
        public PivotGridControl PivotGridControl => pivotGridControl1;

        [DefaultValue(true)]
        public bool MostrarPanelesInfo
        {
            get { return this._mostrarPanelesInfo; }
            set
            {
                // Both green caption strips, over the grid and over the chart, are shown or hidden
                // together.
                this.panel2.Visible = this.panel3.Visible = value;
                this._mostrarPanelesInfo = value;
            }
        }

        /// <summary>
        /// Written by GuardarEstado as "SortOrder,id,kind", for example "Descending,12,indicador"
        /// or "Ascending,4,columna"; it is empty when no summary sort was found.
        /// </summary>
        public string ordenindicadores { get; private set; }

        public GestorDashboard.TipoVista Tipo
        {
            get { return _gestorDashboard.Tipo; }
            set { _gestorDashboard.Tipo = value; }
        }

        public ViewType VistaGrafico
        {
            get { return _gestorDashboard.VistaGrafico; }
            set { _gestorDashboard.VistaGrafico = value; }
        }

        /// <summary>
        /// InitializeComponent must run first, because CrearControlGraficos needs
        /// pivotGridControl1. GestorDashboard receives the grid, the chart and the label checkbox,
        /// and its handlers then format field values and cell values.
        /// </summary>
        public pnlDashboardIndicadores()
        {
            InitializeComponent();
            printingSystem1 = new PrintingSystem();
            chartControl = GestorDashboard.CrearControlGraficos(this.pivotGridControl1);
            this.pnlGrafico.Controls.Add(this.chartControl);
           
            _gestorDashboard = new GestorDashboard(pivotGridControl1, chartControl, checkShowPointLabels);
            this.pivotGridControl1.FieldValueDisplayText += this._gestorDashboard.pivotGridControl1_FieldValueDisplayText;
            this.pivotGridControl1.CustomCellValue += this._gestorDashboard.pivotGridControl1_CustomCellValue;
        }

        /// <summary>
        /// Clicking a column value sorts the row fields and clicking a row value sorts the column
        /// fields.
        /// </summary>
        private PivotArea GetOtherArea(bool isColumn)
        {
            return isColumn ? PivotArea.RowArea : PivotArea.ColumnArea;
        }

        /// <summary>
        /// Returns the sort order shared by every field sorted by the summary of this item's data
        /// field. It returns null when the item is not on the last field level, when no field is
        /// sorted that way, or when those fields disagree. For example, two matching pairs that are
        /// both Ascending give Ascending, while one Ascending and one Descending give null.
        /// </summary>
        private PivotSortOrder? GetSummarySortOrder(PivotFieldValueItem valueItem)
        {
            if (!valueItem.IsLastFieldLevel) return null;
            var sbcFields = valueItem.SortedBySummaryFields;
            if (sbcFields == null) return null;
            PivotSortOrder? sbcOrder = null;
            foreach (PivotGridFieldPair pair in sbcFields)
            {
                if (pair.DataFieldItem != valueItem.DataField)
                    continue;

                if (sbcOrder.HasValue && (sbcOrder.Value != pair.FieldItem.SortOrder))
                {
                    sbcOrder = null;
                    break;
                }

                sbcOrder = pair.FieldItem.SortOrder;
            }
            return sbcOrder;
        }

        /// <summary>
        /// The stored string is turned back into bytes with Encoding.Default, which matches how
        /// GuardarEstadoDesplegable wrote it. Empty values and strings containing either of the two
        /// listed characters are skipped, and the grid keeps its current state.
        /// </summary>
        private void CargarEstadoDesplegable()
        {
            string cadenaRecuperada = Registro.leerClave(claveRegistro, IdGrupoActual.ToString());

            if (!string.IsNullOrEmpty(cadenaRecuperada) && !cadenaRecuperada.Contains("û") && !cadenaRecuperada.Contains("ÿ"))
            {
                using (MemoryStream ms = new MemoryStream(Encoding.Default.GetBytes(cadenaRecuperada)))
                {
                    this.PivotGridControl.LoadCollapsedStateFromStream(ms);
                };
            }
        }

        /// <summary>
        /// The collapsed state is binary, so it is converted to a string with Encoding.Default
        /// before it is written to the registry. CargarEstadoDesplegable must decode it with the
        /// same encoding.
        /// </summary>
        public void GuardarEstadoDesplegable()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                this.PivotGridControl.SaveCollapsedStateToStream(ms);
                string cadenaRecuperada = Encoding.Default.GetString(ms.ToArray());
                
                Registro.modificarClave(claveRegistro, IdGrupoActual.ToString(),cadenaRecuperada);
            }
        }

        /// <summary>
        /// The FieldAreaChanged handler is detached while the dashboard is filled, so fields placed
        /// by the load do not trigger GuardarEstado and overwrite the stored layout; it is attached
        /// again afterwards. The collapsed state is restored last, once the final fields exist.
        /// </summary>
        public void CargarDatos(ContextoGestor contexto, DataTable tabla, List<gestorresumen> resumenes = null, 
            Boolean forzarRecarga = false, grupogestor grupoActual = null,
            Boolean esCuadroMando = false)
        {
            this._contextoGestor = contexto;
            this.AsociarEventosCambios(false);
            _gestorDashboard.InicializarDashboard(AppContext.AppContext.ContextoUsu, IdGestor, IdGrupoActual, CodUsu,
                IdConsultaActual, grupoActual);
            _gestorDashboard.CargarDatos(tabla, resumenes, forzarRecarga, esCuadroMando);

            // tabName becomes the title on the first page of an export; if the consulta is not
            // found, the previous name is kept.
            var consulta = Gestor.BuscarConsulta(IdConsultaActual, CodUsu);
            if (consulta != null)
                tabName = consulta.nombre;


            this.AsociarEventosCambios(true);
            this.pivotGridControl1.BestFit();

            this.SetAutoExpandPanel(grupoActual);
            this.InicializaDatosGrafico();

            this.CargarEstadoDesplegable();
            _inicializado = true;
        }

        /// <summary>
        /// With no group, idgrupoactual becomes -1, which is not in the list, so groups auto-expand
        /// by default. When the group is one of the listed ids, AutoExpandGroups is set to False.
        /// The same group keeps the cached decision.
        /// </summary>
        private void SetAutoExpandPanel(grupogestor grupoActual = null)
        {
            if (!this.colapsarPaneles.HasValue || this.idgrupoactual != grupoActual?.idgrupo)
            {
                this.idgrupoactual = grupoActual?.idgrupo ?? -1; 
                this.colapsarPaneles = (this.idgrupoactual == 89 || this.idgrupoactual == 90 ||
                                        this.idgrupoactual == 91 || this.idgrupoactual == 100 ||
                                        this.idgrupoactual == 103);
            }
            
            this.PivotGridControl.OptionsData.AutoExpandGroups =(this.colapsarPaneles.HasValue && this.colapsarPaneles.Value)
                    ? DevExpress.Utils.DefaultBoolean.False
                    : DevExpress.Utils.DefaultBoolean.Default;
        }

        /// <summary>
        /// Detaches and reattaches the FieldAreaChanged handler around the rebuild, as CargarDatos
        /// does, so the rebuild itself is not saved as a user change. The call without a group
        /// resets the auto-expand cache to -1.
        /// </summary>
        public void InicializarGrid(Boolean forzarRecarga)
        {
            this.SetAutoExpandPanel();
            this.AsociarEventosCambios(false);
            _gestorDashboard.InicializarGrid(forzarRecarga, false);
            this.AsociarEventosCambios(true);
            this.pivotGridControl1.BestFit();
        }

        /// <summary>
        /// Guards against running again inside itself: GuardarEstado is called from
        /// FieldAreaChanged and from the click handlers, and a nested call returns at once.
        /// </summary>
        bool _guardandoDatos = false;
        /// <summary>
        /// Sorts the fields of each area by AreaIndex and saves each group as a list of ids, each
        /// prefixed with "|". For example, row fields with idcolumna 4 then 7 give columnas "|4|7".
        /// Row fields go to columnas; data fields go to indicadores (gestorresumen) or
        /// columnasIndicador (gestorcolumna); column-area fields go to dragcolumnas. The sort order
        /// is recorded only when tipoCampo says which kind was sorted.
        /// </summary>
        public void GuardarEstado(string tipoCampo = null)
        {
            if (_guardandoDatos) return;
            _guardandoDatos = true;
            ordenindicadores = "";
            var dashboard = ServicioGestorConsultas.buscarDashboard(_instancia, IdConsultaActual, IdGrupoActual);
            StringBuilder sbIndicador = new StringBuilder();
            StringBuilder sbColumnasindicador = new StringBuilder();
            StringBuilder sbColumnas = new StringBuilder();
            StringBuilder sbColumnasdrag = new StringBuilder();
            List<PivotGridField> filasDrag = new List<PivotGridField>();
            List<PivotGridField> columnasDrag = new List<PivotGridField>();
            List<PivotGridField> indicadoresDrag = new List<PivotGridField>();

            foreach (PivotGridField pivotGridField in pivotGridControl1.Fields)
            {
                if (pivotGridField.Area == PivotArea.RowArea)
                    filasDrag.Add(pivotGridField);

                else if (pivotGridField.Area == PivotArea.DataArea && pivotGridField.Visible == true)
                {
                    if (pivotGridField.Visible)
                        columnasDrag.Add(pivotGridField);
                }
                else if (pivotGridField.Area == PivotArea.ColumnArea)
                    indicadoresDrag.Add(pivotGridField);
            }

            filasDrag = filasDrag.OrderBy(f => f.AreaIndex).ToList();
            columnasDrag = columnasDrag.OrderBy(f => f.AreaIndex).ToList();
            indicadoresDrag = indicadoresDrag.OrderBy(f => f.AreaIndex).ToList();



            foreach (PivotGridField pivotGridField in filasDrag)
            {
                if (pivotGridField.Tag != null && pivotGridField.Tag is gestorcolumna)
                {
                    gestorcolumna gestorColumna = (gestorcolumna)pivotGridField.Tag;

                    // For "indicador", a row field sorted by the summary of a gestorresumen
                    // records its own SortOrder and the id of that resumen. A later row field
                    // overwrites an earlier one.
                    if (!String.IsNullOrEmpty(tipoCampo) && tipoCampo == "indicador")
                    {
                        if (pivotGridField.SortBySummaryInfo.Field != null
                            && pivotGridField.SortBySummaryInfo.Field.Tag is gestorresumen)
                        {
                            gestorresumen resCampo = (gestorresumen)pivotGridField.SortBySummaryInfo.Field.Tag;
                            ordenindicadores = pivotGridField.SortOrder.ToString() + "," + resCampo.id;
                        }
                        if (!String.IsNullOrEmpty(ordenindicadores))
                            ordenindicadores = ordenindicadores + ",indicador";

                    }

                    sbColumnas.Append("|" + gestorColumna.idcolumna);
                }
            }


            foreach (PivotGridField pivotGridField in columnasDrag)
            {
                if (pivotGridField.Tag is gestorresumen)
                {
                    gestorresumen gestorResumen = (gestorresumen)pivotGridField.Tag;

                    // For "columna", a data field whose summary field carries a gestorcolumna
                    // records that column field's SortOrder. This matches the header click, which
                    // points every data field's summary field at the clicked header.
                    if (!String.IsNullOrEmpty(tipoCampo) && tipoCampo == "columna")
                    {
                        if (pivotGridField.SortBySummaryInfo.Field != null
                            && pivotGridField.SortBySummaryInfo.Field.Tag is gestorcolumna)
                        {
                            gestorcolumna resCampo = (gestorcolumna)pivotGridField.SortBySummaryInfo.Field.Tag;
                            ordenindicadores = pivotGridField.SortBySummaryInfo.Field.SortOrder.ToString() + "," + resCampo.idcolumna;
                        }
                        if (!String.IsNullOrEmpty(ordenindicadores))
                            ordenindicadores = ordenindicadores + ",columna";
                    }
                    sbIndicador.Append("|" + gestorResumen.id);
                }
                else if (pivotGridField.Tag is gestorcolumna)
                {
                    gestorcolumna Columna = (gestorcolumna)pivotGridField.Tag;
                    sbColumnasindicador.Append("|" + Columna.idcolumna);
                }

            }

            foreach (PivotGridField pivotGridField in indicadoresDrag)
            {
                if (pivotGridField.Tag != null && pivotGridField.Tag is gestorcolumna)
                {
                    gestorcolumna gestorColumna = (gestorcolumna)pivotGridField.Tag;
                    sbColumnasdrag.Append("|" + gestorColumna.idcolumna);
                }
            }
            // On an existing record, indicadoresOrden is replaced only when a new order was found,
            // so a plain layout save keeps the previous sort.
            if (dashboard != null)
            {
                dashboard.indicadores = sbIndicador.ToString();
                dashboard.columnasIndicador = sbColumnasindicador.ToString();
                dashboard.columnas = sbColumnas.ToString();
                dashboard.dragcolumnas = sbColumnasdrag.ToString();
                if (!String.IsNullOrEmpty(ordenindicadores))
                    dashboard.indicadoresOrden = ordenindicadores;

                dashboard.tipografico = GetTipoGrafico(dashboard);
                ServicioGestorConsultas.actualizarDashboard(_instancia, dashboard);

            }
            else
            {
                // A new record starts with labels off and no charted values.
                dashboard = new gestordashboard();
                dashboard.idconsulta = IdConsultaActual;
                dashboard.idgrupo = IdGrupoActual;
                dashboard.columnas = sbColumnas.ToString();
                dashboard.dragcolumnas = sbColumnasdrag.ToString();
                dashboard.veretiquetas = false;
                dashboard.indicadores = sbIndicador.ToString();
                dashboard.columnasIndicador = sbColumnasindicador.ToString();
                dashboard.valoresgraficados = "";
                dashboard.indicadoresOrden = ordenindicadores;
                dashboard.tipografico = GetTipoGrafico(dashboard);
                ServicioGestorConsultas.crearDashboard(_instancia, dashboard);
            }
            _guardandoDatos = false;

        }

        /// <summary>
        /// Returns null in the Indicadores1 view. Otherwise it returns the combo selection cast to
        /// int, or the stored value when nothing is selected; prefixing with "" turns a null
        /// selection into an empty string for the whitespace test.
        /// </summary>
        public int? GetTipoGrafico(gestordashboard dashboard)
        {
            int? tipografico = null;
            if (Tipo != GestorDashboard.TipoVista.Indicadores1)
            {
                if (!string.IsNullOrWhiteSpace("" + comboChartType.SelectedItem))
                    tipografico = (int)comboChartType.SelectedItem;
                else
                    tipografico = dashboard.tipografico;
            }

            return tipografico;
        }

        /// <summary>
        /// If the chart is forced off or both panels are showing, the view switches to SinGrafico.
        /// Otherwise everything is selected first and the Indicadores1 view is used. The dashboard
        /// view is reloaded in both cases.
        /// </summary>
        public void CambiarVisibilidadGrafico(bool forzarOcultar = false)
        {
            if (forzarOcultar || this.splitContainerControl1.PanelVisibility == SplitPanelVisibility.Both)
                this.Tipo = GestorDashboard.TipoVista.SinGrafico;
            else
            {
                this.SeleccionarTodo();
                this.Tipo = GestorDashboard.TipoVista.Indicadores1;
            }
            this.RecargarVistaDashBoard();
        }

        public Boolean ConfigurarCampos(Boolean desdeDesgloseDash = false)
        {
            // With no subscribers the result is false. The grid is always rebuilt, but a full
            // CargarDatos runs only when a handler reports it applied a change.
            var ejecutado = OnConfigurarCampos?.Invoke(Tabla, desdeDesgloseDash) ?? false;
            this.InicializarGrid(true);
            if (ejecutado)
                this.CargarDatos(this.ContextoGestor, Tabla);

            return ejecutado;
        }

        /// <summary>
        /// In the gestor module the idGrupo argument is ignored and the current group is used. The
        /// grid is rebuilt only when the configuration form closes with OK.
        /// </summary>
        public void ConfigurarIndicadores(int? idGrupo = null, int? idConsulta = null, int? idGestor = null,
                GestorContextoSinCache gestor = null)
        {
            int idConsulta2 = idConsulta ?? this.IdConsultaActual;
            int idGrupo2 = (!(this.ContextoGestor.esModulo(ModulosControl.gestor)) ? idGrupo ?? this.IdGrupoActual : this.IdGrupoActual);
            var ldsHelpActual = ServicioGestorConsultas.buscarDashboard(_instancia, idConsulta2, idGrupo2);

            using (frmConfigGestorResumen form = new frmConfigGestorResumen(_instancia,
                       idGestor ?? IdGestor, idConsulta2, idGrupo2, CodUsu, gestor ?? Gestor, ldsHelpActual))
            {
                if (form.ShowDialog() == DialogResult.OK)
                    InicializarGrid(true);
            }
        }

        /// <summary>
        /// A resumen is kept when it has a campo, a caseSql or an unbound expression and is
        /// visible. Visibility is asked of the gestor only when campoVisualizacion is not the empty
        /// string; otherwise it counts as visible.
        /// </summary>
        public List<gestorresumen> ObtenerIndicadores(int idGrupo, int idGestor, GestorContextoSinCache gestor)
        {

            var listaResumenes =
                ServicioGestorConsultas.obtenerListaResumenes(_instancia, idGestor, idGrupo, CodUsu);

            var listaSeleccionada = new List<gestorresumen>();
            foreach (var resumen in listaResumenes)
            {
                Boolean visible = true;

                if (resumen.campoVisualizacion != "")
                    visible = gestor.ObtenerVisibilidad(resumen.campoVisualizacion);

                if ( (!string.IsNullOrEmpty(resumen.campo) || !string.IsNullOrEmpty(resumen.caseSql) || !string.IsNullOrEmpty(resumen.expresionUnBound)) & visible)
                {
                    listaSeleccionada.Add(resumen);
                }
            }

            return listaSeleccionada;
        }

        private gestordashboard GetDashBoard(int idConsulta, int idGrupo)
        {
            var dashboard = ServicioGestorConsultas.buscarDashboard(_instancia, idConsulta, idGrupo);

            return dashboard;
        }

        /// <summary>
        /// Replaces the stored indicadores with the single id and no "|" prefix, for example "12",
        /// or with null when indicador is null. Nothing happens when no record exists.
        /// </summary>
        public void SetIndicador(int idGrupo, int idConsulta, gestorresumen indicador)
        {
            var dashboard = GetDashBoard(idConsulta, idGrupo);

            if (dashboard != null)
            {
                dashboard.indicadores = indicador?.id.ToString();
                ServicioGestorConsultas.actualizarDashboard(_instancia, dashboard);
                InicializarGrid(true);
            }
        }

        /// <summary>
        /// Only the first "|"-separated segment is parsed: "12|15" looks up resumen 12, while an
        /// empty or non-numeric first segment returns null.
        /// </summary>
        public gestorresumen ObtenerIndicador(int idGrupo, int idConsulta)
        {
            var dashboard = GetDashBoard(idConsulta, idGrupo);

            if (dashboard != null)
            {
                if (string.IsNullOrWhiteSpace(dashboard.indicadores))
                    return null;

                int idIndicador = -1;
                if (int.TryParse(dashboard.indicadores.Split('|')[0], out idIndicador))
                {
                    var resumen = ServicioGestorConsultas.buscarResumen(_instancia, idIndicador);
                    return resumen;
                }
            }

            return null;
        }

        /// <summary>
        /// The options dialog runs first, and Cancel aborts. Its format then sets the save dialog's
        /// extension and filter. The PDF filter set before the dialog stays in place when the
        /// format is PDF.
        /// </summary>
        public void ImprimirDashboard()
        {
            SaveFileDialog fDialog = new SaveFileDialog();
            fDialog.DefaultExt = "pdf";
            fDialog.Filter = "Archivos PDF|*.pdf";
            frmOpcionesImpresion opcionesImpresion = new frmOpcionesImpresion(false);
            if (opcionesImpresion.ShowDialog() == DialogResult.Cancel)
                return;

            if (opcionesImpresion.Formato == frmOpcionesImpresion.OpcionesImpresion.PDF)
            {
                fDialog.DefaultExt = "pdf";
                fDialog.Filter = "Archivos pdf|*.pdf";
            }

            if (opcionesImpresion.Formato == frmOpcionesImpresion.OpcionesImpresion.EXCEL)
            {
                fDialog.DefaultExt = "xls";
                fDialog.Filter = "Archivos xls|*.xls";
            }
            if (opcionesImpresion.Formato == frmOpcionesImpresion.OpcionesImpresion.WORD)
            {
                fDialog.DefaultExt = "rtf";
                fDialog.Filter = "Archivos rtf|*.rtf";
            }

            try
            {
                
                    if (fDialog.ShowDialog() == DialogResult.OK)
                    {
                        // The document is built in the control's own PrintingSystem, so every
                        // export uses the same instance.
                        CompositeLink compositeLink = new CompositeLink(printingSystem1);

                        PrintableComponentLink pclDashboard = new PrintableComponentLink();
                        PrintableComponentLink pclPivotGrid = new PrintableComponentLink();

                        Link firstPageLink = new Link();
                        firstPageLink.CreateDetailArea += new CreateAreaEventHandler(linkGrid1Report_CreateDetailArea);

                        Link secondPageLink = new Link();
                        secondPageLink.CreateDetailArea += new CreateAreaEventHandler(pageBreakLink_CreateDetailArea);

                        pclDashboard.Component = chartControl;
                        pclPivotGrid.Component = this.PivotGridControl;


                        // The title link comes first, then the grid. When the chart is wanted, a
                        // page-break link is added so the chart starts on a new page.
                        compositeLink.Links.Add(firstPageLink);

                        if (opcionesImpresion.Grafico)
                            compositeLink.Links.AddRange(new object[] { pclPivotGrid, secondPageLink, pclDashboard });
                        else
                            compositeLink.Links.AddRange(new object[] { pclPivotGrid });

                        compositeLink.CreateDocument(printingSystem1);
                        if (opcionesImpresion.Formato == frmOpcionesImpresion.OpcionesImpresion.PDF)
                        {
                            // PDF and RTF are scaled to fit one page width; XLS only suppresses
                            // the column and row limit warnings.
                            printingSystem1.Document.AutoFitToPagesWidth = 1;
                            printingSystem1.ExportToPdf(fDialog.FileName);
                        }
                        if (opcionesImpresion.Formato == frmOpcionesImpresion.OpcionesImpresion.EXCEL)
                        {
                            var excelOpciones = new XlsExportOptions();
                            excelOpciones.Suppress256ColumnsWarning = true;
                            excelOpciones.Suppress65536RowsWarning = true;
                            printingSystem1.ExportToXls(fDialog.FileName, excelOpciones);
                        }
                        if (opcionesImpresion.Formato == frmOpcionesImpresion.OpcionesImpresion.WORD)
                        {
                            printingSystem1.Document.AutoFitToPagesWidth = 1;
                            printingSystem1.ExportToRtf(fDialog.FileName);
                        }
                        // After a successful export, the file is opened through the application's
                        // document manager. Errors are shown to the user and logged with the stack
                        // trace.
                        AppContext.AppContext.GestorDocumentacion.Abrir(fDialog.FileName);
                  
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ha ocurrido un error durante la impresión. " + ex.Message);
                LogManager.RecordMessage(ex.Message + "  " + ex.StackTrace, LogManager.MessageType.Error);
            }
        }
        /// <summary>
        /// Removing the handler before adding it keeps at most one subscription, even if it is
        /// attached twice in a row.
        /// </summary>
        private void AsociarEventosCambios(Boolean añadirEvento)
        {
            if (añadirEvento)
            {
                this.pivotGridControl1.FieldAreaChanged -= PivotGridControl1OnFieldAreaChanged;
                this.pivotGridControl1.FieldAreaChanged += PivotGridControl1OnFieldAreaChanged;
            }
            else
            {
                this.pivotGridControl1.FieldAreaChanged -= PivotGridControl1OnFieldAreaChanged;
            }
        }
        /// <summary>
        /// Every drag of a field into another area saves the layout, with no sort information.
        /// </summary>
        private void PivotGridControl1OnFieldAreaChanged(object sender, PivotFieldEventArgs pivotFieldEventArgs)
        {
            this.GuardarEstado();
        }

        /// <summary>
        /// The label change applies to the chart at once and is then saved in veretiquetas. If no
        /// record exists, one is created with empty lists.
        /// </summary>
        private void checkShowPointLabels_CheckedChanged(object sender, EventArgs e)
        {
            this.chartControl.SeriesTemplate.Label.Visible = this.checkShowPointLabels.Checked;

            var dashboard = ServicioGestorConsultas.buscarDashboard(_instancia, IdConsultaActual, IdGrupoActual);

            if (dashboard != null)
            {
                dashboard.veretiquetas = checkShowPointLabels.Checked;
                ServicioGestorConsultas.actualizarDashboard(_instancia, dashboard);
            }
            else
            {
                dashboard = new gestordashboard();
                dashboard.idconsulta = IdConsultaActual;
                dashboard.idgrupo = IdGrupoActual;
                dashboard.columnas = "";
                dashboard.veretiquetas = checkShowPointLabels.Checked;
                dashboard.indicadores = "";
                dashboard.valoresgraficados = "";
                dashboard.dragcolumnas = "";
                ServicioGestorConsultas.crearDashboard(_instancia, dashboard);
            }

        }

        /// <summary>
        /// The chart view and pie styles change before anything is saved. The record is written
        /// only when an item is actually selected, that is when SelectedIndex is at least 0.
        /// </summary>
        private void comboChartType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._gestorDashboard.SetTipoVista((ViewType)comboChartType.SelectedItem);
            this.SetEstilosGrafico();

            var dashboard = ServicioGestorConsultas.buscarDashboard(_instancia, IdConsultaActual, IdGrupoActual);
            if (this.comboChartType.SelectedIndex >= 0)
            {
                if (dashboard != null)
                {
                    dashboard.tipografico = (int?)(ViewType?)comboChartType.SelectedItem;
                    ServicioGestorConsultas.actualizarDashboard(_instancia, dashboard);
                }
                else
                {
                    dashboard = new gestordashboard();
                    dashboard.idconsulta = IdConsultaActual;
                    dashboard.idgrupo = IdGrupoActual;
                    dashboard.columnas = "";
                    dashboard.veretiquetas = false;
                    dashboard.indicadores = "";
                    dashboard.valoresgraficados = "";
                    dashboard.tipografico = (int?)(ViewType?)comboChartType.SelectedItem;
                    dashboard.dragcolumnas = "";
                    ServicioGestorConsultas.crearDashboard(_instancia, dashboard);
                }
            }
        }

        /// <summary>
        /// Sorts the fields of the other area by the summary of the clicked value. The values of
        /// the higher-level fields become sort conditions, so the ordering follows that exact cell
        /// path; for example, clicking "A" under parent "X" adds the conditions X and then A. If
        /// the shared order was Ascending it becomes Descending; otherwise, including when there is
        /// no shared order, it becomes Ascending. BeginUpdate and EndUpdate apply all changes as
        /// one refresh.
        /// </summary>
        private void HandleValueMouseClick(PivotFieldValueEventArgs e)
        {
            PivotGridField[] fields = e.GetHigherLevelFields();
            object[] keys = new object[fields.Length];
            for (int i = 0; i < fields.Length; i++)
                keys[i] = e.GetHigherLevelFieldValue(fields[i]);
            pivotGridControl1.BeginUpdate();
            PivotArea area = GetOtherArea(e.IsColumn);
            List<PivotGridField> fields2 = pivotGridControl1.GetFieldsByArea(area);
            PivotSortOrder? sbcOrder = GetSummarySortOrder(e.Item);
            for (int i = 0; i < fields2.Count; i++)
            {
                if ((!sbcOrder.HasValue) || (sbcOrder.Value == PivotSortOrder.Descending))
                    fields2[i].SortOrder = PivotSortOrder.Ascending;
                else
                    fields2[i].SortOrder = PivotSortOrder.Descending;
                fields2[i].SortBySummaryInfo.Field = e.DataField;
                fields2[i].SortBySummaryInfo.Conditions.Clear();
                for (int j = 0; j < fields.Length; j++)
                {
                    fields2[i].SortBySummaryInfo.Conditions.Add(
                        new PivotGridFieldSortCondition(fields[j], keys[j]));
                }
                // The clicked field's own value is added as the last condition unless it is a data
                // field.
                if (e.Field != null && e.Field.Area != PivotArea.DataArea)
                    fields2[i].SortBySummaryInfo.Conditions.Add
                        (new PivotGridFieldSortCondition(e.Field, e.Value));
            }
            pivotGridControl1.EndUpdate();

            // Only clicks on data-area values are saved, as an "indicador" sort.
            if (e.Field?.Area == PivotArea.DataArea)
                this.GuardarEstado("indicador");
        }



        /// <summary>
        /// A header click outside the filter button clears the header's own summary sort, flips its
        /// order and makes every data field sort by that header with no conditions. The state is
        /// saved as a "columna" sort only when the header is first in its area.
        /// </summary>
        private void pivotGridControl1_MouseClick(object sender, MouseEventArgs e)
        {
            PivotGridHitInfo hitInfo = pivotGridControl1.CalcHitInfo(e.Location);
            if (hitInfo.HitTest == PivotGridHitTest.Value)
                HandleValueMouseClick(hitInfo.ValueInfo);

            else if (hitInfo.HitTest == PivotGridHitTest.HeadersArea && hitInfo.HeadersAreaInfo.HeaderHitTest != PivotGridHeaderHitTest.Filter)
            {
                if (hitInfo.HeaderField == null)
                    return;
                pivotGridControl1.BeginUpdate();
                hitInfo.HeaderField.SortBySummaryInfo.Field = null;
                hitInfo.HeaderField.SortOrder = hitInfo.HeaderField.SortOrder == PivotSortOrder.Ascending ? PivotSortOrder.Descending : PivotSortOrder.Ascending;
                var campoSum = pivotGridControl1.GetFieldsByArea(PivotArea.DataArea);
                for (int i = 0; i < campoSum.Count; i++)
                {
                    campoSum[i].SortBySummaryInfo.Field = hitInfo.HeaderField;
                    campoSum[i].SortBySummaryInfo.Conditions.Clear();
                }
                pivotGridControl1.EndUpdate();

                if(hitInfo.HeaderField.AreaIndex == 0)
                    this.GuardarEstado("columna");
            }

        }

        /// <summary>
        /// Tooltips appear only over the pivot grid and only in the gestor module. The field comes
        /// from the data field of a cell or from the field of a header value; any other hit shows
        /// nothing. The field's Tag is read as a gestorresumen id or as a gestorcolumna idcolumna.
        /// </summary>
        private void toolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != pivotGridControl1 || !ContextoGestor.esModulo(ModulosControl.gestor))
                return;
            var hitInfo = this.pivotGridControl1.CalcHitInfo(e.ControlMousePosition);
            PivotGridField campo = null;
            if (hitInfo.CellInfo != null)
                campo = hitInfo.CellInfo.DataField;
            else if (hitInfo.ValueInfo != null)
                campo = hitInfo.ValueInfo.Field;
            else
            {
                return;
            }
            if (campo != null)
            {
                object tag = campo.Tag;
                int idcolumna = tag is gestorresumen ? ((gestorresumen)tag).id : ((gestorcolumna)tag).idcolumna;
              
                // Adding the pointer coordinates makes the tooltip object different at each mouse
                // position.
                object id = campo.ToString() + e.ControlMousePosition.X + e.ControlMousePosition.Y;
                string objToolTip = this._gestorDashboard.EstablecerToolTip(idcolumna, "");
                
                e.Info = new ToolTipControlInfo(id, objToolTip);
            }

        }


        /// <summary>
        /// Before the first CargarDatos the whole split container is hidden. In the Indicadores
        /// view, all items are selected when the control loads.
        /// </summary>
        private void pnlDashboardIndicadores_Load(object sender, EventArgs e)
        {
            if (!_inicializado)
            {
                this.splitContainerControl1.Visible = false;
            }
            else if (this.Tipo == GestorDashboard.TipoVista.Indicadores)
            {
                this.SeleccionarTodo();
            }
        }

        public void SeleccionarTodo()
        {
            _gestorDashboard.SeleccionarTodo();
        }

        /// <summary>
        /// Acts only while Tipo is CMI, so after it switches to Indicadores or Indicadores1, later
        /// calls do nothing. Under 600 pixels wide, and with vistaCMI, only Panel2 is shown and the
        /// view becomes Indicadores. Otherwise both panels are shown and the splitter is set to
        /// half the width left after the splitter bar; for example, 980 and 6 give 487. The
        /// splitter is unfixed only while its position is set.
        /// </summary>
        public void CentrarSplitter(Boolean vistaCMI = true)
        {
            if (this.Tipo == GestorDashboard.TipoVista.CMI)
            {
                var boolPantallaPequeña = vistaCMI && this.Width < 600;

                this.splitContainerControl1.PanelVisibility =
                    boolPantallaPequeña ? SplitPanelVisibility.Panel2 : SplitPanelVisibility.Both;

                this.Tipo = boolPantallaPequeña
                    ? GestorDashboard.TipoVista.Indicadores
                    : vistaCMI
                        ? GestorDashboard.TipoVista.CMI
                        : GestorDashboard.TipoVista.Indicadores1;

                if (!boolPantallaPequeña)
                {
                    this.splitContainerControl1.IsSplitterFixed = false;
                    this.splitContainerControl1.SplitterPosition = ((this.Width - this.splitContainerControl1.SplitterBounds.Size.Width) / 2);
                    this.splitContainerControl1.IsSplitterFixed = true;
                }
                
                this.SetEstilosGrafico();
            }
        }

        /// <summary>
        /// Only pie views are affected. In the Indicadores view the total label is shown with the
        /// given pattern and at most 120 pixels wide; in every other view it is hidden.
        /// </summary>
        private void SetEstilosGrafico()
        {
            var esPieSeriesView = this.chartControl.SeriesTemplate.View is PieSeriesView;
            if (esPieSeriesView)
            {
                var lasSeriesView = (PieSeriesView)this.chartControl.SeriesTemplate.View;
                var elTotalLabel = lasSeriesView.TotalLabel;

                if (this.Tipo == GestorDashboard.TipoVista.Indicadores)
                {
                    elTotalLabel.TextPattern = "{TV:#.###}";
                    elTotalLabel.Visible = true;
                    elTotalLabel.MaxWidth = 120;
                }
                else
                    elTotalLabel.Visible = false;
            }
        }

        /// <summary>
        /// Puts the chart that follows on a new page.
        /// </summary>
        private void pageBreakLink_CreateDetailArea(object sender, CreateAreaEventArgs e)
        {
            e.Graph.PrintingSystem.InsertPageBreak(0);
        }

        /// <summary>
        /// Draws the consulta name as a borderless 300 by 25 title at the top of the first page.
        /// </summary>
        private void linkGrid1Report_CreateDetailArea(object sender, CreateAreaEventArgs e)
        {
            TextBrick tb = new TextBrick();
            tb.Text = tabName;
            tb.Font = new Font("Tahoma", 10.25F);
            tb.Rect = new RectangleF(0, 0, 300, 25);
            tb.BorderWidth = 0;
            tb.BackColor = Color.Transparent;
            tb.HorzAlignment = HorzAlignment.Near;
            e.Graph.DrawBrick(tb);
        }
    }
}
