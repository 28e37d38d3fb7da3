namespace Comun
{
    partial class frmSeleccionarFicha
    {
        private System.ComponentModel.IContainer components = null;

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlPrincipal = new System.Windows.Forms.Panel();
            this.tabTipos = new Comun.TabWithNoHeader();
            this.tabClientes = new System.Windows.Forms.TabPage();
            this.gridClientes = new Controles.IxraLix.GarraNix();
            this.lblCrearFichaYSeleccionar = new System.Windows.Forms.LinkLabel();
            this.pnlPieClientes = new System.Windows.Forms.Panel();
            this.btnOpciones = new System.Windows.Forms.Button();
            this.lbSeleccionadosCli = new System.Windows.Forms.Label();
            this.pnlBusquedaClientes = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtFiltroCliente = new System.Windows.Forms.TextBox();
            this.lblEnCliente = new System.Windows.Forms.Label();
            this.cmbFiltroCliente = new System.Windows.Forms.ComboBox();
            this.chkCoincidenciaExactaCliente = new System.Windows.Forms.CheckBox();
            this.pnlTipoCliente = new System.Windows.Forms.Panel();
            this.cmbTipoCliente = new System.Windows.Forms.ComboBox();
            this.pnlTipoBD = new System.Windows.Forms.Panel();
            this.cmbTipoBD = new System.Windows.Forms.ComboBox();
            this.tabExpedientes = new System.Windows.Forms.TabPage();
            this.gridExpedientes = new Controles.IxraLix.GarraNix();
            this.pnlPieExpedientes = new System.Windows.Forms.Panel();
            this.btnOpcionesExp = new System.Windows.Forms.Button();
            this.lbSeleccionadosExp = new System.Windows.Forms.Label();
            this.pnlFiltroMultipleExpediente = new Comun.pnlFiltroMultiple();
            this.pnlFiltroExpedientes = new System.Windows.Forms.Panel();
            this.txtFiltroExp = new System.Windows.Forms.TextBox();
            this.cmbFiltroExp = new System.Windows.Forms.ComboBox();
            this.chkCoincidenciaExactaExp = new System.Windows.Forms.CheckBox();
            this.cmbEstadoExp = new System.Windows.Forms.ComboBox();
            this.chkAñoExp = new System.Windows.Forms.CheckBox();
            this.nmrAñoExp = new System.Windows.Forms.NumericUpDown();
            this.pnlOpcionesAdicionales = new System.Windows.Forms.Panel();
            this.pnlActuaciones = new System.Windows.Forms.Panel();
            this.cmbCrearActuacion = new System.Windows.Forms.RadioButton();
            this.btnOpcionesAvanzadas = new System.Windows.Forms.Button();
            this.cmbAsociarExistente = new System.Windows.Forms.RadioButton();
            this.cmbAsociarADocumentacion = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnSeleccionar = new System.Windows.Forms.Button();
            this.btnGenerarXML = new System.Windows.Forms.Button();
            this.btnAbrirDashboard = new System.Windows.Forms.Button();
            this.btnMisTareas = new System.Windows.Forms.Button();
            this.btnEmpresa = new System.Windows.Forms.Button();
            this.btnModificar = new System.Windows.Forms.Button();
            this.btnBaja = new System.Windows.Forms.Button();
            this.btnAltas = new System.Windows.Forms.Button();
            this.pnlBotonesVista = new System.Windows.Forms.Panel();
            this.btnVistaSimple = new System.Windows.Forms.Button();
            this.btnVistaMultiple = new System.Windows.Forms.Button();
            this.btnVistaSimple2 = new System.Windows.Forms.Button();
            this.btnVistaMultiple2 = new System.Windows.Forms.Button();
            this.menuOpciones = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuActuacionBloque = new System.Windows.Forms.ToolStripMenuItem();
            this.tmrFiltrar = new System.Windows.Forms.Timer(this.components);
            this.pnlPrincipal.SuspendLayout();
            this.tabTipos.SuspendLayout();
            this.tabClientes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridClientes)).BeginInit();
            this.pnlPieClientes.SuspendLayout();
            this.pnlBusquedaClientes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlTipoCliente.SuspendLayout();
            this.pnlTipoBD.SuspendLayout();
            this.tabExpedientes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridExpedientes)).BeginInit();
            this.pnlPieExpedientes.SuspendLayout();
            this.pnlFiltroExpedientes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmrAñoExp)).BeginInit();
            this.pnlActuaciones.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlBotonesVista.SuspendLayout();
            this.menuOpciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.tabTipos);
            this.pnlPrincipal.Controls.Add(this.pnlOpcionesAdicionales);
            this.pnlPrincipal.Controls.Add(this.pnlActuaciones);
            this.pnlPrincipal.Controls.Add(this.panel1);
            this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 0);
            this.pnlPrincipal.Name = "pnlPrincipal";
            this.pnlPrincipal.Size = new System.Drawing.Size(984, 561);
            this.pnlPrincipal.TabIndex = 0;
            // 
            // tabTipos
            // 
            this.tabTipos.Controls.Add(this.tabClientes);
            this.tabTipos.Controls.Add(this.tabExpedientes);
            this.tabTipos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabTipos.Location = new System.Drawing.Point(0, 0);
            this.tabTipos.Name = "tabTipos";
            this.tabTipos.SelectedIndex = 0;
            this.tabTipos.Size = new System.Drawing.Size(984, 433);
            this.tabTipos.TabIndex = 0;
            this.tabTipos.SelectedIndexChanged += new System.EventHandler(this.tabTipos_SelectedIndexChanged);
            // 
            // tabClientes
            // 
            this.tabClientes.Controls.Add(this.gridClientes);
            this.tabClientes.Controls.Add(this.lblCrearFichaYSeleccionar);
            this.tabClientes.Controls.Add(this.pnlPieClientes);
            this.tabClientes.Controls.Add(this.pnlBusquedaClientes);
            this.tabClientes.Location = new System.Drawing.Point(4, 22);
            this.tabClientes.Name = "tabClientes";
            this.tabClientes.Size = new System.Drawing.Size(976, 407);
            this.tabClientes.TabIndex = 0;
            this.tabClientes.Text = "Fichas";
            // 
            // gridClientes
            // 
            this.gridClientes.AllowUserToAddRows = false;
            this.gridClientes.AllowUserToDeleteRows = false;
            this.gridClientes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridClientes.Location = new System.Drawing.Point(0, 56);
            this.gridClientes.MultiSelect = false;
            this.gridClientes.Name = "gridClientes";
            this.gridClientes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridClientes.Size = new System.Drawing.Size(976, 321);
            this.gridClientes.TabIndex = 1;
            this.gridClientes.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            this.gridClientes.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridClientes_CellFormatting);
            this.gridClientes.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridClientes_CellValueChanged);
            // 
            // lblCrearFichaYSeleccionar
            // 
            this.lblCrearFichaYSeleccionar.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCrearFichaYSeleccionar.Location = new System.Drawing.Point(0, 36);
            this.lblCrearFichaYSeleccionar.Name = "lblCrearFichaYSeleccionar";
            this.lblCrearFichaYSeleccionar.Size = new System.Drawing.Size(976, 20);
            this.lblCrearFichaYSeleccionar.TabIndex = 3;
            this.lblCrearFichaYSeleccionar.TabStop = true;
            this.lblCrearFichaYSeleccionar.Text = "Crear ficha y seleccionar";
            this.lblCrearFichaYSeleccionar.Visible = false;
            this.lblCrearFichaYSeleccionar.Click += new System.EventHandler(this.lblCrearFichaYSeleccionar_Click);
            // 
            // pnlPieClientes
            // 
            this.pnlPieClientes.Controls.Add(this.btnOpciones);
            this.pnlPieClientes.Controls.Add(this.lbSeleccionadosCli);
            this.pnlPieClientes.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPieClientes.Location = new System.Drawing.Point(0, 377);
            this.pnlPieClientes.Name = "pnlPieClientes";
            this.pnlPieClientes.Size = new System.Drawing.Size(976, 30);
            this.pnlPieClientes.TabIndex = 2;
            // 
            // btnOpciones
            // 
            this.btnOpciones.Location = new System.Drawing.Point(3, 3);
            this.btnOpciones.Name = "btnOpciones";
            this.btnOpciones.Size = new System.Drawing.Size(90, 24);
            this.btnOpciones.TabIndex = 0;
            this.btnOpciones.Text = "Opciones";
            this.btnOpciones.UseVisualStyleBackColor = true;
            this.btnOpciones.Click += new System.EventHandler(this.btnOpciones_Click);
            // 
            // lbSeleccionadosCli
            // 
            this.lbSeleccionadosCli.AutoSize = true;
            this.lbSeleccionadosCli.Location = new System.Drawing.Point(100, 8);
            this.lbSeleccionadosCli.Name = "lbSeleccionadosCli";
            this.lbSeleccionadosCli.TabIndex = 1;
            this.lbSeleccionadosCli.Text = "Registros Seleccionados: 0";
            this.lbSeleccionadosCli.Visible = false;
            // 
            // pnlBusquedaClientes
            // 
            this.pnlBusquedaClientes.Controls.Add(this.pictureBox1);
            this.pnlBusquedaClientes.Controls.Add(this.txtFiltroCliente);
            this.pnlBusquedaClientes.Controls.Add(this.lblEnCliente);
            this.pnlBusquedaClientes.Controls.Add(this.cmbFiltroCliente);
            this.pnlBusquedaClientes.Controls.Add(this.chkCoincidenciaExactaCliente);
            this.pnlBusquedaClientes.Controls.Add(this.pnlTipoCliente);
            this.pnlBusquedaClientes.Controls.Add(this.pnlTipoBD);
            this.pnlBusquedaClientes.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBusquedaClientes.Location = new System.Drawing.Point(0, 0);
            this.pnlBusquedaClientes.Name = "pnlBusquedaClientes";
            this.pnlBusquedaClientes.Size = new System.Drawing.Size(976, 36);
            this.pnlBusquedaClientes.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(6, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 20);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // txtFiltroCliente
            // 
            this.txtFiltroCliente.Location = new System.Drawing.Point(30, 8);
            this.txtFiltroCliente.Name = "txtFiltroCliente";
            this.txtFiltroCliente.Size = new System.Drawing.Size(250, 20);
            this.txtFiltroCliente.TabIndex = 0;
            this.txtFiltroCliente.TextChanged += new System.EventHandler(this.txtFiltroCliente_TextChanged);
            this.txtFiltroCliente.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFiltroCliente_KeyDown);
            // 
            // lblEnCliente
            // 
            this.lblEnCliente.AutoSize = true;
            this.lblEnCliente.Location = new System.Drawing.Point(286, 11);
            this.lblEnCliente.Name = "lblEnCliente";
            this.lblEnCliente.TabIndex = 1;
            this.lblEnCliente.Text = "en";
            // 
            // cmbFiltroCliente
            // 
            this.cmbFiltroCliente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFiltroCliente.Location = new System.Drawing.Point(308, 8);
            this.cmbFiltroCliente.Name = "cmbFiltroCliente";
            this.cmbFiltroCliente.Size = new System.Drawing.Size(140, 21);
            this.cmbFiltroCliente.TabIndex = 2;
            this.cmbFiltroCliente.SelectedIndexChanged += new System.EventHandler(this.cmbFiltroCliente_SelectedIndexChanged);
            // 
            // chkCoincidenciaExactaCliente
            // 
            this.chkCoincidenciaExactaCliente.AutoSize = true;
            this.chkCoincidenciaExactaCliente.Location = new System.Drawing.Point(456, 10);
            this.chkCoincidenciaExactaCliente.Name = "chkCoincidenciaExactaCliente";
            this.chkCoincidenciaExactaCliente.TabIndex = 3;
            this.chkCoincidenciaExactaCliente.Text = "Exacta";
            this.chkCoincidenciaExactaCliente.UseVisualStyleBackColor = true;
            this.chkCoincidenciaExactaCliente.CheckedChanged += new System.EventHandler(this.chkCoincidenciaExactaCliente_CheckedChanged);
            // 
            // pnlTipoCliente
            // 
            this.pnlTipoCliente.Controls.Add(this.cmbTipoCliente);
            this.pnlTipoCliente.Location = new System.Drawing.Point(530, 3);
            this.pnlTipoCliente.Name = "pnlTipoCliente";
            this.pnlTipoCliente.Size = new System.Drawing.Size(180, 30);
            this.pnlTipoCliente.TabIndex = 4;
            // 
            // cmbTipoCliente
            // 
            this.cmbTipoCliente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoCliente.Location = new System.Drawing.Point(3, 5);
            this.cmbTipoCliente.Name = "cmbTipoCliente";
            this.cmbTipoCliente.Size = new System.Drawing.Size(170, 21);
            this.cmbTipoCliente.TabIndex = 0;
            this.cmbTipoCliente.SelectedIndexChanged += new System.EventHandler(this.cmbTipoCliente_SelectedIndexChanged);
            // 
            // pnlTipoBD
            // 
            this.pnlTipoBD.Controls.Add(this.cmbTipoBD);
            this.pnlTipoBD.Location = new System.Drawing.Point(716, 3);
            this.pnlTipoBD.Name = "pnlTipoBD";
            this.pnlTipoBD.Size = new System.Drawing.Size(180, 30);
            this.pnlTipoBD.TabIndex = 5;
            // 
            // cmbTipoBD
            // 
            this.cmbTipoBD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoBD.Location = new System.Drawing.Point(3, 5);
            this.cmbTipoBD.Name = "cmbTipoBD";
            this.cmbTipoBD.Size = new System.Drawing.Size(170, 21);
            this.cmbTipoBD.TabIndex = 0;
            this.cmbTipoBD.SelectedIndexChanged += new System.EventHandler(this.cmbTipoCliente_SelectedIndexChanged);
            // 
            // tabExpedientes
            // 
            this.tabExpedientes.Controls.Add(this.gridExpedientes);
            this.tabExpedientes.Controls.Add(this.pnlPieExpedientes);
            this.tabExpedientes.Controls.Add(this.pnlFiltroMultipleExpediente);
            this.tabExpedientes.Controls.Add(this.pnlFiltroExpedientes);
            this.tabExpedientes.Location = new System.Drawing.Point(4, 22);
            this.tabExpedientes.Name = "tabExpedientes";
            this.tabExpedientes.Size = new System.Drawing.Size(976, 407);
            this.tabExpedientes.TabIndex = 1;
            this.tabExpedientes.Text = "Expedientes";
            // 
            // gridExpedientes
            // 
            this.gridExpedientes.AllowUserToAddRows = false;
            this.gridExpedientes.AllowUserToDeleteRows = false;
            this.gridExpedientes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridExpedientes.Location = new System.Drawing.Point(0, 72);
            this.gridExpedientes.MultiSelect = false;
            this.gridExpedientes.Name = "gridExpedientes";
            this.gridExpedientes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridExpedientes.Size = new System.Drawing.Size(976, 305);
            this.gridExpedientes.TabIndex = 2;
            this.gridExpedientes.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            // 
            // pnlPieExpedientes
            // 
            this.pnlPieExpedientes.Controls.Add(this.btnOpcionesExp);
            this.pnlPieExpedientes.Controls.Add(this.lbSeleccionadosExp);
            this.pnlPieExpedientes.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPieExpedientes.Location = new System.Drawing.Point(0, 377);
            this.pnlPieExpedientes.Name = "pnlPieExpedientes";
            this.pnlPieExpedientes.Size = new System.Drawing.Size(976, 30);
            this.pnlPieExpedientes.TabIndex = 3;
            // 
            // btnOpcionesExp
            // 
            this.btnOpcionesExp.Location = new System.Drawing.Point(3, 3);
            this.btnOpcionesExp.Name = "btnOpcionesExp";
            this.btnOpcionesExp.Size = new System.Drawing.Size(90, 24);
            this.btnOpcionesExp.TabIndex = 0;
            this.btnOpcionesExp.Text = "Opciones";
            this.btnOpcionesExp.UseVisualStyleBackColor = true;
            this.btnOpcionesExp.Click += new System.EventHandler(this.btnOpciones_Click);
            // 
            // lbSeleccionadosExp
            // 
            this.lbSeleccionadosExp.AutoSize = true;
            this.lbSeleccionadosExp.Location = new System.Drawing.Point(100, 8);
            this.lbSeleccionadosExp.Name = "lbSeleccionadosExp";
            this.lbSeleccionadosExp.TabIndex = 1;
            this.lbSeleccionadosExp.Text = "Registros Seleccionados: 0";
            this.lbSeleccionadosExp.Visible = false;
            // 
            // pnlFiltroMultipleExpediente
            // 
            this.pnlFiltroMultipleExpediente.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFiltroMultipleExpediente.Location = new System.Drawing.Point(0, 36);
            this.pnlFiltroMultipleExpediente.Name = "pnlFiltroMultipleExpediente";
            this.pnlFiltroMultipleExpediente.Size = new System.Drawing.Size(976, 36);
            this.pnlFiltroMultipleExpediente.TabIndex = 1;
            this.pnlFiltroMultipleExpediente.Visible = false;
            this.pnlFiltroMultipleExpediente.FiltroCambiado += new Comun.pnlFiltro.FiltroCambiadoHandler(this.pnlFiltroMultipleExpediente_FiltroCambiado);
            // 
            // pnlFiltroExpedientes
            // 
            this.pnlFiltroExpedientes.Controls.Add(this.txtFiltroExp);
            this.pnlFiltroExpedientes.Controls.Add(this.cmbFiltroExp);
            this.pnlFiltroExpedientes.Controls.Add(this.chkCoincidenciaExactaExp);
            this.pnlFiltroExpedientes.Controls.Add(this.cmbEstadoExp);
            this.pnlFiltroExpedientes.Controls.Add(this.chkAñoExp);
            this.pnlFiltroExpedientes.Controls.Add(this.nmrAñoExp);
            this.pnlFiltroExpedientes.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFiltroExpedientes.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltroExpedientes.Name = "pnlFiltroExpedientes";
            this.pnlFiltroExpedientes.Size = new System.Drawing.Size(976, 36);
            this.pnlFiltroExpedientes.TabIndex = 0;
            // 
            // txtFiltroExp
            // 
            this.txtFiltroExp.Location = new System.Drawing.Point(6, 8);
            this.txtFiltroExp.Name = "txtFiltroExp";
            this.txtFiltroExp.Size = new System.Drawing.Size(250, 20);
            this.txtFiltroExp.TabIndex = 0;
            this.txtFiltroExp.TextChanged += new System.EventHandler(this.txtFiltroExp_TextChanged);
            this.txtFiltroExp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFiltroExp_KeyDown);
            // 
            // cmbFiltroExp
            // 
            this.cmbFiltroExp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFiltroExp.Location = new System.Drawing.Point(262, 8);
            this.cmbFiltroExp.Name = "cmbFiltroExp";
            this.cmbFiltroExp.Size = new System.Drawing.Size(160, 21);
            this.cmbFiltroExp.TabIndex = 1;
            this.cmbFiltroExp.SelectedIndexChanged += new System.EventHandler(this.cmbFiltroExp_SelectedIndexChanged);
            // 
            // chkCoincidenciaExactaExp
            // 
            this.chkCoincidenciaExactaExp.AutoSize = true;
            this.chkCoincidenciaExactaExp.Location = new System.Drawing.Point(430, 10);
            this.chkCoincidenciaExactaExp.Name = "chkCoincidenciaExactaExp";
            this.chkCoincidenciaExactaExp.TabIndex = 2;
            this.chkCoincidenciaExactaExp.Text = "Exacta";
            this.chkCoincidenciaExactaExp.UseVisualStyleBackColor = true;
            this.chkCoincidenciaExactaExp.CheckedChanged += new System.EventHandler(this.chkCoincidenciaExactaExp_CheckedChanged);
            // 
            // cmbEstadoExp
            // 
            this.cmbEstadoExp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEstadoExp.Items.AddRange(new object[] {
            "Todos"});
            this.cmbEstadoExp.Location = new System.Drawing.Point(500, 8);
            this.cmbEstadoExp.Name = "cmbEstadoExp";
            this.cmbEstadoExp.Size = new System.Drawing.Size(130, 21);
            this.cmbEstadoExp.TabIndex = 3;
            this.cmbEstadoExp.SelectedIndexChanged += new System.EventHandler(this.cmbEstadoExp_SelectedIndexChanged);
            // 
            // chkAñoExp
            // 
            this.chkAñoExp.AutoSize = true;
            this.chkAñoExp.Location = new System.Drawing.Point(640, 10);
            this.chkAñoExp.Name = "chkAñoExp";
            this.chkAñoExp.TabIndex = 4;
            this.chkAñoExp.Text = "Año";
            this.chkAñoExp.UseVisualStyleBackColor = true;
            this.chkAñoExp.CheckedChanged += new System.EventHandler(this.chkAñoExp_CheckedChanged);
            // 
            // nmrAñoExp
            // 
            this.nmrAñoExp.Location = new System.Drawing.Point(690, 8);
            this.nmrAñoExp.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.nmrAñoExp.Minimum = new decimal(new int[] { 1900, 0, 0, 0 });
            this.nmrAñoExp.Name = "nmrAñoExp";
            this.nmrAñoExp.Size = new System.Drawing.Size(60, 20);
            this.nmrAñoExp.TabIndex = 5;
            this.nmrAñoExp.Value = new decimal(new int[] { 1900, 0, 0, 0 });
            this.nmrAñoExp.ValueChanged += new System.EventHandler(this.nmrAñoExp_ValueChanged);
            // 
            // pnlOpcionesAdicionales
            // 
            this.pnlOpcionesAdicionales.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlOpcionesAdicionales.Location = new System.Drawing.Point(0, 433);
            this.pnlOpcionesAdicionales.Name = "pnlOpcionesAdicionales";
            this.pnlOpcionesAdicionales.Size = new System.Drawing.Size(984, 34);
            this.pnlOpcionesAdicionales.TabIndex = 1;
            this.pnlOpcionesAdicionales.Visible = false;
            // 
            // pnlActuaciones
            // 
            this.pnlActuaciones.Controls.Add(this.cmbCrearActuacion);
            this.pnlActuaciones.Controls.Add(this.btnOpcionesAvanzadas);
            this.pnlActuaciones.Controls.Add(this.cmbAsociarExistente);
            this.pnlActuaciones.Controls.Add(this.cmbAsociarADocumentacion);
            this.pnlActuaciones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlActuaciones.Location = new System.Drawing.Point(0, 467);
            this.pnlActuaciones.Name = "pnlActuaciones";
            this.pnlActuaciones.Size = new System.Drawing.Size(984, 34);
            this.pnlActuaciones.TabIndex = 2;
            this.pnlActuaciones.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlActuaciones_Paint);
            // 
            // cmbCrearActuacion
            // 
            this.cmbCrearActuacion.AutoSize = true;
            this.cmbCrearActuacion.Checked = true;
            this.cmbCrearActuacion.Location = new System.Drawing.Point(8, 8);
            this.cmbCrearActuacion.Name = "cmbCrearActuacion";
            this.cmbCrearActuacion.TabIndex = 0;
            this.cmbCrearActuacion.TabStop = true;
            this.cmbCrearActuacion.Text = "Nueva Actuación";
            this.cmbCrearActuacion.UseVisualStyleBackColor = true;
            this.cmbCrearActuacion.CheckedChanged += new System.EventHandler(this.cmbCrearActuacion_CheckedChanged);
            // 
            // btnOpcionesAvanzadas
            // 
            this.btnOpcionesAvanzadas.Location = new System.Drawing.Point(130, 5);
            this.btnOpcionesAvanzadas.Name = "btnOpcionesAvanzadas";
            this.btnOpcionesAvanzadas.Size = new System.Drawing.Size(30, 24);
            this.btnOpcionesAvanzadas.TabIndex = 1;
            this.btnOpcionesAvanzadas.Text = "...";
            this.btnOpcionesAvanzadas.UseVisualStyleBackColor = true;
            this.btnOpcionesAvanzadas.Click += new System.EventHandler(this.btnOpcionesAvanzadas_Click);
            // 
            // cmbAsociarExistente
            // 
            this.cmbAsociarExistente.AutoSize = true;
            this.cmbAsociarExistente.Location = new System.Drawing.Point(180, 8);
            this.cmbAsociarExistente.Name = "cmbAsociarExistente";
            this.cmbAsociarExistente.TabIndex = 2;
            this.cmbAsociarExistente.Text = "Actuación Existente";
            this.cmbAsociarExistente.UseVisualStyleBackColor = true;
            this.cmbAsociarExistente.CheckedChanged += new System.EventHandler(this.cmbAsociarExistente_CheckedChanged);
            // 
            // cmbAsociarADocumentacion
            // 
            this.cmbAsociarADocumentacion.AutoSize = true;
            this.cmbAsociarADocumentacion.Location = new System.Drawing.Point(330, 8);
            this.cmbAsociarADocumentacion.Name = "cmbAsociarADocumentacion";
            this.cmbAsociarADocumentacion.TabIndex = 3;
            this.cmbAsociarADocumentacion.Text = "Ficha";
            this.cmbAsociarADocumentacion.UseVisualStyleBackColor = true;
            this.cmbAsociarADocumentacion.CheckedChanged += new System.EventHandler(this.cmbAsociarADocumentacion_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.pnlBotonesVista);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 501);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(984, 60);
            this.panel1.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnCancelar);
            this.panel2.Controls.Add(this.btnSeleccionar);
            this.panel2.Controls.Add(this.btnGenerarXML);
            this.panel2.Controls.Add(this.btnAbrirDashboard);
            this.panel2.Controls.Add(this.btnMisTareas);
            this.panel2.Controls.Add(this.btnEmpresa);
            this.panel2.Controls.Add(this.btnModificar);
            this.panel2.Controls.Add(this.btnBaja);
            this.panel2.Controls.Add(this.btnAltas);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.panel2.Location = new System.Drawing.Point(120, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(864, 60);
            this.panel2.TabIndex = 1;
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 50);
            this.btnCancelar.TabIndex = 8;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnSeleccionar
            // 
            this.btnSeleccionar.Name = "btnSeleccionar";
            this.btnSeleccionar.Size = new System.Drawing.Size(90, 50);
            this.btnSeleccionar.TabIndex = 7;
            this.btnSeleccionar.Text = "Seleccionar";
            this.btnSeleccionar.UseVisualStyleBackColor = true;
            this.btnSeleccionar.Click += new System.EventHandler(this.btnSeleccionar_Click);
            // 
            // btnGenerarXML
            // 
            this.btnGenerarXML.Name = "btnGenerarXML";
            this.btnGenerarXML.Size = new System.Drawing.Size(90, 50);
            this.btnGenerarXML.TabIndex = 6;
            this.btnGenerarXML.Text = "Generar XML";
            this.btnGenerarXML.UseVisualStyleBackColor = true;
            this.btnGenerarXML.Visible = false;
            this.btnGenerarXML.Click += new System.EventHandler(this.btnGenerarXML_Click);
            // 
            // btnAbrirDashboard
            // 
            this.btnAbrirDashboard.Name = "btnAbrirDashboard";
            this.btnAbrirDashboard.Size = new System.Drawing.Size(90, 50);
            this.btnAbrirDashboard.TabIndex = 5;
            this.btnAbrirDashboard.Text = "Dashboard";
            this.btnAbrirDashboard.UseVisualStyleBackColor = true;
            this.btnAbrirDashboard.Visible = false;
            this.btnAbrirDashboard.Click += new System.EventHandler(this.btnAbrirDashboard_Click);
            // 
            // btnMisTareas
            // 
            this.btnMisTareas.Name = "btnMisTareas";
            this.btnMisTareas.Size = new System.Drawing.Size(90, 50);
            this.btnMisTareas.TabIndex = 4;
            this.btnMisTareas.Text = "Mis Tareas";
            this.btnMisTareas.UseVisualStyleBackColor = true;
            this.btnMisTareas.Click += new System.EventHandler(this.btnMisTareas_Click);
            // 
            // btnEmpresa
            // 
            this.btnEmpresa.Name = "btnEmpresa";
            this.btnEmpresa.Size = new System.Drawing.Size(90, 50);
            this.btnEmpresa.TabIndex = 3;
            this.btnEmpresa.Text = "Empresa";
            this.btnEmpresa.UseVisualStyleBackColor = true;
            this.btnEmpresa.Click += new System.EventHandler(this.btnEmpresa_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(90, 50);
            this.btnModificar.TabIndex = 2;
            this.btnModificar.Text = "Modificar";
            this.btnModificar.UseVisualStyleBackColor = true;
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnBaja
            // 
            this.btnBaja.Name = "btnBaja";
            this.btnBaja.Size = new System.Drawing.Size(90, 50);
            this.btnBaja.TabIndex = 1;
            this.btnBaja.Text = "Baja";
            this.btnBaja.UseVisualStyleBackColor = true;
            this.btnBaja.Click += new System.EventHandler(this.btnBaja_Click);
            // 
            // btnAltas
            // 
            this.btnAltas.Name = "btnAltas";
            this.btnAltas.Size = new System.Drawing.Size(90, 50);
            this.btnAltas.TabIndex = 0;
            this.btnAltas.Text = "Alta";
            this.btnAltas.UseVisualStyleBackColor = true;
            this.btnAltas.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // pnlBotonesVista
            // 
            this.pnlBotonesVista.Controls.Add(this.btnVistaSimple);
            this.pnlBotonesVista.Controls.Add(this.btnVistaMultiple);
            this.pnlBotonesVista.Controls.Add(this.btnVistaSimple2);
            this.pnlBotonesVista.Controls.Add(this.btnVistaMultiple2);
            this.pnlBotonesVista.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlBotonesVista.Location = new System.Drawing.Point(0, 0);
            this.pnlBotonesVista.Name = "pnlBotonesVista";
            this.pnlBotonesVista.Size = new System.Drawing.Size(120, 60);
            this.pnlBotonesVista.TabIndex = 0;
            // 
            // btnVistaSimple
            // 
            this.btnVistaSimple.Location = new System.Drawing.Point(6, 6);
            this.btnVistaSimple.Name = "btnVistaSimple";
            this.btnVistaSimple.Size = new System.Drawing.Size(48, 48);
            this.btnVistaSimple.TabIndex = 0;
            this.btnVistaSimple.UseVisualStyleBackColor = true;
            this.btnVistaSimple.Click += new System.EventHandler(this.btnVistaSimple_Click);
            // 
            // btnVistaMultiple
            // 
            this.btnVistaMultiple.Location = new System.Drawing.Point(60, 6);
            this.btnVistaMultiple.Name = "btnVistaMultiple";
            this.btnVistaMultiple.Size = new System.Drawing.Size(48, 48);
            this.btnVistaMultiple.TabIndex = 1;
            this.btnVistaMultiple.UseVisualStyleBackColor = true;
            this.btnVistaMultiple.Click += new System.EventHandler(this.btnVistaMultiple_Click);
            // 
            // btnVistaSimple2
            // 
            this.btnVistaSimple2.Location = new System.Drawing.Point(6, 6);
            this.btnVistaSimple2.Name = "btnVistaSimple2";
            this.btnVistaSimple2.Size = new System.Drawing.Size(48, 48);
            this.btnVistaSimple2.TabIndex = 2;
            this.btnVistaSimple2.UseVisualStyleBackColor = true;
            this.btnVistaSimple2.Visible = false;
            this.btnVistaSimple2.Click += new System.EventHandler(this.btnVistaSimple2_Click);
            // 
            // btnVistaMultiple2
            // 
            this.btnVistaMultiple2.Location = new System.Drawing.Point(60, 6);
            this.btnVistaMultiple2.Name = "btnVistaMultiple2";
            this.btnVistaMultiple2.Size = new System.Drawing.Size(48, 48);
            this.btnVistaMultiple2.TabIndex = 3;
            this.btnVistaMultiple2.UseVisualStyleBackColor = true;
            this.btnVistaMultiple2.Visible = false;
            this.btnVistaMultiple2.Click += new System.EventHandler(this.btnVistaMultiple2_Click);
            // 
            // menuOpciones
            // 
            this.menuOpciones.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuActuacionBloque});
            this.menuOpciones.Name = "menuOpciones";
            this.menuOpciones.Size = new System.Drawing.Size(200, 26);
            // 
            // mnuActuacionBloque
            // 
            this.mnuActuacionBloque.Name = "mnuActuacionBloque";
            this.mnuActuacionBloque.Size = new System.Drawing.Size(200, 22);
            this.mnuActuacionBloque.Text = "Selección múltiple";
            this.mnuActuacionBloque.Click += new System.EventHandler(this.mnuActuacionBloque_Click);
            // 
            // tmrFiltrar
            // 
            this.tmrFiltrar.Interval = 500;
            this.tmrFiltrar.Tick += new System.EventHandler(this.tmrFiltrar_Tick);
            // 
            // frmSeleccionarFicha
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(984, 561);
            this.Controls.Add(this.pnlPrincipal);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(640, 400);
            this.Name = "frmSeleccionarFicha";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Seleccionar Ficha";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPrincipal_FormClosing);
            this.Load += new System.EventHandler(this.frmPrincipal_Load);
            this.Shown += new System.EventHandler(this.frmSeleccionarFicha_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSeleccionarFicha_KeyDown);
            this.pnlPrincipal.ResumeLayout(false);
            this.tabTipos.ResumeLayout(false);
            this.tabClientes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridClientes)).EndInit();
            this.pnlPieClientes.ResumeLayout(false);
            this.pnlPieClientes.PerformLayout();
            this.pnlBusquedaClientes.ResumeLayout(false);
            this.pnlBusquedaClientes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlTipoCliente.ResumeLayout(false);
            this.pnlTipoBD.ResumeLayout(false);
            this.tabExpedientes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridExpedientes)).EndInit();
            this.pnlPieExpedientes.ResumeLayout(false);
            this.pnlPieExpedientes.PerformLayout();
            this.pnlFiltroExpedientes.ResumeLayout(false);
            this.pnlFiltroExpedientes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmrAñoExp)).EndInit();
            this.pnlActuaciones.ResumeLayout(false);
            this.pnlActuaciones.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnlBotonesVista.ResumeLayout(false);
            this.menuOpciones.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlPrincipal;
        private Comun.TabWithNoHeader tabTipos;
        private System.Windows.Forms.TabPage tabClientes;
        private Controles.IxraLix.GarraNix gridClientes;
        private System.Windows.Forms.LinkLabel lblCrearFichaYSeleccionar;
        private System.Windows.Forms.Panel pnlPieClientes;
        private System.Windows.Forms.Button btnOpciones;
        private System.Windows.Forms.Label lbSeleccionadosCli;
        private System.Windows.Forms.Panel pnlBusquedaClientes;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox txtFiltroCliente;
        private System.Windows.Forms.Label lblEnCliente;
        private System.Windows.Forms.ComboBox cmbFiltroCliente;
        private System.Windows.Forms.CheckBox chkCoincidenciaExactaCliente;
        private System.Windows.Forms.Panel pnlTipoCliente;
        private System.Windows.Forms.ComboBox cmbTipoCliente;
        private System.Windows.Forms.Panel pnlTipoBD;
        private System.Windows.Forms.ComboBox cmbTipoBD;
        private System.Windows.Forms.TabPage tabExpedientes;
        private Controles.IxraLix.GarraNix gridExpedientes;
        private System.Windows.Forms.Panel pnlPieExpedientes;
        private System.Windows.Forms.Button btnOpcionesExp;
        private System.Windows.Forms.Label lbSeleccionadosExp;
        private Comun.pnlFiltroMultiple pnlFiltroMultipleExpediente;
        private System.Windows.Forms.Panel pnlFiltroExpedientes;
        private System.Windows.Forms.TextBox txtFiltroExp;
        private System.Windows.Forms.ComboBox cmbFiltroExp;
        private System.Windows.Forms.CheckBox chkCoincidenciaExactaExp;
        private System.Windows.Forms.ComboBox cmbEstadoExp;
        private System.Windows.Forms.CheckBox chkAñoExp;
        private System.Windows.Forms.NumericUpDown nmrAñoExp;
        private System.Windows.Forms.Panel pnlOpcionesAdicionales;
        private System.Windows.Forms.Panel pnlActuaciones;
        private System.Windows.Forms.RadioButton cmbCrearActuacion;
        private System.Windows.Forms.Button btnOpcionesAvanzadas;
        private System.Windows.Forms.RadioButton cmbAsociarExistente;
        private System.Windows.Forms.RadioButton cmbAsociarADocumentacion;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel panel2;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Button btnSeleccionar;
        private System.Windows.Forms.Button btnGenerarXML;
        private System.Windows.Forms.Button btnAbrirDashboard;
        private System.Windows.Forms.Button btnMisTareas;
        private System.Windows.Forms.Button btnEmpresa;
        private System.Windows.Forms.Button btnModificar;
        private System.Windows.Forms.Button btnBaja;
        private System.Windows.Forms.Button btnAltas;
        private System.Windows.Forms.Panel pnlBotonesVista;
        private System.Windows.Forms.Button btnVistaSimple;
        private System.Windows.Forms.Button btnVistaMultiple;
        private System.Windows.Forms.Button btnVistaSimple2;
        private System.Windows.Forms.Button btnVistaMultiple2;
        private System.Windows.Forms.ContextMenuStrip menuOpciones;
        private System.Windows.Forms.ToolStripMenuItem mnuActuacionBloque;
        private System.Windows.Forms.Timer tmrFiltrar;
    }
}
