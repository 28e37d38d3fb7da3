/*
 * Shows a tree of mail folders and returns either one chosen folder or a set of checked ones. On
 * Load the checkbox mode is set and crearNodos trims the designer's three fixed groups (keys "0",
 * "1", "2") by mode, adds the service's custom folders beneath them by dotted key, and for IMAP
 * adds a root per account with its server folders nested by their "/" path. In single mode
 * Seleccionar or a double-click stores nodoSeleccionado; in multi mode AfterCheck and
 * RecorrerCheckNodos keep NodosSeleccion in step with the checkboxes, while BeforeCheck vetoes
 * fixed folders. MultiSeleccion and CarpetasServidorIMAP are read at Load, so set them before
 * showing the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Modelo.Entidades;
using System.Linq;
using Modelo.Correo;
using Modelo.Entidades.Generic.Comun;

namespace Comun.Correo.Seleccion
{
    public partial class frmSeleccionarCarpeta : Controles.IxraLix.LorreVik
    {
        public enum modoSeleccion
        {
            Todos,
            SoloAsociados,
            SoloSinAsociar,
            MensajesInternos
        }
        private bool _imap = false;
        private string _instancia = "";
        private int _cod_ope = -1;
        /// <summary>
        /// Below 1 (the constructor default is -1), the local folder groups are loaded; -1 also
        /// loads every account of the operator. From 1 up, only that one account is looked up and
        /// the local groups are not loaded.
        /// </summary>
        private int _linea = 0;
        private modoSeleccion modo = modoSeleccion.Todos;
        /// <summary>
        /// The Name of the chosen node: a dotted key such as "0.2" for a local folder, or "I" plus
        /// the folder id for an IMAP folder. Null until single-mode selection succeeds, so it also
        /// stays null after a cancel.
        /// </summary>
        public string carpetaSeleccionada => nodoSeleccionado?.Name;
        public string nombreCarpetaSeleccionada => nodoSeleccionado?.Text;
        public TreeNode nodoSeleccionado = null;
        /// <summary>
        /// Aquí se guardaran los TreeNodes que se van checkeando abriendo logica de seleccion multiple
        /// </summary>
        public List<TreeNode> NodosSeleccion { get; internal set; } = new List<TreeNode>();
        /// <summary>
        /// Cuando se cargar carpetas para asociar a mensaje, añade las carpetas del Servidor.
        /// </summary>
        public bool CarpetasServidorIMAP { get; set; } = false;
        /// <summary>
        /// Pulsar doble click sobre una carpeta para seleccionarla directamente y no pulsar el boton de seleccion.
        /// Cuando esta marcada para multiseleccion, se seleccionaran a través de marcar los checkbox.
        /// </summary>
        public bool MultiSeleccion { get; set; } = false;
        /// Se utiliza para pre-seleccionar los check de las carpetas que se pasan en la lista preseleccion, solo en modo multiseleccion
        private List<string> _preSeleccion = null;
        /// <summary>
        /// Carpetas en el arbol por defecto que no se pueden desmarcar. Ej: INBOX (solo en seleccion multi).
        /// La comparación es exacta con el nombre de la carpeta en sentido IMAP.
        /// </summary>
        public string[] CarpetasFijas {get;set;} = null;
        public frmSeleccionarCarpeta(string instancia, int cod_ope, modoSeleccion modo, bool valenTodasCarpetas, bool imap = false, int ilinea = -1, List<string> preseleccion = null)
        {
            InitializeComponent();
            _instancia = instancia;
            _cod_ope = cod_ope;
            _linea = ilinea;
            this.modo = modo;
            this.valenTodasCarpetas = valenTodasCarpetas;
            _imap = imap;
            // A preselection list switches on multi-select only when it holds two or more names;
            // with one name or none, both the list and the mode are left as they were.
            if (preseleccion?.Count > 1)
            {
                _preSeleccion = preseleccion;
                MultiSeleccion = true;
            }
        }

        private void crearNodos()
        {
            // With Sorted on, siblings are ordered by text as they are added, so lookups must go
            // by key (Name), never by position.
            treeMensajes.Sorted = true;
            TreeNode newNode;
            List<treeviewImap> nodosImap = new List<treeviewImap>();
            Dictionary<string, TreeNode> dicImap = new Dictionary<string, TreeNode>();
            if (_imap)
            {
                List<cuencorreo> lCuentaCorreo = new List<cuencorreo>();
                if (_linea > -1)
                {
                    cuencorreo cc = Modelo.Factorias.Servicios.ServicioCorreo.buscarCuentaCorreo(_instancia, _cod_ope, _linea);
                    if (cc != null) lCuentaCorreo.Add(cc);
                }
                else
                    lCuentaCorreo = Modelo.Factorias.Servicios.ServicioCorreo.obtenerCuentasCorreo(_instancia, _cod_ope);
                foreach (var item in lCuentaCorreo)
                {
                    if (!item.esIMAP)
                        continue;
                    bool SubscribeOnly = item.SubscribeOnlyImap && !CarpetasServidorIMAP;
                    // Folders are sorted by id so that, in the IMAP loop below, a parent folder is
                    // registered before its children if it has the lower id.
                    List<treeviewImap> nodosCuenta = Modelo.Factorias.Servicios.ServicioCorreo.obtenerCarpetasImap(_instancia, _cod_ope, item.iLinea, CarpetasServidorIMAP, null);
                    nodosCuenta.Sort(delegate (treeviewImap a, treeviewImap b) { return a.id - b.id; });
                    
                    if (nodosCuenta?.Count > 0) nodosImap.AddRange(nodosCuenta);
                    dicImap.Add((0-item.iLinea) + "", new TreeNode(item.NombreCuentaMail) { Tag = item });
                }
            }
            List<treeview> lnodes = null;
            if (_linea < 1)
            {
                lnodes = Modelo.Factorias.Servicios.ServicioCorreo.obtenerCarpetasCorreo(_instancia, _cod_ope);


                //  0.1 CORREO NO DESEADO SPAM    
                //  0.2 BANDEJA ENTRADA
                //  0.3 BANDEJA SALIDA
                //  0.4 BANDEJA ENVIADOS
                //  0.5 BANDEJA BORRADORES
                //  0.6 BANDEJA PAPELERA
                if (!valenTodasCarpetas)
                {
                    // When not every folder is allowed, the outbox ("0.3") is taken out of the
                    // mailbox group.
                    treeMensajes.Nodes["0"].Nodes["0.3"].Remove();
                }

                //  1.2 ENTRADA
                //  1.3 ENVIADOS
                //  1.4 BORRADORES
                //  1.5 PAPELERA

                if (modo == modoSeleccion.SoloAsociados)
                {
                    treeMensajes.Nodes["0"].Remove();
                    treeMensajes.Nodes["2"].Remove();
                }
                if (modo == modoSeleccion.SoloSinAsociar)
                {
                    treeMensajes.Nodes["1"].Remove();
                    treeMensajes.Nodes["2"].Remove();
                }
                if (modo == modoSeleccion.MensajesInternos)
                {
                    treeMensajes.Nodes["0"].Remove();
                    treeMensajes.Nodes["1"].Remove();
                }
            }
            // With no local folder list and IMAP on, the designer's fixed groups are cleared, so
            // only the account roots added later remain.
            if (lnodes != null)
            {
                foreach (var ln in lnodes)
                {
                    // Each folder belongs to root group ln.Node (0, 1 or 2), and folders of groups
                    // dropped by the mode are skipped.
                    if (modo == modoSeleccion.SoloAsociados && ln.Node != 1)
                        continue;
                    if (modo == modoSeleccion.SoloSinAsociar && ln.Node != 0)
                        continue;
                    if (modo == modoSeleccion.MensajesInternos && ln.Node != 2)
                        continue;
                    if (String.IsNullOrEmpty(ln.SubChild))
                    {
                        TreeNode nc = treeMensajes.Nodes[ln.Node.ToString()];
                        if (nc != null)
                        {
                            // Direct children get the key "Node.ChildIndex", e.g. Node 0 and
                            // ChildIndex 7 give "0.7"; deeper folders build on this key.
                            newNode = nc.Nodes.Add((ln.Node + "." + ln.ChildIndex), ln.Caption);
                            newNode.Tag = ln.id;
                        }
                    }
                    else
                    {
                        string[] subs = ln.SubChild.Split('.');
                        string path = (ln.Node + "." + ln.ChildIndex);
                        TreeNode tv = treeMensajes.Nodes[ln.Node.ToString()];
                        if (tv != null)
                        {
                            TreeNode tnv = tv.Nodes[path];
                            path += ".";
                            for (var isub = 0; isub < subs.Length - 1; isub++)
                            {
                                if (tnv != null)
                                {
                                    tnv = tnv.Nodes[path + subs[isub]];
                                    path = path + subs[isub] + ".";
                                }
                                else
                                {
                                    break;
                                }
                            }
                            // If any node along the path is missing (its parent came later in the
                            // list or was never added), the folder is silently left out.
                            if (tnv != null)
                            {
                                newNode = tnv.Nodes.Add(path + subs[subs.Length - 1], ln.Caption);
                                newNode.Tag = ln.id;
                            }
                        }
                    }
                }
            }
            else if (_imap)
                treeMensajes.Nodes.Clear();
            // IMAP folders are hung under their account root by the "|" key built from their "/"
            // path. Folders of accounts not in dicImap (non-IMAP lines) are skipped.
            if (nodosImap?.Count > 0 && _imap && modo != modoSeleccion.SoloAsociados)
            {
                foreach (var nc in nodosImap)
                {
                    string linea = (0 - nc.iLinea) + "";
                    if (!dicImap.ContainsKey(linea))
                        continue;
                    string[] subs = nc.nombre.Split('/');
                    TreeNode padre = null;
                    string sublinea = (0 - nc.iLinea) + "|";
                    if (nc.nombre.Contains("/"))
                    {
                        // For account 3 and folder "INBOX/Clientes/2" the parent key is
                        // "-3|INBOX|Clientes". The node shows only "2" and is registered as
                        // "-3|INBOX|Clientes|2" for its own children.
                        sublinea += nc.nombre.Substring(0, nc.nombre.LastIndexOf("/")).Replace("/", "|");
                        if (dicImap.ContainsKey(sublinea))
                        {
                            string ln = nc.nombre.Substring(nc.nombre.LastIndexOf("/") + 1);
                            padre = dicImap[sublinea].Nodes.Add(ln);
                            padre.Tag = nc;
                            padre.Name = "I" + nc.id;
                            //marcar
                            if (MultiSeleccion)
                            {
                                // Preselection matches the full IMAP name exactly. NodosSeleccion
                                // is filled here directly rather than through AfterCheck, and a
                                // preselected folder does not check its ancestors.
                                padre.Checked = _preSeleccion?.Contains(nc.nombre) ?? false;
                                if (padre.Checked)
                                    NodosSeleccion.Add(padre);
                            }

                            dicImap.Add(linea + "|" + nc.nombre.Replace("/", "|"), padre);
                        }
                    }
                    else
                    {
                        // The check uses the bare folder name, while the key registered below is
                        // the account-prefixed "-3|INBOX" form.
                        if (!dicImap.ContainsKey(nc.nombre))
                        {
                            TreeNode tn = dicImap[linea];
                            padre = tn.Nodes.Add(nc.nombre);
                            padre.Tag = nc;
                            padre.Name = "I" + nc.id;
                            //marcar
                            if (MultiSeleccion)
                            {
                                padre.Checked = _preSeleccion?.Contains(nc.nombre) ?? false;
                                if (padre.Checked)
                                    NodosSeleccion.Add(padre);
                            }
                            dicImap.Add(linea + "|" + nc.nombre, padre);
                        }
                    }
                }
                // Only entries tagged with an account are roots. Every account found becomes a
                // root, even one with no folders, as long as some account returned folders.
                foreach (var nc in dicImap.Values)
                {
                    if (nc.Tag is cuencorreo)
                        treeMensajes.Nodes.Insert(0, nc);
                }
            }
            treeMensajes.ExpandAll();
        }
        /// <summary>
        /// Recorrer nodos abajo y arriba de forma recursiva asignando o quitando el valor de check y añadiendo o quitando de la lista NodosSeleccion
        /// </summary>
        private void RecorrerCheckNodos(TreeNode nodo, bool valor)
        {
            /*PROBLEMA, AL LLEGAR A UN NODO LLAMA AL AFTERCHECK Y SE ENCOLA LA HILERA QUE YA SE ESTA RECORRIENDO, POR ESO PONGO
             EL .BeginUpdate....*/
            nodo.Checked = valor;
            if (nodo.Checked != valor)
                return;
            // Checking propagates up through the ancestors, and unchecking down through the
            // descendants. A fixed folder whose change is cancelled stops the walk there.
            if (valor)
            {
                // Checking "INBOX/Clientes" also checks "INBOX" and the account root above it,
                // adding each to NodosSeleccion. Unchecking a node clears its whole subtree except
                // fixed folders.
                if (!NodosSeleccion.Contains(nodo)) NodosSeleccion.Add(nodo);
                if (nodo.Parent != null)
                    RecorrerCheckNodos(nodo.Parent, valor);
            }
            else
            {
                if (NodosSeleccion.Contains(nodo)) NodosSeleccion.Remove(nodo);
                foreach (TreeNode item in nodo.Nodes)
                    RecorrerCheckNodos(item, valor);
            }
        }
        private void frmSeleccionarCarpeta_Load(object sender, EventArgs e)
        {
            // Checkboxes must be on before the nodes are built, because crearNodos marks the
            // preselected folders.
            treeMensajes.CheckBoxes = MultiSeleccion;
            crearNodos();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSeleccionar_Click(object sender, EventArgs e)
        {
            // A highlighted node is required even in multi-select mode, where the result is the
            // checked set.
            if (treeMensajes.SelectedNode == null)
            {
                MessageBox.Show("Debe seleccionar una carpeta", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Level 0 is a root group or an account root. These are refused unless every folder is
            // allowed.
            if (!valenTodasCarpetas && treeMensajes.SelectedNode.Level <= 0)
            {
                MessageBox.Show("La carpeta seleccionada no es válida", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Multi-select reports OK and leaves the result in NodosSeleccion. Single select only
            // stores the node, so callers read nodoSeleccionado or carpetaSeleccionada rather than
            // the dialog result.
            if (MultiSeleccion)
                DialogResult = DialogResult.OK;
            else
                nodoSeleccionado = treeMensajes.SelectedNode;
            Close();
        }

        private void frmSeleccionarCarpeta_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt+S and Alt+C run the two buttons' actions. KeyPreview is switched off first so
            // the form stops seeing key presses before its child controls do.
            if (e.Alt && e.KeyCode.ToString() == "S")
            {
                KeyPreview = false;
                btnSeleccionar_Click(null, null);
            }
            else if (e.Alt && e.KeyCode.ToString() == "C")
            {
                KeyPreview = false;
                btnCancelar_Click(null, null);
            }
        }

        private void treeMensajes_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // In multi mode a double-click toggles the highlighted node's checkbox, which runs
            // BeforeCheck and AfterCheck like a click. In single mode it goes through the same
            // checks as the Seleccionar button.
            if (MultiSeleccion)
                treeMensajes.SelectedNode.Checked = !treeMensajes.SelectedNode.Checked;
            else
                btnSeleccionar_Click(null, null);
        }
        private void treeMensajes_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Checked)
            {
                if (!NodosSeleccion.Contains(e.Node)) NodosSeleccion.Add(e.Node);
            }
            else
            {
                if (NodosSeleccion.Contains(e.Node)) NodosSeleccion.Remove(e.Node);
            }
            treeMensajes.BeginUpdate();
            // The handler is detached while RecorrerCheckNodos sets Checked on other nodes, so
            // those changes do not re-enter it. BeforeCheck stays attached, so fixed folders can
            // still refuse the change.
            treeMensajes.AfterCheck -= treeMensajes_AfterCheck;

            RecorrerCheckNodos(e.Node, e.Node.Checked);

            treeMensajes.AfterCheck += treeMensajes_AfterCheck;
            treeMensajes.EndUpdate();
        }
        private void treeMensajes_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Only IMAP folders can be fixed: their full name must appear exactly in
            // CarpetasFijas. Local folders, account roots and a null CarpetasFijas never block a
            // change.
            if (e.Node.Tag is treeviewImap && (!String.IsNullOrWhiteSpace(((treeviewImap)e.Node.Tag).nombre) && CarpetasFijas?.Contains(((treeviewImap)e.Node.Tag).nombre) == true))
                e.Cancel = true;
        }

        /// <summary>
        /// Set by the constructor. When false, the outbox is hidden and root-level nodes cannot be
        /// chosen.
        /// </summary>
        public bool valenTodasCarpetas = false;
    }
}
