/*
 * A Windows Forms editor for one record of one of many record kinds (opposing parties, lawyers,
 * court representatives, courts, experts, bodies, properties, free-form files and others), with
 * the kind fixed by the TipoFichero given to the constructor. The constructor only stores the
 * context, record code and kind. The public inicializar then sets up the screen and either creates
 * the record (code -1) or loads it. Loading goes through CargarDatos, which picks a service lookup
 * by kind and hands the entity to a CargarDatos… method that copies its fields into the MNCampo
 * controls. Tab contents load separately in CargarRejillas, keyed on the selected tab's Tag, with
 * the attachment type chosen from the kind.
 */
using Comun.Auxiliar;
using Comun.Expedientes.Pestañas;
using Comun.Pestañas;
using Controles;
using Controles.IxraLix;
using Modelo.Configuracion;
using Modelo.DAOs;
using Modelo.Lexnet;
using Modelo.Lexnet.Entidades;
using Modelo.Servicios.ServicioFicheros;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Comun.Juridico
{
    public partial class frmEditarJuridico : MNMainForm
    {
        /// <summary>
        /// Shared source of the company number, operador and configuration, and of instancia
        /// through a cast. The parameterless constructor leaves it null, so every member that reads
        /// it needs the other constructor.
        /// </summary>
        private Modelo.Contexto.ContextoUsu contexto;
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private Modelo.Entidades.Operador operador { get { return contexto.operador; } }
        private Modelo.Entidades.config configuracion { get { return contexto.configuracion; } }
        
        private string pais;
        private string provincia;
        private string poblacion;
        /// <summary>
        /// -1 means a new record. The constructor stores -1 when it receives null, and inicializar
        /// then goes to CrearFicha instead of CargarDatos.
        /// </summary>
        public Int32 icodigo;
        /// <summary>
        /// Holds -1 when the constructor's optional argument is omitted or null.
        /// </summary>
        private Int32 icodigoasociado;
        DataTable paises;
        DataTable provincias;
        

        /// <summary>
        /// Cache behind DataObject. It is filled on first read, and only for the Inmuebles and
        /// Inmobiliarias kinds.
        /// </summary>
        private object _DataObject = null;

        /// <summary>
        /// Lazy loader. For Inmuebles it fetches an inmueble with the number 1, and for
        /// Inmobiliarias a perso5 with 5. CargarDatos casts the result back to those same types.
        /// Any other kind leaves the cache null, so each read returns null and retries the switch.
        /// Assigning null forces a fresh lookup on the next read.
        /// </summary>
        private object DataObject
        {
            get
            {
                if (_DataObject == null)
                {
                    switch (tipo)
                    {
                        case ServicioFicheros.TipoFichero.Inmuebles:

                            _DataObject = Modelo.Factorias.Servicios.ServicioFicherosPersonales.buscarFicheroPersonal<Modelo.Entidades.PersoX.inmueble>(instancia, numEmpresa, this.icodigo, 1);

                            break;
                        case ServicioFicheros.TipoFichero.Inmobiliarias:

                            _DataObject = Modelo.Factorias.Servicios.ServicioFicherosPersonales.buscarFicheroPersonal <Modelo.Entidades.PersoX.perso5>(instancia, numEmpresa, this.icodigo, 5);

                            break;
                        default:
                            break;
                    } 
                }

                return _DataObject;
            }
            set
            {
                _DataObject = value;
            }
        }

        
        bool filtroCodPostalActivo;
        LexnetSujetos sujetoLexnet;
        Modelo.DAOs.DireccionesDao.tipoDireccion? tipoTablaDireccion;
        private DataTable _poblaciones = null;
        /// <summary>
        /// Town table, fetched from ServicioComun on first use and then kept for the life of the
        /// form. A null result is fetched again on the next read.
        /// </summary>
        private DataTable poblaciones
        {
            get
            {
                if (_poblaciones == null) _poblaciones = Modelo.Factorias.Servicios.ServicioComun.obtenerPoblaciones(instancia);
                return _poblaciones;
            }
        }

        /// <summary>
        /// Direct cast: throws InvalidCastException if the stored context is not a ContextoCom.
        /// Every service call in this form passes this value.
        /// </summary>
        private string instancia
        {
            get { return ((Modelo.Contexto.ContextoCom)contexto).instancia; }
        }

        private Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero tipo { get; set; }
        /// <summary>
        /// Converts the selected tab's Tag to an int and then to the enum. For example, a Tag of
        /// "2" or 2 gives (pestañas)2. A missing page or Tag gives Ninguna. A Tag that cannot be
        /// converted to an int throws.
        /// </summary>
        private frmEditarJuridico.pestañas PestañaSeleccionada
        {
            get
            {
                DevExpress.XtraTab.XtraTabPage pestaña = this.tabPrincipal.SelectedTabPage;

                if (pestaña == null || pestaña.Tag == null) return pestañas.Ninguna;

                else return (pestañas)Convert.ToInt32(pestaña.Tag);
            }
        }

        /// <summary>
        /// True for six kinds: Abogados, Procuradores, Colitigantes, Isp, Contrarios and Asegurado.
        /// The parentheses do not change the result, because every term is joined by OR.
        /// CargaEventos uses this flag to make the mail field read-only and route edits through
        /// handlers.
        /// </summary>
        private bool EsFicheroConVariosCorreos
        {
            get
            {
                return (tipo == Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Abogados ||
                    tipo == Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Procuradores ||
                    tipo == Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Colitigantes ||
                    tipo == Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Isp ||
                    tipo == Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Contrarios) || 
                    tipo == Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Asegurado;
            }
        }

        #region ConstantesErrorIBAN
        
        /// <summary>
        /// Prompt texts for IBAN problems, worded as yes/no questions. The second one offers to
        /// generate the IBAN instead of continuing.
        /// </summary>
        string ERROR_IBAN_CODPAIS = "El código del país del IBAN solo puede contener letras.  ¿Deseas continuar? ";
        string ERROR_IBAN_DIGITOCONTROL = "Los dígitos de control de la cuenta corriente no son correctos. ¿Deseas continuar?";
        string ERROR_IBAN_IBANINCORRECTO = "El código del IBAN no es correcto, " + Environment.NewLine + Environment.NewLine +
            "¿Deseas generarlo automáticamente?";
        string ERROR_IBAN_CUENTAINCORRECTA = "El código del IBAN no es correcto, " + Environment.NewLine + Environment.NewLine +
            "¿Deseas continuar?";
        #endregion

        /// <summary>
        /// Starts true. esAlta below only becomes true through CrearFicha, so it marks a record
        /// created in this session.
        /// </summary>
        private bool guardar = true;
        bool esAlta = false;

        #region Controles
        /// <summary>
        /// Designer-created controls. The MNCampo fields are the bound inputs filled by the
        /// CargarDatos… methods, and the XtraTabPage/pnlPestaña pairs are the tabs that
        /// CargarRejillas fills.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ContextMenuStrip mnuOpciones;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.IxraLix.MNSplitContainer mnSplitContainer;
        private System.Windows.Forms.Panel pnlPestañas;
        private Controles.MNCampo mnNombre;
        private Controles.MNCampo mnNIF;
        private Controles.MNCampo mnDireccion;
        private Controles.MNCampo mnPoblacion;
        private Controles.MNCampo mnCodPostal;
        private Controles.MNCampo mnProvincia;
        private Controles.MNCampo mnPais;
        private System.Windows.Forms.Panel pnlContenido;
        private System.Windows.Forms.Panel panel3;
        private Controles.MNCampo mnMovil;
        private Controles.MNCampo mnFax;
        private Controles.MNCampo mnTlf3;
        private Controles.MNCampo mnTlf2;
        private Controles.MNCampo mnPagWeb;
        private Controles.MNCampo mnTlf1;
        private Controles.MNCampo mnMail;
        private System.Windows.Forms.ToolStripMenuItem imprimirEnWordToolStripMenuItem;
        private System.Windows.Forms.Label lblTitulo;
        private Controles.MNCampo mnCCCuentaBancaria;
        private Controles.MNCampo mnColegiado;
        private Controles.MNCampo mnEspecialidadPersonal;
        private Controles.MNCampo mnTipo;
        private Controles.MNCampo mnDespacho;
        private Controles.IxraLix.MNTabControl tabPrincipal;
        private DevExpress.XtraTab.XtraTabPage pgNotas;
        private Controles.RichHtmlEditor txtNotas1;
        private DevExpress.XtraTab.XtraTabPage pgDocumentacion;
        private Comun.Expedientes.Pestañas.pnlPestañaDocumentacion pnlPestañaDocumentacion;
        private DevExpress.XtraTab.XtraTabPage pgExpRelacionados;
        private Comun.Expedientes.Pestañas.pnlPestañaExpedientes pnlPestañaExpRelacionados;
        private DevExpress.XtraTab.XtraTabPage pgTerceros;
        private Comun.Expedientes.Pestañas.pnlPestañaClientes pnlPestañaTerceros;
        private DevExpress.XtraTab.XtraTabPage pgContactos;
        private Comun.Contactos.pnlPestañaContactos pnlPestañaContactos;
        private DevExpress.XtraTab.XtraTabPage pgPeritosPersonal;
        private Comun.Peritos.pnlPestañaPeritosPersonal pnlPestañaPeritosPersonal;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.PictureBox btnCorreo;
        private System.Windows.Forms.PictureBox btnOpciones;
        private Controles.IxraLix.DaltaVia_WinForms btnPoder;
        private System.Windows.Forms.ToolTip toolTip1;
        private Controles.MNCampo mnLexnet;
        private Controles.MNCampo mnEstado;
        private DevExpress.XtraTab.XtraTabPage pgOtrosDatos;
        private Comun.Expedientes.Pestañas.pnlPestañaOtrosDatos pnlPestañaOtros;
        private Controles.MNCampo mnNacionalidad;
        private DevExpress.XtraTab.XtraTabPage pgPartidosJudiciales;
        private Comun.Pestañas.pnlPestañaPartidosJudiciales pnlPestañaPartidosJudiciales1;
        private System.Windows.Forms.Panel pnlInmueble;
        private Controles.MNCampo mnCCCInm;
        private Controles.MNCampo mnNum5;
        private Controles.MNCampo mnNum4;
        private Controles.MNCampo mnNum3;
        private Controles.MNCampo mnNum2;
        private Controles.MNCampo mnNum1;
        private Controles.MNCampo mnNumInm;
        private Controles.MNCampo mnFechaAlta;
        private DevExpress.XtraTab.XtraTabPage pgInformacionLegal;
        private DevExpress.XtraTab.XtraTabPage pgContrarios;
        private Comun.Expedientes.Pestañas.pnlPestañaContrarios pnlPestañaContrarios;
        private System.Windows.Forms.ContextMenuStrip mnu;
        private System.Windows.Forms.PictureBox btnConfiguracion;
        private System.Windows.Forms.ContextMenuStrip mnuConfiguracion;
        private System.Windows.Forms.ToolStripMenuItem alertaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuConfigurarComunicaciones;
        #endregion

        /// <summary>
        /// Only builds the controls. With contexto left null, inicializar, the data properties and
        /// loading cannot be used after this constructor.
        /// </summary>
        public frmEditarJuridico()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Maps null codes to -1 so later code can test for -1 instead of null. For Procuradores
        /// and Juzgados on a Lexnet-enabled configuration it also ensures the Lexnet dummy exists
        /// before the form is used. The configuration is read from the contexto passed in, so it
        /// must not be null here.
        /// </summary>
        public frmEditarJuridico(Modelo.Contexto.ContextoUsu contexto, Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero tipo, Int32? icodigo, Int32? icodigoasociado = null)
        {
            InitializeComponent();

            this.contexto = contexto; 
            this.icodigo = icodigo ?? -1;
            this.icodigoasociado = icodigoasociado ?? -1;
            this.tipo = tipo;

            switch (tipo)
            {
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Procuradores:
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Juzgados:
                    #region Asegurar que existe el Dummy del Lexnet en caso de que tengamos un servicio Lexnet creado
                    // The check reads the passed context, but the dummy check runs against the
                    // application-wide AppContext.ContextoUsu, not this form's contexto.
                    if (ObtenerConfiguracion.esVersionConLexnet(configuracion))
                        GlobalesLexnet.comprobarDummyLexnet(Comun.AppContext.AppContext.ContextoUsu);
                    #endregion
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The order matters. Field visibility and tab labels come first, then geography and
        /// combos, so the controls exist with their lists before values are written into them.
        /// Handlers and masks are set next, then the title. Only after that is the record created
        /// or loaded, and the button visibility set last.
        /// </summary>
        public void inicializar()
        {
            this.Icon = IconHelper.BuscarIconoFicheros(this.tipo);

            MostrarOcultarCampos();
            PonerEtiquetasTab();

            // Contrarios on a configuration with usarTablaDireccion skip the shared
            // town/province/postcode/country wiring. Every other kind gets it.
            if (!(tipo == ServicioFicheros.TipoFichero.Contrarios && configuracion.usarTablaDireccion)) GestionGeografica.InicializarDatosGeograficos(instancia, mnPoblacion, mnProvincia, mnCodPostal, mnPais);

            this.RellenarCombos();

            // Handlers are added, not replaced, so calling inicializar a second time would attach
            // them twice. The two lines after this set both account fields to the same mask: two
            // optional alphanumeric positions, then 2+4+4+2+10 required digits, 24 positions in
            // total.
            CargaEventos();

            (this.mnCCCuentaBancaria.CampoMask as MaskedTextBox).Mask = "aa00-0000-0000-00-0000000000";
            (this.mnCCCInm.CampoMask as MaskedTextBox).Mask = "aa00-0000-0000-00-0000000000";

            string titulo;
            // Promotoras and the four free-file kinds take their title from the configured label
            // table, indexed by TipoToNumPerso. Any other kind uses its enum name, so Abogados
            // gives "Abogados".
            switch (tipo)
            {
                case ServicioFicheros.TipoFichero.Promotoras: titulo = AppContext.AppContext.EtiquetasIni.TituloFormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)]; break;
                case ServicioFicheros.TipoFichero.FicheroLibre: titulo = AppContext.AppContext.EtiquetasIni.TituloFormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.FicheroLibre)]; break;
                case ServicioFicheros.TipoFichero.FicheroLibre1: titulo = AppContext.AppContext.EtiquetasIni.TituloFormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.FicheroLibre1)]; break;
                case ServicioFicheros.TipoFichero.FicheroLibre2: titulo = AppContext.AppContext.EtiquetasIni.TituloFormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.FicheroLibre2)]; break;
                case ServicioFicheros.TipoFichero.FicheroLibre3: titulo = AppContext.AppContext.EtiquetasIni.TituloFormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.FicheroLibre3)]; break;
                default: titulo = Enum.GetName(typeof(ServicioFicheros.TipoFichero), tipo); break;
            }

            // Sets the generic title with false. The load methods later call this again with the
            // record's name and true.
            cambiarEtiquetasForm(titulo, false);

            // A new record is saved straight away by CrearFicha. An existing one is read by kind
            // in CargarDatos.
            if (icodigo == -1) CrearFicha(); else this.CargarDatos();

            // The power-of-attorney button shows only for lawyers and court representatives.
            btnPoder.Visible = this.tipo == ServicioFicheros.TipoFichero.Abogados || this.tipo == ServicioFicheros.TipoFichero.Procuradores;

            // For Procuradores, Contrarios and Abogados, the configuration button appears if
            // either of its two menu items is enabled, and each item follows its own setting.
            // Colaboradores can only reach the alert item: the communications item is hidden and
            // the alert item keeps its designer visibility. All other kinds hide the button.
            switch (tipo)
            {

                case ServicioFicheros.TipoFichero.Procuradores:
                case ServicioFicheros.TipoFichero.Contrarios:
                case ServicioFicheros.TipoFichero.Abogados:
                    btnConfiguracion.Visible = configuracion.bAlertaImplicadosExpediente || configuracion.mostrarConfigurarComunicaciones;
                    alertaToolStripMenuItem.Visible = configuracion.bAlertaImplicadosExpediente;
                    mnuConfigurarComunicaciones.Visible = configuracion.mostrarConfigurarComunicaciones;
                    break;
                case ServicioFicheros.TipoFichero.Colaboradores:
                    btnConfiguracion.Visible = configuracion.bAlertaImplicadosExpediente;
                    mnuConfigurarComunicaciones.Visible = false;
                    break;
                default:
                    btnConfiguracion.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Mail handling applies only to kinds that can hold several addresses. Every kind gets the
        /// Lexnet field handlers.
        /// </summary>
        private void CargaEventos()
        {
            if (EsFicheroConVariosCorreos)
            {
                // Read-only, so the address list can only change through the double-click or
                // keypress handlers.
                mnMail.SoloLectura = true;

                mnMail.CampoTexto.DoubleClick += mnMail_GestionDirCorreo_Click;
                mnMail.CampoTexto.KeyPress += mnMail_GestionDirCorreo_KeyPress;
            }

            mnLexnet.CampoTexto.KeyPress += mnLexnet_KeyDown;
            mnLexnet.CampoTexto.DoubleClick += mnLexnet_DblClick;
        }

        /// <summary>
        /// Marks the session as a new record, sets the status field to "Alta" and calls
        /// guardarDatos right away, before the user has entered anything.
        /// </summary>
        private void CrearFicha()
        {
            esAlta = true;
            mnEstado.Valor = "Alta";

            guardarDatos();
        }

        /// <summary>
        /// The only combo filled here is the status list.
        /// </summary>
        private void RellenarCombos()
        {
            CargarEstados(true);
        }

        /// <summary>
        /// Resolves the attachment type first, for every tab. A kind not listed in the switch, such
        /// as PeritosPersonal, throws NotImplementedException before any tab is touched, whatever
        /// tab is selected.
        /// </summary>
        private void CargarRejillas()
        {
            frmEditarJuridico.pestañas pestañaSeleccionada = PestañaSeleccionada;

            Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto tipoAdjunto;
            switch (tipo)
            {
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Contrarios:
                    tipoAdjunto = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Contrario;
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Abogados:
                    tipoAdjunto = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Abogado;
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Notarías:
                    tipoAdjunto = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Notaria;
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Peritos:
                    tipoAdjunto = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Perito;
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Organismo:
                    tipoAdjunto = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Organismo;
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Juzgados:
                    tipoAdjunto = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.juzgados;
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Procuradores:
                    tipoAdjunto = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Procurador;
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Colaboradores:
                    tipoAdjunto = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Colaborador;
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Colitigantes:
                    tipoAdjunto = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Colitigante;
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Asegurado:
                    tipoAdjunto = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Asegurado;
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.FicheroLibre1:
                    tipoAdjunto = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.FicheroLibre1;
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.FicheroLibre2:
                    tipoAdjunto = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.FicheroLibre2;
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.FicheroLibre3:
                    tipoAdjunto = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.FicheroLibre3;
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.FicheroLibre:
                    tipoAdjunto = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.FicheroLibre;
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Talleres:
                    tipoAdjunto = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Taller;
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Inmuebles:
                    tipoAdjunto = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Inmuebles;
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Inmobiliarias:
                    tipoAdjunto = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Inmobiliarias;
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Promotoras:
                    tipoAdjunto = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Promotoras;
                    break;
                default:
                    throw new NotImplementedException("Opción No disponible");
            }

            // Only the tab currently selected is loaded. Ninguna and tabs without a case, such as
            // notes, do nothing here.
            switch (pestañaSeleccionada)
            {
                case frmEditarJuridico.pestañas.Documentación:
                    pnlPestañaDocumentacion.CargarDatos(contexto, icodigo, tipoAdjunto);
                    break;
                case frmEditarJuridico.pestañas.Expedientes:
                    // The related-files grid is shown without its buttons.
                    pnlPestañaExpRelacionados.MostrarBotonesGrid = false;
                    pnlPestañaExpRelacionados.CargarDatos(contexto, icodigo, tipoAdjunto);
                    break;
                case frmEditarJuridico.pestañas.Terceros:
                    // Inmuebles keep the grid buttons on the third-party tab. Every other kind
                    // hides them. The relation is stored in its table through
                    // guardarRelacionEnTabla.
                    if (tipo != ServicioFicheros.TipoFichero.Inmuebles) pnlPestañaTerceros.MostrarBotonesGrid = false;
                    pnlPestañaTerceros.CargarDatosJuridicos(contexto, icodigo, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Tercero,tipo, guardarRelacionEnTabla:true);
                    break;
                case frmEditarJuridico.pestañas.Contactos:
                    // The second argument tells the contacts panel whether the code is still -1,
                    // meaning a record with no code yet.
                    pnlPestañaContactos.CargarDatosFichero(contexto, this.icodigo == -1, tipo, this.icodigo);
                    break;
                case frmEditarJuridico.pestañas.Personal:
                    pnlPestañaPeritosPersonal.CargarDatos(contexto, icodigo);
                    break;
                case frmEditarJuridico.pestañas.PartidosJudiciales:
                    pnlPestañaPartidosJudiciales1.Inicializar(contexto, icodigo);
                    break;
                case frmEditarJuridico.pestañas.Contrarios:
                    // Opposing parties are loaded by kind and code, with the last flag false.
                    pnlPestañaContrarios.CargarDatos(contexto, tipo, icodigo, false);
                    break;
            }
        }

        /// <summary>
        /// Dispatches by kind to the matching service lookup and loader. Notarías use number 2.
        /// Promotoras and the free-file kinds compute their number with TipoToNumPerso. Inmuebles
        /// and Inmobiliarias read through the DataObject cache instead of calling the service
        /// directly. A kind with no case loads nothing.
        /// </summary>
        private void CargarDatos()
        {
            switch (tipo)
            {
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Contrarios:
                    CargarDatosContrarios(Modelo.Factorias.Servicios.ServicioContrarios.buscarContrario(instancia, numEmpresa, icodigo));
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Abogados:
                    CargarDatosAbogados(Modelo.Factorias.Servicios.ServicioAbogados.buscarAbogado(instancia, numEmpresa, icodigo));
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Procuradores:
                    CargarDatosProcuradores(Modelo.Factorias.Servicios.ServicioProcuradores.buscarProcurador(instancia, numEmpresa, icodigo));
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Juzgados:
                    CargarDatosJuzgados(Modelo.Factorias.Servicios.ServicioJuzgados.buscarJuzgado(instancia, numEmpresa, icodigo, true));
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Colaboradores:
                    CargarDatosColaborador(Modelo.Factorias.Servicios.ServicioColaboradores.buscarColaborador(instancia, numEmpresa, icodigo));
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Notarías:
                    CargarDatosNotaria(Modelo.Factorias.Servicios.ServicioFicherosPersonales.buscarFicheroPersonal(instancia, numEmpresa, icodigo, 2));
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Peritos:
                    CargarDatosPeritos(Modelo.Factorias.Servicios.ServicioFicherosPersonales.buscarPerito(instancia, numEmpresa, icodigo));
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.PeritosPersonal:
                    CargarDatosPeritosPersonal(Modelo.Factorias.Servicios.ServicioPeritosPersonal.buscarPeritospersonal(instancia, numEmpresa, icodigo));
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Organismo:
                    CargarDatosOrganismos(Modelo.Factorias.Servicios.ServicioOrganismos.buscarOrganismo(instancia, numEmpresa, icodigo));
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Colitigantes:
                    CargarDatosColitigantes(Modelo.Factorias.Servicios.ServicioColitigantes.buscarColitiga(instancia, numEmpresa, icodigo));
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Asegurado:
                    CargarDatosAsegurados(Modelo.Factorias.Servicios.ServicioAsegurados.buscarAsegurados(instancia, numEmpresa, icodigo));
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.FicheroLibre1:
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.FicheroLibre2:
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.FicheroLibre3:
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.FicheroLibre:
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Promotoras:
                    // Shared path for the free-file kinds and Promotoras. The same number selects
                    // both the record and the loader's behaviour.
                    Int32 numPerso = ServicioFicheros.TipoToNumPerso(this.tipo);
                    CargarDatosFicheroLibre(Modelo.Factorias.Servicios.ServicioFicherosPersonales.buscarFicheroPersonal(instancia, numEmpresa, icodigo, numPerso), numPerso);
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Talleres:
                    CargarDatosTaller(Modelo.Factorias.Servicios.ServicioFicherosPersonales.buscarTaller(instancia, numEmpresa, icodigo));
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Inmuebles:
                    var inmueble = (Modelo.Entidades.PersoX.inmueble)DataObject;
                    CargarDatosInmuebles(inmueble);
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Inmobiliarias:
                    var inmobiliaria = (Modelo.Entidades.PersoX.perso5)DataObject;
                    cargarDatosPersoX(inmobiliaria);
                    break;
            }

            // Any record whose status comes back empty is shown as "Alta". Convert.ToString turns
            // a null value into an empty string first.
            if (Modelo.Conversores.Cadenas.strVacio(Convert.ToString(mnEstado.Valor))) mnEstado.Valor = "Alta";
        }

        /// <summary>
        /// Copies the expert's fields into the shared controls. The nationality goes into the
        /// country field, and the expert type goes into mnTipo. The perito must not be null, since
        /// every line dereferences it. The bank account passes through ComprobarCuentaBanco before
        /// display. The title is reset with the expert's name and true.
        /// </summary>
        private void CargarDatosPeritos(Modelo.Entidades.peritos perito)
        {
            mnNombre.Valor = perito.nombre;
            mnNIF.Valor = perito.nif;

            mnPais.Valor = perito.nacionalidad;
            mnCodPostal.Valor = perito.codpostal;
            mnProvincia.Valor = perito.provincia;
            mnPoblacion.Valor = perito.poblacion;
            mnDireccion.Valor = perito.domicilio;
            mnMail.Valor = perito.email;
            mnPagWeb.Valor = perito.pagweb;
            mnTlf1.Valor = perito.telefono1;
            mnTlf2.Valor = perito.telefono2;
            mnTlf3.Valor = perito.telefono3;
            mnTipo.Valor = perito.tipoperito;
            mnCCCuentaBancaria.Valor = ComprobarCuentaBanco(perito.cuentabanco);
            mnFax.Valor = perito.fax;
            mnEstado.Valor = perito.estado;
            mnMovil.Valor = perito.movil;
            // Notes are tried as RTF first. If the editor throws for any reason, the same text is
            // shown as plain text instead.
            try
            {
                txtNotas1.TextoRtf = perito.notas;
            }
            catch
            {
                txtNotas1.TextoPlano = perito.notas;
            }

            cambiarEtiquetasForm(perito.nombre, true);

        }
        /// <summary>
        /// Same pattern as the expert loader, with two differences: the specialty goes into
        /// mnEspecialidadPersonal instead of mnTipo, and the source entity is a peritospersonal.
        /// </summary>
        private void CargarDatosPeritosPersonal(Modelo.Entidades.peritospersonal peritopersonal)
        {
            mnNombre.Valor = peritopersonal.nombre;
            mnNIF.Valor = peritopersonal.nif;

            mnPais.Valor = peritopersonal.nacionalidad;
            mnCodPostal.Valor = peritopersonal.codpostal;
            mnProvincia.Valor = peritopersonal.provincia;
            mnPoblacion.Valor = peritopersonal.poblacion;
            mnDireccion.Valor = peritopersonal.domicilio;
            mnMail.Valor = peritopersonal.email;
            mnPagWeb.Valor = peritopersonal.pagweb;
            mnTlf1.Valor = peritopersonal.telefono1;
            mnTlf2.Valor = peritopersonal.telefono2;
            mnTlf3.Valor = peritopersonal.telefono3;
            mnEspecialidadPersonal.Valor = peritopersonal.especialidad;
            mnCCCuentaBancaria.Valor = ComprobarCuentaBanco(peritopersonal.cuentabanco);
            mnFax.Valor = peritopersonal.fax;
            mnEstado.Valor = peritopersonal.estado;
            mnMovil.Valor = peritopersonal.movil;
            // RTF first, then plain text on any exception, the same fallback used for the other
            // kinds.
            try
            {
                txtNotas1.TextoRtf = peritopersonal.notas;
            }
            catch
            {
                txtNotas1.TextoPlano = peritopersonal.notas;
            }
            cambiarEtiquetasForm(peritopersonal.nombre, true);
        }
        /// <summary>
        /// The organisation's cif fills the NIF field, and its telefono fills the first phone.
        /// Mobile, bank account and type are not set here, so those controls keep whatever they
        /// already held.
        /// </summary>
        private void CargarDatosOrganismos(Modelo.Entidades.Generic.organism organismo)
        {
            mnNombre.Valor = organismo.nombre;
            mnNIF.Valor = organismo.cif;

            mnPais.Valor = organismo.nacionalidad;
            mnCodPostal.Valor = organismo.codpostal;
            mnProvincia.Valor = organismo.provincia;
            mnPoblacion.Valor = organismo.poblacion;
            mnDireccion.Valor = organismo.domicilio;
            mnMail.Valor = organismo.email;
            mnPagWeb.Valor = organismo.pagweb;
            mnTlf1.Valor = organismo.telefono;
            mnTlf2.Valor = organismo.telefono2;
            mnTlf3.Valor = organismo.telefono3;
            mnFax.Valor = organismo.fax;
            mnEstado.Valor = organismo.estado;
            // Same RTF-then-plain-text fallback for the organisation's notes.
            try
            {
                txtNotas1.TextoRtf = organismo.notas;
            }
            catch
            {
                txtNotas1.TextoPlano = organismo.notas;
            }
            cambiarEtiquetasForm(organismo.nombre, true);
        }
    }
}
