/*
 * Builds the dynamic tab pages on a DevExpress tab control and fills them with opportunity, task,
 * order or expediente panels. CargarPestañasDinamicas picks by module which of CargarOporcli and
 * CargarExpedientes to run. Each of those fetches its type list once, then creates one XtraTabPage
 * per type. It adds that page to the tab control and records it under a numeric key so that
 * repeated loads add nothing twice. New pages are also kept in pestDinamMostrar, which callers
 * read and which cargarDatosOpor and cargarDatosExp search by Name to replace a page's content
 * with a freshly loaded panel.
 */
using Comun.AppContext;
using Comun.Expedientes.Pestañas;
using Comun.Oportunidades.Pestañas;
using Controles.IxraLix;
using DevExpress.XtraTab;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Gestor;
using Modelo.Servicios.ServicioComun;
using Modelo.Servicios.ServicioExpedientes;
using Modelo.Servicios.ServicioOportunidades;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Comun
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Clase auxiliar para facilitar el mantenimiento de las pestañas dinámicas que aparecen en la parte derecha de los Paneles de Gestión de Clientes, Pedidos y Expedientes
    /// </summary>
    public class GestorPestañasDinamicas
    {
        #region Campos
        /// <summary>
        /// Campo que almacena el contexto del usuario que está en sesión
        /// </summary>
        private Modelo.Contexto.ContextoUsu contexto = AppContext.AppContext.ContextoUsu;

        /// <summary>
        /// Campo que almacena la instancia de la conecction String de la empresa con la que se está trabajando
        /// </summary>
        private string _instancia = AppContext.AppContext.instancia;

        /// <summary>
        /// Campo que almacena el numero de la empresa con la que se está trabajando
        /// </summary>
        private int _numEmpresa = AppContext.AppContext.numEmpresa;

        /// <summary>
        /// Campo que almacena el empleado que está usando la aplicación
        /// </summary>
        private Operador _operador = AppContext.AppContext.operador;

        /// <summary>
        /// Campo que almacena la configuración de la empresa con la que se está trabajando
        /// </summary>
        private config _config = AppContext.AppContext.configuracion;

        /// <summary>
        /// Campo que almacena el ejercicio que se está visualizando
        /// </summary>
        private int _ejercicio = AppContext.AppContext.ejercicio;

        /// <summary>
        /// Campo que almacena el codusu en sesión
        /// </summary>
        private int _codusu = AppContext.AppContext.Codusu;
        #endregion

        /// <summary>
        /// Stays at -1 unless a code is passed through the constructor that also takes the tab
        /// control.
        /// </summary>
        private long _codigoId = -1;

        /// <summary>
        /// The setter writes only when the value changes, which leaves the stored value the same as
        /// a plain assignment would.
        /// </summary>
        public long codigoId
        {
            get { return _codigoId; }
            set
            {
                if (_codigoId != value)
                    _codigoId = value;
            }
        }

        /// <summary>
        /// Base values for page keys, 10000 apart, so type ids from 0 to 9999 never collide across
        /// kinds; for example, id 5 gives 110005 as an opportunity and 140005 as an order.
        /// </summary>
        public const int ID_BASE_OPOR = 110000;
        public const int ID_BASE_TAREA = 120000;
        public const int ID_BASE_EXP = 130000;
        public const int ID_BASE_PEDIDO = 140000;

        /// <summary>
        /// Diccionario que vincula Page con su ID para facilitar no duplicarlas
        /// </summary>
        private Dictionary<int, XtraTabPage> pestaDinamActuales = new Dictionary<int, XtraTabPage>();

        /// <summary>
        /// Per-type cache of the values returned by the service, filled the first time
        /// CargarOporcli runs for a type and reused by every later call.
        /// </summary>
        private Dictionary<ServicioOportunidades.TipoOportunidad, List<combovalores>> pestOportunidades = new Dictionary<ServicioOportunidades.TipoOportunidad, List<combovalores>>();
        /// <summary>
        /// Stays null until CargarExpedientes first runs, which then loads it once for the life of
        /// the instance.
        /// </summary>
        private List<tipoexp> pestExpedientes = null;

        private MNTabControl _tabControl;

        private ModulosControl modulo;

        private int entidad;

        /// <summary>
        /// Passed to the visualization lookup when order columns are created in the Pedidos module.
        /// </summary>
        private string tipoEntidad;

        private bool vistaModulo = false;

        /// <summary>
        /// Pages created by this instance, in creation order; the reload methods search this list
        /// rather than the tab control.
        /// </summary>
        private List<XtraTabPage> pestDinamMostrar = new List<XtraTabPage>();

        /// <summary>
        /// Runs the four-argument constructor first, then attaches the tab control. Only instances
        /// built this way can add pages, because the other constructor leaves _tabControl unset.
        /// </summary>
        public GestorPestañasDinamicas(MNTabControl tabControl, ModulosControl modulo, int entidad, long codigo, string tipoEntidad = "", bool vistaModulo = false) : this(modulo, entidad, tipoEntidad, vistaModulo)
        {
            this._tabControl = tabControl;
            this.codigoId = codigo;

            pestaDinamActuales = new Dictionary<int, XtraTabPage>();
        }

        /// <summary>
        /// Stores the module settings only; _tabControl stays null and codigoId stays at -1.
        /// </summary>
        public GestorPestañasDinamicas(ModulosControl modulo, int entidad, string tipoEntidad, bool vistaModulo)
        {
            this.modulo = modulo;
            this.entidad = entidad;

            this.tipoEntidad = tipoEntidad;
            this.vistaModulo = vistaModulo;

            pestaDinamActuales = new Dictionary<int, XtraTabPage>();
        }

        /// <summary>
        /// obtiene las pestañas dinámicas del Módulo actual
        /// </summary>
        public void CargarPestañasDinamicas(bool soloVisibles = true)
        {
            // Clients get the three opportunity kinds plus expedientes, prospects the three kinds
            // without expedientes, and the Pedidos module only order types; any other module loads
            // nothing.
            switch (modulo)
            {

                case ModulosControl.ControlClientes:
                    CargarOporcli(ServicioOportunidades.TipoOportunidad.Oportunidades);
                    CargarOporcli(ServicioOportunidades.TipoOportunidad.Tareas);
                    CargarOporcli(ServicioOportunidades.TipoOportunidad.Pedidos);
                    CargarExpedientes();
                    break;
                case ModulosControl.ControlPotenciales:
                    CargarOporcli(ServicioOportunidades.TipoOportunidad.Oportunidades);
                    CargarOporcli(ServicioOportunidades.TipoOportunidad.Tareas);
                    CargarOporcli(ServicioOportunidades.TipoOportunidad.Pedidos);
                    break;
                case ModulosControl.Pedidos:
                    CargarOporcli(ServicioOportunidades.TipoOportunidad.Pedidos);
                    break;


            }
        }

        /// <summary>
        /// Obtiene las pestañas dinámicas de oportunidades/Cita/Pedido
        /// </summary>
        public void CargarOporcli(ServicioOportunidades.TipoOportunidad tipo)
        {
            // The database is queried only on the first call for a type; later calls reuse the
            // cached list even if the stored types have changed since.
            if (!pestOportunidades.ContainsKey(tipo)) pestOportunidades.Add(tipo, Modelo.Factorias.Servicios.ServicioComun.ObtenerListaPestDinam(_instancia, ServicioOportunidades.tablaCombovalores(tipo), "tipo"));

            XtraTabPage pestaña;
            int baseId;

            // Any other type returns here with its list already cached but with no pages created.
            switch (tipo)
            {
                case ServicioOportunidades.TipoOportunidad.Oportunidades:
                    baseId = ID_BASE_OPOR;
                    break;
                case ServicioOportunidades.TipoOportunidad.Tareas:
                    baseId = ID_BASE_TAREA;
                    break;
                case ServicioOportunidades.TipoOportunidad.Pedidos:
                    baseId = ID_BASE_PEDIDO;
                    break;
                default:
                    return;
            }

            foreach (combovalores oporcli in pestOportunidades[tipo])
            {
                // The key combines kind and type id; for example, a task type with id 12 gives
                // 120012.
                int idPestaña = baseId + oporcli.id;

                // Types that already have a page are skipped, so calling this again only adds
                // pages for types that are new to the cached list.
                if (!pestaDinamActuales.ContainsKey(idPestaña))
                {

                    pestaña = new XtraTabPage();
                    // cargarDatosOpor compares against this Name and searches it for substrings to
                    // decide which kind of panel to build.
                    pestaña.Name = Modelo.Servicios.ServicioComun.ServicioComun.GetNombrePestañaDinamica(oporcli);
                    pestaña.Text = oporcli.valor;
                    _tabControl.TabPages.Add(pestaña);

                    pestaDinamActuales[idPestaña] = pestaña;

                    pestDinamMostrar.Add(pestaña);
                    //Creamos la columna para los campos de pedidos a partir de la pestaña creada
                    if (modulo == ModulosControl.Pedidos && oporcli.valor == "Pedidos a Laboratorio")
                    {
                        // For example, a type with id 3 gives the column id 1100100003.
                        int idColumn = 1100100000 + oporcli.id;
                        //Si no existe en visualización esos columnas las creamos con el valor predeterminado
                        visualizacion visDinamColumn = ServicioVisualizacion.buscarVisualizacionPestaña(_instancia, _numEmpresa, (Modelo.Configuracion.Visualizacion.IdCampos)idColumn, 
                            (Modelo.Configuracion.Visualizacion.IdPaneles)1090, tipoEntidad, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Proveedor, false);
                        // The default column setting is inserted only when the lookup finds none,
                        // so settings already stored are kept on later runs.
                        if (visDinamColumn == null)
                            ServicioVisualizacion.insertarVisualizacion(_instancia, _numEmpresa, (Modelo.Configuracion.Visualizacion.IdCampos)idColumn, (Modelo.Configuracion.Visualizacion.IdPaneles)1090,
                            true, 0, Modelo.Servicios.ServicioComun.ServicioComun.GetNombrePestañaDinamica(oporcli), Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Proveedor);

                    }
                }
            }
        }

        /// <summary>
        /// Obtiene las pestañas dinámicas de Expedientes
        /// </summary>
        public void CargarExpedientes()
        {
            // Loaded once per instance; later calls reuse the same list.
            if (pestExpedientes == null) pestExpedientes = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerTiposExpediente(_instancia, _numEmpresa, true);

            XtraTabPage pestaña;

            foreach (tipoexp tipo in pestExpedientes)
            {
                // For example, an expediente type with code 4 gives the key 130004.
                int idPestaña = ID_BASE_EXP + tipo.codigo;
                if (!pestaDinamActuales.ContainsKey(idPestaña))
                {

                    pestaña = new XtraTabPage();
                    // cargarDatosExp locates the page by this Name.
                    pestaña.Name = Modelo.Servicios.ServicioExpedientes.ServicioExpedientes.GetNombrePestañaDinamica(tipo);
                    pestaña.Text = tipo.tipoexp1;
                    _tabControl.TabPages.Add(pestaña);

                    pestaDinamActuales[idPestaña] = pestaña;

                    pestDinamMostrar.Add(pestaña);
                }
            }
        }

        /// <summary>
        /// Devuelve las páginas dinámicas que se muestran en el control
        /// </summary>
        public List<XtraTabPage> obtenerPestañasDinamicasSeleccionadas()
        {
            // Returns the field itself rather than a copy, so changes made by the caller affect
            // the lists that later reloads search.
            return pestDinamMostrar;
        }

        /// <summary>
        /// Recarga las pestañas dinámicas de Oportunidades/Citas/Pedidos
        /// </summary>
        public void cargarDatosOpor(int icodcli, string nombrePestaña, int inumexp = -1, int iyear = -1)
        {
            // Every page whose Name equals nombrePestaña is refilled; if none matches, nothing
            // happens.
            foreach (XtraTabPage pestañaDinamica in pestDinamMostrar)
            {
                if (pestañaDinamica.Name == nombrePestaña)
                {
                    // The controls are copied into a list first, so that they can still be
                    // disposed after Clear has removed them from the page.
                    List<Control> anteriores = pestañaDinamica.Controls.Cast<Control>().ToList();
                    pestañaDinamica.Controls.Clear();
                    foreach (Control anterior in anteriores) anterior.Dispose();

                    string idPanel = "pnlPestañaOportunidades1";
                    ServicioOportunidades.TipoOportunidad tipo = ServicioOportunidades.TipoOportunidad.Oportunidades;
                    bool esPedidosOCitas = false;

                    // The kind is chosen from substrings of the page Name; names containing
                    // neither substring fall back to the opportunities panel.
                    if (pestañaDinamica.Name.Contains("oporclipedido"))
                    {
                        idPanel = "pnlPestanaPedidos";
                        tipo = ServicioOportunidades.TipoOportunidad.Pedidos;
                        esPedidosOCitas = true;
                    }
                    else if (pestañaDinamica.Name.Contains("oporcliserv"))
                    {
                        idPanel = "pnlPestanaOporcli";
                        tipo = ServicioOportunidades.TipoOportunidad.Tareas;
                        esPedidosOCitas = true;
                    }


                    pnlPestañaOportunidades opor = new pnlPestañaOportunidades();
                    opor.EsPestañaDinamica = true;
                    opor.RecargarSiempre = true;
                    opor.Dock = System.Windows.Forms.DockStyle.Fill;
                    opor.Location = new System.Drawing.Point(0, 0);
                    opor.Name = idPanel;
                    opor.Size = new System.Drawing.Size(740, 249);
                    opor.TabIndex = 0;
                    opor.tipoOportunidad = tipo;
                    opor.MostrarBotonAltas = true;

                    // Order and task pages hide the duplicate, invoice and transfer buttons, while
                    // opportunity pages leave them as the panel sets them.
                    if (esPedidosOCitas)
                    {
                        opor.MostrarBotonDuplicar = false;
                        opor.MostrarBotonFacturar = false;
                        opor.MostrarBotonTraspasar = false;
                    }

                    opor.MsgBoxBajaConCheck = true;
                    // The element label shown when deleting comes from the description of the
                    // chosen type.
                    opor.elementoEliminar = tipo.ToDescription();
                    opor.MostrarFiltros = pnlPestañaOportunidades.EMostrarFiltros.BotonFiltrar;
                    opor.MostrarPanelHistorialOportunidad = false;

                    //motrar botones del Grid
                    opor.MostrarBotonesGrid = true;
                    //Si es por expediente
                    if (inumexp != -1 && iyear != -1)
                        opor.CargarDatosExpediente(contexto, _ejercicio, _codusu, icodcli, inumexp, iyear, false);
                    else
                        opor.CargarDatos(contexto, _ejercicio, _codusu, icodcli, tipo: pestañaDinamica.Text);

                    // The new panel is added after loading, and it fills the page because of its
                    // Dock setting.
                    pestañaDinamica.Controls.Add(opor);
                }
            }
        }

        /// <summary>
        /// Recarga las pestañas dinámicas de Expedientes
        /// </summary>
        public void cargarDatosExp(int icodcli, string nombrePestaña, int inumexp = -1, int iyear = -1)
        {
            foreach (XtraTabPage pestañaDinamica in pestDinamMostrar)
            {
                if (pestañaDinamica.Name == nombrePestaña)
                {
                    // Same pattern as in cargarDatosOpor: the old controls are captured, removed
                    // and then disposed.
                    List<Control> anteriores = pestañaDinamica.Controls.Cast<Control>().ToList();
                    pestañaDinamica.Controls.Clear();
                    foreach (Control anterior in anteriores) anterior.Dispose();

                    pnlPestañaExpedientes opor = new pnlPestañaExpedientes();
                    opor.EsPestañaDinamica = true;
                    opor.AutoScroll = true;
                    opor.Dock = System.Windows.Forms.DockStyle.Fill;
                    opor.filtroBase = "";
                    opor.filtroRapido = "";
                    opor.Location = new System.Drawing.Point(0, 0);
                    opor.Name = "panelExpedientes";
                    opor.Size = new System.Drawing.Size(958, 223);
                    opor.TabIndex = 0;
                    opor.Tag = "12";


                    //si está creado por un número de expediente lo puedo cargar automáticamente
                    if (!(inumexp == -1 && iyear == -1))
                    {
                        // Reached when at least one of inumexp or iyear differs from -1, which is
                        // a looser test than the one in cargarDatosOpor. For example, inumexp 7
                        // with iyear -1 still loads by expediente here.
                        opor.CargarDatosExpediente(contexto, inumexp, iyear);
                    }
                    else //Cargo normal
                    {
                        // The page text serves as the base filter, so each expediente page shows
                        // only the client's records of its own type.
                        opor.CargarDatosCliente(contexto, icodcli, filtroBase: pestañaDinamica.Text);
                    }

                    // The panel is added only after its data has loaded, just as in
                    // cargarDatosOpor.
                    pestañaDinamica.Controls.Add(opor);
                }
            }
        }

    }
}
