/*
 * Runs the "Control de Adjuntos" window, a searchable list of attachments across clients and case
 * files (expedientes), with a preview pane, filters and mail, signature, Excel and copy actions.
 * The constructor stores the client, case-file and year identifiers, then builds the quick-filter
 * panel, menus, view mode and operator permissions, and finally configures pnlDocumentos. Filter
 * changes reach EjecutarConsulta, which turns the panel's filter lines plus per-operator
 * restrictions into a FiltrosBuscadorDocumentos and hands it to pnlDocumentos. Selecting a row in
 * pnlDocumentos loads that file, or a mail by id, into pnlVistaPrevia. A FileSystemWatcher on the
 * configured capture folder queues files that are still downloading or locked and offers each
 * finished file for import through frmPopUpNuevoDocumento. Most button and menu handlers only
 * forward to pnlDocumentos.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Comun.AppContext;
using Comun.Clientes.Auxiliar;
using Comun.DocManager.Forms;
using Comun.Properties;
using Controles.IxraLix;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using Modelo;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Gestor;
using Modelo.Servicios.ServicioDocumentos;
using DevExpress.XtraBars.Docking2010;
using Modelo.Configuracion;
using Comun.Seguridad;
using Comun.Auxiliar;
using Modelo.DocSign;
using Comun.Auxiliar.Colores;
using Modelo.Correo;
using static Comun.Auxiliar.EnviarDatos;
using Comun.DocManager.Controls;
using Controles;
using ETipoSeleccion = Controles.IxraLix.GarraNix.ETipoSeleccion;
using TipoFiltroRapido = Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido;
using TipoVisor = Modelo.Servicios.ServicioDocumentos.ServicioDocumentos.TipoVisor;
using TipoConfiguracion = Comun.DocManager.Forms.frmConfiguracion.TipoConfiguracion;
using OrigenBuscadorDocManager = Comun.Auxiliar.AbrirFichasNet.OrigenBuscadorDocManager;

namespace Comun.DocManager
{
    using static Modelo.Factorias.Servicios;
    public partial class frmBuscadorDocumentos : MNMultipleForm
    {
        public const int MODULO_DOCUMENTOS = 1001;

        /// <summary>
        /// Clave para guardar el tipo de vista seleccionado
        /// </summary>
        private const string CLAVE_TIPOVISTA = "TipoVista";
        /// <summary>
        /// Current grid mode, Simple or Checks; CargarTipoVista pushes it to pnlDocumentos and
        /// CambiarTipoVista persists it to the registry.
        /// </summary>
        private ETipoSeleccion tipoVista;
        /// <summary>
        /// Client code linked to a non-supervisor operator through their permissions; stays 0 when
        /// no permissions are found, and ConstruirFiltro only restricts by it when it is above 0.
        /// </summary>
        private int icodcliOperador;
        /// <summary>
        /// Sub-user codes a non-supervisor may see; filled by AplicarPermisos and left null for
        /// supervisors, which is fine because ConstruirFiltro reads it only for non-supervisors.
        /// </summary>
        private List<int> usuarios;

        /// <summary>
        /// Identifiers given to the constructor; factory calls without a context pass -1, and the
        /// lazy Expediente and Cliente properties stay null for negative values.
        /// </summary>
        private int _inumexp;
        private int _iyear;
        private int _icodcli;
        private frmPrincipal formulario;
        /// <summary>
        /// Splitter distances remembered for the double-click toggle; both start at 0, so the first
        /// double-click moves the splitter to 0 and stores the old distance.
        /// </summary>
        private int anchoSplitPrincipal = 0;
        private int anchoSplitDocumentos = 0;
        /// <summary>
        /// Guards the first registry load of the quick filter so it is read only once for this
        /// form.
        /// </summary>
        private bool filtroInicializado = false;
        /// <summary>
        /// These four values are copied from AppContext when the form is constructed, so later
        /// changes to the global context do not reach an open window.
        /// </summary>
        private string _instancia = AppContext.AppContext.instancia;
        private int _numEmpresa = AppContext.AppContext.numEmpresa;
        private Operador _operador = AppContext.AppContext.operador;
        private config _configuracion = AppContext.AppContext.configuracion;

        /// <summary>
        /// Full paths seen by the watcher while a file was still locked or had a download
        /// extension; WatcherChanged imports and removes them once they are free.
        /// </summary>
        private List<string> _waitingForClose = new List<string>();
        /// <summary>
        /// Extensions matched against Path.GetExtension with List.Contains, which compares
        /// case-sensitively, so ".TMP" does not match ".tmp".
        /// </summary>
        private readonly List<string> _listExtensionDownloadFiles = new List<string>() { ".tmp", ".crdownload", ".partial" };

        /// <summary>
        /// True only when a year above 0 was given; it decides whether loading, folder lookup and
        /// imports work by case file or by client.
        /// </summary>
        private bool esExpediente = false;
        /// <summary>
        /// One configuration dialog is kept for the whole life of the form, so its visor, capture
        /// path and visibility settings are read from it after each ShowDialog.
        /// </summary>
        private frmConfiguracion frmConfiguracion = new frmConfiguracion();

        public bool esDocSign = false;

        #region Eventos

        /// <summary>
        /// Raised when a PDF is selected so a listener can check the PDF viewer; nothing is raised
        /// if no handler is attached.
        /// </summary>
        public event ComprobarAdobeHandler ComprobarAdobe;
        public delegate void ComprobarAdobeHandler(object sender);
        /// <summary>
        /// Signature of the pnlDocumentos.recalcularIndicador event; the designer wires it to
        /// recalcular so the row count label follows the grid.
        /// </summary>
        public delegate void recalcularIndicador(int numeroFilas);
        #endregion

        private expedien _Expediente = null;
        /// <summary>
        /// Loads the case file on first read and caches it; with _inumexp or _iyear negative it
        /// returns null, and a null result is looked up again on the next read.
        /// </summary>
        private expedien Expediente
        {
            get
            {
                if (_Expediente == null && _inumexp >= 0 && _iyear >= 0)
                    _Expediente = ServicioExpedientes.buscarExpediente(_instancia, _numEmpresa, _inumexp, _iyear, true);
                return _Expediente;
            }
            set
            {
                _Expediente = value;
            }
        }

        private clientes _Cliente = null;
        /// <summary>
        /// Same lazy pattern as Expediente, keyed only by _icodcli; a negative code yields null
        /// without querying.
        /// </summary>
        private clientes Cliente
        {
            get
            {
                if (_Cliente == null && _icodcli >= 0)
                    _Cliente = ServicioClientes.buscarCliente(_instancia, _numEmpresa, _icodcli, true);
                return _Cliente;
            }
            set
            {
                _Cliente = value;
            }
        }

        /// <summary>
        /// Evaluated on every read against the configuration snapshot; it decides whether the
        /// Lexnet origin is offered in the Origen filter.
        /// </summary>
        private bool puedeEnviarLexnet => ObtenerConfiguracion.esVersionConLexnet(_configuracion);

        /// <summary>
        /// Reset to false by Configurar when the default visor is switched to Adobe, so Adobe is
        /// checked again afterwards.
        /// </summary>
        private bool adobeComprobado = false;

        /// <summary>
        /// The order of the steps matters: esDocSign must be set before InicializarPanelFiltros,
        /// which picks a different filter set for signature mode, and the filter panel must exist
        /// before pnlDocumentos initialises its grid.
        /// </summary>
        public frmBuscadorDocumentos(int icodcli, int inumexp, int iyear, OrigenBuscadorDocManager origen, IActuacion actuacionOrigen = null, bool copiarADocMN = false,bool esDocSign = false)
        {
            InitializeComponent();

            // A year of 0 or -1 means client mode, even if inumexp is positive.
            esExpediente = iyear > 0;
            _icodcli = icodcli;
            _inumexp = inumexp;
            _iyear = iyear;
            this.esDocSign = esDocSign;
            // In signature mode the signature documents are synchronised before any filter or grid
            // is built, so the grid starts from the synchronised state.
            if (esDocSign)
                AuxDocSign.sincronizarDocumentos(_instancia, _numEmpresa);

            InicializarPanelFiltros();
            ConfigurarMenus();
            // Reads the view mode from the registry under the ClaveRegistro set by
            // InitializeComponent, because frmBuscadorDocumentos_Load only replaces ClaveRegistro
            // later.
            CargarTipoVista(true);
            AplicarPermisos();
            OpcionesVisualizacion(icodcli, inumexp, iyear, actuacionOrigen);

            // pnlDocumentos is told its mode and origin before ConfigurarVistaDocumentos and
            // inicializarGridBuscador run, so both see those values.
            pnlDocumentos.esDocSign = esDocSign;
            pnlDocumentos.OrigenVentana = origen;
            pnlDocumentos.ConfigurarVistaDocumentos(false);
            pnlDocumentos.inicializarGridBuscador(icodcli, inumexp, iyear);

            // The target action and copy flag are set after the grid is initialised; they are only
            // read by later user actions such as copying.
            pnlDocumentos.ActuacionDestino = actuacionOrigen;
            pnlDocumentos.CopiarADocMN = copiarADocMN;
        }

        public static frmBuscadorDocumentos CrearFormulario(int numEmpresa)
        {
            // Opens the searcher with no client, case file or year (-1 each), which
            // OpcionesVisualizacion treats as the unfiltered mode with all buttons.
            return CrearFormBuscador(numEmpresa, -1, -1, -1, OrigenBuscadorDocManager.Ninguno);
        }

        /// <summary>
        /// Devuelve null si la ventana ya esta abierta o la instancia creada si no esta abierta
        /// </summary>
        public static frmBuscadorDocumentos CrearFormulario(int numEmpresa, int icodcli, int inumexp, int iyear, OrigenBuscadorDocManager origen = OrigenBuscadorDocManager.Ninguno, IActuacion actuacionOrigen = null, bool copiarADocMN = false, bool esDocSign = false)
        {
            return CrearFormBuscador(numEmpresa, icodcli, inumexp, iyear, origen, actuacionOrigen, copiarADocMN, esDocSign);
        }

        /// <summary>
        /// numEmpresa is used only to build the window id; the form itself takes the company from
        /// AppContext.
        /// </summary>
        private static frmBuscadorDocumentos CrearFormBuscador(int numEmpresa, int icodcli, int inumexp, int iyear, OrigenBuscadorDocManager origen, IActuacion actuacionOrigen = null, bool copiarADocMN = false, bool esDocSign = false)
        {
            var windowId = GetWindowId(numEmpresa, TipoVentana.ControlDocumentos);
            // Only one window of this kind per company id: when ComprobarVentanaAbierta reports it
            // open, callers get null and must handle that instead of showing a form.
            if (GestionVentanas.ComprobarVentanaAbierta(windowId, true))
                return null;

            var frm = new frmBuscadorDocumentos(icodcli, inumexp, iyear, origen, actuacionOrigen, copiarADocMN, esDocSign);
            // Marks the new form as a single-instance window and stores the id that
            // ComprobarVentanaAbierta looks for.
            frm.esVentanaUnica = true;
            frm.MN_WINDOW_ID = windowId;
            return frm;
        }

        /// <summary>
        /// Builds the footer text with a plural only when the count is not 1: 0 gives "0 Adjuntos",
        /// 1 gives "1 Adjunto", 3 gives "3 Adjuntos".
        /// </summary>
        public void recalcular(int numero)
        {
            lblIndicador1.Text = $"{numero} Adjunto{(numero != 1 ? "s" : "")}";
        }
        #region Inicializacion

        /// <summary>
        /// Permite configurar los filtros que queremos que aparezcan en el buscadorDocumentos, asi como sus respectivos campos.
        /// </summary>
        private void InicializarPanelFiltros()
        {
            pnlFiltroRapido.NumEmpresa = _numEmpresa;
            var FiltrosBuscar = new List<Comun.Auxiliar.FiltroDataTable>();
            var FiltrosFecha = new List<Comun.Auxiliar.FiltroDataTable>();

            bool mostrarCorreo = true;
            bool mostrarAdjuntosCorreo = true;

            if (_operador != null)
            {
                var lista = ServicioComun.buscarConfigDocumentacionOperador(_instancia, _operador.CodOpe);
                configDocumentacion mostrarCorreoConfig = lista.Find(x => x.parametro == "MostrarCorreo");
                configDocumentacion mostrarAdjuntosC = lista.Find(x => x.parametro == "MostrarAdjuntosCorreo");
                if (mostrarCorreoConfig != null)
                    mostrarCorreo = mostrarCorreoConfig.valor == "1";
                if (mostrarAdjuntosC != null)
                    mostrarAdjuntosCorreo = mostrarAdjuntosC.valor == "1";
            }

            // Signature mode offers only attachment and sheet fields, two date fields and a
            // three-way signature-state combo; the empty expression of "Todas" applies no state
            // condition.
            if (esDocSign)
            {
                pnlFiltroRapido.TamañoCombos = pnlFiltro.ETamañoCombos.AjustarAItems;
                FiltrosBuscar.Add(new FiltroDataTable("Nombre Adjunto", "nombreReal"));
                FiltrosBuscar.Add(new FiltroDataTable("Título Adjunto", "titulo"));
                FiltrosBuscar.Add(new FiltroDataTable("Tipo Adjunto", "TIPO_ADJUNTO"));
                FiltrosBuscar.Add(new FiltroDataTable("Nombre Ficha", "NOMBRE_FICHA"));
                FiltrosFecha.Add(new FiltroDataTable("Fecha", "fechaHora"));
                FiltrosFecha.Add(new FiltroDataTable("Fecha Firma", "fechaFirma"));

                pnlFiltroRapido.FiltrosConsultaEtiqueta = "Estado Firma";
                pnlFiltroRapido.FiltrosConsulta = new List<FiltroConsulta>()
                {
                    new FiltroConsulta("Todas", "", new string[] {}),
                    new FiltroConsulta("Enviado", "ESTADO_FIRMA = 'Enviado'", new string[] { "ESTADO_FIRMA" }),
                    new FiltroConsulta("Aceptado/Firmado", "ESTADO_FIRMA = 'Aceptado/Firmado'", new string[] { "ESTADO_FIRMA" }),
                };
            }
            else
            {
                FiltrosBuscar.Add(new FiltroDataTable("Nombre Documento", "nombreReal"));
                FiltrosBuscar.Add(new FiltroDataTable("Título Documento", "titulo"));
                FiltrosBuscar.Add(new FiltroDataTable("Cuerpo Documento", "Cuerpo", TipoFiltroRapido.CuadroTexto));
                FiltrosBuscar.Add(Auxiliar.ObtenerFiltroDataTablePorTipoArchivo("adjuntos.nombrecarta", false, false, "Formato Archivo", null));
                FiltrosBuscar.Add(new FiltroDataTable("Actuación", "sactuacion"));
                FiltrosBuscar.Add(new FiltroDataTable("Usuario Actuación", "usuACT"));

                // Case-file fields appear only when case files are enabled in the configuration; a
                // null configuration also hides them, since null == true is false.
                if (_configuracion?.VerExpedientes == true)
                {
                    FiltrosBuscar.Add(new FiltroDataTable("Nº Expediente", "expediente"));
                    FiltrosBuscar.Add(new FiltroDataTable("Año Expediente", "iyear"));
                    FiltrosBuscar.Add(new FiltroDataTable("Descripción Expediente", "descripcion"));
                    FiltrosBuscar.Add(new FiltroDataTable("Tipo Expediente", "tipoexp"));

                    var tiposAsunto = ServicioExpedientes.obtenerTiposAsunto(_instancia, _numEmpresa);
                    var tiposAsuntoDict = new Dictionary<object, string>();
                    // Each row's "codigo" is parsed as int; a non-numeric code throws here, and a
                    // repeated code throws from Dictionary.Add.
                    foreach (DataRow r in tiposAsunto.Rows) tiposAsuntoDict.Add(int.Parse(r["codigo"].ToString()), r["tipoAsunto"].ToString());

                    FiltrosBuscar.Add(new FiltroDataTable("Tipo Asunto", "itipoasunto", tiposAsuntoDict, TipoFiltroRapido.Combobox));

                    FiltrosBuscar.Add(new FiltroDataTable("Usuario Expediente", "usuExp"));
                }

                if (_configuracion?.bverficjuzga == 1)
                {
                    FiltrosBuscar.Add(new FiltroDataTable("Juzgado", "juzgado"));
                    FiltrosBuscar.Add(new FiltroDataTable("Nº Autos", "numasunto"));
                    FiltrosBuscar.Add(new FiltroDataTable("NIG", "nig"));
                }

                FiltrosBuscar.Add(new FiltroDataTable("Nombre", "snombrecli"));
                if (_configuracion?.bverficcont == 1)
                    FiltrosBuscar.Add(new FiltroDataTable("Contrario", "snombreclicon"));
                if (_configuracion?.bverficabog == 1)
                    FiltrosBuscar.Add(new FiltroDataTable("Abogado Propio", "snombreabo"));

                if (_configuracion?.VerExpedientes == true)
                {
                    FiltrosBuscar.Add(new FiltroDataTable("Ref Expediente", "srefcliente"));
                    FiltrosBuscar.Add(new FiltroDataTable("Ref Propia", "srefabogado"));
                }

                FiltrosFecha.Add(new FiltroDataTable("Fecha", "fechadcto"));
                FiltrosFecha.Add(new FiltroDataTable("Fecha Documento", "fechaHora"));
                FiltrosFecha.Add(new FiltroDataTable("Fecha Actuación", "dfechaact"));
            }

            pnlFiltroRapido.FiltrosBuscar = FiltrosBuscar;
            pnlFiltroRapido.FiltrosFecha = FiltrosFecha;
            // Every filter change on the quick panel reruns the search through EjecutarConsulta.
            pnlFiltroRapido.FiltroCambiado += EjecutarConsulta;

            // The registry key is built from the ClaveRegistro in force now, with "\Filtros"
            // appended.
            if (!filtroInicializado)
            {
                pnlFiltroRapido.ClaveRegistro = base.ClaveRegistro + "\\Filtros";
                pnlFiltroRapido.CargarFiltroRegistro(new OpcionesGuardarRegistro());
                filtroInicializado = true;
            }
        }

        /// <summary>
        /// Controla los permisos del operador
        /// </summary>
        private void AplicarPermisos()
        {
            //Comprobar permisos del operador
            if (!_operador.EsSupervisor)
            {
                // Non-supervisors only; supervisors leave icodcliOperador at 0 and usuarios null,
                // so ConstruirFiltro adds no restrictions for them.
                var _permisos = ServicioOperador.obtenerPermisosOperador(_instancia, _operador.CodOpe, _numEmpresa);
                if (_permisos != null)
                    icodcliOperador = _permisos.icodcli;

                int? sub = ServicioOperador.obtenerSubUsuarioOperador(_instancia, _operador.CodOpe, _numEmpresa);
                //Solo puede trabajar con sus subusuarios
                usuarios = ServicioOperador.obtenerUsuariosHistorialOperador(_instancia, _operador.CodOpe, _numEmpresa);
                // A missing list becomes an empty one so later Contains and Count calls have a
                // list to work on.
                if (usuarios == null)
                    usuarios = new List<int>();
                // The operator's own sub-user is added when it is 0 or higher and not already
                // present, so a list [3] with sub-user 7 becomes [3, 7].
                if (sub != null && sub.HasValue && sub.Value >= 0 && !usuarios.Contains(sub.Value))
                    usuarios.Add(sub.Value);
            }
        }

        /// <summary>
        /// Si estamos visualizando unos documentos determinados ocultamos o mostramos los botones que sean relavantes
        /// </summary>
        /// <param name="icodcli">-1 si no se filtra por cliente</param>
        /// <param name="inumexp">-1 si no se filtra por numexp</param>
        /// <param name="iyear">-1 si no se filtra por iyear</param>
        /// <param name="actuacion">-1 si no se filtra por actuacion</param>
        private void OpcionesVisualizacion(int icodcli, int inumexp, int iyear, IActuacion actuacion)
        {
            // The unfiltered mode needs all three: no client, no full case file and no action.
            // Values of 0 count as absent too, so icodcli -1, inumexp 5, iyear 0 with no action
            // still takes this branch.
            if (icodcli <= 0 && (inumexp <= 0 || iyear <= 0) && actuacion == null)
            {
                // The signature button needs both visor flags and is hidden in signature mode; the
                // mailing menu needs the operator flag and the edition check.
                btnFirmar.Visible = _configuracion.bvervisordocumental && _configuracion.bVerDalsaZa && !esDocSign;
                mnuConfiguracionDocSign.Visible = esDocSign;
                mnuCampañaMailing.Visible = _operador.bVerEmailer && ObtenerConfiguracion.esVersionConEmailer();
            }
            else
            {
                // With a context, only copy, delete and options stay visible in the bottom button
                // row.
                foreach (Control control in flowLayoutPanel1.Controls)
                {
                    control.Visible = control == btnCopiar || control == btnBaja || control == btnOpciones;
                }
            }
        }

        /// <summary>
        /// Signs with whichever visor type the configuration dialog currently holds.
        /// </summary>
        private void firmar()
        {
            pnlDocumentos.Firmar(frmConfiguracion.tipoVisor);
        }
        private void salir()
        {
            this.Close();
        }
        #endregion
        #region Métodos privados
        /// <summary>
        /// Stores the new mode, refreshes buttons and grid without rereading the registry, then
        /// saves the mode as an integer.
        /// </summary>
        private void CambiarTipoVista(ETipoSeleccion nuevoTipoVista)
        {
            tipoVista = nuevoTipoVista;
            CargarTipoVista(false);
            //Guardar en registro
            Registro.modificarClave(base.ClaveRegistro, CLAVE_TIPOVISTA, (int)tipoVista);
        }

        /// <summary>
        /// Si el operador tiene permiso en el nivel indicado elimina el menú indicado
        /// </summary>
        /// <param name="menu"></param>
        /// <param name="nivel"></param>
        private void DesbloquearNivel(ToolStripMenuItem menu, short nivel)
        {
            // When the operator holds the level, the unlock menu item is hidden and the grid row
            // filter is cleared with null, so rows of that level show.
            if (AuxNivelesPrivacidad.TengoPermisoNivel(_instancia, _numEmpresa, _operador, nivel, "Control de Adjuntos",  true))
            {
                menu.Visible = false;
                pnlDocumentos.ActualizarRowFilterDatos(null);
            }
        }

        /// <summary>
        /// Produces the database conditions, the body-text terms and the body-search flag that
        /// pnlDocumentos.CargarTablaDocsBusqueda runs.
        /// </summary>
        private FiltrosBuscadorDocumentos ConstruirFiltro()
        {
            var filtro = new FiltrosBuscadorDocumentos();
            var filtrosbd = new List<string>();
            var filtrosDoc = new List<string>();
            ////FiltrosBd

            if (!_operador.EsSupervisor && !esDocSign) //Si el operador no es todopoderoso
            {
                //Solo puede trabajar con sus subusuarios
                if (usuarios.Count > 0)
                    filtrosbd.Add($" ENTIDAD.codsubusu in ('{string.Join("','", usuarios.Select(x => x.ToString()).ToArray())}') ");
                //Solo puede ver documentacion de su ficha (opcion: ficha propia)
                if (icodcliOperador > 0)
                {
                    // The three operator branches combine two flags: both set hides all rows of
                    // tipobd 1; only bmostrarfichatrab keeps tipobd 1 rows just for the operator's
                    // own client; only bNoVerFichaPropiaTrab hides the operator's own client;
                    // neither adds nothing.
                    if (_operador.bmostrarfichatrab == 1 && _operador.bNoVerFichaPropiaTrab)
                    {
                        filtrosbd.Add($" ENTIDAD.tipobd <> 1 ");
                    }
                    else if (_operador.bmostrarfichatrab == 1)
                    {
                        filtrosbd.Add($" (ENTIDAD.icodcli = {icodcliOperador} OR ENTIDAD.tipobd <> 1) ");
                    }
                    else if (_operador.bNoVerFichaPropiaTrab)
                    {
                        filtrosbd.Add($" ENTIDAD.icodcli <> {icodcliOperador} ");
                    }
                }
            }

            // Each line from the quick panel is rewritten from grid column names to the aliased
            // columns of the search query before it joins the database conditions; names written
            // with brackets are matched only in bracketed form.
            foreach (var columna in pnlFiltroRapido.ListaFiltros)
            {
                var linea = columna;
                // Asterisks become SQL wildcards anywhere in the line, so "[juzgado] LIKE
                // '*civil*'" ends up as "[JUZ].juzgado LIKE '%civil%'" after the replacements
                // below.
                linea = linea.Replace(@"*", @"%");
                linea = linea.Replace($"{"iyear"}", "[EX].iyear");
                linea = linea.Replace($"{"usuExp"}", "[USU_EXP].nombre");
                linea = linea.Replace($"{"usuACT"}", "[USU_ACT].nombre");
                linea = linea.Replace($"{"sactuacion"}", "[ACT].sactuacion");
                linea = linea.Replace($"[{"dfechaact"}]", "[ACT].dfechaact");
                linea = linea.Replace($"{"descripcion"}", "[EX].descripcion");
                linea = linea.Replace($"[{"tipoexp"}]", "[TIPO_EXP].tipoexp");
                linea = linea.Replace($"[{"itipoasunto"}]", "[EX].itipoasunto");
                linea = linea.Replace($"[{"juzgado"}]", "[JUZ].juzgado");
                linea = linea.Replace($"[{"numasunto"}]", "[EXP_JUZ].numasunto");
                linea = linea.Replace($"[{"nig"}]", "[EXP_JUZ].nig");
                linea = linea.Replace($"[{"snombreclicon"}]", "[CONT].snombreclicon");
                linea = linea.Replace($"[{"snombreabo"}]", "[ABO].snombreabo");
                filtrosbd.Add(linea);
            }

            // In body search the terms come from the panel's document-search text instead of the
            // filter lines.
            if (pnlFiltroRapido.FiltroCuerpoDocumento)
            {//Si hacemos filtro por cuerpo el filtro esta en el panel izquierdo y la lista de filtros esta vacia
                filtrosDoc = pnlFiltroRapido.TextoBusquedaDocumento;
            }
            filtro.FiltrosBd = filtrosbd;
            filtro.FiltrosDocumentos = filtrosDoc;
            filtro.FiltrarCuerpoDocumento = pnlFiltroRapido.FiltroCuerpoDocumento;
            return filtro;
        }

        /// <summary>
        /// Obtiene el tipo de vista configurado
        /// </summary>
        private void CargarTipoVista(bool CargarDeRegistro)
        {
            if (CargarDeRegistro)
            {
                var reg = Registro.leerClave(base.ClaveRegistro, CLAVE_TIPOVISTA);
                // Only the stored text "1" selects Checks; a missing or other value gives Simple,
                // so the integer saved for Checks must be 1 to survive a reopen.
                if (reg == "1")
                    tipoVista = ETipoSeleccion.Checks;
                else
                    tipoVista = ETipoSeleccion.Simple;
            }

            // The button of the active mode gets the green image, the other the plain one.
            btnSeleccionMultiple.Image = tipoVista == ETipoSeleccion.Checks ? Resources.vista_checks_verde : Resources.vista_checks;
            btnSeleccionSimple.Image = tipoVista == ETipoSeleccion.Simple ? Resources.vista_rejilla_verde : Resources.vista_rejilla;

            pnlDocumentos.TipoVista = tipoVista;
        }
        #endregion

        #region Eventos de usuario
        /// <summary>
        /// Only ruta, tipo of selection and idMail are used here; the later optional arguments do
        /// not affect the preview.
        /// </summary>
        private void pnlDocumentos_DocumentoSeleccionado(object sender, string ruta, ObtenerConfiguracion.tipoDirectorio tipo, int idMail, bool mostrarPnlConversionTxt = false, bool añadirDocumentoAlPrincipio = false, Dictionary<string, bool> imagenesConEstado = null)
        {
            // The extension test lowercases first, so "A.PDF" also triggers the Adobe check.
            if (ruta != null && ruta.ToLower().EndsWith(".pdf"))
            {
                if (ComprobarAdobe != null)
                    ComprobarAdobe(sender);
            }
            pnlVistaPrevia.tipoVisorPdf = frmConfiguracion.tipoVisor;
            // An idMail other than -1 loads a mail instead of a file, as the string "Mail:" plus
            // the id, for example "Mail:42".
            if (idMail != -1)
                pnlVistaPrevia.CargarDocumento("Mail:" + idMail.ToString());
            else
                pnlVistaPrevia.CargarDocumento(ruta);
        }

        /// <summary>
        /// Swaps the current and remembered distances: at 822 with 0 stored it moves to 0 and
        /// stores 822, and the next double-click returns to 822.
        /// </summary>
        private void splitPrincipal_DoubleClick(object sender, EventArgs e)
        {
            int anchoActual = splitPrincipal.SplitterDistance;
            splitPrincipal.SplitterDistance = anchoSplitPrincipal;
            anchoSplitPrincipal = anchoActual;
        }
        private void splitDocumentos_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int anchoActual = splitDocumentos.SplitterDistance;
            splitDocumentos.SplitterDistance = anchoSplitDocumentos;
            anchoSplitDocumentos = anchoActual;
        }
        private void frmBuscadorDocumentos_Load(object sender, EventArgs e)
        {
            // Checks the PDF viewer once per load, before anything can be previewed.
            frmConfiguracion.ComprobarAdobe();
            pnlDocumentos.ImprimirAction = Imprimir;
            this.Icon = Resources.Doc_Manager;

            // From here on view mode and other registry settings are read and written under this
            // key rather than the designer one.
            base.ClaveRegistro = @"Documentacion\buscadorDocumentos";

            if (esDocSign)
                Text = "Control de Firma Electrónica";

            // si es instalación con botonera arriba
            if (AppContext.AppContext.BotoneraArriba)
            {
                // crear los botones de arriba derecha
                AuxMNStyle.CrearBotoneraSuperior(this.panel2, flowLayoutPanel1.Controls.Cast<Control>().ToArray(), panel1, false, this, new Panel[] { pnlBotones });
            }
        }

        private void btnConfiguracion_Click(object sender, EventArgs e)
        {
            // Opens the configuration menu just below the gear image.
            mnuOpciones.Show(btnConfiguracion, new Point(0, btnConfiguracion.Height));
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            salir();
        }

        private void btnCorreo_Click(object sender, EventArgs e)
        {
            pnlDocumentos.EnviarCorreo(true);
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            Imprimir();
        }
        /// <summary>
        /// Prints using the documents currently held by the preview pane, which is also the action
        /// pnlDocumentos receives in Load.
        /// </summary>
        private void Imprimir()
        {
            pnlDocumentos.Imprimir(pnlVistaPrevia.documentos);
        }

        private void btnCopiar_Click(object sender, EventArgs e)
        {
            pnlDocumentos.CopiarAFicha();
        }

        /// <summary>
        /// The mailing menu sends a signature mailing in signature mode and an online-signing
        /// mailing otherwise.
        /// </summary>
        private void btnEmailer_Click(object sender, EventArgs e)
        {
            if (esDocSign)
                pnlDocumentos.MailingDocSign();
            else
                pnlDocumentos.MailingFirmaOnline();
        }

        /// <summary>
        /// With no filter chosen and no body search, the grid is cleared instead of running an
        /// unrestricted query.
        /// </summary>
        private void EjecutarConsulta(object sender, FiltroEventArgs e)
        {
            if (string.IsNullOrEmpty(pnlFiltroRapido.FiltroSeleccionado) && !pnlFiltroRapido.FiltroCuerpoDocumento)
                pnlDocumentos.Limpiar();
            else
                pnlDocumentos.CargarTablaDocsBusqueda(ConstruirFiltro());
        }

        /// <summary>
        /// Reruns the search with the current filters; used after deleting so the grid drops
        /// removed rows.
        /// </summary>
        private void recargarGridFavoritos()
        {
            pnlDocumentos.CargarTablaDocsBusqueda(ConstruirFiltro());
        }
        private void btnFicha_Click(object sender, EventArgs e)
        {
            pnlDocumentos.IrAFicha();
        }

        private void btnDocManager_Click(object sender, EventArgs e)
        {
            pnlDocumentos.IrADocManager();
        }

        private void btnModificar_Click(object sender, EventArgs e)
        {
            pnlDocumentos.Modificar();
        }
        private void btnBaja_Click(object sender, EventArgs e)
        {

            // Deletion runs first and the grid reload follows, so the reload reflects the removed
            // documents.
            pnlDocumentos.EliminarDocumentosSeleccionados();
            recargarGridFavoritos();   
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            pnlDocumentos.MostrarFormSeleccionarCampos();
        }

        private void ConfigurarMenus()
        {
            var color = AppContext.AppContext.colorSeleccionado;
            // The font size and colour submenus appear for supervisors, or when the configuration
            // holds a selection colour.
            if (_operador.EsSupervisor || !Cadenas.strVacio(_configuracion.colorSeleccionGrid))
            {
                mnuConfigTamLetra.Visible = mnuConfigColorSelGrid.Visible = true;

                Comun.Auxiliar.Colores.Auxiliar.CargarSubMenusColoresSeleccionGrid(_instancia, mnuConfigColorSelGrid, color, mnuColorSelecionGrid_Click, mnuNuevoColor_Click);
                Comun.Auxiliar.Colores.Auxiliar.MarcarColorMenuItemActivo(mnuConfigColorSelGrid, color);

                Comun.Auxiliar.Colores.Auxiliar.CargarSubMenusTamaniosLetraGrid(mnuConfigTamLetra, mnuConfigurarTamanioLetra_Click);
                Comun.Auxiliar.Colores.Auxiliar.MarcarMenuItemTamanioLetraActivo(mnuConfigTamLetra);
            }
        }

        private void mnuConfigurarTamanioLetra_Click(object sender, EventArgs e)
        {
            int tamaño = 0;
            // The menu item text is the size: "12" sets 12; text that is not a number leaves 0 and
            // nothing changes.
            int.TryParse(((ToolStripMenuItem)sender).Text, out tamaño);
            if (tamaño > 0)
            {
                AppContext.AppContext.TamanhoFuenteGrids = tamaño;
                MessageBoxHelper.ShowInfo("Es posible que algunos cambios no se apliquen hasta que se vuelva a abrir el módulo.");
            }
        }

        private void mnuColorSelecionGrid_Click(object sender, EventArgs e)
        {
            var color = (ColorMenuItem)sender;
            if (_operador != null)
            {
                // The colour is stored on the operator in the Delphi format and saved at once;
                // open grids may only pick it up after reopening.
                _operador.colorSeleccionGrid = color.color.ColorToDelphiColor();
                ServicioOperador.actualizarOperador(_instancia, _operador);

                MessageBoxHelper.ShowInfo("Es posible que algunos cambios no se apliquen hasta que se vuelva a abrir el módulo.");
            }
        }

        /// <summary>
        /// After a new colour is accepted the colour submenu is rebuilt so it lists the new entry.
        /// </summary>
        private void mnuNuevoColor_Click(object sender, EventArgs e)
        {
            frmEditarColor frm = new frmEditarColor(_instancia, Colores.IdTipos.GridSeleccion, true);
            if(frm.ShowDialog() == DialogResult.OK)
            {
                Comun.Auxiliar.Colores.Auxiliar.CargarSubMenusColoresSeleccionGrid(_instancia, mnuConfigColorSelGrid, AppContext.AppContext.colorSeleccionado, mnuColorSelecionGrid_Click, mnuNuevoColor_Click);
            }
        }

        private void Configurar(TipoConfiguracion tipoConfig)
        {
            // The visor is remembered before the dialog so a switch to Adobe can be detected after
            // it closes.
            var visorConfig = frmConfiguracion.tipoVisor;
            frmConfiguracion.TipoConfig = tipoConfig;
            var result = frmConfiguracion.ShowDialog();

            // A changed default visor closes the form; the visor check below still runs after
            // Close is requested.
            if (frmConfiguracion.visorPredetCambiado)
            {
                MessageBoxHelper.ShowInfo("Se ha cambiado el visor predeterminado. Es necesario reiniciar el programa.");
                this.Close();
            }
            else if (result == DialogResult.OK)
            {
                // On OK the caches are cleared first, then the watcher and documents are reloaded
                // with the new settings.
                limpiarCaches();
                ReconfigurarFileWacther();
                CargarDocumentos();
            }

            // si se ha cambiado el visor predeterminado hay que volver a comprobar adobe despues de salir
            if (visorConfig != frmConfiguracion.tipoVisor 
                && frmConfiguracion.tipoVisor == TipoVisor.Adobe)
                adobeComprobado = false;
        }

        /// <summary>
        /// Empties preview documents and stored properties, turns off mail-body filtering, rebuilds
        /// filters when folder import is on, and then forces a garbage collection.
        /// </summary>
        private void limpiarCaches()
        {
            pnlVistaPrevia.documentos.Clear();
            pnlDocumentos.propiedades.Clear();
            pnlDocumentos.FiltrarPorCuerpoCorreo = false;
            if (_configuracion.bimportarcarpetas) inicializarPanelFiltros(true);
            GC.Collect();
        }


        //Obtiene la configuracion del panel de filtros en base a la información capturada por los gestores correspondientes y carga el objeto
        private void inicializarPanelFiltros( bool esRecarga = false)
        {
            // The full set-up (registry key, filter key, operator, change handler and registry
            // load) runs only when not reloading; a reload just refreshes from the database.
            if (!esRecarga)
            {
                //Se usa cuando queremos que el filtro tenga los filtros comunes, tuvieran o no registro, 
                pnlFiltroRapido.FiltroPersonalizable = true;
                pnlFiltroRapido.ClaveFiltro = ClaveFiltrosRapidos.FiltrosBuscadorDocumentos.ToDescription();
                pnlFiltroRapido.Instancia = _instancia;
                pnlFiltroRapido.NumEmpresa = _numEmpresa;
                pnlFiltroRapido.Operador = _operador;
                pnlFiltroRapido.ClaveRegistro = @"DocManager\pnlFiltro";
                pnlFiltroRapido.FiltroCambiado += pnlFiltro_EventoFiltroCambiado;

                pnlFiltroRapido.CargarFiltroRegistro(new OpcionesGuardarRegistro { GuardarFiltroPrincipalPorComboBox = true, GuardarTextoBusqueda = true, GuardarCheckFechas = true });
            }
            
            // The searchable filter list is detached from the panel while its entries are
            // replaced, then assigned back so the panel receives the edited list.
            pnlFiltroRapido.CargarFiltroBD(true);

            var filtros = pnlFiltroRapido.FiltrosBuscar;
            pnlFiltroRapido.FiltrosBuscar = null;
            ConfigurarFiltroTipoArchivo(filtros);
            ConfigurarFiltroOrigen(filtros);
            ConfigurarFiltroCarpetas(filtros);

            pnlFiltroRapido.FiltrosBuscar = filtros;

            pnlFiltroRapido.NombreFiltroColor = "icbDocManager";
            pnlFiltroRapido.CampoFiltroColor = "color";
        }

        /// <summary>
        /// Replaces the first file-type combo on "nombrecarta" with a "Tipo Adjunto" combo that
        /// also depends on "origen"; a null list or no match leaves it unchanged.
        /// </summary>
        private void ConfigurarFiltroTipoArchivo(List<FiltroDataTable> filtros)
        {
            if (filtros == null)
            {
                return;
            }

            int pos = -1;
            for (int i = 0; i < filtros.Count; i++)
            {
                var filtro = filtros[i];
                if (filtro.Campos.Contains("nombrecarta") && filtro.Tipo == TipoFiltroRapido.ComboboxTipoArchivo)
                {
                    pos = i;
                    break;
                }
            }
            if (pos > -1)
            {
                filtros[pos] = Auxiliar.ObtenerFiltroDataTablePorTipoArchivo("nombrecarta", true, false, "Tipo Adjunto", new List<string> { "origen" });
            }
        }

        private void ConfigurarFiltroOrigen(List<FiltroDataTable> filtros)
        {
            if (filtros == null)
            {
                return;
            }

            int pos = -1;
            for (int i = 0; i < filtros.Count; i++)
            {
                var filtro = filtros[i];
                // Matches on both the label and the field, so a renamed "Origen" filter is left as
                // loaded.
                if (filtro.Texto == "Origen" && filtro.Campos.Contains("origen"))
                {
                    pos = i;
                    break;
                }
            }
            if (pos > -1)
                filtros[pos] = ObtenerFiltroDataTableOrigen();
        }

        private void ConfigurarFiltroCarpetas(List<FiltroDataTable> filtros)
        {
            if (filtros == null)
            {
                return;
            }

            int pos = -1;
            for (int i = 0; i < filtros.Count; i++)
            {
                var filtro = filtros[i];
                if (filtro.Campos.Contains("idcarpeta") && filtro.Tipo == TipoFiltroRapido.Texto)
                {
                    pos = i;
                    break;
                }
            }
            // The folder filter is a combo of real folders when folder import is on and is dropped
            // otherwise.
            if (pos > -1)
            {
                if (_configuracion.bimportarcarpetas)
                    filtros[pos] = ObtenerFiltroDataTableCarpetas();
                else
                    filtros.RemoveAt(pos);
            }
        }

        private FiltroDataTable ObtenerFiltroDataTableOrigen()
        {

            var origenes = new Dictionary<object, string>();
            origenes.Add(string.Empty, "Todos");
            origenes.Add("Correo", "Correo");
            origenes.Add("Adjunto", "Adjunto");
            origenes.Add("Documento del Historial", "Documento del Historial");
            origenes.Add("Adjunto del Historial", "Adjunto del Historial");
            origenes.Add("Adjunto de Correo", "Adjunto de Correo");
            // Lexnet and accounts origins are offered only when those modules are enabled.
            if (puedeEnviarLexnet)
                origenes.Add("Adjunto de Lexnet", "Adjunto de Lexnet");
            if (_configuracion?.vermodcuentas == 1) origenes.Add("Adjunto Cuentas", "Adjunto Cuentas");
            origenes.Add("Documento del Historial SELBENOR", "Documento del Historial SELBENOR");
            origenes.Add("Documento SELBENOR", "Documento SELBENOR");

            // Case-file and client windows offer different extra origins; the keys added there
            // must not repeat these, since Dictionary.Add throws on duplicates.
            if (esExpediente)
                ObtenerAdjuntosVisiblesExp(origenes);
            else
                ObtenerAdjuntosVisiblesCli(origenes);
            
            return new FiltroDataTable("Origen", "origen", origenes, TipoFiltroRapido.Combobox, eModoFiltro.Contiene);
        }

        private void ObtenerAdjuntosVisiblesExp(Dictionary<object, string> origenes)
        {
            if (_configuracion?.bverprevias == 1) origenes.Add("Adjunto Previas", "Adjunto Previas");
            if (_configuracion?.bverprevias1 == 1) origenes.Add("Adjunto Previas1", "Adjunto Previas1");
            if (_configuracion?.bverprevias2 == 1) origenes.Add("Adjunto Previas2", "Adjunto Previas2");
            if (_configuracion?.bverprevias3 == 1) origenes.Add("Adjunto Previas3", "Adjunto Previas3");

            // A ver_factu value of "0" stops here, leaving out the invoice and proforma origins.
            if (AppContext.AppContext.EtiquetasIni.ver_factu == "0")
            {
                // Si el parámetro de configuración de ver facturación está en 0 no mostramos estos adjuntos
                return;
            }

            origenes.Add("Adjunto Factura", "Adjunto Factura");
            // With a null configuration this test is true, because null != 0, so Proforma is
            // added.
            if (_configuracion?.bverproforma != 0) origenes.Add("Adjunto Proforma", "Adjunto Proforma");
        }

        private void ObtenerAdjuntosVisiblesCli(Dictionary<object, string> origenes)
        {
            if (_configuracion?.bverprevias == 1) origenes.Add("Adjunto Previas", "Adjunto Previas");
            if (_configuracion?.bverprevias1 == 1) origenes.Add("Adjunto Previas1", "Adjunto Previas1");
            if (_configuracion?.bverprevias2 == 1) origenes.Add("Adjunto Previas2", "Adjunto Previas2");
            if (_configuracion?.bverprevias3 == 1) origenes.Add("Adjunto Previas3", "Adjunto Previas3");
            // The four opportunity origins are all added together when ver_opor is "1".
            if (AppContext.AppContext.EtiquetasIni.ver_opor == "1")
            {
                origenes.Add("Adjunto Oportunidad", "Adjunto Oportunidad");
                origenes.Add("Documento Oportunidad", "Documento Oportunidad");
                origenes.Add("Adjunto Concepto Oportunidad", "Adjunto Concepto Oportunidad");
                origenes.Add("Documento Concepto Oportunidad", "Documento Concepto Oportunidad");
            }
            if (_configuracion?.bobligcli == 1) origenes.Add("Adjunto Obligación", "Adjunto Obligación");
            if (_configuracion?.bverficvencimientos == 1) origenes.Add("Adjunto Vencimiento", "Adjunto Vencimiento");

            if (AppContext.AppContext.EtiquetasIni.ver_factu == "0")
            {
                // Si el parámetro de configuración de ver facturación está en 0 no mostramos estos adjuntos
                return;
            }

            origenes.Add("Adjunto Factura", "Adjunto Factura");
            // In client mode Proforma is added whenever invoicing is shown, with no separate flag.
            origenes.Add("Adjunto Proforma", "Adjunto Proforma");
            if (_configuracion?.bverPresupuesto != 0) origenes.Add("Adjunto Presupuestos", "Adjunto Presupuestos");
            if (_configuracion?.bverAlbaran != 0) origenes.Add("Adjunto Albaranes", "Adjunto Albaranes");
        }

        private FiltroDataTable ObtenerFiltroDataTableCarpetas()
        {
            DataTable carpetas;
            // Client folders use the same lookup with the client code in place of the case number
            // and 0 as year.
            if (this.esExpediente)
                carpetas = servicioCarpetasDoc.buscarTodasCarpetasdocExpediente(_instancia, this._numEmpresa, this._inumexp, this._iyear);
            else
                carpetas = servicioCarpetasDoc.buscarTodasCarpetasdocExpediente(_instancia, this._numEmpresa, this._icodcli, 0);
            var filtrocarpetas = new Dictionary<object, string>();
            filtrocarpetas.Add(string.Empty, "Todas");

            if (carpetas != null)
            {
                Dictionary<int, string> pathsCarpetas = new Dictionary<int, string>();
                foreach (DataRow c in carpetas.Rows)
                {
                    var mostrar = true;
                    var nombre = FactoriaConexionSqlServer.getNullableString(c["nombre"]);
                    
                    var idcarpeta = FactoriaConexionSqlServer.getNullableInt(c["idcarpeta"]);
                    // Only rows without an idmaster are listed; rows that have one are skipped.
                    if (!FactoriaConexionSqlServer.getNullableInt(c["idmaster"]).HasValue)
                    {
                        var padre = FactoriaConexionSqlServer.getNullableInt(c["idpadre"]);
                        if (padre.HasValue)
                        {
                            // A parent is looked up once and its name cached, so "Contratos" with
                            // child "Firmados" shows "Contratos\Firmados"; only one parent level
                            // is added.
                            if (!pathsCarpetas.ContainsKey(padre.Value))
                            {
                                var carpetaPadre = servicioCarpetasDoc.buscarCarpetasdoc(_instancia, _numEmpresa, padre.Value);
                                // A folder whose parent cannot be found is not listed, and because
                                // missing parents are not cached the lookup repeats for each of
                                // their children.
                                mostrar = (carpetaPadre != null);
                                if (mostrar)
                                {
                                    pathsCarpetas.Add(padre.Value, carpetaPadre.nombre);
                                    nombre = carpetaPadre.nombre + @"\" + nombre;
                                }
                            }
                            else
                                nombre = pathsCarpetas[padre.Value] + @"\" + nombre;
                        }
                        if (mostrar)
                            filtrocarpetas.Add(idcarpeta.Value, nombre);
                    }
                }
            }
            return new FiltroDataTable("Carpetas", "idcarpeta", filtrocarpetas, TipoFiltroRapido.Combobox, eModoFiltro.Contiene);
        }

        #endregion
        /// <summary>
        /// Passes the mail-body search state to pnlDocumentos before forwarding the change, so the
        /// grid filters with the current mail terms.
        /// </summary>
        private void pnlFiltro_EventoFiltroCambiado(object sender, FiltroEventArgs e)
        {
            pnlDocumentos.FiltrarPorCuerpoCorreo = pnlFiltroRapido.FiltroCuerpoCorreo;
            pnlDocumentos.TextosFiltroCorreo = pnlFiltroRapido.TextosBusquedaCorreo;
            pnlDocumentos.FiltroCambiado(e);
        }
        #region FileSystemWatcher
        private void ReconfigurarFileWacther()
        {
            try
            {
                // A missing capture folder disables the watcher; an existing one is watched only
                // while automatic capture is on.
                if (!Directory.Exists(frmConfiguracion.CapturarRuta))
                {
                    MessageBoxHelper.ShowInfo("No se encuentra la carpeta configurada para la detección automática de ficheros. Revisa la configuración.");
                    fileWatcher.EnableRaisingEvents = false;
                }
                else
                {
                    fileWatcher.Path = frmConfiguracion.CapturarRuta;
                    // Any exception from the folder check or the watcher set-up is caught and
                    // ignored, leaving the watcher as it was.
                    fileWatcher.EnableRaisingEvents = frmConfiguracion.CapturarAuto;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Carga los documentos
        /// </summary>
        public void CargarDocumentos()
        {
            // The preview is emptied and every visibility and signature option is copied from the
            // dialog before loading, so the load uses the latest settings.
            pnlVistaPrevia.Controls.Clear();

            pnlDocumentos.mostrarTodo = frmConfiguracion.mostrarTodo;
            pnlDocumentos.mostrarDocumentacion = frmConfiguracion.mostrarDocumentacion;
            pnlDocumentos.mostrarHistorial = frmConfiguracion.mostrarHistorial;
            pnlDocumentos.mostrarFacturas = frmConfiguracion.mostrarFacturas;
            pnlDocumentos.mostrarProforma = frmConfiguracion.mostrarProforma;
            pnlDocumentos.mostrarPresupuesto = frmConfiguracion.mostrarPresupuesto;
            pnlDocumentos.mostrarCorreo = frmConfiguracion.mostrarCorreo;
            pnlDocumentos.mostrarMensajeCorreo = frmConfiguracion.mostrarMensajeCorreo;
            pnlDocumentos.mostrarImagenCorreo = frmConfiguracion.mostrarImagenCorreo;
            pnlDocumentos.mostrarLinks = frmConfiguracion.mostrarLinks;
            pnlDocumentos.mostrarLexnet = frmConfiguracion.mostrarLexnet;
            pnlDocumentos.posicionFirma = frmConfiguracion.posicionFirma;
            pnlDocumentos.paginasFirma = frmConfiguracion.paginasFirma;


            // Case-file mode loads by number and year, client mode by client code.
            if (esExpediente) pnlDocumentos.Cargar(_inumexp, _iyear);
            else pnlDocumentos.Cargar(_icodcli);
        }

        private void ConfigurarDocManager(TipoConfiguracion tipo = TipoConfiguracion.Todo)
        {
            Configurar(tipo);
        }

        private void mnuDocsMostrar_Click(object sender, EventArgs e)
        {
            ConfigurarDocManager(TipoConfiguracion.MostrarDocumentos);
        }

        private void mnuOpcionesAuto_Click(object sender, EventArgs e)
        {
            ConfigurarDocManager(TipoConfiguracion.OpcionesAutomaticas);
        }

        private void mnuConfigFirma_Click(object sender, EventArgs e)
        {
            ConfigurarDocManager(TipoConfiguracion.FirmaDigital);
        }

        /// <summary>
        /// Only paths queued earlier are considered; a change is imported once the name has no
        /// download extension and the file is no longer locked, and the path is then dequeued.
        /// </summary>
        private void WatcherChanged(object sender, FileSystemEventArgs e)
        {
            if (_waitingForClose.Contains(e.FullPath) && !IsDownloadInProgressFile(e.FullPath))
            {
                if (!Ficheros.IsFileLocked(e.FullPath))
                {
                    ImportMonitorDocuments(e.Name, e.FullPath);
                    _waitingForClose.Remove(e.FullPath);
                }
            }
        }

        /// <summary>
        /// A file ready on creation is imported at once; a temporary or locked file is queued for
        /// WatcherChanged.
        /// </summary>
        private void WatcherCreated(object source, FileSystemEventArgs e)
        {
            if (!this.IsDownloadInProgressFile(e.FullPath) && !Ficheros.IsFileLocked(e.FullPath))
            {
                this.ImportMonitorDocuments(e.Name, e.FullPath);
            }
            else
            {
                // A browser download such as "x.pdf.crdownload" is queued here, its path is
                // swapped by WatcherRename to "x.pdf", and WatcherChanged imports it when
                // unlocked.
                _waitingForClose.Add(e.FullPath);
            }
        }

        /// <summary>
        /// Keeps a queued file tracked across a rename by replacing its old path with the new one;
        /// unqueued renames are ignored.
        /// </summary>
        private void WatcherRename(object sender, RenamedEventArgs e)
        {
            if (_waitingForClose.Contains(e.OldFullPath))
            {
                _waitingForClose.Remove(e.OldFullPath);
                _waitingForClose.Add(e.FullPath);
            }
        }

        private bool IsDownloadInProgressFile(string path)
        {
            // Path.GetExtension returns only the last extension, so "a.pdf.partial" counts as in
            // progress and "a.pdf" does not.
            return _listExtensionDownloadFiles.Contains(Path.GetExtension(path));
        }

        private void ImportMonitorDocuments(string file, string path)
        {
            // The label uses the case file's own number, or inumexp when that is null, then the
            // year; client mode shows the client name, which needs Cliente to be found.
            string tipo = esExpediente
                ? $"Expediente {Expediente.expediente ?? Expediente.inumexp}/{Expediente.iyear}"
                : $"Cliente {Cliente.snombrecli}";

            // The popup receives the case number in case-file mode and the client code otherwise,
            // together with the year.
            var destinos = frmPopUpNuevoDocumento.Instance(file, path, esExpediente ? _inumexp : _icodcli, _iyear, tipo, formulario);
            destinos.EsExpediente = esExpediente;

            // Whether the captured file is deleted after import follows the capture setting of the
            // configuration dialog.
            destinos.BorrarAutomatico = frmConfiguracion.CapturarBorrar;
            destinos.Ver(file, path, true);
        }
        #endregion
        /// <summary>
        /// Desbloquea el nivel de privacidad indicado eliminando el menu correspondiente si el operador tiene el nivel otorgado
        /// </summary>
        #region Eventos
        private void mnuDesbloquearNivel1_Click(object sender, EventArgs e)
        {
            // Each unlock handler passes its own level, 1 to 5, and the clicked item, which
            // DesbloquearNivel hides on success.
            DesbloquearNivel((ToolStripMenuItem)sender, 1);
        }
        private void mnuDesbloquearNivel2_Click(object sender, EventArgs e)
        {
            DesbloquearNivel((ToolStripMenuItem)sender, 2);
        }
        private void mnuDesbloquearNivel3_Click(object sender, EventArgs e)
        {
            DesbloquearNivel((ToolStripMenuItem)sender, 3);
        }
        private void mnuDesbloquearNivel4_Click(object sender, EventArgs e)
        {
            DesbloquearNivel((ToolStripMenuItem)sender, 4);
        }
        private void mnuDesbloquearNivel5_Click(object sender, EventArgs e)
        {
            DesbloquearNivel((ToolStripMenuItem)sender, 5);
        }
        #endregion
        #region Modo Visualización

        private void btnSeleccionSimple_Click(object sender, EventArgs e)
        {
            CambiarTipoVista(ETipoSeleccion.Simple);
        }

        private void btnSeleccionMultiple_Click(object sender, EventArgs e)
        {
            CambiarTipoVista(ETipoSeleccion.Checks);
        }
        #endregion
        #region DocSign
        /// <summary>
        /// Opens the general configuration at the electronic-signature section for this operator
        /// and company.
        /// </summary>
        private void mnuConfiguracionDocSign_Click(object sender, EventArgs e)
        {
            AbrirConfigGenerales(_operador, _numEmpresa, "FirmaElectronica");
        }
        private void btnFirmar_Click(object sender, EventArgs e)
        {
            firmar();
        }

        /// <summary>
        /// Mail Accept uses the same mail call with the second flag set, and the template option
        /// below sets the third flag instead.
        /// </summary>
        private void mnuFirmaAccept_Click(object sender, EventArgs e)
        {
            pnlDocumentos.EnviarCorreo(true, true);
        }

        private void mnuFirmaWacom_Click(object sender, EventArgs e)
        {
            pnlDocumentos.FirmarWacom();
        }

        private void mnuCorreoConPlantilla_Click(object sender, EventArgs e)
        {
            pnlDocumentos.EnviarCorreo(true, false, true);
        }

        /// <summary>
        /// The history and economic menu items reuse IrAFicha with different flags, each opening a
        /// different part of the sheet.
        /// </summary>
        private void mnuIrAHistorial_Click(object sender, EventArgs e)
        {
            pnlDocumentos.IrAFicha(true);
        }

        private void IrAEconomico_Click(object sender, EventArgs e)
        {
            pnlDocumentos.IrAFicha(false, true);
        }

        private void mnuCopiar_Click(object sender, EventArgs e)
        {
            pnlDocumentos.CopiarFicheros();
        }

        private void mnuPegar_Click(object sender, EventArgs e)
        {
            pnlDocumentos.PegarFicheros();
        }

        private void mnuFavorito_Click(object sender, EventArgs e)
        {
            pnlDocumentos.MarcarFavorito();
        }

        private void mnuAccesoCliente_Click(object sender, EventArgs e)
        {
            pnlDocumentos.MarcarAccesoCliente();
        }

        private void mnuPropiedades_Click(object sender, EventArgs e)
        {
            pnlDocumentos.modificarPropiedades();
        }
        #endregion
        #region Excel
        /// <summary>
        /// Exports the grid through pnlDocumentos using its Excel template export.
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            pnlDocumentos.ExportarAExcelPlantilla();
        }
        #endregion
    }
}
