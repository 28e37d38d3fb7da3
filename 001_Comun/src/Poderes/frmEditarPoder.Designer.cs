namespace Comun.Poderes
{
    partial class frmEditarPoder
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
            this.mnuOpciones = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.nuevoCorreoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imprimirEnWordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.panel1 = new System.Windows.Forms.Panel();
            this.mnProcurador = new Controles.MNCampo();
            this.mnAbogado = new Controles.MNCampo();
            this.mnNotario = new Controles.MNCampo();
            this.mnFechaPoder = new Controles.MNCampo();
            this.mnNumPoder = new Controles.MNCampo();
            this.lblTitulo = new System.Windows.Forms.Label();
            this.mnProtocolo = new Controles.MNCampo();
            this.mnCliente = new Controles.MNCampo();
            this.mnFechaDevOrig = new Controles.MNCampo();
            this.btnOpciones = new System.Windows.Forms.PictureBox();
            this.mnFechaRecOrig = new Controles.MNCampo();
            this.mnFechaRecFoto = new Controles.MNCampo();
            this.mnTipoPoder = new Controles.MNCampo();
            this.mnDevueltoA = new Controles.MNCampo();
            this.mnUbiPoder = new Controles.MNCampo();
            this.mnSplitContainer = new Controles.IxraLix.MNSplitContainer();
            this.pnlContenido = new System.Windows.Forms.Panel();
            this.IZQ = new System.Windows.Forms.Panel();
            this.DER = new System.Windows.Forms.Panel();
            this.gBox2 = new System.Windows.Forms.GroupBox();
            this.rClaseNoNotarial = new System.Windows.Forms.RadioButton();
            this.rClaseNotarial = new System.Windows.Forms.RadioButton();
            this.pnlPestañas = new System.Windows.Forms.Panel();
            this.tabPrincipal = new Controles.IxraLix.MNTabControl();
            this.pgNotas = new DevExpress.XtraTab.XtraTabPage();
            this.txtNotas1 = new Controles.RichHtmlEditor();
            this.pgDocumentacion = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaDocumentacion = new Comun.Expedientes.Pestañas.pnlPestañaDocumentacion();
            this.pgClientes = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaClientes = new Comun.Expedientes.Pestañas.pnlPestañaClientes();
            this.pgAbogados = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaAbogados = new Comun.Expedientes.Pestañas.pnlPestañaAbogadosProcuradores();
            this.pgProcuradores = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaProcuradores = new Comun.Expedientes.Pestañas.pnlPestañaAbogadosProcuradores();
            this.panel3 = new System.Windows.Forms.Panel();
            this.mnuOpciones.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpciones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mnSplitContainer)).BeginInit();
            this.mnSplitContainer.Panel1.SuspendLayout();
            this.mnSplitContainer.Panel2.SuspendLayout();
            this.mnSplitContainer.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.IZQ.SuspendLayout();
            this.DER.SuspendLayout();
            this.gBox2.SuspendLayout();
            this.pnlPestañas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).BeginInit();
            this.tabPrincipal.SuspendLayout();
            this.pgNotas.SuspendLayout();
            this.pgDocumentacion.SuspendLayout();
            this.pgClientes.SuspendLayout();
            this.pgAbogados.SuspendLayout();
            this.pgProcuradores.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuOpciones
            // 
            this.mnuOpciones.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nuevoCorreoToolStripMenuItem,
            this.imprimirEnWordToolStripMenuItem});
            this.mnuOpciones.Name = "mnuOpciones";
            this.mnuOpciones.Size = new System.Drawing.Size(219, 48);
            // 
            // nuevoCorreoToolStripMenuItem
            // 
            this.nuevoCorreoToolStripMenuItem.Name = "nuevoCorreoToolStripMenuItem";
            this.nuevoCorreoToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.nuevoCorreoToolStripMenuItem.Text = "Nuevo &correo";
            this.nuevoCorreoToolStripMenuItem.Visible = false;
            this.nuevoCorreoToolStripMenuItem.Click += new System.EventHandler(this.nuevoCorreoToolStripMenuItem_Click);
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
            this.btnCancelar.Location = new System.Drawing.Point(468, 4);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 61;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(371, 4);
            this.btnAceptar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 60;
            this.btnAceptar.Text = "&Guardar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.mnProcurador);
            this.panel1.Controls.Add(this.mnAbogado);
            this.panel1.Controls.Add(this.mnNotario);
            this.panel1.Controls.Add(this.mnFechaPoder);
            this.panel1.Controls.Add(this.mnNumPoder);
            this.panel1.Controls.Add(this.lblTitulo);
            this.panel1.Controls.Add(this.mnProtocolo);
            this.panel1.Controls.Add(this.mnCliente);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(458, 313);
            this.panel1.TabIndex = 0;
            // 
            // mnProcurador
            // 
            this.mnProcurador.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnProcurador.AutoHideBorder = false;
            this.mnProcurador.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mnProcurador.BackColor = System.Drawing.SystemColors.Window;
            this.mnProcurador.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnProcurador.ColumnasQueOcupa = 0;
            this.mnProcurador.Etiqueta = "Procurador";
            this.mnProcurador.FilasQueOcupa = 0;
            this.mnProcurador.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnProcurador.Location = new System.Drawing.Point(15, 249);
            this.mnProcurador.MaxLength = 100;
            this.mnProcurador.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnProcurador.Name = "mnProcurador";
            this.mnProcurador.Size = new System.Drawing.Size(437, 46);
            this.mnProcurador.SoloLectura = true;
            this.mnProcurador.TabIndex = 6;
            this.mnProcurador.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnProcurador.Valor = "";
            // 
            // mnAbogado
            // 
            this.mnAbogado.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnAbogado.AutoHideBorder = false;
            this.mnAbogado.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mnAbogado.BackColor = System.Drawing.SystemColors.Window;
            this.mnAbogado.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnAbogado.ColumnasQueOcupa = 0;
            this.mnAbogado.Etiqueta = "Abogado";
            this.mnAbogado.FilasQueOcupa = 0;
            this.mnAbogado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnAbogado.Location = new System.Drawing.Point(15, 197);
            this.mnAbogado.MaxLength = 100;
            this.mnAbogado.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnAbogado.Name = "mnAbogado";
            this.mnAbogado.Size = new System.Drawing.Size(437, 46);
            this.mnAbogado.SoloLectura = true;
            this.mnAbogado.TabIndex = 5;
            this.mnAbogado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnAbogado.Valor = "";
            // 
            // mnNotario
            // 
            this.mnNotario.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnNotario.AutoHideBorder = false;
            this.mnNotario.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mnNotario.BackColor = System.Drawing.SystemColors.Window;
            this.mnNotario.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNotario.ColumnasQueOcupa = 0;
            this.mnNotario.Etiqueta = "Notario";
            this.mnNotario.FilasQueOcupa = 0;
            this.mnNotario.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNotario.Location = new System.Drawing.Point(15, 149);
            this.mnNotario.MaxLength = 100;
            this.mnNotario.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnNotario.Name = "mnNotario";
            this.mnNotario.Size = new System.Drawing.Size(437, 46);
            this.mnNotario.SoloLectura = true;
            this.mnNotario.TabIndex = 4;
            this.mnNotario.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNotario.Valor = "";
            // 
            // mnFechaPoder
            // 
            this.mnFechaPoder.AutoHideBorder = false;
            this.mnFechaPoder.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mnFechaPoder.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaPoder.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaPoder.ColumnasQueOcupa = 0;
            this.mnFechaPoder.Etiqueta = "Fecha Poder";
            this.mnFechaPoder.FilasQueOcupa = 0;
            this.mnFechaPoder.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaPoder.Location = new System.Drawing.Point(141, 45);
            this.mnFechaPoder.MaxLength = 10;
            this.mnFechaPoder.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnFechaPoder.Name = "mnFechaPoder";
            this.mnFechaPoder.Size = new System.Drawing.Size(142, 46);
            this.mnFechaPoder.SoloLectura = false;
            this.mnFechaPoder.TabIndex = 1;
            this.mnFechaPoder.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaPoder.Valor = null;
            // 
            // mnNumPoder
            // 
            this.mnNumPoder.AutoHideBorder = false;
            this.mnNumPoder.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mnNumPoder.BackColor = System.Drawing.SystemColors.Window;
            this.mnNumPoder.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNumPoder.ColumnasQueOcupa = 0;
            this.mnNumPoder.Etiqueta = "Núm. Poder";
            this.mnNumPoder.FilasQueOcupa = 0;
            this.mnNumPoder.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNumPoder.Location = new System.Drawing.Point(15, 45);
            this.mnNumPoder.MaxLength = 10;
            this.mnNumPoder.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnNumPoder.Name = "mnNumPoder";
            this.mnNumPoder.Size = new System.Drawing.Size(120, 46);
            this.mnNumPoder.SoloLectura = false;
            this.mnNumPoder.TabIndex = 0;
            this.mnNumPoder.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNumPoder.Valor = "";
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblTitulo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblTitulo.Location = new System.Drawing.Point(11, 10);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.lblTitulo.Size = new System.Drawing.Size(79, 20);
            this.lblTitulo.TabIndex = 41;
            this.lblTitulo.Text = "Poderes";
            // 
            // mnProtocolo
            // 
            this.mnProtocolo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnProtocolo.AutoHideBorder = false;
            this.mnProtocolo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mnProtocolo.BackColor = System.Drawing.SystemColors.Window;
            this.mnProtocolo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnProtocolo.ColumnasQueOcupa = 0;
            this.mnProtocolo.Etiqueta = "Núm. Protocolo";
            this.mnProtocolo.FilasQueOcupa = 0;
            this.mnProtocolo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnProtocolo.Location = new System.Drawing.Point(289, 45);
            this.mnProtocolo.MaxLength = 10;
            this.mnProtocolo.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnProtocolo.Name = "mnProtocolo";
            this.mnProtocolo.Size = new System.Drawing.Size(163, 46);
            this.mnProtocolo.SoloLectura = false;
            this.mnProtocolo.TabIndex = 2;
            this.mnProtocolo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.mnProtocolo.Valor = null;
            // 
            // mnCliente
            // 
            this.mnCliente.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCliente.AutoHideBorder = false;
            this.mnCliente.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mnCliente.BackColor = System.Drawing.SystemColors.Window;
            this.mnCliente.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCliente.ColumnasQueOcupa = 0;
            this.mnCliente.Etiqueta = "Cliente";
            this.mnCliente.FilasQueOcupa = 0;
            this.mnCliente.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCliente.Location = new System.Drawing.Point(15, 97);
            this.mnCliente.MaxLength = 100;
            this.mnCliente.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnCliente.Name = "mnCliente";
            this.mnCliente.Size = new System.Drawing.Size(437, 46);
            this.mnCliente.SoloLectura = true;
            this.mnCliente.TabIndex = 3;
            this.mnCliente.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnCliente.Valor = "";
            // 
            // mnFechaDevOrig
            // 
            this.mnFechaDevOrig.AutoHideBorder = false;
            this.mnFechaDevOrig.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaDevOrig.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaDevOrig.ColumnasQueOcupa = 0;
            this.mnFechaDevOrig.Etiqueta = "F. Devolución Original";
            this.mnFechaDevOrig.FilasQueOcupa = 0;
            this.mnFechaDevOrig.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaDevOrig.Location = new System.Drawing.Point(295, 149);
            this.mnFechaDevOrig.MaxLength = 0;
            this.mnFechaDevOrig.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnFechaDevOrig.Name = "mnFechaDevOrig";
            this.mnFechaDevOrig.Size = new System.Drawing.Size(138, 46);
            this.mnFechaDevOrig.SoloLectura = false;
            this.mnFechaDevOrig.TabIndex = 17;
            this.mnFechaDevOrig.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaDevOrig.Valor = null;
            // 
            // btnOpciones
            // 
            this.btnOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpciones.BackColor = System.Drawing.Color.White;
            this.btnOpciones.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOpciones.Image = global::Comun.Properties.Resources.opciones;
            this.btnOpciones.InitialImage = global::Comun.Properties.Resources.opciones;
            this.btnOpciones.Location = new System.Drawing.Point(409, 10);
            this.btnOpciones.Margin = new System.Windows.Forms.Padding(6, 6, 0, 6);
            this.btnOpciones.Name = "btnOpciones";
            this.btnOpciones.Size = new System.Drawing.Size(24, 25);
            this.btnOpciones.TabIndex = 22;
            this.btnOpciones.TabStop = false;
            this.btnOpciones.Visible = false;
            this.btnOpciones.Click += new System.EventHandler(this.btnOpciones_Click);
            // 
            // mnFechaRecOrig
            // 
            this.mnFechaRecOrig.AutoHideBorder = false;
            this.mnFechaRecOrig.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaRecOrig.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaRecOrig.ColumnasQueOcupa = 0;
            this.mnFechaRecOrig.Etiqueta = "F. Recepción Original";
            this.mnFechaRecOrig.FilasQueOcupa = 0;
            this.mnFechaRecOrig.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaRecOrig.Location = new System.Drawing.Point(7, 149);
            this.mnFechaRecOrig.MaxLength = 0;
            this.mnFechaRecOrig.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnFechaRecOrig.Name = "mnFechaRecOrig";
            this.mnFechaRecOrig.Size = new System.Drawing.Size(138, 46);
            this.mnFechaRecOrig.SoloLectura = false;
            this.mnFechaRecOrig.TabIndex = 15;
            this.mnFechaRecOrig.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaRecOrig.Valor = null;
            // 
            // mnFechaRecFoto
            // 
            this.mnFechaRecFoto.AutoHideBorder = false;
            this.mnFechaRecFoto.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaRecFoto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaRecFoto.ColumnasQueOcupa = 0;
            this.mnFechaRecFoto.Etiqueta = "F. Recepción Fotocopia";
            this.mnFechaRecFoto.FilasQueOcupa = 0;
            this.mnFechaRecFoto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaRecFoto.Location = new System.Drawing.Point(151, 149);
            this.mnFechaRecFoto.MaxLength = 0;
            this.mnFechaRecFoto.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnFechaRecFoto.Name = "mnFechaRecFoto";
            this.mnFechaRecFoto.Size = new System.Drawing.Size(138, 46);
            this.mnFechaRecFoto.SoloLectura = false;
            this.mnFechaRecFoto.TabIndex = 16;
            this.mnFechaRecFoto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaRecFoto.Valor = null;
            // 
            // mnTipoPoder
            // 
            this.mnTipoPoder.AutoHideBorder = false;
            this.mnTipoPoder.BackColor = System.Drawing.SystemColors.Window;
            this.mnTipoPoder.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTipoPoder.ColumnasQueOcupa = 0;
            this.mnTipoPoder.Etiqueta = "Tipo Poder";
            this.mnTipoPoder.FilasQueOcupa = 0;
            this.mnTipoPoder.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTipoPoder.Location = new System.Drawing.Point(7, 45);
            this.mnTipoPoder.MaxLength = 8;
            this.mnTipoPoder.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnTipoPoder.Name = "mnTipoPoder";
            this.mnTipoPoder.Size = new System.Drawing.Size(138, 46);
            this.mnTipoPoder.SoloLectura = false;
            this.mnTipoPoder.TabIndex = 7;
            this.mnTipoPoder.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnTipoPoder.Valor = "";
            // 
            // mnDevueltoA
            // 
            this.mnDevueltoA.AutoHideBorder = false;
            this.mnDevueltoA.BackColor = System.Drawing.SystemColors.Window;
            this.mnDevueltoA.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDevueltoA.ColumnasQueOcupa = 0;
            this.mnDevueltoA.Etiqueta = "Devuelto a";
            this.mnDevueltoA.FilasQueOcupa = 0;
            this.mnDevueltoA.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDevueltoA.Location = new System.Drawing.Point(7, 201);
            this.mnDevueltoA.MaxLength = 100;
            this.mnDevueltoA.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnDevueltoA.Name = "mnDevueltoA";
            this.mnDevueltoA.Size = new System.Drawing.Size(426, 46);
            this.mnDevueltoA.SoloLectura = false;
            this.mnDevueltoA.TabIndex = 18;
            this.mnDevueltoA.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnDevueltoA.Valor = "";
            // 
            // mnUbiPoder
            // 
            this.mnUbiPoder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnUbiPoder.AutoHideBorder = false;
            this.mnUbiPoder.BackColor = System.Drawing.SystemColors.Window;
            this.mnUbiPoder.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnUbiPoder.ColumnasQueOcupa = 0;
            this.mnUbiPoder.Etiqueta = "Ubicación Poder";
            this.mnUbiPoder.FilasQueOcupa = 0;
            this.mnUbiPoder.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnUbiPoder.Location = new System.Drawing.Point(151, 45);
            this.mnUbiPoder.MaxLength = 50;
            this.mnUbiPoder.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnUbiPoder.Name = "mnUbiPoder";
            this.mnUbiPoder.Size = new System.Drawing.Size(282, 46);
            this.mnUbiPoder.SoloLectura = false;
            this.mnUbiPoder.TabIndex = 8;
            this.mnUbiPoder.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnUbiPoder.Valor = "";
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
            this.mnSplitContainer.PosicionPanel2 = Controles.IxraLix.MNSplitContainer.EPosicionPanel2.Abajo;
            this.mnSplitContainer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.mnSplitContainer.Size = new System.Drawing.Size(907, 523);
            this.mnSplitContainer.SplitterDistance = 313;
            this.mnSplitContainer.TabIndex = 35;
            this.mnSplitContainer.TabStop = false;
            // 
            // pnlContenido
            // 
            this.pnlContenido.BackColor = System.Drawing.Color.White;
            this.pnlContenido.Controls.Add(this.IZQ);
            this.pnlContenido.Controls.Add(this.DER);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(0, 0);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new System.Drawing.Size(907, 313);
            this.pnlContenido.TabIndex = 0;
            // 
            // IZQ
            // 
            this.IZQ.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.IZQ.Controls.Add(this.panel1);
            this.IZQ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.IZQ.Location = new System.Drawing.Point(0, 0);
            this.IZQ.Name = "IZQ";
            this.IZQ.Size = new System.Drawing.Size(458, 313);
            this.IZQ.TabIndex = 0;
            // 
            // DER
            // 
            this.DER.AutoScroll = true;
            this.DER.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.DER.Controls.Add(this.gBox2);
            this.DER.Controls.Add(this.mnDevueltoA);
            this.DER.Controls.Add(this.mnFechaDevOrig);
            this.DER.Controls.Add(this.mnUbiPoder);
            this.DER.Controls.Add(this.mnTipoPoder);
            this.DER.Controls.Add(this.mnFechaRecFoto);
            this.DER.Controls.Add(this.mnFechaRecOrig);
            this.DER.Controls.Add(this.btnOpciones);
            this.DER.Dock = System.Windows.Forms.DockStyle.Right;
            this.DER.Location = new System.Drawing.Point(458, 0);
            this.DER.Name = "DER";
            this.DER.Size = new System.Drawing.Size(449, 313);
            this.DER.TabIndex = 0;
            // 
            // gBox2
            // 
            this.gBox2.Controls.Add(this.rClaseNoNotarial);
            this.gBox2.Controls.Add(this.rClaseNotarial);
            this.gBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gBox2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.gBox2.Location = new System.Drawing.Point(11, 97);
            this.gBox2.Name = "gBox2";
            this.gBox2.Size = new System.Drawing.Size(422, 43);
            this.gBox2.TabIndex = 12;
            this.gBox2.TabStop = false;
            this.gBox2.Text = "Clase";
            // 
            // rClaseNoNotarial
            // 
            this.rClaseNoNotarial.AutoSize = true;
            this.rClaseNoNotarial.Location = new System.Drawing.Point(120, 19);
            this.rClaseNoNotarial.Name = "rClaseNoNotarial";
            this.rClaseNoNotarial.Size = new System.Drawing.Size(75, 17);
            this.rClaseNoNotarial.TabIndex = 14;
            this.rClaseNoNotarial.TabStop = true;
            this.rClaseNoNotarial.Text = "Apud Acta";
            this.rClaseNoNotarial.UseVisualStyleBackColor = true;
            this.rClaseNoNotarial.Click += new System.EventHandler(this.rClaseNotarial_Clicked);
            // 
            // rClaseNotarial
            // 
            this.rClaseNotarial.AutoSize = true;
            this.rClaseNotarial.Location = new System.Drawing.Point(15, 19);
            this.rClaseNotarial.Name = "rClaseNotarial";
            this.rClaseNotarial.Size = new System.Drawing.Size(61, 17);
            this.rClaseNotarial.TabIndex = 13;
            this.rClaseNotarial.TabStop = true;
            this.rClaseNotarial.Text = "Notarial";
            this.rClaseNotarial.UseVisualStyleBackColor = true;
            this.rClaseNotarial.CheckedChanged += new System.EventHandler(this.rClaseNotarial_Clicked);
            // 
            // pnlPestañas
            // 
            this.pnlPestañas.Controls.Add(this.tabPrincipal);
            this.pnlPestañas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañas.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañas.Name = "pnlPestañas";
            this.pnlPestañas.Size = new System.Drawing.Size(907, 206);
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
            this.tabPrincipal.Size = new System.Drawing.Size(907, 206);
            this.tabPrincipal.TabIndex = 38;
            this.tabPrincipal.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pgNotas,
            this.pgDocumentacion,
            this.pgClientes,
            this.pgAbogados,
            this.pgProcuradores});
            this.tabPrincipal.Tag = "10";
            this.tabPrincipal.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabPrincipal_SelectedPageChanged);
            // 
            // pgNotas
            // 
            this.pgNotas.Controls.Add(this.txtNotas1);
            this.pgNotas.Name = "pgNotas";
            this.pgNotas.Size = new System.Drawing.Size(901, 167);
            this.pgNotas.Tag = "0";
            this.pgNotas.Text = "Notas";
            // 
            // txtNotas1
            // 
            this.txtNotas1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotas1.estilo = Controles.RichHtmlEditor.Estilo.Normal;
            this.txtNotas1.INDENT = 10;
            this.txtNotas1.Location = new System.Drawing.Point(0, 0);
            this.txtNotas1.Name = "txtNotas1";
            this.txtNotas1.Size = new System.Drawing.Size(901, 167);
            this.txtNotas1.TabIndex = 39;
            this.txtNotas1.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtNotas1.TextoPlano = "";
            this.txtNotas1.TextoRtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang3082{\\fonttbl{\\f0\\fnil\\fcharset0 Microsoft Sans Serif;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs20\\par\r\n}\r\n";
            // 
            // pgDocumentacion
            // 
            this.pgDocumentacion.Controls.Add(this.pnlPestañaDocumentacion);
            this.pgDocumentacion.Name = "pgDocumentacion";
            this.pgDocumentacion.Size = new System.Drawing.Size(901, 167);
            this.pgDocumentacion.Tag = "1";
            this.pgDocumentacion.Text = "Adjuntos";
            // 
            // pnlPestañaDocumentacion
            // 
            this.pnlPestañaDocumentacion.BackColor = System.Drawing.Color.White;
            this.pnlPestañaDocumentacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaDocumentacion.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaDocumentacion.MostrarFiltros = Comun.Expedientes.Pestañas.pnlPestañaDocumentacion.EMostrarFiltros.BotonFiltrar;
            this.pnlPestañaDocumentacion.Name = "pnlPestañaDocumentacion";
            this.pnlPestañaDocumentacion.Size = new System.Drawing.Size(901, 167);
            this.pnlPestañaDocumentacion.TabIndex = 40;
            // 
            // pgClientes
            // 
            this.pgClientes.Controls.Add(this.pnlPestañaClientes);
            this.pgClientes.Name = "pgClientes";
            this.pgClientes.Size = new System.Drawing.Size(901, 167);
            this.pgClientes.Tag = "2";
            this.pgClientes.Text = "Clientes";
            // 
            // pnlPestañaClientes
            // 
            this.pnlPestañaClientes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaClientes.icodprincipal = -1;
            this.pnlPestañaClientes.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaClientes.Name = "pnlPestañaClientes";
            this.pnlPestañaClientes.Size = new System.Drawing.Size(901, 167);
            this.pnlPestañaClientes.TabIndex = 0;
            // 
            // pgAbogados
            // 
            this.pgAbogados.Controls.Add(this.pnlPestañaAbogados);
            this.pgAbogados.Name = "pgAbogados";
            this.pgAbogados.Size = new System.Drawing.Size(901, 167);
            this.pgAbogados.Tag = "3";
            this.pgAbogados.Text = "Abogados";
            // 
            // pnlPestañaAbogados
            // 
            this.pnlPestañaAbogados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaAbogados.filtroBase = "";
            this.pnlPestañaAbogados.filtroRapido = "";
            this.pnlPestañaAbogados.GridRefreshing = false;
            this.pnlPestañaAbogados.GridStandardTab = true;
            this.pnlPestañaAbogados.icodprincipal = 0;
            this.pnlPestañaAbogados.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaAbogados.MostrarBotonPrincipal = true;
            this.pnlPestañaAbogados.Name = "pnlPestañaAbogados";
            this.pnlPestañaAbogados.Size = new System.Drawing.Size(901, 167);
            this.pnlPestañaAbogados.TabIndex = 0;
            // 
            // pgProcuradores
            // 
            this.pgProcuradores.Controls.Add(this.pnlPestañaProcuradores);
            this.pgProcuradores.Name = "pgProcuradores";
            this.pgProcuradores.Size = new System.Drawing.Size(901, 167);
            this.pgProcuradores.Tag = "4";
            this.pgProcuradores.Text = "Procuradores";
            // 
            // pnlPestañaProcuradores
            // 
            this.pnlPestañaProcuradores.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaProcuradores.filtroBase = "";
            this.pnlPestañaProcuradores.filtroRapido = "";
            this.pnlPestañaProcuradores.GridRefreshing = false;
            this.pnlPestañaProcuradores.GridStandardTab = true;
            this.pnlPestañaProcuradores.icodprincipal = 0;
            this.pnlPestañaProcuradores.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaProcuradores.MostrarBotonPrincipal = true;
            this.pnlPestañaProcuradores.Name = "pnlPestañaProcuradores";
            this.pnlPestañaProcuradores.Size = new System.Drawing.Size(901, 167);
            this.pnlPestañaProcuradores.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel3.Controls.Add(this.btnCancelar);
            this.panel3.Controls.Add(this.btnAceptar);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 536);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(931, 50);
            this.panel3.TabIndex = 55;
            // 
            // frmEditarPoder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(931, 586);
            this.Controls.Add(this.mnSplitContainer);
            this.Controls.Add(this.panel3);
            this.GuardarEstadoVentana = Controles.IxraLix.LorreVik.eGuardarEstado.Todo;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(930, 624);
            this.Name = "frmEditarPoder";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mantenimiento de Poderes (Modificaciones)";
            this.OnAceptar += new System.EventHandler(this.btnAceptar_Click);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEditarPoder_FormClosing);
            this.Load += new System.EventHandler(this.frmEditarPoder_Load);
            this.mnuOpciones.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpciones)).EndInit();
            this.mnSplitContainer.Panel1.ResumeLayout(false);
            this.mnSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mnSplitContainer)).EndInit();
            this.mnSplitContainer.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.IZQ.ResumeLayout(false);
            this.DER.ResumeLayout(false);
            this.gBox2.ResumeLayout(false);
            this.gBox2.PerformLayout();
            this.pnlPestañas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).EndInit();
            this.tabPrincipal.ResumeLayout(false);
            this.pgNotas.ResumeLayout(false);
            this.pgDocumentacion.ResumeLayout(false);
            this.pgClientes.ResumeLayout(false);
            this.pgAbogados.ResumeLayout(false);
            this.pgProcuradores.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip mnuOpciones;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private System.Windows.Forms.Panel panel1;
        private Controles.IxraLix.MNSplitContainer mnSplitContainer;
        private System.Windows.Forms.Panel pnlPestañas;
        private Controles.MNCampo mnProtocolo;
        private Controles.MNCampo mnCliente;
        private System.Windows.Forms.Panel pnlContenido;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.PictureBox btnOpciones;
        private System.Windows.Forms.ToolStripMenuItem nuevoCorreoToolStripMenuItem;
        private Controles.MNCampo mnFechaRecOrig;
        private Controles.MNCampo mnFechaRecFoto;
        private Controles.MNCampo mnTipoPoder;
        private Controles.MNCampo mnDevueltoA;
        private Controles.MNCampo mnUbiPoder;
        private System.Windows.Forms.ToolStripMenuItem imprimirEnWordToolStripMenuItem;
        private System.Windows.Forms.Label lblTitulo;
        private Controles.MNCampo mnFechaDevOrig;
        private Comun.Contactos.pnlPestañaRelacionCon pnlRelacionCon;
        private System.Windows.Forms.Panel DER;
        private System.Windows.Forms.Panel IZQ;
        private Controles.IxraLix.MNTabControl tabPrincipal;
        private DevExpress.XtraTab.XtraTabPage pgNotas;
        private Controles.RichHtmlEditor txtNotas1;
        private DevExpress.XtraTab.XtraTabPage pgDocumentacion;
        private Comun.Expedientes.Pestañas.pnlPestañaDocumentacion pnlPestañaDocumentacion;
        private Controles.MNCampo mnNotario;
        private Controles.MNCampo mnFechaPoder;
        private Controles.MNCampo mnNumPoder;
        private System.Windows.Forms.GroupBox gBox2;
        private System.Windows.Forms.RadioButton rClaseNoNotarial;
        private System.Windows.Forms.RadioButton rClaseNotarial;
        private DevExpress.XtraTab.XtraTabPage pgClientes;
        private Comun.Expedientes.Pestañas.pnlPestañaClientes pnlPestañaClientes;
        private DevExpress.XtraTab.XtraTabPage pgAbogados;
        private Comun.Expedientes.Pestañas.pnlPestañaAbogadosProcuradores pnlPestañaAbogados;
        private DevExpress.XtraTab.XtraTabPage pgProcuradores;
        private Comun.Expedientes.Pestañas.pnlPestañaAbogadosProcuradores pnlPestañaProcuradores;
        private Controles.MNCampo mnProcurador;
        private Controles.MNCampo mnAbogado;
    }
}
