namespace Comun.LOPD
{
    partial class frmConfigLopd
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

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlTablas = new System.Windows.Forms.Panel();
            this.gridTablas = new Controles.IxraLix.GarraNix();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EsComun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nomtabla = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.esAuditada = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.pnlInferior = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnDesmarcarCampos = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnMarcarCampos = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnVerCampos = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnDesmarcarTablas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnMarcarTablas = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlCampos = new System.Windows.Forms.Panel();
            this.gridCampos = new Controles.IxraLix.GarraNix();
            this.splitPrincipal = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitCentral = new System.Windows.Forms.SplitContainer();
            this.pnlFiltro1 = new pnlFiltro();
            this.idcampo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.esCampoComun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nomTabla2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nombreCampo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nomCampo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.esAuditado = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.pnlTablas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTablas)).BeginInit();
            this.pnlInferior.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.pnlCampos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCampos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPrincipal)).BeginInit();
            this.splitPrincipal.Panel1.SuspendLayout();
            this.splitPrincipal.Panel2.SuspendLayout();
            this.splitPrincipal.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitCentral)).BeginInit();
            this.splitCentral.Panel1.SuspendLayout();
            this.splitCentral.Panel2.SuspendLayout();
            this.splitCentral.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTablas
            // 
            this.pnlTablas.Controls.Add(this.gridTablas);
            this.pnlTablas.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTablas.Location = new System.Drawing.Point(0, 0);
            this.pnlTablas.Name = "pnlTablas";
            this.pnlTablas.Size = new System.Drawing.Size(420, 430);
            this.pnlTablas.TabIndex = 12;
            // 
            // gridTablas
            // 
            this.gridTablas.AllowUserToAddRows = false;
            this.gridTablas.AllowUserToDeleteRows = false;
            this.gridTablas.AllowUserToOrderColumns = true;
            this.gridTablas.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridTablas.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridTablas.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridTablas.BackgroundColor = System.Drawing.Color.White;
            this.gridTablas.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridTablas.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridTablas.ClaveRegistro = "devenv\\Form\\gridTablas";
            this.gridTablas.Columnas = null;
            this.gridTablas.ColumnasPersonalizables = default(Controles.IxraLix.GarraNix.ePersonalizacionColumnas);
            this.gridTablas.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridTablas.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridTablas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTablas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.id,
            this.EsComun,
            this.nomtabla,
            this.esAuditada});
            this.gridTablas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTablas.GridColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.gridTablas.Location = new System.Drawing.Point(0, 0);
            this.gridTablas.MultiSelect = false;
            this.gridTablas.Name = "gridTablas";
            this.gridTablas.NombreColumnaPrincipal = "nomTabla";
            this.gridTablas.ReadOnly = true;
            this.gridTablas.RowHeadersVisible = false;
            this.gridTablas.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridTablas.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridTablas.RowTemplate.Height = 30;
            this.gridTablas.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gridTablas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridTablas.Size = new System.Drawing.Size(420, 430);
            this.gridTablas.StandardTab = true;
            this.gridTablas.TabIndex = 3;
            this.gridTablas.TabStop = false;
            this.gridTablas.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridTablas_CellDoubleClick);
            // 
            // id
            // 
            this.id.DataPropertyName = "id";
            this.id.HeaderText = "Id";
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.Visible = false;
            // 
            // EsComun
            // 
            this.EsComun.DataPropertyName = "esTablaComun";
            this.EsComun.HeaderText = "EsComun";
            this.EsComun.Name = "EsComun";
            this.EsComun.ReadOnly = true;
            this.EsComun.Visible = false;
            // 
            // nomtabla
            // 
            this.nomtabla.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nomtabla.DataPropertyName = "nomTabla";
            this.nomtabla.HeaderText = "Nombre de tabla";
            this.nomtabla.Name = "nomtabla";
            this.nomtabla.ReadOnly = true;
            // 
            // esAuditada
            // 
            this.esAuditada.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.esAuditada.DataPropertyName = "esAuditada";
            this.esAuditada.HeaderText = "Auditada";
            this.esAuditada.MinimumWidth = 70;
            this.esAuditada.Name = "esAuditada";
            this.esAuditada.ReadOnly = true;
            this.esAuditada.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.esAuditada.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.esAuditada.Width = 70;
            // 
            // pnlInferior
            // 
            this.pnlInferior.Controls.Add(this.btnCancelar);
            this.pnlInferior.Controls.Add(this.btnAceptar);
            this.pnlInferior.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInferior.Location = new System.Drawing.Point(0, 0);
            this.pnlInferior.Name = "pnlInferior";
            this.pnlInferior.Size = new System.Drawing.Size(964, 50);
            this.pnlInferior.TabIndex = 13;
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(487, 5);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 8;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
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
            this.btnAceptar.Location = new System.Drawing.Point(382, 5);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 7;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnDesmarcarCampos);
            this.pnlBotones.Controls.Add(this.btnMarcarCampos);
            this.pnlBotones.Controls.Add(this.btnVerCampos);
            this.pnlBotones.Controls.Add(this.btnDesmarcarTablas);
            this.pnlBotones.Controls.Add(this.btnMarcarTablas);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlBotones.Location = new System.Drawing.Point(420, 0);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(100, 430);
            this.pnlBotones.TabIndex = 4;
            // 
            // btnDesmarcarCampos
            // 
            this.btnDesmarcarCampos.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnDesmarcarCampos.FlatAppearance.BorderSize = 0;
            this.btnDesmarcarCampos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnDesmarcarCampos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnDesmarcarCampos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDesmarcarCampos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDesmarcarCampos.ForeColor = System.Drawing.Color.White;
            this.btnDesmarcarCampos.Location = new System.Drawing.Point(5, 300);
            this.btnDesmarcarCampos.Name = "btnDesmarcarCampos";
            this.btnDesmarcarCampos.Size = new System.Drawing.Size(90, 50);
            this.btnDesmarcarCampos.TabIndex = 4;
            this.btnDesmarcarCampos.Text = "Desmarcar todos los c&ampos";
            this.btnDesmarcarCampos.UseVisualStyleBackColor = false;
            this.btnDesmarcarCampos.Click += new System.EventHandler(this.btnDesmarcarCampos_Click);
            // 
            // btnMarcarCampos
            // 
            this.btnMarcarCampos.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnMarcarCampos.FlatAppearance.BorderSize = 0;
            this.btnMarcarCampos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnMarcarCampos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnMarcarCampos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMarcarCampos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMarcarCampos.ForeColor = System.Drawing.Color.White;
            this.btnMarcarCampos.Location = new System.Drawing.Point(5, 230);
            this.btnMarcarCampos.Name = "btnMarcarCampos";
            this.btnMarcarCampos.Size = new System.Drawing.Size(90, 50);
            this.btnMarcarCampos.TabIndex = 3;
            this.btnMarcarCampos.Text = "Marcar todos los &campos";
            this.btnMarcarCampos.UseVisualStyleBackColor = false;
            this.btnMarcarCampos.Click += new System.EventHandler(this.btnMarcarCampos_Click);
            // 
            // btnVerCampos
            // 
            this.btnVerCampos.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnVerCampos.FlatAppearance.BorderSize = 0;
            this.btnVerCampos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnVerCampos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnVerCampos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVerCampos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnVerCampos.ForeColor = System.Drawing.Color.White;
            this.btnVerCampos.Location = new System.Drawing.Point(5, 160);
            this.btnVerCampos.Name = "btnVerCampos";
            this.btnVerCampos.Size = new System.Drawing.Size(90, 50);
            this.btnVerCampos.TabIndex = 2;
            this.btnVerCampos.Text = "&Ver campos";
            this.btnVerCampos.UseVisualStyleBackColor = false;
            this.btnVerCampos.Click += new System.EventHandler(this.btnVerCampos_Click);
            // 
            // btnDesmarcarTablas
            // 
            this.btnDesmarcarTablas.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnDesmarcarTablas.FlatAppearance.BorderSize = 0;
            this.btnDesmarcarTablas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnDesmarcarTablas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnDesmarcarTablas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDesmarcarTablas.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDesmarcarTablas.ForeColor = System.Drawing.Color.White;
            this.btnDesmarcarTablas.Location = new System.Drawing.Point(5, 90);
            this.btnDesmarcarTablas.Name = "btnDesmarcarTablas";
            this.btnDesmarcarTablas.Size = new System.Drawing.Size(90, 50);
            this.btnDesmarcarTablas.TabIndex = 1;
            this.btnDesmarcarTablas.Text = "&Desmarcar todas las tablas";
            this.btnDesmarcarTablas.UseVisualStyleBackColor = false;
            this.btnDesmarcarTablas.Click += new System.EventHandler(this.btnDesmarcarTablas_Click);
            // 
            // btnMarcarTablas
            // 
            this.btnMarcarTablas.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnMarcarTablas.FlatAppearance.BorderSize = 0;
            this.btnMarcarTablas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnMarcarTablas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnMarcarTablas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMarcarTablas.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMarcarTablas.ForeColor = System.Drawing.Color.White;
            this.btnMarcarTablas.Location = new System.Drawing.Point(5, 20);
            this.btnMarcarTablas.Name = "btnMarcarTablas";
            this.btnMarcarTablas.Size = new System.Drawing.Size(90, 50);
            this.btnMarcarTablas.TabIndex = 0;
            this.btnMarcarTablas.Text = "&Marcar todas las tablas";
            this.btnMarcarTablas.UseVisualStyleBackColor = false;
            this.btnMarcarTablas.Click += new System.EventHandler(this.btnMarcarTablas_Click);
            // 
            // pnlCampos
            // 
            this.pnlCampos.Controls.Add(this.gridCampos);
            this.pnlCampos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCampos.Location = new System.Drawing.Point(520, 0);
            this.pnlCampos.Name = "pnlCampos";
            this.pnlCampos.Size = new System.Drawing.Size(420, 430);
            this.pnlCampos.TabIndex = 15;
            // 
            // gridCampos
            // 
            this.gridCampos.AllowUserToAddRows = false;
            this.gridCampos.AllowUserToDeleteRows = false;
            this.gridCampos.AllowUserToOrderColumns = true;
            this.gridCampos.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.gridCampos.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.gridCampos.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridCampos.BackgroundColor = System.Drawing.Color.White;
            this.gridCampos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridCampos.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridCampos.ClaveRegistro = "devenv\\Form\\gridCampos";
            this.gridCampos.Columnas = null;
            this.gridCampos.ColumnasPersonalizables = default(Controles.IxraLix.GarraNix.ePersonalizacionColumnas);
            this.gridCampos.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridCampos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.gridCampos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCampos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idcampo,
            this.esCampoComun,
            this.nomTabla2,
            this.nombreCampo,
            this.nomCampo,
            this.esAuditado});
            this.gridCampos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCampos.GridColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.gridCampos.Location = new System.Drawing.Point(0, 0);
            this.gridCampos.MultiSelect = false;
            this.gridCampos.Name = "gridCampos";
            this.gridCampos.NombreColumnaPrincipal = "nomTabla";
            this.gridCampos.ReadOnly = true;
            this.gridCampos.RowHeadersVisible = false;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            this.gridCampos.RowsDefaultCellStyle = dataGridViewCellStyle6;
            this.gridCampos.RowTemplate.Height = 30;
            this.gridCampos.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gridCampos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridCampos.Size = new System.Drawing.Size(420, 430);
            this.gridCampos.StandardTab = true;
            this.gridCampos.TabIndex = 6;
            this.gridCampos.TabStop = false;
            this.gridCampos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridCampos_CellDoubleClick);
            this.gridCampos.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.gridCampos_DataBindingComplete);
            // 
            // splitPrincipal
            // 
            this.splitPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPrincipal.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitPrincipal.IsSplitterFixed = true;
            this.splitPrincipal.Location = new System.Drawing.Point(0, 0);
            this.splitPrincipal.Name = "splitPrincipal";
            this.splitPrincipal.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitPrincipal.Panel1
            // 
            this.splitPrincipal.Panel1.Controls.Add(this.panel1);
            // 
            // splitPrincipal.Panel2
            // 
            this.splitPrincipal.Panel2.Controls.Add(this.pnlInferior);
            this.splitPrincipal.Size = new System.Drawing.Size(964, 538);
            this.splitPrincipal.SplitterDistance = 484;
            this.splitPrincipal.TabIndex = 9;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitCentral);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(940, 469);
            this.panel1.TabIndex = 7;
            // 
            // splitCentral
            // 
            this.splitCentral.BackColor = System.Drawing.Color.White;
            this.splitCentral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitCentral.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitCentral.IsSplitterFixed = true;
            this.splitCentral.Location = new System.Drawing.Point(0, 0);
            this.splitCentral.Name = "splitCentral";
            this.splitCentral.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitCentral.Panel1
            // 
            this.splitCentral.Panel1.Controls.Add(this.pnlFiltro1);
            // 
            // splitCentral.Panel2
            // 
            this.splitCentral.Panel2.Controls.Add(this.pnlCampos);
            this.splitCentral.Panel2.Controls.Add(this.pnlBotones);
            this.splitCentral.Panel2.Controls.Add(this.pnlTablas);
            this.splitCentral.Size = new System.Drawing.Size(940, 469);
            this.splitCentral.SplitterDistance = 35;
            this.splitCentral.TabIndex = 17;
            // 
            // pnlFiltro1
            // 
            this.pnlFiltro1.BackColor = System.Drawing.Color.White;
            this.pnlFiltro1.CamposSinConsultaAparte = null;
            this.pnlFiltro1.cargarDatosPerso = true;
            this.pnlFiltro1.ClaveFiltro = null;
            this.pnlFiltro1.ClaveRegistro = null;
            this.pnlFiltro1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFiltro1.EtiquetaFiltroConsultaAdicional = null;
            this.pnlFiltro1.FechaDesde = new System.DateTime(((long)(0)));
            this.pnlFiltro1.FechaHasta = new System.DateTime(((long)(0)));
            this.pnlFiltro1.FiltroCuerpoDocumento = false;
            this.pnlFiltro1.FiltroFechaCampoChequeadoSiNoHayClaveRegistro = null;
            this.pnlFiltro1.FiltroFechasFuturas = false;
            this.pnlFiltro1.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltro1.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltro1.Instancia = null;
            this.pnlFiltro1.ListaFiltroConsultaAdicional = null;
            this.pnlFiltro1.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltro1.MostrarTodosFiltroFechas = true;
            this.pnlFiltro1.Name = "pnlFiltro1";
            this.pnlFiltro1.NumEmpresa = 0;
            this.pnlFiltro1.Operador = null;
            this.pnlFiltro1.Size = new System.Drawing.Size(940, 35);
            this.pnlFiltro1.SubClaveFiltro = null;
            this.pnlFiltro1.TabIndex = 1;
            this.pnlFiltro1.TextoBusquedaDocumento = null;
            // 
            // idcampo
            // 
            this.idcampo.DataPropertyName = "id";
            this.idcampo.HeaderText = "Id";
            this.idcampo.Name = "idcampo";
            this.idcampo.ReadOnly = true;
            this.idcampo.Visible = false;
            // 
            // esCampoComun
            // 
            this.esCampoComun.DataPropertyName = "esCampoComun";
            this.esCampoComun.HeaderText = "EsCampoComun";
            this.esCampoComun.Name = "esCampoComun";
            this.esCampoComun.ReadOnly = true;
            this.esCampoComun.Visible = false;
            // 
            // nomTabla2
            // 
            this.nomTabla2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nomTabla2.DataPropertyName = "nomTabla";
            this.nomTabla2.HeaderText = "Nombre de tabla";
            this.nomTabla2.MinimumWidth = 50;
            this.nomTabla2.Name = "nomTabla2";
            this.nomTabla2.ReadOnly = true;
            // 
            // nombreCampo
            // 
            this.nombreCampo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nombreCampo.HeaderText = "Nombre de campo";
            this.nombreCampo.MinimumWidth = 50;
            this.nombreCampo.Name = "nombreCampo";
            this.nombreCampo.ReadOnly = true;
            // 
            // nomCampo
            // 
            this.nomCampo.DataPropertyName = "nomCampo";
            this.nomCampo.HeaderText = "nomColumna";
            this.nomCampo.Name = "nomCampo";
            this.nomCampo.ReadOnly = true;
            this.nomCampo.Visible = false;
            // 
            // esAuditado
            // 
            this.esAuditado.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.esAuditado.DataPropertyName = "esAuditado";
            this.esAuditado.HeaderText = "Auditado";
            this.esAuditado.MinimumWidth = 70;
            this.esAuditado.Name = "esAuditado";
            this.esAuditado.ReadOnly = true;
            this.esAuditado.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.esAuditado.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.esAuditado.Width = 70;
            // 
            // frmConfigLopd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(964, 538);
            this.Controls.Add(this.splitPrincipal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfigLopd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configuración";
            this.Load += new System.EventHandler(this.frmConfiguracion_Load);
            this.pnlTablas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTablas)).EndInit();
            this.pnlInferior.ResumeLayout(false);
            this.pnlBotones.ResumeLayout(false);
            this.pnlCampos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCampos)).EndInit();
            this.splitPrincipal.Panel1.ResumeLayout(false);
            this.splitPrincipal.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPrincipal)).EndInit();
            this.splitPrincipal.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.splitCentral.Panel1.ResumeLayout(false);
            this.splitCentral.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitCentral)).EndInit();
            this.splitCentral.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTablas;
        private System.Windows.Forms.Panel pnlInferior;
        private System.Windows.Forms.Panel pnlBotones;
        private System.Windows.Forms.Panel pnlCampos;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private System.Windows.Forms.SplitContainer splitPrincipal;
        private Controles.IxraLix.GarraNix gridTablas;
        private System.Windows.Forms.SplitContainer splitCentral;
        private pnlFiltro pnlFiltro1;
        private Controles.IxraLix.GarraNix gridCampos;
        private Controles.IxraLix.DaltaVia_WinForms btnDesmarcarCampos;
        private Controles.IxraLix.DaltaVia_WinForms btnMarcarCampos;
        private Controles.IxraLix.DaltaVia_WinForms btnVerCampos;
        private Controles.IxraLix.DaltaVia_WinForms btnDesmarcarTablas;
        private Controles.IxraLix.DaltaVia_WinForms btnMarcarTablas;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn EsComun;
        private System.Windows.Forms.DataGridViewTextBoxColumn nomtabla;
        private System.Windows.Forms.DataGridViewCheckBoxColumn esAuditada;
        private System.Windows.Forms.DataGridViewTextBoxColumn idcampo;
        private System.Windows.Forms.DataGridViewTextBoxColumn esCampoComun;
        private System.Windows.Forms.DataGridViewTextBoxColumn nomTabla2;
        private System.Windows.Forms.DataGridViewTextBoxColumn nombreCampo;
        private System.Windows.Forms.DataGridViewTextBoxColumn nomCampo;
        private System.Windows.Forms.DataGridViewCheckBoxColumn esAuditado;
    }
}
