namespace Comun
{
    partial class pnlFiltro
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; otro caso, false.</param>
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
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pnlFiltro));
            this.tmrFiltrar = new System.Windows.Forms.Timer(this.components);
            this.menuConfigBusquedaRapida = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemPersonalizarFiltroRapido = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFiltroColor = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlBuscar = new System.Windows.Forms.Panel();
            this.pnlTxtFiltro = new System.Windows.Forms.Panel();
            this.cmbMultipleSelect = new Controles.MNCampo();
            this.txtFiltro = new DevExpress.XtraEditors.TextEdit();
            this.cmbFiltroClaveValor = new Controles.MNCampo();
            this.pnlBuscarEn = new System.Windows.Forms.Panel();
            this.lblEn = new System.Windows.Forms.Label();
            this.pnlCmbFiltro = new System.Windows.Forms.Panel();
            this.cmbFiltro = new Controles.MNCampo();
            this.pnlLblBuscar = new System.Windows.Forms.Panel();
            this.lblBuscar = new System.Windows.Forms.Label();
            this.pnlComboModo = new System.Windows.Forms.Panel();
            this.cmbModoFiltro = new Controles.MNCampo();
            this.pnlBotonesFiltroMultiple = new System.Windows.Forms.Panel();
            this.pnlBtnLimpiarMultiple = new System.Windows.Forms.Panel();
            this.btnLimpiarMultiple = new System.Windows.Forms.PictureBox();
            this.pnlBtnMasMultiple = new System.Windows.Forms.Panel();
            this.btnMasMultiple = new System.Windows.Forms.PictureBox();
            this.pnlBtnMenosMultiple = new System.Windows.Forms.Panel();
            this.btnMenosMultiple = new System.Windows.Forms.PictureBox();
            this.pnlFiltroConsulta = new System.Windows.Forms.Panel();
            this.lblFiltroConsulta = new System.Windows.Forms.Label();
            this.cmbFiltroConsulta = new Controles.MNCampo();
            this.pnlFiltrosExtras = new System.Windows.Forms.Panel();
            this.pnlFechas = new System.Windows.Forms.Panel();
            this.pnlPersonalizados = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cbxPeriodo = new Controles.MNCampo();
            this.pnlCmbFechas = new System.Windows.Forms.Panel();
            this.pbDerecha = new System.Windows.Forms.PictureBox();
            this.pbIzquierda = new System.Windows.Forms.PictureBox();
            this.dtpHasta = new Controles.MNCampo();
            this.dtpDesde = new Controles.MNCampo();
            this.pnlFiltroFechas = new System.Windows.Forms.Panel();
            this.cmbFiltroFecha = new Controles.MNCampo();
            this.pnlBotonera = new System.Windows.Forms.Panel();
            this.btnLanzarFiltro = new Controles.IxraLix.DaltaVia();
            this.pnlTipoSeleccion = new System.Windows.Forms.Panel();
            this.btnSelMultiple = new System.Windows.Forms.PictureBox();
            this.btnSelSimple = new System.Windows.Forms.PictureBox();
            this.pnlFiltroColor = new Comun.pnlFiltroColor();
            this.menuConfigBusquedaRapida.SuspendLayout();
            this.pnlBuscar.SuspendLayout();
            this.pnlTxtFiltro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFiltro.Properties)).BeginInit();
            this.pnlBuscarEn.SuspendLayout();
            this.pnlCmbFiltro.SuspendLayout();
            this.pnlLblBuscar.SuspendLayout();
            this.pnlComboModo.SuspendLayout();
            this.pnlBotonesFiltroMultiple.SuspendLayout();
            this.pnlBtnLimpiarMultiple.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnLimpiarMultiple)).BeginInit();
            this.pnlBtnMasMultiple.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnMasMultiple)).BeginInit();
            this.pnlBtnMenosMultiple.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnMenosMultiple)).BeginInit();
            this.pnlFiltroConsulta.SuspendLayout();
            this.pnlFechas.SuspendLayout();
            this.pnlPersonalizados.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlCmbFechas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDerecha)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIzquierda)).BeginInit();
            this.pnlFiltroFechas.SuspendLayout();
            this.pnlBotonera.SuspendLayout();
            this.pnlTipoSeleccion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelMultiple)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelSimple)).BeginInit();
            this.SuspendLayout();
            // 
            // tmrFiltrar
            // 
            this.tmrFiltrar.Interval = 1000;
            this.tmrFiltrar.Tick += new System.EventHandler(this.tmrFiltrar_Tick);
            // 
            // menuConfigBusquedaRapida
            // 
            this.menuConfigBusquedaRapida.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemPersonalizarFiltroRapido});
            this.menuConfigBusquedaRapida.Name = "menuConfigBusquedaRapida";
            this.menuConfigBusquedaRapida.Size = new System.Drawing.Size(210, 26);
            // 
            // menuItemPersonalizarFiltroRapido
            // 
            this.menuItemPersonalizarFiltroRapido.Name = "menuItemPersonalizarFiltroRapido";
            this.menuItemPersonalizarFiltroRapido.Size = new System.Drawing.Size(209, 22);
            this.menuItemPersonalizarFiltroRapido.Text = "Seleccionar filtros rápidos";
            this.menuItemPersonalizarFiltroRapido.Click += new System.EventHandler(this.menuConfigBusquedaRapida_Click);
            // 
            // mnuFiltroColor
            // 
            this.mnuFiltroColor.Name = "mnuFiltroColor";
            this.mnuFiltroColor.Size = new System.Drawing.Size(61, 4);
            // 
            // pnlBuscar
            // 
            this.pnlBuscar.AutoSize = true;
            this.pnlBuscar.Controls.Add(this.pnlTxtFiltro);
            this.pnlBuscar.Controls.Add(this.pnlBuscarEn);
            this.pnlBuscar.Controls.Add(this.pnlCmbFiltro);
            this.pnlBuscar.Controls.Add(this.pnlLblBuscar);
            this.pnlBuscar.Controls.Add(this.pnlComboModo);
            this.pnlBuscar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBuscar.Location = new System.Drawing.Point(0, 0);
            this.pnlBuscar.MinimumSize = new System.Drawing.Size(270, 35);
            this.pnlBuscar.Name = "pnlBuscar";
            this.pnlBuscar.Size = new System.Drawing.Size(284, 35);
            this.pnlBuscar.TabIndex = 0;
            // 
            // pnlTxtFiltro
            // 
            this.pnlTxtFiltro.BackColor = System.Drawing.SystemColors.Window;
            this.pnlTxtFiltro.Controls.Add(this.cmbMultipleSelect);
            this.pnlTxtFiltro.Controls.Add(this.txtFiltro);
            this.pnlTxtFiltro.Controls.Add(this.cmbFiltroClaveValor);
            this.pnlTxtFiltro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTxtFiltro.Location = new System.Drawing.Point(87, 0);
            this.pnlTxtFiltro.Name = "pnlTxtFiltro";
            this.pnlTxtFiltro.Size = new System.Drawing.Size(68, 35);
            this.pnlTxtFiltro.TabIndex = 6;
            // 
            // cmbMultipleSelect
            // 
            this.cmbMultipleSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbMultipleSelect.AutoHideBorder = false;
            this.cmbMultipleSelect.BackColor = System.Drawing.SystemColors.Window;
            this.cmbMultipleSelect.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cmbMultipleSelect.ColumnasQueOcupa = 0;
            this.cmbMultipleSelect.Etiqueta = "Nombre Campo";
            this.cmbMultipleSelect.FilasQueOcupa = 0;
            this.cmbMultipleSelect.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cmbMultipleSelect.Location = new System.Drawing.Point(5, -14);
            this.cmbMultipleSelect.MaxLength = 0;
            this.cmbMultipleSelect.MinimumSize = new System.Drawing.Size(62, 0);
            this.cmbMultipleSelect.Name = "cmbMultipleSelect";
            this.cmbMultipleSelect.Size = new System.Drawing.Size(62, 43);
            this.cmbMultipleSelect.SoloLectura = false;
            this.cmbMultipleSelect.TabIndex = 2;
            this.cmbMultipleSelect.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.SelectorMultiple;
            this.cmbMultipleSelect.Valor = "";
            this.cmbMultipleSelect.Visible = false;
            // 
            // txtFiltro
            // 
            this.txtFiltro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFiltro.Location = new System.Drawing.Point(3, 4);
            this.txtFiltro.Name = "txtFiltro";
            this.txtFiltro.Properties.Appearance.BorderColor = System.Drawing.Color.LightGray;
            this.txtFiltro.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtFiltro.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.txtFiltro.Properties.Appearance.Options.UseBorderColor = true;
            this.txtFiltro.Properties.Appearance.Options.UseFont = true;
            this.txtFiltro.Properties.Appearance.Options.UseForeColor = true;
            this.txtFiltro.Properties.AutoHeight = false;
            this.txtFiltro.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.txtFiltro.Size = new System.Drawing.Size(56, 24);
            this.txtFiltro.TabIndex = 1;
            this.txtFiltro.TextChanged += new System.EventHandler(this.txtFiltro_TextChanged);
            this.txtFiltro.Enter += new System.EventHandler(this.txtFiltro_Enter);
            this.txtFiltro.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFiltro_KeyDown);
            // 
            // cmbFiltroClaveValor
            // 
            this.cmbFiltroClaveValor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFiltroClaveValor.AutoHideBorder = false;
            this.cmbFiltroClaveValor.BackColor = System.Drawing.SystemColors.Window;
            this.cmbFiltroClaveValor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cmbFiltroClaveValor.ColumnasQueOcupa = 0;
            this.cmbFiltroClaveValor.Etiqueta = "Nombre Campo";
            this.cmbFiltroClaveValor.FilasQueOcupa = 0;
            this.cmbFiltroClaveValor.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cmbFiltroClaveValor.Location = new System.Drawing.Point(3, -14);
            this.cmbFiltroClaveValor.MaxLength = 0;
            this.cmbFiltroClaveValor.MinimumSize = new System.Drawing.Size(62, 0);
            this.cmbFiltroClaveValor.Name = "cmbFiltroClaveValor";
            this.cmbFiltroClaveValor.Size = new System.Drawing.Size(62, 43);
            this.cmbFiltroClaveValor.SoloLectura = false;
            this.cmbFiltroClaveValor.TabIndex = 0;
            this.cmbFiltroClaveValor.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.MultipleSeleccion;
            this.cmbFiltroClaveValor.Valor = "";
            this.cmbFiltroClaveValor.Visible = false;
            // 
            // pnlBuscarEn
            // 
            this.pnlBuscarEn.BackColor = System.Drawing.SystemColors.Window;
            this.pnlBuscarEn.Controls.Add(this.lblEn);
            this.pnlBuscarEn.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBuscarEn.Location = new System.Drawing.Point(155, 0);
            this.pnlBuscarEn.Name = "pnlBuscarEn";
            this.pnlBuscarEn.Size = new System.Drawing.Size(19, 35);
            this.pnlBuscarEn.TabIndex = 6;
            // 
            // lblEn
            // 
            this.lblEn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblEn.AutoSize = true;
            this.lblEn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEn.Location = new System.Drawing.Point(0, 11);
            this.lblEn.Margin = new System.Windows.Forms.Padding(0);
            this.lblEn.Name = "lblEn";
            this.lblEn.Size = new System.Drawing.Size(21, 13);
            this.lblEn.TabIndex = 2;
            this.lblEn.Text = "en";
            // 
            // pnlCmbFiltro
            // 
            this.pnlCmbFiltro.BackColor = System.Drawing.SystemColors.Window;
            this.pnlCmbFiltro.Controls.Add(this.cmbFiltro);
            this.pnlCmbFiltro.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlCmbFiltro.Location = new System.Drawing.Point(174, 0);
            this.pnlCmbFiltro.MinimumSize = new System.Drawing.Size(110, 36);
            this.pnlCmbFiltro.Name = "pnlCmbFiltro";
            this.pnlCmbFiltro.Size = new System.Drawing.Size(110, 36);
            this.pnlCmbFiltro.TabIndex = 6;
            // 
            // cmbFiltro
            // 
            this.cmbFiltro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFiltro.AutoHideBorder = false;
            this.cmbFiltro.BackColor = System.Drawing.SystemColors.Window;
            this.cmbFiltro.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cmbFiltro.ColumnasQueOcupa = 0;
            this.cmbFiltro.EstiloCombo = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFiltro.Etiqueta = "";
            this.cmbFiltro.FilasQueOcupa = 0;
            this.cmbFiltro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbFiltro.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbFiltro.Location = new System.Drawing.Point(0, -14);
            this.cmbFiltro.MaxLength = 0;
            this.cmbFiltro.MinimumSize = new System.Drawing.Size(0, 44);
            this.cmbFiltro.Name = "cmbFiltro";
            this.cmbFiltro.Size = new System.Drawing.Size(110, 44);
            this.cmbFiltro.SoloLectura = false;
            this.cmbFiltro.TabIndex = 4;
            this.cmbFiltro.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.MultipleSeleccion;
            this.cmbFiltro.Valor = "";
            // 
            // pnlLblBuscar
            // 
            this.pnlLblBuscar.BackColor = System.Drawing.SystemColors.Window;
            this.pnlLblBuscar.Controls.Add(this.lblBuscar);
            this.pnlLblBuscar.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLblBuscar.Location = new System.Drawing.Point(43, 0);
            this.pnlLblBuscar.Name = "pnlLblBuscar";
            this.pnlLblBuscar.Size = new System.Drawing.Size(44, 35);
            this.pnlLblBuscar.TabIndex = 6;
            // 
            // lblBuscar
            // 
            this.lblBuscar.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBuscar.AutoSize = true;
            this.lblBuscar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBuscar.Location = new System.Drawing.Point(0, 11);
            this.lblBuscar.Name = "lblBuscar";
            this.lblBuscar.Size = new System.Drawing.Size(46, 13);
            this.lblBuscar.TabIndex = 1;
            this.lblBuscar.Text = "Buscar";
            // 
            // pnlComboModo
            // 
            this.pnlComboModo.BackColor = System.Drawing.SystemColors.Window;
            this.pnlComboModo.Controls.Add(this.cmbModoFiltro);
            this.pnlComboModo.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlComboModo.Location = new System.Drawing.Point(0, 0);
            this.pnlComboModo.Name = "pnlComboModo";
            this.pnlComboModo.Size = new System.Drawing.Size(43, 35);
            this.pnlComboModo.TabIndex = 6;
            this.pnlComboModo.Visible = false;
            // 
            // cmbModoFiltro
            // 
            this.cmbModoFiltro.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cmbModoFiltro.AutoHideBorder = false;
            this.cmbModoFiltro.BackColor = System.Drawing.SystemColors.Window;
            this.cmbModoFiltro.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cmbModoFiltro.ColumnasQueOcupa = 0;
            this.cmbModoFiltro.Etiqueta = "";
            this.cmbModoFiltro.FilasQueOcupa = 0;
            this.cmbModoFiltro.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cmbModoFiltro.Location = new System.Drawing.Point(-1, -14);
            this.cmbModoFiltro.MaxLength = 0;
            this.cmbModoFiltro.MinimumSize = new System.Drawing.Size(0, 43);
            this.cmbModoFiltro.Name = "cmbModoFiltro";
            this.cmbModoFiltro.Size = new System.Drawing.Size(38, 43);
            this.cmbModoFiltro.SoloLectura = false;
            this.cmbModoFiltro.TabIndex = 0;
            this.cmbModoFiltro.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.MultipleSeleccion;
            this.cmbModoFiltro.Valor = "";
            // 
            // pnlBotonesFiltroMultiple
            // 
            this.pnlBotonesFiltroMultiple.AutoSize = true;
            this.pnlBotonesFiltroMultiple.BackColor = System.Drawing.SystemColors.Window;
            this.pnlBotonesFiltroMultiple.Controls.Add(this.pnlBtnLimpiarMultiple);
            this.pnlBotonesFiltroMultiple.Controls.Add(this.pnlBtnMasMultiple);
            this.pnlBotonesFiltroMultiple.Controls.Add(this.pnlBtnMenosMultiple);
            this.pnlBotonesFiltroMultiple.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotonesFiltroMultiple.Location = new System.Drawing.Point(284, 0);
            this.pnlBotonesFiltroMultiple.MinimumSize = new System.Drawing.Size(60, 0);
            this.pnlBotonesFiltroMultiple.Name = "pnlBotonesFiltroMultiple";
            this.pnlBotonesFiltroMultiple.Size = new System.Drawing.Size(90, 34);
            this.pnlBotonesFiltroMultiple.TabIndex = 4;
            this.pnlBotonesFiltroMultiple.Visible = false;
            // 
            // pnlBtnLimpiarMultiple
            // 
            this.pnlBtnLimpiarMultiple.Controls.Add(this.btnLimpiarMultiple);
            this.pnlBtnLimpiarMultiple.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlBtnLimpiarMultiple.Location = new System.Drawing.Point(60, 0);
            this.pnlBtnLimpiarMultiple.Name = "pnlBtnLimpiarMultiple";
            this.pnlBtnLimpiarMultiple.Size = new System.Drawing.Size(30, 34);
            this.pnlBtnLimpiarMultiple.TabIndex = 3;
            this.pnlBtnLimpiarMultiple.Visible = false;
            // 
            // btnLimpiarMultiple
            // 
            this.btnLimpiarMultiple.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnLimpiarMultiple.BackColor = System.Drawing.Color.White;
            this.btnLimpiarMultiple.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLimpiarMultiple.Image = global::Comun.Properties.Resources.flecha_arriba_2;
            this.btnLimpiarMultiple.Location = new System.Drawing.Point(6, 4);
            this.btnLimpiarMultiple.Name = "btnLimpiarMultiple";
            this.btnLimpiarMultiple.Padding = new System.Windows.Forms.Padding(1);
            this.btnLimpiarMultiple.Size = new System.Drawing.Size(24, 24);
            this.btnLimpiarMultiple.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnLimpiarMultiple.TabIndex = 0;
            this.btnLimpiarMultiple.TabStop = false;
            this.btnLimpiarMultiple.Click += new System.EventHandler(this.btnLimpiarMultiple_Click_1);
            // 
            // pnlBtnMasMultiple
            // 
            this.pnlBtnMasMultiple.Controls.Add(this.btnMasMultiple);
            this.pnlBtnMasMultiple.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlBtnMasMultiple.Location = new System.Drawing.Point(30, 0);
            this.pnlBtnMasMultiple.Name = "pnlBtnMasMultiple";
            this.pnlBtnMasMultiple.Size = new System.Drawing.Size(30, 34);
            this.pnlBtnMasMultiple.TabIndex = 2;
            this.pnlBtnMasMultiple.Visible = false;
            // 
            // btnMasMultiple
            // 
            this.btnMasMultiple.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnMasMultiple.BackColor = System.Drawing.Color.LightGray;
            this.btnMasMultiple.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMasMultiple.Image = global::Comun.Properties.Resources.mas_claro;
            this.btnMasMultiple.Location = new System.Drawing.Point(6, 4);
            this.btnMasMultiple.Name = "btnMasMultiple";
            this.btnMasMultiple.Padding = new System.Windows.Forms.Padding(1);
            this.btnMasMultiple.Size = new System.Drawing.Size(24, 24);
            this.btnMasMultiple.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnMasMultiple.TabIndex = 0;
            this.btnMasMultiple.TabStop = false;
            this.btnMasMultiple.Click += new System.EventHandler(this.btnMasMultiple_Click);
            // 
            // pnlBtnMenosMultiple
            // 
            this.pnlBtnMenosMultiple.Controls.Add(this.btnMenosMultiple);
            this.pnlBtnMenosMultiple.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlBtnMenosMultiple.Location = new System.Drawing.Point(0, 0);
            this.pnlBtnMenosMultiple.Name = "pnlBtnMenosMultiple";
            this.pnlBtnMenosMultiple.Size = new System.Drawing.Size(30, 34);
            this.pnlBtnMenosMultiple.TabIndex = 1;
            this.pnlBtnMenosMultiple.Visible = false;
            // 
            // btnMenosMultiple
            // 
            this.btnMenosMultiple.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnMenosMultiple.BackColor = System.Drawing.Color.LightGray;
            this.btnMenosMultiple.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMenosMultiple.Image = global::Comun.Properties.Resources.menos_claro;
            this.btnMenosMultiple.Location = new System.Drawing.Point(6, 4);
            this.btnMenosMultiple.Name = "btnMenosMultiple";
            this.btnMenosMultiple.Padding = new System.Windows.Forms.Padding(1);
            this.btnMenosMultiple.Size = new System.Drawing.Size(24, 24);
            this.btnMenosMultiple.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnMenosMultiple.TabIndex = 0;
            this.btnMenosMultiple.TabStop = false;
            this.btnMenosMultiple.Click += new System.EventHandler(this.btnMenosMultiple_Click);
            // 
            // pnlFiltroConsulta
            // 
            this.pnlFiltroConsulta.AutoSize = true;
            this.pnlFiltroConsulta.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlFiltroConsulta.BackColor = System.Drawing.SystemColors.Window;
            this.pnlFiltroConsulta.Controls.Add(this.lblFiltroConsulta);
            this.pnlFiltroConsulta.Controls.Add(this.cmbFiltroConsulta);
            this.pnlFiltroConsulta.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlFiltroConsulta.Location = new System.Drawing.Point(374, 0);
            this.pnlFiltroConsulta.MinimumSize = new System.Drawing.Size(163, 35);
            this.pnlFiltroConsulta.Name = "pnlFiltroConsulta";
            this.pnlFiltroConsulta.Size = new System.Drawing.Size(163, 35);
            this.pnlFiltroConsulta.TabIndex = 1;
            this.pnlFiltroConsulta.Visible = false;
            // 
            // lblFiltroConsulta
            // 
            this.lblFiltroConsulta.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFiltroConsulta.AutoSize = true;
            this.lblFiltroConsulta.BackColor = System.Drawing.SystemColors.Window;
            this.lblFiltroConsulta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFiltroConsulta.Location = new System.Drawing.Point(1, 11);
            this.lblFiltroConsulta.Name = "lblFiltroConsulta";
            this.lblFiltroConsulta.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblFiltroConsulta.Size = new System.Drawing.Size(46, 13);
            this.lblFiltroConsulta.TabIndex = 0;
            this.lblFiltroConsulta.Text = "Estado";
            this.lblFiltroConsulta.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbFiltroConsulta
            // 
            this.cmbFiltroConsulta.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmbFiltroConsulta.AutoHideBorder = false;
            this.cmbFiltroConsulta.BackColor = System.Drawing.SystemColors.Window;
            this.cmbFiltroConsulta.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cmbFiltroConsulta.ColumnasQueOcupa = 0;
            this.cmbFiltroConsulta.Etiqueta = "";
            this.cmbFiltroConsulta.FilasQueOcupa = 0;
            this.cmbFiltroConsulta.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cmbFiltroConsulta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cmbFiltroConsulta.Location = new System.Drawing.Point(49, -14);
            this.cmbFiltroConsulta.MaxLength = 0;
            this.cmbFiltroConsulta.MinimumSize = new System.Drawing.Size(0, 43);
            this.cmbFiltroConsulta.Name = "cmbFiltroConsulta";
            this.cmbFiltroConsulta.Size = new System.Drawing.Size(112, 43);
            this.cmbFiltroConsulta.SoloLectura = false;
            this.cmbFiltroConsulta.TabIndex = 1;
            this.cmbFiltroConsulta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.MultipleSeleccion;
            this.cmbFiltroConsulta.Valor = "";
            // 
            // pnlFiltrosExtras
            // 
            this.pnlFiltrosExtras.AutoSize = true;
            this.pnlFiltrosExtras.BackColor = System.Drawing.SystemColors.Window;
            this.pnlFiltrosExtras.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlFiltrosExtras.Location = new System.Drawing.Point(537, 0);
            this.pnlFiltrosExtras.Name = "pnlFiltrosExtras";
            this.pnlFiltrosExtras.Size = new System.Drawing.Size(0, 34);
            this.pnlFiltrosExtras.TabIndex = 2;
            // 
            // pnlFechas
            // 
            this.pnlFechas.AutoSize = true;
            this.pnlFechas.Controls.Add(this.pnlPersonalizados);
            this.pnlFechas.Controls.Add(this.pnlCmbFechas);
            this.pnlFechas.Controls.Add(this.pnlFiltroFechas);
            this.pnlFechas.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlFechas.Location = new System.Drawing.Point(537, 0);
            this.pnlFechas.Name = "pnlFechas";
            this.pnlFechas.Size = new System.Drawing.Size(469, 34);
            this.pnlFechas.TabIndex = 3;
            this.pnlFechas.Visible = false;
            // 
            // pnlPersonalizados
            // 
            this.pnlPersonalizados.BackColor = System.Drawing.SystemColors.Window;
            this.pnlPersonalizados.Controls.Add(this.pictureBox1);
            this.pnlPersonalizados.Controls.Add(this.cbxPeriodo);
            this.pnlPersonalizados.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPersonalizados.Location = new System.Drawing.Point(0, 0);
            this.pnlPersonalizados.Name = "pnlPersonalizados";
            this.pnlPersonalizados.Size = new System.Drawing.Size(139, 34);
            this.pnlPersonalizados.TabIndex = 4;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(6, 11);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(3, 9, 3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(15, 15);
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            // 
            // cbxPeriodo
            // 
            this.cbxPeriodo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxPeriodo.AutoHideBorder = false;
            this.cbxPeriodo.BackColor = System.Drawing.SystemColors.Window;
            this.cbxPeriodo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cbxPeriodo.ColumnasQueOcupa = 0;
            this.cbxPeriodo.Etiqueta = "";
            this.cbxPeriodo.FilasQueOcupa = 0;
            this.cbxPeriodo.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cbxPeriodo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbxPeriodo.Location = new System.Drawing.Point(24, -14);
            this.cbxPeriodo.MaxLength = 0;
            this.cbxPeriodo.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbxPeriodo.Name = "cbxPeriodo";
            this.cbxPeriodo.Size = new System.Drawing.Size(112, 43);
            this.cbxPeriodo.SoloLectura = false;
            this.cbxPeriodo.TabIndex = 2;
            this.cbxPeriodo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.MultipleSeleccion;
            this.cbxPeriodo.Valor = "";
            // 
            // pnlCmbFechas
            // 
            this.pnlCmbFechas.BackColor = System.Drawing.SystemColors.Window;
            this.pnlCmbFechas.Controls.Add(this.pbDerecha);
            this.pnlCmbFechas.Controls.Add(this.pbIzquierda);
            this.pnlCmbFechas.Controls.Add(this.dtpHasta);
            this.pnlCmbFechas.Controls.Add(this.dtpDesde);
            this.pnlCmbFechas.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlCmbFechas.Location = new System.Drawing.Point(139, 0);
            this.pnlCmbFechas.Margin = new System.Windows.Forms.Padding(7, 3, 3, 3);
            this.pnlCmbFechas.Name = "pnlCmbFechas";
            this.pnlCmbFechas.Size = new System.Drawing.Size(200, 34);
            this.pnlCmbFechas.TabIndex = 4;
            // 
            // pbDerecha
            // 
            this.pbDerecha.Image = global::Comun.Properties.Resources.fechas_derecha;
            this.pbDerecha.Location = new System.Drawing.Point(183, 9);
            this.pbDerecha.Margin = new System.Windows.Forms.Padding(3, 9, 3, 3);
            this.pbDerecha.Name = "pbDerecha";
            this.pbDerecha.Size = new System.Drawing.Size(15, 15);
            this.pbDerecha.TabIndex = 14;
            this.pbDerecha.TabStop = false;
            this.pbDerecha.Click += new System.EventHandler(this.pbDerecha_Click);
            // 
            // pbIzquierda
            // 
            this.pbIzquierda.Image = global::Comun.Properties.Resources.fechas_izquierda;
            this.pbIzquierda.Location = new System.Drawing.Point(1, 9);
            this.pbIzquierda.Margin = new System.Windows.Forms.Padding(3, 9, 3, 3);
            this.pbIzquierda.Name = "pbIzquierda";
            this.pbIzquierda.Size = new System.Drawing.Size(15, 15);
            this.pbIzquierda.TabIndex = 13;
            this.pbIzquierda.TabStop = false;
            this.pbIzquierda.Click += new System.EventHandler(this.pbIzquierda_Click);
            // 
            // dtpHasta
            // 
            this.dtpHasta.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.dtpHasta.AutoHideBorder = false;
            this.dtpHasta.BackColor = System.Drawing.SystemColors.Window;
            this.dtpHasta.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dtpHasta.ColumnasQueOcupa = 0;
            this.dtpHasta.Etiqueta = "";
            this.dtpHasta.FilasQueOcupa = 0;
            this.dtpHasta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dtpHasta.Location = new System.Drawing.Point(98, -14);
            this.dtpHasta.MaxLength = 0;
            this.dtpHasta.MinimumSize = new System.Drawing.Size(0, 20);
            this.dtpHasta.Name = "dtpHasta";
            this.dtpHasta.Size = new System.Drawing.Size(84, 43);
            this.dtpHasta.SoloLectura = false;
            this.dtpHasta.TabIndex = 0;
            this.dtpHasta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dtpHasta.Valor = null;
            // 
            // dtpDesde
            // 
            this.dtpDesde.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.dtpDesde.AutoHideBorder = false;
            this.dtpDesde.BackColor = System.Drawing.SystemColors.Window;
            this.dtpDesde.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dtpDesde.ColumnasQueOcupa = 0;
            this.dtpDesde.Etiqueta = "";
            this.dtpDesde.FilasQueOcupa = 0;
            this.dtpDesde.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dtpDesde.Location = new System.Drawing.Point(14, -14);
            this.dtpDesde.MaxLength = 0;
            this.dtpDesde.MinimumSize = new System.Drawing.Size(0, 43);
            this.dtpDesde.Name = "dtpDesde";
            this.dtpDesde.Size = new System.Drawing.Size(84, 43);
            this.dtpDesde.SoloLectura = false;
            this.dtpDesde.TabIndex = 1;
            this.dtpDesde.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dtpDesde.Valor = null;
            // 
            // pnlFiltroFechas
            // 
            this.pnlFiltroFechas.BackColor = System.Drawing.SystemColors.Window;
            this.pnlFiltroFechas.Controls.Add(this.cmbFiltroFecha);
            this.pnlFiltroFechas.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlFiltroFechas.Location = new System.Drawing.Point(339, 0);
            this.pnlFiltroFechas.Name = "pnlFiltroFechas";
            this.pnlFiltroFechas.Size = new System.Drawing.Size(130, 34);
            this.pnlFiltroFechas.TabIndex = 6;
            this.pnlFiltroFechas.Visible = false;
            // 
            // cmbFiltroFecha
            // 
            this.cmbFiltroFecha.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.cmbFiltroFecha.AutoHideBorder = false;
            this.cmbFiltroFecha.BackColor = System.Drawing.SystemColors.Window;
            this.cmbFiltroFecha.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cmbFiltroFecha.ColumnasQueOcupa = 0;
            this.cmbFiltroFecha.Etiqueta = "";
            this.cmbFiltroFecha.FilasQueOcupa = 0;
            this.cmbFiltroFecha.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cmbFiltroFecha.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cmbFiltroFecha.Location = new System.Drawing.Point(4, -14);
            this.cmbFiltroFecha.MaxLength = 0;
            this.cmbFiltroFecha.MinimumSize = new System.Drawing.Size(0, 43);
            this.cmbFiltroFecha.Name = "cmbFiltroFecha";
            this.cmbFiltroFecha.Size = new System.Drawing.Size(123, 43);
            this.cmbFiltroFecha.SoloLectura = false;
            this.cmbFiltroFecha.TabIndex = 0;
            this.cmbFiltroFecha.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.MultipleSeleccion;
            this.cmbFiltroFecha.Valor = "";
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonera.BackColor = System.Drawing.SystemColors.Window;
            this.pnlBotonera.Controls.Add(this.btnLanzarFiltro);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotonera.Location = new System.Drawing.Point(1039, 0);
            this.pnlBotonera.MinimumSize = new System.Drawing.Size(65, 35);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(65, 35);
            this.pnlBotonera.TabIndex = 1;
            this.pnlBotonera.Visible = false;
            // 
            // btnLanzarFiltro
            // 
            this.btnLanzarFiltro.Appearance.Options.UseTextOptions = true;
            this.btnLanzarFiltro.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnLanzarFiltro.Location = new System.Drawing.Point(6, 4);
            this.btnLanzarFiltro.LookAndFeel.SkinName = "WelleToBotones";
            this.btnLanzarFiltro.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnLanzarFiltro.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnLanzarFiltro.Name = "btnLanzarFiltro";
            this.btnLanzarFiltro.Size = new System.Drawing.Size(59, 28);
            this.btnLanzarFiltro.TabIndex = 8;
            this.btnLanzarFiltro.Text = "&Buscar";
            this.btnLanzarFiltro.ToolTip = "Pulsa para buscar";
            this.btnLanzarFiltro.Click += new System.EventHandler(this.btnLanzarFiltro_Click);
            // 
            // pnlTipoSeleccion
            // 
            this.pnlTipoSeleccion.BackColor = System.Drawing.SystemColors.Window;
            this.pnlTipoSeleccion.Controls.Add(this.btnSelMultiple);
            this.pnlTipoSeleccion.Controls.Add(this.btnSelSimple);
            this.pnlTipoSeleccion.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTipoSeleccion.Location = new System.Drawing.Point(1104, 0);
            this.pnlTipoSeleccion.Name = "pnlTipoSeleccion";
            this.pnlTipoSeleccion.Size = new System.Drawing.Size(60, 34);
            this.pnlTipoSeleccion.TabIndex = 5;
            this.pnlTipoSeleccion.Visible = false;
            // 
            // btnSelMultiple
            // 
            this.btnSelMultiple.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSelMultiple.BackColor = System.Drawing.Color.White;
            this.btnSelMultiple.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelMultiple.Location = new System.Drawing.Point(32, 5);
            this.btnSelMultiple.Name = "btnSelMultiple";
            this.btnSelMultiple.Padding = new System.Windows.Forms.Padding(1);
            this.btnSelMultiple.Size = new System.Drawing.Size(24, 24);
            this.btnSelMultiple.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnSelMultiple.TabIndex = 1;
            this.btnSelMultiple.TabStop = false;
            this.btnSelMultiple.Click += new System.EventHandler(this.btnSelMultiple_Click);
            // 
            // btnSelSimple
            // 
            this.btnSelSimple.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSelSimple.BackColor = System.Drawing.Color.White;
            this.btnSelSimple.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelSimple.Location = new System.Drawing.Point(5, 5);
            this.btnSelSimple.Name = "btnSelSimple";
            this.btnSelSimple.Padding = new System.Windows.Forms.Padding(1);
            this.btnSelSimple.Size = new System.Drawing.Size(24, 24);
            this.btnSelSimple.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnSelSimple.TabIndex = 0;
            this.btnSelSimple.TabStop = false;
            this.btnSelSimple.Click += new System.EventHandler(this.btnSelSimple_Click);
            // 
            // pnlFiltroColor
            // 
            this.pnlFiltroColor.BackColor = System.Drawing.SystemColors.Window;
            this.pnlFiltroColor.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlFiltroColor.Instancia = null;
            this.pnlFiltroColor.Location = new System.Drawing.Point(1006, 0);
            this.pnlFiltroColor.Name = "pnlFiltroColor";
            this.pnlFiltroColor.Size = new System.Drawing.Size(33, 34);
            this.pnlFiltroColor.TabIndex = 9;
            this.pnlFiltroColor.Visible = false;
            // 
            // pnlFiltro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.Controls.Add(this.pnlBuscar);
            this.Controls.Add(this.pnlBotonesFiltroMultiple);
            this.Controls.Add(this.pnlFiltroConsulta);
            this.Controls.Add(this.pnlFiltrosExtras);
            this.Controls.Add(this.pnlFechas);
            this.Controls.Add(this.pnlFiltroColor);
            this.Controls.Add(this.pnlBotonera);
            this.Controls.Add(this.pnlTipoSeleccion);
            this.Name = "pnlFiltro";
            this.Size = new System.Drawing.Size(1164, 34);
            this.menuConfigBusquedaRapida.ResumeLayout(false);
            this.pnlBuscar.ResumeLayout(false);
            this.pnlTxtFiltro.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtFiltro.Properties)).EndInit();
            this.pnlBuscarEn.ResumeLayout(false);
            this.pnlBuscarEn.PerformLayout();
            this.pnlCmbFiltro.ResumeLayout(false);
            this.pnlLblBuscar.ResumeLayout(false);
            this.pnlLblBuscar.PerformLayout();
            this.pnlComboModo.ResumeLayout(false);
            this.pnlBotonesFiltroMultiple.ResumeLayout(false);
            this.pnlBtnLimpiarMultiple.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnLimpiarMultiple)).EndInit();
            this.pnlBtnMasMultiple.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnMasMultiple)).EndInit();
            this.pnlBtnMenosMultiple.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnMenosMultiple)).EndInit();
            this.pnlFiltroConsulta.ResumeLayout(false);
            this.pnlFiltroConsulta.PerformLayout();
            this.pnlFechas.ResumeLayout(false);
            this.pnlPersonalizados.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlCmbFechas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbDerecha)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIzquierda)).EndInit();
            this.pnlFiltroFechas.ResumeLayout(false);
            this.pnlBotonera.ResumeLayout(false);
            this.pnlTipoSeleccion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSelMultiple)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelSimple)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlBuscar;
        private DevExpress.XtraEditors.TextEdit txtFiltro;
        private System.Windows.Forms.Label lblEn;
        private System.Windows.Forms.Label lblBuscar;
        private System.Windows.Forms.Timer tmrFiltrar;
        private System.Windows.Forms.Panel pnlFechas;

        private System.Windows.Forms.Panel pnlFiltroConsulta;
        private System.Windows.Forms.Label lblFiltroConsulta;
        private System.Windows.Forms.Panel pnlCmbFechas;
        private System.Windows.Forms.Panel pnlFiltroFechas;
        private System.Windows.Forms.Panel pnlBotonesFiltroMultiple;
        private System.Windows.Forms.PictureBox btnMenosMultiple;
        private System.Windows.Forms.Panel pnlBtnMenosMultiple;
        private System.Windows.Forms.Panel pnlBtnMasMultiple;
        private System.Windows.Forms.PictureBox btnMasMultiple;
        public System.Windows.Forms.Panel pnlFiltrosExtras;
        private System.Windows.Forms.ContextMenuStrip menuConfigBusquedaRapida;
        private System.Windows.Forms.ToolStripMenuItem menuItemPersonalizarFiltroRapido;
        private System.Windows.Forms.Panel pnlBotonera;
        private Controles.IxraLix.DaltaVia btnLanzarFiltro;
        private System.Windows.Forms.Panel pnlLblBuscar;
        private System.Windows.Forms.Panel pnlCmbFiltro;
        private System.Windows.Forms.Panel pnlBuscarEn;
        private System.Windows.Forms.Panel pnlTxtFiltro;
        private System.Windows.Forms.Panel pnlBtnLimpiarMultiple;
        private System.Windows.Forms.PictureBox btnLimpiarMultiple;
        private System.Windows.Forms.Panel pnlTipoSeleccion;
        private System.Windows.Forms.PictureBox btnSelSimple;
        private System.Windows.Forms.PictureBox btnSelMultiple;
        private System.Windows.Forms.Panel pnlPersonalizados;
        public Comun.pnlFiltroColor pnlFiltroColor;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ContextMenuStrip mnuFiltroColor;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel pnlComboModo;

        #region Controles

        public Controles.MNCampo cmbFiltroClaveValor;
        public Controles.MNCampo cmbModoFiltro;
        public Controles.MNCampo cmbFiltro;
        public Controles.MNCampo cmbFiltroConsulta;
        public Controles.MNCampo cbxPeriodo;
        public Controles.MNCampo cmbFiltroFecha;
        public Controles.MNCampo dtpHasta;
        public Controles.MNCampo dtpDesde;
        public Controles.MNCampo cmbMultipleSelect;
        private System.Windows.Forms.PictureBox pbDerecha;
        private System.Windows.Forms.PictureBox pbIzquierda;

        #endregion Controles
    }
}
