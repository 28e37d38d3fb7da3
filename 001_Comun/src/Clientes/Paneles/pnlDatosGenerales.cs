/*
 * Shows and edits the general data of a client-type record as a WinForms panel. Inicializar stores
 * the context. CargarDatos asks VisualizacionFicha for the field configuration, builds one MNCampo
 * per field and fills each from the clientes entity, mostly by reflection on the property named
 * like the field. It also records the loaded values in atributosCliente, which clienteHaCambiado
 * compares against. GuardarDatos walks the same configuration back onto the entity, writing
 * history entries, and advances per-type code counters for new records. Combo fields are filled
 * through a handler kept in each control's Tag, and the centre, user, login and address dialogs
 * persist their change at once and notify other panels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

using Modelo;

using Controles;
using Controles.IxraLix;
using Comun.Auxiliar;
using Comun.AppContext;
using Comun.Seleccion;

using Modelo.Configuracion;
using Comun.Auxiliar.Correo;
using Modelo.Servicios.ServicioClientes;
using Comun.Expedientes;
using Modelo.Entidades;
using Comun.Clientes.Formularios;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.Servicios.ServicioCorreo;
using DevExpress.XtraPdfViewer;
using DevExpress.XtraEditors.Mask;
using Comun.Fichas;
using Modelo.Entidades.Generic.UsuX;

namespace Comun.Clientes.Paneles
{
    public partial class pnlDatosGenerales : UserControl, IActuNotificable
    {
        /// <summary>
        /// Signature of ParentResizing; the sender passed is this panel, after its MinimumSize has
        /// changed.
        /// </summary>
        public delegate void ParentResizingHandler(object sender);
        public delegate void CampoNombreModificadoHandler(object sender, bool esvacio);
        public delegate void ClienteMovilBloqueoComunicaciones(object sender, bool bloquear);
        public delegate void CorreoPrincipalBloqueoComunicaciones(object sender, bool bloquear);
        public delegate void CampoFichaHandler(MNCampo campo, object param);

        /// <summary>
        /// A public delegate field rather than an event, so owners assign or combine handlers
        /// directly; redimensionarParent invokes it, when set, right after raising
        /// MinimumSize.Height so the host can grow to fit all fields.
        /// </summary>
        public ParentResizingHandler ParentResizing;

        public delegate void CampoTipoClienteModificadoHandler(object sender, string tipoFichero);
        /// <summary>
        /// Raised only on Trabajador panels and only when the current operator is a supervisor,
        /// each time the name editor's value changes; the bool argument is true when the name text
        /// is empty.
        /// </summary>
        public event CampoNombreModificadoHandler CampoNombreModificado;
        public event ClienteMovilBloqueoComunicaciones MovilBloqueoComunicaciones;
        public event CorreoPrincipalBloqueoComunicaciones CorreoBloqueoComunicaciones;
        /// <summary>
        /// Raised from CboTipoCliente_SelectedIndexChanged after a selection, carrying the
        /// tipofichero field's current value as text.
        /// </summary>
        public event CampoTipoClienteModificadoHandler CampoTipoClienteModificado;


        /// <summary>
        /// Baseline of field values keyed by control Name, filled while loading and by dialogs that
        /// persist a value at once; clienteHaCambiado compares the live controls against it, and
        /// entries from earlier loads stay until overwritten.
        /// </summary>
        Dictionary<string, object> atributosCliente = new Dictionary<string, object>();
        /// <summary>
        /// Column name handed to frmSeleccionarComboValores when the list of record types is
        /// edited.
        /// </summary>
        private const string TIPOFICHERO = "tipofichero";
        /// <summary>
        /// The cast requires the stored context to be a ContextoCom at run time; instancia is the
        /// first argument of most service calls in this class.
        /// </summary>
        private string instancia { get { return ((ContextoCom)contexto).instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }
        /// <summary>
        /// Last confirmed state text; ComboEstado_SelectedIndexChanged uses it to ignore
        /// reselecting the same state and to put the combo back when the user declines a change.
        /// </summary>
        private string estadoAntiguo;
        private ContextoUsu contexto;
        /// <summary>
        /// Record kind given to Inicializar; it picks labels, type lists and table names, while
        /// per-record branches test cliente.tipobd instead.
        /// </summary>
        private ServicioClientes.tipoCliente tipoCliente;

        private Modelo.Entidades.Operador operador { get { return this.contexto.operador; } }
        private Modelo.Entidades.config configuracion { get { return this.contexto.configuracion; } }
        private Modelo.Entidades.tipoficherocli _tipoficherocli;
        /// <summary>
        /// Loaded lazily from the context for the panel's tipoCliente on first read; a null lookup
        /// result is not kept, so the next read queries again, and the setter lets a caller supply
        /// the value directly.
        /// </summary>
        public Modelo.Entidades.tipoficherocli tipoficherocli
        {
            get
            {
                if (_tipoficherocli == null)
                    _tipoficherocli = contexto.tipoficherocli((int)tipoCliente);
                return _tipoficherocli;
            }
            set { _tipoficherocli = value; }
        }
        Modelo.Entidades.Operador _operadorTrabajador;
        /// <summary>
        /// Looks up the operator whose worker code equals the loaded record's icodcli. A null
        /// result is not cached, so each access queries again until such an operator exists; once
        /// one is found it is kept for the panel's lifetime, including after CargarDatos loads
        /// another record.
        /// </summary>
        private Modelo.Entidades.Operador OperadorTrabajador
        {
            get
            {
                if (_operadorTrabajador == null)
                    _operadorTrabajador = Modelo.Factorias.Servicios.ServicioOperador.buscarOperadorPorCodTrabajador(instancia, numEmpresa, cliente.icodcli);
                return _operadorTrabajador;
            }
        }

        /// <summary>
        /// Counter table name set by CargarContadorTipoCliente from the record's tipobd and reused
        /// when GuardarDatos looks up the counter row to advance.
        /// </summary>
        private string tabla;
        /// <summary>
        /// Panel copies of the record's start and leaving dates: CargarDatos loads them, the state
        /// combo sets them to today for "Baja" or "Alta", and guardarCamposCalculadosNoVisibles
        /// writes them back only for date fields that are absent or hidden.
        /// </summary>
        private System.Nullable<DateTime> fechaBaja = null;
        private System.Nullable<DateTime> fechaAlta = null;
        /// <summary>
        /// State names for the state combo, reloaded by cargarEstados on each CargarDatos and after
        /// the state list is edited.
        /// </summary>
        private string[] estados = null;
        /// <summary>
        /// Record type names bound to the tipofichero combo; inicializarCombos appends the record's
        /// own type when it is missing from the list.
        /// </summary>
        private List<string> listaTipoCliente = null;
        /// <summary>
        /// Intranet access levels bound to the idIntranetArbolNivelFicha combo by id and nombre,
        /// reloaded after the level editor closes.
        /// </summary>
        private List<Modelo.Entidades.intranetarbol> intarbl;
        private List<gestorcuadro> _perfilesRendimiento;
        private List<comisionTipoOpor> comisionesTipoOpor;
        private Modelo.Entidades.clientes cliente;
        private string edad = null;
        /// <summary>
        /// Counter rows per record type (columns tipocliente, Contador and Numero) for the table in
        /// tabla; it stays null until CargarContadorTipoCliente runs, which happens only for new
        /// records with per-type numbering.
        /// </summary>
        private DataTable contadoresTiposCli = null;

        /// <summary>
        /// Element kind last changed here ("centros" or "trabajadores");
        /// notificarAvisoActualizacion sends whatever this holds, which is null until
        /// cambioElementoPrincipal runs.
        /// </summary>
        private string _tipoCambio;
        private bool filtroCodPostalActivo;
        /// <summary>
        /// Field configuration for this panel, keyed by field enum: visibility, control type, label
        /// and width proportion. It is replaced on every recargarInterfaz, and its key order drives
        /// creation, loading and saving.
        /// </summary>
        public Dictionary<Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha, Modelo.Entidades.CampoFicha> datosGenerales { get; set; }
        /// <summary>
        /// Created controls per field; entries survive recargarInterfaz and are overwritten when a
        /// field is rebuilt. obtenerCampo returns null for fields that have no entry.
        /// </summary>
        private Dictionary<Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha, MNCampo> controles = new Dictionary<Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha, MNCampo>();
        /// <summary>
        /// Set true at the end of the first complete CargarDatos and not reset anywhere in this
        /// class; read through Initialized().
        /// </summary>
        bool fInitialized = false;
        /// <summary>
        /// Set by any KeyPress in the e-mail or mobile editor and lowered when the text-change
        /// handler opens its dialog, so a typed change, not a programmatic fill, is what triggers
        /// the dialog.
        /// </summary>
        private bool keyDown = false;
        private bool keyDownMvl = false;
        /// <summary>
        /// True for a new record; gates per-type code numbering when loading, when the type changes
        /// and when saving.
        /// </summary>
        private bool esAlta;
        /// <summary>
        /// Last value the e-mail and mobile fields were loaded with or handed to a dialog; a typed
        /// text equal to it opens no e-mail dialog.
        /// </summary>
        private string smailcliAnterior = "";
        private string smovilcliAnterior = "";
        /// <summary>
        /// True right after loading, so the first TextChanged of the e-mail or mobile editor, which
        /// filling the field itself can raise, is swallowed instead of opening a dialog.
        /// </summary>
        bool valorInicialcli = true;
        bool valorInicialsmovil = true;

        Modelo.Configuracion.Visualizacion.IdPaneles _idPaneles;
        /// <summary>
        /// Current text of the name field, or null when the configuration has no snombrecli field.
        /// </summary>
        public string nombreFicha { get => obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.snombrecli)?.Text; }
        /// <summary>
        /// Builds only the designer layout; Inicializar must run before CargarDatos, because every
        /// service call and configuration lookup uses the stored context.
        /// </summary>
        public pnlDatosGenerales()
        {
            InitializeComponent();
        }

        private bool dadoDeBaja = false;

        /// <summary>
        /// True only after the user confirmed a change to the "Baja" state in this panel; nothing
        /// in this class sets it back to false.
        /// </summary>
        public bool ClienteDadoDeBaja { get => dadoDeBaja; }

        /// <summary>
        /// Stores the context, the record kind, whether the record is new (esalta, default true)
        /// and the panel id that selects the field configuration, then sets the initial picture
        /// visibility.
        /// </summary>
        public void Inicializar(ContextoUsu contexto, ServicioClientes.tipoCliente tipoCliente, bool esalta = true, Modelo.Configuracion.Visualizacion.IdPaneles idPaneles = Modelo.Configuracion.Visualizacion.IdPaneles.FILTROSDATOSGENERALES)
        {
            this.contexto = contexto;
            this.tipoCliente = tipoCliente;
            this.esAlta = esalta;
            this._idPaneles = idPaneles;

            OpcionesVisualizacion();
        }

        /// <summary>
        /// Removes every field control from the flow panel and rebuilds the fields from the
        /// configuration for this panel id and the record's own tipobd, which may differ from the
        /// tipoCliente given to Inicializar.
        /// </summary>
        private void recargarInterfaz(clientes cliente)
        {
            pnlFilasDatos.Controls.Clear();
            datosGenerales = Modelo.Configuracion.Visualizacion.VisualizacionFicha.cargarConfiguracion(contexto, _idPaneles, (ServicioClientes.tipoCliente)cliente.tipobd);
            crearCamposDatosGenerales();
        }

        /// <summary>
        /// Sets MinimumSize.Height to the lowest field bottom plus the header height plus a
        /// 20-pixel margin: a last field at Y 200 with height 50 and the 54-pixel header give 324.
        /// pnlFilasDatos must hold at least one control, because Max over an empty sequence throws
        /// InvalidOperationException.
        /// </summary>
        private void redimensionarParent() 
        {
            var bottomControl = pnlFilasDatos.Controls.OfType<Control>().Max(control => control.Location.Y + control.Height) + pnlCabecera.Height + 20;
            MinimumSize = new Size(MinimumSize.Width, bottomControl);
            ParentResizing?.Invoke(this);
        }

        /// <summary>
        /// Adds or overwrites the baseline value for a control name, so repeated loads of the same
        /// field do not throw on a duplicate key.
        /// </summary>
        private void addAtributoCliente(string key, Object value)
        {
            if (atributosCliente.ContainsKey(key))
                atributosCliente[key] = value;
            else
                atributosCliente.Add(key, value);
        }
        /// <summary>
        /// Walks pnlFilasDatos and all nested controls depth-first with an explicit stack and
        /// returns true at the first MNCampo whose Valor differs from its baseline; fields without
        /// a baseline are ignored. Null on either side counts as an empty string, and object.Equals
        /// is used, so a field holding the number 5 differs from a baseline holding the text "5".
        /// </summary>
        public bool clienteHaCambiado()
        {
            bool distintos = false;
            Stack<Control> pila = new Stack<Control>();
            pila.Push(pnlFilasDatos);
            while (pila.Count > 0)
            {
                Control ctrl = pila.Pop();
                if (ctrl.HasChildren)
                {
                    foreach (Control control in ctrl.Controls)
                    {
                        pila.Push(control);
                    }
                }
                if (ctrl is MNCampo)
                {
                    var campo = (MNCampo)ctrl;
                    if (atributosCliente.ContainsKey(campo.Name))
                    {
                        // The flag is recomputed for each MNCampo with a baseline, and the break
                        // below stops at the first true, so a later equal field cannot reset it.
                        distintos = !((campo.Valor ?? string.Empty).Equals(atributosCliente[campo.Name] ?? string.Empty));
                    }
                }
                if (distintos)
                {
                    break;
                }
            }
            return distintos;
        }

        /// <summary>
        /// Opens the directory login picker in saving mode: a chosen login not held by another
        /// operator is written to this worker's operator at once, and also shown in the cliLoginDA
        /// field when that field exists.
        /// </summary>
        public void SeleccionarLoginDA()
        {
            BuscarDirectorioActivo(true, obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.cliLoginDA)?.CampoTexto);
        }

        /// <summary>
        /// Main load entry point, called after Inicializar. It snapshots the values currently
        /// shown, rebuilds the fields, fills each visible field from the record and stores those
        /// values as the baseline; with mantenerDatos true the snapshot values are then put back,
        /// so edits made before a reload survive and still count as changes in clienteHaCambiado.
        /// Finally it sets up address fields, resizes and marks the panel initialized.
        /// </summary>
        public void CargarDatos(clientes cliente,  bool mantenerDatos = true)
        {
            // Re-arms the swallowing of the first e-mail text change for this load.
            valorInicialcli = true;


            this.cliente = cliente;
            fechaAlta = cliente.fechaalta;
            fechaBaja = cliente.fechaBaja;

            Dictionary<string, object> valoresAntiguos = new Dictionary<string, object>();
            // Only direct children of pnlFilasDatos are snapshotted, keyed by control Name; Add
            // throws ArgumentException if two controls share a Name.
            foreach (Control ctrl in pnlFilasDatos.Controls)
            {
                if (ctrl is MNCampo)
                {
                    MNCampo campoCtrl = (MNCampo)ctrl;
                    valoresAntiguos.Add(campoCtrl.Name, campoCtrl.Valor);
                }
            }

            // The rebuild must come after the snapshot, because it clears pnlFilasDatos.
            recargarInterfaz(cliente);

            cargarEstados();
            // Loaded before the field loop because the tipofichero combo handler reads this list
            // and may extend it.
            listaTipoCliente = Modelo.Factorias.Servicios.ServicioClientes.obtenerListaContadorTiposCliente(instancia, numEmpresa, tipoCliente);
            lblTipoBD.Text = AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(tipoCliente, true);
            // A null CodSubUSu is looked up as 0; subUsu may come back null, and each use below
            // checks it.
            subusu subUsu = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerUsuario(instancia, numEmpresa, cliente.CodSubUSu ?? 0);

            foreach (Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha nombre in datosGenerales.Keys)
            {
                MNCampo campo = obtenerCampo(nombre);
                if (campo == null) continue;

                //Asigna un valor a cada control a partir del objeto cliente
                CampoFicha campoCliente = datosGenerales[nombre];
                // Hidden fields keep what the rebuild gave them and receive no baseline in this
                // pass.
                if (!campoCliente.visible) continue;
                object valor = null;

                // Per-type code numbering applies only when ContadoresAuto is not 1, the record is
                // new, and the flag for its tipobd (0, 4 or 5) is on; the counter table is then
                // loaded and the field shows the code already on the record.
                if (configuracion.ContadoresAuto != 1 && (cliente.tipobd == 0 && configuracion.bnumeracionPorTipoCli || cliente.tipobd == 4 && configuracion.bnumeracionPorTipoPac || cliente.tipobd == 5 && configuracion.bnumeracionPorTipoAlum)
                    && nombre == Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.codigo && esAlta)
                {
                    CargarContadorTipoCliente();
                    valor = cliente.GetType().GetProperty("codigo").GetValue(cliente, null).ToString();
                }
                else if (cliente.tipobd == 1 && nombre == Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.honohora)
                {
                    // With bverhonohorausu equal to 1 the rate is the worker's first tariff row
                    // (devolverhonorario with primero true); otherwise it is the linked user's
                    // honohora, or null when no user is linked.
                    if (configuracion.bverhonohorausu.GetValueOrDefault() == 1) valor = devolverhonorario(false, true);
                    else valor = subUsu != null ? subUsu.honohora : null;
                }
                else if (cliente.tipobd == 1 && nombre == Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.costehora)
                {
                    if (configuracion.bmostrartarifacoste)
                    {
                        // A nonzero "Tarifa General" rate wins; a zero rate falls back to the
                        // linked user's cost, and a missing user or missing cost gives 0.
                        decimal tarifaUsuario = Modelo.Factorias.Servicios.ServicioClientes.ObtenerTarifaCosteTrabajador(instancia, numEmpresa, cliente.icodcli, "Tarifa General");
                        if (tarifaUsuario != 0)
                            valor = tarifaUsuario;
                        else
                            valor = subUsu != null ? subUsu.costehora ?? 0 : 0;
                    }
                    else
                    {
                        valor = subUsu != null ? subUsu.costehora ?? 0 : 0;
                    }
                }
                else if (cliente.tipobd == 1 && nombre == Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.honohora2)
                {
                    // Takes the second row of the tariff table requested with estipoexp true, or
                    // null when it has fewer than two rows.
                    valor = devolverhonorario(true, false);
                }
                else
                {
                    // Default mapping: the enum member name must equal a clientes property name,
                    // and fields without such a property get null.
                    PropertyInfo datoCliente = cliente.GetType().GetProperty(nombre.ToString());
                    if (datoCliente != null)
                    {
                        valor = datoCliente.GetValue(cliente, null);
                    }
                }

                // A handler in Tag, set by propiedadesControl for combo-type fields, takes over
                // the assignment and receives the raw property value.
                CampoFichaHandler cfh = (CampoFichaHandler)campo.Tag;
                if (cfh != null)
                    cfh(campo, valor);
                else if ((new List<Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha>() { Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.CodSubUSu }).Contains(nombre))
                    cargarCamposCalculados(nombre, cliente);
                else if (Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.idcentros == nombre)
                {
                    // The centre id goes into ValorInterno, which GuardarDatos and centro_changed
                    // read back, while the visible text is the record's centroPredef value.
                    campo.CampoTexto.ValorInterno = valor;
                    campo.Valor = cliente.GetType().GetProperty("centroPredef").GetValue(cliente, null);
                }
                else if (nombre == Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.email)
                {
                    // Remembers the loaded address so retyping the same text opens no dialog.
                    smailcliAnterior = valor != null ? valor.ToString() : null;
                    campo.Valor = valor;
                }
                else if (nombre == Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.smovilcli)
                {
                    // Re-arms the swallowing of the first mobile text change, as is done for
                    // e-mail at the top of this method.
                    valorInicialsmovil = true;
                    smovilcliAnterior = valor != null ? valor.ToString() : null;
                    campo.Valor = valor;
                }
                else if (cliente.tipobd == 1 && nombre == Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.cliLoginDA)
                {
                    // For workers the login comes from the operator found by worker code, not from
                    // the record; the text is null when no operator exists.
                    campo.CampoTexto.Text = OperadorTrabajador?.LoginDA;
                }
                else campo.Valor = valor;
                

                // bverSoloNomCli masks every field except the name; bMostrarSoloNombreTrabajadores
                // does the same only for workers, since && binds tighter than ||.
                if ((operador.bverSoloNomCli || operador.bMostrarSoloNombreTrabajadores && cliente.tipobd == 1) && nombre != Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.snombrecli)
                    campo.OcultarValorConMascara();

                // The baseline is taken after the field is filled and before any snapshot is
                // restored, so it holds the record's own value.
                addAtributoCliente(campo.Name, campo.Valor);
                // The non-short-circuit & still restores only when both hold: a snapshot exists
                // for this name and mantenerDatos is true.
                if (valoresAntiguos.ContainsKey(campo.Name) & mantenerDatos)  campo.Valor = valoresAntiguos[campo.Name];
            }


            // Visibility was just set by crearCamposDatosGenerales; the photo is loaded for this
            // record only when the picture panel shows.
            if (pnlContenedorImagen.Visible)
            {
                pnlImagen.Inicializar(contexto, cliente.icodcli, tipoCliente);
                pnlImagen.CargarFotoFicha();
            }

            // With the address table in use, the address parts are locked and changed only through
            // EditarDireccion, reached from the street field; otherwise GestionGeografica receives
            // the town, province, postcode and country controls, null for any that are not
            // configured.
            if (configuracion.usarTablaDireccion)
            {
                if (obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.sdomiciliocli) != null)
                    obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.sdomiciliocli).CampoTexto.ReadOnly = true;
                if (obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.sNombrePais) != null)
                    obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.sNombrePais).CampoCombo.Enabled = false;
                if (obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.sprovinciacli) != null)
                    obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.sprovinciacli).CampoCombo.Enabled = false;
                if (obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.spoblacioncli) != null)
                    obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.spoblacioncli).CampoCombo.Enabled = false;
                if (obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.scodpostalcli) != null)
                    obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.scodpostalcli).CampoTexto.Enabled = false;
            }
            else
            {
                GestionGeografica.InicializarDatosGeograficos(
                instancia,
                obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.spoblacioncli),
                obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.sprovinciacli),
                obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.scodpostalcli),
                obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.sNombrePais));
            }

            // Resizing runs only after every field has its value.
            redimensionarParent();
            fInitialized = true;
        }

        /// <summary>
        /// Colloca el cursor en el control correspondiente para mejorar la usabilidad
        /// </summary>
        public void PosicionarCursor()
        {
            // Focuses the name editor only when the record has no name yet and a name field
            // exists.
            if (String.IsNullOrEmpty(cliente.snombrecli) && controles.ContainsKey(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.snombrecli))
                controles[Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.snombrecli].CampoTexto.Select();
        }

        /// <summary>
        /// Handles only CodSubUSu: it shows the linked user's name (null when there is none), is
        /// editable only for workers (tipobd 1), and records that name as the baseline.
        /// </summary>
        private void cargarCamposCalculados(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha nombre, clientes cliente)
        {
            MNCampo campo = obtenerCampo(nombre);
            if (campo == null)
                return;
            switch (nombre)
            {
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.CodSubUSu:
                    subusu valor = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerUsuario(instancia, numEmpresa, cliente.CodSubUSu ?? 0);
                    campo.Valor = valor == null ? null : valor.nombre;
                    campo.SoloLectura = !(cliente.tipobd == 1);
                    addAtributoCliente(campo.Name, campo.Valor);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Resolves the counter table name from the record's tipobd and loads its rows into
        /// contadoresTiposCli.
        /// </summary>
        private void CargarContadorTipoCliente()
        {
            tabla = Modelo.Factorias.Servicios.ServicioClientes.tipoFicheroToString((ServicioClientes.tipoCliente)cliente.tipobd);
            contadoresTiposCli = Modelo.Factorias.Servicios.ServicioClientes.obtenerContadoresTiposCliente(instancia, numEmpresa, tabla);
        }

        /// <summary>
        /// Copies the fields back onto the given record in configuration order. Some fields are
        /// persisted at once through services (centre, rates, type entry), the rest are converted
        /// by reflection with history entries. Afterwards it syncs the worker's user name and, for
        /// new records, assigns and advances the per-type code counter. Helpers such as
        /// actualizarHonoHoraDeSubusu work on the record loaded by CargarDatos, not on this
        /// parameter.
        /// </summary>
        public void GuardarDatos(clientes cliente)
        {
            // One history helper for the whole save; each changed property produces a predefined
            // action and a field-history entry through it.
            Modelo.Auxiliar.HistorialCampos.CamposHistorialAux ca = new Modelo.Auxiliar.HistorialCampos.CamposHistorialAux(instancia, numEmpresa, AppContext.AppContext.configuracion, AppContext.AppContext.Codusu, Modelo.Gestor.ModulosControl.ControlClientes);

            //Guarda los datos de la ficha en el objeto cliente
            foreach (Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha nombre in datosGenerales.Keys)
            {
                MNCampo campo = obtenerCampo(nombre);
                if (campo == null) continue;
                CampoFicha campoCliente = datosGenerales[nombre];
                // Hidden fields are skipped except CodSubUSu, whose value is needed for the
                // worker's user name; cliLoginDA is skipped whether visible or not.
                if (!campoCliente.visible && nombre!= Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.CodSubUSu 
                    || nombre==Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.cliLoginDA) continue;

                if (nombre == Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.tipofichero)
                {
                    // Stores the type in the extended table now; tipofichero also reaches the
                    // generic branch below, which sets the property on the record.
                    actualizarIdTipoFicheroClientesExt(campo);
                }

                if (nombre == Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.idcentros)
                {
                    // Persists the main centre with both the new id and the record's current one
                    // before the record is updated; a null selection leaves cliente.idcentros
                    // unchanged.
                    Modelo.Factorias.Servicios.ServicioCentros.HacerCentroPrincipal(instancia, numEmpresa, cliente.icodcli, (int?)campo.CampoTexto.ValorInterno, cliente.idcentros, configuracion.GenerarActuacionCambioCentro);
                    if (campo.CampoTexto.ValorInterno != null)
                        cliente.idcentros = (int?)campo.CampoTexto.ValorInterno;
                }
                else if (cliente.tipobd == 1 && nombre == Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.honohora)
                {
                    actualizarHonoHoraDeSubusu(campo);
                }
                else if (cliente.tipobd == 1 && nombre == Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.costehora)
                {
                    actualizarCosteHoraDeSubusu(campo);
                }
                else if (nombre == Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.idIntranetArbolNivelFicha)
                {
                    // The unboxing cast requires SelectedValue to be an int or null; null is saved
                    // as null.
                    cliente.idIntranetArbolNivelFicha = (int?)campo.CampoCombo.SelectedValue;
                }
                else if (nombre == Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.gestorcuadRendimiento)
                {
                    cliente.idGestorcuadroRendimiento = (int?)campo.CampoCombo.SelectedValue;
                }
                else if (nombre == Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.indicaalsaTraDeuso)
                {
                    // Ids of 0 or below, including -1, are saved as null; 3 is saved as 3.
                    int? valor = (int?)campo.CampoCombo.SelectedValue;
                    int id = valor ?? -1;
                    cliente.idIndicaalsaTraDeUso = id > 0 ? id : (int?)null; 
                }
                else if (nombre == Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.cliDocPdteFirma)
                {
                    // Index 0 is "Sí" and saves 1; "No" or no selection (-1) saves 0, matching
                    // inicializarCombos, where a stored 1 selects index 0.
                    int? valor = new int?(campo.CampoCombo.SelectedIndex);
                    int id = valor ?? -1;
                    if (id == 0)
                        cliente.docPdteFirma = 1;
                    else
                        cliente.docPdteFirma = 0;
                }
                else if (nombre == Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.cliTieneCobrosPdte)
                {
                    // Same mapping as the pending-signature field: "Sí" saves 1, anything else 0.
                    int? valor = new int?(campo.CampoCombo.SelectedIndex);
                    int id = valor ?? -1;
                    if (id == 0)
                        cliente.tieneCobrosPdte = 1;
                    else
                        cliente.tieneCobrosPdte = 0;
                }
                else if (nombre == Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.cliLoginDA && contexto.confGeneral.validarDirectorioActivo)
                {
                    // Guardar login de directorio activo al operador
                    if (OperadorTrabajador != null)
                    {
                        OperadorTrabajador.LoginDA = campo.Valor.ToString();
                        Modelo.Factorias.Servicios.ServicioOperador.actualizarOperador(instancia, OperadorTrabajador);
                    }
                }
                else
                {
                    // Generic path: the property named like the field receives the control value
                    // converted to the property type, with Nullable<T> unwrapped to T.
                    PropertyInfo datosCliente = cliente.GetType().GetProperty(nombre.ToString());
                    if (datosCliente != null)
                    {
                        Type type = Nullable.GetUnderlyingType(datosCliente.PropertyType) ?? datosCliente.PropertyType;

                        object value = campo.Valor;
                        object safeValue = null;
                        // Empty text becomes null instead of being converted; other values go
                        // through Convert.ChangeType, which throws for text that does not parse,
                        // such as "abc" for an int property, and that stops the save at this
                        // field.
                        if (value is string)
                            safeValue = string.IsNullOrEmpty((string)campo.Valor)?null:Convert.ChangeType(campo.Valor, type);
                        else
                            safeValue = campo.Valor==null?null:Convert.ChangeType(campo.Valor, type);

                        // When the comparison finds the values different, both history entries
                        // receive the old and new values as text (null when missing) before the
                        // property is overwritten.
                        if (safeValue != datosCliente.GetValue(cliente))
                        {
                            ca.CrearActuacionDesdePredefinida((Modelo.Configuracion.Visualizacion.IdCampos)nombre, datosCliente.GetValue(cliente)?.ToString(), safeValue != null ? safeValue.ToString() : null, cliente.icodcli, null, null);
                            ca.CrearActuacionHistorialCampo((Modelo.Configuracion.Visualizacion.IdCampos)nombre, datosCliente.GetValue(cliente)?.ToString(), safeValue != null ? safeValue.ToString() : null, cliente.icodcli, null, null);
                        }
                        datosCliente.SetValue(cliente, safeValue, null);

                        // Lets estadoCli also write the panel's dates and codigo also derive the
                        // numeric field.
                        guardarCamposCalculadosNoVisibles(nombre, cliente);
                    }
                }
            }

            // Runs after the loop, so the user-name field has already been read and the record's
            // CodSubUSu is current.
            if (cliente.tipobd == 1) //Si es trabajador, también relacionamos el nombre en subusu
               actualizarNombreDeSubusu(cliente);

            // Assignment on save applies to new records of tipobd 0, 4 or 5 when
            // bnumeracionPorTipoCli is on, and only when the code field is missing or hidden; a
            // visible code field keeps what the user sees.
            if ((cliente.tipobd == 0 || cliente.tipobd == 4 || cliente.tipobd == 5) && configuracion.bnumeracionPorTipoCli && esAlta) //Si tenemos seleccionada la opcion de que el campo codigo cliente se calcule dependiendo de un contador por tipo de cliente
            {
                MNCampo controlCodigo = obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.codigo);
                if (controlCodigo == null || !controlCodigo.Visible)
                {
                    // The type is the tipofichero field's text, or "General" when that field does
                    // not exist (a field with no value gives an empty string). The row whose
                    // tipocliente equals it supplies Contador; with no counter table or no
                    // matching row the existing code stays.
                    string tipoFichero = ValorCampoFicha(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.tipofichero) ?? "General";
                    cliente.codigo = contadoresTiposCli?.AsEnumerable().FirstOrDefault(x => x.Field<string>("tipocliente") == tipoFichero)?.Field<string>("Contador") ?? cliente.codigo;
                    // Guardado del contador cliente.codigo antes y despues de pulsar aceptar
                    guardarCamposCalculadosNoVisibles(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.codigo, cliente);
                }
            }

            if (esAlta && contadoresTiposCli != null) //Siempre que el cliente sea nuevo, y haya registros en contadoresTiposCli se aumente contador
            {
                // The counter row id is looked up in the table chosen by the last
                // CargarContadorTipoCliente, for the type now stored on the record.
                int? id = Modelo.Factorias.Servicios.ServicioClientes.obtenertIdContadorTiposCliente(instancia, numEmpresa, tabla, cliente.tipofichero);
                int cod;
                // The counter row for the record's type is advanced only when such a row exists
                // and the part of the code that aumentarContador increases (the whole code, or
                // the part after its first hyphen, as in "1-7") parses as a whole number.
                // Otherwise the stored counter stays as it was.
                if (id != null && int.TryParse(cliente.codigo?.Split('-').Take(2).Last(), out cod) )
                    Modelo.Factorias.Servicios.ServicioClientes.actualizarContadoresTiposCliente(instancia, numEmpresa, id, aumentarContador(cliente.codigo));
      
            }
        }

        /// <summary>
        /// Funcion que aumenta el contador cliente, se puede hacer de dos formas;
        /// 1- Si el numero del contador es continuo, y estamos trabajando con numeros enteros
        /// print= 00001,00002,00003
        /// 2- Si tenemos seleccionado el vercamponumerico, estamos trabajando con numeros separados por "-"
        /// print=1-1,1-2,1-3
        /// </summary>
        /// <param name="contador"></param>
        /// <returns></returns>
        private string aumentarContador(string contador)
        {
            // A hyphenated code keeps its first part and increments the second: "1-7" gives "1-8",
            // and "3-4-5" gives "3-5" because parts after the second are dropped. A plain code is
            // parsed as an int, so "00041" gives "42" without its leading zeros. A non-numeric
            // part throws FormatException; GuardarDatos calls this only after that same part has
            // parsed.
            if (contador.Contains('-'))
            {
                string[] valores = contador.Split('-');
                return valores[0] + "-" + ((int.Parse(valores[1])) + 1).ToString();
            }
            else
                return (int.Parse(contador) + 1).ToString();
        }

        /// <summary>
        /// Returns null only when the field has no control; a control holding null gives an empty
        /// string, and any other value its ToString text.
        /// </summary>
        public string ValorCampoFicha(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha campo)
        {
            if (!controles.ContainsKey(campo)) return null;
            return $"{controles[campo].Valor}";
        }

        /// <summary>
        /// Uses the panel's tipoCliente for the table name and the loaded record's icodcli; the
        /// cast requires the combo value to be a string or null.
        /// </summary>
        private void actualizarIdTipoFicheroClientesExt(MNCampo control)
        {
            string tipoCliente = Modelo.Factorias.Servicios.ServicioClientes.tipoFicheroToString(this.tipoCliente);

            Modelo.Factorias.Servicios.ServicioClientes.actuailzarIdTipoFicheroClientesExt(instancia, numEmpresa, cliente.icodcli, tipoCliente, (string)control.Valor);
        }

        /// <summary>
        /// A null field value is saved as a rate of 0 for the user linked to the loaded record.
        /// </summary>
        private void actualizarHonoHoraDeSubusu(MNCampo control)
        {
            decimal? hono = new decimal?(Convert.ToDecimal(control.Valor ?? 0));
            Modelo.Factorias.Servicios.ServicioUsuarios.actualizarHonoHoraUsuario(instancia, numEmpresa, cliente.CodSubUSu, hono);
        }

        /// <summary>
        /// Actualiza el subusu relacionado con el cliente
        /// </summary>
        /// <param name="cliente"></param>
        private void actualizarNombreDeSubusu(clientes cliente)
        {
            // The name comes from the CodSubUSu field when the configuration has it (for workers
            // that field mirrors the name editor), otherwise from snombrecli. A positive CodSubUSu
            // renames that user; otherwise a non-empty name creates a user whose id is linked to
            // the record, and an empty name does nothing.
            string nombreSubusu = "";
            if (datosGenerales.ContainsKey(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.CodSubUSu))
                nombreSubusu = obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.CodSubUSu).Valor.ToString();
            else
                nombreSubusu = cliente.snombrecli;

            if ((cliente.CodSubUSu ?? 0) > 0)
            {
                Modelo.Factorias.Servicios.ServicioUsuarios.cambiarNombreUsuario(instancia, numEmpresa, cliente.CodSubUSu.Value, nombreSubusu);
            }
            else if (!string.IsNullOrEmpty(nombreSubusu))
            {
                cliente.CodSubUSu = Modelo.Factorias.Servicios.ServicioUsuarios.crearUsuario(instancia, numEmpresa, nombreSubusu);
            }
        }

        /// <summary>
        /// Same as the hourly rate: a null value saves a cost of 0, and the other three cost
        /// arguments are passed as null.
        /// </summary>
        private void actualizarCosteHoraDeSubusu(MNCampo control)
        {
            decimal? coste = new decimal?(Convert.ToDecimal(control.Valor ?? 0));
            Modelo.Factorias.Servicios.ServicioUsuarios.actualizarCostesUsuario(instancia, numEmpresa, cliente.CodSubUSu, coste, null, null, null);
        }

        /// <summary>
        /// Modifica la direccion del cliente, accede a la tabla dirgeograficas
        /// </summary>
        private void EditarDireccion()
        {

            // The dialog edits the address rows of this record; after OK the record is read again
            // and its five address parts are copied into both the loaded record and each matching
            // control, skipping fields that are not configured.
            frmEditarDireccion frm = new frmEditarDireccion(instancia, numEmpresa, cliente.icodcli,
            Modelo.DAOs.DireccionesDao.tipoDireccion.Cliente);

            if (frm.ShowDialog() == DialogResult.OK)
            {
                clientes clienteAct = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(this.instancia, this.numEmpresa, cliente.icodcli, true);
                string texto;
                MNCampo control = obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.sdomiciliocli);
                if (control != null)
                    control.CampoTexto.Text = (cliente.sdomiciliocli = texto = clienteAct.sdomiciliocli);
                control = obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.sNombrePais);
                if (control != null)
                    control.CampoCombo.Text = (cliente.sNombrePais = texto = clienteAct.sNombrePais);
                control = obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.sprovinciacli);
                if (control != null)
                    control.CampoCombo.Text = (cliente.sprovinciacli = texto = clienteAct.sprovinciacli);
                control = obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.spoblacioncli);
                if (control != null)
                    control.CampoCombo.Text = (cliente.spoblacioncli = texto = clienteAct.spoblacioncli);
                control = obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.scodpostalcli);
                if (control != null)
                    control.CampoTexto.Text = (cliente.scodpostalcli = texto = clienteAct.scodpostalcli);
            }
        }

        /// <summary>
        /// Returns the tarifa of the first row when primero is true, else of the second row,
        /// because the first pass only sets primero. With rows 40 and 55 and primero false the
        /// result is 55; a single row or a null table gives null.
        /// </summary>
        private decimal? devolverhonorario(bool estipoexp, bool primero)
        {
            DataTable dt = Modelo.Factorias.Servicios.ServicioClientes.obtenerTarifaTrabajador(instancia, numEmpresa, cliente.icodcli, estipoexp);
            if (dt != null)
            {
                foreach (DataRow rw in dt.Rows)
                {
                    if (primero)
                        return Convert.ToDecimal(rw["tarifa"] ?? 0);
                    primero = true;
                }
            }
            return null;
        }

        /// <summary>
        /// Camposs que no se encuentran visibles en el formulario, se guardan en el cliente.
        /// </summary>
        /// <param name="campo"></param>
        private void guardarCamposCalculadosNoVisibles(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha campo, clientes cliente)
        {
            // For estadoCli, the dates set by the state combo reach the record only for date
            // fields that are absent or hidden, since visible ones go through the generic path.
            // For codigo with bvercamponumerico on, numero becomes the code parsed as int: "125"
            // gives 125, while "1-7" or null gives null.
            switch (campo)
            {
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.estadoCli:
                    if ((!datosGenerales.ContainsKey(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.fechaBaja) || (datosGenerales.ContainsKey(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.fechaBaja) && !datosGenerales[Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.fechaBaja].visible)))
                        cliente.fechaBaja = fechaBaja;

                    if ((!datosGenerales.ContainsKey(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.fechaalta)) || (datosGenerales.ContainsKey(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.fechaalta) && !datosGenerales[Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.fechaalta].visible))
                        cliente.fechaalta = fechaAlta;
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.codigo:
                    if (configuracion.bvercamponumerico)
                    {
                        int num = 0;
                        cliente.numero = (!Int32.TryParse(cliente.codigo, out num)) ? null : (int?)num;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Requires a tipofichero control, as the dictionary indexer throws KeyNotFoundException
        /// otherwise; the list is read again from the server without updating listaTipoCliente.
        /// </summary>
        public void RecargarComboTipoCliente()
        {
            ((CustomizableComboBox)controles[Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.tipofichero].CampoCombo).AsignarDataSource(
                Modelo.Factorias.Servicios.ServicioClientes.obtenerListaContadorTiposCliente(instancia, numEmpresa, tipoCliente));
        }

        private void cargarEstados()
        {
            estados = Modelo.Factorias.Servicios.Estados.ObtenerListaEstados(instancia, numEmpresa, "Clientes");
        }

        /// <summary>
        /// Removing before adding keeps a single double-click handler even if the field is set up
        /// more than once.
        /// </summary>
        private void inicializarHonoHora(MNCampo campo)
        {
            campo.CampoTexto.DoubleClick -= honohora_DblClick;
            campo.CampoTexto.DoubleClick += honohora_DblClick;
        }

        private void inicializarCosteHora(MNCampo campo)
        {
            // The cost is entered only through the cost dialog, opened by double-click or by
            // typing a printable key.
            campo.SoloLectura = true;
            campo.CampoTexto.DoubleClick -= costehora_DblClick;
            campo.CampoTexto.DoubleClick += costehora_DblClick;
            campo.CampoTexto.KeyPress += costehora_Click;
        }

        /// <summary>
        /// Detaches the state handler while setting the text, so a programmatic change neither asks
        /// for confirmation nor touches dates; the list is bound when the combo has none or when
        /// forzarRecarga is set.
        /// </summary>
        private void CambiarEstadoSinEvento(MNComboBox combo, string nuevo, bool forzarRecarga = false)
        {
            combo.SelectedIndexChanged -= ComboEstado_SelectedIndexChanged;

            if (combo.DataSource == null || forzarRecarga)
                ((CustomizableComboBox)combo).AsignarDataSource(estados.ToList());
            combo.Text = nuevo;
            combo.SelectedIndexChanged += ComboEstado_SelectedIndexChanged;
        }

        /// <summary>
        /// CampoFichaHandler stored in Tag by propiedadesControl. It parses the control Name back
        /// into the field enum, so Name must stay the enum member name set in
        /// crearCamposDatosGenerales. param is the raw property value from CargarDatos, and the
        /// string casts require text or null.
        /// </summary>
        private void inicializarCombos(Controles.MNCampo campo, object param)
        {
            MNComboBox combo = campo.CampoCombo;
            switch (((Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha)Enum.Parse(typeof(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha), campo.Name)))
            {
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.sNombrePais:
                    campo.Valor = (string)param;
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.sprovinciacli:
                    campo.Valor = (string)param;
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.spoblacioncli:
                    campo.Valor = (string)param;
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.Nacionalidad:
                    // A stored nationality missing from the shared list is added both to the local
                    // list and as a new stored combo value, so the combo can show it.
                    List<string> valores = Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, "clientes", "Nacionalidad");

                    if (!String.IsNullOrEmpty(cliente.Nacionalidad) && !valores.Contains(cliente.Nacionalidad))
                    {
                        valores.Add(cliente.Nacionalidad);
                        Modelo.Factorias.Servicios.ServicioComun.crearComboValores(instancia,
                            new Modelo.Entidades.combovalores()
                            {
                                tabla = "clientes",
                                campo = "Nacionalidad",
                                valor = cliente.Nacionalidad
                            });
                    }
                    // Nationality values are kept without a company number (0), unlike dpto below,
                    // which uses numEmpresa.
                    MNComboBoxEditable.crearComboBoxEditable(instancia, 0, campo, "clientes", "Nacionalidad",
                        valores, TipoComboEditable.ComboValores);
                    campo.Valor = (string)param;
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.estadoCli:
                    // Sets the loaded state without raising the confirmation, then records it in
                    // estadoAntiguo so later changes are compared against it.
                    CambiarEstadoSinEvento(combo, (string)param);
                    combo.OnAnhadirElementoCombo += gestionDeEstados;
                    estadoAntiguo = combo.Text;
                    campo.crearContextMenu("Gestión de Estados...", gestionDeEstados);
                    campo.CampoCombo.Name = campo.Name;
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.tipofichero:
                    // A record whose type has no counter entry gets one created, and the type is
                    // added to the list before the list is bound.
                    if (!String.IsNullOrEmpty(cliente.tipofichero) && listaTipoCliente.Find(x => x == cliente.tipofichero) == null)
                    {
                        Modelo.Factorias.Servicios.ServicioClientes.crearContadorTiposCliente(instancia, numEmpresa, tipoCliente, cliente.tipofichero);
                        listaTipoCliente.Add(cliente.tipofichero);
                    }
                    campo.CampoCombo.SelectedIndexChanged += CboTipoCliente_SelectedIndexChanged;
                    ((CustomizableComboBox)campo.CampoCombo).AsignarDataSource(listaTipoCliente);
                    ((CustomizableComboBox)campo.CampoCombo).OnAnhadirElementoCombo += editarCboTipoCliente;
                    campo.Valor = (string)param;
                    campo.crearContextMenu("Modificar Selección", editarCboTipoCliente);
                    campo.CampoCombo.Name = campo.Name;
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.backcolor:
                    frmEditarActuacion.CargarComboColor(instancia, campo.CampoColor, false, false);
                    campo.Valor = param;
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.naturjuridica:
                    MNComboBoxEditable.crearComboBoxEditable(instancia, 0, campo, Modelo.Factorias.Servicios.ServicioClientes.tipoFicheroToString(this.tipoCliente),
                        "NaturJuridica", null, TipoComboEditable.ComboValores);
                    campo.Valor = (string)param;
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.idIntranetArbolNivelFicha:
                    intarbl = Modelo.Factorias.Servicios.ServicioIntranet.ObtenerNivelesAccesoClientes(instancia);
                    ((CustomizableComboBox)campo.CampoCombo).AsignarDataSource(intarbl.ToDataTable(), "id", "nombre");
                    ((CustomizableComboBox)campo.CampoCombo).OnAnhadirElementoCombo += EditarNivelDocumentacionFicha;
                    campo.CampoCombo.SelectedValue = param ?? -1;
                    campo.crearContextMenu("Modificar Selección", EditarNivelDocumentacionFicha);
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.dpto:
                    // Departments are per company: read with numEmpresa and, when the record holds
                    // one that is not listed, stored through crearComboValoresUsu.
                    const string tabla = "clientes";
                    const string campoCli = "dpto";
                    List<string> listaDepartamentos = Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, numEmpresa, tabla, campoCli, false);

                    if (!String.IsNullOrEmpty(cliente.dpto) && !listaDepartamentos.Contains(cliente.dpto))
                    {
                        listaDepartamentos.Add(cliente.dpto);
                        Modelo.Factorias.Servicios.ServicioComun.crearComboValoresUsu(instancia, numEmpresa,
                            new Modelo.Entidades.combovaloresusu()
                            {
                                tabla = tabla,
                                campo = campoCli,
                                valor = cliente.dpto
                            });
                    }
                    MNComboBoxEditable.crearComboBoxEditable(instancia, numEmpresa, campo, tabla, campoCli, listaDepartamentos, TipoComboEditable.ComboValores);
                    campo.Valor = (string)param;
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.cliDepartamento:
                    // Multi-select variant over the same clientes/dpto values; its context menu
                    // lets the list be edited while the current selection is kept.
                    List<string> listaDepartamentosSeleccionMultiple = Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, numEmpresa, "clientes", "dpto", false);
                    campo.CampoComboSeleccionMultiple.AsignarDataSource(listaDepartamentosSeleccionMultiple);
                    campo.Valor = (string)param;
                    campo.crearContextMenu("Modificar Selección", (sender, args) =>
                    {
                        ModificarComboSeleccionMultiple(instancia, numEmpresa, campo, "clientes", "dpto");
                    });

                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.gestorcuadRendimiento:
                    // Inicialización del combo
                    _perfilesRendimiento = Modelo.Factorias.Servicios.ServicioGestorConsultas.obtenerListaCuadroMando(instancia, 1);
                    ((CustomizableComboBox)campo.CampoCombo).AsignarDataSource(_perfilesRendimiento.ToDataTable(), "id", "nombre");
                    campo.CampoCombo.SelectedValue = param ?? (-1);
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.cliDocPdteFirma:
                    List<string> datos = new List<string>() { "Sí", "No" };
                    ((CustomizableComboBox)campo.CampoCombo).AsignarDataSource(datos);
                    campo.CampoCombo.SetAsDropDownListWithWhiteBackGround(10.5f);
                    // The unboxing cast requires param to be a short or null; 1 selects "Sí"
                    // (index 0), anything else selects "No".
                    short value = (short?)param ?? 0;
                    campo.CampoCombo.SelectedIndex = value ==1?0:1;
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.cliTieneCobrosPdte:
                    List<string> valordatos = new List<string>() { "Sí", "No" };
                    ((CustomizableComboBox)campo.CampoCombo).AsignarDataSource(valordatos);
                    campo.CampoCombo.SetAsDropDownListWithWhiteBackGround(10.5f);
                    short valorvalue = (short?)param ?? 0;
                    campo.CampoCombo.SelectedIndex = valorvalue == 1 ? 0 : 1;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Keeps the current selection, lets the user edit the stored values, reloads the list and
        /// reapplies the kept selection.
        /// </summary>
        private void ModificarComboSeleccionMultiple(string instancia, int numEmpresa, MNCampo control, string nombreTabla, string campo)
        {
            object aux = control.Valor;
            List<string> itemSeleccionado;

            frmSeleccionarComboValores frm = new frmSeleccionarComboValores(instancia, numEmpresa, nombreTabla, campo);
            frm.ShowDialog();

            itemSeleccionado = Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, numEmpresa, nombreTabla, campo, false);
            control.CampoComboSeleccionMultiple.AsignarDataSource(itemSeleccionado);
            control.Valor = aux;
        }

        /// <summary>
        /// Initial picture visibility from the VerFotoFicha setting; without a picture the type
        /// label is indented 7 pixels. crearCamposDatosGenerales later sets visibility again from
        /// FotoFichaDisponible, but the padding chosen here stays.
        /// </summary>
        private void OpcionesVisualizacion()
        {
            this.pnlContenedorImagen.Visible = this.configuracion.GetValor("VerFotoFicha", tipoCliente);
            if (!this.pnlContenedorImagen.Visible)
                lblTipoBD.Padding = new Padding(7, 0, 0, 0);
        }

        /// <summary>
        /// Fields with an undefined type get no control. A field is reused only when controles has
        /// it and this user control has a direct child with that name; otherwise a new MNCampo is
        /// created, sized from its proportion, named after the enum member, configured by
        /// propiedadesControl and appended to the flow panel.
        /// </summary>
        private void crearCamposDatosGenerales()
        {
            //Crear los campos de datos generales que no haya
            foreach (Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha nombre in datosGenerales.Keys)
            {
                CampoFicha campoCliente = datosGenerales[nombre];
                if (campoCliente.tipo == Modelo.Configuracion.Visualizacion.TipoCampo.undefined)
                    continue;

                if (controles.ContainsKey(nombre) && this.Controls.ContainsKey(nombre.ToString()))
                {
                    if (campoCliente.visible)
                        controles[nombre].SendToBack();
                    else
                        controles[nombre].Visible = false;
                }
                else
                {
                    MNCampo campo = new MNCampo(campoCliente.etiqueta, campoCliente.tipo, ObtenerConfiguracion.OcultarBordesFicha);
                    campo.Width = calcularTamañoCampo(campoCliente.proporcion);
                    campo.Name = nombre.ToString();
                    campo.Visible = campoCliente.visible;
                    controles[nombre] = campo;
                    propiedadesControl(nombre, campo);

                    this.pnlFilasDatos.Controls.Add(campo);
                    // SendToBack moves the control to the end of the flow panel's collection, so
                    // fields flow in the configuration's key order.
                    campo.SendToBack();
                }
            }

            // Overrides the visibility chosen by OpcionesVisualizacion on every rebuild.
            this.pnlContenedorImagen.Visible = Modelo.Configuracion.Visualizacion.FotoFichaDisponible(tipoCliente, configuracion, true);

        }

        /// <summary>
        /// Per-field setup for each newly created control: length limits, masks, labels and event
        /// wiring. Fields given a CampoFichaHandler in Tag are filled by inicializarCombos instead
        /// of by direct assignment in CargarDatos.
        /// </summary>
        private void propiedadesControl(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha nombre, MNCampo campo)
        {
            switch (nombre)
            {
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.email:
                    // Double-click opens the e-mail manager, and key presses raise keyDown so the
                    // text-change handler can open it with the typed text; the label is set to
                    // "Correo Electrónico" whatever the configured one is.
                    campo.CampoTexto.DoubleClick += campoCorreo_DoubleClick;
                    campo.CampoTexto.KeyPress += campoCorreo_KeyDown;
                    campo.CampoTexto.TextChanged += campoCorreo_textChanged;
                    campo.MaxLength = 50;
                    campo.lblCampo.Text = "Correo Electrónico";
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.edad:
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.meses:
                    // Read-only, since actualizarEdad fills them from the birth date; TabStop
                    // false keeps the keyboard from landing there.
                    campo.SoloLectura = true;
                    campo.TabStop = false;
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.codigo:
                    if (configuracion.bvercamponumerico)
                    {
                        // An n0 numeric mask, under the same setting that makes saving derive
                        // numero from the code.
                        campo.CampoTexto.Properties.Mask.EditMask = "n0";
                        campo.CampoTexto.Properties.Mask.MaskType = MaskType.Numeric;
                    }
                    else
                    { 
                        // For Cliente records the code is read-only when the clie_subcli label is
                        // "1".
                        if (tipoCliente == ServicioClientes.tipoCliente.Cliente && AppContext.AppContext.EtiquetasIni.clie_subcli == "1") campo.SoloLectura = true; 
                    }
                    campo.MaxLength = 100;
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.cliRefExterna:
                    campo.MaxLength = 20;
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.sdomiciliocli:
                    campo.MaxLength = 70;
                    // In address-table mode the street field becomes the way into EditarDireccion.
                    if (configuracion.usarTablaDireccion)
                    {
                        campo.CampoTexto.DoubleClick += campoDireccion_DoubleClick;
                        campo.CampoTexto.KeyPress += campoDireccion_KeyPress;
                    }
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.stelefonocli:
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.telefono2:
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.sfaxcli:
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.cliContacto:
                    campo.MaxLength = 20;
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.smovilcli:
                    campo.MaxLength = 20;
                    // The mobile dialogs are wired only with bverlopd on; without it the field is
                    // plain text.
                    if (configuracion.bverlopd)
                    {
                        campo.CampoTexto.DoubleClick += campoMovil_DoubleClick;
                        campo.CampoTexto.KeyPress += campoMovil_KeyDown;
                        campo.CampoTexto.TextChanged += campoMovil_textChanged;
                    }
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.fechanacimiento:
                    campo.CampoFecha.EditValueChanged += txtFechaNacimiento_EditValueChanged;
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.honohora:
                    // With user-based rates the field is read-only and double-click opens the
                    // tariff manager; both cases use a two-decimal numeric mask.
                    if (configuracion.bverhonohorausu.GetValueOrDefault() == 1)
                    {
                        campo.SoloLectura = true;
                        inicializarHonoHora(campo);
                    }
                    campo.CampoTexto.Properties.Mask.EditMask = "n2";
                    campo.CampoTexto.Properties.Mask.UseMaskAsDisplayFormat = true;
                    campo.CampoTexto.Properties.Mask.MaskType = MaskType.Numeric;
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.costehora:
                    if (configuracion.bmostrartarifacoste)
                        inicializarCosteHora(campo);
                    campo.CampoTexto.Properties.Mask.EditMask = "n2";
                    campo.CampoTexto.Properties.Mask.UseMaskAsDisplayFormat = true;
                    campo.CampoTexto.Properties.Mask.MaskType = MaskType.Numeric;
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.spoblacioncli:
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.sNombrePais:
                    campo.MaxLength = 70;
                    campo.Tag = new CampoFichaHandler(inicializarCombos);
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.sprovinciacli:
                    campo.MaxLength = 40;
                    campo.Tag = new CampoFichaHandler(inicializarCombos);
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.estadoCli:
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.tipofichero:
                    campo.MaxLength = 100;
                    campo.Tag = new CampoFichaHandler(inicializarCombos);
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.snombreclicomercial:
                    campo.MaxLength = 255;
                    // The label comes from the etiquetasini entry CodPerso/clinombrecomercial
                    // (null when missing); right-clicking the label offers to rename it.
                    campo.Etiqueta = Modelo.Factorias.Servicios.ServicioEtiquetasIni.buscarEtiquetasini(instancia, "CodPerso", "clinombrecomercial")?.valor;
                    campo.lblCampo.Click += labelNombreComercial_Click;
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.backcolor:
                    campo.Tag = new CampoFichaHandler(inicializarCombos);
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.Nacionalidad:
                    campo.Tag = new CampoFichaHandler(inicializarCombos);
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.cliEmail1:
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.cliEmail2:
                    campo.MaxLength = 150;
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.snombrecli:
                    campo.MaxLength = 150;
                    // For workers the name is copied into the user field as it is typed;
                    // actualizarNombreDeSubusu later uses that copy as the user name.
                    if (tipoCliente == ServicioClientes.tipoCliente.Trabajador)
                        campo.CampoTexto.EditValueChanged += (sender, args) => {
                            if(datosGenerales.ContainsKey(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.CodSubUSu))
                                obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.CodSubUSu).Valor = campo.Valor.ToString();
                            if(operador.EsSupervisor)
                                CampoNombreModificado?.Invoke(this, String.IsNullOrEmpty(campo.Valor.ToString()));
                        };
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.CodSubUSu:
                    campo.MaxLength = 50;
                    // Non-workers pick a user through a dialog; workers get theirs through the
                    // name copy and saving.
                    if (!tipoCliente.Equals(ServicioClientes.tipoCliente.Trabajador))
                    {
                        campo.CampoTexto.DoubleClick += codsubusu_event;
                        campo.CampoTexto.KeyPress += codsubusu_event;
                    }
                    // The label falls back to "Usuario" when no etiquetasini entry exists.
                    campo.Etiqueta = Modelo.Factorias.Servicios.ServicioEtiquetasIni.buscarEtiquetasini(instancia, "CodPerso", "cliUsuario")?.valor ?? "Usuario";
                    campo.Click += labelUsuario_Click;
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.naturjuridica:
                    campo.MaxLength = 100;
                    campo.Tag = new CampoFichaHandler(inicializarCombos);
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.idcentros:
                    campo.MaxLength = 100;
                    campo.CampoTexto.DoubleClick += centro_event;
                    campo.CampoTexto.KeyPress += centro_event;
                    campo.CampoTexto.TextChanged += centro_changed;
                    // The centre text is read-only and changes through centro_event or a refresh
                    // notice; every text change runs centro_changed, which persists at once.
                    campo.SoloLectura = true;
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.idIntranetArbolNivelFicha:
                    campo.Tag = new CampoFichaHandler(inicializarCombos);
                    // Key presses are swallowed so the level can only be chosen from the list.
                    campo.CampoCombo.KeyPress += Intranet_event;
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.gestorcuadRendimiento:
                    campo.Tag = new CampoFichaHandler(inicializarCombos);
                    break;
            
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.pagweb:
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.cliLinkedin:
                    campo.MaxLength = 100;
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.dpto:
                    campo.MaxLength = 255;
                    campo.Tag = new CampoFichaHandler(inicializarCombos);
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.cliDepartamento:
                    campo.Tag = new CampoFichaHandler(inicializarCombos);
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.indicaalsaTraDeuso:
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.cliDocPdteFirma:
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.cliTieneCobrosPdte:
                    campo.Tag = new CampoFichaHandler(inicializarCombos);
                    break;
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.cliLoginDA:
                    campo.MaxLength = 150;
                    campo.CampoTexto.DoubleClick += loginDA_event;
                    campo.CampoTexto.KeyPress += loginDA_event;
                    break;

                // no se inicializan aqui, se hace en CargarDatos directamente, o no se inicializan nunca
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.honohora2:
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.fechaalta:
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.fechaBaja:
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.cliComent:
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.cliNumCliPasaporte:
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.cliDocumentoIdentidadAlternativo:
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.gestorcuadPuntuacion:
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.gestorcuadContacContratado:
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.gestorcuadContacOfrecimCompr:
                case Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.scodpostalcli:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Without an operator for this worker, shows a message telling supervisors to grant
        /// permissions and others to contact one, and stops. Backspace (char 8) clears the field;
        /// other printable keys and a double-click open the picker without saving (actualizar
        /// false); other control keys do nothing.
        /// </summary>
        private void loginDA_event(object sender, EventArgs e)
        {
            if (OperadorTrabajador == null)
            {
                string mensaje = operador.EsSupervisor
                    ? "Es necesario dar de alta un operador para establecer el usuario de Windows. Seleccione permisos."
                    : "Es necesario dar de alta un operador para establecer el usuario de Windows. Póngase en contacto con el Supervisor.";

                MessageBoxHelper.ShowInfo(mensaje);
                return;
            }

            frmUsuariosDirectorioActivo frm = null;
            if (!(sender is MNTextEdit))
                return;
            MNTextEdit campo = (MNTextEdit)sender;
            // A null argument is treated like a double-click and opens the picker.
            if (e != null && e.GetType() == typeof(KeyPressEventArgs))
            {
                KeyPressEventArgs k = (KeyPressEventArgs)(Object)e;
                if (k.KeyChar == 8)
                {
                    campo.ValorInterno = null;
                    campo.Text = "";
                }
                else
                {
                    if (!char.IsControl(k.KeyChar))
                        BuscarDirectorioActivo(false, campo);
                    else
                        return;
                }
            }
            else
                BuscarDirectorioActivo(false, campo);
        }


        /// <summary>
        /// A login already held by some operator is refused with a warning naming that operator;
        /// otherwise it is saved on this worker's operator when actualizar is true and shown in
        /// campo when one is given.
        /// </summary>
        private void BuscarDirectorioActivo(bool actualizar, MNTextEdit campo = null)
        {
            if (OperadorTrabajador == null)
            {
                string mensaje = operador.EsSupervisor
                    ? "Es necesario dar de alta un operador para establecer el usuario de Windows. Seleccione permisos."
                    : "Es necesario dar de alta un operador para establecer el usuario de Windows. Póngase en contacto con el Supervisor.";

                MessageBoxHelper.ShowInfo(mensaje);
                return;
            }


            using (var frm = new frmUsuariosDirectorioActivo())
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // A non-null result means an operator already uses the chosen login.
                    var operadorYa = Modelo.Factorias.Servicios.ServicioOperador.buscarOperador(instancia, frm.LoginSeleccionado, true);

                    if (operadorYa == null)
                    {
                        if (actualizar)
                        {
                            OperadorTrabajador.LoginDA = frm.LoginSeleccionado;
                            Modelo.Factorias.Servicios.ServicioOperador.actualizarOperador(instancia, OperadorTrabajador);
                        }
                        if (campo != null)
                            campo.Text = frm.LoginSeleccionado;
                    }
                    else
                        MessageBoxHelper.ShowWarning($"El login \"{operadorYa.LoginDA}\" ya está asociado al operador \"{operadorYa.Operador1}\"");
                }
            }
        }

        /// <summary>
        /// A quarter of the flow panel width minus 70, times the proportion, plus 8 pixels for
        /// proportion 2: at width 809 the quarter is 184 (integer division of 739), giving 184,
        /// 376, 552 and 736 for proportions 1 to 4.
        /// </summary>
        private int calcularTamañoCampo(int proporcion)
        {
            int valor = (this.pnlFilasDatos.Width - 70) / 4;
            return proporcion == 2 ? (valor * proporcion) + 8 : valor * proporcion;
        }

        /// <summary>
        /// Writes the date straight into the field's editor; the cast requires that editor to be a
        /// DevExpress DateEdit, and a missing field means no change.
        /// </summary>
        private void asignarFechaEstado(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha fecha, DateTime? valor)
        {
            MNCampo campo = obtenerCampo(fecha);
            if (campo == null) return;
            DevExpress.XtraEditors.DateEdit control = (DevExpress.XtraEditors.DateEdit)campo.Campo;
            control.EditValue = valor;
        }

       

        private MNCampo obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha campo)
        {
            return controles.ContainsKey(campo) ? controles[campo] : null;
            
        }

        /// <summary>
        /// Requires a fresh login, and only a supervisor login continues. The record's NIF and name
        /// are sent to the contributor check, and the first result replaces the name, NIF and
        /// estadoAEAT on the loaded record.
        /// </summary>
        public void actualizarCIFNombreAEAT()
        {
            frmLoginWelleTo login = new frmLoginWelleTo(true);
            login.LoggedIn += (sender, e) =>
            {
                if (e.ContextoUsu.operador.EsSupervisor)
                {
                    Dictionary<string, string> dics = new Dictionary<string, string>();
                    dics.Add(cliente.snifcli, cliente.snombrecli);
                    List<Contribuyente> contribuyentes = Modelo.Factorias.Servicios.ServicioContribuyente.verificarDatos(dics);
                    Contribuyente contribuyente = contribuyentes[0];

                    cliente.snombrecli = contribuyente.nombre;
                    cliente.snifcli = contribuyente.nif;
                    cliente.estadoAEAT = contribuyente.resultado;

                    // mantenerDatos is false so the verified values replace whatever the user had
                    // typed.
                    CargarDatos(cliente, false);
                    // Only a result of "IDENTIFICADO" updates the record's accounting account with
                    // the verified NIF and name for AppContext.ejercicio.
                    if (contribuyente.resultado == "IDENTIFICADO")
                        Modelo.Factorias.Servicios.ServicioContabilidad.actualizarCuentaContable(instancia, numEmpresa, cliente.cuencont, contribuyente.nif, contribuyente.nombre, AppContext.AppContext.ejercicio);
                }
            };
            login.ShowDialog();
        }

        /// <summary>
        /// Opens the tariff manager in expedien mode unless bverhonohorausu equals 0, in which case
        /// nothing opens.
        /// </summary>
        private void honohora_DblClick(object sender, EventArgs e)
        {
            frmGestionTarifasUsuario frm = new frmGestionTarifasUsuario(contexto, configuracion, cliente.icodcli);

            if (configuracion.bverhonohorausu != 0)
                frm.tipotarif = frmGestionTarifasUsuario.TipoTarifa.expedien;
            else
                return;
            frm.ShowDialog();
        }

        private void costehora_DblClick(object sender, EventArgs e)
        {
            abrirVentanaManCostes(e);
        }

        private void costehora_Click(object sender, EventArgs e)
        {
            abrirVentanaManCostes(e);
        }

        /// <summary>
        /// Printable key presses and double-clicks open the cost dialog for the linked user;
        /// control keys are ignored. On OK the field shows ImporteTarifa with two decimals, for
        /// example 12.5 as 12.50 under a culture with a dot separator, and for workers the value is
        /// saved when GuardarDatos runs.
        /// </summary>
        private void abrirVentanaManCostes(EventArgs e)
        {
            frmMantenimientoCostesUsuario frm = null;
            if (e.GetType() == typeof(KeyPressEventArgs))
            {
                KeyPressEventArgs k = (KeyPressEventArgs)(Object)e;
                if (!char.IsControl(k.KeyChar))
                    frm = new frmMantenimientoCostesUsuario(instancia, numEmpresa, configuracion, cliente.CodSubUSu);
                else
                    return;
            }
            else
                frm = new frmMantenimientoCostesUsuario(instancia, numEmpresa, configuracion, cliente.CodSubUSu);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                MNCampo campo = obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.costehora);
                campo.CampoTexto.Text = frm.ImporteTarifa.ToString("0.00");
            }
        }

        /// <summary>
        /// Re-widths every field after the flow panel resizes, using each control's Name to find
        /// its proportion; every child must be named after a field enum member with an entry in
        /// datosGenerales, or Enum.Parse or the dictionary lookup throws.
        /// </summary>
        private void pnlFilasDatos_Resize(object sender, EventArgs e)
        {
            foreach (Control c in this.pnlFilasDatos.Controls)
            {
                c.Width = this.calcularTamañoCampo(datosGenerales[(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha)Enum.Parse(typeof(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha), c.Name)].proporcion);
                c.Invalidate();
            }
            this.Refresh();
        }

        /// <summary>
        /// Ignores empty text and reselecting the current state. After confirmation, "Baja" sets
        /// the leaving date to today and marks ClienteDadoDeBaja, "Alta" clears the leaving date
        /// and sets the start date to today, and the new state becomes estadoAntiguo; declining
        /// restores the old text without re-entering this handler.
        /// </summary>
        private void ComboEstado_SelectedIndexChanged(object sender, EventArgs e)
        {
            string estado = ((MNComboBox)sender).Text;

            if (string.IsNullOrEmpty(estado) || estadoAntiguo.Equals(estado))
                return;
            // The article "la" or "el" follows the gender configured for this record kind.
            string genero = Modelo.Configuracion.EtiquetasIni.GeneroPorTipoCliente(tipoCliente) == Modelo.Configuracion.EtiquetasIni.Generos.Fem ? "la" : "el";
            string tipoCli = Modelo.Configuracion.EtiquetasIni.GetInstance(instancia).etiquetaPorTipoCliente(tipoCliente);
            if (MessageBoxHelper.Confirm($"¿Deseas traspasar {genero} {tipoCli} al estado {estado}?"))
            {
                if (estado == "Baja")
                {
                    fechaBaja = DateTime.Today;
                    dadoDeBaja = true;
                }

                asignarFechaEstado(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.fechaBaja, fechaBaja);
                if (estado == "Alta")
                {
                    fechaBaja = null;
                    fechaAlta = DateTime.Today;
                    asignarFechaEstado(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.fechaalta, fechaAlta);
                }

                estadoAntiguo = estado;
            }
            else
                CambiarEstadoSinEvento((MNComboBox)sender, estadoAntiguo);
        }

        /// <summary>
        /// Dates from one hour ahead of now onward are rejected with a message and cleared; other
        /// dates recompute age and months when either field is configured and visible.
        /// </summary>
        private void txtFechaNacimiento_EditValueChanged(object sender, EventArgs e)
        {
            MNCampo campo = obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.fechanacimiento);

            if (campo == null || campo.Valor == null) return;

            DateTime fnac = (DateTime)campo.Valor;

            if (fnac >= (DateTime.Now.AddHours(1)))
            {
                MessageBox.Show("La fecha de nacimiento no puede ser posterior a hoy.");
                campo.Valor = null;
            }
            else
            {
                if ((datosGenerales.ContainsKey(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.edad) && datosGenerales[Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.edad].visible)
                    || (datosGenerales.ContainsKey(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.meses) && datosGenerales[Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.meses].visible))
                    actualizarEdad();
            }
        }

        /// <summary>
        /// Years drop by one when today's day of the year is before the birth's: a year difference
        /// of 24 with today at day 70 and birth at day 167 gives 23. Months are the year difference
        /// times 12 plus the month difference, minus one when today's day of month is before the
        /// birth day: 24 years, months 3 and 6, days 10 and 15 give 288 - 3 - 1 = 284.
        /// </summary>
        private void actualizarEdad()
        {
            MNCampo campoAnhos = obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.edad),
                campoMeses = obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.meses),
                campoFecha = obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.fechanacimiento);

            if (campoAnhos == null && campoMeses == null) return;

            if (campoFecha.Valor == null)
            {
                if (campoAnhos != null)
                    campoAnhos.CampoTexto.Text = "";
                if (campoMeses != null)
                    campoMeses.CampoTexto.Text = "";
            }
            else
            {
                DateTime fechanac = (DateTime)campoFecha.Valor;
                // anhos desde fecha de nacimiento
                int anhos = DateTime.Now.Year - fechanac.Year - ((DateTime.Now.DayOfYear < fechanac.DayOfYear) ? 1 : 0);

                if (campoAnhos != null)
                    campoAnhos.CampoTexto.Text = $"{anhos}";

                // meses de diferencia entre el mes de hoy y el de nacimiento
                if (campoMeses != null)
                {
                    int meses = (DateTime.Now.Year - fechanac.Year) * 12 + DateTime.Now.Month - fechanac.Month + ((DateTime.Now.Day >= fechanac.Day) ? 0 : -1);
                    campoMeses.CampoTexto.Text = $"{meses}";
                }
            }
        }

        private void campoDireccion_DoubleClick(object sender, EventArgs e)
        {
            EditarDireccion();
        }

        private void campoDireccion_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
                EditarDireccion();
        }

        private void campoCorreo_DoubleClick(object sender, EventArgs e)
        {
            GestionarCorreo();
        }

        private void campoMovil_DoubleClick(object sender, EventArgs e)
        {
            bloqueoMovil("");
        }

        /// <summary>
        /// An empty result table clears the field; otherwise the first row whose principal is "1"
        /// sets it, and with no such row the field keeps its text.
        /// </summary>
        private void InsertarDatosCorreo(DataTable tabla)
        {
            MNCampo campo = obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.email);

            string estado = null;
            if (tabla.Rows.Count == 0)
            {
                campo.Valor = string.Empty;
            }
            else
            {
                for (int i = 0; i < tabla.Rows.Count; i++)
                {
                    DataRow dr = tabla.Rows[i];
                    if (dr["principal"].ToString() == "1")
                    {
                        campo.Valor = Convert.ToString(dr["email"]);
                        estado = Convert.ToString(dr["estado"]);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the mobile blocking editor with the current number, the given text and the current
        /// selection length; on OK its text replaces the field value.
        /// </summary>
        private void bloqueoMovil(string cadena)
        {
            MNCampo campo = obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.smovilcli);

            using (frmEditarBloqueoComunicaciones frmEditarBloqueo = new frmEditarBloqueoComunicaciones(instancia, numEmpresa,
                Modelo.Servicios.ServicioBloqueoComunicaciones.ServicioBloqueoComunicaciones.TipoBloqueoComunicaciones.Movil, ((object)campo.Valor).ToString(), cadena, campo.CampoTexto.SelectionLength))
            {
                if (frmEditarBloqueo.ShowDialog() == DialogResult.OK)
                    campo.Valor = frmEditarBloqueo.valorTexto;
            }
        }

        /// <summary>
        /// Public handler for other panels: fills an empty e-mail field from a contacto sender's
        /// email1; other senders or a filled field change nothing.
        /// </summary>
        public void InsertarCorreoPrincipal(object sender, EventArgs e)
        {
            MNCampo campo = obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.email);

            if (string.IsNullOrEmpty((string)campo.Valor))
                if (sender is contacto) campo.Valor = ((contacto)sender).email1;
        }


        /// <summary>
        /// Modal e-mail manager for the loaded record, seeded with the typed text; the table it
        /// leaves is applied to the field after it closes, whatever the dialog result.
        /// </summary>
        private void GestionarCorreo(string textoInicial = null)
        {
            using (frmGestionDirCorreo frmDirCorreo = new frmGestionDirCorreo(instancia, numEmpresa,
                cliente.icodcli, ServicioDiremail.TipoCorreo.Cliente))
            {
                frmDirCorreo.txtIniTecleado = textoInicial;
                frmDirCorreo.ShowDialog();
                InsertarDatosCorreo(frmDirCorreo.tabla);
            }
        }

        /// <summary>
        /// The first change after loading is skipped. Later, a change made after a key press that
        /// differs from the last known address, or a text equal to the clipboard content, as after
        /// a paste, opens the e-mail manager with that text. The handler is detached and the editor
        /// made read-only while the dialog runs, so the field update from InsertarDatosCorreo
        /// cannot re-enter it.
        /// </summary>
        private void campoCorreo_textChanged(object sender, EventArgs e)
        {
            if (valorInicialcli)
            {
                valorInicialcli = false;
            }
            else
            {
                MNTextEdit campoEmail = sender as MNTextEdit;
                if (campoEmail == null) return;

                string valorActual = campoEmail.Text;
       
                if ((keyDown && smailcliAnterior != valorActual) || Clipboard.GetText() == valorActual)
                {
                    keyDown = false; //paro el open-dialog y bajo la bandera para no reentrar

                    MNCampo campo = (MNCampo)campoEmail.Parent;

                    campo.CampoTexto.TextChanged -= campoCorreo_textChanged;
                    campo.CampoTexto.ReadOnly = true; 

                    smailcliAnterior = valorActual;
                    GestionarCorreo(textoInicial: valorActual);

                    campo.CampoTexto.ReadOnly = false; 

                   
                    campo.CampoTexto.TextChanged += campoCorreo_textChanged;

                }
            }
        }


        private void campoCorreo_KeyDown(object sender, KeyPressEventArgs e)
        {
            keyDown = true;
        }


        /// <summary>
        /// Same pattern as the e-mail handler, using keyDownMvl and smovilcliAnterior and opening
        /// the blocking editor; the typed text is not passed to that dialog.
        /// </summary>
        private void campoMovil_textChanged(object sender, EventArgs e)
        {
   
            if (valorInicialsmovil)
            {
                valorInicialsmovil = false;
            }
            else 
            {
                MNTextEdit campoMovil = sender as MNTextEdit;
                if (campoMovil == null) return;

                string valorActual = campoMovil.Text;
                if ((keyDownMvl && smovilcliAnterior != valorActual) || Clipboard.GetText() == valorActual)
                {
                    keyDownMvl = false; //paro el open-dialog y bajo la bandera para no reentrar

                    MNCampo campo = (MNCampo)campoMovil.Parent;

                    campo.CampoTexto.TextChanged -= campoMovil_textChanged;
                    campo.CampoTexto.ReadOnly = true; 

                    smovilcliAnterior = valorActual;
                    bloqueoMovil("");

                    campo.CampoTexto.ReadOnly = false;
                    campo.CampoTexto.TextChanged += campoMovil_textChanged;
                }
            }
        }


        private void campoMovil_KeyDown(object sender, KeyPressEventArgs e)
        {
            keyDownMvl = true;
        }


        /// <summary>
        /// Opens the editor of record types for this kind, reloads the combo from the server, and
        /// stores the text shown before the dialog as the field's baseline for clienteHaCambiado.
        /// </summary>
        protected void editarCboTipoCliente(object sender, EventArgs args)
        {
            MNCampo campo = obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.tipofichero);
            if (campo == null)
                return;
            MNComboBox combo = campo.CampoCombo;
            string guardado = combo.Text;
            string tabla = Modelo.Factorias.Servicios.ServicioClientes.tipoFicheroToString(this.tipoCliente);
            frmSeleccionarComboValores frm = new frmSeleccionarComboValores(instancia, numEmpresa, tabla, TIPOFICHERO, null, tipoCliente);
            frm.ShowDialog();
            ((CustomizableComboBox)combo).AsignarDataSource(Modelo.Factorias.Servicios.ServicioClientes.obtenerListaContadorTiposCliente(instancia, numEmpresa, tipoCliente));
            addAtributoCliente(campo.Name, guardado);

        }

        /// <summary>
        /// Reloads the levels after the level editor closes and rebinds the combo.
        /// </summary>
        protected void EditarNivelDocumentacionFicha(object sender, EventArgs args)
        {
            MNCampo campo = obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.idIntranetArbolNivelFicha);
            if (campo == null)
                return;
            MNComboBox combo = campo.CampoCombo;
            string guardado = combo.Text;
            frmSeleccionarNivelesFicha frm = new frmSeleccionarNivelesFicha(instancia, numEmpresa);
            frm.ShowDialog();
            intarbl = Modelo.Factorias.Servicios.ServicioIntranet.ObtenerNivelesAccesoClientes(instancia);
            ((CustomizableComboBox)combo).AsignarDataSource(intarbl.ToDataTable(), "id", "nombre");
        }

        /// <summary>
        /// For new records with per-type numbering for their tipobd, the code field follows the
        /// chosen type: choosing the record's own type restores its code, any other type takes
        /// Numero (with bvercamponumerico) or Contador from that type's counter row. A matching
        /// counter row must exist, since a null row makes the Field call throw. Both code and type
        /// fields must exist, or the method returns without raising the event.
        /// </summary>
        private void CboTipoCliente_SelectedIndexChanged(object sender, EventArgs args)
        {
            if (!(sender is MNComboBox))
                return;
            MNComboBox combo = (MNComboBox)sender;
            if (combo.SelectedItem == null) return;
            string seleccionado = combo.SelectedItem.ToString();

            bool actualizar;

            if (esAlta)
            {
                actualizar = cliente.tipobd == 0 && configuracion.bnumeracionPorTipoCli ||
                    cliente.tipobd == 4 && configuracion.bnumeracionPorTipoPac ||
                    cliente.tipobd == 5 && configuracion.bnumeracionPorTipoAlum;
            }
            else
                actualizar = false;


            if (actualizar)
            {
                CargarContadorTipoCliente();

                MNCampo controlCodigo = obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.codigo);
                MNCampo controlTipoficherocli = obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.tipofichero);

                if (controlCodigo == null || controlTipoficherocli == null)
                    return;

                if (seleccionado.Equals(cliente.tipofichero))
                {
                    controlCodigo.Valor = cliente.GetType().GetProperty("codigo").GetValue(cliente, null).ToString();
                }
                else
                {
                    if (configuracion.bvercamponumerico)
                    {
                        controlCodigo.Valor = contadoresTiposCli.AsEnumerable().FirstOrDefault(x => x.Field<string>("tipocliente") == $"{((MNComboBox)controlTipoficherocli.CampoCombo).SelectedItem}").Field<string>("Numero");
                    }
                    else
                    {
                        controlCodigo.Valor = contadoresTiposCli.AsEnumerable().FirstOrDefault(x => x.Field<string>("tipocliente") == $"{((MNComboBox)controlTipoficherocli.CampoCombo).SelectedItem}").Field<string>("Contador");
                    }
                }

            }

            MNCampo campo = obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.tipofichero);
            // Raised for every non-null selection that reaches this point, new record or not.
            if (campo != null)
                CampoTipoClienteModificado?.Invoke(this, campo.Valor.ToString());

        }

        /// <summary>
        /// After the state list editor closes, reloads estados and rebinds the combo, keeping its
        /// text and skipping the state confirmation.
        /// </summary>
        protected void gestionDeEstados(object sender, EventArgs args)
        {
            using (frmSeleccionarComboValores frm = new frmSeleccionarComboValores(this.instancia, this.numEmpresa, "Clientes", "estado"))
                frm.ShowDialog();

            MNComboBox combo = obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.estadoCli).CampoCombo;
            cargarEstados();
            CambiarEstadoSinEvento(combo, combo.Text, true);
        }


        /// <summary>
        /// Backspace clears the id and then the text, and that text change persists the removal
        /// through centro_changed. A printable key opens the centre search seeded with it, a
        /// double-click opens it empty. On OK with a centre, the id is set before the text so
        /// centro_changed saves the new id, then "centros" is broadcast.
        /// </summary>
        private void centro_event(object sender, EventArgs e)
        {
            frmSeleccionarCentro frm = null;
            if (!(sender is MNTextEdit))
                return;
            MNTextEdit campo = (MNTextEdit)sender;
            if (e.GetType() == typeof(KeyPressEventArgs))
            {
                KeyPressEventArgs k = (KeyPressEventArgs)(Object)e;
                if (k.KeyChar == 8)
                {
                    campo.ValorInterno = null;
                    campo.Text = "";
                    return;
                }
                else
                {
                    if (!char.IsControl(k.KeyChar))
                    {
                        frm = new frmSeleccionarCentro(instancia, numEmpresa, k.KeyChar.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
            }
            else
            {
                frm = new frmSeleccionarCentro(instancia, numEmpresa, "");
            }

            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                int idcentro = frm.Centro != null ? frm.Centro.id : 0;
                if (idcentro != 0)
                {
                    campo.ValorInterno = frm.Centro.id;
                    campo.Text = frm.Centro.sdescripcion;
                    cambioElementoPrincipal("centros");
                    notificarAvisoActualizacion();
                }
            }
        }

        /// <summary>
        /// Persists the main centre at once on any text change, passing the editor's id and the
        /// record's previous id, then updates the record and notifies other panels with "centros".
        /// </summary>
        private void centro_changed(object sender, EventArgs e)
        {
            Modelo.Factorias.Servicios.ServicioCentros.HacerCentroPrincipal(instancia, numEmpresa, cliente.icodcli, (int?)((MNTextEdit)sender).ValorInterno, cliente.idcentros, this.configuracion.GenerarActuacionCambioCentro);
            cliente.idcentros = (int?)((MNTextEdit)sender).ValorInterno;
            cambioElementoPrincipal("centros");
            notificarAvisoActualizacion();
        }

        private void Intranet_event(object sender, KeyPressEventArgs e)
        {
            // Marking the key handled discards it before the combo processes it.
            e.Handled = true;

        }

        /// <summary>
        /// Printable keys open the user picker seeded with the key, a double-click opens it
        /// unfiltered. On OK the link is saved at once: user 0 clears the name and saves no worker,
        /// other ids also save the worker found for that user. The shown name becomes the baseline
        /// so this change is not reported as unsaved, and "trabajadores" is broadcast.
        /// </summary>
        private void codsubusu_event(object sender, EventArgs e)
        {
            frmUsuarios frm = null;
            if (!(sender is MNTextEdit))
                return;
            MNTextEdit campo = (MNTextEdit)sender;
            if (e.GetType() == typeof(KeyPressEventArgs))
            {
                KeyPressEventArgs k = (KeyPressEventArgs)(Object)e;
                if (!char.IsControl(k.KeyChar))
                {
                    frm = new frmUsuarios(instancia, numEmpresa, k.KeyChar.ToString(), false);
                }
                else
                {
                    return;
                }
            }
            else
            {
                frm = new frmUsuarios(instancia, numEmpresa);
            }

            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                int id = frm.CodigoUsuario;
                string nombre = frm.NombreUsuario;
                int? codCliente = null;
                if (id == 0)
                    nombre = "";
                else codCliente = Modelo.Factorias.Servicios.ServicioClientes.buscarIcodcliTrabajadorPorSubUsuario(instancia, numEmpresa, id);

                Modelo.Factorias.Servicios.ServicioClientes.actualizarCodSubusuCliente(instancia, numEmpresa, cliente.icodcli, id, codCliente);


                campo.Text = nombre;
                addAtributoCliente(obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.CodSubUSu).Name, nombre);
                cambioElementoPrincipal("trabajadores");
                notificarAvisoActualizacion();
            }
        }

        /// <summary>
        /// Only a right click opens the menu; the cast requires the Click event to carry
        /// MouseEventArgs.
        /// </summary>
        private void labelNombreComercial_Click(object sender, EventArgs e)
        {
            if (((MouseEventArgs)e).Button == MouseButtons.Right)
            {
                ContextMenu menu = new ContextMenu();
                menu.MenuItems.Add(new MenuItem("Modificar Etiqueta", modificarEtiquetaClick));
                menu.Show((Control)sender, ((MouseEventArgs)e).Location);
            }
        }

        /// <summary>
        /// Renames the commercial-name label wherever it is stored: the etiquetasini entry, the
        /// etiexcel value and visibility entries, the in-memory field configuration and the control
        /// on screen. The etiquetasini entry must exist, as its valor is read directly.
        /// </summary>
        private void modificarEtiquetaClick(object sender, EventArgs e)
        {
            etiquetasini etiquetasini = Modelo.Factorias.Servicios.ServicioEtiquetasIni.buscarEtiquetasini(instancia, "CodPerso", "clinombrecomercial");

            frmCambiarLabel frm = new frmCambiarLabel(etiquetasini.valor);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                etiquetasini.valor = frm.Texto;

                Modelo.Factorias.Servicios.ServicioEtiquetasIni.actualizarEtiquetasini(instancia, etiquetasini);

                Modelo.Factorias.Servicios.ServicioComun.actualizarValorEtiexcel(instancia, "clientes", "snombreclicomercial", frm.Texto);
                Modelo.Factorias.Servicios.ServicioComun.actualizarEtiquetaEtiexcelVisibilidad(instancia, frm.Texto, "snombreclicomercial");
                Modelo.Configuracion.Visualizacion.VisualizacionFicha.modificarEtiquetaCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.snombreclicomercial, frm.Texto);

                MNCampo campo = obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.snombreclicomercial);
                campo.Etiqueta = frm.Texto;
            }
        }

        private void labelUsuario_Click(object sender, EventArgs e)
        {
            if (((MouseEventArgs)e).Button == MouseButtons.Right)
            {
                ContextMenu menu = new ContextMenu();
                menu.MenuItems.Add(new MenuItem("Modificar Etiqueta", modificarEtiquetaUsuarioClick));
                menu.Show((Control)sender, ((MouseEventArgs)e).Location);
            }
        }

        /// <summary>
        /// Same for the user label, starting from "Usuario" when no entry exists; the rename is
        /// applied to user labels and etiexcel entries by old and new text, and the visualization
        /// labels are reloaded.
        /// </summary>
        private void modificarEtiquetaUsuarioClick(object sender, EventArgs e)
        {
            etiquetasini etiquetasini = Modelo.Factorias.Servicios.ServicioEtiquetasIni.buscarEtiquetasini(instancia, "CodPerso", "cliUsuario");

            frmCambiarLabel frm = new frmCambiarLabel(etiquetasini?.valor ?? "Usuario");
            if (frm.ShowDialog() == DialogResult.OK)
            {
                string etiquetaAnterior = etiquetasini?.valor ?? "Usuario";

                Modelo.Factorias.Servicios.ServicioEtiquetasIni.actualizarEtiquetasUsuarios(instancia, etiquetaAnterior, frm.Texto);
                Modelo.Factorias.Servicios.ServicioComun.actualizarEtiexcelCompletoUsuarios(instancia, etiquetaAnterior, frm.Texto);
                Modelo.Configuracion.Visualizacion.actualizarEtiquetasUsuario(instancia);

                MNCampo campoUsuario = obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.CodSubUSu);
                campoUsuario.Etiqueta = frm.Texto;
            }
        }

        /// <summary>
        /// Set by establecerNotificador; while it is null, changes made here are not broadcast.
        /// </summary>
        Comun.Expedientes.ActuNotificador notificador = null;

        /// <summary>
        /// Método en el que recibe la referencia del notificador del sistema de notificacion que implementa
        /// las interfaces para lanzar y recibir avisos
        /// </summary>
        /// <param name="notificador"></param>
        public void establecerNotificador(ActuNotificador notificador)
        {
            this.notificador = notificador;
        }

        /// <summary>
        /// Método que se activa al recibir un aviso de cambios en trabajadores u otro elemento que implique a los clientes
        /// </summary>
        /// <param name="tipoActualizacion"></param>
        public void recibirAvisoActualizacion(string tipoActualizacion)
        {
            // Refreshes from the database only the visible field matching the notice:
            // "trabajadores" reloads the linked user's name, "centros" the centre id and
            // description, with a null or -1 id clearing both. Other notice kinds are ignored.
            switch (tipoActualizacion)
            {
                case "trabajadores":
                    MNCampo campoNombreCodsubusu = obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.CodSubUSu);
                    if (campoNombreCodsubusu != null && campoNombreCodsubusu.Visible)
                    {
                        int? codSubUsu = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, cliente.icodcli, true).CodSubUSu;
                        string nombre = null;
                        if (codSubUsu != null)
                        {
                            subusu usuario = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerUsuario(instancia, numEmpresa, (int)codSubUsu);
                            if (usuario != null)
                                nombre = usuario.nombre;
                        }

                        campoNombreCodsubusu.Text = nombre;
                    }
                    break;
                case "centros":
                    MNCampo campoCentros = obtenerCampo(Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.idcentros);
                    if (campoCentros != null && campoCentros.Visible)
                    {
                        int? idCentro = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, cliente.icodcli, true).idcentros;
                        if (idCentro != null && !idCentro.Equals(-1))
                        {
                            Modelo.Entidades.centrospredef centro = Modelo.Factorias.Servicios.ServicioCentros.buscarCentro(instancia, numEmpresa, (int)idCentro);
                            controles[Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.idcentros].CampoTexto.ValorInterno = idCentro;
                            controles[Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.idcentros].Valor = centro.sdescripcion;
                        }
                        else
                        {
                            controles[Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.idcentros].CampoTexto.ValorInterno = null;
                            controles[Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.idcentros].Valor = "";

                        }
                    }
                    break;
            }

        }

        /// <summary>
        /// Stores the kind before notifying, because notificarAvisoActualizacion takes it from
        /// _tipoCambio.
        /// </summary>
        private void cambioElementoPrincipal(string tipoElemento)
        {
            _tipoCambio = tipoElemento;
            notificarAvisoActualizacion();
        }

        /// <summary>
        /// Método que se invoca cuando se produce algún cambio relativo a justificantes que deba
        /// hacer refrescar información relacionada en otros paneles
        /// </summary>
        public void notificarAvisoActualizacion()
        {
            // Without a notifier nothing is sent.
            if (notificador != null)
            {
                notificador.notificarAvisoActualizacion(this, _tipoCambio);
            }
        }

        /// <summary>
        /// Método que permite obtener el estado de inicialización de los controles de este Panel
        /// </summary>
        /// <returns></returns>
        public bool Initialized()
        {
            // False until the first CargarDatos has run to its end.
            return fInitialized;
        }
    }
}
