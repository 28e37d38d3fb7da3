namespace Comun {
    partial class frmSeleccionarComboValores {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvValores = new Controles.IxraLix.GarraNix();
            this.pnlBotonera = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAlta = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBaja = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnSeleccionar = new Controles.IxraLix.DaltaVia_WinForms();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSalir = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.pnlGeneral = new System.Windows.Forms.Panel();
            this.pnlFiltro = new System.Windows.Forms.Panel();
            this.pnlTxtFiltro = new System.Windows.Forms.Panel();
            this.txtFiltro = new System.Windows.Forms.TextBox();
            this.pnlFiltroConsulta = new System.Windows.Forms.Panel();
            this.lblFiltroConsulta = new System.Windows.Forms.Label();
            this.cmbFiltroTipo = new System.Windows.Forms.ComboBox();
            this.pnlImagen = new System.Windows.Forms.Panel();
            this.imgBuscar = new System.Windows.Forms.PictureBox();
            this.menuContextual = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuBuscador = new System.Windows.Forms.ToolStripMenuItem();
            this.tmrFiltrar = new System.Windows.Forms.Timer(this.components);
            this.pnlSuperior = new Controles.IxraLix.MNPanel();
            this.pnlConfiguracion = new Controles.IxraLix.MNPanel();
            this.pnlFlechas = new Controles.IxraLix.MNPanel();
            this.btnSubir = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnSubirTodo = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajarTodo = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnConfiguracion = new System.Windows.Forms.PictureBox();
            this.mnuConfiguracion = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuOrdenAlfabetico = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOrdenPersonalizado = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgvValores)).BeginInit();
            this.pnlBotonera.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlGeneral.SuspendLayout();
            this.pnlFiltro.SuspendLayout();
            this.pnlTxtFiltro.SuspendLayout();
            this.pnlFiltroConsulta.SuspendLayout();
            this.pnlImagen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgBuscar)).BeginInit();
            this.menuContextual.SuspendLayout();
            this.pnlSuperior.SuspendLayout();
            this.pnlConfiguracion.SuspendLayout();
            this.pnlFlechas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).BeginInit();
            this.mnuConfiguracion.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvValores
            // 
            this.dgvValores.AllowUserToAddRows = false;
            this.dgvValores.AllowUserToDeleteRows = false;
            this.dgvValores.AllowUserToOrderColumns = true;
            this.dgvValores.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvValores.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvValores.AutoAdjustColumnsWidthToGridWidth = false;
            this.dgvValores.BackgroundColor = System.Drawing.Color.White;
            this.dgvValores.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvValores.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvValores.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.dgvValores.Columnas = null;
            this.dgvValores.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Ninguna;
            this.dgvValores.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvValores.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvValores.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvValores.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvValores.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.dgvValores.Location = new System.Drawing.Point(0, 0);
            this.dgvValores.MultiSelect = false;
            this.dgvValores.Name = "dgvValores";
            this.dgvValores.NombreColumnaPrincipal = "valor";
            this.dgvValores.ReadOnly = true;
            this.dgvValores.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvValores.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvValores.RowTemplate.Height = 30;
            this.dgvValores.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvValores.Size = new System.Drawing.Size(491, 207);
            this.dgvValores.StandardTab = true;
            this.dgvValores.TabIndex = 0;
            this.dgvValores.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvValores_CellDoubleClick);
            this.dgvValores.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvValores_CellFormatting);
            this.dgvValores.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvValores_MouseClick);
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.BackColor = System.Drawing.SystemColors.Control;
            this.pnlBotonera.Controls.Add(this.flowLayoutPanel1);
            this.pnlBotonera.Controls.Add(this.panel1);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotonera.Location = new System.Drawing.Point(0, 281);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(509, 60);
            this.pnlBotonera.TabIndex = 190;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.flowLayoutPanel1.Controls.Add(this.btnAlta);
            this.flowLayoutPanel1.Controls.Add(this.btnBaja);
            this.flowLayoutPanel1.Controls.Add(this.btnModificar);
            this.flowLayoutPanel1.Controls.Add(this.btnSeleccionar);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(6, 8, 8, 8);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(403, 60);
            this.flowLayoutPanel1.TabIndex = 290;
            // 
            // btnAlta
            // 
            this.btnAlta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAlta.FlatAppearance.BorderSize = 0;
            this.btnAlta.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAlta.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAlta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlta.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAlta.ForeColor = System.Drawing.Color.White;
            this.btnAlta.Location = new System.Drawing.Point(9, 11);
            this.btnAlta.Name = "btnAlta";
            this.btnAlta.Size = new System.Drawing.Size(90, 40);
            this.btnAlta.TabIndex = 291;
            this.btnAlta.Text = "&Alta";
            this.btnAlta.UseVisualStyleBackColor = false;
            this.btnAlta.Click += new System.EventHandler(this.btnAlta_Click);
            // 
            // btnBaja
            // 
            this.btnBaja.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnBaja.FlatAppearance.BorderSize = 0;
            this.btnBaja.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnBaja.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnBaja.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBaja.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBaja.ForeColor = System.Drawing.Color.White;
            this.btnBaja.Location = new System.Drawing.Point(105, 11);
            this.btnBaja.Name = "btnBaja";
            this.btnBaja.Size = new System.Drawing.Size(90, 40);
            this.btnBaja.TabIndex = 292;
            this.btnBaja.Text = "&Baja";
            this.btnBaja.UseVisualStyleBackColor = false;
            this.btnBaja.Click += new System.EventHandler(this.btnBaja_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnModificar.FlatAppearance.BorderSize = 0;
            this.btnModificar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnModificar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnModificar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificar.ForeColor = System.Drawing.Color.White;
            this.btnModificar.Location = new System.Drawing.Point(201, 11);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(90, 40);
            this.btnModificar.TabIndex = 293;
            this.btnModificar.Text = "&Modificar";
            this.btnModificar.UseVisualStyleBackColor = false;
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnSeleccionar
            // 
            this.btnSeleccionar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnSeleccionar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSeleccionar.FlatAppearance.BorderSize = 0;
            this.btnSeleccionar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSeleccionar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnSeleccionar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSeleccionar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSeleccionar.ForeColor = System.Drawing.Color.White;
            this.btnSeleccionar.Location = new System.Drawing.Point(297, 11);
            this.btnSeleccionar.Name = "btnSeleccionar";
            this.btnSeleccionar.Size = new System.Drawing.Size(90, 40);
            this.btnSeleccionar.TabIndex = 294;
            this.btnSeleccionar.Text = "Se&leccionar";
            this.btnSeleccionar.UseVisualStyleBackColor = false;
            this.btnSeleccionar.Visible = false;
            this.btnSeleccionar.Click += new System.EventHandler(this.btnSeleccionar_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.btnSalir);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(403, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(106, 60);
            this.panel1.TabIndex = 295;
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
            this.btnSalir.Location = new System.Drawing.Point(8, 11);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(90, 40);
            this.btnSalir.TabIndex = 300;
            this.btnSalir.Text = "&Salir";
            this.btnSalir.UseVisualStyleBackColor = false;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.dgvValores);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(9, 40);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(491, 207);
            this.pnlGrid.TabIndex = 200;
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.BackColor = System.Drawing.Color.White;
            this.pnlGeneral.Controls.Add(this.pnlGrid);
            this.pnlGeneral.Controls.Add(this.pnlFiltro);
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(0, 34);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Padding = new System.Windows.Forms.Padding(9, 5, 9, 0);
            this.pnlGeneral.Size = new System.Drawing.Size(509, 247);
            this.pnlGeneral.TabIndex = 1;
            // 
            // pnlFiltro
            // 
            this.pnlFiltro.BackColor = System.Drawing.SystemColors.Control;
            this.pnlFiltro.Controls.Add(this.pnlTxtFiltro);
            this.pnlFiltro.Controls.Add(this.pnlFiltroConsulta);
            this.pnlFiltro.Controls.Add(this.pnlImagen);
            this.pnlFiltro.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFiltro.Location = new System.Drawing.Point(9, 5);
            this.pnlFiltro.Name = "pnlFiltro";
            this.pnlFiltro.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.pnlFiltro.Size = new System.Drawing.Size(491, 35);
            this.pnlFiltro.TabIndex = 201;
            this.pnlFiltro.Visible = false;
            // 
            // pnlTxtFiltro
            // 
            this.pnlTxtFiltro.BackColor = System.Drawing.Color.White;
            this.pnlTxtFiltro.Controls.Add(this.txtFiltro);
            this.pnlTxtFiltro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTxtFiltro.Location = new System.Drawing.Point(32, 0);
            this.pnlTxtFiltro.Name = "pnlTxtFiltro";
            this.pnlTxtFiltro.Size = new System.Drawing.Size(260, 32);
            this.pnlTxtFiltro.TabIndex = 8;
            // 
            // txtFiltro
            // 
            this.txtFiltro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFiltro.Location = new System.Drawing.Point(3, 6);
            this.txtFiltro.Name = "txtFiltro";
            this.txtFiltro.Size = new System.Drawing.Size(254, 20);
            this.txtFiltro.TabIndex = 2;
            this.txtFiltro.TextChanged += new System.EventHandler(this.txtFiltro_TextChanged);
            // 
            // pnlFiltroConsulta
            // 
            this.pnlFiltroConsulta.AutoSize = true;
            this.pnlFiltroConsulta.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlFiltroConsulta.BackColor = System.Drawing.Color.White;
            this.pnlFiltroConsulta.Controls.Add(this.lblFiltroConsulta);
            this.pnlFiltroConsulta.Controls.Add(this.cmbFiltroTipo);
            this.pnlFiltroConsulta.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlFiltroConsulta.Location = new System.Drawing.Point(292, 0);
            this.pnlFiltroConsulta.Name = "pnlFiltroConsulta";
            this.pnlFiltroConsulta.Size = new System.Drawing.Size(199, 32);
            this.pnlFiltroConsulta.TabIndex = 9;
            // 
            // lblFiltroConsulta
            // 
            this.lblFiltroConsulta.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFiltroConsulta.AutoSize = true;
            this.lblFiltroConsulta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFiltroConsulta.Location = new System.Drawing.Point(1, 10);
            this.lblFiltroConsulta.Name = "lblFiltroConsulta";
            this.lblFiltroConsulta.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblFiltroConsulta.Size = new System.Drawing.Size(28, 13);
            this.lblFiltroConsulta.TabIndex = 0;
            this.lblFiltroConsulta.Text = "Tipo";
            this.lblFiltroConsulta.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbFiltroTipo
            // 
            this.cmbFiltroTipo.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cmbFiltroTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFiltroTipo.FormattingEnabled = true;
            this.cmbFiltroTipo.Location = new System.Drawing.Point(35, 6);
            this.cmbFiltroTipo.Name = "cmbFiltroTipo";
            this.cmbFiltroTipo.Size = new System.Drawing.Size(161, 21);
            this.cmbFiltroTipo.TabIndex = 1;
            this.cmbFiltroTipo.SelectedIndexChanged += new System.EventHandler(this.cmbFiltroTipo_SelectedIndexChanged);
            // 
            // pnlImagen
            // 
            this.pnlImagen.BackColor = System.Drawing.Color.White;
            this.pnlImagen.Controls.Add(this.imgBuscar);
            this.pnlImagen.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlImagen.Location = new System.Drawing.Point(0, 0);
            this.pnlImagen.Name = "pnlImagen";
            this.pnlImagen.Size = new System.Drawing.Size(32, 32);
            this.pnlImagen.TabIndex = 6;
            // 
            // imgBuscar
            // 
            this.imgBuscar.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.imgBuscar.Cursor = System.Windows.Forms.Cursors.Default;
            this.imgBuscar.Image = global::Comun.Properties.Resources.buscar2;
            this.imgBuscar.Location = new System.Drawing.Point(5, 4);
            this.imgBuscar.Name = "imgBuscar";
            this.imgBuscar.Size = new System.Drawing.Size(24, 24);
            this.imgBuscar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgBuscar.TabIndex = 4;
            this.imgBuscar.TabStop = false;
            // 
            // menuContextual
            // 
            this.menuContextual.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuBuscador});
            this.menuContextual.Name = "menuContextual";
            this.menuContextual.Size = new System.Drawing.Size(110, 26);
            // 
            // mnuBuscador
            // 
            this.mnuBuscador.Name = "mnuBuscador";
            this.mnuBuscador.Size = new System.Drawing.Size(109, 22);
            this.mnuBuscador.Text = "Buscar";
            this.mnuBuscador.Click += new System.EventHandler(this.mnuBuscador_Click);
            // 
            // tmrFiltrar
            // 
            this.tmrFiltrar.Interval = 1000;
            this.tmrFiltrar.Tick += new System.EventHandler(this.tmrFiltrar_Tick);
            // 
            // pnlSuperior
            // 
            this.pnlSuperior.BackColor = System.Drawing.Color.White;
            this.pnlSuperior.Controls.Add(this.pnlConfiguracion);
            this.pnlSuperior.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSuperior.Location = new System.Drawing.Point(0, 0);
            this.pnlSuperior.Name = "pnlSuperior";
            this.pnlSuperior.OcultarBorde = true;
            this.pnlSuperior.Size = new System.Drawing.Size(509, 34);
            this.pnlSuperior.TabIndex = 191;
            this.pnlSuperior.Visible = false;
            // 
            // pnlConfiguracion
            // 
            this.pnlConfiguracion.Controls.Add(this.pnlFlechas);
            this.pnlConfiguracion.Controls.Add(this.btnConfiguracion);
            this.pnlConfiguracion.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlConfiguracion.Location = new System.Drawing.Point(347, 0);
            this.pnlConfiguracion.Name = "pnlConfiguracion";
            this.pnlConfiguracion.OcultarBorde = true;
            this.pnlConfiguracion.Size = new System.Drawing.Size(162, 34);
            this.pnlConfiguracion.TabIndex = 15;
            this.pnlConfiguracion.Visible = false;
            // 
            // pnlFlechas
            // 
            this.pnlFlechas.Controls.Add(this.btnSubir);
            this.pnlFlechas.Controls.Add(this.btnBajar);
            this.pnlFlechas.Controls.Add(this.btnSubirTodo);
            this.pnlFlechas.Controls.Add(this.btnBajarTodo);
            this.pnlFlechas.Location = new System.Drawing.Point(0, 0);
            this.pnlFlechas.Name = "pnlFlechas";
            this.pnlFlechas.OcultarBorde = true;
            this.pnlFlechas.Size = new System.Drawing.Size(130, 34);
            this.pnlFlechas.TabIndex = 13;
            // 
            // btnSubir
            // 
            this.btnSubir.BackColor = System.Drawing.Color.White;
            this.btnSubir.FlatAppearance.BorderSize = 0;
            this.btnSubir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSubir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnSubir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSubir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSubir.ForeColor = System.Drawing.Color.White;
            this.btnSubir.Image = global::Comun.Properties.Resources.mover_arriba_complementario;
            this.btnSubir.Location = new System.Drawing.Point(2, 2);
            this.btnSubir.Name = "btnSubir";
            this.btnSubir.Size = new System.Drawing.Size(30, 30);
            this.btnSubir.TabIndex = 16;
            this.btnSubir.UseVisualStyleBackColor = false;
            this.btnSubir.Click += new System.EventHandler(this.btnSubir_Click);
            // 
            // btnBajar
            // 
            this.btnBajar.BackColor = System.Drawing.Color.White;
            this.btnBajar.FlatAppearance.BorderSize = 0;
            this.btnBajar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnBajar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnBajar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajar.ForeColor = System.Drawing.Color.White;
            this.btnBajar.Image = global::Comun.Properties.Resources.mover_abajo_complementario;
            this.btnBajar.Location = new System.Drawing.Point(34, 2);
            this.btnBajar.Name = "btnBajar";
            this.btnBajar.Size = new System.Drawing.Size(30, 30);
            this.btnBajar.TabIndex = 17;
            this.btnBajar.UseVisualStyleBackColor = false;
            this.btnBajar.Click += new System.EventHandler(this.btnBajar_Click);
            // 
            // btnSubirTodo
            // 
            this.btnSubirTodo.BackColor = System.Drawing.Color.White;
            this.btnSubirTodo.FlatAppearance.BorderSize = 0;
            this.btnSubirTodo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSubirTodo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnSubirTodo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSubirTodo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSubirTodo.ForeColor = System.Drawing.Color.White;
            this.btnSubirTodo.Image = global::Comun.Properties.Resources.todo_arriba_complementario;
            this.btnSubirTodo.Location = new System.Drawing.Point(66, 2);
            this.btnSubirTodo.Name = "btnSubirTodo";
            this.btnSubirTodo.Size = new System.Drawing.Size(30, 30);
            this.btnSubirTodo.TabIndex = 18;
            this.btnSubirTodo.UseVisualStyleBackColor = false;
            this.btnSubirTodo.Click += new System.EventHandler(this.btnSubirTodo_Click);
            // 
            // btnBajarTodo
            // 
            this.btnBajarTodo.BackColor = System.Drawing.Color.White;
            this.btnBajarTodo.FlatAppearance.BorderSize = 0;
            this.btnBajarTodo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnBajarTodo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnBajarTodo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajarTodo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajarTodo.ForeColor = System.Drawing.Color.White;
            this.btnBajarTodo.Image = global::Comun.Properties.Resources.todo_abajo_complementario;
            this.btnBajarTodo.Location = new System.Drawing.Point(98, 2);
            this.btnBajarTodo.Name = "btnBajarTodo";
            this.btnBajarTodo.Size = new System.Drawing.Size(30, 30);
            this.btnBajarTodo.TabIndex = 19;
            this.btnBajarTodo.UseVisualStyleBackColor = false;
            this.btnBajarTodo.Click += new System.EventHandler(this.btnBajarTodo_Click);
            // 
            // btnConfiguracion
            // 
            this.btnConfiguracion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfiguracion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfiguracion.Image = global::Comun.Properties.Resources.configuración;
            this.btnConfiguracion.Location = new System.Drawing.Point(132, 2);
            this.btnConfiguracion.Margin = new System.Windows.Forms.Padding(2);
            this.btnConfiguracion.Name = "btnConfiguracion";
            this.btnConfiguracion.Size = new System.Drawing.Size(30, 30);
            this.btnConfiguracion.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnConfiguracion.TabIndex = 12;
            this.btnConfiguracion.TabStop = false;
            this.btnConfiguracion.Click += new System.EventHandler(this.btnConfiguracion_Click);
            // 
            // mnuConfiguracion
            // 
            this.mnuConfiguracion.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOrdenAlfabetico,
            this.mnuOrdenPersonalizado});
            this.mnuConfiguracion.Name = "mnuConfiguracion";
            this.mnuConfiguracion.Size = new System.Drawing.Size(184, 48);
            // 
            // mnuOrdenAlfabetico
            // 
            this.mnuOrdenAlfabetico.Name = "mnuOrdenAlfabetico";
            this.mnuOrdenAlfabetico.Size = new System.Drawing.Size(183, 22);
            this.mnuOrdenAlfabetico.Text = "Orden &Alfabético";
            this.mnuOrdenAlfabetico.Click += new System.EventHandler(this.mnuOrdenAlfabetico_Click);
            // 
            // mnuOrdenPersonalizado
            // 
            this.mnuOrdenPersonalizado.Name = "mnuOrdenPersonalizado";
            this.mnuOrdenPersonalizado.Size = new System.Drawing.Size(183, 22);
            this.mnuOrdenPersonalizado.Text = "Orden &Personalizado";
            this.mnuOrdenPersonalizado.Click += new System.EventHandler(this.mnuOrdenPersonalizado_Click);
            // 
            // frmSeleccionarComboValores
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnSalir;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(509, 341);
            this.Controls.Add(this.pnlGeneral);
            this.Controls.Add(this.pnlSuperior);
            this.Controls.Add(this.pnlBotonera);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(525, 380);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(425, 380);
            this.Name = "frmSeleccionarComboValores";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Valores";
            this.Load += new System.EventHandler(this.frmSeleccionarComboValores_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvValores)).EndInit();
            this.pnlBotonera.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            this.pnlGeneral.ResumeLayout(false);
            this.pnlFiltro.ResumeLayout(false);
            this.pnlFiltro.PerformLayout();
            this.pnlTxtFiltro.ResumeLayout(false);
            this.pnlTxtFiltro.PerformLayout();
            this.pnlFiltroConsulta.ResumeLayout(false);
            this.pnlFiltroConsulta.PerformLayout();
            this.pnlImagen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgBuscar)).EndInit();
            this.menuContextual.ResumeLayout(false);
            this.pnlSuperior.ResumeLayout(false);
            this.pnlConfiguracion.ResumeLayout(false);
            this.pnlFlechas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).EndInit();
            this.mnuConfiguracion.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Controles.IxraLix.GarraNix dgvValores;
        private System.Windows.Forms.Panel pnlBotonera;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private Controles.IxraLix.DaltaVia_WinForms btnAlta;
        private System.Windows.Forms.Panel panel1;
        private Controles.IxraLix.DaltaVia_WinForms btnBaja;
        private Controles.IxraLix.DaltaVia_WinForms btnModificar;
        private Controles.IxraLix.DaltaVia_WinForms btnSeleccionar;
        private Controles.IxraLix.DaltaVia_WinForms btnSalir;
        private System.Windows.Forms.Panel pnlGrid;
        private System.Windows.Forms.Panel pnlGeneral;
        private System.Windows.Forms.Panel pnlFiltro;
        private System.Windows.Forms.Panel pnlTxtFiltro;
        private System.Windows.Forms.TextBox txtFiltro;
        private System.Windows.Forms.Panel pnlImagen;
        private System.Windows.Forms.PictureBox imgBuscar;
        private System.Windows.Forms.Timer tmrFiltrar;
        private System.Windows.Forms.Panel pnlFiltroConsulta;
        private System.Windows.Forms.Label lblFiltroConsulta;
        private System.Windows.Forms.ComboBox cmbFiltroTipo;
        private System.Windows.Forms.ContextMenuStrip menuContextual;
        private System.Windows.Forms.ToolStripMenuItem mnuBuscador;
        private Controles.IxraLix.MNPanel pnlSuperior;
        private System.Windows.Forms.PictureBox btnConfiguracion;
        private System.Windows.Forms.ContextMenuStrip mnuConfiguracion;
        private System.Windows.Forms.ToolStripMenuItem mnuOrdenAlfabetico;
        private System.Windows.Forms.ToolStripMenuItem mnuOrdenPersonalizado;
        private Controles.IxraLix.MNPanel pnlConfiguracion;
        private Controles.IxraLix.MNPanel pnlFlechas;
        private Controles.IxraLix.DaltaVia_WinForms btnSubir;
        private Controles.IxraLix.DaltaVia_WinForms btnBajar;
        private Controles.IxraLix.DaltaVia_WinForms btnSubirTodo;
        private Controles.IxraLix.DaltaVia_WinForms btnBajarTodo;
    }
}
