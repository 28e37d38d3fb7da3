namespace Comun.Agenda.Forms
{
    partial class frmAulas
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
            System.Windows.Forms.DataGridViewCellStyle estiloCabeceras = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloFilas = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlPrincipal = new System.Windows.Forms.Panel();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.dgvAulas = new Controles.IxraLix.GarraNix();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlFiltro = new System.Windows.Forms.Panel();
            this.txtAula = new Controles.MNCampo();
            this.btnBajar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnSubir = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.pnlPrincipal.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAulas)).BeginInit();
            this.panel1.SuspendLayout();
            this.pnlFiltro.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlGrid);
            this.pnlPrincipal.Controls.Add(this.panel1);
            this.pnlPrincipal.Controls.Add(this.pnlBotones);
            this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 0);
            this.pnlPrincipal.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPrincipal.Name = "pnlPrincipal";
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(3);
            this.pnlPrincipal.Size = new System.Drawing.Size(395, 325);
            this.pnlPrincipal.TabIndex = 5;
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.dgvAulas);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(3, 58);
            this.pnlGrid.Margin = new System.Windows.Forms.Padding(0);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new System.Windows.Forms.Padding(3);
            this.pnlGrid.Size = new System.Drawing.Size(389, 210);
            this.pnlGrid.TabIndex = 5;
            // 
            // dgvAulas
            // 
            this.dgvAulas.AllowUserToAddRows = false;
            this.dgvAulas.AllowUserToDeleteRows = false;
            this.dgvAulas.AllowUserToOrderColumns = true;
            this.dgvAulas.AllowUserToResizeRows = false;
            estiloFilasAlternas.BackColor = System.Drawing.Color.White;
            estiloFilasAlternas.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloFilasAlternas.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            estiloFilasAlternas.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvAulas.AlternatingRowsDefaultCellStyle = estiloFilasAlternas;
            this.dgvAulas.AutoAdjustColumnsWidthToGridWidth = false;
            this.dgvAulas.BackgroundColor = System.Drawing.Color.White;
            this.dgvAulas.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvAulas.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvAulas.ClaveRegistro = "devenv\\Usuarios\\dgvUsuarios";
            this.dgvAulas.Columnas = null;
            this.dgvAulas.ColumnasPersonalizables = default(Controles.IxraLix.GarraNix.ePersonalizacionColumnas);
            this.dgvAulas.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            estiloCabeceras.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            estiloCabeceras.BackColor = System.Drawing.SystemColors.Control;
            estiloCabeceras.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            estiloCabeceras.ForeColor = System.Drawing.SystemColors.WindowText;
            estiloCabeceras.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloCabeceras.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            estiloCabeceras.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAulas.ColumnHeadersDefaultCellStyle = estiloCabeceras;
            this.dgvAulas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAulas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAulas.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvAulas.GridColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.dgvAulas.Location = new System.Drawing.Point(3, 3);
            this.dgvAulas.MultiSelect = false;
            this.dgvAulas.Name = "dgvAulas";
            this.dgvAulas.NombreColumnaPrincipal = "icodsubusu";
            this.dgvAulas.ReadOnly = true;
            this.dgvAulas.RowHeadersVisible = false;
            estiloFilas.BackColor = System.Drawing.Color.White;
            estiloFilas.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloFilas.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            estiloFilas.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvAulas.RowsDefaultCellStyle = estiloFilas;
            this.dgvAulas.RowTemplate.Height = 30;
            this.dgvAulas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAulas.Size = new System.Drawing.Size(383, 204);
            this.dgvAulas.StandardTab = true;
            this.dgvAulas.TabIndex = 3;
            this.dgvAulas.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAulas_CellValueChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlFiltro);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(3);
            this.panel1.Size = new System.Drawing.Size(389, 55);
            this.panel1.TabIndex = 0;
            // 
            // pnlFiltro
            // 
            this.pnlFiltro.BackColor = System.Drawing.Color.White;
            this.pnlFiltro.Controls.Add(this.txtAula);
            this.pnlFiltro.Controls.Add(this.btnBajar);
            this.pnlFiltro.Controls.Add(this.btnSubir);
            this.pnlFiltro.Location = new System.Drawing.Point(3, 3);
            this.pnlFiltro.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFiltro.Name = "pnlFiltro";
            this.pnlFiltro.Padding = new System.Windows.Forms.Padding(3);
            this.pnlFiltro.Size = new System.Drawing.Size(417, 50);
            this.pnlFiltro.TabIndex = 0;
            // 
            // txtAula
            // 
            this.txtAula.AutoHideBorder = false;
            this.txtAula.BackColor = System.Drawing.SystemColors.Window;
            this.txtAula.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.txtAula.ColumnasQueOcupa = 0;
            this.txtAula.Etiqueta = "Aula";
            this.txtAula.FilasQueOcupa = 0;
            this.txtAula.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAula.Location = new System.Drawing.Point(3, 3);
            this.txtAula.MaxLength = 0;
            this.txtAula.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtAula.Name = "txtAula";
            this.txtAula.Size = new System.Drawing.Size(318, 45);
            this.txtAula.SoloLectura = false;
            this.txtAula.TabIndex = 0;
            this.txtAula.Tipo = default(Modelo.Configuracion.Visualizacion.TipoCampo);
            this.txtAula.Valor = "";
            // 
            // btnBajar
            // 
            this.btnBajar.BackColor = System.Drawing.Color.White;
            this.btnBajar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnBajar.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.BotonPrincipal;
            this.btnBajar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightGray;
            this.btnBajar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnBajar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajar.ForeColor = System.Drawing.Color.White;
            this.btnBajar.Image = global::Comun.Properties.Resources.Bajar;
            this.btnBajar.Location = new System.Drawing.Point(357, 20);
            this.btnBajar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnBajar.Name = "btnBajar";
            this.btnBajar.Size = new System.Drawing.Size(25, 25);
            this.btnBajar.TabIndex = 4;
            this.btnBajar.UseVisualStyleBackColor = false;
            this.btnBajar.Click += new System.EventHandler(this.btnBajar_Click);
            // 
            // btnSubir
            // 
            this.btnSubir.BackColor = System.Drawing.Color.White;
            this.btnSubir.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSubir.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.BotonPrincipal;
            this.btnSubir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightGray;
            this.btnSubir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnSubir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSubir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSubir.ForeColor = System.Drawing.Color.White;
            this.btnSubir.Image = global::Comun.Properties.Resources.Subir;
            this.btnSubir.Location = new System.Drawing.Point(324, 20);
            this.btnSubir.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSubir.Name = "btnSubir";
            this.btnSubir.Size = new System.Drawing.Size(25, 25);
            this.btnSubir.TabIndex = 3;
            this.btnSubir.UseVisualStyleBackColor = false;
            this.btnSubir.Click += new System.EventHandler(this.btnSubir_Click);
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(3, 268);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(389, 54);
            this.pnlBotones.TabIndex = 4;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancelar.Appearance.Options.UseTextOptions = true;
            this.btnCancelar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(199, 7);
            this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAceptar.Appearance.Options.UseTextOptions = true;
            this.btnAceptar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.Location = new System.Drawing.Point(99, 7);
            this.btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAceptar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 1;
            this.btnAceptar.Text = "Aceptar";
            // 
            // frmAulas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(395, 325);
            this.Controls.Add(this.pnlPrincipal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmAulas";
            this.Text = "frmAulas";
            this.pnlPrincipal.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAulas)).EndInit();
            this.panel1.ResumeLayout(false);
            this.pnlFiltro.ResumeLayout(false);
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlPrincipal;
        private System.Windows.Forms.Panel pnlGrid;
        private Controles.IxraLix.GarraNix dgvAulas;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlFiltro;
        private Controles.MNCampo txtAula;
        private Controles.IxraLix.DaltaVia_WinForms btnSubir;
        private System.Windows.Forms.Panel pnlBotones;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private Controles.IxraLix.DaltaVia_WinForms btnBajar;
    }
}
