namespace Comun.Historial
{
    partial class frmEditarActuacion2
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
            this.pnlBotonera = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.tabGrupos = new Controles.IxraLix.MNTabControl();
            this.tabAdjuntos = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaDocumentacion = new Comun.Expedientes.Pestañas.pnlPestañaDocumentacion();
            this.tabNotas1 = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaNotas1 = new Comun.Pestañas.pnlPestañaNotas();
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
            this.pnlDatosGenerales = new System.Windows.Forms.Panel();
            this.splitDatosGenerales = new System.Windows.Forms.SplitContainer();
            this.pnlDescripcion2 = new System.Windows.Forms.Panel();
            this.mnDescripcion2 = new Controles.MNCampo();
            this.dntDescripcion2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlPlazoFase = new System.Windows.Forms.Panel();
            this.mnDiagnostico = new Controles.MNCampo();
            this.mnFase = new Controles.MNCampo();
            this.mnTipoPlazo = new Controles.MNCampo();
            this.pnlDescripcion = new System.Windows.Forms.Panel();
            this.mnRef = new Controles.MNCampo();
            this.mnNum = new Controles.MNCampo();
            this.mnDescripcion = new Controles.MNCampo();
            this.btnDescripcion = new Controles.IxraLix.DaltaVia_WinForms();
            this.mnOrden = new Controles.MNCampo();
            this.pnlFichaCliente = new System.Windows.Forms.Panel();
            this.mnCliente = new Controles.MNCampo();
            this.btnBuscarFicha = new Controles.IxraLix.DaltaVia_WinForms();
            this.mnFicha = new Controles.MNCampo();
            this.pnlFechas = new System.Windows.Forms.Panel();
            this.mnDias = new Controles.MNCampo();
            this.mnFechaAlta = new Controles.MNCampo();
            this.mnHabiles = new Controles.MNCampo();
            this.mnFechaActuacion = new Controles.MNCampo();
            this.mnHInicio = new Controles.MNCampo();
            this.mnHFin = new Controles.MNCampo();
            this.mnTiempo = new Controles.MNCampo();
            this.mnTPrevisto = new Controles.MNCampo();
            this.pnlAvisos = new System.Windows.Forms.Panel();
            this.mnHoraAviso = new Controles.MNCampo();
            this.mnActuacionAviso = new Controles.MNCampo();
            this.mnAvisos = new Controles.MNCampo();
            this.mnCampo9 = new Controles.MNCampo();
            this.mnCancelada = new Controles.MNCampo();
            this.mnTipoCancelacion = new Controles.MNCampo();
            this.pnlTarifa = new System.Windows.Forms.Panel();
            this.mnNombreTarifa = new Controles.MNCampo();
            this.mnTarifa = new Controles.MNCampo();
            this.mnMExtranjera = new Controles.MNCampo();
            this.mnTMExtranjera = new Controles.MNCampo();
            this.mnPrecio = new Controles.MNCampo();
            this.mnPMExtranjera = new Controles.MNCampo();
            this.pnlUsuario = new System.Windows.Forms.Panel();
            this.mnUsuario = new Controles.MNCampo();
            this.btnUsuario = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlChecks = new System.Windows.Forms.Panel();
            this.mnChkPrioridad = new Controles.MNCampo();
            this.mnChkRealizada = new Controles.MNCampo();
            this.mnChkAgenda = new Controles.MNCampo();
            this.mnChkWeb = new Controles.MNCampo();
            this.mnChkCobrar = new Controles.MNCampo();
            this.pnlBotonera.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabGrupos)).BeginInit();
            this.tabGrupos.SuspendLayout();
            this.tabAdjuntos.SuspendLayout();
            this.tabNotas1.SuspendLayout();
            this.tabNotas2.SuspendLayout();
            this.tabNotas3.SuspendLayout();
            this.tabNotas4.SuspendLayout();
            this.tabNotas5.SuspendLayout();
            this.tabNotas6.SuspendLayout();
            this.pnlDatosGenerales.SuspendLayout();
            this.splitDatosGenerales.Panel1.SuspendLayout();
            this.splitDatosGenerales.Panel2.SuspendLayout();
            this.splitDatosGenerales.SuspendLayout();
            this.pnlDescripcion2.SuspendLayout();
            this.pnlPlazoFase.SuspendLayout();
            this.pnlDescripcion.SuspendLayout();
            this.pnlFichaCliente.SuspendLayout();
            this.pnlFechas.SuspendLayout();
            this.pnlAvisos.SuspendLayout();
            this.pnlTarifa.SuspendLayout();
            this.pnlUsuario.SuspendLayout();
            this.pnlChecks.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.Controls.Add(this.btnCancelar);
            this.pnlBotonera.Controls.Add(this.btnAceptar);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotonera.Location = new System.Drawing.Point(0, 769);
            this.pnlBotonera.MinimumSize = new System.Drawing.Size(0, 63);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(871, 63);
            this.pnlBotonera.TabIndex = 0;
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(438, 12);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 76;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAceptar.Location = new System.Drawing.Point(342, 12);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 75;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // tabGrupos
            // 
            this.tabGrupos.AllowDrop = true;
            this.tabGrupos.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tabGrupos.Appearance.Options.UseBackColor = true;
            this.tabGrupos.AppearancePage.Header.BackColor = System.Drawing.Color.Transparent;
            this.tabGrupos.AppearancePage.Header.Options.UseBackColor = true;
            this.tabGrupos.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.Transparent;
            this.tabGrupos.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.tabGrupos.ClaveRegistro = "devenv\\EditarActuacion\tabGrupos";
            this.tabGrupos.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabGrupos.Location = new System.Drawing.Point(0, 472);
            this.tabGrupos.LookAndFeel.SkinName = "WelleToBotones";
            this.tabGrupos.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabGrupos.Name = "tabGrupos";
            this.tabGrupos.SelectedTabPage = this.tabAdjuntos;
            this.tabGrupos.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.tabGrupos.Size = new System.Drawing.Size(871, 297);
            this.tabGrupos.TabIndex = 70;
            this.tabGrupos.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabNotas1,
            this.tabAdjuntos});
            // 
            // tabAdjuntos
            // 
            this.tabAdjuntos.Controls.Add(this.pnlPestañaDocumentacion);
            this.tabAdjuntos.Name = "tabAdjuntos";
            this.tabAdjuntos.Size = new System.Drawing.Size(865, 258);
            this.tabAdjuntos.Tag = "6";
            this.tabAdjuntos.Text = "Adjuntos";
            this.tabAdjuntos.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlPestañaDocumentacion
            // 
            this.pnlPestañaDocumentacion.BackColor = System.Drawing.Color.White;
            this.pnlPestañaDocumentacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaDocumentacion.EstiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloImagen;
            this.pnlPestañaDocumentacion.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaDocumentacion.MostrarFiltros = Comun.Expedientes.Pestañas.pnlPestañaDocumentacion.EMostrarFiltros.Nunca;
            this.pnlPestañaDocumentacion.Name = "pnlPestañaDocumentacion";
            this.pnlPestañaDocumentacion.RecargarSiempre = true;
            this.pnlPestañaDocumentacion.Size = new System.Drawing.Size(865, 258);
            this.pnlPestañaDocumentacion.TabIndex = 0;
            // 
            // tabNotas1
            // 
            this.tabNotas1.Controls.Add(this.pnlPestañaNotas1);
            this.tabNotas1.Name = "tabNotas1";
            this.tabNotas1.Size = new System.Drawing.Size(865, 285);
            this.tabNotas1.Tag = "0";
            this.tabNotas1.Text = "Notas";
            this.tabNotas1.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlPestañaNotas1
            // 
            this.pnlPestañaNotas1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaNotas1.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaNotas1.mostrarBtnArchivar = false;
            this.pnlPestañaNotas1.Name = "pnlPestañaNotas1";
            this.pnlPestañaNotas1.Size = new System.Drawing.Size(865, 285);
            this.pnlPestañaNotas1.TabIndex = 48;
            this.pnlPestañaNotas1.TituloNotasMaximizda = "";
            // 
            // tabNotas2
            // 
            this.tabNotas2.Controls.Add(this.pnlPestañaNotas2);
            this.tabNotas2.Name = "tabNotas2";
            this.tabNotas2.Size = new System.Drawing.Size(865, 285);
            this.tabNotas2.Tag = "1";
            this.tabNotas2.Text = "Notas 2";
            this.tabNotas2.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlPestañaNotas2
            // 
            this.pnlPestañaNotas2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaNotas2.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaNotas2.mostrarBtnArchivar = false;
            this.pnlPestañaNotas2.Name = "pnlPestañaNotas2";
            this.pnlPestañaNotas2.Size = new System.Drawing.Size(865, 285);
            this.pnlPestañaNotas2.TabIndex = 49;
            this.pnlPestañaNotas2.TituloNotasMaximizda = "";
            // 
            // tabNotas3
            // 
            this.tabNotas3.Controls.Add(this.pnlPestañaNotas3);
            this.tabNotas3.Name = "tabNotas3";
            this.tabNotas3.Size = new System.Drawing.Size(865, 285);
            this.tabNotas3.Tag = "2";
            this.tabNotas3.Text = "Notas 3";
            this.tabNotas3.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlPestañaNotas3
            // 
            this.pnlPestañaNotas3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaNotas3.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaNotas3.mostrarBtnArchivar = false;
            this.pnlPestañaNotas3.Name = "pnlPestañaNotas3";
            this.pnlPestañaNotas3.Size = new System.Drawing.Size(865, 285);
            this.pnlPestañaNotas3.TabIndex = 49;
            this.pnlPestañaNotas3.TituloNotasMaximizda = "";
            // 
            // tabNotas4
            // 
            this.tabNotas4.Controls.Add(this.pnlPestañaNotas4);
            this.tabNotas4.Name = "tabNotas4";
            this.tabNotas4.Size = new System.Drawing.Size(865, 285);
            this.tabNotas4.Tag = "3";
            this.tabNotas4.Text = "Notas 4";
            this.tabNotas4.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlPestañaNotas4
            // 
            this.pnlPestañaNotas4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaNotas4.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaNotas4.mostrarBtnArchivar = false;
            this.pnlPestañaNotas4.Name = "pnlPestañaNotas4";
            this.pnlPestañaNotas4.Size = new System.Drawing.Size(865, 285);
            this.pnlPestañaNotas4.TabIndex = 49;
            this.pnlPestañaNotas4.TituloNotasMaximizda = "";
            // 
            // tabNotas5
            // 
            this.tabNotas5.Controls.Add(this.pnlPestañaNotas5);
            this.tabNotas5.Name = "tabNotas5";
            this.tabNotas5.Size = new System.Drawing.Size(865, 285);
            this.tabNotas5.Tag = "4";
            this.tabNotas5.Text = "Notas 5";
            this.tabNotas5.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlPestañaNotas5
            // 
            this.pnlPestañaNotas5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaNotas5.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaNotas5.mostrarBtnArchivar = false;
            this.pnlPestañaNotas5.Name = "pnlPestañaNotas5";
            this.pnlPestañaNotas5.Size = new System.Drawing.Size(865, 285);
            this.pnlPestañaNotas5.TabIndex = 49;
            this.pnlPestañaNotas5.TituloNotasMaximizda = "";
            // 
            // tabNotas6
            // 
            this.tabNotas6.Controls.Add(this.pnlPestañaNotas6);
            this.tabNotas6.Name = "tabNotas6";
            this.tabNotas6.Size = new System.Drawing.Size(865, 285);
            this.tabNotas6.Tag = "5";
            this.tabNotas6.Text = "Notas 6";
            this.tabNotas6.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlPestañaNotas6
            // 
            this.pnlPestañaNotas6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaNotas6.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaNotas6.mostrarBtnArchivar = false;
            this.pnlPestañaNotas6.Name = "pnlPestañaNotas6";
            this.pnlPestañaNotas6.Size = new System.Drawing.Size(865, 285);
            this.pnlPestañaNotas6.TabIndex = 49;
            this.pnlPestañaNotas6.TituloNotasMaximizda = "";
            // 
            // pnlDatosGenerales
            // 
            this.pnlDatosGenerales.Controls.Add(this.splitDatosGenerales);
            this.pnlDatosGenerales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatosGenerales.Location = new System.Drawing.Point(0, 0);
            this.pnlDatosGenerales.Name = "pnlDatosGenerales";
            this.pnlDatosGenerales.Padding = new System.Windows.Forms.Padding(10);
            this.pnlDatosGenerales.Size = new System.Drawing.Size(871, 472);
            this.pnlDatosGenerales.TabIndex = 71;
            // 
            // splitDatosGenerales
            // 
            this.splitDatosGenerales.BackColor = System.Drawing.Color.White;
            this.splitDatosGenerales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitDatosGenerales.Location = new System.Drawing.Point(10, 10);
            this.splitDatosGenerales.Name = "splitDatosGenerales";
            // 
            // splitDatosGenerales.Panel1
            // 
            this.splitDatosGenerales.Panel1.Controls.Add(this.pnlUsuario);
            this.splitDatosGenerales.Panel1.Controls.Add(this.pnlTarifa);
            this.splitDatosGenerales.Panel1.Controls.Add(this.pnlAvisos);
            this.splitDatosGenerales.Panel1.Controls.Add(this.pnlFechas);
            this.splitDatosGenerales.Panel1.Controls.Add(this.pnlDescripcion2);
            this.splitDatosGenerales.Panel1.Controls.Add(this.pnlPlazoFase);
            this.splitDatosGenerales.Panel1.Controls.Add(this.pnlDescripcion);
            this.splitDatosGenerales.Panel1.Controls.Add(this.pnlFichaCliente);
            this.splitDatosGenerales.Panel1MinSize = 590;
            // 
            // splitDatosGenerales.Panel2
            // 
            this.splitDatosGenerales.Panel2.Controls.Add(this.pnlChecks);
            this.splitDatosGenerales.Size = new System.Drawing.Size(851, 452);
            this.splitDatosGenerales.SplitterDistance = 592;
            this.splitDatosGenerales.TabIndex = 0;
            // 
            // pnlDescripcion2
            // 
            this.pnlDescripcion2.Controls.Add(this.mnDescripcion2);
            this.pnlDescripcion2.Controls.Add(this.dntDescripcion2);
            this.pnlDescripcion2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDescripcion2.Location = new System.Drawing.Point(0, 168);
            this.pnlDescripcion2.Name = "pnlDescripcion2";
            this.pnlDescripcion2.Size = new System.Drawing.Size(592, 56);
            this.pnlDescripcion2.TabIndex = 3;
            // 
            // mnDescripcion2
            // 
            this.mnDescripcion2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnDescripcion2.AutoHideBorder = false;
            this.mnDescripcion2.BackColor = System.Drawing.SystemColors.Window;
            this.mnDescripcion2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDescripcion2.ColumnasQueOcupa = 0;
            this.mnDescripcion2.Etiqueta = "Descripción 2";
            this.mnDescripcion2.FilasQueOcupa = 0;
            this.mnDescripcion2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDescripcion2.Location = new System.Drawing.Point(3, 3);
            this.mnDescripcion2.MaxLength = 255;
            this.mnDescripcion2.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDescripcion2.Name = "mnDescripcion2";
            this.mnDescripcion2.Size = new System.Drawing.Size(545, 45);
            this.mnDescripcion2.SoloLectura = false;
            this.mnDescripcion2.TabIndex = 3;
            this.mnDescripcion2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnDescripcion2.Valor = "";
            // 
            // dntDescripcion2
            // 
            this.dntDescripcion2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dntDescripcion2.BackColor = System.Drawing.Color.White;
            this.dntDescripcion2.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Imagen;
            this.dntDescripcion2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.dntDescripcion2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.dntDescripcion2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dntDescripcion2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dntDescripcion2.ForeColor = System.Drawing.Color.White;
            this.dntDescripcion2.Image = global::Comun.Properties.Resources.btn_opciones;
            this.dntDescripcion2.Location = new System.Drawing.Point(552, 14);
            this.dntDescripcion2.Name = "dntDescripcion2";
            this.dntDescripcion2.Size = new System.Drawing.Size(30, 30);
            this.dntDescripcion2.TabIndex = 4;
            this.dntDescripcion2.UseVisualStyleBackColor = false;
            // 
            // pnlPlazoFase
            // 
            this.pnlPlazoFase.Controls.Add(this.mnDiagnostico);
            this.pnlPlazoFase.Controls.Add(this.mnFase);
            this.pnlPlazoFase.Controls.Add(this.mnTipoPlazo);
            this.pnlPlazoFase.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPlazoFase.Location = new System.Drawing.Point(0, 112);
            this.pnlPlazoFase.Name = "pnlPlazoFase";
            this.pnlPlazoFase.Size = new System.Drawing.Size(592, 56);
            this.pnlPlazoFase.TabIndex = 2;
            // 
            // mnDiagnostico
            // 
            this.mnDiagnostico.AutoHideBorder = false;
            this.mnDiagnostico.BackColor = System.Drawing.SystemColors.Window;
            this.mnDiagnostico.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDiagnostico.ColumnasQueOcupa = 2;
            this.mnDiagnostico.Etiqueta = "Diagnóstico";
            this.mnDiagnostico.FilasQueOcupa = 0;
            this.mnDiagnostico.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDiagnostico.Location = new System.Drawing.Point(129, 3);
            this.mnDiagnostico.MaximumSize = new System.Drawing.Size(120, 0);
            this.mnDiagnostico.MaxLength = 0;
            this.mnDiagnostico.MinimumSize = new System.Drawing.Size(120, 45);
            this.mnDiagnostico.Name = "mnDiagnostico";
            this.mnDiagnostico.Size = new System.Drawing.Size(120, 45);
            this.mnDiagnostico.SoloLectura = true;
            this.mnDiagnostico.TabIndex = 4;
            this.mnDiagnostico.TabStop = false;
            this.mnDiagnostico.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnDiagnostico.Valor = "";
            // 
            // mnFase
            // 
            this.mnFase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnFase.AutoHideBorder = false;
            this.mnFase.BackColor = System.Drawing.SystemColors.Window;
            this.mnFase.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFase.ColumnasQueOcupa = 0;
            this.mnFase.Etiqueta = "Fase";
            this.mnFase.FilasQueOcupa = 0;
            this.mnFase.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFase.Location = new System.Drawing.Point(255, 3);
            this.mnFase.MaxLength = 255;
            this.mnFase.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFase.Name = "mnFase";
            this.mnFase.Size = new System.Drawing.Size(332, 45);
            this.mnFase.SoloLectura = false;
            this.mnFase.TabIndex = 3;
            this.mnFase.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnFase.Valor = "";
            // 
            // mnTipoPlazo
            // 
            this.mnTipoPlazo.AutoHideBorder = false;
            this.mnTipoPlazo.BackColor = System.Drawing.SystemColors.Window;
            this.mnTipoPlazo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTipoPlazo.ColumnasQueOcupa = 2;
            this.mnTipoPlazo.Etiqueta = "Tipo Plazo";
            this.mnTipoPlazo.FilasQueOcupa = 0;
            this.mnTipoPlazo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTipoPlazo.Location = new System.Drawing.Point(3, 3);
            this.mnTipoPlazo.MaximumSize = new System.Drawing.Size(120, 0);
            this.mnTipoPlazo.MaxLength = 0;
            this.mnTipoPlazo.MinimumSize = new System.Drawing.Size(120, 45);
            this.mnTipoPlazo.Name = "mnTipoPlazo";
            this.mnTipoPlazo.Size = new System.Drawing.Size(120, 45);
            this.mnTipoPlazo.SoloLectura = true;
            this.mnTipoPlazo.TabIndex = 1;
            this.mnTipoPlazo.TabStop = false;
            this.mnTipoPlazo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnTipoPlazo.Valor = "";
            // 
            // pnlDescripcion
            // 
            this.pnlDescripcion.Controls.Add(this.mnRef);
            this.pnlDescripcion.Controls.Add(this.mnNum);
            this.pnlDescripcion.Controls.Add(this.mnDescripcion);
            this.pnlDescripcion.Controls.Add(this.btnDescripcion);
            this.pnlDescripcion.Controls.Add(this.mnOrden);
            this.pnlDescripcion.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDescripcion.Location = new System.Drawing.Point(0, 56);
            this.pnlDescripcion.Name = "pnlDescripcion";
            this.pnlDescripcion.Size = new System.Drawing.Size(592, 56);
            this.pnlDescripcion.TabIndex = 1;
            // 
            // mnRef
            // 
            this.mnRef.AutoHideBorder = false;
            this.mnRef.BackColor = System.Drawing.SystemColors.Window;
            this.mnRef.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnRef.ColumnasQueOcupa = 2;
            this.mnRef.Etiqueta = "Ref";
            this.mnRef.FilasQueOcupa = 0;
            this.mnRef.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnRef.Location = new System.Drawing.Point(115, 3);
            this.mnRef.MaximumSize = new System.Drawing.Size(50, 0);
            this.mnRef.MaxLength = 0;
            this.mnRef.MinimumSize = new System.Drawing.Size(50, 45);
            this.mnRef.Name = "mnRef";
            this.mnRef.Size = new System.Drawing.Size(50, 45);
            this.mnRef.SoloLectura = true;
            this.mnRef.TabIndex = 6;
            this.mnRef.TabStop = false;
            this.mnRef.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnRef.Valor = "";
            // 
            // mnNum
            // 
            this.mnNum.AutoHideBorder = false;
            this.mnNum.BackColor = System.Drawing.SystemColors.Window;
            this.mnNum.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNum.ColumnasQueOcupa = 2;
            this.mnNum.Etiqueta = "Num";
            this.mnNum.FilasQueOcupa = 0;
            this.mnNum.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNum.Location = new System.Drawing.Point(59, 3);
            this.mnNum.MaximumSize = new System.Drawing.Size(50, 0);
            this.mnNum.MaxLength = 0;
            this.mnNum.MinimumSize = new System.Drawing.Size(50, 45);
            this.mnNum.Name = "mnNum";
            this.mnNum.Size = new System.Drawing.Size(50, 45);
            this.mnNum.SoloLectura = true;
            this.mnNum.TabIndex = 5;
            this.mnNum.TabStop = false;
            this.mnNum.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNum.Valor = "";
            // 
            // mnDescripcion
            // 
            this.mnDescripcion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnDescripcion.AutoHideBorder = false;
            this.mnDescripcion.BackColor = System.Drawing.SystemColors.Window;
            this.mnDescripcion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDescripcion.ColumnasQueOcupa = 0;
            this.mnDescripcion.Etiqueta = "Descripción";
            this.mnDescripcion.FilasQueOcupa = 0;
            this.mnDescripcion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDescripcion.Location = new System.Drawing.Point(171, 3);
            this.mnDescripcion.MaxLength = 255;
            this.mnDescripcion.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDescripcion.Name = "mnDescripcion";
            this.mnDescripcion.Size = new System.Drawing.Size(377, 45);
            this.mnDescripcion.SoloLectura = false;
            this.mnDescripcion.TabIndex = 3;
            this.mnDescripcion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnDescripcion.Valor = "";
            // 
            // btnDescripcion
            // 
            this.btnDescripcion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDescripcion.BackColor = System.Drawing.Color.White;
            this.btnDescripcion.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Imagen;
            this.btnDescripcion.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnDescripcion.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnDescripcion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDescripcion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDescripcion.ForeColor = System.Drawing.Color.White;
            this.btnDescripcion.Image = global::Comun.Properties.Resources.btn_opciones;
            this.btnDescripcion.Location = new System.Drawing.Point(552, 15);
            this.btnDescripcion.Name = "btnDescripcion";
            this.btnDescripcion.Size = new System.Drawing.Size(30, 30);
            this.btnDescripcion.TabIndex = 4;
            this.btnDescripcion.UseVisualStyleBackColor = false;
            // 
            // mnOrden
            // 
            this.mnOrden.AutoHideBorder = false;
            this.mnOrden.BackColor = System.Drawing.SystemColors.Window;
            this.mnOrden.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnOrden.ColumnasQueOcupa = 2;
            this.mnOrden.Etiqueta = "Orden";
            this.mnOrden.FilasQueOcupa = 0;
            this.mnOrden.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnOrden.Location = new System.Drawing.Point(3, 3);
            this.mnOrden.MaximumSize = new System.Drawing.Size(50, 0);
            this.mnOrden.MaxLength = 0;
            this.mnOrden.MinimumSize = new System.Drawing.Size(50, 45);
            this.mnOrden.Name = "mnOrden";
            this.mnOrden.Size = new System.Drawing.Size(50, 45);
            this.mnOrden.SoloLectura = true;
            this.mnOrden.TabIndex = 1;
            this.mnOrden.TabStop = false;
            this.mnOrden.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnOrden.Valor = "";
            // 
            // pnlFichaCliente
            // 
            this.pnlFichaCliente.Controls.Add(this.mnCliente);
            this.pnlFichaCliente.Controls.Add(this.btnBuscarFicha);
            this.pnlFichaCliente.Controls.Add(this.mnFicha);
            this.pnlFichaCliente.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFichaCliente.Location = new System.Drawing.Point(0, 0);
            this.pnlFichaCliente.Name = "pnlFichaCliente";
            this.pnlFichaCliente.Size = new System.Drawing.Size(592, 56);
            this.pnlFichaCliente.TabIndex = 0;
            // 
            // mnCliente
            // 
            this.mnCliente.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCliente.AutoHideBorder = false;
            this.mnCliente.BackColor = System.Drawing.SystemColors.Window;
            this.mnCliente.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCliente.ColumnasQueOcupa = 0;
            this.mnCliente.Etiqueta = "Cliente";
            this.mnCliente.FilasQueOcupa = 0;
            this.mnCliente.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCliente.Location = new System.Drawing.Point(264, 2);
            this.mnCliente.MaxLength = 255;
            this.mnCliente.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCliente.Name = "mnCliente";
            this.mnCliente.Size = new System.Drawing.Size(284, 45);
            this.mnCliente.SoloLectura = false;
            this.mnCliente.TabIndex = 3;
            this.mnCliente.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnCliente.Valor = "";
            // 
            // btnBuscarFicha
            // 
            this.btnBuscarFicha.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBuscarFicha.BackColor = System.Drawing.Color.White;
            this.btnBuscarFicha.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Imagen;
            this.btnBuscarFicha.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnBuscarFicha.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnBuscarFicha.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBuscarFicha.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBuscarFicha.ForeColor = System.Drawing.Color.White;
            this.btnBuscarFicha.Image = global::Comun.Properties.Resources.btn_opciones;
            this.btnBuscarFicha.Location = new System.Drawing.Point(552, 14);
            this.btnBuscarFicha.Name = "btnBuscarFicha";
            this.btnBuscarFicha.Size = new System.Drawing.Size(30, 30);
            this.btnBuscarFicha.TabIndex = 4;
            this.btnBuscarFicha.UseVisualStyleBackColor = false;
            // 
            // mnFicha
            // 
            this.mnFicha.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnFicha.AutoHideBorder = false;
            this.mnFicha.BackColor = System.Drawing.SystemColors.Window;
            this.mnFicha.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFicha.ColumnasQueOcupa = 2;
            this.mnFicha.Etiqueta = "Ficha";
            this.mnFicha.FilasQueOcupa = 0;
            this.mnFicha.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFicha.Location = new System.Drawing.Point(3, 2);
            this.mnFicha.MaxLength = 0;
            this.mnFicha.MinimumSize = new System.Drawing.Size(150, 45);
            this.mnFicha.Name = "mnFicha";
            this.mnFicha.Size = new System.Drawing.Size(324, 45);
            this.mnFicha.SoloLectura = true;
            this.mnFicha.TabIndex = 1;
            this.mnFicha.TabStop = false;
            this.mnFicha.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnFicha.Valor = "";
            // 
            // pnlFechas
            // 
            this.pnlFechas.Controls.Add(this.mnTPrevisto);
            this.pnlFechas.Controls.Add(this.mnTiempo);
            this.pnlFechas.Controls.Add(this.mnHFin);
            this.pnlFechas.Controls.Add(this.mnHInicio);
            this.pnlFechas.Controls.Add(this.mnFechaActuacion);
            this.pnlFechas.Controls.Add(this.mnHabiles);
            this.pnlFechas.Controls.Add(this.mnDias);
            this.pnlFechas.Controls.Add(this.mnFechaAlta);
            this.pnlFechas.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFechas.Location = new System.Drawing.Point(0, 224);
            this.pnlFechas.Name = "pnlFechas";
            this.pnlFechas.Size = new System.Drawing.Size(592, 56);
            this.pnlFechas.TabIndex = 4;
            // 
            // mnDias
            // 
            this.mnDias.AutoHideBorder = false;
            this.mnDias.BackColor = System.Drawing.SystemColors.Window;
            this.mnDias.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDias.ColumnasQueOcupa = 2;
            this.mnDias.Etiqueta = "Días";
            this.mnDias.FilasQueOcupa = 0;
            this.mnDias.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDias.Location = new System.Drawing.Point(99, 3);
            this.mnDias.MaximumSize = new System.Drawing.Size(50, 0);
            this.mnDias.MaxLength = 0;
            this.mnDias.MinimumSize = new System.Drawing.Size(50, 45);
            this.mnDias.Name = "mnDias";
            this.mnDias.Size = new System.Drawing.Size(50, 45);
            this.mnDias.SoloLectura = false;
            this.mnDias.TabIndex = 5;
            this.mnDias.TabStop = false;
            this.mnDias.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numero;
            this.mnDias.Valor = null;
            // 
            // mnFechaAlta
            // 
            this.mnFechaAlta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnFechaAlta.AutoHideBorder = false;
            this.mnFechaAlta.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaAlta.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaAlta.ColumnasQueOcupa = 2;
            this.mnFechaAlta.Etiqueta = "Fecha Alta";
            this.mnFechaAlta.FilasQueOcupa = 0;
            this.mnFechaAlta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaAlta.Location = new System.Drawing.Point(3, 3);
            this.mnFechaAlta.MaxLength = 0;
            this.mnFechaAlta.MinimumSize = new System.Drawing.Size(90, 45);
            this.mnFechaAlta.Name = "mnFechaAlta";
            this.mnFechaAlta.Size = new System.Drawing.Size(90, 45);
            this.mnFechaAlta.SoloLectura = true;
            this.mnFechaAlta.TabIndex = 1;
            this.mnFechaAlta.TabStop = false;
            this.mnFechaAlta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaAlta.Valor = null;
            // 
            // mnHabiles
            // 
            this.mnHabiles.AutoHideBorder = false;
            this.mnHabiles.BackColor = System.Drawing.SystemColors.Window;
            this.mnHabiles.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnHabiles.ColumnasQueOcupa = 2;
            this.mnHabiles.Etiqueta = "Habiles";
            this.mnHabiles.FilasQueOcupa = 0;
            this.mnHabiles.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnHabiles.Location = new System.Drawing.Point(155, 3);
            this.mnHabiles.MaximumSize = new System.Drawing.Size(50, 0);
            this.mnHabiles.MaxLength = 0;
            this.mnHabiles.MinimumSize = new System.Drawing.Size(50, 45);
            this.mnHabiles.Name = "mnHabiles";
            this.mnHabiles.Size = new System.Drawing.Size(50, 45);
            this.mnHabiles.SoloLectura = false;
            this.mnHabiles.TabIndex = 6;
            this.mnHabiles.TabStop = false;
            this.mnHabiles.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Booleano;
            this.mnHabiles.Valor = false;
            // 
            // mnFechaActuacion
            // 
            this.mnFechaActuacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnFechaActuacion.AutoHideBorder = false;
            this.mnFechaActuacion.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaActuacion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaActuacion.ColumnasQueOcupa = 2;
            this.mnFechaActuacion.Etiqueta = "Fecha Actuación";
            this.mnFechaActuacion.FilasQueOcupa = 0;
            this.mnFechaActuacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaActuacion.Location = new System.Drawing.Point(211, 3);
            this.mnFechaActuacion.MaxLength = 0;
            this.mnFechaActuacion.MinimumSize = new System.Drawing.Size(90, 45);
            this.mnFechaActuacion.Name = "mnFechaActuacion";
            this.mnFechaActuacion.Size = new System.Drawing.Size(90, 45);
            this.mnFechaActuacion.SoloLectura = true;
            this.mnFechaActuacion.TabIndex = 7;
            this.mnFechaActuacion.TabStop = false;
            this.mnFechaActuacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaActuacion.Valor = null;
            // 
            // mnHInicio
            // 
            this.mnHInicio.AutoHideBorder = false;
            this.mnHInicio.BackColor = System.Drawing.SystemColors.Window;
            this.mnHInicio.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnHInicio.ColumnasQueOcupa = 2;
            this.mnHInicio.Etiqueta = "H. Inicio";
            this.mnHInicio.FilasQueOcupa = 0;
            this.mnHInicio.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnHInicio.Location = new System.Drawing.Point(307, 3);
            this.mnHInicio.MaximumSize = new System.Drawing.Size(50, 0);
            this.mnHInicio.MaxLength = 0;
            this.mnHInicio.MinimumSize = new System.Drawing.Size(50, 45);
            this.mnHInicio.Name = "mnHInicio";
            this.mnHInicio.Size = new System.Drawing.Size(50, 45);
            this.mnHInicio.SoloLectura = false;
            this.mnHInicio.TabIndex = 8;
            this.mnHInicio.TabStop = false;
            this.mnHInicio.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numero;
            this.mnHInicio.Valor = null;
            // 
            // mnHFin
            // 
            this.mnHFin.AutoHideBorder = false;
            this.mnHFin.BackColor = System.Drawing.SystemColors.Window;
            this.mnHFin.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnHFin.ColumnasQueOcupa = 2;
            this.mnHFin.Etiqueta = "H. Fin";
            this.mnHFin.FilasQueOcupa = 0;
            this.mnHFin.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnHFin.Location = new System.Drawing.Point(363, 3);
            this.mnHFin.MaximumSize = new System.Drawing.Size(50, 0);
            this.mnHFin.MaxLength = 0;
            this.mnHFin.MinimumSize = new System.Drawing.Size(50, 45);
            this.mnHFin.Name = "mnHFin";
            this.mnHFin.Size = new System.Drawing.Size(50, 45);
            this.mnHFin.SoloLectura = false;
            this.mnHFin.TabIndex = 9;
            this.mnHFin.TabStop = false;
            this.mnHFin.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numero;
            this.mnHFin.Valor = null;
            // 
            // mnTiempo
            // 
            this.mnTiempo.AutoHideBorder = false;
            this.mnTiempo.BackColor = System.Drawing.SystemColors.Window;
            this.mnTiempo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTiempo.ColumnasQueOcupa = 2;
            this.mnTiempo.Etiqueta = "Tiempo";
            this.mnTiempo.FilasQueOcupa = 0;
            this.mnTiempo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTiempo.Location = new System.Drawing.Point(419, 3);
            this.mnTiempo.MaximumSize = new System.Drawing.Size(50, 0);
            this.mnTiempo.MaxLength = 0;
            this.mnTiempo.MinimumSize = new System.Drawing.Size(50, 45);
            this.mnTiempo.Name = "mnTiempo";
            this.mnTiempo.Size = new System.Drawing.Size(50, 45);
            this.mnTiempo.SoloLectura = false;
            this.mnTiempo.TabIndex = 10;
            this.mnTiempo.TabStop = false;
            this.mnTiempo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numero;
            this.mnTiempo.Valor = null;
            // 
            // mnTPrevisto
            // 
            this.mnTPrevisto.AutoHideBorder = false;
            this.mnTPrevisto.BackColor = System.Drawing.SystemColors.Window;
            this.mnTPrevisto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTPrevisto.ColumnasQueOcupa = 2;
            this.mnTPrevisto.Etiqueta = "T.Prev.";
            this.mnTPrevisto.FilasQueOcupa = 0;
            this.mnTPrevisto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTPrevisto.Location = new System.Drawing.Point(475, 3);
            this.mnTPrevisto.MaximumSize = new System.Drawing.Size(50, 0);
            this.mnTPrevisto.MaxLength = 0;
            this.mnTPrevisto.MinimumSize = new System.Drawing.Size(50, 45);
            this.mnTPrevisto.Name = "mnTPrevisto";
            this.mnTPrevisto.Size = new System.Drawing.Size(50, 45);
            this.mnTPrevisto.SoloLectura = false;
            this.mnTPrevisto.TabIndex = 11;
            this.mnTPrevisto.TabStop = false;
            this.mnTPrevisto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numero;
            this.mnTPrevisto.Valor = null;
            // 
            // pnlAvisos
            // 
            this.pnlAvisos.Controls.Add(this.mnTipoCancelacion);
            this.pnlAvisos.Controls.Add(this.mnCancelada);
            this.pnlAvisos.Controls.Add(this.mnHoraAviso);
            this.pnlAvisos.Controls.Add(this.mnActuacionAviso);
            this.pnlAvisos.Controls.Add(this.mnAvisos);
            this.pnlAvisos.Controls.Add(this.mnCampo9);
            this.pnlAvisos.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAvisos.Location = new System.Drawing.Point(0, 280);
            this.pnlAvisos.Name = "pnlAvisos";
            this.pnlAvisos.Size = new System.Drawing.Size(592, 56);
            this.pnlAvisos.TabIndex = 5;
            // 
            // mnHoraAviso
            // 
            this.mnHoraAviso.AutoHideBorder = false;
            this.mnHoraAviso.BackColor = System.Drawing.SystemColors.Window;
            this.mnHoraAviso.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnHoraAviso.ColumnasQueOcupa = 2;
            this.mnHoraAviso.Etiqueta = "Hora";
            this.mnHoraAviso.FilasQueOcupa = 0;
            this.mnHoraAviso.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnHoraAviso.Location = new System.Drawing.Point(268, 3);
            this.mnHoraAviso.MaximumSize = new System.Drawing.Size(50, 0);
            this.mnHoraAviso.MaxLength = 0;
            this.mnHoraAviso.MinimumSize = new System.Drawing.Size(50, 45);
            this.mnHoraAviso.Name = "mnHoraAviso";
            this.mnHoraAviso.Size = new System.Drawing.Size(50, 45);
            this.mnHoraAviso.SoloLectura = false;
            this.mnHoraAviso.TabIndex = 9;
            this.mnHoraAviso.TabStop = false;
            this.mnHoraAviso.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numero;
            this.mnHoraAviso.Valor = null;
            this.mnHoraAviso.Load += new System.EventHandler(this.mnCampo3_Load);
            // 
            // mnActuacionAviso
            // 
            this.mnActuacionAviso.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnActuacionAviso.AutoHideBorder = false;
            this.mnActuacionAviso.BackColor = System.Drawing.SystemColors.Window;
            this.mnActuacionAviso.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnActuacionAviso.ColumnasQueOcupa = 2;
            this.mnActuacionAviso.Etiqueta = "Actuación de aviso";
            this.mnActuacionAviso.FilasQueOcupa = 0;
            this.mnActuacionAviso.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnActuacionAviso.Location = new System.Drawing.Point(142, 3);
            this.mnActuacionAviso.MaxLength = 0;
            this.mnActuacionAviso.MinimumSize = new System.Drawing.Size(120, 45);
            this.mnActuacionAviso.Name = "mnActuacionAviso";
            this.mnActuacionAviso.Size = new System.Drawing.Size(120, 45);
            this.mnActuacionAviso.SoloLectura = false;
            this.mnActuacionAviso.TabIndex = 8;
            this.mnActuacionAviso.TabStop = false;
            this.mnActuacionAviso.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnActuacionAviso.Valor = "";
            // 
            // mnAvisos
            // 
            this.mnAvisos.AutoHideBorder = false;
            this.mnAvisos.BackColor = System.Drawing.SystemColors.Window;
            this.mnAvisos.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnAvisos.ColumnasQueOcupa = 2;
            this.mnAvisos.Etiqueta = "Avisos";
            this.mnAvisos.FilasQueOcupa = 0;
            this.mnAvisos.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnAvisos.Location = new System.Drawing.Point(3, 3);
            this.mnAvisos.MaximumSize = new System.Drawing.Size(50, 0);
            this.mnAvisos.MaxLength = 0;
            this.mnAvisos.MinimumSize = new System.Drawing.Size(50, 45);
            this.mnAvisos.Name = "mnAvisos";
            this.mnAvisos.Size = new System.Drawing.Size(50, 45);
            this.mnAvisos.SoloLectura = false;
            this.mnAvisos.TabIndex = 6;
            this.mnAvisos.TabStop = false;
            this.mnAvisos.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Booleano;
            this.mnAvisos.Valor = false;
            // 
            // mnCampo9
            // 
            this.mnCampo9.AutoHideBorder = false;
            this.mnCampo9.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampo9.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampo9.ColumnasQueOcupa = 2;
            this.mnCampo9.Etiqueta = "";
            this.mnCampo9.FilasQueOcupa = 0;
            this.mnCampo9.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampo9.Location = new System.Drawing.Point(56, 3);
            this.mnCampo9.MaximumSize = new System.Drawing.Size(80, 0);
            this.mnCampo9.MaxLength = 0;
            this.mnCampo9.MinimumSize = new System.Drawing.Size(80, 45);
            this.mnCampo9.Name = "mnCampo9";
            this.mnCampo9.Size = new System.Drawing.Size(80, 45);
            this.mnCampo9.SoloLectura = false;
            this.mnCampo9.TabIndex = 5;
            this.mnCampo9.TabStop = false;
            this.mnCampo9.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numero;
            this.mnCampo9.Valor = null;
            // 
            // mnCancelada
            // 
            this.mnCancelada.AutoHideBorder = false;
            this.mnCancelada.BackColor = System.Drawing.SystemColors.Window;
            this.mnCancelada.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCancelada.ColumnasQueOcupa = 2;
            this.mnCancelada.Etiqueta = "Cancelada";
            this.mnCancelada.FilasQueOcupa = 0;
            this.mnCancelada.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCancelada.Location = new System.Drawing.Point(379, 3);
            this.mnCancelada.MaximumSize = new System.Drawing.Size(60, 0);
            this.mnCancelada.MaxLength = 0;
            this.mnCancelada.MinimumSize = new System.Drawing.Size(50, 45);
            this.mnCancelada.Name = "mnCancelada";
            this.mnCancelada.Size = new System.Drawing.Size(60, 45);
            this.mnCancelada.SoloLectura = false;
            this.mnCancelada.TabIndex = 12;
            this.mnCancelada.TabStop = false;
            this.mnCancelada.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Booleano;
            this.mnCancelada.Valor = false;
            // 
            // mnTipoCancelacion
            // 
            this.mnTipoCancelacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnTipoCancelacion.AutoHideBorder = false;
            this.mnTipoCancelacion.BackColor = System.Drawing.SystemColors.Window;
            this.mnTipoCancelacion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTipoCancelacion.ColumnasQueOcupa = 2;
            this.mnTipoCancelacion.Etiqueta = "Tipo cancelación";
            this.mnTipoCancelacion.FilasQueOcupa = 0;
            this.mnTipoCancelacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTipoCancelacion.Location = new System.Drawing.Point(467, 3);
            this.mnTipoCancelacion.MaxLength = 0;
            this.mnTipoCancelacion.MinimumSize = new System.Drawing.Size(120, 45);
            this.mnTipoCancelacion.Name = "mnTipoCancelacion";
            this.mnTipoCancelacion.Size = new System.Drawing.Size(120, 45);
            this.mnTipoCancelacion.SoloLectura = false;
            this.mnTipoCancelacion.TabIndex = 13;
            this.mnTipoCancelacion.TabStop = false;
            this.mnTipoCancelacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnTipoCancelacion.Valor = "";
            // 
            // pnlTarifa
            // 
            this.pnlTarifa.Controls.Add(this.mnPMExtranjera);
            this.pnlTarifa.Controls.Add(this.mnPrecio);
            this.pnlTarifa.Controls.Add(this.mnTMExtranjera);
            this.pnlTarifa.Controls.Add(this.mnMExtranjera);
            this.pnlTarifa.Controls.Add(this.mnTarifa);
            this.pnlTarifa.Controls.Add(this.mnNombreTarifa);
            this.pnlTarifa.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTarifa.Location = new System.Drawing.Point(0, 336);
            this.pnlTarifa.Name = "pnlTarifa";
            this.pnlTarifa.Size = new System.Drawing.Size(592, 56);
            this.pnlTarifa.TabIndex = 6;
            // 
            // mnNombreTarifa
            // 
            this.mnNombreTarifa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnNombreTarifa.AutoHideBorder = false;
            this.mnNombreTarifa.BackColor = System.Drawing.SystemColors.Window;
            this.mnNombreTarifa.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNombreTarifa.ColumnasQueOcupa = 2;
            this.mnNombreTarifa.Etiqueta = "Nombre";
            this.mnNombreTarifa.FilasQueOcupa = 0;
            this.mnNombreTarifa.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNombreTarifa.Location = new System.Drawing.Point(3, 3);
            this.mnNombreTarifa.MaxLength = 0;
            this.mnNombreTarifa.MinimumSize = new System.Drawing.Size(120, 45);
            this.mnNombreTarifa.Name = "mnNombreTarifa";
            this.mnNombreTarifa.Size = new System.Drawing.Size(120, 45);
            this.mnNombreTarifa.SoloLectura = false;
            this.mnNombreTarifa.TabIndex = 8;
            this.mnNombreTarifa.TabStop = false;
            this.mnNombreTarifa.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNombreTarifa.Valor = "";
            // 
            // mnTarifa
            // 
            this.mnTarifa.AutoHideBorder = false;
            this.mnTarifa.BackColor = System.Drawing.SystemColors.Window;
            this.mnTarifa.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTarifa.ColumnasQueOcupa = 2;
            this.mnTarifa.Etiqueta = "Tarifa €";
            this.mnTarifa.FilasQueOcupa = 0;
            this.mnTarifa.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTarifa.Location = new System.Drawing.Point(129, 3);
            this.mnTarifa.MaximumSize = new System.Drawing.Size(80, 0);
            this.mnTarifa.MaxLength = 0;
            this.mnTarifa.MinimumSize = new System.Drawing.Size(80, 45);
            this.mnTarifa.Name = "mnTarifa";
            this.mnTarifa.Size = new System.Drawing.Size(80, 45);
            this.mnTarifa.SoloLectura = false;
            this.mnTarifa.TabIndex = 14;
            this.mnTarifa.TabStop = false;
            this.mnTarifa.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numero;
            this.mnTarifa.Valor = null;
            // 
            // mnMExtranjera
            // 
            this.mnMExtranjera.AutoHideBorder = false;
            this.mnMExtranjera.BackColor = System.Drawing.SystemColors.Window;
            this.mnMExtranjera.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnMExtranjera.ColumnasQueOcupa = 2;
            this.mnMExtranjera.Etiqueta = "M. Extranjera";
            this.mnMExtranjera.FilasQueOcupa = 0;
            this.mnMExtranjera.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnMExtranjera.Location = new System.Drawing.Point(215, 3);
            this.mnMExtranjera.MaximumSize = new System.Drawing.Size(80, 0);
            this.mnMExtranjera.MaxLength = 0;
            this.mnMExtranjera.MinimumSize = new System.Drawing.Size(80, 45);
            this.mnMExtranjera.Name = "mnMExtranjera";
            this.mnMExtranjera.Size = new System.Drawing.Size(80, 45);
            this.mnMExtranjera.SoloLectura = false;
            this.mnMExtranjera.TabIndex = 15;
            this.mnMExtranjera.TabStop = false;
            this.mnMExtranjera.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numero;
            this.mnMExtranjera.Valor = null;
            // 
            // mnTMExtranjera
            // 
            this.mnTMExtranjera.AutoHideBorder = false;
            this.mnTMExtranjera.BackColor = System.Drawing.SystemColors.Window;
            this.mnTMExtranjera.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTMExtranjera.ColumnasQueOcupa = 2;
            this.mnTMExtranjera.Etiqueta = "T.M. Extranjera";
            this.mnTMExtranjera.FilasQueOcupa = 0;
            this.mnTMExtranjera.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTMExtranjera.Location = new System.Drawing.Point(301, 3);
            this.mnTMExtranjera.MaximumSize = new System.Drawing.Size(80, 0);
            this.mnTMExtranjera.MaxLength = 0;
            this.mnTMExtranjera.MinimumSize = new System.Drawing.Size(80, 45);
            this.mnTMExtranjera.Name = "mnTMExtranjera";
            this.mnTMExtranjera.Size = new System.Drawing.Size(80, 45);
            this.mnTMExtranjera.SoloLectura = false;
            this.mnTMExtranjera.TabIndex = 16;
            this.mnTMExtranjera.TabStop = false;
            this.mnTMExtranjera.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numero;
            this.mnTMExtranjera.Valor = null;
            // 
            // mnPrecio
            // 
            this.mnPrecio.AutoHideBorder = false;
            this.mnPrecio.BackColor = System.Drawing.SystemColors.Window;
            this.mnPrecio.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPrecio.ColumnasQueOcupa = 2;
            this.mnPrecio.Etiqueta = "Precio";
            this.mnPrecio.FilasQueOcupa = 0;
            this.mnPrecio.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPrecio.Location = new System.Drawing.Point(389, 3);
            this.mnPrecio.MaximumSize = new System.Drawing.Size(80, 0);
            this.mnPrecio.MaxLength = 0;
            this.mnPrecio.MinimumSize = new System.Drawing.Size(80, 45);
            this.mnPrecio.Name = "mnPrecio";
            this.mnPrecio.Size = new System.Drawing.Size(80, 45);
            this.mnPrecio.SoloLectura = false;
            this.mnPrecio.TabIndex = 17;
            this.mnPrecio.TabStop = false;
            this.mnPrecio.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numero;
            this.mnPrecio.Valor = null;
            // 
            // mnPMExtranjera
            // 
            this.mnPMExtranjera.AutoHideBorder = false;
            this.mnPMExtranjera.BackColor = System.Drawing.SystemColors.Window;
            this.mnPMExtranjera.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPMExtranjera.ColumnasQueOcupa = 2;
            this.mnPMExtranjera.Etiqueta = "P.M. Extranjera";
            this.mnPMExtranjera.FilasQueOcupa = 0;
            this.mnPMExtranjera.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPMExtranjera.Location = new System.Drawing.Point(475, 3);
            this.mnPMExtranjera.MaximumSize = new System.Drawing.Size(80, 0);
            this.mnPMExtranjera.MaxLength = 0;
            this.mnPMExtranjera.MinimumSize = new System.Drawing.Size(80, 45);
            this.mnPMExtranjera.Name = "mnPMExtranjera";
            this.mnPMExtranjera.Size = new System.Drawing.Size(80, 45);
            this.mnPMExtranjera.SoloLectura = false;
            this.mnPMExtranjera.TabIndex = 18;
            this.mnPMExtranjera.TabStop = false;
            this.mnPMExtranjera.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numero;
            this.mnPMExtranjera.Valor = null;
            // 
            // pnlUsuario
            // 
            this.pnlUsuario.Controls.Add(this.mnUsuario);
            this.pnlUsuario.Controls.Add(this.btnUsuario);
            this.pnlUsuario.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlUsuario.Location = new System.Drawing.Point(0, 392);
            this.pnlUsuario.Name = "pnlUsuario";
            this.pnlUsuario.Size = new System.Drawing.Size(592, 56);
            this.pnlUsuario.TabIndex = 7;
            // 
            // mnUsuario
            // 
            this.mnUsuario.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnUsuario.AutoHideBorder = false;
            this.mnUsuario.BackColor = System.Drawing.SystemColors.Window;
            this.mnUsuario.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnUsuario.ColumnasQueOcupa = 0;
            this.mnUsuario.Etiqueta = "Usuario";
            this.mnUsuario.FilasQueOcupa = 0;
            this.mnUsuario.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnUsuario.Location = new System.Drawing.Point(7, 6);
            this.mnUsuario.MaxLength = 255;
            this.mnUsuario.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnUsuario.Name = "mnUsuario";
            this.mnUsuario.Size = new System.Drawing.Size(545, 45);
            this.mnUsuario.SoloLectura = false;
            this.mnUsuario.TabIndex = 5;
            this.mnUsuario.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnUsuario.Valor = "";
            // 
            // btnUsuario
            // 
            this.btnUsuario.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUsuario.BackColor = System.Drawing.Color.White;
            this.btnUsuario.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Imagen;
            this.btnUsuario.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnUsuario.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnUsuario.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUsuario.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUsuario.ForeColor = System.Drawing.Color.White;
            this.btnUsuario.Image = global::Comun.Properties.Resources.btn_opciones;
            this.btnUsuario.Location = new System.Drawing.Point(556, 17);
            this.btnUsuario.Name = "btnUsuario";
            this.btnUsuario.Size = new System.Drawing.Size(30, 30);
            this.btnUsuario.TabIndex = 6;
            this.btnUsuario.UseVisualStyleBackColor = false;
            // 
            // pnlChecks
            // 
            this.pnlChecks.Controls.Add(this.mnChkCobrar);
            this.pnlChecks.Controls.Add(this.mnChkWeb);
            this.pnlChecks.Controls.Add(this.mnChkAgenda);
            this.pnlChecks.Controls.Add(this.mnChkRealizada);
            this.pnlChecks.Controls.Add(this.mnChkPrioridad);
            this.pnlChecks.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlChecks.Location = new System.Drawing.Point(0, 0);
            this.pnlChecks.Name = "pnlChecks";
            this.pnlChecks.Size = new System.Drawing.Size(255, 56);
            this.pnlChecks.TabIndex = 8;
            // 
            // mnChkPrioridad
            // 
            this.mnChkPrioridad.AutoHideBorder = false;
            this.mnChkPrioridad.BackColor = System.Drawing.SystemColors.Window;
            this.mnChkPrioridad.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnChkPrioridad.ColumnasQueOcupa = 2;
            this.mnChkPrioridad.Etiqueta = "";
            this.mnChkPrioridad.FilasQueOcupa = 0;
            this.mnChkPrioridad.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnChkPrioridad.Location = new System.Drawing.Point(3, 2);
            this.mnChkPrioridad.MaximumSize = new System.Drawing.Size(50, 0);
            this.mnChkPrioridad.MaxLength = 0;
            this.mnChkPrioridad.MinimumSize = new System.Drawing.Size(50, 45);
            this.mnChkPrioridad.Name = "mnChkPrioridad";
            this.mnChkPrioridad.Size = new System.Drawing.Size(50, 45);
            this.mnChkPrioridad.SoloLectura = false;
            this.mnChkPrioridad.TabIndex = 7;
            this.mnChkPrioridad.TabStop = false;
            this.mnChkPrioridad.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Booleano;
            this.mnChkPrioridad.Valor = false;
            // 
            // mnChkRealizada
            // 
            this.mnChkRealizada.AutoHideBorder = false;
            this.mnChkRealizada.BackColor = System.Drawing.SystemColors.Window;
            this.mnChkRealizada.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnChkRealizada.ColumnasQueOcupa = 2;
            this.mnChkRealizada.Etiqueta = "";
            this.mnChkRealizada.FilasQueOcupa = 0;
            this.mnChkRealizada.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnChkRealizada.Location = new System.Drawing.Point(52, 2);
            this.mnChkRealizada.MaximumSize = new System.Drawing.Size(50, 0);
            this.mnChkRealizada.MaxLength = 0;
            this.mnChkRealizada.MinimumSize = new System.Drawing.Size(50, 45);
            this.mnChkRealizada.Name = "mnChkRealizada";
            this.mnChkRealizada.Size = new System.Drawing.Size(50, 45);
            this.mnChkRealizada.SoloLectura = false;
            this.mnChkRealizada.TabIndex = 8;
            this.mnChkRealizada.TabStop = false;
            this.mnChkRealizada.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Booleano;
            this.mnChkRealizada.Valor = false;
            // 
            // mnChkAgenda
            // 
            this.mnChkAgenda.AutoHideBorder = false;
            this.mnChkAgenda.BackColor = System.Drawing.SystemColors.Window;
            this.mnChkAgenda.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnChkAgenda.ColumnasQueOcupa = 2;
            this.mnChkAgenda.Etiqueta = "";
            this.mnChkAgenda.FilasQueOcupa = 0;
            this.mnChkAgenda.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnChkAgenda.Location = new System.Drawing.Point(93, 3);
            this.mnChkAgenda.MaximumSize = new System.Drawing.Size(50, 0);
            this.mnChkAgenda.MaxLength = 0;
            this.mnChkAgenda.MinimumSize = new System.Drawing.Size(50, 45);
            this.mnChkAgenda.Name = "mnChkAgenda";
            this.mnChkAgenda.Size = new System.Drawing.Size(50, 45);
            this.mnChkAgenda.SoloLectura = false;
            this.mnChkAgenda.TabIndex = 9;
            this.mnChkAgenda.TabStop = false;
            this.mnChkAgenda.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Booleano;
            this.mnChkAgenda.Valor = false;
            // 
            // mnChkWeb
            // 
            this.mnChkWeb.AutoHideBorder = false;
            this.mnChkWeb.BackColor = System.Drawing.SystemColors.Window;
            this.mnChkWeb.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnChkWeb.ColumnasQueOcupa = 2;
            this.mnChkWeb.Etiqueta = "";
            this.mnChkWeb.FilasQueOcupa = 0;
            this.mnChkWeb.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnChkWeb.Location = new System.Drawing.Point(149, 3);
            this.mnChkWeb.MaximumSize = new System.Drawing.Size(50, 0);
            this.mnChkWeb.MaxLength = 0;
            this.mnChkWeb.MinimumSize = new System.Drawing.Size(50, 45);
            this.mnChkWeb.Name = "mnChkWeb";
            this.mnChkWeb.Size = new System.Drawing.Size(50, 45);
            this.mnChkWeb.SoloLectura = false;
            this.mnChkWeb.TabIndex = 10;
            this.mnChkWeb.TabStop = false;
            this.mnChkWeb.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Booleano;
            this.mnChkWeb.Valor = false;
            // 
            // mnChkCobrar
            // 
            this.mnChkCobrar.AutoHideBorder = false;
            this.mnChkCobrar.BackColor = System.Drawing.SystemColors.Window;
            this.mnChkCobrar.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnChkCobrar.ColumnasQueOcupa = 2;
            this.mnChkCobrar.Etiqueta = "";
            this.mnChkCobrar.FilasQueOcupa = 0;
            this.mnChkCobrar.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnChkCobrar.Location = new System.Drawing.Point(205, 2);
            this.mnChkCobrar.MaximumSize = new System.Drawing.Size(50, 0);
            this.mnChkCobrar.MaxLength = 0;
            this.mnChkCobrar.MinimumSize = new System.Drawing.Size(50, 45);
            this.mnChkCobrar.Name = "mnChkCobrar";
            this.mnChkCobrar.Size = new System.Drawing.Size(50, 45);
            this.mnChkCobrar.SoloLectura = false;
            this.mnChkCobrar.TabIndex = 11;
            this.mnChkCobrar.TabStop = false;
            this.mnChkCobrar.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Booleano;
            this.mnChkCobrar.Valor = false;
            // 
            // frmEditarActuacion2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(871, 832);
            this.Controls.Add(this.pnlDatosGenerales);
            this.Controls.Add(this.tabGrupos);
            this.Controls.Add(this.pnlBotonera);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.6F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditarActuacion2";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Editar Actuación";
            this.pnlBotonera.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabGrupos)).EndInit();
            this.tabGrupos.ResumeLayout(false);
            this.tabAdjuntos.ResumeLayout(false);
            this.tabNotas1.ResumeLayout(false);
            this.tabNotas2.ResumeLayout(false);
            this.tabNotas3.ResumeLayout(false);
            this.tabNotas4.ResumeLayout(false);
            this.tabNotas5.ResumeLayout(false);
            this.tabNotas6.ResumeLayout(false);
            this.pnlDatosGenerales.ResumeLayout(false);
            this.splitDatosGenerales.Panel1.ResumeLayout(false);
            this.splitDatosGenerales.Panel2.ResumeLayout(false);
            this.splitDatosGenerales.ResumeLayout(false);
            this.pnlDescripcion2.ResumeLayout(false);
            this.pnlPlazoFase.ResumeLayout(false);
            this.pnlDescripcion.ResumeLayout(false);
            this.pnlFichaCliente.ResumeLayout(false);
            this.pnlFechas.ResumeLayout(false);
            this.pnlAvisos.ResumeLayout(false);
            this.pnlTarifa.ResumeLayout(false);
            this.pnlUsuario.ResumeLayout(false);
            this.pnlChecks.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlBotonera;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.IxraLix.MNTabControl tabGrupos;
        private DevExpress.XtraTab.XtraTabPage tabAdjuntos;
        private Comun.Expedientes.Pestañas.pnlPestañaDocumentacion pnlPestañaDocumentacion;
        private DevExpress.XtraTab.XtraTabPage tabNotas1;
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas1;
        private DevExpress.XtraTab.XtraTabPage tabNotas2;
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas2;
        private DevExpress.XtraTab.XtraTabPage tabNotas3;
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas3;
        private DevExpress.XtraTab.XtraTabPage tabNotas4;
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas4;
        private DevExpress.XtraTab.XtraTabPage tabNotas5;
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas5;
        private DevExpress.XtraTab.XtraTabPage tabNotas6;
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas6;
        private System.Windows.Forms.Panel pnlDatosGenerales;
        private System.Windows.Forms.SplitContainer splitDatosGenerales;
        private System.Windows.Forms.Panel pnlFichaCliente;
        private Controles.MNCampo mnFicha;
        private System.Windows.Forms.Panel pnlDescripcion2;
        private Controles.MNCampo mnDescripcion2;
        private Controles.IxraLix.DaltaVia_WinForms dntDescripcion2;
        private System.Windows.Forms.Panel pnlPlazoFase;
        private Controles.MNCampo mnDiagnostico;
        private Controles.MNCampo mnFase;
        private Controles.MNCampo mnTipoPlazo;
        private System.Windows.Forms.Panel pnlDescripcion;
        private Controles.MNCampo mnRef;
        private Controles.MNCampo mnNum;
        private Controles.MNCampo mnDescripcion;
        private Controles.IxraLix.DaltaVia_WinForms btnDescripcion;
        private Controles.MNCampo mnOrden;
        private Controles.MNCampo mnCliente;
        private Controles.IxraLix.DaltaVia_WinForms btnBuscarFicha;
        private System.Windows.Forms.Panel pnlAvisos;
        private Controles.MNCampo mnHoraAviso;
        private Controles.MNCampo mnActuacionAviso;
        private Controles.MNCampo mnAvisos;
        private Controles.MNCampo mnCampo9;
        private System.Windows.Forms.Panel pnlFechas;
        private Controles.MNCampo mnTPrevisto;
        private Controles.MNCampo mnTiempo;
        private Controles.MNCampo mnHFin;
        private Controles.MNCampo mnHInicio;
        private Controles.MNCampo mnFechaActuacion;
        private Controles.MNCampo mnHabiles;
        private Controles.MNCampo mnDias;
        private Controles.MNCampo mnFechaAlta;
        private Controles.MNCampo mnTipoCancelacion;
        private Controles.MNCampo mnCancelada;
        private System.Windows.Forms.Panel pnlUsuario;
        private Controles.MNCampo mnUsuario;
        private Controles.IxraLix.DaltaVia_WinForms btnUsuario;
        private System.Windows.Forms.Panel pnlTarifa;
        private Controles.MNCampo mnPMExtranjera;
        private Controles.MNCampo mnPrecio;
        private Controles.MNCampo mnTMExtranjera;
        private Controles.MNCampo mnMExtranjera;
        private Controles.MNCampo mnTarifa;
        private Controles.MNCampo mnNombreTarifa;
        private System.Windows.Forms.Panel pnlChecks;
        private Controles.MNCampo mnChkRealizada;
        private Controles.MNCampo mnChkPrioridad;
        private Controles.MNCampo mnChkAgenda;
        private Controles.MNCampo mnChkWeb;
        private Controles.MNCampo mnChkCobrar;
    }
}
