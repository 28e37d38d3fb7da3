/*
 * Lets a user record a time or expense entry against either a client or a case (identified by
 * inumexp and iyear), and create it or edit an existing one. The constructors only store data and
 * set a flag. The Shown handler then applies the configuration-driven layout and fills the
 * controls, either as a fresh entry (iniciarControles) or from an existing IActuacion
 * (cargarDatosEnControles). Typing in the description and phase boxes matches text against
 * dictionaries loaded from the database, and a predefined activity fills in the type and duration.
 * Saving runs GuardarActuacion → Aceptar → hayErrores → rellenarDatosActuacion → ServicioHistorial
 * create/update, then links the phase and imports the attachment. The duration fields
 * horas/minutos/segundos are shared state: obtenerDuracion refreshes them before the price
 * calculation, the validations and the save read them.
 */
using Comun.Auxiliar;
using Comun.AppContext;
using Comun.Adjuntos;
using Comun.Seleccion;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Gestor;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Controles.IxraLix;

namespace Comun.Historial.TimeReport
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Modal-style form. Its DialogResult is decided in FormClosing from actuacionCreada, not by
    /// the buttons that save.
    /// </summary>
    public class frmActuacionTimeReport : LorreVik
    {
        /// <summary>
        /// Type text that marks an activity as an expense. The edit constructor compares the loaded
        /// tipo against it to enter expense mode, and rellenarDatosActuacion writes it back for
        /// every expense.
        /// </summary>
        private static string GASTOS = "Gastos";
        /// <summary>
        /// Single RichTextBox shared by all instances, used only to turn stored RTF notes into
        /// plain text. It is created on first use and then reused.
        /// </summary>
        private static RichTextBox textoRico = null;

        #region PROPIEDADES
        /// <summary>
        /// These pass-through properties read contexto. They only work after cargarDatosBasicos has
        /// assigned it, which both constructors do right after InitializeComponent.
        /// </summary>
        private string instancia
        {
            get { return contexto.instancia; }
        }
        private int numEmpresa
        {
            get { return contexto.numEmpresa; }
        }

        private Operador operador
        {
            get { return contexto.operador;}
        }
        private Modelo.Entidades.config configuracion
        {
            get { return contexto.configuracion; }
        }
        
        #endregion


        #region VARIABLES

        private ContextoUsu contexto;
        /// <summary>
        /// User recorded as creator. It is set from the constructor code for new entries and from
        /// actuacion.subusucre when editing. fijarControlesUsuarios shows it, and
        /// trabajadorEnHorario checks its working hours.
        /// </summary>
        private int usuCreador;
        /// <summary>
        /// Cached worker client code of the creator. trabajadorEnHorario looks it up once, on first
        /// need.
        /// </summary>
        private int? icodcliUsuCreador = null;
        private ModulosControl? modulo;
        // actuacion a modificar/crear
        private IActuacion actuacion;
        /// <summary>
        /// User who performs the activity. It starts equal to the creator, changes through the user
        /// picker, and drives the hourly rates in calcularPreciosActuacion.
        /// </summary>
        private int codSubusu;
        /// <summary>
        /// Set by the edit constructor so the Shown handler loads the existing activity into the
        /// controls.
        /// </summary>
        private bool cargarDatosContrls = false;
        /// <summary>
        /// Set by the new-entry constructor so the Shown handler runs iniciarControles instead.
        /// </summary>
        private bool inicioCntrls = false;


        // Varibles fichas seleccionadas
        private int? icodcliSel,inumexpSel,iyearSel;
        private string strCliSel = "", strExpSel = "";

        // Contenido notas actuaci
        private string rtfNotas;
        /// <summary>
        /// Autocomplete lists bound to the description and phase boxes. The TextChanged handlers
        /// also use them to test whether typed text is an exact known entry.
        /// </summary>
        private AutoCompleteStringCollection sourceActuacion,sourceFase;
        /// <summary>
        /// One predefined activity row. tiempo is in seconds: the handlers divide it by 60 for
        /// minutes and by 3600 for hours. A null tiempo or importe is stored when the column was
        /// DBNull.
        /// </summary>
        private struct datosActu
        {
            public int codigo;
            public string descripcion;
            public string referencia;
            public int? tiempo;
            public decimal? importe;
            public string tipo;
            public datosActu(int codigo, string descripcion, string referencia, int? tiempo, decimal? importe, string tipo)
            {
                this.codigo = codigo;
                this.descripcion = descripcion;
                this.referencia = referencia;
                this.tiempo = tiempo;
                this.importe = importe;
                this.tipo = tipo;
            }
        }
        /// <summary>
        /// Description → predefined code. Only the first row for each description is kept, so
        /// duplicate descriptions map to the first code read.
        /// </summary>
        private Dictionary<string, int> listaDescripActusPredef;
        /// <summary>
        /// Predefined code → full row, used to fetch the type, time and importe once a description
        /// has matched.
        /// </summary>
        private Dictionary<int, datosActu> relacionActusPredef;

        /// <summary>
        /// One phase of the selected case as read from the phase query. The description doubles as
        /// the lookup key in listaDescripFase.
        /// </summary>
        private struct datosFase
        {
            public int id;
            public string descripcion;
            public string estado;
            public string tipo;
            public datosFase(int id, string descripcion, string estado, string tipo)
            {
                this.id = id;
                this.descripcion = descripcion;
                this.estado = estado;
                this.tipo = tipo;
            }
        }
        /// <summary>
        /// Link record between the saved activity and its phase. A positive id (loaded when
        /// editing) makes the save update the link; otherwise a new link is created. limpiarCampos
        /// replaces it with a blank one.
        /// </summary>
        Modelo.Entidades.fasesegexp fsg = new Modelo.Entidades.fasesegexp();
        /// <summary>
        /// Phase description → phase id for the current case. It is rebuilt each time a case is
        /// selected.
        /// </summary>
        private Dictionary<string, int> listaDescripFase;
        private Dictionary<int, datosFase> relacionFase;


        /// <summary>
        /// Raised with the matched predefined code, or with null when the description is cleared or
        /// free text.
        /// </summary>
        public delegate void ActuSeleccionadaHandler(object sender, int? icodcli);
        public event ActuSeleccionadaHandler actuSeleccionada;

        /// <summary>
        /// Raised after a successful save, right away on "grabar y seguir" and from FormClosing on
        /// close.
        /// </summary>
        public event EventHandler recargarGrid;
        /// <summary>
        /// Code of the predefined activity matching the description. It is null for free text, and
        /// when set rellenarDatosActuacion copies the predefined importe and code into the
        /// activity.
        /// </summary>
        private int? codigoSelect = null;        
        /// <summary>
        /// Id of the chosen phase. It is set only when the phase text exactly matches a loaded
        /// phase, and is saved through fsg after the activity.
        /// </summary>
        private int? idfaseSeleccionada = null;
        public bool esGasto = false;
        /// <summary>
        /// True when duration is entered as a number of minutes in numericTiempo, false when it is
        /// typed as HH:mm:ss in txtTiempo. obtenerDuracion reads whichever is active.
        /// </summary>
        private bool verTiempoMinutos = false;
        /// <summary>
        /// When true, "grabar y seguir" also clears the client/case selection, description and
        /// phase. It stays false only when the form was opened for a specific case.
        /// </summary>
        private bool borrarElementosAlGrabarSeguir = false;
        /// <summary>
        /// Chooses create versus update in Aceptar and rellenarDatosActuacion. It is false after
        /// loading an existing activity and reset to true by limpiarCampos.
        /// </summary>
        private bool esNuevaActuacion = true;
        /// <summary>
        /// True once any save succeeded. FormClosing uses it to return DialogResult.OK and refresh
        /// the caller's grid.
        /// </summary>
        private bool actuacionCreada = false;
        private StopWatchWrapper cronometro;
        private string adjunto;
        /// <summary>
        /// Guard flag. While it is true, the description and phase TextChanged handlers return at
        /// once so clearing code does not trigger lookups.
        /// </summary>
        private bool limpiandoControles;
        /// <summary>
        /// Duration parts filled by obtenerDuracion. Every reader calls obtenerDuracion first, so
        /// they reflect the control values at that moment.
        /// </summary>
        private int horas = 0;
        private int minutos = 0;
        private int segundos = 0;
        /// <summary>
        /// Minimum duration in minutes. esTiempoMinimo fills it only for the validation error
        /// message.
        /// </summary>
        private int tiempoMinimo = 0;

        private const string MASK_TIEMPO = "HH:mm:ss";

        public static System.Drawing.Font FUENTE_NORMAL = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
        public static System.Drawing.Font FUENTE_NEGRITA = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);

        /// <summary>
        /// Fixed start time stamped on every saved activity; the end time is this plus the
        /// duration. It also serves as the cut-off below which the due-date editor counts as empty.
        /// </summary>
        private static DateTime HORA_INICIO = new DateTime(1899, 11, 30, 10, 0, 0);
        /// <summary>
        /// Ten-minute default used when configuration.bTiempoMinimo is on. It matches the
        /// "00:10:00" literals used in clock mode.
        /// </summary>
        private static short MIN_MINUTOS_ACTUACION = 10;
        #endregion
        public frmActuacionTimeReport(ContextoUsu contexto, int codusu) : this(contexto, codusu, null, null, null)
        {
        }

        public frmActuacionTimeReport(ContextoUsu contexto, int codusu, ModulosControl? modulo) : this(contexto, codusu, modulo, null, null)
        {
        }

        public frmActuacionTimeReport(ContextoUsu contexto, int codusu, ModulosControl? modulo, int icodcli) : this(contexto, codusu, modulo, icodcli, null)
        {
        }

        /// <summary>
        /// New-entry constructor. It only stores the case and flags inicioCntrls. All control
        /// filling waits for the Shown handler, after aplicarParametrizacion has sized the panels.
        /// </summary>
        public frmActuacionTimeReport(ContextoUsu contexto, int codusu, ModulosControl? modulo, int? inumexp, int? iyear)
        {
            InitializeComponent();

            this.inumexpSel = inumexp;
            this.iyearSel = iyear;

            cargarDatosBasicos(contexto, codusu);
            this.modulo = modulo;
            inicioCntrls = true;
        }

        /// <summary>
        /// Edit constructor. esGasto is decided before InitializeComponent from the stored type,
        /// and the performing user comes from actuacion.subusu.
        /// </summary>
        public frmActuacionTimeReport(ContextoUsu contexto, ModulosControl? modulo, IActuacion actuacion)
        {
            this.actuacion = actuacion;
            this.esGasto = actuacion.tipo == GASTOS;

            InitializeComponent();

            cargarDatosBasicos(contexto, actuacion.subusu);
            this.modulo = modulo;
            cargarDatosContrls = true;
        }

        /// <summary>
        /// Sets creator and performer to the same code and creates empty lookup collections. The
        /// TextChanged handlers and loaders can then run against them without null checks.
        /// </summary>
        private void cargarDatosBasicos(ContextoUsu contexto, int codusu)
        {
            this.contexto = contexto;
            this.usuCreador = codusu;
            this.codSubusu = codusu;

            sourceActuacion = new AutoCompleteStringCollection();
            sourceFase = new AutoCompleteStringCollection();
            listaDescripActusPredef = new Dictionary<string, int>();
            listaDescripFase = new Dictionary<string, int>();
            relacionActusPredef = new Dictionary<int, datosActu>();
            relacionFase = new Dictionary<int, datosFase>();
        }
        #region METODOS

        /// <summary>
        /// Fresh-entry setup. It loads the predefined descriptions, sets both dates to today and
        /// picks minutes or clock mode with the configured default. It then wires the client/case
        /// panel events before starting the panel, so a preselected case raises its event into this
        /// form.
        /// </summary>
        private void iniciarControles(int? inumexp, int? iyear)
        {
            //Cargamos los elementos del sourceActuacion (no hace falta el sourceFase, se carga automaticamente con los cliente/expedientes)
            cargarElementosSourcesActuacion();

            txtDescripcionAct.AutoCompleteCustomSource = sourceActuacion;
            txtFase.AutoCompleteCustomSource = sourceFase;

            //Asociando el Progreso de Trabajo con la Fecha Alta
            this.dtFechaAlta.DateTime = DateTime.Today;
            dtFecha.DateTime = DateTime.Today;

            //CALCULAR EL PRECIO DE LA ACTUACION, por defecto automáticamente
            calcularPreciosActuacion(null);

            //DEFINIR RELOJ O NUMERIC. Por defecto TIEMPO
            if (configuracion.bVerMinutosTimeReport)
            {
                // In minutes mode the numeric box shows 10 when a minimum time is configured,
                // otherwise 0. The clock box stays hidden.
                this.numericTiempo.Visible = true;
                this.numericTiempo.Value = configuracion.bTiempoMinimo ? MIN_MINUTOS_ACTUACION : 0;
                this.verTiempoMinutos = true;
            }
            else
            {
                this.txtTiempo.Visible = true;
                imgInicioContador.Visible = true;
                txtTiempo.Text = configuracion.bTiempoMinimo ? "00:10:00" : "00:00:00";
            }

            if (configuracion.bRealizadaPorDefecto)
                this.chkRealizada.Checked = true;

            //Asociar los Seleccionados del Panel a la Ventana
            pnlSeleccion.clienteSeleccionado += new pnlPopupsCliExp.ClienteSeleccionadoHandler(clienteSeleccionado);
            pnlSeleccion.expedienteSeleccionado += new pnlPopupsCliExp.ExpedienSeleccionadoHandler(expedienteSeleccionado);

            //Iniciar el Panel
            pnlSeleccion.iniciar(contexto, inumexp, iyear);

            // When no case was passed in, "grabar y seguir" clears the selection panel too.
            // Opening for a given case keeps it for consecutive entries.
            if (inumexp == null)
                borrarElementosAlGrabarSeguir = true;
            // Appends the activity types to the combo. Each load path calls it exactly once, so
            // the combo starts empty here.
            cargarComboTareas();
            fijarControlesUsuarios();
        }

        /// <summary>
        /// Edit path. It copies the stored activity into the controls, restores its client or case
        /// and any phase link, then locks the selection panel so the target cannot be changed.
        /// </summary>
        private void cargarDatosEnControles(IActuacion actuacion)
        {
            esNuevaActuacion = false;
            if (actuacion.dfechanotificacion != null)
                this.dtFechaAlta.DateTime = Convert.ToDateTime(actuacion.dfechanotificacion);
            else
                this.dtFechaAlta.DateTime = DateTime.Today;

            //Cargando la fecha de la actuacion
            this.dtFecha.DateTime = actuacion.dfechaact;
            // With no due date, the editor gets its empty mask text.
            if (actuacion.campofecha1 != null)
                this.dtVencimiento.DateTime = Convert.ToDateTime(actuacion.campofecha1);
            else
                dtVencimiento.Text = "  /  /    ";
            this.usuCreador = actuacion.subusucre;
            this.codSubusu = actuacion.subusu;

            //Cargando la tarea
            this.txtDescripcionAct.Text = actuacion.sactuacion;

            //Cargando los datos de las notas
            rtfNotas = actuacion.notas;
            ajustarImagenNotas();

            //Relog o tiempo para el contador cronometro
            if (configuracion.bVerMinutosTimeReport)
            {
                this.numericTiempo.Visible = true;
                // In minutes mode the stored seconds are shown as whole minutes, raised to the
                // configured minimum if needed.
                this.numericTiempo.Value = getMinutosActuacion(actuacion);
                this.imgInicioContador.Visible = false;
                this.verTiempoMinutos = true;
                lblTiempo.Text = "Minutos";
            }
            else
            {
                this.txtTiempo.Visible = true;
                this.txtTiempo.Text = Fechas.intToTime(actuacion.tiempo);
            }

            //Asociar los Seleccionados del Panel a la Ventana
            pnlSeleccion.clienteSeleccionado += new pnlPopupsCliExp.ClienteSeleccionadoHandler(clienteSeleccionado);
            pnlSeleccion.expedienteSeleccionado += new pnlPopupsCliExp.ExpedienSeleccionadoHandler(expedienteSeleccionado);

            // The concrete type decides the target. segcli carries a client code and segexp a case
            // number and year, and both are reached by casting through object.
            if (actuacion is segcli)
            {
                this.icodcliSel = ((segcli)(object)actuacion).icodcli;
                //Iniciar el Panel pasadole el codcli de la actuacion
                pnlSeleccion.iniciar(contexto, icodcliSel, null);
            }
            else if (actuacion is segexp)
            {
                inumexpSel = ((segexp)(object)actuacion).inumexp;
                iyearSel = ((segexp)(object)actuacion).iyear;
                // Looks up the phase link for this activity by case, activity date and line. When
                // found, its phase and link ids are copied into this.fsg so the next save updates
                // the existing link.
                int? idsegfase = ServicioHistorial.obtenerFasesegexpDeActuacion(instancia,numEmpresa, inumexpSel.Value, iyearSel.Value, actuacion.dfechaact, actuacion.linea);
                if (idsegfase != null)
                {
                    var fsg = ServicioFases.buscarFasesegexp(instancia,numEmpresa, idsegfase.Value);

                    var fseg = ServicioFases.buscarSegfase(instancia,numEmpresa, fsg?.id_segfase ?? 0);
                    if (fseg != null)
                    {
                        idfaseSeleccionada = fseg.id;
                        this.fsg.id = fsg.id;
                        this.fsg.id_segfase = fsg.id_segfase;
                        this.fsg.ilinea = fsg.ilinea;
                        this.fsg.inumexp = fsg.inumexp;
                        this.fsg.iyear = fsg.iyear;
                        txtFase.Text = fseg != null ? fseg.fase : "";

                    }
                }

                //Iniciar el Panel pasadole el inumexp/iyear de la actuacion
                pnlSeleccion.iniciar(contexto, inumexpSel, iyearSel);
            }
            else
            {
                //Iniciar el Panel
                pnlSeleccion.iniciar(contexto, (int?)null, (int?)null);
            }

            //Desabilitar los controles del Panel
            pnlSeleccion.habilitarControles(false);

            //Datos de la actuacion mostrados en los controles
            this.chkRealizada.Checked = actuacion.acturealizada == null ? false : actuacion.acturealizada == 1 ? true : false;
            // Stored cost is shown rounded to 3 decimals, for example 12.34567 → 12.346.
            if (actuacion.preciocoste != null)
                txtPrecio.DecimalValue = Decimal.Round((decimal)actuacion.preciocoste, 3);

            // Edited activities always clear the target after "grabar y seguir", since the panel
            // was locked to the loaded one.
            borrarElementosAlGrabarSeguir = true;
            cargarComboTareas();
            // Setting the text after cargarComboTareas overrides its default "Actuación" selection
            // with the stored type.
            cbxTipoActu.Text = actuacion.tipo;
            fijarControlesUsuarios();
        }

        /// <summary>
        /// Expense layout: time entry and the stopwatch are hidden, the entry is forced to done,
        /// and the price box is shown. The row panel also narrows by 26 pixels.
        /// </summary>
        private void verVentanaAltaGasto()
        {
            this.Text = "Nueva entrada de Gasto";
            lblDescripcionAct.Text = "Descripción";
            this.imgInicioContador.Visible = false;
            this.lblRealizado.Visible = false;
            this.numericTiempo.Visible = false;
            this.txtTiempo.Visible = false;
            this.chkRealizada.Checked = true;
            this.chkRealizada.Visible = false;
            lblTiempo.Text = "Coste";
            this.txtPrecio.Visible = true;
            pnlTiempoPrecio.Width = pnlTiempoPrecio.Width - 26;
        }

        private void verVentanaAltaTiempo()
        {
            this.Text = "Nueva entrada de Tiempo";
        }

        /// <summary>
        /// Sizes the window to the flow panel height plus 60 pixels. It must be called after any
        /// panel is shown or hidden, because pnlGeneral's height is adjusted by hand.
        /// </summary>
        private void resizeVentana()
        {
            this.Size = new System.Drawing.Size(this.Size.Width, pnlGeneral.Height + 60);
        }

        /// <summary>
        /// Hides optional panels according to configuration. For full rows it subtracts each hidden
        /// panel's height from pnlGeneral, then resizes the window. It runs first in the Shown
        /// handler so later show/hide logic starts from the configured layout.
        /// </summary>
        private void aplicarParametrizacion()
        {
            // A value below 1 hides the phase row entirely.
            if (configuracion.bverfaseseg < 1)
            {
                //ocultar panel de fases porque el usuario no quiere verlo
                pnlFase.Visible = false;
                pnlGeneral.Height = pnlGeneral.Height - pnlFase.Height;
               
            }
            if (!configuracion.bVerFechaAltaTR)
            {
                pnlFechaAlta.Visible = false;
                // When only one of "creado por" and "fecha alta" is visible, the remaining one is
                // widened to take over the freed width.
                pnlCreadoPor.Width = pnlCreadoFecha.Width + pnlFechaAlta.Width;
            }

            if (!configuracion.bVerCreadoPorTR)
            {
                pnlCreadoPor.Visible = false;
                pnlFechaAlta.Width = pnlCreadoFecha.Width;
            }

            // With both halves hidden the whole row goes, and its height is removed from the flow
            // panel.
            if (!configuracion.bVerFechaAltaTR && !configuracion.bVerCreadoPorTR)
            {
                pnlCreadoFecha.Visible = false;
                pnlGeneral.Height = pnlGeneral.Height - pnlCreadoFecha.Height;
               
            }
                

            if (!configuracion.bVerTipoActuTR)
            {
                pnlTipoActu.Visible = false;
            }

            if (!configuracion.bVerFechaActuTR)
            {
                this.dtFecha.Visible = false;
                pnlFecha.Width = 10;
            }

            if (!configuracion.bVerCampoFecha1TR)
                pnlCampoFecha1.Visible = false;

            if (configuracion.bRealizadaPorDefecto)
                this.chkRealizada.Checked = true;

            // The "other data" row holds only the type and due-date panels, so it is hidden when
            // both are.
            if (!pnlTipoActu.Visible && !pnlCampoFecha1.Visible)
                pnlOtrosDatos.Visible = false;

            /***********************************   APLICAR PARAMETRIZACION ARCHIVOS ADJUNTOS  ****************************************************/            
            if (!configuracion.bVerDocAdjun)             
                pnlAdjuntos.Visible = false;
            /************************************************** FIN     ****************************************************/
            resizeVentana();
        }

        /// <summary>
        /// Client chosen in the selection panel. Selecting a client hides the phase row and clears
        /// any case, because client and case targets are exclusive; Aceptar uses whichever is set.
        /// Errors are logged and shown without rethrowing.
        /// </summary>
        private void clienteSeleccionado(object sender, int? icodcli)
        {
            try
            {
                if (icodcli != null)
                {
                    clientes cliSel = ServicioClientes.buscarCliente(instancia, numEmpresa,icodcli.Value, true);
                    // Display label "code/name" built from the fetched client.
                    strCliSel = string.Format("{0}/{1}", cliSel.codigo, cliSel.snombrecli);
                    this.icodcliSel = icodcli;

                    this.pnlFase.Visible = false;
                    pnlGeneral.Height = pnlGeneral.Height - pnlFase.Height;
                    this.Refresh();
                    this.inumexpSel = null;
                    this.iyearSel = null;
                    

                    // Moves focus to the next input after the selection so the user can type the
                    // description at once.
                    FocoSiguienteControlFichaSeleccionada();

                }
                else
                {
                    strCliSel = "";
                    this.icodcliSel = null;
                }
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError("Error al seleccionar el cliente.");
                LogManager.RecordError("Error al seleccionar cliente: " + ex.ToString());
            }
        }

        /// <summary>
        /// Case chosen in the selection panel. It reloads the phases for that case, rebinds the
        /// phase autocomplete and clears the client code. A null number or year means deselection
        /// and clears both.
        /// </summary>
        private void expedienteSeleccionado(object sender, int? inumexp, int? iyear)
        {
            try
            {
                if (inumexp != null && iyear != null)
                {
                    expedien exp = ServicioExpedientes.buscarExpediente(instancia,numEmpresa, inumexp.Value, iyear.Value, true);

                    // Label "case/year description" for the chosen case.
                    strExpSel = string.Format("{0}/{1} {2}", exp.expediente, exp.iyear, exp.descripcion);
                    this.inumexpSel = inumexp;
                    this.iyearSel = iyear;
                    this.Refresh();
                    cargarElementosSourceFase();
                    txtFase.AutoCompleteCustomSource = sourceFase;
                
                    this.icodcliSel = null;
                    
                    FocoSiguienteControlFichaSeleccionada();
                    
                }
                else
                {
                    strExpSel = "";
                    //Desasignar valores cuando deselecciona un expediente
                    this.inumexpSel = null;
                    this.iyearSel = null;
                }
            }
            catch (Exception ex)
            {               
                MessageBoxHelper.ShowError(string.Format("Error al seleccionar el {0}.", AppContext.AppContext.EtiquetasIni.ExpTitulo2));
                LogManager.RecordError("Error al seleccionar expediente: " + ex.ToString());
            }
        }

        /// <summary>
        /// Reads the predefined activity table once per form. For each row it builds the
        /// description/code maps and the autocomplete list. DBNull time or importe become null, and
        /// a repeated description keeps its first row.
        /// </summary>
        private void cargarElementosSourcesActuacion()
        {
            //Consulta a la BD para guardarse las actuaciones predefinidas en el Dictionary y en el sourceActuaciones
            List<string> retvalNombres = new List<string>() {"descripcion","codigo", "referencia", "tiempo", "importe", "tipo" };
            DataTable tabla = ServicioBaseDatos.lecturaTablaEmpresa(instancia, numEmpresa, "actuaci", retvalNombres);
            foreach (DataRow row in tabla.Rows)
            {
                int codigo = Convert.ToInt32(row["codigo"]);
                string descripcion = Convert.ToString(row["descripcion"]);
                string referencia = Convert.ToString(row["referencia"]);
                string tipo = Convert.ToString(row["tipo"]);
                object importeObj = row["importe"];
                object tiempoPref = row["tiempo"];
                int? tiempo =tiempoPref == DBNull.Value ? null : (int?)Convert.ToInt32(tiempoPref); 
               
                decimal? importe =importeObj == DBNull.Value ? null : (decimal?)Convert.ToDecimal(importeObj);
                if (!listaDescripActusPredef.ContainsKey(descripcion))
                {
                    listaDescripActusPredef.Add(descripcion, codigo);
                    relacionActusPredef.Add(codigo, new datosActu(codigo, descripcion, referencia, tiempo, importe, tipo));
                    sourceActuacion.Add(descripcion);
                }
            }
        }

        /// <summary>
        /// Rebuilds the phase maps for the selected case. It does so only when both number and year
        /// are positive; otherwise the previous lists stay. It then shows or hides the phase row
        /// depending on whether any phase is available, adjusting the flow panel height and window
        /// size to match.
        /// </summary>
        private void cargarElementosSourceFase()
        {
            if (inumexpSel > 0 && iyearSel > 0)
            {
                listaDescripFase.Clear();
                relacionFase.Clear();
                sourceFase.Clear();
                //Consulta a la BD para guardarse las fases del expediente en el Dictionary y en el sourceFase
                DataTable tabla = ServicioFases.obtenerFasesExpediente(instancia, numEmpresa,inumexpSel.Value, iyearSel.Value);
                foreach (DataRow row in tabla.Rows)
                {
                    int id = Convert.ToInt32(row["id"]);
                    string fase = Convert.ToString(row["fase"]);
                    string estado = Convert.ToString(row["estado"]);
                    string tipo = Convert.ToString(row["tipo"]);
                    if (!listaDescripFase.ContainsKey(fase))
                    {
                        listaDescripFase.Add(fase, id);
                        relacionFase.Add(id, new datosFase(id, fase, estado, tipo));
                        sourceFase.Add(fase);
                    }
                }
            }
            //Ocultar el la fase cuando no tiene ninguna
            if (sourceFase.Count <= 0)
            {
                this.pnlFase.Visible = false;
                pnlGeneral.Height = pnlGeneral.Height - pnlFase.Height;
                this.resizeVentana();
            }
            else if (!pnlFase.Visible)
            {
                this.pnlFase.Visible = true;
                pnlGeneral.Height = pnlGeneral.Height + pnlFase.Height;
                this.resizeVentana();
            }
               
        }

        /// <summary>
        /// Clears the description without running its TextChanged handler, drops the predefined
        /// code and notifies listeners with null.
        /// </summary>
        private void limpiarControlesActuacion()
        {
            limpiandoControles = true;
            cambiarNombreCliSinEvento("", txtDescripcionAct, txtDescripcionAct_TextChanged);
            this.codigoSelect = null;
            if (actuSeleccionada != null)
                actuSeleccionada(this, null);
            limpiandoControles = false;
            actualizarListaSource(this, null);
        }

        /// <summary>
        /// Clears the phase text and id with the same event-suppressed write as the description.
        /// </summary>
        private void limpiarControlesFase()
        {
            limpiandoControles = true;
            cambiarNombreCliSinEvento("", txtFase, txtFase_TextChanged);
            this.idfaseSeleccionada = null;
            limpiandoControles = false;
            actualizarListaSource(this, null);
        }

        private void actualizarListaSource(object sender, EventArgs e)
        {
            string txtCod = Convert.ToString(codigoSelect);
            string txtDesc = txtDescripcionAct.Text;
            bool codigoVacio = !Modelo.Conversores.Cadenas.strVacio(txtCod);

            string sql = "1 > 0 ";
            if (codigoVacio)
                sql += " and codigo = " + txtCod;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Opens the user picker. A new performer can change the hourly rates, so the price is
        /// recalculated.
        /// </summary>
        private void btnUsuarios_Click(object sender, EventArgs e)
        {
            //FORMULARIO DE SELECCION DE USUARIOS
            frmUsuarios formularioSeleccionUsuarios = new frmUsuarios(instancia, numEmpresa,operador.subususeg, false);
            if (formularioSeleccionUsuarios.ShowDialog(this) == DialogResult.OK)
            {
                txtUsuario.Text = formularioSeleccionUsuarios.NombreUsuario; ;
                codSubusu = formularioSeleccionUsuarios.CodigoUsuario;
                calcularPreciosActuacion(null);
            }
        }

        /// <summary>
        /// Opens the predefined activity picker. A confirmed choice is applied through
        /// seleccionarPredefinida, which sets the description, type and duration.
        /// </summary>
        private void btnPredefinidas_Click(object sender, EventArgs e)
        {
            //FORMULARIO DE SELECCION DE ACTUACIONES PREDEFINIDAS
            frmActuacionesPredefinidas formularioSeleccionActusPredef = new frmActuacionesPredefinidas(contexto, null,false,false,true,Modelo.Servicios.ServicioHistorial.TipoListaActuaciones.Todas, "", false);


            if (formularioSeleccionActusPredef.ShowDialog(this) == DialogResult.OK)
                seleccionarPredefinida(formularioSeleccionActusPredef.EntidadActuacionSeleccionada);
        }


        /// <summary>
        /// Saves and closes (cerrarAlSalir defaults to true).
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            GuardarActuacion(sender,e);
        }

        /// <summary>
        /// Saves and keeps the form open, clearing it for the next entry.
        /// </summary>
        private void btnGrabarYSeguir_Click(object sender, EventArgs e)
        {
            GuardarActuacion(sender, e, false);
        }

        /// <summary>
        /// Escape closes the form the same way as the window button, so FormClosing still reports a
        /// previous save.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
                this.Close();
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Leaving the clock box refreshes the duration and label highlights.
        /// </summary>
        private void txtTiempo_Leave(object sender, EventArgs e)
        {
            //Calcula por defecto el precio de la actuacion (precios de la ficha)
            calcularPreciosActuacion(null);

            resaltarEtiquetasActu();
        }

        /// <summary>
        /// Hides the window first, then reports OK and asks the caller to reload only if something
        /// was saved. A cancel after a "grabar y seguir" therefore still returns OK.
        /// </summary>
        private void frmActuacionTimeReport_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Visible = false;
            if (actuacionCreada)
            {
                // Devolvemos el DialogResult.OK cuando se cierra el formulario y hemos grabado actuacion
                this.DialogResult = DialogResult.OK;
                if (recargarGrid != null)
                    recargarGrid(sender, e);
            }
        }

        /// <summary>
        /// Resolves the typed description. An exact entry in sourceActuacion selects that
        /// predefined activity, copies its type and sets the duration from its stored time, or the
        /// default when it has none. Any other non-empty text is free text, which clears the code
        /// and resets the duration. Empty text clears everything. Listeners receive the resulting
        /// code either way.
        /// </summary>
        private void txtDescripcionAct_TextChanged(object sender, EventArgs e)
        {
            if (limpiandoControles)
                return;

            // Actualizando los controles
            string descCod = txtDescripcionAct.Text;
            if (!Modelo.Conversores.Cadenas.strVacio(descCod))
            {
                if (sourceActuacion != null && sourceActuacion.Contains(descCod))
                {
                    // Se supone que toda descripción contenida en algun otro combo estará en sourceActuacion. Si se introduce una descripción que
                    // no existe en la BD, entonces el diccionario rebotará con un error.
                    this.codigoSelect = listaDescripActusPredef[descCod];
                    // Cargar el resto de datos acordes al codigo
                    datosActu actuPredef = relacionActusPredef[listaDescripActusPredef[descCod]];
                    if (!string.IsNullOrEmpty(actuPredef.tipo))
                        cbxTipoActu.Text = actuPredef.tipo;


                    //Asignar los valores para si la actuacion predefinida tiene así el tiempo

                    if (actuPredef.tiempo != null)
                    {
                        // Minutes mode: stored seconds divided by 60, for example 5400 → 90
                        // minutes.
                        if (numericTiempo.Visible)
                            numericTiempo.Value = Convert.ToDecimal(actuPredef.tiempo / 60);
                        else
                        {
                            // Clock mode: 5400 seconds → 90 minutes → horasPred 1, minutos 30 →
                            // "01:30:00". Because a DateTime is built, a stored time of 24 hours
                            // or more exceeds the allowed hour range and throws.
                            int horasPred = (actuPredef.tiempo.Value / 60) / 60;
                            int minutos = (actuPredef.tiempo.Value / 60) - horasPred * 60;
                            txtTiempo.Text = new DateTime(1, 1, 1, horasPred, minutos, 0).ToString(MASK_TIEMPO);
                        }
                    }
                    else
                    {
                        if (numericTiempo.Visible)
                            numericTiempo.Value = configuracion.bTiempoMinimo ? MIN_MINUTOS_ACTUACION : 0;
                        else
                        {
                            txtTiempo.Text = new DateTime(1, 1, 1, 0, configuracion.bTiempoMinimo ? MIN_MINUTOS_ACTUACION : 0, 0).ToString(MASK_TIEMPO);
                        }
                    }
                }
                else
                {
                    // Free text keeps no predefined link, and the duration returns to the
                    // configured default.
                    this.codigoSelect = null;
                    if (numericTiempo.Visible)
                        numericTiempo.Value = configuracion.bTiempoMinimo ? MIN_MINUTOS_ACTUACION : 0;
                    else
                    {
                        txtTiempo.Text = new DateTime(1, 1, 1, 0, configuracion.bTiempoMinimo ? MIN_MINUTOS_ACTUACION : 0, 0).ToString(MASK_TIEMPO);
                    }
                }
            }
            else
            {
                limpiarControlesActuacion();
            }
            resaltarEtiquetasActu();
            if (actuSeleccionada != null)
                actuSeleccionada(this, this.codigoSelect);

        }

        /// <summary>
        /// Sets the phase id only on an exact match with a loaded phase. Text that matches nothing
        /// leaves the previous id in place. Empty text clears it.
        /// </summary>
        private void txtFase_TextChanged(object sender, EventArgs e)
        {
            if (limpiandoControles)
                return;

            // Actualizando los controles
            string descFase = txtFase.Text;
            if (!Modelo.Conversores.Cadenas.strVacio(descFase))
            {
                if (sourceFase != null && sourceFase.Contains(descFase))
                {
                    // Se supone que toda descripción contenida en algun otro combo estará en sourceFase. Si se introduce una descripción que
                    // no existe en la BD, entonces el diccionario rebotará con un error.
                    this.idfaseSeleccionada = listaDescripFase[descFase];
                }
            }
            else
                limpiarControlesFase();
            // Si tiene fase marcar las etiquetas
            resaltarEtiquetasActu();
        }

        /// <summary>
        /// Bound to Shown rather than Load. It applies the configured layout, fills the controls
        /// for the edit or new path, re-applies the "done by default" option and switches to
        /// expense or time layout. With bRealizadaPorDefecto on, an edited activity also ends up
        /// marked done.
        /// </summary>
        private void frmActuacionTimeReport_Load(object sender, EventArgs e)
        {
            aplicarParametrizacion();
            if (cargarDatosContrls)
            {
                cargarDatosEnControles(actuacion);
                this.txtDescripcionAct.Select();
            }
            if (inicioCntrls)
            {
               iniciarControles(inumexpSel,iyearSel);
            }
                

            // Si está seleccionado por defecto, primero cargamos los datos de los controles y luego seleccionamos
            if (configuracion.bRealizadaPorDefecto)
                this.chkRealizada.Checked = true;
            

            // Dependiendo si es un gasto, colocamos de una manera o de otra
            if (esGasto)
                verVentanaAltaGasto();
            else
                verVentanaAltaTiempo();
            // The designer places the form at y -10000 with manual positioning, so it stays
            // off-screen until the layout above is done and this centres it.
            this.CenterToScreen();
        }

        /// <summary>
        /// Every 300 ms, while the stopwatch runs, writes its elapsed hours, minutes and seconds
        /// into the clock box.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (cronometro.IsRunning)
            {
                txtTiempo.Text = String.Format("{0:00}:{1:00}:{2:00}", cronometro.ElapsedTimeSpan.Hours, cronometro.ElapsedTimeSpan.Minutes, cronometro.ElapsedTimeSpan.Seconds);
            }
        }

        /// <summary>
        /// Toggles the stopwatch. Starting creates a new wrapper seeded with the current clock text
        /// (zero when that text does not parse), so counting continues from the value shown.
        /// Stopping leaves the last elapsed value in the box.
        /// </summary>
        private void imgInicioContador_Click(object sender, EventArgs e)
        {
            if (cronometro != null && cronometro.IsRunning)
            {
                imgInicioContador.Image = Comun.Properties.Resources.reloj_of;
                timer1.Stop();
                cronometro.Stop();
                toolTip1.SetToolTip(imgInicioContador, "Iniciar contador");
            }
            else
            {
                cronometro = new StopWatchWrapper((Fechas.getHoraEnTimeSpan(txtTiempo.Text) ?? new TimeSpan(0, 0, 0)));
                imgInicioContador.Image = Comun.Properties.Resources.reloj_on;
                timer1.Start();
                cronometro.Start();
                toolTip1.SetToolTip(imgInicioContador, "Parar contador");
            }
        }

        /// <summary>
        /// Opens the notes editor on the current RTF. The result replaces rtfNotas only when
        /// confirmed, and the notes icon and tooltip are refreshed.
        /// </summary>
        private void imgNotas_Click(object sender, EventArgs e)
        {
            NotaMaximizada ntMax = new NotaMaximizada(new string[] {rtfNotas}, false, this.Text);
            if (ntMax.ShowDialog() == DialogResult.OK)
            {
                rtfNotas = ntMax.getTxtNota();
                ajustarImagenNotas();
            }
        }

        /// <summary>
        /// The chosen path is only remembered here. The file is imported after a successful save by
        /// AceptarImportacion, and adjuntoSelec(true) shifts the box to make room for the remove
        /// button.
        /// </summary>
        private void btnAdjuntos_Click(object sender, EventArgs e)
        {

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Multiselect = true;
            
            //Seleccion de adjunto(s)
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                adjunto = dialog.FileName;
                txtAdjuntos.Text = adjunto;

                adjuntoSelec(true);
            }
        }

        /// <summary>
        /// Clears actuacionCreada before closing, so FormClosing does not report a save.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            actuacionCreada = false;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Clears the pending attachment and moves the box back over the remove button.
        /// </summary>
        private void btnEliminarAdjun_Click(object sender, EventArgs e)
        {

            // Remover adjunto
            txtAdjuntos.Text = "";

            adjunto = "";
            
            adjuntoSelec(false);
        }

        #endregion

        #region AUXILIARES

        /// <summary>
        /// Replaces a box's text with its TextChanged handler detached, so the handler's lookups do
        /// not run. The caret is moved to the end before the handler is reattached.
        /// </summary>
        private void cambiarNombreCliSinEvento(string nuevoValor, Controles.IxraLix.MNAutoCompleteTextbox txtbox, EventHandler evento)
        {
            txtbox.TextChanged -= evento;
            txtbox.Text = nuevoValor;
            txtbox.SelectionStart = txtbox.Text.Length;
            txtbox.TextChanged += evento;
        }

        /// <summary>
        /// Bolds the description, time and phase labels when each has a value, giving a quick
        /// visual of what is filled in.
        /// </summary>
        private void resaltarEtiquetasActu()
        {

            this.lblDescripcionAct.Font = !Modelo.Conversores.Cadenas.strVacio(txtDescripcionAct.Text) ? FUENTE_NEGRITA : FUENTE_NORMAL;
            // Resaltar tiempo actuacion
            this.lblTiempo.Font = txtTiempo.TotalSeconds > 0 ? FUENTE_NEGRITA : FUENTE_NORMAL;
            // Resaltar fase
            this.lblfase.Font = idfaseSeleccionada != null ? FUENTE_NEGRITA : FUENTE_NORMAL;
        }
        #endregion

        #region VALIDACIONES

        /// <summary>
        /// Daily cap check. It applies only to non-supervisors with the limit enabled. It adds the
        /// entered duration to the operator's already recorded time for the day and allows at most
        /// 28800 seconds. Example: 27000 recorded plus 00:45 entered (2700) gives 29700, so it
        /// returns false. Seconds typed in the clock are ignored.
        /// </summary>
        private bool UsuarioTieneHorasDisponibles()
        {

            // Si el operador es supervisor entonces no debe pasar antes por esta validación ya que el supervisor puede crear
            // actuaciones de 8 horas para cualquier usuario
            if (!this.operador.EsSupervisor &&
                this.operador.bActivarLimiteHorasActuacionTR)
            {

                // Obtener el usuario del operador actual
                int usuarioActual = ServicioOperador.obtenerCodUsuarioDelOperador(instancia,numEmpresa,this.operador.CodOpe);
                if (usuarioActual > 0)
                {
                    DateTime fecha = this.dtFecha.DateTime;
                    // An edited activity is checked against its stored completion date instead of
                    // the date in the editor.
                    if (actuacion != null && actuacion.fecharealizacion != null)
                        fecha = (DateTime)actuacion.fecharealizacion;
                    
                    // Miramos las actuaciones que tiene asignado en el día el usuario actual
                    int tiempoTotalActuacionesUsuario = ServicioHistorial.obtenerActuacionesUsuario(instancia,numEmpresa,usuarioActual, fecha);


                    //Obtener tiempo Actuacion
                    int tiempoActuacion = 0;
                    if (numericTiempo.Visible)
                        tiempoActuacion = (int)(numericTiempo.Value) * 60;
                    else
                    {
                        string[] hms = txtTiempo.Text.Split(':');
                        tiempoActuacion = (Convert.ToInt32(hms[0]) * 60) * 60 + Convert.ToInt32(hms[1]) * 60;

                    }

                    // 8 horas = 28800 segundos
                    if (tiempoTotalActuacionesUsuario + tiempoActuacion <= 28800)
                        return true;
                    else
                        return false;


                }

            }
            return true;
        }

        /// <summary>
        /// Compares the entered duration, which obtenerDuracion must have refreshed, with the
        /// configured minimum stored in seconds. Example: a value of 900 sets tiempoMinimo to 15,
        /// and an entry of 0h10 is 600 seconds, below 900, so it fails. A missing setting passes.
        /// </summary>
        private bool esTiempoMinimo()
        {
            //comprobar si esta activo el Tiempo Mínimo
            if (configuracion.bTiempoMinimo)
            {
                //Buscando el tiempo minimo que puede introducir el usuario en los parametros
                ConfigValores tiempoMin = ServicioConfigValores.buscarConfigValores(null,numEmpresa, "timeReportMinTime");
                
                if (tiempoMin != null && tiempoMin.valor != null)
                {
                    tiempoMinimo = (int)(tiempoMin.valor / 60);//Minutos

                    //Comprobar si el tiempo que ha introducido es inferior al numero minimo parametrizado
                    if (tiempoMin.valor > (horas * (60 * 60) + minutos * (60)))
                        return false;

                }
            }

            return true;
        }

        /// <summary>
        /// When the operator option is on, rejects dates on Saturday, Sunday or any day the holiday
        /// lookup returns. An edited activity is checked by its stored completion date.
        /// </summary>
        private bool esFindeOFestivo()
        {
            if (operador.bActivarFinesFestivosTR)
            {
                DateTime fecha = this.dtFecha.DateTime;
                if (actuacion != null && actuacion.fecharealizacion != null)
                    fecha = (DateTime)actuacion.fecharealizacion;         
                //Se comprueba si hay un dia festivo
                festivos festivo = ServicioComun.obtenerDiaFestivo(instancia, fecha);
                if (fecha.DayOfWeek == DayOfWeek.Saturday ||
                    fecha.DayOfWeek == DayOfWeek.Sunday)
                {
                    return true;
                }
                else if (festivo != null)
                    return true;

            }
            return false;

        }

        /// <summary>
        /// Runs the checks in order and stops at the first failure: description, target, minimum
        /// time, weekend/holiday, then working hours and daily cap for entries marked done. Only
        /// the description failure moves focus.
        /// </summary>
        private bool hayErrores(out string error)
        {

            error = null;

            if (Cadenas.strVacio(txtDescripcionAct.Text))
            {
                error = "No se puede dejar la descripción en blanco.";
                this.txtDescripcionAct.Focus();
                return true;
            }

            // A target exists when there is a client, or both the case number and year.
            if (icodcliSel == null && (inumexpSel == null || iyearSel == null))
            {
                error = "No se ha seleccionado destinatario de la actuación.";
                return true;
            }

            //Mantenemos el control con la duración minima 
            obtenerDuracion();
            if (!esTiempoMinimo())
            {
                error = "No se puede crear la actuación porque el tiempo es inferior a " + tiempoMinimo + " minutos.";
                return true;
            }

            if (esFindeOFestivo())
            {
                error = "No es posible crear una actuación en Fin de semana o Festivo.";
                return true;
            }
            if (this.chkRealizada.Checked)
            {

                if (!trabajadorEnHorario())
                {
                    error = "No se puede crear la actuación porque está fuera del horario laboral.";
                    return true;
                }
                if (!UsuarioTieneHorasDisponibles())
                {

                    error = ServicioHistorial.LIMITE_8HORAS_TR;
                    return true;
                }
            }
            

            return false;
        }

        /// <summary>
        /// Working-hours check based on the current day and clock time, not the activity date.
        /// Weekends and holidays fail outright. Otherwise the time must fall inside either of the
        /// creator's two daily shifts. No schedule for today passes.
        /// </summary>
        private bool trabajadorEnHorario()
        {
            //Se comprueba si esta activo el control de horario laboral en time report
            if (configuracion.bEnHorarioTimeReport)
            {                                                
                if (DateTime.Today.DayOfWeek == DayOfWeek.Saturday || DateTime.Today.DayOfWeek == DayOfWeek.Sunday)
                        return false;


                //Se comprueba si hay un dia festivo
                if (ServicioComun.obtenerDiaFestivo(instancia, DateTime.Today)!=null)
                    return false;

                //Se comprueba si estan cargados los datos del trabajador
                if (icodcliUsuCreador == null)
                    icodcliUsuCreador  = ServicioClientes.buscarIcodcliTrabajadorPorSubUsuario(instancia,numEmpresa,usuCreador);

                //Se coge el horario laboral de hoy
                TimeEmployed horarioLaboral = ServicioClientes.obtenerHorarioLaboral(instancia,numEmpresa,(int)icodcliUsuCreador, (int)DateTime.Today.DayOfWeek);

                //Si el usuario traballador tiene un horario y esta fuera de él, no se le permitira realizar una actuacion
                if (horarioLaboral != null)
                {
                    // Times are compared as HHMM integers. Example: 13:45 → 1345 is inside a
                    // 09:00–14:00 shift (900–1400). A missing second shift becomes 0–0, so any
                    // time outside the first shift fails.
                    int horaActual = getInstante(DateTime.Now);
                    if (horaActual < getInstante(horarioLaboral.horaini1) ||
                        horaActual > getInstante(horarioLaboral.horafin1))
                    {
                        if (horaActual < getInstante(horarioLaboral.horaini2) ||
                            horaActual > getInstante(horarioLaboral.horafin2))
                        {
                            return false;
                        }                      
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Packs a time into hours×100+minutes (9:05 → 905). Null gives 0.
        /// </summary>
        private int getInstante(DateTime? hora)
        {
            if (hora != null)
            {
                DateTime horaInstante = (DateTime)hora;
                return (horaInstante.Hour * 100) + (horaInstante.Minute);
            }
            return 0;
        }

        /// <summary>
        /// True when the given user is the one linked to the current operator.
        /// </summary>
        private bool comprobarUsuario(int subusu)
        {
             int operador = ServicioOperador.obtenerCodUsuarioDelOperador(instancia,numEmpresa,this.operador.CodOpe);

            if (subusu == operador)
                return true;
            else
                return false;


        }

        #endregion

        #region metodos auxiliares para la creacion de la actuacion

        /// <summary>
        /// Converts the stored RTF notes to plain text through the shared RichTextBox. Null notes
        /// give null.
        /// </summary>
        private string NotasActuacion()
        {
            if (rtfNotas == null)
                return null;
            textoRico = textoRico != null ? textoRico : new RichTextBox();
            textoRico.Rtf = rtfNotas;
            return textoRico.Text;
        }
        /// <summary>
        /// Validates, fills the activity, then creates or updates it under the case, or else the
        /// client. A case wins if both were somehow set. A new activity gets its line number from
        /// the create call, which the phase link and attachment import read afterwards.
        /// </summary>
        private bool Aceptar()
        {
            string error;

            if (hayErrores(out error))
            {
                MessageBoxHelper.ShowWarning(error);
                return false;
            }
            else
            {

                // Null for a new activity, and the editor date for an update, which is then passed
                // to the update call.
                DateTime? aux = rellenarDatosActuacion();
                // Crear o actualizar la actuacion
                // Si hay inumexp e iyear
                if (inumexpSel != null && iyearSel != null)
                {
                    segexp actu = (segexp)(object)actuacion;
                    actu.inumexp = inumexpSel.Value;
                    actu.iyear = iyearSel.Value;
                    if (esNuevaActuacion)
                        actuacion.linea = ServicioHistorial.crearActuacionExpediente(instancia, numEmpresa, actu, AppContext.AppContext.ContextoUsu);
                    else
                        ServicioHistorial.actualizarActuacionExpediente(instancia, numEmpresa, actu, aux, false, false, null, AppContext.AppContext.ContextoUsu, null);
                }
                else if (icodcliSel != null)
                {
                    segcli actu = (segcli)(object)actuacion;
                    actu.icodcli = icodcliSel.Value;
                    if (esNuevaActuacion)
                        actuacion.linea = ServicioHistorial.crearActuacionCliente(instancia, numEmpresa, actu, AppContext.AppContext.ContextoUsu);
                    else
                        ServicioHistorial.actualizarActuacionCliente(instancia,numEmpresa, actu, aux, false, false, null, AppContext.AppContext.ContextoUsu);
                }

                return true;
            }
           
            
        }

        /// <summary>
        /// Splits the duration into horas and minutos, with segundos always 0. Minutes mode: 95 → 1
        /// h 35 min. Clock mode: "01:20:45" → 1 h 20 min, seconds dropped. Unparseable clock text
        /// shows a warning and resets the box to the default.
        /// </summary>
        private void obtenerDuracion()
        {
            
            if (verTiempoMinutos)
            {
                decimal valor = numericTiempo.Value;
                horas = (int)(valor / 60);
                minutos = (int)(valor - horas * 60);
                
                segundos = 0;
            }
            else
            {
                try
                {
                    string[] datosHora = txtTiempo.Text.Split(':');
                    horas = Convert.ToInt32(datosHora[0]);
                    minutos = Convert.ToInt32(datosHora[1]);
                    segundos = 0;
                }
                catch (Exception)
                {
                    MessageBoxHelper.ShowWarning("El valor del tiempo de la actuación no es correcto");
                    txtTiempo.Text = configuracion.bTiempoMinimo ? "00:10:00" : "00:00:00";
                    horas = 0;
                    minutos = 10;
                    segundos = 0;

                }
            }
        }

        /// <summary>
        /// Whole minutes from stored seconds: 300 → 5, raised to 10 when the minimum-time option is
        /// on.
        /// </summary>
        private int getMinutosActuacion(IActuacion actuacion)
        {
            int minutos = 0;
            minutos = actuacion.tiempo / 60;

            if (minutos < MIN_MINUTOS_ACTUACION && configuracion.bTiempoMinimo)
                minutos = MIN_MINUTOS_ACTUACION;
            return minutos;
        }

        /// <summary>
        /// Imports the chosen attachment under the saved activity. It uses the case number when a
        /// case is selected, otherwise the client code, and -1 as the year when there is none. It
        /// must run after Aceptar, since it reads the activity's date and line.
        /// </summary>
        private void AceptarImportacion(string nombreAdjun)
        {
            int codigoId;
            frmSeleccionarAdjunto.Tipo tipoImportacion;

            if (inumexpSel > 0)
            {
                codigoId = (int)inumexpSel;
                tipoImportacion = frmSeleccionarAdjunto.Tipo.AdjuntosActuacionExpediente;
            }
            else
            {
                codigoId = (int)icodcliSel;
                tipoImportacion = frmSeleccionarAdjunto.Tipo.AdjuntosActuacionCliente;
            }

            AdjuntoClase[] adjuntos = AdjuntoHelper.convertirAdjuntoClase(nombreAdjun);

            AdjuntoHelper.RealizarImportacionPorTipo(contexto, tipoImportacion, adjuntos,
                ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial, false, codigoId, iyearSel ?? -1,
                this.actuacion.dfechaact, this.actuacion.linea, -1, -1, -1, -1, null, -1, false, false, null, true, false,
                Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Ninguno, null, false, null, null, false);
        }

        /// <summary>
        /// Shows the creator's name, or "DESPACHO" when none is found. It also shows the
        /// performer's name and recalculates the price for that performer.
        /// </summary>
        private void fijarControlesUsuarios()
        {
            //Fijando el Creado Por (Usuario actual)
            string usuario = ServicioUsuarios.obtenerNombreUsuario(instancia,numEmpresa,usuCreador);
            if (Cadenas.strVacio(usuario))
                txtUsuCreador.Text = "DESPACHO";
            else
                txtUsuCreador.Text = usuario;

            //Fijando el nombre del Usuario que realiza la Actuacion
            string usuario2 = ServicioUsuarios.obtenerNombreUsuario(instancia,numEmpresa,this.codSubusu);
            if (!Cadenas.strVacio(usuario2))
            {
                this.txtUsuario.Text = usuario2;

                // Como si se hubiera seleccionado un nuevo usuario (cambiando con el "..."), recalcular el precio de la actuacion (que varia segun el usuario)
                this.calcularPreciosActuacion(null);
            }
                
            
           
        }

        /// <summary>
        /// Método que carga todos los tipos de actuación en el combo y selecciona inicialmente "Actuación"
        /// </summary>
        private void cargarComboTareas()
        {
            
            //Mostrar campo de Tipos de Tareas en el combo
            List<string> tipos = ServicioHistorial.obtenerTiposActuacion(instancia,null);
            // Ensures "Actuación" is among the types and selects it. The index from tipos is valid
            // for the combo only because the combo was empty before the loop.
            int existePorDefecto = tipos.IndexOf("Actuación");
            if (existePorDefecto < 0)
                tipos.Add("Actuación");
            foreach (string tipo in tipos)
                this.cbxTipoActu.Items.Add(tipo);
            if (this.cbxTipoActu.Items.Count > 0)
                this.cbxTipoActu.SelectedIndex = tipos.IndexOf("Actuación");
        }

        /// <summary>
        /// A green icon with the plain-text notes as tooltip when there are notes; otherwise the
        /// plain icon and no tooltip.
        /// </summary>
        private void ajustarImagenNotas()
        {
            // Si no hay nota, el texto mostrado por defecto será Notas
            string notas = NotasActuacion();
            bool sinNota = Cadenas.strVacio(notas);
            imgNotas.Image = sinNota ? Comun.Properties.Resources.maximizar : Comun.Properties.Resources.maximizar_verde;
            toolTip1.SetToolTip(imgNotas, sinNota ? "" : notas);
        }

        /// <summary>
        /// Resets the form after "grabar y seguir" for another entry. It marks the next save as new
        /// and drops the phase link so a fresh one is created. The type goes back to the first
        /// combo item, the attachment and price are cleared and the time returns to its default.
        /// The target, description and phase are cleared only when borrarElementosAlGrabarSeguir is
        /// set.
        /// </summary>
        private void limpiarCampos()
        {
            esNuevaActuacion = true;
            fsg = new Modelo.Entidades.fasesegexp();
            //Desmarcar el check de realizada
            if (configuracion.bRealizadaPorDefecto)
                chkRealizada.Checked = true;
            else
                chkRealizada.Checked = false;
            txtDescripcionAct.Text = "";
            rtfNotas = null;
            //Ajustando los contenidos de las fechas
            this.dtFecha.DateTime = DateTime.Today;
            this.dtVencimiento.Text = "  /  /    ";

           
           if (cbxTipoActu.Items.Count > 0)
                cbxTipoActu.SelectedIndex = 0;

            adjunto = "";
            txtAdjuntos.Text = "";
            // The remove button is visible only while an attachment is shifted into place, so the
            // box is moved back before hiding it.
            if (btnEliminarAdjun.Visible)
            {
                adjuntoSelec(false);
                btnEliminarAdjun.Visible = false;
            }
                
            txtPrecio.Text = "";

            if (verTiempoMinutos)
                this.numericTiempo.Value = configuracion.bTiempoMinimo ? MIN_MINUTOS_ACTUACION : 0;
            else
                this.txtTiempo.Text = configuracion.bTiempoMinimo ? "00:10:00" : "00:00:00";

            if (borrarElementosAlGrabarSeguir)
            {
                //Limpia los datos si los hay en el panel de seleccion
                pnlSeleccion.limpiarGrabarYSeguir();
                //Limpia los datos de la tarea escrita
                limpiarControlesActuacion();
                //Volver a limpiar la fase
                limpiarControlesFase();
            }
        }

        /// <summary>
        /// Moves focus forward from the description panel, or the phase panel when the description
        /// panel is hidden.
        /// </summary>
        private void FocoSiguienteControlFichaSeleccionada()
        {
            Control controlInicial = this.pnlGeneral;
            if (pnlActuacion.Visible)
                controlInicial = pnlActuacion;
            else if (pnlFase.Visible)
                controlInicial = pnlFase;
            this.SelectNextControl(controlInicial, true, true, true, true);
        }

        
        /// <summary>
        /// Applies an activity picked from the predefined list: type, code, description and
        /// duration, then recalculates the price. Assigning the description runs its TextChanged
        /// handler, which resets codigoSelect from the dictionary, or to null when the description
        /// is not among the loaded ones.
        /// </summary>
        private void seleccionarPredefinida(actuaci actuPredef)
        {
            if (actuPredef != null)
            {
                // Hacer el cambio de txtDescrip lo primero que hacemos como en SEG.
                // También para que le enseñe los datos de codigo, tipo de tarea y tiempo predefinido.
                if (!string.IsNullOrEmpty(actuPredef.tipo))
                    cbxTipoActu.Text = actuPredef.tipo;

                codigoSelect = actuPredef.codigo;
                this.txtDescripcionAct.Text = actuPredef.descripcion;
                
                //Asignar los valores para si la actuacion predefinida tiene así el tiempo

                if (actuPredef.tiempo != null)
                {
                    if (numericTiempo.Visible)
                        numericTiempo.Value = Convert.ToDecimal(actuPredef.tiempo / 60);
                    else
                    {
                        int horasPred = (actuPredef.tiempo.Value / 60) / 60;
                        int minutos = (actuPredef.tiempo.Value / 60) - horasPred * 60;
                        txtTiempo.Text = new DateTime(1, 1, 1, horasPred, minutos, 0).ToString(MASK_TIEMPO);
                    }
                }
                else
                {
                    if (numericTiempo.Visible)
                        numericTiempo.Value = configuracion.bTiempoMinimo? MIN_MINUTOS_ACTUACION : 0 ;
                    else
                    {
                        txtTiempo.Text = new DateTime(1, 1, 1, 0, configuracion.bTiempoMinimo ? MIN_MINUTOS_ACTUACION : 0, 0).ToString(MASK_TIEMPO);
                    }
                }

                this.calcularPreciosActuacion(null);
                resaltarEtiquetasActu();
            }
        }

        /// <summary>
        /// Copies the controls into this.actuacion. For a new entry it first creates a segexp or
        /// segcli matching the target, and returns null without filling anything when neither
        /// exists. For an update it returns the editor date.
        /// </summary>
        private DateTime? rellenarDatosActuacion()
        {
            // 1º Si es una nueva actuación, entonces la crea de uno de estos dos tipos y rellana los datos específicos
            if (esNuevaActuacion)
            {
                if (inumexpSel != null && iyearSel != null)
                {
                    this.actuacion = new segexp();
                }
                else if (icodcliSel != null)
                {
                    this.actuacion = new segcli();

                }
                else
                {
                    return null;
                }

            }

            DateTime a = dtFecha.DateTime;

            // 2º Rellenamos los datos comunes

            if (esNuevaActuacion)
                this.actuacion.dfechaact = this.dtFecha.DateTime;

            actuacion.dfechanotificacion = this.dtFechaAlta.DateTime;

            actuacion.subusu = this.codSubusu;
            actuacion.subusucre = this.usuCreador;
            actuacion.sactuacion = this.txtDescripcionAct.Text;
            // Done state is stored as 0/1, with the completion date equal to the activity date
            // when done and null otherwise.
            actuacion.acturealizada = 0;
            actuacion.fecharealizacion = null;
            if (chkRealizada.Checked)
            {
                actuacion.acturealizada = 1;
                // A la fecha de realizacion le ponemos la fecha de la actuacion
                actuacion.fecharealizacion = this.dtFecha.DateTime;
            }


            actuacion.tipo = cbxTipoActu.Text;
            // si el nombre del tipo es vacio --> el tipo sera = Actuación
            if (Cadenas.strVacio(actuacion.tipo))
                actuacion.tipo = "Actuación";
            // Expenses always get the GASTOS type and tipohistotr 2, overriding the combo; time
            // entries get 1.
            if (esGasto)
            {
                actuacion.tipo = GASTOS;
                actuacion.tipohistotr = 2;
            }
            else
                actuacion.tipohistotr = 1;

            actuacion.horainiact = HORA_INICIO;
            actuacion.facturable = configuracion.FacturarSEG;

            obtenerDuracion();
            // End time is HORA_INICIO plus the duration, for example 1 h 35 min → 11:35 on the
            // same day.
            actuacion.horafinact = actuacion.horainiact.Value.AddHours(horas).AddMinutes(minutos);
            // Duration in seconds: 1 h 35 min → 3600 + 2100 = 5700.
            actuacion.tiempo = horas * (60 * 60) + minutos * (60);
            actuacion.notas = this.rtfNotas;


            // A due date later than HORA_INICIO is saved. An empty editor is not copied, so
            // campofecha1 keeps its previous value.
            if (dtVencimiento.DateTime > HORA_INICIO)
                actuacion.campofecha1 = this.dtVencimiento.DateTime;

            if (codigoSelect != null)
            {
                // Takes the predefined importe. For time entries calcularPreciosActuacion
                // overwrites it afterwards, so it survives only for expenses.
                actuacion.importe = relacionActusPredef[Convert.ToInt32(codigoSelect)].importe;
                actuacion.icodigoactupredef = this.codigoSelect;

            }

            if (!esGasto)
                calcularPreciosActuacion(actuacion);
            else
            {
                // Expenses take their cost straight from the price box.
                actuacion.preciocoste = (decimal?)txtPrecio.DecimalValueNullable;
                actuacion.aplicarcoste = "Coste Acto Predefinido";
            }

            //Terminó de rellenar la actuacion
            if (esNuevaActuacion)
                return null;

            return a;
        }

        /// <summary>
        /// Método que calcula el precio de la actuación
        /// </summary>
        /// <param name="actuacion">Actuación a la cual se le calcularán los precios</param>
        private void calcularPreciosActuacion(IActuacion actuacion)
        {
            // Price is rate × duration in hours, rounded to 2 decimals. Example: honoHora 60 and
            // costehora 25 with 1 h 30 min give 90.00 and 37.50. The configured rates are replaced
            // by user/case-specific ones when the performer exists. Any error is logged and shown
            // and leaves both at 0. With a null activity it only refreshes the duration fields.
            decimal precioActuacion = 0;
            decimal precioCosteActuacion = 0;
            obtenerDuracion();
            try
            {
                decimal honoHora;
                decimal costeHora;

                honoHora = configuracion.HonoHora ?? Decimal.Zero;

                costeHora = configuracion.costehora ?? Decimal.Zero;

                Modelo.Entidades.subusu u = ServicioUsuarios.obtenerUsuario(instancia,numEmpresa, Convert.ToInt32(this.codSubusu));

                if (u != null)
                {
                    int inumexp = inumexpSel ?? -1;
                    int iyear = iyearSel ?? -1;

                    honoHora = ServicioHistorial.obtenerHonorarioHoraAplicable(instancia,numEmpresa, configuracion, u.icodsubusu, inumexp, iyear);
                    costeHora = ServicioHistorial.obtenerCosteHoraAplicable(instancia,numEmpresa, configuracion, u.icodsubusu, inumexp, iyear);
                }
                precioActuacion = Decimal.Round(honoHora *((decimal)horas + (decimal)minutos / 60),2);
                precioCosteActuacion = Decimal.Round(costeHora * ((decimal)horas + (decimal)minutos / 60), 2);
            }

            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                MessageBoxHelper.ShowError("Error al calcular el precio de la actuación.");
            }
            if (actuacion != null)
            {
                actuacion.unidad = 1;
                actuacion.importe = precioActuacion;
                //Aqui se guarda con el precio que se factura
                actuacion.precio = precioActuacion;
                actuacion.preciocoste = precioCosteActuacion;
            }
        }

        /// <summary>
        /// Saves only if the entry is not done, or the config allows doing it for another user, or
        /// the performer is the operator's own user. For a new undone entry dated today with
        /// bFechaPorDefecto on, the date first moves to the next Monday. It then saves, links the
        /// phase and imports the attachment, and either closes or resets for another entry.
        /// </summary>
        private void GuardarActuacion(object sender, EventArgs e, bool cerrarAlSalir = true)
        {
            //Comprobar que el operador que guarda la actuacion realizada es el mismo que el seleccionado
            if (!chkRealizada.Checked || (chkRealizada.Checked
                && (!configuracion.bRealizarActuacionOtroUsuario
                || (configuracion.bRealizarActuacionOtroUsuario
                && comprobarUsuario(codSubusu)))))
            {
                // si la actuacion no está realizada y está activado el parámetro en la cfg, se pasa la fecha de hoy al próximo lunes
                if (esNuevaActuacion && !chkRealizada.Checked)
                {
                    if (configuracion.bFechaPorDefecto && dtFecha.DateTime == DateTime.Today)
                    {
                        // Next Monday: Wednesday (3) → (1−3+7)%7 = 5 days; Sunday (0) → 1 day;
                        // Monday itself → 7 days.
                        DayOfWeek dayOfWeek = DateTime.Today.DayOfWeek;
                        if (dayOfWeek == DayOfWeek.Monday)
                            dtFecha.DateTime = DateTime.Today.AddDays(7);
                        else
                            dtFecha.DateTime = DateTime.Today.AddDays((1 - (int)DateTime.Today.DayOfWeek + 7) % 7);                            
                    }

                }
                // Aceptar
                if (Aceptar())
                {
               
                    // The phase link is written after the activity because it needs the line and
                    // date set during the save.
                    if (idfaseSeleccionada != null)
                    {
                        fsg.ilinea = actuacion.linea;
                        fsg.dfechaact = actuacion.dfechaact;
                        fsg.id_segfase = idfaseSeleccionada;
                        fsg.inumexp = inumexpSel;
                        fsg.iyear = iyearSel;
                        if (fsg.id > 0)
                            ServicioFases.actualizarFasesegexp(instancia,numEmpresa, fsg);
                        else
                            ServicioFases.crearFasesegexp(instancia,numEmpresa, fsg);
                    }
                    if (adjunto != null && adjunto.Length > 0)
                        AceptarImportacion(adjunto);
                    

                    // Marks success so FormClosing reports OK later, even on the "grabar y seguir"
                    // path.
                    actuacionCreada = true;
                    // el DialogResult para decirle si hemos aceptado se devuelve en el FormClosing
                    if (cerrarAlSalir)
                    {
                        this.Close();
                    }
                    else
                    {
                        if (recargarGrid != null)
                            recargarGrid(sender, e);
                        this.BringToFront();
                        // Mandar el mensaje de actuacion creada en las fichas
                        if (inumexpSel != null && iyearSel != null)
                            MessageBoxHelper.ShowInfo(string.Format("Actuación creada en el {0}.", AppContext.AppContext.EtiquetasIni.ExpTitulo2));
                        else if (icodcliSel != null)
                            MessageBoxHelper.ShowInfo("Actuación creada en el cliente.");
                        // Clears the form for the next entry, then puts focus back on the
                        // selection panel.
                        limpiarCampos();
                        pnlSeleccion.SetFocoEnFicha();
                    }
                }
            }
            else
            {
                MessageBoxHelper.ShowWarning("No se puede realizar la actuación de otro usuario.");

            }
        }

        /// <summary>
        /// Shifts the attachment box right and narrows it by the remove button's width, or undoes
        /// that. Calls must alternate true/false or the box drifts.
        /// </summary>
        private void adjuntoSelec(bool activo)
        {
            if (activo)
            {
                txtAdjuntos.Location = new System.Drawing.Point(txtAdjuntos.Location.X + this.btnEliminarAdjun.Width, txtAdjuntos.Location.Y);
                txtAdjuntos.Width = txtAdjuntos.Width - this.btnEliminarAdjun.Width;
            }
            else
            {
                txtAdjuntos.Location = new System.Drawing.Point(txtAdjuntos.Location.X - this.btnEliminarAdjun.Width, txtAdjuntos.Location.Y);
                txtAdjuntos.Width = txtAdjuntos.Width + this.btnEliminarAdjun.Width;
            }

            this.btnEliminarAdjun.Visible = activo;
            
        }

        #endregion

        #region Diseñador

        /// <summary>
        /// Container the designer uses for the timer and tooltip, disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. All rows are stacked in the top-down flow panel pnlGeneral, and Shown
        /// is wired to frmActuacionTimeReport_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlSuperior = new System.Windows.Forms.Panel();
            this.pnlPopupSelection = new System.Windows.Forms.Panel();
            this.pnlFecha = new System.Windows.Forms.Panel();
            this.dtFecha = new DevExpress.XtraEditors.DateEdit();
            this.lblfecha = new System.Windows.Forms.Label();
            this.pnlFase = new System.Windows.Forms.Panel();
            this.lblfase = new Controles.LabelMN();
            this.txtFase = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.pnlCreadoPor = new System.Windows.Forms.Panel();
            this.lblUsuarioCreador = new System.Windows.Forms.Label();
            this.txtUsuCreador = new System.Windows.Forms.TextBox();
            this.pnlFechaAlta = new System.Windows.Forms.Panel();
            this.dtFechaAlta = new DevExpress.XtraEditors.DateEdit();
            this.lblFechaAct = new System.Windows.Forms.Label();
            this.lblUsuario = new System.Windows.Forms.Label();
            this.txtUsuario = new System.Windows.Forms.TextBox();
            this.btnUsuarios = new System.Windows.Forms.Button();
            this.pnlOtrosDatos = new System.Windows.Forms.Panel();
            this.pnlTipoActu = new System.Windows.Forms.Panel();
            this.cbxTipoActu = new System.Windows.Forms.ComboBox();
            this.lblTipoActu = new System.Windows.Forms.Label();
            this.pnlCampoFecha1 = new System.Windows.Forms.Panel();
            this.dtVencimiento = new DevExpress.XtraEditors.DateEdit();
            this.lblVencimiento = new System.Windows.Forms.Label();
            this.pnlUsuario = new System.Windows.Forms.Panel();
            this.pnlActuacion = new System.Windows.Forms.Panel();
            this.btnActusPredef = new System.Windows.Forms.Button();
            this.lblDescripcionAct = new Controles.LabelMN();
            this.txtDescripcionAct = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.pnlInferior = new System.Windows.Forms.Panel();
            this.btnGrabarSeguir = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlCreadoFecha = new System.Windows.Forms.Panel();
            this.pnlUsuarioTarea = new System.Windows.Forms.Panel();
            this.pnlNotas = new System.Windows.Forms.Panel();
            this.lblNotas = new Controles.LabelMN();
            this.imgNotas = new System.Windows.Forms.PictureBox();
            this.pnlTiempoPrecio = new System.Windows.Forms.Panel();
            this.imgInicioContador = new System.Windows.Forms.PictureBox();
            this.numericTiempo = new System.Windows.Forms.NumericUpDown();
            this.txtTiempo = new Controles.TimeTextBox();
            this.lblRealizado = new System.Windows.Forms.Label();
            this.chkRealizada = new System.Windows.Forms.CheckBox();
            this.lblTiempo = new System.Windows.Forms.Label();
            this.txtPrecio = new Controles.NumericTextBox();
            this.pnlGeneral = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlAdjuntos = new System.Windows.Forms.Panel();
            this.btnEliminarAdjun = new System.Windows.Forms.Button();
            this.btnAdjuntos = new System.Windows.Forms.Button();
            this.lblAdjuntos = new Controles.LabelMN();
            this.txtAdjuntos = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlSeleccion = new pnlPopupsCliExp();
            this.pnlSuperior.SuspendLayout();
            this.pnlPopupSelection.SuspendLayout();
            this.pnlFecha.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtFecha.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFecha.Properties)).BeginInit();
            this.pnlFase.SuspendLayout();
            this.pnlCreadoPor.SuspendLayout();
            this.pnlFechaAlta.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaAlta.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaAlta.Properties)).BeginInit();
            this.pnlOtrosDatos.SuspendLayout();
            this.pnlTipoActu.SuspendLayout();
            this.pnlCampoFecha1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtVencimiento.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtVencimiento.Properties)).BeginInit();
            this.pnlUsuario.SuspendLayout();
            this.pnlActuacion.SuspendLayout();
            this.pnlInferior.SuspendLayout();
            this.pnlCreadoFecha.SuspendLayout();
            this.pnlUsuarioTarea.SuspendLayout();
            this.pnlNotas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgNotas)).BeginInit();
            this.pnlTiempoPrecio.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgInicioContador)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTiempo)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            this.pnlAdjuntos.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSuperior
            // 
            this.pnlSuperior.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlSuperior.BackColor = System.Drawing.Color.White;
            this.pnlSuperior.Controls.Add(this.pnlPopupSelection);
            this.pnlSuperior.Controls.Add(this.pnlFecha);
            this.pnlSuperior.Location = new System.Drawing.Point(0, 8);
            this.pnlSuperior.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSuperior.Name = "pnlSuperior";
            this.pnlSuperior.Size = new System.Drawing.Size(495, 50);
            this.pnlSuperior.TabIndex = 0;
            // 
            // pnlPopupSelection
            // 
            this.pnlPopupSelection.Controls.Add(this.pnlSeleccion);
            this.pnlPopupSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPopupSelection.Location = new System.Drawing.Point(108, 0);
            this.pnlPopupSelection.Name = "pnlPopupSelection";
            this.pnlPopupSelection.Size = new System.Drawing.Size(387, 50);
            this.pnlPopupSelection.TabIndex = 0;
            // 
            // pnlFecha
            // 
            this.pnlFecha.Controls.Add(this.dtFecha);
            this.pnlFecha.Controls.Add(this.lblfecha);
            this.pnlFecha.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlFecha.Location = new System.Drawing.Point(0, 0);
            this.pnlFecha.Name = "pnlFecha";
            this.pnlFecha.Size = new System.Drawing.Size(108, 50);
            this.pnlFecha.TabIndex = 1;
            // 
            // dtFecha
            // 
            this.dtFecha.EditValue = null;
            this.dtFecha.Location = new System.Drawing.Point(16, 16);
            this.dtFecha.Name = "dtFecha";
            this.dtFecha.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtFecha.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtFecha.Properties.EditValueChangedDelay = 2000;
            this.dtFecha.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtFecha.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtFecha.Properties.NullText = "  /  /    ";
            this.dtFecha.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtFecha.Size = new System.Drawing.Size(81, 20);
            this.dtFecha.TabIndex = 0;
            this.dtFecha.TabStop = false;
            // 
            // lblfecha
            // 
            this.lblfecha.AutoSize = true;
            this.lblfecha.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblfecha.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblfecha.Location = new System.Drawing.Point(13, 1);
            this.lblfecha.Name = "lblfecha";
            this.lblfecha.Size = new System.Drawing.Size(37, 13);
            this.lblfecha.TabIndex = 77;
            this.lblfecha.Text = "Fecha";
            // 
            // pnlFase
            // 
            this.pnlFase.BackColor = System.Drawing.Color.White;
            this.pnlFase.Controls.Add(this.lblfase);
            this.pnlFase.Controls.Add(this.txtFase);
            this.pnlFase.Location = new System.Drawing.Point(0, 108);
            this.pnlFase.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFase.Name = "pnlFase";
            this.pnlFase.Size = new System.Drawing.Size(495, 50);
            this.pnlFase.TabIndex = 2;
            // 
            // lblfase
            // 
            this.lblfase.AutoSize = true;
            this.lblfase.campoTipoFicherocli = null;
            this.lblfase.EtiquetaNoPersonalizable = false;
            this.lblfase.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblfase.LlaveEtiexcel = null;
            this.lblfase.LlaveIni = null;
            this.lblfase.Location = new System.Drawing.Point(13, 3);
            this.lblfase.Name = "lblfase";
            this.lblfase.SeccionIni = null;
            this.lblfase.Size = new System.Drawing.Size(30, 13);
            this.lblfase.TabIndex = 70;
            this.lblfase.TablaEtiexcel = null;
            this.lblfase.Text = "Fase";
            // 
            // txtFase
            // 
            this.txtFase.Location = new System.Drawing.Point(16, 20);
            this.txtFase.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtFase.Name = "txtFase";
            this.txtFase.SelectionStart = 0;
            this.txtFase.Size = new System.Drawing.Size(442, 20);
            this.txtFase.TabIndex = 0;
            this.txtFase.TextChanged += new System.EventHandler(this.txtFase_TextChanged);
            // 
            // pnlCreadoPor
            // 
            this.pnlCreadoPor.Controls.Add(this.lblUsuarioCreador);
            this.pnlCreadoPor.Controls.Add(this.txtUsuCreador);
            this.pnlCreadoPor.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlCreadoPor.Location = new System.Drawing.Point(0, 0);
            this.pnlCreadoPor.Name = "pnlCreadoPor";
            this.pnlCreadoPor.Size = new System.Drawing.Size(350, 50);
            this.pnlCreadoPor.TabIndex = 2;
            // 
            // lblUsuarioCreador
            // 
            this.lblUsuarioCreador.AutoSize = true;
            this.lblUsuarioCreador.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblUsuarioCreador.Location = new System.Drawing.Point(13, 3);
            this.lblUsuarioCreador.Name = "lblUsuarioCreador";
            this.lblUsuarioCreador.Size = new System.Drawing.Size(59, 13);
            this.lblUsuarioCreador.TabIndex = 72;
            this.lblUsuarioCreador.Text = "Creado por";
            // 
            // txtUsuCreador
            // 
            this.txtUsuCreador.Enabled = false;
            this.txtUsuCreador.Location = new System.Drawing.Point(16, 20);
            this.txtUsuCreador.Name = "txtUsuCreador";
            this.txtUsuCreador.Size = new System.Drawing.Size(330, 20);
            this.txtUsuCreador.TabIndex = 0;
            this.txtUsuCreador.TabStop = false;
            // 
            // pnlFechaAlta
            // 
            this.pnlFechaAlta.Controls.Add(this.dtFechaAlta);
            this.pnlFechaAlta.Controls.Add(this.lblFechaAct);
            this.pnlFechaAlta.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlFechaAlta.Location = new System.Drawing.Point(350, 0);
            this.pnlFechaAlta.Name = "pnlFechaAlta";
            this.pnlFechaAlta.Size = new System.Drawing.Size(144, 50);
            this.pnlFechaAlta.TabIndex = 3;
            // 
            // dtFechaAlta
            // 
            this.dtFechaAlta.EditValue = null;
            this.dtFechaAlta.Location = new System.Drawing.Point(16, 20);
            this.dtFechaAlta.Name = "dtFechaAlta";
            this.dtFechaAlta.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtFechaAlta.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtFechaAlta.Properties.EditValueChangedDelay = 2000;
            this.dtFechaAlta.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtFechaAlta.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtFechaAlta.Properties.NullText = "  /  /    ";
            this.dtFechaAlta.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtFechaAlta.Size = new System.Drawing.Size(113, 20);
            this.dtFechaAlta.TabIndex = 0;
            // 
            // lblFechaAct
            // 
            this.lblFechaAct.AutoSize = true;
            this.lblFechaAct.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFechaAct.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblFechaAct.Location = new System.Drawing.Point(13, 3);
            this.lblFechaAct.Name = "lblFechaAct";
            this.lblFechaAct.Size = new System.Drawing.Size(58, 13);
            this.lblFechaAct.TabIndex = 62;
            this.lblFechaAct.Text = "Fecha Alta";
            // 
            // lblUsuario
            // 
            this.lblUsuario.AutoSize = true;
            this.lblUsuario.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUsuario.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblUsuario.Location = new System.Drawing.Point(0, 3);
            this.lblUsuario.Name = "lblUsuario";
            this.lblUsuario.Size = new System.Drawing.Size(43, 13);
            this.lblUsuario.TabIndex = 63;
            this.lblUsuario.Text = "Usuario";
            // 
            // txtUsuario
            // 
            this.txtUsuario.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUsuario.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtUsuario.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUsuario.ForeColor = System.Drawing.Color.White;
            this.txtUsuario.Location = new System.Drawing.Point(3, 20);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.ReadOnly = true;
            this.txtUsuario.Size = new System.Drawing.Size(270, 20);
            this.txtUsuario.TabIndex = 5;
            this.txtUsuario.TabStop = false;
            this.txtUsuario.Text = "DESPACHO";
            // 
            // btnUsuarios
            // 
            this.btnUsuarios.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUsuarios.Location = new System.Drawing.Point(280, 18);
            this.btnUsuarios.Name = "btnUsuarios";
            this.btnUsuarios.Size = new System.Drawing.Size(24, 23);
            this.btnUsuarios.TabIndex = 0;
            this.btnUsuarios.Text = "...";
            this.btnUsuarios.UseVisualStyleBackColor = true;
            this.btnUsuarios.Click += new System.EventHandler(this.btnUsuarios_Click);
            // 
            // pnlOtrosDatos
            // 
            this.pnlOtrosDatos.BackColor = System.Drawing.Color.White;
            this.pnlOtrosDatos.Controls.Add(this.pnlTipoActu);
            this.pnlOtrosDatos.Controls.Add(this.pnlCampoFecha1);
            this.pnlOtrosDatos.Location = new System.Drawing.Point(0, 208);
            this.pnlOtrosDatos.Margin = new System.Windows.Forms.Padding(0);
            this.pnlOtrosDatos.Name = "pnlOtrosDatos";
            this.pnlOtrosDatos.Size = new System.Drawing.Size(495, 50);
            this.pnlOtrosDatos.TabIndex = 4;
            // 
            // pnlTipoActu
            // 
            this.pnlTipoActu.Controls.Add(this.cbxTipoActu);
            this.pnlTipoActu.Controls.Add(this.lblTipoActu);
            this.pnlTipoActu.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTipoActu.Location = new System.Drawing.Point(145, 0);
            this.pnlTipoActu.Name = "pnlTipoActu";
            this.pnlTipoActu.Size = new System.Drawing.Size(150, 50);
            this.pnlTipoActu.TabIndex = 2;
            // 
            // cbxTipoActu
            // 
            this.cbxTipoActu.FormattingEnabled = true;
            this.cbxTipoActu.Location = new System.Drawing.Point(16, 20);
            this.cbxTipoActu.Name = "cbxTipoActu";
            this.cbxTipoActu.Size = new System.Drawing.Size(111, 21);
            this.cbxTipoActu.TabIndex = 0;
            // 
            // lblTipoActu
            // 
            this.lblTipoActu.AutoSize = true;
            this.lblTipoActu.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblTipoActu.Location = new System.Drawing.Point(13, 3);
            this.lblTipoActu.Name = "lblTipoActu";
            this.lblTipoActu.Size = new System.Drawing.Size(94, 13);
            this.lblTipoActu.TabIndex = 72;
            this.lblTipoActu.Text = "Tipo de Actuación";
            // 
            // pnlCampoFecha1
            // 
            this.pnlCampoFecha1.Controls.Add(this.dtVencimiento);
            this.pnlCampoFecha1.Controls.Add(this.lblVencimiento);
            this.pnlCampoFecha1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlCampoFecha1.Location = new System.Drawing.Point(0, 0);
            this.pnlCampoFecha1.Name = "pnlCampoFecha1";
            this.pnlCampoFecha1.Size = new System.Drawing.Size(145, 50);
            this.pnlCampoFecha1.TabIndex = 1;
            // 
            // dtVencimiento
            // 
            this.dtVencimiento.EditValue = null;
            this.dtVencimiento.Location = new System.Drawing.Point(16, 20);
            this.dtVencimiento.Name = "dtVencimiento";
            this.dtVencimiento.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtVencimiento.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtVencimiento.Properties.EditValueChangedDelay = 2000;
            this.dtVencimiento.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtVencimiento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtVencimiento.Properties.NullText = "  /  /    ";
            this.dtVencimiento.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtVencimiento.Size = new System.Drawing.Size(125, 20);
            this.dtVencimiento.TabIndex = 0;
            // 
            // lblVencimiento
            // 
            this.lblVencimiento.AutoSize = true;
            this.lblVencimiento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVencimiento.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblVencimiento.Location = new System.Drawing.Point(12, 3);
            this.lblVencimiento.Name = "lblVencimiento";
            this.lblVencimiento.Size = new System.Drawing.Size(65, 13);
            this.lblVencimiento.TabIndex = 77;
            this.lblVencimiento.Text = "Vencimiento";
            // 
            // pnlUsuario
            // 
            this.pnlUsuario.Controls.Add(this.txtUsuario);
            this.pnlUsuario.Controls.Add(this.btnUsuarios);
            this.pnlUsuario.Controls.Add(this.lblUsuario);
            this.pnlUsuario.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlUsuario.Location = new System.Drawing.Point(138, 0);
            this.pnlUsuario.Name = "pnlUsuario";
            this.pnlUsuario.Size = new System.Drawing.Size(308, 60);
            this.pnlUsuario.TabIndex = 2;
            // 
            // pnlActuacion
            // 
            this.pnlActuacion.BackColor = System.Drawing.Color.White;
            this.pnlActuacion.Controls.Add(this.btnActusPredef);
            this.pnlActuacion.Controls.Add(this.lblDescripcionAct);
            this.pnlActuacion.Controls.Add(this.txtDescripcionAct);
            this.pnlActuacion.Location = new System.Drawing.Point(0, 58);
            this.pnlActuacion.Margin = new System.Windows.Forms.Padding(0);
            this.pnlActuacion.Name = "pnlActuacion";
            this.pnlActuacion.Size = new System.Drawing.Size(495, 50);
            this.pnlActuacion.TabIndex = 1;
            // 
            // btnActusPredef
            // 
            this.btnActusPredef.Location = new System.Drawing.Point(466, 18);
            this.btnActusPredef.Name = "btnActusPredef";
            this.btnActusPredef.Size = new System.Drawing.Size(24, 23);
            this.btnActusPredef.TabIndex = 1;
            this.btnActusPredef.Text = "...";
            this.btnActusPredef.UseVisualStyleBackColor = true;
            this.btnActusPredef.Click += new System.EventHandler(this.btnPredefinidas_Click);
            // 
            // lblDescripcionAct
            // 
            this.lblDescripcionAct.AutoSize = true;
            this.lblDescripcionAct.campoTipoFicherocli = null;
            this.lblDescripcionAct.EtiquetaNoPersonalizable = false;
            this.lblDescripcionAct.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblDescripcionAct.LlaveEtiexcel = null;
            this.lblDescripcionAct.LlaveIni = null;
            this.lblDescripcionAct.Location = new System.Drawing.Point(12, 3);
            this.lblDescripcionAct.Name = "lblDescripcionAct";
            this.lblDescripcionAct.SeccionIni = null;
            this.lblDescripcionAct.Size = new System.Drawing.Size(55, 13);
            this.lblDescripcionAct.TabIndex = 67;
            this.lblDescripcionAct.TablaEtiexcel = null;
            this.lblDescripcionAct.Text = "Actuación";
            // 
            // txtDescripcionAct
            // 
            this.txtDescripcionAct.Location = new System.Drawing.Point(16, 20);
            this.txtDescripcionAct.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtDescripcionAct.Name = "txtDescripcionAct";
            this.txtDescripcionAct.SelectionStart = 0;
            this.txtDescripcionAct.Size = new System.Drawing.Size(442, 20);
            this.txtDescripcionAct.TabIndex = 0;
            this.txtDescripcionAct.TextChanged += new System.EventHandler(this.txtDescripcionAct_TextChanged);
            // 
            // pnlInferior
            // 
            this.pnlInferior.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.pnlInferior.Controls.Add(this.btnGrabarSeguir);
            this.pnlInferior.Controls.Add(this.btnCancelar);
            this.pnlInferior.Controls.Add(this.btnAceptar);
            this.pnlInferior.Location = new System.Drawing.Point(0, 368);
            this.pnlInferior.Margin = new System.Windows.Forms.Padding(0);
            this.pnlInferior.Name = "pnlInferior";
            this.pnlInferior.Size = new System.Drawing.Size(495, 52);
            this.pnlInferior.TabIndex = 7;
            // 
            // btnGrabarSeguir
            // 
            this.btnGrabarSeguir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnGrabarSeguir.FlatAppearance.BorderSize = 0;
            this.btnGrabarSeguir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnGrabarSeguir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnGrabarSeguir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrabarSeguir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGrabarSeguir.ForeColor = System.Drawing.Color.White;
            this.btnGrabarSeguir.Location = new System.Drawing.Point(0, 10);
            this.btnGrabarSeguir.Name = "btnGrabarSeguir";
            this.btnGrabarSeguir.Size = new System.Drawing.Size(90, 40);
            this.btnGrabarSeguir.TabIndex = 0;
            this.btnGrabarSeguir.Text = "&Grabar y seguir";
            this.btnGrabarSeguir.UseVisualStyleBackColor = true;
            this.btnGrabarSeguir.Click += new System.EventHandler(this.btnGrabarYSeguir_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(276, 10);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(176, 10);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 1;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlCreadoFecha
            // 
            this.pnlCreadoFecha.BackColor = System.Drawing.Color.White;
            this.pnlCreadoFecha.Controls.Add(this.pnlFechaAlta);
            this.pnlCreadoFecha.Controls.Add(this.pnlCreadoPor);
            this.pnlCreadoFecha.Location = new System.Drawing.Point(0, 158);
            this.pnlCreadoFecha.Margin = new System.Windows.Forms.Padding(0);
            this.pnlCreadoFecha.Name = "pnlCreadoFecha";
            this.pnlCreadoFecha.Size = new System.Drawing.Size(495, 50);
            this.pnlCreadoFecha.TabIndex = 3;
            // 
            // pnlUsuarioTarea
            // 
            this.pnlUsuarioTarea.BackColor = System.Drawing.Color.White;
            this.pnlUsuarioTarea.Controls.Add(this.pnlNotas);
            this.pnlUsuarioTarea.Controls.Add(this.pnlUsuario);
            this.pnlUsuarioTarea.Controls.Add(this.pnlTiempoPrecio);
            this.pnlUsuarioTarea.Location = new System.Drawing.Point(0, 308);
            this.pnlUsuarioTarea.Margin = new System.Windows.Forms.Padding(0);
            this.pnlUsuarioTarea.Name = "pnlUsuarioTarea";
            this.pnlUsuarioTarea.Size = new System.Drawing.Size(495, 60);
            this.pnlUsuarioTarea.TabIndex = 6;
            // 
            // pnlNotas
            // 
            this.pnlNotas.Controls.Add(this.lblNotas);
            this.pnlNotas.Controls.Add(this.imgNotas);
            this.pnlNotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNotas.Location = new System.Drawing.Point(446, 0);
            this.pnlNotas.Name = "pnlNotas";
            this.pnlNotas.Size = new System.Drawing.Size(49, 60);
            this.pnlNotas.TabIndex = 5;
            // 
            // lblNotas
            // 
            this.lblNotas.AutoSize = true;
            this.lblNotas.campoTipoFicherocli = null;
            this.lblNotas.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblNotas.LlaveEtiexcel = null;
            this.lblNotas.LlaveIni = null;
            this.lblNotas.Location = new System.Drawing.Point(10, 2);
            this.lblNotas.Name = "lblNotas";
            this.lblNotas.SeccionIni = null;
            this.lblNotas.Size = new System.Drawing.Size(35, 13);
            this.lblNotas.TabIndex = 3;
            this.lblNotas.TablaEtiexcel = null;
            this.lblNotas.Text = "Notas";
            // 
            // imgNotas
            // 
            this.imgNotas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgNotas.Image = Comun.Properties.Resources.maximizar;
            this.imgNotas.Location = new System.Drawing.Point(22, 18);
            this.imgNotas.Name = "imgNotas";
            this.imgNotas.Size = new System.Drawing.Size(23, 23);
            this.imgNotas.TabIndex = 4;
            this.imgNotas.TabStop = false;
            this.imgNotas.Click += new System.EventHandler(this.imgNotas_Click);
            // 
            // pnlTiempoPrecio
            // 
            this.pnlTiempoPrecio.Controls.Add(this.imgInicioContador);
            this.pnlTiempoPrecio.Controls.Add(this.numericTiempo);
            this.pnlTiempoPrecio.Controls.Add(this.txtTiempo);
            this.pnlTiempoPrecio.Controls.Add(this.lblRealizado);
            this.pnlTiempoPrecio.Controls.Add(this.chkRealizada);
            this.pnlTiempoPrecio.Controls.Add(this.lblTiempo);
            this.pnlTiempoPrecio.Controls.Add(this.txtPrecio);
            this.pnlTiempoPrecio.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTiempoPrecio.Location = new System.Drawing.Point(0, 0);
            this.pnlTiempoPrecio.Name = "pnlTiempoPrecio";
            this.pnlTiempoPrecio.Size = new System.Drawing.Size(138, 60);
            this.pnlTiempoPrecio.TabIndex = 1;
            // 
            // imgInicioContador
            // 
            this.imgInicioContador.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgInicioContador.Image = Comun.Properties.Resources.reloj_of;
            this.imgInicioContador.Location = new System.Drawing.Point(82, 19);
            this.imgInicioContador.Name = "imgInicioContador";
            this.imgInicioContador.Size = new System.Drawing.Size(22, 22);
            this.imgInicioContador.TabIndex = 3;
            this.imgInicioContador.TabStop = false;
            this.imgInicioContador.Click += new System.EventHandler(this.imgInicioContador_Click);
            // 
            // numericTiempo
            // 
            this.numericTiempo.Location = new System.Drawing.Point(16, 20);
            this.numericTiempo.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.numericTiempo.Name = "numericTiempo";
            this.numericTiempo.Size = new System.Drawing.Size(69, 20);
            this.numericTiempo.TabIndex = 0;
            this.numericTiempo.Visible = false;
            // 
            // txtTiempo
            // 
            this.txtTiempo.BorderColor = System.Drawing.Color.Black;
            this.txtTiempo.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.txtTiempo.Location = new System.Drawing.Point(15, 20);
            this.txtTiempo.Mask = "00:00:00";
            this.txtTiempo.MaximoHoras = 0;
            this.txtTiempo.Name = "txtTiempo";
            this.txtTiempo.Size = new System.Drawing.Size(50, 20);
            this.txtTiempo.TabIndex = 1;
            this.txtTiempo.Text = "000000";
            this.txtTiempo.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.txtTiempo.TotalSeconds = 0;
            this.txtTiempo.ValidatingType = typeof(System.DateTime);
            this.txtTiempo.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.txtTiempo.Visible = false;
            this.txtTiempo.Leave += new System.EventHandler(this.txtTiempo_Leave);
            // 
            // lblRealizado
            // 
            this.lblRealizado.AutoSize = true;
            this.lblRealizado.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRealizado.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblRealizado.Location = new System.Drawing.Point(105, 3);
            this.lblRealizado.Name = "lblRealizado";
            this.lblRealizado.Size = new System.Drawing.Size(26, 13);
            this.lblRealizado.TabIndex = 4;
            this.lblRealizado.Text = "Rzd";
            // 
            // chkRealizada
            // 
            this.chkRealizada.Location = new System.Drawing.Point(110, 20);
            this.chkRealizada.Name = "chkRealizada";
            this.chkRealizada.Size = new System.Drawing.Size(18, 18);
            this.chkRealizada.TabIndex = 5;
            this.chkRealizada.Text = "    ";
            this.chkRealizada.UseVisualStyleBackColor = true;
            // 
            // lblTiempo
            // 
            this.lblTiempo.AutoSize = true;
            this.lblTiempo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTiempo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblTiempo.Location = new System.Drawing.Point(12, 3);
            this.lblTiempo.Name = "lblTiempo";
            this.lblTiempo.Size = new System.Drawing.Size(42, 13);
            this.lblTiempo.TabIndex = 6;
            this.lblTiempo.Text = "Tiempo";
            // 
            // txtPrecio
            // 
            this.txtPrecio.AllowNegativeNumbers = false;
            this.txtPrecio.AllowNull = true;
            this.txtPrecio.AllowSpace = false;
            this.txtPrecio.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtPrecio.DecimalValueNullable = null;
            this.txtPrecio.DoubleValue = 0D;
            this.txtPrecio.DoubleValueNullable = null;
            this.txtPrecio.DValue = 0D;
            this.txtPrecio.IntValue = 0;
            this.txtPrecio.IntValueNullable = null;
            this.txtPrecio.Location = new System.Drawing.Point(15, 19);
            this.txtPrecio.MaxDigitosDecimales = 2;
            this.txtPrecio.MaxValue = null;
            this.txtPrecio.MinValue = null;
            this.txtPrecio.Name = "txtPrecio";
            this.txtPrecio.Size = new System.Drawing.Size(70, 20);
            this.txtPrecio.SuspendeOnTextChange = false;
            this.txtPrecio.TabIndex = 2;
            this.txtPrecio.Visible = false;
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.AutoSize = true;
            this.pnlGeneral.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlGeneral.Controls.Add(this.pnlTop);
            this.pnlGeneral.Controls.Add(this.pnlSuperior);
            this.pnlGeneral.Controls.Add(this.pnlActuacion);
            this.pnlGeneral.Controls.Add(this.pnlFase);
            this.pnlGeneral.Controls.Add(this.pnlCreadoFecha);
            this.pnlGeneral.Controls.Add(this.pnlOtrosDatos);
            this.pnlGeneral.Controls.Add(this.pnlAdjuntos);
            this.pnlGeneral.Controls.Add(this.pnlUsuarioTarea);
            this.pnlGeneral.Controls.Add(this.pnlInferior);
            this.pnlGeneral.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlGeneral.Location = new System.Drawing.Point(10, 10);
            this.pnlGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(495, 420);
            this.pnlGeneral.TabIndex = 78;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.White;
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(495, 8);
            this.pnlTop.TabIndex = 79;
            // 
            // pnlAdjuntos
            // 
            this.pnlAdjuntos.BackColor = System.Drawing.Color.White;
            this.pnlAdjuntos.Controls.Add(this.btnEliminarAdjun);
            this.pnlAdjuntos.Controls.Add(this.btnAdjuntos);
            this.pnlAdjuntos.Controls.Add(this.lblAdjuntos);
            this.pnlAdjuntos.Controls.Add(this.txtAdjuntos);
            this.pnlAdjuntos.Location = new System.Drawing.Point(0, 258);
            this.pnlAdjuntos.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAdjuntos.Name = "pnlAdjuntos";
            this.pnlAdjuntos.Size = new System.Drawing.Size(495, 50);
            this.pnlAdjuntos.TabIndex = 5;
            // 
            // btnEliminarAdjun
            // 
            this.btnEliminarAdjun.Image = Comun.Properties.Resources.cerrar;
            this.btnEliminarAdjun.Location = new System.Drawing.Point(6, 18);
            this.btnEliminarAdjun.Name = "btnEliminarAdjun";
            this.btnEliminarAdjun.Size = new System.Drawing.Size(26, 23);
            this.btnEliminarAdjun.TabIndex = 1;
            this.btnEliminarAdjun.TabStop = false;
            this.btnEliminarAdjun.UseVisualStyleBackColor = true;
            this.btnEliminarAdjun.Visible = false;
            this.btnEliminarAdjun.Click += new System.EventHandler(this.btnEliminarAdjun_Click);
            // 
            // btnAdjuntos
            // 
            this.btnAdjuntos.Location = new System.Drawing.Point(463, 18);
            this.btnAdjuntos.Name = "btnAdjuntos";
            this.btnAdjuntos.Size = new System.Drawing.Size(24, 23);
            this.btnAdjuntos.TabIndex = 0;
            this.btnAdjuntos.Text = "...";
            this.btnAdjuntos.UseVisualStyleBackColor = true;
            this.btnAdjuntos.Click += new System.EventHandler(this.btnAdjuntos_Click);
            // 
            // lblAdjuntos
            // 
            this.lblAdjuntos.AutoSize = true;
            this.lblAdjuntos.campoTipoFicherocli = null;
            this.lblAdjuntos.EtiquetaNoPersonalizable = false;
            this.lblAdjuntos.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblAdjuntos.LlaveEtiexcel = null;
            this.lblAdjuntos.LlaveIni = null;
            this.lblAdjuntos.Location = new System.Drawing.Point(2, 3);
            this.lblAdjuntos.Name = "lblAdjuntos";
            this.lblAdjuntos.SeccionIni = null;
            this.lblAdjuntos.Size = new System.Drawing.Size(43, 13);
            this.lblAdjuntos.TabIndex = 70;
            this.lblAdjuntos.TablaEtiexcel = null;
            this.lblAdjuntos.Text = "Adjunto";
            // 
            // txtAdjuntos
            // 
            this.txtAdjuntos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAdjuntos.Enabled = false;
            this.txtAdjuntos.Location = new System.Drawing.Point(6, 20);
            this.txtAdjuntos.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtAdjuntos.Name = "txtAdjuntos";
            this.txtAdjuntos.SelectionStart = 0;
            this.txtAdjuntos.Size = new System.Drawing.Size(449, 20);
            this.txtAdjuntos.TabIndex = 68;
            // 
            // timer1
            // 
            this.timer1.Interval = 300;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // pnlSeleccion
            // 
            this.pnlSeleccion.AutoSize = true;
            this.pnlSeleccion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSeleccion.Location = new System.Drawing.Point(0, 0);
            this.pnlSeleccion.Name = "pnlSeleccion";
            this.pnlSeleccion.Size = new System.Drawing.Size(387, 50);
            this.pnlSeleccion.TabIndex = 0;
            // 
            // frmActuacionTimeReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.ClientSize = new System.Drawing.Size(514, 443);
            this.Controls.Add(this.pnlGeneral);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Location = new System.Drawing.Point(0, -10000);
            this.MaximizeBox = false;
            this.Name = "frmActuacionTimeReport";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmActuacionTimeReport_FormClosing);
            this.Shown += new System.EventHandler(this.frmActuacionTimeReport_Load);
            this.pnlSuperior.ResumeLayout(false);
            this.pnlPopupSelection.ResumeLayout(false);
            this.pnlPopupSelection.PerformLayout();
            this.pnlFecha.ResumeLayout(false);
            this.pnlFecha.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtFecha.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFecha.Properties)).EndInit();
            this.pnlFase.ResumeLayout(false);
            this.pnlFase.PerformLayout();
            this.pnlCreadoPor.ResumeLayout(false);
            this.pnlCreadoPor.PerformLayout();
            this.pnlFechaAlta.ResumeLayout(false);
            this.pnlFechaAlta.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaAlta.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaAlta.Properties)).EndInit();
            this.pnlOtrosDatos.ResumeLayout(false);
            this.pnlTipoActu.ResumeLayout(false);
            this.pnlTipoActu.PerformLayout();
            this.pnlCampoFecha1.ResumeLayout(false);
            this.pnlCampoFecha1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtVencimiento.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtVencimiento.Properties)).EndInit();
            this.pnlUsuario.ResumeLayout(false);
            this.pnlUsuario.PerformLayout();
            this.pnlActuacion.ResumeLayout(false);
            this.pnlActuacion.PerformLayout();
            this.pnlInferior.ResumeLayout(false);
            this.pnlCreadoFecha.ResumeLayout(false);
            this.pnlUsuarioTarea.ResumeLayout(false);
            this.pnlNotas.ResumeLayout(false);
            this.pnlNotas.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgNotas)).EndInit();
            this.pnlTiempoPrecio.ResumeLayout(false);
            this.pnlTiempoPrecio.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgInicioContador)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTiempo)).EndInit();
            this.pnlGeneral.ResumeLayout(false);
            this.pnlAdjuntos.ResumeLayout(false);
            this.pnlAdjuntos.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Panel pnlSuperior;
        private System.Windows.Forms.Panel pnlInferior;
        private System.Windows.Forms.Label lblFechaAct;
        private DevExpress.XtraEditors.DateEdit dtFechaAlta;
        private System.Windows.Forms.Label lblUsuario;
        private System.Windows.Forms.TextBox txtUsuario;
        private System.Windows.Forms.Button btnUsuarios;
        private System.Windows.Forms.Panel pnlActuacion;
        private Controles.LabelMN lblDescripcionAct;
        private Controles.IxraLix.MNAutoCompleteTextbox txtDescripcionAct;
        /// <summary>
        /// Clock-mode duration box with an "00:00:00" mask. obtenerDuracion splits its text on ':'.
        /// </summary>
        private Controles.TimeTextBox txtTiempo;
        /// <summary>
        /// Client/case picker. Its selection events feed clienteSeleccionado and
        /// expedienteSeleccionado.
        /// </summary>
        private pnlPopupsCliExp pnlSeleccion;
        private System.Windows.Forms.Label lblUsuarioCreador;
        private System.Windows.Forms.TextBox txtUsuCreador;
        private System.Windows.Forms.Panel pnlOtrosDatos;
        private System.Windows.Forms.Label lblVencimiento;
        private DevExpress.XtraEditors.DateEdit dtVencimiento;
        private System.Windows.Forms.Label lblTipoActu;
        private System.Windows.Forms.ComboBox cbxTipoActu;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnGrabarSeguir;
        private System.Windows.Forms.Panel pnlFechaAlta;
        private System.Windows.Forms.Panel pnlCreadoPor;
        private System.Windows.Forms.Panel pnlPopupSelection;
        private System.Windows.Forms.Button btnActusPredef;
        private System.Windows.Forms.Panel pnlCampoFecha1;
        private System.Windows.Forms.Panel pnlUsuario;
        private System.Windows.Forms.Panel pnlTipoActu;
        private System.Windows.Forms.Panel pnlCreadoFecha;
        private System.Windows.Forms.Panel pnlUsuarioTarea;
        private System.Windows.Forms.FlowLayoutPanel pnlGeneral;
        private System.Windows.Forms.Panel pnlFase;
        private Controles.LabelMN lblfase;
        private System.Windows.Forms.Panel pnlTiempoPrecio;
        /// <summary>
        /// Minutes-mode duration, capped at 1440 minutes by the designer.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericTiempo;
        private System.Windows.Forms.CheckBox chkRealizada;
        private System.Windows.Forms.Label lblTiempo;
        /// <summary>
        /// Drives the stopwatch display every 300 ms while it runs.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel pnlAdjuntos;
        private System.Windows.Forms.Button btnAdjuntos;
        private Controles.LabelMN lblAdjuntos;
        private Controles.IxraLix.MNAutoCompleteTextbox txtAdjuntos;
        private System.Windows.Forms.Button btnEliminarAdjun;
        private Controles.IxraLix.MNAutoCompleteTextbox txtFase;
        private System.Windows.Forms.Label lblRealizado;
        private System.Windows.Forms.Panel pnlFecha;
        private DevExpress.XtraEditors.DateEdit dtFecha;
        private System.Windows.Forms.Label lblfecha;
        private Controles.NumericTextBox txtPrecio;
        private System.Windows.Forms.PictureBox imgInicioContador;
        private System.Windows.Forms.PictureBox imgNotas;
        private Controles.LabelMN lblNotas;
        private System.Windows.Forms.Panel pnlNotas;
        private System.Windows.Forms.Panel pnlTop;

        #endregion

    }
}
