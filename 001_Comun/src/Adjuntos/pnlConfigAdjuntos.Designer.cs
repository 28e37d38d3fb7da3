namespace Comun.Adjuntos
{
    partial class pnlConfigAdjuntos
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pnlConfigAdjuntos));
            this.pnlConfigObligatorias = new System.Windows.Forms.Panel();
            this.pnlReqSeparadorContainer1 = new System.Windows.Forms.Panel();
            this.pnlReqSeparador1 = new System.Windows.Forms.Panel();
            this.pnlReqRutaPersonalizada = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtReqRutaPersonalizada = new System.Windows.Forms.TextBox();
            this.lblSubTitleReqRutaPersonalizada = new System.Windows.Forms.Label();
            this.lblTitleReqRutaPersonalizada = new System.Windows.Forms.Label();
            this.pnlTitleConfigObligatorias = new System.Windows.Forms.Panel();
            this.lblConfigObligatorias = new Controles.LabelMN();
            this.pnlReqRutaAdjuntos = new System.Windows.Forms.Panel();
            this.lblRutaAdjuntosPersonalizarRutaTitulo = new System.Windows.Forms.Label();
            this.lblRutaAdjuntosPersonalizarRuta = new System.Windows.Forms.Label();
            this.pnlReqSeparadorContainer2 = new System.Windows.Forms.Panel();
            this.pnlReqSeparador2 = new System.Windows.Forms.Panel();
            this.pnlReqMasOpciones = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlReqMasOpcionesColapse = new System.Windows.Forms.Panel();
            this.pnlReqMasOpcionesGrid = new System.Windows.Forms.Panel();
            this.gridReqAdjuntosExc = new Controles.IxraLix.GarraNix();
            this.pnlReqExcepciones = new System.Windows.Forms.Panel();
            this.lblReqExcepciones = new System.Windows.Forms.Label();
            this.pnlReqMasOpcionesBotones = new System.Windows.Forms.FlowLayoutPanel();
            this.btnReqMasOpcionesAltas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAdvMasOpcionesEditar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnReqMasOpcionesBajas = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlAdvPermisosCollapse = new System.Windows.Forms.Panel();
            this.pnlAdvPermisosGrid = new System.Windows.Forms.Panel();
            this.gridAdvPermisos = new Controles.IxraLix.GarraNix();
            this.pnlAdvPermisosTitle = new System.Windows.Forms.Panel();
            this.lblAdvPermisosTitle = new System.Windows.Forms.Label();
            this.pnlAdvPermisosBotones = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAdvPermisosAlta = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAdvPermisosEditar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAdvPermisosBaja = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlTitleReqMasOpciones = new System.Windows.Forms.FlowLayoutPanel();
            this.picReqMasOpciones = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlReqLabelMasOpciones = new System.Windows.Forms.Panel();
            this.lblReqMasOpciones = new System.Windows.Forms.Label();
            this.pnlTitleConfigBasicas = new System.Windows.Forms.Panel();
            this.lblConfigBasicas = new Controles.LabelMN();
            this.pnlConfigBasicas = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pnlMostrarExt = new System.Windows.Forms.Panel();
            this.chkMostrarExt = new System.Windows.Forms.CheckBox();
            this.pnlBscSeparadorContainer2 = new System.Windows.Forms.Panel();
            this.pnlBscSeparador2 = new System.Windows.Forms.Panel();
            this.pnlBscCampoFase = new System.Windows.Forms.Panel();
            this.chkBscCampoFase = new System.Windows.Forms.CheckBox();
            this.pnlBscMostrarUbicacion = new System.Windows.Forms.Panel();
            this.chkBscMostrarUbicacion = new System.Windows.Forms.CheckBox();
            this.pnlBscFormulario = new System.Windows.Forms.Panel();
            this.chkBscFormulario = new System.Windows.Forms.CheckBox();
            this.pnlBscRutaDocCliente = new System.Windows.Forms.Panel();
            this.chkBscRutaDocCliente = new System.Windows.Forms.CheckBox();
            this.lblBscSubTitleRutaDocCliente = new System.Windows.Forms.Label();
            this.pnlBscRutaAdjuntosCorta = new System.Windows.Forms.Panel();
            this.chkBscRutaAdjuntosCorta = new System.Windows.Forms.CheckBox();
            this.lblBscSubTitleRutaAdjuntosCorta = new System.Windows.Forms.Label();
            this.pnlBscSeparadorContainer1 = new System.Windows.Forms.Panel();
            this.pnlBscSeparador1 = new System.Windows.Forms.Panel();
            this.pnlBscInsertCabeceraExp = new System.Windows.Forms.Panel();
            this.pnlBscInsertCabeceraExpDocsLexnet = new Controles.IxraLix.MNPanel();
            this.radBscInsertCabeceraExpDocsLexnetActuacion = new System.Windows.Forms.RadioButton();
            this.radBscInsertCabeceraExpDocsLexnetNotificacion = new System.Windows.Forms.RadioButton();
            this.chkBscInsertCabeceraExpDocsLexnet = new System.Windows.Forms.CheckBox();
            this.chkBscInsertCabeceraExpEscaneos = new System.Windows.Forms.CheckBox();
            this.chkBscInsertCabeceraExpPlantillas = new System.Windows.Forms.CheckBox();
            this.lblBscCabeceraDoc = new System.Windows.Forms.Label();
            this.pnlBscVersion = new System.Windows.Forms.Panel();
            this.chkBscVersion = new System.Windows.Forms.CheckBox();
            this.pnlBscPdf = new System.Windows.Forms.Panel();
            this.chkBscPdf = new System.Windows.Forms.CheckBox();
            this.pnlBscTitulo = new System.Windows.Forms.Panel();
            this.cbBscTitulo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label50 = new System.Windows.Forms.Label();
            this.lblTitleBscTitulo = new System.Windows.Forms.Label();
            this.lblSubTitleBscTitulo = new System.Windows.Forms.Label();
            this.pnlBscAltaDocumentos = new System.Windows.Forms.Panel();
            this.radBscNomDocDescAct = new System.Windows.Forms.RadioButton();
            this.cbBscNombre = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblTitleBscAltaDocumentos = new System.Windows.Forms.Label();
            this.radBscNomDocPlant = new System.Windows.Forms.RadioButton();
            this.radBscNomDocCli = new System.Windows.Forms.RadioButton();
            this.radBscNomDocExp = new System.Windows.Forms.RadioButton();
            this.lblSubTitleBscAltaDocumentos = new System.Windows.Forms.Label();
            this.pnlBscImportarAdj = new System.Windows.Forms.Panel();
            this.radBscNombreCalc = new System.Windows.Forms.RadioButton();
            this.radBscNombreImport = new System.Windows.Forms.RadioButton();
            this.lblBscImportarAdj = new Controles.LabelMN();
            this.pnlBscEstructuraCarpetas = new System.Windows.Forms.Panel();
            this.btnBscEstructuraCarpetasOtras = new System.Windows.Forms.Button();
            this.btnBscEstructuraCarpetasExp = new System.Windows.Forms.Button();
            this.lblBscEstructuraCarpetas5 = new System.Windows.Forms.Label();
            this.lblBscEstructuraCarpetas4 = new System.Windows.Forms.Label();
            this.lblBscEstructuraCarpetas3 = new System.Windows.Forms.Label();
            this.lblBscEstructuraCarpetas2 = new System.Windows.Forms.Label();
            this.lblBscEstructuraCarpetas1 = new System.Windows.Forms.Label();
            this.chkBscEstructuraCarpetas = new System.Windows.Forms.CheckBox();
            this.pnlTitleConfigAvanzadas = new System.Windows.Forms.Panel();
            this.lblConfigAvanzadas = new Controles.LabelMN();
            this.pnlConfigAvanzadas = new System.Windows.Forms.Panel();
            this.pnlAdvFTP = new System.Windows.Forms.Panel();
            this.panel69 = new System.Windows.Forms.Panel();
            this.lblSubTitleFTP = new System.Windows.Forms.Label();
            this.chkAdvFTP = new System.Windows.Forms.CheckBox();
            this.pnlAdvModeloWord = new System.Windows.Forms.Panel();
            this.lblAdvSubTitleModeloWord = new System.Windows.Forms.Label();
            this.lblAdvTitleModeloWord = new System.Windows.Forms.Label();
            this.btnAdvEditarModeloWord = new System.Windows.Forms.Button();
            this.btnAdvElegirModeloWord = new System.Windows.Forms.Button();
            this.txtAdvModeloWord = new System.Windows.Forms.TextBox();
            this.pnlAdvSelecCarpeta = new System.Windows.Forms.Panel();
            this.chkAdvSelecCarpeta = new System.Windows.Forms.CheckBox();
            this.pnlAdvSyncFolder = new System.Windows.Forms.Panel();
            this.ChkAdvSyncFolder = new System.Windows.Forms.CheckBox();
            this.pnlAdvSyncAuto = new System.Windows.Forms.Panel();
            this.chkAdvSyncAuto = new System.Windows.Forms.CheckBox();
            this.ofdModeloWord = new System.Windows.Forms.OpenFileDialog();
            this.pnlContenido = new System.Windows.Forms.Panel();
            this.panel27 = new System.Windows.Forms.Panel();
            this.pnlConfigObligatorias.SuspendLayout();
            this.pnlReqSeparadorContainer1.SuspendLayout();
            this.pnlReqRutaPersonalizada.SuspendLayout();
            this.pnlTitleConfigObligatorias.SuspendLayout();
            this.pnlReqRutaAdjuntos.SuspendLayout();
            this.pnlReqSeparadorContainer2.SuspendLayout();
            this.pnlReqMasOpciones.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlReqMasOpcionesColapse.SuspendLayout();
            this.pnlReqMasOpcionesGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridReqAdjuntosExc)).BeginInit();
            this.pnlReqExcepciones.SuspendLayout();
            this.pnlReqMasOpcionesBotones.SuspendLayout();
            this.pnlAdvPermisosCollapse.SuspendLayout();
            this.pnlAdvPermisosGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAdvPermisos)).BeginInit();
            this.pnlAdvPermisosTitle.SuspendLayout();
            this.pnlAdvPermisosBotones.SuspendLayout();
            this.pnlTitleReqMasOpciones.SuspendLayout();
            this.pnlReqLabelMasOpciones.SuspendLayout();
            this.pnlTitleConfigBasicas.SuspendLayout();
            this.pnlConfigBasicas.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pnlMostrarExt.SuspendLayout();
            this.pnlBscSeparadorContainer2.SuspendLayout();
            this.pnlBscCampoFase.SuspendLayout();
            this.pnlBscMostrarUbicacion.SuspendLayout();
            this.pnlBscFormulario.SuspendLayout();
            this.pnlBscRutaDocCliente.SuspendLayout();
            this.pnlBscRutaAdjuntosCorta.SuspendLayout();
            this.pnlBscSeparadorContainer1.SuspendLayout();
            this.pnlBscInsertCabeceraExp.SuspendLayout();
            this.pnlBscInsertCabeceraExpDocsLexnet.SuspendLayout();
            this.pnlBscVersion.SuspendLayout();
            this.pnlBscPdf.SuspendLayout();
            this.pnlBscTitulo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbBscTitulo.Properties)).BeginInit();
            this.pnlBscAltaDocumentos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbBscNombre.Properties)).BeginInit();
            this.pnlBscImportarAdj.SuspendLayout();
            this.pnlBscEstructuraCarpetas.SuspendLayout();
            this.pnlTitleConfigAvanzadas.SuspendLayout();
            this.pnlConfigAvanzadas.SuspendLayout();
            this.pnlAdvFTP.SuspendLayout();
            this.pnlAdvModeloWord.SuspendLayout();
            this.pnlAdvSelecCarpeta.SuspendLayout();
            this.pnlAdvSyncFolder.SuspendLayout();
            this.pnlAdvSyncAuto.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlConfigObligatorias
            // 
            this.pnlConfigObligatorias.AutoSize = true;
            this.pnlConfigObligatorias.Controls.Add(this.pnlReqSeparadorContainer1);
            this.pnlConfigObligatorias.Controls.Add(this.pnlReqRutaPersonalizada);
            this.pnlConfigObligatorias.Controls.Add(this.pnlTitleConfigObligatorias);
            this.pnlConfigObligatorias.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlConfigObligatorias.Location = new System.Drawing.Point(6, 6);
            this.pnlConfigObligatorias.Name = "pnlConfigObligatorias";
            this.pnlConfigObligatorias.Size = new System.Drawing.Size(603, 140);
            this.pnlConfigObligatorias.TabIndex = 0;
            // 
            // pnlReqSeparadorContainer1
            // 
            this.pnlReqSeparadorContainer1.Controls.Add(this.pnlReqSeparador1);
            this.pnlReqSeparadorContainer1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlReqSeparadorContainer1.Location = new System.Drawing.Point(0, 130);
            this.pnlReqSeparadorContainer1.Name = "pnlReqSeparadorContainer1";
            this.pnlReqSeparadorContainer1.Size = new System.Drawing.Size(603, 10);
            this.pnlReqSeparadorContainer1.TabIndex = 41;
            // 
            // pnlReqSeparador1
            // 
            this.pnlReqSeparador1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlReqSeparador1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.pnlReqSeparador1.Location = new System.Drawing.Point(15, 4);
            this.pnlReqSeparador1.Name = "pnlReqSeparador1";
            this.pnlReqSeparador1.Size = new System.Drawing.Size(367, 1);
            this.pnlReqSeparador1.TabIndex = 22;
            // 
            // pnlReqRutaPersonalizada
            // 
            this.pnlReqRutaPersonalizada.Controls.Add(this.label1);
            this.pnlReqRutaPersonalizada.Controls.Add(this.txtReqRutaPersonalizada);
            this.pnlReqRutaPersonalizada.Controls.Add(this.lblSubTitleReqRutaPersonalizada);
            this.pnlReqRutaPersonalizada.Controls.Add(this.lblTitleReqRutaPersonalizada);
            this.pnlReqRutaPersonalizada.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlReqRutaPersonalizada.Location = new System.Drawing.Point(0, 30);
            this.pnlReqRutaPersonalizada.Name = "pnlReqRutaPersonalizada";
            this.pnlReqRutaPersonalizada.Size = new System.Drawing.Size(603, 100);
            this.pnlReqRutaPersonalizada.TabIndex = 36;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(456, 17);
            this.label1.TabIndex = 39;
            this.label1.Text = "Si necesitas cambiar esta ruta llámanos al 900 00 00 00.";
            // 
            // txtReqRutaPersonalizada
            // 
            this.txtReqRutaPersonalizada.Enabled = false;
            this.txtReqRutaPersonalizada.Location = new System.Drawing.Point(15, 24);
            this.txtReqRutaPersonalizada.Name = "txtReqRutaPersonalizada";
            this.txtReqRutaPersonalizada.Size = new System.Drawing.Size(345, 20);
            this.txtReqRutaPersonalizada.TabIndex = 38;
            // 
            // lblSubTitleReqRutaPersonalizada
            // 
            this.lblSubTitleReqRutaPersonalizada.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSubTitleReqRutaPersonalizada.BackColor = System.Drawing.Color.White;
            this.lblSubTitleReqRutaPersonalizada.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSubTitleReqRutaPersonalizada.Location = new System.Drawing.Point(12, 52);
            this.lblSubTitleReqRutaPersonalizada.Name = "lblSubTitleReqRutaPersonalizada";
            this.lblSubTitleReqRutaPersonalizada.Size = new System.Drawing.Size(550, 17);
            this.lblSubTitleReqRutaPersonalizada.TabIndex = 37;
            this.lblSubTitleReqRutaPersonalizada.Text = "Esta es la Carpeta dentro del Equipo en la que se guardan los Adjuntos de esta Em" +
    "presa.";
            // 
            // lblTitleReqRutaPersonalizada
            // 
            this.lblTitleReqRutaPersonalizada.AutoSize = true;
            this.lblTitleReqRutaPersonalizada.Location = new System.Drawing.Point(12, 3);
            this.lblTitleReqRutaPersonalizada.Name = "lblTitleReqRutaPersonalizada";
            this.lblTitleReqRutaPersonalizada.Size = new System.Drawing.Size(215, 13);
            this.lblTitleReqRutaPersonalizada.TabIndex = 36;
            this.lblTitleReqRutaPersonalizada.Text = "Carpeta de Almacenamiento de los Adjuntos";
            // 
            // pnlTitleConfigObligatorias
            // 
            this.pnlTitleConfigObligatorias.Controls.Add(this.lblConfigObligatorias);
            this.pnlTitleConfigObligatorias.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitleConfigObligatorias.Location = new System.Drawing.Point(0, 0);
            this.pnlTitleConfigObligatorias.Name = "pnlTitleConfigObligatorias";
            this.pnlTitleConfigObligatorias.Size = new System.Drawing.Size(603, 30);
            this.pnlTitleConfigObligatorias.TabIndex = 1;
            // 
            // lblConfigObligatorias
            // 
            this.lblConfigObligatorias.AutoSize = true;
            this.lblConfigObligatorias.campoTipoFicherocli = null;
            this.lblConfigObligatorias.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfigObligatorias.LlaveEtiexcel = null;
            this.lblConfigObligatorias.LlaveIni = null;
            this.lblConfigObligatorias.Location = new System.Drawing.Point(4, 4);
            this.lblConfigObligatorias.Name = "lblConfigObligatorias";
            this.lblConfigObligatorias.SeccionIni = null;
            this.lblConfigObligatorias.Size = new System.Drawing.Size(169, 13);
            this.lblConfigObligatorias.TabIndex = 0;
            this.lblConfigObligatorias.TablaEtiexcel = null;
            this.lblConfigObligatorias.Text = "Configuraciones Obligatorias";
            // 
            // pnlReqRutaAdjuntos
            // 
            this.pnlReqRutaAdjuntos.Controls.Add(this.lblRutaAdjuntosPersonalizarRutaTitulo);
            this.pnlReqRutaAdjuntos.Controls.Add(this.lblRutaAdjuntosPersonalizarRuta);
            this.pnlReqRutaAdjuntos.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlReqRutaAdjuntos.Location = new System.Drawing.Point(0, 250);
            this.pnlReqRutaAdjuntos.Name = "pnlReqRutaAdjuntos";
            this.pnlReqRutaAdjuntos.Size = new System.Drawing.Size(603, 67);
            this.pnlReqRutaAdjuntos.TabIndex = 2;
            // 
            // lblRutaAdjuntosPersonalizarRutaTitulo
            // 
            this.lblRutaAdjuntosPersonalizarRutaTitulo.AutoSize = true;
            this.lblRutaAdjuntosPersonalizarRutaTitulo.Location = new System.Drawing.Point(12, 3);
            this.lblRutaAdjuntosPersonalizarRutaTitulo.Name = "lblRutaAdjuntosPersonalizarRutaTitulo";
            this.lblRutaAdjuntosPersonalizarRutaTitulo.Size = new System.Drawing.Size(238, 13);
            this.lblRutaAdjuntosPersonalizarRutaTitulo.TabIndex = 35;
            this.lblRutaAdjuntosPersonalizarRutaTitulo.Text = "Personalizar ruta de almacenamiento de adjuntos";
            // 
            // lblRutaAdjuntosPersonalizarRuta
            // 
            this.lblRutaAdjuntosPersonalizarRuta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRutaAdjuntosPersonalizarRuta.BackColor = System.Drawing.Color.White;
            this.lblRutaAdjuntosPersonalizarRuta.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRutaAdjuntosPersonalizarRuta.Location = new System.Drawing.Point(34, 23);
            this.lblRutaAdjuntosPersonalizarRuta.Name = "lblRutaAdjuntosPersonalizarRuta";
            this.lblRutaAdjuntosPersonalizarRuta.Size = new System.Drawing.Size(456, 30);
            this.lblRutaAdjuntosPersonalizarRuta.TabIndex = 34;
            this.lblRutaAdjuntosPersonalizarRuta.Text = "(Esta opción te permite elegir dónde almacenar los adjuntos que importas o genera" +
    "s desde WelleTo)";
            // 
            // pnlReqSeparadorContainer2
            // 
            this.pnlReqSeparadorContainer2.Controls.Add(this.pnlReqSeparador2);
            this.pnlReqSeparadorContainer2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlReqSeparadorContainer2.Location = new System.Drawing.Point(0, 170);
            this.pnlReqSeparadorContainer2.Name = "pnlReqSeparadorContainer2";
            this.pnlReqSeparadorContainer2.Size = new System.Drawing.Size(603, 10);
            this.pnlReqSeparadorContainer2.TabIndex = 43;
            // 
            // pnlReqSeparador2
            // 
            this.pnlReqSeparador2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlReqSeparador2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.pnlReqSeparador2.Location = new System.Drawing.Point(15, 4);
            this.pnlReqSeparador2.Name = "pnlReqSeparador2";
            this.pnlReqSeparador2.Size = new System.Drawing.Size(377, 1);
            this.pnlReqSeparador2.TabIndex = 22;
            // 
            // pnlReqMasOpciones
            // 
            this.pnlReqMasOpciones.Controls.Add(this.panel1);
            this.pnlReqMasOpciones.Controls.Add(this.pnlTitleReqMasOpciones);
            this.pnlReqMasOpciones.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlReqMasOpciones.Location = new System.Drawing.Point(0, 317);
            this.pnlReqMasOpciones.Name = "pnlReqMasOpciones";
            this.pnlReqMasOpciones.Size = new System.Drawing.Size(603, 370);
            this.pnlReqMasOpciones.TabIndex = 42;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlReqMasOpcionesColapse);
            this.panel1.Controls.Add(this.pnlReqSeparadorContainer2);
            this.panel1.Controls.Add(this.pnlAdvPermisosCollapse);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(603, 340);
            this.panel1.TabIndex = 1;
            this.panel1.Visible = false;
            // 
            // pnlReqMasOpcionesColapse
            // 
            this.pnlReqMasOpcionesColapse.Controls.Add(this.pnlReqMasOpcionesGrid);
            this.pnlReqMasOpcionesColapse.Controls.Add(this.pnlReqExcepciones);
            this.pnlReqMasOpcionesColapse.Controls.Add(this.pnlReqMasOpcionesBotones);
            this.pnlReqMasOpcionesColapse.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlReqMasOpcionesColapse.Location = new System.Drawing.Point(0, 180);
            this.pnlReqMasOpcionesColapse.Name = "pnlReqMasOpcionesColapse";
            this.pnlReqMasOpcionesColapse.Size = new System.Drawing.Size(603, 170);
            this.pnlReqMasOpcionesColapse.TabIndex = 2;
            // 
            // pnlReqMasOpcionesGrid
            // 
            this.pnlReqMasOpcionesGrid.AutoScroll = true;
            this.pnlReqMasOpcionesGrid.BackColor = System.Drawing.Color.White;
            this.pnlReqMasOpcionesGrid.Controls.Add(this.gridReqAdjuntosExc);
            this.pnlReqMasOpcionesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlReqMasOpcionesGrid.Location = new System.Drawing.Point(0, 27);
            this.pnlReqMasOpcionesGrid.Name = "pnlReqMasOpcionesGrid";
            this.pnlReqMasOpcionesGrid.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.pnlReqMasOpcionesGrid.Size = new System.Drawing.Size(573, 143);
            this.pnlReqMasOpcionesGrid.TabIndex = 1;
            // 
            // gridReqAdjuntosExc
            // 
            this.gridReqAdjuntosExc.AllowUserToAddRows = false;
            this.gridReqAdjuntosExc.AllowUserToDeleteRows = false;
            this.gridReqAdjuntosExc.AllowUserToOrderColumns = true;
            this.gridReqAdjuntosExc.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridReqAdjuntosExc.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridReqAdjuntosExc.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridReqAdjuntosExc.BackgroundColor = System.Drawing.Color.White;
            this.gridReqAdjuntosExc.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridReqAdjuntosExc.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridReqAdjuntosExc.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridReqAdjuntosExc.Columnas = null;
            this.gridReqAdjuntosExc.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.ALL;
            this.gridReqAdjuntosExc.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridReqAdjuntosExc.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridReqAdjuntosExc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridReqAdjuntosExc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridReqAdjuntosExc.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.gridReqAdjuntosExc.Location = new System.Drawing.Point(16, 0);
            this.gridReqAdjuntosExc.MultiSelect = false;
            this.gridReqAdjuntosExc.Name = "gridReqAdjuntosExc";
            this.gridReqAdjuntosExc.NombreColumnaPrincipal = "";
            this.gridReqAdjuntosExc.ReadOnly = true;
            this.gridReqAdjuntosExc.RowHeadersVisible = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.gridReqAdjuntosExc.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.gridReqAdjuntosExc.RowTemplate.Height = 30;
            this.gridReqAdjuntosExc.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridReqAdjuntosExc.Size = new System.Drawing.Size(557, 143);
            this.gridReqAdjuntosExc.StandardTab = true;
            this.gridReqAdjuntosExc.TabIndex = 0;
            this.gridReqAdjuntosExc.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridReqAdjuntosExc_CellDoubleClick);
            // 
            // pnlReqExcepciones
            // 
            this.pnlReqExcepciones.BackColor = System.Drawing.Color.White;
            this.pnlReqExcepciones.Controls.Add(this.lblReqExcepciones);
            this.pnlReqExcepciones.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlReqExcepciones.Location = new System.Drawing.Point(0, 0);
            this.pnlReqExcepciones.Name = "pnlReqExcepciones";
            this.pnlReqExcepciones.Size = new System.Drawing.Size(573, 27);
            this.pnlReqExcepciones.TabIndex = 1;
            // 
            // lblReqExcepciones
            // 
            this.lblReqExcepciones.AutoSize = true;
            this.lblReqExcepciones.Location = new System.Drawing.Point(12, 8);
            this.lblReqExcepciones.Name = "lblReqExcepciones";
            this.lblReqExcepciones.Size = new System.Drawing.Size(121, 13);
            this.lblReqExcepciones.TabIndex = 37;
            this.lblReqExcepciones.Text = "Establece Excepciones:";
            // 
            // pnlReqMasOpcionesBotones
            // 
            this.pnlReqMasOpcionesBotones.Controls.Add(this.btnReqMasOpcionesAltas);
            this.pnlReqMasOpcionesBotones.Controls.Add(this.btnAdvMasOpcionesEditar);
            this.pnlReqMasOpcionesBotones.Controls.Add(this.btnReqMasOpcionesBajas);
            this.pnlReqMasOpcionesBotones.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlReqMasOpcionesBotones.Location = new System.Drawing.Point(573, 0);
            this.pnlReqMasOpcionesBotones.Name = "pnlReqMasOpcionesBotones";
            this.pnlReqMasOpcionesBotones.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.pnlReqMasOpcionesBotones.Size = new System.Drawing.Size(30, 170);
            this.pnlReqMasOpcionesBotones.TabIndex = 0;
            // 
            // btnReqMasOpcionesAltas
            // 
            this.btnReqMasOpcionesAltas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReqMasOpcionesAltas.BackColor = System.Drawing.Color.Transparent;
            this.btnReqMasOpcionesAltas.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnReqMasOpcionesAltas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReqMasOpcionesAltas.DibujarFoco = false;
            this.btnReqMasOpcionesAltas.FlatAppearance.BorderSize = 0;
            this.btnReqMasOpcionesAltas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnReqMasOpcionesAltas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnReqMasOpcionesAltas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReqMasOpcionesAltas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReqMasOpcionesAltas.ForeColor = System.Drawing.Color.White;
            this.btnReqMasOpcionesAltas.Image = global::Comun.Properties.Resources.btn_altas;
            this.btnReqMasOpcionesAltas.Location = new System.Drawing.Point(3, 23);
            this.btnReqMasOpcionesAltas.Name = "btnReqMasOpcionesAltas";
            this.btnReqMasOpcionesAltas.Size = new System.Drawing.Size(24, 24);
            this.btnReqMasOpcionesAltas.TabIndex = 3;
            this.btnReqMasOpcionesAltas.ToolTip = "Crear Excepción";
            this.btnReqMasOpcionesAltas.UseVisualStyleBackColor = false;
            this.btnReqMasOpcionesAltas.Click += new System.EventHandler(this.btnReqMasOpcionesAltas_Click);
            // 
            // btnAdvMasOpcionesEditar
            // 
            this.btnAdvMasOpcionesEditar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdvMasOpcionesEditar.BackColor = System.Drawing.Color.Transparent;
            this.btnAdvMasOpcionesEditar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnAdvMasOpcionesEditar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAdvMasOpcionesEditar.DibujarFoco = false;
            this.btnAdvMasOpcionesEditar.FlatAppearance.BorderSize = 0;
            this.btnAdvMasOpcionesEditar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAdvMasOpcionesEditar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAdvMasOpcionesEditar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdvMasOpcionesEditar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdvMasOpcionesEditar.ForeColor = System.Drawing.Color.White;
            this.btnAdvMasOpcionesEditar.Image = global::Comun.Properties.Resources.btn_modificar;
            this.btnAdvMasOpcionesEditar.Location = new System.Drawing.Point(3, 53);
            this.btnAdvMasOpcionesEditar.Name = "btnAdvMasOpcionesEditar";
            this.btnAdvMasOpcionesEditar.Size = new System.Drawing.Size(24, 24);
            this.btnAdvMasOpcionesEditar.TabIndex = 6;
            this.btnAdvMasOpcionesEditar.ToolTip = "Modificar Excepción";
            this.btnAdvMasOpcionesEditar.UseVisualStyleBackColor = false;
            this.btnAdvMasOpcionesEditar.Click += new System.EventHandler(this.btnAdvMasOpcionesEditar_Click);
            // 
            // btnReqMasOpcionesBajas
            // 
            this.btnReqMasOpcionesBajas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReqMasOpcionesBajas.BackColor = System.Drawing.Color.Transparent;
            this.btnReqMasOpcionesBajas.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnReqMasOpcionesBajas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReqMasOpcionesBajas.DibujarFoco = false;
            this.btnReqMasOpcionesBajas.FlatAppearance.BorderSize = 0;
            this.btnReqMasOpcionesBajas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnReqMasOpcionesBajas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnReqMasOpcionesBajas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReqMasOpcionesBajas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReqMasOpcionesBajas.ForeColor = System.Drawing.Color.White;
            this.btnReqMasOpcionesBajas.Image = global::Comun.Properties.Resources.btn_bajas;
            this.btnReqMasOpcionesBajas.Location = new System.Drawing.Point(3, 83);
            this.btnReqMasOpcionesBajas.Name = "btnReqMasOpcionesBajas";
            this.btnReqMasOpcionesBajas.Size = new System.Drawing.Size(24, 24);
            this.btnReqMasOpcionesBajas.TabIndex = 4;
            this.btnReqMasOpcionesBajas.ToolTip = "Eliminar Excepción";
            this.btnReqMasOpcionesBajas.UseVisualStyleBackColor = false;
            this.btnReqMasOpcionesBajas.Click += new System.EventHandler(this.btnReqMasOpcionesBajas_Click);
            // 
            // pnlAdvPermisosCollapse
            // 
            this.pnlAdvPermisosCollapse.Controls.Add(this.pnlAdvPermisosGrid);
            this.pnlAdvPermisosCollapse.Controls.Add(this.pnlAdvPermisosTitle);
            this.pnlAdvPermisosCollapse.Controls.Add(this.pnlAdvPermisosBotones);
            this.pnlAdvPermisosCollapse.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAdvPermisosCollapse.Location = new System.Drawing.Point(0, 0);
            this.pnlAdvPermisosCollapse.Name = "pnlAdvPermisosCollapse";
            this.pnlAdvPermisosCollapse.Size = new System.Drawing.Size(603, 170);
            this.pnlAdvPermisosCollapse.TabIndex = 44;
            // 
            // pnlAdvPermisosGrid
            // 
            this.pnlAdvPermisosGrid.AutoScroll = true;
            this.pnlAdvPermisosGrid.BackColor = System.Drawing.Color.White;
            this.pnlAdvPermisosGrid.Controls.Add(this.gridAdvPermisos);
            this.pnlAdvPermisosGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAdvPermisosGrid.Location = new System.Drawing.Point(0, 27);
            this.pnlAdvPermisosGrid.Name = "pnlAdvPermisosGrid";
            this.pnlAdvPermisosGrid.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.pnlAdvPermisosGrid.Size = new System.Drawing.Size(573, 143);
            this.pnlAdvPermisosGrid.TabIndex = 1;
            // 
            // gridAdvPermisos
            // 
            this.gridAdvPermisos.AllowUserToAddRows = false;
            this.gridAdvPermisos.AllowUserToDeleteRows = false;
            this.gridAdvPermisos.AllowUserToOrderColumns = true;
            this.gridAdvPermisos.AllowUserToResizeRows = false;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            this.gridAdvPermisos.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle6;
            this.gridAdvPermisos.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridAdvPermisos.BackgroundColor = System.Drawing.Color.White;
            this.gridAdvPermisos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridAdvPermisos.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridAdvPermisos.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridAdvPermisos.Columnas = null;
            this.gridAdvPermisos.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.ALL;
            this.gridAdvPermisos.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridAdvPermisos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridAdvPermisos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridAdvPermisos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAdvPermisos.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.gridAdvPermisos.Location = new System.Drawing.Point(16, 0);
            this.gridAdvPermisos.MultiSelect = false;
            this.gridAdvPermisos.Name = "gridAdvPermisos";
            this.gridAdvPermisos.NombreColumnaPrincipal = "";
            this.gridAdvPermisos.ReadOnly = true;
            this.gridAdvPermisos.RowHeadersVisible = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            this.gridAdvPermisos.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.gridAdvPermisos.RowTemplate.Height = 30;
            this.gridAdvPermisos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridAdvPermisos.Size = new System.Drawing.Size(557, 143);
            this.gridAdvPermisos.StandardTab = true;
            this.gridAdvPermisos.TabIndex = 0;
            this.gridAdvPermisos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridAdvPermisos_CellDoubleClick);
            // 
            // pnlAdvPermisosTitle
            // 
            this.pnlAdvPermisosTitle.BackColor = System.Drawing.Color.White;
            this.pnlAdvPermisosTitle.Controls.Add(this.lblAdvPermisosTitle);
            this.pnlAdvPermisosTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAdvPermisosTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlAdvPermisosTitle.Name = "pnlAdvPermisosTitle";
            this.pnlAdvPermisosTitle.Size = new System.Drawing.Size(573, 27);
            this.pnlAdvPermisosTitle.TabIndex = 1;
            // 
            // lblAdvPermisosTitle
            // 
            this.lblAdvPermisosTitle.AutoSize = true;
            this.lblAdvPermisosTitle.Location = new System.Drawing.Point(12, 8);
            this.lblAdvPermisosTitle.Name = "lblAdvPermisosTitle";
            this.lblAdvPermisosTitle.Size = new System.Drawing.Size(102, 13);
            this.lblAdvPermisosTitle.TabIndex = 37;
            this.lblAdvPermisosTitle.Text = "Establece Permisos:";
            // 
            // pnlAdvPermisosBotones
            // 
            this.pnlAdvPermisosBotones.Controls.Add(this.btnAdvPermisosAlta);
            this.pnlAdvPermisosBotones.Controls.Add(this.btnAdvPermisosEditar);
            this.pnlAdvPermisosBotones.Controls.Add(this.btnAdvPermisosBaja);
            this.pnlAdvPermisosBotones.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlAdvPermisosBotones.Location = new System.Drawing.Point(573, 0);
            this.pnlAdvPermisosBotones.Name = "pnlAdvPermisosBotones";
            this.pnlAdvPermisosBotones.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.pnlAdvPermisosBotones.Size = new System.Drawing.Size(30, 170);
            this.pnlAdvPermisosBotones.TabIndex = 0;
            // 
            // btnAdvPermisosAlta
            // 
            this.btnAdvPermisosAlta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdvPermisosAlta.BackColor = System.Drawing.Color.Transparent;
            this.btnAdvPermisosAlta.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnAdvPermisosAlta.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAdvPermisosAlta.DibujarFoco = false;
            this.btnAdvPermisosAlta.FlatAppearance.BorderSize = 0;
            this.btnAdvPermisosAlta.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAdvPermisosAlta.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAdvPermisosAlta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdvPermisosAlta.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdvPermisosAlta.ForeColor = System.Drawing.Color.White;
            this.btnAdvPermisosAlta.Image = global::Comun.Properties.Resources.btn_altas;
            this.btnAdvPermisosAlta.Location = new System.Drawing.Point(3, 23);
            this.btnAdvPermisosAlta.Name = "btnAdvPermisosAlta";
            this.btnAdvPermisosAlta.Size = new System.Drawing.Size(24, 24);
            this.btnAdvPermisosAlta.TabIndex = 3;
            this.btnAdvPermisosAlta.ToolTip = "Crear Permiso";
            this.btnAdvPermisosAlta.UseVisualStyleBackColor = false;
            this.btnAdvPermisosAlta.Click += new System.EventHandler(this.btnAdvPermisosAlta_Click);
            // 
            // btnAdvPermisosEditar
            // 
            this.btnAdvPermisosEditar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdvPermisosEditar.BackColor = System.Drawing.Color.Transparent;
            this.btnAdvPermisosEditar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnAdvPermisosEditar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAdvPermisosEditar.DibujarFoco = false;
            this.btnAdvPermisosEditar.FlatAppearance.BorderSize = 0;
            this.btnAdvPermisosEditar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAdvPermisosEditar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAdvPermisosEditar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdvPermisosEditar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdvPermisosEditar.ForeColor = System.Drawing.Color.White;
            this.btnAdvPermisosEditar.Image = global::Comun.Properties.Resources.btn_modificar;
            this.btnAdvPermisosEditar.Location = new System.Drawing.Point(3, 53);
            this.btnAdvPermisosEditar.Name = "btnAdvPermisosEditar";
            this.btnAdvPermisosEditar.Size = new System.Drawing.Size(24, 24);
            this.btnAdvPermisosEditar.TabIndex = 5;
            this.btnAdvPermisosEditar.ToolTip = "Modificar Permiso";
            this.btnAdvPermisosEditar.UseVisualStyleBackColor = false;
            this.btnAdvPermisosEditar.Click += new System.EventHandler(this.btnAdvPermisosEditar_Click);
            // 
            // btnAdvPermisosBaja
            // 
            this.btnAdvPermisosBaja.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdvPermisosBaja.BackColor = System.Drawing.Color.Transparent;
            this.btnAdvPermisosBaja.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnAdvPermisosBaja.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAdvPermisosBaja.DibujarFoco = false;
            this.btnAdvPermisosBaja.FlatAppearance.BorderSize = 0;
            this.btnAdvPermisosBaja.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAdvPermisosBaja.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAdvPermisosBaja.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdvPermisosBaja.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdvPermisosBaja.ForeColor = System.Drawing.Color.White;
            this.btnAdvPermisosBaja.Image = global::Comun.Properties.Resources.btn_bajas;
            this.btnAdvPermisosBaja.Location = new System.Drawing.Point(3, 83);
            this.btnAdvPermisosBaja.Name = "btnAdvPermisosBaja";
            this.btnAdvPermisosBaja.Size = new System.Drawing.Size(24, 24);
            this.btnAdvPermisosBaja.TabIndex = 4;
            this.btnAdvPermisosBaja.ToolTip = "Eliminar Permiso";
            this.btnAdvPermisosBaja.UseVisualStyleBackColor = false;
            this.btnAdvPermisosBaja.Click += new System.EventHandler(this.btnAdvPermisosBaja_Click);
            // 
            // pnlTitleReqMasOpciones
            // 
            this.pnlTitleReqMasOpciones.Controls.Add(this.picReqMasOpciones);
            this.pnlTitleReqMasOpciones.Controls.Add(this.pnlReqLabelMasOpciones);
            this.pnlTitleReqMasOpciones.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlTitleReqMasOpciones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTitleReqMasOpciones.Location = new System.Drawing.Point(0, 340);
            this.pnlTitleReqMasOpciones.Name = "pnlTitleReqMasOpciones";
            this.pnlTitleReqMasOpciones.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.pnlTitleReqMasOpciones.Size = new System.Drawing.Size(603, 30);
            this.pnlTitleReqMasOpciones.TabIndex = 1;
            this.pnlTitleReqMasOpciones.Click += new System.EventHandler(this.pnlTitleReqMasOpciones_Click);
            // 
            // picReqMasOpciones
            // 
            this.picReqMasOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picReqMasOpciones.BackColor = System.Drawing.Color.Transparent;
            this.picReqMasOpciones.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picReqMasOpciones.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picReqMasOpciones.DibujarFoco = false;
            this.picReqMasOpciones.FlatAppearance.BorderSize = 0;
            this.picReqMasOpciones.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.picReqMasOpciones.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.picReqMasOpciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.picReqMasOpciones.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.picReqMasOpciones.ForeColor = System.Drawing.Color.White;
            this.picReqMasOpciones.Image = global::Comun.Properties.Resources.flecha_abajo_2;
            this.picReqMasOpciones.Location = new System.Drawing.Point(7, 3);
            this.picReqMasOpciones.Name = "picReqMasOpciones";
            this.picReqMasOpciones.Size = new System.Drawing.Size(24, 24);
            this.picReqMasOpciones.TabIndex = 4;
            this.picReqMasOpciones.UseVisualStyleBackColor = false;
            this.picReqMasOpciones.Click += new System.EventHandler(this.pnlTitleReqMasOpciones_Click);
            // 
            // pnlReqLabelMasOpciones
            // 
            this.pnlReqLabelMasOpciones.Controls.Add(this.lblReqMasOpciones);
            this.pnlReqLabelMasOpciones.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlReqLabelMasOpciones.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlReqLabelMasOpciones.Location = new System.Drawing.Point(37, 3);
            this.pnlReqLabelMasOpciones.Name = "pnlReqLabelMasOpciones";
            this.pnlReqLabelMasOpciones.Size = new System.Drawing.Size(200, 24);
            this.pnlReqLabelMasOpciones.TabIndex = 5;
            this.pnlReqLabelMasOpciones.Click += new System.EventHandler(this.pnlTitleReqMasOpciones_Click);
            // 
            // lblReqMasOpciones
            // 
            this.lblReqMasOpciones.AutoSize = true;
            this.lblReqMasOpciones.Location = new System.Drawing.Point(-1, 6);
            this.lblReqMasOpciones.Name = "lblReqMasOpciones";
            this.lblReqMasOpciones.Size = new System.Drawing.Size(75, 13);
            this.lblReqMasOpciones.TabIndex = 38;
            this.lblReqMasOpciones.Text = "Más Opciones";
            this.lblReqMasOpciones.Click += new System.EventHandler(this.pnlTitleReqMasOpciones_Click);
            // 
            // pnlTitleConfigBasicas
            // 
            this.pnlTitleConfigBasicas.Controls.Add(this.lblConfigBasicas);
            this.pnlTitleConfigBasicas.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitleConfigBasicas.Location = new System.Drawing.Point(0, 0);
            this.pnlTitleConfigBasicas.Name = "pnlTitleConfigBasicas";
            this.pnlTitleConfigBasicas.Size = new System.Drawing.Size(603, 30);
            this.pnlTitleConfigBasicas.TabIndex = 1;
            // 
            // lblConfigBasicas
            // 
            this.lblConfigBasicas.AutoSize = true;
            this.lblConfigBasicas.campoTipoFicherocli = null;
            this.lblConfigBasicas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfigBasicas.LlaveEtiexcel = null;
            this.lblConfigBasicas.LlaveIni = null;
            this.lblConfigBasicas.Location = new System.Drawing.Point(4, 4);
            this.lblConfigBasicas.Name = "lblConfigBasicas";
            this.lblConfigBasicas.SeccionIni = null;
            this.lblConfigBasicas.Size = new System.Drawing.Size(146, 13);
            this.lblConfigBasicas.TabIndex = 0;
            this.lblConfigBasicas.TablaEtiexcel = null;
            this.lblConfigBasicas.Text = "Configuraciones Básicas";
            // 
            // pnlConfigBasicas
            // 
            this.pnlConfigBasicas.AutoSize = true;
            this.pnlConfigBasicas.Controls.Add(this.panel3);
            this.pnlConfigBasicas.Controls.Add(this.pnlMostrarExt);
            this.pnlConfigBasicas.Controls.Add(this.pnlBscSeparadorContainer2);
            this.pnlConfigBasicas.Controls.Add(this.pnlBscCampoFase);
            this.pnlConfigBasicas.Controls.Add(this.pnlBscMostrarUbicacion);
            this.pnlConfigBasicas.Controls.Add(this.pnlBscFormulario);
            this.pnlConfigBasicas.Controls.Add(this.pnlBscRutaDocCliente);
            this.pnlConfigBasicas.Controls.Add(this.pnlBscRutaAdjuntosCorta);
            this.pnlConfigBasicas.Controls.Add(this.pnlBscSeparadorContainer1);
            this.pnlConfigBasicas.Controls.Add(this.pnlBscInsertCabeceraExp);
            this.pnlConfigBasicas.Controls.Add(this.pnlBscVersion);
            this.pnlConfigBasicas.Controls.Add(this.pnlBscPdf);
            this.pnlConfigBasicas.Controls.Add(this.pnlBscTitulo);
            this.pnlConfigBasicas.Controls.Add(this.pnlBscAltaDocumentos);
            this.pnlConfigBasicas.Controls.Add(this.pnlBscImportarAdj);
            this.pnlConfigBasicas.Controls.Add(this.pnlBscEstructuraCarpetas);
            this.pnlConfigBasicas.Controls.Add(this.pnlTitleConfigBasicas);
            this.pnlConfigBasicas.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlConfigBasicas.Location = new System.Drawing.Point(6, 146);
            this.pnlConfigBasicas.Name = "pnlConfigBasicas";
            this.pnlConfigBasicas.Size = new System.Drawing.Size(603, 1021);
            this.pnlConfigBasicas.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 1011);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(603, 10);
            this.panel3.TabIndex = 47;
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panel4.Location = new System.Drawing.Point(15, 4);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(367, 1);
            this.panel4.TabIndex = 22;
            // 
            // pnlMostrarExt
            // 
            this.pnlMostrarExt.Controls.Add(this.chkMostrarExt);
            this.pnlMostrarExt.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMostrarExt.Location = new System.Drawing.Point(0, 983);
            this.pnlMostrarExt.Name = "pnlMostrarExt";
            this.pnlMostrarExt.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlMostrarExt.Size = new System.Drawing.Size(603, 28);
            this.pnlMostrarExt.TabIndex = 45;
            // 
            // chkMostrarExt
            // 
            this.chkMostrarExt.AutoSize = true;
            this.chkMostrarExt.Location = new System.Drawing.Point(15, 3);
            this.chkMostrarExt.Name = "chkMostrarExt";
            this.chkMostrarExt.Size = new System.Drawing.Size(210, 17);
            this.chkMostrarExt.TabIndex = 19;
            this.chkMostrarExt.Text = "Mostrar las extensiones de los archivos";
            this.chkMostrarExt.UseVisualStyleBackColor = true;
            // 
            // pnlBscSeparadorContainer2
            // 
            this.pnlBscSeparadorContainer2.Controls.Add(this.pnlBscSeparador2);
            this.pnlBscSeparadorContainer2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBscSeparadorContainer2.Location = new System.Drawing.Point(0, 973);
            this.pnlBscSeparadorContainer2.Name = "pnlBscSeparadorContainer2";
            this.pnlBscSeparadorContainer2.Size = new System.Drawing.Size(603, 10);
            this.pnlBscSeparadorContainer2.TabIndex = 45;
            // 
            // pnlBscSeparador2
            // 
            this.pnlBscSeparador2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBscSeparador2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.pnlBscSeparador2.Location = new System.Drawing.Point(15, 4);
            this.pnlBscSeparador2.Name = "pnlBscSeparador2";
            this.pnlBscSeparador2.Size = new System.Drawing.Size(367, 1);
            this.pnlBscSeparador2.TabIndex = 22;
            // 
            // pnlBscCampoFase
            // 
            this.pnlBscCampoFase.Controls.Add(this.chkBscCampoFase);
            this.pnlBscCampoFase.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBscCampoFase.Location = new System.Drawing.Point(0, 945);
            this.pnlBscCampoFase.Name = "pnlBscCampoFase";
            this.pnlBscCampoFase.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlBscCampoFase.Size = new System.Drawing.Size(603, 28);
            this.pnlBscCampoFase.TabIndex = 44;
            // 
            // chkBscCampoFase
            // 
            this.chkBscCampoFase.AutoSize = true;
            this.chkBscCampoFase.Location = new System.Drawing.Point(15, 3);
            this.chkBscCampoFase.Name = "chkBscCampoFase";
            this.chkBscCampoFase.Size = new System.Drawing.Size(122, 17);
            this.chkBscCampoFase.TabIndex = 19;
            this.chkBscCampoFase.Text = "Mostrar campo Fase";
            this.chkBscCampoFase.UseVisualStyleBackColor = true;
            // 
            // pnlBscMostrarUbicacion
            // 
            this.pnlBscMostrarUbicacion.Controls.Add(this.chkBscMostrarUbicacion);
            this.pnlBscMostrarUbicacion.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBscMostrarUbicacion.Location = new System.Drawing.Point(0, 917);
            this.pnlBscMostrarUbicacion.Name = "pnlBscMostrarUbicacion";
            this.pnlBscMostrarUbicacion.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlBscMostrarUbicacion.Size = new System.Drawing.Size(603, 28);
            this.pnlBscMostrarUbicacion.TabIndex = 43;
            // 
            // chkBscMostrarUbicacion
            // 
            this.chkBscMostrarUbicacion.AutoSize = true;
            this.chkBscMostrarUbicacion.Location = new System.Drawing.Point(15, 3);
            this.chkBscMostrarUbicacion.Name = "chkBscMostrarUbicacion";
            this.chkBscMostrarUbicacion.Size = new System.Drawing.Size(166, 17);
            this.chkBscMostrarUbicacion.TabIndex = 19;
            this.chkBscMostrarUbicacion.Text = "Mostrar ubicación del Adjunto";
            this.chkBscMostrarUbicacion.UseVisualStyleBackColor = true;
            // 
            // pnlBscFormulario
            // 
            this.pnlBscFormulario.Controls.Add(this.chkBscFormulario);
            this.pnlBscFormulario.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBscFormulario.Location = new System.Drawing.Point(0, 889);
            this.pnlBscFormulario.Name = "pnlBscFormulario";
            this.pnlBscFormulario.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlBscFormulario.Size = new System.Drawing.Size(603, 28);
            this.pnlBscFormulario.TabIndex = 42;
            this.pnlBscFormulario.Visible = false;
            // 
            // chkBscFormulario
            // 
            this.chkBscFormulario.AutoSize = true;
            this.chkBscFormulario.Location = new System.Drawing.Point(15, 3);
            this.chkBscFormulario.Name = "chkBscFormulario";
            this.chkBscFormulario.Size = new System.Drawing.Size(312, 17);
            this.chkBscFormulario.TabIndex = 19;
            this.chkBscFormulario.Text = "Crear la carpeta Formularios para las Plantillas de Formularios";
            this.chkBscFormulario.UseVisualStyleBackColor = true;
            // 
            // pnlBscRutaDocCliente
            // 
            this.pnlBscRutaDocCliente.Controls.Add(this.chkBscRutaDocCliente);
            this.pnlBscRutaDocCliente.Controls.Add(this.lblBscSubTitleRutaDocCliente);
            this.pnlBscRutaDocCliente.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBscRutaDocCliente.Location = new System.Drawing.Point(0, 830);
            this.pnlBscRutaDocCliente.Name = "pnlBscRutaDocCliente";
            this.pnlBscRutaDocCliente.Size = new System.Drawing.Size(603, 59);
            this.pnlBscRutaDocCliente.TabIndex = 41;
            this.pnlBscRutaDocCliente.Visible = false;
            // 
            // chkBscRutaDocCliente
            // 
            this.chkBscRutaDocCliente.AutoSize = true;
            this.chkBscRutaDocCliente.Location = new System.Drawing.Point(15, 3);
            this.chkBscRutaDocCliente.Name = "chkBscRutaDocCliente";
            this.chkBscRutaDocCliente.Size = new System.Drawing.Size(210, 17);
            this.chkBscRutaDocCliente.TabIndex = 33;
            this.chkBscRutaDocCliente.Text = "Clasificar la Documentación por Cliente";
            this.chkBscRutaDocCliente.UseVisualStyleBackColor = true;
            // 
            // lblBscSubTitleRutaDocCliente
            // 
            this.lblBscSubTitleRutaDocCliente.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBscSubTitleRutaDocCliente.BackColor = System.Drawing.Color.White;
            this.lblBscSubTitleRutaDocCliente.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBscSubTitleRutaDocCliente.Location = new System.Drawing.Point(26, 23);
            this.lblBscSubTitleRutaDocCliente.Name = "lblBscSubTitleRutaDocCliente";
            this.lblBscSubTitleRutaDocCliente.Size = new System.Drawing.Size(456, 40);
            this.lblBscSubTitleRutaDocCliente.TabIndex = 32;
            this.lblBscSubTitleRutaDocCliente.Text = "(Esta opción genera una carpeta con el Nombre del Cliente donde se almacena todos" +
    " los Documentos del Cliente)";
            // 
            // pnlBscRutaAdjuntosCorta
            // 
            this.pnlBscRutaAdjuntosCorta.Controls.Add(this.chkBscRutaAdjuntosCorta);
            this.pnlBscRutaAdjuntosCorta.Controls.Add(this.lblBscSubTitleRutaAdjuntosCorta);
            this.pnlBscRutaAdjuntosCorta.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBscRutaAdjuntosCorta.Location = new System.Drawing.Point(0, 755);
            this.pnlBscRutaAdjuntosCorta.Name = "pnlBscRutaAdjuntosCorta";
            this.pnlBscRutaAdjuntosCorta.Size = new System.Drawing.Size(603, 75);
            this.pnlBscRutaAdjuntosCorta.TabIndex = 40;
            // 
            // chkBscRutaAdjuntosCorta
            // 
            this.chkBscRutaAdjuntosCorta.AutoSize = true;
            this.chkBscRutaAdjuntosCorta.Location = new System.Drawing.Point(15, 3);
            this.chkBscRutaAdjuntosCorta.Name = "chkBscRutaAdjuntosCorta";
            this.chkBscRutaAdjuntosCorta.Size = new System.Drawing.Size(181, 17);
            this.chkBscRutaAdjuntosCorta.TabIndex = 33;
            this.chkBscRutaAdjuntosCorta.Text = "Clasificar los Adjuntos por Cliente";
            this.chkBscRutaAdjuntosCorta.UseVisualStyleBackColor = true;
            this.chkBscRutaAdjuntosCorta.Click += new System.EventHandler(this.chkBscRutaAdjuntosCorta_Click);
            // 
            // lblBscSubTitleRutaAdjuntosCorta
            // 
            this.lblBscSubTitleRutaAdjuntosCorta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBscSubTitleRutaAdjuntosCorta.BackColor = System.Drawing.Color.White;
            this.lblBscSubTitleRutaAdjuntosCorta.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBscSubTitleRutaAdjuntosCorta.Location = new System.Drawing.Point(26, 23);
            this.lblBscSubTitleRutaAdjuntosCorta.Name = "lblBscSubTitleRutaAdjuntosCorta";
            this.lblBscSubTitleRutaAdjuntosCorta.Size = new System.Drawing.Size(456, 40);
            this.lblBscSubTitleRutaAdjuntosCorta.TabIndex = 32;
            this.lblBscSubTitleRutaAdjuntosCorta.Text = resources.GetString("lblBscSubTitleRutaAdjuntosCorta.Text");
            // 
            // pnlBscSeparadorContainer1
            // 
            this.pnlBscSeparadorContainer1.Controls.Add(this.pnlBscSeparador1);
            this.pnlBscSeparadorContainer1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBscSeparadorContainer1.Location = new System.Drawing.Point(0, 745);
            this.pnlBscSeparadorContainer1.Name = "pnlBscSeparadorContainer1";
            this.pnlBscSeparadorContainer1.Size = new System.Drawing.Size(603, 10);
            this.pnlBscSeparadorContainer1.TabIndex = 40;
            // 
            // pnlBscSeparador1
            // 
            this.pnlBscSeparador1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBscSeparador1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.pnlBscSeparador1.Location = new System.Drawing.Point(15, 4);
            this.pnlBscSeparador1.Name = "pnlBscSeparador1";
            this.pnlBscSeparador1.Size = new System.Drawing.Size(367, 1);
            this.pnlBscSeparador1.TabIndex = 22;
            // 
            // pnlBscInsertCabeceraExp
            // 
            this.pnlBscInsertCabeceraExp.Controls.Add(this.pnlBscInsertCabeceraExpDocsLexnet);
            this.pnlBscInsertCabeceraExp.Controls.Add(this.chkBscInsertCabeceraExpEscaneos);
            this.pnlBscInsertCabeceraExp.Controls.Add(this.chkBscInsertCabeceraExpPlantillas);
            this.pnlBscInsertCabeceraExp.Controls.Add(this.lblBscCabeceraDoc);
            this.pnlBscInsertCabeceraExp.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBscInsertCabeceraExp.Location = new System.Drawing.Point(0, 610);
            this.pnlBscInsertCabeceraExp.Name = "pnlBscInsertCabeceraExp";
            this.pnlBscInsertCabeceraExp.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlBscInsertCabeceraExp.Size = new System.Drawing.Size(603, 135);
            this.pnlBscInsertCabeceraExp.TabIndex = 33;
            // 
            // pnlBscInsertCabeceraExpDocsLexnet
            // 
            this.pnlBscInsertCabeceraExpDocsLexnet.BorderColor = System.Drawing.Color.Transparent;
            this.pnlBscInsertCabeceraExpDocsLexnet.Controls.Add(this.radBscInsertCabeceraExpDocsLexnetActuacion);
            this.pnlBscInsertCabeceraExpDocsLexnet.Controls.Add(this.radBscInsertCabeceraExpDocsLexnetNotificacion);
            this.pnlBscInsertCabeceraExpDocsLexnet.Controls.Add(this.chkBscInsertCabeceraExpDocsLexnet);
            this.pnlBscInsertCabeceraExpDocsLexnet.Location = new System.Drawing.Point(26, 30);
            this.pnlBscInsertCabeceraExpDocsLexnet.Name = "pnlBscInsertCabeceraExpDocsLexnet";
            this.pnlBscInsertCabeceraExpDocsLexnet.Size = new System.Drawing.Size(325, 45);
            this.pnlBscInsertCabeceraExpDocsLexnet.TabIndex = 39;
            // 
            // radBscInsertCabeceraExpDocsLexnetActuacion
            // 
            this.radBscInsertCabeceraExpDocsLexnetActuacion.AutoSize = true;
            this.radBscInsertCabeceraExpDocsLexnetActuacion.Enabled = false;
            this.radBscInsertCabeceraExpDocsLexnetActuacion.Location = new System.Drawing.Point(175, 25);
            this.radBscInsertCabeceraExpDocsLexnetActuacion.Name = "radBscInsertCabeceraExpDocsLexnetActuacion";
            this.radBscInsertCabeceraExpDocsLexnetActuacion.Size = new System.Drawing.Size(142, 17);
            this.radBscInsertCabeceraExpDocsLexnetActuacion.TabIndex = 15;
            this.radBscInsertCabeceraExpDocsLexnetActuacion.Text = "Usar fecha de actuación";
            this.radBscInsertCabeceraExpDocsLexnetActuacion.UseVisualStyleBackColor = true;
            // 
            // radBscInsertCabeceraExpDocsLexnetNotificacion
            // 
            this.radBscInsertCabeceraExpDocsLexnetNotificacion.AutoSize = true;
            this.radBscInsertCabeceraExpDocsLexnetNotificacion.Checked = true;
            this.radBscInsertCabeceraExpDocsLexnetNotificacion.Enabled = false;
            this.radBscInsertCabeceraExpDocsLexnetNotificacion.Location = new System.Drawing.Point(20, 25);
            this.radBscInsertCabeceraExpDocsLexnetNotificacion.Name = "radBscInsertCabeceraExpDocsLexnetNotificacion";
            this.radBscInsertCabeceraExpDocsLexnetNotificacion.Size = new System.Drawing.Size(149, 17);
            this.radBscInsertCabeceraExpDocsLexnetNotificacion.TabIndex = 14;
            this.radBscInsertCabeceraExpDocsLexnetNotificacion.TabStop = true;
            this.radBscInsertCabeceraExpDocsLexnetNotificacion.Text = "Usar fecha de notificación";
            this.radBscInsertCabeceraExpDocsLexnetNotificacion.UseVisualStyleBackColor = true;
            this.radBscInsertCabeceraExpDocsLexnetNotificacion.CheckedChanged += new System.EventHandler(this.radBscInsertCabeceraExpDocsLexnetNotificacion_CheckedChanged);
            // 
            // chkBscInsertCabeceraExpDocsLexnet
            // 
            this.chkBscInsertCabeceraExpDocsLexnet.AutoSize = true;
            this.chkBscInsertCabeceraExpDocsLexnet.Location = new System.Drawing.Point(3, 3);
            this.chkBscInsertCabeceraExpDocsLexnet.Name = "chkBscInsertCabeceraExpDocsLexnet";
            this.chkBscInsertCabeceraExpDocsLexnet.Size = new System.Drawing.Size(128, 17);
            this.chkBscInsertCabeceraExpDocsLexnet.TabIndex = 13;
            this.chkBscInsertCabeceraExpDocsLexnet.Text = "Notificaciones Lexnet";
            this.chkBscInsertCabeceraExpDocsLexnet.UseVisualStyleBackColor = true;
            this.chkBscInsertCabeceraExpDocsLexnet.CheckedChanged += new System.EventHandler(this.chkBscInsertCabeceraExpDocsLexnet_CheckedChanged);
            // 
            // chkBscInsertCabeceraExpEscaneos
            // 
            this.chkBscInsertCabeceraExpEscaneos.AutoSize = true;
            this.chkBscInsertCabeceraExpEscaneos.Location = new System.Drawing.Point(29, 104);
            this.chkBscInsertCabeceraExpEscaneos.Name = "chkBscInsertCabeceraExpEscaneos";
            this.chkBscInsertCabeceraExpEscaneos.Size = new System.Drawing.Size(148, 17);
            this.chkBscInsertCabeceraExpEscaneos.TabIndex = 38;
            this.chkBscInsertCabeceraExpEscaneos.Text = "Documentos Escaneados";
            this.chkBscInsertCabeceraExpEscaneos.UseVisualStyleBackColor = true;
            // 
            // chkBscInsertCabeceraExpPlantillas
            // 
            this.chkBscInsertCabeceraExpPlantillas.AutoSize = true;
            this.chkBscInsertCabeceraExpPlantillas.Location = new System.Drawing.Point(29, 81);
            this.chkBscInsertCabeceraExpPlantillas.Name = "chkBscInsertCabeceraExpPlantillas";
            this.chkBscInsertCabeceraExpPlantillas.Size = new System.Drawing.Size(259, 17);
            this.chkBscInsertCabeceraExpPlantillas.TabIndex = 37;
            this.chkBscInsertCabeceraExpPlantillas.Text = "Documentos generados en Blanco o con Plantilla";
            this.chkBscInsertCabeceraExpPlantillas.UseVisualStyleBackColor = true;
            // 
            // lblBscCabeceraDoc
            // 
            this.lblBscCabeceraDoc.AutoSize = true;
            this.lblBscCabeceraDoc.Location = new System.Drawing.Point(12, 12);
            this.lblBscCabeceraDoc.Name = "lblBscCabeceraDoc";
            this.lblBscCabeceraDoc.Size = new System.Drawing.Size(294, 13);
            this.lblBscCabeceraDoc.TabIndex = 36;
            this.lblBscCabeceraDoc.Text = "Insertar cabecera de Expediente en documentos en PDF de:";
            // 
            // pnlBscVersion
            // 
            this.pnlBscVersion.Controls.Add(this.chkBscVersion);
            this.pnlBscVersion.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBscVersion.Location = new System.Drawing.Point(0, 582);
            this.pnlBscVersion.Name = "pnlBscVersion";
            this.pnlBscVersion.Size = new System.Drawing.Size(603, 28);
            this.pnlBscVersion.TabIndex = 3;
            // 
            // chkBscVersion
            // 
            this.chkBscVersion.AutoSize = true;
            this.chkBscVersion.Location = new System.Drawing.Point(15, 3);
            this.chkBscVersion.Name = "chkBscVersion";
            this.chkBscVersion.Size = new System.Drawing.Size(190, 17);
            this.chkBscVersion.TabIndex = 20;
            this.chkBscVersion.Text = "Activar versionado de documentos";
            this.chkBscVersion.UseVisualStyleBackColor = true;
            // 
            // pnlBscPdf
            // 
            this.pnlBscPdf.Controls.Add(this.chkBscPdf);
            this.pnlBscPdf.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBscPdf.Location = new System.Drawing.Point(0, 554);
            this.pnlBscPdf.Name = "pnlBscPdf";
            this.pnlBscPdf.Size = new System.Drawing.Size(603, 28);
            this.pnlBscPdf.TabIndex = 4;
            // 
            // chkBscPdf
            // 
            this.chkBscPdf.AutoSize = true;
            this.chkBscPdf.Location = new System.Drawing.Point(15, 3);
            this.chkBscPdf.Name = "chkBscPdf";
            this.chkBscPdf.Size = new System.Drawing.Size(258, 17);
            this.chkBscPdf.TabIndex = 20;
            this.chkBscPdf.Text = "Imprimir Documentos en formato PDF por defecto";
            this.chkBscPdf.UseVisualStyleBackColor = true;
            // 
            // pnlBscTitulo
            // 
            this.pnlBscTitulo.Controls.Add(this.cbBscTitulo);
            this.pnlBscTitulo.Controls.Add(this.label50);
            this.pnlBscTitulo.Controls.Add(this.lblTitleBscTitulo);
            this.pnlBscTitulo.Controls.Add(this.lblSubTitleBscTitulo);
            this.pnlBscTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBscTitulo.Location = new System.Drawing.Point(0, 439);
            this.pnlBscTitulo.Name = "pnlBscTitulo";
            this.pnlBscTitulo.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlBscTitulo.Size = new System.Drawing.Size(603, 115);
            this.pnlBscTitulo.TabIndex = 32;
            // 
            // cbBscTitulo
            // 
            this.cbBscTitulo.Location = new System.Drawing.Point(138, 72);
            this.cbBscTitulo.Name = "cbBscTitulo";
            this.cbBscTitulo.Properties.AllowDropDownWhenReadOnly = DevExpress.Utils.DefaultBoolean.True;
            this.cbBscTitulo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cbBscTitulo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbBscTitulo.Properties.Items.AddRange(new object[] {
            TXT_TIPOEXP,
            TXT_TIPOASUN,
            TXT_TIPOPROC,
            TXT_DESCEXP,
            TXT_REF,
            "Número de Asunto",
            "Juzgado"});
            this.cbBscTitulo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbBscTitulo.Size = new System.Drawing.Size(148, 20);
            this.cbBscTitulo.TabIndex = 0;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(88, 75);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(44, 13);
            this.label50.TabIndex = 36;
            this.label50.Text = "Cliente/";
            // 
            // lblTitleBscTitulo
            // 
            this.lblTitleBscTitulo.AutoSize = true;
            this.lblTitleBscTitulo.Location = new System.Drawing.Point(12, 3);
            this.lblTitleBscTitulo.Name = "lblTitleBscTitulo";
            this.lblTitleBscTitulo.Size = new System.Drawing.Size(207, 13);
            this.lblTitleBscTitulo.TabIndex = 35;
            this.lblTitleBscTitulo.Text = "Título por defecto para Crear Documentos";
            // 
            // lblSubTitleBscTitulo
            // 
            this.lblSubTitleBscTitulo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSubTitleBscTitulo.BackColor = System.Drawing.Color.White;
            this.lblSubTitleBscTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSubTitleBscTitulo.Location = new System.Drawing.Point(26, 30);
            this.lblSubTitleBscTitulo.Name = "lblSubTitleBscTitulo";
            this.lblSubTitleBscTitulo.Size = new System.Drawing.Size(312, 26);
            this.lblSubTitleBscTitulo.TabIndex = 22;
            this.lblSubTitleBscTitulo.Text = "(Al crear un Documento el Título por defecto se generará automáticamente con una " +
    "se las siguiente opciones)\r\n\r\n";
            // 
            // pnlBscAltaDocumentos
            // 
            this.pnlBscAltaDocumentos.Controls.Add(this.radBscNomDocDescAct);
            this.pnlBscAltaDocumentos.Controls.Add(this.cbBscNombre);
            this.pnlBscAltaDocumentos.Controls.Add(this.lblTitleBscAltaDocumentos);
            this.pnlBscAltaDocumentos.Controls.Add(this.radBscNomDocPlant);
            this.pnlBscAltaDocumentos.Controls.Add(this.radBscNomDocCli);
            this.pnlBscAltaDocumentos.Controls.Add(this.radBscNomDocExp);
            this.pnlBscAltaDocumentos.Controls.Add(this.lblSubTitleBscAltaDocumentos);
            this.pnlBscAltaDocumentos.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBscAltaDocumentos.Location = new System.Drawing.Point(0, 269);
            this.pnlBscAltaDocumentos.Name = "pnlBscAltaDocumentos";
            this.pnlBscAltaDocumentos.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlBscAltaDocumentos.Size = new System.Drawing.Size(603, 170);
            this.pnlBscAltaDocumentos.TabIndex = 31;
            // 
            // cbBscNombre
            // 
            this.cbBscNombre.Location = new System.Drawing.Point(138, 96);
            this.cbBscNombre.Name = "cbBscNombre";
            this.cbBscNombre.Properties.AllowDropDownWhenReadOnly = DevExpress.Utils.DefaultBoolean.True;
            this.cbBscNombre.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cbBscNombre.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbBscNombre.Properties.Items.AddRange(new object[] {
            TXT_TIPOEXP,
            TXT_TIPOASUN,
            TXT_TIPOPROC,
            TXT_DESCEXP,
            TXT_REF,
            "Número de Asunto",
            "Juzgado"});
            this.cbBscNombre.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbBscNombre.Size = new System.Drawing.Size(148, 20);
            this.cbBscNombre.TabIndex = 33;
            // 
            // lblTitleBscAltaDocumentos
            // 
            this.lblTitleBscAltaDocumentos.AutoSize = true;
            this.lblTitleBscAltaDocumentos.Location = new System.Drawing.Point(12, 3);
            this.lblTitleBscAltaDocumentos.Name = "lblTitleBscAltaDocumentos";
            this.lblTitleBscAltaDocumentos.Size = new System.Drawing.Size(216, 13);
            this.lblTitleBscAltaDocumentos.TabIndex = 34;
            this.lblTitleBscAltaDocumentos.Text = "Nombre por defecto para Crear Documentos";
            // 
            // radBscNomDocPlant
            // 
            this.radBscNomDocPlant.AutoSize = true;
            this.radBscNomDocPlant.Location = new System.Drawing.Point(74, 119);
            this.radBscNomDocPlant.Name = "radBscNomDocPlant";
            this.radBscNomDocPlant.Size = new System.Drawing.Size(127, 17);
            this.radBscNomDocPlant.TabIndex = 32;
            this.radBscNomDocPlant.TabStop = true;
            this.radBscNomDocPlant.Text = "Nombre de la Plantilla";
            this.radBscNomDocPlant.UseVisualStyleBackColor = true;
            this.radBscNomDocPlant.CheckedChanged += new System.EventHandler(this.radBscNomDocPlant_CheckedChanged);
            // 
            // radBscNomDocCli
            // 
            this.radBscNomDocCli.AutoSize = true;
            this.radBscNomDocCli.Location = new System.Drawing.Point(74, 96);
            this.radBscNomDocCli.Name = "radBscNomDocCli";
            this.radBscNomDocCli.Size = new System.Drawing.Size(62, 17);
            this.radBscNomDocCli.TabIndex = 31;
            this.radBscNomDocCli.TabStop = true;
            this.radBscNomDocCli.Text = "Cliente/";
            this.radBscNomDocCli.UseVisualStyleBackColor = true;
            // 
            // radBscNomDocExp
            // 
            this.radBscNomDocExp.AutoSize = true;
            this.radBscNomDocExp.Location = new System.Drawing.Point(74, 73);
            this.radBscNomDocExp.Name = "radBscNomDocExp";
            this.radBscNomDocExp.Size = new System.Drawing.Size(130, 17);
            this.radBscNomDocExp.TabIndex = 30;
            this.radBscNomDocExp.TabStop = true;
            this.radBscNomDocExp.Text = "Núm. Expediente/Año";
            this.radBscNomDocExp.UseVisualStyleBackColor = true;
            // 
            // lblSubTitleBscAltaDocumentos
            // 
            this.lblSubTitleBscAltaDocumentos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSubTitleBscAltaDocumentos.BackColor = System.Drawing.Color.White;
            this.lblSubTitleBscAltaDocumentos.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSubTitleBscAltaDocumentos.Location = new System.Drawing.Point(26, 30);
            this.lblSubTitleBscAltaDocumentos.Name = "lblSubTitleBscAltaDocumentos";
            this.lblSubTitleBscAltaDocumentos.Size = new System.Drawing.Size(312, 26);
            this.lblSubTitleBscAltaDocumentos.TabIndex = 22;
            this.lblSubTitleBscAltaDocumentos.Text = "(Al crear un Documento el Nombre por defecto se generará automáticamente con una " +
    "se las siguiente opciones)\r\n";
            // 
            // pnlBscImportarAdj
            // 
            this.pnlBscImportarAdj.Controls.Add(this.radBscNombreCalc);
            this.pnlBscImportarAdj.Controls.Add(this.radBscNombreImport);
            this.pnlBscImportarAdj.Controls.Add(this.lblBscImportarAdj);
            this.pnlBscImportarAdj.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBscImportarAdj.Location = new System.Drawing.Point(0, 191);
            this.pnlBscImportarAdj.Name = "pnlBscImportarAdj";
            this.pnlBscImportarAdj.Size = new System.Drawing.Size(603, 78);
            this.pnlBscImportarAdj.TabIndex = 3;
            // 
            // radBscNombreCalc
            // 
            this.radBscNombreCalc.AutoSize = true;
            this.radBscNombreCalc.Location = new System.Drawing.Point(26, 53);
            this.radBscNombreCalc.Name = "radBscNombreCalc";
            this.radBscNombreCalc.Size = new System.Drawing.Size(305, 17);
            this.radBscNombreCalc.TabIndex = 2;
            this.radBscNombreCalc.TabStop = true;
            this.radBscNombreCalc.Text = "Al Importar el Programa asigna un nombre automáticamente";
            this.radBscNombreCalc.UseVisualStyleBackColor = true;
            // 
            // radBscNombreImport
            // 
            this.radBscNombreImport.AutoSize = true;
            this.radBscNombreImport.Location = new System.Drawing.Point(26, 29);
            this.radBscNombreImport.Name = "radBscNombreImport";
            this.radBscNombreImport.Size = new System.Drawing.Size(208, 17);
            this.radBscNombreImport.TabIndex = 1;
            this.radBscNombreImport.TabStop = true;
            this.radBscNombreImport.Text = "Importar con el nombre del Documento";
            this.radBscNombreImport.UseVisualStyleBackColor = true;
            // 
            // lblBscImportarAdj
            // 
            this.lblBscImportarAdj.AutoSize = true;
            this.lblBscImportarAdj.campoTipoFicherocli = null;
            this.lblBscImportarAdj.LlaveEtiexcel = null;
            this.lblBscImportarAdj.LlaveIni = null;
            this.lblBscImportarAdj.Location = new System.Drawing.Point(12, 3);
            this.lblBscImportarAdj.Name = "lblBscImportarAdj";
            this.lblBscImportarAdj.SeccionIni = null;
            this.lblBscImportarAdj.Size = new System.Drawing.Size(210, 13);
            this.lblBscImportarAdj.TabIndex = 0;
            this.lblBscImportarAdj.TablaEtiexcel = null;
            this.lblBscImportarAdj.Text = "Nombre por defecto para Importar Adjuntos";
            // 
            // pnlBscEstructuraCarpetas
            // 
            this.pnlBscEstructuraCarpetas.Controls.Add(this.btnBscEstructuraCarpetasOtras);
            this.pnlBscEstructuraCarpetas.Controls.Add(this.btnBscEstructuraCarpetasExp);
            this.pnlBscEstructuraCarpetas.Controls.Add(this.lblBscEstructuraCarpetas5);
            this.pnlBscEstructuraCarpetas.Controls.Add(this.lblBscEstructuraCarpetas4);
            this.pnlBscEstructuraCarpetas.Controls.Add(this.lblBscEstructuraCarpetas3);
            this.pnlBscEstructuraCarpetas.Controls.Add(this.lblBscEstructuraCarpetas2);
            this.pnlBscEstructuraCarpetas.Controls.Add(this.lblBscEstructuraCarpetas1);
            this.pnlBscEstructuraCarpetas.Controls.Add(this.chkBscEstructuraCarpetas);
            this.pnlBscEstructuraCarpetas.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBscEstructuraCarpetas.Location = new System.Drawing.Point(0, 30);
            this.pnlBscEstructuraCarpetas.Name = "pnlBscEstructuraCarpetas";
            this.pnlBscEstructuraCarpetas.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlBscEstructuraCarpetas.Size = new System.Drawing.Size(603, 161);
            this.pnlBscEstructuraCarpetas.TabIndex = 30;
            // 
            // btnBscEstructuraCarpetasOtras
            // 
            this.btnBscEstructuraCarpetasOtras.Enabled = false;
            this.btnBscEstructuraCarpetasOtras.Location = new System.Drawing.Point(271, 104);
            this.btnBscEstructuraCarpetasOtras.Name = "btnBscEstructuraCarpetasOtras";
            this.btnBscEstructuraCarpetasOtras.Size = new System.Drawing.Size(27, 23);
            this.btnBscEstructuraCarpetasOtras.TabIndex = 24;
            this.btnBscEstructuraCarpetasOtras.Text = "...";
            this.btnBscEstructuraCarpetasOtras.UseVisualStyleBackColor = true;
            this.btnBscEstructuraCarpetasOtras.Click += new System.EventHandler(this.btnAdvEstructuraCarpetasOtras_Click);
            // 
            // btnBscEstructuraCarpetasExp
            // 
            this.btnBscEstructuraCarpetasExp.Enabled = false;
            this.btnBscEstructuraCarpetasExp.Location = new System.Drawing.Point(230, 54);
            this.btnBscEstructuraCarpetasExp.Name = "btnBscEstructuraCarpetasExp";
            this.btnBscEstructuraCarpetasExp.Size = new System.Drawing.Size(27, 23);
            this.btnBscEstructuraCarpetasExp.TabIndex = 24;
            this.btnBscEstructuraCarpetasExp.Text = "...";
            this.btnBscEstructuraCarpetasExp.UseVisualStyleBackColor = true;
            this.btnBscEstructuraCarpetasExp.Click += new System.EventHandler(this.btnAdvEstructuraCarpetasExp_Click);
            // 
            // lblBscEstructuraCarpetas5
            // 
            this.lblBscEstructuraCarpetas5.AutoSize = true;
            this.lblBscEstructuraCarpetas5.Enabled = false;
            this.lblBscEstructuraCarpetas5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.lblBscEstructuraCarpetas5.Location = new System.Drawing.Point(45, 132);
            this.lblBscEstructuraCarpetas5.Name = "lblBscEstructuraCarpetas5";
            this.lblBscEstructuraCarpetas5.Size = new System.Drawing.Size(467, 13);
            this.lblBscEstructuraCarpetas5.TabIndex = 23;
            this.lblBscEstructuraCarpetas5.Text = "(Carpetas que se crearán por defecto en la pestaña Documentación de clientes, tra" +
    "bajadores, etc.)";
            // 
            // lblBscEstructuraCarpetas4
            // 
            this.lblBscEstructuraCarpetas4.AutoSize = true;
            this.lblBscEstructuraCarpetas4.Enabled = false;
            this.lblBscEstructuraCarpetas4.Location = new System.Drawing.Point(45, 110);
            this.lblBscEstructuraCarpetas4.Name = "lblBscEstructuraCarpetas4";
            this.lblBscEstructuraCarpetas4.Size = new System.Drawing.Size(220, 13);
            this.lblBscEstructuraCarpetas4.TabIndex = 23;
            this.lblBscEstructuraCarpetas4.Text = "Predefinir carpetas para otras bases de datos";
            // 
            // lblBscEstructuraCarpetas3
            // 
            this.lblBscEstructuraCarpetas3.AutoSize = true;
            this.lblBscEstructuraCarpetas3.Enabled = false;
            this.lblBscEstructuraCarpetas3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.lblBscEstructuraCarpetas3.Location = new System.Drawing.Point(45, 81);
            this.lblBscEstructuraCarpetas3.Name = "lblBscEstructuraCarpetas3";
            this.lblBscEstructuraCarpetas3.Size = new System.Drawing.Size(418, 13);
            this.lblBscEstructuraCarpetas3.TabIndex = 23;
            this.lblBscEstructuraCarpetas3.Text = "(Carpetas que se crearán por defecto en la pestaña Documentación de los expedient" +
    "es)";
            // 
            // lblBscEstructuraCarpetas2
            // 
            this.lblBscEstructuraCarpetas2.AutoSize = true;
            this.lblBscEstructuraCarpetas2.Enabled = false;
            this.lblBscEstructuraCarpetas2.Location = new System.Drawing.Point(45, 60);
            this.lblBscEstructuraCarpetas2.Name = "lblBscEstructuraCarpetas2";
            this.lblBscEstructuraCarpetas2.Size = new System.Drawing.Size(179, 13);
            this.lblBscEstructuraCarpetas2.TabIndex = 23;
            this.lblBscEstructuraCarpetas2.Text = "Predefinir carpetas para expedientes";
            // 
            // lblBscEstructuraCarpetas1
            // 
            this.lblBscEstructuraCarpetas1.AutoSize = true;
            this.lblBscEstructuraCarpetas1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.lblBscEstructuraCarpetas1.Location = new System.Drawing.Point(34, 31);
            this.lblBscEstructuraCarpetas1.Name = "lblBscEstructuraCarpetas1";
            this.lblBscEstructuraCarpetas1.Size = new System.Drawing.Size(307, 13);
            this.lblBscEstructuraCarpetas1.TabIndex = 22;
            this.lblBscEstructuraCarpetas1.Text = "(En la pestaña Documentación se activará un árbol de carpetas)";
            // 
            // chkBscEstructuraCarpetas
            // 
            this.chkBscEstructuraCarpetas.AutoSize = true;
            this.chkBscEstructuraCarpetas.Location = new System.Drawing.Point(15, 11);
            this.chkBscEstructuraCarpetas.Name = "chkBscEstructuraCarpetas";
            this.chkBscEstructuraCarpetas.Size = new System.Drawing.Size(160, 17);
            this.chkBscEstructuraCarpetas.TabIndex = 19;
            this.chkBscEstructuraCarpetas.Text = "Crear estructura de carpetas";
            this.chkBscEstructuraCarpetas.UseVisualStyleBackColor = true;
            this.chkBscEstructuraCarpetas.CheckedChanged += new System.EventHandler(this.chkBscEstructuraCarpetas_CheckedChanged);
            // 
            // pnlTitleConfigAvanzadas
            // 
            this.pnlTitleConfigAvanzadas.Controls.Add(this.lblConfigAvanzadas);
            this.pnlTitleConfigAvanzadas.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitleConfigAvanzadas.Location = new System.Drawing.Point(0, 0);
            this.pnlTitleConfigAvanzadas.Name = "pnlTitleConfigAvanzadas";
            this.pnlTitleConfigAvanzadas.Size = new System.Drawing.Size(603, 30);
            this.pnlTitleConfigAvanzadas.TabIndex = 1;
            // 
            // lblConfigAvanzadas
            // 
            this.lblConfigAvanzadas.AutoSize = true;
            this.lblConfigAvanzadas.campoTipoFicherocli = null;
            this.lblConfigAvanzadas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfigAvanzadas.LlaveEtiexcel = null;
            this.lblConfigAvanzadas.LlaveIni = null;
            this.lblConfigAvanzadas.Location = new System.Drawing.Point(4, 4);
            this.lblConfigAvanzadas.Name = "lblConfigAvanzadas";
            this.lblConfigAvanzadas.SeccionIni = null;
            this.lblConfigAvanzadas.Size = new System.Drawing.Size(164, 13);
            this.lblConfigAvanzadas.TabIndex = 0;
            this.lblConfigAvanzadas.TablaEtiexcel = null;
            this.lblConfigAvanzadas.Text = "Configuraciones Avanzadas";
            // 
            // pnlConfigAvanzadas
            // 
            this.pnlConfigAvanzadas.AutoSize = true;
            this.pnlConfigAvanzadas.Controls.Add(this.pnlReqMasOpciones);
            this.pnlConfigAvanzadas.Controls.Add(this.pnlReqRutaAdjuntos);
            this.pnlConfigAvanzadas.Controls.Add(this.pnlAdvFTP);
            this.pnlConfigAvanzadas.Controls.Add(this.pnlAdvModeloWord);
            this.pnlConfigAvanzadas.Controls.Add(this.pnlAdvSelecCarpeta);
            this.pnlConfigAvanzadas.Controls.Add(this.pnlAdvSyncFolder);
            this.pnlConfigAvanzadas.Controls.Add(this.pnlAdvSyncAuto);
            this.pnlConfigAvanzadas.Controls.Add(this.pnlTitleConfigAvanzadas);
            this.pnlConfigAvanzadas.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlConfigAvanzadas.Location = new System.Drawing.Point(6, 1167);
            this.pnlConfigAvanzadas.Name = "pnlConfigAvanzadas";
            this.pnlConfigAvanzadas.Size = new System.Drawing.Size(603, 687);
            this.pnlConfigAvanzadas.TabIndex = 2;
            // 
            // pnlAdvFTP
            // 
            this.pnlAdvFTP.Controls.Add(this.panel69);
            this.pnlAdvFTP.Controls.Add(this.lblSubTitleFTP);
            this.pnlAdvFTP.Controls.Add(this.chkAdvFTP);
            this.pnlAdvFTP.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAdvFTP.Location = new System.Drawing.Point(0, 190);
            this.pnlAdvFTP.Name = "pnlAdvFTP";
            this.pnlAdvFTP.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlAdvFTP.Size = new System.Drawing.Size(603, 60);
            this.pnlAdvFTP.TabIndex = 45;
            this.pnlAdvFTP.Visible = false;
            // 
            // panel69
            // 
            this.panel69.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel69.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panel69.Location = new System.Drawing.Point(15, 51);
            this.panel69.Name = "panel69";
            this.panel69.Size = new System.Drawing.Size(360, 1);
            this.panel69.TabIndex = 23;
            // 
            // lblSubTitleFTP
            // 
            this.lblSubTitleFTP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSubTitleFTP.BackColor = System.Drawing.Color.White;
            this.lblSubTitleFTP.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSubTitleFTP.Location = new System.Drawing.Point(26, 23);
            this.lblSubTitleFTP.Name = "lblSubTitleFTP";
            this.lblSubTitleFTP.Size = new System.Drawing.Size(312, 26);
            this.lblSubTitleFTP.TabIndex = 22;
            this.lblSubTitleFTP.Text = "(Esta opción SOLO se puede marcar en la Licencia de Oficina Conectada. No marcar " +
    "NUNCA esta opción en el Servidor de la Oficina Principal)\r\n\r\n";
            // 
            // chkAdvFTP
            // 
            this.chkAdvFTP.AutoSize = true;
            this.chkAdvFTP.Location = new System.Drawing.Point(15, 3);
            this.chkAdvFTP.Name = "chkAdvFTP";
            this.chkAdvFTP.Size = new System.Drawing.Size(181, 17);
            this.chkAdvFTP.TabIndex = 19;
            this.chkAdvFTP.Text = "Gestión de Documentos por FTP";
            this.chkAdvFTP.UseVisualStyleBackColor = true;
            // 
            // pnlAdvModeloWord
            // 
            this.pnlAdvModeloWord.Controls.Add(this.lblAdvSubTitleModeloWord);
            this.pnlAdvModeloWord.Controls.Add(this.lblAdvTitleModeloWord);
            this.pnlAdvModeloWord.Controls.Add(this.btnAdvEditarModeloWord);
            this.pnlAdvModeloWord.Controls.Add(this.btnAdvElegirModeloWord);
            this.pnlAdvModeloWord.Controls.Add(this.txtAdvModeloWord);
            this.pnlAdvModeloWord.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAdvModeloWord.Location = new System.Drawing.Point(0, 114);
            this.pnlAdvModeloWord.Name = "pnlAdvModeloWord";
            this.pnlAdvModeloWord.Size = new System.Drawing.Size(603, 76);
            this.pnlAdvModeloWord.TabIndex = 43;
            // 
            // lblAdvSubTitleModeloWord
            // 
            this.lblAdvSubTitleModeloWord.AutoSize = true;
            this.lblAdvSubTitleModeloWord.Location = new System.Drawing.Point(26, 48);
            this.lblAdvSubTitleModeloWord.Name = "lblAdvSubTitleModeloWord";
            this.lblAdvSubTitleModeloWord.Size = new System.Drawing.Size(320, 13);
            this.lblAdvSubTitleModeloWord.TabIndex = 4;
            this.lblAdvSubTitleModeloWord.Text = "(Este documento se utilizará como base para nuevos documentos)";
            // 
            // lblAdvTitleModeloWord
            // 
            this.lblAdvTitleModeloWord.AutoSize = true;
            this.lblAdvTitleModeloWord.Location = new System.Drawing.Point(12, 3);
            this.lblAdvTitleModeloWord.Name = "lblAdvTitleModeloWord";
            this.lblAdvTitleModeloWord.Size = new System.Drawing.Size(71, 13);
            this.lblAdvTitleModeloWord.TabIndex = 3;
            this.lblAdvTitleModeloWord.Text = "Modelo Word";
            // 
            // btnAdvEditarModeloWord
            // 
            this.btnAdvEditarModeloWord.Image = ((System.Drawing.Image)(resources.GetObject("btnAdvEditarModeloWord.Image")));
            this.btnAdvEditarModeloWord.Location = new System.Drawing.Point(385, 25);
            this.btnAdvEditarModeloWord.Name = "btnAdvEditarModeloWord";
            this.btnAdvEditarModeloWord.Size = new System.Drawing.Size(23, 23);
            this.btnAdvEditarModeloWord.TabIndex = 2;
            this.btnAdvEditarModeloWord.UseVisualStyleBackColor = true;
            this.btnAdvEditarModeloWord.Visible = false;
            this.btnAdvEditarModeloWord.Click += new System.EventHandler(this.btnAdvEditarModeloWord_Click);
            // 
            // btnAdvElegirModeloWord
            // 
            this.btnAdvElegirModeloWord.Location = new System.Drawing.Point(352, 25);
            this.btnAdvElegirModeloWord.Name = "btnAdvElegirModeloWord";
            this.btnAdvElegirModeloWord.Size = new System.Drawing.Size(27, 23);
            this.btnAdvElegirModeloWord.TabIndex = 1;
            this.btnAdvElegirModeloWord.Text = "...";
            this.btnAdvElegirModeloWord.UseVisualStyleBackColor = true;
            this.btnAdvElegirModeloWord.Click += new System.EventHandler(this.btnElegirModeloWord_Click);
            // 
            // txtAdvModeloWord
            // 
            this.txtAdvModeloWord.Enabled = false;
            this.txtAdvModeloWord.Location = new System.Drawing.Point(29, 25);
            this.txtAdvModeloWord.Name = "txtAdvModeloWord";
            this.txtAdvModeloWord.Size = new System.Drawing.Size(320, 20);
            this.txtAdvModeloWord.TabIndex = 0;
            this.txtAdvModeloWord.TextChanged += new System.EventHandler(this.txtAdvModeloWord_TextChanged);
            // 
            // pnlAdvSelecCarpeta
            // 
            this.pnlAdvSelecCarpeta.Controls.Add(this.chkAdvSelecCarpeta);
            this.pnlAdvSelecCarpeta.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAdvSelecCarpeta.Location = new System.Drawing.Point(0, 86);
            this.pnlAdvSelecCarpeta.Name = "pnlAdvSelecCarpeta";
            this.pnlAdvSelecCarpeta.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlAdvSelecCarpeta.Size = new System.Drawing.Size(603, 28);
            this.pnlAdvSelecCarpeta.TabIndex = 42;
            // 
            // chkAdvSelecCarpeta
            // 
            this.chkAdvSelecCarpeta.AutoSize = true;
            this.chkAdvSelecCarpeta.Location = new System.Drawing.Point(15, 3);
            this.chkAdvSelecCarpeta.Name = "chkAdvSelecCarpeta";
            this.chkAdvSelecCarpeta.Size = new System.Drawing.Size(342, 17);
            this.chkAdvSelecCarpeta.TabIndex = 19;
            this.chkAdvSelecCarpeta.Text = "Mostrar ventana de selección de carpeta al importar un documento";
            this.chkAdvSelecCarpeta.UseVisualStyleBackColor = true;
            // 
            // pnlAdvSyncFolder
            // 
            this.pnlAdvSyncFolder.Controls.Add(this.ChkAdvSyncFolder);
            this.pnlAdvSyncFolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAdvSyncFolder.Location = new System.Drawing.Point(0, 58);
            this.pnlAdvSyncFolder.Name = "pnlAdvSyncFolder";
            this.pnlAdvSyncFolder.Size = new System.Drawing.Size(603, 28);
            this.pnlAdvSyncFolder.TabIndex = 41;
            // 
            // ChkAdvSyncFolder
            // 
            this.ChkAdvSyncFolder.AutoSize = true;
            this.ChkAdvSyncFolder.Location = new System.Drawing.Point(15, 3);
            this.ChkAdvSyncFolder.Name = "ChkAdvSyncFolder";
            this.ChkAdvSyncFolder.Size = new System.Drawing.Size(242, 17);
            this.ChkAdvSyncFolder.TabIndex = 21;
            this.ChkAdvSyncFolder.Text = "Mostrar opción sincronización de subcarpetas";
            this.ChkAdvSyncFolder.UseVisualStyleBackColor = true;
            // 
            // pnlAdvSyncAuto
            // 
            this.pnlAdvSyncAuto.Controls.Add(this.chkAdvSyncAuto);
            this.pnlAdvSyncAuto.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAdvSyncAuto.Location = new System.Drawing.Point(0, 30);
            this.pnlAdvSyncAuto.Name = "pnlAdvSyncAuto";
            this.pnlAdvSyncAuto.Size = new System.Drawing.Size(603, 28);
            this.pnlAdvSyncAuto.TabIndex = 44;
            // 
            // chkAdvSyncAuto
            // 
            this.chkAdvSyncAuto.AutoSize = true;
            this.chkAdvSyncAuto.Location = new System.Drawing.Point(15, 3);
            this.chkAdvSyncAuto.Name = "chkAdvSyncAuto";
            this.chkAdvSyncAuto.Size = new System.Drawing.Size(276, 17);
            this.chkAdvSyncAuto.TabIndex = 21;
            this.chkAdvSyncAuto.Text = "Sincronizar automáticamente adjuntos al abrir la ficha";
            this.chkAdvSyncAuto.UseVisualStyleBackColor = true;
            // 
            // ofdModeloWord
            // 
            this.ofdModeloWord.FileName = "Escoger Modelo Word";
            this.ofdModeloWord.Filter = "Documentos Word (*.docx, *.doc)|*.docx;*.doc";
            // 
            // pnlContenido
            // 
            this.pnlContenido.AutoSize = true;
            this.pnlContenido.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlContenido.Controls.Add(this.pnlConfigAvanzadas);
            this.pnlContenido.Controls.Add(this.pnlConfigBasicas);
            this.pnlContenido.Controls.Add(this.pnlConfigObligatorias);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(0, 0);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Padding = new System.Windows.Forms.Padding(6);
            this.pnlContenido.Size = new System.Drawing.Size(615, 1860);
            this.pnlContenido.TabIndex = 35;
            // 
            // panel27
            // 
            this.panel27.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.panel27.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel27.Location = new System.Drawing.Point(0, 0);
            this.panel27.Name = "panel27";
            this.panel27.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.panel27.Size = new System.Drawing.Size(5, 1860);
            this.panel27.TabIndex = 23;
            // 
            // radBscNomDocDescAct
            // 
            this.radBscNomDocDescAct.AutoSize = true;
            this.radBscNomDocDescAct.Location = new System.Drawing.Point(74, 142);
            this.radBscNomDocDescAct.Name = "radBscNomDocDescAct";
            this.radBscNomDocDescAct.Size = new System.Drawing.Size(132, 17);
            this.radBscNomDocDescAct.TabIndex = 36;
            this.radBscNomDocDescAct.TabStop = true;
            this.radBscNomDocDescAct.Text = "Descripción Actuación";
            this.radBscNomDocDescAct.UseVisualStyleBackColor = true;
            // 
            // pnlConfigAdjuntos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel27);
            this.Controls.Add(this.pnlContenido);
            this.Name = "pnlConfigAdjuntos";
            this.Size = new System.Drawing.Size(615, 1860);
            this.pnlConfigObligatorias.ResumeLayout(false);
            this.pnlReqSeparadorContainer1.ResumeLayout(false);
            this.pnlReqRutaPersonalizada.ResumeLayout(false);
            this.pnlReqRutaPersonalizada.PerformLayout();
            this.pnlTitleConfigObligatorias.ResumeLayout(false);
            this.pnlTitleConfigObligatorias.PerformLayout();
            this.pnlReqRutaAdjuntos.ResumeLayout(false);
            this.pnlReqRutaAdjuntos.PerformLayout();
            this.pnlReqSeparadorContainer2.ResumeLayout(false);
            this.pnlReqMasOpciones.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlReqMasOpcionesColapse.ResumeLayout(false);
            this.pnlReqMasOpcionesGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridReqAdjuntosExc)).EndInit();
            this.pnlReqExcepciones.ResumeLayout(false);
            this.pnlReqExcepciones.PerformLayout();
            this.pnlReqMasOpcionesBotones.ResumeLayout(false);
            this.pnlAdvPermisosCollapse.ResumeLayout(false);
            this.pnlAdvPermisosGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridAdvPermisos)).EndInit();
            this.pnlAdvPermisosTitle.ResumeLayout(false);
            this.pnlAdvPermisosTitle.PerformLayout();
            this.pnlAdvPermisosBotones.ResumeLayout(false);
            this.pnlTitleReqMasOpciones.ResumeLayout(false);
            this.pnlReqLabelMasOpciones.ResumeLayout(false);
            this.pnlReqLabelMasOpciones.PerformLayout();
            this.pnlTitleConfigBasicas.ResumeLayout(false);
            this.pnlTitleConfigBasicas.PerformLayout();
            this.pnlConfigBasicas.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.pnlMostrarExt.ResumeLayout(false);
            this.pnlMostrarExt.PerformLayout();
            this.pnlBscSeparadorContainer2.ResumeLayout(false);
            this.pnlBscCampoFase.ResumeLayout(false);
            this.pnlBscCampoFase.PerformLayout();
            this.pnlBscMostrarUbicacion.ResumeLayout(false);
            this.pnlBscMostrarUbicacion.PerformLayout();
            this.pnlBscFormulario.ResumeLayout(false);
            this.pnlBscFormulario.PerformLayout();
            this.pnlBscRutaDocCliente.ResumeLayout(false);
            this.pnlBscRutaDocCliente.PerformLayout();
            this.pnlBscRutaAdjuntosCorta.ResumeLayout(false);
            this.pnlBscRutaAdjuntosCorta.PerformLayout();
            this.pnlBscSeparadorContainer1.ResumeLayout(false);
            this.pnlBscInsertCabeceraExp.ResumeLayout(false);
            this.pnlBscInsertCabeceraExp.PerformLayout();
            this.pnlBscInsertCabeceraExpDocsLexnet.ResumeLayout(false);
            this.pnlBscInsertCabeceraExpDocsLexnet.PerformLayout();
            this.pnlBscVersion.ResumeLayout(false);
            this.pnlBscVersion.PerformLayout();
            this.pnlBscPdf.ResumeLayout(false);
            this.pnlBscPdf.PerformLayout();
            this.pnlBscTitulo.ResumeLayout(false);
            this.pnlBscTitulo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbBscTitulo.Properties)).EndInit();
            this.pnlBscAltaDocumentos.ResumeLayout(false);
            this.pnlBscAltaDocumentos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbBscNombre.Properties)).EndInit();
            this.pnlBscImportarAdj.ResumeLayout(false);
            this.pnlBscImportarAdj.PerformLayout();
            this.pnlBscEstructuraCarpetas.ResumeLayout(false);
            this.pnlBscEstructuraCarpetas.PerformLayout();
            this.pnlTitleConfigAvanzadas.ResumeLayout(false);
            this.pnlTitleConfigAvanzadas.PerformLayout();
            this.pnlConfigAvanzadas.ResumeLayout(false);
            this.pnlAdvFTP.ResumeLayout(false);
            this.pnlAdvFTP.PerformLayout();
            this.pnlAdvModeloWord.ResumeLayout(false);
            this.pnlAdvModeloWord.PerformLayout();
            this.pnlAdvSelecCarpeta.ResumeLayout(false);
            this.pnlAdvSelecCarpeta.PerformLayout();
            this.pnlAdvSyncFolder.ResumeLayout(false);
            this.pnlAdvSyncFolder.PerformLayout();
            this.pnlAdvSyncAuto.ResumeLayout(false);
            this.pnlAdvSyncAuto.PerformLayout();
            this.pnlContenido.ResumeLayout(false);
            this.pnlContenido.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlConfigObligatorias;
        private System.Windows.Forms.Panel pnlTitleConfigObligatorias;
        private Controles.LabelMN lblConfigObligatorias;
        private System.Windows.Forms.Panel pnlTitleConfigBasicas;
        private Controles.LabelMN lblConfigBasicas;
        private System.Windows.Forms.Panel pnlConfigBasicas;
        private System.Windows.Forms.Panel pnlTitleConfigAvanzadas;
        private Controles.LabelMN lblConfigAvanzadas;
        private System.Windows.Forms.Panel pnlConfigAvanzadas;
        private System.Windows.Forms.Panel pnlReqRutaAdjuntos;
        private System.Windows.Forms.Panel pnlBscImportarAdj;
        private System.Windows.Forms.RadioButton radBscNombreCalc;
        private System.Windows.Forms.RadioButton radBscNombreImport;
        private Controles.LabelMN lblBscImportarAdj;
        private System.Windows.Forms.Panel pnlBscVersion;
        private System.Windows.Forms.Panel pnlBscPdf;
        private System.Windows.Forms.Panel pnlBscEstructuraCarpetas;
        private System.Windows.Forms.Button btnBscEstructuraCarpetasOtras;
        private System.Windows.Forms.Button btnBscEstructuraCarpetasExp;
        private System.Windows.Forms.Label lblBscEstructuraCarpetas5;
        private System.Windows.Forms.Label lblBscEstructuraCarpetas4;
        private System.Windows.Forms.Label lblBscEstructuraCarpetas3;
        private System.Windows.Forms.Label lblBscEstructuraCarpetas2;
        private System.Windows.Forms.Label lblBscEstructuraCarpetas1;
        private System.Windows.Forms.CheckBox chkBscEstructuraCarpetas;
        private System.Windows.Forms.Panel pnlBscAltaDocumentos;
        private DevExpress.XtraEditors.ComboBoxEdit cbBscNombre;
        private System.Windows.Forms.Label lblTitleBscAltaDocumentos;
        private System.Windows.Forms.RadioButton radBscNomDocPlant;
        private System.Windows.Forms.RadioButton radBscNomDocCli;
        private System.Windows.Forms.RadioButton radBscNomDocExp;
        private System.Windows.Forms.Label lblSubTitleBscAltaDocumentos;
        private System.Windows.Forms.Panel pnlBscTitulo;
        private DevExpress.XtraEditors.ComboBoxEdit cbBscTitulo;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label lblTitleBscTitulo;
        private System.Windows.Forms.Label lblSubTitleBscTitulo;
        private System.Windows.Forms.CheckBox chkBscPdf;
        private System.Windows.Forms.CheckBox chkBscVersion;
        private System.Windows.Forms.Panel pnlBscInsertCabeceraExp;
        private Controles.IxraLix.MNPanel pnlBscInsertCabeceraExpDocsLexnet;
        private System.Windows.Forms.RadioButton radBscInsertCabeceraExpDocsLexnetActuacion;
        private System.Windows.Forms.RadioButton radBscInsertCabeceraExpDocsLexnetNotificacion;
        private System.Windows.Forms.CheckBox chkBscInsertCabeceraExpDocsLexnet;
        private System.Windows.Forms.CheckBox chkBscInsertCabeceraExpEscaneos;
        private System.Windows.Forms.CheckBox chkBscInsertCabeceraExpPlantillas;
        private System.Windows.Forms.Label lblBscCabeceraDoc;
        private System.Windows.Forms.Panel pnlAdvSyncFolder;
        private System.Windows.Forms.CheckBox ChkAdvSyncFolder;
        private System.Windows.Forms.Panel pnlAdvSelecCarpeta;
        private System.Windows.Forms.CheckBox chkAdvSelecCarpeta;
        private System.Windows.Forms.Panel pnlAdvModeloWord;
        private System.Windows.Forms.Label lblAdvSubTitleModeloWord;
        private System.Windows.Forms.Label lblAdvTitleModeloWord;
        private System.Windows.Forms.Button btnAdvEditarModeloWord;
        private System.Windows.Forms.Button btnAdvElegirModeloWord;
        private System.Windows.Forms.TextBox txtAdvModeloWord;
        private System.Windows.Forms.Panel pnlBscSeparadorContainer1;
        private System.Windows.Forms.Panel pnlBscSeparador1;
        private System.Windows.Forms.Panel pnlBscRutaAdjuntosCorta;
        private System.Windows.Forms.Panel pnlBscRutaDocCliente;
        private System.Windows.Forms.CheckBox chkBscRutaDocCliente;
        private System.Windows.Forms.Label lblBscSubTitleRutaDocCliente;
        private System.Windows.Forms.CheckBox chkBscRutaAdjuntosCorta;
        private System.Windows.Forms.Label lblBscSubTitleRutaAdjuntosCorta;
        private System.Windows.Forms.Panel pnlBscFormulario;
        private System.Windows.Forms.CheckBox chkBscFormulario;
        private System.Windows.Forms.Panel pnlBscMostrarUbicacion;
        private System.Windows.Forms.CheckBox chkBscMostrarUbicacion;
        private System.Windows.Forms.Panel pnlAdvSyncAuto;
        private System.Windows.Forms.CheckBox chkAdvSyncAuto;
        private System.Windows.Forms.Panel pnlAdvFTP;
        private System.Windows.Forms.Panel panel69;
        private System.Windows.Forms.Label lblSubTitleFTP;
        private System.Windows.Forms.CheckBox chkAdvFTP;
        private System.Windows.Forms.Panel pnlBscCampoFase;
        private System.Windows.Forms.CheckBox chkBscCampoFase;
        private System.Windows.Forms.Label lblRutaAdjuntosPersonalizarRutaTitulo;
        private System.Windows.Forms.Label lblRutaAdjuntosPersonalizarRuta;
        private System.Windows.Forms.OpenFileDialog ofdModeloWord;
        private System.Windows.Forms.Panel pnlContenido;
        private System.Windows.Forms.Panel pnlReqSeparadorContainer1;
        private System.Windows.Forms.Panel pnlReqSeparador1;
        private System.Windows.Forms.Panel pnlBscSeparadorContainer2;
        private System.Windows.Forms.Panel pnlBscSeparador2;
        private System.Windows.Forms.Panel panel27;
        private System.Windows.Forms.Panel pnlReqRutaPersonalizada;
        private System.Windows.Forms.Label lblTitleReqRutaPersonalizada;
        private System.Windows.Forms.Label lblSubTitleReqRutaPersonalizada;
        private System.Windows.Forms.TextBox txtReqRutaPersonalizada;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlReqMasOpciones;
        private System.Windows.Forms.Panel pnlReqMasOpcionesColapse;
        private System.Windows.Forms.Panel pnlReqMasOpcionesGrid;
        private Controles.IxraLix.GarraNix gridReqAdjuntosExc;
        private System.Windows.Forms.FlowLayoutPanel pnlReqMasOpcionesBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnReqMasOpcionesAltas;
        private Controles.IxraLix.DaltaVia_WinForms btnReqMasOpcionesBajas;
        private System.Windows.Forms.Panel pnlReqSeparadorContainer2;
        private System.Windows.Forms.Panel pnlReqSeparador2;
        private System.Windows.Forms.Panel pnlReqExcepciones;
        private System.Windows.Forms.Label lblReqExcepciones;
        private System.Windows.Forms.FlowLayoutPanel pnlTitleReqMasOpciones;
        private Controles.IxraLix.DaltaVia_WinForms picReqMasOpciones;
        private System.Windows.Forms.Panel pnlReqLabelMasOpciones;
        private System.Windows.Forms.Label lblReqMasOpciones;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlAdvPermisosCollapse;
        private System.Windows.Forms.Panel pnlAdvPermisosGrid;
        private Controles.IxraLix.GarraNix gridAdvPermisos;
        private System.Windows.Forms.Panel pnlAdvPermisosTitle;
        private System.Windows.Forms.Label lblAdvPermisosTitle;
        private System.Windows.Forms.FlowLayoutPanel pnlAdvPermisosBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnAdvPermisosAlta;
        private Controles.IxraLix.DaltaVia_WinForms btnAdvPermisosBaja;
        private Controles.IxraLix.DaltaVia_WinForms btnAdvMasOpcionesEditar;
        private Controles.IxraLix.DaltaVia_WinForms btnAdvPermisosEditar;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel pnlMostrarExt;
        private System.Windows.Forms.CheckBox chkMostrarExt;
        private System.Windows.Forms.RadioButton radBscNomDocDescAct;
    }
}
