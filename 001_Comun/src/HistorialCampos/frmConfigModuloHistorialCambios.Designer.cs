namespace Comun.HistorialCampos
{
    public partial class frmConfigModuloHistorialCambios : Controles.IxraLix.LorreVik
    {
        private void InitializeComponent()
        {
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tabTodos = new DevExpress.XtraTab.XtraTabPage();
            this.pnlContenido = new Controles.IxraLix.MNPanel();
            this.pnlCompras = new Controles.IxraLix.MNPanel();
            this.chkCambiosComprasRealizada = new System.Windows.Forms.CheckBox();
            this.labelMN22 = new Controles.LabelMN();
            this.chkConfigCambiosCompras = new System.Windows.Forms.CheckBox();
            this.labelMN23 = new Controles.LabelMN();
            this.pnlTareas = new Controles.IxraLix.MNPanel();
            this.chkCambiosTareaRealizada = new System.Windows.Forms.CheckBox();
            this.labelMN19 = new Controles.LabelMN();
            this.chkConfigCambiosTareas = new System.Windows.Forms.CheckBox();
            this.lblTareas = new Controles.LabelMN();
            this.pnlOportunidades = new Controles.IxraLix.MNPanel();
            this.chkCambiosOportunidadRealizada = new System.Windows.Forms.CheckBox();
            this.labelMN20 = new Controles.LabelMN();
            this.chkConfigCambiosOportunidad = new System.Windows.Forms.CheckBox();
            this.lblOportunidades = new Controles.LabelMN();
            this.pnlCobros = new Controles.IxraLix.MNPanel();
            this.labelMN21 = new Controles.LabelMN();
            this.chkActuaciRzdaAlCobrar = new System.Windows.Forms.CheckBox();
            this.chkActuaciAlCobrar = new System.Windows.Forms.CheckBox();
            this.chkCobroRealizada = new System.Windows.Forms.CheckBox();
            this.chkCobroImpagadoRealizada = new System.Windows.Forms.CheckBox();
            this.txtActuaciCobroImpagado = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.txtActuaciCobro = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.btnActuaciCobroImpagado = new System.Windows.Forms.Button();
            this.labelMN17 = new Controles.LabelMN();
            this.chkActuaciCobroImpagado = new System.Windows.Forms.CheckBox();
            this.btnActuaciCobro = new System.Windows.Forms.Button();
            this.labelMN18 = new Controles.LabelMN();
            this.chkActuaciCobro = new System.Windows.Forms.CheckBox();
            this.lblCobros = new Controles.LabelMN();
            this.pnlFacturas = new Controles.IxraLix.MNPanel();
            this.chkFacturaRealizada = new System.Windows.Forms.CheckBox();
            this.txtActuaciFactura = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.btnActuaciFactura = new System.Windows.Forms.Button();
            this.labelMN16 = new Controles.LabelMN();
            this.chkActuaciFactura = new System.Windows.Forms.CheckBox();
            this.lblFacturas = new Controles.LabelMN();
            this.pnlCuentas = new Controles.IxraLix.MNPanel();
            this.chkPrevisionSolicitadaRealizada = new System.Windows.Forms.CheckBox();
            this.chkPrevisionRecibidaRealizada = new System.Windows.Forms.CheckBox();
            this.txtActuaciProvisionRecibida = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.txtActuaciProvisionSolicitada = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.btnActuaciPrevisionRecibida = new System.Windows.Forms.Button();
            this.labelMN13 = new Controles.LabelMN();
            this.chkActuaciPrevisionRecibida = new System.Windows.Forms.CheckBox();
            this.btnActuaciPrevisionSolicitada = new System.Windows.Forms.Button();
            this.labelMN15 = new Controles.LabelMN();
            this.chkActuaciPrevisionSolicitada = new System.Windows.Forms.CheckBox();
            this.lblCuentas = new Controles.LabelMN();
            this.pnlAdjuntos = new Controles.IxraLix.MNPanel();
            this.chkCrearAdjuntoRealizada = new System.Windows.Forms.CheckBox();
            this.txtActuaciCrearAdjunto = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.btnActuaciCrearAdjunto = new System.Windows.Forms.Button();
            this.labelMN14 = new Controles.LabelMN();
            this.chkActuaciCrearAdjunto = new System.Windows.Forms.CheckBox();
            this.lblAdjuntos = new Controles.LabelMN();
            this.pnlPrevias3 = new Controles.IxraLix.MNPanel();
            this.chkRealizadaEntradaPrevias3 = new System.Windows.Forms.CheckBox();
            this.chkRealizadaSalidaPrevias3 = new System.Windows.Forms.CheckBox();
            this.txtActuaciSalidaPrevias3 = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.txtActuaciEntradaPrevias3 = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.btnActuaciSalidaPrevias3 = new System.Windows.Forms.Button();
            this.labelMN10 = new Controles.LabelMN();
            this.chkCrearActuaciSalidaPrevias3 = new System.Windows.Forms.CheckBox();
            this.btnActuaciEntradaPrevias3 = new System.Windows.Forms.Button();
            this.labelMN11 = new Controles.LabelMN();
            this.chkCrearActuaciEntradaPrevias3 = new System.Windows.Forms.CheckBox();
            this.labelMN12 = new Controles.LabelMN();
            this.pnlPrevias2 = new Controles.IxraLix.MNPanel();
            this.chkRealizadaEntradaPrevias2 = new System.Windows.Forms.CheckBox();
            this.chkRealizadaSalidaPrevias2 = new System.Windows.Forms.CheckBox();
            this.txtActuaciSalidaPrevias2 = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.txtActuaciEntradaPrevias2 = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.btnActuaciSalidaPrevias2 = new System.Windows.Forms.Button();
            this.labelMN7 = new Controles.LabelMN();
            this.chkCrearActuaciSalidaPrevias2 = new System.Windows.Forms.CheckBox();
            this.btnActuaciEntradaPrevias2 = new System.Windows.Forms.Button();
            this.labelMN8 = new Controles.LabelMN();
            this.chkCrearActuaciEntradaPrevias2 = new System.Windows.Forms.CheckBox();
            this.labelMN9 = new Controles.LabelMN();
            this.pnlPrevias1 = new Controles.IxraLix.MNPanel();
            this.chkRealizadaEntradaPrevias1 = new System.Windows.Forms.CheckBox();
            this.chkRealizadaSalidaPrevias1 = new System.Windows.Forms.CheckBox();
            this.txtActuaciSalidaPrevias1 = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.txtActuaciEntradaPrevias1 = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.btnActuaciSalidaPrevias1 = new System.Windows.Forms.Button();
            this.labelMN4 = new Controles.LabelMN();
            this.chkCrearActuaciSalidaPrevias1 = new System.Windows.Forms.CheckBox();
            this.btnActuaciEntradaPrevias1 = new System.Windows.Forms.Button();
            this.labelMN5 = new Controles.LabelMN();
            this.chkCrearActuaciEntradaPrevias1 = new System.Windows.Forms.CheckBox();
            this.labelMN6 = new Controles.LabelMN();
            this.pnlPrevias = new Controles.IxraLix.MNPanel();
            this.chkRealizadaEntradaPrevias = new System.Windows.Forms.CheckBox();
            this.chkRealizadaSalidaPrevias = new System.Windows.Forms.CheckBox();
            this.txtActuaciSalidaPrevias = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.txtActuaciEntradaPrevias = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.btnActuaciSalidaPrevias = new System.Windows.Forms.Button();
            this.labelMN3 = new Controles.LabelMN();
            this.chkCrearActuaciSalidaPrevias = new System.Windows.Forms.CheckBox();
            this.btnActuaciEntradaPrevias = new System.Windows.Forms.Button();
            this.lblActuaci = new Controles.LabelMN();
            this.chkCrearActuaciEntradaPrevias = new System.Windows.Forms.CheckBox();
            this.lblPrevias = new Controles.LabelMN();
            this.pnlExpedientes = new Controles.IxraLix.MNPanel();
            this.chkActuaciExpedientesRealizada = new System.Windows.Forms.CheckBox();
            this.chkCambiosExpedienteRealizada = new System.Windows.Forms.CheckBox();
            this.btnConfigActuaciExpedientes = new System.Windows.Forms.Button();
            this.labelMN1 = new Controles.LabelMN();
            this.chkConfigActuaciExpedientes = new System.Windows.Forms.CheckBox();
            this.labelMN2 = new Controles.LabelMN();
            this.chkConfigCambiosExpediente = new System.Windows.Forms.CheckBox();
            this.lblExpedientes = new Controles.LabelMN();
            this.pnlClientes = new Controles.IxraLix.MNPanel();
            this.chkActuaciClientesRealizada = new System.Windows.Forms.CheckBox();
            this.chkCambiosClienteRealizada = new System.Windows.Forms.CheckBox();
            this.btnConfigActuaciClientes = new System.Windows.Forms.Button();
            this.lblInfoActuaciClientes = new Controles.LabelMN();
            this.chkConfigActuaciClientes = new System.Windows.Forms.CheckBox();
            this.lblInfoCambiosCliente = new Controles.LabelMN();
            this.chkConfigCambiosCliente = new System.Windows.Forms.CheckBox();
            this.lblClientes = new Controles.LabelMN();
            this.pnlSeparador = new System.Windows.Forms.Panel();
            this.tabClientes = new DevExpress.XtraTab.XtraTabPage();
            this.tabExpedientes = new DevExpress.XtraTab.XtraTabPage();
            this.tabPrevias = new DevExpress.XtraTab.XtraTabPage();
            this.tabAdjuntos = new DevExpress.XtraTab.XtraTabPage();
            this.tabCuentas = new DevExpress.XtraTab.XtraTabPage();
            this.tabFacturas = new DevExpress.XtraTab.XtraTabPage();
            this.tabCobros = new DevExpress.XtraTab.XtraTabPage();
            this.tabOportunidades = new DevExpress.XtraTab.XtraTabPage();
            this.tabTareas = new DevExpress.XtraTab.XtraTabPage();
            this.tabCompras = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.pnlDatos = new Controles.IxraLix.MNPanel();
            this.pnlborde = new System.Windows.Forms.Panel();
            this.pnlCabecera = new Controles.IxraLix.MNPanel();
            this.lblConfiguraciones = new System.Windows.Forms.Label();
            this.pnlBotones = new Controles.IxraLix.MNPanel();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.btnGuardar = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabTodos.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.pnlCompras.SuspendLayout();
            this.pnlTareas.SuspendLayout();
            this.pnlOportunidades.SuspendLayout();
            this.pnlCobros.SuspendLayout();
            this.pnlFacturas.SuspendLayout();
            this.pnlCuentas.SuspendLayout();
            this.pnlAdjuntos.SuspendLayout();
            this.pnlPrevias3.SuspendLayout();
            this.pnlPrevias2.SuspendLayout();
            this.pnlPrevias1.SuspendLayout();
            this.pnlPrevias.SuspendLayout();
            this.pnlExpedientes.SuspendLayout();
            this.pnlClientes.SuspendLayout();
            this.pnlDatos.SuspendLayout();
            this.pnlCabecera.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.tabControl.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Top;
            this.tabControl.HeaderOrientation = DevExpress.XtraTab.TabOrientation.Horizontal;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.LookAndFeel.SkinName = "SkinConfigGenerales";
            this.tabControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.tabTodos;
            this.tabControl.Size = new System.Drawing.Size(843, 498);
            this.tabControl.TabIndex = 0;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabTodos,
            this.tabClientes,
            this.tabExpedientes,
            this.tabPrevias,
            this.tabAdjuntos,
            this.tabCuentas,
            this.tabFacturas,
            this.tabCobros,
            this.tabOportunidades,
            this.tabTareas,
            this.tabCompras});
            this.tabControl.TabPageWidth = 175;
            this.tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControl_SelectedPageChanged);
            this.tabControl.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.tabControl_SelectedPageChanging);
            // 
            // tabTodos
            // 
            this.tabTodos.AutoScroll = true;
            this.tabTodos.Controls.Add(this.pnlContenido);
            this.tabTodos.FireScrollEventOnMouseWheel = true;
            this.tabTodos.ImeMode = System.Windows.Forms.ImeMode.On;
            this.tabTodos.Margin = new System.Windows.Forms.Padding(0);
            this.tabTodos.Name = "tabTodos";
            this.tabTodos.Size = new System.Drawing.Size(580, 492);
            this.tabTodos.Text = "Todos";
            // 
            // pnlContenido
            // 
            this.pnlContenido.BorderColor = System.Drawing.Color.Empty;
            this.pnlContenido.Controls.Add(this.pnlCompras);
            this.pnlContenido.Controls.Add(this.pnlTareas);
            this.pnlContenido.Controls.Add(this.pnlOportunidades);
            this.pnlContenido.Controls.Add(this.pnlCobros);
            this.pnlContenido.Controls.Add(this.pnlFacturas);
            this.pnlContenido.Controls.Add(this.pnlCuentas);
            this.pnlContenido.Controls.Add(this.pnlAdjuntos);
            this.pnlContenido.Controls.Add(this.pnlPrevias3);
            this.pnlContenido.Controls.Add(this.pnlPrevias2);
            this.pnlContenido.Controls.Add(this.pnlPrevias1);
            this.pnlContenido.Controls.Add(this.pnlPrevias);
            this.pnlContenido.Controls.Add(this.pnlExpedientes);
            this.pnlContenido.Controls.Add(this.pnlClientes);
            this.pnlContenido.Controls.Add(this.pnlSeparador);
            this.pnlContenido.Location = new System.Drawing.Point(0, 0);
            this.pnlContenido.Margin = new System.Windows.Forms.Padding(0);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new System.Drawing.Size(561, 2028);
            this.pnlContenido.TabIndex = 4;
            // 
            // pnlCompras
            // 
            this.pnlCompras.BorderColor = System.Drawing.Color.Empty;
            this.pnlCompras.Controls.Add(this.chkCambiosComprasRealizada);
            this.pnlCompras.Controls.Add(this.labelMN22);
            this.pnlCompras.Controls.Add(this.chkConfigCambiosCompras);
            this.pnlCompras.Controls.Add(this.labelMN23);
            this.pnlCompras.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCompras.Location = new System.Drawing.Point(5, 2018);
            this.pnlCompras.Name = "pnlCompras";
            this.pnlCompras.Padding = new System.Windows.Forms.Padding(15);
            this.pnlCompras.Size = new System.Drawing.Size(556, 114);
            this.pnlCompras.TabIndex = 47;
            // 
            // chkCambiosComprasRealizada
            // 
            this.chkCambiosComprasRealizada.AutoSize = true;
            this.chkCambiosComprasRealizada.Location = new System.Drawing.Point(46, 86);
            this.chkCambiosComprasRealizada.Name = "chkCambiosComprasRealizada";
            this.chkCambiosComprasRealizada.Size = new System.Drawing.Size(176, 17);
            this.chkCambiosComprasRealizada.TabIndex = 0;
            this.chkCambiosComprasRealizada.Text = "Crear actuación como realizada";
            this.chkCambiosComprasRealizada.UseVisualStyleBackColor = true;
            // 
            // labelMN22
            // 
            this.labelMN22.campoTipoFicherocli = null;
            this.labelMN22.LlaveEtiexcel = null;
            this.labelMN22.LlaveIni = null;
            this.labelMN22.Location = new System.Drawing.Point(43, 55);
            this.labelMN22.Name = "labelMN22";
            this.labelMN22.SeccionIni = null;
            this.labelMN22.Size = new System.Drawing.Size(411, 37);
            this.labelMN22.TabIndex = 2;
            this.labelMN22.TablaEtiexcel = null;
            this.labelMN22.Text = "(Al cubrir o actualizar el valor de un campo se creará una actuación automática c" +
    "on la descripción “Cambio de “Nombre Campo” de “Valor anterior” a “Valor nuevo”" +
    ")";
            // 
            // chkConfigCambiosCompras
            // 
            this.chkConfigCambiosCompras.AutoSize = true;
            this.chkConfigCambiosCompras.Location = new System.Drawing.Point(27, 35);
            this.chkConfigCambiosCompras.Name = "chkConfigCambiosCompras";
            this.chkConfigCambiosCompras.Size = new System.Drawing.Size(306, 17);
            this.chkConfigCambiosCompras.TabIndex = 1;
            this.chkConfigCambiosCompras.Text = "Crear actuación automática al cubrir o actualizar un campo";
            this.chkConfigCambiosCompras.UseVisualStyleBackColor = true;
            // 
            // labelMN23
            // 
            this.labelMN23.AutoSize = true;
            this.labelMN23.campoTipoFicherocli = null;
            this.labelMN23.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelMN23.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelMN23.LlaveEtiexcel = null;
            this.labelMN23.LlaveIni = null;
            this.labelMN23.Location = new System.Drawing.Point(15, 15);
            this.labelMN23.Name = "labelMN23";
            this.labelMN23.SeccionIni = null;
            this.labelMN23.Size = new System.Drawing.Size(57, 13);
            this.labelMN23.TabIndex = 0;
            this.labelMN23.TablaEtiexcel = null;
            this.labelMN23.Text = "Compras";
            // 
            // pnlTareas
            // 
            this.pnlTareas.BorderColor = System.Drawing.Color.Empty;
            this.pnlTareas.Controls.Add(this.chkCambiosTareaRealizada);
            this.pnlTareas.Controls.Add(this.labelMN19);
            this.pnlTareas.Controls.Add(this.chkConfigCambiosTareas);
            this.pnlTareas.Controls.Add(this.lblTareas);
            this.pnlTareas.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTareas.Location = new System.Drawing.Point(5, 1904);
            this.pnlTareas.Name = "pnlTareas";
            this.pnlTareas.Padding = new System.Windows.Forms.Padding(15);
            this.pnlTareas.Size = new System.Drawing.Size(556, 114);
            this.pnlTareas.TabIndex = 46;
            // 
            // chkCambiosTareaRealizada
            // 
            this.chkCambiosTareaRealizada.AutoSize = true;
            this.chkCambiosTareaRealizada.Location = new System.Drawing.Point(46, 86);
            this.chkCambiosTareaRealizada.Name = "chkCambiosTareaRealizada";
            this.chkCambiosTareaRealizada.Size = new System.Drawing.Size(176, 17);
            this.chkCambiosTareaRealizada.TabIndex = 0;
            this.chkCambiosTareaRealizada.Text = "Crear actuación como realizada";
            this.chkCambiosTareaRealizada.UseVisualStyleBackColor = true;
            // 
            // labelMN19
            // 
            this.labelMN19.campoTipoFicherocli = null;
            this.labelMN19.LlaveEtiexcel = null;
            this.labelMN19.LlaveIni = null;
            this.labelMN19.Location = new System.Drawing.Point(43, 55);
            this.labelMN19.Name = "labelMN19";
            this.labelMN19.SeccionIni = null;
            this.labelMN19.Size = new System.Drawing.Size(411, 37);
            this.labelMN19.TabIndex = 2;
            this.labelMN19.TablaEtiexcel = null;
            this.labelMN19.Text = "(Al cubrir o actualizar el valor de un campo se creará una actuación automática c" +
    "on la descripción “Cambio de “Nombre Campo” de “Valor anterior” a “Valor nuevo”" +
    ")";
            // 
            // chkConfigCambiosTareas
            // 
            this.chkConfigCambiosTareas.AutoSize = true;
            this.chkConfigCambiosTareas.Location = new System.Drawing.Point(27, 35);
            this.chkConfigCambiosTareas.Name = "chkConfigCambiosTareas";
            this.chkConfigCambiosTareas.Size = new System.Drawing.Size(306, 17);
            this.chkConfigCambiosTareas.TabIndex = 1;
            this.chkConfigCambiosTareas.Text = "Crear actuación automática al cubrir o actualizar un campo";
            this.chkConfigCambiosTareas.UseVisualStyleBackColor = true;
            // 
            // lblTareas
            // 
            this.lblTareas.AutoSize = true;
            this.lblTareas.campoTipoFicherocli = null;
            this.lblTareas.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTareas.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblTareas.LlaveEtiexcel = null;
            this.lblTareas.LlaveIni = null;
            this.lblTareas.Location = new System.Drawing.Point(15, 15);
            this.lblTareas.Name = "lblTareas";
            this.lblTareas.SeccionIni = null;
            this.lblTareas.Size = new System.Drawing.Size(46, 13);
            this.lblTareas.TabIndex = 0;
            this.lblTareas.TablaEtiexcel = null;
            this.lblTareas.Text = "Tareas";
            // 
            // pnlOportunidades
            // 
            this.pnlOportunidades.BorderColor = System.Drawing.Color.Empty;
            this.pnlOportunidades.Controls.Add(this.chkCambiosOportunidadRealizada);
            this.pnlOportunidades.Controls.Add(this.labelMN20);
            this.pnlOportunidades.Controls.Add(this.chkConfigCambiosOportunidad);
            this.pnlOportunidades.Controls.Add(this.lblOportunidades);
            this.pnlOportunidades.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOportunidades.Location = new System.Drawing.Point(5, 1790);
            this.pnlOportunidades.Name = "pnlOportunidades";
            this.pnlOportunidades.Padding = new System.Windows.Forms.Padding(15);
            this.pnlOportunidades.Size = new System.Drawing.Size(556, 114);
            this.pnlOportunidades.TabIndex = 45;
            // 
            // chkCambiosOportunidadRealizada
            // 
            this.chkCambiosOportunidadRealizada.AutoSize = true;
            this.chkCambiosOportunidadRealizada.Location = new System.Drawing.Point(46, 86);
            this.chkCambiosOportunidadRealizada.Name = "chkCambiosOportunidadRealizada";
            this.chkCambiosOportunidadRealizada.Size = new System.Drawing.Size(176, 17);
            this.chkCambiosOportunidadRealizada.TabIndex = 0;
            this.chkCambiosOportunidadRealizada.Text = "Crear actuación como realizada";
            this.chkCambiosOportunidadRealizada.UseVisualStyleBackColor = true;
            // 
            // labelMN20
            // 
            this.labelMN20.campoTipoFicherocli = null;
            this.labelMN20.LlaveEtiexcel = null;
            this.labelMN20.LlaveIni = null;
            this.labelMN20.Location = new System.Drawing.Point(43, 55);
            this.labelMN20.Name = "labelMN20";
            this.labelMN20.SeccionIni = null;
            this.labelMN20.Size = new System.Drawing.Size(411, 37);
            this.labelMN20.TabIndex = 2;
            this.labelMN20.TablaEtiexcel = null;
            this.labelMN20.Text = "(Al cubrir o actualizar el valor de un campo se creará una actuación automática c" +
    "on la descripción “Cambio de “Nombre Campo” de “Valor anterior” a “Valor nuevo”" +
    ")";
            // 
            // chkConfigCambiosOportunidad
            // 
            this.chkConfigCambiosOportunidad.AutoSize = true;
            this.chkConfigCambiosOportunidad.Location = new System.Drawing.Point(27, 35);
            this.chkConfigCambiosOportunidad.Name = "chkConfigCambiosOportunidad";
            this.chkConfigCambiosOportunidad.Size = new System.Drawing.Size(306, 17);
            this.chkConfigCambiosOportunidad.TabIndex = 1;
            this.chkConfigCambiosOportunidad.Text = "Crear actuación automática al cubrir o actualizar un campo";
            this.chkConfigCambiosOportunidad.UseVisualStyleBackColor = true;
            // 
            // lblOportunidades
            // 
            this.lblOportunidades.AutoSize = true;
            this.lblOportunidades.campoTipoFicherocli = null;
            this.lblOportunidades.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblOportunidades.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblOportunidades.LlaveEtiexcel = null;
            this.lblOportunidades.LlaveIni = null;
            this.lblOportunidades.Location = new System.Drawing.Point(15, 15);
            this.lblOportunidades.Name = "lblOportunidades";
            this.lblOportunidades.SeccionIni = null;
            this.lblOportunidades.Size = new System.Drawing.Size(90, 13);
            this.lblOportunidades.TabIndex = 0;
            this.lblOportunidades.TablaEtiexcel = null;
            this.lblOportunidades.Text = "Oportunidades";
            // 
            // pnlCobros
            // 
            this.pnlCobros.BorderColor = System.Drawing.Color.Empty;
            this.pnlCobros.Controls.Add(this.labelMN21);
            this.pnlCobros.Controls.Add(this.chkActuaciRzdaAlCobrar);
            this.pnlCobros.Controls.Add(this.chkActuaciAlCobrar);
            this.pnlCobros.Controls.Add(this.chkCobroRealizada);
            this.pnlCobros.Controls.Add(this.chkCobroImpagadoRealizada);
            this.pnlCobros.Controls.Add(this.txtActuaciCobroImpagado);
            this.pnlCobros.Controls.Add(this.txtActuaciCobro);
            this.pnlCobros.Controls.Add(this.btnActuaciCobroImpagado);
            this.pnlCobros.Controls.Add(this.labelMN17);
            this.pnlCobros.Controls.Add(this.chkActuaciCobroImpagado);
            this.pnlCobros.Controls.Add(this.btnActuaciCobro);
            this.pnlCobros.Controls.Add(this.labelMN18);
            this.pnlCobros.Controls.Add(this.chkActuaciCobro);
            this.pnlCobros.Controls.Add(this.lblCobros);
            this.pnlCobros.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCobros.Location = new System.Drawing.Point(5, 1503);
            this.pnlCobros.Name = "pnlCobros";
            this.pnlCobros.Padding = new System.Windows.Forms.Padding(15);
            this.pnlCobros.Size = new System.Drawing.Size(556, 287);
            this.pnlCobros.TabIndex = 44;
            // 
            // labelMN21
            // 
            this.labelMN21.campoTipoFicherocli = null;
            this.labelMN21.LlaveEtiexcel = null;
            this.labelMN21.LlaveIni = null;
            this.labelMN21.Location = new System.Drawing.Point(48, 123);
            this.labelMN21.Name = "labelMN21";
            this.labelMN21.SeccionIni = null;
            this.labelMN21.Size = new System.Drawing.Size(480, 37);
            this.labelMN21.TabIndex = 3;
            this.labelMN21.TablaEtiexcel = null;
            this.labelMN21.Text = "Crear Actuación con Descripción: Núm. y Año Proforma, Núm. y Año Factura e Import" +
    "e del cobro, al realizar un cobro";
            // 
            // chkActuaciRzdaAlCobrar
            // 
            this.chkActuaciRzdaAlCobrar.AutoSize = true;
            this.chkActuaciRzdaAlCobrar.Location = new System.Drawing.Point(46, 163);
            this.chkActuaciRzdaAlCobrar.Name = "chkActuaciRzdaAlCobrar";
            this.chkActuaciRzdaAlCobrar.Size = new System.Drawing.Size(176, 17);
            this.chkActuaciRzdaAlCobrar.TabIndex = 50;
            this.chkActuaciRzdaAlCobrar.Text = "Crear actuación como realizada";
            this.chkActuaciRzdaAlCobrar.UseVisualStyleBackColor = true;
            // 
            // chkActuaciAlCobrar
            // 
            this.chkActuaciAlCobrar.AutoSize = true;
            this.chkActuaciAlCobrar.Location = new System.Drawing.Point(27, 123);
            this.chkActuaciAlCobrar.Name = "chkActuaciAlCobrar";
            this.chkActuaciAlCobrar.Size = new System.Drawing.Size(15, 14);
            this.chkActuaciAlCobrar.TabIndex = 49;
            this.chkActuaciAlCobrar.UseVisualStyleBackColor = true;
            // 
            // chkCobroRealizada
            // 
            this.chkCobroRealizada.AutoSize = true;
            this.chkCobroRealizada.Location = new System.Drawing.Point(46, 81);
            this.chkCobroRealizada.Name = "chkCobroRealizada";
            this.chkCobroRealizada.Size = new System.Drawing.Size(176, 17);
            this.chkCobroRealizada.TabIndex = 48;
            this.chkCobroRealizada.Text = "Crear actuación como realizada";
            this.chkCobroRealizada.UseVisualStyleBackColor = true;
            // 
            // chkCobroImpagadoRealizada
            // 
            this.chkCobroImpagadoRealizada.AutoSize = true;
            this.chkCobroImpagadoRealizada.Location = new System.Drawing.Point(46, 257);
            this.chkCobroImpagadoRealizada.Name = "chkCobroImpagadoRealizada";
            this.chkCobroImpagadoRealizada.Size = new System.Drawing.Size(176, 17);
            this.chkCobroImpagadoRealizada.TabIndex = 47;
            this.chkCobroImpagadoRealizada.Text = "Crear actuación como realizada";
            this.chkCobroImpagadoRealizada.UseVisualStyleBackColor = true;
            // 
            // txtActuaciCobroImpagado
            // 
            this.txtActuaciCobroImpagado.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.txtActuaciCobroImpagado.Location = new System.Drawing.Point(160, 228);
            this.txtActuaciCobroImpagado.MaxLength = 0;
            this.txtActuaciCobroImpagado.MinimumSize = new System.Drawing.Size(0, 21);
            this.txtActuaciCobroImpagado.MostrarEtiqueta = true;
            this.txtActuaciCobroImpagado.Name = "txtActuaciCobroImpagado";
            this.txtActuaciCobroImpagado.SelectionStart = 0;
            this.txtActuaciCobroImpagado.Size = new System.Drawing.Size(335, 21);
            this.txtActuaciCobroImpagado.TabIndex = 46;
            this.txtActuaciCobroImpagado.Enter += new System.EventHandler(this.txtActuaci_Enter);
            // 
            // txtActuaciCobro
            // 
            this.txtActuaciCobro.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.txtActuaciCobro.Location = new System.Drawing.Point(160, 54);
            this.txtActuaciCobro.MaxLength = 0;
            this.txtActuaciCobro.MinimumSize = new System.Drawing.Size(0, 21);
            this.txtActuaciCobro.MostrarEtiqueta = true;
            this.txtActuaciCobro.Name = "txtActuaciCobro";
            this.txtActuaciCobro.SelectionStart = 0;
            this.txtActuaciCobro.Size = new System.Drawing.Size(335, 21);
            this.txtActuaciCobro.TabIndex = 45;
            this.txtActuaciCobro.Enter += new System.EventHandler(this.txtActuaci_Enter);
            // 
            // btnActuaciCobroImpagado
            // 
            this.btnActuaciCobroImpagado.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnActuaciCobroImpagado.Location = new System.Drawing.Point(501, 226);
            this.btnActuaciCobroImpagado.Name = "btnActuaciCobroImpagado";
            this.btnActuaciCobroImpagado.Size = new System.Drawing.Size(27, 23);
            this.btnActuaciCobroImpagado.TabIndex = 41;
            this.btnActuaciCobroImpagado.Text = "...";
            this.btnActuaciCobroImpagado.UseVisualStyleBackColor = true;
            this.btnActuaciCobroImpagado.Click += new System.EventHandler(this.btnActuaci_Click);
            // 
            // labelMN17
            // 
            this.labelMN17.AutoSize = true;
            this.labelMN17.campoTipoFicherocli = null;
            this.labelMN17.LlaveEtiexcel = null;
            this.labelMN17.LlaveIni = null;
            this.labelMN17.Location = new System.Drawing.Point(43, 231);
            this.labelMN17.Name = "labelMN17";
            this.labelMN17.SeccionIni = null;
            this.labelMN17.Size = new System.Drawing.Size(111, 13);
            this.labelMN17.TabIndex = 39;
            this.labelMN17.TablaEtiexcel = null;
            this.labelMN17.Text = "Actuación Predefinida";
            // 
            // chkActuaciCobroImpagado
            // 
            this.chkActuaciCobroImpagado.AutoSize = true;
            this.chkActuaciCobroImpagado.Location = new System.Drawing.Point(27, 205);
            this.chkActuaciCobroImpagado.Name = "chkActuaciCobroImpagado";
            this.chkActuaciCobroImpagado.Size = new System.Drawing.Size(271, 17);
            this.chkActuaciCobroImpagado.TabIndex = 38;
            this.chkActuaciCobroImpagado.Text = "Crear actuación al marcar un cobro como impagado";
            this.chkActuaciCobroImpagado.UseVisualStyleBackColor = true;
            // 
            // btnActuaciCobro
            // 
            this.btnActuaciCobro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnActuaciCobro.Location = new System.Drawing.Point(501, 53);
            this.btnActuaciCobro.Name = "btnActuaciCobro";
            this.btnActuaciCobro.Size = new System.Drawing.Size(27, 23);
            this.btnActuaciCobro.TabIndex = 37;
            this.btnActuaciCobro.Text = "...";
            this.btnActuaciCobro.UseVisualStyleBackColor = true;
            this.btnActuaciCobro.Click += new System.EventHandler(this.btnActuaci_Click);
            // 
            // labelMN18
            // 
            this.labelMN18.AutoSize = true;
            this.labelMN18.campoTipoFicherocli = null;
            this.labelMN18.LlaveEtiexcel = null;
            this.labelMN18.LlaveIni = null;
            this.labelMN18.Location = new System.Drawing.Point(43, 58);
            this.labelMN18.Name = "labelMN18";
            this.labelMN18.SeccionIni = null;
            this.labelMN18.Size = new System.Drawing.Size(111, 13);
            this.labelMN18.TabIndex = 3;
            this.labelMN18.TablaEtiexcel = null;
            this.labelMN18.Text = "Actuación Predefinida";
            // 
            // chkActuaciCobro
            // 
            this.chkActuaciCobro.AutoSize = true;
            this.chkActuaciCobro.Location = new System.Drawing.Point(27, 35);
            this.chkActuaciCobro.Name = "chkActuaciCobro";
            this.chkActuaciCobro.Size = new System.Drawing.Size(196, 17);
            this.chkActuaciCobro.TabIndex = 2;
            this.chkActuaciCobro.Text = "Crear actuación al realizar un cobro";
            this.chkActuaciCobro.UseVisualStyleBackColor = true;
            // 
            // lblCobros
            // 
            this.lblCobros.AutoSize = true;
            this.lblCobros.campoTipoFicherocli = null;
            this.lblCobros.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCobros.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblCobros.LlaveEtiexcel = null;
            this.lblCobros.LlaveIni = null;
            this.lblCobros.Location = new System.Drawing.Point(15, 15);
            this.lblCobros.Name = "lblCobros";
            this.lblCobros.SeccionIni = null;
            this.lblCobros.Size = new System.Drawing.Size(46, 13);
            this.lblCobros.TabIndex = 1;
            this.lblCobros.TablaEtiexcel = null;
            this.lblCobros.Text = "Cobros";
            // 
            // pnlFacturas
            // 
            this.pnlFacturas.BorderColor = System.Drawing.Color.Empty;
            this.pnlFacturas.Controls.Add(this.chkFacturaRealizada);
            this.pnlFacturas.Controls.Add(this.txtActuaciFactura);
            this.pnlFacturas.Controls.Add(this.btnActuaciFactura);
            this.pnlFacturas.Controls.Add(this.labelMN16);
            this.pnlFacturas.Controls.Add(this.chkActuaciFactura);
            this.pnlFacturas.Controls.Add(this.lblFacturas);
            this.pnlFacturas.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFacturas.Location = new System.Drawing.Point(5, 1395);
            this.pnlFacturas.Name = "pnlFacturas";
            this.pnlFacturas.Padding = new System.Windows.Forms.Padding(15);
            this.pnlFacturas.Size = new System.Drawing.Size(556, 108);
            this.pnlFacturas.TabIndex = 43;
            // 
            // chkFacturaRealizada
            // 
            this.chkFacturaRealizada.AutoSize = true;
            this.chkFacturaRealizada.Location = new System.Drawing.Point(46, 81);
            this.chkFacturaRealizada.Name = "chkFacturaRealizada";
            this.chkFacturaRealizada.Size = new System.Drawing.Size(176, 17);
            this.chkFacturaRealizada.TabIndex = 48;
            this.chkFacturaRealizada.Text = "Crear actuación como realizada";
            this.chkFacturaRealizada.UseVisualStyleBackColor = true;
            // 
            // txtActuaciFactura
            // 
            this.txtActuaciFactura.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.txtActuaciFactura.Location = new System.Drawing.Point(160, 54);
            this.txtActuaciFactura.MaxLength = 0;
            this.txtActuaciFactura.MinimumSize = new System.Drawing.Size(0, 21);
            this.txtActuaciFactura.MostrarEtiqueta = true;
            this.txtActuaciFactura.Name = "txtActuaciFactura";
            this.txtActuaciFactura.SelectionStart = 0;
            this.txtActuaciFactura.Size = new System.Drawing.Size(335, 21);
            this.txtActuaciFactura.TabIndex = 45;
            this.txtActuaciFactura.Enter += new System.EventHandler(this.txtActuaci_Enter);
            // 
            // btnActuaciFactura
            // 
            this.btnActuaciFactura.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnActuaciFactura.Location = new System.Drawing.Point(501, 53);
            this.btnActuaciFactura.Name = "btnActuaciFactura";
            this.btnActuaciFactura.Size = new System.Drawing.Size(27, 23);
            this.btnActuaciFactura.TabIndex = 37;
            this.btnActuaciFactura.Text = "...";
            this.btnActuaciFactura.UseVisualStyleBackColor = true;
            this.btnActuaciFactura.Click += new System.EventHandler(this.btnActuaci_Click);
            // 
            // labelMN16
            // 
            this.labelMN16.AutoSize = true;
            this.labelMN16.campoTipoFicherocli = null;
            this.labelMN16.LlaveEtiexcel = null;
            this.labelMN16.LlaveIni = null;
            this.labelMN16.Location = new System.Drawing.Point(43, 58);
            this.labelMN16.Name = "labelMN16";
            this.labelMN16.SeccionIni = null;
            this.labelMN16.Size = new System.Drawing.Size(111, 13);
            this.labelMN16.TabIndex = 3;
            this.labelMN16.TablaEtiexcel = null;
            this.labelMN16.Text = "Actuación Predefinida";
            // 
            // chkActuaciFactura
            // 
            this.chkActuaciFactura.AutoSize = true;
            this.chkActuaciFactura.Location = new System.Drawing.Point(27, 35);
            this.chkActuaciFactura.Name = "chkActuaciFactura";
            this.chkActuaciFactura.Size = new System.Drawing.Size(202, 17);
            this.chkActuaciFactura.TabIndex = 2;
            this.chkActuaciFactura.Text = "Crear actuación al hacer una factura";
            this.chkActuaciFactura.UseVisualStyleBackColor = true;
            // 
            // lblFacturas
            // 
            this.lblFacturas.AutoSize = true;
            this.lblFacturas.campoTipoFicherocli = null;
            this.lblFacturas.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFacturas.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblFacturas.LlaveEtiexcel = null;
            this.lblFacturas.LlaveIni = null;
            this.lblFacturas.Location = new System.Drawing.Point(15, 15);
            this.lblFacturas.Name = "lblFacturas";
            this.lblFacturas.SeccionIni = null;
            this.lblFacturas.Size = new System.Drawing.Size(56, 13);
            this.lblFacturas.TabIndex = 1;
            this.lblFacturas.TablaEtiexcel = null;
            this.lblFacturas.Text = "Facturas";
            // 
            // pnlCuentas
            // 
            this.pnlCuentas.BorderColor = System.Drawing.Color.Empty;
            this.pnlCuentas.Controls.Add(this.chkPrevisionSolicitadaRealizada);
            this.pnlCuentas.Controls.Add(this.chkPrevisionRecibidaRealizada);
            this.pnlCuentas.Controls.Add(this.txtActuaciProvisionRecibida);
            this.pnlCuentas.Controls.Add(this.txtActuaciProvisionSolicitada);
            this.pnlCuentas.Controls.Add(this.btnActuaciPrevisionRecibida);
            this.pnlCuentas.Controls.Add(this.labelMN13);
            this.pnlCuentas.Controls.Add(this.chkActuaciPrevisionRecibida);
            this.pnlCuentas.Controls.Add(this.btnActuaciPrevisionSolicitada);
            this.pnlCuentas.Controls.Add(this.labelMN15);
            this.pnlCuentas.Controls.Add(this.chkActuaciPrevisionSolicitada);
            this.pnlCuentas.Controls.Add(this.lblCuentas);
            this.pnlCuentas.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCuentas.Location = new System.Drawing.Point(5, 1216);
            this.pnlCuentas.Name = "pnlCuentas";
            this.pnlCuentas.Padding = new System.Windows.Forms.Padding(15);
            this.pnlCuentas.Size = new System.Drawing.Size(556, 179);
            this.pnlCuentas.TabIndex = 42;
            // 
            // chkPrevisionSolicitadaRealizada
            // 
            this.chkPrevisionSolicitadaRealizada.AutoSize = true;
            this.chkPrevisionSolicitadaRealizada.Location = new System.Drawing.Point(46, 81);
            this.chkPrevisionSolicitadaRealizada.Name = "chkPrevisionSolicitadaRealizada";
            this.chkPrevisionSolicitadaRealizada.Size = new System.Drawing.Size(176, 17);
            this.chkPrevisionSolicitadaRealizada.TabIndex = 48;
            this.chkPrevisionSolicitadaRealizada.Text = "Crear actuación como realizada";
            this.chkPrevisionSolicitadaRealizada.UseVisualStyleBackColor = true;
            // 
            // chkPrevisionRecibidaRealizada
            // 
            this.chkPrevisionRecibidaRealizada.AutoSize = true;
            this.chkPrevisionRecibidaRealizada.Location = new System.Drawing.Point(46, 153);
            this.chkPrevisionRecibidaRealizada.Name = "chkPrevisionRecibidaRealizada";
            this.chkPrevisionRecibidaRealizada.Size = new System.Drawing.Size(176, 17);
            this.chkPrevisionRecibidaRealizada.TabIndex = 47;
            this.chkPrevisionRecibidaRealizada.Text = "Crear actuación como realizada";
            this.chkPrevisionRecibidaRealizada.UseVisualStyleBackColor = true;
            // 
            // txtActuaciProvisionRecibida
            // 
            this.txtActuaciProvisionRecibida.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.txtActuaciProvisionRecibida.Location = new System.Drawing.Point(160, 126);
            this.txtActuaciProvisionRecibida.MaxLength = 0;
            this.txtActuaciProvisionRecibida.MinimumSize = new System.Drawing.Size(0, 21);
            this.txtActuaciProvisionRecibida.MostrarEtiqueta = true;
            this.txtActuaciProvisionRecibida.Name = "txtActuaciProvisionRecibida";
            this.txtActuaciProvisionRecibida.SelectionStart = 0;
            this.txtActuaciProvisionRecibida.Size = new System.Drawing.Size(335, 21);
            this.txtActuaciProvisionRecibida.TabIndex = 46;
            this.txtActuaciProvisionRecibida.Enter += new System.EventHandler(this.txtActuaci_Enter);
            // 
            // txtActuaciProvisionSolicitada
            // 
            this.txtActuaciProvisionSolicitada.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.txtActuaciProvisionSolicitada.Location = new System.Drawing.Point(160, 54);
            this.txtActuaciProvisionSolicitada.MaxLength = 0;
            this.txtActuaciProvisionSolicitada.MinimumSize = new System.Drawing.Size(0, 21);
            this.txtActuaciProvisionSolicitada.MostrarEtiqueta = true;
            this.txtActuaciProvisionSolicitada.Name = "txtActuaciProvisionSolicitada";
            this.txtActuaciProvisionSolicitada.SelectionStart = 0;
            this.txtActuaciProvisionSolicitada.Size = new System.Drawing.Size(335, 21);
            this.txtActuaciProvisionSolicitada.TabIndex = 45;
            this.txtActuaciProvisionSolicitada.Enter += new System.EventHandler(this.txtActuaci_Enter);
            // 
            // btnActuaciPrevisionRecibida
            // 
            this.btnActuaciPrevisionRecibida.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnActuaciPrevisionRecibida.Location = new System.Drawing.Point(501, 125);
            this.btnActuaciPrevisionRecibida.Name = "btnActuaciPrevisionRecibida";
            this.btnActuaciPrevisionRecibida.Size = new System.Drawing.Size(27, 23);
            this.btnActuaciPrevisionRecibida.TabIndex = 41;
            this.btnActuaciPrevisionRecibida.Text = "...";
            this.btnActuaciPrevisionRecibida.UseVisualStyleBackColor = true;
            this.btnActuaciPrevisionRecibida.Click += new System.EventHandler(this.btnActuaci_Click);
            // 
            // labelMN13
            // 
            this.labelMN13.AutoSize = true;
            this.labelMN13.campoTipoFicherocli = null;
            this.labelMN13.LlaveEtiexcel = null;
            this.labelMN13.LlaveIni = null;
            this.labelMN13.Location = new System.Drawing.Point(43, 130);
            this.labelMN13.Name = "labelMN13";
            this.labelMN13.SeccionIni = null;
            this.labelMN13.Size = new System.Drawing.Size(111, 13);
            this.labelMN13.TabIndex = 39;
            this.labelMN13.TablaEtiexcel = null;
            this.labelMN13.Text = "Actuación Predefinida";
            // 
            // chkActuaciPrevisionRecibida
            // 
            this.chkActuaciPrevisionRecibida.AutoSize = true;
            this.chkActuaciPrevisionRecibida.Location = new System.Drawing.Point(27, 107);
            this.chkActuaciPrevisionRecibida.Name = "chkActuaciPrevisionRecibida";
            this.chkActuaciPrevisionRecibida.Size = new System.Drawing.Size(278, 17);
            this.chkActuaciPrevisionRecibida.TabIndex = 38;
            this.chkActuaciPrevisionRecibida.Text = "Crear actuación al dar de alta una Provisión Recibida";
            this.chkActuaciPrevisionRecibida.UseVisualStyleBackColor = true;
            // 
            // btnActuaciPrevisionSolicitada
            // 
            this.btnActuaciPrevisionSolicitada.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnActuaciPrevisionSolicitada.Location = new System.Drawing.Point(501, 53);
            this.btnActuaciPrevisionSolicitada.Name = "btnActuaciPrevisionSolicitada";
            this.btnActuaciPrevisionSolicitada.Size = new System.Drawing.Size(27, 23);
            this.btnActuaciPrevisionSolicitada.TabIndex = 37;
            this.btnActuaciPrevisionSolicitada.Text = "...";
            this.btnActuaciPrevisionSolicitada.UseVisualStyleBackColor = true;
            this.btnActuaciPrevisionSolicitada.Click += new System.EventHandler(this.btnActuaci_Click);
            // 
            // labelMN15
            // 
            this.labelMN15.AutoSize = true;
            this.labelMN15.campoTipoFicherocli = null;
            this.labelMN15.LlaveEtiexcel = null;
            this.labelMN15.LlaveIni = null;
            this.labelMN15.Location = new System.Drawing.Point(43, 58);
            this.labelMN15.Name = "labelMN15";
            this.labelMN15.SeccionIni = null;
            this.labelMN15.Size = new System.Drawing.Size(111, 13);
            this.labelMN15.TabIndex = 3;
            this.labelMN15.TablaEtiexcel = null;
            this.labelMN15.Text = "Actuación Predefinida";
            // 
            // chkActuaciPrevisionSolicitada
            // 
            this.chkActuaciPrevisionSolicitada.AutoSize = true;
            this.chkActuaciPrevisionSolicitada.Location = new System.Drawing.Point(27, 35);
            this.chkActuaciPrevisionSolicitada.Name = "chkActuaciPrevisionSolicitada";
            this.chkActuaciPrevisionSolicitada.Size = new System.Drawing.Size(283, 17);
            this.chkActuaciPrevisionSolicitada.TabIndex = 2;
            this.chkActuaciPrevisionSolicitada.Text = "Crear actuación al dar de alta una Provisión Solicitada";
            this.chkActuaciPrevisionSolicitada.UseVisualStyleBackColor = true;
            // 
            // lblCuentas
            // 
            this.lblCuentas.AutoSize = true;
            this.lblCuentas.campoTipoFicherocli = null;
            this.lblCuentas.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCuentas.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblCuentas.LlaveEtiexcel = null;
            this.lblCuentas.LlaveIni = null;
            this.lblCuentas.Location = new System.Drawing.Point(15, 15);
            this.lblCuentas.Name = "lblCuentas";
            this.lblCuentas.SeccionIni = null;
            this.lblCuentas.Size = new System.Drawing.Size(53, 13);
            this.lblCuentas.TabIndex = 1;
            this.lblCuentas.TablaEtiexcel = null;
            this.lblCuentas.Text = "Cuentas";
            // 
            // pnlAdjuntos
            // 
            this.pnlAdjuntos.BorderColor = System.Drawing.Color.Empty;
            this.pnlAdjuntos.Controls.Add(this.chkCrearAdjuntoRealizada);
            this.pnlAdjuntos.Controls.Add(this.txtActuaciCrearAdjunto);
            this.pnlAdjuntos.Controls.Add(this.btnActuaciCrearAdjunto);
            this.pnlAdjuntos.Controls.Add(this.labelMN14);
            this.pnlAdjuntos.Controls.Add(this.chkActuaciCrearAdjunto);
            this.pnlAdjuntos.Controls.Add(this.lblAdjuntos);
            this.pnlAdjuntos.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAdjuntos.Location = new System.Drawing.Point(5, 1108);
            this.pnlAdjuntos.Name = "pnlAdjuntos";
            this.pnlAdjuntos.Padding = new System.Windows.Forms.Padding(15);
            this.pnlAdjuntos.Size = new System.Drawing.Size(556, 108);
            this.pnlAdjuntos.TabIndex = 41;
            // 
            // chkCrearAdjuntoRealizada
            // 
            this.chkCrearAdjuntoRealizada.AutoSize = true;
            this.chkCrearAdjuntoRealizada.Location = new System.Drawing.Point(46, 81);
            this.chkCrearAdjuntoRealizada.Name = "chkCrearAdjuntoRealizada";
            this.chkCrearAdjuntoRealizada.Size = new System.Drawing.Size(176, 17);
            this.chkCrearAdjuntoRealizada.TabIndex = 48;
            this.chkCrearAdjuntoRealizada.Text = "Crear actuación como realizada";
            this.chkCrearAdjuntoRealizada.UseVisualStyleBackColor = true;
            // 
            // txtActuaciCrearAdjunto
            // 
            this.txtActuaciCrearAdjunto.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.txtActuaciCrearAdjunto.Location = new System.Drawing.Point(160, 54);
            this.txtActuaciCrearAdjunto.MaxLength = 0;
            this.txtActuaciCrearAdjunto.MinimumSize = new System.Drawing.Size(0, 21);
            this.txtActuaciCrearAdjunto.MostrarEtiqueta = true;
            this.txtActuaciCrearAdjunto.Name = "txtActuaciCrearAdjunto";
            this.txtActuaciCrearAdjunto.SelectionStart = 0;
            this.txtActuaciCrearAdjunto.Size = new System.Drawing.Size(335, 21);
            this.txtActuaciCrearAdjunto.TabIndex = 45;
            this.txtActuaciCrearAdjunto.Enter += new System.EventHandler(this.txtActuaci_Enter);
            // 
            // btnActuaciCrearAdjunto
            // 
            this.btnActuaciCrearAdjunto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnActuaciCrearAdjunto.Location = new System.Drawing.Point(501, 53);
            this.btnActuaciCrearAdjunto.Name = "btnActuaciCrearAdjunto";
            this.btnActuaciCrearAdjunto.Size = new System.Drawing.Size(27, 23);
            this.btnActuaciCrearAdjunto.TabIndex = 37;
            this.btnActuaciCrearAdjunto.Text = "...";
            this.btnActuaciCrearAdjunto.UseVisualStyleBackColor = true;
            this.btnActuaciCrearAdjunto.Click += new System.EventHandler(this.btnActuaci_Click);
            // 
            // labelMN14
            // 
            this.labelMN14.AutoSize = true;
            this.labelMN14.campoTipoFicherocli = null;
            this.labelMN14.LlaveEtiexcel = null;
            this.labelMN14.LlaveIni = null;
            this.labelMN14.Location = new System.Drawing.Point(43, 58);
            this.labelMN14.Name = "labelMN14";
            this.labelMN14.SeccionIni = null;
            this.labelMN14.Size = new System.Drawing.Size(111, 13);
            this.labelMN14.TabIndex = 3;
            this.labelMN14.TablaEtiexcel = null;
            this.labelMN14.Text = "Actuación Predefinida";
            // 
            // chkActuaciCrearAdjunto
            // 
            this.chkActuaciCrearAdjunto.AutoSize = true;
            this.chkActuaciCrearAdjunto.Location = new System.Drawing.Point(27, 35);
            this.chkActuaciCrearAdjunto.Name = "chkActuaciCrearAdjunto";
            this.chkActuaciCrearAdjunto.Size = new System.Drawing.Size(229, 17);
            this.chkActuaciCrearAdjunto.TabIndex = 2;
            this.chkActuaciCrearAdjunto.Text = "Crear actuación al crear un nuevo adjunto";
            this.chkActuaciCrearAdjunto.UseVisualStyleBackColor = true;
            // 
            // lblAdjuntos
            // 
            this.lblAdjuntos.AutoSize = true;
            this.lblAdjuntos.campoTipoFicherocli = null;
            this.lblAdjuntos.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAdjuntos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblAdjuntos.LlaveEtiexcel = null;
            this.lblAdjuntos.LlaveIni = null;
            this.lblAdjuntos.Location = new System.Drawing.Point(15, 15);
            this.lblAdjuntos.Name = "lblAdjuntos";
            this.lblAdjuntos.SeccionIni = null;
            this.lblAdjuntos.Size = new System.Drawing.Size(58, 13);
            this.lblAdjuntos.TabIndex = 1;
            this.lblAdjuntos.TablaEtiexcel = null;
            this.lblAdjuntos.Text = "Adjuntos";
            // 
            // pnlPrevias3
            // 
            this.pnlPrevias3.BorderColor = System.Drawing.Color.Empty;
            this.pnlPrevias3.Controls.Add(this.chkRealizadaEntradaPrevias3);
            this.pnlPrevias3.Controls.Add(this.chkRealizadaSalidaPrevias3);
            this.pnlPrevias3.Controls.Add(this.txtActuaciSalidaPrevias3);
            this.pnlPrevias3.Controls.Add(this.txtActuaciEntradaPrevias3);
            this.pnlPrevias3.Controls.Add(this.btnActuaciSalidaPrevias3);
            this.pnlPrevias3.Controls.Add(this.labelMN10);
            this.pnlPrevias3.Controls.Add(this.chkCrearActuaciSalidaPrevias3);
            this.pnlPrevias3.Controls.Add(this.btnActuaciEntradaPrevias3);
            this.pnlPrevias3.Controls.Add(this.labelMN11);
            this.pnlPrevias3.Controls.Add(this.chkCrearActuaciEntradaPrevias3);
            this.pnlPrevias3.Controls.Add(this.labelMN12);
            this.pnlPrevias3.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPrevias3.Location = new System.Drawing.Point(5, 929);
            this.pnlPrevias3.Name = "pnlPrevias3";
            this.pnlPrevias3.Padding = new System.Windows.Forms.Padding(15);
            this.pnlPrevias3.Size = new System.Drawing.Size(556, 179);
            this.pnlPrevias3.TabIndex = 40;
            // 
            // chkRealizadaEntradaPrevias3
            // 
            this.chkRealizadaEntradaPrevias3.AutoSize = true;
            this.chkRealizadaEntradaPrevias3.Location = new System.Drawing.Point(46, 81);
            this.chkRealizadaEntradaPrevias3.Name = "chkRealizadaEntradaPrevias3";
            this.chkRealizadaEntradaPrevias3.Size = new System.Drawing.Size(176, 17);
            this.chkRealizadaEntradaPrevias3.TabIndex = 48;
            this.chkRealizadaEntradaPrevias3.Text = "Crear actuación como realizada";
            this.chkRealizadaEntradaPrevias3.UseVisualStyleBackColor = true;
            // 
            // chkRealizadaSalidaPrevias3
            // 
            this.chkRealizadaSalidaPrevias3.AutoSize = true;
            this.chkRealizadaSalidaPrevias3.Location = new System.Drawing.Point(46, 153);
            this.chkRealizadaSalidaPrevias3.Name = "chkRealizadaSalidaPrevias3";
            this.chkRealizadaSalidaPrevias3.Size = new System.Drawing.Size(176, 17);
            this.chkRealizadaSalidaPrevias3.TabIndex = 47;
            this.chkRealizadaSalidaPrevias3.Text = "Crear actuación como realizada";
            this.chkRealizadaSalidaPrevias3.UseVisualStyleBackColor = true;
            // 
            // txtActuaciSalidaPrevias3
            // 
            this.txtActuaciSalidaPrevias3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.txtActuaciSalidaPrevias3.Location = new System.Drawing.Point(160, 126);
            this.txtActuaciSalidaPrevias3.MaxLength = 0;
            this.txtActuaciSalidaPrevias3.MinimumSize = new System.Drawing.Size(0, 21);
            this.txtActuaciSalidaPrevias3.MostrarEtiqueta = true;
            this.txtActuaciSalidaPrevias3.Name = "txtActuaciSalidaPrevias3";
            this.txtActuaciSalidaPrevias3.SelectionStart = 0;
            this.txtActuaciSalidaPrevias3.Size = new System.Drawing.Size(335, 21);
            this.txtActuaciSalidaPrevias3.TabIndex = 46;
            this.txtActuaciSalidaPrevias3.Enter += new System.EventHandler(this.txtActuaci_Enter);
            // 
            // txtActuaciEntradaPrevias3
            // 
            this.txtActuaciEntradaPrevias3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.txtActuaciEntradaPrevias3.Location = new System.Drawing.Point(160, 54);
            this.txtActuaciEntradaPrevias3.MaxLength = 0;
            this.txtActuaciEntradaPrevias3.MinimumSize = new System.Drawing.Size(0, 21);
            this.txtActuaciEntradaPrevias3.MostrarEtiqueta = true;
            this.txtActuaciEntradaPrevias3.Name = "txtActuaciEntradaPrevias3";
            this.txtActuaciEntradaPrevias3.SelectionStart = 0;
            this.txtActuaciEntradaPrevias3.Size = new System.Drawing.Size(335, 21);
            this.txtActuaciEntradaPrevias3.TabIndex = 45;
            this.txtActuaciEntradaPrevias3.Enter += new System.EventHandler(this.txtActuaci_Enter);
            // 
            // btnActuaciSalidaPrevias3
            // 
            this.btnActuaciSalidaPrevias3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnActuaciSalidaPrevias3.Location = new System.Drawing.Point(501, 125);
            this.btnActuaciSalidaPrevias3.Name = "btnActuaciSalidaPrevias3";
            this.btnActuaciSalidaPrevias3.Size = new System.Drawing.Size(27, 23);
            this.btnActuaciSalidaPrevias3.TabIndex = 41;
            this.btnActuaciSalidaPrevias3.Text = "...";
            this.btnActuaciSalidaPrevias3.UseVisualStyleBackColor = true;
            this.btnActuaciSalidaPrevias3.Click += new System.EventHandler(this.btnActuaci_Click);
            // 
            // labelMN10
            // 
            this.labelMN10.AutoSize = true;
            this.labelMN10.campoTipoFicherocli = null;
            this.labelMN10.LlaveEtiexcel = null;
            this.labelMN10.LlaveIni = null;
            this.labelMN10.Location = new System.Drawing.Point(43, 130);
            this.labelMN10.Name = "labelMN10";
            this.labelMN10.SeccionIni = null;
            this.labelMN10.Size = new System.Drawing.Size(111, 13);
            this.labelMN10.TabIndex = 39;
            this.labelMN10.TablaEtiexcel = null;
            this.labelMN10.Text = "Actuación Predefinida";
            // 
            // chkCrearActuaciSalidaPrevias3
            // 
            this.chkCrearActuaciSalidaPrevias3.AutoSize = true;
            this.chkCrearActuaciSalidaPrevias3.Location = new System.Drawing.Point(27, 107);
            this.chkCrearActuaciSalidaPrevias3.Name = "chkCrearActuaciSalidaPrevias3";
            this.chkCrearActuaciSalidaPrevias3.Size = new System.Drawing.Size(306, 17);
            this.chkCrearActuaciSalidaPrevias3.TabIndex = 38;
            this.chkCrearActuaciSalidaPrevias3.Text = "Crear actuación automática al añadir una salida en Previas";
            this.chkCrearActuaciSalidaPrevias3.UseVisualStyleBackColor = true;
            // 
            // btnActuaciEntradaPrevias3
            // 
            this.btnActuaciEntradaPrevias3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnActuaciEntradaPrevias3.Location = new System.Drawing.Point(501, 53);
            this.btnActuaciEntradaPrevias3.Name = "btnActuaciEntradaPrevias3";
            this.btnActuaciEntradaPrevias3.Size = new System.Drawing.Size(27, 23);
            this.btnActuaciEntradaPrevias3.TabIndex = 37;
            this.btnActuaciEntradaPrevias3.Text = "...";
            this.btnActuaciEntradaPrevias3.UseVisualStyleBackColor = true;
            this.btnActuaciEntradaPrevias3.Click += new System.EventHandler(this.btnActuaci_Click);
            // 
            // labelMN11
            // 
            this.labelMN11.AutoSize = true;
            this.labelMN11.campoTipoFicherocli = null;
            this.labelMN11.LlaveEtiexcel = null;
            this.labelMN11.LlaveIni = null;
            this.labelMN11.Location = new System.Drawing.Point(43, 58);
            this.labelMN11.Name = "labelMN11";
            this.labelMN11.SeccionIni = null;
            this.labelMN11.Size = new System.Drawing.Size(111, 13);
            this.labelMN11.TabIndex = 3;
            this.labelMN11.TablaEtiexcel = null;
            this.labelMN11.Text = "Actuación Predefinida";
            // 
            // chkCrearActuaciEntradaPrevias3
            // 
            this.chkCrearActuaciEntradaPrevias3.AutoSize = true;
            this.chkCrearActuaciEntradaPrevias3.Location = new System.Drawing.Point(27, 35);
            this.chkCrearActuaciEntradaPrevias3.Name = "chkCrearActuaciEntradaPrevias3";
            this.chkCrearActuaciEntradaPrevias3.Size = new System.Drawing.Size(317, 17);
            this.chkCrearActuaciEntradaPrevias3.TabIndex = 2;
            this.chkCrearActuaciEntradaPrevias3.Text = "Crear actuación automática al añadir una entrada en Previas";
            this.chkCrearActuaciEntradaPrevias3.UseVisualStyleBackColor = true;
            // 
            // labelMN12
            // 
            this.labelMN12.AutoSize = true;
            this.labelMN12.campoTipoFicherocli = null;
            this.labelMN12.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelMN12.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelMN12.LlaveEtiexcel = null;
            this.labelMN12.LlaveIni = null;
            this.labelMN12.Location = new System.Drawing.Point(15, 15);
            this.labelMN12.Name = "labelMN12";
            this.labelMN12.SeccionIni = null;
            this.labelMN12.Size = new System.Drawing.Size(59, 13);
            this.labelMN12.TabIndex = 1;
            this.labelMN12.TablaEtiexcel = null;
            this.labelMN12.Text = "Previas 3";
            // 
            // pnlPrevias2
            // 
            this.pnlPrevias2.BorderColor = System.Drawing.Color.Empty;
            this.pnlPrevias2.Controls.Add(this.chkRealizadaEntradaPrevias2);
            this.pnlPrevias2.Controls.Add(this.chkRealizadaSalidaPrevias2);
            this.pnlPrevias2.Controls.Add(this.txtActuaciSalidaPrevias2);
            this.pnlPrevias2.Controls.Add(this.txtActuaciEntradaPrevias2);
            this.pnlPrevias2.Controls.Add(this.btnActuaciSalidaPrevias2);
            this.pnlPrevias2.Controls.Add(this.labelMN7);
            this.pnlPrevias2.Controls.Add(this.chkCrearActuaciSalidaPrevias2);
            this.pnlPrevias2.Controls.Add(this.btnActuaciEntradaPrevias2);
            this.pnlPrevias2.Controls.Add(this.labelMN8);
            this.pnlPrevias2.Controls.Add(this.chkCrearActuaciEntradaPrevias2);
            this.pnlPrevias2.Controls.Add(this.labelMN9);
            this.pnlPrevias2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPrevias2.Location = new System.Drawing.Point(5, 750);
            this.pnlPrevias2.Name = "pnlPrevias2";
            this.pnlPrevias2.Padding = new System.Windows.Forms.Padding(15);
            this.pnlPrevias2.Size = new System.Drawing.Size(556, 179);
            this.pnlPrevias2.TabIndex = 39;
            // 
            // chkRealizadaEntradaPrevias2
            // 
            this.chkRealizadaEntradaPrevias2.AutoSize = true;
            this.chkRealizadaEntradaPrevias2.Location = new System.Drawing.Point(46, 82);
            this.chkRealizadaEntradaPrevias2.Name = "chkRealizadaEntradaPrevias2";
            this.chkRealizadaEntradaPrevias2.Size = new System.Drawing.Size(176, 17);
            this.chkRealizadaEntradaPrevias2.TabIndex = 49;
            this.chkRealizadaEntradaPrevias2.Text = "Crear actuación como realizada";
            this.chkRealizadaEntradaPrevias2.UseVisualStyleBackColor = true;
            // 
            // chkRealizadaSalidaPrevias2
            // 
            this.chkRealizadaSalidaPrevias2.AutoSize = true;
            this.chkRealizadaSalidaPrevias2.Location = new System.Drawing.Point(46, 153);
            this.chkRealizadaSalidaPrevias2.Name = "chkRealizadaSalidaPrevias2";
            this.chkRealizadaSalidaPrevias2.Size = new System.Drawing.Size(176, 17);
            this.chkRealizadaSalidaPrevias2.TabIndex = 48;
            this.chkRealizadaSalidaPrevias2.Text = "Crear actuación como realizada";
            this.chkRealizadaSalidaPrevias2.UseVisualStyleBackColor = true;
            // 
            // txtActuaciSalidaPrevias2
            // 
            this.txtActuaciSalidaPrevias2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.txtActuaciSalidaPrevias2.Location = new System.Drawing.Point(160, 126);
            this.txtActuaciSalidaPrevias2.MaxLength = 0;
            this.txtActuaciSalidaPrevias2.MinimumSize = new System.Drawing.Size(0, 21);
            this.txtActuaciSalidaPrevias2.MostrarEtiqueta = true;
            this.txtActuaciSalidaPrevias2.Name = "txtActuaciSalidaPrevias2";
            this.txtActuaciSalidaPrevias2.SelectionStart = 0;
            this.txtActuaciSalidaPrevias2.Size = new System.Drawing.Size(335, 21);
            this.txtActuaciSalidaPrevias2.TabIndex = 45;
            this.txtActuaciSalidaPrevias2.Enter += new System.EventHandler(this.txtActuaci_Enter);
            // 
            // txtActuaciEntradaPrevias2
            // 
            this.txtActuaciEntradaPrevias2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.txtActuaciEntradaPrevias2.Location = new System.Drawing.Point(160, 55);
            this.txtActuaciEntradaPrevias2.MaxLength = 0;
            this.txtActuaciEntradaPrevias2.MinimumSize = new System.Drawing.Size(0, 21);
            this.txtActuaciEntradaPrevias2.MostrarEtiqueta = true;
            this.txtActuaciEntradaPrevias2.Name = "txtActuaciEntradaPrevias2";
            this.txtActuaciEntradaPrevias2.SelectionStart = 0;
            this.txtActuaciEntradaPrevias2.Size = new System.Drawing.Size(335, 21);
            this.txtActuaciEntradaPrevias2.TabIndex = 44;
            this.txtActuaciEntradaPrevias2.Enter += new System.EventHandler(this.txtActuaci_Enter);
            // 
            // btnActuaciSalidaPrevias2
            // 
            this.btnActuaciSalidaPrevias2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnActuaciSalidaPrevias2.Location = new System.Drawing.Point(501, 125);
            this.btnActuaciSalidaPrevias2.Name = "btnActuaciSalidaPrevias2";
            this.btnActuaciSalidaPrevias2.Size = new System.Drawing.Size(27, 23);
            this.btnActuaciSalidaPrevias2.TabIndex = 41;
            this.btnActuaciSalidaPrevias2.Text = "...";
            this.btnActuaciSalidaPrevias2.UseVisualStyleBackColor = true;
            this.btnActuaciSalidaPrevias2.Click += new System.EventHandler(this.btnActuaci_Click);
            // 
            // labelMN7
            // 
            this.labelMN7.AutoSize = true;
            this.labelMN7.campoTipoFicherocli = null;
            this.labelMN7.LlaveEtiexcel = null;
            this.labelMN7.LlaveIni = null;
            this.labelMN7.Location = new System.Drawing.Point(43, 130);
            this.labelMN7.Name = "labelMN7";
            this.labelMN7.SeccionIni = null;
            this.labelMN7.Size = new System.Drawing.Size(111, 13);
            this.labelMN7.TabIndex = 39;
            this.labelMN7.TablaEtiexcel = null;
            this.labelMN7.Text = "Actuación Predefinida";
            // 
            // chkCrearActuaciSalidaPrevias2
            // 
            this.chkCrearActuaciSalidaPrevias2.AutoSize = true;
            this.chkCrearActuaciSalidaPrevias2.Location = new System.Drawing.Point(27, 107);
            this.chkCrearActuaciSalidaPrevias2.Name = "chkCrearActuaciSalidaPrevias2";
            this.chkCrearActuaciSalidaPrevias2.Size = new System.Drawing.Size(306, 17);
            this.chkCrearActuaciSalidaPrevias2.TabIndex = 38;
            this.chkCrearActuaciSalidaPrevias2.Text = "Crear actuación automática al añadir una salida en Previas";
            this.chkCrearActuaciSalidaPrevias2.UseVisualStyleBackColor = true;
            // 
            // btnActuaciEntradaPrevias2
            // 
            this.btnActuaciEntradaPrevias2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnActuaciEntradaPrevias2.Location = new System.Drawing.Point(501, 54);
            this.btnActuaciEntradaPrevias2.Name = "btnActuaciEntradaPrevias2";
            this.btnActuaciEntradaPrevias2.Size = new System.Drawing.Size(27, 23);
            this.btnActuaciEntradaPrevias2.TabIndex = 37;
            this.btnActuaciEntradaPrevias2.Text = "...";
            this.btnActuaciEntradaPrevias2.UseVisualStyleBackColor = true;
            this.btnActuaciEntradaPrevias2.Click += new System.EventHandler(this.btnActuaci_Click);
            // 
            // labelMN8
            // 
            this.labelMN8.AutoSize = true;
            this.labelMN8.campoTipoFicherocli = null;
            this.labelMN8.LlaveEtiexcel = null;
            this.labelMN8.LlaveIni = null;
            this.labelMN8.Location = new System.Drawing.Point(43, 58);
            this.labelMN8.Name = "labelMN8";
            this.labelMN8.SeccionIni = null;
            this.labelMN8.Size = new System.Drawing.Size(111, 13);
            this.labelMN8.TabIndex = 3;
            this.labelMN8.TablaEtiexcel = null;
            this.labelMN8.Text = "Actuación Predefinida";
            // 
            // chkCrearActuaciEntradaPrevias2
            // 
            this.chkCrearActuaciEntradaPrevias2.AutoSize = true;
            this.chkCrearActuaciEntradaPrevias2.Location = new System.Drawing.Point(27, 35);
            this.chkCrearActuaciEntradaPrevias2.Name = "chkCrearActuaciEntradaPrevias2";
            this.chkCrearActuaciEntradaPrevias2.Size = new System.Drawing.Size(317, 17);
            this.chkCrearActuaciEntradaPrevias2.TabIndex = 2;
            this.chkCrearActuaciEntradaPrevias2.Text = "Crear actuación automática al añadir una entrada en Previas";
            this.chkCrearActuaciEntradaPrevias2.UseVisualStyleBackColor = true;
            // 
            // labelMN9
            // 
            this.labelMN9.AutoSize = true;
            this.labelMN9.campoTipoFicherocli = null;
            this.labelMN9.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelMN9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelMN9.LlaveEtiexcel = null;
            this.labelMN9.LlaveIni = null;
            this.labelMN9.Location = new System.Drawing.Point(15, 15);
            this.labelMN9.Name = "labelMN9";
            this.labelMN9.SeccionIni = null;
            this.labelMN9.Size = new System.Drawing.Size(59, 13);
            this.labelMN9.TabIndex = 1;
            this.labelMN9.TablaEtiexcel = null;
            this.labelMN9.Text = "Previas 2";
            // 
            // pnlPrevias1
            // 
            this.pnlPrevias1.BorderColor = System.Drawing.Color.Empty;
            this.pnlPrevias1.Controls.Add(this.chkRealizadaEntradaPrevias1);
            this.pnlPrevias1.Controls.Add(this.chkRealizadaSalidaPrevias1);
            this.pnlPrevias1.Controls.Add(this.txtActuaciSalidaPrevias1);
            this.pnlPrevias1.Controls.Add(this.txtActuaciEntradaPrevias1);
            this.pnlPrevias1.Controls.Add(this.btnActuaciSalidaPrevias1);
            this.pnlPrevias1.Controls.Add(this.labelMN4);
            this.pnlPrevias1.Controls.Add(this.chkCrearActuaciSalidaPrevias1);
            this.pnlPrevias1.Controls.Add(this.btnActuaciEntradaPrevias1);
            this.pnlPrevias1.Controls.Add(this.labelMN5);
            this.pnlPrevias1.Controls.Add(this.chkCrearActuaciEntradaPrevias1);
            this.pnlPrevias1.Controls.Add(this.labelMN6);
            this.pnlPrevias1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPrevias1.Location = new System.Drawing.Point(5, 571);
            this.pnlPrevias1.Name = "pnlPrevias1";
            this.pnlPrevias1.Padding = new System.Windows.Forms.Padding(15);
            this.pnlPrevias1.Size = new System.Drawing.Size(556, 179);
            this.pnlPrevias1.TabIndex = 38;
            // 
            // chkRealizadaEntradaPrevias1
            // 
            this.chkRealizadaEntradaPrevias1.AutoSize = true;
            this.chkRealizadaEntradaPrevias1.Location = new System.Drawing.Point(46, 82);
            this.chkRealizadaEntradaPrevias1.Name = "chkRealizadaEntradaPrevias1";
            this.chkRealizadaEntradaPrevias1.Size = new System.Drawing.Size(176, 17);
            this.chkRealizadaEntradaPrevias1.TabIndex = 50;
            this.chkRealizadaEntradaPrevias1.Text = "Crear actuación como realizada";
            this.chkRealizadaEntradaPrevias1.UseVisualStyleBackColor = true;
            // 
            // chkRealizadaSalidaPrevias1
            // 
            this.chkRealizadaSalidaPrevias1.AutoSize = true;
            this.chkRealizadaSalidaPrevias1.Location = new System.Drawing.Point(46, 154);
            this.chkRealizadaSalidaPrevias1.Name = "chkRealizadaSalidaPrevias1";
            this.chkRealizadaSalidaPrevias1.Size = new System.Drawing.Size(176, 17);
            this.chkRealizadaSalidaPrevias1.TabIndex = 49;
            this.chkRealizadaSalidaPrevias1.Text = "Crear actuación como realizada";
            this.chkRealizadaSalidaPrevias1.UseVisualStyleBackColor = true;
            // 
            // txtActuaciSalidaPrevias1
            // 
            this.txtActuaciSalidaPrevias1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.txtActuaciSalidaPrevias1.Location = new System.Drawing.Point(160, 127);
            this.txtActuaciSalidaPrevias1.MaxLength = 0;
            this.txtActuaciSalidaPrevias1.MinimumSize = new System.Drawing.Size(0, 21);
            this.txtActuaciSalidaPrevias1.MostrarEtiqueta = true;
            this.txtActuaciSalidaPrevias1.Name = "txtActuaciSalidaPrevias1";
            this.txtActuaciSalidaPrevias1.SelectionStart = 0;
            this.txtActuaciSalidaPrevias1.Size = new System.Drawing.Size(335, 21);
            this.txtActuaciSalidaPrevias1.TabIndex = 44;
            this.txtActuaciSalidaPrevias1.Enter += new System.EventHandler(this.txtActuaci_Enter);
            // 
            // txtActuaciEntradaPrevias1
            // 
            this.txtActuaciEntradaPrevias1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.txtActuaciEntradaPrevias1.Location = new System.Drawing.Point(160, 55);
            this.txtActuaciEntradaPrevias1.MaxLength = 0;
            this.txtActuaciEntradaPrevias1.MinimumSize = new System.Drawing.Size(0, 21);
            this.txtActuaciEntradaPrevias1.MostrarEtiqueta = true;
            this.txtActuaciEntradaPrevias1.Name = "txtActuaciEntradaPrevias1";
            this.txtActuaciEntradaPrevias1.SelectionStart = 0;
            this.txtActuaciEntradaPrevias1.Size = new System.Drawing.Size(335, 21);
            this.txtActuaciEntradaPrevias1.TabIndex = 43;
            this.txtActuaciEntradaPrevias1.Enter += new System.EventHandler(this.txtActuaci_Enter);
            // 
            // btnActuaciSalidaPrevias1
            // 
            this.btnActuaciSalidaPrevias1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnActuaciSalidaPrevias1.Location = new System.Drawing.Point(501, 126);
            this.btnActuaciSalidaPrevias1.Name = "btnActuaciSalidaPrevias1";
            this.btnActuaciSalidaPrevias1.Size = new System.Drawing.Size(27, 23);
            this.btnActuaciSalidaPrevias1.TabIndex = 41;
            this.btnActuaciSalidaPrevias1.Text = "...";
            this.btnActuaciSalidaPrevias1.UseVisualStyleBackColor = true;
            this.btnActuaciSalidaPrevias1.Click += new System.EventHandler(this.btnActuaci_Click);
            // 
            // labelMN4
            // 
            this.labelMN4.AutoSize = true;
            this.labelMN4.campoTipoFicherocli = null;
            this.labelMN4.LlaveEtiexcel = null;
            this.labelMN4.LlaveIni = null;
            this.labelMN4.Location = new System.Drawing.Point(43, 130);
            this.labelMN4.Name = "labelMN4";
            this.labelMN4.SeccionIni = null;
            this.labelMN4.Size = new System.Drawing.Size(111, 13);
            this.labelMN4.TabIndex = 39;
            this.labelMN4.TablaEtiexcel = null;
            this.labelMN4.Text = "Actuación Predefinida";
            // 
            // chkCrearActuaciSalidaPrevias1
            // 
            this.chkCrearActuaciSalidaPrevias1.AutoSize = true;
            this.chkCrearActuaciSalidaPrevias1.Location = new System.Drawing.Point(27, 107);
            this.chkCrearActuaciSalidaPrevias1.Name = "chkCrearActuaciSalidaPrevias1";
            this.chkCrearActuaciSalidaPrevias1.Size = new System.Drawing.Size(306, 17);
            this.chkCrearActuaciSalidaPrevias1.TabIndex = 38;
            this.chkCrearActuaciSalidaPrevias1.Text = "Crear actuación automática al añadir una salida en Previas";
            this.chkCrearActuaciSalidaPrevias1.UseVisualStyleBackColor = true;
            // 
            // btnActuaciEntradaPrevias1
            // 
            this.btnActuaciEntradaPrevias1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnActuaciEntradaPrevias1.Location = new System.Drawing.Point(501, 53);
            this.btnActuaciEntradaPrevias1.Name = "btnActuaciEntradaPrevias1";
            this.btnActuaciEntradaPrevias1.Size = new System.Drawing.Size(27, 23);
            this.btnActuaciEntradaPrevias1.TabIndex = 37;
            this.btnActuaciEntradaPrevias1.Text = "...";
            this.btnActuaciEntradaPrevias1.UseVisualStyleBackColor = true;
            this.btnActuaciEntradaPrevias1.Click += new System.EventHandler(this.btnActuaci_Click);
            // 
            // labelMN5
            // 
            this.labelMN5.AutoSize = true;
            this.labelMN5.campoTipoFicherocli = null;
            this.labelMN5.LlaveEtiexcel = null;
            this.labelMN5.LlaveIni = null;
            this.labelMN5.Location = new System.Drawing.Point(43, 58);
            this.labelMN5.Name = "labelMN5";
            this.labelMN5.SeccionIni = null;
            this.labelMN5.Size = new System.Drawing.Size(111, 13);
            this.labelMN5.TabIndex = 3;
            this.labelMN5.TablaEtiexcel = null;
            this.labelMN5.Text = "Actuación Predefinida";
            // 
            // chkCrearActuaciEntradaPrevias1
            // 
            this.chkCrearActuaciEntradaPrevias1.AutoSize = true;
            this.chkCrearActuaciEntradaPrevias1.Location = new System.Drawing.Point(27, 35);
            this.chkCrearActuaciEntradaPrevias1.Name = "chkCrearActuaciEntradaPrevias1";
            this.chkCrearActuaciEntradaPrevias1.Size = new System.Drawing.Size(317, 17);
            this.chkCrearActuaciEntradaPrevias1.TabIndex = 2;
            this.chkCrearActuaciEntradaPrevias1.Text = "Crear actuación automática al añadir una entrada en Previas";
            this.chkCrearActuaciEntradaPrevias1.UseVisualStyleBackColor = true;
            // 
            // labelMN6
            // 
            this.labelMN6.AutoSize = true;
            this.labelMN6.campoTipoFicherocli = null;
            this.labelMN6.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelMN6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelMN6.LlaveEtiexcel = null;
            this.labelMN6.LlaveIni = null;
            this.labelMN6.Location = new System.Drawing.Point(15, 15);
            this.labelMN6.Name = "labelMN6";
            this.labelMN6.SeccionIni = null;
            this.labelMN6.Size = new System.Drawing.Size(59, 13);
            this.labelMN6.TabIndex = 1;
            this.labelMN6.TablaEtiexcel = null;
            this.labelMN6.Text = "Previas 1";
            // 
            // pnlPrevias
            // 
            this.pnlPrevias.BorderColor = System.Drawing.Color.Empty;
            this.pnlPrevias.Controls.Add(this.chkRealizadaEntradaPrevias);
            this.pnlPrevias.Controls.Add(this.chkRealizadaSalidaPrevias);
            this.pnlPrevias.Controls.Add(this.txtActuaciSalidaPrevias);
            this.pnlPrevias.Controls.Add(this.txtActuaciEntradaPrevias);
            this.pnlPrevias.Controls.Add(this.btnActuaciSalidaPrevias);
            this.pnlPrevias.Controls.Add(this.labelMN3);
            this.pnlPrevias.Controls.Add(this.chkCrearActuaciSalidaPrevias);
            this.pnlPrevias.Controls.Add(this.btnActuaciEntradaPrevias);
            this.pnlPrevias.Controls.Add(this.lblActuaci);
            this.pnlPrevias.Controls.Add(this.chkCrearActuaciEntradaPrevias);
            this.pnlPrevias.Controls.Add(this.lblPrevias);
            this.pnlPrevias.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPrevias.Location = new System.Drawing.Point(5, 392);
            this.pnlPrevias.Name = "pnlPrevias";
            this.pnlPrevias.Padding = new System.Windows.Forms.Padding(15);
            this.pnlPrevias.Size = new System.Drawing.Size(556, 179);
            this.pnlPrevias.TabIndex = 0;
            // 
            // chkRealizadaEntradaPrevias
            // 
            this.chkRealizadaEntradaPrevias.AutoSize = true;
            this.chkRealizadaEntradaPrevias.Location = new System.Drawing.Point(46, 82);
            this.chkRealizadaEntradaPrevias.Name = "chkRealizadaEntradaPrevias";
            this.chkRealizadaEntradaPrevias.Size = new System.Drawing.Size(176, 17);
            this.chkRealizadaEntradaPrevias.TabIndex = 51;
            this.chkRealizadaEntradaPrevias.Text = "Crear actuación como realizada";
            this.chkRealizadaEntradaPrevias.UseVisualStyleBackColor = true;
            // 
            // chkRealizadaSalidaPrevias
            // 
            this.chkRealizadaSalidaPrevias.AutoSize = true;
            this.chkRealizadaSalidaPrevias.Location = new System.Drawing.Point(46, 154);
            this.chkRealizadaSalidaPrevias.Name = "chkRealizadaSalidaPrevias";
            this.chkRealizadaSalidaPrevias.Size = new System.Drawing.Size(176, 17);
            this.chkRealizadaSalidaPrevias.TabIndex = 50;
            this.chkRealizadaSalidaPrevias.Text = "Crear actuación como realizada";
            this.chkRealizadaSalidaPrevias.UseVisualStyleBackColor = true;
            // 
            // txtActuaciSalidaPrevias
            // 
            this.txtActuaciSalidaPrevias.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.txtActuaciSalidaPrevias.Location = new System.Drawing.Point(160, 127);
            this.txtActuaciSalidaPrevias.MaxLength = 0;
            this.txtActuaciSalidaPrevias.MinimumSize = new System.Drawing.Size(0, 21);
            this.txtActuaciSalidaPrevias.MostrarEtiqueta = true;
            this.txtActuaciSalidaPrevias.Name = "txtActuaciSalidaPrevias";
            this.txtActuaciSalidaPrevias.SelectionStart = 0;
            this.txtActuaciSalidaPrevias.Size = new System.Drawing.Size(335, 21);
            this.txtActuaciSalidaPrevias.TabIndex = 43;
            this.txtActuaciSalidaPrevias.Enter += new System.EventHandler(this.txtActuaci_Enter);
            // 
            // txtActuaciEntradaPrevias
            // 
            this.txtActuaciEntradaPrevias.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.txtActuaciEntradaPrevias.Location = new System.Drawing.Point(160, 55);
            this.txtActuaciEntradaPrevias.MaxLength = 0;
            this.txtActuaciEntradaPrevias.MinimumSize = new System.Drawing.Size(0, 21);
            this.txtActuaciEntradaPrevias.MostrarEtiqueta = true;
            this.txtActuaciEntradaPrevias.Name = "txtActuaciEntradaPrevias";
            this.txtActuaciEntradaPrevias.SelectionStart = 0;
            this.txtActuaciEntradaPrevias.Size = new System.Drawing.Size(335, 21);
            this.txtActuaciEntradaPrevias.TabIndex = 42;
            this.txtActuaciEntradaPrevias.Enter += new System.EventHandler(this.txtActuaci_Enter);
            // 
            // btnActuaciSalidaPrevias
            // 
            this.btnActuaciSalidaPrevias.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnActuaciSalidaPrevias.Location = new System.Drawing.Point(501, 126);
            this.btnActuaciSalidaPrevias.Name = "btnActuaciSalidaPrevias";
            this.btnActuaciSalidaPrevias.Size = new System.Drawing.Size(27, 23);
            this.btnActuaciSalidaPrevias.TabIndex = 41;
            this.btnActuaciSalidaPrevias.Text = "...";
            this.btnActuaciSalidaPrevias.UseVisualStyleBackColor = true;
            this.btnActuaciSalidaPrevias.Click += new System.EventHandler(this.btnActuaci_Click);
            // 
            // labelMN3
            // 
            this.labelMN3.AutoSize = true;
            this.labelMN3.campoTipoFicherocli = null;
            this.labelMN3.LlaveEtiexcel = null;
            this.labelMN3.LlaveIni = null;
            this.labelMN3.Location = new System.Drawing.Point(43, 130);
            this.labelMN3.Name = "labelMN3";
            this.labelMN3.SeccionIni = null;
            this.labelMN3.Size = new System.Drawing.Size(111, 13);
            this.labelMN3.TabIndex = 39;
            this.labelMN3.TablaEtiexcel = null;
            this.labelMN3.Text = "Actuación Predefinida";
            // 
            // chkCrearActuaciSalidaPrevias
            // 
            this.chkCrearActuaciSalidaPrevias.AutoSize = true;
            this.chkCrearActuaciSalidaPrevias.Location = new System.Drawing.Point(27, 107);
            this.chkCrearActuaciSalidaPrevias.Name = "chkCrearActuaciSalidaPrevias";
            this.chkCrearActuaciSalidaPrevias.Size = new System.Drawing.Size(306, 17);
            this.chkCrearActuaciSalidaPrevias.TabIndex = 38;
            this.chkCrearActuaciSalidaPrevias.Text = "Crear actuación automática al añadir una salida en Previas";
            this.chkCrearActuaciSalidaPrevias.UseVisualStyleBackColor = true;
            // 
            // btnActuaciEntradaPrevias
            // 
            this.btnActuaciEntradaPrevias.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnActuaciEntradaPrevias.Location = new System.Drawing.Point(501, 54);
            this.btnActuaciEntradaPrevias.Name = "btnActuaciEntradaPrevias";
            this.btnActuaciEntradaPrevias.Size = new System.Drawing.Size(27, 23);
            this.btnActuaciEntradaPrevias.TabIndex = 37;
            this.btnActuaciEntradaPrevias.Text = "...";
            this.btnActuaciEntradaPrevias.UseVisualStyleBackColor = true;
            this.btnActuaciEntradaPrevias.Click += new System.EventHandler(this.btnActuaci_Click);
            // 
            // lblActuaci
            // 
            this.lblActuaci.AutoSize = true;
            this.lblActuaci.campoTipoFicherocli = null;
            this.lblActuaci.LlaveEtiexcel = null;
            this.lblActuaci.LlaveIni = null;
            this.lblActuaci.Location = new System.Drawing.Point(43, 58);
            this.lblActuaci.Name = "lblActuaci";
            this.lblActuaci.SeccionIni = null;
            this.lblActuaci.Size = new System.Drawing.Size(111, 13);
            this.lblActuaci.TabIndex = 3;
            this.lblActuaci.TablaEtiexcel = null;
            this.lblActuaci.Text = "Actuación Predefinida";
            // 
            // chkCrearActuaciEntradaPrevias
            // 
            this.chkCrearActuaciEntradaPrevias.AutoSize = true;
            this.chkCrearActuaciEntradaPrevias.Location = new System.Drawing.Point(27, 35);
            this.chkCrearActuaciEntradaPrevias.Name = "chkCrearActuaciEntradaPrevias";
            this.chkCrearActuaciEntradaPrevias.Size = new System.Drawing.Size(317, 17);
            this.chkCrearActuaciEntradaPrevias.TabIndex = 2;
            this.chkCrearActuaciEntradaPrevias.Text = "Crear actuación automática al añadir una entrada en Previas";
            this.chkCrearActuaciEntradaPrevias.UseVisualStyleBackColor = true;
            // 
            // lblPrevias
            // 
            this.lblPrevias.AutoSize = true;
            this.lblPrevias.campoTipoFicherocli = null;
            this.lblPrevias.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPrevias.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblPrevias.LlaveEtiexcel = null;
            this.lblPrevias.LlaveIni = null;
            this.lblPrevias.Location = new System.Drawing.Point(15, 15);
            this.lblPrevias.Name = "lblPrevias";
            this.lblPrevias.SeccionIni = null;
            this.lblPrevias.Size = new System.Drawing.Size(49, 13);
            this.lblPrevias.TabIndex = 1;
            this.lblPrevias.TablaEtiexcel = null;
            this.lblPrevias.Text = "Previas";
            // 
            // pnlExpedientes
            // 
            this.pnlExpedientes.BorderColor = System.Drawing.Color.Empty;
            this.pnlExpedientes.Controls.Add(this.chkActuaciExpedientesRealizada);
            this.pnlExpedientes.Controls.Add(this.chkCambiosExpedienteRealizada);
            this.pnlExpedientes.Controls.Add(this.btnConfigActuaciExpedientes);
            this.pnlExpedientes.Controls.Add(this.labelMN1);
            this.pnlExpedientes.Controls.Add(this.chkConfigActuaciExpedientes);
            this.pnlExpedientes.Controls.Add(this.labelMN2);
            this.pnlExpedientes.Controls.Add(this.chkConfigCambiosExpediente);
            this.pnlExpedientes.Controls.Add(this.lblExpedientes);
            this.pnlExpedientes.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlExpedientes.Location = new System.Drawing.Point(5, 196);
            this.pnlExpedientes.Name = "pnlExpedientes";
            this.pnlExpedientes.Padding = new System.Windows.Forms.Padding(15);
            this.pnlExpedientes.Size = new System.Drawing.Size(556, 196);
            this.pnlExpedientes.TabIndex = 37;
            // 
            // chkActuaciExpedientesRealizada
            // 
            this.chkActuaciExpedientesRealizada.AutoSize = true;
            this.chkActuaciExpedientesRealizada.Location = new System.Drawing.Point(46, 166);
            this.chkActuaciExpedientesRealizada.Name = "chkActuaciExpedientesRealizada";
            this.chkActuaciExpedientesRealizada.Size = new System.Drawing.Size(176, 17);
            this.chkActuaciExpedientesRealizada.TabIndex = 36;
            this.chkActuaciExpedientesRealizada.Text = "Crear actuación como realizada";
            this.chkActuaciExpedientesRealizada.UseVisualStyleBackColor = true;
            // 
            // chkCambiosExpedienteRealizada
            // 
            this.chkCambiosExpedienteRealizada.AutoSize = true;
            this.chkCambiosExpedienteRealizada.Location = new System.Drawing.Point(46, 86);
            this.chkCambiosExpedienteRealizada.Name = "chkCambiosExpedienteRealizada";
            this.chkCambiosExpedienteRealizada.Size = new System.Drawing.Size(176, 17);
            this.chkCambiosExpedienteRealizada.TabIndex = 0;
            this.chkCambiosExpedienteRealizada.Text = "Crear actuación como realizada";
            this.chkCambiosExpedienteRealizada.UseVisualStyleBackColor = true;
            // 
            // btnConfigActuaciExpedientes
            // 
            this.btnConfigActuaciExpedientes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfigActuaciExpedientes.Location = new System.Drawing.Point(415, 111);
            this.btnConfigActuaciExpedientes.Name = "btnConfigActuaciExpedientes";
            this.btnConfigActuaciExpedientes.Size = new System.Drawing.Size(27, 23);
            this.btnConfigActuaciExpedientes.TabIndex = 35;
            this.btnConfigActuaciExpedientes.Text = "...";
            this.btnConfigActuaciExpedientes.UseVisualStyleBackColor = true;
            this.btnConfigActuaciExpedientes.Click += new System.EventHandler(this.btnConfigActuaciExpedientes_Click);
            // 
            // labelMN1
            // 
            this.labelMN1.campoTipoFicherocli = null;
            this.labelMN1.LlaveEtiexcel = null;
            this.labelMN1.LlaveIni = null;
            this.labelMN1.Location = new System.Drawing.Point(43, 135);
            this.labelMN1.Name = "labelMN1";
            this.labelMN1.SeccionIni = null;
            this.labelMN1.Size = new System.Drawing.Size(348, 28);
            this.labelMN1.TabIndex = 4;
            this.labelMN1.TablaEtiexcel = null;
            this.labelMN1.Text = "(Al cubrir o actualizar un campo se creará una actuación con la predefinida selec" +
    "cionada)";
            // 
            // chkConfigActuaciExpedientes
            // 
            this.chkConfigActuaciExpedientes.AutoSize = true;
            this.chkConfigActuaciExpedientes.Location = new System.Drawing.Point(27, 115);
            this.chkConfigActuaciExpedientes.Name = "chkConfigActuaciExpedientes";
            this.chkConfigActuaciExpedientes.Size = new System.Drawing.Size(383, 17);
            this.chkConfigActuaciExpedientes.TabIndex = 3;
            this.chkConfigActuaciExpedientes.Text = "Crear actuación automática con predefinida al cubrir o actualizar un campo";
            this.chkConfigActuaciExpedientes.UseVisualStyleBackColor = true;
            // 
            // labelMN2
            // 
            this.labelMN2.campoTipoFicherocli = null;
            this.labelMN2.LlaveEtiexcel = null;
            this.labelMN2.LlaveIni = null;
            this.labelMN2.Location = new System.Drawing.Point(43, 55);
            this.labelMN2.Name = "labelMN2";
            this.labelMN2.SeccionIni = null;
            this.labelMN2.Size = new System.Drawing.Size(411, 37);
            this.labelMN2.TabIndex = 2;
            this.labelMN2.TablaEtiexcel = null;
            this.labelMN2.Text = "(Al cubrir o actualizar el valor de un campo se creará una actuación automática c" +
    "on la descripción “Cambio de “Nombre Campo” de “Valor anterior” a “Valor nuevo”" +
    ")";
            // 
            // chkConfigCambiosExpediente
            // 
            this.chkConfigCambiosExpediente.AutoSize = true;
            this.chkConfigCambiosExpediente.Location = new System.Drawing.Point(27, 35);
            this.chkConfigCambiosExpediente.Name = "chkConfigCambiosExpediente";
            this.chkConfigCambiosExpediente.Size = new System.Drawing.Size(306, 17);
            this.chkConfigCambiosExpediente.TabIndex = 1;
            this.chkConfigCambiosExpediente.Text = "Crear actuación automática al cubrir o actualizar un campo";
            this.chkConfigCambiosExpediente.UseVisualStyleBackColor = true;
            // 
            // lblExpedientes
            // 
            this.lblExpedientes.AutoSize = true;
            this.lblExpedientes.campoTipoFicherocli = null;
            this.lblExpedientes.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblExpedientes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblExpedientes.LlaveEtiexcel = null;
            this.lblExpedientes.LlaveIni = null;
            this.lblExpedientes.Location = new System.Drawing.Point(15, 15);
            this.lblExpedientes.Name = "lblExpedientes";
            this.lblExpedientes.SeccionIni = null;
            this.lblExpedientes.Size = new System.Drawing.Size(76, 13);
            this.lblExpedientes.TabIndex = 0;
            this.lblExpedientes.TablaEtiexcel = null;
            this.lblExpedientes.Text = "Expedientes";
            // 
            // pnlClientes
            // 
            this.pnlClientes.BorderColor = System.Drawing.Color.Empty;
            this.pnlClientes.Controls.Add(this.chkActuaciClientesRealizada);
            this.pnlClientes.Controls.Add(this.chkCambiosClienteRealizada);
            this.pnlClientes.Controls.Add(this.btnConfigActuaciClientes);
            this.pnlClientes.Controls.Add(this.lblInfoActuaciClientes);
            this.pnlClientes.Controls.Add(this.chkConfigActuaciClientes);
            this.pnlClientes.Controls.Add(this.lblInfoCambiosCliente);
            this.pnlClientes.Controls.Add(this.chkConfigCambiosCliente);
            this.pnlClientes.Controls.Add(this.lblClientes);
            this.pnlClientes.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlClientes.Location = new System.Drawing.Point(5, 0);
            this.pnlClientes.Name = "pnlClientes";
            this.pnlClientes.Padding = new System.Windows.Forms.Padding(15);
            this.pnlClientes.Size = new System.Drawing.Size(556, 196);
            this.pnlClientes.TabIndex = 2;
            // 
            // chkActuaciClientesRealizada
            // 
            this.chkActuaciClientesRealizada.AutoSize = true;
            this.chkActuaciClientesRealizada.Location = new System.Drawing.Point(46, 166);
            this.chkActuaciClientesRealizada.Name = "chkActuaciClientesRealizada";
            this.chkActuaciClientesRealizada.Size = new System.Drawing.Size(176, 17);
            this.chkActuaciClientesRealizada.TabIndex = 36;
            this.chkActuaciClientesRealizada.Text = "Crear actuación como realizada";
            this.chkActuaciClientesRealizada.UseVisualStyleBackColor = true;
            // 
            // chkCambiosClienteRealizada
            // 
            this.chkCambiosClienteRealizada.AutoSize = true;
            this.chkCambiosClienteRealizada.Location = new System.Drawing.Point(46, 86);
            this.chkCambiosClienteRealizada.Name = "chkCambiosClienteRealizada";
            this.chkCambiosClienteRealizada.Size = new System.Drawing.Size(176, 17);
            this.chkCambiosClienteRealizada.TabIndex = 0;
            this.chkCambiosClienteRealizada.Text = "Crear actuación como realizada";
            this.chkCambiosClienteRealizada.UseVisualStyleBackColor = true;
            // 
            // btnConfigActuaciClientes
            // 
            this.btnConfigActuaciClientes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfigActuaciClientes.Location = new System.Drawing.Point(415, 111);
            this.btnConfigActuaciClientes.Name = "btnConfigActuaciClientes";
            this.btnConfigActuaciClientes.Size = new System.Drawing.Size(27, 23);
            this.btnConfigActuaciClientes.TabIndex = 35;
            this.btnConfigActuaciClientes.Text = "...";
            this.btnConfigActuaciClientes.UseVisualStyleBackColor = true;
            this.btnConfigActuaciClientes.Click += new System.EventHandler(this.btnConfigActuaciClientes_Click);
            // 
            // lblInfoActuaciClientes
            // 
            this.lblInfoActuaciClientes.campoTipoFicherocli = null;
            this.lblInfoActuaciClientes.LlaveEtiexcel = null;
            this.lblInfoActuaciClientes.LlaveIni = null;
            this.lblInfoActuaciClientes.Location = new System.Drawing.Point(43, 135);
            this.lblInfoActuaciClientes.Name = "lblInfoActuaciClientes";
            this.lblInfoActuaciClientes.SeccionIni = null;
            this.lblInfoActuaciClientes.Size = new System.Drawing.Size(348, 28);
            this.lblInfoActuaciClientes.TabIndex = 4;
            this.lblInfoActuaciClientes.TablaEtiexcel = null;
            this.lblInfoActuaciClientes.Text = "(Al cubrir o actualizar un campo se creará una actuación con la predefinida selec" +
    "cionada)";
            // 
            // chkConfigActuaciClientes
            // 
            this.chkConfigActuaciClientes.AutoSize = true;
            this.chkConfigActuaciClientes.Location = new System.Drawing.Point(27, 115);
            this.chkConfigActuaciClientes.Name = "chkConfigActuaciClientes";
            this.chkConfigActuaciClientes.Size = new System.Drawing.Size(383, 17);
            this.chkConfigActuaciClientes.TabIndex = 3;
            this.chkConfigActuaciClientes.Text = "Crear actuación automática con predefinida al cubrir o actualizar un campo";
            this.chkConfigActuaciClientes.UseVisualStyleBackColor = true;
            // 
            // lblInfoCambiosCliente
            // 
            this.lblInfoCambiosCliente.campoTipoFicherocli = null;
            this.lblInfoCambiosCliente.LlaveEtiexcel = null;
            this.lblInfoCambiosCliente.LlaveIni = null;
            this.lblInfoCambiosCliente.Location = new System.Drawing.Point(43, 55);
            this.lblInfoCambiosCliente.Name = "lblInfoCambiosCliente";
            this.lblInfoCambiosCliente.SeccionIni = null;
            this.lblInfoCambiosCliente.Size = new System.Drawing.Size(411, 37);
            this.lblInfoCambiosCliente.TabIndex = 2;
            this.lblInfoCambiosCliente.TablaEtiexcel = null;
            this.lblInfoCambiosCliente.Text = "(Al cubrir o actualizar el valor de un campo se creará una actuación automática c" +
    "on la descripción “Cambio de “Nombre Campo” de “Valor anterior” a “Valor nuevo”" +
    ")";
            // 
            // chkConfigCambiosCliente
            // 
            this.chkConfigCambiosCliente.AutoSize = true;
            this.chkConfigCambiosCliente.Location = new System.Drawing.Point(27, 35);
            this.chkConfigCambiosCliente.Name = "chkConfigCambiosCliente";
            this.chkConfigCambiosCliente.Size = new System.Drawing.Size(306, 17);
            this.chkConfigCambiosCliente.TabIndex = 1;
            this.chkConfigCambiosCliente.Text = "Crear actuación automática al cubrir o actualizar un campo";
            this.chkConfigCambiosCliente.UseVisualStyleBackColor = true;
            // 
            // lblClientes
            // 
            this.lblClientes.AutoSize = true;
            this.lblClientes.campoTipoFicherocli = null;
            this.lblClientes.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblClientes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblClientes.LlaveEtiexcel = null;
            this.lblClientes.LlaveIni = null;
            this.lblClientes.Location = new System.Drawing.Point(15, 15);
            this.lblClientes.Name = "lblClientes";
            this.lblClientes.SeccionIni = null;
            this.lblClientes.Size = new System.Drawing.Size(52, 13);
            this.lblClientes.TabIndex = 0;
            this.lblClientes.TablaEtiexcel = null;
            this.lblClientes.Text = "Clientes";
            // 
            // pnlSeparador
            // 
            this.pnlSeparador.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.pnlSeparador.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSeparador.Location = new System.Drawing.Point(0, 0);
            this.pnlSeparador.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSeparador.Name = "pnlSeparador";
            this.pnlSeparador.Size = new System.Drawing.Size(5, 2028);
            this.pnlSeparador.TabIndex = 23;
            // 
            // tabClientes
            // 
            this.tabClientes.Margin = new System.Windows.Forms.Padding(0);
            this.tabClientes.Name = "tabClientes";
            this.tabClientes.Size = new System.Drawing.Size(580, 492);
            this.tabClientes.Text = "Clientes";
            // 
            // tabExpedientes
            // 
            this.tabExpedientes.Name = "tabExpedientes";
            this.tabExpedientes.Size = new System.Drawing.Size(580, 492);
            this.tabExpedientes.Text = "Expedientes";
            // 
            // tabPrevias
            // 
            this.tabPrevias.AutoScroll = true;
            this.tabPrevias.Name = "tabPrevias";
            this.tabPrevias.Size = new System.Drawing.Size(580, 492);
            this.tabPrevias.Text = "Previas";
            // 
            // tabAdjuntos
            // 
            this.tabAdjuntos.Name = "tabAdjuntos";
            this.tabAdjuntos.Size = new System.Drawing.Size(580, 492);
            this.tabAdjuntos.Text = "Adjuntos";
            // 
            // tabCuentas
            // 
            this.tabCuentas.Name = "tabCuentas";
            this.tabCuentas.Size = new System.Drawing.Size(580, 492);
            this.tabCuentas.Text = "Cuentas";
            // 
            // tabFacturas
            // 
            this.tabFacturas.Name = "tabFacturas";
            this.tabFacturas.Size = new System.Drawing.Size(580, 492);
            this.tabFacturas.Text = "Facturas";
            // 
            // tabCobros
            // 
            this.tabCobros.Name = "tabCobros";
            this.tabCobros.Size = new System.Drawing.Size(580, 492);
            this.tabCobros.Text = "Cobros";
            // 
            // tabOportunidades
            // 
            this.tabOportunidades.Name = "tabOportunidades";
            this.tabOportunidades.Size = new System.Drawing.Size(580, 492);
            this.tabOportunidades.Text = "Oportunidades";
            // 
            // tabTareas
            // 
            this.tabTareas.Name = "tabTareas";
            this.tabTareas.Size = new System.Drawing.Size(580, 492);
            this.tabTareas.Text = "Tareas";
            // 
            // tabCompras
            // 
            this.tabCompras.Name = "tabCompras";
            this.tabCompras.Size = new System.Drawing.Size(580, 492);
            this.tabCompras.Text = "Compras";
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(294, 281);
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(294, 272);
            // 
            // pnlDatos
            // 
            this.pnlDatos.BorderColor = System.Drawing.Color.Empty;
            this.pnlDatos.Controls.Add(this.pnlborde);
            this.pnlDatos.Controls.Add(this.tabControl);
            this.pnlDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatos.Location = new System.Drawing.Point(10, 41);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Size = new System.Drawing.Size(843, 498);
            this.pnlDatos.TabIndex = 1;
            // 
            // pnlborde
            // 
            this.pnlborde.BackColor = System.Drawing.Color.Gray;
            this.pnlborde.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlborde.Location = new System.Drawing.Point(0, 0);
            this.pnlborde.Name = "pnlborde";
            this.pnlborde.Size = new System.Drawing.Size(843, 5);
            this.pnlborde.TabIndex = 3;
            // 
            // pnlCabecera
            // 
            this.pnlCabecera.BorderColor = System.Drawing.Color.Empty;
            this.pnlCabecera.Controls.Add(this.lblConfiguraciones);
            this.pnlCabecera.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCabecera.Location = new System.Drawing.Point(10, 10);
            this.pnlCabecera.Margin = new System.Windows.Forms.Padding(0);
            this.pnlCabecera.Name = "pnlCabecera";
            this.pnlCabecera.Size = new System.Drawing.Size(843, 31);
            this.pnlCabecera.TabIndex = 4;
            // 
            // lblConfiguraciones
            // 
            this.lblConfiguraciones.AutoSize = true;
            this.lblConfiguraciones.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfiguraciones.ForeColor = System.Drawing.Color.Silver;
            this.lblConfiguraciones.Location = new System.Drawing.Point(3, 8);
            this.lblConfiguraciones.Name = "lblConfiguraciones";
            this.lblConfiguraciones.Size = new System.Drawing.Size(145, 20);
            this.lblConfiguraciones.TabIndex = 3;
            this.lblConfiguraciones.Text = "CONFIGURACIÓN";
            // 
            // pnlBotones
            // 
            this.pnlBotones.BorderColor = System.Drawing.Color.Empty;
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnGuardar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(10, 539);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(843, 73);
            this.pnlBotones.TabIndex = 0;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancelar.Appearance.Options.UseTextOptions = true;
            this.btnCancelar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(106, 16);
            this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 10;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnGuardar
            // 
            this.btnGuardar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnGuardar.Appearance.Options.UseTextOptions = true;
            this.btnGuardar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnGuardar.Location = new System.Drawing.Point(7, 16);
            this.btnGuardar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnGuardar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(90, 40);
            this.btnGuardar.TabIndex = 9;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // frmConfigModuloHistorialCambios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(863, 612);
            this.Controls.Add(this.pnlDatos);
            this.Controls.Add(this.pnlCabecera);
            this.Controls.Add(this.pnlBotones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfigModuloHistorialCambios";
            this.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Creación Automática de Historial";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabTodos.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.pnlCompras.ResumeLayout(false);
            this.pnlCompras.PerformLayout();
            this.pnlTareas.ResumeLayout(false);
            this.pnlTareas.PerformLayout();
            this.pnlOportunidades.ResumeLayout(false);
            this.pnlOportunidades.PerformLayout();
            this.pnlCobros.ResumeLayout(false);
            this.pnlCobros.PerformLayout();
            this.pnlFacturas.ResumeLayout(false);
            this.pnlFacturas.PerformLayout();
            this.pnlCuentas.ResumeLayout(false);
            this.pnlCuentas.PerformLayout();
            this.pnlAdjuntos.ResumeLayout(false);
            this.pnlAdjuntos.PerformLayout();
            this.pnlPrevias3.ResumeLayout(false);
            this.pnlPrevias3.PerformLayout();
            this.pnlPrevias2.ResumeLayout(false);
            this.pnlPrevias2.PerformLayout();
            this.pnlPrevias1.ResumeLayout(false);
            this.pnlPrevias1.PerformLayout();
            this.pnlPrevias.ResumeLayout(false);
            this.pnlPrevias.PerformLayout();
            this.pnlExpedientes.ResumeLayout(false);
            this.pnlExpedientes.PerformLayout();
            this.pnlClientes.ResumeLayout(false);
            this.pnlClientes.PerformLayout();
            this.pnlDatos.ResumeLayout(false);
            this.pnlCabecera.ResumeLayout(false);
            this.pnlCabecera.PerformLayout();
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
