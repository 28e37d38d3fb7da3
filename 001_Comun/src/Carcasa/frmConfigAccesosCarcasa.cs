/*
 * Lets a user choose which shortcut accesses the context's operator sees, and in what order, by
 * moving entries between an available tree and a visible tree. On Load, the operator's entries are
 * fetched and split by their visible flag into the Disponibles and Seleccionados lists. Every
 * button edits those lists and then calls ReasignarListas, which rebuilds both trees from them, so
 * the lists hold the state and the trees only display it. Nodes are built from the cached access
 * catalogue AccesosCarcasa, whose idPadre links give the nesting. Saving writes back visible and
 * orden only for entries whose values changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Modelo.Entidades.Generic.Comun.Carcasa;

namespace Comun.Carcasa
{
	public class frmConfigAccesosCarcasa : Controles.IxraLix.LorreVik
	{
		private Modelo.Contexto.ContextoUsu _contexto;

		/// <summary>
		/// Entries shown in the available tree. The buttons edit this list in place, and on save an
		/// entry's index in it becomes its orden.
		/// </summary>
		public List<configAccesosCarcasa> Disponibles { get; set; } = new List<configAccesosCarcasa>();

		/// <summary>
		/// Entries shown in the visible tree; list position is the display order that is saved as
		/// orden.
		/// </summary>
		public List<configAccesosCarcasa> Seleccionados { get; set; } = new List<configAccesosCarcasa>();

		/// <summary>
		/// Every entry loaded for the operator. Its items are the same objects placed in both
		/// lists, so saving can locate them with IndexOf, and the move-all buttons refill the lists
		/// from it.
		/// </summary>
		private List<configAccesosCarcasa> _accesosOperador;

		/// <summary>
		/// Access ids that get a root node in the available tree even when their idPadre is not 0.
		/// A new list is built on each read.
		/// </summary>
		private static List<int> ExcepcionesCargaDirectaAccesosDirectos => new List<int> { 175 };

		private List<accesosCarcasa> _accesosCarcasa = null;

		/// <summary>
		/// Loaded from the context on first read and then cached for the form's lifetime, so
		/// _contexto must be set before anything reads it.
		/// </summary>
		private List<accesosCarcasa> AccesosCarcasa
		{
			get
			{
				if (_accesosCarcasa == null)
					_accesosCarcasa = Modelo.Configuracion.VisualizacionCarcasa.ObtenerAccesosCarcasa(_contexto.instancia, _contexto.numEmpresa, _contexto.operador);
				return _accesosCarcasa;
			}
		}

		public frmConfigAccesosCarcasa(Modelo.Contexto.ContextoUsu contexto)
		{
			_contexto = contexto;

			// Must run before the handler wiring below, because it creates the trees.
			InitializeComponent();

			// Double-clicking a node reuses the move handlers; the binding compiles because
			// TreeNodeMouseClickEventArgs derives from EventArgs.
			arbolDisponibles.NodeMouseDoubleClick += btnDer_Click;
			arbolSeleccionados.NodeMouseDoubleClick += btnIzq_Click;
		}

		private void CargarDatos()
		{
			_accesosOperador = Modelo.Configuracion.VisualizacionCarcasa.ObtenerAccesosDirectosOperador(_contexto.instancia, _contexto.numEmpresa, _contexto.operador);

			// Visible entries follow their stored orden, while available ones keep the order in
			// which they were returned.
			Seleccionados = _accesosOperador.Where(a => a.visible == 1).OrderBy(a => a.orden).ToList();

			Disponibles = _accesosOperador.Where(a => a.visible == 0).ToList();

			ReasignarListas();
		}

		/// <summary>
		/// Remembers the current selections, rebuilds both trees from the lists, then reselects
		/// nodes by id. In the available tree it restores the parent of the selected node, so a
		/// selected root leaves nothing reselected. The move buttons pass false and reselect the
		/// moved node themselves without expanding it.
		/// </summary>
		private void ReasignarListas(bool seleccionarNodo  = true)
		{
			var nodoDisp = arbolDisponibles.SelectedNode?.Parent;
			var nodoSelec = arbolSeleccionados.SelectedNode;

			arbolDisponibles.Nodes.Clear();
			arbolSeleccionados.Nodes.Clear();

			foreach (var disponible in Disponibles)
			{
				// An id with no catalogue match gives null, and CrearNodo then adds nothing.
				var acceso = AccesosCarcasa.FirstOrDefault(a => a.id == disponible.idAcceso);
				CrearNodo(arbolDisponibles, acceso, false);
			}

			foreach (var seleccionado in Seleccionados)
			{
				var acceso = AccesosCarcasa.FirstOrDefault(a => a.id == seleccionado.idAcceso);
				CrearNodo(arbolSeleccionados, acceso, true);
			}

			if (seleccionarNodo)
			{
				if (nodoDisp != null) SeleccionarNodo((int)nodoDisp.Tag, arbolDisponibles);
				if (nodoSelec != null) SeleccionarNodo((int)nodoSelec.Tag, arbolSeleccionados);
			}
        }

		/// <summary>
		/// In the visible tree every entry becomes a root node. In the available tree only accesses
		/// with idPadre 0, or listed in ExcepcionesCargaDirectaAccesosDirectos, become roots;
		/// others appear only as children. Tag and Name both carry the id: Tag for list lookups,
		/// Name for Nodes.Find.
		/// </summary>
		void CrearNodo(Controles.IxraLix.MNTreeView treeView, accesosCarcasa acceso, bool seleccionados)
		{
			if (acceso != null && ((seleccionados || acceso.idPadre == 0) || ExcepcionesCargaDirectaAccesosDirectos.Contains(acceso.id)))
			{
				var nodo = new TreeNode(Modelo.Configuracion.VisualizacionCarcasa.ObtenerEtiqueta(_contexto.instancia, _contexto.numEmpresa, acceso, null));
				nodo.Tag = acceso.id;
				nodo.Name = acceso.id.ToString();

				if (AccesosCarcasa.Count(a => a.idPadre == acceso.id) > 0)
					nodo = CrearNodosHijos(acceso, nodo, seleccionados);

				if (nodo != null)
					treeView.Nodes.Add(nodo);
			}
		}

		/// <summary>
		/// Recursively attaches every catalogue child of acceso under nodoPadre and returns it; it
		/// returns null only when acceso is null. A child that is in Seleccionados is skipped along
		/// with its whole subtree. Example: if A has children B and C and B is visible, A's node
		/// holds only C.
		/// </summary>
		TreeNode CrearNodosHijos(accesosCarcasa acceso, TreeNode nodoPadre, bool seleccionados)
		{
			if (acceso != null)
			{
				var hijos = AccesosCarcasa.Where(a => a.idPadre == acceso.id).ToList();
				foreach (var hijo in hijos)
				{
					if(hijo.id != acceso.id && !Seleccionados.Exists(s => s.idAcceso == hijo.id))//<- si es uno que ya esta incluido, repite (Ej Existe Torredes que tiene como padres a sí mismo y a tabla2)
					{
						TreeNode nodoHijo = null;
						if (AccesosCarcasa.Count(a => a.idPadre == hijo.id) > 0)
						{
							nodoHijo = new TreeNode(Modelo.Configuracion.VisualizacionCarcasa.ObtenerEtiqueta(_contexto.instancia, _contexto.numEmpresa, hijo, null));
							nodoHijo.Tag = hijo.id;
							nodoHijo.Name = hijo.id.ToString();

							var hijoNodo = CrearNodosHijos(hijo, nodoHijo, seleccionados);
							if (hijoNodo != null)
								nodoPadre.Nodes.Add(hijoNodo);
						}
						else
						{
							nodoHijo = new TreeNode(Modelo.Configuracion.VisualizacionCarcasa.ObtenerEtiqueta(_contexto.instancia, _contexto.numEmpresa, hijo, null));
							nodoHijo.Tag = hijo.id;
							nodoHijo.Name = hijo.id.ToString();

							nodoPadre.Nodes.Add(nodoHijo);
						}
					}
				}
				return nodoPadre;
			}

			return null;
		}

		private void frmConfigCarcasa_Load(object sender, EventArgs e)
		{
			CargarDatos();
		}

		/// <summary>
		/// Moves the selected available entry to the end of Seleccionados. A node whose id is not
		/// in Disponibles is ignored without a message.
		/// </summary>
		private void btnDer_Click(object sender, EventArgs e)
		{
			if (arbolDisponibles.SelectedNode == null)
				Comun.Auxiliar.MessageBoxHelper.ShowWarning("Debes seleccionar un módulo");
			else
			{
				var elemento = Disponibles.FirstOrDefault(d => d.idAcceso == (int)arbolDisponibles.SelectedNode.Tag);

				if (elemento != null)
				{
					Disponibles.Remove(elemento);
					Seleccionados.Add(elemento);
					ReasignarListas();
				}
			}
		}

		/// <summary>
		/// Mirror of btnDer_Click: moves the selected visible entry to the end of Disponibles.
		/// </summary>
		private void btnIzq_Click(object sender, EventArgs e)
		{
			if (arbolSeleccionados.SelectedNode == null)
				Comun.Auxiliar.MessageBoxHelper.ShowWarning("Debes seleccionar un módulo");
			else
			{
				var elemento = Seleccionados.FirstOrDefault(d => d.idAcceso == (int)arbolSeleccionados.SelectedNode.Tag);

				if (elemento != null)
				{
					Seleccionados.Remove(elemento);
					Disponibles.Add(elemento);
					ReasignarListas();
				}
			}
		}

		/// <summary>
		/// Makes visible every operator entry whose access has idPadre 0, in _accesosOperador
		/// order, and empties Disponibles. Entries for other accesses end up in neither list.
		/// </summary>
		private void btnDerTodos_Click(object sender, EventArgs e)
		{
			var accesosPadre = AccesosCarcasa.Where(a => a.idPadre == 0).ToList();

			Disponibles.Clear();

			Seleccionados.Clear();
			Seleccionados.AddRange(_accesosOperador.Where(a => accesosPadre.Exists(ap => ap.id == a.idAcceso)));

			ReasignarListas();
		}

		/// <summary>
		/// Puts every operator entry back in Disponibles in loaded order, leaving nothing visible.
		/// </summary>
		private void btnIzqTodos_Click(object sender, EventArgs e)
		{
			Disponibles.Clear();
			Seleccionados.Clear();
			Disponibles.AddRange(_accesosOperador);

			ReasignarListas();
		}

		private void btnOrdAlfabDisp_Click(object sender, EventArgs e)
		{
			// Sorts by the label that ObtenerEtiqueta gives each entry's access, so the saved
			// orden then follows the labels.
			Disponibles = Disponibles.OrderBy(d => Modelo.Configuracion.VisualizacionCarcasa.ObtenerEtiqueta(_contexto.instancia, _contexto.numEmpresa, AccesosCarcasa.FirstOrDefault(a => a.id == d.idAcceso), null)).ToList();

			ReasignarListas();
		}

		private void btnOrdAlfabSel_Click(object sender, EventArgs e)
		{
			Seleccionados = Seleccionados.OrderBy(s => Modelo.Configuracion.VisualizacionCarcasa.ObtenerEtiqueta(_contexto.instancia, _contexto.numEmpresa, AccesosCarcasa.FirstOrDefault(a => a.id == s.idAcceso), null)).ToList();

			ReasignarListas();
		}

		/// <summary>
		/// An entry is visible when it is in Seleccionados, and its orden is its index in whichever
		/// list holds it. Example: with Seleccionados [A, B, C], B gets visible 1 and orden 1. An
		/// entry in neither list gets IndexOf -1, so its orden is -1. Convert.ToInt16 maps true to
		/// 1 and false to 0, and only entries that differ are sent to
		/// ActualizarConfigAccesosCarcasa.
		/// </summary>
		private void btnAceptar_Click(object sender, EventArgs e)
		{
			foreach (var acceso in _accesosOperador)
			{
				bool visible = Seleccionados.IndexOf(acceso) > -1;
				short orden = (short)(visible ? Seleccionados.IndexOf(acceso) : Disponibles.IndexOf(acceso));
				if (acceso.visible != Convert.ToInt16(visible) || acceso.orden != orden)
				{
					acceso.visible = Convert.ToInt16(visible);
					acceso.orden = orden;

					Modelo.Factorias.Servicios.ServicioCarcasa.ActualizarConfigAccesosCarcasa(_contexto.instancia, acceso);
				}
			}
		}

		private void btnSubir_Click(object sender, EventArgs e)
		{
			if (arbolSeleccionados.SelectedNode != null)
			{
				// FindIndex gives -1 for an id not in Seleccionados and 0 for the first entry; in
				// both cases the list stays unchanged.
				var indice = Seleccionados.FindIndex(s => s.idAcceso == (int)arbolSeleccionados.SelectedNode.Tag);
				if (indice > 0)
				{
					var acceso = Seleccionados[indice];

					Seleccionados.Remove(acceso);
					Seleccionados.Insert(indice - 1, acceso);

					ReasignarListas(false);
					SeleccionarNodo(acceso.idAcceso, arbolSeleccionados, false);
				}
			}
		}

		private void btnBajar_Click(object sender, EventArgs e)
		{
			if (arbolSeleccionados.SelectedNode != null)
			{
				var indice = Seleccionados.FindIndex(s => s.idAcceso == (int)arbolSeleccionados.SelectedNode.Tag);
				// Remove shrinks the list by one, so inserting at indice + 1 lands one step lower.
				// Example: [A, B, C] with B at 1 becomes [A, C], then [A, C, B].
				if (indice > -1 && indice < Seleccionados.Count - 1)
				{
					var acceso = Seleccionados[indice];

					Seleccionados.Remove(acceso);
					Seleccionados.Insert(indice + 1, acceso);

					ReasignarListas(false);
					SeleccionarNodo(acceso.idAcceso, arbolSeleccionados, false);
				}
			}
		}

		private void btnSubirTodo_Click(object sender, EventArgs e)
		{
			if (arbolSeleccionados.SelectedNode != null)
			{
				var acceso = Seleccionados.FirstOrDefault(s => s.idAcceso == (int)arbolSeleccionados.SelectedNode.Tag);
				if (acceso == null)
					return;

				Seleccionados.Remove(acceso);
				Seleccionados.Insert(0, acceso);

				ReasignarListas(false);
				SeleccionarNodo(acceso.idAcceso, arbolSeleccionados, false);
			}
		}

		private void btnBajarTodo_Click(object sender, EventArgs e)
		{
			if (arbolSeleccionados.SelectedNode != null)
			{
				var acceso = Seleccionados.FirstOrDefault(s => s.idAcceso == (int)arbolSeleccionados.SelectedNode.Tag);
				if (acceso == null)
					return;

				Seleccionados.Remove(acceso);
				// After the removal, Count is the end of the list, so this appends.
				Seleccionados.Insert(Seleccionados.Count, acceso);

				ReasignarListas(false);
				SeleccionarNodo(acceso.idAcceso, arbolSeleccionados, false);
			}
		}

		/// <summary>
		/// Selects the first node anywhere in the tree whose Name equals the id, expands it if
		/// asked, and focuses the tree. Nothing happens when no node matches.
		/// </summary>
		private void SeleccionarNodo(int id, Controles.IxraLix.MNTreeView arbol, bool expandir = true)
		{
			var nodo = arbol.Nodes.Find(id.ToString(), true);
			if (nodo != null && nodo.Length > 0)
			{
				arbol.SelectedNode = nodo[0];

				if (expandir)
					arbol.SelectedNode.Expand();

				arbol.Focus();
			}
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
		/// Builds the layout and wires each button's Click and the form's Load. The save button
		/// returns DialogResult OK and the cancel button returns Cancel.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfigAccesosCarcasa));
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnSalir = new Controles.IxraLix.DaltaVia_WinForms();
            this.CustomContainer = new System.Windows.Forms.Panel();
            this.lblSeleccionTabla = new System.Windows.Forms.Label();
            this.btnDerTodos = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnIzq = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnOrdAlfabSel = new System.Windows.Forms.Button();
            this.lblSeleccionadas = new System.Windows.Forms.Label();
            this.btnIzqTodos = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnSubir = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnDer = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnOrdAlfabDisp = new System.Windows.Forms.Button();
            this.lblDisponibles = new System.Windows.Forms.Label();
            this.pnldisponibles = new System.Windows.Forms.Panel();
            this.arbolDisponibles = new Controles.IxraLix.MNTreeView();
            this.BasicContainer = new System.Windows.Forms.Panel();
            this.pnlseleccionados = new System.Windows.Forms.Panel();
            this.btnBajarTodo = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnSubirTodo = new Controles.IxraLix.DaltaVia_WinForms();
            this.arbolSeleccionados = new Controles.IxraLix.MNTreeView();
            this.pnlprincipal = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlBotones.SuspendLayout();
            this.pnldisponibles.SuspendLayout();
            this.BasicContainer.SuspendLayout();
            this.pnlseleccionados.SuspendLayout();
            this.pnlprincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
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
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnSalir);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 357);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(594, 56);
            this.pnlBotones.TabIndex = 143;
            // 
            // btnSalir
            // 
            this.btnSalir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSalir.FlatAppearance.BorderSize = 0;
            this.btnSalir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSalir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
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
            // btnDerTodos
            // 
            this.btnDerTodos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDerTodos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnDerTodos.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.SinContorno;
            this.btnDerTodos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnDerTodos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnDerTodos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDerTodos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDerTodos.ForeColor = System.Drawing.Color.White;
            this.btnDerTodos.Image = global::Comun.Properties.Resources.todo_derecha;
            this.btnDerTodos.Location = new System.Drawing.Point(265, 196);
            this.btnDerTodos.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnDerTodos.Name = "btnDerTodos";
            this.btnDerTodos.Size = new System.Drawing.Size(40, 40);
            this.btnDerTodos.TabIndex = 4;
            this.toolTip1.SetToolTip(this.btnDerTodos, "Añadir todo");
            this.btnDerTodos.UseVisualStyleBackColor = false;
            this.btnDerTodos.Click += new System.EventHandler(this.btnDerTodos_Click);
            // 
            // btnIzq
            // 
            this.btnIzq.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIzq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnIzq.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.SinContorno;
            this.btnIzq.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnIzq.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnIzq.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIzq.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIzq.ForeColor = System.Drawing.Color.White;
            this.btnIzq.Image = global::Comun.Properties.Resources.izquierda;
            this.btnIzq.Location = new System.Drawing.Point(265, 125);
            this.btnIzq.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnIzq.Name = "btnIzq";
            this.btnIzq.Size = new System.Drawing.Size(40, 40);
            this.btnIzq.TabIndex = 3;
            this.toolTip1.SetToolTip(this.btnIzq, "Quitar");
            this.btnIzq.UseVisualStyleBackColor = false;
            this.btnIzq.Click += new System.EventHandler(this.btnIzq_Click);
            // 
            // btnOrdAlfabSel
            // 
            this.btnOrdAlfabSel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOrdAlfabSel.Location = new System.Drawing.Point(11, 301);
            this.btnOrdAlfabSel.Name = "btnOrdAlfabSel";
            this.btnOrdAlfabSel.Size = new System.Drawing.Size(207, 23);
            this.btnOrdAlfabSel.TabIndex = 4;
            this.btnOrdAlfabSel.Text = "Ordenar Alfabéticamente";
            this.btnOrdAlfabSel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOrdAlfabSel.UseVisualStyleBackColor = true;
            this.btnOrdAlfabSel.Click += new System.EventHandler(this.btnOrdAlfabSel_Click);
            // 
            // lblSeleccionadas
            // 
            this.lblSeleccionadas.AutoSize = true;
            this.lblSeleccionadas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSeleccionadas.Location = new System.Drawing.Point(9, 12);
            this.lblSeleccionadas.Name = "lblSeleccionadas";
            this.lblSeleccionadas.Size = new System.Drawing.Size(101, 13);
            this.lblSeleccionadas.TabIndex = 0;
            this.lblSeleccionadas.Text = "Módulos Visibles";
            // 
            // btnIzqTodos
            // 
            this.btnIzqTodos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIzqTodos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnIzqTodos.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.SinContorno;
            this.btnIzqTodos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnIzqTodos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnIzqTodos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIzqTodos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIzqTodos.ForeColor = System.Drawing.Color.White;
            this.btnIzqTodos.Image = global::Comun.Properties.Resources.todo_izquierda;
            this.btnIzqTodos.Location = new System.Drawing.Point(265, 256);
            this.btnIzqTodos.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnIzqTodos.Name = "btnIzqTodos";
            this.btnIzqTodos.Size = new System.Drawing.Size(40, 40);
            this.btnIzqTodos.TabIndex = 5;
            this.toolTip1.SetToolTip(this.btnIzqTodos, "Quitar todo");
            this.btnIzqTodos.UseVisualStyleBackColor = false;
            this.btnIzqTodos.Click += new System.EventHandler(this.btnIzqTodos_Click);
            // 
            // btnBajar
            // 
            this.btnBajar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnBajar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnBajar.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.SinContorno;
            this.btnBajar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnBajar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnBajar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajar.ForeColor = System.Drawing.Color.White;
            this.btnBajar.Image = global::Comun.Properties.Resources.mover_abajo;
            this.btnBajar.Location = new System.Drawing.Point(151, 9);
            this.btnBajar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnBajar.Name = "btnBajar";
            this.btnBajar.Size = new System.Drawing.Size(20, 20);
            this.btnBajar.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnBajar, "Bajar");
            this.btnBajar.UseVisualStyleBackColor = false;
            this.btnBajar.Click += new System.EventHandler(this.btnBajar_Click);
            // 
            // btnSubir
            // 
            this.btnSubir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnSubir.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSubir.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.SinContorno;
            this.btnSubir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSubir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnSubir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSubir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSubir.ForeColor = System.Drawing.Color.White;
            this.btnSubir.Image = global::Comun.Properties.Resources.mover_arriba;
            this.btnSubir.Location = new System.Drawing.Point(128, 9);
            this.btnSubir.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSubir.Name = "btnSubir";
            this.btnSubir.Size = new System.Drawing.Size(20, 20);
            this.btnSubir.TabIndex = 1;
            this.toolTip1.SetToolTip(this.btnSubir, "Subir");
            this.btnSubir.UseVisualStyleBackColor = false;
            this.btnSubir.Click += new System.EventHandler(this.btnSubir_Click);
            // 
            // btnDer
            // 
            this.btnDer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnDer.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.SinContorno;
            this.btnDer.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnDer.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnDer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDer.ForeColor = System.Drawing.Color.White;
            this.btnDer.Image = global::Comun.Properties.Resources.derecha;
            this.btnDer.Location = new System.Drawing.Point(265, 67);
            this.btnDer.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnDer.Name = "btnDer";
            this.btnDer.Size = new System.Drawing.Size(40, 40);
            this.btnDer.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnDer, "Añadir");
            this.btnDer.UseVisualStyleBackColor = false;
            this.btnDer.Click += new System.EventHandler(this.btnDer_Click);
            // 
            // btnOrdAlfabDisp
            // 
            this.btnOrdAlfabDisp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOrdAlfabDisp.Location = new System.Drawing.Point(12, 301);
            this.btnOrdAlfabDisp.Name = "btnOrdAlfabDisp";
            this.btnOrdAlfabDisp.Size = new System.Drawing.Size(206, 23);
            this.btnOrdAlfabDisp.TabIndex = 2;
            this.btnOrdAlfabDisp.Text = "Ordenar Alfabéticamente";
            this.btnOrdAlfabDisp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOrdAlfabDisp.UseVisualStyleBackColor = true;
            this.btnOrdAlfabDisp.Click += new System.EventHandler(this.btnOrdAlfabDisp_Click);
            // 
            // lblDisponibles
            // 
            this.lblDisponibles.AutoSize = true;
            this.lblDisponibles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDisponibles.Location = new System.Drawing.Point(9, 12);
            this.lblDisponibles.Name = "lblDisponibles";
            this.lblDisponibles.Size = new System.Drawing.Size(123, 13);
            this.lblDisponibles.TabIndex = 0;
            this.lblDisponibles.Text = "Módulos Disponibles";
            // 
            // pnldisponibles
            // 
            this.pnldisponibles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnldisponibles.Controls.Add(this.arbolDisponibles);
            this.pnldisponibles.Controls.Add(this.btnOrdAlfabDisp);
            this.pnldisponibles.Controls.Add(this.lblDisponibles);
            this.pnldisponibles.Location = new System.Drawing.Point(3, 3);
            this.pnldisponibles.Name = "pnldisponibles";
            this.pnldisponibles.Size = new System.Drawing.Size(230, 333);
            this.pnldisponibles.TabIndex = 1;
            // 
            // arbolDisponibles
            // 
            this.arbolDisponibles.ClaveRegistro = "devenv\\Form\\mnTreeView1";
            this.arbolDisponibles.GuardarEstadoNodos = Controles.IxraLix.MNTreeView.eGuardarEstado.No;
            this.arbolDisponibles.HideSelection = false;
            this.arbolDisponibles.Location = new System.Drawing.Point(12, 45);
            this.arbolDisponibles.Name = "arbolDisponibles";
            this.arbolDisponibles.Size = new System.Drawing.Size(207, 251);
            this.arbolDisponibles.TabIndex = 6;
            // 
            // BasicContainer
            // 
            this.BasicContainer.Controls.Add(this.pnldisponibles);
            this.BasicContainer.Controls.Add(this.btnDer);
            this.BasicContainer.Controls.Add(this.btnIzqTodos);
            this.BasicContainer.Controls.Add(this.pnlseleccionados);
            this.BasicContainer.Controls.Add(this.btnDerTodos);
            this.BasicContainer.Controls.Add(this.btnIzq);
            this.BasicContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BasicContainer.Location = new System.Drawing.Point(0, 0);
            this.BasicContainer.Name = "BasicContainer";
            this.BasicContainer.Size = new System.Drawing.Size(569, 339);
            this.BasicContainer.TabIndex = 8;
            // 
            // pnlseleccionados
            // 
            this.pnlseleccionados.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlseleccionados.Controls.Add(this.btnBajarTodo);
            this.pnlseleccionados.Controls.Add(this.btnSubirTodo);
            this.pnlseleccionados.Controls.Add(this.arbolSeleccionados);
            this.pnlseleccionados.Controls.Add(this.btnOrdAlfabSel);
            this.pnlseleccionados.Controls.Add(this.lblSeleccionadas);
            this.pnlseleccionados.Controls.Add(this.btnBajar);
            this.pnlseleccionados.Controls.Add(this.btnSubir);
            this.pnlseleccionados.Location = new System.Drawing.Point(335, 3);
            this.pnlseleccionados.Name = "pnlseleccionados";
            this.pnlseleccionados.Size = new System.Drawing.Size(230, 333);
            this.pnlseleccionados.TabIndex = 6;
            // 
            // btnBajarTodo
            // 
            this.btnBajarTodo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnBajarTodo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnBajarTodo.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.SinContorno;
            this.btnBajarTodo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnBajarTodo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnBajarTodo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajarTodo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajarTodo.ForeColor = System.Drawing.Color.White;
            this.btnBajarTodo.Image = ((System.Drawing.Image)(resources.GetObject("btnBajarTodo.Image")));
            this.btnBajarTodo.Location = new System.Drawing.Point(198, 9);
            this.btnBajarTodo.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnBajarTodo.Name = "btnBajarTodo";
            this.btnBajarTodo.Size = new System.Drawing.Size(20, 20);
            this.btnBajarTodo.TabIndex = 142;
            this.toolTip1.SetToolTip(this.btnBajarTodo, "Bajar todo");
            this.btnBajarTodo.UseVisualStyleBackColor = false;
            this.btnBajarTodo.Click += new System.EventHandler(this.btnBajarTodo_Click);
            // 
            // btnSubirTodo
            // 
            this.btnSubirTodo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnSubirTodo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSubirTodo.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.SinContorno;
            this.btnSubirTodo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSubirTodo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnSubirTodo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSubirTodo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSubirTodo.ForeColor = System.Drawing.Color.White;
            this.btnSubirTodo.Image = ((System.Drawing.Image)(resources.GetObject("btnSubirTodo.Image")));
            this.btnSubirTodo.Location = new System.Drawing.Point(175, 9);
            this.btnSubirTodo.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSubirTodo.Name = "btnSubirTodo";
            this.btnSubirTodo.Size = new System.Drawing.Size(20, 20);
            this.btnSubirTodo.TabIndex = 141;
            this.toolTip1.SetToolTip(this.btnSubirTodo, "Subir todo");
            this.btnSubirTodo.UseVisualStyleBackColor = false;
            this.btnSubirTodo.Click += new System.EventHandler(this.btnSubirTodo_Click);
            // 
            // arbolSeleccionados
            // 
            this.arbolSeleccionados.ClaveRegistro = "devenv\\Form\\mnTreeView1";
            this.arbolSeleccionados.GuardarEstadoNodos = Controles.IxraLix.MNTreeView.eGuardarEstado.No;
            this.arbolSeleccionados.HideSelection = false;
            this.arbolSeleccionados.Location = new System.Drawing.Point(12, 45);
            this.arbolSeleccionados.Name = "arbolSeleccionados";
            this.arbolSeleccionados.Size = new System.Drawing.Size(207, 251);
            this.arbolSeleccionados.TabIndex = 5;
            // 
            // pnlprincipal
            // 
            this.pnlprincipal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlprincipal.BackColor = System.Drawing.Color.White;
            this.pnlprincipal.Controls.Add(this.BasicContainer);
            this.pnlprincipal.Controls.Add(this.CustomContainer);
            this.pnlprincipal.Controls.Add(this.lblSeleccionTabla);
            this.pnlprincipal.Location = new System.Drawing.Point(13, 6);
            this.pnlprincipal.Name = "pnlprincipal";
            this.pnlprincipal.Size = new System.Drawing.Size(569, 339);
            this.pnlprincipal.TabIndex = 142;
            // 
            // frmConfigAccesosCarcasa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 413);
            this.Controls.Add(this.pnlBotones);
            this.Controls.Add(this.pnlprincipal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfigAccesosCarcasa";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configurar Accesos Directos";
            this.Load += new System.EventHandler(this.frmConfigCarcasa_Load);
            this.pnlBotones.ResumeLayout(false);
            this.pnldisponibles.ResumeLayout(false);
            this.pnldisponibles.PerformLayout();
            this.BasicContainer.ResumeLayout(false);
            this.pnlseleccionados.ResumeLayout(false);
            this.pnlseleccionados.PerformLayout();
            this.pnlprincipal.ResumeLayout(false);
            this.pnlprincipal.PerformLayout();
            this.ResumeLayout(false);

		}
		private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
		private System.Windows.Forms.Panel pnlBotones;
		private Controles.IxraLix.DaltaVia_WinForms btnSalir;
		public System.Windows.Forms.Panel CustomContainer;
		private System.Windows.Forms.Label lblSeleccionTabla;
		public Controles.IxraLix.DaltaVia_WinForms btnDerTodos;
		public Controles.IxraLix.DaltaVia_WinForms btnIzq;
		private System.Windows.Forms.Button btnOrdAlfabSel;
		protected System.Windows.Forms.Label lblSeleccionadas;
		public Controles.IxraLix.DaltaVia_WinForms btnIzqTodos;
		private Controles.IxraLix.DaltaVia_WinForms btnBajar;
		private Controles.IxraLix.DaltaVia_WinForms btnSubir;
		public Controles.IxraLix.DaltaVia_WinForms btnDer;
		private System.Windows.Forms.Button btnOrdAlfabDisp;
		protected System.Windows.Forms.Label lblDisponibles;
		private System.Windows.Forms.Panel pnldisponibles;
		public System.Windows.Forms.Panel BasicContainer;
		private System.Windows.Forms.Panel pnlseleccionados;
		public System.Windows.Forms.Panel pnlprincipal;
		/// <summary>
		/// In both trees, each node's Tag and Name hold its access id.
		/// </summary>
		private Controles.IxraLix.MNTreeView arbolDisponibles;
		private Controles.IxraLix.MNTreeView arbolSeleccionados;
		private Controles.IxraLix.DaltaVia_WinForms btnBajarTodo;
		private Controles.IxraLix.DaltaVia_WinForms btnSubirTodo;
		private ToolTip toolTip1;
		private IContainer components = null;
	}
}
