namespace Comun
{
    partial class pnlPrevias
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pnlPrevias));
            this.menuCorreo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuCorreoNuevo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCorreoPlantilla = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCorreoSep = new System.Windows.Forms.ToolStripSeparator();
            this.menuCorreoValoracion = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCorreoSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuCorreoInterno = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuVideollamada = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVideoZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActuacion = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuActuacionRapida = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActuacionCompleta = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImprimirPlant = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuImprimirPlantWord = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImprimirPlantPDF = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImprimirWacom = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlBotones = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAltas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCorreo = new Controles.IxraLix.MNSplitButton();
            this.btnWhatsapp = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnActuacion = new Controles.IxraLix.MNSplitButton();
            this.btnAdjuntos = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnImprimirPlantilla = new Controles.IxraLix.MNSplitButton();
            this.btnExcel = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnOpciones = new Controles.IxraLix.MNSplitButton();
            this.menuContextual = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.irAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fichaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.historialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.docManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copiarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previas1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previas2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previas3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CopiarACuentasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.traspasarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previasToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.previas1ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.previas2ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.previas3ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.TraspasarACuentasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelFiltros = new System.Windows.Forms.Panel();
            this.pnlBotonConfig = new Controles.IxraLix.MNPanel();
            this.btnActualizar = new System.Windows.Forms.PictureBox();
            this.btnConfig = new System.Windows.Forms.PictureBox();
            this.pnlCentral = new System.Windows.Forms.Panel();
            this.grid = new Controles.IxraLix.GarraNix();
            this.pnlBotonesLateral = new System.Windows.Forms.Panel();
            this.pnlBotonesGridImagen = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAltas2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnEnviarCorreo2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAdjuntos2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlIndicadoresPie = new Comun.Clientes.Paneles.pnlIndicadoresPie();
            this.pnlFiltro = new pnlFiltro();
            this.menuCorreo.SuspendLayout();
            this.menuActuacion.SuspendLayout();
            this.menuImprimirPlant.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.menuContextual.SuspendLayout();
            this.panelFiltros.SuspendLayout();
            this.pnlBotonConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnActualizar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfig)).BeginInit();
            this.pnlCentral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.pnlBotonesLateral.SuspendLayout();
            this.pnlBotonesGridImagen.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuCorreo
            // 
            this.menuCorreo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCorreoNuevo,
            this.menuCorreoPlantilla,
            this.menuCorreoSep,
            this.menuCorreoValoracion,
            this.menuCorreoSep3,
            this.menuCorreoInterno,
            this.toolStripSeparator1,
            this.menuVideollamada});
            this.menuCorreo.Name = "menuCorreo";
            this.menuCorreo.Size = new System.Drawing.Size(160, 132);
            // 
            // menuCorreoNuevo
            // 
            this.menuCorreoNuevo.Name = "menuCorreoNuevo";
            this.menuCorreoNuevo.Size = new System.Drawing.Size(159, 22);
            this.menuCorreoNuevo.Text = "Nuevo";
            this.menuCorreoNuevo.Click += new System.EventHandler(this.menuCorreoNuevo_Click);
            // 
            // menuCorreoPlantilla
            // 
            this.menuCorreoPlantilla.Name = "menuCorreoPlantilla";
            this.menuCorreoPlantilla.Size = new System.Drawing.Size(159, 22);
            this.menuCorreoPlantilla.Text = "Con Plantilla";
            this.menuCorreoPlantilla.Click += new System.EventHandler(this.menuCorreoPlantilla_Click);
            // 
            // menuCorreoSep
            // 
            this.menuCorreoSep.Name = "menuCorreoSep";
            this.menuCorreoSep.Size = new System.Drawing.Size(156, 6);
            // 
            // menuCorreoValoracion
            // 
            this.menuCorreoValoracion.Name = "menuCorreoValoracion";
            this.menuCorreoValoracion.Size = new System.Drawing.Size(159, 22);
            this.menuCorreoValoracion.Text = "Valoración";
            this.menuCorreoValoracion.Click += new System.EventHandler(this.menuCorreoValoracion_Click);
            // 
            // menuCorreoSep3
            // 
            this.menuCorreoSep3.Name = "menuCorreoSep3";
            this.menuCorreoSep3.Size = new System.Drawing.Size(156, 6);
            // 
            // menuCorreoInterno
            // 
            this.menuCorreoInterno.Name = "menuCorreoInterno";
            this.menuCorreoInterno.Size = new System.Drawing.Size(159, 22);
            this.menuCorreoInterno.Text = "Mensaje Interno";
            this.menuCorreoInterno.Click += new System.EventHandler(this.menuCorreoInterno_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(156, 6);
            // 
            // menuVideollamada
            // 
            this.menuVideollamada.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuVideoZoom});
            this.menuVideollamada.Name = "menuVideollamada";
            this.menuVideollamada.Size = new System.Drawing.Size(159, 22);
            this.menuVideollamada.Text = "Videollamada";
            // 
            // menuVideoZoom
            // 
            this.menuVideoZoom.Name = "menuVideoZoom";
            this.menuVideoZoom.Size = new System.Drawing.Size(106, 22);
            this.menuVideoZoom.Text = "Zoom";
            this.menuVideoZoom.Click += new System.EventHandler(this.menuVideoZoom_Click);
            // 
            // menuActuacion
            // 
            this.menuActuacion.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuActuacionRapida,
            this.menuActuacionCompleta});
            this.menuActuacion.Name = "menuActuacion";
            this.menuActuacion.Size = new System.Drawing.Size(127, 48);
            // 
            // menuActuacionRapida
            // 
            this.menuActuacionRapida.Name = "menuActuacionRapida";
            this.menuActuacionRapida.Size = new System.Drawing.Size(126, 22);
            this.menuActuacionRapida.Text = "Rápida";
            this.menuActuacionRapida.Click += new System.EventHandler(this.menuActuacionRapida_Click);
            // 
            // menuActuacionCompleta
            // 
            this.menuActuacionCompleta.Name = "menuActuacionCompleta";
            this.menuActuacionCompleta.Size = new System.Drawing.Size(126, 22);
            this.menuActuacionCompleta.Text = "Completa";
            this.menuActuacionCompleta.Click += new System.EventHandler(this.menuActuacionCompleta_Click);
            // 
            // menuImprimirPlant
            // 
            this.menuImprimirPlant.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuImprimirPlantWord,
            this.menuImprimirPlantPDF,
            this.menuImprimirWacom});
            this.menuImprimirPlant.Name = "menuImprimirPlant";
            this.menuImprimirPlant.Size = new System.Drawing.Size(116, 70);
            // 
            // menuImprimirPlantWord
            // 
            this.menuImprimirPlantWord.Name = "menuImprimirPlantWord";
            this.menuImprimirPlantWord.Size = new System.Drawing.Size(115, 22);
            this.menuImprimirPlantWord.Text = "Word";
            this.menuImprimirPlantWord.Click += new System.EventHandler(this.menuImprimirPlantWord_Click);
            // 
            // menuImprimirPlantPDF
            // 
            this.menuImprimirPlantPDF.Name = "menuImprimirPlantPDF";
            this.menuImprimirPlantPDF.Size = new System.Drawing.Size(115, 22);
            this.menuImprimirPlantPDF.Text = "PDF";
            this.menuImprimirPlantPDF.Click += new System.EventHandler(this.menuImprimirPlantPDF_Click);
            // 
            // menuImprimirWacom
            // 
            this.menuImprimirWacom.Name = "menuImprimirWacom";
            this.menuImprimirWacom.Size = new System.Drawing.Size(115, 22);
            this.menuImprimirWacom.Text = "Wacom";
            this.menuImprimirWacom.Click += new System.EventHandler(this.menuImprimirWacom_Click);
            // 
            // pnlBotones
            // 
            this.pnlBotones.BackColor = System.Drawing.Color.White;
            this.pnlBotones.Controls.Add(this.btnAltas);
            this.pnlBotones.Controls.Add(this.btnBajas);
            this.pnlBotones.Controls.Add(this.btnModificar);
            this.pnlBotones.Controls.Add(this.btnCorreo);
            this.pnlBotones.Controls.Add(this.btnWhatsapp);
            this.pnlBotones.Controls.Add(this.btnActuacion);
            this.pnlBotones.Controls.Add(this.btnAdjuntos);
            this.pnlBotones.Controls.Add(this.btnImprimirPlantilla);
            this.pnlBotones.Controls.Add(this.btnExcel);
            this.pnlBotones.Controls.Add(this.btnOpciones);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 506);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(1075, 51);
            this.pnlBotones.TabIndex = 4;
            // 
            // btnAltas
            // 
            this.btnAltas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAltas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAltas.FlatAppearance.BorderSize = 0;
            this.btnAltas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAltas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAltas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltas.ForeColor = System.Drawing.Color.White;
            this.btnAltas.Location = new System.Drawing.Point(0, 5);
            this.btnAltas.Margin = new System.Windows.Forms.Padding(0, 5, 5, 0);
            this.btnAltas.Name = "btnAltas";
            this.btnAltas.Size = new System.Drawing.Size(90, 40);
            this.btnAltas.TabIndex = 1;
            this.btnAltas.Text = "&Alta";
            this.btnAltas.UseVisualStyleBackColor = true;
            this.btnAltas.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // btnBajas
            // 
            this.btnBajas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBajas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnBajas.FlatAppearance.BorderSize = 0;
            this.btnBajas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnBajas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnBajas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajas.ForeColor = System.Drawing.Color.White;
            this.btnBajas.Location = new System.Drawing.Point(95, 5);
            this.btnBajas.Margin = new System.Windows.Forms.Padding(0, 5, 5, 0);
            this.btnBajas.Name = "btnBajas";
            this.btnBajas.Size = new System.Drawing.Size(90, 40);
            this.btnBajas.TabIndex = 2;
            this.btnBajas.Text = "&Baja";
            this.btnBajas.UseVisualStyleBackColor = true;
            this.btnBajas.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModificar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnModificar.FlatAppearance.BorderSize = 0;
            this.btnModificar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnModificar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnModificar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificar.ForeColor = System.Drawing.Color.White;
            this.btnModificar.Location = new System.Drawing.Point(190, 5);
            this.btnModificar.Margin = new System.Windows.Forms.Padding(0, 5, 5, 0);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(90, 40);
            this.btnModificar.TabIndex = 3;
            this.btnModificar.Text = "&Modificar";
            this.btnModificar.UseVisualStyleBackColor = true;
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnCorreo
            // 
            this.btnCorreo.AllButtonAsSplitRegion = true;
            this.btnCorreo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCorreo.ContextMenuStrip = this.menuCorreo;
            this.btnCorreo.FlatAppearance.BorderSize = 0;
            this.btnCorreo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCorreo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCorreo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCorreo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCorreo.ForeColor = System.Drawing.Color.White;
            this.btnCorreo.Image = null;
            this.btnCorreo.Location = new System.Drawing.Point(285, 5);
            this.btnCorreo.Margin = new System.Windows.Forms.Padding(0, 5, 5, 0);
            this.btnCorreo.Name = "btnCorreo";
            this.btnCorreo.Size = new System.Drawing.Size(90, 40);
            this.btnCorreo.SplitMenuStrip = this.menuCorreo;
            this.btnCorreo.TabIndex = 8;
            this.btnCorreo.Text = "Correo";
            this.btnCorreo.UseVisualStyleBackColor = false;
            // 
            // btnWhatsapp
            // 
            this.btnWhatsapp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWhatsapp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnWhatsapp.FlatAppearance.BorderSize = 0;
            this.btnWhatsapp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnWhatsapp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnWhatsapp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWhatsapp.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnWhatsapp.ForeColor = System.Drawing.Color.White;
            this.btnWhatsapp.Location = new System.Drawing.Point(380, 5);
            this.btnWhatsapp.Margin = new System.Windows.Forms.Padding(0, 5, 5, 0);
            this.btnWhatsapp.Name = "btnWhatsapp";
            this.btnWhatsapp.Size = new System.Drawing.Size(90, 40);
            this.btnWhatsapp.TabIndex = 12;
            this.btnWhatsapp.Text = "Whatsapp";
            this.btnWhatsapp.UseVisualStyleBackColor = true;
            this.btnWhatsapp.Click += new System.EventHandler(this.btnWhatsapp_Click);
            // 
            // btnActuacion
            // 
            this.btnActuacion.AllButtonAsSplitRegion = true;
            this.btnActuacion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnActuacion.ContextMenuStrip = this.menuActuacion;
            this.btnActuacion.FlatAppearance.BorderSize = 0;
            this.btnActuacion.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnActuacion.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnActuacion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnActuacion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnActuacion.ForeColor = System.Drawing.Color.White;
            this.btnActuacion.Image = null;
            this.btnActuacion.Location = new System.Drawing.Point(475, 5);
            this.btnActuacion.Margin = new System.Windows.Forms.Padding(0, 5, 5, 0);
            this.btnActuacion.Name = "btnActuacion";
            this.btnActuacion.Size = new System.Drawing.Size(90, 40);
            this.btnActuacion.SplitMenuStrip = this.menuActuacion;
            this.btnActuacion.TabIndex = 9;
            this.btnActuacion.Text = "Actuación";
            this.btnActuacion.UseVisualStyleBackColor = false;
            // 
            // btnAdjuntos
            // 
            this.btnAdjuntos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdjuntos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAdjuntos.FlatAppearance.BorderSize = 0;
            this.btnAdjuntos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAdjuntos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAdjuntos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdjuntos.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdjuntos.ForeColor = System.Drawing.Color.White;
            this.btnAdjuntos.Location = new System.Drawing.Point(570, 5);
            this.btnAdjuntos.Margin = new System.Windows.Forms.Padding(0, 5, 5, 0);
            this.btnAdjuntos.Name = "btnAdjuntos";
            this.btnAdjuntos.Size = new System.Drawing.Size(90, 40);
            this.btnAdjuntos.TabIndex = 5;
            this.btnAdjuntos.Text = "A&djuntos";
            this.btnAdjuntos.UseVisualStyleBackColor = true;
            this.btnAdjuntos.Click += new System.EventHandler(this.btnAdjuntos_Click);
            // 
            // btnImprimirPlantilla
            // 
            this.btnImprimirPlantilla.AllButtonAsSplitRegion = false;
            this.btnImprimirPlantilla.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnImprimirPlantilla.ContextMenuStrip = this.menuImprimirPlant;
            this.btnImprimirPlantilla.FlatAppearance.BorderSize = 0;
            this.btnImprimirPlantilla.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnImprimirPlantilla.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnImprimirPlantilla.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImprimirPlantilla.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImprimirPlantilla.ForeColor = System.Drawing.Color.White;
            this.btnImprimirPlantilla.Image = null;
            this.btnImprimirPlantilla.Location = new System.Drawing.Point(665, 5);
            this.btnImprimirPlantilla.Margin = new System.Windows.Forms.Padding(0, 5, 5, 0);
            this.btnImprimirPlantilla.Name = "btnImprimirPlantilla";
            this.btnImprimirPlantilla.Size = new System.Drawing.Size(90, 40);
            this.btnImprimirPlantilla.SplitMenuStrip = this.menuImprimirPlant;
            this.btnImprimirPlantilla.TabIndex = 10;
            this.btnImprimirPlantilla.Text = "Imprimir ";
            this.btnImprimirPlantilla.UseVisualStyleBackColor = false;
            // 
            // btnExcel
            // 
            this.btnExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExcel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnExcel.FlatAppearance.BorderSize = 0;
            this.btnExcel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnExcel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnExcel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExcel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExcel.ForeColor = System.Drawing.Color.White;
            this.btnExcel.Location = new System.Drawing.Point(760, 5);
            this.btnExcel.Margin = new System.Windows.Forms.Padding(0, 5, 5, 0);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(90, 40);
            this.btnExcel.TabIndex = 7;
            this.btnExcel.Text = "&Excel";
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // btnOpciones
            // 
            this.btnOpciones.AllButtonAsSplitRegion = true;
            this.btnOpciones.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnOpciones.ContextMenuStrip = this.menuContextual;
            this.btnOpciones.FlatAppearance.BorderSize = 0;
            this.btnOpciones.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnOpciones.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnOpciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpciones.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOpciones.ForeColor = System.Drawing.Color.White;
            this.btnOpciones.Image = null;
            this.btnOpciones.Location = new System.Drawing.Point(860, 5);
            this.btnOpciones.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.btnOpciones.Name = "btnOpciones";
            this.btnOpciones.Size = new System.Drawing.Size(90, 40);
            this.btnOpciones.SplitMenuStrip = this.menuContextual;
            this.btnOpciones.TabIndex = 11;
            this.btnOpciones.Text = "&Opciones";
            this.btnOpciones.UseVisualStyleBackColor = false;
            this.btnOpciones.Visible = false;
            // 
            // menuContextual
            // 
            this.menuContextual.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.irAToolStripMenuItem,
            this.copiarToolStripMenuItem,
            this.traspasarToolStripMenuItem});
            this.menuContextual.Name = "menuContextual";
            this.menuContextual.Size = new System.Drawing.Size(123, 70);
            // 
            // irAToolStripMenuItem
            // 
            this.irAToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fichaToolStripMenuItem,
            this.historialToolStripMenuItem,
            this.docManagerToolStripMenuItem});
            this.irAToolStripMenuItem.Name = "irAToolStripMenuItem";
            this.irAToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.irAToolStripMenuItem.Text = "Ir a";
            // 
            // fichaToolStripMenuItem
            // 
            this.fichaToolStripMenuItem.Name = "fichaToolStripMenuItem";
            this.fichaToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.fichaToolStripMenuItem.Text = "Ficha";
            this.fichaToolStripMenuItem.Click += new System.EventHandler(this.fichaToolStripMenuItem_Click);
            // 
            // historialToolStripMenuItem
            // 
            this.historialToolStripMenuItem.Name = "historialToolStripMenuItem";
            this.historialToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.historialToolStripMenuItem.Text = "Historial";
            this.historialToolStripMenuItem.Click += new System.EventHandler(this.historialToolStripMenuItem_Click);
            // 
            // docManagerToolStripMenuItem
            // 
            this.docManagerToolStripMenuItem.Name = "docManagerToolStripMenuItem";
            this.docManagerToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.docManagerToolStripMenuItem.Text = "Doc Manager";
            this.docManagerToolStripMenuItem.Click += new System.EventHandler(this.docManagerToolStripMenuItem_Click);
            // 
            // copiarToolStripMenuItem
            // 
            this.copiarToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.previasToolStripMenuItem,
            this.previas1ToolStripMenuItem,
            this.previas2ToolStripMenuItem,
            this.previas3ToolStripMenuItem,
            this.CopiarACuentasToolStripMenuItem});
            this.copiarToolStripMenuItem.Name = "copiarToolStripMenuItem";
            this.copiarToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.copiarToolStripMenuItem.Text = "Copiar";
            // 
            // previasToolStripMenuItem
            // 
            this.previasToolStripMenuItem.Name = "previasToolStripMenuItem";
            this.previasToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.previasToolStripMenuItem.Text = "Previas";
            this.previasToolStripMenuItem.Click += new System.EventHandler(this.copipreviasToolStripMenuItem_Click);
            // 
            // previas1ToolStripMenuItem
            // 
            this.previas1ToolStripMenuItem.Name = "previas1ToolStripMenuItem";
            this.previas1ToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.previas1ToolStripMenuItem.Text = "Previas1";
            this.previas1ToolStripMenuItem.Click += new System.EventHandler(this.copiprevias1ToolStripMenuItem_Click);
            // 
            // previas2ToolStripMenuItem
            // 
            this.previas2ToolStripMenuItem.Name = "previas2ToolStripMenuItem";
            this.previas2ToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.previas2ToolStripMenuItem.Text = "Previas2";
            this.previas2ToolStripMenuItem.Click += new System.EventHandler(this.copiprevias2ToolStripMenuItem_Click);
            // 
            // previas3ToolStripMenuItem
            // 
            this.previas3ToolStripMenuItem.Name = "previas3ToolStripMenuItem";
            this.previas3ToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.previas3ToolStripMenuItem.Text = "Previas3";
            this.previas3ToolStripMenuItem.Click += new System.EventHandler(this.copiprevias3ToolStripMenuItem_Click);
            // 
            // CopiarACuentasToolStripMenuItem
            // 
            this.CopiarACuentasToolStripMenuItem.Name = "CopiarACuentasToolStripMenuItem";
            this.CopiarACuentasToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.CopiarACuentasToolStripMenuItem.Text = "Pendiente de facturar";
            this.CopiarACuentasToolStripMenuItem.Click += new System.EventHandler(this.CopiarACuentasToolStripMenuItem_Click);
            // 
            // traspasarToolStripMenuItem
            // 
            this.traspasarToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.previasToolStripMenuItem1,
            this.previas1ToolStripMenuItem1,
            this.previas2ToolStripMenuItem1,
            this.previas3ToolStripMenuItem1,
            this.TraspasarACuentasToolStripMenuItem});
            this.traspasarToolStripMenuItem.Name = "traspasarToolStripMenuItem";
            this.traspasarToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.traspasarToolStripMenuItem.Text = "Traspasar";
            // 
            // previasToolStripMenuItem1
            // 
            this.previasToolStripMenuItem1.Name = "previasToolStripMenuItem1";
            this.previasToolStripMenuItem1.Size = new System.Drawing.Size(187, 22);
            this.previasToolStripMenuItem1.Text = "Previas";
            this.previasToolStripMenuItem1.Click += new System.EventHandler(this.trasppreviasToolStripMenuItem_Click);
            // 
            // previas1ToolStripMenuItem1
            // 
            this.previas1ToolStripMenuItem1.Name = "previas1ToolStripMenuItem1";
            this.previas1ToolStripMenuItem1.Size = new System.Drawing.Size(187, 22);
            this.previas1ToolStripMenuItem1.Text = "Previas1";
            this.previas1ToolStripMenuItem1.Click += new System.EventHandler(this.traspprevias1ToolStripMenuItem_Click);
            // 
            // previas2ToolStripMenuItem1
            // 
            this.previas2ToolStripMenuItem1.Name = "previas2ToolStripMenuItem1";
            this.previas2ToolStripMenuItem1.Size = new System.Drawing.Size(187, 22);
            this.previas2ToolStripMenuItem1.Text = "Previas2";
            this.previas2ToolStripMenuItem1.Click += new System.EventHandler(this.traspprevias2ToolStripMenuItem_Click);
            // 
            // previas3ToolStripMenuItem1
            // 
            this.previas3ToolStripMenuItem1.Name = "previas3ToolStripMenuItem1";
            this.previas3ToolStripMenuItem1.Size = new System.Drawing.Size(187, 22);
            this.previas3ToolStripMenuItem1.Text = "Previas3";
            this.previas3ToolStripMenuItem1.Click += new System.EventHandler(this.traspprevias3ToolStripMenuItem_Click);
            // 
            // TraspasarACuentasToolStripMenuItem
            // 
            this.TraspasarACuentasToolStripMenuItem.Name = "TraspasarACuentasToolStripMenuItem";
            this.TraspasarACuentasToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.TraspasarACuentasToolStripMenuItem.Text = "Pendiente de facturar";
            this.TraspasarACuentasToolStripMenuItem.Click += new System.EventHandler(this.TraspasarACuentasToolStripMenuItem_Click);
            // 
            // panelFiltros
            // 
            this.panelFiltros.Controls.Add(this.pnlFiltro);
            this.panelFiltros.Controls.Add(this.pnlBotonConfig);
            this.panelFiltros.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFiltros.Location = new System.Drawing.Point(0, 0);
            this.panelFiltros.Name = "panelFiltros";
            this.panelFiltros.Size = new System.Drawing.Size(1075, 34);
            this.panelFiltros.TabIndex = 5;
            // 
            // pnlBotonConfig
            // 
            this.pnlBotonConfig.Controls.Add(this.btnActualizar);
            this.pnlBotonConfig.Controls.Add(this.btnConfig);
            this.pnlBotonConfig.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotonConfig.Location = new System.Drawing.Point(1007, 0);
            this.pnlBotonConfig.Name = "pnlBotonConfig";
            this.pnlBotonConfig.Size = new System.Drawing.Size(68, 34);
            this.pnlBotonConfig.TabIndex = 6;
            this.pnlBotonConfig.Visible = false;
            // 
            // btnActualizar
            // 
            this.btnActualizar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnActualizar.Image = global::Comun.Properties.Resources.refrescar;
            this.btnActualizar.Location = new System.Drawing.Point(5, 5);
            this.btnActualizar.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.btnActualizar.Name = "btnActualizar";
            this.btnActualizar.Size = new System.Drawing.Size(24, 25);
            this.btnActualizar.TabIndex = 12;
            this.btnActualizar.TabStop = false;
            this.btnActualizar.Click += new System.EventHandler(this.btnActualizar_Click);
            // 
            // btnConfig
            // 
            this.btnConfig.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfig.Location = new System.Drawing.Point(34, 5);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(25, 25);
            this.btnConfig.TabIndex = 0;
            this.btnConfig.TabStop = false;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // pnlCentral
            // 
            this.pnlCentral.Controls.Add(this.grid);
            this.pnlCentral.Controls.Add(this.pnlBotonesLateral);
            this.pnlCentral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCentral.Location = new System.Drawing.Point(0, 34);
            this.pnlCentral.Name = "pnlCentral";
            this.pnlCentral.Size = new System.Drawing.Size(1075, 430);
            this.pnlCentral.TabIndex = 6;
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToOrderColumns = true;
            this.grid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.grid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.grid.AutoAdjustColumnsWidthToGridWidth = false;
            this.grid.BackgroundColor = System.Drawing.Color.White;
            this.grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.grid.ClaveRegistro = "devenv\\Form\\grid";
            this.grid.Columnas = null;
            this.grid.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Si;
            this.grid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid.DefaultCellStyle = dataGridViewCellStyle3;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.NombreColumnaPrincipal = "";
            this.grid.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grid.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.grid.RowHeadersVisible = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            this.grid.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.grid.RowTemplate.Height = 30;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new System.Drawing.Size(1035, 430);
            this.grid.StandardTab = true;
            this.grid.TabIndex = 1;
            this.grid.Tag = "";
            this.grid.TextoSinResultados = "";
            this.grid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grid_CellMouseDoubleClick);
            this.grid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.grid_MouseClick);
            // 
            // pnlBotonesLateral
            // 
            this.pnlBotonesLateral.AutoScroll = true;
            this.pnlBotonesLateral.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonesLateral.BackColor = System.Drawing.SystemColors.Window;
            this.pnlBotonesLateral.Controls.Add(this.pnlBotonesGridImagen);
            this.pnlBotonesLateral.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotonesLateral.Location = new System.Drawing.Point(1035, 0);
            this.pnlBotonesLateral.MinimumSize = new System.Drawing.Size(40, 0);
            this.pnlBotonesLateral.Name = "pnlBotonesLateral";
            this.pnlBotonesLateral.Size = new System.Drawing.Size(40, 430);
            this.pnlBotonesLateral.TabIndex = 3;
            this.pnlBotonesLateral.Visible = false;
            // 
            // pnlBotonesGridImagen
            // 
            this.pnlBotonesGridImagen.AutoSize = true;
            this.pnlBotonesGridImagen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonesGridImagen.BackColor = System.Drawing.Color.White;
            this.pnlBotonesGridImagen.Controls.Add(this.btnAltas2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnBajas2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnModificar2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnEnviarCorreo2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnAdjuntos2);
            this.pnlBotonesGridImagen.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlBotonesGridImagen.Location = new System.Drawing.Point(0, 0);
            this.pnlBotonesGridImagen.MinimumSize = new System.Drawing.Size(33, 100);
            this.pnlBotonesGridImagen.Name = "pnlBotonesGridImagen";
            this.pnlBotonesGridImagen.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.pnlBotonesGridImagen.Size = new System.Drawing.Size(40, 150);
            this.pnlBotonesGridImagen.TabIndex = 14;
            // 
            // btnAltas2
            // 
            this.btnAltas2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAltas2.BackColor = System.Drawing.Color.Transparent;
            this.btnAltas2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnAltas2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltas2.DibujarFoco = false;
            this.btnAltas2.FlatAppearance.BorderSize = 0;
            this.btnAltas2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAltas2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAltas2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltas2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltas2.ForeColor = System.Drawing.Color.White;
            this.btnAltas2.Image = global::Comun.Properties.Resources.btn_altas;
            this.btnAltas2.Location = new System.Drawing.Point(8, 3);
            this.btnAltas2.Name = "btnAltas2";
            this.btnAltas2.Size = new System.Drawing.Size(24, 24);
            this.btnAltas2.TabIndex = 0;
            this.btnAltas2.ToolTip = "Alta";
            this.btnAltas2.UseVisualStyleBackColor = false;
            this.btnAltas2.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // btnBajas2
            // 
            this.btnBajas2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBajas2.BackColor = System.Drawing.Color.Transparent;
            this.btnBajas2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBajas2.DibujarFoco = false;
            this.btnBajas2.FlatAppearance.BorderSize = 0;
            this.btnBajas2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBajas2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBajas2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajas2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajas2.ForeColor = System.Drawing.Color.White;
            this.btnBajas2.Image = global::Comun.Properties.Resources.btn_bajas;
            this.btnBajas2.Location = new System.Drawing.Point(8, 33);
            this.btnBajas2.Name = "btnBajas2";
            this.btnBajas2.Size = new System.Drawing.Size(24, 24);
            this.btnBajas2.TabIndex = 1;
            this.btnBajas2.ToolTip = "Baja";
            this.btnBajas2.UseVisualStyleBackColor = false;
            this.btnBajas2.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // btnModificar2
            // 
            this.btnModificar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModificar2.BackColor = System.Drawing.Color.Transparent;
            this.btnModificar2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnModificar2.FlatAppearance.BorderSize = 0;
            this.btnModificar2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnModificar2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnModificar2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificar2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificar2.ForeColor = System.Drawing.Color.White;
            this.btnModificar2.Image = global::Comun.Properties.Resources.btn_modificar;
            this.btnModificar2.Location = new System.Drawing.Point(8, 63);
            this.btnModificar2.Name = "btnModificar2";
            this.btnModificar2.Size = new System.Drawing.Size(24, 24);
            this.btnModificar2.TabIndex = 2;
            this.btnModificar2.ToolTip = "Modificar";
            this.btnModificar2.UseVisualStyleBackColor = false;
            this.btnModificar2.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnEnviarCorreo2
            // 
            this.btnEnviarCorreo2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnviarCorreo2.BackColor = System.Drawing.Color.Transparent;
            this.btnEnviarCorreo2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEnviarCorreo2.DibujarFoco = false;
            this.btnEnviarCorreo2.FlatAppearance.BorderSize = 0;
            this.btnEnviarCorreo2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnEnviarCorreo2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnEnviarCorreo2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnviarCorreo2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEnviarCorreo2.ForeColor = System.Drawing.Color.White;
            this.btnEnviarCorreo2.Image = global::Comun.Properties.Resources.correo_ficha;
            this.btnEnviarCorreo2.Location = new System.Drawing.Point(8, 93);
            this.btnEnviarCorreo2.Name = "btnEnviarCorreo2";
            this.btnEnviarCorreo2.Size = new System.Drawing.Size(24, 24);
            this.btnEnviarCorreo2.TabIndex = 3;
            this.btnEnviarCorreo2.ToolTip = "Correo";
            this.btnEnviarCorreo2.UseVisualStyleBackColor = false;
            this.btnEnviarCorreo2.Click += new System.EventHandler(this.menuCorreoNuevo_Click);
            // 
            // btnAdjuntos2
            // 
            this.btnAdjuntos2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdjuntos2.BackColor = System.Drawing.Color.Transparent;
            this.btnAdjuntos2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAdjuntos2.DibujarFoco = false;
            this.btnAdjuntos2.FlatAppearance.BorderSize = 0;
            this.btnAdjuntos2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAdjuntos2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAdjuntos2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdjuntos2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdjuntos2.ForeColor = System.Drawing.Color.White;
            this.btnAdjuntos2.Image = global::Comun.Properties.Resources.btn_adjuntos;
            this.btnAdjuntos2.Location = new System.Drawing.Point(8, 123);
            this.btnAdjuntos2.Name = "btnAdjuntos2";
            this.btnAdjuntos2.Size = new System.Drawing.Size(24, 24);
            this.btnAdjuntos2.TabIndex = 6;
            this.btnAdjuntos2.ToolTip = "Adjuntos";
            this.btnAdjuntos2.UseVisualStyleBackColor = false;
            this.btnAdjuntos2.Click += new System.EventHandler(this.btnAdjuntos_Click);
            // 
            // pnlIndicadoresPie
            // 
            this.pnlIndicadoresPie._OrientacionHorizontal = true;
            this.pnlIndicadoresPie.BackColor = System.Drawing.SystemColors.Window;
            this.pnlIndicadoresPie.CheckNombre = false;
            this.pnlIndicadoresPie.Direccion = Comun.Clientes.Paneles.pnlIndicadoresPie.EDireccion.IzquierdaADerecha;
            this.pnlIndicadoresPie.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlIndicadoresPie.Location = new System.Drawing.Point(0, 464);
            this.pnlIndicadoresPie.MostrarBordes = false;
            this.pnlIndicadoresPie.Name = "pnlIndicadoresPie";
            this.pnlIndicadoresPie.OrientacionHorizontal = true;
            this.pnlIndicadoresPie.Size = new System.Drawing.Size(1075, 42);
            this.pnlIndicadoresPie.TabIndex = 3;
            // 
            // pnlFiltro
            // 
            this.pnlFiltro.CamposSinConsultaAparte = ((System.Collections.Generic.List<string>)(resources.GetObject("pnlFiltro.CamposSinConsultaAparte")));
            this.pnlFiltro.ClaveFiltro = null;
            this.pnlFiltro.ClaveRegistro = null;
            this.pnlFiltro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFiltro.EtiquetaFiltroConsultaAdicional = null;
            this.pnlFiltro.FechaDesde = new System.DateTime(((long)(0)));
            this.pnlFiltro.FechaHasta = new System.DateTime(((long)(0)));
            this.pnlFiltro.FiltroCuerpoDocumento = false;
            this.pnlFiltro.FiltroFechaCampoChequeadoSiNoHayClaveRegistro = null;
            this.pnlFiltro.FiltroFechasFuturas = false;
            this.pnlFiltro.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltro.Instancia = null;
            this.pnlFiltro.ListaFiltroConsultaAdicional = null;
            this.pnlFiltro.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltro.MostrarTodosFiltroFechas = true;
            this.pnlFiltro.Name = "pnlFiltro";
            this.pnlFiltro.NumEmpresa = 0;
            this.pnlFiltro.Operador = null;
            this.pnlFiltro.Size = new System.Drawing.Size(1007, 34);
            this.pnlFiltro.SubClaveFiltro = null;
            this.pnlFiltro.TabIndex = 0;
            this.pnlFiltro.TextoBusquedaDocumento = null;
            this.pnlFiltro.FiltroCambiado += new pnlFiltro.FiltroCambiadoHandler(this.pnlFiltro_FiltroCambiado);
            // 
            // pnlPrevias
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pnlCentral);
            this.Controls.Add(this.pnlIndicadoresPie);
            this.Controls.Add(this.pnlBotones);
            this.Controls.Add(this.panelFiltros);
            this.Name = "pnlPrevias";
            this.Size = new System.Drawing.Size(1075, 557);
            this.menuCorreo.ResumeLayout(false);
            this.menuActuacion.ResumeLayout(false);
            this.menuImprimirPlant.ResumeLayout(false);
            this.pnlBotones.ResumeLayout(false);
            this.menuContextual.ResumeLayout(false);
            this.panelFiltros.ResumeLayout(false);
            this.pnlBotonConfig.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnActualizar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfig)).EndInit();
            this.pnlCentral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.pnlBotonesLateral.ResumeLayout(false);
            this.pnlBotonesLateral.PerformLayout();
            this.pnlBotonesGridImagen.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private Controles.IxraLix.GarraNix grid;
        private Comun.Clientes.Paneles.pnlIndicadoresPie pnlIndicadoresPie;
        private System.Windows.Forms.ContextMenuStrip menuCorreo;
        private System.Windows.Forms.ToolStripMenuItem menuCorreoNuevo;
        private System.Windows.Forms.ToolStripMenuItem menuCorreoPlantilla;
        private System.Windows.Forms.ToolStripSeparator menuCorreoSep;
        private System.Windows.Forms.ToolStripMenuItem menuCorreoValoracion;
        private System.Windows.Forms.ToolStripSeparator menuCorreoSep3;
        private System.Windows.Forms.ToolStripMenuItem menuCorreoInterno;
        private System.Windows.Forms.ContextMenuStrip menuActuacion;
        private System.Windows.Forms.ToolStripMenuItem menuActuacionRapida;
        private System.Windows.Forms.ToolStripMenuItem menuActuacionCompleta;
        private System.Windows.Forms.ContextMenuStrip menuImprimirPlant;
        private System.Windows.Forms.ToolStripMenuItem menuImprimirPlantWord;
        private System.Windows.Forms.ToolStripMenuItem menuImprimirPlantPDF;
        private System.Windows.Forms.ToolStripMenuItem menuImprimirWacom;
        private System.Windows.Forms.FlowLayoutPanel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnAltas;
        private Controles.IxraLix.DaltaVia_WinForms btnBajas;
        private Controles.IxraLix.DaltaVia_WinForms btnModificar;
        private Controles.IxraLix.MNSplitButton btnCorreo;
        private Controles.IxraLix.MNSplitButton btnActuacion;
        private Controles.IxraLix.DaltaVia_WinForms btnAdjuntos;
        private Controles.IxraLix.MNSplitButton btnImprimirPlantilla;
        private Controles.IxraLix.DaltaVia_WinForms btnExcel;
        private System.Windows.Forms.ContextMenuStrip menuContextual;
        private System.Windows.Forms.ToolStripMenuItem irAToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fichaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem historialToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem docManagerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copiarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem traspasarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previas1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previas2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previas3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previasToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem previas1ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem previas2ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem previas3ToolStripMenuItem1;
        private Controles.IxraLix.MNSplitButton btnOpciones;
        private System.Windows.Forms.Panel panelFiltros;
        private pnlFiltro pnlFiltro;
        private Controles.IxraLix.MNPanel pnlBotonConfig;
        private System.Windows.Forms.PictureBox btnConfig;
        private System.Windows.Forms.PictureBox btnActualizar;
        private Controles.IxraLix.DaltaVia_WinForms btnWhatsapp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuVideollamada;
        private System.Windows.Forms.ToolStripMenuItem menuVideoZoom;
        private System.Windows.Forms.ToolStripMenuItem TraspasarACuentasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CopiarACuentasToolStripMenuItem;
        private System.Windows.Forms.Panel pnlCentral;
        private System.Windows.Forms.Panel pnlBotonesLateral;
        private System.Windows.Forms.FlowLayoutPanel pnlBotonesGridImagen;
        private Controles.IxraLix.DaltaVia_WinForms btnAltas2;
        private Controles.IxraLix.DaltaVia_WinForms btnBajas2;
        private Controles.IxraLix.DaltaVia_WinForms btnModificar2;
        private Controles.IxraLix.DaltaVia_WinForms btnEnviarCorreo2;
        private Controles.IxraLix.DaltaVia_WinForms btnAdjuntos2;
    }
}
