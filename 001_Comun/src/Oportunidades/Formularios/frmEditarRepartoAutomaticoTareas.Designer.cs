namespace Comun.Oportunidades.Formularios
{
    partial class frmEditarRepartoAutomaticoTareas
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditarRepartoAutomaticoTareas));
            this.pnlCaracteristicasTareas = new System.Windows.Forms.Panel();
            this.cbxchkTiposTarea = new Controles.IxraLix.MNCheckedComboBoxEdit();
            this.cbxchkEtapas = new Controles.IxraLix.MNCheckedComboBoxEdit();
            this.lblEtapas = new Controles.LabelMN();
            this.lblTipoTarea = new Controles.LabelMN();
            this.lblCaracteristicasTareas1 = new Controles.LabelMN();
            this.lblCaracteristicasTareas2 = new Controles.LabelMN();
            this.pnlUsuariosTareas = new System.Windows.Forms.Panel();
            this.pnlgridUsuarios = new System.Windows.Forms.Panel();
            this.pnlBotonesImg = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAltas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas = new Controles.IxraLix.DaltaVia_WinForms();
            this.mngvRepAutoUsu = new Controles.IxraLix.GarraNix();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblUsuariosTareas = new Controles.LabelMN();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelMN1 = new Controles.LabelMN();
            this.txtEtapasLimite = new Controles.MNCampo();
            this.cbxchkEtapasLimite = new Controles.IxraLix.MNCheckedComboBoxEdit();
            this.labelMN2 = new Controles.LabelMN();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlFiltroUsuariosTareas = new pnlFiltro();
            this.pnlCaracteristicasTareas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxchkTiposTarea.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxchkEtapas.Properties)).BeginInit();
            this.pnlUsuariosTareas.SuspendLayout();
            this.pnlgridUsuarios.SuspendLayout();
            this.pnlBotonesImg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mngvRepAutoUsu)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxchkEtapasLimite.Properties)).BeginInit();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCaracteristicasTareas
            // 
            this.pnlCaracteristicasTareas.BackColor = System.Drawing.Color.White;
            this.pnlCaracteristicasTareas.Controls.Add(this.cbxchkTiposTarea);
            this.pnlCaracteristicasTareas.Controls.Add(this.cbxchkEtapas);
            this.pnlCaracteristicasTareas.Controls.Add(this.lblEtapas);
            this.pnlCaracteristicasTareas.Controls.Add(this.lblTipoTarea);
            this.pnlCaracteristicasTareas.Controls.Add(this.lblCaracteristicasTareas1);
            this.pnlCaracteristicasTareas.Controls.Add(this.lblCaracteristicasTareas2);
            this.pnlCaracteristicasTareas.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCaracteristicasTareas.Location = new System.Drawing.Point(0, 0);
            this.pnlCaracteristicasTareas.Name = "pnlCaracteristicasTareas";
            this.pnlCaracteristicasTareas.Size = new System.Drawing.Size(434, 154);
            this.pnlCaracteristicasTareas.TabIndex = 1;
            // 
            // cbxchkTiposTarea
            // 
            this.cbxchkTiposTarea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxchkTiposTarea.BorderColor = System.Drawing.Color.LightGray;
            this.cbxchkTiposTarea.EditValue = "";
            this.cbxchkTiposTarea.Location = new System.Drawing.Point(29, 71);
            this.cbxchkTiposTarea.Name = "cbxchkTiposTarea";
            this.cbxchkTiposTarea.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxchkTiposTarea.Properties.PopupSizeable = false;
            this.cbxchkTiposTarea.Properties.ShowButtons = false;
            this.cbxchkTiposTarea.Properties.ShowPopupCloseButton = false;
            this.cbxchkTiposTarea.Size = new System.Drawing.Size(363, 20);
            this.cbxchkTiposTarea.TabIndex = 9;
            // 
            // cbxchkEtapas
            // 
            this.cbxchkEtapas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxchkEtapas.BorderColor = System.Drawing.Color.LightGray;
            this.cbxchkEtapas.EditValue = "";
            this.cbxchkEtapas.Location = new System.Drawing.Point(29, 119);
            this.cbxchkEtapas.Name = "cbxchkEtapas";
            this.cbxchkEtapas.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxchkEtapas.Properties.PopupSizeable = false;
            this.cbxchkEtapas.Properties.ShowButtons = false;
            this.cbxchkEtapas.Properties.ShowPopupCloseButton = false;
            this.cbxchkEtapas.Size = new System.Drawing.Size(363, 20);
            this.cbxchkEtapas.TabIndex = 8;
            // 
            // lblEtapas
            // 
            this.lblEtapas.AutoSize = true;
            this.lblEtapas.campoTipoFicherocli = null;
            this.lblEtapas.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            this.lblEtapas.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblEtapas.LlaveEtiexcel = null;
            this.lblEtapas.LlaveIni = null;
            this.lblEtapas.Location = new System.Drawing.Point(27, 100);
            this.lblEtapas.Name = "lblEtapas";
            this.lblEtapas.SeccionIni = null;
            this.lblEtapas.Size = new System.Drawing.Size(35, 13);
            this.lblEtapas.TabIndex = 7;
            this.lblEtapas.TablaEtiexcel = null;
            this.lblEtapas.Text = "Etapa";
            // 
            // lblTipoTarea
            // 
            this.lblTipoTarea.AutoSize = true;
            this.lblTipoTarea.campoTipoFicherocli = null;
            this.lblTipoTarea.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            this.lblTipoTarea.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblTipoTarea.LlaveEtiexcel = null;
            this.lblTipoTarea.LlaveIni = null;
            this.lblTipoTarea.Location = new System.Drawing.Point(26, 55);
            this.lblTipoTarea.Name = "lblTipoTarea";
            this.lblTipoTarea.SeccionIni = null;
            this.lblTipoTarea.Size = new System.Drawing.Size(74, 13);
            this.lblTipoTarea.TabIndex = 4;
            this.lblTipoTarea.TablaEtiexcel = null;
            this.lblTipoTarea.Text = "Tipo de Tarea";
            // 
            // lblCaracteristicasTareas1
            // 
            this.lblCaracteristicasTareas1.AutoSize = true;
            this.lblCaracteristicasTareas1.campoTipoFicherocli = null;
            this.lblCaracteristicasTareas1.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            this.lblCaracteristicasTareas1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblCaracteristicasTareas1.LlaveEtiexcel = null;
            this.lblCaracteristicasTareas1.LlaveIni = null;
            this.lblCaracteristicasTareas1.Location = new System.Drawing.Point(13, 9);
            this.lblCaracteristicasTareas1.Name = "lblCaracteristicasTareas1";
            this.lblCaracteristicasTareas1.SeccionIni = null;
            this.lblCaracteristicasTareas1.Size = new System.Drawing.Size(375, 13);
            this.lblCaracteristicasTareas1.TabIndex = 2;
            this.lblCaracteristicasTareas1.TablaEtiexcel = null;
            this.lblCaracteristicasTareas1.Text = "Cada vez que un usuario cierre una tarea se le asignará otra automáticamente";
            // 
            // lblCaracteristicasTareas2
            // 
            this.lblCaracteristicasTareas2.AutoSize = true;
            this.lblCaracteristicasTareas2.campoTipoFicherocli = null;
            this.lblCaracteristicasTareas2.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            this.lblCaracteristicasTareas2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblCaracteristicasTareas2.LlaveEtiexcel = null;
            this.lblCaracteristicasTareas2.LlaveIni = null;
            this.lblCaracteristicasTareas2.Location = new System.Drawing.Point(13, 34);
            this.lblCaracteristicasTareas2.Name = "lblCaracteristicasTareas2";
            this.lblCaracteristicasTareas2.SeccionIni = null;
            this.lblCaracteristicasTareas2.Size = new System.Drawing.Size(367, 13);
            this.lblCaracteristicasTareas2.TabIndex = 0;
            this.lblCaracteristicasTareas2.TablaEtiexcel = null;
            this.lblCaracteristicasTareas2.Text = "1 - Indica las caracteristicas de las tareas que se repartirán automáticamente";
            // 
            // pnlUsuariosTareas
            // 
            this.pnlUsuariosTareas.BackColor = System.Drawing.Color.White;
            this.pnlUsuariosTareas.Controls.Add(this.pnlgridUsuarios);
            this.pnlUsuariosTareas.Controls.Add(this.panel2);
            this.pnlUsuariosTareas.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlUsuariosTareas.Location = new System.Drawing.Point(0, 154);
            this.pnlUsuariosTareas.Name = "pnlUsuariosTareas";
            this.pnlUsuariosTareas.Size = new System.Drawing.Size(434, 179);
            this.pnlUsuariosTareas.TabIndex = 9;
            // 
            // pnlgridUsuarios
            // 
            this.pnlgridUsuarios.BackColor = System.Drawing.Color.White;
            this.pnlgridUsuarios.Controls.Add(this.pnlBotonesImg);
            this.pnlgridUsuarios.Controls.Add(this.mngvRepAutoUsu);
            this.pnlgridUsuarios.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlgridUsuarios.Location = new System.Drawing.Point(0, 71);
            this.pnlgridUsuarios.Name = "pnlgridUsuarios";
            this.pnlgridUsuarios.Size = new System.Drawing.Size(434, 106);
            this.pnlgridUsuarios.TabIndex = 2;
            // 
            // pnlBotonesImg
            // 
            this.pnlBotonesImg.AutoSize = true;
            this.pnlBotonesImg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonesImg.Controls.Add(this.btnAltas);
            this.pnlBotonesImg.Controls.Add(this.btnBajas);
            this.pnlBotonesImg.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlBotonesImg.Location = new System.Drawing.Point(394, 0);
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
            // mngvRepAutoUsu
            // 
            this.mngvRepAutoUsu.AllowUserToAddRows = false;
            this.mngvRepAutoUsu.AllowUserToDeleteRows = false;
            this.mngvRepAutoUsu.AllowUserToOrderColumns = true;
            this.mngvRepAutoUsu.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.mngvRepAutoUsu.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.mngvRepAutoUsu.AutoAdjustColumnsWidthToGridWidth = false;
            this.mngvRepAutoUsu.BackgroundColor = System.Drawing.Color.White;
            this.mngvRepAutoUsu.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mngvRepAutoUsu.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.mngvRepAutoUsu.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.mngvRepAutoUsu.Columnas = null;
            this.mngvRepAutoUsu.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Ninguna;
            this.mngvRepAutoUsu.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.mngvRepAutoUsu.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.mngvRepAutoUsu.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mngvRepAutoUsu.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.mngvRepAutoUsu.Location = new System.Drawing.Point(16, 0);
            this.mngvRepAutoUsu.MultiSelect = false;
            this.mngvRepAutoUsu.Name = "mngvRepAutoUsu";
            this.mngvRepAutoUsu.NombreColumnaPrincipal = "";
            this.mngvRepAutoUsu.ReadOnly = true;
            this.mngvRepAutoUsu.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.mngvRepAutoUsu.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.mngvRepAutoUsu.RowTemplate.Height = 30;
            this.mngvRepAutoUsu.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mngvRepAutoUsu.Size = new System.Drawing.Size(377, 103);
            this.mngvRepAutoUsu.StandardTab = true;
            this.mngvRepAutoUsu.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblUsuariosTareas);
            this.panel2.Controls.Add(this.pnlFiltroUsuariosTareas);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(434, 71);
            this.panel2.TabIndex = 17;
            // 
            // lblUsuariosTareas
            // 
            this.lblUsuariosTareas.AutoSize = true;
            this.lblUsuariosTareas.campoTipoFicherocli = null;
            this.lblUsuariosTareas.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            this.lblUsuariosTareas.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblUsuariosTareas.LlaveEtiexcel = null;
            this.lblUsuariosTareas.LlaveIni = null;
            this.lblUsuariosTareas.Location = new System.Drawing.Point(13, 13);
            this.lblUsuariosTareas.Name = "lblUsuariosTareas";
            this.lblUsuariosTareas.SeccionIni = null;
            this.lblUsuariosTareas.Size = new System.Drawing.Size(284, 13);
            this.lblUsuariosTareas.TabIndex = 0;
            this.lblUsuariosTareas.TablaEtiexcel = null;
            this.lblUsuariosTareas.Text = "2 - Selecciona a qué usuarios se les repartirán estas tareas";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.labelMN1);
            this.panel1.Controls.Add(this.txtEtapasLimite);
            this.panel1.Controls.Add(this.cbxchkEtapasLimite);
            this.panel1.Controls.Add(this.labelMN2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 333);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(434, 72);
            this.panel1.TabIndex = 10;
            // 
            // labelMN1
            // 
            this.labelMN1.AutoSize = true;
            this.labelMN1.campoTipoFicherocli = null;
            this.labelMN1.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            this.labelMN1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.labelMN1.LlaveEtiexcel = null;
            this.labelMN1.LlaveIni = null;
            this.labelMN1.Location = new System.Drawing.Point(13, 9);
            this.labelMN1.Name = "labelMN1";
            this.labelMN1.SeccionIni = null;
            this.labelMN1.Size = new System.Drawing.Size(368, 13);
            this.labelMN1.TabIndex = 7;
            this.labelMN1.TablaEtiexcel = null;
            this.labelMN1.Text = "3 - Para que se le asigne una nueva tarea el usuario no puede tener más de ";
            // 
            // txtEtapasLimite
            // 
            this.txtEtapasLimite.AutoHideBorder = false;
            this.txtEtapasLimite.BackColor = System.Drawing.SystemColors.Window;
            this.txtEtapasLimite.CambiarUbicacionEtiqueta = true;
            this.txtEtapasLimite.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtEtapasLimite.ColumnasQueOcupa = 0;
            this.txtEtapasLimite.Etiqueta = "";
            this.txtEtapasLimite.FilasQueOcupa = 0;
            this.txtEtapasLimite.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtEtapasLimite.LeftLabel = 0;
            this.txtEtapasLimite.Location = new System.Drawing.Point(27, 7);
            this.txtEtapasLimite.MaxLength = 0;
            this.txtEtapasLimite.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtEtapasLimite.Name = "txtEtapasLimite";
            this.txtEtapasLimite.Size = new System.Drawing.Size(66, 43);
            this.txtEtapasLimite.SoloLectura = false;
            this.txtEtapasLimite.TabIndex = 12;
            this.txtEtapasLimite.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numero;
            this.txtEtapasLimite.Valor = null;
            // 
            // cbxchkEtapasLimite
            // 
            this.cbxchkEtapasLimite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxchkEtapasLimite.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.cbxchkEtapasLimite.EditValue = "";
            this.cbxchkEtapasLimite.Location = new System.Drawing.Point(206, 29);
            this.cbxchkEtapasLimite.Name = "cbxchkEtapasLimite";
            this.cbxchkEtapasLimite.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxchkEtapasLimite.Properties.PopupSizeable = false;
            this.cbxchkEtapasLimite.Properties.ShowButtons = false;
            this.cbxchkEtapasLimite.Properties.ShowPopupCloseButton = false;
            this.cbxchkEtapasLimite.Size = new System.Drawing.Size(193, 20);
            this.cbxchkEtapasLimite.TabIndex = 11;
            // 
            // labelMN2
            // 
            this.labelMN2.AutoSize = true;
            this.labelMN2.campoTipoFicherocli = null;
            this.labelMN2.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            this.labelMN2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.labelMN2.LlaveEtiexcel = null;
            this.labelMN2.LlaveIni = null;
            this.labelMN2.Location = new System.Drawing.Point(92, 30);
            this.labelMN2.Name = "labelMN2";
            this.labelMN2.SeccionIni = null;
            this.labelMN2.Size = new System.Drawing.Size(116, 13);
            this.labelMN2.TabIndex = 10;
            this.labelMN2.TablaEtiexcel = null;
            this.labelMN2.Text = "a su nombre con etapa";
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 406);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(434, 50);
            this.pnlBotones.TabIndex = 11;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(220, 5);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 8;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(124, 5);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 6;
            this.btnAceptar.Text = "&Guardar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlFiltroUsuariosTareas
            // 
            this.pnlFiltroUsuariosTareas.CamposSinConsultaAparte = ((System.Collections.Generic.List<string>)(resources.GetObject("pnlFiltroUsuariosTareas.CamposSinConsultaAparte")));
            this.pnlFiltroUsuariosTareas.ClaveFiltro = null;
            this.pnlFiltroUsuariosTareas.ClaveRegistro = null;
            this.pnlFiltroUsuariosTareas.Diseño = pnlFiltro.EDiseño.Compacto;
            this.pnlFiltroUsuariosTareas.EtiquetaFiltroConsultaAdicional = null;
            this.pnlFiltroUsuariosTareas.FechaDesde = new System.DateTime(((long)(0)));
            this.pnlFiltroUsuariosTareas.FechaHasta = new System.DateTime(((long)(0)));
            this.pnlFiltroUsuariosTareas.FiltroCuerpoDocumento = false;
            this.pnlFiltroUsuariosTareas.FiltroFechaCampoChequeadoSiNoHayClaveRegistro = null;
            this.pnlFiltroUsuariosTareas.FiltroFechasFuturas = false;
            this.pnlFiltroUsuariosTareas.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltroUsuariosTareas.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltroUsuariosTareas.Instancia = null;
            this.pnlFiltroUsuariosTareas.ListaFiltroConsultaAdicional = null;
            this.pnlFiltroUsuariosTareas.Location = new System.Drawing.Point(28, 29);
            this.pnlFiltroUsuariosTareas.MostrarTodosFiltroFechas = true;
            this.pnlFiltroUsuariosTareas.Name = "pnlFiltroUsuariosTareas";
            this.pnlFiltroUsuariosTareas.NumEmpresa = 0;
            this.pnlFiltroUsuariosTareas.Operador = null;
            this.pnlFiltroUsuariosTareas.Size = new System.Drawing.Size(362, 34);
            this.pnlFiltroUsuariosTareas.SubClaveFiltro = null;
            this.pnlFiltroUsuariosTareas.TabIndex = 1;
            this.pnlFiltroUsuariosTareas.TextoBusquedaDocumento = null;
            // 
            // frmEditarRepartoAutomaticoTareas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 456);
            this.Controls.Add(this.pnlBotones);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlUsuariosTareas);
            this.Controls.Add(this.pnlCaracteristicasTareas);
            this.Name = "frmEditarRepartoAutomaticoTareas";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Reparto Automático";
            this.Load += new System.EventHandler(this.frmEditarRepartoAutomaticoTareas_Load);
            this.pnlCaracteristicasTareas.ResumeLayout(false);
            this.pnlCaracteristicasTareas.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxchkTiposTarea.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxchkEtapas.Properties)).EndInit();
            this.pnlUsuariosTareas.ResumeLayout(false);
            this.pnlgridUsuarios.ResumeLayout(false);
            this.pnlgridUsuarios.PerformLayout();
            this.pnlBotonesImg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mngvRepAutoUsu)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxchkEtapasLimite.Properties)).EndInit();
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlCaracteristicasTareas;
        private Controles.LabelMN lblCaracteristicasTareas1;
        private Controles.LabelMN lblCaracteristicasTareas2;
        private Controles.LabelMN lblTipoTarea;
        private Controles.IxraLix.MNCheckedComboBoxEdit cbxchkEtapas;
        private Controles.LabelMN lblEtapas;
        private System.Windows.Forms.Panel pnlUsuariosTareas;
        private pnlFiltro pnlFiltroUsuariosTareas;
        private Controles.LabelMN lblUsuariosTareas;
        private System.Windows.Forms.Panel pnlgridUsuarios;
        private System.Windows.Forms.FlowLayoutPanel pnlBotonesImg;
        private Controles.IxraLix.DaltaVia_WinForms btnAltas;
        private Controles.IxraLix.DaltaVia_WinForms btnBajas;
        private Controles.IxraLix.GarraNix mngvRepAutoUsu;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private Controles.MNCampo txtEtapasLimite;
        private Controles.IxraLix.MNCheckedComboBoxEdit cbxchkEtapasLimite;
        private Controles.LabelMN labelMN2;
        private Controles.LabelMN labelMN1;
        private System.Windows.Forms.Panel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.IxraLix.MNCheckedComboBoxEdit cbxchkTiposTarea;
    }
}
