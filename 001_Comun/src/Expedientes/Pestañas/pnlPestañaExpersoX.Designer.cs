namespace Comun.Expedientes.Pestañas
{
    partial class pnlPestañaExpersoX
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
            System.Windows.Forms.DataGridViewCellStyle estiloFilasAlternas = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloCabeceras = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloFilas = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.gridDatos = new Controles.IxraLix.GarraNix();
            this.pnlBotonesGridImagen = new System.Windows.Forms.Panel();
            this.pnlBotonesGrid = new System.Windows.Forms.Panel();
            this.btnAltas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas = new Controles.IxraLix.DaltaVia_WinForms();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnAltas2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDatos)).BeginInit();
            this.pnlBotonesGridImagen.SuspendLayout();
            this.pnlBotonesGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGrid
            // 
            this.pnlGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlGrid.Controls.Add(this.gridDatos);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 0);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(646, 241);
            this.pnlGrid.TabIndex = 7;
            // 
            // gridDatos
            // 
            this.gridDatos.AllowUserToAddRows = false;
            this.gridDatos.AllowUserToDeleteRows = false;
            this.gridDatos.AllowUserToOrderColumns = true;
            this.gridDatos.AllowUserToResizeRows = false;
            estiloFilasAlternas.BackColor = System.Drawing.Color.White;
            estiloFilasAlternas.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloFilasAlternas.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            estiloFilasAlternas.SelectionForeColor = System.Drawing.Color.Black;
            this.gridDatos.AlternatingRowsDefaultCellStyle = estiloFilasAlternas;
            this.gridDatos.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridDatos.BackgroundColor = System.Drawing.Color.White;
            this.gridDatos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridDatos.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridDatos.ClaveRegistro = "devenv\\Form\\grid";
            this.gridDatos.Columnas = null;
            this.gridDatos.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Permitir;
            estiloCabeceras.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            estiloCabeceras.BackColor = System.Drawing.SystemColors.Control;
            estiloCabeceras.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            estiloCabeceras.ForeColor = System.Drawing.SystemColors.WindowText;
            estiloCabeceras.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloCabeceras.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            estiloCabeceras.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridDatos.ColumnHeadersDefaultCellStyle = estiloCabeceras;
            this.gridDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDatos.Location = new System.Drawing.Point(0, 0);
            this.gridDatos.MultiSelect = false;
            this.gridDatos.Name = "gridDatos";
            this.gridDatos.NombreColumnaPrincipal = "";
            this.gridDatos.ReadOnly = true;
            this.gridDatos.RowHeadersVisible = false;
            estiloFilas.BackColor = System.Drawing.Color.White;
            estiloFilas.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloFilas.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            estiloFilas.SelectionForeColor = System.Drawing.Color.Black;
            this.gridDatos.RowsDefaultCellStyle = estiloFilas;
            this.gridDatos.RowTemplate.Height = 30;
            this.gridDatos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridDatos.Size = new System.Drawing.Size(644, 239);
            this.gridDatos.StandardTab = true;
            this.gridDatos.TabIndex = 0;
            this.gridDatos.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridDatos_CellValueChanged);
            // 
            // pnlBotonesGridImagen
            // 
            this.pnlBotonesGridImagen.BackColor = System.Drawing.SystemColors.Window;
            this.pnlBotonesGridImagen.Controls.Add(this.btnAltas2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnBajas2);
            this.pnlBotonesGridImagen.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotonesGridImagen.Location = new System.Drawing.Point(646, 0);
            this.pnlBotonesGridImagen.Name = "pnlBotonesGridImagen";
            this.pnlBotonesGridImagen.Size = new System.Drawing.Size(45, 241);
            this.pnlBotonesGridImagen.TabIndex = 18;
            this.pnlBotonesGridImagen.Visible = false;
            // 
            // pnlBotonesGrid
            // 
            this.pnlBotonesGrid.BackColor = System.Drawing.SystemColors.Window;
            this.pnlBotonesGrid.Controls.Add(this.btnAltas);
            this.pnlBotonesGrid.Controls.Add(this.btnBajas);
            this.pnlBotonesGrid.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotonesGrid.Location = new System.Drawing.Point(691, 0);
            this.pnlBotonesGrid.Name = "pnlBotonesGrid";
            this.pnlBotonesGrid.Padding = new System.Windows.Forms.Padding(3, 0, 0, 3);
            this.pnlBotonesGrid.Size = new System.Drawing.Size(93, 241);
            this.pnlBotonesGrid.TabIndex = 19;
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
            this.btnAltas.Location = new System.Drawing.Point(3, 0);
            this.btnAltas.Name = "btnAltas";
            this.btnAltas.Size = new System.Drawing.Size(90, 40);
            this.btnAltas.TabIndex = 0;
            this.btnAltas.Text = "&Altas";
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
            this.btnBajas.Location = new System.Drawing.Point(3, 47);
            this.btnBajas.Name = "btnBajas";
            this.btnBajas.Size = new System.Drawing.Size(90, 40);
            this.btnBajas.TabIndex = 1;
            this.btnBajas.Text = "&Bajas";
            this.btnBajas.UseVisualStyleBackColor = true;
            this.btnBajas.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // btnAltas2
            // 
            this.btnAltas2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAltas2.BackColor = System.Drawing.Color.Transparent;
            this.btnAltas2.BackgroundImage = global::Comun.Properties.Resources.btn_altas;
            this.btnAltas2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltas2.DibujarFoco = false;
            this.btnAltas2.FlatAppearance.BorderSize = 0;
            this.btnAltas2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAltas2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAltas2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltas2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltas2.ForeColor = System.Drawing.Color.White;
            this.btnAltas2.Location = new System.Drawing.Point(10, 0);
            this.btnAltas2.Name = "btnAltas2";
            this.btnAltas2.Size = new System.Drawing.Size(24, 24);
            this.btnAltas2.TabIndex = 0;
            this.btnAltas2.UseVisualStyleBackColor = false;
            this.btnAltas2.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // btnBajas2
            // 
            this.btnBajas2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBajas2.BackColor = System.Drawing.Color.Transparent;
            this.btnBajas2.BackgroundImage = global::Comun.Properties.Resources.btn_bajas;
            this.btnBajas2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBajas2.DibujarFoco = false;
            this.btnBajas2.FlatAppearance.BorderSize = 0;
            this.btnBajas2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBajas2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBajas2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajas2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajas2.ForeColor = System.Drawing.Color.White;
            this.btnBajas2.Location = new System.Drawing.Point(10, 30);
            this.btnBajas2.Name = "btnBajas2";
            this.btnBajas2.Size = new System.Drawing.Size(24, 24);
            this.btnBajas2.TabIndex = 1;
            this.btnBajas2.UseVisualStyleBackColor = false;
            this.btnBajas2.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // pnlPestañaExpersoX
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlGrid);
            this.Controls.Add(this.pnlBotonesGridImagen);
            this.Controls.Add(this.pnlBotonesGrid);
            this.Name = "pnlPestañaExpersoX";
            this.Size = new System.Drawing.Size(784, 241);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDatos)).EndInit();
            this.pnlBotonesGridImagen.ResumeLayout(false);
            this.pnlBotonesGrid.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlGrid;
        private Controles.IxraLix.GarraNix gridDatos;
        private System.Windows.Forms.Panel pnlBotonesGridImagen;
        private Controles.IxraLix.DaltaVia_WinForms btnBajas2;
        private Controles.IxraLix.DaltaVia_WinForms btnAltas2;
        private System.Windows.Forms.Panel pnlBotonesGrid;
        private Controles.IxraLix.DaltaVia_WinForms btnAltas;
        private Controles.IxraLix.DaltaVia_WinForms btnBajas;
        private System.Windows.Forms.ToolTip ToolTip;
    }
}
