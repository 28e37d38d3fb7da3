namespace Comun.Expedientes.Forms
{
    partial class frmGestionImplicados
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlSuperior = new System.Windows.Forms.Panel();
            this.pnlDentroSuperior = new System.Windows.Forms.Panel();
            this.flowSuperior = new Controles.IxraLix.MNFlowLayoutPanel();
            this.pnlCentral = new System.Windows.Forms.Panel();
            this.splitHorizontal = new System.Windows.Forms.SplitContainer();
            this.gridTipos = new Controles.IxraLix.GarraNix();
            this.gridImplicados = new Controles.IxraLix.GarraNix();
            this.pnlInferior = new System.Windows.Forms.Panel();
            this.flowBotones = new Controles.IxraLix.MNFlowLayoutPanel();
            this.btnAltaImplicado = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajaImplicado = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBtnCerrar = new Controles.IxraLix.MNPanel();
            this.btnCerrar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlSuperior.SuspendLayout();
            this.pnlDentroSuperior.SuspendLayout();
            this.pnlCentral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitHorizontal)).BeginInit();
            this.splitHorizontal.Panel1.SuspendLayout();
            this.splitHorizontal.Panel2.SuspendLayout();
            this.splitHorizontal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTipos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridImplicados)).BeginInit();
            this.pnlInferior.SuspendLayout();
            this.flowBotones.SuspendLayout();
            this.pnlBtnCerrar.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSuperior
            // 
            this.pnlSuperior.BackColor = System.Drawing.Color.White;
            this.pnlSuperior.Controls.Add(this.pnlDentroSuperior);
            this.pnlSuperior.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSuperior.Location = new System.Drawing.Point(0, 0);
            this.pnlSuperior.Name = "pnlSuperior";
            this.pnlSuperior.Size = new System.Drawing.Size(784, 50);
            this.pnlSuperior.TabIndex = 0;
            // 
            // pnlDentroSuperior
            // 
            this.pnlDentroSuperior.Controls.Add(this.flowSuperior);
            this.pnlDentroSuperior.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDentroSuperior.Location = new System.Drawing.Point(0, 0);
            this.pnlDentroSuperior.Name = "pnlDentroSuperior";
            this.pnlDentroSuperior.Size = new System.Drawing.Size(784, 50);
            this.pnlDentroSuperior.TabIndex = 112;
            // 
            // flowSuperior
            // 
            this.flowSuperior.BackColor = System.Drawing.Color.White;
            this.flowSuperior.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowSuperior.Location = new System.Drawing.Point(0, 0);
            this.flowSuperior.Name = "flowSuperior";
            this.flowSuperior.Size = new System.Drawing.Size(784, 50);
            this.flowSuperior.TabIndex = 8;
            // 
            // pnlCentral
            // 
            this.pnlCentral.Controls.Add(this.splitHorizontal);
            this.pnlCentral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCentral.Location = new System.Drawing.Point(0, 50);
            this.pnlCentral.Name = "pnlCentral";
            this.pnlCentral.Size = new System.Drawing.Size(784, 401);
            this.pnlCentral.TabIndex = 1;
            // 
            // splitHorizontal
            // 
            this.splitHorizontal.BackColor = System.Drawing.Color.White;
            this.splitHorizontal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitHorizontal.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitHorizontal.IsSplitterFixed = true;
            this.splitHorizontal.Location = new System.Drawing.Point(0, 0);
            this.splitHorizontal.Name = "splitHorizontal";
            // 
            // splitHorizontal.Panel1
            // 
            this.splitHorizontal.Panel1.BackColor = System.Drawing.Color.White;
            this.splitHorizontal.Panel1.Controls.Add(this.gridTipos);
            this.splitHorizontal.Panel1.Padding = new System.Windows.Forms.Padding(1);
            this.splitHorizontal.Panel1MinSize = 100;
            // 
            // splitHorizontal.Panel2
            // 
            this.splitHorizontal.Panel2.BackColor = System.Drawing.Color.White;
            this.splitHorizontal.Panel2.Controls.Add(this.gridImplicados);
            this.splitHorizontal.Panel2.Padding = new System.Windows.Forms.Padding(1);
            this.splitHorizontal.Panel2MinSize = 100;
            this.splitHorizontal.Size = new System.Drawing.Size(784, 401);
            this.splitHorizontal.SplitterDistance = 150;
            this.splitHorizontal.SplitterWidth = 1;
            this.splitHorizontal.TabIndex = 0;
            // 
            // gridTipos
            // 
            this.gridTipos.AllowUserToAddRows = false;
            this.gridTipos.AllowUserToDeleteRows = false;
            this.gridTipos.AllowUserToOrderColumns = true;
            this.gridTipos.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridTipos.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridTipos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridTipos.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridTipos.BackgroundColor = System.Drawing.Color.White;
            this.gridTipos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridTipos.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridTipos.ClaveRegistro = "devenv\\GestionImplicados\\gridTipos";
            this.gridTipos.Columnas = null;
            this.gridTipos.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Ninguna;
            this.gridTipos.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridTipos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridTipos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTipos.GridColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.gridTipos.Location = new System.Drawing.Point(16, 1);
            this.gridTipos.MultiSelect = false;
            this.gridTipos.Name = "gridTipos";
            this.gridTipos.NombreColumnaPrincipal = "";
            this.gridTipos.ReadOnly = true;
            this.gridTipos.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridTipos.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridTipos.RowTemplate.Height = 30;
            this.gridTipos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridTipos.Size = new System.Drawing.Size(136, 393);
            this.gridTipos.StandardTab = true;
            this.gridTipos.TabIndex = 0;
            this.gridTipos.SelectionChanged += new System.EventHandler(this.gridTipos_SelectionChanged);
            // 
            // gridImplicados
            // 
            this.gridImplicados.AllowUserToAddRows = false;
            this.gridImplicados.AllowUserToDeleteRows = false;
            this.gridImplicados.AllowUserToOrderColumns = true;
            this.gridImplicados.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.gridImplicados.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.gridImplicados.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridImplicados.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridImplicados.BackgroundColor = System.Drawing.Color.White;
            this.gridImplicados.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridImplicados.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridImplicados.ClaveRegistro = "devenv\\GestionImplicados\\gridCobros";
            this.gridImplicados.Columnas = null;
            this.gridImplicados.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Ninguna;
            this.gridImplicados.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridImplicados.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.gridImplicados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridImplicados.GridColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.gridImplicados.Location = new System.Drawing.Point(1, 1);
            this.gridImplicados.MultiSelect = false;
            this.gridImplicados.Name = "gridCobros";
            this.gridImplicados.NombreColumnaPrincipal = "";
            this.gridImplicados.ReadOnly = true;
            this.gridImplicados.RowHeadersVisible = false;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            this.gridImplicados.RowsDefaultCellStyle = dataGridViewCellStyle6;
            this.gridImplicados.RowTemplate.Height = 30;
            this.gridImplicados.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridImplicados.Size = new System.Drawing.Size(619, 393);
            this.gridImplicados.StandardTab = true;
            this.gridImplicados.TabIndex = 0;
            // 
            // pnlInferior
            // 
            this.pnlInferior.Controls.Add(this.flowBotones);
            this.pnlInferior.Controls.Add(this.pnlBtnCerrar);
            this.pnlInferior.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlInferior.Location = new System.Drawing.Point(0, 451);
            this.pnlInferior.Name = "pnlInferior";
            this.pnlInferior.Size = new System.Drawing.Size(784, 50);
            this.pnlInferior.TabIndex = 1;
            // 
            // flowBotones
            // 
            this.flowBotones.BackColor = System.Drawing.Color.White;
            this.flowBotones.Controls.Add(this.btnAltaImplicado);
            this.flowBotones.Controls.Add(this.btnBajaImplicado);
            this.flowBotones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowBotones.Location = new System.Drawing.Point(0, 0);
            this.flowBotones.Name = "flowBotones";
            this.flowBotones.Size = new System.Drawing.Size(674, 50);
            this.flowBotones.TabIndex = 0;
            // 
            // btnAltaImplicado
            // 
            this.btnAltaImplicado.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAltaImplicado.FlatAppearance.BorderSize = 0;
            this.btnAltaImplicado.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAltaImplicado.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAltaImplicado.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltaImplicado.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltaImplicado.ForeColor = System.Drawing.Color.White;
            this.btnAltaImplicado.Location = new System.Drawing.Point(14, 3);
            this.btnAltaImplicado.Margin = new System.Windows.Forms.Padding(14, 3, 3, 3);
            this.btnAltaImplicado.Name = "btnAltaImplicado";
            this.btnAltaImplicado.Size = new System.Drawing.Size(90, 40);
            this.btnAltaImplicado.TabIndex = 1;
            this.btnAltaImplicado.Text = "&Alta Implicado";
            this.btnAltaImplicado.UseVisualStyleBackColor = false;
            this.btnAltaImplicado.Click += new System.EventHandler(this.btnAltaImplicado_Click);
            // 
            // btnBajaImplicado
            // 
            this.btnBajaImplicado.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnBajaImplicado.FlatAppearance.BorderSize = 0;
            this.btnBajaImplicado.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnBajaImplicado.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnBajaImplicado.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajaImplicado.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajaImplicado.ForeColor = System.Drawing.Color.White;
            this.btnBajaImplicado.Location = new System.Drawing.Point(110, 3);
            this.btnBajaImplicado.Name = "btnBajaImplicado";
            this.btnBajaImplicado.Size = new System.Drawing.Size(90, 40);
            this.btnBajaImplicado.TabIndex = 2;
            this.btnBajaImplicado.Text = "&Baja Implicado";
            this.btnBajaImplicado.UseVisualStyleBackColor = false;
            this.btnBajaImplicado.Click += new System.EventHandler(this.btnBajaImplicado_Click);
            // 
            // pnlBtnCerrar
            // 
            this.pnlBtnCerrar.BackColor = System.Drawing.Color.White;
            this.pnlBtnCerrar.BorderColor = System.Drawing.Color.Transparent;
            this.pnlBtnCerrar.Controls.Add(this.btnCerrar);
            this.pnlBtnCerrar.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBtnCerrar.Location = new System.Drawing.Point(674, 0);
            this.pnlBtnCerrar.Name = "pnlBtnCerrar";
            this.pnlBtnCerrar.Size = new System.Drawing.Size(110, 50);
            this.pnlBtnCerrar.TabIndex = 1;
            // 
            // btnCerrar
            // 
            this.btnCerrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCerrar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCerrar.FlatAppearance.BorderSize = 0;
            this.btnCerrar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnCerrar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnCerrar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCerrar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCerrar.ForeColor = System.Drawing.Color.White;
            this.btnCerrar.Location = new System.Drawing.Point(8, 3);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(90, 40);
            this.btnCerrar.TabIndex = 1;
            this.btnCerrar.Text = "&Cerrar";
            this.btnCerrar.UseVisualStyleBackColor = false;
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // frmGestionImplicados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(784, 501);
            this.Controls.Add(this.pnlCentral);
            this.Controls.Add(this.pnlInferior);
            this.Controls.Add(this.pnlSuperior);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(600, 540);
            this.Name = "frmGestionImplicados";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Gestión de Implicados";
            this.Load += new System.EventHandler(this.frmGestionImplicados_Load);
            this.Shown += new System.EventHandler(this.frmGestionImplicados_Shown);
            this.pnlSuperior.ResumeLayout(false);
            this.pnlDentroSuperior.ResumeLayout(false);
            this.pnlCentral.ResumeLayout(false);
            this.splitHorizontal.Panel1.ResumeLayout(false);
            this.splitHorizontal.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitHorizontal)).EndInit();
            this.splitHorizontal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTipos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridImplicados)).EndInit();
            this.pnlInferior.ResumeLayout(false);
            this.flowBotones.ResumeLayout(false);
            this.pnlBtnCerrar.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlSuperior;
        private System.Windows.Forms.Panel pnlCentral;
        private System.Windows.Forms.Panel pnlInferior;
        private System.Windows.Forms.SplitContainer splitHorizontal;
        private Controles.IxraLix.GarraNix gridTipos;
        private Controles.IxraLix.DaltaVia_WinForms btnCerrar;
        private Controles.IxraLix.GarraNix gridImplicados;
        private Controles.IxraLix.MNFlowLayoutPanel flowSuperior;
        private System.Windows.Forms.Panel pnlDentroSuperior;
        private Controles.IxraLix.DaltaVia_WinForms btnBajaImplicado;
        private Controles.IxraLix.DaltaVia_WinForms btnAltaImplicado;
        private Controles.IxraLix.MNFlowLayoutPanel flowBotones;
        private Controles.IxraLix.MNPanel pnlBtnCerrar;
    }
}
