namespace Comun.Expedientes.Pestañas
{
    partial class pnlPestañaResumenHonorarios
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.lblTotales = new System.Windows.Forms.Label();
            this.gridTotales = new Controles.IxraLix.GarraNix();
            this.gridResumenes = new Controles.IxraLix.GarraNix();
            this.pnlBotonesGrid = new System.Windows.Forms.Panel();
            this.btnConfig = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotonesGridImagen = new System.Windows.Forms.Panel();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnConfig2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTotales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridResumenes)).BeginInit();
            this.pnlBotonesGrid.SuspendLayout();
            this.pnlBotonesGridImagen.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGrid
            // 
            this.pnlGrid.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlGrid.Controls.Add(this.lblTotales);
            this.pnlGrid.Controls.Add(this.gridTotales);
            this.pnlGrid.Controls.Add(this.gridResumenes);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(3, 3);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(640, 241);
            this.pnlGrid.TabIndex = 5;
            // 
            // lblTotales
            // 
            this.lblTotales.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotales.AutoSize = true;
            this.lblTotales.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotales.Location = new System.Drawing.Point(10, 194);
            this.lblTotales.Name = "lblTotales";
            this.lblTotales.Size = new System.Drawing.Size(62, 17);
            this.lblTotales.TabIndex = 2;
            this.lblTotales.Text = "Totales";
            // 
            // gridTotales
            // 
            this.gridTotales.AllowUserToAddRows = false;
            this.gridTotales.AllowUserToDeleteRows = false;
            this.gridTotales.AllowUserToOrderColumns = true;
            this.gridTotales.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridTotales.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridTotales.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridTotales.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridTotales.BackgroundColor = System.Drawing.Color.White;
            this.gridTotales.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridTotales.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridTotales.ClaveRegistro = "devenv\\Form\\garraNix2";
            this.gridTotales.Columnas = null;
            this.gridTotales.ColumnasPersonalizables = default(Controles.IxraLix.GarraNix.ePersonalizacionColumnas);
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridTotales.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridTotales.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTotales.Location = new System.Drawing.Point(80, 178);
            this.gridTotales.MultiSelect = false;
            this.gridTotales.Name = "gridTotales";
            this.gridTotales.NombreColumnaPrincipal = "";
            this.gridTotales.ReadOnly = true;
            this.gridTotales.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridTotales.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridTotales.RowTemplate.Height = 30;
            this.gridTotales.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridTotales.Size = new System.Drawing.Size(553, 55);
            this.gridTotales.StandardTab = true;
            this.gridTotales.TabIndex = 1;
            this.gridTotales.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridTotales_CellFormatting);
            this.gridTotales.SelectionChanged += new System.EventHandler(this.gridTotales_SelectionChanged);
            // 
            // gridResumenes
            // 
            this.gridResumenes.AllowUserToAddRows = false;
            this.gridResumenes.AllowUserToDeleteRows = false;
            this.gridResumenes.AllowUserToOrderColumns = true;
            this.gridResumenes.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.gridResumenes.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.gridResumenes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridResumenes.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridResumenes.BackgroundColor = System.Drawing.Color.White;
            this.gridResumenes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridResumenes.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridResumenes.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridResumenes.Columnas = null;
            this.gridResumenes.ColumnasPersonalizables = default(Controles.IxraLix.GarraNix.ePersonalizacionColumnas);
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridResumenes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.gridResumenes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridResumenes.Location = new System.Drawing.Point(3, 3);
            this.gridResumenes.MultiSelect = false;
            this.gridResumenes.Name = "gridResumenes";
            this.gridResumenes.NombreColumnaPrincipal = "";
            this.gridResumenes.ReadOnly = true;
            this.gridResumenes.RowHeadersVisible = false;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            this.gridResumenes.RowsDefaultCellStyle = dataGridViewCellStyle6;
            this.gridResumenes.RowTemplate.Height = 30;
            this.gridResumenes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridResumenes.Size = new System.Drawing.Size(630, 171);
            this.gridResumenes.StandardTab = true;
            this.gridResumenes.TabIndex = 0;
            this.gridResumenes.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridResumenes_CellDoubleClick);
            this.gridResumenes.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridResumenes_CellFormatting);
            this.gridResumenes.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridResumenes_CellValueChanged);
            // 
            // pnlBotonesGrid
            // 
            this.pnlBotonesGrid.BackColor = System.Drawing.SystemColors.Window;
            this.pnlBotonesGrid.Controls.Add(this.btnConfig);
            this.pnlBotonesGrid.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotonesGrid.Location = new System.Drawing.Point(688, 3);
            this.pnlBotonesGrid.Name = "pnlBotonesGrid";
            this.pnlBotonesGrid.Padding = new System.Windows.Forms.Padding(3, 0, 0, 3);
            this.pnlBotonesGrid.Size = new System.Drawing.Size(93, 241);
            this.pnlBotonesGrid.TabIndex = 6;
            // 
            // btnConfig
            // 
            this.btnConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfig.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnConfig.FlatAppearance.BorderSize = 0;
            this.btnConfig.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnConfig.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnConfig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfig.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConfig.ForeColor = System.Drawing.Color.White;
            this.btnConfig.Location = new System.Drawing.Point(3, 1);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(90, 40);
            this.btnConfig.TabIndex = 2;
            this.btnConfig.Text = "&Modificar";
            this.btnConfig.UseVisualStyleBackColor = true;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // pnlBotonesGridImagen
            // 
            this.pnlBotonesGridImagen.BackColor = System.Drawing.SystemColors.Window;
            this.pnlBotonesGridImagen.Controls.Add(this.btnConfig2);
            this.pnlBotonesGridImagen.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotonesGridImagen.Location = new System.Drawing.Point(643, 3);
            this.pnlBotonesGridImagen.Name = "pnlBotonesGridImagen";
            this.pnlBotonesGridImagen.Size = new System.Drawing.Size(45, 241);
            this.pnlBotonesGridImagen.TabIndex = 16;
            this.pnlBotonesGridImagen.Visible = false;
            // 
            // btnConfig2
            // 
            this.btnConfig2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfig2.BackColor = System.Drawing.Color.Transparent;
            this.btnConfig2.BackgroundImage = global::Comun.Properties.Resources.configuración;
            this.btnConfig2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfig2.DibujarFoco = false;
            this.btnConfig2.FlatAppearance.BorderSize = 0;
            this.btnConfig2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnConfig2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnConfig2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfig2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConfig2.ForeColor = System.Drawing.Color.White;
            this.btnConfig2.Location = new System.Drawing.Point(10, 0);
            this.btnConfig2.Name = "btnConfig2";
            this.btnConfig2.Size = new System.Drawing.Size(24, 24);
            this.btnConfig2.TabIndex = 2;
            this.ToolTip.SetToolTip(this.btnConfig2, "Modificar");
            this.btnConfig2.UseVisualStyleBackColor = false;
            this.btnConfig2.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // pnlPestañaResumenHonorarios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlGrid);
            this.Controls.Add(this.pnlBotonesGridImagen);
            this.Controls.Add(this.pnlBotonesGrid);
            this.Name = "pnlPestañaResumenHonorarios";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(784, 247);
            this.pnlGrid.ResumeLayout(false);
            this.pnlGrid.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTotales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridResumenes)).EndInit();
            this.pnlBotonesGrid.ResumeLayout(false);
            this.pnlBotonesGridImagen.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlGrid;
        private System.Windows.Forms.Panel pnlBotonesGrid;
        private System.Windows.Forms.Panel pnlBotonesGridImagen;
        private System.Windows.Forms.ToolTip ToolTip;
        private Controles.IxraLix.GarraNix gridTotales;
        private Controles.IxraLix.GarraNix gridResumenes;
        private System.Windows.Forms.Label lblTotales;
        private Controles.IxraLix.DaltaVia_WinForms btnConfig;
        private Controles.IxraLix.DaltaVia_WinForms btnConfig2;
    }
}
