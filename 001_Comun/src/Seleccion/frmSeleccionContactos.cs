/*
 * Shows contact people in a grid where the user can pick one, add, edit or delete them, filter
 * them, copy them to other files, export them to Excel or mail them. The constructors set a mode
 * from a client code, a case number and year, or a display mode. That mode picks the query
 * cargarContactos runs and the link AsociarContactoConFicha writes. A change in the server-side
 * filter fragment reloads the data; any other filter change only sets a RowFilter on the loaded
 * table. Edits set modificado and reload the grid.
 */
using Comun.Auxiliar;
using Comun.Auxiliar.EnvioDatos.Emailer;
using Comun.Contactos;
using Controles.Grid;
using Controles.IxraLix;
using Modelo;
using static Modelo.Auxiliar.ExcelExport;
using Modelo.Configuracion;
using Modelo.Contexto;
using static Modelo.Correo.AuxiliarCorreo;
using Modelo.Entidades;
using Modelo.Logs;
using Modelo.Servicios.ServicioAdjuntos;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioComun;
using Modelo.Servicios.ServicioContactos;
using Modelo.Servicios.ServicioFicheros;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Seleccion
{
    public partial class frmSeleccionContactos : Controles.IxraLix.MNMainForm
    {
        #region "Constantes"

        /// <summary>
        /// Pixels subtracted from a button's Left when seleccionarModoFichero and
        /// mostrarBtnCampanha reveal hidden buttons and move them into a freed slot.
        /// </summary>
        private const int VALOR_BTN_SEPARADOR = 100;
        /// <summary>
        /// Module code passed to EnviarDatos.EnviarCampañaMailing for campaigns started from this
        /// form.
        /// </summary>
        private const int MODULO_CONTACTOS = 1000;

        #endregion

        #region "Variables"

        /// <summary>
        /// The instancia, numEmpresa, operador and configuracion properties all read through
        /// contexto. It is assigned in the private constructor after InitializeComponent and before
        /// CrearRejilla, which is the first member that reads them.
        /// </summary>
        private string instancia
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

        //Variables de instancia
        private bool rejillaInicializada = false;
        /// <summary>
        /// Set by seleccionarModoFichero. When true, a double-click edits the row instead of
        /// accepting it.
        /// </summary>
        private bool modoFicheroContactos = false;
        /// <summary>
        /// Option buttons keyed by control name. ConfigBotonMenuSplit checks this dictionary, so a
        /// name that is already registered returns null and no second button is added.
        /// </summary>
        private Dictionary<string, Control> _dicOpciones = new Dictionary<string, Control>();
        /// <summary>
        /// The last server-side filter fragment taken from the filter panel. It starts empty, is
        /// passed to every load query, and changes only in ComponerYAplicarFiltroRapido.
        /// </summary>
        private string UltimoFiltroRapidoIndependiente = string.Empty;
        /// <summary>
        /// The order matters: cambiarFiltro treats index 0 as the ficha-only contacts and index 1
        /// as all contacts.
        /// </summary>
        private List<string> filtrosFichaHistorial = new List<string>() { "Contactos Ficha", "Todos" };
        private ContextoUsu contexto { get; set; }
        /// <summary>
        /// The table bound to the grid. It is replaced on every load, and AplicarFiltroRapido
        /// filters its DefaultView in memory.
        /// </summary>
        private DataTable tablaContactos;
        private bool modificado;
        private MNSplitButton _sbBotonOpciones;
        /// <summary>
        /// Null unless a historial constructor ran. A value shows the ficha/all combo and tells
        /// cambiarFiltro whether index 0 reloads client or case contacts.
        /// </summary>
        private ModoVisualizacionContactos? _modoVisualizacion = null;

        /// <summary>
        /// icod holds the client or other ficha code, and inumexp with iyear identify the case. The
        /// load and link methods call .Value on them only in the modes that the constructors pair
        /// with non-null values.
        /// </summary>
        private int? icod;
        private int? inumexp;
        private int? iyear;
        /// <summary>
        /// Set only by the Notaría display mode, and passed to the PersoX queries in
        /// AsociarContactoConFicha.
        /// </summary>
        private int persoX;

        /// <summary>
        /// Código de la persona de contacto seleccionado en el formulario.
        /// </summary>
        public int CodigoContacto
        {
            // Returns 0 when no single row is selected, so callers must treat 0 as no choice.
            get { return getIdContactoSeleccionado(); }
        }

        /// <summary>
        /// Determina si se han hecho modificaciones en la lista de personas de contacto(altas, bajas y/o modificaciones).
        /// </summary>
        public bool ContactosModificados
        {
            // True after any successful add, edit or delete made from this form, including a copy
            // that only reloads.
            get { return modificado; }
        }

        /// <summary>
        /// Readonly but assigned twice during construction: first in the private constructor and
        /// then, for display modes, in the switch of the public constructor that chains to it.
        /// </summary>
        private readonly ModoSeleccionContactos _modo;

        /// <summary>
        /// GUARDAR_TEXTOS_FILTRO_RAPIDO
        /// </summary>
        private const bool GUARDAR_TEXTOS_FILTRO_RAPIDO = false;

        /// <summary>
        /// Company configuration, loaded once on first access through Config and cached.
        /// CrearBotonOpciones reads the clients flag from it, while the other flags come from the
        /// context's configuracion.
        /// </summary>
        private config _config = null;
        internal config Config
        {
            get
            {
                if (_config == null)
                    _config = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
                return _config;
            }
        }

        /// <summary>
        /// Etiquetas excel
        /// </summary>
        private DataTable etiexcel;

        #endregion

        #region "Constructores"

        public frmSeleccionContactos(ContextoUsu contexto)
            : this(contexto, ModoSeleccionContactos.Todos, null, null, null)
        {
        }
        /// <summary>
        /// Client mode: the grid loads that client's contacts, and accepted or new contacts are
        /// linked to the client. With esHistorial the ficha/all combo is also shown.
        /// </summary>
        public frmSeleccionContactos(ContextoUsu contexto, int icodcli, bool esHistorial = false)
            : this(contexto, ModoSeleccionContactos.SoloFichaCliente, icodcli, null, null)
        {
            if (esHistorial)
                this._modoVisualizacion = ModoVisualizacionContactos.ActuacionCliente;

            establecerVisibilidadFiltroFichaHistorial();
        }
        /// <summary>
        /// Case mode, keyed by number and year. It mirrors the client constructor and uses
        /// ActuacionExpediente for the historial combo.
        /// </summary>
        public frmSeleccionContactos(ContextoUsu contexto, int inumexp, int iyear, bool esHistorial = false)
            : this(contexto, ModoSeleccionContactos.SoloFichaExpediente, null, inumexp, iyear)
        {
            if (esHistorial)
                this._modoVisualizacion = ModoVisualizacionContactos.ActuacionExpediente;

            establecerVisibilidadFiltroFichaHistorial();
        }

        public frmSeleccionContactos(ContextoUsu contexto, ModoVisualizacionContactos modoVisualizacion, int? icod)
            : this(contexto, ModoSeleccionContactos.Todos, icod, null, null)
        {
            switch (modoVisualizacion)
            {
                case ModoVisualizacionContactos.Contrario:
                    _modo = ModoSeleccionContactos.SoloFichaContrario;
                    break;
                case ModoVisualizacionContactos.Abogado:
                    _modo = ModoSeleccionContactos.SoloFichaAbogado;
                    break;
                case ModoVisualizacionContactos.Colaborador:
                    _modo = ModoSeleccionContactos.SoloFichaColaboradores;
                    break;
                case ModoVisualizacionContactos.Organismo:
                    _modo = ModoSeleccionContactos.SoloFichaOrganismo;
                    break;
                case ModoVisualizacionContactos.Procurador:
                    _modo = ModoSeleccionContactos.SoloFichaProcurador;
                    break;
                case ModoVisualizacionContactos.Perito:
                    _modo = ModoSeleccionContactos.SoloFichaPerito;
                    break;
                case ModoVisualizacionContactos.Banco:
                    _modo = ModoSeleccionContactos.SoloFichaBanco;
                    break;
                case ModoVisualizacionContactos.Notaría:
                    _modo = ModoSeleccionContactos.SoloFichaPersoX;
                    persoX = 2;
                    break;
            }
        }

        /// <summary>
        /// Order matters here. Fields and _modo must be set before CrearRejilla, because
        /// CrearRejilla builds the registry key from _modo and loads data using icod, inumexp and
        /// iyear.
        /// </summary>
        private frmSeleccionContactos(ContextoUsu contexto, ModoSeleccionContactos? modo, int? icodcli, int? inumexp, int? iyear)
        {
            InitializeComponent();

            this.contexto = contexto;
            this.icod = icodcli;
            this.inumexp = inumexp;
            this.iyear = iyear;

            // Every public constructor passes a non-null mode, so the fallback to parameter
            // inference runs only if a null is passed.
            _modo = modo ?? obtenerModoDesdeParametros();

            CrearRejilla();
            CargarFiltroRapido();
            CrearBotonOpciones();

            this.Icon = Properties.Resources.Ficheros;
        }

        private ModoSeleccionContactos obtenerModoDesdeParametros()
        {
            // All three parameters together are rejected with an exception instead of picking one
            // of the modes.
            if (icod.HasValue && inumexp.HasValue && iyear.HasValue)
                throw new ArgumentException("Los parametros del constructor no son correctos");

            if (!icod.HasValue && !inumexp.HasValue && !iyear.HasValue)
                return ModoSeleccionContactos.Todos;
            else if (icod.HasValue && !inumexp.HasValue && !iyear.HasValue)
                return ModoSeleccionContactos.SoloFichaCliente;
            else if (!icod.HasValue && inumexp.HasValue && iyear.HasValue)
                return ModoSeleccionContactos.SoloFichaExpediente;
            else
                return ModoSeleccionContactos.Todos;
        }

        /// <summary>
        /// Builds the column set once, guarded by rejillaInicializada, then loads data and restores
        /// the saved row order.
        /// </summary>
        private void CrearRejilla()
        {
            if (rejillaInicializada)
                return;

            // The registry key includes the mode name, so each mode keeps its own saved column
            // layout. For example, SoloFichaCliente gives Comun\Contactos
            // SoloFichaCliente\gridContactos without the space.
            gridContactos.ClaveRegistro = string.Format("Comun\\Contactos{0}\\gridContactos", _modo); ;

            List<IColumnaGrid> lista = new List<IColumnaGrid>();

            lista.Add(new ColumnaGridTexto("Nombre", "nombre", 75));
            lista.Add(new ColumnaGridTexto("NIF", "nif", 50));
            lista.Add(new ColumnaGridTexto("Teléfono 1", "telefono1", 75));
            lista.Add(new ColumnaGridTexto("Teléfono 2", "telefono2", 75, false));
            lista.Add(new ColumnaGridTexto("Teléfono 3", "telefono3", 75, false));
            lista.Add(new ColumnaGridTexto("Móvil", "movil", 75));
            lista.Add(new ColumnaGridTexto("Correo Electrónico", "email1", 75));
            lista.Add(new ColumnaGridTexto("Dirección", "domicilio", 75, false));
            lista.Add(new ColumnaGridTexto("Población", "poblacion", 75, false));
            lista.Add(new ColumnaGridTexto("Código Postal", "codpostal", 75, false));
            lista.Add(new ColumnaGridTexto("Tipo Persona de Contacto", "tipo", 100));
            lista.Add(new ColumnaGridTexto("Cargo", "cargo", 75));
            lista.Add(new ColumnaGridTexto("Empresa", "empresa", 75));
            lista.Add(new ColumnaGridTexto("Estado", "estado", 75));

            // Custom labels for the fifteen free fields are read before those columns are added.
            // getEtiquetasEtiexcel falls back to the default text for any field that has no label
            // row.
            etiexcel = Modelo.Factorias.Servicios.ServicioComun.obtenerCamposEtiquetaExcel(instancia, "contacto");

            lista.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo1", "Campo libre 1"), "campo1", 75, false));
            lista.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo2", "Campo libre 2"), "campo2", 75, false));
            lista.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo3", "Campo libre 3"), "campo3", 75, false));
            lista.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo4", "Campo libre 4"), "campo4", 75, false));
            lista.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo5", "Campo libre 5"), "campo5", 75, false));
            lista.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo6", "Campo libre 6"), "campo6", 75, false));
            lista.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo7", "Campo libre 7"), "campo7", 75, false));
            lista.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo8", "Campo libre 8"), "campo8", 75, false));
            lista.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo9", "Campo libre 9"), "campo9", 75, false));
            lista.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo10", "Campo libre 10"), "campo10", 75, false));
            lista.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo11", "Campo libre 11"), "campo11", 75, false));
            lista.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo12", "Campo libre 12"), "campo12", 75, false));
            lista.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo13", "Campo libre 13"), "campo13", 75, false));
            lista.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo14", "Campo libre 14"), "campo14", 75, false));
            lista.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo15", "Campo libre 15"), "campo15", 75, false));

            this.gridContactos.añadirColumnas(lista);
            // Names the main column used by the grid control. Column widths are stretched to the
            // grid width only after all columns are added.
            this.gridContactos.NombreColumnaPrincipal = "nombre";
            this.gridContactos.AutoAdjustColumnsWidthToGridWidth = true;
            rejillaInicializada = true;

            cargarContactos();
            gridContactos.OrdenarFilasRegistro();
        }
        /// <summary>
        /// Looks up the label row whose campo equals nombreCampo. When there is no match, indexing
        /// [0] on the empty result throws, and the catch returns the default. A null etiexcel ends
        /// the same way. Example: lblcampo3 with no row gives "Campo libre 3".
        /// </summary>
        private string getEtiquetasEtiexcel(string nombreCampo, string defecto)
        {
            try
            {
                DataRow r = etiexcel.Select("campo = '" + nombreCampo + "'")[0];

                if (r != null)
                    return r["etiqueta"].ToString();
                else
                    return defecto;
            }
            catch
            {
                return defecto;
            }
        }
        /// <summary>
        /// Defines the quick-search fields, points the panel at its registry key, and loads saved
        /// filter settings once.
        /// </summary>
        private void CargarFiltroRapido()
        {
            var filtro = new List<FiltroDataTable>();

            
            filtro.Add(new FiltroDataTable("Nombre", "nombre"));
            filtro.Add(new FiltroDataTable("NIF", "nif"));
            // One search entry covers telefono1, telefono2 and movil; telefono3 is not searched.
            filtro.Add(new FiltroDataTable("Todos los teléfonos", new List<string> { "telefono1", "telefono2", "movil" }));
            filtro.Add(new FiltroDataTable("Correo Electrónico", "email1"));
                                                        
            filtro.Add(new FiltroDataTable("Dirección", "domicilio"));
            filtro.Add(new FiltroDataTable("Población", "poblacion"));
            filtro.Add(new FiltroDataTable("Código Postal", "codpostal"));
            filtro.Add(new FiltroDataTable("Provincia", "provincia"));
            
            filtro.Add(new FiltroDataTable("Tipo contacto", "tipo"));
            filtro.Add(new FiltroDataTable("Cargo", "cargo"));
            filtro.Add(new FiltroDataTable("Empresa", "empresa"));
            filtro.Add(new FiltroDataTable("Estado", "estado"));
            // Only Notas passes an explicit filter type, Texto.
            filtro.Add(new FiltroDataTable("Notas", "notas",Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido.Texto));

            pnlFiltroRapido.FiltrosBuscar = filtro;
            pnlFiltroRapido.Visible = true;

            pnlFiltroRapido.ClaveRegistro = "GestorConsultas\\Contactos\\Filtro";
            pnlFiltroRapido.FiltrosBuscarEtiqueta = "Buscar en contactos";

            // guardarRegistroIni stops the saved filter from being loaded again on a second call.
            // GuardarTextoBusqueda takes the false constant, so saved search text is not restored.
            if (!guardarRegistroIni)
            {
                pnlFiltroRapido.CargarFiltroRegistro(new OpcionesGuardarRegistro() { GuardarTextoBusqueda = GUARDAR_TEXTOS_FILTRO_RAPIDO });
                guardarRegistroIni = true;
            }
        }
        private bool guardarRegistroIni = false;
        private void CrearBotonOpciones()
        {
            switch (_modo)
            {
                case ModoSeleccionContactos.Todos:
                    menuCopiarBDAClientes.Visible = Config.bVerBaseDatosClientes;
                    menuCopiarBDATrabajadores.Visible = configuracion.bvertrabajador == 1 ? true : false;
                    menuCopiarBDATerceros.Visible = configuracion.VerTerceros(operador);
                    menuCopiarBDAProveedores.Visible = configuracion.VerProveedores(operador);
                    //Copiar a potenciales, alumnos, pacientes, aseguradoras
                    menuCopiarBDAPotenciales.Visible = AppContext.AppContext.EtiquetasIni.clipot == "1";
                    menuCopiarBDAAlumnos.Visible = configuracion.bveralumno == 1 ? true : false;
                    menuCopiarBDAPacientes.Visible = configuracion.bverpaciente == 1 ? true : false;
                    menuCopiarBDAAseguradoras.Visible = configuracion.bvermutua == 1 ? true : false;

                    menuCopiarFicheroAContactos.Visible = configuracion.bverficconta == 1 ? true : false;
                    menuCopiarFicheroAContrarios.Visible = configuracion.bverficcont == 1 ? true : false;
                    menuCopiarFicheroAAbogados.Visible = configuracion.bverficabog == 1 ? true : false;
                    menuCopiarFicheroAProcuradores.Visible = configuracion.bverficproc == 1 ? true : false;
                    menuCopiarFicheroAJuzgados.Visible = configuracion.bverficjuzga == 1 ? true : false;
                    break;
                default:
                    return;
            }
            // If a button with this name is already registered, ConfigBotonMenuSplit returns null
            // and nothing more is added.
            string nombre = "btnOpciones";
            _sbBotonOpciones = ConfigBotonMenuSplit(nombre, "Opciones", false, true);
            if (_sbBotonOpciones != null)
            {
                // The split button opens the designer's menuOpcionesRejilla, which holds the copy
                // submenu.
                _sbBotonOpciones.SplitMenuStrip = menuOpcionesRejilla;

                _dicOpciones.Add(nombre, _sbBotonOpciones);
                this.pnlBotones.Controls.Add(_sbBotonOpciones);
            }
        }
        private MNSplitButton ConfigBotonMenuSplit(string nombre, string texto, bool resaltarLetra, bool todoElBotonEsSelectorMenu)
        {
            MNSplitButton opcion = null;
            if (!_dicOpciones.ContainsKey(nombre))
            {
                opcion = new MNSplitButton();
                opcion.Name = nombre;
                opcion.Text = texto;
                opcion.Top = 0;
                opcion.Margin = new Padding(0, 0, 0, 0);

                if (resaltarLetra)
                {
                    opcion.Font = new System.Drawing.Font(opcion.Font, System.Drawing.FontStyle.Bold);
                }
                opcion.AllButtonAsSplitRegion = todoElBotonEsSelectorMenu;
                opcion.AutoSize = false;
            }
            return opcion;
        }
        /// <summary>
        /// Loads data for the current _modo with the server-side filter fragment, rebinds the grid
        /// and restores the saved sort. Modes other than client and case, including the ficha modes
        /// for contrarios or abogados, load the general list.
        /// </summary>
        private void cargarContactos()
        {
            switch (_modo)
            {
                case ModoSeleccionContactos.SoloFichaCliente:
                    tablaContactos = Modelo.Factorias.Servicios.ServicioContactos.obtenerContactosCliente(instancia, numEmpresa, this.icod.Value, UltimoFiltroRapidoIndependiente);
                    break;
                case ModoSeleccionContactos.SoloFichaExpediente:
                    tablaContactos = Modelo.Factorias.Servicios.ServicioContactos.obtenerContactosDeExpediente(instancia, numEmpresa, this.inumexp.Value, this.iyear.Value, UltimoFiltroRapidoIndependiente);
                    break;
                default:

                    tablaContactos = Modelo.Factorias.Servicios.ServicioContactos.obtenerListaContactos(instancia, numEmpresa, null, null, UltimoFiltroRapidoIndependiente);
                    break;
            }

            // Rebinding to a new table also drops any RowFilter that was set on the old table's
            // DefaultView.
            gridContactos.DataSource = tablaContactos;
            this.gridContactos.OrdenarFilasRegistro();
        }

        /// <summary>
        /// Index 0 reloads the ficha contacts only when _modoVisualizacion names client or case
        /// historial; with no display mode it does nothing. Index 1 reloads all contacts.
        /// </summary>
        private void cambiarFiltro(int index)
        {
            if (index == 0)
            {
                if (_modoVisualizacion == ModoVisualizacionContactos.ActuacionCliente)
                    recargarContactos(1);
                else if (_modoVisualizacion == ModoVisualizacionContactos.ActuacionExpediente)
                    recargarContactos(2);
            }
            else if (index == 1)
            {
                recargarContactos(null);
            }
        }

        /// <summary>
        /// Like cargarContactos but keyed by an explicit choice: 1 for client, 2 for case, anything
        /// else for the general list. _modo is not changed, so a later cargarContactos, for example
        /// after a filter change, loads by _modo again.
        /// </summary>
        private void recargarContactos(int? modo)
        {
            switch (modo)
            {
                case 1:
                    tablaContactos = Modelo.Factorias.Servicios.ServicioContactos.obtenerContactosCliente(instancia, numEmpresa, this.icod.Value, UltimoFiltroRapidoIndependiente);
                    break;
                case 2:
                    tablaContactos = Modelo.Factorias.Servicios.ServicioContactos.obtenerContactosDeExpediente(instancia, numEmpresa, this.inumexp.Value, this.iyear.Value, UltimoFiltroRapidoIndependiente);
                    break;

                default:
                    tablaContactos = Modelo.Factorias.Servicios.ServicioContactos.obtenerListaContactos(instancia, numEmpresa, null, null, UltimoFiltroRapidoIndependiente);
                    break;
            }
            gridContactos.DataSource = tablaContactos;
            gridContactos.OrdenarFilasRegistro();
        }

        /// <summary>
        /// Muestra solamente si se llama desde Ficha Cliente o Expediente y se ha seleccionado historial
        /// en la pantalla del formulario que llama
        /// </summary>
        private void establecerVisibilidadFiltroFichaHistorial()
        {
            // The combo panel starts hidden in the designer, and only the historial constructors
            // set _modoVisualizacion.
            pnlFiltroFichaHistorial.Visible = _modoVisualizacion.HasValue;
        }
        /// <summary>
        /// En caso de que el formulario palme de una ficha relacionada con algún cliento o expediente se 
        /// relaciona automáticamente con estos ya sea para dar de alta un contacto o para seleccionar uno
        /// existente. /// 
        /// </summary>
        private void AsociarContactoConFicha(int idContacto)
        {
            // Contact ids below 1 are rejected, so a new contact without an assigned code stops
            // here with an exception.
            if (idContacto < 1) throw new NullReferenceException("El contacto no tiene el id asignado correctamente.");

            // Each case reads the ficha's current links and adds one only if codcontacto is not
            // already among them, so accepting the same contact twice does not create a duplicate.
            // Example: idContacto 42 builds the filter codcontacto = 42.
            switch (_modo)
            {
                case ModoSeleccionContactos.SoloFichaExpediente:
                    //Buscar si ya existe la vinculacion con ese expediente
                    DataTable vinculacion = Modelo.Factorias.Servicios.ServicioContactos.obtenerContactosDeExpediente(instancia, numEmpresa, this.inumexp.Value, this.iyear.Value, null);
                    // This case and the client case pass a null filter so the check sees every
                    // linked contact. A null table counts as no links.
                    if (vinculacion == null || !vinculacion.Select("codcontacto = " + idContacto).Any())
                        Modelo.Factorias.Servicios.ServicioContactos.anhadirContactoAExpediente(instancia, numEmpresa, this.inumexp.Value, this.iyear.Value, idContacto);

                    break;
                case ModoSeleccionContactos.SoloFichaCliente:

                    DataTable tabla = Modelo.Factorias.Servicios.ServicioContactos.obtenerContactosCliente(instancia, numEmpresa, this.icod.Value, null);
                    if (tabla == null || !tabla.Select("codcontacto = " + idContacto).Any())
                        Modelo.Factorias.Servicios.ServicioContactos.anhadirContactoACliente(instancia, numEmpresa, this.icod.Value, idContacto);

                    break;
                case ModoSeleccionContactos.SoloFichaContrario:
                    DataTable tabla2 = Modelo.Factorias.Servicios.ServicioContactos.ObtenerContactosDeContrario(instancia, numEmpresa, this.icod.Value);
                    if (!tabla2.Select(string.Format("codcontacto = {0}", idContacto)).Any())
                        Modelo.Factorias.Servicios.ServicioContactos.AñadirContactoAContrario(instancia, numEmpresa, this.icod.Value, idContacto);

                    break;
                case ModoSeleccionContactos.SoloFichaAbogado:
                    DataTable tabla3 = Modelo.Factorias.Servicios.ServicioContactos.ObtenerContactosDeAbogado(instancia, numEmpresa, this.icod.Value);
                    if (!tabla3.Select(string.Format("codcontacto = {0}", idContacto)).Any())
                        Modelo.Factorias.Servicios.ServicioContactos.AñadirContactoAAbogado(instancia, numEmpresa, this.icod.Value, idContacto);

                    break;
                case ModoSeleccionContactos.SoloFichaColaboradores:
                    DataTable tabla4 = Modelo.Factorias.Servicios.ServicioContactos.ObtenerContactosDeColaborador(instancia, numEmpresa, this.icod.Value);
                    if (!tabla4.Select(string.Format("codcontacto = {0}", idContacto)).Any())
                        Modelo.Factorias.Servicios.ServicioContactos.AñadirContactoAColaborador(instancia, numEmpresa, this.icod.Value, idContacto);

                    break;
                case ModoSeleccionContactos.SoloFichaOrganismo:
                    DataTable tabla5 = Modelo.Factorias.Servicios.ServicioContactos.ObtenerContactosDeOrganismo(instancia, numEmpresa, this.icod.Value);
                    if (!tabla5.Select(string.Format("codcontacto = {0}", idContacto)).Any())
                        Modelo.Factorias.Servicios.ServicioContactos.AñadirContactoAOrganismo(instancia, numEmpresa, this.icod.Value, idContacto);

                    break;
                // The PersoX queries also take persoX, which only the Notaría display mode sets.
                case ModoSeleccionContactos.SoloFichaPersoX:
                    DataTable tabla6 = Modelo.Factorias.Servicios.ServicioContactos.ObtenerContactosDePersoX(instancia, numEmpresa, persoX, this.icod.Value);
                    if (!tabla6.Select(string.Format("codcontacto = {0}", idContacto)).Any())
                        Modelo.Factorias.Servicios.ServicioContactos.AñadirContactoAPersoX(instancia, numEmpresa, persoX, this.icod.Value, idContacto);

                    break;
                case ModoSeleccionContactos.SoloFichaProcurador:
                    DataTable tabla7 = Modelo.Factorias.Servicios.ServicioContactos.ObtenerContactosDeProcurador(instancia, numEmpresa, this.icod.Value);
                    if (!tabla7.Select(string.Format("codcontacto = {0}", idContacto)).Any())
                        Modelo.Factorias.Servicios.ServicioContactos.AñadirContactoAProcurador(instancia, numEmpresa, this.icod.Value, idContacto);

                    break;
                case ModoSeleccionContactos.SoloFichaPerito:
                    DataTable tabla8 = Modelo.Factorias.Servicios.ServicioContactos.ObtenerContactosDePerito(instancia, numEmpresa, this.icod.Value);
                    if (!tabla8.Select(string.Format("codcontacto = {0}", idContacto)).Any())
                        Modelo.Factorias.Servicios.ServicioContactos.AñadirContactoAPerito(instancia, numEmpresa, this.icod.Value, idContacto);

                    break;
                case ModoSeleccionContactos.SoloFichaBanco:
                    DataTable tabla9 = Modelo.Factorias.Servicios.ServicioContactos.ObtenerContactosDeBanco(instancia, numEmpresa, this.icod.Value);
                    if (!tabla9.Select(string.Format("codcontacto = {0}", idContacto)).Any())
                        Modelo.Factorias.Servicios.ServicioContactos.AñadirContactoABanco(instancia, numEmpresa, this.icod.Value, idContacto);

                    break;
                default:
                    break;
            }
        }
        #endregion

        #region "Métodos del formulario"

        /// <summary>
        /// Loads the grid again after construction and puts focus in the filter panel. Binding the
        /// combo here fills it with the two entries of filtrosFichaHistorial.
        /// </summary>
        private void frmSeleccionContactos_Load(object sender, EventArgs e)
        {
            cargarContactos();
            ActiveControl = this.pnlFiltroRapido;

            this.cmbFiltroFichaHistorial.DataSource = this.filtrosFichaHistorial;
        }

        /// <summary>
        /// Aceptar la selección de un contacto en el formulario.
        /// </summary>
        private void Aceptar()
        {
            // Like btnAlta, only the client and case modes link the contact; callers that open
            // the other modes link it themselves. With no row selected there is nothing to link,
            // and callers read a code of 0 as no selection.
            if (_modo == ModoSeleccionContactos.SoloFichaCliente || _modo == ModoSeleccionContactos.SoloFichaExpediente)
            {
                int idContacto = this.getIdContactoSeleccionado();
                if (idContacto > 0)
                    AsociarContactoConFicha(idContacto);
            }
            // In WinForms, setting DialogResult on a modal form closes it, and the caller then
            // reads CodigoContacto.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Id del contacto seleccionado.
        /// </summary>
        /// <returns></returns>
        private int getIdContactoSeleccionado()
        {
            // The designer sets MultiSelect off, so the count is 0 or 1. The cast assumes
            // codcontacto is an int column in every query's result.
            int id = 0;

            if (gridContactos.SelectedRows.Count == 1)
                id = (int)((DataRowView)gridContactos.SelectedRows[0].DataBoundItem).Row["codcontacto"];

            return id;
        }

        /// <summary>
        /// Aplicar los filtros establecidos en el pnlFiltroRapida sobre los datos leídos.
        /// </summary>
        private void AplicarFiltroRapido()
        {
            // Nothing to filter before the first load.
            if (tablaContactos == null)
                return;

            try
            {
                // Logs the filter expression only when the DebugGestorQuery app setting is exactly
                // "1".
                if (ConfigurationManager.AppSettings["DebugGestorQuery"] == "1")
                    LogManager.RecordMessage("FILTRO RÁPIDO: " + pnlFiltroRapido.FiltroSeleccionado, LogManager.MessageType.operation);

                // Filters the loaded rows in memory without querying again. An invalid expression
                // throws and is shown to the user, leaving the previous view.
                tablaContactos.DefaultView.RowFilter = pnlFiltroRapido.FiltroSeleccionado;
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError("Error al aplicar los filtros seleccionados sobre los datos", ex);
            }
        }

        /// <summary>
        /// Modificar un contacto seleccionado en la rejilla.
        /// </summary>
        private void Modificar()
        {
            // Edits the first selected row by loading the full contact, opening the editor and, on
            // OK, reloading and selecting the same codcontacto again.
            if (gridContactos.SelectedRows.Count == 0)
                return;

            int codcontacto = (int)((DataRowView)gridContactos.SelectedRows[0].DataBoundItem).Row["codcontacto"];
            contacto contacto = Modelo.Factorias.Servicios.ServicioContactos.buscarContacto(instancia, numEmpresa, codcontacto, true);
            var frmContacto = new frmEditarContacto(contexto, contacto);
            if (frmContacto.ShowDialog(this) == DialogResult.OK)
            {
                modificado = true;
                cargarContactos();
                gridContactos.SeleccionarFila("codcontacto", contacto.codcontacto);
            }
        }

        /// <summary>
        /// Establece el modo fichero (desde gestor o desde mantenimiento general de contactos (colaboradores fuera de expediente))/contactos.
        /// </summary>
        /// <param name="value"></param>
        public void seleccionarModoFichero(bool value)
        {
            // Switches the form to file management. Correo appears, Seleccionar is hidden, and the
            // campaign and Excel buttons are revealed. Passing false only stores the flag and
            // changes no button.
            this.modoFicheroContactos = value;

            if (modoFicheroContactos == true)
            {
                this.btnCorreo.Visible = true;
                // Each call with true moves the buttons another 100 pixels left. Example: Correo,
                // placed at 400 in the designer, moves to 300 on the first call.
                this.btnCorreo.Left = btnCorreo.Left - VALOR_BTN_SEPARADOR;
                this.mostrarBtnCampanha();
                this.btnAceptar.Visible = false;
            }
        }

        /// <summary>
        /// With emailer access, Campaign moves from 500 to 400 and Excel from 600 to 500. Without
        /// it, Excel moves 200 pixels, from 600 to 400, into the slot the hidden campaign button
        /// would use.
        /// </summary>
        private void mostrarBtnCampanha()
        {
            //Solo mostrar el botón para la campaña mailing si es una versión con mailing
            if (operador.bVerEmailer && ObtenerConfiguracion.esVersionConEmailer())
            {
                this.btnCampanha.Visible = true;
                this.btnCampanha.Left = btnCampanha.Left - VALOR_BTN_SEPARADOR;
                this.btnExcel.Visible = true;
                this.btnExcel.Left = btnExcel.Left - VALOR_BTN_SEPARADOR;
            }
            else
            {
                this.btnExcel.Visible = true;
                this.btnExcel.Left = btnExcel.Left - 200;
            }
        }

        /// <summary>
        /// Metodo para lanzar email masivo con adjuntos
        /// </summary>
        public void EnviarCampañaMailing()
        {

            // The early return needs a selection, but the loop below goes over every grid row, not
            // only the selected ones.
            if (this.gridContactos.SelectedRows == null || this.gridContactos.SelectedRows.Count < 1) return;

            Dictionary<int, List<int>> destintarios = new Dictionary<int, List<int>>(); //<Empresa, Código clientes/Códigos contactos>

            EnvioDatosEmailer envioDatosEmailer = new EnvioDatosEmailer(this.operador, "Contactos");

            foreach (DataGridViewRow row in this.gridContactos.Rows)
            {
                DataRow registro = ((DataRowView)row.DataBoundItem).Row;
                // Rows from a multi-company query carry empresaBD. Without that column, or when it
                // is null, the row counts for this form's company.
                int empresa = registro.Table.Columns.Contains("empresaBD") && registro["empresaBD"] != DBNull.Value ? Convert.ToInt32(registro["empresaBD"]) : this.numEmpresa;
                // A row with no codcontacto yields -1, for which ObtenerClavesEntidadesPlantilla
                // returns null, so that row is skipped.
                List<int> lstContactos = new List<int>() { ObtenerIcodcliDestinatario(registro) };

                foreach (int icontacto in lstContactos)
                {
                    //Creamos claves asociadas a contacto y contrario
                    Dictionary<EntidadPlantilla, Modelo.Entidades.KeyManager.Key> claves = ObtenerClavesEntidadesPlantilla(registro, icontacto);

                    if (claves != null)
                        envioDatosEmailer.AddItem(new EnvioDatosItemEmailer(empresa, icontacto, claves));
                }
            }

            // A campaign may target only one company, so mixed companies stop the send with a
            // warning and nothing is sent.
            if (envioDatosEmailer.DestinatariosDiferentesEmpresas)
            {
                MessageBox.Show(this, "No se puede crear una campaña de mailing con clientes pertenecientes a diferentes empresas. Seleccione clientes de una única empresa y vuelva a intentarlo", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
                EnviarDatos.EnviarCampañaMailing(this.operador, MODULO_CONTACTOS, envioDatosEmailer);
        }

        /// <summary>
        /// Obtiene el código del cliente/contacto destinatario seleccionado desde una dataRow de parámetro en el grid
        /// Si no se encuentra se asigna un valor -1 y se controla en la función principal que llama
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public int ObtenerIcodcliDestinatario(DataRow row)
        {
            // -1 marks a row with no usable codcontacto; callers check for values of 0 or less.
            int icodcliDestinatario = -1;

            if (row.Table.Columns.Contains("codcontacto") && row["codcontacto"] != DBNull.Value)
            {
                icodcliDestinatario = (int)row["codcontacto"];
            }

            return icodcliDestinatario;
        }

        /// <summary>
        /// Creamos las claves asociadas a contacto y contrario
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public Dictionary<EntidadPlantilla, Modelo.Entidades.KeyManager.Key> ObtenerClavesEntidadesPlantilla(DataRow row, int destinatario)
        {
            // For a positive destinatario this builds both the Cliente and the Contacto template
            // keys, each from a contact code. A destinatario of 0 or less returns null instead of
            // an empty dictionary.
            Dictionary<EntidadPlantilla, Modelo.Entidades.KeyManager.Key> claves = new Dictionary<EntidadPlantilla, Modelo.Entidades.KeyManager.Key>();

            if (destinatario <= 0) return null;
            else claves.Add(EntidadPlantilla.Cliente, new Modelo.Entidades.KeyManager.Key<contacto>(destinatario).ConvertToKey());

            if (row.Table.Columns.Contains("codcontacto") && row["codcontacto"] != DBNull.Value)
                claves.Add(EntidadPlantilla.Contacto, new Modelo.Entidades.KeyManager.Key<contacto>((int)row["codcontacto"]).ConvertToKey());

            return claves;
        }

        /// <summary>
        /// tTipoDestino is either a ServicioFicheros.TipoFichero or a ServicioClientes.tipoCliente
        /// value, depending on the menu item. The selected row, or null, is passed along with every
        /// row in the current filtered and sorted view.
        /// </summary>
        private void Copiar(object tTipoDestino)
        {
            DataRow registro = null;
            if (gridContactos.SelectedRows.Count > 0)
            {
                registro = ((DataRowView)gridContactos.SelectedRows[0].DataBoundItem).Row;

            }

            // DefaultView.ToTable().Select() copies the visible rows in view order, so rows hidden
            // by the in-memory filter are left out.
            if (frmSeleccionarFichero.copiar(instancia, numEmpresa, ServicioFicheros.TipoFichero.Contactos, tTipoDestino,
                ((DataTable)gridContactos.DataSource).DefaultView.ToTable().Select(),
                registro))
            {
                // A successful copy reloads the grid and applies the current filter again, because
                // the reload replaced the table.
                cargarContactos();
                ComponerYAplicarFiltroRapido();
            }
        }

        #endregion

        #region "Eventos del Formulario"

        /// <summary>
        /// In file mode a double-click edits the row; otherwise it accepts the row, as Seleccionar
        /// does.
        /// </summary>
        private void gridContactos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            //Tanto en modo selección como en modo fichero contactos
            if (this.modoFicheroContactos)
            {
                Modificar();
            }
            else
            {
                Aceptar();
            }

        }
        /// <summary>
        /// Opens the editor with no contact to create one. On OK, only client and case modes link
        /// the new contact. A null Contacto is mapped to 0, which AsociarContactoConFicha rejects
        /// by throwing.
        /// </summary>
        private void btnAlta_Click(object sender, EventArgs e)
        {
            var frmContacto = new frmEditarContacto(contexto, null);
            if (frmContacto.ShowDialog(this) == DialogResult.OK)
            {
                if (_modo == ModoSeleccionContactos.SoloFichaCliente || _modo == ModoSeleccionContactos.SoloFichaExpediente)
                    AsociarContactoConFicha(frmContacto.Contacto == null ? 0 : frmContacto.Contacto.codcontacto);

                modificado = true;
                cargarContactos();
            }
        }
        private void btnModificar_Click(object sender, EventArgs e)
        {
            Modificar();
        }
        /// <summary>
        /// Asks first and stops if there is no selection or the answer is No. A contact with
        /// attachments is not deleted; only a message is shown, and modificado is left unchanged.
        /// </summary>
        private void btnBaja_Click(object sender, EventArgs e)
        {
            if (gridContactos.SelectedRows.Count == 0 ||
                MessageBox.Show("¿Desea eliminar el contacto seleccionado?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            int codcontacto = (int)((DataRowView)gridContactos.SelectedRows[0].DataBoundItem).Row["codcontacto"];

            //Comprobamos si tiene adjuntos
            if (Modelo.Factorias.Servicios.ServicioAdjuntos.ContieneAdjuntos(instancia, numEmpresa, codcontacto, ServicioFicheros.TipoFichero.Contactos))
            {
                MessageBox.Show(ServicioAdjuntos.GetMsgNoBorrarAdjunto(ServicioFicheros.TipoFichero.Contactos), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                Modelo.Factorias.Servicios.ServicioContactos.borrarContacto(instancia, numEmpresa, codcontacto);
                modificado = true;
                cargarContactos();
            }

        }
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Aceptar();
        }

        /// <summary>
        /// Every change in the filter panel goes through ComponerYAplicarFiltroRapido.
        /// </summary>
        private void pnlFiltroRapido_FiltroCambiado(object sender, FiltroEventArgs args)
        {
            ComponerYAplicarFiltroRapido();
        }

        /// <summary>
        /// Requeries only when the server-side fragment differs from the last one. Example: typing
        /// in a search field that only builds a RowFilter leaves the fragment unchanged, so only
        /// AplicarFiltroRapido runs.
        /// </summary>
        private void ComponerYAplicarFiltroRapido()
        {
            String filtro = pnlFiltroRapido.FiltroWhereConsultaIndependiente;
            //Si ha cambiado, volvemos a cargar los datos de la rejilla
            if (UltimoFiltroRapidoIndependiente != filtro)
            {
                UltimoFiltroRapidoIndependiente = filtro;
                cargarContactos();
            }
            else
                AplicarFiltroRapido();
        }

        /// <summary>
        /// Passes the grid's current table and columns to the template exporter. The factory may
        /// return null, in which case no dialog opens. The using block disposes the form after the
        /// dialog closes.
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            Modelo.Auxiliar.ExcelExport.TipoExportacion tipo = Modelo.Auxiliar.ExcelExport.TipoExportacion.Datos;

            DataTable listado = Modelo.Factorias.Servicios.ServicioContactos.obtenerListaContactos(instancia, numEmpresa);

            using (var excelplantillas = frmExcelplantillas.CrearFormularioExcelPlantillas(contexto, tablaContactos, frmExcelplantillas.ModulosPerso.ControlContactos, tipo, frmExcelplantillas.ObtenerColumnasRejilla(this.gridContactos)))
            {
                if (excelplantillas != null) excelplantillas.ShowDialog();
            }
        }
        /// <summary>
        /// If the sender is a TextEdit with text, that text becomes the address. Otherwise the cast
        /// throws, and the catch joins the selected contact's main addresses.
        /// </summary>
        private void btnCorreo_Click(object sender, EventArgs e)
        {
            string email = "";
            try
            {
                DevExpress.XtraEditors.TextEdit email1 = (DevExpress.XtraEditors.TextEdit)sender;
                if (!string.IsNullOrEmpty(email1.Text)) email = email1.Text;
            }
            catch
            {
                string listadocorreos = "";
                if (this.gridContactos.SelectedRows.Count > 0)
                {
                    DataTable vTablaDiremail = new DataTable();
                    vTablaDiremail = Modelo.Factorias.Servicios.ServicioDiremail.ObtenerListaDiremailPrincipal(instancia, numEmpresa, 3, (int)((DataRowView)this.gridContactos.SelectedRows[0].DataBoundItem).Row["codcontacto"]);
                    // Each address is prefixed with "; " and Substring(2) removes the first
                    // separator. Example: A and B give "; A; B", which becomes "A; B". With no
                    // addresses, the address stays empty.
                    foreach (DataRow rowdiremail in vTablaDiremail.Rows)
                        listadocorreos = listadocorreos + "; " + rowdiremail["email"];
                }
                email = !String.IsNullOrEmpty(listadocorreos) ? listadocorreos.Substring(2) : email;
            }

            EnviarDatos.EnviarCorreo(numEmpresa, this.operador, email, null, null, false);
        }

        private void btnCampanha_Click(object sender, EventArgs e)
        {
            EnviarCampañaMailing();
        }

        /// <summary>
        /// Up and Down are handled at form level so they move the grid selection even while focus
        /// is in the filter panel. Returning true consumes the key.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            //Las teclas de  arriba y abajo estaban desactivadas cuando estabas en el filtrorapido.
            if (keyData == Keys.Up)
            {
                // Example: with row 0 selected, Up keeps row 0. With no single selection, Up and
                // Down both select row 0 if the grid has rows.
                if (gridContactos.SelectedRows.Count == 1)
                {
                    int index = gridContactos.SelectedRows[0].Index;
                    if (index > 0)
                        gridContactos.Rows[index - 1].Selected = true;
                }
                else if (gridContactos.Rows.Count > 0)
                    gridContactos.Rows[0].Selected = true;

                return true;
            }
            else if (keyData == Keys.Down)
            {
                if (gridContactos.SelectedRows.Count == 1)
                {
                    int index = gridContactos.SelectedRows[0].Index;
                    if (index < gridContactos.Rows.Count - 1)
                        gridContactos.Rows[index + 1].Selected = true;
                }
                else if (gridContactos.Rows.Count > 0)
                    gridContactos.Rows[0].Selected = true;

                return true;
            }
            else
                return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// The first five copy handlers target other files through TipoFichero values; the ones
        /// after them target customer-database types through tipoCliente values.
        /// </summary>
        private void menuCopiarFicheroAContactos_Click(object sender, EventArgs e)
        {
            Copiar(ServicioFicheros.TipoFichero.Contactos);
        }
        private void menuCopiarFicheroAContrarios_Click(object sender, EventArgs e)
        {
            Copiar(ServicioFicheros.TipoFichero.Contrarios);
        }
        private void menuCopiarFicheroAAbogados_Click(object sender, EventArgs e)
        {
            Copiar(ServicioFicheros.TipoFichero.Abogados);
        }
        private void menuCopiarFicheroAProcuradores_Click(object sender, EventArgs e)
        {
            Copiar(ServicioFicheros.TipoFichero.Procuradores);
        }
        private void menuCopiarFicheroAJuzgados_Click(object sender, EventArgs e)
        {
            Copiar(ServicioFicheros.TipoFichero.Juzgados);
        }
        private void menuCopiarBDAClientes_Click(object sender, EventArgs e)
        {
            Copiar(ServicioClientes.tipoCliente.Cliente);
        }
        private void menuCopiarBDATrabajadores_Click(object sender, EventArgs e)
        {
            Copiar(ServicioClientes.tipoCliente.Trabajador);
        }
        private void menuCopiarBDATerceros_Click(object sender, EventArgs e)
        {
            Copiar(ServicioClientes.tipoCliente.Tercero);
        }
        private void menuCopiarBDAProveedores_Click(object sender, EventArgs e)
        {
            Copiar(ServicioClientes.tipoCliente.Proveedor);
        }
        private void menuCopiarBDAPotenciales_Click(object sender, EventArgs e)
        {
            Copiar(ServicioClientes.tipoCliente.Potencial);
        }
        private void menuCopiarBDAAlumnos_Click(object sender, EventArgs e)
        {
            Copiar(ServicioClientes.tipoCliente.Alumno);
        }
        private void menuCopiarBDAPacientes_Click(object sender, EventArgs e)
        {
            Copiar(ServicioClientes.tipoCliente.Paciente);
        }
        private void menuCopiarBDAAseguradoras_Click(object sender, EventArgs e)
        {
            Copiar(ServicioClientes.tipoCliente.Mutua);
        }

        /// <summary>
        /// btnSalir is also the form's CancelButton with DialogResult Cancel, so Escape and this
        /// click both end the dialog without a selection.
        /// </summary>
        private void btnSalir_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The selected index maps to filtrosFichaHistorial: 0 for ficha contacts, 1 for all
        /// contacts.
        /// </summary>
        private void cmbFiltroFichaHistorial_SelectedIndexChanged(object sender, EventArgs e)
        {
            cambiarFiltro(cmbFiltroFichaHistorial.SelectedIndex);
        }

        #endregion
    }
}
