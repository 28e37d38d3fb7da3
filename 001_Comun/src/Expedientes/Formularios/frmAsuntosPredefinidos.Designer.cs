namespace Comun.Expedientes.Formularios
{
    partial class frmAsuntosPredefinidos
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlFiltro = new Comun.pnlFiltro();
            this.pnlInferior = new System.Windows.Forms.Panel();
            this.btnSalir = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar = new DevExpress.XtraEditors.SimpleButton();
            this.btnBaja = new DevExpress.XtraEditors.SimpleButton();
            this.btnSeleccionar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAlta = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.tabGrupos = new DevExpress.XtraTab.XtraTabControl();
            this.MenuGrupos = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuNuevoGrupo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuModificarNombre = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEliminarGrupo = new System.Windows.Forms.ToolStripMenuItem();
            this.pnltipoasunto = new System.Windows.Forms.Panel();
            this.gridTipoAsunto = new Controles.IxraLix.GarraNix();
            this.pnlInferior.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabGrupos)).BeginInit();
            this.tabGrupos.SuspendLayout();
            this.MenuGrupos.SuspendLayout();
            this.pnltipoasunto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTipoAsunto)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlFiltro
            // 
            this.pnlFiltro.BackColor = System.Drawing.SystemColors.Window;
            this.pnlFiltro.CamposSinConsultaAparte = null;
            this.pnlFiltro.ClaveFiltro = null;
            this.pnlFiltro.ClaveRegistro = null;
            this.pnlFiltro.Diseño = Comun.pnlFiltro.EDiseño.Compacto;
            this.pnlFiltro.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFiltro.EtiquetaFiltroConsultaAdicional = null;
            this.pnlFiltro.FechaDesde = new System.DateTime(((long)(0)));
            this.pnlFiltro.FechaHasta = new System.DateTime(((long)(0)));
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
            this.pnlFiltro.TabIndex = 8;
            this.pnlFiltro.TextoBusquedaDocumento = null;
            this.pnlFiltro.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pnlFiltro_KeyDown);
            // 
            // pnlInferior
            // 
            this.pnlInferior.Controls.Add(this.btnSalir);
            this.pnlInferior.Controls.Add(this.btnModificar);
            this.pnlInferior.Controls.Add(this.btnBaja);
            this.pnlInferior.Controls.Add(this.btnSeleccionar);
            this.pnlInferior.Controls.Add(this.btnAlta);
            this.pnlInferior.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlInferior.Location = new System.Drawing.Point(10, 356);
            this.pnlInferior.Name = "pnlInferior";
            this.pnlInferior.Size = new System.Drawing.Size(593, 56);
            this.pnlInferior.TabIndex = 9;
            // 
            // btnSalir
            // 
            this.btnSalir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSalir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnSalir.FlatAppearance.BorderSize = 0;
            this.btnSalir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSalir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSalir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSalir.ForeColor = System.Drawing.Color.White;
            this.btnSalir.Location = new System.Drawing.Point(502, 6);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(90, 40);
            this.btnSalir.TabIndex = 16;
            this.btnSalir.Text = "Sa&lir";
            this.btnSalir.UseVisualStyleBackColor = false;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnModificar.Appearance.Options.UseTextOptions = true;
            this.btnModificar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnModificar.Location = new System.Drawing.Point(192, 6);
            this.btnModificar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnModificar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnModificar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(90, 40);
            this.btnModificar.TabIndex = 14;
            this.btnModificar.Text = "&Modificar";
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnBaja
            // 
            this.btnBaja.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBaja.Appearance.Options.UseTextOptions = true;
            this.btnBaja.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnBaja.Location = new System.Drawing.Point(96, 6);
            this.btnBaja.LookAndFeel.SkinName = "WelleToBotones";
            this.btnBaja.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnBaja.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnBaja.Name = "btnBaja";
            this.btnBaja.Size = new System.Drawing.Size(90, 40);
            this.btnBaja.TabIndex = 13;
            this.btnBaja.Text = "&Baja";
            this.btnBaja.Click += new System.EventHandler(this.btnBaja_Click);
            // 
            // btnSeleccionar
            // 
            this.btnSeleccionar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnSeleccionar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnSeleccionar.FlatAppearance.BorderSize = 0;
            this.btnSeleccionar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSeleccionar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnSeleccionar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSeleccionar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSeleccionar.ForeColor = System.Drawing.Color.White;
            this.btnSeleccionar.Location = new System.Drawing.Point(288, 6);
            this.btnSeleccionar.Name = "btnSeleccionar";
            this.btnSeleccionar.Size = new System.Drawing.Size(90, 40);
            this.btnSeleccionar.TabIndex = 15;
            this.btnSeleccionar.Text = "&Seleccionar";
            this.btnSeleccionar.UseVisualStyleBackColor = true;
            this.btnSeleccionar.Visible = false;
            this.btnSeleccionar.Click += new System.EventHandler(this.btnSeleccionar_Click);
            // 
            // btnAlta
            // 
            this.btnAlta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAlta.Appearance.Options.UseTextOptions = true;
            this.btnAlta.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnAlta.Location = new System.Drawing.Point(0, 6);
            this.btnAlta.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAlta.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAlta.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAlta.Name = "btnAlta";
            this.btnAlta.Size = new System.Drawing.Size(90, 40);
            this.btnAlta.TabIndex = 12;
            this.btnAlta.Text = "&Alta";
            this.btnAlta.Click += new System.EventHandler(this.btnAlta_Click);
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(605, 5);
            this.xtraTabPage2.Text = "xtraTabPage2";
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(605, 5);
            this.xtraTabPage1.Text = "xtraTabPage1";
            // 
            // tabGrupos
            // 
            this.tabGrupos.ContextMenuStrip = this.MenuGrupos;
            this.tabGrupos.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabGrupos.Location = new System.Drawing.Point(0, 0);
            this.tabGrupos.LookAndFeel.SkinName = "WelleToBotones";
            this.tabGrupos.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabGrupos.MaximumSize = new System.Drawing.Size(605, 35);
            this.tabGrupos.MinimumSize = new System.Drawing.Size(605, 35);
            this.tabGrupos.Name = "tabGrupos";
            this.tabGrupos.SelectedTabPage = this.xtraTabPage1;
            this.tabGrupos.Size = new System.Drawing.Size(605, 35);
            this.tabGrupos.TabIndex = 10;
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
            // pnltipoasunto
            // 
            this.pnltipoasunto.Controls.Add(this.gridTipoAsunto);
            this.pnltipoasunto.Controls.Add(this.tabGrupos);
            this.pnltipoasunto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnltipoasunto.Location = new System.Drawing.Point(10, 53);
            this.pnltipoasunto.Name = "pnltipoasunto";
            this.pnltipoasunto.Size = new System.Drawing.Size(593, 303);
            this.pnltipoasunto.TabIndex = 11;
            // 
            // gridTipoAsunto
            // 
            this.gridTipoAsunto.AllowUserToAddRows = false;
            this.gridTipoAsunto.AllowUserToDeleteRows = false;
            this.gridTipoAsunto.AllowUserToOrderColumns = true;
            this.gridTipoAsunto.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridTipoAsunto.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridTipoAsunto.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridTipoAsunto.BackgroundColor = System.Drawing.Color.White;
            this.gridTipoAsunto.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridTipoAsunto.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridTipoAsunto.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridTipoAsunto.Columnas = null;
            this.gridTipoAsunto.ColumnasPersonalizables = default(Controles.IxraLix.GarraNix.ePersonalizacionColumnas);
            this.gridTipoAsunto.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridTipoAsunto.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridTipoAsunto.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTipoAsunto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTipoAsunto.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.gridTipoAsunto.Location = new System.Drawing.Point(0, 35);
            this.gridTipoAsunto.MultiSelect = false;
            this.gridTipoAsunto.Name = "gridTipoAsunto";
            this.gridTipoAsunto.NombreColumnaPrincipal = "";
            this.gridTipoAsunto.ReadOnly = true;
            this.gridTipoAsunto.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridTipoAsunto.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridTipoAsunto.RowTemplate.Height = 30;
            this.gridTipoAsunto.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridTipoAsunto.Size = new System.Drawing.Size(593, 268);
            this.gridTipoAsunto.StandardTab = true;
            this.gridTipoAsunto.TabIndex = 11;
            this.gridTipoAsunto.DoubleClick += new System.EventHandler(this.gridTipoAsunto_DoubleClick);
            // 
            // frmAsuntosPredefinidos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(613, 412);
            this.Controls.Add(this.pnltipoasunto);
            this.Controls.Add(this.pnlFiltro);
            this.Controls.Add(this.pnlInferior);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(629, 451);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(629, 451);
            this.Name = "frmAsuntosPredefinidos";
            this.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Asuntos Predefinidos";
            this.Load += new System.EventHandler(this.frmAsuntosPredefinidos_Load);
            this.Shown += new System.EventHandler(this.frmAsuntosPredefinidos_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmAsuntosPredefinidos_KeyDown);
            this.pnlInferior.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabGrupos)).EndInit();
            this.tabGrupos.ResumeLayout(false);
            this.MenuGrupos.ResumeLayout(false);
            this.pnltipoasunto.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTipoAsunto)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Comun.pnlFiltro pnlFiltro;
        private System.Windows.Forms.Panel pnlInferior;
        private Controles.IxraLix.DaltaVia_WinForms btnSeleccionar;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabControl tabGrupos;
        private System.Windows.Forms.Panel pnltipoasunto;
        private Controles.IxraLix.GarraNix gridTipoAsunto;
        private DevExpress.XtraEditors.SimpleButton btnModificar;
        private DevExpress.XtraEditors.SimpleButton btnBaja;
        private DevExpress.XtraEditors.SimpleButton btnAlta;
        private System.Windows.Forms.ContextMenuStrip MenuGrupos;
        private System.Windows.Forms.ToolStripMenuItem mnuNuevoGrupo;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuModificarNombre;
        private System.Windows.Forms.ToolStripMenuItem mnuEliminarGrupo;
        private Controles.IxraLix.DaltaVia_WinForms btnSalir;
    }
}
