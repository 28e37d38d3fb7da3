namespace Comun.Contactos
{
    partial class frmEditarContacto
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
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
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mnuOpciones = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.imprimirEnWordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.lblTitulo = new System.Windows.Forms.Label();
            this.mnNombre = new Controles.MNCampo();
            this.mnNIF = new Controles.MNCampo();
            this.mnDireccion = new Controles.MNCampo();
            this.mnPais = new Controles.MNCampo();
            this.mnPoblacion = new Controles.MNCampo();
            this.mnCodPostal = new Controles.MNCampo();
            this.mnProvincia = new Controles.MNCampo();
            this.mnCargo = new Controles.MNCampo();
            this.mnEmpresa = new Controles.MNCampo();
            this.btnOpciones = new System.Windows.Forms.PictureBox();
            this.mnMovil = new Controles.MNCampo();
            this.mnFax = new Controles.MNCampo();
            this.mnTipo = new Controles.MNCampo();
            this.mnTlf3 = new Controles.MNCampo();
            this.mnTlf2 = new Controles.MNCampo();
            this.mnPagWeb = new Controles.MNCampo();
            this.mnTlf1 = new Controles.MNCampo();
            this.mnMail = new Controles.MNCampo();
            this.mnSplitContainer = new Controles.IxraLix.MNSplitContainer();
            this.pnlContenido = new System.Windows.Forms.Panel();
            this.mnEstado = new Controles.MNCampo();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCorreo = new System.Windows.Forms.PictureBox();
            this.pnlPestañas = new System.Windows.Forms.Panel();
            this.tabPrincipal = new Controles.IxraLix.MNTabControl();
            this.pgNotas = new DevExpress.XtraTab.XtraTabPage();
            this.txtNotas1 = new Controles.RichHtmlEditor();
            this.pgOtrosDatos = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaOtros = new Comun.Expedientes.Pestañas.pnlPestañaOtrosDatos();
            this.pgDocumentacion = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaDocumentacion = new Comun.Expedientes.Pestañas.pnlPestañaDocumentacion();
            this.pgExpRelacionados = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaExpRelacionados = new Comun.Expedientes.Pestañas.pnlPestañaExpedientes();
            this.pgRelacionCon = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaRelacionCon = new pnlPestañaRelacionCon();
            this.pgDirecciones = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaDirecciones = new Comun.Clientes.Pestañas.PnlPestañaClipersX();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.mnuOpciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpciones)).BeginInit();
            this.mnSplitContainer.Panel1.SuspendLayout();
            this.mnSplitContainer.Panel2.SuspendLayout();
            this.mnSplitContainer.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCorreo)).BeginInit();
            this.pnlPestañas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).BeginInit();
            this.tabPrincipal.SuspendLayout();
            this.pgNotas.SuspendLayout();
            this.pgOtrosDatos.SuspendLayout();
            this.pgDocumentacion.SuspendLayout();
            this.pgExpRelacionados.SuspendLayout();
            this.pgRelacionCon.SuspendLayout();
            this.pgDirecciones.SuspendLayout();
            this.panel3.SuspendLayout();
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
            // btnAceptar
            // 
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(352, 0);
            this.btnAceptar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAceptar.MinimumSize = new System.Drawing.Size(0, 45);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 45);
            this.btnAceptar.TabIndex = 15;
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
            this.lblTitulo.Size = new System.Drawing.Size(86, 20);
            this.lblTitulo.TabIndex = 41;
            this.lblTitulo.Text = "Persona de Contacto";
            // 
            // mnNombre
            // 
            this.mnNombre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnNombre.AutoHideBorder = false;
            this.mnNombre.BackColor = System.Drawing.SystemColors.Window;
            this.mnNombre.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNombre.ColumnasQueOcupa = 0;
            this.mnNombre.Etiqueta = "Nombre";
            this.mnNombre.FilasQueOcupa = 0;
            this.mnNombre.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNombre.Location = new System.Drawing.Point(15, 45);
            this.mnNombre.MaxLength = 0;
            this.mnNombre.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnNombre.Name = "mnNombre";
            this.mnNombre.Size = new System.Drawing.Size(295, 46);
            this.mnNombre.SoloLectura = false;
            this.mnNombre.TabIndex = 0;
            this.mnNombre.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNombre.Valor = "";
            // 
            // mnNIF
            // 
            this.mnNIF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnNIF.AutoHideBorder = false;
            this.mnNIF.BackColor = System.Drawing.SystemColors.Window;
            this.mnNIF.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNIF.ColumnasQueOcupa = 0;
            this.mnNIF.Etiqueta = "NIF/CIF";
            this.mnNIF.FilasQueOcupa = 0;
            this.mnNIF.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNIF.Location = new System.Drawing.Point(316, 45);
            this.mnNIF.MaxLength = 10;
            this.mnNIF.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnNIF.Name = "mnNIF";
            this.mnNIF.Size = new System.Drawing.Size(107, 46);
            this.mnNIF.SoloLectura = false;
            this.mnNIF.TabIndex = 1;
            this.mnNIF.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NIF;
            this.mnNIF.Valor = "";
            // 
            // mnDireccion
            // 
            this.mnDireccion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnDireccion.AutoHideBorder = false;
            this.mnDireccion.BackColor = System.Drawing.SystemColors.Window;
            this.mnDireccion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDireccion.ColumnasQueOcupa = 0;
            this.mnDireccion.Etiqueta = "Dirección";
            this.mnDireccion.FilasQueOcupa = 0;
            this.mnDireccion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDireccion.Location = new System.Drawing.Point(15, 96);
            this.mnDireccion.MaxLength = 0;
            this.mnDireccion.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnDireccion.Name = "mnDireccion";
            this.mnDireccion.Size = new System.Drawing.Size(408, 46);
            this.mnDireccion.SoloLectura = false;
            this.mnDireccion.TabIndex = 2;
            this.mnDireccion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnDireccion.Valor = "";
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
            this.mnPais.Location = new System.Drawing.Point(15, 200);
            this.mnPais.MaxLength = 0;
            this.mnPais.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnPais.Name = "mnPais";
            this.mnPais.Size = new System.Drawing.Size(113, 46);
            this.mnPais.SoloLectura = false;
            this.mnPais.TabIndex = 6;
            this.mnPais.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.combo;
            this.mnPais.Valor = "";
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
            this.mnPoblacion.Location = new System.Drawing.Point(134, 148);
            this.mnPoblacion.MaxLength = 0;
            this.mnPoblacion.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnPoblacion.Name = "mnPoblacion";
            this.mnPoblacion.Size = new System.Drawing.Size(146, 46);
            this.mnPoblacion.SoloLectura = false;
            this.mnPoblacion.TabIndex = 4;
            this.mnPoblacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.combo;
            this.mnPoblacion.Valor = "";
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
            this.mnCodPostal.Location = new System.Drawing.Point(15, 148);
            this.mnCodPostal.MaxLength = 0;
            this.mnCodPostal.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnCodPostal.Name = "mnCodPostal";
            this.mnCodPostal.Size = new System.Drawing.Size(113, 46);
            this.mnCodPostal.SoloLectura = false;
            this.mnCodPostal.TabIndex = 3;
            this.mnCodPostal.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnCodPostal.Valor = "";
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
            this.mnProvincia.Location = new System.Drawing.Point(286, 148);
            this.mnProvincia.MaxLength = 0;
            this.mnProvincia.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnProvincia.Name = "mnProvincia";
            this.mnProvincia.Size = new System.Drawing.Size(137, 46);
            this.mnProvincia.SoloLectura = false;
            this.mnProvincia.TabIndex = 5;
            this.mnProvincia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.combo;
            this.mnProvincia.Valor = "";
            // 
            // mnCargo
            // 
            this.mnCargo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCargo.AutoHideBorder = false;
            this.mnCargo.BackColor = System.Drawing.SystemColors.Window;
            this.mnCargo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCargo.ColumnasQueOcupa = 0;
            this.mnCargo.Etiqueta = "Cargo";
            this.mnCargo.FilasQueOcupa = 0;
            this.mnCargo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCargo.Location = new System.Drawing.Point(134, 201);
            this.mnCargo.MaxLength = 0;
            this.mnCargo.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnCargo.Name = "mnCargo";
            this.mnCargo.Size = new System.Drawing.Size(289, 46);
            this.mnCargo.SoloLectura = false;
            this.mnCargo.TabIndex = 7;
            this.mnCargo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnCargo.Valor = "";
            // 
            // mnEmpresa
            // 
            this.mnEmpresa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnEmpresa.AutoHideBorder = false;
            this.mnEmpresa.BackColor = System.Drawing.SystemColors.Window;
            this.mnEmpresa.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnEmpresa.ColumnasQueOcupa = 0;
            this.mnEmpresa.Etiqueta = "Empresa";
            this.mnEmpresa.FilasQueOcupa = 0;
            this.mnEmpresa.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnEmpresa.Location = new System.Drawing.Point(15, 253);
            this.mnEmpresa.MaxLength = 0;
            this.mnEmpresa.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnEmpresa.Name = "mnEmpresa";
            this.mnEmpresa.Size = new System.Drawing.Size(408, 46);
            this.mnEmpresa.SoloLectura = false;
            this.mnEmpresa.TabIndex = 8;
            this.mnEmpresa.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnEmpresa.Valor = "";
            // 
            // btnOpciones
            // 
            this.btnOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpciones.BackColor = System.Drawing.Color.White;
            this.btnOpciones.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOpciones.Image = global::Comun.Properties.Resources.opciones;
            this.btnOpciones.InitialImage = global::Comun.Properties.Resources.opciones;
            this.btnOpciones.Location = new System.Drawing.Point(104, 6);
            this.btnOpciones.Margin = new System.Windows.Forms.Padding(0, 6, 6, 6);
            this.btnOpciones.Name = "btnOpciones";
            this.btnOpciones.Size = new System.Drawing.Size(24, 25);
            this.btnOpciones.TabIndex = 1;
            this.btnOpciones.TabStop = false;
            this.btnOpciones.Visible = false;
            this.btnOpciones.Click += new System.EventHandler(this.btnOpciones_Click);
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
            this.mnMovil.Location = new System.Drawing.Point(432, 201);
            this.mnMovil.MaxLength = 0;
            this.mnMovil.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnMovil.Name = "mnMovil";
            this.mnMovil.Size = new System.Drawing.Size(141, 46);
            this.mnMovil.SoloLectura = true;
            this.mnMovil.TabIndex = 14;
            this.mnMovil.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnMovil.Valor = "";
            this.mnMovil.CampoTexto.DoubleClick += new System.EventHandler(this.campoMovil_DoubleClick);
            this.mnMovil.CampoTexto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.campoMovil_KeyDown);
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
            this.mnFax.Location = new System.Drawing.Point(580, 201);
            this.mnFax.MaxLength = 0;
            this.mnFax.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnFax.Name = "mnFax";
            this.mnFax.Size = new System.Drawing.Size(146, 46);
            this.mnFax.SoloLectura = false;
            this.mnFax.TabIndex = 15;
            this.mnFax.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnFax.Valor = "";
            // 
            // mnTipo
            // 
            this.mnTipo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnTipo.AutoHideBorder = false;
            this.mnTipo.BackColor = System.Drawing.SystemColors.Window;
            this.mnTipo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTipo.ColumnasQueOcupa = 0;
            this.mnTipo.Etiqueta = "Tipo Persona de Contacto";
            this.mnTipo.FilasQueOcupa = 0;
            this.mnTipo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTipo.Location = new System.Drawing.Point(732, 200);
            this.mnTipo.MaxLength = 0;
            this.mnTipo.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnTipo.Name = "mnTipo";
            this.mnTipo.Size = new System.Drawing.Size(142, 46);
            this.mnTipo.SoloLectura = false;
            this.mnTipo.TabIndex = 16;
            this.mnTipo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.combo;
            this.mnTipo.Valor = "";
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
            this.mnTlf3.Location = new System.Drawing.Point(732, 148);
            this.mnTlf3.MaxLength = 0;
            this.mnTlf3.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnTlf3.Name = "mnTlf3";
            this.mnTlf3.Size = new System.Drawing.Size(142, 46);
            this.mnTlf3.SoloLectura = false;
            this.mnTlf3.TabIndex = 13;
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
            this.mnTlf2.Location = new System.Drawing.Point(580, 148);
            this.mnTlf2.MaxLength = 0;
            this.mnTlf2.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnTlf2.Name = "mnTlf2";
            this.mnTlf2.Size = new System.Drawing.Size(146, 46);
            this.mnTlf2.SoloLectura = false;
            this.mnTlf2.TabIndex = 12;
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
            this.mnPagWeb.Location = new System.Drawing.Point(432, 96);
            this.mnPagWeb.MaxLength = 0;
            this.mnPagWeb.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnPagWeb.Name = "mnPagWeb";
            this.mnPagWeb.Size = new System.Drawing.Size(441, 46);
            this.mnPagWeb.SoloLectura = false;
            this.mnPagWeb.TabIndex = 10;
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
            this.mnTlf1.Location = new System.Drawing.Point(432, 148);
            this.mnTlf1.MaxLength = 0;
            this.mnTlf1.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnTlf1.Name = "mnTlf1";
            this.mnTlf1.Size = new System.Drawing.Size(142, 46);
            this.mnTlf1.SoloLectura = false;
            this.mnTlf1.TabIndex = 11;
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
            this.mnMail.Location = new System.Drawing.Point(432, 45);
            this.mnMail.MaxLength = 0;
            this.mnMail.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnMail.Name = "mnMail";
            this.mnMail.Size = new System.Drawing.Size(441, 46);
            this.mnMail.SoloLectura = true;
            this.mnMail.TabIndex = 9;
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
            this.mnSplitContainer.PosicionPanel2 = Controles.IxraLix.MNSplitContainer.EPosicionPanel2.Derecha;
            this.mnSplitContainer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.mnSplitContainer.Size = new System.Drawing.Size(890, 511);
            this.mnSplitContainer.SplitterDistance = 313;
            this.mnSplitContainer.TabIndex = 35;
            // 
            // pnlContenido
            // 
            this.pnlContenido.AutoSize = true;
            this.pnlContenido.BackColor = System.Drawing.Color.White;
            this.pnlContenido.Controls.Add(this.mnEstado);
            this.pnlContenido.Controls.Add(this.flowLayoutPanel1);
            this.pnlContenido.Controls.Add(this.lblTitulo);
            this.pnlContenido.Controls.Add(this.mnNombre);
            this.pnlContenido.Controls.Add(this.mnNIF);
            this.pnlContenido.Controls.Add(this.mnDireccion);
            this.pnlContenido.Controls.Add(this.mnPais);
            this.pnlContenido.Controls.Add(this.mnPoblacion);
            this.pnlContenido.Controls.Add(this.mnCodPostal);
            this.pnlContenido.Controls.Add(this.mnProvincia);
            this.pnlContenido.Controls.Add(this.mnCargo);
            this.pnlContenido.Controls.Add(this.mnEmpresa);
            this.pnlContenido.Controls.Add(this.mnMail);
            this.pnlContenido.Controls.Add(this.mnPagWeb);
            this.pnlContenido.Controls.Add(this.mnTlf1);
            this.pnlContenido.Controls.Add(this.mnTlf2);
            this.pnlContenido.Controls.Add(this.mnTlf3);
            this.pnlContenido.Controls.Add(this.mnTipo);
            this.pnlContenido.Controls.Add(this.mnFax);
            this.pnlContenido.Controls.Add(this.mnMovil);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(0, 0);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new System.Drawing.Size(890, 313);
            this.pnlContenido.TabIndex = 37;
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
            this.mnEstado.Location = new System.Drawing.Point(432, 253);
            this.mnEstado.MaxLength = 50;
            this.mnEstado.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnEstado.Name = "mnEstado";
            this.mnEstado.Size = new System.Drawing.Size(141, 46);
            this.mnEstado.SoloLectura = false;
            this.mnEstado.TabIndex = 44;
            this.mnEstado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.combo;
            this.mnEstado.Valor = "";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.Controls.Add(this.btnOpciones);
            this.flowLayoutPanel1.Controls.Add(this.btnCorreo);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(746, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(144, 34);
            this.flowLayoutPanel1.TabIndex = 43;
            // 
            // btnCorreo
            // 
            this.btnCorreo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCorreo.BackColor = System.Drawing.Color.White;
            this.btnCorreo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCorreo.Image = global::Comun.Properties.Resources.correo_ficha;
            this.btnCorreo.InitialImage = global::Comun.Properties.Resources.opciones;
            this.btnCorreo.Location = new System.Drawing.Point(74, 6);
            this.btnCorreo.Margin = new System.Windows.Forms.Padding(0, 6, 6, 6);
            this.btnCorreo.Name = "btnCorreo";
            this.btnCorreo.Size = new System.Drawing.Size(24, 25);
            this.btnCorreo.TabIndex = 42;
            this.btnCorreo.TabStop = false;
            this.toolTip1.SetToolTip(this.btnCorreo, "Nuevo correo");
            this.btnCorreo.Click += new System.EventHandler(this.nuevoCorreoToolStripMenuItem_Click);
            // 
            // pnlPestañas
            // 
            this.pnlPestañas.Controls.Add(this.tabPrincipal);
            this.pnlPestañas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañas.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañas.Name = "pnlPestañas";
            this.pnlPestañas.Size = new System.Drawing.Size(890, 194);
            this.pnlPestañas.TabIndex = 20;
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
            this.tabPrincipal.Size = new System.Drawing.Size(890, 194);
            this.tabPrincipal.TabIndex = 0;
            this.tabPrincipal.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pgNotas,
            this.pgOtrosDatos,
            this.pgDocumentacion,
            this.pgExpRelacionados,
            this.pgRelacionCon,
            this.pgDirecciones});
            this.tabPrincipal.Tag = "1";
            this.tabPrincipal.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabPrincipal_SelectedPageChanged);
            // 
            // pgNotas
            // 
            this.pgNotas.Controls.Add(this.txtNotas1);
            this.pgNotas.Name = "pgNotas";
            this.pgNotas.Size = new System.Drawing.Size(884, 155);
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
            this.txtNotas1.Size = new System.Drawing.Size(884, 155);
            this.txtNotas1.TabIndex = 48;
            this.txtNotas1.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtNotas1.TextoPlano = "";
            this.txtNotas1.TextoRtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang3082{\\fonttbl{\\f0\\fnil\\fcharset0 Microsoft" +
    " Sans Serif;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs20\\par\r\n}\r\n";
            // 
            // pgOtrosDatos
            // 
            this.pgOtrosDatos.Controls.Add(this.pnlPestañaOtros);
            this.pgOtrosDatos.Name = "pgOtrosDatos";
            this.pgOtrosDatos.Size = new System.Drawing.Size(884, 155);
            this.pgOtrosDatos.Tag = "1";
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
            this.pnlPestañaOtros.Size = new System.Drawing.Size(884, 155);
            this.pnlPestañaOtros.TabIndex = 160;
            this.pnlPestañaOtros.tipoexpediente = null;
            // 
            // pgDocumentacion
            // 
            this.pgDocumentacion.Controls.Add(this.pnlPestañaDocumentacion);
            this.pgDocumentacion.Name = "pgDocumentacion";
            this.pgDocumentacion.Size = new System.Drawing.Size(884, 155);
            this.pgDocumentacion.Tag = "2";
            this.pgDocumentacion.Text = "Adjuntos";
            // 
            // pnlPestañaDocumentacion
            // 
            this.pnlPestañaDocumentacion.BackColor = System.Drawing.Color.White;
            this.pnlPestañaDocumentacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaDocumentacion.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaDocumentacion.MostrarFiltros = Comun.Expedientes.Pestañas.pnlPestañaDocumentacion.EMostrarFiltros.BotonFiltrar;
            this.pnlPestañaDocumentacion.Name = "pnlPestañaDocumentacion";
            this.pnlPestañaDocumentacion.Size = new System.Drawing.Size(884, 155);
            this.pnlPestañaDocumentacion.TabIndex = 0;
            // 
            // pgExpRelacionados
            // 
            this.pgExpRelacionados.Controls.Add(this.pnlPestañaExpRelacionados);
            this.pgExpRelacionados.Name = "pgExpRelacionados";
            this.pgExpRelacionados.Size = new System.Drawing.Size(884, 155);
            this.pgExpRelacionados.Tag = "3";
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
            this.pnlPestañaExpRelacionados.Size = new System.Drawing.Size(884, 155);
            this.pnlPestañaExpRelacionados.TabIndex = 0;
            this.pnlPestañaExpRelacionados.Tag = "12";
            // 
            // pgRelacionCon
            // 
            this.pgRelacionCon.Controls.Add(this.pnlPestañaRelacionCon);
            this.pgRelacionCon.Name = "pgRelacionCon";
            this.pgRelacionCon.Size = new System.Drawing.Size(884, 155);
            this.pgRelacionCon.Tag = "4";
            this.pgRelacionCon.Text = "Relación Con";
            // 
            // pnlPestañaRelacionCon
            // 
            this.pnlPestañaRelacionCon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaRelacionCon.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaRelacionCon.Name = "pnlPestañaRelacionCon";
            this.pnlPestañaRelacionCon.Size = new System.Drawing.Size(884, 155);
            this.pnlPestañaRelacionCon.TabIndex = 0;
            // 
            // pgDirecciones
            // 
            this.pgDirecciones.Controls.Add(this.pnlPestañaDirecciones);
            this.pgDirecciones.Name = "pgDirecciones";
            this.pgDirecciones.Size = new System.Drawing.Size(884, 155);
            this.pgDirecciones.Tag = "5";
            this.pgDirecciones.Text = "Direcciones";
            // 
            // pnlPestañaDirecciones
            // 
            this.pnlPestañaDirecciones.DatosCargados = false;
            this.pnlPestañaDirecciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaDirecciones.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaDirecciones.Name = "pnlPestañaDirecciones";
            this.pnlPestañaDirecciones.Size = new System.Drawing.Size(884, 155);
            this.pnlPestañaDirecciones.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel3.Controls.Add(this.btnAceptar);
            this.panel3.Controls.Add(this.btnCancelar);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 535);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(914, 50);
            this.panel3.TabIndex = 36;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(448, 0);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnCancelar.MinimumSize = new System.Drawing.Size(0, 45);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 45);
            this.btnCancelar.TabIndex = 15;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // frmEditarContacto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(914, 585);
            this.Controls.Add(this.mnSplitContainer);
            this.Controls.Add(this.panel3);
            this.GuardarEstadoVentana = Controles.IxraLix.LorreVik.eGuardarEstado.Solo_ClaveConfigIni;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(930, 624);
            this.Name = "frmEditarContacto";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mantenimiento de contactos (Altas)";
            this.OnAceptar += new System.EventHandler(this.btnAceptar_Click);
            this.mnuOpciones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnOpciones)).EndInit();
            this.mnSplitContainer.Panel1.ResumeLayout(false);
            this.mnSplitContainer.Panel1.PerformLayout();
            this.mnSplitContainer.Panel2.ResumeLayout(false);
            this.mnSplitContainer.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.pnlContenido.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCorreo)).EndInit();
            this.pnlPestañas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).EndInit();
            this.tabPrincipal.ResumeLayout(false);
            this.pgNotas.ResumeLayout(false);
            this.pgOtrosDatos.ResumeLayout(false);
            this.pgDocumentacion.ResumeLayout(false);
            this.pgExpRelacionados.ResumeLayout(false);
            this.pgRelacionCon.ResumeLayout(false);
            this.pgDirecciones.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.ContextMenuStrip mnuOpciones;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.IxraLix.MNSplitContainer mnSplitContainer;
        private System.Windows.Forms.Panel pnlPestañas;
        private Controles.MNCampo mnNombre;
        private Controles.MNCampo mnNIF;
        private Controles.MNCampo mnDireccion;
        private Controles.MNCampo mnCodPostal;
        private Controles.MNCampo mnProvincia;
        private Controles.MNCampo mnPais;
        private Controles.MNCampo mnEmpresa;
        private Controles.MNCampo mnCargo;
        private System.Windows.Forms.Panel pnlContenido;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.PictureBox btnOpciones;
        private Controles.MNCampo mnMovil;
        private Controles.MNCampo mnFax;
        private Controles.MNCampo mnTipo;
        private Controles.MNCampo mnTlf3;
        private Controles.MNCampo mnTlf2;
        private Controles.MNCampo mnPagWeb;
        private Controles.MNCampo mnTlf1;
        private Controles.MNCampo mnMail;
        private System.Windows.Forms.ToolStripMenuItem imprimirEnWordToolStripMenuItem;
        private System.Windows.Forms.Label lblTitulo;
        private Controles.MNCampo mnPoblacion;
        private Controles.IxraLix.MNTabControl tabPrincipal;
        private DevExpress.XtraTab.XtraTabPage pgNotas;
        private Controles.RichHtmlEditor txtNotas1;
        private DevExpress.XtraTab.XtraTabPage pgOtrosDatos;
        private Expedientes.Pestañas.pnlPestañaOtrosDatos pnlPestañaOtros;
        private DevExpress.XtraTab.XtraTabPage pgDocumentacion;
        private Expedientes.Pestañas.pnlPestañaDocumentacion pnlPestañaDocumentacion;
        private DevExpress.XtraTab.XtraTabPage pgExpRelacionados;
        private Expedientes.Pestañas.pnlPestañaExpedientes pnlPestañaExpRelacionados;
        private DevExpress.XtraTab.XtraTabPage pgRelacionCon;
        private pnlPestañaRelacionCon pnlPestañaRelacionCon;
        private DevExpress.XtraTab.XtraTabPage pgDirecciones;
        private Clientes.Pestañas.PnlPestañaClipersX pnlPestañaDirecciones;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private System.Windows.Forms.PictureBox btnCorreo;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.ToolTip toolTip1;
        private Controles.MNCampo mnEstado;
    }
}
