/*
 * Controls which tabs of an MNTabControl entity editor are shown, in what order, and under which
 * saved key, for actuaciones, clients, opportunities, expedientes, invoices, prevcobros, economic
 * data and articles. Each constructor creates the custom and dynamic tab managers and then calls
 * Inicializar, which fixes the panel and the ControlarRegistro mode for the TipoGestorPestaña.
 * AplicarVisualizacion does the actual work in a fixed order: it loads custom and dynamic pages,
 * snapshots the configurable tab list, restores the saved order, removes first-level tabs and sets
 * second-level PageVisible flags. It asks per-type VisualizacionPestañas objects for these
 * decisions, obtained through GetInstance with the AppContext user context. Later changes to
 * tipoEntidad, tipoExp or tipoBD, or a configuration form closing with changes, raise
 * RecargarPestañas so the owner can apply the layout again.
 */
using DevExpress.XtraEditors;
using Modelo;
using Modelo.Configuracion;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Contexto;
using static Modelo.DAOs.PersoDao.PersoDaoSqlServer;
using Modelo.Entidades;
using Modelo.Gestor;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioOportunidades;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using Controles.IxraLix;
using DevExpress.XtraTab;
using Comun.Configuracion;
using Comun.AppContext;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;

namespace Comun
{
    /// <summary>
    /// One instance serves one tab control and one entity kind. EsGestorRepetido and
    /// EsGestorInicializado let a caller test whether an existing instance already matches a record
    /// code, or a combination of module, type and entity.
    /// </summary>
    public class GestorPestañas
    {
        /// <summary>
        /// Read by OrdenarTabs. No skips ordering completely, SóloClave only assigns ClaveRegistro
        /// on the tab control, and Total also calls cargarTabRegistro to apply the saved order.
        /// </summary>
        public enum ControlRegistro
        {
            No = 0,
            SóloClave = 1,
            Total = 2
        }
        public delegate void RecargarPestañasHandler(object sender, EventArgs args);
        /// <summary>
        /// Raised when the visible tab set must be rebuilt: after a tipoEntidad or tipoBD change
        /// that the setters judge relevant, and when a configuration form closes with OK or with
        /// changes.
        /// </summary>
        public event RecargarPestañasHandler RecargarPestañas;
        public delegate void RecargarComboHandler(object sender, EventArgs args);
        /// <summary>
        /// Raised from CallFormClose when the configuration form reports comboEditado; this happens
        /// before any tab reload.
        /// </summary>
        public event RecargarComboHandler RecargarComboTipos;
        /// <summary>
        /// These properties read AppContext on every access and keep no copy. A numEmpresa written
        /// by ResetearVisualizacionPestañas is therefore seen by the next read.
        /// </summary>
        private ContextoUsu contexto { get { return AppContext.AppContext.ContextoUsu; } }
        private string _instancia { get { return AppContext.AppContext.instancia; } }
        private int _numEmpresa { get { return AppContext.AppContext.numEmpresa; } }
        private Operador _operador { get { return AppContext.AppContext.operador; } }
        private config _configuracion { get { return AppContext.AppContext.configuracion; } }
        private configgenerales _configgen { get { return AppContext.AppContext.configgenerales; } }
        
        private const bool soloSupervisor = true;

        /// <summary>
        /// Null when the second constructor is used. AplicarVisualizacion and
        /// VisibilidadPrimerNivel then return without touching any page.
        /// </summary>
        private MNTabControl _tabControl;
        private TipoGestorPestaña _tipo;
        /// <summary>
        /// Set by Inicializar for each type; REPRESENTANTE and CONTACTO leave it at its default.
        /// </summary>
        public IdPaneles panel;
        /// <summary>
        /// Snapshot of the tab pages, with Text as the constructor argument and Name stored in
        /// descripcion, all starting with visible false. In supervisor mode, first-level tabs are
        /// removed from this list instead of from the control.
        /// </summary>
        public List<VisualizacionPestañas> pestañasConfigurables;
        private string _tipoEntidad = string.Empty;
        public string tipoEntidad { get { return _tipoEntidad; }
            set
            {
                if (_tipoEntidad != value)
                {
                    // Computed before the field changes, because tipoEntidad still returns the old
                    // value here. For OperacionCobro opportunities with the recobros module on,
                    // going from "" to "Recobros", or back, forces a reload even when per-type
                    // configuration is off.
                    bool recargaOpCobro = tipoOportunidad== ServicioOportunidades.TipoOportunidad.OperacionCobro && _configuracion.bVerModuloRecobros
                                        && (tipoEntidad == "Recobros" || value == "Recobros");

                    _tipoEntidad = value;
                    // Nothing propagates while the constructors run; inicializado is set only
                    // after Inicializar returns.
                    if (inicializado)
                    {
                        // Keeps the custom tab manager loading pages for the same type string as
                        // this manager.
                        persoPesManager._tipoEntidad = value;
                        if (recargaOpCobro || FiltroTipoActivado())
                            RecargarPestañas?.Invoke(this, new EventArgs());
                    }
                }
            }}
        /// <summary>
        /// Stays No for ECONOMICO, REPRESENTANTE and CONTACTO. It also stays No for invoices when
        /// the app setting disables ordering, and OrdenarTabs then does nothing.
        /// </summary>
        private ControlRegistro _ControlarRegistro = ControlRegistro.No;
        public ControlRegistro ControlarRegistro { get { return _ControlarRegistro; } set { _ControlarRegistro = value; } }
            
        private tipoexp _tipoExp = null;
        public tipoexp tipoExp { get { return _tipoExp; }
            set
            {
                if (_tipoExp != value)
                {
                    _tipoExp = value;
                    // Goes through the tipoEntidad setter, so it may raise RecargarPestañas. The
                    // expediente type name is used only when VPExpedientes reports per-type
                    // configuration; otherwise the type becomes "".
                    tipoEntidad = _tipoExp != null && VPExpedientes().EsConfiguracionPorTipo() ? _tipoExp.tipoexp1 : "";
                }
            }
        }
        private tipoCliente _tipoBD;
        public tipoCliente tipoBD { get { return _tipoBD; }
            set
            {
                if (_tipoBD != value)
                {
                    _tipoBD = value;

                    // The constructor assigns tipoBD before persoPesManager exists, and this guard
                    // keeps the update below from running at that point.
                    if (inicializado)
                    {
                        // The custom tab manager uses the numeric enum value as its type string;
                        // for example, a value of 1 becomes "1".
                        persoPesManager._tipoEntidad = ((int)tipoBD).ToString();
                        if (FiltroTipoActivado())
                            RecargarPestañas?.Invoke(this, new EventArgs());
                    }
                }
            } }

        public PersoPestañasManager persoPesManager { get; private set; } = null;
        public GestorPestañasDinamicas dinamPesManager { get; private set; } = null;

        /// <summary>
        /// First-level hiding removes pages from TabPages (see EliminarPestañaControl), so it is
        /// run once and then skipped. It runs again only when forced, or after
        /// ResetearVisualizacionPestañas clears this flag.
        /// </summary>
        private bool _primerNivelCalculado = false;
        /// <summary>
        /// True only while pestañasConfigurables has been pruned in supervisor mode. CallFormClose
        /// then resets the visualisation cache, and rebuilding the list clears this flag.
        /// </summary>
        private bool _tabsModoSupervisorCargadas = false;
        private bool inicializado = false;
        /// <summary>
        /// Caller-supplied flags passed to the actuación and opportunity first-level rules.
        /// VisibilidadPrimerNivel reads "esModuloVentas" with the indexer, so opportunity managers
        /// need that key, while "esAsistenciaIndividual" is checked with ContainsKey first.
        /// </summary>
        public Dictionary<string, bool> condicionalesAuxiliares = new Dictionary<string, bool>();
        /// <summary>
        /// When true, first-level hiding is skipped, and Inicializar installs the module name
        /// equivalences on the tab control.
        /// </summary>
        private bool _VistaModulo = false;

        /// <summary>
        /// Passed to VisualizacionPestañasFact.GetInstance. The constructor stores it before
        /// Inicializar so the first instance request already sees it.
        /// </summary>
        public bool nuevaFactura = false;
        public ServicioOportunidades.TipoOportunidad tipoOportunidad = ServicioOportunidades.TipoOportunidad.Oportunidades;//sólo se usa para oportunidades, para saber si es Cualificado u Operación.
        /// <summary>
        /// When false, AplicarVisualizacion skips loading custom and dynamic pages and styling
        /// their titles.
        /// </summary>
        public bool PestanhasPersonalizadas = true;

        /// <summary>
        /// entidad carries the client type by an offset of 100: for CLIENTE, and for ECONOMICO
        /// outside ControlTrabajadores, entidad 101 gives tipoCliente value 1. Both tab managers
        /// receive that number as their type string.
        /// </summary>
        public GestorPestañas(MNTabControl tabControl, TipoGestorPestaña tipo, ModulosControl modulo, int entidad, long codigo,
            bool vistaModulo=false, bool nuevaFactura=false, ServicioOportunidades.TipoOportunidad tipoOportunidad = ServicioOportunidades.TipoOportunidad.Oportunidades)
        {            
            _tabControl = tabControl;
            _tipo = tipo;
            _VistaModulo = vistaModulo;

            if (tipo == TipoGestorPestaña.CLIENTE || (tipo == TipoGestorPestaña.ECONOMICO && modulo != ModulosControl.ControlTrabajadores))
            {
                tipoBD = (tipoCliente)(entidad - 100);
                persoPesManager = new PersoPestañasManager(tabControl, modulo, entidad, codigo, ((int)tipoBD).ToString(), vistaModulo);
                dinamPesManager = new GestorPestañasDinamicas(tabControl, modulo, entidad, codigo, ((int)tipoBD).ToString(), vistaModulo);
            }
            else
            {
                // Contacts get no GestorPestañasDinamicas, so dinamPesManager stays null for them.
                if (tipo == TipoGestorPestaña.CONTACTO) //Las pestañas personalizadas por tipo entidad sólo para Contactos, no funcionaba bien para los demás
                    persoPesManager = new PersoPestañasManager(tabControl, modulo, entidad, codigo, tipoEntidad, vistaModulo);
                else
                {
                    // Trabajadores reaches this branch under ECONOMICO and is forced to
                    // ninguno, so Inicializar picks pestañasEconomicoExp and VPEconomico is
                    // built in its non-client mode.
                    if (tipo == TipoGestorPestaña.ECONOMICO)
                        tipoBD= tipoCliente.ninguno;

                    // tipoEntidad is still "" at this point, so both managers start with an empty
                    // type string.
                    persoPesManager = new PersoPestañasManager(tabControl, modulo, entidad, codigo, tipoEntidad, vistaModulo);
                    dinamPesManager = new GestorPestañasDinamicas(tabControl, modulo, entidad, codigo, tipoEntidad, vistaModulo);
                }
            }

            // Stored before Inicializar because VPFacturas and VPOportunidades pass these values
            // to GetInstance, and the opportunity panel switch reads tipoOportunidad.
            this.nuevaFactura = nuevaFactura;
            this.tipoOportunidad = tipoOportunidad;
            Inicializar();
            inicializado = true;
        }

        /// <summary>
        /// Builds a manager with no tab control and only persoPesManager, so dinamPesManager stays
        /// null. Inicializar still creates the visualisation instances, so GetClaveRegistro works,
        /// while the page-changing methods have nothing to act on.
        /// </summary>
        public GestorPestañas(TipoGestorPestaña tipo, ModulosControl modulo, int entidad, bool vistaModulo = false)
        {
            _tabControl = null;
            _tipo = tipo;
            _VistaModulo = vistaModulo;
            if (tipo == TipoGestorPestaña.CLIENTE)
            {
                tipoBD = (tipoCliente)(entidad - 100);
                persoPesManager = new PersoPestañasManager(modulo, entidad, ((int)tipoBD).ToString(), vistaModulo);
            }
            else
                persoPesManager = new PersoPestañasManager(modulo, entidad, tipoEntidad, vistaModulo);
            Inicializar();
            inicializado = true;
        }

        #region Métodos Publicos

        public bool EsGestorRepetido(long codigo)
        {
            // True when the record code held by persoPesManager equals codigo.
            return persoPesManager.codigoId == codigo;
        }

        public bool EsGestorInicializado(ModulosControl modulo, TipoGestorPestaña tipoPes, int entidad)
        {
            // Compares manager type, module and entity number only; the record code is ignored.
            return this._tipo == tipoPes && persoPesManager._modulo == modulo && persoPesManager._entidad == entidad;
        }

        /// <summary>
        /// Called at the end of each constructor. Requesting each VP* accessor creates or reuses
        /// that type's instance, after which the panel identifier and the ordering mode are fixed
        /// for the manager type.
        /// </summary>
        private void Inicializar()
        {
            switch (_tipo)
            {
                case TipoGestorPestaña.ACTUACION:
                    VPActuaciones();
                    if (_VistaModulo && _tabControl != null)
                        _tabControl.EquivalenciasNombrePestañas = VisualizacionPestañasActuaciones.equivalenciasPestañasModulos;
                    _ControlarRegistro = ControlRegistro.Total;
                    panel = IdPaneles.pestañasActuaciones;
                    break;
                case TipoGestorPestaña.CLIENTE:
                    VPClientes();
                    if (_VistaModulo && _tabControl != null)
                        _tabControl.EquivalenciasNombrePestañas = VisualizacionPestañasClientes.equivalenciasPestañasModulos;
                    _ControlarRegistro = ControlRegistro.Total;
                    panel = IdPaneles.pestañasClientes;
                    break;
                case TipoGestorPestaña.OPORTUNIDAD:
                    VPOportunidades();
                    if (_VistaModulo && _tabControl != null)
                        _tabControl.EquivalenciasNombrePestañas = VisualizacionPestañasOportunidades.equivalenciasPestañasModulos;
                    _ControlarRegistro = ControlRegistro.Total;
                    // Every listed opportunity kind maps to the same panel. Any other kind leaves
                    // panel unchanged.
                    switch (tipoOportunidad)
                    {
                        case ServicioOportunidades.TipoOportunidad.OperacionCobro:
                            panel = IdPaneles.pestañasOportunidades;
                            break;
                        case ServicioOportunidades.TipoOportunidad.Oportunidades:
                            panel = IdPaneles.pestañasOportunidades;
                            break;
                        case ServicioOportunidades.TipoOportunidad.COMERCIAL:
                            panel = IdPaneles.pestañasOportunidades;
                            break;              
                        case ServicioOportunidades.TipoOportunidad.BANCO_MALO:
                            // This case writes to _tabControl directly, so a BANCO_MALO manager
                            // needs the constructor that takes a tab control. It records four
                            // pages at positions 0 to 3.
                            _tabControl.posicionesOriginales = new Dictionary<string, int>()
                            { { IdPestañasOpor.tabDisenyo.ToString(), 0 },
                              { IdPestañasOpor.tabContactosOportunidad.ToString(), 1 },
                              { IdPestañasOpor.tabDocumentacion.ToString(), 2 },
                              { IdPestañasOpor.tabMasInformacion.ToString(), 3 },
                            };
                            panel = IdPaneles.pestañasOportunidades;
                            break;
                    }
                    break;
                case TipoGestorPestaña.EXPEDIENTE:
                    VPExpedientes();
                    if (_VistaModulo && _tabControl != null)
                        _tabControl.EquivalenciasNombrePestañas = VisualizacionPestañaExpedientes.equivalenciasPestañasModulos;
                    _ControlarRegistro = ControlRegistro.Total;
                    panel = IdPaneles.pestañasExpedientes;
                    break;
                case TipoGestorPestaña.FACTURA:
                case TipoGestorPestaña.RECIBIDA:
                    VPFacturas();
                    if (_VistaModulo && _tabControl != null)
                        _tabControl.EquivalenciasNombrePestañas = VisualizacionPestañasFact.equivalenciasPestañasModulos;
                    // Ordering stays off only when the setting is exactly "1"; a missing setting
                    // enables Total.
                    if(ConfigurationManager.AppSettings["DeshabilitarOrdenPestanasFacturas"] != "1")
                        _ControlarRegistro = ControlRegistro.Total;
                    panel = IdPaneles.pestañasFacturas;
                    break;
                case TipoGestorPestaña.PREVCOBRO:
                    VPPrevCobros();
                    if (_VistaModulo && _tabControl != null)
                        _tabControl.EquivalenciasNombrePestañas = VisualizacionPestañasPrevCobros.equivalenciasPestañasModulos;
                    _ControlarRegistro = ControlRegistro.Total;
                    panel = IdPaneles.pestañasPrevcobros;
                    break;
                case TipoGestorPestaña.ECONOMICO:
                    VPEconomico();
                    // tipoBD is ninguno in the worker case forced by the constructor, which
                    // selects the expediente panel; any client type selects the client panel.
                    panel = tipoBD != tipoCliente.ninguno ? IdPaneles.pestañasEconomicoCli : IdPaneles.pestañasEconomicoExp;
                    break;
                case TipoGestorPestaña.REPRESENTANTE:
                    break;
                case TipoGestorPestaña.CONTACTO:
                    break;
                case TipoGestorPestaña.ARTICULOS:
                    VPArticulos();
                    if (_VistaModulo && _tabControl != null)
                        _tabControl.EquivalenciasNombrePestañas = VisualizacionPestañasArticulos.equivalenciasPestañasModulos;
                    _ControlarRegistro = ControlRegistro.Total;
                    panel = IdPaneles.pestañasArticulos;
                    break;
            }
        }

        /// <summary>
        /// Main redraw entry point. actualizarPrimerLvl forces first-level hiding to run again.
        /// refrescarTabsConfiguracion rebuilds the configurable snapshot from the pages currently
        /// on the control.
        /// </summary>
        public void AplicarVisualizacion(bool actualizarPrimerLvl = false, bool refrescarTabsConfiguracion = false, long? idEntidad = null)
        {
            idEntidad = null;
            if (_tabControl != null)
            {
                _tabControl.estado = MNTabControl.Estados.ObteniendoVisibilidad;
                
                // Custom and dynamic pages are added before the snapshot and before ordering, so
                // they take part in both.
                if (PestanhasPersonalizadas)
                {
                    persoPesManager.CargarPestañasPersonalizadas(idEntidad, false);
                    dinamPesManager.CargarPestañasDinamicas(false);
                    AplicarEstilosTitulosPestañasPerso(idEntidad);
                }
                
                // The non-short-circuit | behaves like || here because both operands are plain
                // values. A fresh list is not yet pruned, which is why the supervisor flag is
                // cleared.
                if (pestañasConfigurables == null | refrescarTabsConfiguracion)
                {
                    _tabsModoSupervisorCargadas = false;
                    
                    pestañasConfigurables = new List<VisualizacionPestañas>();
                    foreach (XtraTabPage p in _tabControl.TabPages)
                        pestañasConfigurables.Add(new VisualizacionPestañas(p.Text) { descripcion = p.Name, visible = false });
                }

                // BeginUpdate and EndUpdate are paired in try/finally, so the control resumes
                // painting even if a visibility rule throws. Ordering runs first because the later
                // steps work on the ordered pages.
                try
                {
                    _tabControl.BeginUpdate();

                    //ordenamos primero porque posteriormente lanzamos el evento que recalcula los tabs
                    OrdenarTabs();
                    VisibilidadPrimerNivel(actualizarPrimerLvl);
                    VisibilidadSegundoNivel();
                }
                finally
                {
                    _tabControl.EndUpdate();
                }

                // Reached only when nothing above threw; otherwise estado keeps
                // ObteniendoVisibilidad.
                _tabControl.estado = MNTabControl.Estados.Preparado;
            }
        }

        /// <summary>
        /// Shows the login form and puts the configuration work in its callback. Before any editor
        /// opens, first level is computed with verConfiguracion true, so hidden first-level tabs
        /// are dropped from pestañasConfigurables instead of from the control. That step is skipped
        /// when the pruned list is already in place.
        /// </summary>
        public void AbrirConfiguracionVisibilidad()
        {
            frmLoginWelleTo.MostrarLogin(_instancia, _numEmpresa, delegate (object send, LoggedInEventArgs args)
                {
                    if (!_tabsModoSupervisorCargadas)
                        VisibilidadPrimerNivel(true, true);
                    switch (_tipo)
                    {
                        case TipoGestorPestaña.ACTUACION:
                            using (frmConfigPestañasActu form = new frmConfigPestañasActu(this))
                            {
                                form.OcultarBotonesOrdenar = true;
                                form.MostrarBtnConfiguracionAdicional = _configuracion.bVerModuloPersonalizacion;
                                // Each form receives this manager. CallFormClose reads the dialog
                                // result, cambiosRealizados and comboEditado after the modal
                                // dialog returns and before the using block disposes the form.
                                CallFormClose(form.ShowDialog(), form.cambiosRealizados, form.comboEditado);
                            }
                            break;
                        case TipoGestorPestaña.CLIENTE:
                            using (frmConfigPestañasCli form = new frmConfigPestañasCli(this))
                            {
                                form.OcultarBotonesOrdenar = true;
                                form.MostrarBtnConfiguracionAdicional = _configuracion.bVerModuloPersonalizacion;
                                CallFormClose(form.ShowDialog(), form.cambiosRealizados, form.comboEditado);
                            }
                            break;
                        case TipoGestorPestaña.OPORTUNIDAD:
                            using (frmConfigPestañasOpor form = new frmConfigPestañasOpor(this))
                            {
                                form.OcultarBotonesOrdenar = true;
                                form.MostrarBtnConfiguracionAdicional = _configuracion.bVerModuloPersonalizacion;
                                CallFormClose(form.ShowDialog(), form.cambiosRealizados, form.comboEditado);
                            }
                            break;
                        case TipoGestorPestaña.EXPEDIENTE:
                            using (frmConfigPestañasExp form = new frmConfigPestañasExp(this))
                            {
                                form.OcultarBotonesOrdenar = true;
                                form.MostrarBtnConfiguracionAdicional = _configuracion.bVerModuloPersonalizacion;
                                CallFormClose(form.ShowDialog(), form.cambiosRealizados, form.comboEditado);
                            }
                            break;
                        case TipoGestorPestaña.FACTURA:
                        case TipoGestorPestaña.RECIBIDA:
                            // The invoice, prevcobro and economic editors hide the extra
                            // configuration button. Actuación, client, opportunity and expediente
                            // editors show it according to bVerModuloPersonalizacion.
                            using (frmConfigPestañasFact form = new frmConfigPestañasFact(this))
                            {
                                form.OcultarBotonesOrdenar = true;
                                form.MostrarBtnConfiguracionAdicional = false;
                                CallFormClose(form.ShowDialog(), form.cambiosRealizados, form.comboEditado);
                            }
                            break;
                        case TipoGestorPestaña.PREVCOBRO:
                            using (frmConfigPestañasPrev form = new frmConfigPestañasPrev(this))
                            {
                                form.OcultarBotonesOrdenar = true;
                                form.MostrarBtnConfiguracionAdicional = false;
                                CallFormClose(form.ShowDialog(), form.cambiosRealizados, form.comboEditado);
                            }
                            break;
                        case TipoGestorPestaña.ECONOMICO:
                            using (frmConfigPestañasEconomico form = new frmConfigPestañasEconomico(this))
                            {
                                form.OcultarBotonesOrdenar = true;
                                form.MostrarBtnConfiguracionAdicional = false;
                                CallFormClose(form.ShowDialog(), form.cambiosRealizados, form.comboEditado);
                            }
                            break;
                        case TipoGestorPestaña.REPRESENTANTE:
                            break;
                        case TipoGestorPestaña.CONTACTO:
                            // The contact and article editors always show the extra button and do
                            // not set OcultarBotonesOrdenar.
                            using (frmConfigPestañasTrat form = new frmConfigPestañasTrat(this))
                            {
                                form.MostrarBtnConfiguracionAdicional = true;
                                CallFormClose(form.ShowDialog(), form.cambiosRealizados, form.comboEditado);
                            }
                            break;
                        case TipoGestorPestaña.ARTICULOS:
                            using (Configuracion.frmConfigPestañasArticulo form = new frmConfigPestañasArticulo(this))
                            {
                                form.MostrarBtnConfiguracionAdicional = true;
                                CallFormClose(form.ShowDialog(), form.cambiosRealizados, form.comboEditado);
                            }
                            break;
                    }
                }
            , true, _operador);
        }

        /// <summary>
        /// A null or empty argument falls back to the current tipoEntidad. GetClaveRegistro returns
        /// null for REPRESENTANTE, CONTACTO and ARTICULOS, so those types stop at the empty-key
        /// check. ECONOMICO stops at the first line because its mode is No.
        /// </summary>
        public void OrdenarTabs(string tipoEntidad_p = null)
        {
            if (_ControlarRegistro == ControlRegistro.No) return;

            if (string.IsNullOrEmpty(tipoEntidad_p))
                tipoEntidad_p = tipoEntidad;
            string clave = GetClaveRegistro(tipoEntidad_p);
            if (string.IsNullOrEmpty(clave))
                return;
            if (_ControlarRegistro != ControlRegistro.No)
                _tabControl.ClaveRegistro = clave;
            // Only Total loads the saved order; SóloClave leaves it to the tab control to use the
            // key later.
            if (_ControlarRegistro == ControlRegistro.Total)
                _tabControl.cargarTabRegistro();
        }

        public bool ExisteTabControl() { return _tabControl != null; }

        /// <summary>
        /// Writes numEmpresa into AppContext, so every reader sees the new company. It then
        /// rebuilds this type's instance with forzar true and clears the first-level flag so the
        /// next AplicarVisualizacion recomputes it. Pages removed earlier are not put back here,
        /// and ARTICULOS, REPRESENTANTE and CONTACTO have no case.
        /// </summary>
        public void ResetearVisualizacionPestañas(int numEmpresa)
        {
            AppContext.AppContext.numEmpresa = numEmpresa;

            _primerNivelCalculado = false;
            switch (_tipo)
            {
                case TipoGestorPestaña.ACTUACION:
                    VPActuaciones(true);
                    break;
                case TipoGestorPestaña.CLIENTE:
                    VPClientes(true);
                    break;
                case TipoGestorPestaña.EXPEDIENTE:
                    VPExpedientes(true);
                    break;
                case TipoGestorPestaña.OPORTUNIDAD:
                    VPOportunidades(true);
                    break;
                case TipoGestorPestaña.FACTURA:
                case TipoGestorPestaña.RECIBIDA:
                    VPFacturas(true);
                    break;
                case TipoGestorPestaña.PREVCOBRO:
                    VPPrevCobros(true);
                    break;
                case TipoGestorPestaña.ECONOMICO:
                    VPEconomico(true);
                    break;
            }
        }

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Gathers the tab names to hide from the type's rules and removes them, either from the
        /// control or, when verConfiguracion is true, from pestañasConfigurables.
        /// </summary>
        private void VisibilidadPrimerNivel(bool actualizarPrimerLvl, bool verConfiguracion = false)
        {
            if (_VistaModulo || _tabControl == null) return; //Si esta en modulo no aplico esta lógica de pestañas del 1er nivel

            // Non-short-circuit | on two plain flags, so it is equivalent to ||.
            if (!_primerNivelCalculado | actualizarPrimerLvl)
            {
                List<string> pestañasAOcultar = new List<string>();
                switch (_tipo)
                {
                    case TipoGestorPestaña.CLIENTE:
                        // The client rules depend on tipoBD, and the expediente rules on tipoExp,
                        // so each value is pushed into its instance right before the query.
                        VPClientes().tipoBD = tipoBD;
                        pestañasAOcultar = VPClientes().GetVisibilidadPrimerNivel(verConfiguracion);
                        break;
                    case TipoGestorPestaña.ACTUACION:
                        pestañasAOcultar = VPActuaciones().GetVisibilidadPrimerNivel(verConfiguracion, condicionalesAuxiliares);
                        break;
                    case TipoGestorPestaña.EXPEDIENTE:
                        VPExpedientes().tipoExp = tipoExp;
                        pestañasAOcultar = VPExpedientes().GetVisibilidadPrimerNivel(verConfiguracion);
                        break;
                    case TipoGestorPestaña.OPORTUNIDAD:
                        pestañasAOcultar = VPOportunidades().GetVisibilidadPrimerNivel(verConfiguracion, condicionalesAuxiliares);
                        if (condicionalesAuxiliares["esModuloVentas"])
                        {
                            // In the sales module, every page from the last one down to index 1 is
                            // hidden unless it is documents, history, contacts or more
                            // information. The page at index 0 is never added. Contains prevents
                            // duplicate names.
                            for (int i = _tabControl.TabPages.Count - 1; i > 0; i--)
                            {
                                string tabName = _tabControl.TabPages[i].Name;
                                if (tabName != IdPestañasOpor.tabDocumentos.ToString() &&
                                    tabName != IdPestañasOpor.tabHistorial.ToString() &&
                                    tabName != IdPestañasOpor.tabContactosOportunidad.ToString() && //puede estar escondida
                                    tabName != IdPestañasOpor.tabMasInformacion.ToString() //puede estar escondida
                                    )
                                {
                                    if (!pestañasAOcultar.Contains(tabName))
                                        pestañasAOcultar.Add(tabName);
                                }
                            }
                        }
                        break;
                    case TipoGestorPestaña.FACTURA:
                    case TipoGestorPestaña.RECIBIDA:
                        pestañasAOcultar = VPFacturas().GetVisibilidadPrimerNivel(verConfiguracion);
                        break;
                    case TipoGestorPestaña.PREVCOBRO:
                        pestañasAOcultar = VPPrevCobros().GetVisibilidadPrimerNivel(verConfiguracion);
                        break;
                    case TipoGestorPestaña.ECONOMICO:
                        pestañasAOcultar = VPEconomico().GetVisibilidadPrimerNivel(verConfiguracion);
                        break;
                    case TipoGestorPestaña.ARTICULOS:
                        pestañasAOcultar = VPArticulos().GetVisibilidadPrimerNivel(verConfiguracion);
                        break;
                }

                // The supervisor flag records which target was pruned, so CallFormClose knows
                // whether the cache must be reset.
                OcultarPestañas(pestañasAOcultar, verConfiguracion);
                _tabsModoSupervisorCargadas = verConfiguracion;
                _primerNivelCalculado = true;
            }
        }

        /// <summary>
        /// Applies the name-to-visible map from obtenerVisibilidadSegundoNivel. Pages named in the
        /// map but absent from the control are skipped, and pages missing from the map keep their
        /// current visibility. The special cases below either set visibility and skip the map, or
        /// fall through to it.
        /// </summary>
        private void VisibilidadSegundoNivel()
        {
            Dictionary<string, bool> dictVisu2doLvl = obtenerVisibilidadSegundoNivel();

            foreach (string nomPestaña in dictVisu2doLvl.Keys)
            {
                XtraTabPage pestaña = _tabControl.TabPages.FirstOrDefault(x => x.Name == nomPestaña);
                if (pestaña != null)
                {

                    //Sólo modulo de recobros
                    if (_tipo == TipoGestorPestaña.OPORTUNIDAD && _configuracion.bVerModuloRecobros)
                    {
                        if (tipoOportunidad == ServicioOportunidades.TipoOportunidad.OperacionCobro && tipoEntidad == "Recobros")
                        {
                            // These two pages are renamed and then still take their visibility
                            // from the map at the end of the loop body.
                            if (nomPestaña == IdPestañasOpor.tabContactosOportunidad.ToString() || nomPestaña == "tabHistorialOportunidad") {
                                pestaña.Text = "Historial Recobro";
                            }
                            else
                            {
                                // Any page outside this whitelist is hidden for recobro
                                // operations, whatever the map says.
                                if (nomPestaña != IdPestañasOpor.tabDisenyo.ToString() && nomPestaña != IdPestañasOpor.tabDocumentacion.ToString() && 
                                    nomPestaña != IdPestañasOpor.tabMasInformacion.ToString() && 
                                    nomPestaña != "tabHistorialCliente" && nomPestaña != "tabDocumentacion" && pestaña.Text != "Titular de correspondencia")
                                {
                                    pestaña.PageVisible = false;
                                    continue;
                                }
                            }
                        }
                        else
                        {
                            if (pestaña.Text == "Titular de correspondencia")
                            {
                                pestaña.PageVisible = false;
                                continue;
                            }
                        }
                    }
                    else
                    {
                        // This branch covers every manager type except opportunities with the
                        // recobros module. For all of them, the design tab and the "Titular de
                        // correspondencia" page are hidden.
                        if (nomPestaña == IdPestañasOpor.tabDisenyo.ToString() || pestaña.Text == "Titular de correspondencia")
                        {
                            pestaña.PageVisible = false;
                            continue;
                        }
                        else
                        {
                            //Cuando no hay asistentes individualizados por clase no se muestra la pestaña
                            if (_tipo == TipoGestorPestaña.ACTUACION && nomPestaña == "tabAlumnosClase")
                            {
                                // Visible only when the flag exists and is true; a missing key
                                // hides the page.
                                pestaña.PageVisible = condicionalesAuxiliares.ContainsKey("esAsistenciaIndividual") && condicionalesAuxiliares["esAsistenciaIndividual"];
                                continue;
                            }

                            if (_tipo == TipoGestorPestaña.OPORTUNIDAD && !_configuracion.bMostrarPestMasInf && pestaña.Text == "Más Información")
                            {
                                pestaña.PageVisible = false;
                                continue;
                            }
                        }
                    }

                    // Reached only when no special case above applied.
                    pestaña.PageVisible = dictVisu2doLvl[nomPestaña];
                }
            }
        }

        /// <summary>
        /// Pushes this manager's current type values into the type's instance immediately before
        /// the query, so the answer reflects them. The tab list passes each page as a pair of Name
        /// and Text.
        /// </summary>
        private Dictionary<string, bool> obtenerVisibilidadSegundoNivel()
        {
            List<string[]> tabsName = _tabControl.TabPages.Select(x => new string[] { x.Name, x.Text }).ToList();
            switch (_tipo)
            {
                case TipoGestorPestaña.EXPEDIENTE:
                    VPExpedientes().tipoExp = tipoExp;
                    return VPExpedientes().VisibilidadSegundoNivel(tabsName, _VistaModulo);
                case TipoGestorPestaña.FACTURA:
                case TipoGestorPestaña.RECIBIDA:
                    VPFacturas().tipoEntidad = VPFacturas().EsConfiguracionPorTipo() ? tipoEntidad : "";
                    return VPFacturas().VisibilidadSegundoNivel(tabsName, _VistaModulo);
                case TipoGestorPestaña.CLIENTE:
                    VPClientes().tipoBD = tipoBD;
                    VPClientes().tipoEntidad = VPClientes().EsConfiguracionPorTipo() ? tipoEntidad : "";
                    return VPClientes().VisibilidadSegundoNivel(tabsName, _VistaModulo);
                case TipoGestorPestaña.OPORTUNIDAD:
                    VPOportunidades().tipoEntidad = VPOportunidades().EsConfiguracionPorTipo() ? tipoEntidad : "";
                    return VPOportunidades().VisibilidadSegundoNivel(tabsName, _VistaModulo);
                case TipoGestorPestaña.ACTUACION:
                    VPActuaciones().tipoEntidad = _configuracion.MostrarPestañasConTipoActu ? tipoEntidad : "";
                    return VPActuaciones().VisibilidadSegundoNivel(tabsName, _VistaModulo);
                case TipoGestorPestaña.PREVCOBRO:
                    // The value "exp" marks prevcobros of an expediente. When per-type
                    // configuration is on, that same string also becomes the type filter.
                    VPPrevCobros().EsPrevcobrosDeExpediente = tipoEntidad == "exp";
                    VPPrevCobros().tipoEntidad = VPPrevCobros().EsConfiguracionPorTipo() ? tipoEntidad : "";
                    return VPPrevCobros().VisibilidadSegundoNivel(tabsName, _VistaModulo);
                case TipoGestorPestaña.ECONOMICO:
                    VPEconomico().EsPrevcobrosDeExpediente = tipoEntidad == "exp";
                    VPEconomico().tipoEntidad = VPEconomico().EsConfiguracionPorTipo() ? tipoEntidad : "";
                    return VPEconomico().VisibilidadSegundoNivel(tabsName, _VistaModulo);
                case TipoGestorPestaña.ARTICULOS:
                    // Articles are never filtered by type.
                    VPArticulos().tipoEntidad = "";
                    return VPArticulos().VisibilidadSegundoNivel(tabsName, _VistaModulo);
                default:
                    // REPRESENTANTE and CONTACTO reach this, so AplicarVisualizacion throws for
                    // them once a tab control is present.
                    throw new Exception("Error al cargar la visualizacion de las pestañas");
            }
        }

        /// <summary>
        /// Tells the setters whether a type change requires a reload. RECIBIDA, ECONOMICO,
        /// ARTICULOS, REPRESENTANTE and CONTACTO return false, so for them only the opportunity
        /// recobros case could raise the event.
        /// </summary>
        private bool FiltroTipoActivado()
        {
            switch (_tipo)
            {
                case TipoGestorPestaña.ACTUACION:
                    return VPActuaciones().EsConfiguracionPorTipo();
                case TipoGestorPestaña.CLIENTE:
                    return VPClientes().EsConfiguracionPorTipo();
                case TipoGestorPestaña.OPORTUNIDAD:
                    return VPOportunidades().EsConfiguracionPorTipo();
                case TipoGestorPestaña.EXPEDIENTE:
                    return VPExpedientes().EsConfiguracionPorTipo();
                case TipoGestorPestaña.FACTURA:
                    return VPFacturas().EsConfiguracionPorTipo();
                case TipoGestorPestaña.PREVCOBRO:
                    return VPPrevCobros().EsConfiguracionPorTipo();
                default:
                    return false;
            }
        }

        /// <summary>
        /// Names not found in the target are ignored by both removal helpers.
        /// </summary>
        private void OcultarPestañas(List<string> tabsName, bool verConfiguracion)
        {
            foreach (string tab in tabsName)
            {
                if (verConfiguracion)
                    EliminarPestañaConfiguracion(tab);
                else
                    EliminarPestañaControl(tab);
            }
        }

        private void EliminarPestañaControl(string tabName)
        {
            // Matches by page Name and removes only the first match.
            XtraTabPage tabToDelete = _tabControl.TabPages.FirstOrDefault(x => x.Name == tabName);
            if (tabToDelete != null)
                _tabControl.TabPages.Remove(tabToDelete);
        }

        private void EliminarPestañaConfiguracion(string tabName)
        {
            // Matches by descripcion, which holds the page Name taken when the snapshot was built.
            VisualizacionPestañas tabToDelete = pestañasConfigurables.FirstOrDefault(x => x.descripcion == tabName);
            if (tabToDelete != null)
                pestañasConfigurables.Remove(tabToDelete);
        }

        private void CallFormClose(DialogResult res, bool cambios = false, bool recargarCombo = false)
        {
            // The script warning is shown on every close, including Cancel, before any reload
            // events.
            persoPesManager.MostrarAvisoScript();
            if (recargarCombo) RecargarComboTipos?.Invoke(this, new EventArgs());

            if (res == DialogResult.OK || cambios)
            {
                // The cache is reset only when the list was pruned in supervisor mode; after that,
                // the owner is asked to rebuild the tabs.
                if (_tabsModoSupervisorCargadas) ResetearCache();
                RecargarPestañas?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Builds the key under which tab order is stored. A type suffix is appended only when
        /// per-type configuration is on and a type value exists. For example, an actuación with
        /// entity 2 and type "X" gives Comun\EditarActuacion\Expedientes\tabPrincipal\tipoActu\X.
        /// </summary>
        public string GetClaveRegistro(string tipoEntidad_p = null)
        {
            switch (_tipo)
            {
                case TipoGestorPestaña.ACTUACION:
                    string tipoActu = VPActuaciones().EsConfiguracionPorTipo() && !string.IsNullOrEmpty(tipoEntidad_p)
                        ? string.Format("\\tipoActu\\{0}", tipoEntidad_p) : "";
                    return string.Format("Comun\\EditarActuacion\\{0}\\tabPrincipal{1}", persoPesManager._entidad == 2 ? "Expedientes" : "Clientes", tipoActu);
                case TipoGestorPestaña.OPORTUNIDAD:
                    string tipoOpor = VPOportunidades().EsConfiguracionPorTipo() && !string.IsNullOrEmpty(tipoEntidad_p)
                        ? string.Format("\\tipoOpor\\{0}", tipoEntidad_p) : "";
                    return string.Format("Comun\\EditarOportunidades\\tabPrincipal{0}", tipoOpor);
                case TipoGestorPestaña.EXPEDIENTE:
                    // Uses the tipoExp code instead of the argument. A code of 5 gives
                    // Comun\EditarExpediente\tabPrincipal\itipoexp5, and a null type or a code of
                    // 0 or less leaves the suffix off.
                    string tipoExpediente = VPExpedientes().EsConfiguracionPorTipo() && tipoExp != null && tipoExp.codigo > 0
                        ? string.Format("\\itipoexp{0}", tipoExp.codigo) : "";
                    return string.Format("Comun\\EditarExpediente\\tabPrincipal{0}", tipoExpediente);
                case TipoGestorPestaña.CLIENTE:
                    tipoOpor = VPClientes().EsConfiguracionPorTipo() && !string.IsNullOrEmpty(tipoEntidad_p)
                        ? string.Format("\\tipoCliente\\{0}", tipoEntidad_p) : "";
                    // tipoBD is formatted with its enum name and forms part of the path even when
                    // there is no type suffix.
                    return string.Format("Comun\\EditarCliente\\{0}\\tabPrincipal{1}", tipoBD, tipoOpor);
                case TipoGestorPestaña.FACTURA:
                case TipoGestorPestaña.RECIBIDA:
                    string tipoFac = VPFacturas().EsConfiguracionPorTipo() && !string.IsNullOrEmpty(tipoEntidad_p)
                        ? string.Format("\\tipoProf\\{0}", tipoEntidad_p) : "";
                    // Issued and received invoices keep separate keys through the Facturas or
                    // Recibida segment.
                    return string.Format("Comun\\{0}\\EditarFactura\\tabPrincipal{1}", _tipo == TipoGestorPestaña.FACTURA ? "Facturas" : "Recibida", tipoFac);
                case TipoGestorPestaña.PREVCOBRO:
                    string tipoPrevt = VPPrevCobros().EsConfiguracionPorTipo() && !string.IsNullOrEmpty(tipoEntidad_p)
                        ? string.Format("\\tipoPrevCobros\\{0}", tipoEntidad_p) : "";
                    return string.Format("Comun\\EditarPrevCobros\\tabPrincipal{0}", tipoPrevt);
                case TipoGestorPestaña.ECONOMICO:
                    tipoOpor = VPFacturas().EsConfiguracionPorTipo() && !string.IsNullOrEmpty(tipoEntidad_p)
                        ? string.Format("\\tipoPrevCobros\\{0}", tipoEntidad_p) : "";
                    return string.Format("Comun\\Economico\\tabPrincipal{0}", tipoOpor);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Passes false to the instance's ResetearCache. ARTICULOS has no case.
        /// </summary>
        private void ResetearCache()
        {
            switch (_tipo)
            {
                case TipoGestorPestaña.ACTUACION:
                    VPActuaciones().ResetearCache(false);
                    break;
                case TipoGestorPestaña.CLIENTE:
                    VPClientes().ResetearCache(false);
                    break;
                case TipoGestorPestaña.OPORTUNIDAD:
                    VPOportunidades().ResetearCache(false);
                    break;
                case TipoGestorPestaña.EXPEDIENTE:
                    VPExpedientes().ResetearCache(false);
                    break;
                case TipoGestorPestaña.FACTURA:
                case TipoGestorPestaña.RECIBIDA:
                    VPFacturas().ResetearCache(false);
                    break;
                case TipoGestorPestaña.PREVCOBRO:
                    VPPrevCobros().ResetearCache(false);
                    break;
                case TipoGestorPestaña.ECONOMICO:
                    VPEconomico().ResetearCache(false);
                    break;
            }
        }
        #endregion

        #region VisuPest
        /// <summary>
        /// Each accessor calls GetInstance on every use with the current context; forzar true asks
        /// for a rebuild. Opportunity instances also depend on tipoOportunidad, invoice instances
        /// on nuevaFactura and on whether _tipo differs from FACTURA, and economic instances on
        /// tipoBD.
        /// </summary>
        private VisualizacionPestañasActuaciones VPActuaciones(bool forzar = false) => VisualizacionPestañasActuaciones.GetInstance(contexto, tipoApp.escritorio, forzar);
        private VisualizacionPestañasClientes VPClientes(bool forzar = false) => VisualizacionPestañasClientes.GetInstance(contexto, tipoApp.escritorio, forzar);
        private VisualizacionPestañasOportunidades VPOportunidades(bool forzar = false) => VisualizacionPestañasOportunidades.GetInstance(contexto, tipoApp.escritorio, forzar, tipoOportunidad);
        private VisualizacionPestañaExpedientes VPExpedientes(bool forzar = false) => VisualizacionPestañaExpedientes.GetInstance(contexto, tipoApp.escritorio, forzar);
        private VisualizacionPestañasFact VPFacturas(bool forzar = false) => VisualizacionPestañasFact.GetInstance(contexto, nuevaFactura, _tipo != TipoGestorPestaña.FACTURA, tipoApp.escritorio, forzar);
        private VisualizacionPestañasPrevCobros VPPrevCobros(bool forzar = false) => VisualizacionPestañasPrevCobros.GetInstance(contexto, tipoApp.escritorio, forzar);
        private VisualizacionPestañasEconomico VPEconomico(bool forzar = false) => VisualizacionPestañasEconomico.GetInstance(contexto, tipoApp.escritorio, forzar, tipoBD == tipoCliente.ninguno, tipoBD);
        private VisualizacionPestañasArticulos VPArticulos(bool forzar = false) => VisualizacionPestañasArticulos.GetInstance(contexto, tipoApp.escritorio, forzar);
        #endregion

        private void AplicarEstilosTitulosPestañasPerso(long? idEntidad)
        {
            // Returns early without a tab control, without an entity id, or when persoPesManager
            // or its TieneDatos list is null.
            if (!PestanhasPersonalizadas || _tabControl == null || !idEntidad.HasValue || persoPesManager?.TieneDatos == null)
                return;

            // Collects the ids of the custom tabs that hold data for this entity.
            var pestConDatos = persoPesManager.TieneDatos.Where(x => x.codigo == idEntidad).Select(x => x.idPestana).ToList();
            foreach (XtraTabPage p in _tabControl.TabPages)
                if (p.Name.StartsWith("pgTabPerso"))
                {
                    // The tab id is made from all digits in the page name; for example,
                    // "pgTabPerso12" gives 12.
                    int idPest = Convert.ToInt32(new string(p.Name.Where(c => "0123456789".Contains(c)).ToArray()));
                    MarcarComoPestanaPersoSinDatos(p, !pestConDatos.Contains(idPest));
                }
        }

        /// <summary>
        /// Builds a new font from the current header font with only the style changed: Bold when
        /// sindatos is true, Regular otherwise. Family and size are kept.
        /// </summary>
        public static void MarcarComoPestanaPersoSinDatos(XtraTabPage tab, bool sindatos)
        {
            if (sindatos)
                tab.Appearance.Header.Font = new System.Drawing.Font(tab.Appearance.Header.Font, System.Drawing.FontStyle.Bold);
            else
                tab.Appearance.Header.Font = new System.Drawing.Font(tab.Appearance.Header.Font, System.Drawing.FontStyle.Regular);
        }
    }
}
