namespace Comun.Historial.CitaOnline
{
    partial class frmListaCitaOnline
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlContenido = new System.Windows.Forms.Panel();
            this.gridCitas = new Controles.IxraLix.GarraNix();
            this.pnlFiltro = new System.Windows.Forms.Panel();
            this.pnlFiltroMultiple = new Comun.pnlFiltroMultiple();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSoloRejilla = new System.Windows.Forms.PictureBox();
            this.btnActualizar = new System.Windows.Forms.PictureBox();
            this.btnSeleccionMultiple = new System.Windows.Forms.PictureBox();
            this.pnlInferior = new Controles.IxraLix.MNFlowLayoutPanel();
            this.btnAlta = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBaja = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnExcel = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnOpciones = new Controles.IxraLix.MNSplitButton();
            this.mnuOpciones = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.depurarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuActualizarUsu = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuActualizarDesc = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlContenido.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCitas)).BeginInit();
            this.pnlFiltro.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSoloRejilla)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnActualizar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSeleccionMultiple)).BeginInit();
            this.pnlInferior.SuspendLayout();
            this.mnuOpciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.Add(this.gridCitas);
            this.pnlContenido.Controls.Add(this.pnlFiltro);
            this.pnlContenido.Controls.Add(this.pnlInferior);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(0, 0);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Padding = new System.Windows.Forms.Padding(7);
            this.pnlContenido.Size = new System.Drawing.Size(755, 424);
            this.pnlContenido.TabIndex = 2;
            // 
            // gridCitas
            // 
            this.gridCitas.AllowUserToAddRows = false;
            this.gridCitas.AllowUserToDeleteRows = false;
            this.gridCitas.AllowUserToOrderColumns = true;
            this.gridCitas.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridCitas.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridCitas.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridCitas.BackgroundColor = System.Drawing.Color.White;
            this.gridCitas.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridCitas.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridCitas.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridCitas.Columnas = null;
            this.gridCitas.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.OrdenYAnchuraPorTipoUsuario;
            this.gridCitas.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridCitas.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridCitas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCitas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCitas.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.gridCitas.Location = new System.Drawing.Point(7, 43);
            this.gridCitas.MultiSelect = false;
            this.gridCitas.Name = "gridCitas";
            this.gridCitas.NombreColumnaPrincipal = "";
            this.gridCitas.ReadOnly = true;
            this.gridCitas.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridCitas.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridCitas.RowTemplate.Height = 30;
            this.gridCitas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridCitas.Size = new System.Drawing.Size(741, 321);
            this.gridCitas.StandardTab = true;
            this.gridCitas.TabIndex = 0;
            this.gridCitas.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridCitas_CellDoubleClick);
            // 
            // pnlFiltro
            // 
            this.pnlFiltro.Controls.Add(this.pnlFiltroMultiple);
            this.pnlFiltro.Controls.Add(this.panel1);
            this.pnlFiltro.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFiltro.Location = new System.Drawing.Point(7, 7);
            this.pnlFiltro.Name = "pnlFiltro";
            this.pnlFiltro.Size = new System.Drawing.Size(741, 36);
            this.pnlFiltro.TabIndex = 3;
            // 
            // pnlFiltroMultiple
            // 
            this.pnlFiltroMultiple.ClaveFiltro = null;
            this.pnlFiltroMultiple.ClaveRegistro = null;
            this.pnlFiltroMultiple.Diseño = Comun.pnlFiltro.EDiseño.Compacto;
            this.pnlFiltroMultiple.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFiltroMultiple.EtiquetaFiltroConsultaAdicional = null;
            this.pnlFiltroMultiple.FiltroFechaCampo = null;
            this.pnlFiltroMultiple.FiltroFechasFuturas = false;
            this.pnlFiltroMultiple.FiltroPersonalizable = false;
            this.pnlFiltroMultiple.FiltrosBuscar = null;
            this.pnlFiltroMultiple.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltroMultiple.FiltrosConsulta = null;
            this.pnlFiltroMultiple.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltroMultiple.FiltrosFecha = null;
            this.pnlFiltroMultiple.Instancia = null;
            this.pnlFiltroMultiple.ListaFiltroConsultaAdicional = null;
            this.pnlFiltroMultiple.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltroMultiple.Name = "pnlFiltroMultiple";
            this.pnlFiltroMultiple.NumEmpresa = 0;
            this.pnlFiltroMultiple.OcultarPeriodosFuturos = false;
            this.pnlFiltroMultiple.Operador = null;
            this.pnlFiltroMultiple.Size = new System.Drawing.Size(648, 36);
            this.pnlFiltroMultiple.SubClaveFiltro = null;
            this.pnlFiltroMultiple.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.btnSoloRejilla);
            this.panel1.Controls.Add(this.btnActualizar);
            this.panel1.Controls.Add(this.btnSeleccionMultiple);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(648, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(93, 36);
            this.panel1.TabIndex = 1;
            // 
            // btnSoloRejilla
            // 
            this.btnSoloRejilla.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSoloRejilla.Location = new System.Drawing.Point(5, 5);
            this.btnSoloRejilla.Margin = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.btnSoloRejilla.Name = "btnSoloRejilla";
            this.btnSoloRejilla.Size = new System.Drawing.Size(24, 25);
            this.btnSoloRejilla.TabIndex = 4;
            this.btnSoloRejilla.TabStop = false;
            this.btnSoloRejilla.Click += new System.EventHandler(this.btnSoloRejilla_Click);
            // 
            // btnActualizar
            // 
            this.btnActualizar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnActualizar.Location = new System.Drawing.Point(63, 5);
            this.btnActualizar.Margin = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.btnActualizar.Name = "btnActualizar";
            this.btnActualizar.Size = new System.Drawing.Size(24, 25);
            this.btnActualizar.TabIndex = 10;
            this.btnActualizar.TabStop = false;
            this.btnActualizar.Click += new System.EventHandler(this.btnActualizar_Click);
            // 
            // btnSeleccionMultiple
            // 
            this.btnSeleccionMultiple.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSeleccionMultiple.Location = new System.Drawing.Point(34, 5);
            this.btnSeleccionMultiple.Margin = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.btnSeleccionMultiple.Name = "btnSeleccionMultiple";
            this.btnSeleccionMultiple.Size = new System.Drawing.Size(24, 25);
            this.btnSeleccionMultiple.TabIndex = 6;
            this.btnSeleccionMultiple.TabStop = false;
            this.btnSeleccionMultiple.Click += new System.EventHandler(this.btnSeleccionMultiple_Click);
            // 
            // pnlInferior
            // 
            this.pnlInferior.BackColor = System.Drawing.Color.White;
            this.pnlInferior.Controls.Add(this.btnAlta);
            this.pnlInferior.Controls.Add(this.btnBaja);
            this.pnlInferior.Controls.Add(this.btnModificar);
            this.pnlInferior.Controls.Add(this.btnExcel);
            this.pnlInferior.Controls.Add(this.btnOpciones);
            this.pnlInferior.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlInferior.Location = new System.Drawing.Point(7, 364);
            this.pnlInferior.Name = "pnlInferior";
            this.pnlInferior.Size = new System.Drawing.Size(741, 53);
            this.pnlInferior.TabIndex = 1;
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
            this.btnAlta.Location = new System.Drawing.Point(3, 7);
            this.btnAlta.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.btnAlta.Name = "btnAlta";
            this.btnAlta.Size = new System.Drawing.Size(90, 40);
            this.btnAlta.TabIndex = 1;
            this.btnAlta.Text = "&Alta";
            this.btnAlta.UseVisualStyleBackColor = false;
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
            this.btnBaja.Location = new System.Drawing.Point(99, 7);
            this.btnBaja.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.btnBaja.Name = "btnBaja";
            this.btnBaja.Size = new System.Drawing.Size(90, 40);
            this.btnBaja.TabIndex = 2;
            this.btnBaja.Text = "&Baja";
            this.btnBaja.UseVisualStyleBackColor = false;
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
            this.btnModificar.Location = new System.Drawing.Point(195, 7);
            this.btnModificar.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(90, 40);
            this.btnModificar.TabIndex = 3;
            this.btnModificar.Text = "&Modificar";
            this.btnModificar.UseVisualStyleBackColor = false;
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
            this.btnExcel.Location = new System.Drawing.Point(291, 7);
            this.btnExcel.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(90, 40);
            this.btnExcel.TabIndex = 4;
            this.btnExcel.Text = "E&xcel";
            this.btnExcel.UseVisualStyleBackColor = false;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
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
            this.btnOpciones.Location = new System.Drawing.Point(387, 7);
            this.btnOpciones.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.btnOpciones.Name = "btnOpciones";
            this.btnOpciones.Size = new System.Drawing.Size(90, 40);
            this.btnOpciones.SplitMenuStrip = this.mnuOpciones;
            this.btnOpciones.TabIndex = 5;
            this.btnOpciones.Text = "&Opciones";
            this.btnOpciones.UseVisualStyleBackColor = false;
            // 
            // mnuOpciones
            // 
            this.mnuOpciones.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.depurarToolStripMenuItem});
            this.mnuOpciones.Name = "mnuOpciones";
            this.mnuOpciones.Size = new System.Drawing.Size(117, 26);
            // 
            // depurarToolStripMenuItem
            // 
            this.depurarToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuActualizarUsu,
            this.mnuActualizarDesc});
            this.depurarToolStripMenuItem.Name = "depurarToolStripMenuItem";
            this.depurarToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.depurarToolStripMenuItem.Text = "Depurar";
            // 
            // mnuActualizarUsu
            // 
            this.mnuActualizarUsu.Name = "mnuActualizarUsu";
            this.mnuActualizarUsu.Size = new System.Drawing.Size(169, 22);
            this.mnuActualizarUsu.Text = "Actualizar Usuario";
            this.mnuActualizarUsu.Click += new System.EventHandler(this.mnuActualizarUsu_Click);
            // 
            // mnuActualizarDesc
            // 
            this.mnuActualizarDesc.Name = "mnuActualizarDesc";
            this.mnuActualizarDesc.Size = new System.Drawing.Size(169, 22);
            this.mnuActualizarDesc.Text = "Actualizar Campo";
            this.mnuActualizarDesc.Click += new System.EventHandler(this.mnuActualizarDesc_Click);
            // 
            // frmListaCitaOnline
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(755, 424);
            this.Controls.Add(this.pnlContenido);
            this.MinimizeBox = false;
            this.Name = "frmListaCitaOnline";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cita Online";
            this.Load += new System.EventHandler(this.frmListaCitaOnline_Load);
            this.pnlContenido.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCitas)).EndInit();
            this.pnlFiltro.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSoloRejilla)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnActualizar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSeleccionMultiple)).EndInit();
            this.pnlInferior.ResumeLayout(false);
            this.mnuOpciones.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private Controles.IxraLix.GarraNix gridCitas;
        private Controles.IxraLix.MNFlowLayoutPanel pnlInferior;
        private Controles.IxraLix.DaltaVia_WinForms btnAlta;
        private Controles.IxraLix.DaltaVia_WinForms btnBaja;
        private Controles.IxraLix.DaltaVia_WinForms btnModificar;
        private Controles.IxraLix.DaltaVia_WinForms btnExcel;
        private Controles.IxraLix.MNSplitButton btnOpciones;
        private System.Windows.Forms.Panel pnlContenido;
        private System.Windows.Forms.Panel pnlFiltro;
        private Comun.pnlFiltroMultiple pnlFiltroMultiple;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox btnSoloRejilla;
        private System.Windows.Forms.PictureBox btnActualizar;
        private System.Windows.Forms.PictureBox btnSeleccionMultiple;
        private System.Windows.Forms.ContextMenuStrip mnuOpciones;
        private System.Windows.Forms.ToolStripMenuItem depurarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuActualizarUsu;
        private System.Windows.Forms.ToolStripMenuItem mnuActualizarDesc;
    }
}
