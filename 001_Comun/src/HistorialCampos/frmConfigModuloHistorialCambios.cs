/*
 * A settings form that loads and saves, per module, whether history records and actuaci records
 * are created automatically, and which predefined actuaci code each automatic case uses. The
 * constructor builds the controls and then runs one load method per module. Each load method
 * copies boolean flags from the shared Configuracion object, and codes from ActuaciAutomaticaAux,
 * into check boxes and autocomplete text boxes. The Guardar methods work in reverse: they copy
 * check box states into Configuracion and persist each flag through
 * ServicioComun.actualizarConfigVisualizacion. Code slots are written through ActuaciAutomaticaAux
 * or removed through ServicioConfigValores. The nullable _codActuaci fields carry each code from
 * loading to saving.
 */
using Comun.AppContext;
using Controles;
using Controles.IxraLix;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Microsoft.VisualBasic;
using Modelo;
using Modelo.Auxiliar.HistorialCampos;
using Modelo.Entidades;
using Modelo.Gestor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Comun.HistorialCampos
{
    using static Modelo.Factorias.Servicios;
    public partial class frmConfigModuloHistorialCambios : LorreVik
    {
        #region Controles
        /// <summary>
        /// The designer-created controls. Check boxes named chkConfig... and chk...Realizada are
        /// bound to Configuracion flags by the load and save methods; the other controls here are
        /// only laid out.
        /// </summary>
        private XtraTabControl tabControl;
        private XtraTabPage tabClientes;
        private XtraTabPage xtraTabPage1;
        private XtraTabPage xtraTabPage2;
        private MNPanel pnlDatos;
        private Panel pnlborde;
        private MNPanel pnlCabecera;
        private Label lblConfiguraciones;
        private MNPanel pnlBotones;
        private SimpleButton btnCancelar;
        private SimpleButton btnGuardar;
        private MNPanel pnlClientes;
        private LabelMN lblInfoActuaciClientes;
        /// <summary>
        /// Bound to Configuracion.bCrearActuaci_Cliente; its partner chkConfigCambiosCliente is
        /// bound to bCrearHistorial_Cliente. The two are loaded and saved independently.
        /// </summary>
        private CheckBox chkConfigActuaciClientes;
        private LabelMN lblInfoCambiosCliente;
        private CheckBox chkConfigCambiosCliente;
        private LabelMN lblClientes;
        private MNPanel pnlContenido;
        private Button btnConfigActuaciClientes;
        private Panel pnlSeparador;
        /// <summary>
        /// The two ...Realizada boxes for clients map to bCrearActuaci_Cliente_Realizada and
        /// bCrearHistorial_Cliente_Realizada. They are loaded and saved separately from the
        /// enabling boxes above, so a Realizada value is kept even when its feature box is
        /// unticked.
        /// </summary>
        private CheckBox chkActuaciClientesRealizada;
        private CheckBox chkCambiosClienteRealizada;
        private MNPanel pnlExpedientes;
        private CheckBox chkActuaciExpedientesRealizada;
        private CheckBox chkCambiosExpedienteRealizada;
        private Button btnConfigActuaciExpedientes;
        private LabelMN labelMN1;
        private CheckBox chkConfigActuaciExpedientes;
        private LabelMN labelMN2;
        private CheckBox chkConfigCambiosExpediente;
        private LabelMN lblExpedientes;
        private XtraTabPage tabTodos;
        private XtraTabPage tabExpedientes;
        private MNPanel pnlPrevias;
        /// <summary>
        /// One of eight slot check boxes on the previas tab (Entrada or Salida, unnumbered or 1 to
        /// 3). On load it is ticked only when the matching _codActuaci field holds a code, and on
        /// save it decides whether that code is stored or its stored entry deleted.
        /// </summary>
        private CheckBox chkCrearActuaciEntradaPrevias;
        private LabelMN lblPrevias;
        private Button btnActuaciSalidaPrevias;
        private LabelMN labelMN3;
        private CheckBox chkCrearActuaciSalidaPrevias;
        private Button btnActuaciEntradaPrevias;
        private LabelMN lblActuaci;
        private MNPanel pnlPrevias3;
        private Button btnActuaciSalidaPrevias3;
        private LabelMN labelMN10;
        private CheckBox chkCrearActuaciSalidaPrevias3;
        private Button btnActuaciEntradaPrevias3;
        private LabelMN labelMN11;
        private CheckBox chkCrearActuaciEntradaPrevias3;
        private LabelMN labelMN12;
        private MNPanel pnlPrevias2;
        private Button btnActuaciSalidaPrevias2;
        private LabelMN labelMN7;
        private CheckBox chkCrearActuaciSalidaPrevias2;
        private Button btnActuaciEntradaPrevias2;
        private LabelMN labelMN8;
        private CheckBox chkCrearActuaciEntradaPrevias2;
        private LabelMN labelMN9;
        private MNPanel pnlPrevias1;
        private Button btnActuaciSalidaPrevias1;
        private LabelMN labelMN4;
        private CheckBox chkCrearActuaciSalidaPrevias1;
        private Button btnActuaciEntradaPrevias1;
        private LabelMN labelMN5;
        private CheckBox chkCrearActuaciEntradaPrevias1;
        private LabelMN labelMN6;
        private XtraTabPage tabPrevias;
        /// <summary>
        /// Autocomplete boxes that show the predefined actuaci for each previas slot;
        /// CargarTextosPrevias fills each one through CargarTextoPredefinida from its matching code
        /// field.
        /// </summary>
        private MNAutoCompleteTextbox txtActuaciSalidaPrevias3;
        private MNAutoCompleteTextbox txtActuaciEntradaPrevias3;
        private MNAutoCompleteTextbox txtActuaciSalidaPrevias2;
        private MNAutoCompleteTextbox txtActuaciEntradaPrevias2;
        private MNAutoCompleteTextbox txtActuaciSalidaPrevias1;
        private MNAutoCompleteTextbox txtActuaciEntradaPrevias1;
        private MNAutoCompleteTextbox txtActuaciSalidaPrevias;
        private MNAutoCompleteTextbox txtActuaciEntradaPrevias;
        /// <summary>
        /// Realizada check boxes for the previas slots. They map one to one onto the
        /// bCrearActuaci{Entrada|Salida}_Previas{n}_Realizada flags and are saved whatever the
        /// state of the slot's code.
        /// </summary>
        private CheckBox chkRealizadaEntradaPrevias3;
        private CheckBox chkRealizadaSalidaPrevias3;
        private CheckBox chkRealizadaEntradaPrevias2;
        private CheckBox chkRealizadaSalidaPrevias2;
        private CheckBox chkRealizadaEntradaPrevias1;
        private CheckBox chkRealizadaSalidaPrevias1;
        private CheckBox chkRealizadaEntradaPrevias;
        private CheckBox chkRealizadaSalidaPrevias;
        private MNPanel pnlAdjuntos;
        /// <summary>
        /// Loaded from Configuracion.bCrearActuaciCrearAdjuntoRealizada; chkActuaciCrearAdjunto
        /// next to it is ticked only when a code for "CodActuaciCrearAdjunto" was found.
        /// </summary>
        private CheckBox chkCrearAdjuntoRealizada;
        private MNAutoCompleteTextbox txtActuaciCrearAdjunto;
        private Button btnActuaciCrearAdjunto;
        private LabelMN labelMN14;
        private CheckBox chkActuaciCrearAdjunto;
        private LabelMN lblAdjuntos;
        private XtraTabPage tabAdjuntos;
        private MNPanel pnlCuentas;
        private CheckBox chkPrevisionSolicitadaRealizada;
        private CheckBox chkPrevisionRecibidaRealizada;
        private MNAutoCompleteTextbox txtActuaciProvisionRecibida;
        private MNAutoCompleteTextbox txtActuaciProvisionSolicitada;
        private Button btnActuaciPrevisionRecibida;
        private LabelMN labelMN13;
        private CheckBox chkActuaciPrevisionRecibida;
        private Button btnActuaciPrevisionSolicitada;
        private LabelMN labelMN15;
        private CheckBox chkActuaciPrevisionSolicitada;
        private LabelMN lblCuentas;
        private MNPanel pnlFacturas;
        private CheckBox chkFacturaRealizada;
        private MNAutoCompleteTextbox txtActuaciFactura;
        private Button btnActuaciFactura;
        private LabelMN labelMN16;
        private CheckBox chkActuaciFactura;
        private LabelMN lblFacturas;
        private MNPanel pnlCobros;
        private CheckBox chkCobroRealizada;
        private CheckBox chkCobroImpagadoRealizada;
        private MNAutoCompleteTextbox txtActuaciCobroImpagado;
        private MNAutoCompleteTextbox txtActuaciCobro;
        private Button btnActuaciCobroImpagado;
        private LabelMN labelMN17;
        private CheckBox chkActuaciCobroImpagado;
        private Button btnActuaciCobro;
        private LabelMN labelMN18;
        private CheckBox chkActuaciCobro;
        private LabelMN lblCobros;
        private XtraTabPage tabCuentas;
        private XtraTabPage tabFacturas;
        private XtraTabPage tabCobros;
        private MNPanel pnlCompras;
        private CheckBox chkCambiosComprasRealizada;
        private LabelMN labelMN22;
        private CheckBox chkConfigCambiosCompras;
        private LabelMN labelMN23;
        private MNPanel pnlTareas;
        private CheckBox chkCambiosTareaRealizada;
        private LabelMN labelMN19;
        private CheckBox chkConfigCambiosTareas;
        private LabelMN lblTareas;
        private MNPanel pnlOportunidades;
        private CheckBox chkCambiosOportunidadRealizada;
        private LabelMN labelMN20;
        private CheckBox chkConfigCambiosOportunidad;
        private LabelMN lblOportunidades;
        private XtraTabPage tabOportunidades;
        private XtraTabPage tabTareas;
        private XtraTabPage tabCompras;
        private LabelMN labelMN21;
        private CheckBox chkActuaciRzdaAlCobrar;
        private CheckBox chkActuaciAlCobrar;
        /// <summary>
        /// Component container used by the designer code in InitializeComponent.
        /// </summary>
        private IContainer components = null;
        #endregion

        #region Propiedades
        /// <summary>
        /// Expression-bodied, so each read goes back to AppContext.AppContext and sees its current
        /// value rather than a copy taken when the form was built.
        /// </summary>
        private string Instancia => AppContext.AppContext.instancia;
        private int NumEmpresa => AppContext.AppContext.numEmpresa;
        private Operador Operador => AppContext.AppContext.operador;
        /// <summary>
        /// The assignments Configuracion.x = ... further down only compile because config is a
        /// reference type, so they change the object AppContext.AppContext.configuracion returns,
        /// not a copy.
        /// </summary>
        private config Configuracion => AppContext.AppContext.configuracion;

        /// <summary>
        /// Codes for the four Entrada slots: the unnumbered slot and slots 1 to 3. null means no
        /// code was found for that slot; CargarConfigPrevias fills these and GuardarConfigPrevias
        /// reads them.
        /// </summary>
        private int? _codActuaciEntrada_Previas;
        private int? _codActuaciEntrada_Previas1;
        private int? _codActuaciEntrada_Previas2;
        private int? _codActuaciEntrada_Previas3;

        /// <summary>
        /// The four Salida slots, filled and read in the same way as the Entrada ones but with
        /// false passed to ActuaciAutomaticaAux.
        /// </summary>
        private int? _codActuaciSalida_Previas;
        private int? _codActuaciSalida_Previas1;
        private int? _codActuaciSalida_Previas2;
        private int? _codActuaciSalida_Previas3;

        /// <summary>
        /// Single-slot codes for the other automatic cases. CargarConfigAdjuntos sets
        /// _codActuaciCrearAdjunto from the key "CodActuaciCrearAdjunto"; the rest stay null until
        /// their own load methods set them.
        /// </summary>
        private int? _codActuaciCrearAdjunto;
        private int? _codActuaciCrearProvisionRecibida;
        private int? _codActuaciCrearProvisionSolicitada;
        private int? _codActuaciCrearFactura;
        private int? _codActuaciCrearCobro;
        private int? _codActuaciCobroImpagado;

        /// <summary>
        /// Lazily built lookup from text to actuaci, filled by
        /// CargarActuacionesPredefinidasAutocompletado on first access.
        /// </summary>
        private Dictionary<string, Modelo.Entidades.actuaci> DescripcionesAutocompletado
        {
            get
            {
                // The loader runs whenever the backing field is still null, so if a load leaves it
                // null, every later read calls the loader again.
                if (_DescripcionesAutocompletado == null)
                    CargarActuacionesPredefinidasAutocompletado();
                return _DescripcionesAutocompletado;
            }
        }

        /// <summary>
        /// Source list for the WinForms autocomplete text boxes, loaded by the same method and
        /// under the same null check as DescripcionesAutocompletado.
        /// </summary>
        private AutoCompleteStringCollection TextosBusquedaDescripcion
        {
            get
            {
                if (_TextosBusquedaDescripcion == null)
                    CargarActuacionesPredefinidasAutocompletado();
                return _TextosBusquedaDescripcion;
            }
        }

        /// <summary>
        /// Lookup of actuaci keyed by int, loaded lazily by the same method as the two properties
        /// above.
        /// </summary>
        private Dictionary<int, actuaci> ActuacionesPredefinidas
        {
            get
            {
                if (_ActuacionesPredefinidas == null)
                    CargarActuacionesPredefinidasAutocompletado();
                return _ActuacionesPredefinidas;
            }
        }

        /// <summary>
        /// A field initializer, so it is read once when the instance is created. Later replacement
        /// of AppContext.AppContext.ContextoUsu is not seen by this form.
        /// </summary>
        private Modelo.Contexto.ContextoUsu contexto = AppContext.AppContext.ContextoUsu;
        #endregion

        #region Constructor
        public frmConfigModuloHistorialCambios() : base()
        {
            // Must run before the load calls, because each of them writes to check boxes and text
            // boxes that InitializeComponent creates; with the order swapped those controls would
            // still be null and the first assignment would throw a NullReferenceException.
            InitializeComponent();
            // Each load fills only its own module's controls from Configuracion or stored codes,
            // and nothing is saved until a Guardar method runs.
            CargarConfiguracionClientes();
            CargarConfiguracionExpedientes();
            CargarConfigPrevias();
            CargarConfigAdjuntos();
            CargarConfigCuentas();
            CargarConfigFacturas();
            CargarConfigCobros();
            CargarConfigOportunidades();
            CargarConfigTareas();
            CargarConfigCompras();
        }
        #endregion

        #region Botones
        /// <summary>
        /// Opens the per-field history configuration for the clients module as a modal dialog owned
        /// by this form. The using block disposes it once ShowDialog returns, and nothing from the
        /// dialog is read back here.
        /// </summary>
        private void btnConfigActuaciClientes_Click(object sender, EventArgs e)
        {
            using (frmConfigHistorialCampos frm = new frmConfigHistorialCampos(ModulosControl.ControlClientes))
            {
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Same as the clients button, passing ModulosControl.ControlExpedientes instead.
        /// </summary>
        private void btnConfigActuaciExpedientes_Click(object sender, EventArgs e)
        {
            using (frmConfigHistorialCampos frm = new frmConfigHistorialCampos(ModulosControl.ControlExpedientes))
            {
                frm.ShowDialog(this);
            }
        }
        #endregion

        #region Métodos
        #region Clientes
        /// <summary>
        /// Copies the four client flags from Configuracion into their check boxes;
        /// GuardarConfigClientes writes the same four flags back in the same pairing.
        /// </summary>
        private void CargarConfiguracionClientes()
        {
            chkConfigCambiosCliente.Checked = Configuracion.bCrearHistorial_Cliente;
            chkConfigActuaciClientes.Checked = Configuracion.bCrearActuaci_Cliente;
            chkCambiosClienteRealizada.Checked = Configuracion.bCrearHistorial_Cliente_Realizada;
            chkActuaciClientesRealizada.Checked = Configuracion.bCrearActuaci_Cliente_Realizada;
        }

        /// <summary>
        /// Updates Configuracion before persisting, so the shared in-memory object holds the new
        /// values even if a later actualizarConfigVisualizacion call fails.
        /// </summary>
        private void GuardarConfigClientes()
        {
            Configuracion.bCrearHistorial_Cliente = chkConfigCambiosCliente.Checked;
            Configuracion.bCrearActuaci_Cliente = chkConfigActuaciClientes.Checked;
            Configuracion.bCrearHistorial_Cliente_Realizada = chkCambiosClienteRealizada.Checked;
            Configuracion.bCrearActuaci_Cliente_Realizada = chkActuaciClientesRealizada.Checked;

            // Each flag is persisted in its own call, and the string argument is the key stored
            // with it. It spells the property name exactly, and it has to match the name the
            // stored value is loaded under.
            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearHistorial_Cliente, "bCrearHistorial_Cliente");
            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearActuaci_Cliente, "bCrearActuaci_Cliente");
            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearHistorial_Cliente_Realizada, "bCrearHistorial_Cliente_Realizada");
            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearActuaci_Cliente_Realizada, "bCrearActuaci_Cliente_Realizada");
        }
        #endregion

        #region Expedientes
        /// <summary>
        /// Same four-flag pattern as the clients load, using the _Expediente flags.
        /// </summary>
        private void CargarConfiguracionExpedientes()
        {
            chkConfigCambiosExpediente.Checked = Configuracion.bCrearHistorial_Expediente;
            chkConfigActuaciExpedientes.Checked = Configuracion.bCrearActuaci_Expediente;
            chkCambiosExpedienteRealizada.Checked = Configuracion.bCrearHistorial_Expediente_Realizada;
            chkActuaciExpedientesRealizada.Checked = Configuracion.bCrearActuaci_Expediente_Realizada;
        }

        /// <summary>
        /// Writes the expediente flags to Configuracion first and then persists them one by one,
        /// under keys equal to the property names, as GuardarConfigClientes does.
        /// </summary>
        private void GuardarConfigExpedientes()
        {
            Configuracion.bCrearHistorial_Expediente = chkConfigCambiosExpediente.Checked;
            Configuracion.bCrearActuaci_Expediente = chkConfigActuaciExpedientes.Checked;
            Configuracion.bCrearHistorial_Expediente_Realizada = chkCambiosExpedienteRealizada.Checked;
            Configuracion.bCrearActuaci_Expediente_Realizada = chkActuaciExpedientesRealizada.Checked;

            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearHistorial_Expediente, "bCrearHistorial_Expediente");
            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearActuaci_Expediente, "bCrearActuaci_Expediente");
            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearHistorial_Expediente_Realizada, "bCrearHistorial_Expediente_Realizada");
            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearActuaci_Expediente_Realizada, "bCrearActuaci_Expediente_Realizada");
        }
        #endregion

        #region Pestaña Principales
        /// <summary>
        /// Fills the previas tab in a fixed order: codes first, then the Realizada flags, then the
        /// slot check boxes and text boxes, which are derived from the codes.
        /// </summary>
        private void CargarConfigPrevias()
        {
            // The bool chooses Entrada (true) or Salida (false), and the int? chooses the slot,
            // with null for the unnumbered one. Entrada slot 2, for example, is read with (true,
            // 2) and stored in _codActuaciEntrada_Previas2.
            _codActuaciEntrada_Previas = ActuaciAutomaticaAux.ObtenerCodActuaciPrevias(Instancia, NumEmpresa, true, null);
            _codActuaciEntrada_Previas1 = ActuaciAutomaticaAux.ObtenerCodActuaciPrevias(Instancia, NumEmpresa, true, 1);
            _codActuaciEntrada_Previas2 = ActuaciAutomaticaAux.ObtenerCodActuaciPrevias(Instancia, NumEmpresa, true, 2);
            _codActuaciEntrada_Previas3 = ActuaciAutomaticaAux.ObtenerCodActuaciPrevias(Instancia, NumEmpresa, true, 3);
            _codActuaciSalida_Previas = ActuaciAutomaticaAux.ObtenerCodActuaciPrevias(Instancia, NumEmpresa, false, null);
            _codActuaciSalida_Previas1 = ActuaciAutomaticaAux.ObtenerCodActuaciPrevias(Instancia, NumEmpresa, false, 1);
            _codActuaciSalida_Previas2 = ActuaciAutomaticaAux.ObtenerCodActuaciPrevias(Instancia, NumEmpresa, false, 2);
            _codActuaciSalida_Previas3 = ActuaciAutomaticaAux.ObtenerCodActuaciPrevias(Instancia, NumEmpresa, false, 3);

            // Realizada flags come straight from Configuracion and do not depend on whether the
            // slot has a code.
            chkRealizadaEntradaPrevias.Checked = Configuracion.bCrearActuaciEntrada_Previas_Realizada;
            chkRealizadaEntradaPrevias1.Checked = Configuracion.bCrearActuaciEntrada_Previas1_Realizada;
            chkRealizadaEntradaPrevias2.Checked = Configuracion.bCrearActuaciEntrada_Previas2_Realizada;
            chkRealizadaEntradaPrevias3.Checked = Configuracion.bCrearActuaciEntrada_Previas3_Realizada;

            chkRealizadaSalidaPrevias.Checked = Configuracion.bCrearActuaciSalida_Previas_Realizada;
            chkRealizadaSalidaPrevias1.Checked = Configuracion.bCrearActuaciSalida_Previas1_Realizada;
            chkRealizadaSalidaPrevias2.Checked = Configuracion.bCrearActuaciSalida_Previas2_Realizada;
            chkRealizadaSalidaPrevias3.Checked = Configuracion.bCrearActuaciSalida_Previas3_Realizada;

            // Both calls read the code fields, so they must stay after the eight
            // ObtenerCodActuaciPrevias calls above.
            MarcarChecksPrevias();
            CargarTextosPrevias();
        }

        /// <summary>
        /// A slot's box is ticked only when a code was loaded. If Salida slot 3 has no stored code,
        /// _codActuaciSalida_Previas3 is null and chkCrearActuaciSalidaPrevias3 is unticked.
        /// </summary>
        private void MarcarChecksPrevias()
        {
            chkCrearActuaciEntradaPrevias.Checked = _codActuaciEntrada_Previas != null;
            chkCrearActuaciEntradaPrevias1.Checked = _codActuaciEntrada_Previas1 != null;
            chkCrearActuaciEntradaPrevias2.Checked = _codActuaciEntrada_Previas2 != null;
            chkCrearActuaciEntradaPrevias3.Checked = _codActuaciEntrada_Previas3 != null;
            chkCrearActuaciSalidaPrevias.Checked = _codActuaciSalida_Previas != null;
            chkCrearActuaciSalidaPrevias1.Checked = _codActuaciSalida_Previas1 != null;
            chkCrearActuaciSalidaPrevias2.Checked = _codActuaciSalida_Previas2 != null;
            chkCrearActuaciSalidaPrevias3.Checked = _codActuaciSalida_Previas3 != null;
        }

        /// <summary>
        /// Pairs each previas text box with its code field; CargarTextoPredefinida is called for
        /// every slot, including those whose code is null.
        /// </summary>
        private void CargarTextosPrevias()
        {
            CargarTextoPredefinida(txtActuaciEntradaPrevias, _codActuaciEntrada_Previas);
            CargarTextoPredefinida(txtActuaciEntradaPrevias1, _codActuaciEntrada_Previas1);
            CargarTextoPredefinida(txtActuaciEntradaPrevias2, _codActuaciEntrada_Previas2);
            CargarTextoPredefinida(txtActuaciEntradaPrevias3, _codActuaciEntrada_Previas3);
            CargarTextoPredefinida(txtActuaciSalidaPrevias, _codActuaciSalida_Previas);
            CargarTextoPredefinida(txtActuaciSalidaPrevias1, _codActuaciSalida_Previas1);
            CargarTextoPredefinida(txtActuaciSalidaPrevias2, _codActuaciSalida_Previas2);
            CargarTextoPredefinida(txtActuaciSalidaPrevias3, _codActuaciSalida_Previas3);
        }

        /// <summary>
        /// Each slot's code is the one loaded or picked in the form. Checked with a code stores it;
        /// unchecked with a code removes it; with no code nothing is written.
        /// </summary>
        private void GuardarConfigPrevias()
        {
            // This branch runs when the slot is enabled in the form and holds a code.
            if (chkCrearActuaciEntradaPrevias.Checked && _codActuaciEntrada_Previas != null)
                ActuaciAutomaticaAux.GuardarCodActuaciPrevias(Instancia, NumEmpresa, true, null, _codActuaciEntrada_Previas);
            else if (!chkCrearActuaciEntradaPrevias.Checked && _codActuaciEntrada_Previas != null)
            {
                // The unticked path deletes the stored entry by looking it up by key and removing
                // it by its id. The key carries the slot suffix: none here, and 1 to 3 below.
                ConfigValores ActEntrPrev = ServicioConfigValores.buscarConfigValores(Instancia, NumEmpresa, "CodActuaciEntrada_Previas");
                // If no stored entry exists under the key, the delete is skipped and nothing else
                // happens for this slot.
                if (ActEntrPrev != null)
                    ServicioConfigValores.eliminarConfigValores(Instancia, NumEmpresa, ActEntrPrev.id);
            }

            // Slot 1 repeats the store-or-delete rule with slot number 1 and the key
            // "CodActuaciEntrada_Previas1"; slots 2 and 3 follow with their own number and key.
            if (chkCrearActuaciEntradaPrevias1.Checked && _codActuaciEntrada_Previas1 != null)
                ActuaciAutomaticaAux.GuardarCodActuaciPrevias(Instancia, NumEmpresa, true, 1, _codActuaciEntrada_Previas1);
            else if (!chkCrearActuaciEntradaPrevias1.Checked && _codActuaciEntrada_Previas1 != null)
            {
                ConfigValores ActEntrPrev1 = ServicioConfigValores.buscarConfigValores(Instancia, NumEmpresa, "CodActuaciEntrada_Previas1");
                if (ActEntrPrev1 != null)
                    ServicioConfigValores.eliminarConfigValores(Instancia, NumEmpresa, ActEntrPrev1.id);
            }

            if (chkCrearActuaciEntradaPrevias2.Checked && _codActuaciEntrada_Previas2 != null)
                ActuaciAutomaticaAux.GuardarCodActuaciPrevias(Instancia, NumEmpresa, true, 2, _codActuaciEntrada_Previas2);
            else if (!chkCrearActuaciEntradaPrevias2.Checked && _codActuaciEntrada_Previas2 != null)
            {
                ConfigValores ActEntrPrev2 = ServicioConfigValores.buscarConfigValores(Instancia, NumEmpresa, "CodActuaciEntrada_Previas2");
                if (ActEntrPrev2 != null)
                    ServicioConfigValores.eliminarConfigValores(Instancia, NumEmpresa, ActEntrPrev2.id);
            }

            if (chkCrearActuaciEntradaPrevias3.Checked && _codActuaciEntrada_Previas3 != null)
                ActuaciAutomaticaAux.GuardarCodActuaciPrevias(Instancia, NumEmpresa, true, 3, _codActuaciEntrada_Previas3);
            else if (!chkCrearActuaciEntradaPrevias3.Checked && _codActuaciEntrada_Previas3 != null)
            {
                ConfigValores ActEntrPrev3 = ServicioConfigValores.buscarConfigValores(Instancia, NumEmpresa, "CodActuaciEntrada_Previas3");
                if (ActEntrPrev3 != null)
                    ServicioConfigValores.eliminarConfigValores(Instancia, NumEmpresa, ActEntrPrev3.id);
            }

            // The Entrada Realizada flags are saved after all four Entrada slots, for every slot,
            // whatever its check box or code holds.
            Configuracion.bCrearActuaciEntrada_Previas_Realizada = chkRealizadaEntradaPrevias.Checked;
            Configuracion.bCrearActuaciEntrada_Previas1_Realizada = chkRealizadaEntradaPrevias1.Checked;
            Configuracion.bCrearActuaciEntrada_Previas2_Realizada = chkRealizadaEntradaPrevias2.Checked;
            Configuracion.bCrearActuaciEntrada_Previas3_Realizada = chkRealizadaEntradaPrevias3.Checked;

            // Persisted one flag per call under a key equal to the flag's property name, as in the
            // clients and expedientes save methods.
            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearActuaciEntrada_Previas_Realizada, "bCrearActuaciEntrada_Previas_Realizada");
            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearActuaciEntrada_Previas1_Realizada, "bCrearActuaciEntrada_Previas1_Realizada");
            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearActuaciEntrada_Previas2_Realizada, "bCrearActuaciEntrada_Previas2_Realizada");
            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearActuaciEntrada_Previas3_Realizada, "bCrearActuaciEntrada_Previas3_Realizada");

            // The Salida slots repeat the Entrada rules with false as the direction and
            // "CodActuaciSalida_Previas..." keys. The locals reuse the Entrada names, but the
            // lookups use the Salida keys.
            if (chkCrearActuaciSalidaPrevias.Checked && _codActuaciSalida_Previas != null)
                ActuaciAutomaticaAux.GuardarCodActuaciPrevias(Instancia, NumEmpresa, false, null, _codActuaciSalida_Previas);
            else if (!chkCrearActuaciSalidaPrevias.Checked && _codActuaciSalida_Previas != null)
            {
                ConfigValores ActEntrPrev = ServicioConfigValores.buscarConfigValores(Instancia, NumEmpresa, "CodActuaciSalida_Previas");
                if (ActEntrPrev != null)
                    ServicioConfigValores.eliminarConfigValores(Instancia, NumEmpresa, ActEntrPrev.id);
            }

            if (chkCrearActuaciSalidaPrevias1.Checked && _codActuaciSalida_Previas1 != null)
                ActuaciAutomaticaAux.GuardarCodActuaciPrevias(Instancia, NumEmpresa, false, 1, _codActuaciSalida_Previas1);
            else if (!chkCrearActuaciSalidaPrevias1.Checked && _codActuaciSalida_Previas1 != null)
            {
                ConfigValores ActEntrPrev1 = ServicioConfigValores.buscarConfigValores(Instancia, NumEmpresa, "CodActuaciSalida_Previas1");
                if (ActEntrPrev1 != null)
                    ServicioConfigValores.eliminarConfigValores(Instancia, NumEmpresa, ActEntrPrev1.id);
            }

            if (chkCrearActuaciSalidaPrevias2.Checked && _codActuaciSalida_Previas2 != null)
                ActuaciAutomaticaAux.GuardarCodActuaciPrevias(Instancia, NumEmpresa, false, 2, _codActuaciSalida_Previas2);
            else if (!chkCrearActuaciSalidaPrevias2.Checked && _codActuaciSalida_Previas2 != null)
            {
                ConfigValores ActEntrPrev2 = ServicioConfigValores.buscarConfigValores(Instancia, NumEmpresa, "CodActuaciSalida_Previas2");
                if (ActEntrPrev2 != null)
                    ServicioConfigValores.eliminarConfigValores(Instancia, NumEmpresa, ActEntrPrev2.id);
            }

            if (chkCrearActuaciSalidaPrevias3.Checked && _codActuaciSalida_Previas3 != null)
                ActuaciAutomaticaAux.GuardarCodActuaciPrevias(Instancia, NumEmpresa, false, 3, _codActuaciSalida_Previas3);
            else if (!chkCrearActuaciSalidaPrevias3.Checked && _codActuaciSalida_Previas3 != null)
            {
                ConfigValores ActEntrPrev3 = ServicioConfigValores.buscarConfigValores(Instancia, NumEmpresa, "CodActuaciSalida_Previas3");
                if (ActEntrPrev3 != null)
                    ServicioConfigValores.eliminarConfigValores(Instancia, NumEmpresa, ActEntrPrev3.id);
            }
            // Salida Realizada flags are written to Configuracion and then persisted under their
            // own names, mirroring the Entrada block.
            Configuracion.bCrearActuaciSalida_Previas_Realizada = chkRealizadaSalidaPrevias.Checked;
            Configuracion.bCrearActuaciSalida_Previas1_Realizada = chkRealizadaSalidaPrevias1.Checked;
            Configuracion.bCrearActuaciSalida_Previas2_Realizada = chkRealizadaSalidaPrevias2.Checked;
            Configuracion.bCrearActuaciSalida_Previas3_Realizada = chkRealizadaSalidaPrevias3.Checked;

            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearActuaciSalida_Previas_Realizada, "bCrearActuaciSalida_Previas_Realizada");
            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearActuaciSalida_Previas1_Realizada, "bCrearActuaciSalida_Previas1_Realizada");
            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearActuaciSalida_Previas2_Realizada, "bCrearActuaciSalida_Previas2_Realizada");
            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearActuaciSalida_Previas3_Realizada, "bCrearActuaciSalida_Previas3_Realizada");
        }
        #endregion

        #region Pestaña Adjuntos
        /// <summary>
        /// Unlike previas, this uses the generic ObtenerCodActuaci with an explicit key. The tab
        /// has one slot and one Realizada flag, and the code must be loaded before the check box is
        /// set from it.
        /// </summary>
        private void CargarConfigAdjuntos()
        {
            _codActuaciCrearAdjunto = ActuaciAutomaticaAux.ObtenerCodActuaci(Instancia, NumEmpresa, "CodActuaciCrearAdjunto");
            chkCrearAdjuntoRealizada.Checked = Configuracion.bCrearActuaciCrearAdjuntoRealizada;
            MarcarChecksAdjuntos();
            CargarTextosAdjuntos();
        }

        /// <summary>
        /// Ticked only when the key "CodActuaciCrearAdjunto" produced a code at load time.
        /// </summary>
        private void MarcarChecksAdjuntos()
        {
            chkActuaciCrearAdjunto.Checked = _codActuaciCrearAdjunto != null;
        }
        #endregion
        #endregion
    }
}
