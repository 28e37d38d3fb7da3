/*
 * Configures a WinForms tab that shows client rows in a grid, deciding from boolean flags, the
 * client type and the loaded configuration which buttons, context-menu items, filter panels and
 * footer indicators are shown. Inicializar is the central step: it reads those flags and the
 * configuration, sets each text button, its image twin and its menu item together, builds the
 * filters, and then applies the editing state, menu texts and the stored button order. Computed
 * properties such as GestionCursos, GestionClases, MostrarIndicadoresCurso and the AñadirColumna
 * ones encode related client-type rules. The grid filter text is built from the filter panel plus
 * a fixed exclusion on columnaControl. Client images, modalities and enrolment states are cached
 * in fields, and the last two are refreshed only when the expedient type read from the database
 * differs from the cached one.
 */
using Comun.Auxiliar;
using static Comun.Auxiliar.Disenho;
using Comun.Expedientes.Auxiliar;
using Controles;
using Controles.IxraLix;
using Modelo.Configuracion;
using Modelo.Entidades;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioFicheros;
using Modelo.Servicios.ServicioPerso;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Expedientes.Pestañas
{
    public partial class pnlPestañaClientes : UserControl, IActuNotificable
    {
        #region Declaraciones
        public Action Actualizar;

        private OrdenControlesEnFlowlayout auxOrdenControl;
        private const string COLUMNACONTROL = "columnaControl";
        /// <summary>
        /// Appended to the filter panel's expression for ISegexp tabs so that rows whose
        /// columnaControl equals 2 are left out; the trailing space is part of the text.
        /// </summary>
        private const string FILTROALUMNOSBAJA = "columnaControl <> 2 ";

        private Modelo.Contexto.ContextoUsu contexto;
        /// <summary>
        /// Casts the context to ContextoCom on every read, so contexto must be of that type before
        /// any database lookup runs.
        /// </summary>
        private string instancia => ((Modelo.Contexto.ContextoCom)contexto).instancia;
        private int numEmpresa => contexto.numEmpresa;
        private Operador operador => contexto.operador;
        /// <summary>
        /// Null-safe only at this step: callers such as Inicializar still dereference the result,
        /// so the context must be set before they run.
        /// </summary>
        private config configuracion => contexto?.configuracion;

        private segexp _actuacionExp;
        public int icodprincipal { get; set; }
        private bool EsPoder;
        private bool EsExpediente;
        private bool EsISegexpClientes;
        private bool EsISegCliClientes;
        private bool EsJuridico;
        private bool EsRelacionClientes;
        private bool EsOporTarea;
        private int itipoexpModalidad;
        private int? itipoexp;
        private const short ALTO_FILA = 90;
        private int inumexp;
        private int iyear;
        private DateTime dfechaact;
        private bool fInitialized;
        private Dictionary<object, string> _equivalencias;
        /// <summary>
        /// Built lazily on the first read and reused afterwards, mapping each boxed icodcli to its
        /// adjunct directory plus the row's imagen value. Dictionary.Add throws if the query
        /// returns the same icodcli twice.
        /// </summary>
        private Dictionary<object, string> equivalencias
        {
            get
            {
                if (_equivalencias == null)
                {
                    _equivalencias = new Dictionary<object, string>();
                    DataTable dt_principales = Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerAdjuntosPrincipalesCliente(instancia, numEmpresa);
                    foreach (DataRow dr in dt_principales.Rows)
                    {
                        propiedadesAdjun.ETipoRuta tipo = propiedadesAdjun.tipoRutaFromDataRow(dr);
                        // The directory depends on the route type read from each row, so two
                        // clients can resolve to different base folders.
                        String s_dir = Modelo.Configuracion.ObtenerConfiguracion.directorio(instancia, numEmpresa, Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.Adjuntos, tipo);
                        _equivalencias.Add(dr.Field<int>("icodcli"), s_dir + dr["imagen"]);
                    }
                }
                return _equivalencias;
            }
        }

        /// <summary>
        /// Gives the " AND " joiner only when both an ISegexp filter and a non-empty panel filter
        /// exist, so the fixed exclusion is never glued to empty text with a dangling AND.
        /// </summary>
        private string NEXO
        {
            get
            {
                if (EsISegexpClientes && pnlFiltro.Visible && !string.IsNullOrEmpty(pnlFiltro.FiltroSeleccionado))
                    return " AND ";
                return "";
            }
        }

        /// <summary>
        /// Example: on an ISegexp tab with a visible panel holding "x = 1", the result is "x = 1
        /// AND columnaControl &lt;&gt; 2 ". With an empty panel filter it is just "columnaControl
        /// &lt;&gt; 2 ". On other tabs with the panel hidden it is the empty string.
        /// </summary>
        private string FILTRO_SELECCIONADO
        {
            get
            {
                if (EsISegexpClientes)
                    return pnlFiltro.Visible ? pnlFiltro.FiltroSeleccionado + NEXO + FILTROALUMNOSBAJA : FILTROALUMNOSBAJA;
                return pnlFiltro.Visible ? pnlFiltro.FiltroSeleccionado : "";
            }
        }

        //El codigo del cliente al que se quiere asociar el cursado para dar como asistente
        private int icodcli;

        //El tipo de cliente del origen de la relación (si es un suspenso o calificacion el origen es cursado, tipoClienteOrigen va a ser Cursado)
        private ServicioClientes.tipoCliente tipoClienteOrigen;

        //indica la fila "pricipal"
        private int linea;

        //Para identificar si se trata de pestaña de poderes
        private ServicioFicheros.TipoFichero tipoFichero;

        //Dependiendo de los parámetros que se le pasan se calcula el tipo de cliente que se trata en esta pestaña
        private ServicioClientes.tipoCliente tipoCliente;
        private String tipoClase;

        //para saber cuantos matriculados de otro cliente tienen que aparecer con alta en la pestaña
        private int matriculadosDeOtroTipo;

        //Información cargada en la pestaña
        private DataTable tabla;

        //Listas auxiliares para añadirle atributos extra a la fila del cliente
        private List<int> listaAlumnosAlta;
        private List<int> listaAlumnosNoMatriculados;
        //Estatus del expediente para alumnos en postpago
        private Dictionary<int, String> listaAlumnosEstadoExpediente;
        //Lista que resume las líneas de un mismo cliente que no son suscetibles de ser bajas (si en un campo vale 2 únicamente quitamos una baja de esa línea por mucho que la marquemos como baja)
        private Dictionary<int, int> listaAlumnosBaja;

        //Se guarda la codificacion para la situación de los estados en la gridpanelinformación relativo a la tabla que representa
        private Dictionary<object, string> valoresModalidad;
        private Dictionary<object, string> valoresEstadoCurso;

        //Boolean
        private Boolean rejillaInicializada = false;

        //Diccionario que tiene para cliente y año la imagen de cólor verde que hay que poner si esa línea esta generada
        private Dictionary<object, Image> diccionarioLineasPrevCobroGeneradas;

        private ServicioClientes.tipoCliente[] tiposContempladosAltaPlaJuSql = new ServicioClientes.tipoCliente[] {
            ServicioClientes.tipoCliente.Alumno,
            ServicioClientes.tipoCliente.Cliente, ServicioClientes.tipoCliente.Paciente};
        PersoCamposManager persoCamposManager;
        int altoold;

        private List<campoPerfil> camposPerfil;
        private EstiloBotones _estiloBotonesGrid;
        private bool _mostrarBotonesGrid;
        private bool _habilitarEdicion = true;
        private bool _filtroEstatico = true;
        #endregion
        public frmEditarExpediente.CliPrincipalCambiadoHandler CliPrincialCambiado;

        private EventHandler _oldHandler;
        private ActuNotificador notificador;

        private event EventHandler CambioPrincipal;
        internal event EventHandler AltaPadreEventHandler;

        private System.ComponentModel.IContainer components;
        private DaltaVia_WinForms btnIrAFicha;
        private DaltaVia_WinForms btnBajas;
        private DaltaVia_WinForms btnAltas;
        private GarraNix grid;
        private FlowLayoutPanel pnlBotonesGrid;
        private FlowLayoutPanel pnlBotonesGridImagen;
        private DaltaVia_WinForms btnIrAFicha2;
        private DaltaVia_WinForms btnBajas2;
        private DaltaVia_WinForms btnAltas2;
        private DaltaVia_WinForms btnPrincipal;
        private DaltaVia_WinForms btnPrincipal2;
        private ToolTip ToolTip;
        private DaltaVia_WinForms btnGestionMatricula;
        private DaltaVia_WinForms btnGestionMatricula2;
        private Panel pnlBotonera;
        private DaltaVia_WinForms btnBuscar2;
        private DaltaVia_WinForms btnBuscar;
        private pnlFiltro pnlFiltro;
        private DaltaVia_WinForms btnImpDiploma;
        private DaltaVia_WinForms btnImpDiploma2;
        private Comun.Clientes.Paneles.pnlIndicadoresPie pnlIndicadoresPie;
        private TableLayoutPanel pnlGrid;
        private DaltaVia_WinForms btnTraspasar;
        private DaltaVia_WinForms btnTraspasar2;
        private DaltaVia_WinForms btnAltaCobroPerCurso;
        private DaltaVia_WinForms btnAltaCobroPerCurso2;
        private DaltaVia_WinForms btnPoderes;
        private DaltaVia_WinForms btnPoderes2;
        private Panel pnlFiltroPestaña;
        private ContextMenuStrip menuContextual;
        private ToolStripMenuItem mnuAlta;
        private ToolStripMenuItem mnuBaja;
        private ToolStripMenuItem mnuModificar;
        private ToolStripMenuItem mnuPrincipal;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem mnuBuscar;
        private ToolStripSeparator separadorTraspasar;
        private ToolStripMenuItem mnuTraspasar;
        private ToolStripSeparator separadorImprimir;
        private ToolStripMenuItem mnuImprimir;
        private Panel pnlIndicadoresPlazas;
        private MNNumEdit numDisponibles;
        private MNNumEdit numOcupadas;
        private MNNumEdit numPlazas;
        private Label label3;
        private Label label2;
        private Label label1;

        /// <summary>
        /// Expects the flags, tipoCliente, tipoClienteOrigen, tipoFichero and the context to be set
        /// first, because it dereferences configuracion and reads them all to choose what is shown.
        /// </summary>
        private void Inicializar()
        {
            persoCamposManager = new PersoCamposManager(ServicioPerso.GetEntidadTipoBD(tipoCliente));

            btnGestionMatricula.Visible = btnGestionMatricula2.Visible = false;

            // Search stays hidden when the filter is static, in jurídico or poder tabs, and
            // outside expedients.
            btnBuscar.Visible = btnBuscar2.Visible = (EsExpediente && !EsJuridico && !EsPoder && (tipoCliente == ServicioClientes.tipoCliente.Alumno
                || (tipoCliente == ServicioClientes.tipoCliente.Paciente && GestionClases)
                || (ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.mediagua && tipoCliente == ServicioClientes.tipoCliente.Cliente)
                ) && !FiltroEstatico);

            // This is the same rule as AñadirColumnaPrincipal but also requires !EsJuridico, so
            // the two must change together.
            mnuPrincipal.Visible = btnPrincipal.Visible = btnPrincipal2.Visible = !EsJuridico && (!((!EsExpediente || tipoCliente == ServicioClientes.tipoCliente.Alumno || tipoCliente == ServicioClientes.tipoCliente.Paciente || tipoCliente == ServicioClientes.tipoCliente.MascotaTutor || (ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.mediagua && tipoCliente == ServicioClientes.tipoCliente.Cliente)) && (!EsISegCliClientes && !EsPoder)));
            toolStripSeparator2.Visible = mnuPrincipal.Visible;

            mnuBuscar.Checked = pnlFiltro.Visible;

            // The matrícula buttons reuse the principal buttons' positions. Because they were
            // hidden just above, this only matters if something shows them later.
            if (!EsPoder)
            {
                btnGestionMatricula.Location = btnPrincipal.Location;
                btnGestionMatricula2.Location = btnPrincipal2.Location;
            }

            //Ocultar/Mostrar Diploma
            separadorImprimir.Visible = mnuImprimir.Visible = btnImpDiploma.Visible = btnImpDiploma2.Visible = (EsExpediente && !EsJuridico && !EsPoder && tipoCliente == ServicioClientes.tipoCliente.Alumno);

            //TRaspaso
            separadorTraspasar.Visible = mnuTraspasar.Visible = btnTraspasar.Visible = btnTraspasar2.Visible = (configuracion.bVerBtnTraspasarAlum && EsExpediente && !EsJuridico && !EsPoder && tipoCliente == ServicioClientes.tipoCliente.Alumno);

            // Shown only under ixverix, outside an expedient, for a client reached from a
            // student.
            btnAltaCobroPerCurso.Visible = btnAltaCobroPerCurso2.Visible = (!EsExpediente && tipoClienteOrigen == ServicioClientes.tipoCliente.Alumno && tipoCliente == ServicioClientes.tipoCliente.Cliente
                && Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == Modelo.Configuracion.ObtenerConfiguracion.version.ixverix
                && !FiltroEstatico);


            // Poderes requires bverficpode == 1 and is excluded for MascotaTutor, for apuntes
            // files, for static filters, and for Cliente under mediagua.
            btnPoderes.Visible = btnPoderes2.Visible = (configuracion.bverficpode == 1
                && tipoCliente != ServicioClientes.tipoCliente.MascotaTutor
                && (ObtenerConfiguracion.versionPrograma != ObtenerConfiguracion.version.mediagua || tipoCliente != ServicioClientes.tipoCliente.Cliente)
                && tipoFichero != ServicioFicheros.TipoFichero.apuntes && !FiltroEstatico);

            // For these client types the filter panels are forced visible, the plazas panel
            // follows EsISegexpClientes, and the footer is hidden. MostrarIndicadoresCurso below
            // may show the footer again.
            if (tipoCliente == ServicioClientes.tipoCliente.Alumno || tipoCliente == ServicioClientes.tipoCliente.Paciente || (tipoCliente == ServicioClientes.tipoCliente.Cliente && configuracion.bVerCursosPorClientes))
            {
                pnlFiltroPestaña.Visible = pnlFiltro.Visible = true;
                pnlIndicadoresPlazas.Visible = EsISegexpClientes;
                pnlIndicadoresPie.Visible = false;
            }

            InicializarFiltros();

            if (MostrarIndicadoresCurso)
            {
                pnlIndicadoresPie.Visible = true;
                pnlIndicadoresPie.Vaciar();
                if (EsISegexpClientes)
                {
                    // The ContainsKey guards keep repeated calls to Inicializar from adding the
                    // same indicator twice after Vaciar.
                    if (!pnlIndicadoresPie.Controls.ContainsKey("1")) pnlIndicadoresPie.AñadirIndicador("1", "Plazas Ocupadas Clase", Modelo.Configuracion.Visualizacion.Unidades.Ninguna);
                }
                else
                {
                    if (!pnlIndicadoresPie.Controls.ContainsKey("1")) pnlIndicadoresPie.AñadirIndicador("1", "Núm. Registros", Modelo.Configuracion.Visualizacion.Unidades.Ninguna);
                    if (!pnlIndicadoresPie.Controls.ContainsKey("2")) pnlIndicadoresPie.AñadirIndicador("2", "Núm. Plazas Ocupadas", Modelo.Configuracion.Visualizacion.Unidades.Ninguna);
                }
            }
            else
            {
                // Removing the footer and zeroing row 1's height collapses the empty space under
                // the grid. That row is assumed to be the footer's.
                pnlGrid.Controls.Remove(pnlIndicadoresPie);
                pnlGrid.RowStyles[1].Height = 0;
            }

            DeshabilitarEdicion();
            EstablecerTextoMenuContextual();
            // Runs after the rule-based visibility above, so the search, add and remove buttons of
            // both sets end up visible whatever those rules chose.
            BotonesSiempreDisponibles();

            // Runs last so the saved order of the text buttons is applied after their visibility
            // is settled.
            auxOrdenControl.recuperarOrdenControles(pnlBotonesGrid);
        }
        public void BotonesSiempreDisponibles()
        {
            btnBuscar.Visible = true;
            btnAltas.Visible = true;
            btnBajas.Visible = true;
            btnAltas2.Visible = true;
            btnBajas2.Visible = true;
            btnBuscar2.Visible = true;
        }

        private void EstablecerTextoMenuContextual()
        {
            // The label comes from the client type, so with a label such as "Alumno" the menu
            // reads "Alta Alumno", "Baja Alumno", and so on.
            string sEtiqueta = Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(this.tipoCliente, false);
            mnuAlta.Text = string.Format("Alta {0}", sEtiqueta);
            mnuBaja.Text = string.Format("Baja {0}", sEtiqueta);
            mnuModificar.Text = string.Format("Modificar {0}", sEtiqueta);
            mnuTraspasar.Text = string.Format("Traspasar {0}", sEtiqueta);
        }

        /// <summary>
        /// Reads the stored flag only. Setting HabilitarEdicion afterwards has no effect until this
        /// runs again.
        /// </summary>
        private void DeshabilitarEdicion()
        {
            pnlBotonera.Enabled = _habilitarEdicion;
        }

        /// <summary>
        /// Reloads the modalities only when the expedient's itipoexp differs from the cached
        /// itipoexpModalidad, so repeated calls for the same type make just one database read. Keys
        /// already present are skipped rather than overwritten.
        /// </summary>
        private void recargarModalidad()
        {
            object valorTipoExp = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "itipoexp");
            // The cast to int assumes the stored field holds a boxed int whenever it is not null.
            // A null value leaves the cache untouched.
            if (valorTipoExp != null && (int)valorTipoExp != itipoexpModalidad)
            {
                itipoexpModalidad = (int)valorTipoExp;
                valoresModalidad?.Clear();
                Dictionary<object, string> modalidades = Modelo.Factorias.Servicios.ServicioExpedientes.ObtenerModalidadesExpediente(instancia, numEmpresa, (int)valorTipoExp);
                if (modalidades != null)
                {
                    foreach (KeyValuePair<object, string> modalidad in modalidades)
                    {
                        if (!valoresModalidad.ContainsKey(modalidad.Key))
                            valoresModalidad.Add(modalidad.Key, modalidad.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Acts only for course or class management inside an expedient, and only once the grid
        /// exists with an estadocurso column. Otherwise it does nothing.
        /// </summary>
        private void CargarEstadosMatricula()
        {
            if ((GestionCursos || GestionClases) && EsExpediente)
            {
                if (rejillaInicializada && grid.Columns.Contains("estadocurso"))
                {
                    if (Comun.AppContext.AppContext.configuracion.bEstadoCursoPorTipo)
                    {
                        // The cast to int? maps a null field to null. Comparing with the cached
                        // itipoexp means the combo source is rebuilt only when the type changes.
                        // Example: cached 3, current 5 gives a rebuild for 5, and a later call
                        // with 5 does nothing.
                        int? tipoExpActual = (int?)Modelo.Factorias.Servicios.ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "itipoexp");
                        if (tipoExpActual != itipoexp)
                        {
                            itipoexp = tipoExpActual;
                            ComboBoxColumn columnaEstado = (ComboBoxColumn)grid.Columns["estadocurso"];
                            FormulariosValoresCombo valoresCombo = new FormulariosValoresCombo(instancia, numEmpresa, Modelo.GestionFormativa.GestionFormativa.ObtenerTablaPorTipoCliente(tipoCliente), "estadocurso", true, itipoexp?.ToString());
                            // Only the combo's database parameters are replaced. The column itself
                            // stays in the grid.
                            columnaEstado.parametrosBBDD = valoresCombo.parametrosBBDD;
                        }
                    }
                }
            }
        }

        #region ISegExp control
        /// <summary>
        /// Null on non-ISegexp tabs. Otherwise it reads the plazas editor, which can also be empty.
        /// </summary>
        public int? NumPlazasCurso
        {
            get
            {
                return EsISegexpClientes ? (int?)numPlazas.IntValueNullable : null;
            }
        }
        #endregion

        #region pestaña de clientes
        private bool AñadirColumnaPrincipal
        {
            get
            {
                // && binds tighter than ||, so "mediagua && Cliente" is a single term.
                return !((!EsExpediente || tipoCliente == ServicioClientes.tipoCliente.Alumno || tipoCliente == ServicioClientes.tipoCliente.Paciente
                    || tipoCliente == ServicioClientes.tipoCliente.MascotaTutor
                    || Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == Modelo.Configuracion.ObtenerConfiguracion.version.mediagua && tipoCliente == ServicioClientes.tipoCliente.Cliente) && (!EsISegCliClientes && !EsPoder));
            }
        }

        /// <summary>
        /// Example: outside an expedient with bmarcarfactacli on, a Cliente reached from an Alumno
        /// or a Paciente gets the column, while the same Cliente inside an expedient does not.
        /// </summary>
        private bool AñadirColumnaFacturar
        {
            get
            {
                // Only for a client linked from a student or patient outside an expedient,
                // with bmarcarfactacli on.
                return configuracion.bmarcarfactacli && !EsExpediente &&
                    (tipoClienteOrigen == ServicioClientes.tipoCliente.Alumno && tipoCliente == ServicioClientes.tipoCliente.Cliente
                    || tipoClienteOrigen == ServicioClientes.tipoCliente.Paciente && tipoCliente == ServicioClientes.tipoCliente.Cliente);
            }
        }

        /// <summary>
        /// Always true inside an expedient. Outside one, only a Cliente reached from an Alumno or
        /// MascotaTutor qualifies, because the final clause drops Paciente even though it is in the
        /// list.
        /// </summary>
        private bool AñadirColumnasEstado
        {
            get
            {
                if (EsExpediente)
                {
                    return true;
                }
                else
                {
                    List<ServicioClientes.tipoCliente> tiposEstado = new List<ServicioClientes.tipoCliente>() { ServicioClientes.tipoCliente.Paciente, ServicioClientes.tipoCliente.Alumno, ServicioClientes.tipoCliente.MascotaTutor };
                    return tipoCliente == ServicioClientes.tipoCliente.Cliente && tiposEstado.Contains(tipoClienteOrigen) && tipoClienteOrigen != ServicioClientes.tipoCliente.Paciente;
                }
            }
        }
        public bool GestionCursos
        {
            get
            {
                // Example: an Alumno in an expedient with bcontrolcursos on qualifies; a Cliente
                // qualifies only if bVerCursosPorClientes is also on.
                return (EsExpediente || EsISegexpClientes) && configuracion.bcontrolcursos && (tipoCliente == ServicioClientes.tipoCliente.Alumno ||
                    tipoCliente == ServicioClientes.tipoCliente.Paciente || (tipoCliente == ServicioClientes.tipoCliente.Cliente && configuracion.bVerCursosPorClientes));
            }
        }

        public bool GestionClases
        {
            get
            {
                // Same client-type rule as GestionCursos, but gated by bvergestionclases instead
                // of bcontrolcursos.
                return (EsExpediente || EsISegexpClientes) && configuracion.bvergestionclases && (tipoCliente == ServicioClientes.tipoCliente.Alumno ||
                    tipoCliente == ServicioClientes.tipoCliente.Paciente || (tipoCliente == ServicioClientes.tipoCliente.Cliente && configuracion.bVerCursosPorClientes));
            }
        }

        public bool MostrarIndicadoresCurso
        {
            get
            {
                // Unlike the two properties above, Alumno is not included here.
                return (EsExpediente || EsISegexpClientes) && (tipoCliente == ServicioClientes.tipoCliente.Paciente
                    || (tipoCliente == ServicioClientes.tipoCliente.Cliente && configuracion.bVerCursosPorClientes))
                    && configuracion.bcontrolcursocompleto;
            }
        }

        private bool GestionIndividualAlumnos
        {
            get
            {
                // The ?? false short-circuits the whole expression when the configuration is null,
                // so the later configuracion.bVerCursosPorClientes is only read when the
                // configuration exists.
                return (configuracion?.bvergestionclases ?? false) && (tipoCliente == ServicioClientes.tipoCliente.Alumno || tipoCliente == ServicioClientes.tipoCliente.Paciente || (tipoCliente == ServicioClientes.tipoCliente.Cliente && configuracion.bVerCursosPorClientes));
            }
        }

        [DefaultValue(true)]
        public bool HabilitarEdicion
        {
            get { return _habilitarEdicion; }
            // Only stores the value. DeshabilitarEdicion applies it to the button bar during
            // Inicializar.
            set { _habilitarEdicion = value; }
        }

        [DefaultValue(true)]
        public bool FiltroEstatico
        {
            get { return _filtroEstatico; }
            // Only a change to false has side effects: filters are reinitialised, filter panels
            // and most action buttons are hidden, search and go-to-record are shown, and the
            // button bar is hidden. Setting true restores none of these.
            set
            {
                _filtroEstatico = value;
                if (!value)
                {
                    InicializarFiltros();
                    pnlFiltroPestaña.Visible = false;
                    pnlFiltro.Visible = false;
                    btnAltaCobroPerCurso.Visible = btnAltaCobroPerCurso2.Visible = false;
                    btnGestionMatricula.Visible = btnGestionMatricula2.Visible = false;
                    btnImpDiploma.Visible = btnImpDiploma2.Visible = false;
                    btnBuscar.Visible = btnBuscar2.Visible = true;
                    btnTraspasar.Visible = btnTraspasar2.Visible = false;
                    btnPoderes.Visible = btnPoderes2.Visible = false;
                    btnIrAFicha.Visible = true;
                    pnlBotonera.Visible = false;
                }
            }
        }

        [DefaultValue(false)]
        [System.ComponentModel.Browsable(false)]
        public bool MostrarColumnaCobrado
        { get; set; }

        [DefaultValue(EstiloBotones.SoloImagen)]
        public EstiloBotones EstiloBotonesGrid
        {
            get { return _estiloBotonesGrid; }
            // When the style changes, it reassigns MostrarBotonesGrid with its current value so
            // the visible panel switches to match the new style.
            set
            {
                if (value != _estiloBotonesGrid)
                {
                    _estiloBotonesGrid = value;

                    MostrarBotonesGrid = _mostrarBotonesGrid;
                }
            }
        }

        [DefaultValue(true)]
        public bool MostrarBotonesGrid
        {
            get { return _mostrarBotonesGrid; }
            set
            {
                // SoloImagen shows only the image panel. Every other style, including unknown
                // values, shows only the text panel. The other panel is always hidden.
                switch (_estiloBotonesGrid)
                {
                    case EstiloBotones.SoloImagen:
                        pnlBotonesGridImagen.Visible = value;
                        pnlBotonesGrid.Visible = false;
                        break;
                    case EstiloBotones.SoloTexto:
                    default:
                        pnlBotonesGrid.Visible = value;
                        pnlBotonesGridImagen.Visible = false;
                        break;
                }

                // Stored after the panels are set so EstiloBotonesGrid can reapply the same
                // visibility later.
                _mostrarBotonesGrid = value;
            }
        }

        /// <summary>
        /// Write-only; sets both go-to-record buttons together. There is no getter to read the
        /// state back.
        /// </summary>
        public bool verBtnIrAFicha
        {
            set
            {
                btnIrAFicha.Visible = btnIrAFicha2.Visible = value;
            }
        }
        #endregion
    }
}
