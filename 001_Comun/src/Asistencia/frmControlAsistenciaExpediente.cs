/*
 * Shows, for one course record, a grid of its clients with one image column per session and lets
 * the user mark attendance, absence or justified absence, add notes, print the result and save it.
 * Load runs inicializar, which sets the date range, the view combo and the state filter, and then
 * cargarTabla, which queries a table whose columns with '*' in their name are sessions, builds the
 * grid columns from it and binds it. Edits collect in listaActualizar, one entry per client, line
 * and date. Saving runs ejecucion behind a loading dialog, then CrearActuacionControl attaches the
 * printed report to a new activity. The controlesIniciados flag stops the date and view handlers
 * from refreshing while they set each other's values.
 */
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Modelo.Entidades;
using System.Linq;
using System.Drawing.Imaging;
using Comun.AppContext;
using DevExpress.XtraReports.Parameters;
using Modelo.Configuracion;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using Modelo.Auxiliar;
using static Modelo.Servicios.ServicioPlantillas.ServicioPlantillas;
using Modelo.Plantillas;
using static Comun.Seleccion.frmSeleccionarAdjunto;
using Comun.Auxiliar;
using Controles.IxraLix;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;
using static Comun.Auxiliar.EnviarDatos;
using static Modelo.Servicios.ServicioExpedientes.ServicioExpedientes;

namespace Comun.Asistencia
{
    public partial class frmControlAsistenciaExpediente : LorreVik
    {
        #region Enums

        /// <summary>
        /// Chooses the branch ImprimirAsistencia takes: a filled report, an empty report for hand
        /// marking, or printing through a Word template.
        /// </summary>
        public enum TipoImpresionAsistencia
        {
            Normal,
            AsistenciaVacía,
            ConPlantillaWord
        };
        #endregion Enums

        #region Properties

        /// <summary>
        /// Source of instance, company, operator and configuration; the expression-bodied
        /// properties below read it on each access instead of keeping their own copies.
        /// </summary>
        private Modelo.Contexto.ContextoUsu contexto;
        private string instancia => contexto.instancia;
        private int numEmpresa => contexto.numEmpresa;
        private Modelo.Entidades.Operador operador => contexto.operador;
        private Modelo.Entidades.config Config => contexto.configuracion;
        /// <summary>
        /// Lazily loaded template configuration for absence notices, used by ejecucion when it
        /// sends mail; a null result is not cached, so the lookup runs again on the next access.
        /// </summary>
        internal Modelo.Entidades.Plantillas.configplantillas configPlantNotifAusencia
        {
            get
            {
                // Cached in _configPlantNotifAusencia after the first lookup that finds something.
                if (_configPlantNotifAusencia == null)
                    _configPlantNotifAusencia = Modelo.Factorias.Servicios.ServicioPlantillas.buscarConfigplantillas(
                        instancia, numEmpresa, plantillaDef.notifausencia.ToString());

                return _configPlantNotifAusencia;
            }
        }
        /// <summary>
        /// Report header cells, built once by cargarValoresCabeceraInforme and then kept for the
        /// life of the form.
        /// </summary>
        internal List<CeldasValores> valoresCabecera
        {
            get
            {
                if (_valoresCabeceraInforme == null)
                {
                    _valoresCabeceraInforme = cargarValoresCabeceraInforme();
                }
                return _valoresCabeceraInforme;
            }
        }
        private Modelo.Entidades.configgenerales ConfigGenerales => AppContext.AppContext.configgenerales;
        /// <summary>
        /// Maps a client code to the full path of that client's main attachment image, used by
        /// CellFormatting for the "foto" column.
        /// </summary>
        private Dictionary<object, string> equivalencias
        {
            get
            {
                if (_equivalencias == null)
                {
                    _equivalencias = new Dictionary<object, string>();
                    // Each row contributes one entry, so a client code repeated in this table
                    // would make Add throw.
                    DataTable adjuntos = Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerAdjuntosPrincipalesCliente(instancia, numEmpresa);
                    foreach (DataRow row in adjuntos.Rows)
                    {
                        propiedadesAdjun.ETipoRuta tipoRuta = propiedadesAdjun.tipoRutaFromDataRow(row);
                        // The folder depends on the row's route type, so clients can resolve to
                        // different base directories.
                        var ruta = Modelo.Configuracion.ObtenerConfiguracion.directorio(instancia, numEmpresa, Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.Adjuntos, tipoRuta);
                        // Keys are boxed ints; the lookup in CellFormatting uses the cell value as
                        // key and matches because boxed ints compare by value.
                        _equivalencias.Add(row.Field<int>("icodcli"), ruta + row["imagen"].ToString());
                    }
                }
                return _equivalencias;
            }
        }

        #endregion Properties

        #region Constants

        /// <summary>
        /// Shown when printing finds no rows in the grid.
        /// </summary>
        private const string NO_ALUMNOS = "No hay ningún alumno en las fechas seleccionadas";
        /// <summary>
        /// Row height applied in RowPostPaint when photos are shown.
        /// </summary>
        private const short ALTO_FILA = 90;
        /// <summary>
        /// These texts are both the state values stored in session cells and the tooltips shown for
        /// them; the unjustified-absence state is compared by its literal "Ausencia No
        /// Justificada", which differs from its tooltip.
        /// </summary>
        private const string VALOR_ASISTENCIA_TOOLTIP = "Asistencia";
        private const string VALOR_AUSENCIA_TOOLTIP = "Ausencia";
        private const string VALOR_AUSENCIA_JUSTIFICADA_TOOLTIP = "Ausencia Justificada";
        private const string VALOR_AUSENCIA_SIN_JUSTIFICAR_TOOLTIP = "Ausencia Sin Justificar";
        private const string VALOR_SINMATRICULA_TOOLTIP = "Este alumno no tiene clase en este horario";

        #endregion

        #region Variables
        /// <summary>
        /// While false, the date and view change handlers do nothing; code that sets several
        /// controls in a row clears it first and sets it back afterwards.
        /// </summary>
        private bool controlesIniciados = true;
        /// <summary>
        /// Decided in btnAceptar_Click; when false, ejecucion skips registering the modifications.
        /// </summary>
        private bool crearActuNueva = true;
        /// <summary>
        /// Starts true and becomes false in ejecucion once there is anything to update or insert;
        /// nothing sets it back to true.
        /// </summary>
        private bool sinCambios = true;
        /// <summary>
        /// Comma-separated, single-quoted state values, for example "'A', 'B'"; passed to the data
        /// queries and the Word template print; empty when no state qualifies.
        /// </summary>
        private string filtroEstados ="";
        private string ActuacionPredef = "";

        /// <summary>
        /// Cell last right-clicked in the grid, used by the context menu actions.
        /// </summary>
        private int colIndex = 0;
        private int rowIndex = 0;
        /// <summary>
        /// Columns before this index are not session cells for the context menu; it is 1 without
        /// photos (Nombre) and 2 with them (Foto, Nombre).
        /// </summary>
        private int limiteCol = 0;

        /// <summary>
        /// Grid source; set to null when opening from an activity that has no clients.
        /// </summary>
        private DataTable clientes;
        private string etiquetaNif;
        /// <summary>
        /// Pending changes, one ControlAsistencia per client, line and date, updated in place by
        /// later edits to the same cell.
        /// </summary>
        private List<ControlAsistencia> listaActualizar;
        /// <summary>
        /// True when no session cell in the loaded data has a recorded state, meaning this is the
        /// first control for the period.
        /// </summary>
        private bool primerControl;

        //Cache:
        private Modelo.Entidades.Plantillas.configplantillas _configPlantNotifAusencia = null;
        private List<CeldasValores> _valoresCabeceraInforme = null;
        Dictionary<object, string> _equivalencias = null;
        #endregion Variables

        #region Initialization Methods

        /// <summary>
        /// Opens the form for a course record already loaded by the caller.
        /// </summary>
        public frmControlAsistenciaExpediente(Modelo.Contexto.ContextoUsu contexto, Modelo.Entidades.expedien expediente)
        {
            InitializeComponent();
            Icon = Comun.Properties.Resources.ico_agenda;
            this.contexto = contexto;
            this.expediente = expediente;
        }

        private Modelo.Entidades.expedien expediente;

        /// <summary>
        /// Opens the form by record number and year, loading the record through the expedient
        /// service.
        /// </summary>
        public frmControlAsistenciaExpediente(Modelo.Contexto.ContextoUsu contexto, int inumexp, int iyear)
        {
            InitializeComponent();
            Icon = Comun.Properties.Resources.ico_agenda;
            this.contexto = contexto;
            expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(
                instancia, numEmpresa, inumexp, iyear, true);
        }

        /// <summary>
        /// Set only by the activity constructor; when present it fixes both ends of the date range
        /// and hides the date panel.
        /// </summary>
        private System.DateTime? dfechaact;
        private Modelo.Entidades.segexp actuacion;

        /// <summary>
        /// Opens from one activity in the history: the record is found from the activity, and
        /// crearRejilla and cargarTabla then keep only that session's column and that activity's
        /// clients.
        /// </summary>
        public frmControlAsistenciaExpediente(Modelo.Contexto.ContextoUsu contexto, int idAct)
        {
            InitializeComponent();
            Icon = Comun.Properties.Resources.ico_agenda;
            this.contexto = contexto;
            actuacion = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, idAct);
            expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa,
                        actuacion.inumexp, actuacion.iyear, true);
            dfechaact = actuacion.dfechaact;
        }

        /// <summary>
        ///  Método que se ejecuta como clickado el botón de imprimir de este formulario.
        /// </summary>
        public void ImprimirAsistencia(DateTime fechaInicio, DateTime fechaFin, TipoImpresionAsistencia tipo = TipoImpresionAsistencia.Normal)
        {
            // Loads the given range without the date editors firing, then prints; both print calls
            // pass mostrarAviso as false, so an empty result shows a non-modal notice instead of a
            // modal one.
            CargarDatosForzada(fechaInicio, fechaFin);
            if (tipo == TipoImpresionAsistencia.AsistenciaVacía)
                ImprimirControlAsistencia(true, true, false);
            else if (tipo == TipoImpresionAsistencia.ConPlantillaWord)
                ImprimirAsistenciaPlantillaWord(false);
            else
                ImprimirControlAsistencia(false, true, false);
        }

        /// <summary>
        /// Crea las columnas del grid y construye la cabecera.
        /// </summary>
        private void crearRejilla()
        {
            // Reset because the grid is rebuilt on every refresh and the count is recomputed from
            // scratch.
            limiteCol = 0;
            gridClientes.ClaveRegistro = null;

            // Order matters: Foto, Nombre and icodcli come first, and the print pagination and
            // limiteCol rely on that prefix.
            List<Controles.Grid.IColumnaGrid> columnas = new List<Controles.Grid.IColumnaGrid>();

            if (Modelo.Configuracion.Visualizacion.FotoFichaDisponible(tipoCliente.ninguno, Config))
            {
                columnas.Add(new Controles.Grid.ColumnaGridImagen("Foto", "foto", 100, true));
                limiteCol++;
            }

            columnas.Add(new Controles.Grid.ColumnaGridTexto("Nombre", "snombrecli", 400));
            // Hidden client code column; CellFormatting, the double-click handler and
            // ObtenerSegCliDeColumna read it by name to identify the row's client.
            columnas.Add(new Controles.Grid.ColumnaGridTexto("icodcli", "icodcli", 120, false));
            limiteCol++;

            // Only source columns with '*' in their name become session columns; the text before
            // '*' is used as the visible label.
            foreach (DataColumn column in clientes.Columns)
            {
                if (column.ColumnName.Contains("*"))
                {
                    string columnName = column.ColumnName.Split('*')[0];

                    //frmControlAsistenciaExpediente es llamado desde historial con iNumAct:
                    if (actuacion != null && !columnName.Contains($"{actuacion.dfechaact.ToString("dd/MM/yyyy")} {actuacion.horainiact.Value.ToString("HH:mm")}"))
                    {
                        continue;
                    }

                    if (!Config.VerControlAsistenciaOld)
                    {
                        #region Crear columnas para la nueva visualización
                        // The weekday is taken from the Spanish culture and cut to three letters;
                        // the first 11 characters of the label are parsed as the date.
                        System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("es-ES");
                        string dia = culture.DateTimeFormat.GetDayName(DateTime.Parse(columnName.Substring(0, 11))
                                                .DayOfWeek).Substring(0, 3);

                        // Drops the century from the year: "05/03/2024 10:00" becomes "05/03/" +
                        // "24 10:00", that is "05/03/24 10:00".
                        columnName = columnName.Substring(0, 6) + columnName.Substring(8);

                        // The header combines weekday and shortened label, while the column is
                        // still bound to the full source column name.
                        columnas.Add(new Controles.Grid.ColumnaGridImagen($"{dia}, {columnName}", column.ColumnName, 130, true));
                        #endregion
                    }
                    else
                        columnas.Add(new Controles.Grid.ColumnaGridImagen(columnName, Modelo.GestionFormativa.GestionFormativa.escaparNombreColumnaCA(column.ColumnName), 130, true));
                }
            }

            gridClientes.añadirColumnas(columnas);

            // Zoom layout makes photos fit the cell; it needs the column created above, hence the
            // same availability check.
            if (Modelo.Configuracion.Visualizacion.FotoFichaDisponible(tipoCliente.ninguno, Config))
                ((DataGridViewImageColumn)gridClientes.Columns["Foto"]).ImageLayout = DataGridViewImageCellLayout.Zoom;

            gridClientes.NombreColumnaPrincipal = "snombrecli";
            gridClientes.AutoAdjustColumnsWidthToGridWidth = true;
        }
        private void inicializar()
        {
            // Turns the guard off so the date and combo assignments below do not trigger
            // refreshes; it is turned back on at the end.
            controlesIniciados = false;

            // With class management on, the state labels are hidden.
            if (Config.bvergestionclases)
            {
                lblValoresEstados.Visible = false;
                lblEstados.Visible = false;
            }

            ActuacionPredef = Modelo.GestionFormativa.GestionFormativa.obtenerActuacionPredefinida(instancia, numEmpresa);

            etiquetaNif = AppContext.AppContext.EtiquetasIni.NifCif(instancia, numEmpresa);

            // Cleared because inicializar runs again after the general settings are changed, and
            // the items would otherwise be duplicated.
            cmbVista.Items.Clear();

            pnlFiltro.FiltrosBuscar = new List<Comun.Auxiliar.FiltroDataTable> {
                     new Comun.Auxiliar.FiltroDataTable("Nombre", "snombrecli")};
            cmbVista.DisplayMember = "Texto";
            // "Diario" is index 0; in the new view with future dates allowed, Semanal, Mensual and
            // Personalizado follow as 1, 2 and 3, which are the indexes the date handlers and
            // calcularCombo switch on.
            cmbVista.Items.Add(new Comun.Auxiliar.FiltroDataTable("Diario", "Diario"));

            // The activity date when opened from one, otherwise today, both without a time part.
            DateTime fecha = dfechaact != null ? ((DateTime)dfechaact).Date : DateTime.Now.Date;

            // The date panel is only shown when the form was not opened from an activity.
            panel2.Visible = dfechaact == null;

            dtFechaInicio.DateTime = fecha;

            // The new view offers weekly, monthly and custom ranges unless future attendance is
            // not allowed.
            if (!Config.VerControlAsistenciaOld)
            {
                if (!Config.bnoasistenciaposhoy)
                {
                    var text = AppContext.AppContext.EtiquetasIni.obtenerValor("FormAsistencia", "vAsistencia");
                    cmbVista.Items.Add(new Comun.Auxiliar.FiltroDataTable("Semanal", "Semanal"));
                    cmbVista.Items.Add(new Comun.Auxiliar.FiltroDataTable("Mensual", "Mensual"));
                    cmbVista.Items.Add(new Comun.Auxiliar.FiltroDataTable("Personalizado", "Personalizado"));

                    var mensaje = "Semanal";

                    // Set while the guard is off, so cmbVista_SelectedIndexChanged does not reset
                    // the dates; the default week runs from the Monday of the current week (or the
                    // activity date) to six days later, for example Monday the 4th to Sunday the
                    // 10th.
                    cmbVista.SelectedIndex = 1;
                    dtFechaInicio.DateTime = dfechaact != null ? fecha : Modelo.Conversores.Fechas.GetLunesSemanaActual();
                    dtFechaFin.DateTime = dtFechaInicio.DateTime.AddDays(6);
                }
                else
                {
                    // With future attendance not allowed, only the daily view exists and the end
                    // date is fixed to the start date.
                    cmbVista.SelectedIndex = 0;
                    dtFechaFin.DateTime = fecha;
                    dtFechaFin.Enabled = false;
                }
            }
            else
            {
                // The old view works on a single date: the end date, the view selector, the state
                // labels and the Word template print are hidden.
                lblFecha.Text = "Fecha";
                lblEstados.Visible = false;
                lblValoresEstados.Visible = false;
                cmbVista.SelectedIndex = 0;
                pnlVista.Visible = false;
                pnlFFin.Visible = false;
                mnuImprimirPlantillaWord.Visible = false;

                if (Config.bnoasistenciaposhoy)
                {
                    dtFechaFin.DateTime = fecha;
                    dtFechaFin.Enabled = false;
                }
            }
            
            // A fresh list, so reinitialising after a settings change drops any edits not yet
            // saved.
            listaActualizar = new List<ControlAsistencia>();

            // Also fills lblValoresEstados as a side effect.
            filtroEstados =getFiltroEstados();
            controlesIniciados = true;
        }
        /// <summary>
        /// Obtiene el filtro respecto a los estados del curso que se tienen que mostrar
        /// </summary>
        /// <returns></returns>
        private string getFiltroEstados()
        {
            // Builds the quoted state list used to filter the clients and writes the same values
            // to lblValoresEstados.
            string filtroEstados = ""; 
            // Sheet choice: "expalumnos" when bveralumno is 1, else "exppacientes" when
            // bverpaciente is 1, else "exclipro" when client database and courses by client are
            // both on, else "expalumnos".
            string hoja = Config.bveralumno == 1 ? "expalumnos" : Config.bverpaciente == 1 ? "exppacientes" : (Config.bVerBaseDatosClientes && Config.bVerCursosPorClientes) ? "exclipro" : "expalumnos";
            if (Config.bEstadoCursoPorTipo)
            {
                Modelo.GestionFormativa.GestionFormativa.ObtenerEstadosComunMatricula(instancia, numEmpresa, hoja, "estadocurso"); //Duplicamos los registros por tipo de curso
                List<combovaloresusu> estadosPosibles = Modelo.Factorias.Servicios.ServicioComun.obtenerCombovaloresUsu(instancia, numEmpresa, hoja, "estadocurso");
                // With a record type above zero, only states of that type or with no type are
                // kept, blocked ones first and then by id.
                if (expediente.itipoexp is { } itipoexp && itipoexp > 0)
                    estadosPosibles = estadosPosibles
                                        .Where(l => l.tipo == expediente.itipoexp.Value.ToString() || string.IsNullOrEmpty(l.tipo))
                                        .OrderByDescending(l => l.bloqueado is { } bloqueado ? bloqueado : false)
                                        .ThenBy(l => l.id) //Para que los tipos de curso cuyo tipo sea null quede debajo (en el grid de estados, se muestra siempre el valor de columna tipo informado por encima de los nulos)
                                        .ToList();

                foreach (combovaloresusu estadoPosible in estadosPosibles)
                {
                    // The company's own states carry no user selection: without bfiltrarestadoalum
                    // the blocked states form the filter; with it, there is no state filter.
                    if (estadoPosible.bloqueado is { } bloqueado && bloqueado == true && !Config.bfiltrarestadoalum)
                    {
                        // The first match starts the label and filter; later ones are appended, so
                        // states A then B give the label "A, B" and the filter "'A', 'B'"; with no
                        // match the label keeps its previous text.
                        if (filtroEstados == "")
                        {
                            lblValoresEstados.Text = estadoPosible.valor;
                            filtroEstados = "'" + estadoPosible.valor + "'";
                        }
                        else {
                            lblValoresEstados.Text += ", " + estadoPosible.valor;
                            filtroEstados += ", '" + estadoPosible.valor + "'";
                        }

                    }
                }
            }
            else
            {
                // Without per-type states the list comes from the fixed combo values: students,
                // patients, or both merged by value, else the client-course sheet.
                var estadosPosibles = new List<combovalores>();
                if (Config.bveralumno == 1 || Config.bverpaciente == 1)
                {
                    if (Config.bveralumno == 1)
                        estadosPosibles.AddRange(Modelo.Factorias.Servicios.ServicioComun.obtenerCombovalores(instancia, "expalumnos", "estadocurso", ""));

                    if (Config.bverpaciente == 1)
                    {
                        var estadosPocibleAux = Modelo.Factorias.Servicios.ServicioComun.obtenerCombovalores(instancia, "exppacientes", "estadocurso", "");

                        if (estadosPosibles.Count == 0)
                            estadosPosibles.AddRange(estadosPocibleAux);
                        else
                        {
                            // Patient states whose value is already in the student list are
                            // skipped, so each value appears once.
                            foreach (var item in estadosPocibleAux)
                            {
                                var selectAux = estadosPosibles.Select(s => s).Where(s => s.valor == item.valor).ToList();
                                if (selectAux.Count == 0)
                                    estadosPosibles.Add(item);
                            }
                        }
                    }
                }
                else
                {
                    estadosPosibles.AddRange(Modelo.Factorias.Servicios.ServicioComun.obtenerCombovalores(instancia, "exclipro", "estadocurso", ""));
                }

                foreach (combovalores estadoPosible in estadosPosibles)
                {
                    // Which selection flag counts depends on bfiltrarestadoalum: selec when it is
                    // on, selec2 when it is off (&& binds tighter than ||).
                    if (estadoPosible.selec is { } selec && selec == 1 && Config.bfiltrarestadoalum ||
                        estadoPosible.selec2 is { } selec2 && selec2 == 1 && !Config.bfiltrarestadoalum)
                    {
                        if (filtroEstados == "")
                        {
                            lblValoresEstados.Text = estadoPosible.valor;
                            filtroEstados = "'" + estadoPosible.valor + "'";
                        }
                        else
                        {
                            lblValoresEstados.Text += ", " + estadoPosible.valor;
                            filtroEstados += ", '" + estadoPosible.valor + "'";
                        }
                    }
                }
            }

            // Empty string when no state qualifies.
            return filtroEstados;
        }

        /// <summary>
        /// Abre los ajustes generales de la aplicación
        /// </summary>
        private void abirConfigGenerales()
        {
            // The record type is passed to the settings screen only when states are configured per
            // course type.
            int? idTipoExp = null;
            if (Config.bEstadoCursoPorTipo)
                idTipoExp = expediente.itipoexp;

            // The callback runs after the login dialog; its order matters: reload configuration
            // first so inicializar reads the new flags, then rebuild the table.
            frmLoginWelleTo.MostrarLogin(instancia, numEmpresa, (send, args) =>
            {
                Comun.Auxiliar.EnviarDatos.AbrirConfigGenerales(operador, numEmpresa, "ControlAsistencia", null, -1, -1, idTipoExp);
                contexto.ForzarRecargaConfig();
                inicializar();
                refrescarTabla();
            }, true, operador, null);
        }
        /// <summary>
        /// Guarda las variables de configuración internas del formulario 
        /// para que su estado se mantenga cuando se vuelva a abrir el formulario
        /// </summary>
        private void guardarConfig()
        {
            // Stores the view name so the form can reopen with the same view.
            AppContext.AppContext.EtiquetasIni.cambiarValor("FormAsistencia", "vAsistencia", cmbVista.Text);

            if (cmbVista.Text == "Personalizado")
            {
                var rango = dtFechaFin.DateTime - dtFechaInicio.DateTime;
                // For the custom view the span between the dates is also stored, as a TimeSpan
                // string, for example six days as "6.00:00:00".
                AppContext.AppContext.EtiquetasIni.cambiarValor("FormAsistencia", "rangoFAsistencia", rango.ToString());
            }
        }

        /// <summary>
        /// Carga los datos del grid
        /// </summary>
        private void cargarTabla()
        {
            // When opened from an activity, its date is used as both start and end.
            DateTime df = dfechaact != null ? (DateTime)dfechaact : dtFechaInicio.DateTime;
            DateTime d = dfechaact != null ? (DateTime)dfechaact : dtFechaFin.DateTime;

            if (!Config.VerControlAsistenciaOld)
            {
                var tipoExp = expediente.itipoexp is int itipoexp? itipoexp : -1;

                string hoja = Config.bveralumno == 1 ? "expalumnos" : Config.bverpaciente == 1 ? "exppacientes" : (Config.bVerBaseDatosClientes && Config.bVerCursosPorClientes) ? "exclipro" : "expalumnos";

                // The per-type state records are prepared before the query, as in
                // getFiltroEstados.
                if (Config.bEstadoCursoPorTipo)
                    Modelo.GestionFormativa.GestionFormativa.ObtenerEstadosComunMatricula(instancia, numEmpresa, hoja, "estadocurso"); //Duplicamos los registros por tipo de curso

                // The new view loads clients with one column per session in the range, filtered by
                // predefined activity and states; the last argument is the negation of the class
                // management flag.
                clientes = Modelo.Factorias.Servicios.ServicioHistorial.obtenerActuacionesAsistenciaExpedientesCliente
                    (instancia, numEmpresa, expediente.inumexp, expediente.iyear, df, d, ActuacionPredef, filtroEstados,
                    Config.bveralumno == 1, Config.bverpaciente == 1, Config.bVerBaseDatosClientes && Config.bVerCursosPorClientes, !Config.bvergestionclases);
            }
            else
            {
                // The old view query takes only the start date.
                clientes = Modelo.Factorias.Servicios.ServicioHistorial.obtenerControlAsistenciaBasicoExpedientes
                                    (instancia, numEmpresa, expediente.inumexp, expediente.iyear, df, filtroEstados,
                                    Config.bveralumno == 1, Config.bverpaciente == 1, Config.bVerBaseDatosClientes && Config.bVerCursosPorClientes);
            }

            // Any session cell with a value other than "", "SinMatricula" or "SinEstado" means a
            // control was already recorded; the break leaves only the inner loop, which does not
            // change the result.
            primerControl = true;
            foreach (DataRow row in clientes.Rows)
            {
                foreach (DataColumn column in clientes.Columns)
                {
                    if (column.ColumnName.Contains("*"))
                    {
                        if (row[column].ToString() != "" && row[column].ToString() != "SinMatricula"
                            && row[column].ToString() != "SinEstado")
                        {
                            primerControl = false;
                            break;   
                        }
                    }
                }
            }

            // Columns are built after the query because they come from clientes.Columns.
            crearRejilla();   
            
            //frmControlAsistenciaExpediente es llamado desde historial con iNumAct:
            if(actuacion != null)
            {
                DataTable tbAlumnos = Modelo.Factorias.Servicios.ServicioHistorial.obtenerAlumnosActuacion(
                    instancia, numEmpresa, actuacion.inumexp, actuacion.iyear, (DateTime)actuacion.dfechaact, actuacion.linea);

                if (tbAlumnos != null && tbAlumnos.Rows.Count > 0)
                {
                    // Restricts the rows to the clients of this activity through a RowFilter such
                    // as "icodcli in (3,8)", then copies the filtered view into a new table.
                    int[] icodcliArray = tbAlumnos.AsEnumerable().Select(r => r.Field<int>("icodcli")).ToArray();
                    clientes.DefaultView.RowFilter = $"icodcli in ({string.Join(",", icodcliArray)})";
                    clientes = clientes.DefaultView.ToTable();
                }
                else
                    clientes = null;
            }

            gridClientes.DataSource = clientes;
            // Applies the search filter to the new table's default view.
            filtrar();
        }
        #endregion Initialization Methods

        #region Public Methods
        /// <summary>
        /// Aplica el filtro escogido en el combobox de tipo de filtro
        /// </summary>
        private void filtrar()
        {
            // Stopping the timer ends the one-second debounce started by typing, so a later tick
            // does not filter again.
            tmrFiltrar.Stop();

            if(clientes != null)
                clientes.DefaultView.RowFilter = pnlFiltro.FiltroSeleccionado;
        }

        /// <summary>
        /// Fuerza que se carguen los datos de una fecha determinada
        /// </summary>
        /// <param name="fechaInicio"></param>
        /// <param name="fechaFin"></param>
        private void CargarDatosForzada(DateTime fechaInicio, DateTime fechaFin)
        {
            // Handlers are detached while the dates are set so neither the range logic nor a
            // refresh runs, then reattached.
            dtFechaInicio.EditValueChanged -= dtFechaInicio_EditValueChanged;
            dtFechaInicio.DateTime = fechaInicio;
            dtFechaInicio.EditValueChanged += dtFechaInicio_EditValueChanged;

            dtFechaFin.EditValueChanged -= dtFechaFin_EditValueChanged;
            dtFechaFin.DateTime = fechaFin;
            dtFechaFin.EditValueChanged += dtFechaFin_EditValueChanged;

            // Predefined activity and state filter are recomputed here, then the table is loaded
            // for the forced range.
            ActuacionPredef = Modelo.GestionFormativa.GestionFormativa.obtenerActuacionPredefinida(instancia, numEmpresa);
            filtroEstados = getFiltroEstados();

            cargarTabla();
        }

        /// <summary>
        /// Runs inside the BackgroundLoading dialog started by btnAceptar_Click; persists the
        /// pending changes and may queue absence mails.
        /// </summary>
        private void ejecucion()
        {
            if (listaActualizar.Count != 0)
                sinCambios = false;

            // Modifications are registered only when the user chose to create the activity, or on
            // the first control.
            if (crearActuNueva)
                Modelo.GestionFormativa.GestionFormativa.registraModificacionesCA(instancia, numEmpresa, listaActualizar, expediente);

            // Cells with no stored record for the start date are inserted; the returned records
            // join the update list so they are saved and can trigger mail.
            List<ControlAsistencia> listaControlAsistencia = Modelo.GestionFormativa.GestionFormativa.insertarNoExistentesCA(instancia, numEmpresa, Config,
                                                                expediente, dtFechaInicio.DateTime, clientes);

            if (listaControlAsistencia.Count > 0)
                sinCambios = false;

            listaActualizar.AddRange(listaControlAsistencia);

            // Nothing edited and nothing inserted: no save, and btnAceptar_Click shows the
            // no-change notice.
            if (sinCambios)
                return;

            Modelo.Factorias.Servicios.ServicioHistorial.crearActualizarControlAsistencia(instancia, numEmpresa, listaActualizar);

            // With absence mail on, each entry marked "Ausencia" or "Ausencia No Justificada" is
            // mailed to its client's principal address.
            if (Config.bausenciascorreo)
            {
                foreach (var alumno in listaActualizar)
                {
                    if (alumno.estado == VALOR_AUSENCIA_TOOLTIP || alumno.estado == "Ausencia No Justificada")
                    {
                        var direcciones = Modelo.Factorias.Servicios.ServicioClientes.obtenerDireccionesCorreo(instancia, numEmpresa, alumno.icodcli);

                        // Only addresses flagged principal = 1 count, and the first match is used.
                        DataRow[] dc = direcciones.Select("principal = 1");

                        if (dc.Count() > 0)
                        {
                            Dictionary<string, object> compartir = new Dictionary<string, object>();
                            compartir.Add("icodcli", alumno.icodcli);

                            // In the new view the template also receives the client line and
                            // activity date.
                            if (!Config.VerControlAsistenciaOld)
                            {
                                compartir.Add("linea", alumno.lineaCli);
                                compartir.Add("fecha", alumno.dfechaact);
                            }
                            // Mail goes only when the entry has a client line and an absence
                            // template is configured; autoSend false leaves the message to be sent
                            // by the user.
                            if (alumno.lineaCli != null && configPlantNotifAusencia != null)
                                Comun.Auxiliar.EnviarDatos.EnviarCorreoConPlantilla(this.numEmpresa, operador.CodOpe, dc[0]["email"].ToString(), configPlantNotifAusencia.valor, compartir, TipoEnvioPlantillaCorreo.Otros,
                                numexp: alumno.inumexp, anyoexp: alumno.iyear, autoSend: false);
                        }
                    }
                 } 
            }
        }
        private void refrescarTabla()
        {
            // Columns are cleared first because crearRejilla only adds columns.
            gridClientes.Columns.Clear();
            cargarTabla();
        }

        /// <summary>
        /// Crea una actuación LLA para el expediente en el que se ha realizado el control de asistencia.
        /// Adjunta el PDF generado.
        /// </summary>
        private void CrearActuacionControl()
        {
            // Prints to a temporary file without opening it; an empty grid returns "" and no
            // activity is created.
            string pdfGenerado = ImprimirControlAsistencia(false, false);

            if (pdfGenerado != "")
            {
                // The activity is created from the loaded data, the view name and the start date,
                // and gives the date and line used to attach the file.
                var actuacion = Modelo.GestionFormativa.GestionFormativa.CrearActuacionCA(instancia, numEmpresa, expediente, clientes, cmbVista.Text, operador.CodOpe, dtFechaInicio.DateTime, Config.VerControlAsistenciaOld);

                List<Comun.Auxiliar.AdjuntoClase> listaAdjuntos = new List<Comun.Auxiliar.AdjuntoClase>();
                Comun.Auxiliar.AdjuntoClase ac = new Comun.Auxiliar.AdjuntoClase();
                ac.rutaAdjunto = pdfGenerado;
                ac.rutaDestino = pdfGenerado;
                ac.eliminarOrigen = true;
                ac.titulo = "Control de Asistencia. " + expediente.descripcion;
                ac.fechaDocumento = DateTime.Now;
                ac.contenido = null;
                listaAdjuntos.Add(ac);
                // The file is imported as an attachment of the new activity and the local copy is
                // then deleted.
                Comun.Auxiliar.AdjuntoHelper.RealizarImportacionPorTipo(contexto, Tipo.AdjuntosActuacionExpediente, Comun.Auxiliar.AdjuntoHelper.convertirAdjuntoClase(pdfGenerado), Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial, false, expediente.inumexp, expediente.iyear
                        , actuacion.dfechaact, actuacion.linea);
                Comun.Auxiliar.AdjuntoHelper.eliminarArchivos(Comun.Auxiliar.AdjuntoHelper.convertirAdjuntoClase(pdfGenerado));
            }        
        }

        /// <summary>
        /// Builds a landscape report of the grid, seven session columns per page, and exports it as
        /// RTF; returns the path given by the export, or "" when the grid is empty.
        /// </summary>
        private string ImprimirControlAsistencia(bool asistenciaVacia, bool abrirWord, bool mostrarAviso = true)
        {
            if (gridClientes.RowCount == 0)
            {
                // Callers that print without user interaction pass mostrarAviso false to get the
                // non-modal notice.
                if (mostrarAviso)
                    MessageBoxHelper.ShowInfo(NO_ALUMNOS);
                else
                    MostrarAvisoNoModal();
                return "";
            }

            DataTable dt = new DataTable();
            // The report table is derived from clientes, with empty cells when asistenciaVacia and
            // the default-absence setting passed through.
            dt = Modelo.GestionFormativa.GestionFormativa.obtenerDataTableReport(clientes, asistenciaVacia, Config.bausenciasdefecto);

            if(gridClientes.DataSource != null)
                dt.DefaultView.Sort = ((DataTable)gridClientes.DataSource).DefaultView.Sort;

            XtraReport xrep = new XtraReport();
            xrep.CreateDocument();
            xrep.PrintingSystem.ContinuousPageNumbering = true;
            xrep.Landscape = true; //Horizontal
            //2 que son nombre cliente y fecha final mas las fechas del curso,slo aplica campos date

            bool mostrarFoto= Modelo.Configuracion.Visualizacion.FotoFichaDisponible(tipoCliente.ninguno, Config);
            // Leading non-session columns: Nombre and icodcli, plus Foto when photos are shown.
            int desplazamiento = mostrarFoto ? 3 : 2;
            int numColumnas = gridClientes.Columns.Count - desplazamiento;
            if (dt.Rows.Count > 0)
            {
                int numFechasHorario = 7;
                // Full pages of seven. Example: 17 sessions without photo gives 19 columns,
                // desplazamiento 2, numColumnas 17, so two full pages start at columns 2 and 9,
                // leaving 3.
                int totalColumnas = numColumnas / numFechasHorario;
                int n = desplazamiento;
                int foto = mostrarFoto ? 1 : 0;
                using (Font fontEntidad = new Font("Times New Roman", 12, FontStyle.Bold))
                {
                    for (int i = 0; i < totalColumnas; i++)
                    {
                       XtraReport subReport = Modelo.GestionFormativa.GestionFormativa.CrearReport(instancia, numEmpresa, ConfigGenerales.logoEmpresa, expediente,
                                fontEntidad);

                       Modelo.Auxiliar.ConversorReport.crearTablaGrid(subReport, dt.DefaultView.ToTable(), gridClientes.Columns, n, n + numFechasHorario, foto);
                       n += numFechasHorario; //Para continuar en las siguientes hojas desde el siguiente campo de fecha del array original

                       // Each sub-report is exported to a discarded stream before its pages are
                       // appended to the main report.
                       using (System.IO.MemoryStream m1 = new System.IO.MemoryStream())
                           subReport.ExportToRtf(m1);
                       xrep.Pages.AddRange(subReport.Pages);
                   }

                    // Columns left after the full pages, 3 in the example; they go on one more
                    // page.
                    int sobrantes = numColumnas - (totalColumnas * numFechasHorario);
                    if (sobrantes > 0) //Si todavía quedan más columnas de fecha que pintar, nueva página
                    {
                        XtraReport subReport = Modelo.GestionFormativa.GestionFormativa.CrearReport(instancia, numEmpresa, ConfigGenerales.logoEmpresa, expediente,
                                fontEntidad);

                        int columnaInicio = desplazamiento;
                        // The remainder page starts after the full pages, at 2 + 14 = 16 in the
                        // example, and runs to the column count 19; with fewer than seven sessions
                        // it starts at desplazamiento.
                        if ((numColumnas - sobrantes) != 0)
                        {
                            columnaInicio += (numColumnas - sobrantes);
                        }
                        //El total columnas lo calculamos de manera alternativa para que las columnas recortadas vengan juntas
                        Modelo.Auxiliar.ConversorReport.crearTablaGrid(subReport, dt.DefaultView.ToTable(), gridClientes.Columns, columnaInicio, gridClientes.Columns.Count, foto);
                        using (System.IO.MemoryStream m1 = new System.IO.MemoryStream())
                        subReport.ExportToRtf(m1);
                        xrep.Pages.AddRange(subReport.Pages);
                    }
                }
            }

            string ruta = "";
            // When the file is not opened, it goes to the temp folder with a timestamp, for
            // example "ControlAsistencia05032024 101500.doc".
            if (!abrirWord)
            {
                //Guardamos el control de asistencia en la dirección de ficheros temporales
                var rutaTemporales = Path.GetTempPath();

                ruta = $"{rutaTemporales}ControlAsistencia{DateTime.Now.ToString("ddMMyyyy HHmmss")}.doc";
            }

            //Abre solo, pues está pensando que se clicke sin previsualización
            ruta = GestorConsultas.Auxiliar.ExportTool.ImprimirReporte(xrep, false, DevExpress.XtraPrinting.ExportFormat.Rtf, ruta, abrirWord);

            return ruta;
            
        }

        /// <summary>
        /// Builds the report header as (row, column, text) cells: row 1 labels Curso and Horario
        /// with row 2 holding their values, row 3 labels Cliente, dates and Profesor with row 4
        /// holding the values that exist.
        /// </summary>
        public List<CeldasValores> cargarValoresCabeceraInforme()
        {
            List<CeldasValores> listaValoresCeldas = new List<CeldasValores>();
            PaddingInfo padding = new PaddingInfo(3, 0, 10, 0);

            listaValoresCeldas.Add(new CeldasValores(1, 1, "Curso", TextAlignment.MiddleLeft, padding));
            listaValoresCeldas.Add(new CeldasValores(1, 3, "Horario", TextAlignment.MiddleLeft, padding));

            listaValoresCeldas.Add(new CeldasValores(2, 1, expediente.descripcion, TextAlignment.MiddleCenter, padding));
            listaValoresCeldas.Add(new CeldasValores(2, 3, expediente.campotipo3, TextAlignment.MiddleCenter, padding));

            listaValoresCeldas.Add(new CeldasValores(3, 1, "Cliente", TextAlignment.MiddleLeft, padding));
            listaValoresCeldas.Add(new CeldasValores(3, 2, "Fecha de Inicio - Fecha Fin", TextAlignment.MiddleLeft, padding));
            listaValoresCeldas.Add(new CeldasValores(3, 3, "Profesor", TextAlignment.MiddleLeft, padding));

            // The client cell is added only when the record has a client code.
            if (expediente.codcliente != null)
            {
                Modelo.Entidades.clientes cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, (int)expediente.codcliente, true);
                listaValoresCeldas.Add(new CeldasValores(4, 1, cliente.snombrecli.Trim(), TextAlignment.MiddleCenter, padding));
            }

            // Both dates give "start - end", only the start date gives it alone, and neither
            // leaves the cell out.
            if (expediente.campofechatipo1 != null && expediente.campofechatipo2 != null)
                listaValoresCeldas.Add(new CeldasValores(4, 2, expediente.campofechatipo1.Value.ToShortDateString() + " - " + expediente.campofechatipo2.Value.ToShortDateString(), TextAlignment.MiddleCenter, padding));
            else if (expediente.campofechatipo1 != null)
                listaValoresCeldas.Add(new CeldasValores(4, 2, expediente.campofechatipo1.Value.ToShortDateString(), TextAlignment.MiddleCenter, padding));

            var usuario = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerUsuario(instancia, numEmpresa, expediente.codsubusu);
            // The teacher cell is added only when the record's user is found.
            if (usuario != null)
                listaValoresCeldas.Add(new CeldasValores(4, 3, usuario.nombre, TextAlignment.MiddleCenter, padding));

            return listaValoresCeldas;
        }
        /// <summary>
        /// Applies a state, or only a comment when estado is empty, to the right-clicked cell and
        /// queues it in listaActualizar.
        /// </summary>
        private void GestionarAsistencia(string estado, string comentario = "")
        {
            // Ignores cells before limiteCol.
            if (rowIndex >= 0 && colIndex >= limiteCol)
            {
                if (!string.IsNullOrEmpty(estado))
                {
                    gridClientes[colIndex, rowIndex].Value = estado;
                }
                else {
                    // With no new state (the comment path), the cell's current state is reused.
                    estado = gridClientes[colIndex, rowIndex].Value.ToString();
                }
                var columnName = gridClientes.Columns[colIndex].Name;
                // The old view prefixes the column header to the description.
                var controlAsistencia = Modelo.GestionFormativa.GestionFormativa.InicializarControlAsistencia(columnName, (int)gridClientes["icodcli", rowIndex].Value, 
                                    (Config.VerControlAsistenciaOld ? gridClientes.Columns[colIndex].HeaderText + ". " : "") + expediente.descripcion, estado, Config.VerControlAsistenciaOld, dtFechaInicio.DateTime);

                // Edits to the same client, line and date replace the queued entry's state instead
                // of adding another.
                var controlAsistenciaActualizar = listaActualizar.FirstOrDefault(x => x.icodcli == controlAsistencia.icodcli &&
                                                                               x.linea == controlAsistencia.linea &&
                                                                               x.dfechaact == controlAsistencia.dfechaact);
                if (controlAsistenciaActualizar == null)
                {
                    // An empty comment never overwrites one already queued.
                    if(!string.IsNullOrEmpty(comentario))
                        controlAsistencia.comentario = comentario;
                    listaActualizar.Add(controlAsistencia);
                }
                else {
                    if (!string.IsNullOrEmpty(comentario))
                        controlAsistenciaActualizar.comentario = comentario;
                    controlAsistenciaActualizar.estado = controlAsistencia.estado;
                }
            }
        }

        /// <summary>
        /// Non-modal notice used when printing is started from code.
        /// </summary>
        private void MostrarAvisoNoModal()
        {
            var aviso = new Comun.Auxiliar.frmMessageBoxAuxiliar("Aviso", NO_ALUMNOS, SystemIcons.Information, MessageBoxButtons.OK);
            aviso.Show();
        }
        #endregion Public Methods

        #region Events
        /// <summary>
        /// Initialisation must come first: cargarTabla reads the dates, ActuacionPredef and
        /// filtroEstados that inicializar sets.
        /// </summary>
        private void frmControlAsistencia_Load(object sender, EventArgs e)
        {
            inicializar();
            cargarTabla();
        }
        /// <summary>
        /// Saves the control; the form's OnAceptar event also routes here.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (gridClientes.RowCount == 0)
            {
                MessageBox.Show("No hay ningún alumno en las fechas seleccionadas.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else {
                var res = DialogResult.OK;
                // A previous control plus edits asks for confirmation, and its checkbox decides
                // whether a new activity is registered; a first control with edits always
                // registers; no edits never does.
                if (!primerControl && listaActualizar.Count > 0)
                {
                    var mensajeConfirmacion = new Comun.Auxiliar.frmMessageBoxAuxiliar("Confirmación", "ATENCIÓN: se han cambiado algunos de los valores" +
                        " ¿Deseas continuar?", SystemIcons.Question, MessageBoxButtons.OKCancel);
                    mensajeConfirmacion.TextoCheck = $"Crear la actuación de Asistencia/Ausencia correspondiente para los valores nuevos " +
                        $"(Recuerda eliminar la actuación de Asistencia/Ausencia generada anteriormente en el historial del Alumno)";
                    res = mensajeConfirmacion.ShowDialog();

                    if (res == DialogResult.OK)
                    {
                        crearActuNueva = mensajeConfirmacion.CheckSeleccionado();
                    }
                }
                else if (primerControl && listaActualizar.Count > 0) {
                    crearActuNueva = true;
                }
                else {
                    crearActuNueva = false;
                }
                if (res == DialogResult.OK)
                {
                    // ejecucion runs behind the loading dialog; the dialog result becomes the
                    // form's result, OK on success and Abort on error.
                    var frmespera = new Cargando.BackgroundLoading("Creando registro de asistencia...", ejecucion);
                    res = frmespera.ShowDialog();
                    this.DialogResult = res;
                    if (sinCambios)
                    {
                        MessageBox.Show("No existe ningún cambio sobre el anterior control de asistencia.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else { 
                        switch (res)
                        {
                            case DialogResult.OK:
                                // After success: attach the report activity, save the view, report
                                // success, offer bonus selection, then close.
                                CrearActuacionControl();
                                guardarConfig();
                                MessageBox.Show("El proceso de Control de Asistencia ha finalizado con éxito", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                SeleccionarBono();
                            this.Close();
                            break;
                            case DialogResult.Abort:
                                // On Abort the exception kept by the loading dialog is logged and
                                // its message shown.
                                Modelo.Logs.LogManager.RecordMessage(frmespera.error.ToString());
                                MessageBox.Show($"Error en la creación del control de asistencia: {frmespera.error.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                break;
                        }
                    }
                }
            }    
        }

        private void SeleccionarBono()
        {
            // Bonus selection opens only with the bonus system, the new view, saved changes and at
            // least one entry not marked "Ausencia" that has a client line; justified absences
            // also count.
            if (Config.VerSistemaBonos && !Config.VerControlAsistenciaOld && !sinCambios && listaActualizar.Any(x => x.estado != VALOR_AUSENCIA_TOOLTIP && x.lineaCli != null))
            {
                Bonos.frmSeleccionarBonosCurso asistencias = new Bonos.frmSeleccionarBonosCurso(expediente.inumexp, expediente.iyear, listaActualizar);
                asistencias.ShowDialog();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Cancelling also keeps the chosen view for the next opening.
            guardarConfig();
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        private void txtBuscar_TextChanged(object sender, EventArgs e)
        {
            // Starts the one-second debounce; filtrar runs on the tick.
            tmrFiltrar.Start();
        }
        private void cmbTipoFiltro_SelectedIndexChanged(object sender, EventArgs e)
        {
            filtrar();
        }
        private void tmrFiltrar_Tick(object sender, EventArgs e)
        {
            filtrar();
        }
        private void dtFechaInicio_EditValueChanged(object sender, EventArgs e)
        {
            // The guard also blocks re-entry when the end date is set below.
            if (controlesIniciados)
            {
                controlesIniciados = false;

                // Combo index decides the end: 0 (daily) and 3 (custom) copy the start, 1 adds six
                // days, 2 adds one month, so a start of 31 January gives the last day of February.
                switch (cmbVista.SelectedIndex)
                {
                    case 0:
                    case 3:
                        dtFechaFin.DateTime = dtFechaInicio.DateTime;
                        break;
                    case 1:
                        dtFechaFin.DateTime = dtFechaInicio.DateTime.AddDays(6);
                        break;
                    case 2:
                        dtFechaFin.DateTime = dtFechaInicio.DateTime.AddMonths(1);
                        break;
                    default:
                        break;
                }

                // With future attendance not allowed, a start from tomorrow on resets both dates
                // to now.
                if (Config.bnoasistenciaposhoy)
                {
                    if (dtFechaInicio.DateTime.Date >= System.DateTime.Now.AddDays(1).Date)
                    {
                        dtFechaInicio.DateTime = DateTime.Now;
                        dtFechaFin.DateTime = DateTime.Now;
                    }
                }

                refrescarTabla();
                controlesIniciados = true;
            }
        }
        private void dtFechaFin_EditValueChanged(object sender, EventArgs e)
        {
            // Runs after the editor's buffered delay; clamps the range, realigns the combo, then
            // refreshes.
            if (controlesIniciados)
            {
                controlesIniciados = false;
                validarFecha();
                calcularCombo();
                refrescarTabla();
                controlesIniciados = true;
            }
        }

        private void validarFecha()
        {
            // A start after the end moves the end to the start.
            if (dtFechaInicio.DateTime > dtFechaFin.DateTime)
            {
                dtFechaFin.DateTime = dtFechaInicio.DateTime;
            }
        }
        /// <summary>
        /// Picks the combo entry that matches the range, but only when the start is exactly today's
        /// date at midnight; otherwise the combo is left as it is.
        /// </summary>
        private void calcularCombo()
        {
            if (dtFechaInicio.DateTime == DateTime.Now.Date)
            {
                if (dtFechaFin.DateTime == DateTime.Now.Date)
                {
                    cmbVista.SelectedIndex = 0;
                }

                else if (dtFechaFin.DateTime == DateTime.Now.Date.AddDays(6))
                {
                    cmbVista.SelectedIndex = 1;
                }

                else if (dtFechaFin.DateTime == DateTime.Now.Date.AddMonths(1))
                {
                    cmbVista.SelectedIndex = 2;
                }
                else
                    cmbVista.SelectedIndex = 3;
            }
        }
        private void cmbVista_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Guarded so programmatic index changes, including those from calcularCombo, are
            // ignored.
            if (cmbVista.SelectedItem != null && controlesIniciados)
            {
                controlesIniciados = false;
                var viewName = ((Comun.Auxiliar.FiltroDataTable)cmbVista.SelectedItem).Texto;
                // Any view but custom restarts from today, so the weekly range here runs today
                // plus six days, unlike the Monday start in inicializar; custom keeps the dates
                // and does not refresh.
                if (viewName != "Personalizado")
                {
                    dtFechaInicio.DateTime = DateTime.Now.Date;
                    switch (viewName)
                    {
                        case "Semanal":
                            dtFechaFin.DateTime = DateTime.Now.Date.AddDays(6);
                            break;
                        case "Mensual":
                            dtFechaFin.DateTime = DateTime.Now.Date.AddMonths(1);
                            break;
                        default:
                            dtFechaFin.DateTime = DateTime.Now.Date;
                            break;
                    }
                    refrescarTabla();
                }
                controlesIniciados = true;
            }
        }
        /// <summary>
        /// Turns session state strings into images and tooltips, and client codes in the "foto"
        /// column into photos.
        /// </summary>
        private void gridClientes_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (gridClientes.Columns[e.ColumnIndex].Name is string)
            {
                if (gridClientes.Columns[e.ColumnIndex].Name.ToString().Contains("*"))
                {
                    // Keeps the note part of the current tooltip, from its first newline on, so it
                    // survives the tooltip being reset below; a newline at position 0 is not kept.
                    string columnTooltip = gridClientes[e.ColumnIndex, e.RowIndex].ToolTipText;
                    if (columnTooltip.IndexOf("\n") > 0)
                        columnTooltip = columnTooltip.Substring(columnTooltip.IndexOf("\n"));
                    else
                        columnTooltip = "";

                    switch (e.Value.ToString())
                    {
                        case VALOR_AUSENCIA_TOOLTIP:
                            e.Value = Comun.Properties.Resources.NoRealizada;
                            gridClientes[e.ColumnIndex, e.RowIndex].ToolTipText = VALOR_AUSENCIA_TOOLTIP;
                            break;
                        case VALOR_ASISTENCIA_TOOLTIP:
                            e.Value = Comun.Properties.Resources.Realizada;
                            gridClientes[e.ColumnIndex, e.RowIndex].ToolTipText = VALOR_ASISTENCIA_TOOLTIP;
                            break;
                        case VALOR_AUSENCIA_JUSTIFICADA_TOOLTIP:
                            e.Value = Comun.Properties.Resources.Justificada;
                            gridClientes[e.ColumnIndex, e.RowIndex].ToolTipText = VALOR_AUSENCIA_JUSTIFICADA_TOOLTIP;
                            break;
                        case "Ausencia No Justificada":
                            e.Value = Comun.Properties.Resources.NoJustificada;
                            gridClientes[e.ColumnIndex, e.RowIndex].ToolTipText = VALOR_AUSENCIA_SIN_JUSTIFICAR_TOOLTIP;
                            break;
                        // "SinEstado" shows the default: attendance unless absences are the
                        // default.
                        case "SinEstado":
                            if (Config.bausenciasdefecto == false)
                            {
                                e.Value = Comun.Properties.Resources.Realizada;
                                gridClientes[e.ColumnIndex, e.RowIndex].ToolTipText = VALOR_ASISTENCIA_TOOLTIP;
                            }
                            else
                            {
                                e.Value = Comun.Properties.Resources.NoRealizada;
                                gridClientes[e.ColumnIndex, e.RowIndex].ToolTipText = VALOR_AUSENCIA_TOOLTIP;
                            }
                            break;
                        // Any other value, such as "SinMatricula", shows the empty image with the
                        // no-class tooltip.
                        default:
                            e.Value = Comun.Properties.Resources.vacio;
                            gridClientes[e.ColumnIndex, e.RowIndex].ToolTipText = VALOR_SINMATRICULA_TOOLTIP;
                            break;
                    }
                    // Looks up the matching activity on every formatting pass; its notes,
                    // converted from RTF, replace the kept note.
                    segcli sc = ObtenerSegCliDeColumna(e.ColumnIndex, e.RowIndex);
                    if (sc != null)
                        gridClientes[e.ColumnIndex, e.RowIndex].ToolTipText = gridClientes[e.ColumnIndex, e.RowIndex].ToolTipText + "\n" + Modelo.Conversores.RtfToText.convertirRtfToText(sc.notas);
                    else
                        gridClientes[e.ColumnIndex, e.RowIndex].ToolTipText = gridClientes[e.ColumnIndex, e.RowIndex].ToolTipText + columnTooltip;
                }
                else if (gridClientes.Columns[e.ColumnIndex].Name == "foto")
                {
                    Image img = null;
                    // A photo is loaded only when the client has an image path and, with the
                    // OneDrive API on, the document manager reports that file exists; otherwise
                    // the cell shows nothing.
                    if (e.Value != null && equivalencias.ContainsKey(e.Value) && (!ObtenerConfiguracion.ApiOneDrive || AppContext.AppContext.GestorDocumentacion.Existe(equivalencias[e.Value]))) 
                            img = Controles.AuxGrids.GetImagen(equivalencias[e.Value]);
                    e.Value = img;
                }

            }
        }

        /// <summary>
        /// Finds the client activity behind a session cell: date and time come from the column
        /// name, the type from the cell's state.
        /// </summary>
        private segcli ObtenerSegCliDeColumna(int columnIndex, int rowIndex)
        {
            string columnName = gridClientes.Columns[columnIndex].Name.ToString().Split('*')[0];

            int icodcli = (int)gridClientes["icodcli", rowIndex].Value;

            // For a name whose part before '*' is "05/03/2024 10:30", characters 0-10 give the
            // date, 11-12 the hour 10 and 14-15 the minute 30.
            DateTime dfechaact = DateTime.Parse(columnName.Substring(0, 11));
            int hours = int.Parse(columnName.Substring(11, 2));
            int minutes = int.Parse(columnName.Substring(14, 2));
            // The time is placed on 30 December 1899, the base date the lookup is given for start
            // times.
            DateTime horaini = new DateTime(1899, 12, 30, hours, minutes, 0); //Fecha 
            var sc = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionClienteUltimaPorTipo(instancia, numEmpresa, icodcli, dfechaact, horaini, gridClientes[columnIndex, rowIndex].Value.ToString());

            return sc;
        }
        private void gridClientes_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (gridClientes.Columns[e.ColumnIndex].Name is string && gridClientes.Columns[e.ColumnIndex].Name.ToString().Contains("*"))
            {
                string newValue;
                bool gestionAsistencia = true;
                // Toggles the state: absence becomes attendance and back, both kinds of justified
                // absence become attendance, and "SinEstado" flips from its displayed default;
                // other values are not edited.
                switch (gridClientes[e.ColumnIndex, e.RowIndex].Value.ToString())
                {
                    case VALOR_AUSENCIA_TOOLTIP:
                        newValue = VALOR_ASISTENCIA_TOOLTIP;
                        break;
                    case VALOR_ASISTENCIA_TOOLTIP:
                        newValue = VALOR_AUSENCIA_TOOLTIP;
                        break;
                    case "SinEstado":
                        if (Config.bausenciasdefecto == false)
                            newValue = VALOR_AUSENCIA_TOOLTIP;
                        else
                            newValue = VALOR_ASISTENCIA_TOOLTIP;
                        break;
                    case VALOR_AUSENCIA_JUSTIFICADA_TOOLTIP:
                        newValue = VALOR_ASISTENCIA_TOOLTIP;
                        break;
                    case "Ausencia No Justificada":
                        newValue = VALOR_ASISTENCIA_TOOLTIP;
                        break;
                    default:
                        gestionAsistencia = false;
                        newValue = "SinMatricula";
                        break;
                }
                if (gestionAsistencia)
                {
                    gridClientes[e.ColumnIndex, e.RowIndex].Value = newValue;
                    var columnName = gridClientes.Columns[e.ColumnIndex].Name;
                    var controlAsistencia = Modelo.GestionFormativa.GestionFormativa.InicializarControlAsistencia(columnName, (int)gridClientes["icodcli", e.RowIndex].Value, 
                                            (Config.VerControlAsistenciaOld ? gridClientes.Columns[e.ColumnIndex].HeaderText + ". " : "") + expediente.descripcion, newValue, Config.VerControlAsistenciaOld, dtFechaInicio.DateTime);
                    // Queued the same way as in GestionarAsistencia, by client, line and date,
                    // without touching any comment.
                    var controlAsistenciaActualizar = listaActualizar.FirstOrDefault(x => x.icodcli == controlAsistencia.icodcli &&
                                                                                   x.linea == controlAsistencia.linea &&
                                                                                   x.dfechaact == controlAsistencia.dfechaact);
                    if (controlAsistenciaActualizar == null)
                        listaActualizar.Add(controlAsistencia);
                    else
                        controlAsistenciaActualizar.estado = controlAsistencia.estado;
                }
                gridClientes[colIndex, rowIndex].ToolTipText = gridClientes[colIndex, rowIndex].Value.ToString();
            }
        }
        private void btnConfiguracion_Click(object sender, EventArgs e)
        {
            // The new view opens the general settings directly; the old view shows the options
            // menu under the button.
            if (!Config.VerControlAsistenciaOld)
            {
                abirConfigGenerales();
            }
            else {
                mnuOpciones.Show(btnConfiguracion, new Point(btnConfiguracion.Width, btnConfiguracion.Height), ToolStripDropDownDirection.BelowLeft);
            }
           
        }
        private void mnuGlobales_Click(object sender, EventArgs e)
        {
            
            abirConfigGenerales();
        }
        private void mnuPersonalizarEtiquetas_Click(object sender, EventArgs e)
        {
            // Lets the user edit the grid labels, then rebuilds the grid to show them.
            Comun.EtiquetasExcel.frmEtiquetas f = new Comun.EtiquetasExcel.frmEtiquetas(instancia, "gridasistencia");
            f.ShowDialog();
            refrescarTabla();
        }
        private void btnImprimirVacia_Click(object sender, EventArgs e)
        {
            // Empty report for hand marking, opened for the user.
            ImprimirControlAsistencia(true, true);
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            // Filled report, opened for the user; the split button and its first menu item both
            // come here.
            ImprimirControlAsistencia(false, true);
        }
        private void mnuImprimirPlantillaWord_Click(object sender, EventArgs e)
        {
            ImprimirAsistenciaPlantillaWord();
        }

        private Modelo.Entidades.Plantillas.linedcto cargarPlantillaDefectoWord()
        {
            // The default template is stored as a line id in valor; zero or less means none is set
            // and null is returned.
            Modelo.Entidades.Plantillas.configplantillas plant = Modelo.Factorias.Servicios.ServicioPlantillas.buscarConfigplantillas(instancia, numEmpresa, plantillaDef.plantillaCtrlAsistencia.ToString());
            if (plant != null && plant.valor > 0)
            {//Hay una plantilla predeterminada
                return Modelo.Factorias.Servicios.ServicioPlantillas.buscarLinedcto(instancia, numEmpresa, plant.valor);
            }
            return null;
        }

        /// <summary>
        /// Prints through a Word template: the default one if configured, otherwise one chosen by
        /// the user, where cancelling stops.
        /// </summary>
        private void ImprimirAsistenciaPlantillaWord(bool mostrarAviso = true)
        {
            if (gridClientes.RowCount == 0)
            {
                if (mostrarAviso)
                    MessageBoxHelper.ShowInfo(NO_ALUMNOS);
                else
                    MostrarAvisoNoModal();
                return;
            }

            Modelo.Entidades.Plantillas.linedcto plantilla = cargarPlantillaDefectoWord();
            int id = -1;
            string sruta = null;
            if (plantilla != null)
            {
                id = plantilla.id;
                sruta = plantilla.plantilla;
            }
            else
            {
                PantillasWord.frmSelecPlantilla fselec = new PantillasWord.frmSelecPlantilla(instancia, numEmpresa, new string[] { tipoPlantilla.Expedientes.ToString() });
                if (fselec.ShowDialog() != DialogResult.OK) return;
                id = fselec.SelectedId(true);
                sruta = fselec.SelectedFile();
            }

            DateTime fechaini = this.dtFechaInicio.DateTime;
            bool tipogenerico = false;
            DateTime fechafin = this.dtFechaFin.DateTime;
            bool portalcliente = false;

            // Filters are passed in order: start date, end date, predefined activity and state
            // filter.
            List<string> listaFiltros = new List<string>();
            listaFiltros.Add(Convert.ToString(fechaini));
            listaFiltros.Add(Convert.ToString(fechafin));
            listaFiltros.Add(ActuacionPredef);
            listaFiltros.Add(filtroEstados);

            Comun.Auxiliar.EnviarDatos.ImprimirPlantilla(expediente.inumexp, id, expediente.iyear, -1, null, sruta, null, null, 0, 0, -1, listaFiltros, origenTipoImpresion.ImpControlAsistencia);
        }

        private void gridClientes_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            int heightRow = gridClientes.Rows[e.RowIndex].Height;

            // With photos, the first row found with another height switches off auto-sizing and
            // sets every row to ALTO_FILA, after which later paints see the right height and skip.
            if (Modelo.Configuracion.Visualizacion.FotoFichaDisponible(tipoCliente.ninguno, Config) && heightRow != ALTO_FILA)
            {
                gridClientes.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

                for (int i = 0; i < gridClientes.Rows.Count; i++)
                    gridClientes.Rows[i].Height = ALTO_FILA;
            }
        }

        private void pnlFiltro_FiltroCambiado(object sender, FiltroEventArgs args)
        {
            // A filter change applies at once, without the debounce timer.
            filtrar();
        }
        #endregion Events

        private void gridClientes_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        private void mnuAsistencia_Click(object sender, EventArgs e)
        {
            GestionarAsistencia(VALOR_ASISTENCIA_TOOLTIP);
        }

        private void mnuAusencia_Click(object sender, EventArgs e)
        {
            GestionarAsistencia(VALOR_AUSENCIA_TOOLTIP);
        }

        private void mnuAusenciaJustificada_Click(object sender, EventArgs e)
        {
            GestionarAsistencia(VALOR_AUSENCIA_JUSTIFICADA_TOOLTIP);
        }

        private void mnuAusenciaNoJustificada_Click(object sender, EventArgs e)
        {
            // Uses the literal state matched by CellFormatting and the double-click handler.
            GestionarAsistencia("Ausencia No Justificada");
        }

        private void gridClientes_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a right click over a cell records the position, and the menu opens only for
            // columns from limiteCol on.
            if (e.Button == MouseButtons.Right)
            {
                var hit = gridClientes.HitTest(e.X, e.Y);
                if (hit.RowIndex >= 0 && hit.ColumnIndex >= 0)
                {
                    colIndex = hit.ColumnIndex;
                    rowIndex = hit.RowIndex;

                    if (rowIndex >= 0 && colIndex >= limiteCol)
                    {
                        mnuOpcionesAsistencia.Show(Cursor.Position);
                    }
                }
            }
        }

        private void mnuComentario_Click(object sender, EventArgs e)
        {
            // Edits the note of the right-clicked cell's activity and queues it with the cell's
            // current state.
            if (rowIndex >= 0 && colIndex >= limiteCol)
            {
                segcli sc = ObtenerSegCliDeColumna(colIndex, rowIndex);
                string nota = "";
                // The note is loaded from the activity that matches the cell's current state, or
                // starts empty.
                if (sc != null)
                    nota = sc.notas;

                Auxiliar.NotaMaximizada tmp = new Auxiliar.NotaMaximizada(new string[] { nota }, false, "Nota Asistencia", true);
                tmp.StartPosition = FormStartPosition.CenterParent;
                tmp.WindowState = FormWindowState.Normal;
                tmp.ShowDialog();
                if (tmp.DialogResult == DialogResult.OK)
                {
                    nota = tmp.getTxtNota();
                    // An existing activity is updated at once; the note also goes into the pending
                    // entry through GestionarAsistencia.
                    if (sc != null)
                    {
                        sc.notas = nota;
                        Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionCliente(instancia, numEmpresa, sc);
                    }
                    // The tooltip becomes the state plus the note as plain text.
                    gridClientes[colIndex, rowIndex].ToolTipText = gridClientes[colIndex, rowIndex].Value + "\n" + Modelo.Conversores.RtfToText.convertirRtfToText(nota);
                    GestionarAsistencia("", nota);
                }
            }
        }
    }
}
