namespace Comun.Clientes.Pestañas
{
    partial class pnlPestañaPoderes
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlDatos = new System.Windows.Forms.Panel();
            this.pnlBotonesGridImagen = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAltas2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBuscar2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnPoderes2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.gridDatos = new Controles.IxraLix.GarraNix();
            this.pnlFiltroRapido = new Comun.pnlFiltroMultiple();
            this.pnlSuperior = new System.Windows.Forms.Panel();
            this.pnlMain.SuspendLayout();
            this.pnlDatos.SuspendLayout();
            this.pnlBotonesGridImagen.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDatos)).BeginInit();
            this.pnlSuperior.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMain.Controls.Add(this.pnlBotonesGridImagen);
            this.pnlMain.Controls.Add(this.pnlDatos);
            this.pnlMain.Controls.Add(this.pnlSuperior);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(883, 500);
            this.pnlMain.TabIndex = 1;
            this.pnlMain.TabStop = true;
            // 
            // pnlDatos
            // 
            this.pnlDatos.Controls.Add(this.pnlGrid);
            this.pnlDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatos.Location = new System.Drawing.Point(0, 45);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Size = new System.Drawing.Size(881, 453);
            this.pnlDatos.TabIndex = 4;
            // 
            // pnlBotonesGridImagen
            // 
            this.pnlBotonesGridImagen.AutoSize = true;
            this.pnlBotonesGridImagen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonesGridImagen.BackColor = System.Drawing.SystemColors.Window;
            this.pnlBotonesGridImagen.Controls.Add(this.btnAltas2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnBajas2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnBuscar2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnPoderes2);
            this.pnlBotonesGridImagen.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotonesGridImagen.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlBotonesGridImagen.Location = new System.Drawing.Point(841, 45);
            this.pnlBotonesGridImagen.MinimumSize = new System.Drawing.Size(33, 100);
            this.pnlBotonesGridImagen.Name = "pnlBotonesGridImagen";
            this.pnlBotonesGridImagen.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.pnlBotonesGridImagen.Size = new System.Drawing.Size(40, 453);
            this.pnlBotonesGridImagen.TabIndex = 15;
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
            this.btnBajas2.UseVisualStyleBackColor = false;
            this.btnBajas2.Click += new System.EventHandler(this.btnBajas2_Click);
            // 
            // btnBuscar2
            // 
            this.btnBuscar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBuscar2.BackColor = System.Drawing.Color.Transparent;
            this.btnBuscar2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBuscar2.DibujarFoco = false;
            this.btnBuscar2.FlatAppearance.BorderSize = 0;
            this.btnBuscar2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBuscar2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBuscar2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBuscar2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBuscar2.ForeColor = System.Drawing.Color.White;
            this.btnBuscar2.Image = global::Comun.Properties.Resources.buscar;
            this.btnBuscar2.Location = new System.Drawing.Point(8, 63);
            this.btnBuscar2.Name = "btnBuscar2";
            this.btnBuscar2.Size = new System.Drawing.Size(24, 24);
            this.btnBuscar2.TabIndex = 7;
            this.btnBuscar2.UseVisualStyleBackColor = false;
            this.btnBuscar2.Click += new System.EventHandler(this.btnBuscar2_Click);
            // 
            // btnPoderes2
            // 
            this.btnPoderes2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPoderes2.BackColor = System.Drawing.Color.Transparent;
            this.btnPoderes2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPoderes2.DibujarFoco = false;
            this.btnPoderes2.FlatAppearance.BorderSize = 0;
            this.btnPoderes2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPoderes2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPoderes2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPoderes2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPoderes2.ForeColor = System.Drawing.Color.White;
            this.btnPoderes2.Image = global::Comun.Properties.Resources.maximizar;
            this.btnPoderes2.Location = new System.Drawing.Point(8, 93);
            this.btnPoderes2.Name = "btnPoderes2";
            this.btnPoderes2.Size = new System.Drawing.Size(24, 24);
            this.btnPoderes2.TabIndex = 9;
            this.btnPoderes2.UseVisualStyleBackColor = false;
            this.btnPoderes2.Click += new System.EventHandler(this.btnPoderes2_Click);
            // 
            // pnlGrid
            // 
            this.pnlGrid.AutoScroll = true;
            this.pnlGrid.Controls.Add(this.gridDatos);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 0);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(881, 453);
            this.pnlGrid.TabIndex = 3;
            // 
            // gridDatos
            // 
            this.gridDatos.AllowUserToAddRows = false;
            this.gridDatos.AllowUserToDeleteRows = false;
            this.gridDatos.AllowUserToOrderColumns = true;
            this.gridDatos.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridDatos.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridDatos.AutoAdjustColumnsWidthToGridWidth = true;
            this.gridDatos.BackgroundColor = System.Drawing.Color.White;
            this.gridDatos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridDatos.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridDatos.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridDatos.Columnas = null;
            this.gridDatos.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.basico;
            this.gridDatos.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridDatos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridDatos.DefaultCellStyle = dataGridViewCellStyle3;
            this.gridDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDatos.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.gridDatos.Location = new System.Drawing.Point(0, 0);
            this.gridDatos.MultiSelect = false;
            this.gridDatos.Name = "gridDatos";
            this.gridDatos.NombreColumnaPrincipal = "";
            this.gridDatos.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridDatos.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.gridDatos.RowHeadersVisible = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            this.gridDatos.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.gridDatos.RowTemplate.Height = 30;
            this.gridDatos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridDatos.Size = new System.Drawing.Size(881, 453);
            this.gridDatos.StandardTab = true;
            this.gridDatos.TabIndex = 0;
            this.gridDatos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridDatos_CellDoubleClick);
            // 
            // pnlFiltroRapido
            // 
            this.pnlFiltroRapido.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFiltroRapido.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlFiltroRapido.BackColor = System.Drawing.Color.White;
            this.pnlFiltroRapido.ClaveFiltro = null;
            this.pnlFiltroRapido.ClaveRegistro = null;
            this.pnlFiltroRapido.Diseño = Comun.pnlFiltro.EDiseño.Compacto;
            this.pnlFiltroRapido.EtiquetaFiltroConsultaAdicional = null;
            this.pnlFiltroRapido.FiltroFechaCampo = null;
            this.pnlFiltroRapido.FiltroFechasFuturas = false;
            this.pnlFiltroRapido.FiltroPersonalizable = false;
            this.pnlFiltroRapido.FiltrosBuscar = null;
            this.pnlFiltroRapido.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltroRapido.FiltrosConsulta = null;
            this.pnlFiltroRapido.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltroRapido.FiltrosFecha = null;
            this.pnlFiltroRapido.Instancia = null;
            this.pnlFiltroRapido.ListaFiltroConsultaAdicional = null;
            this.pnlFiltroRapido.Location = new System.Drawing.Point(0, 3);
            this.pnlFiltroRapido.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFiltroRapido.MaxFiltros = 3;
            this.pnlFiltroRapido.Name = "pnlFiltroRapido";
            this.pnlFiltroRapido.NumEmpresa = 0;
            this.pnlFiltroRapido.OcultarPeriodosFuturos = false;
            this.pnlFiltroRapido.Operador = null;
            this.pnlFiltroRapido.Padding = new System.Windows.Forms.Padding(1);
            this.pnlFiltroRapido.Size = new System.Drawing.Size(838, 39);
            this.pnlFiltroRapido.SubClaveFiltro = null;
            this.pnlFiltroRapido.TabIndex = 0;
            this.pnlFiltroRapido.FiltroCambiado += new Comun.pnlFiltro.FiltroCambiadoHandler(this.pnlFiltroRapido_FiltroCambiado);
            this.pnlFiltroRapido.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pnlFiltroRapido_KeyDown);
            // 
            // pnlSuperior
            // 
            this.pnlSuperior.AutoSize = true;
            this.pnlSuperior.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlSuperior.Controls.Add(this.pnlFiltroRapido);
            this.pnlSuperior.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSuperior.Location = new System.Drawing.Point(0, 0);
            this.pnlSuperior.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSuperior.MinimumSize = new System.Drawing.Size(690, 0);
            this.pnlSuperior.Name = "pnlSuperior";
            this.pnlSuperior.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.pnlSuperior.Size = new System.Drawing.Size(881, 45);
            this.pnlSuperior.TabIndex = 0;
            this.pnlSuperior.TabStop = true;
            // 
            // pnlPestañaPoderes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Name = "pnlPestañaPoderes";
            this.Size = new System.Drawing.Size(883, 500);
            this.VisibleChanged += new System.EventHandler(this.pnlPestañaPoderes_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pnlPestañaPoderes_KeyDown);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlDatos.ResumeLayout(false);
            this.pnlBotonesGridImagen.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDatos)).EndInit();
            this.pnlSuperior.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlGrid;
        private Controles.IxraLix.GarraNix gridDatos;
        private Comun.pnlFiltroMultiple pnlFiltroRapido;
        private System.Windows.Forms.FlowLayoutPanel pnlBotonesGridImagen;
        private Controles.IxraLix.DaltaVia_WinForms btnAltas2;
        private Controles.IxraLix.DaltaVia_WinForms btnBajas2;
        private Controles.IxraLix.DaltaVia_WinForms btnBuscar2;
        private Controles.IxraLix.DaltaVia_WinForms btnPoderes2;
        private System.Windows.Forms.Panel pnlDatos;
        private System.Windows.Forms.Panel pnlSuperior;
    }
}
