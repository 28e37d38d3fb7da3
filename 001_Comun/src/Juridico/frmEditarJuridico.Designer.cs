namespace Comun.Juridico
{
    partial class frmEditarJuridico
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mnuOpciones = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.imprimirEnWordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.lblTitulo = new System.Windows.Forms.Label();
            this.mnNombre = new Controles.MNCampo();
            this.mnNIF = new Controles.MNCampo();
            this.mnDespacho = new Controles.MNCampo();
            this.mnDireccion = new Controles.MNCampo();
            this.mnCodPostal = new Controles.MNCampo();
            this.mnPais = new Controles.MNCampo();
            this.mnProvincia = new Controles.MNCampo();
            this.mnPoblacion = new Controles.MNCampo();
            this.mnCCCuentaBancaria = new Controles.MNCampo();
            this.mnColegiado = new Controles.MNCampo();
            this.mnEspecialidadPersonal = new Controles.MNCampo();
            this.mnTipo = new Controles.MNCampo();
            this.mnMovil = new Controles.MNCampo();
            this.mnFax = new Controles.MNCampo();
            this.mnTlf3 = new Controles.MNCampo();
            this.mnTlf2 = new Controles.MNCampo();
            this.mnPagWeb = new Controles.MNCampo();
            this.mnTlf1 = new Controles.MNCampo();
            this.mnMail = new Controles.MNCampo();
            this.mnSplitContainer = new Controles.IxraLix.MNSplitContainer();
            this.pnlContenido = new System.Windows.Forms.Panel();
            this.mnFechaAlta = new Controles.MNCampo();
            this.pnlInmueble = new System.Windows.Forms.Panel();
            this.mnNumInm = new Controles.MNCampo();
            this.mnNum5 = new Controles.MNCampo();
            this.mnNum4 = new Controles.MNCampo();
            this.mnNum3 = new Controles.MNCampo();
            this.mnNum2 = new Controles.MNCampo();
            this.mnNum1 = new Controles.MNCampo();
            this.mnEstado = new Controles.MNCampo();
            this.mnCCCInm = new Controles.MNCampo();
            this.mnLexnet = new Controles.MNCampo();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOpciones = new System.Windows.Forms.PictureBox();
            this.btnConfiguracion = new System.Windows.Forms.PictureBox();
            this.btnCorreo = new System.Windows.Forms.PictureBox();
            this.mnNacionalidad = new Controles.MNCampo();
            this.pnlPestañas = new System.Windows.Forms.Panel();
            this.tabPrincipal = new Controles.IxraLix.MNTabControl();
            this.pgNotas = new DevExpress.XtraTab.XtraTabPage();
            this.txtNotas1 = new Controles.RichHtmlEditor();
            this.pgDocumentacion = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaDocumentacion = new Comun.Expedientes.Pestañas.pnlPestañaDocumentacion();
            this.pgExpRelacionados = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaExpRelacionados = new Comun.Expedientes.Pestañas.pnlPestañaExpedientes();
            this.pgTerceros = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaTerceros = new Comun.Expedientes.Pestañas.pnlPestañaClientes();
            this.pgContactos = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaContactos = new Comun.Contactos.pnlPestañaContactos();
            this.pgPeritosPersonal = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaPeritosPersonal = new Comun.Peritos.pnlPestañaPeritosPersonal();
            this.pgOtrosDatos = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaOtros = new Comun.Expedientes.Pestañas.pnlPestañaOtrosDatos();
            this.pgPartidosJudiciales = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaPartidosJudiciales1 = new Comun.Pestañas.pnlPestañaPartidosJudiciales();
            this.pgInformacionLegal = new DevExpress.XtraTab.XtraTabPage();
            this.pgContrarios = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaContrarios = new Comun.Expedientes.Pestañas.pnlPestañaContrarios();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnPoder = new Controles.IxraLix.DaltaVia_WinForms();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.mnu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuConfiguracion = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.alertaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigurarComunicaciones = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mnSplitContainer)).BeginInit();
            this.mnSplitContainer.Panel1.SuspendLayout();
            this.mnSplitContainer.Panel2.SuspendLayout();
            this.mnSplitContainer.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.pnlInmueble.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpciones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCorreo)).BeginInit();
            this.pnlPestañas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).BeginInit();
            this.tabPrincipal.SuspendLayout();
            this.pgNotas.SuspendLayout();
            this.pgDocumentacion.SuspendLayout();
            this.pgExpRelacionados.SuspendLayout();
            this.pgTerceros.SuspendLayout();
            this.pgContactos.SuspendLayout();
            this.pgPeritosPersonal.SuspendLayout();
            this.pgOtrosDatos.SuspendLayout();
            this.pgPartidosJudiciales.SuspendLayout();
            this.pgInformacionLegal.SuspendLayout();
            this.pgContrarios.SuspendLayout();
            this.panel3.SuspendLayout();
            this.mnuConfiguracion.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuOpciones
            // 
            this.mnuOpciones.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.imprimirEnWordToolStripMenuItem});
            this.mnuOpciones.Name = "mnuOpciones";
            this.mnuOpciones.Size = new System.Drawing.Size(219, 26);
            // 
            // imprimirEnWordToolStripMenuItem
            // 
            this.imprimirEnWordToolStripMenuItem.Name = "imprimirEnWordToolStripMenuItem";
            this.imprimirEnWordToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.imprimirEnWordToolStripMenuItem.Text = "Imprimir con plantilla word";
            this.imprimirEnWordToolStripMenuItem.Visible = false;
            this.imprimirEnWordToolStripMenuItem.Click += new System.EventHandler(this.imprimirEnWordToolStripMenuItem_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(460, 4);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 31;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(363, 4);
            this.btnAceptar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 30;
            this.btnAceptar.Text = "&Guardar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblTitulo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblTitulo.Location = new System.Drawing.Point(11, 10);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.lblTitulo.Size = new System.Drawing.Size(96, 20);
            this.lblTitulo.TabIndex = 41;
            this.lblTitulo.Text = "Contrarios";
            // 
            // mnNombre
            // 
            this.mnNombre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mnNombre.AutoHideBorder = false;
            this.mnNombre.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mnNombre.BackColor = System.Drawing.SystemColors.Window;
            this.mnNombre.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNombre.ColumnasQueOcupa = 0;
            this.mnNombre.Etiqueta = "Nombre";
            this.mnNombre.FilasQueOcupa = 0;
            this.mnNombre.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNombre.Location = new System.Drawing.Point(15, 45);
            this.mnNombre.MaxLength = 255;
            this.mnNombre.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnNombre.Name = "mnNombre";
            this.mnNombre.Size = new System.Drawing.Size(304, 46);
            this.mnNombre.SoloLectura = false;
            this.mnNombre.TabIndex = 0;
            this.mnNombre.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNombre.Valor = "";
            // 
            // mnNIF
            // 
            this.mnNIF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnNIF.AutoHideBorder = false;
            this.mnNIF.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mnNIF.BackColor = System.Drawing.SystemColors.Window;
            this.mnNIF.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNIF.ColumnasQueOcupa = 0;
            this.mnNIF.Etiqueta = "NIF/CIF";
            this.mnNIF.FilasQueOcupa = 0;
            this.mnNIF.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNIF.Location = new System.Drawing.Point(325, 45);
            this.mnNIF.MaxLength = 10;
            this.mnNIF.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnNIF.Name = "mnNIF";
            this.mnNIF.Size = new System.Drawing.Size(110, 46);
            this.mnNIF.SoloLectura = false;
            this.mnNIF.TabIndex = 1;
            this.mnNIF.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NIF;
            this.mnNIF.Valor = "";
            // 
            // mnDespacho
            // 
            this.mnDespacho.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mnDespacho.AutoHideBorder = false;
            this.mnDespacho.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mnDespacho.BackColor = System.Drawing.SystemColors.Window;
            this.mnDespacho.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDespacho.ColumnasQueOcupa = 0;
            this.mnDespacho.Etiqueta = "Nombre despacho";
            this.mnDespacho.FilasQueOcupa = 0;
            this.mnDespacho.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDespacho.Location = new System.Drawing.Point(15, 97);
            this.mnDespacho.MaxLength = 0;
            this.mnDespacho.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnDespacho.Name = "mnDespacho";
            this.mnDespacho.Size = new System.Drawing.Size(420, 46);
            this.mnDespacho.SoloLectura = false;
            this.mnDespacho.TabIndex = 2;
            this.mnDespacho.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnDespacho.Valor = "";
            // 
            // mnDireccion
            // 
            this.mnDireccion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mnDireccion.AutoHideBorder = false;
            this.mnDireccion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mnDireccion.BackColor = System.Drawing.SystemColors.Window;
            this.mnDireccion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDireccion.ColumnasQueOcupa = 0;
            this.mnDireccion.Etiqueta = "Dirección";
            this.mnDireccion.FilasQueOcupa = 0;
            this.mnDireccion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDireccion.Location = new System.Drawing.Point(15, 149);
            this.mnDireccion.MaxLength = 70;
            this.mnDireccion.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnDireccion.Name = "mnDireccion";
            this.mnDireccion.Size = new System.Drawing.Size(420, 46);
            this.mnDireccion.SoloLectura = false;
            this.mnDireccion.TabIndex = 3;
            this.mnDireccion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnDireccion.Valor = "";
            // 
            // mnCodPostal
            // 
            this.mnCodPostal.AutoHideBorder = false;
            this.mnCodPostal.BackColor = System.Drawing.SystemColors.Window;
            this.mnCodPostal.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCodPostal.ColumnasQueOcupa = 0;
            this.mnCodPostal.Etiqueta = "Código Postal";
            this.mnCodPostal.FilasQueOcupa = 0;
            this.mnCodPostal.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCodPostal.Location = new System.Drawing.Point(15, 199);
            this.mnCodPostal.MaxLength = 0;
            this.mnCodPostal.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnCodPostal.Name = "mnCodPostal";
            this.mnCodPostal.Size = new System.Drawing.Size(116, 46);
            this.mnCodPostal.SoloLectura = false;
            this.mnCodPostal.TabIndex = 4;
            this.mnCodPostal.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnCodPostal.Valor = "";
            // 
            // mnPais
            // 
            this.mnPais.AutoHideBorder = false;
            this.mnPais.BackColor = System.Drawing.SystemColors.Window;
            this.mnPais.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPais.ColumnasQueOcupa = 0;
            this.mnPais.Etiqueta = "País";
            this.mnPais.FilasQueOcupa = 0;
            this.mnPais.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPais.Location = new System.Drawing.Point(15, 251);
            this.mnPais.MaxLength = 0;
            this.mnPais.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnPais.Name = "mnPais";
            this.mnPais.Size = new System.Drawing.Size(116, 48);
            this.mnPais.SoloLectura = false;
            this.mnPais.TabIndex = 7;
            this.mnPais.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.combo;
            this.mnPais.Valor = "";
            // 
            // mnProvincia
            // 
            this.mnProvincia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mnProvincia.AutoHideBorder = false;
            this.mnProvincia.BackColor = System.Drawing.SystemColors.Window;
            this.mnProvincia.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnProvincia.ColumnasQueOcupa = 0;
            this.mnProvincia.Etiqueta = "Provincia";
            this.mnProvincia.FilasQueOcupa = 0;
            this.mnProvincia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnProvincia.Location = new System.Drawing.Point(289, 199);
            this.mnProvincia.MaxLength = 0;
            this.mnProvincia.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnProvincia.Name = "mnProvincia";
            this.mnProvincia.Size = new System.Drawing.Size(146, 46);
            this.mnProvincia.SoloLectura = false;
            this.mnProvincia.TabIndex = 6;
            this.mnProvincia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.combo;
            this.mnProvincia.Valor = "";
            // 
            // mnPoblacion
            // 
            this.mnPoblacion.AutoHideBorder = false;
            this.mnPoblacion.BackColor = System.Drawing.SystemColors.Window;
            this.mnPoblacion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPoblacion.ColumnasQueOcupa = 0;
            this.mnPoblacion.Etiqueta = "Población";
            this.mnPoblacion.FilasQueOcupa = 0;
            this.mnPoblacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPoblacion.Location = new System.Drawing.Point(137, 199);
            this.mnPoblacion.MaxLength = 70;
            this.mnPoblacion.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnPoblacion.Name = "mnPoblacion";
            this.mnPoblacion.Size = new System.Drawing.Size(146, 46);
            this.mnPoblacion.SoloLectura = false;
            this.mnPoblacion.TabIndex = 5;
            this.mnPoblacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.combo;
            this.mnPoblacion.Valor = "";
            // 
            // mnCCCuentaBancaria
            // 
            this.mnCCCuentaBancaria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCCCuentaBancaria.AutoHideBorder = false;
            this.mnCCCuentaBancaria.BackColor = System.Drawing.SystemColors.Window;
            this.mnCCCuentaBancaria.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCCCuentaBancaria.ColumnasQueOcupa = 0;
            this.mnCCCuentaBancaria.Etiqueta = "IBAN";
            this.mnCCCuentaBancaria.FilasQueOcupa = 0;
            this.mnCCCuentaBancaria.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCCCuentaBancaria.Location = new System.Drawing.Point(137, 251);
            this.mnCCCuentaBancaria.MaxLength = 0;
            this.mnCCCuentaBancaria.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnCCCuentaBancaria.Name = "mnCCCuentaBancaria";
            this.mnCCCuentaBancaria.Size = new System.Drawing.Size(298, 46);
            this.mnCCCuentaBancaria.SoloLectura = false;
            this.mnCCCuentaBancaria.TabIndex = 8;
            this.mnCCCuentaBancaria.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.IBAN;
            this.mnCCCuentaBancaria.Valor = "";
            // 
            // mnColegiado
            // 
            this.mnColegiado.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnColegiado.AutoHideBorder = false;
            this.mnColegiado.BackColor = System.Drawing.SystemColors.Window;
            this.mnColegiado.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnColegiado.ColumnasQueOcupa = 0;
            this.mnColegiado.Etiqueta = "Núm. Colegiado";
            this.mnColegiado.FilasQueOcupa = 0;
            this.mnColegiado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnColegiado.Location = new System.Drawing.Point(735, 199);
            this.mnColegiado.MaxLength = 40;
            this.mnColegiado.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnColegiado.Name = "mnColegiado";
            this.mnColegiado.Size = new System.Drawing.Size(138, 46);
            this.mnColegiado.SoloLectura = false;
            this.mnColegiado.TabIndex = 18;
            this.mnColegiado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnColegiado.Valor = "";
            // 
            // mnEspecialidadPersonal
            // 
            this.mnEspecialidadPersonal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnEspecialidadPersonal.AutoHideBorder = false;
            this.mnEspecialidadPersonal.BackColor = System.Drawing.SystemColors.Window;
            this.mnEspecialidadPersonal.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnEspecialidadPersonal.ColumnasQueOcupa = 0;
            this.mnEspecialidadPersonal.Etiqueta = "Especialidad";
            this.mnEspecialidadPersonal.FilasQueOcupa = 0;
            this.mnEspecialidadPersonal.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnEspecialidadPersonal.Location = new System.Drawing.Point(735, 199);
            this.mnEspecialidadPersonal.MaxLength = 0;
            this.mnEspecialidadPersonal.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnEspecialidadPersonal.Name = "mnEspecialidadPersonal";
            this.mnEspecialidadPersonal.Size = new System.Drawing.Size(138, 46);
            this.mnEspecialidadPersonal.SoloLectura = false;
            this.mnEspecialidadPersonal.TabIndex = 16;
            this.mnEspecialidadPersonal.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.combo;
            this.mnEspecialidadPersonal.Valor = "";
            // 
            // mnTipo
            // 
            this.mnTipo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnTipo.AutoHideBorder = false;
            this.mnTipo.BackColor = System.Drawing.SystemColors.Window;
            this.mnTipo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTipo.ColumnasQueOcupa = 0;
            this.mnTipo.Etiqueta = "Tipo";
            this.mnTipo.FilasQueOcupa = 0;
            this.mnTipo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTipo.Location = new System.Drawing.Point(735, 199);
            this.mnTipo.MaxLength = 0;
            this.mnTipo.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnTipo.Name = "mnTipo";
            this.mnTipo.Size = new System.Drawing.Size(138, 46);
            this.mnTipo.SoloLectura = false;
            this.mnTipo.TabIndex = 16;
            this.mnTipo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.combo;
            this.mnTipo.Valor = "";
            // 
            // mnMovil
            // 
            this.mnMovil.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnMovil.AutoHideBorder = false;
            this.mnMovil.BackColor = System.Drawing.SystemColors.Window;
            this.mnMovil.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnMovil.ColumnasQueOcupa = 0;
            this.mnMovil.Etiqueta = "Móvil";
            this.mnMovil.FilasQueOcupa = 0;
            this.mnMovil.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnMovil.Location = new System.Drawing.Point(447, 199);
            this.mnMovil.MaxLength = 20;
            this.mnMovil.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnMovil.Name = "mnMovil";
            this.mnMovil.Size = new System.Drawing.Size(138, 46);
            this.mnMovil.SoloLectura = false;
            this.mnMovil.TabIndex = 16;
            this.mnMovil.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnMovil.Valor = "";
            // 
            // mnFax
            // 
            this.mnFax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnFax.AutoHideBorder = false;
            this.mnFax.BackColor = System.Drawing.SystemColors.Window;
            this.mnFax.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFax.ColumnasQueOcupa = 0;
            this.mnFax.Etiqueta = "Fax";
            this.mnFax.FilasQueOcupa = 0;
            this.mnFax.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFax.Location = new System.Drawing.Point(591, 199);
            this.mnFax.MaxLength = 20;
            this.mnFax.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnFax.Name = "mnFax";
            this.mnFax.Size = new System.Drawing.Size(138, 46);
            this.mnFax.SoloLectura = false;
            this.mnFax.TabIndex = 17;
            this.mnFax.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnFax.Valor = "";
            // 
            // mnTlf3
            // 
            this.mnTlf3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnTlf3.AutoHideBorder = false;
            this.mnTlf3.BackColor = System.Drawing.SystemColors.Window;
            this.mnTlf3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTlf3.ColumnasQueOcupa = 0;
            this.mnTlf3.Etiqueta = "Teléfono 3";
            this.mnTlf3.FilasQueOcupa = 0;
            this.mnTlf3.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTlf3.Location = new System.Drawing.Point(735, 149);
            this.mnTlf3.MaxLength = 20;
            this.mnTlf3.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnTlf3.Name = "mnTlf3";
            this.mnTlf3.Size = new System.Drawing.Size(138, 46);
            this.mnTlf3.SoloLectura = false;
            this.mnTlf3.TabIndex = 15;
            this.mnTlf3.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnTlf3.Valor = "";
            // 
            // mnTlf2
            // 
            this.mnTlf2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnTlf2.AutoHideBorder = false;
            this.mnTlf2.BackColor = System.Drawing.SystemColors.Window;
            this.mnTlf2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTlf2.ColumnasQueOcupa = 0;
            this.mnTlf2.Etiqueta = "Teléfono 2";
            this.mnTlf2.FilasQueOcupa = 0;
            this.mnTlf2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTlf2.Location = new System.Drawing.Point(591, 149);
            this.mnTlf2.MaxLength = 20;
            this.mnTlf2.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnTlf2.Name = "mnTlf2";
            this.mnTlf2.Size = new System.Drawing.Size(138, 46);
            this.mnTlf2.SoloLectura = false;
            this.mnTlf2.TabIndex = 14;
            this.mnTlf2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnTlf2.Valor = "";
            // 
            // mnPagWeb
            // 
            this.mnPagWeb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnPagWeb.AutoHideBorder = false;
            this.mnPagWeb.BackColor = System.Drawing.SystemColors.Window;
            this.mnPagWeb.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPagWeb.ColumnasQueOcupa = 0;
            this.mnPagWeb.Etiqueta = "Página web";
            this.mnPagWeb.FilasQueOcupa = 0;
            this.mnPagWeb.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPagWeb.Location = new System.Drawing.Point(447, 97);
            this.mnPagWeb.MaxLength = 0;
            this.mnPagWeb.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnPagWeb.Name = "mnPagWeb";
            this.mnPagWeb.Size = new System.Drawing.Size(426, 46);
            this.mnPagWeb.SoloLectura = false;
            this.mnPagWeb.TabIndex = 12;
            this.mnPagWeb.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnPagWeb.Valor = "";
            // 
            // mnTlf1
            // 
            this.mnTlf1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnTlf1.AutoHideBorder = false;
            this.mnTlf1.BackColor = System.Drawing.SystemColors.Window;
            this.mnTlf1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTlf1.ColumnasQueOcupa = 0;
            this.mnTlf1.Etiqueta = "Teléfono 1";
            this.mnTlf1.FilasQueOcupa = 0;
            this.mnTlf1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTlf1.Location = new System.Drawing.Point(447, 149);
            this.mnTlf1.MaxLength = 20;
            this.mnTlf1.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnTlf1.Name = "mnTlf1";
            this.mnTlf1.Size = new System.Drawing.Size(138, 46);
            this.mnTlf1.SoloLectura = false;
            this.mnTlf1.TabIndex = 13;
            this.mnTlf1.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnTlf1.Valor = "";
            // 
            // mnMail
            // 
            this.mnMail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnMail.AutoHideBorder = false;
            this.mnMail.BackColor = System.Drawing.SystemColors.Window;
            this.mnMail.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnMail.ColumnasQueOcupa = 0;
            this.mnMail.Etiqueta = "Correo Electrónico";
            this.mnMail.FilasQueOcupa = 0;
            this.mnMail.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnMail.Location = new System.Drawing.Point(447, 45);
            this.mnMail.MaxLength = 0;
            this.mnMail.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnMail.Name = "mnMail";
            this.mnMail.Size = new System.Drawing.Size(426, 46);
            this.mnMail.SoloLectura = false;
            this.mnMail.TabIndex = 11;
            this.mnMail.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnMail.Valor = "";
            // 
            // mnSplitContainer
            // 
            this.mnSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mnSplitContainer.ClaveRegistro = null;
            this.mnSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.mnSplitContainer.IsSplitterFixed = true;
            this.mnSplitContainer.Location = new System.Drawing.Point(12, 12);
            this.mnSplitContainer.Name = "mnSplitContainer";
            this.mnSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // mnSplitContainer.Panel1
            // 
            this.mnSplitContainer.Panel1.Controls.Add(this.pnlContenido);
            this.mnSplitContainer.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // mnSplitContainer.Panel2
            // 
            this.mnSplitContainer.Panel2.Controls.Add(this.pnlPestañas);
            this.mnSplitContainer.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.mnSplitContainer.PosicionPanel2 = Controles.IxraLix.MNSplitContainer.EPosicionPanel2.Expandida;
            this.mnSplitContainer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.mnSplitContainer.Size = new System.Drawing.Size(890, 626);
            this.mnSplitContainer.SplitterDistance = 450;
            this.mnSplitContainer.TabIndex = 35;
            this.mnSplitContainer.TabStop = false;
            // 
            // pnlContenido
            // 
            this.pnlContenido.BackColor = System.Drawing.Color.White;
            this.pnlContenido.Controls.Add(this.mnFechaAlta);
            this.pnlContenido.Controls.Add(this.pnlInmueble);
            this.pnlContenido.Controls.Add(this.mnEstado);
            this.pnlContenido.Controls.Add(this.mnCCCInm);
            this.pnlContenido.Controls.Add(this.mnLexnet);
            this.pnlContenido.Controls.Add(this.flowLayoutPanel1);
            this.pnlContenido.Controls.Add(this.lblTitulo);
            this.pnlContenido.Controls.Add(this.mnNombre);
            this.pnlContenido.Controls.Add(this.mnNIF);
            this.pnlContenido.Controls.Add(this.mnDespacho);
            this.pnlContenido.Controls.Add(this.mnDireccion);
            this.pnlContenido.Controls.Add(this.mnCodPostal);
            this.pnlContenido.Controls.Add(this.mnPais);
            this.pnlContenido.Controls.Add(this.mnProvincia);
            this.pnlContenido.Controls.Add(this.mnPoblacion);
            this.pnlContenido.Controls.Add(this.mnCCCuentaBancaria);
            this.pnlContenido.Controls.Add(this.mnNacionalidad);
            this.pnlContenido.Controls.Add(this.mnPagWeb);
            this.pnlContenido.Controls.Add(this.mnColegiado);
            this.pnlContenido.Controls.Add(this.mnEspecialidadPersonal);
            this.pnlContenido.Controls.Add(this.mnTipo);
            this.pnlContenido.Controls.Add(this.mnMail);
            this.pnlContenido.Controls.Add(this.mnTlf1);
            this.pnlContenido.Controls.Add(this.mnTlf2);
            this.pnlContenido.Controls.Add(this.mnTlf3);
            this.pnlContenido.Controls.Add(this.mnFax);
            this.pnlContenido.Controls.Add(this.mnMovil);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(0, 0);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new System.Drawing.Size(890, 450);
            this.pnlContenido.TabIndex = 0;
            // 
            // mnFechaAlta
            // 
            this.mnFechaAlta.AutoHideBorder = false;
            this.mnFechaAlta.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaAlta.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaAlta.ColumnasQueOcupa = 0;
            this.mnFechaAlta.Etiqueta = "Fecha de Alta";
            this.mnFechaAlta.FilasQueOcupa = 0;
            this.mnFechaAlta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaAlta.Location = new System.Drawing.Point(610, 296);
            this.mnFechaAlta.MaxLength = 0;
            this.mnFechaAlta.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFechaAlta.Name = "mnFechaAlta";
            this.mnFechaAlta.Size = new System.Drawing.Size(110, 54);
            this.mnFechaAlta.SoloLectura = true;
            this.mnFechaAlta.TabIndex = 21;
            this.mnFechaAlta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaAlta.Valor = null;
            this.mnFechaAlta.Visible = false;
            // 
            // pnlInmueble
            // 
            this.pnlInmueble.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlInmueble.Controls.Add(this.mnNumInm);
            this.pnlInmueble.Controls.Add(this.mnNum5);
            this.pnlInmueble.Controls.Add(this.mnNum4);
            this.pnlInmueble.Controls.Add(this.mnNum3);
            this.pnlInmueble.Controls.Add(this.mnNum2);
            this.pnlInmueble.Controls.Add(this.mnNum1);
            this.pnlInmueble.Location = new System.Drawing.Point(0, 358);
            this.pnlInmueble.Name = "pnlInmueble";
            this.pnlInmueble.Size = new System.Drawing.Size(883, 59);
            this.pnlInmueble.TabIndex = 46;
            // 
            // mnNumInm
            // 
            this.mnNumInm.AutoHideBorder = false;
            this.mnNumInm.BackColor = System.Drawing.SystemColors.Window;
            this.mnNumInm.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNumInm.ColumnasQueOcupa = 0;
            this.mnNumInm.Etiqueta = "Núm.Inmueble";
            this.mnNumInm.FilasQueOcupa = 0;
            this.mnNumInm.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNumInm.Location = new System.Drawing.Point(15, 5);
            this.mnNumInm.MaxLength = 0;
            this.mnNumInm.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNumInm.Name = "mnNumInm";
            this.mnNumInm.Size = new System.Drawing.Size(138, 54);
            this.mnNumInm.SoloLectura = true;
            this.mnNumInm.TabIndex = 22;
            this.mnNumInm.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.mnNumInm.Valor = null;
            // 
            // mnNum5
            // 
            this.mnNum5.AutoHideBorder = false;
            this.mnNum5.BackColor = System.Drawing.SystemColors.Window;
            this.mnNum5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNum5.ColumnasQueOcupa = 0;
            this.mnNum5.Etiqueta = "Num5";
            this.mnNum5.FilasQueOcupa = 0;
            this.mnNum5.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNum5.Location = new System.Drawing.Point(735, 5);
            this.mnNum5.MaxLength = 0;
            this.mnNum5.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNum5.Name = "mnNum5";
            this.mnNum5.Size = new System.Drawing.Size(138, 54);
            this.mnNum5.SoloLectura = false;
            this.mnNum5.TabIndex = 27;
            this.mnNum5.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Num2;
            this.mnNum5.Valor = null;
            // 
            // mnNum4
            // 
            this.mnNum4.AutoHideBorder = false;
            this.mnNum4.BackColor = System.Drawing.SystemColors.Window;
            this.mnNum4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNum4.ColumnasQueOcupa = 0;
            this.mnNum4.Etiqueta = "Num4";
            this.mnNum4.FilasQueOcupa = 0;
            this.mnNum4.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNum4.Location = new System.Drawing.Point(591, 5);
            this.mnNum4.MaxLength = 0;
            this.mnNum4.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNum4.Name = "mnNum4";
            this.mnNum4.Size = new System.Drawing.Size(138, 54);
            this.mnNum4.SoloLectura = false;
            this.mnNum4.TabIndex = 26;
            this.mnNum4.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Num2;
            this.mnNum4.Valor = null;
            // 
            // mnNum3
            // 
            this.mnNum3.AutoHideBorder = false;
            this.mnNum3.BackColor = System.Drawing.SystemColors.Window;
            this.mnNum3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNum3.ColumnasQueOcupa = 0;
            this.mnNum3.Etiqueta = "Num3";
            this.mnNum3.FilasQueOcupa = 0;
            this.mnNum3.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNum3.Location = new System.Drawing.Point(447, 5);
            this.mnNum3.MaxLength = 0;
            this.mnNum3.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNum3.Name = "mnNum3";
            this.mnNum3.Size = new System.Drawing.Size(138, 54);
            this.mnNum3.SoloLectura = false;
            this.mnNum3.TabIndex = 25;
            this.mnNum3.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Num2;
            this.mnNum3.Valor = null;
            // 
            // mnNum2
            // 
            this.mnNum2.AutoHideBorder = false;
            this.mnNum2.BackColor = System.Drawing.SystemColors.Window;
            this.mnNum2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNum2.ColumnasQueOcupa = 0;
            this.mnNum2.Etiqueta = "Num2";
            this.mnNum2.FilasQueOcupa = 0;
            this.mnNum2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNum2.Location = new System.Drawing.Point(299, 5);
            this.mnNum2.MaxLength = 0;
            this.mnNum2.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNum2.Name = "mnNum2";
            this.mnNum2.Size = new System.Drawing.Size(138, 54);
            this.mnNum2.SoloLectura = false;
            this.mnNum2.TabIndex = 24;
            this.mnNum2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Num2;
            this.mnNum2.Valor = null;
            // 
            // mnNum1
            // 
            this.mnNum1.AutoHideBorder = false;
            this.mnNum1.BackColor = System.Drawing.SystemColors.Window;
            this.mnNum1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNum1.ColumnasQueOcupa = 0;
            this.mnNum1.Etiqueta = "Num1";
            this.mnNum1.FilasQueOcupa = 0;
            this.mnNum1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNum1.Location = new System.Drawing.Point(157, 5);
            this.mnNum1.MaxLength = 0;
            this.mnNum1.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNum1.Name = "mnNum1";
            this.mnNum1.Size = new System.Drawing.Size(138, 54);
            this.mnNum1.SoloLectura = false;
            this.mnNum1.TabIndex = 23;
            this.mnNum1.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Num2;
            this.mnNum1.Valor = null;
            // 
            // mnEstado
            // 
            this.mnEstado.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnEstado.AutoHideBorder = false;
            this.mnEstado.BackColor = System.Drawing.SystemColors.Window;
            this.mnEstado.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnEstado.ColumnasQueOcupa = 0;
            this.mnEstado.Etiqueta = "Estado";
            this.mnEstado.FilasQueOcupa = 0;
            this.mnEstado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnEstado.Location = new System.Drawing.Point(447, 251);
            this.mnEstado.MaxLength = 50;
            this.mnEstado.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnEstado.Name = "mnEstado";
            this.mnEstado.Size = new System.Drawing.Size(138, 46);
            this.mnEstado.SoloLectura = false;
            this.mnEstado.TabIndex = 19;
            this.mnEstado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.combo;
            this.mnEstado.Valor = "";
            // 
            // mnCCCInm
            // 
            this.mnCCCInm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCCCInm.AutoHideBorder = false;
            this.mnCCCInm.BackColor = System.Drawing.SystemColors.Window;
            this.mnCCCInm.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCCCInm.ColumnasQueOcupa = 0;
            this.mnCCCInm.Etiqueta = "IBAN";
            this.mnCCCInm.FilasQueOcupa = 0;
            this.mnCCCInm.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCCCInm.Location = new System.Drawing.Point(325, 296);
            this.mnCCCInm.MaxLength = 0;
            this.mnCCCInm.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCCCInm.Name = "mnCCCInm";
            this.mnCCCInm.Size = new System.Drawing.Size(279, 46);
            this.mnCCCInm.SoloLectura = false;
            this.mnCCCInm.TabIndex = 10;
            this.mnCCCInm.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.IBAN;
            this.mnCCCInm.Valor = "";
            this.mnCCCInm.Visible = false;
            // 
            // mnLexnet
            // 
            this.mnLexnet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnLexnet.AutoHideBorder = false;
            this.mnLexnet.BackColor = System.Drawing.SystemColors.Window;
            this.mnLexnet.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnLexnet.ColumnasQueOcupa = 0;
            this.mnLexnet.Etiqueta = "Correspondencia Lexnet";
            this.mnLexnet.FilasQueOcupa = 0;
            this.mnLexnet.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnLexnet.Location = new System.Drawing.Point(591, 251);
            this.mnLexnet.MaxLength = 125;
            this.mnLexnet.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnLexnet.Name = "mnLexnet";
            this.mnLexnet.Size = new System.Drawing.Size(282, 45);
            this.mnLexnet.SoloLectura = true;
            this.mnLexnet.TabIndex = 20;
            this.mnLexnet.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnLexnet.Valor = "";
            this.mnLexnet.Visible = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.Controls.Add(this.btnOpciones);
            this.flowLayoutPanel1.Controls.Add(this.btnConfiguracion);
            this.flowLayoutPanel1.Controls.Add(this.btnCorreo);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(746, 1);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 0, 11, 0);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(144, 34);
            this.flowLayoutPanel1.TabIndex = 44;
            // 
            // btnOpciones
            // 
            this.btnOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpciones.BackColor = System.Drawing.Color.White;
            this.btnOpciones.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOpciones.Image = global::Comun.Properties.Resources.opciones;
            this.btnOpciones.InitialImage = global::Comun.Properties.Resources.opciones;
            this.btnOpciones.Location = new System.Drawing.Point(103, 6);
            this.btnOpciones.Margin = new System.Windows.Forms.Padding(0, 6, 6, 6);
            this.btnOpciones.Name = "btnOpciones";
            this.btnOpciones.Size = new System.Drawing.Size(24, 25);
            this.btnOpciones.TabIndex = 22;
            this.btnOpciones.TabStop = false;
            this.btnOpciones.Visible = false;
            this.btnOpciones.Click += new System.EventHandler(this.btnOpciones_Click);
            // 
            // btnConfiguracion
            // 
            this.btnConfiguracion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfiguracion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfiguracion.Image = global::Comun.Properties.Resources.configuración;
            this.btnConfiguracion.Location = new System.Drawing.Point(73, 5);
            this.btnConfiguracion.Margin = new System.Windows.Forms.Padding(5);
            this.btnConfiguracion.Name = "btnConfiguracion";
            this.btnConfiguracion.Size = new System.Drawing.Size(25, 25);
            this.btnConfiguracion.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnConfiguracion.TabIndex = 43;
            this.btnConfiguracion.TabStop = false;
            this.toolTip1.SetToolTip(this.btnConfiguracion, "Configuración");
            this.btnConfiguracion.Click += new System.EventHandler(this.btnConfiguracion_Click);
            // 
            // btnCorreo
            // 
            this.btnCorreo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCorreo.BackColor = System.Drawing.Color.White;
            this.btnCorreo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCorreo.Image = global::Comun.Properties.Resources.correo_ficha;
            this.btnCorreo.InitialImage = global::Comun.Properties.Resources.opciones;
            this.btnCorreo.Location = new System.Drawing.Point(38, 6);
            this.btnCorreo.Margin = new System.Windows.Forms.Padding(0, 6, 6, 6);
            this.btnCorreo.Name = "btnCorreo";
            this.btnCorreo.Size = new System.Drawing.Size(24, 25);
            this.btnCorreo.TabIndex = 42;
            this.btnCorreo.TabStop = false;
            this.toolTip1.SetToolTip(this.btnCorreo, "Nuevo correo");
            this.btnCorreo.Click += new System.EventHandler(this.nuevoCorreoToolStripMenuItem_Click);
            // 
            // mnNacionalidad
            // 
            this.mnNacionalidad.AutoHideBorder = false;
            this.mnNacionalidad.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mnNacionalidad.BackColor = System.Drawing.SystemColors.Window;
            this.mnNacionalidad.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNacionalidad.ColumnasQueOcupa = 0;
            this.mnNacionalidad.Etiqueta = "Nacionalidad";
            this.mnNacionalidad.FilasQueOcupa = 0;
            this.mnNacionalidad.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNacionalidad.Location = new System.Drawing.Point(15, 296);
            this.mnNacionalidad.MaxLength = 0;
            this.mnNacionalidad.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnNacionalidad.Name = "mnNacionalidad";
            this.mnNacionalidad.Size = new System.Drawing.Size(304, 46);
            this.mnNacionalidad.SoloLectura = false;
            this.mnNacionalidad.TabIndex = 9;
            this.mnNacionalidad.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNacionalidad.Valor = "";
            this.mnNacionalidad.Visible = false;
            // 
            // pnlPestañas
            // 
            this.pnlPestañas.Controls.Add(this.tabPrincipal);
            this.pnlPestañas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañas.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañas.Name = "pnlPestañas";
            this.pnlPestañas.Size = new System.Drawing.Size(890, 172);
            this.pnlPestañas.TabIndex = 38;
            // 
            // tabPrincipal
            // 
            this.tabPrincipal.AllowDrop = true;
            this.tabPrincipal.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tabPrincipal.Appearance.Options.UseBackColor = true;
            this.tabPrincipal.AppearancePage.Header.BackColor = System.Drawing.Color.Transparent;
            this.tabPrincipal.AppearancePage.Header.Options.UseBackColor = true;
            this.tabPrincipal.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.Transparent;
            this.tabPrincipal.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.tabPrincipal.ClaveRegistro = "Comun\\frmEditarExpediente\\tabPrincipal";
            this.tabPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPrincipal.Location = new System.Drawing.Point(0, 0);
            this.tabPrincipal.LookAndFeel.SkinName = "WelleToBotones";
            this.tabPrincipal.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabPrincipal.Name = "tabPrincipal";
            this.tabPrincipal.SelectedTabPage = this.pgNotas;
            this.tabPrincipal.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.tabPrincipal.Size = new System.Drawing.Size(890, 172);
            this.tabPrincipal.TabIndex = 28;
            this.tabPrincipal.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pgNotas,
            this.pgDocumentacion,
            this.pgExpRelacionados,
            this.pgTerceros,
            this.pgContactos,
            this.pgPeritosPersonal,
            this.pgOtrosDatos,
            this.pgPartidosJudiciales,
            this.pgInformacionLegal,
            this.pgContrarios});
            this.tabPrincipal.Tag = "10";
            this.tabPrincipal.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabPrincipal_SelectedPageChanged);
            // 
            // pgNotas
            // 
            this.pgNotas.Controls.Add(this.txtNotas1);
            this.pgNotas.Name = "pgNotas";
            this.pgNotas.Size = new System.Drawing.Size(890, 142);
            this.pgNotas.Tag = "0";
            this.pgNotas.Text = "Notas";
            // 
            // txtNotas1
            // 
            this.txtNotas1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotas1.estilo = Controles.RichHtmlEditor.Estilo.Original;
            this.txtNotas1.INDENT = 10;
            this.txtNotas1.Location = new System.Drawing.Point(0, 0);
            this.txtNotas1.Name = "txtNotas1";
            this.txtNotas1.Size = new System.Drawing.Size(890, 142);
            this.txtNotas1.TabIndex = 39;
            this.txtNotas1.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtNotas1.TextoPlano = "";
            this.txtNotas1.TextoRtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang3082{\\fonttbl{\\f0\\fnil\\fcharset0 Microsoft " +
    "Sans Serif;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs20\\par\r\n}\r\n";
            // 
            // pgDocumentacion
            // 
            this.pgDocumentacion.Controls.Add(this.pnlPestañaDocumentacion);
            this.pgDocumentacion.Name = "pgDocumentacion";
            this.pgDocumentacion.Size = new System.Drawing.Size(890, 142);
            this.pgDocumentacion.Tag = "1";
            this.pgDocumentacion.Text = "Adjuntos";
            // 
            // pnlPestañaDocumentacion
            // 
            this.pnlPestañaDocumentacion.BackColor = System.Drawing.Color.White;
            this.pnlPestañaDocumentacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaDocumentacion.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaDocumentacion.MostrarFiltros = Comun.Expedientes.Pestañas.pnlPestañaDocumentacion.EMostrarFiltros.BotonFiltrar;
            this.pnlPestañaDocumentacion.MostrarMenuAltas = false;
            this.pnlPestañaDocumentacion.Name = "pnlPestañaDocumentacion";
            this.pnlPestañaDocumentacion.Size = new System.Drawing.Size(890, 142);
            this.pnlPestañaDocumentacion.TabIndex = 40;
            this.pnlPestañaDocumentacion.UnificarAdjuntos = false;
            this.pnlPestañaDocumentacion.visibilidadBotonesPoderes = true;
            // 
            // pgExpRelacionados
            // 
            this.pgExpRelacionados.Controls.Add(this.pnlPestañaExpRelacionados);
            this.pgExpRelacionados.Name = "pgExpRelacionados";
            this.pgExpRelacionados.Size = new System.Drawing.Size(890, 142);
            this.pgExpRelacionados.Tag = "2";
            this.pgExpRelacionados.Text = "Expedientes Relacionados";
            // 
            // pnlPestañaExpRelacionados
            // 
            this.pnlPestañaExpRelacionados.AutoScroll = true;
            this.pnlPestañaExpRelacionados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaExpRelacionados.filtroBase = "";
            this.pnlPestañaExpRelacionados.filtroRapido = "";
            this.pnlPestañaExpRelacionados.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaExpRelacionados.Name = "pnlPestañaExpRelacionados";
            this.pnlPestañaExpRelacionados.Size = new System.Drawing.Size(890, 142);
            this.pnlPestañaExpRelacionados.TabIndex = 41;
            this.pnlPestañaExpRelacionados.Tag = "12";
            // 
            // pgTerceros
            // 
            this.pgTerceros.Controls.Add(this.pnlPestañaTerceros);
            this.pgTerceros.Name = "pgTerceros";
            this.pgTerceros.Size = new System.Drawing.Size(890, 142);
            this.pgTerceros.Tag = "3";
            this.pgTerceros.Text = "Terceros";
            // 
            // pnlPestañaTerceros
            // 
            this.pnlPestañaTerceros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaTerceros.icodprincipal = -1;
            this.pnlPestañaTerceros.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaTerceros.Name = "pnlPestañaTerceros";
            this.pnlPestañaTerceros.Size = new System.Drawing.Size(890, 142);
            this.pnlPestañaTerceros.TabIndex = 42;
            // 
            // pgContactos
            // 
            this.pgContactos.Controls.Add(this.pnlPestañaContactos);
            this.pgContactos.Name = "pgContactos";
            this.pgContactos.Size = new System.Drawing.Size(890, 142);
            this.pgContactos.Tag = "4";
            this.pgContactos.Text = "Personas de Contacto";
            // 
            // pnlPestañaContactos
            // 
            this.pnlPestañaContactos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaContactos.filtroBase = "";
            this.pnlPestañaContactos.filtroRapido = "";
            this.pnlPestañaContactos.GridRefreshing = false;
            this.pnlPestañaContactos.GridStandardTab = true;
            this.pnlPestañaContactos.icodprincipal = -1;
            this.pnlPestañaContactos.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaContactos.Name = "pnlPestañaContactos";
            this.pnlPestañaContactos.Size = new System.Drawing.Size(890, 142);
            this.pnlPestañaContactos.TabIndex = 1;
            // 
            // pgPeritosPersonal
            // 
            this.pgPeritosPersonal.Controls.Add(this.pnlPestañaPeritosPersonal);
            this.pgPeritosPersonal.Name = "pgPeritosPersonal";
            this.pgPeritosPersonal.Size = new System.Drawing.Size(890, 142);
            this.pgPeritosPersonal.Tag = "5";
            this.pgPeritosPersonal.Text = "Personal";
            // 
            // pnlPestañaPeritosPersonal
            // 
            this.pnlPestañaPeritosPersonal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaPeritosPersonal.EstiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloImagen;
            this.pnlPestañaPeritosPersonal.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaPeritosPersonal.Name = "pnlPestañaPeritosPersonal";
            this.pnlPestañaPeritosPersonal.Padding = new System.Windows.Forms.Padding(3);
            this.pnlPestañaPeritosPersonal.Size = new System.Drawing.Size(890, 142);
            this.pnlPestañaPeritosPersonal.TabIndex = 1;
            // 
            // pgOtrosDatos
            // 
            this.pgOtrosDatos.Controls.Add(this.pnlPestañaOtros);
            this.pgOtrosDatos.Name = "pgOtrosDatos";
            this.pgOtrosDatos.Size = new System.Drawing.Size(890, 142);
            this.pgOtrosDatos.Tag = "6";
            this.pgOtrosDatos.Text = "Otros Datos";
            // 
            // pnlPestañaOtros
            // 
            this.pnlPestañaOtros.articulo = null;
            this.pnlPestañaOtros.asegurado = null;
            this.pnlPestañaOtros.AutoScroll = true;
            this.pnlPestañaOtros.BackColor = System.Drawing.Color.White;
            this.pnlPestañaOtros.cliente = null;
            this.pnlPestañaOtros.configuracion = null;
            this.pnlPestañaOtros.contacto = null;
            this.pnlPestañaOtros.contrario = null;
            this.pnlPestañaOtros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaOtros.expediente = null;
            this.pnlPestañaOtros.factRecibida = null;
            this.pnlPestañaOtros.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaOtros.Name = "pnlPestañaOtros";
            this.pnlPestañaOtros.noMostrarNada = false;
            this.pnlPestañaOtros.Padding = new System.Windows.Forms.Padding(3);
            this.pnlPestañaOtros.Size = new System.Drawing.Size(890, 142);
            this.pnlPestañaOtros.TabIndex = 160;
            this.pnlPestañaOtros.tipoexpediente = null;
            // 
            // pgPartidosJudiciales
            // 
            this.pgPartidosJudiciales.Controls.Add(this.pnlPestañaPartidosJudiciales1);
            this.pgPartidosJudiciales.Name = "pgPartidosJudiciales";
            this.pgPartidosJudiciales.Size = new System.Drawing.Size(890, 142);
            this.pgPartidosJudiciales.Tag = "7";
            this.pgPartidosJudiciales.Text = "Partidos Judiciales";
            // 
            // pnlPestañaPartidosJudiciales1
            // 
            this.pnlPestañaPartidosJudiciales1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaPartidosJudiciales1.filtroBase = "";
            this.pnlPestañaPartidosJudiciales1.filtroRapido = "";
            this.pnlPestañaPartidosJudiciales1.GridRefreshing = false;
            this.pnlPestañaPartidosJudiciales1.GridStandardTab = true;
            this.pnlPestañaPartidosJudiciales1.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaPartidosJudiciales1.MensajeConfirmacionBaja = "¿Estás seguro de que deseas eliminar el partido seleccionado?";
            this.pnlPestañaPartidosJudiciales1.Name = "pnlPestañaPartidosJudiciales1";
            this.pnlPestañaPartidosJudiciales1.Size = new System.Drawing.Size(890, 142);
            this.pnlPestañaPartidosJudiciales1.TabIndex = 0;
            // 
            // pgInformacionLegal
            // 
            this.pgInformacionLegal.Name = "pgInformacionLegal";
            this.pgInformacionLegal.Size = new System.Drawing.Size(890, 142);
            this.pgInformacionLegal.Tag = "8";
            this.pgInformacionLegal.Text = "Información Legal";
            // 
            // pgContrarios
            // 
            this.pgContrarios.Controls.Add(this.pnlPestañaContrarios);
            this.pgContrarios.Name = "pgContrarios";
            this.pgContrarios.Size = new System.Drawing.Size(890, 142);
            this.pgContrarios.Tag = "9";
            this.pgContrarios.Text = "Contrarios";
            // 
            // pnlPestañaContrarios
            // 
            this.pnlPestañaContrarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaContrarios.FasePrincipal = null;
            this.pnlPestañaContrarios.filtroBase = "";
            this.pnlPestañaContrarios.filtroRapido = "";
            this.pnlPestañaContrarios.GridRefreshing = false;
            this.pnlPestañaContrarios.GridStandardTab = true;
            this.pnlPestañaContrarios.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaContrarios.MostrarBotonPrincipal = true;
            this.pnlPestañaContrarios.Name = "pnlPestañaContrarios";
            this.pnlPestañaContrarios.OrigenDatos = Comun.Expedientes.Pestañas.pnlPestañaContrarios.ModoVisualizacion.Fichero;
            this.pnlPestañaContrarios.Size = new System.Drawing.Size(890, 142);
            this.pnlPestañaContrarios.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel3.Controls.Add(this.btnPoder);
            this.panel3.Controls.Add(this.btnCancelar);
            this.panel3.Controls.Add(this.btnAceptar);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 638);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(914, 50);
            this.panel3.TabIndex = 55;
            // 
            // btnPoder
            // 
            this.btnPoder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPoder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnPoder.FlatAppearance.BorderSize = 0;
            this.btnPoder.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnPoder.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnPoder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPoder.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPoder.ForeColor = System.Drawing.Color.White;
            this.btnPoder.Location = new System.Drawing.Point(9, 5);
            this.btnPoder.Margin = new System.Windows.Forms.Padding(0, 7, 6, 3);
            this.btnPoder.Name = "btnPoder";
            this.btnPoder.Size = new System.Drawing.Size(90, 40);
            this.btnPoder.TabIndex = 29;
            this.btnPoder.Text = "&Poderes";
            this.btnPoder.UseVisualStyleBackColor = true;
            this.btnPoder.Click += new System.EventHandler(this.btnPoder_Click);
            // 
            // mnu
            // 
            this.mnu.Name = "mnu";
            this.mnu.Size = new System.Drawing.Size(61, 4);
            // 
            // mnuConfiguracion
            // 
            this.mnuConfiguracion.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.alertaToolStripMenuItem,
            this.mnuConfigurarComunicaciones});
            this.mnuConfiguracion.Name = "mnuConfiguracion";
            this.mnuConfiguracion.Size = new System.Drawing.Size(224, 48);
            // 
            // alertaToolStripMenuItem
            // 
            this.alertaToolStripMenuItem.Name = "alertaToolStripMenuItem";
            this.alertaToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.alertaToolStripMenuItem.Text = "Alerta";
            this.alertaToolStripMenuItem.Click += new System.EventHandler(this.alertaToolStripMenuItem_Click);
            // 
            // mnuConfigurarComunicaciones
            // 
            this.mnuConfigurarComunicaciones.Name = "mnuConfigurarComunicaciones";
            this.mnuConfigurarComunicaciones.Size = new System.Drawing.Size(223, 22);
            this.mnuConfigurarComunicaciones.Text = "Configurar Comunicaciones";
            this.mnuConfigurarComunicaciones.Click += new System.EventHandler(this.mnuConfigurarComunicaciones_Click);
            // 
            // frmEditarJuridico
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(914, 688);
            this.Controls.Add(this.mnSplitContainer);
            this.Controls.Add(this.panel3);
            this.GuardarEstadoVentana = Controles.IxraLix.LorreVik.eGuardarEstado.Siempre;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(930, 624);
            this.Name = "frmEditarJuridico";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mantenimiento de Contrarios (Altas)";
            this.OnAceptar += new System.EventHandler(this.btnAceptar_Click);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEditarJuridico_FormClosing);
            this.Load += new System.EventHandler(this.frmEditarJuridico_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmEditarJuridico_KeyDown);
            this.mnuOpciones.ResumeLayout(false);
            this.mnSplitContainer.Panel1.ResumeLayout(false);
            this.mnSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mnSplitContainer)).EndInit();
            this.mnSplitContainer.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.pnlContenido.PerformLayout();
            this.pnlInmueble.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnOpciones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCorreo)).EndInit();
            this.pnlPestañas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).EndInit();
            this.tabPrincipal.ResumeLayout(false);
            this.pgNotas.ResumeLayout(false);
            this.pgDocumentacion.ResumeLayout(false);
            this.pgExpRelacionados.ResumeLayout(false);
            this.pgTerceros.ResumeLayout(false);
            this.pgContactos.ResumeLayout(false);
            this.pgPeritosPersonal.ResumeLayout(false);
            this.pgOtrosDatos.ResumeLayout(false);
            this.pgPartidosJudiciales.ResumeLayout(false);
            this.pgInformacionLegal.ResumeLayout(false);
            this.pgContrarios.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.mnuConfiguracion.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
