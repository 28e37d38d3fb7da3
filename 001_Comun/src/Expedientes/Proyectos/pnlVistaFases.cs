/*
 * Shows fases or tareas as appointments on a timeline scheduler grouped by resource, with a tab
 * control of pnlPestañaFases grids below it. A load through cargarDatos filters the caller's table
 * through its DefaultView, builds the SchedulerRecurso and SchedulerFase binding lists, binds them
 * to the storage and, in Fases mode, splits the rows into tabs by user or state. Selection is kept
 * in step both ways between the scheduler and the tab grids, and edits in a grid raise Refrescar
 * so the host can reload. In Tareas mode a task can be dragged to another date or resource, which
 * saves it through the oportunidad service, and a double click opens the task editor. Lookups of
 * users, tasks, expedientes and resource names are cached in dictionaries shared across the
 * loading methods.
 */
using Comun.Expedientes.Pestañas;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Reporting;
using DevExpress.XtraTab;
using Modelo.Entidades;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioExpedientes;
using Modelo.Servicios.ServicioOportunidades;
using Modelo.Servicios.ServicioUsuarios;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Expedientes.Proyectos
{
    /// <summary>
    /// The control must be filled through cargarDatos before selection, filtering or printing are
    /// used; until then Recursos, FasesMostradas and Fases are null.
    /// </summary>
    public class pnlVistaFases : UserControl
    {
        /// <summary>
        /// Chooses which row value becomes the scheduler resource that each fase or task sits
        /// under. cargarDatos, construirFiltro and the drop handler all switch on it, and only
        /// Usuarios and Estado get their own tab layouts in Fases mode.
        /// </summary>
        public enum Agrupacion
        {
            Usuarios,
            Estado,
            TipoFase,
            DescFase,
            Recurso
        }
        /// <summary>
        /// Selects which pair of time scales the timeline shows; see the Escala setter.
        /// </summary>
        public enum EscalaDeTiempo
        {
            Dia,
            Mes
        }
        /// <summary>
        /// Switches the whole control between two row schemas. Fases reads columns such as id,
        /// fase, usuario, fechaini and fechafin. Tareas reads task columns such as CampoCodOpor,
        /// dfecha, fechacierre and backcolor, and it also enables dragging, editing, the custom
        /// flyout and printing.
        /// </summary>
        public enum Funcion
        {
            Fases,
            Tareas
        }
        /// <summary>
        /// One scheduler appointment. inicializarXtraScheduler binds its property names by string
        /// (idFase, fechaInicio, fechaFin, idRecurso, label and the custom fields), so renaming a
        /// property breaks that mapping.
        /// </summary>
        public class SchedulerFase
        {
            public DateTime? fechaInicio { get; set; }
            public DateTime? fechaFin { get; set; }
            public int idFase { get; set; }
            public string nombre { get; set; }
            /// <summary>
            /// Set to 3 only when no backcolor is given; otherwise it stays 0 and the color comes
            /// from the backcolor custom field.
            /// </summary>
            public int label { get; set; }
            /// <summary>
            /// Holds the id of the SchedulerRecurso this appointment is drawn under, as an int
            /// boxed in object.
            /// </summary>
            public object idRecurso { get; set; }
            public string backcolor { get; set; }
            /// <summary>
            /// Caption naming the source of the end date in the task flyout: "Fecha Cierre", "Fecha
            /// Fin Prevista" or "Fin Tarea", as chosen in rellenarListaDeFases.
            /// </summary>
            public string campoFechaFin { get; set; }
            /// <summary>
            /// Holds the truncated expediente tooltip text, not an id.
            /// </summary>
            public string campoExpediente { get; set; }
            /// <summary>
            /// Preformatted percentage text such as "40%".
            /// </summary>
            public string progreso { get; set; }
            /// <summary>
            /// Durations built from counts of seconds; the flyout shows them as total hours,
            /// minutes and seconds.
            /// </summary>
            public TimeSpan? tiempoReal { get; set; }
            public TimeSpan? tiempoPrevisto { get; set; }

            /// <summary>
            /// Fases rows use the defaults, so they get label 3 and a null backcolor. Task rows
            /// pass the row's backcolor text, which the view-info and flyout handlers later parse
            /// as an integer color; an empty text also gets label 3.
            /// </summary>
            public SchedulerFase(int idFase, string nombre, object idRecurso, DateTime? startTime, DateTime? endTime, string backcolor = "", string campoFechaFin = "Fecha Cierre", string expediente = null, string progreso = null, TimeSpan? tiempoReal = null, TimeSpan? tiempoPrevisto = null)
            {
                this.idFase = idFase;
                this.nombre = nombre;
                this.idRecurso = idRecurso;
                this.fechaInicio = startTime;
                this.fechaFin = endTime;
                if (string.IsNullOrEmpty(backcolor))
                    label = 3;
                else
                    this.backcolor = backcolor;
                this.campoFechaFin = campoFechaFin;
                this.campoExpediente = expediente;
                this.progreso = progreso;
                this.tiempoReal = tiempoReal;
                this.tiempoPrevisto = tiempoPrevisto;
            }
        }
        /// <summary>
        /// One resource row of the timeline. The resource mappings in inicializarXtraScheduler bind
        /// id, nombre and color by name. Id 0 is used for "Despacho" and for the "Sin ..."
        /// placeholder captions.
        /// </summary>
        public class SchedulerRecurso
        {
            public string nombre { get; set; }
            public int id { get; set; }
            public Color color { get; set; }
            public SchedulerRecurso(int id, string nombre, Color color)
            {
                this.id = id;
                this.nombre = nombre;
                this.color = color;
            }
            /// <summary>
            /// Shows the name when a resource is displayed as text.
            /// </summary>
            public override string ToString()
            {
                return nombre;
            }
        }


        /// <summary>
        /// White. Resources get it as their color, weekend cells are painted with it, and a task
        /// whose backcolor converts to it is drawn in AzulW instead.
        /// </summary>
        private Color ColorDefecto = Color.White;
        /// <summary>
        /// Keyed by the long id from ServicioExpedientes.getIdExpediente. Only non-null results are
        /// stored, so a missing expediente is looked up again on every call.
        /// </summary>
        private Dictionary<long, expedien> cacheExpedientes = new Dictionary<long, expedien>();
        /// <summary>
        /// The user-name and oportunidad caches are keyed by (id, numEmpresa), so entries from
        /// another company are never reused. cargarDatos replaces these two and the expediente
        /// cache when eliminarCache is true. The resource-name cache below is not replaced there
        /// and keeps its entries for the life of the control.
        /// </summary>
        private Dictionary<Tuple<int, int>, string> cacheNombreUsuarios = new Dictionary<Tuple<int, int>, string>();
        private Dictionary<Tuple<int, int>, oporcli> cacheOportunidades = new Dictionary<Tuple<int, int>, oporcli>();
        private Dictionary<Tuple<string, int>, string> cacheNombreRecursos = new Dictionary<Tuple<string, int>, string>();
        /// <summary>
        /// Column names of task tables that the host can set. construirFiltro and RecursoTieneTarea
        /// read CampoNomUsuario, RecursoTieneTarea and rellenarListaDeFases read CampoCodUsu, and
        /// rellenarListaDeFases reads CampoCodOpor as the task id.
        /// </summary>
        public string CampoNomUsuario { get; set; } = "subusuario";
        public string CampoCodUsu { get; set; } = "icodusu";
        public string CampoCodOpor { get; set; } = "icodopor";
        /// <summary>
        /// Keys passed to rellenarListaDeFases to choose which row value names the resource.
        /// NOMBRE_USUARIO is also the mapped field name for resource captions and appointment
        /// subjects.
        /// </summary>
        private const string NOMBRE_USUARIO = "nombre";
        private const string NOMBRE_ESTADO = "estado";
        private const string NOMBRE_TIPOFASE = "tipo fase";
        private const string NOMBRE_DESCFASE = "descripcion fase";
        private const string NOMBRE_RECURSO = "recurso";
        /// <summary>
        /// Fallback appointment title when a task has no description text.
        /// </summary>
        private const string SIN_DESCRIPCION = "Sin Descripción";
        private const string SIN_ESTADO = "Sin estado";
        /// <summary>
        /// Maximum tooltip length; a longer text is cut to this many characters and "..." is
        /// appended.
        /// </summary>
        private const int LONG_EXP = 26;
        /// <summary>
        /// Initial ResourcesPerPage of the timeline.
        /// </summary>
        private const int USUARIOS_VISIBLES_POR_DEFECTO = 8;

        /// <summary>
        /// Data sources bound to the storage. cargarDatos replaces both with new lists on every
        /// call, and the rellenarListas overloads fill them.
        /// </summary>
        private BindingList<SchedulerRecurso> Recursos;
        private BindingList<SchedulerFase> FasesMostradas;
        /// <summary>
        /// The table passed to the last cargarDatos call. RecursoTieneTarea queries it with Select,
        /// which ignores the DefaultView RowFilter.
        /// </summary>
        private DataTable Fases;

        [System.ComponentModel.DefaultValue(true)]
        private bool mostrarGraficoDeFases;
        [System.ComponentModel.DefaultValue(true)]
        private bool mostrarListaDeFases;

        /// <summary>
        /// Designer-created controls: the scheduler sits in splitContainer1.Panel1 and the tab
        /// control holding pnlPestañaFases pages sits in Panel2.
        /// </summary>
        private DevExpress.XtraScheduler.SchedulerControl schedulerControl1;
        private DevExpress.XtraScheduler.SchedulerStorage schedulerStorage1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Controles.IxraLix.MNTabControl mnTabControl;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first, because inicializarXtraScheduler configures the
        /// controls it creates.
        /// </summary>
        public pnlVistaFases()
        {
            InitializeComponent();
            inicializarXtraScheduler();
        }

        /// <summary>
        /// Shows or hides the scheduler by collapsing the upper split panel.
        /// </summary>
        public bool MostrarGraficoDeFases
        {
            get
            {
                return mostrarGraficoDeFases;
            }
            set
            {
                mostrarGraficoDeFases = value;
                this.splitContainer1.Panel1Collapsed = !this.mostrarGraficoDeFases;
            }
        }
        /// <summary>
        /// Shows or hides the tab list by collapsing the lower split panel.
        /// </summary>
        public bool MostrarListaDeFases
        {
            get
            {
                return mostrarListaDeFases;
            }
            set
            {
                mostrarListaDeFases = value;
                this.splitContainer1.Panel2Collapsed = !this.mostrarListaDeFases;
            }
        }

        /// <summary>
        /// Scale instances created once in inicializarXtraScheduler and re-added by the Escala
        /// setter whenever the layout changes.
        /// </summary>
        TimeScaleYear escalaAño;
        TimeScaleMonth escalaMes;
        TimeScaleDay escalaDia;
        TimeScaleWeek escalaSemana;
        
        /// <summary>
        /// Starts as Dia, which matches the month-over-day scales that inicializarXtraScheduler
        /// sets up.
        /// </summary>
        [System.ComponentModel.DefaultValue(EscalaDeTiempo.Dia)]
        private EscalaDeTiempo escala = EscalaDeTiempo.Dia;
        /// <summary>
        /// Rebuilds the timeline scales. Dia shows month over day and paints weekends through
        /// CustomDrawTimeCell; Mes shows year over month without that handler.
        /// </summary>
        public EscalaDeTiempo Escala
        {
            get
            {
                return escala;
            }
            set
            {
                escala = value;
                TimeScaleCollection escalas = this.schedulerControl1.TimelineView.Scales;
                // Detaching first keeps the handler attached at most once however often the
                // property is set, and leaves it off for Mes. The constructor does not subscribe
                // it, so weekends are painted only after Escala has been set to Dia.
                schedulerControl1.CustomDrawTimeCell -= new CustomDrawObjectEventHandler(schedulerControl1_CustomDrawTimeCell);
                switch (escala)
                {
                    case EscalaDeTiempo.Dia:
                        escalas.Clear();
                        escalas.Add(escalaMes);
                        escalas.Add(escalaDia);
                        schedulerControl1.CustomDrawTimeCell += new CustomDrawObjectEventHandler(schedulerControl1_CustomDrawTimeCell);
                        break;
                    case EscalaDeTiempo.Mes:
                        escalas.Clear();
                        escalas.Add(escalaAño);
                        escalas.Add(escalaMes);
                        break;

                }
            }

        }
        /// <summary>
        /// State that cargarDatos captures for later event handlers. The filter dates, tuples,
        /// grouping and selected task id are stored only in Tareas mode, which is the mode where
        /// FilterResource and the drop handler use agrupacionSeleccionada.
        /// </summary>
        int numEmpresa;
        Funcion funcionSeleccionada;
        string fechaFiltroIni;
        string fechaFiltroFin;
        List<Tuple<subusu, bool>> tuplaUsuarios;
        List<Tuple<string, bool>> tuplaEstados;
        Agrupacion agrupacionSeleccionada;
        int idTareaSeleccionada;

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted DataTable filter literal; for
        /// example, O'Neil becomes O''Neil. A null value returns null, which concatenates as an
        /// empty string.
        /// </summary>
        private static string EscaparFiltro(string valor)
        {
            return valor?.Replace("'", "''");
        }

        /// <summary>
        /// Returns the expediente for a number and year through cacheExpedientes. The lookup itself
        /// uses the global company from AppContext rather than numEmpresa.
        /// </summary>
        private expedien CargarExpediente(int inumexp, int iyear)
        {
            long idexp = ServicioExpedientes.getIdExpediente(inumexp, iyear);
            if (cacheExpedientes.ContainsKey(idexp))
                return cacheExpedientes[idexp];
            else
            {
                expedien exp = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(Comun.AppContext.AppContext.instancia, Comun.AppContext.AppContext.numEmpresa, inumexp, iyear, false);
                if (exp != null)
                    cacheExpedientes.Add(idexp, exp);
                return exp;
            }
        }

        /// <summary>
        /// Returns the task for the id in the current company. Whatever the service returns is
        /// cached, null included, so each id is queried once per cache lifetime.
        /// </summary>
        private oporcli CargarOportunidad(int id)
        {
            Tuple<int, int> puntuacion = Tuple.Create(id, this.numEmpresa);
            if (!cacheOportunidades.ContainsKey(puntuacion))
                cacheOportunidades[puntuacion] = Modelo.Factorias.Servicios.ServicioOportunidades.buscarOportunidad(Comun.AppContext.AppContext.instancia, this.numEmpresa, id, true);
            return cacheOportunidades[puntuacion];
        }

        /// <summary>
        /// Same caching pattern for user display names, keyed by (user code, numEmpresa).
        /// </summary>
        private string CargarNombreUsuario(int id)
        {
            Tuple<int, int> puntuacion = Tuple.Create(id, this.numEmpresa);
            if (!cacheNombreUsuarios.ContainsKey(puntuacion))
                cacheNombreUsuarios[puntuacion] = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerNombreUsuario(Comun.AppContext.AppContext.instancia, this.numEmpresa, id);
            return cacheNombreUsuarios[puntuacion];
        }

        /// <summary>
        /// Finds the worker-type clients linked to the task id and keeps each snombrecli once, in
        /// first-seen order. The names are cached joined with ';', so rows Ana, Luis, Ana give
        /// "Ana;Luis". rellenarListaDeFases splits this text on ';' to place the task under each
        /// name. A task with no linked rows gives an empty string.
        /// </summary>
        private string CargarNombreRecurso(string id)
        {
            Tuple<string, int> puntuacion = Tuple.Create(id, this.numEmpresa);
            if (!cacheNombreRecursos.ContainsKey(puntuacion))
            {
                DataTable tablaRecursos = Modelo.Factorias.Servicios.ServicioOportunidades.ObtenerIcodcliRelacionados(Comun.AppContext.AppContext.ContextoUsu, new List<string>() { id}, ServicioClientes.tipoCliente.Trabajador);

                var listaRecursos = new List<string>();
                foreach (DataRow dr in tablaRecursos.Rows)
                {
                    var recursoIndividual = Convert.ToString(dr["snombrecli"]);
                    if (!listaRecursos.Contains(recursoIndividual))
                        listaRecursos.Add(recursoIndividual);
                }
                cacheNombreRecursos[puntuacion] = string.Join(";", listaRecursos);
            }
            return cacheNombreRecursos[puntuacion];
        }

        /// <summary>
        /// Inicializa el scheduler y las escalas de tiempo mostradas.
        /// </summary>
        private void inicializarXtraScheduler()
        {
            // Only the Timeline view is used, grouped by resource; the other views are disabled
            // below so the user cannot switch to them.
            schedulerControl1.ActiveViewType = SchedulerViewType.Timeline;
            this.schedulerControl1.TimelineView.GroupType = SchedulerGroupType.Resource;
            // Resource colors are stored as Color values, matching SchedulerRecurso.color.
            schedulerStorage1.Resources.ColorSaving = ColorSavingType.Color;
            escalaAño = new TimeScaleYear();
            escalaMes = new TimeScaleMonth();
            escalaDia = new TimeScaleDay();
            escalaSemana = new TimeScaleWeek();
            TimeScaleCollection escalas = this.schedulerControl1.TimelineView.Scales;

            // Starts with month-over-day scales, the same layout as EscalaDeTiempo.Dia but without
            // the weekend drawing handler.
            escalas.Clear();
            escalas.Add(escalaMes);
            escalas.Add(escalaDia);

            this.schedulerControl1.Start = DateTime.Today;

            schedulerControl1.Views.DayView.Enabled = false;
            schedulerControl1.Views.MonthView.Enabled = false;
            schedulerControl1.Views.GanttView.Enabled = false;
            schedulerControl1.Views.MonthView.Enabled = false;
            schedulerControl1.Views.WeekView.Enabled = false;
            schedulerControl1.Views.WorkWeekView.Enabled = false;

            // Read-only defaults: no creating, copying, deleting, dragging, resizing or editing of
            // appointments. InicializarOpcionesSchedulerGantt relaxes drag, edit and conflicts on
            // a Tareas load.
            schedulerControl1.OptionsCustomization.AllowAppointmentConflicts = AppointmentConflictsMode.Forbidden;
            schedulerControl1.OptionsCustomization.AllowAppointmentCopy = UsedAppointmentType.None;
            schedulerControl1.OptionsCustomization.AllowAppointmentCreate = UsedAppointmentType.None;
            schedulerControl1.OptionsCustomization.AllowAppointmentDelete = UsedAppointmentType.None;
            schedulerControl1.OptionsCustomization.AllowAppointmentDrag = UsedAppointmentType.None;
            schedulerControl1.OptionsCustomization.AllowAppointmentDragBetweenResources = UsedAppointmentType.None;
            schedulerControl1.OptionsCustomization.AllowAppointmentEdit = UsedAppointmentType.None;
            schedulerControl1.OptionsCustomization.AllowAppointmentMultiSelect = false;
            schedulerControl1.OptionsCustomization.AllowAppointmentResize = UsedAppointmentType.None;
            schedulerControl1.OptionsCustomization.AllowInplaceEditor = UsedAppointmentType.None;
            schedulerControl1.ActiveView.ResourcesPerPage = USUARIOS_VISIBLES_POR_DEFECTO;

            // Mapping strings must match SchedulerRecurso property names; Caption maps to
            // "nombre".
            var resourceMapping = schedulerStorage1.Resources.Mappings;
            resourceMapping.Id = "id";
            resourceMapping.Caption = NOMBRE_USUARIO;
            resourceMapping.Color = "color";

            // Appointment fields map to SchedulerFase properties. Subject also maps to "nombre",
            // the title set in rellenarListaDeFases. AppointmentId maps to idFase, which
            // obtenerAppointmentPorIdFase reads back.
            var appointmentMapping = schedulerStorage1.Appointments.Mappings;
            appointmentMapping.AppointmentId = "idFase";
            appointmentMapping.Start = "fechaInicio";
            appointmentMapping.End = "fechaFin";
            appointmentMapping.Subject = NOMBRE_USUARIO;
            appointmentMapping.ResourceId = "idRecurso";
            appointmentMapping.Label = "label";

            // These custom fields carry the task extras to the view-info and flyout handlers,
            // which read them with CustomFields[name].
            schedulerStorage1.Appointments.CustomFieldMappings.Add(new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("backcolor", "backcolor"));
            schedulerStorage1.Appointments.CustomFieldMappings.Add(new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("campoFechaFin", "campoFechaFin"));
            schedulerStorage1.Appointments.CustomFieldMappings.Add(new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("campoExpediente", "campoExpediente"));
            schedulerStorage1.Appointments.CustomFieldMappings.Add(new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("progreso", "progreso"));
            schedulerStorage1.Appointments.CustomFieldMappings.Add(new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("tiempoReal", "tiempoReal"));
            schedulerStorage1.Appointments.CustomFieldMappings.Add(new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("tiempoPrevisto", "tiempoPrevisto"));

            // Scheduler-to-tab selection sync; the handler detaches itself while it selects a grid
            // row so that it is not re-entered.
            schedulerControl1.SelectedAppointments.CollectionChanged += new DevExpress.Utils.CollectionChangedEventHandler<Appointment>(scheduler_AppointmentSelectionChanged);
        }

        /// <summary>
        /// Attached only on Tareas loads. In Usuarios grouping it hides each user resource that has
        /// no task rows; every other grouping shows all resources.
        /// </summary>
        private void schedulerControl1_FilterResource(object sender, PersistentObjectCancelEventArgs e)
        {
            if (this.agrupacionSeleccionada == Agrupacion.Usuarios)
            {
                var resource = (Resource)e.Object;
                var cancelado = !RecursoTieneTarea(resource);
                e.Cancel = cancelado;
            }
        }

        /// <summary>
        /// A resource has tasks when some row's CampoNomUsuario equals its caption. The caption
        /// "despacho", in any case, instead matches rows whose CampoCodUsu is 0. Select runs over
        /// every row of Fases, so rows that the current RowFilter excludes still count.
        /// </summary>
        private bool RecursoTieneTarea(Resource res)
        {
            DataRow[] results = this.Fases.Select(this.CampoNomUsuario + " ='" + EscaparFiltro(res.Caption) + "'");
            if (results.Length > 0)
                return true;
            else if (res.Caption.ToLower() == "despacho")
            {
                results = this.Fases.Select(this.CampoCodUsu + "=0");
                if (results.Length > 0)
                    return true;
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Inicializa un tabPage pasado como argumento.
        /// </summary>
        /// <param name="pestañaFases">pnlPestañaFases.</param>
        private void inicializarPestañaFases(pnlPestañaFases pestañaFases)
        {
            // Tab grids hide their grid buttons, show the expediente columns and reload on every
            // CargarDatos.
            pestañaFases.MostrarBotonesGrid = false;
            pestañaFases.MostrarCamposExpediente = true;
            pestañaFases.RecargarSiempre = true;

            // Removing before adding keeps a single subscription if the same panel is initialised
            // again.
            pestañaFases.EventoSeleccionFaseCambiada -= pnlPestañaFases_SeleccionFaseCambiada;
            pestañaFases.EventoSeleccionFaseCambiada += pnlPestañaFases_SeleccionFaseCambiada;
            pestañaFases.EventoFaseModificada -= pnlPestañaFases_FaseModificada;
            pestañaFases.EventoFaseModificada += pnlPestañaFases_FaseModificada;
        }

        /// <summary>
        /// Obtiene las fases del dataTable dado y las guarda en la lista de fases mostradas, de acuerdo al recurso asociado.
        /// </summary>
        /// <param name="fases">tabla con los datos de fases.</param>
        /// <param name="recursosIds">diccionario con los recursos.</param>
        /// <param name="campoRelacionFase_Recurso">nombre campo relación fases recursos.</param>
        private void rellenarListaDeFases(DataTable fases, Dictionary<int, string> recursosIds, string campoRelacionFase_Recurso)
        {
            string nombreRecursoApronar ="";
            string titulo;
            string tooltip="";
            DateTime? f_ini;
            DateTime? f_fin;
            // Each row becomes zero or more SchedulerFase entries. A row needs both a start and an
            // end date, and its resource name must match a value in recursosIds, or be empty, to
            // be placed.
            foreach (DataRow row in fases.Rows)
            {
                // idRecurso holds the row's own id (CampoCodOpor for tasks, id for fases); it
                // becomes the appointment id, not the resource id.
                int idRecurso;
                if (funcionSeleccionada == Funcion.Tareas)
                    idRecurso = (int)row[this.CampoCodOpor];
                else
                    idRecurso = (int)row["id"];
                // Works out the resource name for the row according to the grouping key.
                switch (campoRelacionFase_Recurso)
                {
                    case NOMBRE_USUARIO:
                        {
                            // Tasks resolve the name from the numeric user code; a row with no
                            // code goes under the name "Despacho".
                            if (funcionSeleccionada == Funcion.Tareas)
                            {
                                if (!string.IsNullOrEmpty(Convert.ToString(row[this.CampoCodUsu])))
                                {
                                    nombreRecursoApronar = CargarNombreUsuario(Convert.ToInt32(row[this.CampoCodUsu]));
                                }
                                else
                                {
                                    nombreRecursoApronar = "Despacho";
                                }
                            }
                            else
                            {
                                // Fases rows carry the user name directly in the usuario column.
                                nombreRecursoApronar = row["usuario"].ToString();
                            }
                        } break;
                    // For tasks, the state, type and description come from the linked task record
                    // through CargarOportunidad. In Fases mode only the estado case reads the row.
                    case NOMBRE_ESTADO:
                        {
                            if (funcionSeleccionada == Funcion.Tareas)
                            {
                                if (!string.IsNullOrEmpty(Convert.ToString(row[this.CampoCodOpor])))
                                {
                                    nombreRecursoApronar = CargarOportunidad(idRecurso).estado;
                                }
                            }
                            else
                            {
                                nombreRecursoApronar = row[NOMBRE_ESTADO].ToString();
                            }
                        } break;
                    case NOMBRE_TIPOFASE:
                        {
                            if (funcionSeleccionada == Funcion.Tareas)
                            {
                                if (!string.IsNullOrEmpty(Convert.ToString(row[this.CampoCodOpor])))
                                {
                                    nombreRecursoApronar = CargarOportunidad(idRecurso).tipo;
                                }
                            }
                        } break;
                    case NOMBRE_DESCFASE:
                        {
                            if (funcionSeleccionada == Funcion.Tareas)
                            {
                                if (!string.IsNullOrEmpty(Convert.ToString(row[this.CampoCodOpor])))
                                {
                                    nombreRecursoApronar = CargarOportunidad(idRecurso).oportunidad;
                                }
                            }
                        } break;
                    // For tasks the value is the ';'-joined list from CargarNombreRecurso, which
                    // is split further down into one appointment per name.
                    case NOMBRE_RECURSO:
                        {
                            if (funcionSeleccionada == Funcion.Tareas)
                            {
                                string recursoId = Convert.ToString(row[this.CampoCodOpor]);
                                nombreRecursoApronar = CargarNombreRecurso(recursoId);
                            }
                        } break;
                }

                // Display values are reset before each row is read.
                titulo = SIN_DESCRIPCION;
                string campoFechaFin = "";
                tooltip = "";
                string progreso = "";
                expedien expediente_s = null;
                TimeSpan? tiempoPrevisto = null;
                TimeSpan? tiempoReal = null;

                // Task progress comes from porprogreso, and the durations come from tiempo and
                // tiempoprev, both counts of seconds; for example, tiempo 5400 gives 1 h 30 min.
                // The optional columns are checked with Columns.Contains, and unparsable text
                // leaves the duration null.
                if (funcionSeleccionada == Funcion.Tareas)
                {
                    if (row["porprogreso"] != DBNull.Value) progreso = string.Format("{0}%", row["porprogreso"]);
                    int tiempoSegundos;
                    if (fases.Columns.Contains("tiempo") && row["tiempo"] != DBNull.Value && int.TryParse(row["tiempo"]?.ToString(), out tiempoSegundos))
                        tiempoReal = new TimeSpan(0, 0, tiempoSegundos);
                    if (fases.Columns.Contains("tiempoprev") && row["tiempoprev"] != DBNull.Value && int.TryParse(row["tiempoprev"]?.ToString(), out tiempoSegundos))
                        tiempoPrevisto = new TimeSpan(0, 0, tiempoSegundos);

                    if (!string.IsNullOrEmpty(Convert.ToString(row[this.CampoCodOpor])))
                    {
                        // The title is the task's oportunidad text, or SIN_DESCRIPCION when that
                        // is empty. The same record also fills the durations and progress that the
                        // row lacked.
                        var oportunidad = CargarOportunidad(idRecurso);
                        titulo = oportunidad.oportunidad;
                        if (string.IsNullOrEmpty(titulo))
                            titulo = SIN_DESCRIPCION;

                        // Preferencia de tiempos:
                        // Si no hay tiempoprev pasa el tiempo normal a tiempoprev (por si acaso hay algun valor en el tiempo que no queremos cambiar.)
                        // si no hay tiempo real igualamos el previsto.
                        // Porcentaje progreso
                        if (!tiempoPrevisto.HasValue && oportunidad.tiempoprev.HasValue)
                            tiempoPrevisto = new TimeSpan(0, 0, oportunidad.tiempoprev.Value);
                        if (!tiempoReal.HasValue)
                            tiempoReal = new TimeSpan(0, 0, oportunidad.tiempo);

                        // With no value in the row and a null porprogreso on the record, this
                        // gives "0%".
                        if (string.IsNullOrWhiteSpace(progreso))
                            progreso = string.Format("{0}%", oportunidad.porprogreso ?? 0);

                        // The tooltip reads "expediente/year  description". When it is longer than
                        // LONG_EXP it is cut: a 40-character text becomes its first 26 characters
                        // plus "...", 29 characters in all.
                        if (oportunidad.inumexp.HasValue && oportunidad.iyear.HasValue)
                        {
                            expediente_s = this.CargarExpediente(oportunidad.inumexp.Value, oportunidad.iyear.Value);
                            if (expediente_s != null)
                                tooltip = string.Concat(expediente_s.expediente, "/", expediente_s.iyear, "  ", expediente_s?.descripcion);
                            if (tooltip.Length > LONG_EXP)
                                tooltip = tooltip.Substring(0, LONG_EXP) + "...";
                        }
                    }
                }
                else
                {
                    // Fases rows take their title straight from the fase column.
                    titulo = row["fase"].ToString();
                }

                // Dates are reset for each row, so a row without dates cannot inherit the previous
                // row's dates.
                f_ini = null;
                f_fin = null;
                // A task starts at dfecha. Its end comes from fechacierre, else fechafinprev, else
                // one day after the start, and campoFechaFin records which source was used.
                if (funcionSeleccionada == Funcion.Tareas)
                {
                    if (row["dfecha"] != DBNull.Value)
                    {
                        f_ini = (DateTime)row["dfecha"];
                    }
                    if (row["fechacierre"] != DBNull.Value)
                    {
                        // Adding 24 hours makes the end exclusive, so the closing day is drawn in
                        // full: a task from the 3rd to the 5th, both at midnight, spans the 3rd at
                        // 00:00 to the 6th at 00:00. The drop handler subtracts the day again.
                        f_fin = ((DateTime)row["fechacierre"]).AddHours(24);
                        campoFechaFin = "Fecha Cierre";
                    }
                    else if (row["fechafinprev"] != DBNull.Value)
                    {
                        f_fin = ((DateTime)row["fechafinprev"]).AddHours(24);
                        campoFechaFin = "Fecha Fin Prevista";
                    }
                    else if (f_ini.HasValue)
                    {
                        f_fin = f_ini.Value.AddDays(1);
                        campoFechaFin = "Fin Tarea";
                    }
                }
                else
                {
                    if (row["fechaini"] != DBNull.Value)
                    {
                        f_ini = (DateTime)row["fechaini"];
                    }
                    if (row["fechafin"] != DBNull.Value)
                    {
                        f_fin = ((DateTime)row["fechafin"]).AddHours(24);
                    }
                }
                // Rows lacking either date are not shown.
                if (f_ini != null && f_fin != null)
                {
                    var listaRecursos = new List<string>();
                    // Only task rows in Recurso grouping are split on ';', so one task can appear
                    // under several resources with the same idFase.
                    if (funcionSeleccionada == Funcion.Tareas && campoRelacionFase_Recurso == NOMBRE_RECURSO)
                        listaRecursos.AddRange(nombreRecursoApronar.Split(';'));
                    else
                        listaRecursos.Add(nombreRecursoApronar);
                    foreach (var recursoIndividual in listaRecursos)
                    {
                        // ContainsValue is checked separately because FirstOrDefault returns key 0
                        // when no value matches, which would look the same as a real resource 0.
                        // With duplicate names, the first key found wins.
                        bool existe = recursosIds.ContainsValue(recursoIndividual);
                        int id = recursosIds.FirstOrDefault(x => x.Value == recursoIndividual).Key;
                        if (existe)
                        {
                            // Task appointments carry the custom fields; fase appointments use the
                            // row id and the constructor defaults.
                            if (funcionSeleccionada == Funcion.Tareas)
                                FasesMostradas.Add(new SchedulerFase(idRecurso, titulo, id, f_ini, f_fin, row["backcolor"].ToString(), campoFechaFin, tooltip, progreso, tiempoReal, tiempoPrevisto));
                            else
                                FasesMostradas.Add(new SchedulerFase((int)row["id"], titulo, id, f_ini, f_fin));
                        }
                        else
                        {
                            // An unmatched name that is not empty is dropped. An empty name goes
                            // to resource 0 for tasks or to resource 1 for fases.
                            if (string.IsNullOrEmpty(recursoIndividual))
                            {
                                if (funcionSeleccionada == Funcion.Tareas)
                                    FasesMostradas.Add(new SchedulerFase(idRecurso, titulo, 0, f_ini, f_fin, row["backcolor"].ToString(), campoFechaFin, tooltip, progreso, tiempoReal, tiempoPrevisto));
                                else
                                    FasesMostradas.Add(new SchedulerFase((int)row["id"], titulo, 1, f_ini, f_fin));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rellena la lista de recursos y de fases en el formato que requiere el Scheduler.
        /// </summary>
        /// <param name="fases">tabla datos tareas/fases.</param>
        /// <param name="usuarios">lista de usuarios.</param>
        private void rellenarListas(DataTable fases, List<subusu> usuarios)
        {
            // Builds one resource per user and the id-to-name map used to place rows, then places
            // the rows by user name.
            Dictionary<int, string> recursos = new Dictionary<int, string>();
            if (funcionSeleccionada == Funcion.Tareas)
            {
                int autonumerico = 1;

                // Tareas with a user list: "despacho", in any case, is fixed at id 0, and the
                // other users get the running counter, which also advances past despacho. For the
                // sorted list Ana, Despacho, Luis the ids are 1, 0 and 3.
                if (usuarios.Count > 0)
                {
                    foreach (subusu usu in usuarios)
                    {
                        if (usu.nombre.ToLower() == "despacho")
                        {
                            Recursos.Add(new SchedulerRecurso(0, usu.nombre, ColorDefecto));
                        }
                        else
                            Recursos.Add(new SchedulerRecurso(autonumerico, usu.nombre, ColorDefecto));
                        recursos.Add(usu.nombre.ToLower() == "despacho" ? 0 : autonumerico, usu.nombre);
                        autonumerico++;
                    }
                }
                else
                {
                    // With no user list, the resources come from the distinct non-empty user names
                    // found through the icodusu column, numbered from 1 in row order.
                    ServicioUsuarios servUsuarios = new ServicioUsuarios();
                    List<string> usuariosGenerados = new List<string>();

                    foreach (DataRow fila in fases.Rows)
                    {
                        var valor = fila["icodusu"];
                        if (valor != DBNull.Value)
                        {
                            string nombreUsusario = servUsuarios.obtenerNombreUsuario(Comun.AppContext.AppContext.instancia, Comun.AppContext.AppContext.numEmpresa, Convert.ToInt32(valor.ToString()));
                            if (!string.IsNullOrEmpty(nombreUsusario))
                            {
                                if (!usuariosGenerados.Contains(nombreUsusario))
                                {
                                    usuariosGenerados.Add(nombreUsusario);
                                    SchedulerRecurso nuevo = new SchedulerRecurso(autonumerico, nombreUsusario, ColorDefecto);
                                    Recursos.Add(nuevo);
                                    recursos.Add(autonumerico, nombreUsusario);
                                    autonumerico++;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Fases mode numbers every user from 1 in list order, despacho included.
                int autonumerico = 1;
                foreach (subusu usu in usuarios)
                {
                    if (usu.nombre.ToLower()=="despacho")
                        Recursos.Add(new SchedulerRecurso(autonumerico, usu.nombre, ColorDefecto));
                    else
                        Recursos.Add(new SchedulerRecurso(autonumerico, usu.nombre, ColorDefecto));
                    recursos.Add(autonumerico, usu.nombre);
                    autonumerico++;
                }
            }

            // Rows are matched against the user names.
            rellenarListaDeFases(fases, recursos, NOMBRE_USUARIO);
        }

        /// <summary>
        /// Overload for value groupings (estado, tipo, descripción, recurso). estadosPosiblesFase
        /// lists the captions to show, and this method changes that list when it removes a
        /// placeholder.
        /// </summary>
        private void rellenarListas(DataTable fases, List<string> estadosPosiblesFase, Agrupacion agrupacion = Agrupacion.Estado)
        {
            Dictionary<int, string> recursos = new Dictionary<int, string>();
            if (funcionSeleccionada == Funcion.Tareas)
            {
                // In Tareas mode the placeholder caption for the grouping, if listed, becomes
                // resource 0 and is removed from the list so it is not numbered twice. It is not
                // added to the id map, so only rows with an empty value land on it.
                switch (agrupacion)
                {
                    case Agrupacion.Estado:
                        {
                            if (estadosPosiblesFase.Contains(SIN_ESTADO))
                            {
                                Recursos.Add(new SchedulerRecurso(0, SIN_ESTADO, ColorDefecto));
                                estadosPosiblesFase.Remove(SIN_ESTADO);
                            }
                        }; break;
                    case Agrupacion.TipoFase:
                        {
                            if (estadosPosiblesFase.Contains("Sin tipo"))
                            {
                                Recursos.Add(new SchedulerRecurso(0, "Sin tipo", ColorDefecto));
                                estadosPosiblesFase.Remove("Sin tipo");
                            }
                        }; break;
                    case Agrupacion.DescFase:
                        {
                            if (estadosPosiblesFase.Contains("Sin descripción"))
                            {
                                Recursos.Add(new SchedulerRecurso(0, "Sin descripción", ColorDefecto));
                                estadosPosiblesFase.Remove("Sin descripción");
                            }
                        }; break;
                    case Agrupacion.Recurso:
                        {
                            if (estadosPosiblesFase.Contains("Sin recurso"))
                            {
                                Recursos.Add(new SchedulerRecurso(0, "Sin recurso", ColorDefecto));
                                estadosPosiblesFase.Remove("Sin recurso");
                            }
                        }; break;
                    default:
                        {
                            if (estadosPosiblesFase.Contains(SIN_ESTADO))
                            {
                                Recursos.Add(new SchedulerRecurso(0, SIN_ESTADO, ColorDefecto));
                                estadosPosiblesFase.Remove(SIN_ESTADO);
                            }
                        }; break;
                }
                // The remaining captions are numbered from 1: for Sin estado, Abierto, Cerrado
                // this gives Sin estado 0, Abierto 1 and Cerrado 2.
                int autonumerico = 1;
                foreach (string item in estadosPosiblesFase)
                {
                    Recursos.Add(new SchedulerRecurso(autonumerico, item, ColorDefecto));
                    recursos.Add(autonumerico, item);
                    autonumerico++;
                }
            }
            else
            {
                int autonumerico;
                Agrupacion switchVar = agrupacion;
                // Fases mode always adds a Sin estado resource with id 0 and numbers every listed
                // caption from 1.
                Recursos.Add(new SchedulerRecurso(0, SIN_ESTADO, ColorDefecto));
                autonumerico = 1;
                foreach (string item in estadosPosiblesFase)
                {
                    Recursos.Add(new SchedulerRecurso(autonumerico, item, ColorDefecto));
                    recursos.Add(autonumerico, item);
                    autonumerico++;
                }
            }

            // Passes the key that matches the grouping so rellenarListaDeFases reads the right
            // value; an unknown grouping falls back to estado.
            switch (agrupacion)
            {
                case Agrupacion.Estado:
                    {
                        rellenarListaDeFases(fases, recursos, NOMBRE_ESTADO);
                    }
                    break;
                case Agrupacion.TipoFase:
                    {
                        rellenarListaDeFases(fases, recursos, NOMBRE_TIPOFASE);
                    }
                    break;
                case Agrupacion.DescFase:
                    {
                        rellenarListaDeFases(fases, recursos, NOMBRE_DESCFASE);
                    }; break;
                case Agrupacion.Recurso:
                    {
                        rellenarListaDeFases(fases, recursos, NOMBRE_RECURSO);
                    }; break;
                default:
                    {
                        rellenarListaDeFases(fases, recursos, NOMBRE_ESTADO);
                    }; break;
            }
        }

        /// <summary>
        /// Obtiene el appointment (fase) correspondiente al idFase pasado como argumento.
        /// </summary>
        /// <param name="idFase">Identificador de la fase.</param>
        /// <param name="fases">Objeto que contiene la colección de fases.</param>
        /// <returns>Appointment.</returns>
        private Appointment obtenerAppointmentPorIdFase(int idFase, AppointmentCollection fases)
        {
            // A linear scan by idFase that returns the first match, or null. When a task appears
            // under several resources, only its first appointment is returned.
            int idFaseAux;
            foreach (Appointment item in fases)
            {
                idFaseAux = (int)item.GetValue(this.schedulerStorage1, "idFase");
                if (idFaseAux == idFase)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Asigna las colecciones a los ítems del datasource del scheduler.
        /// </summary>
        private void inicializarSchedulerDatasources()
        {
            // Must be called after the lists are filled. cargarDatos calls it between BeginUpdate
            // and EndUpdate.
            schedulerStorage1.Resources.DataSource = Recursos;
            schedulerStorage1.Appointments.DataSource = FasesMostradas;
        }

        /// <summary>
        /// Obtiene el filtro que se usará en el dataTable de fases.
        /// </summary>
        /// <param name="usuarios">Lista de usuarios.</param>
        /// <param name="estados">Lista de estados.</param>
        /// <returns>Filtro.</returns>
        private string construirFiltro(List<subusu> usuarios, List<string> estados, Agrupacion agrupacion = Agrupacion.Estado)
        {

            // Builds a DataView RowFilter. The user part keeps rows whose user name
            // (CampoNomUsuario for tasks, usuario for fases) is in the list or empty. The value
            // part does the same for estado, tipo or oportunidad according to the grouping. A row
            // with an empty value always passes. With both lists empty the filter is an empty
            // string, which keeps every row.
            string filtro;
            string auxNomUsuario = funcionSeleccionada == Funcion.Tareas ? this.CampoNomUsuario : "usuario";
            filtro = "";
            if (usuarios.Count > 0)
            {
                filtro = "(" + auxNomUsuario + " in(";
                foreach (var usu in usuarios)
                {
                    filtro += "'" + EscaparFiltro(usu.nombre) + "',";
                }
                filtro += ")";
                filtro += " or " + auxNomUsuario + " is NULL or " + auxNomUsuario + " = '')";
            }

            // " and " joins the two parts only when both are present; with users but no values,
            // the filter is just the user part.
            if (usuarios.Count > 0 && estados.Count > 0)
            {
                filtro += " and ";
            }
            switch (agrupacion)
            {
                case Agrupacion.TipoFase:
                    {
                        if (estados.Count > 0)
                        {
                            filtro += " ( tipo in (";
                            foreach (string estado in estados)
                            {
                                filtro += "'" + EscaparFiltro(estado) + "',";
                            }
                            filtro += ")";
                            filtro += " or tipo is NULL or tipo = '')";
                        }
                    }; break;
                case Agrupacion.DescFase:
                    {
                        if (estados.Count > 0)
                        {
                            filtro += " ( oportunidad in (";
                            foreach (string estado in estados)
                            {
                                filtro += "'" + EscaparFiltro(estado) + "',";
                            }
                            filtro += ")";
                            filtro += " or oportunidad is NULL or oportunidad = '')";
                        }
                    }; break;
                // Recurso grouping has no column to test, so it adds a term that is always true;
                // this keeps the expression valid after the " and ".
                case Agrupacion.Recurso:
                    {
                        if(estados.Count > 0)
                            filtro += "(1=1)";
                    }; break;
                default:
                    {
                        if (estados.Count > 0)
                        {
                            filtro += " ( estado in (";
                            foreach (string estado in estados)
                            {
                                filtro += "'" + EscaparFiltro(estado) + "',";
                            }
                            filtro += ")";
                            filtro += " or estado is NULL or estado = '')";
                        }
                    }; break;
            }
            return filtro;
        }
        /// <summary>
        /// Tabs are built only in Fases mode, by user or by state, and the other groupings use the
        /// user tabs. In Tareas mode the tab list is left as it was.
        /// </summary>
        private void crearPestañasEnBaseAFiltros(Agrupacion agrupacion, List<Tuple<subusu, bool>> usuarios,
            List<Tuple<string, bool>> estados, DataTable tabla)
        {
            if (this.funcionSeleccionada != Funcion.Tareas)
            {
                switch (agrupacion)
                {
                    case Agrupacion.Usuarios:
                        {
                            var dic = this.obtenerListaDatosPorUsuarios(usuarios, tabla);
                            this.crearPestañasEnBaseAUsuarios(dic);
                        }; break;
                    case Agrupacion.Estado:
                        {
                            var dic = this.obtenerListaDatosPorEstados(estados, tabla);
                            this.crearPestañasEnBaseAEstados(dic);
                        }; break;
                    default:
                        {
                            var dic = this.obtenerListaDatosPorUsuarios(usuarios, tabla);
                            this.crearPestañasEnBaseAUsuarios(dic);
                        }; break;
                }
            }
        }
        /// <summary>
        /// Keeps one tab per dictionary entry, reusing an existing page whose Name matches and
        /// creating only the missing ones. Pages whose entries are gone are removed.
        /// </summary>
        private void crearPestañasEnBaseAUsuarios(Dictionary<subusu, DataTable> dic)
        {
            if (dic == null || dic.Count == 0) return;
            XtraTabPage tabPageOtros = null;
            XtraTabPage tabPageSinAsignar = null;
            List<string> auxListaPestañasUsadas = new List<string>();
            foreach (var tuple in dic)
            {
                // Tab key: tabFasesSubusu plus the user code, or tabFasesResto for the grouped
                // rest entry (a null key or code -1). Code 0 is the unassigned tab.
                var strSubUsu = tuple.Key != null && tuple.Key.icodsubusu > -1 ? "tabFasesSubusu" + tuple.Key.icodsubusu : "tabFasesResto";
                auxListaPestañasUsadas.Add(strSubUsu);
                XtraTabPage tabPage = null;
                foreach (XtraTabPage page in mnTabControl.TabPages)
                {
                    if (page.Name == strSubUsu)
                    {
                        tabPage = page;
                        if (strSubUsu == "tabFasesSubusu0")
                            tabPageSinAsignar = page;
                        if (strSubUsu == "tabFasesResto")
                            tabPageOtros = page;
                        break;
                    }
                }
                pnlPestañaFases pestañaFases;
                if (tabPage == null)
                {
                    tabPage = new XtraTabPage();
                    tabPage.Name = strSubUsu;
                    tabPage.Size = new Size(781, 105);
                    // Captions: code 0 gives "Fases Sin Asignar" and a named user gives "Fases
                    // Asignadas a" plus the name. The rest entry gives "Fases" when it is the only
                    // entry and "Fases Asignadas a OTROS" otherwise. The caption is set only when
                    // the page is created, so reused pages keep theirs apart from the renames
                    // below.
                    tabPage.Text = tuple.Key != null && tuple.Key.icodsubusu > -1 ? tuple.Key.icodsubusu == 0 ? "Fases Sin Asignar" : "Fases Asignadas a " + tuple.Key.nombre : dic.Count == 1 ? "Fases" : "Fases Asignadas a OTROS";
                    pestañaFases = new pnlPestañaFases();
                    pestañaFases.Dock = DockStyle.Fill;
                    pestañaFases.Location = new Point(0, 0);
                    pestañaFases.Name = tuple.Key != null && tuple.Key.icodsubusu > -1 ? "pnlPestañaFasesSubusu" + tuple.Key.icodsubusu : "pnlPestañaFasesRestoUsuarios";
                    pestañaFases.Size = new Size(781, 105);
                    pestañaFases.MostrarFiltros = pnlPestañaFases.EMostrarFiltros.Nunca;
                    tabPage.Controls.Add(pestañaFases);

                    if (tuple.Key == null || tuple.Key.icodsubusu == -1)
                        tabPageOtros = tabPage;
                    if (tuple.Key != null && tuple.Key.icodsubusu == 0)
                        tabPageSinAsignar = tabPage;
                    mnTabControl.TabPages.Add(tabPage);
                    this.inicializarPestañaFases(pestañaFases);
                }
                else
                {
                    // A reused page holds its pnlPestañaFases as its first child control, as added
                    // above.
                    pestañaFases = (pnlPestañaFases)tabPage.Controls[0];
                }
                // Reloads the tab on every call; the table is null when a selected user has no
                // rows.
                pestañaFases.CargarDatos(tuple.Value, this.numEmpresa);
            }

            // Pages are collected first and removed afterwards, so TabPages is not changed while
            // it is being enumerated.
            List<XtraTabPage> listaParaEliminar = new List<XtraTabPage>();

            foreach (XtraTabPage page in mnTabControl.TabPages)
            {
                if (!auxListaPestañasUsadas.Contains(page.Name))
                {
                    listaParaEliminar.Add(page);
                }
            }
            foreach (XtraTabPage page in listaParaEliminar)
            {
                mnTabControl.TabPages.Remove(page);
            }

            // Ordering: when only the rest tab and the unassigned tab remain, the rest tab becomes
            // "Fases Asignadas" and moves first. Otherwise the unassigned tab moves last, and the
            // rest tab, renamed "Otras Fases Asignadas", moves just before it.
            if (mnTabControl.TabPages.Count > 1)
            {
                if (mnTabControl.TabPages.Count == 2 && mnTabControl.TabPages.Contains(tabPageOtros)
                    && mnTabControl.TabPages.Contains(tabPageSinAsignar))
                {
                    tabPageOtros.Text = "Fases Asignadas";
                    mnTabControl.TabPages.Move(0, tabPageOtros);

                }
                else
                {
                    if (mnTabControl.TabPages.Contains(tabPageSinAsignar))
                    {
                        mnTabControl.TabPages.Move(mnTabControl.TabPages.Count - 1, tabPageSinAsignar);
                    }
                    if (mnTabControl.TabPages.Contains(tabPageOtros))
                    {
                        tabPageOtros.Text = "Otras Fases Asignadas";
                        int movePosition = mnTabControl.TabPages.Contains(tabPageSinAsignar) ? mnTabControl.TabPages.Count - 2 : mnTabControl.TabPages.Count - 1;
                        mnTabControl.TabPages.Move(movePosition, tabPageOtros);
                    }
                }

            }
        }
        /// <summary>
        /// Same reuse-and-prune scheme keyed by state: tabFasesEstado plus the state text, or
        /// tabFasesRestoEstados for the "-1" rest entry, which moves to the end.
        /// </summary>
        private void crearPestañasEnBaseAEstados(Dictionary<string, DataTable> dic)
        {
            if (dic == null || dic.Count == 0) return;
            XtraTabPage tabPageResto = null;
            XtraTabPage tabPageSinAsignar = null;
            List<string> auxListaPestañasUsadas = new List<string>();
            foreach (var tuple in dic)
            {
                var strEstado = tuple.Key != null && tuple.Key != "-1" ? "tabFasesEstado" + tuple.Key : "tabFasesRestoEstados";
                auxListaPestañasUsadas.Add(strEstado);
                XtraTabPage tabPage = null;
                foreach (XtraTabPage page in mnTabControl.TabPages)
                {
                    if (page.Name == strEstado)
                    {
                        tabPage = page;
                        if (strEstado == "tabFasesRestoEstados")
                            tabPageResto = page;
                        break;
                    }
                }
                pnlPestañaFases pestañaFases;
                if (tabPage == null)
                {
                    tabPage = new XtraTabPage();
                    tabPage.Name = strEstado;
                    tabPage.Size = new Size(781, 105);
                    // Captions are "Fases" plus the state; the rest entry gets "Fases" when it is
                    // alone and "Otras Fases" otherwise.
                    tabPage.Text = tuple.Key != null && tuple.Key != "-1" ? "Fases " + tuple.Key : dic.Count == 1 ? "Fases" : "Otras Fases";
                    pestañaFases = new pnlPestañaFases();
                    pestañaFases.Dock = DockStyle.Fill;
                    pestañaFases.Location = new Point(0, 0);
                    pestañaFases.Name = tuple.Key != null && tuple.Key != "-1" ? "pnlPestañaFasesEstado" + tuple.Key : "pnlPestañaFasesRestoEstados";
                    pestañaFases.Size = new Size(781, 105);
                    tabPage.Controls.Add(pestañaFases);

                    if (tuple.Key == null || tuple.Key == "-1")
                        tabPageResto = tabPage;
                    mnTabControl.TabPages.Add(tabPage);
                    this.inicializarPestañaFases(pestañaFases);
                }
                else
                {
                    pestañaFases = (pnlPestañaFases)tabPage.Controls[0];
                }
                pestañaFases.CargarDatos(tuple.Value, this.numEmpresa);
            }

            List<XtraTabPage> listaParaEliminar = new List<XtraTabPage>();

            foreach (XtraTabPage page in mnTabControl.TabPages)
            {
                if (!auxListaPestañasUsadas.Contains(page.Name))
                {
                    listaParaEliminar.Add(page);
                }
            }
            foreach (XtraTabPage page in listaParaEliminar)
            {
                mnTabControl.TabPages.Remove(page);
            }

            if (mnTabControl.TabPages.Count > 1)
            {
                if (mnTabControl.TabPages.Contains(tabPageResto))
                {
                    int movePosition = mnTabControl.TabPages.Contains(tabPageSinAsignar) ? mnTabControl.TabPages.Count - 2 : mnTabControl.TabPages.Count - 1;
                    mnTabControl.TabPages.Move(movePosition, tabPageResto);
                }
            }
        }

        /// <summary>
        /// Splits the rows into per-user tables. Each user flagged true gets its own entry, which
        /// is null when it has no rows. The rows of all users flagged false are merged into one
        /// table under a new subusu with code -1. For (Ana,true), (Luis,false), (Eva,false) the
        /// result holds Ana's rows and one rest entry with Luis's and Eva's rows.
        /// </summary>
        private Dictionary<subusu, DataTable> obtenerListaDatosPorUsuarios(List<Tuple<subusu, bool>> usuarios, DataTable datos)
        {
            Dictionary<subusu, DataTable> dic = new Dictionary<subusu, DataTable>();
            int length = 0;
            // Clone copies only the schema, so the rest table starts empty.
            DataTable restoPestañas = datos.Clone();
            // Tasks store the user in icodusu, fases in icodsubusu.
            string strNombreAEvaluar = this.funcionSeleccionada == Funcion.Tareas ? "icodusu" : "icodsubusu";

            foreach (var tupla in usuarios)
            {
                DataRow[] results = datos.Select(strNombreAEvaluar + "= " + tupla.Item1.icodsubusu.ToString());
                if (tupla.Item2)
                {
                    dic.Add(tupla.Item1, results.Length > 0 ? results.CopyToDataTable() : null);
                }
                else
                {
                    length++;
                    if (results.Length > 0)
                        results.CopyToDataTable(restoPestañas, LoadOption.PreserveChanges);
                }
            }
            if (length > 0)
            {
                dic.Add(new subusu() { icodsubusu = -1 }, restoPestañas);
            }

            return dic;
        }
        /// <summary>
        /// Same split by state, using LIKE against the escaped value. The rest entry uses the key
        /// "-1", which crearPestañasEnBaseAEstados recognises.
        /// </summary>
        private Dictionary<string, DataTable> obtenerListaDatosPorEstados(List<Tuple<string, bool>> estados, DataTable datos)
        {
            Dictionary<string, DataTable> dic = new Dictionary<string, DataTable>();
            int length = 0;
            DataTable restoPestañas = datos.Clone();

            foreach (var tupla in estados)
            {
                DataRow[] results = datos.Select("estado like '" + EscaparFiltro(tupla.Item1) + "'");
                if (tupla.Item2)
                {
                    dic.Add(tupla.Item1, results.Length > 0 ? results.CopyToDataTable() : null);
                }
                else
                {
                    length++;
                    if (results.Length > 0)
                        results.CopyToDataTable(restoPestañas, LoadOption.PreserveChanges);
                }
            }
            if (length > 0)
            {
                dic.Add("-1", restoPestañas);
            }

            return dic;
        }
        private Dictionary<string, DataTable> obtenerListaDatosPorTipoFase(List<Tuple<string, bool>> tiposFase, DataTable datos)
        {
            Dictionary<string, DataTable> dic = new Dictionary<string, DataTable>();
            int length = 0;
            DataTable restoPestañas = datos.Clone();

            foreach (var tupla in tiposFase)
            {
                DataRow[] results = datos.Select("estado like '" + EscaparFiltro(tupla.Item1) + "'");
                if (tupla.Item2)
                {
                    dic.Add(tupla.Item1, results.Length > 0 ? results.CopyToDataTable() : null);
                }
                else
                {
                    length++;
                    if (results.Length > 0)
                        results.CopyToDataTable(restoPestañas, LoadOption.PreserveChanges);
                }
            }
            if (length > 0)
            {
                dic.Add("-1", restoPestañas);
            }

            return dic;
        }
        private Dictionary<string, DataTable> obtenerListaDatosPorDescFase(List<Tuple<string, bool>> DescFase, DataTable datos)
        {
            Dictionary<string, DataTable> dic = new Dictionary<string, DataTable>();
            int length = 0;
            DataTable restoPestañas = datos.Clone();

            foreach (var tupla in DescFase)
            {
                DataRow[] results = datos.Select("estado like '" + EscaparFiltro(tupla.Item1) + "'");
                if (tupla.Item2)
                {
                    dic.Add(tupla.Item1, results.Length > 0 ? results.CopyToDataTable() : null);
                }
                else
                {
                    length++;
                    if (results.Length > 0)
                        results.CopyToDataTable(restoPestañas, LoadOption.PreserveChanges);
                }
            }
            if (length > 0)
            {
                dic.Add("-1", restoPestañas);
            }

            return dic;
        }

        /// <summary>
        /// Carga los datos pasados como argumento en el scheduler y en las pestañas de fases.
        /// </summary>
        /// <param name="numEmpresa">número de empresa.</param>
        /// <param name="fases">tabla de datos con las fases.</param>
        /// <param name="usuarios">lista de usuarios.</param>
        /// <param name="estados">lista de estados.</param>
        /// <param name="agrupacion">campo por el cual se agrupa: estado o usuarios.</param>
        public void cargarDatos(int numEmpresa, DataTable fases, List<Tuple<subusu, bool>> usuarios, List<Tuple<string, bool>> estados,Agrupacion agrupacion, Funcion funcion = Funcion.Fases, string fechainicioStr = null, string fechafinStr = null, int idFilaSeleccionada = 0, bool eliminarCache = true)
        {
            // All changes to the lists and bindings happen inside this BeginUpdate and the
            // matching EndUpdate at the end of the method.
            this.schedulerControl1.BeginUpdate();

            // New lists on every call, so nothing from a previous load stays in the sources.
            this.Recursos = new BindingList<SchedulerRecurso>();
            this.FasesMostradas = new BindingList<SchedulerFase>();

            this.numEmpresa = numEmpresa;
            // With eliminarCache false, lookups from earlier loads are reused; the user and
            // oportunidad keys include numEmpresa, so a change of company does not mix their
            // entries.
            if (eliminarCache)
            {
                this.cacheNombreUsuarios = new Dictionary<Tuple<int, int>, string>();
                this.cacheOportunidades = new Dictionary<Tuple<int, int>, oporcli>();
                this.cacheExpedientes = new Dictionary<long, expedien>();
            }
            // Plain lists are used for filtering and for building resources. The original tuples,
            // with their own-tab flags, go separately to the tab builders.
            List<subusu> listUsuario = usuarios.ConvertAll(x => x.Item1);
            List<string> listEstado = estados.ConvertAll(x => x.Item1);

            funcionSeleccionada = funcion;
            if (funcionSeleccionada == Funcion.Tareas)
            {
                // Sorting by name fixes the resource order and so the counter numbers that
                // rellenarListas assigns.
                listUsuario.Sort((x, y) => x.nombre.CompareTo(y.nombre));
                fechaFiltroIni = fechainicioStr;
                fechaFiltroFin = fechafinStr;
                tuplaUsuarios = usuarios;
                tuplaEstados = estados;
                agrupacionSeleccionada = agrupacion;
                idTareaSeleccionada = idFilaSeleccionada;
                this.InicializarOpcionesSchedulerGantt();
                // Missing dates default to today. The view starts at today when today lies within
                // the range, and at the range start otherwise. With a range from the 1st to the
                // 31st and today the 15th, Start is today; with today past the 31st, Start is the
                // 1st. An unparsable date string makes Convert.ToDateTime throw.
                DateTime fechaInicio = !string.IsNullOrEmpty(fechainicioStr) ? Convert.ToDateTime(fechainicioStr) : DateTime.Today;
                DateTime fechaFin = !string.IsNullOrEmpty(fechafinStr) ? Convert.ToDateTime(fechafinStr) : DateTime.Today;
                if (DateTime.Today.CompareTo(fechaInicio) >= 0 && DateTime.Today.CompareTo(fechaFin) <= 0)
                    schedulerControl1.Start = DateTime.Today;
                else
                    schedulerControl1.Start = fechaInicio;
            }
            // The caller's table itself is kept and its DefaultView.RowFilter is overwritten.
            // ToTable then copies only the filtered rows into aux, which feeds both the scheduler
            // and the tabs.
            this.Fases = fases;
            // A table with no columns skips filling and binding entirely, leaving the storage
            // bound to the lists it had before.
            if (Fases.Columns.Count > 0)
            {
                this.Fases.DefaultView.RowFilter = this.construirFiltro(listUsuario, listEstado, agrupacion);
                var aux = this.Fases.DefaultView.ToTable();

                // Usuarios, and any unknown value, build user resources; every other grouping
                // builds value resources from the state list.
                switch (agrupacion)
                {
                    case Agrupacion.Usuarios:
                        {
                            this.rellenarListas(aux, listUsuario);
                        }
                        break;
                    case Agrupacion.Estado:
                        {
                            this.rellenarListas(aux, listEstado, agrupacion);
                        }
                        break;
                    case Agrupacion.TipoFase:
                        {
                            this.rellenarListas(aux, listEstado, agrupacion);
                        }
                        break;
                    case Agrupacion.DescFase:
                        {
                            this.rellenarListas(aux, listEstado, agrupacion);
                        }; break;
                    case Agrupacion.Recurso:
                        {
                            this.rellenarListas(aux, listEstado, agrupacion);
                        }; break;
                    default:
                        {
                            this.rellenarListas(aux, listUsuario);
                        }
                        break;
                }

                // Inline Datasource with BindingList collection.
                inicializarSchedulerDatasources();

                // Selects the requested task again after the reload, if it is still shown.
                if (funcionSeleccionada == Funcion.Tareas && idFilaSeleccionada > 0)
                {
                    var appointment = this.obtenerAppointmentPorIdFase(idFilaSeleccionada, this.schedulerStorage1.Appointments.Items);
                    if (appointment != null)
                        this.schedulerControl1.ActiveView.SelectAppointment(appointment);
                }

                // The tabs are built from the same filtered rows.
                this.crearPestañasEnBaseAFiltros(agrupacion, usuarios, estados, aux);
            }
            this.schedulerControl1.EndUpdate();
        }
        /// <summary>
        /// Replaces the read-only defaults with the task-planning setup. The appointment form is
        /// allowed, start and end times are hidden in the Gantt view, drag and edit are set to
        /// Custom, and overlaps are allowed. The settings stay in effect for later loads, as no
        /// other method here sets them.
        /// </summary>
        private void InicializarOpcionesSchedulerGantt()
        {
            this.schedulerControl1.OptionsCustomization.AllowDisplayAppointmentForm = AllowDisplayAppointmentForm.Always;
            this.schedulerControl1.GanttView.AppointmentDisplayOptions.StartTimeVisibility = AppointmentTimeVisibility.Never;
            this.schedulerControl1.GanttView.AppointmentDisplayOptions.EndTimeVisibility = AppointmentTimeVisibility.Never;
            this.schedulerControl1.OptionsCustomization.AllowAppointmentDrag = UsedAppointmentType.Custom;
            this.schedulerControl1.OptionsCustomization.AllowAppointmentConflicts = AppointmentConflictsMode.Allowed;
            this.schedulerControl1.OptionsCustomization.AllowAppointmentEdit = UsedAppointmentType.Custom;
            this.schedulerControl1.OptionsCustomization.AllowAppointmentDragBetweenResources = UsedAppointmentType.Custom;

            // Removed and then added again because this runs on every Tareas load.
            this.schedulerControl1.DataStorage.FilterResource -= new PersistentObjectCancelEventHandler(this.schedulerControl1_FilterResource);
            this.schedulerControl1.DataStorage.FilterResource += new PersistentObjectCancelEventHandler(this.schedulerControl1_FilterResource);
        }

        /// <summary>
        /// Devuelve el atributo Recursos a través del objeto pnlVistaFases.
        /// </summary>
        /// <returns>Recursos.</returns>
        public BindingList<SchedulerRecurso> getRecursos()
        {
            // Returns the live list bound to the storage; it is null before the first cargarDatos.
            return Recursos;
        }

        /// <summary>
        /// Aplica un filtro al fasesBingindSource.
        /// </summary>
        /// <param name="filtro">String con el que se filtrará.</param>
        public void aplicarFiltro(string filtro)
        {
            // Forwards the filter text only to the grid of the selected tab. It expects a selected
            // tab whose first control is a pnlPestañaFases, as the tab builders create.
            pnlPestañaFases aux = (pnlPestañaFases)this.mnTabControl.SelectedTabPage.Controls[0];
            aux.aplicarFiltro(filtro);
        }

        // When selected item in the Tab Control is changed
        private void pnlPestañaFases_SeleccionFaseCambiada(object sender, pnlPestañaFases.EventoSeleccionFaseCambiadaArgs e)
        {
            // Grid-to-scheduler sync: selects the matching appointment, or clears the selection
            // when the fase is not on the timeline, for example because it has no dates.
            int idFase = e.idFase;
            var appointment = this.obtenerAppointmentPorIdFase(idFase, this.schedulerStorage1.Appointments.Items);
            if (appointment != null)
            {
                this.schedulerControl1.ActiveView.SelectAppointment(appointment);
            }
            else
            {
                this.schedulerControl1.SelectedAppointments.Clear();
            }
        }

        // When selected item in the Schedule is changed
        private void scheduler_AppointmentSelectionChanged(object sender, System.EventArgs e)
        {
            // Scheduler-to-grid sync, in Fases mode only. It selects the first tab whose grid
            // contains the appointment's id and selects that row.
            if (this.funcionSeleccionada != Funcion.Tareas)
            {
                if (this.schedulerControl1.SelectedAppointments.Count > 0)
                {
                    Appointment selectedAppointment = this.schedulerControl1.SelectedAppointments[0];
                    foreach (XtraTabPage page in mnTabControl.TabPages)
                    {
                        pnlPestañaFases pestañaFases = (pnlPestañaFases)page.Controls[0];

                        if (pestañaFases.ExisteFase((int)selectedAppointment.Id))
                        {
                            this.mnTabControl.SelectedTabPage = page;

                            // Detached during seleccionarFase so that a scheduler selection change
                            // raised while the grid row is selected does not re-enter this
                            // handler; it is attached again right after.
                            this.schedulerControl1.SelectedAppointments.CollectionChanged -=
                                new DevExpress.Utils.CollectionChangedEventHandler<Appointment>(scheduler_AppointmentSelectionChanged);
                            pestañaFases.seleccionarFase((int)selectedAppointment.Id);
                            this.schedulerControl1.SelectedAppointments.CollectionChanged +=
                                new DevExpress.Utils.CollectionChangedEventHandler<Appointment>(scheduler_AppointmentSelectionChanged);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Raised when data has changed. It is also passed as the save handler of the task editor
        /// and invoked after a drop.
        /// </summary>
        public event EventHandler Refrescar;

        // When some data in tab is changed.
        private void pnlPestañaFases_FaseModificada(object sender, pnlPestañaFases.EventoFaseModificadaArgs e)
        {
            // Does nothing without subscribers. Refrescar runs synchronously, so the lookup
            // afterwards searches whatever the storage holds once the handlers have returned.
            if (Refrescar != null)
            {
                int idFase = e.idFase;
                this.Refrescar(this, EventArgs.Empty);
                var appointment = this.obtenerAppointmentPorIdFase(idFase, this.schedulerStorage1.Appointments.Items);
                if (appointment != null)
                {
                    this.schedulerControl1.ActiveView.SelectAppointment(appointment);
                }
                else
                {
                    this.schedulerControl1.SelectedAppointments.Clear();
                }
            }
        }
        /// <summary>
        /// Tasks only: paints each appointment with its backcolor custom field, converted by
        /// Colores.DelphiIntColorToColor. A result equal to ColorDefecto is replaced by AzulW.
        /// </summary>
        private void schedulerControl1_AppointmentViewInfoCustomizing(object sender, AppointmentViewInfoCustomizingEventArgs e)
        {
            if (funcionSeleccionada == Funcion.Tareas)
            {
                Appointment apt = e.ViewInfo.Appointment;
                if (apt.CustomFields["backcolor"] != DBNull.Value)
                {
                    var backcolor = Modelo.Conversores.Colores.DelphiIntColorToColor(Convert.ToInt32(apt.CustomFields["backcolor"]));
                    if (backcolor == ColorDefecto) backcolor = Controles.IxraLix.AuxMNStyle.AzulW;
                    e.ViewInfo.Appearance.BackColor = backcolor;
                }
            }
        }
        /// <summary>
        /// Tasks only: builds an ImprimirVistaGantt report from the given table and columns and
        /// attaches a print adapter over the scheduler. It then generates the document and opens a
        /// modal preview; the print tool is disposed when the preview closes.
        /// </summary>
        public void ImprimirPanel(DataTable tabla, List<gestorcolumna> columnas)
        {
            if (funcionSeleccionada == Funcion.Tareas)
            {
                ImprimirVistaGantt print = new ImprimirVistaGantt(tabla, columnas);
                TimeInterval interval = new TimeInterval();
                SchedulerControlPrintAdapter schedAdapter = new SchedulerControlPrintAdapter(this.schedulerControl1);
                print.SchedulerAdapter = schedAdapter;
                print.CreateDocument(true);

                using (DevExpress.XtraReports.UI.ReportPrintTool printTool = new DevExpress.XtraReports.UI.ReportPrintTool(print))
                {
                    printTool.ShowPreviewDialog();
                }
            }
        }
        /// <summary>
        /// For tasks, replaces the default flyout with a pnlLayoutTareas. The flyout is built from
        /// the subject, the dates, the color, the end-date caption, the expediente text and three
        /// label/value pairs.
        /// </summary>
        private void schedulerControl1_AppointmentFlyoutShowing(object sender, AppointmentFlyoutShowingEventArgs e)
        {
            if (funcionSeleccionada == Funcion.Tareas)
            {
                if (e.FlyoutData.Appointment.CustomFields != null)
                {
                    var backcolor = Modelo.Conversores.Colores.DelphiIntColorToColor(Convert.ToInt32(e.FlyoutData.Appointment.CustomFields["backcolor"]));
                    var campoFechaFin = e.FlyoutData.Appointment.CustomFields["campoFechaFin"].ToString();
                    var expediente = e.FlyoutData.Appointment.CustomFields["campoExpediente"].ToString();
                    var progreso = e.FlyoutData.Appointment.CustomFields["progreso"].ToString();
                    var tiempoReal = (TimeSpan?)e.FlyoutData.Appointment.CustomFields["tiempoReal"];
                    // Durations show total hours first, so spans longer than a day do not wrap: 26
                    // h 5 min 3 s shows as "26:05:03". A null duration shows as an empty string.
                    var tiempoRealStr = tiempoReal.HasValue ? string.Format("{0}:{1:mm}:{1:ss}", Math.Floor(tiempoReal.Value.TotalHours), tiempoReal.Value) : "";
                    // The tiempoReal variable is reused to hold the planned time.
                    tiempoReal = (TimeSpan?)e.FlyoutData.Appointment.CustomFields["tiempoPrevisto"];
                    var tiempoPrevisto = tiempoReal.HasValue ? string.Format("{0}:{1:mm}:{1:ss}", Math.Floor(tiempoReal.Value.TotalHours), tiempoReal.Value) : "";

                    e.Control = new pnlLayoutTareas(e.FlyoutData.Subject, e.FlyoutData.Start, e.FlyoutData.End, backcolor, campoFechaFin, expediente, new Dictionary<string, string>() { { "Tiempo Real: ", tiempoRealStr }, { "Tiempo Prev.: ", tiempoPrevisto }, { "% Progreso:", progreso } });
                }
            }
        }
        /// <summary>
        /// Tasks only: opens the task editor for the first selected appointment, whose Id is the
        /// task id. The dialog is modal, and Refrescar runs when the form saves.
        /// </summary>
        private void schedulerControl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.funcionSeleccionada == Funcion.Tareas)
            {
                SchedulerControl control = sender as SchedulerControl;
                DevExpress.XtraScheduler.Drawing.SchedulerViewInfoBase activeViewInfo = control.ActiveView.ViewInfo;
                DevExpress.XtraScheduler.Drawing.SchedulerHitInfo hitInfo = activeViewInfo.CalcHitInfo(control.PointToClient(MousePosition), false);
                if (control.SelectedAppointments.Count > 0)
                {
                    var id = control.SelectedAppointments[0].Id;
                    var idStr = id.ToString();
                    var nuevaForm = frmEditarOportunidad.CrearFormEditarOportunidad(Comun.AppContext.AppContext.ContextoUsu, Comun.AppContext.AppContext.ejercicio, Convert.ToInt32(idStr), false, ServicioOportunidades.TipoOportunidad.tarea,
                        ServicioOportunidades.TipoOrigenOportunidad.NoEspecificado);
                    nuevaForm.OportunidadGuardada += this.Refrescar;
                    nuevaForm.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Saves a dragged task. In Recurso grouping the method returns at once, before any prompt
        /// or save.
        /// </summary>
        private void schedulerControl1_AppointmentDrop(object sender, AppointmentDragEventArgs e)
        {
            if (this.agrupacionSeleccionada == Agrupacion.Recurso)
                return;

            string caption = "¿Deseas arrastrar la tarea seleccionada?";
            // The prompt is shown only for tasks; answering No leaves the stored task unchanged.
            if (funcionSeleccionada == Funcion.Tareas && MessageBox.Show(caption, "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                var apt = e.EditedAppointment;
                var idApt = Convert.ToInt32(apt.Id);
                // Reads the task from the service rather than from cacheOportunidades. The old
                // start date is kept because ActualizarOportunidad receives it.
                oporcli opor = Modelo.Factorias.Servicios.ServicioOportunidades.buscarOportunidad(Comun.AppContext.AppContext.instancia, Comun.AppContext.AppContext.numEmpresa, idApt, true);
                DateTime original_fecha = opor.dfecha;
                opor.dfecha = e.EditedAppointment.Start;
                // The end undoes the 24-hour shift added in rellenarListaDeFases and keeps only
                // the date, so an end at the 6th at 00:00 is saved as the 5th. Only the field that
                // is already set is updated, the closing date taking priority.
                if (opor.fechacierre != null)
                {
                    opor.fechacierre = Convert.ToDateTime(e.EditedAppointment.End.AddDays(-1).ToShortDateString());
                }
                else if (opor.fechafinprev != null)
                {
                    opor.fechafinprev = Convert.ToDateTime(e.EditedAppointment.End.AddDays(-1).ToShortDateString());
                }

                // Moves the task to the resource it was dropped on. A user sets icodusu, and a
                // state or type sets that field, with the "sin ..." captions clearing it. A
                // description row sets the task's oportunidad text.
                switch (this.agrupacionSeleccionada)
                {
                    case Agrupacion.Usuarios:
                        {
                            if (e.HitResource.Caption.ToLower() != "despacho")
                            {
                                // Looks the user up by the resource caption.
                                subusu sub = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerUsuario(Comun.AppContext.AppContext.instancia, Comun.AppContext.AppContext.numEmpresa, e.HitResource.Caption);

                                opor.icodusu = sub.icodsubusu;
                                // en caso de cambiar el valor de la columna que marca el subusuario no es suficiente con coger el usuario dentro del recurso (para no cambiar el nombre del identificador de recurso)
                                // y debemos de cambiar el resource id de la propia appointment.
                                apt.ResourceId = e.HitResource.Id;
                            }
                            else
                            {
                                opor.icodusu = 0; // los que no tienen asignado un usuario valido los dejamos como 0.
                            }
                        }
                        break;
                    case Agrupacion.Estado:
                        {
                            if (e.HitResource.Caption.ToLower() != "sin estado")
                            {
                                opor.estado = e.HitResource.Caption;
                            }
                            else
                            {
                                opor.estado = "";
                            }
                        }
                        break;
                    case Agrupacion.TipoFase:
                        {
                            if (e.HitResource.Caption.ToLower() != "sin tipo")
                            {
                                opor.tipo = e.HitResource.Caption;
                            }
                            else
                            {
                                opor.tipo = "";
                            }
                        }
                        break;
                    case Agrupacion.DescFase:
                        {
                            opor.oportunidad = e.HitResource.Caption;
                        }; break;
                }
                Modelo.Factorias.Servicios.ServicioOportunidades.ActualizarOportunidad(Comun.AppContext.AppContext.instancia, Comun.AppContext.AppContext.numEmpresa, Comun.AppContext.AppContext.configuracion, opor, original_fecha);
                // Refrescar runs through Invoke, so the host's handlers run on this control's UI
                // thread.
                this.Invoke(this.Refrescar);
            }
        }
        /// <summary>
        /// Desactiva lo menu item que se muestran al hacer click derecho.
        /// </summary>
        private void schedulerControl1_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Empties the label submenu's items in Tareas mode; other menus are left as they are.
            if (e.Menu.Id == DevExpress.XtraScheduler.SchedulerMenuItemId.LabelSubMenu)
            {
                if (this.funcionSeleccionada == Funcion.Tareas)
                    e.Menu.Items.Clear();
            }
        }
        /// <summary>
        /// Attached only while Escala is Dia: paints Saturday and Sunday cells with ColorDefecto.
        /// </summary>
        private void schedulerControl1_CustomDrawTimeCell(object sender, CustomDrawObjectEventArgs e)
        {
            var celda = e.ObjectInfo as DevExpress.XtraScheduler.Drawing.TimeCell;
            DayOfWeek diaSemana = celda.Interval.Start.DayOfWeek;
            if (diaSemana == DayOfWeek.Saturday || diaSemana == DayOfWeek.Sunday)
                celda.Appearance.BackColor = ColorDefecto;
        }

        /// <summary>
        /// Standard designer disposal of the components container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a horizontal split with the scheduler in the upper panel (minimum 300)
        /// and the tab control in the lower one (minimum 100), plus most scheduler event wiring.
        /// FilterResource, CustomDrawTimeCell and the selection handler are attached in code
        /// instead.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraScheduler.TimeRuler timeRuler1 = new DevExpress.XtraScheduler.TimeRuler();
            DevExpress.XtraScheduler.TimeRuler timeRuler2 = new DevExpress.XtraScheduler.TimeRuler();
            this.schedulerControl1 = new DevExpress.XtraScheduler.SchedulerControl();
            this.schedulerStorage1 = new DevExpress.XtraScheduler.SchedulerStorage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.mnTabControl = new Controles.IxraLix.MNTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.schedulerControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.schedulerStorage1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mnTabControl)).BeginInit();
            this.SuspendLayout();
            // 
            // schedulerControl1
            // 
            this.schedulerControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.schedulerControl1.DataStorage = this.schedulerStorage1;
            this.schedulerControl1.Location = new System.Drawing.Point(1, 1);
            this.schedulerControl1.Name = "schedulerControl1";
            this.schedulerControl1.Size = new System.Drawing.Size(791, 396);
            this.schedulerControl1.Start = new System.DateTime(2016, 3, 28, 0, 0, 0, 0);
            this.schedulerControl1.TabIndex = 0;
            this.schedulerControl1.Text = "schedulerControl1";
            this.schedulerControl1.Views.DayView.TimeRulers.Add(timeRuler1);
            this.schedulerControl1.Views.WorkWeekView.TimeRulers.Add(timeRuler2);
            this.schedulerControl1.AppointmentViewInfoCustomizing += new DevExpress.XtraScheduler.AppointmentViewInfoCustomizingEventHandler(this.schedulerControl1_AppointmentViewInfoCustomizing);
            this.schedulerControl1.AppointmentDrop += new DevExpress.XtraScheduler.AppointmentDragEventHandler(this.schedulerControl1_AppointmentDrop);
            this.schedulerControl1.PopupMenuShowing += new DevExpress.XtraScheduler.PopupMenuShowingEventHandler(this.schedulerControl1_PopupMenuShowing);
            this.schedulerControl1.AppointmentFlyoutShowing += new DevExpress.XtraScheduler.AppointmentFlyoutShowingEventHandler(this.schedulerControl1_AppointmentFlyoutShowing);
            this.schedulerControl1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.schedulerControl1_MouseDoubleClick);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.schedulerControl1);
            this.splitContainer1.Panel1MinSize = 300;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.mnTabControl);
            this.splitContainer1.Panel2.Padding = new System.Windows.Forms.Padding(3);
            this.splitContainer1.Panel2MinSize = 100;
            this.splitContainer1.Size = new System.Drawing.Size(793, 545);
            this.splitContainer1.SplitterDistance = 400;
            this.splitContainer1.TabIndex = 0;
            // 
            // mnTabControl
            // 
            this.mnTabControl.AllowDrop = true;
            this.mnTabControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mnTabControl.Appearance.Options.UseBackColor = true;
            this.mnTabControl.ClaveRegistro = "devenv\\Form\\mnTabControl1";
            this.mnTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnTabControl.Location = new System.Drawing.Point(3, 3);
            this.mnTabControl.LookAndFeel.SkinName = "WelleToBotones";
            this.mnTabControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mnTabControl.Name = "mnTabControl";
            this.mnTabControl.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.mnTabControl.Size = new System.Drawing.Size(787, 135);
            this.mnTabControl.TabIndex = 2;
            // 
            // pnlVistaFases
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "pnlVistaFases";
            this.Size = new System.Drawing.Size(793, 545);
            ((System.ComponentModel.ISupportInitialize)(this.schedulerControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.schedulerStorage1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mnTabControl)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
