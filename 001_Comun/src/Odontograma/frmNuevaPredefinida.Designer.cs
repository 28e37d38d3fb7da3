namespace Comun.Odontograma
{
    partial class frmNuevaPredefinida
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNuevaPredefinida));
            this.tabDatos = new Controles.IxraLix.MNTabControl();
            this.tabNotas1 = new DevExpress.XtraTab.XtraTabPage();
            this.txtNotas = new Controles.RichHtmlEditor();
            this.tabTarifas = new DevExpress.XtraTab.XtraTabPage();
            this.dgvTarifas = new System.Windows.Forms.DataGridView();
            this.colDescripcion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPrecio = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnModificarTarifa = new System.Windows.Forms.Button();
            this.btnBajaTarifa = new System.Windows.Forms.Button();
            this.btnAltaTarifa = new System.Windows.Forms.Button();
            this.tabCostes = new DevExpress.XtraTab.XtraTabPage();
            this.panelCosteActo = new System.Windows.Forms.Panel();
            this.txtCosteActo = new Controles.NumericTextBox();
            this.lblCostePrecio = new System.Windows.Forms.Label();
            this.txtCosteOtros = new Controles.NumericTextBox();
            this.txtCosteTerceros = new Controles.NumericTextBox();
            this.lblCosteOtros = new System.Windows.Forms.Label();
            this.txtCosteAmortizacion = new Controles.NumericTextBox();
            this.lblCosteTerceros = new System.Windows.Forms.Label();
            this.txtCosteMateriales = new Controles.NumericTextBox();
            this.lblCosteAmortizacion = new System.Windows.Forms.Label();
            this.lblCosteMateriales = new System.Windows.Forms.Label();
            this.txtCosteLibre10 = new Controles.NumericTextBox();
            this.txtCosteLibre9 = new Controles.NumericTextBox();
            this.txtCosteLibre8 = new Controles.NumericTextBox();
            this.txtCosteLibre7 = new Controles.NumericTextBox();
            this.txtCosteLibre6 = new Controles.NumericTextBox();
            this.lblCosteLibre10 = new System.Windows.Forms.Label();
            this.lblCosteLibre9 = new System.Windows.Forms.Label();
            this.lblCosteLibre8 = new System.Windows.Forms.Label();
            this.lblCosteLibre7 = new System.Windows.Forms.Label();
            this.lblCosteLibre6 = new System.Windows.Forms.Label();
            this.marco3D7 = new Controles.Marco3D();
            this.cbxAplicarCoste = new System.Windows.Forms.ComboBox();
            this.lblAplicarCoste = new System.Windows.Forms.Label();
            this.tabConceptos = new DevExpress.XtraTab.XtraTabPage();
            this.dgvConceptos = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnEditConcepto = new System.Windows.Forms.Button();
            this.btnDelConcepto = new System.Windows.Forms.Button();
            this.btnAddConcepto = new System.Windows.Forms.Button();
            this.btnCancelar = new Controles.IxraLix.DaltaVia();
            this.btnAceptar = new Controles.IxraLix.DaltaVia();
            this.panel = new Comun.Odontograma.pnlTratamientoPredefinido();
            this.pnlBotones = new Controles.IxraLix.MNPanel();
            ((System.ComponentModel.ISupportInitialize)(this.tabDatos)).BeginInit();
            this.tabDatos.SuspendLayout();
            this.tabNotas1.SuspendLayout();
            this.tabTarifas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTarifas)).BeginInit();
            this.panel1.SuspendLayout();
            this.tabCostes.SuspendLayout();
            this.panelCosteActo.SuspendLayout();
            this.tabConceptos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConceptos)).BeginInit();
            this.panel2.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabDatos
            // 
            this.tabDatos.AllowDrop = true;
            this.tabDatos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabDatos.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tabDatos.Appearance.Options.UseBackColor = true;
            this.tabDatos.ClaveRegistro = "devenv\\Form\\tabDatos";
            this.tabDatos.Location = new System.Drawing.Point(11, 162);
            this.tabDatos.LookAndFeel.SkinName = "WelleToBotones";
            this.tabDatos.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabDatos.Margin = new System.Windows.Forms.Padding(0);
            this.tabDatos.Name = "tabDatos";
            this.tabDatos.SelectedTabPage = this.tabNotas1;
            this.tabDatos.Size = new System.Drawing.Size(718, 228);
            this.tabDatos.TabIndex = 1;
            this.tabDatos.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabNotas1,
            this.tabTarifas,
            this.tabCostes,
            this.tabConceptos});
            this.tabDatos.TabStop = false;
            // 
            // tabNotas1
            // 
            this.tabNotas1.Controls.Add(this.txtNotas);
            this.tabNotas1.Name = "tabNotas1";
            this.tabNotas1.Padding = new System.Windows.Forms.Padding(3);
            this.tabNotas1.Size = new System.Drawing.Size(712, 189);
            this.tabNotas1.Text = "Notas";
            // 
            // txtNotas
            // 
            this.txtNotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotas.estilo = Controles.RichHtmlEditor.Estilo.MN;
            this.txtNotas.INDENT = 10;
            this.txtNotas.Location = new System.Drawing.Point(3, 3);
            this.txtNotas.Margin = new System.Windows.Forms.Padding(0);
            this.txtNotas.Name = "txtNotas";
            this.txtNotas.Size = new System.Drawing.Size(706, 183);
            this.txtNotas.TabIndex = 0;
            this.txtNotas.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtNotas.TextoPlano = "";
            this.txtNotas.TextoRtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang3082{\\fonttbl{\\f0\\fnil\\fcharset0 Microsoft " +
    "Sans Serif;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs20\\par\r\n}\r\n";
            // 
            // tabTarifas
            // 
            this.tabTarifas.Controls.Add(this.dgvTarifas);
            this.tabTarifas.Controls.Add(this.panel1);
            this.tabTarifas.Name = "tabTarifas";
            this.tabTarifas.Size = new System.Drawing.Size(712, 189);
            this.tabTarifas.Text = "Tarifas";
            // 
            // dgvTarifas
            // 
            this.dgvTarifas.AllowUserToAddRows = false;
            this.dgvTarifas.AllowUserToDeleteRows = false;
            this.dgvTarifas.AllowUserToOrderColumns = true;
            this.dgvTarifas.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvTarifas.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTarifas.BackgroundColor = System.Drawing.Color.White;
            this.dgvTarifas.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvTarifas.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTarifas.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTarifas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTarifas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDescripcion,
            this.colPrecio});
            this.dgvTarifas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTarifas.Location = new System.Drawing.Point(0, 0);
            this.dgvTarifas.MultiSelect = false;
            this.dgvTarifas.Name = "dgvTarifas";
            this.dgvTarifas.ReadOnly = true;
            this.dgvTarifas.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvTarifas.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvTarifas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTarifas.Size = new System.Drawing.Size(660, 189);
            this.dgvTarifas.TabIndex = 7;
            this.dgvTarifas.TabStop = false;
            // 
            // colDescripcion
            // 
            this.colDescripcion.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDescripcion.DataPropertyName = "sdescripcion";
            this.colDescripcion.HeaderText = "Descripcion";
            this.colDescripcion.Name = "colDescripcion";
            this.colDescripcion.ReadOnly = true;
            // 
            // colPrecio
            // 
            this.colPrecio.DataPropertyName = "precio";
            dataGridViewCellStyle4.Format = "C2";
            dataGridViewCellStyle4.NullValue = "0";
            this.colPrecio.DefaultCellStyle = dataGridViewCellStyle4;
            this.colPrecio.HeaderText = "Precio";
            this.colPrecio.Name = "colPrecio";
            this.colPrecio.ReadOnly = true;
            this.colPrecio.Width = 165;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnModificarTarifa);
            this.panel1.Controls.Add(this.btnBajaTarifa);
            this.panel1.Controls.Add(this.btnAltaTarifa);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(660, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(52, 189);
            this.panel1.TabIndex = 0;
            // 
            // btnModificarTarifa
            // 
            this.btnModificarTarifa.Image = global::Comun.Properties.Resources.Modificar_24x24__USB_key_;
            this.btnModificarTarifa.Location = new System.Drawing.Point(9, 96);
            this.btnModificarTarifa.Name = "btnModificarTarifa";
            this.btnModificarTarifa.Size = new System.Drawing.Size(35, 35);
            this.btnModificarTarifa.TabIndex = 2;
            this.btnModificarTarifa.UseVisualStyleBackColor = true;
            this.btnModificarTarifa.Click += new System.EventHandler(this.btnModificarTarifa_Click);
            // 
            // btnBajaTarifa
            // 
            this.btnBajaTarifa.Image = global::Comun.Properties.Resources.Bajas_24x24;
            this.btnBajaTarifa.Location = new System.Drawing.Point(9, 50);
            this.btnBajaTarifa.Name = "btnBajaTarifa";
            this.btnBajaTarifa.Size = new System.Drawing.Size(35, 35);
            this.btnBajaTarifa.TabIndex = 1;
            this.btnBajaTarifa.UseVisualStyleBackColor = true;
            this.btnBajaTarifa.Click += new System.EventHandler(this.btnBajaTarifa_Click);
            // 
            // btnAltaTarifa
            // 
            this.btnAltaTarifa.Image = global::Comun.Properties.Resources.Altas_24x24;
            this.btnAltaTarifa.Location = new System.Drawing.Point(9, 4);
            this.btnAltaTarifa.Name = "btnAltaTarifa";
            this.btnAltaTarifa.Size = new System.Drawing.Size(35, 35);
            this.btnAltaTarifa.TabIndex = 0;
            this.btnAltaTarifa.UseVisualStyleBackColor = true;
            this.btnAltaTarifa.Click += new System.EventHandler(this.btnAltaTarifa_Click);
            // 
            // tabCostes
            // 
            this.tabCostes.Controls.Add(this.panelCosteActo);
            this.tabCostes.Controls.Add(this.txtCosteOtros);
            this.tabCostes.Controls.Add(this.txtCosteTerceros);
            this.tabCostes.Controls.Add(this.lblCosteOtros);
            this.tabCostes.Controls.Add(this.txtCosteAmortizacion);
            this.tabCostes.Controls.Add(this.lblCosteTerceros);
            this.tabCostes.Controls.Add(this.txtCosteMateriales);
            this.tabCostes.Controls.Add(this.lblCosteAmortizacion);
            this.tabCostes.Controls.Add(this.lblCosteMateriales);
            this.tabCostes.Controls.Add(this.txtCosteLibre10);
            this.tabCostes.Controls.Add(this.txtCosteLibre9);
            this.tabCostes.Controls.Add(this.txtCosteLibre8);
            this.tabCostes.Controls.Add(this.txtCosteLibre7);
            this.tabCostes.Controls.Add(this.txtCosteLibre6);
            this.tabCostes.Controls.Add(this.lblCosteLibre10);
            this.tabCostes.Controls.Add(this.lblCosteLibre9);
            this.tabCostes.Controls.Add(this.lblCosteLibre8);
            this.tabCostes.Controls.Add(this.lblCosteLibre7);
            this.tabCostes.Controls.Add(this.lblCosteLibre6);
            this.tabCostes.Controls.Add(this.marco3D7);
            this.tabCostes.Controls.Add(this.cbxAplicarCoste);
            this.tabCostes.Controls.Add(this.lblAplicarCoste);
            this.tabCostes.Name = "tabCostes";
            this.tabCostes.Size = new System.Drawing.Size(712, 189);
            this.tabCostes.Text = "Costes";
            // 
            // panelCosteActo
            // 
            this.panelCosteActo.Controls.Add(this.txtCosteActo);
            this.panelCosteActo.Controls.Add(this.lblCostePrecio);
            this.panelCosteActo.Location = new System.Drawing.Point(171, 3);
            this.panelCosteActo.Name = "panelCosteActo";
            this.panelCosteActo.Size = new System.Drawing.Size(200, 45);
            this.panelCosteActo.TabIndex = 168;
            this.panelCosteActo.Visible = false;
            // 
            // txtCosteActo
            // 
            this.txtCosteActo.AllowNegativeNumbers = false;
            this.txtCosteActo.AllowNull = true;
            this.txtCosteActo.AllowSpace = false;
            this.txtCosteActo.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtCosteActo.DecimalValueNullable = ((object)(new decimal(new int[] {
            0,
            0,
            0,
            0})));
            this.txtCosteActo.DoubleValue = 0D;
            this.txtCosteActo.DoubleValueNullable = ((object)(0D));
            this.txtCosteActo.DValue = 0D;
            this.txtCosteActo.IntValue = 0;
            this.txtCosteActo.IntValueNullable = ((object)(0));
            this.txtCosteActo.Location = new System.Drawing.Point(13, 22);
            this.txtCosteActo.MaxDigitosDecimales = 2;
            this.txtCosteActo.MaxValue = null;
            this.txtCosteActo.MinValue = null;
            this.txtCosteActo.Name = "txtCosteActo";
            this.txtCosteActo.Size = new System.Drawing.Size(148, 20);
            this.txtCosteActo.SuspendeOnTextChange = false;
            this.txtCosteActo.TabIndex = 170;
            this.txtCosteActo.Text = "0";
            this.txtCosteActo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblCostePrecio
            // 
            this.lblCostePrecio.AutoSize = true;
            this.lblCostePrecio.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCostePrecio.Location = new System.Drawing.Point(10, 6);
            this.lblCostePrecio.Name = "lblCostePrecio";
            this.lblCostePrecio.Size = new System.Drawing.Size(58, 13);
            this.lblCostePrecio.TabIndex = 169;
            this.lblCostePrecio.Text = "Coste Acto";
            // 
            // txtCosteOtros
            // 
            this.txtCosteOtros.AllowNegativeNumbers = false;
            this.txtCosteOtros.AllowNull = true;
            this.txtCosteOtros.AllowSpace = false;
            this.txtCosteOtros.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtCosteOtros.DecimalValueNullable = ((object)(new decimal(new int[] {
            0,
            0,
            0,
            0})));
            this.txtCosteOtros.DoubleValue = 0D;
            this.txtCosteOtros.DoubleValueNullable = ((object)(0D));
            this.txtCosteOtros.DValue = 0D;
            this.txtCosteOtros.IntValue = 0;
            this.txtCosteOtros.IntValueNullable = ((object)(0));
            this.txtCosteOtros.Location = new System.Drawing.Point(18, 117);
            this.txtCosteOtros.MaxDigitosDecimales = 2;
            this.txtCosteOtros.MaxValue = null;
            this.txtCosteOtros.MinValue = null;
            this.txtCosteOtros.Name = "txtCosteOtros";
            this.txtCosteOtros.ShortcutsEnabled = false;
            this.txtCosteOtros.Size = new System.Drawing.Size(148, 20);
            this.txtCosteOtros.SuspendeOnTextChange = false;
            this.txtCosteOtros.TabIndex = 116;
            this.txtCosteOtros.Text = "0";
            this.txtCosteOtros.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCosteTerceros
            // 
            this.txtCosteTerceros.AllowNegativeNumbers = false;
            this.txtCosteTerceros.AllowNull = true;
            this.txtCosteTerceros.AllowSpace = false;
            this.txtCosteTerceros.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtCosteTerceros.DecimalValueNullable = ((object)(new decimal(new int[] {
            0,
            0,
            0,
            0})));
            this.txtCosteTerceros.DoubleValue = 0D;
            this.txtCosteTerceros.DoubleValueNullable = ((object)(0D));
            this.txtCosteTerceros.DValue = 0D;
            this.txtCosteTerceros.IntValue = 0;
            this.txtCosteTerceros.IntValueNullable = ((object)(0));
            this.txtCosteTerceros.Location = new System.Drawing.Point(350, 73);
            this.txtCosteTerceros.MaxDigitosDecimales = 2;
            this.txtCosteTerceros.MaxValue = null;
            this.txtCosteTerceros.MinValue = null;
            this.txtCosteTerceros.Name = "txtCosteTerceros";
            this.txtCosteTerceros.Size = new System.Drawing.Size(148, 20);
            this.txtCosteTerceros.SuspendeOnTextChange = false;
            this.txtCosteTerceros.TabIndex = 116;
            this.txtCosteTerceros.Text = "0";
            this.txtCosteTerceros.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblCosteOtros
            // 
            this.lblCosteOtros.AutoSize = true;
            this.lblCosteOtros.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCosteOtros.Location = new System.Drawing.Point(15, 101);
            this.lblCosteOtros.Name = "lblCosteOtros";
            this.lblCosteOtros.Size = new System.Drawing.Size(32, 13);
            this.lblCosteOtros.TabIndex = 114;
            this.lblCosteOtros.Tag = "fcosteotros";
            this.lblCosteOtros.Text = "Otros";
            // 
            // txtCosteAmortizacion
            // 
            this.txtCosteAmortizacion.AllowNegativeNumbers = false;
            this.txtCosteAmortizacion.AllowNull = true;
            this.txtCosteAmortizacion.AllowSpace = false;
            this.txtCosteAmortizacion.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtCosteAmortizacion.DecimalValueNullable = ((object)(new decimal(new int[] {
            0,
            0,
            0,
            0})));
            this.txtCosteAmortizacion.DoubleValue = 0D;
            this.txtCosteAmortizacion.DoubleValueNullable = ((object)(0D));
            this.txtCosteAmortizacion.DValue = 0D;
            this.txtCosteAmortizacion.IntValue = 0;
            this.txtCosteAmortizacion.IntValueNullable = ((object)(0));
            this.txtCosteAmortizacion.Location = new System.Drawing.Point(184, 73);
            this.txtCosteAmortizacion.MaxDigitosDecimales = 2;
            this.txtCosteAmortizacion.MaxValue = null;
            this.txtCosteAmortizacion.MinValue = null;
            this.txtCosteAmortizacion.Name = "txtCosteAmortizacion";
            this.txtCosteAmortizacion.Size = new System.Drawing.Size(148, 20);
            this.txtCosteAmortizacion.SuspendeOnTextChange = false;
            this.txtCosteAmortizacion.TabIndex = 116;
            this.txtCosteAmortizacion.Text = "0";
            this.txtCosteAmortizacion.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblCosteTerceros
            // 
            this.lblCosteTerceros.AutoSize = true;
            this.lblCosteTerceros.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCosteTerceros.Location = new System.Drawing.Point(347, 57);
            this.lblCosteTerceros.Name = "lblCosteTerceros";
            this.lblCosteTerceros.Size = new System.Drawing.Size(96, 13);
            this.lblCosteTerceros.TabIndex = 114;
            this.lblCosteTerceros.Tag = "fcosteterceros";
            this.lblCosteTerceros.Text = "Costes de Terceros";
            // 
            // txtCosteMateriales
            // 
            this.txtCosteMateriales.AllowNegativeNumbers = false;
            this.txtCosteMateriales.AllowNull = true;
            this.txtCosteMateriales.AllowSpace = false;
            this.txtCosteMateriales.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtCosteMateriales.DecimalValueNullable = ((object)(new decimal(new int[] {
            0,
            0,
            0,
            0})));
            this.txtCosteMateriales.DoubleValue = 0D;
            this.txtCosteMateriales.DoubleValueNullable = ((object)(0D));
            this.txtCosteMateriales.DValue = 0D;
            this.txtCosteMateriales.IntValue = 0;
            this.txtCosteMateriales.IntValueNullable = ((object)(0));
            this.txtCosteMateriales.Location = new System.Drawing.Point(18, 73);
            this.txtCosteMateriales.MaxDigitosDecimales = 2;
            this.txtCosteMateriales.MaxValue = null;
            this.txtCosteMateriales.MinValue = null;
            this.txtCosteMateriales.Name = "txtCosteMateriales";
            this.txtCosteMateriales.Size = new System.Drawing.Size(148, 20);
            this.txtCosteMateriales.SuspendeOnTextChange = false;
            this.txtCosteMateriales.TabIndex = 116;
            this.txtCosteMateriales.Text = "0";
            this.txtCosteMateriales.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblCosteAmortizacion
            // 
            this.lblCosteAmortizacion.AutoSize = true;
            this.lblCosteAmortizacion.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCosteAmortizacion.Location = new System.Drawing.Point(181, 57);
            this.lblCosteAmortizacion.Name = "lblCosteAmortizacion";
            this.lblCosteAmortizacion.Size = new System.Drawing.Size(121, 13);
            this.lblCosteAmortizacion.TabIndex = 114;
            this.lblCosteAmortizacion.Tag = "fcosteamortizacion";
            this.lblCosteAmortizacion.Text = "Amortización Maquinaria";
            // 
            // lblCosteMateriales
            // 
            this.lblCosteMateriales.AutoSize = true;
            this.lblCosteMateriales.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCosteMateriales.Location = new System.Drawing.Point(15, 57);
            this.lblCosteMateriales.Name = "lblCosteMateriales";
            this.lblCosteMateriales.Size = new System.Drawing.Size(111, 13);
            this.lblCosteMateriales.TabIndex = 114;
            this.lblCosteMateriales.Tag = "fcostemateriales";
            this.lblCosteMateriales.Text = "Materiales / Productos";
            // 
            // txtCosteLibre10
            // 
            this.txtCosteLibre10.AllowNegativeNumbers = false;
            this.txtCosteLibre10.AllowNull = true;
            this.txtCosteLibre10.AllowSpace = false;
            this.txtCosteLibre10.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtCosteLibre10.DecimalValueNullable = ((object)(new decimal(new int[] {
            0,
            0,
            0,
            0})));
            this.txtCosteLibre10.DoubleValue = 0D;
            this.txtCosteLibre10.DoubleValueNullable = ((object)(0D));
            this.txtCosteLibre10.DValue = 0D;
            this.txtCosteLibre10.IntValue = 0;
            this.txtCosteLibre10.IntValueNullable = ((object)(0));
            this.txtCosteLibre10.Location = new System.Drawing.Point(350, 159);
            this.txtCosteLibre10.MaxDigitosDecimales = 2;
            this.txtCosteLibre10.MaxValue = null;
            this.txtCosteLibre10.MinValue = null;
            this.txtCosteLibre10.Name = "txtCosteLibre10";
            this.txtCosteLibre10.Size = new System.Drawing.Size(148, 20);
            this.txtCosteLibre10.SuspendeOnTextChange = false;
            this.txtCosteLibre10.TabIndex = 167;
            this.txtCosteLibre10.Text = "0";
            this.txtCosteLibre10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCosteLibre9
            // 
            this.txtCosteLibre9.AllowNegativeNumbers = false;
            this.txtCosteLibre9.AllowNull = true;
            this.txtCosteLibre9.AllowSpace = false;
            this.txtCosteLibre9.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtCosteLibre9.DecimalValueNullable = ((object)(new decimal(new int[] {
            0,
            0,
            0,
            0})));
            this.txtCosteLibre9.DoubleValue = 0D;
            this.txtCosteLibre9.DoubleValueNullable = ((object)(0D));
            this.txtCosteLibre9.DValue = 0D;
            this.txtCosteLibre9.IntValue = 0;
            this.txtCosteLibre9.IntValueNullable = ((object)(0));
            this.txtCosteLibre9.Location = new System.Drawing.Point(184, 159);
            this.txtCosteLibre9.MaxDigitosDecimales = 2;
            this.txtCosteLibre9.MaxValue = null;
            this.txtCosteLibre9.MinValue = null;
            this.txtCosteLibre9.Name = "txtCosteLibre9";
            this.txtCosteLibre9.Size = new System.Drawing.Size(148, 20);
            this.txtCosteLibre9.SuspendeOnTextChange = false;
            this.txtCosteLibre9.TabIndex = 166;
            this.txtCosteLibre9.Text = "0";
            this.txtCosteLibre9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCosteLibre8
            // 
            this.txtCosteLibre8.AllowNegativeNumbers = false;
            this.txtCosteLibre8.AllowNull = true;
            this.txtCosteLibre8.AllowSpace = false;
            this.txtCosteLibre8.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtCosteLibre8.DecimalValueNullable = ((object)(new decimal(new int[] {
            0,
            0,
            0,
            0})));
            this.txtCosteLibre8.DoubleValue = 0D;
            this.txtCosteLibre8.DoubleValueNullable = ((object)(0D));
            this.txtCosteLibre8.DValue = 0D;
            this.txtCosteLibre8.IntValue = 0;
            this.txtCosteLibre8.IntValueNullable = ((object)(0));
            this.txtCosteLibre8.Location = new System.Drawing.Point(18, 159);
            this.txtCosteLibre8.MaxDigitosDecimales = 2;
            this.txtCosteLibre8.MaxValue = null;
            this.txtCosteLibre8.MinValue = null;
            this.txtCosteLibre8.Name = "txtCosteLibre8";
            this.txtCosteLibre8.Size = new System.Drawing.Size(148, 20);
            this.txtCosteLibre8.SuspendeOnTextChange = false;
            this.txtCosteLibre8.TabIndex = 165;
            this.txtCosteLibre8.Text = "0";
            this.txtCosteLibre8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCosteLibre7
            // 
            this.txtCosteLibre7.AllowNegativeNumbers = false;
            this.txtCosteLibre7.AllowNull = true;
            this.txtCosteLibre7.AllowSpace = false;
            this.txtCosteLibre7.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtCosteLibre7.DecimalValueNullable = ((object)(new decimal(new int[] {
            0,
            0,
            0,
            0})));
            this.txtCosteLibre7.DoubleValue = 0D;
            this.txtCosteLibre7.DoubleValueNullable = ((object)(0D));
            this.txtCosteLibre7.DValue = 0D;
            this.txtCosteLibre7.IntValue = 0;
            this.txtCosteLibre7.IntValueNullable = ((object)(0));
            this.txtCosteLibre7.Location = new System.Drawing.Point(350, 117);
            this.txtCosteLibre7.MaxDigitosDecimales = 2;
            this.txtCosteLibre7.MaxValue = null;
            this.txtCosteLibre7.MinValue = null;
            this.txtCosteLibre7.Name = "txtCosteLibre7";
            this.txtCosteLibre7.Size = new System.Drawing.Size(148, 20);
            this.txtCosteLibre7.SuspendeOnTextChange = false;
            this.txtCosteLibre7.TabIndex = 164;
            this.txtCosteLibre7.Text = "0";
            this.txtCosteLibre7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCosteLibre6
            // 
            this.txtCosteLibre6.AllowNegativeNumbers = false;
            this.txtCosteLibre6.AllowNull = true;
            this.txtCosteLibre6.AllowSpace = false;
            this.txtCosteLibre6.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtCosteLibre6.DecimalValueNullable = ((object)(new decimal(new int[] {
            0,
            0,
            0,
            0})));
            this.txtCosteLibre6.DoubleValue = 0D;
            this.txtCosteLibre6.DoubleValueNullable = ((object)(0D));
            this.txtCosteLibre6.DValue = 0D;
            this.txtCosteLibre6.IntValue = 0;
            this.txtCosteLibre6.IntValueNullable = ((object)(0));
            this.txtCosteLibre6.Location = new System.Drawing.Point(184, 117);
            this.txtCosteLibre6.MaxDigitosDecimales = 2;
            this.txtCosteLibre6.MaxValue = null;
            this.txtCosteLibre6.MinValue = null;
            this.txtCosteLibre6.Name = "txtCosteLibre6";
            this.txtCosteLibre6.Size = new System.Drawing.Size(148, 20);
            this.txtCosteLibre6.SuspendeOnTextChange = false;
            this.txtCosteLibre6.TabIndex = 163;
            this.txtCosteLibre6.Text = "0";
            this.txtCosteLibre6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblCosteLibre10
            // 
            this.lblCosteLibre10.AutoSize = true;
            this.lblCosteLibre10.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCosteLibre10.Location = new System.Drawing.Point(347, 143);
            this.lblCosteLibre10.Name = "lblCosteLibre10";
            this.lblCosteLibre10.Size = new System.Drawing.Size(81, 13);
            this.lblCosteLibre10.TabIndex = 151;
            this.lblCosteLibre10.Tag = "fcampolibre10";
            this.lblCosteLibre10.Text = "Campo Libre 10";
            // 
            // lblCosteLibre9
            // 
            this.lblCosteLibre9.AutoSize = true;
            this.lblCosteLibre9.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCosteLibre9.Location = new System.Drawing.Point(181, 143);
            this.lblCosteLibre9.Name = "lblCosteLibre9";
            this.lblCosteLibre9.Size = new System.Drawing.Size(75, 13);
            this.lblCosteLibre9.TabIndex = 150;
            this.lblCosteLibre9.Tag = "fcampolibre9";
            this.lblCosteLibre9.Text = "Campo Libre 9";
            // 
            // lblCosteLibre8
            // 
            this.lblCosteLibre8.AutoSize = true;
            this.lblCosteLibre8.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCosteLibre8.Location = new System.Drawing.Point(15, 143);
            this.lblCosteLibre8.Name = "lblCosteLibre8";
            this.lblCosteLibre8.Size = new System.Drawing.Size(75, 13);
            this.lblCosteLibre8.TabIndex = 149;
            this.lblCosteLibre8.Tag = "fcampolibre8";
            this.lblCosteLibre8.Text = "Campo Libre 8";
            // 
            // lblCosteLibre7
            // 
            this.lblCosteLibre7.AutoSize = true;
            this.lblCosteLibre7.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCosteLibre7.Location = new System.Drawing.Point(347, 101);
            this.lblCosteLibre7.Name = "lblCosteLibre7";
            this.lblCosteLibre7.Size = new System.Drawing.Size(75, 13);
            this.lblCosteLibre7.TabIndex = 148;
            this.lblCosteLibre7.Tag = "fcampolibre7";
            this.lblCosteLibre7.Text = "Campo Libre 7";
            // 
            // lblCosteLibre6
            // 
            this.lblCosteLibre6.AutoSize = true;
            this.lblCosteLibre6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCosteLibre6.Location = new System.Drawing.Point(181, 101);
            this.lblCosteLibre6.Name = "lblCosteLibre6";
            this.lblCosteLibre6.Size = new System.Drawing.Size(75, 13);
            this.lblCosteLibre6.TabIndex = 147;
            this.lblCosteLibre6.Tag = "fcampolibre6";
            this.lblCosteLibre6.Text = "Campo Libre 6";
            // 
            // marco3D7
            // 
            this.marco3D7.Location = new System.Drawing.Point(13, 52);
            this.marco3D7.Name = "marco3D7";
            this.marco3D7.Size = new System.Drawing.Size(500, 3);
            this.marco3D7.TabIndex = 145;
            this.marco3D7.TabStop = false;
            this.marco3D7.Text = "marco3D1";
            // 
            // cbxAplicarCoste
            // 
            this.cbxAplicarCoste.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAplicarCoste.FormattingEnabled = true;
            this.cbxAplicarCoste.Items.AddRange(new object[] {
            "Coste / Hora del Trabajador",
            ACTO_PREDEFINIDO});
            this.cbxAplicarCoste.Location = new System.Drawing.Point(18, 25);
            this.cbxAplicarCoste.Name = "cbxAplicarCoste";
            this.cbxAplicarCoste.Size = new System.Drawing.Size(148, 21);
            this.cbxAplicarCoste.TabIndex = 143;
            this.cbxAplicarCoste.SelectedIndexChanged += new System.EventHandler(this.cbxAplicarCoste_SelectedIndexChanged);
            // 
            // lblAplicarCoste
            // 
            this.lblAplicarCoste.AutoSize = true;
            this.lblAplicarCoste.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAplicarCoste.Location = new System.Drawing.Point(15, 9);
            this.lblAplicarCoste.Name = "lblAplicarCoste";
            this.lblAplicarCoste.Size = new System.Drawing.Size(68, 13);
            this.lblAplicarCoste.TabIndex = 144;
            this.lblAplicarCoste.Text = "Aplicar Coste";
            // 
            // tabConceptos
            // 
            this.tabConceptos.Controls.Add(this.dgvConceptos);
            this.tabConceptos.Controls.Add(this.panel2);
            this.tabConceptos.Name = "tabConceptos";
            this.tabConceptos.Size = new System.Drawing.Size(712, 189);
            this.tabConceptos.Text = "Conceptos";
            // 
            // dgvConceptos
            // 
            this.dgvConceptos.AllowUserToAddRows = false;
            this.dgvConceptos.AllowUserToDeleteRows = false;
            this.dgvConceptos.AllowUserToOrderColumns = true;
            this.dgvConceptos.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvConceptos.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvConceptos.BackgroundColor = System.Drawing.Color.White;
            this.dgvConceptos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvConceptos.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvConceptos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvConceptos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvConceptos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2});
            this.dgvConceptos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvConceptos.Location = new System.Drawing.Point(0, 0);
            this.dgvConceptos.MultiSelect = false;
            this.dgvConceptos.Name = "dgvConceptos";
            this.dgvConceptos.ReadOnly = true;
            this.dgvConceptos.RowHeadersVisible = false;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvConceptos.RowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvConceptos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvConceptos.Size = new System.Drawing.Size(660, 189);
            this.dgvConceptos.TabIndex = 9;
            this.dgvConceptos.TabStop = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "descripcion";
            this.dataGridViewTextBoxColumn1.HeaderText = "Descripcion";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "precio";
            dataGridViewCellStyle8.Format = "C2";
            dataGridViewCellStyle8.NullValue = "0";
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewTextBoxColumn2.HeaderText = "Precio";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 165;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnEditConcepto);
            this.panel2.Controls.Add(this.btnDelConcepto);
            this.panel2.Controls.Add(this.btnAddConcepto);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(660, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(52, 189);
            this.panel2.TabIndex = 8;
            // 
            // btnEditConcepto
            // 
            this.btnEditConcepto.Image = global::Comun.Properties.Resources.Modificar_24x24__USB_key_;
            this.btnEditConcepto.Location = new System.Drawing.Point(9, 96);
            this.btnEditConcepto.Name = "btnEditConcepto";
            this.btnEditConcepto.Size = new System.Drawing.Size(35, 35);
            this.btnEditConcepto.TabIndex = 2;
            this.btnEditConcepto.UseVisualStyleBackColor = true;
            this.btnEditConcepto.Click += new System.EventHandler(this.btnEditConcepto_Click);
            // 
            // btnDelConcepto
            // 
            this.btnDelConcepto.Image = global::Comun.Properties.Resources.Bajas_24x24;
            this.btnDelConcepto.Location = new System.Drawing.Point(9, 50);
            this.btnDelConcepto.Name = "btnDelConcepto";
            this.btnDelConcepto.Size = new System.Drawing.Size(35, 35);
            this.btnDelConcepto.TabIndex = 1;
            this.btnDelConcepto.UseVisualStyleBackColor = true;
            this.btnDelConcepto.Click += new System.EventHandler(this.btnDelConcepto_Click);
            // 
            // btnAddConcepto
            // 
            this.btnAddConcepto.Image = global::Comun.Properties.Resources.Altas_24x24;
            this.btnAddConcepto.Location = new System.Drawing.Point(9, 4);
            this.btnAddConcepto.Name = "btnAddConcepto";
            this.btnAddConcepto.Size = new System.Drawing.Size(35, 35);
            this.btnAddConcepto.TabIndex = 0;
            this.btnAddConcepto.UseVisualStyleBackColor = true;
            this.btnAddConcepto.Click += new System.EventHandler(this.btnAddConcepto_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancelar.Appearance.Options.UseTextOptions = true;
            this.btnCancelar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(379, 7);
            this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.TieneIconoNuevo = false;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAceptar.Appearance.Options.UseTextOptions = true;
            this.btnAceptar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnAceptar.Location = new System.Drawing.Point(271, 7);
            this.btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 2;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.TieneIconoNuevo = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // panel
            // 
            this.panel.AccionSeleccionada = Modelo.Odontogramas.Accion.TratPredefinido;
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel.BackColor = System.Drawing.SystemColors.Window;
            this.panel.Descripcion = "";
            this.panel.Importe = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.panel.Location = new System.Drawing.Point(11, 12);
            this.panel.Name = "panel";
            this.panel.Orden = null;
            this.panel.Padding = new System.Windows.Forms.Padding(3);
            this.panel.Piezas = ((System.Collections.Generic.List<int>)(resources.GetObject("panel.Piezas")));
            this.panel.Size = new System.Drawing.Size(718, 141);
            this.panel.TabIndex = 0;
            this.panel.TiempoPrevisto = 0;
            this.panel.ZonaSeleccionada = null;
            // 
            // pnlBotones
            // 
            this.pnlBotones.BorderColor = System.Drawing.Color.Transparent;
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 396);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(741, 55);
            this.pnlBotones.TabIndex = 5;
            // 
            // frmNuevaPredefinida
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(741, 451);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.tabDatos);
            this.Controls.Add(this.pnlBotones);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(757, 490);
            this.Name = "frmNuevaPredefinida";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tratamiento Predefinido";
            this.Load += new System.EventHandler(this.frmNuevaPredefinida_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabDatos)).EndInit();
            this.tabDatos.ResumeLayout(false);
            this.tabNotas1.ResumeLayout(false);
            this.tabTarifas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTarifas)).EndInit();
            this.panel1.ResumeLayout(false);
            this.tabCostes.ResumeLayout(false);
            this.tabCostes.PerformLayout();
            this.panelCosteActo.ResumeLayout(false);
            this.panelCosteActo.PerformLayout();
            this.tabConceptos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvConceptos)).EndInit();
            this.panel2.ResumeLayout(false);
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Controles.IxraLix.MNTabControl tabDatos;
        private pnlTratamientoPredefinido panel;
        private DevExpress.XtraTab.XtraTabPage tabNotas1;
        private System.Windows.Forms.DataGridView dgvTarifas;
        private DevExpress.XtraTab.XtraTabPage tabTarifas;
        private DevExpress.XtraTab.XtraTabPage tabCostes;
        private DevExpress.XtraTab.XtraTabPage tabConceptos;
        private Controles.IxraLix.DaltaVia btnCancelar;
        private Controles.IxraLix.DaltaVia btnAceptar;
        private Controles.IxraLix.MNPanel pnlBotones;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnModificarTarifa;
        private System.Windows.Forms.Button btnBajaTarifa;
        private System.Windows.Forms.Button btnAltaTarifa;
        private Controles.RichHtmlEditor txtNotas;
        private Controles.NumericTextBox txtCosteOtros;
        private Controles.NumericTextBox txtCosteTerceros;
        private System.Windows.Forms.Label lblCosteOtros;
        private Controles.NumericTextBox txtCosteAmortizacion;
        private System.Windows.Forms.Label lblCosteTerceros;
        private Controles.NumericTextBox txtCosteMateriales;
        private System.Windows.Forms.Label lblCosteAmortizacion;
        private System.Windows.Forms.Label lblCosteMateriales;
        private Controles.NumericTextBox txtCosteLibre10;
        private Controles.NumericTextBox txtCosteLibre9;
        private Controles.NumericTextBox txtCosteLibre8;
        private Controles.NumericTextBox txtCosteLibre7;
        private Controles.NumericTextBox txtCosteLibre6;
        private System.Windows.Forms.Label lblCosteLibre10;
        private System.Windows.Forms.Label lblCosteLibre9;
        private System.Windows.Forms.Label lblCosteLibre8;
        private System.Windows.Forms.Label lblCosteLibre7;
        private System.Windows.Forms.Label lblCosteLibre6;
        private Controles.Marco3D marco3D7;
        private System.Windows.Forms.ComboBox cbxAplicarCoste;
        private System.Windows.Forms.Label lblAplicarCoste;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnEditConcepto;
        private System.Windows.Forms.Button btnDelConcepto;
        private System.Windows.Forms.Button btnAddConcepto;
        private System.Windows.Forms.Panel panelCosteActo;
        private Controles.NumericTextBox txtCosteActo;
        private System.Windows.Forms.Label lblCostePrecio;
        private System.Windows.Forms.DataGridView dgvConceptos;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescripcion;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPrecio;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    }
}
