/*
 * Lets the current operator choose which access entries open automatically at startup, and whether
 * modules close when the main window closes. On load, the operator's startup rows are split by
 * their visible flag into an available list and a selected list. Each move between the lists
 * re-sorts the changed list by label and rebuilds both trees from the lists and the cached access
 * hierarchy. Saving writes back only rows whose visible flag no longer matches the selected list.
 * It also adds the operator's code to, or removes it from, the semicolon-separated list of
 * operators with automatic module closing.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using Controles.IxraLix;
using DevExpress.Utils.Extensions;
using DevExpress.XtraPrinting.Export.Web;
using Modelo;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Entidades.Generic.Comun.Carcasa;
using ModeloCloudClienteServidor.Entidades;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Carcasa
{
    using static Modelo.Factorias.Servicios;
    public class frmConfigInicioModulos : Controles.IxraLix.LorreVik
    {
        private ContextoUsu _contexto;
        /// <summary>
        /// Every row loaded for the operator; Disponibles and Seleccionados hold these same
        /// objects, and the move-all handlers refill the lists from this set.
        /// </summary>
        private List<configInicioModulos> _inicioModulos;

        private System.Windows.Forms.ToolTip toolTip1;
        private Controles.IxraLix.MNTreeView arbolSeleccionados;
        private System.Windows.Forms.Panel pnlseleccionados;
        public System.Windows.Forms.Panel BasicContainer;
        private System.Windows.Forms.Panel pnldisponibles;
        private Controles.IxraLix.MNTreeView arbolDisponibles;
        public System.Windows.Forms.Panel pnlprincipal;
        public System.Windows.Forms.Panel CustomContainer;
        private System.Windows.Forms.Label lblSeleccionTabla;
        private Controles.IxraLix.DaltaVia_WinForms btnSalir;
        private System.Windows.Forms.Panel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.LabelMN labelMN1;
        public Controles.IxraLix.DaltaVia_WinForms btnDer;
        public Controles.IxraLix.DaltaVia_WinForms btnIzqTodos;
        public Controles.IxraLix.DaltaVia_WinForms btnDerTodos;
        public Controles.IxraLix.DaltaVia_WinForms btnIzq;
        protected System.Windows.Forms.Label lblPunto2;
        protected System.Windows.Forms.Label lblPunto1;
        private System.Windows.Forms.CheckBox chkCerrarModulos;

        private System.ComponentModel.IContainer components = null;

        private List<accesosCarcasa> _accesosCarcasa = null;
        /// <summary>
        /// Loaded on first use and then cached for the life of the form; it needs _contexto, so it
        /// must not be read before the constructor has stored it.
        /// </summary>
        private List<accesosCarcasa> AccesosCarcasa
        {
            get
            {
                if (_accesosCarcasa==null)
                    _accesosCarcasa = Modelo.Configuracion.VisualizacionCarcasa.ObtenerAccesosCarcasa(_contexto.instancia, _contexto.numEmpresa, _contexto.operador);
                return _accesosCarcasa;
            }
        }

        /// <summary>
        /// Both lists are replaced, not modified in place, by the sort methods, so a reference kept
        /// from before a sort does not follow later moves.
        /// </summary>
        public List<configInicioModulos> Disponibles { get; set; }=new List<configInicioModulos>();

        public List<configInicioModulos> Seleccionados { get; set; }= new List<configInicioModulos>();

        public frmConfigInicioModulos(ContextoUsu contexto)
        {
            _contexto = contexto;
            InitializeComponent();
            // Double-clicking a node does the same as the arrow buttons: in the selected tree it
            // removes the entry, in the available tree it adds it.
            arbolSeleccionados.NodeMouseDoubleClick += btnIzq_Click;
            arbolDisponibles.NodeMouseDoubleClick += btnDer_Click;
        }

        /// <summary>
        /// Rows with visible 1 are selected and rows with visible 0 are available; a row with any
        /// other value appears in neither list until a move-all button is used.
        /// </summary>
        private void CargarDatos()
        {
            _inicioModulos = Modelo.Configuracion.VisualizacionCarcasa.ObtenerInicioModulos(_contexto.instancia, _contexto.numEmpresa, _contexto.operador);
            Seleccionados = (from a in _inicioModulos
                             where a.visible == 1
                             select a).ToList();
            Disponibles = (from a in _inicioModulos
                           where a.visible == 0
                           select a).ToList();
            ordenarDisponibles();
            ordernarSeleccionados();
        }

        private void ReasignarListas()
        {
            // Selections are read before the trees are cleared so that the same ids can be found
            // and selected again in the rebuilt trees.
            TreeNode anteriorDisponible = arbolDisponibles.SelectedNode;
            TreeNode anteriorSeleccionado = arbolSeleccionados.SelectedNode;

            arbolDisponibles.Nodes.Clear();
            arbolSeleccionados.Nodes.Clear();
            foreach (var disponible in Disponibles)
            {
                // Available rows with no matching access are skipped, and CrearNodo only shows
                // root accesses (idPadre 0), each with its subtree of children.
                var acceso=AccesosCarcasa.FirstOrDefault(a => a.id == disponible.idAcceso);
                if (acceso!=null)
                    CrearNodo(arbolDisponibles, acceso,false);
            }
            // The selected tree is flat: one node per selected row, labelled from its access, with
            // no children.
            foreach (var seleccionado in Seleccionados)
            {
                var acceso = AccesosCarcasa.FirstOrDefault(a => a.id == seleccionado.idAcceso);
                TreeNode nodoPadre = new TreeNode(Modelo.Configuracion.VisualizacionCarcasa.ObtenerEtiqueta(_contexto.instancia, _contexto.numEmpresa, acceso));
                nodoPadre.Tag = seleccionado.idAcceso;
                nodoPadre.Name = seleccionado.idAcceso.ToString();
                arbolSeleccionados.Nodes.Add(nodoPadre);
            }
            if (anteriorDisponible!=null)
                SeleccionarNodo((int)anteriorDisponible.Tag, arbolDisponibles);
            if (anteriorSeleccionado!=null)
                SeleccionarNodo((int)anteriorSeleccionado?.Tag, arbolSeleccionados);
        }

        /// <summary>
        /// With seleccionados false, only a root access gets a node; with true, an access at any
        /// level would. Children are attached only when some access names this one as its parent.
        /// </summary>
        private void CrearNodo(Controles.IxraLix.MNTreeView treeView, accesosCarcasa acceso, bool seleccionados)
        {
            if (acceso!=null && (seleccionados || acceso.idPadre==0))
            {                
                TreeNode nodoPadre = new TreeNode(Modelo.Configuracion.VisualizacionCarcasa.ObtenerEtiqueta(_contexto.instancia, _contexto.numEmpresa, acceso));
                nodoPadre.Tag = acceso.id;
                nodoPadre.Name = acceso.id.ToString();
                if (AccesosCarcasa.Count(a =>  a.idPadre == acceso.id) > 0)
                    nodoPadre = CrearNodosHijos(acceso, nodoPadre, seleccionados);
                if (nodoPadre != null)
                    treeView.Nodes.Add(nodoPadre);
            }
        }

        /// <summary>
        /// Recursively appends the children of acceso under nodoPadre and returns that same node,
        /// or null if acceso is null. A child whose id equals its parent's id is skipped, and so is
        /// any child already in Seleccionados. Example: if root 10 has children 11 and 12 and 12 is
        /// selected, node 10 gets only 11.
        /// </summary>
        private TreeNode CrearNodosHijos(accesosCarcasa acceso, TreeNode nodoPadre,bool seleccionados)
        {
            if (acceso != null)
            {
                List<accesosCarcasa> hijos = AccesosCarcasa.Where(a => a.idPadre == acceso.id).ToList();
                foreach (var hijo in hijos)
                {
                    if (hijo.id != acceso.id && !Seleccionados.Exists(s => s.idAcceso == hijo.id))
                    {
                        TreeNode nodoHijo = null;
                        // A child that is itself a parent recurses to build its own subtree;
                        // otherwise it is added as a leaf.
                        if (AccesosCarcasa.Count(a => a.idPadre == hijo.id) > 0)
                        {
                            nodoHijo = new TreeNode(Modelo.Configuracion.VisualizacionCarcasa.ObtenerEtiqueta(_contexto.instancia, _contexto.numEmpresa, hijo));
                            nodoHijo.Tag = hijo.id;
                            nodoHijo.Name = hijo.id.ToString();
                            TreeNode nodoRes = CrearNodosHijos(hijo, nodoHijo,seleccionados);
                            if (nodoRes != null)
                                nodoPadre.Nodes.Add(nodoRes);
                        }
                        else
                        {
                            nodoHijo = new TreeNode(Modelo.Configuracion.VisualizacionCarcasa.ObtenerEtiqueta(_contexto.instancia, _contexto.numEmpresa, hijo));
                            nodoHijo.Tag = hijo.id;
                            nodoHijo.Name = hijo.id.ToString();
                            nodoPadre.Nodes.Add(nodoHijo);
                        }
                    }
                }
                return nodoPadre;
            }
            else
                return null;
        }

        /// <summary>
        /// Ids 100 to 103 inclusive count as this option; a null module maps to -1 and is not one.
        /// Example: 103 returns true, 104 returns false.
        /// </summary>
        private bool EsOpcionJornadaControlHorario(configInicioModulos modulo)
        {
            int idAcceso = modulo?.idAcceso ?? -1;

            return idAcceso >= 100 && idAcceso < 104;
        }

        #region eventos
        private void frmConfigCarcasa_Load(object sender, EventArgs e)
        {
            // The checkbox starts from the stored per-operator setting before the lists are
            // loaded.
            chkCerrarModulos.Checked= Comun.AppContext.AppContext.EsOperadorConCierreDeModulos;
            CargarDatos();
        }

        private void btnDer_Click(object sender, EventArgs e)
        {
            // Only a selected leaf can be moved; a group node with children triggers the warning.
            // A leaf whose id is not an available row matches nothing and is ignored.
            if (arbolDisponibles.SelectedNode == null ||arbolDisponibles.SelectedNode.Nodes.Count > 0)
                MessageBoxHelper.ShowWarning("Debes seleccionar un único módulo");
            else
            {
                var modulo = Disponibles.FirstOrDefault(d => d.idAcceso == (int)arbolDisponibles.SelectedNode.Tag);
                // The ids 100–103 are never moved to the selected list by this button.
                if (modulo != null && !EsOpcionJornadaControlHorario(modulo))
                {
                    Disponibles.Remove(modulo);
                    Seleccionados.Add(modulo);
                    ordernarSeleccionados();
                }
            }
        }

        private void btnIzq_Click(object sender, EventArgs e)
        {
            // With no node selected the tag falls back to -1, which matches no row, so nothing
            // happens.
            var modulo = Seleccionados.FirstOrDefault(d => d.idAcceso == (int)(arbolSeleccionados.SelectedNode?.Tag ?? -1));
            if (modulo != null)
            {
                Seleccionados.Remove(modulo);
                Disponibles.Add(modulo);
                ordenarDisponibles();
            }
        }

        private void btnDerTodos_Click(object sender, EventArgs e)
        {
            // Only rows whose id is a root access become selected. All other rows, including child
            // accesses and ids with no access, drop out of both lists.
            List<accesosCarcasa> accesosPadre = AccesosCarcasa.Where(a => a.idPadre == 0).ToList();
            Disponibles.Clear();
            Seleccionados.Clear();
            Seleccionados.AddRange(_inicioModulos.Where(a => accesosPadre.Exists(ap => ap.id == a.idAcceso)));
            ordernarSeleccionados();
        }

        private void btnIzqTodos_Click(object sender, EventArgs e)
        {
            // Every loaded row becomes available, whatever its stored visible value.
            Disponibles.Clear();
            Seleccionados.Clear();
            Disponibles.AddRange(_inicioModulos);
            ordenarDisponibles();
        }

        private void ordenarDisponibles()
        {
            // Sorting by label runs the access lookup for each row. The rebuild afterwards is what
            // refreshes both trees after any change to the lists.
            Disponibles = Disponibles.OrderBy(d =>VisualizacionCarcasa.ObtenerEtiqueta(_contexto.instancia, _contexto.numEmpresa, AccesosCarcasa.FirstOrDefault(a => a.id == d.idAcceso))).ToList();
            ReasignarListas();
        }

        private void ordernarSeleccionados()
        {
            Seleccionados = Seleccionados.OrderBy(s => VisualizacionCarcasa.ObtenerEtiqueta(_contexto.instancia, _contexto.numEmpresa, AccesosCarcasa.FirstOrDefault(a => a.id == s.idAcceso))).ToList();
            ReasignarListas();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            foreach (var inicioModulo in _inicioModulos)
            {
                // A row's membership in Seleccionados decides its new visible value, 1 or 0.
                // Example: a row stored as 0 that is now selected becomes 1 and is saved with one
                // service call. Unchanged rows are not written.
                bool seleccionado = Seleccionados.IndexOf(inicioModulo) > -1;
                if (inicioModulo.visible != Convert.ToInt16(seleccionado))
                {
                    inicioModulo.visible = Convert.ToInt16(seleccionado);
                    Modelo.Factorias.Servicios.ServicioCarcasa.ActualizarConfigInicioModulos(_contexto.instancia, inicioModulo);
                }
            }

            // Gestionar el estado del checkbox cierre modulos
            List<string> operadoresConCierreAutomatico = ObtenerListaOperadoresConCierreAutomatico();
            // The updated list is joined back with ';' and stored in the application context.
            AppContext.AppContext.OperadoresConCierreDeModulos = string.Join(";", operadoresConCierreAutomatico);
        }

        #endregion eventos

        private void SeleccionarNodo(int id, MNTreeView arbol)
        {
            // Nodes are named after their access id. The search covers all levels, and the first
            // match is selected.
            TreeNode[] nodoSeleccionado = arbol.Nodes.Find(id.ToString(), true);
            if (nodoSeleccionado.Length > 0)
                arbol.SelectedNode = nodoSeleccionado[0];
        }

        private List<string> ObtenerListaOperadoresConCierreAutomatico()
        {
            string lista = AppContext.AppContext.OperadoresConCierreDeModulos;
            // A null or empty stored value gives an empty list. The Contains checks keep the
            // operator's code from being added twice. Example: "5;7" with operator 7 unchecked
            // becomes ["5"], saved as "5".
            List<string> operadoresConCierreAutomatico = string.IsNullOrEmpty(lista) ? new List<string>() : lista.Split(';').ToList();
            if (chkCerrarModulos.Checked)
            {
                if (!operadoresConCierreAutomatico.Contains(_contexto.operador.CodOpe.ToString()))
                    operadoresConCierreAutomatico.Add(_contexto.operador.CodOpe.ToString());
            }
            else
            {
                if (operadoresConCierreAutomatico.Contains(_contexto.operador.CodOpe.ToString()))
                    operadoresConCierreAutomatico.Remove(_contexto.operador.CodOpe.ToString());
            }

            return operadoresConCierreAutomatico;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Guardar has DialogResult OK and Cancelar has Cancel, so either button closes the dialog
        /// when it is shown modally; Guardar's click handler also runs on that same click.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolTip1 = new System.Windows.Forms.ToolTip();
            this.btnDer = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnIzqTodos = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnDerTodos = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnIzq = new Controles.IxraLix.DaltaVia_WinForms();
            this.arbolSeleccionados = new Controles.IxraLix.MNTreeView();
            this.pnlseleccionados = new System.Windows.Forms.Panel();
            this.BasicContainer = new System.Windows.Forms.Panel();
            this.lblPunto2 = new System.Windows.Forms.Label();
            this.lblPunto1 = new System.Windows.Forms.Label();
            this.chkCerrarModulos = new System.Windows.Forms.CheckBox();
            this.labelMN1 = new Controles.LabelMN();
            this.pnldisponibles = new System.Windows.Forms.Panel();
            this.arbolDisponibles = new Controles.IxraLix.MNTreeView();
            this.pnlprincipal = new System.Windows.Forms.Panel();
            this.CustomContainer = new System.Windows.Forms.Panel();
            this.lblSeleccionTabla = new System.Windows.Forms.Label();
            this.btnSalir = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlseleccionados.SuspendLayout();
            this.BasicContainer.SuspendLayout();
            this.pnldisponibles.SuspendLayout();
            this.pnlprincipal.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDer
            // 
            this.btnDer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDer.BackColor = System.Drawing.Color.FromArgb(188, 188, 188);
            this.btnDer.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnDer.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnDer.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(130, 130, 130);
            this.btnDer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDer.ForeColor = System.Drawing.Color.White;
            this.btnDer.Image = Comun.Properties.Resources.derecha;
            this.btnDer.Location = new System.Drawing.Point(264, 100);
            this.btnDer.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnDer.Name = "btnDer";
            this.btnDer.Size = new System.Drawing.Size(40, 40);
            this.btnDer.TabIndex = 9;
            this.toolTip1.SetToolTip(this.btnDer, "Añadir");
            this.btnDer.UseVisualStyleBackColor = false;
            this.btnDer.Click += new System.EventHandler(this.btnDer_Click);
            // 
            // btnIzqTodos
            // 
            this.btnIzqTodos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIzqTodos.BackColor = System.Drawing.Color.FromArgb(188, 188, 188);
            this.btnIzqTodos.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnIzqTodos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnIzqTodos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(130, 130, 130);
            this.btnIzqTodos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIzqTodos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIzqTodos.ForeColor = System.Drawing.Color.White;
            this.btnIzqTodos.Image = Comun.Properties.Resources.todo_izquierda;
            this.btnIzqTodos.Location = new System.Drawing.Point(264, 300);
            this.btnIzqTodos.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnIzqTodos.Name = "btnIzqTodos";
            this.btnIzqTodos.Size = new System.Drawing.Size(40, 40);
            this.btnIzqTodos.TabIndex = 12;
            this.toolTip1.SetToolTip(this.btnIzqTodos, "Quitar todo");
            this.btnIzqTodos.UseVisualStyleBackColor = false;
            this.btnIzqTodos.Click += new System.EventHandler(this.btnIzqTodos_Click);
            // 
            // btnDerTodos
            // 
            this.btnDerTodos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDerTodos.BackColor = System.Drawing.Color.FromArgb(188, 188, 188);
            this.btnDerTodos.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnDerTodos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnDerTodos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(130, 130, 130);
            this.btnDerTodos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDerTodos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDerTodos.ForeColor = System.Drawing.Color.White;
            this.btnDerTodos.Image = Comun.Properties.Resources.todo_derecha;
            this.btnDerTodos.Location = new System.Drawing.Point(264, 240);
            this.btnDerTodos.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnDerTodos.Name = "btnDerTodos";
            this.btnDerTodos.Size = new System.Drawing.Size(40, 40);
            this.btnDerTodos.TabIndex = 11;
            this.toolTip1.SetToolTip(this.btnDerTodos, "Añadir todo");
            this.btnDerTodos.UseVisualStyleBackColor = false;
            this.btnDerTodos.Click += new System.EventHandler(this.btnDerTodos_Click);
            // 
            // btnIzq
            // 
            this.btnIzq.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIzq.BackColor = System.Drawing.Color.FromArgb(188, 188, 188);
            this.btnIzq.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnIzq.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnIzq.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(130, 130, 130);
            this.btnIzq.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIzq.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIzq.ForeColor = System.Drawing.Color.White;
            this.btnIzq.Image = Comun.Properties.Resources.izquierda;
            this.btnIzq.Location = new System.Drawing.Point(264, 160);
            this.btnIzq.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnIzq.Name = "btnIzq";
            this.btnIzq.Size = new System.Drawing.Size(40, 40);
            this.btnIzq.TabIndex = 10;
            this.toolTip1.SetToolTip(this.btnIzq, "Quitar");
            this.btnIzq.UseVisualStyleBackColor = false;
            this.btnIzq.Click += new System.EventHandler(this.btnIzq_Click);
            // 
            // arbolSeleccionados
            // 
            this.arbolSeleccionados.ClaveRegistro = "devenv\\Form\\mnTreeView1";
            this.arbolSeleccionados.FullPathSelect = false;
            this.arbolSeleccionados.GuardarEstadoNodos = Controles.IxraLix.MNTreeView.eGuardarEstado.Ninguno;
            this.arbolSeleccionados.HideSelection = false;
            this.arbolSeleccionados.Location = new System.Drawing.Point(12, 14);
            this.arbolSeleccionados.Name = "arbolSeleccionados";
            this.arbolSeleccionados.Size = new System.Drawing.Size(207, 282);
            this.arbolSeleccionados.TabIndex = 5;
            // 
            // pnlseleccionados
            // 
            this.pnlseleccionados.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlseleccionados.Controls.Add(this.arbolSeleccionados);
            this.pnlseleccionados.Location = new System.Drawing.Point(335, 57);
            this.pnlseleccionados.Name = "pnlseleccionados";
            this.pnlseleccionados.Size = new System.Drawing.Size(230, 332);
            this.pnlseleccionados.TabIndex = 6;
            // 
            // BasicContainer
            // 
            this.BasicContainer.Controls.Add(this.lblPunto2);
            this.BasicContainer.Controls.Add(this.lblPunto1);
            this.BasicContainer.Controls.Add(this.chkCerrarModulos);
            this.BasicContainer.Controls.Add(this.btnDer);
            this.BasicContainer.Controls.Add(this.btnIzqTodos);
            this.BasicContainer.Controls.Add(this.btnDerTodos);
            this.BasicContainer.Controls.Add(this.btnIzq);
            this.BasicContainer.Controls.Add(this.labelMN1);
            this.BasicContainer.Controls.Add(this.pnldisponibles);
            this.BasicContainer.Controls.Add(this.pnlseleccionados);
            this.BasicContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BasicContainer.Location = new System.Drawing.Point(0, 0);
            this.BasicContainer.Name = "BasicContainer";
            this.BasicContainer.Size = new System.Drawing.Size(569, 464);
            this.BasicContainer.TabIndex = 8;
            // 
            // lblPunto2
            // 
            this.lblPunto2.AutoSize = true;
            this.lblPunto2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPunto2.Location = new System.Drawing.Point(12, 405);
            this.lblPunto2.Name = "lblPunto2";
            this.lblPunto2.Size = new System.Drawing.Size(141, 13);
            this.lblPunto2.TabIndex = 15;
            this.lblPunto2.Text = "2. Cierre de WelleTo";
            // 
            // lblPunto1
            // 
            this.lblPunto1.AutoSize = true;
            this.lblPunto1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPunto1.Location = new System.Drawing.Point(12, 15);
            this.lblPunto1.Name = "lblPunto1";
            this.lblPunto1.Size = new System.Drawing.Size(156, 13);
            this.lblPunto1.TabIndex = 14;
            this.lblPunto1.Text = "1. Apertura de WelleTo";
            // 
            // chkCerrarModulos
            // 
            this.chkCerrarModulos.AutoSize = true;
            this.chkCerrarModulos.Location = new System.Drawing.Point(15, 424);
            this.chkCerrarModulos.Name = "chkCerrarModulos";
            this.chkCerrarModulos.Size = new System.Drawing.Size(492, 17);
            this.chkCerrarModulos.TabIndex = 13;
            this.chkCerrarModulos.Text = "Cerrar todos los módulos abiertos al cerrar la ventana principal (icono verde, logo MN) del programa";
            this.chkCerrarModulos.UseVisualStyleBackColor = true;
            // 
            // labelMN1
            // 
            this.labelMN1.AutoSize = true;
            this.labelMN1.campoTipoFicherocli = null;
            this.labelMN1.LlaveEtiexcel = null;
            this.labelMN1.LlaveIni = null;
            this.labelMN1.Location = new System.Drawing.Point(12, 35);
            this.labelMN1.Name = "labelMN1";
            this.labelMN1.SeccionIni = null;
            this.labelMN1.Size = new System.Drawing.Size(364, 13);
            this.labelMN1.TabIndex = 7;
            this.labelMN1.TablaEtiexcel = null;
            this.labelMN1.Text = "Selecciona los módulos que se abrirán automáticamente al abrir el programa";
            // 
            // pnldisponibles
            // 
            this.pnldisponibles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnldisponibles.Controls.Add(this.arbolDisponibles);
            this.pnldisponibles.Location = new System.Drawing.Point(3, 57);
            this.pnldisponibles.Name = "pnldisponibles";
            this.pnldisponibles.Size = new System.Drawing.Size(230, 332);
            this.pnldisponibles.TabIndex = 1;
            // 
            // arbolDisponibles
            // 
            this.arbolDisponibles.ClaveRegistro = "devenv\\Form\\mnTreeView1";
            this.arbolDisponibles.FullPathSelect = false;
            this.arbolDisponibles.GuardarEstadoNodos = Controles.IxraLix.MNTreeView.eGuardarEstado.Ninguno;
            this.arbolDisponibles.HideSelection = false;
            this.arbolDisponibles.Location = new System.Drawing.Point(12, 14);
            this.arbolDisponibles.Name = "arbolDisponibles";
            this.arbolDisponibles.Size = new System.Drawing.Size(207, 282);
            this.arbolDisponibles.TabIndex = 6;
            // 
            // pnlprincipal
            // 
            this.pnlprincipal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlprincipal.BackColor = System.Drawing.Color.White;
            this.pnlprincipal.Controls.Add(this.BasicContainer);
            this.pnlprincipal.Controls.Add(this.CustomContainer);
            this.pnlprincipal.Controls.Add(this.lblSeleccionTabla);
            this.pnlprincipal.Location = new System.Drawing.Point(13, 3);
            this.pnlprincipal.Name = "pnlprincipal";
            this.pnlprincipal.Size = new System.Drawing.Size(569, 464);
            this.pnlprincipal.TabIndex = 144;
            // 
            // CustomContainer
            // 
            this.CustomContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.CustomContainer.Location = new System.Drawing.Point(0, 0);
            this.CustomContainer.MaximumSize = new System.Drawing.Size(0, 65);
            this.CustomContainer.Name = "CustomContainer";
            this.CustomContainer.Size = new System.Drawing.Size(569, 0);
            this.CustomContainer.TabIndex = 7;
            this.CustomContainer.Visible = false;
            // 
            // lblSeleccionTabla
            // 
            this.lblSeleccionTabla.AutoSize = true;
            this.lblSeleccionTabla.Location = new System.Drawing.Point(-14, -21);
            this.lblSeleccionTabla.Name = "lblSeleccionTabla";
            this.lblSeleccionTabla.Size = new System.Drawing.Size(176, 13);
            this.lblSeleccionTabla.TabIndex = 0;
            this.lblSeleccionTabla.Text = "Seleccionar campos disponibles en:";
            // 
            // btnSalir
            // 
            this.btnSalir.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSalir.FlatAppearance.BorderSize = 0;
            this.btnSalir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnSalir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSalir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSalir.ForeColor = System.Drawing.Color.White;
            this.btnSalir.Location = new System.Drawing.Point(300, 7);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(90, 40);
            this.btnSalir.TabIndex = 143;
            this.btnSalir.Text = "&Cancelar";
            this.btnSalir.UseVisualStyleBackColor = false;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnSalir);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 482);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(594, 56);
            this.pnlBotones.TabIndex = 145;
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(204, 7);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 142;
            this.btnAceptar.Text = "&Guardar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // frmConfigInicioModulos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 538);
            this.Controls.Add(this.pnlprincipal);
            this.Controls.Add(this.pnlBotones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfigInicioModulos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configurar Apertura Módulos";
            this.Load += new System.EventHandler(this.frmConfigCarcasa_Load);
            this.pnlseleccionados.ResumeLayout(false);
            this.BasicContainer.ResumeLayout(false);
            this.BasicContainer.PerformLayout();
            this.pnldisponibles.ResumeLayout(false);
            this.pnlprincipal.ResumeLayout(false);
            this.pnlprincipal.PerformLayout();
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
