namespace Comun.Oportunidades.Formularios
{
    partial class frmRepartoAutomaticoTareas
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlActivarRepAuto = new System.Windows.Forms.Panel();
            this.chkActivarRepAuto = new System.Windows.Forms.CheckBox();
            this.lblActivarRepAuto = new Controles.LabelMN();
            this.pnlConfRepAuto = new System.Windows.Forms.Panel();
            this.pnlBotonesImg = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAltas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar = new Controles.IxraLix.DaltaVia_WinForms();
            this.lblConfRepAuto = new Controles.LabelMN();
            this.mngvConfRepAuto = new Controles.IxraLix.GarraNix();
            this.pnlExcepRepAuto = new System.Windows.Forms.Panel();
            this.btnpredef = new Controles.IxraLix.DaltaVia_WinForms();
            this.chkExcepRepAutoDescp = new System.Windows.Forms.CheckBox();
            this.cbxchkExcepRepAutoCliEstado = new Controles.IxraLix.MNCheckedComboBoxEdit();
            this.txtExcepRepAutoDescp = new Controles.MNCampo();
            this.lblExcepRepAuto2 = new Controles.LabelMN();
            this.chkExcepRepAutoCliEstado = new System.Windows.Forms.CheckBox();
            this.lblExcepRepAuto = new Controles.LabelMN();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlActivarRepAuto.SuspendLayout();
            this.pnlConfRepAuto.SuspendLayout();
            this.pnlBotonesImg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mngvConfRepAuto)).BeginInit();
            this.pnlExcepRepAuto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxchkExcepRepAutoCliEstado.Properties)).BeginInit();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlActivarRepAuto
            // 
            this.pnlActivarRepAuto.BackColor = System.Drawing.Color.White;
            this.pnlActivarRepAuto.Controls.Add(this.chkActivarRepAuto);
            this.pnlActivarRepAuto.Controls.Add(this.lblActivarRepAuto);
            this.pnlActivarRepAuto.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlActivarRepAuto.Location = new System.Drawing.Point(0, 0);
            this.pnlActivarRepAuto.Name = "pnlActivarRepAuto";
            this.pnlActivarRepAuto.Size = new System.Drawing.Size(434, 75);
            this.pnlActivarRepAuto.TabIndex = 0;
            // 
            // chkActivarRepAuto
            // 
            this.chkActivarRepAuto.AutoSize = true;
            this.chkActivarRepAuto.Location = new System.Drawing.Point(30, 46);
            this.chkActivarRepAuto.Name = "chkActivarRepAuto";
            this.chkActivarRepAuto.Size = new System.Drawing.Size(242, 17);
            this.chkActivarRepAuto.TabIndex = 1;
            this.chkActivarRepAuto.Text = "Repartir automáticamente las tareas entrantes";
            this.chkActivarRepAuto.UseVisualStyleBackColor = true;
            // 
            // lblActivarRepAuto
            // 
            this.lblActivarRepAuto.AutoSize = true;
            this.lblActivarRepAuto.campoTipoFicherocli = null;
            this.lblActivarRepAuto.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            this.lblActivarRepAuto.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblActivarRepAuto.LlaveEtiexcel = null;
            this.lblActivarRepAuto.LlaveIni = null;
            this.lblActivarRepAuto.Location = new System.Drawing.Point(13, 23);
            this.lblActivarRepAuto.Name = "lblActivarRepAuto";
            this.lblActivarRepAuto.SeccionIni = null;
            this.lblActivarRepAuto.Size = new System.Drawing.Size(154, 13);
            this.lblActivarRepAuto.TabIndex = 0;
            this.lblActivarRepAuto.TablaEtiexcel = null;
            this.lblActivarRepAuto.Text = "1 - Activa el reparto automático";
            // 
            // pnlConfRepAuto
            // 
            this.pnlConfRepAuto.BackColor = System.Drawing.Color.White;
            this.pnlConfRepAuto.Controls.Add(this.pnlBotonesImg);
            this.pnlConfRepAuto.Controls.Add(this.lblConfRepAuto);
            this.pnlConfRepAuto.Controls.Add(this.mngvConfRepAuto);
            this.pnlConfRepAuto.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlConfRepAuto.Location = new System.Drawing.Point(0, 75);
            this.pnlConfRepAuto.Name = "pnlConfRepAuto";
            this.pnlConfRepAuto.Size = new System.Drawing.Size(434, 222);
            this.pnlConfRepAuto.TabIndex = 1;
            // 
            // pnlBotonesImg
            // 
            this.pnlBotonesImg.AutoSize = true;
            this.pnlBotonesImg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonesImg.Controls.Add(this.btnAltas);
            this.pnlBotonesImg.Controls.Add(this.btnBajas);
            this.pnlBotonesImg.Controls.Add(this.btnModificar);
            this.pnlBotonesImg.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlBotonesImg.Location = new System.Drawing.Point(392, 19);
            this.pnlBotonesImg.MinimumSize = new System.Drawing.Size(33, 100);
            this.pnlBotonesImg.Name = "pnlBotonesImg";
            this.pnlBotonesImg.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.pnlBotonesImg.Size = new System.Drawing.Size(40, 100);
            this.pnlBotonesImg.TabIndex = 16;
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
            this.btnAltas.Image = global::Comun.Properties.Resources.btn_altas;
            this.btnAltas.Location = new System.Drawing.Point(8, 3);
            this.btnAltas.Name = "btnAltas";
            this.btnAltas.Size = new System.Drawing.Size(24, 24);
            this.btnAltas.TabIndex = 1;
            this.btnAltas.UseVisualStyleBackColor = false;
            this.btnAltas.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // btnBajas
            // 
            this.btnBajas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBajas.BackColor = System.Drawing.Color.Transparent;
            this.btnBajas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBajas.DibujarFoco = false;
            this.btnBajas.FlatAppearance.BorderSize = 0;
            this.btnBajas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBajas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBajas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajas.ForeColor = System.Drawing.Color.White;
            this.btnBajas.Image = global::Comun.Properties.Resources.btn_bajas;
            this.btnBajas.Location = new System.Drawing.Point(8, 33);
            this.btnBajas.Name = "btnBajas";
            this.btnBajas.Size = new System.Drawing.Size(24, 24);
            this.btnBajas.TabIndex = 2;
            this.btnBajas.UseVisualStyleBackColor = false;
            this.btnBajas.Click += new System.EventHandler(this.btnBajas_Click);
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
            this.btnModificar.Image = global::Comun.Properties.Resources.btn_modificar;
            this.btnModificar.Location = new System.Drawing.Point(8, 63);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(24, 24);
            this.btnModificar.TabIndex = 3;
            this.btnModificar.UseVisualStyleBackColor = false;
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // lblConfRepAuto
            // 
            this.lblConfRepAuto.AutoSize = true;
            this.lblConfRepAuto.campoTipoFicherocli = null;
            this.lblConfRepAuto.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            this.lblConfRepAuto.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblConfRepAuto.LlaveEtiexcel = null;
            this.lblConfRepAuto.LlaveIni = null;
            this.lblConfRepAuto.Location = new System.Drawing.Point(13, 3);
            this.lblConfRepAuto.Name = "lblConfRepAuto";
            this.lblConfRepAuto.SeccionIni = null;
            this.lblConfRepAuto.Size = new System.Drawing.Size(219, 13);
            this.lblConfRepAuto.TabIndex = 1;
            this.lblConfRepAuto.TablaEtiexcel = null;
            this.lblConfRepAuto.Text = "2 - Configura los tipos de reparto automáticos";
            // 
            // mngvConfRepAuto
            // 
            this.mngvConfRepAuto.AllowUserToAddRows = false;
            this.mngvConfRepAuto.AllowUserToDeleteRows = false;
            this.mngvConfRepAuto.AllowUserToOrderColumns = true;
            this.mngvConfRepAuto.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.mngvConfRepAuto.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.mngvConfRepAuto.AutoAdjustColumnsWidthToGridWidth = false;
            this.mngvConfRepAuto.BackgroundColor = System.Drawing.Color.White;
            this.mngvConfRepAuto.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mngvConfRepAuto.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.mngvConfRepAuto.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.mngvConfRepAuto.Columnas = null;
            this.mngvConfRepAuto.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.NoPersonalizable;
            this.mngvConfRepAuto.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.mngvConfRepAuto.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.mngvConfRepAuto.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mngvConfRepAuto.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.mngvConfRepAuto.Location = new System.Drawing.Point(13, 19);
            this.mngvConfRepAuto.MultiSelect = false;
            this.mngvConfRepAuto.Name = "mngvConfRepAuto";
            this.mngvConfRepAuto.NombreColumnaPrincipal = "";
            this.mngvConfRepAuto.ReadOnly = true;
            this.mngvConfRepAuto.RowHeadersVisible = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            this.mngvConfRepAuto.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.mngvConfRepAuto.RowTemplate.Height = 30;
            this.mngvConfRepAuto.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mngvConfRepAuto.Size = new System.Drawing.Size(379, 197);
            this.mngvConfRepAuto.StandardTab = true;
            this.mngvConfRepAuto.TabIndex = 2;
            // 
            // pnlExcepRepAuto
            // 
            this.pnlExcepRepAuto.BackColor = System.Drawing.Color.White;
            this.pnlExcepRepAuto.Controls.Add(this.btnpredef);
            this.pnlExcepRepAuto.Controls.Add(this.chkExcepRepAutoDescp);
            this.pnlExcepRepAuto.Controls.Add(this.cbxchkExcepRepAutoCliEstado);
            this.pnlExcepRepAuto.Controls.Add(this.txtExcepRepAutoDescp);
            this.pnlExcepRepAuto.Controls.Add(this.lblExcepRepAuto2);
            this.pnlExcepRepAuto.Controls.Add(this.chkExcepRepAutoCliEstado);
            this.pnlExcepRepAuto.Controls.Add(this.lblExcepRepAuto);
            this.pnlExcepRepAuto.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlExcepRepAuto.Location = new System.Drawing.Point(0, 297);
            this.pnlExcepRepAuto.Name = "pnlExcepRepAuto";
            this.pnlExcepRepAuto.Size = new System.Drawing.Size(434, 218);
            this.pnlExcepRepAuto.TabIndex = 2;
            // 
            // btnpredef
            // 
            this.btnpredef.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
            this.btnpredef.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnpredef.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnpredef.FlatAppearance.BorderSize = 0;
            this.btnpredef.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnpredef.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnpredef.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnpredef.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnpredef.ForeColor = System.Drawing.Color.White;
            this.btnpredef.Location = new System.Drawing.Point(396, 133);
            this.btnpredef.Name = "btnpredef";
            this.btnpredef.Size = new System.Drawing.Size(31, 23);
            this.btnpredef.TabIndex = 14;
            this.btnpredef.Text = "...";
            this.btnpredef.UseVisualStyleBackColor = true;
            this.btnpredef.Click += new System.EventHandler(this.btnpredef_Click);
            // 
            // chkExcepRepAutoDescp
            // 
            this.chkExcepRepAutoDescp.AutoSize = true;
            this.chkExcepRepAutoDescp.Location = new System.Drawing.Point(30, 114);
            this.chkExcepRepAutoDescp.Name = "chkExcepRepAutoDescp";
            this.chkExcepRepAutoDescp.Size = new System.Drawing.Size(189, 17);
            this.chkExcepRepAutoDescp.TabIndex = 3;
            this.chkExcepRepAutoDescp.Text = "Priorizar las tareas con descripción";
            this.chkExcepRepAutoDescp.UseVisualStyleBackColor = true;
            // 
            // cbxchkExcepRepAutoCliEstado
            // 
            this.cbxchkExcepRepAutoCliEstado.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxchkExcepRepAutoCliEstado.BorderColor = System.Drawing.Color.LightGray;
            this.cbxchkExcepRepAutoCliEstado.EditValue = "";
            this.cbxchkExcepRepAutoCliEstado.Location = new System.Drawing.Point(30, 84);
            this.cbxchkExcepRepAutoCliEstado.Name = "cbxchkExcepRepAutoCliEstado";
            this.cbxchkExcepRepAutoCliEstado.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxchkExcepRepAutoCliEstado.Properties.PopupSizeable = false;
            this.cbxchkExcepRepAutoCliEstado.Properties.ShowButtons = false;
            this.cbxchkExcepRepAutoCliEstado.Properties.ShowPopupCloseButton = false;
            this.cbxchkExcepRepAutoCliEstado.Size = new System.Drawing.Size(362, 20);
            this.cbxchkExcepRepAutoCliEstado.TabIndex = 6;
            // 
            // txtExcepRepAutoDescp
            // 
            this.txtExcepRepAutoDescp.AutoHideBorder = false;
            this.txtExcepRepAutoDescp.BackColor = System.Drawing.SystemColors.Window;
            this.txtExcepRepAutoDescp.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtExcepRepAutoDescp.ColumnasQueOcupa = 0;
            this.txtExcepRepAutoDescp.Etiqueta = "";
            this.txtExcepRepAutoDescp.FilasQueOcupa = 0;
            this.txtExcepRepAutoDescp.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtExcepRepAutoDescp.Location = new System.Drawing.Point(26, 115);
            this.txtExcepRepAutoDescp.MaxLength = 0;
            this.txtExcepRepAutoDescp.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtExcepRepAutoDescp.Name = "txtExcepRepAutoDescp";
            this.txtExcepRepAutoDescp.Size = new System.Drawing.Size(366, 46);
            this.txtExcepRepAutoDescp.SoloLectura = false;
            this.txtExcepRepAutoDescp.TabIndex = 4;
            this.txtExcepRepAutoDescp.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.MNTexto;
            this.txtExcepRepAutoDescp.Valor = "";
            // 
            // lblExcepRepAuto2
            // 
            this.lblExcepRepAuto2.AutoSize = true;
            this.lblExcepRepAuto2.campoTipoFicherocli = null;
            this.lblExcepRepAuto2.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            this.lblExcepRepAuto2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblExcepRepAuto2.LlaveEtiexcel = null;
            this.lblExcepRepAuto2.LlaveIni = null;
            this.lblExcepRepAuto2.Location = new System.Drawing.Point(30, 33);
            this.lblExcepRepAuto2.Name = "lblExcepRepAuto2";
            this.lblExcepRepAuto2.SeccionIni = null;
            this.lblExcepRepAuto2.Size = new System.Drawing.Size(158, 13);
            this.lblExcepRepAuto2.TabIndex = 2;
            this.lblExcepRepAuto2.TablaEtiexcel = null;
            this.lblExcepRepAuto2.Text = "Establece aquí las excepciones";
            // 
            // chkExcepRepAutoCliEstado
            // 
            this.chkExcepRepAutoCliEstado.AutoSize = true;
            this.chkExcepRepAutoCliEstado.Location = new System.Drawing.Point(30, 61);
            this.chkExcepRepAutoCliEstado.Name = "chkExcepRepAutoCliEstado";
            this.chkExcepRepAutoCliEstado.Size = new System.Drawing.Size(224, 17);
            this.chkExcepRepAutoCliEstado.TabIndex = 1;
            this.chkExcepRepAutoCliEstado.Text = "Priorizar las tareas de clientes con estado ";
            this.chkExcepRepAutoCliEstado.UseVisualStyleBackColor = true;
            // 
            // lblExcepRepAuto
            // 
            this.lblExcepRepAuto.AutoSize = true;
            this.lblExcepRepAuto.campoTipoFicherocli = null;
            this.lblExcepRepAuto.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            this.lblExcepRepAuto.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblExcepRepAuto.LlaveEtiexcel = null;
            this.lblExcepRepAuto.LlaveIni = null;
            this.lblExcepRepAuto.Location = new System.Drawing.Point(13, 13);
            this.lblExcepRepAuto.Name = "lblExcepRepAuto";
            this.lblExcepRepAuto.SeccionIni = null;
            this.lblExcepRepAuto.Size = new System.Drawing.Size(314, 13);
            this.lblExcepRepAuto.TabIndex = 0;
            this.lblExcepRepAuto.TablaEtiexcel = null;
            this.lblExcepRepAuto.Text = "3 - Las tareas se repartirán por orden de Fecha y Hora de Tarea. ";
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 488);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(434, 53);
            this.pnlBotones.TabIndex = 4;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(220, 6);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 8;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(124, 6);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 6;
            this.btnAceptar.Text = "&Guardar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // frmRepartoAutomaticoTareas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 541);
            this.Controls.Add(this.pnlBotones);
            this.Controls.Add(this.pnlExcepRepAuto);
            this.Controls.Add(this.pnlConfRepAuto);
            this.Controls.Add(this.pnlActivarRepAuto);
            this.MaximizeBox = false;
            this.Name = "frmRepartoAutomaticoTareas";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configurar Reparto Automático";
            this.Load += new System.EventHandler(this.frmRepartoAutomatico_Load);
            this.pnlActivarRepAuto.ResumeLayout(false);
            this.pnlActivarRepAuto.PerformLayout();
            this.pnlConfRepAuto.ResumeLayout(false);
            this.pnlConfRepAuto.PerformLayout();
            this.pnlBotonesImg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mngvConfRepAuto)).EndInit();
            this.pnlExcepRepAuto.ResumeLayout(false);
            this.pnlExcepRepAuto.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxchkExcepRepAutoCliEstado.Properties)).EndInit();
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlActivarRepAuto;
        private Controles.LabelMN lblActivarRepAuto;
        private System.Windows.Forms.CheckBox chkActivarRepAuto;
        private System.Windows.Forms.Panel pnlConfRepAuto;
        private Controles.LabelMN lblConfRepAuto;
        private Controles.IxraLix.GarraNix mngvConfRepAuto;
        private System.Windows.Forms.FlowLayoutPanel pnlBotonesImg;
        private Controles.IxraLix.DaltaVia_WinForms btnAltas;
        private Controles.IxraLix.DaltaVia_WinForms btnBajas;
        private Controles.IxraLix.DaltaVia_WinForms btnModificar;
        private System.Windows.Forms.Panel pnlExcepRepAuto;
        private Controles.MNCampo txtExcepRepAutoDescp;
        private System.Windows.Forms.CheckBox chkExcepRepAutoDescp;
        private Controles.LabelMN lblExcepRepAuto2;
        private System.Windows.Forms.CheckBox chkExcepRepAutoCliEstado;
        private Controles.LabelMN lblExcepRepAuto;
        private Controles.IxraLix.MNCheckedComboBoxEdit cbxchkExcepRepAutoCliEstado;
        private System.Windows.Forms.Panel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.IxraLix.DaltaVia_WinForms btnpredef;
    }
}
