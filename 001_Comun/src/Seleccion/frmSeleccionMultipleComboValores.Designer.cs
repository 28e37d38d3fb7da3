namespace Comun.Seleccion
{
    partial class frmSeleccionMultipleComboValores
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

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.pnlprincipal = new System.Windows.Forms.Panel();
            this.pnlGridView = new System.Windows.Forms.Panel();
            this.garraNixDatos = new Controles.IxraLix.GarraNix();
            this.pnlTexto = new System.Windows.Forms.Panel();
            this.lblMNTexto = new Controles.LabelMN();
            this.btnSalir = new Controles.IxraLix.DaltaVia();
            this.btnSeleccion = new Controles.IxraLix.DaltaVia();
            this.pnlBotonera = new System.Windows.Forms.Panel();
            this.pnlprincipal.SuspendLayout();
            this.pnlGridView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.garraNixDatos)).BeginInit();
            this.pnlTexto.SuspendLayout();
            this.pnlBotonera.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(70, 90);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(250, 30);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 42;
            this.progressBar1.Visible = false;
            // 
            // pnlprincipal
            // 
            this.pnlprincipal.BackColor = System.Drawing.Color.White;
            this.pnlprincipal.Controls.Add(this.pnlGridView);
            this.pnlprincipal.Controls.Add(this.pnlTexto);
            this.pnlprincipal.Controls.Add(this.progressBar1);
            this.pnlprincipal.Location = new System.Drawing.Point(10, 8);
            this.pnlprincipal.Name = "pnlprincipal";
            this.pnlprincipal.Size = new System.Drawing.Size(506, 354);
            this.pnlprincipal.TabIndex = 145;
            // 
            // pnlGridView
            // 
            this.pnlGridView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlGridView.Controls.Add(this.garraNixDatos);
            this.pnlGridView.Location = new System.Drawing.Point(9, 36);
            this.pnlGridView.Name = "pnlGridView";
            this.pnlGridView.Size = new System.Drawing.Size(488, 310);
            this.pnlGridView.TabIndex = 45;
            // 
            // garraNixDatos
            // 
            this.garraNixDatos.AllowUserToAddRows = false;
            this.garraNixDatos.AllowUserToDeleteRows = false;
            this.garraNixDatos.AllowUserToOrderColumns = true;
            this.garraNixDatos.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.garraNixDatos.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.garraNixDatos.AutoAdjustColumnsWidthToGridWidth = false;
            this.garraNixDatos.BackgroundColor = System.Drawing.Color.White;
            this.garraNixDatos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.garraNixDatos.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.garraNixDatos.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.garraNixDatos.Columnas = null;
            this.garraNixDatos.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Ninguna;
            this.garraNixDatos.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.garraNixDatos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.garraNixDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.garraNixDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.garraNixDatos.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.garraNixDatos.Location = new System.Drawing.Point(0, 0);
            this.garraNixDatos.MultiSelect = false;
            this.garraNixDatos.Name = "garraNixDatos";
            this.garraNixDatos.NombreColumnaPrincipal = "";
            this.garraNixDatos.ReadOnly = true;
            this.garraNixDatos.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.garraNixDatos.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.garraNixDatos.RowTemplate.Height = 30;
            this.garraNixDatos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.garraNixDatos.Size = new System.Drawing.Size(486, 308);
            this.garraNixDatos.StandardTab = true;
            this.garraNixDatos.TabIndex = 43;
            // 
            // pnlTexto
            // 
            this.pnlTexto.Controls.Add(this.lblMNTexto);
            this.pnlTexto.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTexto.Location = new System.Drawing.Point(0, 0);
            this.pnlTexto.Name = "pnlTexto";
            this.pnlTexto.Size = new System.Drawing.Size(506, 30);
            this.pnlTexto.TabIndex = 44;
            // 
            // lblMNTexto
            // 
            this.lblMNTexto.AutoSize = true;
            this.lblMNTexto.campoTipoFicherocli = null;
            this.lblMNTexto.LlaveEtiexcel = null;
            this.lblMNTexto.LlaveIni = null;
            this.lblMNTexto.Location = new System.Drawing.Point(9, 9);
            this.lblMNTexto.Name = "lblMNTexto";
            this.lblMNTexto.SeccionIni = null;
            this.lblMNTexto.Size = new System.Drawing.Size(52, 13);
            this.lblMNTexto.TabIndex = 0;
            this.lblMNTexto.TablaEtiexcel = null;
            this.lblMNTexto.Text = "labelMN1";
            // 
            // btnSalir
            // 
            this.btnSalir.Appearance.Options.UseTextOptions = true;
            this.btnSalir.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSalir.Location = new System.Drawing.Point(250, 6);
            this.btnSalir.LookAndFeel.SkinName = "WelleToBotones";
            this.btnSalir.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnSalir.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(90, 40);
            this.btnSalir.TabIndex = 34;
            this.btnSalir.Text = "Cancelar";
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnSeleccion
            // 
            this.btnSeleccion.Appearance.Options.UseTextOptions = true;
            this.btnSeleccion.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnSeleccion.Location = new System.Drawing.Point(157, 6);
            this.btnSeleccion.LookAndFeel.SkinName = "WelleToBotones";
            this.btnSeleccion.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnSeleccion.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSeleccion.Name = "btnSeleccion";
            this.btnSeleccion.Size = new System.Drawing.Size(90, 40);
            this.btnSeleccion.TabIndex = 33;
            this.btnSeleccion.Text = "&Guardar";
            this.btnSeleccion.Click += new System.EventHandler(this.btnSeleccion_Click);
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.Controls.Add(this.btnSeleccion);
            this.pnlBotonera.Controls.Add(this.btnSalir);
            this.pnlBotonera.Location = new System.Drawing.Point(10, 360);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(506, 49);
            this.pnlBotonera.TabIndex = 157;
            // 
            // frmSeleccionMultipleComboValores
            // 
            this.AcceptButton = this.btnSeleccion;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnSalir;
            this.ClientSize = new System.Drawing.Size(528, 419);
            this.ControlBox = false;
            this.Controls.Add(this.pnlBotonera);
            this.Controls.Add(this.pnlprincipal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimumSize = new System.Drawing.Size(530, 0);
            this.Name = "frmSeleccionMultipleComboValores";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Multiple";
            this.Load += new System.EventHandler(this.frmFiltroMultiple_Load);
            this.pnlprincipal.ResumeLayout(false);
            this.pnlGridView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.garraNixDatos)).EndInit();
            this.pnlTexto.ResumeLayout(false);
            this.pnlTexto.PerformLayout();
            this.pnlBotonera.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Panel pnlprincipal;
        private Controles.IxraLix.DaltaVia btnSalir;
        private Controles.IxraLix.DaltaVia btnSeleccion;
        private System.Windows.Forms.Panel pnlBotonera;
        private Controles.IxraLix.GarraNix garraNixDatos;
        private System.Windows.Forms.Panel pnlTexto;
        private Controles.LabelMN lblMNTexto;
        private System.Windows.Forms.Panel pnlGridView;
    }
}
