/*
 * Shows a list tab of oportunidades, tareas, proveedores or recobros for a parent record, which a
 * host form fills through one of the CargarDatos* methods. Each loader stores the context and the
 * keys of the owning record and then calls Inicializar. Inicializar builds the grid columns once,
 * loads a DataTable from ServicioOportunidades according to TipoPestaña, and sets up the buttons
 * and the filter panel. The actions (alta, baja, modificar, duplicar, traspasar, facturar,
 * imprimir, correo) read the selected row's icodopor and most end with CargarTabla(true). Grid
 * selection changes feed the history panel on the right, and the view mode and panel visibility
 * are saved in the registry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Dynamic;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using Microsoft.Office.Interop.Word;
using Comun.Auxiliar;
using Comun.Clientes;
using Comun.Clientes.Auxiliar;
using Comun.DocManager;
using Comun.Expedientes;
using Comun.Facturas;
using Comun.Historial;
using Comun.PlantillasWord.Auxiliar;
using Comun.Properties;
using Controles.Auxiliar;
using Controles.Grid;
using Controles.IxraLix;
using Modelo;
using Modelo.Configuracion;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Contexto;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Gestor;
using Modelo.PlantillasWord.Auxiliar;
using Modelo.Visibilidad;
using static Modelo.Conversores.ExtensionMethods;
using Comun.Auxiliar.EnvioDatos.Correo;
using Comun.PlantillasCorreo;
using static Modelo.Correo.AuxiliarCorreo;
using Comun.Oportunidades.Formularios;
using Modelo.Servicios.ServicioOportunidades;
using Comun.Depuracion;
using static Modelo.Conversores.Cadenas;
using Comun.WhatsApp;
using Modelo.Entidades.Generic;
using static Comun.Oportunidades.Auxiliar;
using Comun.AppContext;
using Modelo.Servicios.ServicioOperador;
using SortOrder = System.Data.SqlClient.SortOrder;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioComun;
using Modelo.Servicios.ServicioHistorial;
using KeyManager = Modelo.Entidades.KeyManager;


namespace Comun.Oportunidades.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlPestañaOportunidades : UserControl
    {
        /// <summary>
        /// Set only by the CargarDatos* methods. instancia, numEmpresa, operador and _configuracion
        /// all read through it, so any member that touches them must run after a load call. Before
        /// that, reading them throws NullReferenceException.
        /// </summary>
        private ContextoUsu contexto;
        public delegate void mostrarPanelPieHandler(object sender, bool visible);
        /// <summary>
        /// Raised by AjustarTipoVista with true only for the ListadoPestañas view and with false
        /// for both selection views, so the host can show or hide its footer panel.
        /// </summary>
        public event mostrarPanelPieHandler mostrarPanelPie;
        public delegate void gridMouseClickHandler(object sender);
        /// <summary>
        /// Raised on any grid click that is not a right click; right clicks open menuContextual
        /// instead.
        /// </summary>
        public event gridMouseClickHandler clickGridOpor;
        public delegate void seleccionMultipleHandler(object sender, bool activar);
        /// <summary>
        /// AjustarTipoVista raises this with false when the multiple-selection view is chosen and
        /// with true for the other two views.
        /// </summary>
        public event seleccionMultipleHandler seleccionMultiple;
        /// <summary>
        /// Registry path, "Comun\Oportunidades\pnlPestañaOportunidades", where AjustarTipoVista
        /// writes the view mode under CLAVE_TIPOVISTA and CargarTipoVista reads it back.
        /// </summary>
        string CLAVE_REGISTRO = "Comun" + "\\" + "Oportunidades" + "\\" + "pnlPestañaOportunidades";
        string CLAVE_TIPOVISTA = "TipoVista";
        /// <summary>
        /// Makes CrearRejilla run only once per control. Because of this, changing tipoOportunidad
        /// later (as altaTarea and altaOportunidad do) does not rebuild the columns.
        /// </summary>
        private bool rejillaInicializada = false;
        private int ejercicio;
        /// <summary>
        /// Last table loaded by CargarTabla. While it is non-null, CargarTabla returns early unless
        /// forced. FiltrarTabla applies its row filter to this table's DefaultView. altaExpediente
        /// sets it back to null before reloading.
        /// </summary>
        private DataTable tabla = null;
        /// <summary>
        /// Id that CargarTabla reselects after a reload when mantenerFilaSeleccionada is true. It
        /// is set by the save handlers and by AltaOportunidadRelacionada. The check is &gt; 0, so
        /// the initial 0 means nothing is reselected.
        /// </summary>
        private int icodoporSel = 0;
        /// <summary>
        /// Its meaning depends on the loader. It holds the client code after CargarDatos, the
        /// expediente number after CargarDatosExpediente, and the ficha code after
        /// CargarDatosFicha. Together with _anho it identifies an expediente for the Expediente and
        /// Presupuestos tabs.
        /// </summary>
        private int _codigo;
        private int _anho;
        /// <summary>
        /// Principal oportunidad of the OportunidadesRelacionadas tab. Used for loading, for
        /// removing relations and for refusing a relation to itself.
        /// </summary>
        private int _icodOportunidad;
        private int _codusu;
        private bool inicializado = false;
        /// <summary>
        /// These four fields identify the invoice whose oportunidades the FacturaProveedor tab
        /// lists. They are filled by CargarDatosFactura.
        /// </summary>
        private int _inumFactura;
        private int _yearFactura;
        private int _codusuFactura;
        private string _serieFactura;
        private GestorPestañas gestorPestañas;
        /// <summary>
        /// Passed to obtenerOportunidadesCliente on each load. CargarDatosExpediente sets it, and
        /// altaExpediente sets it to true.
        /// </summary>
        bool _asociarExpediente = false;
        /// <summary>
        /// True only while the multiple-selection view is active. It makes CargarTabla bind through
        /// FiltrarYAsignarDataSource and sends Duplicar down its bulk path.
        /// </summary>
        public bool _SeleccionMultiple = false;

        /// <summary>
        /// Element name passed to the check-style baja confirmation, used when MsgBoxBajaConCheck
        /// is on.
        /// </summary>
        [DefaultValue("Elemento")]
        public string elementoEliminar { get; set; } = "Elemento";

        bool _MostrarBotonesGrid = true;
        bool _esOporServicio = false;
        private bool _mostrarBotonAltas;
        /// <summary>
        /// These fields keep the requested state. The getters return the field, not the button's
        /// Visible, so a button hidden by its parent still reports the requested value.
        /// </summary>
        private bool _mostrarBotonFacturar = true;
        private bool _mostrarBotonTraspasar = true;
        private bool _mostrarBotonDuplicar = true;
        private bool _mostrarBotonListadoPestañas = true;
        private bool _mostrarBotonListado = true;
        private bool _mostrarBotonVistaSeleccionMultipe = true;
        private bool _mostrarPanelHistorialOportunidad = true;
        /// <summary>
        /// Starts at Nunca, matching the designer's hidden pnlFiltros. Because the setter ignores
        /// equal values, assigning Nunca first does nothing.
        /// </summary>
        private EMostrarFiltros _MostrarFiltros = EMostrarFiltros.Nunca;

        #region Revisar
        /// <summary>
        /// Last view applied by AjustarTipoVista. btnVistaPestañaListado_Click checks it to see
        /// whether it is leaving the multiple-selection view.
        /// </summary>
        private TipoVistaOportunidad _tipoVista;
        #endregion
        #region Propiedades Publicas

        #region Propiedades Configuracion

        /// <summary>
        /// These four read straight from contexto each time, so they always reflect the context
        /// passed to the latest CargarDatos* call.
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
            get { return contexto.operador; }
        }

        private Modelo.Entidades.config _configuracion
        {
            get { return contexto.configuracion; }
        }

        #endregion

        /// <summary>
        /// Null whenever Cliente cannot be resolved. Callers that pass it to Convert.ToInt32 get 0
        /// in that case, because a null int? boxes to null.
        /// </summary>
        private int? ICodCli
        {
            get
            {
                return Cliente?.icodcli;
            }
        }

        /// <summary>
        /// Written only by the EsOportunidad getter. InicializarFiltros reads it for its date
        /// label, so "Fecha Oportunidad" appears only if EsOportunidad was read before and the type
        /// is not Tareas.
        /// </summary>
        bool esOpor = false;

        #region Tipo Oportunidad (Oportunidad/Tarea/Proveedores)

        /// <summary>
        /// Define el tipo de rejilla a rellenar: tareas, oportunidades, proveedores...
        /// </summary>
        [DefaultValue(ServicioOportunidades.TipoOportunidad.Todos)]
        public ServicioOportunidades.TipoOportunidad tipoOportunidad { get; set; }

        /// <summary>
        /// Indica si se quiere crear una nueva oportunidad desde la <i>Ficha Cliente</i> o desde la <i>Ficha de Oportunidad</i> o <i>Ficha de Factura</i>.
        /// <para>Puede ser desde la pestaña de Oportunidades, de Oportunidades Relacionadas o de Oportunidades de la Factura.</para>
        /// </summary>

        [DefaultValue(ServicioOportunidades.TipoOrigenOportunidad.Cliente)]
        public ServicioOportunidades.TipoOrigenOportunidad TipoPestaña { get; set; } = ServicioOportunidades.TipoOrigenOportunidad.Cliente;

        /// <summary>
        /// Always returns SoloExpedientes. altaExpediente uses it so its selector offers
        /// expedientes only.
        /// </summary>
        private frmSeleccionarFicha.tipoSeleccion esCargaDatosExternos
        {
            get { return frmSeleccionarFicha.tipoSeleccion.SoloExpedientes; }
        }
        #endregion


        /// <summary>
        /// The setter stores the flag and toggles btnAltas. The default false matches the designer,
        /// which creates btnAltas hidden.
        /// </summary>
        [DefaultValue(false)]
        public bool MostrarBotonAltas
        {
            get { return _mostrarBotonAltas; }
            set
            {
                _mostrarBotonAltas = value;
                btnAltas.Visible = value;
            }
        }

        /// <summary>
        /// The same store-and-toggle pattern as MostrarBotonAltas, applied to btnFacturar.
        /// </summary>
        [DefaultValue(true)]
        public bool MostrarBotonFacturar
        {
            get { return _mostrarBotonFacturar; }
            set
            {
                _mostrarBotonFacturar = value;
                btnFacturar.Visible = value;
            }
        }

        /// <summary>
        /// The same pattern, applied to btnTraspasar.
        /// </summary>
        [DefaultValue(true)]
        public bool MostrarBotonTraspasar
        {
            get { return _mostrarBotonTraspasar; }
            set
            {
                _mostrarBotonTraspasar = value;
                btnTraspasar.Visible = value;
            }
        }

        /// <summary>
        /// The same pattern, applied to btnDuplicar.
        /// </summary>
        [DefaultValue(true)]
        public bool MostrarBotonDuplicar
        {
            get { return _mostrarBotonDuplicar; }
            set
            {
                _mostrarBotonDuplicar = value;
                btnDuplicar.Visible = value;
            }
        }

        /// <summary>
        /// Returns the selected row's icodopor, or -1 when nothing is selected. The setter discards
        /// any value assigned to it.
        /// </summary>
        public int getIcodopor
        {
            get { return getIcodoporSeleccionada(); }
            set { }
        }

        /// <summary>
        /// Toggles the PictureBox that switches to the ListadoPestañas view. The designer creates
        /// it hidden, so the host must set this to show it.
        /// </summary>
        [DefaultValue(true)]
        public bool mostrarBotonListadoPestañas
        {
            get { return _mostrarBotonListadoPestañas; }
            set
            {
                _mostrarBotonListadoPestañas = value;
                btnVistaPestañaListado.Visible = value;
            }
        }

        /// <summary>
        /// Toggles the PictureBox for the single-selection list view.
        /// </summary>
        [DefaultValue(true)]
        public bool mostrarBotonListado
        {
            get { return _mostrarBotonListado; }
            set
            {
                _mostrarBotonListado = value;
                btnVistaListado.Visible = value;
            }
        }

        /// <summary>
        /// Toggles the multiple-selection PictureBox. AjustarTipoVista refuses the
        /// SeleccionMultiple view while this button is hidden.
        /// </summary>
        [DefaultValue(true)]
        public bool mostrarBotonVistaSeleccionMultipe
        {
            get { return _mostrarBotonVistaSeleccionMultipe; }
            set
            {
                _mostrarBotonVistaSeleccionMultipe = value;
                btnSleccionMultiple.Visible = value;
            }
        }

        /// <summary>
        /// Write-only. True shows both split panels; false collapses the split to Panel1, the grid
        /// side, so the history area takes no space.
        /// </summary>
        [Browsable(false)]
        bool MostrarPanelLateralDerecho
        {
            set
            {
                splitContainerControl2.PanelVisibility = value
                    ? SplitPanelVisibility.Both
                    : SplitPanelVisibility.Panel1;
            }
        }

        /// <summary>
        /// Hides the history list and collapses the right split panel together. While it is false,
        /// gridOportunidades_SelectionChanged skips loading actuaciones. OnLoad and the tab menu
        /// items change it.
        /// </summary>
        [DefaultValue(true)]
        public bool MostrarPanelHistorialOportunidad
        {
            get { return _mostrarPanelHistorialOportunidad; }
            set
            {
                _mostrarPanelHistorialOportunidad = value;
                pnlListaActuaciones.Visible = value;
                MostrarPanelLateralDerecho = value;
            }
        }

        /// <summary>
        /// Switches between three filter modes. Equal values return early, so a repeated assignment
        /// does not re-show a panel the user has toggled.
        /// </summary>
        [DefaultValue(EMostrarFiltros.Nunca)]
        public EMostrarFiltros MostrarFiltros
        {
            get { return _MostrarFiltros; }
            set
            {
                if (value == _MostrarFiltros)
                    return;
                _MostrarFiltros = value;
                switch (_MostrarFiltros)
                {
                    // Siempre shows the filter panel and leaves btnFiltrar as it was.
                    case EMostrarFiltros.Siempre:
                        pnlFiltros.Visible = true;
                        break;
                    // Nunca hides both the panel and the toggle button. BotonFiltrar keeps the
                    // panel hidden and lets btnFiltrar_Click show it on demand.
                    case EMostrarFiltros.Nunca:
                        pnlFiltros.Visible = false;
                        btnFiltrar.Visible = false;
                        break;
                    case EMostrarFiltros.BotonFiltrar:
                        pnlFiltros.Visible = false;
                        btnFiltrar.Visible = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Modes for the filter panel, used by MostrarFiltros.
        /// </summary>
        public enum EMostrarFiltros
        {
            Siempre,
            Nunca,
            BotonFiltrar
        }

        public bool MostrarBotonesGrid
        {
            get { return _MostrarBotonesGrid; }
            // The chained assignment updates the field and pnlBotones.Visible in one step, after
            // the early return for an unchanged value.
            set { if (_MostrarBotonesGrid == value) return; pnlBotones.Visible = _MostrarBotonesGrid = value; }
        }

        /// <summary>
        /// Chooses between the check-style confirmation (ConfirmarBajaConCheck) and the plain
        /// yes/no text in Eliminar.
        /// </summary>
        [DefaultValue(false)]
        [Description("Muestra el mensaje de confirmación de baja con un check")]
        public bool MsgBoxBajaConCheck
        {
            get { return _MsgBoxBajaConCheck; }
            set { if (_MsgBoxBajaConCheck != value) _MsgBoxBajaConCheck = value; }
        }

        /// <summary>
        /// When true, CrearRejilla appends tipoOpor to the grid's registry key, so each dynamic tab
        /// keeps its own column layout.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        public bool EsPestañaDinamica { get; set; }



        #region Objetos Expediente, Cliente, FichaExpediente

        /// <summary>
        /// Resolved lazily and cached in _cliente. Only the Cliente, Expediente, Recobros and
        /// Presupuestos tabs can have one.
        /// </summary>
        [Browsable(false)]
        public clientes Cliente
        {
            get
            {
                if (_cliente != null) return _cliente;
                // Every other TipoPestaña, such as OportunidadesRelacionadas or FacturaProveedor,
                // has no client here.
                if (TipoPestaña != ServicioOportunidades.TipoOrigenOportunidad.Cliente && TipoPestaña != ServicioOportunidades.TipoOrigenOportunidad.Expediente && TipoPestaña != ServicioOportunidades.TipoOrigenOportunidad.Recobros && TipoPestaña != ServicioOportunidades.TipoOrigenOportunidad.Presupuestos) return null;
                // Needs a positive _codigo, and for Expediente and Presupuestos also a positive
                // _anho. For example, an Expediente tab loaded with iyear null gets _anho 0 and
                // returns null.
                if (_codigo <= 0 || (_anho <= 0 && (TipoPestaña==ServicioOportunidades.TipoOrigenOportunidad.Expediente || TipoPestaña==ServicioOportunidades.TipoOrigenOportunidad.Presupuestos))) return null;
                // For expediente-based tabs the client comes from the expediente's codcliente.
                // Otherwise _codigo is the client code; for example, a Cliente tab with _codigo 15
                // looks up client 15.
                int? icodcli = (TipoPestaña == ServicioOportunidades.TipoOrigenOportunidad.Expediente || TipoPestaña == ServicioOportunidades.TipoOrigenOportunidad.Presupuestos) ? Expediente?.codcliente : _codigo;
                if (icodcli == null) return null;
                // The result is cached only when the lookup ran. A null result is stored too, so
                // the lookup is repeated on the next read.
                _cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, (int) icodcli, false);
                return _cliente;
            }
        }

        private clientes _cliente;

        /// <summary>
        /// Cached expediente for Expediente and Presupuestos tabs, looked up by _codigo and _anho.
        /// Both must be positive.
        /// </summary>
        [Browsable(false)]
        public expedien Expediente
        {
            get
            {
                if (_expediente != null) return _expediente;
                if (!(_codigo > 0 && _anho > 0)) return null;
                if (TipoPestaña != ServicioOportunidades.TipoOrigenOportunidad.Expediente && TipoPestaña != ServicioOportunidades.TipoOrigenOportunidad.Presupuestos) return null;
                _expediente = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, _codigo, _anho, false);
                return _expediente;
            }
        }

        private expedien _expediente;


        /// <summary>
        /// Cached summary of the same expediente. gridOportunidades_CellFormatting reads
        /// totalHonorarios from it to split honorarios by task weight.
        /// </summary>
        [Browsable(false)]
        public expedienteresumen ExpedienteResumen
        {
            get
            {
                if (_expedienteResumen != null) return _expedienteResumen;
                if (!(_codigo > 0 && _anho > 0)) return null;
                if (TipoPestaña != ServicioOportunidades.TipoOrigenOportunidad.Expediente && TipoPestaña != ServicioOportunidades.TipoOrigenOportunidad.Presupuestos) return null;
                _expedienteResumen = ServicioExpedientesResumen.buscarExpedienteresumen(instancia, numEmpresa, _codigo, _anho);
                return _expedienteResumen;
            }
        }

        private expedienteresumen _expedienteResumen;


        private Dictionary<VisualizacionFichaOportunidad.CamposFichaOportunidad, List<CampoFicha>> _DatosGeneralesTareas;

        /// <summary>
        /// Loaded once, on first read, from the visualisation config. It differs from
        /// DatosGeneralesOportunidad only in the last argument passed to CargarConfiguracion.
        /// </summary>
        private Dictionary<VisualizacionFichaOportunidad.CamposFichaOportunidad, List<CampoFicha>> DatosGeneralesTareas
        {
            get
            {
                if (_DatosGeneralesTareas == null)
                    _DatosGeneralesTareas = VisualizacionFichaOportunidad.CargarConfiguracion(instancia, numEmpresa, _configuracion, IdPaneles.ExpedientesPaginaDatosGenerales, new visibilidadOpor(), "1");
                return _DatosGeneralesTareas;
            }
        }

        private Dictionary<VisualizacionFichaOportunidad.CamposFichaOportunidad, List<CampoFicha>> _DatosGeneralesOportunidad;

        /// <summary>
        /// The same lazy load as DatosGeneralesTareas, with "0" as the last argument.
        /// </summary>
        private Dictionary<VisualizacionFichaOportunidad.CamposFichaOportunidad, List<CampoFicha>> DatosGeneralesOportunidad
        {
            get
            {
                if (_DatosGeneralesOportunidad == null)
                    _DatosGeneralesOportunidad = VisualizacionFichaOportunidad.CargarConfiguracion(instancia, numEmpresa, _configuracion, IdPaneles.ExpedientesPaginaDatosGenerales, new visibilidadOpor(), "0");
                return _DatosGeneralesOportunidad;
            }
        }
        #endregion

        #endregion

        #region Import data from tab

        /// <summary>
        /// Tab page and tab control hosting this panel. OnLoad sets them once; the registry helpers
        /// build their paths from both names.
        /// </summary>
        private XtraTabWithButtons.XtraTabPageDescendant ParentTab { get; set; }
        private MNTabControl ParentTabControl { get; set; }

        #endregion


        #region Private Data Members

        /// <summary>
        /// When it is pnAgenda, TraspasarOportunidad skips the SePuedeTraspasarOportunidad check
        /// and copies the oportunidad's actuaciones to the new client.
        /// </summary>
        public ModulosControl moduloOrigen { get; set; }

        /// <summary>
        /// True only when the tab lists Tareas, the recobros module is enabled in config, and the
        /// tipo passed to CargarDatos was "Recobros". OpcionesVisualizacion uses it to keep the
        /// Gantt button off for such tasks.
        /// </summary>
        bool esTareaRecobro
        {
            get { return tipoOportunidad == ServicioOportunidades.TipoOportunidad.Tareas && _configuracion.bVerModuloRecobros && tipoOpor == "Recobros"; }
        }
        #endregion

        #region MetodosPublicos

        /// <summary>
        /// True while at least one grid row is selected.
        /// </summary>
        public bool TieneOportunidadSeleccionada
        {
            get { return gridOportunidades.SelectedRows.Count > 0; }
        }

        /// <summary>
        /// Also stores the result in esOpor, which InicializarFiltros reads later. Every type
        /// except Tareas counts as an oportunidad.
        /// </summary>
        public bool EsOportunidad
        {
            get
            {
                if (tipoOportunidad == ServicioOportunidades.TipoOportunidad.Tareas)
                    esOpor = false;
                else
                    esOpor = true;
                return esOpor;
            }
        }

        /// <summary>
        /// Copies the rows that pass the current filter, in the current sort order, into a new
        /// DataTable. It expects DataSource to be a DataTable.
        /// </summary>
        private DataTable DatosVisibles
        {
            get { return ((DataTable)gridOportunidades.DataSource).DefaultView.ToTable(); }
        }

        /// <summary>
        /// Exposes the strip holding the three view PictureBoxes so a host can move it into its own
        /// layout.
        /// </summary>
        public Panel PanelBotonesVista
        {
            get { return panel1; }
        }

        #endregion

        #region Miembros Privados



        #region Inicializacion
        /// <summary>
        /// Records the button order in pnlBotones so it can be restored after OpcionesVisualizacion
        /// changes visibility.
        /// </summary>
        private OrdenControlesEnFlowlayout auxOrdenControl = new OrdenControlesEnFlowlayout();

        private Dictionary<string, int> OrdenControles = new Dictionary<string, int>();

        #endregion

        #endregion

        #region Constructor, Load & Init

        #region Constructor y Init

        /// <summary>
        /// The constructor only builds the designer controls. Nothing is loaded until a
        /// CargarDatos* method runs, because loading needs the context.
        /// </summary>
        public pnlPestañaOportunidades()
        {
            InitializeComponent();
            // Saves the designer order of the button panel here, before any property setter hides
            // buttons. Inicializar restores it.
            auxOrdenControl.guardarOrdenControles(pnlBotones);
            // Turns on per-row colouring from the "backcolor" column of the loaded data.
            this.gridOportunidades.ActivarColoreadoFilas("backcolor", true, true);
        }

        PersoCamposManager persoCamposManager;

        /// <summary>
        /// Runs at the end of every CargarDatos* call. The order matters: the columns must exist
        /// before data is bound, and the filters must be set before the saved button order is
        /// restored.
        /// </summary>
        void Inicializar()
        {
            // Must be created before CrearRejilla, which calls AgregarColumnas on it to append the
            // custom-field columns.
            persoCamposManager = new PersoCamposManager(4);

            CrearRejilla();

            // With RecargarSiempre the cached client and expediente are dropped, so a reload for a
            // different record does not reuse them. _expedienteResumen is not cleared here.
            if (RecargarSiempre)
            {
                _cliente = null;
                _expediente = null;
            }

            // Without RecargarSiempre, an already loaded table is kept. Only the first load call
            // then queries the database.
            CargarTabla(RecargarSiempre, false, _asociarExpediente);
            OpcionesVisualizacion();
            InicializarFiltros();
            auxOrdenControl.recuperarOrdenControles(pnlBotones);

            // In a parent named like tabAtencionCliente the maximize tooltip refers to tareas
            // instead.
            if (Parent != null)
                if (Parent.Name.Contains("tabAtencionCliente"))
                {
                    btnMaximizar.ToolTip = "Maximizar Tareas";
                }
        }

        /// <summary>
        /// Builds the column set for the current tipoOportunidad. Every branch appends the hidden
        /// key columns, and every type except Recobros gets the custom fields.
        /// </summary>
        private void CrearRejilla()
        {
            if (rejillaInicializada)
                return;
            // The registry key keeps column layouts apart per type, for example
            // "Comun\Oportunidades\gridPestTareas" for tareas.
            gridOportunidades.ClaveRegistro = string.Format("Comun\\Oportunidades\\gridPest{0}", tipoOportunidad);
            if (EsPestañaDinamica) gridOportunidades.ClaveRegistro = $"{gridOportunidades.ClaveRegistro}\\{tipoOpor}";

            gridOportunidades.ReadOnly = false;
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();

            // Recobros uses a fixed registry key and columns for collected amounts, debt, balance
            // and the related debtor and client.
            if (tipoOportunidad == ServicioOportunidades.TipoOportunidad.Recobros)
            {
                gridOportunidades.ClaveRegistro = "Comun\\Oportunidades\\gridPestRecobros";
                columnas.Add(new ColumnaGridFecha("Fecha", "dfecha", true));
                columnas.Add(new ColumnaGridTexto("Descripción", "oportunidad", 100));
                columnas.Add(new ColumnaGridTexto("Etapa", "etapa", 50));
                columnas.Add(new ColumnaGridTexto(EtiquetasIni.GetInstance(instancia).cliUsuario, "susuario", 120));
                columnas.Add(new ColumnaGridMoneda("Total Cobros", "totalEntradasPrevias", 75, true));
                columnas.Add(new ColumnaGridMoneda("Total Deuda", "totalSalidasPrevias", 75, true));
                columnas.Add(new ColumnaGridMoneda("Saldo", "saldoRecobro", 75, true));
                columnas.Add(new ColumnaGridTexto("Deudor", "nombreCliente", 150));
                columnas.Add(new ColumnaGridTexto("Cliente", "nombreClienteRelacionado", 150));
                columnas.Add(new ColumnaGridTexto("Expediente", "descipcionexp", 100));
                columnas.Add(new ColumnaGridFecha("Fecha Cierre", "fechacierre", true));
                columnas.Add(new ColumnaGridNumero("Días Abierto", "diasAbierto", 100, false));
                columnas.Add(new ColumnaGridTexto("Teléfono Cliente", "telefonocliente", 100, false));
                columnas.Add(new ColumnaGridTexto("Movil Cliente", "movilcliente", 100, false));
                columnas.Add(new ColumnaGridFecha("Fecha Seguimiento", "fechaseguimiento", false));
                columnas.Add(new ColumnaGridHora("Hora Seguimiento", "horaseguimiento", false));
                columnas.Add(new ColumnaGridHora("Hora Alta", "horaalta", false));
                columnas.Add(new ColumnaGridHora("Hora Cierre", "hora", false));
                columnas.Add(new ColumnaGridTexto("Estado", "estado", 100, false));
                columnas.Add(new ColumnaGridNumero("Número", "numopor", 100, false));
            }
            else
            {
                // The tareas columns depend on the operator's economic-indicator permission and on
                // several config flags read below.
                if (tipoOportunidad == ServicioOportunidades.TipoOportunidad.Tareas)
                {
                    bool operadorIndicadoresEconomicos = operador.VerIndicadoresEconomicos;
                    columnas.Add(new ColumnaGridTexto("Descripción", "oportunidad", 100));
                    columnas.Add(new ColumnaGridTexto("Tipo", "tipo", 50));
                    columnas.Add(new ColumnaGridTexto("Clase", "clase", 50));
                    columnas.Add(new ColumnaGridTexto("Etapa", "etapa", 50));
                    // A config flag shows its column only when it equals 1; null or any other
                    // value hides it.
                    int? tipoOpor = _configuracion.bvertipoopor;
                    if (tipoOpor == 1)
                        columnas.Add(new ColumnaGridTexto("Fuente", "fuente", 75, false));
                    tipoOpor = _configuracion.bverestadoopor;
                    if (tipoOpor == 1)
                        columnas.Add(new ColumnaGridTexto("Estado", "estado", 50, false));
                    columnas.Add(new ColumnaGridTexto(EtiquetasIni.GetInstance(instancia).cliUsuario, "susuario", 120));
                    columnas.Add(new ColumnaGridTiempo("Tiempo Previsto", "tiempoprev"));
                    columnas.Add(new ColumnaGridTexto("Progreso (%)", "porprogreso", 30));
                    columnas.Add(new ColumnaGridTiempo("Tiempo Realizado", "sumTiempoTR"));
                    columnas.Add(new ColumnaGridTiempo("Tiempo Pendiente", "tiempopendiente"));
                    columnas.Add(new ColumnaGridTiempo("Desviación Tiempo", "desviaciontiempo"));
                    columnas.Add(new ColumnaGridTexto("Desviacion (%)", "pordesviacion", 30));
                    columnas.Add(new ColumnaGridFecha(ObtenerEtiqueta("dfecha", "Fecha Inicio"), "dfecha"));
                    columnas.Add(new ColumnaGridFecha("Fecha Fin Prevista", "fechafinprev"));
                    columnas.Add(new ColumnaGridFecha(ObtenerEtiqueta("FechaCierre", "Fecha Cierre"), "fechacierre"));
                    // The weight columns need both the config flag and the operator permission.
                    // The non-short-circuit & still evaluates both sides, which are plain
                    // booleans.
                    if (_configuracion.bMostrarPesoTarea & operadorIndicadoresEconomicos)
                    {
                        columnas.Add(new ColumnaGridTexto("Peso (%)", "porcenpeso", 30));
                        columnas.Add(new ColumnaGridMoneda("Ingresos Reales TR","ingresosPorPeso",30, true));
                        columnas.Add(new ColumnaGridMoneda("Margen Real TR","margenPorPeso",30, true));
                        columnas.Add(new ColumnaGridMoneda("Total Honorarios", "totalhonoPorPeso", 30, true));
                    }

                    columnas.Add(new ColumnaGridHora(ObtenerEtiqueta("Hora Tarea", "Hora Tarea"), "horaalta",true));
                    columnas.Last().Visible = false;
                    
                    columnas.Add(new ColumnaGridHora("Hora Cierre", "hora",true));
                    columnas.Last().Visible = false;

                    // Maps each user's code to a name, so the codusuapoyo column shows names
                    // instead of codes.
                    Dictionary<object, string> dicUsuarios = new Dictionary<object, string>();
                    List<subusu> users = ServicioUsuarios.obtenerListaUsuarios(instancia, numEmpresa);
                    foreach (subusu u in users)
                    {
                        dicUsuarios.Add(u.icodsubusu, u.nombre);
                    }

                    var dicApoyo = new ColumnaGridTexto("Apoyo Responsable", "codusuapoyo", 75, dicUsuarios, null);
                    dicApoyo.Visible = false;
                    columnas.Add(dicApoyo);
                    columnas.Add(new ColumnaGridTexto(ObtenerEtiqueta("Campo18", "Creado por" ), "campo18", 75, false));

                    columnas.Add(new ColumnaGridFecha("Fecha Ultima Actuación", "fechaUltimaActuacion", false));
                    columnas.Add(new ColumnaGridTexto("Descripción Ultima Actuación", "descripcionUltimaActuacion", 120, false));
                    columnas.Add(new ColumnaGridFecha("Fecha Próxima Actuación", "fechaProximaActuacion", false));
                    columnas.Add(new ColumnaGridTexto("Descripción Próxima Actuación", "descripcionProximaActuacion", 120, false));
                    columnas.Add(new ColumnaGridFecha("Fecha Creación", "fechacreacion", false));
                    columnas.Add(new ColumnaGridFecha("Fecha Inicio Prevista", "fechainiprev", false));
                    columnas.Add(new ColumnaGridFecha("Fecha Seguimiento", "fechaseguimiento", false));


                    if (operadorIndicadoresEconomicos)
                    {
                        columnas.Add(new ColumnaGridNumero("Unidades", "unidades", 50, false));
                        columnas.Add(new ColumnaGridNumero("Importe Tarifa", "prevision", 50, false));
                        columnas.Add(new ColumnaGridMoneda("Importe", "importecierre", 100, true));
                        if (operador.bMostrarPestanaTR)
                        {
                            columnas.Add(new ColumnaGridMoneda("Coste Real", "sumCosteSegcli", 75, true));
                            columnas.Add(new ColumnaGridMoneda("Coste Tiempo Real", "sumCosteSegcliNoGastos", 75, true));
                            columnas.Add(new ColumnaGridMoneda("Otros Gastos Real", "sumCosteSegcliGastos", 75, true));
                        }

                        // Invoicing columns appear only when tareas can be billed. Unit billing
                        // adds billed units; budget-based billing adds the source budget and the
                        // percentage billed.
                        if (_configuracion.bEnviarPresupuestoATarea || _configuracion.bFacturarTareaPorUnidades)
                        {
                            if (_configuracion.bFacturarTareaPorUnidades)
                                columnas.Add(new ColumnaGridNumero("Uds. Facturadas", "unidadesFacturado", 50, true));
                            else
                            {
                                columnas.Add(new ColumnaGridTexto("Núm Presupuesto", "inumfacturaOrigen", 100));
                                columnas.Add(new ColumnaGridTexto("Año Presupuesto", "yearfactOrigen", 100));
                                columnas.Add(new ColumnaGridPorcentaje("% Facturado", "porcentajeFacturado", 30, true));
                            }
                            columnas.Add(new ColumnaGridMoneda("Facturado", "facturado", 50, true));
                            columnas.Add(new ColumnaGridMoneda("Pdte. Facturar", "pendiente", 50, true));
                        }
                        if (_configuracion.bMostrarConceptosEnTareas)
                        {
                            columnas.Add(new ColumnaGridNumero("Unidades totales de la tarea", "udstotales", 150, true));
                            columnas.Add(new ColumnaGridNumero("Unidades facturadas", "udsfacturadas", 100, true));
                            columnas.Add(new ColumnaGridNumero("Unidades pendientes de facturar", "udspendientes", 150, true));
                            columnas.Add(new ColumnaGridMoneda("Importe total", "importetotal", 100, true));
                        }
                    }

                    columnas.Add(new ColumnaGridNumero("Número", "numtarea", 50, false));
                    columnas.Add(new ColumnaGridTexto("Serie", "serie", 50, false));
                    columnas.Add(new ColumnaGridNumero("Número de personas", "numPersonas", 50, false));
                    // The Sprint column is added only for tabs owned by a client or an expediente.
                    if (TipoPestaña == ServicioOportunidades.TipoOrigenOportunidad.Cliente || TipoPestaña == ServicioOportunidades.TipoOrigenOportunidad.Expediente)
                        columnas.Add(new ColumnaGridNumero("Sprint", "sprint", 100, false));

                }
                else if (tipoOportunidad == ServicioOportunidades.TipoOportunidad.Proveedores)
                {
                    // Proveedores columns show the provider name and reception dates. Labels fall
                    // back to the defaults when no custom label is configured.
                    columnas.Add(new ColumnaGridFecha(ObtenerEtiqueta("dfecha", "Fecha"), "dfecha"));
                    columnas.Add(new ColumnaGridTexto("Proveedor", "nombreCliente", 100));
                    columnas.Add(new ColumnaGridHora(ObtenerEtiqueta("horaalta", "Hora" ), "horaalta", false));
                    columnas.Add(new ColumnaGridTexto("Descripción", "oportunidad", 100));
                    columnas.Add(new ColumnaGridTexto("Tipo", "tipo", 50, false));
                    columnas.Add(new ColumnaGridTexto(ObtenerEtiqueta("etapa", "Etapa"), "etapa", 50));
                    columnas.Add(new ColumnaGridTexto("Estado", "estado", 50, false));
                    columnas.Add(new ColumnaGridTexto(EtiquetasIni.GetInstance(instancia).cliUsuario, "susuario", 120));
                    columnas.Add(new ColumnaGridFecha(ObtenerEtiqueta("FechaCierre", "Fecha Recepción"), "fechacierre"));
                    columnas.Add(new ColumnaGridHora(ObtenerEtiqueta("hora", "Hora Recepción"), "hora", false));
                    columnas.Add(new ColumnaGridFecha(ObtenerEtiqueta("fechafinprev", "Fecha Prevista Recepción"), "fechafinprev"));
                    columnas.Add(new ColumnaGridNumero("Unidades", "unidades", 50, false));
                    columnas.Add(new ColumnaGridNumero("Importe Tarifa", "prevision", 50, false));
                    columnas.Add(new ColumnaGridMoneda("Importe", "importecierre", 50, false));
                    columnas.Add(new ColumnaGridNumero("% Dcto", "dcto", 50, false));
                    columnas.Add(new ColumnaGridNumero("Asociado a", "nombreClienteRelacionado", 100, true));
                    columnas.Add(new ColumnaGridNumero("Número", "numopor", 50, true));
                    columnas.Add(new ColumnaGridNumero("Serie", "serie", 50, true));
                }
                else
                {
                    // The oportunidades columns are gated one by one by the bver* config flags.
                    int? tipoOpor = _configuracion.bverfechaopor;
                    if (tipoOpor == 1)
                        columnas.Add(new ColumnaGridFecha(ObtenerEtiqueta("dfecha", "Fecha Oportunidad"), "dfecha"));
                    columnas.Add(new ColumnaGridTexto("Descripción", "oportunidad", 100));
                    tipoOpor = _configuracion.bvertipoopor;
                    if (tipoOpor == 1)
                        columnas.Add(new ColumnaGridTexto("Tipo", "tipo", 50));
                    tipoOpor = _configuracion.bvertipoopor;
                    if (tipoOpor == 1) columnas.Add(new ColumnaGridTexto("Fuente", "fuente", 75));
                    tipoOpor = _configuracion.bveretapaopor;
                    if (tipoOpor == 1)
                        columnas.Add(new ColumnaGridTexto("Etapa", "etapa", 50));
                    tipoOpor = _configuracion.bverestadoopor;
                    if (tipoOpor == 1)
                        columnas.Add(new ColumnaGridTexto("Estado", "estado", 50, false));
                    columnas.Add(new ColumnaGridTexto(EtiquetasIni.GetInstance(instancia).cliUsuario, "susuario", 120));
                    columnas.Add(new ColumnaGridFecha("Fecha Presupuesto", "CampoFecha1"));
                    columnas.Add(new ColumnaGridFecha("Fecha Seguimiento", "fechaseguimiento"));
                    columnas.Add(new ColumnaGridFecha(ObtenerEtiqueta("FechaCierre", "Fecha Cierre"), "fechacierre"));
                    tipoOpor = _configuracion.bverimporopor;
                    if (tipoOpor == 1)
                        columnas.Add(new ColumnaGridNumero("Importe", "importecierre", 50, true));
                    columnas.Add(new ColumnaGridHora(ObtenerEtiqueta("horaalta", "Hora Oportunidad"), "horaalta", true));
                    columnas.Last().Visible = false;
                    // Seeds code 0 as "Despacho". ContainsKey then skips any user whose code is
                    // already present, so that entry is never replaced.
                    Dictionary<object, string> dicUsu = new Dictionary<object, string>();
                    List<subusu> users = ServicioUsuarios.obtenerListaUsuarios(instancia, numEmpresa);
                    dicUsu.Add(0, "Despacho");
                    foreach (subusu su in users)
                    {
                        if (!dicUsu.ContainsKey(su.icodsubusu))
                            dicUsu.Add(su.icodsubusu, su.nombre);
                    }

                    var dicApoyo = new ColumnaGridTexto("Responsable Venta", "codusuapoyo", 75, dicUsu, null);
                    dicApoyo.Visible = false;
                    columnas.Add(dicApoyo);
                    columnas.Add(new ColumnaGridHora("Hora Presupuesto", "horapresupuesto",true));
                    columnas.Last().Visible = false;
                    columnas.Add(new ColumnaGridHora(ObtenerEtiqueta("HoraSeguimiento", "Hora Seguimiento"), "horaseguimiento",true));
                    columnas.Last().Visible = false;
                    columnas.Add(new ColumnaGridHora("Hora Cierre", "hora",true));
                    columnas.Last().Visible = false;
                    columnas.Add(new ColumnaGridNumero("Unidades", "unidades", 50, false));
                    tipoOpor = _configuracion.bverpreviniopor;
                    if (tipoOpor == 1)
                    {
                        columnas.Add(new ColumnaGridNumero("Importe Previsto", "prevision", 50, false));
                        columnas.Add(new ColumnaGridNumero("% Dcto", "dcto", 50, false));
                    }

                    columnas.Add(new ColumnaGridNumero("IVA", "ftotaliva", 50, false));
                    columnas.Add(new ColumnaGridFecha("Fecha Creación", "fechacreacion", false));
                    columnas.Add(new ColumnaGridFecha("Fecha Fin Prevista", "fechafinprev", false));
                    columnas.Add(new ColumnaGridFecha("Fecha Inicio Prevista", "fechainiprev", false));
                    columnas.Add(new ColumnaGridFecha("Fecha Próxima Actuación", "fechaProximaActuacion", false));
                    // The cancellation date column is added only when this configuration switch is
                    // on.
                    if (Modelo.Configuracion.ObtenerConfiguracion.WelleToCRM)
                        columnas.Add(new ColumnaGridFecha("Fecha Cancelación", "CampoFecha3", true));
                    columnas.Add(new ColumnaGridNumero("Número", "numopor", 50, true));
                    columnas.Add(new ColumnaGridNumero("Serie", "serie", 50, true));
                }
            }

            // Every type gets these three key columns with empty headers, so the grid always
            // carries the client, line and oportunidad ids.
            columnas.Add(new ColumnaGridTexto("", "icodcli", 50, false));
            columnas.Add(new ColumnaGridTexto("", "linea", 50, false));
            columnas.Add(new ColumnaGridTexto("", "icodopor", 50, false));

            // Recobros gets no custom-field columns.
            if (tipoOportunidad != ServicioOportunidades.TipoOportunidad.Recobros)
                persoCamposManager.AgregarColumnas(columnas, 50);

            // dfecha is the main column name for all types, even though Recobros and the tareas
            // list define their date columns differently.
            gridOportunidades.añadirColumnas(columnas);
            gridOportunidades.NombreColumnaPrincipal = "dfecha";
            gridOportunidades.AutoAdjustColumnsWidthToGridWidth = true;

            // Set last, so CrearRejilla only counts as done once the columns have been handed to
            // the grid.
            rejillaInicializada = true;
        }

        #endregion

        /// <summary>
        /// Set to true after any successful load. Nothing in this class sets it back to false.
        /// </summary>
        public bool DatosCargados { get; set; }
        public bool RecargarSiempre { get; set; }

        /// <summary>
        /// Public entry for a forced reload that drops the current selection.
        /// </summary>
        public void recargarTabla()
        {
            CargarTabla(true);
        }

        /// <summary>
        /// Queries the rows for the current TipoPestaña and binds them. The early return below is
        /// the only cache check.
        /// </summary>
        private void CargarTabla(bool forzarRecarga, bool mantenerFilaSeleccionada = false, bool asociarExp = false)
        {
            // A null table always loads, whatever forzarRecarga is; a forced call always reloads.
            if (tabla != null && !forzarRecarga) 
                return;

            switch (TipoPestaña)
            {
                case ServicioOportunidades.TipoOrigenOportunidad.Cliente:
                    // Only the Cliente source passes tipoOpor and the asociarExp flag.
                    tabla = ServicioOportunidades.obtenerOportunidadesCliente(instancia, numEmpresa, _codigo, SortOrder.Descending, tipoOportunidad, null, tipoOpor, null, null, asociarExp);
                    break;
                // Related oportunidades are looked up by the principal _icodOportunidad, not by
                // _codigo.
                case ServicioOportunidades.TipoOrigenOportunidad.OportunidadesRelacionadas:
                    tabla = ServicioOportunidades.ObtenerOportunidadesRelacionados(instancia, numEmpresa, _icodOportunidad, SortOrder.Descending, tipoOportunidad);
                    break;
                case ServicioOportunidades.TipoOrigenOportunidad.FacturaProveedor:

                    tabla = ServicioOportunidades.ObtenerOportunidadesFactura(instancia, numEmpresa, _inumFactura, _yearFactura, _codusuFactura, _serieFactura, SortOrder.Descending,
                        tipoOportunidad);
                    break;

                // Recobros loads by client with FiltroEstatico, which here adds an Etapa =
                // "Presupuesto" condition, and an empty tipo.
                case ServicioOportunidades.TipoOrigenOportunidad.Recobros:
                    tabla = ServicioOportunidades.obtenerOportunidadesCliente(instancia, numEmpresa, _codigo, SortOrder.Descending, tipoOportunidad, FiltroEstatico, "");
                    break;
                // Expediente and Presupuestos issue the same query. FiltroEstatico adds the Etapa
                // condition for Presupuestos and is null for Expediente.
                case ServicioOportunidades.TipoOrigenOportunidad.Expediente:
                    tabla = ServicioOportunidades.obtenerOportunidadesExpediente(instancia, numEmpresa, _codigo, _anho, SortOrder.Descending, tipoOportunidad, FiltroEstatico);
                    break;
                case ServicioOportunidades.TipoOrigenOportunidad.Presupuestos:
                    tabla = ServicioOportunidades.obtenerOportunidadesExpediente(instancia, numEmpresa, _codigo, _anho, SortOrder.Descending, tipoOportunidad, FiltroEstatico);
                    break;

                // Any other TipoPestaña has no loader here and throws ArgumentOutOfRangeException.
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // When tareas can be billed, the proforma relation data for the loaded tasks is
            // fetched and combined with the rows whose icodopor matches.
            if (tipoOportunidad == ServicioOportunidades.TipoOportunidad.Tareas && (_configuracion.bEnviarPresupuestoATarea || _configuracion.bFacturarTareaPorUnidades))
            {
                // Gathers the icodopor of every loaded row to query the relation data in one call.
                var listaTareas = tabla.Rows.OfType<DataRow>().Select(x => x.Field<int>("icodopor")).ToList();
                var taskRelatedValues = ServicioOportunidades.obtenerDatosRelacionProformaOporcli(instancia, numEmpresa, listaTareas);
                // If the relation query returns null, the plain table is kept.
                if (taskRelatedValues != null)
                    tabla = taskRelatedValues.Join(tabla, (row1, row2) => row1.Field<int>("icodopor") == row2.Field<int>("icodopor"));
            }

            // In multiple-selection mode the grid gets the table through its own helper, passing
            // an empty filter.
            if (_SeleccionMultiple)
                gridOportunidades.FiltrarYAsignarDataSource(tabla, "", _SeleccionMultiple);
            else
                gridOportunidades.DataSource = tabla;

            // Reselects by icodopor after rebinding, because the binding itself resets the
            // selection.
            if (mantenerFilaSeleccionada && icodoporSel > 0)
                gridOportunidades.SeleccionarFila("icodopor", icodoporSel);

            DatosCargados = true;
        }


        /// <summary>
        /// Uses the custom label configured for the field in this type's combo table. An empty or
        /// missing label falls back to the default text passed in.
        /// </summary>
        private string ObtenerEtiqueta(string campo, string etiquetapordefecto)
        {
            string etiqueta = ServicioComun.obtenerEtiqueta(instancia, ServicioOportunidades.tablaCombovalores(tipoOportunidad), campo);
            if (!string.IsNullOrEmpty(etiqueta))
                return etiqueta;
            return etiquetapordefecto;
        }


        #endregion

        #region Actualiza datos(pestaña y paneles)

        /// <summary>
        /// Returns the icodopor of the first selected row, or -1. Actions treat any value &lt;= 0
        /// as "nothing selected".
        /// </summary>
        private int getIcodoporSeleccionada()
        {
            if (gridOportunidades.SelectedRows.Count == 0) return -1;
            // The row must be bound to a DataRowView. A missing view or a value that is not an int
            // also gives -1.
            return (gridOportunidades.SelectedRows[0].DataBoundItem as DataRowView)?["icodopor"] as int? ?? -1;
        }

        /// <summary>
        /// Opens the edit form for one oportunidad. After a save it reloads and keeps that row
        /// selected.
        /// </summary>
        private void abrirEdicionOportunidad(int icodopor, EventHandler Cancelada = null, bool esTraspaso = false)
        {
            var form = frmEditarOportunidad.CrearFormEditarOportunidad(contexto, ejercicio, icodopor, false, tipoOportunidad, TipoPestaña, esTraspaso);
            if (form != null)
            {
                // Storing icodopor before the reload lets CargarTabla find the edited row again.
                form.OportunidadGuardada += (e, s) =>
                {
                    icodoporSel = icodopor;
                    CargarTabla(true, true, _asociarExpediente);
                };
                // Duplicar uses this hook to delete a copy whose edit was cancelled.
                if (Cancelada != null) form.Cancelada += Cancelada;
            }

            GestionVentanas.AbrirVentanaUnica(form);
        }

        #region Acciones

        /// <summary>
        /// Used by the edit button, the context menu and a double click.
        /// </summary>
        public void Modificar()
        {
            int icodopor = getIcodoporSeleccionada();
            if (icodopor <= 0) return;

            // An oportunidad with no client (icodcli <= 0) cannot be edited; the user is asked to
            // assign one first.
            if (ServicioOportunidades.buscarOportunidad(instancia, numEmpresa, icodopor).icodcli <= 0)
            {
                MessageBox.Show($"Debes asignar primero un cliente al {AppContext.AppContext.EtiquetasIni.EtiqExpedientes(false)} para poder modificar la tarea.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            abrirEdicionOportunidad(icodopor);
        }

        /// <summary>
        /// Duplicates the selected oportunidad, or in the multiple-selection view all selected
        /// rows.
        /// </summary>
        public void Duplicar()
        {

            // The duplicate permission is checked before the selection, so a user without it sees
            // only the permission message.
            if (!contexto.operador.PermisoAccionActivado(tipoOportunidad, OperadorPermisoAccion.PermisoTipoAccion.Duplicar))
            {
                MessageBoxHelper.ShowInfo("No tienes permiso para realizar esta acción");
                return;
            }
            

            var icodopor = getIcodoporSeleccionada();
            if (!_SeleccionMultiple)
            {
                // Single mode needs a selected row and a Yes answer. The article and noun come
                // from nombreEntidad for the current type.
                if (icodopor <= 0 || MessageBox.Show($"¿Quieres duplicar la {ServicioOportunidades.nombreEntidad(tipoOportunidad)} seleccionada?", "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
                var icodoporNueva = ServicioOportunidades.DuplicarOportunidad(instancia, numEmpresa, icodopor, usuario: AppContext.AppContext.ContextoUsu.Codusu);
                // The copy already exists when the editor opens. Cancelling the editor deletes it,
                // so no unwanted duplicate is left behind.
                abrirEdicionOportunidad(icodoporNueva, (e, s) => ServicioOportunidades.eliminarOportunidad(instancia, numEmpresa, icodoporNueva));
            }
            else
            {
                // The guard looks only at the first selected row's icodopor; the loop then
                // collects every selected row.
                if (icodopor <= 0 || MessageBox.Show($"¿Quieres duplicar las {ServicioOportunidades.nombreEntidad(tipoOportunidad, GeneroNumero.PLURAL_MINUSCULA)} seleccionadas?", "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
                List<int> idOportunidades = new List<int>();
                foreach (DataGridViewRow row in gridOportunidades.SelectedRows)
                {
                    DataRow dr = ((DataRowView) row.DataBoundItem).Row;
                    //Id de ficha seleccionada:
                    icodopor = (int)dr["icodopor"];
                    idOportunidades.Add(icodopor);
                }
                // The bulk dialog receives every selected id. On OK, unless it reports Cancelada,
                // the table is reloaded and the new copy selected.
                frmDuplicarOportunidades frmDuplicar = new frmDuplicarOportunidades(instancia, numEmpresa, _configuracion, operador, tipoOportunidad, idOportunidades);
                if (frmDuplicar.ShowDialog() == DialogResult.OK)
                {
                    if (frmDuplicar.Cancelada)return;
                    CargarTabla(true);
                    // CodigoNuevaOpor holds the oportunidad to select after the reload.
                    gridOportunidades.SeleccionarFila("icodopor", frmDuplicar.CodigoNuevaOpor);

                }

            }
        }

        /// <summary>
        /// The checks run in order: selection, permission, confirmation. Then the delete or unlink
        /// for the current source runs, followed by a reload without reselection.
        /// </summary>
        public void Eliminar()
        {
            int icodopor = getIcodoporSeleccionada();
            if (icodopor <= 0) return;

            if (!operador.PermisoAccionActivado(tipoOportunidad, OperadorPermisoAccion.PermisoTipoAccion.Eliminar))
            {
                MessageBoxHelper.ShowError("No tienes permiso para realizar esta acción.");
                return;
            }

            // The check-style dialog replaces the plain yes/no text when MsgBoxBajaConCheck is on.
            if (_MsgBoxBajaConCheck)
            {
                if (!ConfirmarBajaConCheck())
                    return;
            }
            else
            {
                // Recobros takes the masculine article and ending ("el ... seleccionado"); every
                // other type takes "la ... seleccionada".
                string d1 = tipoOportunidad == ServicioOportunidades.TipoOportunidad.Recobros ? "el" : "la";
                string d2 = tipoOportunidad == ServicioOportunidades.TipoOportunidad.Recobros ? "o" : "a";

                if (!MessageBoxHelper.Confirm($"¿Deseas eliminar {d1} {tipoOportunidad.ToDescription()} seleccionad{d2}?")) return;
            }
            // Record-owned tabs delete the oportunidad itself. The related tab only removes the
            // link to the principal one.
            switch (TipoPestaña)
            {
                case ServicioOportunidades.TipoOrigenOportunidad.Cliente:
                case ServicioOportunidades.TipoOrigenOportunidad.Recobros:
                case ServicioOportunidades.TipoOrigenOportunidad.Expediente:
                case ServicioOportunidades.TipoOrigenOportunidad.Presupuestos:
                    if (!EliminarOportunidadCliente(icodopor)) return;
                    // Subscribers hear about the deletion only after EliminarOportunidadCliente
                    // has actually deleted it.
                    if (tareaEliminada != null)
                        tareaEliminada.Invoke(this, icodopor);
                    break;
                case ServicioOportunidades.TipoOrigenOportunidad.OportunidadesRelacionadas:
                    if (!EliminarOportunidadRelacionada(icodopor)) return;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            
            // Reselection is off because the deleted row no longer exists.
            CargarTabla(true, mantenerFilaSeleccionada: false, asociarExp: _asociarExpediente);
        }

        /// <summary>
        /// A public delegate field rather than an event, so a host may assign it directly. Eliminar
        /// invokes it with the deleted icodopor.
        /// </summary>
        public Expedientes.frmEditarExpediente.TareaEliminadaHandler tareaEliminada;

        bool _MsgBoxBajaConCheck = false;
        /// <summary>
        /// The "Este" and "" arguments fill the confirmation's wording around elementoEliminar.
        /// </summary>
        private bool ConfirmarBajaConCheck()
        {
            return MessageBoxHelper.ConfirmarBajaConCheck(elementoEliminar, "Este", "");
        }

        /// <summary>
        /// Checks the permission again, then asks SePuedeEliminarOportunidad. If the oportunidad
        /// may not be deleted, the returned message is shown and false tells Eliminar to stop.
        /// </summary>
        private bool EliminarOportunidadCliente(int icodopor)
        {
            if (!contexto.operador.PermisoAccionActivado(tipoOportunidad, OperadorPermisoAccion.PermisoTipoAccion.Eliminar))
            {
                MessageBoxHelper.ShowInfo("No tienes permiso para realizar esta acción");
                return false;
            }

            var op = ServicioOportunidades.buscarOportunidad(instancia, numEmpresa, icodopor);
            if (!ServicioOportunidades.SePuedeEliminarOportunidad(instancia, numEmpresa, op, out string mensaje))
            {
                MessageBoxHelper.ShowInfo(mensaje);
                return false;
            }
            ServicioOportunidades.eliminarOportunidad(instancia, numEmpresa, icodopor);
            return true;
        }

        /// <summary>
        /// Removes only the relation between the two oportunidades; both records stay. It always
        /// reports success.
        /// </summary>
        private bool EliminarOportunidadRelacionada(int icodopor)
        {
            ServicioOportunidades.EliminarRelacionEntreOportunidades(instancia, numEmpresa, icodopor, _icodOportunidad);
            return true;
        }

        /// <summary>
        /// Moves the selected oportunidad to another client chosen in a selector, or attaches it to
        /// a chosen expediente. tipoCliente is used only when copying agenda actuaciones.
        /// </summary>
        private void TraspasarOportunidad(ServicioClientes.tipoCliente tipoCliente)
        {
            int icodopor = getIcodoporSeleccionada();
            if (icodopor <= 0 || MessageBox.Show($"¿Quieres traspasar la {ServicioOportunidades.nombreEntidad(tipoOportunidad)} seleccionada?", "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            var op = ServicioOportunidades.buscarOportunidad(instancia, numEmpresa, icodopor);
            if (op == null) return;

            string mensaje;
            // The agenda module skips this check. Elsewhere the refusal message is appended to "No
            // se pueden traspasar ... con".
            if (moduloOrigen != ModulosControl.pnAgenda && !ServicioOportunidades.SePuedeTraspasarOportunidad(instancia, numEmpresa, op, out mensaje))
            {
                MessageBoxHelper.ShowInfo($"No se pueden traspasar {ServicioOportunidades.nombreEntidad(tipoOportunidad, GeneroNumero.PLURAL_MINUSCULA)} con {mensaje}");
                return;
            }

            int nuevoCliente = -1;
            List<int[]> expselecc;
            List<ServicioClientes.tipoCliente> tipos = new List<ServicioClientes.tipoCliente>
            {
                ServicioClientes.tipoCliente.Proveedor,
                ServicioClientes.tipoCliente.Proveedor
            };
            // The selector hides the oportunidad's current client, so it cannot be moved onto
            // itself, and allows a single choice only.
            var frmsel = new frmSeleccionarFicha(contexto, frmSeleccionarFicha.tipoSeleccion.Todos){ tiposClienteAOcultar = tipos, seleccionMultiple = false, registrosAOcultar = new List<int> { op.icodcli } };
            if (frmsel.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // A client choice gives a code >= 0. Otherwise an expediente selection may be set
            // instead.
            nuevoCliente = frmsel.icodcliSeleccionado;
            if (nuevoCliente >= 0)
            {
                // The move is saved before the editor opens in traspaso mode for the same
                // icodopor.
                ServicioOportunidades.TraspasarOportunidad(instancia, numEmpresa, op, nuevoCliente);
                abrirEdicionOportunidad(icodopor, esTraspaso: true);
                if (moduloOrigen == ModulosControl.pnAgenda)
                {
                    // From the agenda, the oportunidad's actuaciones are also copied to the new
                    // client, in descending order, as a traspaso.
                    var attachs = ServicioHistorial.obtenerActuacionesPorOportunidad(instancia, numEmpresa, op.icodopor, false, Modelo.Servicios.ServicioHistorial.ServicioHistorial.Orden.Descendente);
                    var opciones = new opcionesMoverActuacion { Traspasar = true };
                    Historial.Auxiliar.MoverHistorial.CopiarActuaciones(contexto, moduloOrigen, attachs, null, tipoCliente,
                        opciones, dctoDestino: nuevoCliente, origenCliente: true, graphContext: Comun.AppContext.AppContext.GraphContext);
                }
            }
            else if (frmsel.expedientesSeleccionados != null)
            {
                // Only the first selected expediente is used. Each entry holds the expediente
                // number at [0] and the year at [1].
                expselecc = frmsel.expedientesSeleccionados;
                op.inumexp = expselecc[0][0];
                op.iyear = expselecc[0][1];
                ServicioOportunidades.ActualizarOportunidad(instancia, numEmpresa, _configuracion, op);
            }

        }


        /// <summary>
        /// Invoices the selection. A null or negative idx means block invoicing of every selected
        /// row; any other value opens one invoice for a single row.
        /// </summary>
        private void FacturarOportunidad(int? idx)
        {
            var importeError = string.Empty;
            // For example, facturarEnBloqueToolStripMenuItem_Click passes -1, so bloque is true;
            // the single-row menu item passes the row index, at least 0.
            bool bloque = (idx ?? -1) < 0;
            List<DataRow> listaDatos = new List<DataRow>();
            if (bloque)
            {
                foreach (DataGridViewRow row in gridOportunidades.SelectedRows)
                {
                    DataRow dr = ((DataRowView) row.DataBoundItem).Row;
                    listaDatos.Add(dr);
                }

                Auxiliar.FacturarOportunidadesBloque(instancia, numEmpresa, operador, _configuracion, listaDatos);
            }
            else
            {
                // Single mode always reads the first selected row; idx only chooses the mode.
                DataRow dr = ((DataRowView) (gridOportunidades.Rows[gridOportunidades.SelectedRows[0].Index].DataBoundItem)).Row;


                // Builds the invoice from the row's client and oportunidad ids. A null result
                // opens nothing.
                var factura = Auxiliar.GetFacturaFromOportunidad(instancia, numEmpresa, operador, _configuracion, (int) dr["icodcli"], (int) dr["icodopor"]);
                if (factura != null)
                {

                    var frm = frmEditarFactura.CrearFormEditarFactura(contexto, ejercicio, factura, Modelo.Servicios.ServicioFacturacion.ClaseCuenta.OFICIAL, false, false);
                    // When several fichas may be open at once, a saved invoice hides its form
                    // instead of leaving it on screen.
                    if (frm != null && GestionVentanas.PermitirAbrirMultiplesFichas)
                    {
                        frm.FacturaGuardada += (s, fac) => { frm.Visible = false; };
                    }

                    GestionVentanas.ObtenerVentanaUnica(frm);
                }
            }
        }

        #endregion

        /// <summary>
        /// Loads the tab for an expediente. The icodcli argument is not stored; the client is later
        /// derived from the expediente.
        /// </summary>
        public void CargarDatosExpediente(ContextoUsu contexto, int ejercicio, int codusu, int icodcli, int? inumexp=null, int? iyear=null, bool asociarExpediente = false)
        {
            this.contexto = contexto;
            this.ejercicio = ejercicio;
            _codusu = codusu;
            // Here _codigo takes the expediente number. A null inumexp or iyear becomes 0, which
            // makes Cliente and Expediente resolve to null.
            _codigo = inumexp ?? 0;
            _anho = iyear ?? 0;
            _asociarExpediente = asociarExpediente;
            TipoPestaña = ServicioOportunidades.TipoOrigenOportunidad.Expediente;

            Inicializar();
        }

        /// <summary>
        /// Shared loader. It stores the context and keys and then runs Inicializar. TipoPestaña is
        /// not changed here, so other loaders set it before calling this one.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, int ejercicio, int codusu, int icodcli, int? codOportunidad = null, string tipo= "")
        {
            this.contexto = contexto;
            this.ejercicio = ejercicio;
            _codigo = icodcli;
            _codusu = codusu;
            // _icodOportunidad changes only when a code is supplied, so a later call without one
            // keeps the previous principal.
            if (codOportunidad != null) _icodOportunidad = (int) codOportunidad;
            this.tipoOpor = tipo;

            Inicializar();
        }

        /// <summary>
        /// The invoice keys must be stored before CargarDatos, because Inicializar loads the table
        /// straight away.
        /// </summary>
        public void CargarDatosFactura(ContextoUsu contexto, int ejercicio, int codusu, IFactura factura)
        {
            _inumFactura = factura.inumfactura;
            _yearFactura = factura.yearfact;
            _codusuFactura = factura.codsubusu;
            // The serie is read only when the invoice is a facturas entity; for other IFactura
            // types it stays null.
            _serieFactura = (factura as Modelo.Entidades.facturas)?.serie;

            TipoPestaña = ServicioOportunidades.TipoOrigenOportunidad.FacturaProveedor;

            // Passes the current _codigo back in, so the client code from any earlier load is
            // kept.
            CargarDatos(contexto, ejercicio, codusu, _codigo);
        }

        /// <summary>
        /// anho defaults to -1, which EsFichaExpediente and the Cliente/Expediente checks treat as
        /// "no year".
        /// </summary>
        public void CargarDatosFicha(ContextoUsu contexto, int ejercicio, int codusu, int codigo, int anho = -1, ServicioOportunidades.TipoOrigenOportunidad tipo = ServicioOportunidades.TipoOrigenOportunidad.Cliente)
        {
            _anho = anho;
            this.TipoPestaña = tipo;

            CargarDatos(contexto, ejercicio, codusu, codigo);
        }

        /// <summary>
        /// True only with a positive year. It gates the weight-based honorarios formatting.
        /// </summary>
        private bool EsFichaExpediente
        {
            get { return _anho > 0; }
        }

        #endregion



        public int obtenerOportunidadSeleccionada()
        {
            return getIcodoporSeleccionada();
        }

        #region Eventos


        /// <summary>
        /// Loads the first selected row's actuaciones into the history panel, showing a wait cursor
        /// that the finally block always restores.
        /// </summary>
        private void gridOportunidades_SelectionChanged(object sender, EventArgs e)
        {
            if (gridOportunidades.SelectedRows.Count == 0 || !MostrarPanelHistorialOportunidad) return;
            
            try
            {
                this.Cursor = Cursors.WaitCursor;
                DataRow dr = ((DataRowView) gridOportunidades.SelectedRows[0].DataBoundItem).Row;
                //Id de ficha seleccionada:
                int icodopor = (int) dr["icodopor"];
                var op = (oporcli) ServicioOportunidades.buscarOportunidad(instancia, numEmpresa, icodopor);

                // When the history panel reports a change, the grid reloads and keeps the current
                // row selected.
                Action<oporcli> avisarCambioOportunidad = o =>
                {
                    CargarTabla(true, true);
                };

                pnlListaActuaciones.CargarDatosOportunidad(contexto, icodopor, avisarCambioOportunidad);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void gridOportunidades_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Modificar();
        }

        private void btnModificar_Click(object sender, EventArgs e)
        {
            Modificar();
        }

        private void btnDuplicar_Click(object sender, EventArgs e)
        {
            Duplicar();
        }

        /// <summary>
        /// The traspaso button only opens the client/potencial menu at the button's top-left
        /// corner.
        /// </summary>
        private void btnTraspasar_Click(object sender, EventArgs e)
        {
            menuTraspasarBoton.Show(btnTraspasar, 0, 0);
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            Eliminar();
        }

        /// <summary>
        /// The context menu's parent item also acts on a click, moving to a client. Its two
        /// sub-items are hidden by the designer.
        /// </summary>
        private void mnuTraspasar_Click(object sender, EventArgs e)
        {
            TraspasarOportunidad(ServicioClientes.tipoCliente.Cliente);
        }

        private void aUnClienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TraspasarOportunidad(ServicioClientes.tipoCliente.Cliente);

        }

        private void aUnPotencialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TraspasarOportunidad(ServicioClientes.tipoCliente.Potencial);
        }

        /// <summary>
        /// The invoice button only opens the block, single and percentage choices.
        /// </summary>
        private void btnFacturar_Click(object sender, EventArgs e)
        {
            mnuFacturarBoton.Show(btnFacturar, 0, 0);
        }

        /// <summary>
        /// Passes whether tareas are billed by units, so the partial billing form works by units or
        /// by percentage.
        /// </summary>
        private void btnFacturarParcial_Click(object sender, EventArgs e)
        {
            FacturaTareaPorPorcentajes(_configuracion.bFacturarTareaPorUnidades);
        }

        private void btnAltas_Click(object sender, EventArgs e)
        {
            Altas();
        }

        private void btnMaximizar_Click(object sender, EventArgs e)
        {
            MaximizarVentana();
        }

        /// <summary>
        /// Nothing happens without a selection. Otherwise the first selected row's index picks
        /// single-row invoicing.
        /// </summary>
        private void facturarSeleccionadaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gridOportunidades.SelectedRows.Count > 0)
                FacturarOportunidad(gridOportunidades.SelectedRows[0].Index);
        }

        private void facturarEnBloqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FacturarOportunidad(-1);
        }
        #endregion

        #region Vistas 

        /// <summary>
        /// Reads the saved view mode, defaulting to SeleccionSimple, and applies it.
        /// </summary>
        public void CargarTipoVista()
        {
            var tipoVista = Modelo.Configuracion.Registro.leerClave<TipoVistaOportunidad>(CLAVE_REGISTRO, CLAVE_TIPOVISTA, TipoVistaOportunidad.SeleccionSimple);
            AjustarTipoVista(tipoVista);
        }


        /// <summary>
        /// The three grid view modes that are saved in the registry.
        /// </summary>
        public enum TipoVistaOportunidad
        {
            SeleccionSimple,
            SeleccionMultiple,
            ListadoPestañas
        }

        /// <summary>
        /// Applies a view mode: it sets the selection mode, notifies the host, highlights the
        /// active PictureBox and saves the mode.
        /// </summary>
        private void AjustarTipoVista(TipoVistaOportunidad tipoVista)
        {
            // The multiple-selection mode is refused while its button is hidden. Nothing changes
            // and nothing is saved.
            if (tipoVista == TipoVistaOportunidad.SeleccionMultiple)
            {
                if(!btnSleccionMultiple.Visible)
                    return;
            }

            _tipoVista = tipoVista;
            _SeleccionMultiple = tipoVista == TipoVistaOportunidad.SeleccionMultiple;

            // The grid switches between multiple and simple selection; both list views use simple
            // selection.
            gridOportunidades.GestionarSeleccionMultiple(tipoVista == TipoVistaOportunidad.SeleccionMultiple ? GarraNix.ETipoSeleccion.Multiple : GarraNix.ETipoSeleccion.Simple);

            switch (tipoVista)
            {
                case TipoVistaOportunidad.SeleccionSimple:
                    mostrarPanelPie?.Invoke(this, false);
                    seleccionMultiple?.Invoke(this, true);

                    break;
                case TipoVistaOportunidad.SeleccionMultiple:
                    mostrarPanelPie?.Invoke(this, false);
                    seleccionMultiple?.Invoke(this, false);
                    break;
                case TipoVistaOportunidad.ListadoPestañas:
                    mostrarPanelPie?.Invoke(this, true);
                    seleccionMultiple?.Invoke(this, true);

                    break;
            }

            // The active view's PictureBox gets its green image; the other two get their plain
            // images.
            btnSleccionMultiple.Image = _tipoVista == TipoVistaOportunidad.SeleccionMultiple ? Resources.vista_checks_verde : Resources.vista_checks;
            btnVistaListado.Image =   _tipoVista == TipoVistaOportunidad.SeleccionSimple ? Resources.vista_rejilla_verde : Resources.vista_rejilla;
            btnVistaPestañaListado.Image = _tipoVista == TipoVistaOportunidad.ListadoPestañas ? Resources.vista_rejilla_pestañas_verde : Resources.vista_rejilla_pestañas;

            // Saved as the enum's integer, which CargarTipoVista reads back through leerClave.
            Modelo.Configuracion.Registro.modificarClave(CLAVE_REGISTRO, CLAVE_TIPOVISTA, (int)tipoVista);
        }


        #endregion


        /// <summary>
        /// Configura la visibilidad de los botones y opciones del contexto para la  CRM (Oportunidades y Tareas)
        /// </summary>
        private void OpcionesVisualizacion()
        {

            // Only plain tareas, excluding recobro tasks, get the Gantt button.
            if (tipoOportunidad == ServicioOportunidades.TipoOportunidad.Tareas && !esTareaRecobro)
            {
                btnVistaGantt.Visible = true;
                btnVistaGantt.Image = Resources.vista_gantt;
                
            }

            
            // Recomputes the button panel layout for image-only buttons at the current width.
            Disenho.AjustarPanelBotones(Disenho.EstiloBotones.SoloImagen, pnlBotones, pnlBotonesGridImagen, pnlBotonesGridImagen.Width);
            // The facturar context item and its separator appear only for oportunidades.
            mnuFacturar.Visible = separadorFacturar.Visible = tipoOportunidad == ServicioOportunidades.TipoOportunidad.Oportunidades;
            // Percentage billing needs both the config flag and the operator's issued-invoice
            // permission.
            facturarPorPorcentajeToolStripMenuItem.Visible = _configuracion.bfacturaroporporcen && operador.FactPerEmitida;
            // The Buscar menu tick mirrors whether the filter panel is showing.
            mnuBuscar.Checked = pnlFiltros.Visible;

            // Context menu texts take the type's description, for example "Alta " followed by it.
            string ncTipoOportunidad = tipoOportunidad.ToDescription();
            mnuAlta.Text = $"Alta {ncTipoOportunidad}";
            mnuBaja.Text = $"Baja {ncTipoOportunidad}";
            mnuModificar.Text = $"Modificar {ncTipoOportunidad}";

            // The partial billing button is only switched on here; this method never hides it.
            if (tipoOportunidad == ServicioOportunidades.TipoOportunidad.Tareas && (_configuracion.bEnviarPresupuestoATarea || _configuracion.bFacturarTareaPorUnidades))
                btnFacturarParcial.Visible = true;
        }


        #region Panel de Filtros

        /// <summary>
        /// Builds the text and date filter lists for the current type. It detaches the
        /// FiltroCambiado handler first and attaches it again at the end.
        /// </summary>
        public void InicializarFiltros()
        {
            // Removing before adding keeps exactly one subscription however many times this method
            // runs.
            pnlFiltro.FiltroCambiado -= pnlFiltro_FiltroCambiado;

            var opFiltro = new OpcionesGuardarRegistro { GuardarTextoBusqueda = false, GuardarFiltroPrincipalPorComboBox=false };


            // Text search always covers descripción, estado and usuario. Tipo is left out for
            // Recobros, and Etapa is added only for Tareas and Recobros.
            var listaFieldBuscar = new List<FiltroDataTable>();
            listaFieldBuscar.Add(new FiltroDataTable("Descripción", "oportunidad"));
            if(tipoOportunidad!=ServicioOportunidades.TipoOportunidad.Recobros)
            listaFieldBuscar.Add(new FiltroDataTable("Tipo", "tipo"));
            listaFieldBuscar.Add(new FiltroDataTable("Estado", "estado"));
            listaFieldBuscar.Add(new FiltroDataTable(EtiquetasIni.GetInstance(instancia).cliUsuario, "susuario"));
            if (tipoOportunidad == ServicioOportunidades.TipoOportunidad.Tareas || tipoOportunidad == ServicioOportunidades.TipoOportunidad.Recobros)
            listaFieldBuscar.Add(new FiltroDataTable("Etapa", "etapa"));
            if (tipoOportunidad == ServicioOportunidades.TipoOportunidad.Recobros)
            {
                listaFieldBuscar.Add(new FiltroDataTable("Deudor", "nombreCliente"));
                listaFieldBuscar.Add(new FiltroDataTable("Cliente", "nombreClienteRelacionado"));
                listaFieldBuscar.Add(new FiltroDataTable("Expediente", "descipcionexp"));
                // The recobro number is searched as a number filter rather than as text.
                listaFieldBuscar.Add(new FiltroDataTable("Número", "numopor",ServicioComun.TipoFiltroRapido.Numero));
            }

            pnlFiltro.FiltrosBuscar = listaFieldBuscar;

            // Colour filtering uses the icbLabel column.
            pnlFiltro.pnlFiltroColor.NombreFiltroColor = "icbLabel";

            // Each type offers its own date columns. Proveedores reuse the configurable labels
            // from ObtenerEtiqueta.
            if (tipoOportunidad == ServicioOportunidades.TipoOportunidad.Proveedores)
            {
                
                pnlFiltro.FiltrosFecha = new List<FiltroDataTable>
                {
                    
                    new FiltroDataTable(ObtenerEtiqueta("dfecha", "Fecha"), "dfecha"),
                    new FiltroDataTable(ObtenerEtiqueta("FechaCierre", "Fecha Recepción"), "fechacierre"),
                    new FiltroDataTable(ObtenerEtiqueta("fechafinprev", "Fecha Prevista Recepción"), "fechafinprev")

                };
            }
            else if (tipoOportunidad == ServicioOportunidades.TipoOportunidad.Recobros)
            {
                pnlFiltro.FiltrosFecha = new List<FiltroDataTable>
                {
                    new FiltroDataTable("Fecha Alta", "dfecha"),
                     new FiltroDataTable("Fecha Seguimiento", "fechaseguimiento"),
                    new FiltroDataTable("Fecha Cierre", "fechacierre")
                };
            }
            else
            {
                // The first date label depends on esOpor, which only the EsOportunidad getter
                // updates.
                string labelFechaOportunidades = esOpor ? "Fecha Oportunidad" : "Fecha Tarea";
                
                pnlFiltro.FiltrosFecha = new List<FiltroDataTable>
                {

                    
                    new FiltroDataTable(labelFechaOportunidades,"dfecha"),
                    new FiltroDataTable("Fecha Cierre", "fechacierre"),
                    new FiltroDataTable("Fecha Creación", "fechacreacion"),                    
                    new FiltroDataTable("Fecha Fin Prevista", "fechafinprev"),
                    new FiltroDataTable("Fecha Inicio Prevista", "fechainiprev"),                    
                    new FiltroDataTable("Fecha Próxima Actuación", "fechaproximaactuacion"),
                    new FiltroDataTable("Fecha Seguimiento", "fechaseguimiento")
                };

            }


            pnlFiltro.FiltroCambiado += pnlFiltro_FiltroCambiado;

            pnlFiltro.pnlFiltroColor.NombreFiltroColor = "icbLabel";
        }




        /// <summary>
        /// Built fresh on each read. Recobros and Presupuestos get an OR filter whose only
        /// condition is Etapa equal to "Presupuesto"; every other tab gets null.
        /// </summary>
        private SqlFilter FiltroEstatico
        {
            get
            {
                SqlFilter f = null;
                switch (TipoPestaña)
                {
                    case ServicioOportunidades.TipoOrigenOportunidad.Recobros:
                    case ServicioOportunidades.TipoOrigenOportunidad.Presupuestos:
                        f = new SqlFilter(OperadorLogico.OR);
                        f.Add("Etapa", TipoComparacion.EQ, "Presupuesto", DbType.String);
                        break;
                }
                return f;
            }
        }

        #endregion

        #region Filtrado
        /// <summary>
        /// Solo filtra si se ha realizado una carga previa de la tabla en memoría.
        /// </summary>
        private void FiltrarTabla()
        {
            // With no table or no rows there is nothing to filter, so the current view is left as
            // it is.
            if (tabla == null || tabla.Rows.Count == 0) return;
            // The filter is applied to the DefaultView, which the grid shows when bound directly
            // to tabla. No database query is repeated.
            tabla.DefaultView.RowFilter = pnlFiltro.FiltroSeleccionado;
        }

        /// <summary>
        /// Opens the partial billing dialog for the owning record and reloads the table after OK.
        /// </summary>
        void FacturaTareaPorPorcentajes(bool esUnidades)
        {
            using (var frm = new Formularios.FacturarOporcliParcial(instancia, numEmpresa, operador, _configuracion, _codigo, _anho, _codusu, esUnidades))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                    CargarTabla(true);
            }
        }

        #endregion

        #region Pendiente de Migrar 

        /// <summary>
        /// Creates a new oportunidad or a relation, depending on the source tab. The reload below
        /// runs only when the chosen helper returns true.
        /// </summary>
        public void Altas()
        {
            switch (TipoPestaña)
            {
                case ServicioOportunidades.TipoOrigenOportunidad.Cliente:
                case ServicioOportunidades.TipoOrigenOportunidad.Recobros:
                case ServicioOportunidades.TipoOrigenOportunidad.Presupuestos:
                case ServicioOportunidades.TipoOrigenOportunidad.Expediente:
                    if (!AltaOportunidadFicha()) return;
                    break;
                case ServicioOportunidades.TipoOrigenOportunidad.OportunidadesRelacionadas:
                    if (!AltaOportunidadRelacionada()) return;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            // Keeps the selection on icodoporSel, which AltaOportunidadRelacionada has set to the
            // newly linked oportunidad.
            CargarTabla(true, mantenerFilaSeleccionada: true, asociarExp: _asociarExpediente);
        }

        /// <summary>
        /// Opens the full list of this client's oportunidades in its own window. Both checks below
        /// need a resolvable client.
        /// </summary>
        public void MaximizarVentana()
        {
            // An expediente with no main client gives a specific message before the general
            // no-client one.
            if ((TipoPestaña == ServicioOportunidades.TipoOrigenOportunidad.Expediente || TipoPestaña == ServicioOportunidades.TipoOrigenOportunidad.Presupuestos) && Cliente == null)
            {
                MessageBoxHelper.ShowInfo(
                    $"No se puede maximizar el panel de la {tipoOportunidad.ToDescription().ToLower()}. El expediente debe tener un cliente principal asociado.");
                return;
            }

            if (ICodCli == null)
            {
                MessageBoxHelper.ShowInfo(
                    $"No se puede maximizar el panel de la {tipoOportunidad.ToDescription().ToLower()}. No hay un cliente asociado.");
                return;
            }

            // ICodCli.Value is safe here because the null case returned above.
            var frm = new Formularios.frmListaOportunidades(contexto, ICodCli.Value, true, tipoOportunidad, _codigo, _anho, TipoPestaña);
            GestionVentanas.AbrirVentanaUnica(frm);

        }

        /// <summary>
        /// Opens the creation form. Both branches return false, so Altas returns before its own
        /// CargarTabla call on this path; the table is refreshed by the OportunidadGuardada handler
        /// instead.
        /// </summary>
        private bool AltaOportunidadFicha()
        {
            bool retorno;
            if ((TipoPestaña == ServicioOportunidades.TipoOrigenOportunidad.Expediente || TipoPestaña == ServicioOportunidades.TipoOrigenOportunidad.Presupuestos) && Cliente == null)
            {
                MessageBoxHelper.ShowInfo(
                    $"No se puede crear la {tipoOportunidad.ToDescription().ToLower()}. El expediente debe tener un cliente principal asociado.");
                retorno = false;
            }
            else
            {
                int? icodcli = ICodCli;
                int? icodcliRelacionado = null;
                // A provider oportunidad needs a provider as its client. It is taken from the tab
                // when that client already is one, or chosen in a selector.
                if (tipoOportunidad == ServicioOportunidades.TipoOportunidad.Proveedores)
                {
                    // Provider oportunidades can be created only from Expediente or Cliente tabs;
                    // any other source throws.
                    if (TipoPestaña != ServicioOportunidades.TipoOrigenOportunidad.Expediente && TipoPestaña != ServicioOportunidades.TipoOrigenOportunidad.Cliente)
                        throw new Exception("Funcionalidad no implementada.");

                    // From an expediente, or from a client that is not a provider, a provider must
                    // be picked.
                    if (TipoPestaña == ServicioOportunidades.TipoOrigenOportunidad.Expediente || Cliente?.tipobd != Convert.ToInt32(ServicioClientes.tipoCliente.Proveedor))
                    {
                        //si no tengo un objeto cliente seleccionado mostrar un popUp para elegir un proveedor
                        //llamada al frm seleccionar ficha cliente seleccion simple de proveedores
                        using (frmSeleccionarFicha frm = new frmSeleccionarFicha(contexto, ServicioClientes.tipoCliente.Proveedor, false))
                        {
                            // Cancelling the selector, or choosing a code <= 0, abandons the alta.
                            if (frm.ShowDialog(this) == DialogResult.OK && frm.icodcliSeleccionado > 0)
                                icodcli = frm.icodcliSeleccionado;
                            else
                                return false;
                        }

                        // From a client tab the original client is kept as the related one, while
                        // the chosen provider becomes the owner.
                        if (TipoPestaña != ServicioOportunidades.TipoOrigenOportunidad.Expediente) icodcliRelacionado = ICodCli;
                    }
                }

                // The counters are reloaded right before the form is created.
                contexto.RecargarContadores();
                // With no client the form receives -1 as icodcli.
                var form = frmEditarOportunidad.CrearFormAltaOportunidad(contexto, ejercicio, icodcli ?? -1, false, _codusu, tipoOportunidad, TipoPestaña, _codigo, _anho, icodcliRelacionado: icodcliRelacionado, tipo: tipoOpor);
                if (form != null)
                {
                    // After a save the form is hidden, the new id is stored and the table reloads
                    // with that row selected.
                    form.OportunidadGuardada += (e, o) =>
                    {
                       form.Visible = false;
                        icodoporSel = form.Oportunidad.icodopor;
                        CargarTabla(true, mantenerFilaSeleccionada: true, asociarExp: _asociarExpediente);
                    };

                    
                }

                GestionVentanas.AbrirVentanaUnica(form);
                
                retorno = false;
            }

            return retorno;
        }

        /// <summary>
        /// Links an existing oportunidad or tarea to the principal one. The dialog title follows
        /// the type.
        /// </summary>
        private bool AltaOportunidadRelacionada()
        {
            //mostrariamos un popup con las oportunidades o TAreas que podremos asociar a esta.
            var formSel = new Formularios.frmSeleccionarOportunidad(contexto, _codigo) {TipoOportunidad = tipoOportunidad};
            formSel.Text = tipoOportunidad == ServicioOportunidades.TipoOportunidad.Oportunidades ? "Seleccionar Oportunidad" : "Seleccionar Tarea";
            if (formSel.ShowDialog() != DialogResult.OK) return false;

            var icodoporNuevo = formSel.IcodOpor;
            // Linking the principal to itself is refused without saving anything.
            if (icodoporNuevo == _icodOportunidad) return false;
            oporcliRelOporcli opoRel = new oporcliRelOporcli { idOporcliPrincipal = _icodOportunidad, idOporcliRelacionado = icodoporNuevo };
            ServicioOportunidades.CrearOporclireloporcli(instancia, numEmpresa, opoRel);
            // Altas reloads with reselection, so the linked oportunidad ends up selected.
            icodoporSel = icodoporNuevo;
            return true;
        }


        #region metodos de la toolbar

        /// <summary>
        /// Creates a quick actuación. The row is passed only when exactly one is selected;
        /// otherwise null is passed. The table then reloads, keeping the selection.
        /// </summary>
        public void crearActuacionRapida()
        {
            DataRow dr = null;
            if (gridOportunidades.SelectedRows.Count == 1)
                dr = ((DataRowView) gridOportunidades.SelectedRows[0].DataBoundItem).Row;

            AuxActuaciones.CrearActuacionRapida(this, dr, numEmpresa);
            CargarTabla(true, true);
        }

        public void crearActuacionCompleta()
        {
            var dt = (DataTable) gridOportunidades.DataSource;
            var tabla = dt.DefaultView.ToTable();

            DataRow dr = null;
            // A full actuación needs a selected row; the first one is used.
            if (gridOportunidades.SelectedRows.Count == 0)
                return;
            dr = ((DataRowView) gridOportunidades.SelectedRows[0].DataBoundItem).Row;

            AuxActuaciones.CrearActuacion(this, dr);
            foreach (DataGridViewRow row in gridOportunidades.SelectedRows)
            {
                if (actuacionCreada != null)
                {
                    CargarTabla(true);
                }
            }
        }

        /// <summary>
        /// Shows the attachments of the selected oportunidad and its client. With no selection the
        /// id passed is -1, and with no client it is 0.
        /// </summary>
        public void mostrarAdjuntos()
        {
            DataRow dr = null;
            if (gridOportunidades.SelectedRows.Count == 1)
                dr = ((DataRowView) gridOportunidades.SelectedRows[0].DataBoundItem).Row;

            var iopor = getIcodoporSeleccionada();
            int icli = Convert.ToInt32(ICodCli);

            var mostradjuntos = new frmMostrarAdjuntos(true);
            mostradjuntos.CargarDatosOportunidades(contexto, iopor, icli);
            if (mostradjuntos != null)
            {
                mostradjuntos.ShowDialog(this);
            }
        }


        #region funciones auxiliares
        /// <summary>
        /// Reads one field from the i-th selected row. It returns null when nothing is selected,
        /// when the column is missing, or when the value is DBNull.
        /// </summary>
        public object ObtenerCampoSeleccionGrid(string campo, int i = 0)
        {
            if (gridOportunidades.SelectedRows == null || gridOportunidades.SelectedRows.Count < 1) return null;
            DataRow dr = ((DataRowView) gridOportunidades.SelectedRows[i].DataBoundItem).Row;

            if (dr.Table.Columns.Contains(campo))
            {
                if (Convert.IsDBNull(dr[campo])) return null;
                return dr[campo];
            }

            return null;
        }
        #endregion

        #region imprimirWord

        /// <summary>
        /// Prints, or turns into PDF, the selected oportunidades through a Word template, on a
        /// progress form that runs dw_Imprimir.
        /// </summary>
        public void imprimirWord(bool pdf, WordHelper.accionImprimir accion = WordHelper.accionImprimir.imprimir)
        {
            var vsOrigenTImpresion = EnviarDatos.origenTipoImpresion.Ninguno;
            if (gridOportunidades.SelectedRows.Count == 0) return;

            DataRow dr = ((DataRowView)gridOportunidades.SelectedRows[0].DataBoundItem).Row;

            Modelo.Plantillas.tipoPlantilla tipoPlantilla = Modelo.Plantillas.tipoPlantilla.Cliente;
            int idPlantilla = -1;
            string fichero = "";

            var tipoPlantillaPredef = Modelo.Plantillas.tipoPlantillaPredef.Oportunidades;
            // A predefined template for oportunidades is used directly. Without one, the user
            // picks a template and may cancel.
            var plantillaExp = Comun.PlantillasWord.Auxiliar.AuxPlantillaPredef.imprimirConPlantillaPredefinida(instancia, numEmpresa, tipoPlantillaPredef);

            if (plantillaExp != null)
            {
                idPlantilla = plantillaExp.id;
                fichero = plantillaExp.plantilla;
            }
            else
            {
                var oppPlantillasWord = new PantillasWord.frmSelecPlantilla(instancia, numEmpresa, new[] { tipoPlantilla.ToString() }, predef: tipoPlantillaPredef);
                if (oppPlantillasWord.ShowDialog() != DialogResult.OK) return;
                idPlantilla = oppPlantillasWord.SelectedId();
                fichero = oppPlantillasWord.SelectedFile();
            }
            

            // No template id means nothing to print.
            if (idPlantilla == -1) return;

            var progress = new ProgressForm("Imprimiendo plantilla...");

            progress.DoWork += new ProgressForm.DoWorkEventHandler(dw_Imprimir);
            // The argument order is the one dw_Imprimir unpacks: preview flag, template id,
            // template type, file, pdf flag, origin and action. Here the preview flag is always
            // false.
            progress.Argument = new object[] { false, idPlantilla, tipoPlantilla, fichero, pdf, vsOrigenTImpresion, accion };
            progress.ShowDialog();
        }

        /// <summary>
        /// Prints one document per selected row and collects the resulting files.
        /// </summary>
        public void dw_Imprimir(ProgressForm sender, DoWorkEventArgs e)
        {
            int? icodcli = null;
            int? icodopor = null;
            DateTime? fecha = null;
            int? linea = null;

            object[] parametros = (object[])e.Argument;

            bool previsualizar = (bool)parametros[0];
            int idPlantilla = (int)parametros[1];
            var tipoPlantilla = (Modelo.Plantillas.tipoPlantilla)parametros[2];
            var plantilla = (string)parametros[3];
            var convertToPdf = (bool)parametros[4];
            var origenTipoImpresion = (EnviarDatos.origenTipoImpresion)parametros[5];
            var accion = (WordHelper.accionImprimir)parametros[6];
            var files = new List<string>();

            // The index i walks the selected rows through ObtenerCampoSeleccionGrid.
            for (int i = 0; i < gridOportunidades.SelectedRows.Count; i++)
            {
                icodcli = (int?)this.ObtenerCampoSeleccionGrid("icodcli", i);
                icodopor = (int?)this.ObtenerCampoSeleccionGrid("icodopor", i);
                fecha = (DateTime?)this.ObtenerCampoSeleccionGrid("dfecha", i);
                linea = (int?)this.ObtenerCampoSeleccionGrid("linea", i);

                // Rows missing any of the client, oportunidad, date or line values are skipped.
                if ((icodcli != null) && (icodopor != null) && (fecha != null) && (linea != null))
                {

                    Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto tipoadjunto;


                    // Bulletin printing stores the file as a bulletin attachment; every other
                    // origin stores it as an oportunidad attachment.
                    if (origenTipoImpresion == EnviarDatos.origenTipoImpresion.ImpBoletin)
                        tipoadjunto = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.BoletinOportunidad;
                    else
                        tipoadjunto = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Oportunidades;


                    // For bulletins the document is always produced for download, as if PDF had
                    // been requested.
                    var descarga = origenTipoImpresion == EnviarDatos.origenTipoImpresion.ImpBoletin;
                    var file = Comun.PlantillasWord.Auxiliar.WordHelper.imprimirPlantilla(contexto, plantilla, idPlantilla, Modelo.Plantillas.tipoPlantilla.Oportunidades, (int) icodcli,
                        icodopor.Value, tipoadjunto, null, fecha, Convert.ToInt32(linea), "",
                        (descarga) || convertToPdf, null, previsualizar, accion);
                    files.Add(file);
                }
            }
            // Merging happens only in preview mode with at least two files.
            if (previsualizar && files.Count > 1)
                Comun.PlantillasWord.Auxiliar.WordHelper.MergeDocumentosPlantillas(files,convertToPdf, true);


        }


        #endregion

        #region otros metodos de la toolbar

        /// <summary>
        /// Exports the grid as it stands to Excel.
        /// </summary>
        public void excel()
        {
            DocManager.Auxiliar.ExportarExcelRejilla(this.gridOportunidades);
        }

        /// <summary>
        /// Opens the client's actuación list; with no client the code passed is 0.
        /// </summary>
        public void abrirHistorial()
        {
            var icli = Convert.ToInt32(this.ICodCli);
            var historial = frmListaActuaciones.CrearFormularioListaSegcli(contexto, icli, true);
            if (historial == null) return;
            GestionVentanas.AbrirVentanaUnica(historial);
        }

        public void abrirDocManager()
        {
            var icli = Convert.ToInt32(this.ICodCli);
            var attDocMan = new EnviarDatos.ParametrosDocManager();
            attDocMan.NumEmpresa = numEmpresa;
            attDocMan.Inumexp = icli;
            EnviarDatos.AbrirDocManager(operador, attDocMan);
        }

        /// <summary>
        /// A missing client gives 0, which still passes the &gt;= 0 check.
        /// </summary>
        public void abrirEconomico()
        {
            var icli = Convert.ToInt32(this.ICodCli);
            if (icli >= 0)
                EnviarDatos.irACuentas(this.operador, icli, numEmpresa);
        }

        /// <summary>
        /// Recolours the selected oportunidades in one batch through the bulk-change dialog, then
        /// reloads after OK.
        /// </summary>
        public void asignarColor()
        {
            int icli = Convert.ToInt32(this.ICodCli);
            DataTable dt=  global::Controles.AuxGrids.FiltrarDatosPorSeleccion(this.gridOportunidades);

            using (var f = new frmCambiarValorBloque(instancia, numEmpresa, FactoriaCambioBloque.TablaDepuracion.Oportunidades, FactoriaCambioBloque.TipoCambio.Color, dt.DefaultView, ModulosControl.Cliente))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    CargarTabla(true);
                }
            }
        }

        /// <summary>
        /// Permanently switches this tab's tipoOportunidad before the alta. The columns are not
        /// rebuilt, because rejillaInicializada is already set.
        /// </summary>
        public void altaTarea()
        {
            tipoOportunidad = ServicioOportunidades.TipoOportunidad.Tareas;
            AltaOportunidadFicha();
        }

        /// <summary>
        /// The same switch as altaTarea, this time to Oportunidades.
        /// </summary>
        public void altaOportunidad()
        {
            tipoOportunidad = ServicioOportunidades.TipoOportunidad.Oportunidades;
            AltaOportunidadFicha();
        }

        /// <summary>
        /// Links the client to a chosen expediente and reloads this tab as that expediente's tab,
        /// with asociarExpediente set.
        /// </summary>
        public void altaExpediente()
        {
            int icli = Convert.ToInt32(this.ICodCli);
            int icodopor = getIcodoporSeleccionada();
            oporcli oport = ServicioOportunidades.buscarOportunidad(this.instancia, this.numEmpresa, icodopor);
            if (oport == null) return;

            var frmSel = new frmSeleccionarFicha(this.contexto, this.esCargaDatosExternos) { seleccionMultiple = false, registrosAOcultar = new List<int> { oport.icodcli } };
            if (frmSel.ShowDialog() == DialogResult.OK)
            {
                var inumexp = frmSel.inumexpSeleccionado;
                var iyear = frmSel.iyearSeleccionado;
                // The caches are dropped so Cliente, Expediente and the table are looked up again
                // for the new expediente.
                _cliente = null;
                _expediente = null;
                _expedienteResumen = null;
                tabla = null;
                // The tab is reloaded before the client is added to the expediente.
                this.CargarDatosExpediente(contexto, ejercicio, _codusu, icli, inumexp, iyear, true);
                ServicioExpedientes.anhadirClienteAExpediente(instancia, numEmpresa, inumexp, iyear, icli);
            }
        }

        /// <summary>
        /// Opens the selected row in the edit form as a tarea, and reloads keeping the row selected
        /// after a save.
        /// </summary>
        public void copiarTarea()
        {
            int icli = Convert.ToInt32(this.ICodCli);
            int icodopor = getIcodoporSeleccionada();

            var form = frmEditarOportunidad.CrearFormEditarOportunidad(contexto, ejercicio, icodopor, false, ServicioOportunidades.TipoOportunidad.Tareas, TipoPestaña);
            if (form != null)
            {
                form.OportunidadGuardada += (e, s) =>
                {
                    icodoporSel = icodopor;
                    CargarTabla(true, true);
                };
            }

            GestionVentanas.AbrirVentanaUnica(form);
        }

        /// <summary>
        /// Opens the traspaso menu at a fixed offset from the button, for toolbar callers.
        /// </summary>
        public void traspasar()
        {
            menuTraspasarBoton.Show(btnTraspasar, 1300, 500);
        }

        /// <summary>
        /// Same as traspasar, for the invoice menu.
        /// </summary>
        public void facturar()
        {
            mnuFacturarBoton.Show(btnFacturar, 1300, 510);
        }

        /// <summary>
        /// Starts a new email for the client, linked to the selected oportunidad; with no selection
        /// the oportunidad id is -1.
        /// </summary>
        public void correoNuevo()
        {
            int icli = Convert.ToInt32(this.ICodCli);
            int icodopor = getIcodoporSeleccionada();
            // Uses the Cliente property; without a resolvable client the address is left empty.
            EnviarDatos.EnviarCorreo(numEmpresa, operador, icli, -1, -1, Cliente?.email ?? "", "", "", icodopor);
        }

        /// <summary>
        /// Asks for a mail template in node nodo and sends it, filled with data keyed to this
        /// client and oportunidad.
        /// </summary>
        public void correoPlantilla(string nodo)
        {
            int icli = Convert.ToInt32(this.ICodCli);
            int codPlantilla = -1;

            using (var frmPlantillas = new frmPlantillasCorreo(instancia, numEmpresa, operador, nodo, _configuracion, false, false))
            {
                frmPlantillas.Seleccionar = true;
                if (frmPlantillas.ShowDialog(this) == DialogResult.OK)
                    codPlantilla = frmPlantillas.Plantilla.Id;
            }

            // Cancelling the template dialog leaves codPlantilla at -1, so no mail is sent.
            if (codPlantilla == -1)
                return;

            #region proceso envio correo
            // Template placeholders are resolved from these entity keys.
            Dictionary<Modelo.Correo.AuxiliarCorreo.EntidadPlantilla, KeyManager.Key> claves = ObtenerClavesPlantilla();


            var datosItemCorreo = new EnvioDatosItemCorreo(numEmpresa, icli, claves) { IdPlantilla = codPlantilla };
            var datos = new EnvioDatosCorreo(operador, "Valoraciones", datosItemCorreo);
            EnviarDatos.EnviarCorreoPlantillaCorreo(operador, datos);

            #endregion



        }

        /// <summary>
        /// Maps four template entities to keys: the oportunidad by icodopor, and the client, its
        /// profile values and its summary, all by the client code.
        /// </summary>
        private Dictionary<Modelo.Correo.AuxiliarCorreo.EntidadPlantilla, KeyManager.Key> ObtenerClavesPlantilla()
        {
            int icli = Convert.ToInt32(this.ICodCli);
            int icodopor = getIcodoporSeleccionada();
            Dictionary<Modelo.Correo.AuxiliarCorreo.EntidadPlantilla, KeyManager.Key> claves = new Dictionary<Modelo.Correo.AuxiliarCorreo.EntidadPlantilla, KeyManager.Key>()
            {
                { Modelo.Correo.AuxiliarCorreo.EntidadPlantilla.Oportunidades, new KeyManager.Key<oporcli>(icodopor).ConvertToKey() },
                { Modelo.Correo.AuxiliarCorreo.EntidadPlantilla.FichaCliente, new KeyManager.Key<clientes>(icli).ConvertToKey() },
                { Modelo.Correo.AuxiliarCorreo.EntidadPlantilla.ValoresPerfil, new KeyManager.Key<cliValoresPerfil>(icli).ConvertToKey() },
                { Modelo.Correo.AuxiliarCorreo.EntidadPlantilla.IndicadoresCli, new KeyManager.Key<clientesresumen>(icli).ConvertToKey() }
            };

            return claves;
        }

        /// <summary>
        /// Sends to the current client; with none the code is 0.
        /// </summary>
        public void whatsapp()
        {
            int icli = Convert.ToInt32(this.ICodCli);

            WhatsApp.WhatsApp.EnviarWhatsApp(instancia, numEmpresa, icli);
        }

        /// <summary>
        /// Delegates to the history panel and marks the mail as internal.
        /// </summary>
        public void mensajeInterno()
        {
            pnlListaActuaciones.EnviarCorreo(interno: true);
        }
        /// <summary>
        /// Needs at least one selected row and uses the first.
        /// </summary>
        public void enviarSms()
        {
            DataRow dr = null;
            dr = ((DataRowView)gridOportunidades.SelectedRows[0].DataBoundItem).Row;
            AuxActuaciones.EnviarSMS(dr);
        }

        private IActuacion actuacionCreada;
        #endregion

        #endregion

        /// <summary>
        /// Every resize recomputes the button panel layout, since it depends on the available
        /// height.
        /// </summary>
        private void pnlPestañaOportunidades_Resize(object sender, EventArgs e)
        {
            Disenho.AjustarPanelBotones(Disenho.EstiloBotones.SoloImagen, pnlBotones, pnlBotonesGridImagen, pnlBotonesGridImagen.Width);
        }

        /// <summary>
        /// Any change in the filter panel re-applies the row filter to the loaded table.
        /// </summary>
        private void pnlFiltro_FiltroCambiado(object sender, FiltroEventArgs args)
        {
            FiltrarTabla();
        }

        /// <summary>
        /// Toggles the filter panel, keeps the Buscar tick in step, lays the buttons out again and
        /// re-applies the filter.
        /// </summary>
        private void btnFiltrar_Click(object sender, EventArgs e)
        {
            pnlFiltros.Visible = !pnlFiltros.Visible;
            mnuBuscar.Checked = pnlFiltros.Visible;

            Disenho.AjustarPanelBotones(Disenho.EstiloBotones.SoloImagen, pnlBotones, pnlBotonesGridImagen, pnlBotonesGridImagen.Width);
            FiltrarTabla();
        }


        /// <summary>
        /// A right click opens the context menu at the cursor. The row-dependent items are enabled
        /// only when something is selected.
        /// </summary>
        private void gridOportunidades_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                bool haySeleccion = gridOportunidades.SelectedRows.Count > 0;
                // Alta and Buscar stay enabled, because neither needs a selected row.
                mnuBaja.Enabled = mnuModificar.Enabled = mnuDuplicar.Enabled = mnuTraspasar.Enabled = mnuFacturar.Enabled = haySeleccion;
                menuContextual.Show(Cursor.Position);
            }
            else
            {
                clickGridOpor?.Invoke(this);
            }
        }


        /// <summary>
        /// Tipo string passed to CargarDatos. It narrows the Cliente load, extends the grid
        /// registry key of dynamic tabs and identifies recobro tasks.
        /// </summary>
        private string tipoOpor;


        /// <summary>
        /// Computes each task's share of the expediente's total honorarios while the cell is being
        /// drawn.
        /// </summary>
        private void gridOportunidades_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            int totalPeso = 100;
            // This needs the weight setting on, a tareas list, and an expediente tab with a
            // positive year.
            if (_configuracion.bMostrarPesoTarea && tipoOportunidad == ServicioOportunidades.TipoOportunidad.Tareas && EsFichaExpediente)
            {
                switch (gridOportunidades.Columns[e.ColumnIndex].Name)
                {
                    case "totalhonoPorPeso":
                        if (ExpedienteResumen?.totalHonorarios != null)
                        {
                            decimal porcenpesoDc;
                            if (decimal.TryParse(gridOportunidades.Rows[e.RowIndex].Cells["porcenpeso"].Value + "", out porcenpesoDc))
                            {
                                // The share is totalHonorarios × porcenpeso / 100; for example,
                                // 2000 in honorarios and a 25 weight show 500. A weight that does
                                // not parse leaves the cell value unchanged.
                                e.Value = ExpedienteResumen.totalHonorarios * porcenpesoDc / totalPeso;
                            }
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// On the first load inside a tab page with custom buttons, it hooks the tab's button and
        /// restores the saved history-panel choice.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Both references are still null only on the first load, so the hookup runs once.
            if (ParentTab == null && ParentTabControl == null)
            {
                
                if (Parent is XtraTabWithButtons.XtraTabPageDescendant tab)
                {
                    ParentTab = tab;
                    if (ParentTab.CustomButtons != null && ParentTab.CustomButtons.Count > 0)
                    {
                        ParentTab.CustomPageButtonClick += ParentTab_CustomPageButtonClick;
                        if (ParentTab.Parent is MNTabControl)
                            ParentTabControl = (MNTabControl)ParentTab.Parent;

                        // With no saved value the history panel starts hidden.
                        MostrarPanelHistorialOportunidad = ObtenerMostrarPanelHistorialOportunidad();
                        MarcarOpcionesMenuBotonTab();
                    }
                }
            }
            base.OnLoad(e);
        }


        /// <summary>
        /// The tab's header button opens the view menu at the cursor, after refreshing its check
        /// marks.
        /// </summary>
        private void ParentTab_CustomPageButtonClick(object sender, DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventArgs e)
        {
            MarcarOpcionesMenuBotonTab();

            menuBotonTab.Show(Cursor.Position);
        }


        /// <summary>
        /// Hides the history panel and saves the choice under this tab's registry path.
        /// </summary>
        private void mnuVistaListado_Click(object sender, EventArgs e)
        {
            MostrarPanelHistorialOportunidad = false;
            GuardarMostrarPanelHistorialOportunidad();
            MarcarOpcionesMenuBotonTab();

        }

        private void mnuVistaListadoHistorial_Click_1(object sender, EventArgs e)
        {
            MostrarPanelHistorialOportunidad = true;
            GuardarMostrarPanelHistorialOportunidad();
            MarcarOpcionesMenuBotonTab();

        }

        /// <summary>
        /// Registry value name under each tab's path.
        /// </summary>
        private const string CLAVE_MODOPANELDERECHO = "MostrarPanelHistorialOportunidad";

        /// <summary>
        /// The path combines the tab control's registry key and the tab name, so every tab keeps
        /// its own choice.
        /// </summary>
        private void GuardarMostrarPanelHistorialOportunidad()
        {
            string ruta = $"{ParentTabControl.ClaveRegistro}\\{ParentTab.Name}";
            global::Controles.Auxiliar.Registro.modificarClave(ruta, CLAVE_MODOPANELDERECHO, MostrarPanelHistorialOportunidad.ToString());

        }

        /// <summary>
        /// Returns false when the value is missing or empty. Otherwise the stored text is parsed as
        /// a boolean.
        /// </summary>
        private bool ObtenerMostrarPanelHistorialOportunidad()
        {
            bool retorno = false;
            string ruta = $"{ParentTabControl.ClaveRegistro}\\{ParentTab.Name}";
            string val = global::Controles.Auxiliar.Registro.leerClave(ruta, CLAVE_MODOPANELDERECHO);
            if (!string.IsNullOrEmpty(val))
                retorno = Convert.ToBoolean(val);
            return retorno;
        }

        /// <summary>
        /// Exactly one of the two view items is ticked, matching the history panel state.
        /// </summary>
        private void MarcarOpcionesMenuBotonTab()
        {
            mnuVistaListado.Checked = !MostrarPanelHistorialOportunidad;
            mnuVistaListadoHistorial.Checked = MostrarPanelHistorialOportunidad;
        }

        /// <summary>
        /// Switches to the tab list view. Coming from multiple selection, the first row is selected
        /// first.
        /// </summary>
        private void btnVistaPestañaListado_Click(object sender, EventArgs e)
        {
            _SeleccionMultiple = false;

            if (_tipoVista == TipoVistaOportunidad.SeleccionMultiple)
            {
                // This condition holds for any selection count, so the first row is always
                // selected in this case.
                if (gridOportunidades.SelectedRows.Count > 0 || gridOportunidades.SelectedRows.Count == 0)
                   gridOportunidades.SeleccionarFilaConcreta(0);                
            }
            AjustarTipoVista(TipoVistaOportunidad.ListadoPestañas);
        }

        /// <summary>
        /// Both plain view buttons clear the multiple-selection flag before applying their view.
        /// </summary>
        private void btnVistaListado_Click(object sender, EventArgs e)
        {
            _SeleccionMultiple = false;
            AjustarTipoVista(TipoVistaOportunidad.SeleccionSimple);

        }

        /// <summary>
        /// Sets the flag first; AjustarTipoVista may still refuse the view if its button is hidden.
        /// </summary>
        private void btnSleccionMultiple_Click(object sender, EventArgs e)
        {
            _SeleccionMultiple = true;
            AjustarTipoVista(TipoVistaOportunidad.SeleccionMultiple);

        }

        #endregion

        /// <summary>
        /// Builds a Gantt chart from the rows passing the current filter and shows it in a modal
        /// window.
        /// </summary>
        private void btnVistaGantt_Click(object sender, EventArgs e)
        {
            pnlVistaGanttTareas pnlGantt = new pnlVistaGanttTareas();
            pnlGantt.ColumnaUsuario = "susuario";
            // Tasks are grouped by resource only when resources are enabled in config.
            pnlGantt.AgruparPorRecurso = tipoOportunidad == ServicioOportunidades.TipoOportunidad.Tareas && _configuracion.bVerRecursos;
            pnlGantt.CargarDatosDiagramaGantt(DatosVisibles, true);

            using (var frmContenedor = new LorreVikVacio())
            {
                frmContenedor.Titulo = "Vista Gantt Tareas";
                frmContenedor.ControlCentral = pnlGantt;
                frmContenedor.ShowDialog();
            }
        }

        /// <summary>
        /// Lets a host show or hide partial billing directly, overriding what OpcionesVisualizacion
        /// decided.
        /// </summary>
        public void setVisibilidadBtnFacturarParcial(bool value)
        {
            btnFacturarParcial.Visible = value;
        }

        private void facturarPorPorcentajeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FacturaOportunidadPorPorcentajes();

        }

        /// <summary>
        /// Opens partial billing for one selected oportunidad, passing its id and type. It reloads
        /// the table after OK and does nothing without a selection.
        /// </summary>
        void FacturaOportunidadPorPorcentajes()
        {
            var icodopor = getIcodoporSeleccionada();
            if (icodopor <= 0) return;

            using (var frm = new Formularios.FacturarOporcliParcial(instancia, numEmpresa, operador, _configuracion, _codigo, _anho, _codusu, icodopor, tipoOportunidad))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                    CargarTabla(true);
            }
        }
    }
}
