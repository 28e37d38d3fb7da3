/*
 * Loads the agenda's scheduled actions for the chosen companies and date range, then filters them
 * for the scheduler, the list view and the availability view. CargarDatos is the main entry point.
 * It reloads only when the filter panel's dates differ from the last loaded range in
 * _fechaDesde/_fechaHasta, or when a reload is forced. With calendars hidden it queries using the
 * filter panel's dates; with calendars visible it syncs the date navigator and hands over to
 * CargarDatosCalendario. The fetched table _datos feeds the scheduler directly, while the list and
 * availability views each work on their own copy. After any load, the filter panel, colour panel,
 * resource and calendar-day conditions are combined into filter strings and applied.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Agenda
{
    public partial class frmAgenda : Controles.IxraLix.MNMainForm
    {
        /// <summary>
        /// Reads the saved company list for this form from the registry and pushes the validated
        /// result into both _empresas and the scheduler panel.
        /// </summary>
        private void CargarEmpresasSeleccionadas()
        {
            string strEmpSel = Modelo.Configuracion.Registro.leerClave(ClaveRegistro, this.Text);
            _empresas = ObtenerArraydeEmpresasDesdeString(strEmpSel);
            scpAgenda.Empresas = _empresas;
        }

        /// <summary>
        /// Turns a comma-separated company list into ids, keeping only companies that existeEmpresa
        /// reports for this Instancia. For example, "3,7" gives {3,7} if both exist; if neither
        /// exists, or the string is null or empty, the result is {NumEmpresa}, so the array is
        /// never empty.
        /// </summary>
        private int[] ObtenerArraydeEmpresasDesdeString(string strValor)
        {
            int[] _arrayEmp = null;

            if (!string.IsNullOrEmpty(strValor))
            {
                // Convert.ToInt32 throws FormatException on a non-numeric entry, so a stored value
                // such as "3,,7" fails here rather than being skipped.
                IEnumerable<int> _listTemp = strValor.Split(',').Select(v => Convert.ToInt32(v));
                _arrayEmp = _listTemp.Where(v => Modelo.Factorias.Servicios.ServicioComun.existeEmpresa(Instancia, v)).ToArray();
            }

            // Covers both a null array (no input) and an empty array (every id was filtered out).
            if ((_arrayEmp == null ? 0 : _arrayEmp.Length) == 0)
                _arrayEmp = new int[] { NumEmpresa };

            return _arrayEmp;
        }

        #region Eventos Menú "Configuración"
        /// <summary>
        /// Fills the Skins menu with one item per registered DevExpress skin. The scheduler's
        /// current skin is shown checked, and every item shares menuItemSkins_Click.
        /// </summary>
        private void CargarListaSkins()
        {
            foreach (DevExpress.Skins.SkinContainer skin in DevExpress.Skins.SkinManager.Default.Skins)
            {
                // The skin with this exact name is left out of the menu.
                if (skin.SkinName != "WelleToBotones")
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(skin.SkinName, null, new EventHandler(menuItemSkins_Click));
                    item.Checked = item.Text == scpAgenda.SkinName;
                    mnuSkins.DropDownItems.Add(item);
                }
            }
        }
        #endregion

        /// <summary>
        /// Joins the filter panel's condition and the colour panel's condition with AND. For
        /// example, "A" and "B" give "A AND B", "" and "B" give "B", and "A" and "" give "A".
        /// </summary>
        private string DevolverFiltroSeleccionado()
        {
            string strFiltro = this.pnlFiltroMultiple.FiltroSeleccionado;
            if (!string.IsNullOrEmpty(panelFiltroColor.FiltroSeleccionado))
                strFiltro += string.IsNullOrEmpty(strFiltro) ? panelFiltroColor.FiltroSeleccionado : " AND " + panelFiltroColor.FiltroSeleccionado;

            return strFiltro;
        }

        /// <summary>
        /// Both panels must recalculate before DevolverFiltroSeleccionado reads their
        /// FiltroSeleccionado values, otherwise the scheduler would be filtered with stale
        /// conditions.
        /// </summary>
        private void FiltrarCitas()
        {
            this.pnlFiltroMultiple.RecalcularFiltro(_calendariosVisible);
            panelFiltroColor.RecalcularFiltro();
            scpAgenda.FiltrarCitas(DevolverFiltroSeleccionado());
        }

        /// <summary>
        /// Reloads data only if the date range changed or forzarCarga is set. It always reapplies
        /// the filters to the scheduler, the list and the availability view, then restarts the
        /// refresh timer.
        /// </summary>
        private void CargarDatos(bool forzarCarga = false
                                , bool mantenerCitaSeleccionada = false)
        {
            // Skipped while the form is still initialising, so control events raised during setup
            // do not trigger queries.
            if (_inicializando)
                return;

            string idCitaSeleccionada = null;
            if (this.pnlFiltroMultiple.FechaDesde != _fechaDesde
                || this.pnlFiltroMultiple.FechaHasta != _fechaHasta
                || forzarCarga)
            {
                // Resets the scheduler's company list from Empresas before any query, because both
                // load paths read Empresas.
                scpAgenda.Empresas = Empresas;

                if (mantenerCitaSeleccionada)
                {
                    // The selected appointment's id is captured before the reload replaces the
                    // data, and it is reselected further down after filtering.
                    if (scpAgenda.TieneCitaSeleccionada)
                        idCitaSeleccionada = scpAgenda.CitaSeleccionada.Id.ToString();
                }

                // Applies the current collapsed state of the calendar split panel. This must run
                // before _calendariosVisible is read, which decides the load path below.
                MostrarOcultarCalendarios(!mnSplitCalendarios.Panel2Collapsed, false);

                if (!_calendariosVisible)
                {

                    ProgressForm pf = new ProgressForm();

                    pf.Text = "Cargando Agenda...";
                    pf.StartPosition = FormStartPosition.CenterParent;

                    // The query runs in the ProgressForm's work handler, while every scheduler and
                    // view update is marshalled to the UI thread with Invoke.
                    pf.DoWork += (ProgressForm o, DoWorkEventArgs args) =>
                    {
                        // The loaded range is recorded before EstablecerVistaTemporal runs,
                        // because that method reads _fechaDesde/_fechaHasta.Value to size the view
                        // and the LimitInterval.
                        _fechaDesde = this.pnlFiltroMultiple.FechaDesde;
                        _fechaHasta = this.pnlFiltroMultiple.FechaHasta;
                        this.Invoke(new Action(() => EstablecerVistaTemporal(this.pnlFiltroMultiple.PeriodoFechas)));

                        // A single company is queried by resource ids, while several companies are
                        // queried by resource names.
                        if (Empresas.Length == 1)
                            _datos = Modelo.Factorias.Servicios.ServicioHistorial.ObtenerActuacionesAgendadas(Instancia, Empresas[0]
                                                                                                              , scpAgenda.ListaRecursosSeleccionados.ToArray()
                                                                                                              , _fechaDesde.Value, _fechaHasta.Value);
                        else
                            _datos = Modelo.Factorias.Servicios.ServicioHistorial.ObtenerActuacionesAgendadas(Instancia, Empresas
                                                                                                              , scpAgenda.ListaNombreRecursosSeleccionados
                                                                                                              , _fechaDesde.Value, _fechaHasta.Value);
                        // Unpaid actions are fetched only when the debt image setting is on;
                        // otherwise _datosMorosos keeps whatever value it already held.
                        if (this.Configuracion.verImgDeudaAgd)
                            _datosMorosos = Modelo.Factorias.Servicios.ServicioAgenda.HistorialExpedientesDao.ObtenerActuacionesImpagadas(Instancia, Empresas);
                        this.Invoke(new Action(() => scpAgenda.CargarAgenda(_datos, _datosMorosos, _fechaDesde)));
                        // The list and availability views are loaded without forcing, so each
                        // reloads only if its panel is visible.
                        this.Invoke(new Action(() => CargarDatosVistaLista(false)));
                        this.Invoke(new Action(() => CargarDatosDisponibilidad(false)));
                    };

                    pf.ShowDialog(this);

                }
                else
                {
                    // When the change came from the calendar, the navigator already holds the
                    // user's selection, so it is not overwritten with the panel's dates.
                    if (!filtroCambiadoDesdeCalendario)
                    {
                        // Both handlers are detached while the selection and visible interval are
                        // set in code, so these programmatic changes do not re-enter loading. They
                        // are reattached afterwards.
                        dateNavigator.SelectionChanged -= dateNavigator_SelectionChanged;
                        scpAgenda.SchedulerControl.VisibleIntervalChanged -= scpAgenda_VisibleIntervalChanged;

                        dateNavigator.SelectedRanges.Clear();
                        // The end date is pushed one day forward because the range end is
                        // exclusive. FechaHasta 10 Jan selects 1–10 Jan inclusive when FechaDesde
                        // is 1 Jan.
                        dateNavigator.AddSelection(this.pnlFiltroMultiple.FechaDesde, this.pnlFiltroMultiple.FechaHasta.AddDays(1));

                        DevExpress.XtraScheduler.TimeIntervalCollection timeIntervals = new DevExpress.XtraScheduler.TimeIntervalCollection();
                        timeIntervals.Add(new DevExpress.XtraScheduler.TimeInterval(this.pnlFiltroMultiple.FechaDesde, this.pnlFiltroMultiple.FechaHasta.AddDays(1)));
                        scpAgenda.SchedulerControl.ActiveView.SetVisibleIntervals(timeIntervals);

                        if (this.pnlFiltroMultiple.PeriodoFechas == Modelo.Entidades.consulta.TipoPeriodo.Personalizado)
                        {
                            // Counts days inclusively. For example, 1 Jan to 21 Jan gives 22 Jan −
                            // 1 Jan = 21 days, which selects a 3-week month view. A 10-day range
                            // falls to the day view with DayCount 10.
                            int totalDays = (int)(this.pnlFiltroMultiple.FechaHasta.AddDays(1) - this.pnlFiltroMultiple.FechaDesde).TotalDays;

                            if (totalDays >= 30)
                            {
                                scpAgenda.ViewType = DevExpress.XtraScheduler.SchedulerViewType.Month;
                                scpAgenda.SchedulerControl.MonthView.WeekCount = 4;
                            }
                            else if (totalDays >= 21)
                            {
                                scpAgenda.ViewType = DevExpress.XtraScheduler.SchedulerViewType.Month;
                                scpAgenda.SchedulerControl.MonthView.WeekCount = 3;
                            }
                            else if (totalDays >= 14)
                            {
                                scpAgenda.ViewType = DevExpress.XtraScheduler.SchedulerViewType.Month;
                                scpAgenda.SchedulerControl.MonthView.WeekCount = 2;
                            }
                            else
                            {
                                scpAgenda.ViewType = DevExpress.XtraScheduler.SchedulerViewType.Day;
                                scpAgenda.DayCount = totalDays;
                            }

                        }
                        scpAgenda.SchedulerControl.VisibleIntervalChanged += scpAgenda_VisibleIntervalChanged;
                        dateNavigator.SelectionChanged += dateNavigator_SelectionChanged;
                    }

                    // Loading in calendar mode is delegated here, and that method decides whether
                    // the navigator's range needs a new query.
                    CargarDatosCalendario(forzarCarga);

                }
            }

            // Cleared after every call so that the next load without a calendar change resyncs the
            // navigator.
            filtroCambiadoDesdeCalendario = false;

            // Runs after filtering-related reloads. A null id is passed when nothing was selected
            // before.
            if (mantenerCitaSeleccionada)
                scpAgenda.SeleccionarCita(idCitaSeleccionada, true);
            FiltrarCitas();

            FiltrarDatosVistaLista();
            FiltrarDatosVistaDisponibilidad();

            // The list's remembered selection is used only once, by the reloads above, and is
            // discarded here.
            _idActSeleccionadaVistaLista = null;
            IniciarTimerActualizador();

        }

        /// <summary>
        /// Loads data for the range selected in the date navigator, or for the whole current year
        /// under the EsteAño period. It reapplies filters and reloads the secondary views, and
        /// queries only when the loaded range differs or forzarCarga is set.
        /// </summary>
        private void CargarDatosCalendario(bool forzarCarga = false)
        {
            if (_inicializando)
                return;

            // Detached for the whole method and reattached at the end, so interval changes caused
            // by loading do not call back into loading.
            scpAgenda.SchedulerControl.VisibleIntervalChanged -= scpAgenda_VisibleIntervalChanged;
            bool esPeriodoEsteAño = this.pnlFiltroMultiple.PeriodoFechas == Modelo.Entidades.consulta.TipoPeriodo.EsteAño;

            // With EsteAño, reload if the stored range is not exactly 1 Jan to 31 Dec of this
            // year. Otherwise, reload if it differs from the navigator's start or end date.
            if (!forzarCarga)          
                if (!esPeriodoEsteAño
                    && (_fechaDesde != dateNavigator.GetStartDate() || _fechaHasta != dateNavigator.GetEndDate()))
                    forzarCarga = true;
                else if (esPeriodoEsteAño)
                    if (_fechaDesde != new DateTime(DateTime.Today.Year, 1, 1) || _fechaHasta != new DateTime(DateTime.Today.Year, 12, 31))
                        forzarCarga = true;

            if (forzarCarga)
            {
                ProgressForm pf = new ProgressForm();

                pf.Text = "Cargando Calendario...";
                pf.StartPosition = FormStartPosition.CenterParent;

                pf.DoWork += (ProgressForm o, DoWorkEventArgs args) =>
                {
                    // Navigator dates are taken first and then overridden for EsteAño, so the year
                    // bounds win in that period.
                    _fechaDesde = dateNavigator.GetStartDate();
                    _fechaHasta = dateNavigator.GetEndDate();

                    if (esPeriodoEsteAño)
                    {
                        _fechaDesde = new DateTime(DateTime.Today.Year, 1, 1);
                        _fechaHasta = new DateTime(DateTime.Today.Year, 12, 31);
                    }

                    if (Empresas.Length == 1)
                        _datos = Modelo.Factorias.Servicios.ServicioHistorial.ObtenerActuacionesAgendadas(Instancia, Empresas[0]
                                                                                                          , scpAgenda.ListaRecursosSeleccionados.ToArray()
                                                                                                          , _fechaDesde.Value, _fechaHasta.Value);
                    else
                        _datos = Modelo.Factorias.Servicios.ServicioHistorial.ObtenerActuacionesAgendadas(Instancia, Empresas
                                                                                                          , scpAgenda.ListaNombreRecursosSeleccionados
                                                                                                          , _fechaDesde.Value, _fechaHasta.Value);
                    if (this.Configuracion.verImgDeudaAgd)
                        _datosMorosos = Modelo.Factorias.Servicios.ServicioAgenda.HistorialExpedientesDao.ObtenerActuacionesImpagadas(Instancia, Empresas);

                    // FiltrarCitas is applied after CargarAgenda because the new data replaces
                    // what the scheduler showed. The list is filtered right after it is reloaded
                    // from the new _datos.
                    this.Invoke(new Action(() => scpAgenda.CargarAgenda(_datos, _datosMorosos)));
                    this.Invoke(new Action(() => FiltrarCitas()));
                    this.Invoke(new Action(() => CargarDatosVistaLista(false)));
                    this.Invoke(new Action(() => FiltrarDatosVistaLista(false)));
                    this.Invoke(new Action(() => CargarDatosDisponibilidad(false)));
                };

                pf.ShowDialog(this);
            }
            scpAgenda.SchedulerControl.VisibleIntervalChanged += scpAgenda_VisibleIntervalChanged;
        }

        /// <summary>
        /// Builds a DataView RowFilter for the list copy from the selected resources, the selected
        /// classrooms (when grouped by Aula), the calendar days and the panel filters. It is
        /// applied only when the list is visible or filtering is forced.
        /// </summary>
        private void FiltrarDatosVistaLista(bool forzarFiltrado = false)
        {
            if (pnlListaActuaciones.Visible || forzarFiltrado)
            {
                // For example, resources 4 and 9 give "(subusu in (4,9))".
                string strFiltro = string.Format("(subusu in ({0}))", string.Join(",", scpAgenda.ListaRecursosSeleccionados));
                // Classroom names are quoted for the filter expression with embedded quotes
                // doubled, so O'Neil becomes 'O''Neil', and a null name becomes ''.
                if (scpAgenda.TipoRecursoAgrupado == SchedulerControlPanel.EnumTipoRecurso.Aula)
                    strFiltro += string.Format(" AND (aula in ({0}))", string.Join(",", scpAgenda.ListaAulasSeleccionadas.Select(l => string.Format("'{0}'", (l ?? string.Empty).Replace("'", "''"))).ToList()));

                // With calendar filtering, the date condition comes from the navigator's selected
                // days and the panel recalculates with its default argument. Otherwise the panel
                // recalculates with false and no calendar date condition is added.
                if (TieneFiltroCalendarios)
                {
                    this.pnlFiltroMultiple.RecalcularFiltro();
                    strFiltro += CrearFiltroFechasCalendario();
                }
                else
                    this.pnlFiltroMultiple.RecalcularFiltro(false);

                string strFiltroSeleccionado = DevolverFiltroSeleccionado();
                if (!string.IsNullOrEmpty(strFiltroSeleccionado))
                    strFiltro += string.Format(" AND {0}", strFiltroSeleccionado);

                if (pnlListaActuaciones.Visible || forzarFiltrado)
                {
                    // The selection handler is detached while the RowFilter changes, since
                    // changing the rows can change the grid selection. It is called explicitly
                    // afterwards instead.
                    pnlListaActuaciones.SelectionChanged -= pnlListaActuaciones_SelectionChanged;
                    _datosVistaLista.DefaultView.RowFilter = strFiltro;
                    pnlListaActuaciones.recalcularActualizarindicadores();
                    pnlListaActuaciones.SelectionChanged += pnlListaActuaciones_SelectionChanged;

                    // An empty result clears the scheduler selection. In multi-select mode the
                    // grid selection is cleared. Otherwise the handler runs once to sync the
                    // selection with the filtered rows.
                    if (_datosVistaLista.DefaultView.Count == 0)
                        scpAgenda.SeleccionarCita(null, true);
                    else
                        if (_TipoVista == TipoVistaAgenda.ListaSelMultiple)
                            pnlListaActuaciones.getCurrentGrid().ClearSelection();
                        else
                            pnlListaActuaciones_SelectionChanged(null);
                }
            }
        }

        /// <summary>
        /// Works like FiltrarDatosVistaLista for the availability copy, but without resource or
        /// classroom conditions. "1=1" gives the AND clauses a valid start.
        /// </summary>
        private void FiltrarDatosVistaDisponibilidad(bool forzarFiltrado = false)
        {
            if (pnlVistaDisponibilidad.Visible || forzarFiltrado)
            {
                string strFiltro = "1=1";

                if (TieneFiltroCalendarios)
                {
                    this.pnlFiltroMultiple.RecalcularFiltro();
                    strFiltro += CrearFiltroFechasCalendario();
                }
                else
                    this.pnlFiltroMultiple.RecalcularFiltro(false);

                string strFiltroSeleccionado = DevolverFiltroSeleccionado();
                if (!string.IsNullOrEmpty(strFiltroSeleccionado))
                    strFiltro += string.Format(" AND {0}", strFiltroSeleccionado);

                if (pnlVistaDisponibilidad.Visible || forzarFiltrado)
                {
                    pnlVistaDisponibilidad.SelectionChanged -= pnlVistaDisponibilidad_SelectionChanged;
                    _datosVistaDisponibilidad.DefaultView.RowFilter = strFiltro;
                    pnlVistaDisponibilidad.recalcularActualizarindicadores();
                    pnlVistaDisponibilidad.SelectionChanged += pnlVistaDisponibilidad_SelectionChanged;

                    if (_datosVistaDisponibilidad.DefaultView.Count == 0)
                        scpAgenda.SeleccionarCita(null, true);
                    else
                        pnlVistaDisponibilidad_SelectionChanged(null);
                }
            }
        }

        /// <summary>
        ///  Crea filtros de fechas para el DataTable de actuaciones teniendo en cuenta los DIAS SELECCIONADOS en el calendario
        ///  calendarios visible
        /// </summary>
        private string CrearFiltroFechasCalendario()
        {

            // The returned string starts with " AND (", so callers append it to an existing
            // condition. "1 = 1" is the start value before a period-specific filter replaces it.
            string _filtroFechas = "1 = 1";

            // For EsteAño the upper bound is inclusive (<= 31 Dec), while navigator ranges below
            // use an exclusive end.
            if (this.pnlFiltroMultiple.PeriodoFechas == Modelo.Entidades.consulta.TipoPeriodo.EsteAño)
                _filtroFechas = string.Format("(dfechaact >= '{0}' AND dfechaact <= '{1}')", new DateTime(DateTime.Today.Year, 1, 1).ToShortDateString()
                                                                                            , new DateTime(DateTime.Today.Year, 12, 31).ToShortDateString());
            else
            {
                _filtroFechas = string.Format("(dfechaact >= '{0}' AND dfechaact < '{1}')", dateNavigator.SelectionStart.ToShortDateString(), dateNavigator.SelectionEnd.ToShortDateString());
                // When the day span between SelectionStart and SelectionEnd differs from the
                // number of selected ranges, one OR clause is built per range instead of a single
                // span.
                if ((dateNavigator.SelectionEnd - dateNavigator.SelectionStart).Days != dateNavigator.SelectedRanges.Count)
                {
                    // En este caso no se han selecionado todos los días, se crea un filtro con las fechas que realmente seleccionadas
                    _filtroFechas = string.Empty;
                    // Each pass appends to the previous text as "prev OR (range)". The first pass
                    // has an empty prev and no OR, so two ranges give "(r1) OR (r2)".
                    foreach (DevExpress.XtraEditors.Controls.DateRange dr in dateNavigator.SelectedRanges)
                        _filtroFechas = string.Format("{3} {0} (dfechaact >= '{1}' AND dfechaact < '{2}')", string.IsNullOrEmpty(_filtroFechas) ? string.Empty : "OR", dr.StartDate.ToShortDateString(), dr.EndDate.ToShortDateString(), _filtroFechas);
                }
            }

            return string.Format(" AND ({0})", _filtroFechas);
        }

        /// <summary>
        /// The list gets its own copy of _datos, so its RowFilter does not affect the table the
        /// scheduler was loaded from.
        /// </summary>
        private void CargarDatosVistaLista(bool forzarRecarga = false)
        {
            if (pnlListaActuaciones.Visible || forzarRecarga)
            {
                // Rebuilt from _datos on each load, which drops any RowFilter set earlier. The
                // next FiltrarDatosVistaLista call sets it again.
                _datosVistaLista = _datos.Copy();
                pnlListaActuaciones.CargarDatos(contexto, _datosVistaLista, _idActSeleccionadaVistaLista);
            }
        }

        /// <summary>
        /// Copies _datos for the availability panel, then adds availability to that copy for the
        /// selected resources over the filter panel's date range, using the scheduler's scale and
        /// office hours.
        /// </summary>
        private void CargarDatosDisponibilidad(bool forzarRecarga = false)
        {
            if (pnlVistaDisponibilidad.Visible || forzarRecarga)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    _datosVistaDisponibilidad = _datos.Copy();
                    pnlVistaDisponibilidad.CargarDatos(contexto, _datosVistaDisponibilidad, _idActSeleccionadaVistaLista, true);
                    // The copy is passed by ref, so agregarDisponibilidad can replace
                    // _datosVistaDisponibilidad itself.
                    pnlVistaDisponibilidad.agregarDisponibilidad(scpAgenda.ListaRecursosSeleccionados, ref _datosVistaDisponibilidad, this.pnlFiltroMultiple.FechaDesde, this.pnlFiltroMultiple.FechaHasta
                                                                , scpAgenda.obtenerEscala(), scpAgenda.horainiofic, scpAgenda.horafinofic);
                }
                finally
                {
                    // Runs in finally, so the wait cursor is cleared even when loading throws.
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Picks the scheduler view for a date period and sets the LimitInterval. It reads
        /// _fechaDesde/_fechaHasta.Value, so both must be set before it is called, as CargarDatos
        /// does.
        /// </summary>
        private void EstablecerVistaTemporal(Modelo.Entidades.consulta.TipoPeriodo? periodoFechas)
        {
            bool filtroPorCalendario = TieneFiltroCalendarios;
            // Periods not listed here, including null, leave the view type as it is, but still
            // reach the LimitInterval line.
            switch (periodoFechas)
            {
                case Modelo.Entidades.consulta.TipoPeriodo.Hoy:
                case Modelo.Entidades.consulta.TipoPeriodo.Ayer:
                case Modelo.Entidades.consulta.TipoPeriodo.Mañana:
                    scpAgenda.ViewType = DevExpress.XtraScheduler.SchedulerViewType.Day;
                    scpAgenda.DayCount = 1;
                    break;
                case Modelo.Entidades.consulta.TipoPeriodo.SemanaLaboral:
                    scpAgenda.ViewType = DevExpress.XtraScheduler.SchedulerViewType.Day;
                    scpAgenda.DayCount = 5;
                    break;
                case Modelo.Entidades.consulta.TipoPeriodo.EstaSemana:
                case Modelo.Entidades.consulta.TipoPeriodo.Fin_semana:
                    scpAgenda.ViewType = DevExpress.XtraScheduler.SchedulerViewType.Day;
                    scpAgenda.DayCount = 7;
                    break;
                case Modelo.Entidades.consulta.TipoPeriodo.Ultimos15Dias:
                case Modelo.Entidades.consulta.TipoPeriodo.Proximos15Dias:
                    scpAgenda.ViewType = DevExpress.XtraScheduler.SchedulerViewType.Day;
                    scpAgenda.DayCount = 15;
                    break;
                case Modelo.Entidades.consulta.TipoPeriodo.EsteMes:
                case Modelo.Entidades.consulta.TipoPeriodo.MesAnterior:
                case Modelo.Entidades.consulta.TipoPeriodo.ProximoMes:
                case Modelo.Entidades.consulta.TipoPeriodo.EsteAño:
                case Modelo.Entidades.consulta.TipoPeriodo.Últimos_6_meses:
                case Modelo.Entidades.consulta.TipoPeriodo.Próximos_6_meses:
                    scpAgenda.ViewType = DevExpress.XtraScheduler.SchedulerViewType.Month;
                    break;
                case Modelo.Entidades.consulta.TipoPeriodo.Personalizado:
                case Modelo.Entidades.consulta.TipoPeriodo.Ultimos30Dias:
                case Modelo.Entidades.consulta.TipoPeriodo.Proximos30Dias:
                    // With calendar filtering on, the view size is left unchanged for these
                    // periods.
                    if (!filtroPorCalendario)
                    {
                        // For example, _fechaDesde 1 Mar and _fechaHasta 14 Mar give 14 days and a
                        // 2-week month view, while 1–5 Mar gives a 5-day day view.
                        int totalDays = (int)(_fechaHasta.Value.AddDays(1) - _fechaDesde.Value).TotalDays;

                        if (totalDays >= 30)
                        {
                            scpAgenda.ViewType = DevExpress.XtraScheduler.SchedulerViewType.Month;
                            scpAgenda.SchedulerControl.MonthView.WeekCount = 4;
                        }
                        else if (totalDays >= 21)
                        {
                            scpAgenda.ViewType = DevExpress.XtraScheduler.SchedulerViewType.Month;
                            scpAgenda.SchedulerControl.MonthView.WeekCount = 3;
                        }
                        else if (totalDays >= 14)
                        {
                            scpAgenda.ViewType = DevExpress.XtraScheduler.SchedulerViewType.Month;
                            scpAgenda.SchedulerControl.MonthView.WeekCount = 2;
                        }
                        else
                        {
                            scpAgenda.ViewType = DevExpress.XtraScheduler.SchedulerViewType.Day;
                            scpAgenda.DayCount = totalDays;
                        }
                    }
                    break;
            }

            // Limits navigation to the loaded range, ending at midnight after _fechaHasta. For
            // example, 1–31 Jan limits to 1 Jan–1 Feb. With calendar filtering the limit is
            // removed.
            scpAgenda.LimitInterval = !filtroPorCalendario ? new DevExpress.XtraScheduler.TimeInterval(_fechaDesde.Value, _fechaHasta.Value.AddDays(1)) : null;

        }
    }
}
