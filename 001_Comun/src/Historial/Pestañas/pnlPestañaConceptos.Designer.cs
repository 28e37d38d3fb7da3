#region Comun
namespace Comun.Historial.Pestañas
{
    partial class pnlPestañaConceptos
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

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.pnlCapturaKeys1 = new Comun.Facturas.Paneles.pnlCapturaKeys();
            this.grid = new Controles.IxraLix.GarraNix();
            this.mnuRightClick = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuMarcarMovStockBloque = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlBotonesGrid = new System.Windows.Forms.Panel();
            this.btnAltaRapida = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAltas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas = new Controles.IxraLix.DaltaVia_WinForms();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnAltas2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAltaRapida2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotonesGridImagen = new System.Windows.Forms.FlowLayoutPanel();
            this.PanelBotonera = new System.Windows.Forms.Panel();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.mnuRightClick.SuspendLayout();
            this.pnlBotonesGrid.SuspendLayout();
            this.pnlBotonesGridImagen.SuspendLayout();
            this.PanelBotonera.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.pnlCapturaKeys1);
            this.pnlGrid.Controls.Add(this.grid);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 0);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(695, 251);
            this.pnlGrid.TabIndex = 6;
            // 
            // pnlCapturaKeys1
            // 
            this.pnlCapturaKeys1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlCapturaKeys1.BackColor = System.Drawing.Color.White;
            this.pnlCapturaKeys1.Intervalo = 1000;
            this.pnlCapturaKeys1.Location = new System.Drawing.Point(10, 210);
            this.pnlCapturaKeys1.Name = "pnlCapturaKeys1";
            this.pnlCapturaKeys1.Size = new System.Drawing.Size(250, 23);
            this.pnlCapturaKeys1.TabIndex = 8;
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
            this.grid.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.TODAS;
            this.grid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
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
            this.grid.Size = new System.Drawing.Size(695, 251);
            this.grid.StandardTab = true;
            this.grid.TabIndex = 0;
            this.grid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grid_CellFormatting);
            // 
            // mnuRightClick
            // 
            this.mnuRightClick.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMarcarMovStockBloque});
            this.mnuRightClick.Name = "mnuRightClick";
            this.mnuRightClick.Size = new System.Drawing.Size(284, 26);
            // 
            // mnuMarcarMovStockBloque
            // 
            this.mnuMarcarMovStockBloque.Name = "mnuMarcarMovStockBloque";
            this.mnuMarcarMovStockBloque.Size = new System.Drawing.Size(283, 22);
            this.mnuMarcarMovStockBloque.Text = "Marcar \"Generar Mov. Stock\" en Bloque";
            this.mnuMarcarMovStockBloque.Click += new System.EventHandler(this.mnuMarcarMovStockBloque_Click);
            // 
            // pnlBotonesGrid
            // 
            this.pnlBotonesGrid.BackColor = System.Drawing.SystemColors.Window;
            this.pnlBotonesGrid.Controls.Add(this.btnAltaRapida);
            this.pnlBotonesGrid.Controls.Add(this.btnModificar);
            this.pnlBotonesGrid.Controls.Add(this.btnAltas);
            this.pnlBotonesGrid.Controls.Add(this.btnBajas);
            this.pnlBotonesGrid.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotonesGrid.Location = new System.Drawing.Point(695, 0);
            this.pnlBotonesGrid.Name = "pnlBotonesGrid";
            this.pnlBotonesGrid.Padding = new System.Windows.Forms.Padding(3, 0, 0, 3);
            this.pnlBotonesGrid.Size = new System.Drawing.Size(93, 251);
            this.pnlBotonesGrid.TabIndex = 7;
            this.pnlBotonesGrid.Visible = false;
            // 
            // btnAltaRapida
            // 
            this.btnAltaRapida.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAltaRapida.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAltaRapida.FlatAppearance.BorderSize = 0;
            this.btnAltaRapida.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAltaRapida.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAltaRapida.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltaRapida.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltaRapida.ForeColor = System.Drawing.Color.White;
            this.btnAltaRapida.Location = new System.Drawing.Point(3, 140);
            this.btnAltaRapida.Name = "btnAltaRapida";
            this.btnAltaRapida.Size = new System.Drawing.Size(90, 40);
            this.btnAltaRapida.TabIndex = 3;
            this.btnAltaRapida.Text = "Alta &Rápida";
            this.ToolTip.SetToolTip(this.btnAltaRapida, "Altas");
            this.btnAltaRapida.UseVisualStyleBackColor = true;
            this.btnAltaRapida.Click += new System.EventHandler(this.btnAltaRapida_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModificar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnModificar.FlatAppearance.BorderSize = 0;
            this.btnModificar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnModificar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnModificar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificar.ForeColor = System.Drawing.Color.White;
            this.btnModificar.Location = new System.Drawing.Point(3, 94);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(90, 40);
            this.btnModificar.TabIndex = 2;
            this.btnModificar.Text = "&Modificar";
            this.ToolTip.SetToolTip(this.btnModificar, "Modificar");
            this.btnModificar.UseVisualStyleBackColor = true;
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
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
            this.btnAltas.Location = new System.Drawing.Point(3, 0);
            this.btnAltas.Name = "btnAltas";
            this.btnAltas.Size = new System.Drawing.Size(90, 40);
            this.btnAltas.TabIndex = 0;
            this.btnAltas.Text = "&Altas";
            this.ToolTip.SetToolTip(this.btnAltas, "Altas");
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
            this.btnBajas.Location = new System.Drawing.Point(3, 47);
            this.btnBajas.Name = "btnBajas";
            this.btnBajas.Size = new System.Drawing.Size(90, 40);
            this.btnBajas.TabIndex = 1;
            this.btnBajas.Text = "&Bajas";
            this.ToolTip.SetToolTip(this.btnBajas, "Bajas");
            this.btnBajas.UseVisualStyleBackColor = true;
            this.btnBajas.Click += new System.EventHandler(this.btnBajas_Click);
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
            this.btnAltas2.Location = new System.Drawing.Point(6, 3);
            this.btnAltas2.Name = "btnAltas2";
            this.btnAltas2.Size = new System.Drawing.Size(24, 24);
            this.btnAltas2.TabIndex = 0;
            this.ToolTip.SetToolTip(this.btnAltas2, "Altas");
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
            this.btnBajas2.Location = new System.Drawing.Point(6, 33);
            this.btnBajas2.Name = "btnBajas2";
            this.btnBajas2.Size = new System.Drawing.Size(24, 24);
            this.btnBajas2.TabIndex = 1;
            this.ToolTip.SetToolTip(this.btnBajas2, "Bajas");
            this.btnBajas2.UseVisualStyleBackColor = false;
            this.btnBajas2.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // btnModificar2
            // 
            this.btnModificar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModificar2.BackColor = System.Drawing.Color.Transparent;
            this.btnModificar2.BackgroundImage = global::Comun.Properties.Resources.btn_modificar;
            this.btnModificar2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnModificar2.DibujarFoco = false;
            this.btnModificar2.FlatAppearance.BorderSize = 0;
            this.btnModificar2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnModificar2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnModificar2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificar2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificar2.ForeColor = System.Drawing.Color.White;
            this.btnModificar2.Location = new System.Drawing.Point(6, 63);
            this.btnModificar2.Name = "btnModificar2";
            this.btnModificar2.Size = new System.Drawing.Size(24, 24);
            this.btnModificar2.TabIndex = 2;
            this.ToolTip.SetToolTip(this.btnModificar2, "Modificar");
            this.btnModificar2.UseVisualStyleBackColor = false;
            this.btnModificar2.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnAltaRapida2
            // 
            this.btnAltaRapida2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnAltaRapida2.BackColor = System.Drawing.Color.Transparent;
            this.btnAltaRapida2.BackgroundImage = global::Comun.Properties.Resources.Bajar;
            this.btnAltaRapida2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltaRapida2.DibujarFoco = false;
            this.btnAltaRapida2.FlatAppearance.BorderSize = 0;
            this.btnAltaRapida2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAltaRapida2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAltaRapida2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltaRapida2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltaRapida2.ForeColor = System.Drawing.Color.White;
            this.btnAltaRapida2.Location = new System.Drawing.Point(12, 93);
            this.btnAltaRapida2.Name = "btnAltaRapida2";
            this.btnAltaRapida2.Size = new System.Drawing.Size(11, 11);
            this.btnAltaRapida2.TabIndex = 3;
            this.ToolTip.SetToolTip(this.btnAltaRapida2, "Altas");
            this.btnAltaRapida2.UseVisualStyleBackColor = false;
            this.btnAltaRapida2.Click += new System.EventHandler(this.btnAltaRapida_Click);
            // 
            // pnlBotonesGridImagen
            // 
            this.pnlBotonesGridImagen.AutoSize = true;
            this.pnlBotonesGridImagen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonesGridImagen.Controls.Add(this.btnAltas2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnBajas2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnModificar2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnAltaRapida2);
            this.pnlBotonesGridImagen.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlBotonesGridImagen.Location = new System.Drawing.Point(7, 0);
            this.pnlBotonesGridImagen.Name = "pnlBotonesGridImagen";
            this.pnlBotonesGridImagen.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.pnlBotonesGridImagen.Size = new System.Drawing.Size(33, 107);
            this.pnlBotonesGridImagen.TabIndex = 4;
            // 
            // PanelBotonera
            // 
            this.PanelBotonera.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PanelBotonera.BackColor = System.Drawing.SystemColors.Window;
            this.PanelBotonera.Controls.Add(this.pnlBotonesGridImagen);
            this.PanelBotonera.Dock = System.Windows.Forms.DockStyle.Right;
            this.PanelBotonera.Location = new System.Drawing.Point(645, 0);
            this.PanelBotonera.MinimumSize = new System.Drawing.Size(50, 0);
            this.PanelBotonera.Name = "PanelBotonera";
            this.PanelBotonera.Size = new System.Drawing.Size(50, 251);
            this.PanelBotonera.TabIndex = 1;
            // 
            // pnlPestañaConceptos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PanelBotonera);
            this.Controls.Add(this.pnlGrid);
            this.Controls.Add(this.pnlBotonesGrid);
            this.Name = "pnlPestañaConceptos";
            this.Size = new System.Drawing.Size(788, 251);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.mnuRightClick.ResumeLayout(false);
            this.pnlBotonesGrid.ResumeLayout(false);
            this.pnlBotonesGridImagen.ResumeLayout(false);
            this.PanelBotonera.ResumeLayout(false);
            this.PanelBotonera.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel pnlGrid;
        private Controles.IxraLix.GarraNix grid;
        private Controles.IxraLix.DaltaVia_WinForms btnModificar2;
        private Controles.IxraLix.DaltaVia_WinForms btnBajas2;
        private Controles.IxraLix.DaltaVia_WinForms btnAltas2;
        private System.Windows.Forms.Panel pnlBotonesGrid;
        private Controles.IxraLix.DaltaVia_WinForms btnModificar;
        private Controles.IxraLix.DaltaVia_WinForms btnAltas;
        private Controles.IxraLix.DaltaVia_WinForms btnBajas;
        private System.Windows.Forms.ToolTip ToolTip;
        private System.Windows.Forms.ContextMenuStrip mnuRightClick;
        private System.Windows.Forms.ToolStripMenuItem mnuMarcarMovStockBloque;
        private Controles.IxraLix.DaltaVia_WinForms btnAltaRapida2;
        private Controles.IxraLix.DaltaVia_WinForms btnAltaRapida;
        private System.Windows.Forms.FlowLayoutPanel pnlBotonesGridImagen;
        private System.Windows.Forms.Panel PanelBotonera;
        private Comun.Facturas.Paneles.pnlCapturaKeys pnlCapturaKeys1;
    }
}
#endregion
