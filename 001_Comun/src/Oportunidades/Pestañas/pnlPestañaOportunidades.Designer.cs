namespace Comun.Oportunidades.Pestañas
{
    partial class pnlPestañaOportunidades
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
            this.gridOportunidades = new global::Controles.IxraLix.GarraNix();
            this.pnlBotones = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlBotonesGridImagen = new System.Windows.Forms.FlowLayoutPanel();
            this.btnMaximizar = new global::Controles.IxraLix.DaltaVia_WinForms();
            this.btnFiltrar = new global::Controles.IxraLix.DaltaVia_WinForms();
            this.btnAltas = new global::Controles.IxraLix.DaltaVia_WinForms();
            this.btnEliminar = new global::Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar = new global::Controles.IxraLix.DaltaVia_WinForms();
            this.btnDuplicar = new global::Controles.IxraLix.DaltaVia_WinForms();
            this.btnTraspasar = new global::Controles.IxraLix.DaltaVia_WinForms();
            this.btnFacturar = new global::Controles.IxraLix.DaltaVia_WinForms();
            this.btnFacturarParcial = new global::Controles.IxraLix.DaltaVia_WinForms();
            this.btnVistaGantt = new global::Controles.IxraLix.DaltaVia_WinForms();
            this.pnlFiltros = new System.Windows.Forms.Panel();
            this.pnlFiltro = new Comun.pnlFiltro();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnVistaListado = new System.Windows.Forms.PictureBox();
            this.btnVistaPestañaListado = new System.Windows.Forms.PictureBox();
            this.btnSleccionMultiple = new System.Windows.Forms.PictureBox();
            this.pnlListaActuaciones = new Comun.Historial.pnlListaActuaciones();
            this.menuContextual = new System.Windows.Forms.ContextMenuStrip();
            this.mnuAlta = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBaja = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuModificar = new System.Windows.Forms.ToolStripMenuItem();
            this.separadorModificar = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDuplicar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTraspasar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTraspasarACliente = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTraspasarAPontencial = new System.Windows.Forms.ToolStripMenuItem();
            this.separadorTraspasar = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFacturar = new System.Windows.Forms.ToolStripMenuItem();
            this.separadorFacturar = new System.Windows.Forms.ToolStripSeparator();
            this.mnuBuscar = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTraspasarBoton = new System.Windows.Forms.ContextMenuStrip();
            this.aUnClienteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aUnPotencialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFacturarBoton = new System.Windows.Forms.ContextMenuStrip();
            this.enBloqueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.facturarSeleccionadaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBotonTab = new System.Windows.Forms.ContextMenuStrip();
            this.mnuVistaListado = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVistaListadoHistorial = new System.Windows.Forms.ToolStripMenuItem();
            this.facturarPorPorcentajeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
            this.splitContainerControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridOportunidades)).BeginInit();
            this.pnlBotones.SuspendLayout();
            this.pnlBotonesGridImagen.SuspendLayout();
            this.pnlFiltros.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaListado)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaPestañaListado)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSleccionMultiple)).BeginInit();
            this.menuContextual.SuspendLayout();
            this.menuTraspasarBoton.SuspendLayout();
            this.mnuFacturarBoton.SuspendLayout();
            this.menuBotonTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerControl2
            // 
            this.splitContainerControl2.Appearance.BackColor = System.Drawing.Color.White;
            this.splitContainerControl2.Appearance.Options.UseBackColor = true;
            this.splitContainerControl2.CaptionImageOptions.Location = DevExpress.Utils.GroupElementLocation.AfterText;
            this.splitContainerControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl2.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitContainerControl2.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl2.Name = "splitContainerControl2";
            this.splitContainerControl2.Panel1.Controls.Add(this.gridOportunidades);
            this.splitContainerControl2.Panel1.Controls.Add(this.pnlBotones);
            this.splitContainerControl2.Panel1.Controls.Add(this.pnlFiltros);
            this.splitContainerControl2.Panel1.Text = "Panel1";
            this.splitContainerControl2.Panel2.AutoScroll = true;
            this.splitContainerControl2.Panel2.Controls.Add(this.pnlListaActuaciones);
            this.splitContainerControl2.Panel2.MinSize = 450;
            this.splitContainerControl2.Panel2.Text = "Panel2";
            this.splitContainerControl2.Size = new System.Drawing.Size(1006, 231);
            this.splitContainerControl2.SplitterPosition = 551;
            this.splitContainerControl2.TabIndex = 4;
            this.splitContainerControl2.Text = "splitContainerControl2";
            // 
            // gridOportunidades
            // 
            this.gridOportunidades.AllowDrop = true;
            this.gridOportunidades.AllowUserToAddRows = false;
            this.gridOportunidades.AllowUserToDeleteRows = false;
            this.gridOportunidades.AllowUserToOrderColumns = true;
            this.gridOportunidades.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridOportunidades.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridOportunidades.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridOportunidades.BackgroundColor = System.Drawing.Color.White;
            this.gridOportunidades.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridOportunidades.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridOportunidades.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridOportunidades.Columnas = null;
            this.gridOportunidades.ColumnasPersonalizables = global::Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Personalizable;
            this.gridOportunidades.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridOportunidades.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridOportunidades.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridOportunidades.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridOportunidades.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.gridOportunidades.Location = new System.Drawing.Point(0, 34);
            this.gridOportunidades.MultiSelect = false;
            this.gridOportunidades.Name = "gridOportunidades";
            this.gridOportunidades.NombreColumnaPrincipal = "";
            this.gridOportunidades.ReadOnly = true;
            this.gridOportunidades.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridOportunidades.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridOportunidades.RowTemplate.Height = 30;
            this.gridOportunidades.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridOportunidades.Size = new System.Drawing.Size(501, 197);
            this.gridOportunidades.StandardTab = true;
            this.gridOportunidades.TabIndex = 1;
            this.gridOportunidades.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridOportunidades_CellDoubleClick);
            this.gridOportunidades.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridOportunidades_CellFormatting);
            this.gridOportunidades.SelectionChanged += new System.EventHandler(this.gridOportunidades_SelectionChanged);
            this.gridOportunidades.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridOportunidades_MouseClick);
            // 
            // pnlBotones
            // 
            this.pnlBotones.AutoScroll = true;
            this.pnlBotones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotones.Controls.Add(this.pnlBotonesGridImagen);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotones.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlBotones.Location = new System.Drawing.Point(501, 34);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(50, 197);
            this.pnlBotones.TabIndex = 2;
            // 
            // pnlBotonesGridImagen
            // 
            this.pnlBotonesGridImagen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonesGridImagen.Controls.Add(this.btnMaximizar);
            this.pnlBotonesGridImagen.Controls.Add(this.btnFiltrar);
            this.pnlBotonesGridImagen.Controls.Add(this.btnAltas);
            this.pnlBotonesGridImagen.Controls.Add(this.btnEliminar);
            this.pnlBotonesGridImagen.Controls.Add(this.btnModificar);
            this.pnlBotonesGridImagen.Controls.Add(this.btnDuplicar);
            this.pnlBotonesGridImagen.Controls.Add(this.btnTraspasar);
            this.pnlBotonesGridImagen.Controls.Add(this.btnFacturar);
            this.pnlBotonesGridImagen.Controls.Add(this.btnFacturarParcial);
            this.pnlBotonesGridImagen.Controls.Add(this.btnVistaGantt);
            this.pnlBotonesGridImagen.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlBotonesGridImagen.Location = new System.Drawing.Point(3, 3);
            this.pnlBotonesGridImagen.MinimumSize = new System.Drawing.Size(40, 0);
            this.pnlBotonesGridImagen.Name = "pnlBotonesGridImagen";
            this.pnlBotonesGridImagen.Padding = new System.Windows.Forms.Padding(2, 0, 5, 0);
            this.pnlBotonesGridImagen.Size = new System.Drawing.Size(40, 270);
            this.pnlBotonesGridImagen.TabIndex = 19;
            // 
            // btnMaximizar
            // 
            this.btnMaximizar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMaximizar.BackColor = System.Drawing.Color.Transparent;
            this.btnMaximizar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMaximizar.DibujarFoco = false;
            this.btnMaximizar.FlatAppearance.BorderSize = 0;
            this.btnMaximizar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnMaximizar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnMaximizar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMaximizar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMaximizar.ForeColor = System.Drawing.Color.White;
            this.btnMaximizar.Image = Comun.Properties.Resources.maximizar;
            this.btnMaximizar.Location = new System.Drawing.Point(5, 3);
            this.btnMaximizar.Name = "btnMaximizar";
            this.btnMaximizar.Size = new System.Drawing.Size(24, 24);
            this.btnMaximizar.TabIndex = 0;
            this.btnMaximizar.ToolTip = "Maximizar Oportunidades";
            this.btnMaximizar.UseVisualStyleBackColor = false;
            this.btnMaximizar.Click += new System.EventHandler(this.btnMaximizar_Click);
            // 
            // btnFiltrar
            // 
            this.btnFiltrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFiltrar.BackColor = System.Drawing.Color.Transparent;
            this.btnFiltrar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFiltrar.DibujarFoco = false;
            this.btnFiltrar.FlatAppearance.BorderSize = 0;
            this.btnFiltrar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnFiltrar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnFiltrar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFiltrar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFiltrar.ForeColor = System.Drawing.Color.White;
            this.btnFiltrar.Image = Comun.Properties.Resources.buscar;
            this.btnFiltrar.Location = new System.Drawing.Point(5, 33);
            this.btnFiltrar.Name = "btnFiltrar";
            this.btnFiltrar.Size = new System.Drawing.Size(24, 24);
            this.btnFiltrar.TabIndex = 1;
            this.btnFiltrar.ToolTip = "Buscar";
            this.btnFiltrar.UseVisualStyleBackColor = false;
            this.btnFiltrar.Visible = false;
            this.btnFiltrar.Click += new System.EventHandler(this.btnFiltrar_Click);
            // 
            // btnAltas
            // 
            this.btnAltas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAltas.BackColor = System.Drawing.Color.Transparent;
            this.btnAltas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltas.DibujarFoco = false;
            this.btnAltas.FlatAppearance.BorderSize = 0;
            this.btnAltas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAltas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAltas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltas.ForeColor = System.Drawing.Color.White;
            this.btnAltas.Image = Comun.Properties.Resources.btn_altas;
            this.btnAltas.Location = new System.Drawing.Point(5, 63);
            this.btnAltas.Name = "btnAltas";
            this.btnAltas.Size = new System.Drawing.Size(24, 24);
            this.btnAltas.TabIndex = 2;
            this.btnAltas.ToolTip = "Alta";
            this.btnAltas.UseVisualStyleBackColor = false;
            this.btnAltas.Visible = false;
            this.btnAltas.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // btnEliminar
            // 
            this.btnEliminar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEliminar.BackColor = System.Drawing.Color.Transparent;
            this.btnEliminar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEliminar.DibujarFoco = false;
            this.btnEliminar.FlatAppearance.BorderSize = 0;
            this.btnEliminar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnEliminar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnEliminar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEliminar.Font = new System.Drawing.Font("Arial", 9.25F);
            this.btnEliminar.ForeColor = System.Drawing.Color.White;
            this.btnEliminar.Image = Comun.Properties.Resources.btn_bajas;
            this.btnEliminar.Location = new System.Drawing.Point(5, 93);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Size = new System.Drawing.Size(24, 24);
            this.btnEliminar.TabIndex = 2;
            this.btnEliminar.ToolTip = "Baja";
            this.btnEliminar.UseVisualStyleBackColor = false;
            this.btnEliminar.Click += new System.EventHandler(this.btnEliminar_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModificar.BackColor = System.Drawing.Color.Transparent;
            this.btnModificar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnModificar.DibujarFoco = false;
            this.btnModificar.FlatAppearance.BorderSize = 0;
            this.btnModificar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnModificar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnModificar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificar.ForeColor = System.Drawing.Color.White;
            this.btnModificar.Image = Comun.Properties.Resources.btn_modificar;
            this.btnModificar.Location = new System.Drawing.Point(5, 123);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(24, 24);
            this.btnModificar.TabIndex = 1;
            this.btnModificar.ToolTip = "Modificar";
            this.btnModificar.UseVisualStyleBackColor = false;
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnDuplicar
            // 
            this.btnDuplicar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDuplicar.BackColor = System.Drawing.Color.Transparent;
            this.btnDuplicar.BackgroundImage = Comun.Properties.Resources.btn_copiar;
            this.btnDuplicar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDuplicar.DibujarFoco = false;
            this.btnDuplicar.FlatAppearance.BorderSize = 0;
            this.btnDuplicar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDuplicar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDuplicar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDuplicar.Font = new System.Drawing.Font("Arial", 5F, System.Drawing.FontStyle.Bold);
            this.btnDuplicar.ForeColor = System.Drawing.Color.White;
            this.btnDuplicar.Location = new System.Drawing.Point(5, 153);
            this.btnDuplicar.Name = "btnDuplicar";
            this.btnDuplicar.Size = new System.Drawing.Size(24, 24);
            this.btnDuplicar.TabIndex = 5;
            this.btnDuplicar.Text = "Dup";
            this.btnDuplicar.ToolTip = "Duplicar";
            this.btnDuplicar.UseVisualStyleBackColor = false;
            this.btnDuplicar.Click += new System.EventHandler(this.btnDuplicar_Click);
            // 
            // btnTraspasar
            // 
            this.btnTraspasar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTraspasar.BackColor = System.Drawing.Color.Transparent;
            this.btnTraspasar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTraspasar.DibujarFoco = false;
            this.btnTraspasar.FlatAppearance.BorderSize = 0;
            this.btnTraspasar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnTraspasar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnTraspasar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTraspasar.Font = new System.Drawing.Font("Arial", 9.25F);
            this.btnTraspasar.ForeColor = System.Drawing.Color.White;
            this.btnTraspasar.Image = Comun.Properties.Resources.traspasar;
            this.btnTraspasar.Location = new System.Drawing.Point(5, 183);
            this.btnTraspasar.Name = "btnTraspasar";
            this.btnTraspasar.Size = new System.Drawing.Size(24, 24);
            this.btnTraspasar.TabIndex = 6;
            this.btnTraspasar.ToolTip = "Traspasar";
            this.btnTraspasar.UseVisualStyleBackColor = false;
            this.btnTraspasar.Click += new System.EventHandler(this.btnTraspasar_Click);
            // 
            // btnFacturar
            // 
            this.btnFacturar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFacturar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnFacturar.BackgroundImage = Comun.Properties.Resources.btn_facturar;
            this.btnFacturar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFacturar.FlatAppearance.BorderSize = 0;
            this.btnFacturar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnFacturar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnFacturar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFacturar.Font = new System.Drawing.Font("Arial", 5F, System.Drawing.FontStyle.Bold);
            this.btnFacturar.ForeColor = System.Drawing.Color.White;
            this.btnFacturar.Location = new System.Drawing.Point(5, 213);
            this.btnFacturar.Name = "btnFacturar";
            this.btnFacturar.Size = new System.Drawing.Size(24, 24);
            this.btnFacturar.TabIndex = 7;
            this.btnFacturar.Text = "Fac";
            this.btnFacturar.ToolTip = "Facturar";
            this.btnFacturar.UseVisualStyleBackColor = false;
            this.btnFacturar.Click += new System.EventHandler(this.btnFacturar_Click);
            // 
            // btnFacturarParcial
            // 
            this.btnFacturarParcial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFacturarParcial.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnFacturarParcial.BackgroundImage = Comun.Properties.Resources.btn_facturar;
            this.btnFacturarParcial.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFacturarParcial.FlatAppearance.BorderSize = 0;
            this.btnFacturarParcial.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnFacturarParcial.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnFacturarParcial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFacturarParcial.Font = new System.Drawing.Font("Arial", 5F, System.Drawing.FontStyle.Bold);
            this.btnFacturarParcial.ForeColor = System.Drawing.Color.White;
            this.btnFacturarParcial.Location = new System.Drawing.Point(5, 243);
            this.btnFacturarParcial.Name = "btnFacturarParcial";
            this.btnFacturarParcial.Size = new System.Drawing.Size(24, 24);
            this.btnFacturarParcial.TabIndex = 9;
            this.btnFacturarParcial.Text = "Fac";
            this.btnFacturarParcial.ToolTip = "Facturar";
            this.btnFacturarParcial.UseVisualStyleBackColor = false;
            this.btnFacturarParcial.Visible = false;
            this.btnFacturarParcial.Click += new System.EventHandler(this.btnFacturarParcial_Click);
            // 
            // btnVistaGantt
            // 
            this.btnVistaGantt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVistaGantt.BackColor = System.Drawing.Color.Transparent;
            this.btnVistaGantt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVistaGantt.DibujarFoco = false;
            this.btnVistaGantt.FlatAppearance.BorderSize = 0;
            this.btnVistaGantt.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnVistaGantt.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnVistaGantt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVistaGantt.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnVistaGantt.ForeColor = System.Drawing.Color.White;
            this.btnVistaGantt.Image = Comun.Properties.Resources.vista_gantt;
            this.btnVistaGantt.Location = new System.Drawing.Point(35, 3);
            this.btnVistaGantt.Name = "btnVistaGantt";
            this.btnVistaGantt.Size = new System.Drawing.Size(24, 24);
            this.btnVistaGantt.TabIndex = 8;
            this.btnVistaGantt.ToolTip = "Vista Gantt";
            this.btnVistaGantt.UseVisualStyleBackColor = false;
            this.btnVistaGantt.Visible = false;
            this.btnVistaGantt.Click += new System.EventHandler(this.btnVistaGantt_Click);
            // 
            // pnlFiltros
            // 
            this.pnlFiltros.BackColor = System.Drawing.Color.White;
            this.pnlFiltros.Controls.Add(this.pnlFiltro);
            this.pnlFiltros.Controls.Add(this.panel1);
            this.pnlFiltros.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFiltros.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltros.MinimumSize = new System.Drawing.Size(0, 34);
            this.pnlFiltros.Name = "pnlFiltros";
            this.pnlFiltros.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.pnlFiltros.Size = new System.Drawing.Size(551, 34);
            this.pnlFiltros.TabIndex = 0;
            this.pnlFiltros.Visible = false;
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
            this.pnlFiltro.FiltroFechaCampo = "dfechaact";
            this.pnlFiltro.FiltroFechaCampoChequeadoSiNoHayClaveRegistro = null;
            this.pnlFiltro.FiltroFechasFuturas = false;
            this.pnlFiltro.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltro.Instancia = null;
            this.pnlFiltro.ListaFiltroConsultaAdicional = null;
            this.pnlFiltro.Location = new System.Drawing.Point(0, 1);
            this.pnlFiltro.MostrarTodosFiltroFechas = true;
            this.pnlFiltro.Name = "pnlFiltro";
            this.pnlFiltro.NumEmpresa = 0;
            this.pnlFiltro.Operador = null;
            this.pnlFiltro.Size = new System.Drawing.Size(466, 33);
            this.pnlFiltro.SubClaveFiltro = null;
            this.pnlFiltro.TabIndex = 0;
            this.pnlFiltro.TextoBusquedaDocumento = null;
            this.pnlFiltro.FiltroCambiado += new Comun.pnlFiltro.FiltroCambiadoHandler(this.pnlFiltro_FiltroCambiado);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnVistaListado);
            this.panel1.Controls.Add(this.btnVistaPestañaListado);
            this.panel1.Controls.Add(this.btnSleccionMultiple);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(466, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(85, 33);
            this.panel1.TabIndex = 3;
            // 
            // btnVistaListado
            // 
            this.btnVistaListado.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVistaListado.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnVistaListado.Image = Comun.Properties.Resources.vista_rejilla;
            this.btnVistaListado.Location = new System.Drawing.Point(1, 0);
            this.btnVistaListado.Name = "btnVistaListado";
            this.btnVistaListado.Size = new System.Drawing.Size(28, 33);
            this.btnVistaListado.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnVistaListado.TabIndex = 0;
            this.btnVistaListado.TabStop = false;
            this.btnVistaListado.Visible = false;
            this.btnVistaListado.Click += new System.EventHandler(this.btnVistaListado_Click);
            // 
            // btnVistaPestañaListado
            // 
            this.btnVistaPestañaListado.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVistaPestañaListado.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnVistaPestañaListado.Image = Comun.Properties.Resources.vista_rejilla_pestañas;
            this.btnVistaPestañaListado.Location = new System.Drawing.Point(29, 0);
            this.btnVistaPestañaListado.Name = "btnVistaPestañaListado";
            this.btnVistaPestañaListado.Size = new System.Drawing.Size(28, 33);
            this.btnVistaPestañaListado.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnVistaPestañaListado.TabIndex = 2;
            this.btnVistaPestañaListado.TabStop = false;
            this.btnVistaPestañaListado.Visible = false;
            this.btnVistaPestañaListado.Click += new System.EventHandler(this.btnVistaPestañaListado_Click);
            // 
            // btnSleccionMultiple
            // 
            this.btnSleccionMultiple.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSleccionMultiple.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSleccionMultiple.Image = Comun.Properties.Resources.vista_checks;
            this.btnSleccionMultiple.Location = new System.Drawing.Point(57, 0);
            this.btnSleccionMultiple.Name = "btnSleccionMultiple";
            this.btnSleccionMultiple.Size = new System.Drawing.Size(28, 33);
            this.btnSleccionMultiple.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnSleccionMultiple.TabIndex = 1;
            this.btnSleccionMultiple.TabStop = false;
            this.btnSleccionMultiple.Visible = false;
            this.btnSleccionMultiple.Click += new System.EventHandler(this.btnSleccionMultiple_Click);
            // 
            // pnlListaActuaciones
            // 
            this.pnlListaActuaciones.BackColor = System.Drawing.SystemColors.Control;
            this.pnlListaActuaciones.DesdePestañaAgenda = false;
            this.pnlListaActuaciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlListaActuaciones.HistorialExpedienteEnCliente = false;
            this.pnlListaActuaciones.Location = new System.Drawing.Point(0, 0);
            this.pnlListaActuaciones.Margin = new System.Windows.Forms.Padding(0);
            this.pnlListaActuaciones.MenuContextualRejilla = null;
            this.pnlListaActuaciones.ModoVista = Comun.Historial.pnlListaActuaciones.EModoVista.Notas;
            this.pnlListaActuaciones.modulo = Modelo.Gestor.ModulosControl.Cliente;
            this.pnlListaActuaciones.MostrarBotonIrAHistorial = true;
            this.pnlListaActuaciones.MostrarFiltros = Comun.Historial.pnlListaActuaciones.EMostrarFiltros.Nunca;
            this.pnlListaActuaciones.MostrarOpcionesVistaPanel = false;
            this.pnlListaActuaciones.Name = "pnlListaActuaciones";
            this.pnlListaActuaciones.RecargarSiempre = true;
            this.pnlListaActuaciones.Size = new System.Drawing.Size(450, 231);
            this.pnlListaActuaciones.TabIndex = 1;
            this.pnlListaActuaciones.TipoVista = Comun.Historial.pnlListaActuaciones.TipoVistaHistorial.Notas;
            this.pnlListaActuaciones.Visible = false;
            // 
            // menuContextual
            // 
            this.menuContextual.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAlta,
            this.mnuBaja,
            this.mnuModificar,
            this.separadorModificar,
            this.mnuDuplicar,
            this.mnuTraspasar,
            this.separadorTraspasar,
            this.mnuFacturar,
            this.separadorFacturar,
            this.mnuBuscar});
            this.menuContextual.Name = "menuContextual";
            this.menuContextual.Size = new System.Drawing.Size(197, 176);
            // 
            // mnuAlta
            // 
            this.mnuAlta.Name = "mnuAlta";
            this.mnuAlta.Size = new System.Drawing.Size(196, 22);
            this.mnuAlta.Text = "Alta Oportunidad";
            this.mnuAlta.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // mnuBaja
            // 
            this.mnuBaja.Name = "mnuBaja";
            this.mnuBaja.Size = new System.Drawing.Size(196, 22);
            this.mnuBaja.Text = "Baja Oportunidad";
            this.mnuBaja.Click += new System.EventHandler(this.btnEliminar_Click);
            // 
            // mnuModificar
            // 
            this.mnuModificar.Name = "mnuModificar";
            this.mnuModificar.Size = new System.Drawing.Size(196, 22);
            this.mnuModificar.Text = "Modificar Oportunidad";
            this.mnuModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // separadorModificar
            // 
            this.separadorModificar.Name = "separadorModificar";
            this.separadorModificar.Size = new System.Drawing.Size(193, 6);
            // 
            // mnuDuplicar
            // 
            this.mnuDuplicar.Name = "mnuDuplicar";
            this.mnuDuplicar.Size = new System.Drawing.Size(196, 22);
            this.mnuDuplicar.Text = "Duplicar";
            this.mnuDuplicar.Click += new System.EventHandler(this.btnDuplicar_Click);
            // 
            // mnuTraspasar
            // 
            this.mnuTraspasar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTraspasarACliente,
            this.mnuTraspasarAPontencial});
            this.mnuTraspasar.Name = "mnuTraspasar";
            this.mnuTraspasar.Size = new System.Drawing.Size(196, 22);
            this.mnuTraspasar.Text = "Traspasar";
            this.mnuTraspasar.Click += new System.EventHandler(this.mnuTraspasar_Click);
            // 
            // mnuTraspasarACliente
            // 
            this.mnuTraspasarACliente.Name = "mnuTraspasarACliente";
            this.mnuTraspasarACliente.Size = new System.Drawing.Size(151, 22);
            this.mnuTraspasarACliente.Text = "A un cliente";
            this.mnuTraspasarACliente.Visible = false;
            this.mnuTraspasarACliente.Click += new System.EventHandler(this.aUnClienteToolStripMenuItem_Click);
            // 
            // mnuTraspasarAPontencial
            // 
            this.mnuTraspasarAPontencial.Name = "mnuTraspasarAPontencial";
            this.mnuTraspasarAPontencial.Size = new System.Drawing.Size(151, 22);
            this.mnuTraspasarAPontencial.Text = "A un potencial";
            this.mnuTraspasarAPontencial.Visible = false;
            this.mnuTraspasarAPontencial.Click += new System.EventHandler(this.aUnPotencialToolStripMenuItem_Click);
            // 
            // separadorTraspasar
            // 
            this.separadorTraspasar.Name = "separadorTraspasar";
            this.separadorTraspasar.Size = new System.Drawing.Size(193, 6);
            // 
            // mnuFacturar
            // 
            this.mnuFacturar.Name = "mnuFacturar";
            this.mnuFacturar.Size = new System.Drawing.Size(196, 22);
            this.mnuFacturar.Text = "Facturar";
            this.mnuFacturar.Click += new System.EventHandler(this.facturarSeleccionadaToolStripMenuItem_Click);
            // 
            // separadorFacturar
            // 
            this.separadorFacturar.Name = "separadorFacturar";
            this.separadorFacturar.Size = new System.Drawing.Size(193, 6);
            // 
            // mnuBuscar
            // 
            this.mnuBuscar.Name = "mnuBuscar";
            this.mnuBuscar.Size = new System.Drawing.Size(196, 22);
            this.mnuBuscar.Text = "Buscar";
            this.mnuBuscar.Click += new System.EventHandler(this.btnFiltrar_Click);
            // 
            // menuTraspasarBoton
            // 
            this.menuTraspasarBoton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aUnClienteToolStripMenuItem,
            this.aUnPotencialToolStripMenuItem});
            this.menuTraspasarBoton.Name = "menuTraspasar";
            this.menuTraspasarBoton.Size = new System.Drawing.Size(152, 48);
            // 
            // aUnClienteToolStripMenuItem
            // 
            this.aUnClienteToolStripMenuItem.Name = "aUnClienteToolStripMenuItem";
            this.aUnClienteToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.aUnClienteToolStripMenuItem.Text = "A un cliente";
            this.aUnClienteToolStripMenuItem.Click += new System.EventHandler(this.aUnClienteToolStripMenuItem_Click);
            // 
            // aUnPotencialToolStripMenuItem
            // 
            this.aUnPotencialToolStripMenuItem.Name = "aUnPotencialToolStripMenuItem";
            this.aUnPotencialToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.aUnPotencialToolStripMenuItem.Text = "A un potencial";
            this.aUnPotencialToolStripMenuItem.Click += new System.EventHandler(this.aUnPotencialToolStripMenuItem_Click);
            // 
            // mnuFacturarBoton
            // 
            this.mnuFacturarBoton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enBloqueToolStripMenuItem,
            this.facturarSeleccionadaToolStripMenuItem,
            this.facturarPorPorcentajeToolStripMenuItem});
            this.mnuFacturarBoton.Name = "mnuFacturar";
            this.mnuFacturarBoton.Size = new System.Drawing.Size(274, 92);
            // 
            // enBloqueToolStripMenuItem
            // 
            this.enBloqueToolStripMenuItem.Name = "enBloqueToolStripMenuItem";
            this.enBloqueToolStripMenuItem.Size = new System.Drawing.Size(273, 22);
            this.enBloqueToolStripMenuItem.Text = "Facturar en bloque";
            this.enBloqueToolStripMenuItem.Click += new System.EventHandler(this.facturarEnBloqueToolStripMenuItem_Click);
            // 
            // facturarSeleccionadaToolStripMenuItem
            // 
            this.facturarSeleccionadaToolStripMenuItem.Name = "facturarSeleccionadaToolStripMenuItem";
            this.facturarSeleccionadaToolStripMenuItem.Size = new System.Drawing.Size(273, 22);
            this.facturarSeleccionadaToolStripMenuItem.Text = "Facturar seleccionada";
            this.facturarSeleccionadaToolStripMenuItem.Click += new System.EventHandler(this.facturarSeleccionadaToolStripMenuItem_Click);
            // 
            // menuBotonTab
            // 
            this.menuBotonTab.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVistaListado,
            this.mnuVistaListadoHistorial});
            this.menuBotonTab.Name = "menuBotonTab";
            this.menuBotonTab.Size = new System.Drawing.Size(199, 48);
            // 
            // mnuVistaListado
            // 
            this.mnuVistaListado.Name = "mnuVistaListado";
            this.mnuVistaListado.Size = new System.Drawing.Size(198, 22);
            this.mnuVistaListado.Text = "Vista Listado";
            this.mnuVistaListado.Click += new System.EventHandler(this.mnuVistaListado_Click);
            // 
            // mnuVistaListadoHistorial
            // 
            this.mnuVistaListadoHistorial.Name = "mnuVistaListadoHistorial";
            this.mnuVistaListadoHistorial.Size = new System.Drawing.Size(198, 22);
            this.mnuVistaListadoHistorial.Text = "Vista Listado + Historial";
            this.mnuVistaListadoHistorial.Click += new System.EventHandler(this.mnuVistaListadoHistorial_Click_1);
            // 
            // facturarPorPorcentajeToolStripMenuItem
            // 
            this.facturarPorPorcentajeToolStripMenuItem.Name = "facturarPorPorcentajeToolStripMenuItem";
            this.facturarPorPorcentajeToolStripMenuItem.Size = new System.Drawing.Size(273, 22);
            this.facturarPorPorcentajeToolStripMenuItem.Text = "Facturar por Porcentajes seleccionada";
            this.facturarPorPorcentajeToolStripMenuItem.Click += new System.EventHandler(this.facturarPorPorcentajeToolStripMenuItem_Click);
            // 
            // pnlPestañaOportunidades
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl2);
            this.Name = "pnlPestañaOportunidades";
            this.Size = new System.Drawing.Size(1006, 231);
            this.Resize += new System.EventHandler(this.pnlPestañaOportunidades_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
            this.splitContainerControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridOportunidades)).EndInit();
            this.pnlBotones.ResumeLayout(false);
            this.pnlBotonesGridImagen.ResumeLayout(false);
            this.pnlFiltros.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaListado)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaPestañaListado)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSleccionMultiple)).EndInit();
            this.menuContextual.ResumeLayout(false);
            this.menuTraspasarBoton.ResumeLayout(false);
            this.mnuFacturarBoton.ResumeLayout(false);
            this.menuBotonTab.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private global::Controles.IxraLix.GarraNix gridOportunidades;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
        private System.Windows.Forms.FlowLayoutPanel pnlBotonesGridImagen;
        private global::Controles.IxraLix.DaltaVia_WinForms btnDuplicar;
        private global::Controles.IxraLix.DaltaVia_WinForms btnModificar;
        private global::Controles.IxraLix.DaltaVia_WinForms btnTraspasar;
        private System.Windows.Forms.ContextMenuStrip menuTraspasarBoton;
        private System.Windows.Forms.ToolStripMenuItem aUnClienteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aUnPotencialToolStripMenuItem;
        private global::Controles.IxraLix.DaltaVia_WinForms btnEliminar;
        private global::Controles.IxraLix.DaltaVia_WinForms btnFacturar;
        private System.Windows.Forms.ContextMenuStrip mnuFacturarBoton;
        private System.Windows.Forms.ToolStripMenuItem enBloqueToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem facturarSeleccionadaToolStripMenuItem;
        private Comun.Historial.pnlListaActuaciones pnlListaActuaciones;
        private global::Controles.IxraLix.DaltaVia_WinForms btnAltas;
        private System.Windows.Forms.Panel pnlFiltros;
        private Comun.pnlFiltro pnlFiltro;
        private global::Controles.IxraLix.DaltaVia_WinForms btnFiltrar;
        private System.Windows.Forms.ContextMenuStrip menuContextual;
        private System.Windows.Forms.ToolStripMenuItem mnuAlta;
        private System.Windows.Forms.ToolStripMenuItem mnuBaja;
        private System.Windows.Forms.ToolStripMenuItem mnuModificar;
        private System.Windows.Forms.ToolStripSeparator separadorModificar;
        private System.Windows.Forms.ToolStripMenuItem mnuDuplicar;
        private System.Windows.Forms.ToolStripMenuItem mnuTraspasar;
        private System.Windows.Forms.ToolStripMenuItem mnuTraspasarACliente;
        private System.Windows.Forms.ToolStripMenuItem mnuTraspasarAPontencial;
        private System.Windows.Forms.ToolStripSeparator separadorTraspasar;
        private System.Windows.Forms.ToolStripMenuItem mnuFacturar;
        private System.Windows.Forms.ToolStripSeparator separadorFacturar;
        private System.Windows.Forms.ToolStripMenuItem mnuBuscar;
        private System.Windows.Forms.ContextMenuStrip menuBotonTab;
        private System.Windows.Forms.ToolStripMenuItem mnuVistaListado;
        private System.Windows.Forms.ToolStripMenuItem mnuVistaListadoHistorial;
        private global::Controles.IxraLix.DaltaVia_WinForms btnMaximizar;
        private System.Windows.Forms.PictureBox btnVistaListado;
        private System.Windows.Forms.PictureBox btnVistaPestañaListado;
        private System.Windows.Forms.PictureBox btnSleccionMultiple;
        private System.Windows.Forms.Panel panel1;
        private global::Controles.IxraLix.DaltaVia_WinForms btnVistaGantt;
        private System.Windows.Forms.FlowLayoutPanel pnlBotones;
        private global::Controles.IxraLix.DaltaVia_WinForms btnFacturarParcial;
        private System.Windows.Forms.ToolStripMenuItem facturarPorPorcentajeToolStripMenuItem;
    }
}
