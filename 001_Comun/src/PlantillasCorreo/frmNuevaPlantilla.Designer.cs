namespace Comun.PlantillasCorreo
{
    public partial class frmNuevaPlantilla : Controles.IxraLix.LorreVik
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-generated method; do not edit. The contents of this method
        /// may be regenerated if you open this file in the Windows Forms Designer.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager a = new System.ComponentModel.ComponentResourceManager(typeof(frmNuevaPlantilla));
            this.btnAceptar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.lblNombre = new System.Windows.Forms.Label();
            this.txtNombre = new System.Windows.Forms.TextBox();
            this.lblGrupo = new System.Windows.Forms.Label();
            this.txtGrupo = new System.Windows.Forms.TextBox();
            this.txtAsunto = new System.Windows.Forms.TextBox();
            this.lblAsunto = new System.Windows.Forms.Label();
            this.btnMover = new System.Windows.Forms.Button();
            this.cmbPermisos = new System.Windows.Forms.ComboBox();
            this.lblVisibilidad = new System.Windows.Forms.Label();
            this.lblMensaje = new System.Windows.Forms.Label();
            this.btnAbrirUbicacion = new System.Windows.Forms.Button();
            this.txtRutaFichero = new System.Windows.Forms.TextBox();
            this.mnuMenu = new System.Windows.Forms.MenuStrip();
            this.mnuInsertarCampo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCampos = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuDestinatario = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNombreDest = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTelefDest = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNifDest = new System.Windows.Forms.ToolStripMenuItem();
            this.mnEmailDest = new System.Windows.Forms.ToolStripMenuItem();
            this.plantillaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFechaImpresionCorta = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFechaImpresionLarga = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLogoEmpresa = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuClientes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnNombreCliente = new System.Windows.Forms.ToolStripMenuItem();
            this.mnNombreComCliente = new System.Windows.Forms.ToolStripMenuItem();
            this.mnCifCliente = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTelefonoCliente = new System.Windows.Forms.ToolStripMenuItem();
            this.mnUsuarioCliente = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCorreoCliente = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPestanasLibresCliente = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOtrosDatosCli = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOtrosDatosCli2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOtrosDatosCli3 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCamposPerfil = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIndicadores = new System.Windows.Forms.ToolStripMenuItem();
            this.fechaAltaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFechaNacCliente = new System.Windows.Forms.ToolStripMenuItem();
            this.mnLicencia = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExpedientes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDescripExp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReferenciaPropia = new System.Windows.Forms.ToolStripMenuItem();
            this.añoExpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.númExpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTipoProcedimiento = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNumautos = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNIG = new System.Windows.Forms.ToolStripMenuItem();
            this.otrosDatosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRefExpediente = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTipoAsunto = new System.Windows.Forms.ToolStripMenuItem();
            this.tipoExpedienteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.estadoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fechaAltaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fechaCierreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCuantíaPrincipal = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIntereses = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCostas = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCuantíaTotal = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImplicados = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClientePrincipalExp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnunombrecliexp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNifClienteExp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRefClienteExp = new System.Windows.Forms.ToolStripMenuItem();
            this.posicionClienteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEmailCliente = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAbogadoPropio = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNombreAbo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNIFAbo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRefAbogado = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEmailAboPro = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProcuradorPropio = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNombreProc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNIFProc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRefProc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEmailProcuradorPro = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuContrarioExp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNombreClicont = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNIFClicont = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRefContrario = new System.Windows.Forms.ToolStripMenuItem();
            this.posicionContrarioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCorreoClicont = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAbogadoContrario = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNombreAboCont = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNIFAboCont = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRefAbogadoCont = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuEmailAbogCont = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProcuradorContrario = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNombreProcCont = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNIFProcCont = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRefProcCont = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEmailProcCont = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuJuzgadoExp = new System.Windows.Forms.ToolStripMenuItem();
            this.nombreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.poblaciónToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFaseProc = new System.Windows.Forms.ToolStripMenuItem();
            this.posicionJuzgadoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEmailJuzgado = new System.Windows.Forms.ToolStripMenuItem();
            this.clientesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clientesNombreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contrariosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contrariosToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.usuarioDelExpedienteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRefAbo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNotas = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHistorial = new System.Windows.Forms.ToolStripMenuItem();
            this.mnFichaAct = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFechaActuacion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDescripcionActuacion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnNotasActuacion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnUsuarioActuacion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTipoActuacion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHoraActuacion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHoraFinActu = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFechaAltaActuacion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFaseActuación = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFechaRealizacion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFechaResolucion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTipoPlazo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuJuzgadoHistorial = new System.Windows.Forms.ToolStripMenuItem();
            this.mnutipoDeProcedimientoHistorial = new System.Windows.Forms.ToolStripMenuItem();
            this.mnufaseDelProcedimientoHistorial = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHistorialPlazos = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHistorialPlazosDescripcionVencimiento = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHistorialPlazosFechaVencimiento = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHistorialPlazosDescripcionSenalamiento = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHistorialPlazosFechaSenalamiento = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHistorialIntervinientes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHistorialNumAutos = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHistorialBtnConfirmar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHistorialBtnCancelar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObligaciones = new System.Windows.Forms.ToolStripMenuItem();
            this.mnFichaOblig = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFechaOblig = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDescripOblig = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDescripcionModelo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFechaPresOblig = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUsuarioOblig = new System.Windows.Forms.ToolStripMenuItem();
            this.importeObligaciónToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVencimientos = new System.Windows.Forms.ToolStripMenuItem();
            this.mnFichaVenc = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDescripVenc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFechaVenc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBonos = new System.Windows.Forms.ToolStripMenuItem();
            this.mnFichaBono = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDescripcionBono = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFechaCaducidad = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCobros = new System.Windows.Forms.ToolStripMenuItem();
            this.mnFichaCobro = new System.Windows.Forms.ToolStripMenuItem();
            this.deToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnCobroConcepto = new System.Windows.Forms.ToolStripMenuItem();
            this.mnCobroImp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnCobroFechaVenc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnCobroFormaCobro = new System.Windows.Forms.ToolStripMenuItem();
            this.camposPropiosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this.añadirCampoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClientesAlumno = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClientesAlumnoNombre = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOportunidades = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuValoraciones = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuValoracionServicio = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFacturas = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFacturasFecha = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFacturasAnho = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFacturasSerie = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFacturasTotal = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFacturasFechaVencimiento = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFacturasNotas = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFirmaOnline = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFirmaOnlineEnlaceDocumento = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFirmaOnlineAceptarCorreo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPagoOnline = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPagoOnlineCantidadFija = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTareas = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuControlHorario = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuControlHorarioMacroDia = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuControlHorarioMacroTR = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCobroConTarjeta = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCobroStripe = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRegistroRapido = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReservaOnline = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCancelarReservaOnline = new System.Windows.Forms.ToolStripMenuItem();
            this.pruebaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnInsertarCampos = new System.Windows.Forms.Button();
            this.lstAdjuntos = new System.Windows.Forms.ListView();
            this.mnuAdjuntos = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAbrir = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEliminarAdjunto = new System.Windows.Forms.ToolStripMenuItem();
            this.lstFicheros = new System.Windows.Forms.ImageList(this.components);
            this.lblAdjuntos = new System.Windows.Forms.Label();
            this.btnAdjuntos = new System.Windows.Forms.Button();
            this.txtFirma = new DevEditor.DevEditor();
            this.mnuNombreEmp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNifEmp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDirEmp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCPEmp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPoblacionEmp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProvEmp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEmailEmp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTlfoEmp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMenu.SuspendLayout();
            this.mnuCampos.SuspendLayout();
            this.mnuAdjuntos.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAceptar.Image = global::Comun.Properties.Resources.boton_aceptar_24x24;
            this.btnAceptar.Location = new System.Drawing.Point(257, 558);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(110, 34);
            this.btnAceptar.TabIndex = 5;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAceptar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Image = global::Comun.Properties.Resources.Bajas_24x24;
            this.btnCancelar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCancelar.Location = new System.Drawing.Point(373, 558);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(110, 34);
            this.btnCancelar.TabIndex = 6;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancelar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // lblNombre
            // 
            this.lblNombre.AutoSize = true;
            this.lblNombre.Location = new System.Drawing.Point(8, 32);
            this.lblNombre.Name = "lblNombre";
            this.lblNombre.Size = new System.Drawing.Size(47, 13);
            this.lblNombre.TabIndex = 3;
            this.lblNombre.Text = "Nombre:";
            // 
            // txtNombre
            // 
            this.txtNombre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNombre.Location = new System.Drawing.Point(61, 31);
            this.txtNombre.MaxLength = 100;
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new System.Drawing.Size(672, 20);
            this.txtNombre.TabIndex = 0;
            // 
            // lblGrupo
            // 
            this.lblGrupo.AutoSize = true;
            this.lblGrupo.Location = new System.Drawing.Point(8, 130);
            this.lblGrupo.Name = "lblGrupo";
            this.lblGrupo.Size = new System.Drawing.Size(39, 13);
            this.lblGrupo.TabIndex = 18;
            this.lblGrupo.Text = "Grupo:";
            // 
            // txtGrupo
            // 
            this.txtGrupo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtGrupo.Location = new System.Drawing.Point(61, 127);
            this.txtGrupo.Name = "txtGrupo";
            this.txtGrupo.ReadOnly = true;
            this.txtGrupo.Size = new System.Drawing.Size(549, 20);
            this.txtGrupo.TabIndex = 17;
            this.txtGrupo.TabStop = false;
            // 
            // txtAsunto
            // 
            this.txtAsunto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAsunto.Location = new System.Drawing.Point(61, 57);
            this.txtAsunto.MaxLength = 255;
            this.txtAsunto.Name = "txtAsunto";
            this.txtAsunto.Size = new System.Drawing.Size(672, 20);
            this.txtAsunto.TabIndex = 1;
            // 
            // lblAsunto
            // 
            this.lblAsunto.AutoSize = true;
            this.lblAsunto.Location = new System.Drawing.Point(8, 58);
            this.lblAsunto.Name = "lblAsunto";
            this.lblAsunto.Size = new System.Drawing.Size(43, 13);
            this.lblAsunto.TabIndex = 22;
            this.lblAsunto.Text = "Asunto:";
            // 
            // btnMover
            // 
            this.btnMover.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMover.Location = new System.Drawing.Point(616, 126);
            this.btnMover.Name = "btnMover";
            this.btnMover.Size = new System.Drawing.Size(117, 20);
            this.btnMover.TabIndex = 3;
            this.btnMover.Text = "Mover";
            this.btnMover.UseVisualStyleBackColor = true;
            this.btnMover.Click += new System.EventHandler(this.btnMover_Click);
            // 
            // cmbPermisos
            // 
            this.cmbPermisos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPermisos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPermisos.FormattingEnabled = true;
            this.cmbPermisos.Location = new System.Drawing.Point(166, 154);
            this.cmbPermisos.Name = "cmbPermisos";
            this.cmbPermisos.Size = new System.Drawing.Size(567, 21);
            this.cmbPermisos.TabIndex = 4;
            // 
            // lblVisibilidad
            // 
            this.lblVisibilidad.AutoSize = true;
            this.lblVisibilidad.Location = new System.Drawing.Point(8, 157);
            this.lblVisibilidad.Name = "lblVisibilidad";
            this.lblVisibilidad.Size = new System.Drawing.Size(152, 13);
            this.lblVisibilidad.TabIndex = 25;
            this.lblVisibilidad.Text = "¿Quién puede usar la plantilla?";
            // 
            // lblMensaje
            // 
            this.lblMensaje.AutoSize = true;
            this.lblMensaje.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMensaje.Location = new System.Drawing.Point(8, 188);
            this.lblMensaje.Name = "lblMensaje";
            this.lblMensaje.Size = new System.Drawing.Size(531, 13);
            this.lblMensaje.TabIndex = 26;
            this.lblMensaje.Text = "Esta plantilla fue creada a partir de un fichero html. Para editar su contenido " +
    "edite el fichero";
            this.lblMensaje.Visible = false;
            // 
            // btnAbrirUbicacion
            // 
            this.btnAbrirUbicacion.Location = new System.Drawing.Point(543, 202);
            this.btnAbrirUbicacion.Name = "btnAbrirUbicacion";
            this.btnAbrirUbicacion.Size = new System.Drawing.Size(117, 20);
            this.btnAbrirUbicacion.TabIndex = 27;
            this.btnAbrirUbicacion.Text = "Abrir ubicación";
            this.btnAbrirUbicacion.UseVisualStyleBackColor = true;
            this.btnAbrirUbicacion.Visible = false;
            this.btnAbrirUbicacion.Click += new System.EventHandler(this.btnAbrirUbicacion_Click);
            // 
            // txtRutaFichero
            // 
            this.txtRutaFichero.BackColor = System.Drawing.SystemColors.Control;
            this.txtRutaFichero.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtRutaFichero.Location = new System.Drawing.Point(11, 209);
            this.txtRutaFichero.Name = "txtRutaFichero";
            this.txtRutaFichero.ReadOnly = true;
            this.txtRutaFichero.Size = new System.Drawing.Size(526, 13);
            this.txtRutaFichero.TabIndex = 28;
            this.txtRutaFichero.Visible = false;
            // 
            // mnuMenu
            // 
            this.mnuMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuInsertarCampo});
            this.mnuMenu.Location = new System.Drawing.Point(0, 0);
            this.mnuMenu.Name = "mnuMenu";
            this.mnuMenu.Size = new System.Drawing.Size(745, 24);
            this.mnuMenu.TabIndex = 29;
            this.mnuMenu.Text = "menuStrip1";
            this.mnuMenu.Visible = false;
            // 
            // mnuInsertarCampo
            // 
            this.mnuInsertarCampo.Name = "mnuInsertarCampo";
            this.mnuInsertarCampo.Size = new System.Drawing.Size(100, 20);
            this.mnuInsertarCampo.Text = "&Insertar Campo";
            // 
            // mnuCampos
            // 
            this.mnuCampos.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDestinatario,
            this.plantillaToolStripMenuItem,
            this.toolStripMenuItem6,
            this.mnuClientes,
            this.mnuExpedientes,
            this.mnuHistorial,
            this.mnuObligaciones,
            this.mnuVencimientos,
            this.mnuBonos,
            this.mnuCobros,
            this.camposPropiosToolStripMenuItem,
            this.mnuClientesAlumno,
            this.mnuOportunidades,
            this.mnuValoraciones,
            this.mnuFacturas,
            this.mnuFirmaOnline,
            this.mnuPagoOnline,
            this.mnuTareas,
            this.mnuControlHorario,
            this.mnuCobroConTarjeta,
            this.mnuRegistroRapido,
            this.mnuReservaOnline});
            this.mnuCampos.Name = "mnuCampos";
            this.mnuCampos.Size = new System.Drawing.Size(189, 494);
            // 
            // mnuDestinatario
            // 
            this.mnuDestinatario.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNombreDest,
            this.mnuTelefDest,
            this.mnuNifDest,
            this.mnEmailDest});
            this.mnuDestinatario.Name = "mnuDestinatario";
            this.mnuDestinatario.Size = new System.Drawing.Size(188, 22);
            this.mnuDestinatario.Text = "Destinatario";
            this.mnuDestinatario.Visible = false;
            // 
            // mnuNombreDest
            // 
            this.mnuNombreDest.Name = "mnuNombreDest";
            this.mnuNombreDest.Size = new System.Drawing.Size(152, 22);
            this.mnuNombreDest.Text = "&Nombre";
            this.mnuNombreDest.Click += new System.EventHandler(this.mnuNombreDestinatario_Click);
            // 
            // mnuTelefDest
            // 
            this.mnuTelefDest.Name = "mnuTelefDest";
            this.mnuTelefDest.Size = new System.Drawing.Size(152, 22);
            this.mnuTelefDest.Text = "Teléfono";
            this.mnuTelefDest.Click += new System.EventHandler(this.mnuTelefDestinatario_Click);
            // 
            // mnuNifDest
            // 
            this.mnuNifDest.Name = "mnuNifDest";
            this.mnuNifDest.Size = new System.Drawing.Size(152, 22);
            this.mnuNifDest.Text = "NIF/CIF";
            this.mnuNifDest.Click += new System.EventHandler(this.mnuNifDestinatario_Click);
            // 
            // mnEmailDest
            // 
            this.mnEmailDest.Name = "mnEmailDest";
            this.mnEmailDest.Size = new System.Drawing.Size(152, 22);
            this.mnEmailDest.Text = "Email";
            this.mnEmailDest.Click += new System.EventHandler(this.mnuMailDestinatario_Click);
            // 
            // plantillaToolStripMenuItem
            // 
            this.plantillaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFechaImpresionCorta,
            this.mnuFechaImpresionLarga,
            this.mnuLogoEmpresa,
            this.mnuNombreEmp,
            this.mnuNifEmp,
            this.mnuDirEmp,
            this.mnuCPEmp,
            this.mnuPoblacionEmp,
            this.mnuProvEmp,
            this.mnuEmailEmp,
            this.mnuTlfoEmp});
            this.plantillaToolStripMenuItem.Name = "plantillaToolStripMenuItem";
            this.plantillaToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.plantillaToolStripMenuItem.Text = "Plantilla";
            // 
            // mnuFechaImpresionCorta
            // 
            this.mnuFechaImpresionCorta.Name = "mnuFechaImpresionCorta";
            this.mnuFechaImpresionCorta.Size = new System.Drawing.Size(216, 22);
            this.mnuFechaImpresionCorta.Text = "Fecha Impresión (Corta)";
            this.mnuFechaImpresionCorta.Click += new System.EventHandler(this.mnuFechaImpresionCorta_Click);
            // 
            // mnuFechaImpresionLarga
            // 
            this.mnuFechaImpresionLarga.Name = "mnuFechaImpresionLarga";
            this.mnuFechaImpresionLarga.Size = new System.Drawing.Size(216, 22);
            this.mnuFechaImpresionLarga.Text = "Fecha Impresión (Larga)";
            this.mnuFechaImpresionLarga.Click += new System.EventHandler(this.mnuFechaImpresionLarga_Click);
            // 
            // mnuLogoEmpresa
            // 
            this.mnuLogoEmpresa.Name = "mnuLogoEmpresa";
            this.mnuLogoEmpresa.Size = new System.Drawing.Size(216, 22);
            this.mnuLogoEmpresa.Text = "Logo de Empresa";
            this.mnuLogoEmpresa.Click += new System.EventHandler(this.mnuLogoEmpresa_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(185, 6);
            this.toolStripMenuItem6.Visible = false;
            // 
            // mnuClientes
            // 
            this.mnuClientes.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnNombreCliente,
            this.mnNombreComCliente,
            this.mnCifCliente,
            this.mnTelefonoCliente,
            this.mnUsuarioCliente,
            this.mnuCorreoCliente,
            this.mnuPestanasLibresCliente,
            this.mnuCamposPerfil,
            this.mnuIndicadores,
            this.fechaAltaToolStripMenuItem1,
            this.mnuFechaNacCliente,
            this.mnLicencia});
            this.mnuClientes.Name = "mnuClientes";
            this.mnuClientes.Size = new System.Drawing.Size(188, 22);
            this.mnuClientes.Text = "Ficha Cliente";
            // 
            // mnNombreCliente
            // 
            this.mnNombreCliente.Name = "mnNombreCliente";
            this.mnNombreCliente.Size = new System.Drawing.Size(175, 22);
            this.mnNombreCliente.Text = "Nombre";
            this.mnNombreCliente.Click += new System.EventHandler(this.mnuNombreCliente_Click);
            // 
            // mnNombreComCliente
            // 
            this.mnNombreComCliente.Name = "mnNombreComCliente";
            this.mnNombreComCliente.Size = new System.Drawing.Size(175, 22);
            this.mnNombreComCliente.Text = "Nombre Comercial";
            this.mnNombreComCliente.Click += new System.EventHandler(this.mnuNombreComercial_Click);
            // 
            // mnCifCliente
            // 
            this.mnCifCliente.Name = "mnCifCliente";
            this.mnCifCliente.Size = new System.Drawing.Size(175, 22);
            this.mnCifCliente.Text = "NIF/CIF";
            this.mnCifCliente.Click += new System.EventHandler(this.mnuNif_Click);
            // 
            // mnTelefonoCliente
            // 
            this.mnTelefonoCliente.Name = "mnTelefonoCliente";
            this.mnTelefonoCliente.Size = new System.Drawing.Size(175, 22);
            this.mnTelefonoCliente.Text = "Teléfono";
            this.mnTelefonoCliente.Click += new System.EventHandler(this.mnuTelef_Click);
            // 
            // mnUsuarioCliente
            // 
            this.mnUsuarioCliente.Name = "mnUsuarioCliente";
            this.mnUsuarioCliente.Size = new System.Drawing.Size(175, 22);
            this.mnUsuarioCliente.Text = "Usuario";
            this.mnUsuarioCliente.Click += new System.EventHandler(this.mnuUsuarioFicha_Click);
            // 
            // mnuCorreoCliente
            // 
            this.mnuCorreoCliente.Name = "mnuCorreoCliente";
            this.mnuCorreoCliente.Size = new System.Drawing.Size(175, 22);
            this.mnuCorreoCliente.Text = "Correo electrónico";
            this.mnuCorreoCliente.Click += new System.EventHandler(this.mnuCorreoCliente_Click);
            // 
            // mnuPestanasLibresCliente
            // 
            this.mnuPestanasLibresCliente.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOtrosDatosCli,
            this.mnuOtrosDatosCli2,
            this.mnuOtrosDatosCli3});
            this.mnuPestanasLibresCliente.Name = "mnuPestanasLibresCliente";
            this.mnuPestanasLibresCliente.Size = new System.Drawing.Size(175, 22);
            this.mnuPestanasLibresCliente.Text = "Pestañas Libres";
            this.mnuPestanasLibresCliente.Visible = false;
            // 
            // mnuOtrosDatosCli
            // 
            this.mnuOtrosDatosCli.Name = "mnuOtrosDatosCli";
            this.mnuOtrosDatosCli.Size = new System.Drawing.Size(144, 22);
            this.mnuOtrosDatosCli.Text = "Otros datos";
            this.mnuOtrosDatosCli.Visible = false;
            // 
            // mnuOtrosDatosCli2
            // 
            this.mnuOtrosDatosCli2.Name = "mnuOtrosDatosCli2";
            this.mnuOtrosDatosCli2.Size = new System.Drawing.Size(144, 22);
            this.mnuOtrosDatosCli2.Text = "Otros datos 2";
            this.mnuOtrosDatosCli2.Visible = false;
            // 
            // mnuOtrosDatosCli3
            // 
            this.mnuOtrosDatosCli3.Name = "mnuOtrosDatosCli3";
            this.mnuOtrosDatosCli3.Size = new System.Drawing.Size(144, 22);
            this.mnuOtrosDatosCli3.Text = "Otros datos 3";
            this.mnuOtrosDatosCli3.Visible = false;
            // 
            // mnuCamposPerfil
            // 
            this.mnuCamposPerfil.Name = "mnuCamposPerfil";
            this.mnuCamposPerfil.Size = new System.Drawing.Size(175, 22);
            this.mnuCamposPerfil.Text = "Perfil";
            // 
            // mnuIndicadores
            // 
            this.mnuIndicadores.Name = "mnuIndicadores";
            this.mnuIndicadores.Size = new System.Drawing.Size(175, 22);
            this.mnuIndicadores.Text = "Indicadores";
            // 
            // fechaAltaToolStripMenuItem1
            // 
            this.fechaAltaToolStripMenuItem1.Name = "fechaAltaToolStripMenuItem1";
            this.fechaAltaToolStripMenuItem1.Size = new System.Drawing.Size(175, 22);
            this.fechaAltaToolStripMenuItem1.Text = "Fecha Alta";
            this.fechaAltaToolStripMenuItem1.Click += new System.EventHandler(this.mnuFechaAltaCliente_Click);
            // 
            // mnuFechaNacCliente
            // 
            this.mnuFechaNacCliente.Name = "mnuFechaNacCliente";
            this.mnuFechaNacCliente.Size = new System.Drawing.Size(175, 22);
            this.mnuFechaNacCliente.Text = "Fecha Nacimiento";
            this.mnuFechaNacCliente.Click += new System.EventHandler(this.mnuFechaNacCliente_Click);
            // 
            // mnLicencia
            // 
            this.mnLicencia.Name = "mnLicencia";
            this.mnLicencia.Size = new System.Drawing.Size(175, 22);
            this.mnLicencia.Text = "Licencia";
            this.mnLicencia.Click += new System.EventHandler(this.mnLicencia_Click);
            // 
            // mnuExpedientes
            // 
            this.mnuExpedientes.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDescripExp,
            this.mnuReferenciaPropia,
            this.añoExpToolStripMenuItem,
            this.númExpToolStripMenuItem,
            this.mnuTipoProcedimiento,
            this.mnuNumautos,
            this.mnuNIG,
            this.otrosDatosToolStripMenuItem,
            this.mnuImplicados,
            this.usuarioDelExpedienteToolStripMenuItem,
            this.mnuRefAbo,
            this.mnuNotas});
            this.mnuExpedientes.Name = "mnuExpedientes";
            this.mnuExpedientes.Size = new System.Drawing.Size(188, 22);
            this.mnuExpedientes.Text = "Ficha Expediente";
            this.mnuExpedientes.Visible = false;
            // 
            // mnuDescripExp
            // 
            this.mnuDescripExp.Name = "mnuDescripExp";
            this.mnuDescripExp.Size = new System.Drawing.Size(215, 22);
            this.mnuDescripExp.Text = "Descripción del Expediente";
            this.mnuDescripExp.Click += new System.EventHandler(this.mnuDescripExp_Click);
            // 
            // mnuReferenciaPropia
            // 
            this.mnuReferenciaPropia.Name = "mnuReferenciaPropia";
            this.mnuReferenciaPropia.Size = new System.Drawing.Size(215, 22);
            this.mnuReferenciaPropia.Text = "Ref. Propia";
            this.mnuReferenciaPropia.Click += new System.EventHandler(this.referenciaPropiaToolStripMenuItem_Click);
            // 
            // añoExpToolStripMenuItem
            // 
            this.añoExpToolStripMenuItem.Name = "añoExpToolStripMenuItem";
            this.añoExpToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.añoExpToolStripMenuItem.Text = "Año Exp";
            this.añoExpToolStripMenuItem.Click += new System.EventHandler(this.añoExpToolStripMenuItem_Click);
            // 
            // númExpToolStripMenuItem
            // 
            this.númExpToolStripMenuItem.Name = "númExpToolStripMenuItem";
            this.númExpToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.númExpToolStripMenuItem.Text = "Núm. Exp";
            this.númExpToolStripMenuItem.Click += new System.EventHandler(this.númExpToolStripMenuItem_Click);
            // 
            // mnuTipoProcedimiento
            // 
            this.mnuTipoProcedimiento.Name = "mnuTipoProcedimiento";
            this.mnuTipoProcedimiento.Size = new System.Drawing.Size(215, 22);
            this.mnuTipoProcedimiento.Text = "Tipo Procedimiento";
            this.mnuTipoProcedimiento.Click += new System.EventHandler(this.tipoProcedimientoToolStripMenuItem_Click);
            // 
            // mnuNumautos
            // 
            this.mnuNumautos.Name = "mnuNumautos";
            this.mnuNumautos.Size = new System.Drawing.Size(215, 22);
            this.mnuNumautos.Text = "Nº autos";
            this.mnuNumautos.Click += new System.EventHandler(this.numautosToolStripMenuItem_Click);
            // 
            // mnuNIG
            // 
            this.mnuNIG.Name = "mnuNIG";
            this.mnuNIG.Size = new System.Drawing.Size(215, 22);
            this.mnuNIG.Text = "NIG";
            this.mnuNIG.Click += new System.EventHandler(this.nIGToolStripMenuItem_Click);
            // 
            // otrosDatosToolStripMenuItem
            // 
            this.otrosDatosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRefExpediente,
            this.mnuTipoAsunto,
            this.tipoExpedienteToolStripMenuItem,
            this.estadoToolStripMenuItem,
            this.fechaAltaToolStripMenuItem,
            this.fechaCierreToolStripMenuItem,
            this.mnuCuantíaPrincipal,
            this.mnuIntereses,
            this.mnuCostas,
            this.mnuCuantíaTotal});
            this.otrosDatosToolStripMenuItem.Name = "otrosDatosToolStripMenuItem";
            this.otrosDatosToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.otrosDatosToolStripMenuItem.Text = "Otros Datos";
            // 
            // mnuRefExpediente
            // 
            this.mnuRefExpediente.Name = "mnuRefExpediente";
            this.mnuRefExpediente.Size = new System.Drawing.Size(164, 22);
            this.mnuRefExpediente.Text = "Ref. Expediente";
            this.mnuRefExpediente.Click += new System.EventHandler(this.refExpedienteToolStripMenuItem_Click);
            // 
            // mnuTipoAsunto
            // 
            this.mnuTipoAsunto.Name = "mnuTipoAsunto";
            this.mnuTipoAsunto.Size = new System.Drawing.Size(164, 22);
            this.mnuTipoAsunto.Text = "Tipo Asunto";
            this.mnuTipoAsunto.Click += new System.EventHandler(this.tipoAsuntoToolStripMenuItem_Click);
            // 
            // tipoExpedienteToolStripMenuItem
            // 
            this.tipoExpedienteToolStripMenuItem.Name = "tipoExpedienteToolStripMenuItem";
            this.tipoExpedienteToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.tipoExpedienteToolStripMenuItem.Text = "Tipo Expediente";
            this.tipoExpedienteToolStripMenuItem.Click += new System.EventHandler(this.tipoExpedienteToolStripMenuItem_Click);
            // 
            // estadoToolStripMenuItem
            // 
            this.estadoToolStripMenuItem.Name = "estadoToolStripMenuItem";
            this.estadoToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.estadoToolStripMenuItem.Text = "Estado";
            this.estadoToolStripMenuItem.Click += new System.EventHandler(this.estadoToolStripMenuItem_Click);
            // 
            // fechaAltaToolStripMenuItem
            // 
            this.fechaAltaToolStripMenuItem.Name = "fechaAltaToolStripMenuItem";
            this.fechaAltaToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.fechaAltaToolStripMenuItem.Text = "Fecha Alta";
            this.fechaAltaToolStripMenuItem.Click += new System.EventHandler(this.fechaAltaToolStripMenuItem_Click);
            // 
            // fechaCierreToolStripMenuItem
            // 
            this.fechaCierreToolStripMenuItem.Name = "fechaCierreToolStripMenuItem";
            this.fechaCierreToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.fechaCierreToolStripMenuItem.Text = "Fecha Cierre";
            this.fechaCierreToolStripMenuItem.Click += new System.EventHandler(this.fechaCierreToolStripMenuItem_Click);
            // 
            // mnuCuantíaPrincipal
            // 
            this.mnuCuantíaPrincipal.Name = "mnuCuantíaPrincipal";
            this.mnuCuantíaPrincipal.Size = new System.Drawing.Size(164, 22);
            this.mnuCuantíaPrincipal.Text = "Cuantía Principal";
            this.mnuCuantíaPrincipal.Click += new System.EventHandler(this.cuantíaPrincipalToolStripMenuItem_Click);
            // 
            // mnuIntereses
            // 
            this.mnuIntereses.Name = "mnuIntereses";
            this.mnuIntereses.Size = new System.Drawing.Size(164, 22);
            this.mnuIntereses.Text = "Intereses";
            this.mnuIntereses.Click += new System.EventHandler(this.interesesToolStripMenuItem_Click);
            // 
            // mnuCostas
            // 
            this.mnuCostas.Name = "mnuCostas";
            this.mnuCostas.Size = new System.Drawing.Size(164, 22);
            this.mnuCostas.Text = "Costas";
            this.mnuCostas.Click += new System.EventHandler(this.costasToolStripMenuItem_Click);
            // 
            // mnuCuantíaTotal
            // 
            this.mnuCuantíaTotal.Name = "mnuCuantíaTotal";
            this.mnuCuantíaTotal.Size = new System.Drawing.Size(164, 22);
            this.mnuCuantíaTotal.Text = "Cuantía total";
            this.mnuCuantíaTotal.Click += new System.EventHandler(this.cuantíaTotalToolStripMenuItem_Click);
            // 
            // mnuImplicados
            // 
            this.mnuImplicados.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuClientePrincipalExp,
            this.mnuAbogadoPropio,
            this.mnuProcuradorPropio,
            this.mnuContrarioExp,
            this.mnuAbogadoContrario,
            this.mnuProcuradorContrario,
            this.mnuJuzgadoExp,
            this.clientesToolStripMenuItem,
            this.contrariosToolStripMenuItem});
            this.mnuImplicados.Name = "mnuImplicados";
            this.mnuImplicados.Size = new System.Drawing.Size(215, 22);
            this.mnuImplicados.Text = "Implicados";
            // 
            // mnuClientePrincipalExp
            // 
            this.mnuClientePrincipalExp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnunombrecliexp,
            this.mnuNifClienteExp,
            this.mnuRefClienteExp,
            this.posicionClienteToolStripMenuItem,
            this.mnuEmailCliente});
            this.mnuClientePrincipalExp.Name = "mnuClientePrincipalExp";
            this.mnuClientePrincipalExp.Size = new System.Drawing.Size(233, 22);
            this.mnuClientePrincipalExp.Text = "Cliente principal";
            // 
            // mnunombrecliexp
            // 
            this.mnunombrecliexp.Name = "mnunombrecliexp";
            this.mnunombrecliexp.Size = new System.Drawing.Size(172, 22);
            this.mnunombrecliexp.Text = "Nombre";
            this.mnunombrecliexp.Click += new System.EventHandler(this.mnuNombreCliente_Click);
            // 
            // mnuNifClienteExp
            // 
            this.mnuNifClienteExp.Name = "mnuNifClienteExp";
            this.mnuNifClienteExp.Size = new System.Drawing.Size(172, 22);
            this.mnuNifClienteExp.Text = "NIF/CIF";
            this.mnuNifClienteExp.Click += new System.EventHandler(this.mnuNif_Click);
            // 
            // mnuRefClienteExp
            // 
            this.mnuRefClienteExp.Name = "mnuRefClienteExp";
            this.mnuRefClienteExp.Size = new System.Drawing.Size(172, 22);
            this.mnuRefClienteExp.Text = "Ref. Cliente";
            this.mnuRefClienteExp.Click += new System.EventHandler(this.mnuRefClienteExp_Click);
            // 
            // posicionClienteToolStripMenuItem
            // 
            this.posicionClienteToolStripMenuItem.Name = "posicionClienteToolStripMenuItem";
            this.posicionClienteToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.posicionClienteToolStripMenuItem.Text = "Posición Procesal";
            this.posicionClienteToolStripMenuItem.Click += new System.EventHandler(this.posicionClienteToolStripMenuItem_Click);
            // 
            // mnuEmailCliente
            // 
            this.mnuEmailCliente.Name = "mnuEmailCliente";
            this.mnuEmailCliente.Size = new System.Drawing.Size(172, 22);
            this.mnuEmailCliente.Text = "Correo Electrónico";
            this.mnuEmailCliente.Click += new System.EventHandler(this.mnuEmailCliente_Click);
            // 
            // mnuAbogadoPropio
            // 
            this.mnuAbogadoPropio.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNombreAbo,
            this.mnuNIFAbo,
            this.mnuRefAbogado,
            this.mnuEmailAboPro});
            this.mnuAbogadoPropio.Name = "mnuAbogadoPropio";
            this.mnuAbogadoPropio.Size = new System.Drawing.Size(233, 22);
            this.mnuAbogadoPropio.Text = "Abogado propio principal";
            // 
            // mnuNombreAbo
            // 
            this.mnuNombreAbo.Name = "mnuNombreAbo";
            this.mnuNombreAbo.Size = new System.Drawing.Size(172, 22);
            this.mnuNombreAbo.Text = "Nombre";
            this.mnuNombreAbo.Click += new System.EventHandler(this.mnuNombreAbo_Click);
            // 
            // mnuNIFAbo
            // 
            this.mnuNIFAbo.Name = "mnuNIFAbo";
            this.mnuNIFAbo.Size = new System.Drawing.Size(172, 22);
            this.mnuNIFAbo.Text = "NIF/CIF";
            this.mnuNIFAbo.Click += new System.EventHandler(this.mnuNIFAbo_Click);
            // 
            // mnuRefAbogado
            // 
            this.mnuRefAbogado.Name = "mnuRefAbogado";
            this.mnuRefAbogado.Size = new System.Drawing.Size(172, 22);
            this.mnuRefAbogado.Text = "Ref. Abogado";
            this.mnuRefAbogado.Click += new System.EventHandler(this.mnuRefAbogado_Click);
            // 
            // mnuEmailAboPro
            // 
            this.mnuEmailAboPro.Name = "mnuEmailAboPro";
            this.mnuEmailAboPro.Size = new System.Drawing.Size(172, 22);
            this.mnuEmailAboPro.Text = "Correo Electrónico";
            this.mnuEmailAboPro.Click += new System.EventHandler(this.mnuEmailAboPro_Click);
            // 
            // mnuProcuradorPropio
            // 
            this.mnuProcuradorPropio.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNombreProc,
            this.mnuNIFProc,
            this.mnuRefProc,
            this.mnuEmailProcuradorPro});
            this.mnuProcuradorPropio.Name = "mnuProcuradorPropio";
            this.mnuProcuradorPropio.Size = new System.Drawing.Size(233, 22);
            this.mnuProcuradorPropio.Text = "Procurador propio principal";
            // 
            // mnuNombreProc
            // 
            this.mnuNombreProc.Name = "mnuNombreProc";
            this.mnuNombreProc.Size = new System.Drawing.Size(172, 22);
            this.mnuNombreProc.Text = "Nombre";
            this.mnuNombreProc.Click += new System.EventHandler(this.mnuNombreProc_Click);
            // 
            // mnuNIFProc
            // 
            this.mnuNIFProc.Name = "mnuNIFProc";
            this.mnuNIFProc.Size = new System.Drawing.Size(172, 22);
            this.mnuNIFProc.Text = "NIF/CIF";
            this.mnuNIFProc.Click += new System.EventHandler(this.mnuNIFProc_Click);
            // 
            // mnuRefProc
            // 
            this.mnuRefProc.Name = "mnuRefProc";
            this.mnuRefProc.Size = new System.Drawing.Size(172, 22);
            this.mnuRefProc.Text = "Ref. Procurador";
            this.mnuRefProc.Click += new System.EventHandler(this.mnuRefProc_Click);
            // 
            // mnuEmailProcuradorPro
            // 
            this.mnuEmailProcuradorPro.Name = "mnuEmailProcuradorPro";
            this.mnuEmailProcuradorPro.Size = new System.Drawing.Size(172, 22);
            this.mnuEmailProcuradorPro.Text = "Correo Electrónico";
            this.mnuEmailProcuradorPro.Click += new System.EventHandler(this.mnuEmailProcuradorPro_Click);
            // 
            // mnuContrarioExp
            // 
            this.mnuContrarioExp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNombreClicont,
            this.mnuNIFClicont,
            this.mnuRefContrario,
            this.posicionContrarioToolStripMenuItem,
            this.mnuCorreoClicont});
            this.mnuContrarioExp.Name = "mnuContrarioExp";
            this.mnuContrarioExp.Size = new System.Drawing.Size(233, 22);
            this.mnuContrarioExp.Text = "Contrario principal";
            // 
            // mnuNombreClicont
            // 
            this.mnuNombreClicont.Name = "mnuNombreClicont";
            this.mnuNombreClicont.Size = new System.Drawing.Size(172, 22);
            this.mnuNombreClicont.Text = "Nombre";
            this.mnuNombreClicont.Click += new System.EventHandler(this.mnuNombreClicont_Click);
            // 
            // mnuNIFClicont
            // 
            this.mnuNIFClicont.Name = "mnuNIFClicont";
            this.mnuNIFClicont.Size = new System.Drawing.Size(172, 22);
            this.mnuNIFClicont.Text = "NIF/CIF";
            this.mnuNIFClicont.Click += new System.EventHandler(this.mnuNIFClicont_Click);
            // 
            // mnuRefContrario
            // 
            this.mnuRefContrario.Name = "mnuRefContrario";
            this.mnuRefContrario.Size = new System.Drawing.Size(172, 22);
            this.mnuRefContrario.Text = "Ref. Contrario";
            this.mnuRefContrario.Click += new System.EventHandler(this.mnuRefContrario_Click);
            // 
            // posicionContrarioToolStripMenuItem
            // 
            this.posicionContrarioToolStripMenuItem.Name = "posicionContrarioToolStripMenuItem";
            this.posicionContrarioToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.posicionContrarioToolStripMenuItem.Text = "Posición Procesal";
            this.posicionContrarioToolStripMenuItem.Click += new System.EventHandler(this.posicionContrarioToolStripMenuItem_Click);
            // 
            // mnuCorreoClicont
            // 
            this.mnuCorreoClicont.Name = "mnuCorreoClicont";
            this.mnuCorreoClicont.Size = new System.Drawing.Size(172, 22);
            this.mnuCorreoClicont.Text = "Correo Electrónico";
            this.mnuCorreoClicont.Click += new System.EventHandler(this.mnuCorreoClicont_Click);
            // 
            // mnuAbogadoContrario
            // 
            this.mnuAbogadoContrario.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNombreAboCont,
            this.mnuNIFAboCont,
            this.mnuRefAbogadoCont,
            this.cmnuEmailAbogCont});
            this.mnuAbogadoContrario.Name = "mnuAbogadoContrario";
            this.mnuAbogadoContrario.Size = new System.Drawing.Size(233, 22);
            this.mnuAbogadoContrario.Text = "Abogado contrario principal";
            // 
            // mnuNombreAboCont
            // 
            this.mnuNombreAboCont.Name = "mnuNombreAboCont";
            this.mnuNombreAboCont.Size = new System.Drawing.Size(172, 22);
            this.mnuNombreAboCont.Text = "Nombre";
            this.mnuNombreAboCont.Click += new System.EventHandler(this.mnuNombreAboCont_Click);
            // 
            // mnuNIFAboCont
            // 
            this.mnuNIFAboCont.Name = "mnuNIFAboCont";
            this.mnuNIFAboCont.Size = new System.Drawing.Size(172, 22);
            this.mnuNIFAboCont.Text = "NIF/CIF";
            this.mnuNIFAboCont.Click += new System.EventHandler(this.mnuNIFAboCont_Click);
            // 
            // mnuRefAbogadoCont
            // 
            this.mnuRefAbogadoCont.Name = "mnuRefAbogadoCont";
            this.mnuRefAbogadoCont.Size = new System.Drawing.Size(172, 22);
            this.mnuRefAbogadoCont.Text = "Ref. Abogado";
            this.mnuRefAbogadoCont.Click += new System.EventHandler(this.mnuRefAbogadoCont_Click);
            // 
            // cmnuEmailAbogCont
            // 
            this.cmnuEmailAbogCont.Name = "cmnuEmailAbogCont";
            this.cmnuEmailAbogCont.Size = new System.Drawing.Size(172, 22);
            this.cmnuEmailAbogCont.Text = "Correo Electrónico";
            this.cmnuEmailAbogCont.Click += new System.EventHandler(this.cmnuEmailAbogCont_Click);
            // 
            // mnuProcuradorContrario
            // 
            this.mnuProcuradorContrario.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNombreProcCont,
            this.mnuNIFProcCont,
            this.mnuRefProcCont,
            this.mnuEmailProcCont});
            this.mnuProcuradorContrario.Name = "mnuProcuradorContrario";
            this.mnuProcuradorContrario.Size = new System.Drawing.Size(233, 22);
            this.mnuProcuradorContrario.Text = "Procurador contrario principal";
            // 
            // mnuNombreProcCont
            // 
            this.mnuNombreProcCont.Name = "mnuNombreProcCont";
            this.mnuNombreProcCont.Size = new System.Drawing.Size(172, 22);
            this.mnuNombreProcCont.Text = "Nombre";
            this.mnuNombreProcCont.Click += new System.EventHandler(this.mnuNombreProcCont_Click);
            // 
            // mnuNIFProcCont
            // 
            this.mnuNIFProcCont.Name = "mnuNIFProcCont";
            this.mnuNIFProcCont.Size = new System.Drawing.Size(172, 22);
            this.mnuNIFProcCont.Text = "NIF/CIF";
            this.mnuNIFProcCont.Click += new System.EventHandler(this.mnuNIFProcCont_Click);
            // 
            // mnuRefProcCont
            // 
            this.mnuRefProcCont.Name = "mnuRefProcCont";
            this.mnuRefProcCont.Size = new System.Drawing.Size(172, 22);
            this.mnuRefProcCont.Text = "Ref. Procurador";
            this.mnuRefProcCont.Click += new System.EventHandler(this.mnuRefProcCont_Click);
            // 
            // mnuEmailProcCont
            // 
            this.mnuEmailProcCont.Name = "mnuEmailProcCont";
            this.mnuEmailProcCont.Size = new System.Drawing.Size(172, 22);
            this.mnuEmailProcCont.Text = "Correo Electrónico";
            this.mnuEmailProcCont.Click += new System.EventHandler(this.mnuEmailProcCont_Click);
            // 
            // mnuJuzgadoExp
            // 
            this.mnuJuzgadoExp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nombreToolStripMenuItem,
            this.poblaciónToolStripMenuItem,
            this.mnuFaseProc,
            this.posicionJuzgadoToolStripMenuItem,
            this.mnuEmailJuzgado});
            this.mnuJuzgadoExp.Name = "mnuJuzgadoExp";
            this.mnuJuzgadoExp.Size = new System.Drawing.Size(233, 22);
            this.mnuJuzgadoExp.Text = "Juzgado principal";
            // 
            // nombreToolStripMenuItem
            // 
            this.nombreToolStripMenuItem.Name = "nombreToolStripMenuItem";
            this.nombreToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.nombreToolStripMenuItem.Text = "Nombre";
            this.nombreToolStripMenuItem.Click += new System.EventHandler(this.juzgadoToolStripMenuItem_Click);
            // 
            // poblaciónToolStripMenuItem
            // 
            this.poblaciónToolStripMenuItem.Name = "poblaciónToolStripMenuItem";
            this.poblaciónToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.poblaciónToolStripMenuItem.Text = "Población";
            this.poblaciónToolStripMenuItem.Click += new System.EventHandler(this.poblaciónToolStripMenuItem_Click);
            // 
            // mnuFaseProc
            // 
            this.mnuFaseProc.Name = "mnuFaseProc";
            this.mnuFaseProc.Size = new System.Drawing.Size(194, 22);
            this.mnuFaseProc.Text = "Fase de procedimiento";
            this.mnuFaseProc.Click += new System.EventHandler(this.mnuFaseProc_Click);
            // 
            // posicionJuzgadoToolStripMenuItem
            // 
            this.posicionJuzgadoToolStripMenuItem.Name = "posicionJuzgadoToolStripMenuItem";
            this.posicionJuzgadoToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.posicionJuzgadoToolStripMenuItem.Text = "Posición Procesal";
            this.posicionJuzgadoToolStripMenuItem.Click += new System.EventHandler(this.posicionJuzgadoToolStripMenuItem_Click);
            // 
            // mnuEmailJuzgado
            // 
            this.mnuEmailJuzgado.Name = "mnuEmailJuzgado";
            this.mnuEmailJuzgado.Size = new System.Drawing.Size(194, 22);
            this.mnuEmailJuzgado.Text = "Correo Electrónico";
            this.mnuEmailJuzgado.Click += new System.EventHandler(this.mnuEmailJuzgado_Click);
            // 
            // clientesToolStripMenuItem
            // 
            this.clientesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clientesNombreToolStripMenuItem});
            this.clientesToolStripMenuItem.Name = "clientesToolStripMenuItem";
            this.clientesToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.clientesToolStripMenuItem.Text = "Todos los Clientes";
            // 
            // clientesNombreToolStripMenuItem
            // 
            this.clientesNombreToolStripMenuItem.Name = "clientesNombreToolStripMenuItem";
            this.clientesNombreToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.clientesNombreToolStripMenuItem.Text = "Nombre";
            this.clientesNombreToolStripMenuItem.Click += new System.EventHandler(this.clientesNombreToolStripMenuItem_Click);
            // 
            // contrariosToolStripMenuItem
            // 
            this.contrariosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contrariosToolStripMenuItem1});
            this.contrariosToolStripMenuItem.Name = "contrariosToolStripMenuItem";
            this.contrariosToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.contrariosToolStripMenuItem.Text = "Todos los Contrarios";
            // 
            // contrariosToolStripMenuItem1
            // 
            this.contrariosToolStripMenuItem1.Name = "contrariosToolStripMenuItem1";
            this.contrariosToolStripMenuItem1.Size = new System.Drawing.Size(248, 22);
            this.contrariosToolStripMenuItem1.Text = "Nombre - Abogado - Procurador";
            this.contrariosToolStripMenuItem1.Click += new System.EventHandler(this.contrariosToolStripMenuItem1_Click);
            // 
            // usuarioDelExpedienteToolStripMenuItem
            // 
            this.usuarioDelExpedienteToolStripMenuItem.Name = "usuarioDelExpedienteToolStripMenuItem";
            this.usuarioDelExpedienteToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.usuarioDelExpedienteToolStripMenuItem.Text = "Usuario";
            this.usuarioDelExpedienteToolStripMenuItem.Visible = false;
            this.usuarioDelExpedienteToolStripMenuItem.Click += new System.EventHandler(this.mnuUsuarioExp);
            // 
            // mnuRefAbo
            // 
            this.mnuRefAbo.Name = "mnuRefAbo";
            this.mnuRefAbo.Size = new System.Drawing.Size(215, 22);
            this.mnuRefAbo.Text = "Ref. Abogado";
            this.mnuRefAbo.Click += new System.EventHandler(this.mnuRefAbo_Click);
            // 
            // mnuNotas
            // 
            this.mnuNotas.Name = "mnuNotas";
            this.mnuNotas.Size = new System.Drawing.Size(215, 22);
            this.mnuNotas.Text = "Notas";
            this.mnuNotas.Click += new System.EventHandler(this.notasToolStripMenuItem_Click);
            // 
            // mnuHistorial
            // 
            this.mnuHistorial.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnFichaAct,
            this.toolStripMenuItem3,
            this.mnuFechaActuacion,
            this.mnuDescripcionActuacion,
            this.mnNotasActuacion,
            this.mnUsuarioActuacion,
            this.mnuTipoActuacion,
            this.mnuHoraActuacion,
            this.mnuHoraFinActu,
            this.mnuFechaAltaActuacion,
            this.mnuFaseActuación,
            this.mnuFechaRealizacion,
            this.mnuFechaResolucion,
            this.mnuTipoPlazo,
            this.mnuJuzgadoHistorial,
            this.mnutipoDeProcedimientoHistorial,
            this.mnufaseDelProcedimientoHistorial,
            this.mnuHistorialPlazos,
            this.mnuHistorialIntervinientes,
            this.mnuHistorialNumAutos,
            this.mnuHistorialBtnConfirmar,
            this.mnuHistorialBtnCancelar});
            this.mnuHistorial.Name = "mnuHistorial";
            this.mnuHistorial.Size = new System.Drawing.Size(188, 22);
            this.mnuHistorial.Text = "Historial";
            this.mnuHistorial.Visible = false;
            // 
            // mnFichaAct
            // 
            this.mnFichaAct.Name = "mnFichaAct";
            this.mnFichaAct.Size = new System.Drawing.Size(219, 22);
            this.mnFichaAct.Text = "Ficha de la Actuación";
            this.mnFichaAct.Visible = false;
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(216, 6);
            this.toolStripMenuItem3.Visible = false;
            // 
            // mnuFechaActuacion
            // 
            this.mnuFechaActuacion.Name = "mnuFechaActuacion";
            this.mnuFechaActuacion.Size = new System.Drawing.Size(219, 22);
            this.mnuFechaActuacion.Text = "&Fecha de actuación";
            this.mnuFechaActuacion.Click += new System.EventHandler(this.mnuFechaActuacion_Click);
            // 
            // mnuDescripcionActuacion
            // 
            this.mnuDescripcionActuacion.Name = "mnuDescripcionActuacion";
            this.mnuDescripcionActuacion.Size = new System.Drawing.Size(219, 22);
            this.mnuDescripcionActuacion.Text = "&Descripción de la actuación";
            this.mnuDescripcionActuacion.Click += new System.EventHandler(this.mnuDescripcionActuacion_Click);
            // 
            // mnNotasActuacion
            // 
            this.mnNotasActuacion.Name = "mnNotasActuacion";
            this.mnNotasActuacion.Size = new System.Drawing.Size(219, 22);
            this.mnNotasActuacion.Text = "Notas de la actuación";
            this.mnNotasActuacion.Click += new System.EventHandler(this.mnNotasActuacion_Click);
            // 
            // mnUsuarioActuacion
            // 
            this.mnUsuarioActuacion.Name = "mnUsuarioActuacion";
            this.mnUsuarioActuacion.Size = new System.Drawing.Size(219, 22);
            this.mnUsuarioActuacion.Text = "Usuario de la actuación";
            this.mnUsuarioActuacion.Click += new System.EventHandler(this.mnUsuarioActuacion_Click);
            // 
            // mnuTipoActuacion
            // 
            this.mnuTipoActuacion.Name = "mnuTipoActuacion";
            this.mnuTipoActuacion.Size = new System.Drawing.Size(219, 22);
            this.mnuTipoActuacion.Text = "Tipo actuación";
            this.mnuTipoActuacion.Click += new System.EventHandler(this.tipoActuaciónToolStripMenuItem_Click);
            // 
            // mnuHoraActuacion
            // 
            this.mnuHoraActuacion.Name = "mnuHoraActuacion";
            this.mnuHoraActuacion.Size = new System.Drawing.Size(219, 22);
            this.mnuHoraActuacion.Text = "&Hora inicio";
            this.mnuHoraActuacion.Click += new System.EventHandler(this.mnuHoraActuacion_Click);
            // 
            // mnuHoraFinActu
            // 
            this.mnuHoraFinActu.Name = "mnuHoraFinActu";
            this.mnuHoraFinActu.Size = new System.Drawing.Size(219, 22);
            this.mnuHoraFinActu.Text = "Hora fin";
            this.mnuHoraFinActu.Click += new System.EventHandler(this.horaToolStripMenuItem_Click);
            // 
            // mnuFechaAltaActuacion
            // 
            this.mnuFechaAltaActuacion.Name = "mnuFechaAltaActuacion";
            this.mnuFechaAltaActuacion.Size = new System.Drawing.Size(219, 22);
            this.mnuFechaAltaActuacion.Text = "Fecha alta";
            this.mnuFechaAltaActuacion.Click += new System.EventHandler(this.mnuFechaAltaActuacion_Click);
            // 
            // mnuFaseActuación
            // 
            this.mnuFaseActuación.Name = "mnuFaseActuación";
            this.mnuFaseActuación.Size = new System.Drawing.Size(219, 22);
            this.mnuFaseActuación.Text = "Fase actuación";
            this.mnuFaseActuación.Click += new System.EventHandler(this.mnuFaseActuación_Click);
            // 
            // mnuFechaRealizacion
            // 
            this.mnuFechaRealizacion.Name = "mnuFechaRealizacion";
            this.mnuFechaRealizacion.Size = new System.Drawing.Size(219, 22);
            this.mnuFechaRealizacion.Text = "Fecha realización";
            this.mnuFechaRealizacion.Click += new System.EventHandler(this.fechaRealizaciónToolStripMenuItem_Click);
            // 
            // mnuFechaResolucion
            // 
            this.mnuFechaResolucion.Name = "mnuFechaResolucion";
            this.mnuFechaResolucion.Size = new System.Drawing.Size(219, 22);
            this.mnuFechaResolucion.Text = "Fecha resolución";
            this.mnuFechaResolucion.Click += new System.EventHandler(this.fechaResoluciónToolStripMenuItem_Click);
            // 
            // mnuTipoPlazo
            // 
            this.mnuTipoPlazo.Name = "mnuTipoPlazo";
            this.mnuTipoPlazo.Size = new System.Drawing.Size(219, 22);
            this.mnuTipoPlazo.Text = "Tipo Plazo";
            this.mnuTipoPlazo.Click += new System.EventHandler(this.mnuTipoPlazo_Click);
            // 
            // mnuJuzgadoHistorial
            // 
            this.mnuJuzgadoHistorial.Name = "mnuJuzgadoHistorial";
            this.mnuJuzgadoHistorial.Size = new System.Drawing.Size(219, 22);
            this.mnuJuzgadoHistorial.Text = "Juzgado";
            this.mnuJuzgadoHistorial.Click += new System.EventHandler(this.mnuJuzgadoHistorial_Click);
            // 
            // mnutipoDeProcedimientoHistorial
            // 
            this.mnutipoDeProcedimientoHistorial.Name = "mnutipoDeProcedimientoHistorial";
            this.mnutipoDeProcedimientoHistorial.Size = new System.Drawing.Size(219, 22);
            this.mnutipoDeProcedimientoHistorial.Text = "Tipo de Procedimiento";
            this.mnutipoDeProcedimientoHistorial.Click += new System.EventHandler(this.mnutipoDeProcedimientoHistorial_Click);
            // 
            // mnufaseDelProcedimientoHistorial
            // 
            this.mnufaseDelProcedimientoHistorial.Name = "mnufaseDelProcedimientoHistorial";
            this.mnufaseDelProcedimientoHistorial.Size = new System.Drawing.Size(219, 22);
            this.mnufaseDelProcedimientoHistorial.Text = "Fase del Procedimiento";
            this.mnufaseDelProcedimientoHistorial.Click += new System.EventHandler(this.mnufaseDelProcedimientoHistorial_Click);
            // 
            // mnuHistorialPlazos
            // 
            this.mnuHistorialPlazos.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHistorialPlazosDescripcionVencimiento,
            this.mnuHistorialPlazosFechaVencimiento,
            this.mnuHistorialPlazosDescripcionSenalamiento,
            this.mnuHistorialPlazosFechaSenalamiento});
            this.mnuHistorialPlazos.Name = "mnuHistorialPlazos";
            this.mnuHistorialPlazos.Size = new System.Drawing.Size(219, 22);
            this.mnuHistorialPlazos.Text = "Plazos";
            // 
            // mnuHistorialPlazosDescripcionVencimiento
            // 
            this.mnuHistorialPlazosDescripcionVencimiento.Name = "mnuHistorialPlazosDescripcionVencimiento";
            this.mnuHistorialPlazosDescripcionVencimiento.Size = new System.Drawing.Size(211, 22);
            this.mnuHistorialPlazosDescripcionVencimiento.Text = "Descripción Vencimiento";
            this.mnuHistorialPlazosDescripcionVencimiento.Click += new System.EventHandler(this.mnuHistorialPlazosDescripcionVencimiento_Click);
            // 
            // mnuHistorialPlazosFechaVencimiento
            // 
            this.mnuHistorialPlazosFechaVencimiento.Name = "mnuHistorialPlazosFechaVencimiento";
            this.mnuHistorialPlazosFechaVencimiento.Size = new System.Drawing.Size(211, 22);
            this.mnuHistorialPlazosFechaVencimiento.Text = "Fecha Vencimiento";
            this.mnuHistorialPlazosFechaVencimiento.Click += new System.EventHandler(this.mnuHistorialPlazosFechaVencimiento_Click);
            // 
            // mnuHistorialPlazosDescripcionSenalamiento
            // 
            this.mnuHistorialPlazosDescripcionSenalamiento.Name = "mnuHistorialPlazosDescripcionSenalamiento";
            this.mnuHistorialPlazosDescripcionSenalamiento.Size = new System.Drawing.Size(211, 22);
            this.mnuHistorialPlazosDescripcionSenalamiento.Text = "Descripción Señalamiento";
            this.mnuHistorialPlazosDescripcionSenalamiento.Click += new System.EventHandler(this.mnuHistorialPlazosDescripcionSenalamiento_Click);
            // 
            // mnuHistorialPlazosFechaSenalamiento
            // 
            this.mnuHistorialPlazosFechaSenalamiento.Name = "mnuHistorialPlazosFechaSenalamiento";
            this.mnuHistorialPlazosFechaSenalamiento.Size = new System.Drawing.Size(211, 22);
            this.mnuHistorialPlazosFechaSenalamiento.Text = "Fecha Señalamiento";
            this.mnuHistorialPlazosFechaSenalamiento.Click += new System.EventHandler(this.mnuHistorialPlazosFechaSenalamiento_Click);
            // 
            // mnuHistorialIntervinientes
            // 
            this.mnuHistorialIntervinientes.Name = "mnuHistorialIntervinientes";
            this.mnuHistorialIntervinientes.Size = new System.Drawing.Size(219, 22);
            this.mnuHistorialIntervinientes.Text = "Intervinientes";
            this.mnuHistorialIntervinientes.Click += new System.EventHandler(this.mnuHistorialIntervinientes_Click);
            // 
            // mnuHistorialNumAutos
            // 
            this.mnuHistorialNumAutos.Name = "mnuHistorialNumAutos";
            this.mnuHistorialNumAutos.Size = new System.Drawing.Size(219, 22);
            this.mnuHistorialNumAutos.Text = "Num. Autos";
            this.mnuHistorialNumAutos.Click += new System.EventHandler(this.mnuHistorialNumAutos_Click);
            // 
            // mnuHistorialBtnConfirmar
            // 
            this.mnuHistorialBtnConfirmar.Name = "mnuHistorialBtnConfirmar";
            this.mnuHistorialBtnConfirmar.Size = new System.Drawing.Size(219, 22);
            this.mnuHistorialBtnConfirmar.Text = "Botón Confirmar";
            this.mnuHistorialBtnConfirmar.ToolTipText = "Cuando el destinatario del correo pulsa este botón, se cambia el estado de la ac" +
    "tuación a \"Confirmada\"";
            this.mnuHistorialBtnConfirmar.Click += new System.EventHandler(this.mnuHistorialBtnConfirmar_Click);
            // 
            // mnuHistorialBtnCancelar
            // 
            this.mnuHistorialBtnCancelar.Name = "mnuHistorialBtnCancelar";
            this.mnuHistorialBtnCancelar.Size = new System.Drawing.Size(219, 22);
            this.mnuHistorialBtnCancelar.Text = "Botón Cancelar";
            this.mnuHistorialBtnCancelar.ToolTipText = "Cuando el destinatario del correo pulsa este botón, se cambia el estado de la ac" +
    "tuación a \"Cancelada\"";
            this.mnuHistorialBtnCancelar.Click += new System.EventHandler(this.mnuHistorialBtnCancelar_Click);
            // 
            // mnuObligaciones
            // 
            this.mnuObligaciones.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnFichaOblig,
            this.toolStripMenuItem2,
            this.mnuFechaOblig,
            this.mnuDescripOblig,
            this.mnuDescripcionModelo,
            this.mnuFechaPresOblig,
            this.mnuUsuarioOblig,
            this.importeObligaciónToolStripMenuItem});
            this.mnuObligaciones.Name = "mnuObligaciones";
            this.mnuObligaciones.Size = new System.Drawing.Size(188, 22);
            this.mnuObligaciones.Text = "Obligaciones";
            this.mnuObligaciones.Visible = false;
            // 
            // mnFichaOblig
            // 
            this.mnFichaOblig.Name = "mnFichaOblig";
            this.mnFichaOblig.Size = new System.Drawing.Size(201, 22);
            this.mnFichaOblig.Text = "Ficha de la Obligación";
            this.mnFichaOblig.Visible = false;
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(198, 6);
            this.toolStripMenuItem2.Visible = false;
            // 
            // mnuFechaOblig
            // 
            this.mnuFechaOblig.Name = "mnuFechaOblig";
            this.mnuFechaOblig.Size = new System.Drawing.Size(201, 22);
            this.mnuFechaOblig.Text = "Fecha obligación";
            this.mnuFechaOblig.Click += new System.EventHandler(this.mnuFechaOblig_Click);
            // 
            // mnuDescripOblig
            // 
            this.mnuDescripOblig.Name = "mnuDescripOblig";
            this.mnuDescripOblig.Size = new System.Drawing.Size(201, 22);
            this.mnuDescripOblig.Text = "Descripción obligación";
            this.mnuDescripOblig.Click += new System.EventHandler(this.mnuDescripOblig_Click);
            // 
            // mnuDescripcionModelo
            // 
            this.mnuDescripcionModelo.Name = "mnuDescripcionModelo";
            this.mnuDescripcionModelo.Size = new System.Drawing.Size(201, 22);
            this.mnuDescripcionModelo.Text = "Descripción modelo";
            this.mnuDescripcionModelo.Click += new System.EventHandler(this.mnuDescripcionModelo_Click);
            // 
            // mnuFechaPresOblig
            // 
            this.mnuFechaPresOblig.Name = "mnuFechaPresOblig";
            this.mnuFechaPresOblig.Size = new System.Drawing.Size(201, 22);
            this.mnuFechaPresOblig.Text = "Fecha realización";
            this.mnuFechaPresOblig.Click += new System.EventHandler(this.mnuFechaPresOblig_Click);
            // 
            // mnuUsuarioOblig
            // 
            this.mnuUsuarioOblig.Name = "mnuUsuarioOblig";
            this.mnuUsuarioOblig.Size = new System.Drawing.Size(201, 22);
            this.mnuUsuarioOblig.Text = "Usuario de la obligación";
            this.mnuUsuarioOblig.Click += new System.EventHandler(this.mnuUsuarioOblig_Click);
            // 
            // importeObligaciónToolStripMenuItem
            // 
            this.importeObligaciónToolStripMenuItem.Name = "importeObligaciónToolStripMenuItem";
            this.importeObligaciónToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.importeObligaciónToolStripMenuItem.Text = "Importe obligación";
            this.importeObligaciónToolStripMenuItem.Click += new System.EventHandler(this.importeObligaciónToolStripMenuItem_Click);
            // 
            // mnuVencimientos
            // 
            this.mnuVencimientos.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnFichaVenc,
            this.toolStripMenuItem4,
            this.mnuDescripVenc,
            this.mnuFechaVenc});
            this.mnuVencimientos.Name = "mnuVencimientos";
            this.mnuVencimientos.Size = new System.Drawing.Size(188, 22);
            this.mnuVencimientos.Text = "Vencimientos";
            this.mnuVencimientos.Visible = false;
            // 
            // mnFichaVenc
            // 
            this.mnFichaVenc.Name = "mnFichaVenc";
            this.mnFichaVenc.Size = new System.Drawing.Size(190, 22);
            this.mnFichaVenc.Text = "Ficha del Vencimiento";
            this.mnFichaVenc.Visible = false;
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(187, 6);
            this.toolStripMenuItem4.Visible = false;
            // 
            // mnuDescripVenc
            // 
            this.mnuDescripVenc.Name = "mnuDescripVenc";
            this.mnuDescripVenc.Size = new System.Drawing.Size(190, 22);
            this.mnuDescripVenc.Text = "Descripción";
            this.mnuDescripVenc.Click += new System.EventHandler(this.mnuDescripVenc_Click);
            // 
            // mnuFechaVenc
            // 
            this.mnuFechaVenc.Name = "mnuFechaVenc";
            this.mnuFechaVenc.Size = new System.Drawing.Size(190, 22);
            this.mnuFechaVenc.Text = "Fecha Vencimiento";
            this.mnuFechaVenc.Click += new System.EventHandler(this.mnuFechaVenc_Click);
            // 
            // mnuBonos
            // 
            this.mnuBonos.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnFichaBono,
            this.toolStripMenuItem5,
            this.mnuDescripcionBono,
            this.mnuFechaCaducidad});
            this.mnuBonos.Name = "mnuBonos";
            this.mnuBonos.Size = new System.Drawing.Size(188, 22);
            this.mnuBonos.Text = "Bonos";
            this.mnuBonos.Visible = false;
            // 
            // mnFichaBono
            // 
            this.mnFichaBono.Name = "mnFichaBono";
            this.mnFichaBono.Size = new System.Drawing.Size(165, 22);
            this.mnFichaBono.Text = "Ficha del Bono";
            this.mnFichaBono.Visible = false;
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(162, 6);
            this.toolStripMenuItem5.Visible = false;
            // 
            // mnuDescripcionBono
            // 
            this.mnuDescripcionBono.Name = "mnuDescripcionBono";
            this.mnuDescripcionBono.Size = new System.Drawing.Size(165, 22);
            this.mnuDescripcionBono.Text = "Descripción";
            this.mnuDescripcionBono.Click += new System.EventHandler(this.mnuDescripcionBono_Click);
            // 
            // mnuFechaCaducidad
            // 
            this.mnuFechaCaducidad.Name = "mnuFechaCaducidad";
            this.mnuFechaCaducidad.Size = new System.Drawing.Size(165, 22);
            this.mnuFechaCaducidad.Text = "Fecha Caducidad";
            this.mnuFechaCaducidad.Click += new System.EventHandler(this.mnuFechaCaducidad_Click);
            // 
            // mnuCobros
            // 
            this.mnuCobros.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnFichaCobro,
            this.toolStripMenuItem1,
            this.mnCobroConcepto,
            this.mnCobroImp,
            this.mnCobroFechaVenc,
            this.mnCobroFormaCobro});
            this.mnuCobros.Name = "mnuCobros";
            this.mnuCobros.Size = new System.Drawing.Size(188, 22);
            this.mnuCobros.Text = "Cobros";
            this.mnuCobros.Visible = false;
            // 
            // mnFichaCobro
            // 
            this.mnFichaCobro.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deToolStripMenuItem});
            this.mnFichaCobro.Name = "mnFichaCobro";
            this.mnFichaCobro.Size = new System.Drawing.Size(174, 22);
            this.mnFichaCobro.Text = "Ficha del Cobro";
            this.mnFichaCobro.Visible = false;
            // 
            // deToolStripMenuItem
            // 
            this.deToolStripMenuItem.Name = "deToolStripMenuItem";
            this.deToolStripMenuItem.Size = new System.Drawing.Size(88, 22);
            this.deToolStripMenuItem.Text = "De";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(171, 6);
            this.toolStripMenuItem1.Visible = false;
            // 
            // mnCobroConcepto
            // 
            this.mnCobroConcepto.Name = "mnCobroConcepto";
            this.mnCobroConcepto.Size = new System.Drawing.Size(174, 22);
            this.mnCobroConcepto.Text = "Concepto";
            this.mnCobroConcepto.Click += new System.EventHandler(this.mnCobroDes_Click);
            // 
            // mnCobroImp
            // 
            this.mnCobroImp.Name = "mnCobroImp";
            this.mnCobroImp.Size = new System.Drawing.Size(174, 22);
            this.mnCobroImp.Text = "Importe";
            this.mnCobroImp.Click += new System.EventHandler(this.mnCobroImp_Click);
            // 
            // mnCobroFechaVenc
            // 
            this.mnCobroFechaVenc.Name = "mnCobroFechaVenc";
            this.mnCobroFechaVenc.Size = new System.Drawing.Size(174, 22);
            this.mnCobroFechaVenc.Text = "Fecha Vencimiento";
            this.mnCobroFechaVenc.Click += new System.EventHandler(this.mnCobroFechaVenc_Click);
            // 
            // mnCobroFormaCobro
            // 
            this.mnCobroFormaCobro.Name = "mnCobroFormaCobro";
            this.mnCobroFormaCobro.Size = new System.Drawing.Size(174, 22);
            this.mnCobroFormaCobro.Text = "Forma Cobro";
            this.mnCobroFormaCobro.Click += new System.EventHandler(this.mnCobroFormaCobro_Click);
            // 
            // camposPropiosToolStripMenuItem
            // 
            this.camposPropiosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripComboBox1,
            this.añadirCampoToolStripMenuItem});
            this.camposPropiosToolStripMenuItem.Name = "camposPropiosToolStripMenuItem";
            this.camposPropiosToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.camposPropiosToolStripMenuItem.Text = "Campos propios";
            this.camposPropiosToolStripMenuItem.Visible = false;
            // 
            // toolStripComboBox1
            // 
            this.toolStripComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox1.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.toolStripComboBox1.Name = "toolStripComboBox1";
            this.toolStripComboBox1.Size = new System.Drawing.Size(121, 23);
            // 
            // añadirCampoToolStripMenuItem
            // 
            this.añadirCampoToolStripMenuItem.Name = "añadirCampoToolStripMenuItem";
            this.añadirCampoToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.añadirCampoToolStripMenuItem.Text = "Añadir campo";
            // 
            // mnuClientesAlumno
            // 
            this.mnuClientesAlumno.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuClientesAlumnoNombre});
            this.mnuClientesAlumno.Name = "mnuClientesAlumno";
            this.mnuClientesAlumno.Size = new System.Drawing.Size(188, 22);
            this.mnuClientesAlumno.Text = "Ficha Cliente Alumno";
            this.mnuClientesAlumno.Visible = false;
            // 
            // mnuClientesAlumnoNombre
            // 
            this.mnuClientesAlumnoNombre.Name = "mnuClientesAlumnoNombre";
            this.mnuClientesAlumnoNombre.Size = new System.Drawing.Size(118, 22);
            this.mnuClientesAlumnoNombre.Text = "Nombre";
            this.mnuClientesAlumnoNombre.Click += new System.EventHandler(this.mnuClientesAlumnoNombre_Click);
            // 
            // mnuOportunidades
            // 
            this.mnuOportunidades.Name = "mnuOportunidades";
            this.mnuOportunidades.Size = new System.Drawing.Size(188, 22);
            this.mnuOportunidades.Text = "Oportunidades";
            // 
            // mnuValoraciones
            // 
            this.mnuValoraciones.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuValoracionServicio});
            this.mnuValoraciones.Name = "mnuValoraciones";
            this.mnuValoraciones.Size = new System.Drawing.Size(188, 22);
            this.mnuValoraciones.Text = "Valoraciones";
            this.mnuValoraciones.Visible = false;
            // 
            // mnuValoracionServicio
            // 
            this.mnuValoracionServicio.Name = "mnuValoracionServicio";
            this.mnuValoracionServicio.Size = new System.Drawing.Size(173, 22);
            this.mnuValoracionServicio.Text = "Valoración Servicio";
            this.mnuValoracionServicio.Click += new System.EventHandler(this.mnuValoracionServicio_Click);
            // 
            // mnuFacturas
            // 
            this.mnuFacturas.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFacturasFecha,
            this.mnuFacturasAnho,
            this.mnuFacturasSerie,
            this.mnuFacturasTotal,
            this.mnuFacturasFechaVencimiento,
            this.mnuFacturasNotas});
            this.mnuFacturas.Name = "mnuFacturas";
            this.mnuFacturas.Size = new System.Drawing.Size(188, 22);
            this.mnuFacturas.Text = "Facturas";
            // 
            // mnuFacturasFecha
            // 
            this.mnuFacturasFecha.Name = "mnuFacturasFecha";
            this.mnuFacturasFecha.Size = new System.Drawing.Size(174, 22);
            this.mnuFacturasFecha.Text = "Fecha";
            this.mnuFacturasFecha.Click += new System.EventHandler(this.mnuFacturasFecha_Click);
            // 
            // mnuFacturasAnho
            // 
            this.mnuFacturasAnho.Name = "mnuFacturasAnho";
            this.mnuFacturasAnho.Size = new System.Drawing.Size(174, 22);
            this.mnuFacturasAnho.Text = "Año";
            this.mnuFacturasAnho.Click += new System.EventHandler(this.mnuFacturasAnho_Click);
            // 
            // mnuFacturasSerie
            // 
            this.mnuFacturasSerie.Name = "mnuFacturasSerie";
            this.mnuFacturasSerie.Size = new System.Drawing.Size(174, 22);
            this.mnuFacturasSerie.Text = "Serie";
            this.mnuFacturasSerie.Click += new System.EventHandler(this.mnuFacturasSerie_Click);
            // 
            // mnuFacturasTotal
            // 
            this.mnuFacturasTotal.Name = "mnuFacturasTotal";
            this.mnuFacturasTotal.Size = new System.Drawing.Size(174, 22);
            this.mnuFacturasTotal.Text = "Total";
            this.mnuFacturasTotal.Click += new System.EventHandler(this.mnuFacturasTotal_Click);
            // 
            // mnuFacturasFechaVencimiento
            // 
            this.mnuFacturasFechaVencimiento.Name = "mnuFacturasFechaVencimiento";
            this.mnuFacturasFechaVencimiento.Size = new System.Drawing.Size(174, 22);
            this.mnuFacturasFechaVencimiento.Text = "Fecha Vencimiento";
            this.mnuFacturasFechaVencimiento.Click += new System.EventHandler(this.mnuFacturasFechaVencimiento_Click);
            // 
            // mnuFacturasNotas
            // 
            this.mnuFacturasNotas.Name = "mnuFacturasNotas";
            this.mnuFacturasNotas.Size = new System.Drawing.Size(174, 22);
            this.mnuFacturasNotas.Text = "Notas";
            this.mnuFacturasNotas.Click += new System.EventHandler(this.mnuFacturasNotas_Click);
            // 
            // mnuFirmaOnline
            // 
            this.mnuFirmaOnline.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFirmaOnlineEnlaceDocumento,
            this.mnuFirmaOnlineAceptarCorreo});
            this.mnuFirmaOnline.Name = "mnuFirmaOnline";
            this.mnuFirmaOnline.Size = new System.Drawing.Size(188, 22);
            this.mnuFirmaOnline.Text = "Mail Accept";
            this.mnuFirmaOnline.Visible = false;
            // 
            // mnuFirmaOnlineEnlaceDocumento
            // 
            this.mnuFirmaOnlineEnlaceDocumento.Name = "mnuFirmaOnlineEnlaceDocumento";
            this.mnuFirmaOnlineEnlaceDocumento.Size = new System.Drawing.Size(174, 22);
            this.mnuFirmaOnlineEnlaceDocumento.Text = "Enlace Documento";
            this.mnuFirmaOnlineEnlaceDocumento.Click += new System.EventHandler(this.mnuFirmaOnlineEnlaceDocumento_Click);
            // 
            // mnuFirmaOnlineAceptarCorreo
            // 
            this.mnuFirmaOnlineAceptarCorreo.Name = "mnuFirmaOnlineAceptarCorreo";
            this.mnuFirmaOnlineAceptarCorreo.Size = new System.Drawing.Size(174, 22);
            this.mnuFirmaOnlineAceptarCorreo.Text = "Aceptar Correo";
            this.mnuFirmaOnlineAceptarCorreo.Click += new System.EventHandler(this.mnuFirmaOnlineAceptarCorreo_Click);
            // 
            // mnuPagoOnline
            // 
            this.mnuPagoOnline.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPagoOnlineCantidadFija});
            this.mnuPagoOnline.Name = "mnuPagoOnline";
            this.mnuPagoOnline.Size = new System.Drawing.Size(188, 22);
            this.mnuPagoOnline.Text = "Pago Online";
            // 
            // mnuPagoOnlineCantidadFija
            // 
            this.mnuPagoOnlineCantidadFija.Name = "mnuPagoOnlineCantidadFija";
            this.mnuPagoOnlineCantidadFija.Size = new System.Drawing.Size(141, 22);
            this.mnuPagoOnlineCantidadFija.Text = "Cantidad fija";
            this.mnuPagoOnlineCantidadFija.Click += new System.EventHandler(this.mnuPagoOnlineCantidadFija_Click);
            // 
            // mnuTareas
            // 
            this.mnuTareas.Name = "mnuTareas";
            this.mnuTareas.Size = new System.Drawing.Size(188, 22);
            this.mnuTareas.Text = "Tareas";
            // 
            // mnuControlHorario
            // 
            this.mnuControlHorario.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuControlHorarioMacroDia,
            this.mnuControlHorarioMacroTR});
            this.mnuControlHorario.Name = "mnuControlHorario";
            this.mnuControlHorario.Size = new System.Drawing.Size(188, 22);
            this.mnuControlHorario.Text = "Control Horario";
            // 
            // mnuControlHorarioMacroDia
            // 
            this.mnuControlHorarioMacroDia.Name = "mnuControlHorarioMacroDia";
            this.mnuControlHorarioMacroDia.Size = new System.Drawing.Size(177, 22);
            this.mnuControlHorarioMacroDia.Text = "Control Horario Día";
            this.mnuControlHorarioMacroDia.Click += new System.EventHandler(this.mnuControlHorarioMacroDia_Click);
            // 
            // mnuControlHorarioMacroTR
            // 
            this.mnuControlHorarioMacroTR.Name = "mnuControlHorarioMacroTR";
            this.mnuControlHorarioMacroTR.Size = new System.Drawing.Size(177, 22);
            this.mnuControlHorarioMacroTR.Text = "Time Report Día";
            this.mnuControlHorarioMacroTR.Click += new System.EventHandler(this.mnuControlHorarioMacroTR_Click);
            // 
            // mnuCobroConTarjeta
            // 
            this.mnuCobroConTarjeta.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCobroStripe});
            this.mnuCobroConTarjeta.Name = "mnuCobroConTarjeta";
            this.mnuCobroConTarjeta.Size = new System.Drawing.Size(188, 22);
            this.mnuCobroConTarjeta.Text = "Cobro con Tarjeta";
            // 
            // mnuCobroStripe
            // 
            this.mnuCobroStripe.Name = "mnuCobroStripe";
            this.mnuCobroStripe.Size = new System.Drawing.Size(104, 22);
            this.mnuCobroStripe.Text = "Stripe";
            this.mnuCobroStripe.Click += new System.EventHandler(this.mnuCobroStripe_Click);
            // 
            // mnuRegistroRapido
            // 
            this.mnuRegistroRapido.Name = "mnuRegistroRapido";
            this.mnuRegistroRapido.Size = new System.Drawing.Size(188, 22);
            this.mnuRegistroRapido.Text = "Seguimiento";
            // 
            // mnuReservaOnline
            // 
            this.mnuReservaOnline.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCancelarReservaOnline});
            this.mnuReservaOnline.Name = "mnuReservaOnline";
            this.mnuReservaOnline.Size = new System.Drawing.Size(188, 22);
            this.mnuReservaOnline.Text = "Reserva Online";
            // 
            // mnuCancelarReservaOnline
            // 
            this.mnuCancelarReservaOnline.Name = "mnuCancelarReservaOnline";
            this.mnuCancelarReservaOnline.Size = new System.Drawing.Size(163, 22);
            this.mnuCancelarReservaOnline.Text = "Cancelar Reserva";
            this.mnuCancelarReservaOnline.Click += new System.EventHandler(this.mnuCancelarReservaOnline_Click);
            // 
            // pruebaToolStripMenuItem
            // 
            this.pruebaToolStripMenuItem.Name = "pruebaToolStripMenuItem";
            this.pruebaToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.pruebaToolStripMenuItem.Text = "prueba";
            // 
            // btnInsertarCampos
            // 
            this.btnInsertarCampos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnInsertarCampos.Image = global::Comun.Properties.Resources.insertar;
            this.btnInsertarCampos.Location = new System.Drawing.Point(11, 558);
            this.btnInsertarCampos.Name = "btnInsertarCampos";
            this.btnInsertarCampos.Size = new System.Drawing.Size(115, 34);
            this.btnInsertarCampos.TabIndex = 30;
            this.btnInsertarCampos.Text = "&Insertar Campo";
            this.btnInsertarCampos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnInsertarCampos.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnInsertarCampos.UseVisualStyleBackColor = true;
            this.btnInsertarCampos.Click += new System.EventHandler(this.btnInsertarCampos_Click);
            // 
            // lstAdjuntos
            // 
            this.lstAdjuntos.Activation = System.Windows.Forms.ItemActivation.TwoClick;
            this.lstAdjuntos.Alignment = System.Windows.Forms.ListViewAlignment.Default;
            this.lstAdjuntos.AllowDrop = true;
            this.lstAdjuntos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstAdjuntos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstAdjuntos.ContextMenuStrip = this.mnuAdjuntos;
            this.lstAdjuntos.Location = new System.Drawing.Point(61, 83);
            this.lstAdjuntos.Name = "lstAdjuntos";
            this.lstAdjuntos.Size = new System.Drawing.Size(549, 38);
            this.lstAdjuntos.SmallImageList = this.lstFicheros;
            this.lstAdjuntos.TabIndex = 2;
            this.lstAdjuntos.TabStop = false;
            this.lstAdjuntos.UseCompatibleStateImageBehavior = false;
            this.lstAdjuntos.View = System.Windows.Forms.View.List;
            this.lstAdjuntos.ItemActivate += new System.EventHandler(this.lstAdjuntos_ItemActivate);
            // 
            // mnuAdjuntos
            // 
            this.mnuAdjuntos.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAbrir,
            this.mnuEliminarAdjunto});
            this.mnuAdjuntos.Name = "mnuAdjuntos";
            this.mnuAdjuntos.Size = new System.Drawing.Size(118, 48);
            // 
            // mnuAbrir
            // 
            this.mnuAbrir.Name = "mnuAbrir";
            this.mnuAbrir.Size = new System.Drawing.Size(117, 22);
            this.mnuAbrir.Text = "Abrir";
            this.mnuAbrir.Click += new System.EventHandler(this.mnuAbrir_Click);
            // 
            // mnuEliminarAdjunto
            // 
            this.mnuEliminarAdjunto.Name = "mnuEliminarAdjunto";
            this.mnuEliminarAdjunto.Size = new System.Drawing.Size(117, 22);
            this.mnuEliminarAdjunto.Text = "Eliminar";
            this.mnuEliminarAdjunto.Click += new System.EventHandler(this.mnuEliminarAdjunto_Click);
            // 
            // lstFicheros
            // 
            this.lstFicheros.ImageStream = ((System.Windows.Forms.ImageListStreamer)(a.GetObject("lstFicheros.ImageStream")));
            this.lstFicheros.TransparentColor = System.Drawing.Color.Transparent;
            this.lstFicheros.Images.SetKeyName(0, "ico_default.png");
            this.lstFicheros.Images.SetKeyName(1, "ico_excel.png");
            this.lstFicheros.Images.SetKeyName(2, "ico_doc.png");
            this.lstFicheros.Images.SetKeyName(3, "ico_txt.png");
            this.lstFicheros.Images.SetKeyName(4, "ico_pdf.png");
            this.lstFicheros.Images.SetKeyName(5, "ico_img.png");
            this.lstFicheros.Images.SetKeyName(6, "ico_zip.png");
            this.lstFicheros.Images.SetKeyName(7, "ico_correo.png");
            this.lstFicheros.Images.SetKeyName(8, "Correo.png");
            this.lstFicheros.Images.SetKeyName(9, "ico_enlaces.png");
            this.lstFicheros.Images.SetKeyName(10, "ico_ppt.png");
            this.lstFicheros.Images.SetKeyName(11, "ico_rtf.png");
            // 
            // lblAdjuntos
            // 
            this.lblAdjuntos.AutoSize = true;
            this.lblAdjuntos.Location = new System.Drawing.Point(8, 96);
            this.lblAdjuntos.Name = "lblAdjuntos";
            this.lblAdjuntos.Size = new System.Drawing.Size(51, 13);
            this.lblAdjuntos.TabIndex = 32;
            this.lblAdjuntos.Text = "Adjuntos:";
            // 
            // btnAdjuntos
            // 
            this.btnAdjuntos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdjuntos.Location = new System.Drawing.Point(616, 92);
            this.btnAdjuntos.Name = "btnAdjuntos";
            this.btnAdjuntos.Size = new System.Drawing.Size(117, 20);
            this.btnAdjuntos.TabIndex = 3;
            this.btnAdjuntos.Text = "Insertar Archivo";
            this.btnAdjuntos.UseVisualStyleBackColor = true;
            this.btnAdjuntos.Click += new System.EventHandler(this.btnAdjuntos_Click);
            // 
            // txtFirma
            // 
            this.txtFirma.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFirma.DataSource = null;
            this.txtFirma.Location = new System.Drawing.Point(11, 181);
            this.txtFirma.Name = "txtFirma";
            this.txtFirma.Size = new System.Drawing.Size(722, 366);
            this.txtFirma.TabIndex = 7;
            // 
            // mnuNombreEmp
            // 
            this.mnuNombreEmp.Name = "mnuNombreEmp";
            this.mnuNombreEmp.Size = new System.Drawing.Size(216, 22);
            this.mnuNombreEmp.Text = "Nombre Empresa";
            this.mnuNombreEmp.Click += new System.EventHandler(this.mnuNombreEmp_Click);
            // 
            // mnuNifEmp
            // 
            this.mnuNifEmp.Name = "mnuNifEmp";
            this.mnuNifEmp.Size = new System.Drawing.Size(216, 22);
            this.mnuNifEmp.Text = "NIF/CIF Empresa";
            this.mnuNifEmp.Click += new System.EventHandler(this.mnuNifEmp_Click);
            // 
            // mnuDirEmp
            // 
            this.mnuDirEmp.Name = "mnuDirEmp";
            this.mnuDirEmp.Size = new System.Drawing.Size(216, 22);
            this.mnuDirEmp.Text = "Dirección Empresa";
            this.mnuDirEmp.Click += new System.EventHandler(this.mnuDirEmp_Click);
            // 
            // mnuCPEmp
            // 
            this.mnuCPEmp.Name = "mnuCPEmp";
            this.mnuCPEmp.Size = new System.Drawing.Size(216, 22);
            this.mnuCPEmp.Text = "Código Postal Empresa";
            this.mnuCPEmp.Click += new System.EventHandler(this.mnuCPEmp_Click);
            // 
            // mnuPoblacionEmp
            // 
            this.mnuPoblacionEmp.Name = "mnuPoblacionEmp";
            this.mnuPoblacionEmp.Size = new System.Drawing.Size(216, 22);
            this.mnuPoblacionEmp.Text = "Población Empresa";
            this.mnuPoblacionEmp.Click += new System.EventHandler(this.mnuPoblacionEmp_Click);
            // 
            // mnuProvEmp
            // 
            this.mnuProvEmp.Name = "mnuProvEmp";
            this.mnuProvEmp.Size = new System.Drawing.Size(216, 22);
            this.mnuProvEmp.Text = "Provincia Empresa";
            this.mnuProvEmp.Click += new System.EventHandler(this.mnuProvEmp_Click);
            // 
            // mnuEmailEmp
            // 
            this.mnuEmailEmp.Name = "mnuEmailEmp";
            this.mnuEmailEmp.Size = new System.Drawing.Size(216, 22);
            this.mnuEmailEmp.Text = "Correo Electónico Empresa";
            this.mnuEmailEmp.Click += new System.EventHandler(this.mnuEmailEmp_Click);
            // 
            // mnuTlfoEmp
            // 
            this.mnuTlfoEmp.Name = "mnuTlfoEmp";
            this.mnuTlfoEmp.Size = new System.Drawing.Size(216, 22);
            this.mnuTlfoEmp.Text = "Teléfono Empresa";
            this.mnuTlfoEmp.Click += new System.EventHandler(this.mnuTlfoEmp_Click);
            // 
            // frmNuevaPlantilla
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(745, 604);
            this.Controls.Add(this.btnAdjuntos);
            this.Controls.Add(this.lblAdjuntos);
            this.Controls.Add(this.lstAdjuntos);
            this.Controls.Add(this.txtRutaFichero);
            this.Controls.Add(this.btnAbrirUbicacion);
            this.Controls.Add(this.btnInsertarCampos);
            this.Controls.Add(this.lblMensaje);
            this.Controls.Add(this.cmbPermisos);
            this.Controls.Add(this.lblVisibilidad);
            this.Controls.Add(this.txtFirma);
            this.Controls.Add(this.btnMover);
            this.Controls.Add(this.txtAsunto);
            this.Controls.Add(this.lblAsunto);
            this.Controls.Add(this.lblGrupo);
            this.Controls.Add(this.txtGrupo);
            this.Controls.Add(this.txtNombre);
            this.Controls.Add(this.lblNombre);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.mnuMenu);
            this.MainMenuStrip = this.mnuMenu;
            this.MinimumSize = new System.Drawing.Size(750, 600);
            this.Name = "frmNuevaPlantilla";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nueva Plantilla";
            this.Load += new System.EventHandler(this.frmNuevaPlantilla_Load);
            this.mnuMenu.ResumeLayout(false);
            this.mnuMenu.PerformLayout();
            this.mnuCampos.ResumeLayout(false);
            this.mnuAdjuntos.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Label lblNombre;
        private System.Windows.Forms.TextBox txtNombre;
        private System.Windows.Forms.Label lblGrupo;
        private System.Windows.Forms.TextBox txtGrupo;
        private System.Windows.Forms.TextBox txtAsunto;
        private System.Windows.Forms.Label lblAsunto;
        private System.Windows.Forms.Button btnMover;
        private System.Windows.Forms.ComboBox cmbPermisos;
        private System.Windows.Forms.Label lblVisibilidad;
        private System.Windows.Forms.Label lblMensaje;
        private System.Windows.Forms.Button btnAbrirUbicacion;
        private System.Windows.Forms.TextBox txtRutaFichero;
        private System.Windows.Forms.MenuStrip mnuMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuInsertarCampo;
        private System.Windows.Forms.ContextMenuStrip mnuCampos;
        private System.Windows.Forms.ToolStripMenuItem mnuClientes;
        private System.Windows.Forms.ToolStripMenuItem mnNombreCliente;
        private System.Windows.Forms.ToolStripMenuItem mnCifCliente;
        private System.Windows.Forms.ToolStripMenuItem mnTelefonoCliente;
        private System.Windows.Forms.ToolStripMenuItem mnUsuarioCliente;
        private System.Windows.Forms.ToolStripMenuItem mnuCobroConTarjeta;
        private System.Windows.Forms.ToolStripMenuItem mnuCobroStripe;
        private System.Windows.Forms.ToolStripMenuItem mnuDestinatario;
        private System.Windows.Forms.ToolStripMenuItem mnuNombreDest;
        private System.Windows.Forms.ToolStripMenuItem mnNombreComCliente;
        private System.Windows.Forms.ToolStripMenuItem mnuTelefDest;
        private System.Windows.Forms.ToolStripMenuItem mnuNifDest;
        private System.Windows.Forms.ToolStripMenuItem mnEmailDest;
        private System.Windows.Forms.ToolStripMenuItem mnuOportunidades;
        private System.Windows.Forms.ToolStripMenuItem mnuValoraciones;
        private System.Windows.Forms.ToolStripMenuItem mnuValoracionServicio;
        private System.Windows.Forms.ToolStripMenuItem mnuExpedientes;
        private System.Windows.Forms.ToolStripMenuItem mnuDescripExp;
        private System.Windows.Forms.ToolStripMenuItem mnuReferenciaPropia;
        private System.Windows.Forms.ToolStripMenuItem mnuCobros;
        private System.Windows.Forms.ToolStripMenuItem mnFichaCobro;
        private System.Windows.Forms.ToolStripMenuItem deToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnCobroConcepto;
        private System.Windows.Forms.ToolStripMenuItem mnCobroImp;
        private System.Windows.Forms.ToolStripMenuItem mnCobroFechaVenc;
        private System.Windows.Forms.ToolStripMenuItem mnCobroFormaCobro;
        private System.Windows.Forms.ToolStripMenuItem mnuRegistroRapido;
        private System.Windows.Forms.ToolStripMenuItem mnuPestanasLibresCliente;
        private System.Windows.Forms.ToolStripMenuItem mnuOtrosDatosCli;
        private System.Windows.Forms.ToolStripMenuItem mnuOtrosDatosCli2;
        private System.Windows.Forms.ToolStripMenuItem mnuOtrosDatosCli3;
        private System.Windows.Forms.ToolStripMenuItem mnuCorreoCliente;
        private System.Windows.Forms.ToolStripMenuItem mnuCamposPerfil;
        private System.Windows.Forms.ToolStripMenuItem mnuVencimientos;
        private System.Windows.Forms.ToolStripMenuItem mnFichaVenc;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem mnuDescripVenc;
        private System.Windows.Forms.ToolStripMenuItem mnuFechaVenc;
        private System.Windows.Forms.ToolStripMenuItem mnuBonos;
        private System.Windows.Forms.ToolStripMenuItem mnFichaBono;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem mnuDescripcionBono;
        private System.Windows.Forms.ToolStripMenuItem mnuFechaCaducidad;
        private System.Windows.Forms.ToolStripMenuItem plantillaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuFechaImpresionCorta;
        private System.Windows.Forms.ToolStripMenuItem mnuFechaImpresionLarga;
        private System.Windows.Forms.ToolStripMenuItem mnuLogoEmpresa;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem mnuTareas;
        private System.Windows.Forms.ToolStripMenuItem mnuIndicadores;
        private System.Windows.Forms.ToolStripMenuItem fechaAltaToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuImplicados;
        private System.Windows.Forms.ToolStripMenuItem mnuClientePrincipalExp;
        private System.Windows.Forms.ToolStripMenuItem mnunombrecliexp;
        private System.Windows.Forms.ToolStripMenuItem mnuNifClienteExp;
        private System.Windows.Forms.ToolStripMenuItem mnuRefClienteExp;
        private System.Windows.Forms.ToolStripMenuItem posicionClienteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuEmailCliente;
        private System.Windows.Forms.ToolStripMenuItem mnuAbogadoPropio;
        private System.Windows.Forms.ToolStripMenuItem mnuNombreAbo;
        private System.Windows.Forms.ToolStripMenuItem mnuNIFAbo;
        private System.Windows.Forms.ToolStripMenuItem mnuRefAbogado;
        private System.Windows.Forms.ToolStripMenuItem mnuEmailAboPro;
        private System.Windows.Forms.ToolStripMenuItem mnuProcuradorPropio;
        private System.Windows.Forms.ToolStripMenuItem mnuNombreProc;
        private System.Windows.Forms.ToolStripMenuItem mnuNIFProc;
        private System.Windows.Forms.ToolStripMenuItem mnuRefProc;
        private System.Windows.Forms.ToolStripMenuItem mnuEmailProcuradorPro;
        private System.Windows.Forms.ToolStripMenuItem mnuContrarioExp;
        private System.Windows.Forms.ToolStripMenuItem mnuNombreClicont;
        private System.Windows.Forms.ToolStripMenuItem mnuNIFClicont;
        private System.Windows.Forms.ToolStripMenuItem mnuRefContrario;
        private System.Windows.Forms.ToolStripMenuItem posicionContrarioToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuCorreoClicont;
        private System.Windows.Forms.ToolStripMenuItem mnuAbogadoContrario;
        private System.Windows.Forms.ToolStripMenuItem mnuNombreAboCont;
        private System.Windows.Forms.ToolStripMenuItem mnuNIFAboCont;
        private System.Windows.Forms.ToolStripMenuItem mnuRefAbogadoCont;
        private System.Windows.Forms.ToolStripMenuItem cmnuEmailAbogCont;
        private System.Windows.Forms.ToolStripMenuItem mnuProcuradorContrario;
        private System.Windows.Forms.ToolStripMenuItem mnuNombreProcCont;
        private System.Windows.Forms.ToolStripMenuItem mnuNIFProcCont;
        private System.Windows.Forms.ToolStripMenuItem mnuRefProcCont;
        private System.Windows.Forms.ToolStripMenuItem mnuEmailProcCont;
        private System.Windows.Forms.ToolStripMenuItem mnuJuzgadoExp;
        private System.Windows.Forms.ToolStripMenuItem nombreToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem poblaciónToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuFaseProc;
        private System.Windows.Forms.ToolStripMenuItem posicionJuzgadoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuEmailJuzgado;
        private System.Windows.Forms.ToolStripMenuItem clientesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clientesNombreToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contrariosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contrariosToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem usuarioDelExpedienteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuRefAbo;
        private System.Windows.Forms.ToolStripMenuItem mnuNotas;
        private System.Windows.Forms.ToolStripMenuItem mnuFechaNacCliente;
        private System.Windows.Forms.ToolStripMenuItem mnuHistorial;
        private System.Windows.Forms.ToolStripMenuItem mnFichaAct;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem mnuFechaActuacion;
        private System.Windows.Forms.ToolStripMenuItem mnuDescripcionActuacion;
        private System.Windows.Forms.ToolStripMenuItem mnNotasActuacion;
        private System.Windows.Forms.ToolStripMenuItem mnUsuarioActuacion;
        private System.Windows.Forms.ToolStripMenuItem mnuTipoActuacion;
        private System.Windows.Forms.ToolStripMenuItem mnuHoraActuacion;
        private System.Windows.Forms.ToolStripMenuItem mnuHoraFinActu;
        private System.Windows.Forms.ToolStripMenuItem mnuFechaAltaActuacion;
        private System.Windows.Forms.ToolStripMenuItem mnuFaseActuación;
        private System.Windows.Forms.ToolStripMenuItem mnuFechaRealizacion;
        private System.Windows.Forms.ToolStripMenuItem mnuFechaResolucion;
        private System.Windows.Forms.ToolStripMenuItem mnuTipoPlazo;
        private System.Windows.Forms.ToolStripMenuItem mnuJuzgadoHistorial;
        private System.Windows.Forms.ToolStripMenuItem mnutipoDeProcedimientoHistorial;
        private System.Windows.Forms.ToolStripMenuItem mnufaseDelProcedimientoHistorial;
        private System.Windows.Forms.ToolStripMenuItem mnuObligaciones;
        private System.Windows.Forms.ToolStripMenuItem mnFichaOblig;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuFechaOblig;
        private System.Windows.Forms.ToolStripMenuItem mnuDescripOblig;
        private System.Windows.Forms.ToolStripMenuItem mnuDescripcionModelo;
        private System.Windows.Forms.ToolStripMenuItem mnuFechaPresOblig;
        private System.Windows.Forms.ToolStripMenuItem mnuUsuarioOblig;
        private System.Windows.Forms.ToolStripMenuItem importeObligaciónToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuHistorialPlazos;
        private System.Windows.Forms.ToolStripMenuItem mnuHistorialPlazosDescripcionVencimiento;
        private System.Windows.Forms.ToolStripMenuItem mnuHistorialPlazosFechaVencimiento;
        private System.Windows.Forms.ToolStripMenuItem mnuHistorialPlazosDescripcionSenalamiento;
        private System.Windows.Forms.ToolStripMenuItem mnuHistorialPlazosFechaSenalamiento;
        private System.Windows.Forms.ToolStripMenuItem mnuHistorialIntervinientes;
        private System.Windows.Forms.ToolStripMenuItem mnuHistorialNumAutos;
        private System.Windows.Forms.ToolStripMenuItem camposPropiosToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox1;
        private System.Windows.Forms.ToolStripMenuItem añadirCampoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuClientesAlumno;
        private System.Windows.Forms.ToolStripMenuItem mnuClientesAlumnoNombre;
        private System.Windows.Forms.ToolStripMenuItem añoExpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem númExpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuTipoProcedimiento;
        private System.Windows.Forms.ToolStripMenuItem mnuNumautos;
        private System.Windows.Forms.ToolStripMenuItem mnuNIG;
        private System.Windows.Forms.ToolStripMenuItem otrosDatosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuRefExpediente;
        private System.Windows.Forms.ToolStripMenuItem mnuTipoAsunto;
        private System.Windows.Forms.ToolStripMenuItem tipoExpedienteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem estadoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fechaAltaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fechaCierreToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuCuantíaPrincipal;
        private System.Windows.Forms.ToolStripMenuItem mnuIntereses;
        private System.Windows.Forms.ToolStripMenuItem mnuCostas;
        private System.Windows.Forms.ToolStripMenuItem mnuCuantíaTotal;
        private System.Windows.Forms.Button btnInsertarCampos;
        private System.Windows.Forms.ListView lstAdjuntos;
        private System.Windows.Forms.ContextMenuStrip mnuAdjuntos;
        private System.Windows.Forms.ToolStripMenuItem mnuAbrir;
        private System.Windows.Forms.ToolStripMenuItem mnuEliminarAdjunto;
        private System.Windows.Forms.ImageList lstFicheros;
        private System.Windows.Forms.Label lblAdjuntos;
        private System.Windows.Forms.Button btnAdjuntos;
        private DevEditor.DevEditor txtFirma;
        private System.Windows.Forms.ToolStripMenuItem mnuFirmaOnline;
        private System.Windows.Forms.ToolStripMenuItem mnuFirmaOnlineEnlaceDocumento;
        private System.Windows.Forms.ToolStripMenuItem mnLicencia;
        private System.Windows.Forms.ToolStripMenuItem mnuFirmaOnlineAceptarCorreo;
        private System.Windows.Forms.ToolStripMenuItem mnuPagoOnline;
        private System.Windows.Forms.ToolStripMenuItem mnuPagoOnlineCantidadFija;
        private System.Windows.Forms.ToolStripMenuItem mnuFacturas;
        private System.Windows.Forms.ToolStripMenuItem mnuFacturasFecha;
        private System.Windows.Forms.ToolStripMenuItem mnuFacturasAnho;
        private System.Windows.Forms.ToolStripMenuItem mnuFacturasSerie;
        private System.Windows.Forms.ToolStripMenuItem mnuFacturasTotal;
        private System.Windows.Forms.ToolStripMenuItem mnuFacturasFechaVencimiento;
        private System.Windows.Forms.ToolStripMenuItem mnuFacturasNotas;
        private System.Windows.Forms.ToolStripMenuItem mnuHistorialBtnConfirmar;
        private System.Windows.Forms.ToolStripMenuItem mnuHistorialBtnCancelar;
        private System.Windows.Forms.ToolStripMenuItem mnuNombreEmp;
        private System.Windows.Forms.ToolStripMenuItem mnuNifEmp;
        private System.Windows.Forms.ToolStripMenuItem mnuDirEmp;
        private System.Windows.Forms.ToolStripMenuItem mnuCPEmp;
        private System.Windows.Forms.ToolStripMenuItem mnuPoblacionEmp;
        private System.Windows.Forms.ToolStripMenuItem mnuProvEmp;
        private System.Windows.Forms.ToolStripMenuItem mnuEmailEmp;
        private System.Windows.Forms.ToolStripMenuItem mnuTlfoEmp;
        private System.Windows.Forms.ToolStripMenuItem mnuControlHorario;
        private System.Windows.Forms.ToolStripMenuItem mnuReservaOnline;
        private System.Windows.Forms.ToolStripMenuItem mnuCancelarReservaOnline;
        private System.Windows.Forms.ToolStripMenuItem mnuControlHorarioMacroDia;
        private System.Windows.Forms.ToolStripMenuItem mnuControlHorarioMacroTR;
        private System.Windows.Forms.ToolStripMenuItem pruebaToolStripMenuItem;

    }
}
