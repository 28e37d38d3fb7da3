namespace Comun.DocManager
{
    partial class frmPrincipal
    {
        /// <summary>
        /// Variable del diseñador necesaria.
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
            this.components = new System.ComponentModel.Container();
            this.cmbFiltroAvanz = new System.Windows.Forms.ComboBox();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAltas = new Controles.IxraLix.MNSplitButton();
            this.menuAlta = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuNuevo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNuevoPlantilla = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuImportar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImportarCarpeta = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEscanear = new System.Windows.Forms.ToolStripMenuItem();
            this.btnBajas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCorreo = new Controles.IxraLix.MNSplitButton();
            this.menuCorreo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuEnviarCorreo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEnviarCorreoPlantilla = new System.Windows.Forms.ToolStripMenuItem();
            this.btnHerramientasPdf = new Controles.IxraLix.MNSplitButton();
            this.menuPdf = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuConvertir = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUnificar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuComprimirZip = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCifrar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCifradoPass = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCifradoLevl = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCIF = new System.Windows.Forms.ToolStripMenuItem();
            this.btnExcel = new Controles.IxraLix.DaltaVia_WinForms();
            this.splitPrincipal = new Controles.IxraLix.MNSplitContainer();
            this.pnlDocumentos = new Comun.DocManager.Controls.pnlDocumentos();
            this.splitDocumentos = new Controles.IxraLix.MNSplitContainer();
            this.tabCtrlVistaPrevia = new System.Windows.Forms.TabControl();
            this.tabDocOriginal = new System.Windows.Forms.TabPage();
            this.pnlVistaPrevia = new Comun.DocManager.Controls.pnlVistaPrevia();
            this.tabDocumentoTxt = new System.Windows.Forms.TabPage();
            this.pnlVistaTxt = new Comun.DocManager.Controls.pnlVistaTxt();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnSelSimple = new System.Windows.Forms.PictureBox();
            this.btnSelMultiple = new System.Windows.Forms.PictureBox();
            this.btnRecargar = new System.Windows.Forms.PictureBox();
            this.btnConfig = new System.Windows.Forms.PictureBox();
            this.menuConfig = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuConfigIniciales = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDocsMostrar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVistaAlta = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVistaAltaDerecha = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVistaAltaAbajo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVistaAltaVentana = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVistaAltaWord = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeleccionVisor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigTamLetra = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigColorSelGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigAvanzadas = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcionesAuto = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigFirma = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeleccionFicha = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFiltros = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSelFiltrosRapidos = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSelFiltrosFecha = new System.Windows.Forms.ToolStripMenuItem();
            this.btnVistaFavoritos = new System.Windows.Forms.PictureBox();
            this.btnSeleccionMultipleDeImagenes = new System.Windows.Forms.PictureBox();
            this.btnInformacion = new System.Windows.Forms.PictureBox();
            this.Contenido = new System.Windows.Forms.Panel();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.dockManager = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.fileWatcher = new System.IO.FileSystemWatcher();
            this.pnlSuperior = new System.Windows.Forms.Panel();
            this.pnlFiltro = new Comun.pnlFiltroMultiple();
            this.flowBotones = new System.Windows.Forms.FlowLayoutPanel();
            this.menuFirma = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCertificadoDigital = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWacom = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFirmarWeb = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAceptacionWeb = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMailAcceptCorreo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMailAcceptWhatsapp = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlBotoneraSuperior = new Controles.IxraLix.MNPanel();
            this.mnFlowLayoutPanel1 = new Controles.IxraLix.MNFlowLayoutPanel();
            this.pnlBotones.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.menuAlta.SuspendLayout();
            this.menuCorreo.SuspendLayout();
            this.menuPdf.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPrincipal)).BeginInit();
            this.splitPrincipal.Panel1.SuspendLayout();
            this.splitPrincipal.Panel2.SuspendLayout();
            this.splitPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitDocumentos)).BeginInit();
            this.splitDocumentos.Panel1.SuspendLayout();
            this.splitDocumentos.SuspendLayout();
            this.tabCtrlVistaPrevia.SuspendLayout();
            this.tabDocOriginal.SuspendLayout();
            this.tabDocumentoTxt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelSimple)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelMultiple)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRecargar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfig)).BeginInit();
            this.menuConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaFavoritos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSeleccionMultipleDeImagenes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInformacion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileWatcher)).BeginInit();
            this.pnlSuperior.SuspendLayout();
            this.flowBotones.SuspendLayout();
            this.menuFirma.SuspendLayout();
            this.pnlBotoneraSuperior.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbFiltroAvanz
            // 
            this.cmbFiltroAvanz.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cmbFiltroAvanz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFiltroAvanz.FormattingEnabled = true;
            this.cmbFiltroAvanz.Items.AddRange(new object[] {
            "Todos",
            "Adjuntos",
            "Correos"});
            this.cmbFiltroAvanz.Location = new System.Drawing.Point(0, 7);
            this.cmbFiltroAvanz.Name = "cmbFiltroAvanz";
            this.cmbFiltroAvanz.Size = new System.Drawing.Size(80, 21);
            this.cmbFiltroAvanz.TabIndex = 3;
            this.cmbFiltroAvanz.SelectedIndexChanged += new System.EventHandler(this.cmbFiltroAvanz_SelectedIndexChanged);
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.flowLayoutPanel1);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(10, 503);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(1234, 60);
            this.pnlBotones.TabIndex = 1;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnAltas);
            this.flowLayoutPanel1.Controls.Add(this.btnBajas);
            this.flowLayoutPanel1.Controls.Add(this.btnModificar);
            this.flowLayoutPanel1.Controls.Add(this.btnCorreo);
            this.flowLayoutPanel1.Controls.Add(this.btnHerramientasPdf);
            this.flowLayoutPanel1.Controls.Add(this.btnExcel);
            this.flowLayoutPanel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flowLayoutPanel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 8);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1254, 45);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // btnAltas
            // 
            this.btnAltas.AllButtonAsSplitRegion = false;
            this.btnAltas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAltas.ContextMenuStrip = this.menuAlta;
            this.btnAltas.FlatAppearance.BorderSize = 0;
            this.btnAltas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAltas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAltas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltas.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltas.ForeColor = System.Drawing.Color.White;
            this.btnAltas.Image = null;
            this.btnAltas.Location = new System.Drawing.Point(3, 3);
            this.btnAltas.Name = "btnAltas";
            this.btnAltas.Size = new System.Drawing.Size(100, 40);
            this.btnAltas.SplitMenuStrip = this.menuAlta;
            this.btnAltas.TabIndex = 14;
            this.btnAltas.Text = "&Altas";
            this.btnAltas.UseVisualStyleBackColor = false;
            this.btnAltas.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // menuAlta
            // 
            this.menuAlta.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNuevo,
            this.mnuNuevoPlantilla,
            this.toolStripSeparator1,
            this.mnuImportar,
            this.mnuImportarCarpeta,
            this.mnuEscanear});
            this.menuAlta.Name = "MnuArbol";
            this.menuAlta.Size = new System.Drawing.Size(172, 120);
            // 
            // mnuNuevo
            // 
            this.mnuNuevo.Name = "mnuNuevo";
            this.mnuNuevo.Size = new System.Drawing.Size(171, 22);
            this.mnuNuevo.Text = "&Nuevo";
            this.mnuNuevo.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // mnuNuevoPlantilla
            // 
            this.mnuNuevoPlantilla.Name = "mnuNuevoPlantilla";
            this.mnuNuevoPlantilla.Size = new System.Drawing.Size(171, 22);
            this.mnuNuevoPlantilla.Text = "Con &Plantilla";
            this.mnuNuevoPlantilla.Click += new System.EventHandler(this.btnAltaConPlantilla_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(168, 6);
            // 
            // mnuImportar
            // 
            this.mnuImportar.Name = "mnuImportar";
            this.mnuImportar.Size = new System.Drawing.Size(171, 22);
            this.mnuImportar.Text = "&Importar Adjuntos";
            this.mnuImportar.Click += new System.EventHandler(this.mnuImportar_Click);
            // 
            // mnuImportarCarpeta
            // 
            this.mnuImportarCarpeta.Name = "mnuImportarCarpeta";
            this.mnuImportarCarpeta.Size = new System.Drawing.Size(171, 22);
            this.mnuImportarCarpeta.Text = "Importar &Carpeta";
            this.mnuImportarCarpeta.Click += new System.EventHandler(this.mnuImportarCarpeta_Click);
            // 
            // mnuEscanear
            // 
            this.mnuEscanear.Name = "mnuEscanear";
            this.mnuEscanear.Size = new System.Drawing.Size(171, 22);
            this.mnuEscanear.Text = "&Escanear";
            this.mnuEscanear.Click += new System.EventHandler(this.btnEscáner_Click);
            // 
            // btnBajas
            // 
            this.btnBajas.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnBajas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnBajas.FlatAppearance.BorderSize = 0;
            this.btnBajas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnBajas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnBajas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajas.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajas.ForeColor = System.Drawing.Color.White;
            this.btnBajas.Location = new System.Drawing.Point(109, 3);
            this.btnBajas.Name = "btnBajas";
            this.btnBajas.Size = new System.Drawing.Size(100, 40);
            this.btnBajas.TabIndex = 1;
            this.btnBajas.Text = "&Baja";
            this.toolTip1.SetToolTip(this.btnBajas, "Baja");
            this.btnBajas.UseVisualStyleBackColor = true;
            this.btnBajas.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnModificar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnModificar.FlatAppearance.BorderSize = 0;
            this.btnModificar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnModificar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnModificar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificar.ForeColor = System.Drawing.Color.White;
            this.btnModificar.Location = new System.Drawing.Point(215, 3);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(100, 40);
            this.btnModificar.TabIndex = 10;
            this.btnModificar.Text = "&Modificar";
            this.toolTip1.SetToolTip(this.btnModificar, "Modificar");
            this.btnModificar.UseVisualStyleBackColor = true;
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnCorreo
            // 
            this.btnCorreo.AllButtonAsSplitRegion = false;
            this.btnCorreo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCorreo.ContextMenuStrip = this.menuCorreo;
            this.btnCorreo.FlatAppearance.BorderSize = 0;
            this.btnCorreo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCorreo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCorreo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCorreo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCorreo.ForeColor = System.Drawing.Color.White;
            this.btnCorreo.Image = null;
            this.btnCorreo.Location = new System.Drawing.Point(321, 3);
            this.btnCorreo.Name = "btnCorreo";
            this.btnCorreo.Size = new System.Drawing.Size(100, 40);
            this.btnCorreo.SplitMenuStrip = this.menuCorreo;
            this.btnCorreo.TabIndex = 15;
            this.btnCorreo.Text = "&Correo";
            this.btnCorreo.UseVisualStyleBackColor = false;
            this.btnCorreo.Click += new System.EventHandler(this.mnuEnviarCorreo_Click);
            // 
            // menuCorreo
            // 
            this.menuCorreo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEnviarCorreo,
            this.mnuEnviarCorreoPlantilla});
            this.menuCorreo.Name = "MnuCorreo";
            this.menuCorreo.Size = new System.Drawing.Size(142, 48);
            // 
            // mnuEnviarCorreo
            // 
            this.mnuEnviarCorreo.Name = "mnuEnviarCorreo";
            this.mnuEnviarCorreo.Size = new System.Drawing.Size(141, 22);
            this.mnuEnviarCorreo.Text = "&Nuevo";
            this.mnuEnviarCorreo.Click += new System.EventHandler(this.mnuEnviarCorreo_Click);
            // 
            // mnuEnviarCorreoPlantilla
            // 
            this.mnuEnviarCorreoPlantilla.Name = "mnuEnviarCorreoPlantilla";
            this.mnuEnviarCorreoPlantilla.Size = new System.Drawing.Size(141, 22);
            this.mnuEnviarCorreoPlantilla.Text = "Con &Plantilla";
            this.mnuEnviarCorreoPlantilla.Click += new System.EventHandler(this.mnuEnviarCorreoPlantilla_Click);
            // 
            // btnHerramientasPdf
            // 
            this.btnHerramientasPdf.AllButtonAsSplitRegion = false;
            this.btnHerramientasPdf.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnHerramientasPdf.ContextMenuStrip = this.menuPdf;
            this.btnHerramientasPdf.FlatAppearance.BorderSize = 0;
            this.btnHerramientasPdf.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnHerramientasPdf.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnHerramientasPdf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHerramientasPdf.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHerramientasPdf.ForeColor = System.Drawing.Color.White;
            this.btnHerramientasPdf.Image = null;
            this.btnHerramientasPdf.Location = new System.Drawing.Point(427, 3);
            this.btnHerramientasPdf.Name = "btnHerramientasPdf";
            this.btnHerramientasPdf.Size = new System.Drawing.Size(100, 40);
            this.btnHerramientasPdf.SplitMenuStrip = this.menuPdf;
            this.btnHerramientasPdf.TabIndex = 12;
            this.btnHerramientasPdf.Text = "&Herramientas\r\n         PDF";
            this.btnHerramientasPdf.UseVisualStyleBackColor = false;
            // 
            // menuPdf
            // 
            this.menuPdf.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuConvertir,
            this.mnuUnificar,
            this.mnuComprimirZip,
            this.mnuCifrar});
            this.menuPdf.Name = "MnuPdf";
            this.menuPdf.Size = new System.Drawing.Size(169, 92);
            // 
            // mnuConvertir
            // 
            this.mnuConvertir.Name = "mnuConvertir";
            this.mnuConvertir.Size = new System.Drawing.Size(168, 22);
            this.mnuConvertir.Text = "&Convertir a PDF";
            this.mnuConvertir.Click += new System.EventHandler(this.menuConvertirPdf_Click);
            // 
            // mnuUnificar
            // 
            this.mnuUnificar.Name = "mnuUnificar";
            this.mnuUnificar.Size = new System.Drawing.Size(168, 22);
            this.mnuUnificar.Text = "&Unificar en PDF";
            this.mnuUnificar.Click += new System.EventHandler(this.mnuUnificarPdf_Click);
            // 
            // mnuComprimirZip
            // 
            this.mnuComprimirZip.Name = "mnuComprimirZip";
            this.mnuComprimirZip.Size = new System.Drawing.Size(168, 22);
            this.mnuComprimirZip.Text = "Comprimir en &Zip";
            this.mnuComprimirZip.Click += new System.EventHandler(this.mnuComprimirZip_Click);
            // 
            // mnuCifrar
            // 
            this.mnuCifrar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCifradoPass,
            this.mnuCifradoLevl,
            this.mnuCIF});
            this.mnuCifrar.Name = "mnuCifrar";
            this.mnuCifrar.Size = new System.Drawing.Size(168, 22);
            this.mnuCifrar.Text = "Ci&frar Adjunto";
            // 
            // mnuCifradoPass
            // 
            this.mnuCifradoPass.Name = "mnuCifradoPass";
            this.mnuCifradoPass.Size = new System.Drawing.Size(230, 22);
            this.mnuCifradoPass.Text = "Cifrar con Nueva Contraseña";
            this.mnuCifradoPass.Click += new System.EventHandler(this.mnuCifradoPass_Click);
            // 
            // mnuCifradoLevl
            // 
            this.mnuCifradoLevl.Name = "mnuCifradoLevl";
            this.mnuCifradoLevl.Size = new System.Drawing.Size(230, 22);
            this.mnuCifradoLevl.Text = "Cifrar con Nivel de Seguridad";
            this.mnuCifradoLevl.Click += new System.EventHandler(this.mnuCifradoLevl_Click);
            // 
            // mnuCIF
            // 
            this.mnuCIF.Name = "mnuCIF";
            this.mnuCIF.Size = new System.Drawing.Size(230, 22);
            this.mnuCIF.Text = "Cifrar con NIF de Cliente";
            this.mnuCIF.Visible = false;
            this.mnuCIF.Click += new System.EventHandler(this.mnuCIF_Click);
            // 
            // btnExcel
            // 
            this.btnExcel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnExcel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnExcel.FlatAppearance.BorderSize = 0;
            this.btnExcel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnExcel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnExcel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExcel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExcel.ForeColor = System.Drawing.Color.White;
            this.btnExcel.Location = new System.Drawing.Point(533, 3);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(100, 40);
            this.btnExcel.TabIndex = 13;
            this.btnExcel.Text = "&Excel";
            this.toolTip1.SetToolTip(this.btnExcel, "Excel");
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // splitPrincipal
            // 
            this.splitPrincipal.BackColor = System.Drawing.Color.Transparent;
            this.splitPrincipal.ClaveRegistro = "Documentacion\\frmPrincipal\\splitPrincipal";
            this.splitPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPrincipal.Location = new System.Drawing.Point(10, 76);
            this.splitPrincipal.Name = "splitPrincipal";
            // 
            // splitPrincipal.Panel1
            // 
            this.splitPrincipal.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.splitPrincipal.Panel1.Controls.Add(this.pnlDocumentos);
            this.splitPrincipal.Panel1.Padding = new System.Windows.Forms.Padding(1);
            // 
            // splitPrincipal.Panel2
            // 
            this.splitPrincipal.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.splitPrincipal.Panel2.Controls.Add(this.splitDocumentos);
            this.splitPrincipal.Panel2.Padding = new System.Windows.Forms.Padding(1);
            this.splitPrincipal.Size = new System.Drawing.Size(1234, 427);
            this.splitPrincipal.SplitterDistance = 926;
            this.splitPrincipal.TabIndex = 0;
            this.splitPrincipal.TabStop = false;
            this.splitPrincipal.DoubleClick += new System.EventHandler(this.splitPrincipal_DoubleClick);
            // 
            // pnlDocumentos
            // 
            this.pnlDocumentos.ActuacionDestino = null;
            this.pnlDocumentos.AltaAction = null;
            this.pnlDocumentos.AutoSize = true;
            this.pnlDocumentos.CopiarADocMN = false;
            this.pnlDocumentos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDocumentos.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlDocumentos.ImprimirAction = null;
            this.pnlDocumentos.Location = new System.Drawing.Point(1, 1);
            this.pnlDocumentos.mostrarTodo = true;
            this.pnlDocumentos.Name = "pnlDocumentos";
            this.pnlDocumentos.OrigenVentana = Comun.Auxiliar.AbrirFichasNet.OrigenBuscadorDocManager.Ninguno;
            this.pnlDocumentos.RutaUltimoFicheroCargado = null;
            this.pnlDocumentos.Size = new System.Drawing.Size(924, 425);
            this.pnlDocumentos.TabIndex = 0;
            this.pnlDocumentos.TipoMenuContextual = Comun.DocManager.Controls.pnlDocumentos.tipoMenuContextual.DocManager;
            this.pnlDocumentos.DocumentoSeleccionado += new Comun.DocManager.Controls.pnlDocumentos.DocumentoSeleccionadoHandler(this.pnlDocumentos_DocumentoSeleccionado);
            // 
            // splitDocumentos
            // 
            this.splitDocumentos.BackColor = System.Drawing.Color.Transparent;
            this.splitDocumentos.ClaveRegistro = "Documentacion\\frmPrincipal\\splitDocumentos";
            this.splitDocumentos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitDocumentos.Location = new System.Drawing.Point(1, 1);
            this.splitDocumentos.Name = "splitDocumentos";
            this.splitDocumentos.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.splitDocumentos.Panel1.Controls.Add(this.tabCtrlVistaPrevia);
            this.splitDocumentos.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.splitDocumentos.Panel2Collapsed = true;
            this.splitDocumentos.PosicionPanel2 = Controles.IxraLix.MNSplitContainer.EPosicionPanel2.oculto;
            this.splitDocumentos.Size = new System.Drawing.Size(302, 425);
            this.splitDocumentos.SplitterDistance = 73;
            this.splitDocumentos.TabIndex = 1;
            this.splitDocumentos.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.splitDocumentos_MouseDoubleClick);
            // 
            // tabCtrlVistaPrevia
            // 
            this.tabCtrlVistaPrevia.Controls.Add(this.tabDocOriginal);
            this.tabCtrlVistaPrevia.Controls.Add(this.tabDocumentoTxt);
            this.tabCtrlVistaPrevia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrlVistaPrevia.Location = new System.Drawing.Point(0, 0);
            this.tabCtrlVistaPrevia.Name = "tabCtrlVistaPrevia";
            this.tabCtrlVistaPrevia.SelectedIndex = 0;
            this.tabCtrlVistaPrevia.Size = new System.Drawing.Size(302, 425);
            this.tabCtrlVistaPrevia.TabIndex = 2;
            this.tabCtrlVistaPrevia.SelectedIndexChanged += new System.EventHandler(this.tabCtrlVistaPrevia_SelectedIndexChanged);
            // 
            // tabDocOriginal
            // 
            this.tabDocOriginal.Controls.Add(this.pnlVistaPrevia);
            this.tabDocOriginal.Location = new System.Drawing.Point(4, 22);
            this.tabDocOriginal.Name = "tabDocOriginal";
            this.tabDocOriginal.Padding = new System.Windows.Forms.Padding(3);
            this.tabDocOriginal.Size = new System.Drawing.Size(294, 399);
            this.tabDocOriginal.TabIndex = 0;
            this.tabDocOriginal.Text = "Original";
            this.tabDocOriginal.UseVisualStyleBackColor = true;
            // 
            // pnlVistaPrevia
            // 
            this.pnlVistaPrevia.AutoSize = true;
            this.pnlVistaPrevia.BackColor = System.Drawing.Color.White;
            this.pnlVistaPrevia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVistaPrevia.Location = new System.Drawing.Point(3, 3);
            this.pnlVistaPrevia.Name = "pnlVistaPrevia";
            this.pnlVistaPrevia.Size = new System.Drawing.Size(288, 393);
            this.pnlVistaPrevia.TabIndex = 0;
            this.pnlVistaPrevia.tipoVisorPdf = Modelo.Servicios.ServicioDocumentos.ServicioDocumentos.TipoVisor.Adobe;
            // 
            // tabDocumentoTxt
            // 
            this.tabDocumentoTxt.Controls.Add(this.pnlVistaTxt);
            this.tabDocumentoTxt.Location = new System.Drawing.Point(4, 22);
            this.tabDocumentoTxt.Name = "tabDocumentoTxt";
            this.tabDocumentoTxt.Padding = new System.Windows.Forms.Padding(3);
            this.tabDocumentoTxt.Size = new System.Drawing.Size(294, 399);
            this.tabDocumentoTxt.TabIndex = 1;
            this.tabDocumentoTxt.Text = "Documento txt";
            this.tabDocumentoTxt.UseVisualStyleBackColor = true;
            // 
            // pnlVistaTxt
            // 
            this.pnlVistaTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVistaTxt.Location = new System.Drawing.Point(3, 3);
            this.pnlVistaTxt.Name = "pnlVistaTxt";
            this.pnlVistaTxt.Size = new System.Drawing.Size(288, 393);
            this.pnlVistaTxt.TabIndex = 0;
            // 
            // btnSelSimple
            // 
            this.btnSelSimple.BackColor = System.Drawing.Color.White;
            this.btnSelSimple.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelSimple.Image = global::Comun.Properties.Resources.vista_rejilla;
            this.btnSelSimple.Location = new System.Drawing.Point(30, 3);
            this.btnSelSimple.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnSelSimple.Name = "btnSelSimple";
            this.btnSelSimple.Size = new System.Drawing.Size(24, 24);
            this.btnSelSimple.TabIndex = 29;
            this.btnSelSimple.TabStop = false;
            this.toolTip1.SetToolTip(this.btnSelSimple, "Selección Simple");
            this.btnSelSimple.Click += new System.EventHandler(this.btnSelSimple_Click);
            // 
            // btnSelMultiple
            // 
            this.btnSelMultiple.BackColor = System.Drawing.Color.White;
            this.btnSelMultiple.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelMultiple.Image = global::Comun.Properties.Resources.vista_checks;
            this.btnSelMultiple.Location = new System.Drawing.Point(57, 3);
            this.btnSelMultiple.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnSelMultiple.Name = "btnSelMultiple";
            this.btnSelMultiple.Size = new System.Drawing.Size(24, 24);
            this.btnSelMultiple.TabIndex = 30;
            this.btnSelMultiple.TabStop = false;
            this.toolTip1.SetToolTip(this.btnSelMultiple, "Selección Múltiple");
            this.btnSelMultiple.Click += new System.EventHandler(this.btnSelMultiple_Click);
            // 
            // btnRecargar
            // 
            this.btnRecargar.BackColor = System.Drawing.Color.White;
            this.btnRecargar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRecargar.Image = global::Comun.Properties.Resources.refrescar;
            this.btnRecargar.Location = new System.Drawing.Point(111, 3);
            this.btnRecargar.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnRecargar.Name = "btnRecargar";
            this.btnRecargar.Size = new System.Drawing.Size(24, 24);
            this.btnRecargar.TabIndex = 31;
            this.btnRecargar.TabStop = false;
            this.toolTip1.SetToolTip(this.btnRecargar, "Recargar");
            this.btnRecargar.Click += new System.EventHandler(this.btnRefrescar_Click);
            // 
            // btnConfig
            // 
            this.btnConfig.BackColor = System.Drawing.Color.White;
            this.btnConfig.ContextMenuStrip = this.menuConfig;
            this.btnConfig.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfig.Image = global::Comun.Properties.Resources.configuración;
            this.btnConfig.Location = new System.Drawing.Point(138, 3);
            this.btnConfig.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(24, 24);
            this.btnConfig.TabIndex = 32;
            this.btnConfig.TabStop = false;
            this.toolTip1.SetToolTip(this.btnConfig, "Configuración");
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // menuConfig
            // 
            this.menuConfig.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuConfigIniciales,
            this.mnuConfigAvanzadas,
            this.mnuSeleccionFicha,
            this.mnuFiltros});
            this.menuConfig.Name = "menuConfig";
            this.menuConfig.Size = new System.Drawing.Size(221, 92);
            this.menuConfig.Opening += new System.ComponentModel.CancelEventHandler(this.menuConfig_Opening);
            // 
            // mnuConfigIniciales
            // 
            this.mnuConfigIniciales.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDocsMostrar,
            this.mnuVistaAlta,
            this.mnuSeleccionVisor,
            this.mnuConfigTamLetra,
            this.mnuConfigColorSelGrid});
            this.mnuConfigIniciales.Name = "mnuConfigIniciales";
            this.mnuConfigIniciales.Size = new System.Drawing.Size(220, 22);
            this.mnuConfigIniciales.Text = "Configuraciones Iniciales";
            // 
            // mnuDocsMostrar
            // 
            this.mnuDocsMostrar.Name = "mnuDocsMostrar";
            this.mnuDocsMostrar.Size = new System.Drawing.Size(270, 22);
            this.mnuDocsMostrar.Text = "Seleccionar Adjuntos a mostrar";
            this.mnuDocsMostrar.Click += new System.EventHandler(this.mnuDocsMostrar_Click);
            // 
            // mnuVistaAlta
            // 
            this.mnuVistaAlta.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVistaAltaDerecha,
            this.mnuVistaAltaAbajo,
            this.mnuVistaAltaVentana,
            this.mnuVistaAltaWord});
            this.mnuVistaAlta.Name = "mnuVistaAlta";
            this.mnuVistaAlta.Size = new System.Drawing.Size(270, 22);
            this.mnuVistaAlta.Text = "Seleccionar Alta Adjunto";
            // 
            // mnuVistaAltaDerecha
            // 
            this.mnuVistaAltaDerecha.Name = "mnuVistaAltaDerecha";
            this.mnuVistaAltaDerecha.Size = new System.Drawing.Size(195, 22);
            this.mnuVistaAltaDerecha.Text = "Derecha";
            this.mnuVistaAltaDerecha.Click += new System.EventHandler(this.mnuVistaAltaDerecha_Click);
            // 
            // mnuVistaAltaAbajo
            // 
            this.mnuVistaAltaAbajo.Name = "mnuVistaAltaAbajo";
            this.mnuVistaAltaAbajo.Size = new System.Drawing.Size(195, 22);
            this.mnuVistaAltaAbajo.Text = "Abajo";
            this.mnuVistaAltaAbajo.Click += new System.EventHandler(this.mnuVistaAltaAbajo_Click);
            // 
            // mnuVistaAltaVentana
            // 
            this.mnuVistaAltaVentana.Name = "mnuVistaAltaVentana";
            this.mnuVistaAltaVentana.Size = new System.Drawing.Size(195, 22);
            this.mnuVistaAltaVentana.Text = "Ventana independiente";
            this.mnuVistaAltaVentana.Click += new System.EventHandler(this.mnuVistaAltaVentana_Click);
            // 
            // mnuVistaAltaWord
            // 
            this.mnuVistaAltaWord.Name = "mnuVistaAltaWord";
            this.mnuVistaAltaWord.Size = new System.Drawing.Size(195, 22);
            this.mnuVistaAltaWord.Text = "Abrir usando Word";
            this.mnuVistaAltaWord.Click += new System.EventHandler(this.mnuVistaAltaWord_Click);
            // 
            // mnuSeleccionVisor
            // 
            this.mnuSeleccionVisor.Name = "mnuSeleccionVisor";
            this.mnuSeleccionVisor.Size = new System.Drawing.Size(270, 22);
            this.mnuSeleccionVisor.Text = "Seleccionar Visor (Adobe, Web, etc...)";
            this.mnuSeleccionVisor.Click += new System.EventHandler(this.mnuSeleccionVisor_Click);
            // 
            // mnuConfigTamLetra
            // 
            this.mnuConfigTamLetra.Name = "mnuConfigTamLetra";
            this.mnuConfigTamLetra.Size = new System.Drawing.Size(270, 22);
            this.mnuConfigTamLetra.Text = "Tamaño de letra";
            this.mnuConfigTamLetra.Visible = false;
            // 
            // mnuConfigColorSelGrid
            // 
            this.mnuConfigColorSelGrid.Name = "mnuConfigColorSelGrid";
            this.mnuConfigColorSelGrid.Size = new System.Drawing.Size(270, 22);
            this.mnuConfigColorSelGrid.Text = "Color de selección";
            this.mnuConfigColorSelGrid.Visible = false;
            // 
            // mnuConfigAvanzadas
            // 
            this.mnuConfigAvanzadas.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpcionesAuto,
            this.mnuConfigFirma});
            this.mnuConfigAvanzadas.Name = "mnuConfigAvanzadas";
            this.mnuConfigAvanzadas.Size = new System.Drawing.Size(220, 22);
            this.mnuConfigAvanzadas.Text = "Configuraciones Avanzadas";
            // 
            // mnuOpcionesAuto
            // 
            this.mnuOpcionesAuto.Name = "mnuOpcionesAuto";
            this.mnuOpcionesAuto.Size = new System.Drawing.Size(313, 22);
            this.mnuOpcionesAuto.Text = "Configuraciones Generales";
            this.mnuOpcionesAuto.Click += new System.EventHandler(this.mnuOpcionesAuto_Click);
            // 
            // mnuConfigFirma
            // 
            this.mnuConfigFirma.Name = "mnuConfigFirma";
            this.mnuConfigFirma.Size = new System.Drawing.Size(313, 22);
            this.mnuConfigFirma.Text = "Seleccionar posición Firma Certificado Digital";
            this.mnuConfigFirma.Click += new System.EventHandler(this.mnuConfigFirma_Click);
            // 
            // mnuSeleccionFicha
            // 
            this.mnuSeleccionFicha.Name = "mnuSeleccionFicha";
            this.mnuSeleccionFicha.Size = new System.Drawing.Size(220, 22);
            this.mnuSeleccionFicha.Text = "Seleccionar Ficha";
            this.mnuSeleccionFicha.Click += new System.EventHandler(this.menuSeleccionarFicha_Click);
            // 
            // mnuFiltros
            // 
            this.mnuFiltros.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSelFiltrosRapidos,
            this.mnuSelFiltrosFecha});
            this.mnuFiltros.Name = "mnuFiltros";
            this.mnuFiltros.Size = new System.Drawing.Size(220, 22);
            this.mnuFiltros.Text = "Filtros";
            // 
            // mnuSelFiltrosRapidos
            // 
            this.mnuSelFiltrosRapidos.Name = "mnuSelFiltrosRapidos";
            this.mnuSelFiltrosRapidos.Size = new System.Drawing.Size(309, 22);
            this.mnuSelFiltrosRapidos.Text = "Seleccionar campos para los filtros rápidos";
            this.mnuSelFiltrosRapidos.Click += new System.EventHandler(this.mnuSelFiltrosRapidos_Click);
            // 
            // mnuSelFiltrosFecha
            // 
            this.mnuSelFiltrosFecha.Name = "mnuSelFiltrosFecha";
            this.mnuSelFiltrosFecha.Size = new System.Drawing.Size(309, 22);
            this.mnuSelFiltrosFecha.Text = "Seleccionar campos para los filtros de fechas";
            this.mnuSelFiltrosFecha.Click += new System.EventHandler(this.mnuSelFiltrosFecha_Click);
            // 
            // btnVistaFavoritos
            // 
            this.btnVistaFavoritos.BackColor = System.Drawing.Color.White;
            this.btnVistaFavoritos.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVistaFavoritos.Image = global::Comun.Properties.Resources.estrella_blanca;
            this.btnVistaFavoritos.Location = new System.Drawing.Point(3, 3);
            this.btnVistaFavoritos.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnVistaFavoritos.Name = "btnVistaFavoritos";
            this.btnVistaFavoritos.Size = new System.Drawing.Size(24, 24);
            this.btnVistaFavoritos.TabIndex = 33;
            this.btnVistaFavoritos.TabStop = false;
            this.toolTip1.SetToolTip(this.btnVistaFavoritos, "Favoritos");
            this.btnVistaFavoritos.Click += new System.EventHandler(this.btnVistaFavoritos_Click);
            // 
            // btnSeleccionMultipleDeImagenes
            // 
            this.btnSeleccionMultipleDeImagenes.BackColor = System.Drawing.Color.White;
            this.btnSeleccionMultipleDeImagenes.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSeleccionMultipleDeImagenes.Image = global::Comun.Properties.Resources.vista_checks_imagenes;
            this.btnSeleccionMultipleDeImagenes.Location = new System.Drawing.Point(1039, 4);
            this.btnSeleccionMultipleDeImagenes.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnSeleccionMultipleDeImagenes.Name = "btnSeleccionMultipleDeImagenes";
            this.btnSeleccionMultipleDeImagenes.Size = new System.Drawing.Size(24, 24);
            this.btnSeleccionMultipleDeImagenes.TabIndex = 35;
            this.btnSeleccionMultipleDeImagenes.TabStop = false;
            this.toolTip1.SetToolTip(this.btnSeleccionMultipleDeImagenes, "Selección Múltiple de imagenes");
            this.btnSeleccionMultipleDeImagenes.Visible = false;
            this.btnSeleccionMultipleDeImagenes.Click += new System.EventHandler(this.btnSeleccionMultipleDeImagenes_Click);
            // 
            // btnInformacion
            // 
            this.btnInformacion.BackColor = System.Drawing.Color.White;
            this.btnInformacion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInformacion.Image = global::Comun.Properties.Resources.vista_info;
            this.btnInformacion.Location = new System.Drawing.Point(84, 3);
            this.btnInformacion.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnInformacion.Name = "btnInformacion";
            this.btnInformacion.Size = new System.Drawing.Size(24, 24);
            this.btnInformacion.TabIndex = 36;
            this.btnInformacion.TabStop = false;
            this.toolTip1.SetToolTip(this.btnInformacion, "Información del Documento");
            this.btnInformacion.Click += new System.EventHandler(this.btnInformacion_Click);
            // 
            // Contenido
            // 
            this.Contenido.AutoSize = true;
            this.Contenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Contenido.Location = new System.Drawing.Point(0, 31);
            this.Contenido.Name = "Contenido";
            this.Contenido.Size = new System.Drawing.Size(341, 0);
            this.Contenido.TabIndex = 1;
            // 
            // dockManager
            // 
            this.dockManager.Form = this;
            this.dockManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            // 
            // fileWatcher
            // 
            this.fileWatcher.EnableRaisingEvents = true;
            this.fileWatcher.SynchronizingObject = this;
            this.fileWatcher.Changed += new System.IO.FileSystemEventHandler(this.WatcherChanged);
            this.fileWatcher.Created += new System.IO.FileSystemEventHandler(this.WatcherCreated);
            this.fileWatcher.Renamed += new System.IO.RenamedEventHandler(this.WatcherRename);
            // 
            // pnlSuperior
            // 
            this.pnlSuperior.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.pnlSuperior.Controls.Add(this.btnSeleccionMultipleDeImagenes);
            this.pnlSuperior.Controls.Add(this.pnlFiltro);
            this.pnlSuperior.Controls.Add(this.flowBotones);
            this.pnlSuperior.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSuperior.Location = new System.Drawing.Point(10, 37);
            this.pnlSuperior.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.pnlSuperior.Name = "pnlSuperior";
            this.pnlSuperior.Padding = new System.Windows.Forms.Padding(1);
            this.pnlSuperior.Size = new System.Drawing.Size(1234, 39);
            this.pnlSuperior.TabIndex = 2;
            // 
            // pnlFiltro
            // 
            this.pnlFiltro.BackColor = System.Drawing.Color.White;
            this.pnlFiltro.ClaveFiltro = null;
            this.pnlFiltro.ClaveRegistro = null;
            this.pnlFiltro.Diseño = Comun.pnlFiltro.EDiseño.Compacto;
            this.pnlFiltro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFiltro.EtiquetaFiltroConsultaAdicional = null;
            this.pnlFiltro.FiltroFechaCampo = null;
            this.pnlFiltro.FiltroFechasFuturas = false;
            this.pnlFiltro.FiltroPersonalizable = false;
            this.pnlFiltro.FiltrosBuscar = null;
            this.pnlFiltro.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltro.FiltrosConsulta = null;
            this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltro.FiltrosFecha = null;
            this.pnlFiltro.GrupoCambiado = false;
            this.pnlFiltro.Instancia = null;
            this.pnlFiltro.ListaFiltroConsultaAdicional = null;
            this.pnlFiltro.Location = new System.Drawing.Point(1, 1);
            this.pnlFiltro.MaxFiltros = 3;
            this.pnlFiltro.Name = "pnlFiltro";
            this.pnlFiltro.NumEmpresa = 0;
            this.pnlFiltro.OcultarPeriodosFuturos = false;
            this.pnlFiltro.Operador = null;
            this.pnlFiltro.Size = new System.Drawing.Size(1065, 37);
            this.pnlFiltro.SubClaveFiltro = null;
            this.pnlFiltro.TabIndex = 1;
            this.pnlFiltro.Resize += new System.EventHandler(this.pnlFiltro_Resize);
            // 
            // flowBotones
            // 
            this.flowBotones.BackColor = System.Drawing.Color.White;
            this.flowBotones.Controls.Add(this.btnVistaFavoritos);
            this.flowBotones.Controls.Add(this.btnSelSimple);
            this.flowBotones.Controls.Add(this.btnSelMultiple);
            this.flowBotones.Controls.Add(this.btnInformacion);
            this.flowBotones.Controls.Add(this.btnRecargar);
            this.flowBotones.Controls.Add(this.btnConfig);
            this.flowBotones.Dock = System.Windows.Forms.DockStyle.Right;
            this.flowBotones.Location = new System.Drawing.Point(1066, 1);
            this.flowBotones.Name = "flowBotones";
            this.flowBotones.Size = new System.Drawing.Size(167, 37);
            this.flowBotones.TabIndex = 2;
            // 
            // menuFirma
            // 
            this.menuFirma.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCertificadoDigital,
            this.mnuWacom,
            this.mnuFirmarWeb,
            this.mnuAceptacionWeb});
            this.menuFirma.Name = "menuFirma";
            this.menuFirma.Size = new System.Drawing.Size(170, 114);
            // 
            // mnuCertificadoDigital
            // 
            this.mnuCertificadoDigital.Name = "mnuCertificadoDigital";
            this.mnuCertificadoDigital.Size = new System.Drawing.Size(169, 22);
            this.mnuCertificadoDigital.Text = "&Certificado Digital";
            this.mnuCertificadoDigital.Click += new System.EventHandler(this.mnuFirmaDigital_Click);
            // 
            // mnuWacom
            // 
            this.mnuWacom.Name = "mnuWacom";
            this.mnuWacom.Size = new System.Drawing.Size(169, 22);
            this.mnuWacom.Text = "&Wacom";
            this.mnuWacom.Click += new System.EventHandler(this.mnuFirmaWacom_Click);
            // 
            // mnuFirmarWeb
            // 
            this.mnuFirmarWeb.Name = "mnuFirmarWeb";
            this.mnuFirmarWeb.Size = new System.Drawing.Size(169, 22);
            this.mnuFirmarWeb.Text = "&Tablet/Móvil";
            this.mnuFirmarWeb.Click += new System.EventHandler(this.mnuFirmarWeb_Click);
            // 
            // mnuAceptacionWeb
            // 
            this.mnuAceptacionWeb.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMailAcceptCorreo,
            this.mnuMailAcceptWhatsapp});
            this.mnuAceptacionWeb.Name = "mnuAceptacionWeb";
            this.mnuAceptacionWeb.Size = new System.Drawing.Size(169, 22);
            this.mnuAceptacionWeb.Text = "&MN Accept";
            // 
            // mnuMailAcceptCorreo
            // 
            this.mnuMailAcceptCorreo.Name = "mnuMailAcceptCorreo";
            this.mnuMailAcceptCorreo.Size = new System.Drawing.Size(250, 22);
            this.mnuMailAcceptCorreo.Text = "Accept de Adjunto por Correo";
            this.mnuMailAcceptCorreo.Click += new System.EventHandler(this.mnuFirmaOnline_Click);
            // 
            // mnuMailAcceptWhatsapp
            // 
            this.mnuMailAcceptWhatsapp.Name = "mnuMailAcceptWhatsapp";
            this.mnuMailAcceptWhatsapp.Size = new System.Drawing.Size(250, 22);
            this.mnuMailAcceptWhatsapp.Text = "Accept de Adjunto por Whatsapp";
            this.mnuMailAcceptWhatsapp.Click += new System.EventHandler(this.mnuAceptacionWhatsapp_Click);
            // 
            // pnlBotoneraSuperior
            // 
            this.pnlBotoneraSuperior.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.pnlBotoneraSuperior.BorderColor = System.Drawing.Color.Empty;
            this.pnlBotoneraSuperior.Controls.Add(this.mnFlowLayoutPanel1);
            this.pnlBotoneraSuperior.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBotoneraSuperior.Location = new System.Drawing.Point(10, 0);
            this.pnlBotoneraSuperior.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBotoneraSuperior.Name = "pnlBotoneraSuperior";
            this.pnlBotoneraSuperior.Size = new System.Drawing.Size(1234, 37);
            this.pnlBotoneraSuperior.TabIndex = 290;
            this.pnlBotoneraSuperior.Visible = false;
            // 
            // mnFlowLayoutPanel1
            // 
            this.mnFlowLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.mnFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.mnFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.mnFlowLayoutPanel1.Name = "mnFlowLayoutPanel1";
            this.mnFlowLayoutPanel1.Size = new System.Drawing.Size(1234, 37);
            this.mnFlowLayoutPanel1.TabIndex = 0;
            // 
            // frmPrincipal
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClaveRegistro = "Documentacion\\frmPrincipal";
            this.ClientSize = new System.Drawing.Size(1254, 563);
            this.Controls.Add(this.splitPrincipal);
            this.Controls.Add(this.pnlSuperior);
            this.Controls.Add(this.pnlBotoneraSuperior);
            this.Controls.Add(this.pnlBotones);
            this.Estilo = Controles.IxraLix.LorreVik.EEstilo.LibreSizeBorder;
            this.GuardarEstadoVentana = Controles.IxraLix.LorreVik.eGuardarEstado.SoloPosiciónTamaño;
            this.MinimumSize = new System.Drawing.Size(1172, 601);
            this.Name = "frmPrincipal";
            this.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Documentacion";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPrincipal_FormClosing);
            this.Load += new System.EventHandler(this.frmPrincipal_Load);
            this.Shown += new System.EventHandler(this.frmPrincipal_Shown);
            this.pnlBotones.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.menuAlta.ResumeLayout(false);
            this.menuCorreo.ResumeLayout(false);
            this.menuPdf.ResumeLayout(false);
            this.splitPrincipal.Panel1.ResumeLayout(false);
            this.splitPrincipal.Panel1.PerformLayout();
            this.splitPrincipal.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPrincipal)).EndInit();
            this.splitPrincipal.ResumeLayout(false);
            this.splitDocumentos.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitDocumentos)).EndInit();
            this.splitDocumentos.ResumeLayout(false);
            this.tabCtrlVistaPrevia.ResumeLayout(false);
            this.tabDocOriginal.ResumeLayout(false);
            this.tabDocOriginal.PerformLayout();
            this.tabDocumentoTxt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSelSimple)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelMultiple)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRecargar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfig)).EndInit();
            this.menuConfig.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaFavoritos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSeleccionMultipleDeImagenes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInformacion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileWatcher)).EndInit();
            this.pnlSuperior.ResumeLayout(false);
            this.flowBotones.ResumeLayout(false);
            this.menuFirma.ResumeLayout(false);
            this.pnlBotoneraSuperior.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		private Controles.IxraLix.MNSplitContainer splitPrincipal;
		private Comun.DocManager.Controls.pnlDocumentos pnlDocumentos;
		private System.Windows.Forms.Panel pnlBotones;
		private Controles.IxraLix.MNSplitContainer splitDocumentos;
		private Controles.IxraLix.DaltaVia_WinForms btnBajas;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.Panel Contenido;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private Controles.IxraLix.DaltaVia_WinForms btnModificar;
		private DevExpress.XtraBars.Docking.DockManager dockManager;
		private System.Windows.Forms.TabControl tabCtrlVistaPrevia;
		private System.Windows.Forms.TabPage tabDocOriginal;
		private Comun.DocManager.Controls.pnlVistaPrevia pnlVistaPrevia;
		private System.Windows.Forms.TabPage tabDocumentoTxt;
		private Comun.DocManager.Controls.pnlVistaTxt pnlVistaTxt;
		private System.IO.FileSystemWatcher fileWatcher;
		private System.Windows.Forms.Panel pnlSuperior;
		private System.Windows.Forms.FlowLayoutPanel flowBotones;
        private System.Windows.Forms.PictureBox btnSelSimple;
		private System.Windows.Forms.PictureBox btnSelMultiple;
		private System.Windows.Forms.PictureBox btnRecargar;
		private System.Windows.Forms.PictureBox btnConfig;
		private System.Windows.Forms.ContextMenuStrip menuConfig;
		private System.Windows.Forms.ContextMenuStrip menuFirma;
		private System.Windows.Forms.ToolStripMenuItem mnuCertificadoDigital;
		private System.Windows.Forms.ToolStripMenuItem mnuWacom;
		private System.Windows.Forms.ToolStripMenuItem mnuAceptacionWeb;
		private System.Windows.Forms.PictureBox btnVistaFavoritos;
		private pnlFiltroMultiple pnlFiltro;
		private Controles.IxraLix.MNSplitButton btnHerramientasPdf;
		private System.Windows.Forms.ContextMenuStrip menuPdf;
		private System.Windows.Forms.ToolStripMenuItem mnuConvertir;
		private System.Windows.Forms.ToolStripMenuItem mnuUnificar;
		private System.Windows.Forms.ToolStripMenuItem mnuComprimirZip;
		private System.Windows.Forms.ToolStripMenuItem mnuCifrar;
		private Controles.IxraLix.DaltaVia_WinForms btnExcel;
		private Controles.IxraLix.MNSplitButton btnAltas;
		private System.Windows.Forms.ContextMenuStrip menuAlta;
		private System.Windows.Forms.ToolStripMenuItem mnuNuevo;
		private System.Windows.Forms.ToolStripMenuItem mnuNuevoPlantilla;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem mnuImportar;
		private System.Windows.Forms.ToolStripMenuItem mnuImportarCarpeta;
		private System.Windows.Forms.ToolStripMenuItem mnuEscanear;
		private System.Windows.Forms.ContextMenuStrip menuCorreo;
		private System.Windows.Forms.ToolStripMenuItem mnuEnviarCorreo;
		private System.Windows.Forms.ToolStripMenuItem mnuEnviarCorreoPlantilla;
		private Controles.IxraLix.MNSplitButton btnCorreo;
		private System.Windows.Forms.ToolStripMenuItem mnuCifradoPass;
		private System.Windows.Forms.ToolStripMenuItem mnuCifradoLevl;
		private System.Windows.Forms.ToolStripMenuItem mnuCIF;
		private System.Windows.Forms.ToolStripMenuItem mnuConfigIniciales;
		private System.Windows.Forms.ToolStripMenuItem mnuDocsMostrar;
		private System.Windows.Forms.ToolStripMenuItem mnuVistaAlta;
		private System.Windows.Forms.ToolStripMenuItem mnuVistaAltaDerecha;
		private System.Windows.Forms.ToolStripMenuItem mnuVistaAltaAbajo;
		private System.Windows.Forms.ToolStripMenuItem mnuVistaAltaVentana;
		private System.Windows.Forms.ToolStripMenuItem mnuVistaAltaWord;
		private System.Windows.Forms.ToolStripMenuItem mnuFiltros;
		private System.Windows.Forms.ToolStripMenuItem mnuSelFiltrosRapidos;
		private System.Windows.Forms.ToolStripMenuItem mnuSelFiltrosFecha;
		private System.Windows.Forms.ToolStripMenuItem mnuConfigAvanzadas;
		private System.Windows.Forms.ToolStripMenuItem mnuOpcionesAuto;
		private System.Windows.Forms.ToolStripMenuItem mnuConfigFirma;
		private System.Windows.Forms.ToolStripMenuItem mnuConfigTamLetra;
		private System.Windows.Forms.ToolStripMenuItem mnuConfigColorSelGrid;
		private System.Windows.Forms.ToolStripMenuItem mnuSeleccionVisor;
		private System.Windows.Forms.ToolStripMenuItem mnuSeleccionFicha;
		private System.Windows.Forms.ComboBox cmbFiltroAvanz;
		private System.Windows.Forms.PictureBox btnSeleccionMultipleDeImagenes;
		private Controles.IxraLix.MNPanel pnlBotoneraSuperior;
		private Controles.IxraLix.MNFlowLayoutPanel mnFlowLayoutPanel1;
		private System.Windows.Forms.PictureBox btnInformacion;
		private System.Windows.Forms.ToolStripMenuItem mnuFirmarWeb;
		private System.Windows.Forms.ToolStripMenuItem mnuMailAcceptCorreo;
		private System.Windows.Forms.ToolStripMenuItem mnuMailAcceptWhatsapp;

	}
}
