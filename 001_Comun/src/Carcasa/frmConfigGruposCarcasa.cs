/*
 * Lets the user arrange the company's shell modules into named groups using two trees:
 * arbolDisponibles shows the configurations that are not visible, and arbolSeleccionados shows the
 * group hierarchy with the visible modules placed under their groups. Every action edits the
 * in-memory lists Disponibles, Seleccionados and GruposCarcasa, and then ReasignarListas discards
 * both trees and rebuilds them from those lists, so list order is what the user sees. Group nodes
 * are named "grupo{id}" and tagged with the group id, while module nodes are named and tagged with
 * the access id; the code tells them apart by whether the name contains "grupo". Groups are
 * inserted in the database as soon as they are created, and renames are saved when a label edit
 * ends. Visibility, grouping, order and deletions are written only by btnAceptar_Click, and
 * btnSalir_Click deletes the groups created in this session.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;
using Controles.IxraLix;
using Modelo;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Entidades.Generic.Comun.Carcasa;

namespace Comun.Carcasa
{
    using static Modelo.Factorias.Servicios;
    public partial class frmConfigGruposCarcasa : LorreVik
    {
        /// <summary>
        /// Atributo que contendrá el contexto de usuario.
        /// </summary>
        private ContextoUsu _contexto;

        /// <summary>
        /// Every configuration loaded by CargarDatos. Each one normally sits in exactly one of
        /// Disponibles or Seleccionados, and btnAceptar_Click walks this list to decide what to
        /// save.
        /// </summary>
        private List<configGruposCarcasa> _gruposEmpresa;
        /// <summary>
        /// Configurations whose idGrupo or list was changed. btnAceptar_Click saves any entry found
        /// here even when its visible flag and order are unchanged, because a change of group alone
        /// would not otherwise be detected. Only Contains is used on it, so duplicate entries do no
        /// harm.
        /// </summary>
        private List<configGruposCarcasa> _gruposCambiados = new List<configGruposCarcasa>();

        /// <summary>
        /// Groups removed in the form. They stay in the database until btnAceptar_Click deletes
        /// them, so cancelling leaves them in place.
        /// </summary>
        private List<gruposCarcasa> _gruposAEliminar = new List<gruposCarcasa>();
        /// <summary>
        /// Groups already inserted in the database during this session, kept so that btnSalir_Click
        /// can delete them again on cancel.
        /// </summary>
        private List<gruposCarcasa> _gruposCreados = new List<gruposCarcasa>();

        /// <summary>
        /// The order of this list is the order of the root nodes in arbolDisponibles, and on save
        /// it becomes each hidden configuration's orden.
        /// </summary>
        public List<configGruposCarcasa> Disponibles { get; set; } = new List<configGruposCarcasa>();
        /// <summary>
        /// Flat list of the visible configurations across all groups. Its order decides the order
        /// of modules under each group node and becomes each configuration's orden on save.
        /// </summary>
        public List<configGruposCarcasa> Seleccionados { get; set; } = new List<configGruposCarcasa>();
        private List<accesosCarcasa> _accesosCarcasa = null;
        /// <summary>
        /// Loaded from the service on first read and cached for the life of the form. Every node
        /// label and the parent/child structure of modules come from this list.
        /// </summary>
        private List<accesosCarcasa> AccesosCarcasa
        {
            get
            {
                if (_accesosCarcasa == null) 
                    _accesosCarcasa = VisualizacionCarcasa.ObtenerAccesosCarcasa(_contexto.instancia, _contexto.numEmpresa, _contexto.operador);
                return _accesosCarcasa;
            }
        }
        private List<gruposCarcasa> _gruposCarcasa = null;
        /// <summary>
        /// Loaded on first read and sorted by idPadre and then orden. After that, the list order is
        /// the display order of sibling groups, because CrearNodoPadre adds children in list order.
        /// The move buttons reorder it in place and btnAceptar_Click saves the resulting positions.
        /// </summary>
        private List<gruposCarcasa> GruposCarcasa
        {
            get
            {
                if (_gruposCarcasa == null)
                    _gruposCarcasa = ServicioCarcasa.ObtenerGruposCarcasa(_contexto.instancia, _contexto.numEmpresa)
                        .OrderBy(g => g.idPadre)
                        .ThenBy(g => g.orden)
                        .ToList();
                return _gruposCarcasa;
            }
        }

        private Timer _doubleClickTimer = null;
        /// <summary>
        /// One-shot timer that detects a second, slow click on an already selected node. Its
        /// interval is one millisecond longer than the system double-click time, so it fires only
        /// if no double-click has stopped it first. When it fires, the label edit starts.
        /// </summary>
        private Timer DoubleClickTimer 
        {
            get
            {
                if (_doubleClickTimer == null) 
                {
                    _doubleClickTimer = new Timer();
                    _doubleClickTimer.Interval = SystemInformation.DoubleClickTime + 1;
                    _doubleClickTimer.Tick += DoubleClickTimer_Tick;
                }
                return _doubleClickTimer;
            }
        }

        #region Constructores

        /// <summary>
        /// The context must be stored before anything reads AccesosCarcasa or GruposCarcasa,
        /// because both use it on their first load.
        /// </summary>
        public frmConfigGruposCarcasa(ContextoUsu contexto)
        {
            _contexto = contexto;

            InitializeComponent();

            // Selects the node on any mouse button, so a right-click also selects it. The context
            // menu then acts on the node that was clicked.
            arbolDisponibles.NodeMouseClick += (sender, args) => arbolDisponibles.SelectedNode = args.Node;
            arbolSeleccionados.NodeMouseClick += (sender, args) =>
            {
                // A left click on a node that is already selected starts the timer. If the click
                // turns into a double-click, btnIzq_Click stops the timer, so the label edit
                // happens only after a slow second click.
                if (arbolSeleccionados.SelectedNode == args.Node && args.Button == MouseButtons.Left)
                    DoubleClickTimer.Start();
                arbolSeleccionados.SelectedNode = args.Node;
            };
            // A double-click removes the module from its group (btnIzq_Click), and a double-click
            // in the other tree adds a module (btnDer_Click).
            arbolSeleccionados.NodeMouseDoubleClick += (sender, args) => btnIzq_Click(sender, args);
            arbolDisponibles.NodeMouseDoubleClick += (sender, args) => btnDer_Click(sender, args);
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Obtiene los datos a visualizar en ambas listas
        /// </summary>
        private void CargarDatos() 
        {
            // The visible flag splits the configurations: 1 means shown in a group, 0 means
            // available. Only the visible ones are sorted by their saved orden; the available ones
            // keep the order the service returned them in.
            _gruposEmpresa = VisualizacionCarcasa.ObtenerGruposCarcasa(_contexto.instancia, _contexto.numEmpresa, _contexto.operador);

            Seleccionados = _gruposEmpresa.Where(a => a.visible == 1).OrderBy(a => a.orden).ToList();
            Disponibles = _gruposEmpresa.Where(a => a.visible == 0).ToList();

            ReasignarListas();
        }

        /// <summary>
        /// Rebuilds both trees from the lists. seleccionarNodo controls whether the previous
        /// selection is restored, and expandirDisponibles controls whether the restored node in
        /// arbolDisponibles is expanded.
        /// </summary>
        private void ReasignarListas(bool seleccionarNodo = true, bool expandirDisponibles = true)
        {
            // The old TreeNode objects are thrown away, so the selection is remembered by Name and
            // looked up again afterwards. The parent is taken when there is one: a module selected
            // under group 3 is restored as the node "grupo3".
            var nodoDisponiblesSel = arbolDisponibles.SelectedNode?.Parent ?? arbolDisponibles.SelectedNode;
            var nodoSeleccionadosSel = arbolSeleccionados.SelectedNode?.Parent ?? arbolSeleccionados.SelectedNode;

            arbolDisponibles.Nodes.Clear();
            arbolSeleccionados.Nodes.Clear();

            // Only configurations with a top-level access produce a root here; CrearNodo skips the
            // others.
            foreach(var disponible in Disponibles) 
            {
                var acceso = AccesosCarcasa.FirstOrDefault(a => a.id == disponible.idAcceso);
                CrearNodo(arbolDisponibles, acceso, false);
            }

            // Group nodes must exist before the module loop below, because CrearNodo finds its
            // target group by node name. It also means subgroup nodes always come before module
            // nodes under the same parent.
            CrearNodosGrupo();

            foreach(var seleccionado in Seleccionados) 
            {
                var acceso = AccesosCarcasa.FirstOrDefault(a => a.id == seleccionado.idAcceso);
                CrearNodo(arbolSeleccionados, acceso, true, seleccionado);
            }

            if (seleccionarNodo) 
            {
                if (nodoDisponiblesSel != null) 
                    SeleccionarNodo(nodoDisponiblesSel.Name, arbolDisponibles, expandirDisponibles);

                if (nodoSeleccionadosSel != null) 
                    SeleccionarNodo(nodoSeleccionadosSel.Name, arbolSeleccionados);
            }
        }

        /// <summary>
        /// Adds the node for one group under the node named after its idPadre. If no such node is
        /// found, which is the case for the root value 0, the node goes at the root. It then
        /// recurses into the group's children in GruposCarcasa order, so parents are always built
        /// before their children.
        /// </summary>
        private void CrearNodoPadre(gruposCarcasa grupo) 
        {
            if (grupo == null)
                return;

            var padres = arbolSeleccionados.Nodes.Find(string.Format("grupo{0}", grupo.idPadre), true);
            if (padres.Length == 0) 
            {
                TreeNode padre = new TreeNode(grupo.texto)
                {
                    Name = string.Format("grupo{0}", grupo.id),
                    Tag = grupo.id,
                    ContextMenuStrip = mnuGrupos
                };
                arbolSeleccionados.Nodes.Add(padre);

                var hijos = GruposCarcasa.Where(g => g.idPadre == grupo.id);
                foreach (var hijo in hijos)
                    CrearNodoPadre(hijo);
            }
            else 
            {
                var nodoPadre = padres[0];

                TreeNode padre = new TreeNode(grupo.texto)
                {
                    Name = string.Format("grupo{0}", grupo.id),
                    Tag = grupo.id,
                    ContextMenuStrip = mnuGrupos
                };
                nodoPadre.Nodes.Add(padre);

                var hijos = GruposCarcasa.Where(g => g.idPadre == grupo.id);
                foreach (var hijo in hijos)
                    CrearNodoPadre(hijo);
            }
        }

        /// <summary>
        /// Starts the recursion from the root groups (idPadre 0); CrearNodoPadre adds every
        /// descendant.
        /// </summary>
        private void CrearNodosGrupo()
        {
            var grupos = GruposCarcasa.Where(g => g.idPadre == 0);
            foreach (var grupo in grupos)
                CrearNodoPadre(grupo);
        }

        /// <summary>
        /// Builds the node for one access, with its child accesses beneath it, and places it either
        /// under its group (selected tree) or at the root (available tree). A null access, for
        /// example when a configuration points to an id missing from AccesosCarcasa, adds nothing.
        /// </summary>
        private void CrearNodo(MNTreeView treeView, accesosCarcasa acceso, bool seleccionados, configGruposCarcasa configGrupo = null) 
        {
            if (acceso == null)
                return;

            // In the available tree only top-level accesses become roots, and their children
            // appear beneath them through CrearNodosHijos. In the selected tree every selected
            // configuration gets its own node, child accesses included.
            if (seleccionados || acceso.idPadre == 0) 
            {
                TreeNode nodo = new TreeNode(VisualizacionCarcasa.ObtenerEtiqueta(_contexto.instancia, _contexto.numEmpresa, acceso))
                {
                    Tag = acceso.id,
                    Name = acceso.id.ToString()
                };

                // Recorrido hacia los accesos principales
                if (AccesosCarcasa.Count(a => a.idPadre == acceso.id) > 0)
                    nodo = CrearNodosHijos(acceso, nodo, seleccionados);

                if (nodo != null)
                {
                    // The target is the group node named after configGrupo.idGrupo. If idGrupo is
                    // null the key becomes just "grupo", which matches no node name, and the
                    // module is not shown anywhere in the tree.
                    if (seleccionados || configGrupo != null)
                    {
                        var grupos = treeView.Nodes.Find(string.Format("grupo{0}", configGrupo.idGrupo), true);
                        if (grupos.Length > 0) 
                        {
                            var grupo = grupos[0];
                            grupo.Nodes.Add(nodo);
                        }
                    }
                    else
                        treeView.Nodes.Add(nodo);
                }
            }
        }

        /// <summary>
        /// Adds the child accesses of acceso below nodoPadre, recursing for children that have
        /// children of their own, and returns nodoPadre. It returns null only when acceso is null.
        /// </summary>
        private TreeNode CrearNodosHijos(accesosCarcasa acceso, TreeNode nodoPadre, bool seleccionados)
        {
            if (acceso == null)
                return null;

            var hijos = AccesosCarcasa.Where(a => a.idPadre == acceso.id).ToList();
            foreach (var hijo in hijos) 
            {
                // Skips a child that is itself selected, because it gets its own node under its
                // group. This applies in both trees, so an available parent module is shown
                // without the children that have been moved into groups.
                if (hijo.id != acceso.id && !Seleccionados.Exists(s => s.idAcceso == hijo.id)) 
                {
                    TreeNode nodo = null;
                    if (AccesosCarcasa.Count(a => a.idPadre == hijo.id) > 0)
                    {
                        nodo = new TreeNode(VisualizacionCarcasa.ObtenerEtiqueta(_contexto.instancia, _contexto.numEmpresa, hijo))
                        {
                            Tag = hijo.id,
                            Name = hijo.id.ToString()
                        };

                        var nodoHijo = CrearNodosHijos(hijo, nodo, seleccionados);
                        if (nodoHijo != null)
                            nodoPadre.Nodes.Add(nodoHijo);
                    }
                    else 
                    {
                        nodo = new TreeNode(VisualizacionCarcasa.ObtenerEtiqueta(_contexto.instancia, _contexto.numEmpresa, hijo))
                        {
                            Tag = hijo.id,
                            Name = hijo.id.ToString()
                        };
                        nodoPadre.Nodes.Add(nodo);
                    }
                }                   
            }
            return nodoPadre;
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Evento que salta al cargar el formulario. 
        /// Obtiene los datos con los que se rellenarán ambos listboxes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmConfigCarcasa_Load(object sender, EventArgs e) 
        {
            // The data is loaded in Load rather than in the constructor, so the trees already
            // exist when they are filled.
            CargarDatos();  
        }

        private void DoubleClickTimer_Tick(object sender, EventArgs e)
        {
            // Stopped first so the one-shot timer does not fire again while the label is being
            // edited.
            _doubleClickTimer.Stop();
            EditarEtiqueta();
        }

        /// <summary>
        /// Añade el campo seleccionado a la derecha.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDer_Click(object sender, EventArgs e)
        {
            // Requires an available module and, on the right, a group node, because the module's
            // idGrupo is taken from that group node's Tag.
            if (arbolDisponibles.SelectedNode == null)
                MessageBoxHelper.ShowWarning("Debes seleccionar un módulo");
            else if (arbolSeleccionados.SelectedNode == null || !arbolSeleccionados.SelectedNode.Name.Contains("grupo"))
                MessageBoxHelper.ShowWarning("Debes seleccionar el grupo al que añadir el módulo");
            else
            {
                // Only matches if the chosen node has its own configuration in Disponibles. A
                // child access shown only as part of a parent's subtree has none, so nothing
                // happens for it.
                var dato = Disponibles.FirstOrDefault(d => d.idAcceso == (int)arbolDisponibles.SelectedNode.Tag);
                if (dato != null) 
                {
                    Disponibles.Remove(dato);
                    dato.idGrupo = (int)arbolSeleccionados.SelectedNode.Tag;
                    _gruposCambiados.Add(dato);
                    Seleccionados.Add(dato);
                    ReasignarListas();

                    // After the rebuild, ReasignarListas has restored the previous selection. This
                    // line then selects and expands the target group explicitly, so the new module
                    // is visible.
                    SeleccionarNodo(string.Format("grupo{0}", dato.idGrupo), arbolSeleccionados);
                }
            }
        }

        /// <summary>
        /// Creates a new root group from the chosen available module and inserts it in the database
        /// at once. If the module has child accesses, the group is empty of idConfAcceso and the
        /// children's available configurations are moved into it. If it has none, the group stands
        /// for the module itself through idConfAcceso, which btnIzq_Click and EliminarGrupo use
        /// later to send the module back.
        /// </summary>
        private void btnAñadirComoGrupo_Click(object sender, EventArgs e)
        {
            if (arbolDisponibles.SelectedNode == null)
                MessageBoxHelper.ShowWarning("Debes seleccionar un módulo");
            else
            {
                var acceso = Disponibles.FirstOrDefault(d => d.idAcceso == (int)arbolDisponibles.SelectedNode.Tag);
                var accesoCarcasa = AccesosCarcasa.FirstOrDefault(a => a.id == acceso?.idAcceso);

                // Obtiene los módulos hijos del acceso seleccionado; si los tiene, son ellos los que se añaden al nuevo grupo
                var modulosPadre = AccesosCarcasa.Where(a => a.idPadre == accesoCarcasa?.id).ToList();

                gruposCarcasa grupo = new gruposCarcasa()
                {
                    texto = VisualizacionCarcasa.ObtenerEtiqueta(_contexto.instancia, _contexto.numEmpresa, accesoCarcasa),
                    orden = 0,
                    numEmpresa = _contexto.numEmpresa,
                    idPadre = 0,
                    idConfAcceso = modulosPadre.Count <= 0 ? (int?)acceso.idAcceso : null
                };

                // The group is inserted now, not on save, because grupo.id is needed right below
                // to link modules and find the new node. That is why it is also recorded in
                // _gruposCreados for rollback on cancel.
                ServicioCarcasa.CrearGruposCarcasa(_contexto.instancia, grupo, false);

                GruposCarcasa.Add(grupo);
                _gruposCreados.Add(grupo);

                if (modulosPadre.Count > 0)
                {
                    var idsAcceso = modulosPadre.Select(h => h.id).ToArray();
                    // Only children that are still available are moved, in their saved order. The
                    // parent module's own configuration stays in Disponibles.
                    var disponiblesHijos = Disponibles.Where(d => idsAcceso.Contains(d.idAcceso)).OrderBy(o => o.orden).ToList();

                    foreach (var modulo in disponiblesHijos) 
                    {
                        Disponibles.Remove(modulo);
                        modulo.idGrupo = grupo.id;
                        _gruposCambiados.Add(modulo);
                        Seleccionados.Add(modulo);
                    }
                }
                else 
                {
                    // The configuration is moved without setting idGrupo. The group refers to it
                    // through idConfAcceso instead.
                    Disponibles.Remove(acceso);
                    Seleccionados.Add(acceso);
                }

                ReasignarListas();

                SeleccionarNodo(string.Format("grupo{0}", grupo.id), arbolSeleccionados);
                // The new group is selected and its label opens for editing straight away, so the
                // user can rename it. The rename is saved in arbolSeleccionados_AfterLabelEdit.
                EditarEtiqueta();
            }
        }

        /// <summary>
        /// Elimina el campo selecccionado de la derecha.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIzq_Click(object sender, EventArgs e)
        {
            // Sends the selected module back to the available list. If the selected node is a
            // group that stands for a module, that group is removed and queued for deletion.
            if (arbolSeleccionados.SelectedNode == null)
                return;

            // The same Tag is looked up both as an access id in Seleccionados and as a group id in
            // GruposCarcasa, because the selected node can be either kind.
            var dato = Seleccionados.FirstOrDefault(d => d.idAcceso == (int)arbolSeleccionados.SelectedNode.Tag);
            var grupo = GruposCarcasa.FirstOrDefault(d => d.id == (int)arbolSeleccionados.SelectedNode.Tag);

            if (grupo?.idConfAcceso != null) 
            {
                // For a group created from a single module, the module is found through
                // idConfAcceso in the full list, and the group is dropped from the tree and queued
                // for deletion on save.
                dato = _gruposEmpresa.FirstOrDefault(d => d.idAcceso == grupo.idConfAcceso);
                grupo.idConfAcceso = null;
                GruposCarcasa.Remove(grupo);
                _gruposAEliminar.Add(grupo);
            }

            if (dato != null)
            {
                Seleccionados.Remove(dato);
                dato.idGrupo = null;
                _gruposCambiados.Add(dato);
                Disponibles.Add(dato);
                
                // Not expanding the available tree keeps it from opening the node the module has
                // just returned to.
                ReasignarListas(expandirDisponibles: false);
            }
            // Stops a pending slow-click timer, so a double-click that lands here does not also
            // start a label edit.
            DoubleClickTimer.Stop();
        }

        /// <summary>
        /// Añade todo los accesos padres a la derecha.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDerTodos_Click(object sender, EventArgs e)
        {
            // Moves the configurations of all top-level accesses into the selected group and
            // empties the available list. Configurations of child accesses end up in neither list.
            if (arbolSeleccionados.SelectedNode == null || !arbolSeleccionados.SelectedNode.Name.Contains("grupo"))
                MessageBoxHelper.ShowWarning("Debes seleccionar el grupo al que añadir el módulo");
            else
            {
                var accesosPadre = AccesosCarcasa.Where(a => a.idPadre == 0).ToList();

                Disponibles.Clear();
                Seleccionados.Clear();
                Seleccionados.AddRange(_gruposEmpresa.Where(a => accesosPadre.Exists(ap => ap.id == a.idAcceso)));
                Seleccionados.ForEach(s => 
                {
                    // Every configuration gets the same group id, taken from the selected group
                    // node's Tag.
                    s.idGrupo = (int)arbolSeleccionados.SelectedNode.Tag;
                    _gruposCambiados.Add(s);
                });
                ReasignarListas();
            }
        }

        /// <summary>
        /// Elimina todos los elementos seleccionados.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIzqTodos_Click(object sender, EventArgs e)
        {
            // Returns every configuration to the available list, clears its group, and queues for
            // deletion every group that stands for a single module. Those groups remain in
            // GruposCarcasa until the form is saved.
            Disponibles.Clear();
            Seleccionados.Clear();
            Disponibles.AddRange(_gruposEmpresa);
            Disponibles.ForEach(d => 
            {
                d.idGrupo = null;
                _gruposCambiados.Add(d);
            });

            var grupos = GruposCarcasa.Where(g => g.idConfAcceso != null).ToList();
            _gruposAEliminar.AddRange(grupos);

            ReasignarListas();
        }

        private void btnOrdAlfabDisp_Click(object sender, EventArgs e)
        {
            // Sorts by the displayed label. Because only top-level configurations become roots,
            // this is the order of the roots in arbolDisponibles.
            Disponibles = Disponibles.OrderBy(d => VisualizacionCarcasa.ObtenerEtiqueta(_contexto.instancia, _contexto.numEmpresa, AccesosCarcasa.FirstOrDefault(a => a.id == d.idAcceso))).ToList();
            ReasignarListas();
        }

        private void btnOrdAlfabSel_Click(object sender, EventArgs e)
        {
            // Sorts the modules by label and the groups by parent and then text. Since the tree
            // shows siblings in list order, groups end up alphabetical within each parent.
            Seleccionados = Seleccionados.OrderBy(s => VisualizacionCarcasa.ObtenerEtiqueta(_contexto.instancia, _contexto.numEmpresa, AccesosCarcasa.FirstOrDefault(a => a.id == s.idAcceso))).ToList();
            _gruposCarcasa = GruposCarcasa.OrderBy(g => g.idPadre).ThenBy(g => g.texto).ToList();

            ReasignarListas();
        }

        /// <summary>
        /// Guarda realizando las modificaciones seleccionadas en la base de datos.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Recorrido módulos disponibles y seleccionados
            foreach (var conf in _gruposEmpresa)
            {
                // IndexOf is used both as the membership test and as the new orden. The value is
                // the position in the whole flat list, not within a group: the third entry of
                // Seleccionados gets visible 1 and orden 2. A configuration in neither list gets
                // visible 0 and orden -1.
                var seleccionado = Seleccionados.IndexOf(conf) > -1;
                var orden = (short)(seleccionado ? Seleccionados.IndexOf(conf) : Disponibles.IndexOf(conf));

                // Solo actualiza si ha cambiado el estado o se han reordenado los datos
                if (conf.visible != Convert.ToInt16(seleccionado) || conf.orden != orden || _gruposCambiados.Contains(conf))
                {
                    // The order is computed again here with the same value as above.
                    conf.visible = Convert.ToInt16(seleccionado);
                    conf.orden = (short)(seleccionado ? Seleccionados.IndexOf(conf) : Disponibles.IndexOf(conf));
                    ServicioCarcasa.ActualizarConfigGruposCarcasa(_contexto.instancia, conf);
                }
            }

            // Recorrido grupos
            foreach (var grupo in GruposCarcasa) 
            {
                // Each group's orden becomes its node's index among its siblings, modules
                // included. A group with no node keeps its previous orden. Every group is written,
                // whether or not it changed.
                var grupos = arbolSeleccionados.Nodes.Find(string.Format("grupo{0}", grupo.id), true);
                TreeNode nodoGrupo = null;
                if (grupos.Length > 0)
                    nodoGrupo = grupos[0];

                if (nodoGrupo != null)
                    grupo.orden = (short)nodoGrupo.Index;

                ServicioCarcasa.ActualizarGruposCarcasa(_contexto.instancia, grupo);
            }

            // Deletions come last, after the updates above. A group queued by btnIzqTodos_Click is
            // still in GruposCarcasa, so it is updated before it is deleted.
            foreach (var grupo in _gruposAEliminar)
                ServicioCarcasa.EliminarGruposCarcasa(_contexto.instancia, _contexto.numEmpresa, grupo.id);
        }

        /// <summary>
        /// Cierra el formulario en caso de querer realizar cambios.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSalir_Click(object sender, EventArgs e)
        {
            // Groups were inserted as soon as they were created, so cancelling has to delete them
            // explicitly. Deletions queued in _gruposAEliminar are simply dropped.
            _gruposCreados.ForEach(g => ServicioCarcasa.EliminarGruposCarcasa(_contexto.instancia, _contexto.numEmpresa, g.id));

            DialogResult = DialogResult.Cancel;
        }

        private void btnSubir_Click(object sender, EventArgs e)
        {
            // Realiza el intercambio hacia arriba del grupo seleccionado
            if (arbolSeleccionados.SelectedNode != null)
            {
                // For a group the step works on GruposCarcasa. For a module it works on
                // Seleccionados.
                var esGrupo = arbolSeleccionados.SelectedNode.Name.Contains("grupo");
                var indiceActual = -1;
                var indiceNuevo = -1;
                string id = null;
                if (esGrupo) 
                {
                    indiceActual = GruposCarcasa.FindIndex(g => g.id == (int)arbolSeleccionados.SelectedNode.Tag);
                    // The node's index among its siblings decides whether it can move up. The swap
                    // itself, however, is done in the flat list: with [A, B, C] at the root,
                    // selecting B moves it from 1 to 0, giving [B, A, C]. This changes the display
                    // only when the previous list entry is a sibling.
                    indiceNuevo = arbolSeleccionados.SelectedNode.Index;
                    id = arbolSeleccionados.SelectedNode.Name;
                }
                else 
                {
                    indiceActual = Seleccionados.FindIndex(s => s.idAcceso == (int)arbolSeleccionados.SelectedNode.Tag);
                    // For modules the limit is the position in the flat Seleccionados list, so a
                    // module can swap with the previous entry whatever group that entry belongs
                    // to.
                    indiceNuevo = indiceActual;
                    id = arbolSeleccionados.SelectedNode.Tag.ToString();
                }

                if (indiceNuevo > 0) 
                {
                    if (esGrupo)
                    {
                        var grupo = GruposCarcasa[indiceActual];
                        GruposCarcasa.Remove(grupo);
                        GruposCarcasa.Insert(indiceActual - 1, grupo);
                    }
                    else 
                    {
                        var seleccionado = Seleccionados[indiceActual];
                        Seleccionados.Remove(seleccionado);
                        Seleccionados.Insert(indiceActual - 1, seleccionado);
                    }

                    // The selection is not restored by ReasignarListas. Instead the moved node
                    // itself is selected by name without expanding it, so repeated clicks keep
                    // moving the same node.
                    ReasignarListas(false);
                    SeleccionarNodo(id, arbolSeleccionados, false);
                }
            }
        }

        private void btnBajar_Click(object sender, EventArgs e)
        {
            // Realiza el intercambio hacia abajo del grupo seleccionado
            if (arbolSeleccionados.SelectedNode != null)
            {
                var esGrupo = arbolSeleccionados.SelectedNode.Name.Contains("grupo");
                var indiceActual = -1;
                var indiceNuevo = -1;
                // Last valid sibling index. For a subgroup it is the parent node's child count
                // minus one, which also counts module nodes. For a root group it is the number of
                // root nodes minus one, and for a module it is the last index in Seleccionados.
                var indiceMaximo = -1;
                string id = null;
                if (esGrupo)
                {
                    indiceActual = GruposCarcasa.FindIndex(g => g.id == (int)arbolSeleccionados.SelectedNode.Tag);
                    indiceNuevo = arbolSeleccionados.SelectedNode.Index;

                    var grupo = GruposCarcasa[indiceActual];
                    if (grupo.idPadre > 0)
                    {
                        var nodosPadre = arbolSeleccionados.Nodes.Find(string.Format("grupo{0}", grupo.idPadre), true);
                        if (nodosPadre.Length > 0)
                            indiceMaximo = nodosPadre[0].Nodes.Count - 1;  
                    }
                    else
                        indiceMaximo = arbolSeleccionados.Nodes.Count - 1;

                    id = arbolSeleccionados.SelectedNode.Name;
                }
                else
                {
                    indiceActual = Seleccionados.FindIndex(s => s.idAcceso == (int)arbolSeleccionados.SelectedNode.Tag);
                    indiceNuevo = indiceActual;
                    indiceMaximo = Seleccionados.Count - 1;
                    id = arbolSeleccionados.SelectedNode.Tag.ToString();
                }

                // The same flat-list swap as in btnSubir_Click, one position towards the end.
                if (indiceNuevo < indiceMaximo)
                {
                    if (esGrupo)
                    {
                        var grupo = GruposCarcasa[indiceActual];
                        GruposCarcasa.Remove(grupo);
                        GruposCarcasa.Insert(indiceActual + 1, grupo);
                    }
                    else
                    {
                        var seleccionado = Seleccionados[indiceActual];
                        Seleccionados.Remove(seleccionado);
                        Seleccionados.Insert(indiceActual + 1, seleccionado);
                    }

                    ReasignarListas(false);
                    SeleccionarNodo(id, arbolSeleccionados, false);
                }
            }
        }

        /// <summary>
        /// Moves the selected node to the first position. A module is inserted at index 0 of
        /// Seleccionados, so it becomes the first module under its group, although subgroup nodes
        /// still come before it.
        /// </summary>
        private void btnSubirTodo_Click(object sender, EventArgs e)
        {
            if (arbolSeleccionados.SelectedNode != null)
            {
                string id = null;
                var esGrupo = arbolSeleccionados.SelectedNode.Name.Contains("grupo");

                if (esGrupo) 
                {
                    id = arbolSeleccionados.SelectedNode.Name;
                    var indiceActual = GruposCarcasa.FindIndex(g => g.id == (int)arbolSeleccionados.SelectedNode.Tag);

                    // Index 0 of the flat list puts a root group ahead of every other group, so it
                    // becomes the first root node. For a subgroup, the target is the position in
                    // GruposCarcasa of the group behind the parent's first child node.
                    int nuevoIndice = 0;
                    var grupo = GruposCarcasa[indiceActual];
                    if (grupo.idPadre > 0)
                    {
                        var nodosPadre = arbolSeleccionados.Nodes.Find(string.Format("grupo{0}", grupo.idPadre), true);
                        if (nodosPadre.Length > 0)
                        {
                            nuevoIndice = GruposCarcasa.FindIndex(g => g.id == (int)nodosPadre[0].Nodes[0].Tag);
                            GruposCarcasa.Remove(grupo);
                            GruposCarcasa.Insert(nuevoIndice, grupo);
                        }
                    }
                    // When the group is already at nuevoIndice, removing and inserting it at the
                    // same index leaves the list as it was, so repeating the move after the
                    // subgroup branch changes nothing further.
                    GruposCarcasa.Remove(grupo);
                    GruposCarcasa.Insert(nuevoIndice, grupo);
                }
                else 
                {
                    id = arbolSeleccionados.SelectedNode.Tag.ToString();
                    var seleccionado = Seleccionados.FirstOrDefault(s => s.idAcceso == (int)arbolSeleccionados.SelectedNode.Tag);
                    Seleccionados.Remove(seleccionado);
                    Seleccionados.Insert(0, seleccionado);
                }

                ReasignarListas(false);
                SeleccionarNodo(id, arbolSeleccionados, false);
            }
        }

        private void btnBajarTodo_Click(object sender, EventArgs e)
        {
            if (arbolSeleccionados.SelectedNode != null)
            {
                string id = null;
                var esGrupo = arbolSeleccionados.SelectedNode.Name.Contains("grupo");

                if (esGrupo)
                {
                    id = arbolSeleccionados.SelectedNode.Name;
                    var indiceActual = GruposCarcasa.FindIndex(g => g.id == (int)arbolSeleccionados.SelectedNode.Tag);

                    // With the root groups at the start of the list, this is the last root
                    // position. With [A, B, C, D] where D is a subgroup, the count is 3 and the
                    // index is 2, so moving A gives [B, C, A, D].
                    int indiceNuevo = GruposCarcasa.Count(g => g.idPadre == 0) - 1;
                    var grupo = GruposCarcasa[indiceActual];
                    if (grupo.idPadre > 0)
                    {
                        var nodosPadre = arbolSeleccionados.Nodes.Find(string.Format("grupo{0}", grupo.idPadre), true);
                        if (nodosPadre.Length > 0)
                        {
                            // For a subgroup, the target is the list position of the last group
                            // node under the same parent, ignoring module nodes.
                            indiceNuevo = GruposCarcasa.FindIndex(g => g.id == (int)nodosPadre[0].Nodes.Cast<TreeNode>().Last(n => n.Name.Contains("grupo")).Tag);
                            GruposCarcasa.Remove(grupo);
                            GruposCarcasa.Insert(indiceNuevo, grupo);
                        }
                    }
                    GruposCarcasa.Remove(grupo);
                    GruposCarcasa.Insert(indiceNuevo, grupo);
                }
                else
                {
                    id = arbolSeleccionados.SelectedNode.Tag.ToString();
                    var seleccionado = Seleccionados.FirstOrDefault(s => s.idAcceso == (int)arbolSeleccionados.SelectedNode.Tag);
                    Seleccionados.Remove(seleccionado);
                    // After the removal, Count is the end of the list, so this appends the module
                    // and it becomes the last module under its group.
                    Seleccionados.Insert(Seleccionados.Count, seleccionado);
                }

                ReasignarListas(false);
                SeleccionarNodo(id, arbolSeleccionados, false);
            }
        }

        /// <summary>
        /// Adds a root group named "Nuevo Grupo" and inserts it in the database at once, so that
        /// its id exists for the node name. It is then selected and opened for label editing.
        /// </summary>
        private void btnNuevoGrupo_Click(object sender, EventArgs e)
        {
            gruposCarcasa nuevoGrupo = new gruposCarcasa()
            {
                texto = "Nuevo Grupo",
                orden = 0,
                numEmpresa = _contexto.numEmpresa,
                idPadre = 0
            };
            ServicioCarcasa.CrearGruposCarcasa(_contexto.instancia, nuevoGrupo, false);
            GruposCarcasa.Add(nuevoGrupo);
            _gruposCreados.Add(nuevoGrupo);

            ReasignarListas();

            SeleccionarNodo(string.Format("grupo{0}", nuevoGrupo.id), arbolSeleccionados, false);
            EditarEtiqueta();
        }

        /// <summary>
        /// Finds a node by Name at any depth and selects the first match. It optionally expands the
        /// node and then gives the tree focus. If nothing matches, the selection stays as it is.
        /// </summary>
        private void SeleccionarNodo(string id, MNTreeView arbol, bool expandir = true)
        {
            var nodo = arbol.Nodes.Find(id, true);
            if (nodo.Length > 0)
            {
                arbol.SelectedNode = nodo[0];
                if (expandir)   
                    arbol.SelectedNode.Expand();
                arbol.Focus();
            }
        }

        /// <summary>
        /// A null or empty label, as on a cancelled edit, is rejected and the old text is kept.
        /// Otherwise the rename is saved to the database immediately, without waiting for
        /// btnAceptar_Click.
        /// </summary>
        private void arbolSeleccionados_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (string.IsNullOrEmpty(e.Label))
                e.Node.EndEdit(true);
            else
            {
                var grupo = GruposCarcasa.FirstOrDefault(g => g.id == (int)e.Node.Tag);

                // LabelEdit is switched off again, so only EditarEtiqueta can start an edit and a
                // plain click cannot.
                e.Node.EndEdit(false);
                ((MNTreeView)sender).LabelEdit = false;

                grupo.texto = e.Label;
                ServicioCarcasa.ActualizarGruposCarcasa(_contexto.instancia, grupo);
            }
        }

        /// <summary>
        /// The context menu is attached only to group nodes, and right-clicking selects the node
        /// first, so SelectedNode is the parent group. Its current child count, modules included,
        /// becomes the new subgroup's orden.
        /// </summary>
        private void mnuNuevoSubgrupo_Click(object sender, EventArgs e)
        {
            gruposCarcasa nuevoGrupo = new gruposCarcasa()
            {
                texto = "Nuevo Grupo",
                orden = (short)arbolSeleccionados.SelectedNode.Nodes.Count,
                numEmpresa = _contexto.numEmpresa,
                idPadre = (int)arbolSeleccionados.SelectedNode.Tag
            };
            ServicioCarcasa.CrearGruposCarcasa(_contexto.instancia, nuevoGrupo, false);
            GruposCarcasa.Add(nuevoGrupo);
            // The list is sorted again so the new subgroup is placed among its siblings by orden
            // before the trees are rebuilt.
            _gruposCarcasa = GruposCarcasa
                .OrderBy(g => g.idPadre)
                .ThenBy(g => g.orden)
                .ToList();
            _gruposCreados.Add(nuevoGrupo);
            ReasignarListas(false);

            SeleccionarNodo(string.Format("grupo{0}", nuevoGrupo.id), arbolSeleccionados, false);
            EditarEtiqueta();
        }

        private void mnuModificarEtiqueta_Click(object sender, EventArgs e)
        {
            EditarEtiqueta();
        }

        /// <summary>
        /// Only group names can be edited. Module labels come from ObtenerEtiqueta and are never
        /// edited here.
        /// </summary>
        private void EditarEtiqueta() 
        {
            if (arbolSeleccionados.SelectedNode.Name.Contains("grupo"))
            {
                arbolSeleccionados.LabelEdit = true;
                arbolSeleccionados.SelectedNode.BeginEdit();
            }
        }

        /// <summary>
        /// Removes the selected group together with its subgroups, and sends every module inside
        /// back to the available list. The user is asked to confirm only when the group has child
        /// nodes.
        /// </summary>
        private void mnuEliminarGrupo_Click(object sender, EventArgs e)
        {
            bool eliminarGrupo = true;
            if (arbolSeleccionados.SelectedNode.Nodes.Count > 0)
                eliminarGrupo = MessageBoxHelper.Confirm("El grupo que deseas eliminar no está vacío, se eliminaran los subgrupos y módulos que cotiene.\n¿Deseas continuar?");

            if (eliminarGrupo) 
            {
                EliminarGrupo(arbolSeleccionados.SelectedNode);
                // The old node is still intact here, even though EliminarGrupo has already removed
                // its group from the list, so its children can still be walked before
                // ReasignarListas discards them.
                EliminarNodos(arbolSeleccionados.SelectedNode.Nodes);
                ReasignarListas();
            }
        }

        /// <summary>
        /// Handles one node: a module node is ignored. A group is queued for deletion and removed
        /// from GruposCarcasa. If the group stands for a single module, that module is returned to
        /// the available list first.
        /// </summary>
        private void EliminarGrupo(TreeNode nodo)
        {
            if (nodo.Name.Contains("grupo")) 
            {
                int idGrupo = (int)nodo.Tag;
                var grupo = GruposCarcasa.FirstOrDefault(g => g.id == idGrupo);
                if (grupo != null) 
                {
                    if (grupo.idConfAcceso != null) 
                    {
                        var seleccionado = Seleccionados.FirstOrDefault(s => s.idAcceso == grupo.idConfAcceso);
                        if (seleccionado != null) 
                        {
                            _gruposCambiados.Add(seleccionado);
                            Seleccionados.Remove(seleccionado);
                            Disponibles.Add(seleccionado);
                            grupo.idConfAcceso = null;
                        }
                    }
                    _gruposAEliminar.Add(grupo);
                }
                // Removes the group from GruposCarcasa. EliminarNodos handles its subgroups.
                GruposCarcasa.RemoveAll(g => g.id == idGrupo);
            }          
        }

        /// <summary>
        /// Walks the child nodes of a removed group. Subgroups are removed through EliminarGrupo,
        /// and each selected module is cleared of its group and moved back to Disponibles.
        /// </summary>
        private void EliminarNodos(TreeNodeCollection nodos)
        {
            foreach (TreeNode nodo in nodos)
            {
                EliminarGrupo(nodo);

                configGruposCarcasa seleccionado = null;
                if (!nodo.Name.Contains("grupo"))
                    seleccionado = Seleccionados.FirstOrDefault(s => s.idAcceso == (int)nodo.Tag);

                // Recurses into subgroups and into child-access nodes that are not selected
                // modules. A selected module's own subtree is not walked, because its children are
                // part of the same configuration.
                if (nodo.Nodes.Count > 0 && seleccionado == null)
                    EliminarNodos(nodo.Nodes);
                else 
                {
                    if (!nodo.Name.Contains("grupo")) 
                    {
                        if (seleccionado != null)
                        {
                            seleccionado.idGrupo = null;
                            _gruposCambiados.Add(seleccionado);
                            Seleccionados.Remove(seleccionado);
                            Disponibles.Add(seleccionado);
                        }
                    }
                }
            } 
        }
        #endregion

        private void mnuGrupos_Opening(object sender, CancelEventArgs e)
        {
            // The menu text depends on the selected node: it reads "Eliminar Subgrupo" when the
            // parent is a group and "Eliminar Grupo" otherwise. With no selection or no parent,
            // the null-conditional chain yields null, which is not true, so the text is "Eliminar
            // Grupo".
            if (arbolSeleccionados.SelectedNode?.Parent?.Name?.Contains("grupo") == true)
                mnuEliminarGrupo.Text = "Eliminar Subgrupo";
            else
                mnuEliminarGrupo.Text = "Eliminar Grupo";
        }
    }
}
