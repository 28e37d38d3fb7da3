/*
 * Shows a modal dialog for picking a directory under rutaBase, plus, when enabled, a case phase,
 * an attachments folder and a "delete original" flag. The constructor stores the context and
 * options, and may look up an initial attachments folder. Load then sets which panels show and
 * builds the tree along subcarpetaInicial, selecting its deepest node. Each selection, whether the
 * code's or the user's, adds the real subfolders of that node and refreshes the path box. Accept
 * copies the path, the relative subfolder and the checkbox into public properties and closes with
 * OK; faseSeleccionada and idcarpeta are kept up to date as the child dialogs return.
 */
using Comun.Adjuntos;
using Comun.Properties;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.VisualBasic.Logging;
using Modelo;
using Modelo.Entidades;
using Modelo.Factorias;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace Comun.Expedientes.Pestañas
{
    public class frmSeleccionCarpeta : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// Requires contexto to be a ContextoCom at run time, since the hard cast throws otherwise;
        /// only the attachments-folder lookups use it.
        /// </summary>
        private string instancia { get => ((Modelo.Contexto.ContextoCom)contexto).instancia; }
        private int numEmpresa { get => contexto.numEmpresa; }
        private Operador operador { get => contexto.operador; }
        /// <summary>
        /// May be null; the delete-original default then falls back to unchecked.
        /// </summary>
        private config configuracion { get => contexto.configuracion; }
        private string rutaBase;
        private string subcarpetaInicial;
        private Modelo.Contexto.ContextoUsu contexto;
        private int? inumexp;
        private int? iyear;
        /// <summary>
        /// Id of the chosen attachments folder, or null for none; it changes together with
        /// txtCarpetaDoc through ModificarCarpetaDoc.
        /// </summary>
        public int? idcarpeta { get; set; }

        /// <summary>
        /// Same as the main constructor with verFase false, so the phase panel stays hidden.
        /// </summary>
        public frmSeleccionCarpeta(Modelo.Contexto.ContextoUsu contexto, string rutaBase, string subcarpetaInicial, bool verEliminarOrigen, int? inumexp, int? iyear, int? idcarpeta = null)
            : this(contexto, rutaBase, subcarpetaInicial, false, verEliminarOrigen, inumexp, iyear, idcarpeta) { }
        /// <summary>
        /// Passes no case number or year, so the attachments panel stays hidden, and the phase
        /// panel too, since verFase is false.
        /// </summary>
        public frmSeleccionCarpeta(Modelo.Contexto.ContextoUsu contexto, string rutaBase, string subcarpetaInicial, bool verEliminarOrigen, int? idcarpeta = null)
            : this(contexto, rutaBase, subcarpetaInicial, false, verEliminarOrigen, null, null, null) { }
        private bool verFase = false;
        private bool verEliminarOrigen = true;
        public segfase faseSeleccionada { get; set; } = null;
        /// <summary>
        /// Example: with rutaBase "D:\docs" and node 2023 &gt; Cliente selected, rutaSeleccionada
        /// is "D:\docs\2023\Cliente\" and subCarpetaSeleccionada is "2023\Cliente\".
        /// </summary>
        public string rutaSeleccionada { get; set; } = null;
        public string subCarpetaSeleccionada { get; set; } = null;
        public bool eliminarOrigen { get; set; } = false;
        public bool MostrarCarpetasDoc { get; set; } = true;
        public frmSeleccionCarpeta(Modelo.Contexto.ContextoUsu contexto, string rutaBase, string subcarpetaInicial, bool verFase, bool verEliminarOrigen, int? inumexp, int? iyear, int? idcarpeta = null)
        {
            InitializeComponent();
            // Set before the folder lookup below, which reads numEmpresa and instancia through it.
            this.contexto = contexto;
            this.rutaBase = rutaBase;
            this.subcarpetaInicial = subcarpetaInicial;
            // Only a positive id with a known company is looked up; otherwise idcarpeta stays null
            // and the box keeps its designer text "Sin Archivar".
            if (idcarpeta != null && idcarpeta > 0 && numEmpresa > 0)
            {
                // The record's name fills the text box, and the record's own idcarpeta becomes the
                // selection.
                carpetasDoc carpDoc = Modelo.Factorias.Servicios.servicioCarpetasDoc.buscarCarpetasdoc(instancia, numEmpresa, (int)idcarpeta);
                ModificarCarpetaDoc(carpDoc.nombre,(int?) carpDoc.idcarpeta);
            }
            this.verFase = verFase;
            this.verEliminarOrigen = verEliminarOrigen;
            this.inumexp = inumexp;
            this.iyear = iyear;
        }
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Both the constructor lookup and the attachments child dialog go through here, so the id
        /// and the shown name change together.
        /// </summary>
        private void ModificarCarpetaDoc(string nombre, int? id)
        {
            idcarpeta = id;
            txtCarpetaDoc.Text = nombre;
        }
        private void ConfigurarVisualizacion()
        {
            panelFase.Visible = verFase;
            if (verEliminarOrigen) {
                panelEliminarOriginal.Visible = true;
                // When the panel stays hidden the box is never checked, so eliminarOrigen comes
                // back false.
                chkEliminarOriginal.Checked = configuracion?.bMarcarBorrarDocOrig ?? false;
            }
            
            // Runs on Load rather than in the constructor, so a caller can still set
            // MostrarCarpetasDoc after creating the form. The attachments panel also needs a case
            // number and a company.
            pnlCarpetaDoc.Visible = (MostrarCarpetasDoc && inumexp != null && numEmpresa > 0);
        }

        /// <summary>
        /// Index 0 is the closed icon drawn for unselected nodes and index 1 the open icon for the
        /// selected one.
        /// </summary>
        private void CreateTreeViewImages()
        {
            ImageList imageList = new ImageList();
            imageList.Images.Add(Resources.Expedientes_Cerrados__16x16_);
            imageList.Images.Add(Resources.Expedientes__16x16_);
            treeCarpetas.ImageList = imageList;
            treeCarpetas.ImageIndex = 0;
            treeCarpetas.SelectedImageIndex = 1;
        }

        private void InitializeTreeView(string subcarpetaInicial)
        {
            CreateTreeViewImages();

            TreeNode nodoRaiz;
            // DirectoryInfo throws on a null or empty path, so rutaBase must hold a path even when
            // that folder does not exist.
            DirectoryInfo raiz = new DirectoryInfo(rutaBase);
            // If rutaBase is missing the tree stays empty; Accept then returns rutaBase and an
            // empty subfolder.
            if (raiz.Exists)
            {
                nodoRaiz = CrearNodo(raiz.Name);
                treeCarpetas.Nodes.Add(nodoRaiz);
                // Empty entries are dropped, so "\2023\Cliente\" gives just "2023" and "Cliente".
                // Nodes are built even for folders that do not exist on disk.
                List<string> subcarpetas = subcarpetaInicial.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                if (treeCarpetas.Nodes.Count == 0) return;
                TreeNode nodoActual = treeCarpetas.Nodes[0];
                foreach (string subcarpeta in subcarpetas)
                {
                    // Matches on Name, set by CrearNodo, and looks only at direct children.
                    TreeNode[] nodosEncontrados = nodoActual.Nodes.Find(subcarpeta, false);
                    if (nodosEncontrados.Length > 0)
                        // Si el nodo para esa subcarpeta ya existe usa el mismo
                        nodoActual = nodosEncontrados[0];
                    else
                    {
                        // Si el nodo no existe lo crea y avanza a él
                        TreeNode nodoHijo = CrearNodo(subcarpeta);
                        nodoActual.Nodes.Add(nodoHijo);
                        nodoActual = nodoHijo;
                    }
                }
                // Selecciona el último nodo que es el que se estaba visualizando
                treeCarpetas.SelectedNode = nodoActual;
                // PopulateSelectedNode skips names already present, so a repeated call adds no
                // duplicate nodes.
                AfterSelect();
            }
        }


        /// <summary>
        /// Loads one level at a time: a node's subfolders appear only once it is selected.
        /// </summary>
        private void PopulateSelectedNode()
        {
            // Obtiene el nodo seleccionado
            TreeNode nodoSeleccionado = treeCarpetas.SelectedNode;

            // Directorio físico que representa
            string ruta = GetRutaSeleccionada();
            // The path is rebuilt from node texts, so a node created from subcarpetaInicial for a
            // missing folder points to a path that does not exist.
            DirectoryInfo directorioInfo = new DirectoryInfo(ruta);

            // A missing directory just expands the node with the children it already has.
            if (directorioInfo.Exists)
                // Recorre los subdirectorios del directorio físico
                foreach (DirectoryInfo subdirectorio in directorioInfo.GetDirectories())
                {
                    // Si el nodo no tiene un nodo para el subdirectorio lo crea
                    if (!nodoSeleccionado.Nodes.ContainsKey(subdirectorio.Name))
                        nodoSeleccionado.Nodes.Add(CrearNodo(subdirectorio.Name));
                }

            // The designer hides the plus/minus buttons and root lines, so this Expand is what
            // opens a node to show its children.
            nodoSeleccionado.Expand();
        }

        private TreeNode CrearNodo(string nombre)
        {
            TreeNode nodo = new TreeNode(nombre);
            // TreeNode(text) leaves Name empty, and Find and ContainsKey search by Name.
            nodo.Name = nombre; // Para poder usar find
            return nodo;
        }

        private void AfterSelect()
        {
            PopulateSelectedNode();
            ActualizarRuta();
        }


        /// <summary>
        /// Reads Text rather than Name; CrearNodo makes them equal, so either would give the same
        /// path.
        /// </summary>
        private string GetSubcarpetaSeleccionada()
        {
            if (treeCarpetas.SelectedNode == null)
                return string.Empty;

            string subCarpeta = string.Empty;

            // Stops before level 0, so the root node, named after rutaBase's last folder, is left
            // out. For root > 2023 > Cliente the result is "2023\Cliente\", with a trailing
            // backslash.
            for (TreeNode nodo = treeCarpetas.SelectedNode; nodo.Level > 0; nodo = nodo.Parent)
            {
                subCarpeta = nodo.Text + @"\" + subCarpeta;
            }
            return subCarpeta;
        }

        private string GetRutaSeleccionada()
        {
            string subCarpeta = GetSubcarpetaSeleccionada();
            // With the root or nothing selected the result is rutaBase as given, without an added
            // trailing backslash.
            if (string.IsNullOrEmpty(subCarpeta))
                return rutaBase;
            // With rutaBase "D:\docs", "2023\Cliente\" becomes "D:\docs\2023\Cliente\".
            return Path.Combine(rutaBase, subCarpeta);
        }

        private void ActualizarRuta()
        {
            txtRuta.Text = GetRutaSeleccionada();
            if (!string.IsNullOrEmpty(txtRuta.Text))
                txtRuta.Select(txtRuta.Text.Length - 1, 0);
        }


        private void frmSeleccionCarpeta_Load(object sender, EventArgs e)
        {
            ConfigurarVisualizacion();
            // Built on Load rather than in the constructor, after the panel visibility is set.
            InitializeTreeView(subcarpetaInicial);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Results are filled only here; on cancel they keep their defaults (null, or false).
            // The form's OnAceptar event also runs this handler.
            rutaSeleccionada = GetRutaSeleccionada();
            subCarpetaSeleccionada = GetSubcarpetaSeleccionada();
            eliminarOrigen = chkEliminarOriginal.Checked;
            
            // Setting DialogResult ends ShowDialog on a modal form; Close also covers a form shown
            // non-modally.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // The designer gives btnCancelar DialogResult Cancel, so the form returns Cancel and
            // the result properties keep their defaults.
            Close();
        }

        private void treeCarpetas_AfterSelect(object sender, TreeViewEventArgs e)
        {
            AfterSelect();
        }

        private void btnFase_Click(object sender, EventArgs e)
        {
            // Needs both inumexp and iyear; casting a null throws.
            frmSeleccionarFaseExpediente frm = new frmSeleccionarFaseExpediente(contexto, (int)inumexp, (int)iyear);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                faseSeleccionada = frm.faseExpedienteSeleccionada;
                // The phase changes only when the child dialog returns OK.
                txtFase.Text = faseSeleccionada.fase;
            }
        }

        private void btnCarpetaDoc_Click(object sender, EventArgs e)
        {
            // A null year is passed as 0. inumexp is not null here because the panel is shown only
            // when a case number exists.
            frmSeleccionarCarpeta frm = new frmSeleccionarCarpeta(instancia, numEmpresa, (int)inumexp, iyear??0);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The child dialog reports "no folder" as id 0, which is stored as null.
                ModificarCarpetaDoc(frm.nombrecarpeta, frm.idcarpeta == 0 ? (int?)null : frm.idcarpeta);
            }
        }


        #region "Designer"
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Top-docked panels stack from the last added downward: delete-original, attachments
        /// folder, phase, path; panelCarpetas fills the rest. Hiding a panel moves the ones below
        /// it up.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.panel3D2 = new Controles.Panel3D();
            this.panelCarpetas = new System.Windows.Forms.Panel();
            this.lblCarpetas = new System.Windows.Forms.Label();
            this.treeCarpetas = new System.Windows.Forms.TreeView();
            this.panelFase = new System.Windows.Forms.Panel();
            this.lblFase = new System.Windows.Forms.Label();
            this.txtFase = new System.Windows.Forms.TextBox();
            this.btnFase = new System.Windows.Forms.Button();
            this.panelEliminarOriginal = new System.Windows.Forms.Panel();
            this.chkEliminarOriginal = new System.Windows.Forms.CheckBox();
            this.panelRuta = new System.Windows.Forms.Panel();
            this.lblRuta = new System.Windows.Forms.Label();
            this.txtRuta = new System.Windows.Forms.TextBox();
            this.pnlGeneral = new System.Windows.Forms.Panel();
            this.pnlCarpetaDoc = new System.Windows.Forms.Panel();
            this.txtCarpetaDoc = new System.Windows.Forms.TextBox();
            this.btnCarpetaDoc = new System.Windows.Forms.Button();
            this.lblCarpetaDoc = new Controles.LabelMN();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.panelCarpetas.SuspendLayout();
            this.panelFase.SuspendLayout();
            this.panelEliminarOriginal.SuspendLayout();
            this.panelRuta.SuspendLayout();
            this.pnlGeneral.SuspendLayout();
            this.pnlCarpetaDoc.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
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
            this.btnCancelar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(282, 10);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(186, 10);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // panel3D2
            // 
            this.panel3D2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3D2.AutoSize = true;
            this.panel3D2.Location = new System.Drawing.Point(9, 202);
            this.panel3D2.Name = "panel3D2";
            this.panel3D2.Padding = new System.Windows.Forms.Padding(1);
            this.panel3D2.Size = new System.Drawing.Size(524, 255);
            this.panel3D2.TabIndex = 1;
            // 
            // panelCarpetas
            // 
            this.panelCarpetas.Controls.Add(this.lblCarpetas);
            this.panelCarpetas.Controls.Add(this.treeCarpetas);
            this.panelCarpetas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCarpetas.Location = new System.Drawing.Point(0, 197);
            this.panelCarpetas.Name = "panelCarpetas";
            this.panelCarpetas.Padding = new System.Windows.Forms.Padding(20);
            this.panelCarpetas.Size = new System.Drawing.Size(524, 250);
            this.panelCarpetas.TabIndex = 5;
            // 
            // lblCarpetas
            // 
            this.lblCarpetas.AutoSize = true;
            this.lblCarpetas.Location = new System.Drawing.Point(17, 4);
            this.lblCarpetas.Name = "lblCarpetas";
            this.lblCarpetas.Size = new System.Drawing.Size(49, 13);
            this.lblCarpetas.TabIndex = 3;
            this.lblCarpetas.Text = "Carpetas";
            // 
            // treeCarpetas
            // 
            this.treeCarpetas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeCarpetas.FullRowSelect = true;
            this.treeCarpetas.HideSelection = false;
            this.treeCarpetas.Location = new System.Drawing.Point(20, 20);
            this.treeCarpetas.Name = "treeCarpetas";
            this.treeCarpetas.ShowLines = false;
            this.treeCarpetas.ShowPlusMinus = false;
            this.treeCarpetas.ShowRootLines = false;
            this.treeCarpetas.Size = new System.Drawing.Size(484, 210);
            this.treeCarpetas.TabIndex = 0;
            this.treeCarpetas.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeCarpetas_AfterSelect);
            // 
            // panelFase
            // 
            this.panelFase.Controls.Add(this.lblFase);
            this.panelFase.Controls.Add(this.txtFase);
            this.panelFase.Controls.Add(this.btnFase);
            this.panelFase.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFase.Location = new System.Drawing.Point(0, 97);
            this.panelFase.Name = "panelFase";
            this.panelFase.Padding = new System.Windows.Forms.Padding(20, 5, 20, 5);
            this.panelFase.Size = new System.Drawing.Size(524, 50);
            this.panelFase.TabIndex = 4;
            this.panelFase.Visible = false;
            // 
            // lblFase
            // 
            this.lblFase.AutoSize = true;
            this.lblFase.Location = new System.Drawing.Point(17, 5);
            this.lblFase.Name = "lblFase";
            this.lblFase.Size = new System.Drawing.Size(30, 13);
            this.lblFase.TabIndex = 9;
            this.lblFase.Text = "Fase";
            // 
            // txtFase
            // 
            this.txtFase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFase.Location = new System.Drawing.Point(20, 20);
            this.txtFase.MaxLength = 255;
            this.txtFase.Name = "txtFase";
            this.txtFase.ReadOnly = true;
            this.txtFase.Size = new System.Drawing.Size(454, 20);
            this.txtFase.TabIndex = 7;
            // 
            // btnFase
            // 
            this.btnFase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFase.Location = new System.Drawing.Point(480, 18);
            this.btnFase.Name = "btnFase";
            this.btnFase.Size = new System.Drawing.Size(24, 23);
            this.btnFase.TabIndex = 0;
            this.btnFase.Text = "...";
            this.btnFase.UseVisualStyleBackColor = true;
            this.btnFase.Click += new System.EventHandler(this.btnFase_Click);
            // 
            // panelEliminarOriginal
            // 
            this.panelEliminarOriginal.Controls.Add(this.chkEliminarOriginal);
            this.panelEliminarOriginal.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEliminarOriginal.Location = new System.Drawing.Point(0, 0);
            this.panelEliminarOriginal.Name = "panelEliminarOriginal";
            this.panelEliminarOriginal.Padding = new System.Windows.Forms.Padding(20, 5, 20, 5);
            this.panelEliminarOriginal.Size = new System.Drawing.Size(524, 39);
            this.panelEliminarOriginal.TabIndex = 5;
            this.panelEliminarOriginal.Visible = false;
            // 
            // chkEliminarOriginal
            // 
            this.chkEliminarOriginal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkEliminarOriginal.Location = new System.Drawing.Point(20, 11);
            this.chkEliminarOriginal.Name = "chkEliminarOriginal";
            this.chkEliminarOriginal.Size = new System.Drawing.Size(454, 20);
            this.chkEliminarOriginal.TabIndex = 7;
            this.chkEliminarOriginal.Text = "Eliminar el documento original";
            // 
            // panelRuta
            // 
            this.panelRuta.Controls.Add(this.lblRuta);
            this.panelRuta.Controls.Add(this.txtRuta);
            this.panelRuta.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRuta.Location = new System.Drawing.Point(0, 147);
            this.panelRuta.Name = "panelRuta";
            this.panelRuta.Padding = new System.Windows.Forms.Padding(20, 5, 20, 5);
            this.panelRuta.Size = new System.Drawing.Size(524, 50);
            this.panelRuta.TabIndex = 6;
            // 
            // lblRuta
            // 
            this.lblRuta.AutoSize = true;
            this.lblRuta.Location = new System.Drawing.Point(17, 5);
            this.lblRuta.Name = "lblRuta";
            this.lblRuta.Size = new System.Drawing.Size(333, 13);
            this.lblRuta.TabIndex = 1;
            this.lblRuta.Text = "Selecciona el directorio del servidor donde se guardará el documento";
            // 
            // txtRuta
            // 
            this.txtRuta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRuta.Location = new System.Drawing.Point(20, 21);
            this.txtRuta.Name = "txtRuta";
            this.txtRuta.ReadOnly = true;
            this.txtRuta.Size = new System.Drawing.Size(484, 20);
            this.txtRuta.TabIndex = 0;
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.BackColor = System.Drawing.Color.White;
            this.pnlGeneral.Controls.Add(this.panelCarpetas);
            this.pnlGeneral.Controls.Add(this.panelRuta);
            this.pnlGeneral.Controls.Add(this.panelFase);
            this.pnlGeneral.Controls.Add(this.pnlCarpetaDoc);
            this.pnlGeneral.Controls.Add(this.panelEliminarOriginal);
            this.pnlGeneral.Controls.Add(this.panel3D2);
            this.pnlGeneral.Location = new System.Drawing.Point(9, 9);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(524, 447);
            this.pnlGeneral.TabIndex = 3;
            // 
            // pnlCarpetaDoc
            // 
            this.pnlCarpetaDoc.Controls.Add(this.txtCarpetaDoc);
            this.pnlCarpetaDoc.Controls.Add(this.btnCarpetaDoc);
            this.pnlCarpetaDoc.Controls.Add(this.lblCarpetaDoc);
            this.pnlCarpetaDoc.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCarpetaDoc.Location = new System.Drawing.Point(0, 39);
            this.pnlCarpetaDoc.Name = "pnlCarpetaDoc";
            this.pnlCarpetaDoc.Padding = new System.Windows.Forms.Padding(20, 5, 20, 5);
            this.pnlCarpetaDoc.Size = new System.Drawing.Size(524, 58);
            this.pnlCarpetaDoc.TabIndex = 6;
            // 
            // txtCarpetaDoc
            // 
            this.txtCarpetaDoc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCarpetaDoc.Location = new System.Drawing.Point(20, 28);
            this.txtCarpetaDoc.MaxLength = 255;
            this.txtCarpetaDoc.Name = "txtCarpetaDoc";
            this.txtCarpetaDoc.ReadOnly = true;
            this.txtCarpetaDoc.Size = new System.Drawing.Size(454, 20);
            this.txtCarpetaDoc.TabIndex = 8;
            this.txtCarpetaDoc.Text = "Sin Archivar";
            // 
            // btnCarpetaDoc
            // 
            this.btnCarpetaDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCarpetaDoc.Location = new System.Drawing.Point(480, 26);
            this.btnCarpetaDoc.Name = "btnCarpetaDoc";
            this.btnCarpetaDoc.Size = new System.Drawing.Size(24, 23);
            this.btnCarpetaDoc.TabIndex = 1;
            this.btnCarpetaDoc.Text = "...";
            this.btnCarpetaDoc.UseVisualStyleBackColor = true;
            this.btnCarpetaDoc.Click += new System.EventHandler(this.btnCarpetaDoc_Click);
            // 
            // lblCarpetaDoc
            // 
            this.lblCarpetaDoc.AutoSize = true;
            this.lblCarpetaDoc.campoTipoFicherocli = null;
            this.lblCarpetaDoc.LlaveEtiexcel = null;
            this.lblCarpetaDoc.LlaveIni = null;
            this.lblCarpetaDoc.Location = new System.Drawing.Point(17, 12);
            this.lblCarpetaDoc.Name = "lblCarpetaDoc";
            this.lblCarpetaDoc.SeccionIni = null;
            this.lblCarpetaDoc.Size = new System.Drawing.Size(374, 13);
            this.lblCarpetaDoc.TabIndex = 0;
            this.lblCarpetaDoc.TablaEtiexcel = null;
            this.lblCarpetaDoc.Text = "Selecciona la carpeta de adjuntos en la que se guardará el documento\r\n";
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 462);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(540, 62);
            this.pnlBotones.TabIndex = 4;
            // 
            // frmSeleccionCarpeta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(540, 524);
            this.Controls.Add(this.pnlBotones);
            this.Controls.Add(this.pnlGeneral);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSeleccionCarpeta";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Selección de Carpeta";
            this.OnAceptar += new System.EventHandler(this.btnAceptar_Click);
            this.Load += new System.EventHandler(this.frmSeleccionCarpeta_Load);
            this.panelCarpetas.ResumeLayout(false);
            this.panelCarpetas.PerformLayout();
            this.panelFase.ResumeLayout(false);
            this.panelFase.PerformLayout();
            this.panelEliminarOriginal.ResumeLayout(false);
            this.panelRuta.ResumeLayout(false);
            this.panelRuta.PerformLayout();
            this.pnlGeneral.ResumeLayout(false);
            this.pnlGeneral.PerformLayout();
            this.pnlCarpetaDoc.ResumeLayout(false);
            this.pnlCarpetaDoc.PerformLayout();
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        /// <summary>
        /// Unlike btnCancelar it has no designer DialogResult, so btnAceptar_Click sets OK itself.
        /// </summary>
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.Panel3D panel3D2;
        private System.Windows.Forms.Label lblRuta;
        /// <summary>
        /// Display only: Accept recomputes the path from the tree selection rather than reading
        /// this box.
        /// </summary>
        private System.Windows.Forms.TextBox txtRuta;
        private System.Windows.Forms.Label lblCarpetas;
        private System.Windows.Forms.TreeView treeCarpetas;
        private System.Windows.Forms.Panel panelFase;
        private System.Windows.Forms.Label lblFase;
        private System.Windows.Forms.TextBox txtFase;
        private System.Windows.Forms.Panel panelEliminarOriginal;
        private System.Windows.Forms.CheckBox chkEliminarOriginal;
        private System.Windows.Forms.Button btnFase;
        private System.Windows.Forms.Panel panelRuta;
        private System.Windows.Forms.Panel panelCarpetas;
        private System.Windows.Forms.Panel pnlGeneral;
        private System.Windows.Forms.Panel pnlCarpetaDoc;
        private System.Windows.Forms.Button btnCarpetaDoc;
        private Controles.LabelMN lblCarpetaDoc;
        private System.Windows.Forms.Panel pnlBotones;
        private System.Windows.Forms.TextBox txtCarpetaDoc;
        #endregion
    }
}
