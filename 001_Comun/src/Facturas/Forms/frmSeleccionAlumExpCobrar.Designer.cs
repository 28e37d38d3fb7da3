namespace Comun.Facturas.Forms
{
    partial class frmSeleccionAlumExpCobrar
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlInferior = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.splitHorizontal = new System.Windows.Forms.SplitContainer();
            this.gridExpedientes = new Controles.IxraLix.GarraNix();
            this.gridFicheros = new Controles.IxraLix.GarraNix();
            this.pnlSuperior = new System.Windows.Forms.Panel();
            this.pnlInferior.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitHorizontal)).BeginInit();
            this.splitHorizontal.Panel1.SuspendLayout();
            this.splitHorizontal.Panel2.SuspendLayout();
            this.splitHorizontal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridExpedientes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFicheros)).BeginInit();
            this.pnlSuperior.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInferior
            // 
            this.pnlInferior.Controls.Add(this.btnCancelar);
            this.pnlInferior.Controls.Add(this.btnAceptar);
            this.pnlInferior.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlInferior.Location = new System.Drawing.Point(0, 457);
            this.pnlInferior.Name = "pnlInferior";
            this.pnlInferior.Size = new System.Drawing.Size(858, 50);
            this.pnlInferior.TabIndex = 2;
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(439, 3);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(329, 3);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // splitHorizontal
            // 
            this.splitHorizontal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitHorizontal.Location = new System.Drawing.Point(0, 0);
            this.splitHorizontal.Name = "splitHorizontal";
            // 
            // splitHorizontal.Panel1
            // 
            this.splitHorizontal.Panel1.Controls.Add(this.gridExpedientes);
            this.splitHorizontal.Panel1MinSize = 100;
            // 
            // splitHorizontal.Panel2
            // 
            this.splitHorizontal.Panel2.Controls.Add(this.gridFicheros);
            this.splitHorizontal.Panel2MinSize = 100;
            this.splitHorizontal.Size = new System.Drawing.Size(858, 457);
            this.splitHorizontal.SplitterDistance = 500;
            this.splitHorizontal.TabIndex = 0;
            // 
            // gridExpedientes
            // 
            this.gridExpedientes.AllowUserToAddRows = false;
            this.gridExpedientes.AllowUserToDeleteRows = false;
            this.gridExpedientes.AllowUserToOrderColumns = true;
            this.gridExpedientes.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridExpedientes.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridExpedientes.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridExpedientes.BackgroundColor = System.Drawing.Color.White;
            this.gridExpedientes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridExpedientes.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridExpedientes.ClaveRegistro = "devenv\\Form\\gridClientes";
            this.gridExpedientes.Columnas = null;
            this.gridExpedientes.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Ninguna;
            this.gridExpedientes.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridExpedientes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridExpedientes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridExpedientes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridExpedientes.GridColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.gridExpedientes.Location = new System.Drawing.Point(0, 0);
            this.gridExpedientes.MultiSelect = false;
            this.gridExpedientes.Name = "gridExpedientes";
            this.gridExpedientes.NombreColumnaPrincipal = "";
            this.gridExpedientes.ReadOnly = true;
            this.gridExpedientes.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridExpedientes.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridExpedientes.RowTemplate.Height = 30;
            this.gridExpedientes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridExpedientes.Size = new System.Drawing.Size(500, 457);
            this.gridExpedientes.StandardTab = true;
            this.gridExpedientes.TabIndex = 0;
            this.gridExpedientes.SelectionChanged += new System.EventHandler(this.gridExpedientes_SelectionChanged);
            // 
            // gridFicheros
            // 
            this.gridFicheros.AllowUserToAddRows = false;
            this.gridFicheros.AllowUserToDeleteRows = false;
            this.gridFicheros.AllowUserToOrderColumns = true;
            this.gridFicheros.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.gridFicheros.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.gridFicheros.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridFicheros.BackgroundColor = System.Drawing.Color.White;
            this.gridFicheros.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridFicheros.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridFicheros.ClaveRegistro = "devenv\\Form\\gridClientes";
            this.gridFicheros.Columnas = null;
            this.gridFicheros.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Ninguna;
            this.gridFicheros.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridFicheros.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.gridFicheros.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridFicheros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFicheros.GridColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.gridFicheros.Location = new System.Drawing.Point(0, 0);
            this.gridFicheros.MultiSelect = false;
            this.gridFicheros.Name = "gridFicheros";
            this.gridFicheros.NombreColumnaPrincipal = "";
            this.gridFicheros.ReadOnly = true;
            this.gridFicheros.RowHeadersVisible = false;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            this.gridFicheros.RowsDefaultCellStyle = dataGridViewCellStyle6;
            this.gridFicheros.RowTemplate.Height = 30;
            this.gridFicheros.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridFicheros.Size = new System.Drawing.Size(354, 457);
            this.gridFicheros.StandardTab = true;
            this.gridFicheros.TabIndex = 1;
            // 
            // pnlSuperior
            // 
            this.pnlSuperior.Controls.Add(this.splitHorizontal);
            this.pnlSuperior.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSuperior.Location = new System.Drawing.Point(0, 0);
            this.pnlSuperior.Name = "pnlSuperior";
            this.pnlSuperior.Size = new System.Drawing.Size(858, 457);
            this.pnlSuperior.TabIndex = 3;
            // 
            // frmSeleccionAlumExpCobrar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(858, 507);
            this.Controls.Add(this.pnlSuperior);
            this.Controls.Add(this.pnlInferior);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(600, 540);
            this.Name = "frmSeleccionAlumExpCobrar";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Seleccionar";
            this.Load += new System.EventHandler(this.frmSeleccionAlumExpCobrar_Load);
            this.pnlInferior.ResumeLayout(false);
            this.splitHorizontal.Panel1.ResumeLayout(false);
            this.splitHorizontal.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitHorizontal)).EndInit();
            this.splitHorizontal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridExpedientes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFicheros)).EndInit();
            this.pnlSuperior.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlInferior;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private System.Windows.Forms.SplitContainer splitHorizontal;
        private Controles.IxraLix.GarraNix gridExpedientes;
        private Controles.IxraLix.GarraNix gridFicheros;
        private System.Windows.Forms.Panel pnlSuperior;
    }
}
