/*
 * Declares the state of the form that edits an actuación. It holds setting-key constants, values
 * kept while a record is loaded and saved, configuration values chosen for the current client or
 * case, and references to the input wrappers, panels, tabs, grid columns and menus the form lays
 * out. The documentation panel and the five notes panels are built lazily. The first read of each
 * property creates the panel, adds it to its tab page, docks it and caches it in a backing field,
 * so later reads return the same instance. The hosting tab page fields must be assigned before any
 * of these properties is read.
 */
using Controles;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioEstadosCita;
using Modelo.Validacion.Historial;
using System;
using System.Collections.Generic;
using Comun.Facturas.Forms;

namespace Comun
{
    public partial class frmEditarActuacion : Comun.Clientes.Auxiliar.MNMultipleForm, Comun.Auxiliar.IRefrescable
    {
        #region/* ****** CLAVES DE REGISTRO, CONSTANTES, PARAMETROS CONSTRUCCION, ETC ****** */
        /// <summary>
        /// CarpetaRegistroGlobal is a single top-level name, while CarpetaRegistro is a deeper
        /// path. CarpetaRegistro is a verbatim string, so its backslashes stay literal separators
        /// rather than escape sequences.
        /// </summary>
        private const string CarpetaRegistroGlobal = "GestorConsultas";
        /// <summary>
        /// The client key and the expediente key are distinct strings, so an entry stored under one
        /// can never be read back through the other.
        /// </summary>
        private const string ClaveTipoActuacionCliente = "TipoActuacionCliente";
        private const string ClaveTipoActuacionExpediente = "TipoActuacionExpediente";
        private const string CarpetaRegistro = @"Comun\Historial\frmEditarActuacion";
        /// <summary>
        /// Because this is a const bool, every test against it is fixed when compiled. While it
        /// stays true, a branch that needs it to be false can never run.
        /// </summary>
        private const bool soloSupervisor = true;

        /// <summary>
        /// DateTime is a value type, so until it is assigned this holds DateTime.MinValue, not
        /// null. A comparison against it before assignment sees that minimum date as if it were
        /// real.
        /// </summary>
        private DateTime fechaAnterior;
        /// <summary>
        /// Nullable, so "no aviso date" is kept apart from any real date. Read .Value only after
        /// checking HasValue, or InvalidOperationException is thrown.
        /// </summary>
        private DateTime? fechaAvisoAnterior;
        /// <summary>
        /// codigo, iyear and inumexp default to 0 until assigned, so 0 cannot be told apart from a
        /// key that was never set.
        /// </summary>
        private int codigo;
        private int iyear;
        private int inumexp;
        /// <summary>
        /// The year and the client type of a traspaso are kept as a pair. Null in
        /// _tipoClienteTraspasar means no type has been chosen, which a plain enum could not
        /// express.
        /// </summary>
        private int _iyearTraspasar;
        private ServicioClientes.tipoCliente? _tipoClienteTraspasar;
        /// <summary>
        /// An enum field that has never been assigned holds the member whose underlying value is 0,
        /// not an "unset" marker.
        /// </summary>
        private Modelo.Plantillas.tipoPlantilla tipoPlantilla;
        /// <summary>
        /// The service references start as null. Any call through them before they are created
        /// throws NullReferenceException.
        /// </summary>
        private Modelo.Servicios.ServicioHistorial.ServicioHistorial servicioHistorial;
        private ServicioClientes serviciocliente;
        private Modelo.Servicios.ServicioAudiometria.ServicioAudiometria servicioAudiometria;
        /// <summary>
        /// Defaults to false until set.
        /// </summary>
        private bool cerrar;
        private GestorPestañas gestorPestañas;
        /// <summary>
        /// The list is null until an instance is assigned, so reading Count or calling Contains
        /// before that throws.
        /// </summary>
        private List<int> historialPredefinidas;
        private string referenciaInicial;
        /// <summary>
        /// A public mutable field, so any caller holding the form can overwrite it at any time,
        /// with no validation.
        /// </summary>
        public int icodoporpredef;
        #endregion

        #region/* *********** PARAMETROS DE CONSTRUCCION/AUXILIARES DE ACTUACIONES ***************/
        /// <summary>
        /// These are the values an actuación is built from. fechaActuacion is a DateTime, while the
        /// start time, end time and elapsed time are kept as strings.
        /// </summary>
        private DateTime fechaActuacion;
        private string horaInicio, horaFin, tiempoAct;
        private string descripcion;
        private string tipoAct;
        /// <summary>
        /// A plain bool, so a new form starts with realizada false unless something assigns it.
        /// </summary>
        private bool realizada;
        private string aula;
        private Modelo.Contexto.ContextoUsu contexto;
        /// <summary>
        /// A public const is copied into every assembly that uses it when that assembly is
        /// compiled. If this text changes, callers in other projects keep the old value until they
        /// are rebuilt.
        /// </summary>
        public const string PLAN_INDIVIDUAL = "Plan Individual";
        private string tipoClase;
        #endregion

        #region/* *** PARAMETROS AUXILIARES PARA FUNCIONAMIENTO DEL FORMULARIO *** */
        /// <summary>
        /// These two flags are non-nullable shorts, so they start at 0. The email operation code
        /// beside them is nullable, so a missing code stays null instead of 0.
        /// </summary>
        private short dctoenaltasSeleccionada;
        private short emailenaltasSeleccionada;
        private short? codopeemailenaltasSeleccionada;
        /// <summary>
        /// Five optional dates. Each stays null unless a value is set, and must be checked with
        /// HasValue before .Value is read.
        /// </summary>
        private DateTime? campofecha1Seleccionada;
        private DateTime? campofecha2Seleccionada;
        private DateTime? campofecha3Seleccionada;
        private DateTime? campofecha4Seleccionada;
        private DateTime? campofecha5Seleccionada;
        /// <summary>
        /// Nullable shorts, so null (no value chosen) and 0 remain different states.
        /// </summary>
        private short? conlinkaltasSeleccionada;
        private short? conlinkSeleccionada;
        private short? emailwordenaltasSeleccionada;
        private string tipocuentaSeleccionada;
        /// <summary>
        /// Nullable short: null is a state separate from every numeric code.
        /// </summary>
        private short? honogasto;
        private string campoSeleccionada;
        /// <summary>
        /// Each DataTable is null until a table is loaded into it. Reading Rows before that throws.
        /// </summary>
        private System.Data.DataTable cuentasIVA;
        private System.Data.DataTable cuentasIRPF;

        // Valores para los detalles del cliente desde opcion de menú del expediente
        private string linkSeleccionada = null, tituloSeleccionada;
        /// <summary>
        /// The explicit null matches the default for Nullable&lt;DateTime&gt;, so both bounds begin
        /// unset.
        /// </summary>
        private DateTime? fechaDesde = null, fechaHasta = null;
        /// <summary>
        /// Public, so code outside the form can set this flag directly after construction.
        /// </summary>
        public bool _desdeAgenda;
        /// <summary>
        /// Held through the interface type, so any implementation of IValidadorSegexp can be
        /// supplied.
        /// </summary>
        private IValidadorSegexp validadorSegexp;
        #endregion

        #region/* ***** PARAMETROS ESTATICOS/ENUMS NO ESPECIFICOS DE FORMEDITARACTUACION ***** */
        /// <summary>
        /// These three fields are static, so every open instance of this form shares one copy. A
        /// value written by one form is what the next form reads.
        /// </summary>
        static Modelo.Conversores.Colores.IdTipos tablaFormularioColor;
        static string instanciaFormularioColor;
        static ServicioEstadosCita.TipoTablaEstados tipoTablaEstados;
        #endregion /* *********************************** */

        #region /* ************ PROPIEDADES CONTROLES Y CAMPOS INTERNOS ************* */
        /// <summary>
        /// Typed as the IActuacion interface, so it can hold any entity that implements it. It is
        /// null until a record is assigned.
        /// </summary>
        private Modelo.Entidades.IActuacion actuacionalmostrar;
        /// <summary>
        /// BackgroundWorker runs its DoWork handler on a thread-pool thread. Any control touched
        /// from that handler must be reached through Invoke.
        /// </summary>
        private System.ComponentModel.BackgroundWorker autoGuardado;
        /// <summary>
        /// A key of four parts: client code, line, case number and year. All four start at 0.
        /// </summary>
        private int icodcli_clave;
        private int linea_clave;
        private int inumexp_clave;
        private int iyear_clave;
        /// <summary>
        /// Defaults to false, so the background save starts inactive.
        /// </summary>
        private bool autoGuardadoActivo;
        /// <summary>
        /// A delegate that stays null until a method is assigned to it. Invoking it while null
        /// throws NullReferenceException; invoking it with ?.Invoke() avoids that.
        /// </summary>
        private System.Action accion;
        /// <summary>
        /// Null until a client entity is assigned.
        /// </summary>
        private Modelo.Entidades.clientes clienteSeleccionado;
        /// <summary>
        /// The text recommends creating these forms through the AuxActuaciones methods
        /// (CrearNuevaActuacion, CrearFormEditarActu, ModificarActuacion) or the static factory
        /// methods, instead of calling the constructors directly.
        /// </summary>
        private const string AVISO = @"Si es posible intentar no referenciar más los constructores de frmEditarActuacion. Usar preferentement los métodos de AuxActuaciones (CrearNuevaActuacion, CrearFormEditarActu o ModificarActuacion), o al menos los métodos estáticos de esta clase que devuelven un formulario, para reducir el número y complejidad de los constructores actuales";
        /// <summary>
        /// MNCampo wrappers for the main fields of the record. Each one is a separate control
        /// reference that is null until assigned.
        /// </summary>
        private MNCampo mnTxtDueño;
        private MNCampo mnDtAlta;
        private MNCampo mnChkDiasHabiles;
        private MNCampo mnTxtOrden;
        private MNCampo mnTxtNumOrden;
        private MNCampo mnTxtRef;
        private MNCampo mnTxtObjetivo;
        private MNCampo mnTxtDescripcion;
        private MNCampo mnDtActuacion;
        private MNCampo mnTxtHoraInicio;
        private MNCampo mnTxtHoraFinal;
        private MNCampo mnChkAviso;
        private MNCampo mncbxEmergente;
        private MNCampo mnDtRealizacion;
        private MNCampo mnChkRealizada;
        private MNCampo mnTxtUsuario;
        private MNCampo mnTxtFechaResolucion;
        private MNCampo mnTxtDescripcion2;
        private MNCampo mnCmbTipoPlanTrabajo;
        private MNCampo mnChkPrioridad;
        private MNCampo mnChkAgenda;
        private MNCampo mnChkTr;
        private MNCampo mnChkFacturar;
        private MNCampo mnChkWeb;
        private MNCampo mnTxtUnidades;
        private MNCampo mnTxtImporte;
        private MNCampo mnTxtCoste;
        private MNCampo mnTxtPrecio;
        private MNCampo mnCbxTipoActuacion;
        private MNCampo mnCbxTipoPlazo;
        private MNCampo mnTxtAula;
        private MNCampo mnTxtNumAsunto;
        private MNCampo mnTxtCreadaPor;
        private MNCampo mnChkCancel;
        private MNCampo mnCbxTipoCancel;
        private MNCampo mnTxtFechaAviso;
        private MNCampo mnTxtHoraAviso;
        private MNCampo mnTxtDiagnostico;
        private MNCampo mnTxtPonderacion;
        private MNCampo mnTxtEvolucionPIA;
        private MNCampo mnTxtEstadoPIA;
        /// <summary>
        /// Twelve separate estado combo fields. They are individual fields, not an array, so each
        /// is reached by its own name.
        /// </summary>
        private MNCampo mnCmbEstado;
        private MNCampo mnCmbEstado2;
        private MNCampo mnCmbEstado3;
        private MNCampo mnCmbEstado4;
        private MNCampo mnCmbEstado5;
        private MNCampo mnCmbEstado6;
        private MNCampo mnCmbEstado7;
        private MNCampo mnCmbEstado8;
        private MNCampo mnCmbEstado9;
        private MNCampo mnCmbEstado10;
        private MNCampo mnCmbEstado11;
        private MNCampo mnCmbEstado12;
        /// <summary>
        /// A user carousel control, held next to the user number and user fields that follow.
        /// </summary>
        private MNCarruselUsuarios carrusel;
        private MNCampo mnTxtTiempo;
        private MNCampo mnTxtTiempoPrevisto;
        private MNCampo mnTxtNumUsuario;
        /// <summary>
        /// Plain WinForms controls, each null until assigned.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.NumericUpDown upDownUsuario;
        private System.Windows.Forms.Button btnUsuarios;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.DateTimePicker dateTimePicker5;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.DateTimePicker dateTimePicker6;
        private System.Windows.Forms.Panel panelBottom;
        /// <summary>
        /// The cancel and accept buttons use the DaltaVia_WinForms control type, not
        /// System.Windows.Forms.Button.
        /// </summary>
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private System.Windows.Forms.Panel panelEstados;
        private System.Windows.Forms.Label lbTipoPlanTrabajo;
        private System.Windows.Forms.Panel panelDescripcion;
        private System.Windows.Forms.Label lblDescripcionActu;
        /// <summary>
        /// There are two predefined-text buttons, btnPredefinidas and btnPredefinidas2, with
        /// separate references.
        /// </summary>
        private System.Windows.Forms.Button btnPredefinidas;
        private System.Windows.Forms.Panel panelFechaAlta;
        private System.Windows.Forms.NumericUpDown upDownDias;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2Right;
        private System.Windows.Forms.Panel pnlFila4;
        private System.Windows.Forms.Panel pnlFila2;
        private System.Windows.Forms.Panel pnlFila3;
        private System.Windows.Forms.Button btnPredefinidas2;
        private System.Windows.Forms.Panel pnlFila5;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox imgWeb;
        private System.Windows.Forms.PictureBox imgFacturar;
        private System.Windows.Forms.Panel pnlDueño;
        private System.Windows.Forms.Button btnSeleccionarDueño;
        private System.Windows.Forms.Panel panelObjetivo;
        private System.Windows.Forms.Button btnObjetivo;
        private System.Windows.Forms.Button btnContador;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// A System.Windows.Forms.Timer raises Tick on the UI thread. Its handler can update
        /// controls directly, but it must return quickly to keep the form responsive.
        /// </summary>
        private System.Windows.Forms.Timer timerContador;
        private System.Windows.Forms.Panel panelOrden;
        private System.Windows.Forms.Panel panelReferencia;
        private System.Windows.Forms.Label lblAvisoFacturada;
        private System.Windows.Forms.Label lblJuzgado;
        /// <summary>
        /// A DevExpress LookUpEdit, not a WinForms ComboBox, so its value and list are handled
        /// through the DevExpress editor API.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit cbxJuzgado;
        private System.Windows.Forms.Panel panelFase;
        private System.Windows.Forms.Button btnFase;
        /// <summary>
        /// A custom ColorComboBox for choosing a color.
        /// </summary>
        private Controles.PopUp.ColorComboBox cmbColor;
        private System.Windows.Forms.Panel panelJuzga;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel pnlNumOrden;
        private System.Windows.Forms.TextBox txtNumOrden;
        /// <summary>
        /// Text-box columns of a DataGridView. Each column is its own field.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn yearFactura;
        private System.Windows.Forms.DataGridViewTextBoxColumn Factura;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cobrar;
        private System.Windows.Forms.DataGridViewTextBoxColumn idcontrolmutua;
        private System.Windows.Forms.DataGridViewTextBoxColumn facturar;
        private System.Windows.Forms.DataGridViewTextBoxColumn campo6;
        private System.Windows.Forms.DataGridViewTextBoxColumn campo5;
        private System.Windows.Forms.DataGridViewTextBoxColumn campo4;
        private System.Windows.Forms.DataGridViewTextBoxColumn campo3;
        private System.Windows.Forms.DataGridViewTextBoxColumn campo2;
        private System.Windows.Forms.DataGridViewTextBoxColumn campo1;
        private System.Windows.Forms.DataGridViewTextBoxColumn porDescuento;
        private System.Windows.Forms.DataGridViewTextBoxColumn import;
        private System.Windows.Forms.DataGridViewTextBoxColumn precioUnidad;
        private System.Windows.Forms.DataGridViewTextBoxColumn unidades;
        private System.Windows.Forms.DataGridViewTextBoxColumn descrip;
        private System.Windows.Forms.DataGridViewTextBoxColumn referencia;
        private System.Windows.Forms.DataGridViewTextBoxColumn concepto;
        private System.Windows.Forms.DataGridViewTextBoxColumn idOrigen;
        /// <summary>
        /// The custom tab control that groups the form's tab pages. Each XtraTabPage field below is
        /// one page.
        /// </summary>
        private Controles.IxraLix.MNTabControl tabGrupos;
        /// <summary>
        /// Three "otros datos" tab pages. Each group of declarations has nine CustomizableComboBox
        /// fields with labels and six DateEdit fields with labels.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage tabOtrosDatos;
        private DevExpress.XtraEditors.DateEdit txtCampoFecha6;
        private DevExpress.XtraEditors.DateEdit txtCampoFecha5;
        private DevExpress.XtraEditors.DateEdit txtCampoFecha1;
        private DevExpress.XtraEditors.DateEdit txtCampoFecha4;
        private DevExpress.XtraEditors.DateEdit txtCampoFecha3;
        private DevExpress.XtraEditors.DateEdit txtCampoFecha2;
        /// <summary>
        /// A CustomizableComboBox, although the field name begins with txt.
        /// </summary>
        private Controles.CustomizableComboBox txtCampo9;
        private System.Windows.Forms.Label lblCampo9;
        private Controles.CustomizableComboBox txtCampo8;
        private System.Windows.Forms.Label lblCampo8;
        private Controles.CustomizableComboBox txtCampo7;
        private System.Windows.Forms.Label lblCampo7;
        private Controles.CustomizableComboBox txtCampo6;
        private System.Windows.Forms.Label lblCampo6;
        private Controles.CustomizableComboBox txtCampo5;
        private System.Windows.Forms.Label lblCampo5;
        private Controles.CustomizableComboBox txtCampo4;
        private System.Windows.Forms.Label lblCampo4;
        private Controles.CustomizableComboBox txtCampo3;
        private System.Windows.Forms.Label lblCampo3;
        private Controles.CustomizableComboBox txtCampo2;
        private System.Windows.Forms.Label lblCampo2;
        private System.Windows.Forms.Label lblCampoFecha6;
        private Controles.CustomizableComboBox txtCampo1;
        private System.Windows.Forms.Label lblCampoFecha5;
        private System.Windows.Forms.Label lblCampoFecha1;
        private System.Windows.Forms.Label lblCampo1;
        private System.Windows.Forms.Label lblCampoFecha4;
        private System.Windows.Forms.Label lblCampoFecha3;
        private System.Windows.Forms.Label lblCampoFecha2;
        /// <summary>
        /// Second group of fields: Campo10 to Campo18 and CampoFecha7 to CampoFecha12.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage tabOtrosDatos2;
        private DevExpress.XtraEditors.DateEdit txtCampoFecha12;
        private DevExpress.XtraEditors.DateEdit txtCampoFecha11;
        private DevExpress.XtraEditors.DateEdit txtCampoFecha7;
        private DevExpress.XtraEditors.DateEdit txtCampoFecha10;
        private DevExpress.XtraEditors.DateEdit txtCampoFecha9;
        private DevExpress.XtraEditors.DateEdit txtCampoFecha8;
        private Controles.CustomizableComboBox txtCampo18;
        private System.Windows.Forms.Label lblCampo18;
        private Controles.CustomizableComboBox txtCampo17;
        private System.Windows.Forms.Label lblCampo17;
        private Controles.CustomizableComboBox txtCampo16;
        private System.Windows.Forms.Label lblCampo16;
        private Controles.CustomizableComboBox txtCampo15;
        private System.Windows.Forms.Label lblCampo15;
        private Controles.CustomizableComboBox txtCampo14;
        private System.Windows.Forms.Label lblCampo14;
        private Controles.CustomizableComboBox txtCampo13;
        private System.Windows.Forms.Label lblCampo13;
        private Controles.CustomizableComboBox txtCampo12;
        private System.Windows.Forms.Label lblCampo12;
        private Controles.CustomizableComboBox txtCampo11;
        private System.Windows.Forms.Label lblCampo11;
        private System.Windows.Forms.Label lblCampoFecha12;
        private Controles.CustomizableComboBox txtCampo10;
        private System.Windows.Forms.Label lblCampoFecha11;
        private System.Windows.Forms.Label lblCampoFecha7;
        private System.Windows.Forms.Label lblCampo10;
        private System.Windows.Forms.Label lblCampoFecha10;
        private System.Windows.Forms.Label lblCampoFecha9;
        private System.Windows.Forms.Label lblCampoFecha8;
        /// <summary>
        /// Third group of fields: Campo19 to Campo27 and CampoFecha13 to CampoFecha18.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage tabOtrosDatos3;
        private DevExpress.XtraEditors.DateEdit txtCampoFecha18;
        private DevExpress.XtraEditors.DateEdit txtCampoFecha17;
        private DevExpress.XtraEditors.DateEdit txtCampoFecha13;
        private DevExpress.XtraEditors.DateEdit txtCampoFecha16;
        private DevExpress.XtraEditors.DateEdit txtCampoFecha15;
        private DevExpress.XtraEditors.DateEdit txtCampoFecha14;
        private Controles.CustomizableComboBox txtCampo27;
        private System.Windows.Forms.Label lblCampo27;
        private Controles.CustomizableComboBox txtCampo26;
        private System.Windows.Forms.Label lblCampo26;
        private Controles.CustomizableComboBox txtCampo25;
        private System.Windows.Forms.Label lblCampo25;
        private Controles.CustomizableComboBox txtCampo24;
        private System.Windows.Forms.Label lblCampo24;
        private Controles.CustomizableComboBox txtCampo23;
        private System.Windows.Forms.Label lblCampo23;
        private Controles.CustomizableComboBox txtCampo22;
        private System.Windows.Forms.Label lblCampo22;
        private Controles.CustomizableComboBox txtCampo21;
        private System.Windows.Forms.Label lblCampo21;
        private Controles.CustomizableComboBox txtCampo20;
        private System.Windows.Forms.Label lblCampo20;
        private System.Windows.Forms.Label lblCampoFecha18;
        private Controles.CustomizableComboBox txtCampo19;
        private System.Windows.Forms.Label lblCampoFecha17;
        private System.Windows.Forms.Label lblCampoFecha13;
        private System.Windows.Forms.Label lblCampo19;
        private System.Windows.Forms.Label lblCampoFecha16;
        private System.Windows.Forms.Label lblCampoFecha15;
        private System.Windows.Forms.Label lblCampoFecha14;
        private DevExpress.XtraTab.XtraTabPage tabCostes;
        private DevExpress.XtraTab.XtraTabPage tabContactos;
        private DevExpress.XtraTab.XtraTabPage tabConceptos;
        /// <summary>
        /// The audiometry tab. Four measurement panels and one tests panel follow.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage tabAudiometria;
        private DevExpress.XtraTab.XtraTabPage tabAlumnos;
        private System.Windows.Forms.Panel pnlFilaDummie;
        private System.Windows.Forms.Panel pnlCancelada;
        private DevExpress.XtraTab.XtraTabPage tabPacientes;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.PictureBox imgCancel;
        private System.Windows.Forms.Panel pnlCreadaPor;
        private DevExpress.XtraTab.XtraTabPage tabTerceros;
        private System.Windows.Forms.Panel pnlContador;
        private System.Windows.Forms.Panel pnlAudiometria;
        /// <summary>
        /// Four pnlMedidasAudiometria instances of the same type, told apart only by their field
        /// names.
        /// </summary>
        private Audiometria.pnlMedidasAudiometria pnlMedAudiAOD;
        private Audiometria.pnlMedidasAudiometria pnlMedAudiAOI;
        private Audiometria.pnlMedidasAudiometria pnlMedAudiOOD;
        private Audiometria.pnlMedidasAudiometria pnlMedAudiOOI;
        private Audiometria.pnlPruebasAudiometria pnlPruebasAudiome;
        /// <summary>
        /// Two plazo blocks share the same layout: señalamiento and vencimiento. Each has a
        /// checkbox, a description with a button, a date and an aviso checkbox with a combo.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage tabPlazos;
        private System.Windows.Forms.Panel pnlSenalamiento;
        private System.Windows.Forms.Panel pnlDatosSen;
        private System.Windows.Forms.Panel pnlDesPlazoSen;
        private System.Windows.Forms.TextBox txtDesPlazoSen;
        private System.Windows.Forms.Label lblDesPlazoSen;
        private System.Windows.Forms.Button btnDesPlazoSen;
        private System.Windows.Forms.Panel pnlFechaPlazoSen;
        private System.Windows.Forms.Label lblFechaPlazoSen;
        private System.Windows.Forms.Panel pnlAvisoPlazoSen;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.ComboBox cbAvisoPlazoSen;
        private System.Windows.Forms.CheckBox chkAvisoPlazoSen;
        private System.Windows.Forms.Label lblAvisoPlazoSen;
        private System.Windows.Forms.CheckBox chkSenalamiento;
        /// <summary>
        /// Vencimiento adds a day counter and a habiles checkbox, which señalamiento does not have.
        /// </summary>
        private System.Windows.Forms.Panel pnlVencimiento;
        private System.Windows.Forms.Panel pnlDatosVen;
        private System.Windows.Forms.Panel pnlDesPlazoVen;
        private System.Windows.Forms.TextBox txtDesPlazoVen;
        private System.Windows.Forms.Label lblDesPlazoVen;
        private System.Windows.Forms.Button btnDesPlazoVen;
        private System.Windows.Forms.Panel pnlFechaPlazoVen;
        /// <summary>
        /// A NumericUpDown, so the day count is limited by its Minimum and Maximum settings.
        /// </summary>
        private System.Windows.Forms.NumericUpDown UpDownDiasPlazoVen;
        private System.Windows.Forms.Label lblFechaPlazoVen;
        private System.Windows.Forms.Label lblDiasPlazoVen;
        private System.Windows.Forms.CheckBox chkHabilesPlazoVen;
        private System.Windows.Forms.Panel pnlAvisoPlazoVen;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.ComboBox cbAvisoPlazoVen;
        private System.Windows.Forms.CheckBox chkAvisoPlazoVen;
        private System.Windows.Forms.Label lblAvisoPlazoVen;
        private System.Windows.Forms.CheckBox chkVencimiento;
        /// <summary>
        /// Only señalamiento has a start-time box.
        /// </summary>
        private System.Windows.Forms.Label lblHoraIniPlazoSen;
        private Controles.TimeTextBox txtHoraIniPlazoSen;
        /// <summary>
        /// The plazo dates use the custom MNDateEdit type, not the DateEdit type used on the otros
        /// datos tabs.
        /// </summary>
        private Controles.MNDateEdit dateFechaPlazoVen;
        private Controles.MNDateEdit dateFechaPlazoSen;
        private DevExpress.XtraTab.XtraTabPage tabSegExpRelExp;
        private DevExpress.XtraTab.XtraTabPage tabPersoX1;
        private System.Windows.Forms.Button btnDisponibilidad;
        /// <summary>
        /// The documentation panel is added to this tab page on first access. The page must exist
        /// before pnlPestañaDocumentacion is read.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage tabAdjuntos;
        /// <summary>
        /// Context menus: one for notes, one for the actuación type and one for aulas, each with
        /// one menu item declared here.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip menuNotas;
        private System.Windows.Forms.ToolStripMenuItem cambiarEtiquetaToolStripMenuItem;
        private System.Windows.Forms.Panel pnlDescripcion;
        private System.Windows.Forms.Panel pnlFila6;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.Panel pnlCoste;
        private System.Windows.Forms.ContextMenuStrip menuTipoActuacion;
        private System.Windows.Forms.ToolStripMenuItem modificarTipoActuacionToolStripMenuItem;
        /// <summary>
        /// The general panel uses the custom MNPanel type.
        /// </summary>
        private Controles.IxraLix.MNPanel pnlGeneral;
        private System.Windows.Forms.Panel pnlbotones;
        private System.Windows.Forms.PictureBox btnConfiguracion;
        private System.Windows.Forms.ContextMenuStrip mnuConfiguracionFicha;
        private System.Windows.Forms.ToolStripMenuItem mnuPestanas;
        private System.Windows.Forms.ContextMenuStrip menuAulas;
        private System.Windows.Forms.ToolStripMenuItem modificarListaMenuItem;
        private System.Windows.Forms.Label lblPorcentajePonderacion;
        private System.Windows.Forms.Label lblPorcentajeEvolucion;
        private System.Windows.Forms.Label lblPorcentajeEstado;
        private System.Windows.Forms.Label lblEvolucion;
        /// <summary>
        /// The envíos automáticos tab contains its own nested tab control.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage tabEnviosAutomaticos;
        private Controles.IxraLix.MNTabControl subtabEnviosAutomaticos;
        private System.Windows.Forms.Panel pnlDiagnostico;
        private System.Windows.Forms.Button btnDiagnostico;
        private System.Windows.Forms.Panel pnlAviso;
        private System.Windows.Forms.Panel pnlFila1;
        private DevExpress.XtraTab.XtraTabPage tabClientes;
        private DevExpress.XtraTab.XtraTabPage tabRecordatorios;
        private DevExpress.XtraTab.XtraTabPage tabInformes;
        /// <summary>
        /// An MNComboValores control, with the MNCampo field mnCmbTipoPlanTrabajo declared
        /// alongside it.
        /// </summary>
        private MNComboValores cmbTipoPlanTrabajo;
        private System.Windows.Forms.ToolStripMenuItem pestañasToolStripMenuItem;
        /// <summary>
        /// tabNotas1 to tabNotas5 each host one lazily created notes panel. tabNotas6 has no
        /// matching property.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage tabNotas1;
        private DevExpress.XtraTab.XtraTabPage tabNotas2;
        private DevExpress.XtraTab.XtraTabPage tabNotas3;
        private DevExpress.XtraTab.XtraTabPage tabNotas4;
        private DevExpress.XtraTab.XtraTabPage tabNotas5;
        private DevExpress.XtraTab.XtraTabPage tabNotas6;
        private DevExpress.XtraTab.XtraTabPage tabValoraciones;
        /// <summary>
        /// The buttons in the bottom row all use the DaltaVia_WinForms type.
        /// </summary>
        private Controles.IxraLix.DaltaVia_WinForms btnBonoCompartido;
        private System.Windows.Forms.Button btnGraficoAudiometria;
        private DevExpress.XtraEditors.SeparatorControl separatorControl1;
        private System.Windows.Forms.Panel pnlBotonera;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private Controles.IxraLix.DaltaVia_WinForms btnGrabarYSeguir;
        private Controles.IxraLix.DaltaVia_WinForms btnAltaPeriodica;
        private Controles.IxraLix.DaltaVia_WinForms btnEncadenadas;
        private System.Windows.Forms.Panel pnlSeparador;
        private MNCampo mnTxtFase;
        private MNCampo mnCbxTipoCosteTrabajador;
        /// <summary>
        /// The cita state field and the panel that holds it.
        /// </summary>
        private MNCampo mnEstadoCita;
        private System.Windows.Forms.Panel pnlEstadoCita;
        private Controles.IxraLix.MNPanel pnlLeido;
        private System.Windows.Forms.PictureBox pictureBox8;
        /// <summary>
        /// Although named like a checkbox, this field is an MNCampo wrapper, as is chkTodoElDia.
        /// </summary>
        private MNCampo chkLeido;
        private Controles.LabelMN labelMN1;
        private MNCampo chkTodoElDia;
        /// <summary>
        /// Built the first time it is read, so a tab that is never opened can skip creating its
        /// panel. Reads after the first return the cached instance without setting it up again.
        /// </summary>
        private Comun.Expedientes.Pestañas.pnlPestañaDocumentacion pnlPestañaDocumentacion
        {
            get
            {
                // The null check on the backing field is what makes creation happen only once.
                // Without it, every read would add a new panel to the tab.
                if (_pnlPestañaDocumentacion == null)
                {
                    // The backing field is assigned before the panel is added to the tab. If the
                    // line after it throws, later reads get this same panel back and skip the
                    // setup below.
                    _pnlPestañaDocumentacion = new Comun.Expedientes.Pestañas.pnlPestañaDocumentacion();
                    // Adding the panel to the page's Controls parents it there. This throws
                    // NullReferenceException if tabAdjuntos has not been created yet.
                    this.tabAdjuntos.Controls.Add(this._pnlPestañaDocumentacion);
                    _pnlPestañaDocumentacion.BackColor = System.Drawing.Color.White;
                    // Dock Fill lets the tab page size and place the panel during layout. The
                    // Location and Size set below only hold until the first layout pass.
                    _pnlPestañaDocumentacion.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaDocumentacion.EstiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloImagen;
                    _pnlPestañaDocumentacion.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaDocumentacion.MostrarFiltros = Comun.Expedientes.Pestañas.pnlPestañaDocumentacion.EMostrarFiltros.Nunca;
                    _pnlPestañaDocumentacion.Name = "pnlPestañaDocumentacion";
                    _pnlPestañaDocumentacion.RecargarSiempre = true;
                    _pnlPestañaDocumentacion.Size = new System.Drawing.Size(836, 253);
                    _pnlPestañaDocumentacion.TabIndex = 0;
                    _pnlPestañaDocumentacion.FiltroEstatico = true;
                    _pnlPestañaDocumentacion.MostrarBotonesGrid = true;
                }
                return _pnlPestañaDocumentacion;
            }
        }
        /// <summary>
        /// Backing field for the lazy property. Use the property, not this field, when the panel
        /// must exist, because the field stays null until the property is first read.
        /// </summary>
        private Comun.Expedientes.Pestañas.pnlPestañaDocumentacion _pnlPestañaDocumentacion;
        /// <summary>
        /// Same lazy pattern as the documentation panel, but hosted in tabNotas1. Creation,
        /// parenting, docking and caching happen on the first read.
        /// </summary>
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas1
        {
            get
            {
                if (_pnlPestañaNotas1 == null)
                {
                    this._pnlPestañaNotas1 = new Comun.Pestañas.pnlPestañaNotas();
                    // Parenting here requires tabNotas1 to be assigned already.
                    this.tabNotas1.Controls.Add(this._pnlPestañaNotas1);
                    this._pnlPestañaNotas1.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaNotas1.Location = new System.Drawing.Point(0, 0);
                    // Each notes panel sets mostrarBtnArchivar to false when it is created.
                    this._pnlPestañaNotas1.mostrarBtnArchivar = false;
                    this._pnlPestañaNotas1.Name = "pnlPestañaNotas1";
                    this._pnlPestañaNotas1.Size = new System.Drawing.Size(836, 253);
                    this._pnlPestañaNotas1.TabIndex = 48;
                    this._pnlPestañaNotas1.TituloNotasMaximizda = "";
                }
                return _pnlPestañaNotas1;
            }
        }
        /// <summary>
        /// Null until pnlPestañaNotas1 is read.
        /// </summary>
        private Comun.Pestañas.pnlPestañaNotas _pnlPestañaNotas1;

        /// <summary>
        /// Same lazy pattern, hosted in tabNotas2 and cached in _pnlPestañaNotas2.
        /// </summary>
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas2
        {
            get
            {
                if (_pnlPestañaNotas2 == null)
                {
                    this._pnlPestañaNotas2 = new Comun.Pestañas.pnlPestañaNotas();
                    this.tabNotas2.Controls.Add(this._pnlPestañaNotas2);
                    this._pnlPestañaNotas2.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaNotas2.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaNotas2.mostrarBtnArchivar = false;
                    this._pnlPestañaNotas2.Name = "pnlPestañaNotas2";
                    this._pnlPestañaNotas2.Size = new System.Drawing.Size(836, 253);
                    this._pnlPestañaNotas2.TabIndex = 49;
                    this._pnlPestañaNotas2.TituloNotasMaximizda = "";
                }
                return _pnlPestañaNotas2;
            }
        }
        private Comun.Pestañas.pnlPestañaNotas _pnlPestañaNotas2;

        /// <summary>
        /// Same lazy pattern, hosted in tabNotas3 and cached in _pnlPestañaNotas3.
        /// </summary>
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas3
        {
            get
            {
                if (_pnlPestañaNotas3 == null)
                {
                    this._pnlPestañaNotas3 = new Comun.Pestañas.pnlPestañaNotas();
                    this.tabNotas3.Controls.Add(this._pnlPestañaNotas3);
                    this._pnlPestañaNotas3.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaNotas3.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaNotas3.mostrarBtnArchivar = false;
                    this._pnlPestañaNotas3.Name = "pnlPestañaNotas3";
                    this._pnlPestañaNotas3.Size = new System.Drawing.Size(836, 253);
                    this._pnlPestañaNotas3.TabIndex = 49;
                    this._pnlPestañaNotas3.TituloNotasMaximizda = "";
                }
                return _pnlPestañaNotas3;
            }
        }
        private Comun.Pestañas.pnlPestañaNotas _pnlPestañaNotas3;

        /// <summary>
        /// Same lazy pattern, hosted in tabNotas4 and cached in _pnlPestañaNotas4.
        /// </summary>
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas4
        {
            get
            {
                if (_pnlPestañaNotas4 == null)
                {
                    this._pnlPestañaNotas4 = new Comun.Pestañas.pnlPestañaNotas();
                    this.tabNotas4.Controls.Add(this._pnlPestañaNotas4);
                    this._pnlPestañaNotas4.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaNotas4.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaNotas4.mostrarBtnArchivar = false;
                    this._pnlPestañaNotas4.Name = "pnlPestañaNotas4";
                    this._pnlPestañaNotas4.Size = new System.Drawing.Size(836, 253);
                    this._pnlPestañaNotas4.TabIndex = 49;
                    this._pnlPestañaNotas4.TituloNotasMaximizda = "";
                }
                return _pnlPestañaNotas4;
            }
        }
        private Comun.Pestañas.pnlPestañaNotas _pnlPestañaNotas4;

        /// <summary>
        /// Same lazy pattern, hosted in tabNotas5 and cached in _pnlPestañaNotas5.
        /// </summary>
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas5
        {
            get
            {
                if (_pnlPestañaNotas5 == null)
                {
                    this._pnlPestañaNotas5 = new Comun.Pestañas.pnlPestañaNotas();
                    this.tabNotas5.Controls.Add(this._pnlPestañaNotas5);
                    this._pnlPestañaNotas5.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaNotas5.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaNotas5.mostrarBtnArchivar = false;
                    this._pnlPestañaNotas5.Name = "pnlPestañaNotas5";
                    this._pnlPestañaNotas5.Size = new System.Drawing.Size(836, 253);
                    this._pnlPestañaNotas5.TabIndex = 49;
                    this._pnlPestañaNotas5.TituloNotasMaximizda = "";
                }
                return _pnlPestañaNotas5;
            }
        }
        private Comun.Pestañas.pnlPestañaNotas _pnlPestañaNotas5;

        /// <summary>
        /// Menu items for configuration: advanced settings, PIA, privacy level, general settings
        /// and periódicas.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem configuracionesAvanzadasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuConfiguracionPIA;
        private System.Windows.Forms.ToolStripMenuItem mnuNivelPrivacidad;
        private System.Windows.Forms.ToolStripMenuItem configuracionesGeneralesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem periodicasToolStripMenuItem;
        /// <summary>
        /// The tarifa panel and its MNCampo field. Although named txtTarifa, the field is typed as
        /// MNCampo, not as a text box.
        /// </summary>
        private System.Windows.Forms.Panel pnlTarifa;
        private MNCampo txtTarifa;
        #endregion /* ************ FIN PROPIEDADES CONTROLES Y CAMPOS INTERNOS ************* */
    }
}
