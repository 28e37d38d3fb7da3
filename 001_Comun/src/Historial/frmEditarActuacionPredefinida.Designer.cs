namespace Comun.Historial
{
    partial class frmEditarActuacionPredefinida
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
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlDatos = new System.Windows.Forms.Panel();
            this.pnlFila4 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtTarifa = new Controles.MNCampo();
            this.lklblOpcionesAvanzadas = new System.Windows.Forms.LinkLabel();
            this.pnlFila3 = new System.Windows.Forms.Panel();
            this.pnlTipoActuacion = new System.Windows.Forms.Panel();
            this.txtTipoActuacion = new Controles.MNCampo();
            this.pnlAula = new System.Windows.Forms.Panel();
            this.txtAula = new Controles.MNCampo();
            this.pnlTipoPlazo = new System.Windows.Forms.Panel();
            this.cboTipoPlazo = new Controles.MNCampo();
            this.pnlColor = new System.Windows.Forms.Panel();
            this.cmbColor = new Controles.MNCampo();
            this.pnlAviso = new System.Windows.Forms.Panel();
            this.imgAviso = new System.Windows.Forms.PictureBox();
            this.txtEmergente = new Controles.MNCampo();
            this.chkAviso = new Controles.MNCampo();
            this.pnlWeb = new System.Windows.Forms.Panel();
            this.imgWeb = new System.Windows.Forms.PictureBox();
            this.chkWeb = new Controles.MNCampo();
            this.pnlFacturar = new System.Windows.Forms.Panel();
            this.imgFacturar = new System.Windows.Forms.PictureBox();
            this.chkFacturar = new Controles.MNCampo();
            this.pnlTR = new System.Windows.Forms.Panel();
            this.imgTR = new System.Windows.Forms.PictureBox();
            this.chkTR = new Controles.MNCampo();
            this.pnlAgenda = new System.Windows.Forms.Panel();
            this.imgAgenda = new System.Windows.Forms.PictureBox();
            this.chkAgenda = new Controles.MNCampo();
            this.pnlPrioridad = new System.Windows.Forms.Panel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.chkPrioridad = new Controles.MNCampo();
            this.pnlFila2 = new System.Windows.Forms.Panel();
            this.pnlUsuario = new System.Windows.Forms.Panel();
            this.lblUsuario = new System.Windows.Forms.Label();
            this.txtUsuario = new Comun.Seleccion.ctrlSeleccionUsuarios();
            this.pnlPrecio = new System.Windows.Forms.Panel();
            this.txtPrecio = new Controles.MNCampo();
            this.pnlTiempoPrevisto = new System.Windows.Forms.Panel();
            this.txtTiempoPrevisto = new Controles.MNCampo();
            this.pnlTiempo = new System.Windows.Forms.Panel();
            this.txtTiempo = new Controles.MNCampo();
            this.pnlFila1 = new System.Windows.Forms.Panel();
            this.pnlActuacion = new System.Windows.Forms.Panel();
            this.txtActuacion = new Controles.MNCampo();
            this.pnlReferencia = new System.Windows.Forms.Panel();
            this.txtReferencia = new Controles.MNCampo();
            this.pnlOrden = new System.Windows.Forms.Panel();
            this.txtOrden = new Controles.MNCampo();
            this.pnlPestañas = new System.Windows.Forms.Panel();
            this.tabPestañas = new Controles.IxraLix.MNTabControl();
            this.tabNotas = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaNotas1 = new Comun.Pestañas.pnlPestañaNotas();
            this.tabOpcionesAutomaticas = new DevExpress.XtraTab.XtraTabPage();
            this.pnlOpcionesAutomaticas = new Comun.Historial.Pestañas.pnlOpcionesAutomaticas();
            this.tabConceptos = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaConceptos = new Comun.Historial.Pestañas.pnlPestañaConceptos();
            this.tabAdjuntos = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaDocumentacion = new Comun.Expedientes.Pestañas.pnlPestañaDocumentacion();
            this.tabEnviosAutomaticos = new DevExpress.XtraTab.XtraTabPage();
            this.subtabEnviosAutomaticos = new Controles.IxraLix.MNTabControl();
            this.tabRecordatorios = new DevExpress.XtraTab.XtraTabPage();
            this.pnlRecordatorios = new Recordatorios();
            this.tabInformes = new DevExpress.XtraTab.XtraTabPage();
            this.pnlInformesAutomaticos = new Comun.Historial.Pestañas.pnlInformesAutomaticos();
            this.tabValoraciones = new DevExpress.XtraTab.XtraTabPage();
            this.solicitudValoracionesActuacionCliente = new SolicitudValoraciones();
            this.tabCostes = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlCostes = new Comun.Historial.Pestañas.pnlCostes();
            this.tabNotas2 = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaNotas2 = new Comun.Pestañas.pnlPestañaNotas();
            this.tabNotas3 = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaNotas3 = new Comun.Pestañas.pnlPestañaNotas();
            this.tabNotas4 = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaNotas4 = new Comun.Pestañas.pnlPestañaNotas();
            this.tabNotas5 = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaNotas5 = new Comun.Pestañas.pnlPestañaNotas();
            this.tabNotas6 = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaNotas6 = new Comun.Pestañas.pnlPestañaNotas();
            this.tabReservaOnlinePredef = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlReservaOnlinePredef = new Comun.Historial.CitaOnline.pnlReservaOnlinePredef();
            this.pnlDatos.SuspendLayout();
            this.pnlFila4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlFila3.SuspendLayout();
            this.pnlTipoActuacion.SuspendLayout();
            this.pnlAula.SuspendLayout();
            this.pnlTipoPlazo.SuspendLayout();
            this.pnlColor.SuspendLayout();
            this.pnlAviso.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgAviso)).BeginInit();
            this.pnlWeb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgWeb)).BeginInit();
            this.pnlFacturar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgFacturar)).BeginInit();
            this.pnlTR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgTR)).BeginInit();
            this.pnlAgenda.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgAgenda)).BeginInit();
            this.pnlPrioridad.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.pnlFila2.SuspendLayout();
            this.pnlUsuario.SuspendLayout();
            this.pnlPrecio.SuspendLayout();
            this.pnlTiempoPrevisto.SuspendLayout();
            this.pnlTiempo.SuspendLayout();
            this.pnlFila1.SuspendLayout();
            this.pnlActuacion.SuspendLayout();
            this.pnlReferencia.SuspendLayout();
            this.pnlOrden.SuspendLayout();
            this.pnlPestañas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPestañas)).BeginInit();
            this.tabPestañas.SuspendLayout();
            this.tabNotas.SuspendLayout();
            this.tabOpcionesAutomaticas.SuspendLayout();
            this.tabConceptos.SuspendLayout();
            this.tabAdjuntos.SuspendLayout();
            this.tabEnviosAutomaticos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.subtabEnviosAutomaticos)).BeginInit();
            this.subtabEnviosAutomaticos.SuspendLayout();
            this.tabRecordatorios.SuspendLayout();
            this.tabInformes.SuspendLayout();
            this.tabValoraciones.SuspendLayout();
            this.tabCostes.SuspendLayout();
            this.tabNotas2.SuspendLayout();
            this.tabNotas3.SuspendLayout();
            this.tabNotas4.SuspendLayout();
            this.tabNotas5.SuspendLayout();
            this.tabNotas6.SuspendLayout();
            this.tabReservaOnlinePredef.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(498, 236);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 23;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(397, 236);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 22;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlDatos
            // 
            this.pnlDatos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDatos.BackColor = System.Drawing.Color.White;
            this.pnlDatos.Controls.Add(this.pnlFila4);
            this.pnlDatos.Controls.Add(this.lklblOpcionesAvanzadas);
            this.pnlDatos.Controls.Add(this.pnlFila3);
            this.pnlDatos.Controls.Add(this.pnlFila2);
            this.pnlDatos.Controls.Add(this.pnlFila1);
            this.pnlDatos.Location = new System.Drawing.Point(13, 13);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Size = new System.Drawing.Size(945, 218);
            this.pnlDatos.TabIndex = 0;
            // 
            // pnlFila4
            // 
            this.pnlFila4.Controls.Add(this.panel2);
            this.pnlFila4.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFila4.Location = new System.Drawing.Point(0, 147);
            this.pnlFila4.Name = "pnlFila4";
            this.pnlFila4.Size = new System.Drawing.Size(945, 49);
            this.pnlFila4.TabIndex = 4;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txtTarifa);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(136, 49);
            this.panel2.TabIndex = 4;
            // 
            // txtTarifa
            // 
            this.txtTarifa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTarifa.AutoHideBorder = false;
            this.txtTarifa.BackColor = System.Drawing.SystemColors.Window;
            this.txtTarifa.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtTarifa.ColumnasQueOcupa = 0;
            this.txtTarifa.Etiqueta = "Tarifa";
            this.txtTarifa.FilasQueOcupa = 0;
            this.txtTarifa.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtTarifa.Location = new System.Drawing.Point(4, 4);
            this.txtTarifa.MaxLength = 250;
            this.txtTarifa.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtTarifa.Name = "txtTarifa";
            this.txtTarifa.Size = new System.Drawing.Size(127, 43);
            this.txtTarifa.SoloLectura = false;
            this.txtTarifa.TabIndex = 2;
            this.txtTarifa.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtTarifa.Valor = "";
            // 
            // lklblOpcionesAvanzadas
            // 
            this.lklblOpcionesAvanzadas.AutoSize = true;
            this.lklblOpcionesAvanzadas.Location = new System.Drawing.Point(4, 200);
            this.lklblOpcionesAvanzadas.Name = "lklblOpcionesAvanzadas";
            this.lklblOpcionesAvanzadas.Size = new System.Drawing.Size(108, 13);
            this.lklblOpcionesAvanzadas.TabIndex = 3;
            this.lklblOpcionesAvanzadas.TabStop = true;
            this.lklblOpcionesAvanzadas.Text = OP_AVANZADAS;
            this.lklblOpcionesAvanzadas.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklblOpcionesAvanzadas_LinkClicked);
            // 
            // pnlFila3
            // 
            this.pnlFila3.Controls.Add(this.pnlTipoActuacion);
            this.pnlFila3.Controls.Add(this.pnlAula);
            this.pnlFila3.Controls.Add(this.pnlTipoPlazo);
            this.pnlFila3.Controls.Add(this.pnlColor);
            this.pnlFila3.Controls.Add(this.pnlAviso);
            this.pnlFila3.Controls.Add(this.pnlWeb);
            this.pnlFila3.Controls.Add(this.pnlFacturar);
            this.pnlFila3.Controls.Add(this.pnlTR);
            this.pnlFila3.Controls.Add(this.pnlAgenda);
            this.pnlFila3.Controls.Add(this.pnlPrioridad);
            this.pnlFila3.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFila3.Location = new System.Drawing.Point(0, 98);
            this.pnlFila3.Name = "pnlFila3";
            this.pnlFila3.Size = new System.Drawing.Size(945, 49);
            this.pnlFila3.TabIndex = 2;
            // 
            // pnlTipoActuacion
            // 
            this.pnlTipoActuacion.Controls.Add(this.txtTipoActuacion);
            this.pnlTipoActuacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTipoActuacion.Location = new System.Drawing.Point(819, 0);
            this.pnlTipoActuacion.Name = "pnlTipoActuacion";
            this.pnlTipoActuacion.Size = new System.Drawing.Size(126, 49);
            this.pnlTipoActuacion.TabIndex = 8;
            // 
            // txtTipoActuacion
            // 
            this.txtTipoActuacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTipoActuacion.AutoHideBorder = false;
            this.txtTipoActuacion.BackColor = System.Drawing.SystemColors.Window;
            this.txtTipoActuacion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtTipoActuacion.ColumnasQueOcupa = 0;
            this.txtTipoActuacion.Etiqueta = "Tipo Actuación";
            this.txtTipoActuacion.FilasQueOcupa = 0;
            this.txtTipoActuacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtTipoActuacion.Location = new System.Drawing.Point(0, 3);
            this.txtTipoActuacion.MaxLength = 20;
            this.txtTipoActuacion.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtTipoActuacion.Name = "txtTipoActuacion";
            this.txtTipoActuacion.Size = new System.Drawing.Size(121, 43);
            this.txtTipoActuacion.SoloLectura = false;
            this.txtTipoActuacion.TabIndex = 119;
            this.txtTipoActuacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.txtTipoActuacion.Valor = "";
            // 
            // pnlAula
            // 
            this.pnlAula.Controls.Add(this.txtAula);
            this.pnlAula.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlAula.Location = new System.Drawing.Point(666, 0);
            this.pnlAula.Name = "pnlAula";
            this.pnlAula.Size = new System.Drawing.Size(153, 49);
            this.pnlAula.TabIndex = 7;
            // 
            // txtAula
            // 
            this.txtAula.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAula.AutoHideBorder = false;
            this.txtAula.BackColor = System.Drawing.SystemColors.Window;
            this.txtAula.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtAula.ColumnasQueOcupa = 0;
            this.txtAula.Etiqueta = "Aula";
            this.txtAula.FilasQueOcupa = 0;
            this.txtAula.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtAula.Location = new System.Drawing.Point(4, 4);
            this.txtAula.MaxLength = 255;
            this.txtAula.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtAula.Name = "txtAula";
            this.txtAula.Size = new System.Drawing.Size(143, 43);
            this.txtAula.SoloLectura = false;
            this.txtAula.TabIndex = 17;
            this.txtAula.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.txtAula.Valor = "";
            // 
            // pnlTipoPlazo
            // 
            this.pnlTipoPlazo.Controls.Add(this.cboTipoPlazo);
            this.pnlTipoPlazo.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTipoPlazo.Location = new System.Drawing.Point(531, 0);
            this.pnlTipoPlazo.Name = "pnlTipoPlazo";
            this.pnlTipoPlazo.Size = new System.Drawing.Size(135, 49);
            this.pnlTipoPlazo.TabIndex = 6;
            // 
            // cboTipoPlazo
            // 
            this.cboTipoPlazo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboTipoPlazo.AutoHideBorder = false;
            this.cboTipoPlazo.BackColor = System.Drawing.SystemColors.Window;
            this.cboTipoPlazo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cboTipoPlazo.ColumnasQueOcupa = 0;
            this.cboTipoPlazo.Etiqueta = "Tipo Plazo";
            this.cboTipoPlazo.FilasQueOcupa = 0;
            this.cboTipoPlazo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cboTipoPlazo.Location = new System.Drawing.Point(4, 4);
            this.cboTipoPlazo.MaxLength = 20;
            this.cboTipoPlazo.MinimumSize = new System.Drawing.Size(0, 43);
            this.cboTipoPlazo.Name = "cboTipoPlazo";
            this.cboTipoPlazo.Size = new System.Drawing.Size(128, 43);
            this.cboTipoPlazo.SoloLectura = false;
            this.cboTipoPlazo.TabIndex = 15;
            this.cboTipoPlazo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cboTipoPlazo.Valor = "";
            // 
            // pnlColor
            // 
            this.pnlColor.Controls.Add(this.cmbColor);
            this.pnlColor.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlColor.Location = new System.Drawing.Point(397, 0);
            this.pnlColor.Name = "pnlColor";
            this.pnlColor.Size = new System.Drawing.Size(134, 49);
            this.pnlColor.TabIndex = 5;
            // 
            // cmbColor
            // 
            this.cmbColor.AutoHideBorder = false;
            this.cmbColor.BackColor = System.Drawing.SystemColors.Window;
            this.cmbColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cmbColor.ColumnasQueOcupa = 0;
            this.cmbColor.Etiqueta = "Color";
            this.cmbColor.FilasQueOcupa = 0;
            this.cmbColor.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cmbColor.Location = new System.Drawing.Point(-2, 2);
            this.cmbColor.MaxLength = 20;
            this.cmbColor.MinimumSize = new System.Drawing.Size(0, 43);
            this.cmbColor.Name = "cmbColor";
            this.cmbColor.Size = new System.Drawing.Size(133, 45);
            this.cmbColor.SoloLectura = false;
            this.cmbColor.TabIndex = 14;
            this.cmbColor.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Color;
            this.cmbColor.Valor = 16777215;
            // 
            // pnlAviso
            // 
            this.pnlAviso.Controls.Add(this.imgAviso);
            this.pnlAviso.Controls.Add(this.txtEmergente);
            this.pnlAviso.Controls.Add(this.chkAviso);
            this.pnlAviso.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlAviso.Location = new System.Drawing.Point(259, 0);
            this.pnlAviso.Name = "pnlAviso";
            this.pnlAviso.Size = new System.Drawing.Size(138, 49);
            this.pnlAviso.TabIndex = 2;
            // 
            // imgAviso
            // 
            this.imgAviso.Image = global::Comun.Properties.Resources.Aviso;
            this.imgAviso.Location = new System.Drawing.Point(25, 24);
            this.imgAviso.Name = "imgAviso";
            this.imgAviso.Size = new System.Drawing.Size(16, 16);
            this.imgAviso.TabIndex = 83;
            this.imgAviso.TabStop = false;
            // 
            // txtEmergente
            // 
            this.txtEmergente.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmergente.AutoHideBorder = false;
            this.txtEmergente.BackColor = System.Drawing.SystemColors.Window;
            this.txtEmergente.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtEmergente.ColumnasQueOcupa = 0;
            this.txtEmergente.Enabled = false;
            this.txtEmergente.Etiqueta = "";
            this.txtEmergente.FilasQueOcupa = 0;
            this.txtEmergente.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtEmergente.Location = new System.Drawing.Point(40, 3);
            this.txtEmergente.MaxLength = 20;
            this.txtEmergente.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtEmergente.Name = "txtEmergente";
            this.txtEmergente.Size = new System.Drawing.Size(91, 43);
            this.txtEmergente.SoloLectura = false;
            this.txtEmergente.TabIndex = 6;
            this.txtEmergente.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.txtEmergente.Valor = "";
            // 
            // chkAviso
            // 
            this.chkAviso.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAviso.AutoHideBorder = false;
            this.chkAviso.BackColor = System.Drawing.SystemColors.Window;
            this.chkAviso.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.chkAviso.ColumnasQueOcupa = 0;
            this.chkAviso.Etiqueta = "Aviso";
            this.chkAviso.FilasQueOcupa = 0;
            this.chkAviso.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chkAviso.Location = new System.Drawing.Point(5, 4);
            this.chkAviso.MaxLength = 20;
            this.chkAviso.MinimumSize = new System.Drawing.Size(0, 43);
            this.chkAviso.Name = "chkAviso";
            this.chkAviso.Size = new System.Drawing.Size(44, 43);
            this.chkAviso.SoloLectura = false;
            this.chkAviso.TabIndex = 5;
            this.chkAviso.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Check;
            this.chkAviso.Valor = false;
            // 
            // pnlWeb
            // 
            this.pnlWeb.Controls.Add(this.imgWeb);
            this.pnlWeb.Controls.Add(this.chkWeb);
            this.pnlWeb.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlWeb.Location = new System.Drawing.Point(182, 0);
            this.pnlWeb.Name = "pnlWeb";
            this.pnlWeb.Size = new System.Drawing.Size(77, 49);
            this.pnlWeb.TabIndex = 4;
            // 
            // imgWeb
            // 
            this.imgWeb.Image = global::Comun.Properties.Resources.web;
            this.imgWeb.Location = new System.Drawing.Point(22, 24);
            this.imgWeb.Name = "imgWeb";
            this.imgWeb.Size = new System.Drawing.Size(16, 16);
            this.imgWeb.TabIndex = 103;
            this.imgWeb.TabStop = false;
            // 
            // chkWeb
            // 
            this.chkWeb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkWeb.AutoHideBorder = false;
            this.chkWeb.BackColor = System.Drawing.SystemColors.Window;
            this.chkWeb.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.chkWeb.ColumnasQueOcupa = 0;
            this.chkWeb.Etiqueta = "Acceso clientes";
            this.chkWeb.FilasQueOcupa = 0;
            this.chkWeb.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chkWeb.Location = new System.Drawing.Point(2, 4);
            this.chkWeb.MaxLength = 20;
            this.chkWeb.MinimumSize = new System.Drawing.Size(0, 43);
            this.chkWeb.Name = "chkWeb";
            this.chkWeb.Size = new System.Drawing.Size(75, 43);
            this.chkWeb.SoloLectura = false;
            this.chkWeb.TabIndex = 13;
            this.chkWeb.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Check;
            this.chkWeb.Valor = false;
            // 
            // pnlFacturar
            // 
            this.pnlFacturar.Controls.Add(this.imgFacturar);
            this.pnlFacturar.Controls.Add(this.chkFacturar);
            this.pnlFacturar.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlFacturar.Location = new System.Drawing.Point(136, 0);
            this.pnlFacturar.Name = "pnlFacturar";
            this.pnlFacturar.Size = new System.Drawing.Size(46, 49);
            this.pnlFacturar.TabIndex = 3;
            // 
            // imgFacturar
            // 
            this.imgFacturar.Image = global::Comun.Properties.Resources.Realizada;
            this.imgFacturar.Location = new System.Drawing.Point(21, 24);
            this.imgFacturar.Name = "imgFacturar";
            this.imgFacturar.Size = new System.Drawing.Size(16, 16);
            this.imgFacturar.TabIndex = 102;
            this.imgFacturar.TabStop = false;
            // 
            // chkFacturar
            // 
            this.chkFacturar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkFacturar.AutoHideBorder = false;
            this.chkFacturar.BackColor = System.Drawing.SystemColors.Window;
            this.chkFacturar.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.chkFacturar.ColumnasQueOcupa = 0;
            this.chkFacturar.Etiqueta = "Cobrar";
            this.chkFacturar.FilasQueOcupa = 0;
            this.chkFacturar.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chkFacturar.Location = new System.Drawing.Point(-1, 4);
            this.chkFacturar.MaxLength = 20;
            this.chkFacturar.MinimumSize = new System.Drawing.Size(0, 43);
            this.chkFacturar.Name = "chkFacturar";
            this.chkFacturar.Size = new System.Drawing.Size(43, 43);
            this.chkFacturar.SoloLectura = false;
            this.chkFacturar.TabIndex = 12;
            this.chkFacturar.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Check;
            this.chkFacturar.Valor = false;
            // 
            // pnlTR
            // 
            this.pnlTR.Controls.Add(this.imgTR);
            this.pnlTR.Controls.Add(this.chkTR);
            this.pnlTR.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTR.Location = new System.Drawing.Point(94, 0);
            this.pnlTR.Name = "pnlTR";
            this.pnlTR.Size = new System.Drawing.Size(42, 49);
            this.pnlTR.TabIndex = 2;
            // 
            // imgTR
            // 
            this.imgTR.Image = global::Comun.Properties.Resources.TRcheck;
            this.imgTR.Location = new System.Drawing.Point(22, 24);
            this.imgTR.Name = "imgTR";
            this.imgTR.Size = new System.Drawing.Size(16, 16);
            this.imgTR.TabIndex = 102;
            this.imgTR.TabStop = false;
            // 
            // chkTR
            // 
            this.chkTR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkTR.AutoHideBorder = false;
            this.chkTR.BackColor = System.Drawing.SystemColors.Window;
            this.chkTR.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.chkTR.ColumnasQueOcupa = 0;
            this.chkTR.Etiqueta = "TR";
            this.chkTR.FilasQueOcupa = 0;
            this.chkTR.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chkTR.Location = new System.Drawing.Point(1, 4);
            this.chkTR.MaxLength = 20;
            this.chkTR.MinimumSize = new System.Drawing.Size(0, 43);
            this.chkTR.Name = "chkTR";
            this.chkTR.Size = new System.Drawing.Size(39, 43);
            this.chkTR.SoloLectura = false;
            this.chkTR.TabIndex = 11;
            this.chkTR.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Check;
            this.chkTR.Valor = false;
            // 
            // pnlAgenda
            // 
            this.pnlAgenda.Controls.Add(this.imgAgenda);
            this.pnlAgenda.Controls.Add(this.chkAgenda);
            this.pnlAgenda.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlAgenda.Location = new System.Drawing.Point(50, 0);
            this.pnlAgenda.Name = "pnlAgenda";
            this.pnlAgenda.Size = new System.Drawing.Size(44, 49);
            this.pnlAgenda.TabIndex = 1;
            // 
            // imgAgenda
            // 
            this.imgAgenda.Image = global::Comun.Properties.Resources.agenda;
            this.imgAgenda.Location = new System.Drawing.Point(24, 24);
            this.imgAgenda.Name = "imgAgenda";
            this.imgAgenda.Size = new System.Drawing.Size(16, 16);
            this.imgAgenda.TabIndex = 97;
            this.imgAgenda.TabStop = false;
            // 
            // chkAgenda
            // 
            this.chkAgenda.AutoHideBorder = false;
            this.chkAgenda.BackColor = System.Drawing.SystemColors.Window;
            this.chkAgenda.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.chkAgenda.ColumnasQueOcupa = 0;
            this.chkAgenda.Etiqueta = "Agenda";
            this.chkAgenda.FilasQueOcupa = 0;
            this.chkAgenda.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chkAgenda.Location = new System.Drawing.Point(-1, 4);
            this.chkAgenda.MaxLength = 20;
            this.chkAgenda.MinimumSize = new System.Drawing.Size(0, 43);
            this.chkAgenda.Name = "chkAgenda";
            this.chkAgenda.Size = new System.Drawing.Size(48, 43);
            this.chkAgenda.SoloLectura = false;
            this.chkAgenda.TabIndex = 10;
            this.chkAgenda.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Check;
            this.chkAgenda.Valor = false;
            // 
            // pnlPrioridad
            // 
            this.pnlPrioridad.Controls.Add(this.pictureBox3);
            this.pnlPrioridad.Controls.Add(this.chkPrioridad);
            this.pnlPrioridad.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPrioridad.Location = new System.Drawing.Point(0, 0);
            this.pnlPrioridad.Name = "pnlPrioridad";
            this.pnlPrioridad.Size = new System.Drawing.Size(50, 49);
            this.pnlPrioridad.TabIndex = 0;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::Comun.Properties.Resources.prioridad;
            this.pictureBox3.Location = new System.Drawing.Point(28, 24);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(16, 16);
            this.pictureBox3.TabIndex = 95;
            this.pictureBox3.TabStop = false;
            // 
            // chkPrioridad
            // 
            this.chkPrioridad.AutoHideBorder = false;
            this.chkPrioridad.BackColor = System.Drawing.SystemColors.Window;
            this.chkPrioridad.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.chkPrioridad.ColumnasQueOcupa = 0;
            this.chkPrioridad.Etiqueta = "Prioridad";
            this.chkPrioridad.FilasQueOcupa = 0;
            this.chkPrioridad.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chkPrioridad.Location = new System.Drawing.Point(2, 4);
            this.chkPrioridad.MaxLength = 20;
            this.chkPrioridad.MinimumSize = new System.Drawing.Size(0, 43);
            this.chkPrioridad.Name = "chkPrioridad";
            this.chkPrioridad.Size = new System.Drawing.Size(48, 43);
            this.chkPrioridad.SoloLectura = false;
            this.chkPrioridad.TabIndex = 9;
            this.chkPrioridad.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Check;
            this.chkPrioridad.Valor = false;
            // 
            // pnlFila2
            // 
            this.pnlFila2.Controls.Add(this.pnlUsuario);
            this.pnlFila2.Controls.Add(this.pnlPrecio);
            this.pnlFila2.Controls.Add(this.pnlTiempoPrevisto);
            this.pnlFila2.Controls.Add(this.pnlTiempo);
            this.pnlFila2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFila2.Location = new System.Drawing.Point(0, 49);
            this.pnlFila2.Name = "pnlFila2";
            this.pnlFila2.Size = new System.Drawing.Size(945, 49);
            this.pnlFila2.TabIndex = 1;
            // 
            // pnlUsuario
            // 
            this.pnlUsuario.Controls.Add(this.lblUsuario);
            this.pnlUsuario.Controls.Add(this.txtUsuario);
            this.pnlUsuario.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUsuario.Location = new System.Drawing.Point(371, 0);
            this.pnlUsuario.Name = "pnlUsuario";
            this.pnlUsuario.Size = new System.Drawing.Size(574, 49);
            this.pnlUsuario.TabIndex = 7;
            // 
            // lblUsuario
            // 
            this.lblUsuario.AutoSize = true;
            this.lblUsuario.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblUsuario.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblUsuario.Location = new System.Drawing.Point(7, 4);
            this.lblUsuario.Name = "lblUsuario";
            this.lblUsuario.Size = new System.Drawing.Size(43, 13);
            this.lblUsuario.TabIndex = 7;
            this.lblUsuario.Text = "Usuario";
            // 
            // txtUsuario
            // 
            this.txtUsuario.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUsuario.BackColor = System.Drawing.Color.Transparent;
            this.txtUsuario.ColorBordeTextBox = Comun.Seleccion.ctrlSeleccionUsuarios.EColorBordeTextBox.Gris;
            this.txtUsuario.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.txtUsuario.instancia = null;
            this.txtUsuario.Location = new System.Drawing.Point(5, 23);
            this.txtUsuario.Margin = new System.Windows.Forms.Padding(0);
            this.txtUsuario.MostrarListaUsuarios_OnDblClick = false;
            this.txtUsuario.MostrarListaUsuarios_OnKeyDown = false;
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.numEmpresa = 0;
            this.txtUsuario.Size = new System.Drawing.Size(564, 24);
            this.txtUsuario.TabIndex = 8;
            this.txtUsuario.Usuario = 0;
            this.txtUsuario.UsuarioCambiado += new System.EventHandler(this.txtUsuario_UsuarioCambiado);
            // 
            // pnlPrecio
            // 
            this.pnlPrecio.Controls.Add(this.txtPrecio);
            this.pnlPrecio.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPrecio.Location = new System.Drawing.Point(228, 0);
            this.pnlPrecio.Name = "pnlPrecio";
            this.pnlPrecio.Size = new System.Drawing.Size(143, 49);
            this.pnlPrecio.TabIndex = 9;
            // 
            // txtPrecio
            // 
            this.txtPrecio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPrecio.AutoHideBorder = false;
            this.txtPrecio.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrecio.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtPrecio.ColumnasQueOcupa = 0;
            this.txtPrecio.Etiqueta = "Precio";
            this.txtPrecio.FilasQueOcupa = 0;
            this.txtPrecio.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtPrecio.Location = new System.Drawing.Point(6, 4);
            this.txtPrecio.MaxLength = 20;
            this.txtPrecio.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtPrecio.Name = "txtPrecio";
            this.txtPrecio.Size = new System.Drawing.Size(129, 43);
            this.txtPrecio.SoloLectura = false;
            this.txtPrecio.TabIndex = 5;
            this.txtPrecio.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Importe;
            this.txtPrecio.Valor = 0D;
            // 
            // pnlTiempoPrevisto
            // 
            this.pnlTiempoPrevisto.Controls.Add(this.txtTiempoPrevisto);
            this.pnlTiempoPrevisto.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTiempoPrevisto.Location = new System.Drawing.Point(114, 0);
            this.pnlTiempoPrevisto.Name = "pnlTiempoPrevisto";
            this.pnlTiempoPrevisto.Size = new System.Drawing.Size(114, 49);
            this.pnlTiempoPrevisto.TabIndex = 1;
            // 
            // txtTiempoPrevisto
            // 
            this.txtTiempoPrevisto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTiempoPrevisto.AutoHideBorder = false;
            this.txtTiempoPrevisto.BackColor = System.Drawing.SystemColors.Window;
            this.txtTiempoPrevisto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtTiempoPrevisto.ColumnasQueOcupa = 0;
            this.txtTiempoPrevisto.Etiqueta = "Tiempo Previsto";
            this.txtTiempoPrevisto.FilasQueOcupa = 0;
            this.txtTiempoPrevisto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtTiempoPrevisto.Location = new System.Drawing.Point(4, 4);
            this.txtTiempoPrevisto.MaxLength = 20;
            this.txtTiempoPrevisto.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtTiempoPrevisto.Name = "txtTiempoPrevisto";
            this.txtTiempoPrevisto.Size = new System.Drawing.Size(105, 43);
            this.txtTiempoPrevisto.SoloLectura = false;
            this.txtTiempoPrevisto.TabIndex = 4;
            this.txtTiempoPrevisto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Tiempo;
            this.txtTiempoPrevisto.Valor = 0;
            // 
            // pnlTiempo
            // 
            this.pnlTiempo.Controls.Add(this.txtTiempo);
            this.pnlTiempo.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTiempo.Location = new System.Drawing.Point(0, 0);
            this.pnlTiempo.Name = "pnlTiempo";
            this.pnlTiempo.Size = new System.Drawing.Size(114, 49);
            this.pnlTiempo.TabIndex = 0;
            // 
            // txtTiempo
            // 
            this.txtTiempo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTiempo.AutoHideBorder = false;
            this.txtTiempo.BackColor = System.Drawing.SystemColors.Window;
            this.txtTiempo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtTiempo.ColumnasQueOcupa = 0;
            this.txtTiempo.Etiqueta = "Tiempo";
            this.txtTiempo.FilasQueOcupa = 0;
            this.txtTiempo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtTiempo.Location = new System.Drawing.Point(4, 4);
            this.txtTiempo.MaxLength = 20;
            this.txtTiempo.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtTiempo.Name = "txtTiempo";
            this.txtTiempo.Size = new System.Drawing.Size(104, 43);
            this.txtTiempo.SoloLectura = false;
            this.txtTiempo.TabIndex = 3;
            this.txtTiempo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Tiempo;
            this.txtTiempo.Valor = 0;
            // 
            // pnlFila1
            // 
            this.pnlFila1.Controls.Add(this.pnlActuacion);
            this.pnlFila1.Controls.Add(this.pnlReferencia);
            this.pnlFila1.Controls.Add(this.pnlOrden);
            this.pnlFila1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFila1.Location = new System.Drawing.Point(0, 0);
            this.pnlFila1.Name = "pnlFila1";
            this.pnlFila1.Size = new System.Drawing.Size(945, 49);
            this.pnlFila1.TabIndex = 0;
            // 
            // pnlActuacion
            // 
            this.pnlActuacion.Controls.Add(this.txtActuacion);
            this.pnlActuacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlActuacion.Location = new System.Drawing.Point(228, 0);
            this.pnlActuacion.Name = "pnlActuacion";
            this.pnlActuacion.Size = new System.Drawing.Size(717, 49);
            this.pnlActuacion.TabIndex = 3;
            // 
            // txtActuacion
            // 
            this.txtActuacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtActuacion.AutoHideBorder = false;
            this.txtActuacion.BackColor = System.Drawing.SystemColors.Window;
            this.txtActuacion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtActuacion.ColumnasQueOcupa = 0;
            this.txtActuacion.Etiqueta = "Descripción";
            this.txtActuacion.FilasQueOcupa = 0;
            this.txtActuacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtActuacion.Location = new System.Drawing.Point(4, 4);
            this.txtActuacion.MaxLength = 250;
            this.txtActuacion.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtActuacion.Name = "txtActuacion";
            this.txtActuacion.Size = new System.Drawing.Size(708, 43);
            this.txtActuacion.SoloLectura = false;
            this.txtActuacion.TabIndex = 2;
            this.txtActuacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtActuacion.Valor = "";
            // 
            // pnlReferencia
            // 
            this.pnlReferencia.Controls.Add(this.txtReferencia);
            this.pnlReferencia.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlReferencia.Location = new System.Drawing.Point(114, 0);
            this.pnlReferencia.Name = "pnlReferencia";
            this.pnlReferencia.Size = new System.Drawing.Size(114, 49);
            this.pnlReferencia.TabIndex = 2;
            // 
            // txtReferencia
            // 
            this.txtReferencia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtReferencia.AutoHideBorder = false;
            this.txtReferencia.BackColor = System.Drawing.SystemColors.Window;
            this.txtReferencia.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtReferencia.ColumnasQueOcupa = 0;
            this.txtReferencia.Etiqueta = "Referencia";
            this.txtReferencia.FilasQueOcupa = 0;
            this.txtReferencia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtReferencia.Location = new System.Drawing.Point(4, 4);
            this.txtReferencia.MaxLength = 20;
            this.txtReferencia.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtReferencia.Name = "txtReferencia";
            this.txtReferencia.Size = new System.Drawing.Size(104, 43);
            this.txtReferencia.SoloLectura = false;
            this.txtReferencia.TabIndex = 1;
            this.txtReferencia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtReferencia.Valor = "";
            // 
            // pnlOrden
            // 
            this.pnlOrden.Controls.Add(this.txtOrden);
            this.pnlOrden.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlOrden.Location = new System.Drawing.Point(0, 0);
            this.pnlOrden.Name = "pnlOrden";
            this.pnlOrden.Size = new System.Drawing.Size(114, 49);
            this.pnlOrden.TabIndex = 1;
            // 
            // txtOrden
            // 
            this.txtOrden.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOrden.AutoHideBorder = false;
            this.txtOrden.BackColor = System.Drawing.SystemColors.Window;
            this.txtOrden.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtOrden.ColumnasQueOcupa = 0;
            this.txtOrden.Etiqueta = "Orden";
            this.txtOrden.FilasQueOcupa = 0;
            this.txtOrden.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtOrden.Location = new System.Drawing.Point(4, 4);
            this.txtOrden.MaxLength = 20;
            this.txtOrden.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtOrden.Name = "txtOrden";
            this.txtOrden.Size = new System.Drawing.Size(110, 43);
            this.txtOrden.SoloLectura = false;
            this.txtOrden.TabIndex = 0;
            this.txtOrden.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtOrden.Valor = "";
            // 
            // pnlPestañas
            // 
            this.pnlPestañas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPestañas.BackColor = System.Drawing.Color.White;
            this.pnlPestañas.Controls.Add(this.tabPestañas);
            this.pnlPestañas.Location = new System.Drawing.Point(13, 237);
            this.pnlPestañas.Name = "pnlPestañas";
            this.pnlPestañas.Size = new System.Drawing.Size(945, 0);
            this.pnlPestañas.TabIndex = 1;
            this.pnlPestañas.Visible = false;
            // 
            // tabPestañas
            // 
            this.tabPestañas.AllowDrop = true;
            this.tabPestañas.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tabPestañas.Appearance.Options.UseBackColor = true;
            this.tabPestañas.ClaveRegistro = "Comun\\Historial\\frmEditarActuacionPredefinida\\tabPestañas";
            this.tabPestañas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPestañas.Location = new System.Drawing.Point(0, 0);
            this.tabPestañas.LookAndFeel.SkinName = "WelleToBotones";
            this.tabPestañas.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabPestañas.Name = "tabPestañas";
            this.tabPestañas.SelectedTabPage = this.tabNotas;
            this.tabPestañas.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.tabPestañas.Size = new System.Drawing.Size(945, 0);
            this.tabPestañas.TabIndex = 21;
            this.tabPestañas.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabNotas,
            this.tabOpcionesAutomaticas,
            this.tabConceptos,
            this.tabAdjuntos,
            this.tabEnviosAutomaticos,
            this.tabValoraciones,
            this.tabCostes,
            this.tabNotas2,
            this.tabNotas3,
            this.tabNotas4,
            this.tabNotas5,
            this.tabNotas6,
            this.tabReservaOnlinePredef});
            // 
            // tabNotas
            // 
            this.tabNotas.Controls.Add(this.pnlPestañaNotas1);
            this.tabNotas.Name = "tabNotas";
            this.tabNotas.PageVisible = false;
            this.tabNotas.Size = new System.Drawing.Size(945, 0);
            this.tabNotas.Text = "Notas";
            this.tabNotas.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlPestañaNotas1
            // 
            this.pnlPestañaNotas1.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaNotas1.mostrarBtnArchivar = false;
            this.pnlPestañaNotas1.Name = "pnlPestañaNotas1";
            this.pnlPestañaNotas1.Size = new System.Drawing.Size(916, 346);
            this.pnlPestañaNotas1.TabIndex = 1;
            this.pnlPestañaNotas1.TituloNotasMaximizda = "";
            // 
            // tabOpcionesAutomaticas
            // 
            this.tabOpcionesAutomaticas.Controls.Add(this.pnlOpcionesAutomaticas);
            this.tabOpcionesAutomaticas.Name = "tabOpcionesAutomaticas";
            this.tabOpcionesAutomaticas.Size = new System.Drawing.Size(945, 0);
            this.tabOpcionesAutomaticas.Text = "Opciones Automáticas";
            this.tabOpcionesAutomaticas.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlOpcionesAutomaticas
            // 
            this.pnlOpcionesAutomaticas.AutoScroll = true;
            this.pnlOpcionesAutomaticas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOpcionesAutomaticas.Location = new System.Drawing.Point(0, 0);
            this.pnlOpcionesAutomaticas.Name = "pnlOpcionesAutomaticas";
            this.pnlOpcionesAutomaticas.Size = new System.Drawing.Size(945, 0);
            this.pnlOpcionesAutomaticas.TabIndex = 0;
            this.pnlOpcionesAutomaticas.CambioComboPrecio += new System.EventHandler(this.pnlOpcionesAutomaticas_CambioComboPrecio);
            this.pnlOpcionesAutomaticas.CambioTextPrecio += new System.EventHandler(this.pnlOpcionesAutomaticas_CambioTextPrecio);
            // 
            // tabConceptos
            // 
            this.tabConceptos.Controls.Add(this.pnlPestañaConceptos);
            this.tabConceptos.Name = "tabConceptos";
            this.tabConceptos.Size = new System.Drawing.Size(945, 0);
            this.tabConceptos.Text = "Conceptos";
            this.tabConceptos.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlPestañaConceptos
            // 
            this.pnlPestañaConceptos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaConceptos.esEditarActuacion = false;
            this.pnlPestañaConceptos.EstiloBotonesGrid = Comun.Historial.Pestañas.pnlPestañaConceptos.EstiloBotones.SoloImagen;
            this.pnlPestañaConceptos.IdTarifa = null;
            this.pnlPestañaConceptos.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaConceptos.Name = "pnlPestañaConceptos";
            this.pnlPestañaConceptos.Size = new System.Drawing.Size(945, 0);
            this.pnlPestañaConceptos.TabIndex = 0;
            // 
            // tabAdjuntos
            // 
            this.tabAdjuntos.Controls.Add(this.pnlPestañaDocumentacion);
            this.tabAdjuntos.Name = "tabAdjuntos";
            this.tabAdjuntos.Size = new System.Drawing.Size(945, 0);
            this.tabAdjuntos.Tag = "1";
            this.tabAdjuntos.Text = "Adjuntos";
            this.tabAdjuntos.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlPestañaDocumentacion
            // 
            this.pnlPestañaDocumentacion.BackColor = System.Drawing.Color.White;
            this.pnlPestañaDocumentacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaDocumentacion.ForzarVersionado = false;
            this.pnlPestañaDocumentacion.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaDocumentacion.MostrarFiltros = Comun.Expedientes.Pestañas.pnlPestañaDocumentacion.EMostrarFiltros.BotonFiltrar;
            this.pnlPestañaDocumentacion.MostrarMenuAltas = false;
            this.pnlPestañaDocumentacion.Name = "pnlPestañaDocumentacion";
            this.pnlPestañaDocumentacion.RecargarSiempre = true;
            this.pnlPestañaDocumentacion.Size = new System.Drawing.Size(945, 0);
            this.pnlPestañaDocumentacion.TabIndex = 0;
            this.pnlPestañaDocumentacion.UnificarAdjuntos = false;
            this.pnlPestañaDocumentacion.VersionadoEnMemoria = false;
            this.pnlPestañaDocumentacion.visibilidadBotonesPoderes = true;
            // 
            // tabEnviosAutomaticos
            // 
            this.tabEnviosAutomaticos.Controls.Add(this.subtabEnviosAutomaticos);
            this.tabEnviosAutomaticos.Name = "tabEnviosAutomaticos";
            this.tabEnviosAutomaticos.Size = new System.Drawing.Size(945, 0);
            this.tabEnviosAutomaticos.Text = "Correos automáticos";
            this.tabEnviosAutomaticos.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // subtabEnviosAutomaticos
            // 
            this.subtabEnviosAutomaticos.AllowDrop = true;
            this.subtabEnviosAutomaticos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.subtabEnviosAutomaticos.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.subtabEnviosAutomaticos.Appearance.Options.UseBackColor = true;
            this.subtabEnviosAutomaticos.ClaveRegistro = "devenv\\Form\\mnTabControl1";
            this.subtabEnviosAutomaticos.Location = new System.Drawing.Point(0, 0);
            this.subtabEnviosAutomaticos.LookAndFeel.SkinName = "WelleToBotones";
            this.subtabEnviosAutomaticos.LookAndFeel.UseDefaultLookAndFeel = false;
            this.subtabEnviosAutomaticos.Name = "subtabEnviosAutomaticos";
            this.subtabEnviosAutomaticos.SelectedTabPage = this.tabRecordatorios;
            this.subtabEnviosAutomaticos.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.subtabEnviosAutomaticos.Size = new System.Drawing.Size(835, 593);
            this.subtabEnviosAutomaticos.TabIndex = 1;
            this.subtabEnviosAutomaticos.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabRecordatorios,
            this.tabInformes});
            // 
            // tabRecordatorios
            // 
            this.tabRecordatorios.AutoScroll = true;
            this.tabRecordatorios.Controls.Add(this.pnlRecordatorios);
            this.tabRecordatorios.Name = "tabRecordatorios";
            this.tabRecordatorios.Size = new System.Drawing.Size(835, 563);
            this.tabRecordatorios.Text = "Recordatorios";
            this.tabRecordatorios.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlRecordatorios
            // 
            this.pnlRecordatorios.AutoScroll = true;
            this.pnlRecordatorios.AutoScrollMargin = new System.Drawing.Size(0, 10);
            this.pnlRecordatorios.BackColor = System.Drawing.Color.White;
            this.pnlRecordatorios.configuracion = null;
            this.pnlRecordatorios.instancia = null;
            this.pnlRecordatorios.Location = new System.Drawing.Point(0, 0);
            this.pnlRecordatorios.MinimumSize = new System.Drawing.Size(791, 0);
            this.pnlRecordatorios.Name = "pnlRecordatorios";
            this.pnlRecordatorios.numEmpresa = 0;
            this.pnlRecordatorios.Operador = null;
            this.pnlRecordatorios.Padding = new System.Windows.Forms.Padding(0, 0, 5, 5);
            this.pnlRecordatorios.Size = new System.Drawing.Size(832, 264);
            this.pnlRecordatorios.TabIndex = 0;
            this.pnlRecordatorios.tipoPlantilla = default(Modelo.Plantillas.tipoPlantilla);
            // 
            // tabInformes
            // 
            this.tabInformes.AutoScroll = true;
            this.tabInformes.Controls.Add(this.pnlInformesAutomaticos);
            this.tabInformes.Name = "tabInformes";
            this.tabInformes.Size = new System.Drawing.Size(835, 563);
            this.tabInformes.Text = "Informes";
            this.tabInformes.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlInformesAutomaticos
            // 
            this.pnlInformesAutomaticos.AutoScroll = true;
            this.pnlInformesAutomaticos.AutoScrollMargin = new System.Drawing.Size(0, 10);
            this.pnlInformesAutomaticos.Location = new System.Drawing.Point(0, 0);
            this.pnlInformesAutomaticos.Name = "pnlInformesAutomaticos";
            this.pnlInformesAutomaticos.Size = new System.Drawing.Size(832, 205);
            this.pnlInformesAutomaticos.TabIndex = 0;
            // 
            // tabValoraciones
            // 
            this.tabValoraciones.Controls.Add(this.solicitudValoracionesActuacionCliente);
            this.tabValoraciones.Name = "tabValoraciones";
            this.tabValoraciones.Size = new System.Drawing.Size(945, 0);
            this.tabValoraciones.Text = "Valoraciones";
            this.tabValoraciones.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // solicitudValoracionesActuacionCliente
            // 
            this.solicitudValoracionesActuacionCliente.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.solicitudValoracionesActuacionCliente.Location = new System.Drawing.Point(0, 14);
            this.solicitudValoracionesActuacionCliente.Name = "solicitudValoracionesActuacionCliente";
            this.solicitudValoracionesActuacionCliente.Size = new System.Drawing.Size(832, 208);
            this.solicitudValoracionesActuacionCliente.TabIndex = 2;
            // 
            // tabCostes
            // 
            this.tabCostes.Controls.Add(this.pnlCostes);
            this.tabCostes.Name = "tabCostes";
            this.tabCostes.Size = new System.Drawing.Size(945, 0);
            this.tabCostes.Text = "Costes";
            this.tabCostes.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlCostes
            // 
            this.pnlCostes.AutoScroll = true;
            this.pnlCostes.AutoSize = true;
            this.pnlCostes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlCostes.Coste = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.pnlCostes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCostes.Location = new System.Drawing.Point(0, 0);
            this.pnlCostes.Name = "pnlCostes";
            this.pnlCostes.PorRetencion = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.pnlCostes.Precio = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.pnlCostes.Size = new System.Drawing.Size(945, 0);
            this.pnlCostes.TabIndex = 0;
            // 
            // tabNotas2
            // 
            this.tabNotas2.Controls.Add(this.pnlPestañaNotas2);
            this.tabNotas2.Name = "tabNotas2";
            this.tabNotas2.PageVisible = false;
            this.tabNotas2.Size = new System.Drawing.Size(945, 0);
            this.tabNotas2.Text = "Notas 2";
            this.tabNotas2.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlPestañaNotas2
            // 
            this.pnlPestañaNotas2.Location = new System.Drawing.Point(-3, -3);
            this.pnlPestañaNotas2.mostrarBtnArchivar = false;
            this.pnlPestañaNotas2.Name = "pnlPestañaNotas2";
            this.pnlPestañaNotas2.Size = new System.Drawing.Size(916, 346);
            this.pnlPestañaNotas2.TabIndex = 2;
            this.pnlPestañaNotas2.TituloNotasMaximizda = "";
            // 
            // tabNotas3
            // 
            this.tabNotas3.Controls.Add(this.pnlPestañaNotas3);
            this.tabNotas3.Name = "tabNotas3";
            this.tabNotas3.PageVisible = false;
            this.tabNotas3.Size = new System.Drawing.Size(945, 0);
            this.tabNotas3.Text = "Notas 3";
            this.tabNotas3.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlPestañaNotas3
            // 
            this.pnlPestañaNotas3.Location = new System.Drawing.Point(-3, -3);
            this.pnlPestañaNotas3.mostrarBtnArchivar = false;
            this.pnlPestañaNotas3.Name = "pnlPestañaNotas3";
            this.pnlPestañaNotas3.Size = new System.Drawing.Size(916, 346);
            this.pnlPestañaNotas3.TabIndex = 2;
            this.pnlPestañaNotas3.TituloNotasMaximizda = "";
            // 
            // tabNotas4
            // 
            this.tabNotas4.Controls.Add(this.pnlPestañaNotas4);
            this.tabNotas4.Name = "tabNotas4";
            this.tabNotas4.PageVisible = false;
            this.tabNotas4.Size = new System.Drawing.Size(945, 0);
            this.tabNotas4.Text = "Notas 4";
            this.tabNotas4.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlPestañaNotas4
            // 
            this.pnlPestañaNotas4.Location = new System.Drawing.Point(-3, -3);
            this.pnlPestañaNotas4.mostrarBtnArchivar = false;
            this.pnlPestañaNotas4.Name = "pnlPestañaNotas4";
            this.pnlPestañaNotas4.Size = new System.Drawing.Size(916, 346);
            this.pnlPestañaNotas4.TabIndex = 2;
            this.pnlPestañaNotas4.TituloNotasMaximizda = "";
            // 
            // tabNotas5
            // 
            this.tabNotas5.Controls.Add(this.pnlPestañaNotas5);
            this.tabNotas5.Name = "tabNotas5";
            this.tabNotas5.PageVisible = false;
            this.tabNotas5.Size = new System.Drawing.Size(945, 0);
            this.tabNotas5.Text = "Notas 5";
            this.tabNotas5.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlPestañaNotas5
            // 
            this.pnlPestañaNotas5.Location = new System.Drawing.Point(-3, -3);
            this.pnlPestañaNotas5.mostrarBtnArchivar = false;
            this.pnlPestañaNotas5.Name = "pnlPestañaNotas5";
            this.pnlPestañaNotas5.Size = new System.Drawing.Size(916, 346);
            this.pnlPestañaNotas5.TabIndex = 2;
            this.pnlPestañaNotas5.TituloNotasMaximizda = "";
            // 
            // tabNotas6
            // 
            this.tabNotas6.Controls.Add(this.pnlPestañaNotas6);
            this.tabNotas6.Name = "tabNotas6";
            this.tabNotas6.PageVisible = false;
            this.tabNotas6.Size = new System.Drawing.Size(945, 0);
            this.tabNotas6.Text = "Notas 6";
            this.tabNotas6.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlPestañaNotas6
            // 
            this.pnlPestañaNotas6.Location = new System.Drawing.Point(-3, -3);
            this.pnlPestañaNotas6.mostrarBtnArchivar = false;
            this.pnlPestañaNotas6.Name = "pnlPestañaNotas6";
            this.pnlPestañaNotas6.Size = new System.Drawing.Size(916, 346);
            this.pnlPestañaNotas6.TabIndex = 2;
            this.pnlPestañaNotas6.TituloNotasMaximizda = "";
            // 
            // tabReservaOnlinePredef
            // 
            this.tabReservaOnlinePredef.Controls.Add(this.pnlReservaOnlinePredef);
            this.tabReservaOnlinePredef.Name = "tabReservaOnline";
            this.tabReservaOnlinePredef.Size = new System.Drawing.Size(945, 0);
            this.tabReservaOnlinePredef.Text = "Reserva Online";
            this.tabReservaOnlinePredef.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlReservaOnlinePredef
            // 
            this.pnlReservaOnlinePredef.BackColor = System.Drawing.Color.White;
            this.pnlReservaOnlinePredef.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlReservaOnlinePredef.Location = new System.Drawing.Point(0, 0);
            this.pnlReservaOnlinePredef.Name = "pnlReservaActuPredef";
            this.pnlReservaOnlinePredef.Size = new System.Drawing.Size(945, 0);
            this.pnlReservaOnlinePredef.TabIndex = 5;
            // 
            // frmEditarActuacionPredefinida
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(970, 280);
            this.Controls.Add(this.pnlPestañas);
            this.Controls.Add(this.pnlDatos);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Estilo = Controles.IxraLix.LorreVik.EEstilo.Dialogo;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditarActuacionPredefinida";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmEditarActuacionPredefinida";
            this.Load += new System.EventHandler(this.frmEditarActuacionPredefinida_Load);
            this.pnlDatos.ResumeLayout(false);
            this.pnlDatos.PerformLayout();
            this.pnlFila4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnlFila3.ResumeLayout(false);
            this.pnlTipoActuacion.ResumeLayout(false);
            this.pnlAula.ResumeLayout(false);
            this.pnlTipoPlazo.ResumeLayout(false);
            this.pnlColor.ResumeLayout(false);
            this.pnlAviso.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgAviso)).EndInit();
            this.pnlWeb.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgWeb)).EndInit();
            this.pnlFacturar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgFacturar)).EndInit();
            this.pnlTR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgTR)).EndInit();
            this.pnlAgenda.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgAgenda)).EndInit();
            this.pnlPrioridad.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.pnlFila2.ResumeLayout(false);
            this.pnlUsuario.ResumeLayout(false);
            this.pnlUsuario.PerformLayout();
            this.pnlPrecio.ResumeLayout(false);
            this.pnlTiempoPrevisto.ResumeLayout(false);
            this.pnlTiempo.ResumeLayout(false);
            this.pnlFila1.ResumeLayout(false);
            this.pnlActuacion.ResumeLayout(false);
            this.pnlReferencia.ResumeLayout(false);
            this.pnlOrden.ResumeLayout(false);
            this.pnlPestañas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPestañas)).EndInit();
            this.tabPestañas.ResumeLayout(false);
            this.tabNotas.ResumeLayout(false);
            this.tabOpcionesAutomaticas.ResumeLayout(false);
            this.tabConceptos.ResumeLayout(false);
            this.tabAdjuntos.ResumeLayout(false);
            this.tabEnviosAutomaticos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.subtabEnviosAutomaticos)).EndInit();
            this.subtabEnviosAutomaticos.ResumeLayout(false);
            this.tabRecordatorios.ResumeLayout(false);
            this.tabInformes.ResumeLayout(false);
            this.tabValoraciones.ResumeLayout(false);
            this.tabCostes.ResumeLayout(false);
            this.tabCostes.PerformLayout();
            this.tabNotas2.ResumeLayout(false);
            this.tabNotas3.ResumeLayout(false);
            this.tabNotas4.ResumeLayout(false);
            this.tabNotas5.ResumeLayout(false);
            this.tabNotas6.ResumeLayout(false);
            this.tabReservaOnlinePredef.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private System.Windows.Forms.Panel pnlDatos;
        private System.Windows.Forms.Panel pnlFila1;
        private System.Windows.Forms.Panel pnlActuacion;
        private System.Windows.Forms.Panel pnlOrden;
        private System.Windows.Forms.Panel pnlFila2;
        private System.Windows.Forms.Panel pnlUsuario;
        private System.Windows.Forms.Panel pnlTiempoPrevisto;
        private System.Windows.Forms.Panel pnlTiempo;
        private System.Windows.Forms.Label lblUsuario;
        private Comun.Seleccion.ctrlSeleccionUsuarios txtUsuario;
        private System.Windows.Forms.PictureBox imgAviso;
        private System.Windows.Forms.Panel pnlReferencia;
        private System.Windows.Forms.Panel pnlAviso;
        private System.Windows.Forms.Panel pnlPestañas;
        private System.Windows.Forms.Panel pnlFila3;
        private Controles.IxraLix.MNTabControl tabPestañas;
        private DevExpress.XtraTab.XtraTabPage tabNotas;
        private System.Windows.Forms.Panel pnlPrioridad;
        private System.Windows.Forms.PictureBox imgAgenda;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Panel pnlWeb;
        private System.Windows.Forms.PictureBox imgWeb;
        private System.Windows.Forms.Panel pnlFacturar;
        private System.Windows.Forms.PictureBox imgFacturar;
        private System.Windows.Forms.Panel pnlAgenda;
        private System.Windows.Forms.Panel pnlColor;
        private System.Windows.Forms.Panel pnlTipoActuacion;
        private System.Windows.Forms.Panel pnlAula;
        private DevExpress.XtraTab.XtraTabPage tabOpcionesAutomaticas;
        private DevExpress.XtraTab.XtraTabPage tabConceptos;
        private Comun.Historial.Pestañas.pnlPestañaConceptos pnlPestañaConceptos;
        private System.Windows.Forms.Panel pnlTipoPlazo;
        private Comun.Historial.Pestañas.pnlOpcionesAutomaticas pnlOpcionesAutomaticas;
        private Controles.MNCampo txtOrden;
        private Controles.MNCampo txtReferencia;
        private Controles.MNCampo txtActuacion;
        private Controles.MNCampo cmbColor;
        private Controles.MNCampo cboTipoPlazo;
        private Controles.MNCampo txtAula;
        private Controles.MNCampo txtTipoActuacion;
        private Controles.MNCampo txtTiempo;
        private Controles.MNCampo txtTiempoPrevisto;
        private Controles.MNCampo chkPrioridad;
        private Controles.MNCampo chkWeb;
        private Controles.MNCampo chkFacturar;
        private Controles.MNCampo chkAgenda;
        private Controles.MNCampo chkAviso;
        private Controles.MNCampo txtEmergente;
        private System.Windows.Forms.Panel pnlTR;
        private System.Windows.Forms.PictureBox imgTR;
        private Controles.MNCampo chkTR;
        private DevExpress.XtraTab.XtraTabPage tabAdjuntos;
        private Comun.Expedientes.Pestañas.pnlPestañaDocumentacion pnlPestañaDocumentacion;
        private DevExpress.XtraTab.XtraTabPage tabEnviosAutomaticos;
        private Controles.IxraLix.MNTabControl subtabEnviosAutomaticos;
        private DevExpress.XtraTab.XtraTabPage tabRecordatorios;
        private DevExpress.XtraTab.XtraTabPage tabInformes;
        private Comun.Historial.Pestañas.pnlInformesAutomaticos pnlInformesAutomaticos;
        private DevExpress.XtraTab.XtraTabPage tabValoraciones;
        private SolicitudValoraciones solicitudValoracionesActuacionCliente;
        private XtraTabWithButtons.XtraTabPageDescendant tabCostes;
        private Comun.Historial.Pestañas.pnlCostes pnlCostes;
        private Recordatorios pnlRecordatorios;
        private System.Windows.Forms.LinkLabel lklblOpcionesAvanzadas;
        private System.Windows.Forms.Panel pnlPrecio;
        private Controles.MNCampo txtPrecio;
        private DevExpress.XtraTab.XtraTabPage tabNotas2;
        private DevExpress.XtraTab.XtraTabPage tabNotas3;
        private DevExpress.XtraTab.XtraTabPage tabNotas4;
        private DevExpress.XtraTab.XtraTabPage tabNotas5;
        private DevExpress.XtraTab.XtraTabPage tabNotas6;
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas1;
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas2;
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas3;
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas4;
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas5;
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas6;
        private System.Windows.Forms.Panel pnlFila4;
        private System.Windows.Forms.Panel panel2;
        private Controles.MNCampo txtTarifa;
        private XtraTabWithButtons.XtraTabPageDescendant tabReservaOnlinePredef;
        private Comun.Historial.CitaOnline.pnlReservaOnlinePredef pnlReservaOnlinePredef;
    }
}
