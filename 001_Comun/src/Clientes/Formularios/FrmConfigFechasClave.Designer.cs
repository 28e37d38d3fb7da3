using System.Windows.Forms;
using Controles.IxraLix;

namespace Comun.Clientes.Formularios
{
	partial class FrmConfigFechasClave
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.mnTabControl1 = new Controles.IxraLix.MNTabControl();
            this.tabFechas = new DevExpress.XtraTab.XtraTabPage();
            this.pnlGridFechas = new System.Windows.Forms.Panel();
            this.gridFechas = new Controles.IxraLix.GarraNix();
            this.panel2 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnNuevaFecha = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBorrarFecha = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnActuacion = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnFlechaArribaFechas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnFlechaAbajoFechas = new Controles.IxraLix.DaltaVia_WinForms();
            this.tabEdades = new DevExpress.XtraTab.XtraTabPage();
            this.pnlGridEdades = new System.Windows.Forms.Panel();
            this.gridEdades = new Controles.IxraLix.GarraNix();
            this.pnlBotonera = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnNuevaEdad = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBorrarEdad = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificarEdad = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnFlechaArribaEdades = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnFlechaAbajoEdades = new Controles.IxraLix.DaltaVia_WinForms();
            this.tabContadores = new DevExpress.XtraTab.XtraTabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.gridContadores = new Controles.IxraLix.GarraNix();
            this.panel4 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnNuevoContador = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBorrarContador = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificarContador = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnFlechaArribaContadores = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnFlechaAbajoContadores = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlPie = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBody = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.mnTabControl1)).BeginInit();
            this.mnTabControl1.SuspendLayout();
            this.tabFechas.SuspendLayout();
            this.pnlGridFechas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFechas)).BeginInit();
            this.panel2.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.tabEdades.SuspendLayout();
            this.pnlGridEdades.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEdades)).BeginInit();
            this.pnlBotonera.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tabContadores.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridContadores)).BeginInit();
            this.panel4.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.pnlPie.SuspendLayout();
            this.pnlBody.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnTabControl1
            // 
            this.mnTabControl1.AllowDrop = true;
            this.mnTabControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mnTabControl1.Appearance.Options.UseBackColor = true;
            this.mnTabControl1.ClaveRegistro = "devenv\\Form\\mnTabControl1";
            this.mnTabControl1.Location = new System.Drawing.Point(0, 0);
            this.mnTabControl1.LookAndFeel.SkinName = "WelleToBotones";
            this.mnTabControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mnTabControl1.Name = "mnTabControl1";
            this.mnTabControl1.SelectedTabPage = this.tabFechas;
            this.mnTabControl1.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.mnTabControl1.Size = new System.Drawing.Size(557, 549);
            this.mnTabControl1.TabIndex = 0;
            this.mnTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabFechas,
            this.tabEdades,
            this.tabContadores});
            this.mnTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.mnTabControl1_SelectedPageChanged);
            this.mnTabControl1.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.mnTabControl1_SelectedPageChanging);
            // 
            // tabFechas
            // 
            this.tabFechas.Controls.Add(this.pnlGridFechas);
            this.tabFechas.Controls.Add(this.panel2);
            this.tabFechas.Name = "tabFechas";
            this.tabFechas.Size = new System.Drawing.Size(557, 519);
            this.tabFechas.Text = "Fechas";
            // 
            // pnlGridFechas
            // 
            this.pnlGridFechas.Controls.Add(this.gridFechas);
            this.pnlGridFechas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGridFechas.Location = new System.Drawing.Point(0, 0);
            this.pnlGridFechas.Name = "pnlGridFechas";
            this.pnlGridFechas.Size = new System.Drawing.Size(517, 519);
            this.pnlGridFechas.TabIndex = 21;
            // 
            // gridFechas
            // 
            this.gridFechas.AllowUserToAddRows = false;
            this.gridFechas.AllowUserToDeleteRows = false;
            this.gridFechas.AllowUserToOrderColumns = true;
            this.gridFechas.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridFechas.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridFechas.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridFechas.BackgroundColor = System.Drawing.Color.White;
            this.gridFechas.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridFechas.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridFechas.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridFechas.Columnas = null;
            this.gridFechas.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.NoPermitir;
            this.gridFechas.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridFechas.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridFechas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridFechas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFechas.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.gridFechas.Location = new System.Drawing.Point(0, 0);
            this.gridFechas.MultiSelect = false;
            this.gridFechas.Name = "gridFechas";
            this.gridFechas.NombreColumnaPrincipal = "";
            this.gridFechas.ReadOnly = true;
            this.gridFechas.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridFechas.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridFechas.RowTemplate.Height = 30;
            this.gridFechas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridFechas.Size = new System.Drawing.Size(517, 519);
            this.gridFechas.StandardTab = true;
            this.gridFechas.TabIndex = 1;
            this.gridFechas.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridFechas_CellClick);
            this.gridFechas.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.gridFechas_CellValidating);
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel2.Controls.Add(this.flowLayoutPanel2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(517, 0);
            this.panel2.MinimumSize = new System.Drawing.Size(40, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(40, 519);
            this.panel2.TabIndex = 20;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel2.Controls.Add(this.btnNuevaFecha);
            this.flowLayoutPanel2.Controls.Add(this.btnBorrarFecha);
            this.flowLayoutPanel2.Controls.Add(this.btnActuacion);
            this.flowLayoutPanel2.Controls.Add(this.btnFlechaArribaFechas);
            this.flowLayoutPanel2.Controls.Add(this.btnFlechaAbajoFechas);
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel2.MinimumSize = new System.Drawing.Size(40, 0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.flowLayoutPanel2.Size = new System.Drawing.Size(40, 150);
            this.flowLayoutPanel2.TabIndex = 14;
            // 
            // btnNuevaFecha
            // 
            this.btnNuevaFecha.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNuevaFecha.BackColor = System.Drawing.Color.Transparent;
            this.btnNuevaFecha.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNuevaFecha.DibujarFoco = false;
            this.btnNuevaFecha.FlatAppearance.BorderSize = 0;
            this.btnNuevaFecha.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNuevaFecha.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNuevaFecha.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNuevaFecha.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNuevaFecha.ForeColor = System.Drawing.Color.White;
            this.btnNuevaFecha.Image = global::Comun.Properties.Resources.btn_altas;
            this.btnNuevaFecha.Location = new System.Drawing.Point(8, 3);
            this.btnNuevaFecha.Name = "btnNuevaFecha";
            this.btnNuevaFecha.Size = new System.Drawing.Size(24, 24);
            this.btnNuevaFecha.TabIndex = 0;
            this.btnNuevaFecha.ToolTip = "Alta";
            this.btnNuevaFecha.UseVisualStyleBackColor = false;
            this.btnNuevaFecha.Click += new System.EventHandler(this.btnNuevaFecha_Click);
            // 
            // btnBorrarFecha
            // 
            this.btnBorrarFecha.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBorrarFecha.BackColor = System.Drawing.Color.Transparent;
            this.btnBorrarFecha.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBorrarFecha.DibujarFoco = false;
            this.btnBorrarFecha.FlatAppearance.BorderSize = 0;
            this.btnBorrarFecha.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBorrarFecha.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBorrarFecha.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBorrarFecha.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBorrarFecha.ForeColor = System.Drawing.Color.White;
            this.btnBorrarFecha.Image = global::Comun.Properties.Resources.btn_bajas;
            this.btnBorrarFecha.Location = new System.Drawing.Point(8, 33);
            this.btnBorrarFecha.Name = "btnBorrarFecha";
            this.btnBorrarFecha.Size = new System.Drawing.Size(24, 24);
            this.btnBorrarFecha.TabIndex = 1;
            this.btnBorrarFecha.ToolTip = "Baja";
            this.btnBorrarFecha.UseVisualStyleBackColor = false;
            this.btnBorrarFecha.Click += new System.EventHandler(this.btnBorrarFecha_Click);
            // 
            // btnActuacion
            // 
            this.btnActuacion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnActuacion.BackColor = System.Drawing.Color.Transparent;
            this.btnActuacion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnActuacion.FlatAppearance.BorderSize = 0;
            this.btnActuacion.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnActuacion.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnActuacion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnActuacion.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnActuacion.ForeColor = System.Drawing.Color.White;
            this.btnActuacion.Image = global::Comun.Properties.Resources.actuacion;
            this.btnActuacion.Location = new System.Drawing.Point(8, 63);
            this.btnActuacion.Name = "btnActuacion";
            this.btnActuacion.Size = new System.Drawing.Size(24, 24);
            this.btnActuacion.TabIndex = 2;
            this.btnActuacion.ToolTip = "Actuación";
            this.btnActuacion.UseVisualStyleBackColor = false;
            this.btnActuacion.Click += new System.EventHandler(this.btnActuacion_Click);
            // 
            // btnFlechaArribaFechas
            // 
            this.btnFlechaArribaFechas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFlechaArribaFechas.BackColor = System.Drawing.Color.Transparent;
            this.btnFlechaArribaFechas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFlechaArribaFechas.DibujarFoco = false;
            this.btnFlechaArribaFechas.FlatAppearance.BorderSize = 0;
            this.btnFlechaArribaFechas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnFlechaArribaFechas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnFlechaArribaFechas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFlechaArribaFechas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFlechaArribaFechas.ForeColor = System.Drawing.Color.White;
            this.btnFlechaArribaFechas.Image = global::Comun.Properties.Resources.Subir;
            this.btnFlechaArribaFechas.Location = new System.Drawing.Point(8, 93);
            this.btnFlechaArribaFechas.Name = "btnFlechaArribaFechas";
            this.btnFlechaArribaFechas.Size = new System.Drawing.Size(24, 24);
            this.btnFlechaArribaFechas.TabIndex = 3;
            this.btnFlechaArribaFechas.ToolTip = "Subir";
            this.btnFlechaArribaFechas.UseVisualStyleBackColor = false;
            this.btnFlechaArribaFechas.Click += new System.EventHandler(this.btnFlechaArriba_Click);
            // 
            // btnFlechaAbajoFechas
            // 
            this.btnFlechaAbajoFechas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFlechaAbajoFechas.BackColor = System.Drawing.Color.Transparent;
            this.btnFlechaAbajoFechas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFlechaAbajoFechas.DibujarFoco = false;
            this.btnFlechaAbajoFechas.FlatAppearance.BorderSize = 0;
            this.btnFlechaAbajoFechas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnFlechaAbajoFechas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnFlechaAbajoFechas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFlechaAbajoFechas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFlechaAbajoFechas.ForeColor = System.Drawing.Color.White;
            this.btnFlechaAbajoFechas.Image = global::Comun.Properties.Resources.Bajar;
            this.btnFlechaAbajoFechas.Location = new System.Drawing.Point(8, 123);
            this.btnFlechaAbajoFechas.Name = "btnFlechaAbajoFechas";
            this.btnFlechaAbajoFechas.Size = new System.Drawing.Size(24, 24);
            this.btnFlechaAbajoFechas.TabIndex = 4;
            this.btnFlechaAbajoFechas.ToolTip = "Bajar";
            this.btnFlechaAbajoFechas.UseVisualStyleBackColor = false;
            this.btnFlechaAbajoFechas.Click += new System.EventHandler(this.btnFlechaAbajo_Click);
            // 
            // tabEdades
            // 
            this.tabEdades.Controls.Add(this.pnlGridEdades);
            this.tabEdades.Controls.Add(this.pnlBotonera);
            this.tabEdades.Name = "tabEdades";
            this.tabEdades.Size = new System.Drawing.Size(557, 519);
            this.tabEdades.Text = "Edades";
            // 
            // pnlGridEdades
            // 
            this.pnlGridEdades.Controls.Add(this.gridEdades);
            this.pnlGridEdades.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGridEdades.Location = new System.Drawing.Point(0, 0);
            this.pnlGridEdades.Name = "pnlGridEdades";
            this.pnlGridEdades.Size = new System.Drawing.Size(517, 519);
            this.pnlGridEdades.TabIndex = 2;
            // 
            // gridEdades
            // 
            this.gridEdades.AllowUserToAddRows = false;
            this.gridEdades.AllowUserToDeleteRows = false;
            this.gridEdades.AllowUserToOrderColumns = true;
            this.gridEdades.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.gridEdades.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.gridEdades.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridEdades.BackgroundColor = System.Drawing.Color.White;
            this.gridEdades.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridEdades.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridEdades.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridEdades.Columnas = null;
            this.gridEdades.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.NoPermitir;
            this.gridEdades.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridEdades.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.gridEdades.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridEdades.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEdades.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.gridEdades.Location = new System.Drawing.Point(0, 0);
            this.gridEdades.MultiSelect = false;
            this.gridEdades.Name = "gridEdades";
            this.gridEdades.NombreColumnaPrincipal = "";
            this.gridEdades.ReadOnly = true;
            this.gridEdades.RowHeadersVisible = false;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            this.gridEdades.RowsDefaultCellStyle = dataGridViewCellStyle6;
            this.gridEdades.RowTemplate.Height = 30;
            this.gridEdades.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridEdades.Size = new System.Drawing.Size(517, 519);
            this.gridEdades.StandardTab = true;
            this.gridEdades.TabIndex = 1;
            this.gridEdades.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridEdades_CellDoubleClick);
            this.gridEdades.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.gridEdades_CellValidating);
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.AutoScroll = true;
            this.pnlBotonera.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonera.Controls.Add(this.flowLayoutPanel1);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotonera.Location = new System.Drawing.Point(517, 0);
            this.pnlBotonera.MinimumSize = new System.Drawing.Size(40, 0);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(40, 519);
            this.pnlBotonera.TabIndex = 19;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.btnNuevaEdad);
            this.flowLayoutPanel1.Controls.Add(this.btnBorrarEdad);
            this.flowLayoutPanel1.Controls.Add(this.btnModificarEdad);
            this.flowLayoutPanel1.Controls.Add(this.btnFlechaArribaEdades);
            this.flowLayoutPanel1.Controls.Add(this.btnFlechaAbajoEdades);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.MinimumSize = new System.Drawing.Size(40, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(40, 150);
            this.flowLayoutPanel1.TabIndex = 14;
            // 
            // btnNuevaEdad
            // 
            this.btnNuevaEdad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNuevaEdad.BackColor = System.Drawing.Color.White;
            this.btnNuevaEdad.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNuevaEdad.FlatAppearance.BorderSize = 0;
            this.btnNuevaEdad.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNuevaEdad.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNuevaEdad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNuevaEdad.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNuevaEdad.ForeColor = System.Drawing.Color.White;
            this.btnNuevaEdad.Image = global::Comun.Properties.Resources.btn_altas;
            this.btnNuevaEdad.Location = new System.Drawing.Point(8, 3);
            this.btnNuevaEdad.Name = "btnNuevaEdad";
            this.btnNuevaEdad.Size = new System.Drawing.Size(24, 24);
            this.btnNuevaEdad.TabIndex = 0;
            this.btnNuevaEdad.ToolTip = "Alta";
            this.btnNuevaEdad.UseVisualStyleBackColor = false;
            this.btnNuevaEdad.Click += new System.EventHandler(this.btnNuevaEdad_Click);
            // 
            // btnBorrarEdad
            // 
            this.btnBorrarEdad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBorrarEdad.BackColor = System.Drawing.Color.White;
            this.btnBorrarEdad.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBorrarEdad.FlatAppearance.BorderSize = 0;
            this.btnBorrarEdad.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBorrarEdad.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBorrarEdad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBorrarEdad.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBorrarEdad.ForeColor = System.Drawing.Color.White;
            this.btnBorrarEdad.Image = global::Comun.Properties.Resources.btn_bajas;
            this.btnBorrarEdad.Location = new System.Drawing.Point(8, 33);
            this.btnBorrarEdad.Name = "btnBorrarEdad";
            this.btnBorrarEdad.Size = new System.Drawing.Size(24, 24);
            this.btnBorrarEdad.TabIndex = 1;
            this.btnBorrarEdad.ToolTip = "Baja";
            this.btnBorrarEdad.UseVisualStyleBackColor = false;
            this.btnBorrarEdad.Click += new System.EventHandler(this.btnBorrarEdad_Click);
            // 
            // btnModificarEdad
            // 
            this.btnModificarEdad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModificarEdad.BackColor = System.Drawing.Color.White;
            this.btnModificarEdad.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnModificarEdad.FlatAppearance.BorderSize = 0;
            this.btnModificarEdad.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnModificarEdad.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnModificarEdad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificarEdad.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificarEdad.ForeColor = System.Drawing.Color.White;
            this.btnModificarEdad.Image = global::Comun.Properties.Resources.btn_modificar;
            this.btnModificarEdad.Location = new System.Drawing.Point(8, 63);
            this.btnModificarEdad.Name = "btnModificarEdad";
            this.btnModificarEdad.Size = new System.Drawing.Size(24, 24);
            this.btnModificarEdad.TabIndex = 2;
            this.btnModificarEdad.ToolTip = "Modificar";
            this.btnModificarEdad.UseVisualStyleBackColor = false;
            this.btnModificarEdad.Click += new System.EventHandler(this.btnModificarEdad_Click);
            // 
            // btnFlechaArribaEdades
            // 
            this.btnFlechaArribaEdades.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFlechaArribaEdades.BackColor = System.Drawing.Color.White;
            this.btnFlechaArribaEdades.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFlechaArribaEdades.FlatAppearance.BorderSize = 0;
            this.btnFlechaArribaEdades.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnFlechaArribaEdades.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnFlechaArribaEdades.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFlechaArribaEdades.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFlechaArribaEdades.ForeColor = System.Drawing.Color.White;
            this.btnFlechaArribaEdades.Image = global::Comun.Properties.Resources.Subir;
            this.btnFlechaArribaEdades.Location = new System.Drawing.Point(8, 93);
            this.btnFlechaArribaEdades.Name = "btnFlechaArribaEdades";
            this.btnFlechaArribaEdades.Size = new System.Drawing.Size(24, 24);
            this.btnFlechaArribaEdades.TabIndex = 5;
            this.btnFlechaArribaEdades.ToolTip = "Subir";
            this.btnFlechaArribaEdades.UseVisualStyleBackColor = false;
            this.btnFlechaArribaEdades.Click += new System.EventHandler(this.btnFlechaArriba_Click);
            // 
            // btnFlechaAbajoEdades
            // 
            this.btnFlechaAbajoEdades.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFlechaAbajoEdades.BackColor = System.Drawing.Color.White;
            this.btnFlechaAbajoEdades.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFlechaAbajoEdades.FlatAppearance.BorderSize = 0;
            this.btnFlechaAbajoEdades.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnFlechaAbajoEdades.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnFlechaAbajoEdades.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFlechaAbajoEdades.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFlechaAbajoEdades.ForeColor = System.Drawing.Color.White;
            this.btnFlechaAbajoEdades.Image = global::Comun.Properties.Resources.Bajar;
            this.btnFlechaAbajoEdades.Location = new System.Drawing.Point(8, 123);
            this.btnFlechaAbajoEdades.Name = "btnFlechaAbajoEdades";
            this.btnFlechaAbajoEdades.Size = new System.Drawing.Size(24, 24);
            this.btnFlechaAbajoEdades.TabIndex = 6;
            this.btnFlechaAbajoEdades.ToolTip = "Bajar";
            this.btnFlechaAbajoEdades.UseVisualStyleBackColor = false;
            this.btnFlechaAbajoEdades.Click += new System.EventHandler(this.btnFlechaAbajo_Click);
            // 
            // tabContadores
            // 
            this.tabContadores.Controls.Add(this.panel3);
            this.tabContadores.Controls.Add(this.panel4);
            this.tabContadores.Name = "tabContadores";
            this.tabContadores.Size = new System.Drawing.Size(557, 519);
            this.tabContadores.Text = "Contadores";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.gridContadores);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(517, 519);
            this.panel3.TabIndex = 2;
            // 
            // gridContadores
            // 
            this.gridContadores.AllowUserToAddRows = false;
            this.gridContadores.AllowUserToDeleteRows = false;
            this.gridContadores.AllowUserToOrderColumns = true;
            this.gridContadores.AllowUserToResizeRows = false;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.Black;
            this.gridContadores.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
            this.gridContadores.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridContadores.BackgroundColor = System.Drawing.Color.White;
            this.gridContadores.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridContadores.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridContadores.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridContadores.Columnas = null;
            this.gridContadores.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.NoPermitir;
            this.gridContadores.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridContadores.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.gridContadores.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridContadores.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridContadores.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.gridContadores.Location = new System.Drawing.Point(0, 0);
            this.gridContadores.MultiSelect = false;
            this.gridContadores.Name = "gridContadores";
            this.gridContadores.NombreColumnaPrincipal = "";
            this.gridContadores.ReadOnly = true;
            this.gridContadores.RowHeadersVisible = false;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.Black;
            this.gridContadores.RowsDefaultCellStyle = dataGridViewCellStyle9;
            this.gridContadores.RowTemplate.Height = 30;
            this.gridContadores.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridContadores.Size = new System.Drawing.Size(517, 519);
            this.gridContadores.StandardTab = true;
            this.gridContadores.TabIndex = 1;
            this.gridContadores.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridContadores_CellDoubleClick);
            this.gridContadores.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.gridContadores_CellValidating);
            // 
            // panel4
            // 
            this.panel4.AutoScroll = true;
            this.panel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel4.Controls.Add(this.flowLayoutPanel3);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(517, 0);
            this.panel4.MinimumSize = new System.Drawing.Size(40, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(40, 519);
            this.panel4.TabIndex = 19;
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.AutoSize = true;
            this.flowLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel3.Controls.Add(this.btnNuevoContador);
            this.flowLayoutPanel3.Controls.Add(this.btnBorrarContador);
            this.flowLayoutPanel3.Controls.Add(this.btnModificarContador);
            this.flowLayoutPanel3.Controls.Add(this.btnFlechaArribaContadores);
            this.flowLayoutPanel3.Controls.Add(this.btnFlechaAbajoContadores);
            this.flowLayoutPanel3.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel3.MinimumSize = new System.Drawing.Size(40, 0);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.flowLayoutPanel3.Size = new System.Drawing.Size(40, 150);
            this.flowLayoutPanel3.TabIndex = 14;
            // 
            // btnNuevoContador
            // 
            this.btnNuevoContador.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNuevoContador.BackColor = System.Drawing.Color.White;
            this.btnNuevoContador.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNuevoContador.FlatAppearance.BorderSize = 0;
            this.btnNuevoContador.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNuevoContador.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNuevoContador.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNuevoContador.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNuevoContador.ForeColor = System.Drawing.Color.White;
            this.btnNuevoContador.Image = global::Comun.Properties.Resources.btn_altas;
            this.btnNuevoContador.Location = new System.Drawing.Point(8, 3);
            this.btnNuevoContador.Name = "btnNuevoContador";
            this.btnNuevoContador.Size = new System.Drawing.Size(24, 24);
            this.btnNuevoContador.TabIndex = 0;
            this.btnNuevoContador.ToolTip = "Alta";
            this.btnNuevoContador.UseVisualStyleBackColor = false;
            this.btnNuevoContador.Click += new System.EventHandler(this.btnNuevoContador_Click);
            // 
            // btnBorrarContador
            // 
            this.btnBorrarContador.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBorrarContador.BackColor = System.Drawing.Color.White;
            this.btnBorrarContador.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBorrarContador.FlatAppearance.BorderSize = 0;
            this.btnBorrarContador.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBorrarContador.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBorrarContador.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBorrarContador.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBorrarContador.ForeColor = System.Drawing.Color.White;
            this.btnBorrarContador.Image = global::Comun.Properties.Resources.btn_bajas;
            this.btnBorrarContador.Location = new System.Drawing.Point(8, 33);
            this.btnBorrarContador.Name = "btnBorrarContador";
            this.btnBorrarContador.Size = new System.Drawing.Size(24, 24);
            this.btnBorrarContador.TabIndex = 1;
            this.btnBorrarContador.ToolTip = "Baja";
            this.btnBorrarContador.UseVisualStyleBackColor = false;
            this.btnBorrarContador.Click += new System.EventHandler(this.btnBorrarContador_Click);
            // 
            // btnModificarContador
            // 
            this.btnModificarContador.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModificarContador.BackColor = System.Drawing.Color.White;
            this.btnModificarContador.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnModificarContador.FlatAppearance.BorderSize = 0;
            this.btnModificarContador.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnModificarContador.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnModificarContador.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificarContador.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificarContador.ForeColor = System.Drawing.Color.White;
            this.btnModificarContador.Image = global::Comun.Properties.Resources.btn_modificar;
            this.btnModificarContador.Location = new System.Drawing.Point(8, 63);
            this.btnModificarContador.Name = "btnModificarContador";
            this.btnModificarContador.Size = new System.Drawing.Size(24, 24);
            this.btnModificarContador.TabIndex = 2;
            this.btnModificarContador.ToolTip = "Modificar";
            this.btnModificarContador.UseVisualStyleBackColor = false;
            this.btnModificarContador.Click += new System.EventHandler(this.btnModificarContador_Click);
            // 
            // btnFlechaArribaContadores
            // 
            this.btnFlechaArribaContadores.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFlechaArribaContadores.BackColor = System.Drawing.Color.White;
            this.btnFlechaArribaContadores.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFlechaArribaContadores.FlatAppearance.BorderSize = 0;
            this.btnFlechaArribaContadores.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnFlechaArribaContadores.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnFlechaArribaContadores.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFlechaArribaContadores.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFlechaArribaContadores.ForeColor = System.Drawing.Color.White;
            this.btnFlechaArribaContadores.Image = global::Comun.Properties.Resources.Subir;
            this.btnFlechaArribaContadores.Location = new System.Drawing.Point(8, 93);
            this.btnFlechaArribaContadores.Name = "btnFlechaArribaContadores";
            this.btnFlechaArribaContadores.Size = new System.Drawing.Size(24, 24);
            this.btnFlechaArribaContadores.TabIndex = 5;
            this.btnFlechaArribaContadores.ToolTip = "Subir";
            this.btnFlechaArribaContadores.UseVisualStyleBackColor = false;
            this.btnFlechaArribaContadores.Click += new System.EventHandler(this.btnFlechaArriba_Click);
            // 
            // btnFlechaAbajoContadores
            // 
            this.btnFlechaAbajoContadores.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFlechaAbajoContadores.BackColor = System.Drawing.Color.White;
            this.btnFlechaAbajoContadores.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFlechaAbajoContadores.FlatAppearance.BorderSize = 0;
            this.btnFlechaAbajoContadores.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnFlechaAbajoContadores.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnFlechaAbajoContadores.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFlechaAbajoContadores.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFlechaAbajoContadores.ForeColor = System.Drawing.Color.White;
            this.btnFlechaAbajoContadores.Image = global::Comun.Properties.Resources.Bajar;
            this.btnFlechaAbajoContadores.Location = new System.Drawing.Point(8, 123);
            this.btnFlechaAbajoContadores.Name = "btnFlechaAbajoContadores";
            this.btnFlechaAbajoContadores.Size = new System.Drawing.Size(24, 24);
            this.btnFlechaAbajoContadores.TabIndex = 6;
            this.btnFlechaAbajoContadores.ToolTip = "Bajar";
            this.btnFlechaAbajoContadores.UseVisualStyleBackColor = false;
            this.btnFlechaAbajoContadores.Click += new System.EventHandler(this.btnFlechaAbajo_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(197, 3);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(91, 38);
            this.btnAceptar.TabIndex = 100;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlPie
            // 
            this.pnlPie.Controls.Add(this.btnCancelar);
            this.pnlPie.Controls.Add(this.btnAceptar);
            this.pnlPie.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPie.Location = new System.Drawing.Point(0, 567);
            this.pnlPie.Name = "pnlPie";
            this.pnlPie.Size = new System.Drawing.Size(584, 49);
            this.pnlPie.TabIndex = 102;
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(294, 3);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(91, 38);
            this.btnCancelar.TabIndex = 101;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            // 
            // pnlBody
            // 
            this.pnlBody.Controls.Add(this.panel1);
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(0, 0);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(584, 567);
            this.pnlBody.TabIndex = 103;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.mnTabControl1);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(560, 549);
            this.panel1.TabIndex = 2;
            // 
            // FrmConfigFechasClave
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(584, 616);
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.pnlPie);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(600, 655);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 655);
            this.Name = "FrmConfigFechasClave";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Modificación de pestaña personalizada";
            ((System.ComponentModel.ISupportInitialize)(this.mnTabControl1)).EndInit();
            this.mnTabControl1.ResumeLayout(false);
            this.tabFechas.ResumeLayout(false);
            this.pnlGridFechas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFechas)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.tabEdades.ResumeLayout(false);
            this.pnlGridEdades.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEdades)).EndInit();
            this.pnlBotonera.ResumeLayout(false);
            this.pnlBotonera.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.tabContadores.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridContadores)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.pnlPie.ResumeLayout(false);
            this.pnlBody.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion
		private MNTabControl mnTabControl1;
		private DevExpress.XtraTab.XtraTabPage tabFechas;
		private DevExpress.XtraTab.XtraTabPage tabEdades;
		private GarraNix gridEdades;
		private DaltaVia_WinForms btnAceptar;
		private System.Windows.Forms.Panel pnlPie;
		private DaltaVia_WinForms btnCancelar;
		private System.Windows.Forms.Panel pnlBody;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel pnlBotonera;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private DaltaVia_WinForms btnNuevaEdad;
		private DaltaVia_WinForms btnBorrarEdad;
		private System.Windows.Forms.Panel pnlGridEdades;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
		private DaltaVia_WinForms btnNuevaFecha;
		private DaltaVia_WinForms btnBorrarFecha;
		private DaltaVia_WinForms btnActuacion;
        private System.Windows.Forms.Panel pnlGridFechas;
        private GarraNix gridFechas;
        private DaltaVia_WinForms btnModificarEdad;
        private DevExpress.XtraTab.XtraTabPage tabContadores;
        private Panel panel3;
        private GarraNix gridContadores;
        private Panel panel4;
        private FlowLayoutPanel flowLayoutPanel3;
        private DaltaVia_WinForms btnNuevoContador;
        private DaltaVia_WinForms btnBorrarContador;
        private DaltaVia_WinForms btnModificarContador;
        private DaltaVia_WinForms btnFlechaArribaFechas;
        private DaltaVia_WinForms btnFlechaAbajoFechas;
        private DaltaVia_WinForms btnFlechaArribaEdades;
        private DaltaVia_WinForms btnFlechaAbajoEdades;
        private DaltaVia_WinForms btnFlechaArribaContadores;
        private DaltaVia_WinForms btnFlechaAbajoContadores;
    }
}
