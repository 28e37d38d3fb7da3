/*
 * Shows a column of indicator tiles (MNIndicador) for a client, an issued invoice or a received
 * expense invoice. One of the Inicializar overloads must run first: it fixes the source type and
 * stores the shared context (instance, company, operator, configuration). CargarDatos then stores
 * the entity and calls CargarIndicadores. That call rebuilds the indicator list and its controls
 * through recargarInterfaz and crearIndicadores, and fills each tile through cargarValorIndicador.
 * If no tile is visible the whole panel is hidden. Otherwise redimensionarParent raises the
 * panel's minimum height and notifies the container through ParentResizing.
 */
using Controles.IxraLix;
using Modelo;
using Modelo.Configuracion;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;
using Modelo.Gestor;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioFacturacion;
using Modelo.Visibilidad;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Comun.Clientes.Paneles
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlIndicadores : UserControl
    {
        /// <summary>
        /// Set by the chosen Inicializar overload. It decides where indicadores come from, which
        /// enum each int key is cast to, and which value branch cargarValorIndicador takes.
        /// </summary>
        private enum TipoIndicadores { cliente, FacturaEmitida, FacturaRecibida }

        TipoIndicadores tipo;
        string instancia;
        int numEmpresa;
        Operador operador;
        config configuracion;
        clientes cliente;
        /// <summary>
        /// Only used in the client branch, as the panel id passed to
        /// VisualizacionFicha.cargarConfiguracionInd; it defaults to
        /// OficinaContable_PnlDatosGenerales.
        /// </summary>
        IdPaneles idPaneles;
        IFactura factura;
        /// <summary>
        /// Rebuilt by recargarInterfaz for both invoice types and kept here so cargarValorIndicador
        /// can read totals from the same instance; the value branches return early while it is
        /// null.
        /// </summary>
        VisualizacionFactura visualizacionFactura;
        contagastos contagasto;
        /// <summary>
        /// Client summary read by reflection and by the Calcular methods; it is only filled by
        /// CargarDatos(clientes, visibilidadcli), so that call must precede a client-type
        /// CargarIndicadores.
        /// </summary>
        clientesresumen clientesresumen;

        /// <summary>
        /// Indicator controls keyed by indicator id. Entries are disposed and removed together with
        /// flpIndicadores.Controls.Clear(), and a newly created control replaces any earlier one
        /// under the same key.
        /// </summary>
        Dictionary<int, MNIndicador> controles = new Dictionary<int, MNIndicador>();
        /// <summary>
        /// Indicator definitions keyed by the int value of VisualizacionFicha.IndicadoresFicha for
        /// clients, or of VisualizacionFactura.IndicadoresFactura for invoices. It is replaced on
        /// every recargarInterfaz, except for a client when no visibility object is passed, in
        /// which case the previous dictionary stays.
        /// </summary>
        Dictionary<int, IndicadorFicha> indicadores { get; set; }
        /// <summary>
        /// Computed once per Inicializar; it swaps which time indicator indicadorVisible lets
        /// through.
        /// </summary>
        bool VerTimeReport { get; set; }

        public pnlIndicadores()
        {
            InitializeComponent();
        }

        public void Inicializar(string instancia, int numEmpresa, Operador operador, config configuracion, clientes cliente, IdPaneles idPaneles = IdPaneles.OficinaContable_PnlDatosGenerales)
        {
            this.tipo = TipoIndicadores.cliente;
            this.idPaneles = idPaneles;
            this.cliente = cliente;
            this.InicializarDatosComunes(instancia, numEmpresa, operador, configuracion);
        }
        public void Inicializar(string instancia, int numEmpresa, Operador operador, config configuracion, IFactura factura)
        {
            this.tipo = TipoIndicadores.FacturaEmitida;
            this.factura = factura;
            this.InicializarDatosComunes(instancia, numEmpresa, operador, configuracion);
        }
        public void Inicializar(string instancia, int numEmpresa, Operador operador, config contiguracion, contagastos contagasto)
        {
            this.tipo = TipoIndicadores.FacturaRecibida;
            this.contagasto = contagasto;
            this.InicializarDatosComunes(instancia, numEmpresa, operador, contiguracion);
        }

        /// <summary>
        /// Shared tail of the three Inicializar overloads; it stores the context every later
        /// service call needs.
        /// </summary>
        void InicializarDatosComunes(string instancia, int numEmpresa, Operador operador, config configuracion)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.operador = operador;
            this.configuracion = configuracion;

            this.VerTimeReport = ServicioHistorial.TimeReportVisible(operador, configuracion);
        }

        /// <summary>
        /// Rebuilds the tiles, then fills only those that both got a control and pass
        /// indicadorVisible.
        /// </summary>
        public void CargarIndicadores(visibilidadcli visibilidadfichacli = null)
        {
            recargarInterfaz(visibilidadfichacli);

            bool algunIndicadorVisible = false;
            foreach (int idCampo in this.indicadores.Keys)
            {
                MNIndicador control = obtenerIndicador(idCampo);
                if (control == null)
                    continue;

                IndicadorFicha indicador = this.indicadores[idCampo];
                if (!indicadorVisible(indicador, idCampo))
                    continue;

                string valor = "";
                if (tipo == TipoIndicadores.cliente)
                {
                    // For clients the raw value comes from the clientesresumen property named
                    // exactly like the enum member; a missing property or a null value yields "".
                    var prop = clientesresumen.GetType().GetProperty(((VisualizacionFicha.IndicadoresFicha)idCampo).ToString());
                    valor = (prop?.GetValue(clientesresumen, null)?.ToString()) ?? "";
                }

                cargarValorIndicador(idCampo, indicador, valor);
                if (!algunIndicadorVisible)
                    algunIndicadorVisible = true;
            }
            // The panel hides itself when every indicator was skipped, and resizing is only
            // requested when something is shown.
            this.Visible = algunIndicadorVisible;
            if (algunIndicadorVisible)
                this.redimensionarParent();
        }
        public void CargarDatos(clientes cliente, visibilidadcli visibilidadcli)
        {
            this.cliente = cliente;
            // When no summary row exists for icodcli an empty clientesresumen is used, so
            // reflected values become "" and the Calcular sums fall back to 0.
            this.clientesresumen = ServicioClientesResumen.buscarClientesresumen(this.instancia, this.numEmpresa, cliente.icodcli); if (this.clientesresumen == null) this.clientesresumen = new clientesresumen();
            this.CargarIndicadores(visibilidadcli);
        }
        public void CargarDatos(IFactura factura)
        {
            this.factura = factura;
            this.CargarIndicadores();
        }
        public void CargarDatos(contagastos contagasto)
        {
            this.contagasto = contagasto;
            this.CargarIndicadores();
        }

        /// <summary>
        /// Issued invoices use only the configured visible flag. Clients and received invoices also
        /// drop one time indicator depending on VerTimeReport: when it is true, tiempoAct is hidden
        /// and NumeroHorasTimeReportingFacturadas can show; when it is false, the reverse.
        /// </summary>
        bool indicadorVisible(IndicadorFicha indicador, int idCampo)
        {
            if (tipo == TipoIndicadores.FacturaEmitida)
                return indicador.visible;

            VisualizacionFicha.IndicadoresFicha ifp = (VisualizacionFicha.IndicadoresFicha)idCampo;

            return indicador.visible && !(ifp == VisualizacionFicha.IndicadoresFicha.tiempoAct && this.VerTimeReport)
                && !(ifp == VisualizacionFicha.IndicadoresFicha.NumeroHorasTimeReportingFacturadas && !this.VerTimeReport);
        }
        /// <summary>
        /// Returns null for ids without a control, which callers treat as "skip this indicator".
        /// </summary>
        MNIndicador obtenerIndicador(int indicador)
        {
            return this.controles.ContainsKey(indicador) ? this.controles[indicador] : null;
        }

        /// <summary>
        /// Disposes and forgets every existing tile, reloads the indicator definitions for the
        /// current type, and recreates the controls.
        /// </summary>
        void recargarInterfaz(visibilidadcli visibilidadfichacli = null)
        {
            foreach (MNIndicador c in this.controles.Values)
                c.Dispose();
            this.controles.Clear();
            flpIndicadores.Controls.Clear();

            if (tipo == TipoIndicadores.cliente && visibilidadfichacli != null)
                indicadores = VisualizacionFicha.cargarConfiguracionInd(instancia, numEmpresa, idPaneles, (ServicioClientes.tipoCliente)cliente.tipobd, operador, visibilidadfichacli)
                    .ToDictionary(x => (int)x.Key, x => x.Value);
            else if (tipo == TipoIndicadores.FacturaEmitida)
            {
                // Issued invoices use the OFICIAL account class unless the invoice is a proforma,
                // whose tipoprof is cast to ClaseCuenta instead.
                ClaseCuenta cc = ClaseCuenta.OFICIAL;
                if (factura is proforma)
                    cc = (ClaseCuenta)((proforma)factura).tipoprof;

                visualizacionFactura = new VisualizacionFactura(instancia, numEmpresa, configuracion, factura, cc);
                visualizacionFactura.SincronizarIndicadores();
                indicadores = visualizacionFactura.CargarIndicadores()
                                                  .ToDictionary(x => (int)x.Key, x => x.Value);
            }
            else if (tipo == TipoIndicadores.FacturaRecibida)
            {
                // Received invoices always use the OFICIAL account class.
                ClaseCuenta cc = ClaseCuenta.OFICIAL;

                visualizacionFactura = new VisualizacionFactura(instancia, numEmpresa, configuracion, contagasto, cc);
                visualizacionFactura.SincronizarIndicadores();
                indicadores = visualizacionFactura.CargarIndicadores()
                                                  .ToDictionary(x => (int)x.Key, x => x.Value);
            }
            this.crearIndicadores();
        }
        /// <summary>
        /// Reads the global settings of the module that matches the source: the client type's
        /// module for clients, Facturas otherwise (each plus one). The date range, the dormant-day
        /// values and, for clients only, the lowercased entity label are substituted into each
        /// tooltip.
        /// </summary>
        void crearIndicadores()
        {
            var modulo = ModulosControl.fichaCliente;
            var globales = GestorContextoSinCache.ObtenerConfiguracionesGlobales(
                   this.instancia,
                   tipo == TipoIndicadores.cliente ? (int)modulo.TipoClienteToModulo((ServicioClientes.tipoCliente)cliente.tipobd) + 1 : (int)ModulosControl.Facturas + 1
               );

            string fechaDesde = globales[GestorContextoSinCache.ConfiguracionGlobal.FechasIndicadoresDesde];
            string fechaHasta = globales[GestorContextoSinCache.ConfiguracionGlobal.FechasIndicadoresHasta];
            string diasEco = globales[GestorContextoSinCache.ConfiguracionGlobal.DiasDormidoEconomico];
            string diasHisto = globales[GestorContextoSinCache.ConfiguracionGlobal.DiasDormidoHistorial];
            string etiquetaEntidad = tipo == TipoIndicadores.cliente ? modulo.TipoClienteToModulo((ServicioClientes.tipoCliente)cliente.tipobd).EtiquetaEntidad(false) : null;

            // Runs right after recargarInterfaz has emptied controles, so on that path each
            // indicator that passes indicadorVisible gets a new control and the others get none.
            foreach (int idCampo in indicadores.Keys)
            {
                var idc = (VisualizacionFicha.IndicadoresFicha)idCampo;
                int i = (int)idc;
                IndicadorFicha indicador = indicadores[i];

                // UI
                if (this.controles.ContainsKey(i) && this.Controls.ContainsKey(idc.ToString()))
                {
                    if (indicadorVisible(indicador, i))
                        this.controles[i].SendToBack();
                    else this.controles[i].Visible = false;
                }
                else
                {
                    if (!indicadorVisible(indicador, i))
                        continue;

                    MNIndicador control = new MNIndicador();
                    control.coloreado = indicador.coloreado;
                    control.unidades = indicador.unidades;
                    control.Name = idc.ToString();
                    control.Visible = indicador.visible;
                    control.ToolTip = IndicadorFicha.ParsearToolTip(indicador.ToolTip, fechaDesde, fechaHasta, etiquetaEntidad?.ToLower(), diasEco, diasHisto);
                    // Stored under the same int key as indicadores, which is how obtenerIndicador
                    // and cargarValorIndicador find it later; flow order in flpIndicadores follows
                    // the order in which this loop adds the controls.
                    this.controles[i] = control;
                    this.flpIndicadores.Controls.Add(control);
                    control.SendToBack();
                }
            }
        }
        /// <summary>
        /// Writes the value text, then the label from indicador.etiqueta, then calls personalizar
        /// so the tile styles itself with the final text.
        /// </summary>
        void cargarValorIndicador(int idCampo, IndicadorFicha indicador, string valor)
        {
            MNIndicador control = obtenerIndicador(idCampo);
            if (control == null) return;

            if (tipo == TipoIndicadores.cliente)
            {
                switch ((VisualizacionFicha.IndicadoresFicha)idCampo)
                {
                    case VisualizacionFicha.IndicadoresFicha.saldoTratamientos:

                        // Computed totals ignore the reflected valor and use clientesresumen
                        // directly.
                        control.lblValor.Text = CalcularSaldoTratamiento().ToString();
                        break;
                    case VisualizacionFicha.IndicadoresFicha.totalCobrado:

                        control.lblValor.Text = CalcularTotalCobrado().ToString();
                        break;
                    case VisualizacionFicha.IndicadoresFicha.totalFacturacion:

                        control.lblValor.Text = CalcularTotalFacturado().ToString();
                        break;
                    case VisualizacionFicha.IndicadoresFicha.saldoVencidoNoCobrado:

                        control.lblValor.Text = CalcularSaldoVencido().ToString();
                        break;
                    case VisualizacionFicha.IndicadoresFicha.ClienteNecesitaRepresentanteLegal:
                    case VisualizacionFicha.IndicadoresFicha.ClienteTieneRepComer:

                        // Flag indicators store "1" for yes; any other value, including "", shows
                        // "No".
                        control.lblValor.Text = valor == "1" ? "Sí" : "No";
                        break;

                    case VisualizacionFicha.IndicadoresFicha.Factus_Import:
                        control.lblValor.Text = CalcularTotalBI().ToString();
                        break;
                    case VisualizacionFicha.IndicadoresFicha.AntigüedadRelación:
                        // The value is a day count turned into years, months and days text; "" or
                        // null counts as 0, and a non-numeric string makes int.Parse throw.
                        control.lblValor.Text = Modelo.Conversores.Fechas.añosMesesDias(valor != "" && valor != null ? int.Parse(valor) : 0, false);
                        control.lblValor.AutoSize = false;
                        control.lblValor.Font = new Font(control.lblValor.Font.Name, 16);
                        break;

                    default:
                        control.lblValor.Text = valor;
                        break;
                }
            }
            else if (factura != null)
            {
                if (visualizacionFactura == null)
                    return;

                switch ((VisualizacionFactura.IndicadoresFactura)idCampo)
                {
                    case VisualizacionFactura.IndicadoresFactura.totaleuro:

                        // "0.##" keeps at most two decimals and drops trailing zeros, e.g. 1234.50
                        // shows as "1234.5" and 10.00 as "10".
                        control.lblValor.Text = ((visualizacionFactura.getTotal()).ToString("0.##")) ?? "";
                        break;
                    case VisualizacionFactura.IndicadoresFactura.totalcobros:

                        control.lblValor.Text = (visualizacionFactura.getTotalCobrado().ToString("0.##")) ?? "";
                        break;
                    case VisualizacionFactura.IndicadoresFactura.totalpendiente:

                        control.lblValor.Text = (visualizacionFactura.getTotalPendiente().ToString("0.##")) ?? "";
                        break;
                    case VisualizacionFactura.IndicadoresFactura.saldovencido:

                        control.lblValor.Text = (visualizacionFactura.getTotalVencido().ToString("0.##")) ?? "";
                        break;
                    case VisualizacionFactura.IndicadoresFactura.fechavencimiento:

                        control.lblValor.Text = visualizacionFactura.getFechaVencimiento() ?? "";
                        break;
                    case VisualizacionFactura.IndicadoresFactura.totalbaseimp:

                        control.lblValor.Text = (visualizacionFactura.getTotBaseImp().ToString("0.##")) ?? "";
                        break;

                    default:
                        control.lblValor.Text = valor;
                        break;
                }
            }
            else if (contagasto != null)
            {
                if (visualizacionFactura == null)
                    return;

                switch ((VisualizacionFactura.IndicadoresFactura)idCampo)
                {
                    case VisualizacionFactura.IndicadoresFactura.totaleuro:
                        control.lblValor.Text = visualizacionFactura.getTotal().ToString();
                        break;
                    case VisualizacionFactura.IndicadoresFactura.totalpagos:
                        control.lblValor.Text = visualizacionFactura.GetTotalPagado().ToString();
                        break;
                    case VisualizacionFactura.IndicadoresFactura.totalpendiente:
                        // Pending amount is total minus paid, e.g. 100 − 40 gives 60; ids without
                        // a case here keep their existing text.
                        control.lblValor.Text = (visualizacionFactura.getTotal() - visualizacionFactura.GetTotalPagado()).ToString();
                        break;
                }
            }
            control.lblIndicador.Text = indicador.etiqueta;
            control.personalizar();
        }
        /// <summary>
        /// Variant keyed directly by the invoice enum; it writes any object's ToString, and a null
        /// value leaves the text null.
        /// </summary>
        void cargarValorIndicador(VisualizacionFactura.IndicadoresFactura nombre, IndicadorFicha indicador, object valor)
        {
            MNIndicador control = obtenerIndicador((int)nombre);
            if (control == null) return;

            control.lblValor.Text = valor?.ToString();
            control.lblIndicador.Text = indicador.etiqueta;
            control.personalizar();
        }

        /// <summary>
        /// Height needed is the lowest bottom edge among visible tiles plus the header height plus
        /// 20, e.g. a tile at Y 215 with height 47 gives 262 + 54 + 20 = 336; with no visible tile
        /// it is 20. Only the minimum height changes, and the width is kept.
        /// </summary>
        void redimensionarParent()
        {
            IEnumerable<Control> ctlVisibles = this.flpIndicadores.Controls.OfType<Control>().Where(c => c.Visible);
            int maxLimit = ctlVisibles.Any()
                ? ctlVisibles.Max(control => control.Location.Y + control.Height) + this.pnlCabecera.Height + 20
                : 20;
            this.MinimumSize = new Size(this.MinimumSize.Width, maxLimit);

            ParentResizing?.Invoke(this);
        }

        /// <summary>
        /// Treatment balance is treatment payments plus mutual payments minus treatments charged,
        /// nulls counting as 0, e.g. 300 + 100 − 500 = −100.
        /// </summary>
        decimal CalcularSaldoTratamiento()
        {
            return (this.clientesresumen.totalCobrosTratamientos ?? 0) + (this.clientesresumen.totalCobrosMutua ?? 0)
                    - (this.clientesresumen.totalTratamientos ?? 0);
        }
        /// <summary>
        /// Each of these sums a base total with its Exp counterpart, treating a null on either side
        /// as 0.
        /// </summary>
        decimal CalcularSaldoVencido()
            => (this.clientesresumen.saldoVencidoNoCobrado ?? 0) + (this.clientesresumen.saldoVencidoNoCobradoExp ?? 0);
        decimal CalcularTotalFacturado()
            => (this.clientesresumen.totalFacturacion ?? 0) + (this.clientesresumen.totalFacturacionExp ?? 0);
        decimal CalcularTotalCobrado()
            => (this.clientesresumen.totalCobrado ?? 0) + (this.clientesresumen.totalCobradoExp ?? 0);
        decimal CalcularTotalBI()
            => (this.clientesresumen.totalBaseImponible ?? 0) + (this.clientesresumen.totalBaseImponibleExp ?? 0);
        /// <summary>
        /// True when indicadores has any entry, regardless of the visible flags.
        /// </summary>
        bool TieneIndicadoresVisibles()
            => (this.indicadores.Keys.Count > 0);

        /// <summary>
        /// Raised by redimensionarParent with this panel as sender after MinimumSize changes; it is
        /// a plain delegate field, so it is null until a container assigns it.
        /// </summary>
        public delegate void ParentResizingHandler(object sender);
        public ParentResizingHandler ParentResizing;
    }
}
