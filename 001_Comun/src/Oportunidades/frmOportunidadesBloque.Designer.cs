namespace Comun.Oportunidades
{
    partial class frmOportunidadesBloque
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

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle estiloFilasAlternas = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloCabeceras = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloFilas = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlVentas1 = new pnlVentas();
            this.tabPrincipal = new Controles.IxraLix.MNTabControl();
            this.tabConceptos = new DevExpress.XtraTab.XtraTabPage();
            this.btnModificarConcepto = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajaConcepto = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAltaConcepto = new Controles.IxraLix.DaltaVia_WinForms();
            this.gridConceptos = new Controles.IxraLix.GarraNix();
            this.tabNotas = new DevExpress.XtraTab.XtraTabPage();
            this.panelNotas1 = new pnlNotas();
            this.mnuRightClick = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuMarcarMovStockBloque = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).BeginInit();
            this.tabPrincipal.SuspendLayout();
            this.tabConceptos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridConceptos)).BeginInit();
            this.tabNotas.SuspendLayout();
            this.mnuRightClick.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(375, 448);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(279, 448);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 2;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlVentas1
            // 
            this.pnlVentas1.Location = new System.Drawing.Point(13, 13);
            this.pnlVentas1.MostrarDatosContacto = false;
            this.pnlVentas1.Name = "pnlVentas1";
            this.pnlVentas1.Size = new System.Drawing.Size(716, 244);
            this.pnlVentas1.TabIndex = 0;
            // 
            // tabPrincipal
            // 
            this.tabPrincipal.AllowDrop = true;
            this.tabPrincipal.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tabPrincipal.Appearance.Options.UseBackColor = true;
            this.tabPrincipal.ClaveRegistro = "devenv\\Form\\mnTabControl1";
            this.tabPrincipal.Location = new System.Drawing.Point(13, 264);
            this.tabPrincipal.LookAndFeel.SkinName = "WelleToBotones";
            this.tabPrincipal.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabPrincipal.Name = "tabPrincipal";
            this.tabPrincipal.SelectedTabPage = this.tabConceptos;
            this.tabPrincipal.Size = new System.Drawing.Size(716, 173);
            this.tabPrincipal.TabIndex = 4;
            this.tabPrincipal.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabConceptos,
            this.tabNotas});
            // 
            // tabConceptos
            // 
            this.tabConceptos.Controls.Add(this.btnModificarConcepto);
            this.tabConceptos.Controls.Add(this.btnBajaConcepto);
            this.tabConceptos.Controls.Add(this.btnAltaConcepto);
            this.tabConceptos.Controls.Add(this.gridConceptos);
            this.tabConceptos.Name = "tabConceptos";
            this.tabConceptos.Size = new System.Drawing.Size(710, 143);
            this.tabConceptos.Text = "Conceptos";
            // 
            // btnModificarConcepto
            // 
            this.btnModificarConcepto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModificarConcepto.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnModificarConcepto.FlatAppearance.BorderSize = 0;
            this.btnModificarConcepto.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnModificarConcepto.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnModificarConcepto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificarConcepto.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificarConcepto.ForeColor = System.Drawing.Color.White;
            this.btnModificarConcepto.Location = new System.Drawing.Point(617, 100);
            this.btnModificarConcepto.Name = "btnModificarConcepto";
            this.btnModificarConcepto.Size = new System.Drawing.Size(90, 40);
            this.btnModificarConcepto.TabIndex = 5;
            this.btnModificarConcepto.Text = "&Modificar";
            this.btnModificarConcepto.UseVisualStyleBackColor = true;
            this.btnModificarConcepto.Click += new System.EventHandler(this.btnModificarConcepto_Click);
            // 
            // btnBajaConcepto
            // 
            this.btnBajaConcepto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBajaConcepto.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnBajaConcepto.FlatAppearance.BorderSize = 0;
            this.btnBajaConcepto.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnBajaConcepto.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnBajaConcepto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajaConcepto.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajaConcepto.ForeColor = System.Drawing.Color.White;
            this.btnBajaConcepto.Location = new System.Drawing.Point(617, 53);
            this.btnBajaConcepto.Name = "btnBajaConcepto";
            this.btnBajaConcepto.Size = new System.Drawing.Size(90, 40);
            this.btnBajaConcepto.TabIndex = 4;
            this.btnBajaConcepto.Text = "&Bajas";
            this.btnBajaConcepto.UseVisualStyleBackColor = true;
            this.btnBajaConcepto.Click += new System.EventHandler(this.btnBajaConcepto_Click);
            // 
            // btnAltaConcepto
            // 
            this.btnAltaConcepto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAltaConcepto.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAltaConcepto.FlatAppearance.BorderSize = 0;
            this.btnAltaConcepto.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAltaConcepto.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAltaConcepto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltaConcepto.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltaConcepto.ForeColor = System.Drawing.Color.White;
            this.btnAltaConcepto.Location = new System.Drawing.Point(617, 6);
            this.btnAltaConcepto.Name = "btnAltaConcepto";
            this.btnAltaConcepto.Size = new System.Drawing.Size(90, 40);
            this.btnAltaConcepto.TabIndex = 3;
            this.btnAltaConcepto.Text = "&Altas";
            this.btnAltaConcepto.UseVisualStyleBackColor = true;
            this.btnAltaConcepto.Click += new System.EventHandler(this.btnAltaConcepto_Click);
            // 
            // gridConceptos
            // 
            this.gridConceptos.AllowUserToAddRows = false;
            this.gridConceptos.AllowUserToDeleteRows = false;
            this.gridConceptos.AllowUserToOrderColumns = true;
            this.gridConceptos.AllowUserToResizeRows = false;
            estiloFilasAlternas.BackColor = System.Drawing.Color.WhiteSmoke;
            estiloFilasAlternas.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloFilasAlternas.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            estiloFilasAlternas.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.gridConceptos.AlternatingRowsDefaultCellStyle = estiloFilasAlternas;
            this.gridConceptos.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridConceptos.BackgroundColor = System.Drawing.Color.White;
            this.gridConceptos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridConceptos.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridConceptos.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridConceptos.Columnas = null;
            this.gridConceptos.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Ninguna;
            estiloCabeceras.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            estiloCabeceras.BackColor = System.Drawing.SystemColors.Control;
            estiloCabeceras.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            estiloCabeceras.ForeColor = System.Drawing.SystemColors.WindowText;
            estiloCabeceras.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloCabeceras.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            estiloCabeceras.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridConceptos.ColumnHeadersDefaultCellStyle = estiloCabeceras;
            this.gridConceptos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridConceptos.ContextMenuStrip = this.mnuRightClick;
            this.gridConceptos.Location = new System.Drawing.Point(4, 6);
            this.gridConceptos.MultiSelect = false;
            this.gridConceptos.Name = "gridConceptos";
            this.gridConceptos.NombreColumnaPrincipal = "";
            this.gridConceptos.ReadOnly = true;
            this.gridConceptos.RowHeadersVisible = false;
            estiloFilas.BackColor = System.Drawing.Color.White;
            estiloFilas.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloFilas.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            estiloFilas.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.gridConceptos.RowsDefaultCellStyle = estiloFilas;
            this.gridConceptos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridConceptos.Size = new System.Drawing.Size(607, 134);
            this.gridConceptos.StandardTab = true;
            this.gridConceptos.TabIndex = 0;
            this.gridConceptos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridConceptos_CellDoubleClick);
            this.gridConceptos.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridConceptos_CellFormatting);
            // 
            // tabNotas
            // 
            this.tabNotas.Controls.Add(this.panelNotas1);
            this.tabNotas.Name = "tabNotas";
            this.tabNotas.Size = new System.Drawing.Size(710, 143);
            this.tabNotas.Text = "Notas";
            // 
            // panelNotas1
            // 
            this.panelNotas1.BackColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.panelNotas1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNotas1.Location = new System.Drawing.Point(0, 0);
            this.panelNotas1.ModoEscritura = false;
            this.panelNotas1.Name = "panelNotas1";
            this.panelNotas1.Size = new System.Drawing.Size(710, 143);
            this.panelNotas1.TabIndex = 1;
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
            // frmOportunidadesBloque
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(744, 500);
            this.Controls.Add(this.tabPrincipal);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.pnlVentas1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmOportunidadesBloque";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Crear Campaña";
            this.Load += new System.EventHandler(this.frmOportunidadesBloque_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).EndInit();
            this.tabPrincipal.ResumeLayout(false);
            this.tabConceptos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridConceptos)).EndInit();
            this.tabNotas.ResumeLayout(false);
            this.mnuRightClick.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private pnlVentas pnlVentas1;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.IxraLix.MNTabControl tabPrincipal;
        private DevExpress.XtraTab.XtraTabPage tabConceptos;
        private Controles.IxraLix.GarraNix gridConceptos;
        private Controles.IxraLix.DaltaVia_WinForms btnModificarConcepto;
        private Controles.IxraLix.DaltaVia_WinForms btnBajaConcepto;
        private Controles.IxraLix.DaltaVia_WinForms btnAltaConcepto;
        private DevExpress.XtraTab.XtraTabPage tabNotas;
        private pnlNotas panelNotas1;
        private System.Windows.Forms.ContextMenuStrip mnuRightClick;
        private System.Windows.Forms.ToolStripMenuItem mnuMarcarMovStockBloque;
    }
}
