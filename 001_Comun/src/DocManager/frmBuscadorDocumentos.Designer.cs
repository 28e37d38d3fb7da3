namespace Comun.DocManager
{
    partial class frmBuscadorDocumentos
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
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnSalir = new Controles.IxraLix.DaltaVia_WinForms();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCopiar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBaja = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCorreo = new Controles.IxraLix.MNSplitButton();
            this.menuCorreo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCorreo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCorreoConPlantilla = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCampañaMailing = new System.Windows.Forms.ToolStripMenuItem();
            this.btnFirmar = new Controles.IxraLix.MNSplitButton();
            this.mnuFirma = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuFirmaCert = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFirmaWacom = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFirmaAccept = new System.Windows.Forms.ToolStripMenuItem();
            this.btnExcel = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnOpciones = new Controles.IxraLix.MNSplitButton();
            this.menuOpciones = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuIrA = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIrAAdjuntos = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIrAFicha = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIrAHistorial = new System.Windows.Forms.ToolStripMenuItem();
            this.IrAEconomico = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCopiar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPegar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFavorito = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAccesoCliente = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuImprimir = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPropiedades = new System.Windows.Forms.ToolStripMenuItem();
            this.menuIrA = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnFicha = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDocManager = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpciones = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuConfigIniciales = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDocsMostrar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigTamLetra = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigColorSelGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigAvanzadas = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcionesAuto = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigFirma = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFiltros = new System.Windows.Forms.ToolStripMenuItem();
            this.camposrejilla = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDesbloquearNivel1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDesbloquearNivel2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDesbloquearNivel3 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDesbloquearNivel4 = new System.Windows.Forms.ToolStripMenuItem();
            this.fileWatcher = new System.IO.FileSystemWatcher();
            this.mnuDesbloquearNivel5 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfiguracionDocSign = new System.Windows.Forms.ToolStripMenuItem();
            this.splitPrincipal = new Controles.IxraLix.MNSplitContainer();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pnlDocumentos = new Comun.DocManager.Controls.pnlDocumentos();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblIndicador1 = new Controles.LabelMN();
            this.splitDocumentos = new Controles.IxraLix.MNSplitContainer();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuSeguridad = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlVistaPrevia = new Comun.DocManager.Controls.pnlVistaPrevia();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnConfiguracion = new System.Windows.Forms.PictureBox();
            this.Contenido = new System.Windows.Forms.Panel();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.dockManager = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.pnlSuperior = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSeleccionMultiple = new System.Windows.Forms.PictureBox();
            this.btnSeleccionSimple = new System.Windows.Forms.PictureBox();
            this.pnlFiltrosContainer = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlFiltroRapido = new pnlFiltroMultiple();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlBotones.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.menuCorreo.SuspendLayout();
            this.mnuFirma.SuspendLayout();
            this.menuOpciones.SuspendLayout();
            this.menuIrA.SuspendLayout();
            this.mnuOpciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileWatcher)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPrincipal)).BeginInit();
            this.splitPrincipal.Panel1.SuspendLayout();
            this.splitPrincipal.Panel2.SuspendLayout();
            this.splitPrincipal.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitDocumentos)).BeginInit();
            this.splitDocumentos.Panel1.SuspendLayout();
            this.splitDocumentos.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            this.pnlSuperior.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSeleccionMultiple)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSeleccionSimple)).BeginInit();
            this.pnlFiltrosContainer.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBotones
            // 
            this.pnlBotones.BackColor = System.Drawing.Color.White;
            this.pnlBotones.Controls.Add(this.btnSalir);
            this.pnlBotones.Controls.Add(this.flowLayoutPanel1);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(10, 507);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(1136, 46);
            this.pnlBotones.TabIndex = 1;
            // 
            // btnSalir
            // 
            this.btnSalir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSalir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnSalir.FlatAppearance.BorderSize = 0;
            this.btnSalir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSalir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSalir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSalir.ForeColor = System.Drawing.Color.White;
            this.btnSalir.Location = new System.Drawing.Point(1045, 3);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(90, 40);
            this.btnSalir.TabIndex = 1;
            this.btnSalir.Text = "&Salir";
            this.toolTip1.SetToolTip(this.btnSalir, "Salir");
            this.btnSalir.UseVisualStyleBackColor = true;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.flowLayoutPanel1.Controls.Add(this.btnCopiar);
            this.flowLayoutPanel1.Controls.Add(this.btnBaja);
            this.flowLayoutPanel1.Controls.Add(this.btnModificar);
            this.flowLayoutPanel1.Controls.Add(this.btnCorreo);
            this.flowLayoutPanel1.Controls.Add(this.btnFirmar);
            this.flowLayoutPanel1.Controls.Add(this.btnExcel);
            this.flowLayoutPanel1.Controls.Add(this.btnOpciones);
            this.flowLayoutPanel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flowLayoutPanel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1031, 43);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // btnCopiar
            // 
            this.btnCopiar.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnCopiar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCopiar.FlatAppearance.BorderSize = 0;
            this.btnCopiar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCopiar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCopiar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCopiar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCopiar.ForeColor = System.Drawing.Color.White;
            this.btnCopiar.Location = new System.Drawing.Point(3, 3);
            this.btnCopiar.Name = "btnCopiar";
            this.btnCopiar.Size = new System.Drawing.Size(90, 40);
            this.btnCopiar.TabIndex = 10;
            this.btnCopiar.Text = "&Copiar a Ficha";
            this.toolTip1.SetToolTip(this.btnCopiar, "Copiar a Ficha");
            this.btnCopiar.UseVisualStyleBackColor = true;
            this.btnCopiar.Click += new System.EventHandler(this.btnCopiar_Click);
            // 
            // btnBaja
            // 
            this.btnBaja.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnBaja.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnBaja.FlatAppearance.BorderSize = 0;
            this.btnBaja.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnBaja.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnBaja.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBaja.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBaja.ForeColor = System.Drawing.Color.White;
            this.btnBaja.Location = new System.Drawing.Point(99, 3);
            this.btnBaja.Name = "btnBaja";
            this.btnBaja.Size = new System.Drawing.Size(90, 40);
            this.btnBaja.TabIndex = 14;
            this.btnBaja.Text = "&Baja";
            this.toolTip1.SetToolTip(this.btnBaja, "Baja");
            this.btnBaja.UseVisualStyleBackColor = true;
            this.btnBaja.Click += new System.EventHandler(this.btnBaja_Click);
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
            this.btnModificar.Location = new System.Drawing.Point(195, 3);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(90, 40);
            this.btnModificar.TabIndex = 12;
            this.btnModificar.Text = "&Modificar";
            this.toolTip1.SetToolTip(this.btnModificar, "Modificar");
            this.btnModificar.UseVisualStyleBackColor = true;
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnCorreo
            // 
            this.btnCorreo.AllButtonAsSplitRegion = false;
            this.btnCorreo.AutoSize = true;
            this.btnCorreo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCorreo.ContextMenuStrip = this.menuCorreo;
            this.btnCorreo.FlatAppearance.BorderSize = 0;
            this.btnCorreo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCorreo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCorreo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCorreo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCorreo.ForeColor = System.Drawing.Color.White;
            this.btnCorreo.Image = null;
            this.btnCorreo.Location = new System.Drawing.Point(291, 3);
            this.btnCorreo.Margin = new System.Windows.Forms.Padding(3, 3, 27, 3);
            this.btnCorreo.MinimumSize = new System.Drawing.Size(90, 40);
            this.btnCorreo.Name = "btnCorreo";
            this.btnCorreo.Size = new System.Drawing.Size(90, 40);
            this.btnCorreo.SplitMenuStrip = this.menuCorreo;
            this.btnCorreo.TabIndex = 8;
            this.btnCorreo.Text = "&Correo";
            this.toolTip1.SetToolTip(this.btnCorreo, "Correo");
            this.btnCorreo.UseVisualStyleBackColor = true;
            this.btnCorreo.Click += new System.EventHandler(this.btnCorreo_Click);
            // 
            // menuCorreo
            // 
            this.menuCorreo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCorreo,
            this.mnuCorreoConPlantilla,
            this.mnuCampañaMailing});
            this.menuCorreo.Name = "menuCorreo";
            this.menuCorreo.Size = new System.Drawing.Size(169, 70);
            // 
            // mnuCorreo
            // 
            this.mnuCorreo.Name = "mnuCorreo";
            this.mnuCorreo.Size = new System.Drawing.Size(168, 22);
            this.mnuCorreo.Text = "Nuevo";
            this.mnuCorreo.Click += new System.EventHandler(this.btnCorreo_Click);
            // 
            // mnuCorreoConPlantilla
            // 
            this.mnuCorreoConPlantilla.Name = "mnuCorreoConPlantilla";
            this.mnuCorreoConPlantilla.Size = new System.Drawing.Size(168, 22);
            this.mnuCorreoConPlantilla.Text = "Con Plantilla";
            this.mnuCorreoConPlantilla.Click += new System.EventHandler(this.mnuCorreoConPlantilla_Click);
            // 
            // mnuCampañaMailing
            // 
            this.mnuCampañaMailing.Name = "mnuCampañaMailing";
            this.mnuCampañaMailing.Size = new System.Drawing.Size(168, 22);
            this.mnuCampañaMailing.Text = "Campaña Mailing";
            this.mnuCampañaMailing.Click += new System.EventHandler(this.btnEmailer_Click);
            // 
            // btnFirmar
            // 
            this.btnFirmar.AllButtonAsSplitRegion = false;
            this.btnFirmar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnFirmar.ContextMenuStrip = this.mnuFirma;
            this.btnFirmar.FlatAppearance.BorderSize = 0;
            this.btnFirmar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnFirmar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnFirmar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFirmar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFirmar.ForeColor = System.Drawing.Color.White;
            this.btnFirmar.Image = null;
            this.btnFirmar.Location = new System.Drawing.Point(387, 3);
            this.btnFirmar.Name = "btnFirmar";
            this.btnFirmar.Size = new System.Drawing.Size(90, 40);
            this.btnFirmar.SplitMenuStrip = this.mnuFirma;
            this.btnFirmar.TabIndex = 5;
            this.btnFirmar.Text = "      &Firma \r\n Electrónica";
            this.toolTip1.SetToolTip(this.btnFirmar, "Firma Digital");
            this.btnFirmar.UseVisualStyleBackColor = true;
            this.btnFirmar.Visible = false;
            this.btnFirmar.Click += new System.EventHandler(this.btnFirmar_Click);
            // 
            // mnuFirma
            // 
            this.mnuFirma.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFirmaCert,
            this.mnuFirmaWacom,
            this.mnuFirmaAccept});
            this.mnuFirma.Name = "mnuFirma";
            this.mnuFirma.Size = new System.Drawing.Size(170, 70);
            // 
            // mnuFirmaCert
            // 
            this.mnuFirmaCert.Name = "mnuFirmaCert";
            this.mnuFirmaCert.Size = new System.Drawing.Size(169, 22);
            this.mnuFirmaCert.Text = "Certificado Digital";
            this.mnuFirmaCert.Click += new System.EventHandler(this.btnFirmar_Click);
            // 
            // mnuFirmaWacom
            // 
            this.mnuFirmaWacom.Name = "mnuFirmaWacom";
            this.mnuFirmaWacom.Size = new System.Drawing.Size(169, 22);
            this.mnuFirmaWacom.Text = "Wacom";
            this.mnuFirmaWacom.Click += new System.EventHandler(this.mnuFirmaWacom_Click);
            // 
            // mnuFirmaAccept
            // 
            this.mnuFirmaAccept.Name = "mnuFirmaAccept";
            this.mnuFirmaAccept.Size = new System.Drawing.Size(169, 22);
            this.mnuFirmaAccept.Text = "Mail Accept";
            this.mnuFirmaAccept.Click += new System.EventHandler(this.mnuFirmaAccept_Click);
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
            this.btnExcel.Location = new System.Drawing.Point(483, 3);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(100, 40);
            this.btnExcel.TabIndex = 14;
            this.btnExcel.Text = "&Excel";
            this.toolTip1.SetToolTip(this.btnExcel, "Excel");
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // btnOpciones
            // 
            this.btnOpciones.AllButtonAsSplitRegion = false;
            this.btnOpciones.AutoSize = true;
            this.btnOpciones.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnOpciones.ContextMenuStrip = this.menuOpciones;
            this.btnOpciones.FlatAppearance.BorderSize = 0;
            this.btnOpciones.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnOpciones.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnOpciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpciones.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOpciones.ForeColor = System.Drawing.Color.White;
            this.btnOpciones.Image = null;
            this.btnOpciones.Location = new System.Drawing.Point(589, 3);
            this.btnOpciones.Margin = new System.Windows.Forms.Padding(3, 3, 27, 3);
            this.btnOpciones.MinimumSize = new System.Drawing.Size(90, 40);
            this.btnOpciones.Name = "btnOpciones";
            this.btnOpciones.Size = new System.Drawing.Size(90, 40);
            this.btnOpciones.SplitMenuStrip = this.menuOpciones;
            this.btnOpciones.TabIndex = 16;
            this.btnOpciones.Text = "&Opciones";
            this.toolTip1.SetToolTip(this.btnOpciones, "Opciones");
            this.btnOpciones.UseVisualStyleBackColor = true;
            // 
            // menuOpciones
            // 
            this.menuOpciones.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuIrA,
            this.toolStripSeparator1,
            this.mnuCopiar,
            this.mnuPegar,
            this.toolStripSeparator2,
            this.mnuFavorito,
            this.mnuAccesoCliente,
            this.toolStripSeparator3,
            this.mnuImprimir,
            this.toolStripSeparator4,
            this.mnuPropiedades});
            this.menuOpciones.Name = "menuOpciones";
            this.menuOpciones.Size = new System.Drawing.Size(140, 182);
            // 
            // mnuIrA
            // 
            this.mnuIrA.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuIrAAdjuntos,
            this.mnuIrAFicha,
            this.mnuIrAHistorial,
            this.IrAEconomico});
            this.mnuIrA.Name = "mnuIrA";
            this.mnuIrA.Size = new System.Drawing.Size(139, 22);
            this.mnuIrA.Text = "Ir a";
            // 
            // mnuIrAAdjuntos
            // 
            this.mnuIrAAdjuntos.Name = "mnuIrAAdjuntos";
            this.mnuIrAAdjuntos.Size = new System.Drawing.Size(145, 22);
            this.mnuIrAAdjuntos.Text = "Doc Manager";
            this.mnuIrAAdjuntos.Click += new System.EventHandler(this.btnDocManager_Click);
            // 
            // mnuIrAFicha
            // 
            this.mnuIrAFicha.Name = "mnuIrAFicha";
            this.mnuIrAFicha.Size = new System.Drawing.Size(145, 22);
            this.mnuIrAFicha.Text = "Ficha";
            this.mnuIrAFicha.Click += new System.EventHandler(this.btnFicha_Click);
            // 
            // mnuIrAHistorial
            // 
            this.mnuIrAHistorial.Name = "mnuIrAHistorial";
            this.mnuIrAHistorial.Size = new System.Drawing.Size(145, 22);
            this.mnuIrAHistorial.Text = "Historial";
            this.mnuIrAHistorial.Click += new System.EventHandler(this.mnuIrAHistorial_Click);
            // 
            // IrAEconomico
            // 
            this.IrAEconomico.Name = "IrAEconomico";
            this.IrAEconomico.Size = new System.Drawing.Size(145, 22);
            this.IrAEconomico.Text = "Económico";
            this.IrAEconomico.Click += new System.EventHandler(this.IrAEconomico_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(136, 6);
            // 
            // mnuCopiar
            // 
            this.mnuCopiar.Name = "mnuCopiar";
            this.mnuCopiar.Size = new System.Drawing.Size(139, 22);
            this.mnuCopiar.Text = "Copiar";
            this.mnuCopiar.Click += new System.EventHandler(this.mnuCopiar_Click);
            // 
            // mnuPegar
            // 
            this.mnuPegar.Name = "mnuPegar";
            this.mnuPegar.Size = new System.Drawing.Size(139, 22);
            this.mnuPegar.Text = "Pegar";
            this.mnuPegar.Click += new System.EventHandler(this.mnuPegar_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(136, 6);
            // 
            // mnuFavorito
            // 
            this.mnuFavorito.Name = "mnuFavorito";
            this.mnuFavorito.Size = new System.Drawing.Size(139, 22);
            this.mnuFavorito.Text = "Favorito";
            this.mnuFavorito.Click += new System.EventHandler(this.mnuFavorito_Click);
            // 
            // mnuAccesoCliente
            // 
            this.mnuAccesoCliente.Name = "mnuAccesoCliente";
            this.mnuAccesoCliente.Size = new System.Drawing.Size(139, 22);
            this.mnuAccesoCliente.Text = "Acc. Cliente";
            this.mnuAccesoCliente.Click += new System.EventHandler(this.mnuAccesoCliente_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(136, 6);
            // 
            // mnuImprimir
            // 
            this.mnuImprimir.Name = "mnuImprimir";
            this.mnuImprimir.Size = new System.Drawing.Size(139, 22);
            this.mnuImprimir.Text = "Imprimir";
            this.mnuImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(136, 6);
            // 
            // mnuPropiedades
            // 
            this.mnuPropiedades.Name = "mnuPropiedades";
            this.mnuPropiedades.Size = new System.Drawing.Size(139, 22);
            this.mnuPropiedades.Text = "Propiedades";
            this.mnuPropiedades.Click += new System.EventHandler(this.mnuPropiedades_Click);
            // 
            // menuIrA
            // 
            this.menuIrA.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnFicha,
            this.btnDocManager});
            this.menuIrA.Name = "menuIrA";
            this.menuIrA.Size = new System.Drawing.Size(151, 48);
            // 
            // btnFicha
            // 
            this.btnFicha.Name = "btnFicha";
            this.btnFicha.Size = new System.Drawing.Size(150, 22);
            this.btnFicha.Text = "Ficha de datos";
            this.btnFicha.Click += new System.EventHandler(this.btnFicha_Click);
            // 
            // btnDocManager
            // 
            this.btnDocManager.Name = "btnDocManager";
            this.btnDocManager.Size = new System.Drawing.Size(150, 22);
            this.btnDocManager.Text = "Doc Manager";
            this.btnDocManager.Click += new System.EventHandler(this.btnDocManager_Click);
            // 
            // mnuOpciones
            // 
            this.mnuOpciones.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuConfigIniciales,
            this.mnuConfigAvanzadas,
            this.mnuFiltros});
            this.mnuOpciones.Name = "mnuOpciones";
            this.mnuOpciones.Size = new System.Drawing.Size(221, 70);
            // 
            // mnuConfigIniciales
            // 
            this.mnuConfigIniciales.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDocsMostrar,
            this.mnuConfigTamLetra,
            this.mnuConfigColorSelGrid});
            this.mnuConfigIniciales.Name = "mnuConfigIniciales";
            this.mnuConfigIniciales.Size = new System.Drawing.Size(220, 22);
            this.mnuConfigIniciales.Text = "Configuraciones Iniciales";
            // 
            // mnuDocsMostrar
            // 
            this.mnuDocsMostrar.Name = "mnuDocsMostrar";
            this.mnuDocsMostrar.Size = new System.Drawing.Size(238, 22);
            this.mnuDocsMostrar.Text = "Seleccionar Adjuntos a mostrar";
            this.mnuDocsMostrar.Click += new System.EventHandler(this.mnuDocsMostrar_Click);
            // 
            // mnuConfigTamLetra
            // 
            this.mnuConfigTamLetra.Name = "mnuConfigTamLetra";
            this.mnuConfigTamLetra.Size = new System.Drawing.Size(238, 22);
            this.mnuConfigTamLetra.Text = "Tamaño de letra";
            this.mnuConfigTamLetra.Visible = false;
            // 
            // mnuConfigColorSelGrid
            // 
            this.mnuConfigColorSelGrid.Name = "mnuConfigColorSelGrid";
            this.mnuConfigColorSelGrid.Size = new System.Drawing.Size(238, 22);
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
            // mnuFiltros
            // 
            this.mnuFiltros.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.camposrejilla});
            this.mnuFiltros.Name = "mnuFiltros";
            this.mnuFiltros.Size = new System.Drawing.Size(220, 22);
            this.mnuFiltros.Text = "Filtros";
            // 
            // camposrejilla
            // 
            this.camposrejilla.Name = "camposrejilla";
            this.camposrejilla.Size = new System.Drawing.Size(308, 22);
            this.camposrejilla.Text = "Seleccionar campos para mostrar en la rejilla";
            this.camposrejilla.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // mnuDesbloquearNivel1
            // 
            this.mnuDesbloquearNivel1.Name = "mnuDesbloquearNivel1";
            this.mnuDesbloquearNivel1.Size = new System.Drawing.Size(32, 19);
            // 
            // mnuDesbloquearNivel2
            // 
            this.mnuDesbloquearNivel2.Name = "mnuDesbloquearNivel2";
            this.mnuDesbloquearNivel2.Size = new System.Drawing.Size(32, 19);
            // 
            // mnuDesbloquearNivel3
            // 
            this.mnuDesbloquearNivel3.Name = "mnuDesbloquearNivel3";
            this.mnuDesbloquearNivel3.Size = new System.Drawing.Size(32, 19);
            // 
            // mnuDesbloquearNivel4
            // 
            this.mnuDesbloquearNivel4.Name = "mnuDesbloquearNivel4";
            this.mnuDesbloquearNivel4.Size = new System.Drawing.Size(32, 19);
            // 
            // fileWatcher
            // 
            this.fileWatcher.EnableRaisingEvents = true;
            this.fileWatcher.SynchronizingObject = this;
            this.fileWatcher.Changed += new System.IO.FileSystemEventHandler(this.WatcherChanged);
            this.fileWatcher.Created += new System.IO.FileSystemEventHandler(this.WatcherCreated);
            this.fileWatcher.Renamed += new System.IO.RenamedEventHandler(this.WatcherRename);
            // 
            // mnuDesbloquearNivel5
            // 
            this.mnuDesbloquearNivel5.Name = "mnuDesbloquearNivel5";
            this.mnuDesbloquearNivel5.Size = new System.Drawing.Size(32, 19);
            // 
            // mnuConfiguracionDocSign
            // 
            this.mnuConfiguracionDocSign.Name = "mnuConfiguracionDocSign";
            this.mnuConfiguracionDocSign.Size = new System.Drawing.Size(32, 19);
            // 
            // splitPrincipal
            // 
            this.splitPrincipal.BackColor = System.Drawing.Color.Transparent;
            this.splitPrincipal.ClaveRegistro = "Documentacion\\frmPrincipal\\splitPrincipal";
            this.splitPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPrincipal.Location = new System.Drawing.Point(1, 44);
            this.splitPrincipal.Name = "splitPrincipal";
            // 
            // splitPrincipal.Panel1
            // 
            this.splitPrincipal.Panel1.Controls.Add(this.panel4);
            // 
            // splitPrincipal.Panel2
            // 
            this.splitPrincipal.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.splitPrincipal.Panel2.Controls.Add(this.splitDocumentos);
            this.splitPrincipal.Size = new System.Drawing.Size(1134, 452);
            this.splitPrincipal.SplitterDistance = 822;
            this.splitPrincipal.TabIndex = 0;
            this.splitPrincipal.TabStop = false;
            this.splitPrincipal.DoubleClick += new System.EventHandler(this.splitPrincipal_DoubleClick);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.pnlDocumentos);
            this.panel4.Controls.Add(this.panel3);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(822, 452);
            this.panel4.TabIndex = 2;
            // 
            // pnlDocumentos
            // 
            this.pnlDocumentos.ActuacionDestino = null;
            this.pnlDocumentos.AltaAction = null;
            this.pnlDocumentos.AutoSize = true;
            this.pnlDocumentos.CopiarADocMN = false;
            this.pnlDocumentos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDocumentos.esBuscadorDocumentacion = true;
            this.pnlDocumentos.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlDocumentos.ImprimirAction = null;
            this.pnlDocumentos.Location = new System.Drawing.Point(0, 0);
            this.pnlDocumentos.mostrarTodo = true;
            this.pnlDocumentos.Name = "pnlDocumentos";
            this.pnlDocumentos.OrigenVentana = Comun.Auxiliar.AbrirFichasNet.OrigenBuscadorDocManager.Ninguno;
            this.pnlDocumentos.RutaUltimoFicheroCargado = null;
            this.pnlDocumentos.Size = new System.Drawing.Size(822, 428);
            this.pnlDocumentos.TabIndex = 0;
            this.pnlDocumentos.TipoMenuContextual = Comun.DocManager.Controls.pnlDocumentos.tipoMenuContextual.ControlAdjuntos;
            this.pnlDocumentos.DocumentoSeleccionado += new Comun.DocManager.Controls.pnlDocumentos.DocumentoSeleccionadoHandler(this.pnlDocumentos_DocumentoSeleccionado);
            this.pnlDocumentos.recalcularIndicador += new Comun.DocManager.frmBuscadorDocumentos.recalcularIndicador(this.recalcular);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblIndicador1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 428);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(822, 24);
            this.panel3.TabIndex = 1;
            // 
            // lblIndicador1
            // 
            this.lblIndicador1.AutoSize = true;
            this.lblIndicador1.campoTipoFicherocli = null;
            this.lblIndicador1.LlaveEtiexcel = null;
            this.lblIndicador1.LlaveIni = null;
            this.lblIndicador1.Location = new System.Drawing.Point(3, 6);
            this.lblIndicador1.Name = "lblIndicador1";
            this.lblIndicador1.SeccionIni = null;
            this.lblIndicador1.Size = new System.Drawing.Size(57, 13);
            this.lblIndicador1.TabIndex = 2;
            this.lblIndicador1.TablaEtiexcel = null;
            this.lblIndicador1.Text = "0 Adjuntos";
            // 
            // splitDocumentos
            // 
            this.splitDocumentos.BackColor = System.Drawing.Color.Transparent;
            this.splitDocumentos.ClaveRegistro = "Documentacion\\frmPrincipal\\splitDocumentos";
            this.splitDocumentos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitDocumentos.Location = new System.Drawing.Point(0, 0);
            this.splitDocumentos.Name = "splitDocumentos";
            // 
            // splitDocumentos.Panel1
            // 
            this.splitDocumentos.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.splitDocumentos.Panel1.Controls.Add(this.menuStrip1);
            this.splitDocumentos.Panel1.Controls.Add(this.pnlVistaPrevia);
            this.splitDocumentos.Panel1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            // 
            // splitDocumentos.Panel2
            // 
            this.splitDocumentos.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.splitDocumentos.Panel2Collapsed = true;
            this.splitDocumentos.PosicionPanel2 = Controles.IxraLix.MNSplitContainer.EPosicionPanel2.Derecha;
            this.splitDocumentos.Size = new System.Drawing.Size(308, 452);
            this.splitDocumentos.SplitterDistance = 73;
            this.splitDocumentos.TabIndex = 1;
            this.splitDocumentos.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.splitDocumentos_MouseDoubleClick);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSeguridad});
            this.menuStrip1.Location = new System.Drawing.Point(47, 142);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(148, 24);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // mnuSeguridad
            // 
            this.mnuSeguridad.Name = "mnuSeguridad";
            this.mnuSeguridad.Size = new System.Drawing.Size(140, 20);
            this.mnuSeguridad.Text = "Opciones de seguridad";
            // 
            // pnlVistaPrevia
            // 
            this.pnlVistaPrevia.AutoSize = true;
            this.pnlVistaPrevia.BackColor = System.Drawing.Color.White;
            this.pnlVistaPrevia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVistaPrevia.Location = new System.Drawing.Point(0, 3);
            this.pnlVistaPrevia.Name = "pnlVistaPrevia";
            this.pnlVistaPrevia.Size = new System.Drawing.Size(308, 449);
            this.pnlVistaPrevia.TabIndex = 0;
            this.pnlVistaPrevia.tipoVisorPdf = Modelo.Servicios.ServicioDocumentos.ServicioDocumentos.TipoVisor.Adobe;
            // 
            // btnConfiguracion
            // 
            this.btnConfiguracion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfiguracion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfiguracion.Image = Comun.Properties.Resources.configuración;
            this.btnConfiguracion.Location = new System.Drawing.Point(74, 9);
            this.btnConfiguracion.Name = "btnConfiguracion";
            this.btnConfiguracion.Size = new System.Drawing.Size(25, 24);
            this.btnConfiguracion.TabIndex = 3;
            this.btnConfiguracion.TabStop = false;
            this.toolTip1.SetToolTip(this.btnConfiguracion, "Configuración");
            this.btnConfiguracion.Click += new System.EventHandler(this.btnConfiguracion_Click);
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
            // pnlSuperior
            // 
            this.pnlSuperior.AutoSize = true;
            this.pnlSuperior.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlSuperior.BackColor = System.Drawing.Color.White;
            this.pnlSuperior.Controls.Add(this.panel1);
            this.pnlSuperior.Controls.Add(this.pnlFiltrosContainer);
            this.pnlSuperior.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSuperior.Location = new System.Drawing.Point(1, 1);
            this.pnlSuperior.Name = "pnlSuperior";
            this.pnlSuperior.Size = new System.Drawing.Size(1134, 43);
            this.pnlSuperior.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.btnSeleccionMultiple);
            this.panel1.Controls.Add(this.btnSeleccionSimple);
            this.panel1.Controls.Add(this.btnConfiguracion);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(1029, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.panel1.Size = new System.Drawing.Size(105, 43);
            this.panel1.TabIndex = 55;
            // 
            // btnSeleccionMultiple
            // 
            this.btnSeleccionMultiple.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSeleccionMultiple.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSeleccionMultiple.Location = new System.Drawing.Point(45, 9);
            this.btnSeleccionMultiple.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.btnSeleccionMultiple.Name = "btnSeleccionMultiple";
            this.btnSeleccionMultiple.Size = new System.Drawing.Size(24, 25);
            this.btnSeleccionMultiple.TabIndex = 5;
            this.btnSeleccionMultiple.TabStop = false;
            this.btnSeleccionMultiple.Click += new System.EventHandler(this.btnSeleccionMultiple_Click);
            // 
            // btnSeleccionSimple
            // 
            this.btnSeleccionSimple.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSeleccionSimple.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSeleccionSimple.Location = new System.Drawing.Point(15, 9);
            this.btnSeleccionSimple.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.btnSeleccionSimple.Name = "btnSeleccionSimple";
            this.btnSeleccionSimple.Size = new System.Drawing.Size(24, 25);
            this.btnSeleccionSimple.TabIndex = 6;
            this.btnSeleccionSimple.TabStop = false;
            this.btnSeleccionSimple.Click += new System.EventHandler(this.btnSeleccionSimple_Click);
            // 
            // pnlFiltrosContainer
            // 
            this.pnlFiltrosContainer.AutoSize = true;
            this.pnlFiltrosContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlFiltrosContainer.BackColor = System.Drawing.SystemColors.Control;
            this.pnlFiltrosContainer.Controls.Add(this.pnlFiltroRapido);
            this.pnlFiltrosContainer.Location = new System.Drawing.Point(3, 3);
            this.pnlFiltrosContainer.Name = "pnlFiltrosContainer";
            this.pnlFiltrosContainer.Size = new System.Drawing.Size(1018, 37);
            this.pnlFiltrosContainer.TabIndex = 0;
            // 
            // pnlFiltroRapido
            // 
            this.pnlFiltroRapido.BackColor = System.Drawing.Color.White;
            this.pnlFiltroRapido.ClaveFiltro = null;
            this.pnlFiltroRapido.ClaveRegistro = null;
            this.pnlFiltroRapido.Diseño = pnlFiltro.EDiseño.Compacto;
            this.pnlFiltroRapido.EtiquetaFiltroConsultaAdicional = null;
            this.pnlFiltroRapido.FiltroFechaCampo = null;
            this.pnlFiltroRapido.FiltroFechasFuturas = false;
            this.pnlFiltroRapido.FiltroPersonalizable = false;
            this.pnlFiltroRapido.FiltrosBuscar = null;
            this.pnlFiltroRapido.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltroRapido.FiltrosConsulta = null;
            this.pnlFiltroRapido.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltroRapido.FiltrosFecha = null;
            this.pnlFiltroRapido.GrupoCambiado = false;
            this.pnlFiltroRapido.Instancia = null;
            this.pnlFiltroRapido.ListaFiltroConsultaAdicional = null;
            this.pnlFiltroRapido.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltroRapido.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFiltroRapido.MaxFiltros = 6;
            this.pnlFiltroRapido.Name = "pnlFiltroRapido";
            this.pnlFiltroRapido.NumEmpresa = 0;
            this.pnlFiltroRapido.OcultarPeriodosFuturos = false;
            this.pnlFiltroRapido.Operador = null;
            this.pnlFiltroRapido.Padding = new System.Windows.Forms.Padding(1);
            this.pnlFiltroRapido.peticionBajoDemanda = true;
            this.pnlFiltroRapido.Size = new System.Drawing.Size(1018, 37);
            this.pnlFiltroRapido.SubClaveFiltro = null;
            this.pnlFiltroRapido.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.panel2.Controls.Add(this.splitPrincipal);
            this.panel2.Controls.Add(this.pnlSuperior);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(10, 10);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(1);
            this.panel2.Size = new System.Drawing.Size(1136, 497);
            this.panel2.TabIndex = 2;
            // 
            // frmBuscadorDocumentos
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.cerrarConEscape = true;
            this.ClaveRegistro = "Documentacion\\frmPrincipal";
            this.ClientSize = new System.Drawing.Size(1156, 563);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnlBotones);
            this.GuardarEstadoVentana = Controles.IxraLix.LorreVik.eGuardarEstado.TamañoPosicion;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(1172, 601);
            this.Name = "frmBuscadorDocumentos";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Control de Adjuntos";
            this.Load += new System.EventHandler(this.frmBuscadorDocumentos_Load);
            this.pnlBotones.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.menuCorreo.ResumeLayout(false);
            this.mnuFirma.ResumeLayout(false);
            this.menuOpciones.ResumeLayout(false);
            this.menuIrA.ResumeLayout(false);
            this.mnuOpciones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fileWatcher)).EndInit();
            this.splitPrincipal.Panel1.ResumeLayout(false);
            this.splitPrincipal.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPrincipal)).EndInit();
            this.splitPrincipal.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.splitDocumentos.Panel1.ResumeLayout(false);
            this.splitDocumentos.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitDocumentos)).EndInit();
            this.splitDocumentos.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            this.pnlSuperior.ResumeLayout(false);
            this.pnlSuperior.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSeleccionMultiple)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSeleccionSimple)).EndInit();
            this.pnlFiltrosContainer.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Controles.IxraLix.MNSplitContainer splitPrincipal;
        private Comun.DocManager.Controls.pnlDocumentos pnlDocumentos;
        private System.Windows.Forms.Panel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnSalir;
        private Comun.DocManager.Controls.pnlVistaPrevia pnlVistaPrevia;
        private Controles.IxraLix.MNSplitContainer splitDocumentos;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private Controles.IxraLix.MNSplitButton btnCorreo;
        private System.Windows.Forms.Panel Contenido;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private DevExpress.XtraBars.Docking.DockManager dockManager;
        private Controles.IxraLix.DaltaVia_WinForms btnCopiar;
        private System.Windows.Forms.Panel pnlSuperior;
        private System.Windows.Forms.ContextMenuStrip mnuOpciones;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuSeguridad;
        private pnlFiltroMultiple pnlFiltroRapido;
        private System.Windows.Forms.FlowLayoutPanel pnlFiltrosContainer;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox btnConfiguracion;
        private System.Windows.Forms.PictureBox btnSeleccionMultiple;
        private System.Windows.Forms.PictureBox btnSeleccionSimple;
        private System.Windows.Forms.ToolStripMenuItem mnuConfigIniciales;
        private System.Windows.Forms.ToolStripMenuItem mnuDocsMostrar;
        private System.Windows.Forms.ToolStripMenuItem mnuConfigTamLetra;
        private System.Windows.Forms.ToolStripMenuItem mnuConfigColorSelGrid;
        private System.Windows.Forms.ToolStripMenuItem mnuConfigAvanzadas;
        private System.Windows.Forms.ToolStripMenuItem mnuOpcionesAuto;
        private System.Windows.Forms.ToolStripMenuItem mnuConfigFirma;
        private System.Windows.Forms.ToolStripMenuItem mnuFiltros;
        private System.Windows.Forms.ToolStripMenuItem camposrejilla;
        private System.Windows.Forms.ToolStripMenuItem mnuDesbloquearNivel1;
        private System.Windows.Forms.ToolStripMenuItem mnuDesbloquearNivel2;
        private System.Windows.Forms.ToolStripMenuItem mnuDesbloquearNivel3;
        private System.Windows.Forms.ToolStripMenuItem mnuDesbloquearNivel4;
        private System.Windows.Forms.ToolStripMenuItem mnuDesbloquearNivel5;
        private System.Windows.Forms.Panel panel2;
        private System.IO.FileSystemWatcher fileWatcher;
        private Controles.IxraLix.DaltaVia_WinForms btnModificar;
        private System.Windows.Forms.ContextMenuStrip menuIrA;
        private System.Windows.Forms.ToolStripMenuItem btnFicha;
        private System.Windows.Forms.ToolStripMenuItem btnDocManager;
        private System.Windows.Forms.ToolStripMenuItem mnuConfiguracionDocSign;
        private System.Windows.Forms.ContextMenuStrip mnuFirma;
        private System.Windows.Forms.ToolStripMenuItem mnuFirmaCert;
        private System.Windows.Forms.ToolStripMenuItem mnuFirmaAccept;
        private Controles.IxraLix.MNSplitButton btnFirmar;
        private System.Windows.Forms.ToolStripMenuItem mnuFirmaWacom;
        private Controles.IxraLix.DaltaVia_WinForms btnBaja;
        private System.Windows.Forms.ContextMenuStrip menuCorreo;
        private System.Windows.Forms.ToolStripMenuItem mnuCorreo;
        private System.Windows.Forms.ToolStripMenuItem mnuCorreoConPlantilla;
        private System.Windows.Forms.ToolStripMenuItem mnuCampañaMailing;
        private System.Windows.Forms.ContextMenuStrip menuOpciones;
        private System.Windows.Forms.ToolStripMenuItem mnuIrA;
        private System.Windows.Forms.ToolStripMenuItem mnuIrAAdjuntos;
        private System.Windows.Forms.ToolStripMenuItem mnuIrAFicha;
        private System.Windows.Forms.ToolStripMenuItem mnuIrAHistorial;
        private System.Windows.Forms.ToolStripMenuItem IrAEconomico;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuCopiar;
        private System.Windows.Forms.ToolStripMenuItem mnuPegar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuFavorito;
        private System.Windows.Forms.ToolStripMenuItem mnuAccesoCliente;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mnuImprimir;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem mnuPropiedades;
        private Controles.IxraLix.MNSplitButton btnOpciones;
        private Controles.IxraLix.DaltaVia_WinForms btnExcel;
        private System.Windows.Forms.Panel panel3;
        private Controles.LabelMN lblIndicador1;
        private System.Windows.Forms.Panel panel4;
    }
}
