namespace Comun.Expedientes.Paneles
{
    partial class pnlControlEvaluaciones
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridClientes = new Controles.IxraLix.GarraNix();
            this.txtBuscar = new System.Windows.Forms.TextBox();
            this.cmbTipoFiltro = new System.Windows.Forms.ComboBox();
            this.lblFecha = new System.Windows.Forms.Label();
            this.dtFechaInicio = new Controles.MNDateEdit();
            this.tmrFiltrar = new System.Windows.Forms.Timer(this.components);
            this.dtFechaFin = new Controles.MNDateEdit();
            this.lblEstados = new System.Windows.Forms.Label();
            this.pnlFiltros = new System.Windows.Forms.Panel();
            this.pnlFiltroIzquierda = new System.Windows.Forms.Panel();
            this.lblValoresEstados = new System.Windows.Forms.Label();
            this.pnlFiltro = new System.Windows.Forms.Panel();
            this.imgBuscar = new System.Windows.Forms.PictureBox();
            this.pnlFiltroDerecha = new System.Windows.Forms.Panel();
            this.pnlFechas = new System.Windows.Forms.Panel();
            this.chkFiltrarFechas = new Controles.MNCampo();
            this.pnlBotonesConfig = new System.Windows.Forms.Panel();
            this.btnRefrescar = new System.Windows.Forms.PictureBox();
            this.btnVistaCompleta = new System.Windows.Forms.PictureBox();
            this.btnVistaRapida = new System.Windows.Forms.PictureBox();
            this.btnConfiguracion = new System.Windows.Forms.PictureBox();
            this.contenealsaTras = new System.Windows.Forms.SplitContainer();
            this.mnuOpciones = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuGlobales = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjetivos = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPruebasEvaluables = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNotasMedias = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEtiquetas = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mnuExportar = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuExportarAExcel = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.gridClientes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaInicio.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaInicio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaFin.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaFin.Properties)).BeginInit();
            this.pnlFiltros.SuspendLayout();
            this.pnlFiltroIzquierda.SuspendLayout();
            this.pnlFiltro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgBuscar)).BeginInit();
            this.pnlFiltroDerecha.SuspendLayout();
            this.pnlFechas.SuspendLayout();
            this.pnlBotonesConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRefrescar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaCompleta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaRapida)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).BeginInit();
            this.contenealsaTras.Panel1.SuspendLayout();
            this.contenealsaTras.Panel2.SuspendLayout();
            this.contenealsaTras.SuspendLayout();
            this.mnuOpciones.SuspendLayout();
            this.mnuExportar.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridClientes
            // 
            this.gridClientes.AllowUserToAddRows = false;
            this.gridClientes.AllowUserToDeleteRows = false;
            this.gridClientes.AllowUserToOrderColumns = true;
            this.gridClientes.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridClientes.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridClientes.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridClientes.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.gridClientes.BackgroundColor = System.Drawing.Color.White;
            this.gridClientes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridClientes.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridClientes.ClaveRegistro = "devenv\\Form\\grid";
            this.gridClientes.Columnas = null;
            this.gridClientes.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Ninguna;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridClientes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridClientes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridClientes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridClientes.Location = new System.Drawing.Point(5, 0);
            this.gridClientes.MultiSelect = false;
            this.gridClientes.Name = "gridClientes";
            this.gridClientes.NombreColumnaPrincipal = "";
            this.gridClientes.ReadOnly = true;
            this.gridClientes.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridClientes.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridClientes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridClientes.Size = new System.Drawing.Size(758, 206);
            this.gridClientes.StandardTab = true;
            this.gridClientes.TabIndex = 5;
            this.gridClientes.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.gridClientes_CellBeginEdit);
            this.gridClientes.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridClientes_CellClick);
            this.gridClientes.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridClientes_CellDoubleClick);
            this.gridClientes.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridClientes_CellEndEdit);
            this.gridClientes.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridClientes_CellFormatting);
            this.gridClientes.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.gridClientes_CellPainting);
            this.gridClientes.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.gridClientes_ColumnDisplayIndexChanged);
            this.gridClientes.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.gridClientes_ColumnWidthChanged);
            this.gridClientes.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.gridClientes_EditingControlShowing);
            this.gridClientes.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.gridClientes_RowPostPaint);
            // 
            // txtBuscar
            // 
            this.txtBuscar.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtBuscar.Location = new System.Drawing.Point(28, 8);
            this.txtBuscar.Name = "txtBuscar";
            this.txtBuscar.Size = new System.Drawing.Size(225, 20);
            this.txtBuscar.TabIndex = 0;
            this.txtBuscar.TextChanged += new System.EventHandler(this.txtBuscar_TextChanged);
            // 
            // cmbTipoFiltro
            // 
            this.cmbTipoFiltro.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cmbTipoFiltro.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoFiltro.FormattingEnabled = true;
            this.cmbTipoFiltro.Location = new System.Drawing.Point(259, 7);
            this.cmbTipoFiltro.Name = "cmbTipoFiltro";
            this.cmbTipoFiltro.Size = new System.Drawing.Size(123, 21);
            this.cmbTipoFiltro.TabIndex = 1;
            this.cmbTipoFiltro.SelectedIndexChanged += new System.EventHandler(this.cmbTipoFiltro_SelectedIndexChanged);
            // 
            // lblFecha
            // 
            this.lblFecha.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFecha.AutoSize = true;
            this.lblFecha.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFecha.Location = new System.Drawing.Point(22, 4);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new System.Drawing.Size(37, 13);
            this.lblFecha.TabIndex = 7;
            this.lblFecha.Text = "Entre";
            // 
            // dtFechaInicio
            // 
            this.dtFechaInicio.AllowNull = false;
            this.dtFechaInicio.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dtFechaInicio.BorderColor = System.Drawing.Color.Black;
            this.dtFechaInicio.EditValue = null;
            this.dtFechaInicio.Location = new System.Drawing.Point(65, 1);
            this.dtFechaInicio.Name = "dtFechaInicio";
            this.dtFechaInicio.NullableDateTime = null;
            this.dtFechaInicio.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtFechaInicio.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtFechaInicio.Properties.EditValueChangedDelay = 2000;
            this.dtFechaInicio.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtFechaInicio.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtFechaInicio.Properties.NullText = "  /  /    ";
            this.dtFechaInicio.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtFechaInicio.Size = new System.Drawing.Size(100, 20);
            this.dtFechaInicio.TabIndex = 2;
            this.dtFechaInicio.EditValueChanged += new System.EventHandler(this.dtFechaInicio_EditValueChanged);
            // 
            // tmrFiltrar
            // 
            this.tmrFiltrar.Interval = 1000;
            this.tmrFiltrar.Tick += new System.EventHandler(this.tmrFiltrar_Tick);
            // 
            // dtFechaFin
            // 
            this.dtFechaFin.AllowNull = false;
            this.dtFechaFin.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dtFechaFin.BorderColor = System.Drawing.Color.Black;
            this.dtFechaFin.EditValue = null;
            this.dtFechaFin.Location = new System.Drawing.Point(171, 1);
            this.dtFechaFin.Name = "dtFechaFin";
            this.dtFechaFin.NullableDateTime = null;
            this.dtFechaFin.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtFechaFin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtFechaFin.Properties.EditValueChangedDelay = 2000;
            this.dtFechaFin.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtFechaFin.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtFechaFin.Properties.NullText = "  /  /    ";
            this.dtFechaFin.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtFechaFin.Size = new System.Drawing.Size(100, 20);
            this.dtFechaFin.TabIndex = 8;
            this.dtFechaFin.EditValueChanged += new System.EventHandler(this.dtFechaFin_EditValueChanged);
            // 
            // lblEstados
            // 
            this.lblEstados.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblEstados.AutoSize = true;
            this.lblEstados.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEstados.Location = new System.Drawing.Point(9, 9);
            this.lblEstados.Name = "lblEstados";
            this.lblEstados.Size = new System.Drawing.Size(260, 13);
            this.lblEstados.TabIndex = 11;
            this.lblEstados.Text = "Se están mostrando los alumnos con estado:";
            // 
            // pnlFiltros
            // 
            this.pnlFiltros.BackColor = System.Drawing.Color.White;
            this.pnlFiltros.Controls.Add(this.pnlFiltroDerecha);
            this.pnlFiltros.Controls.Add(this.pnlFiltroIzquierda);
            this.pnlFiltros.Controls.Add(this.pnlBotonesConfig);
            this.pnlFiltros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFiltros.Location = new System.Drawing.Point(5, 5);
            this.pnlFiltros.Name = "pnlFiltros";
            this.pnlFiltros.Size = new System.Drawing.Size(758, 80);
            this.pnlFiltros.TabIndex = 12;
            // 
            // pnlFiltroIzquierda
            // 
            this.pnlFiltroIzquierda.AutoSize = true;
            this.pnlFiltroIzquierda.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlFiltroIzquierda.Controls.Add(this.lblEstados);
            this.pnlFiltroIzquierda.Controls.Add(this.lblValoresEstados);
            this.pnlFiltroIzquierda.Controls.Add(this.pnlFiltro);
            this.pnlFiltroIzquierda.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlFiltroIzquierda.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltroIzquierda.Name = "pnlFiltroIzquierda";
            this.pnlFiltroIzquierda.Size = new System.Drawing.Size(395, 80);
            this.pnlFiltroIzquierda.TabIndex = 22;
            // 
            // lblValoresEstados
            // 
            this.lblValoresEstados.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblValoresEstados.AutoSize = true;
            this.lblValoresEstados.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblValoresEstados.Location = new System.Drawing.Point(266, 9);
            this.lblValoresEstados.Name = "lblValoresEstados";
            this.lblValoresEstados.Size = new System.Drawing.Size(88, 13);
            this.lblValoresEstados.TabIndex = 13;
            this.lblValoresEstados.Text = "ValoresEstado";
            // 
            // pnlFiltro
            // 
            this.pnlFiltro.Controls.Add(this.imgBuscar);
            this.pnlFiltro.Controls.Add(this.cmbTipoFiltro);
            this.pnlFiltro.Controls.Add(this.txtBuscar);
            this.pnlFiltro.Location = new System.Drawing.Point(6, 36);
            this.pnlFiltro.Name = "pnlFiltro";
            this.pnlFiltro.Size = new System.Drawing.Size(386, 37);
            this.pnlFiltro.TabIndex = 19;
            // 
            // imgBuscar
            // 
            this.imgBuscar.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.imgBuscar.Cursor = System.Windows.Forms.Cursors.Default;
            this.imgBuscar.Image = global::Comun.Properties.Resources.buscar2;
            this.imgBuscar.Location = new System.Drawing.Point(3, 5);
            this.imgBuscar.Name = "imgBuscar";
            this.imgBuscar.Size = new System.Drawing.Size(24, 24);
            this.imgBuscar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgBuscar.TabIndex = 17;
            this.imgBuscar.TabStop = false;
            // 
            // pnlFiltroDerecha
            // 
            this.pnlFiltroDerecha.AutoSize = true;
            this.pnlFiltroDerecha.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlFiltroDerecha.Controls.Add(this.pnlFechas);
            this.pnlFiltroDerecha.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlFiltroDerecha.Location = new System.Drawing.Point(395, 0);
            this.pnlFiltroDerecha.MaximumSize = new System.Drawing.Size(275, 0);
            this.pnlFiltroDerecha.Name = "pnlFiltroDerecha";
            this.pnlFiltroDerecha.Size = new System.Drawing.Size(275, 80);
            this.pnlFiltroDerecha.TabIndex = 21;
            this.pnlFiltroDerecha.Visible = false;
            // 
            // pnlFechas
            // 
            this.pnlFechas.BackColor = System.Drawing.Color.Transparent;
            this.pnlFechas.Controls.Add(this.chkFiltrarFechas);
            this.pnlFechas.Controls.Add(this.dtFechaInicio);
            this.pnlFechas.Controls.Add(this.lblFecha);
            this.pnlFechas.Controls.Add(this.dtFechaFin);
            this.pnlFechas.Location = new System.Drawing.Point(1, 5);
            this.pnlFechas.Name = "pnlFechas";
            this.pnlFechas.Size = new System.Drawing.Size(274, 31);
            this.pnlFechas.TabIndex = 14;
            this.pnlFechas.Visible = false;
            // 
            // chkFiltrarFechas
            // 
            this.chkFiltrarFechas.AutoHideBorder = false;
            this.chkFiltrarFechas.BackColor = System.Drawing.SystemColors.Window;
            this.chkFiltrarFechas.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.chkFiltrarFechas.ColumnasQueOcupa = 0;
            this.chkFiltrarFechas.EstiloCombo = System.Windows.Forms.ComboBoxStyle.Simple;
            this.chkFiltrarFechas.Etiqueta = "";
            this.chkFiltrarFechas.FilasQueOcupa = 0;
            this.chkFiltrarFechas.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chkFiltrarFechas.Location = new System.Drawing.Point(1, -18);
            this.chkFiltrarFechas.MaxLength = 0;
            this.chkFiltrarFechas.MinimumSize = new System.Drawing.Size(0, 45);
            this.chkFiltrarFechas.Name = "chkFiltrarFechas";
            this.chkFiltrarFechas.Size = new System.Drawing.Size(22, 45);
            this.chkFiltrarFechas.SoloLectura = false;
            this.chkFiltrarFechas.TabIndex = 20;
            this.chkFiltrarFechas.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Check;
            this.chkFiltrarFechas.Valor = false;
            // 
            // pnlBotonesConfig
            // 
            this.pnlBotonesConfig.BackColor = System.Drawing.Color.White;
            this.pnlBotonesConfig.Controls.Add(this.btnRefrescar);
            this.pnlBotonesConfig.Controls.Add(this.btnVistaCompleta);
            this.pnlBotonesConfig.Controls.Add(this.btnVistaRapida);
            this.pnlBotonesConfig.Controls.Add(this.btnConfiguracion);
            this.pnlBotonesConfig.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotonesConfig.Location = new System.Drawing.Point(642, 0);
            this.pnlBotonesConfig.MaximumSize = new System.Drawing.Size(116, 0);
            this.pnlBotonesConfig.MinimumSize = new System.Drawing.Size(116, 80);
            this.pnlBotonesConfig.Name = "pnlBotonesConfig";
            this.pnlBotonesConfig.Size = new System.Drawing.Size(116, 80);
            this.pnlBotonesConfig.TabIndex = 20;
            // 
            // btnRefrescar
            // 
            this.btnRefrescar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefrescar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRefrescar.InitialImage = global::Comun.Properties.Resources.refrescar;
            this.btnRefrescar.Location = new System.Drawing.Point(63, 3);
            this.btnRefrescar.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnRefrescar.Name = "btnRefrescar";
            this.btnRefrescar.Size = new System.Drawing.Size(25, 24);
            this.btnRefrescar.TabIndex = 17;
            this.btnRefrescar.TabStop = false;
            this.btnRefrescar.Click += new System.EventHandler(this.btnRefrescar_Click);
            // 
            // btnVistaCompleta
            // 
            this.btnVistaCompleta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVistaCompleta.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVistaCompleta.Location = new System.Drawing.Point(7, 3);
            this.btnVistaCompleta.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnVistaCompleta.Name = "btnVistaCompleta";
            this.btnVistaCompleta.Size = new System.Drawing.Size(25, 24);
            this.btnVistaCompleta.TabIndex = 15;
            this.btnVistaCompleta.TabStop = false;
            this.btnVistaCompleta.Click += new System.EventHandler(this.btnVistaCompleta_Click);
            // 
            // btnVistaRapida
            // 
            this.btnVistaRapida.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVistaRapida.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVistaRapida.Location = new System.Drawing.Point(35, 3);
            this.btnVistaRapida.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnVistaRapida.Name = "btnVistaRapida";
            this.btnVistaRapida.Size = new System.Drawing.Size(25, 24);
            this.btnVistaRapida.TabIndex = 16;
            this.btnVistaRapida.TabStop = false;
            this.btnVistaRapida.Click += new System.EventHandler(this.btnVistaRapida_Click);
            // 
            // btnConfiguracion
            // 
            this.btnConfiguracion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfiguracion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfiguracion.Image = global::Comun.Properties.Resources.configuración;
            this.btnConfiguracion.Location = new System.Drawing.Point(89, 2);
            this.btnConfiguracion.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnConfiguracion.Name = "btnConfiguracion";
            this.btnConfiguracion.Size = new System.Drawing.Size(25, 24);
            this.btnConfiguracion.TabIndex = 12;
            this.btnConfiguracion.TabStop = false;
            this.btnConfiguracion.Click += new System.EventHandler(this.btnConfiguracion_Click);
            // 
            // contenealsaTras
            // 
            this.contenealsaTras.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contenealsaTras.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.contenealsaTras.Location = new System.Drawing.Point(0, 0);
            this.contenealsaTras.MinimumSize = new System.Drawing.Size(300, 300);
            this.contenealsaTras.Name = "contenealsaTras";
            this.contenealsaTras.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // contenealsaTras.Panel1
            // 
            this.contenealsaTras.Panel1.Controls.Add(this.pnlFiltros);
            this.contenealsaTras.Panel1.Padding = new System.Windows.Forms.Padding(5);
            // 
            // contenealsaTras.Panel2
            // 
            this.contenealsaTras.Panel2.Controls.Add(this.gridClientes);
            this.contenealsaTras.Panel2.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.contenealsaTras.Size = new System.Drawing.Size(768, 300);
            this.contenealsaTras.SplitterDistance = 90;
            this.contenealsaTras.TabIndex = 13;
            // 
            // mnuOpciones
            // 
            this.mnuOpciones.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGlobales,
            this.mnuObjetivos,
            this.mnuPruebasEvaluables,
            this.mnuNotasMedias,
            this.mnuEtiquetas});
            this.mnuOpciones.Name = "mnuOpciones";
            this.mnuOpciones.Size = new System.Drawing.Size(234, 114);
            // 
            // mnuGlobales
            // 
            this.mnuGlobales.Name = "mnuGlobales";
            this.mnuGlobales.Size = new System.Drawing.Size(233, 22);
            this.mnuGlobales.Text = "Confi&guración";
            this.mnuGlobales.Click += new System.EventHandler(this.mnuGlobales_Click);
            // 
            // mnuObjetivos
            // 
            this.mnuObjetivos.Name = "mnuObjetivos";
            this.mnuObjetivos.Size = new System.Drawing.Size(233, 22);
            this.mnuObjetivos.Text = "Gestión de objetivos";
            this.mnuObjetivos.Click += new System.EventHandler(this.mnuObjetivos_Click);
            // 
            // mnuPruebasEvaluables
            // 
            this.mnuPruebasEvaluables.Name = "mnuPruebasEvaluables";
            this.mnuPruebasEvaluables.Size = new System.Drawing.Size(233, 22);
            this.mnuPruebasEvaluables.Text = "Gestión de pruebas evaluables";
            this.mnuPruebasEvaluables.Click += new System.EventHandler(this.mnuPruebasEvaluables_Click);
            // 
            // mnuNotasMedias
            // 
            this.mnuNotasMedias.Name = "mnuNotasMedias";
            this.mnuNotasMedias.Size = new System.Drawing.Size(233, 22);
            this.mnuNotasMedias.Text = "Gestión de notas medias";
            this.mnuNotasMedias.Click += new System.EventHandler(this.mnuNotasMedias_Click);
            // 
            // mnuEtiquetas
            // 
            this.mnuEtiquetas.Name = "mnuEtiquetas";
            this.mnuEtiquetas.Size = new System.Drawing.Size(233, 22);
            this.mnuEtiquetas.Text = "Etiquetas";
            this.mnuEtiquetas.Click += new System.EventHandler(this.mnuEtiquetas_Click);
            // 
            // mnuExportar
            // 
            this.mnuExportar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExportarAExcel});
            this.mnuExportar.Name = "mnuExportar";
            this.mnuExportar.Size = new System.Drawing.Size(156, 26);
            // 
            // mnuExportarAExcel
            // 
            this.mnuExportarAExcel.Name = "mnuExportarAExcel";
            this.mnuExportarAExcel.Size = new System.Drawing.Size(155, 22);
            this.mnuExportarAExcel.Text = "Exportar a Excel";
            this.mnuExportarAExcel.Click += new System.EventHandler(this.mnuExportarAExcel_Click);
            // 
            // pnlControlEvaluaciones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.contenealsaTras);
            this.MinimumSize = new System.Drawing.Size(300, 300);
            this.Name = "pnlControlEvaluaciones";
            this.Size = new System.Drawing.Size(768, 300);
            ((System.ComponentModel.ISupportInitialize)(this.gridClientes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaInicio.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaInicio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaFin.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaFin.Properties)).EndInit();
            this.pnlFiltros.ResumeLayout(false);
            this.pnlFiltros.PerformLayout();
            this.pnlFiltroIzquierda.ResumeLayout(false);
            this.pnlFiltroIzquierda.PerformLayout();
            this.pnlFiltro.ResumeLayout(false);
            this.pnlFiltro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgBuscar)).EndInit();
            this.pnlFiltroDerecha.ResumeLayout(false);
            this.pnlFechas.ResumeLayout(false);
            this.pnlFechas.PerformLayout();
            this.pnlBotonesConfig.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnRefrescar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaCompleta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaRapida)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).EndInit();
            this.contenealsaTras.Panel1.ResumeLayout(false);
            this.contenealsaTras.Panel2.ResumeLayout(false);
            this.contenealsaTras.ResumeLayout(false);
            this.mnuOpciones.ResumeLayout(false);
            this.mnuExportar.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Controles.IxraLix.GarraNix gridClientes;
        private System.Windows.Forms.TextBox txtBuscar;
        private System.Windows.Forms.ComboBox cmbTipoFiltro;
        private System.Windows.Forms.Label lblFecha;
        private Controles.MNDateEdit dtFechaInicio;
        private System.Windows.Forms.Timer tmrFiltrar;
        private Controles.MNDateEdit dtFechaFin;
        private System.Windows.Forms.Label lblEstados;
        private System.Windows.Forms.Panel pnlFiltros;
        private System.Windows.Forms.PictureBox btnConfiguracion;
        private System.Windows.Forms.SplitContainer contenealsaTras;
        private System.Windows.Forms.Label lblValoresEstados;
        private System.Windows.Forms.ContextMenuStrip mnuOpciones;
        private System.Windows.Forms.ToolStripMenuItem mnuGlobales;
        private System.Windows.Forms.ToolStripMenuItem mnuPruebasEvaluables;
        private System.Windows.Forms.ToolStripMenuItem mnuObjetivos;
        private System.Windows.Forms.ToolStripMenuItem mnuNotasMedias;
        private System.Windows.Forms.ToolStripMenuItem mnuEtiquetas;
        private System.Windows.Forms.Panel pnlFechas;
        public Controles.MNCampo chkFiltrarFechas;
        private System.Windows.Forms.PictureBox btnVistaCompleta;
        private System.Windows.Forms.PictureBox btnVistaRapida;
        private System.Windows.Forms.PictureBox imgBuscar;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Panel pnlFiltro;
        private System.Windows.Forms.Panel pnlBotonesConfig;
        private System.Windows.Forms.Panel pnlFiltroIzquierda;
        private System.Windows.Forms.Panel pnlFiltroDerecha;
        private System.Windows.Forms.ContextMenuStrip mnuExportar;
        private System.Windows.Forms.ToolStripMenuItem mnuExportarAExcel;
        private System.Windows.Forms.PictureBox btnRefrescar;
    }
}
