namespace Comun.CuentaBanco
{
    partial class pnlPestañaDatosBancarios
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnAltas2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnIrAFicha2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnPrincipal2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.grid = new Controles.IxraLix.GarraNix();
            this.pnlPrincipal = new System.Windows.Forms.Panel();
            this.mnFMandato = new Controles.MNCampo();
            this.mnNMandato = new Controles.MNCampo();
            this.mnCCC = new Controles.MNCampo();
            this.mnSwift = new Controles.MNCampo();
            this.mnIBAN = new Controles.MNCampo();
            this.pnlBotonera = new System.Windows.Forms.Panel();
            this.pnlBotonesGridImagen = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlBotonesGrid = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAltas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnIrAFicha = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnPrincipal = new Controles.IxraLix.DaltaVia_WinForms();
            this.menuContextual = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAlta = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBaja = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuModificar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPrincipal = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.pnlBotonera.SuspendLayout();
            this.pnlBotonesGridImagen.SuspendLayout();
            this.pnlBotonesGrid.SuspendLayout();
            this.menuContextual.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAltas2
            // 
            this.btnAltas2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAltas2.BackColor = System.Drawing.Color.Transparent;
            this.btnAltas2.BackgroundImage = global::Comun.Properties.Resources.btn_altas;
            this.btnAltas2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltas2.DibujarFoco = false;
            this.btnAltas2.FlatAppearance.BorderSize = 0;
            this.btnAltas2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAltas2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAltas2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltas2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltas2.ForeColor = System.Drawing.Color.White;
            this.btnAltas2.Location = new System.Drawing.Point(8, 3);
            this.btnAltas2.Name = "btnAltas2";
            this.btnAltas2.Size = new System.Drawing.Size(24, 24);
            this.btnAltas2.TabIndex = 0;
            this.ToolTip.SetToolTip(this.btnAltas2, "Alta");
            this.btnAltas2.UseVisualStyleBackColor = false;
            this.btnAltas2.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // btnBajas2
            // 
            this.btnBajas2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBajas2.BackColor = System.Drawing.Color.Transparent;
            this.btnBajas2.BackgroundImage = global::Comun.Properties.Resources.btn_bajas;
            this.btnBajas2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBajas2.DibujarFoco = false;
            this.btnBajas2.FlatAppearance.BorderSize = 0;
            this.btnBajas2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBajas2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBajas2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajas2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajas2.ForeColor = System.Drawing.Color.White;
            this.btnBajas2.Location = new System.Drawing.Point(8, 33);
            this.btnBajas2.Name = "btnBajas2";
            this.btnBajas2.Size = new System.Drawing.Size(24, 24);
            this.btnBajas2.TabIndex = 1;
            this.ToolTip.SetToolTip(this.btnBajas2, "Baja");
            this.btnBajas2.UseVisualStyleBackColor = false;
            this.btnBajas2.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // btnIrAFicha2
            // 
            this.btnIrAFicha2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIrAFicha2.BackColor = System.Drawing.Color.Transparent;
            this.btnIrAFicha2.BackgroundImage = global::Comun.Properties.Resources.btn_ir_ficha2;
            this.btnIrAFicha2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnIrAFicha2.DibujarFoco = false;
            this.btnIrAFicha2.FlatAppearance.BorderSize = 0;
            this.btnIrAFicha2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnIrAFicha2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnIrAFicha2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIrAFicha2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIrAFicha2.ForeColor = System.Drawing.Color.White;
            this.btnIrAFicha2.Image = global::Comun.Properties.Resources.btn_modificar;
            this.btnIrAFicha2.Location = new System.Drawing.Point(8, 63);
            this.btnIrAFicha2.Name = "btnIrAFicha2";
            this.btnIrAFicha2.Size = new System.Drawing.Size(24, 24);
            this.btnIrAFicha2.TabIndex = 2;
            this.ToolTip.SetToolTip(this.btnIrAFicha2, "Modificar");
            this.btnIrAFicha2.UseVisualStyleBackColor = false;
            this.btnIrAFicha2.Click += new System.EventHandler(this.btnIrAFicha_Click);
            // 
            // btnPrincipal2
            // 
            this.btnPrincipal2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrincipal2.BackColor = System.Drawing.Color.Transparent;
            this.btnPrincipal2.BackgroundImage = global::Comun.Properties.Resources.importante;
            this.btnPrincipal2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrincipal2.DibujarFoco = false;
            this.btnPrincipal2.FlatAppearance.BorderSize = 0;
            this.btnPrincipal2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPrincipal2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPrincipal2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrincipal2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrincipal2.ForeColor = System.Drawing.Color.White;
            this.btnPrincipal2.Location = new System.Drawing.Point(8, 93);
            this.btnPrincipal2.Name = "btnPrincipal2";
            this.btnPrincipal2.Size = new System.Drawing.Size(24, 24);
            this.btnPrincipal2.TabIndex = 3;
            this.ToolTip.SetToolTip(this.btnPrincipal2, "Principal");
            this.btnPrincipal2.UseVisualStyleBackColor = false;
            this.btnPrincipal2.Click += new System.EventHandler(this.btnPrincipal_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlGrid);
            this.panel1.Controls.Add(this.pnlPrincipal);
            this.panel1.Controls.Add(this.pnlBotonera);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(998, 280);
            this.panel1.TabIndex = 1;
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.grid);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 54);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(863, 226);
            this.pnlGrid.TabIndex = 19;
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToOrderColumns = true;
            this.grid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.grid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.grid.AutoAdjustColumnsWidthToGridWidth = false;
            this.grid.BackgroundColor = System.Drawing.Color.White;
            this.grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.grid.ClaveRegistro = "devenv\\Form\\grid";
            this.grid.Columnas = null;
            this.grid.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Todas;
            this.grid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.NombreColumnaPrincipal = "";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.grid.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.grid.RowTemplate.Height = 30;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new System.Drawing.Size(863, 226);
            this.grid.StandardTab = true;
            this.grid.TabIndex = 0;
            this.grid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.grid_MouseClick);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.BackColor = System.Drawing.Color.White;
            this.pnlPrincipal.Controls.Add(this.mnFMandato);
            this.pnlPrincipal.Controls.Add(this.mnNMandato);
            this.pnlPrincipal.Controls.Add(this.mnCCC);
            this.pnlPrincipal.Controls.Add(this.mnSwift);
            this.pnlPrincipal.Controls.Add(this.mnIBAN);
            this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 0);
            this.pnlPrincipal.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPrincipal.Name = "pnlPrincipal";
            this.pnlPrincipal.Size = new System.Drawing.Size(863, 54);
            this.pnlPrincipal.TabIndex = 18;
            // 
            // mnFMandato
            // 
            this.mnFMandato.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnFMandato.AutoHideBorder = false;
            this.mnFMandato.BackColor = System.Drawing.SystemColors.Window;
            this.mnFMandato.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFMandato.ColumnasQueOcupa = 0;
            this.mnFMandato.Etiqueta = "Fecha Mandato";
            this.mnFMandato.FilasQueOcupa = 0;
            this.mnFMandato.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFMandato.Location = new System.Drawing.Point(700, 5);
            this.mnFMandato.MaxLength = 0;
            this.mnFMandato.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFMandato.Name = "mnFMandato";
            this.mnFMandato.Size = new System.Drawing.Size(162, 46);
            this.mnFMandato.SoloLectura = false;
            this.mnFMandato.TabIndex = 110;
            this.mnFMandato.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFMandato.Valor = null;
            // 
            // mnNMandato
            // 
            this.mnNMandato.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnNMandato.AutoHideBorder = false;
            this.mnNMandato.BackColor = System.Drawing.SystemColors.Window;
            this.mnNMandato.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNMandato.ColumnasQueOcupa = 0;
            this.mnNMandato.Etiqueta = "Núm. Mandato";
            this.mnNMandato.FilasQueOcupa = 0;
            this.mnNMandato.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNMandato.Location = new System.Drawing.Point(594, 5);
            this.mnNMandato.MaxLength = 0;
            this.mnNMandato.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNMandato.Name = "mnNMandato";
            this.mnNMandato.Size = new System.Drawing.Size(103, 46);
            this.mnNMandato.SoloLectura = false;
            this.mnNMandato.TabIndex = 109;
            this.mnNMandato.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNMandato.Valor = "";
            // 
            // mnCCC
            // 
            this.mnCCC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCCC.AutoHideBorder = false;
            this.mnCCC.BackColor = System.Drawing.SystemColors.Window;
            this.mnCCC.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCCC.ColumnasQueOcupa = 0;
            this.mnCCC.Etiqueta = "C.C.C.";
            this.mnCCC.FilasQueOcupa = 0;
            this.mnCCC.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCCC.Location = new System.Drawing.Point(361, 5);
            this.mnCCC.MaxLength = 0;
            this.mnCCC.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCCC.Name = "mnCCC";
            this.mnCCC.Size = new System.Drawing.Size(230, 46);
            this.mnCCC.SoloLectura = true;
            this.mnCCC.TabIndex = 106;
            this.mnCCC.TabStop = false;
            this.mnCCC.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnCCC.Valor = "";
            // 
            // mnSwift
            // 
            this.mnSwift.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnSwift.AutoHideBorder = false;
            this.mnSwift.BackColor = System.Drawing.SystemColors.Window;
            this.mnSwift.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnSwift.ColumnasQueOcupa = 0;
            this.mnSwift.Etiqueta = "Código BIC/SWIFT";
            this.mnSwift.FilasQueOcupa = 0;
            this.mnSwift.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnSwift.Location = new System.Drawing.Point(243, 5);
            this.mnSwift.MaxLength = 0;
            this.mnSwift.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnSwift.Name = "mnSwift";
            this.mnSwift.Size = new System.Drawing.Size(115, 46);
            this.mnSwift.SoloLectura = true;
            this.mnSwift.TabIndex = 107;
            this.mnSwift.TabStop = false;
            this.mnSwift.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnSwift.Valor = "";
            // 
            // mnIBAN
            // 
            this.mnIBAN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnIBAN.AutoHideBorder = false;
            this.mnIBAN.BackColor = System.Drawing.SystemColors.Window;
            this.mnIBAN.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnIBAN.ColumnasQueOcupa = 0;
            this.mnIBAN.Etiqueta = "Código de Cuenta IBAN";
            this.mnIBAN.FilasQueOcupa = 0;
            this.mnIBAN.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnIBAN.Location = new System.Drawing.Point(1, 5);
            this.mnIBAN.MaxLength = 0;
            this.mnIBAN.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnIBAN.Name = "mnIBAN";
            this.mnIBAN.Size = new System.Drawing.Size(239, 46);
            this.mnIBAN.SoloLectura = true;
            this.mnIBAN.TabIndex = 108;
            this.mnIBAN.TabStop = false;
            this.mnIBAN.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnIBAN.Valor = "";
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.AutoScroll = true;
            this.pnlBotonera.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonera.BackColor = System.Drawing.SystemColors.Window;
            this.pnlBotonera.Controls.Add(this.pnlBotonesGridImagen);
            this.pnlBotonera.Controls.Add(this.pnlBotonesGrid);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotonera.Location = new System.Drawing.Point(863, 0);
            this.pnlBotonera.MinimumSize = new System.Drawing.Size(40, 0);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(135, 280);
            this.pnlBotonera.TabIndex = 7;
            // 
            // pnlBotonesGridImagen
            // 
            this.pnlBotonesGridImagen.AutoSize = true;
            this.pnlBotonesGridImagen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonesGridImagen.Controls.Add(this.btnAltas2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnBajas2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnIrAFicha2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnPrincipal2);
            this.pnlBotonesGridImagen.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlBotonesGridImagen.Location = new System.Drawing.Point(0, 55);
            this.pnlBotonesGridImagen.MinimumSize = new System.Drawing.Size(33, 100);
            this.pnlBotonesGridImagen.Name = "pnlBotonesGridImagen";
            this.pnlBotonesGridImagen.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.pnlBotonesGridImagen.Size = new System.Drawing.Size(40, 120);
            this.pnlBotonesGridImagen.TabIndex = 17;
            // 
            // pnlBotonesGrid
            // 
            this.pnlBotonesGrid.AutoSize = true;
            this.pnlBotonesGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonesGrid.Controls.Add(this.btnAltas);
            this.pnlBotonesGrid.Controls.Add(this.btnBajas);
            this.pnlBotonesGrid.Controls.Add(this.btnIrAFicha);
            this.pnlBotonesGrid.Controls.Add(this.btnPrincipal);
            this.pnlBotonesGrid.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlBotonesGrid.Location = new System.Drawing.Point(52, 55);
            this.pnlBotonesGrid.MinimumSize = new System.Drawing.Size(95, 100);
            this.pnlBotonesGrid.Name = "pnlBotonesGrid";
            this.pnlBotonesGrid.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.pnlBotonesGrid.Size = new System.Drawing.Size(99, 181);
            this.pnlBotonesGrid.TabIndex = 18;
            this.pnlBotonesGrid.Visible = false;
            // 
            // btnAltas
            // 
            this.btnAltas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAltas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAltas.FlatAppearance.BorderSize = 0;
            this.btnAltas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAltas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAltas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltas.ForeColor = System.Drawing.Color.White;
            this.btnAltas.Location = new System.Drawing.Point(6, 0);
            this.btnAltas.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btnAltas.Name = "btnAltas";
            this.btnAltas.Size = new System.Drawing.Size(90, 40);
            this.btnAltas.TabIndex = 0;
            this.btnAltas.Text = "&Altas";
            this.btnAltas.UseVisualStyleBackColor = true;
            this.btnAltas.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // btnBajas
            // 
            this.btnBajas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBajas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnBajas.FlatAppearance.BorderSize = 0;
            this.btnBajas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnBajas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnBajas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajas.ForeColor = System.Drawing.Color.White;
            this.btnBajas.Location = new System.Drawing.Point(6, 46);
            this.btnBajas.Name = "btnBajas";
            this.btnBajas.Size = new System.Drawing.Size(90, 40);
            this.btnBajas.TabIndex = 1;
            this.btnBajas.Text = "&Bajas";
            this.btnBajas.UseVisualStyleBackColor = true;
            this.btnBajas.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // btnIrAFicha
            // 
            this.btnIrAFicha.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIrAFicha.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnIrAFicha.FlatAppearance.BorderSize = 0;
            this.btnIrAFicha.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnIrAFicha.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnIrAFicha.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIrAFicha.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIrAFicha.ForeColor = System.Drawing.Color.White;
            this.btnIrAFicha.Location = new System.Drawing.Point(6, 92);
            this.btnIrAFicha.Name = "btnIrAFicha";
            this.btnIrAFicha.Size = new System.Drawing.Size(90, 40);
            this.btnIrAFicha.TabIndex = 2;
            this.btnIrAFicha.Text = "&Modificar";
            this.btnIrAFicha.UseVisualStyleBackColor = true;
            this.btnIrAFicha.Click += new System.EventHandler(this.btnIrAFicha_Click);
            // 
            // btnPrincipal
            // 
            this.btnPrincipal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrincipal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnPrincipal.FlatAppearance.BorderSize = 0;
            this.btnPrincipal.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnPrincipal.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnPrincipal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrincipal.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrincipal.ForeColor = System.Drawing.Color.White;
            this.btnPrincipal.Location = new System.Drawing.Point(6, 138);
            this.btnPrincipal.Name = "btnPrincipal";
            this.btnPrincipal.Size = new System.Drawing.Size(90, 40);
            this.btnPrincipal.TabIndex = 5;
            this.btnPrincipal.Text = "P&rincipal";
            this.btnPrincipal.UseVisualStyleBackColor = true;
            this.btnPrincipal.Click += new System.EventHandler(this.btnPrincipal_Click);
            // 
            // menuContextual
            // 
            this.menuContextual.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAlta,
            this.mnuBaja,
            this.mnuModificar,
            this.toolStripSeparator1,
            this.mnuPrincipal});
            this.menuContextual.Name = "menuContextual";
            this.menuContextual.Size = new System.Drawing.Size(213, 98);
            // 
            // mnuAlta
            // 
            this.mnuAlta.Name = "mnuAlta";
            this.mnuAlta.Size = new System.Drawing.Size(212, 22);
            this.mnuAlta.Text = "Alta Datos Bancarios";
            this.mnuAlta.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // mnuBaja
            // 
            this.mnuBaja.Name = "mnuBaja";
            this.mnuBaja.Size = new System.Drawing.Size(212, 22);
            this.mnuBaja.Text = "Baja Datos Bancarios";
            this.mnuBaja.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // mnuModificar
            // 
            this.mnuModificar.Name = "mnuModificar";
            this.mnuModificar.Size = new System.Drawing.Size(212, 22);
            this.mnuModificar.Text = "Modificar Datos Bancarios";
            this.mnuModificar.Click += new System.EventHandler(this.btnIrAFicha_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(209, 6);
            // 
            // mnuPrincipal
            // 
            this.mnuPrincipal.Name = "mnuPrincipal";
            this.mnuPrincipal.Size = new System.Drawing.Size(212, 22);
            this.mnuPrincipal.Text = "Principal";
            this.mnuPrincipal.Click += new System.EventHandler(this.btnPrincipal_Click);
            // 
            // pnlPestañaDatosBancarios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "pnlPestañaDatosBancarios";
            this.Size = new System.Drawing.Size(998, 280);
            this.Resize += new System.EventHandler(this.pnlPestañaDatosBancarios_Resize);
            this.panel1.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.pnlBotonera.ResumeLayout(false);
            this.pnlBotonera.PerformLayout();
            this.pnlBotonesGridImagen.ResumeLayout(false);
            this.pnlBotonesGrid.ResumeLayout(false);
            this.menuContextual.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Controles.IxraLix.DaltaVia_WinForms btnIrAFicha;
        private Controles.IxraLix.DaltaVia_WinForms btnBajas;
        private Controles.IxraLix.DaltaVia_WinForms btnAltas;
        private Controles.IxraLix.DaltaVia_WinForms btnIrAFicha2;
        private Controles.IxraLix.DaltaVia_WinForms btnBajas2;
        private Controles.IxraLix.DaltaVia_WinForms btnAltas2;
        private System.Windows.Forms.ToolTip ToolTip;
        private Controles.IxraLix.DaltaVia_WinForms btnPrincipal2;
        private Controles.IxraLix.DaltaVia_WinForms btnPrincipal;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlBotonera;
        private System.Windows.Forms.FlowLayoutPanel pnlBotonesGridImagen;
        private System.Windows.Forms.FlowLayoutPanel pnlBotonesGrid;
        private System.Windows.Forms.Panel pnlGrid;
        private Controles.IxraLix.GarraNix grid;
        private System.Windows.Forms.Panel pnlPrincipal;
        private Controles.MNCampo mnFMandato;
        private Controles.MNCampo mnNMandato;
        private Controles.MNCampo mnIBAN;
        private Controles.MNCampo mnSwift;
        private Controles.MNCampo mnCCC;
        private System.Windows.Forms.ContextMenuStrip menuContextual;
        private System.Windows.Forms.ToolStripMenuItem mnuAlta;
        private System.Windows.Forms.ToolStripMenuItem mnuBaja;
        private System.Windows.Forms.ToolStripMenuItem mnuModificar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuPrincipal;
    }
}
