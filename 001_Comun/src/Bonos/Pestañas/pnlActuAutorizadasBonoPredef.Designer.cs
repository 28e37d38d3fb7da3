namespace Comun.Bonos.Pestañas
{
    partial class pnlActuAutorizadasBonoPredef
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

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlBotonesGrid = new System.Windows.Forms.Panel();
            this.btnAltas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas = new Controles.IxraLix.DaltaVia_WinForms();
            this.gridActuAutorizadas = new Controles.IxraLix.GarraNix();
            this.pnlBotonesGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridActuAutorizadas)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBotonesGrid
            // 
            this.pnlBotonesGrid.Controls.Add(this.btnAltas);
            this.pnlBotonesGrid.Controls.Add(this.btnBajas);
            this.pnlBotonesGrid.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotonesGrid.Location = new System.Drawing.Point(645, 0);
            this.pnlBotonesGrid.Name = "pnlBotonesGrid";
            this.pnlBotonesGrid.Padding = new System.Windows.Forms.Padding(3, 0, 0, 3);
            this.pnlBotonesGrid.Size = new System.Drawing.Size(99, 206);
            this.pnlBotonesGrid.TabIndex = 22;
            // 
            // btnAltas
            // 
            this.btnAltas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAltas.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAltas.FlatAppearance.BorderSize = 0;
            this.btnAltas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAltas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAltas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltas.ForeColor = System.Drawing.Color.White;
            this.btnAltas.Location = new System.Drawing.Point(6, 0);
            this.btnAltas.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btnAltas.Name = "btnAltas";
            this.btnAltas.Size = new System.Drawing.Size(90, 40);
            this.btnAltas.TabIndex = 0;
            this.btnAltas.Text = "&Alta";
            this.btnAltas.UseVisualStyleBackColor = true;
            this.btnAltas.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // btnBajas
            // 
            this.btnBajas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBajas.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnBajas.FlatAppearance.BorderSize = 0;
            this.btnBajas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnBajas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnBajas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajas.ForeColor = System.Drawing.Color.White;
            this.btnBajas.Location = new System.Drawing.Point(6, 46);
            this.btnBajas.Name = "btnBajas";
            this.btnBajas.Size = new System.Drawing.Size(90, 40);
            this.btnBajas.TabIndex = 1;
            this.btnBajas.Text = "&Baja";
            this.btnBajas.UseVisualStyleBackColor = true;
            this.btnBajas.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // gridActuAutorizadas
            // 
            this.gridActuAutorizadas.AllowUserToAddRows = false;
            this.gridActuAutorizadas.AllowUserToDeleteRows = false;
            this.gridActuAutorizadas.AllowUserToOrderColumns = true;
            this.gridActuAutorizadas.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridActuAutorizadas.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridActuAutorizadas.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridActuAutorizadas.BackgroundColor = System.Drawing.Color.White;
            this.gridActuAutorizadas.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridActuAutorizadas.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridActuAutorizadas.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridActuAutorizadas.Columnas = null;
            this.gridActuAutorizadas.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Ninguna;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridActuAutorizadas.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridActuAutorizadas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridActuAutorizadas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridActuAutorizadas.Location = new System.Drawing.Point(0, 0);
            this.gridActuAutorizadas.MultiSelect = false;
            this.gridActuAutorizadas.Name = "gridActuAutorizadas";
            this.gridActuAutorizadas.NombreColumnaPrincipal = "";
            this.gridActuAutorizadas.ReadOnly = true;
            this.gridActuAutorizadas.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridActuAutorizadas.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridActuAutorizadas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridActuAutorizadas.Size = new System.Drawing.Size(645, 206);
            this.gridActuAutorizadas.StandardTab = true;
            this.gridActuAutorizadas.TabIndex = 23;
            this.gridActuAutorizadas.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridActuAutorizadas_CellEndEdit);
            // 
            // pnlActuAutorizadasBonoPredef
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridActuAutorizadas);
            this.Controls.Add(this.pnlBotonesGrid);
            this.Name = "pnlActuAutorizadasBonoPredef";
            this.Size = new System.Drawing.Size(744, 206);
            this.pnlBotonesGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridActuAutorizadas)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlBotonesGrid;
        private Controles.IxraLix.DaltaVia_WinForms btnAltas;
        private Controles.IxraLix.DaltaVia_WinForms btnBajas;
        private Controles.IxraLix.GarraNix gridActuAutorizadas;
    }
}
