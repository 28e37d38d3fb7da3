/*
 * Sets up the agenda form's filter panel, time scale, option menus, calendar side panel and view
 * modes from the application configuration, per-user agenda settings and values stored in the
 * registry. CrearFiltros builds the quick-filter list, restores the saved filter state and then
 * settles the date period. AjustarTipoVistaAgenda switches which panels are visible, loads data
 * for the chosen view and adds or removes the availability filter. Several methods detach event
 * handlers before changing controls and reattach them afterwards, so the changes made here do not
 * raise those handlers. The view type and calendar visibility are written back to the registry
 * under CLAVE_VISTA and CLAVE_FILTROS, and read from there on the next load.
 */
using Comun.Auxiliar;
using Comun.Historial;
using Comun.Properties;
using DevExpress.Office.Utils;
using DevExpress.Printing;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraScheduler;
using DevExpress.XtraTab;
using Modelo;
using Modelo.Configuracion;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Gestor;
using Modelo.Servicios;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Modelo.Servicios.ServicioComun;
using Modelo.Servicios.ServicioEstadosCita;
using TipoPeriodo = Modelo.Entidades.consulta.TipoPeriodo;

namespace Comun.Agenda
{
    /// <summary>
    /// Contiene la visualización y la lógica de negocio del formulario para la Agenda.
    /// </summary>
    public partial class frmAgenda : Controles.IxraLix.MNMainForm
    {
        #region Agenda

        /// <summary>
        /// Builds the quick filters shown by pnlFiltroMultiple, adding a column filter only when
        /// its configuration flag is on. After the saved filter state is restored, the user's
        /// default period can override the date range, and the period is then adjusted depending on
        /// whether the calendar panel is shown.
        /// </summary>
        private void CrearFiltros()
        {
            this.panelFiltroColor.Instancia = this.Instancia;
            this.panelFiltroColor.NombreFiltroColor = "icbLabel";
            this.pnlFiltroMultiple.MostrarTodosFiltroFechas = false;
            // Shared key/value list for yes/no filters: the empty-string key is labelled Todas,
            // and 1 and 0 match the stored flag values. Both the Realizada filter and the Cobrado
            // filter reuse it.
            Dictionary<object, string> lista = new Dictionary<object, string>
            {
                { "", "Todas" },
                { (int)1, "Si" },
                { (int)(0), "No" }
            };

            List<FiltroDataTable> filtrosLista = new List<FiltroDataTable>
            {
                new FiltroDataTable("Actuación", "sactuacion"),
                new FiltroDataTable("Nombre", "snombrecli"),
                new FiltroDataTable("Numero", "numero"),
                new FiltroDataTable("Descripcion Expediente", "descripcion"),
                new FiltroDataTable("Usuario", "nomsubusu"),
                new FiltroDataTable("Tipo de Actuación", "tipo"),
                new FiltroDataTable("Realizada", "acturealizada", lista, Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido.ListaClaveValorComboBox)
            };

            // The appointment-state filter exists only when the scheduler shows that field. Key 0
            // is added first for appointments without a state, then one entry per state row keyed
            // by its id; ids must be unique and non-zero because Dictionary.Add throws on a
            // repeated key.
            if (scpAgenda.VerCampoEstadoCita)
            {
                Dictionary<object, string> lst = new Dictionary<object, string>();
                lst.Add(0, "Sin Estado");
                DataTable estados = Modelo.Factorias.Servicios.ServicioEstadosCita.ObtenerEstadosCita(Instancia, NumEmpresa, null, true);
                foreach (DataRow estado in estados.Rows)
                    lst.Add(Convert.ToInt32(estado["id"]), estado["descripcion"].ToString());
                filtrosLista.Add(new FiltroDataTable("Estado Cita", "idEstadoCita", lst, Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido.ListaClaveValoresMultiplesComboBox));
            }

            // Case-file filters depend on VerExpedientes, and each nested flag adds more columns.
            // Most flags are ints compared with 1, while bvericocobroage is a bool.
            if (Configuracion.VerExpedientes)
            {
                filtrosLista.AddRange(new List<FiltroDataTable>
                {
                    new FiltroDataTable("Referencia Propia", "srefabogado"),
                    new FiltroDataTable("Tipo Expediente", "tipoexp")
                });
                if (Configuracion.bverficjuzga == 1)
                {
                    filtrosLista.AddRange(new List<FiltroDataTable>
                    {
                        new FiltroDataTable("Tipo de Procedimiento", "procedimiento"),
                        new FiltroDataTable("Tipo de Asunto", "tipoasunto"),
                        new FiltroDataTable("Juzgado", "juzgadoPrincipal")
                    });
                }
                if (Configuracion.vertipoplazoseg == 1)
                {
                    filtrosLista.Add(new FiltroDataTable("Tipo Plazo", "tipoplazo"));
                }
                if (Configuracion.bverficcont == 1) { filtrosLista.Add(new FiltroDataTable("Contrario Principal", "snombreclicon")); }
                if (Configuracion.bverficabog == 1) { filtrosLista.Add(new FiltroDataTable("Abogado Propio", "snombreabo")); }
                if (Configuracion.bvericocobroage)
                {
                    filtrosLista.Add(new FiltroDataTable("Cobrado", "marcacobrado", lista, Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido.ListaClaveValorComboBox));
                }
            }

            // The filter list, date column and registry key are set before CargarFiltroRegistro,
            // which restores the saved main filter, search text and date period under
            // CLAVE_FILTROS.
            this.pnlFiltroMultiple.FiltrosBuscar = filtrosLista;

            this.pnlFiltroMultiple.FiltroFechaCampo = "dfechaact";
            this.pnlFiltroMultiple.ClaveRegistro = CLAVE_FILTROS;
            this.pnlFiltroMultiple.CargarFiltroRegistro(new OpcionesGuardarRegistro
            {
                GuardarFiltroPrincipalPorComboBox = true,
                GuardarTextoBusqueda = true,
                GuardarPeriodoFechas = true
            });
            // A configured default period for the user replaces the restored period, and -1 means
            // none is set. The integer is cast directly to TipoPeriodo, and the range is computed
            // from today for both bounds.
            int periodoPredef = obtenerPeriodoPredef();

            if (periodoPredef > -1)
            {
                TipoPeriodo periodicidad = (TipoPeriodo)(periodoPredef);
                DateTime fechaDesde;
                DateTime fechaHasta;
                GestorContextoSinCache.ObtenerFechasPeriodicidad(periodicidad, DateTime.Today, DateTime.Today, out fechaDesde, out fechaHasta);
                this.pnlFiltroMultiple.EstablecerFechasPeriodo(fechaDesde, fechaHasta, periodicidad);
            }

            // With calendars visible, the current dates are kept and only a missing period falls
            // back to EstaSemana.
            if (this.TieneFiltroCalendarios)
            {
                this.pnlFiltroMultiple.EstablecerFechasPeriodo(this.pnlFiltroMultiple.FechaDesde, this.pnlFiltroMultiple.FechaHasta,
                    this.pnlFiltroMultiple.PeriodoFechas.HasValue ? this.pnlFiltroMultiple.PeriodoFechas.Value : TipoPeriodo.EstaSemana);
            }
            else
            {
                // Without calendars, a restored EstaSemana period becomes today's date. In this
                // branch the ternary resolves to Hoy, because TieneFiltroCalendarios is false
                // here. Any other period keeps its dates and uses Hoy when no period is set.
                if (this.pnlFiltroMultiple.PeriodoFechas.Value == TipoPeriodo.EstaSemana)
                {
                    this.pnlFiltroMultiple.EstablecerFechasPeriodo(DateTime.Today, DateTime.Today,
                   this.TieneFiltroCalendarios ? TipoPeriodo.EstaSemana : TipoPeriodo.Hoy);
                }
                else
                {
                    this.pnlFiltroMultiple.EstablecerFechasPeriodo(this.pnlFiltroMultiple.FechaDesde,
               this.pnlFiltroMultiple.FechaHasta, this.pnlFiltroMultiple.PeriodoFechas.HasValue ? this.pnlFiltroMultiple.PeriodoFechas.Value : TipoPeriodo.Hoy);
                }
            }

            // The availability filter is added only while the availability panel is visible.
            if (this.pnlVistaDisponibilidad.Visible)
                agregarFiltroDisponibilidad();
        }

        /// <summary>
        /// Returns the default period from the agenda configuration of the operator behind the
        /// first selected resource, or -1. It requires at least one selected resource. A first id
        /// of 0 or less uses operator 1. For example, resource 5 is mapped through
        /// obtenerOperadorUsuario, and a confagenda with periodopredef 2 returns 2. A null
        /// configuration or a negative periodopredef yields -1.
        /// </summary>
        private int obtenerPeriodoPredef()
        {
            int periodoPredef = -1;
            int oper = 1;
            if (scpAgenda.ListaRecursosSeleccionados[0] > 0)
                oper = Modelo.Factorias.Servicios.ServicioComun.obtenerOperadorUsuario(Instancia, NumEmpresa, scpAgenda.ListaRecursosSeleccionados[0]);

            confagenda confAgenda = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionAgenda(Instancia, oper, default(ObtenerConfiguracion.version));
            if (confAgenda != null && confAgenda.periodopredef > -1)
                periodoPredef = confAgenda.periodopredef;
            return periodoPredef;
        }

        private void agregarFiltroDisponibilidad()
        {
            List<Comun.Auxiliar.FiltroConsulta> filtroDisponibilidad = new List<Comun.Auxiliar.FiltroConsulta>
            {
                new FiltroConsulta("Todos", "", new string[] {}),
                new FiltroConsulta("Disponible", string.Format("disponible='{0}'", "Disponible"), new string[] {}),
                new FiltroConsulta("Ocupado", string.Format("disponible='{0}'", "Ocupado"), new string[] {})
            };

            pnlFiltroMultiple.OcultarFiltroExtra = false;
            pnlFiltroMultiple.EtiquetaFiltroConsultaAdicional = string.Empty;
            pnlFiltroMultiple.ListaFiltroConsultaAdicional = filtroDisponibilidad;
            pnlFiltroMultiple.MaximumSize = new Size(1000, 0);
            pnlFiltroMultiple.Width = 1000;          
            panelFiltroColor.Left = 1110;
            pnlCalendarios.Left = 1077;
        }

        /// <summary>
        /// Reverses agregarFiltroDisponibilidad: it clears and hides the extra filter, narrows the
        /// filter panel and moves the calendar and colour panels back. AjustarTipoVistaAgenda calls
        /// it for every view except Disponibilidad.
        /// </summary>
        private void ocultarFiltroDisponibilidad()
        {
            this.pnlFiltroMultiple.ListaFiltroConsultaAdicional = new List<FiltroConsulta>();
            this.pnlFiltroMultiple.OcultarFiltroExtra = true;
            this.pnlFiltroMultiple.MaximumSize = new Size(750, 0);
            this.pnlFiltroMultiple.Width = 750;
            this.pnlCalendarios.Left = 827;
            this.panelFiltroColor.Left = 860;
        }

        #endregion

        #region Vista Calendario

        /// <summary>
        /// Sets the scheduler slot length in minutes. With exactly one selected resource, id 0 maps
        /// to operator 1 and any other id, negative ones included, goes through
        /// obtenerOperadorUsuario. The per-user interval is used only when per-user agenda settings
        /// are enabled and intervalominutos is positive; otherwise the global GestJuri interval
        /// applies. For example, intervalominutos 15 gives a 15-minute TimeSpan, and 0 falls back
        /// to the global value. Zero or several selected resources always use the global interval.
        /// </summary>
        private void CargarEscala()
        {
                if (scpAgenda.ListaRecursosSeleccionados.Count == 1)
            {
                int oper = -1;
                if (scpAgenda.ListaRecursosSeleccionados[0] == 0)
                    oper = 1;
                else
                    oper = Modelo.Factorias.Servicios.ServicioComun.obtenerOperadorUsuario(Instancia, NumEmpresa, scpAgenda.ListaRecursosSeleccionados[0]);

                confagenda confAgenda = null;
                if (Configuracion.bconfigusuariosagen)
                    confAgenda = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionAgenda(Instancia, oper, default(ObtenerConfiguracion.version));

                scpAgenda.TimeScale = new TimeSpan(0, (confAgenda != null && confAgenda.intervalominutos > 0)
                            ? confAgenda.intervalominutos : Modelo.Configuracion.GestJuri.Get(Instancia).intervalo, 0);
                // The cached agenda configuration in AppContext is cleared only in the
                // single-resource branch, after the per-user interval has been read.
                AppContext.AppContext.ConfiguracionAgenda = null;
            }
            else
            {
                scpAgenda.TimeScale = new TimeSpan(0, Modelo.Configuracion.GestJuri.Get(Instancia).intervalo, 0);
            }

        }

        private void MostrarHorasFueraOficina()
        {
            scpAgenda.MostrarHorasFueraOficina(Modelo.Configuracion.GestJuri.Get(Instancia).showoutofficehours);

            //Necesario para que se vuelva a cargar la siguiente vez
            Modelo.Configuracion.GestJuri.Get(Instancia).Inicializado = false;
        }

        #endregion

        #region Configuracion del Calendario del Panel Informativo

        /// <summary>
        /// The scale is loaded first, because MostrarHorasFueraOficina marks the GestJuri settings
        /// as uninitialised once it finishes.
        /// </summary>
        private void CargarConfiguracionCalendario()
        {
            this.CargarEscala();
            this.MostrarHorasFueraOficina();
        }

        /// <summary>
        /// Each position item is checked only when the informative panel position equals its value,
        /// so at most one of the three is checked.
        /// </summary>
        private void MarcarOpcionPosicion()
        {
            mnuPosicionEmergente.Checked = scpAgenda.PosicionPanelInformativo == SchedulerControlPanel.EnumPosicionPanel.Emergente;
            mnuFijoArriba.Checked = scpAgenda.PosicionPanelInformativo == SchedulerControlPanel.EnumPosicionPanel.Arriba;
            mnuFijoAbajo.Checked = scpAgenda.PosicionPanelInformativo == SchedulerControlPanel.EnumPosicionPanel.Abajo;
        }

        /// <summary>
        /// Double-click items follow the same one-value rule. The treatment option is visible only
        /// when either the odontogram or the periodontogram module is enabled.
        /// </summary>
        private void MarcarAccionDobleClick()
        {
            mnuConfigDobleClickActuacion.Checked = scpAgenda.AccionDoubleClick == SchedulerControlPanel.EnumAccionDobleClick.Actuacion;
            mnuConfigDobleClickActuacionPropia.Checked = scpAgenda.AccionDoubleClick == SchedulerControlPanel.EnumAccionDobleClick.ActuacionPropia;
            mnuConfigDobleClickTratamiento.Checked = scpAgenda.AccionDoubleClick == SchedulerControlPanel.EnumAccionDobleClick.Tratamiento;
            mnuConfigDobleClickTratamiento.Visible = Configuracion.bverodontograma == 1 || Configuracion.bVerPeriodontograma == true;
        }

        /// <summary>
        /// The classroom button appears only when the grouped resource type is Aula. Resource
        /// grouping maps to the user item or the classroom item depending on TipoRecursoAgrupado,
        /// so grouping by Resource with another resource type checks neither.
        /// </summary>
        private void MarcarTipoAgrupacion()
        {
            btnAulas.Visible = scpAgenda.TipoRecursoAgrupado == SchedulerControlPanel.EnumTipoRecurso.Aula;
            toolTip1.SetToolTip(btnAulas, EtiquetasIni.EtiqAula(true));

            mnuAgruparFecha.Checked = scpAgenda.TipoAgrupacion == SchedulerGroupType.Date;
            mnuAgruparUsuario.Checked = scpAgenda.TipoAgrupacion == SchedulerGroupType.Resource 
                && scpAgenda.TipoRecursoAgrupado == SchedulerControlPanel.EnumTipoRecurso.Usuario;
            mnuAgruparNinguno.Checked = scpAgenda.TipoAgrupacion == SchedulerGroupType.None;
            mnuAgruparAula.Checked = scpAgenda.TipoAgrupacion == SchedulerGroupType.Resource
                && scpAgenda.TipoRecursoAgrupado == SchedulerControlPanel.EnumTipoRecurso.Aula;
        }

        /// <summary>
        /// Both items mirror the global BotoneraArriba flag and are always checked opposite to each
        /// other.
        /// </summary>
        private void MarcarOpcionBotonera()
        {
            mnuBotoneraAbajo.Checked = !AppContext.AppContext.BotoneraArriba;
            mnuBotoneraArriba.Checked = AppContext.AppContext.BotoneraArriba;
        }

        private void MarcarModuloEstadosCita()
        {
            mnuMostrarEstadosCita.Checked = scpAgenda.VerCampoEstadoCita;
        }

        /// <summary>
        /// The charge-with-invoice menu is shown only when bverbtncobraractu is 1. Its two billing
        /// options are set as exact opposites, and while the menu is hidden their check state is
        /// left as it was.
        /// </summary>
        private void ConfiguracionOpcionesAvanzadas()
        {
            mnuCobrarConFactura.Visible = Configuracion.bverbtncobraractu == 1;
            if (mnuCobrarConFactura.Visible)
            {
                mnuFacturarPorTotales.Checked = Configuracion.facturarportotalagenda;
                mnuFacturarPorBI.Checked = !mnuFacturarPorTotales.Checked;
            }
        }      

        #endregion

        /// <summary>
        /// Establece las opciones visibles en el menú de personalización del Panel Informativo
        /// </summary>
        private void ConfigurarOpcionesPanelInformativo()
        {
            mnuPersonalizarExpedientes.Visible = Configuracion.VerExpedientes;
            mnuPersonalizarBases.Visible = this.TieneBaseDatosActivada();
            // The scheduler receives the personalisation menu after the visibility of its items
            // has been set.
            scpAgenda.MenuConfigPanel = this.mnuPersonalizarInformacion;
        }

        /// <summary>
        /// Indica si el usuario tiene alguna base de datos activada
        /// </summary>
        private bool TieneBaseDatosActivada()
        {
            // True when any database module is enabled. The checks mix int flags compared with 1,
            // bool flags, the string flag clipot compared with "1", and the operator-dependent
            // VerTerceros and VerProveedores. Evaluation stops at the first true operand.
            return Configuracion.bVerBaseDatosClientes ||
                    Configuracion.bvertrabajador == 1 ||
                    AppContext.AppContext.EtiquetasIni.clipot == "1" ||
                    Configuracion.VerTerceros(Operador) ||
                    Configuracion.bverpaciente == 1 ||
                    Configuracion.bveralumno == 1 ||
                    Configuracion.bvercompania == 1 ||
                    Configuracion.bvermascota == 1 ||
                    Configuracion.bvermutua == 1 || Configuracion.VerProveedores(Operador) || Configuracion.bvervoluntarios == 1 || Configuracion.bVerFinancieras
                    || Configuracion.bverterceraedad == 1;
        }

        #region Calendarios

        /// <summary>
        /// Registra la visibilidad del panel de calendarios de la agenda
        /// </summary>
        private void CargarCalendarios()
        {
            // Forces the panel to match TieneFiltroCalendarios even when the splitter already
            // does, so the navigator binding and the registry value are set on load.
            MostrarOcultarCalendarios(this.TieneFiltroCalendarios, true);
        }

        /// <summary>
        /// Muestra el panel de calendarios
        /// </summary>
        /// <param name="forzarMostrarOcultar">Hace la acción aunque antes estuviera a true o false el valor de _calendariosVisible</param>
        private void MostrarOcultarCalendarios(bool mostrar, bool forzarMostrarOcultar = false)
        {
            // Unless forced, the method returns when the collapsed state already equals !mostrar.
            if (!forzarMostrarOcultar && (this.mnSplitCalendarios.Panel2Collapsed == !mostrar))
                return;

            _calendariosVisible = mostrar;
            this.mnSplitCalendarios.Panel2Collapsed = !_calendariosVisible;
            this.btnCalendarios.Image = _calendariosVisible ? Resources.calendario_on : Resources.calendario;

            if (_calendariosVisible)
            {
                // VisibleIntervalChanged and Resize are removed while the scheduler start, the
                // navigator date and the selection are changed, and are added back afterwards.
                // SelectionChanged is only added here.
                this.scpAgenda.SchedulerControl.VisibleIntervalChanged -= this.scpAgenda_VisibleIntervalChanged;
                this.dateNavigator.Resize -= this.dateNavigator_Resize;
                // During initialisation the scheduler and navigator start at FechaDesde, and the
                // navigator selects the FechaDesde to FechaHasta range of the filter panel.
                if (_inicializando)
                {
                    this.scpAgenda.SchedulerControl.Start = this.pnlFiltroMultiple.FechaDesde;
                    this.dateNavigator.DateTime = this.pnlFiltroMultiple.FechaDesde;
                    this.dateNavigator.SetSelection(this.pnlFiltroMultiple.FechaDesde, this.pnlFiltroMultiple.FechaHasta);
                }
                // Clears the scheduler interval limit, binds the navigator to the scheduler and
                // restores the splitter position saved in the registry.
                this.scpAgenda.LimitInterval = null;
                this.dateNavigator.SchedulerControl = this.scpAgenda.SchedulerControl;
                this.mnSplitCalendarios.CargarRegistroPosicionSplitter();
                this.scpAgenda.SchedulerControl.VisibleIntervalChanged += this.scpAgenda_VisibleIntervalChanged;
                this.dateNavigator.Resize += this.dateNavigator_Resize;
                this.dateNavigator.SelectionChanged += dateNavigator_SelectionChanged;
            }
            else
            {
                // Hiding detaches the selection and interval handlers and unbinds the navigator;
                // the Resize handler stays attached.
                this.dateNavigator.SelectionChanged -= dateNavigator_SelectionChanged;
                this.scpAgenda.SchedulerControl.VisibleIntervalChanged -= this.scpAgenda_VisibleIntervalChanged;
                this.dateNavigator.SchedulerControl = null;
            }
            // Visibility is saved under CLAVE_FILTROS as MostrarCalendarios in both branches.
            Modelo.Configuracion.Registro.modificarClave(CLAVE_FILTROS, "MostrarCalendarios", _calendariosVisible);
        }

        #endregion

        #region Vista Lista

        /// <summary>
        /// Carga el tipo de vista que tendrá la agenda
        /// </summary>
        private void CargarTipoVistaAgenda()
        {
            // A stored name is parsed with Enum.Parse, which throws if the name is not a
            // TipoVistaAgenda member. A null or empty value keeps the current TipoVista.
            string tipoVistaReg = Modelo.Configuracion.Registro.leerClave(CLAVE_VISTA, "TipoVista");
            if (!string.IsNullOrEmpty(tipoVistaReg)) TipoVista = (TipoVistaAgenda)Enum.Parse(typeof(TipoVistaAgenda), tipoVistaReg);

            this.AjustarTipoVistaAgenda(this.TipoVista);
        }

        /// <summary>
        /// Muestra y oculta en la interfaz los componentes correspondientes al tipo de vista del calendario actual.
        /// </summary>
        private void AjustarTipoVistaAgenda(TipoVistaAgenda tipoVista)
        {
            // The previous view is kept so buttons can be re-enabled when switching into or out of
            // ListaSelMultiple.
            TipoVistaAgenda tipoVistaAnt = _TipoVista;

            // The list panel serves Lista, ListadoPestañas and ListaSelMultiple, and the scheduler
            // serves Calendario and Pestañas. Each view button shows its highlighted image only
            // for the active view.
            this.pnlListaActuaciones.Visible = tipoVista == TipoVistaAgenda.Lista || tipoVista == TipoVistaAgenda.ListadoPestañas || tipoVista == TipoVistaAgenda.ListaSelMultiple;
            this.scpAgenda.Visible = tipoVista == TipoVistaAgenda.Calendario || tipoVista == TipoVistaAgenda.Pestañas;
            this.btnVistaAgenda.Image = tipoVista == TipoVistaAgenda.Calendario ? Resources.btnagenda_verde : Resources.btnagenda;
            this.btnVistaLista.Image = tipoVista == TipoVistaAgenda.Lista ? Resources.vista_rejilla_verde : Resources.vista_rejilla;
            this.btnVistaPestañas.Image = tipoVista == TipoVistaAgenda.Pestañas ? Resources.vista_agenda_pestanas_verde : Resources.vista_agenda_pestanas;
            this.btnVistaListadoPestañas.Image = tipoVista == TipoVistaAgenda.ListadoPestañas ? Resources.vista_rejilla_pestañas_verde : Resources.vista_rejilla_pestañas;
            this.btnVistaDisponibilidad.Image = tipoVista == TipoVistaAgenda.Disponibilidad ? Resources.vista_huecos_on : Resources.vista_huecos;
            this.btnVistaSelMultiple.Image = tipoVista == TipoVistaAgenda.ListaSelMultiple ? Resources.vista_checks_verde : Resources.vista_checks;
            this.pnlVistaDisponibilidad.Visible = tipoVista == TipoVistaAgenda.Disponibilidad;

            bool mostrarPestañas = tipoVista == TipoVistaAgenda.Pestañas || tipoVista == TipoVistaAgenda.ListadoPestañas;
            this.mnSplitPestañas.Panel2Collapsed = !mostrarPestañas;

            // SelectionChanged is always detached first and reattached only while the list is
            // visible, so it is never subscribed twice.
            this.pnlListaActuaciones.SelectionChanged -= this.pnlListaActuaciones_SelectionChanged;
            if (this.pnlListaActuaciones.Visible)
            {
                // The informative panel is hidden in list views and tab views, which leaves it
                // shown for Calendario and Disponibilidad.
                this.scpAgenda.MostrarPanelInformativo = false;
                this.pnlListaActuaciones.SelectionChanged += this.pnlListaActuaciones_SelectionChanged;
            }
            else
            {
                this.scpAgenda.MostrarPanelInformativo = !mostrarPestañas;
            }
            this.scpAgenda.RecargarPanelInformativo();

            // _TipoVista is updated before data is loaded for the new view.
            this._TipoVista = tipoVista;

            // Calendar views rebuild the time view from the filter period. List views load and
            // filter their data and then choose single or multiple selection. The availability
            // view loads working hours, its data and its filter.
            switch (tipoVista)
            {
                case TipoVistaAgenda.Pestañas:
                case TipoVistaAgenda.Calendario:
                    this.EstablecerVistaTemporal(this.pnlFiltroMultiple.PeriodoFechas);
                    break;
                case TipoVistaAgenda.Lista:
                case TipoVistaAgenda.ListadoPestañas:
                case TipoVistaAgenda.ListaSelMultiple:
                    this.CargarDatosVistaLista(false);
                    this.FiltrarDatosVistaLista(false);
                    this.pnlListaActuaciones.TipoVista = tipoVista == TipoVistaAgenda.ListaSelMultiple ? Historial.pnlListaActuaciones.TipoVistaHistorial.SeleccionMultiple : Historial.pnlListaActuaciones.TipoVistaHistorial.SeleccionSimple;
                    break;
                case TipoVistaAgenda.Disponibilidad:
                    this.CargarHorarioLaboral();
                    this.CargarDatosDisponibilidad(false);
                    this.CargarDatosDisponibilidad(false);
                    this.FiltrarDatosVistaDisponibilidad(false);
                    if (this.pnlVistaDisponibilidad.Visible)
                        this.agregarFiltroDisponibilidad();
                    break;
            }

            // Tab views expand the tab splitter and restore its saved position, but only Pestañas
            // rebuilds the tabs here.
            if (mostrarPestañas)
            {
                this.mnSplitPestañas.Panel2Collapsed = false;
                this.mnSplitPestañas.CargarRegistroPosicionSplitter();

                if(tipoVista != TipoVistaAgenda.ListadoPestañas)
                    this.CargarPestañas();
            }
            
            else if (tipoVistaAnt == TipoVistaAgenda.ListaSelMultiple || this._TipoVista == TipoVistaAgenda.ListaSelMultiple)
                this.HabilitarBotones();

            // The availability view gets a navigator cell style provider built from the
            // availability data, the total and the work schedules. Every other view drops that
            // provider and hides the availability filter.
            if (TipoVista != TipoVistaAgenda.Disponibilidad)
            {
                ocultarFiltroDisponibilidad();
                this.dateNavigator.CellStyleProvider = null;
            }
            else
            {
                this.dateNavigator.CellStyleProvider = new CustomCellStyleProvider(dateNavigator, _datosVistaDisponibilidad, obtenerTotalDisponibilidad(), _listaHorarios);
            }

            // The chosen view is saved under CLAVE_VISTA as TipoVista and read back by
            // CargarTipoVistaAgenda.
            Modelo.Configuracion.Registro.modificarClave(CLAVE_VISTA, "TipoVista", _TipoVista);
        }
        #endregion

        #region Vista Pestañas

        /// <summary>
        /// Loads custom-field dictionaries for case files and clients only when their modules are
        /// enabled.
        /// </summary>
        private void CargarDiccionariosCamposPerso()
        {
            if (Configuracion.VerExpedientes)
                VisualizacionAgenda.CargarDiccionarioPersoCampos(Instancia, NumEmpresa, TipoEntidadAgenda.Expedientes);

            if (this.TieneBaseDatosActivada())
                VisualizacionAgenda.CargarDiccionarioPersoCampos(Instancia, NumEmpresa, TipoEntidadAgenda.Clientes);
        }

        /// <summary>
        /// Carga el filtro de empresas en las citas.
        /// Las empresas se guardan con el siguiente formato: "7,12,15"
        /// Esto indica que las empresas filtradas son 7, 12 y 15
        /// </summary>
        private void CargarFiltroEmpresas()
        {
            var empresasReg = Modelo.Configuracion.Registro.leerClave(CLAVE_FILTROS, FILTRO_EMPRESA);
            // _empresas is replaced on each call with the array parsed from the registry value.
            _empresas = ObtenerArraydeEmpresasDesdeString(empresasReg);
        }

        /// <summary>
        /// Carga el filtro de pestañas.
        /// </summary>
        private void CargarPestañas()
        {
            // Runs only in tab views. SelectedPageChanged is detached while the tabs are rebuilt
            // and reattached at the end.
            if (this.TipoVista == TipoVistaAgenda.Pestañas || this.TipoVista == TipoVistaAgenda.ListadoPestañas)
            {
                tabPestañas.SelectedPageChanged -= this.tabPestañas_SelectedPageChanged;

                // Tabs are built for client or case-file actuaciones, depending on the scheduler's
                // current citation type.
                int tipoCita = scpAgenda.EsCitaCliente ? (int)Modelo.Servicios.ServicioPerso.ServicioPerso.PersoEntidades.Segcli : (int)Modelo.Servicios.ServicioPerso.ServicioPerso.PersoEntidades.Segexp;

                // The tab manager for agenda actuaciones is created or updated for the chosen
                // entity type, using the "tipo" column.
                this.CrearActualizarGestorPestaña(Modelo.Gestor.ModulosControl.Agendacion, TipoGestorPestaña.Actuaciones, (int)tipoCita, "tipo");

                this.AñadirTabs(scpAgenda.EsCitaCliente);
                // The overdue tab is always made visible. The tab header is shown only when the
                // scheduler has a selected appointment, and the first visible page is reset to 0.
                this.tabActuacionesAtrasadas.PageVisible = true;

                this.ActualizarContenidoPestañas();
                this.tabPestañas.ShowTabHeader = scpAgenda.TieneCitaSeleccionada ? DefaultBoolean.True : DefaultBoolean.False;
                this.tabPestañas.FirstVisiblePageIndex = 0;
                this.tabPestañas.SelectedPageChanged += this.tabPestañas_SelectedPageChanged;
            }
        }

        #endregion
    }
}
