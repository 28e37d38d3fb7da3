/*
 * Windows Forms dialog that creates, duplicates, shows or edits one document: an issued invoice or
 * proforma-type document held as IFactura, or a received invoice held as contagastos. The public
 * static factories build a window id and return null when GestionVentanas reports that id already
 * open; each private constructor then calls cargarDatosComunes to build the controls, stores its
 * arguments in fields, and runs Inicializar. Inicializar sets up every panel and, from
 * esNuevaFactura and esDuplicada, runs NuevaFactura, Duplicada or EditarFactura. The fields
 * ifactura, contagasto, icodcli, inumexp/iyear, tipoFactura and modificable are shared by the
 * load, check and save steps. Aceptar runs ComprobarDatos, then GuardarDatosEmitida or
 * GuardarDatosRecibida, or GuardaDatosSoloConsulta for non-editable documents. When the form
 * closes with OK, FacturaGuardada is raised with ifactura.
 */
using Comun.Clientes.Auxiliar;
using Comun.Facturas.Clases;
using Comun.Facturas.Paneles;
using Comun.FormacionBonificada.Formularios;
using Comun.Visualizacion;
using Modelo;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Entidades.Plantillas;
using Modelo.Factorias;
using Modelo.Gestor;
using Modelo.Servicios.ServicioFacturacion;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Windows.Forms;


namespace Comun.Facturas
{
    /// <summary>
    /// Formulario para editar facturas emitidas y recibidas
    /// </summary>
    public class frmEditarFactura : MNMultipleForm
    {
        #region Propiedades privadas
        /// <summary>
        /// Session context. The instancia property casts it to ContextoCom, so a context of another
        /// type throws InvalidCastException the first time instancia is read, and that happens
        /// during Inicializar.
        /// </summary>
        private Modelo.Contexto.ContextoUsu contexto;
        /// <summary>
        /// Exercise handed to every panel. The constructor for an existing issued document replaces
        /// the caller's value with the one ObtenerEjercicioFactura returns for that document.
        /// </summary>
        private int ejercicio;
        private bool esDuplicada = false;
        private bool esAbono = false;
        /// <summary>
        /// Stays null unless Inicializar opens an existing, non-duplicated facturas or proforma, in
        /// which case it holds the colour the facturación service returns; it is passed as
        /// backColor to pnlDatosFactura.
        /// </summary>
        private int? backcolor = null;
        /// <summary>
        /// Shows the "cobrar factura" checkbox in pnlFormaCobro. Only CrearFormAltaFactura can set
        /// it to true.
        /// </summary>
        private bool verCheckCobrar = false;
        /// <summary>
        /// Whether the full save path may run. It is set in the constructors, replaced for
        /// proformas in AuxEditarFacturaEmitida, and read by EditarFactura for the title, by
        /// pnlConceptos for editability and by btnAceptar_Click to choose between GuardarDatos and
        /// GuardaDatosSoloConsulta.
        /// </summary>
        private bool modificable = true;
        private bool mostrarbotonesgrid = true;
        private bool inicializardcto = true;
        /// <summary>
        /// Passed to pnlContable. When true, saving changes to an existing OFICIAL invoice also
        /// calls ModificarDiarioFactura so the journal follows the edit.
        /// </summary>
        private bool modificardiario = false;

        /// <summary>
        /// Client code; values above zero count as a selected client (ClienteSeleccionado). On new
        /// documents the ClienteSeleccionado event handler in NuevaFactura rewrites it, and it is
        /// set to 0 when the selection is cleared.
        /// </summary>
        int icodcli;
        /// <summary>
        /// Related expediente number and year; -1 means none. When iyear is positive, Inicializar
        /// hands inumexp instead of icodcli to pnlConceptos as the client code.
        /// </summary>
        int inumexp;
        int iyear;
        /// <summary>
        /// Passed to crearFacturaCliente when an OFICIAL invoice is created and to
        /// ObtenerIcodcliRelacionadoPrevision.
        /// </summary>
        int? icodcliActuacion;
        IActuacion actuacion;
        /// <summary>
        /// Selects the received-invoice path (contagasto, GuardarDatosRecibida, supplier client
        /// type) instead of the issued path throughout the form.
        /// </summary>
        private bool esRecibida;
        private string nombreGestor;
        /// <summary>
        /// Issued document being edited or duplicated, or null for a new one. GuardarDatosEmitida
        /// replaces it with the entity it saves, so after a save it holds the stored document and
        /// is what FacturaGuardada receives.
        /// </summary>
        private IFactura ifactura;
        private Modelo.Configuracion.VisualizacionFactura visualizacionFactura;
        /// <summary>
        /// Received invoice being edited; null when a new received invoice is opened through
        /// CrearFormAltaFactura.
        /// </summary>
        private contagastos contagasto;
        /// <summary>
        /// Document class that decides which tabs are removed, which number checks and create or
        /// update services run, and the wording built by Etiquetar.
        /// </summary>
        private ClaseCuenta tipoFactura;
        /// <summary>
        /// Tab visibility manager; OpcionesVisualizacion builds a new one on every call.
        /// </summary>
        private GestorPestañas gestorPestañas;

        // Para enlazar factura con oportunidad
        private bool esEnlazarOportunidad = false;
        /// <summary>
        /// Opportunity link data. These fields stay at -1 until EnlazarOportunidad fills them;
        /// AsociarFacturayOportunidad copies them into a newly created document.
        /// </summary>
        private int icodcliopor = -1;
        private int lineaopor = -1;
        private DateTime dfechaopor;
        private int icodopor = -1;

        /// <summary>
        /// True only through the constructor for existing issued documents; ComprobarDatos then
        /// skips the blank NIF check.
        /// </summary>
        private bool esDesdeBtnModif = false;
        #endregion

        #region Properties
        /// <summary>
        /// Cast of the shared context; see the contexto field for what happens with another context
        /// type.
        /// </summary>
        private string instancia { get { return ((Modelo.Contexto.ContextoCom)contexto).instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private Operador operador { get { return contexto.operador; } }
        private config configuracion { get { return contexto.configuracion; } }
        #endregion

        #region Eventos
        public delegate void FacturaGuardadaHandler(object sender, IFactura factura);
        public event FacturaGuardadaHandler FacturaGuardada;
        #endregion

        /// <summary>
        /// Tells GuardarDatosEmitida whether to print a newly created OFICIAL invoice afterwards,
        /// and with which template route (ticket or normal template).
        /// </summary>
        private enum TipoImpresion
        {
            NINGUNA = 0,
            TICKET = 1,
            PLANTILLA = 2
        }

        #region Propiedades guardadas
        private bool ClienteSeleccionado
        {
            // A code of 0 or below, including the 0 set when the selection is cleared, counts as
            // no client, and ComprobarDatos then refuses to save an issued document.
            get { return icodcli > 0; }
        }

        /// <summary>
        /// When true, Inicializar hides btnCancelar.
        /// </summary>
        private bool ocultarCancelar = false;
        private bool _mostrarBotonesImpresion = false;
        /// <summary>
        /// Se asocia al control que alberga los botones del panel izquierdo
        /// </summary>
        [DefaultValue(true)]
        public bool mostrarBotonesImpresion
        {
            get { return _mostrarBotonesImpresion; }
            set
            {
                // The chained assignment shows or hides both print buttons and stores the value,
                // so reading the property afterwards returns what was last set.
                btnImprimir.Visible = btnTicket.Visible = _mostrarBotonesImpresion = value;
            }
        }

        /// <summary>
        /// Recomputed on every read from the current ifactura or contagasto, so assigning a new
        /// entity to those fields changes the answer. For example, a facturas with inumfactura 0
        /// reads as new; one with inumfactura 57 does not.
        /// </summary>
        private bool esNuevaFactura
        {
            get
            {
                if (esRecibida)
                    return contagasto == null || contagasto.id <= 0;
                return ifactura == null || ifactura.inumfactura <= 0;
            }
        }

        private bool esProformaConEstado
        {
            get
            {
                return (
                    tipoFactura == ClaseCuenta.ALBARAN ||
                    tipoFactura == ClaseCuenta.PRESUPUESTO ||
                    tipoFactura == ClaseCuenta.PEDIDO
                );
            }
        }

        public bool CobrarTratamiento
        {
            // Write-only; sets both the checkbox visibility and the treatment-charge mode of
            // pnlFormaCobro to the same value.
            set
            {
                pnlFormaCobro.mostrarchkCobrarFactura = value;
                pnlFormaCobro.CobroTratamiento = value;
            }
        }

        public bool DesactivarDcto
        {
            set { pnlDatosFactura.BloquearDcto = value; }
        }
        public bool MostrarDcto 
        {

             set { pnlDatosFactura.MostrarDcto = value; }
        }

        /// <summary>
        /// Read from the application settings on each access; only the exact string "1" enables it,
        /// and a missing key yields null, which compares false.
        /// </summary>
        private bool PermitirModificarFacturaPorTotales
        {
            get { return ConfigurationManager.AppSettings["ModificarFacturasPorTotales"] == "1"; }
        }
        #endregion

        #region Initialize frmEditarFactura
        /// <summary>
        /// Crear una nueva instancia de [frmEditarFactura] si no existe ya una ventana abierta para la factura
        /// </summary>
        /// <param name="contexto"></param>
        /// <param name="ejercicio"></param>
        /// <param name="factura"></param>
        /// <param name="tipo"></param>
        /// <param name="diario"></param>
        /// <param name="bsololectura"></param>
        /// <param name="duplicada"></param>
        /// <param name="esabono"></param>
        /// <param name="ocultarCancelar"></param>
        /// <returns></returns>
        public static frmEditarFactura CrearFormEditarFactura(Modelo.Contexto.ContextoUsu contexto, int ejercicio, IFactura factura, ClaseCuenta tipo, bool diario, bool bsololectura, bool duplicada = false, bool esabono = false, bool ocultarCancelar = false)
        {
            // The window id identifies the document, so two windows cannot edit the same invoice
            // at once.
            string windowId = GetWindowId(contexto.numEmpresa, factura, tipo);
            // Callers get null instead of a form when that document is already open and must
            // handle it.
            if (GestionVentanas.ComprobarVentanaAbierta(windowId))
                return null;
            var f = new frmEditarFactura(contexto, ejercicio, factura, tipo, diario, bsololectura, duplicada, esabono, ocultarCancelar);
            f.MN_WINDOW_ID = windowId;
            return f;
        }

        /// <summary>
        /// Crear una nueva instancia de [frmEditarFactura] si no existe ya una ventana abierta para la factura recibida
        /// </summary>
        /// <param name="contexto"></param>
        /// <param name="ejercicio"></param>
        /// <param name="contagastos"></param>
        /// <param name="diario"></param>
        /// <param name="bsololectura"></param>
        /// <returns></returns>
        public static frmEditarFactura CrearFormEditarFactura(Modelo.Contexto.ContextoUsu contexto, int ejercicio, contagastos contagastos, bool diario, bool bsololectura)
        {
            string windowId = GetWindowId(contexto.numEmpresa, contagastos);
            if (GestionVentanas.ComprobarVentanaAbierta(windowId))
                return null;
            var f = new frmEditarFactura(contexto, ejercicio, contagastos, diario, bsololectura);
            f.MN_WINDOW_ID = windowId;
            return f;
        }

        /// <summary>
        /// Constructor for an existing issued document. Field order matters: ifactura must be set
        /// before modificable is computed, because ModificarCobradasyRemesadas reads it, and all
        /// fields must be set before Inicializar runs.
        /// </summary>
        private frmEditarFactura(Modelo.Contexto.ContextoUsu contexto, int ejercicio, IFactura factura, ClaseCuenta tipo, bool diario, bool bsololectura, bool duplicada, bool esabono = false, bool ocultarCancelar = false)
        {
            // The document decides the exercise, so panels load data for the invoice's own year.
            int ejer = Servicios.ServicioFacturacion.ObtenerEjercicioFactura(factura, ejercicio);
            cargarDatosComunes(contexto, ejer, tipo, false);

            ifactura = factura;
            esDuplicada = duplicada;
            esAbono = esabono;
            this.ocultarCancelar = ocultarCancelar;

            // OFICIAL documents are cast to facturas, whose nullable client code falls back to 0;
            // every other class is cast to proforma. Passing an object of the other concrete type
            // throws InvalidCastException.
            if (factura.ClaseCuenta == ClaseCuenta.OFICIAL)
                icodcli = ((facturas)factura).inumexp ?? 0;
            else
                icodcli = ((proforma)factura).inumexp;
            // The related expediente is taken only when both number and year are positive;
            // otherwise inumexp and iyear keep their default of 0.
            if (factura?.inumexprelacionado > 0 && factura?.iyearrelacionado > 0)
            {
                inumexp = factura.inumexprelacionado.Value;
                iyear = factura.iyearrelacionado.Value;
            }
            // Editable only if all four conditions hold: the caller did not ask for read-only, the
            // document is not calculated by totals (unless the ModificarFacturasPorTotales setting
            // is "1"), its origen is not "exp", and ModificarCobradasyRemesadas allows it.
            this.modificable = !bsololectura && (factura.bcalculoportotal != 1 || PermitirModificarFacturaPorTotales) && factura.origen != "exp" && ModificarCobradasyRemesadas();
            modificardiario = diario;
            this.ShowInTaskbar = true;
            esDesdeBtnModif = true;
            Inicializar();
        }

        /// <summary>
        /// Constructor for an existing received invoice. Its class comes from the contagastos
        /// entity, and a null icodcli becomes 0.
        /// </summary>
        private frmEditarFactura(Modelo.Contexto.ContextoUsu contexto, int ejercicio, contagastos contagasto, bool diario, bool bsololectura)
        {
            cargarDatosComunes(contexto, ejercicio, contagasto.ClaseCuenta, true);
            this.contagasto = contagasto;
            icodcli = contagasto.icodcli ?? 0;
            modificable = !bsololectura;
            modificardiario = diario;
            this.ShowInTaskbar = true;
            Inicializar();
        }

        /// <summary>
        /// Crear una nueva instancia de [frmEditarFactura] para crear una nueva factura emitida o recibida
        /// </summary>
        /// <param name="contexto"></param>
        /// <param name="ejercicio"></param>
        /// <param name="tipoFactura"></param>
        /// <param name="esRecibida"></param>
        /// <param name="icodcli"></param>
        /// <param name="nombreGestor"></param>
        /// <param name="mostrarbotonesgrid"></param>
        /// <param name="inicializardcto"></param>
        /// <param name="esDuplicada"></param>
        /// <param name="factura"></param>
        /// <param name="inumexp"></param>
        /// <param name="iyear"></param>
        /// <param name="icodcliActuacion"></param>
        /// <param name="verCheckCobrar"></param>
        /// <param name="actuacion"></param>
        /// <returns></returns>
        public static frmEditarFactura CrearFormAltaFactura(
            Modelo.Contexto.ContextoUsu contexto,
            int ejercicio,
            ClaseCuenta tipoFactura,
            bool esRecibida,
            int icodcli,
            string nombreGestor,
            bool mostrarbotonesgrid = true,
            bool inicializardcto = true,
            bool esDuplicada = false,
            IFactura factura = null,
            int inumexp = -1,
            int iyear = -1,
            int? icodcliActuacion = null,
            bool verCheckCobrar = false,
            IActuacion actuacion = null)
        {
            // Entry point for new documents; unlike the edit factories it does not check for an
            // already open window.
            return new frmEditarFactura(
                contexto,
                ejercicio,
                tipoFactura,
                esRecibida,
                icodcli,
                nombreGestor,
                mostrarbotonesgrid,
                inicializardcto,
                esDuplicada,
                factura,
                inumexp,
                iyear,
                icodcliActuacion,
                verCheckCobrar,
                actuacion);
        }

        /// <summary>
        /// Creates a new issued document and preloads concepts, through the public constructor
        /// below.
        /// </summary>
        public static frmEditarFactura CrearFormAltaFacturaFromCuentas(
            Modelo.Contexto.ContextoUsu contexto,
            int ejercicio,
            ClaseCuenta tipoFactura,
            int icodcli,
            List<Concepto> conceptos = null,
            int inumexp = -1,
            int iyear = -1,
            int? icodcliActuacion = null)
        {
            return
                new frmEditarFactura(contexto, ejercicio, tipoFactura, icodcli, conceptos, inumexp, iyear, icodcliActuacion);
        }

        /// <summary>
        /// Main constructor for new documents. Every field has to be in place before Inicializar,
        /// because Inicializar reads them all to load panels and choose NuevaFactura or Duplicada.
        /// </summary>
        private frmEditarFactura(
            Modelo.Contexto.ContextoUsu contexto,
            int ejercicio,
            ClaseCuenta tipoFactura,
            bool esRecibida,
            int icodcli,
            string nombreGestor,
            bool mostrarbotonesgrid = true,
            bool inicializardcto = true,
            bool esDuplicada = false,
            IFactura factura = null,
            int inumexp = -1,
            int iyear = -1,
            int? icodcliActuacion = null,
            bool verCheckCobrar = false,
            IActuacion actuacion = null)
        {
            cargarDatosComunes(contexto, ejercicio, tipoFactura, esRecibida);
            this.icodcli = icodcli;
            this.icodcliActuacion = icodcliActuacion;
            this.nombreGestor = nombreGestor;
            this.esDuplicada = esDuplicada;
            this.ifactura = factura;
            this.inumexp = inumexp;
            this.iyear = iyear;
            this.actuacion = actuacion;
            this.mostrarbotonesgrid = mostrarbotonesgrid;
            // All new-document windows share one id built with client -1.
            MN_WINDOW_ID = GetWindowIdClientes(contexto.numEmpresa, -1, TipoVentana.Facturas);
            this.inicializardcto = inicializardcto;
            this.verCheckCobrar = verCheckCobrar;
            Inicializar();
        }

        /// <summary>
        /// Public constructor for issued documents that arrive with ready-made concepts. It chains
        /// with fixed defaults: not received, no gestor name, grid buttons shown, not duplicated,
        /// no source invoice and no actuación.
        /// </summary>
        public frmEditarFactura(
            Modelo.Contexto.ContextoUsu contexto,
            int ejercicio,
            ClaseCuenta tipoFactura,
            int icodcli,
            List<Concepto> conceptos = null,
            int inumexp = -1,
            int iyear = -1,
            int? icodcliActuacion = null)
        : this(
                contexto,
                ejercicio,
                tipoFactura,
                false,
                icodcli,
                null,
                true,
                true,
                false,
                null,
                inumexp,
                iyear,
                null,
                false,
                null)
        {
            // Runs after the chained constructor's Inicializar, so pnlConceptos is already set up
            // when the concepts are added; a null list adds nothing.
            conceptos?.ForEach(c => pnlConceptos.añadirConceptoaPanel(c));
        }

        /// <summary>
        /// OFICIAL documents are keyed by number, year and series (a null series becomes ""); the
        /// other classes are keyed by number, year and proforma type.
        /// </summary>
        private static string GetWindowId(int numEmpresa, IFactura factura, ClaseCuenta tipo)
        {
            return tipo == ClaseCuenta.OFICIAL ?
                GetWindowIdFacturas(numEmpresa, factura.inumfactura, factura.yearfact, ((facturas)factura).serie ?? "", TipoVentana.Facturas) :
                GetWindowIdProformas(numEmpresa, factura.inumfactura, factura.yearfact, ((proforma)factura).tipoprof, TipoVentana.Facturas);
        }

        private static string GetWindowId(int numEmpresa, contagastos contagastos)
        {
            // For example, company 3, a null tipofact and id 42 give "3-0:42".
            return string.Format("{0}-{1}:{2}", numEmpresa, contagastos.tipofact ?? 0, contagastos.id);
        }

        /// <summary>
        /// Shared first step of every constructor: InitializeComponent must run before anything
        /// touches the controls, and the type and received flags set here are read by Inicializar.
        /// </summary>
        private void cargarDatosComunes(Modelo.Contexto.ContextoUsu contexto, int ejercicio, ClaseCuenta tipoFactura, bool esRecibida)
        {
            InitializeComponent();
            this.contexto = contexto;
            this.tipoFactura = tipoFactura;
            this.esRecibida = esRecibida;
            this.ejercicio = ejercicio;
            this.Icon = Comun.Auxiliar.IconHelper.BuscarIconoFacturacion(tipoFactura);
        }

        /// <summary>
        /// Sets up every panel and then removes tabs by configuration and class. It must run after
        /// the constructor has set ifactura or contagasto, icodcli, inumexp and iyear.
        /// </summary>
        private void Inicializar()
        {
            int codigoDeCliente = 0;
            // When an expediente is given, its number goes to pnlConceptos in place of the client.
            // For example, inumexp 15 with a positive iyear passes 15, while iyear -1 passes
            // icodcli.
            if (iyear > 0)
                codigoDeCliente = inumexp;
            else
                codigoDeCliente = icodcli;
            pnlConceptos.Inicializar(
                contexto,
                ejercicio,
                esRecibida ? Comun.Facturas.Pestañas.pnlConceptos.ETipo.Recibidas : Comun.Facturas.Pestañas.pnlConceptos.ETipo.Emitidas,
                codigoDeCliente,
                iyear,
                -1,
                false,
                false,
                false,
                tipoFactura);
            pnlConceptos.OcultarNotas();
            if (!mostrarbotonesgrid)
                pnlConceptos.MostrarBotonesGrid = false;
            if (ocultarCancelar)
            {
                btnCancelar.Visible = false;
            }

            var tipoCliente = (esRecibida ? Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Proveedor : Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente);

            // The contable panel is initialised before NuevaFactura, Duplicada or EditarFactura
            // call its CargarDatos.
            pnlContable.Inicializar(instancia, numEmpresa, configuracion, ejercicio, tipoFactura, esRecibida, modificardiario, icodcli);
            pnlTotalesFactura.Inicializar(configuracion, tipoFactura);

            // Tipo and the checkbox flag are set before Inicializar so the panel builds itself for
            // invoices.
            pnlFormaCobro.Tipo = Comun.Facturas.Pestañas.pnlFormaCobro.ETipo.Factura;
            pnlFormaCobro.mostrarchkCobrarFactura = verCheckCobrar;
            pnlFormaCobro.Inicializar(contexto,Comun.Facturas.Pestañas.pnlFormaCobro.Origen.Facturas);

            pnlDireccion.Inicializar(contexto,icodcli);

            //Si es nueva factura:
            if (esNuevaFactura)
                NuevaFactura();
            else if (esDuplicada) //Duplicar factura emitida/recibida
                Duplicada();
            else //Modificar factura emitida/recibida/proforma
                EditarFactura();

            // Without the PGC accounts view the Contable tab is removed; ComprobarDatos then tells
            // pnlContable that the tab is absent.
            if (configuracion.bverContPGC == 0)
                tabPestañas.TabPages.Remove(tabContable);

            // Se quitan pestaña y controles dependiendo del tipo de factura
            if (tipoFactura == ClaseCuenta.PEDIDO || 
                tipoFactura == ClaseCuenta.ALBARAN)
                tabPestañas.TabPages.Remove(tabPrevCobro);

            // pnlDatosFactura and pnlIndicadores call ParentResizing back so the split height
            // follows their minimum heights.
            pnlDatosFactura.ParentResizing = ParentResizing;
            //Propiedades
            pnlDatosFactura.PropiedadesCambiadas += pnlDatosAdicionalesFactura_PropiedadesCambiadas;

            pnlIndicadores.ParentResizing = ParentResizing;
            //Vista
            visualizacionFactura = esRecibida ?
                new Modelo.Configuracion.VisualizacionFactura(instancia, numEmpresa, configuracion, contagasto, tipoFactura) :
                new Modelo.Configuracion.VisualizacionFactura(instancia, numEmpresa, configuracion, ifactura, tipoFactura);

            //Datos principales (maestro)
            if (!esNuevaFactura && !esDuplicada)
            {
                if (this.ifactura is facturas)
                    backcolor = Servicios.ServicioFacturacion.obtenerColorFondoFactura(
                        instancia, numEmpresa,
                        ifactura.inumfactura, ifactura.yearfact, ifactura.codsubusu, ((facturas)ifactura).serie);
                else if (this.ifactura is proforma)
                    backcolor = Servicios.ServicioFacturacion.obtenerColorFondoProforma(
                        instancia, numEmpresa,
                        ifactura.inumfactura, ifactura.yearfact, ifactura.codsubusu, ((proforma)ifactura).tipoprof);
            }
            pnlDatosFactura.Inicializar(
                contexto,
                ejercicio,
                tipoCliente,
                visualizacionFactura,
                esRecibida,
                esNueva: true,
                esDuplicada: esDuplicada,
                backColor: backcolor,
                factura: ifactura,
                actuacion: actuacion);

            // A duplicate takes its client from the source invoice; a new document with a preset
            // client loads that client together with its expediente.
            if (esDuplicada)
                pnlDatosFactura.CargarCliente(ifactura);

            if (icodcli > 0 && esNuevaFactura)
                pnlDatosFactura.CargarCliente(icodcli, inumexp, iyear);

            //Indicadores
            if (esRecibida)
            {
                pnlIndicadores.Inicializar(instancia, numEmpresa, operador, configuracion, contagasto);
                pnlIndicadores.CargarDatos(contagasto);
            }
            else
            {
                if(tipoFactura != ClaseCuenta.ALBARAN)
                {
                    pnlIndicadores.Inicializar(instancia, numEmpresa, operador, configuracion, ifactura);
                    pnlIndicadores.CargarDatos(ifactura);
                    pnlIndicadores.Visible = true;
                }
                else
                {
                    pnlIndicadores.Visible = false;
                }
            }

            //Opciones de visualización
            OpcionesVisualizacion();

            ActiveControl = pnlDatosFactura;

            // The tab title is built from the general configuration's plural module name, with "
            // Relacionadas" or " Relacionados" chosen by its feminine flag.
            tabOporVinculada.Text = AppContext.AppContext.configgenerales.nombreModuloOporPlural +
                (AppContext.AppContext.configgenerales.nombreModuloOporFem ? " Relacionadas" : " Relacionados");
        }

        /// <summary>
        /// Prepares the form for a new document and wires client selection so that choosing a
        /// client reloads the dependent panels.
        /// </summary>
        private void NuevaFactura()
        {
            this.Text = "Alta " + tipoFactura.ToDescription();
            expedien exp = null;
            // With an expediente, its record is fetched for the window title and kept in exp for
            // the client handler; buscarExpediente returning null would throw at the title line.
            if (inumexp > 0 && iyear > 0)
            {
                exp = Servicios.ServicioExpedientes.buscarExpediente(
                        instancia, numEmpresa, inumexp, iyear);
                this.Text += string.Format(" Expediente {0}/{1}", exp.expediente.ToString(), iyear.ToString());
            }

            //Evento de cliente cambiado
            pnlDatosFactura.ClienteSeleccionado += (sender, seleccionado) =>
            {
                if (seleccionado == null)
                {
                    seleccionado = new clientes();
                    icodcli = 0;
                }
                else
                {
                    icodcli = seleccionado.icodcli;
                }

                // The expediente's accounting data is used only when an expediente exists and the
                // configuration asks for it (bconfcontableexp).
                if (exp != null && configuracion.bconfcontableexp)
                    pnlContable.CargarDatos(seleccionado, exp);
                else
                    pnlContable.CargarDatos(seleccionado);

                pnlConceptos.cliente = seleccionado;

                //Cargar Formas de cobro
                pnlFormaCobro.CargarDatos(seleccionado, esNuevaFactura);
                // esNuevaFactura is read when the event fires, so the client is reloaded into
                // pnlDatosFactura only once the document has a number.
                if (icodcli > 0 && !esNuevaFactura)
                    pnlDatosFactura.CargarCliente(seleccionado.icodcli);

                //Cargar datos factura
                if (!string.IsNullOrEmpty(seleccionado.SerieDefecto))
                    pnlDatosFactura.CargarNumeroFactura(null, seleccionado.SerieDefecto, null);

                pnlConceptos.cliente = seleccionado;
            };
            pnlConceptos.CargarConceptos();

            if (esRecibida)
            {
                // Notes start from an empty entity of the matching type.
                this.pnlNotas.CargarDatos(contexto, new contagastos());
            }
            else
                this.pnlNotas.CargarDatos(contexto, new Modelo.Entidades.facturas());

            // New documents have no collections yet, so the tab page is disposed.
            tabPrevCobro.Dispose();
        }

        /// <summary>
        /// Prepares the form for a copy of ifactura: accounting, concepts, payment form, notes and
        /// addresses are loaded from the source document.
        /// </summary>
        private void Duplicada()
        {
            this.Text = "Duplicar " + tipoFactura.ToDescription();
            if (inumexp > 0 && iyear > 0)
            {
                // The title uses the source invoice's related expediente; the (int) casts throw if
                // those nullable values are null.
                var exp = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(
                        instancia, numEmpresa, (int)ifactura.inumexprelacionado, (int)ifactura.iyearrelacionado);
                this.Text += string.Format(" Expediente {0}/{1}", exp.expediente, ifactura.iyearrelacionado.ToString());
            }

            pnlContable.CargarDatos(ifactura);
            // The true argument is passed to pnlConceptos as the second argument of
            // CargarConceptos, the same position that receives modificable in
            // AuxEditarFacturaEmitida.
            pnlConceptos.CargarConceptos(ifactura, true);

            pnlFormaCobro.CargarDatos(ifactura, esDuplicada);
            this.pnlNotas.CargarDatos(contexto, ifactura);
            pnlDireccion.CargarDatos(ifactura);

            // As with new documents, the copy starts without the collections tab.
            tabPrevCobro.Dispose();
        }

        private void EditarFactura()
        {
            // The title reflects whether the document can be saved in full.
            this.Text = (modificable ? "Modificar " : "Ver ") + tipoFactura.ToDescription();
            if (inumexp > 0 && iyear > 0)
            {
                var exp = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(
                    instancia, numEmpresa, (int)ifactura.inumexprelacionado, (int)ifactura.iyearrelacionado);
                this.Text += string.Format(" Expediente {0}/{1}", exp.expediente, ifactura.iyearrelacionado.ToString());
            }
            if (esRecibida)
                AuxEditarFacturaRecibida();
            else
                AuxEditarFacturaEmitida();
        }

        /// <summary>
        /// Loads an existing issued document into every panel, then decides editability and whether
        /// the totals come from the concepts or from the stored fields.
        /// </summary>
        private void AuxEditarFacturaEmitida()
        {
            pnlTipologias.Tipologia1 = ifactura.tipologia1;
            pnlTipologias.Tipologia2 = ifactura.tipologia2;
            pnlTipologias.Tipologia3 = ifactura.tipologia3;
            // Only facturas carry a sending date shown here.
            if (this.ifactura is facturas)
                mnFechaEnvio.CampoFecha.NullableDateTime = ifactura.fechaEnvio;
            // Starts as an empty client so pnlPrevCobro receives an object even when no lookup
            // happens.
            clientes cliente = new clientes();
            pnlConceptos.CargarConceptos(ifactura, this.modificable);

            this.pnlNotas.CargarDatos(contexto, ifactura);
            pnlFormaCobro.CargarDatos(ifactura, false);
            pnlContable.CargarDatos(ifactura);
            pnlDireccion.CargarDatos(ifactura);

            if (this.ifactura is proforma)
            {
                // For proformas, modificable is replaced: it becomes false when some parts are
                // already invoiced or when ModificarCobradasyRemesadas forbids changes, and
                // otherwise true. The title and the concept grid were already set with the
                // previous value.
                modificable = !(Servicios.ServicioFacturacion.esProformaConPartesFacturadas(instancia, numEmpresa, (proforma)this.ifactura, out string error) ||
                    !ModificarCobradasyRemesadas());
            }

            //Editar? Panel de totales
            if (this.modificable)
            {
                pnlTotalesFactura.CargarDatos(this.pnlConceptos.ConceptosICuenta);
            }
            else
            {
                //Estoy usando ICuenta y no cuencli porque al no ser editable no hay problemas
                var conceptos = pnlConceptos.ConceptosICuenta.Cast<cuencli>().ToList();
                // The advance lines are summed as a decimal, so cents are kept.
                var totalAnticipos = conceptos.Where(x => ((ICuenta)x).stipo == "ANTICIPO").Select(x => ((ICuenta)x).fsalidaseuro).Sum(x => x.Value);
                pnlTotalesFactura.CargarDatos(
                    ifactura.totalsuplidoseuro ?? 0,
                    ifactura.totalderechoseuro ?? 0,
                    totalAnticipos,
                    ifactura.TotalDctoEuro ?? 0,
                    ifactura.TotalIvaEuro ?? 0,
                    ifactura.TotalIrpfeuro ?? 0,
                    ifactura.totalprovisioneseuro ?? 0);
                // Non-editable documents also lock the user field.
                pnlDatosFactura.PermitirCambiarUsuario = false;
            }

            // Collection forecasts are loaded for invoices, quotes and proformas, with the client
            // looked up from the document's client code; the (int) cast on facturas throws when
            // that code is null.
            if (tipoFactura == ClaseCuenta.OFICIAL || tipoFactura == ClaseCuenta.PRESUPUESTO || tipoFactura == ClaseCuenta.PROFORMA)
            {
                if (ifactura != null)
                {
                    if (ifactura is facturas)
                    {
                        cliente =
                            Servicios.ServicioClientes.buscarCliente(
                                instancia, numEmpresa, (int)((facturas)ifactura).inumexp, true);
                    }
                    else
                    {
                        cliente =
                            Servicios.ServicioClientes.buscarCliente(
                                instancia, numEmpresa, ((proforma)ifactura).inumexp, true);
                    }
                }
                pnlPrevCobro.CargarDatos(contexto, ifactura, ejercicio, false, cliente);
            }

            //Oportunidad relacionada
            if ((tipoFactura == ClaseCuenta.OFICIAL || tipoFactura == ClaseCuenta.ALBARAN) && (!esNuevaFactura && !esDuplicada))
                pnlPestañaOportunidades1.CargarDatosFactura(contexto, ejercicio, AppContext.AppContext.Codusu, ifactura);
        }

        /// <summary>
        /// Received invoices load concepts, notes and payments from contagasto.
        /// </summary>
        private void AuxEditarFacturaRecibida()
        {
            pnlConceptos.CargarConceptos(contagasto);
            this.pnlNotas.CargarDatos(contexto, contagasto);
            pnlPagos.CargarDatos(contagasto);
        }

        /// <summary>
        /// Opciones de visualización de paneles y pestañas
        /// </summary>
        private void OpcionesVisualizacion()
        {
            if (esRecibida)
            {
                pnlTipologias.Visible = false;
                pnlOtrosDatosFactura.Visible = false;
            }
            else
            {
                pnlTipologias.Inicializar(instancia, configuracion);
                pnlOtrosDatosFactura.Visible = true;
                pnlOtrosDatos.Visible = false;    // Ya no se muestra el panel de Otros Datos
            }
            // Offered only on new documents, and only when both configuration flags are non-zero;
            // a null flag counts as 0.
            this.btnFacturarContrario.Visible = esNuevaFactura && (configuracion.bfactcont ?? 0) != 0 &&
                                                (configuracion.bverficcont ?? 0) != 0;
            // The designer text holds a {0} placeholder for the class name; after the first call
            // it has none left, so later calls leave it unchanged.
            lblCalculoTotalFactura.Text = string.Format(lblCalculoTotalFactura.Text, tipoFactura.ToDescription());

            // Offered only for new documents tied to an expediente, when the configuration enables
            // it.
            this.btnFormBonificada.Visible = esNuevaFactura && configuracion.bverBonificacion == 1 &&
                                             (inumexp > 0 && iyear > 0);
            switch (tipoFactura)
            {
                case ClaseCuenta.ALBARAN:
                case ClaseCuenta.PEDIDO:
                    // Orders and delivery notes have no payment-form tab; ComprobarDatos checks
                    // tabFormaCobro.Visible before validating that panel.
                    tabPestañas.TabPages.Remove(tabFormaCobro);
                    break;
            }

            // A duplicate is told to the tab manager as a new document; otherwise esNuevaFactura
            // decides.
            if (esDuplicada)
                gestorPestañas = new GestorPestañas(
                    tabPestañas,
                    esRecibida ? Modelo.Configuracion.Visualizacion.TipoGestorPestaña.Recibida :
                                    Modelo.Configuracion.Visualizacion.TipoGestorPestaña.Facturas,
                    Modelo.Gestor.ModulosControl.Ficha,
                    5,
                    icodcli,
                    nuevaFactura: esDuplicada);
            else
                gestorPestañas = new GestorPestañas(
                    tabPestañas,
                    esRecibida ? Modelo.Configuracion.Visualizacion.TipoGestorPestaña.Recibida :
                                Modelo.Configuracion.Visualizacion.TipoGestorPestaña.Facturas,
                    Modelo.Gestor.ModulosControl.Ficha,
                    5,
                    icodcli,
                    nuevaFactura: esNuevaFactura);

            gestorPestañas.tipoEntidad = this.tipoFactura.ToDescription();
            gestorPestañas.RecargarPestañas += RecargarPestañas;

            gestorPestañas.AplicarVisualizacion();
        }

        /// <summary>
        /// Builds a message whose {0} is the article plus the lowercase class description; the
        /// extra arguments fill {1} onward. For example, Etiquetar("Ya existe {0} con el número
        /// {1}/{2}", año, número) puts the year in {1} and the number in {2}.
        /// </summary>
        private string Etiquetar(string mensaje, params object[] OtrosParametros)
        {
            string articulo;
            switch (tipoFactura)
            {
                case ClaseCuenta.ALBARAN:
                case ClaseCuenta.PRESUPUESTO:
                case ClaseCuenta.PEDIDO:
                    // Masculine classes take "un" and every other class takes "una".
                    articulo = "un";
                    break;
                default:
                    articulo = "una";
                    break;
            }
            var l = new List<object>();
            l.Add(articulo + " " + tipoFactura.ToDescription().ToLower());
            if (OtrosParametros != null)
                foreach (Object obj in OtrosParametros)
                {
                    l.Add(obj);
                }
            return string.Format(mensaje, l.ToArray());
        }

        /// <summary>
        /// With no issued document, or with bEditarFacCobradaRemesada set, editing is allowed;
        /// otherwise the facturación service decides from the stored invoice.
        /// </summary>
        private bool ModificarCobradasyRemesadas()
        {
            if (ifactura == null || configuracion.bEditarFacCobradaRemesada)
                return true;
            return Servicios.ServicioFacturacion.esIFacturaModificable(instancia, numEmpresa, ifactura);
        }

        private bool notasModificadas()
        {
            // Compares only the first entry from ObtenerNotas; with no issued document it returns
            // false.
            return ifactura != null && ifactura.notas != this.pnlNotas.ObtenerNotas()[0];
        }

        private bool estadoModificado()
        {
            // Only proformas have a state to compare; facturas and null give false.
            if (ifactura is facturas || ifactura == null)
                return false;
            return ((proforma)ifactura).estado != pnlDatosFactura.campoEstado;
        }

        /// <summary>
        /// Validates before saving. On failure the message is put in error, which is left empty
        /// when the user cancels the totals warning, so callers show nothing. On success error is
        /// null.
        /// </summary>
        private bool ComprobarDatos(out string error, List<Concepto> conceptos)
        {
            error = "";
            if (!esRecibida)
            {
                if (!ClienteSeleccionado)
                {
                    error = "Debes seleccionar un cliente";
                    return false;
                }
                // The blank NIF check applies only to invoices opened through the new-document
                // constructors, because esDesdeBtnModif is true for edited ones.
                if (tipoFactura == ClaseCuenta.OFICIAL && string.IsNullOrEmpty(pnlDatosFactura.NIF) && !esDesdeBtnModif)
                {
                    error = "No se puede dejar el N.I.F./C.I.F. en blanco";
                    return false;
                }
                if (tabFormaCobro.Visible && !pnlFormaCobro.ComprobarDatos(out error))
                    return false;
                // pnlContable receives whether the total is negative, whether the document is a
                // credit note and whether its tab is still present.
                if (!pnlContable.ComprobarDatos(out error, pnlTotalesFactura.Total < 0, esAbono, tabPestañas.TabPages.Contains(tabContable)))
                    return false;

                //Contabilidad. Se avisa de la diferencia
                if (!esNuevaFactura && !esDuplicada && !esAbono && tabPestañas.TabPages.Contains(tabPrevCobro))
                {
                    if (pnlTotalesFactura.Total != pnlPrevCobro.Total)
                    {
                        DialogResult respuesta = System.Windows.Forms.MessageBox.Show("El total de la factura no coincide con el total de las previsiones de cobro y recibos. " +
                            "Pulse Aceptar si desea modificarlo ahora, Cancelar si desea hacerlo más tarde.", "Aviso", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        if (respuesta == DialogResult.OK)
                            return false;
                    }
                }
            }
            // This check applies to both directions, with the message worded by Etiquetar for the
            // current class.
            if (conceptos.Count == 0)
            {
                error = Etiquetar("No se puede guardar {0} sin conceptos");
                return false;
            }
            error = null;
            return true;
        }

        /// <summary>
        /// Charges each forecast id in turn. Forecasts whose payment form is a receipt are skipped
        /// with a message for each one; the others are charged for their full total (null read as
        /// 0) against cueconcli.
        /// </summary>
        private void cobrarPrevisiones(List<int> previsiones, DateTime fecha, string cueconcli)
        {
            foreach (int icodprev in previsiones)
            {
                prevcobros prevision =
                    Servicios.ServicioCobros.buscarPrevisionCobro(
                        instancia, numEmpresa, icodprev);

                if (Servicios.ServicioFacturacion.EsFormaCobroRecibo(prevision.formapago))
                {
                    MessageBox.Show(
                        "La previsión pertenece a un recibo. Gestione el cobro desde el recibo.",
                        "Aviso",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
                else
                {
                    Servicios.ServicioCobros.cobrarPrevision(
                        instancia, numEmpresa, prevision, fecha, prevision.concepto,
                        prevision.total ?? 0, cueconcli, "", "", true, true, false, true, configuracion.bVerComisiones);

                    // An actuación is generated only when the configuration asks for it and the
                    // forecast reads as charged after cobrarPrevision.
                    if (configuracion.bCrearActuAlCobrar && prevision.cobrado == 1)
                        //Esta marcado para que se cree una actuación al cobrar
                        Servicios.ServicioCobros.generarActuAlCobrar(
                            AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, configuracion, prevision, prevision.fecha);
                }
            }
        }

        /// <summary>
        /// Saves an issued document. It first loads a fresh copy (edit) or builds a new entity (new
        /// or duplicate) after checking number clashes, then copies the panels into it, then
        /// creates or updates through the facturación services, depending on whether
        /// conceptosNuevos was filled. Returns false with a message at the first failed step; steps
        /// already done are not undone.
        /// </summary>
        private bool GuardarDatosEmitida(out string error, TipoImpresion impresion = TipoImpresion.NINGUNA)
        {
            IFactura f = null;
            facturas factInicial = null;
            facturas fac = null;
            proforma profInicial = null;
            proforma prof = null;

            // factInicial is only set when the edited document is a facturas; the OFICIAL edit
            // branch depends on it.
            if (this.ifactura is facturas)
                factInicial = (facturas)(ifactura);

            if (esNuevaFactura)
            {
                // Runs before the concepts are read, so the new lines carry the checked client.
                pnlConceptos.Comprobaricodcliconcepto();
            }
            List<cuencli> conceptosNuevos = null;

            //Conceptos (Encapsula Factura ó Proforma)
            if (esNuevaFactura)
                conceptosNuevos = pnlConceptos.ConceptosICuenta.Cast<cuencli>().ToList();
            if (esDuplicada)
                conceptosNuevos = pnlConceptos.ConceptosICuenta.Cast<cuencli>().Where(x => ((ICuenta)x).stipo != "DESCUENTO").ToList();

            // Editing: if the user changed, the number must not already exist for the new user;
            // then the stored document is reloaded so the update starts from database values.
            if (!esNuevaFactura && !esDuplicada)
            {
                switch (tipoFactura)
                {
                    case ClaseCuenta.OFICIAL:
                        if (pnlDatosFactura.Usuario != ((IFactura)factInicial).codsubusu)
                        {
                            if (Servicios.ServicioFacturacion.existeNúmeroFactura(instancia, numEmpresa,
                                ((IFactura)factInicial).yearfact, ((IFactura)factInicial).inumfactura, pnlDatosFactura.Usuario, factInicial.serie, false)
                                )
                            {
                                error = Etiquetar("No es posible modificar el usuario. Ya existe {0} con el número {1}/{2}.",
                                    pnlDatosFactura.Año, pnlDatosFactura.Numero);
                                return false;
                            }
                        }
                        f = fac = Servicios.ServicioFacturacion.obtenerFactura(
                            instancia, numEmpresa, ((IFactura)factInicial).yearfact, ((IFactura)factInicial).inumfactura, ((IFactura)factInicial).codsubusu, factInicial.serie);
                        break;
                    case ClaseCuenta.PROFORMA:
                    case ClaseCuenta.ALBARAN:
                    case ClaseCuenta.PEDIDO:
                    default:
                        // Every class other than OFICIAL, PRESUPUESTO included, is handled as a
                        // proforma.
                        profInicial = (proforma)ifactura;
                        if (pnlDatosFactura.Usuario != ((IFactura)profInicial).codsubusu)
                        {
                            if (Servicios.ServicioFacturacion.existeNumeroCodsubusuProforma(instancia, numEmpresa,
                                ((IFactura)profInicial).yearfact, ((IFactura)profInicial).inumfactura, profInicial.tipoprof, pnlDatosFactura.Usuario))
                            {
                                error = Etiquetar("No es posible modificar el usuario. Ya existe {0} con el número {1}/{2}.",
                                    pnlDatosFactura.Año, pnlDatosFactura.Numero);
                                return false;
                            }
                        }
                        f = prof = Servicios.ServicioFacturacion.obtenerProforma(
                            instancia, numEmpresa, ((IFactura)profInicial).yearfact, ((IFactura)profInicial).inumfactura,
                            ((IFactura)profInicial).codsubusu, profInicial.tipoprof);
                        break;
                }
            }
            else
            {
                switch (tipoFactura)
                {
                    case ClaseCuenta.OFICIAL:
                        // New or duplicated invoices are rejected when year, number, user and
                        // series already exist; bAltaFactUsu is passed on to the check.
                        if (
                            Servicios.ServicioFacturacion.existeNúmeroFactura(
                                instancia, numEmpresa, pnlDatosFactura.Año, pnlDatosFactura.Numero,
                                pnlDatosFactura.Usuario, pnlDatosFactura.Serie, configuracion.bAltaFactUsu))
                        {
                            error = Etiquetar("Ya existe {0} con el número {1}/{2}",
                                pnlDatosFactura.Año, pnlDatosFactura.Numero);
                            return false;
                        }
                        else
                        {
                            // A new entity gets the opportunity link only here, at creation.
                            f = fac = new facturas();
                            AsociarFacturayOportunidad(fac);
                        }
                        break;
                    case ClaseCuenta.PROFORMA:
                    case ClaseCuenta.ALBARAN:
                    case ClaseCuenta.PEDIDO:
                    default:
                        if (
                            Servicios.ServicioFacturacion.existeNúmeroProforma(
                                instancia, numEmpresa, pnlDatosFactura.Año, pnlDatosFactura.Numero,
                                (int)tipoFactura))
                        {
                            error = Etiquetar("Ya existe {0} con el número {1}/{2}",
                                pnlDatosFactura.Numero, pnlDatosFactura.Año);
                            return false;
                        }
                        else
                        {
                            // The proforma is built with NoConstar and then takes its real type
                            // from tipoFactura.
                            f = prof = new proforma(ClaseCuenta.NoConstar);
                            prof.tipoprof = (int)tipoFactura;
                            AsociarFacturayOportunidad(prof);
                        }
                        break;
                }
            }

            // Panel values are copied into f in this order; pnlDatosFactura writes last, so where
            // panels set the same property its value stands.
            f.tipologia1 = pnlTipologias.Tipologia1;
            f.tipologia2 = pnlTipologias.Tipologia2;
            f.tipologia3 = pnlTipologias.Tipologia3;
            f.fechaEnvio = mnFechaEnvio.CampoFecha.NullableDateTime;

            pnlDireccion.GuardarDatos(f);
            pnlContable.GuardarDatos(f);
            Modelo.Notas.GestorNotas.guardarNotasMN(f, this.pnlNotas.NotasPanel);
            pnlFormaCobro.GuardarDatos(f);
            pnlDatosFactura.GuardarDatos(f);
            // From here esNuevaFactura reads this entity, and a later failure leaves ifactura
            // pointing to it.
            ifactura = f;

            //Codigo de cliente que se va a guardar en la factura
            clientes clientefactura = Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli);
            //Cuenta contable del Cliente
            string cueconcli = "";

            switch (tipoFactura)
            {
                case ClaseCuenta.OFICIAL:
                    List<int> previsiones = null;

                    //Guardar nueva forma de cobro, porque fechas han cambiado o hay una previsión nueva
                    if (pnlPrevCobro.formaCobroCambiada)
                        Servicios.ServicioCobros.actualizarFormaCobro(instancia, numEmpresa, f, false);
                    try
                    {
                        // obtenerCtaCaja throws when the client's account is missing for the
                        // invoice year; that stops the save with an explanatory message.
                        cueconcli = Servicios.ServicioCobros.obtenerCtaCaja(instancia, numEmpresa, clientefactura, ifactura.yearfact);
                    }
                    catch (Exception)
                    {
                        error = "La cuenta contable de este cliente no existe en las cuentas del Plan General Contable. " +
                            "Puedes darla de alta desde el menú Contabilidad P.G.C. > Cuentas > Cuentas" + Environment.NewLine +
                            "Nota: Si ya tienes todas las cuentas de clientes creadas en el ejercicio anterior puedes importarlas automáticamente " +
                            "desde el menú Contabilidad P.G.C. > Cierre/Apertura Ejercicio > Importar Cuentas";
                        return false;
                    }
                    // Creation path for new and duplicated invoices.
                    if (esDuplicada || conceptosNuevos != null)
                    {
                        ModelResult resultadocreacion =
                            Servicios.ServicioFacturacion.crearFacturaCliente(
                                instancia, numEmpresa, fac, conceptosNuevos, true,
                                esDuplicada, inumexp, iyear, icodcliActuacion, configuracion.bVerComisiones, icodopor);

                        if (resultadocreacion != ModelResult.OK)
                        {
                            error = ModelError.GetErrorInfo(resultadocreacion);
                            // On a duplicate number, ifactura is reset to null so esNuevaFactura
                            // is true again and a retry takes the creation path.
                            if (resultadocreacion == ModelResult.InvoiceNumberAlreadyExists)
                            {
                                error = "No se ha podido crear la factura. Ya existe una factura con ese número para esa serie";
                                ifactura = null;
                            }
                            return false;
                        }
                        // The counter moves to one past the saved number; for example, creating 57
                        // sets the next number to 58 for that series and the selected counter.
                        var serieSeleccionada = pnlDatosFactura.obtenerContadorSeleccionado();
                        Servicios.ServicioFacturacion.actualizarContadorFactura(
                            instancia, numEmpresa, ClaseCuenta.OFICIAL,
                            fac.serie, ((IFactura)fac).inumfactura + 1, serieSeleccionada);

                        // The new forecast ids are kept so that the checkbox-driven charge at the
                        // end of this case can use them.
                        previsiones =
                            Servicios.ServicioCobros.generarPrevisionesCobroNuevaFactura(
                                instancia, numEmpresa, f, ObtenerIcodcliRelacionadoPrevision(clientefactura, icodcliActuacion));


                        // The journal entry is posted only when the PGC view is on (null read as
                        // 0) and automatic entries are enabled; its message is not shown.
                        if ((configuracion.bverContPGC?? 0) == 1 && (configuracion.bGenAsientosAuto != 0))
                        {
                            string mensaje;
                            Servicios.ServicioContabilidad.EnviarFacturaADiario(
                                instancia, numEmpresa,
                                f.yearfact, f.inumfactura, f.codsubusu, fac.serie, out mensaje);
                        }

                        // Printing happens only in the creation path, after the invoice and its
                        // forecasts exist.
                        switch (impresion)
                        {
                            case TipoImpresion.TICKET:
                                imprimirFactura(instancia, numEmpresa, configuracion, fac, true);
                                break;
                            case TipoImpresion.PLANTILLA:
                                imprimirFactura(instancia, numEmpresa, configuracion, fac, false);
                                break;
                            case TipoImpresion.NINGUNA:
                            default:
                                break;
                        }
                    }
                    else
                    {
                        //Editar cada concepto que se haya cambiado
                        Servicios.ServicioFacturacion.actualizarFactura(
                            instancia, numEmpresa, f.inumfactura, f.yearfact, ((IFactura)factInicial).codsubusu, fac.serie, fac);
                        // After a MODIFICADO line is saved, the next NUEVO line first reloads the
                        // invoice, then clears the flag. For example, lines M, N, N cause one
                        // reload, before the first N; M, N, M, N cause two.
                        bool seHanCambiadoImportes = false;
                        foreach (Concepto concepto in pnlConceptos.ICuentasDeConceptosCambiados.Keys)
                        {
                            var ic = (cuencli)pnlConceptos.ICuentasDeConceptosCambiados[concepto];
                            switch (concepto.estado)
                            {
                                case Concepto.estadoConcepto.MODIFICADO:
                                    //Eliminar la cuenta cliente inicial y crear una nueva
                                    ((ICuenta)ic).facturado = "S";
                                    ic.clasecuenta = (int)tipoFactura;
                                    // When a concept date changed, the old line gets the previous
                                    // date so actualizarCuentaCliente can match the stored row.
                                    if (pnlConceptos.FechaCambiadaConcepto)
                                        ((ICuenta)concepto.old_cuencli).dfecha = Convert.ToDateTime(pnlConceptos.FechaAntiguaConcepto);
                                    Servicios.ServicioFacturacion.actualizarCuentaCliente(instancia, numEmpresa, ic, concepto.old_cuencli);
                                    seHanCambiadoImportes = true;
                                    break;
                                case Concepto.estadoConcepto.NUEVO:
                                    if (seHanCambiadoImportes)
                                    {
                                        f = fac = Servicios.ServicioFacturacion.obtenerFactura(
                                            instancia, numEmpresa,
                                            ((IFactura)factInicial).yearfact,
                                            ((IFactura)factInicial).inumfactura,
                                            ((IFactura)factInicial).codsubusu,
                                            factInicial.serie);
                                        seHanCambiadoImportes = false;
                                    }
                                    // New lines are created for the invoice's client, taken from
                                    // fac.inumexp; the (int) cast throws when it is null.
                                    Servicios.ServicioFacturacion.crearCuentaCliente(
                                        instancia, numEmpresa,
                                        (int)fac.inumexp,
                                        tipoFactura, ic);
                                    Servicios.ServicioFacturacion.anhadirConceptoAFactura(
                                        instancia, numEmpresa, fac, ic);
                                    break;
                                default:
                                    break;
                            }
                        }
                        // Lines deleted in the grid are removed with the value the panel stored
                        // for each.
                        foreach (ICuenta lr in pnlConceptos.ConceptosBorrados.Keys)
                            Servicios.ServicioFacturacion.eliminarLineaFactura(instancia, numEmpresa, (cuencli)lr, pnlConceptos.ConceptosBorrados[lr]);
                        //Generar cobros del facturado
                        if (pnlFormaCobro.valorchkCobrarFactura || esDuplicada)
                        {
                            previsiones = new List<int>();
                            DataTable dt =
                                Servicios.ServicioCobros.obtenerPrevisionesCobro(
                                    instancia, numEmpresa, f.yearfact, f.inumfactura,
                                    f.codsubusu, fac.serie, null);
                            foreach (DataRow drw in dt.Rows)
                            {
                                int icodprev = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(drw["id"]) ?? -1;
                                short realizada = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableShort(drw["realizada"]) ?? 0;
                                if (icodprev != -1 && realizada == 0)
                                    previsiones.Add(icodprev);
                            }
                        }
                        // Keeps the journal in step with the edit when the form was opened for
                        // that.
                        if (modificardiario)
                        {
                            string mensaje;
                            Servicios.ServicioContabilidad.ModificarDiarioFactura(
                                instancia, numEmpresa,
                                f.yearfact, f.inumfactura, f.codsubusu, fac.serie, out mensaje);
                        }
                    }
                    //Cobrar la previsión asociada
                    if (pnlFormaCobro.valorchkCobrarFactura && previsiones != null)
                    {
                        cobrarPrevisiones(previsiones, f.fecha ?? DateTime.Today, cueconcli);
                    }
                    break;
                default:
                    //Presupuestos, Proformas, etc

                    //Guardar nueva forma de cobro, porque fechas han cambiado o hay una previsión nueva
                    if (pnlPrevCobro.formaCobroCambiada)
                        Servicios.ServicioCobros.actualizarFormaCobro(instancia, numEmpresa, prof, false);
                    try
                    {
                        // The account lookup result is not used here; it only stops the save when
                        // the lookup throws.
                        Servicios.ServicioCobros.obtenerCtaCaja(instancia, numEmpresa, clientefactura, ifactura.yearfact);
                    }
                    catch (Exception)
                    {
                        error = "La cuenta contable de este cliente no existe en las cuentas del Plan General Contable. " +
                            "Puedes darla de alta desde el menú Contabilidad P.G.C. > Cuentas > Cuentas." + Environment.NewLine +
                            "Nota: Si ya tienes todas las cuentas de clientes creadas en el ejercicio anterior puedes importarlas automáticamente " +
                            "desde el menú Contabilidad P.G.C. > Cierre/Apertura Ejercicio > Importar Cuentas.";
                        return false;
                    }

                    // Duplicates always fill conceptosNuevos, so this creation path covers both
                    // new and duplicated documents.
                    if (conceptosNuevos != null)
                    {
                        ModelResult resultadocreacion =
                            Servicios.ServicioFacturacion.crearProformaCliente(
                                instancia, numEmpresa, prof, conceptosNuevos, tipoFactura, esDuplicada, true,
                                inumexp, iyear);

                        // The counter for this class moves to one past the saved number, with no
                        // series.
                        Servicios.ServicioFacturacion.actualizarContadorFactura(instancia, numEmpresa, tipoFactura, null, ((IFactura)prof).inumfactura + 1);
                        

                        if (resultadocreacion != ModelResult.OK)
                        {
                            error = ModelError.GetErrorInfo(resultadocreacion);
                            return false;
                        }

                        // Forecasts are generated only for proformas and quotes, with no related
                        // client.
                        if(tipoFactura == ClaseCuenta.PROFORMA || tipoFactura == ClaseCuenta.PRESUPUESTO)
                        {
                            Servicios.ServicioCobros.generarPrevisionesCobroNuevaFactura(
                            instancia, numEmpresa, prof, null);
                        }
                    }
                    else
                    {
                        Servicios.ServicioFacturacion.actualizarProforma(
                            instancia, numEmpresa, f.yearfact, f.inumfactura,
                            ((IFactura)profInicial).codsubusu, prof.tipoprof, prof);

                        bool seHanCambiadoImportes = false;
                        foreach (Concepto concepto in pnlConceptos.ICuentasDeConceptosCambiados.Keys)
                        {
                            var ic = (cuencli)pnlConceptos.ICuentasDeConceptosCambiados[concepto];
                            switch (concepto.estado)
                            {
                                case Concepto.estadoConcepto.MODIFICADO:
                                    // Delivery-note lines are marked invoiced only when they
                                    // already carry an invoice number; lines of the other classes
                                    // always are.
                                    if ((tipoFactura != ClaseCuenta.ALBARAN) || ((ICuenta)ic).inumfactura != null) ((ICuenta)ic).facturado = "S";                               

                                    ic.clasecuenta = (int)tipoFactura;
                                    Servicios.ServicioFacturacion.actualizarCuentaCliente(instancia, numEmpresa, ic, concepto.old_cuencli);
                                    seHanCambiadoImportes = true;
                                    break;
                                case Concepto.estadoConcepto.NUEVO:
                                    if (seHanCambiadoImportes)
                                    {
                                        // Same reload rule as for invoices: one reload before the
                                        // first new line after a run of modified lines.
                                        f = prof = Servicios.ServicioFacturacion.obtenerProforma(
                                            instancia, numEmpresa,
                                            f.yearfact,
                                            f.inumfactura,
                                            f.codsubusu,
                                            prof.tipoprof
                                            );
                                        seHanCambiadoImportes = false;
                                    }
                                    // New proforma lines use the line's own client code rather
                                    // than the document's.
                                    Servicios.ServicioFacturacion.crearCuentaCliente(
                                        instancia, numEmpresa,
                                        ic.icodcli,
                                        tipoFactura, ic);
                                    Servicios.ServicioFacturacion.anhadirConceptoAProforma(
                                        instancia, numEmpresa, prof, ic);
                                    break;
                                default:
                                    break;
                            }
                        }

                        // Deleted concepts are matched to stored proforma lines through
                        // lineacuentas; when no match is found an error is shown and the loop
                        // moves on to the next one.
                        var listaLineasProforma = Servicios.ServicioFacturacion.obtenerListaLineasProformaList(
                            instancia, numEmpresa, f.yearfact, f.inumfactura, f.codsubusu, prof.tipoprof);
                        foreach (var i in pnlConceptos.ConceptosBorrados.Keys)
                        {
                            var lineMacada = listaLineasProforma?.FirstOrDefault(x => ((ILinefact)x).lineacuentas == i.linea);
                            if (lineMacada != null)
                                Servicios.ServicioFacturacion.eliminarLineaProforma(instancia, numEmpresa, ((ILinefact)lineMacada).inumfactura, ((ILinefact)lineMacada).yearfact, ((ILinefact)lineMacada).codsubusu, lineMacada.tipoprof, ((ILinefact)lineMacada).fechaconcep, ((ILinefact)lineMacada).linea, true);
                            else
                                Comun.Auxiliar.MessageBoxHelper.ShowError("Error al intentar eliminar el concepto. No se ha podido encontrar la linea de proforma asociada a la cuenta");
                        }
                    }
                    break;
            }

            error = null;
            return true;
        }

        /// <summary>
        /// Opposing parties are kept apart from clients (cliecont), so an actuación client is never
        /// one and forecasts carry no related client.
        /// </summary>
        private int? ObtenerIcodcliRelacionadoPrevision(clientes clientefactura, int? icodclirelacionadoprev)
        {
            return null;
        }

        /// <summary>
        /// Imprime la factura con la plantilla configurada o como ticket simplificado
        /// </summary>
        private void imprimirFactura(string instancia, int numEmpresa, config configuracion, facturas f, bool ticketSimplificado)
        {
            string aux = "";
            int idplantilla = -1;
            configplantillas config;

            if (ticketSimplificado)
            {
                config = Servicios.ServicioPlantillas.buscarConfigplantillas(
                    instancia, numEmpresa, Modelo.Servicios.ServicioPlantillas.ServicioPlantillas.plantillaDef.FacturaSimplificada.ToString());
                if (config == null || config.valor == 0)
                    aux = "Plantillas.";
                else
                    idplantilla = config.valor;
            }
            else
            {
                if (((IFactura)f).inumexprelacionado != null && ((IFactura)f).inumexprelacionado > 0)
                {
                    if (configuracion.idplantillafactofiexp == null || configuracion.idplantillafactofiexp == -1)
                    aux = "Facturación.";
                    else
                        idplantilla = configuracion.idplantillafactofiexp.Value;
                }
                else
                {
                    if (configuracion.idplantillafactoficli == null || configuracion.idplantillafactoficli == -1)
                        aux = "Facturación.";
                    else
                        idplantilla = configuracion.idplantillafactoficli.Value;
                }
            }

            // With no template configured, a message names the configuration menu to visit and
            // nothing is printed.
            if (!string.IsNullOrEmpty(aux) && idplantilla <= 0)
            {
                MessageBox.Show(
                    "Debe tener una plantilla de facturas simplificada seleccionada." + Environment.NewLine +
                    "Para seleccionarla vaya al menú" + Environment.NewLine +
                    "Configuración -> Configuraciones Generales -> " + aux);
            }
            else
            {
                if (configuracion.busarplantillaswordnet)
                {
                    // Parameters that identify the invoice for the Word template; the expediente
                    // pair is added only when the invoice has one.
                    List<Modelo.DAOs.Factorias.Parametro> lp = new List<Modelo.DAOs.Factorias.Parametro>();
                    lp.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "inumfactura", ((IFactura)f).inumfactura));
                    lp.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "yearfact", ((IFactura)f).yearfact));
                    lp.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "codsubusu", ((IFactura)f).codsubusu));
                    lp.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "serie", f.serie));
                    lp.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "icodcli", f.inumexp));
                    if (((IFactura)f).inumexprelacionado != null && ((IFactura)f).inumexprelacionado > 0)
                    {
                        lp.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "inumexp", ((IFactura)f).inumexprelacionado));
                        lp.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iyear", ((IFactura)f).iyearrelacionado));
                    }
                    string plantilla = "";
                    // An unknown template id leaves the template text empty.
                    linedcto ld = Servicios.ServicioPlantillas.buscarLinedcto(instancia, numEmpresa, idplantilla);
                    if (ld != null)
                        plantilla = ld.plantilla;

                    bool esPdf = false;
                    if (configuracion.bImppdf != null)
                        esPdf = configuracion.bImppdf == 1;

                    Comun.PlantillasWord.Auxiliar.WordHelper.accionImprimir imprimir =
                        Comun.PlantillasWord.Auxiliar.WordHelper.accionImprimir.imprimir;
                    // The ticket action takes precedence over printing without preview; plain
                    // imprimir is the fallback.
                    if (ticketSimplificado)
                        imprimir = Comun.PlantillasWord.Auxiliar.WordHelper.accionImprimir.imprimirTicketAgenda;
                    else if (configuracion.bageimpfactsinprev)
                        imprimir = Comun.PlantillasWord.Auxiliar.WordHelper.accionImprimir.imprimirSinPrevisualizar;

                    Comun.PlantillasWord.Auxiliar.WordHelper.imprimirPlantilla(
                        contexto, plantilla, idplantilla,
                        Modelo.Plantillas.tipoPlantilla.FACTURA, lp,
                        Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Facturas, esPdf, false, imprimir);
                }
                else
                    Comun.Auxiliar.EnviarDatos.imprimirFactura(f, ticketSimplificado);
            }
        }

        /// <summary>
        /// Saves a received invoice: panels are copied into a new or the existing contagastos, then
        /// OFICIAL creates or updates it, PEDIDO builds it through ConstruirFacturaRecibida, and
        /// other classes skip the switch. It returns true on every path.
        /// </summary>
        private bool GuardarDatosRecibida(out string error)
        {
            contagastos recibida;
            if (esNuevaFactura)
                recibida = new contagastos();
            else
                recibida = contagasto;

            pnlContable.GuardarDatos(recibida);
            Modelo.Notas.GestorNotas.guardarNotasMN(recibida, this.pnlNotas.NotasPanel);
            pnlEstadoProforma.GuardarDatos(recibida);
            pnlOtrosDatos.GuardarDatos(recibida);
            pnlDatosFactura.GuardarDatos(recibida);
            switch (tipoFactura)
            {
                case ClaseCuenta.OFICIAL:
                    if (esNuevaFactura)
                        CrearFacturaRecibida(recibida);
                    else
                        ActualizarFacturaRecibida(recibida);
                    break;
                case ClaseCuenta.PEDIDO:
                    Servicios.ServicioFacturacionRecibida.ConstruirFacturaRecibida(
                        instancia, numEmpresa, configuracion, recibida, pnlConceptos.ConceptosICuenta, out error);
                    // The invoice, its lines and forecasts are already saved; an error only means
                    // the journal entry was not posted, so it is shown and the save goes on.
                    if (!string.IsNullOrEmpty(error))
                        Comun.Auxiliar.MessageBoxHelper.ShowInfo(error);
                    break;
            }
            error = null;
            // Advances the series counter except when editing an existing OFICIAL invoice. For
            // example, numfactura "120" sets it to 121; a non-numeric value makes Convert.ToInt32
            // throw.
            if (recibida.serie != null && (tipoFactura != ClaseCuenta.OFICIAL || esNuevaFactura))
            {
                Servicios.ServicioFacturacionRecibida.actualizarContadorSegunSerie(
                    instancia, numEmpresa, recibida.serie, Convert.ToInt32(recibida.numfactura) + 1);
            }
            return true;
        }

        /// <summary>
        /// Creates the contagastos record; the returned value is null on every path.
        /// </summary>
        private string CrearFacturaRecibida(contagastos recibida)
        {
            string error = null;
            Servicios.ServicioFacturacionRecibida.crearGasto(instancia, numEmpresa, recibida);
            return error;
        }

        /// <summary>
        /// Guarda en la base de datos los cambios hechos en la factura
        /// </summary>
        /// <param name="recibidaLocal"></param>
        /// <returns></returns>
        private string ActualizarFacturaRecibida(contagastos recibidaLocal)
        {
            var conceptosModificados = pnlConceptos.LinecontagastosDeConceptosCambiados;
            foreach (Concepto conceptoNuevo in conceptosModificados.Keys)
            {
                var lcg = conceptosModificados[conceptoNuevo];
                switch (conceptoNuevo.estado)
                {
                    case Concepto.estadoConcepto.NUEVO:
                        //No hay nada que comprobar
                        Servicios.ServicioFacturacionRecibida.crearLinecontagastos(instancia, numEmpresa, lcg);
                        break;
                    case Concepto.estadoConcepto.MODIFICADO:
                        Servicios.ServicioFacturacionRecibida.actualizarLinecontagastos(
                            instancia, numEmpresa, lcg);
                        break;
                }
            }
            Servicios.ServicioFacturacionRecibida.actualizarContagastos(
                instancia, numEmpresa, recibidaLocal);

            return "";
        }

        /// <summary>
        /// Guarda en la base de datos los datos del formulario de edición
        /// </summary>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool GuardarDatos(out string error)
        {
            if (!ComprobarDatos(out error, pnlConceptos.Conceptos))
                return false;
            if (esRecibida)
                return GuardarDatosRecibida(out error);
            return GuardarDatosEmitida(out error);
        }

        /// <summary>
        /// Saves the few fields a non-editable issued document still allows. Received, new and
        /// duplicated documents are skipped.
        /// </summary>
        private void GuardaDatosSoloConsulta()
        {
            if (esRecibida || esNuevaFactura)
                return;
            if(esDuplicada)
            {
                return;
            }
            // Invoices keep their tipologías, sending date and notes; delivery notes keep state
            // and NIF changes; the other classes keep only NIF changes.
            if (tipoFactura == ClaseCuenta.OFICIAL)
            {
                //Se trata de la factura envíada y ahora modificada
                facturas editada = (facturas)ifactura;
                ((IFactura)editada).tipologia1 = pnlTipologias.Tipologia1;
                ((IFactura)editada).tipologia2 = pnlTipologias.Tipologia2;
                ((IFactura)editada).tipologia3 = pnlTipologias.Tipologia3;
                ((IFactura)editada).fechaEnvio = mnFechaEnvio.CampoFecha.NullableDateTime;
                Modelo.Notas.GestorNotas.guardarNotasMN(editada, this.pnlNotas.NotasPanel);
                Servicios.ServicioFacturacion.actualizarFactura(
                    instancia, numEmpresa, ((IFactura)editada).inumfactura, ((IFactura)editada).yearfact, ((IFactura)editada).codsubusu, editada.serie, editada);
            }
            else if(tipoFactura == ClaseCuenta.ALBARAN)
            {
                //Cambio de estado o de cliente
                proforma editada = new proforma(ClaseCuenta.ALBARAN);
                // A fresh proforma receives the panel values so they can be compared field by
                // field with the stored one, and the stored one is written back only when
                // something differs.
                pnlDatosFactura.GuardarDatos(editada);
                proforma cambiada = (proforma)ifactura;
                bool actualiza = false;
                if (cambiada.estado != editada.estado)
                {
                    cambiada.estado = editada.estado;
                    actualiza = true;
                }
                if (((IFactura)cambiada).nifcli != ((IFactura)editada).nifcli)
                {
                    ((IFactura)cambiada).nifcli = ((IFactura)editada).nifcli;
                    actualiza = true;
                }
                if (actualiza)
                    Servicios.ServicioFacturacion.actualizarProforma(
                        instancia, numEmpresa, ((IFactura)cambiada).yearfact, ((IFactura)cambiada).inumfactura, ((IFactura)cambiada).codsubusu, cambiada.tipoprof, cambiada);
            }
            else
            {
                //Cambio de cliente
                proforma editada = new proforma(tipoFactura);
                pnlDatosFactura.GuardarDatos(editada);
                //Propiedades antiguas son de la proforma inicial
                proforma cambiada = (proforma)ifactura;
                if (((IFactura)cambiada).nifcli != ((IFactura)editada).nifcli)
                {
                    ((IFactura)cambiada).nifcli = ((IFactura)editada).nifcli;
                    Servicios.ServicioFacturacion.actualizarProforma(
                        instancia, numEmpresa, ((IFactura)cambiada).yearfact, ((IFactura)cambiada).inumfactura, ((IFactura)cambiada).codsubusu, cambiada.tipoprof, cambiada);
                }
            }
        }

        /// <summary>
        /// Método para aplicar el diseño de la pantalla
        /// </summary>
        private void ParentResizing(object sender)
        {
            // The upper area gets the larger of the two minimum heights, with 20 added for
            // indicators. For example, 180 against 150 + 20 = 170 gives 180.
            int minplSuperior = Math.Max(pnlDatosFactura.MinimumSize.Height, pnlIndicadores.MinimumSize.Height + 20);
            mnSplitContainer1.SplitterDistance = minplSuperior;
        }

        /// <summary>
        /// Places buttons from the right edge leftwards and centres Aceptar and Cancelar on the
        /// space that remains. For example, with width 954, btnImprimir width 95 and the contrario
        /// button shown: contrario at 849, imprimir at 744, ticket at 648, Aceptar at 329 and
        /// Cancelar at 429.
        /// </summary>
        private void RecolocarBotones()
        {
            int maxx = pnlBotones.Width;
            if (btnFacturarContrario.Visible)
            {
                btnFacturarContrario.Location = new System.Drawing.Point(maxx - 10 - btnImprimir.Width, btnImprimir.Location.Y);
                maxx = btnFacturarContrario.Location.X;
            }
            btnImprimir.Location = new System.Drawing.Point(maxx - 10 - btnImprimir.Width, btnImprimir.Location.Y);
            btnTicket.Location = new System.Drawing.Point(btnImprimir.Location.X - 6 - btnTicket.Width, btnTicket.Location.Y);
            btnAceptar.Location = new System.Drawing.Point(maxx / 2 - 5 - btnAceptar.Width, btnAceptar.Location.Y);
            btnCancelar.Location = new System.Drawing.Point(maxx / 2 + 5, btnCancelar.Location.Y);
        }


        /// <summary>
        /// Validates, asks for confirmation, then saves through GuardarDatosEmitida with the chosen
        /// print type, so the received path is never used here. DialogResult.None keeps the form
        /// open after a failure.
        /// </summary>
        private void Imprimir(bool esTicket)
        {
            string error;
            if (!ComprobarDatos(out error, pnlConceptos.Conceptos))
            {
                if (!string.IsNullOrEmpty(error))
                    System.Windows.Forms.MessageBox.Show(error, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DialogResult = System.Windows.Forms.DialogResult.None;
            }
            else
            {
                DialogResult dr =
                    MessageBox.Show(
                        "Se va a crear la factura. ¿Desea continuar?",
                        "Imprimir factura",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Information);
                if (dr == DialogResult.No)
                    return;
                if (!GuardarDatosEmitida(out error, esTicket ? TipoImpresion.TICKET : TipoImpresion.PLANTILLA))
                {
                    System.Windows.Forms.MessageBox.Show(error, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.DialogResult = DialogResult.None;
                }
                else
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Lets the user pick a record from the Clientes list; the service turns it into a client
        /// code that replaces the invoice client and the accounting prefixes. A cancelled dialog or
        /// an id below 1 changes nothing.
        /// </summary>
        private void FacturarAContrario()
        {
            int nif = -1;

            using (var frmcontrarios = new Seleccion.frmSeleccionarFichero(
                contexto,
                Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Clientes,
                false))
            {
                if (frmcontrarios.ShowDialog() != DialogResult.OK) return;
                nif = frmcontrarios.idSeleccionado;
            }
            if (nif < 1)
                return;
            int contraio = Servicios.ServicioClientes.BuscarClienteFalsoDeContrario(instancia, numEmpresa, nif);
            pnlDatosFactura.CargarCliente(contraio);
            pnlContable.CambiarPrefijosPorCliente(contraio);
        }

        /// <summary>
        /// Only runs once EnlazarOportunidad has been called with a positive client.
        /// </summary>
        private void AsociarFacturayOportunidad(IFactura facturaopor)
        {
            if (esEnlazarOportunidad && icodcliopor > 0)
            {
                facturaopor.icodcliopor = icodcliopor;
                facturaopor.lineaopor = lineaopor;
                facturaopor.dfechaopor = dfechaopor;
            }
        }

        /// <summary>
        /// One article to add, with its quantity and optional warehouse.
        /// </summary>
        public struct ArticuloStock
        {
            public int id { get; set; }
            public decimal unidades { get; set; }
            public int? idalmacen {get; set;}
        }

        /// <summary>
        /// Añade todos los artículos de la lista al presupuesto actual
        /// Necesario añadir uno a uno. Los métodos AñadirX son multi column compatible,
        /// este para AñadirCuentas no, y se produce un warning Reentrant Call
        /// </summary>
        /// <param name="articulos"></param>
        public void AñadirArticulos(List<ArticuloStock> articulos)
        {
            if (articulos == null || articulos.Count == 0)
                return;

            // Loads the article table once and looks each id up with Rows.Find, which requires a
            // primary key on that table; ids with no row are skipped.
            DataTable dtaux = Servicios.ServicioArticulos.obtenerTodosLosArticulos(instancia, numEmpresa);
            foreach (var articulostock in articulos)
            {
                DataRow fila = dtaux.Rows.Find(articulostock.id);
                if (fila != null)
                {
                    ConceptoRapido conceptoR = ConceptoRapido.FromArticulo(fila);
                    conceptoR.unidades = articulostock.unidades;
                    conceptoR.idalmacen = articulostock.idalmacen;
                    pnlConceptos.AñadirConcepto(conceptoR);
                }
            }
        }

        /// <summary>
        /// Añade todos las cuentas de la lista a la factura
        /// Necesario añadir uno a uno. Los métodos AñadirX son multi column compatible,
        /// este para AñadirCuentas no, y se produce un warning Reentrant Call
        /// </summary>
        /// <param name="listacuentas"></param>
        public void AñadirCuencli(List<ICuenta> listacuentas, bool bloquearcliente = false)
        {
            if (listacuentas == null || listacuentas.Count == 0)
                return;

            foreach (var cc in listacuentas)
            {
                pnlConceptos.AñadirConcepto(
                    Concepto.FromICuenta((cuencli)cc, Concepto.estadoConcepto.NUEVO, true)
                    );
            }
            if (bloquearcliente)
                pnlDatosFactura.PermitirCambiarCliente = false;
        }

        /// <summary>
        /// Must be called before saving a new document: the link is copied only at creation, and
        /// icodopor is passed to crearFacturaCliente. It also locks the client.
        /// </summary>
        public void EnlazarOportunidad(int icodcliopor, int lineaopor, DateTime dfechaopor, int icodopor = -1)
        {
            //Se realizará después del guardar los datos de esta factura.
            this.esEnlazarOportunidad = true;
            this.icodcliopor = icodcliopor;
            this.lineaopor = lineaopor;
            this.dfechaopor = dfechaopor;
            this.icodopor = icodopor;
            pnlDatosFactura.PermitirCambiarCliente = false;
        }

        /// <summary>
        /// Applies the same discount to the header field and to the concept lines.
        /// </summary>
        public void ModificarDescuento(decimal dcto)
        {
            pnlDatosFactura.CargarDescuento(dcto);
            pnlConceptos.CargarDescuento(dcto);
        }

        #endregion

        #region Eventos
        /// <summary>
        /// Moves the buttons to a top toolbar when configured, sets the Copiar de tooltip and lets
        /// pnlConceptos lock the client.
        /// </summary>
        private void frmEditarFactura_Load(object sender, EventArgs e)
        {
            //Botonera
            if (AppContext.AppContext.BotoneraArriba)
                Controles.IxraLix.AuxMNStyle.CrearBotoneraSuperior(
                    pnlContenido,
                    new Control[]
                    {
                        btnAceptar,
                        btnCancelar,
                        btnCopiarDe,
                        btnTicket,
                        btnImprimir,
                        btnFacturarContrario,
                        btnFormBonificada
                    },
                    this.pnlOpciones,
                    pnlBotones: new Panel[] { pnlBotones }); 

            // "a" gives the feminine form for proformas and invoices; every other class gets "o".
            string sufijo = (tipoFactura == ClaseCuenta.PROFORMA || tipoFactura == ClaseCuenta.OFICIAL)? "a" : "o";
            btnCopiarDe.ToolTip = string.Format("Copiar de otr{0} {1} la descripción, la referencia y los conceptos.", sufijo, tipoFactura.ToDescription());
            pnlConceptos.ImpedirCambiarCliente += ImpedirCambiarCliente;
        }

        /// <summary>
        /// The full save runs when the document is editable or when collections, notes or state
        /// changed; otherwise only the fields GuardaDatosSoloConsulta handles are saved. A failed
        /// save shows its message, if any, and keeps the form open.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (modificable || pnlPrevCobro.CobroCambiado || notasModificadas() || estadoModificado())
            {
                string error;
                if (!GuardarDatos(out error))
                {
                    if (!string.IsNullOrEmpty(error))
                        Comun.Auxiliar.MessageBoxHelper.ShowInfo(error);
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }
            else
                GuardaDatosSoloConsulta();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Totals are recomputed from the concept lines on every list change.
        /// </summary>
        private void pnlConceptos_ConceptosModificados(object sender, ListChangedEventArgs e)
        {
            pnlTotalesFactura.CargarDatos(pnlConceptos.ConceptosICuenta);
        }

        private void pnlDatosAdicionalesFactura_PropiedadesCambiadas(object sender, PropiedadesFactura NuevasPropiedades)
        {
            pnlConceptos.CambiarPropiedades(NuevasPropiedades);
        }

        /// <summary>
        /// Alt+Insert jumps to the first tab and opens a new concept, unless the concept panel
        /// reports accesobotones; KeyPreview lets the form see the key first.
        /// </summary>
        private void frmEditarFactura_KeyDown(object sender, KeyEventArgs e)
        {
            //Altas
            if (e.Alt && e.KeyCode == Keys.Insert && !pnlConceptos.accesobotones)
            {
                this.tabPestañas.SelectedTabPageIndex = 0;
                pnlConceptos.Altas(null);
            }
        }

        private void btnTicket_Click(object sender, EventArgs e)
        {
            Imprimir(true);
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            Imprimir(false);
        }

        private void pnlDatos_SizeChanged(object sender, EventArgs e)
        {
        }

        private void btnFacturarContrario_Click(object sender, EventArgs e)
        {
            FacturarAContrario();
        }

        private void btnConfiguracion_Click(object sender, EventArgs e)
        {
            // The menu opens to the left, below the configuration icon.
            mnuConfiguracion.Show(btnConfiguracion, new System.Drawing.Point(0, btnConfiguracion.Height),
                ToolStripDropDownDirection.Left);
        }

        private void mnuCampos_Click(object sender, EventArgs e)
        {
            // The configuration form opens only after MostrarLogin calls back. The configurable
            // fields are re-keyed by casting through int between the two enums, and tipoFactura is
            // cast the same way to a client type.
            frmLoginWelleTo.MostrarLogin(instancia, numEmpresa, delegate (object send, LoggedInEventArgs args)
                {
                    Modelo.Configuracion.Visualizacion.IdPaneles id = Modelo.Configuracion.Visualizacion.IdPaneles.camposFactura;
                    using (var frmConfig = new frmConfigCampos(Comun.Configuracion.IfrmConfig.TipoConfig.Campos, this.contexto, id, (Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente)(int)tipoFactura, pnlDatosFactura.CamposConfigurables?.ToDictionary(x => (Modelo.Configuracion.Visualizacion.IdCampos)(int)x.Key, x => x.Value)) { OcultarBotonesTodos = true })
                    {
                        DialogResult dr = frmConfig.ShowDialog();
                        if (dr == System.Windows.Forms.DialogResult.OK)
                        {
                            // After OK the field layout is reloaded and the available fields are
                            // cleared so they are fetched again.
                            pnlDatosFactura.CargarVistaControles();
                            //Provocar recarga de datos disponibles, porque se puedan haber desasociado/asociado etiquetas
                            pnlDatosFactura.CamposDisponibles = null;
                        }
                    }
                }, true, this.operador);
        }

        private void mnuIndicadores_Click(object sender, EventArgs e)
        {
            // Indicators use separate panel ids for received and issued documents; after OK they
            // are reloaded from the matching entity.
            frmLoginWelleTo.MostrarLogin(instancia, numEmpresa, delegate (object send, LoggedInEventArgs args)
            {
                Modelo.Configuracion.Visualizacion.IdPaneles id;
                if (esRecibida)
                    id = Modelo.Configuracion.Visualizacion.IdPaneles.IndicadoresFacturaRecibida;
                else
                    id = Modelo.Configuracion.Visualizacion.IdPaneles.IndicadoresFacturaEmitida;
                using (var frmConfig = new frmConfigCampos(Comun.Configuracion.IfrmConfig.TipoConfig.Indicadores, this.contexto, id, (Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente)(int)tipoFactura, visualizacionFactura?.SincronizarIndicadores().ToDictionary(x=>x.idCampo,x=>x.descripcion)))
                {
                    frmConfig.OcultarBotonesTodos = true;
                    DialogResult dr = frmConfig.ShowDialog();
                    if (dr == System.Windows.Forms.DialogResult.OK)
                    {
                        if (esRecibida)
                            pnlIndicadores.CargarDatos(contagasto);
                        else
                            pnlIndicadores.CargarDatos(ifactura);

                    }
                }
            },true, this.operador);
        }

        private void frmEditarFactura_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Subscribers are told only when the form closed with OK, and receive the current
            // ifactura.
            if (FacturaGuardada != null && DialogResult == System.Windows.Forms.DialogResult.OK)
                FacturaGuardada(this, ifactura);
        }

        private void pestañasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.gestorPestañas.AbrirConfiguracionVisibilidad();
        }

        /// <summary>
        /// Rebuilds tab visibility when the tab manager asks.
        /// </summary>
        private void RecargarPestañas(object sender, EventArgs args)
        {
            this.OpcionesVisualizacion();
        }
        #endregion

        private void frmEditarFactura_Resize(object sender, EventArgs e)
        {
            RecolocarBotones();
        }

        private void ImpedirCambiarCliente(object sender, EventArgs e)
        {
            pnlDatosFactura.PermitirCambiarCliente = false;
        }

        #region Factura con Formación bonificada
        private void btnFormBonificada_Click(object sender, EventArgs e)
        {
            // Asks for the bonificada invoice type, then for price and percentage, and adds the
            // resulting concept lines.
            var fB = new frmTipoFacturaBonificada();

            if (fB.ShowDialog() == DialogResult.OK)
            {
                var tipoFact = fB.devolverTipoFactBonificada();
                var frmFB = new frmFactura(contexto, tipoFact, inumexp, iyear, icodcli);

                if (frmFB.ShowDialog() == DialogResult.OK)
                {
                    string descripcion = "Gastos de Impartición (Exento de IVA por la Ley de IVA 37/1992, Art. 20.9)";

                    decimal importe = frmFB.Precio;
                    decimal porcen = frmFB.Porcentaje;

                    if (tipoFact == frmTipoFacturaBonificada.tipoFacturaFormacionBonificada.AlumnosBonificados)
                    {
                        // For bonificado students the price is split in two lines. For example,
                        // price 1000 at 15 gives 150 for the organisation line (third argument 21)
                        // and 850 for the impartición line (third argument 0).
                        decimal total = importe * porcen / 100;
                        pnlConceptos.añadirConceptoaPanel(frmFB.crearConcepto(descripcion, importe-total, 0, "4770000007"));

                        descripcion = string.Format("Gastos de Organización ({0}% del precio del curso)", porcen);

                        pnlConceptos.añadirConceptoaPanel(
                            frmFB.crearConcepto(descripcion, total, 21, "4770000021"));
                    }
                    else
                    {
                        pnlConceptos.añadirConceptoaPanel(frmFB.crearConcepto(descripcion, importe, 0, "4770000007"));
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Copies reference, description (for non-invoices) and concepts from another document. The
        /// current concepts are all removed first; copying an existing document onto itself does
        /// nothing.
        /// </summary>
        private void btnCopiarDe_Click(object sender, EventArgs e)
        {
            using (var scc = new Comun.Facturas.Forms.frmSeleccionarFacturaOProforma(this.tipoFactura))
            {
                if (scc.ShowDialog() == DialogResult.OK)
                {
                    string referencia = scc.facturaSeleccionada.reffactu;
                    string descrip = string.Empty;
                    if (tipoFactura != ClaseCuenta.OFICIAL)
                        descrip = ((proforma)scc.facturaSeleccionada).sdescripcionorden;

                    // New documents only refresh the header fields; existing ones change ifactura
                    // and reload the header from it.
                    if (esNuevaFactura)
                        pnlDatosFactura.EstablecerValores(referencia, descrip);
                    else
                    {
                        if (scc.facturaSeleccionada.yearfact == ifactura.yearfact &&
                            scc.facturaSeleccionada.inumfactura == ifactura.inumfactura &&
                            scc.facturaSeleccionada.codsubusu == ifactura.codsubusu)
                            return;

                        ifactura.reffactu = referencia;
                        if (tipoFactura != ClaseCuenta.OFICIAL)
                            ((proforma)ifactura).sdescripcionorden = descrip;
                        pnlDatosFactura.CargarDatos(ifactura);
                    }

                    pnlConceptos.EliminarTodosConceptos(true);

                    var l = Servicios.ServicioFacturacion.obtenerListaCuentas(instancia, numEmpresa, scc.facturaSeleccionada, false);
                    foreach (var c in l)
                    {
                        // Identifiers, numbers and client links are cleared so each copied line is
                        // saved as a new line of this document.
                        var c2 = Concepto.FromICuenta(c, Concepto.estadoConcepto.NUEVO, false);
                        c2.linea = null;
                        c2.diario = null;
                        c2.inumfactura = null;
                        c2.yearfact = null;
                        c2.inumexp = null;
                        c2.inumexprelacionado = null;
                        c2.icodcli = null;
                        c2.icodclirelacionado = null;
                        pnlConceptos.InsertarNuevoConcepto(c2);
                    }
                }
            }
        }

        #region Diseño
        private System.ComponentModel.IContainer components = null;
        private Controles.IxraLix.MNPanel pnlContenido;
        private System.Windows.Forms.Panel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private System.Windows.Forms.Panel pnlResumen;
        private Comun.Facturas.Paneles.pnlTotalesFactura pnlTotalesFactura;
        private Comun.Facturas.Paneles.pnlEstadoProforma pnlEstadoProforma;
        private Controles.IxraLix.DaltaVia_WinForms btnImprimir;
        private Controles.IxraLix.DaltaVia_WinForms btnTicket;
        private System.Windows.Forms.Panel pnlDatos;
        private Comun.Facturas.Paneles.pnlDatosFactura pnlDatosFactura;
        private Comun.Clientes.Paneles.pnlIndicadores pnlIndicadores;
        private System.Windows.Forms.Panel pnlOpciones;
        private System.Windows.Forms.PictureBox btnConfiguracion;
        private System.Windows.Forms.ContextMenuStrip mnuConfiguracion;
        private System.Windows.Forms.ToolStripMenuItem mnuPersonalizar;
        private Controles.IxraLix.MNSplitContainer mnSplitContainer1;
        private System.Windows.Forms.ToolStripMenuItem camposToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem indicadoresToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pestañasToolStripMenuItem;
        private System.Windows.Forms.Label lblCalculoTotalFactura;
        private System.Windows.Forms.Panel pnlBordeGris;
        private Controles.IxraLix.MNTabControl tabPestañas;
        private DevExpress.XtraTab.XtraTabPage tabConceptos;
        private Comun.Facturas.Pestañas.pnlConceptos pnlConceptos;
        private DevExpress.XtraTab.XtraTabPage tabFormaCobro;
        private Comun.Facturas.Pestañas.pnlFormaCobro pnlFormaCobro;
        private DevExpress.XtraTab.XtraTabPage tabNotas;
        private pnlNotas pnlNotas;
        private DevExpress.XtraTab.XtraTabPage tabOtrosDatos;
        private Comun.Facturas.Paneles.pnlTipologias pnlTipologias;
        private Comun.Expedientes.Pestañas.pnlPestañaOtrosDatos pnlOtrosDatos;
        private DevExpress.XtraTab.XtraTabPage tabPrevCobro;
        private Comun.Facturas.Pestañas.pnlPrevCobro pnlPrevCobro;
        private DevExpress.XtraTab.XtraTabPage tabContable;
        private Comun.Facturas.Pestañas.pnlContable pnlContable;
        private DevExpress.XtraTab.XtraTabPage tabPagos;
        private Comun.Facturas.Pestañas.pnlPagos pnlPagos;
        private DevExpress.XtraTab.XtraTabPage tabOporVinculada;
        private Comun.Oportunidades.Pestañas.pnlPestañaOportunidades pnlPestañaOportunidades1;
        private Controles.IxraLix.DaltaVia_WinForms btnFacturarContrario;
        private System.Windows.Forms.Panel pnlOtrosDatosFactura;
        private Controles.MNCampo mnFechaEnvio;
        private DevExpress.XtraTab.XtraTabPage tabDireccion;
        private Comun.Facturas.Pestañas.pnlDireccion pnlDireccion;
        private Controles.IxraLix.DaltaVia_WinForms btnFormBonificada;
        private Controles.IxraLix.DaltaVia_WinForms btnCopiarDe;

        /// <summary>
        /// Disposes the components container, which owns the context menu, before the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls. All nine tab pages are added here; Inicializar, NuevaFactura,
        /// Duplicada and OpcionesVisualizacion later remove or dispose some of them. The print and
        /// contrario buttons start hidden, btnCancelar is the CancelButton so Escape closes the
        /// form, and KeyPreview is on so frmEditarFactura_KeyDown sees keys before the child
        /// controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlContenido = new Controles.IxraLix.MNPanel();
            this.mnSplitContainer1 = new Controles.IxraLix.MNSplitContainer();
            this.pnlDatos = new System.Windows.Forms.Panel();
            this.pnlOpciones = new System.Windows.Forms.Panel();
            this.btnConfiguracion = new System.Windows.Forms.PictureBox();
            this.pnlDatosFactura = new Comun.Facturas.Paneles.pnlDatosFactura();
            this.pnlIndicadores = new Comun.Clientes.Paneles.pnlIndicadores();
            this.tabPestañas = new Controles.IxraLix.MNTabControl();
            this.tabConceptos = new DevExpress.XtraTab.XtraTabPage();
            this.pnlConceptos = new Comun.Facturas.Pestañas.pnlConceptos();
            this.tabFormaCobro = new DevExpress.XtraTab.XtraTabPage();
            this.pnlFormaCobro = new Comun.Facturas.Pestañas.pnlFormaCobro();
            this.tabNotas = new DevExpress.XtraTab.XtraTabPage();
            this.pnlNotas = new pnlNotas();
            this.tabOtrosDatos = new DevExpress.XtraTab.XtraTabPage();
            this.pnlOtrosDatosFactura = new System.Windows.Forms.Panel();
            this.mnFechaEnvio = new Controles.MNCampo();
            this.pnlTipologias = new Comun.Facturas.Paneles.pnlTipologias();
            this.pnlOtrosDatos = new Comun.Expedientes.Pestañas.pnlPestañaOtrosDatos();
            this.tabPrevCobro = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPrevCobro = new Comun.Facturas.Pestañas.pnlPrevCobro();
            this.tabContable = new DevExpress.XtraTab.XtraTabPage();
            this.pnlContable = new Comun.Facturas.Pestañas.pnlContable();
            this.tabPagos = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPagos = new Comun.Facturas.Pestañas.pnlPagos();
            this.tabOporVinculada = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaOportunidades1 = new Comun.Oportunidades.Pestañas.pnlPestañaOportunidades();
            this.tabDireccion = new DevExpress.XtraTab.XtraTabPage();
            this.pnlDireccion = new Comun.Facturas.Pestañas.pnlDireccion();
            this.pnlResumen = new System.Windows.Forms.Panel();
            this.lblCalculoTotalFactura = new System.Windows.Forms.Label();
            this.pnlTotalesFactura = new Comun.Facturas.Paneles.pnlTotalesFactura();
            this.pnlBordeGris = new System.Windows.Forms.Panel();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnCopiarDe = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnFormBonificada = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnImprimir = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnTicket = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnFacturarContrario = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlEstadoProforma = new Comun.Facturas.Paneles.pnlEstadoProforma();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.mnuConfiguracion = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuPersonalizar = new System.Windows.Forms.ToolStripMenuItem();
            this.camposToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.indicadoresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pestañasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlContenido.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mnSplitContainer1)).BeginInit();
            this.mnSplitContainer1.Panel1.SuspendLayout();
            this.mnSplitContainer1.Panel2.SuspendLayout();
            this.mnSplitContainer1.SuspendLayout();
            this.pnlDatos.SuspendLayout();
            this.pnlOpciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPestañas)).BeginInit();
            this.tabPestañas.SuspendLayout();
            this.tabConceptos.SuspendLayout();
            this.tabFormaCobro.SuspendLayout();
            this.tabNotas.SuspendLayout();
            this.tabOtrosDatos.SuspendLayout();
            this.pnlOtrosDatosFactura.SuspendLayout();
            this.tabPrevCobro.SuspendLayout();
            this.tabContable.SuspendLayout();
            this.tabPagos.SuspendLayout();
            this.tabOporVinculada.SuspendLayout();
            this.tabDireccion.SuspendLayout();
            this.pnlResumen.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.mnuConfiguracion.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.Add(this.mnSplitContainer1);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(10, 4);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Padding = new System.Windows.Forms.Padding(1);
            this.pnlContenido.Size = new System.Drawing.Size(954, 697);
            this.pnlContenido.TabIndex = 0;
            // 
            // mnSplitContainer1
            // 
            this.mnSplitContainer1.ClaveRegistro = null;
            this.mnSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnSplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.mnSplitContainer1.Location = new System.Drawing.Point(1, 1);
            this.mnSplitContainer1.Name = "mnSplitContainer1";
            this.mnSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.mnSplitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Window;
            this.mnSplitContainer1.Panel1.Controls.Add(this.pnlDatos);
            this.mnSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.mnSplitContainer1.Panel2.Controls.Add(this.tabPestañas);
            this.mnSplitContainer1.Panel2.Controls.Add(this.pnlResumen);
            this.mnSplitContainer1.Size = new System.Drawing.Size(952, 695);
            this.mnSplitContainer1.SplitterDistance = 211;
            this.mnSplitContainer1.TabIndex = 3;
            // 
            // pnlDatos
            // 
            this.pnlDatos.BackColor = System.Drawing.SystemColors.Window;
            this.pnlDatos.Controls.Add(this.pnlOpciones);
            this.pnlDatos.Controls.Add(this.pnlDatosFactura);
            this.pnlDatos.Controls.Add(this.pnlIndicadores);
            this.pnlDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatos.Location = new System.Drawing.Point(0, 0);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Size = new System.Drawing.Size(952, 211);
            this.pnlDatos.TabIndex = 4;
            this.pnlDatos.SizeChanged += new System.EventHandler(this.pnlDatos_SizeChanged);
            // 
            // pnlOpciones
            // 
            this.pnlOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOpciones.BackColor = System.Drawing.SystemColors.Window;
            this.pnlOpciones.Controls.Add(this.btnConfiguracion);
            this.pnlOpciones.Location = new System.Drawing.Point(905, 4);
            this.pnlOpciones.Name = "pnlOpciones";
            this.pnlOpciones.Size = new System.Drawing.Size(43, 30);
            this.pnlOpciones.TabIndex = 2;
            // 
            // btnConfiguracion
            // 
            this.btnConfiguracion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfiguracion.Image = Comun.Properties.Resources.configuración;
            this.btnConfiguracion.Location = new System.Drawing.Point(16, 3);
            this.btnConfiguracion.Name = "btnConfiguracion";
            this.btnConfiguracion.Size = new System.Drawing.Size(24, 24);
            this.btnConfiguracion.TabIndex = 0;
            this.btnConfiguracion.TabStop = false;
            this.btnConfiguracion.Click += new System.EventHandler(this.btnConfiguracion_Click);
            // 
            // pnlDatosFactura
            // 
            this.pnlDatosFactura.AutoSize = true;
            this.pnlDatosFactura.BackColor = System.Drawing.SystemColors.Window;
            this.pnlDatosFactura.CamposDisponibles = null;
            this.pnlDatosFactura.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatosFactura.icodcli = -1;
            this.pnlDatosFactura.Location = new System.Drawing.Point(0, 0);
            this.pnlDatosFactura.MostrarDcto = true;
            this.pnlDatosFactura.Name = "pnlDatosFactura";
            this.pnlDatosFactura.NIF = "";
            this.pnlDatosFactura.NombreCliente = "";
            this.pnlDatosFactura.NombreUsuario = "";
            this.pnlDatosFactura.Size = new System.Drawing.Size(757, 211);
            this.pnlDatosFactura.TabIndex = 0;
            // 
            // pnlIndicadores
            // 
            this.pnlIndicadores.BackColor = System.Drawing.SystemColors.Window;
            this.pnlIndicadores.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlIndicadores.Location = new System.Drawing.Point(757, 0);
            this.pnlIndicadores.Name = "pnlIndicadores";
            this.pnlIndicadores.Padding = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.pnlIndicadores.Size = new System.Drawing.Size(195, 211);
            this.pnlIndicadores.TabIndex = 1;
            // 
            // tabPestañas
            // 
            this.tabPestañas.AllowDrop = true;
            this.tabPestañas.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tabPestañas.Appearance.Options.UseBackColor = true;
            this.tabPestañas.ClaveRegistro = "devenv\\Form\\mnTabControl1";
            this.tabPestañas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPestañas.Location = new System.Drawing.Point(0, 0);
            this.tabPestañas.LookAndFeel.SkinName = "WelleToBotones";
            this.tabPestañas.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabPestañas.Name = "tabPestañas";
            this.tabPestañas.SelectedTabPage = this.tabConceptos;
            this.tabPestañas.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.tabPestañas.Size = new System.Drawing.Size(952, 415);
            this.tabPestañas.TabIndex = 1;
            this.tabPestañas.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabConceptos,
            this.tabFormaCobro,
            this.tabNotas,
            this.tabOtrosDatos,
            this.tabPrevCobro,
            this.tabContable,
            this.tabPagos,
            this.tabOporVinculada,
            this.tabDireccion});
            // 
            // tabConceptos
            // 
            this.tabConceptos.Controls.Add(this.pnlConceptos);
            this.tabConceptos.Name = "tabConceptos";
            this.tabConceptos.Size = new System.Drawing.Size(952, 385);
            this.tabConceptos.Text = "Conceptos";
            // 
            // pnlConceptos
            // 
            this.pnlConceptos.ActivarAtajosTeclado = true;
            this.pnlConceptos.cliente = null;
            this.pnlConceptos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlConceptos.FechaAntiguaConcepto = new System.DateTime(2019, 10, 14, 8, 45, 52, 293);
            this.pnlConceptos.FechaCambiadaConcepto = false;
            this.pnlConceptos.Location = new System.Drawing.Point(0, 0);
            this.pnlConceptos.MostrarBuscador = true;
            this.pnlConceptos.Name = "pnlConceptos";
            this.pnlConceptos.Size = new System.Drawing.Size(952, 385);
            this.pnlConceptos.TabIndex = 0;
            this.pnlConceptos.ConceptosModificados += new System.ComponentModel.ListChangedEventHandler(this.pnlConceptos_ConceptosModificados);
            // 
            // tabFormaCobro
            // 
            this.tabFormaCobro.Controls.Add(this.pnlFormaCobro);
            this.tabFormaCobro.Name = "tabFormaCobro";
            this.tabFormaCobro.Size = new System.Drawing.Size(952, 385);
            this.tabFormaCobro.Text = "Forma de Cobro";
            // 
            // pnlFormaCobro
            // 
            this.pnlFormaCobro.AutoSize = true;
            this.pnlFormaCobro.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlFormaCobro.BackColor = System.Drawing.SystemColors.Control;
            this.pnlFormaCobro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFormaCobro.Location = new System.Drawing.Point(0, 0);
            this.pnlFormaCobro.mostrarchkCobrarFactura = false;
            this.pnlFormaCobro.mostrarConcepto = true;
            this.pnlFormaCobro.mostrarFechaResto = true;
            this.pnlFormaCobro.mostrarpnlSeleccionDia = false;
            this.pnlFormaCobro.mostrarpnlSeleccionPlazo = false;
            this.pnlFormaCobro.Name = "pnlFormaCobro";
            this.pnlFormaCobro.ocultarFechaPrimeraPrevision = false;
            this.pnlFormaCobro.Size = new System.Drawing.Size(952, 385);
            this.pnlFormaCobro.TabIndex = 0;
            this.pnlFormaCobro.valorchkCobrarFactura = false;
            // 
            // tabNotas
            // 
            this.tabNotas.Controls.Add(this.pnlNotas);
            this.tabNotas.Name = "tabNotas";
            this.tabNotas.Size = new System.Drawing.Size(952, 385);
            this.tabNotas.Text = "Notas";
            // 
            // pnlNotas
            // 
            this.pnlNotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNotas.GuardarComoTextoPlano = false;
            this.pnlNotas.HabilitarHtml = false;
            this.pnlNotas.Location = new System.Drawing.Point(0, 0);
            this.pnlNotas.MostrarBarraHerramientas = false;
            this.pnlNotas.Name = "pnlNotas";
            this.pnlNotas.Size = new System.Drawing.Size(952, 385);
            this.pnlNotas.TabIndex = 0;
            // 
            // tabOtrosDatos
            // 
            this.tabOtrosDatos.Controls.Add(this.pnlOtrosDatosFactura);
            this.tabOtrosDatos.Controls.Add(this.pnlTipologias);
            this.tabOtrosDatos.Controls.Add(this.pnlOtrosDatos);
            this.tabOtrosDatos.Name = "tabOtrosDatos";
            this.tabOtrosDatos.Size = new System.Drawing.Size(952, 385);
            this.tabOtrosDatos.Text = "Otros Datos";
            // 
            // pnlOtrosDatosFactura
            // 
            this.pnlOtrosDatosFactura.Controls.Add(this.mnFechaEnvio);
            this.pnlOtrosDatosFactura.Location = new System.Drawing.Point(3, 57);
            this.pnlOtrosDatosFactura.Name = "pnlOtrosDatosFactura";
            this.pnlOtrosDatosFactura.Size = new System.Drawing.Size(740, 60);
            this.pnlOtrosDatosFactura.TabIndex = 3;
            // 
            // mnFechaEnvio
            // 
            this.mnFechaEnvio.AutoHideBorder = false;
            this.mnFechaEnvio.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaEnvio.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaEnvio.ColumnasQueOcupa = 0;
            this.mnFechaEnvio.Etiqueta = "Fecha Envio";
            this.mnFechaEnvio.FilasQueOcupa = 0;
            this.mnFechaEnvio.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaEnvio.Location = new System.Drawing.Point(3, 3);
            this.mnFechaEnvio.MaxLength = 0;
            this.mnFechaEnvio.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFechaEnvio.Name = "mnFechaEnvio";
            this.mnFechaEnvio.Size = new System.Drawing.Size(209, 46);
            this.mnFechaEnvio.SoloLectura = false;
            this.mnFechaEnvio.TabIndex = 0;
            this.mnFechaEnvio.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaEnvio.Valor = null;
            // 
            // pnlTipologias
            // 
            this.pnlTipologias.Location = new System.Drawing.Point(0, 0);
            this.pnlTipologias.Name = "pnlTipologias";
            this.pnlTipologias.Size = new System.Drawing.Size(741, 55);
            this.pnlTipologias.TabIndex = 2;
            this.pnlTipologias.Tipologia1 = "";
            this.pnlTipologias.Tipologia2 = "";
            this.pnlTipologias.Tipologia3 = "";
            this.pnlTipologias.TipologiaRecibo = "";
            // 
            // pnlOtrosDatos
            // 
            this.pnlOtrosDatos.articulo = null;
            this.pnlOtrosDatos.asegurado = null;
            this.pnlOtrosDatos.cliente = null;
            this.pnlOtrosDatos.configuracion = null;
            this.pnlOtrosDatos.contacto = null;
            this.pnlOtrosDatos.contrario = null;
            this.pnlOtrosDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOtrosDatos.expediente = null;
            this.pnlOtrosDatos.factRecibida = null;
            this.pnlOtrosDatos.Location = new System.Drawing.Point(0, 0);
            this.pnlOtrosDatos.Name = "pnlOtrosDatos";
            this.pnlOtrosDatos.noMostrarNada = false;
            this.pnlOtrosDatos.Padding = new System.Windows.Forms.Padding(3);
            this.pnlOtrosDatos.Size = new System.Drawing.Size(952, 385);
            this.pnlOtrosDatos.TabIndex = 0;
            this.pnlOtrosDatos.tipoexpediente = null;
            // 
            // tabPrevCobro
            // 
            this.tabPrevCobro.Controls.Add(this.pnlPrevCobro);
            this.tabPrevCobro.Name = "tabPrevCobro";
            this.tabPrevCobro.Size = new System.Drawing.Size(952, 385);
            this.tabPrevCobro.Text = "Cobros";
            // 
            // pnlPrevCobro
            // 
            this.pnlPrevCobro.AutoSize = true;
            this.pnlPrevCobro.BackColor = System.Drawing.Color.White;
            this.pnlPrevCobro.CobroCambiado = false;
            this.pnlPrevCobro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrevCobro.Location = new System.Drawing.Point(0, 0);
            this.pnlPrevCobro.Name = "pnlPrevCobro";
            this.pnlPrevCobro.Size = new System.Drawing.Size(952, 385);
            this.pnlPrevCobro.TabIndex = 0;
            // 
            // tabContable
            // 
            this.tabContable.Controls.Add(this.pnlContable);
            this.tabContable.Name = "tabContable";
            this.tabContable.Size = new System.Drawing.Size(952, 385);
            this.tabContable.Text = "Contable/Fiscal";
            // 
            // pnlContable
            // 
            this.pnlContable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContable.Location = new System.Drawing.Point(0, 0);
            this.pnlContable.Name = "pnlContable";
            this.pnlContable.Size = new System.Drawing.Size(952, 385);
            this.pnlContable.TabIndex = 0;
            // 
            // tabPagos
            // 
            this.tabPagos.Controls.Add(this.pnlPagos);
            this.tabPagos.Name = "tabPagos";
            this.tabPagos.Size = new System.Drawing.Size(952, 385);
            this.tabPagos.Text = "Pagos";
            // 
            // pnlPagos
            // 
            this.pnlPagos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPagos.filtroBase = "";
            this.pnlPagos.filtroRapido = "";
            this.pnlPagos.GridRefreshing = false;
            this.pnlPagos.GridStandardTab = true;
            this.pnlPagos.Location = new System.Drawing.Point(0, 0);
            this.pnlPagos.MensajeConfirmacionBaja = "¿Estás seguro de que deseas eliminar el pago seleccionado?";
            this.pnlPagos.Name = "pnlPagos";
            this.pnlPagos.Size = new System.Drawing.Size(952, 385);
            this.pnlPagos.TabIndex = 0;
            // 
            // tabOporVinculada
            // 
            this.tabOporVinculada.Controls.Add(this.pnlPestañaOportunidades1);
            this.tabOporVinculada.Name = "tabOporVinculada";
            this.tabOporVinculada.Size = new System.Drawing.Size(952, 385);
            this.tabOporVinculada.Text = "Oportunidad Relacionadas";
            // 
            // pnlPestañaOportunidades1
            // 
            this.pnlPestañaOportunidades1.DatosCargados = false;
            this.pnlPestañaOportunidades1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaOportunidades1.getIcodopor = -1;
            this.pnlPestañaOportunidades1.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaOportunidades1.moduloOrigen = Modelo.Gestor.ModulosControl.Ninguno;
            this.pnlPestañaOportunidades1.MostrarBotonDuplicar = false;
            this.pnlPestañaOportunidades1.MostrarBotonesGrid = false;
            this.pnlPestañaOportunidades1.MostrarBotonFacturar = false;
            this.pnlPestañaOportunidades1.MostrarBotonTraspasar = false;
            this.pnlPestañaOportunidades1.MostrarPanelHistorialOportunidad = false;
            this.pnlPestañaOportunidades1.Name = "pnlPestañaOportunidades1";
            this.pnlPestañaOportunidades1.RecargarSiempre = false;
            this.pnlPestañaOportunidades1.Size = new System.Drawing.Size(952, 385);
            this.pnlPestañaOportunidades1.TabIndex = 0;
            this.pnlPestañaOportunidades1.tipoOportunidad = Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Oportunidad;
            this.pnlPestañaOportunidades1.TipoPestaña = Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOrigenOportunidad.Factura;
            // 
            // tabDireccion
            // 
            this.tabDireccion.Controls.Add(this.pnlDireccion);
            this.tabDireccion.Name = "tabDireccion";
            this.tabDireccion.Size = new System.Drawing.Size(952, 385);
            this.tabDireccion.Text = "Direcciones";
            // 
            // pnlDireccion
            // 
            this.pnlDireccion.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDireccion.Location = new System.Drawing.Point(0, 0);
            this.pnlDireccion.Name = "pnlDireccion";
            this.pnlDireccion.Size = new System.Drawing.Size(952, 373);
            this.pnlDireccion.TabIndex = 0;
            // 
            // pnlResumen
            // 
            this.pnlResumen.Controls.Add(this.lblCalculoTotalFactura);
            this.pnlResumen.Controls.Add(this.pnlTotalesFactura);
            this.pnlResumen.Controls.Add(this.pnlBordeGris);
            this.pnlResumen.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlResumen.Location = new System.Drawing.Point(0, 415);
            this.pnlResumen.Name = "pnlResumen";
            this.pnlResumen.Size = new System.Drawing.Size(952, 65);
            this.pnlResumen.TabIndex = 2;
            // 
            // lblCalculoTotalFactura
            // 
            this.lblCalculoTotalFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCalculoTotalFactura.BackColor = System.Drawing.Color.White;
            this.lblCalculoTotalFactura.Enabled = false;
            this.lblCalculoTotalFactura.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalculoTotalFactura.ForeColor = System.Drawing.Color.Black;
            this.lblCalculoTotalFactura.Location = new System.Drawing.Point(16, 44);
            this.lblCalculoTotalFactura.Name = "lblCalculoTotalFactura";
            this.lblCalculoTotalFactura.Size = new System.Drawing.Size(927, 17);
            this.lblCalculoTotalFactura.TabIndex = 0;
            this.lblCalculoTotalFactura.Text = "Total {0} calculado a partir de la Base Imponible";
            this.lblCalculoTotalFactura.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlTotalesFactura
            // 
            this.pnlTotalesFactura.BackColor = System.Drawing.Color.White;
            this.pnlTotalesFactura.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTotalesFactura.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlTotalesFactura.Location = new System.Drawing.Point(0, 1);
            this.pnlTotalesFactura.Name = "pnlTotalesFactura";
            this.pnlTotalesFactura.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.pnlTotalesFactura.Size = new System.Drawing.Size(952, 64);
            this.pnlTotalesFactura.TabIndex = 0;
            // 
            // pnlBordeGris
            // 
            this.pnlBordeGris.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.pnlBordeGris.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBordeGris.Location = new System.Drawing.Point(0, 0);
            this.pnlBordeGris.Name = "pnlBordeGris";
            this.pnlBordeGris.Size = new System.Drawing.Size(952, 1);
            this.pnlBordeGris.TabIndex = 1;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCopiarDe);
            this.pnlBotones.Controls.Add(this.btnFormBonificada);
            this.pnlBotones.Controls.Add(this.btnImprimir);
            this.pnlBotones.Controls.Add(this.btnTicket);
            this.pnlBotones.Controls.Add(this.btnFacturarContrario);
            this.pnlBotones.Controls.Add(this.pnlEstadoProforma);
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(10, 701);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(954, 50);
            this.pnlBotones.TabIndex = 1;
            // 
            // btnCopiarDe
            // 
            this.btnCopiarDe.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCopiarDe.FlatAppearance.BorderSize = 0;
            this.btnCopiarDe.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCopiarDe.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCopiarDe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCopiarDe.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCopiarDe.ForeColor = System.Drawing.Color.White;
            this.btnCopiarDe.Location = new System.Drawing.Point(478, 10);
            this.btnCopiarDe.Name = "btnCopiarDe";
            this.btnCopiarDe.Size = new System.Drawing.Size(90, 40);
            this.btnCopiarDe.TabIndex = 7;
            this.btnCopiarDe.Text = "Copiar de";
            this.btnCopiarDe.UseVisualStyleBackColor = false;
            this.btnCopiarDe.Click += new System.EventHandler(this.btnCopiarDe_Click);
            // 
            // btnFormBonificada
            // 
            this.btnFormBonificada.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFormBonificada.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnFormBonificada.FlatAppearance.BorderSize = 0;
            this.btnFormBonificada.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnFormBonificada.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnFormBonificada.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFormBonificada.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFormBonificada.ForeColor = System.Drawing.Color.White;
            this.btnFormBonificada.Location = new System.Drawing.Point(863, 10);
            this.btnFormBonificada.Name = "btnFormBonificada";
            this.btnFormBonificada.Size = new System.Drawing.Size(90, 40);
            this.btnFormBonificada.TabIndex = 6;
            this.btnFormBonificada.Text = "Factura Form. Bonificada";
            this.btnFormBonificada.UseVisualStyleBackColor = false;
            this.btnFormBonificada.Click += new System.EventHandler(this.btnFormBonificada_Click);
            // 
            // btnImprimir
            // 
            this.btnImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImprimir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnImprimir.FlatAppearance.BorderSize = 0;
            this.btnImprimir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnImprimir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnImprimir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImprimir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImprimir.ForeColor = System.Drawing.Color.White;
            this.btnImprimir.Location = new System.Drawing.Point(668, 10);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(95, 40);
            this.btnImprimir.TabIndex = 4;
            this.btnImprimir.Text = "Imprimir/Factura";
            this.btnImprimir.UseVisualStyleBackColor = false;
            this.btnImprimir.Visible = false;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // btnTicket
            // 
            this.btnTicket.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTicket.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnTicket.FlatAppearance.BorderSize = 0;
            this.btnTicket.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnTicket.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnTicket.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTicket.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTicket.ForeColor = System.Drawing.Color.White;
            this.btnTicket.Location = new System.Drawing.Point(573, 10);
            this.btnTicket.Name = "btnTicket";
            this.btnTicket.Size = new System.Drawing.Size(90, 40);
            this.btnTicket.TabIndex = 3;
            this.btnTicket.Text = "Ticket";
            this.btnTicket.UseVisualStyleBackColor = false;
            this.btnTicket.Visible = false;
            this.btnTicket.Click += new System.EventHandler(this.btnTicket_Click);
            // 
            // btnFacturarContrario
            // 
            this.btnFacturarContrario.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFacturarContrario.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnFacturarContrario.FlatAppearance.BorderSize = 0;
            this.btnFacturarContrario.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnFacturarContrario.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnFacturarContrario.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFacturarContrario.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFacturarContrario.ForeColor = System.Drawing.Color.White;
            this.btnFacturarContrario.Location = new System.Drawing.Point(768, 10);
            this.btnFacturarContrario.Name = "btnFacturarContrario";
            this.btnFacturarContrario.Size = new System.Drawing.Size(90, 40);
            this.btnFacturarContrario.TabIndex = 5;
            this.btnFacturarContrario.Text = "&Facturar a Contrario";
            this.btnFacturarContrario.UseVisualStyleBackColor = false;
            this.btnFacturarContrario.Visible = false;
            this.btnFacturarContrario.Click += new System.EventHandler(this.btnFacturarContrario_Click);
            // 
            // pnlEstadoProforma
            // 
            this.pnlEstadoProforma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlEstadoProforma.Location = new System.Drawing.Point(3, 6);
            this.pnlEstadoProforma.Name = "pnlEstadoProforma";
            this.pnlEstadoProforma.Size = new System.Drawing.Size(196, 35);
            this.pnlEstadoProforma.TabIndex = 2;
            this.pnlEstadoProforma.Visible = false;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(383, 10);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(288, 10);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // mnuConfiguracion
            // 
            this.mnuConfiguracion.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPersonalizar});
            this.mnuConfiguracion.Name = "mnuConfiguracion";
            this.mnuConfiguracion.Size = new System.Drawing.Size(207, 26);
            // 
            // mnuPersonalizar
            // 
            this.mnuPersonalizar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.camposToolStripMenuItem,
            this.indicadoresToolStripMenuItem,
            this.pestañasToolStripMenuItem});
            this.mnuPersonalizar.Name = "mnuPersonalizar";
            this.mnuPersonalizar.Size = new System.Drawing.Size(206, 22);
            this.mnuPersonalizar.Text = "Configuraciones Iniciales";
            // 
            // camposToolStripMenuItem
            // 
            this.camposToolStripMenuItem.Name = "camposToolStripMenuItem";
            this.camposToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.camposToolStripMenuItem.Text = "Campos";
            this.camposToolStripMenuItem.Click += new System.EventHandler(this.mnuCampos_Click);
            // 
            // indicadoresToolStripMenuItem
            // 
            this.indicadoresToolStripMenuItem.Name = "indicadoresToolStripMenuItem";
            this.indicadoresToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.indicadoresToolStripMenuItem.Text = "Indicadores";
            this.indicadoresToolStripMenuItem.Click += new System.EventHandler(this.mnuIndicadores_Click);
            // 
            // pestañasToolStripMenuItem
            // 
            this.pestañasToolStripMenuItem.Name = "pestañasToolStripMenuItem";
            this.pestañasToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.pestañasToolStripMenuItem.Text = "Pestañas";
            this.pestañasToolStripMenuItem.Click += new System.EventHandler(this.pestañasToolStripMenuItem_Click);
            // 
            // frmEditarFactura
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(974, 761);
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.pnlBotones);
            this.Estilo = Controles.IxraLix.LorreVik.EEstilo.Dialogo;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(900, 650);
            this.Name = "frmEditarFactura";
            this.Padding = new System.Windows.Forms.Padding(10, 4, 10, 10);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Alta  Factura";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmEditarFactura_FormClosed);
            this.Load += new System.EventHandler(this.frmEditarFactura_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmEditarFactura_KeyDown);
            this.Resize += new System.EventHandler(this.frmEditarFactura_Resize);
            this.pnlContenido.ResumeLayout(false);
            this.mnSplitContainer1.Panel1.ResumeLayout(false);
            this.mnSplitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mnSplitContainer1)).EndInit();
            this.mnSplitContainer1.ResumeLayout(false);
            this.pnlDatos.ResumeLayout(false);
            this.pnlDatos.PerformLayout();
            this.pnlOpciones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPestañas)).EndInit();
            this.tabPestañas.ResumeLayout(false);
            this.tabConceptos.ResumeLayout(false);
            this.tabFormaCobro.ResumeLayout(false);
            this.tabFormaCobro.PerformLayout();
            this.tabNotas.ResumeLayout(false);
            this.tabOtrosDatos.ResumeLayout(false);
            this.pnlOtrosDatosFactura.ResumeLayout(false);
            this.tabPrevCobro.ResumeLayout(false);
            this.tabPrevCobro.PerformLayout();
            this.tabContable.ResumeLayout(false);
            this.tabPagos.ResumeLayout(false);
            this.tabOporVinculada.ResumeLayout(false);
            this.tabDireccion.ResumeLayout(false);
            this.pnlResumen.ResumeLayout(false);
            this.pnlBotones.ResumeLayout(false);
            this.mnuConfiguracion.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
