/*
 * Dialog form, declared as a partial class, for creating or editing one treatment history entry, a
 * segodont, that belongs to an odontogram or a periodontogram. The first constructor builds a new
 * entry set to a free-treatment action and, in agenda mode, fills it from an agenda slot. The
 * second constructor wraps an existing entry and reloads its concepts and payments after the
 * shared setup has emptied those lists. Both constructors run funcionComunConstructores and then
 * create a SesionOdontograma from the configuration that setup loaded. Setting AccionSeleccionada
 * sets TipoZona, which rebuilds the zone combo, and ZonaSeleccionada then maps a stored zone onto
 * that combo's indexes, while CargarPredefinidaPorDescripcion turns a description into a
 * predefined treatment through a dictionary.
 */
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Scrolling;
using DevExpress.XtraRichEdit.Layout;
using DevExpress.XtraSpellChecker;
using Florentis;
using Microsoft.Office.Interop.Word;
using Modelo.Auxiliar;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Odontogramas;
using Modelo.Odontogramas.Auxiliar;
using Modelo.Odontogramas.Enums;
using Modelo.Servicios.ServicioOdontogramas;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using long_int = System.Int64;

namespace Comun.Odontograma
{
    using static Modelo.Factorias.Servicios;
    public partial class frmEditarHistorial : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// The entry being created or edited: the first constructor makes a fresh one and the
        /// second receives it from the caller.
        /// </summary>
        public segodont odont;
        private Modelo.Servicios.ServicioOdontogramas.TipoHistorialOdont tipoHistorial;
        private GestorPestañas gestorPestañas;
        /// <summary>
        /// True only when the first constructor built a new entry; the editing constructor leaves
        /// it false.
        /// </summary>
        private bool crear = false;
        private string tiempo = "";
        private bool flagRealizada = false;
        private string colorSeleccionado = "";
        private System.Collections.Generic.List<string> etiquetasDientes = null;

        /// <summary>
        /// Maps predefined treatment references to their ids; filled by CargarDiccionarios.
        /// </summary>
        private Dictionary<string, int> diccionarioReferencias;
        /// <summary>
        /// Maps predefined treatment descriptions to their ids; its keys also feed the description
        /// field's autocomplete list, and CargarPredefinidaPorDescripcion looks descriptions up
        /// here.
        /// </summary>
        private Dictionary<string, int> diccionarioDescripciones;

        /// <summary>
        /// Backing field for ZonaSeleccionada; null means no zone is chosen.
        /// </summary>
        private int? _zonaSeleccionada;
        private Modelo.Odontogramas.TipoZonaTratamiento _tipoZona;

        /// <summary>
        /// Keeps the stored zone and the cbxZona selection in step. Set TipoZona first, because its
        /// setter clears and refills the items and so drops any earlier selection. Assigning null
        /// clears both the value and the selection.
        /// </summary>
        private int? ZonaSeleccionada
        {
            get { return _zonaSeleccionada; }
            set
            {
                if (value == null)
                {
                    _zonaSeleccionada = null;
                    cbxZona.SelectedIndex = -1;
                }
                else
                {
                    int v;
                    // For roots, a value above 3 is past the four roots, so it is replaced by 0
                    // (Mesial) after an info message; for example 5 stores 0 and selects index 0.
                    if ((TipoZona == TipoZonaTratamiento.Raiz) && (value >= 0) && (value > 3))
                    {
                        Comun.Auxiliar.MessageBoxHelper.ShowInfo(
                            "El tratamiento tenía una raíz no valida, por defecto se ha seleccionado la raíz Mesial.");
                        v = 0;
                    }
                    else
                        v = (int) value;
                    // Faces shift by one to skip "<Definición Visual>", so face 2 selects index 3
                    // and -1 selects index 0; values of 1000 or more select index 0 but are stored
                    // as given.
                    if (v < 1000)
                        cbxZona.SelectedIndex = v + ((TipoZona == TipoZonaTratamiento.Cara) ? 1 : 0);
                    else
                        cbxZona.SelectedIndex = 0;
                    _zonaSeleccionada = v;
                }
            }
        }

        public const String ACTO_PREDEFINIDO = "Coste Acto Predefinido";

        private decimal preciocoste = 0;

        private Comun.Odontograma.Auxiliar.SesionOdontograma sesion;

        /// <summary>
        /// Rebuilds cbxZona and its label for the zone kind. Faces get "&lt;Definición Visual&gt;"
        /// followed by the names from Globales.obtenerCaras, and any kind other than face or root
        /// leaves the list empty. Assigning the current value returns early, so the items are
        /// rebuilt only on a real change, and cbxZonaSetEnabled runs after the new kind is stored.
        /// </summary>
        private Modelo.Odontogramas.TipoZonaTratamiento TipoZona
        {
            get { return _tipoZona; }
            set
            {
                if (_tipoZona == value)
                    return;
                //Modificamos cbxZona según definición visual
                if (value == Modelo.Odontogramas.TipoZonaTratamiento.Cara)
                {
                    lblZona.Text = "Cara";
                    cbxZona.Items.Clear();
                    cbxZona.Items.Add("<Definición Visual>");
                    foreach (String s in Globales.obtenerCaras())
                        cbxZona.Items.Add(s);
                }
                else if (value == Modelo.Odontogramas.TipoZonaTratamiento.Raiz)
                {
                    lblZona.Text = "Raíz";
                    cbxZona.Items.Clear();
                    // The order of these four entries fixes indexes 0 to 3, which ZonaSeleccionada
                    // uses directly as root numbers.
                    cbxZona.Items.Add("Mesial");
                    cbxZona.Items.Add("Distal");
                    cbxZona.Items.Add("Palatina");
                    cbxZona.Items.Add("Vestibular");
                }
                else
                {
                    lblZona.Text = "Cara";
                    cbxZona.Items.Clear();
                }
                _tipoZona = value;

                cbxZonaSetEnabled();
            }
        }

        /// <summary>
        /// Starts at Ninguna, so assigning Ninguna before any other action hits the setter's early
        /// return and changes nothing on screen.
        /// </summary>
        private Modelo.Odontogramas.Accion _accionSeleccionada = Modelo.Odontogramas.Accion.Ninguna;
        /// <summary>
        /// Setting an action updates the window title and the action picture, then derives TipoZona
        /// through Globales.GetTipoZona, which can rebuild the zone combo and drop its selection.
        /// Ninguna shows an empty bordered picture instead of an image.
        /// </summary>
        private Modelo.Odontogramas.Accion AccionSeleccionada
        {
            get { return _accionSeleccionada; }
            set
            {
                if (_accionSeleccionada == value)
                    return;

                _accionSeleccionada = value;
                if (value == Modelo.Odontogramas.Accion.Ninguna)
                {
                    Text = "Editar Tratamiento";
                    picAccion.BackgroundImage = null;
                    picAccion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                }
                else
                {
                    Text = $"Editar Tratamiento - {Globales.obtenerNombreAccion(value)}";
                    picAccion.BackgroundImage = Globales.obtenerImagenAccion(value);
                    picAccion.BorderStyle = System.Windows.Forms.BorderStyle.None;
                }
                TipoZona = Globales.GetTipoZona(value);
            }
        }

        private int? idArticulo = null;
        private DateTime? inicioSalvado = null;
        private DateTime? finalSalvado = null;

        /// <summary>
        /// Stays true unless the linked odontogram or periodontogram has a tipo other than 0.
        /// </summary>
        private bool adulto = true;
        private String tipounidad = "";
        private DateTime? fechaAnterior = null;
        private List<string> piezasSeleccionadas = new List<string>();
        private bool altabloque = false;
        private int unidades = 1;

        private List<int> conceptosPrevios = null;

        private bool cargandoFormulario = true;

        private bool alreadyFocused = false;

        /// <summary>
        /// These connection and user values are read through contexto, so they work only after a
        /// constructor has assigned it.
        /// </summary>
        private String instancia
        {
            get { return contexto.instancia; }
        }

        private int numEmpresa
        {
            get { return contexto.numEmpresa; }
        }

        private Operador operador
        {
            get { return contexto.operador; }
        }

        private config configuracion
        {
            get { return contexto.configuracion; }
        }

        private int Codusu
        {
            get { return contexto.Codusu; }
        }

        /// <summary>
        /// True when ServicioOdontogramas.EsPiezaCuadrante accepts the text currently in cbxDiente.
        /// </summary>
        private bool EsCuadranteOdontograma
        {
            get { return ServicioOdontogramas.EsPiezaCuadrante(cbxDiente.Text); }
        }

        private bool _esPresupuesto;

        /// <summary>
        /// The agenda panel shows only for non-budget Treatment entries, and the completion date
        /// shows only for non-budgets. Any assignment, true or false, removes the payments tab if
        /// it is still present. The first constructor assigns this before tipoHistorial, so
        /// funcionComunConstructores recomputes the agenda panel's visibility later.
        /// </summary>
        private bool EsPresupuesto
        {
            get { return _esPresupuesto; }
            set
            {
                _esPresupuesto = value;
                panelAgenda.Visible = (!_esPresupuesto && (tipoHistorial == TipoHistorialOdont.Tratamiento));
                mnFechaRealizacion.Visible = !_esPresupuesto;
                if (tabGrupos.Contains(tabPagos))
                    tabGrupos.TabPages.Remove(tabPagos);
            }
        }

        private int idpredodont = -1;

        private bool plantratamiento = false;
        /// <summary>
        /// Read through the lazily loaded Odontograma, so it needs an odontogram to exist for
        /// IdOdontograma.
        /// </summary>
        public int IdPaciente
        {
            get { return Odontograma.idPaciente; }
        }

        public int IdSegodont
        {
            get { return odont.id; }
        }

        private int unidadesDientes = 1;
        private bool bmodiftratamiento = false;
        private bool baltatratamiento = false;

        private odontograma _odontograma;

        /// <summary>
        /// Loaded on first read using IdOdontograma and then cached. Later changes to
        /// IdOdontograma, such as the plan-of-treatment switch in the first constructor, do not
        /// reload it.
        /// </summary>
        public odontograma Odontograma
        {
            get
            {
                if (_odontograma == null)
                    _odontograma = ServicioOdontogramas.buscarOdontograma(instancia, numEmpresa, IdOdontograma);

                return _odontograma;
            }
        }

        private Config configOdont = null;

        /// <summary>
        /// Loaded on first read from Metadatos for the current instance, company and user, unless a
        /// caller has assigned one. Both constructors read it in funcionComunConstructores before
        /// they create the session, which is why the session can receive the backing field
        /// directly.
        /// </summary>
        public Config ConfigOdont
        {
            get
            {
                if (configOdont == null)
                    configOdont = Metadatos.ConfigOdontograma(instancia, numEmpresa, Codusu);
                return configOdont;
            }

            set
            {
                configOdont = value;
            }
        }

        private bool bagenda = false;

        /// <summary>
        /// Concepts of the entry; funcionComunConstructores resets this to empty, and the editing
        /// constructor reloads it afterwards.
        /// </summary>
        private List<segodontconcepto> conceptos;

        /// <summary>
        /// Payment entries of the entry, reset and reloaded the same way as conceptos.
        /// </summary>
        private List<segodontentrada> pagos;

        private bool multiplicarImporte = false;

        private ContextoUsu contexto;
        private ModuloOdontologico modulo = ModuloOdontologico.Odontograma;

        /// <summary>
        /// Id passed to the constructors; in plan-of-treatment mode the first constructor replaces
        /// it with the id of the odontogram found for the plan.
        /// </summary>
        private int IdOdontograma;

        private int iCodUsu;

        private System.ComponentModel.IContainer components = null;

        private Controles.RichHtmlEditor txtNotas;
        private DevExpress.XtraTab.XtraTabPage tabCostes;
        private Controles.NumericTextBox txtCostePrecio;
        private Controles.NumericTextBox txtCosteLibre10;
        private Controles.NumericTextBox txtCosteLibre9;
        private Controles.NumericTextBox txtCosteLibre8;
        private Controles.NumericTextBox txtCosteLibre7;
        private Controles.NumericTextBox txtCosteLibre6;
        private Controles.NumericTextBox txtCostePorBeneficio;
        private Controles.NumericTextBox txtCosteTotalBeneficio;
        private Controles.NumericTextBox txtCosteTotalCoste;
        private Controles.NumericTextBox txtCosteTotalPrecio;
        private System.Windows.Forms.Label lblCostePorBeneficio;
        private System.Windows.Forms.Label lblCosteTotalBeneficio;
        private System.Windows.Forms.Label lblCosteTotalCoste;
        private System.Windows.Forms.Label lblCosteTotalPrecio;
        private Controles.Marco3D marco3D12;
        private System.Windows.Forms.Label lblPrecio;
        private Controles.Marco3D marco3D11;
        private System.Windows.Forms.Label lblCosteLibre10;
        private System.Windows.Forms.Label lblCosteLibre9;
        private System.Windows.Forms.Label lblCosteLibre8;
        private System.Windows.Forms.Label lblCosteLibre7;
        private System.Windows.Forms.Label lblCosteLibre6;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel panelCosteActo;
        private Controles.NumericTextBox txtCosteActo;
        private System.Windows.Forms.Label lblCostePrecio;
        private System.Windows.Forms.Panel panel3;
        private Controles.NumericTextBox txtCosteMateriales;
        private System.Windows.Forms.Label lblCosteMateriales;
        private System.Windows.Forms.Panel panel5;
        private Controles.NumericTextBox txtCosteAmortizacion;
        private System.Windows.Forms.Label lblCosteAmortizacion;
        private System.Windows.Forms.Panel panel6;
        private Controles.NumericTextBox txtCosteTerceros;
        private System.Windows.Forms.Label lblCosteTerceros;
        private System.Windows.Forms.Panel panel7;
        private Controles.NumericTextBox txtCosteOtros;
        private System.Windows.Forms.Label lblCosteOtros;
        private Controles.Marco3D marco3D7;
        private System.Windows.Forms.ComboBox cbxAplicarCoste;
        private System.Windows.Forms.Label lblAplicarCoste;
        private DevExpress.XtraTab.XtraTabPage pageNotas;
        private Controles.IxraLix.MNTabControl tabGrupos;
        private DevExpress.XtraTab.XtraTabPage tabConceptos;
        private System.Windows.Forms.DataGridView dgvConceptos;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnEditConcepto;
        private System.Windows.Forms.Button btnDelConcepto;
        private System.Windows.Forms.Button btnAddConcepto;
        private DevExpress.XtraTab.XtraTabPage tabPagos;
        private System.Windows.Forms.DataGridView dgvPagosParciales;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnModPago;
        private System.Windows.Forms.Button btnDelPago;
        private System.Windows.Forms.Button btnAddPago;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DevExpress.XtraTab.XtraTabPage tabRecordatorios;
        private RecordatoriosAutomaticos recordatoriosAutomaticos1;
        private System.Windows.Forms.Button btnImprimirCobro;
        private System.Windows.Forms.Panel panelFila2;
        private Controles.IxraLix.DaltaVia btnCancelar;
        private Controles.IxraLix.DaltaVia btnAceptar;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFecha;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUsuario;
        private System.Windows.Forms.DataGridViewTextBoxColumn colImporte;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescripcion;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFormaCobro;
        private DevExpress.XtraTab.XtraTabPage tabAdjuntos;
        private System.Windows.Forms.Panel panelFila1;
        private Comun.Expedientes.Pestañas.pnlPestañaDocumentacion pnlPestañaDocumentacion;
        private System.Windows.Forms.Panel panelTratamiento;
        private System.Windows.Forms.Button btnZona;
        private System.Windows.Forms.TextBox txtPiezas;
        private System.Windows.Forms.Button btnSeleccionarDientes;
        private System.Windows.Forms.Label lblZona;
        private System.Windows.Forms.ComboBox cbxZona;
        private System.Windows.Forms.Label lblGrafico;
        private System.Windows.Forms.PictureBox picAccion;
        private System.Windows.Forms.Button btnCodigoGrafico;
        private System.Windows.Forms.Button btnPredefinidas;
        private System.Windows.Forms.Panel pnlColor;
        private System.Windows.Forms.Button btnColor;
        private System.Windows.Forms.PictureBox pictColor;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Panel panelRealizado;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox chkRealizada;
        private System.Windows.Forms.Panel panelCobrar;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.CheckBox chkCobrar;
        private System.Windows.Forms.Panel panelAgenda;
        private System.Windows.Forms.CheckBox chkAgenda;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Panel panelFila3;
        private System.Windows.Forms.Button btnDisponibilidad;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Panel pnlContenedor;
        private System.Windows.Forms.Panel panelBotonera;
        private System.Windows.Forms.Panel panelGrid;
        private System.Windows.Forms.Panel panel4;
        private Controles.MNCampo mnFechaTratamiento;
        private Controles.MNCampo mnReferencia;
        private Controles.MNCampo mnConcepto;
        private System.Windows.Forms.Panel pnlDescripcion;
        private Controles.MNCampo mnDescripcion;
        private Controles.MNCampo mnTipoOdontograma;
        private Facturas.Forms.MNCarruselUsuarios mnCarruselUsuarios;
        private System.Windows.Forms.ComboBox cbxDiente;
        private System.Windows.Forms.Label label5;
        private Controles.MNCampo mnHoraInicio;
        private Controles.MNCampo mnHoraFinal;
        private Controles.MNCampo mnTiempo;
        private Controles.MNCampo mnTiempoPrevisto;
        private Controles.MNCampo mnFechaRealizacion;
        private Controles.MNCampo mnUnidades;
        private Controles.MNCampo mnPrecio;
        private Controles.MNCampo mnDescuento;
        private Controles.MNCampo mnImporte;
        private System.Windows.Forms.Panel panelPadding;
        private System.Windows.Forms.Panel pnlGrafico;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel pnlDisponibilidad;
        private System.Windows.Forms.PictureBox btnConfiguracion;
        private System.Windows.Forms.ContextMenuStrip mnuConfiguracion;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.Panel panelFila4;
        private Controles.MNCampo mnCosteMaterial;
        private System.Windows.Forms.Panel pnlComision;
        private Controles.MNCampo mnTotalComision;
        private Controles.MNCampo mnPorComision;

        /// <summary>
        /// Creates a new entry. contexto is stored before anything reads the connection properties,
        /// and the action is set to a free treatment, which builds the matching zone combo.
        /// </summary>
        public frmEditarHistorial(ContextoUsu contexto, int idOdontograma, bool baltatratamiento,
            bool bmodiftratamiento, bool presupuesto, TipoHistorialOdont tipo,
            bool bagenda = false, DateTime? horaini = null, int iCodUsu = 0, bool plantrata = false,
            ModuloOdontologico modulo = ModuloOdontologico.Odontograma, bool sololectura = false)
        {
            InitializeComponent();
            this.contexto = contexto;
            IdOdontograma = idOdontograma;
            this.modulo = modulo;
            plantratamiento = plantrata;

            this.baltatratamiento = baltatratamiento;
            this.bmodiftratamiento = bmodiftratamiento;
            EsPresupuesto = presupuesto;
            this.crear = true;
            this.tipoHistorial = tipo;
            this.iCodUsu = iCodUsu;
            odont = new segodont();
            odont.tipoHistorial = (int) tipoHistorial;
            // The graphic code is the action's numeric value as text, matching the action selected
            // on the next line.
            odont.codGrafico = ((int) Modelo.Odontogramas.Accion.TratamientoLibre).ToString();
            AccionSeleccionada = Modelo.Odontogramas.Accion.TratamientoLibre;
            // Attachments are tied to the patient of the odontogram, or to -1 when no odontogram
            // is found for IdOdontograma.
            pnlPestañaDocumentacion.CargarDatos(contexto, Odontograma?.idPaciente ?? -1,
                Adjuntos.AdjuntosAuxiliar.TipoAdjunto.ListaAdjuntosEnMemoria);
            pnlPestañaDocumentacion.UnificarAdjuntos = true;
            this.bagenda = bagenda;
            CargarUsuarios();
            inicializarCampos();
            // Agenda mode fills the date, start time and professional from the slot, and it needs
            // horaini to have a value.
            if (bagenda)
            {
                mnHoraInicio.Valor = (int) horaini.Value.TimeOfDay.TotalSeconds;
                mnHoraFinal.Valor = mnHoraInicio.Valor;
                mnFechaTratamiento.Valor = horaini;
                mnCarruselUsuarios.Codigo = iCodUsu;
                // User code 0 falls back to operator 1; any other code looks up the operator
                // linked to that user.
                int idOperador;
                if (iCodUsu == 0)
                    idOperador = 1;
                else
                    idOperador = ServicioComun.obtenerOperadorUsuario(Comun.AppContext.AppContext.instancia,
                        Comun.AppContext.AppContext.numEmpresa, iCodUsu);
                confagenda confAgenda = ServicioComun.obtenerConfiguracionAgenda(Comun.AppContext.AppContext.instancia,
                    idOperador, Modelo.Configuracion.ObtenerConfiguracion.versionPrograma);
                // The end time defaults to the start plus the timeActu duration, and the agenda
                // setting tiempoactuacion, in seconds, replaces it when positive. For example, a
                // start of 10:00 with timeActu 0:30 gives 10:30, but tiempoactuacion 900 gives
                // 10:15.
                DateTime horaFinal = mnHoraInicio.CampoTiempo.Value.Value.AddMinutes(
                    Modelo.Configuracion.GestJuri.Get(instancia).timeActu.Hour * 60 +
                    Modelo.Configuracion.GestJuri.Get(instancia).timeActu.Minute);
                if (confAgenda != null && confAgenda.tiempoactuacion.HasValue && confAgenda.tiempoactuacion > 0)
                    horaFinal = mnHoraInicio.CampoTiempo.Value.Value.AddSeconds(confAgenda.tiempoactuacion.Value);
                mnHoraFinal.Valor = (int) horaFinal.TimeOfDay.TotalSeconds;
                // Calls the end-time Leave handler directly, because setting Valor in code does
                // not pass through the user leaving the field.
                mnHoraFinal_Leave(mnHoraFinal, null);
            }

            if (modulo == ModuloOdontologico.Odontograma)
            {
                odontograma o;

                // In plan-of-treatment mode the odontogram is found through the plan lookup, and
                // its id replaces IdOdontograma.
                if (plantratamiento)
                {
                    o = ServicioOdontogramas.buscarOdontogramaPlanTratamiento(instancia, numEmpresa, idOdontograma);
                    IdOdontograma = o.id;
                }
                else
                    o = ServicioOdontogramas.buscarOdontograma(instancia, numEmpresa, idOdontograma);
                odont.idOdontograma = o.id;
                if (o != null)
                    adulto = o.tipo == 0;
            }
            else if (modulo == ModuloOdontologico.Periodontograma)
            {
                periodontograma o = ServicioPeriodontogramas.buscarPeriodontograma(instancia, numEmpresa, idOdontograma);
                if (o != null)
                    adulto = o.tipo == 0;
                odont.idPeriodontograma = o.id;
                panelTratamiento.Visible = false;
                tabPagos.PageVisible = false;
            }

            // The shared setup runs after the odontogram link and adulto are set.
            funcionComunConstructores();
            // The session receives the constructor argument idOdontograma together with the
            // configuration field loaded during the shared setup.
            sesion = new Comun.Odontograma.Auxiliar.SesionOdontograma(configuracion, operador, configOdont, modulo,
                idOdontograma, IdPaciente, tipo, iCodUsu, sololectura);
        }

        /// <summary>
        /// Write-only; it changes the professional in the carousel only when the code differs from
        /// the current one.
        /// </summary>
        public int ParamSelUsuario
        {
            set
            {
                if (mnCarruselUsuarios.Codigo != value)
                    mnCarruselUsuarios.Codigo = value;
            }
        }

        /// <summary>
        /// Opens an existing entry for editing; the history type and the odontogram lookup both
        /// come from the entry itself.
        /// </summary>
        public frmEditarHistorial(ContextoUsu contexto, int idOdontograma, bool presupuesto, segodont odont, bool baltatratamiento,
            bool bmodiftratamiento, bool bagenda = false)
        {
            InitializeComponent();
            EsPresupuesto = presupuesto;
            IdOdontograma = idOdontograma;
            this.odont = odont;
            this.contexto = contexto;
            this.baltatratamiento = baltatratamiento;
            this.bmodiftratamiento = bmodiftratamiento;
            this.bagenda = bagenda;
            tipoHistorial = (TipoHistorialOdont) odont.tipoHistorial;
            odontograma o = ServicioOdontogramas.buscarOdontograma(instancia, numEmpresa, odont.idOdontograma);
            cargarAdjuntos();
            if (o != null)
                adulto = o.tipo == 0;

            funcionComunConstructores();

            CargarUsuarios();
            CargarCampos();
            activarDesactivarRecordatorios();

            dgvConceptos.AutoGenerateColumns = false;
            // Concepts and payments are loaded here, after funcionComunConstructores has replaced
            // both lists with empty ones; loading them earlier would be overwritten.
            conceptos = ServicioOdontogramas.obtenerConceptos(instancia, numEmpresa, odont.id);
            // Keeps the concept ids the entry had when it was opened.
            conceptosPrevios = new List<int>();
            foreach (var c in conceptos)
                conceptosPrevios.Add(c.idconcepto);
            cargarConceptos();

            dgvPagosParciales.AutoGenerateColumns = false;
            pagos = ServicioOdontogramas.obtenerListaActuEntradas(instancia, numEmpresa, odont.id);
            // This session is built as a Treatment history for the current user and is not
            // read-only.
            sesion = new Comun.Odontograma.Auxiliar.SesionOdontograma(configuracion, operador, configOdont, modulo,
                idOdontograma, IdPaciente, TipoHistorialOdont.Tratamiento, Codusu, false);
        }

        /// <summary>
        /// Setup shared by both constructors. It resets the concept and payment lists, points the
        /// reminders control at the current connection, fills the treatment-type and concept
        /// combos, attaches the amount handlers and loads the predefined dictionaries. Reading
        /// ConfigOdont here loads the configuration that the session receives later.
        /// </summary>
        private void funcionComunConstructores()
        {
            this.Icon = Comun.Properties.Resources.Tratamientos;
            colocarPiezas();
            dgvConceptos.AutoGenerateColumns = false;
            dgvPagosParciales.AutoGenerateColumns = false;
            conceptos = new List<segodontconcepto>();
            conceptosPrevios = new List<int>();
            pagos = new List<segodontentrada>();

            activarDesactivarRecordatorios();

            recordatoriosAutomaticos1.operador = operador;
            recordatoriosAutomaticos1.instancia = instancia;
            recordatoriosAutomaticos1.numEmpresa = numEmpresa;
            recordatoriosAutomaticos1.Configurador = configuracion;
            recordatoriosAutomaticos1.RecordatorioPacientes = true;
            pnlDisponibilidad.Visible = false;
            // Both panels show only for non-budget Treatment entries; both constructors have set
            // tipoHistorial by this point.
            panelAgenda.Visible = panelRealizado.Visible =
                (!EsPresupuesto && (tipoHistorial == TipoHistorialOdont.Tratamiento));

            // The price is reset before the TextChanged handlers below are attached, so those
            // handlers do not see this reset.
            mnPrecio.Valor = 0m;
            cargarPagos();
            cargarAdjuntos();

            List<String> tipos = ObtenerTiposOdontograma();

            mnTipoOdontograma.EstiloCombo = ComboBoxStyle.DropDownList;
            mnTipoOdontograma.CampoCombo.AsignarDataSource(tipos);
            // Index 0 is selected only when items exist, which avoids an out-of-range selection on
            // an empty list.
            if (mnTipoOdontograma.CampoCombo.Items.Count > 0)
                mnTipoOdontograma.CampoCombo.SelectedIndex = 0;

            Comun.Auxiliar.MNComboBoxEditable.crearComboBoxEditable(instancia, 0, mnTipoOdontograma, "segodont", "tipoOdontograma",
                tipos, Comun.Auxiliar.TipoComboEditable.ComboValores);

            // The combo is relabelled and switches the implant and surgery tabs only when one of
            // those tabs is enabled. Removing the handler before adding it keeps a single
            // subscription.
            if (ConfigOdont.MostrarPestImplantologia || ConfigOdont.MostrarPestCirugia)
            {
                mnTipoOdontograma.Etiqueta = "Tipo Tratamiento";
                mnTipoOdontograma.CampoCombo.SelectedValueChanged -= MostrarPestañaImpCir;
                mnTipoOdontograma.CampoCombo.SelectedValueChanged += MostrarPestañaImpCir;
            }

            // Handlers for units, price, discount and amount are attached after the initial price
            // is set.
            mnUnidades.CampoNumero.TextChanged += mnUnidades_Changed;
            mnPrecio.CampoMoney.TextChanged += mnPrecio_Changed;
            mnDescuento.CampoNumeroNoEntero.TextChanged += mnDescuento_Changed;
            mnImporte.CampoMoney.TextChanged += mnImporte_Changed;
            
            // Concept kind: index 0 is "Tratamiento" and index 1 is "Artículo".
            mnConcepto.EstiloCombo = ComboBoxStyle.DropDownList;
            mnConcepto.CampoCombo.Items.Add("Tratamiento");
            mnConcepto.CampoCombo.Items.Add("Artículo");
            mnConcepto.CampoCombo.SelectedIndex = 0;

            CargarDiccionarios();

            // Budgets widen the four time fields by 12 pixels each.
            if (EsPresupuesto)
            {
                int incremento = 12;
                mnHoraInicio.Size = new Size(mnHoraInicio.Size.Width + incremento, mnHoraInicio.Size.Height);
                mnHoraFinal.Size = new Size(mnHoraFinal.Size.Width + incremento, mnHoraFinal.Size.Height);
                mnTiempo.Size = new Size(mnTiempo.Size.Width + incremento, mnTiempo.Size.Height);
                mnTiempoPrevisto.Size = new Size(mnTiempoPrevisto.Size.Width + incremento, mnTiempoPrevisto.Size.Height);
            }
        }

        private void MostrarPestañaImpCir(object sender, EventArgs e)
        {
            MostrarPestañaImpCir();
        }

        /// <summary>
        /// Shows the tab whose title matches the chosen type and hides the other one; any other
        /// type hides both. Titles must match the combo text exactly.
        /// </summary>
        private void MostrarPestañaImpCir()
        {
            switch (mnTipoOdontograma.CampoCombo.Text)
            {
                case "Implantología":
                    CambiarVisibilidadPestañaImpCir(true, "Implantología");
                    CambiarVisibilidadPestañaImpCir(false, "Cirugía");
                    break;

                case "Cirugía":
                    CambiarVisibilidadPestañaImpCir(true, "Cirugía");
                    CambiarVisibilidadPestañaImpCir(false, "Implantología");
                    break;
                default:
                    CambiarVisibilidadPestañaImpCir(false, "Cirugía");
                    CambiarVisibilidadPestañaImpCir(false, "Implantología");
                    break;
            }
        }

        /// <summary>
        /// Changes every tab page whose title equals tituloPest exactly; if no page matches,
        /// nothing changes.
        /// </summary>
        private void CambiarVisibilidadPestañaImpCir(bool visibilidad, string tituloPest)
        {
            for (int i = 0; i < tabGrupos.TabPages.Count; i++)
            {
                if (tabGrupos.TabPages[i].Text == tituloPest)
                {
                    tabGrupos.TabPages[i].PageVisible = visibilidad;
                }
            }
        }

        /// <summary>
        /// On the first call for a configuration, this makes sure "Implantología" and "Cirugía"
        /// exist as stored values when their tabs are enabled. It then reloads the list, removes
        /// the disabled entries and marks the configuration as checked. Later calls return the
        /// stored list as it is, without that filtering.
        /// </summary>
        private List<String> ObtenerTiposOdontograma()
        {
            List<String> tipos = ServicioComun.obtenerComboValores(instancia, 0, "segodont", "tipoOdontograma", false);
            if (!ConfigOdont.MostrarPestComprobadas)
            {
                if (ConfigOdont.MostrarPestImplantologia)
                    CrearComboValor(tipos, "segodont", "tipoOdontograma", "Implantología");
                if (ConfigOdont.MostrarPestCirugia)
                    CrearComboValor(tipos, "segodont", "tipoOdontograma", "Cirugía");
                tipos = ServicioComun.obtenerComboValores(instancia, 0, "segodont", "tipoOdontograma", false);
                if (!ConfigOdont.MostrarPestImplantologia)
                    tipos.Remove("Implantología");
                if (!ConfigOdont.MostrarPestCirugia)
                    tipos.Remove("Cirugía");
                ConfigOdont.MostrarPestComprobadas = true;
            }
            return tipos;
        }

        private void CargarUsuarios()
        {
            mnCarruselUsuarios.CargarUsuarios(instancia, numEmpresa);
        }

        /// <summary>
        /// Autoload events are switched off while the dictionaries and the autocomplete list are
        /// rebuilt, then switched back on at the end.
        /// </summary>
        private void CargarDiccionarios()
        {
            DesactivarEventosAutocargaPredefinido();

            diccionarioReferencias =
                ServicioOdontogramas.ObtenerDiccionarioPredefinidas(instancia, numEmpresa, "referencia", false);
            diccionarioDescripciones =
                ServicioOdontogramas.ObtenerDiccionarioPredefinidas(instancia, numEmpresa, "descripcion", true);

            AutoCompleteStringCollection c = new AutoCompleteStringCollection();
            foreach (string s in diccionarioDescripciones.Keys)
                c.Add(s);
            mnDescripcion.CampoAutoCompletado.AutoCompleteCustomSource = c;

            ActivarEventosAutocargaPredefinido();
        }

        /// <summary>
        /// Loads the predefined treatment with this id for the current patient; when none is found,
        /// the dictionaries are reloaded from the store instead.
        /// </summary>
        private void CargarPredefinida(int id)
        {
            predodont pred = ServicioOdontogramas.buscarPredefinida(instancia, numEmpresa, id, IdPaciente);
            if (pred != null)
            {
                cargarPredefinida(pred);
            }
            else
            {
                CargarDiccionarios();
            }
        }

        /// <summary>
        /// Empty descriptions, and descriptions not in diccionarioDescripciones, are ignored; a
        /// match loads the predefined treatment with the mapped id.
        /// </summary>
        private void CargarPredefinidaPorDescripcion(object sender, string descripcion)
        {
            if (string.IsNullOrEmpty(descripcion))
                return;

            int valor;
            if (diccionarioDescripciones.TryGetValue(descripcion, out valor))
            {
                CargarPredefinida(valor);
            }
        }
    }
}
