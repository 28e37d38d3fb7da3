namespace Comun.Asistencia
{
    partial class frmControlAsistenciaExpediente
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridClientes = new Controles.IxraLix.GarraNix();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.tmrFiltrar = new System.Windows.Forms.Timer(this.components);
            this.cmbVista = new System.Windows.Forms.ComboBox();
            this.lblVista = new System.Windows.Forms.Label();
            this.lblEstados = new System.Windows.Forms.Label();
            this.pnlVista = new System.Windows.Forms.Panel();
            this.lblValoresEstados = new System.Windows.Forms.Label();
            this.btnConfiguracion = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlFIni = new System.Windows.Forms.Panel();
            this.lblFecha = new System.Windows.Forms.Label();
            this.dtFechaInicio = new Controles.MNDateEdit();
            this.pnlFFin = new System.Windows.Forms.Panel();
            this.dtFechaFin = new Controles.MNDateEdit();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlBotonera = new System.Windows.Forms.Panel();
            this.btnImprimir = new Controles.IxraLix.MNSplitButton();
            this.menuImprimir = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuImprimirAsistencia = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImprimirAsistenciaVacia = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImprimirPlantillaWord = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpciones = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuGlobales = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPersonalizarEtiquetas = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlGeneral = new System.Windows.Forms.Panel();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlFiltro = new Comun.pnlFiltro();
            this.pnlConfig = new System.Windows.Forms.Panel();
            this.mnuOpcionesAsistencia = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAsistencia = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAusencia = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAusenciaJustificada = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAusenciaNoJustificada = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuComentario = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.gridClientes)).BeginInit();
            this.pnlVista.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).BeginInit();
            this.panel2.SuspendLayout();
            this.pnlFIni.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaInicio.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaInicio.Properties)).BeginInit();
            this.pnlFFin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaFin.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaFin.Properties)).BeginInit();
            this.panel3.SuspendLayout();
            this.pnlBotonera.SuspendLayout();
            this.menuImprimir.SuspendLayout();
            this.mnuOpciones.SuspendLayout();
            this.pnlGeneral.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlConfig.SuspendLayout();
            this.mnuOpcionesAsistencia.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridClientes
            // 
            this.gridClientes.AllowUserToAddRows = false;
            this.gridClientes.AllowUserToDeleteRows = false;
            this.gridClientes.AllowUserToOrderColumns = true;
            this.gridClientes.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridClientes.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridClientes.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridClientes.BackgroundColor = System.Drawing.Color.White;
            this.gridClientes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridClientes.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridClientes.ClaveRegistro = "devenv\\Form\\grid";
            this.gridClientes.Columnas = null;
            this.gridClientes.ColumnasPersonalizables = default(Controles.IxraLix.GarraNix.ePersonalizacionColumnas);
            this.gridClientes.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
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
            this.gridClientes.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.gridClientes.Location = new System.Drawing.Point(0, 8);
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
            this.gridClientes.RowTemplate.Height = 30;
            this.gridClientes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridClientes.Size = new System.Drawing.Size(771, 359);
            this.gridClientes.StandardTab = true;
            this.gridClientes.TabIndex = 5;
            this.gridClientes.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridClientes_CellDoubleClick);
            this.gridClientes.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridClientes_CellFormatting);
            this.gridClientes.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridClientes_CellMouseDown);
            this.gridClientes.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.gridClientes_RowPostPaint);
            this.gridClientes.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridClientes_MouseClick);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(306, 9);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 3;
            this.btnAceptar.Text = "&Guardar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(402, 9);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 4;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // tmrFiltrar
            // 
            this.tmrFiltrar.Interval = 1000;
            this.tmrFiltrar.Tick += new System.EventHandler(this.tmrFiltrar_Tick);
            // 
            // cmbVista
            // 
            this.cmbVista.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cmbVista.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVista.FormattingEnabled = true;
            this.cmbVista.Location = new System.Drawing.Point(40, 7);
            this.cmbVista.Name = "cmbVista";
            this.cmbVista.Size = new System.Drawing.Size(116, 21);
            this.cmbVista.TabIndex = 9;
            this.cmbVista.SelectedIndexChanged += new System.EventHandler(this.cmbVista_SelectedIndexChanged);
            // 
            // lblVista
            // 
            this.lblVista.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblVista.AutoSize = true;
            this.lblVista.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVista.Location = new System.Drawing.Point(3, 10);
            this.lblVista.Name = "lblVista";
            this.lblVista.Size = new System.Drawing.Size(35, 13);
            this.lblVista.TabIndex = 10;
            this.lblVista.Text = "Vista";
            // 
            // lblEstados
            // 
            this.lblEstados.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblEstados.AutoSize = true;
            this.lblEstados.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEstados.Location = new System.Drawing.Point(3, 3);
            this.lblEstados.Name = "lblEstados";
            this.lblEstados.Size = new System.Drawing.Size(260, 13);
            this.lblEstados.TabIndex = 11;
            this.lblEstados.Text = "Se están mostrando los alumnos con estado:";
            // 
            // pnlVista
            // 
            this.pnlVista.Controls.Add(this.lblVista);
            this.pnlVista.Controls.Add(this.cmbVista);
            this.pnlVista.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlVista.Location = new System.Drawing.Point(0, 0);
            this.pnlVista.Name = "pnlVista";
            this.pnlVista.Size = new System.Drawing.Size(159, 37);
            this.pnlVista.TabIndex = 15;
            // 
            // lblValoresEstados
            // 
            this.lblValoresEstados.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblValoresEstados.AutoSize = true;
            this.lblValoresEstados.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblValoresEstados.Location = new System.Drawing.Point(269, 3);
            this.lblValoresEstados.Name = "lblValoresEstados";
            this.lblValoresEstados.Size = new System.Drawing.Size(88, 13);
            this.lblValoresEstados.TabIndex = 13;
            this.lblValoresEstados.Text = "ValoresEstado";
            // 
            // btnConfiguracion
            // 
            this.btnConfiguracion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfiguracion.Image = global::Comun.Properties.Resources.configuración;
            this.btnConfiguracion.Location = new System.Drawing.Point(6, 7);
            this.btnConfiguracion.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.btnConfiguracion.Name = "btnConfiguracion";
            this.btnConfiguracion.Size = new System.Drawing.Size(25, 24);
            this.btnConfiguracion.TabIndex = 12;
            this.btnConfiguracion.TabStop = false;
            this.btnConfiguracion.Click += new System.EventHandler(this.btnConfiguracion_Click);
            // 
            // panel2
            // 
            this.panel2.AutoSize = true;
            this.panel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel2.Controls.Add(this.pnlVista);
            this.panel2.Controls.Add(this.pnlFIni);
            this.panel2.Controls.Add(this.pnlFFin);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(331, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(398, 37);
            this.panel2.TabIndex = 13;
            // 
            // pnlFIni
            // 
            this.pnlFIni.Controls.Add(this.lblFecha);
            this.pnlFIni.Controls.Add(this.dtFechaInicio);
            this.pnlFIni.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlFIni.Location = new System.Drawing.Point(159, 0);
            this.pnlFIni.Name = "pnlFIni";
            this.pnlFIni.Size = new System.Drawing.Size(141, 37);
            this.pnlFIni.TabIndex = 9;
            // 
            // lblFecha
            // 
            this.lblFecha.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblFecha.AutoSize = true;
            this.lblFecha.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFecha.Location = new System.Drawing.Point(2, 11);
            this.lblFecha.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new System.Drawing.Size(37, 13);
            this.lblFecha.TabIndex = 7;
            this.lblFecha.Text = "Entre";
            // 
            // dtFechaInicio
            // 
            this.dtFechaInicio.AllowNull = false;
            this.dtFechaInicio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtFechaInicio.BorderColor = System.Drawing.Color.Black;
            this.dtFechaInicio.EditValue = null;
            this.dtFechaInicio.Location = new System.Drawing.Point(45, 8);
            this.dtFechaInicio.Name = "dtFechaInicio";
            this.dtFechaInicio.NullableDateTime = null;
            this.dtFechaInicio.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtFechaInicio.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtFechaInicio.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtFechaInicio.Properties.EditValueChangedDelay = 2000;
            this.dtFechaInicio.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtFechaInicio.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtFechaInicio.Properties.NullText = "  /  /    ";
            this.dtFechaInicio.Size = new System.Drawing.Size(90, 20);
            this.dtFechaInicio.TabIndex = 2;
            this.dtFechaInicio.EditValueChanged += new System.EventHandler(this.dtFechaInicio_EditValueChanged);
            // 
            // pnlFFin
            // 
            this.pnlFFin.Controls.Add(this.dtFechaFin);
            this.pnlFFin.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlFFin.Location = new System.Drawing.Point(300, 0);
            this.pnlFFin.Name = "pnlFFin";
            this.pnlFFin.Size = new System.Drawing.Size(98, 37);
            this.pnlFFin.TabIndex = 10;
            // 
            // dtFechaFin
            // 
            this.dtFechaFin.AllowNull = false;
            this.dtFechaFin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtFechaFin.BorderColor = System.Drawing.Color.Black;
            this.dtFechaFin.EditValue = null;
            this.dtFechaFin.Location = new System.Drawing.Point(3, 8);
            this.dtFechaFin.Name = "dtFechaFin";
            this.dtFechaFin.NullableDateTime = null;
            this.dtFechaFin.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtFechaFin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtFechaFin.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtFechaFin.Properties.EditValueChangedDelay = 2000;
            this.dtFechaFin.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtFechaFin.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtFechaFin.Properties.NullText = "  /  /    ";
            this.dtFechaFin.Size = new System.Drawing.Size(90, 20);
            this.dtFechaFin.TabIndex = 8;
            this.dtFechaFin.EditValueChanged += new System.EventHandler(this.dtFechaFin_EditValueChanged);
            // 
            // panel3
            // 
            this.panel3.AutoSize = true;
            this.panel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Controls.Add(this.lblEstados);
            this.panel3.Controls.Add(this.lblValoresEstados);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 37);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(771, 26);
            this.panel3.TabIndex = 14;
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.Controls.Add(this.btnImprimir);
            this.pnlBotonera.Controls.Add(this.btnAceptar);
            this.pnlBotonera.Controls.Add(this.btnCancelar);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotonera.Location = new System.Drawing.Point(0, 448);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(795, 61);
            this.pnlBotonera.TabIndex = 14;
            // 
            // btnImprimir
            // 
            this.btnImprimir.AllButtonAsSplitRegion = false;
            this.btnImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.btnImprimir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnImprimir.ContextMenuStrip = this.menuImprimir;
            this.btnImprimir.FlatAppearance.BorderSize = 0;
            this.btnImprimir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnImprimir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnImprimir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImprimir.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImprimir.ForeColor = System.Drawing.Color.White;
            this.btnImprimir.Image = null;
            this.btnImprimir.Location = new System.Drawing.Point(12, 9);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(90, 40);
            this.btnImprimir.SplitMenuStrip = this.menuImprimir;
            this.btnImprimir.TabIndex = 5;
            this.btnImprimir.Text = "&Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // menuImprimir
            // 
            this.menuImprimir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.menuImprimir.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuImprimirAsistencia,
            this.mnuImprimirAsistenciaVacia,
            this.mnuImprimirPlantillaWord});
            this.menuImprimir.Name = "menuFavoritos";
            this.menuImprimir.Size = new System.Drawing.Size(312, 70);
            // 
            // mnuImprimirAsistencia
            // 
            this.mnuImprimirAsistencia.Name = "mnuImprimirAsistencia";
            this.mnuImprimirAsistencia.Size = new System.Drawing.Size(311, 22);
            this.mnuImprimirAsistencia.Text = "Imprimir Asistencia";
            this.mnuImprimirAsistencia.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // mnuImprimirAsistenciaVacia
            // 
            this.mnuImprimirAsistenciaVacia.Name = "mnuImprimirAsistenciaVacia";
            this.mnuImprimirAsistenciaVacia.Size = new System.Drawing.Size(311, 22);
            this.mnuImprimirAsistenciaVacia.Text = "Imprimir Asistencia Vacía";
            this.mnuImprimirAsistenciaVacia.Click += new System.EventHandler(this.btnImprimirVacia_Click);
            // 
            // mnuImprimirPlantillaWord
            // 
            this.mnuImprimirPlantillaWord.Name = "mnuImprimirPlantillaWord";
            this.mnuImprimirPlantillaWord.Size = new System.Drawing.Size(311, 22);
            this.mnuImprimirPlantillaWord.Text = "Imprimir Asistencia usando plantilla de Word";
            this.mnuImprimirPlantillaWord.Click += new System.EventHandler(this.mnuImprimirPlantillaWord_Click);
            // 
            // mnuOpciones
            // 
            this.mnuOpciones.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGlobales,
            this.mnuPersonalizarEtiquetas});
            this.mnuOpciones.Name = "mnuOpciones";
            this.mnuOpciones.Size = new System.Drawing.Size(215, 48);
            // 
            // mnuGlobales
            // 
            this.mnuGlobales.Name = "mnuGlobales";
            this.mnuGlobales.Size = new System.Drawing.Size(214, 22);
            this.mnuGlobales.Text = "Configuraciones &generales";
            this.mnuGlobales.Click += new System.EventHandler(this.mnuGlobales_Click);
            // 
            // mnuPersonalizarEtiquetas
            // 
            this.mnuPersonalizarEtiquetas.Name = "mnuPersonalizarEtiquetas";
            this.mnuPersonalizarEtiquetas.Size = new System.Drawing.Size(214, 22);
            this.mnuPersonalizarEtiquetas.Text = "Personalizar etiquetas";
            this.mnuPersonalizarEtiquetas.Click += new System.EventHandler(this.mnuPersonalizarEtiquetas_Click);
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlGeneral.Controls.Add(this.pnlGrid);
            this.pnlGeneral.Controls.Add(this.panel3);
            this.pnlGeneral.Controls.Add(this.pnlTop);
            this.pnlGeneral.Location = new System.Drawing.Point(12, 12);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(771, 430);
            this.pnlGeneral.TabIndex = 13;
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.gridClientes);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 63);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.pnlGrid.Size = new System.Drawing.Size(771, 367);
            this.pnlGrid.TabIndex = 15;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.White;
            this.pnlTop.Controls.Add(this.pnlFiltro);
            this.pnlTop.Controls.Add(this.panel2);
            this.pnlTop.Controls.Add(this.pnlConfig);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(771, 37);
            this.pnlTop.TabIndex = 15;
            // 
            // pnlFiltro
            // 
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
            this.pnlFiltro.FiltrosConsultaEtiqueta = "";
            this.pnlFiltro.Instancia = null;
            this.pnlFiltro.ListaFiltroConsultaAdicional = null;
            this.pnlFiltro.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltro.MostrarTodosFiltroFechas = true;
            this.pnlFiltro.Name = "pnlFiltro";
            this.pnlFiltro.NumEmpresa = 0;
            this.pnlFiltro.Operador = null;
            this.pnlFiltro.Size = new System.Drawing.Size(331, 37);
            this.pnlFiltro.SubClaveFiltro = null;
            this.pnlFiltro.TabIndex = 13;
            this.pnlFiltro.TextoBusquedaDocumento = null;
            this.pnlFiltro.FiltroCambiado += new Comun.pnlFiltro.FiltroCambiadoHandler(this.pnlFiltro_FiltroCambiado);
            // 
            // pnlConfig
            // 
            this.pnlConfig.Controls.Add(this.btnConfiguracion);
            this.pnlConfig.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlConfig.Location = new System.Drawing.Point(729, 0);
            this.pnlConfig.Name = "pnlConfig";
            this.pnlConfig.Size = new System.Drawing.Size(42, 37);
            this.pnlConfig.TabIndex = 14;
            // 
            // mnuOpcionesAsistencia
            // 
            this.mnuOpcionesAsistencia.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAsistencia,
            this.mnuAusencia,
            this.mnuAusenciaJustificada,
            this.mnuAusenciaNoJustificada,
            this.mnuComentario});
            this.mnuOpcionesAsistencia.Name = "mnuOpcionesAsistencia";
            this.mnuOpcionesAsistencia.Size = new System.Drawing.Size(200, 114);
            this.mnuOpcionesAsistencia.Text = "Menú avanzado";
            // 
            // mnuAsistencia
            // 
            this.mnuAsistencia.Name = "mnuAsistencia";
            this.mnuAsistencia.Size = new System.Drawing.Size(199, 22);
            this.mnuAsistencia.Text = "Asistencia";
            this.mnuAsistencia.Visible = false;
            this.mnuAsistencia.Click += new System.EventHandler(this.mnuAsistencia_Click);
            // 
            // mnuAusencia
            // 
            this.mnuAusencia.Name = "mnuAusencia";
            this.mnuAusencia.Size = new System.Drawing.Size(199, 22);
            this.mnuAusencia.Text = "Ausencia";
            this.mnuAusencia.Visible = false;
            this.mnuAusencia.Click += new System.EventHandler(this.mnuAusencia_Click);
            // 
            // mnuAusenciaJustificada
            // 
            this.mnuAusenciaJustificada.Name = "mnuAusenciaJustificada";
            this.mnuAusenciaJustificada.Size = new System.Drawing.Size(199, 22);
            this.mnuAusenciaJustificada.Text = "Ausencia Justificada";
            this.mnuAusenciaJustificada.Click += new System.EventHandler(this.mnuAusenciaJustificada_Click);
            // 
            // mnuAusenciaNoJustificada
            // 
            this.mnuAusenciaNoJustificada.Name = "mnuAusenciaNoJustificada";
            this.mnuAusenciaNoJustificada.Size = new System.Drawing.Size(199, 22);
            this.mnuAusenciaNoJustificada.Text = "Ausencia No Justificada";
            this.mnuAusenciaNoJustificada.Click += new System.EventHandler(this.mnuAusenciaNoJustificada_Click);
            // 
            // mnuComentario
            // 
            this.mnuComentario.Name = "mnuComentario";
            this.mnuComentario.Size = new System.Drawing.Size(199, 22);
            this.mnuComentario.Text = "Añadir Comentario";
            this.mnuComentario.Click += new System.EventHandler(this.mnuComentario_Click);
            // 
            // frmControlAsistenciaExpediente
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(795, 509);
            this.Controls.Add(this.pnlGeneral);
            this.Controls.Add(this.pnlBotonera);
            this.GuardarEstadoVentana = Controles.IxraLix.LorreVik.eGuardarEstado.TamañoYPosicion;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(800, 500);
            this.Name = "frmControlAsistenciaExpediente";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Control de Asistencia";
            this.OnAceptar += new System.EventHandler(this.btnAceptar_Click);
            this.Load += new System.EventHandler(this.frmControlAsistencia_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridClientes)).EndInit();
            this.pnlVista.ResumeLayout(false);
            this.pnlVista.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).EndInit();
            this.panel2.ResumeLayout(false);
            this.pnlFIni.ResumeLayout(false);
            this.pnlFIni.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaInicio.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaInicio.Properties)).EndInit();
            this.pnlFFin.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaFin.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaFin.Properties)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.pnlBotonera.ResumeLayout(false);
            this.menuImprimir.ResumeLayout(false);
            this.mnuOpciones.ResumeLayout(false);
            this.pnlGeneral.ResumeLayout(false);
            this.pnlGeneral.PerformLayout();
            this.pnlGrid.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlConfig.ResumeLayout(false);
            this.mnuOpcionesAsistencia.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Controles.IxraLix.GarraNix gridClientes;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private System.Windows.Forms.Timer tmrFiltrar;
        private System.Windows.Forms.ComboBox cmbVista;
        private System.Windows.Forms.Label lblVista;
        private System.Windows.Forms.Label lblEstados;
        private System.Windows.Forms.PictureBox btnConfiguracion;
        private System.Windows.Forms.Panel pnlBotonera;
        private System.Windows.Forms.Label lblValoresEstados;
        private Controles.IxraLix.MNSplitButton btnImprimir;
        private System.Windows.Forms.ContextMenuStrip menuImprimir;
        private System.Windows.Forms.ToolStripMenuItem mnuImprimirAsistencia;
        private System.Windows.Forms.ToolStripMenuItem mnuImprimirAsistenciaVacia;
        private System.Windows.Forms.ToolStripMenuItem mnuImprimirPlantillaWord;
        private System.Windows.Forms.ContextMenuStrip mnuOpciones;
        private System.Windows.Forms.ToolStripMenuItem mnuGlobales;
        private System.Windows.Forms.ToolStripMenuItem mnuPersonalizarEtiquetas;
        private System.Windows.Forms.Panel pnlVista;
        private System.Windows.Forms.Panel pnlGeneral;
        private Comun.pnlFiltro pnlFiltro;
        private System.Windows.Forms.Label lblFecha;
        private Controles.MNDateEdit dtFechaInicio;
        private Controles.MNDateEdit dtFechaFin;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel pnlGrid;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlConfig;
        private System.Windows.Forms.Panel pnlFIni;
        private System.Windows.Forms.Panel pnlFFin;
        private System.Windows.Forms.ContextMenuStrip mnuOpcionesAsistencia;
        private System.Windows.Forms.ToolStripMenuItem mnuAsistencia;
        private System.Windows.Forms.ToolStripMenuItem mnuAusencia;
        private System.Windows.Forms.ToolStripMenuItem mnuAusenciaJustificada;
        private System.Windows.Forms.ToolStripMenuItem mnuAusenciaNoJustificada;
        private System.Windows.Forms.ToolStripMenuItem mnuComentario;
    }
}
