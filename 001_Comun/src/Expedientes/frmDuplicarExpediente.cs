/*
 * Copies the data of one or more existing expedientes into new or existing target expedientes, or
 * creates a run of new expedientes in bulk, one per destination client. The constructor asks
 * whether to copy just the selected expediente or all of them, collects the new number, year and
 * opening date through frmAltaExpediente, and then builds datosADuplicar: one MigrarDatos per kind
 * of data, each with a visibility flag and a handler. On Load a checkbox is created for every
 * visible entry, and Aceptar or CrearExpedientesEnBloque passes the chosen handlers to
 * ProcesoDuplicado. ProcesoDuplicado runs DuplicarUnExpediente or DuplicarExpedientes inside a
 * ProgressForm. Some handlers copy related rows at once (clients, contrarios, juzgados, fases,
 * documents, custom tabs). Others only append column names to datosExpedienteADuplicar, which
 * migrarDatosExpedien copies by reflection after every handler has run for that expediente.
 */
using Comun.AppContext;
using Modelo;
using Modelo.Contexto;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Gestor;
using Modelo.Notas;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Seleccion;
using static Comun.AppContext.AppContext;

namespace Comun.Expedientes
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// State is held in fields that the constructor sets once and that the worker methods read
    /// later inside the ProgressForm, so those fields must not be changed between construction and
    /// the end of the run.
    /// </summary>
    public class frmDuplicarExpediente : Form
    {
        #region Declaraciones
        #region Constantes
        private const string PRINCIPAL = "main";
        /// <summary>
        /// Name of the "relate expedientes" checkbox; like PRINCIPAL, it is left out both of the
        /// select-all propagation and of the handler selection.
        /// </summary>
        private const string RELACIONAR_EXP = "chkRelacionarExp";
        #endregion

        #region Variables
        /// <summary>
        /// Supplies instancia, numEmpresa, operador and configuracion through the expression-bodied
        /// properties below, and is passed on to the child forms and helpers.
        /// </summary>
        private ContextoUsu contexto;
        /// <summary>
        /// Decides which worker ProcesoDuplicado runs: SoloSeleccionada leads to
        /// DuplicarUnExpediente, any other value leads to DuplicarExpedientes.
        /// </summary>
        private frmElegirOpcion.Opcion opcionDuplicar;
        private CheckBox _chkTodos;
        private CheckBox _chkRelacionarExp;
        /// <summary>
        /// Id of the "Notas" group entry. Its handler is null, its checkbox toggles nt1..nt6, and
        /// its text is kept out of the confirmation message.
        /// </summary>
        private string IDNOTAS = "nt";
        private bool _fEvitarEventosEnCascada = false;
        /// <summary>
        /// Internal number of the expediente returned by frmAltaExpediente. In bulk mode it is the
        /// first expediente, and the first destination client is attached to it.
        /// </summary>
        private int inumexp_nuevo;
        /// <summary>
        /// Type chosen in frmAltaExpediente, or -1 when none was chosen. DuplicarUnExpediente turns
        /// values that are not positive into null.
        /// </summary>
        private int numtipoexp_nuevo;
        /// <summary>
        /// Opening date from frmAltaExpediente. DuplicarUnExpediente reads .Value.Year from it, so
        /// in that path it must hold a value.
        /// </summary>
        private DateTime? dfechaalta_nuevo;

        /// <summary>
        /// Tabla generica utilizada para obtener datos adicionales de la base de datos que no son propios de la entidad
        /// </summary>
        private DataTable tablaRelaciones = new DataTable();
        /// <summary>
        /// Built at the end of the constructor. Its order sets the order of the checkboxes, and so
        /// also the order in which the selected handlers run.
        /// </summary>
        private List<MigrarDatos> datosADuplicar;
        /// <summary>
        /// Set by CrearExpedientesEnBloque. DuplicarUnExpediente replaces a null or empty list with
        /// { 0 }, and in bulk mode removes the first entry, so the list is shorter after a run.
        /// </summary>
        private List<int> clientesDestino;
        /// <summary>
        /// Keys (fechadcto, lineadcto) of the attachment rows, refilled by migrarDocumentacion for
        /// each source expediente.
        /// </summary>
        private List<Tuple<DateTime, int>> listaClavesRelacionesAdjuntos = new List<Tuple<DateTime, int>>();
        // Columnas a duplicar, opcion Datos Principales del Expediente
        private List<string> columnasDatosPrincipales = new List<string>()
        {
            "codsubusu", "descripcion", "itipoexp", "itipoasunto", "codproce", "srefcliente", "srefabogado",
            "fcuantia", "intereses", "costas", "refhisto", "bindeterminada", "publicar","idcentros"
        };
        // Columnas a duplicar, opcion Ficha de Datos Personalizados
        private List<string> columnasDatosPersonalizados = new List<string>()
        {
            "campotipo1", "campotipo2", "campotipo3", "campotipo4", "campotipo5", "campotipo6", "campotipo7",
            "campofechatipo1", "campofechatipo2", "campofechatipo3"
        };
        // Columnas a duplicar, opcion Ficha de Datos Combinados
        private List<string> columnasDatosCombinados = new List<string>()
        {
            "dfechainiccombi", "dfechafinccombi", "tiempototalccombi", "porejecucioncccombi"
        };
        // Columnas a duplicar, opcion Otros Datos
        private List<string> columnasOtrosDatos = new List<string>()
        {
            "campo21", "campo22", "campo23", "campo24", "campo25", "campo26", "campo27", "campo28", "campo29",
            "campo30", "campo31", "campo32", "campo33", "campo34",
            "campofecha13", "campofecha14", "campofecha15", "campofecha16", "campofecha17", "campofecha18",
            "campofecha19"
        };
        /// <summary>
        /// Lista que contendrá las columnas a completar de la logica de datos principales del expediente y datos personalizados del expediente
        /// </summary>
        private List<string> datosExpedienteADuplicar = new List<string>();
        // Lista de etiquetas del control de notas del expediente
        private List<string> listaEtiquetasNotas = new List<string>();
        // Dar soporte a todos los posibles checks para las notas
        private List<string> listaIdsChecksNotas = new List<string>()
        {
            "nt1","nt2","nt3","nt4","nt5", "nt6"
        };
        /// <summary>
        /// -1 means no expediente was selected; in bulk mode it stays -1 because the constructor
        /// does not copy the arguments.
        /// </summary>
        private int numexp_seleccionado = -1;
        /// <summary>
        /// Paired with numexp_seleccionado to find the source key in expedientesADuplicar.
        /// </summary>
        private int iyear_seleccionado = -1;
        /// <summary>
        /// Visible expediente number from frmAltaExpediente. DuplicarUnExpediente uses it as a
        /// counter and adds one for each expediente it creates.
        /// </summary>
        private int numexp_nuevo = -1;
        /// <summary>
        /// Year from frmAltaExpediente; it is passed to the worker in the argument array.
        /// </summary>
        private int iyear_nuevo = -1;
        /// <summary>
        /// Passed to frmEditarExpediente when the bulk-mode relation editor is opened.
        /// </summary>
        private int? icodopor = null;
        /// <summary>
        /// Client preselected in frmAltaExpediente in the single-expediente path.
        /// </summary>
        private int? icodcli = null;
        /// <summary>
        /// Cache behind TiposExpediente, filled on first access.
        /// </summary>
        private List<tipoexp> _TiposExpediente = null;
        /// <summary>
        /// Cache behind ListadoVisualizacion, filled on first access.
        /// </summary>
        private List<visualizacion> _listadoVisualizacion = null;
        /// <summary>
        /// Passed on to frmEditarExpediente in bulk mode.
        /// </summary>
        private bool crearTareas = false;
        // Lista que contendra los expedientes desde los cuales se realizara la duplicacion de expedientes
        private List<Tuple<int, int, int>> expedientesADuplicar = new List<Tuple<int, int, int>>();
        /// <summary>
        /// Lista que contendra los expedientes de destino sobre los cuales se realizara la duplicacion de expedientes
        /// </summary>
        private List<Tuple<int, int, int>> expedientesDestino = null;
        /// <summary>
        /// Lazy cache behind the visibilidad property; setting the property clears it.
        /// </summary>
        private Modelo.Visibilidad.visibilidadExp _visibilidad = null;
        /// <summary>
        /// Relation chosen in frmEditarExpediente during bulk creation; it is exposed read-only
        /// through icodclirelacionado.
        /// </summary>
        private int? _icodclirelacionado = null;

        #endregion
        #region Propiedades

        /// <summary>
        /// The value is loaded on first read and cached. Any assignment, whatever its value, only
        /// clears the cache, so the next read loads it again.
        /// </summary>
        private Modelo.Visibilidad.visibilidadExp visibilidad
        {
            get
            {
                // The load uses the current instancia, configuracion and operador, so it reflects
                // the configuration at the time of the first read after a reset.
                if (_visibilidad == null)
                    _visibilidad = Modelo.Visibilidad.VisibilidadExpedientes.ObtenerVisibilidad(instancia, configuracion, operador);
                return _visibilidad;
            }
            // The assigned value is ignored; ResetConfiguracion relies on this to force a reload.
            set =>  _visibilidad = null;
        }

        /// <summary>
        /// Esta propiedad hará que los controles no entren en eventos del uno al otro en cascada, para evitar que se salte a otros eventos.
        /// </summary>
        private bool EvitarEventosEnCascada
        {
            get
            {
                // Plain backing-field accessor for the cascade guard.
                return _fEvitarEventosEnCascada;
            }
            set
            {
                // Callers set this to true before a programmatic change and back to false
                // afterwards.
                _fEvitarEventosEnCascada = value;
            }
        }

        /// <summary>
        /// Esta propiedad indica que el form ha sido llamado para crear expedientes en bloque
        /// No tendra que seleccionar ningun expediente a duplicar.
        /// </summary>
        public bool CreacionEnBloque { get; set; }

        /// <summary>
        /// Esta propiedad informa de que se ha cancelado
        /// la creación/duplicación de Expedientes
        /// </summary>
        public bool Cancelado { get; set; }

        /// <summary>
        /// Si creas un Expediente no creas un Cliente, porque ese Cliente ya existe.
        /// Al hacer un duplicado es igual que un alta pero con campos précargados.
        /// </summary>
        public int? icodclirelacionado => _icodclirelacionado;
        /// <summary>
        /// The explicit cast requires contexto to be a ContextoCom at run time; otherwise each
        /// access throws InvalidCastException.
        /// </summary>
        private string instancia => ((ContextoCom)contexto).instancia;
        /// <summary>
        /// Company number that is passed to every service call alongside instancia.
        /// </summary>
        private int numEmpresa => contexto.numEmpresa;
        /// <summary>
        /// Used by the visibility lookup and by the Terceros and Proveedores checks.
        /// </summary>
        private Operador operador => contexto.operador;
        /// <summary>
        /// Configuration record whose flags decide which entries are shown.
        /// </summary>
        private config configuracion => contexto.configuracion;

        #endregion

        #endregion
        #region Constructor

        /// <summary>
        /// Constructor de formulario Duplicar Expediente
        /// </summary>
        public frmDuplicarExpediente(
            ContextoUsu contexto,
            ModulosControl moduloControl,
            int? icodopor = null,
            bool crearTareas = false,
            int? icodcli = null) 
            : this(contexto, 0, 0, moduloControl, null, null, true, frmElegirOpcion.Opcion.Indeterminada, icodopor,
                crearTareas, icodcli)
        {
        }

        /// <summary>
        /// Constructor principal del formulario
        /// </summary>
        /// <param name="contexto">Contexto del usuario</param>
        /// <param name="inumexp">Numero de expediente que vamos a duplicar </param>
        /// <param name="iyear">Año de inicio del expediente </param>
        /// <param name="moduloControl">Módulo donde se creará</param>
        /// <param name="expedientesADuplicar">Todos los expedientes a duplicar</param>
        /// <param name="expedientesDestino">Todos los expedientes de destino, pueden ser null</param>
        /// <param name="crearEnBloque">Crear los expedientes en bloque con diferentes clientes</param>
        /// <param name="opcionDuplicado">Opción por defecto</param>
        /// <param name="icodopor">Oportunidad</param>
        /// <param name="crearTareas">True, se crean las tareas</param>
        /// <param name="icodcli">Clientes</param>
        public frmDuplicarExpediente(
            ContextoUsu contexto,
            int inumexp,
            int iyear,
            ModulosControl moduloControl,
            List<Tuple<int, int, int>> expedientesADuplicar,
            List<Tuple<int, int, int>> expedientesDestino = null,
            bool crearEnBloque = false,
            frmElegirOpcion.Opcion opcionDuplicado = frmElegirOpcion.Opcion.Indeterminada,
            int? icodopor = null,
            bool crearTareas = false,
            int? icodcli = null)
        {
            // Stored first, because the later dialogs and the properties that wrap the context
            // read it.
            this.contexto = contexto;

            // Stored before the dialogs, which read CreacionEnBloque.
            this.CreacionEnBloque = crearEnBloque;
            // Kept only to be passed to the bulk-mode editor.
            this.icodopor = icodopor;
            // Also only forwarded to the bulk-mode editor.
            this.crearTareas = crearTareas;
            // Forwarded to frmAltaExpediente in the single-expediente path.
            this.icodcli = icodcli;

            // In bulk mode the source and destination lists and the selected key keep their
            // defaults: an empty list, null, and -1.
            if (!crearEnBloque)
            {
                this.expedientesADuplicar = expedientesADuplicar;
                this.expedientesDestino = expedientesDestino;

                this.numexp_seleccionado = inumexp;
                this.iyear_seleccionado = iyear;
            }
            
            // May still be Indeterminada at this point; the block below resolves it.
            this.opcionDuplicar = opcionDuplicado;

            // Creates the panel and buttons before any child dialog, so CrearCheckBoxList can add
            // controls to the panel on Load.
            InitializeComponent();

            #region Opción Duplicar requerida

            // Bulk creation always follows the single-expediente path, so the chooser dialog is
            // never shown.
            if (CreacionEnBloque)
            {
                this.opcionDuplicar = frmElegirOpcion.Opcion.SoloSeleccionada;
            }
            else if (this.opcionDuplicar == frmElegirOpcion.Opcion.Indeterminada)
            {
                //Se elige la opcion de duplicar: Solo el expediente seleccionado o Todos los expedientes de la carpeta
                ObtenerOpcionDuplicar(moduloControl);
            }

            #endregion

            // Only SoloSeleccionada asks for a full number and type. The Todas path disables those
            // fields because each copy takes its type from its source.
            if (this.opcionDuplicar == frmElegirOpcion.Opcion.SoloSeleccionada)
            {
                #region Rellenar los datos de un Expediente

                // Llamada al formulario de rellenar los datos especificos del expediente 
                using (Comun.Expedientes.Formularios.frmAltaExpediente frmAltaExp =
                                new Comun.Expedientes.Formularios.frmAltaExpediente(contexto, this.configuracion, CreacionEnBloque, null, icodcli))
                {
                    // Set again after construction so frmAltaExpediente sees the bulk flag through
                    // its property as well as through its constructor argument.
                    frmAltaExp.CreacionEnBloque = CreacionEnBloque;
                    // Any result other than OK cancels the whole process through the else branch.
                    if (frmAltaExp.ShowDialog() == DialogResult.OK)
                    {
                        // Guarda los datos especificos del expediente en variables privadas para poder aplicarlos 
                        // en cada delegado de la lista
                        this.inumexp_nuevo = frmAltaExp.inumexp;
                        // Visible number; DuplicarUnExpediente starts its counter from here.
                        this.numexp_nuevo = frmAltaExp.numexpedien;
                        // Year that goes to the worker as argument [2] and, in bulk mode, is the
                        // key of the expediente that receives the first client.
                        this.iyear_nuevo = frmAltaExp.iyear;

                        // A missing type becomes -1 so it fits in the int slot of the source key
                        // tuple.
                        this.numtipoexp_nuevo = frmAltaExp.numtipoexp ?? -1;
                        // Later used both as the opening date and as the source of the year for
                        // each created expediente.
                        this.dfechaalta_nuevo = frmAltaExp.dfechaaltaexp;

                        // creación del cliente de relación si estamos en el CreacionEnBloque
                        if (CreacionEnBloque)
                        {
                            // In bulk mode the expediente just entered is opened for editing, so
                            // the user can set its client relation before the copies are made.
                            var frmEditarExpediente_ = frmEditarExpediente.CrearFormularioEditarExpediente(contexto,
                                inumexp_nuevo, iyear_nuevo, esNuevo: true, 
                                icodopor: icodopor, crearTareas: crearTareas);
                            // If no editor is returned, the constructor goes on without a related
                            // client.
                            if (frmEditarExpediente_ != null)
                            {
                                frmEditarExpediente_.CreacionEnBloque = true;
                                // el cliente no era imprescindible, si el usuario le da a la X, no pasa nada, lo que ya no se creará el expediente
                                // Si ha hecho las acciones anteriores, lo lógico es que cree el expediente.
                                if (frmEditarExpediente_.ShowDialog() != DialogResult.OK)
                                {
                                    // Returning before InicializarDiccionarioDatosADuplicar leaves
                                    // datosADuplicar null; callers read Cancelado to know nothing
                                    // more should happen.
                                    Cancelado = true;
                                    return;
                                }

                                // Read by callers through icodclirelacionado once the form is
                                // built.
                                this._icodclirelacionado = frmEditarExpediente_.icodclirelacionado;
                            }
                        }
                    }
                    else
                    {
                        // El estado del formulario garantiza que no se realizan acciones pendientes
                        Cancelado = true;
                        // Same early exit: Cancelado is true and datosADuplicar is not built.
                        return;
                    }
                }

                #endregion
            }
            else if (this.opcionDuplicar == frmElegirOpcion.Opcion.Indeterminada)
            {
                // After the chooser, Indeterminada means the user closed it without choosing, so
                // the form is marked cancelled.
                Cancelado = true;
                return;
            }
            else if (this.opcionDuplicar == frmElegirOpcion.Opcion.Todas)
            {
                #region Rellenar los datos de todos los expedientes de la carpeta
                // Unlike the single path, no preselected client is passed, since many expedientes
                // will be created.
                using (Comun.Expedientes.Formularios.frmAltaExpediente frmAltaExp =
                                new Comun.Expedientes.Formularios.frmAltaExpediente(contexto, configuracion, CreacionEnBloque))
                {                    
                    // The number is not editable because DuplicarExpedientes creates each new
                    // expediente without assigning one.
                    frmAltaExp.setExpedienteEnabled(false);
                    // The type is locked because each copy takes the type of its own source
                    // (Item3).
                    frmAltaExp.setItipoExpEnabled(false);
                    // Only the year and opening date are kept from this dialog.
                    if (frmAltaExp.ShowDialog() == DialogResult.OK)
                    {
                        // El número y tipo de expediente no es aplicable
                        this.iyear_nuevo = frmAltaExp.iyear;
                        // Passed to DuplicarExpedientes as argument [2].
                        this.dfechaalta_nuevo = frmAltaExp.dfechaaltaexp;
                    }
                    else
                    {
                        // El estado del formulario garantiza que no se realizan acciones pendientes
                        Cancelado = true;
                        return;
                    }
                }
                #endregion
            }

            // Reached only when every dialog was accepted.
            Cancelado = false;
            // Must run last, because it needs the configuration and the note labels, and
            // CrearCheckBoxList needs its result on Load.
            InicializarDiccionarioDatosADuplicar();
        }
        #endregion

        /// <summary>
        /// Crear nuevos expedientes que no son duplicados
        /// </summary>
        /// <param name="clientesDestino">Clientes destino</param>
        public void CrearExpedientesEnBloque(List<int> clientesDestino)
        {
            // When the constructor was cancelled, datosADuplicar is null, so this guard also keeps
            // the Select below from running on a null list.
            if (!Cancelado)
            {
                // Saved to the field because DuplicarUnExpediente and the final count in
                // ProcesoDuplicado both read it from there.
                this.clientesDestino = clientesDestino;
                // Takes every handler, visible or hidden, including the null one of the "nt"
                // entry; the worker skips null handlers.
                Seleccion seleccion = new Seleccion(
                    true,
                    null,
                    datosADuplicar.Select(x => x.Delegado).ToList());
                    
                // In bulk mode ProcesoDuplicado does not ask for confirmation, so this starts the
                // run directly.
                ProcesoDuplicado(seleccion);
            }
        }

        /// <summary>
        /// Obtiene la opcion de duplicar, se mira en el estado del RadioButton 
        /// </summary>
        /// <param name="moduloControl">Modulo de Control</param>
        private void ObtenerOpcionDuplicar(ModulosControl moduloControl)
        {
            // Solo se debe aceptar Solo_Seleccionada o Todas
            using (var oSeleccionUnoOTodos =
                new frmElegirOpcion(frmElegirOpcion.TipoDialogoEnum.Expediente,
                frmElegirOpcion.TipoAccionEnum.Duplicar,
                moduloControl))
            {
                // Shown modally; the result is read from OpcionSeleccionada instead of the
                // DialogResult.
                oSeleccionUnoOTodos.ShowDialog();
                // Can be Indeterminada if the dialog was closed; the constructor then cancels.
                this.opcionDuplicar = oSeleccionUnoOTodos.OpcionSeleccionada;
            }
        }

        /// <summary>
        /// Recarga la configuración
        /// </summary>
        private void ResetConfiguracion() => visibilidad = null;
        /// <summary>
        /// Inicializa el Diccionario de datos a Duplicar
        /// </summary>
        private void InicializarDiccionarioDatosADuplicar()
        {
            // Obtener la lista de etiquetas de notas de los tipos de expediente
            // el control de notas es sobre tipo de expediente, no sobre el expediente
            ObtenerEtiquetasNotas();

            // Sin esto no se refresca la configuracion
            this.ResetConfiguracion();

            // Order matters: the checkboxes are added in this order and ObtenerSeleccionados walks
            // them in the same order, so column-name handlers and row-copy handlers run in this
            // sequence. The listaEtiquetasNotas[0..5] lookups need six labels; with fewer, the
            // List indexer throws ArgumentOutOfRangeException.
            datosADuplicar = new List<MigrarDatos>()
            {
                new MigrarDatos("dpe", "Datos Principales del Expediente", true, migrarDatosPrincipales),
                new MigrarDatos("fdp", "Ficha de Datos Personalizados", obtenerVisibilidadFichaDatosPersonalizados(), this.migrarDatosPersonalizados),
                new MigrarDatos("fdc", "Ficha de Datos Combinados", configuracion.bverfichacampocombinado, this.migrarDatosCombinados),
                new MigrarDatos("od", "Otros Datos", obtenerVisibilidadPestañas(this.visibilidad.verOtrosDatos, Modelo.Configuracion.Visualizacion.IdPestañaExpedientes.Ampliada), this.migrarOtrosDatos),

                // Datos de clientes
                new MigrarDatos("cli", EtiquetasIni.etiquetaPorTipoCliente(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente, true), obtenerVisibilidadPestañas(this.visibilidad.verClientes, Modelo.Configuracion.Visualizacion.IdPestañaExpedientes.CLIEPROP), this.migrarClientes),
                new MigrarDatos("clipot", EtiquetasIni.etiquetaPorTipoCliente(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Potencial, true), obtenerVisibilidadPestañas(this.visibilidad.verPotenciales, Modelo.Configuracion.Visualizacion.IdPestañaExpedientes.CLIPOTEN), this.migrarPotenciales),
                new MigrarDatos("pac", EtiquetasIni.etiquetaPorTipoCliente(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Paciente, true), obtenerVisibilidadPestañas(this.visibilidad.verPacientes, Modelo.Configuracion.Visualizacion.IdPestañaExpedientes.tspacientes), this.migrarPacientes),
                new MigrarDatos("terEdd", EtiquetasIni.etiquetaPorTipoCliente(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.TerceraEdad, true), obtenerVisibilidadPestañas(this.visibilidad.verTerceraEdad, Modelo.Configuracion.Visualizacion.IdPestañaExpedientes.tsterceraedad), this.migrarTercerdaEdad),
                new MigrarDatos("Trbj", EtiquetasIni.etiquetaPorTipoCliente(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador, true), obtenerVisibilidadPestañas(this.visibilidad.verTrabajadores, Modelo.Configuracion.Visualizacion.IdPestañaExpedientes.TRABAJADORES), this.migrarTrabajadores),
                new MigrarDatos("ter", EtiquetasIni.etiquetaPorTipoCliente(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Tercero, true), obtenerVisibilidadPestañas(this.visibilidad.verTerceros, Modelo.Configuracion.Visualizacion.IdPestañaExpedientes.CLIOTROS), this.migrarTerceros),

                new MigrarDatos("alum", EtiquetasIni.etiquetaPorTipoCliente(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno, true), obtenerVisibilidadPestañas(this.visibilidad.verAlumnos, Modelo.Configuracion.Visualizacion.IdPestañaExpedientes.tsALUMNOS), this.migrarAlumnos),
                new MigrarDatos("mas", EtiquetasIni.etiquetaPorTipoCliente(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.MascotaTutor, true), obtenerVisibilidadPestañas(this.visibilidad.verMascotas, Modelo.Configuracion.Visualizacion.IdPestañaExpedientes.tsMASCOTAs), this.migrarMascotaTutor),
                new MigrarDatos("vol", EtiquetasIni.etiquetaPorTipoCliente(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Voluntario, true), obtenerVisibilidadPestañas(this.visibilidad.verVoluntarios, Modelo.Configuracion.Visualizacion.IdPestañaExpedientes.tsVOLUNTARIOS), this.migrarVoluntarios),
                new MigrarDatos("comp", EtiquetasIni.etiquetaPorTipoCliente(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Compañía, true), obtenerVisibilidadPestañas(this.visibilidad.verCompañias, Modelo.Configuracion.Visualizacion.IdPestañaExpedientes.tsCOMPANIAs), this.migrarCompañías),
                new MigrarDatos("prov", EtiquetasIni.etiquetaPorTipoCliente( Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Proveedor, true), obtenerVisibilidadPestañas(this.visibilidad.verProveedores, Modelo.Configuracion.Visualizacion.IdPestañaExpedientes.tsPROVEEDOR), this.migrarProveedores),
                new MigrarDatos("fin", EtiquetasIni.etiquetaPorTipoCliente( Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Financiador, true), obtenerVisibilidadPestañas(this.visibilidad.verFinanciadores, Modelo.Configuracion.Visualizacion.IdPestañaExpedientes.tsFinancieras), this.migrarFinanciadores),
                new MigrarDatos("mut", EtiquetasIni.etiquetaPorTipoCliente( Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Mutua, true), obtenerVisibilidadPestañas(this.visibilidad.verAseguradoras, Modelo.Configuracion.Visualizacion.IdPestañaExpedientes.tsMUTUAS), this.migrarMutuas),

                new MigrarDatos("doc", "Documentación (Sin Documentación de Historial y Facturación)", obtenerVisibilidadPestañas(this.visibilidad.verDocumentacion, Modelo.Configuracion.Visualizacion.IdPestañaExpedientes.tsAdjuntos), this.migrarDocumentacion),

                // Datos de notas
                new MigrarDatos("nt", "Notas", true, null),
                new MigrarDatos("nt1", listaEtiquetasNotas[0], true, migrarNotas),
                new MigrarDatos("nt2", listaEtiquetasNotas[1], obtenerVisibilidadNotas(1), migrarNotas2),
                new MigrarDatos("nt3", listaEtiquetasNotas[2], obtenerVisibilidadNotas(2), migrarNotas3),
                new MigrarDatos("nt4", listaEtiquetasNotas[3], obtenerVisibilidadNotas(3), migrarNotas4),
                new MigrarDatos("nt5", listaEtiquetasNotas[4], obtenerVisibilidadNotas(4), migrarNotas5),
                new MigrarDatos("nt6", listaEtiquetasNotas[5], obtenerVisibilidadNotas(5), migrarNotas6),

                // Datos de la parte izquierda del expediente
                new MigrarDatos("cont", "Contrarios", obtenerVisibilidadPestañas(this.visibilidad.verContrarios, Modelo.Configuracion.Visualizacion.IdPestañaExpedientes.CLIECONT), this.migrarContrarios),
                new MigrarDatos("abop", "Abogados Propios", obtenerVisibilidadPestañas(this.visibilidad.verAboPropio, Modelo.Configuracion.Visualizacion.IdPestañaExpedientes.ABOGPROP), this.migrarAbogadosProp),
                new MigrarDatos("aboc", "Abogados Contrarios", obtenerVisibilidadPestañas(this.visibilidad.verAboContrario, Modelo.Configuracion.Visualizacion.IdPestañaExpedientes.ABOGCONT), this.migrarAbogadosCont),
                new MigrarDatos("procp", "Procuradores Propios", obtenerVisibilidadPestañas(this.visibilidad.verProcuPropio, Modelo.Configuracion.Visualizacion.IdPestañaExpedientes.PROCPRO), this.migrarProcuradoresProp),
                new MigrarDatos("procc", "Procuradores Contrarios", obtenerVisibilidadPestañas(this.visibilidad.verProcuContrario, Modelo.Configuracion.Visualizacion.IdPestañaExpedientes.PROCCONT), this.migrarProcuradoresCont),
                new MigrarDatos("juz", "Juzgados", obtenerVisibilidadPestañas(visibilidad.verJuzgados, Modelo.Configuracion.Visualizacion.IdPestañaExpedientes.JUZGADOS), this.migrarJuzgados),

                new MigrarDatos("fas", "Fases", (configuracion.bverfaseseg ?? 0) == 1, this.migrarFases),
                new MigrarDatos("persoPestanas", "Pestañas Personalizadas", configuracion.bVerModuloPersonalizacion, this.migrarPersoPestanas)

            };
        }
        /// <summary>
        /// Crea los CheckBox dependiendo de la opción de duplicar
        /// </summary>
        private void CrearCheckBoxList()
        {
            // Primer CheckBox "TODOS"

            int posicionLocation = 40;

            // Created first and placed at x=36, so it sits above and to the left of every child
            // checkbox.
            _chkTodos = new CheckBox();
            _chkTodos.Name = PRINCIPAL;
            // Label shown for the select-all box.
            _chkTodos.Text = "Todos";
            // AutoSize lets long labels widen the checkbox instead of clipping them.
            _chkTodos.AutoSize = true;
            // y=40 leaves room under the designer label at y=15.
            _chkTodos.Location = new Point(36, posicionLocation);
            pnlDuplicarExpediente.Controls.Add(_chkTodos);

            // Por defecto "TODOS"
            _chkTodos.Checked = true;

            // Añado el evento al checkTodos
            _chkTodos.CheckedChanged += (sender, args) => { TodoAChecked(sender as CheckBox, args); };
            
            posicionLocation = posicionLocation + 20;

            // Añado el resto de CheckBoxes
            foreach (MigrarDatos datoDuplicar in datosADuplicar)
            {
                // Hidden entries get no checkbox, so they can never be selected through Aceptar.
                if (!datoDuplicar.Mostrar)
                    continue;

                // One checkbox per visible MigrarDatos entry.
                CheckBox checkBox = new CheckBox();
                // The id becomes the Name, which todasLasNotasAChecked uses to find the note boxes
                // with Controls.Find.
                checkBox.Name = datoDuplicar.id;
                // Label of the entry, also used to build the confirmation message.
                checkBox.Text = datoDuplicar.Texto;
                // The handler rides in Tag, and ObtenerSeleccionados casts it back; for "nt" it is
                // null.
                checkBox.Tag = datoDuplicar.Delegado;
                // Lets the label size the checkbox.
                checkBox.AutoSize = true;
                checkBox.Checked = true;

                // Añado el evento a cada checkbox
                checkBox.CheckedChanged += (sender, args) => { CheckBoxHijoChanged(sender as CheckBox, args); };
                // The "nt" box also pushes its state to nt1..nt6, on top of the usual
                // child-to-parent handler.
                if (datoDuplicar.id == IDNOTAS)
                {
                    // Setting each note box in turn also fires their own CheckBoxHijoChanged.
                    checkBox.CheckedChanged += (sender, args) => { todasLasNotasAChecked(); };
                }

                // Note boxes are indented to x=64 under "Notas"; every other entry is at x=50.
                if (listaIdsChecksNotas.Contains(datoDuplicar.id))
                    checkBox.Location = new Point(64, posicionLocation);
                else
                    checkBox.Location = new Point(50, posicionLocation);

                // Moves to the next 20-pixel row.
                posicionLocation = posicionLocation + 20;
                // Adding to the panel fixes the order in which ObtenerSeleccionados will see the
                // control.
                pnlDuplicarExpediente.Controls.Add(checkBox);
            }
            // Se deja un espacio y se añade el checkBox de relacionar expedientes
            posicionLocation = posicionLocation + 10;

            // Crear y añadir el checkbox de Relacionar Expedientes
            _chkRelacionarExp = new CheckBox();
            // Excluded from propagation and selection by this name.
            _chkRelacionarExp.Name = RELACIONAR_EXP;
            // Label of the relate checkbox.
            _chkRelacionarExp.Text = "Relacionar los expedienes entre sí";
            // Lets the label size the checkbox.
            _chkRelacionarExp.AutoSize = true;
            // x=10 puts it left of all other boxes, 10 pixels below the last row.
            _chkRelacionarExp.Location = new Point(10, posicionLocation);
            // Its Checked state is read by both workers to decide whether to call
            // asociarExpedientes.
            pnlDuplicarExpediente.Controls.Add(_chkRelacionarExp);
        }

        /// <summary>
        /// Lazily loaded list of expediente types; entries may be null, and obtenerTipoExp filters
        /// those out.
        /// </summary>
        private List<tipoexp> TiposExpediente
        {
            get
            {
                // Loaded once per form instance, with the third argument set to false.
                if (_TiposExpediente == null)
                    _TiposExpediente = ServicioExpedientes.obtenerTiposExpediente(instancia, numEmpresa, false);

                // Shared by the visibility checks and by ObtenerEtiquetasNotas.
                return _TiposExpediente;
            }
        }

        /// <summary>
        /// Per-tab visibility entries, loaded once and cached; only entries with an empty tipoOpor
        /// are kept.
        /// </summary>
        private List<visualizacion> ListadoVisualizacion
        {
            get
            {
                // Loaded only on first access, and without forcing a database read (forzarBD:
                // false).
                if (_listadoVisualizacion == null)
                {
                    // Obtenemos los datos de visualizacion para el contexto en el que estamos
                    var visualizacion = Modelo.Configuracion.VisualizacionPestañaExpedientes.GetInstance(this.contexto, forzarBD: false);
                    // Sets the module and entity whose custom tabs are taken into account before
                    // the list is requested.
                    visualizacion.persoDatos = new Tuple<ModulosControl, Modelo.Servicios.ServicioPerso.ServicioPerso.PersoEntidades>(
                        ModulosControl.Expedientes, 
                        Modelo.Servicios.ServicioPerso.ServicioPerso.PersoEntidades.Expediente);
                    // Entries with a tipoOpor value are dropped, so only the plain expediente
                    // settings take part in obtenerVisibilidadPestañas.
                    _listadoVisualizacion = visualizacion.ObtenerListadoVisualizacion()
                        .Where(x => String.IsNullOrEmpty(x.tipoOpor))
                        .ToList();
                }

                // Returns the cached list on every later access.
                return _listadoVisualizacion;
            }
            set
            {
                // Replaces the cache directly.
                _listadoVisualizacion = value;
            }
        }

        /// <summary>
        /// Builds a new list on each call with the non-null types from TiposExpediente, so callers
        /// can index or iterate without null checks.
        /// </summary>
        private List<tipoexp> obtenerTipoExp()
        {
            // Fresh list, so the cached TiposExpediente is not modified.
            List<tipoexp> lista = new List<tipoexp>();

            // Se recorren los tipos de expediente, descartando los nulos
            foreach (tipoexp registro in TiposExpediente)
            {
                // Null types are skipped.
                if (registro != null)
                    lista.Add(registro);
            }

            // May be empty when no types exist.
            return lista;
        }
        /// <summary>
        /// Metodo que solo comprueba si la pestaña tiene su primer nivel de visualización desactivado(la de las etiquetas)
        /// y luego mira en su tipoExp para ver si ese campo esta en los tipoExp visibles.
        /// </summary>
        /// <param name="cumplePrimerNivelVisualizacion">Primer nivel de visualización</param>
        /// <param name="campo">Campo del que se calcula la visibilidad</param>
        /// <returns>True, si lo es visible</returns>
        private bool obtenerVisibilidadPestañas(bool cumplePrimerNivelVisualizacion, Modelo.Configuracion.Visualizacion.IdPestañaExpedientes campo)
        {
            // comprobar si está visible por visualizacion o visualizacionTipos
            if (ListadoVisualizacion.Count > 0)
            {
                // Comprobar si está visible por visualizacion
                var visu = ListadoVisualizacion.FirstOrDefault(x => (int)x.idCampo == (int)campo);
                // An entry for this tab settles the answer on its own: the first-level flag AND
                // its visible value. The per-type check below runs only when no entry exists.
                if (visu != null)
                    return cumplePrimerNivelVisualizacion && visu.visible;
            }

            // Comprobar si puede que esté visible por visualizacionTipos, i.e. basta algún tipoexp que no la oculte
            List<tipoexp> listaTipoExp = obtenerTipoExp();
            // True when at least one type either has an empty tbexpedien or does not contain the
            // enum name. Example: for JUZGADOS, types with tbexpedien "JUZGADOS" and "" give true
            // through the second one. With no types at all the result stays false.
            bool cumpleSegundoNivelVisualizacion = false;

            foreach (tipoexp tipoExp in listaTipoExp)
                cumpleSegundoNivelVisualizacion = cumpleSegundoNivelVisualizacion ||
                    (
                        String.IsNullOrEmpty(tipoExp.tbexpedien) ||
                        !tipoExp.tbexpedien.Contains(Enum.GetName(typeof(Modelo.Configuracion.Visualizacion.IdPestañaExpedientes), campo))
                    );

            // Both levels must hold: a tab hidden at the first level is never shown, whatever the
            // types say.
            return cumplePrimerNivelVisualizacion && cumpleSegundoNivelVisualizacion;
        }

        /// <summary>
        /// Obtiene la visibilidad de los campos del fichero BD
        /// </summary>
        /// <param name="nombreFichero">Nombre del fichero Base de Datos</param>
        /// <returns>True, si es visible</returns>
        private bool obtenerVisibilidadFicheroBd(string nombreFichero)
        {
            // Maps a file label to its configuration flag; a null flag counts as off, and an
            // unknown label returns false.
            switch (nombreFichero)
            {
                // A flag equal to 1 means visible; 0 or null means hidden.
                case "Juzgados":
                    return (configuracion.bverficjuzga ?? 0) == 1;
                case "Contrarios":
                    return (configuracion.bverficcont ?? 0) == 1;
                case "Abogados":
                    return (configuracion.bverficabog ?? 0) == 1;
                case "Procuradores":
                    return (configuracion.bverficproc ?? 0) == 1;
                case "Trabajadores":
                    return (configuracion.bvertrabajador ?? 0) == 1;
                case "Potenciales":
                    // Potential clients depend on the EtiquetasIni string setting rather than on
                    // the config record.
                    return EtiquetasIni.clipot == "1";
                case "Alumnos":
                    return (configuracion.bveralumno ?? 0) == 1;
                case "Pacientes":
                    return (configuracion.bverpaciente ?? 0) == 1;
                case "Mutuas":
                    return (configuracion.bvermutua ?? 0) == 1;
                case "Terceros":
                    // Terceros and Proveedores are decided by config methods that take the
                    // operador, so they can differ per user.
                    return configuracion.VerTerceros(operador);
                case "Proveedores":
                    return configuracion.VerProveedores(operador);
                case "Mascotas":
                    return (configuracion.bvermascota ?? 0) == 1;
                case "Compañias":
                    return (configuracion.bvercompania ?? 0) == 1;
                case "Voluntarios":
                    return (configuracion.bvervoluntarios ?? 0) == 1;
                case "Financiadores":
                    // A plain bool flag, with no null handling needed.
                    return configuracion.bVerFinancieras;
                case "Tercera Edad":
                    return (configuracion.bverterceraedad ?? 0) == 1;
                // Any label not listed counts as hidden.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Obtiene la visibilidad de la Ficha de Datos personalizados
        /// </summary>
        /// <returns>True, si es visible</returns>
        private bool obtenerVisibilidadFichaDatosPersonalizados()
        {
            // Starts false, so an empty type list hides the personalised-data entry.
            bool verFichaDatosPersonalizados = false;
            // True as soon as one non-null type has bvertipologiaexpe equal to 1; null types and
            // null flags count as off.
            this.TiposExpediente.ForEach(x => verFichaDatosPersonalizados = verFichaDatosPersonalizados || (x != null && (x.bvertipologiaexpe ?? 0) == 1));
            return verFichaDatosPersonalizados;
        }

        /// <summary>
        /// Obtiene la visibilidad del control de notas Dependiendo del número de pestaña controlada
        /// </summary>
        /// <param name="numeroCampoNotas">Número de campo de notas</param>
        /// <returns>True, si es visible</returns>
        private bool obtenerVisibilidadNotas(int numeroCampoNotas)
        {
            // Index 0 is the first note field and is always visible. For n from 1 to 5 the field
            // name is vernotas{n+1}exp, so 1 gives vernotas2exp. When baplicatodosexp is 1, that
            // config property is read by reflection; a missing property gives false. Otherwise the
            // per-type flags decide below.
            if (numeroCampoNotas == 0)
                return true;
            else
            {
                // Preparar nombre del campo
                string nombreCampo = $"vernotas{numeroCampoNotas + 1}exp";

                // Si la configuracion se aplica a todos los expedientes
                if ((configuracion.baplicatodosexp ?? 0) == 1)
                {
                    // Obtener información de la propiedad
                    PropertyInfo infoPropiedad = typeof(config).GetProperty(nombreCampo);

                    // Retorno si la propiedad no existe
                    if (infoPropiedad == null)
                        return false;

                    // Propiedad existe, obtener su valor
                    int valor = Convert.ToInt16(infoPropiedad.GetValue(configuracion, null));

                    // Retornar true si valor es 1
                    if (valor == 1)
                        return true;
                }
                else
                {
                    // Es campo de expediente, obtener lista de tipoexp
                    List<tipoexp> oTipoExp = obtenerTipoExp();

                    // Comprobar cada propiedad, con salida adelantada
                    foreach(tipoexp item in oTipoExp)
                    {
                        // Returns true at the first type whose matching flag equals 1; if no type
                        // has it, the loop ends and the method returns false.
                        switch (numeroCampoNotas)
                        {
                            // Mirrors the index-0 rule above.
                            case 0:
                                return true;
                            case 1:
                                // Index 1 matches the second note field, vernotas2exp.
                                if ((item.vernotas2exp ?? 0) == 1)
                                    return true;
                                // Falls through to the next type when this one hides the field.
                                break;
                            case 2:
                                // Index 2 matches vernotas3exp.
                                if ((item.vernotas3exp ?? 0) == 1)
                                    return true;
                                // Moves on to the next type.
                                break;
                            case 3:
                                // Index 3 matches vernotas4exp.
                                if ((item.vernotas4exp ?? 0) == 1)
                                    return true;
                                // Moves on to the next type.
                                break;
                            case 4:
                                // Index 4 matches vernotas5exp.
                                if ((item.vernotas5exp ?? 0) == 1)
                                    return true;
                                // Moves on to the next type.
                                break;
                            case 5:
                                // Index 5 matches vernotas6exp.
                                if ((item.vernotas6exp ?? 0) == 1)
                                    return true;
                                // Moves on to the next type.
                                break;
                        }
                    }
                }

                // If sobrepasado, no cumple por tanto false
                return false;
            }
        }

        #region Eventos
        /// <summary>
        /// Builds the checkboxes at Load time, which needs datosADuplicar to be set already by the
        /// constructor.
        /// </summary>
        private void frmDuplicarExpediente_Load(object sender, EventArgs e)
        {
            // Reads datosADuplicar, which is only set when the constructor was not cancelled.
            this.CrearCheckBoxList();
           
            // Mover el formulario al centro
            this.CenterToScreen();
        }

        /// <summary>
        /// Evalúa si desmarcar el check superior o no:
        /// </summary>
        private void CheckBoxHijoChanged(CheckBox chkHijo, EventArgs args)
        {
            if (EvitarEventosEnCascada)
                return;

            // Si se ejecuta un desmarcado de check. Hay que desmarcar el de arriba.
            if (chkHijo.CheckState == CheckState.Unchecked)
            {
                EvitarEventosEnCascada = true;

                _chkTodos.CheckState = CheckState.Unchecked;

                // Lowered again so later user clicks are handled.
                EvitarEventosEnCascada = false;
            }
        }

        /// <summary>
        /// Evalúa si desmarcar o marcar todos los check de abajo:
        /// </summary>
        private void TodoAChecked(CheckBox chkTodos, EventArgs args)
        {
            if (EvitarEventosEnCascada)
                return;

            // Si se ejecuta un cambio de estado de un check. Hay que propagar el valor a los de abajo.

            EvitarEventosEnCascada = true;

            // Walks every panel control, including the designer label, and acts only on
            // checkboxes.
            foreach (var control in pnlDuplicarExpediente.Controls)
            {
                if (control is CheckBox
                    && ((CheckBox)control).Name != PRINCIPAL
                    && !((CheckBox)control).Name.Equals(RELACIONAR_EXP))
                {
                    ((CheckBox)control).Checked = _chkTodos.Checked;
                }
            }

            // Lowered only after all children are updated; every child change in between returned
            // early.
            EvitarEventosEnCascada = false;
        }

        /// <summary>
        /// Runs the selected handlers and then closes the form whether or not the run went ahead.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Obtener los campos seleccionados
            Seleccion seleccion = ObtenerSeleccionados();

            // With nothing ticked there is no handler to run, so the user is told and the form
            // stays open.
            if (!seleccion.algunoSeleccionado)
            {
                // The form stays open so the user can tick an option and try again.
                MessageBoxHelper.ShowInfo("Debe seleccionar al menos una opción.");
                return;
            }

            // Proceder a duplicar los expedientes seleccionados
            ProcesoDuplicado(seleccion);

            // Cerrar el formulario. Si no se ha lanzado, equivale a cancelar.
            Close();
        }

        #endregion

        #region Control del proceso de duplicado

        /// <summary>
        /// Pide confirmación y lanza el proceso de duplicado con barra de progreso
        /// </summary>
        /// <param name="datos">Datos seleccionados a duplicar</param>
        private void ProcesoDuplicado(Seleccion datos)
        {
            // Filled in one of the two branches below, depending on opcionDuplicar.
            string mensajeConfirmacion;
            // Stays empty unless the relate box is ticked.
            string mensajeRelacionar = "";
            // The same Checked value is read again by the workers while they run.
            if (_chkRelacionarExp.Checked)
                mensajeRelacionar = Environment.NewLine + "Los expedientes se van a relacionar entre sí." + Environment.NewLine;

            // Worker run on the ProgressForm; its argument array layout must match what that
            // worker unpacks.
            ProgressForm.DoWorkEventHandler proceso;
            // Boxed array passed through ProgressForm.Argument to the worker's DoWorkEventArgs.
            object argumento;
            if (opcionDuplicar == frmElegirOpcion.Opcion.SoloSeleccionada)
            {
                // Message for a single copy; datos.mensaje lists the chosen entries, one per line.
                mensajeConfirmacion = string.Format("Se va a duplicar un {0} con los siguientes datos:{1}{2}{3}{4}¿Desea continuar?",
                    EtiquetasIni.ExpTitulo2, Environment.NewLine, datos.mensaje, mensajeRelacionar, Environment.NewLine);
                // DuplicarUnExpediente reads slots [0], [1], [3] and [4] of this array.
                proceso = DuplicarUnExpediente;
                // Slot layout: [0] handlers, [1] visible number, [2] year, [3] type (-1 when
                // none), [4] opening date.
                argumento = new object[] { datos.delegadosSeleccionados, numexp_nuevo, iyear_nuevo, numtipoexp_nuevo, dfechaalta_nuevo };
            }
            else
            {
                // Counts the source expedientes for the folder-wide message.
                mensajeConfirmacion = string.Format("Se van a duplicar {0} {1} con los siguientes datos:{2}{3}{4}{5}¿Desea continuar?",
                    expedientesADuplicar.Count(), EtiquetasIni.ExpTitulo2, Environment.NewLine, datos.mensaje, mensajeRelacionar, Environment.NewLine);
                // DuplicarExpedientes reads slots [0] to [2].
                proceso = DuplicarExpedientes;
                // Slot layout: [0] handlers, [1] year, [2] opening date.
                argumento = new object[] { datos.delegadosSeleccionados, iyear_nuevo, dfechaalta_nuevo };
            }

            // Starts as Cancel, so without a question and outside bulk mode nothing runs.
            DialogResult respuesta = DialogResult.Cancel;
            // In bulk mode no question is asked and the run always proceeds.
            if (!CreacionEnBloque)
                respuesta = MessageBoxHelper.ShowQuestion(mensajeConfirmacion);

            // Runs when in bulk mode or when the user answered Yes.
            if (CreacionEnBloque || respuesta == DialogResult.Yes)
            {
                // Progress dialog whose title names the kind of expediente being copied.
                ProgressForm progreso = new ProgressForm(string.Format("Duplicando {0}...", EtiquetasIni.ExpTitulo2, ProgressBarStyle.Blocks));
                // The worker runs through the ProgressForm's DoWork event.
                progreso.DoWork += proceso;
                // Handed to the worker as e.Argument.
                progreso.Argument = argumento;

                // Any result other than OK, such as an exception in a worker, makes the form show
                // its stored error.
                if (progreso.ShowDialog() != DialogResult.OK)
                {
                    // Shown by the ProgressForm itself; no success message follows.
                    progreso.ShowErrorMessage();
                }
                else
                {
                    // Number shown in the final message.
                    int numExpedientes = 1;
                    // The single path counts 1, or the clients in bulk mode.
                    if (opcionDuplicar == frmElegirOpcion.Opcion.SoloSeleccionada)
                    {
                        // The worker removed the first client, so one is added back. Example: 3
                        // clients leave 2 in the list, and 2 + 1 gives 3. With no clients the
                        // worker's placeholder { 0 } is also removed, giving 0 + 1 = 1.
                        if (CreacionEnBloque)
                            numExpedientes = clientesDestino.Count + 1;
                    }
                    else
                        numExpedientes = expedientesADuplicar.Count();

                    // Adds "n" for plural and picks the singular or plural label; the verb depends
                    // on bulk mode.
                    string mensajeFinal = string.Format("Se ha{0} {1} {2} {3}.",
                        numExpedientes > 1 ? "n" : "",
                        CreacionEnBloque ? "creado" : "duplicado",
                        numExpedientes,
                        numExpedientes == 1 ? EtiquetasIni.ExpTitulo2 : EtiquetasIni.ExpTitulo);
                    // Reached only after a successful run.
                    MessageBoxHelper.ShowInfo(mensajeFinal);
                }
            }
        }

        /// <summary>
        /// Duplica todos los expedientes de la lista sobre expedientes nuevos o de destino
        /// </summary>
        private void DuplicarExpedientes(ProgressForm sender, DoWorkEventArgs e)
        {
            // Same layout that ProcesoDuplicado builds for this worker.
            object[] argumentos = (object[])e.Argument;
            // Handlers in checkbox order; an entry can be null (the "nt" header) and is skipped.
            List<DuplicarExpedienteHandler> delegados = (List<DuplicarExpedienteHandler>)argumentos[0];
            // Year given to each newly created expediente.
            int iyear = (int)argumentos[1];
            // Opening date given to each newly created expediente.
            DateTime? dfechaalta = (DateTime?)argumentos[2];

            // Processes the sources in list order; the destination at the same index pairs with
            // each source.
            for (int indice = 0; indice < expedientesADuplicar.Count(); indice++)
            {
                // Rounds to the nearest percent. Example: with 4 sources the steps are 25, 50, 75
                // and 100; with 3 they are 33, 67 and 100.
                int porcentaje = (int)Math.Round((decimal)((indice + 1) * 100) / expedientesADuplicar.Count);
                // Shows the 1-based position and the total.
                sender.SetProgress(porcentaje, string.Format("Duplicando Expediente {0} de {1}...", (indice + 1).ToString(), expedientesADuplicar.Count.ToString()), false);

                // Either a newly created record or the loaded destination.
                expedien expedienteNuevo;
                // Without destinations a new expediente is created for each source.
                if (expedientesDestino == null)
                {
                    // Se crea un expediente nuevo
                    expedienteNuevo = new expedien();
                    // Year from the dialog, shared by every new expediente.
                    expedienteNuevo.iyear = iyear;
                    // Opening date from the dialog.
                    expedienteNuevo.dfechaalta = dfechaalta;
                    // Every new copy starts open, with no closing date.
                    expedienteNuevo.dfechacierre = null;
                    // Every new copy starts in the Abierto state.
                    expedienteNuevo.estado = "Abierto";
                    // -1 in the source key means the source has no type.
                    if (expedientesADuplicar[indice].Item3 == -1)
                        expedienteNuevo.itipoexp = null;
                    else
                        expedienteNuevo.itipoexp = expedientesADuplicar[indice].Item3;

                    // The return value is not stored here; the key below is read from the
                    // expedienteNuevo object after this call.
                    ServicioExpedientes.crearExpediente(instancia, numEmpresa, expedienteNuevo, null);
                }
                else
                {
                    // Se usa el expediente de destino, conservando su tipo
                    expedienteNuevo = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, expedientesDestino[indice].Item1, expedientesDestino[indice].Item2);
                    // Removing itipoexp from the shared column list keeps the reflection copy from
                    // overwriting the destination's own type. The removal lasts for the rest of
                    // this form's life, and Remove simply returns false once the name is gone.
                    columnasDatosPrincipales.Remove("itipoexp");
                    // Reopens the destination in the loaded object; the reflection copy later
                    // saves it through actualizarExpediente.
                    expedienteNuevo.dfechacierre = null;
                    // Also sets the loaded destination to Abierto.
                    expedienteNuevo.estado = "Abierto";
                }

                // A null type becomes -1 to fit the int slot, the same convention as the source
                // keys.
                Tuple<int, int, int> claveNuevoExp = new Tuple<int, int, int>(expedienteNuevo.inumexp, expedienteNuevo.iyear, expedienteNuevo.itipoexp ?? -1);

                // Row-copy handlers write their rows now; column handlers only append names to
                // datosExpedienteADuplicar for the reflection step below.
                foreach (DuplicarExpedienteHandler delegado in delegados)
                {
                    // Skips the null handler of the "nt" entry.
                    if (delegado != null)
                        delegado(expedientesADuplicar[indice], claveNuevoExp);
                }

                // The column list is not cleared between sources, so it keeps growing;
                // List.Contains makes repeated names harmless in the copy.
                if (datosExpedienteADuplicar.Count > 0)
                    migrarDatosExpedien(expedientesADuplicar[indice], expedienteNuevo.inumexp, expedienteNuevo.iyear);

                // Links each source to its new expediente when the relate box is ticked.
                if (_chkRelacionarExp.Checked)
                    ServicioExpedientes.asociarExpedientes(instancia, numEmpresa, expedientesADuplicar[indice].Item1, expedientesADuplicar[indice].Item2, expedienteNuevo.inumexp, expedienteNuevo.iyear);
            }
        }

        /// <summary>
        /// Duplica el expediente seleccionado, creando uno por cada cliente de destino
        /// </summary>
        private void DuplicarUnExpediente(ProgressForm sender, DoWorkEventArgs e)
        {
            // Placeholders: expediente label, current position, total.
            string mensajeProgreso = "Creando {0} {1} de {2}...";
            // Same layout that ProcesoDuplicado builds for this worker.
            object[] argumentos = (object[])e.Argument;
            // Handlers in checkbox order; null entries are skipped.
            List<DuplicarExpedienteHandler> delegados = (List<DuplicarExpedienteHandler>)argumentos[0];
            // Starting visible number; it goes up by one for each expediente created.
            int numexpedien = (int)argumentos[1];
            // Type slot, -1 when frmAltaExpediente had none.
            int? itipoexp = (int?)argumentos[3];
            // Zero, negative or null all become null. For example, the -1 placeholder ends up with
            // no type.
            if (!(itipoexp > 0))
                itipoexp = null;
            // Its .Value.Year gives each new expediente its year.
            DateTime? dfechaalta = (DateTime?)argumentos[4];

            // Sin clientes de destino se crea un único expediente sin cliente
            if (!(clientesDestino?.Count > 0))
                clientesDestino = new List<int>() { 0 };

            // Counted before the first client is removed, so the progress total includes the
            // expediente that already exists.
            int totalExpedientes = clientesDestino.Count;
            // Starts the bar at 0 of the total.
            sender.SetProgress(0, string.Format(mensajeProgreso, EtiquetasIni.ExpTitulo2, 0, totalExpedientes), false);

            // By default the copies come from the expediente made in frmAltaExpediente; bulk mode
            // keeps this key.
            Tuple<int, int, int> claveOrigen = new Tuple<int, int, int>(inumexp_nuevo, iyear_nuevo, numtipoexp_nuevo);
            // Stays 0 unless bulk mode takes the first client for the existing expediente.
            int clientePrincipal = 0;

            // Outside bulk mode the source is looked up by the selected number and year.
            if (!CreacionEnBloque)
            {
                foreach (Tuple<int, int, int> clave in expedientesADuplicar)
                {
                    // Matches on number and year only; when nothing matches, the default key from
                    // above is kept.
                    if (numexp_seleccionado == clave.Item1 && iyear_seleccionado == clave.Item2)
                    {
                        // Takes the full tuple, so the source's own type travels in Item3.
                        claveOrigen = clave;
                        // Stops at the first match.
                        break;
                    }
                }
            }
            else if (clientesDestino.Count > 0)
            {
                // El primer cliente se asigna al expediente ya creado
                clientePrincipal = clientesDestino[0];
                // Removed so the loop does not create another expediente for it.
                clientesDestino.RemoveAt(0);
                // Skips the visible number already used. Example: clients { 7, 8, 9 } and number
                // 100: client 7 goes to the existing expediente, and the loop creates 101 for 8
                // and 102 for 9.
                numexpedien++;
            }

            // One new expediente for each remaining client.
            for (int indice = 0; indice < clientesDestino.Count; indice++)
            {
                // 0 means the new expediente gets no client.
                int clienteDestino = clientesDestino[indice];
                // The percent uses the total from before the removal. Example: with 3 clients in
                // bulk mode the loop shows 33 and 66, and the final call sets 100.
                sender.SetProgress((int)((indice + 1) * 100f / totalExpedientes), string.Format(mensajeProgreso, EtiquetasIni.ExpTitulo2, indice + 1, totalExpedientes), false);

                // Built from scratch; the other fields are filled later by the reflection copy.
                expedien expedienteNuevo = new expedien();
                // Sequential visible number.
                expedienteNuevo.expediente = numexpedien;
                // The year comes from the opening date, not from the iyear slot.
                expedienteNuevo.iyear = dfechaalta.Value.Year;
                // Opening date from the dialog.
                expedienteNuevo.dfechaalta = dfechaalta;
                // New copies start open, with no closing date.
                expedienteNuevo.dfechacierre = null;
                // New copies start in the Abierto state.
                expedienteNuevo.estado = "Abierto";
                // Shared type, or null.
                expedienteNuevo.itipoexp = itipoexp;
                // The returned internal number is stored, so the key below refers to the saved
                // record.
                expedienteNuevo.inumexp = ServicioExpedientes.crearExpediente(instancia, numEmpresa, expedienteNuevo, null);
                // Next visible number for the next client.
                numexpedien++;

                // A null type becomes -1 in the key.
                Tuple<int, int, int> claveNuevoExp = new Tuple<int, int, int>(expedienteNuevo.inumexp, expedienteNuevo.iyear, expedienteNuevo.itipoexp ?? -1);

                // Row copies happen now; column names are collected for the reflection step.
                foreach (DuplicarExpedienteHandler delegado in delegados)
                {
                    // Skips the null handler of the "nt" entry.
                    if (delegado != null)
                        delegado(claveOrigen, claveNuevoExp);
                }

                // Runs even when no column names were collected; in bulk mode PropiedadCopiable
                // widens the set of copied fields anyway.
                migrarDatosExpedien(claveOrigen, expedienteNuevo.inumexp, expedienteNuevo.iyear);

                // Skips the placeholder client 0.
                if (clienteDestino > 0)
                    ServicioExpedientes.anhadirClienteAExpediente(instancia, numEmpresa, expedienteNuevo.inumexp, expedienteNuevo.iyear, clienteDestino);

                // Relates the source to each new copy when the relate box is ticked.
                if (_chkRelacionarExp.Checked)
                    ServicioExpedientes.asociarExpedientes(instancia, numEmpresa, claveOrigen.Item1, claveOrigen.Item2, claveNuevoExp.Item1, claveNuevoExp.Item2);
            }

            // Attached after the loop, to the expediente already created in the constructor.
            if (clientePrincipal > 0)
                ServicioExpedientes.anhadirClienteAExpediente(instancia, numEmpresa, inumexp_nuevo, iyear_nuevo, clientePrincipal);

            // Forces the bar to 100 whatever the last step showed.
            sender.SetProgress(100, "Proceso completado", false);
        }

        /// <summary>
        /// Walks the panel in insertion order, so the handlers come out in datosADuplicar order;
        /// the message lists each entry's text once.
        /// </summary>
        private Seleccion ObtenerSeleccionados()
        {
            // Becomes true when any child checkbox is ticked, even one whose handler is null.
            bool algunoSeleccionado = false;
            // Built line by line for the confirmation dialog.
            string mensaje = "";
            // Kept in the same order as the checkboxes.
            List<DuplicarExpedienteHandler> delegadosSeleccionados = new List<DuplicarExpedienteHandler>();

            // The panel also holds the designer label, which the type check below skips.
            foreach (Control control in pnlDuplicarExpediente.Controls)
            {
                // Skips the label and any other non-checkbox control.
                if (control is CheckBox)
                {
                    // Safe to cast after the type check above.
                    CheckBox checkbox = (CheckBox)control;
                    if (checkbox.Checked && checkbox.Name != PRINCIPAL && !checkbox.Name.Equals(RELACIONAR_EXP))
                    {
                        // Ticking only "Notas" still counts as a selection, even though its
                        // handler is null.
                        algunoSeleccionado = true;
                        // The cast accepts null, so the "nt" entry adds a null element.
                        delegadosSeleccionados.Add((DuplicarExpedienteHandler)checkbox.Tag);
                        // The "Notas" header is left out, and a text already present is not added
                        // again.
                        if (checkbox.Name != IDNOTAS && !mensaje.Contains(checkbox.Text))
                            mensaje += checkbox.Text + "\n";
                    }
                }
            }

            // Bundles the flag, the message and the handlers for btnAceptar_Click.
            return new Seleccion(algunoSeleccionado, mensaje, delegadosSeleccionados);
        }

        /// <summary>
        /// Comprueba si la propiedad es copiable, i.e. tiene setter y no es ni inumexp ni expediente
        /// </summary>
        /// <param name="propiedad">Propiedad a evaluar</param>
        /// <returns>True, si se puede duplicar, i.e. es copiable</returns>
        private bool PropiedadCopiable(PropertyInfo propiedad)
        {
            // A null property gives a null name.
            string nombre = propiedad?.Name;

            // Requires a public setter, so read-only properties are skipped. inumexp and
            // expediente are never copied, so the new expediente keeps its own identity; a null
            // property returns false.
            return propiedad?.GetSetMethod() != null && nombre != "inumexp" && nombre != "expediente";
        }

        /// <summary>
        /// Va iterando sobre los campos del expediente que queremos duplicar y todos los campos del expediente creado
        /// (estado actual) y rellena automáticamente los campos de expediente vacios con el nuevo, dejando los
        /// que ya están rellenos.
        /// </summary>
        /// <param name="clave">Clave del expediente a duplicar</param>
        /// <param name="lista">Lista de strings de columnas que se vana a duplicar</param>
        /// <param name="expedienteNuevo">Expediente creado</param>
        /// <returns>Expediente Duplicado</returns>
        private expedien RecorrerExpedientePorReflexion(Tuple<int, int, int> clave, List<string> lista, expedien expedienteNuevo)
        {
            // Same object as the argument, modified in place and then returned.
            expedien nuevoExpediente = expedienteNuevo;
            // Loads the source by number and year; its type slot is not used.
            expedien expedienteElegido = ServicioExpedientes.buscarExpediente(this.instancia, this.numEmpresa, clave.Item1, clave.Item2);

            // Reflection runs over the source's runtime type.
            Type t = expedienteElegido.GetType();

            // Obtener las propiedades del modelo
            PropertyInfo[] propiedadesDeModelos = t.GetProperties();
            // The condition reads as (CreacionEnBloque && PropiedadCopiable) || listed. In bulk
            // mode every writable property except inumexp and expediente is copied; otherwise only
            // the names in the list are. Only values boxed as string, int, decimal, short or
            // DateTime are written. A nullable with a value boxes as its underlying type, while
            // nulls and other types (bool, long, double) leave the target unchanged.
            foreach (PropertyInfo propiedad in propiedadesDeModelos)
            {
                // Comprobar si la propiedad es de las que interesa importar
                if (CreacionEnBloque && PropiedadCopiable(propiedad) || lista.Contains(propiedad.Name))
                {
                    // Obtengo las variables de ambos expedientes
                    var valorDeExpedienteAntiguo = propiedad.GetValue(expedienteElegido, null);
                    // A null source value matches none of these checks, so the target keeps its
                    // value.
                    if (valorDeExpedienteAntiguo is string)
                    {
                        // Strings are copied as they are.
                        propiedad.SetValue(nuevoExpediente, (string)valorDeExpedienteAntiguo, null);
                    }
                    // Also covers int? properties that hold a value.
                    if (valorDeExpedienteAntiguo is int)
                    {
                        // Writes the int value, or the unwrapped int? value.
                        propiedad.SetValue(nuevoExpediente, (int)valorDeExpedienteAntiguo, null);
                    }
                    // Also covers decimal? properties that hold a value.
                    if (valorDeExpedienteAntiguo is decimal)
                    {
                        // Writes the decimal value.
                        propiedad.SetValue(nuevoExpediente, (decimal)valorDeExpedienteAntiguo, null);
                    }
                    // Also covers short? properties that hold a value.
                    if (valorDeExpedienteAntiguo is short)
                    {
                        // Writes the short value.
                        propiedad.SetValue(nuevoExpediente, (short)valorDeExpedienteAntiguo, null);
                    }
                    // Also covers DateTime? properties that hold a value.
                    if (valorDeExpedienteAntiguo is DateTime)
                    {
                        // Writes the date value.
                        propiedad.SetValue(nuevoExpediente, (DateTime)valorDeExpedienteAntiguo, null);
                    }
                }
            }
            // The same instance the caller passed, now modified.
            return nuevoExpediente;
        }

        /// <summary>
        /// Comprueba si los campos del nuevo expediente estan vacios para volver a rellenarlos comparando y realizando
        /// cambios por reflexion y pasandole los campos que tenemos que pasarle o no en concreto si los hay
        /// </summary>
        /// <param name="clave">Clave del expediente del que vamos a duplicar sus datos</param>
        /// <param name="inumexp">Numero del expediente</param>
        /// <param name="iyear">Año del expediente</param>
        private void migrarDatosExpedien(Tuple<int, int, int> clave, int inumexp, int iyear)
        {
            // Busca el expediente
            expedien expedienteNuevo = ServicioExpedientes.buscarExpediente(this.instancia, this.numEmpresa, inumexp, iyear);
            // Modifica ciertos campos del objeto Expediente
            expedienteNuevo = RecorrerExpedientePorReflexion(clave, datosExpedienteADuplicar, expedienteNuevo);

            // Una vez que hemos hecho todos los campos esperados en funcion al check, guardamos el expediente
            ServicioExpedientes.actualizarExpediente(instancia, numEmpresa, expedienteNuevo);
        }

        /// <summary>
        /// Copia los datos principales del expediente
        /// </summary>
        /// <param name="clave">Clave del expediente que vamos a duplicar</param>
        /// <param name="claveNuevoExp">Clave del nuevo expediente</param>
        private void migrarDatosPrincipales(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // Ignores both keys: it only appends names, and migrarDatosExpedien copies them later.
            // Each run appends the names again, so they repeat across expedientes.
            datosExpedienteADuplicar.AddRange(columnasDatosPrincipales);
        }
        /// <summary>
        /// Migra los datos personalizados, incluyendo el año de inicio del expediente
        /// </summary>
        /// <param name="clave">Clave del expediente que vamos a duplicar</param>
        /// <param name="claveNuevoExp">Clave del nuevo expediente</param>
        private void migrarDatosPersonalizados(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // Appends the custom field columns for the reflection copy.
            datosExpedienteADuplicar.AddRange(columnasDatosPersonalizados);
        }

        /// <summary>
        /// Migra la ficha de datos combinados
        /// </summary>
        /// <param name="clave">Clave del expediente que vamos a duplicar</param>
        /// <param name="claveNuevoExp">Clave del nuevo expediente</param>
        private void migrarDatosCombinados(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // Appends the combined-data columns for the reflection copy.
            datosExpedienteADuplicar.AddRange(columnasDatosCombinados);
        }
        /// <summary>
        /// Migra los datos de otros datos
        /// </summary>
        /// <param name="clave">Clave del expediente que vamos a duplicar</param>
        /// <param name="claveNuevoExp">Clave del nuevo expediente</param>
        private void migrarOtrosDatos(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // Appends the campo21..campo34 and campofecha13..19 columns.
            datosExpedienteADuplicar.AddRange(columnasOtrosDatos);
        }

        /// <summary>
        /// Marca o desmarca todas las notas dependiendo del check de la nota principal
        /// </summary>
        private void todasLasNotasAChecked()
        {
            // Si no hace este cast no coge el check
            CheckBox nt = (CheckBox)pnlDuplicarExpediente.Controls.Find(IDNOTAS.ToString(), false)[0];

            // Suspends the form's layout while the note boxes are toggled together.
            this.SuspendLayout();

            // Only ids from nt1 to nt6 are touched.
            foreach (var idCheck in listaIdsChecksNotas)
            {
                // Finds only direct children of the panel (searchAllChildren is false).
                Control[] idChecksNotas = pnlDuplicarExpediente.Controls.Find(idCheck, false);
                // Notes hidden by visibility have no checkbox and are skipped.
                if (idChecksNotas.Count() < 1) continue;

                // The control with that name is always a checkbox created in CrearCheckBoxList.
                CheckBox checkBox = (CheckBox)idChecksNotas[0];
                checkBox.Checked = nt.Checked;
            }

            // Resumes the layout suspended above.
            this.ResumeLayout();
        }

        #region Logica de Notas
        /// <summary>
        /// Each note handler appends one column name, from "notas" to "notas6"; the text itself is
        /// copied by reflection.
        /// </summary>
        private void migrarNotas(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            datosExpedienteADuplicar.Add("notas");
        }
        /// <summary>
        /// Second note field.
        /// </summary>
        private void migrarNotas2(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // Column copied by the reflection step.
            datosExpedienteADuplicar.Add("notas2");
        }
        /// <summary>
        /// Third note field.
        /// </summary>
        private void migrarNotas3(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // Column copied by the reflection step.
            datosExpedienteADuplicar.Add("notas3");
        }
        /// <summary>
        /// Fourth note field.
        /// </summary>
        private void migrarNotas4(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // Column copied by the reflection step.
            datosExpedienteADuplicar.Add("notas4");
        }
        /// <summary>
        /// Fifth note field.
        /// </summary>
        private void migrarNotas5(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // Column copied by the reflection step.
            datosExpedienteADuplicar.Add("notas5");
        }
        /// <summary>
        /// Sixth note field.
        /// </summary>
        private void migrarNotas6(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // Column copied by the reflection step.
            datosExpedienteADuplicar.Add("notas6");
        }
        #endregion
        #region Logica de copiar todos los tipos de clientes

        /// <summary>
        /// Copies one relation row of the source, found by its line, onto the new expediente, then
        /// calls the service that matches the client type.
        /// </summary>
        private void anhadirExclipro(Tuple<int, int, int> claveExpOriginal, Tuple<int, int, int> clave, int linea, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipoCliente)
        {
            // Loads the source row by number, year and line.
            exclipro exclipro = ServicioExpedientes.buscarExclipro(instancia, numEmpresa, claveExpOriginal.Item1, claveExpOriginal.Item2, linea);
            ((IExclipro)exclipro).inumexp = clave.Item1;
            ((IExclipro)exclipro).iyear = clave.Item2;

            // The service is picked by client type; the record itself is the same kind for all
            // four.
            switch (tipoCliente)
            {
                // Trabajador rows have their own insert call.
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador:
                    // Inserts the record as a worker.
                    ServicioExpedientes.anhadirTrabajadorAExpediente(instancia, numEmpresa, exclipro);
                    break;
                // Potential clients also need the configuration.
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Potencial:
                    // Inserts the record as a potential client.
                    ServicioExpedientes.anhadirClientePotencialAExpediente(instancia, numEmpresa, exclipro, configuracion);
                    break;
                // Tercero rows have their own insert call.
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Tercero:
                    // Inserts the record as a third party.
                    ServicioExpedientes.anhadirTerceroAExpediente(instancia, numEmpresa, exclipro);
                    break;
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente:
                // Cliente and any other type fall back to the plain client insert.
                default:
                    // Inserts the record as a client.
                    ServicioExpedientes.anhadirClienteAExpediente(instancia, numEmpresa, exclipro);
                    break;
            }
        }

        /// <summary>
        /// Two routes: Cliente, Trabajador, Potencial and Tercero copy the full source row, Alumno
        /// copies its own row type, and the remaining types are inserted from the client id and the
        /// six state strings.
        /// </summary>
        private void anhadirClienteAExpedientePorTipo(Tuple<int, int, int> claveExpOriginal, Tuple<int, int, int> clave,
            Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipoCliente, int icodcli, int linea, string estado1, string estado2,
            string estado3, string estado4, string estado5, string estado6)
        {
            switch (tipoCliente)
            {
                // These four types share the exclipro copy.
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente:
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador:
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Potencial:
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Tercero:
                    // Copies the full source row for these types.
                    anhadirExclipro(claveExpOriginal, clave, linea, tipoCliente);
                    break;
                // Alumno has its own row type, read the same way.
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno:
                    // Replaced at once by the record read from the source.
                    expalumnos expalumnos = new expalumnos();
                    // Loads the source alumno row by line.
                    expalumnos = ServicioExpedientes.buscarExpalumnos(instancia, numEmpresa, claveExpOriginal.Item1, claveExpOriginal.Item2, linea);
                    ((IExclipro)expalumnos).inumexp = clave.Item1;
                    ((IExclipro)expalumnos).iyear = clave.Item2;

                    // Inserts the copy under the new key.
                    ServicioExpedientes.anhadirAlumnoAExpediente(instancia, numEmpresa, expalumnos, configuracion);
                    break;
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Compañía:
                    // These calls rebuild the row from the id and the states instead of copying
                    // it.
                    ServicioExpedientes.anhadirCompaniaAExpediente(instancia, numEmpresa, clave.Item1, clave.Item2, icodcli, estado1, estado2, estado3, estado4, estado5, estado6);
                    break;
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Financiador:
                    // Financiador is rebuilt from the id and the six states.
                    ServicioExpedientes.anhadirFinanciadorAExpediente(instancia, numEmpresa, clave.Item1, clave.Item2, icodcli, estado1, estado2, estado3, estado4, estado5, estado6);
                    break;
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.MascotaTutor:
                    // MascotaTutor is rebuilt from the id and the six states.
                    ServicioExpedientes.anhadirMascotaAExpediente(instancia, numEmpresa, clave.Item1, clave.Item2, icodcli, estado1, estado2, estado3, estado4, estado5, estado6);
                    break;
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Mutua:
                    // Mutua is rebuilt from the id and the six states.
                    ServicioExpedientes.anhadirMutuaAExpediente(instancia, numEmpresa, clave.Item1, clave.Item2, icodcli, estado1, estado2, estado3, estado4, estado5, estado6);
                    break;
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Paciente:
                    // Paciente is rebuilt from the id and the six states.
                    ServicioExpedientes.anhadirPacienteAExpediente(instancia, numEmpresa, clave.Item1, clave.Item2, icodcli, estado1, estado2, estado3, estado4, estado5, estado6);
                    break;
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Proveedor:
                    // Proveedor is rebuilt from the id and the six states.
                    ServicioExpedientes.anhadirProveedorAExpediente(instancia, numEmpresa, clave.Item1, clave.Item2, icodcli, estado1, estado2, estado3, estado4, estado5, estado6);
                    break;
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.TerceraEdad:
                    // TerceraEdad is rebuilt from the id and the six states.
                    ServicioExpedientes.anhadirTerceraEdadAExpediente(instancia, numEmpresa, clave.Item1, clave.Item2, icodcli, estado1, estado2, estado3, estado4, estado5, estado6);
                    break;
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Voluntario:
                    // Voluntario is rebuilt from the id and the six states; a type not listed does
                    // nothing.
                    ServicioExpedientes.anhadirVoluntarioAExpediente(instancia, numEmpresa, clave.Item1, clave.Item2, icodcli, estado1, estado2, estado3, estado4, estado5, estado6);
                    break;
            }
        }

        /// <summary>
        /// Reads column "estado" + n, for example 3 gives "estado3", through the nullable-string
        /// helper.
        /// </summary>
        private string obtenerEstadoFromDataRow(DataRow fila, int numEstado)
        {
            // Nullable helper, so a DBNull state can be passed on.
            return FactoriaConexionSqlServer.getNullableString(fila["estado" + numEstado.ToString()]);
        }

        /// <summary>
        /// Copies every relation of one client type from the source expediente to the new one.
        /// </summary>
        private void migrarBaseClientes(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp,
            Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipoCliente)
        {
            // Overwrites the shared tablaRelaciones, so its previous contents are lost.
            tablaRelaciones = ServicioExpedientes.obtenerClientesExpediente(instancia, numEmpresa, clave.Item1, clave.Item2, tipoCliente);

            // With no rows, nothing is inserted.
            if (tablaRelaciones.Rows.Count > 0)
            {
                // Para todos los Clientes relacionados
                foreach (DataRow fila in tablaRelaciones.Rows)
                {
                    // The direct (int) casts need non-null integer icodcli and linea columns.
                    anhadirClienteAExpedientePorTipo(clave, claveNuevoExp, tipoCliente, (int)fila["icodcli"],
                        (int)fila["linea"],
                        obtenerEstadoFromDataRow(fila, 1),
                        obtenerEstadoFromDataRow(fila, 2),
                        obtenerEstadoFromDataRow(fila, 3),
                        obtenerEstadoFromDataRow(fila, 4),
                        obtenerEstadoFromDataRow(fila, 5),
                        obtenerEstadoFromDataRow(fila, 6));
                }
            }
        }

        /// <summary>
        /// Also copies the main client column of the expediente record, on top of the relation
        /// rows.
        /// </summary>
        private void migrarClientes(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // Appended before the rows are copied, for the reflection step that follows.
            datosExpedienteADuplicar.Add("codcliente");
            // Copies the Cliente relation rows.
            migrarBaseClientes(clave, claveNuevoExp, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente);
        }

        /// <summary>
        /// Only relation rows; no expediente column is added.
        /// </summary>
        private void migrarTerceros(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // Copies the Tercero relation rows.
            migrarBaseClientes(clave, claveNuevoExp, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Tercero);
        }

        /// <summary>
        /// Copies the codalumno column and the Alumno relation rows.
        /// </summary>
        private void migrarAlumnos(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // Appended for the reflection step.
            datosExpedienteADuplicar.Add("codalumno");
            // Copies the Alumno relation rows.
            migrarBaseClientes(clave, claveNuevoExp, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno);
        }

        /// <summary>
        /// Only relation rows for Paciente.
        /// </summary>
        private void migrarPacientes(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // Copies the Paciente relation rows.
            migrarBaseClientes(clave, claveNuevoExp, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Paciente);
        }

        /// <summary>
        /// Copies the codclitrabajador column and the Trabajador relation rows.
        /// </summary>
        private void migrarTrabajadores(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // Appended for the reflection step.
            datosExpedienteADuplicar.Add("codclitrabajador");
            // Copies the Trabajador relation rows.
            migrarBaseClientes(clave, claveNuevoExp, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador);
        }

        /// <summary>
        /// Only relation rows for MascotaTutor.
        /// </summary>
        private void migrarMascotaTutor(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // Copies the MascotaTutor relation rows.
            migrarBaseClientes(clave, claveNuevoExp, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.MascotaTutor);
        }

        /// <summary>
        /// Only relation rows for Compañía.
        /// </summary>
        private void migrarCompañías(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // Copies the Compañía relation rows.
            migrarBaseClientes(clave, claveNuevoExp, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Compañía);
        }

        /// <summary>
        /// Only relation rows for Mutua.
        /// </summary>
        private void migrarMutuas(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // Copies the Mutua relation rows.
            migrarBaseClientes(clave, claveNuevoExp, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Mutua);
        }

        /// <summary>
        /// Copies the codproveedor column and the Proveedor relation rows.
        /// </summary>
        private void migrarProveedores(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // Appended for the reflection step.
            datosExpedienteADuplicar.Add("codproveedor");
            // Copies the Proveedor relation rows.
            migrarBaseClientes(clave, claveNuevoExp, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Proveedor);
        }

        /// <summary>
        /// Only relation rows for Financiador.
        /// </summary>
        private void migrarFinanciadores(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // Copies the Financiador relation rows.
            migrarBaseClientes(clave, claveNuevoExp, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Financiador);
        }

        /// <summary>
        /// Copies the codclipoten column and the Potencial relation rows.
        /// </summary>
        private void migrarPotenciales(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // Appended for the reflection step.
            datosExpedienteADuplicar.Add("codclipoten");
            // Copies the Potencial relation rows.
            migrarBaseClientes(clave, claveNuevoExp, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Potencial);
        }

        /// <summary>
        /// Only relation rows for TerceraEdad.
        /// </summary>
        private void migrarTercerdaEdad(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // Copies the TerceraEdad relation rows.
            migrarBaseClientes(clave, claveNuevoExp, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.TerceraEdad);
        }

        /// <summary>
        /// Only relation rows for Voluntario.
        /// </summary>
        private void migrarVoluntarios(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // Copies the Voluntario relation rows.
            migrarBaseClientes(clave, claveNuevoExp, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Voluntario);
        }

        /// <summary>
        /// Re-imports each source attachment file into the new expediente's folder structure,
        /// instead of copying database rows.
        /// </summary>
        private void migrarDocumentacion(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // The table can hold rows of several origins; only the "Adjunto" rows are used.
            tablaRelaciones = ServicioAdjuntos.obtenerAdjuntosExpedientes(instancia, numEmpresa, clave.Item1, clave.Item2);
            // Skips the whole import when the source has no attachments.
            if (tablaRelaciones.Rows.Count > 0)
            {
                // Keeps the keys in the shared field, replacing those of the previous source.
                listaClavesRelacionesAdjuntos = obtenerclavesAdjuntos(tablaRelaciones);

                // One import per attachment key.
                foreach (Tuple<DateTime, int> clavAdjunto in listaClavesRelacionesAdjuntos)
                {
                    // Item2 (the line) and Item1 (the date) identify the attachment row.
                    Expadjun expadjun = ServicioAdjuntos.buscarAdjuntoExpediente(instancia, numEmpresa, clave.Item1,
                        clave.Item2, clavAdjunto.Item2, clavAdjunto.Item1);
                    // Base folder picked by the attachment's path type.
                    string path = Modelo.Configuracion.ObtenerConfiguracion.directorio(instancia, numEmpresa,
                        Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.DocumentoMN, ((propiedadesAdjun)expadjun).tipoRuta);
                    // Adds the stored file name to the base folder.
                    path = Modelo.Conversores.Ficheros.PathCombine(path, expadjun.Imagen, true);
                    // Imports the single file into the same folder id as the source. The progress
                    // callback does nothing.
                    Comun.Auxiliar.AdjuntoHelper.RealizarImportacionFicha(
                        contexto, claveNuevoExp.Item1, claveNuevoExp.Item2, new[] {path}, 
                        (sender, args) => { }, Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Expediente,
                        false, ((IAdjunto)expadjun).idcarpeta, configuracion.bimpdocmuestracarpeta, null, false, null, false, false, null, false, false);

                }
            }
        }

        /// <summary>
        /// Copies each contrario relation in two steps: add by client id, then update so the copy
        /// carries the source row's other fields.
        /// </summary>
        private void migrarContrarios(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // Overwrites the shared table with this source's contrarios.
            tablaRelaciones = ServicioContrarios.obtenerContrariosExpediente(instancia, numEmpresa, clave.Item1, clave.Item2);

            // With no rows only the column name is added.
            if (tablaRelaciones.Rows.Count > 0)
            {
                // One insert and one update per contrario.
                foreach (DataRow fila in tablaRelaciones.Rows)
                {
                    // Obtenemos un exclicon del formato, que nos vale para el proceso
                    exclicon exclicon = exclicon.FromDataRow(fila);

                    // Metemos los del nuevo expediente
                    exclicon.inumexp = claveNuevoExp.Item1;
                    // Key fields now point to the new expediente before the update.
                    exclicon.iyear = claveNuevoExp.Item2;

                    // Creamos el contrario
                    ServicioContrarios.anhadirContrarioAExpediente(instancia, numEmpresa, claveNuevoExp.Item1, claveNuevoExp.Item2, exclicon.icodclicon);
                    // Lo actualizamos, en este expediente el estado tambien debe ser el mismo
                    ServicioContrarios.actualizarExclicon(instancia, numEmpresa, exclicon);

                }
            }

            // The Contains guard keeps this name from repeating across expedientes.
            if (!datosExpedienteADuplicar.Contains("codcontrario"))
                datosExpedienteADuplicar.Add("codcontrario");
        }
        /// <summary>
        /// Copies every own-lawyer row to the new key and marks codpropro for the reflection step.
        /// </summary>
        private void migrarAbogadosProp(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // Overwrites the shared table.
            tablaRelaciones = ServicioAbogados.obtenerAbogadosPropiosExpediente(instancia, numEmpresa, clave.Item1, clave.Item2);

            // With no rows only the column name is added.
            if (tablaRelaciones.Rows.Count > 0)
            {
                // One insert per row.
                foreach (DataRow fila in tablaRelaciones.Rows)
                {
                    // Builds the record from the row, then repoints it.
                    expropro expropro = expropro.FromDataRow(fila);
                    // The new number replaces the source number.
                    expropro.inumexp = claveNuevoExp.Item1;
                    // The new year replaces the source year.
                    expropro.iyear = claveNuevoExp.Item2;

                    // Inserts the repointed record.
                    ServicioAbogados.anhadirAbogadoPropioAExpediente(instancia, numEmpresa, expropro);
                }
            }

            // Added once, guarded by Contains.
            if (!datosExpedienteADuplicar.Contains("codpropro"))
                datosExpedienteADuplicar.Add("codpropro");
        }
        /// <summary>
        /// Copies opposing-lawyer rows in the same way and marks codabocon.
        /// </summary>
        private void migrarAbogadosCont(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // Overwrites the shared table.
            tablaRelaciones = ServicioAbogados.obtenerAbogadosContrariosExpediente(instancia, numEmpresa, clave.Item1, clave.Item2);

            // With no rows only the column name is added.
            if (tablaRelaciones.Rows.Count > 0)
            {
                // One insert per row.
                foreach (DataRow fila in tablaRelaciones.Rows)
                {
                    // Builds the record from the row.
                    exabocon exabocon = exabocon.FromDataRow(fila);
                    // The new number replaces the source number.
                    exabocon.inumexp = claveNuevoExp.Item1;
                    // The new year replaces the source year.
                    exabocon.iyear = claveNuevoExp.Item2;

                    // Inserts the repointed record.
                    ServicioAbogados.anhadirAbogadoContrarioAExpediente(instancia, numEmpresa, exabocon);
                }
            }

            // Added once, guarded by Contains.
            if (!datosExpedienteADuplicar.Contains("codabocon"))
                datosExpedienteADuplicar.Add("codabocon");
        }
        /// <summary>
        /// Copies own-procurador rows to the new key and marks codabopro.
        /// </summary>
        private void migrarProcuradoresProp(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // Overwrites the shared table.
            tablaRelaciones = ServicioProcuradores.obtenerProcuradoresPropiosExpediente(instancia, numEmpresa, clave.Item1, clave.Item2);

            // With no rows only the column name is added.
            if (tablaRelaciones.Rows.Count > 0)
            {
                // One insert per row.
                foreach (DataRow fila in tablaRelaciones.Rows)
                {                    
                    // Replaced at once by the record built from the row.
                    exabopro exabopro = new exabopro();
                    // Builds the record from the row.
                    exabopro = ServicioProcuradores.obtenerExaboproFromDataRow(fila);

                    // Adicionamos los del nuevo expediente
                    exabopro.inumexp = claveNuevoExp.Item1;
                    // The new year replaces the source year.
                    exabopro.iyear = claveNuevoExp.Item2;

                    // The new key is passed both in the arguments and in the record.
                    ServicioProcuradores.anhadirProcuradorPropioAExpediente(instancia, numEmpresa, claveNuevoExp.Item1, claveNuevoExp.Item2, exabopro);
                }
            }

            // Added once, guarded by Contains.
            if (!datosExpedienteADuplicar.Contains("codabopro"))
                datosExpedienteADuplicar.Add("codabopro");
        }
        /// <summary>
        /// Copies opposing-procurador rows and marks codprocon.
        /// </summary>
        private void migrarProcuradoresCont(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // Overwrites the shared table.
            tablaRelaciones = ServicioProcuradores.obtenerProcuradoresContrariosExpediente(instancia, numEmpresa, clave.Item1, clave.Item2);

            // With no rows only the column name is added.
            if (tablaRelaciones.Rows.Count > 0)
            {
                // One insert per row.
                foreach (DataRow fila in tablaRelaciones.Rows)
                {
                    // Replaced at once by the record built from the row.
                    exprocon exprocon = new exprocon();
                    // Builds the record from the row.
                    exprocon = ServicioProcuradores.obtenerExproconFromDataRow(fila);

                    // Adicionamos los del nuevo expediente
                    exprocon.inumexp = claveNuevoExp.Item1;
                    // The new year replaces the source year.
                    exprocon.iyear = claveNuevoExp.Item2;

                    // The new key is passed both in the arguments and in the record.
                    ServicioProcuradores.anhadirProcuradorContrarioAExpediente(instancia, numEmpresa, claveNuevoExp.Item1, claveNuevoExp.Item2, exprocon);
                }
            }

            // Added once, guarded by Contains.
            if (!datosExpedienteADuplicar.Contains("codprocon"))
                datosExpedienteADuplicar.Add("codprocon");
        }
        /// <summary>
        /// Copies every court row; the principal flag is restored through hacerJuzgadoPrincipal and
        /// the new line number, not through the insert.
        /// </summary>
        private void migrarJuzgados(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // Replaced by each row in the loop.
            expjuzga exjuzga = new expjuzga();

            // Overwrites the shared table.
            tablaRelaciones = ServicioJuzgados.obtenerJuzgadosExpediente(instancia, numEmpresa, clave.Item1, clave.Item2);

            // With no rows nothing is copied and no column is added.
            if (tablaRelaciones.Rows.Count > 0)
            {
                // One insert per court row.
                foreach (DataRow fila in tablaRelaciones.Rows)
                {
                    // Builds the record from the row.
                    exjuzga = expjuzga.FromDataRow(fila);

                    // Metemos los del nuevo expediente
                    exjuzga.numexp = claveNuevoExp.Item1;
                    // The new year replaces the source year.
                    exjuzga.iyear = claveNuevoExp.Item2;

                    // Si es principal, ponemos la copia de los demas a no principal
                    bool esPrincipal = exjuzga.principal;
                    // Inserted as not principal first, so the principal is set only through the
                    // dedicated call.
                    exjuzga.principal = false;

                    // Creamos el juzgado
                    int linea = ServicioJuzgados.crearExpjuzga(instancia, numEmpresa, exjuzga);

                    // Ponemos a principal si lo era
                    if (esPrincipal)
                    {
                        // Uses the line returned by crearExpjuzga to mark the copy as principal.
                        ServicioJuzgados.hacerJuzgadoPrincipal(instancia, numEmpresa, exjuzga.numexp, exjuzga.iyear, linea);
                    }

                }
            }
        }

        /// <summary>
        /// Key for comparing phases: phase and type joined by "_". Example: fase 3, tipo "R" gives
        /// "3_R".
        /// </summary>
        private string obtenerClaveFase(segfase fase)
        {
            return string.Format("{0}_{1}", fase.fase, fase.tipo);
        }

        /// <summary>
        /// Copies the source's phases, skipping any whose phase/type key already exists on the new
        /// expediente, so running it on a target that already has phases adds none twice.
        /// </summary>
        private void migrarFases(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            // Keys of the phases the target already has.
            List<string> clavesFasesExistentes = new List<string>();

            // comprobar primero qué fases tiene el expediente creado
            DataTable fasesPreexistentes = ServicioFases.obtenerFasesExpediente(instancia, numEmpresa, claveNuevoExp.Item1, claveNuevoExp.Item2);
            // With none, every source phase is created.
            if (fasesPreexistentes.Rows.Count > 0)
            {
                // Para todas las fases de segfases, quedarse con clave fase/tiporesolucion
                foreach (DataRow filaFasePreexistente in fasesPreexistentes.Rows)
                {
                    // Builds the phase record from the row.
                    segfase segfasePreexistente = ServicioFases.obtenerSegfaseFromDataRow(filaFasePreexistente);
                    // Keeps only its phase/type key.
                    clavesFasesExistentes.Add(obtenerClaveFase(segfasePreexistente));
                }
            }

            // Comprobar qué fases tiene el expediente a clonar
            tablaRelaciones = ServicioFases.obtenerFasesExpediente(instancia, numEmpresa, clave.Item1, clave.Item2);

            if (tablaRelaciones.Rows.Count > 0)
            {
                // Para todas las fases de segfases
                foreach (DataRow fila in tablaRelaciones.Rows)
                {
                    // Read before the key check.
                    segfase segfase = ServicioFases.obtenerSegfaseFromDataRow(fila);

                    // Si no existen fases o no está incluida la fase en concreta entonces crearla
                    if (clavesFasesExistentes.Count == 0 || !clavesFasesExistentes.Contains(obtenerClaveFase(segfase)))
                    {
                        // Repointed to the new expediente before it is created.
                        segfase.inumexp = claveNuevoExp.Item1;
                        // The new year replaces the source year.
                        segfase.iyear = claveNuevoExp.Item2;

                        // Inserts the phase for the new expediente.
                        ServicioFases.crearSegfase(instancia, numEmpresa, segfase);
                    }
                }
            }
        }

        /// <summary>
        /// Copies custom-tab values. The key combines the number and the year as Item1 × 10000 +
        /// Item2; for example, Item1 57 and Item2 12 give 570012.
        /// </summary>
        private void migrarPersoPestanas(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp)
        {
            long claveOrigen = clave.Item1 * 10000 + clave.Item2;
            // Built the same way for the new expediente.
            long claveDestino = claveNuevoExp.Item1 * 10000 + claveNuevoExp.Item2;

            // Obtim tots els valors personalitzats
            List<persoValores> listValors = ServicioPerso.ObtenerPersoValores(instancia, numEmpresa, claveOrigen);

            // Each value is reused with only its key changed.
            foreach (var persoValor in listValors)
            {
                // Repointed to the new expediente's combined key.
                persoValor.codigo = claveDestino;

                // Inserts the value under the new key.
                ServicioPerso.CrearValor(instancia, numEmpresa, persoValor);
            }
        }

        /// <summary>
        /// Keeps only rows whose origen is "Adjunto" and returns their (fechadcto, lineadcto)
        /// pairs.
        /// </summary>
        private List<Tuple<DateTime, int>> obtenerclavesAdjuntos(DataTable tabla)
        {
            // An empty result leads migrarDocumentacion to import nothing.
            List<Tuple<DateTime, int>> clavesAdjuntos = new List<Tuple<DateTime, int>>();

            foreach (DataRow fila in tabla.Rows)
            {
                // The direct cast needs a non-null string in origen.
                if ((string)fila["origen"] == "Adjunto")
                {
                    // The date goes into Item1 and the line into Item2, the order
                    // migrarDocumentacion reads them in.
                    clavesAdjuntos.Add(new Tuple<DateTime, int>((DateTime)fila["fechadcto"], (int)fila["lineadcto"]));
                }
            }

            // Returns the keys in table order.
            return clavesAdjuntos;
        }

        #region Utils para UI

        /// <summary>
        /// Fills listaEtiquetasNotas with the note labels of the first non-null expediente type.
        /// InicializarDiccionarioDatosADuplicar indexes six of them, and an empty type list makes
        /// the [0] lookup throw ArgumentOutOfRangeException.
        /// </summary>
        private void ObtenerEtiquetasNotas()
        {
            // Obtener datos de los controles de notas
            List<NotaMN> listaNotas;

            // The note control depends on the type, so only the first type's labels are used.
            tipoexp primerFormato = obtenerTipoExp()[0];
            // A throwaway record that only carries the type for the notes lookup.
            expedien dummy = new expedien()
            {
                itipoexp = primerFormato.codigo
            };
            // El segundo parametro realmente no afecta a los numeros de la nota en la parte de expedientes
            listaNotas = GestorNotas.obtenerNotasMN(this.contexto, dummy);

            // Añadirlos a la lista de etiquetas que serán consultadas
            foreach (NotaMN nota in listaNotas)
                listaEtiquetasNotas.Add(nota.Etiqueta);
        }

        #endregion

        #endregion

        #endregion

        #region Código generado por el Diseñador de Windows Forms

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Hosts the label and every generated checkbox; the order of its Controls decides handler
        /// order.
        /// </summary>
        private Panel pnlDuplicarExpediente;
        /// <summary>
        /// Designer label with the instruction text.
        /// </summary>
        private Label label1;
        /// <summary>
        /// Cancel button, bound to the form's CancelButton.
        /// </summary>
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        /// <summary>
        /// Accept button, whose Click starts btnAceptar_Click.
        /// </summary>
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases only the designer components container; the generated checkboxes are
            // children of the panel.
            if (disposing && (components != null))
            {
                // Disposes the components container.
                components.Dispose();
            }
            // Base disposal also releases the child controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The panel is AutoSize and anchored on all sides, so it grows as
        /// CrearCheckBoxList adds rows, and the buttons anchored to the bottom move with it.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlDuplicarExpediente = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlDuplicarExpediente.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDuplicarExpediente
            // 
            this.pnlDuplicarExpediente.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDuplicarExpediente.AutoSize = true;
            this.pnlDuplicarExpediente.BackColor = System.Drawing.Color.White;
            this.pnlDuplicarExpediente.Controls.Add(this.label1);
            this.pnlDuplicarExpediente.Location = new System.Drawing.Point(10, 12);
            this.pnlDuplicarExpediente.Name = "pnlDuplicarExpediente";
            this.pnlDuplicarExpediente.Padding = new System.Windows.Forms.Padding(15);
            this.pnlDuplicarExpediente.Size = new System.Drawing.Size(353, 103);
            this.pnlDuplicarExpediente.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(307, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Seleccione los datos de los expedientes que se van a duplicar: ";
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
            this.btnCancelar.Location = new System.Drawing.Point(190, 127);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 9;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(94, 127);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 8;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // frmDuplicarExpediente
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(374, 179);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.pnlDuplicarExpediente);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDuplicarExpediente";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "Seleccionar Campos a Duplicar";
            this.Text = "Duplicar expedientes";
            this.Load += new System.EventHandler(this.frmDuplicarExpediente_Load);
            this.pnlDuplicarExpediente.ResumeLayout(false);
            this.pnlDuplicarExpediente.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Struct con la información de los datos seleccionados a duplicar
        /// </summary>
        private struct Seleccion
        {
            /// <summary>
            /// True when any child checkbox is ticked, including one with a null handler.
            /// </summary>
            public bool algunoSeleccionado;
            /// <summary>
            /// Lines shown in the confirmation question.
            /// </summary>
            public string mensaje;
            /// <summary>
            /// Handlers in run order; may contain null.
            /// </summary>
            public List<DuplicarExpedienteHandler> delegadosSeleccionados;

            /// <summary>
            /// Simple constructor that copies all three values.
            /// </summary>
            public Seleccion(bool algunoSeleccionado, string mensaje, List<DuplicarExpedienteHandler> delegadosSeleccionados)
            {
                // Stores the selection flag.
                this.algunoSeleccionado = algunoSeleccionado;
                // Stores the message text.
                this.mensaje = mensaje;
                // Stores the handler list.
                this.delegadosSeleccionados = delegadosSeleccionados;
            }
        }

        /// <summary>
        /// One duplicable kind of data: id becomes the checkbox Name, Texto the label, Mostrar
        /// decides whether a box is created, and Delegado is the handler, null for the "Notas"
        /// header.
        /// </summary>
        public class MigrarDatos
        {
            /// <summary>
            /// Used as the Name of the checkbox.
            /// </summary>
            public string id { get; set; }
            /// <summary>
            /// Label text, also listed in the confirmation message.
            /// </summary>
            public string Texto { get; set; }
            /// <summary>
            /// When false, no checkbox is created, but CrearExpedientesEnBloque still runs the
            /// handler.
            /// </summary>
            public bool Mostrar { get; set; }
            /// <summary>
            /// Called with the source and new keys; it may copy rows or only append column names.
            /// </summary>
            public DuplicarExpedienteHandler Delegado { get; set; }

            /// <summary>
            /// Simple constructor that copies all four values.
            /// </summary>
            public MigrarDatos(string id, string Texto, bool Mostrar, DuplicarExpedienteHandler Delegado)
            {
                // Stores the id.
                this.id = id;
                // Stores the label text.
                this.Texto = Texto;
                // Stores the visibility flag.
                this.Mostrar = Mostrar;
                // Stores the handler.
                this.Delegado = Delegado;
            }
        }

        // Tipo funcion para lo delegados
        public delegate void DuplicarExpedienteHandler(Tuple<int, int, int> clave, Tuple<int, int, int> claveNuevoExp);
    }
}
