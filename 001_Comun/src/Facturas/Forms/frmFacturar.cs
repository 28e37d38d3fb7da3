/*
 * Shows the dialog for choosing the number, series, dates and typologies of an invoice, and either
 * bills the item directly or only checks the input and hands it back to the caller. Each
 * constructor stores the context, the item being billed, and an ETipo that selects the path. On
 * Load, Inicializar runs the matching setup routine, which fills the number panel and shows or
 * hides the typology panel. It then trims the option panels and resizes the form to match. Aceptar
 * either calls a billing service or checks the number and diary, then sets DialogResult to OK. The
 * caller then reads the public properties, which return live panel values.
 */
using Comun.Auxiliar;
using System;

namespace Comun.Facturas.Forms
{
    public partial class frmFacturar : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// Set only by the constructors. Inicializar and Aceptar branch on it to pick the setup and
        /// the accept path.
        /// </summary>
        private enum ETipo
        {
            Oportunidad,
            OportunidadBloque,
            FacturaAbono,
            PrevCobros,
            PrevCobrosBloque,
            Cuentas,
            PrevCobrosBloqueCli
        }

        /// <summary>
        /// A single instance that the fact getter overwrites on every read, so each caller sees the
        /// same object.
        /// </summary>
        private Modelo.Entidades.facturas fac = new Modelo.Entidades.facturas();

        private bool esFacturarOportunidadesBloque { get { return Tipo == ETipo.OportunidadBloque; } }
        private bool esFacturarPrevisionBloque { get { return Tipo == ETipo.PrevCobrosBloque; } }
        private bool esFacturaabono { get { return Tipo == ETipo.FacturaAbono; } }
        private bool esPrevCobros { get { return Tipo == ETipo.PrevCobros; } }
        private bool esCuentas { get { return Tipo == ETipo.Cuentas; } }
        private bool esPrevCobrosBloqueCli { get { return Tipo == ETipo.PrevCobrosBloqueCli; } }
        /// <summary>
        /// These read the panels at the moment they are called, so callers should read them after
        /// ShowDialog returns OK.
        /// </summary>
        public int NumFactura { get { return pnlNumeroFactura.Numero; } }
        public string SerieFactura { get { return pnlNumeroFactura.Serie; } }
        /// <summary>
        /// Taken from the invoice date, so a date of 2024-01-03 gives 2024 whatever the accounting
        /// date is.
        /// </summary>
        public int YearFactura { get { return pnlNumeroFactura.Fecha.Year; } }
        public DateTime FechaFactura { get { return pnlNumeroFactura.Fecha; } }
        public DateTime FechaContabilidad { get { return pnlNumeroFactura.FechaContabilidad; } }
        public string Tipologia1 { get { return pnlTipologias.Tipologia1; } }
        public string Tipologia2 { get { return pnlTipologias.Tipologia2; } }
        public string Tipologia3 { get { return pnlTipologias.Tipologia3; } }
        public bool eliminarCobros { get { return pnlOpcionesCobros.eliminarCobros; } }
        public bool generarCobros { get { return pnlOpcionesCobros.generarCobros; } }

        protected Modelo.Entidades.config configuracion;
        protected Modelo.Entidades.Operador operador;
        protected string instancia;
        protected Modelo.Entidades.oporcli oportunidad;
        private Modelo.Entidades.IFactura factura;
        private Modelo.Entidades.prevcobros prev;
        private Modelo.Entidades.cuencli cuen;
        protected int numEmpresa;
        private ETipo Tipo;
        /// <summary>
        /// Stays -1 unless the client-block constructor sets it. InicializarFacturarPrevCobros
        /// treats -1 as "no client" and skips the series lookup.
        /// </summary>
        private int icodcli = -1;
        /// <summary>
        /// Used only as the sub-user in the duplicate-number check for the client-block path in
        /// Aceptar.
        /// </summary>
        private int subusufact = 0;
        /// <summary>
        /// Passed to facturarOportunidad and to the number panel setup for block billing.
        /// </summary>
        private Modelo.Servicios.ServicioFacturacion.ClaseCuenta tipoFactura = Modelo.Servicios.ServicioFacturacion.ClaseCuenta.OFICIAL;
        /// <summary>
        /// A null oportunidad selects block billing of opportunities. A non-null one bills that
        /// single opportunity.
        /// </summary>
        public frmFacturar(string instancia, int numEmpresa, Modelo.Entidades.Operador operador, Modelo.Entidades.config configuracion
            , Modelo.Entidades.oporcli oportunidad = null, Modelo.Servicios.ServicioFacturacion.ClaseCuenta tipofactura = Modelo.Servicios.ServicioFacturacion.ClaseCuenta.OFICIAL
            )
        {
            InitializeComponent();

            this.configuracion = configuracion;
            this.operador = operador;
            this.instancia = instancia;
            this.oportunidad = oportunidad;
            this.numEmpresa = numEmpresa;
            factura = null;
            tipoFactura = tipofactura;
            Tipo = oportunidad == null ? ETipo.OportunidadBloque : ETipo.Oportunidad;
        }
        public frmFacturar(string instancia, int numEmpresa, Modelo.Entidades.Operador operador, Modelo.Entidades.config configuracion
            , Modelo.Entidades.prevcobros prev
            )
        {
            InitializeComponent();

            this.configuracion = configuracion;
            this.operador = operador;
            this.instancia = instancia;
            this.prev = prev;
            this.numEmpresa = numEmpresa;
            factura = null;
            Tipo = ETipo.PrevCobros;
        }
        /// <summary>
        /// The enbloqueprevclientes flag is not stored. Calling this overload is enough to select
        /// PrevCobrosBloqueCli.
        /// </summary>
        public frmFacturar(string instancia, int numEmpresa, Modelo.Entidades.Operador operador, Modelo.Entidades.config configuracion
            , bool enbloqueprevclientes, int icodcli, int subusufact
            )
        {
            InitializeComponent();

            this.configuracion = configuracion;
            this.operador = operador;
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            factura = null;
            this.icodcli = icodcli;
            this.subusufact = subusufact;
            Tipo = ETipo.PrevCobrosBloqueCli;
        }
        public frmFacturar(string instancia, int numEmpresa, Modelo.Entidades.Operador operador, Modelo.Entidades.config configuracion
            , Modelo.Entidades.IFactura factura
            )
        {
            InitializeComponent();

            this.configuracion = configuracion;
            this.operador = operador;
            this.instancia = instancia;
            oportunidad = null;
            this.numEmpresa = numEmpresa;
            this.factura = factura;
            Tipo = ETipo.FacturaAbono;
        }
        public frmFacturar(string instancia, int numEmpresa, Modelo.Entidades.Operador operador, Modelo.Entidades.config configuracion
            , Modelo.Entidades.cuencli cuen
            )
        {
            InitializeComponent();

            this.configuracion = configuracion;
            this.operador = operador;
            this.instancia = instancia;
            oportunidad = null;
            this.numEmpresa = numEmpresa;
            this.cuen = cuen;
            Tipo = ETipo.Cuentas;
        }

        /// <summary>
        /// Builds the invoice header for the account path. It reads cuen, which only the cuencli
        /// constructor sets.
        /// </summary>
        public Modelo.Entidades.facturas fact
        {
            get
            {
                fac.inumfactura = NumFactura;
                fac.serie = SerieFactura;
                fac.fecha = FechaFactura;
                fac.fechaconta = FechaContabilidad;
                fac.inumexp = cuen.icodcli;
                fac.yearfact = YearFactura;
                fac.inumexprelacionado = cuen.inumexprelacionado;
                fac.iyearrelacionado = cuen.iyearrelacionado;
                return fac;
            }
        }

        /// <summary>
        /// The setup routine must run before MostrarpnlOpcionesCobros, because that method checks
        /// whether the typology panel was hidden to decide how much to shrink the form.
        /// </summary>
        protected virtual void Inicializar()
        {
            if (esFacturaabono)
                InicializarDatosFacturaAbono();
            else if (esPrevCobros || esPrevCobrosBloqueCli)
                InicializarFacturarPrevCobros();
            else if (esCuentas)
                InicializarDatosCuentas();
            else if (!esFacturarOportunidadesBloque)
                InicializarFacturarOportunidad();
            else
                InicializarFacturarBloque();

            MostrarpnlOpcionesCobros();

            ComprobarPosicionBotonera();
        }
        /// <summary>
        /// When the config links series to opportunity types, the first series/typology pair for
        /// the opportunity's type is used. If no series results, the client's default series is
        /// used instead, which may be null.
        /// </summary>
        private void InicializarFacturarOportunidad()
        {
            string serie = "";
            string tipologia1 = "";
            if (configuracion.breltiposerie == true)
            {
                var listaseries = Modelo.Factorias.Servicios.ServicioOportunidades.obtenerserietipologiaportipooportunidad(instancia, numEmpresa, oportunidad.tipo);
                if (listaseries.Count > 0)
                {
                    serie = listaseries[0].Item1;
                    tipologia1 = listaseries[0].Item2;
                }
            }
            // The panel is initialised before CargarNumeroFactura so that the number is loaded
            // against this company and configuration.
            pnlNumeroFactura.Inicializar(instancia, numEmpresa, operador, configuracion);
            if (string.IsNullOrEmpty(serie))
            {
                Modelo.Entidades.clientes cli = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, oportunidad.icodcli);
                serie = cli?.SerieDefecto;
            }
            pnlNumeroFactura.CargarNumeroFactura(serie);
            // A false return means typologies do not apply, so the panel is hidden and the form
            // shrinks. Otherwise the mapped typology, if any, is preselected.
            if (!pnlTipologias.Inicializar(instancia, configuracion))
            {
                OcultarPanelTipologias();
            }
            else if (!string.IsNullOrEmpty(tipologia1)) 
                pnlTipologias.Tipologia1 = tipologia1;
        }
        /// <summary>
        /// The expedient comes from icodcli for the client block, or from the prevision's inumexp
        /// otherwise. In the latter case inumexp must have a value.
        /// </summary>
        private void InicializarFacturarPrevCobros()
        {
            string serie = "";
            int numexp = -1;
            if (esPrevCobrosBloqueCli)
                numexp = icodcli;
            else
                numexp = prev.inumexp.Value;
            pnlNumeroFactura.Inicializar(instancia, numEmpresa, operador, configuracion);
            if (string.IsNullOrEmpty(serie) && numexp != -1)
            {
                Modelo.Entidades.clientes cli = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, numexp);
                serie = cli?.SerieDefecto;
            }
            pnlNumeroFactura.CargarNumeroFactura(serie);
            pnlTipologias.Visible = false;
        }
        /// <summary>
        /// For block billing the number is loaded with no series and then hidden. The typology
        /// panel stays visible whatever its Inicializar returns.
        /// </summary>
        private void InicializarFacturarBloque()
        {
            pnlNumeroFactura.Inicializar(instancia, numEmpresa, operador, configuracion, tipoFactura, false, true);
            pnlNumeroFactura.CargarNumeroFactura((string)null);
            pnlNumeroFactura.MostrarNumero = Comun.Facturas.Paneles.pnlNumeroFactura.EMostrarCampo.NoMostrar;
            pnlTipologias.Inicializar(instancia, configuracion);
        }
        /// <summary>
        /// Reads the invoice being credited. Only an invoice with origin "cli" and a known
        /// expedient looks up the client's default series. Its three typologies are copied into the
        /// panel when typologies apply.
        /// </summary>
        private void InicializarDatosFacturaAbono()
        {
            string serie = "";
            Modelo.Entidades.facturas fac = (Modelo.Entidades.facturas)factura;
            if (fac != null)
            {
                if (fac.origen == "cli" && string.IsNullOrEmpty(serie) && fac.inumexp != null)
                {
                    Modelo.Entidades.clientes cli = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, fac.inumexp.Value);
                    serie = cli?.SerieDefecto;
                }
                if (!pnlTipologias.Inicializar(instancia, configuracion))
                {
                    OcultarPanelTipologias();
                }
                else
                {
                    pnlTipologias.Tipologia1 = fac.tipologia1;
                    pnlTipologias.Tipologia2 = fac.tipologia2;
                    pnlTipologias.Tipologia3 = fac.tipologia3;
                }
            }
            pnlNumeroFactura.Inicializar(instancia, numEmpresa, operador, configuracion);
            pnlNumeroFactura.CargarNumeroFactura(serie);
            Text = "Factura Abono";
        }
        /// <summary>
        /// The series is the default series of the account's client. The form title changes to mark
        /// the account case.
        /// </summary>
        private void InicializarDatosCuentas()
        {
            string serie = "";
            Modelo.Entidades.clientes cli = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, cuen.icodcli);
            serie = cli?.SerieDefecto;
            if (!pnlTipologias.Inicializar(instancia, configuracion))
            {
                OcultarPanelTipologias();
            }
            else if (factura != null)
            {
                pnlTipologias.Tipologia1 = factura.tipologia1;
                pnlTipologias.Tipologia2 = factura.tipologia2;
                pnlTipologias.Tipologia3 = factura.tipologia3;
            }
            pnlNumeroFactura.Inicializar(instancia, numEmpresa, operador, configuracion);
            pnlNumeroFactura.CargarNumeroFactura(serie);
            Text = "Factura Cuenta";
        }
        /// <summary>
        /// Shrinks the form by the panel's height, which is 55 px in the designer, before hiding
        /// it, so the remaining layout keeps its size.
        /// </summary>
        protected void OcultarPanelTipologias()
        {
            Size = new System.Drawing.Size(Size.Width, Size.Height - (pnlTipologias).Size.Height);
            pnlTipologias.Visible = false;
        }
        /// <summary>
        /// The collection options stay visible only for a credit note whose invoice has collection
        /// forecasts. The factura is cast to facturas for its series here. In every other case the
        /// options panel is hidden and the form shrinks by its height, 106 px in the designer.
        /// </summary>
        protected void MostrarpnlOpcionesCobros()
        {
            if (esFacturaabono && Modelo.Factorias.Servicios.ServicioFacturacion.esFacturaConPrevCobros(instancia, numEmpresa, factura.yearfact, factura.inumfactura, factura.codsubusu, ((Modelo.Entidades.facturas)factura).serie))
            {
                if (pnlTipologias.Visible == false)
                {
                    // This shrinks the form once more by the typology height less the content
                    // panel's vertical padding (2 × 15 = 30) and margin. This is in addition to
                    // any shrink already done by OcultarPanelTipologias.
                    Size = new System.Drawing.Size(Size.Width, Size.Height - (pnlTipologias).Size.Height + pnlContenido.Padding.Vertical + pnlContenido.Margin.Vertical);
                }
            }
            else
            {
                pnlOpcionesCobros.Visible = false;
                Size = new System.Drawing.Size(Size.Width, Size.Height - pnlOpcionesCobros.Size.Height);
            }
        }
        /// <summary>
        /// When the application-wide setting puts button bars at the top, the helper rebuilds
        /// Aceptar and Cancelar into a bar above pnldatos, given pnlbotonera.
        /// </summary>
        protected void ComprobarPosicionBotonera()
        {
            if (AppContext.AppContext.BotoneraArriba)
                Controles.IxraLix.AuxMNStyle.CrearBotoneraSuperior(pnldatos, new System.Windows.Forms.Control[] { btnAceptar, btnCancelar }, null, false, null, new System.Windows.Forms.Panel[] { pnlbotonera });
        }
        /// <summary>
        /// Only the single-opportunity and prevision paths bill here. The account path just returns
        /// OK, and the remaining paths run checks and leave the billing to the caller.
        /// </summary>
        protected virtual void Aceptar()
        {
            string error;
            if (!esFacturarOportunidadesBloque && !esFacturaabono && !esPrevCobros && !esCuentas && !esPrevCobrosBloqueCli)
            {
                // An empty error after the call is what signals success. The dialog closes with OK
                // only then.
                Modelo.Factorias.Servicios.ServicioOportunidades.facturarOportunidad(instancia, numEmpresa, configuracion, oportunidad, NumFactura, SerieFactura, FechaFactura, FechaContabilidad, pnlTipologias.Tipologia1, pnlTipologias.Tipologia2, pnlTipologias.Tipologia3, out error, AppContext.AppContext.Codusu, tipoFactura);
                if (string.IsNullOrEmpty(error))
                {
                    MessageBoxHelper.ShowInfo("Oportunidad Facturada.");
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                }
                else
                    MessageBoxHelper.ShowWarning(error);
            }
            else if (esPrevCobros)
            {
                // Success is the bool result. A non-empty error string is then shown as extra
                // information alongside the success message rather than as a warning.
                if (Modelo.Factorias.Servicios.ServicioCobros.facturarPrevision(instancia, numEmpresa, configuracion, prev, NumFactura, SerieFactura, FechaFactura, FechaContabilidad, out error))
                {
                    string mensaje = "Previsión Facturada. ";
                    if (error != "")
                        mensaje += error;
                    MessageBoxHelper.ShowInfo(mensaje);
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                }
                else
                    MessageBoxHelper.ShowWarning(error);
            }
            else if (esCuentas)
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                // For a credit note, the number is checked as an invoice number or a proforma
                // number, depending on the runtime type of factura. Other paths skip this check.
                if (esFacturaabono && ((factura.GetType() == typeof(Modelo.Entidades.facturas)) && (Modelo.Factorias.Servicios.ServicioFacturacion.existeNúmeroFactura(instancia, numEmpresa, YearFactura, NumFactura, factura.codsubusu, SerieFactura, configuracion.bAltaFactUsu)) || (factura.GetType() == typeof(Modelo.Entidades.proforma)) && (Modelo.Factorias.Servicios.ServicioFacturacion.existeNúmeroProforma(instancia, numEmpresa, YearFactura, NumFactura, ((Modelo.Entidades.proforma)factura).tipoprof))))
                    MessageBoxHelper.ShowWarning(string.Format("Ya existe una factura con el número {0}/{1}", NumFactura, YearFactura));
                else if (configuracion.bGenAsientosAuto == 1 && !Modelo.Factorias.Servicios.ServicioContabilidad.EsDiarioModificable(instancia, numEmpresa, YearFactura, FechaContabilidad, out error))
                    MessageBoxHelper.ShowWarning(error);
                else if (esPrevCobrosBloqueCli && (Modelo.Factorias.Servicios.ServicioFacturacion.existeNúmeroFactura(instancia, numEmpresa, YearFactura, NumFactura, subusufact, SerieFactura, configuracion.bAltaFactUsu)))
                    MessageBoxHelper.ShowWarning(string.Format("Ya existe una factura con el número {0}/{1}", NumFactura, YearFactura));
                else
                    DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }
        #region Eventos
        /// <summary>
        /// Setup is deferred to Load so that panel sizes and visibility are settled before the form
        /// is resized.
        /// </summary>
        private void frmFacturar_Load(object sender, EventArgs e)
        {
            Inicializar();
        }
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Aceptar();
        }
        /// <summary>
        /// The designer also sets this button's DialogResult to Cancel, so callers see Cancel.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
    }
}
