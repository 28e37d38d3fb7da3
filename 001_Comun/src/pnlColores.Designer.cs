namespace Comun
{
    partial class pnlColores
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridColores = new Controles.IxraLix.GarraNix();
            this.color = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.descripcion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valorColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.campo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridColores)).BeginInit();
            this.SuspendLayout();
            // 
            // gridColores
            // 
            this.gridColores.AllowUserToAddRows = false;
            this.gridColores.AllowUserToDeleteRows = false;
            this.gridColores.AllowUserToOrderColumns = true;
            this.gridColores.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(45, 66, 15);
            this.gridColores.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridColores.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridColores.BackgroundColor = System.Drawing.Color.White;
            this.gridColores.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridColores.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridColores.ClaveRegistro = "devenv\\Form\\gridColores";
            this.gridColores.Columnas = null;
            this.gridColores.ColumnasPersonalizables = default(Controles.IxraLix.GarraNix.ePersonalizacionColumnas);
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridColores.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridColores.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridColores.ColumnHeadersVisible = false;
            this.gridColores.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.color,
            this.descripcion,
            this.valorColor,
            this.campo,
            this.id});
            this.gridColores.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridColores.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.gridColores.GridColor = System.Drawing.Color.White;
            this.gridColores.Location = new System.Drawing.Point(0, 0);
            this.gridColores.MultiSelect = false;
            this.gridColores.Name = "gridColores";
            this.gridColores.NombreColumnaPrincipal = "";
            this.gridColores.ReadOnly = true;
            this.gridColores.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(45, 66, 15);
            this.gridColores.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridColores.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.gridColores.RowTemplate.Height = 30;
            this.gridColores.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gridColores.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridColores.Size = new System.Drawing.Size(346, 224);
            this.gridColores.StandardTab = true;
            this.gridColores.TabIndex = 0;
            this.gridColores.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.gridColores_RowsAdded);
            // 
            // color
            // 
            this.color.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.color.FillWeight = 115F;
            this.color.HeaderText = "Color";
            this.color.Name = "color";
            this.color.ReadOnly = true;
            // 
            // descripcion
            // 
            this.descripcion.HeaderText = "Descripción";
            this.descripcion.MinimumWidth = 50;
            this.descripcion.Name = "descripcion";
            this.descripcion.ReadOnly = true;
            this.descripcion.Width = 200;
            // 
            // valorColor
            // 
            this.valorColor.HeaderText = "Valor";
            this.valorColor.Name = "valorColor";
            this.valorColor.ReadOnly = true;
            this.valorColor.Visible = false;
            // 
            // campo
            // 
            this.campo.HeaderText = "Campo";
            this.campo.Name = "campo";
            this.campo.ReadOnly = true;
            this.campo.Visible = false;
            // 
            // id
            // 
            this.id.HeaderText = "id";
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.Visible = false;
            // 
            // pnlColores
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridColores);
            this.Name = "pnlColores";
            this.Size = new System.Drawing.Size(346, 224);
            ((System.ComponentModel.ISupportInitialize)(this.gridColores)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public Controles.IxraLix.GarraNix gridColores;
        private System.Windows.Forms.DataGridViewTextBoxColumn color;
        private System.Windows.Forms.DataGridViewTextBoxColumn descripcion;
        private System.Windows.Forms.DataGridViewTextBoxColumn valorColor;
        private System.Windows.Forms.DataGridViewTextBoxColumn campo;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
    }
}
