namespace Comun.Seleccion
{
    partial class frmSeleccionarFichero
    {
        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.gridFicheros = new Controles.IxraLix.GarraNix();
            this.pnlSuperior = new System.Windows.Forms.Panel();
            this.pnlFiltroRapido = new pnlFiltroMultiple();
            this.pnlBotonesVista = new System.Windows.Forms.Panel();
            this.btnVistaMultiple = new System.Windows.Forms.PictureBox();
            this.btnVistaSimple = new System.Windows.Forms.PictureBox();
            this.menuOpcionesRejilla = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuCopiarFichero = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarBDAClientes = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarBDATrabajadores = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarBDATerceros = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarBDAPotenciales = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarBDAAlumnos = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarBDAPacientes = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarBDAAseguradoras = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarBDAProveedores = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarFicheroAContactos = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarFicheroAContrarios = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarFicheroAAbogados = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarFicheroAProcuradores = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarFicheroAJuzgados = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarFicheroAColitigantes = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarFicheroAColaborador = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarFicheroAInmobiliarias = new System.Windows.Forms.ToolStripMenuItem();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.flowPanelBtns = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlBotones = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAlta = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBaja = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCorreo = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnExcel = new Controles.IxraLix.DaltaVia_WinForms();
            this.panelBotonera = new System.Windows.Forms.FlowLayoutPanel();
            this.flowPanelSalir = new System.Windows.Forms.FlowLayoutPanel();
            this.btnSalir = new Controles.IxraLix.DaltaVia();
            this.pnlMain.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFicheros)).BeginInit();
            this.pnlSuperior.SuspendLayout();
            this.pnlBotonesVista.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaMultiple)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaSimple)).BeginInit();
            this.menuOpcionesRejilla.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.flowPanelBtns.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.flowPanelSalir.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Controls.Add(this.pnlSuperior);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pnlMain.Location = new System.Drawing.Point(15, 15);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(834, 482);
            this.pnlMain.TabIndex = 294;
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.gridFicheros);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 40);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(832, 440);
            this.pnlGrid.TabIndex = 3;
            // 
            // gridFicheros
            // 
            this.gridFicheros.AllowUserToAddRows = false;
            this.gridFicheros.AllowUserToDeleteRows = false;
            this.gridFicheros.AllowUserToOrderColumns = true;
            this.gridFicheros.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridFicheros.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridFicheros.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridFicheros.BackgroundColor = System.Drawing.Color.White;
            this.gridFicheros.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridFicheros.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridFicheros.Columnas = null;
            this.gridFicheros.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Todo;
            this.gridFicheros.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridFicheros.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridFicheros.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridFicheros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFicheros.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.gridFicheros.Location = new System.Drawing.Point(0, 0);
            this.gridFicheros.MultiSelect = false;
            this.gridFicheros.Name = "gridFicheros";
            this.gridFicheros.NombreColumnaPrincipal = "";
            this.gridFicheros.ReadOnly = true;
            this.gridFicheros.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridFicheros.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridFicheros.RowTemplate.Height = 30;
            this.gridFicheros.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridFicheros.Size = new System.Drawing.Size(832, 440);
            this.gridFicheros.StandardTab = true;
            this.gridFicheros.TabIndex = 2;
            this.gridFicheros.TabStop = false;
            this.gridFicheros.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridFicheros_CellDoubleClick);
            this.gridFicheros.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridFicheros_CellFormatting);
            this.gridFicheros.SelectionChanged += new System.EventHandler(this.gridFicheros_SelectionChanged);
            // 
            // pnlSuperior
            // 
            this.pnlSuperior.Controls.Add(this.pnlFiltroRapido);
            this.pnlSuperior.Controls.Add(this.pnlBotonesVista);
            this.pnlSuperior.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSuperior.Location = new System.Drawing.Point(0, 0);
            this.pnlSuperior.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSuperior.MinimumSize = new System.Drawing.Size(690, 0);
            this.pnlSuperior.Name = "pnlSuperior";
            this.pnlSuperior.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.pnlSuperior.Size = new System.Drawing.Size(832, 40);
            this.pnlSuperior.TabIndex = 295;
            // 
            // pnlFiltroRapido
            // 
            this.pnlFiltroRapido.BackColor = System.Drawing.Color.White;
            this.pnlFiltroRapido.cargarDatosPerso = true;
            this.pnlFiltroRapido.ClaveFiltro = null;
            this.pnlFiltroRapido.ClaveRegistro = null;
            this.pnlFiltroRapido.Diseño = pnlFiltro.EDiseño.Compacto;
            this.pnlFiltroRapido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFiltroRapido.EtiquetaFiltroConsultaAdicional = null;
            this.pnlFiltroRapido.FiltroFechaCampo = null;
            this.pnlFiltroRapido.FiltroFechasFuturas = false;
            this.pnlFiltroRapido.FiltroPersonalizable = false;
            this.pnlFiltroRapido.FiltrosBuscar = null;
            this.pnlFiltroRapido.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltroRapido.FiltrosConsulta = null;
            this.pnlFiltroRapido.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltroRapido.FiltrosFecha = null;
            this.pnlFiltroRapido.GrupoCambiado = false;
            this.pnlFiltroRapido.Instancia = null;
            this.pnlFiltroRapido.ListaFiltroConsultaAdicional = null;
            this.pnlFiltroRapido.Location = new System.Drawing.Point(0, 3);
            this.pnlFiltroRapido.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFiltroRapido.MaxFiltros = 3;
            this.pnlFiltroRapido.Name = "pnlFiltroRapido";
            this.pnlFiltroRapido.NumEmpresa = 0;
            this.pnlFiltroRapido.OcultarFiltroExtra = false;
            this.pnlFiltroRapido.OcultarPeriodosFuturos = false;
            this.pnlFiltroRapido.Operador = null;
            this.pnlFiltroRapido.Padding = new System.Windows.Forms.Padding(1);
            this.pnlFiltroRapido.Size = new System.Drawing.Size(772, 34);
            this.pnlFiltroRapido.SubClaveFiltro = null;
            this.pnlFiltroRapido.TabIndex = 1;
            this.pnlFiltroRapido.FiltroCambiado += new pnlFiltro.FiltroCambiadoHandler(this.pnlFiltroRapido_FiltroCambiado);
            this.pnlFiltroRapido.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pnlFiltroRapido_KeyDown);
            // 
            // pnlBotonesVista
            // 
            this.pnlBotonesVista.Controls.Add(this.btnVistaSimple);
            this.pnlBotonesVista.Controls.Add(this.btnVistaMultiple);
            this.pnlBotonesVista.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotonesVista.Location = new System.Drawing.Point(772, 3);
            this.pnlBotonesVista.Name = "pnlBotonesVista";
            this.pnlBotonesVista.Size = new System.Drawing.Size(60, 34);
            this.pnlBotonesVista.TabIndex = 7;
            this.pnlBotonesVista.Visible = false;
            // 
            // btnVistaSimple
            // 
            this.btnVistaSimple.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVistaSimple.Location = new System.Drawing.Point(3, 5);
            this.btnVistaSimple.Name = "btnVistaSimple";
            this.btnVistaSimple.Size = new System.Drawing.Size(24, 24);
            this.btnVistaSimple.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnVistaSimple.TabIndex = 0;
            this.btnVistaSimple.TabStop = false;
            this.btnVistaSimple.Visible = false;
            this.btnVistaSimple.Click += new System.EventHandler(this.btnVistaSimple_Click);
            // 
            // btnVistaMultiple
            // 
            this.btnVistaMultiple.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVistaMultiple.Location = new System.Drawing.Point(31, 5);
            this.btnVistaMultiple.Name = "btnVistaMultiple";
            this.btnVistaMultiple.Size = new System.Drawing.Size(24, 24);
            this.btnVistaMultiple.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnVistaMultiple.TabIndex = 1;
            this.btnVistaMultiple.TabStop = false;
            this.btnVistaMultiple.Visible = false;
            this.btnVistaMultiple.Click += new System.EventHandler(this.btnVistaMultiple_Click);
            // 
            // menuOpcionesRejilla
            // 
            this.menuOpcionesRejilla.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCopiarFichero});
            this.menuOpcionesRejilla.Name = "menuOpcionesRejilla";
            this.menuOpcionesRejilla.Size = new System.Drawing.Size(223, 26);
            // 
            // menuCopiarFichero
            // 
            this.menuCopiarFichero.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCopiarBDAClientes,
            this.menuCopiarBDATrabajadores,
            this.menuCopiarBDATerceros,
            this.menuCopiarBDAPotenciales,
            this.menuCopiarBDAAlumnos,
            this.menuCopiarBDAPacientes,
            this.menuCopiarBDAAseguradoras,
            this.menuCopiarBDAProveedores,
            this.menuCopiarFicheroAContactos,
            this.menuCopiarFicheroAContrarios,
            this.menuCopiarFicheroAAbogados,
            this.menuCopiarFicheroAProcuradores,
            this.menuCopiarFicheroAJuzgados,
            this.menuCopiarFicheroAColitigantes,
            this.menuCopiarFicheroAColaborador,
            this.menuCopiarFicheroAInmobiliarias});
            this.menuCopiarFichero.Name = "menuCopiarFichero";
            this.menuCopiarFichero.Size = new System.Drawing.Size(222, 22);
            this.menuCopiarFichero.Text = "Copiar";
            // 
            // menuCopiarBDAClientes
            // 
            this.menuCopiarBDAClientes.Name = "menuCopiarBDAClientes";
            this.menuCopiarBDAClientes.Size = new System.Drawing.Size(189, 22);
            this.menuCopiarBDAClientes.Text = "a clientes";
            this.menuCopiarBDAClientes.Click += new System.EventHandler(this.menuCopiarBDAClientes_Click);
            // 
            // menuCopiarBDATrabajadores
            // 
            this.menuCopiarBDATrabajadores.Name = "menuCopiarBDATrabajadores";
            this.menuCopiarBDATrabajadores.Size = new System.Drawing.Size(189, 22);
            this.menuCopiarBDATrabajadores.Text = "a trabajadores";
            this.menuCopiarBDATrabajadores.Click += new System.EventHandler(this.menuCopiarBDATrabajadores_Click);
            // 
            // menuCopiarBDATerceros
            // 
            this.menuCopiarBDATerceros.Name = "menuCopiarBDATerceros";
            this.menuCopiarBDATerceros.Size = new System.Drawing.Size(189, 22);
            this.menuCopiarBDATerceros.Text = "a contactos";
            this.menuCopiarBDATerceros.Click += new System.EventHandler(this.menuCopiarBDATerceros_Click);
            // 
            // menuCopiarBDAPotenciales
            // 
            this.menuCopiarBDAPotenciales.Name = "menuCopiarBDAPotenciales";
            this.menuCopiarBDAPotenciales.Size = new System.Drawing.Size(189, 22);
            this.menuCopiarBDAPotenciales.Text = "a potenciales";
            this.menuCopiarBDAPotenciales.Click += new System.EventHandler(this.menuCopiarBDAPotenciales_Click);
            // 
            // menuCopiarBDAAlumnos
            // 
            this.menuCopiarBDAAlumnos.Name = "menuCopiarBDAAlumnos";
            this.menuCopiarBDAAlumnos.Size = new System.Drawing.Size(189, 22);
            this.menuCopiarBDAAlumnos.Text = "a alumnos";
            this.menuCopiarBDAAlumnos.Click += new System.EventHandler(this.menuCopiarBDAAlumnos_Click);
            // 
            // menuCopiarBDAPacientes
            // 
            this.menuCopiarBDAPacientes.Name = "menuCopiarBDAPacientes";
            this.menuCopiarBDAPacientes.Size = new System.Drawing.Size(189, 22);
            this.menuCopiarBDAPacientes.Text = "a pacientes";
            this.menuCopiarBDAPacientes.Click += new System.EventHandler(this.menuCopiarBDAPacientes_Click);
            // 
            // menuCopiarBDAAseguradoras
            // 
            this.menuCopiarBDAAseguradoras.Name = "menuCopiarBDAAseguradoras";
            this.menuCopiarBDAAseguradoras.Size = new System.Drawing.Size(189, 22);
            this.menuCopiarBDAAseguradoras.Text = "a aseguradoras";
            this.menuCopiarBDAAseguradoras.Click += new System.EventHandler(this.menuCopiarBDAAseguradoras_Click);
            // 
            // menuCopiarBDAProveedores
            // 
            this.menuCopiarBDAProveedores.Name = "menuCopiarBDAProveedores";
            this.menuCopiarBDAProveedores.Size = new System.Drawing.Size(189, 22);
            this.menuCopiarBDAProveedores.Text = "a proveedores";
            this.menuCopiarBDAProveedores.Click += new System.EventHandler(this.menuCopiarBDAProveedores_Click);
            // 
            // menuCopiarFicheroAContactos
            // 
            this.menuCopiarFicheroAContactos.Name = "menuCopiarFicheroAContactos";
            this.menuCopiarFicheroAContactos.Size = new System.Drawing.Size(189, 22);
            this.menuCopiarFicheroAContactos.Text = "a personas de contacto";
            this.menuCopiarFicheroAContactos.Click += new System.EventHandler(this.menuCopiarFicheroAContactos_Click);
            // 
            // menuCopiarFicheroAContrarios
            // 
            this.menuCopiarFicheroAContrarios.Name = "menuCopiarFicheroAContrarios";
            this.menuCopiarFicheroAContrarios.Size = new System.Drawing.Size(189, 22);
            this.menuCopiarFicheroAContrarios.Text = "a contrarios";
            this.menuCopiarFicheroAContrarios.Click += new System.EventHandler(this.menuCopiarFicheroAContrarios_Click);
            // 
            // menuCopiarFicheroAAbogados
            // 
            this.menuCopiarFicheroAAbogados.Name = "menuCopiarFicheroAAbogados";
            this.menuCopiarFicheroAAbogados.Size = new System.Drawing.Size(189, 22);
            this.menuCopiarFicheroAAbogados.Text = "a abogados";
            this.menuCopiarFicheroAAbogados.Click += new System.EventHandler(this.menuCopiarFicheroAAbogados_Click);
            // 
            // menuCopiarFicheroAProcuradores
            // 
            this.menuCopiarFicheroAProcuradores.Name = "menuCopiarFicheroAProcuradores";
            this.menuCopiarFicheroAProcuradores.Size = new System.Drawing.Size(189, 22);
            this.menuCopiarFicheroAProcuradores.Text = "a procuradores";
            this.menuCopiarFicheroAProcuradores.Click += new System.EventHandler(this.menuCopiarFicheroAProcuradores_Click);
            // 
            // menuCopiarFicheroAJuzgados
            // 
            this.menuCopiarFicheroAJuzgados.Name = "menuCopiarFicheroAJuzgados";
            this.menuCopiarFicheroAJuzgados.Size = new System.Drawing.Size(189, 22);
            this.menuCopiarFicheroAJuzgados.Text = "a juzgados";
            this.menuCopiarFicheroAJuzgados.Click += new System.EventHandler(this.menuCopiarFicheroAJuzgados_Click);
            // 
            // menuCopiarFicheroAColitigantes
            // 
            this.menuCopiarFicheroAColitigantes.Name = "menuCopiarFicheroAColitigantes";
            this.menuCopiarFicheroAColitigantes.Size = new System.Drawing.Size(189, 22);
            this.menuCopiarFicheroAColitigantes.Text = "a colitigantes";
            this.menuCopiarFicheroAColitigantes.Click += new System.EventHandler(this.menuCopiarFicheroAColitigantes_Click);
            // 
            // menuCopiarFicheroAColaborador
            // 
            this.menuCopiarFicheroAColaborador.Name = "menuCopiarFicheroAColaborador";
            this.menuCopiarFicheroAColaborador.Size = new System.Drawing.Size(189, 22);
            this.menuCopiarFicheroAColaborador.Text = "a colaboradores";
            this.menuCopiarFicheroAColaborador.Click += new System.EventHandler(this.menuCopiarFicheroAColaborador_Click);
            // 
            // menuCopiarFicheroAInmobiliarias
            // 
            this.menuCopiarFicheroAInmobiliarias.Name = "menuCopiarFicheroAInmobiliarias";
            this.menuCopiarFicheroAInmobiliarias.Size = new System.Drawing.Size(189, 22);
            this.menuCopiarFicheroAInmobiliarias.Text = "a inmobiliarias";
            this.menuCopiarFicheroAInmobiliarias.Click += new System.EventHandler(this.menuCopiarFicheroAInmobiliarias_Click);
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.panelBottom.Controls.Add(this.flowPanelBtns);
            this.panelBottom.Controls.Add(this.flowPanelSalir);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(15, 497);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(834, 50);
            this.panelBottom.TabIndex = 295;
            // 
            // flowPanelBtns
            // 
            this.flowPanelBtns.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowPanelBtns.Controls.Add(this.pnlBotones);
            this.flowPanelBtns.Controls.Add(this.panelBotonera);
            this.flowPanelBtns.Location = new System.Drawing.Point(0, 10);
            this.flowPanelBtns.Name = "flowPanelBtns";
            this.flowPanelBtns.Size = new System.Drawing.Size(701, 40);
            this.flowPanelBtns.TabIndex = 13;
            // 
            // pnlBotones
            // 
            this.pnlBotones.AutoSize = true;
            this.pnlBotones.Controls.Add(this.btnAlta);
            this.pnlBotones.Controls.Add(this.btnBaja);
            this.pnlBotones.Controls.Add(this.btnModificar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Controls.Add(this.btnCorreo);
            this.pnlBotones.Controls.Add(this.btnExcel);
            this.pnlBotones.Location = new System.Drawing.Point(0, 0);
            this.pnlBotones.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(600, 40);
            this.pnlBotones.TabIndex = 294;
            // 
            // btnAlta
            // 
            this.btnAlta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAlta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlta.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAlta.ForeColor = System.Drawing.Color.White;
            this.btnAlta.Location = new System.Drawing.Point(0, 0);
            this.btnAlta.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.btnAlta.Name = "btnAlta";
            this.btnAlta.Size = new System.Drawing.Size(90, 40);
            this.btnAlta.TabIndex = 0;
            this.btnAlta.Text = "&Alta";
            this.btnAlta.UseVisualStyleBackColor = false;
            this.btnAlta.Click += new System.EventHandler(this.btnAlta_Click);
            // 
            // btnBaja
            // 
            this.btnBaja.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnBaja.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBaja.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBaja.ForeColor = System.Drawing.Color.White;
            this.btnBaja.Location = new System.Drawing.Point(100, 0);
            this.btnBaja.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.btnBaja.Name = "btnBaja";
            this.btnBaja.Size = new System.Drawing.Size(90, 40);
            this.btnBaja.TabIndex = 1;
            this.btnBaja.Text = "&Baja";
            this.btnBaja.UseVisualStyleBackColor = false;
            this.btnBaja.Click += new System.EventHandler(this.btnBaja_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnModificar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificar.ForeColor = System.Drawing.Color.White;
            this.btnModificar.Location = new System.Drawing.Point(200, 0);
            this.btnModificar.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(90, 40);
            this.btnModificar.TabIndex = 2;
            this.btnModificar.Text = "&Modificar";
            this.btnModificar.UseVisualStyleBackColor = false;
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(300, 0);
            this.btnAceptar.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 3;
            this.btnAceptar.Text = "&Seleccionar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCorreo
            // 
            this.btnCorreo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCorreo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCorreo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCorreo.ForeColor = System.Drawing.Color.White;
            this.btnCorreo.Location = new System.Drawing.Point(400, 0);
            this.btnCorreo.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.btnCorreo.Name = "btnCorreo";
            this.btnCorreo.Size = new System.Drawing.Size(90, 40);
            this.btnCorreo.TabIndex = 4;
            this.btnCorreo.Text = "C&orreo";
            this.btnCorreo.UseVisualStyleBackColor = false;
            this.btnCorreo.Visible = false;
            this.btnCorreo.Click += new System.EventHandler(this.btnCorreo_Click);
            // 
            // btnExcel
            // 
            this.btnExcel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnExcel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExcel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExcel.ForeColor = System.Drawing.Color.White;
            this.btnExcel.Location = new System.Drawing.Point(500, 0);
            this.btnExcel.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(90, 40);
            this.btnExcel.TabIndex = 5;
            this.btnExcel.Text = "&Excel";
            this.btnExcel.UseVisualStyleBackColor = false;
            this.btnExcel.Visible = false;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // panelBotonera
            // 
            this.panelBotonera.AutoSize = true;
            this.panelBotonera.Location = new System.Drawing.Point(600, 0);
            this.panelBotonera.Margin = new System.Windows.Forms.Padding(0);
            this.panelBotonera.Name = "panelBotonera";
            this.panelBotonera.Size = new System.Drawing.Size(0, 40);
            this.panelBotonera.TabIndex = 295;
            // 
            // flowPanelSalir
            // 
            this.flowPanelSalir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.flowPanelSalir.Controls.Add(this.btnSalir);
            this.flowPanelSalir.Location = new System.Drawing.Point(744, 10);
            this.flowPanelSalir.Margin = new System.Windows.Forms.Padding(0);
            this.flowPanelSalir.Name = "flowPanelSalir";
            this.flowPanelSalir.Size = new System.Drawing.Size(90, 39);
            this.flowPanelSalir.TabIndex = 296;
            // 
            // btnSalir
            // 
            this.btnSalir.Appearance.Options.UseTextOptions = true;
            this.btnSalir.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSalir.Location = new System.Drawing.Point(0, 0);
            this.btnSalir.LookAndFeel.SkinName = "WelleToBotones";
            this.btnSalir.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnSalir.Margin = new System.Windows.Forms.Padding(0);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(90, 40);
            this.btnSalir.TabIndex = 7;
            this.btnSalir.Text = "&Salir";
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // frmSeleccionarFichero
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.CancelButton = this.btnSalir;
            this.ClientSize = new System.Drawing.Size(864, 562);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.panelBottom);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(880, 550);
            this.Name = "frmSeleccionarFichero";
            this.Padding = new System.Windows.Forms.Padding(15);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ficheros";
            this.Load += new System.EventHandler(this.frmSeleccionarFichero_Load);
            this.Shown += new System.EventHandler(this.frmSeleccionarFichero_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSeleccionarFichero_KeyDown);
            this.pnlMain.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFicheros)).EndInit();
            this.pnlSuperior.ResumeLayout(false);
            this.pnlBotonesVista.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaMultiple)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaSimple)).EndInit();
            this.menuOpcionesRejilla.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.flowPanelBtns.ResumeLayout(false);
            this.flowPanelBtns.PerformLayout();
            this.pnlBotones.ResumeLayout(false);
            this.flowPanelSalir.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
