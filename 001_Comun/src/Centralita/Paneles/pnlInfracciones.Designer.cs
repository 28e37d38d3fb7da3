namespace Comun.Centralita.Paneles
{
    partial class pnlInfracciones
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

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Método necesario para admitir el Diseñador.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlFiltro1 = new pnlFiltro();
            this.pnlIndicadores = new Comun.Clientes.Paneles.pnlIndicadoresPie();
            this.pnlSuperior = new System.Windows.Forms.Panel();
            this.pnlOpciones = new System.Windows.Forms.Panel();
            this.btnActualizar = new System.Windows.Forms.PictureBox();
            this.pnlDatos = new System.Windows.Forms.Panel();
            this.gridDatos = new Controles.IxraLix.GarraNix();
            this.pnlSuperior.SuspendLayout();
            this.pnlOpciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnActualizar)).BeginInit();
            this.pnlDatos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDatos)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlFiltro1
            // 
            this.pnlFiltro1.CamposSinConsultaAparte = null;
            this.pnlFiltro1.cargarDatosPerso = true;
            this.pnlFiltro1.ClaveFiltro = null;
            this.pnlFiltro1.ClaveRegistro = null;
            this.pnlFiltro1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFiltro1.EtiquetaFiltroConsultaAdicional = null;
            this.pnlFiltro1.FechaDesde = new System.DateTime(((long)(0)));
            this.pnlFiltro1.FechaHasta = new System.DateTime(((long)(0)));
            this.pnlFiltro1.FiltroCuerpoDocumento = false;
            this.pnlFiltro1.FiltroFechaCampoChequeadoSiNoHayClaveRegistro = null;
            this.pnlFiltro1.FiltroFechasFuturas = false;
            this.pnlFiltro1.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltro1.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltro1.Instancia = null;
            this.pnlFiltro1.ListaFiltroConsultaAdicional = null;
            this.pnlFiltro1.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltro1.MostrarTodosFiltroFechas = true;
            this.pnlFiltro1.Name = "pnlFiltro1";
            this.pnlFiltro1.NumEmpresa = 0;
            this.pnlFiltro1.Operador = null;
            this.pnlFiltro1.Padding = new System.Windows.Forms.Padding(3);
            this.pnlFiltro1.Size = new System.Drawing.Size(543, 34);
            this.pnlFiltro1.SubClaveFiltro = null;
            this.pnlFiltro1.TabIndex = 4;
            this.pnlFiltro1.TextoBusquedaDocumento = null;
            // 
            // pnlIndicadores
            // 
            this.pnlIndicadores._OrientacionHorizontal = true;
            this.pnlIndicadores.BackColor = System.Drawing.SystemColors.Control;
            this.pnlIndicadores.CheckNombre = false;
            this.pnlIndicadores.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlIndicadores.Location = new System.Drawing.Point(0, 314);
            this.pnlIndicadores.Name = "pnlIndicadores";
            this.pnlIndicadores.OrientacionHorizontal = true;
            this.pnlIndicadores.Size = new System.Drawing.Size(571, 35);
            this.pnlIndicadores.TabIndex = 5;
            // 
            // pnlSuperior
            // 
            this.pnlSuperior.Controls.Add(this.pnlFiltro1);
            this.pnlSuperior.Controls.Add(this.pnlOpciones);
            this.pnlSuperior.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSuperior.Location = new System.Drawing.Point(0, 0);
            this.pnlSuperior.Name = "pnlSuperior";
            this.pnlSuperior.Size = new System.Drawing.Size(571, 34);
            this.pnlSuperior.TabIndex = 6;
            // 
            // pnlOpciones
            // 
            this.pnlOpciones.BackColor = System.Drawing.Color.White;
            this.pnlOpciones.Controls.Add(this.btnActualizar);
            this.pnlOpciones.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlOpciones.Location = new System.Drawing.Point(543, 0);
            this.pnlOpciones.Name = "pnlOpciones";
            this.pnlOpciones.Size = new System.Drawing.Size(28, 34);
            this.pnlOpciones.TabIndex = 7;
            // 
            // btnActualizar
            // 
            this.btnActualizar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnActualizar.Image = global::Comun.Properties.Resources.refrescar;
            this.btnActualizar.Location = new System.Drawing.Point(2, 7);
            this.btnActualizar.Margin = new System.Windows.Forms.Padding(6, 6, 0, 6);
            this.btnActualizar.Name = "btnActualizar";
            this.btnActualizar.Size = new System.Drawing.Size(24, 25);
            this.btnActualizar.TabIndex = 8;
            this.btnActualizar.TabStop = false;
            this.btnActualizar.Visible = false;
            this.btnActualizar.Click += new System.EventHandler(this.btnActualizar_Click);
            // 
            // pnlDatos
            // 
            this.pnlDatos.Controls.Add(this.gridDatos);
            this.pnlDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatos.Location = new System.Drawing.Point(0, 34);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.pnlDatos.Size = new System.Drawing.Size(571, 280);
            this.pnlDatos.TabIndex = 7;
            // 
            // gridDatos
            // 
            this.gridDatos.AllowUserToAddRows = false;
            this.gridDatos.AllowUserToDeleteRows = false;
            this.gridDatos.AllowUserToOrderColumns = true;
            this.gridDatos.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridDatos.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridDatos.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridDatos.BackgroundColor = System.Drawing.Color.White;
            this.gridDatos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridDatos.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridDatos.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridDatos.Columnas = null;
            this.gridDatos.ColumnasPersonalizables = default(Controles.IxraLix.GarraNix.ePersonalizacionColumnas);
            this.gridDatos.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridDatos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDatos.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.gridDatos.Location = new System.Drawing.Point(0, 5);
            this.gridDatos.Margin = new System.Windows.Forms.Padding(9);
            this.gridDatos.MultiSelect = false;
            this.gridDatos.Name = "gridDatos";
            this.gridDatos.NombreColumnaPrincipal = "";
            this.gridDatos.ReadOnly = true;
            this.gridDatos.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridDatos.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridDatos.RowTemplate.Height = 30;
            this.gridDatos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridDatos.Size = new System.Drawing.Size(571, 275);
            this.gridDatos.StandardTab = true;
            this.gridDatos.TabIndex = 1;
            this.gridDatos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridDatos_CellDoubleClick);
            // 
            // pnlInfracciones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDatos);
            this.Controls.Add(this.pnlSuperior);
            this.Controls.Add(this.pnlIndicadores);
            this.Name = "pnlInfracciones";
            this.Size = new System.Drawing.Size(571, 349);
            this.pnlSuperior.ResumeLayout(false);
            this.pnlOpciones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnActualizar)).EndInit();
            this.pnlDatos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDatos)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private pnlFiltro pnlFiltro1;
        private Comun.Clientes.Paneles.pnlIndicadoresPie pnlIndicadores;
        private System.Windows.Forms.Panel pnlSuperior;
        private System.Windows.Forms.Panel pnlOpciones;
        private System.Windows.Forms.PictureBox btnActualizar;
        private System.Windows.Forms.Panel pnlDatos;
        private Controles.IxraLix.GarraNix gridDatos;
    }
}
