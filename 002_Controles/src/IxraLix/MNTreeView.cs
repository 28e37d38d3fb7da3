using Controles.IxraLix;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Controles.IxraLix
{
    /// <summary>
    /// Tree view that can store each node's expanded state and the selected node under
    /// ClaveRegistro, and restore them the first time layout runs with nodes present. Only nodes
    /// with a non-empty Name are restored or saved.
    /// </summary>
    public class MNTreeView : TreeView
    {
        /// <summary>
        /// No stores nothing. RegistroWindows saves and loads automatically.
        /// RegistroWindowsCargaExterna saves expand and collapse changes, but CargarDesdeRegistro
        /// never loads in that mode, so registroCargado stays false and the selection is not
        /// stored.
        /// </summary>
        public enum eGuardarEstado { No = 0, RegistroWindows = 1, RegistroWindowsCargaExterna = 2, Ninguno = No };
        /// <summary>
        /// True once a load attempt has finished, successful or not.
        /// </summary>
        private bool registroCargado = false;
        /// <summary>
        /// True while loading, so the expands, collapses and selection caused by the load are not
        /// written back.
        /// </summary>
        private bool cargandoRegistro = false;
        /// <summary>
        /// Key of the last selected node. It is read from "Selected" before restoring and compared
        /// with each node's key.
        /// </summary>
        private string selected = null;
        /// <summary>
        /// With FullPathSelect the key is the parent path (built from Text) plus the node Name. For
        /// example, FullPath "Ventas\Clientes" for a node named "cli" gives "Ventas\cli". A root
        /// node has no separator, so its FullPath is returned as is.
        /// </summary>
        public string GetKeyNodo(TreeNode nodo)
        {
            if (!FullPathSelect)
                return nodo.Name;
            else if (nodo.FullPath.Contains("\\"))
                return nodo.FullPath.Substring(0, nodo.FullPath.LastIndexOf("\\") + 1) + nodo.Name;
            else
                return nodo.FullPath;
        }
        /// <summary>
        /// Usa la ruta el nodo para localizar el nodo seleccinado
        /// </summary>
        public bool FullPathSelect { get; set; } = false;
        #region Asignación estado nodos y guardado en registro Windows
        private string _claveRegistro = null;
        private void cargarEstadoNodoRegistro(TreeNode nodo)
        {
            #region Expandir nodos y selección
            // A node without a Name is skipped, but its children are still visited.
            if (!string.IsNullOrEmpty(nodo.Name))
            {
                string dato = Controles.Auxiliar.Registro.leerClave(this.ClaveRegistro, nodo.Name);
                // Only a stored "0" collapses the node. A missing value or any other value expands
                // it.
                if (!string.IsNullOrEmpty(dato) && dato == "0")
                    nodo.Collapse();
                else
                    nodo.Expand();
                //selección
                if (!string.IsNullOrEmpty(selected))
                {
                    if ((FullPathSelect && selected == GetKeyNodo(nodo)) ||    //si está habilitado FullPathSelected se selecciona una ruta concretja de nodo
                        (!FullPathSelect && selected == nodo.Name))            //si no el código único que representa el nodo puede repetirse en diferentes rutas
                        this.SelectedNode = nodo; //si coincide la clave del nodo y la de la clave registro se selecciona el nodo
                } //si no hay selección anterior, dejar selección por defecto
            }//si no tiene clave de registro, no se tiene en cuenta su estado
            #endregion
            // Each parent is expanded or collapsed before its children are handled.
            foreach (TreeNode nodoHijo in nodo.Nodes)
                cargarEstadoNodoRegistro(nodoHijo);
        }
        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
            // Nothing is written during a load, so restoring does not rewrite what was just read.
            if (!cargandoRegistro &&
                (GuardarEstadoNodos == eGuardarEstado.RegistroWindows ||
                 GuardarEstadoNodos == eGuardarEstado.RegistroWindowsCargaExterna) &&
                 !string.IsNullOrEmpty(e.Node.Name))//se contrae -> guardar el estado en el registro.
                Controles.Auxiliar.Registro.modificarClave(this.ClaveRegistro, e.Node.Name, e.Node.IsExpanded ? "1" : "0");
        }
        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);
            if (!cargandoRegistro &&
                (GuardarEstadoNodos == eGuardarEstado.RegistroWindows ||
                 GuardarEstadoNodos == eGuardarEstado.RegistroWindowsCargaExterna) &&
                 !string.IsNullOrEmpty(e.Node.Name))//se expande -> guardar el estado en el registro.
                Controles.Auxiliar.Registro.modificarClave(this.ClaveRegistro, e.Node.Name, e.Node.IsExpanded ? "1" : "0");
        }
        /// <summary>
        /// Runs on every layout. CargarDesdeRegistro returns at once after the first load, and
        /// keeps retrying while the tree is empty.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            //al cargar controles, intentar cargar los nodos
            //hay veces que el estado de Nodos es cargado antes de dibujar el control...
            //es por eso que en OnLayoutt se comprueba el estado de los nodos en Windows.
            CargarDesdeRegistro();
        }
        // TreeNode.Bounds automatically calculates width of string (e, TreeNode.Text) using the target Font (e, TreeNode.NodeFont)
        // but don't use txlabel.Font because some labels in the target TreeView may have different font.
        // Solución por https://stackoverflow.com/questions/2463613/treenode-text-fitting/5490708#5490708
        public static System.Drawing.Rectangle NodeBounds(MNTreeView mnTreeView, TreeNode node)
        {
            // Only Width is replaced; location and height come from node.Bounds. For example, text
            // measuring 57.6 px rounds to 58, and adding 2 gives 62.
            Rectangle nodeBounds = node.Bounds;
            using (Graphics g = mnTreeView.CreateGraphics())
            {//create Graphics object from the target control
                nodeBounds.Width = System.Convert.ToInt32(g.MeasureString(node.Text, node.NodeFont ?? mnTreeView.Font).Width) + 2; //allow a little space for the cursor in text edit mode
            }
            return nodeBounds;
        }
        /// <summary>
        /// Indica que se debe guardar en el registro de Windows el estado current de cada nodo para que al abrir el programa de nuevo vuelva a estar como se dejó.
        /// </summary>
        [Browsable(true)]
        public eGuardarEstado GuardarEstadoNodos { get; set; }
        [Browsable(true)]
        public string ClaveRegistro
        {//para no tener que indicar las claves registro cuando se esté en un programa IxraLix
            // A null or empty value is replaced by the default key on read, so assigning "" brings
            // back the default.
            get
            {
                if (string.IsNullOrEmpty(_claveRegistro))
                    _claveRegistro = AuxIxraLix.getClaveRegistroDefecto(this);
                return _claveRegistro;
            }
            set { _claveRegistro = value; }
        }
        /// <summary>
        /// Keeps the restored selection highlighted when the tree does not have focus.
        /// </summary>
        public MNTreeView() : base() { this.HideSelection = false; }
        /// <summary>
        /// Reads from the given folder through Modelo.Configuracion.Registro, not from
        /// ClaveRegistro. Unlike the automatic load, any stored value other than "1" collapses, an
        /// empty value expands, and nodes without a Name are looked up too.
        /// </summary>
        public void ExpandirColapsarNodos(TreeNodeCollection nodos, string carpetaRegistro)
        {
            // Checks the tree's root collection rather than nodos, so an empty tree does nothing.
            if (this.Nodes.Count > 0)
            {

                foreach (System.Windows.Forms.TreeNode node in nodos)
                {
                    string golpe = Modelo.Configuracion.Registro.leerClave(carpetaRegistro, node.Name);
                    if (!string.IsNullOrEmpty(golpe))
                    {
                        if (golpe == "1")
                            node.Expand();
                        else
                            node.Collapse();
                    }
                    else
                    {
                        node.Expand();
                    }
                    if (node.Nodes.Count > 0)
                        ExpandirColapsarNodos(node.Nodes, carpetaRegistro);
                }
            }
        }
        #endregion
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            string valor = "";
            if (e.Node != null)
            {
                valor = FullPathSelect ?
                            GetKeyNodo(e.Node) :
                            valor = e.Node.Name;
            }
            // registroCargado keeps selections made before or during the first load, such as a
            // default selection, from overwriting the stored one.
            if (GuardarEstadoNodos != eGuardarEstado.No && //si se guarda en el registro el estado de los nodos
                this.registroCargado && //si se cargaron los estados en el anterior Layout
                !string.IsNullOrEmpty(valor)) //es un nodo al que se puede seleccionar
            {
                // selected changes only here, so it always holds the last key written.
                selected = valor;
                Controles.Auxiliar.Registro.modificarClave(ClaveRegistro, "Selected", selected);
            }
        }
        /// <summary>
        /// Asigna los nodos desde el registro y carga la selección.
        /// Por defecto se carga automáticamente en el evento Layout.
        /// </summary>
        /// <param name="resetear">Fuerza a volver a cargar el estado desde el registro</param>
        public void CargarDesdeRegistro(bool resetear = false)
        {
            if (resetear)
                this.registroCargado = false;
            // An empty tree leaves registroCargado false, so a later layout retries once nodes
            // exist.
            if (!this.registroCargado && !cargandoRegistro &&
                this.GuardarEstadoNodos == eGuardarEstado.RegistroWindows &&
                this.Nodes.Count > 0)
            {
                try
                {
                    cargandoRegistro = true;
                    //previamente habrá que cargar el selected dejado en la última sesión
                    string newSelected = Controles.Auxiliar.Registro.leerClave(ClaveRegistro, "Selected");
                    // Read before walking the nodes, because cargarEstadoNodoRegistro compares
                    // each key against selected.
                    selected = newSelected;
                    foreach (TreeNode nodoPadre in Nodes)
                        cargarEstadoNodoRegistro(nodoPadre);
                }
                finally
                {
                    cargandoRegistro = false;
                    // Set in finally, so a failed load is not retried on every layout. Pass
                    // resetear to force another attempt.
                    this.registroCargado = true;
                }
            }
        }
    }
}
