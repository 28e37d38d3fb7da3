namespace Comun.Fichas
{
    partial class frmGestionEstados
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
            System.Windows.Forms.DataGridViewCellStyle estiloAlterno = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloCabecera = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloFilas = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlEntidad = new System.Windows.Forms.Panel();
            this.cboEntidades = new Controles.IxraLix.MNComboBox();
            this.lblEntidad = new Controles.LabelMN();
            this.btnBaja = new DevExpress.XtraEditors.SimpleButton();
            this.btnAlta = new DevExpress.XtraEditors.SimpleButton();
            this.pnlInferior = new System.Windows.Forms.Panel();
            this.btnModificar = new DevExpress.XtraEditors.SimpleButton();
            this.btnSalir = new DevExpress.XtraEditors.SimpleButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip();
            this.gridEstados = new Controles.IxraLix.GarraNix();
            this.pnlEntidad.SuspendLayout();
            this.pnlInferior.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEstados)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlEntidad
            // 
            this.pnlEntidad.BackColor = System.Drawing.SystemColors.Window;
            this.pnlEntidad.Controls.Add(this.cboEntidades);
            this.pnlEntidad.Controls.Add(this.lblEntidad);
            this.pnlEntidad.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEntidad.Location = new System.Drawing.Point(10, 10);
            this.pnlEntidad.Name = "pnlEntidad";
            this.pnlEntidad.Size = new System.Drawing.Size(429, 47);
            this.pnlEntidad.TabIndex = 0;
            // 
            // cboEntidades
            // 
            this.cboEntidades.AutoDropDownWidth = false;
            this.cboEntidades.BorderColor = System.Drawing.Color.Transparent;
            this.cboEntidades.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEntidades.FormattingEnabled = true;
            this.cboEntidades.HideBoxBorder = false;
            this.cboEntidades.IntegralHeight = false;
            this.cboEntidades.Location = new System.Drawing.Point(62, 13);
            this.cboEntidades.MaxDropDownItems = 15;
            this.cboEntidades.Name = "cboEntidades";
            this.cboEntidades.Size = new System.Drawing.Size(121, 21);
            this.cboEntidades.TabIndex = 0;
            this.cboEntidades.SelectedIndexChanged += new System.EventHandler(this.cboEntidades_SelectedIndexChanged);
            // 
            // lblEntidad
            // 
            this.lblEntidad.AutoSize = true;
            this.lblEntidad.campoTipoFicherocli = null;
            this.lblEntidad.EtiquetaNoPersonalizable = false;
            this.lblEntidad.LlaveEtiexcel = null;
            this.lblEntidad.LlaveIni = null;
            this.lblEntidad.Location = new System.Drawing.Point(10, 17);
            this.lblEntidad.Name = "lblEntidad";
            this.lblEntidad.SeccionIni = null;
            this.lblEntidad.Size = new System.Drawing.Size(46, 13);
            this.lblEntidad.TabIndex = 1;
            this.lblEntidad.TablaEtiexcel = null;
            this.lblEntidad.Text = "Entidad:";
            // 
            // btnBaja
            // 
            this.btnBaja.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBaja.Appearance.Options.UseTextOptions = true;
            this.btnBaja.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnBaja.Location = new System.Drawing.Point(93, 9);
            this.btnBaja.LookAndFeel.SkinName = "WelleToBotones";
            this.btnBaja.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnBaja.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnBaja.Name = "btnBaja";
            this.btnBaja.Size = new System.Drawing.Size(90, 40);
            this.btnBaja.TabIndex = 1;
            this.btnBaja.Text = "&Baja";
            this.btnBaja.ToolTip = "Baja";
            this.btnBaja.Click += new System.EventHandler(this.btnBaja_Click);
            // 
            // btnAlta
            // 
            this.btnAlta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAlta.Appearance.Options.UseTextOptions = true;
            this.btnAlta.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnAlta.Location = new System.Drawing.Point(0, 9);
            this.btnAlta.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAlta.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAlta.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAlta.Name = "btnAlta";
            this.btnAlta.Size = new System.Drawing.Size(90, 40);
            this.btnAlta.TabIndex = 0;
            this.btnAlta.Text = "&Alta";
            this.btnAlta.ToolTip = "Alta";
            this.btnAlta.Click += new System.EventHandler(this.btnAlta_Click);
            // 
            // pnlInferior
            // 
            this.pnlInferior.BackColor = System.Drawing.SystemColors.Control;
            this.pnlInferior.Controls.Add(this.btnModificar);
            this.pnlInferior.Controls.Add(this.btnSalir);
            this.pnlInferior.Controls.Add(this.btnAlta);
            this.pnlInferior.Controls.Add(this.btnBaja);
            this.pnlInferior.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlInferior.Location = new System.Drawing.Point(10, 336);
            this.pnlInferior.Name = "pnlInferior";
            this.pnlInferior.Size = new System.Drawing.Size(429, 59);
            this.pnlInferior.TabIndex = 2;
            // 
            // btnModificar
            // 
            this.btnModificar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.btnModificar.Appearance.Options.UseTextOptions = true;
            this.btnModificar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnModificar.Location = new System.Drawing.Point(186, 9);
            this.btnModificar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnModificar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnModificar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(90, 40);
            this.btnModificar.TabIndex = 2;
            this.btnModificar.Text = "&Modificar";
            this.btnModificar.ToolTip = "Modificar";
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnSalir
            // 
            this.btnSalir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSalir.Appearance.Options.UseTextOptions = true;
            this.btnSalir.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnSalir.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSalir.Location = new System.Drawing.Point(339, 9);
            this.btnSalir.LookAndFeel.SkinName = "WelleToBotones";
            this.btnSalir.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnSalir.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(90, 40);
            this.btnSalir.TabIndex = 3;
            this.btnSalir.Text = "&Salir";
            this.btnSalir.ToolTip = "Salir";
            // 
            // gridEstados
            // 
            this.gridEstados.AllowUserToAddRows = false;
            this.gridEstados.AllowUserToDeleteRows = false;
            this.gridEstados.AllowUserToOrderColumns = true;
            this.gridEstados.AllowUserToResizeRows = false;
            estiloAlterno.BackColor = System.Drawing.Color.WhiteSmoke;
            estiloAlterno.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloAlterno.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            estiloAlterno.SelectionForeColor = System.Drawing.Color.Black;
            this.gridEstados.AlternatingRowsDefaultCellStyle = estiloAlterno;
            this.gridEstados.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gridEstados.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridEstados.BackgroundColor = System.Drawing.Color.White;
            this.gridEstados.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridEstados.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridEstados.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridEstados.Columnas = null;
            this.gridEstados.ColumnasPersonalizables = default(Controles.IxraLix.GarraNix.ePersonalizacionColumnas);
            estiloCabecera.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            estiloCabecera.BackColor = System.Drawing.SystemColors.Control;
            estiloCabecera.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            estiloCabecera.ForeColor = System.Drawing.SystemColors.WindowText;
            estiloCabecera.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloCabecera.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            estiloCabecera.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridEstados.ColumnHeadersDefaultCellStyle = estiloCabecera;
            this.gridEstados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridEstados.Location = new System.Drawing.Point(10, 63);
            this.gridEstados.MultiSelect = false;
            this.gridEstados.Name = "gridEstados";
            this.gridEstados.NombreColumnaPrincipal = "";
            this.gridEstados.ReadOnly = true;
            this.gridEstados.RowHeadersVisible = false;
            estiloFilas.BackColor = System.Drawing.Color.White;
            estiloFilas.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloFilas.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            estiloFilas.SelectionForeColor = System.Drawing.Color.Black;
            this.gridEstados.RowsDefaultCellStyle = estiloFilas;
            this.gridEstados.RowTemplate.Height = 30;
            this.gridEstados.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridEstados.Size = new System.Drawing.Size(429, 267);
            this.gridEstados.StandardTab = true;
            this.gridEstados.TabIndex = 1;
            this.gridEstados.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridEstados_CellDoubleClick);
            this.gridEstados.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridEstados_CellFormatting);
            // 
            // frmGestionEstados
            // 
            this.AcceptButton = this.btnSalir;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnSalir;
            this.ClientSize = new System.Drawing.Size(449, 395);
            this.Controls.Add(this.gridEstados);
            this.Controls.Add(this.pnlInferior);
            this.Controls.Add(this.pnlEntidad);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(465, 434);
            this.Name = "frmGestionEstados";
            this.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Estados";
            this.pnlEntidad.ResumeLayout(false);
            this.pnlEntidad.PerformLayout();
            this.pnlInferior.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEstados)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlEntidad;
        private DevExpress.XtraEditors.SimpleButton btnBaja;
        private DevExpress.XtraEditors.SimpleButton btnAlta;
        private System.Windows.Forms.Panel pnlInferior;
        private DevExpress.XtraEditors.SimpleButton btnModificar;
        private DevExpress.XtraEditors.SimpleButton btnSalir;
        private System.Windows.Forms.ToolTip toolTip1;
        private Controles.IxraLix.GarraNix gridEstados;
        private Controles.LabelMN lblEntidad;
        private Controles.IxraLix.MNComboBox cboEntidades;
    }
}
