namespace Comun.Expedientes.Formularios
{
    partial class frmProcedimientosPredefinidos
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle estiloFilasAlternas = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloCabeceras = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloFilas = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProcedimientosPredefinidos));
            this.gridTipoProcedi = new Controles.IxraLix.GarraNix();
            this.tabGrupos = new DevExpress.XtraTab.XtraTabControl();
            this.MenuGrupos = new System.Windows.Forms.ContextMenuStrip();
            this.mnuNuevoGrupo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuModificarNombre = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEliminarGrupo = new System.Windows.Forms.ToolStripMenuItem();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.pnlFiltro = new Comun.pnlFiltro();
            this.pnlInferior = new System.Windows.Forms.Panel();
            this.btnSalir = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar = new DevExpress.XtraEditors.SimpleButton();
            this.btnBaja = new DevExpress.XtraEditors.SimpleButton();
            this.btnAlta = new DevExpress.XtraEditors.SimpleButton();
            this.btnSeleccionar = new Controles.IxraLix.DaltaVia_WinForms();
            ((System.ComponentModel.ISupportInitialize)(this.gridTipoProcedi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabGrupos)).BeginInit();
            this.tabGrupos.SuspendLayout();
            this.MenuGrupos.SuspendLayout();
            this.pnlInferior.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridTipoProcedi
            // 
            this.gridTipoProcedi.AllowUserToAddRows = false;
            this.gridTipoProcedi.AllowUserToDeleteRows = false;
            this.gridTipoProcedi.AllowUserToOrderColumns = true;
            this.gridTipoProcedi.AllowUserToResizeRows = false;
            estiloFilasAlternas.BackColor = System.Drawing.Color.White;
            estiloFilasAlternas.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloFilasAlternas.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            estiloFilasAlternas.SelectionForeColor = System.Drawing.Color.Black;
            this.gridTipoProcedi.AlternatingRowsDefaultCellStyle = estiloFilasAlternas;
            this.gridTipoProcedi.AutoAdjustColumnsWidthToGridWidth = true;
            this.gridTipoProcedi.BackgroundColor = System.Drawing.Color.White;
            this.gridTipoProcedi.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridTipoProcedi.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridTipoProcedi.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridTipoProcedi.Columnas = null;
            this.gridTipoProcedi.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Personalizables;
            this.gridTipoProcedi.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            estiloCabeceras.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            estiloCabeceras.BackColor = System.Drawing.SystemColors.Control;
            estiloCabeceras.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            estiloCabeceras.ForeColor = System.Drawing.SystemColors.WindowText;
            estiloCabeceras.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloCabeceras.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            estiloCabeceras.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridTipoProcedi.ColumnHeadersDefaultCellStyle = estiloCabeceras;
            this.gridTipoProcedi.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTipoProcedi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTipoProcedi.GridColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.gridTipoProcedi.Location = new System.Drawing.Point(10, 88);
            this.gridTipoProcedi.MultiSelect = false;
            this.gridTipoProcedi.Name = "gridTipoProcedi";
            this.gridTipoProcedi.NombreColumnaPrincipal = "";
            this.gridTipoProcedi.ReadOnly = true;
            this.gridTipoProcedi.RowHeadersVisible = false;
            estiloFilas.BackColor = System.Drawing.Color.White;
            estiloFilas.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloFilas.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            estiloFilas.SelectionForeColor = System.Drawing.Color.Black;
            this.gridTipoProcedi.RowsDefaultCellStyle = estiloFilas;
            this.gridTipoProcedi.RowTemplate.Height = 30;
            this.gridTipoProcedi.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridTipoProcedi.Size = new System.Drawing.Size(593, 268);
            this.gridTipoProcedi.StandardTab = true;
            this.gridTipoProcedi.TabIndex = 15;
            this.gridTipoProcedi.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridTipoProcedi_DoubleClick);
            this.gridTipoProcedi.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridTipoProcedi_CellFormatting);
            // 
            // tabGrupos
            // 
            this.tabGrupos.ContextMenuStrip = this.MenuGrupos;
            this.tabGrupos.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabGrupos.Location = new System.Drawing.Point(10, 53);
            this.tabGrupos.LookAndFeel.SkinName = "WelleToBotones";
            this.tabGrupos.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabGrupos.Name = "tabGrupos";
            this.tabGrupos.SelectedTabPage = this.xtraTabPage1;
            this.tabGrupos.Size = new System.Drawing.Size(593, 35);
            this.tabGrupos.TabIndex = 14;
            this.tabGrupos.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            this.tabGrupos.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabGrupos_SelectedPageChanged);
            // 
            // MenuGrupos
            // 
            this.MenuGrupos.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNuevoGrupo,
            this.mnuModificarNombre,
            this.mnuEliminarGrupo});
            this.MenuGrupos.Name = "contextMenuStrip1";
            this.MenuGrupos.Size = new System.Drawing.Size(212, 70);
            // 
            // mnuNuevoGrupo
            // 
            this.mnuNuevoGrupo.Name = "mnuNuevoGrupo";
            this.mnuNuevoGrupo.Size = new System.Drawing.Size(211, 22);
            this.mnuNuevoGrupo.Text = "Nuevo Grupo";
            this.mnuNuevoGrupo.Click += new System.EventHandler(this.mnuNuevoGrupo_Click);
            // 
            // mnuModificarNombre
            // 
            this.mnuModificarNombre.Name = "mnuModificarNombre";
            this.mnuModificarNombre.Size = new System.Drawing.Size(211, 22);
            this.mnuModificarNombre.Text = "Cambiar Nombre Grupo...";
            this.mnuModificarNombre.Click += new System.EventHandler(this.mnuModificarNombre_Click);
            // 
            // mnuEliminarGrupo
            // 
            this.mnuEliminarGrupo.Name = "mnuEliminarGrupo";
            this.mnuEliminarGrupo.Size = new System.Drawing.Size(211, 22);
            this.mnuEliminarGrupo.Text = "Eliminar Grupo";
            this.mnuEliminarGrupo.Click += new System.EventHandler(this.mnuEliminarGrupo_Click);
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(593, 5);
            this.xtraTabPage1.Text = "xtraTabPage1";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(593, 5);
            this.xtraTabPage2.Text = "xtraTabPage2";
            // 
            // pnlFiltro
            // 
            this.pnlFiltro.BackColor = System.Drawing.SystemColors.Window;
            this.pnlFiltro.CamposSinConsultaAparte = ((System.Collections.Generic.List<string>)(resources.GetObject("pnlFiltro.CamposSinConsultaAparte")));
            this.pnlFiltro.ClaveFiltro = null;
            this.pnlFiltro.ClaveRegistro = null;
            this.pnlFiltro.Diseño = Comun.pnlFiltro.EDiseño.Compacto;
            this.pnlFiltro.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFiltro.EtiquetaFiltroConsultaAdicional = null;
            this.pnlFiltro.FechaDesde = new System.DateTime(0L);
            this.pnlFiltro.FechaHasta = new System.DateTime(0L);
            this.pnlFiltro.FiltroCuerpoDocumento = false;
            this.pnlFiltro.FiltroFechaCampoChequeadoSiNoHayClaveRegistro = null;
            this.pnlFiltro.FiltroFechasFuturas = false;
            this.pnlFiltro.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltro.Instancia = null;
            this.pnlFiltro.ListaFiltroConsultaAdicional = null;
            this.pnlFiltro.Location = new System.Drawing.Point(10, 10);
            this.pnlFiltro.MostrarTodosFiltroFechas = true;
            this.pnlFiltro.Name = "pnlFiltro";
            this.pnlFiltro.NumEmpresa = 0;
            this.pnlFiltro.Operador = null;
            this.pnlFiltro.Padding = new System.Windows.Forms.Padding(1);
            this.pnlFiltro.Size = new System.Drawing.Size(593, 43);
            this.pnlFiltro.SubClaveFiltro = null;
            this.pnlFiltro.TabIndex = 12;
            this.pnlFiltro.TextoBusquedaDocumento = null;
            this.pnlFiltro.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pnlFiltro_KeyDown);
            // 
            // pnlInferior
            // 
            this.pnlInferior.Controls.Add(this.btnSalir);
            this.pnlInferior.Controls.Add(this.btnModificar);
            this.pnlInferior.Controls.Add(this.btnBaja);
            this.pnlInferior.Controls.Add(this.btnAlta);
            this.pnlInferior.Controls.Add(this.btnSeleccionar);
            this.pnlInferior.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlInferior.Location = new System.Drawing.Point(10, 356);
            this.pnlInferior.Name = "pnlInferior";
            this.pnlInferior.Size = new System.Drawing.Size(593, 56);
            this.pnlInferior.TabIndex = 13;
            // 
            // btnSalir
            // 
            this.btnSalir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSalir.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnSalir.FlatAppearance.BorderSize = 0;
            this.btnSalir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnSalir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSalir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSalir.ForeColor = System.Drawing.Color.White;
            this.btnSalir.Location = new System.Drawing.Point(502, 5);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(90, 40);
            this.btnSalir.TabIndex = 18;
            this.btnSalir.Text = "Sa&lir";
            this.btnSalir.UseVisualStyleBackColor = false;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnModificar.Appearance.Options.UseTextOptions = true;
            this.btnModificar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnModificar.Location = new System.Drawing.Point(193, 6);
            this.btnModificar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnModificar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnModificar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(90, 40);
            this.btnModificar.TabIndex = 17;
            this.btnModificar.Text = "&Modificar";
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnBaja
            // 
            this.btnBaja.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBaja.Appearance.Options.UseTextOptions = true;
            this.btnBaja.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnBaja.Location = new System.Drawing.Point(97, 6);
            this.btnBaja.LookAndFeel.SkinName = "WelleToBotones";
            this.btnBaja.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnBaja.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnBaja.Name = "btnBaja";
            this.btnBaja.Size = new System.Drawing.Size(90, 40);
            this.btnBaja.TabIndex = 16;
            this.btnBaja.Text = "&Baja";
            this.btnBaja.Click += new System.EventHandler(this.btnBaja_Click);
            // 
            // btnAlta
            // 
            this.btnAlta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAlta.Appearance.Options.UseTextOptions = true;
            this.btnAlta.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnAlta.Location = new System.Drawing.Point(1, 6);
            this.btnAlta.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAlta.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAlta.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAlta.Name = "btnAlta";
            this.btnAlta.Size = new System.Drawing.Size(90, 40);
            this.btnAlta.TabIndex = 15;
            this.btnAlta.Text = "&Alta";
            this.btnAlta.Click += new System.EventHandler(this.btnAlta_Click);
            // 
            // btnSeleccionar
            // 
            this.btnSeleccionar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnSeleccionar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnSeleccionar.FlatAppearance.BorderSize = 0;
            this.btnSeleccionar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnSeleccionar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnSeleccionar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSeleccionar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSeleccionar.ForeColor = System.Drawing.Color.White;
            this.btnSeleccionar.Location = new System.Drawing.Point(289, 6);
            this.btnSeleccionar.Name = "btnSeleccionar";
            this.btnSeleccionar.Size = new System.Drawing.Size(90, 40);
            this.btnSeleccionar.TabIndex = 2;
            this.btnSeleccionar.Text = "&Seleccionar";
            this.btnSeleccionar.UseVisualStyleBackColor = true;
            this.btnSeleccionar.Visible = false;
            this.btnSeleccionar.Click += new System.EventHandler(this.btnSeleccionar_Click);
            // 
            // frmProcedimientosPredefinidos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(613, 412);
            this.Controls.Add(this.gridTipoProcedi);
            this.Controls.Add(this.tabGrupos);
            this.Controls.Add(this.pnlFiltro);
            this.Controls.Add(this.pnlInferior);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(629, 451);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(629, 451);
            this.Name = "frmProcedimientosPredefinidos";
            this.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Procedimientos Predefinidos";
            this.Load += new System.EventHandler(this.frmProcedimientosPredefinidos_Load);
            this.Shown += new System.EventHandler(this.frmProcedimientosPredefinidos_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmProcedimientosPredefinidos_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridTipoProcedi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabGrupos)).EndInit();
            this.tabGrupos.ResumeLayout(false);
            this.MenuGrupos.ResumeLayout(false);
            this.pnlInferior.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Controles.IxraLix.GarraNix gridTipoProcedi;
        private DevExpress.XtraTab.XtraTabControl tabGrupos;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private Comun.pnlFiltro pnlFiltro;
        private System.Windows.Forms.Panel pnlInferior;
        private Controles.IxraLix.DaltaVia_WinForms btnSeleccionar;
        private DevExpress.XtraEditors.SimpleButton btnModificar;
        private DevExpress.XtraEditors.SimpleButton btnBaja;
        private DevExpress.XtraEditors.SimpleButton btnAlta;
        private System.Windows.Forms.ContextMenuStrip MenuGrupos;
        private System.Windows.Forms.ToolStripMenuItem mnuNuevoGrupo;
        private System.Windows.Forms.ToolStripMenuItem mnuModificarNombre;
        private System.Windows.Forms.ToolStripMenuItem mnuEliminarGrupo;
        private Controles.IxraLix.DaltaVia_WinForms btnSalir;
    }
}
