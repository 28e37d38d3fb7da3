namespace Comun.Previas
{
    partial class frmPrevias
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
            this.pnlPestañas = new System.Windows.Forms.Panel();
            this.mnTabControl1 = new Controles.IxraLix.MNTabControl();
            this.tabNotas = new DevExpress.XtraTab.XtraTabPage();
            this.txtNotas = new Controles.RichHtmlEditor();
            this.tabContable = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlContable = new Controles.IxraLix.MNPanel();
            this.pnlCuentaCajaBanco = new System.Windows.Forms.Panel();
            this.ctaCajaBanco = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.lblCtaCajaBanco = new Controles.LabelMN();
            this.pnlDescripcion = new System.Windows.Forms.Panel();
            this.pnlDes = new System.Windows.Forms.Panel();
            this.btnDescripcion = new System.Windows.Forms.Button();
            this.txtDescripcion = new Controles.MNCampo();
            this.pnlImporte = new System.Windows.Forms.Panel();
            this.txtImporte = new Controles.MNCampo();
            this.pnlMostrarDesglose = new Controles.IxraLix.MNPanel();
            this.btnMostrarDesglose = new System.Windows.Forms.PictureBox();
            this.pnlTipo = new System.Windows.Forms.Panel();
            this.comboTipo = new Controles.MNCampo();
            this.pnlFecha = new System.Windows.Forms.Panel();
            this.dtFechaAlta = new Controles.MNCampo();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.btnGrabarySeguir = new DevExpress.XtraEditors.SimpleButton();
            this.pnlDesglose = new System.Windows.Forms.Panel();
            this.mnDesgloseTotal = new Controles.MNCampo();
            this.mnDesgloseCostasProcurador = new Controles.MNCampo();
            this.mnDesgloseCostasAbogado = new Controles.MNCampo();
            this.mnDesgloseIntereses = new Controles.MNCampo();
            this.mnDesglosePrincipal = new Controles.MNCampo();
            this.toolTip = new System.Windows.Forms.ToolTip();
            this.pnlSuperior = new System.Windows.Forms.Panel();
            this.pnlRealizada = new System.Windows.Forms.Panel();
            this.dtFechaRealizada = new Controles.MNCampo();
            this.pnlChkRealizada = new System.Windows.Forms.Panel();
            this.imgRealizada = new System.Windows.Forms.PictureBox();
            this.chkRealizada = new Controles.MNCampo();
            this.pnlPestañas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mnTabControl1)).BeginInit();
            this.mnTabControl1.SuspendLayout();
            this.tabNotas.SuspendLayout();
            this.tabContable.SuspendLayout();
            this.pnlContable.SuspendLayout();
            this.pnlCuentaCajaBanco.SuspendLayout();
            this.pnlDescripcion.SuspendLayout();
            this.pnlDes.SuspendLayout();
            this.pnlImporte.SuspendLayout();
            this.pnlMostrarDesglose.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnMostrarDesglose)).BeginInit();
            this.pnlTipo.SuspendLayout();
            this.pnlFecha.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.pnlDesglose.SuspendLayout();
            this.pnlSuperior.SuspendLayout();
            this.pnlRealizada.SuspendLayout();
            this.pnlChkRealizada.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgRealizada)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPestañas
            // 
            this.pnlPestañas.BackColor = System.Drawing.Color.White;
            this.pnlPestañas.Controls.Add(this.mnTabControl1);
            this.pnlPestañas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañas.Location = new System.Drawing.Point(0, 171);
            this.pnlPestañas.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.pnlPestañas.Name = "pnlPestañas";
            this.pnlPestañas.Padding = new System.Windows.Forms.Padding(5);
            this.pnlPestañas.Size = new System.Drawing.Size(825, 287);
            this.pnlPestañas.TabIndex = 3;
            // 
            // mnTabControl1
            // 
            this.mnTabControl1.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.mnTabControl1.AllowDrop = true;
            this.mnTabControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mnTabControl1.Appearance.Options.UseBackColor = true;
            this.mnTabControl1.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.mnTabControl1.ClaveRegistro = "devenv\\Form\\mnTabControl1";
            this.mnTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnTabControl1.Location = new System.Drawing.Point(5, 5);
            this.mnTabControl1.LookAndFeel.SkinName = "WelleToBotones";
            this.mnTabControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mnTabControl1.Name = "mnTabControl1";
            this.mnTabControl1.SelectedTabPage = this.tabNotas;
            this.mnTabControl1.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.mnTabControl1.Size = new System.Drawing.Size(815, 277);
            this.mnTabControl1.TabIndex = 1;
            this.mnTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabNotas,
            this.tabContable});
            // 
            // tabNotas
            // 
            this.tabNotas.Controls.Add(this.txtNotas);
            this.tabNotas.Name = "tabNotas";
            this.tabNotas.Size = new System.Drawing.Size(815, 247);
            this.tabNotas.Text = "Notas";
            // 
            // txtNotas
            // 
            this.txtNotas.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.txtNotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotas.estilo = Controles.RichHtmlEditor.Estilo.Normal;
            this.txtNotas.HabilitarHtml = false;
            this.txtNotas.INDENT = 10;
            this.txtNotas.Location = new System.Drawing.Point(0, 0);
            this.txtNotas.MostrarBarraHerramientas = false;
            this.txtNotas.Name = "txtNotas";
            this.txtNotas.Padding = new System.Windows.Forms.Padding(5);
            this.txtNotas.Size = new System.Drawing.Size(815, 247);
            this.txtNotas.TabIndex = 6;
            this.txtNotas.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtNotas.TextoPlano = "";
            this.txtNotas.TextoRtf = "";
            // 
            // tabContable
            // 
            this.tabContable.Controls.Add(this.pnlContable);
            this.tabContable.Name = "tabContable";
            this.tabContable.Size = new System.Drawing.Size(815, 247);
            this.tabContable.Text = "Contable";
            this.tabContable.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlContable
            // 
            this.pnlContable.Controls.Add(this.pnlCuentaCajaBanco);
            this.pnlContable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContable.Location = new System.Drawing.Point(0, 0);
            this.pnlContable.Name = "pnlContable";
            this.pnlContable.Size = new System.Drawing.Size(815, 247);
            this.pnlContable.TabIndex = 0;
            // 
            // pnlCuentaCajaBanco
            // 
            this.pnlCuentaCajaBanco.BackColor = System.Drawing.SystemColors.Window;
            this.pnlCuentaCajaBanco.Controls.Add(this.ctaCajaBanco);
            this.pnlCuentaCajaBanco.Controls.Add(this.lblCtaCajaBanco);
            this.pnlCuentaCajaBanco.Location = new System.Drawing.Point(20, 20);
            this.pnlCuentaCajaBanco.Name = "pnlCuentaCajaBanco";
            this.pnlCuentaCajaBanco.Size = new System.Drawing.Size(300, 50);
            this.pnlCuentaCajaBanco.TabIndex = 3;
            // 
            // ctaCajaBanco
            // 
            this.ctaCajaBanco.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctaCajaBanco.BackColor = System.Drawing.Color.Transparent;
            this.ctaCajaBanco.Cuenta = null;
            this.ctaCajaBanco.Location = new System.Drawing.Point(0, 23);
            this.ctaCajaBanco.MostrarDescripcion = false;
            this.ctaCajaBanco.Name = "ctaCajaBanco";
            this.ctaCajaBanco.Prefijo = null;
            this.ctaCajaBanco.PrefijoMayor = null;
            this.ctaCajaBanco.PrefijoMenor = null;
            this.ctaCajaBanco.ReadOnly = false;
            this.ctaCajaBanco.Size = new System.Drawing.Size(298, 24);
            this.ctaCajaBanco.TabIndex = 1;
            // 
            // lblCtaCajaBanco
            // 
            this.lblCtaCajaBanco.AutoSize = true;
            this.lblCtaCajaBanco.campoTipoFicherocli = null;
            this.lblCtaCajaBanco.Estilo = Controles.LabelMN.EEstiloLabel.Etiqueta;
            this.lblCtaCajaBanco.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblCtaCajaBanco.LlaveEtiexcel = null;
            this.lblCtaCajaBanco.LlaveIni = null;
            this.lblCtaCajaBanco.Location = new System.Drawing.Point(2, 4);
            this.lblCtaCajaBanco.Name = "lblCtaCajaBanco";
            this.lblCtaCajaBanco.SeccionIni = null;
            this.lblCtaCajaBanco.Size = new System.Drawing.Size(100, 13);
            this.lblCtaCajaBanco.TabIndex = 0;
            this.lblCtaCajaBanco.TablaEtiexcel = null;
            this.lblCtaCajaBanco.Text = "Cuenta Caja/Banco";
            // 
            // pnlDescripcion
            // 
            this.pnlDescripcion.BackColor = System.Drawing.Color.White;
            this.pnlDescripcion.Controls.Add(this.pnlDes);
            this.pnlDescripcion.Controls.Add(this.pnlImporte);
            this.pnlDescripcion.Controls.Add(this.pnlMostrarDesglose);
            this.pnlDescripcion.Controls.Add(this.pnlTipo);
            this.pnlDescripcion.Controls.Add(this.pnlFecha);
            this.pnlDescripcion.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDescripcion.Location = new System.Drawing.Point(0, 0);
            this.pnlDescripcion.Name = "pnlDescripcion";
            this.pnlDescripcion.Padding = new System.Windows.Forms.Padding(10, 15, 0, 0);
            this.pnlDescripcion.Size = new System.Drawing.Size(825, 67);
            this.pnlDescripcion.TabIndex = 0;
            this.pnlDescripcion.Tag = "0";
            // 
            // pnlDes
            // 
            this.pnlDes.BackColor = System.Drawing.SystemColors.Window;
            this.pnlDes.Controls.Add(this.btnDescripcion);
            this.pnlDes.Controls.Add(this.txtDescripcion);
            this.pnlDes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDes.Location = new System.Drawing.Point(292, 15);
            this.pnlDes.Name = "pnlDes";
            this.pnlDes.Size = new System.Drawing.Size(380, 52);
            this.pnlDes.TabIndex = 2;
            // 
            // btnDescripcion
            // 
            this.btnDescripcion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDescripcion.BackColor = System.Drawing.Color.LightGray;
            this.btnDescripcion.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnDescripcion.FlatAppearance.BorderSize = 0;
            this.btnDescripcion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDescripcion.Location = new System.Drawing.Point(350, 18);
            this.btnDescripcion.Name = "btnDescripcion";
            this.btnDescripcion.Size = new System.Drawing.Size(24, 23);
            this.btnDescripcion.TabIndex = 3;
            this.btnDescripcion.Text = "...";
            this.btnDescripcion.UseVisualStyleBackColor = false;
            this.btnDescripcion.Click += new System.EventHandler(this.btnDescripcion_Click);
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescripcion.AutoHideBorder = false;
            this.txtDescripcion.BackColor = System.Drawing.SystemColors.Window;
            this.txtDescripcion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtDescripcion.ColumnasQueOcupa = 0;
            this.txtDescripcion.Etiqueta = "Descripción";
            this.txtDescripcion.FilasQueOcupa = 0;
            this.txtDescripcion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtDescripcion.Location = new System.Drawing.Point(0, 0);
            this.txtDescripcion.MaxLength = 0;
            this.txtDescripcion.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Size = new System.Drawing.Size(344, 52);
            this.txtDescripcion.SoloLectura = false;
            this.txtDescripcion.TabIndex = 2;
            this.txtDescripcion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtDescripcion.Valor = "";
            // 
            // pnlImporte
            // 
            this.pnlImporte.Controls.Add(this.txtImporte);
            this.pnlImporte.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlImporte.Location = new System.Drawing.Point(672, 15);
            this.pnlImporte.Name = "pnlImporte";
            this.pnlImporte.Size = new System.Drawing.Size(113, 52);
            this.pnlImporte.TabIndex = 3;
            // 
            // txtImporte
            // 
            this.txtImporte.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtImporte.AutoHideBorder = false;
            this.txtImporte.BackColor = System.Drawing.SystemColors.Window;
            this.txtImporte.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtImporte.ColumnasQueOcupa = 0;
            this.txtImporte.Decimales = 2;
            this.txtImporte.Etiqueta = "Importe";
            this.txtImporte.FilasQueOcupa = 0;
            this.txtImporte.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtImporte.Location = new System.Drawing.Point(2, 0);
            this.txtImporte.MaxLength = 0;
            this.txtImporte.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtImporte.Name = "txtImporte";
            this.txtImporte.Size = new System.Drawing.Size(106, 52);
            this.txtImporte.SoloLectura = false;
            this.txtImporte.TabIndex = 4;
            this.txtImporte.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numero;
            this.txtImporte.Valor = null;
            // 
            // pnlMostrarDesglose
            // 
            this.pnlMostrarDesglose.BorderColor = System.Drawing.Color.White;
            this.pnlMostrarDesglose.Controls.Add(this.btnMostrarDesglose);
            this.pnlMostrarDesglose.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlMostrarDesglose.Location = new System.Drawing.Point(785, 15);
            this.pnlMostrarDesglose.Name = "pnlMostrarDesglose";
            this.pnlMostrarDesglose.Size = new System.Drawing.Size(40, 52);
            this.pnlMostrarDesglose.TabIndex = 5;
            // 
            // btnMostrarDesglose
            // 
            this.btnMostrarDesglose.Image = global::Comun.Properties.Resources.mas_claro;
            this.btnMostrarDesglose.Location = new System.Drawing.Point(10, 19);
            this.btnMostrarDesglose.Name = "btnMostrarDesglose";
            this.btnMostrarDesglose.Size = new System.Drawing.Size(20, 20);
            this.btnMostrarDesglose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnMostrarDesglose.TabIndex = 7;
            this.btnMostrarDesglose.TabStop = false;
            this.btnMostrarDesglose.Click += new System.EventHandler(this.btnMostrarDesglose_Click);
            // 
            // pnlTipo
            // 
            this.pnlTipo.Controls.Add(this.comboTipo);
            this.pnlTipo.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTipo.Location = new System.Drawing.Point(125, 15);
            this.pnlTipo.Name = "pnlTipo";
            this.pnlTipo.Size = new System.Drawing.Size(167, 52);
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
            this.comboTipo.Size = new System.Drawing.Size(164, 52);
            this.comboTipo.SoloLectura = false;
            this.comboTipo.TabIndex = 1;
            this.comboTipo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.comboTipo.Valor = "";
            // 
            // pnlFecha
            // 
            this.pnlFecha.Controls.Add(this.dtFechaAlta);
            this.pnlFecha.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlFecha.Location = new System.Drawing.Point(10, 15);
            this.pnlFecha.Name = "pnlFecha";
            this.pnlFecha.Size = new System.Drawing.Size(115, 52);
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
            this.dtFechaAlta.Location = new System.Drawing.Point(0, 0);
            this.dtFechaAlta.MaxLength = 0;
            this.dtFechaAlta.MinimumSize = new System.Drawing.Size(0, 43);
            this.dtFechaAlta.Name = "dtFechaAlta";
            this.dtFechaAlta.Size = new System.Drawing.Size(111, 52);
            this.dtFechaAlta.SoloLectura = false;
            this.dtFechaAlta.TabIndex = 0;
            this.dtFechaAlta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dtFechaAlta.Valor = null;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Controls.Add(this.btnGrabarySeguir);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 458);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(825, 55);
            this.pnlBotones.TabIndex = 8;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.Appearance.Options.UseTextOptions = true;
            this.btnCancelar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(419, 8);
            this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 8;
            this.btnCancelar.Text = "&Cancelar";
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAceptar.Appearance.Options.UseTextOptions = true;
            this.btnAceptar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnAceptar.Location = new System.Drawing.Point(316, 8);
            this.btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAceptar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 7;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnGrabarySeguir
            // 
            this.btnGrabarySeguir.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnGrabarySeguir.Appearance.Options.UseTextOptions = true;
            this.btnGrabarySeguir.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnGrabarySeguir.Location = new System.Drawing.Point(12, 8);
            this.btnGrabarySeguir.LookAndFeel.SkinName = "WelleToBotones";
            this.btnGrabarySeguir.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnGrabarySeguir.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnGrabarySeguir.Name = "btnGrabarySeguir";
            this.btnGrabarySeguir.Size = new System.Drawing.Size(90, 40);
            this.btnGrabarySeguir.TabIndex = 9;
            this.btnGrabarySeguir.Text = "&Grabar y Seguir";
            this.btnGrabarySeguir.Click += new System.EventHandler(this.btnGrabarySeguir_Click);
            // 
            // pnlDesglose
            // 
            this.pnlDesglose.BackColor = System.Drawing.Color.White;
            this.pnlDesglose.Controls.Add(this.mnDesgloseTotal);
            this.pnlDesglose.Controls.Add(this.mnDesgloseCostasProcurador);
            this.pnlDesglose.Controls.Add(this.mnDesgloseCostasAbogado);
            this.pnlDesglose.Controls.Add(this.mnDesgloseIntereses);
            this.pnlDesglose.Controls.Add(this.mnDesglosePrincipal);
            this.pnlDesglose.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDesglose.Location = new System.Drawing.Point(0, 67);
            this.pnlDesglose.Name = "pnlDesglose";
            this.pnlDesglose.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlDesglose.Size = new System.Drawing.Size(825, 52);
            this.pnlDesglose.TabIndex = 1;
            this.pnlDesglose.Visible = false;
            // 
            // mnDesgloseTotal
            // 
            this.mnDesgloseTotal.AutoHideBorder = false;
            this.mnDesgloseTotal.BackColor = System.Drawing.SystemColors.Window;
            this.mnDesgloseTotal.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDesgloseTotal.ColumnasQueOcupa = 0;
            this.mnDesgloseTotal.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnDesgloseTotal.Etiqueta = "Total";
            this.mnDesgloseTotal.FilasQueOcupa = 0;
            this.mnDesgloseTotal.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDesgloseTotal.Location = new System.Drawing.Point(650, 0);
            this.mnDesgloseTotal.MaxLength = 0;
            this.mnDesgloseTotal.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDesgloseTotal.Name = "mnDesgloseTotal";
            this.mnDesgloseTotal.Size = new System.Drawing.Size(160, 52);
            this.mnDesgloseTotal.SoloLectura = false;
            this.mnDesgloseTotal.TabIndex = 4;
            this.mnDesgloseTotal.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.mnDesgloseTotal.Valor = "";
            // 
            // mnDesgloseCostasProcurador
            // 
            this.mnDesgloseCostasProcurador.AutoHideBorder = false;
            this.mnDesgloseCostasProcurador.BackColor = System.Drawing.SystemColors.Window;
            this.mnDesgloseCostasProcurador.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDesgloseCostasProcurador.ColumnasQueOcupa = 0;
            this.mnDesgloseCostasProcurador.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnDesgloseCostasProcurador.Etiqueta = "Costas Procurador";
            this.mnDesgloseCostasProcurador.FilasQueOcupa = 0;
            this.mnDesgloseCostasProcurador.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDesgloseCostasProcurador.Location = new System.Drawing.Point(490, 0);
            this.mnDesgloseCostasProcurador.MaxLength = 0;
            this.mnDesgloseCostasProcurador.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDesgloseCostasProcurador.Name = "mnDesgloseCostasProcurador";
            this.mnDesgloseCostasProcurador.Size = new System.Drawing.Size(160, 52);
            this.mnDesgloseCostasProcurador.SoloLectura = false;
            this.mnDesgloseCostasProcurador.TabIndex = 3;
            this.mnDesgloseCostasProcurador.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.mnDesgloseCostasProcurador.Valor = "";
            // 
            // mnDesgloseCostasAbogado
            // 
            this.mnDesgloseCostasAbogado.AutoHideBorder = false;
            this.mnDesgloseCostasAbogado.BackColor = System.Drawing.SystemColors.Window;
            this.mnDesgloseCostasAbogado.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDesgloseCostasAbogado.ColumnasQueOcupa = 0;
            this.mnDesgloseCostasAbogado.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnDesgloseCostasAbogado.Etiqueta = "Costas Abogado";
            this.mnDesgloseCostasAbogado.FilasQueOcupa = 0;
            this.mnDesgloseCostasAbogado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDesgloseCostasAbogado.Location = new System.Drawing.Point(330, 0);
            this.mnDesgloseCostasAbogado.MaxLength = 0;
            this.mnDesgloseCostasAbogado.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDesgloseCostasAbogado.Name = "mnDesgloseCostasAbogado";
            this.mnDesgloseCostasAbogado.Size = new System.Drawing.Size(160, 52);
            this.mnDesgloseCostasAbogado.SoloLectura = false;
            this.mnDesgloseCostasAbogado.TabIndex = 2;
            this.mnDesgloseCostasAbogado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.mnDesgloseCostasAbogado.Valor = "";
            // 
            // mnDesgloseIntereses
            // 
            this.mnDesgloseIntereses.AutoHideBorder = false;
            this.mnDesgloseIntereses.BackColor = System.Drawing.SystemColors.Window;
            this.mnDesgloseIntereses.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDesgloseIntereses.ColumnasQueOcupa = 0;
            this.mnDesgloseIntereses.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnDesgloseIntereses.Etiqueta = "Desglose Intereses";
            this.mnDesgloseIntereses.FilasQueOcupa = 0;
            this.mnDesgloseIntereses.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDesgloseIntereses.Location = new System.Drawing.Point(170, 0);
            this.mnDesgloseIntereses.MaxLength = 0;
            this.mnDesgloseIntereses.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDesgloseIntereses.Name = "mnDesgloseIntereses";
            this.mnDesgloseIntereses.Size = new System.Drawing.Size(160, 52);
            this.mnDesgloseIntereses.SoloLectura = false;
            this.mnDesgloseIntereses.TabIndex = 1;
            this.mnDesgloseIntereses.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.mnDesgloseIntereses.Valor = "";
            // 
            // mnDesglosePrincipal
            // 
            this.mnDesglosePrincipal.AutoHideBorder = false;
            this.mnDesglosePrincipal.BackColor = System.Drawing.SystemColors.Window;
            this.mnDesglosePrincipal.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDesglosePrincipal.ColumnasQueOcupa = 0;
            this.mnDesglosePrincipal.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnDesglosePrincipal.Etiqueta = "Principal";
            this.mnDesglosePrincipal.FilasQueOcupa = 0;
            this.mnDesglosePrincipal.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDesglosePrincipal.Location = new System.Drawing.Point(10, 0);
            this.mnDesglosePrincipal.MaxLength = 0;
            this.mnDesglosePrincipal.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDesglosePrincipal.Name = "mnDesglosePrincipal";
            this.mnDesglosePrincipal.Size = new System.Drawing.Size(160, 52);
            this.mnDesglosePrincipal.SoloLectura = false;
            this.mnDesglosePrincipal.TabIndex = 0;
            this.mnDesglosePrincipal.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.mnDesglosePrincipal.Valor = "";
            // 
            // pnlSuperior
            // 
            this.pnlSuperior.Controls.Add(this.pnlPestañas);
            this.pnlSuperior.Controls.Add(this.pnlRealizada);
            this.pnlSuperior.Controls.Add(this.pnlDesglose);
            this.pnlSuperior.Controls.Add(this.pnlDescripcion);
            this.pnlSuperior.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSuperior.Location = new System.Drawing.Point(0, 0);
            this.pnlSuperior.Name = "pnlSuperior";
            this.pnlSuperior.Size = new System.Drawing.Size(825, 458);
            this.pnlSuperior.TabIndex = 7;
            // 
            // pnlRealizada
            // 
            this.pnlRealizada.BackColor = System.Drawing.Color.White;
            this.pnlRealizada.Controls.Add(this.dtFechaRealizada);
            this.pnlRealizada.Controls.Add(this.pnlChkRealizada);
            this.pnlRealizada.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRealizada.Location = new System.Drawing.Point(0, 119);
            this.pnlRealizada.Name = "pnlRealizada";
            this.pnlRealizada.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlRealizada.Size = new System.Drawing.Size(825, 52);
            this.pnlRealizada.TabIndex = 2;
            // 
            // dtFechaRealizada
            // 
            this.dtFechaRealizada.AutoHideBorder = false;
            this.dtFechaRealizada.BackColor = System.Drawing.SystemColors.Window;
            this.dtFechaRealizada.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dtFechaRealizada.ColumnasQueOcupa = 0;
            this.dtFechaRealizada.Dock = System.Windows.Forms.DockStyle.Left;
            this.dtFechaRealizada.Etiqueta = "Fecha Realizada";
            this.dtFechaRealizada.FilasQueOcupa = 0;
            this.dtFechaRealizada.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dtFechaRealizada.Location = new System.Drawing.Point(65, 0);
            this.dtFechaRealizada.MaxLength = 0;
            this.dtFechaRealizada.MinimumSize = new System.Drawing.Size(0, 43);
            this.dtFechaRealizada.Name = "dtFechaRealizada";
            this.dtFechaRealizada.Size = new System.Drawing.Size(111, 52);
            this.dtFechaRealizada.SoloLectura = false;
            this.dtFechaRealizada.TabIndex = 3;
            this.dtFechaRealizada.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dtFechaRealizada.Valor = null;
            // 
            // pnlChkRealizada
            // 
            this.pnlChkRealizada.Controls.Add(this.imgRealizada);
            this.pnlChkRealizada.Controls.Add(this.chkRealizada);
            this.pnlChkRealizada.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlChkRealizada.Location = new System.Drawing.Point(10, 0);
            this.pnlChkRealizada.Name = "pnlChkRealizada";
            this.pnlChkRealizada.Size = new System.Drawing.Size(55, 52);
            this.pnlChkRealizada.TabIndex = 2;
            // 
            // imgRealizada
            // 
            this.imgRealizada.Image = global::Comun.Properties.Resources.Realizada;
            this.imgRealizada.Location = new System.Drawing.Point(27, 21);
            this.imgRealizada.Name = "imgRealizada";
            this.imgRealizada.Size = new System.Drawing.Size(16, 16);
            this.imgRealizada.TabIndex = 103;
            this.imgRealizada.TabStop = false;
            // 
            // chkRealizada
            // 
            this.chkRealizada.AutoHideBorder = false;
            this.chkRealizada.BackColor = System.Drawing.SystemColors.Window;
            this.chkRealizada.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.chkRealizada.ColumnasQueOcupa = 0;
            this.chkRealizada.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkRealizada.Etiqueta = "Realizada";
            this.chkRealizada.FilasQueOcupa = 0;
            this.chkRealizada.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chkRealizada.Location = new System.Drawing.Point(0, 0);
            this.chkRealizada.MaxLength = 0;
            this.chkRealizada.MinimumSize = new System.Drawing.Size(0, 43);
            this.chkRealizada.Name = "chkRealizada";
            this.chkRealizada.Size = new System.Drawing.Size(55, 52);
            this.chkRealizada.SoloLectura = false;
            this.chkRealizada.TabIndex = 1;
            this.chkRealizada.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Check;
            this.chkRealizada.Valor = false;
            // 
            // frmPrevias
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(825, 513);
            this.Controls.Add(this.pnlSuperior);
            this.Controls.Add(this.pnlBotones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPrevias";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmPrevias";
            this.Load += new System.EventHandler(this.frmPrevias_Load);
            this.pnlPestañas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mnTabControl1)).EndInit();
            this.mnTabControl1.ResumeLayout(false);
            this.tabNotas.ResumeLayout(false);
            this.tabContable.ResumeLayout(false);
            this.pnlContable.ResumeLayout(false);
            this.pnlCuentaCajaBanco.ResumeLayout(false);
            this.pnlCuentaCajaBanco.PerformLayout();
            this.pnlDescripcion.ResumeLayout(false);
            this.pnlDes.ResumeLayout(false);
            this.pnlImporte.ResumeLayout(false);
            this.pnlMostrarDesglose.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnMostrarDesglose)).EndInit();
            this.pnlTipo.ResumeLayout(false);
            this.pnlFecha.ResumeLayout(false);
            this.pnlBotones.ResumeLayout(false);
            this.pnlDesglose.ResumeLayout(false);
            this.pnlSuperior.ResumeLayout(false);
            this.pnlRealizada.ResumeLayout(false);
            this.pnlChkRealizada.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgRealizada)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlPestañas;
        private Controles.IxraLix.MNTabControl mnTabControl1;
        private DevExpress.XtraTab.XtraTabPage tabNotas;
        private Controles.RichHtmlEditor txtNotas;
        private System.Windows.Forms.Panel pnlDescripcion;
        private System.Windows.Forms.Panel pnlImporte;
        private Controles.MNCampo txtImporte;
        private System.Windows.Forms.Panel pnlFecha;
        private System.Windows.Forms.Panel pnlDes;
        private System.Windows.Forms.Button btnDescripcion;
        private Controles.MNCampo txtDescripcion;
        private System.Windows.Forms.Panel pnlTipo;
        private Controles.MNCampo comboTipo;
        private Controles.MNCampo dtFechaAlta;
        private System.Windows.Forms.Panel pnlBotones;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private DevExpress.XtraEditors.SimpleButton btnGrabarySeguir;
        private Controles.IxraLix.MNPanel pnlMostrarDesglose;
        private System.Windows.Forms.Panel pnlDesglose;
        private Controles.MNCampo mnDesgloseTotal;
        private Controles.MNCampo mnDesgloseCostasProcurador;
        private Controles.MNCampo mnDesgloseCostasAbogado;
        private Controles.MNCampo mnDesgloseIntereses;
        private Controles.MNCampo mnDesglosePrincipal;
        private System.Windows.Forms.PictureBox btnMostrarDesglose;
        private System.Windows.Forms.ToolTip toolTip;
        private XtraTabWithButtons.XtraTabPageDescendant tabContable;
        private Controles.IxraLix.MNPanel pnlContable;
        private System.Windows.Forms.Panel pnlCuentaCajaBanco;
        private Comun.Seleccion.ctrlSeleccionCuentaContable ctaCajaBanco;
        private Controles.LabelMN lblCtaCajaBanco;
        private System.Windows.Forms.Panel pnlSuperior;
        private System.Windows.Forms.Panel pnlRealizada;
        private System.Windows.Forms.Panel pnlChkRealizada;
        private System.Windows.Forms.PictureBox imgRealizada;
        private Controles.MNCampo chkRealizada;
        private Controles.MNCampo dtFechaRealizada;
    }
}
