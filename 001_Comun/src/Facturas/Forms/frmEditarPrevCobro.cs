#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Comun.Facturas.Clases;
using Comun.Facturas.Pestañas;
using Comun.Facturas.Paneles;
using Comun.Oportunidades.Pestañas;
using Comun.PlantillasWord.Auxiliar;
using Comun.Seleccion;
using Controles;
using Controles.IxraLix;
using DevExpress.XtraTab;
using Modelo.Auxiliar;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using Modelo.Entidades.Generic.UsuX;
using Modelo.Factorias;
using Modelo.Gestor;
using Modelo.Tuplas;
using Comun.AppContext;
using static Modelo.Configuracion.ObtenerConfiguracion;
using Comun.Pestañas;
using Controles.Auxiliar.Extensiones;
using tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente;
using ClaseCuenta = Modelo.Servicios.ServicioFacturacion.ClaseCuenta;
using datosfiscales = Modelo.Servicios.ServicioFacturacion.datosfiscales;

namespace Comun.Facturas.Forms
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Holds a single working prevcobro that is either built for a new forecast or cloned from an
    /// existing one. During a periodic or batch save that same object is written again and again,
    /// with its id replaced by each newly created forecast. FormaCobroCambiada and CobroCambiado
    /// fire after a save only when the payment method or the paid flag differs from the value held
    /// before the panels were saved.
    /// </summary>
    public class frmEditarPrevCobro : LorreVik
    {
        #region Propiedades
        /// <summary>
        /// Obtiene el código de instancia del usuario que ha iniciado sesión.
        /// </summary>
        private string instancia { get { return contexto.instancia; } }
        /// <summary>
        /// Obtiene el empresa del usuario que ha iniciado sesión.
        /// </summary>
        private int numEmpresa { get { return contexto.numEmpresa; } }
        /// <summary>
        /// Obtiene el usuario que ha iniciado sesión.
        /// </summary>
        private Operador operador { get { return contexto.operador; } }
        /// <summary>
        /// Obtiene la configuración personalizada del usuario que ha iniciado sesión.
        /// </summary>
        private config configuracion { get { return contexto.configuracion; } }

        /// <summary>
        /// Obtiene la previsión de cobro que se está editando.
        /// </summary>
        public prevcobros PrevCobro { get { return prevcobro; } }

        #endregion

        #region Atributos Privados
        /// <summary>
        /// Backs the instancia, numEmpresa, operador and configuracion properties above, so it must
        /// be assigned before any service lookup. Constructors that look up clients assign it
        /// before those lookups; the edit constructor leaves it to auxConstructor.
        /// </summary>
        private ContextoUsu contexto;
        /// <summary>
        /// A non-null value makes esCobroDeFactura true, which hides most account panels. It also
        /// selects AltaEnFactura in the constructors that check it. In edit mode Guardar replaces
        /// it with the invoice or proforma reloaded from the saved header.
        /// </summary>
        private IFactura factura;
        /// <summary>
        /// The client the forecast is charged to. When billing is redirected this is the billing
        /// client found by BuscarClienteAFacturar rather than the client the charge came from.
        /// </summary>
        private clientes cliente;
        /// <summary>
        /// The client the charge originally belongs to when it differs from cliente.
        /// CargarIcodcliRelacionado copies it into icodclirelacionado, and AlumnoCambiado falls
        /// back to it.
        /// </summary>
        private clientes tipocliente;
        /// <summary>
        /// Action (segcli or segexp) the charge comes from. It selects the concept, the agenda
        /// dates, codsubusu and the generated concept lines.
        /// </summary>
        private IActuacion _actuacion;
        /// <summary>
        /// Odontogram entries being charged; each one becomes a concept line unless
        /// cobroEspecialOdontograma is true.
        /// </summary>
        private List<segodont> _listaodont;
        private oporcli _oportunidad;
        /// <summary>
        /// Optional price passed to prevcobros.Nueva when a new forecast is created.
        /// </summary>
        private decimal? _precio;
        /// <summary>
        /// Together with _maximo, this decides cobroEspecialOdontograma; true also sets the concept
        /// to "Entrega a Cuenta".
        /// </summary>
        private bool? _entregaCuenta;
        /// <summary>
        /// Passed to pnlDatosPrevCobro.Inicializar; a value above zero turns the forecast into a
        /// special odontogram charge.
        /// </summary>
        private decimal? _maximo;
        /// <summary>
        /// Set only by the odontogram constructor; it makes the print button visible.
        /// </summary>
        private bool cobroOdontograma;
        /// <summary>
        /// Centre passed to the panels. It is set from prevcobro.idcentros when loading the client
        /// tab, and replaced on cliente_Change.
        /// </summary>
        private centrospredef centro;
        private int ejercicio;
        /// <summary>
        /// Initial payment method passed through to pnlDatosPrevCobro when loading.
        /// </summary>
        private string _formaCobro = null;
        private GestorPestañas gestorPestañas;
        /// <summary>
        /// Receipt found while loading an edited forecast whose payment method is a receipt. It
        /// stays null when only a remittance line is found. The IBAN country on load and in
        /// comboIBAN_SelectedIndexChanged is taken from its IBAN.
        /// </summary>
        private IRecibo recibo_old;
        /// <summary>
        /// Untouched copy of the forecast being edited. actualizarPrevisionCobro and ImprimirCobro
        /// compare it with the edited prevcobro.
        /// </summary>
        private prevcobros prevcobro_old;
        /// <summary>
        /// Working forecast. It is a clone in edit mode, so panel edits do not reach prevcobro_old
        /// until Guardar persists them.
        /// </summary>
        private prevcobros prevcobro;
        /// <summary>
        /// Drives the branches for loading, account defaults and saving (update versus create).
        /// </summary>
        private ETipo Tipo;

        /// <summary>
        /// Records chosen for batch creation. The first one supplies inumexp and iyear at
        /// construction, and AltaCobroFicheroExpDesarrollo walks the whole list.
        /// </summary>
        List<TuplaExpFichero> listaFicherosSele;
        /// <summary>
        /// Kind of client in batch mode. Alumno and Paciente select billing redirection and student
        /// course linking.
        /// </summary>
        tipoCliente tipofic;
        #endregion
        public event FormaCobroCambiadaHandler FormaCobroCambiada;
        public event CobroCambiadoHandler CobroCambiado;

        public delegate void FormaCobroCambiadaHandler(object sender, prevcobros cobro);
        public delegate void CobroCambiadoHandler(object sender, prevcobros cobro);

        /// <summary>
        /// Mode of the dialog. Edicion updates a stored forecast; the other values create new ones,
        /// and Periodica creates one per date pair.
        /// </summary>
        private enum ETipo
        {
            AltaEnCliente = 0,
            AltaEnFactura = 1,
            Edicion = 2,
            Periodica = 3,
            AltaEnExpediente = 4,
        }

        #region Propiedades Privadas

        /// <summary>
        /// Valor inicializado que indica si se debe modificar el diario. Sólo se establecerá a true en ocasiones 
        /// muy importantes, por ejemplo al editar una factura emitida.
        /// </summary>
        private bool modificarDiario = false;
        /// <summary>
        /// When true, saving creates one forecast per date pair from pnlDatosPrevCobro.Fechas, and
        /// no header line is added when the concept list is empty.
        /// </summary>
        private bool esPeriodica = false;
        /// <summary>
        /// Agenda mode: the action date becomes the forecast dates, codsubusu comes from the
        /// action, and the print button is shown.
        /// </summary>
        private bool esAgenda = false;
        /// <summary>
        /// Un cobro pendiente es un cobro de una cabecera relacionada a un expediente o a una oportunidad que el
        /// trabajador en cuestión no puede ver. Estos cobros se tendrán que marcar al hacer click en Aceptar para
        /// marcarlos como pendiente (dejarlos sin numexp) y poder ser cobrados luego desde el usuario con permisos.
        /// </summary>
        private bool pendiente = false;

        /// <summary>
        /// Asks the constructors to replace the client with the one it is billed to; it is also
        /// passed to the panels.
        /// </summary>
        private bool clifactu = false;
        /// <summary>
        /// Batch mode. Client-change and bank-field events are not wired, bank fields are not
        /// initialized, the client tab stays hidden and the Contable tab is removed. Accept goes to
        /// AltaCobroFicheroExpDesarrollo instead of Guardar.
        /// </summary>
        private bool bcobrofichexp = false;
        /// <summary>
        /// Batch by client: header and lines are not linked to the record's expedient or student
        /// course.
        /// </summary>
        private bool EsCobroEnBloqueDeFichasCli = false;
        /// <summary>
        /// Set when the edited forecast belongs to a remitted receipt; Cancel then saves the notes.
        /// </summary>
        private bool EsEditarReciboRem = false;
        /// <summary>
        /// Set only by the student-course constructor. Guardar then builds a PrevcobrosExpalumnos
        /// link from the three related fields below when the panel supplies none.
        /// </summary>
        private bool CrearCobroPerAlumnoCurso = false;
        private int? inumexprelacionado = null;
        private int? iyearrelacionado = null;
        private int? ilinearelacionada = null;
        
        /// <summary>
        /// -1 means no expedient; auxConstructor and the Expediente property only use the pair when
        /// both values are positive or when Tipo forces a lookup.
        /// </summary>
        private int inumexp = -1;
        private int iyear = -1;
        /// <summary>
        /// Number of instalments of the student's payment modality. It stays -1 until
        /// CargarDatosModalidad runs; a value above zero appends " Plazo n" to each periodic
        /// concept.
        /// </summary>
        private int NumPlazosModalidadExp = -1;
        private Modelo.Entidades.expedien _expediente = null;
        private bool esFormacion = versionPrograma == version.CRMformacion;
        private bool esClinica = versionPrograma == version.CRMclinicas;
        /// <summary>
        /// Lazily resolved expedient for inumexp and iyear. The cache is honoured only in
        /// AltaEnExpediente; in AltaEnFactura and Periodica every read runs buscarExpediente again.
        /// Other types return the field unchanged, and nothing else assigns it, so they always get
        /// null.
        /// </summary>
        private expedien Expediente
        {
            get
            {
                if ((_expediente == null && Tipo == ETipo.AltaEnExpediente) || Tipo == ETipo.AltaEnFactura || Tipo == ETipo.Periodica)
                    _expediente = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, false);

                return _expediente;
            }
        }

        private bool esCobroDeFactura { get { return factura != null; } }
        #endregion

        #region "Constructores"
        /// <summary>
        /// Builds a new forecast for a client, or for an invoice when factura is given. The client
        /// passed in is kept as tipocliente before it is possibly replaced by the billing client.
        /// </summary>
        public frmEditarPrevCobro(ContextoUsu contexto, int ejercicio, clientes cliente = null, IFactura factura = null, bool esPeriodica = false, bool esAgenda = false, bool clifactu = false)
        {
            tipocliente = cliente;
            this.clifactu = clifactu;
            this.contexto = contexto;
            // Periodic takes precedence over the invoice check, so a periodic charge is never
            // AltaEnFactura here.
            if (esPeriodica)
            {
                Tipo = ETipo.Periodica;
                this.esPeriodica = esPeriodica;
            }
            else
                Tipo = factura != null ? ETipo.AltaEnFactura : ETipo.AltaEnCliente;
            // Billing redirection happens only when both a client and clifactu are given.
            if (cliente != null && clifactu)
                this.cliente = ServicioClientes.BuscarClienteAFacturar(instancia, numEmpresa, cliente.icodcli);
            else
                this.cliente = cliente;
            this.factura = factura;
            // Diary postings are modified only for a new invoice payment with bverContPGC equal to
            // 1 and bGenAsientosAuto non-zero.
            this.modificarDiario = Tipo == ETipo.AltaEnFactura
                && contexto.configuracion.bverContPGC == 1
                && contexto.configuracion.bGenAsientosAuto != 0;
            auxConstructor(contexto, ejercicio, esPeriodica, esAgenda, this.cliente, clifactu);
        }

        /// <summary>
        /// Builds a new forecast tied to an expedient, either for its invoice or directly. When no
        /// client is given, the client is resolved from the expedient's codcliente.
        /// </summary>
        public frmEditarPrevCobro(ContextoUsu contexto, int ejercicio, IFactura factura, int inumexp, int iyear, clientes cliente = null, bool esPeriodica = false)
        {
            if (esPeriodica)
            {
                Tipo = ETipo.Periodica;
                this.esPeriodica = esPeriodica;
            }
            else
                Tipo = factura != null ? ETipo.AltaEnFactura : ETipo.AltaEnExpediente;
            this.inumexp = inumexp;
            this.iyear = iyear;
            this.factura = factura;
            this.contexto = contexto;
            if (cliente != null) // Si tenemos el cliente cargado, cargamos directamente ese cliente
                this.cliente = cliente;
            else // En caso de no tener cliente, lo buscamos por el iyear, inumexp
            {
                Modelo.Servicios.ServicioClientes.ServicioClientes scli = new Modelo.Servicios.ServicioClientes.ServicioClientes();
                // Tipo, inumexp and iyear are already set above. Every Tipo this constructor can
                // choose makes the Expediente getter query, so this read always performs the
                // search.
                if (iyear > 0 && Expediente?.codcliente != null)
                    this.cliente = scli.buscarCliente(instancia, numEmpresa, Convert.ToInt32(Expediente.codcliente), true);
            }
            this.modificarDiario = Tipo == ETipo.AltaEnFactura
                && contexto.configuracion.bverContPGC == 1
                && contexto.configuracion.bGenAsientosAuto != 0;
            auxConstructor(contexto, ejercicio, esPeriodica, false, this.cliente, false);
        }

        /// <summary>
        /// Builds periodic forecasts for one student course line (expedient, year and line). The
        /// three keys are kept for linking lines and the PrevcobrosExpalumnos row on save.
        /// </summary>
        public frmEditarPrevCobro(ContextoUsu contexto, int ejercicio, int inumexprel, int iyearrel, int ilinearel, Modelo.Entidades.clientes cliente, bool clifactu, clientes tipocliente)
        {
            this.tipocliente = tipocliente;
            this.clifactu = clifactu;
            this.contexto = contexto;
            this.inumexprelacionado = inumexprel;
            this.iyearrelacionado = iyearrel;
            this.ilinearelacionada = ilinearel;
            this.cliente = cliente;
            // Fuerza periodica debido a que estos los damos de alta en la tram. de bloque de facturación //
            Tipo = ETipo.Periodica;  
            esPeriodica = true;
            // With this flag Guardar falls back to the related keys when the data panel returns no
            // student link; they are then read with .Value.
            CrearCobroPerAlumnoCurso = true;
            auxConstructor(contexto, ejercicio, esPeriodica, false, cliente, clifactu);
        }
        #endregion

        #region Constructor para Cobros de Fichas de Clientes
        //Constructor para Bloques Cobros de Fichas de Clientes
        public frmEditarPrevCobro(ContextoUsu contexto, int ejercicio, 
            List<TuplaExpFichero> listaFicherosSele, tipoCliente tipofic, 
            bool esPeriodica = false, bool EsCobroEnBloqueDeCliente = false)
        {
            // Batch mode: the dialog collects shared data once and AltaCobroFicheroExpDesarrollo
            // applies it to each record in listaFicherosSele.
            bcobrofichexp = true;
            this.EsCobroEnBloqueDeFichasCli = EsCobroEnBloqueDeCliente;

            if (esPeriodica)
            {
                Tipo = ETipo.Periodica;
                this.esPeriodica = esPeriodica;
            }
            else
                Tipo = EsCobroEnBloqueDeFichasCli ? ETipo.AltaEnCliente : ETipo.AltaEnExpediente;

            this.contexto = contexto;
            this.listaFicherosSele = listaFicherosSele;
            this.tipofic = tipofic;

            this.ejercicio = ejercicio;

            // The list must contain at least one record; indexing an empty list throws. Only the
            // first record's expedient seeds the Conceptos panel.
            TuplaExpFichero ssel = listaFicherosSele[0];
            inumexp = ssel.inumexp;
            iyear = ssel.iyear;

            // No client is passed, so cliente stays null until each record is processed;
            // ComprobarDatos skips the client checks in batch mode for that reason.
            auxConstructor(contexto, ejercicio, esPeriodica);
        }
        #endregion

        /// <summary>
        /// Builds a new forecast for an action. A segcli action is charged to the billing client,
        /// the insurer or the action's client, in that order. Any other action is cast to segexp
        /// and charged to the expedient's main client. A null action is not handled by the segexp
        /// branch.
        /// </summary>
        public frmEditarPrevCobro(ContextoUsu contexto, int ejercicio, IActuacion actuacion = null, bool esAgenda = false, bool clifactu = false, int icodcliAseguradora = -1, bool pendiente = false, string formaCobro = null)
        {
            this.contexto = contexto;
            _formaCobro = formaCobro;
            Tipo = factura != null ? ETipo.AltaEnFactura : ETipo.AltaEnCliente;
            _actuacion = actuacion;
            modificarDiario = Tipo == ETipo.AltaEnFactura
                && contexto.configuracion.bverContPGC == 1
                && contexto.configuracion.bGenAsientosAuto != 0;
            var clienteAFacturar = new clientes();
            int icodcli = -1;
            // The billing client lookup runs only with clifactu; otherwise clienteAFacturar
            // becomes null so the insurer and plain client cases are reached.
            if (actuacion is segcli) // Si es agenda o bloque env de admón
            {
                var auxseg = (segcli)actuacion;
                icodcli = auxseg.icodcli;
                if (clifactu == false)
                    clienteAFacturar = null;
                else
                    clienteAFacturar = Modelo.Factorias.Servicios.ServicioClientes.BuscarClienteAFacturar(instancia, numEmpresa, icodcli);

                // A redirected charge keeps the action's own client in tipocliente so it can be
                // stored as the related client.
                if (clienteAFacturar != null) // Si es agenda o Bloque, pero el cliente está parametrizado para facturar a otro cliente
                {
                    cliente = clienteAFacturar;
                    tipocliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, false);
                }
                else if (icodcliAseguradora > 0) // Si cobro a aseguradora
                    cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcliAseguradora, false);
                else // En otro caso, ponemos el icodcli de la actuación como marca principal
                    cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, false);
            }
            else // Si es actuación desde un expediente
            {
                var actuacionAux = (segexp)actuacion;
                var marcaPrincipal = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerClientesConMarcaPrincipalExpediente(instancia, numEmpresa, actuacionAux.inumexp, actuacionAux.iyear);
                // When the expedient has no client with the main mark, cliente stays unset and
                // inumexp and iyear stay at -1.
                if (marcaPrincipal.Rows.Count > 0)
                {
                    icodcli = (int)marcaPrincipal.Rows[0]["icodcli"];
                    cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, false);

                    iyear = actuacionAux.iyear;
                    inumexp = actuacionAux.inumexp;
                }
            }
            auxConstructor(contexto, ejercicio, false, esAgenda, cliente, clifactu, pendiente, formaCobro);
        }

        /// <summary>
        /// Builds a new forecast for an opportunity. The opportunity's inumexp and iyear (or -1)
        /// key the Conceptos panel, and the client is the billing client when clifactu finds one.
        /// </summary>
        public frmEditarPrevCobro(ContextoUsu contexto, int ejercicio, oporcli oportunidad, bool clifactu = false, 
            decimal? precio = null, bool pendiente = false, string formaCobro = null)
        {
            _formaCobro = formaCobro;
            this._precio = precio;
            this.Tipo = factura != null ? ETipo.AltaEnFactura : ETipo.AltaEnCliente;
            this._oportunidad = oportunidad;
            modificarDiario = this.Tipo == ETipo.AltaEnFactura
                && contexto.configuracion.bverContPGC == 1
                && contexto.configuracion.bGenAsientosAuto != 0;

            var clienteAFacturar = new clientes();
            // The opportunity must not be null; its client code is read through IOpor.
            int icodcli = ((IOpor)oportunidad).icodcli;
            inumexp = oportunidad.inumexp ?? -1;
            iyear = oportunidad.iyear ?? -1;
            this.contexto = contexto;
            if (clifactu == false)
                clienteAFacturar = null;
            else
                clienteAFacturar = Modelo.Factorias.Servicios.ServicioClientes.BuscarClienteAFacturar(instancia, numEmpresa, icodcli);

            if (clienteAFacturar != null) // Si el cliente de la oportunidad tiene parametrizado otro cliente a facturar (factura específica)
            {
                cliente = clienteAFacturar;
                tipocliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, false);
            }
            else // En caso contrario, dejamos por defecto el cliente de la oportunidad
                cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, false);

            // clifactu is passed as false because the billing redirection has already been
            // resolved above.
            auxConstructor(contexto, ejercicio, false, false, cliente, false, pendiente, formaCobro);
        }

        /// <summary>
        /// Builds a new odontogram payment. The inumexp argument is used as the client code for the
        /// billing client lookup and the fallback client search.
        /// </summary>
        public frmEditarPrevCobro(ContextoUsu contexto, int ejercicio, int inumexp, List<segodont> listaodont, decimal? precio, bool? entregaCuenta, decimal? maximo = null)
        {
            this.contexto = contexto;
            Tipo = factura != null ? ETipo.AltaEnFactura : ETipo.AltaEnCliente;
            _listaodont = listaodont;
            _precio = precio;
            _entregaCuenta = entregaCuenta;
            _maximo = maximo;
            modificarDiario = Tipo == ETipo.AltaEnFactura
                && contexto.configuracion.bverContPGC == 1
                && contexto.configuracion.bGenAsientosAuto != 0;
            int icodcli = -1;
            cobroOdontograma = true;
            icodcli = inumexp;
            clientes cli = Modelo.Factorias.Servicios.ServicioClientes.BuscarClienteAFacturar(instancia, numEmpresa, icodcli);
            cliente = cli != null ? cli : Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, false);

            auxConstructor(contexto, ejercicio);
        }

        /// <summary>
        /// Opens an existing forecast for editing. modificarDiario is taken from the caller instead
        /// of being derived from the configuration.
        /// </summary>
        public frmEditarPrevCobro(ContextoUsu contexto, int ejercicio, IFactura factura, prevcobros prev_old, bool modificarDiario = false)
        {
            Tipo = ETipo.Edicion;
            this.factura = factura;

            prevcobro_old = prev_old;
            // Edits go to a clone so prevcobro_old keeps the stored values for the update and
            // print comparisons.
            prevcobro = (prevcobros)ObjectClone.Clone(prev_old);
            this.modificarDiario = modificarDiario;

            auxConstructor(contexto, ejercicio);
        }

        /// <summary>
        /// Shared construction tail. It overwrites cliente, clifactu, esPeriodica, esAgenda and
        /// pendiente with its arguments, so callers must pass the values they resolved. It then
        /// builds the controls and fixes the set of tabs before any data is loaded.
        /// </summary>
        private void auxConstructor(ContextoUsu contexto, int ejercicio, bool esPeriodica = false, bool esAgenda = false, clientes cli = null, bool clifactu = false, bool pendiente = false, string formaCobro = null)
        {
            this.contexto = contexto;
            this.ejercicio = ejercicio;
            this.esPeriodica = esPeriodica;
            this.esAgenda = esAgenda;
            this.pendiente = pendiente;
            this.cliente = cli;
            this.clifactu = clifactu;

            // Every control used below is created here, so nothing before this line may touch a
            // control.
            InitializeComponent();

            pnlDatosPrevCobro.Inicializar(contexto, modificarDiario, esPeriodica, null, _maximo, bcobrofichexp, tipofic == tipoCliente.Alumno, formaCobro);
            // The payment method handler is wired in every mode because it controls the client tab
            // and the window height.
            pnlDatosPrevCobro.FormaCobroHandler += new pnlDatosPrevCobro.ChangeCobroHandler(comboFormaCobro_Change);
            // Client changes and the CCC/IBAN auto-fill are wired only outside batch mode, where a
            // single client is edited.
            if (!bcobrofichexp)
            {
                pnlDatosPrevCobro.ClienteCambiadoHandler += new pnlDatosPrevCobro.ChangeClienteHandler(cliente_Change);
                txtCCC.CampoMask.Leave += new EventHandler(txtCCC_Leave);
                txtIBAN.CampoMask.Leave += new EventHandler(txtIBAN_Leave);
            }
            pnlDatosPrevCobro.CuentasContablesHandler += new pnlDatosPrevCobro.ChangeCuentasContablesHandler(CuentasContables_Change);
            // A new forecast has no prevcobro yet, so the panel gets -1.
            pnlPestañaOtrosDatos.Inicializar(contexto, prevcobro?.id ?? -1, false);

            if (prevcobro != null)
            {
                // An existing forecast keeps the Conceptos tab only when it has neither
                // inumfactura nor yearfact; otherwise the tab is removed.
                if (prevcobro.inumfactura == null && prevcobro.yearfact == null)
                {
                    // Both expedient keys must be positive to load concepts by expedient.
                    // Otherwise the forecast's inumexp is used with year -1, which is how
                    // client-origin forecasts are keyed.
                    if (inumexp > 0 && iyear > 0)
                        pnlConceptos1.Inicializar(contexto, this.ejercicio, pnlConceptos.ETipo.Prevcobros, inumexp, iyear, -1, false, esPeriodica, false);
                    else
                        pnlConceptos1.Inicializar(contexto, this.ejercicio, pnlConceptos.ETipo.Prevcobros, prevcobro.inumexp ?? -1, -1, -1, clifactu, esPeriodica, false);
                    pnlConceptos1.OcultarNotas();
                }
                else
                    mnTabControl1.TabPages.Remove(tbConceptos);
            }
            else
            {
                // New forecasts from an invoice never show concepts. Others load by expedient, by
                // nothing for a batch by client, or by the client code together with the related
                // client and student-course keys.
                if (Tipo == ETipo.AltaEnFactura)
                    mnTabControl1.TabPages.Remove(tbConceptos);
                else
                { 
                    if (inumexp > 0 && iyear > 0)
                        pnlConceptos1.Inicializar(contexto, this.ejercicio, pnlConceptos.ETipo.Prevcobros, inumexp, iyear, -1, false, esPeriodica, true);
                    else if (EsCobroEnBloqueDeFichasCli)
                        pnlConceptos1.Inicializar(contexto, this.ejercicio, pnlConceptos.ETipo.Prevcobros, - 1, -1, -1, false, esPeriodica, true);
                    else
                        pnlConceptos1.Inicializar(contexto, this.ejercicio, pnlConceptos.ETipo.Prevcobros, cliente.icodcli, -1, tipocliente != null ? tipocliente.icodcli : -1, clifactu, esPeriodica, false, ClaseCuenta.Todas, inumexprelacionado, iyearrelacionado, ilinearelacionada);
                    pnlConceptos1.OcultarNotas();
                }

            }

            // The Contable tab is prepared only with bverContPGC equal to 1, outside batch mode
            // and without an opportunity. In every other case the tab is removed and the account
            // controls get defaults built from group prefixes.
            if (contexto.configuracion.bverContPGC == 1 && !bcobrofichexp && (object)_oportunidad == null)
                InicializarPestanhaContable();
            else
            {
                mnTabControl1.TabPages.Remove(tabContable);
                // Prefixes are padded to the configured group and subgroup lengths. For example,
                // with digigrupo 4 and digisubgrupo 4 this gives "5700" plus "0000", that is
                // "57000000".
                ctrlCtaCobro.Cuenta = "570".PadRight(configuracion.digigrupo, '0') + "0".PadRight(configuracion.digisubgrupo, '0');
                pnlDatosPrevCobro.EstablecerCuentaCobro(ctrlCtaCobro.Cuenta, false);
                cueconta cuentas = ServicioFacturacion.obtenerConfiguracionCuentasContables(instancia, numEmpresa, ejercicio);
                if (cliente != null)
                {
                    // Client account: the client's cuencont, else the padded 430 prefix. Income
                    // account: the client's ctaventas, else the configured derechos, else the
                    // padded 705 prefix.
                    if (!string.IsNullOrEmpty(cliente.cuencont))
                        ctrlCtaCliente.Cuenta = cliente.cuencont;
                    else
                        ctrlCtaCliente.Cuenta = "430".PadRight(configuracion.digigrupo, '0') + "0".PadRight(configuracion.digisubgrupo, '0');
                    if (!string.IsNullOrEmpty(cliente.ctaventas))
                        ctrlCtaIngreso.Cuenta = cliente.ctaventas;
                    else
                    {
                        if (cuentas != null && !string.IsNullOrEmpty(cuentas.derechos))
                            ctrlCtaIngreso.Cuenta = cuentas.derechos;
                        else
                            ctrlCtaIngreso.Cuenta = "705".PadRight(configuracion.digigrupo, '0') + "0".PadRight(configuracion.digisubgrupo, '0');
                    }
                    // The IRPF account is taken only from the client here; it has no configuration
                    // fallback.
                    if (!string.IsNullOrEmpty(cliente.ctairpf))
                        ctrlCtaIrpf.Cuenta = cliente.ctairpf;
                    // With bverpescontableopor, IVA and IRPF come from the opportunity and fall
                    // back to the client's when empty. Otherwise IVA is the client's, then the
                    // configured iva.
                    if (_oportunidad != null && contexto.configuracion.bverpescontableopor)
                    {
                        ctrlCtaIva.Cuenta = string.IsNullOrEmpty(_oportunidad?.ctaiva) ? cliente.ctaiva : _oportunidad?.ctaiva;
                        ctrlCtaIrpf.Cuenta = string.IsNullOrEmpty(_oportunidad?.ctairpf) ? cliente.ctairpf : _oportunidad?.ctairpf;
                    }
                    else if (!string.IsNullOrEmpty(cliente.ctaiva))
                        ctrlCtaIva.Cuenta = cliente.ctaiva;
                    else if (cuentas != null && !string.IsNullOrEmpty(cuentas.iva))
                        ctrlCtaIva.Cuenta = cuentas.iva;
                }
                else
                {
                    ctrlCtaCliente.Cuenta = "430".PadRight(configuracion.digigrupo, '0') + "0".PadRight(configuracion.digisubgrupo, '0');
                    if (cuentas != null && !string.IsNullOrEmpty(cuentas.derechos))
                        ctrlCtaIngreso.Cuenta = cuentas.derechos;
                    else
                        ctrlCtaIngreso.Cuenta = "705".PadRight(configuracion.digigrupo, '0') + "0".PadRight(configuracion.digisubgrupo, '0');
                    if (cuentas != null && !string.IsNullOrEmpty(cuentas.iva))
                        ctrlCtaIva.Cuenta = cuentas.iva;
                }
            }

            // Both paths load prevcobro into the panels and rely on the tab set fixed above;
            // CargarDatos writes into the account controls.
            if (Tipo == ETipo.Edicion)
                EditarPrevision();
            else
                NuevaPrevision();

            // Runs after loading because edit mode sets recibo_old while loading the client tab,
            // and the IBAN country is derived from it.
            if (!bcobrofichexp)
                InicializarCamposBancarios();

            // Obtener si se de ocultar alguna cosa si es un cobro de odontograma.
            OpcionesVisualizacion();

            // Shrinks the form when the container is taller than the data panel. For example, 242
            // against 200 reduces both by 42 pixels.
            if (pnlDatos.Height > pnlDatosPrevCobro.Height)
            {
                ReducirAltoVentana(pnlDatos.Height - pnlDatosPrevCobro.Height);
            }
        }

        private bool esModificar { get { return prevcobro?.id > 0 ? true : false; } }

        /// <summary>
        /// Restricts each account selector to a prefix range, such as 570 to 580 for cash/bank and
        /// 430 to 460 for the client. It hides the unpaid account and, for invoice payments, every
        /// account panel but the cash/bank one.
        /// </summary>
        private void InicializarPestanhaContable()
        {
            ctrlCtaCajaBanco.inicializar(instancia, numEmpresa);
            ctrlCtaCajaBanco.PrefijoMenor = "570";
            ctrlCtaCajaBanco.PrefijoMayor = "580";

            ctrlCtaCliente.inicializar(instancia, numEmpresa);
            ctrlCtaCliente.PrefijoMenor = "430";
            ctrlCtaCliente.PrefijoMayor = "460";

            ctrlCtaCobro.inicializar(instancia, numEmpresa);

            ctrlCtaIngreso.inicializar(instancia, numEmpresa);
            ctrlCtaIngreso.PrefijoMenor = "700";
            ctrlCtaIngreso.PrefijoMayor = "800";

            ctrlCtaIrpf.inicializar(instancia, numEmpresa);
            ctrlCtaIrpf.PrefijoMenor = "473";
            ctrlCtaIrpf.PrefijoMayor = "474";

            ctrlCtaIva.inicializar(instancia, numEmpresa);
            ctrlCtaIva.PrefijoMenor = "477";
            ctrlCtaIva.PrefijoMayor = "478";

            pnlCtaImpagado.Visible = false;

            // Keeps ctrlCtaCobro in step when the data panel changes the collection account.
            pnlDatosPrevCobro.CuentaCobroCambiadaHandler += PnlDatosPrevCobro_CuentaCobroCambiadaHandler;

            if (esCobroDeFactura)
            {
                pnlCtaCliente.Visible = false;
                pnlCtaCobro.Visible = false;
                pnlCtaIngreso.Visible = false;
                pnlCtaIrpf.Visible = false;
                pnlCtaIva.Visible = false;
            }
        }

        /// <summary>
        /// Picks the IBAN country from the edited receipt's IBAN, else from the client's IBAN, else
        /// "ES", and applies that country's masks. An IBAN shorter than two characters would make
        /// Substring throw.
        /// </summary>
        private void InicializarCamposBancarios()
        {
            var cuentaInter = new CuentasInternacionales("ES");
            string paisIBAN = "ES";
            var txtActual = txtIBAN.Text;
            if (recibo_old != null && !string.IsNullOrEmpty(recibo_old.IBAN))
            {
                paisIBAN = recibo_old.IBAN.Substring(0, 2);
                cuentaInter = new CuentasInternacionales(paisIBAN);
            }
            else if(recibo_old == null && cliente != null && !string.IsNullOrEmpty(cliente.IBAN))
            {
                paisIBAN = cliente.IBAN.Substring(0, 2);
                cuentaInter = new CuentasInternacionales(paisIBAN);
            }
            // Selecting the country can raise comboIBAN_SelectedIndexChanged, which resets the
            // masks and text for that country.
            comboIBAN.SelectedItem = paisIBAN;

            //Rellenamos los campos
            txtIBAN.CampoMask.Mask = cuentaInter.Mascara;
            txtIBAN.CampoMask.ReadOnly = cuentaInter.ReadOnly;
            // ExcludePromptAndLiterals makes Text return only the typed characters, without mask
            // separators.
            txtIBAN.CampoMask.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            txtCCC.CampoMask.Mask = cuentaInter.MascaraCuenta;
            txtCCC.CampoMask.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
        }

        /// <summary>
        /// True when the charge is a payment on account or has a maximum above zero. A null _maximo
        /// counts as -1, so it alone never makes this true.
        /// </summary>
        private bool cobroEspecialOdontograma { get { return (_entregaCuenta ?? false) || (_maximo ?? -1) > 0 ? true : false; } }

        /// <summary>
        /// Special odontogram payments lose the Contable and Conceptos tabs. The tab manager then
        /// applies the user's visibility settings for the forecast, using "cli" as the entity type
        /// when origen is empty.
        /// </summary>
        private void OpcionesVisualizacion()
        {
            if (cobroEspecialOdontograma)
            {
                if (mnTabControl1.Contains(tabContable))
                    mnTabControl1.TabPages.Remove(tabContable);

                if (mnTabControl1.Contains(tbConceptos))
                    mnTabControl1.TabPages.Remove(tbConceptos);
            }
            
            gestorPestañas = new GestorPestañas(mnTabControl1, TipoGestorPestaña.PrevCobros, ModulosControl.FormAltaPrevCobros, 7, prevcobro?.id ?? -1);
            gestorPestañas.tipoEntidad = Cadenas.strVacio(prevcobro?.origen) ? "cli" : prevcobro.origen;
            // Printing from the dialog is offered only for agenda and odontogram charges.
            btnImprimir.Visible = (esAgenda || cobroOdontograma);

            gestorPestañas.RecargarPestañas += RecargarPestañas;
            gestorPestañas.AplicarVisualizacion(true);
        }

        /// <summary>
        /// Removes the same number of pixels from the form and from the data container so the tabs
        /// below keep their size.
        /// </summary>
        private void ReducirAltoVentana(int height)
        {
            Height = Height - height;
            pnlDatos.Height -= height;
        }

        /// <summary>
        /// Resolves a missing client from the expedient number of the edited forecast or the
        /// invoice. It returns early when a client is already set, when the source is an expedient
        /// ("exp"), or when no expedient number is found (-1).
        /// </summary>
        private void CargarCliente()
        {
            if (cliente != null) return;
            if (factura?.origen == "exp" || prevcobro?.origen == "exp") return; //Se busca en el expediente
            int iexpediente = -1;
            if (Tipo == ETipo.Edicion)
                iexpediente = prevcobro.inumexp ?? -1;
            else if (Tipo == ETipo.AltaEnFactura)
            {
                if (factura is facturas)
                    iexpediente = ((facturas)factura).inumexp ?? -1;
                else if (factura is proforma)
                    iexpediente = ((proforma)factura).inumexp;
            }
            if (iexpediente == -1) return;
            cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, iexpediente, true);
        }

        /// <summary>
        /// Recomputes the forecast total from the concept lines on every list change; in batch mode
        /// it also refreshes the discount type selector.
        /// </summary>
        private void pnlConceptos1_ConceptosModificados(object sender, ListChangedEventArgs e)
        {
            pnlDatosPrevCobro.ActualizarTotalPrevision(pnlConceptos1.ConceptosLinePrev);
            if (bcobrofichexp)
                pnlDatosPrevCobro.mostrarcmbSelTipoDto(pnlConceptos1.ConceptosLinePrev);

        }
        
        /// <summary>
        /// Order matters: the client is resolved first because the tab loaders return early without
        /// it. Accounts load only when accounting is enabled, and concepts only when their tab
        /// survived, returning whether the lines combine accounts. The data panel is filled last.
        /// </summary>
        public void CargarDatos()
        {
            bool cuentasCombinadas = false;
            CargarCliente();
            CargarDatosPestanhaCliente();
            if (contexto.configuracion.bverContPGC == 1)
                CargarDatosPestanhaContable();
            if (mnTabControl1.TabPages.Contains(tbConceptos))
            {
                cuentasCombinadas = pnlConceptos1.CargarConceptos(prevcobro);
            }
            pnlDatosPrevCobro.CargarDatos(prevcobro, null, cliente, null, false, esPeriodica, cuentasCombinadas, tipocliente, clifactu, _formaCobro, CrearCobroPerAlumnoCurso);
            pnlPestañaNotas1.CargarDatos(prevcobro.notas, false, false);
            // The client tab is hidden, not removed, unless the payment method is a receipt and
            // the form is not in batch mode.
            if (!ServicioFacturacion.EsFormaCobroRecibo(prevcobro.formapago) || bcobrofichexp)
                tabCliente.Hide();
        }

        /// <summary>
        /// Stores the original client as related when it differs from the charged client or when
        /// there is none. For example, cliente 10 with tipocliente 12 stores 12, while equal codes
        /// leave the field unchanged.
        /// </summary>
        public void CargarIcodcliRelacionado()
        {
            if(tipocliente != null && ((cliente != null && cliente.icodcli != tipocliente.icodcli) || cliente == null))
            prevcobro.icodclirelacionado = tipocliente.icodcli;
        }

        /// <summary>
        /// Loads the payment modality of one student course line and passes its periodicity,
        /// months, instalments, amount and start date to the data panel. The start date is the
        /// enrolment date or today when that date is empty. The current IVA and IRPF accounts are
        /// passed along, so the accounts must be set before this runs.
        /// </summary>
        public void CargarDatosModalidad(int inumexpalumMod, int iyearexpalumMod, int lineaexpalumMod)
        {
            var expWithAlum = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpalumnos(instancia, numEmpresa, 
                inumexpalumMod, iyearexpalumMod, lineaexpalumMod);

            if(expWithAlum != null && ((IExcliproalumpac)expWithAlum).idModalidadCobro != null)
            {
                var exp_modalidad = Modelo.Factorias.Servicios.ServicioExpedientes.BuscarExpmodalidadescobro(instancia, 
                    numEmpresa, ((IExcliproalumpac)expWithAlum).idModalidadCobro.Value);

                if (exp_modalidad != null)
                {
                    // Kept for Guardar, where a positive count numbers each periodic concept.
                    NumPlazosModalidadExp = exp_modalidad.NumPlazos ?? 0; // Para luego ser usado en la generacion de periodicas

                    var dfecha = DateTime.Now.Date;
                    if (!CalendarColumn.EsFechaVacia(((IExcliproalumpac)expWithAlum).dfmatricula))
                        dfecha = ((IExcliproalumpac)expWithAlum).dfmatricula.Value;

                    pnlDatosPrevCobro.CargarModalidadDeCobro((int)exp_modalidad.Periodicidad, exp_modalidad.PeriodicidadMeses, 
                        exp_modalidad.NumPlazos ?? 0, exp_modalidad.Importe, dfecha, ejercicio, ctrlCtaIva.Cuenta, ctrlCtaIrpf.Cuenta);
                }
            }
        }

        public void NuevaPrevision()
        {
            // Invoice payments are built from the invoice. Other payments get the user code from
            // ObtenerCodSubUsu and the optional price. The last flag is true for agenda or
            // opportunity charges that are not pending; for example, an agenda charge with
            // pendiente passes false.
            prevcobro = Tipo == ETipo.AltaEnFactura ?
            ServicioCobros.NuevaPrevisionFactura(instancia, numEmpresa, factura, configuracion.bConceptoPredef) :
            prevcobros.Nueva(ObtenerCodSubUsu(), _precio, (esAgenda || _oportunidad != null) && !pendiente );

            CargarIcodcliRelacionado();

            // Only the student-course constructor copies the related expedient into the header
            // here.
            if (CrearCobroPerAlumnoCurso && inumexprelacionado != null && iyearrelacionado != null)
            {
                prevcobro.inumexprelacionado = inumexprelacionado;
                prevcobro.iyearrelacionado = iyearrelacionado;
            }

            // Loads the client, accounts and panels before the source-specific values below
            // override prevcobro. The data panel is then reloaded further down with the invoice
            // and centre.
            CargarDatos();

            if (Tipo == ETipo.AltaEnFactura)
            {
                // For a proforma with tipoprof 1 the client account control follows the invoice.
                // The header's client account is always taken from the invoice.
                if (factura is proforma && ((proforma)factura).tipoprof == 1) ctrlCtaCliente.Cuenta = factura.cueconcli;
                prevcobro.ctacliente = factura.cueconcli;

                // Si no es cabecera relacionada de un expediente ni de una oportunidad
                if(!EsCabeceraRelacionadaExp() && factura.inumexprelacionado != null && factura.iyearrelacionado != null)
                {
                    prevcobro.inumexprelacionado = factura.inumexprelacionado;
                    prevcobro.iyearrelacionado = factura.iyearrelacionado;
                }
            }
            else
            {
                string concepto = ObtenerConcepto();
                // Special odontogram payments are cash, paid and dated today; a payment on account
                // also replaces the concept.
                if (cobroEspecialOdontograma)
                {
                    if (_entregaCuenta ?? false)
                        concepto = "Entrega a Cuenta";
                    prevcobro.formapago = "Contado";
                    prevcobro.cobrado = 1;
                    prevcobro.fechacobro = DateTime.Today;
                }
                // Odontogram charges are paid today; when only one odontogram is charged, its user
                // becomes the forecast's user.
                if (_listaodont != null)
                {
                    prevcobro.fechacobro = DateTime.Now.Date;
                    prevcobro.cobrado = 1;
                    if(_listaodont.Count==1)
                        prevcobro.codsubusu = _listaodont[0].codusu;
                }
                else if (Tipo == ETipo.AltaEnCliente && cliente != null)
                    prevcobro.formapago = cliente?.formapago;
                // A concept is kept only when there is a source to describe; otherwise it is set
                // to null.
                prevcobro.concepto = (_actuacion != null || _listaodont != null || _oportunidad != null) ? concepto : null;
                // Agenda charges take both the entry date and the due date from the action.
                if (esAgenda && _actuacion != null)
                {
                    prevcobro.fechaingreso = _actuacion.dfechaact;
                    prevcobro.fecha = _actuacion.dfechaact;
                }
            }
            // The taxable base starts equal to the total; Guardar recomputes it from the lines
            // later.
            prevcobro.baseimp = prevcobro.total;
            // New forecasts start without the client tab; comboFormaCobro_Change adds it back when
            // a receipt payment method is chosen.
            MostrarOcultarTabCliente(false);
            pnlDatosPrevCobro.CargarDatos(prevcobro, factura, cliente, centro, false, esPeriodica, false, tipocliente,clifactu, _formaCobro, false);
            // Concept lines are generated only for non-invoice charges that come from an action,
            // odontograms, a payment on account or an opportunity.
            if (Tipo != ETipo.AltaEnFactura && (_actuacion != null || _listaodont != null || _entregaCuenta != null || _oportunidad != null))
            {
                AuxCobros auxCobros = new AuxCobros(contexto); 
                // En caso de agenda, se prepara el concepto con la actuacion y se duplican las lineas del cobro según los servicios de la actuacioón
                if (_actuacion != null)
                {
                    DataTable serviciosMarcados = null;
                    List<cuencli> serviciosCuencli = new List<cuencli>();
                    prevcobro.concepto = AuxFacturacion.ObtenerDescripcionCuentaDesdeActuacion(_actuacion);

                    // Services marked for charging are looked up by client and action date and
                    // line for a segcli action, or by expedient and year for a segexp action.
                    if (_actuacion is segcli)
                        serviciosMarcados = ServicioSegCliDer.getServiciosActuacionMarcaCobro(instancia, numEmpresa, ((segcli)_actuacion).icodcli, _actuacion.dfechaact, _actuacion.linea);
                    else
                        serviciosMarcados = ServicioSegCliDer.getServiciosActuacionMarcaCobro(instancia, numEmpresa, ((segexp)_actuacion).inumexp, ((segexp)_actuacion).iyear, _actuacion.dfechaact, _actuacion.linea);

                    lineprevcobros lineafactura = null;
                    AuxCobros.parametrosConfiguracion configLinea = new AuxCobros.parametrosConfiguracion()
                    {
                        configuracion = configuracion,
                        bAgenda = true
                    };
                    // One line is built from the action price, with 0 when the price is null. Each
                    // marked service is then converted into a cuencli and appended, keeping its
                    // segclider id.
                    if (_actuacion is segcli)
                        lineafactura = auxCobros.CrearLineaCobro(instancia, numEmpresa, Comun.AppContext.AppContext.Codusu, prevcobro, cliente, _actuacion.precio ?? 0.0M, (segcli)_actuacion, configLinea, false);
                    else
                        lineafactura = auxCobros.CrearLineaCobro(instancia, numEmpresa, Comun.AppContext.AppContext.Codusu, prevcobro, cliente, _actuacion.precio ?? 0.0M, (segexp)_actuacion, configLinea, false,true);
                    pnlConceptos1.CargarConceptos(prevcobro, lineafactura);

                    if (serviciosMarcados != null)
                    {
                        foreach (DataRow dr in serviciosMarcados.Rows)
                        {
                            segclider segClider = AuxFacturacion.parsearFilaaSegclider(dr, cliente);
                            cuencli cuencliAux = AuxFacturacion.GetCuencliFromSegclider(instancia, numEmpresa, segClider, cliente);
                            cuencliAux.idSegCliDer = ((IActuServicios)segClider).id;
                            serviciosCuencli.Add(cuencliAux);
                        }
                        pnlConceptos1.CargarConceptos(serviciosCuencli);
                    }
                }
                else if (_listaodont != null && !cobroEspecialOdontograma) // En caso de cobro de odontograma, se duplican las líneas según lo odontogramas y se pone el concepto y tipo de odontograma
                {
                    prevcobro.tipoOdontograma = AuxCobros.ObtenerTipoOdontogramaDesdeSegodont(_listaodont);
                    var listaLineasCobroOdont = new List<lineprevcobros>();
                    foreach (var odont in _listaodont)
                    {
                        decimal tarificacionTratamiento = ServicioCobrosTratamientos.ComprobarTratamiento(instancia, numEmpresa, odont.icodcli.Value, odont);
                        var lineacobroOdont = auxCobros.CrearLineaCobro(instancia, numEmpresa, Comun.AppContext.AppContext.Codusu, prevcobro, cliente, tarificacionTratamiento, odont, false);
                        lineacobroOdont.idsegodont = odont.id;
                        listaLineasCobroOdont.Add(lineacobroOdont);
                    }
                    pnlConceptos1.CargarConceptos(prevcobro, listaLineasCobroOdont);
                }
                else if (_oportunidad != null)
                {
                    // The opportunity's own concepts are used when it has any; otherwise a single
                    // line is built from the opportunity itself.
                    var lista = ServicioOportunidades.buscarConceptosOportunidad(instancia, numEmpresa, _oportunidad.icodopor);
                    if (lista.Count > 0)
                        pnlConceptos1.CargarConceptos(_oportunidad, prevcobro, lista);
                    else
                    {
                        var listaLinea = new List<lineprevcobros>();
                        listaLinea.Add(auxCobros.CrearLineaPrevCobro(instancia, numEmpresa, (int)prevcobro.codsubusu, prevcobro, cliente, _oportunidad, false));
                        pnlConceptos1.CargarConceptos(prevcobro, listaLinea);
                    }
                    prevcobro.RellenarCamposOportunidad(_oportunidad);
                }
            }
            // Fix max length titulo del cobro
            prevcobro.concepto = Cadenas.truncar(prevcobro.concepto, 100);
        }

        /// <summary>
        /// Agenda charges with an action use the action's user. Others use the opportunity's
        /// codsubusu when present, else the logged-in user.
        /// </summary>
        private int ObtenerCodSubUsu()
        {
            int codSubUsu;
            if (!esAgenda || _actuacion == null)
            {
                if (_oportunidad != null && _oportunidad.codsubusu.HasValue)
                    codSubUsu = _oportunidad.codsubusu.Value;
                else
                    codSubUsu = Comun.AppContext.AppContext.Codusu;
            }
            else
                codSubUsu = _actuacion.subusu;
            return codSubUsu;
        }

        /// <summary>
        /// Precedence: action description, then odontogram description, then the opportunity title,
        /// else an empty string.
        /// </summary>
        private string ObtenerConcepto()
        {
            return _actuacion != null ? AuxFacturacion.ObtenerDescripcionCuentaDesdeActuacion(_actuacion) : 
                _listaodont != null ? AuxCobros.ObtenerDescripcionCobroDesdeSegodont(_listaodont, cliente) :
                (_oportunidad != null) ? ((IOpor)_oportunidad).oportunidad : string.Empty;
        }

        /// <summary>
        /// When showing the tab, the client's address and bank data are filled only if the
        /// forecast's payment method is not a receipt.
        /// </summary>
        private void MostrarOcultarTabCliente(bool mostrar)
        {
            if (mostrar)
            {
                if (!mnTabControl1.Contains(tabCliente))
                    mnTabControl1.TabPages.Add(tabCliente);
                if (!ServicioFacturacion.EsFormaCobroRecibo(prevcobro.formapago))
                    CargarDatosCliente();
            }
            else
            {
                if (mnTabControl1.Contains(tabCliente))
                    mnTabControl1.TabPages.Remove(tabCliente);
            }
        }

        /// <summary>
        /// Loads the stored forecast, then shows the client tab only for receipt payments and
        /// reloads the data panel with the invoice and centre. Edits are locked when the forecast
        /// is already in the diary and the dialog was not opened to modify it.
        /// </summary>
        private void EditarPrevision()
        {
            CargarDatos();
            MostrarOcultarTabCliente(ServicioFacturacion.EsFormaCobroRecibo(prevcobro.formapago));
            bool cuentasCombinadas = false;
            if (mnTabControl1.TabPages.Contains(tbConceptos))
            {
                cuentasCombinadas = pnlConceptos1.CargarConceptos(prevcobro);
            }
            pnlDatosPrevCobro.CargarDatos(prevcobro, factura, cliente, centro, (modificarDiario == false && ServicioCobros.estaCobroEnDiario(prevcobro)), false, cuentasCombinadas);

            // A forecast belonging to a remitted receipt becomes read-only apart from the
            // tipologías. Accept is hidden and Cancel is relabelled and moved midway between the
            // two buttons; for example, positions 461 and 359 give 410.
            if (ServicioCobros.previsionCobroPerteneceAReciboRemesado(instancia, numEmpresa, prevcobro.id))
            {
                pnlDatosPrevCobro.BloquearEdicion(true);
                panel1.BloquearEdicion(true);
                tabContable.BloquearEdicion(true);
                pnlTipologias1.Enabled = true;
                btnAceptar.Visible = false;
                btnCancelar.Text = "Aceptar";
                btnCancelar.Left = (btnCancelar.Left + btnAceptar.Left) / 2;
                EsEditarReciboRem = true;
            }
        }

        /// <summary>
        /// Copies the client's address and bank fields into the client tab; with no client it does
        /// nothing.
        /// </summary>
        private void CargarDatosCliente()
        {
            if (cliente == null) return;
            txtDireccion.Text = cliente.sdomiciliocli;
            txtCodPostal.Text = cliente.scodpostalcli;
            txtPoblacion.Text = cliente.spoblacioncli;
            txtIBAN.Text = cliente.IBAN;
            txtCCC.Text = cliente.cuentabanco;
            txtBicSwift.Text = cliente.BicSwift;
        }

        /// <summary>
        /// In edit mode with a receipt payment, address, bank data and tipologías come from the
        /// receipt, or from the remittance line when no receipt is found. When neither exists, they
        /// come from the client file. New forecasts instead take centre, name and keys from the
        /// client. In both cases the centre and the tipología panel are loaded afterwards.
        /// </summary>
        private void CargarDatosPestanhaCliente()
        {
            if (cliente == null) return;
            bool esRemesaCobrado = false;
            if (Tipo == ETipo.Edicion)
            {
                if (ServicioFacturacion.EsFormaCobroRecibo(prevcobro.formapago))
                {
                    IRecibo recibo = ServicioRecibos.buscarReciboDePrevision(instancia, numEmpresa, prevcobro);
                    recibo_old = recibo;
                    if (recibo == null)
                    {
                        esRemesaCobrado = true;
                        recibo = ServicioRemesas.buscarLineremeDePrevcobro(instancia, numEmpresa, prevcobro.id);
                    }
                    if (recibo != null)
                    {
                        txtDireccion.Text = recibo.domicilio;
                        txtCodPostal.Text = recibo.codpostal;
                        txtPoblacion.Text = recibo.poblacion;
                        txtIBAN.Text = recibo.IBAN;
                        txtCCC.Text = recibo.cuentabanco;
                        txtBicSwift.Text = recibo.BicSwift;
                        if (recibo != null)
                        {
                            pnlTipologias1.Tipologia1 = "" + recibo.tipologia1;
                            pnlTipologias1.Tipologia2 = "" + recibo.tipologia2;
                            pnlTipologias1.Tipologia3 = "" + recibo.tipologia3;

                            if (esRemesaCobrado) // Solo se muestra la tipología de recibo en remesa
                            {
                                // Only the remittance line carries a receipt tipología, so it is
                                // read only in the remittance case.
                                pnlTipologias1.TipologiaRecibo = "" + ((linereme)recibo).tipologiarecibo;
                            }  
                        }
                    }
                    else
                        CargarDatosCliente(); // Si no se enuentra recibo, dejamos por defecto los datos bancarios de la ficha del cliente
                }
            }
            else
            {
                CargarDatosCliente();
                prevcobro.idcentros = cliente.idcentros;
                // Client-origin forecasts are keyed by the client code in inumexp with iyear 0,
                // the same convention the batch save and the odontogram header line use.
                prevcobro.inumexp = cliente.icodcli;
                prevcobro.iyear = 0;
                // The stored name is the fiscal billing name, which may differ from the client's
                // own name.
                datosfiscales dFiscales = ServicioFacturacion.ObtenerDatosFiscalesFactura(cliente, cliente.snombrecli, cliente.snifcli);
                prevcobro.nombrecli = dFiscales.nombrefactura;

                prevcobro.origen = "cli";
            }
            // The centre is looked up only for a positive idcentros.
            if (prevcobro.idcentros != null && prevcobro.idcentros.Value > 0)
                centro = ServicioCentros.buscarCentro(instancia, numEmpresa, prevcobro.idcentros.Value);
            pnlTipologias1.InicializarRecibos(instancia, configuracion, esRemesaCobrado);
        }

        /// <summary>
        /// Computes the cash account for the client, exercise and centre, and uses it as the
        /// collected account when the forecast has none. Edit mode shows the stored accounts. New
        /// forecasts take the client's accounts, with the invoice's client account and the
        /// opportunity's IVA/IRPF as fallbacks, and the cash account for both cash/bank and
        /// collection.
        /// </summary>
        private void CargarDatosPestanhaContable()
        {
            string cuentaCaja;
            if (esCobroDeFactura)
                cuentaCaja = ServicioCobros.obtenerCtaCaja(instancia, numEmpresa, cliente, ejercicio, centro);
            else
                cuentaCaja = ServicioCobros.obtenerCtaCaja(instancia, numEmpresa, cliente, ejercicio, centro);

            pnlCtaCobro.Visible = true;
            if (prevcobro.ctacobrado == null)
                prevcobro.ctacobrado = cuentaCaja;

            if (Tipo == ETipo.Edicion)
            {
                ctrlCtaCliente.Cuenta = prevcobro.ctacliente;
                ctrlCtaIngreso.Cuenta = prevcobro.ctaingreso;
                ctrlCtaIrpf.Cuenta = prevcobro.ctairpf;
                ctrlCtaIva.Cuenta = prevcobro.ctaiva;
                ctrlCtaCajaBanco.Cuenta = prevcobro.ctacajban;
                ctrlCtaCobro.Cuenta = prevcobro.ctacobrado;
                ctrlCtaImpagado.Cuenta = prevcobro.ctaimpagado;
            }
            else
            {
                ctrlCtaCliente.Cuenta = cliente?.cuencont;
                if (esCobroDeFactura && string.IsNullOrEmpty(ctrlCtaCliente.Cuenta) && factura != null)
                    ctrlCtaCliente.Cuenta = factura.cueconcli;
                ctrlCtaIngreso.Cuenta = cliente?.ctaventas;
                ctrlCtaIrpf.Cuenta = cliente?.ctairpf;
                ctrlCtaIva.Cuenta = cliente?.ctaiva;
                if (_oportunidad != null && contexto.configuracion.bverpescontableopor)
                {
                    ctrlCtaIva.Cuenta = string.IsNullOrEmpty(_oportunidad?.ctaiva) ? cliente.ctaiva : _oportunidad?.ctaiva;
                    ctrlCtaIrpf.Cuenta = string.IsNullOrEmpty(_oportunidad?.ctairpf) ? cliente.ctairpf : _oportunidad?.ctairpf;
                }
                ctrlCtaCajaBanco.Cuenta = cuentaCaja;
                ctrlCtaCobro.Cuenta = cuentaCaja;
            }
        }

        /// <summary>
        /// Comprueba que los datos están correctos antes de la lectura en la BBDD
        /// </summary>
        private bool ComprobarDatos(out string error)
        {
            // Checks run in this order and the first failure fills error. Batch mode skips the
            // client and client-account checks because the client is set per record later.
            if (prevcobro == null)
            {
                error = "Error en la previsión";
                return false;
            }
            else if (cliente == null && !bcobrofichexp)
            {
                error = "Debes seleccionar una ficha";
                return false;
            }
            else if (pnlDatosPrevCobro.Cobrar && String.IsNullOrEmpty(ctrlCtaCobro.Cuenta))
            {
                error = "No se puede dejar la cuenta de cobro en blanco";
                return false;
            }
            else if (contexto.configuracion.bverContPGC == 1 && String.IsNullOrEmpty(ctrlCtaCliente.Cuenta) && !bcobrofichexp)
            {
                error = "No se puede dejar la cuenta de cliente en blanco";
                return false;
            }
            else if (!pnlDatosPrevCobro.tieneFormaCobro)
            {
                error = "No se puede dejar la forma de cobro en blanco";
                return false;
            }
            else
            {
                error = null;
                return true;
            }
        }

        /// <summary>
        /// Validates the form, collects lines, accounts, bank data and notes into prevcobro, then
        /// either updates the stored forecast or creates one or more new ones, and prints according
        /// to impresion. It returns false on validation failure, when the user declines the course
        /// warning, or when the data panel refuses to save.
        /// </summary>
        public bool Guardar(WordHelper.TipoImpresionCobro impresion = WordHelper.TipoImpresionCobro.COMPROBAR_AUTO)
        {
            //Comprobar Datos
            if (!ComprobarDatos(out string error))
            {
                MessageBox.Show(error, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            List<lineprevcobros> listaLineasCobro = new List<lineprevcobros>();

            //Cuentas contables
            prevcobro.ctacliente = ctrlCtaCliente.Cuenta;
            prevcobro.ctaingreso = ctrlCtaIngreso.Cuenta;
            prevcobro.ctairpf = ctrlCtaIrpf.Cuenta;
            prevcobro.ctaiva = ctrlCtaIva.Cuenta;
            prevcobro.ctacajban = ctrlCtaCajaBanco.Cuenta;
            prevcobro.ctacobrado = ctrlCtaCobro.Cuenta;
            prevcobro.ctaimpagado = ctrlCtaImpagado.Cuenta;

            int? inumexpalum = null;
            int? iyearexpalum = null;
            int? ilineaexpalum = null;
            int? icodcli = null;

            // Lines come from the Conceptos panel when it has any. An empty list adds a header
            // line only for a forecast that is not invoiced and not periodic, and with no panel
            // list the header line comes straight from the data panel.
            if (pnlConceptos1.ConceptosLinePrev != null)
            {
                if (pnlConceptos1.ConceptosLinePrev.Count > 0)
                {
                    //Lista previsiones
                    listaLineasCobro = pnlConceptos1.ConceptosLinePrev.ToList();
                }
                else if (prevcobro.inumfactura == null && prevcobro.yearfact == null && !esPeriodica ) //Si no tiene servicios, pero es una factura profrma!
                {
                    // The student-course keys are still null here, so the header line gets no
                    // course link at this point.
                    var lineaCabecera = ObtenerLineaDeCabecera(inumexpalum, iyearexpalum, ilineaexpalum, icodcli);
                    listaLineasCobro.Add(lineaCabecera);
                }
            }
            else if (prevcobro.inumfactura == null && prevcobro.yearfact == null && !esPeriodica )//Si no tiene servicios, pero es una factura profrma!
            {
                lineprevcobros lineaCabeceraServicios = new lineprevcobros();
                lineaCabeceraServicios = pnlDatosPrevCobro.ObtenerLineaPrevCobroCabecera();
                listaLineasCobro.Add(lineaCabeceraServicios);
            }

            // In training mode with courses per client, the user must confirm when no line has
            // both course keys (null keys count as missing) and the header is not tied to an
            // expedient.
            if (configuracion.bVerCursosPorClientes && esFormacion && listaLineasCobro.Where(l => l.inumexpalum >= 0 && l.iyearexpalum >= 0).Count() == 0
                && !EsCabeceraRelacionadaExp())
            {
                if (MessageBox.Show("No hay ningún curso vinculado al cobro." +
                    "¿Deseas continuar?", "Confirmación", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return false;
            }

            clientes centro = null;

            // The header total is the sum of the line totals, so an empty list gives 0.
            prevcobro.total = listaLineasCobro.Sum(l => l.total);
            prevcobro.notas = pnlPestañaNotas1.getTextoNotas();
            // En caso de cabeceras de cliente o proforma relacionada con expediente (profesores y clinicas), asignar el inumexprelacionado y iyearrelacionado en cabecera
            if (Expediente != null)
            {
                prevcobro.inumexprelacionado = (int)Expediente.inumexp;
                prevcobro.iyearrelacionado = (int)Expediente.iyear;
            }

            // This local hides the centro field. It is a clientes object that carries the address
            // and bank fields typed in the client tab, used when the receipt is created; its
            // icodcli is -1 when there is no client.
            centro = new clientes();
            centro.icodcli = cliente?.icodcli ?? -1;
            centro.scodpostalcli = txtCodPostal.Text;
            centro.spoblacioncli = txtPoblacion.Text;
            centro.sdomiciliocli = txtDireccion.Text;
            centro.cuentabanco = txtCCC.Text;
            centro.BicSwift = txtBicSwift.Text;
            // Solo se guarda el IBAN si el campo está completo
            if (txtIBAN.CampoMask.MaskFull)
                centro.IBAN = txtIBAN.Text;
            
            
            // Si el cobro proviene de una factura
            if (factura != null && factura is facturas)
            {
                IFactura auxfac = (facturas)factura;
                // Asignarle a la cabecera la oportunidad de la factura. 
                prevcobro.lineaOpor = auxfac.lineaopor;
                prevcobro.icodcliOpor = auxfac.icodcliopor;
                prevcobro.dfechaOpor = auxfac.dfechaopor;
            }

            // Comprobar si se cogen los datos del concepto de las lineas
            string concepto = null;
            // With bCobroDesCon the first line's concept is sent to the data panel as the forecast
            // concept.
            if (configuracion.bCobroDesCon == true && (listaLineasCobro?.Count ?? 0) > 0)
            {
                concepto = listaLineasCobro[0].concepto;
            }

            // Other-data fields are written before the data panel saves its own fields into
            // prevcobro.
            pnlPestañaOtrosDatos.GuardarDatos(prevcobro);                        
            // Payment method and paid flag are captured before GuardarDatos overwrites them, so
            // the events below fire only on a real change. A null paid flag counts as 0.
            string forma = (string)prevcobro.formapago;
            short cobrado = (short)(prevcobro.cobrado ?? 0);
            // The data panel writes its fields into prevcobro and returns the receipt to create
            // through recibo. A false result ends the save with nothing persisted here.
            if (pnlDatosPrevCobro.GuardarDatos(prevcobro, concepto, centro, out recibos recibo))
            {
                // Special odontogram payments use the total as both base and unit price.
                if (cobroEspecialOdontograma) // Fix rapido
                    prevcobro.baseimp = prevcobro.fpreciounitario = prevcobro.total;
                // Diary postings are modified as validated only when the form was built with
                // modificarDiario.
                Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario modificarDiario = this.modificarDiario ?
                    Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.DiarioValidado :
                    Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.NoDiario;

                if (recibo != null)
                {
                    ((IRecibo)recibo).tipologia1 = pnlTipologias1.Tipologia1;
                    ((IRecibo)recibo).tipologia2 = pnlTipologias1.Tipologia2;
                    ((IRecibo)recibo).tipologia3 = pnlTipologias1.Tipologia3;
                }

                // The panel may supply a student-course link. In the student-course constructor a
                // missing link is built from the related keys, which are always set there.
                PrevcobrosExpalumnos prevcobrosExpAlum = pnlDatosPrevCobro.ObtenerPrevcobrosExpalumnos();
                if(CrearCobroPerAlumnoCurso && prevcobrosExpAlum == null)
                {
                    prevcobrosExpAlum = new PrevcobrosExpalumnos();
                    prevcobrosExpAlum.inumexpalum = inumexprelacionado.Value;
                    prevcobrosExpAlum.iyearexpalum = iyearrelacionado.Value;
                    prevcobrosExpAlum.ilineaexpalum = ilinearelacionada.Value;
                }

                //Comprobar que las líneas tienen icodcli si el padre también
                if (prevcobro.icodclirelacionado != null)
                    icodcli = prevcobro.icodclirelacionado;
                else
                {
                    // Without a related client, the header's inumexp (the client code for
                    // client-origin forecasts) becomes the related client of the header and lines.
                    icodcli = prevcobro.inumexp;
                    prevcobro.icodclirelacionado = icodcli;
                }

                if (listaLineasCobro.Count > 0)
                {
                    // Each line takes the header's inumexp and related client. With a
                    // student-course link, each line also becomes client-origin with no year and
                    // gets the course keys. The student's client from expalumnos then replaces
                    // icodcli, which carries over to later lines and to periodic header lines.
                    foreach (lineprevcobros lb in listaLineasCobro)
                    {
                        lb.inumexp = prevcobro.inumexp;
                        if (icodcli.HasValue)
                            lb.icodclirelacionado = icodcli;

                        // Por módulo // Necesarios para poder meter por módulo //
                        if(prevcobrosExpAlum != null)
                        {
                            lb.iyear = null;
                            lb.origen = "cli";

                            inumexpalum = prevcobrosExpAlum.inumexpalum;
                            iyearexpalum = prevcobrosExpAlum.iyearexpalum;
                            ilineaexpalum = prevcobrosExpAlum.ilineaexpalum;

                            lb.inumexpalum = inumexpalum;
                            lb.iyearexpalum = iyearexpalum;
                            lb.ilineaexpalum = ilineaexpalum;

                            // Buscar la ficha icodcrelacionado de la tupla relacioanda con ilineaexp y asignarla a todas las línea
                            var expalumnos = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpalumnos(instancia, numEmpresa, 
                                inumexpalum.Value, iyearexpalum.Value, ilineaexpalum.Value);
                            if(expalumnos != null)
                            {
                                icodcli = ((IExclipro)expalumnos).icodcli;
                                lb.icodclirelacionado = icodcli;
                            }
                        }
                    }
                    // The base is the sum of line bases unless it is a special odontogram charge,
                    // an invoice payment, or a header flagged factura 1 or 2.
                    if (!cobroEspecialOdontograma && factura == null && prevcobro.factura != 1 && prevcobro.factura != 2)
                        prevcobro.baseimp = listaLineasCobro.Sum(l => l.baseimp);
                    
                }
                else
                {
                    //Por módulo //Necesario para poder meter por módulo //
                    if (prevcobrosExpAlum != null)
                    {
                        inumexpalum = prevcobrosExpAlum.inumexpalum;
                        iyearexpalum = prevcobrosExpAlum.iyearexpalum;
                        ilineaexpalum = prevcobrosExpAlum.ilineaexpalum;
                    }
                    // With no lines, an invoiced forecast takes its base from the invoice through
                    // obtenerBasimpPrevisionFacturada.
                    if (!cobroEspecialOdontograma && factura != null && (prevcobro.factura == 1 || prevcobro.factura == 2) && prevcobro.inumfactura != null)
                        prevcobro.baseimp = ServicioCobros.obtenerBasimpPrevisionFacturada(prevcobro, factura);
                }

                // The update order is: delete removed lines, update the header against the old
                // copy, rewrite the lines, refresh the invoice's payment method, then sync the
                // course link. inumexp.Value requires a header key at this point.
                if (Tipo == ETipo.Edicion)
                {
                    foreach (lineprevcobros pv in pnlConceptos1.ConceptosBorradosLineaPrev)
                        ServicioCobros.eliminarLineaPrevisionCobro(instancia, numEmpresa, pv.id);
                    ServicioCobros.actualizarPrevisionCobro(instancia, numEmpresa, prevcobro, prevcobro_old, recibo, modificarDiario, true, false, true);
                    ServicioCobros.actualizarLinePrevCobros(instancia, numEmpresa, listaLineasCobro, prevcobro.id, prevcobro.inumexp.Value, configuracion);
                    // Invoiced forecasts reload their proforma when tipoprof is set, otherwise
                    // their invoice by series, before its payment method is recalculated.
                    if (prevcobro.inumfactura != null && prevcobro.yearfact != null && prevcobro.subusufact != null)
                    {
                        // Actualizar factura
                        if(prevcobro.tipoprof != null)
                            factura = ServicioFacturacion.obtenerProforma(instancia, numEmpresa, prevcobro.yearfact.Value, prevcobro.inumfactura.Value, prevcobro.subusufact.Value, prevcobro.tipoprof.Value);
                        else
                            factura = ServicioFacturacion.obtenerFactura(instancia, numEmpresa, prevcobro.yearfact.Value, prevcobro.inumfactura.Value, prevcobro.subusufact.Value, prevcobro.serie, true);
                        ServicioCobros.actualizarFormaCobro(instancia, numEmpresa, factura, true);
                    }
                    // Por módulo // Necesario para poder meter por módulo //
                    if (prevcobrosExpAlum != null)
                    {
                        prevcobrosExpAlum.idprevcobros = prevcobro.id;
                        if (prevcobrosExpAlum.id > 0)
                            ServicioPrevcobrosExpalumnos.actualizarPrevcobrosexpalumnos(instancia, numEmpresa, prevcobrosExpAlum);
                        else
                            ServicioPrevcobrosExpalumnos.crearPrevcobrosexpalumnos(instancia, numEmpresa, prevcobrosExpAlum);
                    }
                    else
                        ServicioPrevcobrosExpalumnos.eliminarPrevcobrosexpalumnosIdPrevcobros(instancia, numEmpresa, prevcobro.id);

                    if (forma != (string)prevcobro.formapago)
                        FormaCobroCambiada?.Invoke(this, prevcobro);
                    if (cobrado != prevcobro.cobrado)
                        CobroCambiado?.Invoke(this, prevcobro);
                }
                else
                {
                    // Creates one forecast per pair in pnlDatosPrevCobro.Fechas: Item1 is the
                    // entry date and Item2 the due date. Each iteration overwrites prevcobro's
                    // dates, concept, receipt and id, so after the loop the object holds the last
                    // instalment.
                    if (esPeriodica)
                    {
                        int i = 1; // Contador de plazos para modalidad de cobro
                        // The base concept is truncated once before the loop, so each month name
                        // replaces the previous one instead of piling up. For example, "Cuota" in
                        // March becomes "Cuota" followed by the name of month 3.
                        string concepTrun = Cadenas.truncar(prevcobro.concepto, 85); // 85 es el nº de caracteres que se sacar por pantalla en los listado
                        foreach (Tuple<DateTime, DateTime> item in pnlDatosPrevCobro.Fechas)
                        {
                            prevcobro.fechaingreso = item.Item1;
                            prevcobro.fecha = item.Item2;
                            if (configuracion.IncluirMesEnDescripcionCobro && prevcobro.fechaingreso != null) prevcobro.concepto = concepTrun + " " + Fechas.GetNombreMes(prevcobro.fechaingreso.Value.Month);

                            // Si son periodicos provenientes de modalidad de cobro, se pone el Nº de plazo
                            if(NumPlazosModalidadExp > 0)
                                prevcobro.concepto = prevcobro.concepto + " Plazo " + i.ToString();

                            // Each periodic header gets its own receipt number, built from the
                            // entry date and the client's codigo or, when that is null, its code
                            // as text, plus matching dates and concept.
                            if (pnlDatosPrevCobro.EsFormaCobroRecibo() == true)
                            {
                                // Cabecera periodica - creamos un recibo para CADA CABECERA
                                ((IRecibo)recibo).nrecibo = ServicioRecibos.obtenerNumReciboNoEnlazadoAFactura(instancia, numEmpresa, item.Item1, cliente.codigo ?? cliente.icodcli.ToString());
                                recibo.flibramiento = prevcobro.fechaingreso;
                                recibo.fvencimiento = prevcobro.fecha;
                                ((IRecibo)recibo).concepto = prevcobro.concepto;
                            }
                            i++;
                            // Lines are cloned and dated for this instalment. The proforma flag is
                            // true only for an invoice payment from a proforma, and the new id
                            // overwrites prevcobro.id.
                            prevcobro.id = ServicioCobros.crearPrevisionCobro(instancia, numEmpresa, prevcobro, ObtenerListaLineasPeriodica(listaLineasCobro,prevcobro.fecha, prevcobro.fechaingreso.Value, inumexpalum, iyearexpalum, ilineaexpalum, icodcli), (this.Tipo == ETipo.AltaEnFactura && factura is proforma) ? true : false, recibo, false, configuracion.bVerComisiones, true);

                            // Crear nuevo recibo para siguiente ciclo
                            if (pnlDatosPrevCobro.EsFormaCobroRecibo() == true)
                            {
                                recibo = new recibos();
                                pnlDatosPrevCobro.RellenarCamposRecibo(recibo, centro);
                                recibo.remesar = configuracion.bremesar;
                            }

                            // Por módulo // Necesario para poder meter por módulo y que vinculen los expalumnos correctamente, forzar a crear el prevcobrosexpalumnos en cada periodica //
                            if (prevcobrosExpAlum != null)
                            {
                                prevcobrosExpAlum.idprevcobros = prevcobro.id;
                                ServicioPrevcobrosExpalumnos.crearPrevcobrosexpalumnos(instancia, numEmpresa, prevcobrosExpAlum);
                            }


                            // Pasamos al siguiente número de cobro si es que existe
                            if (prevcobro.inumcobro != null && prevcobro.inumcobro > 0 && !configuracion.basignarnumcobrado)
                                prevcobro.inumcobro = prevcobro.inumcobro + 1;
                        }
                    }
                    else
                    {
                        // A single new forecast is created with the collected lines and the
                        // receipt, if any.
                        prevcobro.id = ServicioCobros.crearPrevisionCobro(instancia, numEmpresa, prevcobro, listaLineasCobro, (this.Tipo == ETipo.AltaEnFactura && factura is proforma) ? true : false, recibo, false, configuracion.bVerComisiones, true);

                        // Por módulo // Necesario para poder meter por módulo y que vinculen los expalumnos correctamente, forzar a crear el prevcobrosexpalumnos //
                        if (prevcobrosExpAlum != null)
                        {
                            prevcobrosExpAlum.idprevcobros = prevcobro.id;
                            ServicioPrevcobrosExpalumnos.crearPrevcobrosexpalumnos(instancia, numEmpresa, prevcobrosExpAlum);
                        }
                    }

                    if (cobrado != prevcobro.cobrado)
                        CobroCambiado?.Invoke(this, prevcobro);
                    if (forma != prevcobro.formapago)
                        FormaCobroCambiada?.Invoke(this, prevcobro);
                }

                //Comprobaciones finales
                Comun.PlantillasWord.Auxiliar.WordHelper.ImprimirCobro(instancia, numEmpresa, configuracion, operador, impresion, prevcobro_old, prevcobro);
                return true;
            }
            return false;
        }

        /// <summary>
        /// True only when both related expedient keys are set on the header.
        /// </summary>
        private bool EsCabeceraRelacionadaExp()
        {
            return prevcobro.inumexprelacionado != null && prevcobro.iyearrelacionado != null ? true : false;
        }

        /// <summary>
        /// Builds the lines for one periodic instalment. With no lines it returns a single header
        /// line dated on the entry date, so the forecast still carries its concept. Otherwise it
        /// returns clones dated on the entry date, with the month name appended when configured.
        /// Cloning keeps the base list unchanged for the next instalment.
        /// </summary>
        private List<lineprevcobros> ObtenerListaLineasPeriodica(List<lineprevcobros> lineas, DateTime fechavtoprev, DateTime fechaaltaprev, int? inumexpRel, int? iyearRel, int? lineaRel, int? icodRel)
        {
            if (lineas == null || lineas.Count == 0) // Si no tiene lineas, devolvemos una linea vacia para no perder la cabecera del cobro (concepto en datos genereales ...)
            {
                List<lineprevcobros> listaTemp = new List<lineprevcobros>();
                var lineaDeCabecera = ObtenerLineaDeCabecera(inumexpRel,iyearRel,lineaRel,icodRel);
                lineaDeCabecera.fecha = fechaaltaprev;
                listaTemp.Add(lineaDeCabecera);
                return listaTemp;
            }
                
            List<lineprevcobros> listaPeridica = new List<lineprevcobros>();
            foreach (var l in lineas)
            {
                lineprevcobros linea = (lineprevcobros)l.Clone();
                if (configuracion.IncluirMesEnDescripcionCobro) linea.concepto = linea.concepto + " " + Fechas.GetNombreMes(fechaaltaprev.Month);
                linea.fecha = fechaaltaprev;             
                listaPeridica.Add(linea);
            }

            return listaPeridica;
        }

        /// <summary>
        /// Starts from the data panel's header line. Periodic charges copy the header concept, and
        /// special odontogram charges key the line to the client as client-origin with the current
        /// year as invoice year. The course keys are set only outside a batch by client and when
        /// all three are given; otherwise only the related client is set.
        /// </summary>
        private lineprevcobros ObtenerLineaDeCabecera(int? inumexpRel, int? iyearRel, int? lineaRel, int? icodRel)
        {
            var lineaCabecera = new lineprevcobros();
            lineaCabecera = pnlDatosPrevCobro.ObtenerLineaPrevCobroCabecera();
            if (esPeriodica)
                lineaCabecera.concepto = prevcobro.concepto;

            if (cobroEspecialOdontograma)
            {
                lineaCabecera.ctaingreso = cliente.ctaventas;
                lineaCabecera.yearfact = DateTime.Now.Year;
                lineaCabecera.inumexp = cliente.icodcli;
                lineaCabecera.iyear = 0;
                lineaCabecera.origen = "cli";
            }
            // Cuando no es edición sino que la cabecera está relacionada con algún expediente //
            if(!EsCobroEnBloqueDeFichasCli && inumexpRel != null && iyearRel != null && lineaRel != null)
            {
                lineaCabecera.inumexpalum = inumexpRel;
                lineaCabecera.iyearexpalum = iyearRel;
                lineaCabecera.ilineaexpalum = lineaRel;
                lineaCabecera.icodclirelacionado = icodRel;
            }
            else
            {
                if (icodRel != null)
                    lineaCabecera.icodclirelacionado = icodRel;
            }

            return lineaCabecera;
        }
        #region Gestor Pantalla

        /// <summary>
        /// Evento donde asignamos la barra de botones de modo que aparezca arriba o abajo
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Moves the buttons to a top bar when configured. The data panel's expedient and
            // student events are wired here rather than in the constructor, so they only reach the
            // concepts panel after the form loads.
            if (Comun.AppContext.AppContext.BotoneraArriba)
            {
                AuxMNStyle.CrearBotoneraSuperior(pnlContenido, new Control[] { btnAceptar, btnCancelar, btnImprimir }, pnlBotonesSup, true, this, pnlBotones);
                btnConfiguracion.Margin = new Padding(btnConfiguracion.Margin.Left, 3, btnConfiguracion.Margin.Right, btnConfiguracion.Margin.Bottom);
            }

            ConfigurarEventos();
        }

        /// <summary>
        /// Cancel does not run Guardar, but it still persists tipologías for an edited forecast and
        /// notes for a remitted one before closing.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            if (pnlTipologias1.Visible && Tipo == ETipo.Edicion)
                GuardarTipologia();
            if (EsEditarReciboRem)
                GuardarNotas();
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Saves the tipologías of the edited forecast's receipt, or of its remittance line when no
        /// receipt exists. Each tipología is written only when enabled in the configuration, with
        /// an empty value stored as an empty string. The record is then updated through the
        /// remittance or receipt service.
        /// </summary>
        private void GuardarTipologia()
        {
            if (ServicioFacturacion.EsFormaCobroRecibo(prevcobro.formapago))
            {
                IRecibo recibo = ServicioRecibos.buscarReciboDePrevision(instancia, numEmpresa, prevcobro);
                bool remesado = false;
                if (recibo == null)
                {
                    recibo = ServicioRemesas.buscarLineremeDePrevcobro(instancia, numEmpresa, prevcobro.id);
                    if (recibo != null)
                        remesado = true;
                }
                if (recibo != null)
                {
                    // Tipología de Recibo se inserta especificamente al remesar
                    if (contexto.configuracion.bvertipologiarecibo == 1 && remesado)
                    {
                        ((linereme)recibo).tipologiarecibo = !String.IsNullOrEmpty(pnlTipologias1.TipologiaRecibo) ? pnlTipologias1.TipologiaRecibo : "";
                    }
                    if (contexto.configuracion.bvertipologia1Recibo == 1)
                    {
                        recibo.tipologia1 = !String.IsNullOrEmpty(pnlTipologias1.Tipologia1) ? pnlTipologias1.Tipologia1 : "";
                    }
                    if (contexto.configuracion.bvertipologia2Recibo == 1)
                    {
                        recibo.tipologia2 = !String.IsNullOrEmpty(pnlTipologias1.Tipologia2) ? pnlTipologias1.Tipologia2 : "";
                    }
                    if (contexto.configuracion.bvertipologia3Recibo == 1)
                    {
                        recibo.tipologia3 = !String.IsNullOrEmpty(pnlTipologias1.Tipologia3) ? pnlTipologias1.Tipologia3 : "";
                    }
                    if (remesado)
                    {
                        ServicioRemesas.actualizarLineremePrevCobro(instancia, numEmpresa, (linereme)recibo, prevcobro.id);
                    }
                    else
                    {
                        ServicioRecibos.actualizarReciboDePrevision(instancia, numEmpresa, (recibos)recibo, prevcobro, true);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the notes only when their text differs from the loaded forecast's notes.
        /// </summary>
        private void GuardarNotas()
        {
            if (prevcobro != null)
            {
                string nuevasNotas = pnlPestañaNotas1.getTextoNotas();
                if (prevcobro.notas != nuevasNotas)
                    ServicioCobros.actualizarNotasPrevisionCobro(instancia, numEmpresa, prevcobro.id, nuevasNotas);
            }
        }

        /// <summary>
        /// Batch mode reports how many forecasts were created and closes only when at least one
        /// was. Validation failures return 0 and keep the dialog open; normal mode closes when
        /// Guardar succeeds.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            bool salir = false;
            if(bcobrofichexp)
            {
                int N_Cobrospor1fichaSel = AltaCobroFicheroExpDesarrollo();
                if (N_Cobrospor1fichaSel > 0)
                {
                    MessageBox.Show("Se han creado " + N_Cobrospor1fichaSel + " previsiones de cobro.",
                        "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    salir = true;
                }
                    
            }
            else if (Guardar())
                salir = true;

            //Guardado OK!
            if (salir)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void ConfigurarEventos()
        {
            pnlDatosPrevCobro.ExpedienteCambiado += ExpedienteCambiado;
            pnlDatosPrevCobro.AlumnoCambiado += AlumnoCambiado;
        }

        /// <summary>
        /// Forwards the chosen course line so the concepts panel can reload for it.
        /// </summary>
        private void ExpedienteCambiado(object sender, int inumexp, int iyear, int ilinea)
        {
            pnlConceptos1.ExpedienteCambiado(inumexp, iyear, ilinea);
        }

        /// <summary>
        /// A negative student code falls back to the original client when one is known.
        /// </summary>
        private void AlumnoCambiado(object sender, int icodclialum)
        {
            if (icodclialum < 0 && tipocliente != null)
                pnlConceptos1.AlumnoCambiado(tipocliente.icodcli);
            else
                pnlConceptos1.AlumnoCambiado(icodclialum);
        }

        /// <summary>
        /// Replaces the BIC/SWIFT only when the user confirms a selection.
        /// </summary>
        private void btnBicSwift_Click(object sender, EventArgs e)
        {
           using (frmSelBicSwift selDatos = new frmSelBicSwift(instancia))
            {
                if (selDatos.ShowDialog() == DialogResult.OK)
                    txtBicSwift.Text = selDatos.BicSwift;
            }
        }

        /// <summary>
        /// Replaces the charged client and centre, then reloads the client tab and the account
        /// controls for the new client, even when accounting is disabled.
        /// </summary>
        private void cliente_Change(object sender, clientes cliente, centrospredef centro)
        {
            this.cliente = cliente;
            this.centro = centro;
            CargarDatosPestanhaCliente();
            CargarDatosPestanhaContable();
        }

        /// <summary>
        /// Shows the client tab for receipt payment methods outside batch mode. It then fits the
        /// data container to the lowest visible panel and grows or shrinks the form by the same
        /// delta. For example, visible bottoms 120 and 180 with a 242 container give 180 and shrink
        /// the form by 62.
        /// </summary>
        private void comboFormaCobro_Change(object sender, string formacobro)
        {
            bool mostrar = !bcobrofichexp  && ServicioFacturacion.EsFormaCobroRecibo(formacobro);
            MostrarOcultarTabCliente(mostrar);

            var panelesVisibles = pnlDatosPrevCobro.Controls.OfType<Panel>().Where(x => x.Visible)?.ToList(); // Este cálculo se hace para que se pueda controlar el tamaño 
            var alturaPantalla = pnlDatos.Height;                                                             // en función de los paneles que haya visibles o he destruido
            if (panelesVisibles?.Count > 0)
            {
                pnlDatos.Height = panelesVisibles.Max(x => x.Location.Y + x.Height);
                Height = Height + (pnlDatos.Height - alturaPantalla);
            }
        }

        /// <summary>
        /// The data panel pushes the IVA, IRPF and income accounts of the chosen service into the
        /// Contable controls.
        /// </summary>
        private void CuentasContables_Change(object sender, string ctaiva, string ctairpf, string ctaservicio)
        {
            ctrlCtaIva.Cuenta = ctaiva;
            ctrlCtaIrpf.Cuenta = ctairpf;
            ctrlCtaIngreso.Cuenta = ctaservicio;
        }
        #endregion
        #region Cambiar Cuenta Cobro
        /// <summary>
        /// Keeps the data panel's collection account in step with the Contable control; the handler
        /// below covers the other direction.
        /// </summary>
        private void ctrlCtaCobro_CuentaModificada(object sender, EventArgs e)
        {
            pnlDatosPrevCobro.EstablecerCuentaCobro(ctrlCtaCobro.Cuenta, false);
        }

        private void PnlDatosPrevCobro_CuentaCobroCambiadaHandler(object sender, string cuenta)
        {
            ctrlCtaCobro.Cuenta = cuenta;            
        } 
        #endregion

        /// <summary>
        /// Only a complete CCC is converted; the IBAN and BIC are then computed from it.
        /// </summary>
        private void txtCCC_Leave(object sender, EventArgs e)
        {
            if (txtCCC.CampoMask.MaskFull)
            {
                string ccc = txtCCC.Text;
                txtIBAN.Text = Modelo.Conversores.Contabilidad.calcularIban(ccc);
                txtBicSwift.Text = Modelo.Conversores.Contabilidad.calcularSwift(instancia, ccc);
            }
        }

        /// <summary>
        /// A valid Spanish IBAN fills the CCC with everything after its first four characters
        /// (country and check digits). A 24-character IBAN therefore gives a 20-digit CCC, and the
        /// BIC is looked up from that CCC.
        /// </summary>
        private void txtIBAN_Leave(object sender, EventArgs e)
        {
            //Comprobamos si el país es español
            if (txtIBAN.CampoMask.MaskFull && comboIBAN.SelectedItem.ToString() == "ES")
            {
                string iban = txtIBAN.Text;
                //Comprobamos si el iban es correcto
                Modelo.Conversores.Contabilidad.EstadoIBAN resultado = Modelo.Conversores.Contabilidad.ValidarIBAN(iban);
                if (Modelo.Conversores.Contabilidad.EstadoIBAN.IBANCorrecto == resultado)
                {
                    //Copiamos la cuenta del iban
                    txtCCC.Text = iban.Substring(4, (iban.Length - 4));
                    //Buscamos el bicswift
                    txtBicSwift.Text = Modelo.Conversores.Contabilidad.calcularSwift(instancia, txtCCC.Text);
                }
            }
        }

        /// <summary>
        /// Opens the settings menu below the gear picture, expanding to the left.
        /// </summary>
        private void btnConfiguracion_Click(object sender, EventArgs e)
        {
            mnuConfiguracion.Show(btnConfiguracion, new Point(0, btnConfiguracion.Height), ToolStripDropDownDirection.Left);
        }

        /// <summary>
        /// Reapplies tab visibility without the initial setup when the tab manager asks for a
        /// reload.
        /// </summary>
        private void RecargarPestañas(object sender, EventArgs args)
        {
            gestorPestañas.AplicarVisualizacion(false);
        }

        private void mnuConfigPestanas_Click(object sender, EventArgs e)
        {
            gestorPestañas.AbrirConfiguracionVisibilidad();
        }
        /// <summary>
        /// Printing always saves first. After confirmation Guardar runs with ticket or template
        /// output; on failure the dialog stays open with DialogResult None, and on success it
        /// closes with OK.
        /// </summary>
        private void Imprimir(bool esTicket)
        {
            if (MessageBox.Show("Se va a crear el cobro. ¿Desea continuar?", "Imprimir cobro", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                return;

            if (!Guardar(esTicket ? WordHelper.TipoImpresionCobro.TICKET : WordHelper.TipoImpresionCobro.PLANTILLA))
            {
                MessageBox.Show("Se ha producido un error al crear el cobro", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.None;
            }
            else
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            Imprimir(false);
        }
        private void btnTicket_Click(object sender, EventArgs e)
        {
            Imprimir(true);
        }

        /// <summary>
        /// Resets the IBAN text and masks to the selected country when it differs from the stored
        /// receipt's country ("ES" when there is none). It also resets when there is no stored
        /// receipt and the IBAN holds fewer than two characters. For example, a stored "PT" IBAN
        /// with "PT" selected keeps its text.
        /// </summary>
        private void comboIBAN_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Comprobamos si existe iban
            string paisAux = "ES";
            if (!string.IsNullOrWhiteSpace(recibo_old?.IBAN))
            {
                paisAux = recibo_old.IBAN.Substring(0, 2);
            }
            if (comboIBAN.SelectedItem.ToString() != paisAux || (recibo_old == null && txtIBAN.Text.Length < 2))
            {
                //Inicializamos las mascaras y cabecera de campos
                string paisIBAN = comboIBAN.SelectedItem.ToString();
                var cuentaInter = new CuentasInternacionales(paisIBAN);
                //Rellenamos los campos
                txtIBAN.CampoMask.Text = cuentaInter.Texto;
                txtIBAN.CampoMask.Mask = cuentaInter.Mascara;
                txtIBAN.CampoMask.ReadOnly = cuentaInter.ReadOnly;
                txtCCC.CampoMask.Mask = cuentaInter.MascaraCuenta;
                txtCCC.CampoMask.ReadOnly = cuentaInter.ReadOnly;
            }
        }

        /// <summary>
        /// For non-Spanish IBANs the CCC is the IBAN text after its first four characters, when
        /// there are more than four. It runs on the wrapper's Leave as well as the inner field's
        /// Leave wired in auxConstructor.
        /// </summary>
        private void txtIBAN_Leave_1(object sender, EventArgs e)
        {
            //Iniciamos las mascaras
            string paisIBAN = comboIBAN.SelectedItem.ToString();
            var cuentaInter = new CuentasInternacionales(paisIBAN);
            //Comprobamos si el pais del IBAN no es español
            if (comboIBAN.SelectedItem.ToString() != "ES")
            {
                //Obtenemos el campo
                int longitud = txtIBAN.CampoMask.Text.Length;
                if (longitud > 4)
                    txtCCC.CampoMask.Text = txtIBAN.CampoMask.Text.Substring(4, (longitud - 4));
            }
        }

        /// <summary>
        /// Creates forecasts for every selected record from the shared data entered once in the
        /// dialog and returns how many were created. Each periodic instalment counts, so 3 records
        /// with 4 instalments give 12. Validation failures return 0 before anything is saved.
        /// </summary>
        private int AltaCobroFicheroExpDesarrollo()
        {
            //Comprueba que los datos estén bien inicializados
            string error;
            if (!ComprobarDatos(out error))
            {
                MessageBox.Show(error, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning); 
                return 0;
            }
            // Comprobar los datos generales del cobro
            if (!pnlDatosPrevCobro.ComprobarDatosGeneralesVentana(out error))
            {
                MessageBox.Show(error, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning); 
                return 0;
            }
            int ncobros = 0;
            bool esGuardadoDatosGenerales = true;
            foreach (var item in listaFicherosSele)
            {
                // prevcobro is reused for every record; resetting the id makes each save create a
                // new forecast.
                prevcobro.id = -1;

                int inumexpaux = item.inumexp;
                int iyearaux = item.iyear;
                int icodcliaux = item.icodcli;
                int iexpalumaux = item.linea;

                int icodcliFinal = icodcliaux;

                // With bmarcarfactacli, students and patients are charged to the client they are
                // billed to; a result of -1 means none, so the record's own client is kept.
                if (contexto.configuracion.bmarcarfactacli &&
                    (versionPrograma == version.CRMformacion || versionPrograma == version.CRMformacion) && tipofic == tipoCliente.Alumno)
                {
                    icodcliFinal = ServicioClientes.ObtenerIcodcliFacturarAlumnos(instancia, numEmpresa, icodcliaux);
                }
                else if (contexto.configuracion.bmarcarfactacli && versionPrograma == version.CRMclinicas && tipofic == tipoCliente.Paciente)
                {
                     icodcliFinal = ServicioClientes.ObtenerIcodcliFacturarPacientes(instancia, numEmpresa, icodcliaux);
                }
                if (icodcliFinal == -1) icodcliFinal = icodcliaux;
                string nombrecli = "";
                string ctaCliente = "";
                string ctaCajaBanco = "";
                string ctaVentas = "";
                string ctaIVA = "";
                string ctaIRPF = "";
                int? centroCli = null;
                decimal DtoDefecto = 0;

                // Ponemos los datos del cliente
                var clien = ServicioClientes.buscarCliente(instancia, numEmpresa, icodcliFinal, true);

                if (clien != null)
                {
                    // cliente is replaced on every record, so after the loop it holds the last
                    // record's client.
                    cliente = clien;
                    datosfiscales datfis = ServicioFacturacion.ObtenerDatosFiscalesFactura(clien, clien.snombrecli, clien.snifcli);
                    nombrecli = datfis.nombrefactura;
                    ctaVentas = clien.ctaventas;
                    ctaIVA = clien.ctaiva;
                    ctaIRPF = clien.ctairpf;

                    // Without a client account the padded 430 account is built by
                    // construirCuentaContable.
                    if (!string.IsNullOrEmpty(clien.cuencont))
                        ctaCliente = clien.cuencont;
                    else // Cliente habitual
                        ctaCliente = ServicioFacturacion.construirCuentaContable(configuracion, "430");

                    ctaCajaBanco = clien.ctacobrocli;

                    // The client's default discount is used later when the data panel has the
                    // default-discount mode on.
                    if (clien.DctoDefectoCobro != null)
                        DtoDefecto = clien.DctoDefectoCobro ?? 0;

                    if (contexto.configuracion.bvercentros == 1 && clien.idcentros.HasValue)
                        centroCli = clien.idcentros;
                }
                // PASOS PREVIOS A LA CARGA DE DATOS PARA CREAR EL COBRO:

                prevcobro.nombrecli = nombrecli;
                prevcobro.origen = "cli";
                prevcobro.inumexp = icodcliFinal;
                prevcobro.iyear = 0;
                prevcobro.notas = pnlPestañaNotas1.getTextoNotas();
                prevcobro.impagado = 0;
                prevcobro.tipoimpago = "";
                prevcobro.fechaimpagado = null;
                prevcobro.ctaimpagado = "";
                prevcobro.importeimpagado = 0;
                prevcobro.tipoimpago = "";
                // Por módulo // Necesarios para poder meter por módulo  //
                if (!EsCobroEnBloqueDeFichasCli)
                {
                    prevcobro.inumexprelacionado = inumexpaux;
                    prevcobro.iyearrelacionado = iyearaux;
                }

                // Account precedence for each account: the client's own value, then configuration
                // (contfact for cash/bank, derechos for income, iva for IVA), then a padded
                // default for the client (430) and income (705). The collected account copies the
                // cash/bank account.
                cueconta cuentas = ServicioFacturacion.obtenerConfiguracionCuentasContables(instancia, numEmpresa, ejercicio);

                if (!string.IsNullOrEmpty(ctaCliente))
                    prevcobro.ctacliente = ctaCliente;
                else
                    prevcobro.ctacliente = ServicioFacturacion.construirCuentaContable(contexto.configuracion, "430");
                if (!string.IsNullOrEmpty(ctaCajaBanco))
                    prevcobro.ctacajban = ctaCajaBanco;
                else
                    prevcobro.ctacajban = cuentas.contfact;
                prevcobro.ctacobrado = prevcobro.ctacajban;
                if (!string.IsNullOrEmpty(ctaVentas))
                    prevcobro.ctaingreso = ctaVentas;
                else
                {
                    if (!string.IsNullOrEmpty(cuentas.derechos))
                        prevcobro.ctaingreso = cuentas.derechos;
                    else
                        prevcobro.ctaingreso = ServicioFacturacion.construirCuentaContable(contexto.configuracion, "705");
                }
                if (!string.IsNullOrEmpty(ctaIVA))
                    prevcobro.ctaiva = ctaIVA;
                else
                    prevcobro.ctaiva = cuentas.iva;
                if (!string.IsNullOrEmpty(ctaIRPF))
                    prevcobro.ctairpf = ctaIRPF;
                else
                    prevcobro.ctairpf = null; // Convención para no subir fichas con IRPFs de prueba

                recibos recibo;
                // Damos de alta el documento del cobro principal (Cabecera)
                if (pnlDatosPrevCobro.GuardarDatosCobrosExp(prevcobro, clien, esGuardadoDatosGenerales, out recibo))
                {
                    esGuardadoDatosGenerales = false;

                    // Calculamos la base imponible, el IVA y el IRPF a partir del total
                    decimal porIva = 0; decimal porRecequ = 0;decimal porIrpf = 0;
                    decimal iva = 0; decimal irpf = 0; decimal baseimp = 0;
                    if(!string.IsNullOrEmpty(prevcobro.ctaiva))
                    {
                        var tipoIva = ServicioFacturacion.obtenerTipoIva(instancia, numEmpresa, ejercicio, prevcobro.ctaiva);
                        if(tipoIva != null) 
                        {
                            var aux = tipoIva.Field<double?>("iva");
                            porIva = Convert.ToDecimal(aux ?? 0);
                            var usarRecargo = tipoIva.Field<bool?>("recargo");
                            if (usarRecargo == true)
                            {
                                aux = tipoIva.Field<double?>("recequ");
                                porRecequ = Convert.ToDecimal(aux ?? 0); // Recargo equivalencia
                            }  
                        }
                    }
                    if (contexto.configuracion.bverfactirpf == 1 && !string.IsNullOrEmpty(prevcobro.ctairpf))
                    {
                        var tipoIrpf = ServicioFacturacion.obtenerTipoIrpf(instancia, numEmpresa, ejercicio, prevcobro.ctairpf);
                        if(tipoIrpf != null)
                        {
                            var aux = tipoIrpf.Field<double?>("irpf");
                            porIrpf = Convert.ToDecimal(aux ?? 0);
                        }
                    }
                    // The base is derived back from the total, IVA and IRPF are rounded from it,
                    // and the base is then adjusted so the amounts add up to the total. For
                    // example, a base of 100 with 21% IVA and 15% IRPF gives iva 21.00 and irpf
                    // 15.00.
                    baseimp = ServicioCobros.ObtenerBaseImpPorTotales(prevcobro.total ?? 0, porIva + porRecequ, porIrpf);
                    iva = Modelo.Conversores.Contabilidad.redondearEuros(baseimp * ((porIva + porRecequ) / 100));
                    irpf = Modelo.Conversores.Contabilidad.redondearEuros(baseimp * (porIrpf / 100));

                    prevcobro.poriva = porIva;
                    prevcobro.porrecargo = porRecequ;
                    prevcobro.porirpf = porIrpf;
                    prevcobro.iva = iva;
                    prevcobro.irpf = irpf;
                    prevcobro.baseimp = ServicioFacturacion.AjustarBaseImpPorTotales(prevcobro.total ?? 0, iva, irpf);

                    // The header is stored as a single unit priced at the base.
                    prevcobro.fpreciounitario = prevcobro.baseimp;
                    prevcobro.unidades = 1;

                    int icodcli = -1;
                        
                    // Students always keep the record's own client as related, plus the expedient
                    // link outside a batch by client. Patients get it only when billing was
                    // redirected to another client.
                    if ((versionPrograma == version.CRMformacion || versionPrograma == version.CRMformacion) && tipofic == tipoCliente.Alumno)
                    {
                        if(!EsCobroEnBloqueDeFichasCli)
                        {
                            prevcobro.inumexprelacionado = inumexpaux;
                            prevcobro.iyearrelacionado = iyearaux;
                        }
                        
                        icodcli = icodcliaux;
                        prevcobro.icodclirelacionado = icodcli;
                    }
                    else if (versionPrograma == version.CRMclinicas && tipofic == tipoCliente.Paciente && (!(icodcliaux == icodcliFinal)))
                    {
                        icodcli = icodcliaux;
                        prevcobro.icodclirelacionado = icodcli;
                    }

                    // With centres enabled, a student's or patient's own centre overrides the one
                    // found on the billed client.
                    if (contexto.configuracion.bvercentros == 1)
                    {
                        //Para que rellene el idcentros del cliente cuando se trata de alumno y paciente
                        if ((versionPrograma == version.CRMformacion || versionPrograma == version.CRMformacion || versionPrograma == version.CRMclinicas) && icodcli > 0)
                            centroCli = ServicioClientes.ObtenerIdCentroDeCliente(instancia, numEmpresa, icodcli);

                        if (centroCli != null && centroCli > 0)
                            prevcobro.idcentros = centroCli;
                    }

                    // Abrimos pestaña de otros datos del cobro
                    pnlPestañaOtrosDatos.GuardarDatos(prevcobro);

                    // Line selection follows the same rules as Guardar, but the header line
                    // carries this record's expedient, year, course line and client.
                    List<lineprevcobros> profmerientes = new List<lineprevcobros>();
                    if (pnlConceptos1.ConceptosLinePrev != null)
                    {
                        if (pnlConceptos1.ConceptosLinePrev.Count > 0)
                            //Lista previsiones
                            profmerientes = pnlConceptos1.ConceptosLinePrev.ToList();
                        else if (prevcobro.inumfactura == null && prevcobro.yearfact == null && !esPeriodica) //Si no tiene servicios, pero es una factura profrma!
                        {
                            var lineaCabeceraServicios = ObtenerLineaDeCabecera(inumexpaux, iyearaux, iexpalumaux, icodcliaux);
                            profmerientes.Add(lineaCabeceraServicios);
                        }
                    }
                    else if (prevcobro.inumfactura == null && prevcobro.yearfact == null && !esPeriodica)
                    {
                        lineprevcobros lineaCabeceraServicios = new lineprevcobros();
                        lineaCabeceraServicios = pnlDatosPrevCobro.ObtenerLineaPrevCobroCabecera();
                        profmerientes.Add(lineaCabeceraServicios);
                    }

                    //Insertamos los datos de las líneas
                    foreach (var item2 in profmerientes)
                    {
                        // Student lines are linked to the course line only when expalumnos finds
                        // it; the related client is then that course's client.
                        if (!EsCobroEnBloqueDeFichasCli && (versionPrograma == version.CRMformacion || versionPrograma == version.CRMformacion) && tipofic == tipoCliente.Alumno)
                        {
                            expalumnos EXC = ServicioExpedientes.buscarExpalumnos(instancia, numEmpresa, inumexpaux, iyearaux, iexpalumaux);
                            if (EXC != null)
                            {
                                item2.inumexpalum = inumexpaux;
                                item2.iyearexpalum = iyearaux;
                                item2.ilineaexpalum = iexpalumaux;
                                item2.icodclirelacionado = ((IExclipro)EXC).icodcli;
                            }
                        }
                        // Every line is forced to client origin with the header keys, factura 0
                        // and no discount amount before any discount is applied.
                        item2.origen = "cli";
                        // Se inicializan porque se crean a partir de un cobro original que está en el desarrollo //
                        item2.inumexp = prevcobro.inumexp;
                        item2.iyear = prevcobro.iyear;
                        item2.factura = 0;
                        item2.fimportedcto = 0;

                        // Default-discount mode applies the client's discount to every line.
                        // Otherwise, when the discount is not fixed, a line's own discount is
                        // recalculated.
                        if (pnlDatosPrevCobro.bDctoDefecto == true)
                        {
                            item2.pordctolinea = DtoDefecto;
                            RecalcularTotalesLin(item2, DtoDefecto);
                        }
                        else if (pnlDatosPrevCobro.bdctofijo == false && item2.pordctolinea != null && item2.pordctolinea.Value > 0)
                        {
                            RecalcularTotalesLin(item2, item2.pordctolinea.Value);
                        }
                    }

                    // Actualizamos el recibo y cobro (en caso de que los haya)
                    // Como hemos creado uno por uno la lista recibos + cobros esto hay que hacerlo

                    if (ServicioFacturacion.EsFormaCobroRecibo(prevcobro.formapago) && recibo != null)
                    {
                        ((IRecibo)recibo).icodcli = prevcobro.inumexp;
                        ((IRecibo)recibo).concepto = prevcobro.concepto;
                        ((IRecibo)recibo).nrecibo = ServicioRecibos.obtenerNumReciboNoEnlazadoAFactura(instancia, numEmpresa, prevcobro.fechaingreso.Value, clien.codigo ?? clien.icodcli.ToString());
                        if (contexto.configuracion.bvercentros == 1 && prevcobro.idcentros != null)
                            ((IRecibo)recibo).idcentros = prevcobro.idcentros;
                    }

                    // Si es Periódico hay que alterar la fecha de la prevision
                    if (esPeriodica)
                    {
                        string concepTrun = Cadenas.truncar(prevcobro.concepto, 85); // 85 es el nº de caracteres que se sacar por pantalla en los listado
                        foreach (Tuple<DateTime, DateTime> item2 in pnlDatosPrevCobro.Fechas)
                        {
                            prevcobro.fechaingreso = item2.Item1;
                            prevcobro.fecha = item2.Item2;
                            if (configuracion.IncluirMesEnDescripcionCobro && prevcobro.fechaingreso != null) prevcobro.concepto = concepTrun + " " + Fechas.GetNombreMes(prevcobro.fechaingreso.Value.Month);

                            if (ServicioFacturacion.EsFormaCobroRecibo(prevcobro.formapago) && recibo != null)
                            {
                                recibo.flibramiento = prevcobro.fechaingreso;
                                recibo.fvencimiento = prevcobro.fecha;
                                ((IRecibo)recibo).concepto = prevcobro.concepto;
                                recibo.remesar = configuracion.bremesar;

                                // Cabecera periodica - creamos un recibo para CADA CABECERA
                                ((IRecibo)recibo).nrecibo = ServicioRecibos.obtenerNumReciboNoEnlazadoAFactura(instancia, numEmpresa, item2.Item1, clien.codigo ?? clien.icodcli.ToString());

                            }
                            prevcobro.inumcobro = ServicioCobros.obtenerNumCobro(instancia, numEmpresa, configuracion, prevcobro.formapago, false);

                            prevcobro.id = ServicioCobros.crearPrevisionCobro(instancia, numEmpresa, prevcobro, ObtenerListaLineasPeriodica(profmerientes, prevcobro.fecha, prevcobro.fechaingreso.Value, inumexpaux, iyearaux, iexpalumaux, icodcliaux), (Tipo == ETipo.AltaEnFactura && factura is proforma) ? true : false, recibo, false, configuracion.bVerComisiones, true);

                            // Pasamos el cobro al expalumno relacionado solo si el cliente seleccionado es alumno (por módulos)
                            if(!EsCobroEnBloqueDeFichasCli && (versionPrograma == version.CRMformacion || versionPrograma == version.CRMformacion) && tipofic == tipoCliente.Alumno)
                            {
                                // Creamos prevcobrosexpalum
                                ServicioCobros.AsociarCobroConExpalumnos(instancia, numEmpresa, prevcobro.id, inumexpaux, iyearaux, iexpalumaux);
                            }

                            // Pasamos al siguiente número de cobro si es que existe
                            if (prevcobro.inumcobro != null && prevcobro.inumcobro > 0 && !configuracion.basignarnumcobrado)
                                prevcobro.inumcobro = prevcobro.inumcobro + 1;

                            // Totals are recomputed after creation because they depend on the
                            // lines stored with their discounts.
                            RecalcularTotalesPrevConDcto(prevcobro, recibo, inumexpaux, iyearaux, iexpalumaux);
                            ncobros++;
                        }
                    }
                    else
                    {
                        prevcobro.id = ServicioCobros.crearPrevisionCobro(instancia, numEmpresa, prevcobro, profmerientes, 
                            (Tipo == ETipo.AltaEnFactura && factura is proforma) ? true : false, recibo, false, configuracion.bVerComisiones, true);

                        // Pasamos el cobro al expalumno relacionado solo si el cliente seleccionado es alumno (por módulos)
                        if (!EsCobroEnBloqueDeFichasCli && (versionPrograma == version.CRMformacion || versionPrograma == version.CRMformacion) && tipofic == tipoCliente.Alumno)
                        {
                            // Creamos prevcobrosexpalum
                            ServicioCobros.AsociarCobroConExpalumnos(instancia, numEmpresa, prevcobro.id, inumexpaux, iyearaux, iexpalumaux);
                        }
                        RecalcularTotalesPrevConDcto(prevcobro, recibo, inumexpaux, iyearaux, iexpalumaux);
                        ncobros++;
                    }
                }
            }
            return ncobros;
        }

        /// <summary>
        /// Rereads the total of an already stored prevision with its discounts and updates the
        /// header and its receipt to match.
        /// </summary>
        private void RecalcularTotalesPrevConDcto(prevcobros prevcobroAux, recibos recibo, int inumexpRel, int iyearRel, int lineaRel)
        {
            // Does nothing unless default or fixed discount mode is on. It writes the header
            // straight through CobrosDAO, then refreshes the stored receipt only when a receipt
            // was passed in and one is found.
            decimal porIva = 0; decimal porRecequ = 0; decimal porIrpf = 0;
            decimal iva = 0; decimal irpf = 0; decimal baseimp = 0;
            if (pnlDatosPrevCobro.bDctoDefecto == true || pnlDatosPrevCobro.bdctofijo == true)
            {

                //Se inserta en funcion de las lineas restantes y los descuentos.
                decimal totalprevision = ServicioCobros.obtenerTotalPrevision(instancia, numEmpresa, prevcobroAux.id);
                //Se recalcula el nuevo baseimp, iva e irpf ya que tenemos las plazos de pago 
                baseimp = ServicioCobros.ObtenerBaseImpPorTotales(totalprevision, porIva + porRecequ, porIrpf);
                iva = Modelo.Conversores.Contabilidad.redondearEuros(baseimp * ((porIva + porRecequ) / 100));
                irpf = Modelo.Conversores.Contabilidad.redondearEuros(baseimp * (porIrpf / 100));
                prevcobroAux.iva = iva;
                prevcobroAux.irpf = irpf;
                prevcobroAux.baseimp = ServicioFacturacion.AjustarBaseImpPorTotales(totalprevision, iva, irpf);
                prevcobroAux.fpreciounitario = prevcobroAux.baseimp;
                prevcobroAux.total = totalprevision;
                FactoriaDAOs.CobrosDAO.actualizarPrevisionCobro(instancia, numEmpresa, prevcobroAux);

                if (ServicioFacturacion.EsFormaCobroRecibo(prevcobroAux.formapago) && recibo != null)
                {
                    var reciboAux = ServicioRecibos.buscarReciboDePrevision(instancia, numEmpresa, prevcobroAux);
                    if (reciboAux != null)
                        ServicioRecibos.actualizarReciboDePrevision(instancia, numEmpresa, reciboAux, prevcobroAux, true);
                }
            }
        }

        /// <summary>
        /// Applies a discount to one line. For example, a base of 100 with 10% discount, 21% IVA
        /// and 15% IRPF gives a discount of 10, iva 18.90 and irpf 13.50 on the 90 left, and a
        /// total of 95.40, with redondearEuros applied to each amount.
        /// </summary>
        private void RecalcularTotalesLin(lineprevcobros auxlinea, decimal fdctoDefecto)
        {
            auxlinea.pordctolinea = fdctoDefecto;

            decimal basesindto = auxlinea.baseimp ?? 0.0M;
            decimal auxfimportedcto = Modelo.Conversores.Contabilidad.redondearEuros(basesindto * (fdctoDefecto / 100));
            auxlinea.fimportedcto = auxfimportedcto;
            decimal porIva = auxlinea.poriva ?? 0.0M;
            decimal porRecequ = auxlinea.porrecargo ?? 0.0M;
            decimal porIrpf = auxlinea.porirpf ?? 0.0M;

            decimal auxiva = Modelo.Conversores.Contabilidad.redondearEuros((basesindto - auxfimportedcto) * ((porIva + porRecequ) / 100));
            decimal auxirpf = Modelo.Conversores.Contabilidad.redondearEuros((basesindto - auxfimportedcto) * (porIrpf / 100));

            auxlinea.iva = auxiva;
            auxlinea.irpf = auxirpf;

            auxlinea.total = Modelo.Conversores.Contabilidad.redondearEuros(basesindto + auxiva - auxirpf - auxfimportedcto);
        }
        #region Métodos custom del diseñador
        /// <summary>
        /// Releases the designer components before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Container for the context menus; it is created by InitializeComponent and released by
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the layout: a data panel on top, tabs below (Contable, Notas, Cliente, Otros
        /// Datos, Conceptos) and the button bar at the bottom. Tabs that a mode does not need are
        /// removed afterwards by auxConstructor and OpcionesVisualizacion. Both Imprimir and the
        /// "Cobro" menu item call btnImprimir_Click, and "Ticket" calls btnTicket_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlDatos = new System.Windows.Forms.Panel();
            this.pnlBotonesSup = new System.Windows.Forms.FlowLayoutPanel();
            this.btnConfiguracion = new System.Windows.Forms.PictureBox();
            this.pnlDatosPrevCobro = new Comun.Facturas.Paneles.pnlDatosPrevCobro();
            this.pnlPestanhas = new System.Windows.Forms.Panel();
            this.mnTabControl1 = new Controles.IxraLix.MNTabControl();
            this.tabContable = new DevExpress.XtraTab.XtraTabPage();
            this.pnlCtaImpagado = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.ctrlCtaImpagado = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.pnlCtaCobro = new System.Windows.Forms.Panel();
            this.lblCtaCobro = new System.Windows.Forms.Label();
            this.ctrlCtaCobro = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.pnlCtaCajaBanco = new System.Windows.Forms.Panel();
            this.lblCtaCajaBanco = new System.Windows.Forms.Label();
            this.ctrlCtaCajaBanco = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.pnlCtaIva = new System.Windows.Forms.Panel();
            this.ctrlCtaIva = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.lblCtaIva = new System.Windows.Forms.Label();
            this.pnlCtaIrpf = new System.Windows.Forms.Panel();
            this.lblCtaIrpf = new System.Windows.Forms.Label();
            this.ctrlCtaIrpf = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.pnlCtaIngreso = new System.Windows.Forms.Panel();
            this.lblCtaIngreso = new System.Windows.Forms.Label();
            this.ctrlCtaIngreso = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.pnlCtaCliente = new System.Windows.Forms.Panel();
            this.lblCtaCliente = new System.Windows.Forms.Label();
            this.ctrlCtaCliente = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.tabNotas = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaNotas1 = new Comun.Pestañas.pnlPestañaNotas();
            this.tabCliente = new DevExpress.XtraTab.XtraTabPage();
            this.pnlTipologias1 = new Comun.Facturas.Paneles.pnlTipologias();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlIban = new System.Windows.Forms.Panel();
            this.txtIBAN = new Controles.MNCampo();
            this.comboIBAN = new System.Windows.Forms.ComboBox();
            this.pnlCCCli = new System.Windows.Forms.Panel();
            this.txtCCC = new Controles.MNCampo();
            this.pnlBic = new System.Windows.Forms.Panel();
            this.txtBicSwift = new Controles.MNCampo();
            this.btnBicSwift = new System.Windows.Forms.Button();
            this.pnlPobCli = new System.Windows.Forms.Panel();
            this.txtPoblacion = new Controles.MNCampo();
            this.pnlCpCli = new System.Windows.Forms.Panel();
            this.txtCodPostal = new Controles.MNCampo();
            this.pnlDirCli = new System.Windows.Forms.Panel();
            this.txtDireccion = new Controles.MNCampo();
            this.tabOtrosDatos = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaOtrosDatos = new Comun.Oportunidades.Pestañas.pnlPestañaOtrosDatosOportunidades();
            this.tbConceptos = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlConceptos1 = new Comun.Facturas.Pestañas.pnlConceptos();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnImprimir = new Controles.IxraLix.MNSplitButton();
            this.mnuImprimir = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ticketToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imprimirCobroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.mnuConfiguracion = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuPersonalizar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigPestanas = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlContenido = new Controles.IxraLix.MNPanel();
            this.pnlDatos.SuspendLayout();
            this.pnlBotonesSup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).BeginInit();
            this.pnlPestanhas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mnTabControl1)).BeginInit();
            this.mnTabControl1.SuspendLayout();
            this.tabContable.SuspendLayout();
            this.pnlCtaImpagado.SuspendLayout();
            this.pnlCtaCobro.SuspendLayout();
            this.pnlCtaCajaBanco.SuspendLayout();
            this.pnlCtaIva.SuspendLayout();
            this.pnlCtaIrpf.SuspendLayout();
            this.pnlCtaIngreso.SuspendLayout();
            this.pnlCtaCliente.SuspendLayout();
            this.tabNotas.SuspendLayout();
            this.tabCliente.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlIban.SuspendLayout();
            this.pnlCCCli.SuspendLayout();
            this.pnlBic.SuspendLayout();
            this.pnlPobCli.SuspendLayout();
            this.pnlCpCli.SuspendLayout();
            this.pnlDirCli.SuspendLayout();
            this.tabOtrosDatos.SuspendLayout();
            this.tbConceptos.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.mnuImprimir.SuspendLayout();
            this.mnuConfiguracion.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDatos
            // 
            this.pnlDatos.Controls.Add(this.pnlBotonesSup);
            this.pnlDatos.Controls.Add(this.pnlDatosPrevCobro);
            this.pnlDatos.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDatos.Location = new System.Drawing.Point(1, 1);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Size = new System.Drawing.Size(972, 242);
            this.pnlDatos.TabIndex = 0;
            // 
            // pnlBotonesSup
            // 
            this.pnlBotonesSup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBotonesSup.AutoSize = true;
            this.pnlBotonesSup.BackColor = System.Drawing.Color.White;
            this.pnlBotonesSup.Controls.Add(this.btnConfiguracion);
            this.pnlBotonesSup.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlBotonesSup.Location = new System.Drawing.Point(926, 4);
            this.pnlBotonesSup.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBotonesSup.Name = "pnlBotonesSup";
            this.pnlBotonesSup.Size = new System.Drawing.Size(36, 35);
            this.pnlBotonesSup.TabIndex = 5;
            // 
            // btnConfiguracion
            // 
            this.btnConfiguracion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfiguracion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfiguracion.Image = Comun.Properties.Resources.configuración;
            this.btnConfiguracion.Location = new System.Drawing.Point(6, 5);
            this.btnConfiguracion.Margin = new System.Windows.Forms.Padding(5);
            this.btnConfiguracion.Name = "btnConfiguracion";
            this.btnConfiguracion.Size = new System.Drawing.Size(25, 25);
            this.btnConfiguracion.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnConfiguracion.TabIndex = 11;
            this.btnConfiguracion.TabStop = false;
            this.btnConfiguracion.Click += new System.EventHandler(this.btnConfiguracion_Click);
            // 
            // pnlDatosPrevCobro
            // 
            this.pnlDatosPrevCobro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDatosPrevCobro.AutoSize = true;
            this.pnlDatosPrevCobro.BackColor = System.Drawing.Color.White;
            this.pnlDatosPrevCobro.Location = new System.Drawing.Point(9, 7);
            this.pnlDatosPrevCobro.Name = "pnlDatosPrevCobro";
            this.pnlDatosPrevCobro.Size = new System.Drawing.Size(955, 289);
            this.pnlDatosPrevCobro.TabIndex = 0;
            // 
            // pnlPestanhas
            // 
            this.pnlPestanhas.Controls.Add(this.mnTabControl1);
            this.pnlPestanhas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestanhas.Location = new System.Drawing.Point(1, 243);
            this.pnlPestanhas.Name = "pnlPestanhas";
            this.pnlPestanhas.Size = new System.Drawing.Size(972, 388);
            this.pnlPestanhas.TabIndex = 1;
            // 
            // mnTabControl1
            // 
            this.mnTabControl1.AllowDrop = true;
            this.mnTabControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mnTabControl1.Appearance.Options.UseBackColor = true;
            this.mnTabControl1.ClaveRegistro = "devenv\\Form\\mnTabControl1";
            this.mnTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnTabControl1.Location = new System.Drawing.Point(0, 0);
            this.mnTabControl1.LookAndFeel.SkinName = "WelleToBotones";
            this.mnTabControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mnTabControl1.Name = "mnTabControl1";
            this.mnTabControl1.SelectedTabPage = this.tabContable;
            this.mnTabControl1.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.mnTabControl1.Size = new System.Drawing.Size(972, 388);
            this.mnTabControl1.TabIndex = 0;
            this.mnTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabContable,
            this.tabNotas,
            this.tabCliente,
            this.tabOtrosDatos,
            this.tbConceptos});
            // 
            // tabContable
            // 
            this.tabContable.Controls.Add(this.pnlCtaImpagado);
            this.tabContable.Controls.Add(this.pnlCtaCobro);
            this.tabContable.Controls.Add(this.pnlCtaCajaBanco);
            this.tabContable.Controls.Add(this.pnlCtaIva);
            this.tabContable.Controls.Add(this.pnlCtaIrpf);
            this.tabContable.Controls.Add(this.pnlCtaIngreso);
            this.tabContable.Controls.Add(this.pnlCtaCliente);
            this.tabContable.Name = "tabContable";
            this.tabContable.Size = new System.Drawing.Size(972, 358);
            this.tabContable.Text = "Contable";
            // 
            // pnlCtaImpagado
            // 
            this.pnlCtaImpagado.Controls.Add(this.label1);
            this.pnlCtaImpagado.Controls.Add(this.ctrlCtaImpagado);
            this.pnlCtaImpagado.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCtaImpagado.Location = new System.Drawing.Point(0, 240);
            this.pnlCtaImpagado.Name = "pnlCtaImpagado";
            this.pnlCtaImpagado.Size = new System.Drawing.Size(972, 40);
            this.pnlCtaImpagado.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Cuenta Impagado :";
            // 
            // ctrlCtaImpagado
            // 
            this.ctrlCtaImpagado.BackColor = System.Drawing.Color.Transparent;
            this.ctrlCtaImpagado.Cuenta = null;
            this.ctrlCtaImpagado.Location = new System.Drawing.Point(126, 10);
            this.ctrlCtaImpagado.Name = "ctrlCtaImpagado";
            this.ctrlCtaImpagado.Prefijo = null;
            this.ctrlCtaImpagado.PrefijoMayor = null;
            this.ctrlCtaImpagado.PrefijoMenor = null;
            this.ctrlCtaImpagado.ReadOnly = false;
            this.ctrlCtaImpagado.Size = new System.Drawing.Size(838, 24);
            this.ctrlCtaImpagado.TabIndex = 0;
            // 
            // pnlCtaCobro
            // 
            this.pnlCtaCobro.Controls.Add(this.lblCtaCobro);
            this.pnlCtaCobro.Controls.Add(this.ctrlCtaCobro);
            this.pnlCtaCobro.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCtaCobro.Location = new System.Drawing.Point(0, 200);
            this.pnlCtaCobro.Name = "pnlCtaCobro";
            this.pnlCtaCobro.Size = new System.Drawing.Size(972, 40);
            this.pnlCtaCobro.TabIndex = 6;
            // 
            // lblCtaCobro
            // 
            this.lblCtaCobro.AutoSize = true;
            this.lblCtaCobro.ForeColor = System.Drawing.Color.DarkGray;
            this.lblCtaCobro.Location = new System.Drawing.Point(4, 15);
            this.lblCtaCobro.Name = "lblCtaCobro";
            this.lblCtaCobro.Size = new System.Drawing.Size(81, 13);
            this.lblCtaCobro.TabIndex = 1;
            this.lblCtaCobro.Text = "Cuenta Cobro :";
            // 
            // ctrlCtaCobro
            // 
            this.ctrlCtaCobro.BackColor = System.Drawing.Color.Transparent;
            this.ctrlCtaCobro.Cuenta = null;
            this.ctrlCtaCobro.Location = new System.Drawing.Point(126, 10);
            this.ctrlCtaCobro.Name = "ctrlCtaCobro";
            this.ctrlCtaCobro.Prefijo = null;
            this.ctrlCtaCobro.PrefijoMayor = null;
            this.ctrlCtaCobro.PrefijoMenor = null;
            this.ctrlCtaCobro.ReadOnly = false;
            this.ctrlCtaCobro.Size = new System.Drawing.Size(838, 24);
            this.ctrlCtaCobro.TabIndex = 0;
            this.ctrlCtaCobro.CuentaModificada += new System.EventHandler(this.ctrlCtaCobro_CuentaModificada);
            // 
            // pnlCtaCajaBanco
            // 
            this.pnlCtaCajaBanco.Controls.Add(this.lblCtaCajaBanco);
            this.pnlCtaCajaBanco.Controls.Add(this.ctrlCtaCajaBanco);
            this.pnlCtaCajaBanco.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCtaCajaBanco.Location = new System.Drawing.Point(0, 160);
            this.pnlCtaCajaBanco.Name = "pnlCtaCajaBanco";
            this.pnlCtaCajaBanco.Size = new System.Drawing.Size(972, 40);
            this.pnlCtaCajaBanco.TabIndex = 5;
            this.pnlCtaCajaBanco.Visible = false;
            // 
            // lblCtaCajaBanco
            // 
            this.lblCtaCajaBanco.AutoSize = true;
            this.lblCtaCajaBanco.ForeColor = System.Drawing.Color.DarkGray;
            this.lblCtaCajaBanco.Location = new System.Drawing.Point(4, 15);
            this.lblCtaCajaBanco.Name = "lblCtaCajaBanco";
            this.lblCtaCajaBanco.Size = new System.Drawing.Size(107, 13);
            this.lblCtaCajaBanco.TabIndex = 1;
            this.lblCtaCajaBanco.Text = "Cuenta Caja/Banco :";
            // 
            // ctrlCtaCajaBanco
            // 
            this.ctrlCtaCajaBanco.BackColor = System.Drawing.Color.Transparent;
            this.ctrlCtaCajaBanco.Cuenta = null;
            this.ctrlCtaCajaBanco.Location = new System.Drawing.Point(126, 10);
            this.ctrlCtaCajaBanco.Name = "ctrlCtaCajaBanco";
            this.ctrlCtaCajaBanco.Prefijo = null;
            this.ctrlCtaCajaBanco.PrefijoMayor = null;
            this.ctrlCtaCajaBanco.PrefijoMenor = null;
            this.ctrlCtaCajaBanco.ReadOnly = false;
            this.ctrlCtaCajaBanco.Size = new System.Drawing.Size(838, 24);
            this.ctrlCtaCajaBanco.TabIndex = 0;
            // 
            // pnlCtaIva
            // 
            this.pnlCtaIva.Controls.Add(this.ctrlCtaIva);
            this.pnlCtaIva.Controls.Add(this.lblCtaIva);
            this.pnlCtaIva.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCtaIva.Location = new System.Drawing.Point(0, 120);
            this.pnlCtaIva.Name = "pnlCtaIva";
            this.pnlCtaIva.Size = new System.Drawing.Size(972, 40);
            this.pnlCtaIva.TabIndex = 3;
            // 
            // ctrlCtaIva
            // 
            this.ctrlCtaIva.BackColor = System.Drawing.Color.Transparent;
            this.ctrlCtaIva.Cuenta = null;
            this.ctrlCtaIva.Location = new System.Drawing.Point(126, 10);
            this.ctrlCtaIva.Name = "ctrlCtaIva";
            this.ctrlCtaIva.Prefijo = null;
            this.ctrlCtaIva.PrefijoMayor = null;
            this.ctrlCtaIva.PrefijoMenor = null;
            this.ctrlCtaIva.ReadOnly = false;
            this.ctrlCtaIva.Size = new System.Drawing.Size(838, 24);
            this.ctrlCtaIva.TabIndex = 0;
            // 
            // lblCtaIva
            // 
            this.lblCtaIva.AutoSize = true;
            this.lblCtaIva.ForeColor = System.Drawing.Color.DarkGray;
            this.lblCtaIva.Location = new System.Drawing.Point(4, 15);
            this.lblCtaIva.Name = "lblCtaIva";
            this.lblCtaIva.Size = new System.Drawing.Size(125, 13);
            this.lblCtaIva.TabIndex = 1;
            this.lblCtaIva.Text = "Cuenta I.V.A. / I.G.I.C :";
            // 
            // pnlCtaIrpf
            // 
            this.pnlCtaIrpf.Controls.Add(this.lblCtaIrpf);
            this.pnlCtaIrpf.Controls.Add(this.ctrlCtaIrpf);
            this.pnlCtaIrpf.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCtaIrpf.Location = new System.Drawing.Point(0, 80);
            this.pnlCtaIrpf.Name = "pnlCtaIrpf";
            this.pnlCtaIrpf.Size = new System.Drawing.Size(972, 40);
            this.pnlCtaIrpf.TabIndex = 4;
            // 
            // lblCtaIrpf
            // 
            this.lblCtaIrpf.AutoSize = true;
            this.lblCtaIrpf.ForeColor = System.Drawing.Color.DarkGray;
            this.lblCtaIrpf.Location = new System.Drawing.Point(4, 15);
            this.lblCtaIrpf.Name = "lblCtaIrpf";
            this.lblCtaIrpf.Size = new System.Drawing.Size(87, 13);
            this.lblCtaIrpf.TabIndex = 1;
            this.lblCtaIrpf.Text = "Cuenta I.R.P.F :";
            // 
            // ctrlCtaIrpf
            // 
            this.ctrlCtaIrpf.BackColor = System.Drawing.Color.Transparent;
            this.ctrlCtaIrpf.Cuenta = null;
            this.ctrlCtaIrpf.Location = new System.Drawing.Point(126, 10);
            this.ctrlCtaIrpf.Name = "ctrlCtaIrpf";
            this.ctrlCtaIrpf.Prefijo = null;
            this.ctrlCtaIrpf.PrefijoMayor = null;
            this.ctrlCtaIrpf.PrefijoMenor = null;
            this.ctrlCtaIrpf.ReadOnly = false;
            this.ctrlCtaIrpf.Size = new System.Drawing.Size(838, 24);
            this.ctrlCtaIrpf.TabIndex = 0;
            // 
            // pnlCtaIngreso
            // 
            this.pnlCtaIngreso.Controls.Add(this.lblCtaIngreso);
            this.pnlCtaIngreso.Controls.Add(this.ctrlCtaIngreso);
            this.pnlCtaIngreso.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCtaIngreso.Location = new System.Drawing.Point(0, 40);
            this.pnlCtaIngreso.Name = "pnlCtaIngreso";
            this.pnlCtaIngreso.Size = new System.Drawing.Size(972, 40);
            this.pnlCtaIngreso.TabIndex = 2;
            // 
            // lblCtaIngreso
            // 
            this.lblCtaIngreso.AutoSize = true;
            this.lblCtaIngreso.ForeColor = System.Drawing.Color.DarkGray;
            this.lblCtaIngreso.Location = new System.Drawing.Point(4, 15);
            this.lblCtaIngreso.Name = "lblCtaIngreso";
            this.lblCtaIngreso.Size = new System.Drawing.Size(89, 13);
            this.lblCtaIngreso.TabIndex = 1;
            this.lblCtaIngreso.Text = "Cuenta Ingreso :";
            // 
            // ctrlCtaIngreso
            // 
            this.ctrlCtaIngreso.BackColor = System.Drawing.Color.Transparent;
            this.ctrlCtaIngreso.Cuenta = null;
            this.ctrlCtaIngreso.Location = new System.Drawing.Point(126, 10);
            this.ctrlCtaIngreso.Name = "ctrlCtaIngreso";
            this.ctrlCtaIngreso.Prefijo = null;
            this.ctrlCtaIngreso.PrefijoMayor = null;
            this.ctrlCtaIngreso.PrefijoMenor = null;
            this.ctrlCtaIngreso.ReadOnly = false;
            this.ctrlCtaIngreso.Size = new System.Drawing.Size(836, 24);
            this.ctrlCtaIngreso.TabIndex = 0;
            // 
            // pnlCtaCliente
            // 
            this.pnlCtaCliente.Controls.Add(this.lblCtaCliente);
            this.pnlCtaCliente.Controls.Add(this.ctrlCtaCliente);
            this.pnlCtaCliente.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCtaCliente.Location = new System.Drawing.Point(0, 0);
            this.pnlCtaCliente.Name = "pnlCtaCliente";
            this.pnlCtaCliente.Size = new System.Drawing.Size(972, 40);
            this.pnlCtaCliente.TabIndex = 0;
            // 
            // lblCtaCliente
            // 
            this.lblCtaCliente.AutoSize = true;
            this.lblCtaCliente.ForeColor = System.Drawing.Color.DarkGray;
            this.lblCtaCliente.Location = new System.Drawing.Point(4, 15);
            this.lblCtaCliente.Name = "lblCtaCliente";
            this.lblCtaCliente.Size = new System.Drawing.Size(85, 13);
            this.lblCtaCliente.TabIndex = 1;
            this.lblCtaCliente.Text = "Cuenta Cliente :";
            // 
            // ctrlCtaCliente
            // 
            this.ctrlCtaCliente.BackColor = System.Drawing.Color.Transparent;
            this.ctrlCtaCliente.Cuenta = null;
            this.ctrlCtaCliente.Location = new System.Drawing.Point(126, 10);
            this.ctrlCtaCliente.Name = "ctrlCtaCliente";
            this.ctrlCtaCliente.Prefijo = null;
            this.ctrlCtaCliente.PrefijoMayor = null;
            this.ctrlCtaCliente.PrefijoMenor = null;
            this.ctrlCtaCliente.ReadOnly = false;
            this.ctrlCtaCliente.Size = new System.Drawing.Size(836, 24);
            this.ctrlCtaCliente.TabIndex = 0;
            // 
            // tabNotas
            // 
            this.tabNotas.Controls.Add(this.pnlPestañaNotas1);
            this.tabNotas.Name = "tabNotas";
            this.tabNotas.Size = new System.Drawing.Size(972, 358);
            this.tabNotas.Text = "Notas";
            // 
            // pnlPestañaNotas1
            // 
            this.pnlPestañaNotas1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaNotas1.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaNotas1.mostrarBtnArchivar = false;
            this.pnlPestañaNotas1.Name = "pnlPestañaNotas1";
            this.pnlPestañaNotas1.Size = new System.Drawing.Size(972, 358);
            this.pnlPestañaNotas1.TabIndex = 1;
            this.pnlPestañaNotas1.TituloNotasMaximizda = "";
            // 
            // tabCliente
            // 
            this.tabCliente.Controls.Add(this.pnlTipologias1);
            this.tabCliente.Controls.Add(this.panel1);
            this.tabCliente.Name = "tabCliente";
            this.tabCliente.Size = new System.Drawing.Size(972, 358);
            this.tabCliente.Text = "Cliente";
            // 
            // pnlTipologias1
            // 
            this.pnlTipologias1.Location = new System.Drawing.Point(2, 151);
            this.pnlTipologias1.Name = "pnlTipologias1";
            this.pnlTipologias1.Size = new System.Drawing.Size(960, 56);
            this.pnlTipologias1.TabIndex = 8;
            this.pnlTipologias1.Tipologia1 = "";
            this.pnlTipologias1.Tipologia2 = "";
            this.pnlTipologias1.Tipologia3 = "";
            this.pnlTipologias1.TipologiaRecibo = "";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlIban);
            this.panel1.Controls.Add(this.pnlCCCli);
            this.panel1.Controls.Add(this.pnlBic);
            this.panel1.Controls.Add(this.pnlPobCli);
            this.panel1.Controls.Add(this.pnlCpCli);
            this.panel1.Controls.Add(this.pnlDirCli);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(972, 358);
            this.panel1.TabIndex = 0;
            // 
            // pnlIban
            // 
            this.pnlIban.Controls.Add(this.txtIBAN);
            this.pnlIban.Controls.Add(this.comboIBAN);
            this.pnlIban.Location = new System.Drawing.Point(536, 102);
            this.pnlIban.Name = "pnlIban";
            this.pnlIban.Size = new System.Drawing.Size(426, 43);
            this.pnlIban.TabIndex = 7;
            // 
            // txtIBAN
            // 
            this.txtIBAN.AutoHideBorder = false;
            this.txtIBAN.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtIBAN.BackColor = System.Drawing.SystemColors.Window;
            this.txtIBAN.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtIBAN.ColumnasQueOcupa = 0;
            this.txtIBAN.Etiqueta = "Código Cuenta I.B.A.N.";
            this.txtIBAN.FilasQueOcupa = 0;
            this.txtIBAN.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtIBAN.Location = new System.Drawing.Point(8, 0);
            this.txtIBAN.MaxLength = 0;
            this.txtIBAN.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtIBAN.Name = "txtIBAN";
            this.txtIBAN.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.txtIBAN.Size = new System.Drawing.Size(355, 43);
            this.txtIBAN.SoloLectura = false;
            this.txtIBAN.TabIndex = 30;
            this.txtIBAN.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Mascara;
            this.txtIBAN.Valor = "";
            this.txtIBAN.Leave += new System.EventHandler(this.txtIBAN_Leave_1);
            // 
            // comboIBAN
            // 
            this.comboIBAN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboIBAN.FormattingEnabled = true;
            this.comboIBAN.Items.AddRange(new object[] {
            "AD",
            "AT",
            "BE",
            "CY",
            "CZ",
            "DK",
            "EE",
            "FI",
            "FR",
            "DE",
            "GI",
            "GR",
            "HU",
            "IS",
            "IE",
            "IT",
            "LV",
            "LT",
            "LU",
            "NL",
            "NO",
            "PL",
            "PT",
            "SK",
            "SI",
            "ES",
            "SE",
            "CH",
            "GB"});
            this.comboIBAN.Location = new System.Drawing.Point(369, 19);
            this.comboIBAN.Name = "comboIBAN";
            this.comboIBAN.Size = new System.Drawing.Size(54, 21);
            this.comboIBAN.TabIndex = 11;
            this.comboIBAN.SelectedIndexChanged += new System.EventHandler(this.comboIBAN_SelectedIndexChanged);
            // 
            // pnlCCCli
            // 
            this.pnlCCCli.Controls.Add(this.txtCCC);
            this.pnlCCCli.Location = new System.Drawing.Point(7, 101);
            this.pnlCCCli.Name = "pnlCCCli";
            this.pnlCCCli.Size = new System.Drawing.Size(341, 43);
            this.pnlCCCli.TabIndex = 5;
            // 
            // txtCCC
            // 
            this.txtCCC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCCC.AutoHideBorder = false;
            this.txtCCC.BackColor = System.Drawing.SystemColors.Window;
            this.txtCCC.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtCCC.ColumnasQueOcupa = 0;
            this.txtCCC.Etiqueta = "Código Cuenta Cliente (C.C.C.)";
            this.txtCCC.FilasQueOcupa = 0;
            this.txtCCC.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtCCC.Location = new System.Drawing.Point(0, 0);
            this.txtCCC.MaxLength = 0;
            this.txtCCC.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtCCC.Name = "txtCCC";
            this.txtCCC.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.txtCCC.Size = new System.Drawing.Size(341, 43);
            this.txtCCC.SoloLectura = false;
            this.txtCCC.TabIndex = 27;
            this.txtCCC.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Mascara;
            this.txtCCC.Valor = "";
            // 
            // pnlBic
            // 
            this.pnlBic.Controls.Add(this.txtBicSwift);
            this.pnlBic.Controls.Add(this.btnBicSwift);
            this.pnlBic.Location = new System.Drawing.Point(354, 102);
            this.pnlBic.Name = "pnlBic";
            this.pnlBic.Size = new System.Drawing.Size(184, 43);
            this.pnlBic.TabIndex = 6;
            // 
            // txtBicSwift
            // 
            this.txtBicSwift.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBicSwift.AutoHideBorder = false;
            this.txtBicSwift.BackColor = System.Drawing.SystemColors.Window;
            this.txtBicSwift.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtBicSwift.ColumnasQueOcupa = 0;
            this.txtBicSwift.Etiqueta = "Código BIC/SWIFT";
            this.txtBicSwift.FilasQueOcupa = 0;
            this.txtBicSwift.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtBicSwift.Location = new System.Drawing.Point(0, 0);
            this.txtBicSwift.MaxLength = 0;
            this.txtBicSwift.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtBicSwift.Name = "txtBicSwift";
            this.txtBicSwift.Size = new System.Drawing.Size(140, 46);
            this.txtBicSwift.SoloLectura = false;
            this.txtBicSwift.TabIndex = 31;
            this.txtBicSwift.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtBicSwift.Valor = "";
            // 
            // btnBicSwift
            // 
            this.btnBicSwift.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBicSwift.Location = new System.Drawing.Point(146, 17);
            this.btnBicSwift.Name = "btnBicSwift";
            this.btnBicSwift.Size = new System.Drawing.Size(30, 24);
            this.btnBicSwift.TabIndex = 6;
            this.btnBicSwift.Text = "...";
            this.btnBicSwift.UseVisualStyleBackColor = true;
            this.btnBicSwift.Click += new System.EventHandler(this.btnBicSwift_Click);
            // 
            // pnlPobCli
            // 
            this.pnlPobCli.Controls.Add(this.txtPoblacion);
            this.pnlPobCli.Location = new System.Drawing.Point(225, 52);
            this.pnlPobCli.Name = "pnlPobCli";
            this.pnlPobCli.Size = new System.Drawing.Size(737, 43);
            this.pnlPobCli.TabIndex = 4;
            // 
            // txtPoblacion
            // 
            this.txtPoblacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPoblacion.AutoHideBorder = false;
            this.txtPoblacion.BackColor = System.Drawing.SystemColors.Window;
            this.txtPoblacion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtPoblacion.ColumnasQueOcupa = 0;
            this.txtPoblacion.Etiqueta = "Población";
            this.txtPoblacion.FilasQueOcupa = 0;
            this.txtPoblacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtPoblacion.Location = new System.Drawing.Point(0, 0);
            this.txtPoblacion.MaxLength = 0;
            this.txtPoblacion.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtPoblacion.Name = "txtPoblacion";
            this.txtPoblacion.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.txtPoblacion.Size = new System.Drawing.Size(737, 43);
            this.txtPoblacion.SoloLectura = false;
            this.txtPoblacion.TabIndex = 25;
            this.txtPoblacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtPoblacion.Valor = "";
            // 
            // pnlCpCli
            // 
            this.pnlCpCli.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCpCli.Controls.Add(this.txtCodPostal);
            this.pnlCpCli.Location = new System.Drawing.Point(8, 52);
            this.pnlCpCli.Name = "pnlCpCli";
            this.pnlCpCli.Size = new System.Drawing.Size(215, 43);
            this.pnlCpCli.TabIndex = 3;
            // 
            // txtCodPostal
            // 
            this.txtCodPostal.AutoHideBorder = false;
            this.txtCodPostal.BackColor = System.Drawing.SystemColors.Window;
            this.txtCodPostal.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtCodPostal.ColumnasQueOcupa = 0;
            this.txtCodPostal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCodPostal.Etiqueta = "Cód. Postal";
            this.txtCodPostal.FilasQueOcupa = 0;
            this.txtCodPostal.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtCodPostal.Location = new System.Drawing.Point(0, 0);
            this.txtCodPostal.MaxLength = 0;
            this.txtCodPostal.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtCodPostal.Name = "txtCodPostal";
            this.txtCodPostal.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.txtCodPostal.Size = new System.Drawing.Size(215, 43);
            this.txtCodPostal.SoloLectura = false;
            this.txtCodPostal.TabIndex = 23;
            this.txtCodPostal.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtCodPostal.Valor = "";
            // 
            // pnlDirCli
            // 
            this.pnlDirCli.Controls.Add(this.txtDireccion);
            this.pnlDirCli.Location = new System.Drawing.Point(8, 3);
            this.pnlDirCli.Name = "pnlDirCli";
            this.pnlDirCli.Size = new System.Drawing.Size(954, 43);
            this.pnlDirCli.TabIndex = 2;
            // 
            // txtDireccion
            // 
            this.txtDireccion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDireccion.AutoHideBorder = false;
            this.txtDireccion.BackColor = System.Drawing.SystemColors.Window;
            this.txtDireccion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtDireccion.ColumnasQueOcupa = 0;
            this.txtDireccion.Etiqueta = "Dirección";
            this.txtDireccion.FilasQueOcupa = 0;
            this.txtDireccion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtDireccion.Location = new System.Drawing.Point(0, 0);
            this.txtDireccion.MaxLength = 0;
            this.txtDireccion.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtDireccion.Name = "txtDireccion";
            this.txtDireccion.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.txtDireccion.Size = new System.Drawing.Size(954, 43);
            this.txtDireccion.SoloLectura = false;
            this.txtDireccion.TabIndex = 1;
            this.txtDireccion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtDireccion.Valor = "";
            // 
            // tabOtrosDatos
            // 
            this.tabOtrosDatos.Controls.Add(this.pnlPestañaOtrosDatos);
            this.tabOtrosDatos.Name = "tabOtrosDatos";
            this.tabOtrosDatos.Size = new System.Drawing.Size(972, 358);
            this.tabOtrosDatos.Text = "Otros Datos";
            // 
            // pnlPestañaOtrosDatos
            // 
            this.pnlPestañaOtrosDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaOtrosDatos.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaOtrosDatos.Name = "pnlPestañaOtrosDatos";
            this.pnlPestañaOtrosDatos.origen = Comun.Oportunidades.Pestañas.pnlPestañaOtrosDatosOportunidades.Origen.Cobros;
            this.pnlPestañaOtrosDatos.Size = new System.Drawing.Size(972, 358);
            this.pnlPestañaOtrosDatos.TabIndex = 0;
            this.pnlPestañaOtrosDatos.valorCampoNum2 = null;
            // 
            // tbConceptos
            // 
            this.tbConceptos.Controls.Add(this.pnlConceptos1);
            this.tbConceptos.Name = "tbConceptos";
            this.tbConceptos.Size = new System.Drawing.Size(972, 358);
            this.tbConceptos.Text = "Conceptos";
            this.tbConceptos.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlConceptos1
            // 
            this.pnlConceptos1.cliente = null;
            this.pnlConceptos1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlConceptos1.FechaAntiguaConcepto = new System.DateTime(2019, 10, 10, 13, 21, 32, 850);
            this.pnlConceptos1.FechaCambiadaConcepto = false;
            this.pnlConceptos1.Location = new System.Drawing.Point(0, 0);
            this.pnlConceptos1.MostrarBuscador = true;
            this.pnlConceptos1.Name = "pnlConceptos1";
            this.pnlConceptos1.Size = new System.Drawing.Size(972, 358);
            this.pnlConceptos1.TabIndex = 0;
            this.pnlConceptos1.ConceptosModificados += new System.ComponentModel.ListChangedEventHandler(this.pnlConceptos1_ConceptosModificados);
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnImprimir);
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(10, 636);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(974, 50);
            this.pnlBotones.TabIndex = 2;
            // 
            // btnImprimir
            // 
            this.btnImprimir.AllButtonAsSplitRegion = false;
            this.btnImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImprimir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnImprimir.ContextMenuStrip = this.mnuImprimir;
            this.btnImprimir.FlatAppearance.BorderSize = 0;
            this.btnImprimir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnImprimir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnImprimir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImprimir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImprimir.ForeColor = System.Drawing.Color.White;
            this.btnImprimir.Image = null;
            this.btnImprimir.Location = new System.Drawing.Point(858, 6);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(100, 40);
            this.btnImprimir.SplitMenuStrip = this.mnuImprimir;
            this.btnImprimir.TabIndex = 7;
            this.btnImprimir.Text = "&Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = false;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // mnuImprimir
            // 
            this.mnuImprimir.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ticketToolStripMenuItem,
            this.imprimirCobroToolStripMenuItem});
            this.mnuImprimir.Name = "mnuConfiguracionFicha";
            this.mnuImprimir.Size = new System.Drawing.Size(108, 48);
            // 
            // ticketToolStripMenuItem
            // 
            this.ticketToolStripMenuItem.Name = "ticketToolStripMenuItem";
            this.ticketToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.ticketToolStripMenuItem.Text = "Ticket";
            this.ticketToolStripMenuItem.Click += new System.EventHandler(this.btnTicket_Click);
            // 
            // imprimirCobroToolStripMenuItem
            // 
            this.imprimirCobroToolStripMenuItem.Name = "imprimirCobroToolStripMenuItem";
            this.imprimirCobroToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.imprimirCobroToolStripMenuItem.Text = "Cobro";
            this.imprimirCobroToolStripMenuItem.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(461, 6);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(359, 6);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(96, 40);
            this.btnAceptar.TabIndex = 2;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // mnuConfiguracion
            // 
            this.mnuConfiguracion.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPersonalizar});
            this.mnuConfiguracion.Name = "mnuConfiguracionFicha";
            this.mnuConfiguracion.Size = new System.Drawing.Size(138, 26);
            // 
            // mnuPersonalizar
            // 
            this.mnuPersonalizar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuConfigPestanas});
            this.mnuPersonalizar.Name = "mnuPersonalizar";
            this.mnuPersonalizar.Size = new System.Drawing.Size(137, 22);
            this.mnuPersonalizar.Text = "Personalizar";
            // 
            // mnuConfigPestanas
            // 
            this.mnuConfigPestanas.Name = "mnuConfigPestanas";
            this.mnuConfigPestanas.Size = new System.Drawing.Size(120, 22);
            this.mnuConfigPestanas.Text = "Pestañas";
            this.mnuConfigPestanas.Click += new System.EventHandler(this.mnuConfigPestanas_Click);
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.Add(this.pnlPestanhas);
            this.pnlContenido.Controls.Add(this.pnlDatos);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(10, 4);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Padding = new System.Windows.Forms.Padding(1);
            this.pnlContenido.Size = new System.Drawing.Size(974, 632);
            this.pnlContenido.TabIndex = 3;
            // 
            // frmEditarPrevCobro
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(994, 696);
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.pnlBotones);
            this.Estilo = Controles.IxraLix.LorreVik.EEstilo.Dialogo;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditarPrevCobro";
            this.Padding = new System.Windows.Forms.Padding(10, 4, 10, 10);
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cobro";
            this.pnlDatos.ResumeLayout(false);
            this.pnlDatos.PerformLayout();
            this.pnlBotonesSup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).EndInit();
            this.pnlPestanhas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mnTabControl1)).EndInit();
            this.mnTabControl1.ResumeLayout(false);
            this.tabContable.ResumeLayout(false);
            this.pnlCtaImpagado.ResumeLayout(false);
            this.pnlCtaImpagado.PerformLayout();
            this.pnlCtaCobro.ResumeLayout(false);
            this.pnlCtaCobro.PerformLayout();
            this.pnlCtaCajaBanco.ResumeLayout(false);
            this.pnlCtaCajaBanco.PerformLayout();
            this.pnlCtaIva.ResumeLayout(false);
            this.pnlCtaIva.PerformLayout();
            this.pnlCtaIrpf.ResumeLayout(false);
            this.pnlCtaIrpf.PerformLayout();
            this.pnlCtaIngreso.ResumeLayout(false);
            this.pnlCtaIngreso.PerformLayout();
            this.pnlCtaCliente.ResumeLayout(false);
            this.pnlCtaCliente.PerformLayout();
            this.tabNotas.ResumeLayout(false);
            this.tabCliente.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlIban.ResumeLayout(false);
            this.pnlCCCli.ResumeLayout(false);
            this.pnlBic.ResumeLayout(false);
            this.pnlPobCli.ResumeLayout(false);
            this.pnlCpCli.ResumeLayout(false);
            this.pnlDirCli.ResumeLayout(false);
            this.tabOtrosDatos.ResumeLayout(false);
            this.tbConceptos.ResumeLayout(false);
            this.pnlBotones.ResumeLayout(false);
            this.mnuImprimir.ResumeLayout(false);
            this.mnuConfiguracion.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Designer-managed controls; tbConceptos, tabContable and tabCliente may be detached from
        /// mnTabControl1 at run time, so code checks whether the tab is still in the control before
        /// loading it.
        /// </summary>
        private System.Windows.Forms.Panel pnlDatos;
        private System.Windows.Forms.Panel pnlPestanhas;
        private System.Windows.Forms.Panel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Comun.Facturas.Paneles.pnlDatosPrevCobro pnlDatosPrevCobro;
        private Controles.IxraLix.MNTabControl mnTabControl1;
        private DevExpress.XtraTab.XtraTabPage tabContable;
        private DevExpress.XtraTab.XtraTabPage tabNotas;
        private System.Windows.Forms.Panel pnlCtaCliente;
        private Comun.Seleccion.ctrlSeleccionCuentaContable ctrlCtaCliente;
        private System.Windows.Forms.Label lblCtaCliente;
        private System.Windows.Forms.Panel pnlCtaCajaBanco;
        private System.Windows.Forms.Label lblCtaCajaBanco;
        private Comun.Seleccion.ctrlSeleccionCuentaContable ctrlCtaCajaBanco;
        private System.Windows.Forms.Panel pnlCtaIva;
        private System.Windows.Forms.Label lblCtaIva;
        private Comun.Seleccion.ctrlSeleccionCuentaContable ctrlCtaIva;
        private System.Windows.Forms.Panel pnlCtaIrpf;
        private System.Windows.Forms.Label lblCtaIrpf;
        private Comun.Seleccion.ctrlSeleccionCuentaContable ctrlCtaIrpf;
        private System.Windows.Forms.Panel pnlCtaIngreso;
        private System.Windows.Forms.Label lblCtaIngreso;
        private Comun.Seleccion.ctrlSeleccionCuentaContable ctrlCtaIngreso;
        private System.Windows.Forms.Panel pnlCtaCobro;
        private System.Windows.Forms.Label lblCtaCobro;
        private Comun.Seleccion.ctrlSeleccionCuentaContable ctrlCtaCobro;
        private System.Windows.Forms.Panel pnlCtaImpagado;
        private System.Windows.Forms.Label label1;
        private Comun.Seleccion.ctrlSeleccionCuentaContable ctrlCtaImpagado;
        private DevExpress.XtraTab.XtraTabPage tabCliente;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnBicSwift;
        private System.Windows.Forms.Panel pnlIban;
        private System.Windows.Forms.Panel pnlCCCli;
        private System.Windows.Forms.Panel pnlBic;
        private System.Windows.Forms.Panel pnlPobCli;
        private System.Windows.Forms.Panel pnlCpCli;
        private System.Windows.Forms.Panel pnlDirCli;
        private DevExpress.XtraTab.XtraTabPage tabOtrosDatos;
        private Comun.Oportunidades.Pestañas.pnlPestañaOtrosDatosOportunidades pnlPestañaOtrosDatos;
        private XtraTabWithButtons.XtraTabPageDescendant tbConceptos;
        private Comun.Facturas.Pestañas.pnlConceptos pnlConceptos1;
        private System.Windows.Forms.FlowLayoutPanel pnlBotonesSup;
        private System.Windows.Forms.PictureBox btnConfiguracion;
        private System.Windows.Forms.ContextMenuStrip mnuConfiguracion;
        private System.Windows.Forms.ToolStripMenuItem mnuPersonalizar;
        private System.Windows.Forms.ToolStripMenuItem mnuConfigPestanas;
        private Controles.MNCampo txtDireccion;
        private Controles.MNCampo txtPoblacion;
        private Controles.MNCampo txtCodPostal;
        private Controles.MNCampo txtBicSwift;
        private Controles.MNCampo txtCCC;
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas1;
        private Controles.IxraLix.MNPanel pnlContenido;
        private Comun.Facturas.Paneles.pnlTipologias pnlTipologias1;
        private Controles.IxraLix.MNSplitButton btnImprimir;
        private System.Windows.Forms.ContextMenuStrip mnuImprimir;
        private System.Windows.Forms.ToolStripMenuItem ticketToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem imprimirCobroToolStripMenuItem;
        private System.Windows.Forms.ComboBox comboIBAN;
        private Controles.MNCampo txtIBAN;

        #endregion
    }
}
