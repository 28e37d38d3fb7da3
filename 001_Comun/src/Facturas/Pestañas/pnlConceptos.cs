/*
 * Manages the list of concepts (conceptos) shown in a WinForms grid for an invoice, a received
 * invoice or a collection forecast, and converts them into the entities used to save them
 * (ICuenta, linecontagastos, lineprevcobros). The conversion properties that read the list all go
 * through the same SortedBindingList, and those named "Cambiados" skip concepts already in the
 * PERSISTIDO state. The client is resolved lazily from an expediente (case) or a direct code. VAT
 * types, IRPF types and accounting configuration are cached on first access for the current
 * instancia, empresa and ejercicio. Layout properties move the grid buttons between the right-hand
 * panel and a bottom flow panel. The single or multiple selection mode is persisted in the
 * registry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.AppContext;
using Comun.Auxiliar;
using static Comun.Auxiliar.Disenho;
using Comun.Clientes;
using Comun.Clientes.Paneles;
using Comun.Facturas.Clases;
using Comun.Facturas.Paneles;
using Controles;
using Controles.Grid;
using Controles.IxraLix;
using Modelo;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Interfaces;
using Modelo.Servicios;
using Modelo.Servicios.ServicioFacturacion;
using DevExpress.XtraRichEdit;

namespace Comun.Facturas.Pestañas
{
    public partial class pnlConceptos : MNUserControl
    {

        #region Constantes

        public const string CONCEPTOS = "CONCEPTOS";
        /// <summary>
        /// Registry path used together with SEL_REGISTRO to read and store the selection mode in
        /// SetMultiSeleccion and ActualizarTipoSeleccion.
        /// </summary>
        public const string DOMINIO_REG = @"Comun\Facturas\";
        public const string ROW_TIPOFACTURA = "tipofac";

        private const string FACTURA_COBRADA = "No es posible modificar los conceptos porque la factura ya está cobrada.";
        /// <summary>
        /// Takes two format arguments: {0} is the action verb and {1} is the document type, such as
        /// FACTURA or PROFORMA.
        /// </summary>
        private const string COBROS_FACTURADOS = "No es posible {0} conceptos en una {1} creada facturando cobros.";
        private const string PROFORMA_TRASPASADA = "No es posible modificar los conceptos de esta proforma porque alguno ya ha sido facturado.";
        private const string LA_CUENTA = "La cuenta seleccionada";
        private const string ALGUNA_CUENTA = "Alguna de las cuentas seleccionadas";
        private const string FACTURA = "Factura";
        private const string PROFORMA = "Proforma";
        private const string PROV_SOLICITADA = "PROVISION SOLICITADA";
        /// <summary>
        /// Begins with a space and has no subject; both {0} placeholders receive the same single
        /// string.Format argument.
        /// </summary>
        private const string BASE_PERTENECE = " pertenece a una {0}. Para modificarla debes hacerlo desde la {0}.";

        /// <summary>
        /// Name of the grid checkbox column; RowPrePaint writes into it, and it is shown only in
        /// multiple-selection mode.
        /// </summary>
        private const string COL_SELECCION = "sel";
        private const string SEL_REGISTRO = "TipoSeleccion";
        /// <summary>
        /// "c2" formats a currency with two decimals; MASK_ENTERO "D" formats a plain integer.
        /// </summary>
        private const string MASK = "c2";
        private const string MASK_ENTERO = "D";
        private const string SEPARADOR = "::";
        /// <summary>
        /// string.Format with this mask yields the value followed by SEPARADOR, e.g. "5" becomes
        /// "5::".
        /// </summary>
        private const string MASCARA_SIGNO = "{0}::";
        #endregion

        #region Propiedades y atributos.
        /// <summary>
        /// A year greater than zero means the panel was opened for an expediente; the cliente
        /// getter then looks the client up through the expediente instead of using cod directly.
        /// </summary>
        public bool esExpediente { get { return anho > 0; } }
        private bool esNuevaFactura = true;
        private decimal dcto = 0;
        private int cod = 0;
        private int anho = 0;
        private int codigo = 0;
        private int iyear;
        private bool modificable = true;
        private bool esSaldos = false;
        private bool buscarCuentasExpediente = false;
        public bool accesobotones = false;
        private string EtiHonorarios;
        private string EtiArticulos;
        private bool clifactu;
        /// <summary>
        /// Read from the app config on every access; only the exact string "1" enables it, so a
        /// missing key gives false.
        /// </summary>
        private bool PermitirModificarFacturaPorTotales { get { return ConfigurationManager.AppSettings["ModificarFacturasPorTotales"] == "1"; } }
        private ServicioFacturacion ServicioFacturacion { get { return Modelo.Factorias.Servicios.ServicioFacturacion; } }
        private int inumexpalum = 0;
        private int ilinealum = 0;
        private int icodalum = 0;
        private int iyearexpalum = 0;
        private bool FiltroInicializado = false;
        private bool bsaldoprevias = false;
        private bool bcobrofichexp = false;

        private bool esPrevDeOportunidad = false;
        /// <summary>
        /// Starts as -1 cast to the enum, which C# allows even when no member has that value.
        /// </summary>
        private Modelo.Servicios.ServicioFacturacion.ClaseCuenta tipoFacturaRel = (Modelo.Servicios.ServicioFacturacion.ClaseCuenta)(-1);
        private int? _icodclirelacionado = null;

        /// <summary>
        /// Initialised with today's date, time part removed, when the control is constructed.
        /// </summary>
        private DateTime? _fechaAntiguaConcepto = DateTime.Now.Date;
        private bool _fechaCambiadaConcepto = false;

        public DateTime? FechaAntiguaConcepto
        {
            get { return _fechaAntiguaConcepto; }
            set
            {
                if (value != _fechaAntiguaConcepto)
                    _fechaAntiguaConcepto = value;
            }
        }
        public bool FechaCambiadaConcepto
        {
            get { return _fechaCambiadaConcepto; }
            set
            {
                if (value != _fechaCambiadaConcepto)
                    _fechaCambiadaConcepto = value;
            }
        }

        private Comun.Auxiliar.Disenho.EstiloBotones _estiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloImagen;

        /// <summary>
        /// The setter only stores the value; PosicionBotones and MostrarBotonesGrid read it, so it
        /// must be set before them for the right panel to be used.
        /// </summary>
        [DefaultValue(EstiloBotones.SoloImagen)]

        public EstiloBotones EstiloBotonesGrid
        {
            get { return _estiloBotonesGrid; }
            set
            {
                if (value != _estiloBotonesGrid)
                {
                    _estiloBotonesGrid = value;
                }
            }
        }

        private PosicionPnlBotones _posicionBotones = PosicionPnlBotones.Derecha;
        [DefaultValue(PosicionPnlBotones.Derecha)]

        public PosicionPnlBotones PosicionBotones
        {
            get { return _posicionBotones; }
            set
            {
                if (value != _posicionBotones)
                {
                    _posicionBotones = value;

                    // These ten buttons are moved as a group when switching to the bottom layout.
                    var botones = new List<Control>
                    {
                        btnAltas,
                        btnBajas,
                        btnModificar,
                        btnFacturar,
                        btnCorreo,
                        btnWhatsapp,
                        btnActuacion,
                        btnAdjuntos,
                        btnImprimirPlant,
                        btnExcel
                    };

                    // Text-only style uses pnlBotonesGrid; any other style uses the image flow
                    // panel.
                    Panel pnlOrigen = (_estiloBotonesGrid == EstiloBotones.SoloTexto) ? pnlBotonesGrid : pnlBotonesGridImagen;
                    List<Control> lstExtra = new List<Control>();
                    if (value == PosicionPnlBotones.Inferior)
                    {
                        // Adding a control to another Controls collection removes it from its
                        // previous parent, so each button leaves its current panel.
                        foreach (var control in botones)
                            pnlBotoneraInferior.Controls.Add(control);

                        // Always takes the last child; each Add removes it from pnlOrigen, so the
                        // count drops by one per pass until the panel is empty.
                        while (pnlOrigen.Controls.Count != 0)
                            pnlBotoneraInferior.Controls.Add(pnlOrigen.Controls[pnlOrigen.Controls.Count - 1]);
                    }
                    else
                    {
                        // Text style places buttons at x=3 with no gap; image style uses x=8 and a
                        // 3-pixel gap above each one.
                        int ileft = (_estiloBotonesGrid == EstiloBotones.SoloTexto) ? 3 : 8;
                        int margenInicial = (_estiloBotonesGrid == EstiloBotones.SoloTexto) ? 0 : 3;
                        int topAux = margenInicial;
                        

                        // Moves every control in the bottom panel back, stacking them vertically.
                        // Example with image style and 30-pixel buttons: tops are 3, then
                        // 3+3+30=36, then 69.
                        while (pnlBotoneraInferior.Controls.Count != 0)
                        {
                            var ctrl = pnlBotoneraInferior.Controls[pnlBotoneraInferior.Controls.Count - 1];
                            pnlOrigen.Controls.Add(ctrl);
                            ctrl.Location = new Point(ileft, topAux);
                            topAux += margenInicial + ctrl.Height;
                        }

                        pnlBotoneraInferior.Visible = false;
                    }

                    // Final visibility depends only on the stored position, whichever branch ran.
                    pnlBotonera.Visible = _posicionBotones == PosicionPnlBotones.Derecha;
                    pnlBotoneraInferior.Visible = _posicionBotones == PosicionPnlBotones.Inferior;
                }
            }
        }

        private bool _mostrarBotonesGrid = true;
        [DefaultValue(true)]
        public bool MostrarBotonesGrid
        {
            get { return _mostrarBotonesGrid; }
            set
            {
                // Depends on EstiloBotonesGrid already being set: only the panel for the current
                // style follows the value, and the other is always hidden.
                switch(_estiloBotonesGrid)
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

                _mostrarBotonesGrid = value;
                // The empty-grid text advertises the Alt+Ins quick-add shortcut only while the
                // buttons are visible.
                grid.TextoSinResultados = value ? "Alt + Ins para alta rápida de concepto" : "No hay datos";
            }
        }

        private bool _MostrarBuscador = true;
        [DefaultValue(true)]

        public bool MostrarBuscador
        {
            get { return _MostrarBuscador; }
            set
            {
                _MostrarBuscador = value;
                pnlSuperior.Visible = this._MostrarBuscador;
                // The filter panel is loaded lazily the first time the search bar is shown, and
                // not again while FiltroInicializado is true.
                if (this._MostrarBuscador && !FiltroInicializado)
                    CargarPanelFiltros();
            }
        }

        private bool _ActivarAtajosTeclado = false;
        [DefaultValue(false)]

        public bool ActivarAtajosTeclado
        {
            get { return _ActivarAtajosTeclado; }
            set
            {
                _ActivarAtajosTeclado = value;
            }
        }

        private bool _ModificarDiario = true;
        [DefaultValue(true)]
        public bool ModificarDiario
        {
            get { return _ModificarDiario; }
            set { this._ModificarDiario = value; }
        }

        /// <summary>
        /// Casts the user context to ContextoCom; a different ContextoUsu subtype throws
        /// InvalidCastException.
        /// </summary>
        private string instancia { get { return ((ContextoCom)contexto).instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private Operador operador { get { return contexto.operador; } }
        private config configuracion { get { return contexto.configuracion; } }

        private bool esRecibida { get { return (this.Tipo == ETipo.Recibidas); } }
        private bool esPrevision { get { return (this.Tipo == ETipo.Prevcobros); } }

        public clientes cliente
        {
            get
            {
                // Resolution is attempted only for Pendiente or Saldos views, and only while there
                // is no client or it has code 0.
                if ((_cliente == null || _cliente.icodcli == 0) && GeneralCuentas)
                {
                    //Hay expediente
                    if (esExpediente)
                    {
                        // A null client code on the expediente becomes -1, which sends the lookup
                        // to the linked exclipro records.
                        int icodcli = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, cod, anho, true).codcliente ?? -1;
                        if (icodcli > 0)
                            _cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, true);
                        else
                        {
                            // Falls back to the first record linked to the expediente; with none
                            // linked, _cliente stays as it was.
                            var lstExcliproconexpediente = Modelo.Factorias.Servicios.ServicioExpedientes.BuscarExcliproPorExpediente(instancia, numEmpresa, cod, anho);
                            //Si tiene alguno de tipo cliente, busco el cliente
                            if(lstExcliproconexpediente.Count>0)
                            _cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, ((IExclipro)lstExcliproconexpediente.First()).icodcli, true);
                        }
                    }
                    //No hay expediente
                    else if (cod > 0)
                        _cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, cod, true);
                }

                // May still be null or unresolved, in which case the lookups run again on the next
                // access.
                return _cliente;
            }
            set
            {
                _cliente = value;

                // Concepts are reconverted only for a non-null client, so they are converted
                // against the new client.
                if (value != null && conceptos != null)
                {
                    //Recarga los iCuentas, para alertar de cambios para el servidor
                    RecargarCliConceptos();
                }
            }
        }

        private clientes _cliente;

        /// <summary>
        /// Recarga los conceptos, para llevarlo a servidor en caso de que fuera necesario 
        /// </summary>
        private void RecargarCliConceptos()
        {
            foreach (var item in conceptos)
            {
                item.ToICuenta(configuracion, configuracion_contable, cliente);
            }
        }

        public List<Concepto> Conceptos
        {
            // Returns a new list so callers cannot add or remove items in the bound list, but the
            // Concepto objects themselves are shared.
            get { return (conceptos == null) ? null : new List<Concepto>(conceptos); }
        }

        public Dictionary<Concepto, ICuenta> ICuentasDeConceptosCambiados
        {
            get
            {
                if (conceptos == null)
                    return null;

                // Dictionary.Add throws if the same Concepto instance appears twice in the list.
                Dictionary<Concepto, ICuenta> icuentas = new Dictionary<Concepto, ICuenta>();
                foreach (Concepto c in conceptos)
                {
                    if (c.estado == Concepto.estadoConcepto.PERSISTIDO)
                        continue;

                    ICuenta icuenta = c.ToICuenta(configuracion, configuracion_contable, cliente);
                    // The cast to cuencli throws InvalidCastException if ToICuenta returns another
                    // ICuenta type; the invoice values are then written into that entity.
                    ValoresFactura((cuencli)icuenta, factura);
                    icuentas.Add(c, icuenta);
                }

                return icuentas;
            }
        }

        public Dictionary<Concepto, linecontagastos> LinecontagastosDeConceptosCambiados
        {
            get
            {
                // Unlike ICuentasDeConceptosCambiados there is no null check here, and
                // factRecibida must be set because each line is filled from it.
                return conceptos.Where(l => l.estado != Concepto.estadoConcepto.PERSISTIDO).ToDictionary(c => c, c => AñadirDatosDeFacturaALinecontagastos(c.ToLinecontagastos()));
            }
        }

        /// <summary>
        /// Copies id, numfactura, serie and dcto from the received invoice into the line and
        /// returns the same instance.
        /// </summary>
        private linecontagastos AñadirDatosDeFacturaALinecontagastos(linecontagastos linea)
        {
            linea.id = factRecibida.id;
            linea.numfactura = factRecibida.numfactura;
            linea.serie = factRecibida.serie;
            linea.dcto = factRecibida.dcto;
            return linea;
        }

        public List<ICuenta> ConceptosICuenta
        {
            // Converts every concept, including persisted ones, against the current client and
            // accounting configuration.
            get { return (conceptos == null) ? null : new List<ICuenta>(conceptos.Select(x => x.ToICuenta(configuracion, configuracion_contable, cliente))); }
        }

        public List<lineprevcobros> ConceptosLinePrev
        {
            get { return (conceptos == null) ? null : new List<lineprevcobros>(conceptos.Select(x => x.ToLineprevcobros())); }
        }

        private const string SEP_KEY_EXP = ":";

        private bool GeneralCuentas
        {
            get
            {
                // The Pendiente and Saldos views are the only ones in which the cliente getter
                // resolves a client on its own.
                return (Tipo == ETipo.Pendiente || Tipo == ETipo.Saldos);
            }
        }

        /// <summary>
        /// Combo de cuentas
        /// </summary>
        private MNComboBox cbSaldo
        {
            get
            {
                return this.cbTipoSaldo.CampoCombo;
            }
        }

        private List<Concepto> ConceptosSeleccionados
        {
            get
            {
                // Filters on each concept's seleccion flag, which is the value RowPrePaint mirrors
                // in multiple mode.
                return conceptos.Cast<Concepto>().Where(c => c.seleccion).ToList();
            }
        }

        private Concepto PrimerConceptoSeleccionado
        {
            get
            {
                // In multiple mode at least one concept must be selected; otherwise indexing [0]
                // on the empty list throws ArgumentOutOfRangeException.
                return TipoVista == ETipoVista.SeleccionMultiple ? ConceptosSeleccionados?[0] : getConceptoSeleccionado();
            }
        }
        private bool VerNumerosLinea
        {
            // Line numbers apply only to issued invoices and only when the configuration enables
            // them.
            get { return Tipo == ETipo.Emitidas && configuracion.verNumerosLineas; }
        }

        [DefaultValue(false), Browsable(false)]
        public bool VerColumnaPaciente { get; set; }

        #region cache
        private System.Data.DataTable cachetiposiva
        {
            get
            {
                // Loaded once with the ejercicio current at first access; a later change of
                // ejercicio reuses the same table while the field is not cleared.
                if (_cachetiposiva == null)
                    _cachetiposiva = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTiposIva(instancia, numEmpresa, ejercicio,Modelo.Servicios.ServicioFacturacion.ServicioFacturacion.TiposIVA.Normal);

                return _cachetiposiva;
            }
        }

        private System.Data.DataTable cachetiposirpf
        {
            get
            {
                // Same lazy cache as the VAT types, called with an empty string as the last
                // argument.
                if (_cachetiposirpf == null)
                    _cachetiposirpf = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTiposIrpf(instancia, numEmpresa, ejercicio, "");

                return _cachetiposirpf;
            }
        }

        private System.Data.DataTable _cachetiposiva, _cachetiposirpf;
        private Modelo.Entidades.cueconta _configuracion_contable = null;
        private System.Data.DataTable _cacheetiexcel;
        private Modelo.Entidades.cueconta configuracion_contable
        {
            get
            {
                // Lazily loaded, like the tax caches, and used by every ToICuenta conversion in
                // this control.
                if (_configuracion_contable == null)
                    _configuracion_contable = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerConfiguracionCuentasContables(instancia, numEmpresa, ejercicio);

                return _configuracion_contable;
            }
        }

        public System.Data.DataTable CacheEtiexcel
        {
            get
            {
                // Excel label fields for "oporcuentas", loaded once per control instance.
                if (_cacheetiexcel == null)
                    _cacheetiexcel = Modelo.Factorias.Servicios.ServicioComun.obtenerCamposEtiquetaExcel(instancia, "oporcuentas");

                return _cacheetiexcel;
            }
        }

        #endregion
        public event ListChangedEventHandler ConceptosModificados;
        public event OnFacturadoHandler OnFacturado;

        public event EventHandler ImpedirCambiarCliente;

        private bool _MostrarBotonConfiguracion = false;

        [DefaultValue(false)]

        /// <summary>
        /// Visibilidad panel configuracion
        /// </summary>
        public bool MostrarBotonConfiguracion
        {
            get { return _MostrarBotonConfiguracion; }
            set
            {
                // The chained assignment sets the visibility of the configuration panel and four
                // buttons, and the backing field, to the same value.
                pnlConfig.Visible = btnSelMultiple.Visible = btnSelUnica.Visible = btnConfig.Visible = btnActualizar.Visible = _MostrarBotonConfiguracion = value;
            }
        }

        public event OnConfiguracionHandler OnConfiguracion;
        public event OnActualizarHandler OnActualizar;

        #endregion

        #region Campos

        private ContextoUsu contexto;
        private int ejercicio;
        private bool rejillaInicializada;
        private IFactura factura;
        private contagastos factRecibida;
        private PropiedadesFactura UltimasPropiedades;
        private ETipo Tipo;
        private ETipoVista TipoVista;
        private pnlAltaRapidaConcepto pnlAltaRapida;

        private List<IColumnaGrid> Columnas = null;
        private DataTable _tabla = null;
        /// <summary>
        /// Created at construction, so code that reads it only sees null if it is reassigned.
        /// </summary>
        private SortedBindingList<Concepto> conceptos = new SortedBindingList<Concepto>();
        private bool esperiodica = false;
        private Dictionary<string, expedien> cacheExpediente = new Dictionary<string, expedien>();
        /// <summary>
        /// Public and mutable; code that holds a reference to it shares this dictionary.
        /// </summary>
        public Dictionary<ICuenta, bool> ConceptosBorrados = new Dictionary<ICuenta, bool>();
        public List<lineprevcobros> ConceptosBorradosLineaPrev = new List<lineprevcobros>();
        #endregion

        private bool verCamposRel = false;
        private bool MultiSeleccion = false;

        private System.ComponentModel.IContainer components = null;

        public pnlConceptos()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Skipped in the designer. The top button bar is built only when the application asks
            // for it and the buttons are in the bottom layout.
            if (!Disenho.IsInDesignMode())
            {
                if (Comun.AppContext.AppContext.BotoneraArriba && PosicionBotones == PosicionPnlBotones.Inferior)
                    AuxMNStyle.CrearBotoneraSuperior(pnlMain, pnlBotoneraInferior.Controls.Cast<Control>().ToArray(), pnlConfig, false, null, new Panel[] { pnlBotoneraInferior });
            }
        }

        private void SetMultiSeleccion()
        {
            grid.MultiSelect = MultiSeleccion = true;
            // Each call adds another handler. On every row paint the handler copies the concept's
            // seleccion flag into the checkbox cell and the row's selected state, so the model
            // decides what looks selected.
            grid.RowPrePaint += (s, e) =>
            {
                if (!MultiSeleccion)
                    return;

                var columnaSeleccion = grid.Columns[COL_SELECCION];
                var concepto = (Concepto)grid.Rows[e.RowIndex].DataBoundItem;
                grid.Rows[e.RowIndex].Cells[columnaSeleccion.Index].Value = concepto.seleccion;
                grid.Rows[e.RowIndex].Selected = concepto.seleccion;
            };

            string valorRegistro = null;
            try
            {
                // A SecurityException while reading the registry is ignored and leaves the default
                // SoloRejilla.
                valorRegistro = Registro.leerClave(DOMINIO_REG, SEL_REGISTRO);
            }
            catch (System.Security.SecurityException)
            {
            }

            ETipoVista tipo = ETipoVista.SoloRejilla;
            if (!string.IsNullOrWhiteSpace(valorRegistro))
                tipo = (ETipoVista)Convert.ToInt32(valorRegistro);

            // RejillaYPestañas is not offered here and is mapped to plain grid mode.
            if (tipo == ETipoVista.RejillaYPestañas)
                tipo = ETipoVista.SoloRejilla;

            btnSelUnica.Click += (s, e) => ActualizarTipoSeleccion(ETipoVista.SoloRejilla);
            btnSelMultiple.Click += (s, e) => ActualizarTipoSeleccion(ETipoVista.SeleccionMultiple);

            // Applies the stored mode at once, which also writes it back to the registry and
            // refreshes the buttons.
            ActualizarTipoSeleccion(tipo);
        }

        private void ActualizarTipoSeleccion(ETipoVista tipo)
        {
            bool esMultiple = tipo == ETipoVista.SeleccionMultiple;
            Disenho.SetBotonTipoSeleccion(tipo, btnSelUnica, btnSelMultiple);
            TipoVista = tipo;

            // The selection column can only be shown or hidden once the grid has columns; before
            // that this step is skipped.
            if (grid?.Columns?.Count > 0)
                grid.Columns[COL_SELECCION].Visible = esMultiple;

            grid.MultiSelect = MultiSeleccion = esMultiple;
            // Stored on every change, so the next SetMultiSeleccion call restores this mode.
            Registro.modificarClave(DOMINIO_REG, SEL_REGISTRO, (int)tipo);
            // Runs last, so button states reflect the new TipoVista and MultiSelect values.
            ActualizarEstadoBotones();
        }

        private System.Windows.Forms.Panel pnlGrid;
        private System.Windows.Forms.Panel pnlContenido;
        private Controles.IxraLix.GarraNix grid;
        private System.Windows.Forms.Panel pnlBotonera;
        private Controles.IxraLix.DaltaVia_WinForms btnBajas2;
        private Controles.IxraLix.DaltaVia_WinForms btnAltas2;
        private Controles.IxraLix.DaltaVia_WinForms btnModificar2;
        private Controles.IxraLix.MNSplitContainer splitGridNotas;
        private System.Windows.Forms.Panel pnlBotonesGrid;
        private Controles.IxraLix.DaltaVia_WinForms btnModificar;
        private Controles.IxraLix.DaltaVia_WinForms btnAltas;
        private Controles.IxraLix.DaltaVia_WinForms btnBajas;
        private pnlNotas pnlNotas;
        private FlowLayoutPanel pnlBotonesGridImagen;
        private MNPanel panelGeneral;
        private MNFlowLayoutPanel pnlBotoneraInferior;
        private Controles.IxraLix.MNPanel pnlSuperior;
        private pnlFiltroMultiple pnlFiltroMultiple;
        private Controles.IxraLix.DaltaVia_WinForms btnImportarActu;
        private Controles.IxraLix.DaltaVia_WinForms btnAdjuntos;
        private MNSplitButton btnImprimirPlant;
        private ContextMenuStrip mnuImprimirPlant;
        private ToolStripMenuItem mnuImprimirPlantWord;
        private ToolStripMenuItem mnuImprimirPlantPDF;
        private Controles.IxraLix.DaltaVia_WinForms btnFacturar;
        private Controles.IxraLix.DaltaVia_WinForms btnExcel;
        private MNPanel pnlConfig;
        private PictureBox btnConfig;
        private MNCampo cbTipoSaldo;
        private pnlIndicadoresPie pnlIndicadoresPie;
        private Controles.IxraLix.MNPanel pnlTipoSaldos;
        private ToolStripMenuItem mnuImprimirPlantWacom;
        private PictureBox btnSelMultiple;
        private PictureBox btnSelUnica;
        private ContextMenuStrip mnuCorreo;
        private ToolStripMenuItem mnuCorreoNuevo;
        private ToolStripMenuItem mnuCorreoPlantilla;
        private ToolStripSeparator mnuCorreoSep;
        private ToolStripMenuItem mnuCorreoValoracion;
        private ToolStripSeparator mnuCorreoSep3;
        private ToolStripMenuItem mnuCorreoInterno;
        private MNSplitButton btnCorreo;
        private ContextMenuStrip menuActuacion;
        private ToolStripMenuItem menuActuacionRapida;
        private ToolStripMenuItem menuActuacionCompleta;
        private MNSplitButton btnActuacion;
        private MNPanel pnlMain;
        private ToolTip toolTip1;
        private ContextMenuStrip mnuRejilla;
        private ToolStripMenuItem EnviarADiarioToolStripMenuItem;
        private PictureBox btnActualizar;
        private DaltaVia_WinForms btnWhatsapp;
        private ToolStripMenuItem mnuImportarActuaciones;
        private MNSplitButton btnOpciones;
        private Controles.IxraLix.DaltaVia_WinForms btnNumeroUp;
        private Controles.IxraLix.DaltaVia_WinForms btnNumeroDown;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuVideollamada;
        private ToolStripMenuItem mnuVideoZoom; 
        private ToolStripMenuItem irAToolStripMenuItem;
        private ToolStripMenuItem mnuAsientoDiario;
        private pnlCapturaKeys pnlCapturaKeys1;
        private ToolStripMenuItem mnuMarcarFacturar;
    }
}
