/*
 * Builds the budget-tracking tab that compares planned, real and deviation figures, either for one
 * case file (a positive year) or for a client over a chosen period. Inicializar stores the
 * context, configures the fields, loads stored and service totals, and then applies the read-only
 * and auto-calculation settings. EstablecerValoresRestoCampos derives costs, margins and
 * deviations from the loaded fields; each handler either re-derives them from the fields alone or
 * reloads the totals first. GuardarDatosExpediente copies the editable values back onto a
 * case-file entity, and the setup menu switches between automatic sources for planned time and
 * real income.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Modelo.Entidades;
using Modelo.DAOs.Factorias;
using System.Drawing;
using Comun.Expedientes.Formularios;
using Controles;
using DevExpress.Utils;
using System.Data;
using Comun.Auxiliar;
using static Modelo.Servicios.ServicioOportunidades.ServicioOportunidades;

namespace Comun.Expedientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlPestañaPresupuestosTR : UserControl
    {
        /// <summary>
        /// Context set by Inicializar; every service call in this control reads these fields, so
        /// none may run before it.
        /// </summary>
        private string instancia;
        private int numEmpresa;
        private Operador operador;
        /// <summary>
        /// Holds the case-file number in case-file mode, or the client code when the client
        /// overload passes it through.
        /// </summary>
        private int dcto;
        private int iyear;
        /// <summary>
        /// Time masks for the deviation-of-time field; the sign is shown only through these masks,
        /// because the stored deviation is an absolute value.
        /// </summary>
        private const string maskTiempo0 = @"0000:00:00";
        private string maskTiempoPositivo = "+0000:00:00";
        private string maskTiempoNegativo = "-0000:00:00";
        /// <summary>
        /// Currency formats with two decimals; the "+" variant is applied to deviations above zero,
        /// and the plain one to zero.
        /// </summary>
        private string maskNumMas = "+{0:c2}";
        private string maskNumCero = "{0:c2}";
        /// <summary>
        /// True when the case file has per-user fee summaries; in that case the planned time is
        /// read-only and the planned time cost is summed from those summaries.
        /// </summary>
        private bool costeHoraAsignado;
        /// <summary>
        /// True when the history holds a per-user cost/hour; it helps decide whether the "Calculado
        /// por usuario" label is shown under the real cost/hour.
        /// </summary>
        private bool costeHoraUsuario;
        /// <summary>
        /// Cached label visibility flags, so that expanding the breakdown again restores each label
        /// to its last computed state.
        /// </summary>
        private bool lblCosteHoraUsuVisible;
        private bool lblCosteHoraUsu2Visible;
        /// <summary>
        /// Whether the cost breakdown rows are expanded; ColapsarDesgloseCostes flips it.
        /// </summary>
        private bool mostrarDesglose = true;
        private clientes _cliente;
        private const string PERIODO_ANUAL = "Este año";
        private const string PERIODO_MENSUAL = "Este mes";
        private const string PERIODO_30DIAS = "Últimos 30 días";
        private const string PERIODO_PERSONALIZADO = "Personalizado";
        private subusu _usuario;
        public expedien expediente { get; set; }
        /// <summary>
        /// Loads the client lazily on first read, and only when dcto is positive; otherwise it
        /// stays null.
        /// </summary>
        private clientes Cliente
        {
            get
            {
                if (_cliente == null && dcto > 0)
                    _cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, dcto, true);
                return _cliente;
            }
        }
        private bool esExpediente
        {
            // The mode switch for most methods: a case file must have been loaded and the year
            // must be positive, so the client overload (year -1) always gives false.
            get => expediente != null && iyear > 0;
        }
        /// <summary>
        /// Bold 14-pixel font shared by all instances for the margin and deviation totals.
        /// </summary>
        private static Font fuent = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
        public Modelo.Entidades.config configuracion { get; set; }
        public bool inicializado { get; private set; }
        /// <summary>
        /// Stores HabilitarEdicion; DeshabilitarEdicion applies it to the whole data panel.
        /// </summary>
        private bool _habilitarEdicion = true;
        private bool _mostrarPanel = true;
        [System.ComponentModel.DefaultValue(false)]
        public bool SoloLectura { get; set; }
        [System.ComponentModel.DefaultValue(true)]
        public bool HabilitarEdicion
        {
            get { return _habilitarEdicion; }
            set { _habilitarEdicion = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        public bool MostrarPanel
        {
            get { return _mostrarPanel; }
            set { _mostrarPanel = value; }
        }
        public pnlPestañaPresupuestosTR()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Order matters: the case file is loaded first because esExpediente depends on it, the
        /// controls are configured before the data is loaded, and the read-only flag is applied
        /// after the load. In case-file mode the auto-calculation options then overwrite loaded
        /// values; the derived fields pick those values up on the next ActualizarDatos.
        /// </summary>
        public void Inicializar(string instancia, int numEmpresa, Operador operador, int inumexp, int iyear, config configuracion)
        {
            if (iyear > 0) expediente = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);
            this.configuracion = configuracion;
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.operador = operador;
            this.dcto = inumexp;
            this.iyear = iyear;
            // The setup menu button only makes sense for a case file.
            if (!esExpediente) btnSetupTR.Visible = false;
            ConfigurarControles();
            CargarDatos();
            if (SoloLectura)
            {
                mnCampoIngresosPrevistos.SoloLectura = mnCampoIngresosReales.SoloLectura = mnCampoTiempoPrevisto.SoloLectura = mnCampoOtrosGastosPrevistos.SoloLectura = mnCampoCosteHoraDefecto.SoloLectura = mnCampoPrecioHoraDefecto.SoloLectura = true;
            }
            inicializado = true;
            // Called after inicializado is set, so the data panel's enabled state reflects
            // HabilitarEdicion once everything is loaded.
            DeshabilitarEdicion();
            if (esExpediente)
            {
                // OcultarPaneles toggles the flag, so with the default MostrarPanel of true the
                // planned, deviation and configuration columns start hidden.
                OcultarPaneles();
                // Syncs the menu checks with the stored configuration before any click can toggle
                // them.
                mnuTiempoPrevisto.Checked = configuracion.bCalculaTiempoPrevisto;
                mnuIngresosReales.Checked = configuracion.bCalculaIngresosReales;
                mnuIngresosRealesCobros.Checked = configuracion.bCalculaIngresosRealesCob;
                if (configuracion.bCalculaTiempoPrevisto)
                {
                    Tuple<int, decimal> resultado = CalcularTiempoPrevisto();
                    mnCampoTiempoPrevisto.Valor = resultado.Item1;
                    mnCampoCosteHoraPrevisto.Valor = resultado.Item2;
                }
                // The two real-income sources are handled as exclusive: billed tax base takes
                // priority over collections if both flags are set.
                if (configuracion.bCalculaIngresosReales)
                {
                    mnCampoIngresosReales.Valor = CalcularIngresosRealesBI();
                }
                else if (configuracion.bCalculaIngresosRealesCob)
                    mnCampoIngresosReales.Valor = CalcularIngresosRealesCobros();
            }
            else
                flowLayoutPanelEncoger.Visible = false;
        }
        /// <summary>
        /// Sums the planned seconds of the case file's pending opportunities (a null time counts as
        /// 0). Each row that has a user adds that user's cost/hour times its hours. Example: 5400 s
        /// at 40 per hour gives 1.5 × 40 = 60. Rows without a user add time but no cost, and a user
        /// with no cost/hour adds 0.
        /// </summary>
        private Tuple<int, decimal> CalcularTiempoPrevisto()
        {
            DataTable resultado = ServicioOportunidades.obtenerOportunidadesExpediente(instancia, numEmpresa, expediente.inumexp, expediente.iyear, System.Data.SqlClient.SortOrder.Ascending, TipoOportunidad.Pendientes);
            // Null-safe sum: a row with a null tiempoprev counts as 0, so the Field<int> read runs
            // only on non-null values.
            int tiempoPrev = resultado.AsEnumerable().Sum(x => x.Field<int?>("tiempoprev") == null ? 0 : x.Field<int>("tiempoprev"));

            decimal costeTiempo = 0;
            foreach (DataRow dr in resultado.Rows)
            {
                if (dr["icodusu"] != null && dr["icodusu"] != DBNull.Value)
                {
                    int? icodusu = FactoriaConexionSqlServer.getNullableInt(dr["icodusu"]);
                    subusu usuario = ServicioUsuarios.obtenerUsuario(instancia, numEmpresa, icodusu.HasValue ? icodusu.GetValueOrDefault() : 0);
                    if (usuario != null)
                        costeTiempo += (usuario.costehora.HasValue ? usuario.costehora.Value : 0) * decimal.Divide(FactoriaConexionSqlServer.getNullableInt(dr["tiempoprev"]) ?? 0, 3600);
                }
            }
            Tuple<int, decimal> tupla = Tuple.Create(tiempoPrev, costeTiempo);
            return tupla;
        }
        /// <summary>
        /// Real income taken as the sum of the baseimpeuro column over the client invoices linked
        /// to the case file; an empty table gives 0.
        /// </summary>
        private decimal CalcularIngresosRealesBI()
        {
            decimal ingresos = 0;
            DataTable ingresosReales = ServicioFacturacion.ObtenerListaFacturasClienteAsociadasAExpediente(instancia, numEmpresa, expediente.inumexp, expediente.iyear, null, false, null);
            ingresos = ingresosReales.AsEnumerable().Sum(x => x.Field<decimal>("baseimpeuro"));

            return ingresos;
        }
        /// <summary>
        /// Real income taken as the sum of the total column over the collection forecasts linked to
        /// the case file; an empty table gives 0.
        /// </summary>
        private decimal CalcularIngresosRealesCobros()
        {
            decimal ingresos = 0;
            DataTable ingresosReales = ServicioCobros.obtenerPrevisionesCobroAsociadasAExpediente(instancia, numEmpresa, expediente.inumexp, expediente.iyear);
            ingresos = ingresosReales.AsEnumerable().Sum(x => x.Field<decimal>("total"));

            return ingresos;
        }
        /// <summary>
        /// Client mode: the client code goes into the case-number slot and the year is -1, which
        /// makes esExpediente false throughout.
        /// </summary>
        public void Inicializar(string instancia, int numEmpresa, Operador operador, int icodcli, config configuracion)
        {
            Inicializar(instancia, numEmpresa, operador, icodcli, -1, configuracion);
        }

        private void DeshabilitarEdicion()
        {
            pnlDatos.Enabled = _habilitarEdicion;
        }

        /// <summary>
        /// Public refresh: reloads the cost/hour flags and the service totals before recomputing
        /// the derived fields.
        /// </summary>
        public void RefrescarTotales()
        {
            ActualizarDatos(true);
        }
        /// <summary>
        /// Writes values only onto the given entity; persisting it is up to the caller. A null
        /// entity is ignored.
        /// </summary>
        public void GuardarDatosExpediente(expedien expediente)
        {
            if (expediente == null) return;
            guardatoDatosGeneral(expediente);
        }
        /// <summary>
        /// Fonts, symbols, masks and alignment are set before CargarDatos fills the values.
        /// </summary>
        private void ConfigurarControles()
        {
            OpcionesVisualizacion();
            alinearDerecha();
            cambiarFuente(mnCampoMargenPrevisto, fuent);
            cambiarFuente(mnCampoMargenReal, fuent);
            cambiarFuente(mnCampoDesviacionMargen, fuent);
            cambiarFuente(mnCampoMargenXCientoPrevisto, fuent);
            cambiarFuente(mnCampoMargenXCientoReal, fuent);
            cambiarFuente(mnCampoDesviacionXCientoMargen, fuent);
            cambiarFuente(mnCampoDesviacionPresup, fuent);
            cambiarSimbolo(mnCampoMargenXCientoPrevisto, "%");
            cambiarSimbolo(mnCampoMargenXCientoReal, "%");
            cambiarSimbolo(mnCampoDesviacionXCientoMargen, "%");
            establecerMaskTiempo(mnCampoTiempoPrevisto, maskTiempo0);
            establecerMaskTiempo(mnCampoTiempoReal, maskTiempo0);
            establecerMaskTiempo(mnCampoDesviacionTiempo, maskTiempo0);
            adaptarTextoToolTips();
            // In client mode this selects the first period, which raises SelectedIndexChanged and
            // already loads the totals once before CargarDatos runs.
            InicializarComboPeriodo();
            // Unsubscribing first keeps a repeated Inicializar from attaching the date handlers
            // twice, which would trigger double refreshes.
            this.dtPeriodoDesde.CampoFecha.DateTimeChanged -= dtPeriodoDesde_DateTimeChanged;
            this.dtPeriodoDesde.CampoFecha.DateTimeChanged += dtPeriodoDesde_DateTimeChanged;
            this.dtPeriodoHasta.CampoFecha.DateTimeChanged -= dtPeriodoHasta_DateTimeChanged;
            this.dtPeriodoHasta.CampoFecha.DateTimeChanged += dtPeriodoHasta_DateTimeChanged;
            // In client mode the collapse arrow moves next to the default cost/hour field, because
            // the configuration rows it sits in are laid out differently there.
            if (!esExpediente) imgColapsar.Parent = pnlCosteHoraDefecto;
        }
        private void InicializarComboPeriodo()
        {
            Controles.IxraLix.MNComboBox cb = cbPeriodo.CampoCombo;
            // Skipped for case files, which do not filter by period, and skipped when already
            // filled, so repeated initialisation adds neither duplicate items nor a second
            // handler.
            if (esExpediente || cb.Items.Count > 0) return;
            cb.Items.Add(PERIODO_ANUAL);
            cb.Items.Add(PERIODO_MENSUAL);
            cb.Items.Add(PERIODO_30DIAS);
            cb.Items.Add(PERIODO_PERSONALIZADO);
            cb.SelectedIndexChanged += cbPeriodo_SelectedIndexChanged;
            cb.SelectedIndex = 0;
        }
        private void establecerMaskTiempo(MNCampo campoEstablecer, string mask)
        {
            campoEstablecer.CampoTiempo.Mask = mask;
        }
        /// <summary>
        /// Text is a string, so the currency specifier has no effect; the mask only adds or omits
        /// the "+" prefix, e.g. "5,00" becomes "+5,00".
        /// </summary>
        private void establecerMaskNoEntero(MNCampo campoEstablecer, string mask)
        {
            campoEstablecer.CampoNumeroNoEntero.Text = string.Format(mask, campoEstablecer.CampoNumeroNoEntero.Text);
        }
        /// <summary>
        /// Rewrites the displayed text from the internal value using the given format, so a
        /// positive deviation shows an explicit plus sign.
        /// </summary>
        private void establecerMaskMoney(MNCampo campoEstablecer, string mask)
        {
            campoEstablecer.CampoMoney.Text = string.Format(mask, campoEstablecer.CampoMoney.ValorInterno);
        }
        private void alinearDerecha()
        {
            alineadorMoney(mnCampoIngresosPrevistos, HorzAlignment.Far);
            alineadorMoney(mnCampoCosteTiempoPrevisto, HorzAlignment.Far);
            alineadorMoney(mnCampoCosteHoraPrevisto, HorzAlignment.Far);
            alineadorTiempo(mnCampoTiempoPrevisto, HorizontalAlignment.Right);
            alineadorMoney(mnCampoOtrosGastosPrevistos, HorzAlignment.Far);
            alineadorMoney(mnCampoCostePrevisto, HorzAlignment.Far);
            alineadorMoney(mnCampoMargenPrevisto, HorzAlignment.Far);
            alineadorNumeroNoEntero(mnCampoMargenXCientoPrevisto, HorizontalAlignment.Right);
            alineadorMoney(mnCampoIngresosReales, HorzAlignment.Far);
            alineadorMoney(mnCampoCosteTiempoReal, HorzAlignment.Far);
            alineadorMoney(mnCampoCosteHoraReal, HorzAlignment.Far);
            alineadorTiempo(mnCampoTiempoReal, HorizontalAlignment.Right);
            alineadorMoney(mnCampoOtrosGastosReal, HorzAlignment.Far);
            alineadorMoney(mnCampoCosteReal, HorzAlignment.Far);
            alineadorMoney(mnCampoMargenReal, HorzAlignment.Far);
            alineadorNumeroNoEntero(mnCampoMargenXCientoReal, HorizontalAlignment.Right);
            alineadorMoney(mnCampoDesviacionIngresos, HorzAlignment.Far);
            alineadorMoney(mnCampoDesviacionCosteTiempo, HorzAlignment.Far);
            alineadorTiempo(mnCampoDesviacionTiempo, HorizontalAlignment.Right);
            alineadorMoney(mnCampoDesviacionOtrosGastos, HorzAlignment.Far);
            alineadorMoney(mnCampoDesviacionCoste, HorzAlignment.Far);
            alineadorMoney(mnCampoDesviacionMargen, HorzAlignment.Far);
            alineadorNumeroNoEntero(mnCampoDesviacionXCientoMargen, HorizontalAlignment.Right);
            alineadorMoney(mnCampoCosteHoraDefecto, HorzAlignment.Far);
            alineadorMoney(mnCampoPrecioHoraDefecto, HorzAlignment.Far);
            alineadorMoney(mnCampoPrecioActuaciones, HorzAlignment.Far);
            alineadorMoney(mnCampoIngresosPrevistos2, HorzAlignment.Far);
            alineadorMoney(mnCampoDesviacionPresup, HorzAlignment.Far);
        }
        private void alineadorMoney(MNCampo campoEstablecer, HorzAlignment alineacion)
        {
            campoEstablecer.CampoMoney.Properties.Appearance.TextOptions.HAlignment = alineacion;
        }
        private void alineadorNumeroNoEntero(MNCampo campoEstablecer, HorizontalAlignment alineacion)
        {
            campoEstablecer.CampoNumeroNoEntero.TextAlign = alineacion;
        }
        private void alineadorTiempo(MNCampo campoEstablecer, HorizontalAlignment alineacion)
        {
            campoEstablecer.CampoTiempo.TextAlign = alineacion;
        }
        private void cambiarFuente(MNCampo campoEstablecer, Font fuente)
        {
            campoEstablecer.Fuente = fuente;
        }
        private void cambiarSimbolo(MNCampo campoEstablecer, string simbolo)
        {
            campoEstablecer.CampoNumeroNoEntero.simbolo = simbolo;
        }
        /// <summary>
        /// Replaces the word "Expediente" in the tooltips with the configured case-file label,
        /// unless that label already is "expediente" in any case. Only visible fields are changed.
        /// </summary>
        private void adaptarTextoToolTips()
        {
            String tituloExpPresup = Comun.AppContext.AppContext.EtiquetasIni.ExpTitulo2 ?? "";
            tituloExpPresup = tituloExpPresup.Trim();
            if (tituloExpPresup.ToLower() != "expediente")
            {
                cambiarToolTip(mnCampoIngresosPrevistos, tituloExpPresup);
                cambiarToolTip(mnCampoCostePrevisto, tituloExpPresup);
                cambiarToolTip(mnCampoTiempoPrevisto, tituloExpPresup);
                cambiarToolTip(mnCampoCosteHoraPrevisto, tituloExpPresup);
                cambiarToolTip(mnCampoCosteTiempoPrevisto, tituloExpPresup);
                cambiarToolTip(mnCampoOtrosGastosPrevistos, tituloExpPresup);
                cambiarToolTip(mnCampoMargenPrevisto, tituloExpPresup);
                cambiarToolTip(mnCampoMargenXCientoPrevisto, tituloExpPresup);
                cambiarToolTip(mnCampoIngresosReales, tituloExpPresup);
                cambiarToolTip(mnCampoCosteReal, tituloExpPresup);
                cambiarToolTip(mnCampoTiempoReal, tituloExpPresup);
                cambiarToolTip(mnCampoCosteHoraReal, tituloExpPresup);
                cambiarToolTip(mnCampoCosteTiempoReal, tituloExpPresup);
                cambiarToolTip(mnCampoOtrosGastosReal, tituloExpPresup);
                cambiarToolTip(mnCampoMargenReal, tituloExpPresup);
                cambiarToolTip(mnCampoMargenXCientoReal, tituloExpPresup);
                cambiarToolTip(mnCampoDesviacionIngresos, tituloExpPresup);
                cambiarToolTip(mnCampoDesviacionCoste, tituloExpPresup);
                cambiarToolTip(mnCampoDesviacionTiempo, tituloExpPresup);
                cambiarToolTip(mnCampoDesviacionCosteTiempo, tituloExpPresup);
                cambiarToolTip(mnCampoDesviacionOtrosGastos, tituloExpPresup);
                cambiarToolTip(mnCampoDesviacionMargen, tituloExpPresup);
                cambiarToolTip(mnCampoDesviacionXCientoMargen, tituloExpPresup);
            }
        }
        /// <summary>
        /// Rebuilds the deviation tooltips from the current values, so it must run after the
        /// deviations have been computed.
        /// </summary>
        private void asignarToolTipsDesviaciones()
        {
            cambiarToolTipDesviacion(mnCampoDesviacionIngresos, "ingresos", true, "Ingresos reales - Ingresos previstos");
            cambiarToolTipDesviacion(mnCampoDesviacionCoste, "coste", false, "Coste real - Coste previsto");
            cambiarToolTipDesviacion(mnCampoDesviacionTiempo, "tiempo necesario", false, "Tiempo real - Tiempo previsto");
            cambiarToolTipDesviacion(mnCampoDesviacionCosteTiempo, "coste del tiempo necesario", false, "Coste tiempo real - Coste tiempo previsto");
            cambiarToolTipDesviacion(mnCampoDesviacionOtrosGastos, "gastos imprevistos", true, "Otros gastos real - Otros gastos previstos");
            cambiarToolTipDesviacion(mnCampoDesviacionMargen, "beneficio", false, "Margen real - Margen previsto");
            cambiarToolTipDesviacion(mnCampoDesviacionXCientoMargen, "desvío del beneficio", false, "% de diferencia entre el % de margen real y el previsto");
            cambiarToolTipDesviacion(mnCampoDesviacionPresup, "precio de las actuaciones", false, "Precio actuaciones – Ingresos previstos");
            return;
        }
        /// <summary>
        /// Builds a sentence from the field's sign and displayed text, with the signs stripped.
        /// Example: a revenue deviation shown as "+150,00 €" gives "Los ingresos han sido de 150,00
        /// € más de lo previsto". A value of zero, or one that cannot be parsed, falls back to the
        /// fixed formula text.
        /// </summary>
        private void cambiarToolTipDesviacion(MNCampo campo, string elemento, bool plural, string descripcionDefecto)
        {
            decimal valorCampo = 0;
            decimal.TryParse(Convert.ToString(campo.Valor), out valorCampo);
            // The margin-percentage field reads as "de un X más/menos" and has no "de lo previsto"
            // tail; the budget field reads "mayor/menor que el presupuesto", with € written as
            // "euros".
            bool aumento = campo == mnCampoDesviacionXCientoMargen;
            bool esTiempo = campo == mnCampoDesviacionTiempo;
            bool esPresupuesto = campo == mnCampoDesviacionPresup;
            String valor = (!esTiempo ? campo.Text : campo.CampoTiempo.Text) ?? "";
            valor = valor.Replace("-", "").Replace("+", "");
            String texto = "";
            if (valorCampo != 0)
            {
                texto = String.Format("{0} {1} {2} sido de{3} {4}{5} {6}{7}", plural ? "Los" : "El", elemento, plural ? "han" : "ha", aumento ? " un" : "",
                                        esPresupuesto ? valor.Replace("€", "euros") : valor, esTiempo ? " horas" : "", valorCampo > 0 ? esPresupuesto ? "mayor" : "más" : esPresupuesto ? "menor" : "menos", aumento ? "" : esPresupuesto ? " que el presupuesto" : " de lo previsto");
            }
            else texto = descripcionDefecto;
            if (campo.Visible) campo.MNToolTipText = texto;
            return;
        }
        private void cambiarToolTip(MNCampo campo, String tituloExp)
        {
            if (campo.Visible)
            {
                if (campo.MNToolTipText != null && campo.MNToolTipText.Contains("Expediente"))
                    campo.MNToolTipText = campo.MNToolTipText.Replace("Expediente", tituloExp);
            }
        }
        /// <summary>
        /// Fixed order: the general fields and the cost/hour flags must exist before the totals,
        /// and all three before the derived values are computed.
        /// </summary>
        private void CargarDatos()
        {
            cargarDatosGeneral();
            cargarDatosCosteHora();
            cargarDatosTotales();
            EstablecerValoresRestoCampos();
        }
        /// <summary>
        /// Client mode shows only the real column plus the period filter, and real income is not
        /// editable there because it comes from collections.
        /// </summary>
        private void OpcionesVisualizacion()
        {
            flowLayoutPanelPrevisto.Visible = esExpediente;
            flowLayoutPanelDesviacion.Visible = esExpediente;
            mnCampoPrecioActuaciones.Visible = esExpediente;
            this.pnlPeriodoFiltrado.Visible = !esExpediente;
            this.mnCampoIngresosReales.Enabled = esExpediente;
        }
        private void cargarDatosGeneral()
        {

            // A case-file cost/hour above zero wins; otherwise the configured default is used,
            // rounded to two decimals (e.g. 35.456 becomes 35.46).
            decimal costeHora = (decimal)(esExpediente ? expediente.personum18 ?? 0 : 0);
            mnCampoCosteHoraDefecto.Valor = Math.Round(costeHora > 0 ? costeHora : configuracion.costehora ?? 0, 2);
            if (esExpediente)
            {
                mnCampoIngresosPrevistos.Valor = expediente.fpreciopresupuesto ?? 0;
                mnCampoTiempoPrevisto.Valor = expediente.itiempopresupuesto ?? 0;
                mnCampoIngresosReales.Valor = expediente.personum19 ?? 0;
                mnCampoOtrosGastosPrevistos.Valor = expediente.personum20 ?? 0;
                decimal precioHora = (decimal)(expediente.personum5 ?? 0);
                mnCampoPrecioHoraDefecto.Valor = Math.Round(precioHora > 0 ? precioHora : configuracion.HonoHora ?? 0, 2);
            }
        }
        /// <summary>
        /// Case files only. With per-user fee summaries the planned time is locked and left out of
        /// the tab order; without them the planned cost/hour copies the default.
        /// </summary>
        private void cargarDatosCosteHora()
        {
            if (!esExpediente) return;
            costeHoraAsignado = ServicioExpedientes.expedienteTieneResumenesHono(instancia, numEmpresa, expediente.inumexp, expediente.iyear);
            costeHoraUsuario = ServicioHistorial.historialExpTieneCosteHoraUsuario(instancia, numEmpresa, expediente.inumexp, expediente.iyear);
            mnCampoTiempoPrevisto.SoloLectura = costeHoraAsignado;
            mnCampoTiempoPrevisto.Valor = expediente.itiempopresupuesto ?? 0;
            mnCampoTiempoPrevisto.TabStop = !costeHoraAsignado;
            if (!costeHoraAsignado)
                mnCampoCosteHoraPrevisto.Valor = mnCampoCosteHoraDefecto.Valor;
        }
        /// <summary>
        /// Any exception from the service calls shows a single error message, and the fields
        /// already assigned keep their new values.
        /// </summary>
        private void cargarDatosTotales()
        {
            try
            {
                if (esExpediente)
                {
                    //dato Tiempo real, Coste tiempo real, Otros gastos reales, Ingresos reales, Coste real
                    mnCampoTiempoReal.Valor = ServicioHistorial.obtenerTotalTiempoTR(instancia, numEmpresa, dcto, iyear);
                    mnCampoCosteTiempoReal.Valor = ServicioHistorial.obtenerTotalCosteTR(instancia, numEmpresa, dcto, iyear);
                    mnCampoOtrosGastosReal.Valor = ServicioHistorial.obtenerTotalGastosTR(instancia, numEmpresa, dcto, iyear);
                    // Real cost = real time cost + other real expenses, e.g. 1200 + 300 = 1500.
                    mnCampoCosteReal.Valor = Convert.ToDouble(mnCampoCosteTiempoReal.Valor) + Convert.ToDouble(mnCampoOtrosGastosReal.Valor);
                    mnCampoPrecioActuaciones.Valor = ServicioHistorial.obtenerTotalPrecioTR(instancia, numEmpresa, dcto, iyear);
                }
                else
                {
                    //dato Tiempo real, Coste tiempo real, Otros gastos reales, Ingresos reales, Coste real
                    mnCampoTiempoReal.Valor = ServicioHistorial.obtenerTotalTiempoTR(instancia, numEmpresa, dcto, FiltroPeriodo());
                    mnCampoCosteTiempoReal.Valor = ServicioHistorial.obtenerTotalCosteTR(instancia, numEmpresa, dcto, FiltroPeriodo());
                    mnCampoOtrosGastosReal.Valor = ServicioHistorial.obtenerTotalGastosTR(instancia, numEmpresa, dcto, FiltroPeriodo());
                    mnCampoCosteReal.Valor = Convert.ToDouble(mnCampoCosteTiempoReal.Valor) + Convert.ToDouble(mnCampoOtrosGastosReal.Valor);
                    // Collections use their own date column, "fecha", for the same period.
                    DataRow dr = ServicioCobros.obtenerTotalPrevisionesCliente(instancia, numEmpresa, dcto, false, FiltroPeriodo("fecha"));
                    decimal ingreso;
                    // Concatenating with "" turns DBNull into an empty string. The parse then
                    // fails and the field is set to 0.
                    if (decimal.TryParse(dr["totalCobrado"] + "", out ingreso)) mnCampoIngresosReales.Valor = ingreso;
                    else mnCampoIngresosReales.Valor = 0;
                }
            }
            catch
            {
                MessageBoxHelper.ShowError("Se ha producido un error al obtener los totales del expediente");
            }
        }
        /// <summary>
        /// Without the flag only the derived fields are recomputed from what is on screen, as after
        /// leaving an edited field.
        /// </summary>
        private void ActualizarDatos(bool forzarRecalculoTotales = false)
        {
            if (forzarRecalculoTotales)
            {
                cargarDatosCosteHora();
                cargarDatosTotales();
            }
            EstablecerValoresRestoCampos();
        }
        /// <summary>
        /// Each step reads fields set by the earlier steps: planned time cost feeds planned cost,
        /// which feeds the margins, which feed the margin deviations. Reordering them would compute
        /// values from stale figures.
        /// </summary>
        private void EstablecerValoresRestoCampos()
        {
            mnCampoIngresosPrevistos2.Valor = mnCampoIngresosPrevistos.Valor;
            establecerCosteHoraPrevisto();
            establecerCosteTiempoPrevisto();
            establecerCostePrevisto();
            establecerDesviacionOMargen(mnCampoMargenPrevisto, mnCampoIngresosPrevistos, mnCampoCostePrevisto);
            establecerMargenXCiento(mnCampoMargenXCientoPrevisto, mnCampoIngresosPrevistos, mnCampoCostePrevisto);
            establecerDesviacionOMargen(mnCampoMargenReal, mnCampoIngresosReales, mnCampoCosteReal);
            establecerMargenXCiento(mnCampoMargenXCientoReal, mnCampoIngresosReales, mnCampoCosteReal);
            establecerDesviacionOMargen(mnCampoDesviacionIngresos, mnCampoIngresosReales, mnCampoIngresosPrevistos, true);
            // The last argument inverts the colour: for time, costs and expenses, real above
            // planned is shown in red rather than green.
            establecerDesviacionOMargen(mnCampoDesviacionTiempo, mnCampoTiempoReal, mnCampoTiempoPrevisto, true, true);
            establecerDesviacionOMargen(mnCampoDesviacionCosteTiempo, mnCampoCosteTiempoReal, mnCampoCosteTiempoPrevisto, true, true);
            establecerDesviacionOMargen(mnCampoDesviacionOtrosGastos, mnCampoOtrosGastosReal, mnCampoOtrosGastosPrevistos, true, true);
            establecerDesviacionOMargen(mnCampoDesviacionCoste, mnCampoCosteReal, mnCampoCostePrevisto, true, true);
            establecerDesviacionOMargen(mnCampoDesviacionMargen, mnCampoMargenReal, mnCampoMargenPrevisto, true);
            establecerDesviacionOMargen(mnCampoDesviacionXCientoMargen, mnCampoMargenXCientoReal, mnCampoMargenXCientoPrevisto, true);
            establecerDesviacionOMargen(mnCampoDesviacionPresup, mnCampoPrecioActuaciones, mnCampoIngresosPrevistos, true, true);
            asignarToolTipsDesviaciones();
        }
        /// <summary>
        /// Without summaries: cost/hour × seconds / 3600 (e.g. 40 × 9000 / 3600 = 100). With
        /// summaries: the sum of estimated hours × cost/hour, and the "per user" label is shown if
        /// any summary rate differs from the default.
        /// </summary>
        private void establecerCosteTiempoPrevisto()
        {
            decimal costeTiempoPrevisto = 0;
            lblCosteHoraUsuVisible = false;
            if (!costeHoraAsignado)
            {
                costeTiempoPrevisto = Convert.ToDecimal(mnCampoCosteHoraPrevisto.Valor) * (Convert.ToDecimal(mnCampoTiempoPrevisto.Valor) / 3600);
            }
            else
            {
                decimal valorDefecto = obtenerValorDecimal(mnCampoCosteHoraDefecto);
                List<expResumenHono> resumenHonos = ServicioExpedientes.obtenerResumenesHonorariosExpediente(instancia, numEmpresa, expediente.inumexp, expediente.iyear);
                foreach (expResumenHono resumenHono in resumenHonos)
                {
                    costeTiempoPrevisto += resumenHono.horasEstimadas * resumenHono.costeHora;
                    if (resumenHono.costeHora != valorDefecto) lblCosteHoraUsuVisible = true;
                }
            }
            mnCampoCosteTiempoPrevisto.Valor = costeTiempoPrevisto;
            lblCosteHoraUsuario.Visible = lblCosteHoraUsuVisible;
        }
        private void establecerCostePrevisto()
        {
            mnCampoCostePrevisto.Valor = Convert.ToDouble(mnCampoCosteTiempoPrevisto.Valor) + Convert.ToDouble(mnCampoOtrosGastosPrevistos.Valor);
        }
        /// <summary>
        /// Runs before establecerCosteTiempoPrevisto, so it reads lblCosteHoraUsuVisible as the
        /// previous pass left it. Both cost/hour fields are then set to the default.
        /// </summary>
        private void establecerCosteHoraPrevisto()
        {
            lblCosteHoraUsu2Visible = (lblCosteHoraUsuVisible || costeHoraUsuario);
            lblCosteHoraUsuario2.Visible = lblCosteHoraUsu2Visible;
            mnCampoCosteHoraReal.Valor = mnCampoCosteHoraPrevisto.Valor = mnCampoCosteHoraDefecto.Valor;
        }
        /// <summary>
        /// Result = first − second, rounded to two decimals. The time deviation is stored as an
        /// absolute number of seconds, and its sign comes only from the mask that establecerColor
        /// applies.
        /// </summary>
        private void establecerDesviacionOMargen(MNCampo campoEstablecer, MNCampo campo1, MNCampo campo2, bool esDesviacion = false, bool colorInverso = false)
        {
            if (campoEstablecer == mnCampoDesviacionTiempo) campoEstablecer.Valor = Math.Abs((int)campo1.Valor - (int)campo2.Valor);
            else campoEstablecer.Valor = Math.Round(Convert.ToDouble(campo1.Valor) - Convert.ToDouble(campo2.Valor), 2); ;
            if (esDesviacion)
            {
                establecerColor(campoEstablecer, campo1, campo2, colorInverso);
            }
        }
        /// <summary>
        /// Percentage = (income − cost) / income × 100, e.g. (1000 − 750) / 1000 × 100 = 25. If
        /// both values are 0 the division gives NaN, which is stored as 0.
        /// </summary>
        private void establecerMargenXCiento(MNCampo campoEstablecer, MNCampo campo1, MNCampo campo2, bool esDesvioPorcen = false, bool colorInverso = false)
        {
            campoEstablecer.Valor = Math.Round(((Convert.ToDouble(campo1.Valor) - Convert.ToDouble(campo2.Valor)) / Convert.ToDouble(campo1.Valor)) * 100, 2);
            campoEstablecer.Valor = (Double.IsNaN(Convert.ToDouble(campoEstablecer.Valor)) ? 0 : campoEstablecer.Valor);
            if (esDesvioPorcen)
            {
                establecerColor(campoEstablecer, campo1, campo2, colorInverso);
            }
        }
        /// <summary>
        /// Equal values: black with the plain mask. Real above planned: green with a "+" mask.
        /// Below: red, and only the time field gets a "−" mask, while money fields keep their own
        /// text. When colorInverso is set, green and red are swapped after the choice.
        /// </summary>
        private void establecerColor(MNCampo campoEstablecer, MNCampo campo1, MNCampo campo2, bool colorInverso = false)
        {
            double numero1 = Convert.ToDouble(campo1.Valor);
            double numero2 = Convert.ToDouble(campo2.Valor);
            bool? mayor = (numero1 == numero2) ? (bool?)null : (numero1 > numero2);
            if (mayor == null)
            {
                campoEstablecer.Color = Color.Black;
                if (campoEstablecer == mnCampoDesviacionTiempo) establecerMaskTiempo(campoEstablecer, maskTiempo0);
                else if (campoEstablecer == mnCampoDesviacionXCientoMargen) establecerMaskNoEntero(campoEstablecer, maskNumCero);
                else establecerMaskMoney(campoEstablecer, maskNumCero);
            }
            else if (mayor == true)
            {
                campoEstablecer.Color = Color.Green;
                if (campoEstablecer == mnCampoDesviacionTiempo) establecerMaskTiempo(campoEstablecer, maskTiempoPositivo);
                else if (campoEstablecer == mnCampoDesviacionXCientoMargen) establecerMaskNoEntero(campoEstablecer, maskNumMas);
                else establecerMaskMoney(campoEstablecer, maskNumMas);
            }
            else
            {
                campoEstablecer.Color = Color.Red;
                if (campoEstablecer == mnCampoDesviacionTiempo) establecerMaskTiempo(campoEstablecer, maskTiempoNegativo);
            }
            if (mayor != null && colorInverso) campoEstablecer.Color = campoEstablecer.Color == Color.Green ? Color.Red : Color.Green;
        }
        /// <summary>
        /// Values that cannot be parsed are saved as 0, not left as they were on the entity.
        /// </summary>
        private void guardatoDatosGeneral(expedien expediente)
        {
            expediente.fpreciopresupuesto = Convert.ToDouble(mnCampoIngresosPrevistos.Valor);
            expediente.itiempopresupuesto = Convert.ToInt32(mnCampoTiempoPrevisto.Valor);
            expediente.personum20 = Convert.ToDouble(mnCampoOtrosGastosPrevistos.Valor);
            expediente.personum19 = Convert.ToDouble(mnCampoIngresosReales.Valor);
            double numero = 0;
            double.TryParse(Convert.ToString(mnCampoCosteHoraDefecto.Valor), out numero);
            expediente.personum18 = numero; //costehora
            numero = 0;
            double.TryParse(Convert.ToString(mnCampoCosteTiempoPrevisto.Valor), out numero);
            expediente.personum3 = numero;
            numero = 0;
            double.TryParse(Convert.ToString(mnCampoCosteTiempoReal.Valor), out numero);
            expediente.personum4 = numero;
            numero = 0;
            double.TryParse(Convert.ToString(mnCampoPrecioHoraDefecto.Valor), out numero);
            expediente.personum5 = numero;
        }
        // Helper: convierte el valor del Mn campo a decimal.
        private decimal obtenerValorDecimal(MNCampo mnCampo)
        {
            decimal valorDefecto = 0;
            decimal.TryParse(Convert.ToString(mnCampo.Valor), out valorDefecto);
            return valorDefecto;
        }
        /// <summary>
        /// The same flag drives every breakdown row in the three columns and the configuration
        /// block, so they always show or hide together; the labels also need their computed flag to
        /// be true.
        /// </summary>
        private void ColapsarDesgloseCostes()
        {
            mostrarDesglose = !mostrarDesglose;
            pnlTiempoReal.Visible = pnlCosteHoraReal.Visible = pnlCosteTiempoReal.Visible = mnCampoCosteTiempoReal.Visible = mnCampoOtrosGastosReal.Visible =
                                                                        pnlTiempoPrevisto.Visible = pnlCosteHoraPrevisto.Visible = mnCampoCosteTiempoPrevisto.Visible = mnCampoOtrosGastosPrevistos.Visible =
                                                                        pnlCosteTiempoPrevisto.Visible = pnlTiempoDesviacion.Visible = pnlDesviacionCosteHora.Visible = mnCampoDesviacionCosteTiempo.Visible = mnCampoDesviacionOtrosGastos.Visible =
                                                                        pnlConfig2.Visible = pnlCosteTiempoDesviacion.Visible = mostrarDesglose;
            lblCosteHoraUsuario.Visible = lblCosteHoraUsuVisible && mostrarDesglose;
            lblCosteHoraUsuario2.Visible = lblCosteHoraUsu2Visible && mostrarDesglose;
            this.imgColapsar.Image = mostrarDesglose ? Comun.Properties.Resources.flecha_arriba_2 : Comun.Properties.Resources.flecha_abajo_2;
        }
        /// <summary>
        /// Toggles between showing only the real column and showing all columns, and swaps the left
        /// and right arrows to match.
        /// </summary>
        private void OcultarPaneles()
        {
            _mostrarPanel = !_mostrarPanel;
            flowLayoutPanelPrevisto.Visible = flowLayoutPanelDesviacion.Visible = flowLayoutPanelConfiguracion.Visible = _mostrarPanel;
            if (_mostrarPanel)
            {
                this.imgEncogerIzq.Visible = true;
                this.imgEncogerDer.Visible = false;
            }
            else
            {
                this.imgEncogerIzq.Visible = false;
                this.imgEncogerDer.Visible = true;
            }
        }
        /// <summary>
        /// Period bounds at midnight. Month: the 1st to the last day (March gives 1 to 31). Last 30
        /// days: tomorrow minus 30 to tomorrow. Custom: the two date pickers. Year or unknown text:
        /// 1 January to 31 December.
        /// </summary>
        private DateTime ObtenerFecha(bool min)
        {
            DateTime ahora = DateTime.Today;
            DateTime fecha;
            switch (cbPeriodo.Text)
            {
                case PERIODO_MENSUAL:
                    fecha = new DateTime(ahora.Year, ahora.Month, 1);
                    if (!min) fecha = fecha.AddMonths(1).AddDays(-1);
                    break;
                case PERIODO_30DIAS:
                    fecha = DateTime.Today.AddDays(1);
                    if (min) fecha = fecha.AddDays(-30);
                    break;
                case PERIODO_PERSONALIZADO:
                    fecha = min ? dtPeriodoDesde.CampoFecha.DateTime : dtPeriodoHasta.CampoFecha.DateTime;
                    break;
                case PERIODO_ANUAL:
                default:
                    fecha = new DateTime(ahora.Year, 1, 1);
                    if (!min) fecha = fecha.AddYears(1).AddDays(-1);
                    break;
            }
            return fecha;
        }
        /// <summary>
        /// Inclusive range on the given date column, combined with AND; callers pass "fecha" for
        /// collections.
        /// </summary>
        private Modelo.DAOs.Factorias.SqlFilter FiltroPeriodo(string campoFecha = "dfechaact")
        {
            DateTime inicio = ObtenerFecha(true);
            DateTime fin = ObtenerFecha(false);
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add(campoFecha, TipoComparacion.GE, inicio, DbType.DateTime);
            filtro.Add(campoFecha, TipoComparacion.LE, fin, DbType.DateTime);
            return filtro;
        }
        /// <summary>
        /// Loads the current application subuser on first read and keeps it for later reads.
        /// </summary>
        private Modelo.Entidades.subusu Usuario
        {
            get
            {
                if (_usuario == null)
                    _usuario = ServicioUsuarios.obtenerUsuario(instancia, numEmpresa, Comun.AppContext.AppContext.CodSubUsuario);
                return _usuario;
            }
        }
        /// <summary>
        /// Only re-derives values from the fields on screen; service totals are not reloaded.
        /// </summary>
        private void mnCampo_Leave(object sender, EventArgs e)
        {
            if (!SoloLectura) ActualizarDatos(false);
        }
        private void btnConfigurar_Click(object sender, EventArgs e)
        {
            EnviarDatos.AbrirConfigGenerales(operador, numEmpresa, "TR");
        }
        private void imgUsuarios_Click(object sender, EventArgs e)
        {
            VerCosteTiempoPrevistoPorUsuario();
        }
        /// <summary>
        /// Opens the per-user fee form with the current defaults. On OK the case file is reloaded,
        /// because the form can change its stored planned time, and then everything is refreshed
        /// from services.
        /// </summary>
        private void VerCosteTiempoPrevistoPorUsuario(bool esCoste = false)
        {
            if (!SoloLectura)
            {
                decimal costeHoraDefecto = obtenerValorDecimal(mnCampoCosteHoraDefecto);
                decimal precioHoraDefecto = obtenerValorDecimal(mnCampoPrecioHoraDefecto);
                Comun.Expedientes.Formularios.frmIntroDatosHonorarios frm = new Comun.Expedientes.Formularios.frmIntroDatosHonorarios(instancia, numEmpresa, configuracion, dcto, iyear, costeHoraDefecto, precioHoraDefecto, esCoste);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Actualizar tiempo previsto del expediente para reflejarlo en los datos
                    expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, dcto, iyear, true);
                    ActualizarDatos(true);
                }
            }
        }
        /// <summary>
        /// Shared by the real-time and time-deviation icons: the real view passes the default
        /// cost/hour and no planned time, and the deviation view passes the planned time and no
        /// cost. Client mode passes the period bounds instead of a year.
        /// </summary>
        private void imgUsuariosDesviacion_Click(object sender, EventArgs e)
        {
            if (!SoloLectura)
            {
                decimal costeTiempoRealHoraDefecto = 0;
                int tiempoPrevisto = 0;
                bool esTiempoReal = (PictureBox)sender == imgUsuariosReal;
                if (esTiempoReal) decimal.TryParse(Convert.ToString(mnCampoCosteHoraDefecto.Valor), out costeTiempoRealHoraDefecto);
                else tiempoPrevisto = Convert.ToInt32(mnCampoTiempoPrevisto.Valor);
                frmDesviacionUsuariosTR frm = null;
                if (esExpediente) frm = new frmDesviacionUsuariosTR(instancia, numEmpresa, configuracion, dcto, iyear, costeTiempoRealHoraDefecto, tiempoPrevisto);
                else
                {
                    DateTime fDesde = ObtenerFecha(true);
                    DateTime fHasta = ObtenerFecha(false);
                    frm = new frmDesviacionUsuariosTR(instancia, numEmpresa, configuracion, dcto, costeTiempoRealHoraDefecto, fDesde, fHasta);
                }
                if (esTiempoReal) frm.ModoVista = frmDesviacionUsuariosTR.TipoVista.TiemposUsuarios;
                frm.ShowDialog();
            }
        }
        private void imgColapsar_Click(object sender, EventArgs e)
        {
            ColapsarDesgloseCostes();
        }
        /// <summary>
        /// Tabbing out of planned income while the breakdown is collapsed expands it, so the next
        /// fields in tab order are visible.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Tab)
            {
                if (!SoloLectura && this.ActiveControl == mnCampoIngresosPrevistos && !mostrarDesglose)
                    ColapsarDesgloseCostes();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        private void cbPeriodo_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool personalizado = cbPeriodo.Text == PERIODO_PERSONALIZADO;
            // The dates are filled with today and tomorrow only when switching into custom from
            // hidden pickers; returning to custom later keeps the chosen dates.
            if (personalizado && !this.dtPeriodoDesde.Visible)
            {
                dtPeriodoDesde.CampoFecha.DateTime = DateTime.Today;
                dtPeriodoHasta.CampoFecha.DateTime = DateTime.Today.AddDays(1);
            }
            this.dtPeriodoDesde.Visible = this.dtPeriodoHasta.Visible = personalizado;
            // The panel shrinks back to the combo's height when the pickers are hidden.
            this.pnlPeriodoFiltrado.Height = this.cbPeriodo.Height + (this.dtPeriodoHasta.Visible ? this.dtPeriodoHasta.Height : 0);
            ActualizarDatos(true);
        }
        /// <summary>
        /// Keeps desde ≤ hasta by moving hasta forward (desde 15 with hasta 10 sets hasta to 15).
        /// That change raises hasta's own handler, which refreshes again.
        /// </summary>
        private void dtPeriodoDesde_DateTimeChanged(object sender, EventArgs e)
        {
            if (dtPeriodoHasta.CampoFecha.DateTime < dtPeriodoDesde.CampoFecha.DateTime)
                dtPeriodoHasta.CampoFecha.DateTime = dtPeriodoDesde.CampoFecha.DateTime;
            ActualizarDatos(true);
        }
        /// <summary>
        /// Shows the menu at the icon's bottom-left corner, converted to screen coordinates.
        /// </summary>
        private void btnSetupTR_Click(object sender, EventArgs e)
        {
            PictureBox control = (PictureBox)sender;
            Point p = new Point(0, control.Height);
            p = control.PointToScreen(p);
            menuSetup.Show(p);
        }
        /// <summary>
        /// Persists the flag through the service and mirrors it in the in-memory configuration, so
        /// later reads of configuracion match what was stored.
        /// </summary>
        private void mnuTiempoPrevisto_Click(object sender, EventArgs e)
        {
            if (configuracion.bCalculaTiempoPrevisto)
            {
                Modelo.Factorias.Servicios.ServicioComun.actualizarConfigVisualizacion(instancia, numEmpresa, false, "bCalculaTiempoPrevisto");
                configuracion.setValorConfigVisualizacion("bCalculaTiempoPrevisto", false);
                mnCampoTiempoPrevisto.Valor = 0;
                mnCampoCosteHoraPrevisto.Valor = 0;
            }
            else
            {
                Modelo.Factorias.Servicios.ServicioComun.actualizarConfigVisualizacion(instancia, numEmpresa, true, "bCalculaTiempoPrevisto");
                configuracion.setValorConfigVisualizacion("bCalculaTiempoPrevisto", true);
                Tuple<int, decimal> resultado = CalcularTiempoPrevisto();
                mnCampoTiempoPrevisto.Valor = resultado.Item1;
                mnCampoCosteHoraPrevisto.Valor = resultado.Item2;
            }
        }
        /// <summary>
        /// Turning on billed-income mode also clears collections mode in storage and in the menu;
        /// CheckOnClick has already toggled this item's own check.
        /// </summary>
        private void mnuIngresosReales_Click(object sender, EventArgs e)
        {
            if (configuracion.bCalculaIngresosReales)
            {
                cambiarValorCheck("bCalculaIngresosReales", false);
                mnCampoIngresosReales.Valor = 0;
            }
            else
            {
                cambiarValorCheck("bCalculaIngresosReales", true);
                if (configuracion.bCalculaIngresosRealesCob) cambiarValorCheck("bCalculaIngresosRealesCob", false);
                mnuIngresosRealesCobros.Checked = false;
                mnCampoIngresosReales.Valor = CalcularIngresosRealesBI();
            }
        }
        /// <summary>
        /// The mirror of mnuIngresosReales_Click: turning on collections mode clears billed-income
        /// mode.
        /// </summary>
        private void mnuIngresosRealesCobros_Click(object sender, EventArgs e)
        {
            if (configuracion.bCalculaIngresosRealesCob)
            {
                cambiarValorCheck("bCalculaIngresosRealesCob", false);
                mnCampoIngresosReales.Valor = 0;
            }
            else
            {
                cambiarValorCheck("bCalculaIngresosRealesCob", true);
                if (configuracion.bCalculaIngresosReales) cambiarValorCheck("bCalculaIngresosReales", false);
                mnuIngresosReales.Checked = false;
                mnCampoIngresosReales.Valor = CalcularIngresosRealesCobros();
            }
        }
        /// <summary>
        /// Updates both the stored configuration and the in-memory copy.
        /// </summary>
        private void cambiarValorCheck(string campo, bool valor)
        {
            Modelo.Factorias.Servicios.ServicioComun.actualizarConfigVisualizacion(instancia, numEmpresa, valor, campo);
            configuracion.setValorConfigVisualizacion(campo, valor);
        }

        private void imgEncoger_Click(object sender, EventArgs e)
        {
            OcultarPaneles();
        }

        private void imgUsuarioCosteTiempoReal_Click(object sender, EventArgs e)
        {
            AbrirDesglosePorUsuario(frmDesviacionUsuariosTR.TipoVista.CosteTiempoRealUsuarios);
        }
        /// <summary>
        /// Opens the per-user breakdown in the given view without default cost or planned time;
        /// client mode passes the period bounds.
        /// </summary>
        private void AbrirDesglosePorUsuario(frmDesviacionUsuariosTR.TipoVista tipovista)
        {
            if (!SoloLectura)
            {
                frmDesviacionUsuariosTR frm = null;
                if (esExpediente) frm = new frmDesviacionUsuariosTR(instancia, numEmpresa, configuracion, dcto, iyear, 0, 0);
                else
                {
                    DateTime fDesde = ObtenerFecha(true);
                    DateTime fHasta = ObtenerFecha(false);
                    frm = new frmDesviacionUsuariosTR(instancia, numEmpresa, configuracion, dcto, 0, fDesde, fHasta);
                }
                frm.ModoVista = tipovista;
                frm.ShowDialog();
            }
        }
        private void imgUsuarioCosteTiempoPrevisto_Click(object sender, EventArgs e)
        {
            VerCosteTiempoPrevistoPorUsuario(true);
        }
        private void imgUsuarioCosteTiempoDesviacion_Click(object sender, EventArgs e)
        {
            AbrirDesglosePorUsuario(frmDesviacionUsuariosTR.TipoVista.DesviacionCosteTiempoUsuarios);
        }

        /// <summary>
        /// Keeps desde ≤ hasta by moving desde back, then reloads the totals.
        /// </summary>
        private void dtPeriodoHasta_DateTimeChanged(object sender, EventArgs e)
        {
            if (dtPeriodoDesde.CampoFecha.DateTime > dtPeriodoHasta.CampoFecha.DateTime)
                dtPeriodoDesde.CampoFecha.DateTime = dtPeriodoHasta.CampoFecha.DateTime;
            ActualizarDatos(true);
        }
    }
}
