namespace Comun.Seleccion
{
    partial class frmSeleccionarInterviniente
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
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

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSeleccionarInterviniente));
			this.pnlPrincipal = new System.Windows.Forms.Panel();
			this.gridIntervinientes = new Controles.IxraLix.GarraNix();
			this.pnlFiltros = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pnlFiltro = new Comun.pnlFiltro();
			this.pnlFiltroTipo = new System.Windows.Forms.Panel();
			this.lblTipo = new System.Windows.Forms.Label();
			this.cmbTipoInterviniente = new Controles.MNCampo();
			this.pnlBotoneraInf = new System.Windows.Forms.Panel();
			this.flowBotonesDer = new System.Windows.Forms.FlowLayoutPanel();
			this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
			this.flowBotonesIzq = new System.Windows.Forms.FlowLayoutPanel();
			this.btnSeleccionar = new Controles.IxraLix.DaltaVia_WinForms();
			this.pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridIntervinientes)).BeginInit();
			this.pnlFiltros.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.pnlFiltroTipo.SuspendLayout();
			this.pnlBotoneraInf.SuspendLayout();
			this.flowBotonesDer.SuspendLayout();
			this.flowBotonesIzq.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlPrincipal
			// 
			this.pnlPrincipal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
			this.pnlPrincipal.Controls.Add(this.gridIntervinientes);
			this.pnlPrincipal.Controls.Add(this.pnlFiltros);
			this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlPrincipal.Location = new System.Drawing.Point(10, 10);
			this.pnlPrincipal.Name = "pnlPrincipal";
			this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(1);
			this.pnlPrincipal.Size = new System.Drawing.Size(826, 492);
			this.pnlPrincipal.TabIndex = 0;
			// 
			// gridIntervinientes
			// 
			this.gridIntervinientes.AllowUserToAddRows = false;
			this.gridIntervinientes.AllowUserToDeleteRows = false;
			this.gridIntervinientes.AllowUserToOrderColumns = true;
			this.gridIntervinientes.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
			this.gridIntervinientes.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.gridIntervinientes.AutoAdjustColumnsWidthToGridWidth = false;
			this.gridIntervinientes.BackgroundColor = System.Drawing.Color.White;
			this.gridIntervinientes.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridIntervinientes.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.gridIntervinientes.ClaveRegistro = "devenv\\Form\\garraNix1";
			this.gridIntervinientes.Columnas = null;
			this.gridIntervinientes.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Ninguna;
			this.gridIntervinientes.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.gridIntervinientes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.gridIntervinientes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridIntervinientes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridIntervinientes.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
			this.gridIntervinientes.Location = new System.Drawing.Point(1, 35);
			this.gridIntervinientes.MultiSelect = false;
			this.gridIntervinientes.Name = "gridIntervinientes";
			this.gridIntervinientes.NombreColumnaPrincipal = "";
			this.gridIntervinientes.ReadOnly = true;
			this.gridIntervinientes.RowHeadersVisible = false;
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
			this.gridIntervinientes.RowsDefaultCellStyle = dataGridViewCellStyle3;
			this.gridIntervinientes.RowTemplate.Height = 30;
			this.gridIntervinientes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gridIntervinientes.Size = new System.Drawing.Size(824, 456);
			this.gridIntervinientes.StandardTab = true;
			this.gridIntervinientes.TabIndex = 1;
			// 
			// pnlFiltros
			// 
			this.pnlFiltros.BackColor = System.Drawing.SystemColors.Control;
			this.pnlFiltros.Controls.Add(this.pictureBox1);
			this.pnlFiltros.Controls.Add(this.pnlFiltro);
			this.pnlFiltros.Controls.Add(this.pnlFiltroTipo);
			this.pnlFiltros.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlFiltros.Location = new System.Drawing.Point(1, 1);
			this.pnlFiltros.Name = "pnlFiltros";
			this.pnlFiltros.Size = new System.Drawing.Size(824, 34);
			this.pnlFiltros.TabIndex = 0;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Default;
			this.pictureBox1.Image = global::Comun.Properties.Resources.buscar2;
			this.pictureBox1.Location = new System.Drawing.Point(14, 5);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(24, 24);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 25;
			this.pictureBox1.TabStop = false;
			// 
			// pnlFiltro
			// 
			this.pnlFiltro.BackColor = System.Drawing.Color.White;
			this.pnlFiltro.CamposSinConsultaAparte = ((System.Collections.Generic.List<string>)(resources.GetObject("pnlFiltro.CamposSinConsultaAparte")));
			this.pnlFiltro.ClaveFiltro = null;
			this.pnlFiltro.ClaveRegistro = null;
			this.pnlFiltro.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlFiltro.EtiquetaFiltroConsultaAdicional = null;
			this.pnlFiltro.FechaDesde = new System.DateTime(((long)(0)));
			this.pnlFiltro.FechaHasta = new System.DateTime(((long)(0)));
			this.pnlFiltro.FiltroCuerpoDocumento = false;
			this.pnlFiltro.FiltroFechaCampoChequeadoSiNoHayClaveRegistro = null;
			this.pnlFiltro.FiltroFechasFuturas = false;
			this.pnlFiltro.FiltrosBuscarEtiqueta = "";
			this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
			this.pnlFiltro.Instancia = null;
			this.pnlFiltro.ListaFiltroConsultaAdicional = null;
			this.pnlFiltro.Location = new System.Drawing.Point(0, 0);
			this.pnlFiltro.MostrarTodosFiltroFechas = true;
			this.pnlFiltro.Name = "pnlFiltro";
			this.pnlFiltro.NumEmpresa = 0;
			this.pnlFiltro.Operador = null;
			this.pnlFiltro.Padding = new System.Windows.Forms.Padding(1);
			this.pnlFiltro.Size = new System.Drawing.Size(597, 34);
			this.pnlFiltro.SubClaveFiltro = null;
			this.pnlFiltro.TabIndex = 0;
			this.pnlFiltro.TextoBusquedaDocumento = null;
			this.pnlFiltro.VerBotonTipoSeleccion = true;
			// 
			// pnlFiltroTipo
			// 
			this.pnlFiltroTipo.BackColor = System.Drawing.SystemColors.Window;
			this.pnlFiltroTipo.Controls.Add(this.lblTipo);
			this.pnlFiltroTipo.Controls.Add(this.cmbTipoInterviniente);
			this.pnlFiltroTipo.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlFiltroTipo.Location = new System.Drawing.Point(597, 0);
			this.pnlFiltroTipo.MinimumSize = new System.Drawing.Size(163, 35);
			this.pnlFiltroTipo.Name = "pnlFiltroTipo";
			this.pnlFiltroTipo.Size = new System.Drawing.Size(227, 35);
			this.pnlFiltroTipo.TabIndex = 2;
			// 
			// lblTipo
			// 
			this.lblTipo.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblTipo.AutoSize = true;
			this.lblTipo.BackColor = System.Drawing.SystemColors.Window;
			this.lblTipo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTipo.Location = new System.Drawing.Point(1, 11);
			this.lblTipo.Name = "lblTipo";
			this.lblTipo.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.lblTipo.Size = new System.Drawing.Size(107, 13);
			this.lblTipo.TabIndex = 0;
			this.lblTipo.Text = "Tipo Interviniente";
			this.lblTipo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbTipoInterviniente
			// 
			this.cmbTipoInterviniente.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.cmbTipoInterviniente.AutoHideBorder = false;
			this.cmbTipoInterviniente.BackColor = System.Drawing.SystemColors.Window;
			this.cmbTipoInterviniente.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.cmbTipoInterviniente.ColumnasQueOcupa = 0;
			this.cmbTipoInterviniente.Etiqueta = "";
			this.cmbTipoInterviniente.FilasQueOcupa = 0;
			this.cmbTipoInterviniente.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.cmbTipoInterviniente.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.cmbTipoInterviniente.Location = new System.Drawing.Point(106, -14);
			this.cmbTipoInterviniente.MaxLength = 0;
			this.cmbTipoInterviniente.MinimumSize = new System.Drawing.Size(0, 43);
			this.cmbTipoInterviniente.Name = "cmbTipoInterviniente";
			this.cmbTipoInterviniente.Size = new System.Drawing.Size(112, 43);
			this.cmbTipoInterviniente.SoloLectura = false;
			this.cmbTipoInterviniente.TabIndex = 1;
			this.cmbTipoInterviniente.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.combo;
			this.cmbTipoInterviniente.Valor = "";
			// 
			// pnlBotoneraInf
			// 
			this.pnlBotoneraInf.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnlBotoneraInf.BackColor = System.Drawing.Color.White;
			this.pnlBotoneraInf.Controls.Add(this.flowBotonesDer);
			this.pnlBotoneraInf.Controls.Add(this.flowBotonesIzq);
			this.pnlBotoneraInf.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBotoneraInf.Location = new System.Drawing.Point(10, 502);
			this.pnlBotoneraInf.Name = "pnlBotoneraInf";
			this.pnlBotoneraInf.Size = new System.Drawing.Size(826, 49);
			this.pnlBotoneraInf.TabIndex = 2;
			// 
			// flowBotonesDer
			// 
			this.flowBotonesDer.Controls.Add(this.btnCancelar);
			this.flowBotonesDer.Dock = System.Windows.Forms.DockStyle.Right;
			this.flowBotonesDer.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.flowBotonesDer.Location = new System.Drawing.Point(626, 0);
			this.flowBotonesDer.Name = "flowBotonesDer";
			this.flowBotonesDer.Size = new System.Drawing.Size(200, 49);
			this.flowBotonesDer.TabIndex = 2;
			// 
			// btnCancelar
			// 
			this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCancelar.ForeColor = System.Drawing.Color.White;
			this.btnCancelar.Location = new System.Drawing.Point(106, 3);
			this.btnCancelar.Name = "btnCancelar";
			this.btnCancelar.Size = new System.Drawing.Size(91, 40);
			this.btnCancelar.TabIndex = 1;
			this.btnCancelar.Text = "Sa&lir";
			this.btnCancelar.UseVisualStyleBackColor = false;
			this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
			// 
			// flowBotonesIzq
			// 
			this.flowBotonesIzq.Controls.Add(this.btnSeleccionar);
			this.flowBotonesIzq.Dock = System.Windows.Forms.DockStyle.Left;
			this.flowBotonesIzq.Location = new System.Drawing.Point(0, 0);
			this.flowBotonesIzq.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.flowBotonesIzq.Name = "flowBotonesIzq";
			this.flowBotonesIzq.Size = new System.Drawing.Size(620, 49);
			this.flowBotonesIzq.TabIndex = 0;
			// 
			// btnSeleccionar
			// 
			this.btnSeleccionar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnSeleccionar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnSeleccionar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSeleccionar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSeleccionar.ForeColor = System.Drawing.Color.White;
			this.btnSeleccionar.Location = new System.Drawing.Point(3, 3);
			this.btnSeleccionar.Name = "btnSeleccionar";
			this.btnSeleccionar.Size = new System.Drawing.Size(90, 40);
			this.btnSeleccionar.TabIndex = 4;
			this.btnSeleccionar.Text = "&Seleccionar";
			this.btnSeleccionar.UseVisualStyleBackColor = false;
			this.btnSeleccionar.Click += new System.EventHandler(this.btnSeleccionar_Click);
			// 
			// frmSeleccionarInterviniente
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnCancelar;
			this.ClientSize = new System.Drawing.Size(846, 561);
			this.Controls.Add(this.pnlPrincipal);
			this.Controls.Add(this.pnlBotoneraInf);
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(862, 550);
			this.Name = "frmSeleccionarInterviniente";
			this.Padding = new System.Windows.Forms.Padding(10);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Seleccionar Interviniente";
			this.Load += new System.EventHandler(this.frmSelInterviniente_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSelInterviniente_KeyDown);
			this.pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridIntervinientes)).EndInit();
			this.pnlFiltros.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.pnlFiltroTipo.ResumeLayout(false);
			this.pnlFiltroTipo.PerformLayout();
			this.pnlBotoneraInf.ResumeLayout(false);
			this.flowBotonesDer.ResumeLayout(false);
			this.flowBotonesIzq.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
		private System.Windows.Forms.Panel pnlPrincipal;
        private System.Windows.Forms.Panel pnlBotoneraInf;
        private Controles.IxraLix.DaltaVia_WinForms btnSeleccionar;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
		private System.Windows.Forms.FlowLayoutPanel flowBotonesIzq;
		private System.Windows.Forms.FlowLayoutPanel flowBotonesDer;
		private System.Windows.Forms.Panel pnlFiltros;
		private Comun.pnlFiltro pnlFiltro;
		private System.Windows.Forms.Panel pnlFiltroTipo;
		private System.Windows.Forms.Label lblTipo;
		public Controles.MNCampo cmbTipoInterviniente;
		private Controles.IxraLix.GarraNix gridIntervinientes;
		private System.Windows.Forms.PictureBox pictureBox1;
	}
}
