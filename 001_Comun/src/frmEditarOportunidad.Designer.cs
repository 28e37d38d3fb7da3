namespace Comun
{
    partial class frmEditarOportunidad
    {
        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlContenido = new System.Windows.Forms.Panel();
            this.mnSplitContainer = new Controles.IxraLix.MNSplitContainer();
            this.pnlCabecera = new System.Windows.Forms.Panel();
            this.pnlContenealsaTrasGenerales = new System.Windows.Forms.Panel();
            this.pnlDatosCliente = new Comun.Oportunidades.Paneles.pnlDatosCliente();
            this.pnlPie = new System.Windows.Forms.Panel();
            this.tabDatos = new Controles.IxraLix.MNTabControl();
            this.tabConceptos = new DevExpress.XtraTab.XtraTabPage();
            this.tabNotas = new DevExpress.XtraTab.XtraTabPage();
            this.tabNotas2 = new DevExpress.XtraTab.XtraTabPage();
            this.tabNotas3 = new DevExpress.XtraTab.XtraTabPage();
            this.tabNotas4 = new DevExpress.XtraTab.XtraTabPage();
            this.tabNotas5 = new DevExpress.XtraTab.XtraTabPage();
            this.tabNotas6 = new DevExpress.XtraTab.XtraTabPage();
            this.tabActuacion = new DevExpress.XtraTab.XtraTabPage();
            this.tabUsuarios = new DevExpress.XtraTab.XtraTabPage();
            this.tabContactos = new DevExpress.XtraTab.XtraTabPage();
            this.tabOtrosDatos = new DevExpress.XtraTab.XtraTabPage();
            this.tabOtrosDatos2 = new DevExpress.XtraTab.XtraTabPage();
            this.tabDocumentos = new DevExpress.XtraTab.XtraTabPage();
            this.tabContable = new DevExpress.XtraTab.XtraTabPage();
            this.tabFormaCobro = new DevExpress.XtraTab.XtraTabPage();
            this.tabDatosActualizacion = new DevExpress.XtraTab.XtraTabPage();
            this.tabTerceros = new DevExpress.XtraTab.XtraTabPage();
            this.tabFacturas = new DevExpress.XtraTab.XtraTabPage();
            this.tabPrevisiones = new DevExpress.XtraTab.XtraTabPage();
            this.tabAtencionCliente = new DevExpress.XtraTab.XtraTabPage();
            this.tabOporRelacionadas = new DevExpress.XtraTab.XtraTabPage();
            this.tabPerfil = new DevExpress.XtraTab.XtraTabPage();
            this.tabActuacionCliente = new DevExpress.XtraTab.XtraTabPage();
            this.tabOportunidades = new DevExpress.XtraTab.XtraTabPage();
            this.tabProveedores = new DevExpress.XtraTab.XtraTabPage();
            this.tabSaldosRecobros = new DevExpress.XtraTab.XtraTabPage();
            this.tabResumenEconomico = new DevExpress.XtraTab.XtraTabPage();
            this.tabRecursosTarea = new DevExpress.XtraTab.XtraTabPage();
            this.tabOtrosIntervinientes = new DevExpress.XtraTab.XtraTabPage();
            this.ctaIVA = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.ctaIRPF = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.lblCtaIVA = new System.Windows.Forms.Label();
            this.lblCtaIRPF = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panelResumen = new System.Windows.Forms.FlowLayoutPanel();
            this.lblUnidadesResumen = new System.Windows.Forms.Label();
            this.txtUnidadesResumen = new Controles.NumericTextBox();
            this.lblImportePrevistoResumen = new System.Windows.Forms.Label();
            this.txtImportePrevistoResumen = new Controles.NumericTextBox();
            this.lblDctoResumen = new System.Windows.Forms.Label();
            this.txtDctoResumen = new Controles.NumericTextBox();
            this.lblTotalDctoResumen = new System.Windows.Forms.Label();
            this.txtTotalDctoResumen = new Controles.NumericTextBox();
            this.lblImporteVentaResumen = new System.Windows.Forms.Label();
            this.txtImporteVentaResumen = new Controles.NumericTextBox();
            this.lblResumenTotal = new System.Windows.Forms.Label();
            this.txtResumenTotal = new Controles.NumericTextBox();
            this.pnlInferior = new System.Windows.Forms.Panel();
            this.pnlSeparador = new System.Windows.Forms.Panel();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.pnlbtnder = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlbtnizq = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnTrabajos = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAltaPeriodica = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCopiarDe = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnGuardarComo = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnFijarCita = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnEnviar = new Controles.IxraLix.MNSplitButton();
            this.mnuOpciones = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuConfiguracion = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlContenido.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mnSplitContainer)).BeginInit();
            this.mnSplitContainer.Panel1.SuspendLayout();
            this.mnSplitContainer.Panel2.SuspendLayout();
            this.mnSplitContainer.SuspendLayout();
            this.pnlCabecera.SuspendLayout();
            this.pnlPie.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabDatos)).BeginInit();
            this.tabDatos.SuspendLayout();
            this.tabContable.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelResumen.SuspendLayout();
            this.pnlInferior.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.pnlbtnder.SuspendLayout();
            this.pnlbtnizq.SuspendLayout();
            this.mnuOpciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.Add(this.mnSplitContainer);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(0, 0);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new System.Drawing.Size(984, 700);
            this.pnlContenido.TabIndex = 0;
            // 
            // mnSplitContainer
            // 
            this.mnSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.mnSplitContainer.Name = "mnSplitContainer";
            this.mnSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.mnSplitContainer.Panel1.Controls.Add(this.pnlCabecera);
            this.mnSplitContainer.Panel2.Controls.Add(this.pnlPie);
            this.mnSplitContainer.Size = new System.Drawing.Size(984, 700);
            this.mnSplitContainer.SplitterDistance = 330;
            this.mnSplitContainer.TabIndex = 0;
            // 
            // pnlCabecera
            // 
            this.pnlCabecera.AutoScroll = true;
            this.pnlCabecera.Controls.Add(this.pnlContenealsaTrasGenerales);
            this.pnlCabecera.Controls.Add(this.pnlDatosCliente);
            this.pnlCabecera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCabecera.Location = new System.Drawing.Point(0, 0);
            this.pnlCabecera.Name = "pnlCabecera";
            this.pnlCabecera.Size = new System.Drawing.Size(984, 330);
            this.pnlCabecera.TabIndex = 0;
            // 
            // pnlContenealsaTrasGenerales
            // 
            this.pnlContenealsaTrasGenerales.AutoSize = true;
            this.pnlContenealsaTrasGenerales.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlContenealsaTrasGenerales.Location = new System.Drawing.Point(0, 90);
            this.pnlContenealsaTrasGenerales.Name = "pnlContenealsaTrasGenerales";
            this.pnlContenealsaTrasGenerales.Size = new System.Drawing.Size(984, 240);
            this.pnlContenealsaTrasGenerales.TabIndex = 1;
            // 
            // pnlDatosCliente
            // 
            this.pnlDatosCliente.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDatosCliente.Location = new System.Drawing.Point(0, 0);
            this.pnlDatosCliente.Name = "pnlDatosCliente";
            this.pnlDatosCliente.Size = new System.Drawing.Size(984, 90);
            this.pnlDatosCliente.TabIndex = 0;
            // 
            // pnlPie
            // 
            this.pnlPie.Controls.Add(this.tabDatos);
            this.pnlPie.Controls.Add(this.panel3);
            this.pnlPie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPie.Location = new System.Drawing.Point(0, 0);
            this.pnlPie.Name = "pnlPie";
            this.pnlPie.Size = new System.Drawing.Size(984, 366);
            this.pnlPie.TabIndex = 0;
            // 
            // tabDatos
            // 
            this.tabDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabDatos.Location = new System.Drawing.Point(0, 0);
            this.tabDatos.Name = "tabDatos";
            this.tabDatos.Size = new System.Drawing.Size(984, 330);
            this.tabDatos.TabIndex = 0;
            this.tabDatos.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabConceptos,
            this.tabNotas,
            this.tabNotas2,
            this.tabNotas3,
            this.tabNotas4,
            this.tabNotas5,
            this.tabNotas6,
            this.tabActuacion,
            this.tabUsuarios,
            this.tabContactos,
            this.tabOtrosDatos,
            this.tabOtrosDatos2,
            this.tabDocumentos,
            this.tabContable,
            this.tabFormaCobro,
            this.tabDatosActualizacion,
            this.tabTerceros,
            this.tabFacturas,
            this.tabPrevisiones,
            this.tabAtencionCliente,
            this.tabOporRelacionadas,
            this.tabPerfil,
            this.tabActuacionCliente,
            this.tabOportunidades,
            this.tabProveedores,
            this.tabSaldosRecobros,
            this.tabResumenEconomico,
            this.tabRecursosTarea,
            this.tabOtrosIntervinientes});
            this.tabDatos.SelectedTabPage = this.tabConceptos;
            this.tabDatos.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabDatos_SelectedPageChanged);
            // 
            // tabConceptos
            // 
            this.tabConceptos.Name = "tabConceptos";
            this.tabConceptos.Size = new System.Drawing.Size(978, 302);
            this.tabConceptos.Tag = (int)pestañas.Conceptos;
            this.tabConceptos.Text = "Conceptos";
            // 
            // tabNotas
            // 
            this.tabNotas.Name = "tabNotas";
            this.tabNotas.Size = new System.Drawing.Size(978, 302);
            this.tabNotas.Text = "Notas";
            // 
            // tabNotas2
            // 
            this.tabNotas2.Name = "tabNotas2";
            this.tabNotas2.Size = new System.Drawing.Size(978, 302);
            this.tabNotas2.Text = "Notas 2";
            // 
            // tabNotas3
            // 
            this.tabNotas3.Name = "tabNotas3";
            this.tabNotas3.Size = new System.Drawing.Size(978, 302);
            this.tabNotas3.Text = "Notas 3";
            // 
            // tabNotas4
            // 
            this.tabNotas4.Name = "tabNotas4";
            this.tabNotas4.Size = new System.Drawing.Size(978, 302);
            this.tabNotas4.Text = "Notas 4";
            // 
            // tabNotas5
            // 
            this.tabNotas5.Name = "tabNotas5";
            this.tabNotas5.Size = new System.Drawing.Size(978, 302);
            this.tabNotas5.Text = "Notas 5";
            // 
            // tabNotas6
            // 
            this.tabNotas6.Name = "tabNotas6";
            this.tabNotas6.Size = new System.Drawing.Size(978, 302);
            this.tabNotas6.Text = "Notas 6";
            // 
            // tabActuacion
            // 
            this.tabActuacion.Name = "tabActuacion";
            this.tabActuacion.Size = new System.Drawing.Size(978, 302);
            this.tabActuacion.Tag = (int)pestañas.Actuacion;
            this.tabActuacion.Text = "Historial";
            // 
            // tabUsuarios
            // 
            this.tabUsuarios.Name = "tabUsuarios";
            this.tabUsuarios.Size = new System.Drawing.Size(978, 302);
            this.tabUsuarios.Tag = (int)pestañas.Usuarios;
            this.tabUsuarios.Text = "Usuarios";
            // 
            // tabContactos
            // 
            this.tabContactos.Name = "tabContactos";
            this.tabContactos.Size = new System.Drawing.Size(978, 302);
            this.tabContactos.Tag = (int)pestañas.Contactos;
            this.tabContactos.Text = "Contactos";
            // 
            // tabOtrosDatos
            // 
            this.tabOtrosDatos.Name = "tabOtrosDatos";
            this.tabOtrosDatos.Size = new System.Drawing.Size(978, 302);
            this.tabOtrosDatos.Text = "Otros Datos";
            // 
            // tabOtrosDatos2
            // 
            this.tabOtrosDatos2.Name = "tabOtrosDatos2";
            this.tabOtrosDatos2.Size = new System.Drawing.Size(978, 302);
            this.tabOtrosDatos2.Text = "Otros Datos 2";
            // 
            // tabDocumentos
            // 
            this.tabDocumentos.Name = "tabDocumentos";
            this.tabDocumentos.Size = new System.Drawing.Size(978, 302);
            this.tabDocumentos.Tag = (int)pestañas.Documentos;
            this.tabDocumentos.Text = "Documentos";
            // 
            // tabContable
            // 
            this.tabContable.Controls.Add(this.lblCtaIVA);
            this.tabContable.Controls.Add(this.ctaIVA);
            this.tabContable.Controls.Add(this.lblCtaIRPF);
            this.tabContable.Controls.Add(this.ctaIRPF);
            this.tabContable.Name = "tabContable";
            this.tabContable.Size = new System.Drawing.Size(978, 302);
            this.tabContable.Text = "Contable";
            // 
            // tabFormaCobro
            // 
            this.tabFormaCobro.Name = "tabFormaCobro";
            this.tabFormaCobro.Size = new System.Drawing.Size(978, 302);
            this.tabFormaCobro.Tag = (int)pestañas.FormaCobro;
            this.tabFormaCobro.Text = "Forma de Cobro";
            // 
            // tabDatosActualizacion
            // 
            this.tabDatosActualizacion.Name = "tabDatosActualizacion";
            this.tabDatosActualizacion.Size = new System.Drawing.Size(978, 302);
            this.tabDatosActualizacion.Tag = (int)pestañas.DatosActualizacion;
            this.tabDatosActualizacion.Text = "Datos de Uso";
            // 
            // tabTerceros
            // 
            this.tabTerceros.Name = "tabTerceros";
            this.tabTerceros.Size = new System.Drawing.Size(978, 302);
            this.tabTerceros.Tag = (int)pestañas.Terceros;
            this.tabTerceros.Text = "Terceros";
            // 
            // tabFacturas
            // 
            this.tabFacturas.Name = "tabFacturas";
            this.tabFacturas.Size = new System.Drawing.Size(978, 302);
            this.tabFacturas.Tag = (int)pestañas.Facturas;
            this.tabFacturas.Text = "Facturas";
            // 
            // tabPrevisiones
            // 
            this.tabPrevisiones.Name = "tabPrevisiones";
            this.tabPrevisiones.Size = new System.Drawing.Size(978, 302);
            this.tabPrevisiones.Tag = (int)pestañas.Previsiones;
            this.tabPrevisiones.Text = "Previsiones";
            // 
            // tabAtencionCliente
            // 
            this.tabAtencionCliente.Name = "tabAtencionCliente";
            this.tabAtencionCliente.Size = new System.Drawing.Size(978, 302);
            this.tabAtencionCliente.Tag = (int)pestañas.Tareas;
            this.tabAtencionCliente.Text = "Tareas";
            // 
            // tabOporRelacionadas
            // 
            this.tabOporRelacionadas.Name = "tabOporRelacionadas";
            this.tabOporRelacionadas.Size = new System.Drawing.Size(978, 302);
            this.tabOporRelacionadas.Tag = (int)pestañas.OporRelacionadas;
            this.tabOporRelacionadas.Text = "Relacionadas";
            // 
            // tabPerfil
            // 
            this.tabPerfil.Name = "tabPerfil";
            this.tabPerfil.Size = new System.Drawing.Size(978, 302);
            this.tabPerfil.Tag = (int)pestañas.Perfil;
            this.tabPerfil.Text = "Perfil";
            // 
            // tabActuacionCliente
            // 
            this.tabActuacionCliente.Name = "tabActuacionCliente";
            this.tabActuacionCliente.Size = new System.Drawing.Size(978, 302);
            this.tabActuacionCliente.Tag = (int)pestañas.HistorialCliente;
            this.tabActuacionCliente.Text = "Historial Cliente";
            // 
            // tabOportunidades
            // 
            this.tabOportunidades.Name = "tabOportunidades";
            this.tabOportunidades.Size = new System.Drawing.Size(978, 302);
            this.tabOportunidades.Tag = (int)pestañas.Oportunidades;
            this.tabOportunidades.Text = "Oportunidades";
            // 
            // tabProveedores
            // 
            this.tabProveedores.Name = "tabProveedores";
            this.tabProveedores.Size = new System.Drawing.Size(978, 302);
            this.tabProveedores.Tag = (int)pestañas.Proveedores;
            this.tabProveedores.Text = "Proveedores";
            // 
            // tabSaldosRecobros
            // 
            this.tabSaldosRecobros.Name = "tabSaldosRecobros";
            this.tabSaldosRecobros.Size = new System.Drawing.Size(978, 302);
            this.tabSaldosRecobros.Tag = (int)pestañas.SaldosRecobros;
            this.tabSaldosRecobros.Text = "Saldos";
            // 
            // tabResumenEconomico
            // 
            this.tabResumenEconomico.Name = "tabResumenEconomico";
            this.tabResumenEconomico.Size = new System.Drawing.Size(978, 302);
            this.tabResumenEconomico.Tag = (int)pestañas.ResumenEconomico;
            this.tabResumenEconomico.Text = "Resumen Económico";
            // 
            // tabRecursosTarea
            // 
            this.tabRecursosTarea.Name = "tabRecursosTarea";
            this.tabRecursosTarea.Size = new System.Drawing.Size(978, 302);
            this.tabRecursosTarea.Tag = (int)pestañas.Recursos;
            this.tabRecursosTarea.Text = "Recursos";
            // 
            // tabOtrosIntervinientes
            // 
            this.tabOtrosIntervinientes.Name = "tabOtrosIntervinientes";
            this.tabOtrosIntervinientes.Size = new System.Drawing.Size(978, 302);
            this.tabOtrosIntervinientes.Tag = (int)pestañas.OtrosIntervinientes;
            this.tabOtrosIntervinientes.Text = "Otros Intervinientes";
            // 
            // lblCtaIVA
            // 
            this.lblCtaIVA.AutoSize = true;
            this.lblCtaIVA.Location = new System.Drawing.Point(12, 18);
            this.lblCtaIVA.Name = "lblCtaIVA";
            this.lblCtaIVA.Size = new System.Drawing.Size(90, 13);
            this.lblCtaIVA.Text = "Cuenta de IVA";
            // 
            // lblCtaIRPF
            // 
            this.lblCtaIRPF.AutoSize = true;
            this.lblCtaIRPF.Location = new System.Drawing.Point(12, 50);
            this.lblCtaIRPF.Name = "lblCtaIRPF";
            this.lblCtaIRPF.Size = new System.Drawing.Size(90, 13);
            this.lblCtaIRPF.Text = "Cuenta de IRPF";
            // 
            // ctaIVA
            // 
            this.ctaIVA.Location = new System.Drawing.Point(110, 14);
            this.ctaIVA.Name = "ctaIVA";
            this.ctaIVA.Size = new System.Drawing.Size(400, 24);
            this.ctaIVA.TabIndex = 0;
            // 
            // ctaIRPF
            // 
            this.ctaIRPF.Location = new System.Drawing.Point(110, 46);
            this.ctaIRPF.Name = "ctaIRPF";
            this.ctaIRPF.Size = new System.Drawing.Size(400, 24);
            this.ctaIRPF.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panelResumen);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 330);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(984, 36);
            this.panel3.TabIndex = 1;
            // 
            // panelResumen
            // 
            this.panelResumen.Controls.Add(this.lblUnidadesResumen);
            this.panelResumen.Controls.Add(this.txtUnidadesResumen);
            this.panelResumen.Controls.Add(this.lblImportePrevistoResumen);
            this.panelResumen.Controls.Add(this.txtImportePrevistoResumen);
            this.panelResumen.Controls.Add(this.lblDctoResumen);
            this.panelResumen.Controls.Add(this.txtDctoResumen);
            this.panelResumen.Controls.Add(this.lblTotalDctoResumen);
            this.panelResumen.Controls.Add(this.txtTotalDctoResumen);
            this.panelResumen.Controls.Add(this.lblImporteVentaResumen);
            this.panelResumen.Controls.Add(this.txtImporteVentaResumen);
            this.panelResumen.Controls.Add(this.lblResumenTotal);
            this.panelResumen.Controls.Add(this.txtResumenTotal);
            this.panelResumen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelResumen.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.panelResumen.Location = new System.Drawing.Point(0, 0);
            this.panelResumen.Name = "panelResumen";
            this.panelResumen.Size = new System.Drawing.Size(984, 36);
            this.panelResumen.TabIndex = 0;
            // 
            // lblUnidadesResumen
            // 
            this.lblUnidadesResumen.AutoSize = true;
            this.lblUnidadesResumen.Margin = new System.Windows.Forms.Padding(12, 9, 3, 0);
            this.lblUnidadesResumen.Name = "lblUnidadesResumen";
            this.lblUnidadesResumen.Text = "Unidades";
            // 
            // txtUnidadesResumen
            // 
            this.txtUnidadesResumen.Name = "txtUnidadesResumen";
            this.txtUnidadesResumen.ReadOnly = true;
            this.txtUnidadesResumen.Size = new System.Drawing.Size(80, 20);
            this.txtUnidadesResumen.TabIndex = 0;
            this.txtUnidadesResumen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblImportePrevistoResumen
            // 
            this.lblImportePrevistoResumen.AutoSize = true;
            this.lblImportePrevistoResumen.Margin = new System.Windows.Forms.Padding(12, 9, 3, 0);
            this.lblImportePrevistoResumen.Name = "lblImportePrevistoResumen";
            this.lblImportePrevistoResumen.Text = "Previsto";
            // 
            // txtImportePrevistoResumen
            // 
            this.txtImportePrevistoResumen.Name = "txtImportePrevistoResumen";
            this.txtImportePrevistoResumen.ReadOnly = true;
            this.txtImportePrevistoResumen.Size = new System.Drawing.Size(80, 20);
            this.txtImportePrevistoResumen.TabIndex = 1;
            this.txtImportePrevistoResumen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblDctoResumen
            // 
            this.lblDctoResumen.AutoSize = true;
            this.lblDctoResumen.Margin = new System.Windows.Forms.Padding(12, 9, 3, 0);
            this.lblDctoResumen.Name = "lblDctoResumen";
            this.lblDctoResumen.Text = "% Dto.";
            // 
            // txtDctoResumen
            // 
            this.txtDctoResumen.Name = "txtDctoResumen";
            this.txtDctoResumen.ReadOnly = true;
            this.txtDctoResumen.Size = new System.Drawing.Size(80, 20);
            this.txtDctoResumen.TabIndex = 2;
            this.txtDctoResumen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTotalDctoResumen
            // 
            this.lblTotalDctoResumen.AutoSize = true;
            this.lblTotalDctoResumen.Margin = new System.Windows.Forms.Padding(12, 9, 3, 0);
            this.lblTotalDctoResumen.Name = "lblTotalDctoResumen";
            this.lblTotalDctoResumen.Text = "Total Dto.";
            // 
            // txtTotalDctoResumen
            // 
            this.txtTotalDctoResumen.Name = "txtTotalDctoResumen";
            this.txtTotalDctoResumen.ReadOnly = true;
            this.txtTotalDctoResumen.Size = new System.Drawing.Size(80, 20);
            this.txtTotalDctoResumen.TabIndex = 3;
            this.txtTotalDctoResumen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblImporteVentaResumen
            // 
            this.lblImporteVentaResumen.AutoSize = true;
            this.lblImporteVentaResumen.Margin = new System.Windows.Forms.Padding(12, 9, 3, 0);
            this.lblImporteVentaResumen.Name = "lblImporteVentaResumen";
            this.lblImporteVentaResumen.Text = "Importe";
            // 
            // txtImporteVentaResumen
            // 
            this.txtImporteVentaResumen.Name = "txtImporteVentaResumen";
            this.txtImporteVentaResumen.ReadOnly = true;
            this.txtImporteVentaResumen.Size = new System.Drawing.Size(80, 20);
            this.txtImporteVentaResumen.TabIndex = 4;
            this.txtImporteVentaResumen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblResumenTotal
            // 
            this.lblResumenTotal.AutoSize = true;
            this.lblResumenTotal.Margin = new System.Windows.Forms.Padding(12, 9, 3, 0);
            this.lblResumenTotal.Name = "lblResumenTotal";
            this.lblResumenTotal.Text = "Total";
            // 
            // txtResumenTotal
            // 
            this.txtResumenTotal.Name = "txtResumenTotal";
            this.txtResumenTotal.ReadOnly = true;
            this.txtResumenTotal.Size = new System.Drawing.Size(80, 20);
            this.txtResumenTotal.TabIndex = 5;
            this.txtResumenTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // pnlInferior
            // 
            this.pnlInferior.Controls.Add(this.pnlBotones);
            this.pnlInferior.Controls.Add(this.pnlSeparador);
            this.pnlInferior.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlInferior.Location = new System.Drawing.Point(0, 700);
            this.pnlInferior.Name = "pnlInferior";
            this.pnlInferior.Size = new System.Drawing.Size(984, 44);
            this.pnlInferior.TabIndex = 1;
            // 
            // pnlSeparador
            // 
            this.pnlSeparador.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pnlSeparador.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSeparador.Location = new System.Drawing.Point(0, 0);
            this.pnlSeparador.Name = "pnlSeparador";
            this.pnlSeparador.Size = new System.Drawing.Size(984, 1);
            this.pnlSeparador.TabIndex = 0;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.pnlbtnizq);
            this.pnlBotones.Controls.Add(this.pnlbtnder);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBotones.Location = new System.Drawing.Point(0, 1);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(984, 43);
            this.pnlBotones.TabIndex = 1;
            // 
            // pnlbtnder
            // 
            this.pnlbtnder.AutoSize = true;
            this.pnlbtnder.Controls.Add(this.btnCancelar);
            this.pnlbtnder.Controls.Add(this.btnAceptar);
            this.pnlbtnder.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlbtnder.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlbtnder.Name = "pnlbtnder";
            this.pnlbtnder.TabIndex = 1;
            // 
            // pnlbtnizq
            // 
            this.pnlbtnizq.Controls.Add(this.btnEnviar);
            this.pnlbtnizq.Controls.Add(this.btnTrabajos);
            this.pnlbtnizq.Controls.Add(this.btnAltaPeriodica);
            this.pnlbtnizq.Controls.Add(this.btnCopiarDe);
            this.pnlbtnizq.Controls.Add(this.btnGuardarComo);
            this.pnlbtnizq.Controls.Add(this.btnFijarCita);
            this.pnlbtnizq.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlbtnizq.Name = "pnlbtnizq";
            this.pnlbtnizq.TabIndex = 0;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(100, 30);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(100, 30);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnTrabajos
            // 
            this.btnTrabajos.Name = "btnTrabajos";
            this.btnTrabajos.Size = new System.Drawing.Size(100, 30);
            this.btnTrabajos.TabIndex = 2;
            this.btnTrabajos.Text = "Trabajos";
            this.btnTrabajos.Click += new System.EventHandler(this.btnTrabajos_Click);
            // 
            // btnAltaPeriodica
            // 
            this.btnAltaPeriodica.Name = "btnAltaPeriodica";
            this.btnAltaPeriodica.Size = new System.Drawing.Size(100, 30);
            this.btnAltaPeriodica.TabIndex = 3;
            this.btnAltaPeriodica.Text = "Alta periódica";
            this.btnAltaPeriodica.Click += new System.EventHandler(this.btnAltaPeriodica_Click);
            // 
            // btnCopiarDe
            // 
            this.btnCopiarDe.Name = "btnCopiarDe";
            this.btnCopiarDe.Size = new System.Drawing.Size(100, 30);
            this.btnCopiarDe.TabIndex = 4;
            this.btnCopiarDe.Text = "Copiar de";
            this.btnCopiarDe.Click += new System.EventHandler(this.btnCopiarDe_Click);
            // 
            // btnGuardarComo
            // 
            this.btnGuardarComo.Name = "btnGuardarComo";
            this.btnGuardarComo.Size = new System.Drawing.Size(100, 30);
            this.btnGuardarComo.TabIndex = 5;
            this.btnGuardarComo.Text = "Guardar como";
            this.btnGuardarComo.Click += new System.EventHandler(this.btnGuardarComo_Click);
            // 
            // btnFijarCita
            // 
            this.btnFijarCita.Name = "btnFijarCita";
            this.btnFijarCita.Size = new System.Drawing.Size(100, 30);
            this.btnFijarCita.TabIndex = 6;
            this.btnFijarCita.Text = "Fijar cita";
            this.btnFijarCita.Click += new System.EventHandler(this.btnFijarCita_Click);
            // 
            // btnEnviar
            // 
            this.btnEnviar.Name = "btnEnviar";
            this.btnEnviar.Size = new System.Drawing.Size(100, 30);
            this.btnEnviar.TabIndex = 7;
            this.btnEnviar.Text = "Opciones";
            this.btnGuardarComo.Visible = false;
            this.btnCopiarDe.Visible = false;
            // 
            // mnuOpciones
            // 
            this.mnuOpciones.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuConfiguracion});
            this.mnuOpciones.Name = "mnuOpciones";
            // 
            // mnuConfiguracion
            // 
            this.mnuConfiguracion.Name = "mnuConfiguracion";
            this.mnuConfiguracion.Text = "Configuraciones Iniciales";
            this.mnuConfiguracion.Click += new System.EventHandler(this.mnuConfiguracion_Click);
            // 
            // frmEditarOportunidad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 744);
            this.ContextMenuStrip = this.mnuOpciones;
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.pnlInferior);
            this.Name = "frmEditarOportunidad";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Oportunidad";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEditarOportunidad_FormClosing);
            this.Load += new System.EventHandler(this.frmEditarOportunidad_Load);
            this.pnlContenido.ResumeLayout(false);
            this.mnSplitContainer.Panel1.ResumeLayout(false);
            this.mnSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mnSplitContainer)).EndInit();
            this.mnSplitContainer.ResumeLayout(false);
            this.pnlCabecera.ResumeLayout(false);
            this.pnlCabecera.PerformLayout();
            this.pnlPie.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabDatos)).EndInit();
            this.tabDatos.ResumeLayout(false);
            this.tabContable.ResumeLayout(false);
            this.tabContable.PerformLayout();
            this.panelResumen.ResumeLayout(false);
            this.panelResumen.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.pnlbtnder.ResumeLayout(false);
            this.pnlbtnizq.ResumeLayout(false);
            this.pnlBotones.ResumeLayout(false);
            this.pnlBotones.PerformLayout();
            this.pnlInferior.ResumeLayout(false);
            this.mnuOpciones.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlContenido;
        private Controles.IxraLix.MNSplitContainer mnSplitContainer;
        private System.Windows.Forms.Panel pnlCabecera;
        private System.Windows.Forms.Panel pnlContenealsaTrasGenerales;
        private Comun.Oportunidades.Paneles.pnlDatosCliente pnlDatosCliente;
        private System.Windows.Forms.Panel pnlPie;
        private Controles.IxraLix.MNTabControl tabDatos;
        private DevExpress.XtraTab.XtraTabPage tabConceptos;
        private DevExpress.XtraTab.XtraTabPage tabNotas;
        private DevExpress.XtraTab.XtraTabPage tabNotas2;
        private DevExpress.XtraTab.XtraTabPage tabNotas3;
        private DevExpress.XtraTab.XtraTabPage tabNotas4;
        private DevExpress.XtraTab.XtraTabPage tabNotas5;
        private DevExpress.XtraTab.XtraTabPage tabNotas6;
        private DevExpress.XtraTab.XtraTabPage tabActuacion;
        private DevExpress.XtraTab.XtraTabPage tabUsuarios;
        private DevExpress.XtraTab.XtraTabPage tabContactos;
        private DevExpress.XtraTab.XtraTabPage tabOtrosDatos;
        private DevExpress.XtraTab.XtraTabPage tabOtrosDatos2;
        private DevExpress.XtraTab.XtraTabPage tabDocumentos;
        private DevExpress.XtraTab.XtraTabPage tabContable;
        private DevExpress.XtraTab.XtraTabPage tabFormaCobro;
        private DevExpress.XtraTab.XtraTabPage tabDatosActualizacion;
        private DevExpress.XtraTab.XtraTabPage tabTerceros;
        private DevExpress.XtraTab.XtraTabPage tabFacturas;
        private DevExpress.XtraTab.XtraTabPage tabPrevisiones;
        private DevExpress.XtraTab.XtraTabPage tabAtencionCliente;
        private DevExpress.XtraTab.XtraTabPage tabOporRelacionadas;
        private DevExpress.XtraTab.XtraTabPage tabPerfil;
        private DevExpress.XtraTab.XtraTabPage tabActuacionCliente;
        private DevExpress.XtraTab.XtraTabPage tabOportunidades;
        private DevExpress.XtraTab.XtraTabPage tabProveedores;
        private DevExpress.XtraTab.XtraTabPage tabSaldosRecobros;
        private DevExpress.XtraTab.XtraTabPage tabResumenEconomico;
        private DevExpress.XtraTab.XtraTabPage tabRecursosTarea;
        private DevExpress.XtraTab.XtraTabPage tabOtrosIntervinientes;
        private Comun.Seleccion.ctrlSeleccionCuentaContable ctaIVA;
        private Comun.Seleccion.ctrlSeleccionCuentaContable ctaIRPF;
        private System.Windows.Forms.Label lblCtaIVA;
        private System.Windows.Forms.Label lblCtaIRPF;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.FlowLayoutPanel panelResumen;
        private System.Windows.Forms.Label lblUnidadesResumen;
        private Controles.NumericTextBox txtUnidadesResumen;
        private System.Windows.Forms.Label lblImportePrevistoResumen;
        private Controles.NumericTextBox txtImportePrevistoResumen;
        private System.Windows.Forms.Label lblDctoResumen;
        private Controles.NumericTextBox txtDctoResumen;
        private System.Windows.Forms.Label lblTotalDctoResumen;
        private Controles.NumericTextBox txtTotalDctoResumen;
        private System.Windows.Forms.Label lblImporteVentaResumen;
        private Controles.NumericTextBox txtImporteVentaResumen;
        private System.Windows.Forms.Label lblResumenTotal;
        private Controles.NumericTextBox txtResumenTotal;
        private System.Windows.Forms.Panel pnlInferior;
        private System.Windows.Forms.Panel pnlSeparador;
        private System.Windows.Forms.Panel pnlBotones;
        private System.Windows.Forms.FlowLayoutPanel pnlbtnder;
        private System.Windows.Forms.FlowLayoutPanel pnlbtnizq;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnTrabajos;
        private Controles.IxraLix.DaltaVia_WinForms btnAltaPeriodica;
        private Controles.IxraLix.DaltaVia_WinForms btnCopiarDe;
        private Controles.IxraLix.DaltaVia_WinForms btnGuardarComo;
        private Controles.IxraLix.DaltaVia_WinForms btnFijarCita;
        private Controles.IxraLix.MNSplitButton btnEnviar;
        private System.Windows.Forms.ContextMenuStrip mnuOpciones;
        private System.Windows.Forms.ToolStripMenuItem mnuConfiguracion;
    }
}
