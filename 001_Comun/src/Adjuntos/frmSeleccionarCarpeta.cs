/*
 * A folder-picker dialog that shows a tree of document folders in one of three modes, chosen by
 * the Modo value. The modes are picking a folder for the given inumexp and iyear, editing the
 * predefined structure for case types, and editing it for another client database. The constructor
 * loads the company config and sets up the controls for the mode, and the tree is loaded in the
 * Shown handler and reloaded whenever the radio or combo choice changes. A right-click menu
 * creates, renames and deletes folders, and renaming is validated and saved in the AfterLabelEdit
 * handler. Accepting copies the selected node's carpetasDoc into idcarpeta and nombrecarpeta and
 * closes with OK.
 */
using Controles.IxraLix;
using Modelo.Entidades;
using Modelo.Entidades.Adjuntos.Carpetas;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TipoCarpeta = Modelo.Servicios.ServicioCarpetasDoc.servicioCarpetasDoc.TipoCarpeta;

namespace Comun.Adjuntos
{
	using static Modelo.Factorias.Servicios;
	public class frmSeleccionarCarpeta : LorreVik
	{
		#region Propiedades

		/// <summary>
		/// Stays null until accept finds a selected node, then holds that folder's name.
		/// </summary>
		public string nombrecarpeta { get; private set; }

		/// <summary>
		/// Left null when the accepted folder has an idmaster value, so callers get an id only for
		/// folders without one.
		/// </summary>
		public int? idcarpeta = null;

		#endregion Propiedades
		#region Atributos

		private string instancia;
		private int numEmpresa;
		private config config;
		private Modo modo;
		private int inumexp;
		private int iyear;
		private System.Collections.Generic.Dictionary<int, string> tiposExpediente;
		private System.Collections.Generic.Dictionary<string, int> tiposCliente;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TreeView tree;
		private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
		private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
		private System.Windows.Forms.Panel pnlArbol;
		private System.Windows.Forms.Panel pnlBotones;
		private System.Windows.Forms.Panel pnlExpedientes;
		private System.Windows.Forms.Panel pnlOtrasBases;
		private System.Windows.Forms.RadioButton radExpedienteTipo;
		private System.Windows.Forms.RadioButton radExpedienteTodos;
		private System.Windows.Forms.ComboBox cmbTipoExpediente;
		private System.Windows.Forms.ComboBox cmbOtraBase;
		private System.Windows.Forms.Label lblOtraBase;
		private System.Windows.Forms.ContextMenuStrip mnuContextualNodo;
		private System.Windows.Forms.ToolStripMenuItem nuevaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem renombrarToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem eliminarToolStripMenuItem;

		#endregion Atributos
		#region Constructores

		/// <summary>
		/// Chains to the mode constructor first, so the controls are built before inumexp and iyear
		/// are stored; this works because the tree is only loaded later, on Shown.
		/// </summary>
		public frmSeleccionarCarpeta(string instancia, int numEmpresa, int inumexp, int iyear) :
		this(instancia, numEmpresa, Modo.SeleccionCarpeta)
		{
			this.inumexp = inumexp;
			this.iyear = iyear;
			this.nombrecarpeta = null;
		}

		#endregion Constructores

		#region Inicializar
		/// <summary>
		/// Order matters here: config must exist before Inicializar reads
		/// ArbolCarpetasPredefPorTipoExp, and InitializeComponent must create the controls that
		/// Inicializar touches.
		/// </summary>
		public frmSeleccionarCarpeta(string instancia, int numEmpresa, Modo modo)
		{
			this.instancia = instancia;
			this.numEmpresa = numEmpresa;
			this.config = ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
			this.modo = modo;
			InitializeComponent();
			Inicializar();
		}

		/// <summary>
		/// Keys are type codes and values are display names, and binding a dictionary exposes
		/// KeyValuePair items, hence "Key" and "Value". Duplicate codes make ToDictionary throw,
		/// and an empty list makes SelectedIndex = 0 throw.
		/// </summary>
		private void CargarComboTiposExpedientes()
		{
			tiposExpediente = ServicioExpedientes.obtenerTiposExpediente(instancia, numEmpresa, false).ToDictionary(v => v.codigo, k => k.tipoexp1);
			cmbTipoExpediente.DataSource = new BindingSource(tiposExpediente, null);
			cmbTipoExpediente.DisplayMember = "Value";
			cmbTipoExpediente.ValueMember = "Key";
			cmbTipoExpediente.SelectedIndex = 0;
		}

		/// <summary>
		/// The combo holds only labels, so CargarArbol maps the chosen text back to its numeric
		/// client type through tiposCliente. Two types with the same label would make Add throw.
		/// </summary>
		private void CargarComboOtrasBases()
		{
			tiposCliente = new Dictionary<string, int>();

			var ltd = ServicioClientes.obtenerTiposClienteActivados(instancia, config, false);
			foreach (var item in ltd)
			{
				var txt = Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(item, true);
				tiposCliente.Add(txt, (int)item);
			}

			cmbOtraBase.Items.AddRange(tiposCliente.Keys.ToArray());
			cmbOtraBase.SelectedIndex = 0;
		}

		private void Inicializar()
		{
			switch (modo)
			{
				case Modo.PredefinidoExpediente:
					pnlExpedientes.Visible = true;
					CargarComboTiposExpedientes();
					// When the config flag is true, this checks radExpedienteTipo, and its
					// CheckedChanged handler enables the combo and loads the tree before the form
					// is shown.
					radExpedienteTodos.Checked = !config.ArbolCarpetasPredefPorTipoExp;
					radExpedienteTipo.Checked = config.ArbolCarpetasPredefPorTipoExp;
					btnAceptar.Text = "Guardar";
					break;

				case Modo.PredefinidoOtraBases:
					pnlOtrasBases.Visible = true;
					CargarComboOtrasBases();
					btnAceptar.Text = "Guardar";
					break;

				case Modo.SeleccionCarpeta:
					// In selection mode only, double-clicking a node acts like pressing accept.
					tree.NodeMouseDoubleClick += btnAceptar_Click;
					break;

				default:
					break;
			}

			this.Text = modo == Modo.SeleccionCarpeta ? "Seleccionar carpeta" : "Estructura de carpetas predefinida";
		}


		#endregion Inicializar

		#region Arbol

		private void frmSeleccionarCarpeta_Shown(object sender, EventArgs e)
		{
			CargarArbol();
		}

		/// <summary>
		/// If neither expediente radio is checked, nothing is loaded. For example, "all" with a
		/// selected type of 3 still passes -1, because the type only counts when radExpedienteTipo
		/// is checked.
		/// </summary>
		private void CargarArbol()
		{
			switch (modo)
			{
				case Modo.SeleccionCarpeta:
					AuxCarpetasDoc.CargarArbol(instancia, numEmpresa, inumexp, iyear, tree, true, false);
					break;

				case Modo.PredefinidoExpediente:
					if (radExpedienteTodos.Checked)
						AuxCarpetasDoc.CargarArbolPredef(instancia, numEmpresa, ArbolCarpetasDocPredef.Origen.Expediente, -1, tree);
					else if (radExpedienteTipo.Checked)
					{
						var tipoExp = Convert.ToInt32(cmbTipoExpediente.SelectedValue);
						AuxCarpetasDoc.CargarArbolPredef(instancia, numEmpresa, ArbolCarpetasDocPredef.Origen.Expediente,
						Convert.ToInt32(cmbTipoExpediente.SelectedValue), tree);
					}
					break;

				case Modo.PredefinidoOtraBases:
					var codigo = tiposCliente[cmbOtraBase.Text];
					AuxCarpetasDoc.CargarArbolPredef(instancia, numEmpresa, ArbolCarpetasDocPredef.Origen.Cliente, codigo, tree);
					break;

				default:
					break;
			}
		}

		#endregion Arbol

		#region Eventos Botones

		/// <summary>
		/// Also reached through the designer's OnAceptar handler. In expediente mode the radio
		/// choice is saved even when no node is selected, and in that case the dialog stays open.
		/// </summary>
		private void btnAceptar_Click(object sender, EventArgs e)
		{
			if (modo == Modo.PredefinidoExpediente)
				ServicioComun.actualizarConfigVisualizacion(instancia, numEmpresa, radExpedienteTipo.Checked, nameof(config.ArbolCarpetasPredefPorTipoExp));

			if (tree.SelectedNode != null)
			{
				var carpeta = (carpetasDoc)tree.SelectedNode.Tag;
				if (carpeta.idmaster.HasValue)
					idcarpeta = null;
				else
					idcarpeta = carpeta.idcarpeta;
				nombrecarpeta = carpeta.nombre;
				DialogResult = System.Windows.Forms.DialogResult.OK;
			}
		}

		private void btnCancelar_Click(object sender, EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		#endregion Eventos Botones

		#region Medu Contextual
		/// <summary>
		/// Selecting the node first makes the menu actions work on the clicked folder. Sistema
		/// folders get no menu, and Master folders hide rename and delete; mnuContextualNodo_Closed
		/// makes those items visible again.
		/// </summary>
		private void tree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				tree.SelectedNode = e.Node;
				var carpeta = (e.Node.Tag as carpetasDoc);
				switch ((TipoCarpeta?)carpeta.idmaster)
				{
					case TipoCarpeta.Sistema:
						return;

					case TipoCarpeta.Master:
						renombrarToolStripMenuItem.Visible = false;
						eliminarToolStripMenuItem.Visible = false;
						break;

					default:
						renombrarToolStripMenuItem.Text = string.Format("Renombrar {0}", e.Node.Text);
						eliminarToolStripMenuItem.Text = string.Format("Eliminar {0}", e.Node.Text);
						break;
				}
				mnuContextualNodo.Show(tree, e.Location);
			}
		}

		private void nuevaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CrearCarpeta();
		}

		/// <summary>
		/// Predefined modes link the new folder to the selected folder's idArbolPredef instead of
		/// inumexp and iyear. The new node then goes straight into label edit, so its name is
		/// checked and saved by tree_AfterLabelEdit.
		/// </summary>
		private void CrearCarpeta()
		{
			var carpetaSel = tree.SelectedNode.Tag as Modelo.Entidades.carpetasDoc;
			if (carpetaSel == null)
				return;

			System.Windows.Forms.TreeNode nuevoNodo;
			switch (modo)
			{
				case Modo.SeleccionCarpeta:
					nuevoNodo = AuxCarpetasDoc.CrearNodoCarpeta(instancia, numEmpresa, tree.SelectedNode, null, inumexp, iyear);
					break;

				case Modo.PredefinidoExpediente:
				case Modo.PredefinidoOtraBases:
					nuevoNodo = AuxCarpetasDoc.CrearNodoCarpeta(instancia, numEmpresa, tree.SelectedNode, null, idArbolPredef: carpetaSel.idArbolPredef);
					break;

				default:
					return;
			}
			tree.ExpandAll();
			tree.SelectedNode = nuevoNodo;
			tree.LabelEdit = true;
			nuevoNodo.BeginEdit();
		}

		private void tree_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			// A null label means the edit ended with no change. Otherwise the checks run in order:
			// not empty, at most 50 characters, and no folder with that name under the parent. For
			// example, a 51-character name shows a warning and is reverted.
			if (e.Label == null)
				e.CancelEdit = true;
			else if (e.Label.Length == 0)
			{
				Comun.Auxiliar.MessageBoxHelper.ShowWarning("El nombre de la carpeta no puede quedar vacio");
				e.CancelEdit = true;
			}
			else if (e.Label.Length > 50)
			{
				Comun.Auxiliar.MessageBoxHelper.ShowWarning("El nombre de la carpeta no puede tener más de 50 caracteres");
				e.CancelEdit = true;
			}
			else if (servicioCarpetasDoc.BuscarCarpeta(instancia, numEmpresa, (e.Node.Parent.Tag as carpetasDoc).idcarpeta, e.Label) > 0)
			{
				Comun.Auxiliar.MessageBoxHelper.ShowWarning("Ya existe una carpeta con ese nombre");
				e.CancelEdit = true;
			}
			else
			{
				(e.Node.Tag as carpetasDoc).nombre = e.Label;
				servicioCarpetasDoc.ActualizarCarpetasDoc(instancia, numEmpresa, e.Node.Tag as carpetasDoc);
			}
		}

		private void mnuContextualNodo_Closed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			nuevaToolStripMenuItem.Visible = true;
			renombrarToolStripMenuItem.Visible = true;
			eliminarToolStripMenuItem.Visible = true;
		}

		private void renombrarToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// BeginEdit throws InvalidOperationException unless LabelEdit is true, and the
			// designer leaves it false.
			tree.LabelEdit = true;
			tree.SelectedNode.BeginEdit();
		}

		private void eliminarToolStripMenuItem_Click(object sender, EventArgs e)
		{
			EliminarCarpetaSelecionada();
		}

		private void EliminarCarpetaSelecionada()
		{
			var carpetaSel = tree.SelectedNode.Tag as Modelo.Entidades.carpetasDoc;
			if (carpetaSel != null)
			{
				// The folder and then its children are removed by the same id, and the whole tree
				// is then reloaded instead of removing just the node.
				servicioCarpetasDoc.EliminarCarpetasDoc(instancia, numEmpresa, carpetaSel.idcarpeta);
				servicioCarpetasDoc.eliminarCarpetasDocHijo(instancia, numEmpresa, carpetaSel.idcarpeta);
				CargarArbol();
			}
		}

		#endregion Menu Contextual

		#region Eventos Combos
		private void cmbTipoExpediente_SelectedIndexChanged(object sender, EventArgs e)
		{
			CargarArbol();
		}

		private void cmbOtraBase_SelectedIndexChanged(object sender, EventArgs e)
		{
			CargarArbol();
		}

		/// <summary>
		/// radExpedienteTodos has no handler of its own; switching either radio changes this one,
		/// so this handler covers both.
		/// </summary>
		private void radExpedienteTipo_CheckedChanged(object sender, EventArgs e)
		{
			cmbTipoExpediente.Enabled = radExpedienteTipo.Checked;
			CargarArbol();
		}

		#endregion Eventos Combos

		#region Diseñador

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.tree = new System.Windows.Forms.TreeView();
			this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
			this.pnlArbol = new System.Windows.Forms.Panel();
			this.pnlBotones = new System.Windows.Forms.Panel();
			this.pnlExpedientes = new System.Windows.Forms.Panel();
			this.cmbTipoExpediente = new System.Windows.Forms.ComboBox();
			this.radExpedienteTipo = new System.Windows.Forms.RadioButton();
			this.radExpedienteTodos = new System.Windows.Forms.RadioButton();
			this.pnlOtrasBases = new System.Windows.Forms.Panel();
			this.cmbOtraBase = new System.Windows.Forms.ComboBox();
			this.lblOtraBase = new System.Windows.Forms.Label();
			this.mnuContextualNodo = new System.Windows.Forms.ContextMenuStrip();
			this.nuevaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.renombrarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.eliminarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			System.Windows.Forms.Panel pnlTreePadding = new System.Windows.Forms.Panel();
			this.pnlArbol.SuspendLayout();
			this.pnlBotones.SuspendLayout();
			this.pnlExpedientes.SuspendLayout();
			this.pnlOtrasBases.SuspendLayout();
			this.mnuContextualNodo.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlTreePadding
			// 
			pnlTreePadding.BackColor = System.Drawing.Color.White;
			pnlTreePadding.CausesValidation = false;
			pnlTreePadding.Dock = System.Windows.Forms.DockStyle.Top;
			pnlTreePadding.Location = new System.Drawing.Point(0, 10);
			pnlTreePadding.Name = "pnlTreePadding";
			pnlTreePadding.Size = new System.Drawing.Size(349, 5);
			pnlTreePadding.TabIndex = 1;
			// 
			// tree
			// 
			this.tree.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tree.Location = new System.Drawing.Point(0, 15);
			this.tree.Name = "tree";
			this.tree.Size = new System.Drawing.Size(349, 397);
			this.tree.TabIndex = 0;
			this.tree.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tree_AfterLabelEdit);
			this.tree.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tree_NodeMouseClick);
			// 
			// btnCancelar
			// 
			this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCancelar.ForeColor = System.Drawing.Color.White;
			this.btnCancelar.Location = new System.Drawing.Point(176, 9);
			this.btnCancelar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.btnCancelar.Name = "btnCancelar";
			this.btnCancelar.Size = new System.Drawing.Size(90, 40);
			this.btnCancelar.TabIndex = 63;
			this.btnCancelar.Text = "&Cancelar";
			this.btnCancelar.UseVisualStyleBackColor = false;
			this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
			// 
			// btnAceptar
			// 
			this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAceptar.ForeColor = System.Drawing.Color.White;
			this.btnAceptar.Location = new System.Drawing.Point(83, 9);
			this.btnAceptar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.btnAceptar.Name = "btnAceptar";
			this.btnAceptar.Size = new System.Drawing.Size(90, 40);
			this.btnAceptar.TabIndex = 62;
			this.btnAceptar.Text = "&Seleccionar";
			this.btnAceptar.UseVisualStyleBackColor = false;
			this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
			// 
			// pnlArbol
			// 
			this.pnlArbol.Controls.Add(this.tree);
			this.pnlArbol.Controls.Add(pnlTreePadding);
			this.pnlArbol.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlArbol.Location = new System.Drawing.Point(10, 98);
			this.pnlArbol.Name = "pnlArbol";
			this.pnlArbol.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
			this.pnlArbol.Size = new System.Drawing.Size(349, 412);
			this.pnlArbol.TabIndex = 64;
			// 
			// pnlBotones
			// 
			this.pnlBotones.Controls.Add(this.btnAceptar);
			this.pnlBotones.Controls.Add(this.btnCancelar);
			this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBotones.Location = new System.Drawing.Point(10, 510);
			this.pnlBotones.Name = "pnlBotones";
			this.pnlBotones.Size = new System.Drawing.Size(349, 58);
			this.pnlBotones.TabIndex = 65;
			// 
			// pnlExpedientes
			// 
			this.pnlExpedientes.BackColor = System.Drawing.Color.White;
			this.pnlExpedientes.Controls.Add(this.cmbTipoExpediente);
			this.pnlExpedientes.Controls.Add(this.radExpedienteTipo);
			this.pnlExpedientes.Controls.Add(this.radExpedienteTodos);
			this.pnlExpedientes.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlExpedientes.Location = new System.Drawing.Point(10, 10);
			this.pnlExpedientes.Name = "pnlExpedientes";
			this.pnlExpedientes.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.pnlExpedientes.Size = new System.Drawing.Size(349, 57);
			this.pnlExpedientes.TabIndex = 1;
			this.pnlExpedientes.Visible = false;
			// 
			// cmbTipoExpediente
			// 
			this.cmbTipoExpediente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTipoExpediente.Enabled = false;
			this.cmbTipoExpediente.FormattingEnabled = true;
			this.cmbTipoExpediente.Location = new System.Drawing.Point(191, 30);
			this.cmbTipoExpediente.Name = "cmbTipoExpediente";
			this.cmbTipoExpediente.Size = new System.Drawing.Size(155, 21);
			this.cmbTipoExpediente.TabIndex = 1;
			this.cmbTipoExpediente.SelectedIndexChanged += new System.EventHandler(this.cmbTipoExpediente_SelectedIndexChanged);
			// 
			// radExpedienteTipo
			// 
			this.radExpedienteTipo.AutoSize = true;
			this.radExpedienteTipo.Location = new System.Drawing.Point(3, 31);
			this.radExpedienteTipo.Name = "radExpedienteTipo";
			this.radExpedienteTipo.Size = new System.Drawing.Size(182, 17);
			this.radExpedienteTipo.TabIndex = 0;
			this.radExpedienteTipo.TabStop = true;
			this.radExpedienteTipo.Text = "Aplicar para el tipo de expediente";
			this.radExpedienteTipo.UseVisualStyleBackColor = true;
			this.radExpedienteTipo.CheckedChanged += new System.EventHandler(this.radExpedienteTipo_CheckedChanged);
			// 
			// radExpedienteTodos
			// 
			this.radExpedienteTodos.AutoSize = true;
			this.radExpedienteTodos.Location = new System.Drawing.Point(4, 8);
			this.radExpedienteTodos.Name = "radExpedienteTodos";
			this.radExpedienteTodos.Size = new System.Drawing.Size(171, 17);
			this.radExpedienteTodos.TabIndex = 0;
			this.radExpedienteTodos.TabStop = true;
			this.radExpedienteTodos.Text = "Aplicar a todos los expedientes";
			this.radExpedienteTodos.UseVisualStyleBackColor = true;
			// 
			// pnlOtrasBases
			// 
			this.pnlOtrasBases.BackColor = System.Drawing.Color.White;
			this.pnlOtrasBases.Controls.Add(this.cmbOtraBase);
			this.pnlOtrasBases.Controls.Add(this.lblOtraBase);
			this.pnlOtrasBases.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlOtrasBases.Location = new System.Drawing.Point(10, 67);
			this.pnlOtrasBases.Name = "pnlOtrasBases";
			this.pnlOtrasBases.Size = new System.Drawing.Size(349, 31);
			this.pnlOtrasBases.TabIndex = 0;
			this.pnlOtrasBases.Visible = false;
			// 
			// cmbOtraBase
			// 
			this.cmbOtraBase.AutoCompleteCustomSource.AddRange(new string[] {
			"Clientes"});
			this.cmbOtraBase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbOtraBase.FormattingEnabled = true;
			this.cmbOtraBase.Location = new System.Drawing.Point(172, 5);
			this.cmbOtraBase.Name = "cmbOtraBase";
			this.cmbOtraBase.Size = new System.Drawing.Size(174, 21);
			this.cmbOtraBase.TabIndex = 1;
			this.cmbOtraBase.SelectedIndexChanged += new System.EventHandler(this.cmbOtraBase_SelectedIndexChanged);
			// 
			// lblOtraBase
			// 
			this.lblOtraBase.AutoSize = true;
			this.lblOtraBase.Location = new System.Drawing.Point(7, 8);
			this.lblOtraBase.Name = "lblOtraBase";
			this.lblOtraBase.Size = new System.Drawing.Size(159, 13);
			this.lblOtraBase.TabIndex = 0;
			this.lblOtraBase.Text = "Aplicar para la base de datos de";
			// 
			// mnuContextualNodo
			// 
			this.mnuContextualNodo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.nuevaToolStripMenuItem,
			this.renombrarToolStripMenuItem,
			this.eliminarToolStripMenuItem});
			this.mnuContextualNodo.Name = "mnuContextualNodo";
			this.mnuContextualNodo.Size = new System.Drawing.Size(134, 70);
			this.mnuContextualNodo.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.mnuContextualNodo_Closed);
			// 
			// nuevaToolStripMenuItem
			// 
			this.nuevaToolStripMenuItem.Name = "nuevaToolStripMenuItem";
			this.nuevaToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
			this.nuevaToolStripMenuItem.Text = "Nueva";
			this.nuevaToolStripMenuItem.Click += new System.EventHandler(this.nuevaToolStripMenuItem_Click);
			// 
			// renombrarToolStripMenuItem
			// 
			this.renombrarToolStripMenuItem.Name = "renombrarToolStripMenuItem";
			this.renombrarToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
			this.renombrarToolStripMenuItem.Text = "Renombrar";
			this.renombrarToolStripMenuItem.Click += new System.EventHandler(this.renombrarToolStripMenuItem_Click);
			// 
			// eliminarToolStripMenuItem
			// 
			this.eliminarToolStripMenuItem.Name = "eliminarToolStripMenuItem";
			this.eliminarToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
			this.eliminarToolStripMenuItem.Text = "Eliminar";
			this.eliminarToolStripMenuItem.Click += new System.EventHandler(this.eliminarToolStripMenuItem_Click);
			// 
			// frmSeleccionarCarpeta
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.cerrarConEscape = true;
			this.ClientSize = new System.Drawing.Size(369, 568);
			this.Controls.Add(this.pnlArbol);
			this.Controls.Add(this.pnlOtrasBases);
			this.Controls.Add(this.pnlExpedientes);
			this.Controls.Add(this.pnlBotones);
			this.Estilo = Controles.IxraLix.LorreVik.EEstilo.Dialogo;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(350, 350);
			this.Name = "frmSeleccionarCarpeta";
			this.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
			this.ShowIcon = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Seleccionar Carpeta";
			this.OnAceptar += new System.EventHandler(this.btnAceptar_Click);
			this.Shown += new System.EventHandler(this.frmSeleccionarCarpeta_Shown);
			this.pnlArbol.ResumeLayout(false);
			this.pnlBotones.ResumeLayout(false);
			this.pnlExpedientes.ResumeLayout(false);
			this.pnlExpedientes.PerformLayout();
			this.pnlOtrasBases.ResumeLayout(false);
			this.pnlOtrasBases.PerformLayout();
			this.mnuContextualNodo.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion Diseñador

		/// <summary>
		/// The constructor's mode decides which panel is visible, how the tree is loaded, and
		/// whether accept selects a folder or saves.
		/// </summary>
		public enum Modo
		{
			SeleccionCarpeta, PredefinidoExpediente, PredefinidoOtraBases
		}
	}
}
