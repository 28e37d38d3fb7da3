namespace Comun.Proyectos
{
    partial class ctlResumenAgenda
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.mnTabControl1 = new Controles.IxraLix.MNTabControl();
            this.tabCalendario = new DevExpress.XtraTab.XtraTabPage();
            this.tabAtrasadas = new DevExpress.XtraTab.XtraTabPage();
            this.dgvAtrasadas = new Controles.IxraLix.GarraNix();
            this.colFecha = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTipo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActuacion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabRecordatorios = new DevExpress.XtraTab.XtraTabPage();
            this.dgvRecordatorios = new Controles.IxraLix.GarraNix();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRealizado = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.navBarControl1 = new DevExpress.XtraNavBar.NavBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.mnTabControl1)).BeginInit();
            this.mnTabControl1.SuspendLayout();
            this.tabCalendario.SuspendLayout();
            this.tabAtrasadas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAtrasadas)).BeginInit();
            this.tabRecordatorios.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecordatorios)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // mnTabControl1
            // 
            this.mnTabControl1.AllowDrop = true;
            this.mnTabControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mnTabControl1.Appearance.Options.UseBackColor = true;
            this.mnTabControl1.ClaveRegistro = "devenv\\Form\\mnTabControl1";
            this.mnTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnTabControl1.Location = new System.Drawing.Point(0, 0);
            this.mnTabControl1.LookAndFeel.SkinName = "WelleToBotones";
            this.mnTabControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mnTabControl1.Name = "mnTabControl1";
            this.mnTabControl1.SelectedTabPage = this.tabCalendario;
            this.mnTabControl1.Size = new System.Drawing.Size(444, 399);
            this.mnTabControl1.TabIndex = 0;
            this.mnTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabCalendario,
            this.tabAtrasadas,
            this.tabRecordatorios});
            // 
            // tabCalendario
            // 
            this.tabCalendario.Controls.Add(this.navBarControl1);
            this.tabCalendario.Name = "tabCalendario";
            this.tabCalendario.Size = new System.Drawing.Size(438, 369);
            this.tabCalendario.Text = "Calendario";
            // 
            // tabAtrasadas
            // 
            this.tabAtrasadas.Controls.Add(this.dgvAtrasadas);
            this.tabAtrasadas.Name = "tabAtrasadas";
            this.tabAtrasadas.Size = new System.Drawing.Size(438, 369);
            this.tabAtrasadas.Text = "Actuaciones Atrasadas";
            // 
            // dgvAtrasadas
            // 
            this.dgvAtrasadas.AllowUserToAddRows = false;
            this.dgvAtrasadas.AllowUserToDeleteRows = false;
            this.dgvAtrasadas.AllowUserToOrderColumns = true;
            this.dgvAtrasadas.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvAtrasadas.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvAtrasadas.BackgroundColor = System.Drawing.Color.White;
            this.dgvAtrasadas.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvAtrasadas.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvAtrasadas.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.dgvAtrasadas.Columnas = null;
            this.dgvAtrasadas.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Fecha;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAtrasadas.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvAtrasadas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAtrasadas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colFecha,
            this.colTipo,
            this.colActuacion});
            this.dgvAtrasadas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAtrasadas.Location = new System.Drawing.Point(0, 0);
            this.dgvAtrasadas.MultiSelect = false;
            this.dgvAtrasadas.Name = "dgvAtrasadas";
            this.dgvAtrasadas.ReadOnly = true;
            this.dgvAtrasadas.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvAtrasadas.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvAtrasadas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAtrasadas.Size = new System.Drawing.Size(438, 369);
            this.dgvAtrasadas.TabIndex = 0;
            // 
            // colFecha
            // 
            this.colFecha.DataPropertyName = "startdate";
            dataGridViewCellStyle4.Format = "d";
            dataGridViewCellStyle4.NullValue = null;
            this.colFecha.DefaultCellStyle = dataGridViewCellStyle4;
            this.colFecha.HeaderText = "Fecha";
            this.colFecha.Name = "colFecha";
            this.colFecha.ReadOnly = true;
            // 
            // colTipo
            // 
            this.colTipo.DataPropertyName = "tipo";
            this.colTipo.HeaderText = "Tipo";
            this.colTipo.Name = "colTipo";
            this.colTipo.ReadOnly = true;
            // 
            // colActuacion
            // 
            this.colActuacion.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colActuacion.DataPropertyName = "subject";
            this.colActuacion.HeaderText = "Actuación";
            this.colActuacion.Name = "colActuacion";
            this.colActuacion.ReadOnly = true;
            // 
            // tabRecordatorios
            // 
            this.tabRecordatorios.Controls.Add(this.dgvRecordatorios);
            this.tabRecordatorios.Name = "tabRecordatorios";
            this.tabRecordatorios.Size = new System.Drawing.Size(438, 369);
            this.tabRecordatorios.Text = "Recordatorios";
            // 
            // dgvRecordatorios
            // 
            this.dgvRecordatorios.AllowUserToAddRows = false;
            this.dgvRecordatorios.AllowUserToDeleteRows = false;
            this.dgvRecordatorios.AllowUserToOrderColumns = true;
            this.dgvRecordatorios.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvRecordatorios.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvRecordatorios.BackgroundColor = System.Drawing.Color.White;
            this.dgvRecordatorios.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvRecordatorios.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvRecordatorios.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.dgvRecordatorios.Columnas = null;
            this.dgvRecordatorios.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Fecha;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRecordatorios.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvRecordatorios.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRecordatorios.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.colRealizado,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn2});
            this.dgvRecordatorios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRecordatorios.Location = new System.Drawing.Point(0, 0);
            this.dgvRecordatorios.MultiSelect = false;
            this.dgvRecordatorios.Name = "dgvRecordatorios";
            this.dgvRecordatorios.ReadOnly = true;
            this.dgvRecordatorios.RowHeadersVisible = false;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvRecordatorios.RowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvRecordatorios.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRecordatorios.Size = new System.Drawing.Size(438, 369);
            this.dgvRecordatorios.TabIndex = 1;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "fecha";
            dataGridViewCellStyle8.Format = "d";
            dataGridViewCellStyle8.NullValue = null;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewTextBoxColumn1.HeaderText = "Fecha";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // colRealizado
            // 
            this.colRealizado.DataPropertyName = "completada";
            this.colRealizado.HeaderText = "Realizado";
            this.colRealizado.Name = "colRealizado";
            this.colRealizado.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.DataPropertyName = "tarea";
            this.dataGridViewTextBoxColumn3.HeaderText = "Recordatorio";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "tipoaviso";
            this.dataGridViewTextBoxColumn2.HeaderText = "Tipo";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // navBarControl1
            // 
            this.navBarControl1.ActiveGroup = null;
            this.navBarControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarControl1.Location = new System.Drawing.Point(0, 0);
            this.navBarControl1.LookAndFeel.SkinName = "Office 2010 Blue";
            this.navBarControl1.Name = "navBarControl1";
            this.navBarControl1.OptionsNavPane.ExpandedWidth = 438;
            this.navBarControl1.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.ExplorerBar;
            this.navBarControl1.Size = new System.Drawing.Size(438, 369);
            this.navBarControl1.SkinExplorerBarViewScrollStyle = DevExpress.XtraNavBar.SkinExplorerBarViewScrollStyle.ScrollBar;
            this.navBarControl1.TabIndex = 2;
            this.navBarControl1.Text = "navBarCalendario";
            // 
            // ctlResumenAgenda
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mnTabControl1);
            this.Name = "ctlResumenAgenda";
            this.Size = new System.Drawing.Size(444, 399);
            ((System.ComponentModel.ISupportInitialize)(this.mnTabControl1)).EndInit();
            this.mnTabControl1.ResumeLayout(false);
            this.tabCalendario.ResumeLayout(false);
            this.tabAtrasadas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAtrasadas)).EndInit();
            this.tabRecordatorios.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecordatorios)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).EndInit();
            this.ResumeLayout(false);

        }

        private Controles.IxraLix.MNTabControl mnTabControl1;
        private DevExpress.XtraTab.XtraTabPage tabAtrasadas;
        private DevExpress.XtraTab.XtraTabPage tabRecordatorios;
        private Controles.IxraLix.GarraNix dgvAtrasadas;
        private Controles.IxraLix.GarraNix dgvRecordatorios;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFecha;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTipo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActuacion;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colRealizado;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DevExpress.XtraTab.XtraTabPage tabCalendario;
        private DevExpress.XtraNavBar.NavBarControl navBarControl1;

        #endregion
    }
}
