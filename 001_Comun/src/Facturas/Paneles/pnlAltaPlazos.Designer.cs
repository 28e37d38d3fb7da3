namespace Comun.Facturas.Paneles
{
    partial class pnlAltaPlazos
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
            System.Windows.Forms.DataGridViewCellStyle estiloFilasAlternas = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloCabeceras = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloFilas = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlContenido = new System.Windows.Forms.Panel();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.gridPlazos = new Controles.IxraLix.GarraNix();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnBajas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAltas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlContenido.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPlazos)).BeginInit();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.Add(this.pnlGrid);
            this.pnlContenido.Controls.Add(this.pnlBotones);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(0, 0);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new System.Drawing.Size(700, 220);
            this.pnlContenido.TabIndex = 0;
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.gridPlazos);
            this.pnlGrid.Location = new System.Drawing.Point(0, 0);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(650, 220);
            this.pnlGrid.TabIndex = 1;
            // 
            // gridPlazos
            // 
            this.gridPlazos.AllowUserToAddRows = false;
            this.gridPlazos.AllowUserToDeleteRows = false;
            this.gridPlazos.AllowUserToOrderColumns = true;
            this.gridPlazos.AllowUserToResizeRows = false;
            estiloFilasAlternas.BackColor = System.Drawing.Color.White;
            estiloFilasAlternas.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloFilasAlternas.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            estiloFilasAlternas.SelectionForeColor = System.Drawing.Color.Black;
            this.gridPlazos.AlternatingRowsDefaultCellStyle = estiloFilasAlternas;
            this.gridPlazos.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridPlazos.BackgroundColor = System.Drawing.Color.White;
            this.gridPlazos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridPlazos.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridPlazos.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridPlazos.Columnas = null;
            this.gridPlazos.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Ninguna;
            this.gridPlazos.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            estiloCabeceras.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            estiloCabeceras.BackColor = System.Drawing.SystemColors.Control;
            estiloCabeceras.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            estiloCabeceras.ForeColor = System.Drawing.SystemColors.WindowText;
            estiloCabeceras.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloCabeceras.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            estiloCabeceras.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridPlazos.ColumnHeadersDefaultCellStyle = estiloCabeceras;
            this.gridPlazos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPlazos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPlazos.GridColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.gridPlazos.Location = new System.Drawing.Point(0, 0);
            this.gridPlazos.MultiSelect = false;
            this.gridPlazos.Name = "gridPlazos";
            this.gridPlazos.NombreColumnaPrincipal = "";
            this.gridPlazos.ReadOnly = true;
            this.gridPlazos.RowHeadersVisible = false;
            estiloFilas.BackColor = System.Drawing.Color.White;
            estiloFilas.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloFilas.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            estiloFilas.SelectionForeColor = System.Drawing.Color.Black;
            this.gridPlazos.RowsDefaultCellStyle = estiloFilas;
            this.gridPlazos.RowTemplate.Height = 30;
            this.gridPlazos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridPlazos.Size = new System.Drawing.Size(650, 220);
            this.gridPlazos.StandardTab = true;
            this.gridPlazos.TabIndex = 0;
            this.gridPlazos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPlazos_CellDoubleClick);
            // 
            // pnlBotones
            // 
            this.pnlBotones.BackColor = System.Drawing.Color.White;
            this.pnlBotones.Controls.Add(this.btnBajas);
            this.pnlBotones.Controls.Add(this.btnAltas);
            this.pnlBotones.Controls.Add(this.btnModificar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotones.Location = new System.Drawing.Point(650, 0);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(50, 220);
            this.pnlBotones.TabIndex = 0;
            // 
            // btnBajas
            // 
            this.btnBajas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBajas.BackColor = System.Drawing.Color.White;
            this.btnBajas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBajas.DibujarFoco = false;
            this.btnBajas.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Icono;
            this.btnBajas.FlatAppearance.BorderSize = 0;
            this.btnBajas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnBajas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnBajas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajas.ForeColor = System.Drawing.Color.White;
            this.btnBajas.Image = global::Comun.Properties.Resources.btn_bajas;
            this.btnBajas.Location = new System.Drawing.Point(6, 40);
            this.btnBajas.Name = "btnBajas";
            this.btnBajas.Size = new System.Drawing.Size(40, 40);
            this.btnBajas.TabIndex = 7;
            this.btnBajas.ToolTip = "Baja";
            this.btnBajas.UseVisualStyleBackColor = false;
            this.btnBajas.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // btnAltas
            // 
            this.btnAltas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAltas.BackColor = System.Drawing.Color.White;
            this.btnAltas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltas.DibujarFoco = false;
            this.btnAltas.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Icono;
            this.btnAltas.FlatAppearance.BorderSize = 0;
            this.btnAltas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAltas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnAltas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltas.ForeColor = System.Drawing.Color.White;
            this.btnAltas.Image = global::Comun.Properties.Resources.btn_altas;
            this.btnAltas.Location = new System.Drawing.Point(6, 4);
            this.btnAltas.Name = "btnAltas";
            this.btnAltas.Size = new System.Drawing.Size(40, 40);
            this.btnAltas.TabIndex = 6;
            this.btnAltas.ToolTip = "Alta";
            this.btnAltas.UseVisualStyleBackColor = false;
            this.btnAltas.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModificar.BackColor = System.Drawing.Color.White;
            this.btnModificar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnModificar.DibujarFoco = false;
            this.btnModificar.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Icono;
            this.btnModificar.FlatAppearance.BorderSize = 0;
            this.btnModificar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnModificar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnModificar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificar.ForeColor = System.Drawing.Color.White;
            this.btnModificar.Image = global::Comun.Properties.Resources.btn_modificar;
            this.btnModificar.Location = new System.Drawing.Point(6, 76);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(40, 40);
            this.btnModificar.TabIndex = 8;
            this.btnModificar.ToolTip = "Modificar";
            this.btnModificar.UseVisualStyleBackColor = false;
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // pnlAltaPlazos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContenido);
            this.Name = "pnlAltaPlazos";
            this.Size = new System.Drawing.Size(700, 220);
            this.pnlContenido.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPlazos)).EndInit();
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlContenido;
        private System.Windows.Forms.Panel pnlBotones;
        private System.Windows.Forms.Panel pnlGrid;
        private Controles.IxraLix.DaltaVia_WinForms btnBajas;
        private Controles.IxraLix.DaltaVia_WinForms btnAltas;
        private Controles.IxraLix.DaltaVia_WinForms btnModificar;
        private Controles.IxraLix.GarraNix gridPlazos;
    }
}
