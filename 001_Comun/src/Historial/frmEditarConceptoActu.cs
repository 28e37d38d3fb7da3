/*
 * Edits one concept line (fees, articles, outlays, provisions, expenses, rights, advances and
 * similar) for several callers: actuations, clients, issued or received invoices, collection
 * forecasts, opportunities, orders and predefined opportunities. Each public constructor picks an
 * EVisualizacion mode, builds or converts the incoming concept, and calls crearFormulario.
 * crearFormulario stores the caller's default accounts and file or student identifiers, sets up
 * the account selectors, and edits a clone while keeping the original in concepto_old. It then
 * fills the fields and combos and applies visibility through opcVisualizacion. Computed properties
 * read the window mode, the configuration and the type combo's text to decide which panels and
 * options apply. Autocomplete data loads lazily on first use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Comun.AppContext;
using Comun.Facturas;
using Comun.Facturas.Clases;
using Modelo;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Factorias;
using Comun.Facturas.Pestañas;
using Comun.Seleccion;
using Controles.IxraLix;
using Comun.Artículos;
using static Modelo.Servicios.ServicioOportunidades.ServicioOportunidades;
using DevExpress.XtraBars;

namespace Comun.Historial
{
    using static Modelo.Factorias.Servicios;
    public partial class frmEditarConceptoActu : Controles.IxraLix.MNAdjustableForm
    {
        /// <summary>
        /// Set once in crearFormulario and read by most visibility properties, so it must be
        /// assigned before any field setup that consults them.
        /// </summary>
        private EVisualizacion TipoVentana;

        /// <summary>
        /// True for the opportunity-style windows: Oportunidad, Pedidos and OportunidadPredefinida.
        /// Note that mostrarCapituloConcepto uses a different set, which leaves out Pedidos.
        /// </summary>
        public bool VisualizacionTipoOpor
        {
            get
            {
                return TipoVentana == EVisualizacion.Oportunidad || TipoVentana == EVisualizacion.Pedidos || TipoVentana == EVisualizacion.OportunidadPredefinida;
            }
        }
        private ContextoUsu contexto;
        /// <summary>
        /// Explicit cast of the context to ContextoCom; a context of any other type makes every
        /// read throw InvalidCastException, so contexto must be set and of that type before this is
        /// used.
        /// </summary>
        private string instancia { get { return ((ContextoCom)contexto).instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private Operador operador { get { return contexto.operador; } }
        private config configuracion { get { return contexto.configuracion; } }
        private int? codsubusu { get; set; }
        private int? icodclienteFR { get; set; }
        private int? icodProveedorFR { get; set; }

        public bool TiposCuentaExtendido { get; set; }

        private bool clifactu = false;
        /// <summary>
        /// The four student link values use -1 as "no link"; constructors that are not called from
        /// invoice screens leave them at -1.
        /// </summary>
        private int inumexpalum = -1;
        private int iyearalum = -1;
        private int icodclialum = -1;
        private int ilinealum = -1;
        /// <summary>
        /// File number and year default to 0; only the client and invoice constructors pass real
        /// values through crearFormulario.
        /// </summary>
        private int inumexp = 0;
        private int iyear = 0;
        private bool esSaldos = false;
        private int? idTarifa = null;

        public bool grabarYSeguir { get; set; }

        public const string SUPLIDO = "SUPLIDO";
        public const string PROVISION = "PROVISION";
        public const string GASTO = "GASTO";
        public const string ARTICULO = "ARTICULO";
        public const string HONORARIO = "HONORARIO";
        public const string SERVICIO = "SERVICIO";
        public const string DERECHO = "DERECHO";
        public const string ANTICIPO = "ANTICIPO";

        public const string CLAVE_REG = "Comun\\Conceptos\\combo";
        public const string REG = "comboTipo";
        private const string VER_USUARIO = "VerUsuarioEnEditarConceptoActu";
        private const string VER_CAPITULOCONCEPTO = "VerCapituloEnEditarConceptoActu";
        private const string VER_SUBCAPITULOCONCEPTO = "VerSubCapituloEnEditarConceptoActu";
        /// <summary>
        /// Yields "comboTipo" or "comboTipoext", so the extended account-type list keeps a separate
        /// setting from the normal one.
        /// </summary>
        private string RegConceptos { get { return string.Format("{0}{1}", REG
                    , TiposCuentaExtendido ? "ext" : ""); } }

        private Comun.Facturas.Clases.Concepto concepto = new Comun.Facturas.Clases.Concepto();
        private Comun.Facturas.Clases.Concepto concepto_old = new Comun.Facturas.Clases.Concepto();

        private bool esPredefinida = false;

        private bool camposinicializados = false;
        private int ejercicio = 0;
        private string ctaingreso = "";
        private string ctaanticipo = "";
        private string ctasuplidos = "";
        private string ctacontra = "";
        private string ctacontra2 = "";
        private string ctacontravar = "";
        private string ctacontravar2 = "";
        private string ctacontrasupl = "";
        private string ivapordef = "";
        private string irpfpordef = "";
        /// <summary>
        /// Evaluated once when the form is constructed, from the static program version.
        /// </summary>
        private bool esFormacion = Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.CRMformacion;
        private bool bcobrofichexp = false;

        /// <summary>
        /// Each autocomplete property calls CargarPredefinidosAutocompletado when its backing field
        /// is still null, relying on that method to assign it; one call may fill several
        /// dictionaries at once.
        /// </summary>
        private Dictionary<string, Modelo.Entidades.derechos> DescripcionesAutocompletadoDerechos
        {
            get
            {
                if (_DescripcionesAutocompletadoDerechos == null)
                    CargarPredefinidosAutocompletado();
                return _DescripcionesAutocompletadoDerechos;
            }
        }
        private Dictionary<string, Modelo.Entidades.actuaci> DescripcionesAutocompletadoActu
        {
            get
            {
                if (_DescripcionesAutocompletadoActu == null)
                    CargarPredefinidosAutocompletado();
                return _DescripcionesAutocompletadoActu;
            }
        }
        private Dictionary<string, Modelo.Entidades.gastospred> DescripcionesAutocompletadoGastos
        {
            get
            {
                if (_DescripcionesAutocompletadoGastos == null)
                    CargarPredefinidosAutocompletado();
                return _DescripcionesAutocompletadoGastos;
            }
        }
        private Dictionary<string, Modelo.Entidades.articulos> DescripcionesAutocompletadoArticulos
        {
            get
            {
                if (_DescripcionesAutocompletadoArticulos == null)
                    CargarPredefinidosAutocompletado();
                return _DescripcionesAutocompletadoArticulos;
            }
        }
        private Dictionary<string, Modelo.Entidades.suplidos> DescripcionesAutocompletadoSuplidos
        {
            get
            {
                if (_DescripcionesAutocompletadoSuplidos == null)
                    CargarPredefinidosAutocompletado();
                return _DescripcionesAutocompletadoSuplidos;
            }
        }
        private AutoCompleteStringCollection TextosBusquedaDescripcion
        {
            get
            {
                if (_TextosBusquedaDescripcion == null)
                    CargarPredefinidosAutocompletado();
                return _TextosBusquedaDescripcion;
            }
        }

        /// <summary>
        /// IVA/IRPF fields apply only in Cuentas and Actuacion windows, and then only if the PGC
        /// view flag is not 1 or extended account types are on; e.g. a Clientes window yields false
        /// whatever the configuration.
        /// </summary>
        private bool MostrarIvaIrpf
        {
            get
            {
                return (TipoVentana == EVisualizacion.Cuentas || TipoVentana == EVisualizacion.Actuacion) &&
                    (configuracion.bverContPGC != 1 || TiposCuentaExtendido);
            }
        }

        public event SeleccionadoHandler Seleccionado;

        private string EtiquetaServicios
        {
            get
            {
                // Computed on first access and cached for the life of the form, so a label change
                // in the configuration is not picked up by an open form.
                if (_etiquetaServicios == null)
                    _etiquetaServicios = AppContext.AppContext.EtiquetasIni.EtiqHonorarios(configuracion, false).ToUpper();
                return _etiquetaServicios;
            }
        }

        private string EtiquetaArticulos
        {
            get
            {
                // Same one-time caching as EtiquetaServicios; the comparison in esArticulos
                // depends on this upper-cased text matching the combo entry exactly.
                if (_etiquetaArticulos == null)
                    _etiquetaArticulos = AppContext.AppContext.EtiquetasIni.EtiqArticulos(configuracion).ToUpper();
                return _etiquetaArticulos;
            }
        }

        string _etiquetaServicios = null;
        string _etiquetaArticulos = null;

        /// <summary>
        /// All the type checks below compare the combo's visible text. Fees and articles match the
        /// configurable upper-case labels rather than the HONORARIO/ARTICULO constants, and
        /// "VARIOS" is matched as a literal.
        /// </summary>
        private string tipoActual { get { return comboTipo.CampoCombo.Text; } }
        private bool esHonorario { get { return tipoActual == this.EtiquetaServicios; } }
        private bool esArticulos { get { return tipoActual == this.EtiquetaArticulos; } }
        private bool esSuplidos { get { return tipoActual == SUPLIDO; } }
        private bool esProvision { get { return tipoActual == PROVISION; } }
        private bool esGasto { get { return tipoActual == GASTO; } }
        private bool esDerecho { get { return tipoActual == DERECHO; } }
        private bool esVarios { get { return tipoActual == "VARIOS"; } }
        private bool esAnticipo { get { return tipoActual == ANTICIPO; } }
        private bool esProvisionSolicitada { get { return cbTipoProv.CampoCombo.Text == "SOLICITADA"; } }
        private bool esProvisionDevuelta { get { return cbTipoProv.CampoCombo.Text == "DEVUELTA"; } }

        /// <summary>
        /// True for every type except outlays and provisions, including when the combo text matches
        /// none of the known types.
        /// </summary>
        private bool esTipoIVAIRPF { get { return !esSuplidos && !esProvision; } }

        /// <summary>
        /// Only the Base program version with fee linking enabled qualifies. Because iyear defaults
        /// to 0, the year condition fails only when a negative year is passed to crearFormulario.
        /// </summary>
        private bool VisibilidadAranceles
        {
            get
            {
                return (Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.Base)
                    && configuracion.enlacehonorarios == 1
                    && (iyear >= 0);
            }
        }

        private bool mostrarArea
        {
            get
            {
                // Fees need bverareaconcepto, and expenses or outlays need bmostrarareafactu. In
                // either case the window must be Cuentas, so no other mode shows the area field.
                return 
                    ((configuracion.bverareaconcepto && this.esHonorario) || (configuracion.bmostrarareafactu && (this.esGasto || this.esSuplidos)))
                    

                    && TipoVentana == EVisualizacion.Cuentas;
            }
        }

        /// <summary>
        /// crearFormulario stores the caller's object here without cloning, so a concept is new
        /// only when the caller passed null; the field initializer's instance is always
        /// overwritten.
        /// </summary>
        private bool EsNuevoConcepto
            => concepto_old == null;

        public bool OcultarCapitulo
        {
            get
            {
                return this._ocultarCapitulo;
            }

            set
            {
                this._ocultarCapitulo = value;

                // Setting true hides the chapter at once; setting false only records the value and
                // does not show the chapter again.
                if (_ocultarCapitulo)
                    OcultarCapituloConcepto();
            }
        }
        private bool _ocultarCapitulo = false;

        private bool comboAreaCargado = false;

        private bool mostrarCapituloConcepto
        {
            get
            {
                // Chapter selection is offered for Cuentas and both opportunity windows, but not
                // for Pedidos.
                return TipoVentana == EVisualizacion.Cuentas || TipoVentana == EVisualizacion.Oportunidad 
                    || TipoVentana == EVisualizacion.OportunidadPredefinida ;
            }
        }
        private DataTable _cacheetiexcel = null;
        public DataTable CacheEtiexcel
        {
            get
            {
                // Loads the Excel label fields for "oporcuentas" on first access and keeps them
                // for the form's lifetime.
                if (_cacheetiexcel == null)
                    _cacheetiexcel = Modelo.Factorias.Servicios.ServicioComun.obtenerCamposEtiquetaExcel(instancia, "oporcuentas");
                return _cacheetiexcel;
            }
        }

        private int pnlusuarioiniwidth = -1;

        private List<Comun.Facturas.Clases.Concepto> _Conceptos = new List<Comun.Facturas.Clases.Concepto>();

        #region Controles

        private System.Windows.Forms.Panel pnlDatos;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private Controles.RichHtmlEditor richHtmlEditor1;
        private Controles.IxraLix.MNTabControl mnTabControl1;
        private DevExpress.XtraTab.XtraTabPage tabNotas;
        private DevExpress.XtraTab.XtraTabPage tabOtrosDatos;
        private DevExpress.XtraEditors.DateEdit dtCampo5;
        private System.Windows.Forms.Label lblCampo1;
        private System.Windows.Forms.TextBox txtCampo1;
        private System.Windows.Forms.Label lblCampo3;
        private System.Windows.Forms.Label lblCampo4;
        private System.Windows.Forms.Label lblCampo2;
        private System.Windows.Forms.ComboBox cbxCampo3;
        private System.Windows.Forms.ComboBox cbxCampo4;
        private System.Windows.Forms.Label lblCampo5;
        private System.Windows.Forms.TextBox txtCampo2;
        private System.Windows.Forms.Label lblCampo6;
        private DevExpress.XtraEditors.DateEdit dtCampo6;
        private DevExpress.XtraTab.XtraTabPage tabContable;
        private Comun.Seleccion.ctrlSeleccionCuentaContable ctaIngresoGasto;
        private System.Windows.Forms.Label lblCtaIngresoGasto;
        private Comun.Seleccion.ctrlSeleccionCuentaContable ctaIRPF;
        private Comun.Seleccion.ctrlSeleccionCuentaContable ctaIVA;
        private System.Windows.Forms.Label lblctairpf;
        private System.Windows.Forms.Label lblctaiva;
        private System.Windows.Forms.Panel pnlBotones;
        private System.Windows.Forms.Panel pnlPestañas;
        private System.Windows.Forms.Panel pnlAlmacen;
        private System.Windows.Forms.Panel pnlDatosGenerales;
        private Comun.Artículos.pnlLote pnlLote;
        private System.Windows.Forms.FlowLayoutPanel pnlImportes;
        private System.Windows.Forms.Panel pnlDescripcion;
        private System.Windows.Forms.Panel pnlUdMedida;
        private System.Windows.Forms.Panel pnlFecha;
        private System.Windows.Forms.Panel pnlReferencia;
        private Controles.RichHtmlEditor txtNotas;
        private System.Windows.Forms.CheckBox chkProrrata;
        private Controles.MNCampo dtFechaAlta;
        private Controles.MNCampo txtReferencia;
        private Controles.MNCampo cbxUnidades;
        private Controles.MNCampo txtPrecioUnidad;
        private Controles.MNCampo txtUnidad;
        private Controles.MNCampo txtImporte;
        private Controles.MNCampo txtDcto;
        private Controles.MNCampo cbirpf;
        private DevExpress.XtraEditors.SimpleButton btnGrabarySeguir;
        private System.Windows.Forms.Panel pnlDes;
        private Controles.MNCampo txtDescripcion;
        private System.Windows.Forms.Panel pnlCobrar;
        private Controles.MNCampo chkFacturar;
        private System.Windows.Forms.Panel pnlTipo;
        private Controles.MNCampo comboTipo;
        private System.Windows.Forms.Panel PnlSuplidos;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private Comun.Seleccion.ctrlSeleccionCuentaContable ctaSuplido;
        private System.Windows.Forms.Panel pnlHonorarios2;
        private Controles.MNCampo txtImporteVenta;
        private Controles.MNCampo cmbPorIva;
        private System.Windows.Forms.Button btnDescripcion;
        private System.Windows.Forms.Panel pnlTipoProv;
        private Controles.MNCampo cbTipoProv;
        private DevExpress.XtraEditors.SimpleButton btnAranceles;
        private Controles.IxraLix.MNPanel PnlContenido;
        private Comun.Seleccion.ctrlSeleccionCuentaContable ctaContraPartida;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Panel pnlGenerarFactRecProv;
        private System.Windows.Forms.CheckBox chkGenerarFactRecProv;
        private System.Windows.Forms.Panel pnlHonorarios;
        private System.Windows.Forms.Panel pnlDatosFacRec;
        private System.Windows.Forms.Panel pnlCuentaContaFR;
        private Comun.Seleccion.ctrlSeleccionCuentaContable ctaGastoFR;
        private System.Windows.Forms.Label lblCtaIvaSopFR;
        private System.Windows.Forms.Label lblIrpfFR;
        private System.Windows.Forms.Label lblCtaGastoFR;
        private Comun.Seleccion.ctrlSeleccionCuentaContable ctaIvaSopFR;
        private Comun.Seleccion.ctrlSeleccionCuentaContable ctaIrpfFR;
        private Controles.MNCampo txtNumDocumento;
        private Controles.MNCampo txtProveedor;
        private Controles.MNCampo txtCliente;
        private System.Windows.Forms.Panel pnlDatosExpediente;
        private System.Windows.Forms.Panel pnlAlumno;
        private Controles.MNCampo txtAlumno;
        private System.Windows.Forms.Panel pnlExpediente;
        private Controles.MNCampo txtExpediente;
        private System.Windows.Forms.Panel pnlNumExp;
        private Controles.MNCampo txtIyear;
        private Controles.MNCampo txtNumExp;
        private System.Windows.Forms.Button btnExp;
        private System.Windows.Forms.Button btnAlumno;
        private System.Windows.Forms.CheckBox chkGenerarAsientoSupProv;
        private Controles.MNCampo comboPagoProv;
        private System.Windows.Forms.Label lblctacajaprovee;
        private Comun.Seleccion.ctrlSeleccionCuentaContable ctaCajaProv;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlSuperior;
        private System.Windows.Forms.Panel pnlOpciones;
        private System.Windows.Forms.PictureBox btnConfiguracion;
        private System.Windows.Forms.ContextMenuStrip mnuConfiguracion;
        private System.Windows.Forms.ToolStripMenuItem mnuVerCampoUsuario;
        private System.Windows.Forms.Panel pnlArea;
        private Controles.MNCampo cbArea;
        private System.Windows.Forms.Panel pnlusuarioycapitulo;
        private System.Windows.Forms.Panel pnlCapituloConcepto;
        private Controles.MNCampo cbCapituloConcepto;
        private System.Windows.Forms.Panel pnlUsuario;
        private Controles.MNCampo icodusu;
        private System.Windows.Forms.Panel pnlmargenizq;
        private System.Windows.Forms.ToolStripMenuItem mnuVerCampoCapituloConcepto;
        private System.Windows.Forms.CheckBox chkGenerarAsientoGasto;
        private XtraTabWithButtons.XtraTabPageDescendant tabContabilidad;
        private System.Windows.Forms.ToolStripMenuItem mnuVerCampoSubcapitulo;
        private System.Windows.Forms.Panel pnlSubcapitulo;
        private Controles.MNCampo cbSubCapituloConcepto;

        #endregion

        #region Constructores

        public frmEditarConceptoActu(Modelo.Contexto.ContextoUsu contexto,int icodcli, DateTime dfechaact, int linea, segclider objeto)
        {
            // Actuation for a client: the client code goes in the first slot of
            // inicializarSegClider with -1 as the year. crearFormulario still gets its default
            // iyear of 0.
            crearFormulario(contexto, inicializarSegClider(icodcli, -1, dfechaact, linea, objeto), EVisualizacion.Actuacion);
        }

        public frmEditarConceptoActu(Modelo.Contexto.ContextoUsu contexto, int inumexp, int iyear, DateTime dfechaact, int linea, segclider objeto)
        {
            // Actuation for a file: file number and year go to inicializarSegClider only;
            // this.iyear stays at crearFormulario's default of 0.
            crearFormulario(contexto, inicializarSegClider(inumexp, iyear, dfechaact, linea, objeto), EVisualizacion.Actuacion);
        }

        // Llamada formulario desde predefinidas de Actuaciones
        public frmEditarConceptoActu(Modelo.Contexto.ContextoUsu contexto, int codigoactuaci, actuPredefServicios concepto)
        {
            Comun.Facturas.Clases.Concepto c;
            // A null predefined service gives an empty Concepto, which is still non-null.
            // EsNuevoConcepto is therefore false in this path.
            if (concepto == null)
                c = new Comun.Facturas.Clases.Concepto();
            else
                c = Comun.Facturas.Clases.Concepto.FromActuPredefServicios(concepto);
            
            // Set before crearFormulario so the flag is already in place while the fields are
            // initialized and visibility is applied.
            this.esPredefinida = true;
            crearFormulario(contexto, c, EVisualizacion.Actuacion);
        }

        // Llamada formulario desde clientes
        public frmEditarConceptoActu(Modelo.Contexto.ContextoUsu contexto, Comun.Facturas.Clases.Concepto concepto, string ivapordef = ""
            , string irpfpordef = "", int inumexp = 0, int iyear = 0, string ctaingreso = ""
            , string ctasuplido = "", string ctacontra = "", string ctaanticipo = "", string ctacontra2 = "")
        {
            // Set before crearFormulario so RegConceptos and MostrarIvaIrpf already see extended
            // types during setup. This path passes no student link (-1 values), no saldo mode and
            // no default discount.
            TiposCuentaExtendido = true;
            crearFormulario(contexto, concepto, EVisualizacion.Clientes,
                ivapordef, irpfpordef, false, ctaingreso, ctasuplido, ctacontra, ctaanticipo, 
                inumexp, iyear, false, -1, -1, -1, -1, false, ctacontra2, 0, false);
        }

        // FACTURAS, ALBARANES, PRESUPUESTOS Y RECTIFICATIVAS
        public frmEditarConceptoActu(Modelo.Contexto.ContextoUsu contexto, Comun.Facturas.Clases.Concepto concepto, bool esRecibida, bool esPrevision, string ivapordef = "", string irpfpordef="", string ctaingreso = "", string ctasuplido = "", string ctacontra = "", string ctaanticipo = "", int inumexp = 0, int iyear = 0, int inumexpalum = -1, int iyearalum = -1, int icodclialum = -1, int ilineaalum = -1, bool clifactu = false, bool esSaldo = false, string ctacontra2 = "", decimal dctoDefectoCobro = 0, bool bcobrofichexp = false)
        {
            EVisualizacion evisu;
            // A received invoice wins over a forecast when both flags are true; otherwise the
            // window is the ordinary Cuentas mode for invoices, delivery notes, quotes and
            // corrective invoices.
            if (esRecibida) evisu = EVisualizacion.FacturasRecibidas;
            else if (esPrevision) evisu = EVisualizacion.PrevisionCobros;
            else evisu = EVisualizacion.Cuentas;
            // The forecast case is conveyed by the window mode, so crearFormulario's esPrevision
            // argument is always false here.
            crearFormulario(contexto, concepto, evisu, ivapordef, irpfpordef, false, ctaingreso,
                ctasuplido, ctacontra, ctaanticipo, inumexp, iyear, clifactu, inumexpalum, iyearalum,
                icodclialum, ilineaalum, esSaldo, ctacontra2, dctoDefectoCobro, bcobrofichexp);
        }

        // Llamada Oportunidades Nueva Cuenta
        public frmEditarConceptoActu(Modelo.Contexto.ContextoUsu contexto, int? codusu, int icodcli, int icodopor, decimal dcto, bool esModuloVentas)
        {
            EVisualizacion evisu = EVisualizacion.Oportunidad;
            // Builds a fresh opportunity line from client, opportunity, user and discount; passing
            // null as the existing line marks it as new.
            crearFormulario(contexto, inicializarOporcuentas(icodcli, icodopor, codusu, dcto, null), evisu);
        }

        // Llamada Oportunidades Modificar Cuenta
        public frmEditarConceptoActu(Modelo.Contexto.ContextoUsu contexto, oporcuentas conceptoopor, bool esModuloVentas
            , TipoOportunidad tipoOpor = TipoOportunidad.Consulta)
        {
            EVisualizacion evisu;
            // A Pedido opportunity opens in Pedidos mode; every other TipoOportunidad opens in
            // Oportunidad mode.
            if (tipoOpor == TipoOportunidad.Pedido)
                evisu = EVisualizacion.Pedidos;
            else
                evisu = EVisualizacion.Oportunidad;
            // The -1 and 0 placeholders stand in for client, opportunity, user and discount
            // because the values come from the existing conceptoopor.
            crearFormulario(contexto, inicializarOporcuentas(-1, -1, -1, 0, conceptoopor), evisu);
        }

        
        // Llamada Oportunidades desde Predefinidas Modificar Cuenta
        public frmEditarConceptoActu(Modelo.Contexto.ContextoUsu contexto, oporPredefCuentas conceptoOporPredef)
        {
            EVisualizacion evisu = EVisualizacion.OportunidadPredefinida;
            // Predefined opportunity lines get their own mode, which shares the opportunity
            // visibility rules and chapter selection.
            crearFormulario(contexto, inicializarOporPredefcuentas(-1, -1, 0, conceptoOporPredef), evisu);
        }

        private void crearFormulario(Modelo.Contexto.ContextoUsu contexto, Comun.Facturas.Clases.Concepto objeto,
            EVisualizacion Ventana, string ivapordef = ""
            , string irpfpordef = ""
            , bool esPrevision = false, string ctaingreso = ""
            , string ctasuplido = "", string ctacontra = "", string ctaanticipo = "", int inumexp = 0, int iyear = 0, bool clifactu = false
            , int inumexpalum = -1, int iyearalum = -1, int icodclialum = -1, int ilinealum = -1, bool esSaldos = false, string ctacontra2 = ""
            , decimal dctoDefectoCobro = 0, bool bcobrofichexp = false)
        {
            // Controls must exist before any selector or field below is touched.
            InitializeComponent();

            this.contexto = contexto;
            // Needs contexto set on the previous line, since instancia and numEmpresa read it; the
            // ejercicio is resolved from the current calendar year.
            this.ejercicio = Modelo.Factorias.Servicios.ServicioComun.obtenerUltimoEjercicioDisponible(instancia, this.numEmpresa, DateTime.Now.Year);
            this.ctaingreso = ctaingreso;
            this.ctacontra = ctacontra;
            this.ctacontra2 = ctacontra2;
            this.irpfpordef = irpfpordef;
            this.ivapordef = ivapordef;
            this.ctasuplidos = ctasuplido;
            this.ctaanticipo = ctaanticipo;
            this.clifactu = clifactu;
            this.inumexpalum = inumexpalum;
            this.iyearalum = iyearalum;
            this.icodclialum = icodclialum;
            this.ilinealum = ilinealum;
            this.esSaldos = esSaldos;
            this.bcobrofichexp = bcobrofichexp;

            // Each account selector is bound to company and ejercicio, then limited by a single
            // prefix or a lower/upper prefix range. Counterpart and outlay selectors are bound
            // without an ejercicio.
            ctaIVA.inicializar(instancia, this.numEmpresa, ejercicio);
            ctaIVA.Prefijo = "477";
            ctaIRPF.inicializar(instancia, this.numEmpresa, ejercicio);
            ctaIRPF.PrefijoMenor = "473"; ctaIRPF.PrefijoMayor = "476";
            ctaContraPartida.inicializar(instancia, this.numEmpresa);
            ctaSuplido.inicializar(instancia, this.numEmpresa);

            ctaIvaSopFR.inicializar(instancia, this.numEmpresa, ejercicio);
            ctaIvaSopFR.Prefijo = "472";
            ctaIrpfFR.inicializar(instancia, this.numEmpresa, ejercicio);
            ctaIrpfFR.PrefijoMenor = "473"; ctaIrpfFR.PrefijoMayor = "476";
            ctaGastoFR.inicializar(instancia, this.numEmpresa, ejercicio);
            ctaGastoFR.PrefijoMenor = "600"; ctaGastoFR.PrefijoMayor = "699";
            ctaCajaProv.inicializar(instancia, this.numEmpresa, ejercicio);

            ctaIngresoGasto.inicializar(instancia, this.numEmpresa, ejercicio);
            // For received invoices the income/expense selector uses the same 600–699 range as
            // ctaGastoFR; in every other mode it keeps no range.
            if (Ventana == EVisualizacion.FacturasRecibidas)
            {
                ctaIngresoGasto.PrefijoMenor = "600";
                ctaIngresoGasto.PrefijoMayor = "699";
            }

            // The form edits a clone while concepto_old keeps the caller's reference, so the
            // original object stays available next to the edited one.
            if (objeto != null)
                concepto = objeto.Clone();
            else
                concepto = new Comun.Facturas.Clases.Concepto();
            concepto_old = objeto;
            // Window mode and file year are assigned before field setup because the type combo,
            // area, chapter and tariff rules read them.
            TipoVentana = Ventana;
            this.inumexp = inumexp;
            this.iyear = iyear;

            // The type combo is set up and filled before the price, quantity and tax fields, which
            // depend on the chosen type.
            inicializarCampos(comboTipo);
            inicializarCampos(txtDescripcion);
            rellenarComboTipo();
            this.btnDescripcion.Click += new System.EventHandler(this.btnDescripcionClick);
            inicializarCampos(txtPrecioUnidad);
            inicializarCampos(txtImporte);
            inicializarCampos(txtUnidad);
            inicializarCampos(txtDcto);
            inicializarCampos(cmbPorIva);
            inicializarCampos(cbirpf);
            inicializarCampos(icodusu);
            inicializarCampos(txtCliente);
            inicializarCampos(txtProveedor);
            inicializarCampos(cbCapituloConcepto);
            inicializarCampos(cbSubCapituloConcepto);
            // The IRPF and IVA percentage combos are filled only when the PGC view flag is 0;
            // otherwise they stay as initialized.
            if (configuracion.bverContPGC == 0)
            {
                rellenarComboIrpf();
                rellenarComboPorIva();
            }

            

            // File data is prefilled only for a new concept, so editing an existing line keeps its
            // own file reference.
            if (MostrarDatosExpediente() && this.concepto_old == null)
            {
                rellenarExpediente();
            }

            // New Cuentas lines with no billing choice yet take it from configuration:
            // NoFacturarCUE == 1 gives false, and any other value gives true.
            if (Ventana == EVisualizacion.Cuentas && this.EsNuevoConcepto && concepto != null && !concepto.facturar.HasValue)
            {
                concepto.facturar = configuracion.NoFacturarCUE == 1 ? false : true;
            }

            // A default discount applies only in forecast mode and only when positive. It is
            // written to both the field and the concept, e.g. 5 sets txtDcto and
            // concepto.descuento to 5.
            if (Ventana==EVisualizacion.PrevisionCobros && dctoDefectoCobro > 0)
            { 
                txtDcto.Valor = dctoDefectoCobro;
                concepto.descuento = dctoDefectoCobro;
            }

            // camposinicializados turns true only after visibility is applied, so handlers that
            // check it can ignore changes made during setup.
            opcVisualizacion();
            camposinicializados = true;
            // Loads autocomplete data eagerly here, so the lazy properties normally find their
            // fields already filled.
            CargarPredefinidosAutocompletado();
            this.Text = "Concepto";
            this.ActiveControl = txtDescripcion;
            // When the top button bar is configured, the accept, cancel, save-and-continue and
            // tariff buttons move into a top bar built over pnlDatos.
            if (AppContext.AppContext.BotoneraArriba)
                AuxMNStyle.CrearBotoneraSuperior(this.pnlDatos, new Control[] { btnAceptar, btnCancelar, btnGrabarySeguir, btnAranceles }, this.pnlOpciones, true, this, new Panel[] { this.pnlBotones, pnlSuperior });
        }
        #endregion
    }
}
