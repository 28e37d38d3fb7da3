namespace Comun.HerramientasChequeo
{
    partial class frmNumNoCorrelativo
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
            System.Windows.Forms.DataGridViewCellStyle estiloFilasAlternas = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloCabecerasColumnas = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloCeldas = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloCabecerasFilas = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloFilas = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlBotones = new System.Windows.Forms.FlowLayoutPanel();
            this.btnExcel = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnIraFactura = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlTexto = new System.Windows.Forms.Panel();
            this.lblTexto = new Controles.LabelMN();
            this.grid = new Controles.IxraLix.GarraNix();
            this.pnlBotones.SuspendLayout();
            this.pnlTexto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBotones
            // 
            this.pnlBotones.BackColor = System.Drawing.Color.White;
            this.pnlBotones.Controls.Add(this.btnExcel);
            this.pnlBotones.Controls.Add(this.btnIraFactura);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 395);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(709, 51);
            this.pnlBotones.TabIndex = 6;
            // 
            // btnExcel
            // 
            this.btnExcel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnExcel.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnExcel.FlatAppearance.BorderSize = 0;
            this.btnExcel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnExcel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnExcel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExcel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExcel.ForeColor = System.Drawing.Color.White;
            this.btnExcel.Location = new System.Drawing.Point(0, 5);
            this.btnExcel.Margin = new System.Windows.Forms.Padding(0, 5, 5, 0);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(90, 40);
            this.btnExcel.TabIndex = 7;
            this.btnExcel.Text = "&Excel";
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // btnIraFactura
            // 
            this.btnIraFactura.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnIraFactura.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnIraFactura.FlatAppearance.BorderSize = 0;
            this.btnIraFactura.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnIraFactura.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnIraFactura.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIraFactura.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIraFactura.ForeColor = System.Drawing.Color.White;
            this.btnIraFactura.Location = new System.Drawing.Point(95, 5);
            this.btnIraFactura.Margin = new System.Windows.Forms.Padding(0, 5, 5, 0);
            this.btnIraFactura.Name = "btnIraFactura";
            this.btnIraFactura.Size = new System.Drawing.Size(90, 40);
            this.btnIraFactura.TabIndex = 8;
            this.btnIraFactura.Text = "&Ir a Factura";
            this.btnIraFactura.UseVisualStyleBackColor = true;
            this.btnIraFactura.Click += new System.EventHandler(this.daltaVia_WinForms1_Click);
            // 
            // pnlTexto
            // 
            this.pnlTexto.Controls.Add(this.lblTexto);
            this.pnlTexto.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTexto.Location = new System.Drawing.Point(0, 0);
            this.pnlTexto.Name = "pnlTexto";
            this.pnlTexto.Size = new System.Drawing.Size(709, 66);
            this.pnlTexto.TabIndex = 8;
            // 
            // lblTexto
            // 
            this.lblTexto.AutoSize = true;
            this.lblTexto.campoTipoFicherocli = null;
            this.lblTexto.LlaveEtiexcel = null;
            this.lblTexto.LlaveIni = null;
            this.lblTexto.Location = new System.Drawing.Point(16, 17);
            this.lblTexto.Name = "lblTexto";
            this.lblTexto.SeccionIni = null;
            this.lblTexto.Size = new System.Drawing.Size(44, 13);
            this.lblTexto.TabIndex = 0;
            this.lblTexto.TablaEtiexcel = null;
            this.lblTexto.Text = "lblTexto";
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToOrderColumns = true;
            this.grid.AllowUserToResizeRows = false;
            estiloFilasAlternas.BackColor = System.Drawing.Color.White;
            estiloFilasAlternas.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloFilasAlternas.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            estiloFilasAlternas.SelectionForeColor = System.Drawing.Color.Black;
            this.grid.AlternatingRowsDefaultCellStyle = estiloFilasAlternas;
            this.grid.AutoAdjustColumnsWidthToGridWidth = false;
            this.grid.BackgroundColor = System.Drawing.Color.White;
            this.grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.grid.ClaveRegistro = "devenv\\Form\\grid";
            this.grid.Columnas = null;
            this.grid.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Personalizables;
            this.grid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            estiloCabecerasColumnas.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            estiloCabecerasColumnas.BackColor = System.Drawing.SystemColors.Control;
            estiloCabecerasColumnas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            estiloCabecerasColumnas.ForeColor = System.Drawing.SystemColors.WindowText;
            estiloCabecerasColumnas.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloCabecerasColumnas.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            estiloCabecerasColumnas.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid.ColumnHeadersDefaultCellStyle = estiloCabecerasColumnas;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            estiloCeldas.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            estiloCeldas.BackColor = System.Drawing.SystemColors.Window;
            estiloCeldas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            estiloCeldas.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloCeldas.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloCeldas.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            estiloCeldas.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid.DefaultCellStyle = estiloCeldas;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.GridColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.grid.Location = new System.Drawing.Point(0, 66);
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.NombreColumnaPrincipal = "";
            this.grid.ReadOnly = true;
            estiloCabecerasFilas.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            estiloCabecerasFilas.BackColor = System.Drawing.SystemColors.Control;
            estiloCabecerasFilas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            estiloCabecerasFilas.ForeColor = System.Drawing.SystemColors.WindowText;
            estiloCabecerasFilas.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloCabecerasFilas.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            estiloCabecerasFilas.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grid.RowHeadersDefaultCellStyle = estiloCabecerasFilas;
            this.grid.RowHeadersVisible = false;
            estiloFilas.BackColor = System.Drawing.Color.White;
            estiloFilas.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloFilas.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            estiloFilas.SelectionForeColor = System.Drawing.Color.Black;
            this.grid.RowsDefaultCellStyle = estiloFilas;
            this.grid.RowTemplate.Height = 30;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new System.Drawing.Size(709, 329);
            this.grid.StandardTab = true;
            this.grid.TabIndex = 9;
            this.grid.Tag = "";
            this.grid.TextoSinResultados = "";
            // 
            // frmNumNoCorrelativo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(709, 446);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.pnlTexto);
            this.Controls.Add(this.pnlBotones);
            this.Name = "frmNumNoCorrelativo";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Números No Correlativos";
            this.pnlBotones.ResumeLayout(false);
            this.pnlTexto.ResumeLayout(false);
            this.pnlTexto.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnExcel;
        private Controles.IxraLix.DaltaVia_WinForms btnIraFactura;
        private System.Windows.Forms.Panel pnlTexto;
        private Controles.LabelMN lblTexto;
        private Controles.IxraLix.GarraNix grid;
    }
}
