/*
 * Shows the favourite folders and queries of one gestor in a tree, lets the user rename, delete,
 * add and drag them between folders, and reports each action to the host through events. The
 * public CargarCarpetas caches the instance, company, user, gestor and current query, then
 * rebuilds the tree through the service layer. Tab changes, the add button and every service call
 * reuse those cached values, so CargarCarpetas must run before any of them. Drag and drop shares
 * the dragNode and tempDropNode fields and a scroll timer across the ItemDrag, DragEnter,
 * DragOver, DragLeave and DragDrop handlers. Before raising an event the handlers put their
 * details into IdConsultaSeleccionada and NombreCambiado.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Modelo.Entidades;
using Comun.Properties;
using Controles.IxraLix;
using Comun.Gestor.Auxiliar;
using static Modelo.Configuracion.Visualizacion;
using Comun.AppContext;

namespace Comun.Gestor.Paneles
{
    using static Modelo.Factorias.Servicios;
    public partial class PanelFavoritos : MNUserControl
    {
        /// <summary>
        /// Filled by each CargarCarpetas call; until the first call they hold null and zero, and
        /// the services receive those values.
        /// </summary>
        private string _instancia;
        private int _numEmpresa;
        private int _codusu;
        private int _idGestor;
        private int _idConsultaActual;
        private bool _ocutarBotones;

        /// <summary>
        /// Each event is raised with EventArgs.Empty, so handlers read IdConsultaSeleccionada or
        /// NombreCambiado for the affected query.
        /// </summary>
        public event EventHandler ConsultaSeleccionada;
        public event EventHandler ConsultaEliminada;
        public event EventHandler ConsultaCambiada;
        public event EventHandler Fijar;
        public event EventHandler Cerrar;

        /// <summary>
        /// The setter also shows or hides the pin button; btnFijar_Click writes the backing field
        /// directly and leaves the button visible.
        /// </summary>
        public bool Floating
        {
            get { return floating; }
            set
            {
                floating = value;
                btnFijar.Visible = floating;
            }
        }
        /// <summary>
        /// Updated by left click, double click, rename, add and delete, each time before the
        /// matching event is raised.
        /// </summary>
        public int IdConsultaSeleccionada {get;set;}
        public string NombreCambiado { get; set; }
        /// <summary>
        /// Set to true while a rename, add or delete dialog is open and set back to false
        /// afterwards.
        /// </summary>
        public bool Ocupado { get; set; }

        /// <summary>
        /// True on the general tab: folders are then fetched with no user filter, and favourites
        /// with the general flag set.
        /// </summary>
        private bool ConsultasGenerales
        {
            get { return tabControl1.SelectedTabPage == tabGenerales; }
        }


        /// <summary>
        /// True on the hidden module tab, where CargarCarpetas lists active queries instead of
        /// favourites.
        /// </summary>
        private bool ConsultasModulo
        {
            get { return tabControl1.SelectedTabPage == tabModulo; }
        }

        /// <summary>
        /// Hides or shows the top and bottom button panels together; only the tabs and the tree
        /// stay visible.
        /// </summary>
        [DefaultValue(false), Browsable(false)]
        public bool OcutarBotones 
        { 
            get { return _ocutarBotones; }
            set
            {
                _ocutarBotones = value;
                pnlTop.Visible = pnlDown.Visible = !_ocutarBotones;
            }
        }

        private bool _mostrarPestañaConsultasModulo { get; set; }
        [DefaultValue(false), Browsable(false)]
        public bool MostrarPestañaConsultasModulo
        {
            get { return _mostrarPestañaConsultasModulo; }
            // Also selects the module tab when shown, or the personal tab otherwise; if the page
            // changes, tabControl1_SelectedPageChanged reloads the tree.
            set
            {
                _mostrarPestañaConsultasModulo = value;
                tabModulo.PageVisible = _mostrarPestañaConsultasModulo;
                this.tabControl1.SelectedTabPage = _mostrarPestañaConsultasModulo ? this.tabModulo : this.tabPersonales;                
            }
        }

        /// <summary>
        /// Starts true, which matches the pin button being visible at first.
        /// </summary>
        private bool floating=true;
        
        /// <summary>
        /// dragNode is the node being dragged, set in ItemDrag and read by DragOver, DragDrop and
        /// both Mover methods; tempDropNode is the last highlighted target, kept so that DragOver
        /// reselects only when the pointer reaches a new node.
        /// </summary>
        TreeNode dragNode = null;
        TreeNode tempDropNode = null;

        /// <summary>
        /// Auto-scroll timer for drags: enabled in DragEnter and disabled in DragLeave and
        /// DragDrop, ticking every 200 ms.
        /// </summary>
        Timer timer = new Timer();
        public PanelFavoritos()
        {
            InitializeComponent();
            timer.Interval = 200;
            timer.Tick += new System.EventHandler(timer_Tick);

        }
        private void PanelFavoritos_Load(object sender, EventArgs e)
        {                  
        }

        private void borrarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BorrarElemento();
        }
        #region treeFavoritos
	    /// <summary>
	    /// Scrolls the tree one node at a time while a drag sits near an edge. The pointer is taken
	    /// in this control's coordinates; within 30 px of the top it shows the previous visible
	    /// node, and within 30 px of the tree's height it shows the next one (for a height of 321
	    /// that is Y above 291). The drag image is hidden while the tree scrolls and repaints, then
	    /// shown again.
	    /// </summary>
	    void timer_Tick(object sender, System.EventArgs e)
	    {
            Point pt = this.PointToClient(Control.MousePosition);
            TreeNode node = treeFavoritos.GetNodeAt(pt);
            if (node == null)
                return;
            if (pt.Y < 30)
            {
                if (node.PrevVisibleNode != null)
                {
                    node = node.PrevVisibleNode;
                    DragHelper.ImageList_DragShowNolock(false);
                    node.EnsureVisible();
                    treeFavoritos.Refresh();
                    DragHelper.ImageList_DragShowNolock(true);
                }
            }
            else if (pt.Y > treeFavoritos.Size.Height - 30)
            {
                if (node.NextVisibleNode != null)
                {
                    node = node.NextVisibleNode;
                    DragHelper.ImageList_DragShowNolock(false);
                    node.EnsureVisible();
                    treeFavoritos.Refresh();
                    DragHelper.ImageList_DragShowNolock(true);
                }
            }
	    }
        #endregion

        /// <summary>
        /// Reloads the tree for the new tab using the parameters cached by the last CargarCarpetas
        /// call.
        /// </summary>
        private void tabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            CargarCarpetas(_instancia, _numEmpresa, _codusu, _idGestor, _idConsultaActual);
        }

        private void treeFavoritos_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The root "Favoritos" node has no Tag, so it gets no context menu.
                if (e.Node.Tag == null)
                    return;
            
                treeFavoritos.SelectedNode = e.Node;

                // The menu caption depends on whether the node holds a folder or a query.
                if (e.Node.Tag is gestorcarpeta)
                    menuBorrar.Text="Borrar carpeta";
                
                if(e.Node.Tag is consulta)
                    menuBorrar.Text="Borrar favorito";

                menuBorrar.Show(treeFavoritos, e.X, e.Y);
 
            }
            else if (e.Button == MouseButtons.Left)
            {
                    treeFavoritos.SelectedNode = e.Node;
                    // A left click on a folder selects it but keeps the previously stored query
                    // id.
                    object o = e.Node.Tag;
                    if (o != null && o is consulta)
                    {
                        IdConsultaSeleccionada = ((consulta)o).idconsulta;                        
                    }                
            }
        }

        public void treeFavoritos_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            object o = e.Node.Tag;
            if (o != null && o is consulta)
            {
                IdConsultaSeleccionada = ((consulta)o).idconsulta;
                // Selection is cleared after the event, so a later rename or delete needs a fresh
                // click.
                if (ConsultaSeleccionada != null)
                    ConsultaSeleccionada(this, EventArgs.Empty);
                this.treeFavoritos.SelectedNode = null;
            }            
        }

        private void treeFavoritos_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {                             
                // Image 1 is the open folder and 0 the closed one; query nodes use index 5 and the
                // root uses 2, so this swap leaves them alone.
                if (e.Node.ImageIndex == 1)
                {
                    e.Node.ImageIndex = 0;
                    e.Node.SelectedImageIndex = 0;
                }            
        }

        private void treeFavoritos_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {  
            
                // Folder nodes are built without an ImageIndex, so on first expand they still show
                // -1 and are treated as closed.
                if (e.Node.ImageIndex == 0 || e.Node.ImageIndex == -1)
                {
                    e.Node.ImageIndex = 1;
                    e.Node.SelectedImageIndex = 1;

                }            
        }

        private void treeFavoritos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                BorrarElemento();
        }

        #region ArrastrarYSoltar

        /// <summary>
        /// Starts a drag with a custom image: a bitmap the width of the node plus one indent,
        /// showing the folder icon for folders and the text shifted right by the indent. The
        /// hotspot keeps the cursor at the same spot on the image as on the node; for example
        /// Bounds.Left 40, Indent 19 and mouse X 60 give dx = 39. DoDragDrop blocks until the drop
        /// ends, and then the image drag is closed.
        /// </summary>
        private void treeFavoritos_ItemDrag(object sender, ItemDragEventArgs e)
        {            
            dragNode = (TreeNode)e.Item;
            treeFavoritos.SelectedNode = dragNode;

            // The root node has no Tag and cannot be dragged.
            if (dragNode.Tag == null)
                return;

            imageListDrag.Images.Clear();
            imageListDrag.ImageSize = new Size(dragNode.Bounds.Size.Width + treeFavoritos.Indent, dragNode.Bounds.Height);            

            Bitmap bmp = new Bitmap(dragNode.Bounds.Width + treeFavoritos.Indent, dragNode.Bounds.Height);
            using (Graphics gfx = Graphics.FromImage(bmp))
            {
                if (dragNode.Tag is gestorcarpeta)
                    gfx.DrawImage(imageListTreeView.Images[0], 0, 0);
                gfx.DrawString(dragNode.Text, treeFavoritos.Font, new SolidBrush(treeFavoritos.ForeColor), (float)treeFavoritos.Indent, 1.0f);
            }
            imageListDrag.Images.Add(bmp);

            Point pt = treeFavoritos.PointToClient(Control.MousePosition);

            int dx = pt.X + treeFavoritos.Indent - dragNode.Bounds.Left;
            int dy = pt.Y - dragNode.Bounds.Top;

            if (DragHelper.ImageList_BeginDrag(imageListDrag.Handle, 0, dx, dy))
            {
                treeFavoritos.DoDragDrop(bmp, DragDropEffects.Move);
                DragHelper.ImageList_EndDrag();
            }
        }

        private void treeFavoritos_DragOver(object sender, DragEventArgs e)
        {            
            // The drag image is moved in coordinates relative to the tree, which
            // ImageList_DragEnter started on.
            Point formP = this.PointToClient(new Point(e.X, e.Y));
            DragHelper.ImageList_DragMove(formP.X - treeFavoritos.Left, formP.Y - treeFavoritos.Top);
            
            TreeNode dropNode = treeFavoritos.GetNodeAt(treeFavoritos.PointToClient(new Point(e.X, e.Y)));                        
            // Over empty space the drop is refused, so DragDrop only receives points that lie on a
            // node.
            if (dropNode == null)
            {
                e.Effect = DragDropEffects.None;
            }
            else
            {
                e.Effect = DragDropEffects.Move;
                
                if (tempDropNode != dropNode)
                {
                    DragHelper.ImageList_DragShowNolock(false);
                    treeFavoritos.SelectedNode = dropNode;
                    DragHelper.ImageList_DragShowNolock(true);
                    tempDropNode = dropNode;
                }                

                // Walks up from the target; if any ancestor's parent is the dragged node, the
                // target is inside the dragged folder and the drop is refused. A drop onto the
                // dragged node itself is handled in DragDrop instead.
                for (TreeNode node = dropNode; node.Parent != null; node = node.Parent)
                {
                    if (node.Parent == dragNode)
                        e.Effect = DragDropEffects.None;
                }
            }
        }

        private void treeFavoritos_DragDrop(object sender, DragEventArgs e)
        {
            // Ends the drag image before the tree is changed.
            bool showBMP=DragHelper.ImageList_DragLeave(treeFavoritos.Handle);

            TreeNode dropNode = treeFavoritos.GetNodeAt(treeFavoritos.PointToClient(new Point(e.X, e.Y)));
            // Dropping a node on itself changes nothing.
            if (dragNode == dropNode)
                return;
            int index = 0;
            // A null parent id means the item moves to the top level of the favourites.
            int? idNuevaCarpetaPadre = null;
            // Dropping on the root gives no parent folder and a null target, which MoverCarpeta
            // maps back to the root node.
            if (dropNode.Tag == null)
                dropNode = null;
            else
            {
                if (dropNode.Tag is gestorcarpeta)
                    idNuevaCarpetaPadre = ((gestorcarpeta)dropNode.Tag).idcarpeta;
                // Dropping on a query means "place beside it": the target becomes that query's
                // parent and index records the query's position in it.
                if (dropNode.Tag is consulta)
                {
                    index = dropNode.Index;
                    if (dropNode.Parent != null && dropNode.Parent.Tag != null)
                        idNuevaCarpetaPadre = ((gestorcarpeta)dropNode.Parent.Tag).idcarpeta;
                    dropNode = dropNode.Parent;
                }
            }
            // The node is detached first because a TreeNode can belong to only one collection, and
            // the Mover methods insert it again.
            if (dragNode.Parent == null)
            {
                treeFavoritos.Nodes.Remove(dragNode);
            }
            else
            {
                dragNode.Parent.Nodes.Remove(dragNode);
            }
            // Folders and queries are repositioned and saved through different services.
            if (dragNode.Tag is gestorcarpeta)
                MoverCarpeta(dropNode, idNuevaCarpetaPadre);
            else                
                MoverConsulta(dropNode, index, idNuevaCarpetaPadre);                       
            
            if (dropNode != null)
                dropNode.ExpandAll();                                                                    
            // Clearing dragNode and the timer ends the drag state once the node has moved.
            dragNode = null;            
            timer.Enabled = false;
        }       

        private void treeFavoritos_DragEnter(object sender, DragEventArgs e)
        {            
            // Shows the drag image over the tree and starts edge scrolling.
            DragHelper.ImageList_DragEnter(treeFavoritos.Handle, e.X - treeFavoritos.Left, e.Y - treeFavoritos.Top);
            timer.Enabled = true;
        }
     
        private void treeFavoritos_DragLeave(object sender, EventArgs e)
        {
            DragHelper.ImageList_DragLeave(treeFavoritos.Handle);
            timer.Enabled = false;
        }

        private void treeFavoritos_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // During a move the default drag cursors are turned off and the plain arrow is shown,
            // since the drag image already shows the item.
            if (e.Effect == DragDropEffects.Move)
            {
                e.UseDefaultCursors = false;
                treeFavoritos.Cursor = Cursors.Default;
            }
            else
                e.UseDefaultCursors = true;
        }
        #endregion

        /// <summary>
        /// Renames the selected folder or query through frmNombre. A folder's new name is saved
        /// with actualizarNombreCarpeta; a query's name is written into the entity, saved with
        /// actualizarConsulta, and ConsultaCambiada is raised with the id and the new name.
        /// Selecting the root, or cancelling the dialog, changes nothing.
        /// </summary>
        private void btnCambiarNombre_Click(object sender, EventArgs e)
        {
            if (treeFavoritos.SelectedNode == null)            
                return;
            
            Ocupado = true;

            if (treeFavoritos.SelectedNode.Tag is Modelo.Entidades.gestorcarpeta)
            {
                Modelo.Entidades.gestorcarpeta carpeta = (Modelo.Entidades.gestorcarpeta)this.treeFavoritos.SelectedNode.Tag;
                frmNombre f = new frmNombre("Cambiar nombre de la carpeta: " + carpeta.nombre, "Nuevo nombre de carpeta:", carpeta.nombre, null, false, null, false, false,"","","",default(TipoCampo),default(TipoCampo),false,null,"","Tipo",false,null,"",false,null,false,null);
                if (f.ShowDialog(this) == DialogResult.OK)
                {                                                                
                    ServicioGestorConsultas.actualizarNombreCarpeta(_instancia,carpeta.idcarpeta, f.Nombre);
                    this.treeFavoritos.SelectedNode.Text = f.Nombre;
                }
            }


            if (treeFavoritos.SelectedNode.Tag is Modelo.Entidades.consulta)
            {
                Modelo.Entidades.consulta Consulta = (Modelo.Entidades.consulta)this.treeFavoritos.SelectedNode.Tag;
                frmNombre f = new frmNombre("Cambiar nombre del favorito: " + Consulta.nombre, "Nuevo nombre de favorito:", Consulta.nombre, null, false, null, false, false,"","","",default(TipoCampo),default(TipoCampo),false,null,"","Tipo",false,null,"",false,null,false,null);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    Consulta.nombre = f.Nombre;
                    ServicioGestorConsultas.actualizarConsulta(_instancia, Consulta);
                    this.treeFavoritos.SelectedNode.Text = f.Nombre;                    
                    this.IdConsultaSeleccionada = Consulta.idconsulta;
                    NombreCambiado = f.Nombre;
                    if (this.ConsultaCambiada != null)
                        this.ConsultaCambiada(this, EventArgs.Empty);
                }
            }
            // Selection is cleared whatever happened, so a second rename needs a new selection.
            this.treeFavoritos.SelectedNode = null;
            Ocupado = false;
        }

        
        /// <summary>
        /// The first click turns floating off, changes the icon and raises Fijar; every later click
        /// raises Cerrar, because only the Floating setter sets floating back to true.
        /// </summary>
        private void btnFijar_Click(object sender, EventArgs e)
        {
            if (floating)
            {
                this.floating = false;
                btnFijar.Image = Resources.cerrar;
                if (Fijar != null)
                    Fijar(this, EventArgs.Empty);
            }
            else
            {
                btnFijar.Image = Resources.anclar;
                if (Cerrar != null)
                    Cerrar(this, EventArgs.Empty);
            }
        }

        private void btnBorrar_Click(object sender, EventArgs e)
        {
            // Borrar seleccion
            BorrarElemento();            
        }

        /// <summary>
        /// Adds the current query to favourites. The query is looked up by the cached id and user;
        /// the "all" tab is refused with a warning. Otherwise frmCrearFavorito runs,
        /// ConsultaCambiada is raised on OK, and the tree is reloaded whatever the dialog returned.
        /// </summary>
        private void btnAdicionarFavorito_Click(object sender, EventArgs e)
        {            
            Ocupado = true;
            Modelo.Entidades.consulta consulta= ServicioGestorConsultas.buscarConsulta(_instancia, _idConsultaActual,_codusu);

            if (consulta.esPestañaTodos)
            {
                MessageBox.Show("La pestaña actual no se puede añadir a favoritos. Seleccione otra pestaña.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);    
            }            
            else
            {
                Comun.Gestor.GestorConsultas.frmCrearFavorito f = new Comun.Gestor.GestorConsultas.frmCrearFavorito(_instancia, _codusu, _idGestor, _idConsultaActual, consulta);
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    IdConsultaSeleccionada = _idConsultaActual;
                    NombreCambiado = f.Nombre;
                    if (this.ConsultaCambiada != null)
                        this.ConsultaCambiada(this, EventArgs.Empty);
                }
                CargarCarpetas(_instancia, _numEmpresa, _codusu, _idGestor, _idConsultaActual);
            }
            Ocupado = false;
        }


        /// <summary>
        /// Rebuilds the tree. Folders are loaded recursively under a "Favoritos" root and indexed
        /// by id, then each query is added under its folder or, if it has no folder or the folder
        /// was not loaded, under the root. For example a query with idcarpeta 7 goes under folder
        /// 7, while one with idcarpeta 9 and no folder 9 loaded goes under the root. Any exception
        /// is swallowed and the tree is left as far as it was built.
        /// </summary>
        public void CargarCarpetas(string instancia, int numEmpresa, int codusu, int idGestor,int idConsultaActual)
        {
            try
            {                
                _instancia = instancia;
                _numEmpresa = numEmpresa;
                _codusu = codusu;
                _idGestor = idGestor;
                _idConsultaActual = idConsultaActual;
                treeFavoritos.Nodes.Clear();

                TreeNode nodoFavoritos = new TreeNode("Favoritos");
                nodoFavoritos.ImageIndex = 2;
                nodoFavoritos.SelectedImageIndex = 2;
                treeFavoritos.Nodes.Add(nodoFavoritos);

                Dictionary<int, TreeNode> dicCarpetas = new Dictionary<int, TreeNode>();

                CargarCarpetas(_instancia, _numEmpresa, _codusu,_idGestor,_idConsultaActual,nodoFavoritos, null, ref dicCarpetas);
                // The module tab lists active queries; the other tabs list favourites, with the
                // general flag chosen by the tab.
                List<consulta> lconsulta = ConsultasModulo ?
                    ServicioGestorConsultas.obtenerConsultasActivas(_instancia, _codusu, _idGestor, false) :
                    ServicioGestorConsultas.obtenerConsultasFavoritas(_instancia, _idGestor, _codusu, ConsultasGenerales);
                foreach (consulta c in lconsulta)
                {
                    TreeNode n = new TreeNode(c.nombre.Trim());
                    n.Tag = c;                                       
                    n.ImageIndex = 5;
                    n.SelectedImageIndex = 5;                   
                    if (c.idcarpeta != null && dicCarpetas.ContainsKey((int)c.idcarpeta))
                        dicCarpetas[(int)c.idcarpeta].Nodes.Add(n);                        
                    else
                        nodoFavoritos.Nodes.Add(n);                    
                }

                // Only the root sits at top level here, so this removes it when no folder or query
                // was loaded and expands it otherwise.
                if (treeFavoritos.Nodes.Count == 1 && nodoFavoritos.Nodes.Count == 0)
                    treeFavoritos.Nodes.Remove(nodoFavoritos);
                else
                    nodoFavoritos.ExpandAll();
            }
            catch
            {

            }
        }


        /// <summary>
        /// Changes only the id used by the add button and the next reload; the tree is not rebuilt.
        /// </summary>
        public void IniciarConsultaActual(int idConsultaActual)
        {
            _idConsultaActual = idConsultaActual;
        }

        /// <summary>
        /// Depth first: fetches the child folders of idpadre (null means top level) and recurses
        /// into each one. On the general tab the user filter is null. A repeated folder id makes
        /// Dictionary.Add throw, and the public overload's catch stops the load at that point.
        /// </summary>
        private void CargarCarpetas(string instancia, int numEmpresa, int codusu, int idGestor,int idConsultaActual, TreeNode nodo, int? idpadre, ref Dictionary<int, TreeNode> dicCarpetas)
        {
           
                _instancia = instancia;
                _numEmpresa = numEmpresa;
                _codusu = codusu;
                _idGestor = idGestor;
                _idConsultaActual = idConsultaActual;

                List<gestorcarpeta> lcarpeta = ServicioGestorConsultas.obtenerCarpetas(instancia, idpadre, _idGestor, ConsultasGenerales ? (int?)null : codusu);
                foreach (gestorcarpeta c in lcarpeta)
                {
                    TreeNode n = new TreeNode(c.nombre);                    
                    n.Tag = c;                    
                    nodo.Nodes.Add(n);
                    dicCarpetas.Add(c.idcarpeta, n);
                    CargarCarpetas(instancia, numEmpresa, codusu, idGestor, idConsultaActual, n, c.idcarpeta, ref dicCarpetas);
                }
           
        }

        /// <summary>
        /// With nothing selected nothing happens; otherwise Ocupado covers the whole confirmation
        /// and delete.
        /// </summary>
        private void BorrarElemento()
        {
            if (treeFavoritos.SelectedNode == null)
                return;

            Ocupado = true;
            BorrarNodoSeleccionado();
            Ocupado = false;
        }

        /// <summary>
        /// Asks for confirmation and deletes the selected folder or favourite. Every exit returns
        /// to BorrarElemento, which clears Ocupado; an exception leaves it set.
        /// </summary>
        private void BorrarNodoSeleccionado()
        {
            if (treeFavoritos.SelectedNode.Tag is gestorcarpeta)
            {
                // A deleted folder is removed from the service first, then its node and every node
                // under it leave the tree.
                gestorcarpeta carpeta=(gestorcarpeta)treeFavoritos.SelectedNode.Tag;
                String mensaje = "Está seguro que deseas eliminar la carpeta " + carpeta.nombre+" de tus favoritos? ";
                if (MessageBox.Show(this, mensaje, "Eliminar carpeta de favoritos", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                ServicioGestorConsultas.borrarCarpeta(_instancia,carpeta.idcarpeta);                                
                treeFavoritos.Nodes.Remove(treeFavoritos.SelectedNode);
                
            }

            else if (treeFavoritos.SelectedNode.Tag is consulta)
            {
                consulta consulta = (consulta)treeFavoritos.SelectedNode.Tag;
                // A non-supervisor may delete only queries with no owner or owned by the cached
                // user. A query owned by user 0 is reserved to the supervisor unless the
                // application user is also 0; for any other owner, the owner's name is shown and
                // the delete stops, but an owner that cannot be found falls through to the normal
                // confirmation.
                if (!AppContext.AppContext.operador.EsSupervisor && consulta.Codusu!= null && consulta.Codusu != _codusu)
                {
                    if (consulta.Codusu == 0 && AppContext.AppContext.Codusu!=0)
                    {
                        MessageBox.Show("El favorito sólo puede ser eliminado por el usuario Supervisor.", "Eliminar favorito", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    else
                    {
                        Modelo.Entidades.subusu u=ServicioUsuarios.obtenerUsuario(_instancia, _numEmpresa, (int)consulta.Codusu);
                        if (u!=null)
                        {
                            MessageBox.Show("El favorito sólo puede ser eliminado por el usuario " + u.nombre + ".", "Eliminar favorito", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }                 
                }

                String mensaje = "Estás seguro que deseas eliminar el favorito " + consulta.nombre+" ? ";
                if (MessageBox.Show(this, mensaje, "Eliminar favorito", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                // No service call deletes a query here; the host is expected to do it in its
                // ConsultaEliminada handler, using the id set just before the event.
                IdConsultaSeleccionada = consulta.idconsulta;
                if (ConsultaEliminada != null)
                    ConsultaEliminada(this, EventArgs.Empty);
                treeFavoritos.Nodes.Remove(treeFavoritos.SelectedNode);                
            }            
        }

    
        /// <summary>
        /// Saves the folder's new parent and puts its node under the target, with the root node
        /// standing in for a null target. The insert position is one before the first query among
        /// the children: for [F1, F2, Q1] it is 1, between F1 and F2. If the first child is a
        /// query, the position is the end of the list, and if there is no query it is 0. A null
        /// parent id scans the top-level collection, where only the root sits, which gives 0.
        /// </summary>
        private void MoverCarpeta(TreeNode dropNode, int? carpetaPadreId)
        {            
            if (dropNode == null)
                dropNode = treeFavoritos.Nodes[0];

            Modelo.Entidades.gestorcarpeta c=(gestorcarpeta)dragNode.Tag;                                    
           
            ServicioGestorConsultas.actualizarCarpeta(_instancia,c.idcarpeta , carpetaPadreId);
        
            TreeNodeCollection nodes = carpetaPadreId!=null?dropNode.Nodes:treeFavoritos.Nodes;
            int i = 0;
            for (int k = 0; k < nodes.Count; k++)
            {
                if (nodes[k].Tag is consulta)
                {
                    i = k-1;                    
                    break;
                }
            }          
            if (i < 0)
                i =nodes.Count; 

            dropNode.Nodes.Insert(i, dragNode);

        }

        /// <summary>
        /// Saves the query's folder and then inserts its node at the later of two positions: just
        /// after the first query among the target's children, or the index of the query it was
        /// dropped on. For children [F1, Q1, Q2, Q3], dropping on Q3 (index 3) gives max(2, 3) = 3;
        /// dropping on Q1 gives 2. With no queries it goes at the end, and a null target inserts it
        /// into the top-level collection.
        /// </summary>
        private void MoverConsulta(TreeNode dropNode,int index, int? carpetaPadreId)
        {
            
            Modelo.Entidades.consulta consulta = (consulta)dragNode.Tag;

            SalvarCarpeta(consulta, carpetaPadreId);

            TreeNodeCollection nodes = dropNode!=null?dropNode.Nodes:treeFavoritos.Nodes;                        
            int i = -1;             
            for (int k = 0; k < nodes.Count; k++)
            {
                if (nodes[k].Tag is consulta)
                {
                    i = k+1;                    
                    break;
                }
            }
 
            if (i < 0)
                i = nodes.Count;
            
            if (index > i)
                i = index;
                                   
            if (dropNode != null)
                dropNode.Nodes.Insert(i, dragNode);
            else
                treeFavoritos.Nodes.Insert(i, dragNode);

        }

        /// <summary>
        /// Stores the new folder on the current user's record for this query, matched by id, guid
        /// and user: the record is updated if it exists and created otherwise. The order is passed
        /// as the entity holds it, so only the folder changes.
        /// </summary>
        private void SalvarCarpeta(Modelo.Entidades.consulta objConsulta,int? idcarpeta)
        {
            Modelo.Entidades.consultausuario cu = ServicioGestorConsultas.buscarConsultaUsuario(_instancia, objConsulta.idconsulta, objConsulta.guidConsulta, _codusu);
            if (cu != null)
                ServicioGestorConsultas.actualizarConsultaUsuario(_instancia, objConsulta.idconsulta, objConsulta.guidConsulta, _codusu, objConsulta.orden, idcarpeta);
            else
               ServicioGestorConsultas.crearConsultaUsuario(_instancia, objConsulta.idconsulta, objConsulta.guidConsulta, _codusu, objConsulta.orden, idcarpeta);

        }

    }
}
