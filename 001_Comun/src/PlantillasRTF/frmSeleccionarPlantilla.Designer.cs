namespace Comun.PlantillasRTF
{
    partial class frmSeleccionarPlantilla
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.btnSeleccionar = new DevExpress.XtraEditors.SimpleButton();
            this.btnAlta = new DevExpress.XtraEditors.SimpleButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnBaja = new DevExpress.XtraEditors.SimpleButton();
            this.btnModificar = new DevExpress.XtraEditors.SimpleButton();
            this.dgvPlantillas = new Controles.IxraLix.GarraNix();
            this.colNombre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbxTipoPlantilla = new DevExpress.XtraEditors.LookUpEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.txtBusqueda = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlantillas)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxTipoPlantilla.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancelar
            // 
            this.btnCancelar.Appearance.Options.UseTextOptions = true;
            this.btnCancelar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(415, 418);
            this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 8;
            this.btnCancelar.Text = "Salir";
            // 
            // btnSeleccionar
            // 
            this.btnSeleccionar.Appearance.Options.UseTextOptions = true;
            this.btnSeleccionar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnSeleccionar.Location = new System.Drawing.Point(279, 0);
            this.btnSeleccionar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnSeleccionar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnSeleccionar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSeleccionar.Name = "btnSeleccionar";
            this.btnSeleccionar.Size = new System.Drawing.Size(90, 40);
            this.btnSeleccionar.TabIndex = 7;
            this.btnSeleccionar.Text = "Seleccionar";
            this.btnSeleccionar.Click += new System.EventHandler(this.btnSeleccionar_Click);
            // 
            // btnAlta
            // 
            this.btnAlta.Appearance.Options.UseTextOptions = true;
            this.btnAlta.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnAlta.Location = new System.Drawing.Point(0, 0);
            this.btnAlta.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAlta.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAlta.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAlta.Name = "btnAlta";
            this.btnAlta.Size = new System.Drawing.Size(90, 40);
            this.btnAlta.TabIndex = 4;
            this.btnAlta.Text = "Alta";
            this.btnAlta.Click += new System.EventHandler(this.btnAlta_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnAlta);
            this.flowLayoutPanel1.Controls.Add(this.btnBaja);
            this.flowLayoutPanel1.Controls.Add(this.btnModificar);
            this.flowLayoutPanel1.Controls.Add(this.btnSeleccionar);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(12, 418);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(388, 46);
            this.flowLayoutPanel1.TabIndex = 3;
            // 
            // btnBaja
            // 
            this.btnBaja.Appearance.Options.UseTextOptions = true;
            this.btnBaja.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnBaja.Location = new System.Drawing.Point(93, 0);
            this.btnBaja.LookAndFeel.SkinName = "WelleToBotones";
            this.btnBaja.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnBaja.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnBaja.Name = "btnBaja";
            this.btnBaja.Size = new System.Drawing.Size(90, 40);
            this.btnBaja.TabIndex = 5;
            this.btnBaja.Text = "Baja";
            this.btnBaja.Click += new System.EventHandler(this.btnBaja_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.Appearance.Options.UseTextOptions = true;
            this.btnModificar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnModificar.Location = new System.Drawing.Point(186, 0);
            this.btnModificar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnModificar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnModificar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(90, 40);
            this.btnModificar.TabIndex = 6;
            this.btnModificar.Text = "Modificar";
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // dgvPlantillas
            // 
            this.dgvPlantillas.AllowUserToAddRows = false;
            this.dgvPlantillas.AllowUserToDeleteRows = false;
            this.dgvPlantillas.AllowUserToOrderColumns = true;
            this.dgvPlantillas.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvPlantillas.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPlantillas.BackgroundColor = System.Drawing.Color.White;
            this.dgvPlantillas.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPlantillas.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvPlantillas.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.dgvPlantillas.Columnas = null;
            this.dgvPlantillas.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Ninguna;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPlantillas.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPlantillas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPlantillas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNombre});
            this.dgvPlantillas.Location = new System.Drawing.Point(12, 12);
            this.dgvPlantillas.MultiSelect = false;
            this.dgvPlantillas.Name = "dgvPlantillas";
            this.dgvPlantillas.ReadOnly = true;
            this.dgvPlantillas.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvPlantillas.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPlantillas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPlantillas.Size = new System.Drawing.Size(493, 339);
            this.dgvPlantillas.TabIndex = 0;
            this.dgvPlantillas.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPlantillas_CellDoubleClick);
            // 
            // colNombre
            // 
            this.colNombre.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colNombre.DataPropertyName = "titulo";
            this.colNombre.HeaderText = "Título";
            this.colNombre.Name = "colNombre";
            this.colNombre.ReadOnly = true;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.cbxTipoPlantilla);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txtBusqueda);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(12, 360);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(493, 48);
            this.panel1.TabIndex = 1;
            // 
            // cbxTipoPlantilla
            // 
            this.cbxTipoPlantilla.Location = new System.Drawing.Point(327, 13);
            this.cbxTipoPlantilla.Name = "cbxTipoPlantilla";
            this.cbxTipoPlantilla.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxTipoPlantilla.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("texto", "Tipo")});
            this.cbxTipoPlantilla.Properties.DisplayMember = "texto";
            this.cbxTipoPlantilla.Properties.ValueMember = "valor";
            this.cbxTipoPlantilla.Size = new System.Drawing.Size(152, 20);
            this.cbxTipoPlantilla.TabIndex = 4;
            this.cbxTipoPlantilla.EditValueChanged += new System.EventHandler(this.cbxTipoPlantilla_EditValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(293, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(28, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Tipo";
            // 
            // txtBusqueda
            // 
            this.txtBusqueda.Location = new System.Drawing.Point(61, 13);
            this.txtBusqueda.Name = "txtBusqueda";
            this.txtBusqueda.Size = new System.Drawing.Size(226, 20);
            this.txtBusqueda.TabIndex = 2;
            this.txtBusqueda.TextChanged += new System.EventHandler(this.txtBusqueda_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Título";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmSeleccionarPlantilla
            // 
            this.AcceptButton = this.btnSeleccionar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(517, 467);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.dgvPlantillas);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximumSize = new System.Drawing.Size(523, 495);
            this.MinimumSize = new System.Drawing.Size(523, 495);
            this.Name = "frmSeleccionarPlantilla";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Plantillas de Informes";
            this.Load += new System.EventHandler(this.frmSeleccionarPlantilla_Load);
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlantillas)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxTipoPlantilla.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private Controles.IxraLix.GarraNix dgvPlantillas;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
        private DevExpress.XtraEditors.SimpleButton btnSeleccionar;
        private DevExpress.XtraEditors.SimpleButton btnAlta;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private DevExpress.XtraEditors.SimpleButton btnBaja;
        private DevExpress.XtraEditors.SimpleButton btnModificar;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtBusqueda;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNombre;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.LookUpEdit cbxTipoPlantilla;
    }
}
