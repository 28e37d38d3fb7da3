namespace Comun.Expedientes.Pestañas
{
	partial class pnlPestañaLinks
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Código generado por el Diseñador de componentes

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.pnlFiltros = new System.Windows.Forms.Panel();
			this.pnlizq = new System.Windows.Forms.Panel();
			this.spligrid = new Controles.IxraLix.MNSplitContainer();
			this.tree = new System.Windows.Forms.TreeView();
			this.pnlgrid = new System.Windows.Forms.Panel();
			this.grid = new Controles.IxraLix.GarraNix();
			this.pnlBotonera = new System.Windows.Forms.Panel();
			this.pnlBotonesGridImagen = new System.Windows.Forms.FlowLayoutPanel();
			this.btnLinkArchivo2 = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnLinkCarpeta2 = new Controles.IxraLix.DaltaVia_WinForms();
			this.mnCorreo2 = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnCapturarWebLinks2 = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnBajas2 = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnVer2 = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnModif2 = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnSincronizar2 = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnBuscar2 = new Controles.IxraLix.DaltaVia_WinForms();
			this.pnlBotonesGrid = new System.Windows.Forms.FlowLayoutPanel();
			this.btnLinkArchivo = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnLinkCarpeta = new Controles.IxraLix.DaltaVia_WinForms();
			this.mnCorreo = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnCapturarWebLinks = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnBajas = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnVer = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnModif = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnSincronizar = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnBuscar = new Controles.IxraLix.DaltaVia_WinForms();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.pnlbtnHistorial = new System.Windows.Forms.FlowLayoutPanel();
			this.btnLinkArchivoHis = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnLinkCarpetaHis = new Controles.IxraLix.DaltaVia_WinForms();
			this.mnCorreoHis = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnCapturarWebLinksHis = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnBajasHis = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnVerHis = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnModifHis = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnSincronizarHis = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnBuscarHis = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnSalirHis = new Controles.IxraLix.DaltaVia_WinForms();
			this.pnlFiltro = new Comun.pnlFiltro();
			this.pnlFiltros.SuspendLayout();
			this.pnlizq.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spligrid)).BeginInit();
			this.spligrid.Panel1.SuspendLayout();
			this.spligrid.Panel2.SuspendLayout();
			this.spligrid.SuspendLayout();
			this.pnlgrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.pnlBotonera.SuspendLayout();
			this.pnlBotonesGridImagen.SuspendLayout();
			this.pnlBotonesGrid.SuspendLayout();
			this.pnlbtnHistorial.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlFiltros
			// 
			this.pnlFiltros.Controls.Add(this.pnlFiltro);
			this.pnlFiltros.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlFiltros.Location = new System.Drawing.Point(0, 0);
			this.pnlFiltros.Name = "pnlFiltros";
			this.pnlFiltros.Size = new System.Drawing.Size(815, 34);
			this.pnlFiltros.TabIndex = 20;
			this.pnlFiltros.Visible = false;
			// 
			// pnlizq
			// 
			this.pnlizq.Controls.Add(this.spligrid);
			this.pnlizq.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlizq.Location = new System.Drawing.Point(0, 34);
			this.pnlizq.Name = "pnlizq";
			this.pnlizq.Size = new System.Drawing.Size(696, 241);
			this.pnlizq.TabIndex = 21;
			// 
			// spligrid
			// 
			this.spligrid.ClaveRegistro = "devenv\\Form\\grid";
			this.spligrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.spligrid.Location = new System.Drawing.Point(0, 0);
			this.spligrid.Name = "spligrid";
			// 
			// spligrid.Panel1
			// 
			this.spligrid.Panel1.Controls.Add(this.tree);
			// 
			// spligrid.Panel2
			// 
			this.spligrid.Panel2.Controls.Add(this.pnlgrid);
			this.spligrid.Size = new System.Drawing.Size(696, 241);
			this.spligrid.SplitterDistance = 206;
			this.spligrid.SplitterIncrement = 2;
			this.spligrid.TabIndex = 1;
			// 
			// tree
			// 
			this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tree.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
			this.tree.HideSelection = false;
			this.tree.Location = new System.Drawing.Point(0, 0);
			this.tree.Name = "tree";
			this.tree.Size = new System.Drawing.Size(206, 241);
			this.tree.TabIndex = 17;
			this.tree.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.tree_DrawNode);
			this.tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterSelect);
			// 
			// pnlgrid
			// 
			this.pnlgrid.BackColor = System.Drawing.Color.White;
			this.pnlgrid.Controls.Add(this.grid);
			this.pnlgrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlgrid.Location = new System.Drawing.Point(0, 0);
			this.pnlgrid.Name = "pnlgrid";
			this.pnlgrid.Size = new System.Drawing.Size(486, 241);
			this.pnlgrid.TabIndex = 2;
			// 
			// grid
			// 
			this.grid.AllowDrop = true;
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.AllowUserToOrderColumns = true;
			this.grid.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
			this.grid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.grid.AutoAdjustColumnsWidthToGridWidth = false;
			this.grid.BackgroundColor = System.Drawing.Color.White;
			this.grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.grid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.grid.ClaveRegistro = "devenv\\Form\\grid";
			this.grid.Columnas = null;
			this.grid.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Todas;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Location = new System.Drawing.Point(0, 0);
			this.grid.MultiSelect = false;
			this.grid.Name = "grid";
			this.grid.NombreColumnaPrincipal = "";
			this.grid.ReadOnly = true;
			this.grid.RowHeadersVisible = false;
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
			this.grid.RowsDefaultCellStyle = dataGridViewCellStyle3;
			this.grid.RowTemplate.Height = 30;
			this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.grid.Size = new System.Drawing.Size(486, 241);
			this.grid.StandardTab = true;
			this.grid.TabIndex = 1;
			this.grid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellDoubleClick);
			// 
			// pnlBotonera
			// 
			this.pnlBotonera.AutoScroll = true;
			this.pnlBotonera.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnlBotonera.BackColor = System.Drawing.SystemColors.Window;
			this.pnlBotonera.Controls.Add(this.pnlBotonesGridImagen);
			this.pnlBotonera.Controls.Add(this.pnlBotonesGrid);
			this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlBotonera.Location = new System.Drawing.Point(696, 34);
			this.pnlBotonera.MinimumSize = new System.Drawing.Size(40, 0);
			this.pnlBotonera.Name = "pnlBotonera";
			this.pnlBotonera.Size = new System.Drawing.Size(119, 241);
			this.pnlBotonera.TabIndex = 22;
			// 
			// pnlBotonesGridImagen
			// 
			this.pnlBotonesGridImagen.AutoSize = true;
			this.pnlBotonesGridImagen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnlBotonesGridImagen.Controls.Add(this.btnLinkArchivo2);
			this.pnlBotonesGridImagen.Controls.Add(this.btnLinkCarpeta2);
			this.pnlBotonesGridImagen.Controls.Add(this.mnCorreo2);
			this.pnlBotonesGridImagen.Controls.Add(this.btnCapturarWebLinks2);
			this.pnlBotonesGridImagen.Controls.Add(this.btnBajas2);
			this.pnlBotonesGridImagen.Controls.Add(this.btnVer2);
			this.pnlBotonesGridImagen.Controls.Add(this.btnModif2);
			this.pnlBotonesGridImagen.Controls.Add(this.btnSincronizar2);
			this.pnlBotonesGridImagen.Controls.Add(this.btnBuscar2);
			this.pnlBotonesGridImagen.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.pnlBotonesGridImagen.Location = new System.Drawing.Point(0, 0);
			this.pnlBotonesGridImagen.MinimumSize = new System.Drawing.Size(33, 100);
			this.pnlBotonesGridImagen.Name = "pnlBotonesGridImagen";
			this.pnlBotonesGridImagen.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.pnlBotonesGridImagen.Size = new System.Drawing.Size(40, 270);
			this.pnlBotonesGridImagen.TabIndex = 15;
			// 
			// btnLinkArchivo2
			// 
			this.btnLinkArchivo2.BackColor = System.Drawing.Color.Transparent;
			this.btnLinkArchivo2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnLinkArchivo2.DibujarFoco = false;
			this.btnLinkArchivo2.FlatAppearance.BorderSize = 0;
			this.btnLinkArchivo2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnLinkArchivo2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnLinkArchivo2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLinkArchivo2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnLinkArchivo2.ForeColor = System.Drawing.Color.White;
			this.btnLinkArchivo2.Image = global::Comun.Properties.Resources.link_archivo;
			this.btnLinkArchivo2.Location = new System.Drawing.Point(8, 3);
			this.btnLinkArchivo2.Name = "btnLinkArchivo2";
			this.btnLinkArchivo2.Size = new System.Drawing.Size(24, 24);
			this.btnLinkArchivo2.TabIndex = 0;
			this.toolTip1.SetToolTip(this.btnLinkArchivo2, "Link archivo");
			this.btnLinkArchivo2.UseVisualStyleBackColor = false;
			this.btnLinkArchivo2.Click += new System.EventHandler(this.btnLinkArchivo_Click);
			// 
			// btnLinkCarpeta2
			// 
			this.btnLinkCarpeta2.BackColor = System.Drawing.Color.Transparent;
			this.btnLinkCarpeta2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnLinkCarpeta2.DibujarFoco = false;
			this.btnLinkCarpeta2.FlatAppearance.BorderSize = 0;
			this.btnLinkCarpeta2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnLinkCarpeta2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnLinkCarpeta2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLinkCarpeta2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnLinkCarpeta2.ForeColor = System.Drawing.Color.White;
			this.btnLinkCarpeta2.Image = global::Comun.Properties.Resources.linkcarpeta;
			this.btnLinkCarpeta2.Location = new System.Drawing.Point(8, 33);
			this.btnLinkCarpeta2.Name = "btnLinkCarpeta2";
			this.btnLinkCarpeta2.Size = new System.Drawing.Size(24, 24);
			this.btnLinkCarpeta2.TabIndex = 1;
			this.toolTip1.SetToolTip(this.btnLinkCarpeta2, "Link carpeta");
			this.btnLinkCarpeta2.UseVisualStyleBackColor = false;
			this.btnLinkCarpeta2.Click += new System.EventHandler(this.btnLinkCarpeta_Click);
			// 
			// mnCorreo2
			// 
			this.mnCorreo2.BackColor = System.Drawing.Color.Transparent;
			this.mnCorreo2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.mnCorreo2.DibujarFoco = false;
			this.mnCorreo2.FlatAppearance.BorderSize = 0;
			this.mnCorreo2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.mnCorreo2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.mnCorreo2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.mnCorreo2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mnCorreo2.ForeColor = System.Drawing.Color.White;
			this.mnCorreo2.Image = global::Comun.Properties.Resources.correoDoc;
			this.mnCorreo2.Location = new System.Drawing.Point(8, 63);
			this.mnCorreo2.Name = "mnCorreo2";
			this.mnCorreo2.Size = new System.Drawing.Size(24, 24);
			this.mnCorreo2.TabIndex = 2;
			this.toolTip1.SetToolTip(this.mnCorreo2, "Correo");
			this.mnCorreo2.UseVisualStyleBackColor = false;
			this.mnCorreo2.Click += new System.EventHandler(this.btnCorreo_Click);
			// 
			// btnCapturarWebLinks2
			// 
			this.btnCapturarWebLinks2.BackColor = System.Drawing.Color.Transparent;
			this.btnCapturarWebLinks2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCapturarWebLinks2.DibujarFoco = false;
			this.btnCapturarWebLinks2.FlatAppearance.BorderSize = 0;
			this.btnCapturarWebLinks2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnCapturarWebLinks2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnCapturarWebLinks2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCapturarWebLinks2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCapturarWebLinks2.ForeColor = System.Drawing.Color.White;
			this.btnCapturarWebLinks2.Image = global::Comun.Properties.Resources.capturar_links;
			this.btnCapturarWebLinks2.Location = new System.Drawing.Point(8, 93);
			this.btnCapturarWebLinks2.Name = "btnCapturarWebLinks2";
			this.btnCapturarWebLinks2.Size = new System.Drawing.Size(24, 24);
			this.btnCapturarWebLinks2.TabIndex = 3;
			this.toolTip1.SetToolTip(this.btnCapturarWebLinks2, "Capturar webs");
			this.btnCapturarWebLinks2.UseVisualStyleBackColor = false;
			this.btnCapturarWebLinks2.Click += new System.EventHandler(this.btnCapturarWebLinks_Click);
			// 
			// btnBajas2
			// 
			this.btnBajas2.BackColor = System.Drawing.Color.Transparent;
			this.btnBajas2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnBajas2.DibujarFoco = false;
			this.btnBajas2.FlatAppearance.BorderSize = 0;
			this.btnBajas2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnBajas2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnBajas2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBajas2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBajas2.ForeColor = System.Drawing.Color.White;
			this.btnBajas2.Image = global::Comun.Properties.Resources.btn_bajas;
			this.btnBajas2.Location = new System.Drawing.Point(8, 123);
			this.btnBajas2.Name = "btnBajas2";
			this.btnBajas2.Size = new System.Drawing.Size(24, 24);
			this.btnBajas2.TabIndex = 4;
			this.toolTip1.SetToolTip(this.btnBajas2, "Baja");
			this.btnBajas2.UseVisualStyleBackColor = false;
			this.btnBajas2.Click += new System.EventHandler(this.btnBajas_Click);
			// 
			// btnVer2
			// 
			this.btnVer2.BackColor = System.Drawing.Color.Transparent;
			this.btnVer2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnVer2.DibujarFoco = false;
			this.btnVer2.FlatAppearance.BorderSize = 0;
			this.btnVer2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnVer2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnVer2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnVer2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnVer2.ForeColor = System.Drawing.Color.White;
			this.btnVer2.Image = global::Comun.Properties.Resources.btn_ver;
			this.btnVer2.Location = new System.Drawing.Point(8, 153);
			this.btnVer2.Name = "btnVer2";
			this.btnVer2.Size = new System.Drawing.Size(24, 24);
			this.btnVer2.TabIndex = 5;
			this.toolTip1.SetToolTip(this.btnVer2, "Ver");
			this.btnVer2.UseVisualStyleBackColor = false;
			this.btnVer2.Click += new System.EventHandler(this.btnVer_Click);
			// 
			// btnModif2
			// 
			this.btnModif2.BackColor = System.Drawing.Color.Transparent;
			this.btnModif2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnModif2.DibujarFoco = false;
			this.btnModif2.FlatAppearance.BorderSize = 0;
			this.btnModif2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnModif2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnModif2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnModif2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnModif2.ForeColor = System.Drawing.Color.White;
			this.btnModif2.Image = global::Comun.Properties.Resources.propiedades;
			this.btnModif2.Location = new System.Drawing.Point(8, 183);
			this.btnModif2.Name = "btnModif2";
			this.btnModif2.Size = new System.Drawing.Size(24, 24);
			this.btnModif2.TabIndex = 6;
			this.toolTip1.SetToolTip(this.btnModif2, "Propiedades");
			this.btnModif2.UseVisualStyleBackColor = false;
			this.btnModif2.Click += new System.EventHandler(this.btnModif_Click);
			// 
			// btnSincronizar2
			// 
			this.btnSincronizar2.BackColor = System.Drawing.Color.Transparent;
			this.btnSincronizar2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSincronizar2.DibujarFoco = false;
			this.btnSincronizar2.FlatAppearance.BorderSize = 0;
			this.btnSincronizar2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnSincronizar2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnSincronizar2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSincronizar2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSincronizar2.ForeColor = System.Drawing.Color.White;
			this.btnSincronizar2.Image = global::Comun.Properties.Resources.sincronizar;
			this.btnSincronizar2.Location = new System.Drawing.Point(8, 213);
			this.btnSincronizar2.Name = "btnSincronizar2";
			this.btnSincronizar2.Size = new System.Drawing.Size(24, 24);
			this.btnSincronizar2.TabIndex = 7;
			this.toolTip1.SetToolTip(this.btnSincronizar2, "Sincronizar");
			this.btnSincronizar2.UseVisualStyleBackColor = false;
			this.btnSincronizar2.Click += new System.EventHandler(this.btnSincronizar_Click);
			// 
			// btnBuscar2
			// 
			this.btnBuscar2.BackColor = System.Drawing.Color.Transparent;
			this.btnBuscar2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnBuscar2.DibujarFoco = false;
			this.btnBuscar2.FlatAppearance.BorderSize = 0;
			this.btnBuscar2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnBuscar2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnBuscar2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBuscar2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBuscar2.ForeColor = System.Drawing.Color.White;
			this.btnBuscar2.Image = global::Comun.Properties.Resources.buscar;
			this.btnBuscar2.Location = new System.Drawing.Point(8, 243);
			this.btnBuscar2.Name = "btnBuscar2";
			this.btnBuscar2.Size = new System.Drawing.Size(24, 24);
			this.btnBuscar2.TabIndex = 8;
			this.toolTip1.SetToolTip(this.btnBuscar2, "Buscar");
			this.btnBuscar2.UseVisualStyleBackColor = false;
			this.btnBuscar2.Click += new System.EventHandler(this.btnBuscar_Click);
			// 
			// pnlBotonesGrid
			// 
			this.pnlBotonesGrid.AutoSize = true;
			this.pnlBotonesGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnlBotonesGrid.Controls.Add(this.btnLinkArchivo);
			this.pnlBotonesGrid.Controls.Add(this.btnLinkCarpeta);
			this.pnlBotonesGrid.Controls.Add(this.mnCorreo);
			this.pnlBotonesGrid.Controls.Add(this.btnCapturarWebLinks);
			this.pnlBotonesGrid.Controls.Add(this.btnBajas);
			this.pnlBotonesGrid.Controls.Add(this.btnVer);
			this.pnlBotonesGrid.Controls.Add(this.btnModif);
			this.pnlBotonesGrid.Controls.Add(this.btnSincronizar);
			this.pnlBotonesGrid.Controls.Add(this.btnBuscar);
			this.pnlBotonesGrid.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.pnlBotonesGrid.Location = new System.Drawing.Point(45, 0);
			this.pnlBotonesGrid.MinimumSize = new System.Drawing.Size(95, 100);
			this.pnlBotonesGrid.Name = "pnlBotonesGrid";
			this.pnlBotonesGrid.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.pnlBotonesGrid.Size = new System.Drawing.Size(99, 411);
			this.pnlBotonesGrid.TabIndex = 16;
			this.pnlBotonesGrid.Visible = false;
			// 
			// btnLinkArchivo
			// 
			this.btnLinkArchivo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnLinkArchivo.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnLinkArchivo.FlatAppearance.BorderSize = 0;
			this.btnLinkArchivo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			this.btnLinkArchivo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.btnLinkArchivo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLinkArchivo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnLinkArchivo.ForeColor = System.Drawing.Color.White;
			this.btnLinkArchivo.Location = new System.Drawing.Point(6, 0);
			this.btnLinkArchivo.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.btnLinkArchivo.Name = "btnLinkArchivo";
			this.btnLinkArchivo.Size = new System.Drawing.Size(90, 40);
			this.btnLinkArchivo.TabIndex = 0;
			this.btnLinkArchivo.Text = "Link &Archivo";
			this.btnLinkArchivo.UseVisualStyleBackColor = true;
			this.btnLinkArchivo.Click += new System.EventHandler(this.btnLinkArchivo_Click);
			// 
			// btnLinkCarpeta
			// 
			this.btnLinkCarpeta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnLinkCarpeta.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnLinkCarpeta.FlatAppearance.BorderSize = 0;
			this.btnLinkCarpeta.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			this.btnLinkCarpeta.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.btnLinkCarpeta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLinkCarpeta.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnLinkCarpeta.ForeColor = System.Drawing.Color.White;
			this.btnLinkCarpeta.Location = new System.Drawing.Point(6, 46);
			this.btnLinkCarpeta.Name = "btnLinkCarpeta";
			this.btnLinkCarpeta.Size = new System.Drawing.Size(90, 40);
			this.btnLinkCarpeta.TabIndex = 1;
			this.btnLinkCarpeta.Text = "Link &Carpeta";
			this.btnLinkCarpeta.UseVisualStyleBackColor = true;
			this.btnLinkCarpeta.Click += new System.EventHandler(this.btnLinkCarpeta_Click);
			// 
			// mnCorreo
			// 
			this.mnCorreo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.mnCorreo.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.mnCorreo.FlatAppearance.BorderSize = 0;
			this.mnCorreo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			this.mnCorreo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.mnCorreo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.mnCorreo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mnCorreo.ForeColor = System.Drawing.Color.White;
			this.mnCorreo.Location = new System.Drawing.Point(6, 92);
			this.mnCorreo.Name = "mnCorreo";
			this.mnCorreo.Size = new System.Drawing.Size(90, 40);
			this.mnCorreo.TabIndex = 2;
			this.mnCorreo.Text = "&Correo";
			this.mnCorreo.UseVisualStyleBackColor = true;
			this.mnCorreo.Click += new System.EventHandler(this.btnCorreo_Click);
			// 
			// btnCapturarWebLinks
			// 
			this.btnCapturarWebLinks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCapturarWebLinks.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnCapturarWebLinks.FlatAppearance.BorderSize = 0;
			this.btnCapturarWebLinks.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			this.btnCapturarWebLinks.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.btnCapturarWebLinks.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCapturarWebLinks.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCapturarWebLinks.ForeColor = System.Drawing.Color.White;
			this.btnCapturarWebLinks.Location = new System.Drawing.Point(6, 138);
			this.btnCapturarWebLinks.Name = "btnCapturarWebLinks";
			this.btnCapturarWebLinks.Size = new System.Drawing.Size(90, 40);
			this.btnCapturarWebLinks.TabIndex = 3;
			this.btnCapturarWebLinks.Text = "Capturar &Web";
			this.btnCapturarWebLinks.UseVisualStyleBackColor = true;
			this.btnCapturarWebLinks.Click += new System.EventHandler(this.btnCapturarWebLinks_Click);
			// 
			// btnBajas
			// 
			this.btnBajas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBajas.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnBajas.FlatAppearance.BorderSize = 0;
			this.btnBajas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			this.btnBajas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.btnBajas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBajas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBajas.ForeColor = System.Drawing.Color.White;
			this.btnBajas.Location = new System.Drawing.Point(6, 184);
			this.btnBajas.Name = "btnBajas";
			this.btnBajas.Size = new System.Drawing.Size(90, 40);
			this.btnBajas.TabIndex = 4;
			this.btnBajas.Text = "&Bajas";
			this.btnBajas.UseVisualStyleBackColor = true;
			this.btnBajas.Click += new System.EventHandler(this.btnBajas_Click);
			// 
			// btnVer
			// 
			this.btnVer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnVer.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnVer.FlatAppearance.BorderSize = 0;
			this.btnVer.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			this.btnVer.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.btnVer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnVer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnVer.ForeColor = System.Drawing.Color.White;
			this.btnVer.Location = new System.Drawing.Point(6, 230);
			this.btnVer.Name = "btnVer";
			this.btnVer.Size = new System.Drawing.Size(90, 40);
			this.btnVer.TabIndex = 5;
			this.btnVer.Text = "&Ver";
			this.btnVer.UseVisualStyleBackColor = true;
			this.btnVer.Click += new System.EventHandler(this.btnVer_Click);
			// 
			// btnModif
			// 
			this.btnModif.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnModif.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnModif.FlatAppearance.BorderSize = 0;
			this.btnModif.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			this.btnModif.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.btnModif.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnModif.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnModif.ForeColor = System.Drawing.Color.White;
			this.btnModif.Location = new System.Drawing.Point(6, 276);
			this.btnModif.Name = "btnModif";
			this.btnModif.Size = new System.Drawing.Size(90, 40);
			this.btnModif.TabIndex = 6;
			this.btnModif.Text = "&Propiedades";
			this.btnModif.UseVisualStyleBackColor = true;
			this.btnModif.Click += new System.EventHandler(this.btnModif_Click);
			// 
			// btnSincronizar
			// 
			this.btnSincronizar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSincronizar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnSincronizar.FlatAppearance.BorderSize = 0;
			this.btnSincronizar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			this.btnSincronizar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.btnSincronizar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSincronizar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSincronizar.ForeColor = System.Drawing.Color.White;
			this.btnSincronizar.Location = new System.Drawing.Point(6, 322);
			this.btnSincronizar.Name = "btnSincronizar";
			this.btnSincronizar.Size = new System.Drawing.Size(90, 40);
			this.btnSincronizar.TabIndex = 7;
			this.btnSincronizar.Text = "&Sincronizar";
			this.btnSincronizar.UseVisualStyleBackColor = true;
			this.btnSincronizar.Click += new System.EventHandler(this.btnSincronizar_Click);
			// 
			// btnBuscar
			// 
			this.btnBuscar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBuscar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnBuscar.FlatAppearance.BorderSize = 0;
			this.btnBuscar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			this.btnBuscar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.btnBuscar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBuscar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBuscar.ForeColor = System.Drawing.Color.White;
			this.btnBuscar.Location = new System.Drawing.Point(6, 368);
			this.btnBuscar.Name = "btnBuscar";
			this.btnBuscar.Size = new System.Drawing.Size(90, 40);
			this.btnBuscar.TabIndex = 8;
			this.btnBuscar.Text = "B&uscar";
			this.btnBuscar.UseVisualStyleBackColor = true;
			this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click);
			// 
			// pnlbtnHistorial
			// 
			this.pnlbtnHistorial.AutoSize = true;
			this.pnlbtnHistorial.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnlbtnHistorial.Controls.Add(this.btnLinkArchivoHis);
			this.pnlbtnHistorial.Controls.Add(this.btnLinkCarpetaHis);
			this.pnlbtnHistorial.Controls.Add(this.mnCorreoHis);
			this.pnlbtnHistorial.Controls.Add(this.btnCapturarWebLinksHis);
			this.pnlbtnHistorial.Controls.Add(this.btnBajasHis);
			this.pnlbtnHistorial.Controls.Add(this.btnVerHis);
			this.pnlbtnHistorial.Controls.Add(this.btnModifHis);
			this.pnlbtnHistorial.Controls.Add(this.btnSincronizarHis);
			this.pnlbtnHistorial.Controls.Add(this.btnBuscarHis);
			this.pnlbtnHistorial.Controls.Add(this.btnSalirHis);
			this.pnlbtnHistorial.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlbtnHistorial.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.pnlbtnHistorial.Location = new System.Drawing.Point(0, 275);
			this.pnlbtnHistorial.Name = "pnlbtnHistorial";
			this.pnlbtnHistorial.Size = new System.Drawing.Size(815, 46);
			this.pnlbtnHistorial.TabIndex = 23;
			this.pnlbtnHistorial.Visible = false;
			// 
			// btnLinkArchivoHis
			// 
			this.btnLinkArchivoHis.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnLinkArchivoHis.FlatAppearance.BorderSize = 0;
			this.btnLinkArchivoHis.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			this.btnLinkArchivoHis.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.btnLinkArchivoHis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLinkArchivoHis.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnLinkArchivoHis.ForeColor = System.Drawing.Color.White;
			this.btnLinkArchivoHis.Location = new System.Drawing.Point(3, 3);
			this.btnLinkArchivoHis.Name = "btnLinkArchivoHis";
			this.btnLinkArchivoHis.Size = new System.Drawing.Size(80, 40);
			this.btnLinkArchivoHis.TabIndex = 2;
			this.btnLinkArchivoHis.Text = "Link &Archivo";
			this.btnLinkArchivoHis.UseVisualStyleBackColor = true;
			this.btnLinkArchivoHis.Click += new System.EventHandler(this.btnLinkArchivo_Click);
			// 
			// btnLinkCarpetaHis
			// 
			this.btnLinkCarpetaHis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnLinkCarpetaHis.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnLinkCarpetaHis.FlatAppearance.BorderSize = 0;
			this.btnLinkCarpetaHis.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			this.btnLinkCarpetaHis.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.btnLinkCarpetaHis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLinkCarpetaHis.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnLinkCarpetaHis.ForeColor = System.Drawing.Color.White;
			this.btnLinkCarpetaHis.Location = new System.Drawing.Point(89, 3);
			this.btnLinkCarpetaHis.Name = "btnLinkCarpetaHis";
			this.btnLinkCarpetaHis.Size = new System.Drawing.Size(80, 40);
			this.btnLinkCarpetaHis.TabIndex = 3;
			this.btnLinkCarpetaHis.Text = "Link &Carpeta";
			this.btnLinkCarpetaHis.UseVisualStyleBackColor = true;
			this.btnLinkCarpetaHis.Click += new System.EventHandler(this.btnLinkCarpeta_Click);
			// 
			// mnCorreoHis
			// 
			this.mnCorreoHis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.mnCorreoHis.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.mnCorreoHis.FlatAppearance.BorderSize = 0;
			this.mnCorreoHis.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			this.mnCorreoHis.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.mnCorreoHis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.mnCorreoHis.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mnCorreoHis.ForeColor = System.Drawing.Color.White;
			this.mnCorreoHis.Location = new System.Drawing.Point(175, 3);
			this.mnCorreoHis.Name = "mnCorreoHis";
			this.mnCorreoHis.Size = new System.Drawing.Size(80, 40);
			this.mnCorreoHis.TabIndex = 10;
			this.mnCorreoHis.Text = "&Correo";
			this.mnCorreoHis.UseVisualStyleBackColor = true;
			this.mnCorreoHis.Click += new System.EventHandler(this.btnCorreo_Click);
			// 
			// btnCapturarWebLinksHis
			// 
			this.btnCapturarWebLinksHis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCapturarWebLinksHis.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnCapturarWebLinksHis.FlatAppearance.BorderSize = 0;
			this.btnCapturarWebLinksHis.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			this.btnCapturarWebLinksHis.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.btnCapturarWebLinksHis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCapturarWebLinksHis.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCapturarWebLinksHis.ForeColor = System.Drawing.Color.White;
			this.btnCapturarWebLinksHis.Location = new System.Drawing.Point(261, 3);
			this.btnCapturarWebLinksHis.Name = "btnCapturarWebLinksHis";
			this.btnCapturarWebLinksHis.Size = new System.Drawing.Size(80, 40);
			this.btnCapturarWebLinksHis.TabIndex = 11;
			this.btnCapturarWebLinksHis.Text = "Capturar &Web";
			this.btnCapturarWebLinksHis.UseVisualStyleBackColor = true;
			this.btnCapturarWebLinksHis.Click += new System.EventHandler(this.btnCapturarWebLinks_Click);
			// 
			// btnBajasHis
			// 
			this.btnBajasHis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBajasHis.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnBajasHis.FlatAppearance.BorderSize = 0;
			this.btnBajasHis.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			this.btnBajasHis.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.btnBajasHis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBajasHis.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBajasHis.ForeColor = System.Drawing.Color.White;
			this.btnBajasHis.Location = new System.Drawing.Point(347, 3);
			this.btnBajasHis.Name = "btnBajasHis";
			this.btnBajasHis.Size = new System.Drawing.Size(80, 40);
			this.btnBajasHis.TabIndex = 12;
			this.btnBajasHis.Text = "&Bajas";
			this.btnBajasHis.UseVisualStyleBackColor = true;
			this.btnBajasHis.Click += new System.EventHandler(this.btnBajas_Click);
			// 
			// btnVerHis
			// 
			this.btnVerHis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnVerHis.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnVerHis.FlatAppearance.BorderSize = 0;
			this.btnVerHis.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			this.btnVerHis.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.btnVerHis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnVerHis.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnVerHis.ForeColor = System.Drawing.Color.White;
			this.btnVerHis.Location = new System.Drawing.Point(433, 3);
			this.btnVerHis.Name = "btnVerHis";
			this.btnVerHis.Size = new System.Drawing.Size(80, 40);
			this.btnVerHis.TabIndex = 13;
			this.btnVerHis.Text = "&Ver";
			this.btnVerHis.UseVisualStyleBackColor = true;
			this.btnVerHis.Click += new System.EventHandler(this.btnVer_Click);
			// 
			// btnModifHis
			// 
			this.btnModifHis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnModifHis.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnModifHis.FlatAppearance.BorderSize = 0;
			this.btnModifHis.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			this.btnModifHis.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.btnModifHis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnModifHis.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnModifHis.ForeColor = System.Drawing.Color.White;
			this.btnModifHis.Location = new System.Drawing.Point(519, 3);
			this.btnModifHis.Name = "btnModifHis";
			this.btnModifHis.Size = new System.Drawing.Size(80, 40);
			this.btnModifHis.TabIndex = 14;
			this.btnModifHis.Text = "&Propiedades";
			this.btnModifHis.UseVisualStyleBackColor = true;
			this.btnModifHis.Click += new System.EventHandler(this.btnModif_Click);
			// 
			// btnSincronizarHis
			// 
			this.btnSincronizarHis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSincronizarHis.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnSincronizarHis.FlatAppearance.BorderSize = 0;
			this.btnSincronizarHis.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			this.btnSincronizarHis.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.btnSincronizarHis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSincronizarHis.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSincronizarHis.ForeColor = System.Drawing.Color.White;
			this.btnSincronizarHis.Location = new System.Drawing.Point(605, 3);
			this.btnSincronizarHis.Name = "btnSincronizarHis";
			this.btnSincronizarHis.Size = new System.Drawing.Size(80, 40);
			this.btnSincronizarHis.TabIndex = 15;
			this.btnSincronizarHis.Text = "Sincroni&zar";
			this.btnSincronizarHis.UseVisualStyleBackColor = true;
			this.btnSincronizarHis.Click += new System.EventHandler(this.btnSincronizar_Click);
			// 
			// btnBuscarHis
			// 
			this.btnBuscarHis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBuscarHis.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnBuscarHis.FlatAppearance.BorderSize = 0;
			this.btnBuscarHis.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			this.btnBuscarHis.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.btnBuscarHis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBuscarHis.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBuscarHis.ForeColor = System.Drawing.Color.White;
			this.btnBuscarHis.Location = new System.Drawing.Point(691, 3);
			this.btnBuscarHis.Name = "btnBuscarHis";
			this.btnBuscarHis.Size = new System.Drawing.Size(80, 40);
			this.btnBuscarHis.TabIndex = 16;
			this.btnBuscarHis.Text = "B&uscar";
			this.btnBuscarHis.UseVisualStyleBackColor = true;
			this.btnBuscarHis.Click += new System.EventHandler(this.btnBuscar_Click);
			// 
			// btnSalirHis
			// 
			this.btnSalirHis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSalirHis.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnSalirHis.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnSalirHis.FlatAppearance.BorderSize = 0;
			this.btnSalirHis.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			this.btnSalirHis.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.btnSalirHis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSalirHis.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSalirHis.ForeColor = System.Drawing.Color.White;
			this.btnSalirHis.Location = new System.Drawing.Point(777, 3);
			this.btnSalirHis.Name = "btnSalirHis";
			this.btnSalirHis.Size = new System.Drawing.Size(80, 40);
			this.btnSalirHis.TabIndex = 17;
			this.btnSalirHis.Text = "&Salir";
			this.btnSalirHis.UseVisualStyleBackColor = true;
			// 
			// pnlFiltro
			// 
			this.pnlFiltro.BackColor = System.Drawing.Color.White;
			this.pnlFiltro.CamposSinConsultaAparte = null;
			this.pnlFiltro.ClaveFiltro = null;
			this.pnlFiltro.ClaveRegistro = null;
			this.pnlFiltro.Diseño = Comun.pnlFiltro.EDiseño.Compacto;
			this.pnlFiltro.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlFiltro.EtiquetaFiltroConsultaAdicional = null;
			this.pnlFiltro.FechaDesde = new System.DateTime(((long)(0)));
			this.pnlFiltro.FechaHasta = new System.DateTime(((long)(0)));
			this.pnlFiltro.FiltroCuerpoDocumento = false;
			this.pnlFiltro.FiltroFechaCampoChequeadoSiNoHayClaveRegistro = null;
			this.pnlFiltro.FiltroFechasFuturas = false;
			this.pnlFiltro.FiltrosBuscarEtiqueta = "Buscar";
			this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
			this.pnlFiltro.Instancia = null;
			this.pnlFiltro.ListaFiltroConsultaAdicional = null;
			this.pnlFiltro.Location = new System.Drawing.Point(0, 0);
			this.pnlFiltro.MostrarTodosFiltroFechas = true;
			this.pnlFiltro.Name = "pnlFiltro";
			this.pnlFiltro.NumEmpresa = 0;
			this.pnlFiltro.Operador = null;
			this.pnlFiltro.Padding = new System.Windows.Forms.Padding(1);
			this.pnlFiltro.Size = new System.Drawing.Size(815, 34);
			this.pnlFiltro.SubClaveFiltro = null;
			this.pnlFiltro.TabIndex = 0;
			this.pnlFiltro.TextoBusquedaDocumento = null;
			// 
			// pnlPestañaLinks
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlizq);
			this.Controls.Add(this.pnlBotonera);
			this.Controls.Add(this.pnlFiltros);
			this.Controls.Add(this.pnlbtnHistorial);
			this.Name = "pnlPestañaLinks";
			this.Size = new System.Drawing.Size(815, 321);
			this.Resize += new System.EventHandler(this.pnlPestañaLinks_Resize);
			this.pnlFiltros.ResumeLayout(false);
			this.pnlizq.ResumeLayout(false);
			this.spligrid.Panel1.ResumeLayout(false);
			this.spligrid.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spligrid)).EndInit();
			this.spligrid.ResumeLayout(false);
			this.pnlgrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.pnlBotonera.ResumeLayout(false);
			this.pnlBotonera.PerformLayout();
			this.pnlBotonesGridImagen.ResumeLayout(false);
			this.pnlBotonesGrid.ResumeLayout(false);
			this.pnlbtnHistorial.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Panel pnlFiltros;
		private Comun.pnlFiltro pnlFiltro;
		private System.Windows.Forms.Panel pnlizq;
		private Controles.IxraLix.MNSplitContainer spligrid;
		private System.Windows.Forms.TreeView tree;
		private System.Windows.Forms.Panel pnlgrid;
		private Controles.IxraLix.GarraNix grid;
		private System.Windows.Forms.Panel pnlBotonera;
		private System.Windows.Forms.FlowLayoutPanel pnlBotonesGrid;
		private Controles.IxraLix.DaltaVia_WinForms btnLinkArchivo;
		private Controles.IxraLix.DaltaVia_WinForms btnLinkCarpeta;
		private Controles.IxraLix.DaltaVia_WinForms btnCapturarWebLinks;
		private Controles.IxraLix.DaltaVia_WinForms btnBajas;
		private Controles.IxraLix.DaltaVia_WinForms btnVer;
		private Controles.IxraLix.DaltaVia_WinForms btnModif;
		private Controles.IxraLix.DaltaVia_WinForms btnSincronizar;
		private Controles.IxraLix.DaltaVia_WinForms btnBuscar;
		private System.Windows.Forms.FlowLayoutPanel pnlBotonesGridImagen;
		private Controles.IxraLix.DaltaVia_WinForms btnLinkArchivo2;
		private Controles.IxraLix.DaltaVia_WinForms btnLinkCarpeta2;
		private Controles.IxraLix.DaltaVia_WinForms btnCapturarWebLinks2;
		private Controles.IxraLix.DaltaVia_WinForms btnBajas2;
		private Controles.IxraLix.DaltaVia_WinForms btnVer2;
		private Controles.IxraLix.DaltaVia_WinForms btnModif2;
		private Controles.IxraLix.DaltaVia_WinForms btnSincronizar2;
		private Controles.IxraLix.DaltaVia_WinForms btnBuscar2;
		private Controles.IxraLix.DaltaVia_WinForms mnCorreo2;
		private Controles.IxraLix.DaltaVia_WinForms mnCorreo;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.FlowLayoutPanel pnlbtnHistorial;
		private Controles.IxraLix.DaltaVia_WinForms btnLinkArchivoHis;
		private Controles.IxraLix.DaltaVia_WinForms btnLinkCarpetaHis;
		private Controles.IxraLix.DaltaVia_WinForms mnCorreoHis;
		private Controles.IxraLix.DaltaVia_WinForms btnCapturarWebLinksHis;
		private Controles.IxraLix.DaltaVia_WinForms btnBajasHis;
		private Controles.IxraLix.DaltaVia_WinForms btnVerHis;
		private Controles.IxraLix.DaltaVia_WinForms btnModifHis;
		private Controles.IxraLix.DaltaVia_WinForms btnSincronizarHis;
		private Controles.IxraLix.DaltaVia_WinForms btnBuscarHis;
		private Controles.IxraLix.DaltaVia_WinForms btnSalirHis;
	}
}
