namespace Comun.Evaluaciones
{
    partial class frmControlEvaluaciones
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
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
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmControlEvaluaciones));
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotonera = new System.Windows.Forms.Panel();
            this.btnImprimir = new Controles.IxraLix.MNSplitButton();
            this.menuImprimir = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuImprimirCalificacionesCurso = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImprimirCalificacionesCursoPorAlumno = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImprimirPlantillaWord = new System.Windows.Forms.ToolStripMenuItem();
            this.contenedorGeneral = new System.Windows.Forms.SplitContainer();
            this.pnlControlEvaluaciones = new Expedientes.Paneles.pnlControlEvaluaciones();
            this.splitVertical = new System.Windows.Forms.SplitContainer();
            this.splitHorizontal = new System.Windows.Forms.SplitContainer();
            this.pnlFiltroMultiple = new pnlFiltroMultiple();
            this.mnGridSeleccion = new Controles.IxraLix.GarraNix();
            this.pnlSeparador = new System.Windows.Forms.Panel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlBotonera.SuspendLayout();
            this.menuImprimir.SuspendLayout();
            this.contenedorGeneral.Panel1.SuspendLayout();
            this.contenedorGeneral.Panel2.SuspendLayout();
            this.contenedorGeneral.SuspendLayout();
            this.splitVertical.Panel1.SuspendLayout();
            this.splitVertical.Panel2.SuspendLayout();
            this.splitVertical.SuspendLayout();
            this.splitHorizontal.Panel1.SuspendLayout();
            this.splitHorizontal.Panel2.SuspendLayout();
            this.splitHorizontal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mnGridSeleccion)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(458, 9);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 4;
            this.btnCancelar.Text = "&Salir";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.Controls.Add(this.btnImprimir);
            this.pnlBotonera.Controls.Add(this.btnCancelar);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBotonera.Location = new System.Drawing.Point(0, 0);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(559, 61);
            this.pnlBotonera.TabIndex = 14;
            // 
            // btnImprimir
            // 
            this.btnImprimir.AllButtonAsSplitRegion = false;
            this.btnImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnImprimir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnImprimir.ContextMenuStrip = this.menuImprimir;
            this.btnImprimir.FlatAppearance.BorderSize = 0;
            this.btnImprimir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnImprimir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnImprimir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImprimir.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImprimir.ForeColor = System.Drawing.Color.White;
            this.btnImprimir.Image = null;
            this.btnImprimir.Location = new System.Drawing.Point(11, 9);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(90, 40);
            this.btnImprimir.SplitMenuStrip = this.menuImprimir;
            this.btnImprimir.TabIndex = 5;
            this.btnImprimir.Text = "&Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = true;
            // 
            // menuImprimir
            // 
            this.menuImprimir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.menuImprimir.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuImprimirCalificacionesCurso,
            this.mnuImprimirCalificacionesCursoPorAlumno,
            this.mnuImprimirPlantillaWord});
            this.menuImprimir.Name = "menuFavoritos";
            this.menuImprimir.Size = new System.Drawing.Size(264, 70);
            // 
            // mnuImprimirCalificacionesCurso
            // 
            this.mnuImprimirCalificacionesCurso.Name = "mnuImprimirCalificacionesCurso";
            this.mnuImprimirCalificacionesCurso.Size = new System.Drawing.Size(263, 22);
            this.mnuImprimirCalificacionesCurso.Text = "Calificaciones del curso";
            this.mnuImprimirCalificacionesCurso.Click += new System.EventHandler(this.mnuImprimirCalificacionesCurso_Click);
            // 
            // mnuImprimirCalificacionesCursoPorAlumno
            // 
            this.mnuImprimirCalificacionesCursoPorAlumno.Name = "mnuImprimirCalificacionesCursoPorAlumno";
            this.mnuImprimirCalificacionesCursoPorAlumno.Size = new System.Drawing.Size(263, 22);
            this.mnuImprimirCalificacionesCursoPorAlumno.Text = "Calificaciones del curso por alumno";
            this.mnuImprimirCalificacionesCursoPorAlumno.Click += new System.EventHandler(this.mnuImprimirCalificacionesCursoPorAlumno_Click);
            // 
            // mnuImprimirPlantillaWord
            // 
            this.mnuImprimirPlantillaWord.Name = "mnuImprimirPlantillaWord";
            this.mnuImprimirPlantillaWord.Size = new System.Drawing.Size(263, 22);
            this.mnuImprimirPlantillaWord.Text = "Imprimir con plantilla Word";
            this.mnuImprimirPlantillaWord.Click += new System.EventHandler(this.mnuImprimirPlantillaWord_Click);
            // 
            // contenedorGeneral
            // 
            this.contenedorGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contenedorGeneral.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.contenedorGeneral.Location = new System.Drawing.Point(3, 3);
            this.contenedorGeneral.Name = "contenedorGeneral";
            this.contenedorGeneral.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // contenedorGeneral.Panel1
            // 
            this.contenedorGeneral.Panel1.Controls.Add(this.pnlControlEvaluaciones);
            // 
            // contenedorGeneral.Panel2
            // 
            this.contenedorGeneral.Panel2.Controls.Add(this.pnlBotonera);
            this.contenedorGeneral.Size = new System.Drawing.Size(559, 715);
            this.contenedorGeneral.SplitterDistance = 650;
            this.contenedorGeneral.TabIndex = 15;
            // 
            // pnlControlEvaluaciones
            // 
            this.pnlControlEvaluaciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControlEvaluaciones.Location = new System.Drawing.Point(0, 0);
            this.pnlControlEvaluaciones.MinimumSize = new System.Drawing.Size(100, 100);
            this.pnlControlEvaluaciones.Name = "pnlControlEvaluaciones";
            this.pnlControlEvaluaciones.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.pnlControlEvaluaciones.Size = new System.Drawing.Size(559, 650);
            this.pnlControlEvaluaciones.TabIndex = 0;
            // 
            // splitVertical
            // 
            this.splitVertical.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitVertical.Location = new System.Drawing.Point(0, 0);
            this.splitVertical.Name = "splitVertical";
            // 
            // splitVertical.Panel1
            // 
            this.splitVertical.Panel1.Controls.Add(this.splitHorizontal);
            this.splitVertical.Panel1.Padding = new System.Windows.Forms.Padding(3, 3, 0, 3);
            // 
            // splitVertical.Panel2
            // 
            this.splitVertical.Panel2.Controls.Add(this.pnlSeparador);
            this.splitVertical.Panel2.Controls.Add(this.contenedorGeneral);
            this.splitVertical.Panel2.Padding = new System.Windows.Forms.Padding(3);
            this.splitVertical.Size = new System.Drawing.Size(995, 721);
            this.splitVertical.SplitterDistance = 426;
            this.splitVertical.TabIndex = 0;
            // 
            // splitHorizontal
            // 
            this.splitHorizontal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitHorizontal.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitHorizontal.IsSplitterFixed = true;
            this.splitHorizontal.Location = new System.Drawing.Point(3, 3);
            this.splitHorizontal.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.splitHorizontal.Name = "splitHorizontal";
            this.splitHorizontal.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitHorizontal.Panel1
            // 
            this.splitHorizontal.Panel1.Controls.Add(this.pnlFiltroMultiple);
            this.splitHorizontal.Panel1.Padding = new System.Windows.Forms.Padding(3, 5, 0, 2);
            // 
            // splitHorizontal.Panel2
            // 
            this.splitHorizontal.Panel2.Controls.Add(this.mnGridSeleccion);
            this.splitHorizontal.Panel2.Padding = new System.Windows.Forms.Padding(3, 2, 0, 0);
            this.splitHorizontal.Size = new System.Drawing.Size(423, 715);
            this.splitHorizontal.SplitterDistance = 42;
            this.splitHorizontal.TabIndex = 1;
            // 
            // pnlFiltroMultiple
            // 
            this.pnlFiltroMultiple.BackColor = System.Drawing.Color.White;
            this.pnlFiltroMultiple.ClaveFiltro = null;
            this.pnlFiltroMultiple.ClaveRegistro = null;
            this.pnlFiltroMultiple.Diseño = pnlFiltro.EDiseño.Compacto;
            this.pnlFiltroMultiple.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFiltroMultiple.EtiquetaFiltroConsultaAdicional = null;
            this.pnlFiltroMultiple.FiltroFechaCampo = null;
            this.pnlFiltroMultiple.FiltroPersonalizable = false;
            this.pnlFiltroMultiple.FiltrosBuscar = null;
            this.pnlFiltroMultiple.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltroMultiple.FiltrosConsulta = null;
            this.pnlFiltroMultiple.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltroMultiple.FiltrosFecha = null;
            this.pnlFiltroMultiple.Instancia = null;
            this.pnlFiltroMultiple.ListaFiltroConsultaAdicional = null;
            this.pnlFiltroMultiple.Location = new System.Drawing.Point(3, 5);
            this.pnlFiltroMultiple.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFiltroMultiple.Name = "pnlFiltroMultiple";
            this.pnlFiltroMultiple.NumEmpresa = 0;
            this.pnlFiltroMultiple.Operador = null;
            this.pnlFiltroMultiple.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.pnlFiltroMultiple.Size = new System.Drawing.Size(420, 35);
            this.pnlFiltroMultiple.SubClaveFiltro = null;
            this.pnlFiltroMultiple.TabIndex = 0;
            // 
            // mnGridSeleccion
            // 
            this.mnGridSeleccion.AllowUserToAddRows = false;
            this.mnGridSeleccion.AllowUserToDeleteRows = false;
            this.mnGridSeleccion.AllowUserToOrderColumns = true;
            this.mnGridSeleccion.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.mnGridSeleccion.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.mnGridSeleccion.AutoAdjustColumnsWidthToGridWidth = false;
            this.mnGridSeleccion.BackgroundColor = System.Drawing.Color.White;
            this.mnGridSeleccion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mnGridSeleccion.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.mnGridSeleccion.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.mnGridSeleccion.Columnas = null;
            this.mnGridSeleccion.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.PUEDE_REORDENAR_Y_AGRUPAR_Y_OCULTAR_COLUMNAS;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.mnGridSeleccion.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.mnGridSeleccion.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mnGridSeleccion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnGridSeleccion.Location = new System.Drawing.Point(3, 2);
            this.mnGridSeleccion.MultiSelect = false;
            this.mnGridSeleccion.Name = "mnGridSeleccion";
            this.mnGridSeleccion.NombreColumnaPrincipal = "";
            this.mnGridSeleccion.ReadOnly = true;
            this.mnGridSeleccion.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.mnGridSeleccion.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.mnGridSeleccion.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mnGridSeleccion.Size = new System.Drawing.Size(420, 667);
            this.mnGridSeleccion.StandardTab = true;
            this.mnGridSeleccion.TabIndex = 0;
            this.mnGridSeleccion.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.mnGridSeleccion_CellDoubleClick);
            this.mnGridSeleccion.SelectionChanged += new System.EventHandler(this.mnGridSeleccion_SelectionChanged);
            // 
            // pnlSeparador
            // 
            this.pnlSeparador.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.pnlSeparador.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSeparador.Location = new System.Drawing.Point(3, 3);
            this.pnlSeparador.Name = "pnlSeparador";
            this.pnlSeparador.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.pnlSeparador.Size = new System.Drawing.Size(5, 715);
            this.pnlSeparador.TabIndex = 23;
            // 
            // frmControlEvaluaciones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(995, 721);
            this.Controls.Add(this.splitVertical);
            this.GuardarEstadoVentana = Controles.IxraLix.LorreVik.eGuardarEstado.POSICION_TAMAÑO;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(870, 580);
            this.Name = "frmControlEvaluaciones";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Calificaciones";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmControlEvaluacionesExpediente_FormClosed);
            this.pnlBotonera.ResumeLayout(false);
            this.menuImprimir.ResumeLayout(false);
            this.contenedorGeneral.Panel1.ResumeLayout(false);
            this.contenedorGeneral.Panel2.ResumeLayout(false);
            this.contenedorGeneral.ResumeLayout(false);
            this.splitVertical.Panel1.ResumeLayout(false);
            this.splitVertical.Panel2.ResumeLayout(false);
            this.splitVertical.ResumeLayout(false);
            this.splitHorizontal.Panel1.ResumeLayout(false);
            this.splitHorizontal.Panel2.ResumeLayout(false);
            this.splitHorizontal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mnGridSeleccion)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.GarraNix mnGridSeleccion;
        private System.Windows.Forms.Panel pnlBotonera;
        private System.Windows.Forms.SplitContainer contenedorGeneral;
        private Controles.IxraLix.MNSplitButton btnImprimir;
        private System.Windows.Forms.ContextMenuStrip menuImprimir;
        private System.Windows.Forms.ToolStripMenuItem mnuImprimirCalificacionesCurso;
        private System.Windows.Forms.ToolStripMenuItem mnuImprimirCalificacionesCursoPorAlumno;
        private System.Windows.Forms.ToolStripMenuItem mnuImprimirPlantillaWord;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Panel pnlSeparador;
        private System.Windows.Forms.SplitContainer splitVertical;
        private Expedientes.Paneles.pnlControlEvaluaciones pnlControlEvaluaciones;
        private pnlFiltroMultiple pnlFiltroMultiple;
        private System.Windows.Forms.SplitContainer splitHorizontal;
    }
}
