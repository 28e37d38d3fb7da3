namespace Comun.Seleccion
{
    partial class frmSeleccionarPersoX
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelGrid = new System.Windows.Forms.Panel();
            this.gridPersoX = new Controles.IxraLix.GarraNix();
            this.panelFiltros = new System.Windows.Forms.Panel();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia();
            this.btnAlta = new Controles.IxraLix.DaltaVia();
            this.btnSeleccionar = new Controles.IxraLix.DaltaVia();
            this.pnlFiltro = new pnlFiltro();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPersoX)).BeginInit();
            this.panelFiltros.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGrid
            // 
            this.panelGrid.AutoSize = true;
            this.panelGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelGrid.Controls.Add(this.gridPersoX);
            this.panelGrid.Location = new System.Drawing.Point(12, 55);
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.Size = new System.Drawing.Size(821, 450);
            this.panelGrid.TabIndex = 0;
            // 
            // gridPersoX
            // 
            this.gridPersoX.AllowUserToAddRows = false;
            this.gridPersoX.AllowUserToDeleteRows = false;
            this.gridPersoX.AllowUserToOrderColumns = true;
            this.gridPersoX.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridPersoX.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridPersoX.AutoAdjustColumnsWidthToGridWidth = true;
            this.gridPersoX.BackgroundColor = System.Drawing.Color.White;
            this.gridPersoX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridPersoX.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridPersoX.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridPersoX.Columnas = null;
            this.gridPersoX.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Todas;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridPersoX.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridPersoX.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPersoX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPersoX.Location = new System.Drawing.Point(0, 0);
            this.gridPersoX.MultiSelect = false;
            this.gridPersoX.Name = "gridPersoX";
            this.gridPersoX.NombreColumnaPrincipal = "";
            this.gridPersoX.ReadOnly = true;
            this.gridPersoX.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridPersoX.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridPersoX.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridPersoX.Size = new System.Drawing.Size(819, 448);
            this.gridPersoX.StandardTab = true;
            this.gridPersoX.TabIndex = 2;
            this.gridPersoX.TabStop = false;
            this.gridPersoX.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPersoX_CellDoubleClick);
            // 
            // panelFiltros
            // 
            this.panelFiltros.BackColor = System.Drawing.Color.White;
            this.panelFiltros.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFiltros.Controls.Add(this.pnlFiltro);
            this.panelFiltros.Location = new System.Drawing.Point(12, 12);
            this.panelFiltros.Name = "panelFiltros";
            this.panelFiltros.Size = new System.Drawing.Size(821, 44);
            this.panelFiltros.TabIndex = 1;
            // 
            // panelButtons
            // 
            this.panelButtons.AutoSize = true;
            this.panelButtons.Controls.Add(this.btnCancelar);
            this.panelButtons.Controls.Add(this.btnAlta);
            this.panelButtons.Controls.Add(this.btnSeleccionar);
            this.panelButtons.Location = new System.Drawing.Point(3, 508);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(836, 52);
            this.panelButtons.TabIndex = 2;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.Appearance.Options.UseTextOptions = true;
            this.btnCancelar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(739, 3);
            this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 7;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.TieneIconoNuevo = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAlta
            // 
            this.btnAlta.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAlta.Appearance.Options.UseTextOptions = true;
            this.btnAlta.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnAlta.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAlta.Location = new System.Drawing.Point(10, 3);
            this.btnAlta.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAlta.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAlta.Name = "btnAlta";
            this.btnAlta.Size = new System.Drawing.Size(90, 40);
            this.btnAlta.TabIndex = 6;
            this.btnAlta.Text = "&Alta";
            this.btnAlta.TieneIconoNuevo = false;
            this.btnAlta.Click += new System.EventHandler(this.btnAlta_Click);
            // 
            // btnSeleccionar
            // 
            this.btnSeleccionar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnSeleccionar.Appearance.Options.UseTextOptions = true;
            this.btnSeleccionar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnSeleccionar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSeleccionar.Location = new System.Drawing.Point(106, 3);
            this.btnSeleccionar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnSeleccionar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnSeleccionar.Name = "btnSeleccionar";
            this.btnSeleccionar.Size = new System.Drawing.Size(90, 40);
            this.btnSeleccionar.TabIndex = 6;
            this.btnSeleccionar.Text = "&Seleccionar";
            this.btnSeleccionar.TieneIconoNuevo = false;
            this.btnSeleccionar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlFiltro
            // 
            this.pnlFiltro.BackColor = System.Drawing.SystemColors.Control;
            this.pnlFiltro.CamposSinConsultaAparte = null;
            this.pnlFiltro.ClaveFiltro = null;
            this.pnlFiltro.ClaveRegistro = null;
            this.pnlFiltro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFiltro.EtiquetaFiltroConsultaAdicional = null;
            this.pnlFiltro.FiltroFechaCampo = null;
            this.pnlFiltro.FiltroFechaCampoChequeadoSiNoHayClaveRegistro = null;
            this.pnlFiltro.FiltrosBuscar = null;
            this.pnlFiltro.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltro.FiltrosConsulta = null;
            this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltro.FiltrosFecha = null;
            this.pnlFiltro.Instancia = null;
            this.pnlFiltro.ListaFiltroConsultaAdicional = null;
            this.pnlFiltro.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltro.Name = "pnlFiltro";
            this.pnlFiltro.NumEmpresa = 0;
            this.pnlFiltro.Operador = null;
            this.pnlFiltro.Padding = new System.Windows.Forms.Padding(1, 1, 10, 1);
            this.pnlFiltro.Size = new System.Drawing.Size(819, 42);
            this.pnlFiltro.SubClaveFiltro = null;
            this.pnlFiltro.TabIndex = 0;
            // 
            // frmSeleccionarPersoX
            // 
            this.AcceptButton = this.btnSeleccionar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(844, 562);
            this.Controls.Add(this.panelFiltros);
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.panelButtons);
            this.Estilo = Controles.IxraLix.LorreVik.EEstilo.Normal;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(860, 600);
            this.Name = "frmSeleccionarPersoX";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Seleccionar Fichero";
            this.Shown += new System.EventHandler(this.frmSeleccionarPersoX_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSeleccionarPersoX_KeyDown);
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPersoX)).EndInit();
            this.panelFiltros.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panelGrid;
        private System.Windows.Forms.Panel panelFiltros;
        private pnlFiltro pnlFiltro;
        private System.Windows.Forms.Panel panelButtons;
        private Controles.IxraLix.GarraNix gridPersoX;
        private Controles.IxraLix.DaltaVia btnSeleccionar;
        private Controles.IxraLix.DaltaVia btnCancelar;
        private Controles.IxraLix.DaltaVia btnAlta;
    }
}
