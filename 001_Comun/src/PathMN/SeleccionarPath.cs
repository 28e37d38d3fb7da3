/*
 * Modal dialog that lets the user pick a folder, or browse the files in folders, from either the
 * local file system or a OneDrive tree reached through Microsoft Graph. The constructor starts a
 * background task that walks every subfolder below the root and pushes (full path, display name)
 * pairs into a concurrent queue. A one-second WinForms timer on the UI thread takes up to 100
 * pairs per tick and attaches each one under the parent node it finds by matching path segments.
 * When the walk has set its completion flag and the queue is empty, the timer stops and the status
 * panel is hidden. Cloud listings also cache each folder's file names, which the grid shows when a
 * node is selected and which a double-click opens.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;

using Comun.AppContext;
using Comun.Documentacion;
using Controles;
using Controles.Grid;
using Controles.IxraLix;
using Microsoft.Graph;
using Modelo;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.MicrosoftGraph.Context;
using Modelo.MicrosoftGraph.Drive;
using Modelo.Logs;

namespace Comun.PathMN
{
    public class SeleccionarPath : LorreVik
    {
        #region Propiedades

        /// <summary>
        /// Read only by the Load handler, so it must be set before the form is shown. The static
        /// SeleccionarCarpeta never sets it, so the New Folder menu stays hidden on that path.
        /// </summary>
        public bool AltaCarpeta { get; set; } = false;

        /// <summary>
        /// Appends the numeric value of _tipo, so each mode saves its layout under its own key,
        /// e.g. "Comun\Seleccion\SeleccionarPath1" for ExplorarFicheros.
        /// </summary>
        private string ROOT_REGISTRO => "Comun\\Seleccion\\SeleccionarPath" + (int)_tipo;

        private ContextoUsu contexto => AppContext.AppContext.ContextoUsu;
        private MNGraphContext GraphContext => AppContext.AppContext.GraphContext;
        private DocumentacionBase GestorDoc => AppContext.AppContext.GestorDocumentacion;
        /// <summary>
        /// Null unless the documentation manager is the OneDrive one; only in that case is the
        /// Graph configuration cast to the OneDrive type.
        /// </summary>
        private Modelo.OneDrive.ConfiguracionOneDrive ConfigOneDrive => (GestorDoc is DocumentacionOneDrive) ? (Modelo.OneDrive.ConfiguracionOneDrive)GraphContext.config : null;

        private string _instancia => AppContext.AppContext.instancia;

        /// <summary>
        /// Indica si estamos trabajando contra un Directorio Nube.
        /// Usar cuando lo hagamos con la documentacion, ...
        /// </summary>
        private bool esDirectorioNube => _cloud && ObtenerConfiguracion.ApiOneDrive;

        /// <summary>
        /// Separador de los nodos
        /// </summary>
        private char Separador => esDirectorioNube ? '/' : '\\';

        /// <summary>
        /// Devuelve el Path Seleccionado. En el caso de Directorio Nube se introduce la ruta
        /// de origen añadiendo el nodo seleccionado. Además, se hace la conversión de la Separador a '\\' para trabajar
        /// posteriormente contra ONE_DRIVE de la misma forma que contra Directorio Local.
        /// </summary>
        public string pathSeleccionado
        {
            get
            {
                // In cloud mode the part of the initial path not covered by _rootTree is kept as a
                // prefix before the node key. The result is then converted back to backslashes so
                // callers handle it like a local path.
                if (esDirectorioNube)
                {
                    // If no node is selected, concatenating null leaves only the prefix.
                    var ruta = _rutaInicial.Replace('\\', '/').Replace(_rootTree, "") + treeCarpetas.SelectedNode?.Name;
                    return ruta?.Replace('/', '\\');
                }
                else
                    return treeCarpetas.SelectedNode?.Name;
            }
        }

        public string Titulo { set { Text = value; } }

        #endregion

        #region Timer encargado de sacar los resultados del hilo secundario hacia el árbol de carpetas.

        private System.Windows.Forms.Timer _treeViewUpdateTimer = null;
        /// <summary>
        /// Created on first access, so the Tick handler is attached exactly once. A WinForms timer
        /// ticks on the UI thread, which lets the handler change the tree directly.
        /// </summary>
        private System.Windows.Forms.Timer TreeViewUpdateTimer
        {
            get
            {
                if (_treeViewUpdateTimer == null)
                {
                    _treeViewUpdateTimer = new System.Windows.Forms.Timer { Interval = TIMER_MS };
                    _treeViewUpdateTimer.Tick += TreeViewUpdateTimer_Tick;
                }

                return _treeViewUpdateTimer;
            }
        }
        #endregion Timer encargado de sacar los resultados del hilo secundario hacia el árbol de carpetas.

        #region Definiciones

        #region Datos de una carpeta

        /// <summary>
        /// Cache entry for one folder. Ficheros is filled only from cloud listings, and only in
        /// ExplorarFicheros mode.
        /// </summary>
        public class DatosCarpeta
        {
            public string Path { get; set; }

            public List<DatosFichero> Ficheros { get; set; } = new List<DatosFichero>();

            public void AddFichero(string nombre)
            {
                Ficheros.Add(new DatosFichero(nombre));
            }
        }

        #endregion

        public class DatosFichero
        {
            public DatosFichero(string nombre)
            {
                Nombre = nombre;
            }

            public string Nombre { get; set; }

            /// <summary>
            /// Includes the dot, e.g. "informe.pdf" gives ".pdf".
            /// </summary>
            public string Formato => System.IO.Path.GetExtension(Nombre);
        }

        #endregion 

        #region Constantes

        /// <summary>
        /// Used both as the timer interval and as the pause shown after loading finishes.
        /// </summary>
        private const int TIMER_MS = 1000;
        private const char SEPARADOR_PATH = '\\';
        private const char SEPARADOR_URL = '/';

        /// <summary>
        /// Form width used when the file grid is hidden.
        /// </summary>
        private const int WIDHT_FOLDERNLY = 275;
        /// <summary>
        /// Local folders whose full path is longer than this are skipped together with their whole
        /// subtree.
        /// </summary>
        private const int MAX_DIRLNGTH = 247;

        #endregion

        #region Menú Contextual

        /// <summary>
        /// The right-click menu opens only if at least one item is available, which here depends on
        /// mnuNuevaCarpeta.Visible.
        /// </summary>
        private bool MostrarMenuSecundario => mnuOpcionesRaton.Items.Cast<ToolStripItem>().Any(x => x.Available);

        #endregion

        #region Tipo de búsqueda

        /// <summary>
        /// Indica el tipo de Búsqueda
        /// 1) Seleccionar un Directorio
        /// 2) "Explorar" los ficheros de un directorio. Se visualiza la colección de "ficheros" del nodo seleccionado
        /// </summary>
        public enum TipoBusqueda { SeleccionarDirectorio, ExplorarFicheros };
        private TipoBusqueda _tipo = TipoBusqueda.SeleccionarDirectorio;
        private bool MostrarFicheros => _tipo == TipoBusqueda.ExplorarFicheros;
        private bool EsSeleccion => _tipo == TipoBusqueda.SeleccionarDirectorio;

        #endregion

        #region Campos privados

        /// <summary>
        /// _rutaInicial is the path as passed in, _rootTree is the path actually walked and used as
        /// the root node key, and _cargaCompletada is written by the worker task and read by the
        /// timer.
        /// </summary>
        private string _rutaInicial = null;
        private string _rootTree = null;
        private bool _cargaCompletada = false;
        private bool _cloud = false;

        // Almacenamos las estructuras de carpetas para agilizar las búsquedas 
        private Dictionary<string, DatosCarpeta> _cacheCarpetas = new Dictionary<string, DatosCarpeta>();

        private SortedBindingList<DatosFichero> ficheros = new SortedBindingList<DatosFichero>(); // Listado de ficheros.

        #endregion

        #region Métodos Públicos

        /// <summary>
        /// Uses this dialog when OneDrive or the own picker is configured, otherwise the standard
        /// folder dialog. Returns null on cancel.
        /// </summary>
        public static string SeleccionarCarpeta(string rutaInicial, bool cloud = false)
        {
            var tipo = TipoBusqueda.SeleccionarDirectorio;

            if (ObtenerConfiguracion.ApiOneDrive || ObtenerConfiguracion.UsarSeleccionPathMN)
            {
                var frm = new SeleccionarPath(rutaInicial, cloud, tipo);
                if (frm.ShowDialog() == DialogResult.OK )
                    return frm.pathSeleccionado;
            }
            else
            {
                FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                folderBrowserDialog.SelectedPath = rutaInicial;
                // With Desktop as root, SelectedPath preselects the initial folder inside the
                // standard tree.
                folderBrowserDialog.RootFolder = Environment.SpecialFolder.Desktop;
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                    return folderBrowserDialog.SelectedPath;
            }

            return null;
        }

        #endregion 

        #region Constructor

        /// <summary>
        /// The fields must be assigned before _rootTree is computed, because esDirectorioNube and
        /// Separador read _cloud, and CargarDatos must come after, because the worker walks
        /// _rootTree.
        /// </summary>
        public SeleccionarPath(string rutaInicial, bool cloud = false, TipoBusqueda tipo = TipoBusqueda.SeleccionarDirectorio)
        {
            InitializeComponent();

            _cloud = cloud;
            _rutaInicial = rutaInicial;
            _tipo = tipo;

            if (esDirectorioNube)
            {
                // Converts the initial path into the OneDrive path and switches it to '/'
                // separators, so keys built by GetPathCarpeta can be compared against it.
                _rootTree = OneDrive.CalcularRutaOneDrive(GraphContext, _instancia, _rutaInicial).Replace('\\', Separador);
            }
            else
                _rootTree = _rutaInicial;

            CargarDatos();

            OpcionesVisualizacion();

            splitter.ClaveRegistro = ROOT_REGISTRO + "\\splitter";
            // The grid uses the base key without a suffix, the same string as ROOT_REGISTRO.
            gridFicheros.ClaveRegistro = "Comun\\Seleccion\\SeleccionarPath" + (int)_tipo;

            if (MostrarFicheros)
            {
                CrearRejilla();
            }
        }

        #region Políticas de visualizacion dependiendo del modo de trabajo (MostrarFicheros)

        /// <summary>
        /// Altera la vista del formulario en función de si es un seleccionador de carpetas o un explorador de ficheros.
        /// </summary>
        private void OpcionesVisualizacion()
        {
            // In folder-picking mode the grid panel and status strip height are dropped and the
            // form narrows to WIDHT_FOLDERNLY.
            if (!MostrarFicheros)
            {
                // Ocultamos Panel y ajustamos botones
                splitter.Panel2.Visible = false;

                Width = WIDHT_FOLDERNLY;
                Height -= pnlInfo.Height;

                splitter.Update();

                if (!AppContext.AppContext.BotoneraArriba)
                {
                    var margen = 10;
                    // Centres the two buttons 10 pixels either side of the middle. For a 260-pixel
                    // bar and 90-pixel buttons, Seleccionar starts at 30 and Cancelar at 140.
                    btnSeleccionar.Location = new Point((pnlBotonera.Width / 2) - btnSeleccionar.Width - margen, btnSeleccionar.Location.Y);
                    btnCancelar.Location = new Point((pnlBotonera.Width / 2) + margen, btnCancelar.Location.Y);
                }
            }

            // In explore mode there is nothing to return, so the bottom bar is hidden, or with a
            // top bar only a Salir button remains.
            if (!EsSeleccion)
            {
                if( !AppContext.AppContext.BotoneraArriba)
                    pnlBotonera.Visible = false;
                else
                {
                    btnSeleccionar.Visible=false;
                    btnCancelar.Text = "Salir";
                }
            }

            // Botonera en la parte superior
            if (AppContext.AppContext.BotoneraArriba)
                AuxMNStyle.CrearBotoneraSuperior(this, pnlBotonera.Controls.Cast<Control>().ToArray(), null, true, null, pnlBotonera);

        }

        #endregion

        #region Creación de la rejilla en función de si los

        /// <summary>
        /// A single text column bound to DatosFichero.Nombre, widened to fill the grid.
        /// </summary>
        private void CrearRejilla()
        {
            var cols = new List<IColumnaGrid>();

            cols.Add(new ColumnaGridTexto("Nombre Fichero", "Nombre", 200));

            this.gridFicheros.añadirColumnas(cols);
            this.gridFicheros.NombreColumnaPrincipal = "Nombre";
            this.gridFicheros.AutoAdjustColumnsWidthToGridWidth = true;
        }

        /// <summary>
        /// Shows the cached files of the node's folder. On a cache miss it lists that folder once,
        /// which in cloud mode adds it to the cache, then retries with reload false so the
        /// recursion stops after one extra attempt.
        /// </summary>
        private void CargarFicheros(TreeNode nodo, bool reload = true)
        {
            var path = treeCarpetas.GetKeyNodo(nodo);

            // Actualizamos Ficheros
            DatosCarpeta carpeta;
            int total;
            // The worker task writes the cache concurrently, so reads take the same lock.
            lock (_cacheCarpetas)
            {
                _cacheCarpetas.TryGetValue(path, out carpeta);
                total = _cacheCarpetas.Count;
            }
            if (carpeta != null)
            {
                // A new list per selection, so each folder's cached list is wrapped rather than
                // shared across selections.
                ficheros = new SortedBindingList<DatosFichero>(carpeta.Ficheros);
                gridFicheros.DataSource = ficheros;
            }
            else
            {
                //Miramos si no se encuentra el nodo. Para aquellos casos en los que en el árbol ya se ha avanzado y se quiere consultar
                // otra rama.
                if (reload && total > 0) // La primera vez _cacheCarpetas no se ha cargado
                {
                    // An empty cache means the initial walk has not listed anything yet, so no
                    // extra listing is triggered.
                    this.CargarDirectorios(path);
                    this.CargarFicheros(nodo, false);
                }
            }
        }

        #endregion 

        #region BuscarNodo

        /// <summary>
        /// Descends one path segment per call, matching child node Text. E.g. "\Clientes\Norte":
        /// padre is "Clientes"; once found, the rest "\Norte" is searched under it; there padre
        /// equals the trimmed path, so that node is returned. Returns null when any segment is not
        /// found.
        /// </summary>
        private TreeNode BuscarNodo(TreeNode nodo, string path)
        {
            if (string.IsNullOrWhiteSpace(path))
                return nodo;

            // The first non-blank segment after removing the root, so a leading separator is
            // ignored.
            var padre = path.Replace(_rootTree, "").Split(Separador).FirstOrDefault(x => !string.IsNullOrWhiteSpace(x));
            var search = true;
            var i = 0;
            TreeNode node = null;
            // A null start means the search begins under the root node, which must already exist
            // as treeCarpetas.Nodes[0].
            TreeNodeCollection nodos = nodo == null ? treeCarpetas.Nodes[0].Nodes : nodo.Nodes;

            while (i < nodos.Count & search)
            {
                var node2 = nodos[i];
                if (node2.Text == padre)
                {
                    node = node2;
                    search = false;
                }
                i++;
            }

            if (node != null)
            {
                // No separator left means this was the last segment.
                if (padre == path.Trim(Separador))
                    return node;

                // Skipping padre plus one character removes the segment and the separator that
                // follows it (or the leading one, which the next call ignores).
                return BuscarNodo(node, path.Substring(padre.Length + 1));
            }

            return null;
        }

        #endregion 

        #region CargarCarpetas

        /// <summary>
        /// Recursive walk on the worker task. It first enqueues all children of a folder, then
        /// descends into each one, so shallower nodes tend to reach the queue before their
        /// children.
        /// </summary>
        private void CargarCarpetas(string path)
        {
            var paths = new List<string>();
            foreach (DatosCarpeta item in CargarDirectorios(path))
            {
                var ruta = item.Path;

                if (esDirectorioNube)
                {
                    // The display name is the last non-blank segment of the cloud path, e.g.
                    // "Docs/Facturas" gives "Facturas".
                    var nombre = ruta.Contains(Separador) ? ruta.Split(Separador).Last(x => !string.IsNullOrWhiteSpace(x)) : ruta;
                    queue.Enqueue(new Tuple<string, string>(ruta, nombre));
                }
                else
                {
                    // The continue also keeps the path out of paths, so its subfolders are never
                    // walked.
                    if (ruta.Length > MAX_DIRLNGTH)
                    {
                        continue;
                    }

                    var p = new System.IO.DirectoryInfo(ruta);

                    queue.Enqueue(new Tuple<string, string>(ruta, p.Name));
                }

                paths.Add(ruta);
            }

            foreach (string key in paths)
                CargarCarpetas(key);
        }

        #endregion 

        #region CargarDirectorios

        /// <summary>
        /// Devuelve la ruta correcta asociada al fichero que nos están pasando.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private string GetPathCarpeta(DriveItem item)
        {
            // Builds the folder key from the parent reference, cut to start at the configured
            // CarpetaMn folder. Items with no parent path use only their name.
            if (string.IsNullOrWhiteSpace(item.ParentReference?.Path))
                return item.Name;
            else
            {
                var path = item.ParentReference.Path;
                path = path.Substring(path.IndexOf(GraphContext.config.CarpetaMn));

                if (esDirectorioNube)
                    path = WebUtility.UrlDecode(path);

                // TrimEnd avoids a doubled separator when the parent path already ends with one.
                return path.TrimEnd(Separador) + Separador + item.Name;
            }
        }

        /// <summary>
        /// Obtiene el listado de directorios contenidos en un path.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private List<DatosCarpeta> CargarDirectorios(string path)
        {
            // Returns the subfolders of path. The cloud branch also records the folder's files in
            // the cache; the local branch caches nothing.
            if (esDirectorioNube)
            {
                // The listing call runs on the thread pool and is waited on synchronously; this
                // method already runs on the worker task.
                var driveItemsTask = System.Threading.Tasks.Task.Run(() => OneDrive.ListarDirectorio(GraphContext, path.TrimEnd(Separador).Replace(Separador, '\\')));
                var driveItems = driveItemsTask.GetAwaiter().GetResult();

                var subCarpetas = new List<DatosCarpeta>();
                var ficheros = new List<DatosFichero>();
                

                foreach (DriveItem item in driveItems)
                {
                    // Items with a Folder facet are folders; all others are treated as files.
                    if( item.Folder != null)
                    {
                        var nuevaCarpeta = new DatosCarpeta
                        {
                            Path = GetPathCarpeta(item)
                        };

                        subCarpetas.Add(nuevaCarpeta);
                    }
                    else if(MostrarFicheros)
                    {
                        ficheros.Add(new DatosFichero(item.Name));
                    }
                    
                }

                // The cache key is the URL-decoded path, matching the decoded node keys that
                // CargarFicheros looks up.
                var key = !esDirectorioNube ? path : WebUtility.UrlDecode(path);

                lock (_cacheCarpetas)
                {
                    // The first listing of a folder wins; later listings of the same key do not
                    // replace it.
                    if (!_cacheCarpetas.ContainsKey(key))
                        _cacheCarpetas.Add(key, new DatosCarpeta { Path = key, Ficheros = ficheros });
                }

                return subCarpetas;
            }
            else if (System.IO.Directory.Exists(path))
            {
                try
                {
                    // Only direct subfolders are returned; the recursion in CargarCarpetas goes
                    // deeper.
                    return System.IO.Directory.GetDirectories(path).Select(x => new DatosCarpeta { Path = x }).ToList();
                }
                catch (UnauthorizedAccessException)
                {
                    return new List<DatosCarpeta>();
                }
            }
            else
                return new List<DatosCarpeta>();
        }
        #endregion

        #region Colas "resultado" del hilo secundario que carga las carpetas.

        /// <summary>
        /// Producer is the worker task, consumer is the UI timer. Item1 is the full path used as
        /// node key, Item2 the text shown.
        /// </summary>
        private ConcurrentQueue<Tuple<string, string>> queue = new ConcurrentQueue<Tuple<string, string>>();

        #endregion 

        #region Metodos para "Gestionar" la carga inicial de carpetas.

        /// <summary>
        /// Lanza el hilo secundario encargado de la carga de todas las ramas del árbol de carpetas a partir del "inicial".
        /// Inicia el timer encargado de ir pasando los resultados que salen del hilo secundario al arbol principal.
        /// </summary>
        private void CargarDatos()
        {
            // Runs the walk off the UI thread; only the timer touches the tree.
            Task.Factory.StartNew(WorkerThread);

            TreeViewUpdateTimer.Enabled = true;
        }

        /// <summary>
        /// Ha sido pulsado el botón seleccionar
        /// </summary>
        private void Seleccionar()
        {
            // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Repeats CargarDatos: another walk and the timer restarted.
        /// </summary>
        private void StartTreeViewUpdate_Click(object sender, EventArgs args)
        {
            Task.Factory.StartNew(WorkerThread);
            TreeViewUpdateTimer.Enabled = true;
        }

        

        /// <summary>
        /// Busca el nodo que le debería de corresponder a un determinado "directorio" en el árbol de carpetas.
        /// </summary>
        /// <param name="directorio"></param>
        /// <returns></returns>
        private TreeNode BuscarNodoPadre(string directorio)
        {
            // Cuts the last segment to get the parent path. E.g. with root "C:\Raiz",
            // "C:\Raiz\Clientes\Norte" gives parent "C:\Raiz\Clientes", which is searched as
            // "\Clientes" below the root node.
            if (directorio?.Contains(Separador) != true)
                return null;

            var directorio2 = directorio.Substring(0, directorio.LastIndexOf(Separador));

            // A direct child of the root attaches to the root node without searching.
            if (directorio2?.Trim(Separador) == _rootTree.Trim(Separador))
                return treeCarpetas.Nodes[0];

            TreeNode nodo = BuscarNodo(null, directorio2.Replace(_rootTree, ""));
            return nodo;
        }
        /// <summary>
        /// Añade un nodo al árbol de carpetas. Si existe el padre le coloca como hijo si no como raiz del árbol.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="nombre"></param>
        private void AnhadirNodo( string key, string nombre)
        {
            // The root key goes in as a top-level node. Other keys are URL-decoded in cloud mode
            // and attached under their parent. Otherwise the node goes to the top level of the
            // tree.
            if (key == _rootTree)
            {
                treeCarpetas.Nodes.Add(key, nombre);
            }
            else
            {
                if (esDirectorioNube)
                {
                    key = HttpUtility.UrlDecode(key);
                    nombre = HttpUtility.UrlDecode(nombre);
                }

                TreeNode treeNodeByPath = BuscarNodoPadre(key);

                // ContainsKey looks at node Name, which is the full path key, so a path already
                // shown under this parent is not added there again.
                if (treeNodeByPath != null && !treeNodeByPath.Nodes.ContainsKey(key))
                {
                    treeNodeByPath.Nodes.Add(key, nombre);
                    // Only the root expands automatically as its children arrive; deeper branches
                    // stay collapsed.
                    if (treeNodeByPath.Name == _rootTree)
                        if (!treeNodeByPath.IsExpanded)
                            treeNodeByPath.Expand();
                }
                else
                    treeCarpetas.Nodes.Add(key, nombre);
            }
        }

        #endregion

        #region Eventos del timer y thread.

        /// <summary>
        /// Comprueba cada segundo el árbol con cargados los resultados del hilo secundario.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void TreeViewUpdateTimer_Tick(object sender, EventArgs args)
        {
            // BeginUpdate/EndUpdate batch the redraw for up to 100 nodes, so the tree gains at
            // most 100 nodes per second.
            treeCarpetas.BeginUpdate();

            for (int index = 0; index < 100; index++)
            {
                Tuple<string, string> tupledata = null;
                if (queue.TryDequeue(out tupledata) && tupledata != null)
                {
                    AnhadirNodo(tupledata.Item1, tupledata.Item2);
                }
                else
                {
                    // The worker enqueues everything before setting the flag, so an empty queue
                    // with the flag set means every node has been added.
                    if (_cargaCompletada)
                    {
                        TreeViewUpdateTimer.Enabled = false;
                        lblInfo.Text = "Carga completada";

                        // Blocks the UI thread for one interval before hiding the status panel.
                        Thread.Sleep(TIMER_MS);

                        pnlInfo.Visible = false;
                        // Expands the first top-level node, which the Load handler adds as the
                        // root.
                        treeCarpetas.Nodes[0].Expand();
                    }

                    break;
                }
            }
            treeCarpetas.EndUpdate();
        }

        /// <summary>
        /// Cargamos todos las subcarpetas de cada subcarpeta del principal.
        /// </summary>
        private void WorkerThread()
        {
            try
            {
                // Walks from _rootTree, the same key the Load handler gives the root node.
                CargarCarpetas(_rootTree);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordError("Excepción no contemplada: " + ex);
            }

            // Set after the try, so an exception still lets the timer stop and hide the status
            // panel.
            _cargaCompletada = true;
        }

        #endregion 

        #region Nueva Carpeta

        /// <summary>
        /// Asks for a name and creates it under the node's path. The new node is added only if the
        /// folder did not exist according to the documentation manager.
        /// </summary>
        private void NuevaCarpeta(TreeNode nodo)
        {
            var frm = new frmCambiarLabel("Nueva Carpeta", "Nombre Carpeta","");
            frm.MensajeVacio = "No se puede dejar el nombre de Carpeta en blanco.";

            if (frm.ShowDialog() == DialogResult.OK)
            {
                var nueva = frm.Texto;

                if (!string.IsNullOrWhiteSpace(nueva))
                {
                    var path = treeCarpetas.GetKeyNodo(nodo);

                    // The node key is a full path, so combining gives the new folder's full path.
                    var path2 = System.IO.Path.Combine(path, nueva);

                    if(ObtenerConfiguracion.ApiOneDrive)
                    {
                        // With OneDrive configured the path is converted through the OneDrive
                        // configuration before the existence check and creation.
                        path2 = ConfigOneDrive.GetRutaFichero(path2, false, false);
                    }

                    if (!GestorDoc.Existe( path2, true, false))
                    {
                        System.IO.Directory.CreateDirectory(path2);
                        // Keyed by the full path like other nodes, so later lookups by key find
                        // it.
                        nodo.Nodes.Add(path2, nueva);
                    }
                }
            }
        }

        #endregion
        #endregion Métodos Públicos

        #region EVENTOS

        #region btnSeleccionar_Click
        private void btnSeleccionar_Click(object sender, EventArgs e)
        {
            Seleccionar();
        }
        #endregion btnSeleccionar_Click

        #region mnuNuevaCarpeta_Click
        /// <summary>
        /// Right-click does not change the selection, so the menu acts on the currently selected
        /// node; nothing happens if none is selected.
        /// </summary>
        private void mnuNuevaCarpeta_Click(object sender, EventArgs e)
        {
            TreeNode nodo = treeCarpetas.SelectedNode;
            if (nodo != null)
                NuevaCarpeta(nodo);
        }
        #endregion mnuNuevaCarpeta_Click

        #region treeCarpetas_MouseClick
        private void treeCarpetas_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                if (MostrarMenuSecundario)
                    mnuOpcionesRaton.Show(Cursor.Position);
        }
        #endregion treeCarpetas_MouseClick

        #region SeleccionarPath_Load
        private void SeleccionarPath_Load(object sender, EventArgs e)
        {
            // The root uses its path as both key and text, and must exist before nodes from the
            // queue can find it as Nodes[0].
            AnhadirNodo( _rootTree, _rootTree);

            mnuNuevaCarpeta.Visible = this.AltaCarpeta;
        }
        #endregion SeleccionarPath_Load

        #region treeCarpetas_AfterSelect
        private void treeCarpetas_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Fires on every selection, so the grid follows the tree.
            if (e.Node != null)
                CargarFicheros(e.Node);
        }
        #endregion treeCarpetas_AfterSelect

        #region gridFicheros_CellDoubleClick
        private void gridFicheros_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Skips header clicks (row -1) and the root node.
            if (e.RowIndex >= 0 && (this.treeCarpetas.SelectedNode != null && this.treeCarpetas.SelectedNode.Name != _rootTree))
            {
                var fichero = (DatosFichero)this.gridFicheros.Rows[e.RowIndex].DataBoundItem;

                string path = this.treeCarpetas.GetKeyNodo(this.treeCarpetas.SelectedNode);
                // Joins with the current separator and avoids a doubled one when the key already
                // ends with it.
                path = path.TrimEnd(Separador) + Separador + fichero.Nombre;

                // Opening is delegated to the documentation manager, which handles local and cloud
                // paths.
                GestorDoc.Abrir(path);
            }
        }
        #endregion gridFicheros_CellDoubleClick

        #endregion EVENTOS

        #region Diseñador

        private System.ComponentModel.IContainer components = null;

        private Controles.IxraLix.MNTreeView treeCarpetas;
        private System.Windows.Forms.Panel pnlInfo;
        private Controles.LabelMN lblInfo;
        private System.Windows.Forms.ContextMenuStrip mnuOpcionesRaton;
        private System.Windows.Forms.ToolStripMenuItem mnuNuevaCarpeta;
        private Controles.IxraLix.MNPanel pnlContenido;
        private Controles.IxraLix.GarraNix gridFicheros;
        private Controles.IxraLix.MNSplitContainer splitter;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnSeleccionar;
        private Controles.IxraLix.MNPanel pnlBotonera;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: tree and status strip in the splitter's left panel, file grid in the
        /// right panel, buttons docked at the bottom. Cancelar closes with DialogResult.Cancel on
        /// its own, while Seleccionar sets OK in code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle estiloAlterno = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloCabecera = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloFilas = new System.Windows.Forms.DataGridViewCellStyle();
            this.treeCarpetas = new Controles.IxraLix.MNTreeView();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.lblInfo = new Controles.LabelMN();
            this.mnuOpcionesRaton = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuNuevaCarpeta = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlContenido = new Controles.IxraLix.MNPanel();
            this.splitter = new Controles.IxraLix.MNSplitContainer();
            this.gridFicheros = new Controles.IxraLix.GarraNix();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnSeleccionar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotonera = new Controles.IxraLix.MNPanel();
            this.pnlInfo.SuspendLayout();
            this.mnuOpcionesRaton.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitter)).BeginInit();
            this.splitter.Panel1.SuspendLayout();
            this.splitter.Panel2.SuspendLayout();
            this.splitter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFicheros)).BeginInit();
            this.pnlBotonera.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeCarpetas
            // 
            this.treeCarpetas.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeCarpetas.ClaveRegistro = "Comun\\PathMN\\SeleccionarPath\\treeCarpetas";
            this.treeCarpetas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeCarpetas.FullPathSelect = false;
            this.treeCarpetas.GuardarEstadoNodos = Controles.IxraLix.MNTreeView.eGuardarEstado.Ninguno;
            this.treeCarpetas.HideSelection = false;
            this.treeCarpetas.Location = new System.Drawing.Point(0, 0);
            this.treeCarpetas.Name = "treeCarpetas";
            this.treeCarpetas.Size = new System.Drawing.Size(274, 299);
            this.treeCarpetas.TabIndex = 0;
            this.treeCarpetas.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeCarpetas_AfterSelect);
            this.treeCarpetas.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeCarpetas_MouseClick);
            // 
            // pnlInfo
            // 
            this.pnlInfo.Controls.Add(this.lblInfo);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlInfo.Location = new System.Drawing.Point(0, 275);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(274, 24);
            this.pnlInfo.TabIndex = 2;
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.SystemColors.Control;
            this.lblInfo.campoTipoFicherocli = null;
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfo.LlaveEtiexcel = null;
            this.lblInfo.LlaveIni = null;
            this.lblInfo.Location = new System.Drawing.Point(0, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.SeccionIni = null;
            this.lblInfo.Size = new System.Drawing.Size(274, 24);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.TablaEtiexcel = null;
            this.lblInfo.Text = "Cargando directorios...";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // mnuOpcionesRaton
            // 
            this.mnuOpcionesRaton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNuevaCarpeta});
            this.mnuOpcionesRaton.Name = "mnuOpcionesRaton";
            this.mnuOpcionesRaton.Size = new System.Drawing.Size(153, 26);
            // 
            // mnuNuevaCarpeta
            // 
            this.mnuNuevaCarpeta.Name = "mnuNuevaCarpeta";
            this.mnuNuevaCarpeta.Size = new System.Drawing.Size(152, 22);
            this.mnuNuevaCarpeta.Text = "Nueva Carpeta";
            this.mnuNuevaCarpeta.Click += new System.EventHandler(this.mnuNuevaCarpeta_Click);
            // 
            // pnlContenido
            // 
            this.pnlContenido.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlContenido.Controls.Add(this.splitter);
            this.pnlContenido.Controls.Add(this.pnlBotonera);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(0, 0);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new System.Drawing.Size(650, 361);
            this.pnlContenido.TabIndex = 2;
            // 
            // splitter
            // 
            this.splitter.ClaveRegistro = null;
            this.splitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitter.Location = new System.Drawing.Point(0, 0);
            this.splitter.Name = "splitter";
            // 
            // splitter.Panel1
            // 
            this.splitter.Panel1.Controls.Add(this.pnlInfo);
            this.splitter.Panel1.Controls.Add(this.treeCarpetas);
            this.splitter.Panel1MinSize = 200;
            // 
            // splitter.Panel2
            // 
            this.splitter.Panel2.Controls.Add(this.gridFicheros);
            this.splitter.Panel2MinSize = 200;
            this.splitter.Size = new System.Drawing.Size(648, 299);
            this.splitter.SplitterDistance = 274;
            this.splitter.TabIndex = 1;
            // 
            // gridFicheros
            // 
            this.gridFicheros.AllowUserToAddRows = false;
            this.gridFicheros.AllowUserToDeleteRows = false;
            this.gridFicheros.AllowUserToOrderColumns = true;
            this.gridFicheros.AllowUserToResizeRows = false;
            estiloAlterno.BackColor = System.Drawing.Color.White;
            estiloAlterno.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloAlterno.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            estiloAlterno.SelectionForeColor = System.Drawing.Color.Black;
            this.gridFicheros.AlternatingRowsDefaultCellStyle = estiloAlterno;
            this.gridFicheros.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridFicheros.BackgroundColor = System.Drawing.Color.White;
            this.gridFicheros.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridFicheros.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridFicheros.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridFicheros.Columnas = null;
            this.gridFicheros.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Ninguna;
            this.gridFicheros.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            estiloCabecera.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            estiloCabecera.BackColor = System.Drawing.SystemColors.Control;
            estiloCabecera.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            estiloCabecera.ForeColor = System.Drawing.SystemColors.WindowText;
            estiloCabecera.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloCabecera.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            estiloCabecera.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridFicheros.ColumnHeadersDefaultCellStyle = estiloCabecera;
            this.gridFicheros.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridFicheros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFicheros.GridColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.gridFicheros.Location = new System.Drawing.Point(0, 0);
            this.gridFicheros.MultiSelect = false;
            this.gridFicheros.Name = "gridFicheros";
            this.gridFicheros.NombreColumnaPrincipal = "";
            this.gridFicheros.ReadOnly = true;
            this.gridFicheros.RowHeadersVisible = false;
            estiloFilas.BackColor = System.Drawing.Color.White;
            estiloFilas.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloFilas.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            estiloFilas.SelectionForeColor = System.Drawing.Color.Black;
            this.gridFicheros.RowsDefaultCellStyle = estiloFilas;
            this.gridFicheros.RowTemplate.Height = 30;
            this.gridFicheros.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gridFicheros.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridFicheros.Size = new System.Drawing.Size(370, 299);
            this.gridFicheros.StandardTab = true;
            this.gridFicheros.TabIndex = 0;
            this.gridFicheros.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridFicheros_CellDoubleClick);
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(335, 10);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            // 
            // btnSeleccionar
            // 
            this.btnSeleccionar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnSeleccionar.FlatAppearance.BorderSize = 0;
            this.btnSeleccionar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnSeleccionar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnSeleccionar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSeleccionar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSeleccionar.ForeColor = System.Drawing.Color.White;
            this.btnSeleccionar.Location = new System.Drawing.Point(225, 10);
            this.btnSeleccionar.Name = "btnSeleccionar";
            this.btnSeleccionar.Size = new System.Drawing.Size(90, 40);
            this.btnSeleccionar.TabIndex = 0;
            this.btnSeleccionar.Text = "&Seleccionar";
            this.btnSeleccionar.UseVisualStyleBackColor = false;
            this.btnSeleccionar.Click += new System.EventHandler(this.btnSeleccionar_Click);
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.BackColor = System.Drawing.SystemColors.Window;
            this.pnlBotonera.Controls.Add(this.btnSeleccionar);
            this.pnlBotonera.Controls.Add(this.btnCancelar);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotonera.Location = new System.Drawing.Point(0, 299);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(648, 60);
            this.pnlBotonera.TabIndex = 1;
            // 
            // SeleccionarPath
            // 
            this.AcceptButton = this.btnSeleccionar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(650, 361);
            this.Controls.Add(this.pnlContenido);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SeleccionarPath";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Selecciona una ruta...";
            this.Load += new System.EventHandler(this.SeleccionarPath_Load);
            this.pnlInfo.ResumeLayout(false);
            this.mnuOpcionesRaton.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.splitter.Panel1.ResumeLayout(false);
            this.splitter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitter)).EndInit();
            this.splitter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFicheros)).EndInit();
            this.pnlBotonera.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Diseñador
    }
}
