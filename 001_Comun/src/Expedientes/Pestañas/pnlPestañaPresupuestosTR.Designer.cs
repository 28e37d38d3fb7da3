namespace Comun.Expedientes.Pestañas
{
    partial class pnlPestañaPresupuestosTR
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pnlPestañaPresupuestosTR));
            this.pnlScrollTR = new System.Windows.Forms.Panel();
            this.pnlDatos = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanelGeneral = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanelReal = new System.Windows.Forms.FlowLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.imgUsuariosPrevisto = new System.Windows.Forms.PictureBox();
            this.imgUsuarios2 = new System.Windows.Forms.PictureBox();
            this.imgUsuariosReal = new System.Windows.Forms.PictureBox();
            this.btnSetupTR = new System.Windows.Forms.PictureBox();
            this.imgUsuarioCosteTiempoReal = new System.Windows.Forms.PictureBox();
            this.imgUsuarioCosteTiempoPrevisto = new System.Windows.Forms.PictureBox();
            this.imgUsuarioCosteTiempoDesviacion = new System.Windows.Forms.PictureBox();
            this.pnlTiempoReal = new System.Windows.Forms.Panel();
            this.pnlCosteHoraReal = new System.Windows.Forms.Panel();
            this.lblCosteHoraUsuario2 = new System.Windows.Forms.Label();
            this.pnlCosteTiempoReal = new System.Windows.Forms.Panel();
            this.pnlSeparadorReal = new System.Windows.Forms.Panel();
            this.flowLayoutPanelPrevisto = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlTiempoPrevisto = new System.Windows.Forms.Panel();
            this.pnlCosteHoraPrevisto = new System.Windows.Forms.Panel();
            this.lblCosteHoraUsuario = new System.Windows.Forms.Label();
            this.pnlCosteTiempoPrevisto = new System.Windows.Forms.Panel();
            this.pnlSeparadorPrev = new System.Windows.Forms.Panel();
            this.flowLayoutPanelDesviacion = new System.Windows.Forms.FlowLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlTiempoDesviacion = new System.Windows.Forms.Panel();
            this.pnlDesviacionCosteHora = new System.Windows.Forms.Panel();
            this.pnlCosteTiempoDesviacion = new System.Windows.Forms.Panel();
            this.pnlSeparadorDesv = new System.Windows.Forms.Panel();
            this.flowLayoutPanelConfiguracion = new System.Windows.Forms.FlowLayoutPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.pnlCosteHoraDefecto = new System.Windows.Forms.Panel();
            this.pnlConfig1 = new System.Windows.Forms.Panel();
            this.imgColapsar = new System.Windows.Forms.PictureBox();
            this.pnlConfig2 = new System.Windows.Forms.Panel();
            this.pnlConfig3 = new System.Windows.Forms.Panel();
            this.flowLayoutPanelEncoger = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlbtn = new System.Windows.Forms.Panel();
            this.imgEncogerDer = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.imgEncogerIzq = new System.Windows.Forms.PictureBox();
            this.pnlBotones = new System.Windows.Forms.FlowLayoutPanel();
            this.menuSetup = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuTiempoPrevisto = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIngresosReales = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIngresosRealesCobros = new System.Windows.Forms.ToolStripMenuItem();
            this.mnCampoIngresosReales = new Controles.MNCampo();
            this.mnCampoCosteReal = new Controles.MNCampo();
            this.mnCampoTiempoReal = new Controles.MNCampo();
            this.mnCampoCosteHoraReal = new Controles.MNCampo();
            this.mnCampoCosteTiempoReal = new Controles.MNCampo();
            this.mnCampoOtrosGastosReal = new Controles.MNCampo();
            this.mnCampoMargenReal = new Controles.MNCampo();
            this.mnCampoMargenXCientoReal = new Controles.MNCampo();
            this.mnCampoPrecioActuaciones = new Controles.MNCampo();
            this.mnCampoIngresosPrevistos = new Controles.MNCampo();
            this.mnCampoCostePrevisto = new Controles.MNCampo();
            this.mnCampoTiempoPrevisto = new Controles.MNCampo();
            this.mnCampoCosteHoraPrevisto = new Controles.MNCampo();
            this.mnCampoCosteTiempoPrevisto = new Controles.MNCampo();
            this.mnCampoOtrosGastosPrevistos = new Controles.MNCampo();
            this.mnCampoMargenPrevisto = new Controles.MNCampo();
            this.mnCampoMargenXCientoPrevisto = new Controles.MNCampo();
            this.mnCampoIngresosPrevistos2 = new Controles.MNCampo();
            this.mnCampoDesviacionIngresos = new Controles.MNCampo();
            this.mnCampoDesviacionCoste = new Controles.MNCampo();
            this.mnCampoDesviacionTiempo = new Controles.MNCampo();
            this.mnCampoDesviacionCosteTiempo = new Controles.MNCampo();
            this.mnCampoDesviacionOtrosGastos = new Controles.MNCampo();
            this.mnCampoDesviacionMargen = new Controles.MNCampo();
            this.mnCampoDesviacionXCientoMargen = new Controles.MNCampo();
            this.mnCampoDesviacionPresup = new Controles.MNCampo();
            this.pnlPeriodoFiltrado = new Controles.IxraLix.MNPanel();
            this.dtPeriodoHasta = new Controles.MNCampo();
            this.dtPeriodoDesde = new Controles.MNCampo();
            this.cbPeriodo = new Controles.MNCampo();
            this.mnCampoCosteHoraDefecto = new Controles.MNCampo();
            this.mnCampoPrecioHoraDefecto = new Controles.MNCampo();
            this.btnConfigurar = new Controles.IxraLix.DaltaVia();
            this.pnlScrollTR.SuspendLayout();
            this.pnlDatos.SuspendLayout();
            this.flowLayoutPanelGeneral.SuspendLayout();
            this.flowLayoutPanelReal.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgUsuariosPrevisto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgUsuarios2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgUsuariosReal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSetupTR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgUsuarioCosteTiempoReal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgUsuarioCosteTiempoPrevisto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgUsuarioCosteTiempoDesviacion)).BeginInit();
            this.pnlTiempoReal.SuspendLayout();
            this.pnlCosteHoraReal.SuspendLayout();
            this.pnlCosteTiempoReal.SuspendLayout();
            this.flowLayoutPanelPrevisto.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlTiempoPrevisto.SuspendLayout();
            this.pnlCosteHoraPrevisto.SuspendLayout();
            this.pnlCosteTiempoPrevisto.SuspendLayout();
            this.flowLayoutPanelDesviacion.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pnlTiempoDesviacion.SuspendLayout();
            this.pnlCosteTiempoDesviacion.SuspendLayout();
            this.flowLayoutPanelConfiguracion.SuspendLayout();
            this.panel4.SuspendLayout();
            this.pnlCosteHoraDefecto.SuspendLayout();
            this.pnlConfig1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgColapsar)).BeginInit();
            this.flowLayoutPanelEncoger.SuspendLayout();
            this.pnlbtn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgEncogerDer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgEncogerIzq)).BeginInit();
            this.pnlBotones.SuspendLayout();
            this.menuSetup.SuspendLayout();
            this.pnlPeriodoFiltrado.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlScrollTR
            // 
            this.pnlScrollTR.AutoScroll = true;
            this.pnlScrollTR.Controls.Add(this.pnlDatos);
            this.pnlScrollTR.Controls.Add(this.pnlBotones);
            this.pnlScrollTR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlScrollTR.Location = new System.Drawing.Point(0, 0);
            this.pnlScrollTR.Name = "pnlScrollTR";
            this.pnlScrollTR.Size = new System.Drawing.Size(1074, 800);
            this.pnlScrollTR.TabIndex = 0;
            // 
            // pnlDatos
            // 
            this.pnlDatos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlDatos.Controls.Add(this.flowLayoutPanelGeneral);
            this.pnlDatos.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlDatos.Location = new System.Drawing.Point(0, 0);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Size = new System.Drawing.Size(1500, 545);
            this.pnlDatos.TabIndex = 5;
            // 
            // flowLayoutPanelGeneral
            // 
            this.flowLayoutPanelGeneral.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelGeneral.Controls.Add(this.flowLayoutPanelReal);
            this.flowLayoutPanelGeneral.Controls.Add(this.flowLayoutPanelPrevisto);
            this.flowLayoutPanelGeneral.Controls.Add(this.flowLayoutPanelDesviacion);
            this.flowLayoutPanelGeneral.Controls.Add(this.flowLayoutPanelConfiguracion);
            this.flowLayoutPanelGeneral.Controls.Add(this.flowLayoutPanelEncoger);
            this.flowLayoutPanelGeneral.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanelGeneral.Name = "flowLayoutPanelGeneral";
            this.flowLayoutPanelGeneral.Size = new System.Drawing.Size(1500, 539);
            this.flowLayoutPanelGeneral.TabIndex = 0;
            // 
            // flowLayoutPanelReal
            // 
            this.flowLayoutPanelReal.AutoSize = true;
            this.flowLayoutPanelReal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelReal.Controls.Add(this.panel2);
            this.flowLayoutPanelReal.Controls.Add(this.mnCampoIngresosReales);
            this.flowLayoutPanelReal.Controls.Add(this.mnCampoCosteReal);
            this.flowLayoutPanelReal.Controls.Add(this.pnlTiempoReal);
            this.flowLayoutPanelReal.Controls.Add(this.pnlCosteHoraReal);
            this.flowLayoutPanelReal.Controls.Add(this.pnlCosteTiempoReal);
            this.flowLayoutPanelReal.Controls.Add(this.mnCampoOtrosGastosReal);
            this.flowLayoutPanelReal.Controls.Add(this.mnCampoMargenReal);
            this.flowLayoutPanelReal.Controls.Add(this.mnCampoMargenXCientoReal);
            this.flowLayoutPanelReal.Controls.Add(this.pnlSeparadorReal);
            this.flowLayoutPanelReal.Controls.Add(this.mnCampoPrecioActuaciones);
            this.flowLayoutPanelReal.Dock = System.Windows.Forms.DockStyle.Left;
            this.flowLayoutPanelReal.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelReal.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanelReal.Name = "flowLayoutPanelReal";
            this.flowLayoutPanelReal.Size = new System.Drawing.Size(256, 533);
            this.flowLayoutPanelReal.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.label2);
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(250, 32);
            this.panel2.TabIndex = 13;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(105, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "REAL";
            // 
            // imgUsuariosPrevisto
            // 
            this.imgUsuariosPrevisto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.imgUsuariosPrevisto.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgUsuariosPrevisto.Image = ((System.Drawing.Image)(resources.GetObject("imgUsuariosPrevisto.Image")));
            this.imgUsuariosPrevisto.Location = new System.Drawing.Point(224, 16);
            this.imgUsuariosPrevisto.Name = "imgUsuariosPrevisto";
            this.imgUsuariosPrevisto.Size = new System.Drawing.Size(24, 24);
            this.imgUsuariosPrevisto.TabIndex = 8;
            this.imgUsuariosPrevisto.TabStop = false;
            this.toolTip1.SetToolTip(this.imgUsuariosPrevisto, "Pulsa aquí para desglosar el tiempo previsto por usuario");
            this.imgUsuariosPrevisto.Click += new System.EventHandler(this.imgUsuarios_Click);
            // 
            // imgUsuarios2
            // 
            this.imgUsuarios2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.imgUsuarios2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgUsuarios2.Image = ((System.Drawing.Image)(resources.GetObject("imgUsuarios2.Image")));
            this.imgUsuarios2.Location = new System.Drawing.Point(224, 16);
            this.imgUsuarios2.Name = "imgUsuarios2";
            this.imgUsuarios2.Size = new System.Drawing.Size(24, 24);
            this.imgUsuarios2.TabIndex = 8;
            this.imgUsuarios2.TabStop = false;
            this.toolTip1.SetToolTip(this.imgUsuarios2, "Pulsa aquí para ver la desviación de tiempo por usuario");
            this.imgUsuarios2.Click += new System.EventHandler(this.imgUsuariosDesviacion_Click);
            // 
            // imgUsuariosReal
            // 
            this.imgUsuariosReal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.imgUsuariosReal.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgUsuariosReal.Image = ((System.Drawing.Image)(resources.GetObject("imgUsuariosReal.Image")));
            this.imgUsuariosReal.Location = new System.Drawing.Point(224, 16);
            this.imgUsuariosReal.Name = "imgUsuariosReal";
            this.imgUsuariosReal.Size = new System.Drawing.Size(24, 24);
            this.imgUsuariosReal.TabIndex = 8;
            this.imgUsuariosReal.TabStop = false;
            this.toolTip1.SetToolTip(this.imgUsuariosReal, "Pulsa aquí para consultar los tiempos reales de cada usuario");
            this.imgUsuariosReal.Click += new System.EventHandler(this.imgUsuariosDesviacion_Click);
            // 
            // btnSetupTR
            // 
            this.btnSetupTR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetupTR.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSetupTR.Image = ((System.Drawing.Image)(resources.GetObject("btnSetupTR.Image")));
            this.btnSetupTR.Location = new System.Drawing.Point(7, 55);
            this.btnSetupTR.Name = "btnSetupTR";
            this.btnSetupTR.Size = new System.Drawing.Size(24, 24);
            this.btnSetupTR.TabIndex = 9;
            this.btnSetupTR.TabStop = false;
            this.toolTip1.SetToolTip(this.btnSetupTR, "Pulsa aquí para ver la desviación de tiempo por usuario");
            this.btnSetupTR.Click += new System.EventHandler(this.btnSetupTR_Click);
            // 
            // imgUsuarioCosteTiempoReal
            // 
            this.imgUsuarioCosteTiempoReal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.imgUsuarioCosteTiempoReal.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgUsuarioCosteTiempoReal.Image = ((System.Drawing.Image)(resources.GetObject("imgUsuarioCosteTiempoReal.Image")));
            this.imgUsuarioCosteTiempoReal.Location = new System.Drawing.Point(224, 16);
            this.imgUsuarioCosteTiempoReal.Name = "imgUsuarioCosteTiempoReal";
            this.imgUsuarioCosteTiempoReal.Size = new System.Drawing.Size(24, 24);
            this.imgUsuarioCosteTiempoReal.TabIndex = 9;
            this.imgUsuarioCosteTiempoReal.TabStop = false;
            this.toolTip1.SetToolTip(this.imgUsuarioCosteTiempoReal, "Pulsa aquí para consultar los tiempos reales de cada usuario");
            this.imgUsuarioCosteTiempoReal.Click += new System.EventHandler(this.imgUsuarioCosteTiempoReal_Click);
            // 
            // imgUsuarioCosteTiempoPrevisto
            // 
            this.imgUsuarioCosteTiempoPrevisto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.imgUsuarioCosteTiempoPrevisto.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgUsuarioCosteTiempoPrevisto.Image = ((System.Drawing.Image)(resources.GetObject("imgUsuarioCosteTiempoPrevisto.Image")));
            this.imgUsuarioCosteTiempoPrevisto.Location = new System.Drawing.Point(224, 16);
            this.imgUsuarioCosteTiempoPrevisto.Name = "imgUsuarioCosteTiempoPrevisto";
            this.imgUsuarioCosteTiempoPrevisto.Size = new System.Drawing.Size(24, 24);
            this.imgUsuarioCosteTiempoPrevisto.TabIndex = 9;
            this.imgUsuarioCosteTiempoPrevisto.TabStop = false;
            this.toolTip1.SetToolTip(this.imgUsuarioCosteTiempoPrevisto, "Pulsa aquí para desglosar el tiempo previsto por usuario");
            this.imgUsuarioCosteTiempoPrevisto.Click += new System.EventHandler(this.imgUsuarioCosteTiempoPrevisto_Click);
            // 
            // imgUsuarioCosteTiempoDesviacion
            // 
            this.imgUsuarioCosteTiempoDesviacion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.imgUsuarioCosteTiempoDesviacion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgUsuarioCosteTiempoDesviacion.Image = ((System.Drawing.Image)(resources.GetObject("imgUsuarioCosteTiempoDesviacion.Image")));
            this.imgUsuarioCosteTiempoDesviacion.Location = new System.Drawing.Point(224, 16);
            this.imgUsuarioCosteTiempoDesviacion.Name = "imgUsuarioCosteTiempoDesviacion";
            this.imgUsuarioCosteTiempoDesviacion.Size = new System.Drawing.Size(24, 24);
            this.imgUsuarioCosteTiempoDesviacion.TabIndex = 10;
            this.imgUsuarioCosteTiempoDesviacion.TabStop = false;
            this.toolTip1.SetToolTip(this.imgUsuarioCosteTiempoDesviacion, "Pulsa aquí para desglosar el tiempo previsto por usuario");
            this.imgUsuarioCosteTiempoDesviacion.Click += new System.EventHandler(this.imgUsuarioCosteTiempoDesviacion_Click);
            // 
            // pnlTiempoReal
            // 
            this.pnlTiempoReal.Controls.Add(this.imgUsuariosReal);
            this.pnlTiempoReal.Controls.Add(this.mnCampoTiempoReal);
            this.pnlTiempoReal.Location = new System.Drawing.Point(3, 143);
            this.pnlTiempoReal.Name = "pnlTiempoReal";
            this.pnlTiempoReal.Size = new System.Drawing.Size(250, 45);
            this.pnlTiempoReal.TabIndex = 14;
            // 
            // pnlCosteHoraReal
            // 
            this.pnlCosteHoraReal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCosteHoraReal.Controls.Add(this.lblCosteHoraUsuario2);
            this.pnlCosteHoraReal.Controls.Add(this.mnCampoCosteHoraReal);
            this.pnlCosteHoraReal.Location = new System.Drawing.Point(35, 194);
            this.pnlCosteHoraReal.Name = "pnlCosteHoraReal";
            this.pnlCosteHoraReal.Size = new System.Drawing.Size(218, 45);
            this.pnlCosteHoraReal.TabIndex = 9;
            // 
            // lblCosteHoraUsuario2
            // 
            this.lblCosteHoraUsuario2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblCosteHoraUsuario2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCosteHoraUsuario2.Location = new System.Drawing.Point(8, 22);
            this.lblCosteHoraUsuario2.Name = "lblCosteHoraUsuario2";
            this.lblCosteHoraUsuario2.Size = new System.Drawing.Size(207, 16);
            this.lblCosteHoraUsuario2.TabIndex = 6;
            this.lblCosteHoraUsuario2.Text = "Calculado por usuario";
            this.lblCosteHoraUsuario2.Visible = false;
            // 
            // pnlCosteTiempoReal
            // 
            this.pnlCosteTiempoReal.Controls.Add(this.imgUsuarioCosteTiempoReal);
            this.pnlCosteTiempoReal.Controls.Add(this.mnCampoCosteTiempoReal);
            this.pnlCosteTiempoReal.Location = new System.Drawing.Point(3, 245);
            this.pnlCosteTiempoReal.Name = "pnlCosteTiempoReal";
            this.pnlCosteTiempoReal.Size = new System.Drawing.Size(250, 45);
            this.pnlCosteTiempoReal.TabIndex = 17;
            // 
            // pnlSeparadorReal
            // 
            this.pnlSeparadorReal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSeparadorReal.Location = new System.Drawing.Point(3, 449);
            this.pnlSeparadorReal.Name = "pnlSeparadorReal";
            this.pnlSeparadorReal.Size = new System.Drawing.Size(250, 30);
            this.pnlSeparadorReal.TabIndex = 16;
            // 
            // flowLayoutPanelPrevisto
            // 
            this.flowLayoutPanelPrevisto.AutoSize = true;
            this.flowLayoutPanelPrevisto.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelPrevisto.Controls.Add(this.panel1);
            this.flowLayoutPanelPrevisto.Controls.Add(this.mnCampoIngresosPrevistos);
            this.flowLayoutPanelPrevisto.Controls.Add(this.mnCampoCostePrevisto);
            this.flowLayoutPanelPrevisto.Controls.Add(this.pnlTiempoPrevisto);
            this.flowLayoutPanelPrevisto.Controls.Add(this.pnlCosteHoraPrevisto);
            this.flowLayoutPanelPrevisto.Controls.Add(this.pnlCosteTiempoPrevisto);
            this.flowLayoutPanelPrevisto.Controls.Add(this.mnCampoOtrosGastosPrevistos);
            this.flowLayoutPanelPrevisto.Controls.Add(this.mnCampoMargenPrevisto);
            this.flowLayoutPanelPrevisto.Controls.Add(this.mnCampoMargenXCientoPrevisto);
            this.flowLayoutPanelPrevisto.Controls.Add(this.pnlSeparadorPrev);
            this.flowLayoutPanelPrevisto.Controls.Add(this.mnCampoIngresosPrevistos2);
            this.flowLayoutPanelPrevisto.Dock = System.Windows.Forms.DockStyle.Left;
            this.flowLayoutPanelPrevisto.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelPrevisto.Location = new System.Drawing.Point(265, 3);
            this.flowLayoutPanelPrevisto.Name = "flowLayoutPanelPrevisto";
            this.flowLayoutPanelPrevisto.Size = new System.Drawing.Size(256, 533);
            this.flowLayoutPanelPrevisto.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(250, 32);
            this.panel1.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(81, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "PREVISTO";
            // 
            // pnlTiempoPrevisto
            // 
            this.pnlTiempoPrevisto.Controls.Add(this.imgUsuariosPrevisto);
            this.pnlTiempoPrevisto.Controls.Add(this.mnCampoTiempoPrevisto);
            this.pnlTiempoPrevisto.Location = new System.Drawing.Point(3, 143);
            this.pnlTiempoPrevisto.Name = "pnlTiempoPrevisto";
            this.pnlTiempoPrevisto.Size = new System.Drawing.Size(250, 45);
            this.pnlTiempoPrevisto.TabIndex = 2;
            // 
            // pnlCosteHoraPrevisto
            // 
            this.pnlCosteHoraPrevisto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCosteHoraPrevisto.Controls.Add(this.lblCosteHoraUsuario);
            this.pnlCosteHoraPrevisto.Controls.Add(this.mnCampoCosteHoraPrevisto);
            this.pnlCosteHoraPrevisto.Location = new System.Drawing.Point(35, 194);
            this.pnlCosteHoraPrevisto.Name = "pnlCosteHoraPrevisto";
            this.pnlCosteHoraPrevisto.Size = new System.Drawing.Size(218, 45);
            this.pnlCosteHoraPrevisto.TabIndex = 8;
            // 
            // lblCosteHoraUsuario
            // 
            this.lblCosteHoraUsuario.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblCosteHoraUsuario.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCosteHoraUsuario.Location = new System.Drawing.Point(8, 22);
            this.lblCosteHoraUsuario.Name = "lblCosteHoraUsuario";
            this.lblCosteHoraUsuario.Size = new System.Drawing.Size(207, 16);
            this.lblCosteHoraUsuario.TabIndex = 6;
            this.lblCosteHoraUsuario.Text = "Calculado por usuario";
            this.lblCosteHoraUsuario.Visible = false;
            // 
            // pnlCosteTiempoPrevisto
            // 
            this.pnlCosteTiempoPrevisto.Controls.Add(this.imgUsuarioCosteTiempoPrevisto);
            this.pnlCosteTiempoPrevisto.Controls.Add(this.mnCampoCosteTiempoPrevisto);
            this.pnlCosteTiempoPrevisto.Location = new System.Drawing.Point(3, 245);
            this.pnlCosteTiempoPrevisto.Name = "pnlCosteTiempoPrevisto";
            this.pnlCosteTiempoPrevisto.Size = new System.Drawing.Size(250, 45);
            this.pnlCosteTiempoPrevisto.TabIndex = 18;
            // 
            // pnlSeparadorPrev
            // 
            this.pnlSeparadorPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSeparadorPrev.Location = new System.Drawing.Point(3, 449);
            this.pnlSeparadorPrev.Name = "pnlSeparadorPrev";
            this.pnlSeparadorPrev.Size = new System.Drawing.Size(250, 30);
            this.pnlSeparadorPrev.TabIndex = 17;
            // 
            // flowLayoutPanelDesviacion
            // 
            this.flowLayoutPanelDesviacion.AutoSize = true;
            this.flowLayoutPanelDesviacion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelDesviacion.Controls.Add(this.panel3);
            this.flowLayoutPanelDesviacion.Controls.Add(this.mnCampoDesviacionIngresos);
            this.flowLayoutPanelDesviacion.Controls.Add(this.mnCampoDesviacionCoste);
            this.flowLayoutPanelDesviacion.Controls.Add(this.pnlTiempoDesviacion);
            this.flowLayoutPanelDesviacion.Controls.Add(this.pnlDesviacionCosteHora);
            this.flowLayoutPanelDesviacion.Controls.Add(this.pnlCosteTiempoDesviacion);
            this.flowLayoutPanelDesviacion.Controls.Add(this.mnCampoDesviacionOtrosGastos);
            this.flowLayoutPanelDesviacion.Controls.Add(this.mnCampoDesviacionMargen);
            this.flowLayoutPanelDesviacion.Controls.Add(this.mnCampoDesviacionXCientoMargen);
            this.flowLayoutPanelDesviacion.Controls.Add(this.pnlSeparadorDesv);
            this.flowLayoutPanelDesviacion.Controls.Add(this.mnCampoDesviacionPresup);
            this.flowLayoutPanelDesviacion.Dock = System.Windows.Forms.DockStyle.Left;
            this.flowLayoutPanelDesviacion.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelDesviacion.Location = new System.Drawing.Point(527, 3);
            this.flowLayoutPanelDesviacion.Name = "flowLayoutPanelDesviacion";
            this.flowLayoutPanelDesviacion.Size = new System.Drawing.Size(256, 533);
            this.flowLayoutPanelDesviacion.TabIndex = 3;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.label3);
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(250, 32);
            this.panel3.TabIndex = 13;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(91, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "DESVIACIÓN";
            // 
            // pnlTiempoDesviacion
            // 
            this.pnlTiempoDesviacion.Controls.Add(this.imgUsuarios2);
            this.pnlTiempoDesviacion.Controls.Add(this.mnCampoDesviacionTiempo);
            this.pnlTiempoDesviacion.Location = new System.Drawing.Point(3, 143);
            this.pnlTiempoDesviacion.Name = "pnlTiempoDesviacion";
            this.pnlTiempoDesviacion.Size = new System.Drawing.Size(250, 45);
            this.pnlTiempoDesviacion.TabIndex = 7;
            // 
            // pnlDesviacionCosteHora
            // 
            this.pnlDesviacionCosteHora.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDesviacionCosteHora.Location = new System.Drawing.Point(35, 194);
            this.pnlDesviacionCosteHora.Name = "pnlDesviacionCosteHora";
            this.pnlDesviacionCosteHora.Size = new System.Drawing.Size(218, 45);
            this.pnlDesviacionCosteHora.TabIndex = 9;
            // 
            // pnlCosteTiempoDesviacion
            // 
            this.pnlCosteTiempoDesviacion.Controls.Add(this.imgUsuarioCosteTiempoDesviacion);
            this.pnlCosteTiempoDesviacion.Controls.Add(this.mnCampoDesviacionCosteTiempo);
            this.pnlCosteTiempoDesviacion.Location = new System.Drawing.Point(3, 245);
            this.pnlCosteTiempoDesviacion.Name = "pnlCosteTiempoDesviacion";
            this.pnlCosteTiempoDesviacion.Size = new System.Drawing.Size(250, 45);
            this.pnlCosteTiempoDesviacion.TabIndex = 20;
            // 
            // pnlSeparadorDesv
            // 
            this.pnlSeparadorDesv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSeparadorDesv.Location = new System.Drawing.Point(3, 449);
            this.pnlSeparadorDesv.Name = "pnlSeparadorDesv";
            this.pnlSeparadorDesv.Size = new System.Drawing.Size(250, 30);
            this.pnlSeparadorDesv.TabIndex = 18;
            // 
            // flowLayoutPanelConfiguracion
            // 
            this.flowLayoutPanelConfiguracion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelConfiguracion.Controls.Add(this.panel4);
            this.flowLayoutPanelConfiguracion.Controls.Add(this.pnlPeriodoFiltrado);
            this.flowLayoutPanelConfiguracion.Controls.Add(this.pnlCosteHoraDefecto);
            this.flowLayoutPanelConfiguracion.Controls.Add(this.pnlConfig1);
            this.flowLayoutPanelConfiguracion.Controls.Add(this.pnlConfig2);
            this.flowLayoutPanelConfiguracion.Controls.Add(this.pnlConfig3);
            this.flowLayoutPanelConfiguracion.Controls.Add(this.mnCampoPrecioHoraDefecto);
            this.flowLayoutPanelConfiguracion.Dock = System.Windows.Forms.DockStyle.Left;
            this.flowLayoutPanelConfiguracion.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelConfiguracion.Location = new System.Drawing.Point(789, 3);
            this.flowLayoutPanelConfiguracion.Name = "flowLayoutPanelConfiguracion";
            this.flowLayoutPanelConfiguracion.Size = new System.Drawing.Size(268, 533);
            this.flowLayoutPanelConfiguracion.TabIndex = 4;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.label4);
            this.panel4.Location = new System.Drawing.Point(15, 3);
            this.panel4.Margin = new System.Windows.Forms.Padding(15, 3, 3, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(250, 32);
            this.panel4.TabIndex = 13;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(91, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(109, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "CONFIGURACIÓN";
            // 
            // pnlCosteHoraDefecto
            // 
            this.pnlCosteHoraDefecto.Controls.Add(this.mnCampoCosteHoraDefecto);
            this.pnlCosteHoraDefecto.Location = new System.Drawing.Point(3, 147);
            this.pnlCosteHoraDefecto.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.pnlCosteHoraDefecto.Name = "pnlCosteHoraDefecto";
            this.pnlCosteHoraDefecto.Size = new System.Drawing.Size(265, 46);
            this.pnlCosteHoraDefecto.TabIndex = 15;
            // 
            // pnlConfig1
            // 
            this.pnlConfig1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlConfig1.Controls.Add(this.imgColapsar);
            this.pnlConfig1.Location = new System.Drawing.Point(3, 197);
            this.pnlConfig1.Name = "pnlConfig1";
            this.pnlConfig1.Size = new System.Drawing.Size(265, 45);
            this.pnlConfig1.TabIndex = 5;
            // 
            // imgColapsar
            // 
            this.imgColapsar.Image = ((System.Drawing.Image)(resources.GetObject("imgColapsar.Image")));
            this.imgColapsar.Location = new System.Drawing.Point(3, 18);
            this.imgColapsar.Name = "imgColapsar";
            this.imgColapsar.Size = new System.Drawing.Size(22, 24);
            this.imgColapsar.TabIndex = 0;
            this.imgColapsar.TabStop = false;
            this.imgColapsar.Click += new System.EventHandler(this.imgColapsar_Click);
            // 
            // pnlConfig2
            // 
            this.pnlConfig2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlConfig2.Location = new System.Drawing.Point(18, 248);
            this.pnlConfig2.Name = "pnlConfig2";
            this.pnlConfig2.Size = new System.Drawing.Size(250, 198);
            this.pnlConfig2.TabIndex = 5;
            // 
            // pnlConfig3
            // 
            this.pnlConfig3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlConfig3.Location = new System.Drawing.Point(274, 3);
            this.pnlConfig3.Name = "pnlConfig3";
            this.pnlConfig3.Size = new System.Drawing.Size(250, 132);
            this.pnlConfig3.TabIndex = 5;
            // 
            // flowLayoutPanelEncoger
            // 
            this.flowLayoutPanelEncoger.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelEncoger.Controls.Add(this.pnlbtn);
            this.flowLayoutPanelEncoger.Dock = System.Windows.Forms.DockStyle.Left;
            this.flowLayoutPanelEncoger.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelEncoger.Location = new System.Drawing.Point(1063, 3);
            this.flowLayoutPanelEncoger.Name = "flowLayoutPanelEncoger";
            this.flowLayoutPanelEncoger.Size = new System.Drawing.Size(268, 533);
            this.flowLayoutPanelEncoger.TabIndex = 5;
            // 
            // pnlbtn
            // 
            this.pnlbtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlbtn.Controls.Add(this.imgEncogerDer);
            this.pnlbtn.Controls.Add(this.label5);
            this.pnlbtn.Controls.Add(this.imgEncogerIzq);
            this.pnlbtn.Location = new System.Drawing.Point(3, 3);
            this.pnlbtn.Name = "pnlbtn";
            this.pnlbtn.Size = new System.Drawing.Size(265, 45);
            this.pnlbtn.TabIndex = 5;
            // 
            // imgEncogerDer
            // 
            this.imgEncogerDer.Image = global::Comun.Properties.Resources.flecha_derecha_2;
            this.imgEncogerDer.Location = new System.Drawing.Point(163, 8);
            this.imgEncogerDer.Name = "imgEncogerDer";
            this.imgEncogerDer.Size = new System.Drawing.Size(22, 24);
            this.imgEncogerDer.TabIndex = 3;
            this.imgEncogerDer.TabStop = false;
            this.imgEncogerDer.Click += new System.EventHandler(this.imgEncoger_Click);
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(31, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(126, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Opciones Avanzadas";
            this.label5.Click += new System.EventHandler(this.imgEncoger_Click);
            // 
            // imgEncogerIzq
            // 
            this.imgEncogerIzq.Image = global::Comun.Properties.Resources.flecha_izquierda;
            this.imgEncogerIzq.Location = new System.Drawing.Point(3, 9);
            this.imgEncogerIzq.Name = "imgEncogerIzq";
            this.imgEncogerIzq.Size = new System.Drawing.Size(22, 24);
            this.imgEncogerIzq.TabIndex = 0;
            this.imgEncogerIzq.TabStop = false;
            this.imgEncogerIzq.Click += new System.EventHandler(this.imgEncoger_Click);
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnConfigurar);
            this.pnlBotones.Controls.Add(this.btnSetupTR);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotones.Location = new System.Drawing.Point(1500, 0);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Padding = new System.Windows.Forms.Padding(4);
            this.pnlBotones.Size = new System.Drawing.Size(121, 783);
            this.pnlBotones.TabIndex = 4;
            // 
            // menuSetup
            // 
            this.menuSetup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTiempoPrevisto,
            this.mnuIngresosReales,
            this.mnuIngresosRealesCobros});
            this.menuSetup.Name = "menuOpcionesImprimir";
            this.menuSetup.Size = new System.Drawing.Size(390, 70);
            // 
            // mnuTiempoPrevisto
            // 
            this.mnuTiempoPrevisto.CheckOnClick = true;
            this.mnuTiempoPrevisto.Name = "mnuTiempoPrevisto";
            this.mnuTiempoPrevisto.Size = new System.Drawing.Size(389, 22);
            this.mnuTiempoPrevisto.Text = "Cubrir Tiempo Previsto con el Tiempo Previsto de las Tareas ";
            this.mnuTiempoPrevisto.ToolTipText = "Cubrir Tiempo Previsto con el Tiempo Previsto de las Tareas ";
            this.mnuTiempoPrevisto.Click += new System.EventHandler(this.mnuTiempoPrevisto_Click);
            // 
            // mnuIngresosReales
            // 
            this.mnuIngresosReales.CheckOnClick = true;
            this.mnuIngresosReales.Name = "mnuIngresosReales";
            this.mnuIngresosReales.Size = new System.Drawing.Size(389, 22);
            this.mnuIngresosReales.Text = "Cubrir Ingresos Reales con Total Facturado BI";
            this.mnuIngresosReales.ToolTipText = "Cubrir Ingresos Reales con Total Facturado BI";
            this.mnuIngresosReales.Click += new System.EventHandler(this.mnuIngresosReales_Click);
            // 
            // mnuIngresosRealesCobros
            // 
            this.mnuIngresosRealesCobros.CheckOnClick = true;
            this.mnuIngresosRealesCobros.Name = "mnuIngresosRealesCobros";
            this.mnuIngresosRealesCobros.Size = new System.Drawing.Size(389, 22);
            this.mnuIngresosRealesCobros.Text = "Cubrir Ingresos Reales con Total Cobros";
            this.mnuIngresosRealesCobros.ToolTipText = "Cubrir Ingresos Reales con Total Cobros";
            this.mnuIngresosRealesCobros.Click += new System.EventHandler(this.mnuIngresosRealesCobros_Click);
            // 
            // mnCampoIngresosReales
            // 
            this.mnCampoIngresosReales.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampoIngresosReales.AutoHideBorder = false;
            this.mnCampoIngresosReales.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoIngresosReales.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoIngresosReales.ColumnasQueOcupa = 0;
            this.mnCampoIngresosReales.Etiqueta = "Ingresos reales (presupuesto)";
            this.mnCampoIngresosReales.FilasQueOcupa = 0;
            this.mnCampoIngresosReales.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoIngresosReales.Location = new System.Drawing.Point(3, 41);
            this.mnCampoIngresosReales.MaxLength = 0;
            this.mnCampoIngresosReales.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoIngresosReales.MNToolTip = this.toolTip1;
            this.mnCampoIngresosReales.MNToolTipText = "Base imponible de lo ingresado por el Expediente";
            this.mnCampoIngresosReales.Name = "mnCampoIngresosReales";
            this.mnCampoIngresosReales.Size = new System.Drawing.Size(250, 45);
            this.mnCampoIngresosReales.SoloLectura = false;
            this.mnCampoIngresosReales.TabIndex = 4;
            this.mnCampoIngresosReales.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.toolTip1.SetToolTip(this.mnCampoIngresosReales, "Base imponible de lo ingresado por el Expediente");
            this.mnCampoIngresosReales.Valor = null;
            this.mnCampoIngresosReales.Leave += new System.EventHandler(this.mnCampo_Leave);
            // 
            // mnCampoCosteReal
            // 
            this.mnCampoCosteReal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampoCosteReal.AutoHideBorder = false;
            this.mnCampoCosteReal.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoCosteReal.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoCosteReal.ColumnasQueOcupa = 0;
            this.mnCampoCosteReal.Etiqueta = "Coste real";
            this.mnCampoCosteReal.FilasQueOcupa = 0;
            this.mnCampoCosteReal.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoCosteReal.Location = new System.Drawing.Point(3, 92);
            this.mnCampoCosteReal.MaxLength = 0;
            this.mnCampoCosteReal.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoCosteReal.MNToolTip = this.toolTip1;
            this.mnCampoCosteReal.MNToolTipText = "Coste real = Coste tiempo real + Otros gastos reales";
            this.mnCampoCosteReal.Name = "mnCampoCosteReal";
            this.mnCampoCosteReal.Size = new System.Drawing.Size(250, 45);
            this.mnCampoCosteReal.SoloLectura = true;
            this.mnCampoCosteReal.TabIndex = 6;
            this.mnCampoCosteReal.TabStop = false;
            this.mnCampoCosteReal.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.toolTip1.SetToolTip(this.mnCampoCosteReal, "Coste real = Coste tiempo real + Otros gastos reales");
            this.mnCampoCosteReal.Valor = null;
            // 
            // mnCampoTiempoReal
            // 
            this.mnCampoTiempoReal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampoTiempoReal.AutoHideBorder = false;
            this.mnCampoTiempoReal.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoTiempoReal.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoTiempoReal.ColumnasQueOcupa = 0;
            this.mnCampoTiempoReal.Etiqueta = "Tiempo real";
            this.mnCampoTiempoReal.FilasQueOcupa = 0;
            this.mnCampoTiempoReal.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoTiempoReal.Location = new System.Drawing.Point(32, 0);
            this.mnCampoTiempoReal.MaxLength = 0;
            this.mnCampoTiempoReal.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoTiempoReal.MNToolTip = this.toolTip1;
            this.mnCampoTiempoReal.MNToolTipText = "Tiempo total de las actuaciones del Expediente realizadas y con marca de Time Report";
            this.mnCampoTiempoReal.Name = "mnCampoTiempoReal";
            this.mnCampoTiempoReal.Size = new System.Drawing.Size(187, 45);
            this.mnCampoTiempoReal.SoloLectura = true;
            this.mnCampoTiempoReal.TabIndex = 7;
            this.mnCampoTiempoReal.TabStop = false;
            this.mnCampoTiempoReal.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Tiempo;
            this.toolTip1.SetToolTip(this.mnCampoTiempoReal, "Tiempo total de las actuaciones del Expediente realizadas y con marca de Time Report");
            this.mnCampoTiempoReal.Valor = 0;
            // 
            // mnCampoCosteHoraReal
            // 
            this.mnCampoCosteHoraReal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampoCosteHoraReal.AutoHideBorder = false;
            this.mnCampoCosteHoraReal.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoCosteHoraReal.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoCosteHoraReal.ColumnasQueOcupa = 0;
            this.mnCampoCosteHoraReal.Etiqueta = "Coste/hora";
            this.mnCampoCosteHoraReal.FilasQueOcupa = 0;
            this.mnCampoCosteHoraReal.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoCosteHoraReal.Location = new System.Drawing.Point(0, 0);
            this.mnCampoCosteHoraReal.MaxLength = 0;
            this.mnCampoCosteHoraReal.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoCosteHoraReal.MNToolTip = this.toolTip1;
            this.mnCampoCosteHoraReal.MNToolTipText = "Coste de cada hora de trabajo";
            this.mnCampoCosteHoraReal.Name = "mnCampoCosteHoraReal";
            this.mnCampoCosteHoraReal.Size = new System.Drawing.Size(218, 45);
            this.mnCampoCosteHoraReal.SoloLectura = true;
            this.mnCampoCosteHoraReal.TabIndex = 7;
            this.mnCampoCosteHoraReal.TabStop = false;
            this.mnCampoCosteHoraReal.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.toolTip1.SetToolTip(this.mnCampoCosteHoraReal, "Coste de cada hora de trabajo");
            this.mnCampoCosteHoraReal.Valor = "";
            // 
            // mnCampoCosteTiempoReal
            // 
            this.mnCampoCosteTiempoReal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampoCosteTiempoReal.AutoHideBorder = false;
            this.mnCampoCosteTiempoReal.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoCosteTiempoReal.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoCosteTiempoReal.ColumnasQueOcupa = 0;
            this.mnCampoCosteTiempoReal.Etiqueta = "Coste tiempo real";
            this.mnCampoCosteTiempoReal.FilasQueOcupa = 0;
            this.mnCampoCosteTiempoReal.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoCosteTiempoReal.Location = new System.Drawing.Point(32, 0);
            this.mnCampoCosteTiempoReal.MaxLength = 0;
            this.mnCampoCosteTiempoReal.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoCosteTiempoReal.MNToolTip = this.toolTip1;
            this.mnCampoCosteTiempoReal.MNToolTipText = "Coste tiempo real = Tiempo real * Coste/hora";
            this.mnCampoCosteTiempoReal.Name = "mnCampoCosteTiempoReal";
            this.mnCampoCosteTiempoReal.Size = new System.Drawing.Size(187, 45);
            this.mnCampoCosteTiempoReal.SoloLectura = true;
            this.mnCampoCosteTiempoReal.TabIndex = 8;
            this.mnCampoCosteTiempoReal.TabStop = false;
            this.mnCampoCosteTiempoReal.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.toolTip1.SetToolTip(this.mnCampoCosteTiempoReal, "Coste tiempo real = Tiempo real * Coste/hora");
            this.mnCampoCosteTiempoReal.Valor = null;
            // 
            // mnCampoOtrosGastosReal
            // 
            this.mnCampoOtrosGastosReal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampoOtrosGastosReal.AutoHideBorder = false;
            this.mnCampoOtrosGastosReal.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoOtrosGastosReal.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoOtrosGastosReal.ColumnasQueOcupa = 0;
            this.mnCampoOtrosGastosReal.Etiqueta = "Otros gastos real";
            this.mnCampoOtrosGastosReal.FilasQueOcupa = 0;
            this.mnCampoOtrosGastosReal.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoOtrosGastosReal.Location = new System.Drawing.Point(35, 296);
            this.mnCampoOtrosGastosReal.MaxLength = 0;
            this.mnCampoOtrosGastosReal.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoOtrosGastosReal.MNToolTip = this.toolTip1;
            this.mnCampoOtrosGastosReal.MNToolTipText = "Suma del coste de las actuaciones con tipo de actuación Gasto, realizadas y con marca de Time Report";
            this.mnCampoOtrosGastosReal.Name = "mnCampoOtrosGastosReal";
            this.mnCampoOtrosGastosReal.Size = new System.Drawing.Size(218, 45);
            this.mnCampoOtrosGastosReal.SoloLectura = true;
            this.mnCampoOtrosGastosReal.TabIndex = 9;
            this.mnCampoOtrosGastosReal.TabStop = false;
            this.mnCampoOtrosGastosReal.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.toolTip1.SetToolTip(this.mnCampoOtrosGastosReal, "Suma del coste de las actuaciones con tipo de actuación Gasto, realizadas y con marca de Time Report");
            this.mnCampoOtrosGastosReal.Valor = null;
            // 
            // mnCampoMargenReal
            // 
            this.mnCampoMargenReal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampoMargenReal.AutoHideBorder = false;
            this.mnCampoMargenReal.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoMargenReal.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoMargenReal.ColumnasQueOcupa = 0;
            this.mnCampoMargenReal.Etiqueta = "Margen real";
            this.mnCampoMargenReal.EtiquetaNegrita = true;
            this.mnCampoMargenReal.FilasQueOcupa = 0;
            this.mnCampoMargenReal.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoMargenReal.Location = new System.Drawing.Point(3, 347);
            this.mnCampoMargenReal.MaxLength = 0;
            this.mnCampoMargenReal.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoMargenReal.MNToolTip = this.toolTip1;
            this.mnCampoMargenReal.MNToolTipText = "Beneficio obtenido con el Expediente";
            this.mnCampoMargenReal.Name = "mnCampoMargenReal";
            this.mnCampoMargenReal.Size = new System.Drawing.Size(250, 45);
            this.mnCampoMargenReal.SoloLectura = true;
            this.mnCampoMargenReal.TabIndex = 10;
            this.mnCampoMargenReal.TabStop = false;
            this.mnCampoMargenReal.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.toolTip1.SetToolTip(this.mnCampoMargenReal, "Beneficio obtenido con el Expediente");
            this.mnCampoMargenReal.Valor = null;
            // 
            // mnCampoMargenXCientoReal
            // 
            this.mnCampoMargenXCientoReal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampoMargenXCientoReal.AutoHideBorder = false;
            this.mnCampoMargenXCientoReal.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoMargenXCientoReal.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoMargenXCientoReal.ColumnasQueOcupa = 0;
            this.mnCampoMargenXCientoReal.Etiqueta = "Margen % real";
            this.mnCampoMargenXCientoReal.EtiquetaNegrita = true;
            this.mnCampoMargenXCientoReal.FilasQueOcupa = 0;
            this.mnCampoMargenXCientoReal.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoMargenXCientoReal.Location = new System.Drawing.Point(3, 398);
            this.mnCampoMargenXCientoReal.MaxLength = 0;
            this.mnCampoMargenXCientoReal.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoMargenXCientoReal.MNToolTip = this.toolTip1;
            this.mnCampoMargenXCientoReal.MNToolTipText = "% de beneficio obtenido con el Expediente";
            this.mnCampoMargenXCientoReal.Name = "mnCampoMargenXCientoReal";
            this.mnCampoMargenXCientoReal.Size = new System.Drawing.Size(250, 45);
            this.mnCampoMargenXCientoReal.SoloLectura = true;
            this.mnCampoMargenXCientoReal.TabIndex = 11;
            this.mnCampoMargenXCientoReal.TabStop = false;
            this.mnCampoMargenXCientoReal.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.toolTip1.SetToolTip(this.mnCampoMargenXCientoReal, "% de beneficio obtenido con el Expediente");
            this.mnCampoMargenXCientoReal.Valor = 0D;
            // 
            // mnCampoPrecioActuaciones
            // 
            this.mnCampoPrecioActuaciones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampoPrecioActuaciones.AutoHideBorder = false;
            this.mnCampoPrecioActuaciones.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoPrecioActuaciones.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoPrecioActuaciones.ColumnasQueOcupa = 0;
            this.mnCampoPrecioActuaciones.Etiqueta = "Precio actuaciones";
            this.mnCampoPrecioActuaciones.FilasQueOcupa = 0;
            this.mnCampoPrecioActuaciones.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoPrecioActuaciones.Location = new System.Drawing.Point(3, 485);
            this.mnCampoPrecioActuaciones.MaxLength = 0;
            this.mnCampoPrecioActuaciones.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoPrecioActuaciones.MNToolTip = this.toolTip1;
            this.mnCampoPrecioActuaciones.MNToolTipText = "Sumatorio del precio de las actuaciones realizadas en el historial con marca de Time Report";
            this.mnCampoPrecioActuaciones.Name = "mnCampoPrecioActuaciones";
            this.mnCampoPrecioActuaciones.Size = new System.Drawing.Size(250, 45);
            this.mnCampoPrecioActuaciones.SoloLectura = true;
            this.mnCampoPrecioActuaciones.TabIndex = 15;
            this.mnCampoPrecioActuaciones.TabStop = false;
            this.mnCampoPrecioActuaciones.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.toolTip1.SetToolTip(this.mnCampoPrecioActuaciones, "Sumatorio del precio de las actuaciones realizadas en el historial con marca de Time Report");
            this.mnCampoPrecioActuaciones.Valor = null;
            // 
            // mnCampoIngresosPrevistos
            // 
            this.mnCampoIngresosPrevistos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampoIngresosPrevistos.AutoHideBorder = false;
            this.mnCampoIngresosPrevistos.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoIngresosPrevistos.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoIngresosPrevistos.ColumnasQueOcupa = 0;
            this.mnCampoIngresosPrevistos.Etiqueta = "Ingresos previstos (presupuesto)";
            this.mnCampoIngresosPrevistos.FilasQueOcupa = 0;
            this.mnCampoIngresosPrevistos.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoIngresosPrevistos.Location = new System.Drawing.Point(3, 41);
            this.mnCampoIngresosPrevistos.MaxLength = 0;
            this.mnCampoIngresosPrevistos.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoIngresosPrevistos.MNToolTip = this.toolTip1;
            this.mnCampoIngresosPrevistos.MNToolTipText = "Base imponible del presupuesto";
            this.mnCampoIngresosPrevistos.Name = "mnCampoIngresosPrevistos";
            this.mnCampoIngresosPrevistos.Size = new System.Drawing.Size(250, 45);
            this.mnCampoIngresosPrevistos.SoloLectura = false;
            this.mnCampoIngresosPrevistos.TabIndex = 1;
            this.mnCampoIngresosPrevistos.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.toolTip1.SetToolTip(this.mnCampoIngresosPrevistos, "Base imponible del presupuesto");
            this.mnCampoIngresosPrevistos.Valor = null;
            this.mnCampoIngresosPrevistos.Leave += new System.EventHandler(this.mnCampo_Leave);
            // 
            // mnCampoCostePrevisto
            // 
            this.mnCampoCostePrevisto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampoCostePrevisto.AutoHideBorder = false;
            this.mnCampoCostePrevisto.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoCostePrevisto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoCostePrevisto.ColumnasQueOcupa = 0;
            this.mnCampoCostePrevisto.Etiqueta = "Coste previsto";
            this.mnCampoCostePrevisto.FilasQueOcupa = 0;
            this.mnCampoCostePrevisto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoCostePrevisto.Location = new System.Drawing.Point(3, 92);
            this.mnCampoCostePrevisto.MaxLength = 0;
            this.mnCampoCostePrevisto.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoCostePrevisto.MNToolTip = this.toolTip1;
            this.mnCampoCostePrevisto.MNToolTipText = "Coste previsto = Coste tiempo previsto + Otros gastos previstos";
            this.mnCampoCostePrevisto.Name = "mnCampoCostePrevisto";
            this.mnCampoCostePrevisto.Size = new System.Drawing.Size(250, 45);
            this.mnCampoCostePrevisto.SoloLectura = true;
            this.mnCampoCostePrevisto.TabIndex = 6;
            this.mnCampoCostePrevisto.TabStop = false;
            this.mnCampoCostePrevisto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.toolTip1.SetToolTip(this.mnCampoCostePrevisto, "Coste previsto = Coste tiempo previsto + Otros gastos previstos");
            this.mnCampoCostePrevisto.Valor = null;
            // 
            // mnCampoTiempoPrevisto
            // 
            this.mnCampoTiempoPrevisto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampoTiempoPrevisto.AutoHideBorder = false;
            this.mnCampoTiempoPrevisto.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoTiempoPrevisto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoTiempoPrevisto.ColumnasQueOcupa = 0;
            this.mnCampoTiempoPrevisto.Etiqueta = "Tiempo previsto";
            this.mnCampoTiempoPrevisto.FilasQueOcupa = 0;
            this.mnCampoTiempoPrevisto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoTiempoPrevisto.Location = new System.Drawing.Point(32, 0);
            this.mnCampoTiempoPrevisto.MaxLength = 0;
            this.mnCampoTiempoPrevisto.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoTiempoPrevisto.MNToolTip = this.toolTip1;
            this.mnCampoTiempoPrevisto.MNToolTipText = "Tiempo estimado para realizar el Expediente";
            this.mnCampoTiempoPrevisto.Name = "mnCampoTiempoPrevisto";
            this.mnCampoTiempoPrevisto.Size = new System.Drawing.Size(187, 45);
            this.mnCampoTiempoPrevisto.SoloLectura = false;
            this.mnCampoTiempoPrevisto.TabIndex = 8;
            this.mnCampoTiempoPrevisto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Tiempo;
            this.toolTip1.SetToolTip(this.mnCampoTiempoPrevisto, "Tiempo estimado para realizar el Expediente");
            this.mnCampoTiempoPrevisto.Valor = 0;
            this.mnCampoTiempoPrevisto.Leave += new System.EventHandler(this.mnCampo_Leave);
            // 
            // mnCampoCosteHoraPrevisto
            // 
            this.mnCampoCosteHoraPrevisto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampoCosteHoraPrevisto.AutoHideBorder = false;
            this.mnCampoCosteHoraPrevisto.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoCosteHoraPrevisto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoCosteHoraPrevisto.ColumnasQueOcupa = 0;
            this.mnCampoCosteHoraPrevisto.Etiqueta = "Coste/hora";
            this.mnCampoCosteHoraPrevisto.FilasQueOcupa = 0;
            this.mnCampoCosteHoraPrevisto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoCosteHoraPrevisto.Location = new System.Drawing.Point(0, 0);
            this.mnCampoCosteHoraPrevisto.MaxLength = 0;
            this.mnCampoCosteHoraPrevisto.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoCosteHoraPrevisto.MNToolTip = this.toolTip1;
            this.mnCampoCosteHoraPrevisto.MNToolTipText = "Coste de cada hora de trabajo";
            this.mnCampoCosteHoraPrevisto.Name = "mnCampoCosteHoraPrevisto";
            this.mnCampoCosteHoraPrevisto.Size = new System.Drawing.Size(218, 45);
            this.mnCampoCosteHoraPrevisto.SoloLectura = true;
            this.mnCampoCosteHoraPrevisto.TabIndex = 7;
            this.mnCampoCosteHoraPrevisto.TabStop = false;
            this.mnCampoCosteHoraPrevisto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.toolTip1.SetToolTip(this.mnCampoCosteHoraPrevisto, "Coste de cada hora de trabajo");
            this.mnCampoCosteHoraPrevisto.Valor = "";
            this.mnCampoCosteHoraPrevisto.Leave += new System.EventHandler(this.mnCampo_Leave);
            // 
            // mnCampoCosteTiempoPrevisto
            // 
            this.mnCampoCosteTiempoPrevisto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampoCosteTiempoPrevisto.AutoHideBorder = false;
            this.mnCampoCosteTiempoPrevisto.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoCosteTiempoPrevisto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoCosteTiempoPrevisto.ColumnasQueOcupa = 0;
            this.mnCampoCosteTiempoPrevisto.Etiqueta = "Coste tiempo previsto";
            this.mnCampoCosteTiempoPrevisto.FilasQueOcupa = 0;
            this.mnCampoCosteTiempoPrevisto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoCosteTiempoPrevisto.Location = new System.Drawing.Point(32, 0);
            this.mnCampoCosteTiempoPrevisto.MaxLength = 0;
            this.mnCampoCosteTiempoPrevisto.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoCosteTiempoPrevisto.MNToolTip = this.toolTip1;
            this.mnCampoCosteTiempoPrevisto.MNToolTipText = "Coste tiempo previsto = Tiempo previsto * Coste/hora";
            this.mnCampoCosteTiempoPrevisto.Name = "mnCampoCosteTiempoPrevisto";
            this.mnCampoCosteTiempoPrevisto.Size = new System.Drawing.Size(187, 45);
            this.mnCampoCosteTiempoPrevisto.SoloLectura = true;
            this.mnCampoCosteTiempoPrevisto.TabIndex = 8;
            this.mnCampoCosteTiempoPrevisto.TabStop = false;
            this.mnCampoCosteTiempoPrevisto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.toolTip1.SetToolTip(this.mnCampoCosteTiempoPrevisto, "Coste tiempo previsto = Tiempo previsto * Coste/hora");
            this.mnCampoCosteTiempoPrevisto.Valor = null;
            // 
            // mnCampoOtrosGastosPrevistos
            // 
            this.mnCampoOtrosGastosPrevistos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampoOtrosGastosPrevistos.AutoHideBorder = false;
            this.mnCampoOtrosGastosPrevistos.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoOtrosGastosPrevistos.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoOtrosGastosPrevistos.ColumnasQueOcupa = 0;
            this.mnCampoOtrosGastosPrevistos.Etiqueta = "Otros gastos previstos";
            this.mnCampoOtrosGastosPrevistos.FilasQueOcupa = 0;
            this.mnCampoOtrosGastosPrevistos.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoOtrosGastosPrevistos.Location = new System.Drawing.Point(35, 296);
            this.mnCampoOtrosGastosPrevistos.MaxLength = 0;
            this.mnCampoOtrosGastosPrevistos.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoOtrosGastosPrevistos.MNToolTip = this.toolTip1;
            this.mnCampoOtrosGastosPrevistos.MNToolTipText = "Otros costes directos imputables al Expediente (dietas, kilometraje, etc.)";
            this.mnCampoOtrosGastosPrevistos.Name = "mnCampoOtrosGastosPrevistos";
            this.mnCampoOtrosGastosPrevistos.Size = new System.Drawing.Size(218, 45);
            this.mnCampoOtrosGastosPrevistos.SoloLectura = false;
            this.mnCampoOtrosGastosPrevistos.TabIndex = 3;
            this.mnCampoOtrosGastosPrevistos.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.toolTip1.SetToolTip(this.mnCampoOtrosGastosPrevistos, "Otros costes directos imputables al Expediente (dietas, kilometraje, etc.)");
            this.mnCampoOtrosGastosPrevistos.Valor = null;
            this.mnCampoOtrosGastosPrevistos.Leave += new System.EventHandler(this.mnCampo_Leave);
            // 
            // mnCampoMargenPrevisto
            // 
            this.mnCampoMargenPrevisto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampoMargenPrevisto.AutoHideBorder = false;
            this.mnCampoMargenPrevisto.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoMargenPrevisto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoMargenPrevisto.ColumnasQueOcupa = 0;
            this.mnCampoMargenPrevisto.Etiqueta = "Margen previsto";
            this.mnCampoMargenPrevisto.EtiquetaNegrita = true;
            this.mnCampoMargenPrevisto.FilasQueOcupa = 0;
            this.mnCampoMargenPrevisto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoMargenPrevisto.Location = new System.Drawing.Point(3, 347);
            this.mnCampoMargenPrevisto.MaxLength = 0;
            this.mnCampoMargenPrevisto.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoMargenPrevisto.MNToolTip = this.toolTip1;
            this.mnCampoMargenPrevisto.MNToolTipText = "Beneficio previsto";
            this.mnCampoMargenPrevisto.Name = "mnCampoMargenPrevisto";
            this.mnCampoMargenPrevisto.Size = new System.Drawing.Size(250, 45);
            this.mnCampoMargenPrevisto.SoloLectura = true;
            this.mnCampoMargenPrevisto.TabIndex = 10;
            this.mnCampoMargenPrevisto.TabStop = false;
            this.mnCampoMargenPrevisto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.toolTip1.SetToolTip(this.mnCampoMargenPrevisto, "Beneficio previsto");
            this.mnCampoMargenPrevisto.Valor = null;
            // 
            // mnCampoMargenXCientoPrevisto
            // 
            this.mnCampoMargenXCientoPrevisto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampoMargenXCientoPrevisto.AutoHideBorder = false;
            this.mnCampoMargenXCientoPrevisto.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoMargenXCientoPrevisto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoMargenXCientoPrevisto.ColumnasQueOcupa = 0;
            this.mnCampoMargenXCientoPrevisto.Etiqueta = "Margen % previsto";
            this.mnCampoMargenXCientoPrevisto.EtiquetaNegrita = true;
            this.mnCampoMargenXCientoPrevisto.FilasQueOcupa = 0;
            this.mnCampoMargenXCientoPrevisto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoMargenXCientoPrevisto.Location = new System.Drawing.Point(3, 398);
            this.mnCampoMargenXCientoPrevisto.MaxLength = 0;
            this.mnCampoMargenXCientoPrevisto.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoMargenXCientoPrevisto.MNToolTip = this.toolTip1;
            this.mnCampoMargenXCientoPrevisto.MNToolTipText = "% de beneficio previsto";
            this.mnCampoMargenXCientoPrevisto.Name = "mnCampoMargenXCientoPrevisto";
            this.mnCampoMargenXCientoPrevisto.Size = new System.Drawing.Size(250, 45);
            this.mnCampoMargenXCientoPrevisto.SoloLectura = true;
            this.mnCampoMargenXCientoPrevisto.TabIndex = 11;
            this.mnCampoMargenXCientoPrevisto.TabStop = false;
            this.mnCampoMargenXCientoPrevisto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.toolTip1.SetToolTip(this.mnCampoMargenXCientoPrevisto, "% de beneficio previsto");
            this.mnCampoMargenXCientoPrevisto.Valor = 0D;
            // 
            // mnCampoIngresosPrevistos2
            // 
            this.mnCampoIngresosPrevistos2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampoIngresosPrevistos2.AutoHideBorder = false;
            this.mnCampoIngresosPrevistos2.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoIngresosPrevistos2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoIngresosPrevistos2.ColumnasQueOcupa = 0;
            this.mnCampoIngresosPrevistos2.Etiqueta = "Ingresos previstos (presupuesto)";
            this.mnCampoIngresosPrevistos2.FilasQueOcupa = 0;
            this.mnCampoIngresosPrevistos2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoIngresosPrevistos2.Location = new System.Drawing.Point(3, 485);
            this.mnCampoIngresosPrevistos2.MaxLength = 0;
            this.mnCampoIngresosPrevistos2.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoIngresosPrevistos2.MNToolTip = this.toolTip1;
            this.mnCampoIngresosPrevistos2.MNToolTipText = "Base imponible del presupuesto";
            this.mnCampoIngresosPrevistos2.Name = "mnCampoIngresosPrevistos2";
            this.mnCampoIngresosPrevistos2.Size = new System.Drawing.Size(250, 45);
            this.mnCampoIngresosPrevistos2.SoloLectura = true;
            this.mnCampoIngresosPrevistos2.TabIndex = 16;
            this.mnCampoIngresosPrevistos2.TabStop = false;
            this.mnCampoIngresosPrevistos2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.toolTip1.SetToolTip(this.mnCampoIngresosPrevistos2, "Base imponible del presupuesto");
            this.mnCampoIngresosPrevistos2.Valor = null;
            // 
            // mnCampoDesviacionIngresos
            // 
            this.mnCampoDesviacionIngresos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampoDesviacionIngresos.AutoHideBorder = false;
            this.mnCampoDesviacionIngresos.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoDesviacionIngresos.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoDesviacionIngresos.ColumnasQueOcupa = 0;
            this.mnCampoDesviacionIngresos.Etiqueta = "Desviación ingreso";
            this.mnCampoDesviacionIngresos.FilasQueOcupa = 0;
            this.mnCampoDesviacionIngresos.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoDesviacionIngresos.Location = new System.Drawing.Point(3, 41);
            this.mnCampoDesviacionIngresos.MaxLength = 0;
            this.mnCampoDesviacionIngresos.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoDesviacionIngresos.MNToolTip = this.toolTip1;
            this.mnCampoDesviacionIngresos.MNToolTipText = "Ingresos reales - Ingresos previstos";
            this.mnCampoDesviacionIngresos.Name = "mnCampoDesviacionIngresos";
            this.mnCampoDesviacionIngresos.Size = new System.Drawing.Size(250, 45);
            this.mnCampoDesviacionIngresos.SoloLectura = true;
            this.mnCampoDesviacionIngresos.TabIndex = 5;
            this.mnCampoDesviacionIngresos.TabStop = false;
            this.mnCampoDesviacionIngresos.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.toolTip1.SetToolTip(this.mnCampoDesviacionIngresos, "Ingresos reales - Ingresos previstos");
            this.mnCampoDesviacionIngresos.Valor = null;
            // 
            // mnCampoDesviacionCoste
            // 
            this.mnCampoDesviacionCoste.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampoDesviacionCoste.AutoHideBorder = false;
            this.mnCampoDesviacionCoste.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoDesviacionCoste.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoDesviacionCoste.ColumnasQueOcupa = 0;
            this.mnCampoDesviacionCoste.Etiqueta = "Desviación coste";
            this.mnCampoDesviacionCoste.FilasQueOcupa = 0;
            this.mnCampoDesviacionCoste.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoDesviacionCoste.Location = new System.Drawing.Point(3, 92);
            this.mnCampoDesviacionCoste.MaxLength = 0;
            this.mnCampoDesviacionCoste.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoDesviacionCoste.MNToolTip = this.toolTip1;
            this.mnCampoDesviacionCoste.MNToolTipText = "Coste real - Coste previsto";
            this.mnCampoDesviacionCoste.Name = "mnCampoDesviacionCoste";
            this.mnCampoDesviacionCoste.Size = new System.Drawing.Size(250, 45);
            this.mnCampoDesviacionCoste.SoloLectura = true;
            this.mnCampoDesviacionCoste.TabIndex = 6;
            this.mnCampoDesviacionCoste.TabStop = false;
            this.mnCampoDesviacionCoste.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.toolTip1.SetToolTip(this.mnCampoDesviacionCoste, "Coste real - Coste previsto");
            this.mnCampoDesviacionCoste.Valor = null;
            // 
            // mnCampoDesviacionTiempo
            // 
            this.mnCampoDesviacionTiempo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampoDesviacionTiempo.AutoHideBorder = false;
            this.mnCampoDesviacionTiempo.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoDesviacionTiempo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoDesviacionTiempo.ColumnasQueOcupa = 0;
            this.mnCampoDesviacionTiempo.Etiqueta = "Desviación tiempo";
            this.mnCampoDesviacionTiempo.FilasQueOcupa = 0;
            this.mnCampoDesviacionTiempo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoDesviacionTiempo.Location = new System.Drawing.Point(32, 0);
            this.mnCampoDesviacionTiempo.MaxLength = 0;
            this.mnCampoDesviacionTiempo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoDesviacionTiempo.MNToolTip = this.toolTip1;
            this.mnCampoDesviacionTiempo.MNToolTipText = "Tiempo real - Tiempo previsto";
            this.mnCampoDesviacionTiempo.Name = "mnCampoDesviacionTiempo";
            this.mnCampoDesviacionTiempo.Size = new System.Drawing.Size(187, 45);
            this.mnCampoDesviacionTiempo.SoloLectura = true;
            this.mnCampoDesviacionTiempo.TabIndex = 7;
            this.mnCampoDesviacionTiempo.TabStop = false;
            this.mnCampoDesviacionTiempo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Tiempo;
            this.toolTip1.SetToolTip(this.mnCampoDesviacionTiempo, "Tiempo real - Tiempo previsto");
            this.mnCampoDesviacionTiempo.Valor = 0;
            // 
            // mnCampoDesviacionCosteTiempo
            // 
            this.mnCampoDesviacionCosteTiempo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampoDesviacionCosteTiempo.AutoHideBorder = false;
            this.mnCampoDesviacionCosteTiempo.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoDesviacionCosteTiempo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoDesviacionCosteTiempo.ColumnasQueOcupa = 0;
            this.mnCampoDesviacionCosteTiempo.Etiqueta = "Desviación coste tiempo";
            this.mnCampoDesviacionCosteTiempo.FilasQueOcupa = 0;
            this.mnCampoDesviacionCosteTiempo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoDesviacionCosteTiempo.Location = new System.Drawing.Point(32, 0);
            this.mnCampoDesviacionCosteTiempo.MaxLength = 0;
            this.mnCampoDesviacionCosteTiempo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoDesviacionCosteTiempo.MNToolTip = this.toolTip1;
            this.mnCampoDesviacionCosteTiempo.MNToolTipText = "Coste tiempo real - Coste tiempo previsto";
            this.mnCampoDesviacionCosteTiempo.Name = "mnCampoDesviacionCosteTiempo";
            this.mnCampoDesviacionCosteTiempo.Size = new System.Drawing.Size(187, 45);
            this.mnCampoDesviacionCosteTiempo.SoloLectura = true;
            this.mnCampoDesviacionCosteTiempo.TabIndex = 8;
            this.mnCampoDesviacionCosteTiempo.TabStop = false;
            this.mnCampoDesviacionCosteTiempo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.toolTip1.SetToolTip(this.mnCampoDesviacionCosteTiempo, "Coste tiempo real - Coste tiempo previsto");
            this.mnCampoDesviacionCosteTiempo.Valor = null;
            // 
            // mnCampoDesviacionOtrosGastos
            // 
            this.mnCampoDesviacionOtrosGastos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampoDesviacionOtrosGastos.AutoHideBorder = false;
            this.mnCampoDesviacionOtrosGastos.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoDesviacionOtrosGastos.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoDesviacionOtrosGastos.ColumnasQueOcupa = 0;
            this.mnCampoDesviacionOtrosGastos.Etiqueta = "Desviación otros gastos";
            this.mnCampoDesviacionOtrosGastos.FilasQueOcupa = 0;
            this.mnCampoDesviacionOtrosGastos.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoDesviacionOtrosGastos.Location = new System.Drawing.Point(35, 296);
            this.mnCampoDesviacionOtrosGastos.MaxLength = 0;
            this.mnCampoDesviacionOtrosGastos.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoDesviacionOtrosGastos.MNToolTip = this.toolTip1;
            this.mnCampoDesviacionOtrosGastos.MNToolTipText = "Otros gastos real - Otros gastos previstos";
            this.mnCampoDesviacionOtrosGastos.Name = "mnCampoDesviacionOtrosGastos";
            this.mnCampoDesviacionOtrosGastos.Size = new System.Drawing.Size(218, 45);
            this.mnCampoDesviacionOtrosGastos.SoloLectura = true;
            this.mnCampoDesviacionOtrosGastos.TabIndex = 9;
            this.mnCampoDesviacionOtrosGastos.TabStop = false;
            this.mnCampoDesviacionOtrosGastos.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.toolTip1.SetToolTip(this.mnCampoDesviacionOtrosGastos, "Otros gastos real - Otros gastos previstos");
            this.mnCampoDesviacionOtrosGastos.Valor = null;
            // 
            // mnCampoDesviacionMargen
            // 
            this.mnCampoDesviacionMargen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampoDesviacionMargen.AutoHideBorder = false;
            this.mnCampoDesviacionMargen.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoDesviacionMargen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoDesviacionMargen.ColumnasQueOcupa = 0;
            this.mnCampoDesviacionMargen.Etiqueta = "Desviación margen";
            this.mnCampoDesviacionMargen.EtiquetaNegrita = true;
            this.mnCampoDesviacionMargen.FilasQueOcupa = 0;
            this.mnCampoDesviacionMargen.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoDesviacionMargen.Location = new System.Drawing.Point(3, 347);
            this.mnCampoDesviacionMargen.MaxLength = 0;
            this.mnCampoDesviacionMargen.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoDesviacionMargen.MNToolTip = this.toolTip1;
            this.mnCampoDesviacionMargen.MNToolTipText = "Margen real - Margen previsto";
            this.mnCampoDesviacionMargen.Name = "mnCampoDesviacionMargen";
            this.mnCampoDesviacionMargen.Size = new System.Drawing.Size(250, 45);
            this.mnCampoDesviacionMargen.SoloLectura = true;
            this.mnCampoDesviacionMargen.TabIndex = 10;
            this.mnCampoDesviacionMargen.TabStop = false;
            this.mnCampoDesviacionMargen.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.toolTip1.SetToolTip(this.mnCampoDesviacionMargen, "Margen real - Margen previsto");
            this.mnCampoDesviacionMargen.Valor = null;
            // 
            // mnCampoDesviacionXCientoMargen
            // 
            this.mnCampoDesviacionXCientoMargen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampoDesviacionXCientoMargen.AutoHideBorder = false;
            this.mnCampoDesviacionXCientoMargen.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoDesviacionXCientoMargen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoDesviacionXCientoMargen.ColumnasQueOcupa = 0;
            this.mnCampoDesviacionXCientoMargen.Etiqueta = "Desviación margen %";
            this.mnCampoDesviacionXCientoMargen.EtiquetaNegrita = true;
            this.mnCampoDesviacionXCientoMargen.FilasQueOcupa = 0;
            this.mnCampoDesviacionXCientoMargen.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoDesviacionXCientoMargen.Location = new System.Drawing.Point(3, 398);
            this.mnCampoDesviacionXCientoMargen.MaxLength = 0;
            this.mnCampoDesviacionXCientoMargen.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoDesviacionXCientoMargen.MNToolTip = this.toolTip1;
            this.mnCampoDesviacionXCientoMargen.MNToolTipText = "% de diferencia entre el % de margen real y el previsto";
            this.mnCampoDesviacionXCientoMargen.Name = "mnCampoDesviacionXCientoMargen";
            this.mnCampoDesviacionXCientoMargen.Size = new System.Drawing.Size(250, 45);
            this.mnCampoDesviacionXCientoMargen.SoloLectura = true;
            this.mnCampoDesviacionXCientoMargen.TabIndex = 11;
            this.mnCampoDesviacionXCientoMargen.TabStop = false;
            this.mnCampoDesviacionXCientoMargen.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.toolTip1.SetToolTip(this.mnCampoDesviacionXCientoMargen, "% de diferencia entre el % de margen real y el previsto");
            this.mnCampoDesviacionXCientoMargen.Valor = 0D;
            // 
            // mnCampoDesviacionPresup
            // 
            this.mnCampoDesviacionPresup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampoDesviacionPresup.AutoHideBorder = false;
            this.mnCampoDesviacionPresup.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoDesviacionPresup.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoDesviacionPresup.ColumnasQueOcupa = 0;
            this.mnCampoDesviacionPresup.Etiqueta = "Desviación presupuesto";
            this.mnCampoDesviacionPresup.EtiquetaNegrita = true;
            this.mnCampoDesviacionPresup.FilasQueOcupa = 0;
            this.mnCampoDesviacionPresup.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoDesviacionPresup.Location = new System.Drawing.Point(3, 485);
            this.mnCampoDesviacionPresup.MaxLength = 0;
            this.mnCampoDesviacionPresup.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoDesviacionPresup.MNToolTip = this.toolTip1;
            this.mnCampoDesviacionPresup.MNToolTipText = "Desviación presupuesto = Precio actuaciones – Ingresos previstos";
            this.mnCampoDesviacionPresup.Name = "mnCampoDesviacionPresup";
            this.mnCampoDesviacionPresup.Size = new System.Drawing.Size(250, 45);
            this.mnCampoDesviacionPresup.SoloLectura = true;
            this.mnCampoDesviacionPresup.TabIndex = 19;
            this.mnCampoDesviacionPresup.TabStop = false;
            this.mnCampoDesviacionPresup.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.toolTip1.SetToolTip(this.mnCampoDesviacionPresup, "Desviación presupuesto = Precio actuaciones – Ingresos previstos");
            this.mnCampoDesviacionPresup.Valor = null;
            // 
            // pnlPeriodoFiltrado
            // 
            this.pnlPeriodoFiltrado.BorderColor = System.Drawing.Color.LightGray;
            this.pnlPeriodoFiltrado.Controls.Add(this.dtPeriodoHasta);
            this.pnlPeriodoFiltrado.Controls.Add(this.dtPeriodoDesde);
            this.pnlPeriodoFiltrado.Controls.Add(this.cbPeriodo);
            this.pnlPeriodoFiltrado.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPeriodoFiltrado.Location = new System.Drawing.Point(3, 41);
            this.pnlPeriodoFiltrado.Name = "pnlPeriodoFiltrado";
            this.pnlPeriodoFiltrado.Size = new System.Drawing.Size(265, 100);
            this.pnlPeriodoFiltrado.TabIndex = 14;
            // 
            // dtPeriodoHasta
            // 
            this.dtPeriodoHasta.AutoHideBorder = false;
            this.dtPeriodoHasta.BackColor = System.Drawing.SystemColors.Window;
            this.dtPeriodoHasta.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dtPeriodoHasta.ColumnasQueOcupa = 0;
            this.dtPeriodoHasta.Dock = System.Windows.Forms.DockStyle.Left;
            this.dtPeriodoHasta.Etiqueta = "hasta";
            this.dtPeriodoHasta.FilasQueOcupa = 0;
            this.dtPeriodoHasta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dtPeriodoHasta.Location = new System.Drawing.Point(137, 46);
            this.dtPeriodoHasta.MaxLength = 0;
            this.dtPeriodoHasta.MinimumSize = new System.Drawing.Size(0, 43);
            this.dtPeriodoHasta.Name = "dtPeriodoHasta";
            this.dtPeriodoHasta.Size = new System.Drawing.Size(127, 54);
            this.dtPeriodoHasta.SoloLectura = false;
            this.dtPeriodoHasta.TabIndex = 2;
            this.dtPeriodoHasta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dtPeriodoHasta.Valor = null;
            // 
            // dtPeriodoDesde
            // 
            this.dtPeriodoDesde.AutoHideBorder = false;
            this.dtPeriodoDesde.BackColor = System.Drawing.SystemColors.Window;
            this.dtPeriodoDesde.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dtPeriodoDesde.ColumnasQueOcupa = 0;
            this.dtPeriodoDesde.Dock = System.Windows.Forms.DockStyle.Left;
            this.dtPeriodoDesde.Etiqueta = "desde";
            this.dtPeriodoDesde.FilasQueOcupa = 0;
            this.dtPeriodoDesde.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dtPeriodoDesde.Location = new System.Drawing.Point(0, 46);
            this.dtPeriodoDesde.MaxLength = 0;
            this.dtPeriodoDesde.MinimumSize = new System.Drawing.Size(0, 43);
            this.dtPeriodoDesde.Name = "dtPeriodoDesde";
            this.dtPeriodoDesde.Size = new System.Drawing.Size(137, 54);
            this.dtPeriodoDesde.SoloLectura = false;
            this.dtPeriodoDesde.TabIndex = 1;
            this.dtPeriodoDesde.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dtPeriodoDesde.Valor = null;
            // 
            // cbPeriodo
            // 
            this.cbPeriodo.AutoHideBorder = false;
            this.cbPeriodo.BackColor = System.Drawing.SystemColors.Window;
            this.cbPeriodo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cbPeriodo.ColumnasQueOcupa = 0;
            this.cbPeriodo.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbPeriodo.Etiqueta = "Período";
            this.cbPeriodo.FilasQueOcupa = 0;
            this.cbPeriodo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbPeriodo.Location = new System.Drawing.Point(0, 0);
            this.cbPeriodo.MaxLength = 0;
            this.cbPeriodo.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbPeriodo.Name = "cbPeriodo";
            this.cbPeriodo.Size = new System.Drawing.Size(265, 46);
            this.cbPeriodo.SoloLectura = false;
            this.cbPeriodo.TabIndex = 0;
            this.cbPeriodo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cbPeriodo.Valor = "";
            // 
            // mnCampoCosteHoraDefecto
            // 
            this.mnCampoCosteHoraDefecto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampoCosteHoraDefecto.AutoHideBorder = false;
            this.mnCampoCosteHoraDefecto.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoCosteHoraDefecto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoCosteHoraDefecto.ColumnasQueOcupa = 0;
            this.mnCampoCosteHoraDefecto.Etiqueta = "Coste/hora por defecto";
            this.mnCampoCosteHoraDefecto.FilasQueOcupa = 0;
            this.mnCampoCosteHoraDefecto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoCosteHoraDefecto.Location = new System.Drawing.Point(27, 1);
            this.mnCampoCosteHoraDefecto.MaxLength = 0;
            this.mnCampoCosteHoraDefecto.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoCosteHoraDefecto.MNToolTip = this.toolTip1;
            this.mnCampoCosteHoraDefecto.MNToolTipText = "Coste/hora que se aplicará por defecto cuando un usuario no tenga un coste/hora configurado en su ficha";
            this.mnCampoCosteHoraDefecto.Name = "mnCampoCosteHoraDefecto";
            this.mnCampoCosteHoraDefecto.Size = new System.Drawing.Size(235, 45);
            this.mnCampoCosteHoraDefecto.SoloLectura = false;
            this.mnCampoCosteHoraDefecto.TabIndex = 5;
            this.mnCampoCosteHoraDefecto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.toolTip1.SetToolTip(this.mnCampoCosteHoraDefecto, "Coste/hora que se aplicará por defecto cuando un usuario no tenga un coste/hora configurado en su ficha");
            this.mnCampoCosteHoraDefecto.Valor = null;
            this.mnCampoCosteHoraDefecto.Leave += new System.EventHandler(this.mnCampo_Leave);
            // 
            // mnCampoPrecioHoraDefecto
            // 
            this.mnCampoPrecioHoraDefecto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCampoPrecioHoraDefecto.AutoHideBorder = false;
            this.mnCampoPrecioHoraDefecto.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoPrecioHoraDefecto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampoPrecioHoraDefecto.ColumnasQueOcupa = 0;
            this.mnCampoPrecioHoraDefecto.Etiqueta = "Precio/hora por defecto";
            this.mnCampoPrecioHoraDefecto.FilasQueOcupa = 0;
            this.mnCampoPrecioHoraDefecto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoPrecioHoraDefecto.Location = new System.Drawing.Point(274, 141);
            this.mnCampoPrecioHoraDefecto.MaxLength = 0;
            this.mnCampoPrecioHoraDefecto.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampoPrecioHoraDefecto.MNToolTip = this.toolTip1;
            this.mnCampoPrecioHoraDefecto.MNToolTipText = "Precio/hora que se aplicará por defecto cuando un usuario no tenga un honorario/hora configurado en su ficha";
            this.mnCampoPrecioHoraDefecto.Name = "mnCampoPrecioHoraDefecto";
            this.mnCampoPrecioHoraDefecto.Size = new System.Drawing.Size(250, 45);
            this.mnCampoPrecioHoraDefecto.SoloLectura = false;
            this.mnCampoPrecioHoraDefecto.TabIndex = 6;
            this.mnCampoPrecioHoraDefecto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.toolTip1.SetToolTip(this.mnCampoPrecioHoraDefecto, "Precio/hora que se aplicará por defecto cuando un usuario no tenga un honorario/hora configurado en su ficha");
            this.mnCampoPrecioHoraDefecto.Valor = null;
            // 
            // btnConfigurar
            // 
            this.btnConfigurar.Appearance.Options.UseTextOptions = true;
            this.btnConfigurar.Location = new System.Drawing.Point(7, 7);
            this.btnConfigurar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnConfigurar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnConfigurar.Name = "btnConfigurar";
            this.btnConfigurar.Size = new System.Drawing.Size(107, 42);
            this.btnConfigurar.TabIndex = 0;
            this.btnConfigurar.Text = "Configurar";
            this.btnConfigurar.Visible = false;
            this.btnConfigurar.Click += new System.EventHandler(this.btnConfigurar_Click);
            // 
            // pnlPestañaPresupuestosTR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlScrollTR);
            this.MinimumSize = new System.Drawing.Size(720, 210);
            this.Name = "pnlPestañaPresupuestosTR";
            this.Size = new System.Drawing.Size(1074, 800);
            this.pnlScrollTR.ResumeLayout(false);
            this.pnlDatos.ResumeLayout(false);
            this.flowLayoutPanelGeneral.ResumeLayout(false);
            this.flowLayoutPanelGeneral.PerformLayout();
            this.flowLayoutPanelReal.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgUsuariosPrevisto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgUsuarios2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgUsuariosReal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSetupTR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgUsuarioCosteTiempoReal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgUsuarioCosteTiempoPrevisto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgUsuarioCosteTiempoDesviacion)).EndInit();
            this.pnlTiempoReal.ResumeLayout(false);
            this.pnlCosteHoraReal.ResumeLayout(false);
            this.pnlCosteTiempoReal.ResumeLayout(false);
            this.flowLayoutPanelPrevisto.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlTiempoPrevisto.ResumeLayout(false);
            this.pnlCosteHoraPrevisto.ResumeLayout(false);
            this.pnlCosteTiempoPrevisto.ResumeLayout(false);
            this.flowLayoutPanelDesviacion.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.pnlTiempoDesviacion.ResumeLayout(false);
            this.pnlCosteTiempoDesviacion.ResumeLayout(false);
            this.flowLayoutPanelConfiguracion.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.pnlCosteHoraDefecto.ResumeLayout(false);
            this.pnlConfig1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgColapsar)).EndInit();
            this.flowLayoutPanelEncoger.ResumeLayout(false);
            this.pnlbtn.ResumeLayout(false);
            this.pnlbtn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgEncogerDer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgEncogerIzq)).EndInit();
            this.pnlBotones.ResumeLayout(false);
            this.menuSetup.ResumeLayout(false);
            this.pnlPeriodoFiltrado.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlScrollTR;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelGeneral;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelPrevisto;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelReal;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelDesviacion;
        private Controles.MNCampo mnCampoIngresosReales;
        private Controles.MNCampo mnCampoDesviacionIngresos;
        private Controles.MNCampo mnCampoIngresosPrevistos;
        private Controles.MNCampo mnCampoCostePrevisto;
        private Controles.MNCampo mnCampoTiempoPrevisto;
        private Controles.MNCampo mnCampoCosteTiempoPrevisto;
        private Controles.MNCampo mnCampoOtrosGastosPrevistos;
        private Controles.MNCampo mnCampoMargenPrevisto;
        private Controles.MNCampo mnCampoMargenXCientoPrevisto;
        private Controles.MNCampo mnCampoCosteReal;
        private Controles.MNCampo mnCampoCosteTiempoReal;
        private Controles.MNCampo mnCampoOtrosGastosReal;
        private Controles.MNCampo mnCampoMargenReal;
        private Controles.MNCampo mnCampoMargenXCientoReal;
        private Controles.MNCampo mnCampoDesviacionCoste;
        private Controles.MNCampo mnCampoDesviacionCosteTiempo;
        private Controles.MNCampo mnCampoDesviacionOtrosGastos;
        private Controles.MNCampo mnCampoDesviacionMargen;
        private Controles.MNCampo mnCampoDesviacionXCientoMargen;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.FlowLayoutPanel pnlBotones;
        private Controles.IxraLix.DaltaVia btnConfigurar;
        private System.Windows.Forms.FlowLayoutPanel pnlDatos;
        private System.Windows.Forms.Panel pnlTiempoPrevisto;
        private System.Windows.Forms.PictureBox imgUsuariosPrevisto;
        private System.Windows.Forms.ToolTip toolTip1;
        private Controles.MNCampo mnCampoCosteHoraPrevisto;
        private System.Windows.Forms.Panel pnlCosteHoraPrevisto;
        private System.Windows.Forms.Label lblCosteHoraUsuario;
        private System.Windows.Forms.Panel pnlCosteHoraReal;
        private System.Windows.Forms.Label lblCosteHoraUsuario2;
        private Controles.MNCampo mnCampoCosteHoraReal;
        private System.Windows.Forms.Panel pnlDesviacionCosteHora;
        private System.Windows.Forms.Panel pnlTiempoDesviacion;
        private System.Windows.Forms.PictureBox imgUsuarios2;
        private Controles.MNCampo mnCampoDesviacionTiempo;
        private System.Windows.Forms.Panel pnlTiempoReal;
        private System.Windows.Forms.PictureBox imgUsuariosReal;
        private Controles.MNCampo mnCampoTiempoReal;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelConfiguracion;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label4;
        private Controles.MNCampo mnCampoCosteHoraDefecto;
        private System.Windows.Forms.Panel pnlSeparadorReal;
        private Controles.MNCampo mnCampoPrecioActuaciones;
        private System.Windows.Forms.Panel pnlSeparadorPrev;
        private Controles.MNCampo mnCampoIngresosPrevistos2;
        private System.Windows.Forms.Panel pnlSeparadorDesv;
        private Controles.MNCampo mnCampoDesviacionPresup;
        private Controles.MNCampo mnCampoPrecioHoraDefecto;
        private System.Windows.Forms.Panel pnlConfig1;
        private System.Windows.Forms.Panel pnlConfig2;
        private System.Windows.Forms.Panel pnlConfig3;
        private System.Windows.Forms.PictureBox imgColapsar;
        private Controles.IxraLix.MNPanel pnlPeriodoFiltrado;
        private Controles.MNCampo cbPeriodo;
        private Controles.MNCampo dtPeriodoHasta;
        private Controles.MNCampo dtPeriodoDesde;
        private System.Windows.Forms.PictureBox btnSetupTR;
        private System.Windows.Forms.ContextMenuStrip menuSetup;
        private System.Windows.Forms.ToolStripMenuItem mnuTiempoPrevisto;
        private System.Windows.Forms.ToolStripMenuItem mnuIngresosReales;
        private System.Windows.Forms.ToolStripMenuItem mnuIngresosRealesCobros;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelEncoger;
        private System.Windows.Forms.Panel pnlbtn;
        private System.Windows.Forms.PictureBox imgEncogerIzq;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel pnlCosteTiempoReal;
        private System.Windows.Forms.PictureBox imgUsuarioCosteTiempoReal;
        private System.Windows.Forms.Panel pnlCosteTiempoPrevisto;
        private System.Windows.Forms.PictureBox imgUsuarioCosteTiempoPrevisto;
        private System.Windows.Forms.Panel pnlCosteTiempoDesviacion;
        private System.Windows.Forms.PictureBox imgUsuarioCosteTiempoDesviacion;
        private System.Windows.Forms.Panel pnlCosteHoraDefecto;
        private System.Windows.Forms.PictureBox imgEncogerDer;
    }
}
