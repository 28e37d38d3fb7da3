namespace Comun.Clientes.Pestañas
{
    partial class pnlPestañaBonos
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

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlBotonesGrid = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAltas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnImprimir = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnRecargar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCobrar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnFiltrar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotonesGridImagen = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAltas2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCobrar2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCobrarAseguradora = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnImprimir2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnRecargar2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnFiltrar2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.gridBonos = new Controles.IxraLix.GarraNix();
            this.pnlBotonera = new System.Windows.Forms.Panel();
            this.pnlFiltros = new System.Windows.Forms.Panel();
            this.pnlFiltro = new Comun.pnlFiltro();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.menuContextualRejilla = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAltaBono = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBajaBono = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuBuscar = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlBotonesGrid.SuspendLayout();
            this.pnlBotonesGridImagen.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridBonos)).BeginInit();
            this.pnlBotonera.SuspendLayout();
            this.pnlFiltros.SuspendLayout();
            this.menuContextualRejilla.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBotonesGrid
            // 
            this.pnlBotonesGrid.AutoSize = true;
            this.pnlBotonesGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonesGrid.Controls.Add(this.btnAltas);
            this.pnlBotonesGrid.Controls.Add(this.btnBajas);
            this.pnlBotonesGrid.Controls.Add(this.btnModificar);
            this.pnlBotonesGrid.Controls.Add(this.btnImprimir);
            this.pnlBotonesGrid.Controls.Add(this.btnRecargar);
            this.pnlBotonesGrid.Controls.Add(this.btnCobrar);
            this.pnlBotonesGrid.Controls.Add(this.btnFiltrar);
            this.pnlBotonesGrid.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlBotonesGrid.Location = new System.Drawing.Point(52, 1);
            this.pnlBotonesGrid.Name = "pnlBotonesGrid";
            this.pnlBotonesGrid.Padding = new System.Windows.Forms.Padding(3, 0, 0, 3);
            this.pnlBotonesGrid.Size = new System.Drawing.Size(99, 322);
            this.pnlBotonesGrid.TabIndex = 20;
            this.pnlBotonesGrid.Visible = false;
            // 
            // btnAltas
            // 
            this.btnAltas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAltas.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAltas.FlatAppearance.BorderSize = 0;
            this.btnAltas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAltas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAltas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltas.ForeColor = System.Drawing.Color.White;
            this.btnAltas.Location = new System.Drawing.Point(6, 0);
            this.btnAltas.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btnAltas.Name = "btnAltas";
            this.btnAltas.Size = new System.Drawing.Size(90, 40);
            this.btnAltas.TabIndex = 0;
            this.btnAltas.Text = "&Alta";
            this.btnAltas.UseVisualStyleBackColor = true;
            this.btnAltas.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // btnBajas
            // 
            this.btnBajas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBajas.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnBajas.FlatAppearance.BorderSize = 0;
            this.btnBajas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnBajas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnBajas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajas.ForeColor = System.Drawing.Color.White;
            this.btnBajas.Location = new System.Drawing.Point(6, 46);
            this.btnBajas.Name = "btnBajas";
            this.btnBajas.Size = new System.Drawing.Size(90, 40);
            this.btnBajas.TabIndex = 1;
            this.btnBajas.Text = "&Baja";
            this.btnBajas.UseVisualStyleBackColor = true;
            this.btnBajas.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModificar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnModificar.FlatAppearance.BorderSize = 0;
            this.btnModificar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnModificar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnModificar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificar.ForeColor = System.Drawing.Color.White;
            this.btnModificar.Location = new System.Drawing.Point(6, 92);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(90, 40);
            this.btnModificar.TabIndex = 2;
            this.btnModificar.Text = "&Modificar";
            this.btnModificar.UseVisualStyleBackColor = true;
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnImprimir
            // 
            this.btnImprimir.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnImprimir.FlatAppearance.BorderSize = 0;
            this.btnImprimir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnImprimir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnImprimir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImprimir.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btnImprimir.ForeColor = System.Drawing.Color.White;
            this.btnImprimir.Location = new System.Drawing.Point(6, 138);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(90, 40);
            this.btnImprimir.TabIndex = 5;
            this.btnImprimir.Text = "&Imprimir";
            this.ToolTip.SetToolTip(this.btnImprimir, "Imprimir");
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // btnRecargar
            // 
            this.btnRecargar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRecargar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnRecargar.FlatAppearance.BorderSize = 0;
            this.btnRecargar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnRecargar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnRecargar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecargar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRecargar.ForeColor = System.Drawing.Color.White;
            this.btnRecargar.Location = new System.Drawing.Point(6, 184);
            this.btnRecargar.Name = "btnRecargar";
            this.btnRecargar.Size = new System.Drawing.Size(90, 40);
            this.btnRecargar.TabIndex = 4;
            this.btnRecargar.Text = "&Recargar";
            this.btnRecargar.UseVisualStyleBackColor = true;
            this.btnRecargar.Click += new System.EventHandler(this.btnRecargar_Click);
            // 
            // btnCobrar
            // 
            this.btnCobrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCobrar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCobrar.FlatAppearance.BorderSize = 0;
            this.btnCobrar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnCobrar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnCobrar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCobrar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCobrar.ForeColor = System.Drawing.Color.White;
            this.btnCobrar.Location = new System.Drawing.Point(6, 230);
            this.btnCobrar.Name = "btnCobrar";
            this.btnCobrar.Size = new System.Drawing.Size(90, 40);
            this.btnCobrar.TabIndex = 3;
            this.btnCobrar.Text = "&Cobrar";
            this.btnCobrar.UseVisualStyleBackColor = true;
            this.btnCobrar.Click += new System.EventHandler(this.btnCobrar_Click);
            // 
            // btnFiltrar
            // 
            this.btnFiltrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFiltrar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnFiltrar.FlatAppearance.BorderSize = 0;
            this.btnFiltrar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnFiltrar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnFiltrar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFiltrar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFiltrar.ForeColor = System.Drawing.Color.White;
            this.btnFiltrar.Location = new System.Drawing.Point(6, 276);
            this.btnFiltrar.Name = "btnFiltrar";
            this.btnFiltrar.Size = new System.Drawing.Size(90, 40);
            this.btnFiltrar.TabIndex = 6;
            this.btnFiltrar.Text = "&Buscar";
            this.btnFiltrar.UseVisualStyleBackColor = true;
            this.btnFiltrar.Click += new System.EventHandler(this.btnFiltrar_Click);
            // 
            // pnlBotonesGridImagen
            // 
            this.pnlBotonesGridImagen.AutoSize = true;
            this.pnlBotonesGridImagen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonesGridImagen.Controls.Add(this.btnAltas2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnBajas2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnModificar2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnCobrar2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnCobrarAseguradora);
            this.pnlBotonesGridImagen.Controls.Add(this.btnImprimir2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnRecargar2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnFiltrar2);
            this.pnlBotonesGridImagen.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlBotonesGridImagen.Location = new System.Drawing.Point(0, 0);
            this.pnlBotonesGridImagen.Name = "pnlBotonesGridImagen";
            this.pnlBotonesGridImagen.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.pnlBotonesGridImagen.Size = new System.Drawing.Size(40, 240);
            this.pnlBotonesGridImagen.TabIndex = 23;
            // 
            // btnAltas2
            // 
            this.btnAltas2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAltas2.BackColor = System.Drawing.Color.Transparent;
            this.btnAltas2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltas2.DibujarFoco = false;
            this.btnAltas2.FlatAppearance.BorderSize = 0;
            this.btnAltas2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAltas2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAltas2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltas2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltas2.ForeColor = System.Drawing.Color.White;
            this.btnAltas2.Image = global::Comun.Properties.Resources.btn_altas;
            this.btnAltas2.Location = new System.Drawing.Point(8, 3);
            this.btnAltas2.Name = "btnAltas2";
            this.btnAltas2.Size = new System.Drawing.Size(24, 24);
            this.btnAltas2.TabIndex = 0;
            this.ToolTip.SetToolTip(this.btnAltas2, "Alta");
            this.btnAltas2.UseVisualStyleBackColor = false;
            this.btnAltas2.Click += new System.EventHandler(this.btnAltas2_Click);
            // 
            // btnBajas2
            // 
            this.btnBajas2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBajas2.BackColor = System.Drawing.Color.Transparent;
            this.btnBajas2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBajas2.DibujarFoco = false;
            this.btnBajas2.FlatAppearance.BorderSize = 0;
            this.btnBajas2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBajas2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBajas2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajas2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajas2.ForeColor = System.Drawing.Color.White;
            this.btnBajas2.Image = global::Comun.Properties.Resources.btn_bajas;
            this.btnBajas2.Location = new System.Drawing.Point(8, 33);
            this.btnBajas2.Name = "btnBajas2";
            this.btnBajas2.Size = new System.Drawing.Size(24, 24);
            this.btnBajas2.TabIndex = 1;
            this.ToolTip.SetToolTip(this.btnBajas2, "Baja");
            this.btnBajas2.UseVisualStyleBackColor = false;
            this.btnBajas2.Click += new System.EventHandler(this.btnBajas2_Click);
            // 
            // btnModificar2
            // 
            this.btnModificar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModificar2.BackColor = System.Drawing.Color.Transparent;
            this.btnModificar2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnModificar2.FlatAppearance.BorderSize = 0;
            this.btnModificar2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnModificar2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnModificar2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificar2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificar2.ForeColor = System.Drawing.Color.White;
            this.btnModificar2.Image = global::Comun.Properties.Resources.btn_modificar;
            this.btnModificar2.Location = new System.Drawing.Point(8, 63);
            this.btnModificar2.Name = "btnModificar2";
            this.btnModificar2.Size = new System.Drawing.Size(24, 24);
            this.btnModificar2.TabIndex = 5;
            this.ToolTip.SetToolTip(this.btnModificar2, "Modificar");
            this.btnModificar2.UseVisualStyleBackColor = false;
            this.btnModificar2.Click += new System.EventHandler(this.btnModificar2_Click);
            // 
            // btnCobrar2
            // 
            this.btnCobrar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCobrar2.BackColor = System.Drawing.Color.Transparent;
            this.btnCobrar2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCobrar2.DibujarFoco = false;
            this.btnCobrar2.FlatAppearance.BorderSize = 0;
            this.btnCobrar2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCobrar2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCobrar2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCobrar2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCobrar2.ForeColor = System.Drawing.Color.White;
            this.btnCobrar2.Image = global::Comun.Properties.Resources.boton_cobrar;
            this.btnCobrar2.Location = new System.Drawing.Point(8, 93);
            this.btnCobrar2.Name = "btnCobrar2";
            this.btnCobrar2.Size = new System.Drawing.Size(24, 24);
            this.btnCobrar2.TabIndex = 6;
            this.ToolTip.SetToolTip(this.btnCobrar2, "Cobrar");
            this.btnCobrar2.UseVisualStyleBackColor = false;
            this.btnCobrar2.Click += new System.EventHandler(this.btnCobrar2_Click);
            // 
            // btnCobrarAseguradora
            // 
            this.btnCobrarAseguradora.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCobrarAseguradora.BackColor = System.Drawing.Color.Transparent;
            this.btnCobrarAseguradora.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCobrarAseguradora.DibujarFoco = false;
            this.btnCobrarAseguradora.FlatAppearance.BorderSize = 0;
            this.btnCobrarAseguradora.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCobrarAseguradora.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCobrarAseguradora.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCobrarAseguradora.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCobrarAseguradora.ForeColor = System.Drawing.Color.White;
            this.btnCobrarAseguradora.Image = global::Comun.Properties.Resources.boton_cobrar;
            this.btnCobrarAseguradora.Location = new System.Drawing.Point(8, 123);
            this.btnCobrarAseguradora.Name = "btnCobrarAseguradora";
            this.btnCobrarAseguradora.Size = new System.Drawing.Size(24, 24);
            this.btnCobrarAseguradora.TabIndex = 10;
            this.ToolTip.SetToolTip(this.btnCobrarAseguradora, "Cobrar Aseguradora");
            this.btnCobrarAseguradora.UseVisualStyleBackColor = false;
            this.btnCobrarAseguradora.Visible = false;
            this.btnCobrarAseguradora.Click += new System.EventHandler(this.btnCobrarAseguradora_Click);
            // 
            // btnImprimir2
            // 
            this.btnImprimir2.BackColor = System.Drawing.Color.Transparent;
            this.btnImprimir2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImprimir2.DibujarFoco = false;
            this.btnImprimir2.FlatAppearance.BorderSize = 0;
            this.btnImprimir2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnImprimir2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnImprimir2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImprimir2.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btnImprimir2.ForeColor = System.Drawing.Color.White;
            this.btnImprimir2.Image = global::Comun.Properties.Resources.imprimir2;
            this.btnImprimir2.Location = new System.Drawing.Point(8, 153);
            this.btnImprimir2.Name = "btnImprimir2";
            this.btnImprimir2.Size = new System.Drawing.Size(24, 24);
            this.btnImprimir2.TabIndex = 8;
            this.ToolTip.SetToolTip(this.btnImprimir2, "Imprimir");
            this.btnImprimir2.UseVisualStyleBackColor = false;
            this.btnImprimir2.Click += new System.EventHandler(this.btnImprimir2_Click);
            // 
            // btnRecargar2
            // 
            this.btnRecargar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRecargar2.BackColor = System.Drawing.Color.White;
            this.btnRecargar2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRecargar2.FlatAppearance.BorderSize = 0;
            this.btnRecargar2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRecargar2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRecargar2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecargar2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRecargar2.ForeColor = System.Drawing.Color.White;
            this.btnRecargar2.Image = global::Comun.Properties.Resources.btn_recargar_bono;
            this.btnRecargar2.Location = new System.Drawing.Point(8, 183);
            this.btnRecargar2.Name = "btnRecargar2";
            this.btnRecargar2.Size = new System.Drawing.Size(24, 24);
            this.btnRecargar2.TabIndex = 7;
            this.btnRecargar2.UseVisualStyleBackColor = false;
            this.btnRecargar2.Visible = false;
            this.btnRecargar2.Click += new System.EventHandler(this.btnRecargar_Click);
            // 
            // btnFiltrar2
            // 
            this.btnFiltrar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFiltrar2.BackColor = System.Drawing.Color.Transparent;
            this.btnFiltrar2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFiltrar2.DibujarFoco = false;
            this.btnFiltrar2.FlatAppearance.BorderSize = 0;
            this.btnFiltrar2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnFiltrar2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnFiltrar2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFiltrar2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFiltrar2.ForeColor = System.Drawing.Color.White;
            this.btnFiltrar2.Image = global::Comun.Properties.Resources.buscar;
            this.btnFiltrar2.Location = new System.Drawing.Point(8, 213);
            this.btnFiltrar2.Name = "btnFiltrar2";
            this.btnFiltrar2.Size = new System.Drawing.Size(24, 24);
            this.btnFiltrar2.TabIndex = 9;
            this.ToolTip.SetToolTip(this.btnFiltrar2, "Buscar");
            this.btnFiltrar2.UseVisualStyleBackColor = false;
            this.btnFiltrar2.Visible = false;
            this.btnFiltrar2.Click += new System.EventHandler(this.btnFiltrar_Click);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.gridBonos);
            this.pnlGrid.Controls.Add(this.pnlBotonera);
            this.pnlGrid.Controls.Add(this.pnlFiltros);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 0);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(915, 271);
            this.pnlGrid.TabIndex = 25;
            // 
            // gridBonos
            // 
            this.gridBonos.AllowDrop = true;
            this.gridBonos.AllowUserToAddRows = false;
            this.gridBonos.AllowUserToDeleteRows = false;
            this.gridBonos.AllowUserToOrderColumns = true;
            this.gridBonos.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridBonos.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridBonos.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridBonos.BackgroundColor = System.Drawing.Color.White;
            this.gridBonos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridBonos.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridBonos.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridBonos.Columnas = null;
            this.gridBonos.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Permitir;
            this.gridBonos.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridBonos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridBonos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridBonos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridBonos.GridColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.gridBonos.Location = new System.Drawing.Point(0, 35);
            this.gridBonos.MultiSelect = false;
            this.gridBonos.Name = "gridBonos";
            this.gridBonos.NombreColumnaPrincipal = "";
            this.gridBonos.ReadOnly = true;
            this.gridBonos.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridBonos.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridBonos.RowTemplate.Height = 30;
            this.gridBonos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridBonos.Size = new System.Drawing.Size(807, 236);
            this.gridBonos.StandardTab = true;
            this.gridBonos.TabIndex = 25;
            this.gridBonos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridBonos_CellDoubleClick);
            this.gridBonos.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridBonos_MouseClick);
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.AutoScroll = true;
            this.pnlBotonera.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonera.BackColor = System.Drawing.SystemColors.Window;
            this.pnlBotonera.Controls.Add(this.pnlBotonesGridImagen);
            this.pnlBotonera.Controls.Add(this.pnlBotonesGrid);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotonera.Location = new System.Drawing.Point(807, 35);
            this.pnlBotonera.MinimumSize = new System.Drawing.Size(40, 0);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(108, 236);
            this.pnlBotonera.TabIndex = 26;
            // 
            // pnlFiltros
            // 
            this.pnlFiltros.AutoSize = true;
            this.pnlFiltros.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlFiltros.BackColor = System.Drawing.Color.White;
            this.pnlFiltros.Controls.Add(this.pnlFiltro);
            this.pnlFiltros.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFiltros.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltros.MinimumSize = new System.Drawing.Size(0, 35);
            this.pnlFiltros.Name = "pnlFiltros";
            this.pnlFiltros.Size = new System.Drawing.Size(915, 35);
            this.pnlFiltros.TabIndex = 27;
            // 
            // pnlFiltro
            // 
            this.pnlFiltro.AutoSize = true;
            this.pnlFiltro.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlFiltro.BackColor = System.Drawing.Color.White;
            this.pnlFiltro.CamposSinConsultaAparte = null;
            this.pnlFiltro.cargarDatosPerso = true;
            this.pnlFiltro.ClaveFiltro = null;
            this.pnlFiltro.ClaveRegistro = null;
            this.pnlFiltro.Diseño = Comun.pnlFiltro.EDiseño.Compacto;
            this.pnlFiltro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFiltro.EtiquetaFiltroConsultaAdicional = null;
            this.pnlFiltro.FechaDesde = new System.DateTime(((long)(0)));
            this.pnlFiltro.FechaHasta = new System.DateTime(((long)(0)));
            this.pnlFiltro.FiltroCuerpoDocumento = false;
            this.pnlFiltro.FiltroFechaCampo = "dfechaact";
            this.pnlFiltro.FiltroFechaCampoChequeadoSiNoHayClaveRegistro = null;
            this.pnlFiltro.FiltroFechasFuturas = false;
            this.pnlFiltro.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltro.Instancia = null;
            this.pnlFiltro.ListaFiltroConsultaAdicional = null;
            this.pnlFiltro.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltro.MostrarTodosFiltroFechas = true;
            this.pnlFiltro.Name = "pnlFiltro";
            this.pnlFiltro.NumEmpresa = 0;
            this.pnlFiltro.Operador = null;
            this.pnlFiltro.Size = new System.Drawing.Size(915, 35);
            this.pnlFiltro.SubClaveFiltro = null;
            this.pnlFiltro.TabIndex = 0;
            this.pnlFiltro.TextoBusquedaDocumento = null;
            // 
            // ToolTip
            // 
            this.ToolTip.Tag = "";
            // 
            // menuContextualRejilla
            // 
            this.menuContextualRejilla.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAltaBono,
            this.mnuBajaBono,
            this.toolStripSeparator1,
            this.mnuBuscar});
            this.menuContextualRejilla.Name = "menuContextualRejilla";
            this.menuContextualRejilla.Size = new System.Drawing.Size(128, 76);
            // 
            // mnuAltaBono
            // 
            this.mnuAltaBono.Name = "mnuAltaBono";
            this.mnuAltaBono.Size = new System.Drawing.Size(127, 22);
            this.mnuAltaBono.Text = "Alta Bono";
            this.mnuAltaBono.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // mnuBajaBono
            // 
            this.mnuBajaBono.Name = "mnuBajaBono";
            this.mnuBajaBono.Size = new System.Drawing.Size(127, 22);
            this.mnuBajaBono.Text = "Baja Bono";
            this.mnuBajaBono.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(124, 6);
            // 
            // mnuBuscar
            // 
            this.mnuBuscar.Name = "mnuBuscar";
            this.mnuBuscar.Size = new System.Drawing.Size(127, 22);
            this.mnuBuscar.Text = "Buscar";
            this.mnuBuscar.Click += new System.EventHandler(this.btnFiltrar_Click);
            // 
            // pnlPestañaBonos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlGrid);
            this.Name = "pnlPestañaBonos";
            this.Size = new System.Drawing.Size(915, 271);
            this.Resize += new System.EventHandler(this.pnlPestañaBonos_Resize);
            this.pnlBotonesGrid.ResumeLayout(false);
            this.pnlBotonesGridImagen.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            this.pnlGrid.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridBonos)).EndInit();
            this.pnlBotonera.ResumeLayout(false);
            this.pnlBotonera.PerformLayout();
            this.pnlFiltros.ResumeLayout(false);
            this.pnlFiltros.PerformLayout();
            this.menuContextualRejilla.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel pnlBotonesGrid;
        private Controles.IxraLix.DaltaVia_WinForms btnModificar;
        private Controles.IxraLix.DaltaVia_WinForms btnAltas;
        private Controles.IxraLix.DaltaVia_WinForms btnBajas;
        private Controles.IxraLix.DaltaVia_WinForms btnCobrar;
        private Controles.IxraLix.DaltaVia_WinForms btnRecargar;
        private System.Windows.Forms.FlowLayoutPanel pnlBotonesGridImagen;
        private Controles.IxraLix.DaltaVia_WinForms btnRecargar2;
        private Controles.IxraLix.DaltaVia_WinForms btnCobrar2;
        private Controles.IxraLix.DaltaVia_WinForms btnBajas2;
        private Controles.IxraLix.DaltaVia_WinForms btnAltas2;
        private Controles.IxraLix.DaltaVia_WinForms btnModificar2;
        private System.Windows.Forms.Panel pnlGrid;
        private Controles.IxraLix.GarraNix gridBonos;
        private System.Windows.Forms.ToolTip ToolTip;
        private Controles.IxraLix.DaltaVia_WinForms btnImprimir;
        private Controles.IxraLix.DaltaVia_WinForms btnImprimir2;
        private System.Windows.Forms.Panel pnlBotonera;
        private Controles.IxraLix.DaltaVia_WinForms btnFiltrar;
        private Controles.IxraLix.DaltaVia_WinForms btnFiltrar2;
        private System.Windows.Forms.Panel pnlFiltros;
        private Comun.pnlFiltro pnlFiltro;
        private System.Windows.Forms.ContextMenuStrip menuContextualRejilla;
        private System.Windows.Forms.ToolStripMenuItem mnuAltaBono;
        private System.Windows.Forms.ToolStripMenuItem mnuBajaBono;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuBuscar;
        private Controles.IxraLix.DaltaVia_WinForms btnCobrarAseguradora;
    }
}
