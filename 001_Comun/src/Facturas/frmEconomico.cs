/*
 * Hosts the economic window for one client or for one case file (expediente) and fills its tabs
 * one at a time. The static CrearFormEconomico overloads build a window ID, return null when that
 * window is already open, and otherwise set inumexp/iyear through an object initializer, which
 * decides whether the form works in client or expediente mode. On Load, Inicializar sets the title
 * and builds the tabs through GestorPestañas. It then picks the start tab and loads only the
 * selected tab's panel. After that it subscribes to page changes, so each later tab switch reloads
 * its panel through CargarDatos. Panels call back through OnActualizar to reload, and through
 * ConceptosModificados and OnFacturado to save edited concepts or to jump to the tab of the
 * document they produced.
 */
using Comun.AppContext;
using static Comun.Auxiliar.Disenho;
using Comun.Clientes.Pestañas;
using Comun.Comisiones.Pestañas;
using Comun.Facturas.Clases;
using Comun.Facturas.Forms;
using Comun.Facturas.Pestañas;
using Comun.Properties;
using Controles;
using DevExpress.Charts.Native;
using Modelo;
using Modelo.Configuracion;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioFacturacion;
using Modelo.Servicios.ServicioPerso;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.Clientes.Auxiliar;
using Comun.Facturas.Forms;
using Modelo.Gestor;
using Modelo.Servicios;
using Modelo.Servicios.ServicioExpedientesResumen;
using Modelo.Servicios.ServicioOportunidades;

namespace Comun.Facturas {
    public partial class frmEconomico : MNMultipleForm {
        GestorPestañas GestorPestañas;
        ContextoUsu contexto;
        clientes cliente;
        expedien _Expediente;
        clientes _clientePrincipal;
        /// <summary>
        /// Each value must equal the Tag string of its tab page in the designer, for example
        /// tabSaldos has Tag "12"; Seleccionada and ComprobarPestanhaInicio find tabs only through
        /// that match.
        /// </summary>
        enum EPestañas {
            Cobros = 0,
            Facturas = 1,
            Proformas = 2,
            Albaranes = 3,
            Pedidos=4,
            Presupuestos=5,
            OrdenesTrabajo=6,
            Previas=7,
            Previas1=8,
            Previas2=9,
            Previas3=10,
            Pendiente = 11,
            Saldos=12,
            ResumenEconomico=13,
            Comisiones=14,
            SaldosRecobros=15
        }
        /// <summary>
        /// The context must be a ContextoCom here, otherwise this cast throws InvalidCastException.
        /// </summary>
        string instancia => ((ContextoCom)contexto).instancia;
        int numEmpresa => contexto.numEmpresa;
        Operador operador => contexto.operador;
        config configuracion => contexto.configuracion;
        /// <summary>
        /// The lookup is cached in _Expediente after the first non-null result; a null result is
        /// queried again on the next access.
        /// </summary>
        expedien Expediente { get { if (_Expediente == null) _Expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, false); return _Expediente; } }
        /// <summary>
        /// Guarda el icodcli del primer cliente
        /// </summary>
        int icodcliPrincipal
        {
            get
            {
                // -1 means not resolved yet: client forms already copy the code in the
                // constructor, and expediente forms take the expediente's codcliente on first
                // read.
                if (icodcli == -1)
                {
                    // esExpediente depends on inumexp/iyear, which are set by the object
                    // initializer after the constructor, so this getter must not run inside the
                    // constructor.
                    if (!esExpediente)
                        icodcli = cliente?.icodcli ?? -1;
                    else
                        icodcli = Expediente?.codcliente ?? -1;
                }
                return icodcli;
            }
        }
        /// <summary>
        /// Guarda el Cliente del primer cliente
        /// </summary>
        clientes ClientePrincipal
        {
            get
            {
                // Stays null when no client code could be resolved (-1); in client mode it is the
                // same object passed to the constructor.
                if (_clientePrincipal == null && icodcliPrincipal != -1)
                {
                    if (!esExpediente)
                        _clientePrincipal = cliente;
                    else
                        _clientePrincipal = ServicioClientes.buscarCliente(instancia, numEmpresa, icodcliPrincipal, false);
                }
                return _clientePrincipal;
            }
        }

        Modelo.Servicios.ServicioFacturacion.ServicioFacturacion ServicioFacturacion => Modelo.Factorias.Servicios.ServicioFacturacion;
        Modelo.Servicios.ServicioClientes.ServicioClientes ServicioClientes => Modelo.Factorias.Servicios.ServicioClientes;

        /// <summary>
        /// Write-only switch: true requests the Comisiones tab (value 14) as the start tab; false
        /// clears the request only when it was that tab, leaving any other start tab in place.
        /// </summary>
        public bool InicioComisiones {
            set {
                if (value)
                    pestanhaInicio = 14;
                else
                {
                    if(pestanhaInicio == 14)
                        pestanhaInicio = null;
                }
            }
        }

        /// <summary>
        /// Reads the selected page's Tag as an integer, so Tag "13" gives ResumenEconomico; a page
        /// must be selected or this throws.
        /// </summary>
        private EPestañas Seleccionada => (EPestañas)Convert.ToInt32(tabPrincipal.SelectedTabPage.Tag);
        /// <summary>
        /// El número de expediente. Sirve para detectar si en el constructor se envió valores de expediente
        /// </summary>
        int inumexp = -1;
        /// <summary>
        /// El anho del expediente. Sirve para detectar si en el constructor se envió valores de expediente
        /// </summary>
        int iyear = -1;
        /// <summary>
        /// Cached client code read by icodcliPrincipal; -1 marks it as unresolved.
        /// </summary>
        int icodcli = -1;
        /// <summary>
        /// Enum value of the tab to select at startup, or null to keep the designer or registry
        /// selection.
        /// </summary>
        int? pestanhaInicio = null;

        /// <summary>
        /// Expediente mode needs both a positive number and a non-negative year; the default -1/-1
        /// always means client mode.
        /// </summary>
        bool esExpediente => inumexp > 0 && iyear >= 0;

        private frmEconomico(ContextoUsu contexto, clientes cliente)
        {
            InitializeComponent();
            this.contexto = contexto;
            this.cliente = cliente;
            // Seeds the client code so icodcliPrincipal needs no lookup in client mode.
            icodcli = cliente?.icodcli ?? -1;
            Icon = Resources.ico_facturacion_emitida;
        }

        public static frmEconomico CrearFormEconomico(ContextoUsu contexto, int inumexp, int iyear) => CrearFormEconomico(contexto, null, inumexp, iyear);

        public static frmEconomico CrearFormEconomico(ContextoUsu contexto, int icodcli, bool inicioComisiones = false)
        {
            // The client is looked up first and then passed to the general overload with -1/-1, so
            // this path always opens in client mode.
            var cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(((ContextoCom)contexto).instancia, contexto.numEmpresa, icodcli, true);
            return CrearFormEconomico(contexto, cliente, -1, -1, inicioComisiones);
        }

        public static frmEconomico CrearFormEconomico(ContextoUsu contexto, clientes cliente, int inumexp = -1, int iyear = -1, bool inicioComisiones = false)
        {
            // Uses the same test as esExpediente, so the ID is keyed by expediente number and year
            // or by the client code; in client mode cliente must not be null.
            String windowID = (inumexp > 0 && iyear >= 0) ?
                               GetWindowIdExpedientes(contexto.numEmpresa, inumexp, iyear, MNMultipleForm.TipoVentana.Economico) : GetWindowIdClientes(contexto.numEmpresa, cliente.icodcli, TipoVentana.Economico);

            // Callers receive null when a window with this ID is already open and must check for
            // it.
            if (GestionVentanas.ComprobarVentanaAbierta(windowID, false))
                return null;

            if (!TienePermisos(((ContextoCom)contexto).instancia, contexto.numEmpresa, contexto.operador, cliente))
                return null;

            // The initializer runs after the constructor, so inumexp, iyear and the start tab are
            // in place before Load triggers Inicializar.
            return new frmEconomico(contexto, cliente) { inumexp = inumexp, iyear = iyear, InicioComisiones = inicioComisiones, MN_WINDOW_ID = windowID };
        }
        void OpcionesVisualizacion()
        {
            // Client forms always show the accounting configuration entry; expediente forms show
            // it only when configuracion.bconfcontableexp is set.
            mnuIrEconomico.Visible = !esExpediente || (esExpediente && configuracion.bconfcontableexp);
        }

        void SetTituloVentana()
        {
            // Gives "Económico Exp: " in expediente mode, and "Económico " followed by the client
            // name otherwise; the expediente form appends "number/year" and " - Cli: name" when a
            // principal client exists.
            String text = string.Format("Económico {0}", esExpediente ? "Exp: " : "");
            if (esExpediente)
                Text = text + string.Format("{0}/{1}{2}", Expediente.expediente, Expediente.iyear, ClientePrincipal != null ? " - Cli: " + ClientePrincipal.snombrecli : "");
            else
                Text = text + string.Format("{0}", cliente != null ? cliente.snombrecli : "");
        }

        /// <summary>
        /// Returns true for every input, so in CrearFormEconomico only the open-window check can
        /// refuse to build the form.
        /// </summary>
        private static bool TienePermisos(string instancia, int numEmpresa, Operador operador, clientes cliente) => true;
        

        void CrearPestañas()
        {
            // Expediente mode keys the tab manager on the expediente module and its ID built from
            // number and year; client mode derives the module from the client's tipobd plus 100,
            // falling back to 0 and 100 with code -1 when there is no client.
            if (esExpediente)
                GestorPestañas = new GestorPestañas(tabPrincipal, TipoGestorPestaña.Clientes, ModulosControl.Expedientes,
                    entidad: Modelo.Servicios.ServicioPerso.ServicioPerso.DicModuloEntidadGrupo[ModulosControl.Expedientes].Item1[0], codigo: Modelo.Servicios.ServicioExpedientes.ServicioExpedientes.getIdExpediente(inumexp, iyear));
            else
                GestorPestañas = new GestorPestañas(tabPrincipal, TipoGestorPestaña.Clientes, ServicioPerso.GetModuloTipoBD((Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente)(cliente != null ? (cliente.tipobd + 100) : 0)),
                    cliente != null ? cliente.tipobd + 100 : 100, cliente?.icodcli ?? -1);
            // Visibility is applied straight away and again whenever the manager raises
            // RecargarPestañas.
            GestorPestañas.PestanhasPersonalizadas = false;
            GestorPestañas.AplicarVisualizacion();
            GestorPestañas.RecargarPestañas += RecargarPestañas;

            // Only the start tab's concept panel gets its configuration button here; the other
            // panels enable theirs when their loaders run.
            if (Seleccionada == EPestañas.Pendiente)
                pnlConceptosPendientes.MostrarBotonConfiguracion = true;
            else if (Seleccionada == EPestañas.Saldos)
                pnlSaldos.MostrarBotonConfiguracion = true;

            // Labels come from the same FormExpCue keys that the rename menu writes, so renamed
            // tabs keep their names the next time the form opens.
            tabPrevias.Text = AppContext.AppContext.EtiquetasIni.obtenerValor("FormExpCue", "CuePrevi");
            tabPrevias1.Text = AppContext.AppContext.EtiquetasIni.obtenerValor("FormExpCue", "CuePrevi1");
            tabPrevias2.Text = AppContext.AppContext.EtiquetasIni.obtenerValor("FormExpCue", "CuePrevi2");
            tabPrevias3.Text = AppContext.AppContext.EtiquetasIni.obtenerValor("FormExpCue", "CuePrevi3");

            // cargarTabRegistro runs last, after the visibility and labels above have been set.
            tabPrincipal.cargarTabRegistro();
        }

        void AñadirEventos()
        {
            // Removing before adding keeps a single subscription even if this runs more than once.
            tabPrincipal.SelectedPageChanged -= tabPrincipal_SelectedPageChanged;
            tabPrincipal.SelectedPageChanged += tabPrincipal_SelectedPageChanged;
        }
        /// <summary>
        /// Runs on every tab switch once Inicializar has finished; the previous page is passed on
        /// so Comisiones can switch back when access is refused.
        /// </summary>
        private void tabPrincipal_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            OpcionesVisualizacion();

            CargarDatos(e.PrevPage);
        }
        /// <summary>
        /// Facturas, and any tab not listed, map to OFICIAL.
        /// </summary>
        private ClaseCuenta getTipoPorPestanha(EPestañas pestanha)
        {
            switch(pestanha)
            {
                case EPestañas.Albaranes:
                    return ClaseCuenta.ALBARAN;
                case EPestañas.Presupuestos:
                    return ClaseCuenta.PRESUPUESTO;
                case EPestañas.Proformas:
                    return ClaseCuenta.PROFORMA;
                case EPestañas.OrdenesTrabajo:
                    return ClaseCuenta.PARTE_TRABAJO;
                case EPestañas.Pedidos:
                    return ClaseCuenta.PEDIDO;
                default:
                    return ClaseCuenta.OFICIAL;
            }
        }
        /// <summary>
        /// All six document tabs share the pnlFacturas type; pnlFacturas is the default, and the
        /// switch swaps in the panel that belongs to the selected tab.
        /// </summary>
        private void CargarPanelFacturas(EPestañas Seleccionada)
        {
            ClaseCuenta tipo = getTipoPorPestanha(Seleccionada);
            pnlFacturas pnl = pnlFacturas;
            switch (Seleccionada)
            {
                case EPestañas.Presupuestos:
                    pnl = pnlPresupuestos;
                    break;
                case EPestañas.Proformas:
                    pnl = pnlProformas;
                    break;
                case EPestañas.Pedidos:
                    pnl = pnlPedidos;
                    break;
                case EPestañas.Albaranes:
                    pnl = pnlAlbaranes;
                    break;
                case EPestañas.OrdenesTrabajo:
                    pnl = pnlOrdenesTrabajo;
                    break;
            }

            // Expediente mode filters by number and year, client mode by the client object, both
            // for the current ejercicio and the document class chosen above.
            if (esExpediente)
                pnl.Inicializar(contexto, AppContext.AppContext.ejercicio, inumexp, iyear, tipo);
            else
                pnl.Inicializar(contexto, AppContext.AppContext.ejercicio, cliente, tipo);

            pnl.MostrarBotonConfiguracion = true;
            pnl.OnConfiguracion += (s, e) =>
            {
                mnuConfig.Show((Control)s, new Point(0, ((Control)s).Height), ToolStripDropDownDirection.Left);
            };
            // Removing ActualizarPanel before adding it keeps one reload handler, even though this
            // method runs each time the tab is shown.
            pnl.OnActualizar -= ActualizarPanel;
            pnl.OnActualizar += ActualizarPanel;
        }
        /// <summary>
        /// One method serves both concept tabs: saldos=true uses pnlSaldos in Saldos mode, the
        /// default uses pnlConceptosPendientes in Pendiente mode.
        /// </summary>
        private void CargarPanelCuentas(bool saldos = false)
        {
            pnlConceptos panel = saldos ? pnlSaldos : pnlConceptosPendientes;
            panel.ConceptosModificados += ConceptosModificados;
            panel.OnFacturado += CuentasFacturadas;
            panel.PosicionBotones = PosicionPnlBotones.Inferior;
            panel.EstiloBotonesGrid = EstiloBotones.SoloTexto;

            // Example: client 57 gives codigo 57 and iyear -1; expediente 12 of year 3 gives
            // codigo 12 and iyear 3.
            int codigo = esExpediente ? inumexp : icodcliPrincipal;
            int iyear = esExpediente ? this.iyear : -1;
            panel.Inicializar(contexto, AppContext.AppContext.ejercicio, saldos ? pnlConceptos.ETipo.Saldos : pnlConceptos.ETipo.Pendiente, codigo, iyear);
            // After initialization the panel loads balances or pending concepts with the same
            // code/year pair.
            if (saldos)
                panel.CargarSaldos(esExpediente ? inumexp : icodcliPrincipal, esExpediente ? this.iyear : -1);
            else
                panel.CargarConceptosPendientes(esExpediente ? inumexp : icodcliPrincipal, esExpediente ? this.iyear : -1);
            panel.MostrarBotonConfiguracion = true;
            panel.OnConfiguracion += (s, e) =>
            {
                mnuConfig.Show((Control)s, new Point(0, ((Control)s).Height), ToolStripDropDownDirection.Left);
            };
            panel.OnActualizar -= ActualizarPanel;
            panel.OnActualizar += ActualizarPanel;
        }
        /// <summary>
        /// Reloads whatever tab is selected now, so any panel's OnActualizar refreshes the visible
        /// data.
        /// </summary>
        private void ActualizarPanel(object sender, EventArgs e)
        {
            CargarDatos();
        }
        /// <summary>
        /// Maps the previas tab to a TipoPrevia in two steps: first the tab picks the client or
        /// expediente variant, then the TipoPrevia picks which of the four pnlPrevias controls to
        /// load.
        /// </summary>
        private void CargarPanelPrevias(EPestañas sel)
        {
            // Starts with the base variant, which is also what the Previas case sets.
            TipoPrevia tipoPrevia = esExpediente ? TipoPrevia.PreviExp : TipoPrevia.PreviCli;

            switch (sel)
            {
                case EPestañas.Previas:
                    tipoPrevia = esExpediente ? TipoPrevia.PreviExp : TipoPrevia.PreviCli;
                    break;

                case EPestañas.Previas1:
                    tipoPrevia = esExpediente ? TipoPrevia.PreviExp1 : TipoPrevia.PreviCli1;
                    break;

                case EPestañas.Previas2:
                    tipoPrevia = esExpediente ? TipoPrevia.PreviExp2 : TipoPrevia.PreviCli2;
                    break;

                case EPestañas.Previas3:
                    tipoPrevia = esExpediente ? TipoPrevia.PreviExp3 : TipoPrevia.PreviCli3;
                    break;
            }

            pnlPrevias pnl = null;
            switch (tipoPrevia)
            {
                case TipoPrevia.PreviCli:
                case TipoPrevia.PreviExp:
                    pnl = pnlPrevias;
                    break;

                case TipoPrevia.PreviCli1:
                case TipoPrevia.PreviExp1:
                    pnl = pnlPrevias1;
                    break;

                case TipoPrevia.PreviCli2:
                case TipoPrevia.PreviExp2:
                    pnl = pnlPrevias2;
                    break;

                case TipoPrevia.PreviCli3:
                case TipoPrevia.PreviExp3:
                    pnl = pnlPrevias3;
                    break;
            }
            // pnl stays null only for a TipoPrevia outside the eight listed, and then nothing is
            // loaded.
            if (pnl != null)
            {
                pnl.MostrarBotonConfiguracion = true;
                // When a client object exists its code is passed instead of inumexp; iyear remains
                // -1 in client mode.
                pnl.Inicializar(contexto, cliente?.icodcli ?? inumexp, tipoPrevia, iyear);
                pnl.OnConfiguracion += (s, e) =>
                {
                    mnuConfig.Show((Control)s, new Point(0, ((Control)s).Height), ToolStripDropDownDirection.Left);
                };
                pnl.OnActualizar -= ActualizarPanel;
                pnl.OnActualizar += ActualizarPanel;
            }
        }
        /// <summary>
        /// Loads only the selected tab, so hidden tabs make no queries until they are opened;
        /// prevPage is non-null only when the call comes from a tab change.
        /// </summary>
        void CargarDatos(DevExpress.XtraTab.XtraTabPage prevPage = null)
        {
            switch (Seleccionada)
            {
                case EPestañas.Cobros:
                    // The cobros panel loads with the expediente's number/year or with the client
                    // object.
                    pnlPrevCobro.posicionPnlBotones = PosicionPnlBotones.Inferior;
                    if(esExpediente)
                        pnlPrevCobro.CargarDatos(contexto, inumexp, iyear);
                    else
                        pnlPrevCobro.CargarDatos(contexto, cliente);
                    pnlPrevCobro.MostrarBotonConfiguracion = true;
                    pnlPrevCobro.OnConfiguracion += (s, e) =>
                    {
                        mnuConfig.Show((Control)s, new Point(0, ((Control)s).Height), ToolStripDropDownDirection.Left);
                    };
                    pnlPrevCobro.OnActualizar -= ActualizarPanel;
                    pnlPrevCobro.OnActualizar += ActualizarPanel;
                    break;
                case EPestañas.Facturas:
                case EPestañas.Proformas:
                case EPestañas.Albaranes:
                case EPestañas.Pedidos:
                case EPestañas.Presupuestos:
                case EPestañas.OrdenesTrabajo:
                    CargarPanelFacturas(Seleccionada);
                    break;
                case EPestañas.Previas:
                case EPestañas.Previas1:
                case EPestañas.Previas2:
                case EPestañas.Previas3:
                    CargarPanelPrevias(Seleccionada);
                    break;
                case EPestañas.Pendiente:
                    CargarPanelCuentas();
                    break;
                case EPestañas.Saldos:
                    CargarPanelCuentas(true);
                    break;
                // In expediente mode the client code is 0 and the flag is true; in client mode the
                // expediente values are 0 and the client code falls back to 0 when there is no
                // client.
                case EPestañas.ResumenEconomico:
                    if(esExpediente)
                        pnlPestañaResumenEconomico1.Inicializar(contexto, 0, true, inumexp, iyear);
                    else
                        pnlPestañaResumenEconomico1.Inicializar(contexto, cliente?.icodcli ?? 0, false, 0, 0);
                    break;
                case EPestañas.Comisiones:
                    pnlPestañaComisiones.OnConfiguracion += (s, e) =>
                    {
                        mnuConfig.Show((Control)s, new Point(0, ((Control)s).Height), ToolStripDropDownDirection.Left);
                    };
                    // Client mode passes the client code with -1 as the year, or 0 when there is
                    // no client.
                    if (esExpediente)
                        pnlPestañaComisiones.Inicializar(inumexp, iyear);
                    else
                        pnlPestañaComisiones.Inicializar(cliente?.icodcli ?? 0, -1);

                    // When the panel reports no permission, the form switches back to the previous
                    // tab or, at startup, to the first visible tab; that switch raises
                    // SelectedPageChanged and loads the new tab once the handler is subscribed.
                    if ( !pnlPestañaComisiones.TienePermiso )
					{
                        if(prevPage != null)
                            tabPrincipal.SelectedTabPage = prevPage;
                        else
                            tabPrincipal.SelectedTabPage = tabPrincipal.TabPages.FirstOrDefault(t => t.PageVisible);
                    }
                    break;
                case EPestañas.SaldosRecobros:
                    // The previa type for recobros comes from the opportunities service, and the
                    // principal client is passed in both modes, so an expediente form shows its
                    // client's data.
                    var tipoPre = Modelo.Factorias.Servicios.ServicioOportunidades.ObtenerTipoPreviaRecobros(instancia, numEmpresa);
                    pnlSaldosRecobros.Inicializar(contexto, icodcliPrincipal, tipoPre, 0, -1, false);
                    break;
            }
        }
        /// <summary>
        /// Order matters: tabs must exist before the start tab is chosen, data loads for the final
        /// selection, and the page-change handler is added last, so selections made during setup do
        /// not each trigger a load.
        /// </summary>
        void Inicializar()
        {
            // Both concept panels place their buttons at the bottom before either is initialized.
            pnlConceptosPendientes.PosicionBotones = pnlSaldos.PosicionBotones = PosicionPnlBotones.Inferior;
            SetTituloVentana();
            CrearPestañas();
            ComprobarPestanhaInicio();
            OpcionesVisualizacion();
            CargarDatos();
            AñadirEventos();
        }

        /// <summary>
        /// Selects the requested start tab by matching its Tag; if no page has that Tag the current
        /// selection is kept.
        /// </summary>
        private void ComprobarPestanhaInicio()
        {
            EPestañas pestanha = EPestañas.Albaranes;

            if (pestanhaInicio != null)
            {
                // A numeric string parses even for values the enum does not define, for example
                // "99"; such a value matches no Tag, so nothing changes.
                if(Enum.TryParse<EPestañas>(pestanhaInicio.ToString(), out pestanha))
                {
                    var pagina = tabPrincipal.TabPages.FirstOrDefault(x => x.Tag?.ToString() == ((int)pestanha).ToString());
                    if (pagina != null)
                        tabPrincipal.SelectedTabPage = pagina;
                }
            }
        }

        /// <summary>
        /// Raised by a concept panel after invoicing: it jumps to the tab for the document class
        /// produced, and the tab change then loads that tab's panel.
        /// </summary>
        void CuentasFacturadas(object sender, ClaseCuenta cc)
        {
            DevExpress.XtraTab.XtraTabPage tabPage = null;
            switch (cc)
            {
                case ClaseCuenta.OFICIAL:
                    tabPage = tabFacturas;
                    break;
                case ClaseCuenta.PROFORMA:
                    tabPage = tabProformas;
                    break;
                case ClaseCuenta.PEDIDO:
                    tabPage = tabPedidos;
                    break;
                case ClaseCuenta.PRESUPUESTO:
                    tabPage = tabPresupuestos;
                    break;
                case ClaseCuenta.PARTE_TRABAJO:
                    tabPage = tabOrdenesTrabajo;
                    break;
                case ClaseCuenta.ALBARAN:
                    tabPage = tabAlbaranes;
                    break;
            }
            // Classes without a tab here, and tabs hidden by the tab configuration, leave the
            // current tab selected.
            if (tabPage == null || !tabPage.PageVisible)
                return;
            tabPrincipal.SelectedTabPage = tabPage;
        }
        /// <summary>
        /// Saves each changed concept of the visible concept panel into its client account line,
        /// then copies the account's saved values back into the concept.
        /// </summary>
        void ConceptosModificados(object sender, ListChangedEventArgs e)
        {
            pnlConceptos panel = Seleccionada == EPestañas.Saldos ? pnlSaldos : pnlConceptosPendientes;
            foreach (Concepto concepto in panel.ICuentasDeConceptosCambiados.Keys)
            {
                // Concepts that are already saved are skipped, so running this again does not
                // write the same change twice.
                if (concepto.estado == Concepto.estadoConcepto.PERSISTIDO)
                    continue;

                ICuenta iCuenta = panel.ICuentasDeConceptosCambiados[concepto];
                // In expediente mode both the concept and its account are linked to this
                // expediente's number and year.
                if (esExpediente)
                {
                    concepto.inumexprelacionado = ((cuencli)iCuenta).inumexprelacionado = inumexp;
                    concepto.iyearrelacionado = ((cuencli)iCuenta).iyearrelacionado = iyear;
                }
                // An account with no sub-user gets the current sub-user before it is saved.
                if (!iCuenta.codsubusu.HasValue)
                    iCuenta.codsubusu = AppContext.AppContext.CodSubUsuario;
                if (concepto.estado == Concepto.estadoConcepto.MODIFICADO)
                {
                    if (concepto.icodcli != null)
                    {
                        ((cuencli)iCuenta).icodcli = concepto.icodcli.Value;
                        // The original line is found by the concept's client, the panel's previous
                        // concept date and the account line; FechaAntiguaConcepto must have a
                        // value here.
                        cuencli cuencliOriginal= Modelo.Factorias.Servicios.ServicioFacturacion.obtenerCuentaCliente(instancia, numEmpresa, concepto.icodcli.Value, panel.FechaAntiguaConcepto.Value.Date, iCuenta.linea);
                        // The swap between provision and expense amounts is applied only when an
                        // original exists, bverprovsup is 1 and vertiposprov is on.
                        if (cuencliOriginal != null && configuracion.bverprovsup == 1 && configuracion.vertiposprov)
                        {
                            // A PROVISION changed into VARIOS with subtipo 2 moves the amount to
                            // outflows: ImporteCalculado 150 gives fentradaseuro 0 and
                            // fsalidaseuro 150.
                            if (((ICuenta)cuencliOriginal).stipo == "PROVISION" && concepto.stipo == "VARIOS" && concepto.subtipo == 2)
                            {
                                iCuenta.fentradaseuro = 0m;
                                iCuenta.fsalidaseuro = concepto.ImporteCalculado;
                            }
                            // The reverse change moves the amount to inflows: 150 gives
                            // fentradaseuro 150 and fsalidaseuro 0.
                            if (((ICuenta)cuencliOriginal).stipo == "VARIOS" && ((ICuenta)cuencliOriginal).isubtipo == 2 && concepto.stipo == "PROVISION")
                            {
                                iCuenta.fentradaseuro = concepto.ImporteCalculado;
                                iCuenta.fsalidaseuro = 0m;
                            }
                        }
                        // The update needs the original line; when none is found the account is
                        // not written, but the concept still keeps it as its origin.
                        if (cuencliOriginal != null)
                            Modelo.Factorias.Servicios.ServicioFacturacion.actualizarCuentaCliente(instancia, numEmpresa, (cuencli)iCuenta, cuencliOriginal);
                        concepto.cuencliorigen = (cuencli)iCuenta;
                    }
                }
                else
                {
                    // tipoprof 1 to 5 choose proforma, presupuesto, albarán, pedido or parte de
                    // trabajo; 0 and any other value create an official account line.
                    ClaseCuenta tipo = ClaseCuenta.OFICIAL;
                    switch (concepto.tipoprof)
                    {
                        case 1:
                            tipo = ClaseCuenta.PROFORMA;
                            break;
                        case 2:
                            tipo = ClaseCuenta.PRESUPUESTO;
                            break;
                        case 3:
                            tipo = ClaseCuenta.ALBARAN;
                            break;
                        case 4:
                            tipo = ClaseCuenta.PEDIDO;
                            break;
                        case 5:
                            tipo = ClaseCuenta.PARTE_TRABAJO;
                            break;
                    }
                    // New concepts are always created under the principal client, including the
                    // client of an expediente.
                    concepto.icodcli = icodcliPrincipal;
                    Modelo.Factorias.Servicios.ServicioFacturacion.crearCuentaCliente(instancia, numEmpresa, icodcliPrincipal, tipo, (cuencli)iCuenta);
                    concepto.cuencliorigen = (cuencli)iCuenta;
                }
                // Only PROVISION and VARIOS lines in expediente mode trigger a recalculation of
                // the expediente summary, using the expediente that the concept was linked to
                // above.
                if (esExpediente && (iCuenta.stipo == "PROVISION" || iCuenta.stipo == "VARIOS"))
                    Modelo.Factorias.Servicios.ServicioExpedientesResumen.RecalcularExpedientesresumen(instancia, GestorContextoSinCache.ObtenerConfiguracionesGlobales(instancia, 32), numEmpresa, concepto.inumexprelacionado, concepto.iyearrelacionado);
                // Marking the concept PERSISTIDO here is what makes the skip at the top of the
                // loop work on later calls.
                concepto.linea = iCuenta.linea;
                concepto.estado = Concepto.estadoConcepto.PERSISTIDO;
                concepto.referencia = ((cuencli)iCuenta).referencia;
                concepto.area = ((cuencli)iCuenta).area;
                // Diary, entry and accounting year are copied only when the line went to the diary
                // ("S"); a missing entry or year keeps the concept's old value.
                if (iCuenta.diario == "S")
                {
                    concepto.diario = iCuenta.diario;
                    if (iCuenta.asiento.HasValue)
                        concepto.asiento = iCuenta.asiento;
                    if (iCuenta.yearconta.HasValue)
                        concepto.yearconta = iCuenta.yearconta;
                }
                concepto.icodcliFR = iCuenta.icodcliFR;
                concepto.icodprovFR = iCuenta.icodprovFR;
                concepto.ctagastoFR = iCuenta.ctagastoFR;
                concepto.ctaivasopFR = iCuenta.ctaivasopFR;
                concepto.ctairpfFR = iCuenta.ctairpfFR;
                concepto.generarFRProv = iCuenta.generarFRProv;
                concepto.documentoFR = iCuenta.documentoFR;
                concepto.idFactRec = iCuenta.idFactRec;
                concepto.enviarDiarioFRProv = iCuenta.enviarDiarioFRProv;
                concepto.generarAsientoSupProv = iCuenta.generarAsientoSupProv;
                concepto.formaPagoProv = iCuenta.formaPagoProv;
                concepto.ctaCajaProv = iCuenta.ctaCajaProv;
                concepto.tipoPrevPain = iCuenta.tipoPrevPain;
                concepto.fechaPrevPain = iCuenta.fechaPrevPain;
                concepto.lineaPrevPain = iCuenta.lineaPrevPain;
            }
        }
        /// <summary>
        /// Raised by GestorPestañas so that changed tab visibility is applied again.
        /// </summary>
        void RecargarPestañas(object sender, EventArgs args)
        {
            GestorPestañas.AplicarVisualizacion();
        }

        //
        // CONTROLES
        //
        private void frmEconomico_Load(object sender, EventArgs e)
        {
            // All setup waits until Load, so the properties set by the factory's object
            // initializer are already in place.
            Inicializar();
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void mnuConfigPestañas_Click(object sender, EventArgs e)
        {
            // Opens the tab visibility settings, which can then raise RecargarPestañas.
            GestorPestañas.AbrirConfiguracionVisibilidad();
        }
        private void mnuIrEconomico_Click(object sender, EventArgs e)
        {
            // The modal configuration dialog opens for the client in client mode and for the
            // lazily loaded expediente otherwise; using disposes it when it closes.
            if (!esExpediente)
            {
                using (frmConfigContable frmConfig = new frmConfigContable(contexto, cliente))
                {
                    frmConfig.ShowDialog();
                }
            }
            else
            {
                using (frmConfigContable frmConfig = new frmConfigContable(contexto, this.Expediente))
                {
                    frmConfig.ShowDialog();
                }
            }
        }
        private void mnuImportarActus_Click(object sender, EventArgs e)
        {
            // Actuaciones are imported into the pending-concepts panel with the same code/year
            // pair that CargarPanelCuentas uses.
            pnlConceptosPendientes.ImportarActuaciones(esExpediente ? inumexp : icodcliPrincipal, esExpediente ? this.iyear : -1);
        }
        private void tabPrincipal_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The rename menu appears only when one of the four previas tabs is selected, and
                // it opens at the click point.
                if (tabPrincipal.SelectedTabPage != null &&
                    ((tabPrincipal.SelectedTabPage.Equals(tabPrevias)) ||
                    (tabPrincipal.SelectedTabPage.Equals(tabPrevias1)) ||
                    (tabPrincipal.SelectedTabPage.Equals(tabPrevias2)) ||
                    (tabPrincipal.SelectedTabPage.Equals(tabPrevias3))))
                {
                    mnuRenombrarPestana.Show(tabPrincipal, e.Location);
                }

            }
        }
        private void cambiarNombrePestañaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog opens with the current tab text; anything except OK leaves both the label
            // and the tab unchanged.
            frmCambiarLabel frm = new frmCambiarLabel(tabPrincipal.SelectedTabPage.Text);
            if(frm.ShowDialog() == DialogResult.OK)
            {
                if (tabPrincipal.SelectedTabPage.Equals(tabPrevias))
                {
                    // Each branch writes the label to the FormExpCue ini key and to the in-memory
                    // property, so this form and the next one both show the new name.
                    AppContext.AppContext.EtiquetasIni.cambiarValor("FormExpCue", "CuePrevi", frm.Texto);
                    AppContext.AppContext.EtiquetasIni.CuePrevi = frm.Texto;
                }
                else if (tabPrincipal.SelectedTabPage.Equals(tabPrevias1))
                {
                    AppContext.AppContext.EtiquetasIni.cambiarValor("FormExpCue", "CuePrevi1", frm.Texto);
                    AppContext.AppContext.EtiquetasIni.CuePrevi1 = frm.Texto;
                }   
                else if (tabPrincipal.SelectedTabPage.Equals(tabPrevias2))
                {
                    AppContext.AppContext.EtiquetasIni.cambiarValor("FormExpCue", "CuePrevi2", frm.Texto);
                    AppContext.AppContext.EtiquetasIni.CuePrevi2 = frm.Texto;
                }
                else if (tabPrincipal.SelectedTabPage.Equals(tabPrevias3))
                {
                    AppContext.AppContext.EtiquetasIni.cambiarValor("FormExpCue", "CuePrevi3", frm.Texto);
                    AppContext.AppContext.EtiquetasIni.CuePrevi3 = frm.Texto;
                }

                // The visible tab text is updated last, after the stored label.
                tabPrincipal.SelectedTabPage.Text = frm.Texto;
            }
        }
    }
}
