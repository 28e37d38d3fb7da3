namespace Comun.Cuentas
{
    partial class frmCuentasContables
    {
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlContenido = new Controles.IxraLix.MNPanel();
            this.grid = new Controles.IxraLix.GarraNix();
            this.pnlSuperior = new Controles.IxraLix.MNPanel();
            this.pnlFiltro = new pnlFiltro();
            this.pnlOpciones = new Controles.IxraLix.MNPanel();
            this.btnVistaSeleccionMultiple = new System.Windows.Forms.PictureBox();
            this.btnVistaListado = new System.Windows.Forms.PictureBox();
            this.pnlBotones = new Controles.IxraLix.MNFlowLayoutPanel();
            this.btnAlta = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBaja = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnExcel = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnIrAlMayor = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnOpciones = new Controles.IxraLix.MNSplitButton();
            this.mnuOpciones = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuImportarCuentasPGC = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImportarCuentasOtroEjercicio = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDepuracion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuActualizarCampo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDepurarCampoVigente = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlContenido.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.pnlSuperior.SuspendLayout();
            this.pnlOpciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaSeleccionMultiple)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaListado)).BeginInit();
            this.pnlBotones.SuspendLayout();
            this.mnuOpciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.Add(this.grid);
            this.pnlContenido.Controls.Add(this.pnlSuperior);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(10, 10);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Padding = new System.Windows.Forms.Padding(1);
            this.pnlContenido.Size = new System.Drawing.Size(764, 486);
            this.pnlContenido.TabIndex = 0;
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToOrderColumns = true;
            this.grid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.grid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.grid.AutoAdjustColumnsWidthToGridWidth = false;
            this.grid.BackgroundColor = System.Drawing.Color.White;
            this.grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.grid.ClaveRegistro = "Cuentas\\ListadoCuentas\\Grid";
            this.grid.Columnas = null;
            this.grid.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Si;
            this.grid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.grid.Location = new System.Drawing.Point(1, 39);
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.NombreColumnaPrincipal = "";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.grid.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.grid.RowTemplate.Height = 30;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new System.Drawing.Size(762, 446);
            this.grid.StandardTab = true;
            this.grid.TabIndex = 1;
            this.grid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            this.grid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grid_CellFormatting);
            // 
            // pnlSuperior
            // 
            this.pnlSuperior.Controls.Add(this.pnlFiltro);
            this.pnlSuperior.Controls.Add(this.pnlOpciones);
            this.pnlSuperior.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSuperior.Location = new System.Drawing.Point(1, 1);
            this.pnlSuperior.Name = "pnlSuperior";
            this.pnlSuperior.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.pnlSuperior.Size = new System.Drawing.Size(762, 38);
            this.pnlSuperior.TabIndex = 0;
            // 
            // pnlFiltro
            // 
            this.pnlFiltro.CamposSinConsultaAparte = null;
            this.pnlFiltro.cargarDatosPerso = true;
            this.pnlFiltro.ClaveFiltro = "Cuentas\\ListadoCuentas\\Filtros";
            this.pnlFiltro.ClaveRegistro = "Cuentas\\ListadoCuentas";
            this.pnlFiltro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFiltro.EtiquetaFiltroConsultaAdicional = null;
            this.pnlFiltro.FechaDesde = new System.DateTime(((long)(0)));
            this.pnlFiltro.FechaHasta = new System.DateTime(((long)(0)));
            this.pnlFiltro.FiltroCuerpoDocumento = false;
            this.pnlFiltro.FiltroFechaCampoChequeadoSiNoHayClaveRegistro = null;
            this.pnlFiltro.FiltroFechasFuturas = false;
            this.pnlFiltro.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltro.Instancia = null;
            this.pnlFiltro.ListaFiltroConsultaAdicional = null;
            this.pnlFiltro.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltro.MostrarTodosFiltroFechas = true;
            this.pnlFiltro.Name = "pnlFiltro";
            this.pnlFiltro.NumEmpresa = 0;
            this.pnlFiltro.Operador = null;
            this.pnlFiltro.Size = new System.Drawing.Size(692, 37);
            this.pnlFiltro.SubClaveFiltro = null;
            this.pnlFiltro.TabIndex = 0;
            this.pnlFiltro.TextoBusquedaDocumento = null;
            // 
            // pnlOpciones
            // 
            this.pnlOpciones.Controls.Add(this.btnVistaSeleccionMultiple);
            this.pnlOpciones.Controls.Add(this.btnVistaListado);
            this.pnlOpciones.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlOpciones.Location = new System.Drawing.Point(692, 0);
            this.pnlOpciones.Name = "pnlOpciones";
            this.pnlOpciones.OcultarBorde = true;
            this.pnlOpciones.Size = new System.Drawing.Size(70, 37);
            this.pnlOpciones.TabIndex = 1;
            // 
            // btnVistaSeleccionMultiple
            // 
            this.btnVistaSeleccionMultiple.Image = global::Comun.Properties.Resources.vista_checks;
            this.btnVistaSeleccionMultiple.Location = new System.Drawing.Point(37, 4);
            this.btnVistaSeleccionMultiple.Name = "btnVistaSeleccionMultiple";
            this.btnVistaSeleccionMultiple.Size = new System.Drawing.Size(24, 24);
            this.btnVistaSeleccionMultiple.TabIndex = 3;
            this.btnVistaSeleccionMultiple.TabStop = false;
            this.btnVistaSeleccionMultiple.Click += new System.EventHandler(this.btnVistaSeleccionMultiple_Click);
            // 
            // btnVistaListado
            // 
            this.btnVistaListado.Image = global::Comun.Properties.Resources.vista_rejilla_verde;
            this.btnVistaListado.Location = new System.Drawing.Point(8, 4);
            this.btnVistaListado.Name = "btnVistaListado";
            this.btnVistaListado.Size = new System.Drawing.Size(24, 24);
            this.btnVistaListado.TabIndex = 2;
            this.btnVistaListado.TabStop = false;
            this.btnVistaListado.Click += new System.EventHandler(this.btnVistaListado_Click);
            // 
            // pnlBotones
            // 
            this.pnlBotones.BackColor = System.Drawing.Color.White;
            this.pnlBotones.Controls.Add(this.btnAlta);
            this.pnlBotones.Controls.Add(this.btnBaja);
            this.pnlBotones.Controls.Add(this.btnModificar);
            this.pnlBotones.Controls.Add(this.btnExcel);
            this.pnlBotones.Controls.Add(this.btnIrAlMayor);
            this.pnlBotones.Controls.Add(this.btnOpciones);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(10, 496);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlBotones.Size = new System.Drawing.Size(764, 55);
            this.pnlBotones.TabIndex = 1;
            // 
            // btnAlta
            // 
            this.btnAlta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAlta.FlatAppearance.BorderSize = 0;
            this.btnAlta.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAlta.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAlta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlta.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAlta.ForeColor = System.Drawing.Color.White;
            this.btnAlta.Location = new System.Drawing.Point(3, 13);
            this.btnAlta.Name = "btnAlta";
            this.btnAlta.Size = new System.Drawing.Size(90, 40);
            this.btnAlta.TabIndex = 5;
            this.btnAlta.Text = "&Alta";
            this.btnAlta.UseVisualStyleBackColor = true;
            this.btnAlta.Click += new System.EventHandler(this.btnAlta_Click);
            // 
            // btnBaja
            // 
            this.btnBaja.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnBaja.FlatAppearance.BorderSize = 0;
            this.btnBaja.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnBaja.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnBaja.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBaja.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBaja.ForeColor = System.Drawing.Color.White;
            this.btnBaja.Location = new System.Drawing.Point(99, 13);
            this.btnBaja.Name = "btnBaja";
            this.btnBaja.Size = new System.Drawing.Size(90, 40);
            this.btnBaja.TabIndex = 6;
            this.btnBaja.Text = "&Baja";
            this.btnBaja.UseVisualStyleBackColor = true;
            this.btnBaja.Click += new System.EventHandler(this.btnBaja_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnModificar.FlatAppearance.BorderSize = 0;
            this.btnModificar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnModificar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnModificar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificar.ForeColor = System.Drawing.Color.White;
            this.btnModificar.Location = new System.Drawing.Point(195, 13);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(90, 40);
            this.btnModificar.TabIndex = 11;
            this.btnModificar.Text = "&Modificar";
            this.btnModificar.UseVisualStyleBackColor = true;
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnExcel
            // 
            this.btnExcel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnExcel.FlatAppearance.BorderSize = 0;
            this.btnExcel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnExcel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnExcel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExcel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExcel.ForeColor = System.Drawing.Color.White;
            this.btnExcel.Location = new System.Drawing.Point(291, 13);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(90, 40);
            this.btnExcel.TabIndex = 12;
            this.btnExcel.Text = "&Excel";
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // btnIrAlMayor
            // 
            this.btnIrAlMayor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnIrAlMayor.FlatAppearance.BorderSize = 0;
            this.btnIrAlMayor.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnIrAlMayor.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnIrAlMayor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIrAlMayor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIrAlMayor.ForeColor = System.Drawing.Color.White;
            this.btnIrAlMayor.Location = new System.Drawing.Point(387, 13);
            this.btnIrAlMayor.Name = "btnIrAlMayor";
            this.btnIrAlMayor.Size = new System.Drawing.Size(90, 40);
            this.btnIrAlMayor.TabIndex = 13;
            this.btnIrAlMayor.Text = "Ir al &Mayor";
            this.btnIrAlMayor.UseVisualStyleBackColor = true;
            // 
            // btnOpciones
            // 
            this.btnOpciones.AllButtonAsSplitRegion = false;
            this.btnOpciones.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnOpciones.ContextMenuStrip = this.mnuOpciones;
            this.btnOpciones.FlatAppearance.BorderSize = 0;
            this.btnOpciones.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnOpciones.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnOpciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpciones.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOpciones.ForeColor = System.Drawing.Color.White;
            this.btnOpciones.Image = null;
            this.btnOpciones.Location = new System.Drawing.Point(483, 13);
            this.btnOpciones.Name = "btnOpciones";
            this.btnOpciones.Size = new System.Drawing.Size(90, 40);
            this.btnOpciones.SplitMenuStrip = this.mnuOpciones;
            this.btnOpciones.TabIndex = 10;
            this.btnOpciones.Text = "&Opciones";
            this.btnOpciones.UseVisualStyleBackColor = false;
            // 
            // mnuOpciones
            // 
            this.mnuOpciones.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuImportarCuentasPGC,
            this.mnuImportarCuentasOtroEjercicio,
            this.mnuDepuracion});
            this.mnuOpciones.Name = "mnuOpciones";
            this.mnuOpciones.Size = new System.Drawing.Size(255, 70);
            // 
            // mnuImportarCuentasPGC
            // 
            this.mnuImportarCuentasPGC.Name = "mnuImportarCuentasPGC";
            this.mnuImportarCuentasPGC.Size = new System.Drawing.Size(254, 22);
            this.mnuImportarCuentasPGC.Text = "Importar &Cuentas de PGC";
            this.mnuImportarCuentasPGC.Click += new System.EventHandler(this.mnuImportarCuentasPGC_Click);
            // 
            // mnuImportarCuentasOtroEjercicio
            // 
            this.mnuImportarCuentasOtroEjercicio.Name = "mnuImportarCuentasOtroEjercicio";
            this.mnuImportarCuentasOtroEjercicio.Size = new System.Drawing.Size(254, 22);
            this.mnuImportarCuentasOtroEjercicio.Text = "&Importar Cuentas de otro ejercicio";
            this.mnuImportarCuentasOtroEjercicio.Click += new System.EventHandler(this.mnuImportarCuentasOtroEjercicio_Click);
            // 
            // mnuDepuracion
            // 
            this.mnuDepuracion.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuActualizarCampo});
            this.mnuDepuracion.Name = "mnuDepuracion";
            this.mnuDepuracion.Size = new System.Drawing.Size(254, 22);
            this.mnuDepuracion.Text = "&Depuración";
            // 
            // mnuActualizarCampo
            // 
            this.mnuActualizarCampo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDepurarCampoVigente});
            this.mnuActualizarCampo.Name = "mnuActualizarCampo";
            this.mnuActualizarCampo.Size = new System.Drawing.Size(168, 22);
            this.mnuActualizarCampo.Text = "&Actualizar Campo";
            // 
            // mnuDepurarCampoVigente
            // 
            this.mnuDepurarCampoVigente.Name = "mnuDepurarCampoVigente";
            this.mnuDepurarCampoVigente.Size = new System.Drawing.Size(156, 22);
            this.mnuDepurarCampoVigente.Text = "Campo &Vigente";
            this.mnuDepurarCampoVigente.Click += new System.EventHandler(this.mnuDepurarCampoVigente_Click);
            // 
            // frmCuentasContables
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.pnlBotones);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "frmCuentasContables";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowIcon = false;
            this.Text = "Listado Cuentas Contables";
            this.Load += new System.EventHandler(this.frmCuentasContables_Load);
            this.pnlContenido.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.pnlSuperior.ResumeLayout(false);
            this.pnlOpciones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaSeleccionMultiple)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVistaListado)).EndInit();
            this.pnlBotones.ResumeLayout(false);
            this.mnuOpciones.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Controles.IxraLix.MNPanel pnlContenido;
        private Controles.IxraLix.MNPanel pnlSuperior;
        private pnlFiltro pnlFiltro;
        private Controles.IxraLix.MNPanel pnlOpciones;
        private Controles.IxraLix.MNFlowLayoutPanel pnlBotones;
        private System.Windows.Forms.PictureBox btnVistaListado;
        private System.Windows.Forms.PictureBox btnVistaSeleccionMultiple;
        private Controles.IxraLix.GarraNix grid;
        private Controles.IxraLix.DaltaVia_WinForms btnAlta;
        private Controles.IxraLix.DaltaVia_WinForms btnBaja;
        private Controles.IxraLix.MNSplitButton btnOpciones;
        private System.Windows.Forms.ContextMenuStrip mnuOpciones;
        private System.Windows.Forms.ToolStripMenuItem mnuImportarCuentasPGC;
        private System.Windows.Forms.ToolStripMenuItem mnuImportarCuentasOtroEjercicio;
        private System.Windows.Forms.ToolStripMenuItem mnuDepuracion;
        private System.Windows.Forms.ToolStripMenuItem mnuActualizarCampo;
        private System.Windows.Forms.ToolStripMenuItem mnuDepurarCampoVigente;
        private Controles.IxraLix.DaltaVia_WinForms btnModificar;
        private Controles.IxraLix.DaltaVia_WinForms btnExcel;
        private Controles.IxraLix.DaltaVia_WinForms btnIrAlMayor;
    }
}
