namespace Comun.Clientes.Formularios
{
    partial class frmGestionTarifasUsuario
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.gridTarifas = new Controles.IxraLix.GarraNix();
            this.pnlBotones = new System.Windows.Forms.FlowLayoutPanel();
            this.btnPrincipal = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModif = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBaja = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnSalir = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAlta = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotones1 = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlBotonSalir = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTarifas)).BeginInit();
            this.pnlBotones.SuspendLayout();
            this.pnlBotones1.SuspendLayout();
            this.pnlBotonSalir.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGrid
            // 
            this.pnlGrid.BackColor = System.Drawing.Color.FromArgb(225, 225, 225, 225);
            this.pnlGrid.Controls.Add(this.gridTarifas);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(10, 10);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new System.Windows.Forms.Padding(1);
            this.pnlGrid.Size = new System.Drawing.Size(586, 393);
            this.pnlGrid.TabIndex = 2;
            // 
            // gridTarifas
            // 
            this.gridTarifas.AllowUserToAddRows = false;
            this.gridTarifas.AllowUserToDeleteRows = false;
            this.gridTarifas.AllowUserToOrderColumns = true;
            this.gridTarifas.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridTarifas.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridTarifas.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridTarifas.BackgroundColor = System.Drawing.Color.White;
            this.gridTarifas.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridTarifas.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridTarifas.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridTarifas.Columnas = null;
            this.gridTarifas.ColumnasPersonalizables = default(Controles.IxraLix.GarraNix.ePersonalizacionColumnas);
            this.gridTarifas.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridTarifas.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridTarifas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTarifas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTarifas.GridColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.gridTarifas.Location = new System.Drawing.Point(1, 1);
            this.gridTarifas.MultiSelect = false;
            this.gridTarifas.Name = "gridTarifas";
            this.gridTarifas.NombreColumnaPrincipal = "";
            this.gridTarifas.ReadOnly = true;
            this.gridTarifas.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridTarifas.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridTarifas.RowTemplate.Height = 30;
            this.gridTarifas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridTarifas.Size = new System.Drawing.Size(584, 391);
            this.gridTarifas.StandardTab = true;
            this.gridTarifas.TabIndex = 0;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.pnlBotones1);
            this.pnlBotones.Controls.Add(this.pnlBotonSalir);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(10, 403);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(586, 45);
            this.pnlBotones.TabIndex = 3;
            // 
            // btnPrincipal
            // 
            this.btnPrincipal.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnPrincipal.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnPrincipal.FlatAppearance.BorderSize = 0;
            this.btnPrincipal.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnPrincipal.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnPrincipal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrincipal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrincipal.ForeColor = System.Drawing.Color.White;
            this.btnPrincipal.Location = new System.Drawing.Point(387, 3);
            this.btnPrincipal.Name = "btnPrincipal";
            this.btnPrincipal.Size = new System.Drawing.Size(90, 40);
            this.btnPrincipal.TabIndex = 4;
            this.btnPrincipal.Text = "Principal";
            this.btnPrincipal.UseVisualStyleBackColor = true;
            this.btnPrincipal.Click += new System.EventHandler(this.btnPrincipal_Click);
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
            this.btnAceptar.Location = new System.Drawing.Point(99, 3);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 5;
            this.btnAceptar.Text = "Seleccionar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Visible = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnModif
            // 
            this.btnModif.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnModif.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnModif.FlatAppearance.BorderSize = 0;
            this.btnModif.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnModif.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnModif.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModif.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModif.ForeColor = System.Drawing.Color.White;
            this.btnModif.Location = new System.Drawing.Point(195, 3);
            this.btnModif.Name = "btnModif";
            this.btnModif.Size = new System.Drawing.Size(90, 40);
            this.btnModif.TabIndex = 3;
            this.btnModif.Text = "Modificar";
            this.btnModif.UseVisualStyleBackColor = true;
            this.btnModif.Click += new System.EventHandler(this.btnModif_Click);
            // 
            // btnBaja
            // 
            this.btnBaja.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnBaja.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnBaja.FlatAppearance.BorderSize = 0;
            this.btnBaja.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnBaja.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnBaja.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBaja.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBaja.ForeColor = System.Drawing.Color.White;
            this.btnBaja.Location = new System.Drawing.Point(291, 3);
            this.btnBaja.Name = "btnBaja";
            this.btnBaja.Size = new System.Drawing.Size(90, 40);
            this.btnBaja.TabIndex = 2;
            this.btnBaja.Text = "Baja";
            this.btnBaja.UseVisualStyleBackColor = true;
            this.btnBaja.Click += new System.EventHandler(this.btnBaja_Click);
            // 
            // btnSalir
            // 
            this.btnSalir.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSalir.FlatAppearance.BorderSize = 0;
            this.btnSalir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnSalir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSalir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSalir.ForeColor = System.Drawing.Color.White;
            this.btnSalir.Location = new System.Drawing.Point(3, 3);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(90, 40);
            this.btnSalir.TabIndex = 1;
            this.btnSalir.Text = "&Salir";
            this.btnSalir.UseVisualStyleBackColor = true;
            // 
            // btnAlta
            // 
            this.btnAlta.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAlta.FlatAppearance.BorderSize = 0;
            this.btnAlta.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAlta.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAlta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlta.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAlta.ForeColor = System.Drawing.Color.White;
            this.btnAlta.Location = new System.Drawing.Point(3, 3);
            this.btnAlta.Name = "btnAlta";
            this.btnAlta.Size = new System.Drawing.Size(90, 40);
            this.btnAlta.TabIndex = 0;
            this.btnAlta.Text = "Alta";
            this.btnAlta.UseVisualStyleBackColor = true;
            this.btnAlta.Click += new System.EventHandler(this.btnAlta_Click);
            // 
            // pnlBotones1
            // 
            this.pnlBotones1.Controls.Add(this.btnAlta);
            this.pnlBotones1.Controls.Add(this.btnAceptar);
            this.pnlBotones1.Controls.Add(this.btnModif);
            this.pnlBotones1.Controls.Add(this.btnBaja);
            this.pnlBotones1.Controls.Add(this.btnPrincipal);
            this.pnlBotones1.Location = new System.Drawing.Point(3, 3);
            this.pnlBotones1.Name = "pnlBotones1";
            this.pnlBotones1.Size = new System.Drawing.Size(481, 45);
            this.pnlBotones1.TabIndex = 6;
            // 
            // pnlBotonSalir
            // 
            this.pnlBotonSalir.Controls.Add(this.btnSalir);
            this.pnlBotonSalir.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBotonSalir.Location = new System.Drawing.Point(490, 3);
            this.pnlBotonSalir.Name = "pnlBotonSalir";
            this.pnlBotonSalir.Size = new System.Drawing.Size(93, 45);
            this.pnlBotonSalir.TabIndex = 7;
            // 
            // frmGestionTarifasUsuario
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(606, 458);
            this.Controls.Add(this.pnlGrid);
            this.Controls.Add(this.pnlBotones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGestionTarifasUsuario";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tarifas Usuario";
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTarifas)).EndInit();
            this.pnlBotones.ResumeLayout(false);
            this.pnlBotones1.ResumeLayout(false);
            this.pnlBotonSalir.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlGrid;
        private Controles.IxraLix.GarraNix gridTarifas;
        private Controles.IxraLix.DaltaVia_WinForms btnPrincipal;
        private Controles.IxraLix.DaltaVia_WinForms btnModif;
        private Controles.IxraLix.DaltaVia_WinForms btnBaja;
        private Controles.IxraLix.DaltaVia_WinForms btnSalir;
        private Controles.IxraLix.DaltaVia_WinForms btnAlta;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private System.Windows.Forms.FlowLayoutPanel pnlBotones;
        private System.Windows.Forms.FlowLayoutPanel pnlBotones1;
        private System.Windows.Forms.FlowLayoutPanel pnlBotonSalir;
    }
}
