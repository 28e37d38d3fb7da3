namespace Comun.Odontograma
{
    partial class frmEditarHistorial
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlContenedor = new System.Windows.Forms.Panel();
            this.panelGrid = new System.Windows.Forms.Panel();
            this.tabGrupos = new Controles.IxraLix.MNTabControl();
            this.pageNotas = new DevExpress.XtraTab.XtraTabPage();
            this.txtNotas = new Controles.RichHtmlEditor();
            this.tabCostes = new DevExpress.XtraTab.XtraTabPage();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panelCosteActo = new System.Windows.Forms.Panel();
            this.txtCosteActo = new Controles.NumericTextBox();
            this.lblCostePrecio = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.txtCosteMateriales = new Controles.NumericTextBox();
            this.lblCosteMateriales = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.txtCosteAmortizacion = new Controles.NumericTextBox();
            this.lblCosteAmortizacion = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.txtCosteTerceros = new Controles.NumericTextBox();
            this.lblCosteTerceros = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.txtCosteOtros = new Controles.NumericTextBox();
            this.lblCosteOtros = new System.Windows.Forms.Label();
            this.lblAplicarCoste = new System.Windows.Forms.Label();
            this.cbxAplicarCoste = new System.Windows.Forms.ComboBox();
            this.marco3D7 = new Controles.Marco3D();
            this.lblCosteLibre6 = new System.Windows.Forms.Label();
            this.txtCosteLibre6 = new Controles.NumericTextBox();
            this.lblCosteLibre7 = new System.Windows.Forms.Label();
            this.txtCosteLibre7 = new Controles.NumericTextBox();
            this.lblCosteLibre8 = new System.Windows.Forms.Label();
            this.txtCosteLibre8 = new Controles.NumericTextBox();
            this.lblCosteLibre9 = new System.Windows.Forms.Label();
            this.txtCosteLibre9 = new Controles.NumericTextBox();
            this.lblCosteLibre10 = new System.Windows.Forms.Label();
            this.txtCosteLibre10 = new Controles.NumericTextBox();
            this.marco3D11 = new Controles.Marco3D();
            this.lblPrecio = new System.Windows.Forms.Label();
            this.txtCostePrecio = new Controles.NumericTextBox();
            this.lblCosteTotalPrecio = new System.Windows.Forms.Label();
            this.txtCosteTotalPrecio = new Controles.NumericTextBox();
            this.lblCosteTotalCoste = new System.Windows.Forms.Label();
            this.txtCosteTotalCoste = new Controles.NumericTextBox();
            this.lblCosteTotalBeneficio = new System.Windows.Forms.Label();
            this.txtCosteTotalBeneficio = new Controles.NumericTextBox();
            this.lblCostePorBeneficio = new System.Windows.Forms.Label();
            this.txtCostePorBeneficio = new Controles.NumericTextBox();
            this.marco3D12 = new Controles.Marco3D();
            this.tabConceptos = new DevExpress.XtraTab.XtraTabPage();
            this.dgvConceptos = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnAddConcepto = new System.Windows.Forms.Button();
            this.btnDelConcepto = new System.Windows.Forms.Button();
            this.btnEditConcepto = new System.Windows.Forms.Button();
            this.tabPagos = new DevExpress.XtraTab.XtraTabPage();
            this.dgvPagosParciales = new System.Windows.Forms.DataGridView();
            this.colFecha = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUsuario = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colImporte = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescripcion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFormaCobro = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAddPago = new System.Windows.Forms.Button();
            this.btnDelPago = new System.Windows.Forms.Button();
            this.btnModPago = new System.Windows.Forms.Button();
            this.btnImprimirCobro = new System.Windows.Forms.Button();
            this.tabRecordatorios = new DevExpress.XtraTab.XtraTabPage();
            this.recordatoriosAutomaticos1 = new Comun.RecordatoriosAutomaticos();
            this.tabAdjuntos = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaDocumentacion = new Comun.Expedientes.Pestañas.pnlPestañaDocumentacion();
            this.panelTratamiento = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.cbxDiente = new System.Windows.Forms.ComboBox();
            this.txtPiezas = new System.Windows.Forms.TextBox();
            this.btnSeleccionarDientes = new System.Windows.Forms.Button();
            this.lblZona = new System.Windows.Forms.Label();
            this.cbxZona = new System.Windows.Forms.ComboBox();
            this.btnZona = new System.Windows.Forms.Button();
            this.pnlGrafico = new System.Windows.Forms.Panel();
            this.lblGrafico = new System.Windows.Forms.Label();
            this.picAccion = new System.Windows.Forms.PictureBox();
            this.btnCodigoGrafico = new System.Windows.Forms.Button();
            this.pnlColor = new System.Windows.Forms.Panel();
            this.label26 = new System.Windows.Forms.Label();
            this.pictColor = new System.Windows.Forms.PictureBox();
            this.btnColor = new System.Windows.Forms.Button();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panelFila4 = new System.Windows.Forms.Panel();
            this.mnUnidades = new Controles.MNCampo();
            this.mnPrecio = new Controles.MNCampo();
            this.mnDescuento = new Controles.MNCampo();
            this.mnImporte = new Controles.MNCampo();
            this.mnCosteMaterial = new Controles.MNCampo();
            this.panelCobrar = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.chkCobrar = new System.Windows.Forms.CheckBox();
            this.panelFila3 = new System.Windows.Forms.Panel();
            this.mnHoraInicio = new Controles.MNCampo();
            this.mnHoraFinal = new Controles.MNCampo();
            this.mnTiempo = new Controles.MNCampo();
            this.mnTiempoPrevisto = new Controles.MNCampo();
            this.pnlDisponibilidad = new System.Windows.Forms.Panel();
            this.btnDisponibilidad = new System.Windows.Forms.Button();
            this.panelAgenda = new System.Windows.Forms.Panel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.chkAgenda = new System.Windows.Forms.CheckBox();
            this.panelRealizado = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.chkRealizada = new System.Windows.Forms.CheckBox();
            this.mnFechaRealizacion = new Controles.MNCampo();
            this.panelFila2 = new System.Windows.Forms.Panel();
            this.mnCarruselUsuarios = new Comun.Facturas.Forms.MNCarruselUsuarios();
            this.mnTipoOdontograma = new Controles.MNCampo();
            this.pnlComision = new System.Windows.Forms.Panel();
            this.mnPorComision = new Controles.MNCampo();
            this.mnTotalComision = new Controles.MNCampo();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panelFila1 = new System.Windows.Forms.Panel();
            this.mnFechaTratamiento = new Controles.MNCampo();
            this.mnReferencia = new Controles.MNCampo();
            this.mnConcepto = new Controles.MNCampo();
            this.pnlDescripcion = new System.Windows.Forms.Panel();
            this.mnDescripcion = new Controles.MNCampo();
            this.btnPredefinidas = new System.Windows.Forms.Button();
            this.panelPadding = new System.Windows.Forms.Panel();
            this.panelBotonera = new System.Windows.Forms.Panel();
            this.btnConfiguracion = new System.Windows.Forms.PictureBox();
            this.panel14 = new System.Windows.Forms.Panel();
            this.btnAceptar = new Controles.IxraLix.DaltaVia();
            this.btnCancelar = new Controles.IxraLix.DaltaVia();
            this.mnuConfiguracion = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConceptos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPagosParciales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAccion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).BeginInit();
            this.pnlContenedor.SuspendLayout();
            this.panelGrid.SuspendLayout();
            this.pageNotas.SuspendLayout();
            this.tabCostes.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panelCosteActo.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.tabConceptos.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabPagos.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabRecordatorios.SuspendLayout();
            this.tabAdjuntos.SuspendLayout();
            this.panelTratamiento.SuspendLayout();
            this.pnlGrafico.SuspendLayout();
            this.pnlColor.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panelFila4.SuspendLayout();
            this.panelCobrar.SuspendLayout();
            this.panelFila3.SuspendLayout();
            this.pnlDisponibilidad.SuspendLayout();
            this.panelAgenda.SuspendLayout();
            this.panelRealizado.SuspendLayout();
            this.panelFila2.SuspendLayout();
            this.pnlComision.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panelFila1.SuspendLayout();
            this.pnlDescripcion.SuspendLayout();
            this.panelPadding.SuspendLayout();
            this.panelBotonera.SuspendLayout();
            this.panel14.SuspendLayout();
            this.mnuConfiguracion.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContenedor
            // 
            this.pnlContenedor.Controls.Add(this.panelGrid);
            this.pnlContenedor.Controls.Add(this.panelTratamiento);
            this.pnlContenedor.Controls.Add(this.panelFila4);
            this.pnlContenedor.Controls.Add(this.panelFila3);
            this.pnlContenedor.Controls.Add(this.panelFila2);
            this.pnlContenedor.Controls.Add(this.panelFila1);
            this.pnlContenedor.Controls.Add(this.panelPadding);
            this.pnlContenedor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenedor.Name = "pnlContenedor";
            this.pnlContenedor.TabIndex = 0;
            // 
            // panelGrid
            // 
            this.panelGrid.Controls.Add(this.tabGrupos);
            this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.TabIndex = 1;
            // 
            // tabGrupos
            // 
            this.tabGrupos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabGrupos.Name = "tabGrupos";
            this.tabGrupos.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageNotas,
            this.tabCostes,
            this.tabConceptos,
            this.tabPagos,
            this.tabRecordatorios,
            this.tabAdjuntos});
            this.tabGrupos.SelectedTabPage = this.pageNotas;
            this.tabGrupos.TabIndex = 2;
            this.tabGrupos.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabGrupos_SelectedPageChanged);
            // 
            // pageNotas
            // 
            this.pageNotas.Controls.Add(this.txtNotas);
            this.pageNotas.Name = "pageNotas";
            this.pageNotas.Size = new System.Drawing.Size(742, 207);
            this.pageNotas.Text = "Notas";
            // 
            // txtNotas
            // 
            this.txtNotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotas.Name = "txtNotas";
            this.txtNotas.TabIndex = 3;
            // 
            // tabCostes
            // 
            this.tabCostes.Controls.Add(this.flowLayoutPanel1);
            this.tabCostes.Controls.Add(this.lblAplicarCoste);
            this.tabCostes.Controls.Add(this.cbxAplicarCoste);
            this.tabCostes.Controls.Add(this.marco3D7);
            this.tabCostes.Controls.Add(this.lblCosteLibre6);
            this.tabCostes.Controls.Add(this.txtCosteLibre6);
            this.tabCostes.Controls.Add(this.lblCosteLibre7);
            this.tabCostes.Controls.Add(this.txtCosteLibre7);
            this.tabCostes.Controls.Add(this.lblCosteLibre8);
            this.tabCostes.Controls.Add(this.txtCosteLibre8);
            this.tabCostes.Controls.Add(this.lblCosteLibre9);
            this.tabCostes.Controls.Add(this.txtCosteLibre9);
            this.tabCostes.Controls.Add(this.lblCosteLibre10);
            this.tabCostes.Controls.Add(this.txtCosteLibre10);
            this.tabCostes.Controls.Add(this.marco3D11);
            this.tabCostes.Controls.Add(this.lblPrecio);
            this.tabCostes.Controls.Add(this.txtCostePrecio);
            this.tabCostes.Controls.Add(this.lblCosteTotalPrecio);
            this.tabCostes.Controls.Add(this.txtCosteTotalPrecio);
            this.tabCostes.Controls.Add(this.lblCosteTotalCoste);
            this.tabCostes.Controls.Add(this.txtCosteTotalCoste);
            this.tabCostes.Controls.Add(this.lblCosteTotalBeneficio);
            this.tabCostes.Controls.Add(this.txtCosteTotalBeneficio);
            this.tabCostes.Controls.Add(this.lblCostePorBeneficio);
            this.tabCostes.Controls.Add(this.txtCostePorBeneficio);
            this.tabCostes.Controls.Add(this.marco3D12);
            this.tabCostes.Name = "tabCostes";
            this.tabCostes.Size = new System.Drawing.Size(742, 207);
            this.tabCostes.Text = "Costes";
            this.tabCostes.AutoScroll = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.panelCosteActo);
            this.flowLayoutPanel1.Controls.Add(this.panel3);
            this.flowLayoutPanel1.Controls.Add(this.panel5);
            this.flowLayoutPanel1.Controls.Add(this.panel6);
            this.flowLayoutPanel1.Controls.Add(this.panel7);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(180, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(560, 96);
            this.flowLayoutPanel1.TabIndex = 4;
            // 
            // panelCosteActo
            // 
            this.panelCosteActo.Controls.Add(this.txtCosteActo);
            this.panelCosteActo.Controls.Add(this.lblCostePrecio);
            this.panelCosteActo.Name = "panelCosteActo";
            this.panelCosteActo.Size = new System.Drawing.Size(170, 42);
            this.panelCosteActo.TabIndex = 5;
            // 
            // txtCosteActo
            // 
            this.txtCosteActo.AllowNegativeNumbers = false;
            this.txtCosteActo.AllowNull = true;
            this.txtCosteActo.Location = new System.Drawing.Point(3, 19);
            this.txtCosteActo.MaxDigitosDecimales = 2;
            this.txtCosteActo.Name = "txtCosteActo";
            this.txtCosteActo.Size = new System.Drawing.Size(148, 20);
            this.txtCosteActo.Text = "0";
            this.txtCosteActo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCosteActo.TabIndex = 6;
            this.txtCosteActo.TextChanged += new System.EventHandler(this.txtCoste_TextChanged);
            // 
            // lblCostePrecio
            // 
            this.lblCostePrecio.AutoSize = true;
            this.lblCostePrecio.Location = new System.Drawing.Point(0, 3);
            this.lblCostePrecio.Name = "lblCostePrecio";
            this.lblCostePrecio.Text = "Coste Acto";
            this.lblCostePrecio.TabIndex = 7;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.txtCosteMateriales);
            this.panel3.Controls.Add(this.lblCosteMateriales);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(170, 42);
            this.panel3.TabIndex = 8;
            // 
            // txtCosteMateriales
            // 
            this.txtCosteMateriales.AllowNegativeNumbers = false;
            this.txtCosteMateriales.AllowNull = true;
            this.txtCosteMateriales.Location = new System.Drawing.Point(3, 19);
            this.txtCosteMateriales.MaxDigitosDecimales = 2;
            this.txtCosteMateriales.Name = "txtCosteMateriales";
            this.txtCosteMateriales.Size = new System.Drawing.Size(148, 20);
            this.txtCosteMateriales.Text = "0";
            this.txtCosteMateriales.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCosteMateriales.TabIndex = 9;
            this.txtCosteMateriales.TextChanged += new System.EventHandler(this.txtCoste_TextChanged);
            // 
            // lblCosteMateriales
            // 
            this.lblCosteMateriales.AutoSize = true;
            this.lblCosteMateriales.Location = new System.Drawing.Point(0, 3);
            this.lblCosteMateriales.Name = "lblCosteMateriales";
            this.lblCosteMateriales.Tag = "fcostemateriales";
            this.lblCosteMateriales.Text = "Materiales / Productos";
            this.lblCosteMateriales.TabIndex = 10;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.txtCosteAmortizacion);
            this.panel5.Controls.Add(this.lblCosteAmortizacion);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(170, 42);
            this.panel5.TabIndex = 11;
            // 
            // txtCosteAmortizacion
            // 
            this.txtCosteAmortizacion.AllowNegativeNumbers = false;
            this.txtCosteAmortizacion.AllowNull = true;
            this.txtCosteAmortizacion.Location = new System.Drawing.Point(3, 19);
            this.txtCosteAmortizacion.MaxDigitosDecimales = 2;
            this.txtCosteAmortizacion.Name = "txtCosteAmortizacion";
            this.txtCosteAmortizacion.Size = new System.Drawing.Size(148, 20);
            this.txtCosteAmortizacion.Text = "0";
            this.txtCosteAmortizacion.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCosteAmortizacion.TabIndex = 12;
            this.txtCosteAmortizacion.TextChanged += new System.EventHandler(this.txtCoste_TextChanged);
            // 
            // lblCosteAmortizacion
            // 
            this.lblCosteAmortizacion.AutoSize = true;
            this.lblCosteAmortizacion.Location = new System.Drawing.Point(0, 3);
            this.lblCosteAmortizacion.Name = "lblCosteAmortizacion";
            this.lblCosteAmortizacion.Tag = "fcosteamortizacion";
            this.lblCosteAmortizacion.Text = "Amortización Maquinaria";
            this.lblCosteAmortizacion.TabIndex = 13;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.txtCosteTerceros);
            this.panel6.Controls.Add(this.lblCosteTerceros);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(170, 42);
            this.panel6.TabIndex = 14;
            // 
            // txtCosteTerceros
            // 
            this.txtCosteTerceros.AllowNegativeNumbers = false;
            this.txtCosteTerceros.AllowNull = true;
            this.txtCosteTerceros.Location = new System.Drawing.Point(3, 19);
            this.txtCosteTerceros.MaxDigitosDecimales = 2;
            this.txtCosteTerceros.Name = "txtCosteTerceros";
            this.txtCosteTerceros.Size = new System.Drawing.Size(148, 20);
            this.txtCosteTerceros.Text = "0";
            this.txtCosteTerceros.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCosteTerceros.TabIndex = 15;
            this.txtCosteTerceros.TextChanged += new System.EventHandler(this.txtCoste_TextChanged);
            // 
            // lblCosteTerceros
            // 
            this.lblCosteTerceros.AutoSize = true;
            this.lblCosteTerceros.Location = new System.Drawing.Point(0, 3);
            this.lblCosteTerceros.Name = "lblCosteTerceros";
            this.lblCosteTerceros.Tag = "fcosteterceros";
            this.lblCosteTerceros.Text = "Costes de Terceros";
            this.lblCosteTerceros.TabIndex = 16;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.txtCosteOtros);
            this.panel7.Controls.Add(this.lblCosteOtros);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(170, 42);
            this.panel7.TabIndex = 17;
            // 
            // txtCosteOtros
            // 
            this.txtCosteOtros.AllowNegativeNumbers = false;
            this.txtCosteOtros.AllowNull = true;
            this.txtCosteOtros.Location = new System.Drawing.Point(3, 19);
            this.txtCosteOtros.MaxDigitosDecimales = 2;
            this.txtCosteOtros.Name = "txtCosteOtros";
            this.txtCosteOtros.Size = new System.Drawing.Size(148, 20);
            this.txtCosteOtros.Text = "0";
            this.txtCosteOtros.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCosteOtros.TabIndex = 18;
            this.txtCosteOtros.TextChanged += new System.EventHandler(this.txtCoste_TextChanged);
            // 
            // lblCosteOtros
            // 
            this.lblCosteOtros.AutoSize = true;
            this.lblCosteOtros.Location = new System.Drawing.Point(0, 3);
            this.lblCosteOtros.Name = "lblCosteOtros";
            this.lblCosteOtros.Tag = "fcosteotros";
            this.lblCosteOtros.Text = "Otros";
            this.lblCosteOtros.TabIndex = 19;
            // 
            // lblAplicarCoste
            // 
            this.lblAplicarCoste.AutoSize = true;
            this.lblAplicarCoste.Location = new System.Drawing.Point(3, 3);
            this.lblAplicarCoste.Name = "lblAplicarCoste";
            this.lblAplicarCoste.Text = "Aplicar coste";
            this.lblAplicarCoste.TabIndex = 20;
            // 
            // cbxAplicarCoste
            // 
            this.cbxAplicarCoste.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAplicarCoste.Items.AddRange(new object[] {
            "Coste / Hora del Trabajador",
            ACTO_PREDEFINIDO});
            this.cbxAplicarCoste.Location = new System.Drawing.Point(6, 22);
            this.cbxAplicarCoste.Name = "cbxAplicarCoste";
            this.cbxAplicarCoste.Size = new System.Drawing.Size(160, 21);
            this.cbxAplicarCoste.TabIndex = 21;
            this.cbxAplicarCoste.SelectedIndexChanged += new System.EventHandler(this.cbxAplicarCoste_SelectedIndexChanged);
            // 
            // marco3D7
            // 
            this.marco3D7.Location = new System.Drawing.Point(3, 102);
            this.marco3D7.Name = "marco3D7";
            this.marco3D7.Size = new System.Drawing.Size(735, 2);
            // 
            // lblCosteLibre6
            // 
            this.lblCosteLibre6.AutoSize = true;
            this.lblCosteLibre6.Location = new System.Drawing.Point(6, 108);
            this.lblCosteLibre6.Name = "lblCosteLibre6";
            this.lblCosteLibre6.Tag = "fcampolibre6";
            this.lblCosteLibre6.Text = "Libre 6";
            this.lblCosteLibre6.TabIndex = 22;
            // 
            // txtCosteLibre6
            // 
            this.txtCosteLibre6.AllowNegativeNumbers = false;
            this.txtCosteLibre6.AllowNull = true;
            this.txtCosteLibre6.Location = new System.Drawing.Point(6, 124);
            this.txtCosteLibre6.MaxDigitosDecimales = 2;
            this.txtCosteLibre6.Name = "txtCosteLibre6";
            this.txtCosteLibre6.Size = new System.Drawing.Size(136, 20);
            this.txtCosteLibre6.Text = "0";
            this.txtCosteLibre6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCosteLibre6.TabIndex = 23;
            this.txtCosteLibre6.TextChanged += new System.EventHandler(this.txtCoste_TextChanged);
            // 
            // lblCosteLibre7
            // 
            this.lblCosteLibre7.AutoSize = true;
            this.lblCosteLibre7.Location = new System.Drawing.Point(152, 108);
            this.lblCosteLibre7.Name = "lblCosteLibre7";
            this.lblCosteLibre7.Tag = "fcampolibre7";
            this.lblCosteLibre7.Text = "Libre 7";
            this.lblCosteLibre7.TabIndex = 24;
            // 
            // txtCosteLibre7
            // 
            this.txtCosteLibre7.AllowNegativeNumbers = false;
            this.txtCosteLibre7.AllowNull = true;
            this.txtCosteLibre7.Location = new System.Drawing.Point(152, 124);
            this.txtCosteLibre7.MaxDigitosDecimales = 2;
            this.txtCosteLibre7.Name = "txtCosteLibre7";
            this.txtCosteLibre7.Size = new System.Drawing.Size(136, 20);
            this.txtCosteLibre7.Text = "0";
            this.txtCosteLibre7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCosteLibre7.TabIndex = 25;
            this.txtCosteLibre7.TextChanged += new System.EventHandler(this.txtCoste_TextChanged);
            // 
            // lblCosteLibre8
            // 
            this.lblCosteLibre8.AutoSize = true;
            this.lblCosteLibre8.Location = new System.Drawing.Point(298, 108);
            this.lblCosteLibre8.Name = "lblCosteLibre8";
            this.lblCosteLibre8.Tag = "fcampolibre8";
            this.lblCosteLibre8.Text = "Libre 8";
            this.lblCosteLibre8.TabIndex = 26;
            // 
            // txtCosteLibre8
            // 
            this.txtCosteLibre8.AllowNegativeNumbers = false;
            this.txtCosteLibre8.AllowNull = true;
            this.txtCosteLibre8.Location = new System.Drawing.Point(298, 124);
            this.txtCosteLibre8.MaxDigitosDecimales = 2;
            this.txtCosteLibre8.Name = "txtCosteLibre8";
            this.txtCosteLibre8.Size = new System.Drawing.Size(136, 20);
            this.txtCosteLibre8.Text = "0";
            this.txtCosteLibre8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCosteLibre8.TabIndex = 27;
            this.txtCosteLibre8.TextChanged += new System.EventHandler(this.txtCoste_TextChanged);
            // 
            // lblCosteLibre9
            // 
            this.lblCosteLibre9.AutoSize = true;
            this.lblCosteLibre9.Location = new System.Drawing.Point(444, 108);
            this.lblCosteLibre9.Name = "lblCosteLibre9";
            this.lblCosteLibre9.Tag = "fcampolibre9";
            this.lblCosteLibre9.Text = "Libre 9";
            this.lblCosteLibre9.TabIndex = 28;
            // 
            // txtCosteLibre9
            // 
            this.txtCosteLibre9.AllowNegativeNumbers = false;
            this.txtCosteLibre9.AllowNull = true;
            this.txtCosteLibre9.Location = new System.Drawing.Point(444, 124);
            this.txtCosteLibre9.MaxDigitosDecimales = 2;
            this.txtCosteLibre9.Name = "txtCosteLibre9";
            this.txtCosteLibre9.Size = new System.Drawing.Size(136, 20);
            this.txtCosteLibre9.Text = "0";
            this.txtCosteLibre9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCosteLibre9.TabIndex = 29;
            this.txtCosteLibre9.TextChanged += new System.EventHandler(this.txtCoste_TextChanged);
            // 
            // lblCosteLibre10
            // 
            this.lblCosteLibre10.AutoSize = true;
            this.lblCosteLibre10.Location = new System.Drawing.Point(590, 108);
            this.lblCosteLibre10.Name = "lblCosteLibre10";
            this.lblCosteLibre10.Tag = "fcampolibre10";
            this.lblCosteLibre10.Text = "Libre 10";
            this.lblCosteLibre10.TabIndex = 30;
            // 
            // txtCosteLibre10
            // 
            this.txtCosteLibre10.AllowNegativeNumbers = false;
            this.txtCosteLibre10.AllowNull = true;
            this.txtCosteLibre10.Location = new System.Drawing.Point(590, 124);
            this.txtCosteLibre10.MaxDigitosDecimales = 2;
            this.txtCosteLibre10.Name = "txtCosteLibre10";
            this.txtCosteLibre10.Size = new System.Drawing.Size(136, 20);
            this.txtCosteLibre10.Text = "0";
            this.txtCosteLibre10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCosteLibre10.TabIndex = 31;
            this.txtCosteLibre10.TextChanged += new System.EventHandler(this.txtCoste_TextChanged);
            // 
            // marco3D11
            // 
            this.marco3D11.Location = new System.Drawing.Point(3, 150);
            this.marco3D11.Name = "marco3D11";
            this.marco3D11.Size = new System.Drawing.Size(735, 2);
            // 
            // lblPrecio
            // 
            this.lblPrecio.AutoSize = true;
            this.lblPrecio.Location = new System.Drawing.Point(6, 156);
            this.lblPrecio.Name = "lblPrecio";
            this.lblPrecio.Text = "Precio";
            this.lblPrecio.TabIndex = 32;
            // 
            // txtCostePrecio
            // 
            this.txtCostePrecio.AllowNegativeNumbers = false;
            this.txtCostePrecio.AllowNull = true;
            this.txtCostePrecio.Location = new System.Drawing.Point(6, 172);
            this.txtCostePrecio.MaxDigitosDecimales = 2;
            this.txtCostePrecio.Name = "txtCostePrecio";
            this.txtCostePrecio.Size = new System.Drawing.Size(136, 20);
            this.txtCostePrecio.Text = "0";
            this.txtCostePrecio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCostePrecio.TabIndex = 33;
            this.txtCostePrecio.TextChanged += new System.EventHandler(this.txtCostePrecio_TextChanged);
            // 
            // lblCosteTotalPrecio
            // 
            this.lblCosteTotalPrecio.AutoSize = true;
            this.lblCosteTotalPrecio.Location = new System.Drawing.Point(152, 156);
            this.lblCosteTotalPrecio.Name = "lblCosteTotalPrecio";
            this.lblCosteTotalPrecio.Text = "Total Precio";
            this.lblCosteTotalPrecio.TabIndex = 34;
            // 
            // txtCosteTotalPrecio
            // 
            this.txtCosteTotalPrecio.AllowNegativeNumbers = true;
            this.txtCosteTotalPrecio.AllowNull = true;
            this.txtCosteTotalPrecio.Location = new System.Drawing.Point(152, 172);
            this.txtCosteTotalPrecio.MaxDigitosDecimales = 2;
            this.txtCosteTotalPrecio.Name = "txtCosteTotalPrecio";
            this.txtCosteTotalPrecio.ReadOnly = true;
            this.txtCosteTotalPrecio.TabStop = false;
            this.txtCosteTotalPrecio.Size = new System.Drawing.Size(136, 20);
            this.txtCosteTotalPrecio.Text = "0";
            this.txtCosteTotalPrecio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCosteTotalPrecio.TabIndex = 35;
            // 
            // lblCosteTotalCoste
            // 
            this.lblCosteTotalCoste.AutoSize = true;
            this.lblCosteTotalCoste.Location = new System.Drawing.Point(298, 156);
            this.lblCosteTotalCoste.Name = "lblCosteTotalCoste";
            this.lblCosteTotalCoste.Text = "Total Coste";
            this.lblCosteTotalCoste.TabIndex = 36;
            // 
            // txtCosteTotalCoste
            // 
            this.txtCosteTotalCoste.AllowNegativeNumbers = true;
            this.txtCosteTotalCoste.AllowNull = true;
            this.txtCosteTotalCoste.Location = new System.Drawing.Point(298, 172);
            this.txtCosteTotalCoste.MaxDigitosDecimales = 2;
            this.txtCosteTotalCoste.Name = "txtCosteTotalCoste";
            this.txtCosteTotalCoste.ReadOnly = true;
            this.txtCosteTotalCoste.TabStop = false;
            this.txtCosteTotalCoste.Size = new System.Drawing.Size(136, 20);
            this.txtCosteTotalCoste.Text = "0";
            this.txtCosteTotalCoste.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCosteTotalCoste.TabIndex = 37;
            // 
            // lblCosteTotalBeneficio
            // 
            this.lblCosteTotalBeneficio.AutoSize = true;
            this.lblCosteTotalBeneficio.Location = new System.Drawing.Point(444, 156);
            this.lblCosteTotalBeneficio.Name = "lblCosteTotalBeneficio";
            this.lblCosteTotalBeneficio.Text = "Total Beneficio";
            this.lblCosteTotalBeneficio.TabIndex = 38;
            // 
            // txtCosteTotalBeneficio
            // 
            this.txtCosteTotalBeneficio.AllowNegativeNumbers = true;
            this.txtCosteTotalBeneficio.AllowNull = true;
            this.txtCosteTotalBeneficio.Location = new System.Drawing.Point(444, 172);
            this.txtCosteTotalBeneficio.MaxDigitosDecimales = 2;
            this.txtCosteTotalBeneficio.Name = "txtCosteTotalBeneficio";
            this.txtCosteTotalBeneficio.ReadOnly = true;
            this.txtCosteTotalBeneficio.TabStop = false;
            this.txtCosteTotalBeneficio.Size = new System.Drawing.Size(136, 20);
            this.txtCosteTotalBeneficio.Text = "0";
            this.txtCosteTotalBeneficio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCosteTotalBeneficio.TabIndex = 39;
            // 
            // lblCostePorBeneficio
            // 
            this.lblCostePorBeneficio.AutoSize = true;
            this.lblCostePorBeneficio.Location = new System.Drawing.Point(590, 156);
            this.lblCostePorBeneficio.Name = "lblCostePorBeneficio";
            this.lblCostePorBeneficio.Text = "% Beneficio";
            this.lblCostePorBeneficio.TabIndex = 40;
            // 
            // txtCostePorBeneficio
            // 
            this.txtCostePorBeneficio.AllowNegativeNumbers = true;
            this.txtCostePorBeneficio.AllowNull = true;
            this.txtCostePorBeneficio.Location = new System.Drawing.Point(590, 172);
            this.txtCostePorBeneficio.MaxDigitosDecimales = 2;
            this.txtCostePorBeneficio.Name = "txtCostePorBeneficio";
            this.txtCostePorBeneficio.ReadOnly = true;
            this.txtCostePorBeneficio.TabStop = false;
            this.txtCostePorBeneficio.Size = new System.Drawing.Size(136, 20);
            this.txtCostePorBeneficio.Text = "0";
            this.txtCostePorBeneficio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCostePorBeneficio.TabIndex = 41;
            // 
            // marco3D12
            // 
            this.marco3D12.Location = new System.Drawing.Point(3, 198);
            this.marco3D12.Name = "marco3D12";
            this.marco3D12.Size = new System.Drawing.Size(735, 2);
            // 
            // tabConceptos
            // 
            this.tabConceptos.Controls.Add(this.dgvConceptos);
            this.tabConceptos.Controls.Add(this.panel2);
            this.tabConceptos.Name = "tabConceptos";
            this.tabConceptos.Size = new System.Drawing.Size(742, 207);
            this.tabConceptos.Text = "Conceptos";
            // 
            // dgvConceptos
            // 
            this.dgvConceptos.AllowUserToAddRows = false;
            this.dgvConceptos.AllowUserToDeleteRows = false;
            this.dgvConceptos.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvConceptos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvConceptos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2});
            this.dgvConceptos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvConceptos.MultiSelect = false;
            this.dgvConceptos.Name = "dgvConceptos";
            this.dgvConceptos.ReadOnly = true;
            this.dgvConceptos.RowHeadersVisible = false;
            this.dgvConceptos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvConceptos.TabIndex = 42;
            this.dgvConceptos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvConceptos_CellDoubleClick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "descripcion";
            this.dataGridViewTextBoxColumn1.HeaderText = "Descripción";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "precio";
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Format = "C2" };
            this.dataGridViewTextBoxColumn2.HeaderText = "Precio";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 110;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnEditConcepto);
            this.panel2.Controls.Add(this.btnDelConcepto);
            this.panel2.Controls.Add(this.btnAddConcepto);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(52, 100);
            this.panel2.TabIndex = 43;
            // 
            // btnAddConcepto
            // 
            this.btnAddConcepto.Image = global::Comun.Properties.Resources.Altas_24x24;
            this.btnAddConcepto.Location = new System.Drawing.Point(9, 4);
            this.btnAddConcepto.Name = "btnAddConcepto";
            this.btnAddConcepto.Size = new System.Drawing.Size(35, 35);
            this.btnAddConcepto.UseVisualStyleBackColor = true;
            this.btnAddConcepto.TabIndex = 44;
            this.btnAddConcepto.Click += new System.EventHandler(this.btnAddConcepto_Click);
            // 
            // btnDelConcepto
            // 
            this.btnDelConcepto.Image = global::Comun.Properties.Resources.Bajas_24x24;
            this.btnDelConcepto.Location = new System.Drawing.Point(9, 50);
            this.btnDelConcepto.Name = "btnDelConcepto";
            this.btnDelConcepto.Size = new System.Drawing.Size(35, 35);
            this.btnDelConcepto.UseVisualStyleBackColor = true;
            this.btnDelConcepto.TabIndex = 45;
            this.btnDelConcepto.Click += new System.EventHandler(this.btnDelConcepto_Click);
            // 
            // btnEditConcepto
            // 
            this.btnEditConcepto.Image = global::Comun.Properties.Resources.Modificar_24x24__USB_key_;
            this.btnEditConcepto.Location = new System.Drawing.Point(9, 96);
            this.btnEditConcepto.Name = "btnEditConcepto";
            this.btnEditConcepto.Size = new System.Drawing.Size(35, 35);
            this.btnEditConcepto.UseVisualStyleBackColor = true;
            this.btnEditConcepto.TabIndex = 46;
            this.btnEditConcepto.Click += new System.EventHandler(this.btnEditConcepto_Click);
            // 
            // tabPagos
            // 
            this.tabPagos.Controls.Add(this.dgvPagosParciales);
            this.tabPagos.Controls.Add(this.panel1);
            this.tabPagos.Name = "tabPagos";
            this.tabPagos.Size = new System.Drawing.Size(742, 207);
            this.tabPagos.Text = "Cobros";
            // 
            // dgvPagosParciales
            // 
            this.dgvPagosParciales.AllowUserToAddRows = false;
            this.dgvPagosParciales.AllowUserToDeleteRows = false;
            this.dgvPagosParciales.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvPagosParciales.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPagosParciales.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colFecha,
            this.colUsuario,
            this.colImporte,
            this.colDescripcion,
            this.colFormaCobro,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6});
            this.dgvPagosParciales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPagosParciales.MultiSelect = false;
            this.dgvPagosParciales.Name = "dgvPagosParciales";
            this.dgvPagosParciales.ReadOnly = true;
            this.dgvPagosParciales.RowHeadersVisible = false;
            this.dgvPagosParciales.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPagosParciales.TabIndex = 47;
            this.dgvPagosParciales.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPagosParciales_CellDoubleClick);
            // 
            // colFecha
            // 
            this.colFecha.DataPropertyName = "fecha";
            this.colFecha.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Format = "d" };
            this.colFecha.HeaderText = "Fecha";
            this.colFecha.Name = "colFecha";
            this.colFecha.ReadOnly = true;
            this.colFecha.Width = 90;
            // 
            // colUsuario
            // 
            this.colUsuario.DataPropertyName = "usuario";
            this.colUsuario.HeaderText = "Usuario";
            this.colUsuario.Name = "colUsuario";
            this.colUsuario.ReadOnly = true;
            this.colUsuario.Width = 120;
            // 
            // colImporte
            // 
            this.colImporte.DataPropertyName = "importe";
            this.colImporte.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Format = "C2" };
            this.colImporte.HeaderText = "Importe";
            this.colImporte.Name = "colImporte";
            this.colImporte.ReadOnly = true;
            this.colImporte.Width = 90;
            // 
            // colDescripcion
            // 
            this.colDescripcion.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDescripcion.DataPropertyName = "descripcion";
            this.colDescripcion.HeaderText = "Descripción";
            this.colDescripcion.Name = "colDescripcion";
            this.colDescripcion.ReadOnly = true;
            // 
            // colFormaCobro
            // 
            this.colFormaCobro.DataPropertyName = "formacobro";
            this.colFormaCobro.HeaderText = "Forma de cobro";
            this.colFormaCobro.Name = "colFormaCobro";
            this.colFormaCobro.ReadOnly = true;
            this.colFormaCobro.Width = 120;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "id";
            this.dataGridViewTextBoxColumn5.HeaderText = "Id";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Visible = false;
            this.dataGridViewTextBoxColumn5.Width = 40;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "identrada";
            this.dataGridViewTextBoxColumn6.HeaderText = "Entrada";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Visible = false;
            this.dataGridViewTextBoxColumn6.Width = 40;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnImprimirCobro);
            this.panel1.Controls.Add(this.btnModPago);
            this.panel1.Controls.Add(this.btnDelPago);
            this.panel1.Controls.Add(this.btnAddPago);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(52, 100);
            this.panel1.TabIndex = 48;
            // 
            // btnAddPago
            // 
            this.btnAddPago.Image = global::Comun.Properties.Resources.Altas_24x24;
            this.btnAddPago.Location = new System.Drawing.Point(9, 4);
            this.btnAddPago.Name = "btnAddPago";
            this.btnAddPago.Size = new System.Drawing.Size(35, 35);
            this.btnAddPago.UseVisualStyleBackColor = true;
            this.btnAddPago.TabIndex = 49;
            this.btnAddPago.Click += new System.EventHandler(this.btnAddPago_Click);
            // 
            // btnDelPago
            // 
            this.btnDelPago.Image = global::Comun.Properties.Resources.Bajas_24x24;
            this.btnDelPago.Location = new System.Drawing.Point(9, 50);
            this.btnDelPago.Name = "btnDelPago";
            this.btnDelPago.Size = new System.Drawing.Size(35, 35);
            this.btnDelPago.UseVisualStyleBackColor = true;
            this.btnDelPago.TabIndex = 50;
            this.btnDelPago.Click += new System.EventHandler(this.btnDelPago_Click);
            // 
            // btnModPago
            // 
            this.btnModPago.Image = global::Comun.Properties.Resources.Modificar_24x24__USB_key_;
            this.btnModPago.Location = new System.Drawing.Point(9, 96);
            this.btnModPago.Name = "btnModPago";
            this.btnModPago.Size = new System.Drawing.Size(35, 35);
            this.btnModPago.UseVisualStyleBackColor = true;
            this.btnModPago.TabIndex = 51;
            this.btnModPago.Click += new System.EventHandler(this.btnModPago_Click);
            // 
            // btnImprimirCobro
            // 
            this.btnImprimirCobro.Image = global::Comun.Properties.Resources.imprimir;
            this.btnImprimirCobro.Location = new System.Drawing.Point(9, 142);
            this.btnImprimirCobro.Name = "btnImprimirCobro";
            this.btnImprimirCobro.Size = new System.Drawing.Size(35, 35);
            this.btnImprimirCobro.UseVisualStyleBackColor = true;
            this.btnImprimirCobro.TabIndex = 52;
            this.btnImprimirCobro.Click += new System.EventHandler(this.btnImprimirCobro_Click);
            // 
            // tabRecordatorios
            // 
            this.tabRecordatorios.Controls.Add(this.recordatoriosAutomaticos1);
            this.tabRecordatorios.Name = "tabRecordatorios";
            this.tabRecordatorios.Size = new System.Drawing.Size(742, 207);
            this.tabRecordatorios.Text = "Recordatorios";
            // 
            // recordatoriosAutomaticos1
            // 
            this.recordatoriosAutomaticos1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.recordatoriosAutomaticos1.Name = "recordatoriosAutomaticos1";
            this.recordatoriosAutomaticos1.TabIndex = 53;
            // 
            // tabAdjuntos
            // 
            this.tabAdjuntos.Controls.Add(this.pnlPestañaDocumentacion);
            this.tabAdjuntos.Name = "tabAdjuntos";
            this.tabAdjuntos.Size = new System.Drawing.Size(742, 207);
            this.tabAdjuntos.Text = "Adjuntos";
            // 
            // pnlPestañaDocumentacion
            // 
            this.pnlPestañaDocumentacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaDocumentacion.Name = "pnlPestañaDocumentacion";
            this.pnlPestañaDocumentacion.TabIndex = 54;
            // 
            // panelTratamiento
            // 
            this.panelTratamiento.Controls.Add(this.label5);
            this.panelTratamiento.Controls.Add(this.cbxDiente);
            this.panelTratamiento.Controls.Add(this.txtPiezas);
            this.panelTratamiento.Controls.Add(this.btnSeleccionarDientes);
            this.panelTratamiento.Controls.Add(this.lblZona);
            this.panelTratamiento.Controls.Add(this.cbxZona);
            this.panelTratamiento.Controls.Add(this.btnZona);
            this.panelTratamiento.Controls.Add(this.pnlGrafico);
            this.panelTratamiento.Controls.Add(this.pnlColor);
            this.panelTratamiento.Controls.Add(this.panel10);
            this.panelTratamiento.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTratamiento.Name = "panelTratamiento";
            this.panelTratamiento.Size = new System.Drawing.Size(760, 36);
            this.panelTratamiento.TabIndex = 55;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 10);
            this.label5.Name = "label5";
            this.label5.Text = "Pieza";
            this.label5.TabIndex = 56;
            // 
            // cbxDiente
            // 
            this.cbxDiente.Location = new System.Drawing.Point(44, 7);
            this.cbxDiente.Name = "cbxDiente";
            this.cbxDiente.Size = new System.Drawing.Size(70, 21);
            this.cbxDiente.TabIndex = 57;
            this.cbxDiente.Leave += new System.EventHandler(this.cbxDiente_Leave);
            this.cbxDiente.TextChanged += new System.EventHandler(this.cbxDiente_TextChanged);
            // 
            // txtPiezas
            // 
            this.txtPiezas.Location = new System.Drawing.Point(44, 7);
            this.txtPiezas.Name = "txtPiezas";
            this.txtPiezas.ReadOnly = true;
            this.txtPiezas.Size = new System.Drawing.Size(70, 20);
            this.txtPiezas.Visible = false;
            this.txtPiezas.TabIndex = 58;
            // 
            // btnSeleccionarDientes
            // 
            this.btnSeleccionarDientes.Location = new System.Drawing.Point(116, 6);
            this.btnSeleccionarDientes.Name = "btnSeleccionarDientes";
            this.btnSeleccionarDientes.Size = new System.Drawing.Size(26, 23);
            this.btnSeleccionarDientes.Text = "...";
            this.btnSeleccionarDientes.UseVisualStyleBackColor = true;
            this.btnSeleccionarDientes.TabIndex = 59;
            this.btnSeleccionarDientes.Click += new System.EventHandler(this.btnSeleccionarDientes_Click);
            // 
            // lblZona
            // 
            this.lblZona.AutoSize = true;
            this.lblZona.Location = new System.Drawing.Point(152, 10);
            this.lblZona.Name = "lblZona";
            this.lblZona.Text = "Cara";
            this.lblZona.TabIndex = 60;
            // 
            // cbxZona
            // 
            this.cbxZona.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxZona.Location = new System.Drawing.Point(190, 7);
            this.cbxZona.Name = "cbxZona";
            this.cbxZona.Size = new System.Drawing.Size(170, 21);
            this.cbxZona.TabIndex = 61;
            this.cbxZona.DropDownClosed += new System.EventHandler(this.cbxZona_DropDownClosed);
            // 
            // btnZona
            // 
            this.btnZona.Location = new System.Drawing.Point(362, 6);
            this.btnZona.Name = "btnZona";
            this.btnZona.Size = new System.Drawing.Size(26, 23);
            this.btnZona.Text = "...";
            this.btnZona.UseVisualStyleBackColor = true;
            this.btnZona.TabIndex = 62;
            this.btnZona.Click += new System.EventHandler(this.btnCara_Click);
            // 
            // pnlGrafico
            // 
            this.pnlGrafico.Controls.Add(this.lblGrafico);
            this.pnlGrafico.Controls.Add(this.picAccion);
            this.pnlGrafico.Controls.Add(this.btnCodigoGrafico);
            this.pnlGrafico.Location = new System.Drawing.Point(398, 2);
            this.pnlGrafico.Name = "pnlGrafico";
            this.pnlGrafico.Size = new System.Drawing.Size(150, 32);
            this.pnlGrafico.TabIndex = 63;
            // 
            // lblGrafico
            // 
            this.lblGrafico.AutoSize = true;
            this.lblGrafico.Location = new System.Drawing.Point(0, 9);
            this.lblGrafico.Name = "lblGrafico";
            this.lblGrafico.Text = "Gráfico";
            this.lblGrafico.TabIndex = 64;
            // 
            // picAccion
            // 
            this.picAccion.Location = new System.Drawing.Point(48, 2);
            this.picAccion.Name = "picAccion";
            this.picAccion.Size = new System.Drawing.Size(28, 28);
            this.picAccion.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picAccion.TabStop = false;
            this.picAccion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picAccion.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            // 
            // btnCodigoGrafico
            // 
            this.btnCodigoGrafico.Location = new System.Drawing.Point(80, 4);
            this.btnCodigoGrafico.Name = "btnCodigoGrafico";
            this.btnCodigoGrafico.Size = new System.Drawing.Size(60, 23);
            this.btnCodigoGrafico.Text = "Elegir";
            this.btnCodigoGrafico.UseVisualStyleBackColor = true;
            this.btnCodigoGrafico.TabIndex = 65;
            this.btnCodigoGrafico.Click += new System.EventHandler(this.btnCodigoGrafico_Click);
            // 
            // pnlColor
            // 
            this.pnlColor.Controls.Add(this.label26);
            this.pnlColor.Controls.Add(this.pictColor);
            this.pnlColor.Controls.Add(this.btnColor);
            this.pnlColor.Location = new System.Drawing.Point(556, 2);
            this.pnlColor.Name = "pnlColor";
            this.pnlColor.Size = new System.Drawing.Size(150, 32);
            this.pnlColor.TabIndex = 66;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(0, 9);
            this.label26.Name = "label26";
            this.label26.Text = "Color";
            this.label26.TabIndex = 67;
            // 
            // pictColor
            // 
            this.pictColor.Location = new System.Drawing.Point(40, 4);
            this.pictColor.Name = "pictColor";
            this.pictColor.Size = new System.Drawing.Size(24, 24);
            this.pictColor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictColor.TabStop = false;
            this.pictColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // btnColor
            // 
            this.btnColor.Location = new System.Drawing.Point(70, 4);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new System.Drawing.Size(60, 23);
            this.btnColor.Text = "Color";
            this.btnColor.UseVisualStyleBackColor = true;
            this.btnColor.TabIndex = 68;
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // panel10
            // 
            this.panel10.Location = new System.Drawing.Point(710, 2);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(40, 32);
            // 
            // panelFila4
            // 
            this.panelFila4.Controls.Add(this.panelCobrar);
            this.panelFila4.Controls.Add(this.mnCosteMaterial);
            this.panelFila4.Controls.Add(this.mnImporte);
            this.panelFila4.Controls.Add(this.mnDescuento);
            this.panelFila4.Controls.Add(this.mnPrecio);
            this.panelFila4.Controls.Add(this.mnUnidades);
            this.panelFila4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFila4.Name = "panelFila4";
            this.panelFila4.Size = new System.Drawing.Size(760, 46);
            this.panelFila4.TabIndex = 69;
            // 
            // mnUnidades
            // 
            this.mnUnidades.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnUnidades.Etiqueta = "Unidades";
            this.mnUnidades.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnUnidades.Name = "mnUnidades";
            this.mnUnidades.Size = new System.Drawing.Size(80, 46);
            this.mnUnidades.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numero_entero;
            this.mnUnidades.TabIndex = 70;
            // 
            // mnPrecio
            // 
            this.mnPrecio.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnPrecio.Etiqueta = "Precio";
            this.mnPrecio.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPrecio.Name = "mnPrecio";
            this.mnPrecio.Size = new System.Drawing.Size(110, 46);
            this.mnPrecio.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.mnPrecio.Leave += new System.EventHandler(this.mnPrecio_Leave);
            this.mnPrecio.TabIndex = 71;
            // 
            // mnDescuento
            // 
            this.mnDescuento.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnDescuento.Etiqueta = "Descuento %";
            this.mnDescuento.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDescuento.Name = "mnDescuento";
            this.mnDescuento.Size = new System.Drawing.Size(90, 46);
            this.mnDescuento.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numero_ha;
            this.mnDescuento.Leave += new System.EventHandler(this.mnDescuento_Leave);
            this.mnDescuento.TabIndex = 72;
            // 
            // mnImporte
            // 
            this.mnImporte.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnImporte.Etiqueta = "Importe";
            this.mnImporte.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnImporte.Name = "mnImporte";
            this.mnImporte.Size = new System.Drawing.Size(110, 46);
            this.mnImporte.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.mnImporte.TabIndex = 73;
            // 
            // mnCosteMaterial
            // 
            this.mnCosteMaterial.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnCosteMaterial.Etiqueta = "Coste material";
            this.mnCosteMaterial.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCosteMaterial.Name = "mnCosteMaterial";
            this.mnCosteMaterial.Size = new System.Drawing.Size(110, 46);
            this.mnCosteMaterial.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.mnCosteMaterial.Visible = false;
            this.mnCosteMaterial.TabIndex = 74;
            // 
            // panelCobrar
            // 
            this.panelCobrar.Controls.Add(this.chkCobrar);
            this.panelCobrar.Controls.Add(this.pictureBox2);
            this.panelCobrar.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelCobrar.Name = "panelCobrar";
            this.panelCobrar.Size = new System.Drawing.Size(110, 46);
            this.panelCobrar.TabIndex = 75;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Comun.Properties.Resources.cobros_16x16;
            this.pictureBox2.Location = new System.Drawing.Point(4, 18);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(20, 20);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabStop = false;
            // 
            // chkCobrar
            // 
            this.chkCobrar.Location = new System.Drawing.Point(28, 18);
            this.chkCobrar.Name = "chkCobrar";
            this.chkCobrar.Size = new System.Drawing.Size(78, 20);
            this.chkCobrar.Text = "Cobrar";
            this.chkCobrar.UseVisualStyleBackColor = true;
            this.chkCobrar.TabIndex = 76;
            // 
            // panelFila3
            // 
            this.panelFila3.Controls.Add(this.mnFechaRealizacion);
            this.panelFila3.Controls.Add(this.panelRealizado);
            this.panelFila3.Controls.Add(this.panelAgenda);
            this.panelFila3.Controls.Add(this.pnlDisponibilidad);
            this.panelFila3.Controls.Add(this.mnTiempoPrevisto);
            this.panelFila3.Controls.Add(this.mnTiempo);
            this.panelFila3.Controls.Add(this.mnHoraFinal);
            this.panelFila3.Controls.Add(this.mnHoraInicio);
            this.panelFila3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFila3.Name = "panelFila3";
            this.panelFila3.Size = new System.Drawing.Size(760, 46);
            this.panelFila3.TabIndex = 77;
            // 
            // mnHoraInicio
            // 
            this.mnHoraInicio.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnHoraInicio.Etiqueta = "Hora inicio";
            this.mnHoraInicio.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnHoraInicio.Name = "mnHoraInicio";
            this.mnHoraInicio.Size = new System.Drawing.Size(80, 46);
            this.mnHoraInicio.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Time;
            this.mnHoraInicio.Leave += new System.EventHandler(this.mnHoraInicio_Leave);
            this.mnHoraInicio.TabIndex = 78;
            // 
            // mnHoraFinal
            // 
            this.mnHoraFinal.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnHoraFinal.Etiqueta = "Hora final";
            this.mnHoraFinal.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnHoraFinal.Name = "mnHoraFinal";
            this.mnHoraFinal.Size = new System.Drawing.Size(80, 46);
            this.mnHoraFinal.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Time;
            this.mnHoraFinal.Leave += new System.EventHandler(this.mnHoraFinal_Leave);
            this.mnHoraFinal.TabIndex = 79;
            // 
            // mnTiempo
            // 
            this.mnTiempo.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnTiempo.Etiqueta = "Tiempo";
            this.mnTiempo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTiempo.Name = "mnTiempo";
            this.mnTiempo.Size = new System.Drawing.Size(80, 46);
            this.mnTiempo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Time;
            this.mnTiempo.Enter += new System.EventHandler(this.txtTiempo_Enter);
            this.mnTiempo.Leave += new System.EventHandler(this.txtTiempo_Leave);
            this.mnTiempo.TabIndex = 80;
            // 
            // mnTiempoPrevisto
            // 
            this.mnTiempoPrevisto.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnTiempoPrevisto.Etiqueta = "Tiempo previsto";
            this.mnTiempoPrevisto.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTiempoPrevisto.Name = "mnTiempoPrevisto";
            this.mnTiempoPrevisto.Size = new System.Drawing.Size(90, 46);
            this.mnTiempoPrevisto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Time;
            this.mnTiempoPrevisto.TabIndex = 81;
            // 
            // pnlDisponibilidad
            // 
            this.pnlDisponibilidad.Controls.Add(this.btnDisponibilidad);
            this.pnlDisponibilidad.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlDisponibilidad.Name = "pnlDisponibilidad";
            this.pnlDisponibilidad.Size = new System.Drawing.Size(40, 46);
            this.pnlDisponibilidad.TabIndex = 82;
            // 
            // btnDisponibilidad
            // 
            this.btnDisponibilidad.Image = global::Comun.Properties.Resources.agenda_16x16;
            this.btnDisponibilidad.Location = new System.Drawing.Point(6, 14);
            this.btnDisponibilidad.Name = "btnDisponibilidad";
            this.btnDisponibilidad.Size = new System.Drawing.Size(28, 28);
            this.btnDisponibilidad.UseVisualStyleBackColor = true;
            this.btnDisponibilidad.TabIndex = 83;
            this.btnDisponibilidad.Click += new System.EventHandler(this.btnDisponibilidad_Click);
            // 
            // panelAgenda
            // 
            this.panelAgenda.Controls.Add(this.chkAgenda);
            this.panelAgenda.Controls.Add(this.pictureBox4);
            this.panelAgenda.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAgenda.Name = "panelAgenda";
            this.panelAgenda.Size = new System.Drawing.Size(100, 46);
            this.panelAgenda.TabIndex = 84;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::Comun.Properties.Resources.agenda_16x16;
            this.pictureBox4.Location = new System.Drawing.Point(4, 18);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(20, 20);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox4.TabStop = false;
            // 
            // chkAgenda
            // 
            this.chkAgenda.Location = new System.Drawing.Point(28, 18);
            this.chkAgenda.Name = "chkAgenda";
            this.chkAgenda.Size = new System.Drawing.Size(70, 20);
            this.chkAgenda.Text = "Agenda";
            this.chkAgenda.UseVisualStyleBackColor = true;
            this.chkAgenda.TabIndex = 85;
            this.chkAgenda.CheckedChanged += new System.EventHandler(this.chkAgenda_CheckedChanged);
            // 
            // panelRealizado
            // 
            this.panelRealizado.Controls.Add(this.chkRealizada);
            this.panelRealizado.Controls.Add(this.pictureBox1);
            this.panelRealizado.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelRealizado.Name = "panelRealizado";
            this.panelRealizado.Size = new System.Drawing.Size(110, 46);
            this.panelRealizado.TabIndex = 86;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Comun.Properties.Resources.Realizada;
            this.pictureBox1.Location = new System.Drawing.Point(4, 18);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 20);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabStop = false;
            // 
            // chkRealizada
            // 
            this.chkRealizada.Location = new System.Drawing.Point(28, 18);
            this.chkRealizada.Name = "chkRealizada";
            this.chkRealizada.Size = new System.Drawing.Size(80, 20);
            this.chkRealizada.Text = "Realizado";
            this.chkRealizada.UseVisualStyleBackColor = true;
            this.chkRealizada.TabIndex = 87;
            this.chkRealizada.CheckedChanged += new System.EventHandler(this.chkRealizada_CheckedChanged);
            // 
            // mnFechaRealizacion
            // 
            this.mnFechaRealizacion.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnFechaRealizacion.Etiqueta = "Fecha realización";
            this.mnFechaRealizacion.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFechaRealizacion.Name = "mnFechaRealizacion";
            this.mnFechaRealizacion.Size = new System.Drawing.Size(120, 46);
            this.mnFechaRealizacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaRealizacion.TabIndex = 88;
            // 
            // panelFila2
            // 
            this.panelFila2.Controls.Add(this.panel4);
            this.panelFila2.Controls.Add(this.pnlComision);
            this.panelFila2.Controls.Add(this.mnTipoOdontograma);
            this.panelFila2.Controls.Add(this.mnCarruselUsuarios);
            this.panelFila2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFila2.Name = "panelFila2";
            this.panelFila2.Size = new System.Drawing.Size(760, 46);
            this.panelFila2.TabIndex = 89;
            // 
            // mnCarruselUsuarios
            // 
            this.mnCarruselUsuarios.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnCarruselUsuarios.Name = "mnCarruselUsuarios";
            this.mnCarruselUsuarios.Size = new System.Drawing.Size(260, 46);
            this.mnCarruselUsuarios.TabIndex = 90;
            this.mnCarruselUsuarios.UsuarioChanged += new System.EventHandler(this.mnCarruselUsuarios_UsuarioChanged);
            // 
            // mnTipoOdontograma
            // 
            this.mnTipoOdontograma.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnTipoOdontograma.Etiqueta = "Tipo Odontograma";
            this.mnTipoOdontograma.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTipoOdontograma.Name = "mnTipoOdontograma";
            this.mnTipoOdontograma.Size = new System.Drawing.Size(180, 46);
            this.mnTipoOdontograma.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.ComboEditable;
            this.mnTipoOdontograma.TabIndex = 91;
            // 
            // pnlComision
            // 
            this.pnlComision.Controls.Add(this.mnTotalComision);
            this.pnlComision.Controls.Add(this.mnPorComision);
            this.pnlComision.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlComision.Name = "pnlComision";
            this.pnlComision.Size = new System.Drawing.Size(200, 46);
            this.pnlComision.Visible = false;
            this.pnlComision.TabIndex = 92;
            // 
            // mnPorComision
            // 
            this.mnPorComision.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnPorComision.Etiqueta = "% Comisión";
            this.mnPorComision.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPorComision.Name = "mnPorComision";
            this.mnPorComision.Size = new System.Drawing.Size(90, 46);
            this.mnPorComision.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numero_ha;
            this.mnPorComision.SoloLectura = true;
            this.mnPorComision.TabIndex = 93;
            // 
            // mnTotalComision
            // 
            this.mnTotalComision.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnTotalComision.Etiqueta = "Comisión";
            this.mnTotalComision.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTotalComision.Name = "mnTotalComision";
            this.mnTotalComision.Size = new System.Drawing.Size(110, 46);
            this.mnTotalComision.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Money;
            this.mnTotalComision.SoloLectura = true;
            this.mnTotalComision.TabIndex = 94;
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Name = "panel4";
            // 
            // panelFila1
            // 
            this.panelFila1.Controls.Add(this.pnlDescripcion);
            this.panelFila1.Controls.Add(this.mnConcepto);
            this.panelFila1.Controls.Add(this.mnReferencia);
            this.panelFila1.Controls.Add(this.mnFechaTratamiento);
            this.panelFila1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFila1.Name = "panelFila1";
            this.panelFila1.Size = new System.Drawing.Size(760, 46);
            this.panelFila1.TabIndex = 95;
            // 
            // mnFechaTratamiento
            // 
            this.mnFechaTratamiento.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnFechaTratamiento.Etiqueta = "Fecha";
            this.mnFechaTratamiento.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFechaTratamiento.Name = "mnFechaTratamiento";
            this.mnFechaTratamiento.Size = new System.Drawing.Size(120, 46);
            this.mnFechaTratamiento.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaTratamiento.TabIndex = 96;
            // 
            // mnReferencia
            // 
            this.mnReferencia.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnReferencia.Etiqueta = "Referencia";
            this.mnReferencia.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnReferencia.Name = "mnReferencia";
            this.mnReferencia.Size = new System.Drawing.Size(100, 46);
            this.mnReferencia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnReferencia.MaxLength = 50;
            this.mnReferencia.TabIndex = 97;
            // 
            // mnConcepto
            // 
            this.mnConcepto.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnConcepto.Etiqueta = "Concepto";
            this.mnConcepto.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnConcepto.Name = "mnConcepto";
            this.mnConcepto.Size = new System.Drawing.Size(110, 46);
            this.mnConcepto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.ComboEditable;
            this.mnConcepto.TabIndex = 98;
            this.mnConcepto.CampoCombo.SelectedIndexChanged += new System.EventHandler(this.cbxConcepto_SelectedIndexChanged);
            // 
            // pnlDescripcion
            // 
            this.pnlDescripcion.Controls.Add(this.mnDescripcion);
            this.pnlDescripcion.Controls.Add(this.btnPredefinidas);
            this.pnlDescripcion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDescripcion.Name = "pnlDescripcion";
            this.pnlDescripcion.TabIndex = 99;
            // 
            // mnDescripcion
            // 
            this.mnDescripcion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnDescripcion.Etiqueta = "Descripción";
            this.mnDescripcion.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDescripcion.Name = "mnDescripcion";
            this.mnDescripcion.Size = new System.Drawing.Size(380, 46);
            this.mnDescripcion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.AutoCompletado;
            this.mnDescripcion.MaxLength = 250;
            this.mnDescripcion.TabIndex = 100;
            // 
            // btnPredefinidas
            // 
            this.btnPredefinidas.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnPredefinidas.Image = global::Comun.Properties.Resources.buscar;
            this.btnPredefinidas.Location = new System.Drawing.Point(0, 0);
            this.btnPredefinidas.Name = "btnPredefinidas";
            this.btnPredefinidas.Size = new System.Drawing.Size(34, 46);
            this.btnPredefinidas.UseVisualStyleBackColor = true;
            this.btnPredefinidas.TabIndex = 101;
            this.btnPredefinidas.Click += new System.EventHandler(this.btnPredefinidas_Click);
            // 
            // panelPadding
            // 
            this.panelPadding.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPadding.Name = "panelPadding";
            this.panelPadding.Size = new System.Drawing.Size(760, 6);
            // 
            // panelBotonera
            // 
            this.panelBotonera.Controls.Add(this.btnConfiguracion);
            this.panelBotonera.Controls.Add(this.panel14);
            this.panelBotonera.Controls.Add(this.btnAceptar);
            this.panelBotonera.Controls.Add(this.btnCancelar);
            this.panelBotonera.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBotonera.Name = "panelBotonera";
            this.panelBotonera.Size = new System.Drawing.Size(760, 44);
            this.panelBotonera.TabIndex = 102;
            // 
            // btnConfiguracion
            // 
            this.btnConfiguracion.Image = global::Comun.Properties.Resources.configuracion_16x16;
            this.btnConfiguracion.Location = new System.Drawing.Point(8, 10);
            this.btnConfiguracion.Name = "btnConfiguracion";
            this.btnConfiguracion.Size = new System.Drawing.Size(24, 24);
            this.btnConfiguracion.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnConfiguracion.TabStop = false;
            this.btnConfiguracion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfiguracion.Click += new System.EventHandler(this.btnConfiguracion_Click);
            // 
            // panel14
            // 
            this.panel14.Location = new System.Drawing.Point(40, 8);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(10, 28);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAceptar.Location = new System.Drawing.Point(566, 8);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 28);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.TabIndex = 103;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.Location = new System.Drawing.Point(662, 8);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 28);
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.TabIndex = 104;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // mnuConfiguracion
            // 
            this.mnuConfiguracion.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.mnuConfiguracion.Name = "mnuConfiguracion";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Text = "Opciones de visualización";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // frmEditarHistorial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 520);
            this.Controls.Add(this.pnlContenedor);
            this.Controls.Add(this.panelBotonera);
            this.MinimumSize = new System.Drawing.Size(776, 480);
            this.Name = "frmEditarHistorial";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Editar Tratamiento";
            this.Load += new System.EventHandler(this.frmEditarHistorial_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEditarHistorial_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvConceptos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPagosParciales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAccion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).EndInit();
            this.panel14.ResumeLayout(false);
            this.panelBotonera.ResumeLayout(false);
            this.panelPadding.ResumeLayout(false);
            this.pnlDescripcion.ResumeLayout(false);
            this.panelFila1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.pnlComision.ResumeLayout(false);
            this.panelFila2.ResumeLayout(false);
            this.panelRealizado.ResumeLayout(false);
            this.panelAgenda.ResumeLayout(false);
            this.pnlDisponibilidad.ResumeLayout(false);
            this.panelFila3.ResumeLayout(false);
            this.panelCobrar.ResumeLayout(false);
            this.panelFila4.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.pnlColor.ResumeLayout(false);
            this.pnlGrafico.ResumeLayout(false);
            this.panelTratamiento.ResumeLayout(false);
            this.tabAdjuntos.ResumeLayout(false);
            this.tabRecordatorios.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabPagos.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tabConceptos.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panelCosteActo.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.tabCostes.ResumeLayout(false);
            this.pageNotas.ResumeLayout(false);
            this.panelGrid.ResumeLayout(false);
            this.pnlContenedor.ResumeLayout(false);
            this.mnuConfiguracion.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
