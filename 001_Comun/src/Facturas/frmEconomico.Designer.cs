namespace Comun.Facturas
{
    partial class frmEconomico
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
            this.pnlContenido = new System.Windows.Forms.Panel();
            this.tabPrincipal = new Controles.IxraLix.MNTabControl();
            this.tabCobros = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPrevCobro = new Comun.Facturas.Pestañas.pnlPrevCobro();
            this.tabPendiente = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlConceptosPendientes = new Comun.Facturas.Pestañas.pnlConceptos();
            this.tabFacturas = new DevExpress.XtraTab.XtraTabPage();
            this.pnlFacturas = new Comun.Facturas.Pestañas.pnlFacturas();
            this.tabProformas = new DevExpress.XtraTab.XtraTabPage();
            this.pnlProformas = new Comun.Facturas.Pestañas.pnlFacturas();
            this.tabAlbaranes = new DevExpress.XtraTab.XtraTabPage();
            this.pnlAlbaranes = new Comun.Facturas.Pestañas.pnlFacturas();
            this.tabPedidos = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPedidos = new Comun.Facturas.Pestañas.pnlFacturas();
            this.tabPresupuestos = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPresupuestos = new Comun.Facturas.Pestañas.pnlFacturas();
            this.tabOrdenesTrabajo = new DevExpress.XtraTab.XtraTabPage();
            this.pnlOrdenesTrabajo = new Comun.Facturas.Pestañas.pnlFacturas();
            this.tabPrevias = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlPrevias = new pnlPrevias();
            this.tabPrevias1 = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlPrevias1 = new pnlPrevias();
            this.tabPrevias2 = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlPrevias2 = new pnlPrevias();
            this.tabPrevias3 = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlPrevias3 = new pnlPrevias();
            this.tabSaldos = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlSaldos = new Comun.Facturas.Pestañas.pnlConceptos();
            this.tabResumenEconomico = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlPestañaResumenEconomico1 = new Comun.Clientes.Pestañas.pnlPestañaResumenEconomico();
            this.tabComisiones = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlPestañaComisiones = new Comun.Comisiones.Pestañas.pnlPestañaComisiones();
            this.tabSaldosRecobrosEconomico = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlSaldosRecobros = new pnlPrevias();
            this.mnuConfig = new System.Windows.Forms.ContextMenuStrip();
            this.configuracionesInicialesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigPestañas = new System.Windows.Forms.ToolStripMenuItem();
            this.configuracionesAvanzadasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIrEconomico = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImportarActus = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRenombrarPestana = new System.Windows.Forms.ContextMenuStrip();
            this.cambiarNombrePestañaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlContenido.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).BeginInit();
            this.tabPrincipal.SuspendLayout();
            this.tabCobros.SuspendLayout();
            this.tabPendiente.SuspendLayout();
            this.tabFacturas.SuspendLayout();
            this.tabProformas.SuspendLayout();
            this.tabAlbaranes.SuspendLayout();
            this.tabPedidos.SuspendLayout();
            this.tabPresupuestos.SuspendLayout();
            this.tabOrdenesTrabajo.SuspendLayout();
            this.tabPrevias.SuspendLayout();
            this.tabPrevias1.SuspendLayout();
            this.tabPrevias2.SuspendLayout();
            this.tabPrevias3.SuspendLayout();
            this.tabSaldos.SuspendLayout();
            this.tabResumenEconomico.SuspendLayout();
            this.tabComisiones.SuspendLayout();
            this.tabSaldosRecobrosEconomico.SuspendLayout();
            this.mnuConfig.SuspendLayout();
            this.mnuRenombrarPestana.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.Add(this.tabPrincipal);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(10, 4);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new System.Drawing.Size(974, 515);
            this.pnlContenido.TabIndex = 2;
            // 
            // tabPrincipal
            // 
            this.tabPrincipal.AllowDrop = true;
            this.tabPrincipal.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tabPrincipal.Appearance.BorderColor = System.Drawing.Color.LightGray;
            this.tabPrincipal.Appearance.Options.UseBackColor = true;
            this.tabPrincipal.Appearance.Options.UseBorderColor = true;
            this.tabPrincipal.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabPrincipal.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabPrincipal.ClaveRegistro = "Comun\\Facturas\\frmEconomico\\tabPrincipal";
            this.tabPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPrincipal.Location = new System.Drawing.Point(0, 0);
            this.tabPrincipal.LookAndFeel.SkinName = "WelleToBotones";
            this.tabPrincipal.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabPrincipal.Name = "tabPrincipal";
            this.tabPrincipal.SelectedTabPage = this.tabCobros;
            this.tabPrincipal.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.tabPrincipal.Size = new System.Drawing.Size(974, 515);
            this.tabPrincipal.TabIndex = 0;
            this.tabPrincipal.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPendiente,
            this.tabFacturas,
            this.tabProformas,
            this.tabCobros,
            this.tabAlbaranes,
            this.tabPedidos,
            this.tabPresupuestos,
            this.tabOrdenesTrabajo,
            this.tabPrevias,
            this.tabPrevias1,
            this.tabPrevias2,
            this.tabPrevias3,
            this.tabSaldos,
            this.tabResumenEconomico,
            this.tabComisiones,
            this.tabSaldosRecobrosEconomico});
            this.tabPrincipal.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tabPrincipal_MouseClick);
            // 
            // tabCobros
            // 
            this.tabCobros.Controls.Add(this.pnlPrevCobro);
            this.tabCobros.Name = "tabCobros";
            this.tabCobros.Size = new System.Drawing.Size(974, 485);
            this.tabCobros.Tag = "0";
            this.tabCobros.Text = "Cobros";
            // 
            // pnlPrevCobro
            // 
            this.pnlPrevCobro.AutoSize = true;
            this.pnlPrevCobro.BackColor = System.Drawing.Color.White;
            this.pnlPrevCobro.CobroCambiado = false;
            this.pnlPrevCobro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrevCobro.EstiloBotones = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
            this.pnlPrevCobro.Location = new System.Drawing.Point(0, 0);
            this.pnlPrevCobro.MostrarBordes = true;
            this.pnlPrevCobro.MostrarBuscador = true;
            this.pnlPrevCobro.MostrarOpcionListadoMasPestañas = true;
            this.pnlPrevCobro.Name = "pnlPrevCobro";
            this.pnlPrevCobro.posicionPnlBotones = Comun.Auxiliar.Disenho.PosicionPnlBotones.Inferior;
            this.pnlPrevCobro.Size = new System.Drawing.Size(974, 485);
            this.pnlPrevCobro.TabIndex = 0;
            // 
            // tabPendiente
            // 
            this.tabPendiente.Controls.Add(this.pnlConceptosPendientes);
            this.tabPendiente.Name = "tabPendiente";
            this.tabPendiente.Size = new System.Drawing.Size(974, 485);
            this.tabPendiente.Tag = "11";
            this.tabPendiente.Text = "Pendientes de Facturar";
            this.tabPendiente.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlConceptosPendientes
            // 
            this.pnlConceptosPendientes.cliente = null;
            this.pnlConceptosPendientes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlConceptosPendientes.EstiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
            this.pnlConceptosPendientes.FechaAntiguaConcepto = new System.DateTime(2019, 11, 4, 0, 0, 0, 0);
            this.pnlConceptosPendientes.FechaCambiadaConcepto = false;
            this.pnlConceptosPendientes.Location = new System.Drawing.Point(0, 0);
            this.pnlConceptosPendientes.MostrarBuscador = true;
            this.pnlConceptosPendientes.Name = "pnlConceptosPendientes";
            this.pnlConceptosPendientes.Size = new System.Drawing.Size(974, 485);
            this.pnlConceptosPendientes.TabIndex = 0;
            // 
            // tabFacturas
            // 
            this.tabFacturas.Controls.Add(this.pnlFacturas);
            this.tabFacturas.Name = "tabFacturas";
            this.tabFacturas.Size = new System.Drawing.Size(974, 485);
            this.tabFacturas.Tag = "1";
            this.tabFacturas.Text = "Facturas";
            // 
            // pnlFacturas
            // 
            this.pnlFacturas.BackColor = System.Drawing.Color.White;
            this.pnlFacturas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFacturas.EstiloBotones = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
            this.pnlFacturas.Location = new System.Drawing.Point(0, 0);
            this.pnlFacturas.MostrarBordes = true;
            this.pnlFacturas.MostrarBuscador = true;
            this.pnlFacturas.MostrarIndicadores = true;
            this.pnlFacturas.MostrarOpcionListadoMasPestañas = true;
            this.pnlFacturas.Name = "pnlFacturas";
            this.pnlFacturas.Size = new System.Drawing.Size(974, 485);
            this.pnlFacturas.TabIndex = 0;
            // 
            // tabProformas
            // 
            this.tabProformas.Controls.Add(this.pnlProformas);
            this.tabProformas.Name = "tabProformas";
            this.tabProformas.Size = new System.Drawing.Size(974, 485);
            this.tabProformas.Tag = "2";
            this.tabProformas.Text = "Proformas";
            // 
            // pnlProformas
            // 
            this.pnlProformas.BackColor = System.Drawing.Color.White;
            this.pnlProformas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProformas.EstiloBotones = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
            this.pnlProformas.Location = new System.Drawing.Point(0, 0);
            this.pnlProformas.MostrarBordes = true;
            this.pnlProformas.MostrarBuscador = true;
            this.pnlProformas.MostrarIndicadores = true;
            this.pnlProformas.MostrarOpcionListadoMasPestañas = true;
            this.pnlProformas.Name = "pnlProformas";
            this.pnlProformas.Size = new System.Drawing.Size(974, 485);
            this.pnlProformas.TabIndex = 1;
            // 
            // tabAlbaranes
            // 
            this.tabAlbaranes.Controls.Add(this.pnlAlbaranes);
            this.tabAlbaranes.Name = "tabAlbaranes";
            this.tabAlbaranes.Size = new System.Drawing.Size(974, 485);
            this.tabAlbaranes.Tag = "3";
            this.tabAlbaranes.Text = "Albaranes";
            // 
            // pnlAlbaranes
            // 
            this.pnlAlbaranes.BackColor = System.Drawing.Color.White;
            this.pnlAlbaranes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAlbaranes.EstiloBotones = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
            this.pnlAlbaranes.Location = new System.Drawing.Point(0, 0);
            this.pnlAlbaranes.MostrarBordes = true;
            this.pnlAlbaranes.MostrarBuscador = true;
            this.pnlAlbaranes.MostrarIndicadores = true;
            this.pnlAlbaranes.MostrarOpcionListadoMasPestañas = true;
            this.pnlAlbaranes.Name = "pnlAlbaranes";
            this.pnlAlbaranes.Size = new System.Drawing.Size(974, 485);
            this.pnlAlbaranes.TabIndex = 1;
            // 
            // tabPedidos
            // 
            this.tabPedidos.Controls.Add(this.pnlPedidos);
            this.tabPedidos.Name = "tabPedidos";
            this.tabPedidos.Size = new System.Drawing.Size(974, 485);
            this.tabPedidos.Tag = "4";
            this.tabPedidos.Text = "Pedidos";
            // 
            // pnlPedidos
            // 
            this.pnlPedidos.BackColor = System.Drawing.Color.White;
            this.pnlPedidos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPedidos.EstiloBotones = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
            this.pnlPedidos.Location = new System.Drawing.Point(0, 0);
            this.pnlPedidos.MostrarBordes = true;
            this.pnlPedidos.MostrarBuscador = true;
            this.pnlPedidos.MostrarIndicadores = true;
            this.pnlPedidos.MostrarOpcionListadoMasPestañas = true;
            this.pnlPedidos.Name = "pnlPedidos";
            this.pnlPedidos.Size = new System.Drawing.Size(974, 485);
            this.pnlPedidos.TabIndex = 1;
            // 
            // tabPresupuestos
            // 
            this.tabPresupuestos.Controls.Add(this.pnlPresupuestos);
            this.tabPresupuestos.Name = "tabPresupuestos";
            this.tabPresupuestos.Size = new System.Drawing.Size(974, 485);
            this.tabPresupuestos.Tag = "5";
            this.tabPresupuestos.Text = "Presupuestos";
            // 
            // pnlPresupuestos
            // 
            this.pnlPresupuestos.BackColor = System.Drawing.Color.White;
            this.pnlPresupuestos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPresupuestos.EstiloBotones = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
            this.pnlPresupuestos.Location = new System.Drawing.Point(0, 0);
            this.pnlPresupuestos.MostrarBordes = true;
            this.pnlPresupuestos.MostrarBuscador = true;
            this.pnlPresupuestos.MostrarIndicadores = true;
            this.pnlPresupuestos.MostrarOpcionListadoMasPestañas = true;
            this.pnlPresupuestos.Name = "pnlPresupuestos";
            this.pnlPresupuestos.Size = new System.Drawing.Size(974, 485);
            this.pnlPresupuestos.TabIndex = 1;
            // 
            // tabOrdenesTrabajo
            // 
            this.tabOrdenesTrabajo.Controls.Add(this.pnlOrdenesTrabajo);
            this.tabOrdenesTrabajo.Name = "tabOrdenesTrabajo";
            this.tabOrdenesTrabajo.Size = new System.Drawing.Size(974, 485);
            this.tabOrdenesTrabajo.Tag = "6";
            this.tabOrdenesTrabajo.Text = "Órdenes de Trabajo";
            // 
            // pnlOrdenesTrabajo
            // 
            this.pnlOrdenesTrabajo.BackColor = System.Drawing.Color.White;
            this.pnlOrdenesTrabajo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOrdenesTrabajo.EstiloBotones = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
            this.pnlOrdenesTrabajo.Location = new System.Drawing.Point(0, 0);
            this.pnlOrdenesTrabajo.MostrarBordes = true;
            this.pnlOrdenesTrabajo.MostrarBuscador = true;
            this.pnlOrdenesTrabajo.MostrarIndicadores = true;
            this.pnlOrdenesTrabajo.MostrarOpcionListadoMasPestañas = true;
            this.pnlOrdenesTrabajo.Name = "pnlOrdenesTrabajo";
            this.pnlOrdenesTrabajo.Size = new System.Drawing.Size(974, 485);
            this.pnlOrdenesTrabajo.TabIndex = 1;
            // 
            // tabPrevias
            // 
            this.tabPrevias.Controls.Add(this.pnlPrevias);
            this.tabPrevias.Name = "tabPrevias";
            this.tabPrevias.Size = new System.Drawing.Size(974, 485);
            this.tabPrevias.Tag = "7";
            this.tabPrevias.Text = "Previas";
            this.tabPrevias.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlPrevias
            // 
            this.pnlPrevias.BackColor = System.Drawing.SystemColors.Window;
            this.pnlPrevias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrevias.Location = new System.Drawing.Point(0, 0);
            this.pnlPrevias.Name = "pnlPrevias";
            this.pnlPrevias.Size = new System.Drawing.Size(974, 485);
            this.pnlPrevias.TabIndex = 0;
            // 
            // tabPrevias1
            // 
            this.tabPrevias1.Controls.Add(this.pnlPrevias1);
            this.tabPrevias1.Name = "tabPrevias1";
            this.tabPrevias1.Size = new System.Drawing.Size(974, 485);
            this.tabPrevias1.Tag = "8";
            this.tabPrevias1.Text = "Previas1";
            this.tabPrevias1.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlPrevias1
            // 
            this.pnlPrevias1.BackColor = System.Drawing.SystemColors.Window;
            this.pnlPrevias1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrevias1.Location = new System.Drawing.Point(0, 0);
            this.pnlPrevias1.Name = "pnlPrevias1";
            this.pnlPrevias1.Size = new System.Drawing.Size(974, 485);
            this.pnlPrevias1.TabIndex = 0;
            // 
            // tabPrevias2
            // 
            this.tabPrevias2.Controls.Add(this.pnlPrevias2);
            this.tabPrevias2.Name = "tabPrevias2";
            this.tabPrevias2.Size = new System.Drawing.Size(974, 485);
            this.tabPrevias2.Tag = "9";
            this.tabPrevias2.Text = "Previas2";
            this.tabPrevias2.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlPrevias2
            // 
            this.pnlPrevias2.BackColor = System.Drawing.SystemColors.Window;
            this.pnlPrevias2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrevias2.Location = new System.Drawing.Point(0, 0);
            this.pnlPrevias2.Name = "pnlPrevias2";
            this.pnlPrevias2.Size = new System.Drawing.Size(974, 485);
            this.pnlPrevias2.TabIndex = 0;
            // 
            // tabPrevias3
            // 
            this.tabPrevias3.Controls.Add(this.pnlPrevias3);
            this.tabPrevias3.Name = "tabPrevias3";
            this.tabPrevias3.Size = new System.Drawing.Size(974, 485);
            this.tabPrevias3.Tag = "10";
            this.tabPrevias3.Text = "Previas3";
            this.tabPrevias3.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlPrevias3
            // 
            this.pnlPrevias3.BackColor = System.Drawing.SystemColors.Window;
            this.pnlPrevias3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrevias3.Location = new System.Drawing.Point(0, 0);
            this.pnlPrevias3.Name = "pnlPrevias3";
            this.pnlPrevias3.Size = new System.Drawing.Size(974, 485);
            this.pnlPrevias3.TabIndex = 0;
            // 
            // tabSaldos
            // 
            this.tabSaldos.Controls.Add(this.pnlSaldos);
            this.tabSaldos.Name = "tabSaldos";
            this.tabSaldos.Size = new System.Drawing.Size(974, 485);
            this.tabSaldos.Tag = "12";
            this.tabSaldos.Text = "Saldos";
            this.tabSaldos.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlSaldos
            // 
            this.pnlSaldos.cliente = null;
            this.pnlSaldos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSaldos.EstiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
            this.pnlSaldos.FechaAntiguaConcepto = new System.DateTime(2019, 11, 4, 0, 0, 0, 0);
            this.pnlSaldos.FechaCambiadaConcepto = false;
            this.pnlSaldos.Location = new System.Drawing.Point(0, 0);
            this.pnlSaldos.MostrarBuscador = true;
            this.pnlSaldos.Name = "pnlSaldos";
            this.pnlSaldos.Size = new System.Drawing.Size(974, 485);
            this.pnlSaldos.TabIndex = 0;
            // 
            // tabResumenEconomico
            // 
            this.tabResumenEconomico.Controls.Add(this.pnlPestañaResumenEconomico1);
            this.tabResumenEconomico.Name = "tabResumenEconomico";
            this.tabResumenEconomico.Size = new System.Drawing.Size(974, 485);
            this.tabResumenEconomico.Tag = "13";
            this.tabResumenEconomico.Text = "Resumen Económico";
            this.tabResumenEconomico.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlPestañaResumenEconomico1
            // 
            this.pnlPestañaResumenEconomico1.Location = new System.Drawing.Point(4, 22);
            this.pnlPestañaResumenEconomico1.MinimumSize = new System.Drawing.Size(720, 210);
            this.pnlPestañaResumenEconomico1.Name = "pnlPestañaResumenEconomico1";
            this.pnlPestañaResumenEconomico1.Size = new System.Drawing.Size(1915, 557);
            this.pnlPestañaResumenEconomico1.TabIndex = 0;
            // 
            // tabComisiones
            // 
            this.tabComisiones.Controls.Add(this.pnlPestañaComisiones);
            this.tabComisiones.Name = "tabComisiones";
            this.tabComisiones.Size = new System.Drawing.Size(974, 485);
            this.tabComisiones.Tag = "14";
            this.tabComisiones.Text = "Comisiones";
            this.tabComisiones.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlPestañaComisiones
            // 
            this.pnlPestañaComisiones.BackColor = System.Drawing.SystemColors.Window;
            this.pnlPestañaComisiones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaComisiones.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaComisiones.Name = "pnlPestañaComisiones";
            this.pnlPestañaComisiones.Size = new System.Drawing.Size(974, 485);
            this.pnlPestañaComisiones.TabIndex = 0;
            // 
            // tabSaldosRecobrosEconomico
            // 
            this.tabSaldosRecobrosEconomico.Controls.Add(this.pnlSaldosRecobros);
            this.tabSaldosRecobrosEconomico.Name = "tabSaldosRecobrosEconomico";
            this.tabSaldosRecobrosEconomico.Size = new System.Drawing.Size(974, 485);
            this.tabSaldosRecobrosEconomico.Tag = "15";
            this.tabSaldosRecobrosEconomico.Text = "Saldos Recobros";
            this.tabSaldosRecobrosEconomico.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlSaldosRecobros
            // 
            this.pnlSaldosRecobros.BackColor = System.Drawing.SystemColors.Window;
            this.pnlSaldosRecobros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSaldosRecobros.Location = new System.Drawing.Point(0, 0);
            this.pnlSaldosRecobros.Name = "pnlSaldosRecobros";
            this.pnlSaldosRecobros.Size = new System.Drawing.Size(974, 485);
            this.pnlSaldosRecobros.TabIndex = 0;
            // 
            // mnuConfig
            // 
            this.mnuConfig.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configuracionesInicialesToolStripMenuItem,
            this.configuracionesAvanzadasToolStripMenuItem});
            this.mnuConfig.Name = "mnuConfig";
            this.mnuConfig.Size = new System.Drawing.Size(221, 70);
            // 
            // configuracionesInicialesToolStripMenuItem
            // 
            this.configuracionesInicialesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuConfigPestañas});
            this.configuracionesInicialesToolStripMenuItem.Name = "configuracionesInicialesToolStripMenuItem";
            this.configuracionesInicialesToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.configuracionesInicialesToolStripMenuItem.Text = "Configuraciones Iniciales";
            // 
            // mnuConfigPestañas
            // 
            this.mnuConfigPestañas.Name = "mnuConfigPestañas";
            this.mnuConfigPestañas.Size = new System.Drawing.Size(120, 22);
            this.mnuConfigPestañas.Text = "Pestañas";
            this.mnuConfigPestañas.Click += new System.EventHandler(this.mnuConfigPestañas_Click);
            // 
            // configuracionesAvanzadasToolStripMenuItem
            // 
            this.configuracionesAvanzadasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuIrEconomico,
            this.mnuImportarActus});
            this.configuracionesAvanzadasToolStripMenuItem.Name = "configuracionesAvanzadasToolStripMenuItem";
            this.configuracionesAvanzadasToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.configuracionesAvanzadasToolStripMenuItem.Text = "Configuraciones Avanzadas";
            // 
            // mnuIrEconomico
            // 
            this.mnuIrEconomico.Name = "mnuIrEconomico";
            this.mnuIrEconomico.Size = new System.Drawing.Size(212, 22);
            this.mnuIrEconomico.Text = "Configuración Económica";
            this.mnuIrEconomico.Click += new System.EventHandler(this.mnuIrEconomico_Click);
            // 
            // mnuImportarActus
            // 
            this.mnuImportarActus.Name = "mnuImportarActus";
            this.mnuImportarActus.Size = new System.Drawing.Size(212, 22);
            this.mnuImportarActus.Text = "Importar Actuaciones";
            this.mnuImportarActus.Visible = false;
            this.mnuImportarActus.Click += new System.EventHandler(this.mnuImportarActus_Click);
            // 
            // mnuRenombrarPestana
            // 
            this.mnuRenombrarPestana.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cambiarNombrePestañaToolStripMenuItem});
            this.mnuRenombrarPestana.Name = "contextRenombrarPestana";
            this.mnuRenombrarPestana.Size = new System.Drawing.Size(211, 26);
            // 
            // cambiarNombrePestañaToolStripMenuItem
            // 
            this.cambiarNombrePestañaToolStripMenuItem.Name = "cambiarNombrePestañaToolStripMenuItem";
            this.cambiarNombrePestañaToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.cambiarNombrePestañaToolStripMenuItem.Text = "Cambiar Nombre Pestaña";
            this.cambiarNombrePestañaToolStripMenuItem.Click += new System.EventHandler(this.cambiarNombrePestañaToolStripMenuItem_Click);
            // 
            // frmEconomico
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClaveRegistro = "Comun\\Facturas\\frmEconomico";
            this.ClientSize = new System.Drawing.Size(994, 529);
            this.Controls.Add(this.pnlContenido);
            this.Estilo = Controles.IxraLix.LorreVik.EEstilo.Secundario;
            this.GuardarEstadoVentana = Controles.IxraLix.LorreVik.eGuardarEstado.Guardar;
            this.MinimumSize = new System.Drawing.Size(750, 450);
            this.Name = "frmEconomico";
            this.Padding = new System.Windows.Forms.Padding(10, 4, 10, 10);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Económico";
            this.Load += new System.EventHandler(this.frmEconomico_Load);
            this.pnlContenido.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).EndInit();
            this.tabPrincipal.ResumeLayout(false);
            this.tabCobros.ResumeLayout(false);
            this.tabCobros.PerformLayout();
            this.tabPendiente.ResumeLayout(false);
            this.tabFacturas.ResumeLayout(false);
            this.tabProformas.ResumeLayout(false);
            this.tabAlbaranes.ResumeLayout(false);
            this.tabPedidos.ResumeLayout(false);
            this.tabPresupuestos.ResumeLayout(false);
            this.tabOrdenesTrabajo.ResumeLayout(false);
            this.tabPrevias.ResumeLayout(false);
            this.tabPrevias1.ResumeLayout(false);
            this.tabPrevias2.ResumeLayout(false);
            this.tabPrevias3.ResumeLayout(false);
            this.tabSaldos.ResumeLayout(false);
            this.tabResumenEconomico.ResumeLayout(false);
            this.tabComisiones.ResumeLayout(false);
            this.tabSaldosRecobrosEconomico.ResumeLayout(false);
            this.mnuConfig.ResumeLayout(false);
            this.mnuRenombrarPestana.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlContenido;
        private Controles.IxraLix.MNTabControl tabPrincipal;
        private DevExpress.XtraTab.XtraTabPage tabCobros;
        private DevExpress.XtraTab.XtraTabPage tabFacturas;
        private DevExpress.XtraTab.XtraTabPage tabProformas;
        private DevExpress.XtraTab.XtraTabPage tabAlbaranes;
        private DevExpress.XtraTab.XtraTabPage tabPedidos;
        private DevExpress.XtraTab.XtraTabPage tabPresupuestos;
        private DevExpress.XtraTab.XtraTabPage tabOrdenesTrabajo;
        private Comun.Facturas.Pestañas.pnlPrevCobro pnlPrevCobro;
        private Comun.Facturas.Pestañas.pnlFacturas pnlFacturas;
        private Comun.Facturas.Pestañas.pnlFacturas pnlProformas;
        private Comun.Facturas.Pestañas.pnlFacturas pnlAlbaranes;
        private Comun.Facturas.Pestañas.pnlFacturas pnlPedidos;
        private Comun.Facturas.Pestañas.pnlFacturas pnlPresupuestos;
        private Comun.Facturas.Pestañas.pnlFacturas pnlOrdenesTrabajo;
        private XtraTabWithButtons.XtraTabPageDescendant tabPrevias;
        private XtraTabWithButtons.XtraTabPageDescendant tabPrevias1;
        private XtraTabWithButtons.XtraTabPageDescendant tabPrevias2;
        private XtraTabWithButtons.XtraTabPageDescendant tabPrevias3;
        private pnlPrevias pnlPrevias;
        private pnlPrevias pnlPrevias1;
        private pnlPrevias pnlPrevias2;
        private pnlPrevias pnlPrevias3;
        private System.Windows.Forms.ContextMenuStrip mnuConfig;
        private System.Windows.Forms.ContextMenuStrip mnuRenombrarPestana;
        private System.Windows.Forms.ToolStripMenuItem cambiarNombrePestañaToolStripMenuItem;
        private XtraTabWithButtons.XtraTabPageDescendant tabPendiente;
        private Comun.Facturas.Pestañas.pnlConceptos pnlConceptosPendientes;
        private XtraTabWithButtons.XtraTabPageDescendant tabSaldos;
        private Comun.Facturas.Pestañas.pnlConceptos pnlSaldos;
        private XtraTabWithButtons.XtraTabPageDescendant tabResumenEconomico;
        private Comun.Clientes.Pestañas.pnlPestañaResumenEconomico pnlPestañaResumenEconomico1;
        private XtraTabWithButtons.XtraTabPageDescendant tabComisiones;
        private Comun.Comisiones.Pestañas.pnlPestañaComisiones pnlPestañaComisiones;
        private XtraTabWithButtons.XtraTabPageDescendant tabSaldosRecobrosEconomico;
        private pnlPrevias pnlSaldosRecobros;
        private System.Windows.Forms.ToolStripMenuItem configuracionesInicialesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuConfigPestañas;
        private System.Windows.Forms.ToolStripMenuItem configuracionesAvanzadasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuIrEconomico;
        private System.Windows.Forms.ToolStripMenuItem mnuImportarActus;
    }
}
