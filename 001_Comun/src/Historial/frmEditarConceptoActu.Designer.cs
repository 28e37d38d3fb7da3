namespace Comun.Historial
{
    public  partial class frmEditarConceptoActu : Controles.IxraLix.MNAdjustableForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlDatos = new System.Windows.Forms.Panel();
            this.pnlAlmacen = new System.Windows.Forms.Panel();
            this.pnlUdMedida = new System.Windows.Forms.Panel();
            this.cbxUnidades = new Controles.MNCampo();
            this.pnlLote = new Comun.Artículos.pnlLote();
            this.pnlusuarioycapitulo = new System.Windows.Forms.Panel();
            this.pnlSubcapitulo = new System.Windows.Forms.Panel();
            this.cbSubCapituloConcepto = new Controles.MNCampo();
            this.pnlCapituloConcepto = new System.Windows.Forms.Panel();
            this.cbCapituloConcepto = new Controles.MNCampo();
            this.pnlUsuario = new System.Windows.Forms.Panel();
            this.icodusu = new Controles.MNCampo();
            this.pnlmargenizq = new System.Windows.Forms.Panel();
            this.pnlDatosGenerales = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlImportes = new System.Windows.Forms.FlowLayoutPanel();
            this.txtUnidad = new Controles.MNCampo();
            this.txtPrecioUnidad = new Controles.MNCampo();
            this.txtImporte = new Controles.MNCampo();
            this.cmbPorIva = new Controles.MNCampo();
            this.txtDcto = new Controles.MNCampo();
            this.cbirpf = new Controles.MNCampo();
            this.txtImporteVenta = new Controles.MNCampo();
            this.pnlDatosExpediente = new System.Windows.Forms.Panel();
            this.pnlExpediente = new System.Windows.Forms.Panel();
            this.btnExp = new System.Windows.Forms.Button();
            this.txtExpediente = new Controles.MNCampo();
            this.pnlAlumno = new System.Windows.Forms.Panel();
            this.btnAlumno = new System.Windows.Forms.Button();
            this.txtAlumno = new Controles.MNCampo();
            this.pnlNumExp = new System.Windows.Forms.Panel();
            this.txtIyear = new Controles.MNCampo();
            this.txtNumExp = new Controles.MNCampo();
            this.pnlDescripcion = new System.Windows.Forms.Panel();
            this.pnlDes = new System.Windows.Forms.Panel();
            this.btnDescripcion = new System.Windows.Forms.Button();
            this.txtDescripcion = new Controles.MNCampo();
            this.pnlArea = new System.Windows.Forms.Panel();
            this.cbArea = new Controles.MNCampo();
            this.pnlCobrar = new System.Windows.Forms.Panel();
            this.chkFacturar = new Controles.MNCampo();
            this.pnlReferencia = new System.Windows.Forms.Panel();
            this.txtReferencia = new Controles.MNCampo();
            this.pnlTipoProv = new System.Windows.Forms.Panel();
            this.cbTipoProv = new Controles.MNCampo();
            this.pnlTipo = new System.Windows.Forms.Panel();
            this.comboTipo = new Controles.MNCampo();
            this.pnlFecha = new System.Windows.Forms.Panel();
            this.dtFechaAlta = new Controles.MNCampo();
            this.pnlSuperior = new System.Windows.Forms.Panel();
            this.pnlOpciones = new System.Windows.Forms.Panel();
            this.btnConfiguracion = new System.Windows.Forms.PictureBox();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.richHtmlEditor1 = new Controles.RichHtmlEditor();
            this.mnTabControl1 = new Controles.IxraLix.MNTabControl();
            this.tabNotas = new DevExpress.XtraTab.XtraTabPage();
            this.txtNotas = new Controles.RichHtmlEditor();
            this.tabOtrosDatos = new DevExpress.XtraTab.XtraTabPage();
            this.dtCampo5 = new DevExpress.XtraEditors.DateEdit();
            this.lblCampo1 = new System.Windows.Forms.Label();
            this.txtCampo1 = new System.Windows.Forms.TextBox();
            this.lblCampo3 = new System.Windows.Forms.Label();
            this.lblCampo4 = new System.Windows.Forms.Label();
            this.lblCampo2 = new System.Windows.Forms.Label();
            this.cbxCampo3 = new System.Windows.Forms.ComboBox();
            this.cbxCampo4 = new System.Windows.Forms.ComboBox();
            this.lblCampo5 = new System.Windows.Forms.Label();
            this.txtCampo2 = new System.Windows.Forms.TextBox();
            this.lblCampo6 = new System.Windows.Forms.Label();
            this.dtCampo6 = new DevExpress.XtraEditors.DateEdit();
            this.tabContable = new DevExpress.XtraTab.XtraTabPage();
            this.PnlSuplidos = new System.Windows.Forms.Panel();
            this.lblctacajaprovee = new System.Windows.Forms.Label();
            this.ctaCajaProv = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.ctaContraPartida = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ctaSuplido = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.pnlHonorarios = new System.Windows.Forms.Panel();
            this.pnlHonorarios2 = new System.Windows.Forms.Panel();
            this.ctaIngresoGasto = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.chkProrrata = new System.Windows.Forms.CheckBox();
            this.lblctaiva = new System.Windows.Forms.Label();
            this.lblctairpf = new System.Windows.Forms.Label();
            this.lblCtaIngresoGasto = new System.Windows.Forms.Label();
            this.ctaIVA = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.ctaIRPF = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.pnlCuentaContaFR = new System.Windows.Forms.Panel();
            this.ctaGastoFR = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.lblCtaIvaSopFR = new System.Windows.Forms.Label();
            this.lblIrpfFR = new System.Windows.Forms.Label();
            this.lblCtaGastoFR = new System.Windows.Forms.Label();
            this.ctaIvaSopFR = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.ctaIrpfFR = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.pnlDatosFacRec = new System.Windows.Forms.Panel();
            this.comboPagoProv = new Controles.MNCampo();
            this.txtNumDocumento = new Controles.MNCampo();
            this.txtProveedor = new Controles.MNCampo();
            this.txtCliente = new Controles.MNCampo();
            this.pnlGenerarFactRecProv = new System.Windows.Forms.Panel();
            this.chkGenerarAsientoGasto = new System.Windows.Forms.CheckBox();
            this.chkGenerarAsientoSupProv = new System.Windows.Forms.CheckBox();
            this.chkGenerarFactRecProv = new System.Windows.Forms.CheckBox();
            this.tabContabilidad = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnAranceles = new DevExpress.XtraEditors.SimpleButton();
            this.btnGrabarySeguir = new DevExpress.XtraEditors.SimpleButton();
            this.pnlPestañas = new System.Windows.Forms.Panel();
            this.PnlContenido = new Controles.IxraLix.MNPanel();
            this.mnuConfiguracion = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuVerCampoUsuario = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVerCampoCapituloConcepto = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVerCampoSubcapitulo = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlDatos.SuspendLayout();
            this.pnlAlmacen.SuspendLayout();
            this.pnlUdMedida.SuspendLayout();
            this.pnlusuarioycapitulo.SuspendLayout();
            this.pnlSubcapitulo.SuspendLayout();
            this.pnlCapituloConcepto.SuspendLayout();
            this.pnlUsuario.SuspendLayout();
            this.pnlDatosGenerales.SuspendLayout();
            this.pnlImportes.SuspendLayout();
            this.pnlDatosExpediente.SuspendLayout();
            this.pnlExpediente.SuspendLayout();
            this.pnlAlumno.SuspendLayout();
            this.pnlNumExp.SuspendLayout();
            this.pnlDescripcion.SuspendLayout();
            this.pnlDes.SuspendLayout();
            this.pnlArea.SuspendLayout();
            this.pnlCobrar.SuspendLayout();
            this.pnlReferencia.SuspendLayout();
            this.pnlTipoProv.SuspendLayout();
            this.pnlTipo.SuspendLayout();
            this.pnlFecha.SuspendLayout();
            this.pnlSuperior.SuspendLayout();
            this.pnlOpciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mnTabControl1)).BeginInit();
            this.mnTabControl1.SuspendLayout();
            this.tabNotas.SuspendLayout();
            this.tabOtrosDatos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtCampo5.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCampo5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCampo6.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCampo6.Properties)).BeginInit();
            this.tabContable.SuspendLayout();
            this.PnlSuplidos.SuspendLayout();
            this.pnlHonorarios.SuspendLayout();
            this.pnlHonorarios2.SuspendLayout();
            this.pnlCuentaContaFR.SuspendLayout();
            this.pnlDatosFacRec.SuspendLayout();
            this.pnlGenerarFactRecProv.SuspendLayout();
            this.tabContabilidad.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.pnlPestañas.SuspendLayout();
            this.PnlContenido.SuspendLayout();
            this.mnuConfiguracion.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDatos
            // 
            this.pnlDatos.AutoSize = true;
            this.pnlDatos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlDatos.BackColor = System.Drawing.Color.White;
            this.pnlDatos.Controls.Add(this.pnlAlmacen);
            this.pnlDatos.Controls.Add(this.pnlusuarioycapitulo);
            this.pnlDatos.Controls.Add(this.pnlDatosGenerales);
            this.pnlDatos.Controls.Add(this.pnlSuperior);
            this.pnlDatos.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDatos.Location = new System.Drawing.Point(1, 1);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Size = new System.Drawing.Size(803, 299);
            this.pnlDatos.TabIndex = 0;
            // 
            // pnlAlmacen
            // 
            this.pnlAlmacen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlAlmacen.Controls.Add(this.pnlUdMedida);
            this.pnlAlmacen.Controls.Add(this.pnlLote);
            this.pnlAlmacen.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAlmacen.Location = new System.Drawing.Point(0, 248);
            this.pnlAlmacen.Name = "pnlAlmacen";
            this.pnlAlmacen.Size = new System.Drawing.Size(803, 51);
            this.pnlAlmacen.TabIndex = 2;
            this.pnlAlmacen.Visible = false;
            // 
            // pnlUdMedida
            // 
            this.pnlUdMedida.Controls.Add(this.cbxUnidades);
            this.pnlUdMedida.Location = new System.Drawing.Point(531, 0);
            this.pnlUdMedida.Name = "pnlUdMedida";
            this.pnlUdMedida.Size = new System.Drawing.Size(106, 52);
            this.pnlUdMedida.TabIndex = 0;
            this.pnlUdMedida.Visible = false;
            // 
            // cbxUnidades
            // 
            this.cbxUnidades.AutoHideBorder = false;
            this.cbxUnidades.BackColor = System.Drawing.SystemColors.Window;
            this.cbxUnidades.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cbxUnidades.ColumnasQueOcupa = 0;
            this.cbxUnidades.Etiqueta = "Ud. Medida";
            this.cbxUnidades.FilasQueOcupa = 0;
            this.cbxUnidades.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbxUnidades.Location = new System.Drawing.Point(1, 1);
            this.cbxUnidades.MaxLength = 0;
            this.cbxUnidades.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbxUnidades.Name = "cbxUnidades";
            this.cbxUnidades.Size = new System.Drawing.Size(92, 43);
            this.cbxUnidades.SoloLectura = false;
            this.cbxUnidades.TabIndex = 179;
            this.cbxUnidades.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cbxUnidades.Valor = "";
            this.cbxUnidades.Visible = false;
            // 
            // pnlLote
            // 
            this.pnlLote.bmovstock = ((short?)(0));
            this.pnlLote.bselloteauto = ((short?)(1));
            this.pnlLote.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLote.Enabled = false;
            this.pnlLote.Location = new System.Drawing.Point(0, 0);
            this.pnlLote.lote = "";
            this.pnlLote.Name = "pnlLote";
            this.pnlLote.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pnlLote.Size = new System.Drawing.Size(526, 51);
            this.pnlLote.TabIndex = 0;
            // 
            // pnlusuarioycapitulo
            // 
            this.pnlusuarioycapitulo.Controls.Add(this.pnlSubcapitulo);
            this.pnlusuarioycapitulo.Controls.Add(this.pnlCapituloConcepto);
            this.pnlusuarioycapitulo.Controls.Add(this.pnlUsuario);
            this.pnlusuarioycapitulo.Controls.Add(this.pnlmargenizq);
            this.pnlusuarioycapitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlusuarioycapitulo.Location = new System.Drawing.Point(0, 201);
            this.pnlusuarioycapitulo.Name = "pnlusuarioycapitulo";
            this.pnlusuarioycapitulo.Size = new System.Drawing.Size(803, 47);
            this.pnlusuarioycapitulo.TabIndex = 1;
            // 
            // pnlSubcapitulo
            // 
            this.pnlSubcapitulo.Controls.Add(this.cbSubCapituloConcepto);
            this.pnlSubcapitulo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSubcapitulo.Location = new System.Drawing.Point(519, 0);
            this.pnlSubcapitulo.Name = "pnlSubcapitulo";
            this.pnlSubcapitulo.Size = new System.Drawing.Size(284, 47);
            this.pnlSubcapitulo.TabIndex = 198;
            // 
            // cbSubCapituloConcepto
            // 
            this.cbSubCapituloConcepto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSubCapituloConcepto.AutoHideBorder = false;
            this.cbSubCapituloConcepto.BackColor = System.Drawing.SystemColors.Window;
            this.cbSubCapituloConcepto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cbSubCapituloConcepto.ColumnasQueOcupa = 0;
            this.cbSubCapituloConcepto.Etiqueta = "Subcapítulo";
            this.cbSubCapituloConcepto.FilasQueOcupa = 0;
            this.cbSubCapituloConcepto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbSubCapituloConcepto.Location = new System.Drawing.Point(3, 0);
            this.cbSubCapituloConcepto.MaxLength = 20;
            this.cbSubCapituloConcepto.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbSubCapituloConcepto.Name = "cbSubCapituloConcepto";
            this.cbSubCapituloConcepto.Size = new System.Drawing.Size(267, 47);
            this.cbSubCapituloConcepto.SoloLectura = false;
            this.cbSubCapituloConcepto.TabIndex = 90;
            this.cbSubCapituloConcepto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cbSubCapituloConcepto.Valor = "";
            // 
            // pnlCapituloConcepto
            // 
            this.pnlCapituloConcepto.Controls.Add(this.cbCapituloConcepto);
            this.pnlCapituloConcepto.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlCapituloConcepto.Location = new System.Drawing.Point(245, 0);
            this.pnlCapituloConcepto.Name = "pnlCapituloConcepto";
            this.pnlCapituloConcepto.Size = new System.Drawing.Size(274, 47);
            this.pnlCapituloConcepto.TabIndex = 197;
            // 
            // cbCapituloConcepto
            // 
            this.cbCapituloConcepto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbCapituloConcepto.AutoHideBorder = false;
            this.cbCapituloConcepto.BackColor = System.Drawing.SystemColors.Window;
            this.cbCapituloConcepto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cbCapituloConcepto.ColumnasQueOcupa = 0;
            this.cbCapituloConcepto.Etiqueta = "Capítulo";
            this.cbCapituloConcepto.FilasQueOcupa = 0;
            this.cbCapituloConcepto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbCapituloConcepto.Location = new System.Drawing.Point(3, 0);
            this.cbCapituloConcepto.MaxLength = 20;
            this.cbCapituloConcepto.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbCapituloConcepto.Name = "cbCapituloConcepto";
            this.cbCapituloConcepto.Size = new System.Drawing.Size(267, 47);
            this.cbCapituloConcepto.SoloLectura = false;
            this.cbCapituloConcepto.TabIndex = 90;
            this.cbCapituloConcepto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cbCapituloConcepto.Valor = "";
            // 
            // pnlUsuario
            // 
            this.pnlUsuario.Controls.Add(this.icodusu);
            this.pnlUsuario.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlUsuario.Location = new System.Drawing.Point(10, 0);
            this.pnlUsuario.Name = "pnlUsuario";
            this.pnlUsuario.Size = new System.Drawing.Size(235, 47);
            this.pnlUsuario.TabIndex = 196;
            // 
            // icodusu
            // 
            this.icodusu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.icodusu.AutoHideBorder = false;
            this.icodusu.BackColor = System.Drawing.SystemColors.Window;
            this.icodusu.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.icodusu.ColumnasQueOcupa = 0;
            this.icodusu.Etiqueta = "Usuario";
            this.icodusu.FilasQueOcupa = 0;
            this.icodusu.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.icodusu.Location = new System.Drawing.Point(3, 0);
            this.icodusu.MaxLength = 0;
            this.icodusu.MinimumSize = new System.Drawing.Size(0, 43);
            this.icodusu.Name = "icodusu";
            this.icodusu.Size = new System.Drawing.Size(228, 47);
            this.icodusu.SoloLectura = false;
            this.icodusu.TabIndex = 195;
            this.icodusu.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.icodusu.Valor = "";
            // 
            // pnlmargenizq
            // 
            this.pnlmargenizq.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlmargenizq.Location = new System.Drawing.Point(0, 0);
            this.pnlmargenizq.Name = "pnlmargenizq";
            this.pnlmargenizq.Size = new System.Drawing.Size(10, 47);
            this.pnlmargenizq.TabIndex = 196;
            // 
            // pnlDatosGenerales
            // 
            this.pnlDatosGenerales.AutoSize = true;
            this.pnlDatosGenerales.Controls.Add(this.panel1);
            this.pnlDatosGenerales.Controls.Add(this.pnlImportes);
            this.pnlDatosGenerales.Controls.Add(this.pnlDatosExpediente);
            this.pnlDatosGenerales.Controls.Add(this.pnlDescripcion);
            this.pnlDatosGenerales.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDatosGenerales.Location = new System.Drawing.Point(0, 35);
            this.pnlDatosGenerales.Name = "pnlDatosGenerales";
            this.pnlDatosGenerales.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pnlDatosGenerales.Size = new System.Drawing.Size(803, 166);
            this.pnlDatosGenerales.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 165);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(803, 1);
            this.panel1.TabIndex = 6;
            // 
            // pnlImportes
            // 
            this.pnlImportes.AutoSize = true;
            this.pnlImportes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlImportes.Controls.Add(this.txtUnidad);
            this.pnlImportes.Controls.Add(this.txtPrecioUnidad);
            this.pnlImportes.Controls.Add(this.txtImporte);
            this.pnlImportes.Controls.Add(this.cmbPorIva);
            this.pnlImportes.Controls.Add(this.txtDcto);
            this.pnlImportes.Controls.Add(this.cbirpf);
            this.pnlImportes.Controls.Add(this.txtImporteVenta);
            this.pnlImportes.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlImportes.Location = new System.Drawing.Point(0, 107);
            this.pnlImportes.Name = "pnlImportes";
            this.pnlImportes.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.pnlImportes.Size = new System.Drawing.Size(803, 58);
            this.pnlImportes.TabIndex = 1;
            // 
            // txtUnidad
            // 
            this.txtUnidad.AutoHideBorder = false;
            this.txtUnidad.BackColor = System.Drawing.SystemColors.Window;
            this.txtUnidad.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtUnidad.ColumnasQueOcupa = 0;
            this.txtUnidad.Decimales = 0;
            this.txtUnidad.Etiqueta = "Unidades";
            this.txtUnidad.FilasQueOcupa = 0;
            this.txtUnidad.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtUnidad.Location = new System.Drawing.Point(13, 3);
            this.txtUnidad.MaxLength = 0;
            this.txtUnidad.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtUnidad.Name = "txtUnidad";
            this.txtUnidad.Size = new System.Drawing.Size(103, 52);
            this.txtUnidad.SoloLectura = false;
            this.txtUnidad.TabIndex = 0;
            this.txtUnidad.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TextoNumerico;
            this.txtUnidad.Valor = ((object)(1));
            // 
            // txtPrecioUnidad
            // 
            this.txtPrecioUnidad.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPrecioUnidad.AutoHideBorder = false;
            this.txtPrecioUnidad.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrecioUnidad.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtPrecioUnidad.ColumnasQueOcupa = 0;
            this.txtPrecioUnidad.Decimales = 2;
            this.txtPrecioUnidad.Etiqueta = "Precio Unidad";
            this.txtPrecioUnidad.FilasQueOcupa = 0;
            this.txtPrecioUnidad.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtPrecioUnidad.Location = new System.Drawing.Point(122, 3);
            this.txtPrecioUnidad.MaxLength = 0;
            this.txtPrecioUnidad.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtPrecioUnidad.Name = "txtPrecioUnidad";
            this.txtPrecioUnidad.Size = new System.Drawing.Size(119, 52);
            this.txtPrecioUnidad.SoloLectura = false;
            this.txtPrecioUnidad.TabIndex = 1;
            this.txtPrecioUnidad.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TextoDecimal;
            this.txtPrecioUnidad.Valor = null;
            // 
            // txtImporte
            // 
            this.txtImporte.AutoHideBorder = false;
            this.txtImporte.BackColor = System.Drawing.SystemColors.Window;
            this.txtImporte.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtImporte.ColumnasQueOcupa = 0;
            this.txtImporte.Decimales = 2;
            this.txtImporte.Etiqueta = "Importe";
            this.txtImporte.FilasQueOcupa = 0;
            this.txtImporte.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtImporte.Location = new System.Drawing.Point(247, 3);
            this.txtImporte.MaxLength = 0;
            this.txtImporte.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtImporte.Name = "txtImporte";
            this.txtImporte.Size = new System.Drawing.Size(109, 52);
            this.txtImporte.SoloLectura = false;
            this.txtImporte.TabIndex = 2;
            this.txtImporte.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TextoDecimal;
            this.txtImporte.Valor = null;
            // 
            // cmbPorIva
            // 
            this.cmbPorIva.AutoHideBorder = false;
            this.cmbPorIva.BackColor = System.Drawing.SystemColors.Window;
            this.cmbPorIva.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cmbPorIva.ColumnasQueOcupa = 0;
            this.cmbPorIva.Etiqueta = "%IVA";
            this.cmbPorIva.FilasQueOcupa = 0;
            this.cmbPorIva.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cmbPorIva.Location = new System.Drawing.Point(362, 3);
            this.cmbPorIva.MaxLength = 0;
            this.cmbPorIva.MinimumSize = new System.Drawing.Size(0, 43);
            this.cmbPorIva.Name = "cmbPorIva";
            this.cmbPorIva.Size = new System.Drawing.Size(100, 52);
            this.cmbPorIva.SoloLectura = false;
            this.cmbPorIva.TabIndex = 3;
            this.cmbPorIva.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cmbPorIva.Valor = "";
            // 
            // txtDcto
            // 
            this.txtDcto.AutoHideBorder = false;
            this.txtDcto.BackColor = System.Drawing.SystemColors.Window;
            this.txtDcto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtDcto.ColumnasQueOcupa = 0;
            this.txtDcto.Decimales = 4;
            this.txtDcto.Etiqueta = "%Dcto Línea";
            this.txtDcto.FilasQueOcupa = 0;
            this.txtDcto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtDcto.Location = new System.Drawing.Point(468, 3);
            this.txtDcto.MaxLength = 0;
            this.txtDcto.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtDcto.Name = "txtDcto";
            this.txtDcto.Size = new System.Drawing.Size(100, 52);
            this.txtDcto.SoloLectura = false;
            this.txtDcto.TabIndex = 4;
            this.txtDcto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TextoDecimal;
            this.txtDcto.Valor = null;
            // 
            // cbirpf
            // 
            this.cbirpf.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbirpf.AutoHideBorder = false;
            this.cbirpf.BackColor = System.Drawing.SystemColors.Window;
            this.cbirpf.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cbirpf.ColumnasQueOcupa = 0;
            this.cbirpf.Etiqueta = "%IRPF";
            this.cbirpf.FilasQueOcupa = 0;
            this.cbirpf.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbirpf.Location = new System.Drawing.Point(574, 3);
            this.cbirpf.MaxLength = 0;
            this.cbirpf.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbirpf.Name = "cbirpf";
            this.cbirpf.Size = new System.Drawing.Size(100, 52);
            this.cbirpf.SoloLectura = false;
            this.cbirpf.TabIndex = 5;
            this.cbirpf.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cbirpf.Valor = "";
            // 
            // txtImporteVenta
            // 
            this.txtImporteVenta.AutoHideBorder = false;
            this.txtImporteVenta.BackColor = System.Drawing.SystemColors.Window;
            this.txtImporteVenta.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtImporteVenta.ColumnasQueOcupa = 0;
            this.txtImporteVenta.Decimales = 2;
            this.txtImporteVenta.Etiqueta = "Total";
            this.txtImporteVenta.FilasQueOcupa = 0;
            this.txtImporteVenta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtImporteVenta.Location = new System.Drawing.Point(680, 3);
            this.txtImporteVenta.MaxLength = 0;
            this.txtImporteVenta.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtImporteVenta.Name = "txtImporteVenta";
            this.txtImporteVenta.Size = new System.Drawing.Size(109, 52);
            this.txtImporteVenta.SoloLectura = false;
            this.txtImporteVenta.TabIndex = 6;
            this.txtImporteVenta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TextoDecimal;
            this.txtImporteVenta.Valor = null;
            // 
            // pnlDatosExpediente
            // 
            this.pnlDatosExpediente.Controls.Add(this.pnlExpediente);
            this.pnlDatosExpediente.Controls.Add(this.pnlAlumno);
            this.pnlDatosExpediente.Controls.Add(this.pnlNumExp);
            this.pnlDatosExpediente.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDatosExpediente.Location = new System.Drawing.Point(0, 55);
            this.pnlDatosExpediente.Name = "pnlDatosExpediente";
            this.pnlDatosExpediente.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.pnlDatosExpediente.Size = new System.Drawing.Size(803, 52);
            this.pnlDatosExpediente.TabIndex = 5;
            this.pnlDatosExpediente.Visible = false;
            // 
            // pnlExpediente
            // 
            this.pnlExpediente.Controls.Add(this.btnExp);
            this.pnlExpediente.Controls.Add(this.txtExpediente);
            this.pnlExpediente.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlExpediente.Location = new System.Drawing.Point(122, 0);
            this.pnlExpediente.Name = "pnlExpediente";
            this.pnlExpediente.Size = new System.Drawing.Size(349, 52);
            this.pnlExpediente.TabIndex = 1;
            // 
            // btnExp
            // 
            this.btnExp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExp.BackColor = System.Drawing.Color.LightGray;
            this.btnExp.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnExp.FlatAppearance.BorderSize = 0;
            this.btnExp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExp.Location = new System.Drawing.Point(316, 19);
            this.btnExp.Name = "btnExp";
            this.btnExp.Size = new System.Drawing.Size(24, 23);
            this.btnExp.TabIndex = 10;
            this.btnExp.Text = "...";
            this.btnExp.UseVisualStyleBackColor = false;
            this.btnExp.Click += new System.EventHandler(this.btnExp_Click);
            // 
            // txtExpediente
            // 
            this.txtExpediente.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtExpediente.AutoHideBorder = false;
            this.txtExpediente.BackColor = System.Drawing.SystemColors.Window;
            this.txtExpediente.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtExpediente.ColumnasQueOcupa = 0;
            this.txtExpediente.Decimales = 4;
            this.txtExpediente.Etiqueta = "Descripción Expediente";
            this.txtExpediente.FilasQueOcupa = 0;
            this.txtExpediente.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtExpediente.Location = new System.Drawing.Point(0, 1);
            this.txtExpediente.MaxLength = 0;
            this.txtExpediente.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtExpediente.Name = "txtExpediente";
            this.txtExpediente.Size = new System.Drawing.Size(311, 52);
            this.txtExpediente.SoloLectura = false;
            this.txtExpediente.TabIndex = 0;
            this.txtExpediente.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtExpediente.Valor = "";
            // 
            // pnlAlumno
            // 
            this.pnlAlumno.Controls.Add(this.btnAlumno);
            this.pnlAlumno.Controls.Add(this.txtAlumno);
            this.pnlAlumno.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlAlumno.Location = new System.Drawing.Point(471, 0);
            this.pnlAlumno.Name = "pnlAlumno";
            this.pnlAlumno.Size = new System.Drawing.Size(322, 52);
            this.pnlAlumno.TabIndex = 4;
            // 
            // btnAlumno
            // 
            this.btnAlumno.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAlumno.BackColor = System.Drawing.Color.LightGray;
            this.btnAlumno.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnAlumno.FlatAppearance.BorderSize = 0;
            this.btnAlumno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlumno.Location = new System.Drawing.Point(293, 19);
            this.btnAlumno.Name = "btnAlumno";
            this.btnAlumno.Size = new System.Drawing.Size(24, 23);
            this.btnAlumno.TabIndex = 10;
            this.btnAlumno.Text = "...";
            this.btnAlumno.UseVisualStyleBackColor = false;
            this.btnAlumno.Click += new System.EventHandler(this.btnAlumno_Click);
            // 
            // txtAlumno
            // 
            this.txtAlumno.AutoHideBorder = false;
            this.txtAlumno.BackColor = System.Drawing.SystemColors.Window;
            this.txtAlumno.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtAlumno.ColumnasQueOcupa = 0;
            this.txtAlumno.Decimales = 2;
            this.txtAlumno.Etiqueta = "Alumno";
            this.txtAlumno.FilasQueOcupa = 0;
            this.txtAlumno.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtAlumno.Location = new System.Drawing.Point(0, 1);
            this.txtAlumno.MaxLength = 0;
            this.txtAlumno.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtAlumno.Name = "txtAlumno";
            this.txtAlumno.Size = new System.Drawing.Size(284, 52);
            this.txtAlumno.SoloLectura = false;
            this.txtAlumno.TabIndex = 0;
            this.txtAlumno.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtAlumno.Valor = "";
            // 
            // pnlNumExp
            // 
            this.pnlNumExp.Controls.Add(this.txtIyear);
            this.pnlNumExp.Controls.Add(this.txtNumExp);
            this.pnlNumExp.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlNumExp.Location = new System.Drawing.Point(10, 0);
            this.pnlNumExp.Name = "pnlNumExp";
            this.pnlNumExp.Size = new System.Drawing.Size(112, 52);
            this.pnlNumExp.TabIndex = 0;
            // 
            // txtIyear
            // 
            this.txtIyear.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtIyear.AutoHideBorder = false;
            this.txtIyear.BackColor = System.Drawing.SystemColors.Window;
            this.txtIyear.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtIyear.ColumnasQueOcupa = 0;
            this.txtIyear.Decimales = 0;
            this.txtIyear.Etiqueta = "Año";
            this.txtIyear.FilasQueOcupa = 0;
            this.txtIyear.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtIyear.Location = new System.Drawing.Point(56, 1);
            this.txtIyear.MaxLength = 0;
            this.txtIyear.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtIyear.Name = "txtIyear";
            this.txtIyear.Size = new System.Drawing.Size(54, 52);
            this.txtIyear.SoloLectura = false;
            this.txtIyear.TabIndex = 1;
            this.txtIyear.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TextoNumerico;
            this.txtIyear.Valor = null;
            // 
            // txtNumExp
            // 
            this.txtNumExp.AutoHideBorder = false;
            this.txtNumExp.BackColor = System.Drawing.SystemColors.Window;
            this.txtNumExp.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtNumExp.ColumnasQueOcupa = 0;
            this.txtNumExp.Decimales = 0;
            this.txtNumExp.Etiqueta = "Num.Exp.";
            this.txtNumExp.FilasQueOcupa = 0;
            this.txtNumExp.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtNumExp.Location = new System.Drawing.Point(0, 1);
            this.txtNumExp.MaxLength = 0;
            this.txtNumExp.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtNumExp.Name = "txtNumExp";
            this.txtNumExp.Size = new System.Drawing.Size(50, 52);
            this.txtNumExp.SoloLectura = false;
            this.txtNumExp.TabIndex = 0;
            this.txtNumExp.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TextoNumerico;
            this.txtNumExp.Valor = null;
            // 
            // pnlDescripcion
            // 
            this.pnlDescripcion.Controls.Add(this.pnlDes);
            this.pnlDescripcion.Controls.Add(this.pnlArea);
            this.pnlDescripcion.Controls.Add(this.pnlCobrar);
            this.pnlDescripcion.Controls.Add(this.pnlReferencia);
            this.pnlDescripcion.Controls.Add(this.pnlTipoProv);
            this.pnlDescripcion.Controls.Add(this.pnlTipo);
            this.pnlDescripcion.Controls.Add(this.pnlFecha);
            this.pnlDescripcion.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDescripcion.Location = new System.Drawing.Point(0, 3);
            this.pnlDescripcion.Name = "pnlDescripcion";
            this.pnlDescripcion.Padding = new System.Windows.Forms.Padding(10, 5, 10, 0);
            this.pnlDescripcion.Size = new System.Drawing.Size(803, 52);
            this.pnlDescripcion.TabIndex = 0;
            // 
            // pnlDes
            // 
            this.pnlDes.Controls.Add(this.btnDescripcion);
            this.pnlDes.Controls.Add(this.txtDescripcion);
            this.pnlDes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDes.Location = new System.Drawing.Point(593, 5);
            this.pnlDes.Name = "pnlDes";
            this.pnlDes.Size = new System.Drawing.Size(167, 47);
            this.pnlDes.TabIndex = 4;
            // 
            // btnDescripcion
            // 
            this.btnDescripcion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDescripcion.BackColor = System.Drawing.Color.LightGray;
            this.btnDescripcion.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnDescripcion.FlatAppearance.BorderSize = 0;
            this.btnDescripcion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDescripcion.Location = new System.Drawing.Point(136, 18);
            this.btnDescripcion.Name = "btnDescripcion";
            this.btnDescripcion.Size = new System.Drawing.Size(24, 23);
            this.btnDescripcion.TabIndex = 9;
            this.btnDescripcion.Text = "...";
            this.btnDescripcion.UseVisualStyleBackColor = false;
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescripcion.AutoHideBorder = false;
            this.txtDescripcion.BackColor = System.Drawing.SystemColors.Window;
            this.txtDescripcion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtDescripcion.ColumnasQueOcupa = 0;
            this.txtDescripcion.Etiqueta = "Descripción";
            this.txtDescripcion.FilasQueOcupa = 0;
            this.txtDescripcion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtDescripcion.Location = new System.Drawing.Point(0, 0);
            this.txtDescripcion.MaxLength = 400;
            this.txtDescripcion.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Size = new System.Drawing.Size(131, 52);
            this.txtDescripcion.SoloLectura = false;
            this.txtDescripcion.TabIndex = 0;
            this.txtDescripcion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.AutoCompletado;
            this.txtDescripcion.Valor = "";
            // 
            // pnlArea
            // 
            this.pnlArea.Controls.Add(this.cbArea);
            this.pnlArea.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlArea.Location = new System.Drawing.Point(478, 5);
            this.pnlArea.Name = "pnlArea";
            this.pnlArea.Size = new System.Drawing.Size(115, 47);
            this.pnlArea.TabIndex = 3;
            this.pnlArea.Visible = false;
            // 
            // cbArea
            // 
            this.cbArea.AutoHideBorder = false;
            this.cbArea.BackColor = System.Drawing.SystemColors.Window;
            this.cbArea.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cbArea.ColumnasQueOcupa = 0;
            this.cbArea.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbArea.Etiqueta = "Área";
            this.cbArea.FilasQueOcupa = 0;
            this.cbArea.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbArea.Location = new System.Drawing.Point(0, 0);
            this.cbArea.MaxLength = 20;
            this.cbArea.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbArea.Name = "cbArea";
            this.cbArea.Size = new System.Drawing.Size(115, 47);
            this.cbArea.SoloLectura = false;
            this.cbArea.TabIndex = 90;
            this.cbArea.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cbArea.Valor = "";
            // 
            // pnlCobrar
            // 
            this.pnlCobrar.Controls.Add(this.chkFacturar);
            this.pnlCobrar.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlCobrar.Location = new System.Drawing.Point(760, 5);
            this.pnlCobrar.Name = "pnlCobrar";
            this.pnlCobrar.Size = new System.Drawing.Size(33, 47);
            this.pnlCobrar.TabIndex = 5;
            // 
            // chkFacturar
            // 
            this.chkFacturar.AutoHideBorder = false;
            this.chkFacturar.BackColor = System.Drawing.SystemColors.Window;
            this.chkFacturar.CambiarUbicacionEtiqueta = true;
            this.chkFacturar.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.chkFacturar.ColumnasQueOcupa = 0;
            this.chkFacturar.EstiloCombo = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.chkFacturar.Etiqueta = "Cobrar";
            this.chkFacturar.FilasQueOcupa = 0;
            this.chkFacturar.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chkFacturar.LeftLabel = ((byte)(0));
            this.chkFacturar.Location = new System.Drawing.Point(0, 0);
            this.chkFacturar.MaxLength = 0;
            this.chkFacturar.MinimumSize = new System.Drawing.Size(0, 43);
            this.chkFacturar.MostrarToolTipConControlDeshabilitado = true;
            this.chkFacturar.Name = "chkFacturar";
            this.chkFacturar.Size = new System.Drawing.Size(43, 52);
            this.chkFacturar.SoloLectura = false;
            this.chkFacturar.TabIndex = 5;
            this.chkFacturar.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Checkbox;
            this.chkFacturar.TopLabel = ((byte)(3));
            this.chkFacturar.Valor = false;
            // 
            // pnlReferencia
            // 
            this.pnlReferencia.Controls.Add(this.txtReferencia);
            this.pnlReferencia.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlReferencia.Location = new System.Drawing.Point(360, 5);
            this.pnlReferencia.Name = "pnlReferencia";
            this.pnlReferencia.Size = new System.Drawing.Size(118, 47);
            this.pnlReferencia.TabIndex = 2;
            // 
            // txtReferencia
            // 
            this.txtReferencia.AutoHideBorder = false;
            this.txtReferencia.BackColor = System.Drawing.SystemColors.Window;
            this.txtReferencia.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtReferencia.ColumnasQueOcupa = 0;
            this.txtReferencia.Etiqueta = "Referencia";
            this.txtReferencia.FilasQueOcupa = 0;
            this.txtReferencia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtReferencia.Location = new System.Drawing.Point(4, 0);
            this.txtReferencia.MaxLength = 0;
            this.txtReferencia.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtReferencia.Name = "txtReferencia";
            this.txtReferencia.Size = new System.Drawing.Size(106, 52);
            this.txtReferencia.SoloLectura = false;
            this.txtReferencia.TabIndex = 2;
            this.txtReferencia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtReferencia.Valor = "";
            // 
            // pnlTipoProv
            // 
            this.pnlTipoProv.Controls.Add(this.cbTipoProv);
            this.pnlTipoProv.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTipoProv.Location = new System.Drawing.Point(245, 5);
            this.pnlTipoProv.Name = "pnlTipoProv";
            this.pnlTipoProv.Size = new System.Drawing.Size(115, 47);
            this.pnlTipoProv.TabIndex = 3;
            // 
            // cbTipoProv
            // 
            this.cbTipoProv.AutoHideBorder = false;
            this.cbTipoProv.BackColor = System.Drawing.SystemColors.Window;
            this.cbTipoProv.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cbTipoProv.ColumnasQueOcupa = 0;
            this.cbTipoProv.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbTipoProv.Etiqueta = "Tipo Provisión";
            this.cbTipoProv.FilasQueOcupa = 0;
            this.cbTipoProv.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbTipoProv.Location = new System.Drawing.Point(0, 0);
            this.cbTipoProv.MaxLength = 20;
            this.cbTipoProv.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbTipoProv.Name = "cbTipoProv";
            this.cbTipoProv.Size = new System.Drawing.Size(115, 47);
            this.cbTipoProv.SoloLectura = false;
            this.cbTipoProv.TabIndex = 90;
            this.cbTipoProv.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cbTipoProv.Valor = "";
            // 
            // pnlTipo
            // 
            this.pnlTipo.Controls.Add(this.comboTipo);
            this.pnlTipo.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTipo.Location = new System.Drawing.Point(122, 5);
            this.pnlTipo.Name = "pnlTipo";
            this.pnlTipo.Size = new System.Drawing.Size(123, 47);
            this.pnlTipo.TabIndex = 1;
            // 
            // comboTipo
            // 
            this.comboTipo.AutoHideBorder = false;
            this.comboTipo.BackColor = System.Drawing.SystemColors.Window;
            this.comboTipo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.comboTipo.ColumnasQueOcupa = 0;
            this.comboTipo.Dock = System.Windows.Forms.DockStyle.Left;
            this.comboTipo.Etiqueta = "Tipo";
            this.comboTipo.FilasQueOcupa = 0;
            this.comboTipo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.comboTipo.Location = new System.Drawing.Point(0, 0);
            this.comboTipo.MaxLength = 20;
            this.comboTipo.MinimumSize = new System.Drawing.Size(0, 43);
            this.comboTipo.Name = "comboTipo";
            this.comboTipo.Size = new System.Drawing.Size(120, 47);
            this.comboTipo.SoloLectura = false;
            this.comboTipo.TabIndex = 90;
            this.comboTipo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.comboTipo.Valor = "";
            // 
            // pnlFecha
            // 
            this.pnlFecha.Controls.Add(this.dtFechaAlta);
            this.pnlFecha.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlFecha.Location = new System.Drawing.Point(10, 5);
            this.pnlFecha.Name = "pnlFecha";
            this.pnlFecha.Size = new System.Drawing.Size(112, 47);
            this.pnlFecha.TabIndex = 0;
            // 
            // dtFechaAlta
            // 
            this.dtFechaAlta.AutoHideBorder = false;
            this.dtFechaAlta.BackColor = System.Drawing.SystemColors.Window;
            this.dtFechaAlta.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dtFechaAlta.ColumnasQueOcupa = 0;
            this.dtFechaAlta.Etiqueta = "Fecha";
            this.dtFechaAlta.FilasQueOcupa = 0;
            this.dtFechaAlta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dtFechaAlta.Location = new System.Drawing.Point(-1, 0);
            this.dtFechaAlta.MaxLength = 0;
            this.dtFechaAlta.MinimumSize = new System.Drawing.Size(0, 43);
            this.dtFechaAlta.Name = "dtFechaAlta";
            this.dtFechaAlta.Size = new System.Drawing.Size(112, 52);
            this.dtFechaAlta.SoloLectura = false;
            this.dtFechaAlta.TabIndex = 0;
            this.dtFechaAlta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dtFechaAlta.Valor = null;
            // 
            // pnlSuperior
            // 
            this.pnlSuperior.Controls.Add(this.pnlOpciones);
            this.pnlSuperior.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSuperior.Location = new System.Drawing.Point(0, 0);
            this.pnlSuperior.Name = "pnlSuperior";
            this.pnlSuperior.Size = new System.Drawing.Size(803, 35);
            this.pnlSuperior.TabIndex = 195;
            // 
            // pnlOpciones
            // 
            this.pnlOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOpciones.BackColor = System.Drawing.SystemColors.Window;
            this.pnlOpciones.Controls.Add(this.btnConfiguracion);
            this.pnlOpciones.Location = new System.Drawing.Point(756, 3);
            this.pnlOpciones.Name = "pnlOpciones";
            this.pnlOpciones.Size = new System.Drawing.Size(43, 30);
            this.pnlOpciones.TabIndex = 3;
            // 
            // btnConfiguracion
            // 
            this.btnConfiguracion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfiguracion.Image = global::Comun.Properties.Resources.configuración;
            this.btnConfiguracion.Location = new System.Drawing.Point(16, 3);
            this.btnConfiguracion.Name = "btnConfiguracion";
            this.btnConfiguracion.Size = new System.Drawing.Size(24, 24);
            this.btnConfiguracion.TabIndex = 0;
            this.btnConfiguracion.TabStop = false;
            this.btnConfiguracion.Click += new System.EventHandler(this.btnConfiguracion_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.Appearance.Options.UseTextOptions = true;
            this.btnCancelar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(408, 8);
            this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 11;
            this.btnCancelar.Text = "&Cancelar";
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAceptar.Appearance.Options.UseTextOptions = true;
            this.btnAceptar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnAceptar.Location = new System.Drawing.Point(305, 8);
            this.btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAceptar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 10;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.richHtmlEditor1);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(617, 173);
            this.xtraTabPage2.Text = "Notas";
            // 
            // richHtmlEditor1
            // 
            this.richHtmlEditor1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richHtmlEditor1.estilo = Controles.RichHtmlEditor.Estilo.Normal;
            this.richHtmlEditor1.INDENT = 10;
            this.richHtmlEditor1.Location = new System.Drawing.Point(0, 0);
            this.richHtmlEditor1.Name = "richHtmlEditor1";
            this.richHtmlEditor1.Size = new System.Drawing.Size(617, 172);
            this.richHtmlEditor1.TabIndex = 7;
            this.richHtmlEditor1.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.richHtmlEditor1.TextoPlano = "";
            this.richHtmlEditor1.TextoRtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang3082{\\fonttbl{\\f0\\fnil\\fcharset0 Microsoft " +
    "Sans Serif;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs20\\par\r\n}\r\n";
            // 
            // mnTabControl1
            // 
            this.mnTabControl1.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.mnTabControl1.AllowDrop = true;
            this.mnTabControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mnTabControl1.Appearance.Options.UseBackColor = true;
            this.mnTabControl1.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mnTabControl1.ClaveRegistro = "devenv\\Form\\mnTabControl1";
            this.mnTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnTabControl1.Location = new System.Drawing.Point(0, 5);
            this.mnTabControl1.LookAndFeel.SkinName = "WelleToBotones";
            this.mnTabControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mnTabControl1.Name = "mnTabControl1";
            this.mnTabControl1.SelectedTabPage = this.tabNotas;
            this.mnTabControl1.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.mnTabControl1.Size = new System.Drawing.Size(803, 186);
            this.mnTabControl1.TabIndex = 1;
            this.mnTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabNotas,
            this.tabOtrosDatos,
            this.tabContable,
            this.tabContabilidad});
            // 
            // tabNotas
            // 
            this.tabNotas.Controls.Add(this.txtNotas);
            this.tabNotas.Name = "tabNotas";
            this.tabNotas.Size = new System.Drawing.Size(803, 156);
            this.tabNotas.Text = "Notas";
            // 
            // txtNotas
            // 
            this.txtNotas.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.txtNotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotas.estilo = Controles.RichHtmlEditor.Estilo.Minimalista;
            this.txtNotas.HabilitarHtml = false;
            this.txtNotas.INDENT = 10;
            this.txtNotas.Location = new System.Drawing.Point(0, 0);
            this.txtNotas.MostrarBarraHerramientas = false;
            this.txtNotas.Name = "txtNotas";
            this.txtNotas.Size = new System.Drawing.Size(803, 156);
            this.txtNotas.TabIndex = 8;
            this.txtNotas.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtNotas.TextoPlano = "";
            this.txtNotas.TextoRtf = "";
            // 
            // tabOtrosDatos
            // 
            this.tabOtrosDatos.Controls.Add(this.dtCampo5);
            this.tabOtrosDatos.Controls.Add(this.lblCampo1);
            this.tabOtrosDatos.Controls.Add(this.txtCampo1);
            this.tabOtrosDatos.Controls.Add(this.lblCampo3);
            this.tabOtrosDatos.Controls.Add(this.lblCampo4);
            this.tabOtrosDatos.Controls.Add(this.lblCampo2);
            this.tabOtrosDatos.Controls.Add(this.cbxCampo3);
            this.tabOtrosDatos.Controls.Add(this.cbxCampo4);
            this.tabOtrosDatos.Controls.Add(this.lblCampo5);
            this.tabOtrosDatos.Controls.Add(this.txtCampo2);
            this.tabOtrosDatos.Controls.Add(this.lblCampo6);
            this.tabOtrosDatos.Controls.Add(this.dtCampo6);
            this.tabOtrosDatos.Name = "tabOtrosDatos";
            this.tabOtrosDatos.Size = new System.Drawing.Size(803, 156);
            this.tabOtrosDatos.Text = "Otros Datos";
            // 
            // dtCampo5
            // 
            this.dtCampo5.EditValue = null;
            this.dtCampo5.Location = new System.Drawing.Point(440, 30);
            this.dtCampo5.Name = "dtCampo5";
            this.dtCampo5.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtCampo5.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.dtCampo5.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtCampo5.Properties.EditValueChangedDelay = 2000;
            this.dtCampo5.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtCampo5.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtCampo5.Properties.NullText = "  /  /    ";
            this.dtCampo5.Size = new System.Drawing.Size(149, 20);
            this.dtCampo5.TabIndex = 2;
            // 
            // lblCampo1
            // 
            this.lblCampo1.AutoSize = true;
            this.lblCampo1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCampo1.Location = new System.Drawing.Point(12, 13);
            this.lblCampo1.Name = "lblCampo1";
            this.lblCampo1.Size = new System.Drawing.Size(46, 13);
            this.lblCampo1.TabIndex = 156;
            this.lblCampo1.Text = "Campo1";
            // 
            // txtCampo1
            // 
            this.txtCampo1.Location = new System.Drawing.Point(14, 31);
            this.txtCampo1.Name = "txtCampo1";
            this.txtCampo1.Size = new System.Drawing.Size(200, 21);
            this.txtCampo1.TabIndex = 0;
            // 
            // lblCampo3
            // 
            this.lblCampo3.AutoSize = true;
            this.lblCampo3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCampo3.Location = new System.Drawing.Point(225, 13);
            this.lblCampo3.Name = "lblCampo3";
            this.lblCampo3.Size = new System.Drawing.Size(46, 13);
            this.lblCampo3.TabIndex = 158;
            this.lblCampo3.Text = "Campo3";
            // 
            // lblCampo4
            // 
            this.lblCampo4.AutoSize = true;
            this.lblCampo4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCampo4.Location = new System.Drawing.Point(225, 58);
            this.lblCampo4.Name = "lblCampo4";
            this.lblCampo4.Size = new System.Drawing.Size(46, 13);
            this.lblCampo4.TabIndex = 159;
            this.lblCampo4.Text = "Campo4";
            // 
            // lblCampo2
            // 
            this.lblCampo2.AutoSize = true;
            this.lblCampo2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCampo2.Location = new System.Drawing.Point(12, 58);
            this.lblCampo2.Name = "lblCampo2";
            this.lblCampo2.Size = new System.Drawing.Size(46, 13);
            this.lblCampo2.TabIndex = 157;
            this.lblCampo2.Text = "Campo2";
            // 
            // cbxCampo3
            // 
            this.cbxCampo3.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbxCampo3.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbxCampo3.FormattingEnabled = true;
            this.cbxCampo3.Location = new System.Drawing.Point(226, 29);
            this.cbxCampo3.Name = "cbxCampo3";
            this.cbxCampo3.Size = new System.Drawing.Size(200, 21);
            this.cbxCampo3.TabIndex = 1;
            // 
            // cbxCampo4
            // 
            this.cbxCampo4.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbxCampo4.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbxCampo4.FormattingEnabled = true;
            this.cbxCampo4.Location = new System.Drawing.Point(226, 74);
            this.cbxCampo4.Name = "cbxCampo4";
            this.cbxCampo4.Size = new System.Drawing.Size(200, 21);
            this.cbxCampo4.TabIndex = 4;
            // 
            // lblCampo5
            // 
            this.lblCampo5.AutoSize = true;
            this.lblCampo5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCampo5.Location = new System.Drawing.Point(437, 13);
            this.lblCampo5.Name = "lblCampo5";
            this.lblCampo5.Size = new System.Drawing.Size(46, 13);
            this.lblCampo5.TabIndex = 154;
            this.lblCampo5.Text = "Campo5";
            // 
            // txtCampo2
            // 
            this.txtCampo2.Location = new System.Drawing.Point(14, 75);
            this.txtCampo2.Name = "txtCampo2";
            this.txtCampo2.Size = new System.Drawing.Size(200, 21);
            this.txtCampo2.TabIndex = 3;
            // 
            // lblCampo6
            // 
            this.lblCampo6.AutoSize = true;
            this.lblCampo6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCampo6.Location = new System.Drawing.Point(437, 58);
            this.lblCampo6.Name = "lblCampo6";
            this.lblCampo6.Size = new System.Drawing.Size(46, 13);
            this.lblCampo6.TabIndex = 155;
            this.lblCampo6.Text = "Campo6";
            // 
            // dtCampo6
            // 
            this.dtCampo6.EditValue = null;
            this.dtCampo6.Location = new System.Drawing.Point(440, 75);
            this.dtCampo6.Name = "dtCampo6";
            this.dtCampo6.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.dtCampo6.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.dtCampo6.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtCampo6.Properties.EditValueChangedDelay = 2000;
            this.dtCampo6.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtCampo6.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtCampo6.Properties.NullText = "  /  /    ";
            this.dtCampo6.Size = new System.Drawing.Size(149, 20);
            this.dtCampo6.TabIndex = 5;
            // 
            // tabContable
            // 
            this.tabContable.Controls.Add(this.PnlSuplidos);
            this.tabContable.Controls.Add(this.pnlHonorarios);
            this.tabContable.Controls.Add(this.pnlDatosFacRec);
            this.tabContable.Controls.Add(this.pnlGenerarFactRecProv);
            this.tabContable.Name = "tabContable";
            this.tabContable.Size = new System.Drawing.Size(803, 156);
            this.tabContable.Text = "Contable";
            // 
            // PnlSuplidos
            // 
            this.PnlSuplidos.AutoSize = true;
            this.PnlSuplidos.Controls.Add(this.lblctacajaprovee);
            this.PnlSuplidos.Controls.Add(this.ctaCajaProv);
            this.PnlSuplidos.Controls.Add(this.ctaContraPartida);
            this.PnlSuplidos.Controls.Add(this.label1);
            this.PnlSuplidos.Controls.Add(this.checkBox1);
            this.PnlSuplidos.Controls.Add(this.label3);
            this.PnlSuplidos.Controls.Add(this.ctaSuplido);
            this.PnlSuplidos.Dock = System.Windows.Forms.DockStyle.Top;
            this.PnlSuplidos.Location = new System.Drawing.Point(0, 315);
            this.PnlSuplidos.Name = "PnlSuplidos";
            this.PnlSuplidos.Size = new System.Drawing.Size(803, 102);
            this.PnlSuplidos.TabIndex = 9;
            this.PnlSuplidos.Visible = false;
            // 
            // lblctacajaprovee
            // 
            this.lblctacajaprovee.AutoSize = true;
            this.lblctacajaprovee.ForeColor = System.Drawing.Color.Gray;
            this.lblctacajaprovee.Location = new System.Drawing.Point(14, 79);
            this.lblctacajaprovee.Name = "lblctacajaprovee";
            this.lblctacajaprovee.Size = new System.Drawing.Size(60, 13);
            this.lblctacajaprovee.TabIndex = 9;
            this.lblctacajaprovee.Text = "Cta. Caja :";
            // 
            // ctaCajaProv
            // 
            this.ctaCajaProv.BackColor = System.Drawing.Color.Transparent;
            this.ctaCajaProv.Cuenta = null;
            this.ctaCajaProv.Location = new System.Drawing.Point(105, 72);
            this.ctaCajaProv.Name = "ctaCajaProv";
            this.ctaCajaProv.Prefijo = null;
            this.ctaCajaProv.PrefijoMayor = null;
            this.ctaCajaProv.PrefijoMenor = null;
            this.ctaCajaProv.ReadOnly = false;
            this.ctaCajaProv.Size = new System.Drawing.Size(501, 24);
            this.ctaCajaProv.TabIndex = 8;
            // 
            // ctaContraPartida
            // 
            this.ctaContraPartida.BackColor = System.Drawing.Color.Transparent;
            this.ctaContraPartida.Cuenta = null;
            this.ctaContraPartida.Location = new System.Drawing.Point(105, 12);
            this.ctaContraPartida.Name = "ctaContraPartida";
            this.ctaContraPartida.Prefijo = null;
            this.ctaContraPartida.PrefijoMayor = null;
            this.ctaContraPartida.PrefijoMenor = null;
            this.ctaContraPartida.ReadOnly = false;
            this.ctaContraPartida.Size = new System.Drawing.Size(501, 24);
            this.ctaContraPartida.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Gray;
            this.label1.Location = new System.Drawing.Point(14, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Cta. Suplido :";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(25, 82);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(134, 17);
            this.checkBox1.TabIndex = 7;
            this.checkBox1.Text = "Interviene en prorrata";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.Gray;
            this.label3.Location = new System.Drawing.Point(8, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 20);
            this.label3.TabIndex = 6;
            this.label3.Text = "Contrapartida :";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctaSuplido
            // 
            this.ctaSuplido.BackColor = System.Drawing.Color.Transparent;
            this.ctaSuplido.Cuenta = null;
            this.ctaSuplido.Location = new System.Drawing.Point(105, 42);
            this.ctaSuplido.Name = "ctaSuplido";
            this.ctaSuplido.Prefijo = null;
            this.ctaSuplido.PrefijoMayor = null;
            this.ctaSuplido.PrefijoMenor = null;
            this.ctaSuplido.ReadOnly = false;
            this.ctaSuplido.Size = new System.Drawing.Size(501, 24);
            this.ctaSuplido.TabIndex = 1;
            // 
            // pnlHonorarios
            // 
            this.pnlHonorarios.AutoSize = true;
            this.pnlHonorarios.Controls.Add(this.pnlHonorarios2);
            this.pnlHonorarios.Controls.Add(this.pnlCuentaContaFR);
            this.pnlHonorarios.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHonorarios.Location = new System.Drawing.Point(0, 89);
            this.pnlHonorarios.Name = "pnlHonorarios";
            this.pnlHonorarios.Size = new System.Drawing.Size(803, 226);
            this.pnlHonorarios.TabIndex = 10;
            // 
            // pnlHonorarios2
            // 
            this.pnlHonorarios2.Controls.Add(this.ctaIngresoGasto);
            this.pnlHonorarios2.Controls.Add(this.chkProrrata);
            this.pnlHonorarios2.Controls.Add(this.lblctaiva);
            this.pnlHonorarios2.Controls.Add(this.lblctairpf);
            this.pnlHonorarios2.Controls.Add(this.lblCtaIngresoGasto);
            this.pnlHonorarios2.Controls.Add(this.ctaIVA);
            this.pnlHonorarios2.Controls.Add(this.ctaIRPF);
            this.pnlHonorarios2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHonorarios2.Location = new System.Drawing.Point(0, 105);
            this.pnlHonorarios2.Name = "pnlHonorarios2";
            this.pnlHonorarios2.Size = new System.Drawing.Size(803, 121);
            this.pnlHonorarios2.TabIndex = 8;
            // 
            // ctaIngresoGasto
            // 
            this.ctaIngresoGasto.BackColor = System.Drawing.Color.Transparent;
            this.ctaIngresoGasto.Cuenta = null;
            this.ctaIngresoGasto.Location = new System.Drawing.Point(105, 12);
            this.ctaIngresoGasto.Name = "ctaIngresoGasto";
            this.ctaIngresoGasto.Prefijo = null;
            this.ctaIngresoGasto.PrefijoMayor = null;
            this.ctaIngresoGasto.PrefijoMenor = null;
            this.ctaIngresoGasto.ReadOnly = false;
            this.ctaIngresoGasto.Size = new System.Drawing.Size(501, 24);
            this.ctaIngresoGasto.TabIndex = 0;
            // 
            // chkProrrata
            // 
            this.chkProrrata.AutoSize = true;
            this.chkProrrata.Location = new System.Drawing.Point(25, 102);
            this.chkProrrata.Name = "chkProrrata";
            this.chkProrrata.Size = new System.Drawing.Size(134, 17);
            this.chkProrrata.TabIndex = 7;
            this.chkProrrata.Text = "Interviene en prorrata";
            this.chkProrrata.UseVisualStyleBackColor = true;
            this.chkProrrata.Visible = false;
            // 
            // lblctaiva
            // 
            this.lblctaiva.AutoSize = true;
            this.lblctaiva.ForeColor = System.Drawing.Color.Gray;
            this.lblctaiva.Location = new System.Drawing.Point(22, 48);
            this.lblctaiva.Name = "lblctaiva";
            this.lblctaiva.Size = new System.Drawing.Size(83, 13);
            this.lblctaiva.TabIndex = 2;
            this.lblctaiva.Text = "I.V.A / I.G.I.C :";
            // 
            // lblctairpf
            // 
            this.lblctairpf.AutoSize = true;
            this.lblctairpf.ForeColor = System.Drawing.Color.Gray;
            this.lblctairpf.Location = new System.Drawing.Point(34, 78);
            this.lblctairpf.Name = "lblctairpf";
            this.lblctairpf.Size = new System.Drawing.Size(69, 13);
            this.lblctairpf.TabIndex = 5;
            this.lblctairpf.Text = "Cta I.R.P.F :";
            // 
            // lblCtaIngresoGasto
            // 
            this.lblCtaIngresoGasto.ForeColor = System.Drawing.Color.Gray;
            this.lblCtaIngresoGasto.Location = new System.Drawing.Point(13, 17);
            this.lblCtaIngresoGasto.Name = "lblCtaIngresoGasto";
            this.lblCtaIngresoGasto.Size = new System.Drawing.Size(86, 13);
            this.lblCtaIngresoGasto.TabIndex = 6;
            this.lblCtaIngresoGasto.Text = "Cta. Ingreso :";
            this.lblCtaIngresoGasto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctaIVA
            // 
            this.ctaIVA.BackColor = System.Drawing.Color.Transparent;
            this.ctaIVA.Cuenta = null;
            this.ctaIVA.Location = new System.Drawing.Point(105, 42);
            this.ctaIVA.Name = "ctaIVA";
            this.ctaIVA.Prefijo = null;
            this.ctaIVA.PrefijoMayor = null;
            this.ctaIVA.PrefijoMenor = null;
            this.ctaIVA.ReadOnly = false;
            this.ctaIVA.Size = new System.Drawing.Size(501, 24);
            this.ctaIVA.TabIndex = 1;
            this.ctaIVA.CuentaModificada += new System.EventHandler(this.ctaIVA_CuentaModificada);
            // 
            // ctaIRPF
            // 
            this.ctaIRPF.BackColor = System.Drawing.Color.Transparent;
            this.ctaIRPF.Cuenta = null;
            this.ctaIRPF.Location = new System.Drawing.Point(105, 72);
            this.ctaIRPF.Name = "ctaIRPF";
            this.ctaIRPF.Prefijo = null;
            this.ctaIRPF.PrefijoMayor = null;
            this.ctaIRPF.PrefijoMenor = null;
            this.ctaIRPF.ReadOnly = false;
            this.ctaIRPF.Size = new System.Drawing.Size(501, 24);
            this.ctaIRPF.TabIndex = 2;
            this.ctaIRPF.CuentaModificada += new System.EventHandler(this.ctaIRPF_CuentaModificada);
            // 
            // pnlCuentaContaFR
            // 
            this.pnlCuentaContaFR.Controls.Add(this.ctaGastoFR);
            this.pnlCuentaContaFR.Controls.Add(this.lblCtaIvaSopFR);
            this.pnlCuentaContaFR.Controls.Add(this.lblIrpfFR);
            this.pnlCuentaContaFR.Controls.Add(this.lblCtaGastoFR);
            this.pnlCuentaContaFR.Controls.Add(this.ctaIvaSopFR);
            this.pnlCuentaContaFR.Controls.Add(this.ctaIrpfFR);
            this.pnlCuentaContaFR.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCuentaContaFR.Location = new System.Drawing.Point(0, 0);
            this.pnlCuentaContaFR.Name = "pnlCuentaContaFR";
            this.pnlCuentaContaFR.Size = new System.Drawing.Size(803, 105);
            this.pnlCuentaContaFR.TabIndex = 12;
            this.pnlCuentaContaFR.Visible = false;
            // 
            // ctaGastoFR
            // 
            this.ctaGastoFR.BackColor = System.Drawing.Color.Transparent;
            this.ctaGastoFR.Cuenta = null;
            this.ctaGastoFR.Location = new System.Drawing.Point(105, 12);
            this.ctaGastoFR.Name = "ctaGastoFR";
            this.ctaGastoFR.Prefijo = null;
            this.ctaGastoFR.PrefijoMayor = null;
            this.ctaGastoFR.PrefijoMenor = null;
            this.ctaGastoFR.ReadOnly = false;
            this.ctaGastoFR.Size = new System.Drawing.Size(501, 24);
            this.ctaGastoFR.TabIndex = 0;
            // 
            // lblCtaIvaSopFR
            // 
            this.lblCtaIvaSopFR.AutoSize = true;
            this.lblCtaIvaSopFR.ForeColor = System.Drawing.Color.Gray;
            this.lblCtaIvaSopFR.Location = new System.Drawing.Point(22, 48);
            this.lblCtaIvaSopFR.Name = "lblCtaIvaSopFR";
            this.lblCtaIvaSopFR.Size = new System.Drawing.Size(81, 13);
            this.lblCtaIvaSopFR.TabIndex = 2;
            this.lblCtaIvaSopFR.Text = "IVA Soportado:";
            // 
            // lblIrpfFR
            // 
            this.lblIrpfFR.AutoSize = true;
            this.lblIrpfFR.ForeColor = System.Drawing.Color.Gray;
            this.lblIrpfFR.Location = new System.Drawing.Point(34, 78);
            this.lblIrpfFR.Name = "lblIrpfFR";
            this.lblIrpfFR.Size = new System.Drawing.Size(69, 13);
            this.lblIrpfFR.TabIndex = 5;
            this.lblIrpfFR.Text = "Cta I.R.P.F :";
            // 
            // lblCtaGastoFR
            // 
            this.lblCtaGastoFR.ForeColor = System.Drawing.Color.Gray;
            this.lblCtaGastoFR.Location = new System.Drawing.Point(13, 17);
            this.lblCtaGastoFR.Name = "lblCtaGastoFR";
            this.lblCtaGastoFR.Size = new System.Drawing.Size(86, 13);
            this.lblCtaGastoFR.TabIndex = 6;
            this.lblCtaGastoFR.Text = "Cta. Gasto :";
            this.lblCtaGastoFR.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctaIvaSopFR
            // 
            this.ctaIvaSopFR.BackColor = System.Drawing.Color.Transparent;
            this.ctaIvaSopFR.Cuenta = null;
            this.ctaIvaSopFR.Location = new System.Drawing.Point(105, 42);
            this.ctaIvaSopFR.Name = "ctaIvaSopFR";
            this.ctaIvaSopFR.Prefijo = null;
            this.ctaIvaSopFR.PrefijoMayor = null;
            this.ctaIvaSopFR.PrefijoMenor = null;
            this.ctaIvaSopFR.ReadOnly = false;
            this.ctaIvaSopFR.Size = new System.Drawing.Size(501, 24);
            this.ctaIvaSopFR.TabIndex = 1;
            // 
            // ctaIrpfFR
            // 
            this.ctaIrpfFR.BackColor = System.Drawing.Color.Transparent;
            this.ctaIrpfFR.Cuenta = null;
            this.ctaIrpfFR.Location = new System.Drawing.Point(105, 72);
            this.ctaIrpfFR.Name = "ctaIrpfFR";
            this.ctaIrpfFR.Prefijo = null;
            this.ctaIrpfFR.PrefijoMayor = null;
            this.ctaIrpfFR.PrefijoMenor = null;
            this.ctaIrpfFR.ReadOnly = false;
            this.ctaIrpfFR.Size = new System.Drawing.Size(501, 24);
            this.ctaIrpfFR.TabIndex = 2;
            // 
            // pnlDatosFacRec
            // 
            this.pnlDatosFacRec.Controls.Add(this.comboPagoProv);
            this.pnlDatosFacRec.Controls.Add(this.txtNumDocumento);
            this.pnlDatosFacRec.Controls.Add(this.txtProveedor);
            this.pnlDatosFacRec.Controls.Add(this.txtCliente);
            this.pnlDatosFacRec.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDatosFacRec.Location = new System.Drawing.Point(0, 30);
            this.pnlDatosFacRec.Name = "pnlDatosFacRec";
            this.pnlDatosFacRec.Size = new System.Drawing.Size(803, 59);
            this.pnlDatosFacRec.TabIndex = 11;
            this.pnlDatosFacRec.Visible = false;
            // 
            // comboPagoProv
            // 
            this.comboPagoProv.AutoHideBorder = false;
            this.comboPagoProv.BackColor = System.Drawing.SystemColors.Window;
            this.comboPagoProv.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.comboPagoProv.ColumnasQueOcupa = 0;
            this.comboPagoProv.Etiqueta = "Forma Pago";
            this.comboPagoProv.FilasQueOcupa = 0;
            this.comboPagoProv.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.comboPagoProv.Location = new System.Drawing.Point(618, 5);
            this.comboPagoProv.MaxLength = 0;
            this.comboPagoProv.MinimumSize = new System.Drawing.Size(0, 43);
            this.comboPagoProv.Name = "comboPagoProv";
            this.comboPagoProv.Size = new System.Drawing.Size(175, 50);
            this.comboPagoProv.SoloLectura = false;
            this.comboPagoProv.TabIndex = 198;
            this.comboPagoProv.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.comboPagoProv.Valor = "";
            this.comboPagoProv.Visible = false;
            // 
            // txtNumDocumento
            // 
            this.txtNumDocumento.AutoHideBorder = false;
            this.txtNumDocumento.BackColor = System.Drawing.SystemColors.Window;
            this.txtNumDocumento.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtNumDocumento.ColumnasQueOcupa = 0;
            this.txtNumDocumento.Etiqueta = "Núm. Documento";
            this.txtNumDocumento.FilasQueOcupa = 0;
            this.txtNumDocumento.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtNumDocumento.Location = new System.Drawing.Point(618, 5);
            this.txtNumDocumento.MaxLength = 0;
            this.txtNumDocumento.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtNumDocumento.Name = "txtNumDocumento";
            this.txtNumDocumento.Size = new System.Drawing.Size(175, 50);
            this.txtNumDocumento.SoloLectura = false;
            this.txtNumDocumento.TabIndex = 197;
            this.txtNumDocumento.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtNumDocumento.Valor = "";
            // 
            // txtProveedor
            // 
            this.txtProveedor.AutoHideBorder = false;
            this.txtProveedor.BackColor = System.Drawing.SystemColors.Window;
            this.txtProveedor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtProveedor.ColumnasQueOcupa = 0;
            this.txtProveedor.Etiqueta = "Proveedor";
            this.txtProveedor.FilasQueOcupa = 0;
            this.txtProveedor.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtProveedor.Location = new System.Drawing.Point(317, 5);
            this.txtProveedor.MaxLength = 0;
            this.txtProveedor.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtProveedor.Name = "txtProveedor";
            this.txtProveedor.Size = new System.Drawing.Size(295, 50);
            this.txtProveedor.SoloLectura = false;
            this.txtProveedor.TabIndex = 196;
            this.txtProveedor.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtProveedor.Valor = "";
            // 
            // txtCliente
            // 
            this.txtCliente.AutoHideBorder = false;
            this.txtCliente.BackColor = System.Drawing.SystemColors.Window;
            this.txtCliente.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtCliente.ColumnasQueOcupa = 0;
            this.txtCliente.Etiqueta = "Cliente";
            this.txtCliente.FilasQueOcupa = 0;
            this.txtCliente.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtCliente.Location = new System.Drawing.Point(16, 5);
            this.txtCliente.MaxLength = 0;
            this.txtCliente.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtCliente.Name = "txtCliente";
            this.txtCliente.Size = new System.Drawing.Size(295, 50);
            this.txtCliente.SoloLectura = false;
            this.txtCliente.TabIndex = 195;
            this.txtCliente.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtCliente.Valor = "";
            // 
            // pnlGenerarFactRecProv
            // 
            this.pnlGenerarFactRecProv.Controls.Add(this.chkGenerarAsientoGasto);
            this.pnlGenerarFactRecProv.Controls.Add(this.chkGenerarAsientoSupProv);
            this.pnlGenerarFactRecProv.Controls.Add(this.chkGenerarFactRecProv);
            this.pnlGenerarFactRecProv.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlGenerarFactRecProv.Location = new System.Drawing.Point(0, 0);
            this.pnlGenerarFactRecProv.Name = "pnlGenerarFactRecProv";
            this.pnlGenerarFactRecProv.Size = new System.Drawing.Size(803, 30);
            this.pnlGenerarFactRecProv.TabIndex = 10;
            this.pnlGenerarFactRecProv.Visible = false;
            // 
            // chkGenerarAsientoGasto
            // 
            this.chkGenerarAsientoGasto.AutoSize = true;
            this.chkGenerarAsientoGasto.Location = new System.Drawing.Point(577, 12);
            this.chkGenerarAsientoGasto.Name = "chkGenerarAsientoGasto";
            this.chkGenerarAsientoGasto.Size = new System.Drawing.Size(190, 17);
            this.chkGenerarAsientoGasto.TabIndex = 9;
            this.chkGenerarAsientoGasto.Text = "Enviar al diario la Factura Recibida";
            this.chkGenerarAsientoGasto.UseVisualStyleBackColor = true;
            // 
            // chkGenerarAsientoSupProv
            // 
            this.chkGenerarAsientoSupProv.AutoSize = true;
            this.chkGenerarAsientoSupProv.Location = new System.Drawing.Point(295, 12);
            this.chkGenerarAsientoSupProv.Name = "chkGenerarAsientoSupProv";
            this.chkGenerarAsientoSupProv.Size = new System.Drawing.Size(220, 17);
            this.chkGenerarAsientoSupProv.TabIndex = 8;
            this.chkGenerarAsientoSupProv.Text = "Generar asiento del suplido al proveedor";
            this.chkGenerarAsientoSupProv.UseVisualStyleBackColor = true;
            this.chkGenerarAsientoSupProv.CheckedChanged += new System.EventHandler(this.chkGenerarAsientoSupProv_CheckedChanged);
            // 
            // chkGenerarFactRecProv
            // 
            this.chkGenerarFactRecProv.AutoSize = true;
            this.chkGenerarFactRecProv.Location = new System.Drawing.Point(25, 12);
            this.chkGenerarFactRecProv.Name = "chkGenerarFactRecProv";
            this.chkGenerarFactRecProv.Size = new System.Drawing.Size(212, 17);
            this.chkGenerarFactRecProv.TabIndex = 7;
            this.chkGenerarFactRecProv.Text = "Generar Factura Recibida al Proveedor";
            this.chkGenerarFactRecProv.UseVisualStyleBackColor = true;
            this.chkGenerarFactRecProv.CheckedChanged += new System.EventHandler(this.chkGenerarFactRecProv_CheckedChanged);
            // 
            // tabContabilidad
            // 
            this.tabContabilidad.Name = "tabContabilidad";
            this.tabContabilidad.Size = new System.Drawing.Size(803, 156);
            this.tabContabilidad.Text = "Contable/Fiscal";
            this.tabContabilidad.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAranceles);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Controls.Add(this.btnGrabarySeguir);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(1, 436);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(803, 55);
            this.pnlBotones.TabIndex = 2;
            // 
            // btnAranceles
            // 
            this.btnAranceles.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAranceles.Appearance.Options.UseTextOptions = true;
            this.btnAranceles.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnAranceles.Location = new System.Drawing.Point(709, 8);
            this.btnAranceles.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAranceles.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAranceles.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAranceles.Name = "btnAranceles";
            this.btnAranceles.Size = new System.Drawing.Size(90, 40);
            this.btnAranceles.TabIndex = 13;
            this.btnAranceles.Text = "Criterio de Aranceles";
            this.btnAranceles.Click += new System.EventHandler(this.btnAranceles_Click);
            // 
            // btnGrabarySeguir
            // 
            this.btnGrabarySeguir.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnGrabarySeguir.Appearance.Options.UseTextOptions = true;
            this.btnGrabarySeguir.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnGrabarySeguir.Location = new System.Drawing.Point(1, 8);
            this.btnGrabarySeguir.LookAndFeel.SkinName = "WelleToBotones";
            this.btnGrabarySeguir.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnGrabarySeguir.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnGrabarySeguir.Name = "btnGrabarySeguir";
            this.btnGrabarySeguir.Size = new System.Drawing.Size(90, 40);
            this.btnGrabarySeguir.TabIndex = 12;
            this.btnGrabarySeguir.Text = "&Grabar y Seguir";
            this.btnGrabarySeguir.Click += new System.EventHandler(this.btnGrabarySeguir_Click);
            // 
            // pnlPestañas
            // 
            this.pnlPestañas.Controls.Add(this.mnTabControl1);
            this.pnlPestañas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañas.Location = new System.Drawing.Point(1, 300);
            this.pnlPestañas.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.pnlPestañas.Name = "pnlPestañas";
            this.pnlPestañas.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.pnlPestañas.Size = new System.Drawing.Size(803, 191);
            this.pnlPestañas.TabIndex = 1;
            // 
            // PnlContenido
            // 
            this.PnlContenido.Controls.Add(this.pnlBotones);
            this.PnlContenido.Controls.Add(this.pnlPestañas);
            this.PnlContenido.Controls.Add(this.pnlDatos);
            this.PnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PnlContenido.Location = new System.Drawing.Point(10, 10);
            this.PnlContenido.Name = "PnlContenido";
            this.PnlContenido.Padding = new System.Windows.Forms.Padding(1);
            this.PnlContenido.Size = new System.Drawing.Size(805, 492);
            this.PnlContenido.TabIndex = 3;
            // 
            // mnuConfiguracion
            // 
            this.mnuConfiguracion.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVerCampoUsuario,
            this.mnuVerCampoCapituloConcepto,
            this.mnuVerCampoSubcapitulo});
            this.mnuConfiguracion.Name = "mnuConfiguracion";
            this.mnuConfiguracion.Size = new System.Drawing.Size(222, 92);
            // 
            // mnuVerCampoUsuario
            // 
            this.mnuVerCampoUsuario.Name = "mnuVerCampoUsuario";
            this.mnuVerCampoUsuario.Size = new System.Drawing.Size(221, 22);
            this.mnuVerCampoUsuario.Text = "Mostrar campo Usuario";
            this.mnuVerCampoUsuario.Click += new System.EventHandler(this.mnuVerCampoUsuario_Click);
            // 
            // mnuVerCampoCapituloConcepto
            // 
            this.mnuVerCampoCapituloConcepto.Name = "mnuVerCampoCapituloConcepto";
            this.mnuVerCampoCapituloConcepto.Size = new System.Drawing.Size(221, 22);
            this.mnuVerCampoCapituloConcepto.Text = "Mostrar campo Capítulo";
            this.mnuVerCampoCapituloConcepto.Click += new System.EventHandler(this.mnuVerCampoCapituloConcepto_Click);
            // 
            // mnuVerCampoSubcapitulo
            // 
            this.mnuVerCampoSubcapitulo.Name = "mnuVerCampoSubcapitulo";
            this.mnuVerCampoSubcapitulo.Size = new System.Drawing.Size(221, 22);
            this.mnuVerCampoSubcapitulo.Text = "Mostrar campo Subcapítulo";
            this.mnuVerCampoSubcapitulo.Click += new System.EventHandler(this.mnuVerCampoSubcapituloConcepto_Click);
            // 
            // frmEditarConceptoActu
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(825, 502);
            this.Controls.Add(this.PnlContenido);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditarConceptoActu";
            this.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Usuario";
            this.Load += new System.EventHandler(this.frmEditarServiciosActu_Load);
            this.pnlDatos.ResumeLayout(false);
            this.pnlDatos.PerformLayout();
            this.pnlAlmacen.ResumeLayout(false);
            this.pnlUdMedida.ResumeLayout(false);
            this.pnlusuarioycapitulo.ResumeLayout(false);
            this.pnlSubcapitulo.ResumeLayout(false);
            this.pnlCapituloConcepto.ResumeLayout(false);
            this.pnlUsuario.ResumeLayout(false);
            this.pnlDatosGenerales.ResumeLayout(false);
            this.pnlDatosGenerales.PerformLayout();
            this.pnlImportes.ResumeLayout(false);
            this.pnlDatosExpediente.ResumeLayout(false);
            this.pnlExpediente.ResumeLayout(false);
            this.pnlAlumno.ResumeLayout(false);
            this.pnlNumExp.ResumeLayout(false);
            this.pnlDescripcion.ResumeLayout(false);
            this.pnlDes.ResumeLayout(false);
            this.pnlArea.ResumeLayout(false);
            this.pnlCobrar.ResumeLayout(false);
            this.pnlReferencia.ResumeLayout(false);
            this.pnlTipoProv.ResumeLayout(false);
            this.pnlTipo.ResumeLayout(false);
            this.pnlFecha.ResumeLayout(false);
            this.pnlSuperior.ResumeLayout(false);
            this.pnlOpciones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mnTabControl1)).EndInit();
            this.mnTabControl1.ResumeLayout(false);
            this.tabNotas.ResumeLayout(false);
            this.tabOtrosDatos.ResumeLayout(false);
            this.tabOtrosDatos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtCampo5.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCampo5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCampo6.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCampo6.Properties)).EndInit();
            this.tabContable.ResumeLayout(false);
            this.tabContable.PerformLayout();
            this.PnlSuplidos.ResumeLayout(false);
            this.PnlSuplidos.PerformLayout();
            this.pnlHonorarios.ResumeLayout(false);
            this.pnlHonorarios2.ResumeLayout(false);
            this.pnlHonorarios2.PerformLayout();
            this.pnlCuentaContaFR.ResumeLayout(false);
            this.pnlCuentaContaFR.PerformLayout();
            this.pnlDatosFacRec.ResumeLayout(false);
            this.pnlGenerarFactRecProv.ResumeLayout(false);
            this.pnlGenerarFactRecProv.PerformLayout();
            this.tabContabilidad.ResumeLayout(false);
            this.pnlBotones.ResumeLayout(false);
            this.pnlPestañas.ResumeLayout(false);
            this.PnlContenido.ResumeLayout(false);
            this.PnlContenido.PerformLayout();
            this.mnuConfiguracion.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
