/*
 * Builds and refreshes a DevExpress pivot grid from a DataTable and a stored dashboard record that
 * lists the selected summaries, columns, dragged columns and sort. Callers set the context with
 * InicializarDashboard, then call CargarDatos, which binds the table and goes through
 * InicializarGrid. InicializarGrid finds or creates the dashboard record, clears the caches when
 * the group changes, and hands off to CargarTodo. Data-area fields are created once per cache and
 * later only shown or hidden through two id-to-field dictionaries, while row and column fields are
 * rebuilt on every load. The static ImprimirDashboardUnificado exports several grids into one xlsx
 * file.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using Modelo.Auxiliar;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraPivotGrid.ViewInfo;
using System.Data.SqlTypes;

namespace Modelo.Gestor
{
    /// <summary>
    /// Dispose always disposes the grid, including one the caller passed to the constructor.
    /// </summary>
    public class GestorDashboard : IDisposable
    {
        #region V A R I A B L E S

        /// <summary>
        /// Either supplied by the caller or created by the constructor; it is never replaced
        /// afterwards.
        /// </summary>
        private readonly PivotGridControl _pivotGrid;
        /// <summary>
        /// Both groups are only created when the constructor builds its own grid, so they stay null
        /// for a supplied grid.
        /// </summary>
        private readonly PivotGridGroup _pivotGridGroup1;
        private readonly PivotGridGroup _pivotGridGroup2;
        /// <summary>
        /// Maps a column idcolumna to the data-area field built from that column. Null means the
        /// fields must be built again; BorrarCache resets it when the group changes.
        /// </summary>
        private Dictionary<int, PivotGridField> _equivalenciasColumnasIndicadorFields;
        /// <summary>
        /// Maps a summary id to its data-area field. Summaries that AddFieldToDataArea rejects have
        /// no entry, so selecting them has no effect.
        /// </summary>
        private Dictionary<int, PivotGridField> _equivalenciasResumenFields;
        /// <summary>
        /// These context values are only set by InicializarDashboard and feed the service calls and
        /// the lazy Gestor.
        /// </summary>
        private string _instancia;
        private int _numEmpresa;
        private int _idGestor;
        private int _idGrupoActual;
        private int _codusu;
        private int _idConsultaActual;
        private int _icodOpe;
        /// <summary>
        /// Holds the dashboard of the last load. Its idgrupo is compared with each newly found
        /// dashboard to detect a change of group.
        /// </summary>
        private gestordashboard dashboardActual = null;

        /// <summary>
        /// Each array holds two ids. EstablecerToolTip checks an id against the indicator and
        /// column arrays of the same kind and returns the matching formula text.
        /// </summary>
        public static readonly int[] ID_INDICADORES_TIEMPO_PENDIENTE = new int[] { 634, 637 };
        public static readonly int[] ID_INDICADORES_DESVIACION_TIEMPO = new int[] { 635, 638 };
        public static readonly int[] ID_INDICADORES_DESVIACION_PORCENTAGE = new int[] { 723, 742 };

        public static readonly int[] ID_COLUMNAS_TIEMPO_PENDIENTE = new int[] { 6535, 6648 };
        public static readonly int[] ID_COLUMNAS_DESVIACION_TIEMPO = new int[] { 6492, 6605 };
        public static readonly int[] ID_COLUMNAS_DESVIACION_PORCENTAGE = new int[] { 6491, 6604 };

        /// <summary>
        /// Supplies the default column and indicator id strings when no dashboard record exists for
        /// the query and group.
        /// </summary>
        private grupogestor _grupoActual;

        #endregion V A R I A B L E S

        #region C O N S T A N T E S 

        /// <summary>
        /// Type tags used as the third part of a stored "order,id,type" sort string and as Item1 in
        /// CampoOrdenPorDefecto.
        /// </summary>
        public const string INDICADOR = "indicador";
        public const string COLUMNA = "columna";

        /// <summary>
        /// A summary whose unbound expression equals this marker gets no pivot field.
        /// </summary>
        public const string UNBOUND_NO_SUMAR = "#NO_SUMAR#";

        /// <summary>
        /// Tooltip texts that EstablecerToolTip returns for the ids above.
        /// </summary>
        public const string FORMULA_TIEMPO_PENDIENTE = @"(1 - Progreso (%)) x Tiempo Previsto";
        public const string FORMULA_DESVIACION_TIEMPO = @"Tiempo Realizado - (Tiempo Previsto x Progreso (%))";
        public const string FORMULA_DESVIACION_PORCENTAGE = @"Tiempo Realizado / (Tiempo Previsto x Progreso (%))";

        private Dictionary<int, Tuple<string, string, int>> _campoOrdenPorDefecto;
        /// <summary>
        /// Keyed by group id, with the tuple holding (type tag, sort order name, indicator or
        /// column id). It is rebuilt whenever it is null or empty. It is only consulted when the
        /// dashboard has no indicadoresOrden. For example, group 91 sorts column 6715 ascending,
        /// because "Ascending" equals PivotSortOrder.Ascending.ToString().
        /// </summary>
        private Dictionary<int, Tuple<string, string, int>> CampoOrdenPorDefecto
        {
            get
            {
                if (_campoOrdenPorDefecto == null || _campoOrdenPorDefecto.Count == 0)
                {
                    _campoOrdenPorDefecto = new Dictionary<int, Tuple<string, string, int>>();
                    _campoOrdenPorDefecto.Add(89, new Tuple<string, string, int>(INDICADOR, "Descending", 775 /*(775: Backlog)*/));
                    _campoOrdenPorDefecto.Add(90, new Tuple<string, string, int>(INDICADOR, "Descending", 742 /*Desviacion % (Globalmente)*/));
                    _campoOrdenPorDefecto.Add(91, new Tuple<string, string, int>(COLUMNA, "Ascending", 6715 /*codigo proyecto*/));
                }

                return _campoOrdenPorDefecto;
            }
        }

        private GestorContextoSinCache _gestor;
        /// <summary>
        /// Created on first use from the current context. InicializarDashboard sets _gestor to
        /// null, so the next access builds it with the new values.
        /// </summary>
        private GestorContextoSinCache Gestor
        {
            get
            {
                return _gestor ?? (_gestor = new GestorContextoSinCache(_instancia, _idGestor, _codusu, _numEmpresa, _icodOpe, SubtipoModulosControl.Datos));
            }
        }

        #endregion C O N S T A N T E S 

        #region C A M P O S   P O R   D E F E C T O  (Utilizados cuando se cambia el orden en otro grupo)

        private PivotGridField _campoIndicadorOrdenado;
        /// <summary>
        /// Set while fields are added when a stored or default sort matches, then read by
        /// CargarTodo to choose the sort. CargarTodo's finally block resets it to null.
        /// </summary>
        public PivotGridField CampoIndicadorOrdenado
        {
            get { return _campoIndicadorOrdenado; }
            private set { _campoIndicadorOrdenado = value; }
        }

        private PivotGridField _campoColumnaOrdenado;
        /// <summary>
        /// Set only when a stored "order,id,columna" string matches a row or column field, and
        /// reset to null after each CargarTodo.
        /// </summary>
        public PivotGridField CampoColumnaOrdenado
        {
            get { return _campoColumnaOrdenado; }
            private set { _campoColumnaOrdenado = value; }
        }

        #endregion C A M P O S   P O R   D E F E C T O

        #region C A C H E 

        private List<gestorresumen> _resumenes;
        /// <summary>
        /// Reloads from the service when the list is null or the cached group id differs from the
        /// current one. It shares _idGrupoCacheado with Columnas, so whichever of the two is read
        /// first after a group change records the new id.
        /// </summary>
        private List<gestorresumen> Resumenes
        {
            get
            {
                if (_resumenes == null || _idGrupoCacheado != _idGrupoActual)
                {
                    _resumenes = ServicioGestorConsultas.obtenerListaResumenes(_instancia, _idGestor, _idGrupoActual, _codusu);
                    _idGrupoCacheado = _idGrupoActual;
                }

                return _resumenes;
            }
        }

        private List<gestorcolumna> _columnas;
        /// <summary>
        /// Unlike Resumenes, this also reloads when the list is empty. It is read through Gestor,
        /// so it uses the current query and group.
        /// </summary>
        private List<gestorcolumna> Columnas
        {
            get
            {
                if (_columnas == null || _columnas.Count == 0 || _idGrupoCacheado != _idGrupoActual)
                {
                    _columnas = Gestor.ListarColumnas(_idConsultaActual, _idGrupoActual, _codusu);
                    _idGrupoCacheado = _idGrupoActual;
                }

                return _columnas;
            }
        }

        /// <summary>
        /// Starts at -1 and afterwards holds the group id of the last reload by either cached
        /// property.
        /// </summary>
        private int _idGrupoCacheado = -1;

        /// <summary>
        /// The last table passed to CargarDatos, which is also the grid's DataSource.
        /// </summary>
        public DataTable Tabla { get; private set; }

        #endregion C A C H E

        #region E S T A B L E C E R   C O N F I G U R A C I O N 

        /// <summary>
        /// A supplied grid is used as it is. AplicarEstiloVisual is skipped, so neither the styling
        /// nor the display-text and cell-value handlers are attached to it.
        /// </summary>
        public GestorDashboard(PivotGridControl pivotGrid = null)
        {
            if (pivotGrid == null)
            {
                _pivotGrid = new PivotGridControl();
                _pivotGridGroup1 = new PivotGridGroup();
                _pivotGridGroup2 = new PivotGridGroup();

                AplicarEstiloVisual();
            }
            else
                _pivotGrid = pivotGrid;
        }

        /// <summary>
        /// Only runs for a grid the constructor created, because it needs the two groups to be
        /// non-null.
        /// </summary>
        private void AplicarEstiloVisual()
        {
            _pivotGrid.Appearance.HeaderArea.BackColor = Color.FromArgb(244, 245, 246);
            _pivotGrid.Appearance.HeaderArea.Options.UseBackColor = true;

            _pivotGrid.Appearance.TotalCell.BackColor = Color.White;
            _pivotGrid.Appearance.TotalCell.Options.UseBackColor = true;

            _pivotGrid.AppearancePrint.TotalCell.BackColor = Color.White;
            _pivotGrid.AppearancePrint.TotalCell.Options.UseBackColor = true;

            // Leaves the data headers out of printed and exported output, including the xlsx made
            // by ImprimirDashboardUnificado.
            _pivotGrid.OptionsPrint.PrintDataHeaders = DefaultBoolean.False;

            _pivotGrid.Cursor = Cursors.Arrow;

            // The groups get no hierarchy and keep showing new values, then both are added to the
            // grid.
            _pivotGridGroup1.Hierarchy = null;
            _pivotGridGroup1.ShowNewValues = true;
            _pivotGridGroup2.Hierarchy = null;
            _pivotGridGroup2.ShowNewValues = true;

            _pivotGrid.Groups.AddRange(new PivotGridGroup[] { _pivotGridGroup1, _pivotGridGroup2 });

            //PARA QUE EL CHART MUESTRE VALORES CUANDO SE ARRASTRAN COLUMNAS.
            _pivotGrid.OptionsChartDataSource.FieldValuesProvideMode = PivotChartFieldValuesProvideMode.Value;
            //=============================

            _pivotGrid.OptionsCustomization.AllowSortBySummary = false;

            // Row and column values are grouped without regard to case, and column grand totals
            // and filter headers are hidden.
            _pivotGrid.OptionsData.CaseSensitive = false;
            _pivotGrid.OptionsView.ShowColumnGrandTotals = false;
            _pivotGrid.OptionsView.ShowFilterHeaders = false;

            // These handlers format time, hour and date values, and the values of time summaries,
            // for display.
            _pivotGrid.FieldValueDisplayText += pivotGridControl1_FieldValueDisplayText;
            _pivotGrid.CustomCellValue += pivotGridControl1_CustomCellValue;
        }

        /// <summary>
        /// Only stores the context. It does not clear the summary or column caches, but it resets
        /// _gestor so the next Gestor access uses the new values.
        /// </summary>
        public void InicializarDashboard(string instancia, int numEmpresa, int idGestor, int idGrupoActual, int codusu, int idConsultaActual, int icodOpe, grupogestor grupoActual = null)
        {
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _idGestor = idGestor;
            _idGrupoActual = idGrupoActual;
            _codusu = codusu;
            _idConsultaActual = idConsultaActual;
            _icodOpe = icodOpe;
            _gestor = null;
            _grupoActual = grupoActual;
        }

        #endregion E S T A B L E C E R  C O N F I G U R A C I O N

        #region M E T O D O S   P U B L I C O S

        /// <summary>
        /// The main entry point. A non-null resumenes list replaces the cached summaries before
        /// loading; forzarRecarga and esCuadroMando pass through to InicializarGrid.
        /// </summary>
        public void CargarDatos(DataTable tabla, List<gestorresumen> resumenes = null, bool forzarRecarga = false, bool esCuadroMando = false)
        {
            if (resumenes != null)
                _resumenes = resumenes;

            InicializaDatos(tabla, forzarRecarga, esCuadroMando);
        }

        /// <summary>
        /// Looks up the saved dashboard for the current query and group. When none exists,
        /// esCuadroMando is false and the group has default columns or indicators, it creates and
        /// saves a dashboard built from those defaults.
        /// </summary>
        public void InicializarGrid(bool forzarRecarga, bool esCuadroMando = false)
        {
            gestordashboard dashboard = ServicioGestorConsultas.buscarDashboard(_instancia, _idConsultaActual, _idGrupoActual);

            if (!esCuadroMando && dashboard == null && _grupoActual != null
                && (!string.IsNullOrEmpty(_grupoActual.columnasDashboardPorDefecto) || !string.IsNullOrEmpty(_grupoActual.indicadoresDashboardPorDefecto)))
            {
                dashboard = new gestordashboard();
                dashboard.idconsulta = _idConsultaActual;
                dashboard.idgrupo = _idGrupoActual;
                dashboard.columnas = _grupoActual.columnasDashboardPorDefecto;
                dashboard.veretiquetas = false;
                dashboard.indicadores = _grupoActual.indicadoresDashboardPorDefecto;
                dashboard.valoresgraficados = "";
                dashboard.dragcolumnas = "";

                ServicioGestorConsultas.crearDashboard(_instancia, dashboard);
            }

            // On the first load the dashboard is only recorded, even when it is null. Later loads
            // compare groups through esMismoGrupo, which also returns false when either dashboard
            // is null.
            if (dashboardActual == null)
                dashboardActual = dashboard;
            else if (!esMismoGrupo(dashboard))
            {
                dashboardActual = dashboard;
                BorrarCache();
                // The fields are cleared together with the dictionaries. Without this, the next
                // CargarIndicadores and CargarColumnasIndicador would add a second set of data
                // fields next to the old ones.
                _pivotGrid.Fields.Clear();
            }

            CargarTodo(dashboard, forzarRecarga);
        }

        /// <summary>
        /// Adds three links for each grid, in dictionary key order: a caption line with the mapped
        /// text, the grid itself, and a blank spacer line. It then exports all of them into one
        /// xlsx written to a new temporary file. The caller receives that path and owns the file.
        /// </summary>
        public static string ImprimirDashboardUnificado(Dictionary<GestorDashboard, string> impresiones)
        {
            string path = Path.GetTempFileName();
            using (CompositeLink link = new CompositeLink(new PrintingSystem()))
            {
                foreach (GestorDashboard impresionesKey in impresiones.Keys)
                {
                    PrintableComponentLink printLink = new PrintableComponentLink();
                    {
                        printLink.Component = impresionesKey._pivotGrid;
                    }

                    Link pLink = new Link();
                    pLink.CreateDetailArea += (object sender, CreateAreaEventArgs args) =>
                    {
                        // Draws the caption text for this grid in a box 400 by 20 units, with no
                        // border.
                        args.Graph.DrawString(impresiones[impresionesKey], Color.Black, new RectangleF(0, 0, 400, 20), DevExpress.XtraPrinting.BorderSide.None);
                    };

                    Link vacio = new Link();
                    vacio.CreateDetailArea += (object sender, CreateAreaEventArgs args) =>
                    {
                        // An empty 400 by 20 area that separates one grid from the next one.
                        args.Graph.DrawString("", Color.Black, new RectangleF(0, 0, 400, 20), DevExpress.XtraPrinting.BorderSide.None);
                    };

                    link.Links.Add(pLink);
                    link.Links.Add(printLink);
                    link.Links.Add(vacio);
                }

                link.ExportToXlsx(path);
            }

            return path;
        }

        /// <summary>
        /// Returns a formula for the known indicator and column ids, and the given default text for
        /// any other id. For example, 634 and 6535 both give FORMULA_TIEMPO_PENDIENTE, while an
        /// unknown id returns textoPorDefecto unchanged.
        /// </summary>
        public string EstablecerToolTip(int id, string textoPorDefecto)
        {
            if (ID_COLUMNAS_TIEMPO_PENDIENTE.Contains(id) || ID_INDICADORES_TIEMPO_PENDIENTE.Contains(id))
                return FORMULA_TIEMPO_PENDIENTE;
            else if (ID_COLUMNAS_DESVIACION_TIEMPO.Contains(id) || ID_INDICADORES_DESVIACION_TIEMPO.Contains(id))
                return FORMULA_DESVIACION_TIEMPO;
            else if (ID_COLUMNAS_DESVIACION_PORCENTAGE.Contains(id) || ID_INDICADORES_DESVIACION_PORCENTAGE.Contains(id))
                return FORMULA_DESVIACION_PORCENTAGE;
            else
                return textoPorDefecto;
        }

        #endregion M E T O D O S   P U B L I C O S

        #region M E T O D O S   P R I V A D O S

        #region P R E P A R A C I Ó N   D E L   P I V O T  

        /// <summary>
        /// UseSummaryValues makes unbound data expressions evaluate over the summary values of the
        /// other fields instead of raw rows. It must be set before InicializarGrid creates the
        /// unbound summary fields.
        /// </summary>
        private void InicializaDatos(DataTable tabla, bool forzarRecarga = false, bool esCuadroMando = false)
        {
            Tabla = tabla;

            _pivotGrid.DataSource = tabla;
            _pivotGrid.OptionsData.DataFieldUnboundExpressionMode = DataFieldUnboundExpressionMode.UseSummaryValues;

            InicializarGrid(forzarRecarga, esCuadroMando);
        }

        /// <summary>
        /// Picks the data source in order of precedence: the summary's campo, then its nombre when
        /// caseSql is set, then the unbound expression. If none applies, or the expression is the
        /// no-sum marker, it returns null and adds nothing. The Tag keeps the summary for
        /// CargarIndicadores and CustomCellValue.
        /// </summary>
        private PivotGridField AddFieldToDataArea(gestorresumen resumen)
        {
            PivotArea area = PivotArea.DataArea;

            PivotGridField campo = new PivotGridField(resumen.nombre, area)
            {
                Caption = resumen.texto,
                Name = "Bound" + resumen.nombre,
                Tag = resumen
            };

            // Only percent, money and decimal summaries get a cell format; every other type keeps
            // the grid's default.
            switch (resumen.Tipo)
            {
                case TipoResumen.Porciento:
                    campo.CellFormat.FormatType = FormatType.Custom;
                    campo.CellFormat.FormatString = "{0:p}";
                    break;

                case TipoResumen.Dinero:
                    campo.CellFormat.FormatType = FormatType.Numeric;
                    campo.CellFormat.FormatString = "C2";
                    break;

                case TipoResumen.Decimal:
                    campo.CellFormat.FormatType = FormatType.Numeric;
                    campo.CellFormat.FormatString = "N2";
                    break;
            }

            if (!string.IsNullOrEmpty(resumen.campo))
                campo.FieldName = resumen.campo;
            else if (!string.IsNullOrEmpty(resumen.caseSql))
                campo.FieldName = resumen.nombre;
            else if (!string.IsNullOrEmpty(resumen.expresionUnBound) && resumen.expresionUnBound != UNBOUND_NO_SUMAR)
            {
                // Unbound fields are computed as decimals and hide their own values and totals.
                campo.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
                campo.UnboundExpression = resumen.expresionUnBound;
                campo.Options.ShowValues = false;
                campo.Options.ShowTotals = false;
            }
            else
                return null;

            _pivotGrid.Fields.Add(campo);
            return campo;
        }

        /// <summary>
        /// Despite its name, the caller chooses the area, with RowArea as the default. It never
        /// returns null. A stored columnasOrden such as "Descending,6715,columna" gives column 6715
        /// a descending order and records it in CampoColumnaOrdenado.
        /// </summary>
        private PivotGridField AddFieldToRowArea(gestorcolumna objColumna, PivotArea? areaArrastrado = null, string columnasOrden = null)
        {
            PivotArea area;
            area = areaArrastrado ?? PivotArea.RowArea;

            PivotGridField campo = new PivotGridField(objColumna.nombre, area)
            {
                FieldName = objColumna.campo,
                Caption = objColumna.texto,
                Tag = objColumna
            };

            switch (objColumna.Tipo)
            {
                case TipoColumna.Money:
                    campo.CellFormat.FormatString = "C2";
                    break;

                case TipoColumna.Decimal:
                    campo.CellFormat.FormatString = "N2";
                    break;

                case TipoColumna.Porciento:
                    campo.CellFormat.FormatType = FormatType.Custom;
                    campo.CellFormat.FormatString = "{0:p}";
                    break;

                case TipoColumna.Date:
                    campo.ValueFormat.FormatType = FormatType.DateTime;
                    campo.ValueFormat.FormatString = "d";
                    break;

                case TipoColumna.Mail:
                default:
                    break;
            }

            // Convert.ToInt32 throws on a non-numeric id, and CargarTodo's catch handles the
            // exception. A non-empty columnasOrden disables the default order even when it names
            // another field.
            if (!string.IsNullOrWhiteSpace(columnasOrden))
            {
                var info = columnasOrden.Split(',');

                if (info.Count() == 3 && info[2] == COLUMNA && Convert.ToInt32(info[1]) == objColumna.idcolumna)
                {
                    campo.SortOrder = info[0].ToString() == PivotSortOrder.Ascending.ToString() ? PivotSortOrder.Ascending : PivotSortOrder.Descending;
                    CampoColumnaOrdenado = campo;
                }
            }
            else if (CampoOrdenPorDefecto.Keys.Contains(_idGrupoActual))
            {
                if (CampoOrdenPorDefecto[_idGrupoActual].Item1 == COLUMNA && CampoOrdenPorDefecto[_idGrupoActual].Item3 == objColumna.idcolumna)
                {
                    campo.SortOrder = CampoOrdenPorDefecto[_idGrupoActual].Item2 == PivotSortOrder.Ascending.ToString() ? PivotSortOrder.Ascending : PivotSortOrder.Descending;
                    CampoIndicadorOrdenado = campo;
                }
            }

            _pivotGrid.Fields.Add(campo);
            return campo;
        }

        /// <summary>
        /// The union removes duplicates and keeps the selected ids first. Any id that is also in
        /// the drag list goes to the column area and the rest go to the row area. Ids that no
        /// longer exist in Columnas are skipped.
        /// </summary>
        private void CargarCamposDesglosables(List<int> seleccionados, List<int> dragSeleccionados, string columnasOrden = null)
        {
            List<int> idCamposPivot = seleccionados.Union(dragSeleccionados).ToList();
            List<gestorcolumna> camposPivot = new List<gestorcolumna>();

            foreach (int id in idCamposPivot)
            {
                gestorcolumna columna = Columnas.Where(x => x.idcolumna == id).FirstOrDefault();
                if (columna != null)
                    camposPivot.Add(columna);
            }

            foreach (var campoPivot in camposPivot)
                AddFieldToRowArea(campoPivot, dragSeleccionados.Contains(campoPivot.idcolumna) ? PivotArea.ColumnArea : PivotArea.RowArea, columnasOrden);
        }

        #endregion P R E P A R A C I Ó N   D E L   P I V O T

        #region O T R O S 

        /// <summary>
        /// _idGrupoCacheado is not reset, but the null lists already force a reload on the next
        /// read.
        /// </summary>
        private void BorrarCache()
        {
            _resumenes = null;
            _columnas = null;
            _equivalenciasResumenFields = null;
            _equivalenciasColumnasIndicadorFields = null;
        }

        /// <summary>
        /// Two dashboards are the same group only when both are non-null and share idgrupo.
        /// </summary>
        private bool esMismoGrupo(gestordashboard dashboard)
        {
            if (dashboard == null || dashboardActual == null)
                return false;

            if (dashboard.idgrupo == dashboardActual.idgrupo)
                return true;

            return false;
        }

        #endregion O T R O S 

        #region Gestionar indicadores y columnas seleccionados

        /// <summary>
        /// Este es el punto de partida para la carga en el pivot.
        /// </summary>
        /// <param name="forzarRecarga">Obliga a recargar el pivot.</param>
        private void CargarTodo(gestordashboard dashboard, bool forzarRecarga)
        {
            // Without a forced reload, any existing field means the grid is already loaded, so
            // nothing is rebuilt.
            if (!forzarRecarga && _pivotGrid.Fields.Count > 0)
                return;

            List<int> indicadoresSeleccionados = new List<int>();
            List<int> columnasIndicadorSeleccionadas = new List<int>();
            List<int> camposDesglosablesSeleccionados = new List<int>();
            List<int> camposDragSeleccionados = new List<int>();
            string columnasOrden = null;

            // A null dashboard leaves every selection empty, so all data fields end up hidden and
            // no breakdown fields are added.
            if (dashboard != null)
            {
                indicadoresSeleccionados = GestorContextoSinCache.obtenerIdsPorCadena(dashboard.indicadores);
                columnasIndicadorSeleccionadas = GestorContextoSinCache.obtenerIdsPorCadena(dashboard.columnasIndicador);
                camposDesglosablesSeleccionados = GestorContextoSinCache.obtenerIdsPorCadena(dashboard.columnas);
                camposDragSeleccionados = GestorContextoSinCache.obtenerIdsPorCadena(dashboard.dragcolumnas);
                columnasOrden = dashboard.indicadoresOrden;
            }

            //Obtenemos los campos que pueden borrarse.
            List<PivotGridField> camposParaBorrar = new List<PivotGridField>();
            // Row and column fields are rebuilt on every load, while data-area fields stay in
            // place and are only shown or hidden.
            foreach (PivotGridField pivotCampo in _pivotGrid.Fields)
            {
                if (pivotCampo.Area == PivotArea.ColumnArea || pivotCampo.Area == PivotArea.RowArea)
                    camposParaBorrar.Add(pivotCampo);
            }

            //Borramos los campos.
            foreach (PivotGridField pivotCampo in camposParaBorrar)
                _pivotGrid.Fields.Remove(pivotCampo);

            try
            {
                // Batches the field changes into a single layout pass. The finally block ends the
                // update.
                _pivotGrid.BeginUpdate();
                //============================
                //La carga de los datos se hace en este punto.
                //============================

                CargarIndicadores(Resumenes, indicadoresSeleccionados, columnasOrden);

                // Summary fields are shown before column-based data fields. Each method numbers
                // its AreaIndex from 0.
                CargarColumnasIndicador(columnasIndicadorSeleccionadas);

                //Aqui, sólo crea los campos desglosables (via metodos) para que luego 
                //CampoColumnaOrdenado o CampoIndicadorOrdenado lleve valor desde los métodos AddFieldToRowArea/AddFieldToDataArea
                CargarCamposDesglosables(camposDesglosablesSeleccionados, camposDragSeleccionados, columnasOrden);

                #region ESTABLECER EL ORDEN

                // An indicator sort takes precedence; a column sort applies only when no indicator
                // sort was recorded.
                if (CampoIndicadorOrdenado != null)
                    CargarOrden(INDICADOR);
                else if (CampoColumnaOrdenado != null)
                    CargarOrden(COLUMNA);

                #endregion
            }
            catch (Exception e)
            {
                // Errors are logged and shown to the user but not rethrown, so the grid keeps
                // whatever fields were loaded before the failure.
                LogManager.RecordMessage(e.Message, LogManager.MessageType.ERROR);

                MessageBox.Show("Ha ocurrido un error:" + Environment.NewLine + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // Only calls EndUpdate when the lock is still held, which keeps BeginUpdate and
                // EndUpdate balanced.
                if (_pivotGrid.IsUpdateLocked)
                    _pivotGrid.EndUpdate();

                /* Cerramos el proceso de forzado de orden (ya que hay dos 'Mobs' que no tienen campos: indicador)
                 * Si no, los sigue arrastrando al siguiente gestor.
                 */
                CampoColumnaOrdenado = null;
                CampoIndicadorOrdenado = null;
            }
        }

        /// <summary>
        /// Establece el orden del grupo (pivot).
        /// </summary>
        /// <param name="tipoCampo">Columna (Campos arrastrados en Row/Column area) o Indicador.</param>
        private void CargarOrden(string tipoCampo)
        {
            PivotArea area;
            PivotGridField campoPivot = null;

            if (tipoCampo == INDICADOR)
            {
                area = PivotArea.RowArea;
                campoPivot = CampoIndicadorOrdenado;
            }
            else if (tipoCampo == COLUMNA)
            {
                area = PivotArea.DataArea;
                campoPivot = CampoColumnaOrdenado;
            }
            else
                return; //No tratamos campos filtro (FilterArea)

            PivotGridFieldCollection pfc = _pivotGrid.GetFieldsByArea(area);

            foreach (var pivotCampo in pfc)
            {
                if (!pivotCampo.Visible)
                    continue;

                pivotCampo.SortOrder = campoPivot.SortOrder;

                pivotCampo.SortBySummaryInfo.Field = campoPivot;
                pivotCampo.SortBySummaryInfo.Conditions.Clear();
                pivotCampo.SortBySummaryInfo.Conditions.Add(new PivotGridFieldSortCondition(campoPivot));
            }
        }

        /// <summary>
        /// Carga el campo desde el resumen del grupo.
        /// </summary>
        /// <param name="resumenes">Lista de resumenes del grupo.</param>
        /// <param name="seleccionados">Lista de indicadores seleccionado por el usuario.</param>
        /// <param name="indicadoresOrden">Orden del campo seleccionado por el usuario: orden + numero indicador. 'orden,indicador,tipo'</param>
        private void CargarIndicadores(List<gestorresumen> resumenes, List<int> seleccionados, string indicadoresOrden = null)
        {
            // Only an empty list returns early here.
            if (resumenes?.Count == 0)
                return;

            //Una sola carga del campo en el gestor. El resto de veces, el campo existe y por tanto, carga recogiendolo del mapa (Bag).

            if (_equivalenciasResumenFields == null)
            {
                _equivalenciasResumenFields = new Dictionary<int, PivotGridField>();

                foreach (var resumen in resumenes)
                {
                    PivotGridField campo = AddFieldToDataArea(resumen);

                    if (campo != null)
                    {
                        _equivalenciasResumenFields.Add(resumen.id, campo);
                        campo.Visible = false;
                    }
                }
            }
            else
            {
                foreach (var pivotCampo in _equivalenciasResumenFields.Values)
                    pivotCampo.Visible = false;
            }

            int pos = 0;

            foreach (var idResumenSeleccionado in seleccionados)
            {
                gestorresumen resumen = null;

                if (_equivalenciasResumenFields.ContainsKey(idResumenSeleccionado))
                    resumen = _equivalenciasResumenFields[idResumenSeleccionado].Tag as gestorresumen;

                if (resumen == null)
                    continue;

                PivotGridField campoPorMostrar = _equivalenciasResumenFields[idResumenSeleccionado];
                campoPorMostrar.Visible = true;
                campoPorMostrar.AreaIndex = pos++;

                // When a stored order string exists, it is checked against each selected summary,
                // and the default order is not used even when the string names no shown summary.
                if (!string.IsNullOrWhiteSpace(indicadoresOrden))
                {
                    var info = indicadoresOrden.Split(',');

                    if (info.Count() == 3 && info[2] == INDICADOR && Convert.ToInt32(info[1]) == idResumenSeleccionado)
                    {
                        campoPorMostrar.SortOrder = info[0].ToString() == PivotSortOrder.Ascending.ToString() ? PivotSortOrder.Ascending : PivotSortOrder.Descending;
                        CampoIndicadorOrdenado = campoPorMostrar;
                    }
                }
                else if (CampoOrdenPorDefecto.Keys.Contains(_idGrupoActual))
                {
                    if (CampoOrdenPorDefecto[_idGrupoActual].Item1 == INDICADOR && CampoOrdenPorDefecto[_idGrupoActual].Item3 == resumen.id)
                    {
                        campoPorMostrar.SortOrder = CampoOrdenPorDefecto[_idGrupoActual].Item2 == PivotSortOrder.Ascending.ToString() ? PivotSortOrder.Ascending : PivotSortOrder.Descending;
                        CampoIndicadorOrdenado = campoPorMostrar;
                    }
                }
            }
        }

        /// <summary>
        /// Carga el campo desde la lista de columnas (campos de grid) del grupo.
        /// </summary>
        private void CargarColumnasIndicador(List<int> columnasSeleccionadas)
        {
            if (Columnas?.Count == 0)
                return;

            if (_equivalenciasColumnasIndicadorFields == null)
            {
                _equivalenciasColumnasIndicadorFields = new Dictionary<int, PivotGridField>();

                foreach (var columna in Columnas)
                {
                    // No columnasOrden is passed, so only CampoOrdenPorDefecto can set a sort
                    // order on these fields.
                    PivotGridField campo = AddFieldToRowArea(columna, PivotArea.DataArea);

                    if (campo != null)
                    {
                        _equivalenciasColumnasIndicadorFields.Add(columna.idcolumna, campo);
                        campo.Visible = false;
                    }
                }
            }
            else
            {
                foreach (var pivotCampo in _equivalenciasColumnasIndicadorFields.Values)
                    pivotCampo.Visible = false;
            }

            int pos = 0;

            foreach (var idColumnaSeleccionada in columnasSeleccionadas)
            {
                if (_equivalenciasColumnasIndicadorFields.ContainsKey(idColumnaSeleccionada))
                {
                    PivotGridField campoPorMostrar = _equivalenciasColumnasIndicadorFields[idColumnaSeleccionada];
                    campoPorMostrar.Visible = true;
                    campoPorMostrar.AreaIndex = pos++;
                }
            }
        }

        #endregion Gestionar indicadores y columnas seleccionados

        #region O T R O S   M E T O D O S   D E L   P I V O T  

        /// <summary>
        /// Only fields tagged with a column are reformatted. Time values go through
        /// Metadatos.formatearValor, and hour values become a short time. Date columns, and any
        /// text that parses as a date, lose a midnight time suffix.
        /// </summary>
        private void pivotGridControl1_FieldValueDisplayText(object sender, PivotFieldDisplayTextEventArgs e)
        {
            if (e.Field != null && e.Field.Tag != null && e.Field.Tag is gestorcolumna)
            {
                gestorcolumna columna = (gestorcolumna)e.Field.Tag;

                if (columna.Tipo == TipoColumna.Time)
                {
                    e.DisplayText = Metadatos.formatearValor(e.Value, TipoResumen.Tiempo);
                }
                else if (columna.Tipo == TipoColumna.Hour) // formateo HORAS
                {
                    try
                    {
                        // A value that cannot be parsed is logged, and its display text stays as
                        // it was.
                        e.DisplayText = DateTime.Parse(e.Value.ToString()).ToShortTimeString(); 
                    }
                    catch (Exception ex)
                    {
                        LogManager.RecordError(ex.Message);
                    }
                }
                else
                {
                    DateTime _ = new DateTime();

                    if ((columna.Tipo == TipoColumna.Date || DateTime.TryParse(e.DisplayText, out _)))
                        e.DisplayText = e.DisplayText.Replace("0:00:00", "").Trim();
                }
            }
        }

        private void pivotGridControl1_CustomCellValue(object sender, PivotCellValueEventArgs e)
        {
            // A data field tagged with anything other than gestorresumen (such as a gestorcolumna
            // shown as an indicator) yields null here and keeps its value.
            gestorresumen objResumen = e.DataField?.Tag as gestorresumen;

            // Only summaries of type Tiempo have their cell value replaced with the formatted
            // text; other values keep their numbers.
            if (objResumen != null && objResumen.Tipo == TipoResumen.Tiempo)
                e.Value = Metadatos.formatearValor(e.Value, TipoResumen.Tiempo);
        }

        #endregion O T R O S   M E T O D O S   D E L   P I V O T

        public void Dispose()
        {
            // This also disposes a grid that the caller supplied to the constructor.
            _pivotGrid.Dispose();
        }

        #endregion M E T O D O S   P R I V A D O S
    }
}
