/*
 * Shows a configurable set of extra-data fields for one of several kinds of record: an expediente
 * and its two extra tabs, clients, articles, received invoices, contacts, asegurados and
 * contrarios. The field controls are eight text fields, eight combos, eight dates and three
 * multi-select combos. The caller builds the panel and then calls one `Inicializar` overload,
 * which stores the connection context, loads or accepts the entity for the chosen `TipoPestaña`,
 * and then runs `ocultarInnecesarios`, `CargarEtiquetas` and `RellenarCombos` in that order.
 * `soloLectura` and `HabilitarEdicion` switch the controls between editable and locked. For client
 * tabs, field visibility comes from metadata keyed by the client's `tipobd` and from three
 * `clilistacampos` rows.
 */
#region

using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Controles;
using DevExpress.Data.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Modelo;
using Modelo.Entidades;
using DataTable = System.Data.DataTable;

#endregion

namespace Comun.Expedientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlPestañaOtrosDatos : UserControl
    {
        /// <summary>
        /// Connection context copied from the last `Inicializar` call and passed to every service
        /// and metadata lookup the panel makes.
        /// </summary>
        private string instancia;
        private int numEmpresa;
        private Operador operador;

        /// <summary>
        /// `inumexp` and `iyear` are set only by the expediente overload, and `icod` only by the
        /// record overload. Whichever set the other overload does not write keeps its earlier
        /// value.
        /// </summary>
        private int inumexp;
        private int iyear;
        private int icod;

        /// <summary>
        /// Chooses which entity is loaded, which label map is built and which visibility rules
        /// apply, so it must be set before the loading steps in `Inicializar` run.
        /// </summary>
        private TipoPestaña tipo;

        #region TEMP DORSATIX
        /// <summary>
        /// Rows for the three multi-select combos. They are filled only for `Clientes_1` by
        /// `cargarClilistaCampos`. `estaVisibleTipoFicheroCli_1` reads their `visible` flag and
        /// treats a null row as visible.
        /// </summary>
        private clilistacampos clc1 = null;
        private clilistacampos clc2 = null;
        private clilistacampos clc3 = null;
        #endregion

        /// <summary>
        /// Field description table, fetched per entity table name by the record overload. The
        /// client and expediente paths do not assign it.
        /// </summary>
        private DataTable etiexcel;

        private FlowLayoutPanel flowLayoutPanelTxt;
        private FlowLayoutPanel flowLayoutPanelCombo;
        private FlowLayoutPanel flowLayoutPanelMulti;
        private FlowLayoutPanel flowLayoutPanelFecha;
        private FlowLayoutPanel flowLayoutPanelGrid;
        private Panel panelScroll;

        /// <summary>
        /// Numbered slots reused by every tab type. The same control is bound to different database
        /// fields depending on `tipo`, as the map in `crearListaEtiquetasExpediente` shows.
        /// </summary>
        private MNCampo mnCampoTxt1;
        private MNCampo mnCampoTxt8;
        private MNCampo mnCampoTxt2;
        private MNCampo mnCampoTxt3;
        private MNCampo mnCampoTxt4;
        private MNCampo mnCampoTxt5;
        private MNCampo mnCampoTxt6;
        private MNCampo mnCampoTxt7;
        private MNCampo mnCampoCombo1;
        private MNCampo mnCampoCombo8;
        private MNCampo mnCampoCombo2;
        private MNCampo mnCampoCombo3;
        private MNCampo mnCampoCombo4;
        private MNCampo mnCampoCombo5;
        private MNCampo mnCampoCombo6;
        private MNCampo mnCampoCombo7;
        private MNCampo mnCampoFecha1;
        private MNCampo mnCampoFecha2;
        private MNCampo mnCampoFecha3;
        private MNCampo mnCampoFecha4;
        private MNCampo mnCampoFecha5;
        private MNCampo mnCampoFecha6;
        private MNCampo mnCampoFecha7;
        private MNCampo mnCampoFecha8;
        private MNCampo mnCampoMulti1;
        private MNCampo mnCampoMulti2;
        private MNCampo mnCampoMulti3;


        private List<TextBox> readOnlyBoxes = new List<TextBox>();


        #region ReadOnly
        private bool _soloLectura = false;
        [DefaultValue(false)]
        public bool soloLectura
        {
            get
            {
                return _soloLectura;
            }
            // Applies the flag to all 27 field controls. Setting `true` makes each one read-only,
            // removes it from tab order and disables it. Setting `false` reverses all three.
            set
            {
                List<MNCampo> listaTxt = new List<MNCampo>()
                    {
                        mnCampoTxt1, mnCampoTxt2, mnCampoTxt3, mnCampoTxt4, mnCampoTxt5, mnCampoTxt6, mnCampoTxt7, mnCampoTxt8,
                    };
                List<MNCampo> listaFec = new List<MNCampo>() { mnCampoFecha1, mnCampoFecha2, mnCampoFecha3, mnCampoFecha4, mnCampoFecha5, mnCampoFecha6, mnCampoFecha7, mnCampoFecha8, };

                // The multi-select controls sit in the combo list, so they follow the same
                // read-only rule as the combos.
                List<MNCampo> listaCbo = new List<MNCampo>()
                    {
                        mnCampoCombo1, mnCampoCombo2, mnCampoCombo3, mnCampoCombo4, mnCampoCombo5, mnCampoCombo6, mnCampoCombo7, mnCampoCombo8,
                        mnCampoMulti1, mnCampoMulti2, mnCampoMulti3
                    };

                foreach (MNCampo control in listaTxt)
                {
                    control.SoloLectura = value;
                    control.TabStop = !value;
                    control.Enabled = !value;
                }

                foreach (MNCampo control in listaCbo)
                {
                    control.SoloLectura = value;
                    control.TabStop = !value;
                    control.Enabled = !value;
                }

                foreach (MNCampo control in listaFec)
                {
                    control.SoloLectura = value;
                    control.TabStop = !value;
                    control.Enabled = !value;
                }

                // The backing field is stored after the controls change, so the getter reports the
                // last value applied. A later `DeshabilitarEdicion` call overwrites `Enabled` on
                // the same controls.
                _soloLectura = value;
            }
        }
        #endregion

        public bool noMostrarNada
        {
            get; set;
        }

        #region Entidadades

        /// <summary>
        /// Entity properties are filled by the `Inicializar` overload matching `tipo`. The
        /// expediente overload sets `expediente`, `tipoexpediente` and `configuracion`. The record
        /// overload sets only the one entity for its tab type and leaves the rest as they were.
        /// </summary>
        public expedien expediente { get; set; }
        public tipoexp tipoexpediente { get; set; }
        public config configuracion { get; set; }

        public clientes cliente { get; set; }
        public contacto contacto { get; set; }
        public articulos articulo { get; set; }

        public contagastos factRecibida { get; set; }

        public Asegurados asegurado { get; set; }


        public cliecont contrario { get; set; }
     
        #endregion

        [DefaultValue(true)]
        public bool HabilitarEdicion
        {
            get
            {
                return _habilitarEdicion;
            }
            // Only stores the flag. It reaches the controls when `DeshabilitarEdicion` runs, which
            // happens only at the end of the expediente `Inicializar`, so set it before that call.
            set
            {
                _habilitarEdicion = value;
            }
        }

        private bool _habilitarEdicion = true;

        public pnlPestañaOtrosDatos()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Setup for the expediente tabs: `Expediente`, `Pestaña1` and `Pestaña2`. Passed entities
        /// are used as given, and null ones are fetched with `inumexp` and `iyear`.
        /// </summary>
        public void Inicializar(string instancia, int numEmpresa, Operador operador, int inumexp, int iyear,
                                expedien expediente,
                                tipoexp tipoexpediente, config configuracion,
            TipoPestaña tipo = TipoPestaña.Expediente)

        {
            // Expects the expediente, passed or found, to be non-null, because the next block
            // reads its `itipoexp`.
            this.expediente = expediente ?? ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);

            // When no type is passed and the expediente has no `itipoexp`, `tipoexpediente` keeps
            // whatever value it already held.
            if (tipoexpediente != null)
                this.tipoexpediente = tipoexpediente;
            else
            {
                if (this.expediente.itipoexp.HasValue)
                {
                    this.tipoexpediente =
                        ServicioExpedientes.obtenerTipoExpediente(
                            instancia,
                            numEmpresa, this.expediente.itipoexp.Value);
                }
            }

            this.configuracion = configuracion;
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.operador = operador;

            this.inumexp = inumexp;
            this.iyear = iyear;

            this.tipo = tipo;

            // The control-to-field map depends on `tipo`, so it must be built after `tipo` is
            // stored and before labels are loaded.
            crearListaEtiquetasExpediente();

            ocultarInnecesarios();
            CargarEtiquetas();
            RellenarCombos();

            // Runs last, so `HabilitarEdicion` decides the final `Enabled` state of every field,
            // including any state left by an earlier `soloLectura` setting.
            DeshabilitarEdicion();
        }

        /// <summary>
        /// Passes a null cached item, so the record is always fetched through its service.
        /// </summary>
        public void Inicializar(string instancia, int numEmpresa, Operador operador, int icod, TipoPestaña tipo)
        {
            Inicializar(instancia, numEmpresa, operador, icod, null, tipo);
        }

        /// <summary>
        /// Setup for the record tabs. `cacheditem` is used only when it is the entity type `tipo`
        /// expects. Any other object, or null, triggers a fetch by `icod`. This path does not
        /// rebuild the expediente label map and does not apply `HabilitarEdicion`.
        /// </summary>
        public void Inicializar(string instancia, int numEmpresa, Operador operador, int icod, object cacheditem, TipoPestaña tipo)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.operador = operador;
            this.icod = icod;
            this.tipo = tipo;

            // `tipo` values without a case here, such as the expediente ones, load no entity but
            // still run the three loading steps below.
            switch (tipo)
            {
                case TipoPestaña.Clientes_1:
                case TipoPestaña.Clientes_2:
                case TipoPestaña.Clientes_3:
                    // All three client tabs load the client. For example, passing a `clientes` as
                    // `cacheditem` skips the `buscarCliente` call.
                    cliente = cacheditem as clientes ?? ServicioClientes.buscarCliente(instancia, numEmpresa, icod, true);

                    // The `tipobd` read by `getTipobd` comes from the client just loaded, so this
                    // call must come after the assignment above.
                    if (tipo == TipoPestaña.Clientes_1) cargarClilistaCampos(getTipobd());
                    break;

                case TipoPestaña.Articulo_OtrosDatos:
                case TipoPestaña.Articulo_Propiedades:
                    articulo = cacheditem as articulos ?? ServicioArticulos.buscarArticulo(instancia, numEmpresa, icod);
                    // Each entity type reads field descriptions from its own table name. Articles
                    // use "articulos" and received invoices use "pedidosR".
                    etiexcel = ServicioComun.obtenerCamposEtiquetaExcel(instancia, "articulos");
                    break;
                case TipoPestaña.Facturas_Recibidas:
                    factRecibida = cacheditem as contagastos ?? ServicioFacturacionRecibida.buscarContagastos(instancia, numEmpresa, icod);
                    etiexcel = ServicioComun.obtenerCamposEtiquetaExcel(instancia, "pedidosR");
                    break;

                case TipoPestaña.Contactos_OtrosDatos:
                    // A code below 1 (for example 0) stands for a new record, so a blank entity is
                    // created and no lookup is made.
                    if (icod < 1) contacto = new contacto();
                    else contacto = cacheditem as contacto ?? ServicioContactos.buscarContacto(instancia, numEmpresa, icod, true);
                    etiexcel = ServicioComun.obtenerCamposEtiquetaExcel(instancia, "contacto");
                    break;

                // Asegurados and contrarios ignore `cacheditem`. They create a blank entity when
                // `icod` is below 1 and otherwise always fetch it.
                case TipoPestaña.Asegurados:
                    if (icod < 1) asegurado = new Asegurados();
                    else asegurado = ServicioAsegurados.buscarAsegurados(instancia, numEmpresa, icod);
                    etiexcel = ServicioComun.obtenerCamposEtiquetaExcel(instancia, "Asegurados");
                    break;

                case TipoPestaña.Contrarios:
                    if (icod < 1) contrario = new cliecont();
                    else contrario = ServicioContrarios.buscarContrario(instancia, numEmpresa, icod);
                    etiexcel = ServicioComun.obtenerCamposEtiquetaExcel(instancia, "cliecont");
                    break;

            }
            // Same loading order as the expediente overload: hide unused fields first, then load
            // labels, then fill combos.
            ocultarInnecesarios();
            CargarEtiquetas();
            RellenarCombos();
        }

        /// <summary>
        /// Enables or disables all 27 field controls together from `_habilitarEdicion`. The default
        /// `true` leaves them enabled.
        /// </summary>
        private void DeshabilitarEdicion()
        {
            mnCampoTxt1.Enabled = _habilitarEdicion;
            mnCampoTxt2.Enabled = _habilitarEdicion;
            mnCampoTxt3.Enabled = _habilitarEdicion;
            mnCampoTxt4.Enabled = _habilitarEdicion;
            mnCampoTxt5.Enabled = _habilitarEdicion;
            mnCampoTxt6.Enabled = _habilitarEdicion;
            mnCampoTxt7.Enabled = _habilitarEdicion;
            mnCampoTxt8.Enabled = _habilitarEdicion;

            mnCampoCombo1.Enabled = _habilitarEdicion;
            mnCampoCombo2.Enabled = _habilitarEdicion;
            mnCampoCombo3.Enabled = _habilitarEdicion;
            mnCampoCombo4.Enabled = _habilitarEdicion;
            mnCampoCombo5.Enabled = _habilitarEdicion;
            mnCampoCombo6.Enabled = _habilitarEdicion;
            mnCampoCombo7.Enabled = _habilitarEdicion;
            mnCampoCombo8.Enabled = _habilitarEdicion;

            mnCampoFecha1.Enabled = _habilitarEdicion;
            mnCampoFecha2.Enabled = _habilitarEdicion;
            mnCampoFecha3.Enabled = _habilitarEdicion;
            mnCampoFecha4.Enabled = _habilitarEdicion;
            mnCampoFecha5.Enabled = _habilitarEdicion;
            mnCampoFecha6.Enabled = _habilitarEdicion;
            mnCampoFecha7.Enabled = _habilitarEdicion;
            mnCampoFecha8.Enabled = _habilitarEdicion;

            mnCampoMulti1.Enabled = _habilitarEdicion;
            mnCampoMulti2.Enabled = _habilitarEdicion;
            mnCampoMulti3.Enabled = _habilitarEdicion;
        }

        /// <summary>
        /// Returns the client's `tipobd` on the three client tabs and -1 on all others. On a client
        /// tab it expects `cliente` to be loaded.
        /// </summary>
        private int getTipobd()
        {
            switch (tipo)
            {
                case TipoPestaña.Clientes_1:
                case TipoPestaña.Clientes_2:
                case TipoPestaña.Clientes_3:
                    return cliente.tipobd;
                default:
                    return -1;
            }
        }
        #region TEMP DORSATIX

        /// <summary>
        /// Looks up the three multi-select rows by fixed field name for the given `tipobd`.
        /// </summary>
        private void cargarClilistaCampos(int tipobd)
        {
            clc1 = ServicioCliListaCampos.buscarClilistacampos(instancia, numEmpresa, tipobd, "LblComboMultSelec1");
            clc2 = ServicioCliListaCampos.buscarClilistacampos(instancia, numEmpresa, tipobd, "LblComboMultSelec2");
            clc3 = ServicioCliListaCampos.buscarClilistacampos(instancia, numEmpresa, tipobd, "LblComboMultSelec3");

            // A missing row is replaced by an unsaved default with `visible` set to 1. After this
            // method none of the three rows is null, and a missing setting shows the control.
            if (clc1 == null)
            {
                clc1 = new clilistacampos();
                clc1.campo = "LblComboMultSelec1";
                clc1.tipobd = tipobd;
                clc1.visible = 1;
            }

            if (clc2 == null)
            {
                clc2 = new clilistacampos();
                clc2.campo = "LblComboMultSelec2";
                clc2.tipobd = tipobd;
                clc2.visible = 1;
            }

            if (clc3 == null)
            {
                clc3 = new clilistacampos();
                clc3.campo = "LblComboMultSelec3";
                clc3.tipobd = tipobd;
                clc3.visible = 1;
            }
        }
        #endregion
        /// <summary>
        ///     Crea un diccionario para mapear el control con el nombre de la etiqueta en la BBDD y poder alimentarla
        /// </summary>
        private void crearListaEtiquetasExpediente()
        {
            // Cleared first because `Dictionary.Add` throws on a duplicate key, and the same
            // controls are added again whenever `Inicializar` runs more than once.
            ListaExpedientes.Clear();

            // Each control is paired with the "FormExpPral" form and one field name. Any other
            // `tipo` leaves the map empty.
            if (tipo == TipoPestaña.Expediente)
            {
                // The Expediente tab maps seven text fields (Expcampo21-27), seven combos
                // (Expcampo28-34) and seven dates (Expcampofecha13-19). `mnCampoTxt8`,
                // `mnCampoCombo8`, `mnCampoFecha8` and the multi-selects get no entry.
                ListaExpedientes.Add(mnCampoTxt1, new TuplaEtiqueta("FormExpPral", "Expcampo21"));
                ListaExpedientes.Add(mnCampoTxt2, new TuplaEtiqueta("FormExpPral", "Expcampo22"));
                ListaExpedientes.Add(mnCampoTxt3, new TuplaEtiqueta("FormExpPral", "Expcampo23"));
                ListaExpedientes.Add(mnCampoTxt4, new TuplaEtiqueta("FormExpPral", "Expcampo24"));
                ListaExpedientes.Add(mnCampoTxt5, new TuplaEtiqueta("FormExpPral", "Expcampo25"));
                ListaExpedientes.Add(mnCampoTxt6, new TuplaEtiqueta("FormExpPral", "Expcampo26"));
                ListaExpedientes.Add(mnCampoTxt7, new TuplaEtiqueta("FormExpPral", "Expcampo27"));

                ListaExpedientes.Add(mnCampoCombo1, new TuplaEtiqueta("FormExpPral", "Expcampo28"));
                ListaExpedientes.Add(mnCampoCombo2, new TuplaEtiqueta("FormExpPral", "Expcampo29"));
                ListaExpedientes.Add(mnCampoCombo3, new TuplaEtiqueta("FormExpPral", "Expcampo30"));
                ListaExpedientes.Add(mnCampoCombo4, new TuplaEtiqueta("FormExpPral", "Expcampo31"));
                ListaExpedientes.Add(mnCampoCombo5, new TuplaEtiqueta("FormExpPral", "Expcampo32"));
                ListaExpedientes.Add(mnCampoCombo6, new TuplaEtiqueta("FormExpPral", "Expcampo33"));
                ListaExpedientes.Add(mnCampoCombo7, new TuplaEtiqueta("FormExpPral", "Expcampo34"));

                ListaExpedientes.Add(mnCampoFecha1, new TuplaEtiqueta("FormExpPral", "Expcampofecha13"));
                ListaExpedientes.Add(mnCampoFecha2, new TuplaEtiqueta("FormExpPral", "Expcampofecha14"));
                ListaExpedientes.Add(mnCampoFecha3, new TuplaEtiqueta("FormExpPral", "Expcampofecha15"));
                ListaExpedientes.Add(mnCampoFecha4, new TuplaEtiqueta("FormExpPral", "Expcampofecha16"));
                ListaExpedientes.Add(mnCampoFecha5, new TuplaEtiqueta("FormExpPral", "Expcampofecha17"));
                ListaExpedientes.Add(mnCampoFecha6, new TuplaEtiqueta("FormExpPral", "Expcampofecha18"));
                ListaExpedientes.Add(mnCampoFecha7, new TuplaEtiqueta("FormExpPral", "Expcampofecha19"));
            }

            else if (tipo == TipoPestaña.Pestaña1)
            {
                // `Pestaña1` uses only two text fields, eight combos and four dates. For example,
                // `mnCampoCombo1` maps to Expcampo1 here but to Expcampo28 on the Expediente tab.
                ListaExpedientes.Add(mnCampoTxt1, new TuplaEtiqueta("FormExpPral", "Expcampo9"));
                ListaExpedientes.Add(mnCampoTxt2, new TuplaEtiqueta("FormExpPral", "Expcampo10"));

                ListaExpedientes.Add(mnCampoCombo1, new TuplaEtiqueta("FormExpPral", "Expcampo1"));
                ListaExpedientes.Add(mnCampoCombo2, new TuplaEtiqueta("FormExpPral", "Expcampo2"));
                ListaExpedientes.Add(mnCampoCombo3, new TuplaEtiqueta("FormExpPral", "Expcampo3"));
                ListaExpedientes.Add(mnCampoCombo4, new TuplaEtiqueta("FormExpPral", "Expcampo4"));
                ListaExpedientes.Add(mnCampoCombo5, new TuplaEtiqueta("FormExpPral", "Expcampo5"));
                ListaExpedientes.Add(mnCampoCombo6, new TuplaEtiqueta("FormExpPral", "Expcampo6"));
                ListaExpedientes.Add(mnCampoCombo7, new TuplaEtiqueta("FormExpPral", "Expcampo7"));
                ListaExpedientes.Add(mnCampoCombo8, new TuplaEtiqueta("FormExpPral", "Expcampo8"));

                ListaExpedientes.Add(mnCampoFecha1, new TuplaEtiqueta("FormExpPral", "Expcampofecha1"));
                ListaExpedientes.Add(mnCampoFecha2, new TuplaEtiqueta("FormExpPral", "Expcampofecha2"));
                ListaExpedientes.Add(mnCampoFecha3, new TuplaEtiqueta("FormExpPral", "Expcampofecha3"));
                ListaExpedientes.Add(mnCampoFecha4, new TuplaEtiqueta("FormExpPral", "Expcampofecha4"));

            }
            else if (tipo == TipoPestaña.Pestaña2)
            {
                // `Pestaña2` uses the same control slots as `Pestaña1` with the next block of
                // fields: Expcampo19-20, Expcampo11-18 and Expcampofecha5-8.
                ListaExpedientes.Add(mnCampoTxt1, new TuplaEtiqueta("FormExpPral", "Expcampo19"));
                ListaExpedientes.Add(mnCampoTxt2, new TuplaEtiqueta("FormExpPral", "Expcampo20"));

                ListaExpedientes.Add(mnCampoCombo1, new TuplaEtiqueta("FormExpPral", "Expcampo11"));
                ListaExpedientes.Add(mnCampoCombo2, new TuplaEtiqueta("FormExpPral", "Expcampo12"));
                ListaExpedientes.Add(mnCampoCombo3, new TuplaEtiqueta("FormExpPral", "Expcampo13"));
                ListaExpedientes.Add(mnCampoCombo4, new TuplaEtiqueta("FormExpPral", "Expcampo14"));
                ListaExpedientes.Add(mnCampoCombo5, new TuplaEtiqueta("FormExpPral", "Expcampo15"));
                ListaExpedientes.Add(mnCampoCombo6, new TuplaEtiqueta("FormExpPral", "Expcampo16"));
                ListaExpedientes.Add(mnCampoCombo7, new TuplaEtiqueta("FormExpPral", "Expcampo17"));
                ListaExpedientes.Add(mnCampoCombo8, new TuplaEtiqueta("FormExpPral", "Expcampo18"));

                ListaExpedientes.Add(mnCampoFecha1, new TuplaEtiqueta("FormExpPral", "Expcampofecha5"));
                ListaExpedientes.Add(mnCampoFecha2, new TuplaEtiqueta("FormExpPral", "Expcampofecha6"));
                ListaExpedientes.Add(mnCampoFecha3, new TuplaEtiqueta("FormExpPral", "Expcampofecha7"));
                ListaExpedientes.Add(mnCampoFecha4, new TuplaEtiqueta("FormExpPral", "Expcampofecha8"));
            }
        }

        /// <summary>
        /// Filled only by `crearListaEtiquetasExpediente`. Keys are the field controls of this
        /// panel.
        /// </summary>
        private Dictionary<Control, TuplaEtiqueta> ListaExpedientes = new Dictionary<Control, TuplaEtiqueta>();

        #region Cache de etiquetas

        private Dictionary<string, DataTable> cacheCombovalores = new Dictionary<string, DataTable>();

        /// <summary>
        /// Decides whether a field is shown on a client tab. Controls found in the local map are
        /// checked against metadata. The three multi-selects use their `clilistacampos` row. Any
        /// other control counts as visible.
        /// </summary>
        private bool estaVisibleTipoFicheroCli_1(Control control, int tipobd)
        {
            // Rebuilt on every call. It covers text fields 1-7, combos 1-7 and dates 1-6, so the
            // eighth text and combo slots and dates 7-8 fall through to the default of visible.
            Dictionary<Control, string> listaCampos = new Dictionary<Control, string>();
            listaCampos.Add(mnCampoTxt1, "bverotrosdatospasaporte");
            listaCampos.Add(mnCampoTxt2, "bverotrosdatosnie");
            listaCampos.Add(mnCampoTxt3, "bverotrosdatostarjetaresidencia");
            listaCampos.Add(mnCampoTxt4, "bverotrosdatoscampo21");
            listaCampos.Add(mnCampoTxt5, "bverotrosdatoscampo22");
            listaCampos.Add(mnCampoTxt6, "bverotrosdatoscampo23");
            listaCampos.Add(mnCampoTxt7, "bverotrosdatoscampo24");

            listaCampos.Add(mnCampoCombo1, "bverotrosdatosorigen");
            listaCampos.Add(mnCampoCombo2, "bverotrosdatoszona");
            listaCampos.Add(mnCampoCombo3, "bverotrosdatossector");
            listaCampos.Add(mnCampoCombo4, "bverotrosdatosempresa");
            listaCampos.Add(mnCampoCombo5, "bverotrosdatosdepartamento");
            listaCampos.Add(mnCampoCombo6, "bverotrosdatoscargo");
            listaCampos.Add(mnCampoCombo7, "bverotrosdatosnumempleados");

            listaCampos.Add(mnCampoFecha1, "bverotrosdatosfechapermiso");
            listaCampos.Add(mnCampoFecha2, "bverotrosdatosfecha9");
            listaCampos.Add(mnCampoFecha3, "bverotrosdatosfecha10");
            listaCampos.Add(mnCampoFecha4, "bverotrosdatosfecha11");
            listaCampos.Add(mnCampoFecha5, "bverotrosdatosfecha12");
            listaCampos.Add(mnCampoFecha6, "bverotrosdatosfecha13");

            if (listaCampos.ContainsKey(control))
            {
                // The metadata key joins the prefix, the `tipobd` and the field flag. For example,
                // `tipobd` 3 and `mnCampoTxt2` give "tipoficherocli:3:bverotrosdatosnie".
                return Modelo.Auxiliar.Metadatos.obtenerVisibilidad(instancia, numEmpresa, "tipoficherocli:" + tipobd + ":" + listaCampos[control]);
            }

            else if (control == mnCampoMulti1)
                return (clc1 != null ? clc1.visible == 1 : true);
            else if (control == mnCampoMulti2)
                return (clc2 != null ? clc2.visible == 1 : true);
            else if (control == mnCampoMulti3)
                return (clc3 != null ? clc3.visible == 1 : true);

            // Reached by controls with no rule, so an unmapped control is never hidden by this
            // method.
            return true;

        }
        #endregion
    }
}
